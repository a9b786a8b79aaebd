using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

using System.ComponentModel;

using System.Windows.Forms;

class ProjectFileWorker : BackgroundWorkerBase
{
    private ProjectFileWorker.WorkerOperation operation;
    private string filePath;

    public ProjectFileWorker()
    {
        base.SupportCancellation = true;
    }
    private ProjectFileWorker.WorkerOperation Operation
    {
        get
        {
            return this.operation;
        }
        set
        {
            this.operation = value;
        }
    }
    private string FilePath
    {
        get
        {
            return this.filePath;
        }
        set
        {
            this.filePath = value;
        }
    }
    protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
    {
        this.InitProgressManager();
        switch (this.Operation)
        {
            case ProjectFileWorker.WorkerOperation.LoadProject:
                BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_LoadProjectFile), Logger.LogSeverity.Info, true);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                Program.Controller.ReportBuilder.InitializeRoots(false);
                Program.Controller.ReportPrinter.Initialize(false);
                Program.Controller.Exporter = new ProfileElement();
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                try
                {
                    this.LoadFile(Program.Controller.ReportBuilder.VirtualRoot, Program.Controller.ReportPrinter.Merged, Program.Controller.Exporter, null, null, this.FilePath, XmlSettingsBase.EntryFileType.Evp);
                }
                catch (ProjectFileWorker.MissingProjectException exception)
                {
                    if (RecentProjects.ContainsRecentProject(this.FilePath))
                    {
                        if (DialogResult.Yes == MessageDialog.ShowQuestion(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.ExtMessageBox.title_info), Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_ProjectNotFound)))
                        {
                            RecentProjects.RemoveRecentProject(this.FilePath);
                            throw new EvaControls.BackgroundWorkerEx.CancelException();
                        }
                    }
                    throw exception;
                }
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                Program.Controller.Configuration.Paths.LastProjectFile = this.FilePath;
                Program.Controller.CurrentProjectState = ApplicationController.ProjectState.ProjectLoaded;
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Success_LoadProjectFile));
                break;

            case ProjectFileWorker.WorkerOperation.SaveProject:
                BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_SaveProjectFile), Logger.LogSeverity.Info, true);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                this.SaveFile(Program.Controller.ReportBuilder.VirtualRoot, Program.Controller.ReportPrinter.Merged, Program.Controller.Exporter, Program.Controller.ReportBuilder.DriveList, Program.Controller.ReportPrinter.Store, this.FilePath, XmlSettingsBase.EntryFileType.Evp);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                Program.Controller.Configuration.Paths.LastProjectFile = this.FilePath;
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Success_SaveProjectFile));
                break;

            case ProjectFileWorker.WorkerOperation.LoadPrescan:
                BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_LoadPrescanFile), Logger.LogSeverity.Info, true);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                Program.Controller.ReportBuilder.InitializeRoots(false);
                Program.Controller.ReportPrinter.Initialize(false);
                Program.Controller.Exporter = new ProfileElement();
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                this.LoadFile(Program.Controller.ReportBuilder.HostRoot, Program.Controller.ReportPrinter.Primary, Program.Controller.Exporter, Program.Controller.ReportBuilder.DriveList, Program.Controller.ReportPrinter.Store, this.FilePath, XmlSettingsBase.EntryFileType.Eve);
                Program.Controller.Configuration.Environment.WarnPrescanDifferent();
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                Program.Controller.CurrentProjectState = ApplicationController.ProjectState.PrescanLoaded;
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Success_LoadPrescanFile));
                break;

            case ProjectFileWorker.WorkerOperation.SavePrescan:
                BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_SavePrescanFile), Logger.LogSeverity.Info, true);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ValidateUserInput), Logger.LogSeverity.Verbose);
                this.SaveFile(Program.Controller.ReportBuilder.HostRoot, Program.Controller.ReportPrinter.Primary, Program.Controller.Exporter, Program.Controller.ReportBuilder.DriveList, Program.Controller.ReportPrinter.Store, this.FilePath, XmlSettingsBase.EntryFileType.Eve);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                Licensing.SetAutoLoad(this.FilePath);
                ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Finish, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_FinishWork), Logger.LogSeverity.Verbose);
                BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Success_SavePrescanFile));
                break;

            case ProjectFileWorker.WorkerOperation.SaveLog:
                BackgroundWorkerBase.ReportStatus(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_SaveLogFile), Logger.LogSeverity.Info, true);
                Program.Controller.Logger.SaveTo(this.FilePath);
                BackgroundWorkerBase.ReportComplete(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Success_SaveLogFile));
                break;
        }
    }
    protected override void InitProgressManager()
    {
        base.progressTracker.Reset();
        base.progressTracker.Add(0, 5);
        base.progressTracker.Add(1, 15);
        for (int i = 2; i <= 5; i++)
        {
            base.progressTracker.Add(i, 15);
        }
        base.progressTracker.Add(6, 5);
        base.progressTracker.Add(7, 10);
        base.progressTracker.Add(8, 5);
    }
    public static void ReportStatus(ProjectFileWorker.ProgressStage sectionID, int goalProgress, string statusText, Logger.LogSeverity progressBarID)
    {
        BackgroundWorkerBase.ReportProgress((int)sectionID, goalProgress, statusText, progressBarID);
    }
    public bool ShowLoadProjectDialog(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
            {
                OpenFileDialog dialogOpenFile = new OpenFileDialog();
                dialogOpenFile.Title = Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_Dialog_TitleText_LoadProject);
                dialogOpenFile.FileName = string.Empty;
                dialogOpenFile.InitialDirectory = Program.Controller.Configuration.Paths.ProjectDirectory;
                dialogOpenFile.DefaultExt = ".evp";
                dialogOpenFile.Filter = ProjectFileWorker.BuildFilter(new List<XmlSettingsBase.EntryFileType>
				{
					XmlSettingsBase.EntryFileType.Evp,
					XmlSettingsBase.EntryFileType.All
				});
                dialogOpenFile.FilterIndex = 0;
                if (DialogResult.OK != dialogOpenFile.ShowDialog())
                {
                    return false;
                }
                fileName = dialogOpenFile.FileName;
            }
            RecentProjects.AddRecentProject(fileName);
            this.FilePath = fileName;
            this.Operation = ProjectFileWorker.WorkerOperation.LoadProject;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadProject), ex, true, true);
        }
        return false;
    }
    public bool ShowSaveProjectDialog(bool saveAs)
    {
        try
        {
            string text = Program.Controller.Configuration.Paths.LastProjectFile;
            if (string.IsNullOrEmpty(text) || saveAs)
            {
                SaveFileDialog dialogSaveFile = new SaveFileDialog();
                dialogSaveFile.Title = Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_Dialog_TitleText_SaveProject);
                dialogSaveFile.FileName = Program.Controller.Configuration.Header.AppName + ".evp";
                dialogSaveFile.InitialDirectory = Program.Controller.Configuration.Paths.SaveDirectory;
                dialogSaveFile.DefaultExt = ".evp";
                dialogSaveFile.Filter = ProjectFileWorker.BuildFilter(new List<XmlSettingsBase.EntryFileType>
				{
					XmlSettingsBase.EntryFileType.Evp,
					XmlSettingsBase.EntryFileType.All
				});
                dialogSaveFile.FilterIndex = 0;
                dialogSaveFile.CheckFileExists = false;
                dialogSaveFile.CheckPathExists = true;
                if (DialogResult.OK != dialogSaveFile.ShowDialog())
                {
                    return false;
                }
                text = dialogSaveFile.FileName;
            }
            RecentProjects.AddRecentProject(text);
            this.FilePath = text;
            this.Operation = ProjectFileWorker.WorkerOperation.SaveProject;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_SaveProject), ex, true, true);
        }
        return false;
    }
    public bool ShowLoadPrescanDialog(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
            {
                OpenFileDialog dialogOpenFile = new OpenFileDialog();
                dialogOpenFile.Title = Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_Dialog_TitleText_LoadPrescan);
                dialogOpenFile.FileName = string.Empty;
                dialogOpenFile.DefaultExt = ".evo";
                dialogOpenFile.Filter = ProjectFileWorker.BuildFilter(new List<XmlSettingsBase.EntryFileType>
				{
					XmlSettingsBase.EntryFileType.Eve,
					XmlSettingsBase.EntryFileType.All
				});
                dialogOpenFile.FilterIndex = 0;
                if (DialogResult.OK != dialogOpenFile.ShowDialog())
                {
                    return false;
                }
                fileName = dialogOpenFile.FileName;
            }
            this.FilePath = fileName;
            this.Operation = ProjectFileWorker.WorkerOperation.LoadPrescan;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadPrescan), ex, true, true);
        }
        return false;
    }
    public bool ShowSavePrescanDialog(bool saveAs)
    {
        try
        {
            string fileName = "";
            if (saveAs)
            {
                string programFiles = Environment.GetEnvironmentVariable("ProgramW6432") + @"\";
                string name = Program.Controller.Configuration.Header.AppName + @".evp";
                fileName = programFiles + name;
                if (!System.IO.Directory.Exists(programFiles))
                    return false;
            }
            else
            {
                SaveFileDialog dialogSaveFile = new SaveFileDialog();
                dialogSaveFile.Title = Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_Dialog_TitleText_SavePrescan);
                dialogSaveFile.FileName = Program.Controller.Configuration.Header.AppName + @".evp";
                dialogSaveFile.DefaultExt = ".evo";
                dialogSaveFile.Filter = ProjectFileWorker.BuildFilter(new List<XmlSettingsBase.EntryFileType>
				{
					XmlSettingsBase.EntryFileType.Eve,
					XmlSettingsBase.EntryFileType.All
				});
                dialogSaveFile.FilterIndex = 0;
                dialogSaveFile.CheckFileExists = false;
                dialogSaveFile.CheckPathExists = true;
                if (DialogResult.OK != dialogSaveFile.ShowDialog())
                {
                    return false;
                }
                fileName = dialogSaveFile.FileName;
            }
            this.FilePath = fileName;
            this.Operation = ProjectFileWorker.WorkerOperation.SavePrescan;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_SavePrescan), ex, true, true);
        }
        return false;
    }
    public bool ShowSaveLogDialog(string fileName)
    {
        try
        {
            if (string.IsNullOrEmpty(fileName))
            {
                SaveFileDialog dialogSaveFile = new SaveFileDialog();
                dialogSaveFile.Title = Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_Dialog_TitleText_SaveLog);
                dialogSaveFile.FileName = "EVA_Log(" + DateTime.Now.ToString("yyyyMMdd'_'HHmmss") + ").log";
                dialogSaveFile.InitialDirectory = Program.Controller.Configuration.Paths.ProjectDirectory;
                dialogSaveFile.DefaultExt = ".log";
               
                dialogSaveFile.Filter = ProjectFileWorker.BuildFilter(new List<XmlSettingsBase.EntryFileType>
				{
					XmlSettingsBase.EntryFileType.All
				});
               
                dialogSaveFile.FilterIndex = 0;
                dialogSaveFile.CheckFileExists = false;
                dialogSaveFile.CheckPathExists = true;
                if (DialogResult.OK != dialogSaveFile.ShowDialog())
                {
                    return false;
                }
                fileName = dialogSaveFile.FileName;
            }
            this.Operation = ProjectFileWorker.WorkerOperation.SaveLog;
            this.FilePath = fileName;
            base.RunWorker(null);
            return true;
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_SaveLog), ex, true, true);
        }
        return false;
    }
    private static string BuildFilter(List<XmlSettingsBase.EntryFileType> fileTypesToShow)
    {
        if (fileTypesToShow == null || fileTypesToShow.Count == 0)
        {
            return string.Empty;
        }
        string text = "";
        using (List<XmlSettingsBase.EntryFileType>.Enumerator enumerator = fileTypesToShow.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                XmlSettingsBase.EntryFileType current = enumerator.Current;
                if (!string.IsNullOrEmpty(text))
                {
                    text += "|";
                }
                XmlSettingsBase.EntryFileType current2 = current;
                switch (current2)
                {
                    case XmlSettingsBase.EntryFileType.All:
                        text = text + Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.FileTypes.all) + "(*.*)|*.*";
                        break;
                    case XmlSettingsBase.EntryFileType.Eve:
                        text = text + Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.FileTypes.eve) + "(*.eve)|*.eve";
                        break;
                    case XmlSettingsBase.EntryFileType.Evo:
                        text = text + Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.FileTypes.evo) + "(*.evo)|*.evo";
                        break;
                    case XmlSettingsBase.EntryFileType.Evp:
                        text = text + Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.FileTypes.evp) + "(*.evp)|*.evp";
                        break;
                }
            }
        }
        return text;
    }
    private bool LoadFile(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, FlaggedElement scan3DArea, FlaggedElement teachPositions, string filePath, XmlSettingsBase.EntryFileType projectContentType)
    {
        bool result = false;
        try
        {
            ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_LoadFile), Logger.LogSeverity.Verbose);
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.XmlResolver = null;
            System.IO.StreamReader sr = new System.IO.StreamReader(filePath, Encoding.Unicode);
            xmlDocument.Load(sr);
            sr.Close();
            System.Xml.XmlElement xmlElement = xmlDocument["EvaProjectFile"];
            System.Xml.XmlElement xmlElement2 = xmlElement["MainConfig"];
            string text = string.Empty;
            if (xmlElement2.HasAttribute(StringTable.een(38258)))
            {
                text = xmlElement2.GetAttribute(StringTable.een(38258));
            }
            ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_LoadFile), Logger.LogSeverity.Verbose);
            if (!string.IsNullOrEmpty(text) && new Version(text) >= new Version(2, 1, 0, 2000))
            {
                result = this.LoadVersion210(fileSystem, registry, virtualColliconsConfig, scan3DArea, teachPositions, projectContentType, xmlElement);
            }
            else
            {
                if (!string.IsNullOrEmpty(text) && new Version(text) >= new Version(2, 0, 3, 0))
                {
                    result = this.LoadVersion203(fileSystem, registry, virtualColliconsConfig, scan3DArea, teachPositions, projectContentType, xmlElement);
                }
                else
                {
                    if (!string.IsNullOrEmpty(text) && new Version(text) >= new Version(1, 2, 0, 16))
                    {
                        result = this.LoadLegacy(fileSystem, registry, virtualColliconsConfig, projectContentType, xmlElement);
                    }
                    else
                    {
                        throw new ApplicationController.SessionException(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan_wrongVersion));
                    }
                }
            }
            if (!result)
            {
                throw new ApplicationController.SessionException(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan));
            }
            if (projectContentType == XmlSettingsBase.EntryFileType.Evp)
            {
                Program.Controller.Configuration.Paths.RememberProjectPath(filePath);
            }
        }
        catch (System.IO.DirectoryNotFoundException)
        {
            throw new ProjectFileWorker.MissingProjectException(filePath);
        }
        catch (System.IO.FileNotFoundException)
        {
            throw new ProjectFileWorker.MissingProjectException(filePath);
        }
        catch (XmlSettingsBase.XmlEntryException ex)
        {
            throw new ApplicationController.SessionException(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan_ConfigError) + Environment.NewLine + (string.IsNullOrEmpty(ex.ErrorMessage) ? "" : ex.ErrorMessage));
        }
        return result;
    }
    private bool LoadLegacy(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, XmlSettingsBase.EntryFileType projectContentType, XmlElement mainConfig)
    {
        XmlElement xmlElement = mainConfig["MainConfig"];
        XmlSettingsBase.EntryFileType partType = XmlSettingsBase.ParseFileType(xmlElement.GetAttribute(StringTable.een(38213)));
        if (partType != projectContentType)
        {
            throw new Exception(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan_wrongType));
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        fileSystem.FolderEntries.Clear();
        fileSystem.ReadFromXml(mainConfig[StringTable.GetString(50588)]);
        fileSystem.RefreshEntries(false);
        fileSystem.SetFlagRecursive(true);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        registry.ReadXmlChild(mainConfig[StringTable.een(50576)]);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        virtualColliconsConfig.ReadXmlFrom(mainConfig[UConst.Root_ItemName]);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        Program.Controller.Configuration.ReadXml(xmlElement, ApplicationController.LogLevel.V1_2, partType);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ProcessingLoadedData), Logger.LogSeverity.Verbose);
        if (XmlSettingsBase.EntryFileType.Evp == projectContentType)
        {
            fileSystem.ApplyDefaultMappings();
            registry.ResetSystemKeys();
            FlagStore.ResolveRowReferences();
            SettingsStore.ReloadDataRows();
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ProcessingLoadedData), Logger.LogSeverity.Verbose);
        return true;
    }
    private bool LoadVersion203(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, FlaggedElement scan3DArea, FlaggedElement teachPositions, XmlSettingsBase.EntryFileType projectContentType, System.Xml.XmlElement mainConfig)
    {
        return this.LoadStructure(fileSystem, registry, virtualColliconsConfig, scan3DArea, teachPositions, projectContentType, mainConfig, ApplicationController.LogLevel.V2_0);
    }
    private bool LoadVersion210(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, FlaggedElement scan3DArea, FlaggedElement teachPositions, XmlSettingsBase.EntryFileType projectContentType, System.Xml.XmlElement mainConfig)
    {
        return this.LoadStructure(fileSystem, registry, virtualColliconsConfig, scan3DArea, teachPositions, projectContentType, mainConfig, ApplicationController.LogLevel.V2_1);
    }
    private bool LoadStructure(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, FlaggedElement scan3DArea, FlaggedElement teachPositions, XmlSettingsBase.EntryFileType projectContentType, System.Xml.XmlElement mainConfig, ApplicationController.LogLevel version)
    {
        XmlElement xmlElement = mainConfig["MainConfig"];
        XmlSettingsBase.EntryFileType partType = XmlSettingsBase.ParseFileType(xmlElement.GetAttribute(StringTable.een(38213)));
        if (partType != projectContentType)
        {
            throw new Exception(Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan_wrongType));
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        fileSystem.FolderEntries.Clear();
        fileSystem.ReadFromXml(mainConfig[StringTable.GetString(50588)]);
        fileSystem.RefreshEntries(false);
        fileSystem.SetFlagRecursive(true);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        registry.ReadXmlChild(mainConfig[StringTable.een(50576)]);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        virtualColliconsConfig.ReadXmlFrom(mainConfig[UConst.Root_ItemName]);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.ScanArea, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_ScanArea), Logger.LogSeverity.Verbose);
        if (XmlSettingsBase.EntryFileType.Eve == projectContentType)
        {
            XmlElement xmlElement2 = mainConfig["Scan3DArea"];
            if (!(null == xmlElement2) && xmlElement2.HasChildNodes)
            {
                scan3DArea.ReadXml(xmlElement2.ChildNodes[0]);
            }
            xmlElement2 = mainConfig["TechPositions"];
            if (!(null == xmlElement2) && xmlElement2.HasChildNodes)
            {
                teachPositions.ReadXml(xmlElement2.ChildNodes[0]);
            }
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.ScanArea, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_ScanArea), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        Program.Controller.Configuration.ReadXml(xmlElement, version, partType);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ProcessingLoadedData), Logger.LogSeverity.Verbose);
        if (XmlSettingsBase.EntryFileType.Evp == projectContentType)
        {
            fileSystem.ApplyDefaultMappings();
            registry.ResetSystemKeys();
            FlagStore.ResolveRowReferences();
            SettingsStore.ReloadDataRows();
            ApplicationScanner.UpdateRowPaths();
            ApplicationScanner.ExtractAllIcons();
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_ProcessingLoadedData), Logger.LogSeverity.Verbose);
        return true;
    }
    internal void SaveFile(ShellFolderRoot fileSystem, RegistryDocument registry, ProfileElement virtualColliconsConfig, FlaggedElement scan3DArea, FlaggedElement teachPositions, string filePath, XmlSettingsBase.EntryFileType projectContentType)
    {
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_PrepareData), Logger.LogSeverity.Verbose);
        if (XmlSettingsBase.EntryFileType.Evp == projectContentType)
        {
            FlagStore.ApplyRowReferences();
            SettingsStore.SyncRowSettings();
            Program.Controller.Configuration.Layout.LoadEntries();
        }
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        System.Xml.XmlElement xmlElement = xmlDocument.CreateElement("EvaProjectFile");
        xmlDocument.AppendChild(xmlElement);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Data, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_PrepareData), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        System.Xml.XmlElement xmlElement2 = xmlDocument.CreateElement("MainConfig");
        Program.Controller.Configuration.Info.Update();
        Program.Controller.Configuration.CreateXml(xmlElement2, projectContentType, null);
        xmlElement.AppendChild(xmlElement2);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Configuration, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Config), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        if (fileSystem != null)
        {
            xmlElement.AppendChild(fileSystem.CreateXmlChild(xmlElement));
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.FileSystem, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_FileSystem), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        if (null != registry)
        {
            xmlElement.AppendChild(registry.AppendXmlElement(xmlElement));
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.Registry, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_Registry), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        if (null != virtualColliconsConfig)
        {
            xmlElement.AppendChild(virtualColliconsConfig.AppendXmlTo(xmlElement));
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.VirtualConfig, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_virtConfig), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.ScanArea, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_ScanArea), Logger.LogSeverity.Verbose);
        if (XmlSettingsBase.EntryFileType.Eve == projectContentType)
        {
            if (null != scan3DArea)
            {
                System.Xml.XmlElement xmlElement3 = xmlElement.OwnerDocument.CreateElement("Scan3DArea");
                xmlElement.AppendChild(xmlElement3);
                scan3DArea.CreateXml(xmlElement3);
            }
            if (null != teachPositions)
            {
                System.Xml.XmlElement xmlElement4 = xmlElement.OwnerDocument.CreateElement("TechPositions");
                xmlElement.AppendChild(xmlElement4);
                teachPositions.CreateXml(xmlElement4);
            }
        }
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.ScanArea, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_Processing_ScanArea), Logger.LogSeverity.Verbose);
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 0, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_PostproccessingSavedData), Logger.LogSeverity.Verbose);
        string directoryName = System.IO.Path.GetDirectoryName(filePath);
        System.IO.Directory.CreateDirectory(directoryName);
        System.IO.StreamWriter stream = new System.IO.StreamWriter(filePath, false, Encoding.Unicode);
        xmlDocument.Save(stream);
        stream.Close();
        ProjectFileWorker.ReportStatus(ProjectFileWorker.ProgressStage.LoadedData, 100, Program.Localizer.GetString(JalroRio.EvaLang.LangKeys.Worker_EvaFileOperator.Status_PostproccessingSavedData), Logger.LogSeverity.Verbose);
    }
    public static bool OpenProjectLoad(string fileName)
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        return worker.ShowLoadProjectDialog(fileName);
    }
    public static bool OpenProjectSave(bool saveAs)
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        return worker.ShowSaveProjectDialog(saveAs);
    }
    public static bool OpenPrescanLoad(string fileName)
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        return worker.ShowLoadPrescanDialog(fileName);
    }
    public static bool OpenPrescanSave(bool saveAs)
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        return worker.ShowSavePrescanDialog(saveAs);
    }
    public static bool OpenLogSave(string fileName)
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        return worker.ShowSaveLogDialog(fileName);
    }

    public class MissingProjectException : Exception
     {
        private string missingPath;
        public MissingProjectException(string filePath)
        {
            this.MissingPath = filePath;
        }

        public string MissingPath
        {
            get
            {

                return this.missingPath;
            }
            set
            {
                this.missingPath = value;
            }
        }
    }
    private enum WorkerOperation
    {
        LoadProject,
        SaveProject,
        LoadPrescan,
        SavePrescan,
        SaveLog
    }
    public enum ProgressStage
    {
        Begin,
        Data,
        Configuration,
        FileSystem,
        Registry,
        VirtualConfig,
        ScanArea,
        LoadedData,
        Finish
    }
}
