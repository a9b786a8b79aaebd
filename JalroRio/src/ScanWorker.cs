using System;
using System.ComponentModel;
using System.IO;
using static LicenceServerLibrary.LicenseHandler;
using LangKeys = JalroRio.EvaLang.LangKeys;

internal class ScanWorker : BackgroundWorkerBase
{
	public enum ScanStage
	{
		ValidateInput,
		ScanFilesystem,
		ScanRegistry,
		Postprocess,
		Complete,
		// Progress groups of the folder and key scans inside their stages.
		Running = ScanFilesystem,
		Registry = ScanRegistry
	}

	private enum ScanPhase
	{
		Prescan,
		Postscan
	}

	public ScanWorker()
	{
		SupportCancellation = true;
	}

	private ScanPhase worker_run_status
	{
		get; set;
	}

	protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
	{
		InitProgressManager();

		switch (worker_run_status)
		{
			case ScanPhase.Prescan:
				Prescan();
				break;
			case ScanPhase.Postscan:
				Postscan();
				break;
		}
	}

	protected override void InitProgressManager()
	{
		progressTracker.Reset();
		progressTracker.Add((int)ScanStage.ValidateInput, 5);
		progressTracker.Add((int)ScanStage.ScanFilesystem, 40);
		progressTracker.Add((int)ScanStage.ScanRegistry, 45);
		progressTracker.Add((int)ScanStage.Postprocess, 5);
		progressTracker.Add((int)ScanStage.Complete, 5);
	}

	public static void ReportScanStatus(ScanStage group, int i, String text, Logger.LogSeverity level) { ReportProgress((int)group, i, text, level); }

	private void Prescan()
	{
		try
		{
			String opTaskName = Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_RunPrescan);
			ReportStatus(opTaskName, Logger.LogSeverity.Verbose, true);

			ReportScanStatus(ScanStage.ValidateInput, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ValidateUserInput), Logger.LogSeverity.Info);
			DateTime timeStartFilesystem = DateTime.Now;
			Program.Controller.Configuration.OnInitialized();
			ReportScanStatus(ScanStage.ValidateInput, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ValidateUserInput), Logger.LogSeverity.Info);
			ReportScanStatus(ScanStage.ScanFilesystem, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanFilesystem), Logger.LogSeverity.Info);
			Program.Controller.ReportBuilder.ResetHostRootWithDriveList();
			ReportScanStatus(ScanStage.ScanFilesystem, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanFilesystem), Logger.LogSeverity.Info);
			ReportScanStatus(ScanStage.ScanRegistry, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanRegistryKey), Logger.LogSeverity.Info);
			Program.Controller.ReportPrinter.ResetPrimaryFromStore();
			ReportScanStatus(ScanStage.ScanRegistry, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanRegistryKey), Logger.LogSeverity.Info);
			ReportScanStatus(ScanStage.Postprocess, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_PostprocessingScans), Logger.LogSeverity.Info);
			Program.Controller.Configuration.Environment.Capture();
			Program.Controller.Workspace.Time_ScanPrescan = (DateTime.Now - timeStartFilesystem);
			Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Session_RunPrescan;
			ReportScanStatus(ScanStage.Postprocess, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_PostprocessingScans), Logger.LogSeverity.Info);

			if (Program.Settings.CheckAutoSavePrescan != false && Program.Controller.LicenseChecker.Feature_Available(FeatureList.ProjectCaptureViewer) == false)
			{
				ProjectFileWorker f = new ProjectFileWorker();
				f.WorkInBackground = false;
				RegisterTracker(f);
				f.ShowSavePrescanDialog(true);
				UnregisterTracker();
			}

			ReportComplete(Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_Success_Prescan));
		}
		catch (Exception ex)
		{
			Program.Controller.ReportBuilder.ResetHostRoot();
			Program.Controller.ReportPrinter.ResetPrimary();
			Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Session_Normal;
			throw ex;
		}
	}

	private void Postscan()
	{
		try
		{
			String opTaskName = Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_RunPostscan);
			ReportStatus(opTaskName, Logger.LogSeverity.Verbose, true);

			ReportScanStatus(ScanStage.ValidateInput, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ValidateUserInput), Logger.LogSeverity.Info);
			DateTime timeStartFilesystem = DateTime.Now;

			if (EnsureCaptureFolderEmpty() == false)
				throw new EvaControls.BackgroundWorkerEx.CancelException();

			Program.Controller.Configuration.Thumbnails.EnsureOutputDirectory();
			ReportScanStatus(ScanStage.ValidateInput, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ValidateUserInput), Logger.LogSeverity.Info);
			ReportScanStatus(ScanStage.ScanFilesystem, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanFilesystem), Logger.LogSeverity.Info);

			Program.Controller.ReportBuilder.PrepareBuildWorkspace();
			ReportScanStatus(ScanStage.ScanFilesystem, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanFilesystem), Logger.LogSeverity.Info);

			ReportScanStatus(ScanStage.ScanRegistry, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanRegistryKey), Logger.LogSeverity.Info);
			Program.Controller.ReportPrinter.RebuildTrees();
			ReportScanStatus(ScanStage.ScanRegistry, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_ScanRegistryKey), Logger.LogSeverity.Info);
			ReportScanStatus(ScanStage.Postprocess, 0, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_PostprocessingScans), Logger.LogSeverity.Info);
			Program.Controller.Configuration.Environment.Capture();
			Program.Controller.Workspace.Time_ScanPostscan = (DateTime.Now - timeStartFilesystem);
			SettingsStore.LoadSettingsFrom(Program.Controller.ReportPrinter.Merged);
			Program.Controller.UpdateWindowTitle();
			Licensing.ClearAutoLoad();
			Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Session_RunPostscan;
			ReportScanStatus(ScanStage.Postprocess, 100, Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_PostprocessingScans), Logger.LogSeverity.Info);

			if (Program.Settings.CheckAutoSaveProject == true)
			{
				ProjectFileWorker f = new ProjectFileWorker();
				f.WorkInBackground = false;
				RegisterTracker(f);
				f.ShowSaveProjectDialog(false);
				UnregisterTracker();
			}

			ReportComplete(Program.Localizer.GetString(LangKeys.Worker_ScanOperator.Status_Success_Postscan));
		}
		catch (Exception ex)
		{
			Program.Controller.ReportBuilder.ResetSandboxRoots();
			Program.Controller.ReportPrinter.ResetSecondaryAndMerged();
			Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Session_RunPrescan;
			throw ex;
		}

	}

	private bool EnsureCaptureFolderEmpty()
	{
		String captureFolder = Program.Controller.Configuration.Paths.CaptureFolder;
		if (!Directory.Exists(captureFolder))
			return true;
		if (Directory.GetDirectories(captureFolder).Length == 0 && Directory.GetFiles(captureFolder).Length == 0)
			return true;

		System.Windows.Forms.DialogResult answer = MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.EvaSession.msg_Dialog_TitleText_SaveProject), Program.Localizer.GetString(LangKeys.EvaSession.Error_CaptureFolderNotEmpty));
		if (answer == System.Windows.Forms.DialogResult.Yes)
		{
			if (VirtualFileManager.HasReadOnlyEntries(captureFolder))
			{
				System.Windows.Forms.DialogResult readOnlyAnswer = MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.EvaSession.msg_title_readonly), Program.Localizer.GetString(LangKeys.EvaSession.msg_readonly_files));
				if (readOnlyAnswer == System.Windows.Forms.DialogResult.Yes)
				{
					if (!VirtualFileManager.ForceDeleteDirectory(captureFolder))
						answer = System.Windows.Forms.DialogResult.No;
				}
				else
					answer = System.Windows.Forms.DialogResult.No;
			}
			else
				Directory.Delete(captureFolder, true);
		}
		if (answer != System.Windows.Forms.DialogResult.No)
			return true;

		System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
		System.Windows.Forms.DialogResult folderResult = System.Windows.Forms.DialogResult.None;
		Program.Controller.ProjectDocument.Invoke(new System.Windows.Forms.MethodInvoker(() =>
		{
			folderResult = folderDialog.ShowDialog(Program.Controller.ProjectDocument);
		}));

		if (folderResult == System.Windows.Forms.DialogResult.OK)
		{
			Program.Controller.Configuration.Paths.SelectedCaptureFolder = folderDialog.SelectedPath;
			return EnsureCaptureFolderEmpty();
		}
		return false;
	}

	public bool TryRunPrescan()
	{
		try
		{
			switch (Program.Controller.CurrentProjectState)
			{
				case ApplicationController.ProjectState.Session_RunPrescan:
					if (MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_PrescanAlreadyDone_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_PrescanAlreadyDone)) != System.Windows.Forms.DialogResult.Yes)
						return true;
					break;
				case ApplicationController.ProjectState.Session_RunPostscan:
					if (MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_PostscanAlreadyDone_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_PrescanAlreadyDone)) != System.Windows.Forms.DialogResult.Yes)
						return true;
					break;
				case ApplicationController.ProjectState.Session_ReInstall:
					MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_ManualMode_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_ManualMode));
					return false;
			}
			worker_run_status = ScanPhase.Prescan;
			RunWorker(null);
		}
		catch (Exception err)
		{
			ReportError(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_RunPrescan), err, true, true);
			return false;
		}
		return true;
	}

	public bool TryRunPostscan()
	{
		try
		{
			switch (Program.Controller.CurrentProjectState)
			{
				case ApplicationController.ProjectState.Session_Normal:
					MessageDialog.ShowWarning(Program.Localizer.GetString(LangKeys.RibbonBar.msg_postscan_no_prescan_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_postscan_no_prescan));
					return false;
				case ApplicationController.ProjectState.Session_RunPostscan:
					if (MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.RibbonBar.msg_postscan_PostscanAlreadyDone_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_postscan_PostscanAlreadyDone)) != System.Windows.Forms.DialogResult.Yes)
						return true;
					break;
				case ApplicationController.ProjectState.Session_ReInstall:
					MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_ManualMode_title), Program.Localizer.GetString(LangKeys.RibbonBar.msg_Prescan_ManualMode));
					return false;
			}
			worker_run_status = ScanPhase.Postscan;
			RunWorker(null);
		}
		catch (Exception err)
		{
			ReportError(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_RunPostscan), err, true, true);
			return false;
		}
		return true;
	}

	public static bool StartPrescan()
	{
		ScanWorker worker = new ScanWorker();
		return worker.TryRunPrescan();
	}

	public static bool StartPostscan()
	{
		ScanWorker worker = new ScanWorker();
		return worker.TryRunPostscan();
	}
}
