using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvaControls;
using JalroRio;
using JalroRio.EvaLang;
using JalroRio.virtTree;

/// <summary>
/// Virtual file system view of the File system tab: the folder tree of the project's virtual root
/// on the left, the items of the selected folder on the right. Every edit runs through a
/// FileSystemEditWorker, which changes the tree through the controller's file store.
/// </summary>
internal class FileListPanel : BaseControl
{
    private System.ComponentModel.IContainer components;
    private SplitContainer splitContainer;
    private VirtTreeControl folderTree;
    private VirtElementListView itemList;
    private ColumnHeader columnHeader_Name;
    private ColumnHeader columnHeader_Isolation;
    private ColumnHeader columnHeader_Type;
    private ColumnHeader columnHeader_Size;
    private ContextMenuStrip contextMenu;
    private ToolStripMenuItem menuItem_AddFile;
    private ToolStripMenuItem menuItem_AddVirtFile;
    private ToolStripMenuItem menuItem_AddRealFileLocal;
    private ToolStripMenuItem menuItem_AddRealFile;
    private ToolStripMenuItem menuItem_AddFolder;
    private ToolStripMenuItem menuItem_AddVirtFolder;
    private ToolStripMenuItem menuItem_AddRealFolderLocal;
    private ToolStripMenuItem menuItem_AddRealFolder;
    private ToolStripMenuItem menuItem_Special;
    private ToolStripMenuItem menuItem_Volume;
    private ToolStripMenuItem menuItem_Server;
    private ToolStripMenuItem menuItem_UniFolder;
    private ToolStripMenuItem menuItem_Delete;
    private ToolStripMenuItem menuItem_Rename;
    private ToolStripMenuItem menuItem_Isolation;
    private ToolStripMenuItem menuItem_IsolationFull;
    private ToolStripMenuItem menuItem_IsolationWriteCopy;
    private ToolStripMenuItem menuItem_IsolationMerge;

    public FileListPanel()
    {
        InitializeComponent();
    }

    /// <summary>A folder of the tree was selected.</summary>
    public event VirtTreeControl.NodeClickHandler FolderSelected
    {
        add { this.folderTree.NodeClicked += value; }
        remove { this.folderTree.NodeClicked -= value; }
    }

    /// <summary>The selection in the item list changed; null arguments when the list lost focus.</summary>
    public event VirtElementListView.SelectionChangedHandler ElementSelectionChanged
    {
        add { this.itemList.SelectionChangedEvent += value; }
        remove { this.itemList.SelectionChangedEvent -= value; }
    }

    protected override void OnSettingsChanged()
    {
        this.columnHeader_Name.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ColumnHeader_FileName);
        this.columnHeader_Isolation.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ColumnHeader_FileIsolationmode);
        this.columnHeader_Type.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ColumnHeader_FileType);
        this.columnHeader_Size.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ColumnHeader_Filesize);

        this.menuItem_AddFile.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddFileToolStrip);
        this.menuItem_AddVirtFile.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddRealVirtualFileToolStrip);
        this.menuItem_AddRealFileLocal.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddRealFileLocalToolStrip);
        this.menuItem_AddRealFile.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddRealFileToolStrip);
        this.menuItem_AddFolder.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddFolderToolStrip);
        this.menuItem_AddVirtFolder.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddVirtualFolderToolStrip);
        this.menuItem_AddRealFolderLocal.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddRealFolderLocalToolStrip);
        this.menuItem_AddRealFolder.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_AddRealFolderToolStrip);
        this.menuItem_Special.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_SpecialFSStripMenuItem);
        this.menuItem_Volume.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_laufwerkToolStripMenuItem);
        this.menuItem_Server.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_serverToolStripMenuItem);
        this.menuItem_UniFolder.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_makroToolStripMenuItem);
        this.menuItem_Delete.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.ToolStrip_DeleteFileLocalToolStrip);
        this.menuItem_Rename.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.tmi_Rename);
        this.menuItem_Isolation.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.toolStrip_FSIsolation);
        this.menuItem_IsolationFull.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.toolStrip_FSIsolation_Full);
        this.menuItem_IsolationWriteCopy.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.toolStrip_FSIsolation_WriteCopy);
        this.menuItem_IsolationMerge.Text = Program.Localizer.Translate(LangKeys.UC_FileSystem.toolStrip_FSIsolation_Merge);

        RefreshContent();
    }

    /// <summary>
    /// A closed project disables both views; the content is refreshed in every state.
    /// </summary>
    public override void OnContentReloaded()
    {
        bool enabled = Program.Controller.CurrentProjectState != ApplicationController.ProjectState.Closed;
        this.folderTree.Enabled = enabled;
        this.itemList.Enabled = enabled;
        RefreshContent();
    }

    #region Commands of the ribbon
    /// <summary>Adds a virtual file to the selected folder.</summary>
    public void AddVirtFile()
    {
        CreateWorker().AddVirtFile(SelectedFolderId());
    }

    /// <summary>Adds a file from disk at the place of its own path.</summary>
    public void AddRealFileLocal()
    {
        CreateWorker().AddRealFile();
    }

    /// <summary>Adds a file from disk to the selected folder.</summary>
    public void AddRealFile()
    {
        CreateWorker().AddRealFileToVirtItem(SelectedFolderId());
    }

    /// <summary>Adds a virtual folder to the selected folder.</summary>
    public void AddVirtFolder()
    {
        CreateWorker().AddVirtFolder(SelectedFolderId());
    }

    /// <summary>Adds a folder from disk at the place of its own path.</summary>
    public void AddRealFolderLocal()
    {
        CreateWorker().AddRealFolder();
    }

    /// <summary>Adds a folder from disk to the selected folder.</summary>
    public void AddRealFolder()
    {
        CreateWorker().AddRealFolderToVirtItem(SelectedFolderId());
    }

    /// <summary>Adds a virtual volume.</summary>
    public void AddVirtVolume()
    {
        CreateWorker().AddVirtualVolume();
    }

    /// <summary>Adds a virtual server.</summary>
    public void AddVirtServer()
    {
        CreateWorker().AddVirtualServer();
    }

    /// <summary>Adds a special (uni) folder.</summary>
    public void AddVirtUniFolder()
    {
        CreateWorker().AddUniFolder();
    }

    /// <summary>
    /// Applies the mode to the items selected in the list, or to the selected folder when no item
    /// is selected.
    /// </summary>
    public void SetIsolationMode(IsolatedElement._IsolationMode mode)
    {
        string[] ids = SelectedItemIds();
        if (ids.Length == 0)
        {
            return;
        }
        CreateWorker().ApplyIsolation(ids, mode);
        RefreshContent();
    }
    #endregion

    private void DeleteSelectedItems()
    {
        string[] ids = SelectedItemIds();
        if (ids.Length == 0)
        {
            return;
        }
        CreateWorker().DeleteItems(ids);
    }

    private void RenameSelectedItem()
    {
        string[] ids = SelectedItemIds();
        if (ids.Length != 1)
        {
            return;
        }
        CreateWorker().RenameItem(ids[0]);
        RefreshContent();
    }

    private FileSystemEditWorker CreateWorker()
    {
        FileSystemEditWorker worker = new FileSystemEditWorker();
        worker.Worker_Completed += new BackgroundWorkerEx.EventHandler_WorkerCompleted(OnWorkerCompleted);
        return worker;
    }

    private void OnWorkerCompleted(object sender, BackgroundWorkerEx.WorkerCompletedEventArgs e)
    {
        if (this.IsDisposed)
        {
            return;
        }
        if (this.InvokeRequired)
        {
            this.BeginInvoke(new MethodInvoker(RefreshContent));
            return;
        }
        RefreshContent();
    }

    /// <summary>
    /// Tree path of the selected folder, as the store finds it with FindItem_InPath. The root gives
    /// an empty path.
    /// </summary>
    private string SelectedFolderId()
    {
        FileSystemEntry folder = this.folderTree.SelectedVirtElement as FileSystemEntry;
        if (folder == null)
        {
            return String.Empty;
        }
        return folder.FormatPath(false, false, false);
    }

    private string[] SelectedItemIds()
    {
        List<string> ids = new List<string>();
        virtElement[] selected = this.itemList.SelectedVirtElements;
        if (selected != null)
        {
            foreach (virtElement element in selected)
            {
                FileSystemEntry entry = element as FileSystemEntry;
                if (entry != null)
                {
                    ids.Add(entry.FormatPath(false, false, false));
                }
            }
        }
        else if (this.folderTree.SelectedVirtElement is FileSystemEntry && this.folderTree.SelectedVirtElement.Parent != null)
        {
            ids.Add(SelectedFolderId());
        }
        return ids.ToArray();
    }

    /// <summary>
    /// The store replaces its virtual root on reset, so the tree is rebuilt from scratch whenever
    /// the root object changed.
    /// </summary>
    private void RefreshContent()
    {
        if (Program.Controller == null || Program.Controller.ReportBuilder == null)
        {
            return;
        }
        ShellFolderRoot root = Program.Controller.ReportBuilder.VirtualRoot;
        if (this.folderTree.BaseNode_Reference != root)
        {
            this.folderTree.Nodes.Clear();
            this.folderTree.BaseNode_Reference = root;
        }
        this.folderTree.Refresh_TreeView_Complete();
        virtElement current = this.folderTree.SelectedVirtElement;
        if (current == null)
        {
            current = root;
        }
        if (current != null)
        {
            this.itemList.Node_Reference = current;
        }
    }

    private void OnFolderClicked(object sender, VirtTreeControl.NodeClickEventArgs e)
    {
        this.itemList.Node_Reference = e.Virt_Item;
        Program.Controller.ReportBuilder.CurrentItem = e.Virt_Item as IsolatedElement;
    }

    private void OnRefreshListItem(object sender, VirtElementListView.RefreshItemEventArgs e)
    {
        IsolatedElement element = e.Virt_Item as IsolatedElement;
        ListViewItem item = e.List_Item;
        while (item.SubItems.Count < 4)
        {
            item.SubItems.Add(String.Empty);
        }
        if (element == null)
        {
            return;
        }
        item.SubItems[1].Text = element.Isolation.ToString();
        item.SubItems[2].Text = Program.Localizer.Translate(TypeKey(element));
        SizedNode file = element as SizedNode;
        item.SubItems[3].Text = (file != null) ? file.Size.ToString() : String.Empty;
    }

    private static LangKeys.UC_FileSystem TypeKey(virtElement element)
    {
        if (element is PathNode) return LangKeys.UC_FileSystem.ListViewSubItem_subItem2_Macro;
        if (element is RegistryRootItem) return LangKeys.UC_FileSystem.ListViewSubItem_subItem2_Drive;
        if (element is GroupNode) return LangKeys.UC_FileSystem.ListViewSubItem_subItem2_Server;
        if (element is FolderNode) return LangKeys.UC_FileSystem.ListViewSubItem_subItem2_Folder;
        return LangKeys.UC_FileSystem.ListViewSubItem_subItem2_File;
    }

    /// <summary>
    /// Double-clicking a folder in the list opens it in the tree.
    /// </summary>
    private void OnListDoubleClick(object sender, EventArgs e)
    {
        virtElement[] selected = this.itemList.SelectedVirtElements;
        if (selected == null || selected.Length != 1 || selected[0] == null || selected[0] is SizedNode)
        {
            return;
        }
        this.folderTree.SelectElement(selected[0]);
    }

    private void OnListKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            e.Handled = true;
            DeleteSelectedItems();
        }
        else if (e.KeyCode == Keys.F2)
        {
            e.Handled = true;
            RenameSelectedItem();
        }
    }

    private void OnMenuItemClick(object sender, EventArgs e)
    {
        if (sender == this.menuItem_AddVirtFile) AddVirtFile();
        else if (sender == this.menuItem_AddRealFileLocal) AddRealFileLocal();
        else if (sender == this.menuItem_AddRealFile) AddRealFile();
        else if (sender == this.menuItem_AddVirtFolder) AddVirtFolder();
        else if (sender == this.menuItem_AddRealFolderLocal) AddRealFolderLocal();
        else if (sender == this.menuItem_AddRealFolder) AddRealFolder();
        else if (sender == this.menuItem_Volume) AddVirtVolume();
        else if (sender == this.menuItem_Server) AddVirtServer();
        else if (sender == this.menuItem_UniFolder) AddVirtUniFolder();
        else if (sender == this.menuItem_Delete) DeleteSelectedItems();
        else if (sender == this.menuItem_Rename) RenameSelectedItem();
        else if (sender == this.menuItem_IsolationFull) SetIsolationMode(IsolatedElement._IsolationMode.FULL);
        else if (sender == this.menuItem_IsolationWriteCopy) SetIsolationMode(IsolatedElement._IsolationMode.WRITECOPY);
        else if (sender == this.menuItem_IsolationMerge) SetIsolationMode(IsolatedElement._IsolationMode.MERGED);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private ToolStripMenuItem NewMenuItem(string name)
    {
        ToolStripMenuItem item = new ToolStripMenuItem();
        item.Name = name;
        item.Click += new EventHandler(OnMenuItemClick);
        return item;
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.splitContainer = new SplitContainer();
        this.folderTree = new VirtTreeControl();
        this.itemList = new VirtElementListView();
        this.columnHeader_Name = new ColumnHeader();
        this.columnHeader_Isolation = new ColumnHeader();
        this.columnHeader_Type = new ColumnHeader();
        this.columnHeader_Size = new ColumnHeader();
        this.contextMenu = new ContextMenuStrip(this.components);
        this.menuItem_AddFile = new ToolStripMenuItem();
        this.menuItem_AddVirtFile = NewMenuItem("menuItem_AddVirtFile");
        this.menuItem_AddRealFileLocal = NewMenuItem("menuItem_AddRealFileLocal");
        this.menuItem_AddRealFile = NewMenuItem("menuItem_AddRealFile");
        this.menuItem_AddFolder = new ToolStripMenuItem();
        this.menuItem_AddVirtFolder = NewMenuItem("menuItem_AddVirtFolder");
        this.menuItem_AddRealFolderLocal = NewMenuItem("menuItem_AddRealFolderLocal");
        this.menuItem_AddRealFolder = NewMenuItem("menuItem_AddRealFolder");
        this.menuItem_Special = new ToolStripMenuItem();
        this.menuItem_Volume = NewMenuItem("menuItem_Volume");
        this.menuItem_Server = NewMenuItem("menuItem_Server");
        this.menuItem_UniFolder = NewMenuItem("menuItem_UniFolder");
        this.menuItem_Delete = NewMenuItem("menuItem_Delete");
        this.menuItem_Rename = NewMenuItem("menuItem_Rename");
        this.menuItem_Isolation = new ToolStripMenuItem();
        this.menuItem_IsolationFull = NewMenuItem("menuItem_IsolationFull");
        this.menuItem_IsolationWriteCopy = NewMenuItem("menuItem_IsolationWriteCopy");
        this.menuItem_IsolationMerge = NewMenuItem("menuItem_IsolationMerge");
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // contextMenu
        // 
        this.menuItem_AddFile.Name = "menuItem_AddFile";
        this.menuItem_AddFile.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_AddVirtFile, this.menuItem_AddRealFileLocal, this.menuItem_AddRealFile });
        this.menuItem_AddFolder.Name = "menuItem_AddFolder";
        this.menuItem_AddFolder.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_AddVirtFolder, this.menuItem_AddRealFolderLocal, this.menuItem_AddRealFolder });
        this.menuItem_Special.Name = "menuItem_Special";
        this.menuItem_Special.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_Volume, this.menuItem_Server, this.menuItem_UniFolder });
        this.menuItem_Isolation.Name = "menuItem_Isolation";
        this.menuItem_Isolation.DropDownItems.AddRange(new ToolStripItem[] { this.menuItem_IsolationFull, this.menuItem_IsolationWriteCopy, this.menuItem_IsolationMerge });
        this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.menuItem_AddFile, this.menuItem_AddFolder, this.menuItem_Special, new ToolStripSeparator(),
            this.menuItem_Delete, this.menuItem_Rename, new ToolStripSeparator(), this.menuItem_Isolation });
        this.contextMenu.Name = "contextMenu";
        // 
        // folderTree
        // 
        this.folderTree.Dock = DockStyle.Fill;
        this.folderTree.HideSelection = false;
        this.folderTree.Name = "folderTree";
        this.folderTree.ContextMenuStrip = this.contextMenu;
        this.folderTree.NodeClicked += OnFolderClicked;
        // 
        // itemList
        // 
        this.columnHeader_Name.Width = 220;
        this.columnHeader_Isolation.Width = 100;
        this.columnHeader_Type.Width = 100;
        this.columnHeader_Size.Width = 100;
        this.columnHeader_Size.TextAlign = HorizontalAlignment.Right;
        this.itemList.Columns.AddRange(new ColumnHeader[] { this.columnHeader_Name, this.columnHeader_Isolation, this.columnHeader_Type, this.columnHeader_Size });
        this.itemList.Dock = DockStyle.Fill;
        this.itemList.FullRowSelect = true;
        this.itemList.HideSelection = false;
        this.itemList.Name = "itemList";
        this.itemList.View = View.Details;
        this.itemList.Sorting = SortOrder.Ascending;
        this.itemList.ContextMenuStrip = this.contextMenu;
        this.itemList.RefreshItemEvent += new VirtElementListView.RefreshItemHandler(OnRefreshListItem);
        this.itemList.DoubleClick += new EventHandler(OnListDoubleClick);
        this.itemList.KeyDown += new KeyEventHandler(OnListKeyDown);
        // 
        // splitContainer
        // 
        this.splitContainer.Dock = DockStyle.Fill;
        this.splitContainer.Name = "splitContainer";
        this.splitContainer.Panel1.Controls.Add(this.folderTree);
        this.splitContainer.Panel2.Controls.Add(this.itemList);
        this.splitContainer.Size = new Size(700, 450);
        this.splitContainer.SplitterDistance = 230;
        // 
        // FileListPanel
        // 
        this.Controls.Add(this.splitContainer);
        this.Name = "FileListPanel";
        this.Size = new Size(700, 450);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
