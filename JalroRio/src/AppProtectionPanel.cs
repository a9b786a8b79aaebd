using System;
using System.Drawing;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Application protection: whether the built package may be read back, and whether reading it asks
/// for a password. The password is entered in PasswordQueryForm2 and kept encrypted. The values are
/// payload elements of the profile tree, which the project save writes with the rest of the profile.
/// </summary>
internal class AppProtectionPanel : BaseControl
{
    private System.ComponentModel.IContainer components = null;
    private GroupBox grp_AppReadable;
    private FlowLayoutPanel pnl_Options;
    private CheckBox chk_AppIsReadable;
    private CheckBox chk_PromtPassword;
    private Label lbl_ReadPassword;
    private ToolTip toolTip;

    /// <summary>Set while the boxes are filled, so their events write nothing back.</summary>
    private bool isLoading;

    public AppProtectionPanel()
    {
        InitializeComponent();
    }

    protected override void OnSettingsChanged()
    {
        this.grp_AppReadable.Text = Program.Localizer.Translate(LangKeys.UC_AppProtection.grp_AppReadable);
        this.chk_AppIsReadable.Text = Program.Localizer.Translate(LangKeys.UC_AppProtection.chk_AppIsReadable);
        this.chk_PromtPassword.Text = Program.Localizer.Translate(LangKeys.UC_AppProtection.chk_PromtPassword);
        this.lbl_ReadPassword.Text = Program.Localizer.Translate(LangKeys.UC_AppProtection.lbl_ReadPassword);
        this.toolTip.SetToolTip(this.chk_PromtPassword, Program.Localizer.Translate(LangKeys.UC_AppProtection.tt_ShowPasswordSwitch));
    }

    public override void OnContentReloaded()
    {
        this.isLoading = true;
        this.chk_AppIsReadable.Checked = GetValue(LangKeys.UC_AppProtection.chk_AppIsReadable) == Boolean.TrueString;
        this.chk_PromtPassword.Checked = !String.IsNullOrEmpty(GetValue(LangKeys.UC_AppProtection.lbl_ReadPassword));
        this.isLoading = false;
        UpdateControls();
    }

    private static string GetValue(LangKeys.UC_AppProtection key)
    {
        BinaryPayloadElement element = (BinaryPayloadElement)Program.Controller.Profile.FindByPath(typeof(LangKeys.UC_AppProtection).Name, key.ToString(), typeof(BinaryPayloadElement));
        return (element == null) ? String.Empty : element.ContentText();
    }

    private static void SetValue(LangKeys.UC_AppProtection key, string value)
    {
        Program.Controller.Profile.AddItem2(typeof(LangKeys.UC_AppProtection).Name).AddGroup(key.ToString()).Payload = value;
        Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Modified;
    }

    /// <summary>
    /// The password switch only applies to a readable package.
    /// </summary>
    private void UpdateControls()
    {
        this.chk_PromtPassword.Enabled = this.chk_AppIsReadable.Checked;
        this.lbl_ReadPassword.Enabled = this.chk_AppIsReadable.Checked && this.chk_PromtPassword.Checked;
    }

    private void chk_AppIsReadable_CheckedChanged(object sender, EventArgs e)
    {
        if (!this.isLoading)
        {
            SetValue(LangKeys.UC_AppProtection.chk_AppIsReadable, this.chk_AppIsReadable.Checked.ToString());
        }
        UpdateControls();
    }

    /// <summary>
    /// Switching the password on asks for it; cancelling or an empty password leaves the switch off.
    /// Switching it off drops the stored password.
    /// </summary>
    private void chk_PromtPassword_CheckedChanged(object sender, EventArgs e)
    {
        if (this.isLoading)
        {
            return;
        }
        if (this.chk_PromtPassword.Checked)
        {
            PasswordQueryForm2 passwordForm = new PasswordQueryForm2();
            if (passwordForm.ShowDialog() != DialogResult.OK || String.IsNullOrEmpty(passwordForm.PasswordText))
            {
                this.isLoading = true;
                this.chk_PromtPassword.Checked = false;
                this.isLoading = false;
                UpdateControls();
                return;
            }
            SetValue(LangKeys.UC_AppProtection.lbl_ReadPassword, StringUtil.EncryptString(passwordForm.PasswordText));
        }
        else
        {
            SetValue(LangKeys.UC_AppProtection.lbl_ReadPassword, String.Empty);
        }
        UpdateControls();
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
        this.grp_AppReadable = new GroupBox();
        this.pnl_Options = new FlowLayoutPanel();
        this.chk_AppIsReadable = new CheckBox();
        this.chk_PromtPassword = new CheckBox();
        this.lbl_ReadPassword = new Label();
        this.toolTip = new ToolTip(this.components);
        this.grp_AppReadable.SuspendLayout();
        this.pnl_Options.SuspendLayout();
        this.SuspendLayout();
        this.chk_AppIsReadable.AutoSize = true;
        this.chk_AppIsReadable.Name = "chk_AppIsReadable";
        this.chk_AppIsReadable.CheckedChanged += new EventHandler(this.chk_AppIsReadable_CheckedChanged);
        this.chk_PromtPassword.AutoSize = true;
        this.chk_PromtPassword.Name = "chk_PromtPassword";
        this.chk_PromtPassword.CheckedChanged += new EventHandler(this.chk_PromtPassword_CheckedChanged);
        this.lbl_ReadPassword.AutoSize = true;
        this.lbl_ReadPassword.Name = "lbl_ReadPassword";
        this.lbl_ReadPassword.Padding = new Padding(18, 0, 0, 0);
        this.pnl_Options.Controls.Add(this.chk_AppIsReadable);
        this.pnl_Options.Controls.Add(this.chk_PromtPassword);
        this.pnl_Options.Controls.Add(this.lbl_ReadPassword);
        this.pnl_Options.Dock = DockStyle.Fill;
        this.pnl_Options.FlowDirection = FlowDirection.TopDown;
        this.pnl_Options.Name = "pnl_Options";
        this.grp_AppReadable.Controls.Add(this.pnl_Options);
        this.grp_AppReadable.Dock = DockStyle.Top;
        this.grp_AppReadable.Height = 110;
        this.grp_AppReadable.Name = "grp_AppReadable";
        this.grp_AppReadable.Padding = new Padding(6);
        this.Controls.Add(this.grp_AppReadable);
        this.Name = "AppProtectionPanel";
        this.Padding = new Padding(10);
        this.Size = new Size(450, 200);
        this.pnl_Options.ResumeLayout(false);
        this.pnl_Options.PerformLayout();
        this.grp_AppReadable.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
