/*
 * Lets the user pick registry keys and values from a lazily loaded tree of the current-user,
 * local-machine and users hives, and returns them as PickedItem entries together with an isolation
 * mode. On load the three roots are filled one level deep. Every listed subkey gets a placeholder
 * child so it can be expanded, and expanding it rebuilds its children from the registry. Checking
 * a node tags its unchecked ancestors Partial, so that on OK a recursive walk from the roots can
 * reach it, turning checked values into a key path plus value name and checked keys into whole-key
 * entries. In restore mode only keys are listed and any node can be checked; otherwise values are
 * listed too and only values can be checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using JalroRio.EvaLang;

/// <summary>
/// One picked registry entry: a key path, a value name, and whether the whole key with its subkeys
/// is meant. SetPath fills all three.
/// </summary>
internal class PickedItem
{
    string wowkey;
    string key;

    bool wowcomplete;

    public PickedItem()
    {

    }

    public string KeyPath
    {
        get { return wowkey; }
        set { }
    }

    public string ValueName
    {
        get { return key; }
        set { }
    }

    public bool IncludeSubkeys
    {
        get { return wowcomplete; }
        set { }
    }

    /// <summary>
    /// With force true, the whole string becomes the key path, the value name is empty and
    /// IncludeSubkeys is true. Otherwise the last segment is split off as the value name. On
    /// Windows, "HKEY_CURRENT_USER\Software\A\B" gives key path "HKEY_CURRENT_USER\Software\A" and
    /// value name "B". A string with no separator gives an empty key path and the whole string as
    /// the value name.
    /// </summary>
    public void SetPath(string string_value, bool force)
    {
        this.wowcomplete = force;

        if (force)
        {
            this.wowkey = string_value;
            this.key = "";
            return;
        }

        string[] pathparts = string_value.Split(new char[] { System.IO.Path.DirectorySeparatorChar });
        this.wowkey = "";
        for (int ind = 0; ind < pathparts.Length-1; ind++)
        {
            // A separator is added only once the key path is non-empty, so the result never starts
            // or ends with one.
            if (!string.IsNullOrEmpty(this.wowkey))
                this.wowkey += System.IO.Path.DirectorySeparatorChar;
            this.wowkey += pathparts[ind];
        }
        this.key = pathparts[pathparts.Length - 1];
    }
    
}

internal class ItemPickerDialog : DocumentForm
{
    #region Internal Methods


    /// <summary>
    /// Initialisiert einen neuen Dialog.
    /// </summary>
    public ItemPickerDialog(bool isRestore)
    {
        this.InitializeComponent();
        restore = isRestore;

        // The designer doesn't set the box's Checked state, so triState starts false. Outside
        // restore mode the box is hidden, so it stays that way.
        this.triState = checkBox.Checked;
        if (!isRestore)
        {
            this.checkBox.Visible = false;
        }
        // Preselects WRITECOPY from the three modes the designer adds to the list.
        cb_Type.SelectedItem = IsolatedElement._IsolationMode.WRITECOPY;
        bounced = false;
    }


    public IsolatedElement._IsolationMode SelectedIsolation
    {
        get
        {
            return this.isolationMode;
        }
        set
        {
          
        }
    }

    public bool WithSubnodes
    {
        get
        {
            return this.triState;
        }
    }

    public List<PickedItem> Results
    {
        get
        {
            return this.exportList;
        }
    }


    /// <summary>
    /// Walks each root that is checked or tagged Partial and collects entries into exportList. It
    /// then stores the check box state and the chosen mode, and setting DialogResult to OK closes
    /// the dialog.
    /// </summary>
    private void dialogbtn_apply(object sender, EventArgs e)
    {

        object hive = cb_Type.SelectedItem;
        
        if (hive == null)
        {
            MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info), Program.Localizer.GetText(LangKeys.RegDialog.msg_dontselectIsomode));
            return;
        }
        foreach (TreeNode subNode in regtree.Nodes)
        {
            // A Partial tag means something below was checked. Unchecked roots without it hold
            // nothing to export.
            if (!subNode.Checked&&(NodeKind)subNode.Tag!=NodeKind.Partial)
                continue;

            if (this.checkBox.Checked)
                exportXMLBuilder(subNode);
            else
                exportXMLBuilder(subNode);
        }

        this.triState = checkBox.Checked;
        this.isolationMode = (IsolatedElement._IsolationMode)cb_Type.SelectedItem;
        this.DialogResult = DialogResult.OK;
 

    }

    /// <summary>
    /// A checked value adds one entry with key path and value name. A checked key adds one entry
    /// for the whole key with IncludeSubkeys true, and its children are not visited. A Partial node
    /// recurses into children that are checked or themselves Partial, skipping placeholders. A
    /// checked Partial node falls through to the recursion and adds no entry of its own, and an
    /// unchecked Key or Value adds nothing.
    /// </summary>
    private void exportXMLBuilder(TreeNode subNode)
    {
        NodeKind state=(NodeKind)subNode.Tag;
        if (state==NodeKind.Value && subNode.Checked)
        {

            PickedItem regEntry = new PickedItem();
            regEntry.SetPath(subNode.FullPath, false);

            exportList.Add(regEntry);
            return;
        }
        if (subNode.Checked && state == NodeKind.Key)
        {
            PickedItem regEntry = new PickedItem();
            regEntry.SetPath(subNode.FullPath, true);
            exportList.Add(regEntry);
            return;
        }
        if (state==NodeKind.Partial)
        {
            foreach (TreeNode newNode in subNode.Nodes)
            {
                if (newNode.Tag!=null && (NodeKind)newNode.Tag==NodeKind.Placeholder)
                    continue;

                if (newNode.Checked || (NodeKind)newNode.Tag == NodeKind.Partial)
                    exportXMLBuilder(newNode);
            }
            return;
        }
    }

    private void dialogbth_cancel(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
    }
    /// <summary>
    /// Runs on the form's Load event. Roots are added under the hive's Name, for example
    /// HKEY_CURRENT_USER, which get_reg_from_path later matches against the first path segment.
    /// Each root is loaded one level at once, and a root with no listable children gets a
    /// placeholder instead.
    /// </summary>
    private void load_reg(object sender, EventArgs e)
    {
        regtree.SuspendLayout();

        regtree.Nodes.Clear();


        Queue<RegistryKey> subCategories = new Queue<RegistryKey>();
        subCategories.Enqueue(Registry.CurrentUser);
        subCategories.Enqueue(Registry.LocalMachine);
        subCategories.Enqueue(Registry.Users);

        foreach (RegistryKey root in subCategories)
        {
            TreeNode start_key = regtree.Nodes.Add(root.Name);
            start_key.ImageIndex = 0;
            start_key.Tag = NodeKind.Key;
            TreeNode tn = start_key;
            load_subKeys(tn);

            if (tn.Nodes.Count <= 0)
            {
                TreeNode fill = start_key.Nodes.Add(StringTable.Get(38683));
                fill.Tag = NodeKind.Placeholder;
            }
        }

        regtree.ResumeLayout();
    }

    /// <summary>
    /// Restore mode lists only subkeys; otherwise values are listed as well.
    /// </summary>
    private void load_subKeys(TreeNode tn)
    {
        if (restore)
            load_value_to_regpath(tn);
        else
            load_all_reg(tn);
    }

    /// <summary>
    /// Rebuilds tn's children from the key at tn.FullPath. Subkeys come first (image 0, tag Key,
    /// each with a placeholder so it shows an expand mark), then values (image 1, tag Value). Any
    /// exception, such as a path that resolves to null or a key that can't be read, ends the fill
    /// silently and keeps the children added so far.
    /// </summary>
    private void load_all_reg(TreeNode tn)
    {
        try
        {
            TreeNodeCollection reloading = tn.Nodes;
            reloading.Clear();

            string valuesub = tn.FullPath;
            RegistryKey entry = get_reg_from_path(valuesub);

            foreach (string subKeyName in entry.GetSubKeyNames())
            {
                // Skips subkeys named like a string-table entry, like the program's own name, or
                // like that name plus a string-table suffix.
                if (string.Compare(subKeyName, StringTable.Get(45439)) == 0 || string.Compare(subKeyName, Program.Controller.ProgramName) == 0 || string.Compare(subKeyName, Program.Controller.ProgramName + StringTable.Get(45419)) == 0)
                    continue;

                TreeNode subTreeNode = tn.Nodes.Add(subKeyName);
                // In sub-node mode, new children copy the parent's check mark. Each such
                // assignment fires BeforeCheck and AfterCheck for the child.
                if (triState)
                {
                    subTreeNode.Checked = tn.Checked;
                }

                subTreeNode.ImageIndex = 0;
                subTreeNode.Tag = NodeKind.Key;
                TreeNode fill = subTreeNode.Nodes.Add(StringTable.Get(38683));
                fill.Tag = NodeKind.Placeholder;
            }
            foreach(string valueName in entry.GetValueNames())
            {
                TreeNode newvalue = tn.Nodes.Add(valueName);
                newvalue.ImageIndex = 1;
                newvalue.Tag = NodeKind.Value;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Works like load_all_reg without the value nodes. On success it resets tn's tag to Key, which
    /// turns a Partial node back into Key for later expands and for the export walk.
    /// </summary>
    private void load_value_to_regpath(TreeNode tn)
    {
        try
        {
            TreeNodeCollection reloading = tn.Nodes;
            reloading.Clear();

            string valuesub = tn.FullPath;
            RegistryKey entry = get_reg_from_path(valuesub);

            foreach (string subKeyName in entry.GetSubKeyNames())
            {
                if (string.Compare(subKeyName, StringTable.Get(45439)) == 0 || string.Compare(subKeyName, Program.Controller.ProgramName) == 0 || string.Compare(subKeyName, Program.Controller.ProgramName + StringTable.Get(45419)) == 0)
                    continue;

                TreeNode subTreeNode = tn.Nodes.Add(subKeyName);
                if (triState)
                {
                    subTreeNode.Checked = tn.Checked;
                }
                subTreeNode.Tag = NodeKind.Key;

                subTreeNode.ImageIndex = 0;
                TreeNode fill = subTreeNode.Nodes.Add(StringTable.Get(38683));
                fill.Tag = NodeKind.Placeholder;
            }
            tn.Tag = NodeKind.Key;
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Resolves a tree path to a RegistryKey. The first segment must equal a hive's Name, and each
    /// later segment is opened read-only with OpenSubKey. Returns null for an empty path, an
    /// unknown hive, or any segment that doesn't exist. The loop body runs once, since every path
    /// through it breaks or returns.
    /// </summary>
    private RegistryKey get_reg_from_path(string value)
    {
        RegistryKey entry = null;
        while (true)
        {
            string[] sep = new string[1];
            sep[0] = StringTable.Get(37462);

            // RemoveEmptyEntries drops empty segments, so doubled or trailing separators don't
            // yield empty subkey names.
            string[] nodelist = value.Split(sep, StringSplitOptions.RemoveEmptyEntries);
            if (nodelist.Length <= 0)
                return null;

            Queue<RegistryKey> subCategories = new Queue<RegistryKey>();
            subCategories.Enqueue(Registry.CurrentUser);
            subCategories.Enqueue(Registry.LocalMachine);
            subCategories.Enqueue(Registry.Users);

            foreach(var subCat in subCategories)
            {
                if (subCat.Name==nodelist[0])
                {
                    entry = subCat;
                    break;
                }
            }

            if (entry == null)
                break;


            for (int i = 1; i < nodelist.Length; i++)
            {
                entry = entry.OpenSubKey(nodelist[i]);
                if (entry == null)
                    break;
            }

            break;
        }
        return entry;


    }

    /// <summary>
    /// BeforeExpand handler. It reloads a Key node on every expand, and a Partial node only while
    /// its sole child is the placeholder. Reloading clears the existing children, so check marks
    /// set on them are lost unless sub-node mode copies the parent's mark. In restore mode the
    /// reload tags the node Key, so later expands reload it again; outside restore mode a loaded
    /// Partial node stays Partial and keeps its children.
    /// </summary>
    private void itemExpandCheck(object sender, TreeViewCancelEventArgs e)
    {
        try
        {
            NodeKind status = (NodeKind)e.Node.Tag;
            while(true)
            {
                // True when the only child is the placeholder added when the node was created.
                bool unloaded = e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag != null && (NodeKind)e.Node.Nodes[0].Tag == NodeKind.Placeholder;
                if (status != NodeKind.Key && !(status == NodeKind.Partial && unloaded))
                    break;
                
                if(restore)
                    load_value_to_regpath(e.Node);
                else
                    load_subKeys(e.Node);
                break;
            }
        }
        catch (Exception)
        {
        }
        
    }

    /// <summary>
    /// AfterCheck handler. On a check, it tags every unchecked ancestor Partial so the export walk
    /// from the roots reaches this node; unchecking leaves those tags. In sub-node mode each loaded
    /// child then gets the same mark, which fires this handler again for it, so the mark cascades
    /// through the loaded subtree. Child Key nodes become Partial, so the export walk descends into
    /// them instead of adding one whole-key entry.
    /// </summary>
    private void nodeSelect_Set(object sender, TreeViewEventArgs e)
    {
        try
        {
            if (bounced)
                return;

            TreeNode tn = e.Node;
            if (e.Node.Checked)
            {
                bounced = true;
                while (tn.Parent != null)
                {
                    if (!tn.Parent.Checked)
                        tn.Parent.Tag = NodeKind.Partial;
                    tn = tn.Parent;
                }
                bounced = false;
            }


            while(this.triState)
            {
                foreach (TreeNode subNode in e.Node.Nodes)
                {
                    subNode.Checked = e.Node.Checked;
                    if ((NodeKind)subNode.Tag == NodeKind.Key)
                    {
                        subNode.Tag = NodeKind.Partial;
                    }
                }
                break;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// BeforeSelect handler. Keys and Partial keys get image 0 as their selected image; values and
    /// placeholders get image 1.
    /// </summary>
    private void itemSelectCheck(object sender, TreeViewCancelEventArgs e)
    {
        NodeKind status = (NodeKind)e.Node.Tag;
        if (status == NodeKind.Partial || (NodeKind)e.Node.Tag == NodeKind.Key)
        {
            e.Node.SelectedImageIndex = 0;
            return;
        }
        e.Node.SelectedImageIndex = 1;
        return;
    }

    /// <summary>
    /// Keeps triState in step with the check box while the dialog is open, so nodes loaded or
    /// checked afterwards follow the new setting.
    /// </summary>
    private void test(object sender, EventArgs e)
    {
        triState = checkBox.Checked;
    }
    /// <summary>
    /// BeforeCheck handler. In restore mode any node may be checked. Otherwise only values can, and
    /// checking a key or placeholder shows a warning and cancels the change, including changes made
    /// from code.
    /// </summary>
    private void itemCheckCheck(object sender, TreeViewCancelEventArgs e)
    {
        bool hello = restore;
        if (hello)
            return;
        if ((NodeKind)e.Node.Tag == NodeKind.Value)
            return;

        MessageDialog.ShowWarning(Program.Localizer.GetText(LangKeys.ExtMessageBox.title_info), Program.Localizer.GetText(LangKeys.RegDialog.msg_selectValue));
        e.Cancel = true;
    }

    #endregion


    #region Protected Methods

    /// <summary>
    /// Bereinigt die vom Dialog verwendeten Ressourcen.
    /// </summary>
    /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls false.</param>
    protected override void Dispose(bool disposing)
    {
        // Runs at most once and disposes the designer container only on an explicit Dispose, not
        // from a finalizer.
        while(disposing)
        {
            if (components!=null)
                components.Dispose();
            break;
        }

        base.Dispose(disposing);
    }

    #region LANG / RENAME

    /// <summary>
    /// Sets the captions from the localizer, overriding the texts set in InitializeComponent.
    /// </summary>
    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.GetText(LangKeys.RegDialog.RegDialog);
        grpbox_regsel.Text = Program.Localizer.GetText(LangKeys.RegDialog.grp_registry);
        btn_ok.Text = Program.Localizer.GetText(LangKeys.RegDialog.btn_ok);
        btn_cancel.Text = Program.Localizer.GetText(LangKeys.RegDialog.btn_cancel);
        lab_isomode.Text = Program.Localizer.GetText(LangKeys.RegDialog.l_isomode);
        checkBox.Text = Program.Localizer.GetText(LangKeys.RegDialog.checkb_WithSubnodes);
    }

    #endregion
    #endregion


    #region Windows Form Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Button btn_cancel;
    private System.Windows.Forms.Button btn_ok;
    private System.Windows.Forms.TreeView regtree;
    private System.Windows.Forms.GroupBox grpbox_regsel;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.CheckBox checkBox;
    private System.Windows.Forms.ComboBox cb_Type;
    private System.Windows.Forms.Label lab_isomode;

    /// <summary>
    /// Read at the start of nodeSelect_Set; it is true only while that method walks the ancestors.
    /// </summary>
    private bool bounced;
    /// <summary>
    /// Set once in the constructor; it chooses keys-only loading and allows checking any node.
    /// </summary>
    private bool restore;
    /// <summary>
    /// Copied from the combo box only when OK gets past the selection check.
    /// </summary>
    private IsolatedElement._IsolationMode isolationMode;
    /// <summary>
    /// Sub-node mode: newly loaded and cascaded children copy their parent's check mark.
    /// </summary>
    private bool triState;

    /// <summary>
    /// Filled by exportXMLBuilder and returned as Results.
    /// </summary>
    private List<PickedItem> exportList = new List<PickedItem>();


    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerDialog));
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
        btn_cancel = new System.Windows.Forms.Button();
        btn_ok = new System.Windows.Forms.Button();
        checkBox = new System.Windows.Forms.CheckBox();
        cb_Type = new System.Windows.Forms.ComboBox();
        lab_isomode = new System.Windows.Forms.Label();
        grpbox_regsel = new System.Windows.Forms.GroupBox();
        regtree = new System.Windows.Forms.TreeView();
        imageList1 = new System.Windows.Forms.ImageList(components);
        tableLayoutPanel1.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        grpbox_regsel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 1);
        tableLayoutPanel1.Controls.Add(grpbox_regsel, 0, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 2;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle());
        tableLayoutPanel1.Size = new System.Drawing.Size(611, 567);
        tableLayoutPanel1.TabIndex = 3;
        // 
        // flowLayoutPanel1
        // 
        flowLayoutPanel1.AutoSize = true;
        flowLayoutPanel1.Controls.Add(btn_cancel);
        flowLayoutPanel1.Controls.Add(btn_ok);
        flowLayoutPanel1.Controls.Add(checkBox);
        flowLayoutPanel1.Controls.Add(cb_Type);
        flowLayoutPanel1.Controls.Add(lab_isomode);
        flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        flowLayoutPanel1.Location = new System.Drawing.Point(3, 535);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        flowLayoutPanel1.Size = new System.Drawing.Size(605, 29);
        flowLayoutPanel1.TabIndex = 2;
        // 
        // btn_cancel
        // 
        btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btn_cancel.Location = new System.Drawing.Point(527, 3);
        btn_cancel.Name = "btn_cancel";
        btn_cancel.Size = new System.Drawing.Size(75, 23);
        btn_cancel.TabIndex = 0;
        btn_cancel.Text = "button1";
        btn_cancel.UseVisualStyleBackColor = true;
        btn_cancel.Click += new System.EventHandler(dialogbth_cancel);
        // 
        // btn_ok
        // 
        btn_ok.Location = new System.Drawing.Point(446, 3);
        btn_ok.Name = "btn_ok";
        btn_ok.Size = new System.Drawing.Size(75, 23);
        btn_ok.TabIndex = 1;
        btn_ok.Text = "button1";
        btn_ok.UseVisualStyleBackColor = true;
        btn_ok.Click += new System.EventHandler(dialogbtn_apply);
        // 
        // checkBox
        // 
        checkBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
        checkBox.AutoSize = true;
        checkBox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
        checkBox.Cursor = System.Windows.Forms.Cursors.Default;
        checkBox.Location = new System.Drawing.Point(273, 6);
        checkBox.Name = "checkBox";
        checkBox.Size = new System.Drawing.Size(167, 17);
        checkBox.TabIndex = 2;
        checkBox.Text = "with checkbox";
        checkBox.UseVisualStyleBackColor = true;
        checkBox.CheckedChanged += new System.EventHandler(test);
        // 
        // cb_Type
        // 
        cb_Type.Cursor = System.Windows.Forms.Cursors.Default;
        cb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cb_Type.FormattingEnabled = true;
        cb_Type.Items.AddRange(new object[] {
        IsolatedElement._IsolationMode.MERGED,
        IsolatedElement._IsolationMode.WRITECOPY,
        IsolatedElement._IsolationMode.FULL});
        cb_Type.Location = new System.Drawing.Point(146, 3);
        cb_Type.Name = "cb_Type";
        cb_Type.Size = new System.Drawing.Size(121, 21);
        cb_Type.TabIndex = 3;
        // 
        // lab_isomode
        // 
        lab_isomode.Anchor = System.Windows.Forms.AnchorStyles.Right;
        lab_isomode.AutoSize = true;
        lab_isomode.Location = new System.Drawing.Point(48, 8);
        lab_isomode.Name = "lab_isomode";
        lab_isomode.Size = new System.Drawing.Size(92, 13);
        lab_isomode.TabIndex = 4;
        lab_isomode.Text = "isolationmode";
        // 
        // grpbox_regsel
        // 
        grpbox_regsel.Controls.Add(regtree);
        grpbox_regsel.Dock = System.Windows.Forms.DockStyle.Fill;
        grpbox_regsel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        grpbox_regsel.Location = new System.Drawing.Point(3, 3);
        grpbox_regsel.Name = "grpbox_regsel";
        grpbox_regsel.Size = new System.Drawing.Size(605, 526);
        grpbox_regsel.TabIndex = 8;
        grpbox_regsel.TabStop = false;
        grpbox_regsel.Text = "Select Registry Entry";
        // 
        // regtree
        // 
        regtree.CheckBoxes = true;
        regtree.Dock = System.Windows.Forms.DockStyle.Fill;
        regtree.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        regtree.ImageIndex = 0;
        regtree.ImageList = imageList1;
        regtree.Location = new System.Drawing.Point(3, 21);
        regtree.Name = "regtree";
        regtree.SelectedImageIndex = 0;
        regtree.Size = new System.Drawing.Size(599, 502);
        regtree.TabIndex = 3;
        regtree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(itemCheckCheck);
        regtree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(nodeSelect_Set);
        regtree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(itemExpandCheck);
        regtree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(itemSelectCheck);
        // 
        // imageList1
        // 
        imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        imageList1.TransparentColor = System.Drawing.Color.Transparent;
        imageList1.Images.SetKeyName(0, "UnionOS-3-64.bmp");
        imageList1.Images.SetKeyName(1, "UnionOS-3-16.bmp");
        // 
        // RegDialog
        // 
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        ClientSize = new System.Drawing.Size(611, 567);
        Controls.Add(tableLayoutPanel1);
        Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        MinimumSize = new System.Drawing.Size(500, 529);
        Name = "RegDialog";
        Text = "registry connector";
        Load += new System.EventHandler(this.load_reg);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        grpbox_regsel.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion


    /// <summary>
    /// Kept in each node's Tag. Placeholder is the dummy child that makes an unloaded key
    /// expandable. Partial marks a key with checked nodes below it, or one whose check was cascaded
    /// from its parent, and tells the export walk to descend instead of adding the key.
    /// </summary>
    private enum NodeKind
    {
        Placeholder = -1,
        Value = 1,
        Key = 2,
        Partial = 4
    }
}
