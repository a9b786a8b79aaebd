using System;
using System.Windows.Forms;

internal class SandboxSettingsControl : BaseControl
{
    private bool preventEvents_cb_makePortable;
    private System.ComponentModel.IContainer components = null;
    private FoldingControls.UC_foldingGroupBox SandboxSetupFoldingBox;
    private System.Windows.Forms.TableLayoutPanel sandboxSetup_TableLayoutPanel;
    private System.Windows.Forms.Label cbl_evasandboxPath;
    private System.Windows.Forms.Label lbl_evasandboxSubFolderHelp;
    private System.Windows.Forms.ComboBox cb_evasandboxFolder;
    private System.Windows.Forms.TextBox tb_sandboxSubFolderName;
    private System.Windows.Forms.Label lbl_pathExample;
    private System.Windows.Forms.CheckBox cb_evasandboxIsclean;
    private System.Windows.Forms.CheckBox cb_makePortable;
    private System.Windows.Forms.CheckBox cb_evasandboxisAutoClean;

    public SandboxSettingsControl()
    {
        this.InitializeComponent();
    }

    public bool ShowDescription
    {
        get => preventEvents_cb_makePortable;
        set => preventEvents_cb_makePortable = value;
    }

    /// <summary>
    /// Reports false when the folding box does not exist; setting the value is then ignored.
    /// </summary>
    public bool GroupFolded
    {
        get
        {
            if (SandboxSetupFoldingBox == null)
            {
                return false;
            }

            return SandboxSetupFoldingBox.Folded;
        }
        set
        {
            if (SandboxSetupFoldingBox != null)
            {
                SandboxSetupFoldingBox.Folded = value;
            }
        }
    }

    public override void OnContentReloaded()
    {
        UpdateSandboxState(true);
    }

    public void UpdateSandboxState(bool showAdvanced)
    {
        // Without the sandbox feature the inputs are disabled; nothing in this method enables them
        // again.
        if (!Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.UseSandbox))
        {
            cb_evasandboxFolder.Enabled = false;
            tb_sandboxSubFolderName.Enabled = false;
            cb_evasandboxIsclean.Enabled = false;
            cb_makePortable.Enabled = false;
        }

        // Cleared first so portable mode is only restored when the build-path preset is stored
        // with an empty subfolder. Each change raises cb_makePortable_CheckedChanged, which
        // enables or locks the folder controls.
        cb_makePortable.Checked = false;
        // Captured before the loop because selecting an item raises
        // cb_evasandboxFolder_SelectedIndexChanged, which overwrites this setting with the
        // preset's Location; it is written back to the text box after the loop.
        string evasandboxSubFolderName = Program.Controller.Configuration.Header.RelativePath;
        foreach (object current in cb_evasandboxFolder.Items)
        {
            if (current.GetType() != typeof(NamedValue) ||
                ((NamedValue)current).Value.GetType() != typeof(CreateRequest))
            {
                // Entries that are not a NamedValue wrapping a CreateRequest are reported and
                // skipped.
                MessageDialog.ShowInfo(StringTable.een(55913), StringTable.een(55907));
                continue;
            }

            if (((CreateRequest)((NamedValue)current).Value).Name != Program.Controller.Configuration.Header.RootPrefix)
            {
                continue;
            }

            // Raises SelectedIndexChanged, which resets the subfolder text and both folder
            // settings from this preset.
            cb_evasandboxFolder.SelectedItem = current;
            if (SandboxPresets.BuildPathPreset.Name == Program.Controller.Configuration.Header.RootPrefix &&
                string.IsNullOrEmpty(evasandboxSubFolderName))
            {
                cb_makePortable.Checked = true;
            }

            break;
        }

        tb_sandboxSubFolderName.Text = evasandboxSubFolderName;
        cb_evasandboxIsclean.Checked = Program.Controller.Configuration.BuildSettings.CleanSandbox;
        cb_evasandboxisAutoClean.Checked = Program.Controller.Configuration.BuildSettings.AutoCleanSandbox;
        // ShowDescription both shows the description and, when true, keeps the current fold state
        // instead of taking it from IsReadOnly.
        SandboxSetupFoldingBox.DescriptionLabel.Visible = preventEvents_cb_makePortable;
        if (!preventEvents_cb_makePortable)
        {
            SandboxSetupFoldingBox.Folded = Program.Controller.IsReadOnly;
        }
    }

    protected override void OnSettingsChanged()
    {
        cbl_evasandboxPath.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_SandboxPath
        );
        lbl_evasandboxSubFolderHelp.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_SandboxSubFolder
        );
        SandboxSetupFoldingBox.DescriptionLabel.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_sandbox_ext
        );
        SandboxSetupFoldingBox.ContentGroupBox.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.grp_sandbox
        );
        if (!Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.UseSandbox))
        {
            Control contentGroupBox = SandboxSetupFoldingBox.ContentGroupBox;
            // The licence note is appended after the group title has been reset, so it is added
            // only once per call.
            contentGroupBox.Text = contentGroupBox.Text + StringTable.een(38683) +
                                Program.Localizer.Translate(
                                    JalroRio.EvaLang.LangKeys.CommonText.Available_In_ComAndPro
                                );
        }

        lbl_pathExample.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_pathExample
        );
        cb_evasandboxIsclean.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.cb_ClearSandbox
        );
        cb_evasandboxisAutoClean.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.cb_AutoClearOldSandbox
        );
        cb_makePortable.Text = Program.Localizer.Translate(
            JalroRio.EvaLang.LangKeys.UC_Sandbox.cb_MakePortable
        );
        // A new ToolTip is created on each settings change.
        ToolTip toolTip = new ToolTip();
        toolTip.SetToolTip(
            cb_makePortable,
            Program.Localizer.Translate(
                JalroRio.EvaLang.LangKeys.UC_Sandbox.cb_makePortable_ToolTip
            )
        );
        toolTip = new ToolTip();
        toolTip.SetToolTip(
            cb_evasandboxisAutoClean,
            Program.Localizer.Translate(
                JalroRio.EvaLang.LangKeys.UC_Sandbox.cb_AutoClearOldSandbox_ToolTip
            )
        );
        // The list is rebuilt on every settings change so the preset names follow the current
        // language.
        LoadSandboxEntries();
    }

    public void LoadSandboxEntries()
    {
        // Read before the list is rebuilt, since selecting an entry replaces the stored subfolder
        // with the preset's Location.
        string subFolderName = Program.Controller.Configuration.Header.RelativePath;
        int previousIndex = cb_evasandboxFolder.SelectedIndex;
        cb_evasandboxFolder.Items.Clear();
        int index = 0;
        foreach (CreateRequest preset in SandboxPresets.GetPresets())
        {
            NamedValue tempItem = new NamedValue();
            // Falls back to a fixed name when no localizer exists yet.
            tempItem.Name = Program.Localizer == null
                ? StringTable.een(55817)
                : Program.Localizer.Translate(preset.Settings);
            tempItem.Value = preset;
            cb_evasandboxFolder.Items.Add(tempItem);
            // Here the preset name is matched ignoring case; UpdateSandboxState compares it
            // exactly.
            if (string.Equals(preset.Name, Program.Controller.Configuration.Header.RootPrefix, StringComparison.OrdinalIgnoreCase))
            {
                cb_evasandboxFolder.SelectedIndex = index;
                tb_sandboxSubFolderName.Text = subFolderName;
            }

            index++;
        }

        // The earlier selection is restored by position, so it stays correct only while GetPresets
        // returns the presets in the same order.
        if (previousIndex != -1)
        {
            cb_evasandboxFolder.SelectedIndex = previousIndex;
        }
    }

    private void tb_sandboxSubFolderName_TextChanged(object sender, EventArgs e)
    {
        ApplicationController.ShowInvalidCharTip(tb_sandboxSubFolderName, false);
        CreateRequest selected = null;
        try
        {
            selected = (CreateRequest)((NamedValue)cb_evasandboxFolder.SelectedItem).Value;
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(StringTable.een(55913), StringTable.een(55811), ex);
        }

        lbl_pathExample.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_pathExample) +
                               selected.Target + tb_sandboxSubFolderName.Text;
        // Stored on every keystroke, so the configuration always holds the current text.
        Program.Controller.Configuration.Header.RelativePath = tb_sandboxSubFolderName.Text;
    }

    private void cb_evasandboxIsclean_CheckedChanged(object sender, EventArgs e)
    {
        Program.Controller.Configuration.BuildSettings.CleanSandbox = cb_evasandboxIsclean.Checked;
    }

    private void cb_evasandboxFolder_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cb_evasandboxFolder.SelectedItem == null)
        {
            return;
        }

        NamedValue item = null;
        CreateRequest selected = null;
        try
        {
            item = (NamedValue)cb_evasandboxFolder.SelectedItem;
            selected = (CreateRequest)item.Value;
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(StringTable.een(55913), StringTable.een(55811), ex);
        }

        // Picking a preset discards any typed subfolder. Setting Text also raises
        // tb_sandboxSubFolderName_TextChanged, which stores the same value again.
        tb_sandboxSubFolderName.Text = selected.Location;
        lbl_pathExample.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_Sandbox.lbl_pathExample) +
                               selected.Target + tb_sandboxSubFolderName.Text;
        Program.Controller.Configuration.Header.RootPrefix = selected.Name;
        Program.Controller.Configuration.Header.RelativePath = selected.Location;
    }

    private void cb_makePortable_CheckedChanged(object sender, EventArgs e)
    {
        if (!cb_makePortable.Checked)
        {
            cb_evasandboxFolder.Enabled = true;
            tb_sandboxSubFolderName.Enabled = true;
            return;
        }

        foreach (NamedValue item in cb_evasandboxFolder.Items)
        {
            try
            {
                // Reference comparison, so only the BuildPathPreset instance itself matches, not
                // an equal copy.
                if (object.ReferenceEquals((CreateRequest)item.Value, SandboxPresets.BuildPathPreset))
                {
                    cb_evasandboxFolder.SelectedItem = item;
                    tb_sandboxSubFolderName.Text = ((CreateRequest)item.Value).Location;
                }
            }
            catch (Exception ex)
            {
                MessageDialog.ShowError(StringTable.een(55913), StringTable.een(56280), ex);
            }
        }

        // While portable is checked the folder and subfolder stay fixed to the build-path preset;
        // unchecking re-enables them.
        cb_evasandboxFolder.Enabled = false;
        tb_sandboxSubFolderName.Enabled = false;
    }

    private void cb_evasandboxisAutoClean_CheckedChanged(object sender, EventArgs e)
    {
        Program.Controller.Configuration.BuildSettings.AutoCleanSandbox = cb_evasandboxisAutoClean.Checked;
    }

    private void SandboxSetupFoldingBox_GroupBoxFoldChanged(object sender, FoldingControls.FoldEventArgs e)
    {
        // Folding the group marks the controller read-only; UpdateSandboxState restores the fold
        // from that flag.
        Program.Controller.IsReadOnly = SandboxSetupFoldingBox.Folded;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SandboxSetupFoldingBox = new FoldingControls.UC_foldingGroupBox();
        sandboxSetup_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        lbl_evasandboxSubFolderHelp = new System.Windows.Forms.Label();
        cbl_evasandboxPath = new System.Windows.Forms.Label();
        cb_evasandboxFolder = new System.Windows.Forms.ComboBox();
        tb_sandboxSubFolderName = new System.Windows.Forms.TextBox();
        lbl_pathExample = new System.Windows.Forms.Label();
        cb_evasandboxIsclean = new System.Windows.Forms.CheckBox();
        cb_makePortable = new System.Windows.Forms.CheckBox();
        cb_evasandboxisAutoClean = new System.Windows.Forms.CheckBox();
        SandboxSetupFoldingBox.ControlsContainer.SuspendLayout();
        sandboxSetup_TableLayoutPanel.SuspendLayout();
        SuspendLayout();

        SandboxSetupFoldingBox.AllowDrop = true;
        SandboxSetupFoldingBox.AutoSize = true;
        SandboxSetupFoldingBox.ContentGroupBox.AutoSize = true;
        SandboxSetupFoldingBox.ContentGroupBox.Dock = DockStyle.Fill;
        SandboxSetupFoldingBox.ContentGroupBox.Location = new System.Drawing.Point(3, 3);
        SandboxSetupFoldingBox.ContentGroupBox.Name = StringTable.een(53800);
        SandboxSetupFoldingBox.ContentGroupBox.Size = new System.Drawing.Size(548, 203);
        SandboxSetupFoldingBox.ContentGroupBox.TabIndex = 0;
        SandboxSetupFoldingBox.ContentGroupBox.TabStop = false;
        SandboxSetupFoldingBox.ContentGroupBox.Text = StringTable.een(56304);
        SandboxSetupFoldingBox.ControlsContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        SandboxSetupFoldingBox.ControlsContainer.AutoSize = true;
        SandboxSetupFoldingBox.ControlsContainer.Controls.Add(sandboxSetup_TableLayoutPanel);
        SandboxSetupFoldingBox.ControlsContainer.Location = new System.Drawing.Point(3, 43);
        SandboxSetupFoldingBox.ControlsContainer.Name = StringTable.een(54219);
        SandboxSetupFoldingBox.ControlsContainer.Size = new System.Drawing.Size(536, 138);
        SandboxSetupFoldingBox.ControlsContainer.TabIndex = 1;
        SandboxSetupFoldingBox.DescriptionLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        SandboxSetupFoldingBox.DescriptionLabel.AutoSize = true;
        SandboxSetupFoldingBox.DescriptionLabel.Cursor = Cursors.Default;
        SandboxSetupFoldingBox.DescriptionLabel.Location = new System.Drawing.Point(3, 0);
        SandboxSetupFoldingBox.DescriptionLabel.MinimumSize = new System.Drawing.Size(2, 40);
        SandboxSetupFoldingBox.DescriptionLabel.Name = StringTable.een(54265);
        SandboxSetupFoldingBox.DescriptionLabel.Size = new System.Drawing.Size(536, 40);
        SandboxSetupFoldingBox.DescriptionLabel.TabIndex = 0;
        SandboxSetupFoldingBox.DescriptionLabel.Text = StringTable.een(56296);
        SandboxSetupFoldingBox.Dock = DockStyle.Top;
        SandboxSetupFoldingBox.Location = new System.Drawing.Point(0, 0);
        SandboxSetupFoldingBox.Name = StringTable.een(56118);
        SandboxSetupFoldingBox.Size = new System.Drawing.Size(578, 209);
        SandboxSetupFoldingBox.TabIndex = 15;
        SandboxSetupFoldingBox.GroupBoxFoldChanged += new FoldingControls.GroupBoxFoldEventHaldler(SandboxSetupFoldingBox_GroupBoxFoldChanged);

        sandboxSetup_TableLayoutPanel.AutoSize = true;
        sandboxSetup_TableLayoutPanel.ColumnCount = 2;
        sandboxSetup_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        sandboxSetup_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        sandboxSetup_TableLayoutPanel.Controls.Add(lbl_evasandboxSubFolderHelp, 1, 0);
        sandboxSetup_TableLayoutPanel.Controls.Add(cbl_evasandboxPath, 0, 0);
        sandboxSetup_TableLayoutPanel.Controls.Add(cb_evasandboxFolder, 0, 1);
        sandboxSetup_TableLayoutPanel.Controls.Add(tb_sandboxSubFolderName, 1, 1);
        sandboxSetup_TableLayoutPanel.Controls.Add(lbl_pathExample, 0, 2);
        sandboxSetup_TableLayoutPanel.Controls.Add(cb_evasandboxIsclean, 0, 4);
        sandboxSetup_TableLayoutPanel.Controls.Add(cb_makePortable, 0, 3);
        sandboxSetup_TableLayoutPanel.Controls.Add(cb_evasandboxisAutoClean, 0, 5);
        sandboxSetup_TableLayoutPanel.Dock = DockStyle.Fill;
        sandboxSetup_TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        sandboxSetup_TableLayoutPanel.Name = StringTable.een(56098);
        sandboxSetup_TableLayoutPanel.RowCount = 6;
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle());
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle());
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle());
        sandboxSetup_TableLayoutPanel.RowStyles.Add(new RowStyle());
        sandboxSetup_TableLayoutPanel.Size = new System.Drawing.Size(536, 138);
        sandboxSetup_TableLayoutPanel.TabIndex = 16;

        lbl_evasandboxSubFolderHelp.AutoSize = true;
        lbl_evasandboxSubFolderHelp.Dock = DockStyle.Fill;
        lbl_evasandboxSubFolderHelp.Location = new System.Drawing.Point(194, 0);
        lbl_evasandboxSubFolderHelp.Name = StringTable.een(55518);
        lbl_evasandboxSubFolderHelp.Size = new System.Drawing.Size(339, 13);
        lbl_evasandboxSubFolderHelp.TabIndex = 5;
        lbl_evasandboxSubFolderHelp.Text = StringTable.een(55491);

        cbl_evasandboxPath.AutoSize = true;
        cbl_evasandboxPath.Dock = DockStyle.Fill;
        cbl_evasandboxPath.Location = new System.Drawing.Point(3, 0);
        cbl_evasandboxPath.Name = StringTable.een(55536);
        cbl_evasandboxPath.Size = new System.Drawing.Size(185, 13);
        cbl_evasandboxPath.TabIndex = 4;
        cbl_evasandboxPath.Text = StringTable.een(55520);

        cb_evasandboxFolder.Dock = DockStyle.Fill;
        cb_evasandboxFolder.DropDownStyle = ComboBoxStyle.DropDownList;
        cb_evasandboxFolder.FormattingEnabled = true;
        cb_evasandboxFolder.Location = new System.Drawing.Point(3, 16);
        cb_evasandboxFolder.Name = StringTable.een(55453);
        cb_evasandboxFolder.Size = new System.Drawing.Size(185, 21);
        cb_evasandboxFolder.TabIndex = 3;
        cb_evasandboxFolder.SelectedIndexChanged += new EventHandler(cb_evasandboxFolder_SelectedIndexChanged);

        tb_sandboxSubFolderName.Dock = DockStyle.Fill;
        tb_sandboxSubFolderName.Location = new System.Drawing.Point(194, 16);
        tb_sandboxSubFolderName.Name = StringTable.een(55437);
        tb_sandboxSubFolderName.Size = new System.Drawing.Size(339, 20);
        tb_sandboxSubFolderName.TabIndex = 4;
        tb_sandboxSubFolderName.TextChanged += new EventHandler(tb_sandboxSubFolderName_TextChanged);

        lbl_pathExample.AutoSize = true;
        sandboxSetup_TableLayoutPanel.SetColumnSpan(lbl_pathExample, 2);
        lbl_pathExample.Dock = DockStyle.Fill;
        lbl_pathExample.Location = new System.Drawing.Point(3, 40);
        lbl_pathExample.Name = StringTable.een(55485);
        lbl_pathExample.Size = new System.Drawing.Size(530, 26);
        lbl_pathExample.TabIndex = 6;
        lbl_pathExample.Text = StringTable.een(55469);

        cb_evasandboxIsclean.AutoSize = true;
        sandboxSetup_TableLayoutPanel.SetColumnSpan(cb_evasandboxIsclean, 2);
        cb_evasandboxIsclean.Dock = DockStyle.Left;
        cb_evasandboxIsclean.Location = new System.Drawing.Point(3, 95);
        cb_evasandboxIsclean.Name = StringTable.een(55386);
        cb_evasandboxIsclean.Size = new System.Drawing.Size(205, 17);
        cb_evasandboxIsclean.TabIndex = 5;
        cb_evasandboxIsclean.Text = StringTable.een(55370);
        cb_evasandboxIsclean.UseVisualStyleBackColor = true;
        cb_evasandboxIsclean.CheckedChanged += new EventHandler(cb_evasandboxIsclean_CheckedChanged);

        cb_makePortable.AutoSize = true;
        sandboxSetup_TableLayoutPanel.SetColumnSpan(cb_makePortable, 2);
        cb_makePortable.Dock = DockStyle.Fill;
        cb_makePortable.Location = new System.Drawing.Point(3, 69);
        cb_makePortable.Name = StringTable.een(55401);
        cb_makePortable.Size = new System.Drawing.Size(530, 20);
        cb_makePortable.TabIndex = 7;
        cb_makePortable.Text = StringTable.een(55321);
        cb_makePortable.UseVisualStyleBackColor = true;
        cb_makePortable.CheckedChanged += new EventHandler(cb_makePortable_CheckedChanged);

        cb_evasandboxisAutoClean.AutoSize = true;
        sandboxSetup_TableLayoutPanel.SetColumnSpan(cb_evasandboxisAutoClean, 2);
        cb_evasandboxisAutoClean.Dock = DockStyle.Left;
        cb_evasandboxisAutoClean.Location = new System.Drawing.Point(3, 118);
        cb_evasandboxisAutoClean.Name = StringTable.een(55301);
        cb_evasandboxisAutoClean.Size = new System.Drawing.Size(213, 17);
        cb_evasandboxisAutoClean.TabIndex = 8;
        cb_evasandboxisAutoClean.Text = StringTable.een(55340);
        cb_evasandboxisAutoClean.UseVisualStyleBackColor = true;
        cb_evasandboxisAutoClean.CheckedChanged += new EventHandler(cb_evasandboxisAutoClean_CheckedChanged);

        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(SandboxSetupFoldingBox);
        Name = StringTable.een(55751);
        Size = new System.Drawing.Size(578, 232);
        SandboxSetupFoldingBox.ControlsContainer.ResumeLayout(false);
        SandboxSetupFoldingBox.ControlsContainer.PerformLayout();
        sandboxSetup_TableLayoutPanel.ResumeLayout(false);
        sandboxSetup_TableLayoutPanel.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
