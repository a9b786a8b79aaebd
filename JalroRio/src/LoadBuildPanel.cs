/*
 * Two user controls that derive from BaseControl. The first collects one or more .exe paths and an
 * output folder, then passes them to a BuildLoadOperator; if the operator accepts them, the paths
 * it returns are written back into the list and text box. The second offers two radio buttons
 * whose choice is stored in Program.Controller.Configuration.BuildSettings.UseLoggingVersion. Both
 * panels refill their captions from Program.Localizer in OnSettingsChanged, and the second reloads
 * its selection from the stored flag in OnContentReloaded. The dialog and folder-opening handlers
 * catch exceptions and report them through BackgroundWorkerBase.ReportError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using JalroRio.EvaLang;
using System.ComponentModel;
using System.Drawing;


#region Usercontrols
/// <summary>
/// Usercontrol to load a build
/// </summary>
class LoadBuildPanel : BaseControl
{

    #region Designer
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code
    System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label lbl_Description;
    private System.Windows.Forms.GroupBox grp_SelectEntryPoints;
    private System.Windows.Forms.Button btn_SelectEntryPoints;
    /// <summary>
    /// Only displays paths: SelectionMode None means nothing can be selected, and Sorted means the
    /// items appear alphabetically rather than in the order they were picked.
    /// </summary>
    private System.Windows.Forms.ListBox lst_EntryPoints;
    private System.Windows.Forms.GroupBox grp_SelectOutputDir;
    private System.Windows.Forms.Button btn_SelectOutputDir;
    /// <summary>
    /// Holds the output folder, either typed by hand or filled by the folder picker; its current
    /// text is what the start and open-folder handlers use.
    /// </summary>
    private System.Windows.Forms.TextBox txt_TalneTixBuildOutputDir;
    private System.Windows.Forms.GroupBox grp_RunConvertOperation;
    private System.Windows.Forms.Button btn_OpenOutputDir;
    private System.Windows.Forms.Button btn_StartOperation;
    private System.Windows.Forms.Panel panel1;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadBuildPanel));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_Description = new System.Windows.Forms.Label();
        this.grp_SelectEntryPoints = new System.Windows.Forms.GroupBox();
        this.btn_SelectEntryPoints = new System.Windows.Forms.Button();
        this.lst_EntryPoints = new System.Windows.Forms.ListBox();
        this.grp_SelectOutputDir = new System.Windows.Forms.GroupBox();
        this.btn_SelectOutputDir = new System.Windows.Forms.Button();
        this.txt_TalneTixBuildOutputDir = new System.Windows.Forms.TextBox();
        this.grp_RunConvertOperation = new System.Windows.Forms.GroupBox();
        this.btn_OpenOutputDir = new System.Windows.Forms.Button();
        this.btn_StartOperation = new System.Windows.Forms.Button();
        this.panel1 = new System.Windows.Forms.Panel();
        this.tableLayoutPanel1.SuspendLayout();
        this.grp_SelectEntryPoints.SuspendLayout();
        this.grp_SelectOutputDir.SuspendLayout();
        this.grp_RunConvertOperation.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.lbl_Description, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.grp_SelectEntryPoints, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.grp_SelectOutputDir, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.grp_RunConvertOperation, 0, 3);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 4;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 352);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // lbl_Description
        // 
        this.lbl_Description.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_Description.Location = new System.Drawing.Point(3, 10);
        this.lbl_Description.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
        this.lbl_Description.Name = "lbl_Description";
        this.lbl_Description.Size = new System.Drawing.Size(414, 30);
        this.lbl_Description.TabIndex = 0;
        this.lbl_Description.Text = "label1";
        // 
        // grp_SelectEntryPoints
        // 
        this.grp_SelectEntryPoints.Controls.Add(this.btn_SelectEntryPoints);
        this.grp_SelectEntryPoints.Controls.Add(this.lst_EntryPoints);
        this.grp_SelectEntryPoints.Dock = System.Windows.Forms.DockStyle.Top;
        this.grp_SelectEntryPoints.Location = new System.Drawing.Point(3, 46);
        this.grp_SelectEntryPoints.Name = "grp_SelectEntryPoints";
        this.grp_SelectEntryPoints.Size = new System.Drawing.Size(414, 167);
        this.grp_SelectEntryPoints.TabIndex = 1;
        this.grp_SelectEntryPoints.TabStop = false;
        this.grp_SelectEntryPoints.Text = "grp_SelectEntryPoints";
        // 
        // btn_SelectEntryPoints
        // 
        this.btn_SelectEntryPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_SelectEntryPoints.Location = new System.Drawing.Point(308, 19);
        this.btn_SelectEntryPoints.Name = "btn_SelectEntryPoints";
        this.btn_SelectEntryPoints.Size = new System.Drawing.Size(100, 40);
        this.btn_SelectEntryPoints.TabIndex = 0;
        this.btn_SelectEntryPoints.Text = "btn_SelectEntryPoints";
        this.btn_SelectEntryPoints.UseVisualStyleBackColor = true;
        this.btn_SelectEntryPoints.Click += new System.EventHandler(this.btn_SelectEntryPoints_Click);
        // 
        // lst_EntryPoints
        // 
        this.lst_EntryPoints.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.lst_EntryPoints.FormattingEnabled = true;
        this.lst_EntryPoints.HorizontalScrollbar = true;
        this.lst_EntryPoints.Location = new System.Drawing.Point(6, 19);
        this.lst_EntryPoints.Name = "lst_EntryPoints";
        this.lst_EntryPoints.SelectionMode = System.Windows.Forms.SelectionMode.None;
        this.lst_EntryPoints.Size = new System.Drawing.Size(296, 134);
        this.lst_EntryPoints.Sorted = true;
        this.lst_EntryPoints.TabIndex = 0;
        this.lst_EntryPoints.UseTabStops = false;
        // 
        // grp_SelectOutputDir
        // 
        this.grp_SelectOutputDir.Controls.Add(this.btn_SelectOutputDir);
        this.grp_SelectOutputDir.Controls.Add(this.txt_TalneTixBuildOutputDir);
        this.grp_SelectOutputDir.Dock = System.Windows.Forms.DockStyle.Top;
        this.grp_SelectOutputDir.Location = new System.Drawing.Point(3, 219);
        this.grp_SelectOutputDir.Name = "grp_SelectOutputDir";
        this.grp_SelectOutputDir.Size = new System.Drawing.Size(414, 54);
        this.grp_SelectOutputDir.TabIndex = 2;
        this.grp_SelectOutputDir.TabStop = false;
        this.grp_SelectOutputDir.Text = "grp_SelectOutputDir";
        // 
        // btn_SelectOutputDir
        // 
        this.btn_SelectOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.btn_SelectOutputDir.Image = ((System.Drawing.Image)(resources.GetObject("__ne80d97bb8c2d8af8c31a35ed")));
        this.btn_SelectOutputDir.Location = new System.Drawing.Point(376, 16);
        this.btn_SelectOutputDir.Name = "btn_SelectOutputDir";
        this.btn_SelectOutputDir.Size = new System.Drawing.Size(32, 25);
        this.btn_SelectOutputDir.TabIndex = 1;
        this.btn_SelectOutputDir.UseVisualStyleBackColor = true;
        this.btn_SelectOutputDir.Click += new System.EventHandler(this.btn_SelectOutputDir_Click);
        // 
        // txt_TalneTixBuildOutputDir
        // 
        this.txt_TalneTixBuildOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txt_TalneTixBuildOutputDir.Location = new System.Drawing.Point(6, 19);
        this.txt_TalneTixBuildOutputDir.Name = "txt_TalneTixBuildOutputDir";
        this.txt_TalneTixBuildOutputDir.Size = new System.Drawing.Size(364, 20);
        this.txt_TalneTixBuildOutputDir.TabIndex = 0;
        // 
        // grp_RunConvertOperation
        // 
        this.grp_RunConvertOperation.Controls.Add(this.btn_OpenOutputDir);
        this.grp_RunConvertOperation.Controls.Add(this.btn_StartOperation);
        this.grp_RunConvertOperation.Dock = System.Windows.Forms.DockStyle.Top;
        this.grp_RunConvertOperation.Location = new System.Drawing.Point(3, 279);
        this.grp_RunConvertOperation.Name = "grp_RunConvertOperation";
        this.grp_RunConvertOperation.Size = new System.Drawing.Size(414, 70);
        this.grp_RunConvertOperation.TabIndex = 3;
        this.grp_RunConvertOperation.TabStop = false;
        this.grp_RunConvertOperation.Text = "grp_RunConvertOperation";
        // 
        // btn_OpenOutputDir
        // 
        this.btn_OpenOutputDir.Location = new System.Drawing.Point(132, 19);
        this.btn_OpenOutputDir.Name = "btn_OpenOutputDir";
        this.btn_OpenOutputDir.Size = new System.Drawing.Size(110, 40);
        this.btn_OpenOutputDir.TabIndex = 1;
        this.btn_OpenOutputDir.Text = "btn_OpenOutputDir";
        this.btn_OpenOutputDir.UseVisualStyleBackColor = true;
        this.btn_OpenOutputDir.Click += new System.EventHandler(this.btn_OpenOutputDir_Click);
        // 
        // btn_StartOperation
        // 
        this.btn_StartOperation.Image = ((System.Drawing.Image)(resources.GetObject("__n688f0ee7f879fbca5c0cddca")));
        this.btn_StartOperation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btn_StartOperation.Location = new System.Drawing.Point(6, 19);
        this.btn_StartOperation.Name = "btn_StartOperation";
        this.btn_StartOperation.Size = new System.Drawing.Size(120, 40);
        this.btn_StartOperation.TabIndex = 0;
        this.btn_StartOperation.Text = "btn_RunConvertOperation";
        this.btn_StartOperation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.btn_StartOperation.UseVisualStyleBackColor = true;
        this.btn_StartOperation.Click += new System.EventHandler(this.SD_start_Click);
        // 
        // panel1
        // 
        this.panel1.AutoScroll = true;
        this.panel1.AutoSize = true;
        this.panel1.Controls.Add(this.tableLayoutPanel1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(420, 359);
        this.panel1.TabIndex = 1;
        // 
        // LoadBuildPageControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panel1);
        this.Name = "LoadBuildPageControl";
        this.Size = new System.Drawing.Size(420, 359);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.grp_SelectEntryPoints.ResumeLayout(false);
        this.grp_SelectOutputDir.ResumeLayout(false);
        this.grp_SelectOutputDir.PerformLayout();
        this.grp_RunConvertOperation.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    #endregion


    public LoadBuildPanel()
    {
        InitializeComponent();
    }

    protected override void OnSettingsChanged()
    {
        // Replaces the designer placeholder captions, such as "label1", with localized text.
        // btn_SelectOutputDir shows only an image, so it gets no caption here.
        this.lbl_Description.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.lbl_LoadBuild_Description);
        this.grp_SelectEntryPoints.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.grp_SelectEntryPoints);
        this.btn_SelectEntryPoints.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.btn_SelectEntryPoints);
        this.grp_SelectOutputDir.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.grp_SelectOutputDir);
        this.grp_RunConvertOperation.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.grp_RunConvertOperation);
        this.btn_StartOperation.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.btn_RunConvertOperation);
        this.btn_OpenOutputDir.Text = Program.Localizer.GetString(LangKeys.UC_LoadBuild.btn_OpenOutputDir);

    }
    private void btn_SelectEntryPoints_Click(object sender, EventArgs e)
    {
        try
        {

            OpenFileDialog ofd = new OpenFileDialog();
            {
                ofd.Title = Program.Localizer.GetString(LangKeys.UC_LoadBuild.msg_Dialog_TitleText_SelectEntryPoints);
                ofd.FileName = string.Empty;
                ofd.DefaultExt = ".exe";
                // With Multiselect on, FileNames can hold several paths, and all of them go into
                // the list.
                ofd.Multiselect = true;
                // The filter takes the "description|pattern" form, so the dialog shows the
                // localized name with "(*.exe)" and lists only .exe files.
                ofd.Filter = Program.Localizer.GetString(LangKeys.FileTypes.exe) + "(*.exe)|*.exe";
                ofd.FilterIndex = 0;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Runs only on OK, so cancelling keeps the old list; OK replaces the list
                    // rather than adding to it.
                    this.lst_EntryPoints.Items.Clear();
                    this.lst_EntryPoints.Items.AddRange(ofd.FileNames);
                }
            }
        }
        catch (Exception ef)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(LangKeys.UC_LoadBuild.Error_SelectEntryPoints), ef, true, true);
        }
    }


    private void btn_SelectOutputDir_Click(object sender, EventArgs e)
    {
        try
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            {
                fbd.Description = Program.Localizer.GetString(LangKeys.UC_LoadBuild.msg_Dialog_TitleText_TargetDir);

                // On cancel the text box keeps its previous value.
                if (fbd.ShowDialog() != DialogResult.OK)
                    return;

                this.txt_TalneTixBuildOutputDir.Text = fbd.SelectedPath;
            }
        }
        catch (Exception ef)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(LangKeys.UC_LoadBuild.Error_SelectOutputDir), ef, true, true);
        }
    }


    private void SD_start_Click(object sender, EventArgs e)
    {
        // If the user declines to start a new project, the handler returns and nothing is read or
        // changed.
        if (!ApplicationController.ConfirmNewProject())
            return;

        // Stays null when the list is empty, so the operator gets null rather than an empty array.
        // For example, a list holding two paths yields a two-element array in the list's sorted
        // order.
        string[] entryPoints = null;
        if (this.lst_EntryPoints.Items.Count > 0)
        {
            List<string> paths = new List<string>();
            foreach (string path in this.lst_EntryPoints.Items)
                paths.Add(path);
            entryPoints = paths.ToArray();
        }

        BuildLoadOperator loadOperator = new BuildLoadOperator();
        // The operator may change what it is given. Only when it returns true does the panel take
        // back its TargetDirectory and EntryPoints; on false the panel is left as it was.
        if (loadOperator.SelectEntryPointsAndTarget(entryPoints,
            this.txt_TalneTixBuildOutputDir.Text))
        {
            this.txt_TalneTixBuildOutputDir.Text = loadOperator.TargetDirectory;
            this.lst_EntryPoints.Items.Clear();
            this.lst_EntryPoints.Items.AddRange(loadOperator.EntryPoints);
        }

    }

    private void btn_OpenOutputDir_Click(object sender, EventArgs e)
    {
        try
        {
            // Hands the folder path to the shell to open. An empty or nonexistent path makes this
            // throw, and the catch below reports the error.
            Process.Start(this.txt_TalneTixBuildOutputDir.Text);
        }
        catch (Exception ex)
        {
            BackgroundWorkerBase.ReportError(Program.Localizer.GetString(LangKeys.UC_LoadBuild.Error_OpenOutputDir), ex, true, true);
        }
    }

}


/// <summary>
/// Usercontrol to choose between the performance version and the logging version
/// </summary>
class LogVersionPanel : BaseControl
{

    #region Designer

    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.GroupBox grp_Performance_Version;
    private System.Windows.Forms.GroupBox grp_Logging_Version;
    private System.Windows.Forms.Label lbl_Performance_Version;
    private System.Windows.Forms.RadioButton rb_Performance_Version;
    private System.Windows.Forms.Label lbl_Logging_Version;
    private System.Windows.Forms.RadioButton rb_Logging_Version;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogVersionPanel));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.grp_Performance_Version = new System.Windows.Forms.GroupBox();
        this.lbl_Performance_Version = new System.Windows.Forms.Label();
        this.rb_Performance_Version = new System.Windows.Forms.RadioButton();
        this.grp_Logging_Version = new System.Windows.Forms.GroupBox();
        this.lbl_Logging_Version = new System.Windows.Forms.Label();
        this.rb_Logging_Version = new System.Windows.Forms.RadioButton();
        this.tableLayoutPanel1.SuspendLayout();
        this.grp_Performance_Version.SuspendLayout();
        this.grp_Logging_Version.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.grp_Performance_Version, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.grp_Logging_Version, 0, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(498, 339);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // grp_Performance_Version
        // 
        this.grp_Performance_Version.AutoSize = true;
        this.grp_Performance_Version.Controls.Add(this.lbl_Performance_Version);
        this.grp_Performance_Version.Controls.Add(this.rb_Performance_Version);
        this.grp_Performance_Version.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grp_Performance_Version.Location = new System.Drawing.Point(3, 3);
        this.grp_Performance_Version.Name = "grp_Performance_Version";
        this.grp_Performance_Version.Size = new System.Drawing.Size(492, 106);
        this.grp_Performance_Version.TabIndex = 0;
        this.grp_Performance_Version.TabStop = false;
        // 
        // lbl_Performance_Version
        // 
        this.lbl_Performance_Version.Dock = System.Windows.Forms.DockStyle.Top;
        this.lbl_Performance_Version.Location = new System.Drawing.Point(3, 33);
        this.lbl_Performance_Version.Name = "lbl_Performance_Version";
        this.lbl_Performance_Version.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.lbl_Performance_Version.Size = new System.Drawing.Size(486, 70);
        this.lbl_Performance_Version.TabIndex = 1;
        this.lbl_Performance_Version.Text = "lbl_Performance_Version";
        // 
        // rb_Performance_Version
        // 
        this.rb_Performance_Version.AutoSize = true;
        this.rb_Performance_Version.Dock = System.Windows.Forms.DockStyle.Top;
        this.rb_Performance_Version.Location = new System.Drawing.Point(3, 16);
        this.rb_Performance_Version.Name = "rb_Performance_Version";
        this.rb_Performance_Version.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.rb_Performance_Version.Size = new System.Drawing.Size(486, 17);
        this.rb_Performance_Version.TabIndex = 0;
        this.rb_Performance_Version.TabStop = true;
        this.rb_Performance_Version.Text = "rb_Performance_Version";
        this.rb_Performance_Version.UseVisualStyleBackColor = true;
        this.rb_Performance_Version.CheckedChanged += new System.EventHandler(this.rb_Performance_Version_CheckedChanged);
        // 
        // grp_Logging_Version
        // 
        this.grp_Logging_Version.AutoSize = true;
        this.grp_Logging_Version.Controls.Add(this.lbl_Logging_Version);
        this.grp_Logging_Version.Controls.Add(this.rb_Logging_Version);
        this.grp_Logging_Version.Dock = System.Windows.Forms.DockStyle.Fill;
        this.grp_Logging_Version.Location = new System.Drawing.Point(3, 115);
        this.grp_Logging_Version.Name = "grp_Logging_Version";
        this.grp_Logging_Version.Size = new System.Drawing.Size(492, 106);
        this.grp_Logging_Version.TabIndex = 1;
        this.grp_Logging_Version.TabStop = false;
        // 
        // lbl_Logging_Version
        // 
        this.lbl_Logging_Version.Dock = System.Windows.Forms.DockStyle.Top;
        this.lbl_Logging_Version.Location = new System.Drawing.Point(3, 33);
        this.lbl_Logging_Version.Name = "lbl_Logging_Version";
        this.lbl_Logging_Version.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.lbl_Logging_Version.Size = new System.Drawing.Size(486, 70);
        this.lbl_Logging_Version.TabIndex = 1;
        this.lbl_Logging_Version.Text = resources.GetString("__n61e2a426d5f955f9ec18ba70");
        // 
        // rb_Logging_Version
        // 
        this.rb_Logging_Version.AutoSize = true;
        this.rb_Logging_Version.Dock = System.Windows.Forms.DockStyle.Top;
        this.rb_Logging_Version.Location = new System.Drawing.Point(3, 16);
        this.rb_Logging_Version.Name = "rb_Logging_Version";
        this.rb_Logging_Version.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.rb_Logging_Version.Size = new System.Drawing.Size(486, 17);
        this.rb_Logging_Version.TabIndex = 0;
        this.rb_Logging_Version.TabStop = true;
        this.rb_Logging_Version.Text = "rb_Logging_Version";
        this.rb_Logging_Version.UseVisualStyleBackColor = true;
        this.rb_Logging_Version.CheckedChanged += new System.EventHandler(this.rb_Logging_Version_CheckedChanged);
        // 
        // NCLogSubVersPplateControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "NCLogSubVersPplateControl";
        this.Size = new System.Drawing.Size(498, 339);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.grp_Performance_Version.ResumeLayout(false);
        this.grp_Performance_Version.PerformLayout();
        this.grp_Logging_Version.ResumeLayout(false);
        this.grp_Logging_Version.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    public LogVersionPanel()
    {
        InitializeComponent();
    }

    public override void OnContentReloaded()
    {
        // Setting Checked raises CheckedChanged, and that handler writes the same flag value back,
        // so reloading shows the stored choice without changing it.
        if (Program.Controller.Configuration.BuildSettings.UseLoggingVersion)
            this.rb_Logging_Version.Checked = true;
        else
            this.rb_Performance_Version.Checked = true;
    }

    protected override void OnSettingsChanged()
    {
        this.rb_Performance_Version.Text = Program.Localizer.GetString(LangKeys.UC_LogVersion.rb_Performance_Version);
        this.rb_Logging_Version.Text = Program.Localizer.GetString(LangKeys.UC_LogVersion.rb_Logging_Version);

        this.lbl_Performance_Version.Text = Program.Localizer.GetString(LangKeys.UC_LogVersion.lbl_Performance_Version);
        this.lbl_Logging_Version.Text = Program.Localizer.GetString(LangKeys.UC_LogVersion.lbl_Logging_Version);

    }

    /// <summary>
    /// CheckedChanged fires on both check and uncheck, so only the checked case acts. The two
    /// buttons sit in different GroupBoxes, which stops WinForms from clearing the other one
    /// automatically. Clearing it here fires its handler with Checked false, which does nothing, so
    /// the two handlers never call each other in a loop.
    /// </summary>
    private void rb_Performance_Version_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rb_Performance_Version.Checked)
        {
            this.rb_Logging_Version.Checked = false;
            Program.Controller.Configuration.BuildSettings.UseLoggingVersion = false;
        }
    }


    /// <summary>
    /// Mirror of the performance handler. Checking this button clears the other one and sets
    /// UseLoggingVersion to true.
    /// </summary>
    private void rb_Logging_Version_CheckedChanged(object sender, EventArgs e)
    {
        if (this.rb_Logging_Version.Checked)
        {
            this.rb_Performance_Version.Checked = false;
            Program.Controller.Configuration.BuildSettings.UseLoggingVersion = true;
        }
    }

}
#endregion
