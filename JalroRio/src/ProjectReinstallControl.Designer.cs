internal class ProjectReinstallControl : BaseControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button cleanSandboxButton;
    private System.Windows.Forms.TableLayoutPanel BetterPopUpForm_TableLayoutPanel;
    private System.Windows.Forms.Label BetterPopUpForm_Label;
    private System.Windows.Forms.Panel BetterPopUpForm_Panel;

    public ProjectReinstallControl()
    {
        this.InitializeComponent();
    }

    protected override void OnSettingsChanged()
    {
        BetterPopUpForm_Label.Text = Program.Localizer.Translate((object)JalroRio.EvaLang.LangKeys.UC_ReInstallProject.lbl_ReInstall_Description);
        cleanSandboxButton.Text = Program.Localizer.Translate((object)JalroRio.EvaLang.LangKeys.UC_ReInstallProject.btn_ReInstallProject);
    }

    public override void OnContentReloaded()
    {
    }

    private void BackupSandboxButton_Click(object sender, System.EventArgs e)
    {
        ReinstallProjectWorker worker = new ReinstallProjectWorker();
        worker.TryRunReinstall();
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectReinstallControl));
        cleanSandboxButton = new System.Windows.Forms.Button();
        BetterPopUpForm_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        BetterPopUpForm_Label = new System.Windows.Forms.Label();
        BetterPopUpForm_Panel = new System.Windows.Forms.Panel();
        BetterPopUpForm_TableLayoutPanel.SuspendLayout();
        BetterPopUpForm_Panel.SuspendLayout();
        SuspendLayout();

        cleanSandboxButton.Image = (System.Drawing.Image)resources.GetObject(StringTable.een(56687));
        cleanSandboxButton.Location = new System.Drawing.Point(10, 53);
        cleanSandboxButton.Margin = new System.Windows.Forms.Padding(10);
        cleanSandboxButton.Name = StringTable.een(56586);
        cleanSandboxButton.Size = new System.Drawing.Size(120, 40);
        cleanSandboxButton.TabIndex = 0;
        cleanSandboxButton.Text = StringTable.een(56639);
        cleanSandboxButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        cleanSandboxButton.UseVisualStyleBackColor = true;
        cleanSandboxButton.Click += new System.EventHandler(BackupSandboxButton_Click);

        BetterPopUpForm_TableLayoutPanel.ColumnCount = 1;
        BetterPopUpForm_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        BetterPopUpForm_TableLayoutPanel.Controls.Add(BetterPopUpForm_Label, 0, 0);
        BetterPopUpForm_TableLayoutPanel.Controls.Add(cleanSandboxButton, 0, 1);
        BetterPopUpForm_TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        BetterPopUpForm_TableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        BetterPopUpForm_TableLayoutPanel.Name = StringTable.een(56622);
        BetterPopUpForm_TableLayoutPanel.RowCount = 2;
        BetterPopUpForm_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        BetterPopUpForm_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        BetterPopUpForm_TableLayoutPanel.Size = new System.Drawing.Size(420, 359);
        BetterPopUpForm_TableLayoutPanel.TabIndex = 1;

        BetterPopUpForm_Label.Dock = System.Windows.Forms.DockStyle.Fill;
        BetterPopUpForm_Label.Location = new System.Drawing.Point(3, 10);
        BetterPopUpForm_Label.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
        BetterPopUpForm_Label.Name = StringTable.een(56019);
        BetterPopUpForm_Label.Size = new System.Drawing.Size(414, 30);
        BetterPopUpForm_Label.TabIndex = 0;
        BetterPopUpForm_Label.Text = StringTable.een(56057);

        BetterPopUpForm_Panel.AutoScroll = true;
        BetterPopUpForm_Panel.AutoSize = true;
        BetterPopUpForm_Panel.Controls.Add(BetterPopUpForm_TableLayoutPanel);
        BetterPopUpForm_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
        BetterPopUpForm_Panel.Location = new System.Drawing.Point(0, 0);
        BetterPopUpForm_Panel.Name = StringTable.een(55888);
        BetterPopUpForm_Panel.Size = new System.Drawing.Size(420, 359);
        BetterPopUpForm_Panel.TabIndex = 2;

        AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(BetterPopUpForm_Panel);
        Name = StringTable.een(55877);
        Size = new System.Drawing.Size(420, 359);
        BetterPopUpForm_TableLayoutPanel.ResumeLayout(false);
        BetterPopUpForm_Panel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
