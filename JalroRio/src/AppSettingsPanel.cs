/*
 * Backs a settings panel that shows the controller's Applications table in a grid, with check
 * boxes for command-line, registry and virtual-drive registration and a file-association section.
 * UpdateControls is the central refresh: it enables sections by project state and license
 * features, copies controller flags into the check boxes and, when asked, rebinds the grid.
 * Check-box clicks and grid edits write to Program.Controller or its data set first, then call
 * UpdateControls(false) so the UI re-reads what was stored. Adding, editing and deleting entries
 * are gated by the EditApplications license feature, and fold states are read from controller
 * properties at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

internal partial class AppSettingsPanel : BaseControl {
    /// <summary>
    /// Fold states are taken from controller flags only when a localizer exists; the apps and
    /// additional-apps fold handlers below write the same flags back when the user folds them.
    /// </summary>
    public AppSettingsPanel() {
        InitializeComponent();
        if (Program.Localizer != null) {
            appsGroupBox.Folded = Program.Controller.NeedsRestart;
            additionalAppsGroupBox.Folded = Program.Controller.ShowToolbar;
            fileAssociationGroupBox.Folded = Program.Controller.ConfirmOnExit;
        }
    }

    /// <summary>
    /// Also forwarded to the status panel; UpdateControls reads it to choose the path column width
    /// and whether the description labels are shown.
    /// </summary>
    public bool DetailedView {
        get {
            return detailedView;
        }
        set {
            detailedView = value;
            statusPanel.DetailedView = value;
        }
    }

    /// <summary>
    /// Reads only the apps box's visibility, but the setter shows or hides both the apps box and
    /// the additional-apps box.
    /// </summary>
    public bool AppsSectionVisible {
        get {
            return appsGroupBox.Visible;
        }
        set {
            appsGroupBox.Visible = value;
            additionalAppsGroupBox.Visible = value;
            // Row 0 of the main table holds the apps box. When it is visible, the row takes 100
            // percent of the remaining height; when hidden, it switches to AutoSize so it
            // collapses instead of reserving space.
            if (Program.Localizer != null && mainTableLayoutPanel.RowCount > 0) {
                if (appsGroupBox.Visible) {
                    mainTableLayoutPanel.RowStyles[0].SizeType = SizeType.Percent;
                    mainTableLayoutPanel.RowStyles[0].Height = 100f;
                } else {
                    mainTableLayoutPanel.RowStyles[0].SizeType = SizeType.AutoSize;
                }
            }
        }
    }

    public bool AdditionalAppsVisible {
        get {
            return additionalAppsGroupBox.Visible;
        }
        set {
            additionalAppsGroupBox.Visible = value;
        }
    }

    public bool StatusVisible {
        get {
            return statusPanel.Visible;
        }
        set {
            statusPanel.Visible = value;
        }
    }

    public bool FileAssociationVisible {
        get {
            return fileAssociationGroupBox.Visible;
        }
        set {
            // A missing FileAssociation license wins over the requested value, so setting true
            // still hides the section. The check is skipped in design mode.
            if (!DesignMode && !Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.FileAssociation)) {
                fileAssociationGroupBox.Visible = false;
                return;
            }
            fileAssociationGroupBox.Visible = value;
        }
    }

    /// <summary>
    /// Reports false and ignores writes while the group box field is null; the two fold properties
    /// below follow the same rule.
    /// </summary>
    public bool AppsFolded {
        get {
            if (appsGroupBox == null) {
                return false;
            }
            return appsGroupBox.Folded;
        }
        set {
            if (appsGroupBox != null) {
                appsGroupBox.Folded = value;
            }
        }
    }

    public bool AdditionalAppsFolded {
        get {
            if (additionalAppsGroupBox == null) {
                return false;
            }
            return additionalAppsGroupBox.Folded;
        }
        set {
            if (additionalAppsGroupBox != null) {
                additionalAppsGroupBox.Folded = value;
            }
        }
    }

    public bool FileAssociationFolded {
        get {
            if (fileAssociationGroupBox == null) {
                return false;
            }
            return fileAssociationGroupBox.Folded;
        }
        set {
            if (fileAssociationGroupBox != null) {
                fileAssociationGroupBox.Folded = value;
            }
        }
    }

    /// <summary>
    /// Any content reload rebinds the grid, because it passes reloadData as true.
    /// </summary>
    public override void OnContentReloaded() {
        UpdateControls(true);
    }

    /// <summary>
    /// A project state that is not listed leaves the Enabled state of both group boxes as it was.
    /// </summary>
    public void UpdateControls(bool reloadData) {
        switch (Program.Controller.CurrentProjectState) {
            case ApplicationController.ProjectState.None:
            case ApplicationController.ProjectState.Closed:
                appsGroupBox.Enabled = false;
                additionalAppsGroupBox.Enabled = false;
                break;
            case ApplicationController.ProjectState.Opened:
            case ApplicationController.ProjectState.Created:
                appsGroupBox.Enabled = true;
                additionalAppsGroupBox.Enabled = true;
                break;
        }
        commandLinePanel.Enabled = Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.AdditionalApplications);
        registryPanel.Enabled = Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.AdditionalApplications);
        explorerPanel.Enabled = Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.VirtualDrive);
        // The check boxes are always overwritten from the controller, so they show the stored
        // value rather than whatever the last click produced.
        commandLineCheckBox.Checked = Program.Controller.RegisteredInSystemFolder;
        registryCheckBox.Checked = Program.Controller.RegisteredInEnvironmentPath;
        explorerCheckBox.Checked = Program.Controller.RegisteredInCurrentFolder;
        // Rebinding happens only on reloadData. The path column is 200 wide in detailed view (room
        // for the other columns) and 500 otherwise.
        if (reloadData) {
            applicationsBindingSource.DataSource = Program.Controller.DataSet.Applications;
            pathColumn.Width = DetailedView ? 200 : 500;
        }
        appsGroupBox.DescriptionLabel.Visible = DetailedView;
        additionalAppsGroupBox.DescriptionLabel.Visible = DetailedView;
        if (!DesignMode && !Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.FileAssociation)) {
            fileAssociationGroupBox.Visible = false;
        }
        statusPanel.ReloadContent();
    }

    protected override void OnSettingsChanged() {
        appsGroupBox.ContentGroupBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.grp_chooseApp);
        appsGroupBox.DescriptionLabel.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.lbl_chooseApp_ext);
        deselectAllButton.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.btn_selectAll);
        editButton.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.btn_editEntry);
        additionalAppsGroupBox.ContentGroupBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.grp_additionalApps);
        // The suffix is appended with +=, which stays correct only because the line above
        // reassigns the base text on every call; otherwise repeated settings changes would stack
        // suffixes. The explorer text below relies on the same order.
        if (!Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.AdditionalApplications)) {
            additionalAppsGroupBox.ContentGroupBox.Text += StringTable.een(38683) + Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CommonText.Available_In_ComAndPro);
        }
        additionalAppsGroupBox.DescriptionLabel.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.lbl_additionalApps_ext);
        commandLineCheckBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.cb_add_cmd);
        registryCheckBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.cb_add_registry);
        explorerCheckBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.cb_add_VelreVex);
        if (!Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.VirtualDrive)) {
            explorerCheckBox.Text += Environment.NewLine + Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CommonText.Available_In_Com);
        }
        fileAssociationGroupBox.ContentGroupBox.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FileAssociation_Form.ContentGroupBox);
        fileAssociationGroupBox.DescriptionLabel.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FileAssociation_Form.lbl_FileAssociation);
        nameColumn.HeaderText = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.col_AppName);
        pathColumn.HeaderText = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.col_AppPath);
        commandColumn.HeaderText = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.col_AppCmd);
        workDirColumn.HeaderText = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.col_WorkDir);
        addEntryButton.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.btn_addEntry);
        editMenuItem.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.tsm_editItem);
        deleteMenuItem.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.tsm_delete);
        addNewMenuItem.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.CreateSettings.tsm_addNew);
    }

    /// <summary>
    /// With the feature missing, this shows FreeVersionForm modally and returns false after it
    /// closes, so callers just return.
    /// </summary>
    private bool CheckEditingAllowed() {
        if (Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.EditApplications)) {
            return true;
        }
        FreeVersionForm form = new FreeVersionForm();
        form.ShowDialog();
        return false;
    }

    private void AddNewEntry() {
        if (!CheckEditingAllowed()) {
            return;
        }
        AppEntryForm form = new AppEntryForm();
        form.ShowDialog();
        // The file-association panel is reloaded after the dialog closes, so file types from a
        // newly added application can appear there.
        fileAssociationPanel.ReloadContent();
    }

    private void EditSelectedEntry() {
        if (!CheckEditingAllowed()) {
            return;
        }
        if (appsGrid.SelectedRows == null || appsGrid.SelectedRows.Count == 0) {
            return;
        }
        // The grid is bound through a BindingSource to a DataTable, so each bound item is a
        // DataRowView. Only the first selected row is edited, even if several are selected.
        DataRow row = ((DataRowView)appsGrid.SelectedRows[0].DataBoundItem).Row;
        AppEntryForm form = new AppEntryForm((JalroRio.EvaDataSet.ApplicationsRow)row);
        form.ShowDialog();
    }

    private void DeleteSelectedEntries() {
        if (!CheckEditingAllowed()) {
            return;
        }
        if (appsGrid.SelectedRows == null || appsGrid.SelectedRows.Count == 0) {
            return;
        }
        // Rows are copied out first because removing them from the table changes the grid's
        // SelectedRows while it is being enumerated.
        List<DataRow> rows = new List<DataRow>();
        foreach (DataGridViewRow gridRow in appsGrid.SelectedRows) {
            rows.Add(((DataRowView)gridRow.DataBoundItem).Row);
        }
        foreach (DataRow row in rows) {
            Program.Controller.DataSet.Applications.Rows.Remove(row);
        }
    }

    private void CommandLineCheckBox_Click(object sender, EventArgs e) {
        Program.Controller.RegisteredInSystemFolder = commandLineCheckBox.Checked;
        // UpdateControls(false) refreshes enablement and check marks without rebinding the grid.
        UpdateControls(false);
    }

    private void RegistryCheckBox_Click(object sender, EventArgs e) {
        Program.Controller.RegisteredInEnvironmentPath = registryCheckBox.Checked;
        UpdateControls(false);
    }

    private void ExplorerCheckBox_Click(object sender, EventArgs e) {
        Program.Controller.RegisteredInCurrentFolder = explorerCheckBox.Checked;
        UpdateControls(false);
    }

    /// <summary>
    /// A check-box cell stays dirty until focus leaves it. Committing here makes CellValueChanged
    /// fire on the click itself, so the Active flag is saved at once.
    /// </summary>
    private void AppsGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
        if (appsGrid.IsCurrentCellDirty) {
            appsGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
    }

    private void AppsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
        // The scroll position is saved because AcceptChanges and UpdateControls can make the grid
        // scroll; it is restored below.
        int firstDisplayedRow = appsGrid.FirstDisplayedScrollingRowIndex;
        if (appsGrid.Columns[e.ColumnIndex].Name == "cbActive") {
            DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)appsGrid.Rows[e.RowIndex].Cells["cbActive"];
            // The hidden TextColumn5 column is bound to Id. Its value is used to build a Select
            // filter on the Rowkey column, which finds the matching ApplicationsRow even when the
            // grid is sorted.
            int rowkey = (int)appsGrid.Rows[e.RowIndex].Cells["TextColumn5"].Value;
            JalroRio.EvaDataSet.ApplicationsRow[] rows = (JalroRio.EvaDataSet.ApplicationsRow[])Program.Controller.DataSet.Applications.Select(Program.Controller.DataSet.Applications.RowkeyColumn.ColumnName + StringTable.een(53346) + rowkey.ToString());
            if (rows.Length > 0) {
                rows[0].Active = (bool)cell.Value;
                // AcceptChanges commits the whole data set, not only this row.
                Program.Controller.DataSet.AcceptChanges();
                UpdateControls(false);
            }
        }
        // The saved index is restored only if it is still a valid row, since the row count may
        // have changed. For example, a saved index of 12 is skipped when only 10 rows remain.
        if (firstDisplayedRow >= 0 && firstDisplayedRow < appsGrid.Rows.Count) {
            appsGrid.FirstDisplayedScrollingRowIndex = firstDisplayedRow;
        }
        fileAssociationPanel.ReloadContent();
    }

    private void DeselectAllButton_Click(object sender, EventArgs e) {
        // The toggle state lives in the button's Tag. The first click finds Tag null, treats it as
        // false and flips it to true, so it activates every unlocked row; the second click
        // deactivates them, and so on. Locked rows are never changed.
        bool selectAll = deselectAllButton.Tag == null ? false : (bool)deselectAllButton.Tag;
        selectAll = !selectAll;
        deselectAllButton.Tag = selectAll;
        foreach (JalroRio.EvaDataSet.ApplicationsRow row in Program.Controller.DataSet.Applications.Rows) {
            if (row.Locked) {
                continue;
            }
            row.Active = selectAll;
        }
    }

    private void AddEntryButton_Click(object sender, EventArgs e) {
        AddNewEntry();
    }

    private void EditMenuItem_Click(object sender, EventArgs e) {
        EditSelectedEntry();
    }

    private void AppsGrid_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
        EditSelectedEntry();
    }

    private void EditButton_Click(object sender, EventArgs e) {
        EditSelectedEntry();
    }

    private void DeleteMenuItem_Click(object sender, EventArgs e) {
        DeleteSelectedEntries();
    }

    /// <summary>
    /// Persists the apps box's fold state in the controller's NeedsRestart flag, the same flag the
    /// constructor reads it from.
    /// </summary>
    private void AppsGroupBox_FoldChanged(object sender, FoldingControls.FoldEventArgs e) {
        Program.Controller.NeedsRestart = appsGroupBox.Folded;
    }

    /// <summary>
    /// Persists the additional-apps fold state in ShowToolbar, which the constructor reads back on
    /// the next construction.
    /// </summary>
    private void AdditionalAppsGroupBox_FoldChanged(object sender, FoldingControls.FoldEventArgs e) {
        Program.Controller.ShowToolbar = additionalAppsGroupBox.Folded;
    }
}
