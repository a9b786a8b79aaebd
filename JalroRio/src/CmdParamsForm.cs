/*
 * Shows a form with a read-only, multi-line text box of command parameters and a close button
 * below it. The texts for the title, the text box and the button all come from the localizer when
 * the session changes.
 */
using JalroRio.EvaLang;

internal class CmdParamsForm : DocumentForm
{
    private global::System.ComponentModel.IContainer components;
    private global::System.Windows.Forms.TextBox TextBox_Param;
    private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private global::System.Windows.Forms.Button CloseButton;

    public CmdParamsForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The text box content is itself a localized string, so changing the language also changes the
    /// parameter text shown.
    /// </summary>
    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.GetFormText(LangKeys.CmdParameters.CmdParams_Form);
        this.TextBox_Param.Text = Program.Localizer.GetFormText(LangKeys.CmdParameters.txb_cmdParams);
        this.CloseButton.Text = Program.Localizer.GetFormText(LangKeys.CmdParameters.btn_ok);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The close button's DialogResult of OK closes the form when it is shown as a dialog.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CmdParamsForm));
        this.TextBox_Param = new System.Windows.Forms.TextBox();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.CloseButton = new System.Windows.Forms.Button();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // TextBox_Param
        // 
        this.TextBox_Param.Dock = System.Windows.Forms.DockStyle.Fill;
        this.TextBox_Param.Location = new System.Drawing.Point(3, 3);
        this.TextBox_Param.Multiline = true;
        this.TextBox_Param.Name = "TextBox_Param";
        this.TextBox_Param.ReadOnly = true;
        this.TextBox_Param.Size = new System.Drawing.Size(383, 280);
        this.TextBox_Param.TabIndex = 1;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 1;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.TextBox_Param, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.CloseButton, 0, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.Size = new System.Drawing.Size(389, 329);
        this.tableLayoutPanel1.TabIndex = 1;
        // 
        // CloseButton
        // 
        this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.CloseButton.Location = new System.Drawing.Point(304, 296);
        this.CloseButton.Margin = new System.Windows.Forms.Padding(10);
        this.CloseButton.Name = "CloseButton";
        this.CloseButton.Size = new System.Drawing.Size(75, 23);
        this.CloseButton.TabIndex = 0;
        this.CloseButton.Text = "&Close";
        this.CloseButton.UseVisualStyleBackColor = true;
        // 
        // CmdParamsForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.ClientSize = new System.Drawing.Size(389, 329);
        this.Controls.Add(this.tableLayoutPanel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "InputCommandParameterWnd";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Command Parameters";
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
