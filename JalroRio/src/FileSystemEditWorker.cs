/*
 * Lets the user add, delete, rename and re-isolate entries of the application's virtual file
 * system. Each Add method and DeleteItems first collects input through a file, folder, value or
 * confirmation dialog. It then records the chosen operation in ThisWorkMethod and hands a matching
 * argument struct to RunWorker. The background handler reads ThisWorkMethod, unboxes that struct
 * and calls one FileSystemStore method between a status report and a completion report. RenameItem
 * and ApplyIsolation call the store directly instead of going through the worker. Each entry
 * method shows caught exceptions in an error dialog rather than rethrowing them.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using JalroRio.EvaLang;

/// <summary>
/// Operators for virtual system
/// </summary>
internal class FileSystemEditWorker : BackgroundWorkerBase
{
    #region Constructor
    public FileSystemEditWorker()
    {
        // Enables cancellation on the base worker for every edit operation; the switch in the
        // handler below contains no cancellation check of its own.
        this.SupportCancellation = true;
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Selects the branch of the background handler. The values do not map one-to-one to the public
    /// method names, so look up which method sets each value before changing one.
    /// </summary>
    private enum EditOperation
    {
        /// <summary>
        /// Set by AddRealFile; its branch imports a single picked file with
        /// ImportFileIntoVirtualFolder.
        /// </summary>
        Idle,
        /// <summary>
        /// Set by AddRealFileToVirtItem; its branch attaches the picked file under a parent id.
        /// </summary>
        AddRealFile,
        AddVirtFile,
        AddRealFolder,
        AddRealFolderToVirtItem,
        AddVirtFolder,
        AddVolume,
        AddServer,
        AddUniFolder,
        DeleteItem
    }
    /// <summary>
    /// Property: EditOperation
    /// </summary>
    private EditOperation ThisWorkMethod { get; set; }
    /// <summary>
    /// Argument for the Idle and AddRealFolder branches: one path taken from a file or folder
    /// dialog.
    /// </summary>
    private struct PathArgs
    {
        public String Path;
    }
    /// <summary>
    /// Argument for the AddRealFile and AddRealFolderToVirtItem branches, pairing a picked real
    /// path with the parentID it goes under, carried in TargetName.
    /// </summary>
    private struct PathMappingArgs
    {
        public String SourcePath;
        public String TargetName;
    }
    /// <summary>
    /// Argument for the AddVirtFile and AddVirtFolder branches: the name and isolation mode typed
    /// into the value dialog, plus the parent id.
    /// </summary>
    private struct VirtPathArgs
    {
        public String SourcePath;
        public String TargetName;
        public IsolatedElement._IsolationMode Isolation;
    }
    /// <summary>
    /// Argument for the AddVolume, AddServer and AddUniFolder branches, which take a name and
    /// isolation mode but no parent id.
    /// </summary>
    private struct VolumeArgs
    {
        public String Path;
        public IsolatedElement._IsolationMode Isolation;
    }
    /// <summary>
    /// Argument for DeleteItem; the array is passed through unchanged, so it holds exactly the ids
    /// the caller gave DeleteItems.
    /// </summary>
    private struct DeleteArgs
    {
        public String[] Paths;
    }
    #endregion

    #region Protected methods and events
    /// <summary>
    /// Event: Backround_DoWork
    /// </summary>
    protected override void Backround_DoWork_ExHandled(DoWorkEventArgs e)
    {
        //Initialize
        InitProgressManager();

        // The branch is chosen from ThisWorkMethod as it stands when the handler runs, so the
        // caller must set it before RunWorker. e.Argument must also be the struct type that branch
        // unboxes, otherwise the cast throws InvalidCastException. Every enum value has a case
        // here.
        switch (ThisWorkMethod)
        {
            case EditOperation.Idle:
                {
                    // Each branch follows the same three steps: report a translated status at
                    // Information severity, make one FileSystemStore call with the unboxed fields,
                    // then report completion. If the store call throws, the completion report is
                    // never reached.
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_RealFile), Logger.LogSeverity.Information, true);
                    PathArgs fArg = ((PathArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.ImportFileIntoVirtualFolder(fArg.Path);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_RealFile));
                    break;
                }
            case EditOperation.AddRealFile:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_RealFile_ToVirtItem), Logger.LogSeverity.Information, true);
                    PathMappingArgs fArg_ext = ((PathMappingArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.AttachFileToVirtualFolder(fArg_ext.SourcePath, fArg_ext.TargetName);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_RealFile_ToVirtItem));
                    break;
                }
            case EditOperation.AddVirtFile:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_VirtFile_ToVirtItem), Logger.LogSeverity.Information, true);
                    VirtPathArgs fArg_ext2 = ((VirtPathArgs)e.Argument);
                    // The store call takes the fields in a different order from the struct: name,
                    // then isolation mode, then parent id.
                    Program.AppRuntime.FileSystemStore.AddVirtualFile(fArg_ext2.SourcePath, fArg_ext2.Isolation, fArg_ext2.TargetName);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_VirtFile_ToVirtItem));
                    break;
                }
            case EditOperation.AddRealFolder:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_RealFolder), Logger.LogSeverity.Information, true);
                    PathArgs fArg = ((PathArgs)e.Argument);
                    // Unlike the AddRealFolderToVirtItem branch, no parent id is passed here; the
                    // store receives only the folder path.
                    Program.AppRuntime.FileSystemStore.AttachPathToVirtualTree(fArg.Path);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_RealFolder));
                    break;
                }
            case EditOperation.AddRealFolderToVirtItem:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_RealFolder_ToVirtItem), Logger.LogSeverity.Information, true);
                    PathMappingArgs fArg_ext = ((PathMappingArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.AttachFolder(fArg_ext.SourcePath, fArg_ext.TargetName);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_RealFolder_ToVirtItem));
                    break;
                }
            case EditOperation.AddVirtFolder:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_VirtFolder_ToVirtItem), Logger.LogSeverity.Information, true);
                    VirtPathArgs fArg_ext2 = ((VirtPathArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.AddVirtualFolder(fArg_ext2.SourcePath, fArg_ext2.Isolation, fArg_ext2.TargetName);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_VirtFolder_ToVirtItem));
                    break;
                }
            case EditOperation.AddVolume:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_VirtualVolume), Logger.LogSeverity.Information, true);
                    VolumeArgs fArg = ((VolumeArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.AddVirtualDrive(fArg.Path, fArg.Isolation);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_VirtualVolume));
                    break;
                }
            case EditOperation.AddServer:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_VirtualServer), Logger.LogSeverity.Information, true);
                    VolumeArgs fArg = ((VolumeArgs)e.Argument);
                    // Drive, server and UniFolder additions share VolumeArgs and differ only in
                    // the status texts and the store method they call.
                    Program.AppRuntime.FileSystemStore.AddVirtualServer(fArg.Path, fArg.Isolation);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_VirtualServer));
                    break;
                }
            case EditOperation.AddUniFolder:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Add_UniFolder), Logger.LogSeverity.Information, true);
                    VolumeArgs fArg = ((VolumeArgs)e.Argument);
                    Program.AppRuntime.FileSystemStore.AddVirtualMacro(fArg.Path, fArg.Isolation);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Add_UniFolder));
                    break;
                }
            case EditOperation.DeleteItem:
                {
                    ReportStatus(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Delete_Item), Logger.LogSeverity.Information, true);
                    DeleteArgs fArg = ((DeleteArgs)e.Argument);
                    // All selected ids are removed in one store call, so status and completion are
                    // reported once for the whole selection.
                    Program.AppRuntime.FileSystemStore.RemoveItems(fArg.Paths);
                    ReportComplete(Program.Localizer2.Translate(LangKeys.Worker_FSEditOperator.Status_Complete_Delete_Item));
                    break;
                }
        }
    }
    #endregion

    #region Public methods

    #region Methods to add something in the virtual system
    /// <summary>
    /// Lets the user pick one file and imports it through the Idle branch. Cancelling the dialog
    /// returns before ThisWorkMethod is changed or the worker is started.
    /// </summary>
    public void AddRealFile()
    {
        try
        {
            OpenFileDialog diaGetFile = new OpenFileDialog();
            // The title and filter are looked up in the string table by numeric id;
            // AddRealFileToVirtItem uses the same two ids.
            diaGetFile.Title = StringTable.GetString(49888);
            diaGetFile.DefaultExt = String.Empty;
            diaGetFile.Filter = StringTable.GetString(45082);
            diaGetFile.FilterIndex = 0;

            if (diaGetFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Must be set before RunWorker so the background handler takes the branch that unboxes
            // PathArgs.
            this.ThisWorkMethod = EditOperation.Idle;
            base.RunWorker(new PathArgs()
            {
                Path = diaGetFile.FileName
            });
        }
        catch (Exception ex)
        {
            // Failures while building or showing the dialog, or while starting the worker, are
            // shown in an error box and not rethrown.
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Works like AddRealFile, but the picked file goes under the virtual item parentID through the
    /// AddRealFile branch.
    /// </summary>
    public void AddRealFileToVirtItem(String parentID)
    {
        try
        {
            OpenFileDialog diaGetFile = new OpenFileDialog();

            diaGetFile.Title = StringTable.GetString(49888);
            diaGetFile.FileName = String.Empty;
            diaGetFile.InitialDirectory = String.Empty;
            diaGetFile.DefaultExt = String.Empty;
            diaGetFile.Filter = StringTable.GetString(45082);
            diaGetFile.FilterIndex = 0;

            if (diaGetFile.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddRealFile;
            base.RunWorker(new PathMappingArgs()
            {
                TargetName = parentID,
                SourcePath = diaGetFile.FileName
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Creates a virtual file entry under parentID from a name and isolation mode typed into the
    /// value dialog.
    /// </summary>
    public void AddVirtFile(String parentID)
    {
        try
        {
            // The first flag is true here and false in AddVirtFolder; that is the only difference
            // in how the two dialogs are built.
            ValueEditDialog diaGetPath = new ValueEditDialog(true, true);
            DialogResult diaStat = diaGetPath.ShowDialog();

            // Any result other than OK, including closing the window, returns without starting the
            // worker.
            if (diaGetPath.DialogResult != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddVirtFile;
            base.RunWorker(new VirtPathArgs()
            {
                SourcePath = diaGetPath.Name,
                Isolation = diaGetPath.IsolationMode,
                TargetName = parentID
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }

    /// <summary>
    /// Maps a picked real folder into the virtual tree with no parent id, through the AddRealFolder
    /// branch.
    /// </summary>
    public void AddRealFolder()
    {

        try
        {
            FolderBrowserDialog diaGetFolder = new FolderBrowserDialog();

            if (diaGetFolder.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddRealFolder;
            base.RunWorker(new PathArgs()
            {
                Path = diaGetFolder.SelectedPath
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Attaches a picked real folder under the virtual item parentID through the
    /// AddRealFolderToVirtItem branch.
    /// </summary>
    public void AddRealFolderToVirtItem(String parentID)
    {
        try
        {
            FolderBrowserDialog diaGetFolder = new FolderBrowserDialog();

            if (diaGetFolder.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddRealFolderToVirtItem;
            base.RunWorker(new PathMappingArgs()
            {
                TargetName = parentID,
                SourcePath = diaGetFolder.SelectedPath
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Creates a virtual folder entry under parentID from the dialog's name and isolation mode.
    /// </summary>
    public void AddVirtFolder(String parentID)
    {
        try
        {
            ValueEditDialog diaGetPath = new ValueEditDialog(false, true);
            DialogResult diaStat = diaGetPath.ShowDialog();

            if (diaGetPath.DialogResult != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddVirtFolder;
            base.RunWorker(new VirtPathArgs()
            {
                SourcePath = diaGetPath.Name,
                Isolation = diaGetPath.IsolationMode,
                TargetName = parentID
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }

    public void AddVirtualVolume()
    {
        try
        {
            // The third argument, the translated drive text, is the only difference from the
            // dialog built in AddVirtualServer, which passes the server text.
            ValueEditDialog diaGetPath = new ValueEditDialog(false, true,
                Program.Localizer2.Translate(JalroRio.EvaLang.LangKeys.EditDialog.EditDialog_Drive));

            DialogResult diaStat = diaGetPath.ShowDialog();

            if (diaGetPath.DialogResult != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddVolume;
            base.RunWorker(new VolumeArgs()
            {
                Path = diaGetPath.Name,
                Isolation = diaGetPath.IsolationMode
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    public void AddVirtualServer()
    {
        try
        {
            ValueEditDialog diaGetPath = new ValueEditDialog(false, true,
                Program.Localizer2.Translate(JalroRio.EvaLang.LangKeys.EditDialog.EditDialog_Server));

            DialogResult diaStat = diaGetPath.ShowDialog();

            if (diaGetPath.DialogResult != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddServer;
            base.RunWorker(new VolumeArgs()
            {
                Path = diaGetPath.Name,
                Isolation = diaGetPath.IsolationMode
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Adds a top-level UniFolder entry from the dialog's name and isolation mode, with no parent
    /// id.
    /// </summary>
    public void AddUniFolder()
    {
        try
        {
            // Built with a single flag, unlike the other value dialogs, but its Name and
            // IsolationMode are still sent in VolumeArgs to the AddUniFolder branch.
            ValueEditDialog diaGetPath = new ValueEditDialog(true);

            DialogResult diaStat = diaGetPath.ShowDialog();

            if (diaGetPath.DialogResult != DialogResult.OK)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.AddUniFolder;
            base.RunWorker(new VolumeArgs()
            {
                Path = diaGetPath.Name,
                Isolation = diaGetPath.IsolationMode
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    #endregion

    #region Opers for EVA FileSystem
    /// <summary>
    /// Asks the user for confirmation, then deletes all given ids in one background run.
    /// </summary>
    public void DeleteItems(String[] id)
    {
        try
        {
            // Only an explicit No aborts. Any other result from the question dialog goes on to the
            // delete.
            if(MessageDialog.ShowQuestion(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_info), Program.Localizer2.Translate(LangKeys.UC_FileSystem.FileSystem_DeleteQuestion))==DialogResult.No)
            {
                return;
            }

            this.ThisWorkMethod = EditOperation.DeleteItem;
            base.RunWorker(new DeleteArgs()
            {
                Paths = id
            });
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Renames one item synchronously on the calling thread, without the worker or its status
    /// reports.
    /// </summary>
    internal void RenameItem(String id)
    {
        try
        {
            // A null or empty id returns silently, before any dialog is shown.
            if (String.IsNullOrEmpty(id))
            {
                return;
            }
            // Splitting on both separator characters and dropping empty entries prefills the
            // dialog with the last path segment. For example, "Vol\Docs\a.txt" gives
            // ["Vol","Docs","a.txt"] and so "a.txt", and "Vol\Docs\" still gives "Docs". An id
            // made only of separators yields an empty array, so the index throws and the catch
            // shows the error dialog.
            String[] split_id = (id).Split(new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar},
                StringSplitOptions.RemoveEmptyEntries);
            RenameForm diaSetName = new RenameForm();
            diaSetName.EnteredText = split_id[split_id.Length - 1];
            if (diaSetName.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The full original id is passed along with the new text, not the split last segment.
            Program.AppRuntime.FileSystemStore.RenameItem(id, diaSetName.EnteredText);
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    /// <summary>
    /// Applies one isolation mode to every given id in a single synchronous store call, with no
    /// confirmation step.
    /// </summary>
    internal void ApplyIsolation(String[] id, IsolatedElement._IsolationMode pm)
    {
        try
        {
            Program.AppRuntime.FileSystemStore.SetIsolationMode(id, pm);
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer2.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer2.Translate(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }
    #endregion

    #endregion
}
