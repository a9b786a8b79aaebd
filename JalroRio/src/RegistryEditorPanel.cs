/*
 * Shows a registry-like document in two linked views: a tree of its keys and a list of the
 * children of the selected key, each child with its isolation mode, kind, value kind and formatted
 * value. The tree is rebuilt in place from Program.Controller.ReportPrinter.Document: stale nodes
 * are pruned first, then missing key nodes are added. Selecting a tree node reloads the list and
 * raises KeySelected. Context-menu and keyboard handlers add, edit, delete or re-isolate items
 * through dialogs and the ReportPrinter. After most such changes they set the profile's SyncMode
 * to ChangeOnly and then redraw through refreshContent or updateRtLvItems.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalroRio.EvaLang;

internal partial class RegistryEditorPanel : BaseControl {
    /// <summary>
    /// The list item under the cursor at the last mouse-up. tnode_ChangeIsolation also reuses it
    /// for the selected item it is processing, so its value depends on which of the two ran last.
    /// </summary>
    private ListViewItem _lvItem;
    /// <summary>
    /// Sorter for header clicks. It holds the current column and direction between clicks. It is
    /// only attached to the ListView on the first column click.
    /// </summary>
    private ListViewItemComparer _lvwColumnSorter;
    public delegate void NodeSelectedHandler(object sender, KeySelectedEventArgs e);
    public delegate void ValueFocusHandler(object sender, ValueFocusEventArgs e);
    /// <summary>
    /// Raised after a tree selection has reloaded the list. It carries the container stored in the
    /// newly selected node's Tag.
    /// </summary>
    public event NodeSelectedHandler KeySelected;
    /// <summary>
    /// Raised with true when the list gains a non-empty selection, and with false when the list
    /// loses focus.
    /// </summary>
    public event ValueFocusHandler ValueFocusChanged;

    private IContainer components;
    private SplitContainer _splitContainer;
    private ScrollFocusListView _listView_Settings;
    private System.Windows.Forms.ColumnHeader _columnHeader_KeyName;
    private System.Windows.Forms.ColumnHeader _columnHeader_Iso;
    private System.Windows.Forms.ColumnHeader _columnHeader_RegType;
    private System.Windows.Forms.ColumnHeader _columnHeader_RegValueType;
    private System.Windows.Forms.ColumnHeader _columnHeader_RegValue;
    private System.Windows.Forms.TreeView _treeView_Registry;
    private ContextMenuStrip contextMenuStrip;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem toolStripMenuItem_Delete;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem toolStripMenuItem_Edit;
    private ToolStripMenuItem toolStripMenuItem_NewValue_virt;
    private ToolStripMenuItem toolStripMenuItem_NewKey_virt;
    private ToolStripMenuItem toolStripMenuItem_NewKey_real;
    private ToolStripMenuItem toolStripMenuItem_NewValue_real;
    private ToolStripMenuItem toolStripMenuItem_NewValue_real_local;
    private ToolStripMenuItem toolStripMenuItem_NewKey_real_local;
    private ImageList _imageList_small;
    private SplitContainer _splitContainer_2;
    private System.Windows.Forms.TextBox _txtExplorer;
    private ToolStripMenuItem toolStripMenuItem_addValue;
    private ToolStripMenuItem toolStripMenuItem_addReg;
    private ToolStripMenuItem toolStripMenuItem_ChangeToKey;
    private ToolStripMenuItem toolStripMenuItem_Restore1;
    private ToolStripMenuItem toolStripMenuItem_Restore2;
    private ToolStripMenuItem toolStripMenuItem_Restore3;
    private ToolStripMenuItem toolStripMenuItem_Restore4;
    private ToolStripMenuItem toolStripMenuItem_Restore5;
    private ToolStripMenuItem toolStripMenuItem_Restore6;
    private ToolStripMenuItem toolStripMenuItem_Restore7;
    private ToolStripMenuItem toolStripMenuItemIsolation;
    private ToolStripMenuItem toolStripIsolationFULL;
    private ToolStripMenuItem toolStripIsolationWRITECOPY;
    private ToolStripMenuItem toolStripIsolationMERGED;

    public RegistryEditorPanel() {
        InitializeComponent();
        // Starts at column 0 ascending, the same order sortListViewData uses after every reload.
        // The first click on the name header therefore switches the list to descending.
        this._lvwColumnSorter = new ListViewItemComparer();
        this._lvwColumnSorter.SortColumn = 0;
        this._lvwColumnSorter.SortOrder = SortOrder.Ascending;
    }

    /// <summary>
    /// Replaces the designer's fixed header and menu texts with localized strings. The seven
    /// predefined-key entries and the "Add dynamic" submenu keep their designer texts.
    /// </summary>
    protected override void OnSettingsChanged() {
        this._columnHeader_KeyName.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ColumnHeader_KeyName);
        this._columnHeader_Iso.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ColumnHeader_RegIsolationmode);
        this._columnHeader_RegValueType.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ColumnHeader_RegValueType);
        this._columnHeader_RegType.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ColumnHeader_RegType);
        this._columnHeader_RegValue.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ColumnHeader_RegValue);

        this.toolStripMenuItem_addValue.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_ValueMenuItem);
        this.toolStripMenuItem_NewValue_real_local.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddRealValueLocalMenuItem);
        this.toolStripMenuItem_NewValue_real.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddRealValueMenuItem);
        this.toolStripMenuItem_NewValue_virt.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddVirtualValueMenuItem);

        this.toolStripMenuItem_addReg.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_KeyMenuItem);
        this.toolStripMenuItem_NewKey_real_local.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddRealKeylocalMenuItem);
        this.toolStripMenuItem_NewKey_real.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddRealKeyMenuItem);
        this.toolStripMenuItem_NewKey_virt.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddVirtualKeyMenuItem);

        this.toolStripMenuItem_Delete.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_DeleteRegMenuItem);
        this.toolStripMenuItem_Edit.Text = Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_EditRegMenuItem);

        this.toolStripMenuItemIsolation.Text = Program.Localizer.GetText(LangKeys.UC_Registry.toolStripIsolation);
        this.toolStripIsolationFULL.Text = Program.Localizer.GetText(LangKeys.UC_Registry.toolStripIsolationFull);
        this.toolStripIsolationWRITECOPY.Text = Program.Localizer.GetText(LangKeys.UC_Registry.toolStripIsolationWriteCopy);
        this.toolStripIsolationMERGED.Text = Program.Localizer.GetText(LangKeys.UC_Registry.toolStripIsolationMerge);
    }

    /// <summary>
    /// Enables or disables both views according to the project state, then redraws. Only Closed
    /// disables them; a state not listed here leaves Enabled as it was.
    /// </summary>
    public override void OnContentReloaded() {
        switch (Program.Controller.CurrentProjectState) {
            case ApplicationController.ProjectState.New:
                this._treeView_Registry.Enabled = true;
                this._listView_Settings.Enabled = true;
                break;

            case ApplicationController.ProjectState.Closed:
                this._listView_Settings.Enabled = false;
                this._treeView_Registry.Enabled = false;
                break;

            case ApplicationController.ProjectState.Saved:
                this._listView_Settings.Enabled = true;
                this._treeView_Registry.Enabled = true;
                break;

            case ApplicationController.ProjectState.Modified:
                this._listView_Settings.Enabled = true;
                this._treeView_Registry.Enabled = true;
                break;
        }

        refreshContent();
    }
    /// <summary>
    /// Order matters: the tree is synced with the document first, so the list is then built from a
    /// node that still exists.
    /// </summary>
    private void refreshContent() {
        updateUriBar();
        updateRtLvItems();
    }

    //update Registry
    private void updateRtLvItems() {
        try {
            TreeNode tn = this._treeView_Registry.SelectedNode;
            RegistryContainer arBase = null;
            if (tn != null && tn.Tag != null) {
                arBase = (RegistryContainer)tn.Tag;
            }

            if (arBase == null) {
                return;
            }

            // The path bar shows the tree path, which is built from the node texts of the root and
            // every ancestor.
            this._txtExplorer.Text = tn.FullPath;

            this._listView_Settings.Items.Clear();
            // The list's Tag keeps the tree node it was built from. toolStripMenuItemEdit_Click
            // reads it back to edit the current key when no list row is selected.
            this._listView_Settings.Tag = tn;

            foreach (RegistryContainer bChild in arBase.ChildList) {
                ListViewItem myItem = new ListViewItem();
                myItem.Name = bChild.Name;
                myItem.Text = bChild.Name;

                //The SubItems
                ListViewItem.ListViewSubItem sub1 = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem sub2 = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem sub3 = new ListViewItem.ListViewSubItem();
                ListViewItem.ListViewSubItem sub4 = new ListViewItem.ListViewSubItem();

                sub1.Text = bChild.Isolation.ToString();

                // A document can only be the tree root, never a child, so meeting one here throws.
                if (bChild.GetType() == typeof(RegistryDocument)) {
                    throw new NotSupportedException();

                } else if (bChild.GetType() == typeof(RegistryKeyItem)) {
                    myItem.ImageIndex = 1;
                    myItem.Tag = bChild;
                    sub2.Text = "[none_dynamic_LNG]Key";
                } else if (bChild.GetType() == typeof(RegistryValueElement)) {
                    myItem.ImageIndex = 2;
                    myItem.Tag = bChild;
                    sub2.Text = "Value";
                }

                if (bChild.GetType() == typeof(RegistryValueElement)) {
                    // Each handled RegistryValueKind is shown by its enum name. Any kind not
                    // listed, for example None, throws NotSupportedException.
                    switch (((RegistryValueElement)bChild).ValueKind) {
                        case Microsoft.Win32.RegistryValueKind.Binary:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.Binary.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.DWord:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.DWord.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.QWord:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.QWord.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.String:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.String.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.ExpandString:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.ExpandString.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.MultiString:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.MultiString.ToString();
                            break;
                        case Microsoft.Win32.RegistryValueKind.Unknown:
                            sub3.Text = Microsoft.Win32.RegistryValueKind.Unknown.ToString();
                            break;
                        default:
                            throw new NotSupportedException();
                    }
                }

                if (bChild.GetType() == typeof(RegistryValueElement)) {
                    sub4.Text = ((RegistryValueElement)bChild).FormatValue(false);
                }

                myItem.SubItems.Add(sub1);
                myItem.SubItems.Add(sub2);
                myItem.SubItems.Add(sub3);
                myItem.SubItems.Add(sub4);

                this._listView_Settings.Items.Add(myItem);
            }

            // Rows are always re-sorted by name, ascending, whatever column the user sorted by
            // before.
            sortListViewData(this._listView_Settings, 0, true);
        } catch (Exception ex) {
            throw ex;
        }
    }
    // update RegistryTree
    private void updateUriBar() {
        TreeNode myNode = null;

        this._treeView_Registry.BeginUpdate();

        if (this._treeView_Registry.Nodes.Count == 0) {
            TreeNode mainNode = new TreeNode();

            myNode = mainNode;
            mainNode.Tag = Program.Controller.ReportPrinter.Document;

            mainNode.Text = Program.Controller.ReportPrinter.Document.Name;
            mainNode.ImageIndex = 0;
            mainNode.SelectedImageIndex = 0;

            this._treeView_Registry.Nodes.Add(mainNode);
        } else {
            myNode = this._treeView_Registry.Nodes[0];
        }

        // Pruning runs before filling, so nodes for deleted keys are gone before new nodes are
        // matched by name.
        updateRtItemsRec(myNode, Program.Controller.ReportPrinter.Document);
        fillUriBar(myNode, Program.Controller.ReportPrinter.Document);

        //wenn TreeView neu erstellt werden muss, dann wähle die letzt aktive Node wieder an
        TreeNode myLastNode = this._treeView_Registry.SelectedNode;

        // Sort reorders the nodes alphabetically; the previous selection is put back afterwards.
        this._treeView_Registry.Sort();

        if (myLastNode != null) {
            this._treeView_Registry.SelectedNode = myLastNode;
        }

        this._treeView_Registry.EndUpdate();

        this._treeView_Registry.Nodes[0].Expand();
        // On the first build nothing is selected yet, so the root is selected. In WinForms this
        // raises AfterSelect, which loads the list and fires KeySelected.
        if (this._treeView_Registry.SelectedNode == null) {
            this._treeView_Registry.SelectedNode = myNode;
        }
    }
    //update RegistryTree
    private void updateRtItemsRec(TreeNode orgNode, RegistryContainer orgBaseAct) {
        //die Nodes durchgehen eventuelle überflüssige Keys löschen
        int i;

        for (i = orgNode.Nodes.Count - 1; i >= 0; i--) {
            if (orgBaseAct.FindKey(orgNode.Nodes[i].Name) == null) {
                orgNode.Nodes.Remove(orgNode.Nodes[i]);
            } else if (orgNode.Nodes[i].Tag.GetType() == typeof(RegistryKeyItem)) {
                updateRtItemsRec(orgNode.Nodes[i], (RegistryKeyItem)orgNode.Nodes[i].Tag);
            }
        }
    }
    //update RegistryTree
    private void fillUriBar(TreeNode orgNode, RegistryContainer orgBaseAct) {
        //neue Keys in orgNode hinzufügen
        for (int i = 0; i < orgBaseAct.ChildCount; i++) {
            if (orgBaseAct.ChildList[i].GetType() != typeof(RegistryKeyItem)) {
                continue;
            }

            TreeNode treeTemp = null;

            int width = orgNode.Nodes.IndexOfKey(orgBaseAct.ChildList[i].Name);

            if (width == -1) {
                treeTemp = new TreeNode();
                treeTemp.Tag = orgBaseAct.ChildList[i];
                treeTemp.Text = orgBaseAct.ChildList[i].Name;
                // Name must equal the key name, since both IndexOfKey here and FindKey in
                // updateRtItemsRec look nodes up by it.
                treeTemp.Name = orgBaseAct.ChildList[i].Name;
                treeTemp.ImageIndex = 1;
                treeTemp.SelectedImageIndex = 1;

                orgNode.Nodes.Add(treeTemp);
            } else {
                treeTemp = orgNode.Nodes[width];
            }

            fillUriBar(treeTemp, (RegistryContainer)orgBaseAct.ChildList[i]);
        }
    }

    #region sorting
    /// <summary>
    /// A click on the current sort column flips the direction; a click on another column sorts it
    /// ascending. Example: starting at column 0 ascending, clicking column 2 gives column 2
    /// ascending, and clicking it again gives descending.
    /// </summary>
    private void _listViewConfig_ColumnClick(object sender, ColumnClickEventArgs e) {
        if (e.Column == this._lvwColumnSorter.SortColumn) {
            if (this._lvwColumnSorter.SortOrder == SortOrder.Ascending) {
                this._lvwColumnSorter.SortOrder = SortOrder.Descending;
            } else {
                this._lvwColumnSorter.SortOrder = SortOrder.Ascending;
            }
        } else { //setze neue Sortierspalte
            this._lvwColumnSorter.SortColumn = e.Column;
            this._lvwColumnSorter.SortOrder = SortOrder.Ascending;
        }

        this._listView_Settings.ListViewItemSorter = this._lvwColumnSorter;
        this._listView_Settings.Sort();
    }

    /// <summary>
    /// Sorts the rows by one column: each row is wrapped with that column in a ListItemColumn, the
    /// wrappers are sorted, and the rows are re-added in that order. count is read before Clear, so
    /// the refill loop still knows how many rows there were.
    /// </summary>
    private void sortListViewData(ListView lv, int col, bool ascending) {
        int count = lv.Items.Count;
        lv.BeginUpdate();
        ArrayList sortList = new ArrayList();
        for (int i = 0; i < count; i++) {
            sortList.Add(new ListItemColumn(lv.Items[i], col));
        }

        sortList.Sort(0, sortList.Count, new ListItemColumn.ColumnComparer(ascending));
        lv.Items.Clear();
        for (int i = 0; i < count; i++) {
            lv.Items.Add(((ListItemColumn)sortList[i]).ListItem);
        }
        lv.EndUpdate();
    }
    #endregion

    #region Events
    /// <summary>
    /// Fires after the selected tree node changes, whether the user clicked or code set
    /// SelectedNode. The list is rebuilt before KeySelected is raised, so handlers see the new
    /// contents.
    /// </summary>
    private void RegistryView_SelectedIndexChanged(object sender, TreeViewEventArgs e) {
        updateRtLvItems();
        if (KeySelected != null) {
            KeySelected(this, new KeySelectedEventArgs((RegistryContainer)this._treeView_Registry.SelectedNode.Tag));
        }
    }
    /// <summary>
    /// Chooses which entries the attached context menu shows, depending on where the right click
    /// landed. Over a row, every item operation is offered. Over empty space, only add operations
    /// are offered, and which ones depends on whether the selected tree node is the document root.
    /// </summary>
    private void listViewRegistry_MouseUp(object sender, MouseEventArgs e) {
        this._lvItem = _listView_Settings.GetItemAt(e.X, e.Y);

        if (e.Button == MouseButtons.Right) {
            if (_lvItem != null) {
                toolStripMenuItemIsolation.Visible = true;
                toolStripSeparator1.Visible = true;
                toolStripMenuItem_NewValue_real_local.Visible = true;
                toolStripMenuItem_NewValue_virt.Visible = true;
                toolStripMenuItem_NewKey_real_local.Visible = true;
                toolStripMenuItem_addReg.Visible = true;
                toolStripMenuItem_addValue.Visible = true;
                toolStripMenuItem_Delete.Visible = true;
                toolStripSeparator3.Visible = true;
                toolStripSeparator4.Visible = true;
                toolStripMenuItem_Edit.Visible = true;
                toolStripMenuItem_ChangeToKey.Visible = false;
                return;
            }

            toolStripMenuItemIsolation.Visible = false;
            toolStripSeparator1.Visible = false;
            toolStripMenuItem_Delete.Visible = false;
            toolStripSeparator3.Visible = false;
            toolStripMenuItem_Edit.Visible = false;
            toolStripSeparator4.Visible = false;
            toolStripMenuItem_ChangeToKey.Visible = false;

            // On the root, only the entries that build keys or values from a path are offered,
            // plus the predefined-key submenu. Entries that add under the selected key are hidden,
            // since their handlers refuse the root anyway.
            if (_treeView_Registry.SelectedNode.Tag is RegistryDocument) {    //Basis
                toolStripMenuItem_NewKey_real.Visible = true;
                toolStripMenuItem_NewValue_real.Visible = true;

                toolStripMenuItem_NewKey_real_local.Visible = false;
                toolStripMenuItem_NewValue_real_local.Visible = false;
                toolStripMenuItem_NewKey_virt.Visible = false;
                toolStripMenuItem_NewValue_virt.Visible = false;

                toolStripMenuItem_ChangeToKey.Visible = true;
            } else {
                toolStripMenuItem_NewKey_real.Visible = true;
                toolStripMenuItem_NewValue_real.Visible = true;

                toolStripMenuItem_NewKey_real_local.Visible = true;
                toolStripMenuItem_NewValue_real_local.Visible = true;
                toolStripMenuItem_NewKey_virt.Visible = true;
                toolStripMenuItem_NewValue_virt.Visible = true;

                toolStripMenuItem_ChangeToKey.Visible = false;
            }
        } else if (e.Button == MouseButtons.Left && _lvItem != null) {
            Rectangle tipBounds = _lvItem.SubItems[1].Bounds;
            if (e.X < tipBounds.Left || e.X > tipBounds.Right) {
                return;
            }

            if (tipBounds.Left + this._listView_Settings.Columns[1].Width < 0) {
                return;
            }

            if (tipBounds.Left < 0) {
                if (tipBounds.Left + this._listView_Settings.Columns[1].Width > this._listView_Settings.Width) {
                    tipBounds.Width = this._listView_Settings.Width;
                } else {
                    tipBounds.Width = this._listView_Settings.Columns[1].Width + tipBounds.Left + 2;
                }
            } else {
                if (this._listView_Settings.Columns[1].Width > this._listView_Settings.Width) {
                    tipBounds.Width = this._listView_Settings.Width;
                } else {
                    tipBounds.Width = this._listView_Settings.Columns[1].Width + 2;
                }
            }
            tipBounds.Y += this._listView_Settings.Top;
            tipBounds.X += this._listView_Settings.Left;
        }
    }
    /// <summary>
    /// A double-clicked key is opened in the tree, which also reloads the list through AfterSelect.
    /// A double-clicked value opens its edit dialog. Only the first selected row counts.
    /// </summary>
    private void _listView_Settings_DoubleClick(object sender, EventArgs e) {
        if (this._listView_Settings.SelectedItems.Count == 0) {
            return;
        }

        if (this._listView_Settings.SelectedItems[0].Tag.GetType() == typeof(RegistryKeyItem)) {
            // The tree node is found by reference to the same object held in the row's Tag, not by
            // its name.
            TreeNode tn = ApplicationController.FindNodeByTag(this._treeView_Registry.Nodes, this._listView_Settings.SelectedItems[0].Tag);

            if (tn == null) {
                return;
            }

            this._treeView_Registry.SelectedNode = tn;
            this._treeView_Registry.SelectedNode.EnsureVisible();
            this._treeView_Registry.SelectedNode.Expand();
            return;
        } else if (this._listView_Settings.SelectedItems[0].Tag.GetType() == typeof(RegistryValueElement)) {
            toolStripMenuItemEdit_Click(sender, e);
        }
    }
    /// <summary>
    /// With exactly one row selected, that value or key is edited. With no rows selected, the key
    /// shown in the list is edited, unless it is the document root. With several rows selected,
    /// nothing is edited and only the views are redrawn.
    /// </summary>
    private void toolStripMenuItemEdit_Click(object sender, EventArgs e) {
        if (this._listView_Settings.SelectedItems.Count == 1) {
            if (this._listView_Settings.SelectedItems[0].Tag.GetType() == typeof(RegistryValueElement)) {
                RegistryValueElement v = (RegistryValueElement)this._listView_Settings.SelectedItems[0].Tag;
                using (ValueEditDialog editValue = new ValueEditDialog(true, false)) {
                    editValue.LoadValue(v);
                    editValue.ShowDialog();
                    if (editValue.DialogResult == DialogResult.OK) {
                        // Isolation is applied before the name and value are replaced, through
                        // PropagateIsolation rather than a plain assignment.
                        v.PropagateIsolation(editValue.IsolationMode);
                        v.Name = editValue.Name;
                        v.Value2 = editValue.Value;
                        v.ValueKind = editValue.ValueKind;
                    }
                }
            } else if (this._listView_Settings.SelectedItems[0].Tag.GetType() == typeof(RegistryKeyItem)) {
                propertyRegistryKey((RegistryKeyItem)this._listView_Settings.SelectedItems[0].Tag);
            }
        } else if (this._listView_Settings.SelectedItems.Count <= 1
            && ((TreeNode)this._listView_Settings.Tag).Tag.GetType() != typeof(RegistryDocument)) {
            propertyRegistryKey((RegistryKeyItem)((TreeNode)this._listView_Settings.Tag).Tag);
        }

        refreshContent();
    }
    /// <summary>
    /// Shows the key form of the edit dialog. On OK it renames the key and applies the chosen
    /// isolation through PropagateIsolation.
    /// </summary>
    private void propertyRegistryKey(RegistryKeyItem key) {
        using (ValueEditDialog editKey = new ValueEditDialog(false, false)) {
            editKey.LoadKey(key);
            editKey.ShowDialog();
            if (editKey.DialogResult == DialogResult.OK) {
                key.Name = editKey.Name;
                key.PropagateIsolation(editKey.IsolationMode);
            }
        }
    }

    /// <summary>
    /// The project is marked Modified once deleteRegistry returns, whichever answer the user gave.
    /// </summary>
    private void toolStripMenuItem_Delete_Click(object sender, EventArgs e) {
        deleteRegistry();
        Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
    }
    /// <summary>
    /// Deletes the selected rows from the container shown in the tree, after a Yes/No confirmation.
    /// If the answer is not Yes, it returns before redrawing.
    /// </summary>
    private void deleteRegistry() {
        RegistryContainer selectedKey = (RegistryContainer)this._treeView_Registry.SelectedNode.Tag;

        using (MessageDialog msg = new MessageDialog(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info), Program.Localizer.GetText(LangKeys.UC_Registry.RegistrySystem_DeleteQuestion), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNo, false, null)) {
            msg.ShowDialog();
            if (msg.DialogResult != DialogResult.Yes) {
                return;
            }

            // Rows are removed by name, and the type list lets either a value or a key match that
            // name. Rows whose Tag is neither type are skipped.
            for (int i = this._listView_Settings.SelectedItems.Count - 1; i >= 0; i--) {
                if (this._listView_Settings.SelectedItems[i].Tag.GetType() == typeof(RegistryValueElement)) {
                    selectedKey.DeleteItem(this._listView_Settings.SelectedItems[i].Text, new List<Type> { typeof(RegistryValueElement), typeof(RegistryKeyItem) });
                } else if (this._listView_Settings.SelectedItems[i].Tag.GetType() == typeof(RegistryKeyItem)) {
                    selectedKey.DeleteItem(this._listView_Settings.SelectedItems[i].Text, new List<Type> { typeof(RegistryValueElement), typeof(RegistryKeyItem) });
                }
            }
        }

        refreshContent();
    }

    /// <summary>
    /// Adds a virtual value, entered through the edit dialog, to the selected key. The document
    /// root is refused with an error.
    /// </summary>
    public void AddVirtualValue(object sender, EventArgs e) {
        if (this._treeView_Registry.SelectedNode.Tag != null && this._treeView_Registry.SelectedNode.Tag.GetType() == typeof(RegistryDocument)) {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddValueToBase), null, true, true);
            return;
        }

        using (ValueEditDialog newRegValue = new ValueEditDialog(true, false)) {
            newRegValue.ShowDialog();
            if (newRegValue.DialogResult == DialogResult.OK) {
                RegistryValueElement v = new RegistryValueElement();
                // A value with the same name in this key is rejected with a warning. The method
                // then returns early, so updateRtLvItems is not called. A key with that name does
                // not block the value.
                if (((RegistryContainer)this._treeView_Registry.SelectedNode.Tag).FindItem(newRegValue.Name, new List<Type> { typeof(RegistryValueElement) }) != null) {
                    MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddVirtualValueMenuItem), Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddRegValueVirtual));
                    return;
                }

                v.Name = newRegValue.Name;
                v.Scope = IsolatedElement.ItemScope.Virtual;
                v.Isolation = newRegValue.IsolationMode;
                v.Value2 = newRegValue.Value;
                v.ValueKind = newRegValue.ValueKind;

                ((RegistryContainer)this._treeView_Registry.SelectedNode.Tag).AddItem(v);
                Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
            }
        }

        // Only the list is refreshed, because values never appear as tree nodes.
        updateRtLvItems();
    }

    /// <summary>
    /// Wired to the "real / copy on changes (local)" value entry. It reads each picked value into
    /// the selected key through ReportPrinter.ReadValueFrom. The root check above makes the cast to
    /// RegistryKeyItem succeed for the root, which is rejected first.
    /// </summary>
    public void AddRealValue(object sender, EventArgs e) {
        if (this._treeView_Registry.SelectedNode.Tag != null && this._treeView_Registry.SelectedNode.Tag.GetType() == typeof(RegistryDocument)) {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddValueToBase), null, true, true);
            return;
        }

        using (ItemPickerDialog openSourceFolder = new ItemPickerDialog(false)) {
            openSourceFolder.ShowDialog();

            if (openSourceFolder.DialogResult != DialogResult.OK) {
                return;
            }
            foreach (PickedItem sdp in openSourceFolder.Results) {
                // Only picks without IncludeSubkeys are values; any whole-key picks returned are
                // ignored here.
                if (sdp.IncludeSubkeys == false) {
                    Program.Controller.ReportPrinter.ReadValueFrom((RegistryKeyItem)this._treeView_Registry.SelectedNode.Tag, sdp.KeyPath, sdp.ValueName, openSourceFolder.SelectedIsolation);
                }
            }
            Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
        }

        updateRtLvItems();
    }

    /// <summary>
    /// Wired to the "New value (real)" entry. It has no root check: each picked value is created
    /// from its own KeyPath through ReportPrinter.CreateValue, not under the selected key. A full
    /// refreshContent follows, so the tree is redrawn as well.
    /// </summary>
    public void AddLocalValue(object sender, EventArgs e) {
        using (ItemPickerDialog openSourceFolder = new ItemPickerDialog(false)) {
            openSourceFolder.ShowDialog();

            if (openSourceFolder.DialogResult != DialogResult.OK) {
                return;
            }
            foreach (PickedItem sdp in openSourceFolder.Results) {
                if (sdp.IncludeSubkeys == false) {
                    Program.Controller.ReportPrinter.CreateValue(sdp.KeyPath, sdp.ValueName, openSourceFolder.SelectedIsolation);
                }
            }
            Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
        }

        refreshContent();
    }

    /// <summary>
    /// Wired to the "real / copy on changes (local)" key entry. Each picked key with IncludeSubkeys
    /// set is created under the selected key through CreateItemAt, using the picker's isolation and
    /// its WithSubnodes choice.
    /// </summary>
    public void AddRealKey(object sender, EventArgs e) {
        if (this._treeView_Registry.SelectedNode.Tag != null && this._treeView_Registry.SelectedNode.Tag.GetType() == typeof(RegistryDocument)) {     //_regSystem war eine Basis
            BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddKeyToBase), null, true, true);
            return;
        }

        using (ItemPickerDialog openSourceFolder = new ItemPickerDialog(true)) {
            openSourceFolder.ShowDialog();

            if (openSourceFolder.DialogResult != DialogResult.OK) {
                return;
            }
            foreach (PickedItem sdp in openSourceFolder.Results) {
                if (sdp.IncludeSubkeys == true) {
                    Program.Controller.ReportPrinter.CreateItemAt((RegistryKeyItem)this._treeView_Registry.SelectedNode.Tag, sdp.KeyPath, openSourceFolder.SelectedIsolation, openSourceFolder.WithSubnodes, true);
                }
            }
            Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
        }

        refreshContent();
    }

    /// <summary>
    /// Wired to the "New key (real)" entry and offered on the root. Each picked key is created from
    /// its own KeyPath through CreateItem, not under the selected key.
    /// </summary>
    public void AddRealKeyFromFile(object sender, EventArgs e) {
        using (ItemPickerDialog openSourceFolder = new ItemPickerDialog(true)) {
            openSourceFolder.ShowDialog();

            if (openSourceFolder.DialogResult != DialogResult.OK) {
                return;
            }
            foreach (PickedItem sdp in openSourceFolder.Results) {
                if (sdp.IncludeSubkeys == true) {
                    Program.Controller.ReportPrinter.CreateItem(sdp.KeyPath, openSourceFolder.SelectedIsolation, openSourceFolder.WithSubnodes, true);
                }
            }
            Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
        }

        refreshContent();
    }

    /// <summary>
    /// Creates a virtual key under the selected node, with the name and isolation taken from the
    /// dialog. The root and duplicate key names are refused before anything is added.
    /// </summary>
    public void AddVirtualKey(object sender, EventArgs e) {
        if (this._treeView_Registry.SelectedNode.Tag != null && this._treeView_Registry.SelectedNode.Tag.GetType() == typeof(RegistryDocument)) {     //_regSystem war eine Basis
            BackgroundWorkerBase.ReportError(Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddKeyToBase), null, true, true);
            return;
        }

        using (ValueEditDialog newRegKey = new ValueEditDialog(false, false)) {
            newRegKey.ShowDialog();
            if (newRegKey.DialogResult != DialogResult.OK) {
                return;
            }
            if (((RegistryContainer)this._treeView_Registry.SelectedNode.Tag).FindItem(newRegKey.Name, new List<Type> { typeof(RegistryKeyItem) }) == null) {
                RegistryKeyItem nNew = ((RegistryContainer)this._treeView_Registry.SelectedNode.Tag).GetOrAddKey(newRegKey.Name);
                nNew.Scope = IsolatedElement.ItemScope.Virtual;
                nNew.Isolation = newRegKey.IsolationMode;
            } else {
                MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.UC_Registry.ToolStrip_AddVirtualKeyMenuItem), Program.Localizer.GetText(LangKeys.UC_Registry.Error_AddKeyVirual));
                return;
            }
            Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
        }

        refreshContent();
    }
    #endregion

    /// <summary>
    /// Public entry points for the three isolation modes; the context-menu handlers below call
    /// them.
    /// </summary>
    public void SetIsolationFull() {
        tnode_ChangeIsolation(IsolatedElement._IsolationMode.FULL);
    }

    public void SetIsolationWriteCopy() {
        tnode_ChangeIsolation(IsolatedElement._IsolationMode.WRITECOPY);
    }

    public void SetIsolationMerged() {
        tnode_ChangeIsolation(IsolatedElement._IsolationMode.MERGED);
    }

    private void toolStripMenuItem_ChangeToReg_Click(object sender, EventArgs e) {
        SetIsolationFull();
    }

    private void toolStripMenuItem_ChangeToWriteCopy_Click(object sender, EventArgs e) {
        SetIsolationWriteCopy();
    }

    private void toolStripMenuItem_ChangeToMerged_Click(object sender, EventArgs e) {
        SetIsolationMerged();
    }
    /// <summary>
    /// Applies an isolation mode to every selected row, walking them from last to first. Values are
    /// changed directly. For a key with children the user chooses: Yes propagates the mode with
    /// PropagateIsolation, No sets it on the key alone, and Cancel stops the loop. Rows handled
    /// before a Cancel stay changed. Any exception is shown in an error dialog.
    /// </summary>
    private void tnode_ChangeIsolation(IsolatedElement._IsolationMode im) {
        try {
            DialogResult x = DialogResult.Yes;

            MessageDialog keyChilds = null;

            for (int i = this._listView_Settings.SelectedItems.Count - 1; i >= 0; i--) {
                this._lvItem = this._listView_Settings.SelectedItems[i];

                if (this._lvItem.Tag.GetType() == typeof(RegistryValueElement)) {
                    ((RegistryContainer)this._lvItem.Tag).Isolation = im;
                    Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
                } else if (this._lvItem.Tag.GetType() == typeof(RegistryKeyItem)) {
                    if (((RegistryKeyItem)this._lvItem.Tag).ChildCount > 0) {
                        // Once the dialog's option box is ticked, later keys with children reuse
                        // the last answer without asking again.
                        if (keyChilds == null || !keyChilds.OptionChecked) {
                            keyChilds = new MessageDialog(Program.Localizer.GetText(LangKeys.UC_Registry.Dialog_IsolationMode), Program.Localizer.GetText(LangKeys.UC_Registry.Dialog_SubKeys), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNoCancel, true, Program.Localizer.GetText(LangKeys.ExtMessageBox.OnlyMessageText));
                            keyChilds.ShowDialog();
                            x = keyChilds.DialogResult;
                        }
                    }

                    // x also carries over to keys without children. It starts as Yes, so such a
                    // key is propagated unless an earlier answer was No. Example: answer No for
                    // key A, then childless key B also gets only its own Isolation set.
                    if (x == DialogResult.Cancel) {
                        break;
                    }

                    if (x == DialogResult.Yes) {
                        ((RegistryContainer)this._lvItem.Tag).PropagateIsolation(im);
                        Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
                    } else if (x == DialogResult.No) {
                        ((RegistryContainer)this._lvItem.Tag).Isolation = im;
                        Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;
                    }
                }

                // Updates the isolation cell in place, without rebuilding the list.
                this._lvItem.SubItems[1].Text = im.ToString();
            }
        } catch (Exception ex) {
            MessageDialog.ShowError(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_error), Program.Localizer.GetText(LangKeys.ExtMessageBox.StandardErrorNews), ex);
        }
    }

    /// <summary>
    /// The Delete key does the same as the context-menu Delete entry, including its confirmation.
    /// </summary>
    private void _listView_Settings_KeyDown(object sender, KeyEventArgs e) {
        if (e.KeyCode == Keys.Delete) {
            toolStripMenuItem_Delete_Click(sender, e);
        }
    }
    /// <summary>
    /// Clearing the selection raises nothing; the false signal comes only from Leave.
    /// </summary>
    private void _listView_Settings_SelectedIndexChanged(object sender, EventArgs e) {
        if (this._listView_Settings.SelectedItems.Count > 0) {
            ValueFocusChanged?.Invoke(this, new ValueFocusEventArgs(true));
        }
    }
    private void _listView_Settings_Leave(object sender, EventArgs e) {
        ValueFocusChanged?.Invoke(this, new ValueFocusEventArgs(false));
    }

    /// <summary>
    /// Adds a virtual key with a fixed name under the selected node through GetOrAddKey, without a
    /// root check. The menu that calls it is only shown on the root. Scope is set to Virtual on
    /// whatever key GetOrAddKey returns.
    /// </summary>
    private void addPredefinedKey(string keyName) {
        RegistryKeyItem kNew = ((RegistryContainer)this._treeView_Registry.SelectedNode.Tag).GetOrAddKey(keyName);
        kNew.Scope = IsolatedElement.ItemScope.Virtual;
        Program.Controller.Configuration.Profile.SyncMode = IsolationProfile.IsolationLevel.ChangeOnly;

        refreshContent();
    }

    /// <summary>
    /// Each of the seven handlers passes the same fixed name as its menu entry's designer text.
    /// </summary>
    public void OnAddPredefinedKey1Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey1");
    }

    public void OnAddPredefinedKey2Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey2");
    }

    public void OnAddPredefinedKey3Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey3");
    }

    public void OnAddPredefinedKey4Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey4");
    }

    public void OnAddPredefinedKey5Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey5");
    }

    public void OnAddPredefinedKey6Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey6");
    }

    public void OnAddPredefinedKey7Click(object sender, EventArgs e) {
        addPredefinedKey("PredefinedKey7");
    }

    /// <summary>
    /// Payload of KeySelected: the container held in the selected tree node's Tag, which may be the
    /// document root.
    /// </summary>
    public class KeySelectedEventArgs : EventArgs {
        public RegistryContainer SelectedKey;
        public KeySelectedEventArgs(RegistryContainer key) {
            this.SelectedKey = key;
        }
    }

    /// <summary>
    /// Payload of ValueFocusChanged: true when the list has a selection, false when the list has
    /// lost focus.
    /// </summary>
    public class ValueFocusEventArgs : EventArgs {
        public Boolean Focused;
        public ValueFocusEventArgs(Boolean focused) {
            this.Focused = focused;
        }
    }
}
