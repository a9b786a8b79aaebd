using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using JalroRio;
using JalroRio.EvaLang;
using JalroRio.Properties;

/// <summary>
/// Builds the package into an output folder: an entry point for each active application (the
/// launcher with the application's package configuration appended), the container with the
/// project and the captured files of the build folder, and the virtualization engine.
/// </summary>
class BuildRunner : BackgroundWorkerBase
{
    /// <summary>Attribute of an entry point's configuration that ties it to its container.</summary>
    internal const string BuildIdAttribute = "BuildID";
    /// <summary>Attribute of an entry point's configuration that names its container file.</summary>
    internal const string ContainerAttribute = "ContainerFile";
    internal const string ContainerExtension = ".evc";
    internal const string ContainerBuildIdEntry = "build.id";
    internal const string ContainerProjectEntry = "project.evp";
    internal const string ContainerFilesFolder = "files/";
    internal const string EngineFileName = "EvaLib.dll";

    private string outputPath;

    public BuildRunner()
    {
        base.SupportCancellation = true;
    }

    public bool RunBuild(string outputPath)
    {
        try
        {
            // The ribbon builds into the wizard's output folder; without one the folder is asked for.
            if (string.IsNullOrEmpty(outputPath))
            {
                FolderBrowserDialog dialog = new FolderBrowserDialog();
                dialog.Description = Program.Localizer.GetString(LangKeys.EvaSession.msg_Dialog_TitleText_RunBuild);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                outputPath = dialog.SelectedPath;
            }
            this.outputPath = outputPath;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_RunBuild), ex, true, true);
        }
        return false;
    }

    protected override void InitProgressManager()
    {
        base.progressTracker.Reset();
        base.progressTracker.Add((int)ProgressStage.Validate, 5);
        base.progressTracker.Add((int)ProgressStage.Container, 70);
        base.progressTracker.Add((int)ProgressStage.EntryPoints, 15);
        base.progressTracker.Add((int)ProgressStage.Engine, 5);
        base.progressTracker.Add((int)ProgressStage.Finish, 5);
    }

    protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
    {
        DateTime start = DateTime.Now;
        ScanDocument configuration = Program.Controller.Configuration;
        this.InitProgressManager();
        BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(LangKeys.Worker_BuildOperator.Status_RunBuild), Logger.LogSeverity.Info, true);

        ReportStatus(ProgressStage.Validate, 0, LangKeys.Worker_BuildOperator.Status_ValidateUserInput);
        List<EvaDataSet.ApplicationsRow> entryPoints = new List<EvaDataSet.ApplicationsRow>();
        foreach (EvaDataSet.ApplicationsRow row in Program.Controller.DataSet.Applications.Rows)
        {
            if (row.IsSelected)
                entryPoints.Add(row);
        }
        if (entryPoints.Count == 0)
            throw new ApplicationController.SessionException(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_RunBuild_NoAppSelected));
        if (string.IsNullOrEmpty(configuration.Header.FullPath))
            throw new ApplicationController.SessionException(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_Build_SandboxPathMissing));
        if (string.IsNullOrEmpty(configuration.Header.AppName))
            throw new ApplicationController.SessionException(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_Build_ContainerFileNameMissing));
        string buildFolder = configuration.Project.BuildFolder;
        string[] files = Directory.Exists(buildFolder) ? Directory.GetFiles(buildFolder, "*", SearchOption.AllDirectories) : new string[0];
        long required = 0;
        foreach (string file in files)
            required += new FileInfo(file).Length;
        Directory.CreateDirectory(this.outputPath);
        if (new DriveInfo(Path.GetPathRoot(Path.GetFullPath(this.outputPath))).AvailableFreeSpace < required)
            throw new ApplicationController.SessionException(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_Build_too_low_hdd_space));
        ReportStatus(ProgressStage.Validate, 100, LangKeys.Worker_BuildOperator.Status_PrepareData);

        string buildId = Guid.NewGuid().ToString();
        string containerName = configuration.Header.AppName + ContainerExtension;
        ReportStatus(ProgressStage.Container, 0, LangKeys.Worker_BuildOperator.Status_CreateContainer);
        string projectFile = Path.GetTempFileName();
        try
        {
            new ProjectFileWorker().SaveFile(Program.Controller.ReportBuilder.VirtualRoot, Program.Controller.ReportPrinter.Merged, Program.Controller.Exporter, Program.Controller.ReportBuilder.DriveList, Program.Controller.ReportPrinter.Store, projectFile, XmlSettingsBase.EntryFileType.Evp);
            using (ZipArchive container = ZipFile.Open(Path.Combine(this.outputPath, containerName), ZipArchiveMode.Create))
            {
                using (StreamWriter writer = new StreamWriter(container.CreateEntry(ContainerBuildIdEntry).Open()))
                    writer.Write(buildId);
                container.CreateEntryFromFile(projectFile, ContainerProjectEntry);
                for (int i = 0; i < files.Length; i++)
                {
                    string relative = files[i].Substring(buildFolder.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace(Path.DirectorySeparatorChar, '/');
                    container.CreateEntryFromFile(files[i], ContainerFilesFolder + relative);
                    ReportStatus(ProgressStage.Container, (i + 1) * 100 / files.Length, LangKeys.Worker_BuildOperator.Status_ProcessingFile);
                }
            }
        }
        finally
        {
            File.Delete(projectFile);
        }

        ReportStatus(ProgressStage.EntryPoints, 0, LangKeys.Worker_BuildOperator.Status_CreateEntryPoint);
        foreach (EvaDataSet.ApplicationsRow row in entryPoints)
        {
            XmlDocument entryConfiguration = configuration.CreateDocument(XmlSettingsBase.EntryFileType.EvaFile, row);
            entryConfiguration.DocumentElement.SetAttribute(BuildIdAttribute, buildId);
            entryConfiguration.DocumentElement.SetAttribute(ContainerAttribute, containerName);
            WriteEntryPoint(Path.Combine(this.outputPath, Path.ChangeExtension(row.AppName, ".exe")), Resources.ByteArrayResource06, entryConfiguration);
        }
        ReportStatus(ProgressStage.EntryPoints, 100, LangKeys.Worker_BuildOperator.Status_CreateEntryPoint);

        ReportStatus(ProgressStage.Engine, 0, LangKeys.Worker_BuildOperator.Status_CopyVirtEngine);
        File.WriteAllBytes(Path.Combine(this.outputPath, EngineFileName), Resources.ByteArrayResource01);
        ReportStatus(ProgressStage.Engine, 100, LangKeys.Worker_BuildOperator.Status_CopyVirtEngine);

        ReportStatus(ProgressStage.Finish, 0, LangKeys.Worker_BuildOperator.Status_FinishWork);
        // The project path of the pre-build step saves the project beside the build.
        if (!string.IsNullOrEmpty(configuration.BuildSettings.ProjectPath))
        {
            new ProjectFileWorker().SaveFile(Program.Controller.ReportBuilder.VirtualRoot, Program.Controller.ReportPrinter.Merged, Program.Controller.Exporter, Program.Controller.ReportBuilder.DriveList, Program.Controller.ReportPrinter.Store, configuration.BuildSettings.ProjectPath, XmlSettingsBase.EntryFileType.Evp);
        }
        Program.Controller.LogMessage(Program.Localizer.GetString(LangKeys.EvaSession.log_BuildTime) + (DateTime.Now - start), true, Logger.LogSeverity.Info, StatusFormManager.StatusFormMode.StatusLogOnly, 0, true);
        ReportStatus(ProgressStage.Finish, 100, LangKeys.Worker_BuildOperator.Status_FinishWork);
        BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(LangKeys.Worker_BuildOperator.Status_Success));
    }

    /// <summary>
    /// An entry point is the launcher followed by its configuration; its last eight bytes give the
    /// offset at which the configuration starts.
    /// </summary>
    private static void WriteEntryPoint(string path, byte[] launcher, XmlDocument entryConfiguration)
    {
        BackgroundWorkerBase.ReportStatusSimple(Program.Localizer.GetString(LangKeys.EvaSession.msg_Build_AddConfigOffset), Logger.LogSeverity.Verbose);
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            writer.Write(launcher);
            writer.Write(Encoding.UTF8.GetBytes(entryConfiguration.OuterXml));
            writer.Write((long)launcher.Length);
        }
    }

    /// <summary>
    /// Reads the configuration that WriteEntryPoint appended; null when the file carries none.
    /// </summary>
    internal static XmlDocument ReadEntryPoint(string path)
    {
        byte[] data = File.ReadAllBytes(path);
        if (data.Length < 8)
            return null;
        long offset = BitConverter.ToInt64(data, data.Length - 8);
        if (offset < 0 || offset > data.Length - 8)
            return null;
        XmlDocument entryConfiguration = new XmlDocument();
        entryConfiguration.XmlResolver = null;
        try
        {
            entryConfiguration.LoadXml(Encoding.UTF8.GetString(data, (int)offset, data.Length - 8 - (int)offset));
        }
        catch (XmlException)
        {
            return null;
        }
        return entryConfiguration;
    }

    private static void ReportStatus(ProgressStage stage, int progress, LangKeys.Worker_BuildOperator text)
    {
        BackgroundWorkerBase.ReportProgress((int)stage, progress, Program.Localizer.GetString(text), Logger.LogSeverity.Verbose);
    }

    private enum ProgressStage
    {
        Validate,
        Container,
        EntryPoints,
        Engine,
        Finish
    }
}
