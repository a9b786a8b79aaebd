/*
 * Edits proxy settings held in a ProxySettings2 instance. The constructor copies its type and
 * fields into two radio buttons and five text boxes. The two CheckedChanged handlers keep the
 * radio buttons opposite each other, with internal_UpdateControlCheck as a shared flag so neither
 * re-enters the other, and the host, port and credential panels are enabled only in manual mode.
 * On an OK close, FormClosing writes the fields back and calls Save; an exception there shows an
 * error and keeps the form open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using LangKeys = JalroRio.EvaLang.LangKeys;

internal class ProxySettingsForm : DocumentForm
{
    //// member
    ////////////////////////////////////////////////////////////////

    private bool internal_UpdateControlCheck;

    #region member from Designer

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.RadioButton rb_System;
    private System.Windows.Forms.RadioButton rb_Custom;
    private System.Windows.Forms.Label lbl_Hostname;
    private System.Windows.Forms.TextBox txt_Hostname;
    private System.Windows.Forms.Label lbl_Port;
    private System.Windows.Forms.TextBox txt_Port;
    private System.Windows.Forms.TableLayoutPanel pnl_SettingsContainer;
    private System.Windows.Forms.Button btn_Cancel;
    private System.Windows.Forms.FlowLayoutPanel pnl_ButtonContainer;
    private System.Windows.Forms.Button btn_Ok;
    private System.Windows.Forms.TableLayoutPanel pnl_CredentialsContainer;
    private System.Windows.Forms.Label lbl_Username;
    private System.Windows.Forms.Label lbl_Password;
    private System.Windows.Forms.TextBox txt_Username;
    private System.Windows.Forms.TextBox txt_Password;
    private System.Windows.Forms.Label lbl_Domain;
    private System.Windows.Forms.TextBox txt_Domain;

    #endregion

    /// <summary>
    /// The field initializer creates it, so it already exists when the constructor body reads
    /// ProxyType and the stored fields from it.
    /// </summary>
    private ProxySettings2 proxySettings = new ProxySettings2();

    //--// protected methods

    #region protected methods

    protected override void OnSessionChanged()
    {
        // Replaces the English captions set in InitializeComponent; the text boxes and panel
        // layout are left as they are.
        this.Text                                                       = Program.Localizer.GetString(LangKeys.ProxySettings.Title_Text);
        
        this.rb_System.Text                                             = Program.Localizer.GetString(LangKeys.ProxySettings.rb_ProxySettings_FromSystem);
        this.rb_Custom.Text                                             = Program.Localizer.GetString(LangKeys.ProxySettings.rb_ProxySettings_Manual);
        
        this.lbl_Hostname.Text                                          = Program.Localizer.GetString(LangKeys.ProxySettings.lbl_Hostname);
        this.lbl_Port.Text                                              = Program.Localizer.GetString(LangKeys.ProxySettings.lbl_Port);
        this.lbl_Username.Text                                          = Program.Localizer.GetString(LangKeys.ProxySettings.lbl_Username);
        this.lbl_Password.Text                                          = Program.Localizer.GetString(LangKeys.ProxySettings.lbl_Password);
        this.lbl_Domain.Text                                            = Program.Localizer.GetString(LangKeys.ProxySettings.lbl_Domain);

        this.btn_Ok.Text                                                = Program.Localizer.GetString(LangKeys.ProxySettings.btn_ok);
        this.btn_Cancel.Text                                            = Program.Localizer.GetString(LangKeys.ProxySettings.btn_cancel);
    }

    #endregion

    //// private methods

    #region private methods

    /// <summary>
    /// rb_System - CheckedChanged
    /// </summary>
    private void ProxyForm_rb_System_CheckedChanged(object sender, EventArgs e)
    {
        // While the flag is set, the handler triggered by the assignment below returns without
        // syncing back. For example, choosing rb_System sets the flag and unchecks rb_Custom,
        // whose handler then skips its own sync, and the flag is cleared.
        if (internal_UpdateControlCheck == false)
        {
            internal_UpdateControlCheck = true;
            rb_Custom.Checked = !rb_System.Checked;
            internal_UpdateControlCheck = false;
        }
    }

    /// <summary>
    /// rb_Custom - CheckedChanged
    /// </summary>
    private void ProxyForm_rb_Custom_CheckedChanged(object sender, EventArgs e)
    {
        if (internal_UpdateControlCheck == false)
        {
            internal_UpdateControlCheck = true;
            rb_System.Checked = !rb_Custom.Checked;
            internal_UpdateControlCheck = false;
        }

        // Runs outside the guard, so the panels follow rb_Custom even when its change came from
        // rb_System's handler. Only this handler touches them, so they stay at the designer value
        // of disabled until manual mode is chosen.
        this.pnl_SettingsContainer.Enabled = rb_Custom.Checked;
        this.pnl_CredentialsContainer.Enabled = rb_Custom.Checked;
    }

    /// <summary>
    /// ProxyForm_SAVE (OK)
    /// </summary>
    private void ProxyForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Only an OK close saves; for any other DialogResult the form closes without touching
        // proxySettings.
        if (this.DialogResult == DialogResult.OK)
        {
            try
            {                    
                // In system mode only ProxyType is written; Hostname, Port and the credentials in
                // proxySettings keep their earlier values.
                if (rb_System.Checked == true)
                {
                    proxySettings.ProxyType = ProxySettings2.ProxyType2.FromSystem;
                }
                else
                {
                    proxySettings.ProxyType = ProxySettings2.ProxyType2.Manual;

                    proxySettings.Hostname = txt_Hostname.Text;
                    // An empty port box becomes 0; other text goes through Convert.ToInt32, so
                    // "8080" gives 8080 while "80a" throws and lands in the catch below.
                    proxySettings.Port = string.IsNullOrEmpty(txt_Port.Text) == true ? 0 : Convert.ToInt32(txt_Port.Text);
                    proxySettings.Username = txt_Username.Text;
                    proxySettings.Password = txt_Password.Text;
                    proxySettings.Domain = txt_Domain.Text;
                }

                // Einstellungen speichern
                proxySettings.Save();
            }
            catch (Exception ex)
            {
                // e.Cancel keeps the form open with the typed values so the user can retry.
                // Properties assigned before the throw stay set: a bad port leaves Hostname
                // already updated but Username not.
                MessageDialog.ShowError(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_CommonError), ex.Message, ex);
                e.Cancel = true;
            }                
        }
    }

    #endregion

    //--// eventhandler
    ////////////////////////////////////////////////////////////////

    #region CTOR eventhandler

    public ProxySettingsForm()
    {
        //      Initialisieren
        InitializeComponent();

        //      Proxy-Einstellungen einlesen
        if (proxySettings.ProxyType == ProxySettings2.ProxyType2.Manual)
        {
            // Setting rb_Custom here runs its handler, which enables the panels. Any ProxyType
            // other than Manual selects rb_System and leaves them disabled.
            rb_Custom.Checked = true;
        }
        else
        {
            rb_System.Checked = true;
        }

        // Felder mit dem alten Wert belegen
        this.txt_Hostname.Text = proxySettings.Hostname;
        // Mirrors the save rule: a stored 0 shows as an empty box, which is saved back as 0.
        this.txt_Port.Text = proxySettings.Port == 0 ? "" : proxySettings.Port.ToString();
        this.txt_Username.Text = proxySettings.Username;
        this.txt_Password.Text = proxySettings.Password;
        this.txt_Domain.Text = proxySettings.Domain;                
    }

    #endregion

    #region Dispose

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so only the base Dispose does any work
        // here.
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProxySettingsForm));
        this.rb_System = new System.Windows.Forms.RadioButton();
        this.rb_Custom = new System.Windows.Forms.RadioButton();
        this.lbl_Hostname = new System.Windows.Forms.Label();
        this.txt_Hostname = new System.Windows.Forms.TextBox();
        this.lbl_Port = new System.Windows.Forms.Label();
        this.txt_Port = new System.Windows.Forms.TextBox();
        this.pnl_SettingsContainer = new System.Windows.Forms.TableLayoutPanel();
        this.btn_Cancel = new System.Windows.Forms.Button();
        this.pnl_ButtonContainer = new System.Windows.Forms.FlowLayoutPanel();
        this.btn_Ok = new System.Windows.Forms.Button();
        this.pnl_CredentialsContainer = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_Username = new System.Windows.Forms.Label();
        this.lbl_Password = new System.Windows.Forms.Label();
        this.txt_Username = new System.Windows.Forms.TextBox();
        this.txt_Password = new System.Windows.Forms.TextBox();
        this.lbl_Domain = new System.Windows.Forms.Label();
        this.txt_Domain = new System.Windows.Forms.TextBox();
        this.pnl_SettingsContainer.SuspendLayout();
        this.pnl_ButtonContainer.SuspendLayout();
        this.pnl_CredentialsContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // rb_System
        // 
        this.rb_System.AutoSize = true;
        this.rb_System.Location = new System.Drawing.Point(12, 12);
        this.rb_System.Name = "rb_System";
        this.rb_System.Size = new System.Drawing.Size(224, 19);
        this.rb_System.TabIndex = 0;
        this.rb_System.Text = "Use Proxy from System (Webbrowser)";
        this.rb_System.UseVisualStyleBackColor = true;
        this.rb_System.CheckedChanged += new System.EventHandler(this.ProxyForm_rb_System_CheckedChanged);
        // 
        // rb_Custom
        // 
        this.rb_Custom.AutoSize = true;
        this.rb_Custom.Location = new System.Drawing.Point(12, 37);
        this.rb_Custom.Name = "rb_Custom";
        this.rb_Custom.Size = new System.Drawing.Size(177, 19);
        this.rb_Custom.TabIndex = 1;
        this.rb_Custom.Text = "Use Proxy with local settings";
        this.rb_Custom.UseVisualStyleBackColor = true;
        this.rb_Custom.CheckedChanged += new System.EventHandler(this.ProxyForm_rb_Custom_CheckedChanged);
        // 
        // lbl_Hostname
        // 
        this.lbl_Hostname.AutoSize = true;
        this.lbl_Hostname.Location = new System.Drawing.Point(3, 0);
        this.lbl_Hostname.Name = "lbl_Hostname";
        this.lbl_Hostname.Size = new System.Drawing.Size(96, 15);
        this.lbl_Hostname.TabIndex = 2;
        this.lbl_Hostname.Text = "Hostname/Server:";
        // 
        // txt_Hostname
        // 
        this.txt_Hostname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txt_Hostname.Location = new System.Drawing.Point(3, 18);
        this.txt_Hostname.Name = "txt_Hostname";
        this.txt_Hostname.Size = new System.Drawing.Size(238, 23);
        this.txt_Hostname.TabIndex = 0;
        // 
        // lbl_Port
        // 
        this.lbl_Port.AutoSize = true;
        this.lbl_Port.Location = new System.Drawing.Point(247, 0);
        this.lbl_Port.Name = "lbl_Port";
        this.lbl_Port.Size = new System.Drawing.Size(29, 15);
        this.lbl_Port.TabIndex = 4;
        this.lbl_Port.Text = "Port:";
        // 
        // txt_Port
        // 
        this.txt_Port.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.txt_Port.Location = new System.Drawing.Point(247, 18);
        this.txt_Port.Name = "txt_Port";
        this.txt_Port.Size = new System.Drawing.Size(55, 23);
        this.txt_Port.TabIndex = 1;
        // 
        // pnl_SettingsContainer
        // 
        this.pnl_SettingsContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.pnl_SettingsContainer.ColumnCount = 2;
        this.pnl_SettingsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
        this.pnl_SettingsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
        this.pnl_SettingsContainer.Controls.Add(this.lbl_Hostname, 0, 0);
        this.pnl_SettingsContainer.Controls.Add(this.lbl_Port, 1, 0);
        this.pnl_SettingsContainer.Controls.Add(this.txt_Port, 1, 1);
        this.pnl_SettingsContainer.Controls.Add(this.txt_Hostname, 0, 1);
        this.pnl_SettingsContainer.Enabled = false;
        this.pnl_SettingsContainer.Location = new System.Drawing.Point(12, 62);
        this.pnl_SettingsContainer.Name = "pnl_SettingsContainer";
        this.pnl_SettingsContainer.RowCount = 2;
        this.pnl_SettingsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.pnl_SettingsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.pnl_SettingsContainer.Size = new System.Drawing.Size(305, 49);
        this.pnl_SettingsContainer.TabIndex = 6;
        // 
        // btn_Cancel
        // 
        this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btn_Cancel.Location = new System.Drawing.Point(249, 3);
        this.btn_Cancel.Name = "btn_cancel";
        this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
        this.btn_Cancel.TabIndex = 1;
        this.btn_Cancel.Text = "Cancel";
        this.btn_Cancel.UseVisualStyleBackColor = true;
        // 
        // pnl_ButtonContainer
        // 
        this.pnl_ButtonContainer.AutoSize = true;
        this.pnl_ButtonContainer.Controls.Add(this.btn_Cancel);
        this.pnl_ButtonContainer.Controls.Add(this.btn_Ok);
        this.pnl_ButtonContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnl_ButtonContainer.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
        this.pnl_ButtonContainer.Location = new System.Drawing.Point(0, 223);
        this.pnl_ButtonContainer.Name = "pnl_ButtonContainer";
        this.pnl_ButtonContainer.Size = new System.Drawing.Size(327, 29);
        this.pnl_ButtonContainer.TabIndex = 8;
        // 
        // btn_Ok
        // 
        this.btn_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btn_Ok.Location = new System.Drawing.Point(168, 3);
        this.btn_Ok.Name = "btn_ok";
        this.btn_Ok.Size = new System.Drawing.Size(75, 23);
        this.btn_Ok.TabIndex = 0;
        this.btn_Ok.Text = "OK";
        this.btn_Ok.UseVisualStyleBackColor = true;
        // 
        // pnl_CredentialsContainer
        // 
        this.pnl_CredentialsContainer.AutoSize = true;
        this.pnl_CredentialsContainer.ColumnCount = 2;
        this.pnl_CredentialsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.pnl_CredentialsContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.pnl_CredentialsContainer.Controls.Add(this.lbl_Username, 0, 0);
        this.pnl_CredentialsContainer.Controls.Add(this.lbl_Password, 0, 1);
        this.pnl_CredentialsContainer.Controls.Add(this.txt_Username, 1, 0);
        this.pnl_CredentialsContainer.Controls.Add(this.txt_Password, 1, 1);
        this.pnl_CredentialsContainer.Controls.Add(this.lbl_Domain, 0, 2);
        this.pnl_CredentialsContainer.Controls.Add(this.txt_Domain, 1, 2);
        this.pnl_CredentialsContainer.Enabled = false;
        this.pnl_CredentialsContainer.Location = new System.Drawing.Point(12, 117);
        this.pnl_CredentialsContainer.Name = "pnl_CredentialsContainer";
        this.pnl_CredentialsContainer.RowCount = 4;
        this.pnl_CredentialsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.pnl_CredentialsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.pnl_CredentialsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.pnl_CredentialsContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.pnl_CredentialsContainer.Size = new System.Drawing.Size(305, 98);
        this.pnl_CredentialsContainer.TabIndex = 9;
        // 
        // lbl_Username
        // 
        this.lbl_Username.AutoSize = true;
        this.lbl_Username.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_Username.Location = new System.Drawing.Point(3, 0);
        this.lbl_Username.Name = "lbl_Username";
        this.lbl_Username.Size = new System.Drawing.Size(83, 29);
        this.lbl_Username.TabIndex = 0;
        this.lbl_Username.Text = "Username:";
        this.lbl_Username.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lbl_Password
        // 
        this.lbl_Password.AutoSize = true;
        this.lbl_Password.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_Password.Location = new System.Drawing.Point(3, 29);
        this.lbl_Password.Name = "lbl_Password";
        this.lbl_Password.Size = new System.Drawing.Size(83, 29);
        this.lbl_Password.TabIndex = 1;
        this.lbl_Password.Text = "Password:";
        this.lbl_Password.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txt_Username
        // 
        this.txt_Username.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txt_Username.Location = new System.Drawing.Point(92, 3);
        this.txt_Username.Name = "txt_Username";
        this.txt_Username.Size = new System.Drawing.Size(210, 23);
        this.txt_Username.TabIndex = 0;
        // 
        // txt_Password
        // 
        this.txt_Password.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txt_Password.Location = new System.Drawing.Point(92, 32);
        this.txt_Password.Name = "txt_User_Password";
        this.txt_Password.Size = new System.Drawing.Size(210, 23);
        this.txt_Password.TabIndex = 1;
        this.txt_Password.UseSystemPasswordChar = true;
        // 
        // lbl_Domain
        // 
        this.lbl_Domain.AutoSize = true;
        this.lbl_Domain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_Domain.Location = new System.Drawing.Point(3, 58);
        this.lbl_Domain.Name = "lbl_Domain";
        this.lbl_Domain.Size = new System.Drawing.Size(83, 29);
        this.lbl_Domain.TabIndex = 4;
        this.lbl_Domain.Text = "Domain:";
        this.lbl_Domain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txt_Domain
        // 
        this.txt_Domain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txt_Domain.Location = new System.Drawing.Point(92, 61);
        this.txt_Domain.Name = "txt_Domain";
        this.txt_Domain.Size = new System.Drawing.Size(210, 23);
        this.txt_Domain.TabIndex = 2;
        // 
        // ProxyForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(327, 252);
        this.Controls.Add(this.pnl_CredentialsContainer);
        this.Controls.Add(this.pnl_ButtonContainer);
        this.Controls.Add(this.pnl_SettingsContainer);
        this.Controls.Add(this.rb_Custom);
        this.Controls.Add(this.rb_System);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(343, 189);
        this.Name = "ProxyForm";
        this.Text = "Proxy Settings";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProxyForm_FormClosing);
        this.pnl_SettingsContainer.ResumeLayout(false);
        this.pnl_SettingsContainer.PerformLayout();
        this.pnl_ButtonContainer.ResumeLayout(false);
        this.pnl_CredentialsContainer.ResumeLayout(false);
        this.pnl_CredentialsContainer.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion
}
