using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static LicenceServerLibrary.LicenseHandler;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Tells the user that a newer version is available, with a link to it. The check box turns the
/// version check at start off.
/// </summary>
internal class NewVersionForm : DocumentForm
{
    private System.ComponentModel.IContainer components = null;
    private Label lbl_NewVersionText;
    private LinkLabel llbl_NewVersion;
    private CheckBox cb_SkipNewVersionForm;
    private FlowLayoutPanel pnl_Buttons;
    private Button btn_Ok;

    public NewVersionForm()
    {
        InitializeComponent();
    }

    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(LangKeys.Version.NewVersion_Form);
        this.lbl_NewVersionText.Text = Program.Localizer.Translate(LangKeys.Version.lbl_newVersionText);
        this.llbl_NewVersion.Text = Program.Localizer.Translate(LangKeys.Version.lbl_link_newVersion_DisplayText);
        this.cb_SkipNewVersionForm.Text = Program.Localizer.Translate(LangKeys.Version.cb_skipthisNewversionform);
        this.btn_Ok.Text = Program.Localizer.Translate(LangKeys.Version.btn_ok);
    }

    /// <summary>
    /// The professional and commercial editions have their own download links; every other
    /// edition gets the general one.
    /// </summary>
    private static string DownloadLink()
    {
        switch (Program.Controller.LicensedVersion)
        {
            case Program_Version.Professional:
                return Program.Localizer.Translate(LangKeys.Version.lbl_link_newVersion_Link_pro);
            case Program_Version.Commercialized:
                return Program.Localizer.Translate(LangKeys.Version.lbl_link_newVersion_Link_com);
            default:
                return Program.Localizer.Translate(LangKeys.Version.lbl_link_newVersion_Link);
        }
    }

    private void llbl_NewVersion_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            Process.Start(DownloadLink());
        }
        catch (Exception ex)
        {
            MessageDialog.ShowError(Program.Localizer.Translate(LangKeys.ExtMessageBox.title_error), Program.Localizer.Translate(LangKeys.Version.msg_error_openLinkError), ex);
        }
    }

    private void btn_Ok_Click(object sender, EventArgs e)
    {
        if (this.cb_SkipNewVersionForm.Checked)
        {
            Program.Settings.SearchForUpdates = false;
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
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
        this.lbl_NewVersionText = new Label();
        this.llbl_NewVersion = new LinkLabel();
        this.cb_SkipNewVersionForm = new CheckBox();
        this.pnl_Buttons = new FlowLayoutPanel();
        this.btn_Ok = new Button();
        this.pnl_Buttons.SuspendLayout();
        this.SuspendLayout();
        this.lbl_NewVersionText.Dock = DockStyle.Top;
        this.lbl_NewVersionText.Name = "lbl_NewVersionText";
        this.lbl_NewVersionText.Padding = new Padding(5);
        this.lbl_NewVersionText.Size = new Size(360, 60);
        this.llbl_NewVersion.Dock = DockStyle.Top;
        this.llbl_NewVersion.Name = "llbl_NewVersion";
        this.llbl_NewVersion.Padding = new Padding(5);
        this.llbl_NewVersion.Size = new Size(360, 30);
        this.llbl_NewVersion.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llbl_NewVersion_LinkClicked);
        this.cb_SkipNewVersionForm.AutoSize = true;
        this.cb_SkipNewVersionForm.Dock = DockStyle.Bottom;
        this.cb_SkipNewVersionForm.Name = "cb_SkipNewVersionForm";
        this.pnl_Buttons.AutoSize = true;
        this.pnl_Buttons.Controls.Add(this.btn_Ok);
        this.pnl_Buttons.Dock = DockStyle.Bottom;
        this.pnl_Buttons.FlowDirection = FlowDirection.RightToLeft;
        this.pnl_Buttons.Name = "pnl_Buttons";
        this.btn_Ok.Name = "btn_Ok";
        this.btn_Ok.Size = new Size(75, 23);
        this.btn_Ok.Click += new EventHandler(this.btn_Ok_Click);
        this.AcceptButton = this.btn_Ok;
        this.ClientSize = new Size(370, 160);
        this.Controls.Add(this.llbl_NewVersion);
        this.Controls.Add(this.lbl_NewVersionText);
        this.Controls.Add(this.cb_SkipNewVersionForm);
        this.Controls.Add(this.pnl_Buttons);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "NewVersionForm";
        this.Padding = new Padding(5);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.pnl_Buttons.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
