partial class AppEntryForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Label lbl_appPath;
    private System.Windows.Forms.Button btn_ok;
    private System.Windows.Forms.Button btn_cancel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txt_appName;
    private System.Windows.Forms.TextBox txt_appPath;
    private System.Windows.Forms.TextBox txt_AppCmdLine;
    private System.Windows.Forms.Label lbl_X_QLPath;
    private System.Windows.Forms.TextBox txt_appWorkingDirPath;
    private System.Windows.Forms.GroupBox grp_Links;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TextBox txt_quickLinkPath;
    private System.Windows.Forms.TextBox txt_quickLinkName;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbl_X_QLName;
    private System.Windows.Forms.TextBox txt_DesktopLinkFolder;
    private System.Windows.Forms.TextBox txt_DesktopLinkName;
    private System.Windows.Forms.Label lbl_x_dkPath;
    private System.Windows.Forms.Label lbl_x_dkName;
    private System.Windows.Forms.CheckBox chk_startMenuLink;
    private System.Windows.Forms.CheckBox chk_desktopLink;
    private System.Windows.Forms.CheckBox chk_QuickLaunchLink;
    private System.Windows.Forms.TextBox txt_startMenuLinkPath;
    private System.Windows.Forms.TextBox txt_startMenuLinkName;
    private System.Windows.Forms.Label lbl_X_StartMenuDescription;
    private System.Windows.Forms.Label lbl_X_StartMenuFolder;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppEntryForm));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            lbl_appPath = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            txt_appName = new System.Windows.Forms.TextBox();
            txt_appPath = new System.Windows.Forms.TextBox();
            txt_AppCmdLine = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            txt_appWorkingDirPath = new System.Windows.Forms.TextBox();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            btn_cancel = new System.Windows.Forms.Button();
            btn_ok = new System.Windows.Forms.Button();
            grp_Links = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            txt_quickLinkPath = new System.Windows.Forms.TextBox();
            txt_DesktopLinkFolder = new System.Windows.Forms.TextBox();
            txt_quickLinkName = new System.Windows.Forms.TextBox();
            txt_startMenuLinkPath = new System.Windows.Forms.TextBox();
            txt_DesktopLinkName = new System.Windows.Forms.TextBox();
            lbl_X_QLName = new System.Windows.Forms.Label();
            txt_startMenuLinkName = new System.Windows.Forms.TextBox();
            lbl_x_dkName = new System.Windows.Forms.Label();
            lbl_X_StartMenuFolder = new System.Windows.Forms.Label();
            lbl_X_StartMenuDescription = new System.Windows.Forms.Label();
            chk_startMenuLink = new System.Windows.Forms.CheckBox();
            chk_desktopLink = new System.Windows.Forms.CheckBox();
            lbl_x_dkPath = new System.Windows.Forms.Label();
            chk_QuickLaunchLink = new System.Windows.Forms.CheckBox();
            lbl_X_QLPath = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            grp_Links.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(label1, 0, 0);
            tableLayoutPanel1.Controls.Add(lbl_appPath, 0, 1);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(txt_appName, 1, 0);
            tableLayoutPanel1.Controls.Add(txt_appPath, 1, 1);
            tableLayoutPanel1.Controls.Add(txt_AppCmdLine, 1, 2);
            tableLayoutPanel1.Controls.Add(label3, 0, 3);
            tableLayoutPanel1.Controls.Add(txt_appWorkingDirPath, 1, 3);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 5);
            tableLayoutPanel1.Controls.Add(grp_Links, 0, 4);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(559, 357);
            tableLayoutPanel1.TabIndex = 99;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 5);
            label1.Margin = new System.Windows.Forms.Padding(5);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(110, 15);
            label1.TabIndex = 99;
            label1.Text = "Application Name :";
            // 
            // lbl_appPath
            // 
            lbl_appPath.AutoSize = true;
            lbl_appPath.Location = new System.Drawing.Point(5, 34);
            lbl_appPath.Margin = new System.Windows.Forms.Padding(5);
            lbl_appPath.Name = "lbl_appPath";
            lbl_appPath.Size = new System.Drawing.Size(34, 15);
            lbl_appPath.TabIndex = 99;
            lbl_appPath.Text = "Path :";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(5, 63);
            label2.Margin = new System.Windows.Forms.Padding(5);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(132, 15);
            label2.TabIndex = 99;
            label2.Text = "CmdLine :";
            // 
            // txt_appName
            // 
            txt_appName.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_appName.Location = new System.Drawing.Point(145, 3);
            txt_appName.Name = "txt_appName";
            txt_appName.Size = new System.Drawing.Size(411, 23);
            txt_appName.TabIndex = 0;
            txt_appName.TextChanged += textBox1_TextChanged;
            // 
            // txt_appPath
            // 
            txt_appPath.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_appPath.Location = new System.Drawing.Point(145, 32);
            txt_appPath.Name = "txt_appPath";
            txt_appPath.Size = new System.Drawing.Size(411, 23);
            txt_appPath.TabIndex = 1;
            txt_appPath.TextChanged += textBox2_TextChanged;
            // 
            // txt_AppCmdLine
            // 
            txt_AppCmdLine.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_AppCmdLine.Location = new System.Drawing.Point(145, 61);
            txt_AppCmdLine.Name = "txt_AppCmdLine";
            txt_AppCmdLine.Size = new System.Drawing.Size(411, 23);
            txt_AppCmdLine.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(5, 92);
            label3.Margin = new System.Windows.Forms.Padding(5);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(105, 15);
            label3.TabIndex = 99;
            label3.Text = "Working Folder :";
            // 
            // txt_appWorkingDirPath
            // 
            txt_appWorkingDirPath.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_appWorkingDirPath.Location = new System.Drawing.Point(145, 90);
            txt_appWorkingDirPath.Name = "txt_appWorkingDirPath";
            txt_appWorkingDirPath.Size = new System.Drawing.Size(411, 23);
            txt_appWorkingDirPath.TabIndex = 3;
            txt_appWorkingDirPath.TextChanged += txt_appWorkingDirPath_TextChanged;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 2);
            flowLayoutPanel1.Controls.Add(btn_cancel);
            flowLayoutPanel1.Controls.Add(btn_ok);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 321);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(553, 33);
            flowLayoutPanel1.TabIndex = 99;
            // 
            // btn_cancel
            // 
            btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btn_cancel.Location = new System.Drawing.Point(475, 3);
            btn_cancel.Name = "btn_cancel";
            btn_cancel.Size = new System.Drawing.Size(75, 23);
            btn_cancel.TabIndex = 14;
            btn_cancel.Text = "Cancel";
            btn_cancel.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            btn_ok.Location = new System.Drawing.Point(394, 3);
            btn_ok.Name = "btn_ok";
            btn_ok.Size = new System.Drawing.Size(75, 23);
            btn_ok.TabIndex = 13;
            btn_ok.Text = "Ok";
            btn_ok.UseVisualStyleBackColor = true;
            // 
            // grp_Links
            // 
            grp_Links.AutoSize = true;
            tableLayoutPanel1.SetColumnSpan(grp_Links, 2);
            grp_Links.Controls.Add(tableLayoutPanel2);
            grp_Links.Dock = System.Windows.Forms.DockStyle.Fill;
            grp_Links.Location = new System.Drawing.Point(3, 119);
            grp_Links.Name = "grp_Links";
            grp_Links.Size = new System.Drawing.Size(553, 196);
            grp_Links.TabIndex = 99;
            grp_Links.TabStop = false;
            grp_Links.Text = "Links";
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(txt_quickLinkPath, 2, 5);
            tableLayoutPanel2.Controls.Add(txt_DesktopLinkFolder, 2, 3);
            tableLayoutPanel2.Controls.Add(txt_quickLinkName, 2, 4);
            tableLayoutPanel2.Controls.Add(txt_startMenuLinkPath, 2, 1);
            tableLayoutPanel2.Controls.Add(txt_DesktopLinkName, 2, 2);
            tableLayoutPanel2.Controls.Add(lbl_X_QLName, 1, 4);
            tableLayoutPanel2.Controls.Add(txt_startMenuLinkName, 2, 0);
            tableLayoutPanel2.Controls.Add(lbl_x_dkName, 1, 2);
            tableLayoutPanel2.Controls.Add(lbl_X_StartMenuFolder, 1, 1);
            tableLayoutPanel2.Controls.Add(lbl_X_StartMenuDescription, 1, 0);
            tableLayoutPanel2.Controls.Add(chk_startMenuLink, 0, 0);
            tableLayoutPanel2.Controls.Add(chk_desktopLink, 0, 2);
            tableLayoutPanel2.Controls.Add(lbl_x_dkPath, 1, 3);
            tableLayoutPanel2.Controls.Add(chk_QuickLaunchLink, 0, 4);
            tableLayoutPanel2.Controls.Add(lbl_X_QLPath, 1, 5);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new System.Drawing.Point(3, 19);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 6;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.Size = new System.Drawing.Size(547, 174);
            tableLayoutPanel2.TabIndex = 99;
            // 
            // txt_quickLinkPath
            // 
            txt_quickLinkPath.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_quickLinkPath.Enabled = false;
            txt_quickLinkPath.Location = new System.Drawing.Point(242, 148);
            txt_quickLinkPath.Name = "txt_quickLinkPath";
            txt_quickLinkPath.Size = new System.Drawing.Size(302, 23);
            txt_quickLinkPath.TabIndex = 12;
            txt_quickLinkPath.TextChanged += textBox8_TextChanged;
            // 
            // txt_DesktopLinkFolder
            // 
            txt_DesktopLinkFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_DesktopLinkFolder.Enabled = false;
            txt_DesktopLinkFolder.Location = new System.Drawing.Point(242, 90);
            txt_DesktopLinkFolder.Name = "txt_DesktopLinkFolder";
            txt_DesktopLinkFolder.Size = new System.Drawing.Size(302, 23);
            txt_DesktopLinkFolder.TabIndex = 9;
            txt_DesktopLinkFolder.TextChanged += txt_DesktopLinkFolder_TextChanged;
            // 
            // txt_quickLinkName
            // 
            txt_quickLinkName.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_quickLinkName.Enabled = false;
            txt_quickLinkName.Location = new System.Drawing.Point(242, 119);
            txt_quickLinkName.Name = "txt_quickLinkName";
            txt_quickLinkName.Size = new System.Drawing.Size(302, 23);
            txt_quickLinkName.TabIndex = 11;
            txt_quickLinkName.TextChanged += textBox7_TextChanged;
            // 
            // txt_startMenuLinkPath
            // 
            txt_startMenuLinkPath.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_startMenuLinkPath.Enabled = false;
            txt_startMenuLinkPath.Location = new System.Drawing.Point(242, 32);
            txt_startMenuLinkPath.Name = "txt_startMenuLinkPath";
            txt_startMenuLinkPath.Size = new System.Drawing.Size(302, 23);
            txt_startMenuLinkPath.TabIndex = 6;
            txt_startMenuLinkPath.TextChanged += txt_startMenuLinkPath_TextChanged;
            // 
            // txt_DesktopLinkName
            // 
            txt_DesktopLinkName.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_DesktopLinkName.Enabled = false;
            txt_DesktopLinkName.Location = new System.Drawing.Point(242, 61);
            txt_DesktopLinkName.Name = "txt_DesktopLinkName";
            txt_DesktopLinkName.Size = new System.Drawing.Size(302, 23);
            txt_DesktopLinkName.TabIndex = 8;
            txt_DesktopLinkName.TextChanged += txt_DesktopLinkName_TextChanged;
            // 
            // lbl_X_QLName
            // 
            lbl_X_QLName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_X_QLName.AutoSize = true;
            lbl_X_QLName.Location = new System.Drawing.Point(158, 123);
            lbl_X_QLName.Name = "lbl_X_QLName";
            lbl_X_QLName.Size = new System.Drawing.Size(78, 15);
            lbl_X_QLName.TabIndex = 99;
            lbl_X_QLName.Text = "Description :";
            // 
            // txt_startMenuLinkName
            // 
            txt_startMenuLinkName.Dock = System.Windows.Forms.DockStyle.Fill;
            txt_startMenuLinkName.Enabled = false;
            txt_startMenuLinkName.Location = new System.Drawing.Point(242, 3);
            txt_startMenuLinkName.Name = "txt_startMenuLinkName";
            txt_startMenuLinkName.Size = new System.Drawing.Size(302, 23);
            txt_startMenuLinkName.TabIndex = 5;
            txt_startMenuLinkName.TextChanged += txt_startMenuLinkName_TextChanged;
            // 
            // lbl_x_dkName
            // 
            lbl_x_dkName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_x_dkName.AutoSize = true;
            lbl_x_dkName.Location = new System.Drawing.Point(158, 65);
            lbl_x_dkName.Name = "lbl_x_dkName";
            lbl_x_dkName.Size = new System.Drawing.Size(78, 15);
            lbl_x_dkName.TabIndex = 99;
            lbl_x_dkName.Text = "Description :";
            // 
            // lbl_X_StartMenuFolder
            // 
            lbl_X_StartMenuFolder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_X_StartMenuFolder.AutoSize = true;
            lbl_X_StartMenuFolder.Location = new System.Drawing.Point(158, 36);
            lbl_X_StartMenuFolder.Name = "lbl_X_StartMenuFolder";
            lbl_X_StartMenuFolder.Size = new System.Drawing.Size(47, 15);
            lbl_X_StartMenuFolder.TabIndex = 99;
            lbl_X_StartMenuFolder.Text = "Folder :";
            // 
            // lbl_X_StartMenuDescription
            // 
            lbl_X_StartMenuDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_X_StartMenuDescription.AutoSize = true;
            lbl_X_StartMenuDescription.Location = new System.Drawing.Point(158, 7);
            lbl_X_StartMenuDescription.Name = "lbl_X_StartMenuDescription";
            lbl_X_StartMenuDescription.Size = new System.Drawing.Size(78, 15);
            lbl_X_StartMenuDescription.TabIndex = 99;
            lbl_X_StartMenuDescription.Text = "Description :";
            // 
            // chk_startMenuLink
            // 
            chk_startMenuLink.Anchor = System.Windows.Forms.AnchorStyles.Right;
            chk_startMenuLink.AutoSize = true;
            chk_startMenuLink.Location = new System.Drawing.Point(3, 5);
            chk_startMenuLink.Name = "chk_startMenuLink";
            chk_startMenuLink.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            chk_startMenuLink.Size = new System.Drawing.Size(149, 19);
            chk_startMenuLink.TabIndex = 4;
            chk_startMenuLink.Text = "Create MyPrograms link";
            chk_startMenuLink.UseVisualStyleBackColor = true;
            chk_startMenuLink.CheckedChanged += checkBox1_CheckedChanged;
            // 
            // chk_desktopLink
            // 
            chk_desktopLink.Anchor = System.Windows.Forms.AnchorStyles.Right;
            chk_desktopLink.AutoSize = true;
            chk_desktopLink.Location = new System.Drawing.Point(15, 63);
            chk_desktopLink.Name = "chk_desktopLink";
            chk_desktopLink.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            chk_desktopLink.Size = new System.Drawing.Size(137, 19);
            chk_desktopLink.TabIndex = 7;
            chk_desktopLink.Text = "Create Desktop Link";
            chk_desktopLink.UseVisualStyleBackColor = true;
            chk_desktopLink.CheckStateChanged += chk_desktopLink_CheckStateChanged;
            // 
            // lbl_x_dkPath
            // 
            lbl_x_dkPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_x_dkPath.AutoSize = true;
            lbl_x_dkPath.Location = new System.Drawing.Point(158, 94);
            lbl_x_dkPath.Name = "lbl_x_dkPath";
            lbl_x_dkPath.Size = new System.Drawing.Size(47, 15);
            lbl_x_dkPath.TabIndex = 99;
            lbl_x_dkPath.Text = "Folder :";
            // 
            // chk_QuickLaunchLink
            // 
            chk_QuickLaunchLink.Anchor = System.Windows.Forms.AnchorStyles.Right;
            chk_QuickLaunchLink.AutoSize = true;
            chk_QuickLaunchLink.Location = new System.Drawing.Point(38, 121);
            chk_QuickLaunchLink.Name = "chk_QuickLaunchLink";
            chk_QuickLaunchLink.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            chk_QuickLaunchLink.Size = new System.Drawing.Size(114, 19);
            chk_QuickLaunchLink.TabIndex = 10;
            chk_QuickLaunchLink.Text = "Create Quick Link";
            chk_QuickLaunchLink.UseVisualStyleBackColor = true;
            chk_QuickLaunchLink.CheckedChanged += checkBox3_CheckedChanged;
            // 
            // lbl_X_QLPath
            // 
            lbl_X_QLPath.Anchor = System.Windows.Forms.AnchorStyles.Left;
            lbl_X_QLPath.AutoSize = true;
            lbl_X_QLPath.Location = new System.Drawing.Point(158, 152);
            lbl_X_QLPath.Name = "lbl_X_QLPath";
            lbl_X_QLPath.Size = new System.Drawing.Size(47, 15);
            lbl_X_QLPath.TabIndex = 99;
            lbl_X_QLPath.Text = "Folder :";
            // 
            // AppEntryForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(559, 357);
            Controls.Add(tableLayoutPanel1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(575, 190);
            Name = "AppEntry_Form";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Add a new Application";
            FormClosing += AppEntry_Form_FormClosing;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            grp_Links.ResumeLayout(false);
            grp_Links.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
    }

    #endregion
}
