/*
 * Sets up the main ribbon window. The constructor builds the designer controls and hooks the orb
 * menu opening to RefreshRecentItems. It then drops the legacy panel from the expert tab and runs
 * InitializeApplication. That start-up applies the colour scheme for the controller's language and
 * resets the session through LoadInitialState. It then gives the current file and registry
 * elements write-copy isolation, registers this form with the controller, and subscribes to log
 * messages and language changes. ApplyLocalizedTexts fills the ribbon captions from the localizer
 * at start-up and again on each language change, while a small list maps tabs to panel kinds and a
 * mutex guards one shared text value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using JalroRio.EvaLang;

using LicenceServerLibrary;

internal partial class MainRibbonForm : RibbonForm {

    /// <summary>
    /// Licence feature tested in LoadInitialState. When the checker reports it available, start-up
    /// opens the new-project wizard instead of switching to the main view.
    /// </summary>
    private const LicenseHandler.FeatureList WizardFeature = (LicenseHandler.FeatureList)16;

    /// <summary>
    /// Explicit tab-to-panel-kind bindings written by RegisterTabMode. GetTabMode looks here before
    /// its fixed defaults, so a binding in this list overrides the built-in kind of any tab.
    /// </summary>
    private List<TabBinding> tabStates = new List<TabBinding>();

    /// <summary>
    /// Backing value of SyncedText, read and written only between a WaitOne and ReleaseMutex on
    /// instanceMutex.
    /// </summary>
    private string lockedText;
    /// <summary>
    /// Created in InitializeApplication, so SyncedText must not be used before that runs. A Mutex
    /// belongs to the thread that waited on it, and that same thread has to release it.
    /// </summary>
    private Mutex instanceMutex;
    private BaseControl activeView;
    /// <summary>
    /// Cleared at the start of InitializeApplication.
    /// </summary>
    private bool hasStarted;
    private IContainer components;
    /// <summary>
    /// The ribbon controls below must be set once InitializeComponent returns, because the
    /// constructor and InitializeApplication dereference them straight afterwards.
    /// </summary>
    private Ribbon ribbon;
    private RibbonTab homeTab;
    private RibbonPanel wizardPanel;
    private RibbonOrbMenuItem newProjectMenuItem;
    private RibbonOrbOptionButton closeOrbButton;
    private RibbonButton wizardButton;
    private RibbonButton wizardExtraButton;
    private RibbonPanel scanPanel;
    private RibbonButton captureSettingsButton;
    private RibbonButton prescanButton;
    private RibbonButton runSetupButton;
    private RibbonButton postscanButton;
    private RibbonButton createExeButton;
    private RibbonButton exeOptionsButton;
    private RibbonButton prescanSaveButton;
    private RibbonButton prescanLoadButton;
    private RibbonTab fileSystemTab;
    private RibbonTab registryTab;
    private RibbonTab expertTab;
    private RibbonPanel filesystemAddPanel;
    private RibbonButton fileDropDownButton;
    private RibbonButton folderDropDownButton;
    private RibbonButton specialDropDownButton;
    private RibbonPanel registryAddPanel;
    private RibbonPanel logPanel;
    private RibbonPanel extSettingsPanel;
    private RibbonButton extSettingsButton;
    private RibbonButton splashScreenButton;
    private RibbonButton aboutButton;
    private RibbonOrbMenuItem openMenuItem;
    private RibbonOrbMenuItem saveMenuItem;
    private RibbonOrbMenuItem saveToMenuItem;
    private Panel contentPanel;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusLabel;
    private System.Windows.Forms.Timer statusTimer;
    private RibbonPanel buildExePanel;
    /// <summary>
    /// Removed from the expert tab by the constructor right after the controls are built, so it
    /// does not appear on that tab.
    /// </summary>
    private RibbonPanel legacyPanel;
    private RibbonOrbOptionButton optionsOrbButton;
    private RibbonButton exeFormatButton;
    private RibbonButton exeLaunchButton;
    private RibbonButton exeMenuButton;
    private RibbonPanel isolationModePanel;
    /// <summary>
    /// Its caption shows the name of the current file element's isolation mode, written by
    /// InitializeApplication.
    /// </summary>
    private RibbonButton fsIsolationButton;
    private RibbonButton defaultIsolationButton;
    private RibbonButton fileIsoWriteCopyButton;
    private RibbonPanel regIsolationPanel;
    /// <summary>
    /// Its caption shows the name of the current registry key's isolation mode, written by
    /// InitializeApplication.
    /// </summary>
    private RibbonButton regIsolationButton;
    private RibbonButton regIsoWriteCopyButton;
    private RibbonButton regIsoMergeButton;
    private RibbonButton faqButton;
    private RibbonButton licenceButton;
    private RibbonButton environmentVariablesButton;
    private RibbonButton addVirtFileButton;
    private RibbonButton addRealFileLocalButton;
    private RibbonButton addRealFileButton;
    private RibbonButton addVirtFolderButton;
    private RibbonButton addRealFolderLocalButton;
    private RibbonButton addRealFolderButton;
    private RibbonButton addVirtVolumeButton;
    private RibbonButton addVirtServerButton;
    private RibbonButton addVirtUniFolderButton;
    private RibbonSeparator separator1;
    private RibbonSeparator separator2;
    private RibbonButton valueDropDownButton;
    private RibbonSeparator separator3;
    private RibbonButton keyDropDownButton;
    private RibbonButton addVirtValueButton;
    private RibbonButton addRealValueLocalButton;
    private RibbonButton addRealValueButton;
    private RibbonButton addVirtKeyButton;
    private RibbonButton addRealKeyLocalButton;
    private RibbonButton addRealKeyButton;
    private RibbonButton fileIsoFullButton;
    private RibbonButton regIsoFullButton;
    private RibbonButton entryPointButton;
    private RibbonButton sandboxSettingsButton;
    private RibbonButton isoProfilesButton;
    private RibbonButton interfaceButton;
    private RibbonSeparator separator4;
    private RibbonButton predefinedKeyButton;
    private RibbonButton predefinedKey1Button;
    private RibbonButton predefinedKey2Button;
    private RibbonButton predefinedKey3Button;
    private RibbonButton predefinedKey4Button;
    private RibbonButton predefinedKey5Button;
    private RibbonButton predefinedKey6Button;
    private RibbonButton predefinedKey7Button;
    private RibbonPanel onlyElementIsoPanel;
    private RibbonButton fullIsolationMenuButton;
    private RibbonButton onlyElementIsoWriteCopyButton;
    private RibbonButton mergedIsolationMenuButton;
    private RibbonPanel oneElementRegPanel;
    private RibbonButton oneElementIsoFullButton;
    private RibbonButton oneElementIsoWriteCopyButton;
    private RibbonButton oneElementIsoMergeButton;
    private RibbonButton logVersionButton;
    private RibbonTab specialTasksTab;
    private RibbonPanel convertTaskPanel;
    private RibbonButton convertAppToProjButton;
    private RibbonButton appProtectionButton;
    private RibbonButton convertButton;


    public MainRibbonForm() {

        // Must come first, because the next lines use ribbon and expertTab, which have to exist by
        // then.
        InitializeComponent();

        // RefreshRecentItems is called each time the orb drop-down starts opening. As a
        // CancelEventHandler it receives the cancel arguments of that opening.
        ribbon.OrbDropDown.Opening += new CancelEventHandler(RefreshRecentItems);

        expertTab.Panels.Remove(legacyPanel);

        // Runs last so the start-up logic sees the ribbon in its final layout, without the legacy
        // panel.
        InitializeApplication();


    }





    /// <summary>
    /// Guards lockedText with instanceMutex on both get and set, so a read never sees a write half
    /// done. WaitOne blocks with no timeout, so a thread that holds the mutex without releasing it
    /// stalls every other caller here.
    /// </summary>
    private string SyncedText {
        get {
            bool f1 = instanceMutex.WaitOne();
            string ret = lockedText;
            instanceMutex.ReleaseMutex();
            return ret;
        }
        set {
            bool f1 = instanceMutex.WaitOne();
            lockedText = value;
            instanceMutex.ReleaseMutex();
        }
    }



    private void InitializeApplication() {

        // Must be created before anything touches SyncedText, including OnSessionReset once the
        // language-change handler below is attached.
        instanceMutex = new Mutex();

        hasStarted = false;

        ApplicationController.LanguageOption language = Program.Controller.Language;
        // The colour scheme is chosen from the controller's current language option, before any
        // captions are set.
        ApplyColorScheme(language);

        // Resets the controller session. If the wizard feature is licensed, it also opens the
        // new-project wizard before the rest of this setup runs.
        LoadInitialState();

        // Runs after the session reset in LoadInitialState, so the write-copy default is set on
        // whatever file element is current afterwards. The button then shows the enum name,
        // WRITECOPY. Nothing is changed when no element is current.
        if (Program.Controller.ReportBuilder.CurrentElement != null) {
            Program.Controller.ReportBuilder.CurrentElement.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
            fsIsolationButton.Text = Program.Controller.ReportBuilder.CurrentElement.Isolation.ToString();
        }
        // Same rule for the registry side: the current key, if there is one after the reset, gets
        // write-copy isolation, and the registry isolation button shows its name.
        if (Program.Controller.ReportPrinter.CurrentKey != null) {
            Program.Controller.ReportPrinter.CurrentKey.Isolation = IsolatedElement._IsolationMode.WRITECOPY;
            regIsolationButton.Text = Program.Controller.ReportPrinter.CurrentKey.Isolation.ToString();
        }
        // Registers this form as the controller's project document.
        Program.Controller.ProjectDocument = this;

        // From here on, OnStatusChanged receives each log message the controller raises.
        Program.Controller.LogMessageRaised += new ApplicationController.LogEventHandler(OnStatusChanged);
        ApplyLocalizedTexts();

        // After a language change, OnSessionReset reapplies the captions and clears the synced
        // text.
        Program.Localizer.LanguageChanged += new LocalizationStore.LanguageChangedHandler(OnSessionReset);

        // The shared status form opens centred over this window, which is set as its parent
        // dialog.
        StatusFormManager.GetInstance().Status_Form.StartPosition = FormStartPosition.CenterParent;
        StatusFormManager.GetInstance().ParentDialogForm = this;

    }



    /// <summary>
    /// Handler for the localizer's language change. Captions are reapplied first, then the
    /// mutex-guarded text is cleared and the ribbon state refreshed, so UpdateRibbonState runs with
    /// the new captions already in place.
    /// </summary>
    private void OnSessionReset(object sender, EventArgs e) {
        ApplyLocalizedTexts();
        SyncedText = "";
        UpdateRibbonState();
    }




    private void OnStatusChanged(object sender, ApplicationController.LogEventArgs args) {
        // Only messages below Error reach the status label; higher severities are left to other
        // handlers.
        if (args.Severity < Logger.LogSeverity.Error) {
            SetStatusText(args.Message);
        }
    }



    /// <summary>
    /// Sets the panel kind for a tab in tabStates, adding a binding when none exists. The loop does
    /// not stop at the first match, so every entry for the tab gets the new kind. fehlt stays true
    /// only when no entry matched, and only then is one binding appended. Example: calling it for
    /// fileSystemTab first with Registry, then with Expert, leaves one entry holding Expert.
    /// </summary>
    private void RegisterTabMode(RibbonTab tab, PanelKind kind) {

        bool fehlt = true;

        for (int i = 0; i < tabStates.Count; i++) {
            if (tabStates[i].Tab == tab) {
                // The binding is copied out, changed and stored back by index. Storing it back
                // keeps the change in the list even when TabBinding is a value type.
                TabBinding binding = tabStates[i];
                binding.Kind = kind;
                tabStates[i] = binding;
                fehlt = false;
            }
        }

        if (fehlt) {
            tabStates.Add(new TabBinding(tab, kind));
        }
    }


    /// <summary>
    /// Returns the kind registered for the tab in tabStates. Otherwise it returns the built-in kind
    /// for the five known tabs, or Main. A registered binding wins: after RegisterTabMode(homeTab,
    /// PanelKind.Registry), this returns Registry for homeTab instead of Main.
    /// </summary>
    private PanelKind GetTabMode(RibbonTab tab) {
        for (int i = 0; i < tabStates.Count; i++) {
            if (tabStates[i].Tab == tab) {
                return tabStates[i].Kind;
            }
        }
        if (tab == homeTab) { return PanelKind.Main; }
        if (tab == fileSystemTab) { return PanelKind.FileSystem; }
        if (tab == registryTab) { return PanelKind.Registry; }
        if (tab == expertTab) { return PanelKind.Expert; }
        if (tab == specialTasksTab) { return PanelKind.SpecialTasks; }

        // Any tab that is neither registered nor one of the five known tabs falls back to Main.
        return PanelKind.Main;
    }









    /// <summary>
    /// Sets the captions of the tabs, panels, buttons and orb items listed below, and tooltips for
    /// some, from the localizer's current language. It runs during start-up and again from
    /// OnSessionReset, so a ribbon control only follows language changes if it has a line here.
    /// </summary>
    private void ApplyLocalizedTexts() {

        homeTab.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_tab_main);
        fileSystemTab.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_tab_filesystem);
        registryTab.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_tab_registry);
        expertTab.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_tab_expert);
        specialTasksTab.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_tab_specialTasks);

        //Ribbon Main Panels
        wizardPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_wizard);
        // wizardExtraButton gets no caption here and keeps whatever text it was given when the
        // controls were built.
        wizardButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_wizard);

        //Ribbon ScanMode Panels
        scanPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_scan);
        captureSettingsButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_captureSettings);
        captureSettingsButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_captureSettings_ToolTip);
        prescanButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan);
        prescanButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan_ToolTip);
        prescanSaveButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan_save);
        prescanSaveButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan_save_ToolTip);
        prescanLoadButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan_load);
        prescanLoadButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_prescan_load_ToolTip);

        runSetupButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_runSetup);
        runSetupButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_runSetup_ToolTip);
        postscanButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_postscan);
        postscanButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_postscan_ToolTip);

        //Export ScanMode Panels
        buildExePanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_buildExe);

        entryPointButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_entry_point);
        entryPointButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_entry_point_ToolTip);

        sandboxSettingsButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_sandboxSettings);
        sandboxSettingsButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_sandboxSettings_ToolTip);

        isoProfilesButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_iso_profiles);
        isoProfilesButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_iso_profiles_ToolTip);

        createExeButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_createExe);
        createExeButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_createExe_ToolTip);

        //Extended Settings 
        extSettingsPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_extSettings);

        splashScreenButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_splashscreen);

        environmentVariablesButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_environmentVariables);

        interfaceButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_Interface);

        logVersionButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_LogVersion);

        appProtectionButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AppProtection);

        logPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_log);

        ////Convert
        convertTaskPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pnl_ConvertTask);
        convertAppToProjButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_Convert_AppToProj);

        ////Orb_Menu Buttons
        newProjectMenuItem.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_newProject);
        newProjectMenuItem.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_newProject_ToolTip);

        openMenuItem.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_open);
        openMenuItem.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_open_ToolTip);

        saveMenuItem.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_save);
        saveMenuItem.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_save_ToolTip);

        saveToMenuItem.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_save_to);
        saveToMenuItem.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_mi_save_to_ToolTip);

        optionsOrbButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_OrbBtn_options);
        optionsOrbButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_OrbBtn_options_ToolTip);

        closeOrbButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_OrbBtn_close);
        closeOrbButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_OrbBtn_close_ToolTip);

        aboutButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_about);
        aboutButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_about_ToolTip);

        faqButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_faq);
        faqButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_faq_ToolTip);

        licenceButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_licenceAgreement);
        licenceButton.ToolTip = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_licenceAgreement_ToolTip);

        ////Filesystem-FileDropDown
        fileDropDownButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_FileDropDown);
        addVirtFileButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtFile);
        addRealFileLocalButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealFileLocal);
        addRealFileButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealFile);

        ////Filesystem-FolderDropDown
        folderDropDownButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_FolderDropDown);
        addVirtFolderButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtFolder);
        addRealFolderButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealFolder);
        addRealFolderLocalButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealFolderLocal);

        ////Filesystem-SpecialDropDown
        specialDropDownButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_SpecialDropdown);
        addVirtVolumeButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtualVolume);
        addVirtServerButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtualServer);
        addVirtUniFolderButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtualUniFolder);

        ////Filesystem-Isolated/Mirror-Buttons
        defaultIsolationButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.FileglobalIsoMerge);
        fileIsoWriteCopyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.FileglobalIsoWriteCopy);
        fileIsoFullButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.FileglobalIsoFull);

        ////Filesystem-Filesystem_Element_Isolation Buttons
        fullIsolationMenuButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OnlyElementIsoFull);
        onlyElementIsoWriteCopyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OnlyElementIsoWriteCopy);
        mergedIsolationMenuButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OnlyElementIsoMerge);


        ////Filesystem-Panels
        filesystemAddPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_FilesystemAdd);
        isolationModePanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_FSIsolationmode);
        onlyElementIsoPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_OnlyElementIso);

        ////Registry-ValueDropdown
        valueDropDownButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_ValueDropDown);
        addRealValueLocalButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealValueLocal);
        addRealValueButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealValue);
        addVirtValueButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtValue);

        ////Registry -KeyDropdown
        keyDropDownButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_KeyDropDown);
        addRealKeyLocalButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealKeyLocal);
        addRealKeyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddRealKey);
        addVirtKeyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_AddVirtKey);

        ////Registry - Isolated/Mirror Buttons
        regIsoMergeButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.RegglobalIsoMerge);
        regIsoWriteCopyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.RegglobalIsoWriteCopy);
        regIsoFullButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.RegglobalIsoFull);

        ////Registry-Panels
        registryAddPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_RegistryAdd);
        regIsolationPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_RegIsolationmode);
        oneElementRegPanel.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_pan_OneElementIsolation);

        ////Registry - Registry_Element_Isolation Buttons
        oneElementIsoFullButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OneElementIsolation_Full);
        oneElementIsoWriteCopyButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OneElementIsolation_WriteCopy);
        oneElementIsoMergeButton.Text = Program.Localizer.Translate(LangKeys.RibbonBar.rib_btn_OneElementIsolation_Merge);
    }





    /// <summary>
    /// Sets the initial status text, resets the controller session, then either opens the
    /// new-project wizard when WizardFeature is licensed, or switches to the main view and
    /// refreshes the ribbon. It is public, and InitializeApplication also calls it before setting
    /// the default isolation modes.
    /// </summary>
    public void LoadInitialState() {

        string statusText = Program.Localizer.Translate(LangKeys.MainForm.msg_initial_statusText);
        SetStatusText(statusText);

        ApplicationController controller = Program.Controller;
        // The reset runs before the licence check, so both the wizard path and the main-view path
        // start from a fresh session.
        controller.ResetSession();

        if (Program.Controller.LicenseChecker.Feature_Available(WizardFeature)) {
            ShowNewProjectWizard();
            // The wizard path returns here, so SwitchView and UpdateRibbonState do not run on it.
            return;
        }

        // Without the wizard feature, the main panel is shown and the ribbon state is then updated
        // to match it.
        SwitchView(PanelKind.Main);

        UpdateRibbonState();

    }


}
