/*
 * Keeps three in-memory trees (host, sandbox and virtual) plus a list of the machine's logical
 * drives, and mirrors every edit of the virtual tree onto the project's build folder on disk.
 * PrepareBuildWorkspace merges the host and sandbox trees into a fresh virtual root, checks free
 * space and writes that tree to the build folder. The attach, import and add methods first copy
 * files or create folders under the build folder, then add matching nodes with their isolation and
 * Physical scope, and finally mark the project as modified. The static delete helpers walk the
 * build folder and report problems through dialogs, storing the user's "don't ask again" choices
 * in a DeleteFlags value passed by ref, so later items in the same run skip those dialogs.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using JalroRio;
using LangKeys = JalroRio.EvaLang.LangKeys;

internal class VirtualFileManager
{
	/// <summary>
	/// First input of the merge in reloadModulPathProject_hnd; ResetHostRoot and
	/// ResetHostRootWithDriveList replace it.
	/// </summary>
	private ShellFolderRoot _hostRoot;
	/// <summary>
	/// Second input of the merge; PrepareBuildWorkspace refills it from the drive list before
	/// merging.
	/// </summary>
	private ShellFolderRoot _sandboxRoot;
	/// <summary>
	/// Target of every edit method. It is replaced wholesale whenever the merge runs, so nodes
	/// added earlier are discarded by the next PrepareBuildWorkspace.
	/// </summary>
	private ShellFolderRoot _virtualRoot;
	/// <summary>
	/// Built by load_evaFolderST, or left as an empty element when InitializeRoots gets false. It
	/// is never null after construction, which AddSubfolders(DriveList, ...) relies on.
	/// </summary>
	private FlaggedElement _driveList;
	/// <summary>
	/// Backing field shared by CurrentItem and CurrentElement.
	/// </summary>
	private IsolatedElement _currentItem;

	public VirtualFileManager()
	{
		this.InitializeRoots(true);
	}

	public void InitializeRoots(bool withDrives)
	{
		_hostRoot = new ShellFolderRoot();
		_sandboxRoot = new ShellFolderRoot();
		_virtualRoot = new ShellFolderRoot();
		// With drives, load_evaFolderST creates _driveList itself, so the early return skips the
		// empty list that the false path creates.
		if (withDrives) {load_evaFolderST(); return;}
		_driveList = new FlaggedElement();
	}

	public void ResetHostRoot()
	{
		_hostRoot = new ShellFolderRoot();
	}

	public void ResetSandboxRoots()
	{
		_sandboxRoot = new ShellFolderRoot();
		_virtualRoot = new ShellFolderRoot();
	}

	public void ResetHostRootWithDriveList()
	{
		_hostRoot = new ShellFolderRoot();
		// Needs _driveList to be set, which the constructor guarantees through
		// InitializeRoots(true).
		_hostRoot.AddSubfolders(DriveList, 100);
	}

	public void PrepareBuildWorkspace()
	{
		_sandboxRoot = new ShellFolderRoot();
		_virtualRoot = new ShellFolderRoot();
		_sandboxRoot.AddSubfolders(DriveList, 50);
		// Both source trees are set to Physical scope before reloadModulPathProject_hnd merges
		// them into the new virtual root.
		_hostRoot.PropagateScope(IsolatedElement.ItemScope.Physical);
		_sandboxRoot.PropagateScope(IsolatedElement.ItemScope.Physical);
		reloadModulPathProject_hnd();
		// The merged tree is resolved and given its default mappings before its size is measured
		// and saved.
		_virtualRoot.ResolveEntries();
		_virtualRoot.ApplyDefaultMappings();

		// The required size comes from the controller's ReportBuilder virtual root, not from this
		// instance's _virtualRoot field.
		ulong requiredBytes = Program.Controller.ReportBuilder.VirtualRoot.GetByteSize();
		// When space is short, the exception is thrown before anything is written to the build
		// folder or cleared from the data set.
		if (!HasEnoughFreeSpace(requiredBytes, Program.Controller.Configuration.Project.BuildFolder))
		{
			throw new ApplicationController.SessionException(Program.Localizer.GetText(LangKeys.EvaSession.msg_error_Build_too_low_hdd_space));
		}
		_virtualRoot.SaveToFolder(Program.Controller.Configuration.Project.BuildFolder, 50);
		Program.Controller.DataSet.BuildEntries.Rows.Clear();
		Program.Controller.ToolsCatalog.RefreshApplications(false);
	}

	private void load_evaFolderST()
	{
		// GetLogicalDrives returns root strings such as "C:\". The system directory, for example
		// "C:\Windows\system32", is cut to its first three characters, "C:\", so it can be
		// compared with those roots.
		string[] _drives = Directory.GetLogicalDrives();

		String CurrentMachine = Environment.SystemDirectory;
		String CurrentDrive = String.Empty;
		if(CurrentMachine.Length >= 3)
		{
			CurrentDrive = CurrentMachine.Substring(0, 3);
		}
		_driveList = new FlaggedElement();
		for (int i = 0; i < _drives.Length; i++)
		{
			FlaggedElement currentDrive = _driveList.AddChildNamed(_drives[i]);
			// The case-insensitive compare lets "c:\" match "C:\". If the system directory is
			// shorter than three characters, CurrentDrive stays empty and no drive is selected.
			if(String.Compare(_drives[i], CurrentDrive, true) == 0)
			{
				currentDrive.Selected = true;
			}
		}
	}

	private void reloadModulPathProject_hnd()
	{
		// Builds the root that receives the merge with Physical scope and WRITECOPY isolation
		// already set. MergeChildren takes the host tree first and the sandbox tree second.
		_virtualRoot = new ShellFolderRoot();
		_virtualRoot.Scope = IsolatedElement.ItemScope.Physical;
		_virtualRoot.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
		FileSystemEntry.MergeChildren(_hostRoot, _sandboxRoot, _virtualRoot);
	}

	/// <summary>
	/// The comparison is strict, so an exact fit counts as too little: requiring 500 bytes with 500
	/// available returns false. AvailableFreeSpace is a signed value cast to ulong, and it reflects
	/// the space available to the current user.
	/// </summary>
	public static bool HasEnoughFreeSpace(ulong requiredBytes, string path)
	{
		DriveInfo drive = new DriveInfo(path);
		return requiredBytes < (ulong)drive.AvailableFreeSpace;
	}

	/// <summary>
	/// Measures the whole folder tree recursively and compares the total with the free space on the
	/// drive of targetPath.
	/// </summary>
	public static bool HasEnoughSpaceForFolder(string folder, string targetPath)
	{
		DirectoryInfo dirInfo = new DirectoryInfo(folder);
		return HasEnoughFreeSpace(GetDirectorySize(dirInfo), targetPath);
	}

	/// <summary>
	/// Sums file lengths depth-first; an empty folder tree yields 0. Exceptions from GetFiles or
	/// GetDirectories are not caught here and reach the caller.
	/// </summary>
	public static ulong GetDirectorySize(DirectoryInfo dirInfo)
	{
		ulong size = 0;
		foreach (FileInfo subFile in dirInfo.GetFiles())
		{
			size += (ulong)subFile.Length;
		}
		foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
		{
			size += GetDirectorySize(subDir);
		}
		return size;
	}

	/// <summary>
	/// Maps a tree node to its path under the build folder. Only a node whose exact runtime type is
	/// SizedNode is treated as a file; every other type goes to the directory path.
	/// </summary>
	public static bool TryDeleteVirtualItem(FileSystemEntry item, ref DeleteFlags flags)
	{
		string path = Path.Combine(Program.Controller.Configuration.Project.BuildFolder, item.FormatPath(false, false, false));
		if (item.GetType() == typeof(SizedNode))
		{
			return TryDeleteFile(path, ref flags);
		}
		return TryDeleteDirectory(path, ref flags);
	}

	/// <summary>
	/// Returns true only when the file was actually deleted. The dialogs can add bits to flags so
	/// that later calls sharing the same flags skip them. Exceptions other than
	/// UnauthorizedAccessException propagate.
	/// </summary>
	public static bool TryDeleteFile(string path, ref DeleteFlags flags)
	{
		MessageDialog dialog = null;
		if (!File.Exists(path))
		{
			// A missing file is reported unless IgnoreMissingFile is set. Ticking the dialog's
			// option adds that bit; either way the result is false.
			if ((flags & DeleteFlags.IgnoreMissingFile) == 0)
			{
				dialog = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_error),
					StringTable.Get(63882) + path + StringTable.Get(63882) + Program.Localizer.GetText(LangKeys.ExtMessageBox.NotFoundFile),
					MessageDialog.IconKind.Error, MessageDialog.ButtonMode.Ok, true, Program.Localizer.GetText(LangKeys.ExtMessageBox.OnlyMessageText));
				dialog.ShowDialog();
				if (dialog.OptionChecked)
				{
					flags = flags | DeleteFlags.IgnoreMissingFile;
				}
			}
			return false;
		}

		try
		{
			FileInfo fi = new FileInfo(path);
			if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
			{
				// A read-only file triggers a Yes/No question unless AlwaysDeleteReadOnly is
				// already set.
				if ((flags & DeleteFlags.AlwaysDeleteReadOnly) == 0)
				{
					dialog = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info),
						StringTable.Get(63882) + path + StringTable.Get(63882) + Program.Localizer.GetText(LangKeys.ExtMessageBox.isReadOnly),
						MessageDialog.IconKind.Warning, MessageDialog.ButtonMode.YesNo, true, Program.Localizer.GetText(LangKeys.ExtMessageBox.Decision_Save));
					dialog.ShowDialog();
				}
				// Since && binds tighter than ||, deletion happens when the flag is set, or when a
				// dialog was shown and answered Yes. The read-only attribute must be cleared
				// first, or File.Delete would refuse the file.
				if ((flags & DeleteFlags.AlwaysDeleteReadOnly) != 0 || dialog != null && dialog.DialogResult == DialogResult.Yes)
				{
					File.SetAttributes(path, FileAttributes.Normal);
					File.Delete(path);
					// The "always" choice is stored only together with a Yes answer. Ticking the
					// option and answering No leaves flags unchanged.
					if (dialog != null && dialog.OptionChecked)
					{
						flags = flags | DeleteFlags.AlwaysDeleteReadOnly;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				File.Delete(path);
			}
		}
		catch (UnauthorizedAccessException)
		{
			// The access-denied dialog has no option box. Showing it sets IgnoreAccessDenied
			// directly, so it appears at most once per flags value.
			if ((flags & DeleteFlags.IgnoreAccessDenied) == 0)
			{
				dialog = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_error),
					StringTable.Get(63882) + Path.GetFileName(path) + StringTable.Get(63882) + Program.Localizer.GetText(LangKeys.ExtMessageBox.ReadOnlyFile),
					MessageDialog.IconKind.Error, MessageDialog.ButtonMode.Ok, false, null);
				dialog.ShowDialog();
				flags = flags | DeleteFlags.IgnoreAccessDenied;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Deletes the files first, then the subfolders, then the folder itself. The results of the
	/// file deletions are ignored, but the first subfolder that fails stops the walk and returns
	/// false.
	/// </summary>
	public static bool TryDeleteDirectory(string path, ref DeleteFlags flags)
	{
		if (!Directory.Exists(path))
		{
			if ((flags & DeleteFlags.IgnoreMissingDirectory) == 0)
			{
				MessageDialog dialog = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_error),
					StringTable.Get(63882) + path + StringTable.Get(63882) + Program.Localizer.GetText(LangKeys.ExtMessageBox.NotFoundDirectory),
					MessageDialog.IconKind.Error, MessageDialog.ButtonMode.Ok, true, Program.Localizer.GetText(LangKeys.ExtMessageBox.OnlyMessageText));
				dialog.ShowDialog();
				if (dialog.OptionChecked)
				{
					flags = flags | DeleteFlags.IgnoreMissingDirectory;
				}
			}
			return false;
		}

		// The search pattern comes from StringTable, and only the top level is listed; deeper
		// levels are handled by the recursive call below.
		foreach (string subFile in Directory.GetFiles(path, StringTable.Get(63880), SearchOption.TopDirectoryOnly))
		{
			TryDeleteFile(subFile, ref flags);
		}
		foreach (string subDir in Directory.GetDirectories(path, StringTable.Get(63880), SearchOption.TopDirectoryOnly))
		{
			if (!TryDeleteDirectory(subDir, ref flags))
			{
				return false;
			}
		}

		try
		{
			// Directory.Delete without recursion throws IOException when the folder is not empty.
			// For example, if the user answered No for a read-only file inside it, that file
			// remains, the delete throws, and the dialog below appears.
			Directory.Delete(path);
		}
		catch (IOException)
		{
			// Like the access-denied case, this dialog shows once and then sets
			// IgnoreReadOnlyDirectory by itself.
			if ((flags & DeleteFlags.IgnoreReadOnlyDirectory) == 0)
			{
				MessageDialog dialog = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_error),
					StringTable.Get(63882) + path + StringTable.Get(63882) + Program.Localizer.GetText(LangKeys.ExtMessageBox.ReadOnlyDirectory),
					MessageDialog.IconKind.Error, MessageDialog.ButtonMode.Ok, false, null);
				dialog.ShowDialog();
				flags = flags | DeleteFlags.IgnoreReadOnlyDirectory;
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// Returns at the first read-only file or subfolder found, checking files before subfolders at
	/// each level. The attributes of path itself are not checked.
	/// </summary>
	public static bool HasReadOnlyEntries(string path)
	{
		foreach (string subFile in Directory.GetFiles(path))
		{
			FileInfo fi = new FileInfo(subFile);
			if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
			{
				return true;
			}
		}
		foreach (string subDir in Directory.GetDirectories(path))
		{
			DirectoryInfo dirInfo = new DirectoryInfo(subDir);
			if ((dirInfo.Attributes & FileAttributes.ReadOnly) != 0)
			{
				return true;
			}
			if (HasReadOnlyEntries(subDir))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Empties path without prompting: it clears the read-only bit on files and deletes each
	/// subfolder after recursing into it. The folder named by path is left in place, empty.
	/// </summary>
	public static bool ForceDeleteDirectory(string path)
	{
		try
		{
			foreach (string subFile in Directory.GetFiles(path))
			{
				FileInfo fi = new FileInfo(subFile);
				if ((fi.Attributes & FileAttributes.ReadOnly) != 0)
				{
					File.SetAttributes(subFile, FileAttributes.Normal);
				}
				File.Delete(subFile);
			}
			foreach (string subDir in Directory.GetDirectories(path))
			{
				if (!ForceDeleteDirectory(subDir))
				{
					return false;
				}
				Directory.Delete(subDir);
			}
		}
		catch (UnauthorizedAccessException)
		{
			// Only UnauthorizedAccessException is caught; an IOException from a delete propagates
			// to the caller. On false, part of the tree may already be gone.
			MessageDialog.ShowInfo(Program.Localizer.GetText(LangKeys.EvaSession.msg_title_error_delete_Readonly), Program.Localizer.GetText(LangKeys.EvaSession.msg_error_deleteReadonly));
			return false;
		}
		return true;
	}

	/// <summary>
	/// Called at the end of every editing method. It flags unsaved changes and switches the
	/// project's isolation level to Custom, since the tree no longer matches a preset.
	/// </summary>
	private void markProjectModified()
	{
		Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
		Program.Controller.Configuration.Project.IsolationLevel = IsolationProfile.IsolationLevel.Custom;
	}

	public void ImportFileIntoVirtualFolder(string path)
	{
		string dirName = Path.GetDirectoryName(path);
		string name = Path.GetFileName(path);

		// ResolveFolderPath may rewrite dirName in place and reports whether it matched a mapped
		// entry. The first volume separator is then removed, so "C:\Data" becomes "C\Data" and
		// maps to buildFolder\C\Data.
		bool isMapped = FileSystemEntry.ResolveFolderPath(_virtualRoot, ref dirName, true);
		if (dirName.Contains(System.Convert.ToString(System.IO.Path.VolumeSeparatorChar)))
		{dirName = dirName.Remove(dirName.IndexOf(System.Convert.ToString(System.IO.Path.VolumeSeparatorChar)), 1);}

		string buildFolder = Program.Controller.Configuration.Project.BuildFolder;
		String destinationPath = buildFolder + Path.DirectorySeparatorChar + dirName + Path.DirectorySeparatorChar + name;
		try
		{
			if (!Directory.Exists(buildFolder + Path.DirectorySeparatorChar + dirName))
			{
				Directory.CreateDirectory(buildFolder + Path.DirectorySeparatorChar + dirName);
			}
			File.Copy(path, destinationPath, true);
		}
		catch (Exception ex)
		{
			// Execution continues after a reported copy error, so the node below is still added to
			// the tree.
			BackgroundWorkerBase.ReportError(string.Format(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_CopyFile), path, destinationPath), ex
			                                               , true, false);
		}

		SizedNode newElement = new SizedNode();
		FileSystemEntry findElement;
		if (isMapped)
		{
			// For a mapped path the first segment is loaded as the root entry, and each later
			// segment is added as a folder beneath it: "A\B\C" gives LoadItem("A"), then
			// AddFolder("B"), then AddFolder("C").
			string[] vals = dirName.Trim(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar);
			findElement = _virtualRoot.LoadItem(vals[0], true);
			for (int i = 1;i < vals.Length;i++)
			{
				findElement = findElement.AddFolder(vals[i]);
			}
		}
		else
		{
			// Unmapped paths are resolved with folder nodes under a drive node, using the virtual
			// root's isolation for anything created.
			findElement = _virtualRoot.ResolvePathIsolated(typeof(FolderNode), dirName.Trim(Path.DirectorySeparatorChar), typeof(RegistryRootItem), _virtualRoot.Isolation);
		}
		findElement.AddItem(newElement);
		newElement.Name = name;
		newElement.Isolation = findElement.Isolation;
		newElement.Scope = IsolatedElement.ItemScope.Physical;

		// The size comes from the source file, not from the copy in the build folder.
		System.IO.FileInfo fi = new System.IO.FileInfo(path);
		newElement.Size = System.Convert.ToUInt64(fi.Length);

		markProjectModified();
	}

	public void AttachFileToVirtualFolder(string path, string value)
	{
		// value is used twice: as a path inside the virtual tree and as a folder relative to the
		// build folder.
		FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(value);
		string name = Path.GetFileName(path);

		// Files cannot be attached directly to the root, because the root has no folder of its own
		// under the build folder.
		if (findElement != null && findElement.GetType() == typeof(ShellFolderRoot))
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AttachFile), null, true, true);
			return;
		}

		string targetFolder = Program.Controller.Configuration.Project.BuildFolder + Path.DirectorySeparatorChar + value;
		string destinationPath = targetFolder + Path.DirectorySeparatorChar + name;
		try
		{
			Directory.CreateDirectory(targetFolder);
			if (File.Exists(destinationPath))
			{
				DialogResult answer = MessageDialog.ShowQuestion(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_FileExists), Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_FileOverwrite));
				// Any answer other than Yes leaves both the disk and the tree unchanged.
				if (answer != DialogResult.Yes)
				{
					return;
				}
			}
			File.Copy(path, destinationPath, true);
		}
		catch (Exception ex)
		{
			// Unlike ImportFileIntoVirtualFolder, a failed copy returns before a node is added, so
			// the tree never lists a file that was not copied.
			BackgroundWorkerBase.ReportError(string.Format(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_CopyFile), path, destinationPath), ex, true, false);
			return;
		}

		SizedNode newElement = findElement.AddFile(name);
		newElement.Isolation = findElement.Isolation;
		newElement.Scope = IsolatedElement.ItemScope.Physical;
		System.IO.FileInfo fi = new System.IO.FileInfo(path);
		newElement.Size = System.Convert.ToUInt64(fi.Length);

		markProjectModified();
	}

	/// <summary>
	/// Adds a node with Virtual scope and copies nothing to disk. path is used only as the new
	/// node's name.
	/// </summary>
	public void AddVirtualFile(string path, IsolatedElement._IsolationMode isolation, string value)
	{
		FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(value);
		SizedNode newVirtFile = new SizedNode();

		if (findElement != null && findElement.GetType() == typeof(ShellFolderRoot))
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AttachFile), null, true, true);
			return;
		}

		// A folder or file child that already has this name blocks the add.
		virtElement existFile = findElement.FindItem(path, new List<System.Type>{typeof(FolderNode), typeof(SizedNode)});
		if (existFile != null)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualFile), null, true, false);
			return;
		}
		newVirtFile.Name = path; newVirtFile.Scope = IsolatedElement.ItemScope.Virtual;
		newVirtFile.Isolation = isolation;
		findElement.AddItem(newVirtFile);

		markProjectModified();
	}

	/// <summary>
	/// Consumes targetPath one segment per call. With targetPath "Data\Sub", the first call creates
	/// "Data" and recurses with "Sub", the second creates "Sub" with "" left, and only then are the
	/// files and subfolders of source copied. A leading separator (index 0) does not count as a
	/// split, so the whole string becomes one segment.
	/// </summary>
	private void copyDirStickerSFS(string source, string targetPath, FileSystemEntry targetParent)
	{
		string subPath = "";
		int separatorIndex = targetPath.IndexOf(Path.DirectorySeparatorChar);
		if (separatorIndex > 0)
		{
			subPath = targetPath.Remove(separatorIndex);
			targetPath = targetPath.Substring(separatorIndex + 1);
		}
		else
		{
			subPath = targetPath;
			targetPath = "";
		}

		string buildFolder = Program.Controller.Configuration.Project.BuildFolder;
		string tmpTargetPath = targetParent.FormatPath(false, false, false);

		//Create the target Directory if it does not exist.
		if(!Directory.Exists(buildFolder + Path.DirectorySeparatorChar + tmpTargetPath + Path.DirectorySeparatorChar + subPath))
		{
			Directory.CreateDirectory(buildFolder + Path.DirectorySeparatorChar + tmpTargetPath + Path.DirectorySeparatorChar + subPath);
		}

		FileSystemEntry newDir = null;
		// An empty segment reuses targetParent; this happens when the caller passes an empty
		// remaining path.
		if (subPath.Length == 0)
		{
			newDir = targetParent;
		}
		else
		{
			// The dispatch uses exact runtime types. Under a PathNode, source is rebuilt from the
			// node's own formatted path instead of being extended, so the disk source follows what
			// that node resolves to.
			if (targetParent.GetType() == typeof(FolderNode))
			{
				newDir = ((FolderNode)targetParent).AddFolder(subPath);
				source = Path.Combine(source, subPath);
			}
			else if (targetParent.GetType() == typeof(PathNode))
			{
				newDir = ((PathNode)targetParent).AddFolder(subPath);
				source = Path.Combine(((PathNode)targetParent).FormatPath(true, true, false), subPath);
			}
			else if (targetParent.GetType() == typeof(RegistryRootItem))
			{
				newDir = ((RegistryRootItem)targetParent).AddFolder(subPath);
				source = Path.Combine(source, subPath);
			}
			else if (targetParent.GetType() == typeof(GroupNode))
			{
				newDir = ((GroupNode)targetParent).AddFolder(subPath);
				source = Path.Combine(source, subPath);
			}
			else
			{
				// An unhandled parent type leaves newDir null, so the check below reports a second
				// time and stops.
				BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_Subfolder) + source, null, true, false);
			}

			if (newDir == null)
			{
				BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_Subfolder) + source, null, true, false);
				return;
			}
			newDir.Isolation = targetParent.Isolation;
			newDir.Scope = IsolatedElement.ItemScope.Physical;
		}

		// Only the folder at the final segment has its contents copied; intermediate segments just
		// create folders.
		if (targetPath.Length != 0)
		{
			copyDirStickerSFS(source, targetPath, newDir);
			return;
		}

		//Copy FILES
		try
		{
			foreach (string subFile in Directory.GetFiles(source))
			{
				string fileName = Path.GetFileName(subFile);
				// Trailing backslashes are trimmed because the directory pass below hands
				// recursive calls a source that already ends with a separator.
				source = source.TrimEnd('\\');
				string sourceFile = source + Path.DirectorySeparatorChar + fileName;
				var tempDest = buildFolder + Path.DirectorySeparatorChar + newDir.FormatPath(false, false, false)
				                       + Path.DirectorySeparatorChar + fileName;
				File.Copy(sourceFile, tempDest, true);

				SizedNode neuefile = newDir.AddFile(fileName);
				if (neuefile != null)
				{
					neuefile.Isolation = targetParent.Isolation;
					neuefile.Scope = IsolatedElement.ItemScope.Physical;
					FileInfo fi = new FileInfo(source + Path.DirectorySeparatorChar + fileName);
					neuefile.Size = System.Convert.ToUInt64(fi.Length);
				}
				else
				{
					// A failed AddFile stops the whole call, skipping the remaining files and all
					// subfolders. An exception in the file loop, however, only ends the file pass,
					// and the directory pass below still runs.
					BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_File) + source, null, true, false);
					return;
				}
			}
		}
		catch (Exception ex)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_File) + source, ex, true, false);
		}

		//Copy DIRECTORIES
		try
		{
			string[] directorys = Directory.GetDirectories(source + Path.DirectorySeparatorChar);
			foreach (string subDir in directorys)
			{
				// Each subfolder name is passed as a one-segment target path, so the recursive
				// call creates that folder and then copies its contents.
				targetPath = subDir.Substring(subDir.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				copyDirStickerSFS(source + Path.DirectorySeparatorChar, targetPath, newDir);
			}
		}
		catch (Exception ex)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_Folder) + source, ex, true, false);
		}
	}

	public void AttachPathToVirtualTree(string path)
	{
		string subPath = path;
		if (subPath.Contains(System.Convert.ToString(System.IO.Path.VolumeSeparatorChar)))
		{
			// Only the first volume separator is removed: "C:\Data\Sub" becomes "C\Data\Sub",
			// which is the relative layout used under the build folder.
			subPath = subPath.Remove(subPath.IndexOf(System.Convert.ToString(System.IO.Path.VolumeSeparatorChar)), 1);
		}

		bool isMapped = FileSystemEntry.ResolveFolderPath(_virtualRoot, ref path, true);
		if (isMapped)
		{
			// The resolved path starts with the macro entry and ends with a separator.
			subPath = path;
			// The first segment names the mapped root entry. An existing PathNode is reused;
			// otherwise one is loaded and marked Physical, and the rest of the path is copied
			// below it.
			string firstPart = subPath.Substring(0, subPath.IndexOf(Path.DirectorySeparatorChar));
			PathNode pathNode = (PathNode)_virtualRoot.FindItem(firstPart, new List<System.Type> { typeof(PathNode) });
			if (pathNode == null)
			{
				pathNode = _virtualRoot.LoadItem(subPath.Substring(0, subPath.IndexOf(Path.DirectorySeparatorChar)), true);
				pathNode.Scope = IsolatedElement.ItemScope.Physical;
			}
			subPath = subPath.Remove(0, subPath.IndexOf(Path.DirectorySeparatorChar) + 1);
			copyDirStickerSFS(pathNode.FormatPath(true, true, false), subPath, pathNode);
		}
		else
		{
			RegistryRootItem driveItem = null;
			foreach (string drive in Directory.GetLogicalDrives())
			{
				// GetDirectoryRoot yields the same "C:\" form that GetLogicalDrives returns,
				// compared case-sensitively. For "C:\Data\Sub" the drive letter is "C", and the
				// text after "C" plus its separator, "Data\Sub", becomes the path below the new
				// drive node.
				if (drive == Directory.GetDirectoryRoot(path))
				{
					string driveLetter = drive.Remove(drive.IndexOf(System.Convert.ToString(System.IO.Path.VolumeSeparatorChar)));
					driveItem = _virtualRoot.AddShortcut(driveLetter);
					driveItem.Isolation = _virtualRoot.Isolation;
					driveItem.Scope = IsolatedElement.ItemScope.Physical;
					subPath = subPath.Substring(subPath.IndexOf(driveLetter) + 2);
					break;
				}
			}
			copyDirStickerSFS(Directory.GetDirectoryRoot(path), subPath, driveItem);
		}

		markProjectModified();
	}

	/// <summary>
	/// Copies a whole folder tree below targetParent, taking the folder name from the last segment
	/// of source. Disk folders and tree nodes are created together at each level.
	/// </summary>
	private void copyFolderToVirtual(string source, FileSystemEntry targetParent)
	{
		string folderName = source.Substring(source.LastIndexOf(Path.DirectorySeparatorChar) + 1);
		string parentPath = targetParent.FormatPath(false, false, false);
		string buildFolder = Program.Controller.Configuration.Project.BuildFolder;
		string targetFolder = buildFolder + Path.DirectorySeparatorChar + parentPath + Path.DirectorySeparatorChar + folderName;

		//Create the target Directory if it does not exist.
		if (!Directory.Exists(targetFolder))
		{
			Directory.CreateDirectory(targetFolder);
		}

		FileSystemEntry newDir = targetParent.AddFolder(folderName);
		if (newDir != null)
		{
			newDir.Isolation = targetParent.Isolation;
			newDir.Scope = IsolatedElement.ItemScope.Physical;
		}
		else
		{
			MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info), Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_Addsubfolder));
			return;
		}

		//Copy FILES
		foreach (string subFile in Directory.GetFiles(source))
		{
			string sourceFile = "";
			string tempDest = "";
			string fileName = Path.GetFileName(subFile);
			try
			{
				sourceFile = source + Path.DirectorySeparatorChar + fileName;
				tempDest = targetFolder + Path.DirectorySeparatorChar + fileName;
				File.Copy(sourceFile, tempDest, true);

				SizedNode neuefile = newDir.AddFile(fileName);
				if (neuefile != null)
				{
					neuefile.Isolation = targetParent.Isolation;
					neuefile.Scope = IsolatedElement.ItemScope.Physical;
					FileInfo fi = new FileInfo(source + Path.DirectorySeparatorChar + fileName);
					neuefile.Size = System.Convert.ToUInt64(fi.Length);
				}
				else
				{
					BackgroundWorkerBase.ReportError(string.Format(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_CopyFile), sourceFile, tempDest)
					                                               , null, false, false);
					return;
				}
			}
			catch (Exception ex)
			{
				BackgroundWorkerBase.ReportError(string.Format(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_CopyFile), sourceFile, tempDest)
				                                               , ex, false, false);
			}
		}

		//Copy DIRECTORIES
		string[] directorys = Directory.GetDirectories(source);
		foreach (string subDir in directorys)
		{
			copyFolderToVirtual(subDir, newDir);
		}
	}

	public void AttachFolder(string actCh, string value)
	{
		FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(value);
		if (findElement != null && findElement.GetType() == typeof(ShellFolderRoot))
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AttachFolder), null, true, true);
			return;
		}

		// A drive root such as "C:\" equals its own root and is refused; only real folders can be
		// attached.
		if (actCh == Directory.GetDirectoryRoot(actCh))
		{
			MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info), Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_NoDriveAsFolder));
			return;
		}

		string combinepath = Path.Combine(Program.Controller.Configuration.Project.BuildFolder, value);
		if (!Directory.Exists(combinepath))
		{
			Directory.CreateDirectory(combinepath);
		}

		// Disk copying and node creation are both left to copyFolderToVirtual, which places the
		// folder under the target node's formatted path.
		copyFolderToVirtual(actCh, findElement);

		markProjectModified();
	}

	public void AddVirtualFolder(string value, IsolatedElement._IsolationMode isolation, string subPath)
	{
		FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(subPath);
		if (findElement != null && findElement.GetType() == typeof(ShellFolderRoot))
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AttachFolder), null, true, true);
			return;
		}

		// Any existing child with this name blocks the add, whatever its type.
		if (findElement.FindItem(value, new List<System.Type>()) != null)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualFile), null, true, false);
			return;
		}

		FolderNode newFolder = findElement.AddFolder(value);
		newFolder.Scope = IsolatedElement.ItemScope.Physical;
		// The folder is created under the build folder right away, so the disk layout matches the
		// new node even before any files are added to it.
		Directory.CreateDirectory(Path.Combine(Program.Controller.Configuration.Project.BuildFolder, newFolder.FormatPath(false, true, false)));
		newFolder.Isolation = isolation;
		newFolder.Scope = IsolatedElement.ItemScope.Physical;

		markProjectModified();
	}

	public void AddVirtualDrive(string value, IsolatedElement._IsolationMode isolation)
	{
		// Accepts exactly one letter: "D" passes, while "DE", "1" or an empty string are refused.
		// Char.IsLetter also accepts non-ASCII letters.
		if (String.IsNullOrEmpty(value) || value.Length > 1 || !Char.IsLetter(value, 0))
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualDrive_WrongName), null, true, true);
			return;
		}
		// A drive letter already used by any root child is refused.
		if (_virtualRoot.FindItem(value, new List<System.Type>()) != null)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualDrive), null, true, true);
			return;
		}

		RegistryRootItem newDrive = _virtualRoot.AddShortcut(value);
		newDrive.PropagateScope(IsolatedElement.ItemScope.Physical);
		Directory.CreateDirectory(Path.Combine(Program.Controller.Configuration.Project.BuildFolder, newDrive.FormatPath(false, false, false)));
		newDrive.Isolation = isolation;
		newDrive.Scope = IsolatedElement.ItemScope.Physical;

		markProjectModified();
	}

	/// <summary>
	/// Server entries are created as GroupNode children of the root, each with its own folder under
	/// the build folder.
	/// </summary>
	public void AddVirtualServer(string ServerName, IsolatedElement._IsolationMode isolation)
	{
		virtElement existFile = _virtualRoot.FindItem(ServerName, new List<System.Type>());
		if (existFile != null)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualServer), null, true, true);
			return;
		}

		GroupNode newVirtServer = _virtualRoot.AddArchive(ServerName);
		newVirtServer.PropagateScope(IsolatedElement.ItemScope.Physical);
		Directory.CreateDirectory(Path.Combine(Program.Controller.Configuration.Project.BuildFolder, newVirtServer.FormatPath(false, false, false)));
		newVirtServer.Isolation = isolation;
		newVirtServer.Scope = IsolatedElement.ItemScope.Physical;

		markProjectModified();
	}

	/// <summary>
	/// Macro entries are root-level PathNodes created through LoadItem; the folder created on disk
	/// follows the node's formatted path.
	/// </summary>
	public void AddVirtualMacro(string macroName, IsolatedElement._IsolationMode isolation)
	{
		virtElement existFile = _virtualRoot.FindItem(macroName, new List<System.Type>());
		if (existFile != null)
		{
			BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_FileSystem.msg_error_AddVirtualMacro), null, true, true);
			return;
		}

		PathNode newMacroPool = _virtualRoot.LoadItem(macroName, true);
		newMacroPool.PropagateScope(IsolatedElement.ItemScope.Physical);
		Directory.CreateDirectory(Path.Combine(Program.Controller.Configuration.Project.BuildFolder, newMacroPool.FormatPath(false, false, false)));
		newMacroPool.Isolation = isolation;
		newMacroPool.Scope = IsolatedElement.ItemScope.Physical;

		markProjectModified();
	}

	internal void RemoveItems(string[] pathToItem)
	{
		// A single flags value is shared across all items, so a choice such as "always delete
		// read-only" made while deleting the first item also applies to the later ones.
		DeleteFlags deleteFlags = 0;
		foreach (string item in pathToItem)
		{
			FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(item);
			// A missing path throws immediately. Items removed before it stay removed, and
			// markProjectModified is not reached.
			if(findElement == null) throw new Exception(StringTable.Get(63884));
			if(findElement.GetType() == typeof(ShellFolderRoot)) throw new NotSupportedException();
			TryDeleteVirtualItem(findElement, ref deleteFlags);
			// The node is removed from its parent whatever TryDeleteVirtualItem returned, so a
			// failed disk delete still leaves the tree without the item.
			findElement.Parent.DeleteItem(findElement);
		}
		markProjectModified();
	}

	internal void RenameItem(string pathToItem, string fileOrDirname)
	{
		FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(pathToItem);
		if(findElement == null) throw new Exception(StringTable.Get(63884));
		// Root and mapped entries cannot be renamed, since their names define paths other entries
		// depend on.
		if(findElement.GetType() == typeof(ShellFolderRoot) || findElement.GetType() == typeof(PathNode))
		{
			throw new NotSupportedException();
		}
		if(findElement.GetType() == typeof(SizedNode))
		{
			string oldPath = Path.Combine(Program.Controller.Configuration.Project.BuildFolder, findElement.FormatPath(false, false, false));
			// The third FormatPath argument gives the path that the new name is appended to.
			// File.Move throws if the target exists, and in that case the node keeps its old name.
			string newPath = Path.Combine(Program.Controller.Configuration.Project.BuildFolder, findElement.FormatPath(false, false, true));
			newPath = Path.Combine(newPath, fileOrDirname);
			File.Move(oldPath, newPath);
		}
		// For folders only the node's name changes; nothing is moved on disk.
		findElement.Name = fileOrDirname;
		markProjectModified();
	}

	internal void SetIsolationMode(string[] pathToVirtfile, IsolatedElement._IsolationMode isolation)
	{
		bool isFirst = true;
		bool existsSubfolderVirtfiles = false;
		foreach (string item in pathToVirtfile)
		{
			FileSystemEntry findElement = (FileSystemEntry)_virtualRoot.FindItem_InPath(item);
			if(findElement == null) throw new Exception(StringTable.Get(63884));
			// Files and the root have no children to ask about, so their isolation is set
			// directly.
			if(findElement.GetType() == typeof(SizedNode) || findElement.GetType() == typeof(ShellFolderRoot))
			{
				findElement.Isolation = isolation;
				continue;
			}

			if (findElement.ChildCount > 0)
			{
				// The first folder that has children triggers a Yes/No/Cancel question. Ticking
				// the option reuses the answer for later folders: with three such folders, a Yes
				// with the box ticked propagates to all three.
				if (isFirst)
				{
					MessageDialog dialog = new MessageDialog(
						Program.Localizer.GetText(LangKeys.UC_FileSystem.Dialog_IsolationMode),
						Program.Localizer.GetText(LangKeys.UC_FileSystem.Dialog_SubFolders),
						MessageDialog.IconKind.Warning, MessageDialog.ButtonMode.YesNoCancel, true, Program.Localizer.GetText(LangKeys.ExtMessageBox.OnlyMessageText));
					dialog.ShowDialog();
					// Cancel stops the loop, but items changed before it keep their new mode, and
					// the project is still marked modified.
					if(dialog.DialogResult == DialogResult.Cancel){break;}
					existsSubfolderVirtfiles = dialog.DialogResult == DialogResult.Yes;
					isFirst = !dialog.OptionChecked;
				}
			}
			// A folder without children, or any folder after the answer has been fixed, uses the
			// latest stored answer, which starts as false, meaning "this node only".
			if(existsSubfolderVirtfiles)
			{
				findElement.PropagateIsolation(isolation);
			}
			else
			{
				findElement.Isolation = isolation;
			}
		}
		markProjectModified();
	}

	public ShellFolderRoot HostRoot {get {return _hostRoot;}}
	public ShellFolderRoot SandboxRoot {get {return _sandboxRoot;}}
	public ShellFolderRoot VirtualRoot {get {return _virtualRoot;}}
	public FlaggedElement DriveList {get {return _driveList;}}
	/// <summary>
	/// Returns the same tree as VirtualRoot.
	/// </summary>
	public ShellFolderRoot Root {get {return _virtualRoot;}}
	/// <summary>
	/// The element selected in the file view; the ribbon's isolation buttons act on it.
	/// </summary>
	public IsolatedElement CurrentItem {get {return _currentItem;} set {_currentItem = value;}}
	/// <summary>
	/// Alias of CurrentItem; both read and write the same field.
	/// </summary>
	public IsolatedElement CurrentElement {get {return _currentItem;} set {_currentItem = value;}}

	/// <summary>
	/// Each value is a distinct bit, so choices are combined with | and tested with &amp;. The
	/// RemoveItems run starts from 0, meaning every dialog will be shown.
	/// </summary>
	public enum DeleteFlags
	{
		AlwaysDeleteReadOnly = 1,
		IgnoreMissingFile = 2,
		IgnoreMissingDirectory = 4,
		IgnoreAccessDenied = 8,
		IgnoreReadOnlyDirectory = 16,
	}
}
#pragma warning restore 1591
