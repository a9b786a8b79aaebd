/// <summary>
/// Collects a license key as five groups of five characters and hands it back as one uppercased
/// string. All five text boxes share one TextChanged handler that moves focus forward as each box
/// fills and splits a key pasted into the first box across the others, with a flag stopping its own
/// Text assignments from being handled again. OK and Exit close the dialog through their
/// DialogResult values, and the FormClosing handler checks the combined length only for OK, keeping
/// the dialog open after a warning. A separate button opens a modal proxy settings dialog.
/// </summary>
internal class LicenseKeyForm : DocumentForm {
    /// <summary>
    /// Set at the start of KeyTextChanged and cleared in each of its branches, so it is true only
    /// while that handler is changing box texts.
    /// </summary>
    private bool isUpdating;
    /// <summary>
    /// Disposed by Dispose when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Outer three-column grid: the label spans the top row, the key panel the second, and the
    /// bottom row holds the picture box, OK and Exit.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel table;

    private System.Windows.Forms.Label lblLicenseKey;

    /// <summary>
    /// Its DialogResult is OK, so a click closes the dialog and LicenseKeyForm_FormClosing
    /// validates the key.
    /// </summary>
    private System.Windows.Forms.Button btnOk;

    /// <summary>
    /// Its DialogResult is Cancel, which LicenseKeyForm_FormClosing lets through without any check.
    /// </summary>
    private System.Windows.Forms.Button btnExit;

    /// <summary>
    /// Holds the five key boxes in one row, with the proxy button under the first two.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel keyPanel;

    private System.Windows.Forms.TextBox txt1;

    private System.Windows.Forms.TextBox txt2;

    private System.Windows.Forms.TextBox txt3;

    private System.Windows.Forms.TextBox txt4;

    private System.Windows.Forms.TextBox txt5;

    private System.Windows.Forms.PictureBox pictureBox;

    private System.Windows.Forms.Button btnProxy;

    /// <summary>
    /// Captions stay at the English defaults set here until OnSessionChanged replaces them.
    /// </summary>
    public LicenseKeyForm() {
        InitializeComponent();
    }

    /// <summary>
    /// Overwrites the captions that InitializeComponent set, using Program.Localizer, so it must
    /// run after the constructor to take effect.
    /// </summary>
    protected override void OnSessionChanged() {
        Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.LicenseKey_Form);
        lblLicenseKey.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.lbl_licenceKey);
        btnOk.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.btn_ok);
        btnExit.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.btn_exit);
        btnProxy.Text = Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.btn_Proxy_Settings);
    }

    public string LicenseKey {
        // Uppercased on read, so a key typed in lower case compares the same; the boxes themselves
        // keep what was typed.
        get => (string.Concat(new string[] { this.txt1.Text, this.txt2.Text, this.txt3.Text, this.txt4.Text, this.txt5.Text })).ToUpper();
        // Anything other than exactly 25 characters, including null, is ignored and leaves the
        // boxes as they are. Each assignment raises KeyTextChanged, which moves focus along as
        // each box fills.
        set {
            // The empty check comes before the length check, so null never reaches Length.
            if (!string.IsNullOrEmpty(value)) {
                if (value.Length == 25) {
                    // For example "ABCDEFGHIJKLMNOPQRSTUVWXY" gives ABCDE, FGHIJ, KLMNO, PQRST and
                    // UVWXY, and filling the last box moves focus to OK.
                    this.txt1.Text = value.Substring(0, 5);
                    this.txt2.Text = value.Substring(5, 5);
                    this.txt3.Text = value.Substring(10, 5);
                    this.txt4.Text = value.Substring(15, 5);
                    this.txt5.Text = value.Substring(20, 5);
                }
            }
        }
    }

    /// <summary>
    /// Only the combined length is checked, not which characters were entered. For example, five
    /// full boxes give 25 and pass, while a 29-character text left in the first box gives 29 and is
    /// rejected.
    /// </summary>
    private bool ValidateKey() {
        // Reads the uppercased join of all five boxes, so an empty result means every box is
        // empty.
        string licenseKey = this.LicenseKey;
        if (!string.IsNullOrEmpty(licenseKey)) {
            // The same warning text is used for keys longer than 25 as for shorter ones.
            if (licenseKey.Length != 25) {
                MessageDialog.ShowCustom(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.Msg_Title_KeyInvalid), Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.Msg_KeyTooShort), MessageDialog.IconKind.Warning, MessageDialog.ButtonMode.Ok, false, null);
                return false;
            }
        } else {
            MessageDialog.ShowCustom(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.Msg_Title_KeyInvalid), Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.LicenseKey.Msg_KeyEmpty), MessageDialog.IconKind.Warning, MessageDialog.ButtonMode.Ok, false, null);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Wired to all five boxes, and sender tells which one changed.
    /// </summary>
    private void KeyTextChanged(object sender, System.EventArgs e) {
        // Setting Text inside this handler raises TextChanged again. The flag makes those nested
        // calls return at once, so a split paste is not handled a second time.
        if (!this.isUpdating) {
            // Raised before any Text is assigned, so the TextChanged events those assignments
            // raise return at once.
            this.isUpdating = true;
            object obj = sender;
            // The first box has MaxLength 255 and the others 5, so a pasted key always arrives
            // whole in the first box and is split from here.
            if (obj == this.txt1) {
                if (!string.IsNullOrEmpty(this.txt1.Text)) {
                    if (this.txt1.Text.Length > 5) {
                        // A bare 25-character key is split into five groups of 5. The first box is
                        // cut down last because the other four are read from its full text.
                        if (this.txt1.Text.Length == 25) {
                            // For example "AAAAABBBBBCCCCCDDDDDEEEEE" gives BBBBB, CCCCC, DDDDD
                            // and EEEEE here, then AAAAA in the first box, and focus goes to OK
                            // because every box is full.
                            this.txt2.Text = this.txt1.Text.Substring(5, 5);
                            this.txt3.Text = this.txt1.Text.Substring(10, 5);
                            this.txt4.Text = this.txt1.Text.Substring(15, 5);
                            this.txt5.Text = this.txt1.Text.Substring(20, 5);
                            this.txt1.Text = this.txt1.Text.Substring(0, 5);
                            this.btnOk.Focus();
                            this.isUpdating = false;
                        } else {
                            // 29 characters is 25 key characters plus four '-' separators, as in
                            // "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE". Only the first five characters of
                            // each group are kept.
                            if (this.txt1.Text.Length == 29) {
                                string text = this.txt1.Text;
                                char[] separator = new char[] { '-' };
                                string[] array = text.Split(separator);
                                // Four '-' characters give five parts, and a different count keeps
                                // the pasted text unsplit.
                                if (array.Length == 5) {
                                    this.txt1.Text = array[0].Substring(0, 5);
                                    this.txt2.Text = array[1].Substring(0, 5);
                                    this.txt3.Text = array[2].Substring(0, 5);
                                    this.txt4.Text = array[3].Substring(0, 5);
                                    this.txt5.Text = array[4].Substring(0, 5);
                                    this.btnOk.Focus();
                                    this.isUpdating = false;
                                } else {
                                    // A 29-character text that does not split into exactly five
                                    // groups stays in the first box, so the length check on OK
                                    // rejects it.
                                    this.isUpdating = false;
                                }
                            } else {
                                // Any other length over 5 keeps the first 5 characters and drops
                                // the rest. For example, pasting 12 characters leaves 5 and moves
                                // focus to the second box.
                                this.txt1.Text = this.txt1.Text.Substring(0, 5);
                                // The dropped characters are not carried into the second box.
                                this.txt2.Focus();
                                this.isUpdating = false;
                            }
                        }
                    } else {
                        // Here the length is at most 5, so this is true only for exactly 5
                        // characters. Typing the fifth character moves focus to the next box.
                        if (!string.IsNullOrEmpty(this.txt1.Text) && this.txt1.Text.Length >= 5) {
                            // The first box does not limit typing to 5 characters, and focus moves
                            // on only once it holds exactly 5.
                            this.txt2.Focus();
                            this.isUpdating = false;
                        } else {
                            this.isUpdating = false;
                        }
                    }
                } else {
                    if (!string.IsNullOrEmpty(this.txt1.Text) && this.txt1.Text.Length >= 5) {
                        this.txt2.Focus();
                        this.isUpdating = false;
                    } else {
                        this.isUpdating = false;
                    }
                }
            } else {
                // The second to fourth boxes follow one rule: a full box moves focus to the next
                // and a shorter one only clears the flag. MaxLength 5 stops typing past five, so a
                // full box holds exactly five.
                if (obj == this.txt2) {
                    if (!string.IsNullOrEmpty(this.txt2.Text) && this.txt2.Text.Length >= 5) {
                        this.txt3.Focus();
                        this.isUpdating = false;
                    } else {
                        this.isUpdating = false;
                    }
                } else {
                    if (obj == this.txt3) {
                        if (!string.IsNullOrEmpty(this.txt3.Text) && this.txt3.Text.Length >= 5) {
                            this.txt4.Focus();
                            this.isUpdating = false;
                        } else {
                            this.isUpdating = false;
                        }
                    } else {
                        if (obj == this.txt4) {
                            if (!string.IsNullOrEmpty(this.txt4.Text) && this.txt4.Text.Length >= 5) {
                                this.txt5.Focus();
                                this.isUpdating = false;
                            } else {
                                this.isUpdating = false;
                            }
                        } else {
                            if (obj == this.txt5) {
                                // Unlike the boxes before it, a full last box sends focus to OK
                                // and not to another box.
                                if (!string.IsNullOrEmpty(this.txt5.Text)) {
                                    if (this.txt5.Text.Length >= 5) {
                                        // When the last box is full, focus moves to OK so Enter or
                                        // Space confirms.
                                        this.btnOk.Focus();
                                        this.isUpdating = false;
                                    } else {
                                        this.isUpdating = false;
                                    }
                                } else {
                                    this.isUpdating = false;
                                }
                            } else {
                                // Reached only if the handler is attached to a control other than
                                // the five boxes.
                                this.isUpdating = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only an OK close is checked. Exit, which returns Cancel, and the title-bar close skip
    /// validation.
    /// </summary>
    private void LicenseKeyForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        // DialogResult is OK only after a click on OK. For example, OK with just "ABCDE" entered
        // gives length 5, so the warning is shown and the close is cancelled.
        if (this.DialogResult == System.Windows.Forms.DialogResult.OK) {
            if (this.ValidateKey()) {
                return;
            }
            // Cancelling the close keeps the dialog open with the entered text, so the user can
            // correct it after the warning.
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Proxy settings are edited in their own modal dialog. This form waits until it closes.
    /// </summary>
    private void btnProxy_Click(object sender, System.EventArgs e) {
        // A new dialog is built on each click, and its result is not read.
        ProxySettingsForm proxySettingsForm = new ProxySettingsForm();
        proxySettingsForm.ShowDialog();
    }

    /// <summary>
    /// Disposes the component container when called from Dispose() and not from a finalizer, then
    /// lets the base class release the controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (this.components != null) {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds both grids, sets tab order (boxes 0 to 4, OK 5, Exit 6), gives the first box
    /// MaxLength 255 and the others 5, and connects the TextChanged, proxy Click and FormClosing
    /// handlers. Layout is suspended while controls are added and resumed at the end so it is
    /// computed once.
    /// </summary>
    private void InitializeComponent() {
        global::System.ComponentModel.ComponentResourceManager componentResourceManager = new global::System.ComponentModel.ComponentResourceManager(typeof(global::LicenseKeyForm));
        this.table = new global::System.Windows.Forms.TableLayoutPanel();
        this.lblLicenseKey = new global::System.Windows.Forms.Label();
        this.keyPanel = new global::System.Windows.Forms.TableLayoutPanel();
        this.txt1 = new global::System.Windows.Forms.TextBox();
        this.txt2 = new global::System.Windows.Forms.TextBox();
        this.txt3 = new global::System.Windows.Forms.TextBox();
        this.txt4 = new global::System.Windows.Forms.TextBox();
        this.txt5 = new global::System.Windows.Forms.TextBox();
        this.btnProxy = new global::System.Windows.Forms.Button();
        this.pictureBox = new global::System.Windows.Forms.PictureBox();
        this.btnExit = new global::System.Windows.Forms.Button();
        this.btnOk = new global::System.Windows.Forms.Button();
        this.table.SuspendLayout();
        this.keyPanel.SuspendLayout();
        ((global::System.ComponentModel.ISupportInitialize)this.pictureBox).BeginInit();
        base.SuspendLayout();
        this.table.BackColor = global::System.Drawing.Color.Transparent;
        this.table.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
        this.table.ColumnCount = 3;
        this.table.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
        this.table.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.table.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.table.Controls.Add(this.lblLicenseKey, 0, 0);
        this.table.Controls.Add(this.keyPanel, 0, 1);
        this.table.Controls.Add(this.pictureBox, 0, 2);
        this.table.Controls.Add(this.btnExit, 2, 2);
        this.table.Controls.Add(this.btnOk, 1, 2);
        this.table.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.table.Location = new global::System.Drawing.Point(0, 0);
        this.table.Name = "table";
        this.table.RowCount = 3;
        this.table.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        this.table.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        this.table.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
        this.table.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20f));
        this.table.Size = new global::System.Drawing.Size(521, 210);
        this.table.TabIndex = 1;
        this.lblLicenseKey.AutoSize = true;
        this.table.SetColumnSpan(this.lblLicenseKey, 3);
        this.lblLicenseKey.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.lblLicenseKey.ForeColor = global::System.Drawing.Color.FromArgb(64, 64, 64);
        this.lblLicenseKey.Location = new global::System.Drawing.Point(10, 10);
        this.lblLicenseKey.Margin = new global::System.Windows.Forms.Padding(10);
        this.lblLicenseKey.Name = "lbl_licenseKey";
        this.lblLicenseKey.Size = new global::System.Drawing.Size(498, 51);
        this.lblLicenseKey.TabIndex = 1;
        this.lblLicenseKey.Text = componentResourceManager.GetString("lbl_licenseKey.Text");
        this.keyPanel.Anchor = global::System.Windows.Forms.AnchorStyles.None;
        this.keyPanel.AutoSize = true;
        this.keyPanel.ColumnCount = 5;
        this.table.SetColumnSpan(this.keyPanel, 3);
        this.keyPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.keyPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.keyPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.keyPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.keyPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
        this.keyPanel.Controls.Add(this.txt1, 0, 0);
        this.keyPanel.Controls.Add(this.txt2, 1, 0);
        this.keyPanel.Controls.Add(this.txt3, 2, 0);
        this.keyPanel.Controls.Add(this.txt4, 3, 0);
        this.keyPanel.Controls.Add(this.txt5, 4, 0);
        this.keyPanel.Controls.Add(this.btnProxy, 0, 1);
        this.keyPanel.Location = new global::System.Drawing.Point(45, 81);
        this.keyPanel.Margin = new global::System.Windows.Forms.Padding(10, 10, 10, 2);
        this.keyPanel.Name = "tableLayoutPanel1";
        this.keyPanel.RowCount = 2;
        this.keyPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
        this.keyPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
        this.keyPanel.Size = new global::System.Drawing.Size(430, 62);
        this.keyPanel.TabIndex = 4;
        this.txt1.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.txt1.Location = new global::System.Drawing.Point(3, 3);
        this.txt1.MaxLength = 255;
        this.txt1.Name = "txt1";
        this.txt1.Size = new global::System.Drawing.Size(80, 25);
        this.txt1.TabIndex = 0;
        this.txt1.TextChanged += new global::System.EventHandler(this.KeyTextChanged);
        this.txt2.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.txt2.Location = new global::System.Drawing.Point(89, 3);
        this.txt2.MaxLength = 5;
        this.txt2.Name = "txt2";
        this.txt2.Size = new global::System.Drawing.Size(80, 25);
        this.txt2.TabIndex = 1;
        this.txt2.TextChanged += new global::System.EventHandler(this.KeyTextChanged);
        this.txt3.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.txt3.Location = new global::System.Drawing.Point(175, 3);
        this.txt3.MaxLength = 5;
        this.txt3.Name = "txt3";
        this.txt3.Size = new global::System.Drawing.Size(80, 25);
        this.txt3.TabIndex = 2;
        this.txt3.TextChanged += new global::System.EventHandler(this.KeyTextChanged);
        this.txt4.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.txt4.Location = new global::System.Drawing.Point(261, 3);
        this.txt4.MaxLength = 5;
        this.txt4.Name = "txt4";
        this.txt4.Size = new global::System.Drawing.Size(80, 25);
        this.txt4.TabIndex = 3;
        this.txt4.TextChanged += new global::System.EventHandler(this.KeyTextChanged);
        this.txt5.Font = new global::System.Drawing.Font("SimSun", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
        this.txt5.Location = new global::System.Drawing.Point(347, 3);
        this.txt5.MaxLength = 5;
        this.txt5.Name = "txt5";
        this.txt5.Size = new global::System.Drawing.Size(80, 25);
        this.txt5.TabIndex = 4;
        this.txt5.TextChanged += new global::System.EventHandler(this.KeyTextChanged);
        this.btnProxy.AutoSize = true;
        this.keyPanel.SetColumnSpan(this.btnProxy, 2);
        this.btnProxy.Location = new global::System.Drawing.Point(3, 34);
        this.btnProxy.Name = "bnt_proxy";
        this.btnProxy.Size = new global::System.Drawing.Size(122, 25);
        this.btnProxy.TabIndex = 9;
        this.btnProxy.Text = "Proxy settings";
        this.btnProxy.UseVisualStyleBackColor = true;
        this.btnProxy.Click += new global::System.EventHandler(this.btnProxy_Click);
        this.pictureBox.BackgroundImage = global::JalroRio.Properties.Resources.BitmapResource18;
        this.pictureBox.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
        this.pictureBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
        this.pictureBox.Location = new global::System.Drawing.Point(5, 150);
        this.pictureBox.Margin = new global::System.Windows.Forms.Padding(5);
        this.pictureBox.Name = "pictureBox1";
        this.pictureBox.Size = new global::System.Drawing.Size(361, 55);
        this.pictureBox.TabIndex = 7;
        this.pictureBox.TabStop = false;
        this.btnExit.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
        this.btnExit.AutoSize = true;
        this.btnExit.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        this.btnExit.Location = new global::System.Drawing.Point(451, 180);
        this.btnExit.Margin = new global::System.Windows.Forms.Padding(5);
        this.btnExit.Name = "btn_exit";
        this.btnExit.Size = new global::System.Drawing.Size(65, 25);
        this.btnExit.TabIndex = 6;
        this.btnExit.Text = "Exit";
        this.btnExit.UseVisualStyleBackColor = true;
        this.btnOk.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
        this.btnOk.AutoSize = true;
        this.btnOk.DialogResult = global::System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new global::System.Drawing.Point(376, 180);
        this.btnOk.Margin = new global::System.Windows.Forms.Padding(5);
        this.btnOk.Name = "button1";
        this.btnOk.Size = new global::System.Drawing.Size(65, 25);
        this.btnOk.TabIndex = 5;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
        this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
        base.ClientSize = new global::System.Drawing.Size(521, 210);
        base.Controls.Add(this.table);
        this.DoubleBuffered = true;
        base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        base.Icon = (global::System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
        base.Name = "Licence_Key";
        base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "License key";
        base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.LicenseKeyForm_FormClosing);
        this.table.ResumeLayout(false);
        this.table.PerformLayout();
        this.keyPanel.ResumeLayout(false);
        this.keyPanel.PerformLayout();
        ((global::System.ComponentModel.ISupportInitialize)this.pictureBox).EndInit();
        base.ResumeLayout(false);
    }
}
