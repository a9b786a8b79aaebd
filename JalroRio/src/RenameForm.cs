using System;
using System.Drawing;
using System.Windows.Forms;
using JalroRio;
using EvaLang = JalroRio.EvaLang;

internal class RenameForm : DocumentForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox inputTextBox;
    private System.Windows.Forms.FlowLayoutPanel buttonPanel;
    private System.Windows.Forms.Button cancelButton;
    private System.Windows.Forms.Button okButton;

    #region Windows Form Designer

    // Erforderlich für die Designerunterstützung - nicht mit dem Code-Editor ändern 
    public RenameForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Captions are taken from the localizer each time the session changes, replacing the designer
    /// texts.
    /// </summary>
    protected override void OnSessionChanged()
    {
        this.Text = Program.Localizer.Translate(EvaLang.LangKeys.Rename_Form.Title_Text);
        this.okButton.Text = Program.Localizer.Translate(EvaLang.LangKeys.Rename_Form.btn_ok);
        this.cancelButton.Text = Program.Localizer.Translate(EvaLang.LangKeys.Rename_Form.btn_cancel);
    }

    public string EnteredText
    {
        get { return inputTextBox.Text; }
        set { inputTextBox.Text = value; }
    }
    private void OnInputTextChanged(object sender, System.EventArgs e)
    {
        // The tip is refreshed on every edit, so invalid characters show while typing.
        ApplicationController.ShowInvalidCharTip(inputTextBox, true);
    }
    private void OnInputKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Enter:
                // SuppressKeyPress stops the Enter key reaching the text box, so it makes no beep
                // or new line.
                e.SuppressKeyPress = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
                break;
            case Keys.Escape:
                e.Handled = true;
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                break;
            default:
                // Other keys go on to the text box as usual.
                e.Handled = false;
                break;
        }
    }
    /// <summary>
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            (components).Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        this.inputTextBox = new System.Windows.Forms.TextBox();
        this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.cancelButton = new System.Windows.Forms.Button();
        this.okButton = new System.Windows.Forms.Button();
        this.buttonPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // maskedTextBox1
        // 
        this.inputTextBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.inputTextBox.Location = new System.Drawing.Point(5, 5);
        this.inputTextBox.Name = "maskedTextBox1";
        this.inputTextBox.Size = new System.Drawing.Size(274, 23);
        this.inputTextBox.TabIndex = 0;
        this.inputTextBox.TextChanged += new System.EventHandler(this.OnInputTextChanged);
        this.inputTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
        // 
        // flowLayoutPanel1
        // 
        this.buttonPanel.AutoSize = true;
        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.buttonPanel.Location = new System.Drawing.Point(5, 28);
        this.buttonPanel.Name = "flowLayoutPanel1";
        this.buttonPanel.Size = new System.Drawing.Size(274, 29);
        this.buttonPanel.TabIndex = 12;
        // 
        // button_cancel
        // 
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(196, 3);
        this.cancelButton.Name = "button_cancel";
        this.cancelButton.Size = new System.Drawing.Size(75, 23);
        this.cancelButton.TabIndex = 1;
        this.cancelButton.Text = "cancel";
        this.cancelButton.UseVisualStyleBackColor = true;
        // 
        // button_ok
        // 
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(115, 3);
        this.okButton.Name = "button_ok";
        this.okButton.Size = new System.Drawing.Size(75, 23);
        this.okButton.TabIndex = 0;
        this.okButton.Text = "OK";
        this.okButton.UseVisualStyleBackColor = true;
        // 
        // eva_Rename
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(284, 62);
        this.Controls.Add(this.inputTextBox);
        this.Controls.Add(this.buttonPanel);
        this.MinimumSize = new System.Drawing.Size(300, 100);
        this.Name = "eva_Rename";
        this.Padding = new System.Windows.Forms.Padding(5);
        this.Text = "eva_Rename";
        this.buttonPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
