partial class RegistryEditorPanel
{
    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistryEditorPanel));
        this._splitContainer = new System.Windows.Forms.SplitContainer();
        this._treeView_Registry = new System.Windows.Forms.TreeView();
        this._imageList_small = new System.Windows.Forms.ImageList(this.components);
        this._splitContainer_2 = new System.Windows.Forms.SplitContainer();
        this._txtExplorer = new System.Windows.Forms.TextBox();
        this._listView_Settings = new ScrollFocusListView();
        this._columnHeader_KeyName = new System.Windows.Forms.ColumnHeader();
        this._columnHeader_Iso = new System.Windows.Forms.ColumnHeader();
        this._columnHeader_RegType = new System.Windows.Forms.ColumnHeader();
        this._columnHeader_RegValueType = new System.Windows.Forms.ColumnHeader();
        this._columnHeader_RegValue = new System.Windows.Forms.ColumnHeader();
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItem_ChangeToKey = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore1 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore2 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore3 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore4 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore5 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore6 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Restore7 = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_Edit = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_addValue = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_NewValue_real = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_NewValue_virt = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_addReg = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_NewKey_real = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_NewKey_virt = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemIsolation = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripIsolationFULL = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripIsolationWRITECOPY = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripIsolationMERGED = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.toolStripMenuItem_NewValue_real_local = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItem_NewKey_real_local = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this._splitContainer.Panel1.SuspendLayout();
        this._splitContainer.Panel2.SuspendLayout();
        this._splitContainer.SuspendLayout();
        this._splitContainer_2.Panel1.SuspendLayout();
        this._splitContainer_2.Panel2.SuspendLayout();
        this._splitContainer_2.SuspendLayout();
        this.contextMenuStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // _splitContainer
        // 
        this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this._splitContainer.Location = new System.Drawing.Point(0, 0);
        this._splitContainer.Name = "_splitContainer1";
        // 
        // _splitContainer.Panel1
        // 
        this._splitContainer.Panel1.Controls.Add(this._treeView_Registry);
        // 
        // _splitContainer.Panel2
        // 
        this._splitContainer.Panel2.Controls.Add(this._splitContainer_2);
        this._splitContainer.Size = new System.Drawing.Size(468, 335);
        this._splitContainer.SplitterDistance = 156;
        this._splitContainer.TabIndex = 1;
        this._splitContainer.TabStop = false;
        // 
        // _treeView_Registry
        // 
        this._treeView_Registry.Dock = System.Windows.Forms.DockStyle.Fill;
        this._treeView_Registry.ImageIndex = 0;
        this._treeView_Registry.ImageList = this._imageList_small;
        this._treeView_Registry.Location = new System.Drawing.Point(0, 0);
        this._treeView_Registry.Name = "_treeView_Registry";
        this._treeView_Registry.SelectedImageIndex = 0;
        this._treeView_Registry.Size = new System.Drawing.Size(156, 335);
        this._treeView_Registry.TabIndex = 0;
        this._treeView_Registry.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RegistryView_SelectedIndexChanged);
        // 
        // _imageList_small
        // 
        this._imageList_small.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList_small.ImageStream")));
        this._imageList_small.TransparentColor = System.Drawing.Color.Transparent;
        this._imageList_small.Images.SetKeyName(0, "TreeIcon_Registry_Normal.ico");
        this._imageList_small.Images.SetKeyName(1, "folder.ico");
        this._imageList_small.Images.SetKeyName(2, "Registry_String.ico");
        // 
        // _splitContainer_2
        // 
        this._splitContainer_2.Dock = System.Windows.Forms.DockStyle.Fill;
        this._splitContainer_2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
        this._splitContainer_2.IsSplitterFixed = true;
        this._splitContainer_2.Location = new System.Drawing.Point(0, 0);
        this._splitContainer_2.Name = "_splitContainer_2";
        this._splitContainer_2.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // _splitContainer_2.Panel1
        // 
        this._splitContainer_2.Panel1.Controls.Add(this._txtExplorer);
        // 
        // _splitContainer_2.Panel2
        // 
        this._splitContainer_2.Panel2.Controls.Add(this._listView_Settings);
        this._splitContainer_2.Size = new System.Drawing.Size(308, 335);
        this._splitContainer_2.SplitterDistance = 25;
        this._splitContainer_2.TabIndex = 2;
        // 
        // _txtExplorer
        // 
        this._txtExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this._txtExplorer.Location = new System.Drawing.Point(3, 3);
        this._txtExplorer.Name = "_txtExplorer";
        this._txtExplorer.ReadOnly = true;
        this._txtExplorer.Size = new System.Drawing.Size(302, 20);
        this._txtExplorer.TabIndex = 0;
        this._txtExplorer.WordWrap = false;
        // 
        // _listView_Settings
        // 
        this._listView_Settings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this._columnHeader_KeyName,
        this._columnHeader_Iso,
        this._columnHeader_RegType,
        this._columnHeader_RegValueType,
        this._columnHeader_RegValue});
        this._listView_Settings.ContextMenuStrip = this.contextMenuStrip;
        this._listView_Settings.Dock = System.Windows.Forms.DockStyle.Fill;
        this._listView_Settings.FullRowSelect = true;
        this._listView_Settings.LargeImageList = this._imageList_small;
        this._listView_Settings.Location = new System.Drawing.Point(0, 0);
        this._listView_Settings.Name = "_listView_Settings";
        this._listView_Settings.Size = new System.Drawing.Size(308, 306);
        this._listView_Settings.SmallImageList = this._imageList_small;
        this._listView_Settings.TabIndex = 1;
        this._listView_Settings.UseCompatibleStateImageBehavior = false;
        this._listView_Settings.View = System.Windows.Forms.View.Details;
        this._listView_Settings.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this._listViewConfig_ColumnClick);
        this._listView_Settings.SelectedIndexChanged += new System.EventHandler(this._listView_Settings_SelectedIndexChanged);
        this._listView_Settings.DoubleClick += new System.EventHandler(this._listView_Settings_DoubleClick);
        this._listView_Settings.KeyDown += new System.Windows.Forms.KeyEventHandler(this._listView_Settings_KeyDown);
        this._listView_Settings.Leave += new System.EventHandler(this._listView_Settings_Leave);
        this._listView_Settings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewRegistry_MouseUp);
        // 
        // _columnHeader_KeyName
        // 
        this._columnHeader_KeyName.Text = "Key Name";
        this._columnHeader_KeyName.Width = 120;
        // 
        // _columnHeader_Iso
        // 
        this._columnHeader_Iso.Text = "Isolation Mode";
        // 
        // _columnHeader_RegType
        // 
        this._columnHeader_RegType.Text = "Type";
        // 
        // _columnHeader_RegValueType
        // 
        this._columnHeader_RegValueType.Text = "Value Type";
        this._columnHeader_RegValueType.Width = 110;
        // 
        // _columnHeader_RegValue
        // 
        this._columnHeader_RegValue.Text = "Value";
        this._columnHeader_RegValue.Width = 120;
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem_ChangeToKey,
        this.toolStripMenuItem_addValue,
        this.toolStripMenuItem_addReg,
        this.toolStripSeparator1,
        this.toolStripMenuItemIsolation,
        this.toolStripSeparator3,
        this.toolStripMenuItem_Delete,
        this.toolStripSeparator4,
        this.toolStripMenuItem_Edit});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new System.Drawing.Size(153, 176);
        // 
        // toolStripMenuItem_Edit
        // 
        this.toolStripMenuItem_Edit.Name = "toolStripMenuItem_Edit";
        this.toolStripMenuItem_Edit.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItem_Edit.Text = "Properties";
        this.toolStripMenuItem_Edit.Click += new System.EventHandler(this.toolStripMenuItemEdit_Click);
        // 
        // toolStripMenuItem_addValue
        // 
        this.toolStripMenuItem_addValue.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem_NewValue_real_local,
        this.toolStripMenuItem_NewValue_real,
        this.toolStripMenuItem_NewValue_virt});
        this.toolStripMenuItem_addValue.Name = "toolStripMenuItem_addValue";
        this.toolStripMenuItem_addValue.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItem_addValue.Text = "Add value";
        // 
        // toolStripMenuItem_NewValue_real
        // 
        this.toolStripMenuItem_NewValue_real.Name = "toolStripMenuItem_NewValue_real";
        this.toolStripMenuItem_NewValue_real.Size = new System.Drawing.Size(241, 22);
        this.toolStripMenuItem_NewValue_real.Text = "New value (real)";
        this.toolStripMenuItem_NewValue_real.Click += new System.EventHandler(this.AddLocalValue);
        // 
        // toolStripMenuItem_NewValue_virt
        // 
        this.toolStripMenuItem_NewValue_virt.Name = "toolStripMenuItem_NewValue_virt";
        this.toolStripMenuItem_NewValue_virt.Size = new System.Drawing.Size(241, 22);
        this.toolStripMenuItem_NewValue_virt.Text = "New value (virtual)";
        this.toolStripMenuItem_NewValue_virt.Click += new System.EventHandler(this.AddVirtualValue);
        // 
        // toolStripMenuItem_addReg
        // 
        this.toolStripMenuItem_addReg.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem_NewKey_real_local,
        this.toolStripMenuItem_NewKey_real,
        this.toolStripMenuItem_NewKey_virt});
        this.toolStripMenuItem_addReg.Name = "toolStripMenuItem_addReg";
        this.toolStripMenuItem_addReg.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItem_addReg.Text = "Add key";
        // 
        // toolStripMenuItem_NewKey_real
        // 
        this.toolStripMenuItem_NewKey_real.Name = "toolStripMenuItem_NewKey_real";
        this.toolStripMenuItem_NewKey_real.Size = new System.Drawing.Size(264, 22);
        this.toolStripMenuItem_NewKey_real.Text = "New key (real)";
        this.toolStripMenuItem_NewKey_real.Click += new System.EventHandler(this.AddRealKeyFromFile);
        // 
        // toolStripMenuItem_NewKey_virt
        // 
        this.toolStripMenuItem_NewKey_virt.Name = "toolStripMenuItem_NewKey_virt";
        this.toolStripMenuItem_NewKey_virt.Size = new System.Drawing.Size(264, 22);
        this.toolStripMenuItem_NewKey_virt.Text = "New key (virtual)";
        this.toolStripMenuItem_NewKey_virt.Click += new System.EventHandler(this.AddVirtualKey);
        // 
        // toolStripMenuItemIsolation
        // 
        this.toolStripMenuItemIsolation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripIsolationFULL,
        this.toolStripIsolationWRITECOPY,
        this.toolStripIsolationMERGED});
        this.toolStripMenuItemIsolation.Name = "toolStripMenuItemIsolation";
        this.toolStripMenuItemIsolation.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItemIsolation.Text = "Isolation...";
        // 
        // toolStripIsolationFULL
        // 
        this.toolStripIsolationFULL.Name = "toolStripIsolationFULL";
        this.toolStripIsolationFULL.Size = new System.Drawing.Size(135, 22);
        this.toolStripIsolationFULL.Text = "Read/write isolation (virtual copy on all written changes)";
        this.toolStripIsolationFULL.Click += new System.EventHandler(this.toolStripMenuItem_ChangeToReg_Click);
        // 
        // toolStripIsolationWRITECOPY
        // 
        this.toolStripIsolationWRITECOPY.Name = "toolStripIsolationWRITECOPY";
        this.toolStripIsolationWRITECOPY.Size = new System.Drawing.Size(135, 22);
        this.toolStripIsolationWRITECOPY.Text = "Like previous, but also changes apply to the system";
        this.toolStripIsolationWRITECOPY.Click += new System.EventHandler(this.toolStripMenuItem_ChangeToWriteCopy_Click);
        // 
        // toolStripIsolationMERGED
        // 
        this.toolStripIsolationMERGED.Name = "toolStripIsolationMERGED";
        this.toolStripIsolationMERGED.Size = new System.Drawing.Size(135, 22);
        this.toolStripIsolationMERGED.Text = "Merge child keys and values with mixed behavior";
        this.toolStripIsolationMERGED.Click += new System.EventHandler(this.toolStripMenuItem_ChangeToMerged_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
        // 
        // toolStripMenuItem_Delete
        // 
        this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
        this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItem_Delete.Text = "Delete";
        this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
        // 
        // toolStripMenuItem_NewValue_real_local
        // 
        this.toolStripMenuItem_NewValue_real_local.Name = "toolStripMenuItem_NewValue_real_local";
        this.toolStripMenuItem_NewValue_real_local.Size = new System.Drawing.Size(241, 22);
        this.toolStripMenuItem_NewValue_real_local.Text = "New value (real / copy on changes) (local)";
        this.toolStripMenuItem_NewValue_real_local.Click += new System.EventHandler(this.AddRealValue);
        // 
        // toolStripMenuItem_NewKey_real_local
        // 
        this.toolStripMenuItem_NewKey_real_local.Name = "toolStripMenuItem_NewKey_real_local";
        this.toolStripMenuItem_NewKey_real_local.Size = new System.Drawing.Size(264, 22);
        this.toolStripMenuItem_NewKey_real_local.Text = "New key (real / copy on changes) (local)";
        this.toolStripMenuItem_NewKey_real_local.Click += new System.EventHandler(this.AddRealKey);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
        // 
        // toolStripMenuItem_ChangeToKey
        // 
        this.toolStripMenuItem_ChangeToKey.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItem_Restore1,
        this.toolStripMenuItem_Restore2,
        this.toolStripMenuItem_Restore3,
        this.toolStripMenuItem_Restore4,
        this.toolStripMenuItem_Restore5,
        this.toolStripMenuItem_Restore6,
        this.toolStripMenuItem_Restore7});
        this.toolStripMenuItem_ChangeToKey.Name = "toolStripMenuItem_ChangeToKey";
        this.toolStripMenuItem_ChangeToKey.Size = new System.Drawing.Size(152, 22);
        this.toolStripMenuItem_ChangeToKey.Text = "Add dynamic";
        this.toolStripMenuItem_ChangeToKey.Visible = false;
        // 
        // toolStripMenuItem_Restore1
        // 
        this.toolStripMenuItem_Restore1.Name = "toolStripMenuItem_Restore1";
        this.toolStripMenuItem_Restore1.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore1.Text = "PredefinedKey1";
        this.toolStripMenuItem_Restore1.Click += new System.EventHandler(this.OnAddPredefinedKey1Click);
        // 
        // toolStripMenuItem_Restore2
        // 
        this.toolStripMenuItem_Restore2.Name = "toolStripMenuItem_Restore2";
        this.toolStripMenuItem_Restore2.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore2.Text = "PredefinedKey2";
        this.toolStripMenuItem_Restore2.Click += new System.EventHandler(this.OnAddPredefinedKey2Click);
        // 
        // toolStripMenuItem_Restore3
        // 
        this.toolStripMenuItem_Restore3.Name = "toolStripMenuItem_Restore3";
        this.toolStripMenuItem_Restore3.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore3.Text = "PredefinedKey3";
        this.toolStripMenuItem_Restore3.Click += new System.EventHandler(this.OnAddPredefinedKey3Click);
        // 
        // toolStripMenuItem_Restore4
        // 
        this.toolStripMenuItem_Restore4.Name = "toolStripMenuItem_Restore4";
        this.toolStripMenuItem_Restore4.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore4.Text = "PredefinedKey4";
        this.toolStripMenuItem_Restore4.Click += new System.EventHandler(this.OnAddPredefinedKey4Click);
        // 
        // toolStripMenuItem_Restore5
        // 
        this.toolStripMenuItem_Restore5.Name = "toolStripMenuItem_Restore5";
        this.toolStripMenuItem_Restore5.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore5.Text = "PredefinedKey5";
        this.toolStripMenuItem_Restore5.Click += new System.EventHandler(this.OnAddPredefinedKey5Click);
        // 
        // toolStripMenuItem_Restore6
        // 
        this.toolStripMenuItem_Restore6.Name = "toolStripMenuItem_Restore6";
        this.toolStripMenuItem_Restore6.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore6.Text = "PredefinedKey6";
        this.toolStripMenuItem_Restore6.Click += new System.EventHandler(this.OnAddPredefinedKey6Click);
        // 
        // toolStripMenuItem_Restore7
        // 
        this.toolStripMenuItem_Restore7.Name = "toolStripMenuItem_Restore7";
        this.toolStripMenuItem_Restore7.Size = new System.Drawing.Size(204, 22);
        this.toolStripMenuItem_Restore7.Text = "PredefinedKey7";
        this.toolStripMenuItem_Restore7.Click += new System.EventHandler(this.OnAddPredefinedKey7Click);
        // 
        // RegistryEditorPanel
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this._splitContainer);
        this.Name = "UC_Registry";
        this.Size = new System.Drawing.Size(468, 335);
        this._splitContainer.Panel1.ResumeLayout(false);
        this._splitContainer.Panel2.ResumeLayout(false);
        this._splitContainer.ResumeLayout(false);
        this._splitContainer_2.Panel1.ResumeLayout(false);
        this._splitContainer_2.Panel1.PerformLayout();
        this._splitContainer_2.Panel2.ResumeLayout(false);
        this._splitContainer_2.ResumeLayout(false);
        this.contextMenuStrip.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
