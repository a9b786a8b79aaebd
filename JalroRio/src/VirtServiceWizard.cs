/*
 * Shows a small fixed tool window with an info label, a link and an OK button stacked in one table
 * column. The localizer sets their texts when the session changes, and clicking the link starts a
 * process on a localized target.
 */
using JalroRio;
using EvaLang = JalroRio.EvaLang;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

internal class VirtServiceWizard : DocumentForm
{
    private IContainer components;
    private Label lblInfo;
    private LinkLabel llblProceed;
    private TableLayoutPanel table_VirtServiceMain;
    private Button btnOK;

    public VirtServiceWizard()
    {
        this.InitializeComponent();
    }

    protected override void OnSessionChanged()
    {
        // The group key sets the window caption, replacing the designer's text.
        string str = Program.Localizer.TransText(EvaLang.LangKeys.Wizard.grp_virtService);
        base.Text = str;
        this.lblInfo.Text = Program.Localizer.TransText(EvaLang.LangKeys.Wizard.lbl_virtService);
        this.llblProceed.Text = Program.Localizer.TransText(EvaLang.LangKeys.Wizard.llbl_virtService);
        this.btnOK.Text = Program.Localizer.TransText(EvaLang.LangKeys.Wizard.btn_ok);
    }

    private void llblProceed_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            // Any exception from starting the process is swallowed, so a failed launch leaves the
            // form open with no error shown.
            Process.Start(Program.Localizer.TransText(EvaLang.LangKeys.Wizard.llbl_virtService_Link));
        }
        catch (Exception)
        {
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(VirtServiceWizard));
        this.lblInfo = new Label();
        this.llblProceed = new LinkLabel();
        this.table_VirtServiceMain = new TableLayoutPanel();
        this.btnOK = new Button();
        this.table_VirtServiceMain.SuspendLayout();
        this.SuspendLayout();
        this.lblInfo.Dock = DockStyle.Fill;
        this.lblInfo.Font = new Font("Segoe UI", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lblInfo.ForeColor = Color.FromArgb(0x40, 0x40, 0x40);
        this.lblInfo.Location = new Point(0, 0);
        this.lblInfo.Margin = new Padding(0);
        this.lblInfo.Name = "lblInfo";
        this.lblInfo.Padding = new Padding(10, 10, 10, 5);
        this.lblInfo.Size = new Size(0x245, 0x46);
        this.lblInfo.TabIndex = 2;
        this.lblInfo.Text = resources.GetString("lblInfo.Text");
        this.llblProceed.Anchor = AnchorStyles.Top;
        this.llblProceed.AutoSize = true;
        this.llblProceed.Location = new Point(0xbd, 0x46);
        this.llblProceed.Name = "llblProceed";
        this.llblProceed.Size = new Size(0xcb, 15);
        this.llblProceed.TabIndex = 1;
        this.llblProceed.TabStop = true;
        this.llblProceed.Text = "<Proceed to Virtualization Services>";
        this.llblProceed.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llblProceed_LinkClicked);
        this.table_VirtServiceMain.ColumnCount = 1;
        this.table_VirtServiceMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.table_VirtServiceMain.Controls.Add(this.llblProceed, 0, 1);
        this.table_VirtServiceMain.Controls.Add(this.lblInfo, 0, 0);
        this.table_VirtServiceMain.Controls.Add(this.btnOK, 0, 2);
        this.table_VirtServiceMain.Dock = DockStyle.Fill;
        this.table_VirtServiceMain.Location = new Point(0, 0);
        this.table_VirtServiceMain.Name = "table_VirtServiceMain";
        this.table_VirtServiceMain.RowCount = 3;
        this.table_VirtServiceMain.RowStyles.Add(new RowStyle());
        this.table_VirtServiceMain.RowStyles.Add(new RowStyle());
        this.table_VirtServiceMain.RowStyles.Add(new RowStyle());
        this.table_VirtServiceMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.table_VirtServiceMain.Size = new Size(0x245, 0x74);
        this.table_VirtServiceMain.TabIndex = 0x11;
        this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Location = new Point(0x1f0, 90);
        this.btnOK.Margin = new Padding(5, 5, 10, 5);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new Size(0x4b, 0x17);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        base.AutoScaleMode = AutoScaleMode.None;
        base.ClientSize = new Size(0x245, 0x74);
        base.Controls.Add(this.table_VirtServiceMain);
        base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        base.Icon = (Icon) resources.GetObject("$this.Icon");
        base.Name = "VirtServiceReminderForm";
        this.Text = "Virtualization";
        this.table_VirtServiceMain.ResumeLayout(false);
        this.table_VirtServiceMain.PerformLayout();
        this.ResumeLayout(false);
    }
}
