/*
 * Lists operations that could not complete, one row per OperationResult in Conflicts, and lets the
 * user choose for selected rows whether to ignore, try again or overwrite. Conflicts must be
 * assigned before the form loads, because the Load handler walks it to build the rows. Rows are
 * grouped by the kind of item involved: directory, file, registry key or registry value. Each
 * row's Tag holds its OperationResult, so a choice is written straight into that object's Kind.
 * The objects in the assigned list therefore carry the choices after the OK or Cancel button
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JalroRio.EvaLang;

internal class ConflictForm2 : DocumentForm
{
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.FlowLayoutPanel m_BottomPanel;
    private global::System.Windows.Forms.Button m_CancelButton;
    private global::System.Windows.Forms.Button m_OkButton;
    private global::System.Windows.Forms.ListView m_UncompletedActionView;
    private global::System.Windows.Forms.ColumnHeader Item;
    private global::System.Windows.Forms.ColumnHeader ItemPath;
    private global::System.Windows.Forms.ColumnHeader ItemError;
    private global::System.Windows.Forms.FlowLayoutPanel m_TopPanel;
    private global::System.Windows.Forms.Button m_IgnoreAllButton;
    private global::System.Windows.Forms.Button m_TryAgainAllButton;
    private global::System.Windows.Forms.Button m_OverwriteAllButton;
    private global::System.Windows.Forms.Button m_ReadMeButton;
    /// <summary>
    /// Rows keep references to the elements of this list, not copies.
    /// </summary>
    private List<OperationResult> m_Conflicts;

    public ConflictForm2()
    {
        this.InitializeComponent();
    }

    public List<OperationResult> Conflicts
    {
        get { return this.m_Conflicts; }
        set { this.m_Conflicts = value; }
    }

    /// <summary>
    /// Clears the designer's placeholder row and any earlier groups before rebuilding. This means a
    /// second load does not duplicate rows. Each row has three columns: the chosen action, the item
    /// path and the error text.
    /// </summary>
    private void HostForm_Load(object sender, EventArgs e)
    {
        this.m_UncompletedActionView.Groups.Clear();
        this.m_UncompletedActionView.Items.Clear();

        ListViewGroup DirgroupConflict = this.m_UncompletedActionView.Groups.Add(
            "DirectroyConflict" /* Name */,
            Program.Localizer.GetFormText(LangKeys.ConflictForm.GroupName_Directory) /* Header Text */
        );
        ListViewGroup FilegroupConflict = this.m_UncompletedActionView.Groups.Add(
            "FileConflict" /* Name */,
            Program.Localizer.GetFormText(LangKeys.ConflictForm.GroupName_File) /* Header Text */
        );
        ListViewGroup RegKeygroupConflict = this.m_UncompletedActionView.Groups.Add(
            "RegKeyConflict" /* Name */,
            Program.Localizer.GetFormText(LangKeys.ConflictForm.GroupName_RegKey) /* Header Text */
        );
        ListViewGroup RegValuegroupConflict = this.m_UncompletedActionView.Groups.Add(
            "RegValueConflict" /* Name */,
            Program.Localizer.GetFormText(LangKeys.ConflictForm.GroupName_RegValue) /* Header Text */
        );

        // Conflicts is read here, so it must be set before the form loads.
        foreach (var action in this.Conflicts)
        {

            ListViewItem newItem = new ListViewItem();
            newItem.Text = ConvertConflictActionFlagToString(action.Kind);

            // The types are compared exactly, so a Status of a derived or other type matches no
            // branch. Such a row gets no group and no path sub-item.
            if (action.Status.GetType() == typeof(FolderNode))
            {
                newItem.Group = DirgroupConflict;
                newItem.SubItems.Add(((FolderNode)action.Status).FormatPath(false, false, false));
            }
            else if (action.Status.GetType() == typeof(SizedNode))
            {
                newItem.Group = FilegroupConflict;
                newItem.SubItems.Add(((SizedNode)action.Status).FormatPath(false, false, false));
            }
            else if (action.Status.GetType() == typeof(RegistryKeyItem))
            {
                newItem.Group = RegKeygroupConflict;
                newItem.SubItems.Add(((RegistryKeyItem)action.Status).GetFullPath());
            }
            else if (action.Status.GetType() == typeof(RegistryValueElement))
            {
                newItem.Group = RegValuegroupConflict;
                newItem.SubItems.Add(((RegistryValueElement)action.Status).GetFullPath());
            }

            // The error is added after the path, so it lands in the third column when a path was
            // added.
            newItem.SubItems.Add(GetActionError_ErrorString(action.Error));
            // SetConflictSelectionedToAction uses this Tag to reach the OperationResult behind a
            // row.
            newItem.Tag = action;
            this.m_UncompletedActionView.Items.Add(newItem);
        }

    }
    /// <summary>
    /// Four exception types from the reinstall worker map to localized messages by exact type. Any
    /// other exception shows its own Message. For example, a FileConflictException shows the
    /// Error_FileExist text.
    /// </summary>
    private static string GetActionError_ErrorString(Exception error)
    {
        if (error.GetType() == typeof(ReinstallProjectWorker.CreateParentDirException))
            return Program.Localizer.GetFormText(LangKeys.ConflictForm.Error_CreateParentDir_Failed);
        else if (error.GetType() == typeof(ReinstallProjectWorker.FileConflictException))
            return Program.Localizer.GetFormText(LangKeys.ConflictForm.Error_FileExist);
        else if (error.GetType() == typeof(ReinstallProjectWorker.RegistryKeyCreateException))
            return Program.Localizer.GetFormText(LangKeys.ConflictForm.Error_CreateParentKey_Failed);
        else if (error.GetType() == typeof(ReinstallProjectWorker.RegistryValueExistsException))
            return Program.Localizer.GetFormText(LangKeys.ConflictForm.Error_ValueExist);
        else
            return error.Message;
    }
    /// <summary>
    /// Any value outside the four named kinds shows the ConflictAction_Error text.
    /// </summary>
    private string ConvertConflictActionFlagToString(OperationResult.ResultKind flag)
    {
        switch (flag)
        {
            case OperationResult.ResultKind.Unknown: return Program.Localizer.GetFormText(LangKeys.ConflictForm.ConflictAction_Unknown);
            case OperationResult.ResultKind.Ignore: return Program.Localizer.GetFormText(LangKeys.ConflictForm.ConflictAction_Ignore);
            case OperationResult.ResultKind.TryAgain: return Program.Localizer.GetFormText(LangKeys.ConflictForm.ConflictAction_TryAgain);
            case OperationResult.ResultKind.Overwrite: return Program.Localizer.GetFormText(LangKeys.ConflictForm.ConflictAction_Overwrite);
            default:return Program.Localizer.GetFormText(LangKeys.ConflictForm.ConflictAction_Error);
        }
    }
    /// <summary>
    /// Despite the "All" names, the three buttons change only the rows currently selected, not
    /// every row.
    /// </summary>
    private void m_IgnoreButtonAll_Click(object sender, EventArgs e)
    {
        SetConflictSelectionedToAction(OperationResult.ResultKind.Ignore);
    }
    private void m_TryAgainButtonAll_Click(object sender, EventArgs e)
    {
        SetConflictSelectionedToAction(OperationResult.ResultKind.TryAgain);
    }
    private void m_OverwriteAllButton_Click(object sender, EventArgs e)
    {
        SetConflictSelectionedToAction(OperationResult.ResultKind.Overwrite);
    }

    /// <summary>
    /// Sets the model's Kind and the row's first-column text together, so the list always shows the
    /// action that will be used. If no rows are selected, nothing changes.
    /// </summary>
    private void SetConflictSelectionedToAction(OperationResult.ResultKind flag)
    {
        foreach (ListViewItem item in this.m_UncompletedActionView.SelectedItems)
        {
            ((OperationResult)(item.Tag)).Kind = flag;
            item.Text = ConvertConflictActionFlagToString(flag);
        }
    }

    private void m_ReadMeButton_Click(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The blank item added here is only a designer placeholder, and HostForm_Load removes it.
    /// </summary>
    private void InitializeComponent()
    {
        string[] listViewItem2_SubItems = new string[] {
    "",
    "",
    "",
    ""};
        System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(listViewItem2_SubItems, -1);
        this.m_BottomPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_CancelButton = new System.Windows.Forms.Button();
        this.m_OkButton = new System.Windows.Forms.Button();
        this.m_UncompletedActionView = new System.Windows.Forms.ListView();
        this.Item = new System.Windows.Forms.ColumnHeader();
        this.ItemPath = new System.Windows.Forms.ColumnHeader();
        this.ItemError = new System.Windows.Forms.ColumnHeader();
        this.m_TopPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.m_IgnoreAllButton = new System.Windows.Forms.Button();
        this.m_TryAgainAllButton = new System.Windows.Forms.Button();
        this.m_OverwriteAllButton = new System.Windows.Forms.Button();
        this.m_ReadMeButton = new System.Windows.Forms.Button();
        this.m_BottomPanel.SuspendLayout();
        this.m_TopPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_BottomPanel
        // 
        this.m_BottomPanel.AutoSize = true;
        this.m_BottomPanel.Controls.Add(this.m_CancelButton);
        this.m_BottomPanel.Controls.Add(this.m_OkButton);
        this.m_BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.m_BottomPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.m_BottomPanel.Location = new System.Drawing.Point(0, 425);
        this.m_BottomPanel.Name = "m_BottomPanel";
        this.m_BottomPanel.Size = new System.Drawing.Size(712, 29);
        this.m_BottomPanel.TabIndex = 9;
        // 
        // m_CancelButton
        // 
        this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.m_CancelButton.Location = new System.Drawing.Point(634, 3);
        this.m_CancelButton.Name = "m_CancelButton";
        this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
        this.m_CancelButton.TabIndex = 7;
        this.m_CancelButton.Text = "Cancel";
        this.m_CancelButton.UseVisualStyleBackColor = true;
        // 
        // m_OkButton
        // 
        this.m_OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.m_OkButton.Location = new System.Drawing.Point(553, 3);
        this.m_OkButton.Name = "m_OkButton";
        this.m_OkButton.Size = new System.Drawing.Size(75, 23);
        this.m_OkButton.TabIndex = 7;
        this.m_OkButton.Text = "Ok";
        this.m_OkButton.UseVisualStyleBackColor = true;
        // 
        // m_UncompletedActionView
        // 
        this.m_UncompletedActionView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
    | System.Windows.Forms.AnchorStyles.Left) 
    | System.Windows.Forms.AnchorStyles.Right)));
        this.m_UncompletedActionView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
    this.Item,
    this.ItemPath,
    this.ItemError});
        this.m_UncompletedActionView.FullRowSelect = true;
        listViewItem2.StateImageIndex = 0;
        this.m_UncompletedActionView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
    listViewItem2});
        this.m_UncompletedActionView.Location = new System.Drawing.Point(0, 33);
        this.m_UncompletedActionView.Name = "m_UncompletedActionView";
        this.m_UncompletedActionView.Size = new System.Drawing.Size(709, 389);
        this.m_UncompletedActionView.TabIndex = 10;
        this.m_UncompletedActionView.UseCompatibleStateImageBehavior = false;
        this.m_UncompletedActionView.View = System.Windows.Forms.View.Details;
        // 
        // Item
        // 
        this.Item.Text = "Item";
        this.Item.Width = 100;
        // 
        // ItemPath
        // 
        this.ItemPath.Text = "Item";
        this.ItemPath.Width = 300;
        // 
        // ItemError
        // 
        this.ItemError.Text = "Error";
        this.ItemError.Width = 300;
        // 
        // m_TopPanel
        // 
        this.m_TopPanel.Controls.Add(this.m_IgnoreAllButton);
        this.m_TopPanel.Controls.Add(this.m_TryAgainAllButton);
        this.m_TopPanel.Controls.Add(this.m_OverwriteAllButton);
        this.m_TopPanel.Controls.Add(this.m_ReadMeButton);
        this.m_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_TopPanel.Location = new System.Drawing.Point(0, 0);
        this.m_TopPanel.Name = "m_TopPanel";
        this.m_TopPanel.Size = new System.Drawing.Size(712, 29);
        this.m_TopPanel.TabIndex = 11;
        // 
        // m_IgnoreAllButton
        // 
        this.m_IgnoreAllButton.Location = new System.Drawing.Point(3, 3);
        this.m_IgnoreAllButton.Name = "m_IgnoreAllButton";
        this.m_IgnoreAllButton.Size = new System.Drawing.Size(75, 23);
        this.m_IgnoreAllButton.TabIndex = 0;
        this.m_IgnoreAllButton.Text = "Ignore";
        this.m_IgnoreAllButton.UseVisualStyleBackColor = true;
        this.m_IgnoreAllButton.Click += new System.EventHandler(this.m_IgnoreButtonAll_Click);
        // 
        // m_TryAgainAllButton
        // 
        this.m_TryAgainAllButton.Location = new System.Drawing.Point(84, 3);
        this.m_TryAgainAllButton.Name = "m_TryAgainAllButton";
        this.m_TryAgainAllButton.Size = new System.Drawing.Size(120, 23);
        this.m_TryAgainAllButton.TabIndex = 0;
        this.m_TryAgainAllButton.Text = "Try again";
        this.m_TryAgainAllButton.UseVisualStyleBackColor = true;
        this.m_TryAgainAllButton.Click += new System.EventHandler(this.m_TryAgainButtonAll_Click);
        // 
        // m_OverwriteAllButton
        // 
        this.m_OverwriteAllButton.Location = new System.Drawing.Point(210, 3);
        this.m_OverwriteAllButton.Name = "m_OverwriteAllButton";
        this.m_OverwriteAllButton.Size = new System.Drawing.Size(100, 23);
        this.m_OverwriteAllButton.TabIndex = 0;
        this.m_OverwriteAllButton.Text = "Overwrite";
        this.m_OverwriteAllButton.UseVisualStyleBackColor = true;
        this.m_OverwriteAllButton.Click += new System.EventHandler(this.m_OverwriteAllButton_Click);
        // 
        // m_ReadMeButton
        // 
        this.m_ReadMeButton.Enabled = false;
        this.m_ReadMeButton.Location = new System.Drawing.Point(316, 3);
        this.m_ReadMeButton.Name = "m_ReadMeButton";
        this.m_ReadMeButton.Size = new System.Drawing.Size(100, 23);
        this.m_ReadMeButton.TabIndex = 0;
        this.m_ReadMeButton.Text = "Show details";
        this.m_ReadMeButton.UseVisualStyleBackColor = true;
        this.m_ReadMeButton.Visible = false;
        this.m_ReadMeButton.Click += new System.EventHandler(this.m_ReadMeButton_Click);
        // 
        // ConflictForm2
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(712, 454);
        this.Controls.Add(this.m_TopPanel);
        this.Controls.Add(this.m_UncompletedActionView);
        this.Controls.Add(this.m_BottomPanel);
        this.Name = "ConflictForm";
        this.Text = "ConflictForm";
        this.Load += new System.EventHandler(this.HostForm_Load);
        this.m_BottomPanel.ResumeLayout(false);
        this.m_TopPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    /// <summary>
    /// Replaces the designer's default English texts, including the column headers, with localized
    /// strings.
    /// </summary>
    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.ConflictForm_Title);
        this.m_OkButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_ok);
        this.m_CancelButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_cancel);
        Item.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.col_Action);
        ItemPath.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.col_Path);
        ItemError.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.col_Error);
        this.m_IgnoreAllButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_Ignore);
        this.m_TryAgainAllButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_TryAgain);
        this.m_OverwriteAllButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_Overwrite);
        this.m_ReadMeButton.Text = Program.Localizer.GetFormText(LangKeys.Worker_ReInstallProjectOperator.btn_ShowDetails);
    }
}
