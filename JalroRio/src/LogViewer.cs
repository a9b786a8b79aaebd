/*
 * A log panel bound to Program.Controller.Logger. The combo box sets Logger.Level by item
 * position, the check box mirrors Logger.Enabled, and a read-only text box shows Logger.Contents.
 * The save button does not save anything itself; it only raises SaveRequested for a subscriber to
 * handle. OnSettingsChanged rebuilds the translated labels and level items, and OnContentReloaded
 * pushes the logger's current state back into the controls.
 */
using EvaControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using JalroRio;
using JalroRio.EvaLang;

// ReSharper disable once CheckNamespace
class LogViewer : BaseControl
{
    public delegate void SaveRequestHandler(object sender, EventArgs e);
    private IContainer components = null;
    private TableLayoutPanel tlp_Main;
    private TextBox txt_Log;
    private Button btn_saveLog;
    private ComboBox cb_logLevel;
    private Label lbl_logLevel;
    private CheckBox cb_logAutosave;
    private FlowLayoutPanel flp_Top;

    public LogViewer()
    {
        this.InitializeComponent();
    }

    public override void OnContentReloaded()
    {
        // Setting SelectedIndex raises cb_logLevel_SelectedIndexChanged, which writes the same
        // level back to the logger and reloads the text box, so this call also refreshes the shown
        // log.
        this.cb_logLevel.SelectedIndex = (int)Program.Controller.Logger.Level;
        this.cb_logAutosave.Checked = Program.Controller.Logger.Enabled;
    }

    protected override void OnSettingsChanged()
    {
        this.lbl_logLevel.Text = Program.Localizer.Translate(LangKeys.Log.lbl_logLevel);
        this.btn_saveLog.Text = Program.Localizer.Translate(LangKeys.Log.btn_saveLog);
        this.cb_logAutosave.Text = Program.Localizer.Translate(LangKeys.Log.cb_logAutosave);

        this.cb_logLevel.Items.Clear();
        this.cb_logLevel.Items.Add(Program.Localizer.Translate(LangKeys.Log.cb_logLevel_0));
        this.cb_logLevel.Items.Add(Program.Localizer.Translate(LangKeys.Log.cb_logLevel_1));
        // The last two levels are listed only when the licence feature is available, so the list
        // holds either two or four items, with each item's index equal to its LogLevel value.
        if (Program.Controller.LicenseChecker.Feature_Available(LicenceServerLibrary.LicenseHandler.FeatureList.OBRITON))
        {
            this.cb_logLevel.Items.Add(Program.Localizer.Translate(LangKeys.Log.cb_logLevel_2));
            this.cb_logLevel.Items.Add(Program.Localizer.Translate(LangKeys.Log.cb_logLevel_3));
        }
    }

    private void btn_saveLog_Click(object sender, EventArgs e)
    {
        this.SaveRequested(this, new EventArgs());
    }

    private void cb_logLevel_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The cast is by position: item 1 becomes LogLevel value 1. Assigning Text afterwards
        // fires txt_Log_TextChanged.
        Program.Controller.Logger.Level = (Logger.LogLevel)this.cb_logLevel.SelectedIndex;
        this.txt_Log.Text = Program.Controller.Logger.Contents;
    }

    private void cb_logAutosave_CheckedChanged(object sender, EventArgs e)
    {
        Program.Controller.Logger.Enabled = this.cb_logAutosave.Checked;
    }

    private void txt_Log_TextChanged(object sender, EventArgs e)
    {
        // The caret moves to the end of the text and is scrolled into view, so the newest log
        // lines stay visible after each reload.
        this.txt_Log.SelectionStart = this.txt_Log.Text.Length;
        this.txt_Log.ScrollToCaret();

        this.txt_Log.Refresh();
    }

    public event LogViewer.SaveRequestHandler SaveRequested;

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
        this.tlp_Main = new TableLayoutPanel();
        this.txt_Log = new TextBox();
        this.flp_Top = new FlowLayoutPanel();
        this.lbl_logLevel = new Label();
        this.cb_logLevel = new ComboBox();
        this.btn_saveLog = new Button();
        this.cb_logAutosave = new CheckBox();
        this.tlp_Main.SuspendLayout();
        this.flp_Top.SuspendLayout();
        this.SuspendLayout();
        // 
        // tlp_Main
        // 
        this.tlp_Main.AutoSize = true;
        this.tlp_Main.ColumnCount = 1;
        this.tlp_Main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.tlp_Main.Controls.Add(this.txt_Log, 0, 1);
        this.tlp_Main.Controls.Add(this.flp_Top, 0, 0);
        this.tlp_Main.Dock = DockStyle.Fill;
        this.tlp_Main.Location = new Point(0, 0);
        this.tlp_Main.Name = "dhm";
        this.tlp_Main.RowCount = 2;
        this.tlp_Main.RowStyles.Add(new RowStyle());
        this.tlp_Main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.tlp_Main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
        this.tlp_Main.Size = new Size(611, 334);
        this.tlp_Main.TabIndex = 1;
        // 
        // txt_Log
        // 
        this.txt_Log.Dock = DockStyle.Fill;
        this.txt_Log.Location = new Point(3, 47);
        this.txt_Log.Multiline = true;
        this.txt_Log.Name = "dhn";
        this.txt_Log.ReadOnly = true;
        this.txt_Log.ScrollBars = ScrollBars.Both;
        this.txt_Log.Size = new Size(605, 284);
        this.txt_Log.TabIndex = 3;
        this.txt_Log.TextChanged += this.txt_Log_TextChanged;
        // 
        // flp_Top
        // 
        this.flp_Top.AutoSize = true;
        this.flp_Top.Controls.Add(this.lbl_logLevel);
        this.flp_Top.Controls.Add(this.cb_logLevel);
        this.flp_Top.Controls.Add(this.btn_saveLog);
        this.flp_Top.Controls.Add(this.cb_logAutosave);
        this.flp_Top.Dock = DockStyle.Fill;
        this.flp_Top.Location = new Point(3, 3);
        this.flp_Top.Name = "dhs";
        this.flp_Top.Padding = new Padding(5, 5, 5, 0);
        this.flp_Top.Size = new Size(605, 38);
        this.flp_Top.TabIndex = 4;
        // 
        // lbl_logLevel
        // 
        this.lbl_logLevel.AutoSize = true;
        this.lbl_logLevel.Location = new Point(8, 5);
        this.lbl_logLevel.Name = "dhq";
        this.lbl_logLevel.Padding = new Padding(0, 5, 0, 5);
        this.lbl_logLevel.Size = new Size(79, 23);
        this.lbl_logLevel.TabIndex = 0;
        this.lbl_logLevel.Text = "Log Level:";
        // 
        // cb_logLevel
        // 
        this.cb_logLevel.FormattingEnabled = true;
        this.cb_logLevel.Items.AddRange(new object[] {
            "None",
            "Trace",
            "Normal",
            "Detailed"});
        this.cb_logLevel.Location = new Point(93, 8);
        this.cb_logLevel.Name = "dhp";
        this.cb_logLevel.Size = new Size(147, 21);
        this.cb_logLevel.TabIndex = 1;
        this.cb_logLevel.SelectedIndexChanged += this.cb_logLevel_SelectedIndexChanged;
        // 
        // btn_saveLog
        // 
        this.btn_saveLog.AutoSize = true;
        this.btn_saveLog.Location = new Point(246, 8);
        this.btn_saveLog.Name = "dho";
        this.btn_saveLog.Size = new Size(86, 23);
        this.btn_saveLog.TabIndex = 2;
        this.btn_saveLog.Text = "Save log...";
        this.btn_saveLog.UseVisualStyleBackColor = true;
        this.btn_saveLog.Click += this.btn_saveLog_Click;
        // 
        // cb_logAutosave
        // 
        this.cb_logAutosave.AutoSize = true;
        this.cb_logAutosave.Location = new Point(338, 8);
        this.cb_logAutosave.Name = "dhr";
        this.cb_logAutosave.Padding = new Padding(0, 5, 0, 5);
        this.cb_logAutosave.Size = new Size(176, 27);
        this.cb_logAutosave.TabIndex = 3;
        this.cb_logAutosave.Text = "Autosave log on ending";
        this.cb_logAutosave.UseVisualStyleBackColor = true;
        this.cb_logAutosave.CheckedChanged += this.cb_logAutosave_CheckedChanged;
        // 
        // Log
        // 
        this.AutoScaleMode = AutoScaleMode.Inherit;
        this.Controls.Add(this.tlp_Main);
        this.Name = "Log";
        this.Size = new Size(611, 334);
        this.tlp_Main.ResumeLayout(false);
        this.tlp_Main.PerformLayout();
        this.flp_Top.ResumeLayout(false);
        this.flp_Top.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
