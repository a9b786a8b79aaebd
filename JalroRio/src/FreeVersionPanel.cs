/*
 * A localized panel showing a bold message, two link labels and a clickable logo, each of which
 * opens an address looked up through Program.Localizer when clicked. OnSettingsChanged fills in
 * the visible texts, replacing the ".." placeholders set in InitializeComponent. The three click
 * handlers each translate their own URL key at click time and pass the result to Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
class FreeVersionPanel : BaseControl
{
    private IContainer components = null;
    private TableLayoutPanel tlp_Main;
    private Label lbl_MainText;
    private Panel pnl_logo;
    private LinkLabel llbl_Link1;
    private LinkLabel llbl_Link2;

    public FreeVersionPanel()
    {
        this.InitializeComponent();
    }

    private bool freeVersion = false;
    public bool FreeVersion
    {
        get { return this.freeVersion; }
        set { this.freeVersion = value; }
    }

    /// <summary>
    /// Only the three visible texts are set here. The URLs are looked up fresh on every click, so a
    /// language change also applies to the next link opened.
    /// </summary>
    protected override void OnSettingsChanged()
    {
        this.lbl_MainText.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.lbl_MainText);

        this.llbl_Link1.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.llbl_Link1_Text);
        this.llbl_Link2.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.llbl_Link2_Text);
    }

    /// <summary>
    /// Any exception from the lookup or from starting the process is caught and ignored, so a
    /// failed click leaves the panel as it was. The two link handlers below work the same way.
    /// </summary>
    private void pnl_logo_Click(object sender, EventArgs e)
    {
        try
        {
            string url = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.pnl_logo_Link);

            Process.Start(url);
        }
        catch (Exception) { }
    }

    private void llbl_Link1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            string url = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.llbl_Link1_Url);

            Process.Start(url);
        }
        catch (Exception) { }
    }

    private void llbl_Link2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        try
        {
            string url = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.UC_FreeVersion.llbl_Link2_Url);

            Process.Start(url);
        }
        catch (Exception) { }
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FreeVersionPanel));
        this.tlp_Main = new TableLayoutPanel();
        this.lbl_MainText = new Label();
        this.pnl_logo = new Panel();
        this.llbl_Link1 = new LinkLabel();
        this.llbl_Link2 = new LinkLabel();
        this.tlp_Main.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlp_Main
        // 
        this.tlp_Main.ColumnCount = 3;
        this.tlp_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
        this.tlp_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 80F));
        this.tlp_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
        this.tlp_Main.Controls.Add(this.lbl_MainText, 1, 1);
        this.tlp_Main.Controls.Add(this.pnl_logo, 1, 4);
        this.tlp_Main.Controls.Add(this.llbl_Link1, 1, 2);
        this.tlp_Main.Controls.Add(this.llbl_Link2, 1, 3);
        this.tlp_Main.Dock = DockStyle.Fill;
        this.tlp_Main.Location = new Point(0, 0);
        this.tlp_Main.Name = "dgy";
        this.tlp_Main.RowCount = 6;
        this.tlp_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        this.tlp_Main.RowStyles.Add(new RowStyle());
        this.tlp_Main.RowStyles.Add(new RowStyle());
        this.tlp_Main.RowStyles.Add(new RowStyle());
        this.tlp_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
        this.tlp_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        this.tlp_Main.Size = new Size(509, 396);
        this.tlp_Main.TabIndex = 0;
        // 
        // lbl_MainText
        // 
        this.lbl_MainText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.lbl_MainText.AutoSize = true;
        this.lbl_MainText.Cursor = Cursors.Hand;
        this.lbl_MainText.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lbl_MainText.ForeColor = Color.FromArgb(64, 64, 64);
        this.lbl_MainText.Location = new Point(60, 74);
        this.lbl_MainText.Margin = new Padding(10);
        this.lbl_MainText.Name = "Free _lbl_MainText";
        this.lbl_MainText.Size = new Size(387, 51);
        this.lbl_MainText.TabIndex = 0;
        this.lbl_MainText.Text = "..";
        // 
        // pnl_logo
        // 
        this.pnl_logo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnl_logo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject($"pnl_logo.BackgroundImage")));
        this.pnl_logo.BackgroundImageLayout = ImageLayout.Zoom;
        this.pnl_logo.Cursor = Cursors.Hand;
        this.pnl_logo.Location = new Point(53, 227);
        this.pnl_logo.Name = "Free _dha";
        this.pnl_logo.Size = new Size(401, 100);
        this.pnl_logo.TabIndex = 14;
        this.pnl_logo.Click += this.pnl_logo_Click;
        // 
        // llbl_Link1
        // 
        this.llbl_Link1.Anchor = AnchorStyles.Top;
        this.llbl_Link1.AutoSize = true;
        this.llbl_Link1.Location = new Point(162, 145);
        this.llbl_Link1.Margin = new Padding(10);
        this.llbl_Link1.Name = "llbl_Link1";
        this.llbl_Link1.Size = new Size(182, 13);
        this.llbl_Link1.TabIndex = 15;
        this.llbl_Link1.TabStop = true;
        this.llbl_Link1.Text = "..";
        this.llbl_Link1.LinkClicked += this.llbl_Link1_LinkClicked;
        // 
        // llbl_Link2
        // 
        this.llbl_Link2.Anchor = AnchorStyles.Top;
        this.llbl_Link2.AutoSize = true;
        this.llbl_Link2.Location = new Point(162, 178);
        this.llbl_Link2.Margin = new Padding(10);
        this.llbl_Link2.Name = "llbl_Link2";
        this.llbl_Link2.Size = new Size(182, 13);
        this.llbl_Link2.TabIndex = 15;
        this.llbl_Link2.TabStop = true;
        this.llbl_Link2.Text = "..";
        this.llbl_Link2.LinkClicked += this.llbl_Link2_LinkClicked;
        // 
        // UC_Free_Version
        // 
        this.Controls.Add(this.tlp_Main);
        this.Name = "UC_Free_Version";
        this.Size = new Size(509, 396);
        this.tlp_Main.ResumeLayout(false);
        this.tlp_Main.PerformLayout();
        this.ResumeLayout(false);

    }
}
