using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static JalroRio.EvaLang.LangKeys;

class BaseControl : UserControl
{
    internal BaseControl()
        : base()
    {
        this.InitializeComponent();
        if (Program.Localizer != null)
            Program.Localizer.LanguageChanged += OnLangChange_handler;
    }

    protected virtual void OnSettingsChanged()
    {
        
    }

    private void OnLangChange_handler(object Sender, EventArgs eArgs)
    {
        this.OnSettingsChanged();
    }

    public void ReloadContent()
    {
        this.BeforeReload();
        this.OnContentReloaded();        
    }

    public virtual void OnContentReloaded()
    {

    }
    private void BeforeReload()
    {
       
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.Name = "BaseControl";
        this.ResumeLayout(false);
        this.Load += new System.EventHandler(this.OnControlLoad);
    }

    private void OnControlLoad(object sender, EventArgs e)
    {
        LocalizationStore localizer = Program.Localizer;

        if (localizer != null)
            this.OnSettingsChanged();

        this.ReloadContent();
    }
}



internal class MessageDialog : DocumentForm
{
    public enum ButtonMode
    {
        Ok = 0,
        YesNo = 1,
        YesNoCancel = 2,
    }
    public enum IconKind
    {
        NoIcon = 0,
        Error = 1,
        Warning = 2,
        Question = 3
    }


    private bool detailsExpanded;

    private ButtonMode buttonMode;
    private IconKind iconKind;

    System.ComponentModel.IContainer components;
    private System.Windows.Forms.TableLayoutPanel layoutPanel;
    private System.Windows.Forms.Button btnExt;
    private System.Windows.Forms.TextBox txtInfo;
    private System.Windows.Forms.PictureBox picIcon;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnNo;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.CheckBox chbUseCheckbox;
    private System.Windows.Forms.Label lblMessage;


    public MessageDialog(string Title_Key, string Message_Key, System.Exception Error, ButtonMode buttons)
    {
        this.Setup(Title_Key, Message_Key, Error, IconKind.Error, buttons, false, null);
    }


    public MessageDialog(string Title_Key, string Message_Key, IconKind Icon, ButtonMode buttons, bool UseCheckbox, string CheckboxText_Key)
    {
        this.Setup(Title_Key, Message_Key, null, Icon, buttons, UseCheckbox, CheckboxText_Key);
    }

    public bool OptionChecked
    {
        get
        {
            return this.chbUseCheckbox.Checked;
        }
    }

    public static void ShowCustom(string Title_Key, string Message_Key, IconKind int_Icon, ButtonMode int_Buttons, bool bool_UseCheckbox, string String_CheckboxText_Key)
    {
        MessageDialog showmbox = new MessageDialog(Title_Key, Message_Key, int_Icon, int_Buttons, bool_UseCheckbox, String_CheckboxText_Key);
        showmbox.ShowDialog();
    }

    public static void ShowInfo(string Title_Key, string Message_Key)
    {
        MessageDialog showmbox = new MessageDialog(Title_Key, Message_Key, IconKind.Error, ButtonMode.Ok, false, null);
        showmbox.ShowDialog();
    }
    public static void ShowError(string Title_Key, string Message_Key, System.Exception Error)
    {
        MessageDialog showmbox = new MessageDialog(Title_Key, Message_Key, Error, ButtonMode.Ok);
        showmbox.ShowDialog();
    }

    public static void ShowWarning(string Title_Key, string Message_Key)
    {
        MessageDialog showmbox = new MessageDialog(Title_Key, Message_Key, IconKind.Warning, ButtonMode.Ok, false, null);
        showmbox.ShowDialog();
    }
    public static DialogResult ShowQuestion(string Title_Key, string Message_Key)
    {
        MessageDialog showmbox = new MessageDialog(Title_Key, Message_Key, IconKind.Warning, ButtonMode.YesNo, false, null);
        return showmbox.ShowDialog();
    }

    private void Setup(string Title, string Message, System.Exception Error, IconKind Icon, ButtonMode Buttons, bool UseCheckbox, string CheckboxText)
    {
        this.InitializeComponent();

        this.Text = Title;
        this.lblMessage.Text = Message;
        this.iconKind = Icon;
        this.buttonMode = Buttons;

        if (UseCheckbox == false)
        {
            this.chbUseCheckbox.Visible = false;
            this.chbUseCheckbox.Text = string.Empty;
        }
        else
        {
            this.chbUseCheckbox.Visible = true;
            this.chbUseCheckbox.Text = CheckboxText;
        }


        switch (this.iconKind)
        {

            case IconKind.NoIcon:
                this.picIcon.Image = null;
                this.picIcon.Visible = false;
                break;
            case IconKind.Error:
                this.picIcon.Image = JalroRio.Properties.Resources.BitmapResource15;
                this.picIcon.Visible = true;
                break;
            case IconKind.Warning:
                this.picIcon.Image = JalroRio.Properties.Resources.BitmapResource17;
                this.picIcon.Visible = true;
                break;
            default:
                this.picIcon.Image = null;
                this.picIcon.Visible = false;
                break;
        }



        switch (this.buttonMode)
        {

            case ButtonMode.Ok:
                this.btnOk.Visible = true;
                this.btnOk.Text = Program.Localizer.Translate(ExtMessageBox.btn_ok);
                this.btnOk.DialogResult = DialogResult.OK;

                this.btnNo.Visible = false;
                this.btnCancel.Visible = false;
                break;
            case ButtonMode.YesNo:
                this.btnOk.Visible = true;
                this.btnOk.Text = Program.Localizer.Translate(ExtMessageBox.btn_yes);
                this.btnOk.DialogResult = DialogResult.Yes;

                this.btnNo.Visible = true;
                this.btnNo.Text = Program.Localizer.Translate(ExtMessageBox.btn_no);
                this.btnNo.DialogResult = DialogResult.No;

                this.btnCancel.Visible = false;
                break;
            case ButtonMode.YesNoCancel:
                this.btnOk.Visible = true;
                this.btnOk.Text = Program.Localizer.Translate(ExtMessageBox.btn_yes);
                this.btnOk.DialogResult = DialogResult.Yes;


                this.btnNo.Visible = true;
                this.btnNo.Text = Program.Localizer.Translate(ExtMessageBox.btn_no);
                this.btnNo.DialogResult = DialogResult.No;


                this.btnCancel.Visible = true;
                this.btnCancel.Text = Program.Localizer.Translate(ExtMessageBox.btn_cancel);
                this.btnCancel.DialogResult = DialogResult.Cancel;
                break;
        }

        this.OnSessionChanged();


        detailsExpanded = false;
        this.ApplyExpandedState(detailsExpanded, UseCheckbox);

        if (Error != null)
        {
            this.txtInfo.Text = Error.ToString();

            if (Error.InnerException != null)
                this.txtInfo.Text += "\r\n\r\nINNER EXCEPTION:\r\n\r\n" + Error.InnerException.ToString();
        }
        else
        {
            this.btnExt.Visible = false;
        }
    }

    private void ApplyExpandedState(bool blnExt, bool UseCheckBox)
    {


        if (blnExt)
        {
            int ActualHeight = 350 + this.lblMessage.Size.Height;

            this.Height = ActualHeight;

            this.btnExt.Text = Program.Localizer.Translate(ExtMessageBox.btn_detail_hide);

            this.txtInfo.Visible = true;
        }
        else
        {
            this.Height = 120;

            if (this.lblMessage.Size.Height > 30)
                this.Height = this.Height + (this.lblMessage.Size.Height - 30);


            this.btnExt.Text = Program.Localizer.Translate(ExtMessageBox.btn_detail_show);

            this.txtInfo.Visible = false;
        }


        if (UseCheckBox == true)
        {
            this.Height = 120 + 30 + this.chbUseCheckbox.Height;
        }


    }

    private void OnDetailsClick(object sender, EventArgs e)
    {
        this.detailsExpanded = !this.detailsExpanded;
        this.ApplyExpandedState(this.detailsExpanded, false);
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
        this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.btnExt = new System.Windows.Forms.Button();
        this.picIcon = new System.Windows.Forms.PictureBox();
        this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnNo = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.txtInfo = new System.Windows.Forms.TextBox();
        this.chbUseCheckbox = new System.Windows.Forms.CheckBox();
        this.lblMessage = new System.Windows.Forms.Label();
        this.layoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // bapShowExt
        // 
        this.layoutPanel.ColumnCount = 2;
        this.layoutPanel.ColumnStyles.Add(new ColumnStyle());
        this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.layoutPanel.Controls.Add(this.btnExt, 0, 1);
        this.layoutPanel.Controls.Add(this.picIcon, 0, 0);
        this.layoutPanel.Controls.Add(this.buttonPanel, 1, 1);
        this.layoutPanel.Controls.Add(this.txtInfo, 0, 3);
        this.layoutPanel.Controls.Add(this.chbUseCheckbox, 0, 2);
        this.layoutPanel.Controls.Add(this.lblMessage, 1, 0);
        this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutPanel.Location = new System.Drawing.Point(0, 0);
        this.layoutPanel.Name = "bapShowExt";
        this.layoutPanel.RowCount = 1;
        this.layoutPanel.RowStyles.Add(new RowStyle());
        this.layoutPanel.RowStyles.Add(new RowStyle());
        this.layoutPanel.RowStyles.Add(new RowStyle());
        this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.layoutPanel.Size = new System.Drawing.Size(556, 286);
        this.layoutPanel.TabIndex = 1;
        // 
        // btnExt
        // 
        this.btnExt.Location = new System.Drawing.Point(10, 60);
        this.btnExt.Margin = new System.Windows.Forms.Padding(10);
        this.btnExt.Name = "btnExt";
        this.btnExt.Size = new System.Drawing.Size(111, 23);
        this.btnExt.TabIndex = 2;
        this.btnExt.Text = "bapTxtDetailed";
        this.btnExt.UseVisualStyleBackColor = true;
        this.btnExt.Click += new System.EventHandler(this.OnDetailsClick);
        // 
        // picIcon
        // 
        this.picIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.picIcon.Location = new System.Drawing.Point(47, 5);
        this.picIcon.Margin = new System.Windows.Forms.Padding(15, 5, 3, 5);
        this.picIcon.Name = "picIcon";
        this.picIcon.Size = new System.Drawing.Size(48, 40);
        this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
        this.picIcon.TabIndex = 4;
        this.picIcon.TabStop = false;
        // 
        // bapBottButton
        // 
        this.buttonPanel.Controls.Add(this.btnCancel);
        this.buttonPanel.Controls.Add(this.btnNo);
        this.buttonPanel.Controls.Add(this.btnOk);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.buttonPanel.Location = new System.Drawing.Point(134, 53);
        this.buttonPanel.Name = "bapBottButton";
        this.buttonPanel.Size = new System.Drawing.Size(419, 37);
        this.buttonPanel.TabIndex = 5;
        // 
        // btn2
        // 
        this.btnCancel.Location = new System.Drawing.Point(341, 3);
        this.btnCancel.Name = "btn2";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 0;
        this.btnCancel.Text = "bapBottCancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Visible = false;
        // 
        // btn2
        // 
        this.btnNo.Location = new System.Drawing.Point(260, 3);
        this.btnNo.Name = "btn2";
        this.btnNo.Size = new System.Drawing.Size(75, 23);
        this.btnNo.TabIndex = 1;
        this.btnNo.Text = "bapBottNo";
        this.btnNo.UseVisualStyleBackColor = true;
        this.btnNo.Visible = false;
        // 
        // btn1
        // 
        this.btnOk.Location = new System.Drawing.Point(179, 3);
        this.btnOk.Name = "btn1";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 2;
        this.btnOk.Text = "bapBottOk";
        this.btnOk.UseVisualStyleBackColor = true;
        this.btnOk.Visible = false;
        // 
        // txtInfo
        // 
        this.layoutPanel.SetColumnSpan(this.txtInfo, 2);
        this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtInfo.Location = new System.Drawing.Point(10, 128);
        this.txtInfo.Margin = new System.Windows.Forms.Padding(10);
        this.txtInfo.Multiline = true;
        this.txtInfo.Name = "txtInfo";
        this.txtInfo.ReadOnly = true;
        this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.txtInfo.Size = new System.Drawing.Size(536, 148);
        this.txtInfo.TabIndex = 3;
        // 
        // chbUseCheckbox
        // 
        this.chbUseCheckbox.AutoSize = true;
        this.layoutPanel.SetColumnSpan(this.chbUseCheckbox, 2);
        this.chbUseCheckbox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.chbUseCheckbox.Location = new System.Drawing.Point(3, 96);
        this.chbUseCheckbox.Name = "chbUseCheckbox";
        this.chbUseCheckbox.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
        this.chbUseCheckbox.Size = new System.Drawing.Size(550, 19);
        this.chbUseCheckbox.TabIndex = 6;
        this.chbUseCheckbox.Text = "bapChbUseCheckbox";
        this.chbUseCheckbox.UseVisualStyleBackColor = true;
        // 
        // lblMessage
        // 
        this.lblMessage.AutoSize = true;
        this.lblMessage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblMessage.Location = new System.Drawing.Point(141, 10);
        this.lblMessage.Margin = new System.Windows.Forms.Padding(10);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new System.Drawing.Size(405, 30);
        this.lblMessage.TabIndex = 0;
        this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // MiniForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(556, 286);
        this.Controls.Add(this.layoutPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(558, 120);
        this.Name = "MiniForm";
        this.layoutPanel.ResumeLayout(false);
        this.layoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }
}
