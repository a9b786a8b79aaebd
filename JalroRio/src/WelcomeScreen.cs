/*
 * A start window that offers a new project, the last opened projects, four link buttons and a few
 * program settings, and reports the user's choice through public fields that the caller reads once
 * the form has closed. The constructor builds the controls, fills the language combo box, copies
 * the stored settings into the controls through LoadSettings and lists the recent projects. After
 * that, the check boxes and the combo box write each change straight back to Program.Settings or
 * Program.Controller. LoadSettings runs again on every SettingsChanged event and after the options
 * dialog, which keeps the controls in step with the stored values. OnSessionChanged sets all
 * visible texts and link targets from the localizer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using JalroRio.EvaLang;
using static LicenceServerLibrary.LicenseHandler;
using System.Reflection;
using System.Diagnostics;

using String = System.String;

class WelcomeScreen : DocumentForm
{

    /// <summary>
    /// True when the caller should go on to the main window. The constructor sets it (true only in
    /// demo mode), and the wizard button sets it to true before closing.
    /// </summary>
    public bool ContinueToMain = false;
    /// <summary>
    /// Set when the language selection changes. Only the constructor clears it, so once it is true
    /// it stays true for the life of the form.
    /// </summary>
    public bool ProgramChanged;
    /// <summary>
    /// Set together with ProjectToLoad by a recent-project button, just before the form closes.
    /// </summary>
    public bool LoadRequested;
    /// <summary>
    /// The full project path taken from the clicked button's Tag. It stays null unless
    /// LoadRequested is true.
    /// </summary>
    public string ProjectToLoad;
    private IContainer components = null;
    private GroupBox groupBox7;
    private GroupBox groupBox8;
    private Label label2;
    private CheckBox chkUpdateCheckOnStart;
    private CheckBox chkRateAppOnStart;
    private ComboBox cbxThemes;
    private CheckBox chkNoWelcomeScreenOnStart;
    private GroupBox groupBox9;
    private Button btnNewProjectWizNo;
    private Button btnNewProjectWizYes;
    private GroupBox groupBox10;
    private Button btn4LastProject4;
    private Label lblVersionText;
    private Label lblTalneTixVersion;
    private Button btnExpandSettings;
    private Button btnCloseWelcomeScreen;
    private TableLayoutPanel tableLayoutPanel5;
    private Button btnLinks2;
    private Button btnLinks3;
    private Button btnLinks4;
    private Button btnLinks1;
    private TableLayoutPanel tableLayoutPanel1;
    private Button btn4LastProject1;
    private Button btn4LastProject2;
    private Button btn4LastProject3;
    private TableLayoutPanel tableLayoutPanel2;
    private ToolTip ttApplicationRate;
    private Panel panel1;
    private ToolTip ttn4LastProject1;
    private ToolTip ttn4LastProject2;
    private ToolTip ttn4LastProject3;
    private ToolTip ttn4LastProject4;
    private ToolTip ttLinks1;
    private ToolTip ttLinks2;
    private ToolTip ttLinks3;
    private ToolTip ttLinks4;
    private ToolTip ttNewProjectWizYes;
    private ToolTip ttNewProjectWizNo;
    private ToolTip ttsearchForNewVersion;
    private EventHandler colorThemeChanged;

    public WelcomeScreen()
    {
        // Must run first, because every control field used below is null until InitializeComponent
        // creates it.
        InitializeComponent();

        // in demo mode the last projects and the welcome screen option are not available
        if (Program.Controller.LicenseChecker.Feature_Available(FeatureList.Demo_Mode))
        {
            // In demo mode the caller is told to continue to the main window even if the screen is
            // simply closed.
            ContinueToMain = true;
            // A disabled group box also disables the child buttons inside it, so no recent project
            // can be opened in demo mode, even though ShowLastProjects enables the buttons
            // afterwards.
            groupBox10.Enabled = false;
            chkNoWelcomeScreenOnStart.Visible = false;
        }
        else
        {
            ContinueToMain = false;
        }

        // fill combo box
        cbxThemes.Items.Add(new OptionsForm.ComboItem(StringTable.Get(39178), ApplicationController.LanguageOption.German));
        // Each item's Value must be a LanguageOption: LoadSettings and
        // cbxThemes_SelectedIndexChanged cast it to that type, and any other value type would
        // throw in those casts.
        cbxThemes.Items.Add(new OptionsForm.ComboItem(StringTable.Get(39169), ApplicationController.LanguageOption.English));

        // The combo box must be filled before this call, otherwise no item can match the current
        // language and nothing is selected.
        LoadSettings();
        // The project history is read only here; RefreshSettings does not call this again, so the
        // list shows the history as it was when the form was built.
        ShowLastProjects();

        // add event handler
        Program.Settings.SettingsChanged += RefreshSettings;
        // Loading the settings above selects the language item and sets the check boxes, which
        // fires their change handlers; this reset keeps that start-up selection from counting as a
        // user change.
        ProgramChanged = false;
    }

    /// <summary>
    /// Shows at most the first four recent projects; any further entries are ignored. A null or
    /// empty list leaves all four buttons disabled, so btnLastProject_Click only ever sees a button
    /// with a path in its Tag.
    /// </summary>
    private void ShowLastProjects()
    {
        // All four buttons are reset first so that a shorter list leaves the rest disabled. For
        // example, two history entries enable buttons 1 and 2, while 3 and 4 stay disabled with
        // their designer text.
        btn4LastProject1.Enabled = false;
        btn4LastProject2.Enabled = false;
        btn4LastProject3.Enabled = false;
        btn4LastProject4.Enabled = false;

        // show last projects on screen 
        StringCollection Projects = Program.Settings.ProjectHistory;
        if (Projects != null)
        {
            if (Projects.Count > 0)
            {
                btn4LastProject1.Enabled = true;
                // Only the last path segment is shown, so a path ending in \plant.prj shows as
                // plant.prj.
                btn4LastProject1.Text = Path.GetFileName(Projects[0]);
                // The Tag keeps the full path for loading, while the button text shows only the
                // file name.
                btn4LastProject1.Tag = Projects[0];
                // The tooltip shows the full path, which the button text leaves out.
                ttn4LastProject1.SetToolTip(btn4LastProject1, Projects[0]);
            }
            if (Projects.Count > 1)
            {
                btn4LastProject2.Enabled = true;
                btn4LastProject2.Text = Path.GetFileName(Projects[1]);
                btn4LastProject2.Tag = Projects[1];
                ttn4LastProject2.SetToolTip(btn4LastProject2, Projects[1]);
            }
            if (Projects.Count > 2)
            {
                btn4LastProject3.Enabled = true;
                btn4LastProject3.Text = Path.GetFileName(Projects[2]);
                btn4LastProject3.Tag = Projects[2];
                ttn4LastProject3.SetToolTip(btn4LastProject3, Projects[2]);
            }
            if (Projects.Count > 3)
            {
                btn4LastProject4.Enabled = true;
                btn4LastProject4.Text = Path.GetFileName(Projects[3]);
                btn4LastProject4.Tag = Projects[3];
                ttn4LastProject4.SetToolTip(btn4LastProject4, Projects[3]);
            }
        }
    }

    /// <summary>
    /// Copies stored settings into the controls. If no combo item matches the current language, the
    /// previous selection stays as it is.
    /// </summary>
    private void LoadSettings()
    {
        // initialize checkbox
        var a = Program.Controller.Language;
        // Searches the items in order and stops at the first Value equal to the controller's
        // language.
        foreach (OptionsForm.ComboItem v in cbxThemes.Items)
        {
            if ((ApplicationController.LanguageOption)v.Value == a)
            {
                // Selecting a different item raises cbxThemes_SelectedIndexChanged, which writes
                // the same language back to the controller and sets ProgramChanged. Choosing the
                // item that is already selected raises nothing.
                cbxThemes.SelectedItem = v;
                break;
            }
        }

        // A Checked value that differs from the current state raises CheckedChanged, whose handler
        // writes the same value back to Program.Settings.
        chkRateAppOnStart.Checked = Program.Settings.UploadBuildData;
        chkUpdateCheckOnStart.Checked = Program.Settings.SearchForUpdates;

        // This overrides the designer default, which starts the box checked.
        chkNoWelcomeScreenOnStart.Checked = Program.Settings.NoWelcomeScreen;
    }

    /// <summary>
    /// Rebuilds every visible text from the localizer, so the screen follows a change of session or
    /// language. An edition without its own case gets the normal version text.
    /// </summary>
    protected override void OnSessionChanged()
    {
        string versionText = "";
        // Picks the localized edition suffix from the licensed version; Engineering uses the debug
        // text.
        switch (Program.Controller.LicensedVersion)
        {
            case Program_Version.Engineering:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Debug);
                break;

            case Program_Version.Trial:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Trial);
                break;

            case Program_Version.Free:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Free);
                break;

            case Program_Version.Professional:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Pro);
                break;

            case Program_Version.Commercialized:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Com);
                break;

            default:
                versionText = Program.Localizer.GetText(LangKeys.Welcome_Screen.VerText_Normal);
                break;
        }
        // The edition text is appended to a prefix taken from the string table.
        lblVersionText.Text = StringTable.Get(39229) + versionText;

        lblTalneTixVersion.Text = String.Format(StringTable.Get(39210), Program.Localizer.GetText(LangKeys.Welcome_Screen.TalneTix_Version), Assembly.GetExecutingAssembly().GetName().Version);


        btnLinks1.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link1_text);
        btnLinks2.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link2_text);
        btnLinks3.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link3_text);
        btnLinks4.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link4_text);

        // link buttons 
        btnLinks1.Tag = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link1_url);
        // The Tag set just above is the URL that btnLinks_Click opens, and the tooltip shows that
        // same URL.
        ttLinks1.SetToolTip(btnLinks1, btnLinks1.Tag.ToString());
        btnLinks2.Tag = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link2_url);
        ttLinks2.SetToolTip(btnLinks2, btnLinks2.Tag.ToString());
        btnLinks3.Tag = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link3_url);
        ttLinks3.SetToolTip(btnLinks3, btnLinks3.Tag.ToString());
        btnLinks4.Tag = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_link4_url);
        ttLinks4.SetToolTip(btnLinks4, btnLinks4.Tag.ToString());

        // Replaces the designer title with the localized one.
        Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.Welcome_Screen_Title_Add);
        groupBox9.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_new_project);
        groupBox10.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_load_projects);
        groupBox7.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_news);
        groupBox8.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_edit_syrobex);
        chkNoWelcomeScreenOnStart.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.cbx_no_welcome_screen);
        btnCloseWelcomeScreen.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_close);
        btnExpandSettings.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.expandet_options_choose);

        label2.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.lbl_ColorTheme);
        chkUpdateCheckOnStart.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.chk_search_new_version);
        ttsearchForNewVersion.SetToolTip(chkUpdateCheckOnStart, Program.Localizer.GetText(LangKeys.Welcome_Screen.search_new_version));

        chkRateAppOnStart.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.chk_upload_build_data);
        ttApplicationRate.SetToolTip(chkRateAppOnStart, Program.Localizer.GetText(LangKeys.Welcome_Screen.chk_upload_build_data_ToolTip));

        btnNewProjectWizYes.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_new_project_wiz_yes);
        ttNewProjectWizYes.SetToolTip(btnNewProjectWizYes, Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_new_project_mouse_over));
        btnNewProjectWizNo.Text = Program.Localizer.GetText(LangKeys.Welcome_Screen.btn_new_project_wiz_no);
        ttNewProjectWizNo.SetToolTip(btnNewProjectWizNo, Program.Localizer.GetText(LangKeys.Welcome_Screen.groupBox_new_no_wiz_project_mouse_over));
    }

    /// <summary>
    /// Runs on every SettingsChanged event, so settings changed elsewhere while this screen is open
    /// show up here too.
    /// </summary>
    private void RefreshSettings(object sender, EventArgs e)
    {
        // Only the check boxes and the language selection are refreshed here; the texts and the
        // recent-project list are left as they are.
        LoadSettings();
    }

    private void btnCloseWelcomeScreen_Click(object sender, EventArgs e)
    {
        // Closing here leaves ContinueToMain as the constructor set it: true in demo mode and
        // false otherwise.
        Close();
    }

    /// <summary>
    /// The wizard path only sets the flag and closes; the caller decides what happens next.
    /// </summary>
    private void btnNewProjectWizYes_Click(object sender, EventArgs e)
    {
        ContinueToMain = true;
        Close();
    }

    /// <summary>
    /// In demo mode this button shows the free version information and leaves the welcome screen
    /// open; otherwise it closes without setting ContinueToMain.
    /// </summary>
    private void btnNewProjectWizNo_Click(object sender, EventArgs e)
    {
        // in demo mode show the free version information instead
        if (Program.Controller.LicenseChecker.Feature_Available(FeatureList.Demo_Mode))
        {
            FreeVersionForm f = new FreeVersionForm();
            // Modal, so the welcome screen stays blocked until the information form closes.
            f.ShowDialog();
        } else {
            Close();
        }
    }

    /// <summary>
    /// Each settings check box writes straight through to the stored settings; nothing waits for
    /// the screen to close.
    /// </summary>
    private void chkRateAppOnStart_CheckedChanged(object sender, EventArgs e)
    {
        Program.Settings.UploadBuildData = chkRateAppOnStart.Checked;
    }

    /// <summary>
    /// The item value is expected to be a LanguageOption, as added in the constructor. The language
    /// is applied right away, and ProgramChanged tells the caller about it.
    /// </summary>
    private void cbxThemes_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The selected item's Value is cast to LanguageOption, so it must be one of the items
        // added in the constructor.
        Program.Controller.Language = (ApplicationController.LanguageOption)((OptionsForm.ComboItem)cbxThemes.SelectedItem).Value;
        ProgramChanged = true;
    }

    private void chkUpdateCheckOnStart_CheckedChanged(object sender, EventArgs e)
    {
        Program.Settings.SearchForUpdates = chkUpdateCheckOnStart.Checked;
    }

    private void btnExpandSettings_Click(object sender, EventArgs e)
    {
        // Shown modally, so the comparison below runs only after the options dialog has closed.
        OptionsForm optionsForm = new OptionsForm();
        optionsForm.ShowDialog();

        // Compare before LoadSettings below, because LoadSettings reselects the item that matches
        // the current language and the difference would be gone.
        if ((ApplicationController.LanguageOption)((OptionsForm.ComboItem)cbxThemes.SelectedItem).Value != Program.Controller.Language)
        {
            // Example: the combo box shows English and the dialog switched the controller to
            // German. The two values differ, so the flag is set, and LoadSettings then selects the
            // German item.
            ProgramChanged = true;
        }

        // Pull back anything the options dialog changed, so the check boxes and the language
        // selection match the stored settings again.
        LoadSettings();
    }

    private void chkNoWelcomeScreenOnStart_CheckedChanged(object sender, EventArgs e)
    {
        Program.Settings.NoWelcomeScreen = chkNoWelcomeScreenOnStart.Checked;
    }

    /// <summary>
    /// The Tag holds a localized URL string, which the shell opens with its default handler.
    /// </summary>
    private void btnLinks_Click(object sender, EventArgs e)
    {
        Process.Start((string)((Button)sender).Tag);
    }

    /// <summary>
    /// The caller reads LoadRequested and ProjectToLoad after the screen has closed.
    /// </summary>
    private void btnLastProject_Click(object sender, EventArgs e)
    {
        // get last project path to open
        Button button = sender as Button;
        // Any sender that is not a Button makes this return without setting LoadRequested or
        // closing.
        if (button == null)
        {
            return;
        }
        // Both fields are set before Close so they are in place when the caller reads them after
        // the form has closed.
        LoadRequested = true;
        // ShowLastProjects stores the full path in the Tag of every button it enables.
        ProjectToLoad = (string)button.Tag;
        Close();
    }

    /// <summary>
    /// The components container owns the tool tips created in InitializeComponent, so disposing it
    /// releases them.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // When disposing is false, the call comes from finalization; managed components are then
        // left alone and only the base cleanup runs.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        // The base Form disposal also disposes the child controls added in InitializeComponent.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates every control and wires its handlers. The CheckedChanged and SelectedIndexChanged
    /// handlers are attached here, before the constructor calls LoadSettings, so loading the
    /// settings fires them. The German texts set here are defaults that OnSessionChanged overwrites
    /// from the localizer. SuspendLayout and ResumeLayout hold back layout until all properties are
    /// set.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomeScreen));
        groupBox7 = new GroupBox();
        tableLayoutPanel5 = new TableLayoutPanel();
        btnLinks1 = new Button();
        btnLinks2 = new Button();
        btnLinks3 = new Button();
        btnLinks4 = new Button();
        groupBox8 = new GroupBox();
        tableLayoutPanel2 = new TableLayoutPanel();
        chkRateAppOnStart = new CheckBox();
        btnExpandSettings = new Button();
        chkUpdateCheckOnStart = new CheckBox();
        cbxThemes = new ComboBox();
        label2 = new Label();
        chkNoWelcomeScreenOnStart = new CheckBox();
        groupBox9 = new GroupBox();
        btnNewProjectWizNo = new Button();
        btnNewProjectWizYes = new Button();
        groupBox10 = new GroupBox();
        tableLayoutPanel1 = new TableLayoutPanel();
        btn4LastProject1 = new Button();
        btn4LastProject2 = new Button();
        btn4LastProject3 = new Button();
        btn4LastProject4 = new Button();
        btnCloseWelcomeScreen = new Button();
        lblVersionText = new Label();
        lblTalneTixVersion = new Label();
        ttApplicationRate = new ToolTip(components);
        panel1 = new Panel();
        ttn4LastProject1 = new ToolTip(components);
        ttn4LastProject2 = new ToolTip(components);
        ttn4LastProject3 = new ToolTip(components);
        ttn4LastProject4 = new ToolTip(components);
        ttLinks1 = new ToolTip(components);
        ttLinks2 = new ToolTip(components);
        ttLinks3 = new ToolTip(components);
        ttLinks4 = new ToolTip(components);
        ttNewProjectWizYes = new ToolTip(components);
        ttNewProjectWizNo = new ToolTip(components);
        ttsearchForNewVersion = new ToolTip(components);
        groupBox7.SuspendLayout();
        tableLayoutPanel5.SuspendLayout();
        groupBox8.SuspendLayout();
        tableLayoutPanel2.SuspendLayout();
        groupBox9.SuspendLayout();
        groupBox10.SuspendLayout();
        tableLayoutPanel1.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox7
        // 
        groupBox7.BackColor = Color.Transparent;
        groupBox7.Controls.Add(tableLayoutPanel5);
        groupBox7.Cursor = Cursors.Hand;
        groupBox7.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        groupBox7.Location = new System.Drawing.Point(302, 91);
        groupBox7.Name = "groupBox7";
        groupBox7.Size = new System.Drawing.Size(333, 159);
        groupBox7.TabIndex = 3;
        groupBox7.TabStop = false;
        groupBox7.Text = "Aktuell - Open Source!!!";
        // 
        // tableLayoutPanel5
        // 
        tableLayoutPanel5.ColumnCount = 1;
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        tableLayoutPanel5.Controls.Add(btnLinks1, 0, 0);
        tableLayoutPanel5.Controls.Add(btnLinks2, 0, 1);
        tableLayoutPanel5.Controls.Add(btnLinks3, 0, 2);
        tableLayoutPanel5.Controls.Add(btnLinks4, 0, 3);
        tableLayoutPanel5.Dock = DockStyle.Fill;
        tableLayoutPanel5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        tableLayoutPanel5.Location = new System.Drawing.Point(3, 23);
        tableLayoutPanel5.Name = "tableLayoutPanel5";
        tableLayoutPanel5.RowCount = 4;
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel5.Size = new System.Drawing.Size(327, 133);
        tableLayoutPanel5.TabIndex = 15;
        // 
        // btnLinks1
        // 
        btnLinks1.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnLinks1.Dock = DockStyle.Fill;
        btnLinks1.FlatStyle = FlatStyle.Flat;
        btnLinks1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnLinks1.Location = new System.Drawing.Point(3, 3);
        btnLinks1.Name = "btnLinks1";
        btnLinks1.Padding = new Padding(10, 0, 0, 0);
        btnLinks1.Size = new System.Drawing.Size(321, 27);
        btnLinks1.TabIndex = 14;
        btnLinks1.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnLinks1.UseVisualStyleBackColor = false;
        btnLinks1.Click += new EventHandler(btnLinks_Click);
        // 
        // btnLinks2
        // 
        btnLinks2.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnLinks2.Dock = DockStyle.Fill;
        btnLinks2.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnLinks2.FlatStyle = FlatStyle.Flat;
        btnLinks2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnLinks2.Location = new System.Drawing.Point(3, 36);
        btnLinks2.Name = "btnLinks2";
        btnLinks2.Padding = new Padding(10, 0, 0, 0);
        btnLinks2.Size = new System.Drawing.Size(321, 27);
        btnLinks2.TabIndex = 14;
        btnLinks2.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnLinks2.UseVisualStyleBackColor = false;
        btnLinks2.Click += new EventHandler(btnLinks_Click);
        // 
        // btnLinks3
        // 
        btnLinks3.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnLinks3.Dock = DockStyle.Fill;
        btnLinks3.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnLinks3.FlatStyle = FlatStyle.Flat;
        btnLinks3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnLinks3.Location = new System.Drawing.Point(3, 69);
        btnLinks3.Name = "btnLinks3";
        btnLinks3.Padding = new Padding(10, 0, 0, 0);
        btnLinks3.Size = new System.Drawing.Size(321, 27);
        btnLinks3.TabIndex = 14;
        btnLinks3.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnLinks3.UseVisualStyleBackColor = false;
        btnLinks3.Click += new EventHandler(btnLinks_Click);
        // 
        // btnLinks4
        // 
        btnLinks4.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnLinks4.Dock = DockStyle.Fill;
        btnLinks4.FlatAppearance.BorderColor = System.Drawing.Color.Black;
        btnLinks4.FlatStyle = FlatStyle.Flat;
        btnLinks4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btnLinks4.Location = new System.Drawing.Point(3, 102);
        btnLinks4.Name = "btnLinks4";
        btnLinks4.Padding = new Padding(10, 0, 0, 0);
        btnLinks4.Size = new System.Drawing.Size(321, 28);
        btnLinks4.TabIndex = 14;
        btnLinks4.TextImageRelation = TextImageRelation.ImageBeforeText;
        btnLinks4.UseVisualStyleBackColor = false;
        btnLinks4.Click += new EventHandler(btnLinks_Click);
        // 
        // groupBox8
        // 
        groupBox8.BackColor = Color.Transparent;
        groupBox8.Controls.Add(tableLayoutPanel2);
        groupBox8.Font = new System.Drawing.Font("Segoe UI", 11.25F);
        groupBox8.Location = new System.Drawing.Point(302, 257);
        groupBox8.Name = "groupBox8";
        groupBox8.Size = new System.Drawing.Size(333, 147);
        groupBox8.TabIndex = 4;
        groupBox8.TabStop = false;
        groupBox8.Text = "TalneTix editieren";
        // 
        // tableLayoutPanel2
        // 
        tableLayoutPanel2.AutoSize = true;
        tableLayoutPanel2.ColumnCount = 2;
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tableLayoutPanel2.Controls.Add(chkRateAppOnStart, 0, 0);
        tableLayoutPanel2.Controls.Add(btnExpandSettings, 1, 3);
        tableLayoutPanel2.Controls.Add(chkUpdateCheckOnStart, 0, 1);
        tableLayoutPanel2.Controls.Add(cbxThemes, 1, 2);
        tableLayoutPanel2.Controls.Add(label2, 0, 2);
        tableLayoutPanel2.Dock = DockStyle.Fill;
        tableLayoutPanel2.Location = new System.Drawing.Point(3, 23);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        tableLayoutPanel2.Padding = new Padding(5);
        tableLayoutPanel2.RowCount = 4;
        tableLayoutPanel2.RowStyles.Add(new RowStyle());
        tableLayoutPanel2.RowStyles.Add(new RowStyle());
        tableLayoutPanel2.RowStyles.Add(new RowStyle());
        tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel2.Size = new System.Drawing.Size(327, 121);
        tableLayoutPanel2.TabIndex = 11;
        // 
        // chkRateAppOnStart
        // 
        chkRateAppOnStart.AutoSize = true;
        tableLayoutPanel2.SetColumnSpan(chkRateAppOnStart, 2);
        chkRateAppOnStart.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        chkRateAppOnStart.Location = new System.Drawing.Point(8, 8);
        chkRateAppOnStart.Name = "chkRateAppOnStart";
        chkRateAppOnStart.Size = new System.Drawing.Size(265, 19);
        chkRateAppOnStart.TabIndex = 7;
        chkRateAppOnStart.Text = "Anonyme Zählerauswertung senden";
        chkRateAppOnStart.UseVisualStyleBackColor = true;
        chkRateAppOnStart.CheckedChanged += new EventHandler(chkRateAppOnStart_CheckedChanged);
        // 
        // btnExpandSettings
        // 
        btnExpandSettings.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        btnExpandSettings.AutoSize = true;
        btnExpandSettings.Font = new System.Drawing.Font("Segoe UI", 9F);
        btnExpandSettings.Location = new System.Drawing.Point(190, 87);
        btnExpandSettings.Name = "btnExpandSettings";
        btnExpandSettings.Size = new System.Drawing.Size(129, 25);
        btnExpandSettings.TabIndex = 10;
        btnExpandSettings.Text = "Expert Einstellungen";
        btnExpandSettings.UseVisualStyleBackColor = true;
        btnExpandSettings.Click += new EventHandler(btnExpandSettings_Click);
        // 
        // chkUpdateCheckOnStart
        // 
        chkUpdateCheckOnStart.AutoSize = true;
        tableLayoutPanel2.SetColumnSpan(chkUpdateCheckOnStart, 2);
        chkUpdateCheckOnStart.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        chkUpdateCheckOnStart.Location = new System.Drawing.Point(8, 33);
        chkUpdateCheckOnStart.Name = "chkUpdateCheckOnStart";
        chkUpdateCheckOnStart.Size = new System.Drawing.Size(170, 19);
        chkUpdateCheckOnStart.TabIndex = 9;
        chkUpdateCheckOnStart.Text = "Suche nach einer neuen Version";
        chkUpdateCheckOnStart.UseVisualStyleBackColor = true;
        chkUpdateCheckOnStart.CheckedChanged += new EventHandler(chkUpdateCheckOnStart_CheckedChanged);
        // 
        // cbxThemes
        // 
        cbxThemes.Dock = DockStyle.Fill;
        cbxThemes.DropDownStyle = ComboBoxStyle.DropDownList;
        cbxThemes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        cbxThemes.Location = new System.Drawing.Point(166, 58);
        cbxThemes.Name = "cbxThemes";
        cbxThemes.Size = new System.Drawing.Size(153, 23);
        cbxThemes.TabIndex = 5;
        cbxThemes.SelectedIndexChanged += new EventHandler(cbxThemes_SelectedIndexChanged);
        // 
        // label2
        // 
        label2.Anchor = AnchorStyles.Right;
        label2.AutoSize = true;
        label2.Font = new System.Drawing.Font("Segoe UI", 9F);
        label2.Location = new System.Drawing.Point(124, 62);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(36, 15);
        label2.TabIndex = 0;
        label2.Text = "Farben";
        // 
        // chkNoWelcomeScreenOnStart
        // 
        chkNoWelcomeScreenOnStart.AutoSize = true;
        chkNoWelcomeScreenOnStart.BackColor = Color.Transparent;
        chkNoWelcomeScreenOnStart.Checked = true;
        chkNoWelcomeScreenOnStart.CheckState = CheckState.Checked;
        chkNoWelcomeScreenOnStart.Location = new System.Drawing.Point(16, 410);
        chkNoWelcomeScreenOnStart.Name = "chkNoWelcomeScreenOnStart";
        chkNoWelcomeScreenOnStart.RightToLeft = RightToLeft.No;
        chkNoWelcomeScreenOnStart.Size = new System.Drawing.Size(200, 19);
        chkNoWelcomeScreenOnStart.TabIndex = 5;
        chkNoWelcomeScreenOnStart.Text = "Nach dem Programmstart Willkommenseite nicht zeigen";
        chkNoWelcomeScreenOnStart.UseVisualStyleBackColor = false;
        chkNoWelcomeScreenOnStart.CheckedChanged += new EventHandler(chkNoWelcomeScreenOnStart_CheckedChanged);
        // 
        // groupBox9
        // 
        groupBox9.BackColor = Color.Transparent;
        groupBox9.Controls.Add(btnNewProjectWizNo);
        groupBox9.Controls.Add(btnNewProjectWizYes);
        groupBox9.Font = new System.Drawing.Font("Segoe UI", 11.25F);
        groupBox9.Location = new System.Drawing.Point(16, 91);
        groupBox9.Name = "groupBox9";
        groupBox9.Size = new System.Drawing.Size(265, 124);
        groupBox9.TabIndex = 6;
        groupBox9.TabStop = false;
        groupBox9.Text = "Neu...";
        // 
        // btnNewProjectWizNo
        // 
        btnNewProjectWizNo.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnNewProjectWizNo.BackgroundImageLayout = ImageLayout.Center;
        btnNewProjectWizNo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        btnNewProjectWizNo.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProjectWizNo.Image")));
        btnNewProjectWizNo.Location = new System.Drawing.Point(137, 26);
        btnNewProjectWizNo.Name = "btnNewProjectWizNo";
        btnNewProjectWizNo.Size = new System.Drawing.Size(110, 93);
        btnNewProjectWizNo.TabIndex = 2;
        btnNewProjectWizNo.Text = "mit Optionseinstellungen";
        btnNewProjectWizNo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        btnNewProjectWizNo.TextImageRelation = TextImageRelation.ImageAboveText;
        btnNewProjectWizNo.UseVisualStyleBackColor = false;
        btnNewProjectWizNo.Click += new EventHandler(btnNewProjectWizNo_Click);
        // 
        // btnNewProjectWizYes
        // 
        btnNewProjectWizYes.BackColor = System.Drawing.Color.FromArgb(215, 234, 244);
        btnNewProjectWizYes.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        btnNewProjectWizYes.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProjectWizYes.Image")));
        btnNewProjectWizYes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        btnNewProjectWizYes.Location = new System.Drawing.Point(18, 25);
        btnNewProjectWizYes.Name = "btnNewProjectWizYes";
        btnNewProjectWizYes.Size = new System.Drawing.Size(110, 94);
        btnNewProjectWizYes.TabIndex = 1;
        btnNewProjectWizYes.Text = "mit Projektassistent";
        btnNewProjectWizYes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        btnNewProjectWizYes.TextImageRelation = TextImageRelation.ImageAboveText;
        btnNewProjectWizYes.UseVisualStyleBackColor = false;
        btnNewProjectWizYes.Click += new EventHandler(btnNewProjectWizYes_Click);
        // 
        // groupBox10
        // 
        groupBox10.BackColor = Color.Transparent;
        groupBox10.Controls.Add(tableLayoutPanel1);
        groupBox10.Font = new System.Drawing.Font("Segoe UI", 11.25F);
        groupBox10.Location = new System.Drawing.Point(16, 217);
        groupBox10.Name = "groupBox10";
        groupBox10.Size = new System.Drawing.Size(265, 187);
        groupBox10.TabIndex = 7;
        groupBox10.TabStop = false;
        groupBox10.Text = "Letzte Projekte";
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 1;
        tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel1.Controls.Add(btn4LastProject1, 0, 0);
        tableLayoutPanel1.Controls.Add(btn4LastProject2, 0, 1);
        tableLayoutPanel1.Controls.Add(btn4LastProject3, 0, 2);
        tableLayoutPanel1.Controls.Add(btn4LastProject4, 0, 3);
        tableLayoutPanel1.Dock = DockStyle.Fill;
        tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        tableLayoutPanel1.Location = new System.Drawing.Point(3, 23);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 4;
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
        tableLayoutPanel1.Size = new System.Drawing.Size(259, 161);
        tableLayoutPanel1.TabIndex = 2;
        // 
        // btn4LastProject1
        // 
        btn4LastProject1.BackColor = SystemColors.Info;
        btn4LastProject1.Dock = DockStyle.Fill;
        btn4LastProject1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btn4LastProject1.Location = new System.Drawing.Point(1, 1);
        btn4LastProject1.Margin = new Padding(1);
        btn4LastProject1.Name = "btn4LastProject1";
        btn4LastProject1.Padding = new Padding(10, 0, 0, 0);
        btn4LastProject1.Size = new System.Drawing.Size(257, 38);
        btn4LastProject1.TabIndex = 0;
        btn4LastProject1.TextImageRelation = TextImageRelation.ImageBeforeText;
        btn4LastProject1.UseVisualStyleBackColor = false;
        btn4LastProject1.Click += new EventHandler(btnLastProject_Click);
        // 
        // btn4LastProject2
        // 
        btn4LastProject2.BackColor = SystemColors.Info;
        btn4LastProject2.Dock = DockStyle.Fill;
        btn4LastProject2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btn4LastProject2.Location = new System.Drawing.Point(1, 41);
        btn4LastProject2.Margin = new Padding(1);
        btn4LastProject2.Name = "btn4LastProject2";
        btn4LastProject2.Padding = new Padding(10, 0, 0, 0);
        btn4LastProject2.Size = new System.Drawing.Size(257, 38);
        btn4LastProject2.TabIndex = 0;
        btn4LastProject2.TextImageRelation = TextImageRelation.ImageBeforeText;
        btn4LastProject2.UseVisualStyleBackColor = false;
        btn4LastProject2.Click += new EventHandler(btnLastProject_Click);
        // 
        // btn4LastProject3
        // 
        btn4LastProject3.BackColor = SystemColors.Info;
        btn4LastProject3.Dock = DockStyle.Fill;
        btn4LastProject3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btn4LastProject3.Location = new System.Drawing.Point(1, 81);
        btn4LastProject3.Margin = new Padding(1);
        btn4LastProject3.Name = "btn4LastProject3";
        btn4LastProject3.Padding = new Padding(10, 0, 0, 0);
        btn4LastProject3.Size = new System.Drawing.Size(257, 38);
        btn4LastProject3.TabIndex = 0;
        btn4LastProject3.TextImageRelation = TextImageRelation.ImageBeforeText;
        btn4LastProject3.UseVisualStyleBackColor = false;
        btn4LastProject3.Click += new EventHandler(btnLastProject_Click);
        // 
        // btn4LastProject4
        // 
        btn4LastProject4.BackColor = SystemColors.Info;
        btn4LastProject4.Dock = DockStyle.Fill;
        btn4LastProject4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        btn4LastProject4.Location = new System.Drawing.Point(1, 121);
        btn4LastProject4.Margin = new Padding(1);
        btn4LastProject4.Name = "btn4LastProject4";
        btn4LastProject4.Padding = new Padding(10, 0, 0, 0);
        btn4LastProject4.Size = new System.Drawing.Size(257, 39);
        btn4LastProject4.TabIndex = 0;
        btn4LastProject4.TextImageRelation = TextImageRelation.ImageBeforeText;
        btn4LastProject4.UseVisualStyleBackColor = false;
        btn4LastProject4.Click += new EventHandler(btnLastProject_Click);
        // 
        // btnCloseWelcomeScreen
        // 
        btnCloseWelcomeScreen.Location = new System.Drawing.Point(554, 410);
        btnCloseWelcomeScreen.Name = "btnCloseWelcomeScreen";
        btnCloseWelcomeScreen.Size = new System.Drawing.Size(75, 23);
        btnCloseWelcomeScreen.TabIndex = 8;
        btnCloseWelcomeScreen.Text = "X";
        btnCloseWelcomeScreen.UseVisualStyleBackColor = true;
        btnCloseWelcomeScreen.Click += new EventHandler(btnCloseWelcomeScreen_Click);
        // 
        // lblVersionText
        // 
        lblVersionText.AutoSize = true;
        lblVersionText.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        lblVersionText.Location = new System.Drawing.Point(304, 9);
        lblVersionText.Name = "lblVersionText";
        lblVersionText.Size = new System.Drawing.Size(62, 20);
        lblVersionText.TabIndex = 11;
        lblVersionText.Text = " - Version";
        // 
        // lblTalneTixVersion
        // 
        lblTalneTixVersion.AutoSize = true;
        lblTalneTixVersion.Location = new System.Drawing.Point(305, 29);
        lblTalneTixVersion.Name = "lblTalneTixVersion";
        lblTalneTixVersion.Size = new System.Drawing.Size(40, 15);
        lblTalneTixVersion.TabIndex = 12;
        lblTalneTixVersion.Text = "Version:";
        lblTalneTixVersion.Click += new EventHandler(btnLastProject_Click);
        // 
        // ttApplicationRate
        // 
        ttApplicationRate.AutoPopDelay = 15000;
        ttApplicationRate.InitialDelay = 100;
        ttApplicationRate.ReshowDelay = 100;
        // 
        // panel1
        // 
        panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
        panel1.BackgroundImageLayout = ImageLayout.Zoom;
        panel1.Cursor = Cursors.Default;
        panel1.Location = new System.Drawing.Point(16, 7);
        panel1.Name = "panel1";
        panel1.Size = new System.Drawing.Size(277, 78);
        panel1.TabIndex = 14;
        // 
        // ttn4LastProject1
        // 
        ttn4LastProject1.AutoPopDelay = 5000;
        ttn4LastProject1.InitialDelay = 100;
        ttn4LastProject1.ReshowDelay = 100;
        // 
        // ttn4LastProject2
        // 
        ttn4LastProject2.AutoPopDelay = 5000;
        ttn4LastProject2.InitialDelay = 100;
        ttn4LastProject2.ReshowDelay = 100;
        // 
        // ttn4LastProject3
        // 
        ttn4LastProject3.AutoPopDelay = 5000;
        ttn4LastProject3.InitialDelay = 100;
        ttn4LastProject3.ReshowDelay = 100;
        // 
        // ttn4LastProject4
        // 
        ttn4LastProject4.AutoPopDelay = 5000;
        ttn4LastProject4.InitialDelay = 100;
        ttn4LastProject4.ReshowDelay = 100;
        // 
        // ttLinks1
        // 
        ttLinks1.AutoPopDelay = 5000;
        ttLinks1.InitialDelay = 100;
        ttLinks1.ReshowDelay = 100;
        // 
        // ttLinks2
        // 
        ttLinks2.AutoPopDelay = 5000;
        ttLinks2.InitialDelay = 100;
        ttLinks2.ReshowDelay = 100;
        // 
        // ttLinks3
        // 
        ttLinks3.AutoPopDelay = 5000;
        ttLinks3.InitialDelay = 100;
        ttLinks3.ReshowDelay = 100;
        // 
        // ttLinks4
        // 
        ttLinks4.AutoPopDelay = 5000;
        ttLinks4.InitialDelay = 100;
        ttLinks4.ReshowDelay = 100;
        // 
        // WelcomeScreen
        // 
        AutoScaleMode = AutoScaleMode.None;
        ClientSize = new System.Drawing.Size(652, 438);
        Controls.Add(panel1);
        Controls.Add(lblTalneTixVersion);
        Controls.Add(lblVersionText);
        Controls.Add(btnCloseWelcomeScreen);
        Controls.Add(groupBox10);
        Controls.Add(groupBox9);
        Controls.Add(chkNoWelcomeScreenOnStart);
        Controls.Add(groupBox8);
        Controls.Add(groupBox7);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "WelcomeScreen";
        Text = "TalneTix - CS";
        groupBox7.ResumeLayout(false);
        tableLayoutPanel5.ResumeLayout(false);
        groupBox8.ResumeLayout(false);
        groupBox8.PerformLayout();
        tableLayoutPanel2.ResumeLayout(false);
        tableLayoutPanel2.PerformLayout();
        groupBox9.ResumeLayout(false);
        groupBox10.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();

    }

    /// <summary>
    /// Stores the handler as given; nothing in this form raises it.
    /// </summary>
    public EventHandler ColorThemeChanged
    {
        // A set replaces any handler assigned before rather than adding to it.
        get { return colorThemeChanged; }
        set { colorThemeChanged = value; }
    }

}
