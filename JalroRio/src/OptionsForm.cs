using System;
using System.Drawing;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Program options: language, colour theme, version check, upload consent, auto-save of project
/// and prescan, welcome screen and the proxy. The values are written to the settings and saved
/// only when the dialog closes with OK.
/// </summary>
internal class OptionsForm : DocumentForm
{
    /// <summary>
    /// Combo box entry that shows its text and carries the value behind it.
    /// </summary>
    public class ComboItem
    {
        private string text;
        private object value;

        public ComboItem(string text, object value)
        {
            this.text = text;
            this.value = value;
        }

        public object Value
        {
            get { return this.value; }
        }

        public override string ToString()
        {
            return this.text;
        }
    }

    private System.ComponentModel.IContainer components = null;
    private TableLayoutPanel pnl_Settings;
    private Label lbl_Language;
    private ComboBox cbx_Language;
    private Label lbl_ColorTheme;
    private ComboBox cbx_ColorTheme;
    private CheckBox chk_VersionCheck;
    private CheckBox chk_UploadBuildData;
    private CheckBox chk_AutoSaveProject;
    private CheckBox chk_AutoSavePrescan;
    private CheckBox chk_WelcomeScreen;
    private Button btn_ProxySettings;
    private FlowLayoutPanel pnl_Buttons;
    private Button btn_Ok;
    private Button btn_Cancel;
    private ToolTip toolTip;

    public OptionsForm()
    {
        InitializeComponent();

        foreach (LocalizationStore.RegionKind region in Enum.GetValues(typeof(LocalizationStore.RegionKind)))
        {
            cbx_Language.Items.Add(new ComboItem(region.ToString(), region));
        }
        // The same two entries as the welcome screen's theme box.
        cbx_ColorTheme.Items.Add(new ComboItem(StringTable.Get(39178), ApplicationController.LanguageOption.German));
        cbx_ColorTheme.Items.Add(new ComboItem(StringTable.Get(39169), ApplicationController.LanguageOption.English));

        LoadSettings();
    }

    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(LangKeys.Options.Options_Form);
        this.lbl_Language.Text = Program.Localizer.Translate(LangKeys.Options.lbl_language);
        this.lbl_ColorTheme.Text = Program.Localizer.Translate(LangKeys.Options.lbl_colorTheme);
        this.chk_VersionCheck.Text = Program.Localizer.Translate(LangKeys.Options.lbl_versionCheck);
        this.chk_UploadBuildData.Text = Program.Localizer.Translate(LangKeys.Options.lbl_uploadBuildData);
        this.toolTip.SetToolTip(this.chk_UploadBuildData, Program.Localizer.Translate(LangKeys.Options.lbl_uploadBuildData_ToolTip));
        this.chk_AutoSaveProject.Text = Program.Localizer.Translate(LangKeys.Options.lbl_autoSaveProject);
        this.chk_AutoSavePrescan.Text = Program.Localizer.Translate(LangKeys.Options.lbl_autoSavePrescan);
        this.chk_WelcomeScreen.Text = Program.Localizer.Translate(LangKeys.Options.lbl_welcome_screen);
        this.btn_ProxySettings.Text = Program.Localizer.Translate(LangKeys.Options.btn_Proxy_Settings);
        this.btn_Ok.Text = Program.Localizer.Translate(LangKeys.Options.btn_ok);
        this.btn_Cancel.Text = Program.Localizer.Translate(LangKeys.Options.btn_cancel);
    }

    private static void SelectValue(ComboBox box, object value)
    {
        foreach (ComboItem item in box.Items)
        {
            if (item.Value.Equals(value))
            {
                box.SelectedItem = item;
                return;
            }
        }
    }

    /// <summary>
    /// Copies the stored settings into the controls.
    /// </summary>
    private void LoadSettings()
    {
        SelectValue(cbx_Language, Program.Localizer.Region);
        SelectValue(cbx_ColorTheme, Program.Controller.Language);
        chk_VersionCheck.Checked = Program.Settings.SearchForUpdates;
        chk_UploadBuildData.Checked = Program.Settings.UploadBuildData;
        chk_AutoSaveProject.Checked = Program.Settings.CheckAutoSaveProject;
        chk_AutoSavePrescan.Checked = Program.Settings.CheckAutoSavePrescan;
        chk_WelcomeScreen.Checked = !Program.Settings.NoWelcomeScreen;
    }

    /// <summary>
    /// Writes the controls into the settings and saves them. The language is set only when it
    /// changed, because setting it re-translates every open view.
    /// </summary>
    private void SaveSettings()
    {
        Program.Settings.SearchForUpdates = chk_VersionCheck.Checked;
        Program.Settings.UploadBuildData = chk_UploadBuildData.Checked;
        Program.Settings.CheckAutoSaveProject = chk_AutoSaveProject.Checked;
        Program.Settings.CheckAutoSavePrescan = chk_AutoSavePrescan.Checked;
        Program.Settings.NoWelcomeScreen = !chk_WelcomeScreen.Checked;
        if (cbx_ColorTheme.SelectedItem != null)
        {
            Program.Controller.Language = (ApplicationController.LanguageOption)((ComboItem)cbx_ColorTheme.SelectedItem).Value;
        }
        if (cbx_Language.SelectedItem != null)
        {
            LocalizationStore.RegionKind region = (LocalizationStore.RegionKind)((ComboItem)cbx_Language.SelectedItem).Value;
            if (region != Program.Localizer.Region)
            {
                Program.Localizer.Region = region;
            }
        }
        JalroRio.Properties.Settings.Instance.Save();
    }

    private void btn_Ok_Click(object sender, EventArgs e)
    {
        SaveSettings();
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void btn_ProxySettings_Click(object sender, EventArgs e)
    {
        ProxySettingsForm proxyForm = new ProxySettingsForm();
        proxyForm.ShowDialog(this);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.pnl_Settings = new TableLayoutPanel();
        this.lbl_Language = new Label();
        this.cbx_Language = new ComboBox();
        this.lbl_ColorTheme = new Label();
        this.cbx_ColorTheme = new ComboBox();
        this.chk_VersionCheck = new CheckBox();
        this.chk_UploadBuildData = new CheckBox();
        this.chk_AutoSaveProject = new CheckBox();
        this.chk_AutoSavePrescan = new CheckBox();
        this.chk_WelcomeScreen = new CheckBox();
        this.btn_ProxySettings = new Button();
        this.pnl_Buttons = new FlowLayoutPanel();
        this.btn_Ok = new Button();
        this.btn_Cancel = new Button();
        this.toolTip = new ToolTip(this.components);
        this.pnl_Settings.SuspendLayout();
        this.pnl_Buttons.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnl_Settings
        // 
        this.pnl_Settings.ColumnCount = 2;
        this.pnl_Settings.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
        this.pnl_Settings.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.pnl_Settings.Dock = DockStyle.Fill;
        this.pnl_Settings.Name = "pnl_Settings";
        this.pnl_Settings.RowCount = 8;
        for (int i = 0; i < 8; i++)
        {
            this.pnl_Settings.RowStyles.Add(new RowStyle(SizeType.AutoSize));
        }
        this.lbl_Language.Anchor = AnchorStyles.Left;
        this.lbl_Language.AutoSize = true;
        this.lbl_Language.Name = "lbl_Language";
        this.cbx_Language.Dock = DockStyle.Fill;
        this.cbx_Language.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbx_Language.Name = "cbx_Language";
        this.lbl_ColorTheme.Anchor = AnchorStyles.Left;
        this.lbl_ColorTheme.AutoSize = true;
        this.lbl_ColorTheme.Name = "lbl_ColorTheme";
        this.cbx_ColorTheme.Dock = DockStyle.Fill;
        this.cbx_ColorTheme.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbx_ColorTheme.Name = "cbx_ColorTheme";
        CheckBox[] checks = new CheckBox[] { this.chk_VersionCheck, this.chk_UploadBuildData, this.chk_AutoSaveProject, this.chk_AutoSavePrescan, this.chk_WelcomeScreen };
        this.chk_VersionCheck.Name = "chk_VersionCheck";
        this.chk_UploadBuildData.Name = "chk_UploadBuildData";
        this.chk_AutoSaveProject.Name = "chk_AutoSaveProject";
        this.chk_AutoSavePrescan.Name = "chk_AutoSavePrescan";
        this.chk_WelcomeScreen.Name = "chk_WelcomeScreen";
        this.pnl_Settings.Controls.Add(this.lbl_Language, 0, 0);
        this.pnl_Settings.Controls.Add(this.cbx_Language, 1, 0);
        this.pnl_Settings.Controls.Add(this.lbl_ColorTheme, 0, 1);
        this.pnl_Settings.Controls.Add(this.cbx_ColorTheme, 1, 1);
        for (int i = 0; i < checks.Length; i++)
        {
            checks[i].AutoSize = true;
            this.pnl_Settings.Controls.Add(checks[i], 0, i + 2);
            this.pnl_Settings.SetColumnSpan(checks[i], 2);
        }
        this.btn_ProxySettings.AutoSize = true;
        this.btn_ProxySettings.Name = "btn_ProxySettings";
        this.btn_ProxySettings.Click += new EventHandler(this.btn_ProxySettings_Click);
        this.pnl_Settings.Controls.Add(this.btn_ProxySettings, 0, 7);
        this.pnl_Settings.SetColumnSpan(this.btn_ProxySettings, 2);
        // 
        // pnl_Buttons
        // 
        this.pnl_Buttons.AutoSize = true;
        this.pnl_Buttons.Controls.Add(this.btn_Cancel);
        this.pnl_Buttons.Controls.Add(this.btn_Ok);
        this.pnl_Buttons.Dock = DockStyle.Bottom;
        this.pnl_Buttons.FlowDirection = FlowDirection.RightToLeft;
        this.pnl_Buttons.Name = "pnl_Buttons";
        this.btn_Ok.Name = "btn_Ok";
        this.btn_Ok.Size = new Size(75, 23);
        this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
        this.btn_Cancel.DialogResult = DialogResult.Cancel;
        this.btn_Cancel.Name = "btn_Cancel";
        this.btn_Cancel.Size = new Size(75, 23);
        // 
        // OptionsForm
        // 
        this.AcceptButton = this.btn_Ok;
        this.CancelButton = this.btn_Cancel;
        this.ClientSize = new Size(400, 290);
        this.Controls.Add(this.pnl_Settings);
        this.Controls.Add(this.pnl_Buttons);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "OptionsForm";
        this.Padding = new Padding(5);
        this.StartPosition = FormStartPosition.CenterParent;
        this.pnl_Settings.ResumeLayout(false);
        this.pnl_Settings.PerformLayout();
        this.pnl_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
