using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Ribbon;
using EvaControls.PictureBoxEx;
using LicenceServerLibrary;
using Font = System.Drawing.Font;

/// <summary>
/// Settings page for the splash screen of the wrapped program. Every edit writes through to
/// Program.Controller.Setting.config at once, with no separate save step.
/// </summary>
internal class SplashConfigPage : BaseControl
{
    #region privateVariables

    bool TalneTixOEMVersion = false;

    #endregion privateVariables

    #region privateContols

    private IContainer components;

    /// <summary>
    /// zeigt das Gruppenfeld mit dem Titel "Titlebarconfigurations" an
    /// </summary>
    private GroupBox grp_TitlebarConfiguration;
    /// <summary>
    /// Interne Titelleiste
    /// </summary>
    private TextBox text_SplashScreenTitlebar;
    /// <summary>
    /// zeigt den Titel "Titelleistentext:" an
    /// </summary>
    private Label lbl_braneText;
    /// <summary>
    /// zeigt den Titel "Pfad vom Markenlogo:" an
    /// </summary>
    private Label lbl_BranelogoPath;
    /// <summary>
    /// Externe Titelleiste
    /// </summary>
    private TextBox text_SplashScreenExternText;
    /// <summary>
    /// Tabelle ...
    /// </summary>
    private TableLayoutPanel tableLayoutPanel_BrandSplashScreen;

    /// <summary>
    /// zeigt den Titel "Splashscreen" an...
    /// </summary>
    private Label lbl_SplashScreenText1;
    /// <summary>
    /// zeigt den Titel "Ja/Nein - Splashscreen einbinden" an...
    /// </summary>
    private CheckBox cb_splashscreen_Active;

    /// <summary>
    /// zeigt das Bild für den Splash an oder zeigt es nicht an
    /// </summary>
    private PictureBoxEx pictureBox_SplashScreen;
    /// <summary>
    /// Titel "Pfad zum Logo:" 
    /// </summary>
    private Label lbl_SplashScreenPath;
    /// <summary>
    /// zeit das Bild für den 2 Splash an oder zeigt es nicht an
    /// </summary>
    private PictureBoxEx pictureBox2_SplashScreen;
    /// <summary>
    /// zeigt den externen Infotext an
    /// </summary>
    private Label lbl_bt_text;
    /// <summary>
    /// zeigt: Wird als Splashscreen gezeigt: - "Assemblytitle"
    /// </summary>
    private CheckBox cb_bt_text;
    /// <summary>
    /// zeigt: Wird als Splashscreen gezeigt: - "Assemblyversion"
    /// </summary>
    private CheckBox cb_bt_version;
    /// <summary>
    /// zeigt: Wird als Splashscreen gezeigt: - "TalneTixVersion"
    /// </summary>
    private CheckBox cb_bt_EvaVersion;
    /// <summary>
    /// zeigt: Wird als Splashscreen gezeigt: - "Prozessliste"
    /// </summary>
    private CheckBox cb_bt_ProcessList;
    /// <summary>
    /// zeigt: Wird als Splashscreen gezeigt: - "Programmicon"
    /// </summary>
    private CheckBox cb_bt_AppIcon;
    private Panel panel_config_SplashScreen;
    #endregion privateContols

    #region Constructors

    public SplashConfigPage()
        : base()
    {
        InitializeComponent();

        TalneTixOEMVersion = false;
    }

    #endregion Constructors

    #region publicProperties

    /// <summary>
    /// AdvancedMode is only a view onto TalneTixOEMVersion; it is read in OnContentReloaded, so a
    /// change takes effect at the next reload.
    /// </summary>
    public bool AdvancedMode { get => TalneTixOEMVersion; set => TalneTixOEMVersion = value; }

    #endregion publicProperties

    #region overrideMethods

    public override void OnContentReloaded()
    {

        // Assigning the controls fires their TextChanged and CheckedChanged handlers, which write
        // the same values straight back into the config, so reloading rewrites every field with
        // what it already held.
        text_SplashScreenTitlebar.Text = Program.Controller.Setting.config.Title;
        text_SplashScreenExternText.Text = Program.Controller.Setting.config.Description;
        pictureBox_SplashScreen.CurrentImage = Program.Controller.Setting.config.Icon;
        pictureBox2_SplashScreen.CurrentImage = Program.Controller.Setting.config.Logo;
        cb_splashscreen_Active.Checked = Program.Controller.Setting.config.IsTrial;
        // The external info label is shown only in AdvancedMode, independent of the licence check
        // below.
        lbl_bt_text.Visible = AdvancedMode;

        // These five checkboxes map to config flags whose names differ from the control names:
        // cb_bt_text sets ShowHelp, cb_bt_version ShowSplash, cb_bt_EvaVersion ShowAbout,
        // cb_bt_ProcessList AllowExport and cb_bt_AppIcon AllowPrint. Keep this mapping in step
        // with cb_bt_text_CheckedChanged.
        cb_bt_text.Checked = Program.Controller.Setting.config.ShowHelp;
        cb_bt_version.Checked = Program.Controller.Setting.config.ShowSplash;
        cb_bt_EvaVersion.Checked = Program.Controller.Setting.config.ShowAbout;
        cb_bt_ProcessList.Checked = Program.Controller.Setting.config.AllowExport;
        cb_bt_AppIcon.Checked = Program.Controller.Setting.config.AllowPrint;

        // The extras checkboxes, the splash image box and its label stay visible only when the
        // licence offers software licensing and AdvancedMode is off; in every other case they are
        // hidden. Hiding only happens here and is never undone, so once hidden they stay hidden
        // for the life of this page even if the licence or mode changes later.
        if (Program.Controller.LicenseChecker.Feature_Available(LicenseHandler.FeatureList.Software_licencing) && !AdvancedMode) return;

        cb_bt_text.Visible = false;
        cb_bt_version.Visible = false;
        cb_bt_EvaVersion.Visible = false;
        cb_bt_ProcessList.Visible = false;
        cb_bt_AppIcon.Visible = false;
        pictureBox2_SplashScreen.Visible = false;
        lbl_SplashScreenPath.Visible = false;
    }

    #endregion

    #region LanguageSystem

    protected override void OnSettingsChanged()
    {
        // Called when settings change so every caption, including the picture box button texts, is
        // replaced by the localized text; the German designer texts are only the defaults until
        // then.
        this.grp_TitlebarConfiguration.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.grp_splashscreen);
        this.lbl_bt_text.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.lbl_splash_ext);
        this.lbl_braneText.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.lbl_text1);
        this.lbl_BranelogoPath.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.lbl_logo);
        this.lbl_SplashScreenText1.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.lbl_text2);
        this.cb_splashscreen_Active.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_activateSplashScreen);
        pictureBox_SplashScreen.ButtonText_AddPicture = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.btn_import_picture);
        pictureBox_SplashScreen.ButtonText_RemovePicture = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.btn_removeSplashScreenLogo);
        pictureBox2_SplashScreen.ButtonText_AddPicture = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.btn_import_picture);
        pictureBox2_SplashScreen.ButtonText_RemovePicture = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.btn_removeSplashScreenLogo);
        this.cb_bt_text.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_Show_ApplicationText);
        this.cb_bt_version.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_Show_ApplicationVersion);
        this.cb_bt_EvaVersion.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_Show_SyrobexVersion);
        this.cb_bt_ProcessList.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_Show_ProcessList);
        this.cb_bt_AppIcon.Text = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.cb_Show_AppIcon);
    }

    #endregion LanguageSystem

    #region privateMethods

    private void text_SplashScreenTitlebar_TextChanged(object sender, System.EventArgs e)
    {
        Program.Controller.Setting.config.Title = text_SplashScreenTitlebar.Text;
    }

    private void text_SplashScreenExternText_TextChanged(object sender, System.EventArgs e)
    {
        Program.Controller.Setting.config.Description = text_SplashScreenExternText.Text;
    }

    private void cb_splashscreen_Active_CheckedChanged(object sender, System.EventArgs e)
    {
        Program.Controller.Setting.config.IsTrial = cb_splashscreen_Active.Checked;
    }

    private void pictureBox_Brandlogo_RemoveImage(object sender, PictureBoxEx.RemoveImageEventArgs e)
    {
        DialogResult dr = MessageDialog.ShowQuestion(Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.ExtMessageBox.title_info), Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.msg_RemoveImageQuestion));
        // Any answer other than No, including a closed dialog, counts as consent to remove.
        if (dr == DialogResult.No)
            e.Remove_Picture = false;
        else
        {
            e.Remove_Picture = true;
            // One handler serves both picture boxes, so the sender decides which config field is
            // cleared: the first box owns Icon, the second owns Logo. A sender that is neither
            // leaves the config untouched but still lets the picture be removed.
            if (sender == this.pictureBox_SplashScreen)
                Program.Controller.Setting.config.Icon = null;
            else if (sender == this.pictureBox2_SplashScreen)
                Program.Controller.Setting.config.Logo = null;
        }
    }

    private void pictureBox_Brandlogo_QueryFilePath(object sender, PictureBoxEx.QueryFilePathEventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        // The filter is six localized description|pattern pairs joined by "|", so every localized
        // entry must itself hold exactly one "|" or the dialog's filter string is malformed.
        dialog.Filter = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_Bitmap) +
                "|" + Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_Jpeg) +
                "|" + Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_Gif) +
                "|" + Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_Tiff) +
                "|" + Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_Png) +
                "|" + Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.mt_AllImageFiles);
        // FilterIndex is 1-based, so 6 selects the sixth pair, all image files, as the default.
        dialog.FilterIndex = 6;
        dialog.Title = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.msg_OpenFileDialog_Titel);
        dialog.FileName = string.Empty;
        dialog.InitialDirectory = string.Empty;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            // Only an OK result hands a path back; any other result marks the add as aborted, so
            // FilePath is then left unset.
            e.UserAbortAddImage = false;
            e.FilePath = dialog.FileName;
        }
        else
        {
            e.UserAbortAddImage = true;
        }

    }

    private void pictureBox_Brandlogo_LoadImageResult(object sender, PictureBoxEx.LoadImageResultEventArgs e)
    {
        // On success the loaded image is stored through the same sender split as removal, and the
        // success tooltip is shown even if the sender matched neither box.
        if (e.LoadSuccessful)
        {
            if (sender == this.pictureBox_SplashScreen)
                Program.Controller.Setting.config.Icon = e.LoadedImage;
            else if (sender == this.pictureBox2_SplashScreen)
                Program.Controller.Setting.config.Logo = e.LoadedImage;
            Program.Controller.LogMessage(Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.msg_LoadLogo_Success), false, Logger.LogSeverity.Info, StatusFormManager.StatusFormMode.ToolTip, 0, true);
        }
        else
        {
            string msg = Program.Localizer.GetItemFromCollection_BOX(JalroRio.EvaLang.LangKeys.SplashConfiguration.msg_LoadLogo_Error);
            // The localized error is extended with the loader's own message on a new line only
            // when that message is not null or empty.
            if (!string.IsNullOrEmpty(e.LoadErrorMessage))
                msg += Form1_Hauptmaske_.SLanguage.nl + e.LoadErrorMessage;

            BackgroundWorkerBase.ReportError(msg, null, true, false);
        }
    }

    private void cb_bt_text_CheckedChanged(object sender, System.EventArgs e)
    {
        // Shared by all five extras checkboxes; a sender that matches none of them changes
        // nothing.
        if (sender == this.cb_bt_text) Program.Controller.Setting.config.ShowHelp = cb_bt_text.Checked;
        else if (sender == this.cb_bt_version) Program.Controller.Setting.config.ShowSplash = cb_bt_version.Checked;
        else if (sender == this.cb_bt_EvaVersion) Program.Controller.Setting.config.ShowAbout = cb_bt_EvaVersion.Checked;
        else if (sender == this.cb_bt_ProcessList) Program.Controller.Setting.config.AllowExport = cb_bt_ProcessList.Checked;
        else if (sender == this.cb_bt_AppIcon) Program.Controller.Setting.config.AllowPrint = cb_bt_AppIcon.Checked;
    }

    #endregion privateMethods

    #region Designer components

    protected override void Dispose(bool disposing)
    {
        // components is never assigned in InitializeComponent, so it stays null here and only the
        // base class disposes.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Designer components

    #region initializeComponents

    private void InitializeComponent()
    {
        this.grp_TitlebarConfiguration = new System.Windows.Forms.GroupBox();
        this.tableLayoutPanel_BrandSplashScreen = new System.Windows.Forms.TableLayoutPanel();
        this.lbl_bt_text = new System.Windows.Forms.Label();
        this.lbl_braneText = new System.Windows.Forms.Label();
        this.text_SplashScreenTitlebar = new System.Windows.Forms.TextBox();
        this.lbl_BranelogoPath = new System.Windows.Forms.Label();
        this.text_SplashScreenExternText = new System.Windows.Forms.TextBox();
        this.lbl_SplashScreenText1 = new System.Windows.Forms.Label();
        this.cb_splashscreen_Active = new System.Windows.Forms.CheckBox();
        this.pictureBox_SplashScreen = new EvaControls.PictureBoxEx.PictureBoxEx();
        this.lbl_SplashScreenPath = new System.Windows.Forms.Label();
        this.pictureBox2_SplashScreen = new EvaControls.PictureBoxEx.PictureBoxEx();
        this.cb_bt_text = new System.Windows.Forms.CheckBox();
        this.cb_bt_version = new System.Windows.Forms.CheckBox();
        this.cb_bt_EvaVersion = new System.Windows.Forms.CheckBox();
        this.cb_bt_ProcessList = new System.Windows.Forms.CheckBox();
        this.cb_bt_AppIcon = new System.Windows.Forms.CheckBox();
        this.panel_config_SplashScreen = new System.Windows.Forms.Panel();
        this.grp_TitlebarConfiguration.SuspendLayout();
        this.tableLayoutPanel_BrandSplashScreen.SuspendLayout();
        this.panel_config_SplashScreen.SuspendLayout();
        this.SuspendLayout();
        // 
        // grp_TitlebarConfiguration
        // 
        this.grp_TitlebarConfiguration.AutoSize = true;
        this.grp_TitlebarConfiguration.Controls.Add(this.tableLayoutPanel_BrandSplashScreen);
        this.grp_TitlebarConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
        this.grp_TitlebarConfiguration.Location = new System.Drawing.Point(0, 0);
        this.grp_TitlebarConfiguration.Name = "grp_TitlebarConfiguration";
        this.grp_TitlebarConfiguration.Size = new System.Drawing.Size(466, 796);
        this.grp_TitlebarConfiguration.TabIndex = 17;
        this.grp_TitlebarConfiguration.TabStop = false;
        this.grp_TitlebarConfiguration.Text = "Titelleistenkonfiguration";
        // 
        // tableLayoutPanel_BrandSplashScreen
        // 
        this.tableLayoutPanel_BrandSplashScreen.AutoSize = true;
        this.tableLayoutPanel_BrandSplashScreen.ColumnCount = 1;
        this.tableLayoutPanel_BrandSplashScreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.lbl_bt_text, 0, 0);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.lbl_braneText, 0, 2);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.text_SplashScreenTitlebar, 0, 3);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.lbl_BranelogoPath, 0, 6);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.text_SplashScreenExternText, 0, 5);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.lbl_SplashScreenText1, 0, 4);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_splashscreen_Active, 0, 1);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.pictureBox_SplashScreen, 0, 7);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.pictureBox2_SplashScreen, 0, 9);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.lbl_SplashScreenPath, 0, 8);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_bt_text, 0, 10);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_bt_version, 0, 11);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_bt_EvaVersion, 0, 12);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_bt_ProcessList, 0, 13);
        this.tableLayoutPanel_BrandSplashScreen.Controls.Add(this.cb_bt_AppIcon, 0, 14);
        this.tableLayoutPanel_BrandSplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel_BrandSplashScreen.Location = new System.Drawing.Point(3, 16);
        this.tableLayoutPanel_BrandSplashScreen.Name = "tableLayoutPanel_BrandSplashScreen";
        this.tableLayoutPanel_BrandSplashScreen.RowCount = 15;
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel_BrandSplashScreen.Size = new System.Drawing.Size(460, 777);
        this.tableLayoutPanel_BrandSplashScreen.TabIndex = 3;
        // 
        // lbl_bt_text
        // 
        this.lbl_bt_text.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lbl_bt_text.Location = new System.Drawing.Point(3, 0);
        this.lbl_bt_text.Name = "lbl_bt_text";
        this.lbl_bt_text.Padding = new System.Windows.Forms.Padding(10);
        this.lbl_bt_text.Size = new System.Drawing.Size(454, 60);
        this.lbl_bt_text.TabIndex = 2;
        this.lbl_bt_text.Text = "Externe Info Nachricht:";
        // 
        // lbl_braneText
        // 
        this.lbl_braneText.AutoSize = true;
        this.lbl_braneText.Location = new System.Drawing.Point(3, 88);
        this.lbl_braneText.Name = "lbl_braneText";
        this.lbl_braneText.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
        this.lbl_braneText.Size = new System.Drawing.Size(145, 18);
        this.lbl_braneText.TabIndex = 0;
        this.lbl_braneText.Text = "Interner Text innerhalb \r\nder Anwendung:";
        // 
        // text_SplashScreenTitlebar
        // 
        this.text_SplashScreenTitlebar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.text_SplashScreenTitlebar.Location = new System.Drawing.Point(5, 111);
        this.text_SplashScreenTitlebar.Margin = new System.Windows.Forms.Padding(5);
        this.text_SplashScreenTitlebar.Name = "text_SplashScreenTitlebar";
        this.text_SplashScreenTitlebar.Size = new System.Drawing.Size(450, 20);
        this.text_SplashScreenTitlebar.TabIndex = 0;
        this.text_SplashScreenTitlebar.TextChanged += new System.EventHandler(this.text_SplashScreenTitlebar_TextChanged);
        // 
        // lbl_BranelogoPath
        // 
        this.lbl_BranelogoPath.AutoSize = true;
        this.lbl_BranelogoPath.Location = new System.Drawing.Point(3, 184);
        this.lbl_BranelogoPath.Name = "lbl_BranelogoPath";
        this.lbl_BranelogoPath.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
        this.lbl_BranelogoPath.Size = new System.Drawing.Size(41, 18);
        this.lbl_BranelogoPath.TabIndex = 0;
        this.lbl_BranelogoPath.Text = "Klein-Logo:";
        // 
        // text_SplashScreenExternText
        // 
        this.text_SplashScreenExternText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.text_SplashScreenExternText.Location = new System.Drawing.Point(5, 159);
        this.text_SplashScreenExternText.Margin = new System.Windows.Forms.Padding(5);
        this.text_SplashScreenExternText.Name = "text_SplashScreenExternText";
        this.text_SplashScreenExternText.Size = new System.Drawing.Size(450, 20);
        this.text_SplashScreenExternText.TabIndex = 1;
        this.text_SplashScreenExternText.TextChanged += new System.EventHandler(this.text_SplashScreenExternText_TextChanged);
        // 
        // lbl_SplashScreenText1
        // 
        this.lbl_SplashScreenText1.AutoSize = true;
        this.lbl_SplashScreenText1.Location = new System.Drawing.Point(3, 136);
        this.lbl_SplashScreenText1.Name = "lbl_SplashScreenText1";
        this.lbl_SplashScreenText1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
        this.lbl_SplashScreenText1.Size = new System.Drawing.Size(172, 18);
        this.lbl_SplashScreenText1.TabIndex = 0;
        this.lbl_SplashScreenText1.Text = "Interner Text im Startbildschirm:";
        // 
        // cb_splashscreen_Active
        // 
        this.cb_splashscreen_Active.AutoSize = true;
        this.cb_splashscreen_Active.Location = new System.Drawing.Point(3, 63);
        this.cb_splashscreen_Active.Name = "cb_splashscreen_Active";
        this.cb_splashscreen_Active.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
        this.cb_splashscreen_Active.Size = new System.Drawing.Size(152, 22);
        this.cb_splashscreen_Active.TabIndex = 4;
        this.cb_splashscreen_Active.Text = "Split Logo einbinden - \r\nExternes Element hinzufügen :";
        this.cb_splashscreen_Active.UseVisualStyleBackColor = true;
        this.cb_splashscreen_Active.CheckedChanged += new System.EventHandler(this.cb_splashscreen_Active_CheckedChanged);
        // 
        // pictureBox_SplashScreen
        // 
        this.pictureBox_SplashScreen.ButtonText_AddPicture = "Datei auswählen ...";
        this.pictureBox_SplashScreen.ButtonText_RemovePicture = "Bild entfernen";
        this.pictureBox_SplashScreen.CurrentImage = null;
        this.pictureBox_SplashScreen.Location = new System.Drawing.Point(3, 205);
        this.pictureBox_SplashScreen.MessageText_RemoveImageQuestion = null;
        this.pictureBox_SplashScreen.Name = "pictureBox_SplashScreen";
        this.pictureBox_SplashScreen.Padding = new System.Windows.Forms.Padding(3);
        this.pictureBox_SplashScreen.Predefinied_Heigth = 100;
        this.pictureBox_SplashScreen.Predefinied_Width = 250;
        this.pictureBox_SplashScreen.Size = new System.Drawing.Size(322, 180);
        this.pictureBox_SplashScreen.TabIndex = 6;
        this.pictureBox_SplashScreen.TabStop = false;
        this.pictureBox_SplashScreen.Use_Minimal_Ration = false;
        this.pictureBox_SplashScreen.Use_Predefinied_Ratio = true;
        this.pictureBox_SplashScreen.RemoveImage += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_RemoveImage(this.pictureBox_Brandlogo_RemoveImage);
        this.pictureBox_SplashScreen.QueryFilePath += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_QueryFilePath(this.pictureBox_Brandlogo_QueryFilePath);
        this.pictureBox_SplashScreen.LoadImageResult += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_LoadImageResult(this.pictureBox_Brandlogo_LoadImageResult);
        // 
        // pictureBox2_SplashScreen
        // 
        this.pictureBox2_SplashScreen.ButtonText_AddPicture = "Datei auswählen ...";
        this.pictureBox2_SplashScreen.ButtonText_RemovePicture = "Bild entfernen";
        this.pictureBox2_SplashScreen.CurrentImage = null;
        this.pictureBox2_SplashScreen.Location = new System.Drawing.Point(3, 409);
        this.pictureBox2_SplashScreen.MessageText_RemoveImageQuestion = null;
        this.pictureBox2_SplashScreen.Name = "pictureBox2_SplashScreen";
        this.pictureBox2_SplashScreen.Padding = new System.Windows.Forms.Padding(3);
        this.pictureBox2_SplashScreen.Predefinied_Heigth = 350;
        this.pictureBox2_SplashScreen.Predefinied_Width = 600;
        this.pictureBox2_SplashScreen.Size = new System.Drawing.Size(350, 250);
        this.pictureBox2_SplashScreen.TabIndex = 6;
        this.pictureBox2_SplashScreen.TabStop = false;
        this.pictureBox2_SplashScreen.Use_Minimal_Ration = true;
        this.pictureBox2_SplashScreen.Use_Predefinied_Ratio = true;
        this.pictureBox2_SplashScreen.RemoveImage += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_RemoveImage(this.pictureBox_Brandlogo_RemoveImage);
        this.pictureBox2_SplashScreen.QueryFilePath += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_QueryFilePath(this.pictureBox_Brandlogo_QueryFilePath);
        this.pictureBox2_SplashScreen.LoadImageResult += new EvaControls.PictureBoxEx.PictureBoxEx.EventHandler_LoadImageResult(this.pictureBox_Brandlogo_LoadImageResult);
        // 
        // lbl_SplashScreenPath
        // 
        this.lbl_SplashScreenPath.AutoSize = true;
        this.lbl_SplashScreenPath.Location = new System.Drawing.Point(3, 388);
        this.lbl_SplashScreenPath.Name = "lbl_SplashScreenPath";
        this.lbl_SplashScreenPath.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
        this.lbl_SplashScreenPath.Size = new System.Drawing.Size(75, 18);
        this.lbl_SplashScreenPath.TabIndex = 0;
        this.lbl_SplashScreenPath.Text = "Splash-Image:";
        // 
        // cb_bt_text
        // 
        this.cb_bt_text.AutoSize = true;
        this.cb_bt_text.Location = new System.Drawing.Point(3, 665);
        this.cb_bt_text.Name = "cb_bt_text";
        this.cb_bt_text.Size = new System.Drawing.Size(132, 17);
        this.cb_bt_text.TabIndex = 7;
        this.cb_bt_text.Text = "Externe Meldung ";
        this.cb_bt_text.UseVisualStyleBackColor = true;
        this.cb_bt_text.CheckedChanged += new System.EventHandler(this.cb_bt_text_CheckedChanged);
        // 
        // cb_bt_version
        // 
        this.cb_bt_version.AutoSize = true;
        this.cb_bt_version.Location = new System.Drawing.Point(3, 688);
        this.cb_bt_version.Name = "cb_bt_version";
        this.cb_bt_version.Size = new System.Drawing.Size(146, 17);
        this.cb_bt_version.TabIndex = 7;
        this.cb_bt_version.Text = "Anwendungsversion ";
        this.cb_bt_version.UseVisualStyleBackColor = true;
        this.cb_bt_version.CheckedChanged += new System.EventHandler(this.cb_bt_text_CheckedChanged);
        // 
        // cb_bt_EvaVersion
        // 
        this.cb_bt_EvaVersion.AutoSize = true;
        this.cb_bt_EvaVersion.Location = new System.Drawing.Point(3, 711);
        this.cb_bt_EvaVersion.Name = "cb_bt_EvaVersion";
        this.cb_bt_EvaVersion.Size = new System.Drawing.Size(132, 17);
        this.cb_bt_EvaVersion.TabIndex = 7;
        this.cb_bt_EvaVersion.Text = "TalneTixversion ";
        this.cb_bt_EvaVersion.UseVisualStyleBackColor = true;
        this.cb_bt_EvaVersion.CheckedChanged += new System.EventHandler(this.cb_bt_text_CheckedChanged);
        // 
        // cb_bt_ProcessList
        // 
        this.cb_bt_ProcessList.AutoSize = true;
        this.cb_bt_ProcessList.Location = new System.Drawing.Point(3, 734);
        this.cb_bt_ProcessList.Name = "cb_bt_ProcessList";
        this.cb_bt_ProcessList.Size = new System.Drawing.Size(121, 17);
        this.cb_bt_ProcessList.TabIndex = 7;
        this.cb_bt_ProcessList.Text = "SECS_Message_Liste ";
        this.cb_bt_ProcessList.UseVisualStyleBackColor = true;
        this.cb_bt_ProcessList.CheckedChanged += new System.EventHandler(this.cb_bt_text_CheckedChanged);
        // 
        // cb_bt_AppIcon
        // 
        this.cb_bt_AppIcon.AutoSize = true;
        this.cb_bt_AppIcon.Location = new System.Drawing.Point(3, 757);
        this.cb_bt_AppIcon.Name = "cb_bt_AppIcon";
        this.cb_bt_AppIcon.Size = new System.Drawing.Size(132, 17);
        this.cb_bt_AppIcon.TabIndex = 7;
        this.cb_bt_AppIcon.Text = "Programmicon ";
        this.cb_bt_AppIcon.UseVisualStyleBackColor = true;
        this.cb_bt_AppIcon.CheckedChanged += new System.EventHandler(this.cb_bt_text_CheckedChanged);
        // 
        // panel_config_SplashScreen
        // 
        this.panel_config_SplashScreen.AutoScroll = true;
        this.panel_config_SplashScreen.Controls.Add(this.grp_TitlebarConfiguration);
        this.panel_config_SplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel_config_SplashScreen.Location = new System.Drawing.Point(0, 0);
        this.panel_config_SplashScreen.Name = "panel_config_SplashScreen";
        this.panel_config_SplashScreen.Size = new System.Drawing.Size(466, 796);
        this.panel_config_SplashScreen.TabIndex = 18;
        // 
        // mod_SplashCofiguration
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
        this.Controls.Add(this.panel_config_SplashScreen);
        this.Name = "mod_SplashCofiguration";
        this.Size = new System.Drawing.Size(466, 796);
        this.grp_TitlebarConfiguration.ResumeLayout(false);
        this.grp_TitlebarConfiguration.PerformLayout();
        this.tableLayoutPanel_BrandSplashScreen.ResumeLayout(false);
        this.tableLayoutPanel_BrandSplashScreen.PerformLayout();
        this.panel_config_SplashScreen.ResumeLayout(false);
        this.panel_config_SplashScreen.PerformLayout();
        this.ResumeLayout(false);

    }


    #endregion initializeComponents
}
