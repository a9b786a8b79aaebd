/*
 * Asks the user for a password. A label shows an info text, a masked text box takes the input, and
 * the OK and Cancel buttons carry DialogResult.OK and DialogResult.Cancel, so clicking either
 * closes a form shown as a dialog with that result. OnSessionChanged swaps the English designer
 * captions for localized strings, and the caller reads PasswordText to get what was typed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

/// <summary>
/// Only the title, the two button captions and the info label are localized; the text box has no
/// caption.
/// </summary>
internal class PasswordQueryForm2 : DocumentForm
{
    //// member
    ////////////////////////////////////////////////////////////////

    #region member from Designer

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.FlowLayoutPanel pnl_ButtonContainer;
    private System.Windows.Forms.Button btn_cancel;
    private System.Windows.Forms.Button btn_ok;
    private System.Windows.Forms.Label lbl_InfoText;
    /// <summary>
    /// Typed characters are shown masked through UseSystemPasswordChar; outside the class the text
    /// is read through PasswordText.
    /// </summary>
    private System.Windows.Forms.TextBox txt_User_Password;

    #endregion

    ////////////////////////////////////////////////////////////////
    /// 
    
    /// <summary>
    /// Passwort der User-Input
    /// </summary>
    public string PasswordText
    {
        get
        {
            // No copy is kept: the value is the text box content at the moment of the call.
            return this.txt_User_Password.Text;
        }
    }

    //--// protected methods

    #region protected methods

    protected override void OnSessionChanged()
    {
        // Overwrites the designer default "PasswordEntryForm" with the localized title.
        this.Text                                                       = Program.Localizer.GetString(LangKeys.PasswordQueryForm.Title_Text);

        this.btn_ok.Text                                                = Program.Localizer.GetString(LangKeys.PasswordQueryForm.btn_ok);
        this.btn_cancel.Text                                            = Program.Localizer.GetString(LangKeys.PasswordQueryForm.btn_cancel);
        this.lbl_InfoText.Text                                          = Program.Localizer.GetString(LangKeys.PasswordQueryForm.lbl_InfoText);
    }

    #endregion

    //// private methods

    /// <summary>
    /// Abbrechen
    /// </summary>
    private void btn_cancel_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Weiter
    /// </summary>
    private void btn_ok_Click(object sender, EventArgs e)
    {
    }


    //--// eventhandler
    ////////////////////////////////////////////////////////////////

    #region CTOR eventhandler

    public PasswordQueryForm2()
    {
        //      Initialisieren
        InitializeComponent();
    }

    #endregion
    
    #region Dispose

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so it stays null and the call goes
        // straight to the base Dispose.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion

    #region Designer Code

    /// <summary>
    /// Windows Form-Designer generated code
    /// </summary>
    private void InitializeComponent()
    {
        this.pnl_ButtonContainer = new System.Windows.Forms.FlowLayoutPanel();
        this.btn_cancel = new System.Windows.Forms.Button();
        this.btn_ok = new System.Windows.Forms.Button();
        this.lbl_InfoText = new System.Windows.Forms.Label();
        this.txt_User_Password = new System.Windows.Forms.TextBox();
        this.pnl_ButtonContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnl_ButtonContainer
        // 
        this.pnl_ButtonContainer.AutoSize = true;
        this.pnl_ButtonContainer.Controls.Add(this.btn_cancel);
        this.pnl_ButtonContainer.Controls.Add(this.btn_ok);
        this.pnl_ButtonContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnl_ButtonContainer.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.pnl_ButtonContainer.Location = new System.Drawing.Point(0, 94);
        this.pnl_ButtonContainer.Name = "pnl_ButtonContainer";
        this.pnl_ButtonContainer.Size = new System.Drawing.Size(335, 29);
        this.pnl_ButtonContainer.TabIndex = 9;
        // 
        // btn_cancel
        // 
        this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btn_cancel.Location = new System.Drawing.Point(257, 3);
        this.btn_cancel.Name = "btn_cancel";
        this.btn_cancel.Size = new System.Drawing.Size(75, 23);
        this.btn_cancel.TabIndex = 1;
        this.btn_cancel.Text = "Cancel";
        this.btn_cancel.UseVisualStyleBackColor = true;
        this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
        // 
        // btn_ok
        // 
        this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btn_ok.Location = new System.Drawing.Point(176, 3);
        this.btn_ok.Name = "btn_ok";
        this.btn_ok.Size = new System.Drawing.Size(75, 23);
        this.btn_ok.TabIndex = 0;
        this.btn_ok.Text = "OK";
        this.btn_ok.UseVisualStyleBackColor = true;
        this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
        // 
        // lbl_InfoText
        //             
        this.lbl_InfoText.Dock = System.Windows.Forms.DockStyle.Top;
        this.lbl_InfoText.Location = new System.Drawing.Point(0, 0);
        this.lbl_InfoText.Name = "lbl_InfoText";
        this.lbl_InfoText.Padding = new System.Windows.Forms.Padding(5);
        this.lbl_InfoText.Size = new System.Drawing.Size(335, 60);
        this.lbl_InfoText.TabIndex = 10;
        this.lbl_InfoText.Text = "lbl_InfoText";
        // 
        // txt_User_Password
        // 
        this.txt_User_Password.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txt_User_Password.Location = new System.Drawing.Point(12, 66);
        this.txt_User_Password.Name = "txt_User_Password";
        this.txt_User_Password.Size = new System.Drawing.Size(311, 23);
        this.txt_User_Password.TabIndex = 0;
        this.txt_User_Password.UseSystemPasswordChar = true;
        // 
        // PasswordEntryForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(335, 123);
        this.Controls.Add(this.txt_User_Password);
        this.Controls.Add(this.lbl_InfoText);
        this.Controls.Add(this.pnl_ButtonContainer);
        this.MinimumSize = new System.Drawing.Size(351, 161   );
        this.Name = "PasswordEntryForm";
        this.Text = "PasswordEntryForm";
        this.pnl_ButtonContainer.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
