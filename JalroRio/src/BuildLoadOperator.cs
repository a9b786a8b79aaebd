using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using JalroRio.EvaLang;

/// <summary>
/// Turns a build back into a project: reads the configuration of the chosen entry points and of
/// their container, checks that they belong together, extracts the project and the captured
/// files into the target folder, loads the project from there and saves it.
/// </summary>
class BuildLoadOperator : BackgroundWorkerBase
{
    private string[] entryPoints;
    private string targetDirectory;

    public BuildLoadOperator()
    {
        base.SupportCancellation = true;
    }

    public string[] EntryPoints
    {
        get { return this.entryPoints; }
    }

    public string TargetDirectory
    {
        get { return this.targetDirectory; }
    }

    /// <summary>
    /// Asks for the entry points and the target folder where none are given, then runs the load.
    /// True when the load succeeded.
    /// </summary>
    public bool SelectEntryPointsAndTarget(string[] entryPoints, string targetDirectory)
    {
        try
        {
            if (entryPoints == null || entryPoints.Length == 0)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Title = Program.Localizer.GetString(LangKeys.Worker_BuildLoadOperator.msg_Dialog_TitleText_SelectEntryPoints);
                dialog.Filter = "(*.exe)|*.exe";
                dialog.Multiselect = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                entryPoints = dialog.FileNames;
            }
            if (string.IsNullOrEmpty(targetDirectory))
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = Program.Localizer.GetString(LangKeys.Worker_BuildLoadOperator.msg_Dialog_TitleText_TargetDir);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                targetDirectory = dialog.SelectedPath;
            }
            this.entryPoints = entryPoints;
            this.targetDirectory = targetDirectory;
            base.RunWorker(null);
            return base.ResultStatus == EvaControls.BackgroundWorkerEx.ResultStatusType.OK;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(LangKeys.Worker_BuildLoadOperator.Error_BuildLoad), ex, true, true);
        }
        return false;
    }

    protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
    {
        this.InitProgressManager();
        BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(LangKeys.Worker_BuildLoadOperator.Status_LoadBuild), Logger.LogSeverity.Info, true);
        Status(LangKeys.Worker_BuildLoadOperator.Status_VerifyAndInit);
        if (this.entryPoints == null || this.entryPoints.Length == 0)
            Fail(LangKeys.Worker_BuildLoadOperator.Error_No_EntryPoint_Selected);

        Status(LangKeys.Worker_BuildLoadOperator.Status_Read_EntryPoints_Config);
        XmlElement first = null;
        foreach (string entryPoint in this.entryPoints)
        {
            XmlDocument entryConfiguration = BuildRunner.ReadEntryPoint(entryPoint);
            if (entryConfiguration == null)
                Fail(LangKeys.Worker_BuildLoadOperator.Error_EntryPoint_Config_NotFound);
            XmlElement root = entryConfiguration.DocumentElement;
            if (first == null)
                first = root;
            else if (root.GetAttribute(BuildRunner.BuildIdAttribute) != first.GetAttribute(BuildRunner.BuildIdAttribute))
                Fail(LangKeys.Worker_BuildLoadOperator.Error_BuildID_EntryPoint_NotMatch);
            else if (DocumentVersion(root) != DocumentVersion(first))
                Fail(LangKeys.Worker_BuildLoadOperator.Error_ConfDocVer_EntryPoint_NotMatch);
        }

        Status(LangKeys.Worker_BuildLoadOperator.Status_Read_Container_Config);
        string containerName = first.GetAttribute(BuildRunner.ContainerAttribute);
        if (string.IsNullOrEmpty(containerName))
            Fail(LangKeys.Worker_BuildLoadOperator.Error_Container_FileName_Empty);
        string containerPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(this.entryPoints[0])), containerName);
        if (!File.Exists(containerPath))
            Fail(LangKeys.Worker_BuildLoadOperator.Error_Container_Data_NotFound);
        string projectPath = Path.Combine(this.targetDirectory, Path.GetFileNameWithoutExtension(containerName) + ".evp");
        string filesFolder = Path.Combine(this.targetDirectory, Path.GetFileNameWithoutExtension(containerName));
        using (ZipArchive container = ZipFile.OpenRead(containerPath))
        {
            ZipArchiveEntry buildId = container.GetEntry(BuildRunner.ContainerBuildIdEntry);
            ZipArchiveEntry project = container.GetEntry(BuildRunner.ContainerProjectEntry);
            if (buildId == null || project == null)
                Fail(LangKeys.Worker_BuildLoadOperator.Error_Container_Data_NotFound);
            using (StreamReader reader = new StreamReader(buildId.Open()))
            {
                if (reader.ReadToEnd() != first.GetAttribute(BuildRunner.BuildIdAttribute))
                    Fail(LangKeys.Worker_BuildLoadOperator.Error_BuildID_Container_NotMatch);
            }

            Status(LangKeys.Worker_BuildLoadOperator.Status_Extract_Data_From_Container);
            Directory.CreateDirectory(this.targetDirectory);
            project.ExtractToFile(projectPath, true);
            Status(LangKeys.Worker_BuildLoadOperator.Status_ExtractDirectory);
            foreach (ZipArchiveEntry entry in container.Entries)
            {
                if (!entry.FullName.StartsWith(BuildRunner.ContainerFilesFolder) || entry.Name.Length == 0)
                    continue;
                string target = Path.Combine(filesFolder, entry.FullName.Substring(BuildRunner.ContainerFilesFolder.Length).Replace('/', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                entry.ExtractToFile(target, true);
            }
        }
        XmlDocument projectDocument = new XmlDocument();
        projectDocument.XmlResolver = null;
        using (StreamReader reader = new StreamReader(projectPath, System.Text.Encoding.Unicode))
            projectDocument.Load(reader);
        XmlElement mainConfig = projectDocument.DocumentElement == null ? null : projectDocument.DocumentElement["MainConfig"];
        if (mainConfig == null || DocumentVersion(mainConfig) != DocumentVersion(first))
            Fail(LangKeys.Worker_BuildLoadOperator.Error_ConfDocVer_Container_NotMatch);

        Status(LangKeys.Worker_BuildLoadOperator.Status_Load_VirtualEnvironment_Config);
        ProjectFileWorker loader = new ProjectFileWorker();
        loader.WorkInBackground = false;
        if (!loader.ShowLoadProjectDialog(projectPath) || loader.ResultStatus != EvaControls.BackgroundWorkerEx.ResultStatusType.OK)
            Fail(LangKeys.Worker_BuildLoadOperator.Error_BuildLoad);

        Status(LangKeys.Worker_BuildLoadOperator.Status_UpdateEntryPointData);
        // The captured files now lie in the target folder.
        Program.Controller.Configuration.Thumbnails.SaveDirectory = this.targetDirectory;
        Program.Controller.Configuration.Thumbnails.Extension = Path.GetFileName(filesFolder);

        Status(LangKeys.Worker_BuildLoadOperator.Status_Save_Current_Project);
        ProjectFileWorker saver = new ProjectFileWorker();
        saver.WorkInBackground = false;
        if (!saver.ShowSaveProjectDialog(false) || saver.ResultStatus != EvaControls.BackgroundWorkerEx.ResultStatusType.OK)
            Fail(LangKeys.Worker_BuildLoadOperator.Error_BuildLoad);

        Status(LangKeys.Worker_BuildLoadOperator.Status_Finish_The_Work);
        BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(LangKeys.Worker_BuildLoadOperator.Status_Success_LoadBuild));
    }

    private static string DocumentVersion(XmlElement configuration)
    {
        return configuration.GetAttribute(StringTable.een(38258));
    }

    private static void Status(LangKeys.Worker_BuildLoadOperator text)
    {
        BackgroundWorkerBase.ReportStatusSimple(Program.Localizer.GetString(text), Logger.LogSeverity.Verbose);
    }

    private static void Fail(LangKeys.Worker_BuildLoadOperator text)
    {
        throw new ApplicationController.SessionException(Program.Localizer.GetString(text));
    }
}
