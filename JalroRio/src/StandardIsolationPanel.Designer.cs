#pragma warning disable 1591

internal class StandardIsolationPanel : BaseControl
{
    private bool hideCustomOptions;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TableLayoutPanel layoutPanel;

    private System.Windows.Forms.GroupBox fullGroup;

    private System.Windows.Forms.GroupBox writeCopyGroup;

    private System.Windows.Forms.GroupBox mergeGroup;

    private System.Windows.Forms.GroupBox customGroup;

    private System.Windows.Forms.Label fullLabel;

    private System.Windows.Forms.Label writeCopyLabel;

    private System.Windows.Forms.Label mergeLabel;

    private System.Windows.Forms.Label customLabel;

    private System.Windows.Forms.RadioButton fullRadio;

    private System.Windows.Forms.RadioButton writeCopyRadio;

    private System.Windows.Forms.RadioButton mergeRadio;

    private System.Windows.Forms.RadioButton customRadio;
    public StandardIsolationPanel()
    {
        this.InitializeComponent();
    }
    public bool HideCustomOptions
    {
        get
        {
            return this.hideCustomOptions;
        }
        set
        {
            this.hideCustomOptions = value;
        }
    }
    protected override void OnSettingsChanged()
    {
        this.fullLabel.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.isoMod_Full);
        this.writeCopyLabel.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.isoMod_WriteCopy);
        this.mergeLabel.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.isoMod_Merge);
        this.customLabel.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.isoMod_Custom);
        this.fullRadio.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.rb_Fullmod);
        this.writeCopyRadio.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.rb_Writecopy);
        this.mergeRadio.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.rb_Merge);
        this.customRadio.Text = Program.Localizer.GetText((object)JalroRio.EvaLang.LangKeys.UC_StandardIsolation.rb_Custom);
    }
    public override void OnContentReloaded()
    {
        switch (Program.Controller.CurrentProject.Settings.IsolationLevel)
        {
            case IsolationProfile.IsolationLevel.Full:
                this.fullRadio.Checked = true;
                break;
            case IsolationProfile.IsolationLevel.WriteCopy:
                this.writeCopyRadio.Checked = true;
                break;
            case IsolationProfile.IsolationLevel.Merge:
                this.mergeRadio.Checked = true;
                break;
            case IsolationProfile.IsolationLevel.Custom:
                this.customRadio.Checked = true;
                break;
        }
        this.customGroup.Visible = !this.hideCustomOptions;
    }
    public void SaveSettings()
    {
        if (this.fullRadio.Checked)
        {
            Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Full;
        }
        else
        {
            if (this.writeCopyRadio.Checked)
            {
                Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.WriteCopy;
            }
            else
            {
                if (this.mergeRadio.Checked)
                {
                    Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Merge;
                }
                else
                {
                    if (this.customRadio.Checked)
                    {
                        Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Custom;
                    }
                }
            }
        }
        IsolationProfile.ApplyIsolationFromSettings();
    }
    private void OnWriteCopyCheckedChanged(object sender, System.EventArgs e)
    {
        if (this.writeCopyRadio.Checked)
        {
            this.fullRadio.Checked = false;
            this.mergeRadio.Checked = false;
            this.customRadio.Checked = false;
            Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.WriteCopy;
            IsolationProfile.ApplyIsolationFromSettings();
        }
    }
    private void OnMergeCheckedChanged(object sender, System.EventArgs e)
    {
        if (this.mergeRadio.Checked)
        {
            this.fullRadio.Checked = false;
            this.writeCopyRadio.Checked = false;
            this.customRadio.Checked = false;
            Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Merge;
            IsolationProfile.ApplyIsolationFromSettings();
        }
    }
    private void OnCustomCheckedChanged(object sender, System.EventArgs e)
    {
        if (this.customRadio.Checked)
        {
            this.fullRadio.Checked = false;
            this.writeCopyRadio.Checked = false;
            this.mergeRadio.Checked = false;
            Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Custom;
        }
    }
    private void OnFullCheckedChanged(object sender, System.EventArgs e)
    {
        if (this.fullRadio.Checked)
        {
            this.customRadio.Checked = false;
            this.writeCopyRadio.Checked = false;
            this.mergeRadio.Checked = false;
            Program.Controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Full;
            IsolationProfile.ApplyIsolationFromSettings();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StandardIsolationPanel));
        this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.fullGroup = new System.Windows.Forms.GroupBox();
        this.fullLabel = new System.Windows.Forms.Label();
        this.fullRadio = new System.Windows.Forms.RadioButton();
        this.writeCopyGroup = new System.Windows.Forms.GroupBox();
        this.writeCopyLabel = new System.Windows.Forms.Label();
        this.writeCopyRadio = new System.Windows.Forms.RadioButton();
        this.mergeGroup = new System.Windows.Forms.GroupBox();
        this.mergeLabel = new System.Windows.Forms.Label();
        this.mergeRadio = new System.Windows.Forms.RadioButton();
        this.customGroup = new System.Windows.Forms.GroupBox();
        this.customLabel = new System.Windows.Forms.Label();
        this.customRadio = new System.Windows.Forms.RadioButton();
        this.layoutPanel.SuspendLayout();
        this.fullGroup.SuspendLayout();
        this.writeCopyGroup.SuspendLayout();
        this.mergeGroup.SuspendLayout();
        this.customGroup.SuspendLayout();
        this.SuspendLayout();
        // 
        // layoutPanel
        // 
        this.layoutPanel.ColumnCount = 1;
        this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize, 100F));
        this.layoutPanel.Controls.Add(this.fullGroup, 0, 0);
        this.layoutPanel.Controls.Add(this.writeCopyGroup, 0, 1);
        this.layoutPanel.Controls.Add(this.mergeGroup, 0, 2);
        this.layoutPanel.Controls.Add(this.customGroup, 0, 3);
        this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutPanel.Location = new System.Drawing.Point(0, 0);
        this.layoutPanel.Name = "cap";
        this.layoutPanel.RowCount = 5;
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize, 100F));
        this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
        this.layoutPanel.Size = new System.Drawing.Size(428, 428);
        this.layoutPanel.TabIndex = 0;
        // 
        // fullGroup
        // 
        this.fullGroup.AutoSize = true;
        this.fullGroup.Controls.Add(this.fullLabel);
        this.fullGroup.Controls.Add(this.fullRadio);
        this.fullGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        this.fullGroup.Location = new System.Drawing.Point(3, 3);
        this.fullGroup.Name = "cas";
        this.fullGroup.Size = new System.Drawing.Size(422, 106);
        this.fullGroup.TabIndex = 0;
        this.fullGroup.TabStop = false;
        this.fullGroup.Visible = false;
        // 
        // fullLabel
        // 
        this.fullLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.fullLabel.Location = new System.Drawing.Point(3, 33);
        this.fullLabel.Name = "cax";
        this.fullLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.fullLabel.Size = new System.Drawing.Size(416, 70);
        this.fullLabel.TabIndex = 1;
        this.fullLabel.Text = "This mode is forcing the game to use only OFFICIAL game files, ignoring any mod fi" +
            "les in other folders. All files found in any mod folder will be safely copied t" +
            "o the actives game working path.";
        // 
        // fullRadio
        // 
        this.fullRadio.AutoSize = true;
        this.fullRadio.Dock = System.Windows.Forms.DockStyle.Top;
        this.fullRadio.Location = new System.Drawing.Point(3, 16);
        this.fullRadio.Name = "cbb";
        this.fullRadio.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.fullRadio.Size = new System.Drawing.Size(416, 17);
        this.fullRadio.TabIndex = 2;
        this.fullRadio.Text = "Fullmod (use only MODS package files)";
        this.fullRadio.UseVisualStyleBackColor = true;
        this.fullRadio.CheckedChanged += new System.EventHandler(this.OnFullCheckedChanged);
        // 
        // writeCopyGroup
        // 
        this.writeCopyGroup.AutoSize = true;
        this.writeCopyGroup.Controls.Add(this.writeCopyLabel);
        this.writeCopyGroup.Controls.Add(this.writeCopyRadio);
        this.writeCopyGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        this.writeCopyGroup.Location = new System.Drawing.Point(3, 115);
        this.writeCopyGroup.Name = "cat";
        this.writeCopyGroup.Size = new System.Drawing.Size(422, 106);
        this.writeCopyGroup.TabIndex = 1;
        this.writeCopyGroup.TabStop = false;
        // 
        // writeCopyLabel
        // 
        this.writeCopyLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.writeCopyLabel.Location = new System.Drawing.Point(3, 33);
        this.writeCopyLabel.Name = "cay";
        this.writeCopyLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.writeCopyLabel.Size = new System.Drawing.Size(416, 70);
        this.writeCopyLabel.TabIndex = 1;
        this.writeCopyLabel.Text = resources.GetString("cay.Text");
        // 
        // writeCopyRadio
        // 
        this.writeCopyRadio.AutoSize = true;
        this.writeCopyRadio.Dock = System.Windows.Forms.DockStyle.Top;
        this.writeCopyRadio.Location = new System.Drawing.Point(3, 16);
        this.writeCopyRadio.Name = "cbc";
        this.writeCopyRadio.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.writeCopyRadio.Size = new System.Drawing.Size(416, 17);
        this.writeCopyRadio.TabIndex = 2;
        this.writeCopyRadio.Text = "Full Conversion (Late to start next session)";
        this.writeCopyRadio.UseVisualStyleBackColor = true;
        this.writeCopyRadio.CheckedChanged += new System.EventHandler(this.OnWriteCopyCheckedChanged);
        // 
        // mergeGroup
        // 
        this.mergeGroup.AutoSize = true;
        this.mergeGroup.Controls.Add(this.mergeLabel);
        this.mergeGroup.Controls.Add(this.mergeRadio);
        this.mergeGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mergeGroup.Location = new System.Drawing.Point(3, 227);
        this.mergeGroup.Name = "cau";
        this.mergeGroup.Size = new System.Drawing.Size(422, 106);
        this.mergeGroup.TabIndex = 2;
        this.mergeGroup.TabStop = false;
        // 
        // mergeLabel
        // 
        this.mergeLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.mergeLabel.Location = new System.Drawing.Point(3, 33);
        this.mergeLabel.Name = "caz";
        this.mergeLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.mergeLabel.Size = new System.Drawing.Size(416, 70);
        this.mergeLabel.TabIndex = 1;
        this.mergeLabel.Text = resources.GetString("caz.Text");
        // 
        // mergeRadio
        // 
        this.mergeRadio.AutoSize = true;
        this.mergeRadio.Dock = System.Windows.Forms.DockStyle.Top;
        this.mergeRadio.Location = new System.Drawing.Point(3, 16);
        this.mergeRadio.Name = "cbd";
        this.mergeRadio.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.mergeRadio.Size = new System.Drawing.Size(416, 17);
        this.mergeRadio.TabIndex = 2;
        this.mergeRadio.Text = "Full Conversion (Merge with mod patch)";
        this.mergeRadio.UseVisualStyleBackColor = true;
        this.mergeRadio.CheckedChanged += new System.EventHandler(this.OnMergeCheckedChanged);
        // 
        // customGroup
        // 
        this.customGroup.AutoSize = true;
        this.customGroup.Controls.Add(this.customLabel);
        this.customGroup.Controls.Add(this.customRadio);
        this.customGroup.Dock = System.Windows.Forms.DockStyle.Fill;
        this.customGroup.Location = new System.Drawing.Point(3, 339);
        this.customGroup.Name = "cav";
        this.customGroup.Size = new System.Drawing.Size(422, 76);
        this.customGroup.TabIndex = 3;
        this.customGroup.TabStop = false;
        // 
        // customLabel
        // 
        this.customLabel.Dock = System.Windows.Forms.DockStyle.Top;
        this.customLabel.Location = new System.Drawing.Point(3, 33);
        this.customLabel.Name = "caw";
        this.customLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
        this.customLabel.Size = new System.Drawing.Size(416, 40);
        this.customLabel.TabIndex = 1;
        this.customLabel.Text = "Your game.eva is unmodified. You need a valid license to use this mode.";
        // 
        // customRadio
        // 
        this.customRadio.AutoSize = true;
        this.customRadio.Dock = System.Windows.Forms.DockStyle.Top;
        this.customRadio.Location = new System.Drawing.Point(3, 16);
        this.customRadio.Name = "cba";
        this.customRadio.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
        this.customRadio.Size = new System.Drawing.Size(416, 17);
        this.customRadio.TabIndex = 2;
        this.customRadio.Text = "Full Conversion (Direct Build on EVA 2.0 Folder Structure)";
        this.customRadio.UseVisualStyleBackColor = true;
        this.customRadio.CheckedChanged += new System.EventHandler(this.OnCustomCheckedChanged);
        // 
        // StandardIsolationPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.layoutPanel);
        this.Name = "dy";
        this.Size = new System.Drawing.Size(428, 428);
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        this.fullGroup.ResumeLayout(false);
        this.fullGroup.PerformLayout();
        this.writeCopyGroup.ResumeLayout(false);
        this.writeCopyGroup.PerformLayout();
        this.mergeGroup.ResumeLayout(false);
        this.mergeGroup.PerformLayout();
        this.customGroup.ResumeLayout(false);
        this.customGroup.PerformLayout();
        this.ResumeLayout(false);
    }
}

#pragma warning restore 1591
