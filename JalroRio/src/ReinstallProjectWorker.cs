using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;
using LangKeys = JalroRio.EvaLang.LangKeys;

class ReinstallProjectWorker : BackgroundWorkerBase
{
	public enum ReinstallStage
	{
		Verify,
		CopyFilesystem,
		CopyRegistry,
		Finish,
	}

	internal class CreateParentDirException : Exception
	{
		public CreateParentDirException(string message, Exception inner)
			: base(message, inner) { }
	}

	internal class FileConflictException : Exception
	{
		public FileConflictException()
			: base() { }
	}

	internal class RegistryKeyCreateException : Exception
	{
		public RegistryKeyCreateException(string message, Exception inner)
			: base(message, inner) { }
	}

	internal class RegistryValueExistsException : Exception
	{
		public RegistryValueExistsException()
			: base() { }
	}


	public ReinstallProjectWorker()
	{ }

	protected override void InitProgressManager()
	{
		progressTracker.Reset();
		progressTracker.Add((int)ReinstallStage.Verify, 10);
		progressTracker.Add((int)ReinstallStage.CopyFilesystem, 40);
		progressTracker.Add((int)ReinstallStage.CopyRegistry, 40);
		progressTracker.Add((int)ReinstallStage.Finish, 10);
	}

	public static void ReportStatus(ReinstallStage group, int i, String text, Logger.LogSeverity level) { ReportProgress((int)group, i, text, level); }

	public static void ReportStatusKey(ReinstallStage group, int i, LangKeys.Worker_ReInstallProjectOperator type) { ReportProgress((int)group, i, Program.Localizer.GetString(type), Logger.LogSeverity.Info); }

	public bool TryRunReinstall()
	{
		try { RunWorker(null); return true; }

		catch (Exception exceptionObject)
		{
			ReportError(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Error_ReInstallProject), exceptionObject, true, true);
		}

		return false;
	}

	private List<OperationResult> procErrorData_Listview = new List<OperationResult>();
	protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
	{
		InitProgressManager();

		String opTaskName = Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Status_ReInstallProject);
		BackgroundWorkerBase.ReportStatus(opTaskName, Logger.LogSeverity.Verbose, true);

		#region start processing
		ReportStatusKey(ReinstallStage.Verify, 0, LangKeys.Worker_ReInstallProjectOperator.Status_VerifyData);
		CheckSessionStatus();
		ReportStatusKey(ReinstallStage.Verify, 100, LangKeys.Worker_ReInstallProjectOperator.Status_VerifyData);
		procErrorData_Listview = new List<OperationResult>();
		ReportStatusKey(ReinstallStage.CopyFilesystem, 0, LangKeys.Worker_ReInstallProjectOperator.Status_CopyFilesystemData); CopyFilesystemData();
		ReportStatusKey(ReinstallStage.CopyFilesystem, 100, LangKeys.Worker_ReInstallProjectOperator.Status_CopyFilesystemData);
		ReportStatusKey(ReinstallStage.CopyRegistry, 0, LangKeys.Worker_ReInstallProjectOperator.Status_CopyRegistryData); CopyRegistryData();
		ReportStatusKey(ReinstallStage.CopyRegistry, 100, LangKeys.Worker_ReInstallProjectOperator.Status_CopyRegistryData);
		ReportStatusKey(ReinstallStage.Finish, 0, LangKeys.Worker_ReInstallProjectOperator.Status_FinishWork);

		HandleErrorData();

		#endregion

		ReportStatusKey(ReinstallStage.Finish, 100, LangKeys.Worker_ReInstallProjectOperator.Status_FinishWork);
		ReportComplete(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Status_Success_ReInstallProject));
	}

	private void CheckSessionStatus()
	{
		if (Program.Controller.CurrentProjectState != ApplicationController.ProjectState.Session_RunPostscan
			&& Program.Controller.CurrentProjectState != ApplicationController.ProjectState.Session_ReInstall)
			throw new ApplicationController.SessionException(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Error_InvalidSessionStatus));

		Program.Controller.Configuration.Environment.WarnReinstallDifference();
	}

	private void CopyFilesystemData()
	{
		CopyFilesystemObject(Program.Controller.ReportBuilder.VirtualRoot, false);
	}

	private void CopyFilesystemObject(FileSystemEntry vobj, bool overwriteExistingFiles)
	{
		if (vobj.Scope != IsolatedElement.ItemScope.OK) return;
		if (vobj.GetType() == typeof(FolderNode))
		{
			String fsFolderPath = vobj.FormatPath(true, true, false);
			try { DirectoryHelper.CreateDirectoryPath(fsFolderPath); }
			catch (Exception x) { procErrorData_Listview.Add(new OperationResult(vobj, x)); return; }
		}
		else if (vobj.GetType() == typeof(SizedNode))
		{
			String fsDestParent = vobj.FormatPath(true, true, true);
			try { DirectoryHelper.CreateDirectoryPath(fsDestParent); }
			catch (Exception ex)
			{
				String message = String.Format(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Error_CreateParentDir_Failed_Detailed), fsDestParent);
				CreateParentDirException x = new CreateParentDirException(message, ex);
				procErrorData_Listview.Add(new OperationResult(vobj, x));
				return;
			}
			String sourcePathParent = Program.Controller.Configuration.Paths.CaptureFolder;
			String sourcePath = PathHelper.CombinePaths(sourcePathParent, vobj.FormatPath(false, false, false));
			String fsDestPath = vobj.FormatPath(true, true, false);
			if (!overwriteExistingFiles && FileHelper.FileExists(fsDestPath))
			{
				procErrorData_Listview.Add(new OperationResult(vobj, new FileConflictException()));
				return;
			}
			else
			{
				try { FileHelper.CopyFile(sourcePath, fsDestPath, true); }
				catch (Exception x) { procErrorData_Listview.Add(new OperationResult(vobj, x)); return; }
			}
		}
		for (int i = 0; i < vobj.ChildCount; i++)
			CopyFilesystemObject((FileSystemEntry)vobj.ChildList[i], false);
	}

	private void CopyRegistryData()
	{
		CopyRegistryObject(Program.Controller.ReportPrinter.Merged, false);
	}

	private void CopyRegistryObject(RegistryContainer rGobject, bool overwriteExistingValues)
	{
		if (rGobject.Scope != IsolatedElement.ItemScope.OK) return;
		if (rGobject.GetType() == typeof(RegistryKeyItem))
		{
			String keyPath = RegistryMirror.NormalizeKeyPath(rGobject.GetFullPath());
			try { CreateParentKey(keyPath); }
			catch (Exception x) { procErrorData_Listview.Add(new OperationResult(rGobject, x)); return; }
		}
		else if (rGobject.GetType() == typeof(RegistryValueElement))
		{
			String fullPath = ((RegistryContainer)rGobject.Parent).GetFullPath();
			String keyName = RegistryMirror.NormalizeKeyPath(fullPath);

			RegistryKey parentKey = null;
			try { parentKey = CreateParentKey(keyName); }
			catch (Exception x) { procErrorData_Listview.Add(new OperationResult(rGobject, x)); return; }

			/*	If overwriting not allowed and value already exists	*/
			if (!overwriteExistingValues && parentKey.GetValue(rGobject.Name) != null)
			{
				procErrorData_Listview.Add(new OperationResult(rGobject, new RegistryValueExistsException()));
				return;
			}
			else
			{
				try
				{
					var keyValue = ((RegistryValueElement)rGobject).Value2;
					var keyValueKind = ((RegistryValueElement)rGobject).ValueKind;
					if (keyValue == null)
					{
						if (keyValueKind == RegistryValueKind.Unknown || keyValueKind == RegistryValueKind.Binary)
							keyValue = new byte[0];
					}
					parentKey.SetValue(rGobject.Name, keyValue, keyValueKind);
				}
				catch (Exception x) { procErrorData_Listview.Add(new OperationResult(rGobject, x)); return; }
			}
		}
		for (int i = 0; i < rGobject.ChildCount; i++)
			CopyRegistryObject((RegistryContainer)rGobject.ChildList[i], overwriteExistingValues);
	}

	private RegistryKey CreateParentKey(String path)
	{
		String failReason = "";
		try
		{
			String[] subKeys = path.Split(new Char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
			if (subKeys.Length == 0)
				return null;

			RegistryHive subKey0 = RegistryMirror.NameToHive(subKeys[0]);
			failReason = subKeys[0];
			RegistryKey parentKey = RegistryMirror.GetHiveKey(subKey0);

			for (int i = 1; i < subKeys.Length; i++)
			{
				failReason += Path.DirectorySeparatorChar + subKeys[i];
				parentKey = parentKey.CreateSubKey(subKeys[i], RegistryKeyPermissionCheck.ReadWriteSubTree);
			}
			return parentKey;
		}
		catch (Exception ex)
		{
			String message = String.Format(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Error_CreateParentKey_Failed_Detailed), failReason);
			throw new RegistryKeyCreateException(message, ex);
		}

	}

	private void HandleErrorData()
	{
		while (procErrorData_Listview.Count > 0)
		{
			ConflictForm2 fCaptureErrorHandling = new ConflictForm2();
			ConflictForm2 errorHandleForm = fCaptureErrorHandling;
			errorHandleForm.Conflicts = procErrorData_Listview;
			fCaptureErrorHandling.ShowDialog();
			if (fCaptureErrorHandling.DialogResult != System.Windows.Forms.DialogResult.OK
				&& MessageDialog.ShowQuestion(Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Msg_CancelOperation_Title), Program.Localizer.GetString(LangKeys.Worker_ReInstallProjectOperator.Msg_CancelOperation)) == System.Windows.Forms.DialogResult.Yes)
				throw new EvaControls.BackgroundWorkerEx.CancelException();

			procErrorData_Listview = new List<OperationResult>();
			foreach (OperationResult ld in fCaptureErrorHandling.Conflicts)
			{
				switch (ld.Kind)
				{
					case OperationResult.ResultKind.RETRY:
						procErrorData_Listview.Add(ld);
						break;
					case OperationResult.ResultKind.OVERWRITE:
						if (JalroRio.virtElement.InheritsFrom(ld.Status.GetType(), typeof(RegistryContainer)))
							CopyRegistryObject((RegistryContainer)ld.Status, false);
						else
							CopyFilesystemObject((FileSystemEntry)ld.Status, false);
						break;
					case OperationResult.ResultKind.PROTECT:
						if (JalroRio.virtElement.InheritsFrom(ld.Status.GetType(), typeof(RegistryContainer)))
							CopyRegistryObject((RegistryContainer)ld.Status, true);
						else
							CopyFilesystemObject((FileSystemEntry)ld.Status, true);
						break;
				}
			}
		}
	}
}
