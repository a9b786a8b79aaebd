using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using JalroRio.EvaLang;
using JalroRio.virtTree;

internal partial class MainRibbonForm : RibbonForm
{
    /// <summary>
    /// Replaces the view in the content panel with a new view of the given kind and remembers the
    /// kind for the tab the view belongs to, so that tab shows it again when it is reselected.
    /// </summary>
    private void SwitchView(PanelKind kind)
    {
        contentPanel.Controls.Clear();
        if (activeView != null)
        {
            activeView.Dispose();
        }
        activeView = CreateView(kind);
        activeView.Dock = DockStyle.Fill;
        contentPanel.Controls.Add(activeView);
        RegisterTabMode(TabOf(kind), kind);
    }

    private BaseControl CreateView(PanelKind kind)
    {
        switch (kind)
        {
            case PanelKind.FileSystem:
                FileListPanel filePanel = new FileListPanel();
                filePanel.FolderSelected += new VirtTreeControl.NodeClickHandler(OnFileFolderSelected);
                filePanel.ElementSelectionChanged += new VirtElementListView.SelectionChangedHandler(OnFileElementsSelected);
                // Nothing is selected in the new panel until it reports a selection.
                OnFileFolderSelected(filePanel, null);
                return filePanel;
            case PanelKind.Registry:
                RegistryEditorPanel registryPanel = new RegistryEditorPanel();
                registryPanel.KeySelected += new RegistryEditorPanel.NodeSelectedHandler(OnRegistryKeySelected);
                registryPanel.ValueFocusChanged += new RegistryEditorPanel.ValueFocusHandler(OnRegistryValueFocusChanged);
                // Nothing is selected in the new panel until it reports a selection.
                OnRegistryKeySelected(registryPanel, new RegistryEditorPanel.KeySelectedEventArgs(null));
                OnRegistryValueFocusChanged(registryPanel, new RegistryEditorPanel.ValueFocusEventArgs(false));
                return registryPanel;
            case PanelKind.Project:
            case PanelKind.General:
                return new HostForm();
            case PanelKind.Startup:
                return new SandboxSettingsControl();
            case PanelKind.Security:
                return new StandardIsolationPanel();
            case PanelKind.Expiration:
                return new InterfaceConfigPanel();
            case PanelKind.Output:
                return new LogVersionPanel();
            case PanelKind.Build:
                return new AppProtectionPanel();
            case PanelKind.SpecialTasks:
            case PanelKind.Advanced:
                return new LoadBuildPanel();
            case PanelKind.Summary:
                return new ProjectReinstallControl();
            case PanelKind.Expert:
                return new SplashConfigPage();
            case PanelKind.Log:
                LogViewer logViewer = new LogViewer();
                logViewer.SaveRequested += new LogViewer.SaveRequestHandler(OnLogSaveRequested);
                return logViewer;
            case PanelKind.Environment:
                return new EnvironmentVariablesPanel();
            default:
                return new EditorHostForm();
        }
    }

    /// <summary>
    /// The tab whose buttons open a view of the given kind.
    /// </summary>
    private RibbonTab TabOf(PanelKind kind)
    {
        switch (kind)
        {
            case PanelKind.FileSystem:
                return fileSystemTab;
            case PanelKind.Registry:
                return registryTab;
            case PanelKind.Expert:
            case PanelKind.Expiration:
            case PanelKind.Output:
            case PanelKind.Build:
            case PanelKind.Log:
            case PanelKind.Environment:
                return expertTab;
            case PanelKind.SpecialTasks:
            case PanelKind.Advanced:
            case PanelKind.Summary:
                return specialTasksTab;
            default:
                return homeTab;
        }
    }

    private void OnActiveTabChanged(object sender, EventArgs e)
    {
        SwitchView(GetTabMode(ribbon.ActiveTab));
    }

    /// <summary>
    /// The add commands act on the selected folder below the root (the store takes no file into the
    /// root itself); the per-element isolation items act on the selected list entries, or else on
    /// that folder.
    /// </summary>
    private void OnFileFolderSelected(object sender, VirtTreeControl.NodeClickEventArgs e)
    {
        bool selected = e != null && e.Virt_Item.Parent != null;
        addVirtFileButton.Enabled = selected;
        addRealFileLocalButton.Enabled = selected;
        addVirtFolderButton.Enabled = selected;
        addRealFolderLocalButton.Enabled = selected;
        fullIsolationMenuButton.Enabled = selected;
        onlyElementIsoWriteCopyButton.Enabled = selected;
        mergedIsolationMenuButton.Enabled = selected;
    }

    /// <summary>
    /// Null arguments only tell that the list lost focus (to the ribbon, too); its selection stays.
    /// </summary>
    private void OnFileElementsSelected(object sender, VirtElementListView.SelectionChangedEventArgs e)
    {
        if (e == null)
        {
            return;
        }
        bool selected = e.Virt_Items != null || addVirtFileButton.Enabled;
        fullIsolationMenuButton.Enabled = selected;
        onlyElementIsoWriteCopyButton.Enabled = selected;
        mergedIsolationMenuButton.Enabled = selected;
    }

    /// <summary>
    /// Virtual and linked keys and values go into a key, so they are offered below the document
    /// root only; the predefined keys are offered at the root only, as in the panel's own menu.
    /// </summary>
    private void OnRegistryKeySelected(object sender, RegistryEditorPanel.KeySelectedEventArgs e)
    {
        bool isKey = e.SelectedKey != null && !(e.SelectedKey is RegistryDocument);
        addVirtValueButton.Enabled = isKey;
        addRealValueLocalButton.Enabled = isKey;
        addVirtKeyButton.Enabled = isKey;
        addRealKeyLocalButton.Enabled = isKey;
        predefinedKeyButton.Enabled = e.SelectedKey is RegistryDocument;
        // The default isolation items of the registry tab act on this key.
        Program.Controller.ReportPrinter.CurrentKey = e.SelectedKey as RegistryKeyItem;
    }

    /// <summary>
    /// The per-element isolation buttons act on the selected list entries.
    /// </summary>
    private void OnRegistryValueFocusChanged(object sender, RegistryEditorPanel.ValueFocusEventArgs e)
    {
        oneElementIsoFullButton.Enabled = e.Focused;
        oneElementIsoWriteCopyButton.Enabled = e.Focused;
        oneElementIsoMergeButton.Enabled = e.Focused;
    }

    private void OnLogSaveRequested(object sender, EventArgs e)
    {
        ProjectFileWorker.OpenLogSave(null);
    }

    private void OnNewProjectClick(object sender, EventArgs e)
    {
        // The wizard starts a new project, so an open one is dropped only when the user agrees.
        if (Program.Controller.CurrentProjectState != ApplicationController.ProjectState.None)
        {
            MessageDialog dialog = new MessageDialog(Program.Localizer.Translate(LangKeys.MainForm.msg_Wizard_newProject_title), Program.Localizer.Translate(LangKeys.MainForm.msg_Wizard_newProject_text), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNo, false, null);
            if (dialog.ShowDialog() != DialogResult.Yes)
            {
                return;
            }
        }
        Program.Controller.ResetSession();
        ShowNewProjectWizard();
    }

    /// <summary>
    /// Shows the wizard in the content panel in place of the current view, which stays in
    /// activeView; ClearViewPanel puts it back when the wizard closes.
    /// </summary>
    private void ShowNewProjectWizard()
    {
        WizardForm wizard = new WizardForm();
        wizard.TopLevel = false;
        wizard.FormBorderStyle = FormBorderStyle.None;
        wizard.Dock = DockStyle.Fill;
        wizard.FormClosed += new FormClosedEventHandler(ClearViewPanel);
        contentPanel.Controls.Clear();
        contentPanel.Controls.Add(wizard);
        wizard.Show();
        UpdateRibbonState();
    }

    private void ShowDefaultView(object sender, EventArgs e)
    {
        SwitchView(PanelKind.Main);
    }

    private void OnCutClick(object sender, EventArgs e)
    {
        ScanWorker.StartPrescan();
        UpdateRibbonState();
    }

    private void OnClearClick(object sender, EventArgs e)
    {
        ProjectFileWorker.OpenPrescanSave(false);
    }

    private void OnResetClick(object sender, EventArgs e)
    {
        ProjectFileWorker.OpenPrescanLoad(null);
        UpdateRibbonState();
    }

    private void OnProjectActionClick(object sender, EventArgs e)
    {
        Program.Controller.BrowseAndRunSetup();
    }

    private void OnCheckedViewClick(object sender, EventArgs e)
    {
        ScanWorker.StartPostscan();
        UpdateRibbonState();
    }

    private void OnExportClick(object sender, EventArgs e)
    {
        BuildRunner buildRunner = new BuildRunner();
        buildRunner.RunBuild(Program.Controller.Configuration.BuildSettings.OutputPath);
    }

    private void OnExtSettingsClick(object sender, EventArgs e)
    {
        SwitchView(PanelKind.Log);
    }

    private void OnSplashScreenClick(object sender, EventArgs e)
    {
        SwitchView(PanelKind.Expert);
    }

    private void OnEnvironmentVariablesClick(object sender, EventArgs e)
    {
        SwitchView(PanelKind.Environment);
    }

    /// <summary>
    /// Status text may be set from worker threads, so it goes through SyncedText and the status
    /// timer moves it to the label on the UI thread.
    /// </summary>
    private void SetStatusText(string text)
    {
        SyncedText = text;
    }

    private void ApplyStatusText(object sender, EventArgs e)
    {
        statusLabel.Text = SyncedText;
    }

    /// <summary>
    /// ApplyLanguage picks the theme's colours and stores the choice; the window, the ribbon and
    /// the content panel are painted in them.
    /// </summary>
    private void ApplyColorScheme(ApplicationController.LanguageOption language)
    {
        Program.Controller.ApplyLanguage(language);
        BackColor = Program.Controller.PrimaryColor;
        ribbon.BackColor = Program.Controller.PrimaryColor;
        contentPanel.BackColor = Program.Controller.SecondaryColor;
    }

    /// <summary>
    /// The ribbon is disabled while the wizard fills the content panel. The build panel needs a
    /// captured project: one just captured by a postscan, loaded from a file, or edited since.
    /// </summary>
    private void UpdateRibbonState()
    {
        ribbon.Enabled = Program.Controller.ViewMode != ApplicationController.ViewMode2.Wizard;
        ApplicationController.ProjectState state = Program.Controller.CurrentProjectState;
        bool captured = state == ApplicationController.ProjectState.Session_RunPostscan
            || state == ApplicationController.ProjectState.ProjectLoaded
            || state == ApplicationController.ProjectState.Modified;
        buildExePanel.Enabled = captured;
        createExeButton.Enabled = captured;
    }

    /// <summary>
    /// The controller calls this whenever the project state is set, from worker threads too, so
    /// that the build panel follows edits.
    /// </summary>
    internal void OnProjectStateChanged()
    {
        if (InvokeRequired)
        {
            BeginInvoke(new MethodInvoker(UpdateRibbonState));
        }
        else
        {
            UpdateRibbonState();
        }
    }

    /// <summary>
    /// The default isolation buttons show the mode of the current file element and registry key,
    /// with the caption and image of the matching drop-down entry.
    /// </summary>
    private void UpdateIsolationButtons()
    {
        if (Program.Controller.ReportBuilder.CurrentElement != null)
        {
            ShowIsolation(fsIsolationButton, Program.Controller.ReportBuilder.CurrentElement.Isolation, defaultIsolationButton, fileIsoWriteCopyButton, fileIsoFullButton);
        }
        if (Program.Controller.ReportPrinter.CurrentKey != null)
        {
            ShowIsolation(regIsolationButton, Program.Controller.ReportPrinter.CurrentKey.Isolation, regIsoMergeButton, regIsoWriteCopyButton, regIsoFullButton);
        }
    }

    private static void ShowIsolation(RibbonButton target, IsolatedElement._IsolationMode mode, RibbonButton merged, RibbonButton writeCopy, RibbonButton full)
    {
        RibbonButton source = writeCopy;
        System.Drawing.Image image = JalroRio.Properties.Resources.BitmapResource29;
        if (mode == IsolatedElement._IsolationMode.MERGED)
        {
            source = merged;
            image = JalroRio.Properties.Resources.BitmapResource22;
        }
        else if (mode == IsolatedElement._IsolationMode.FULL)
        {
            source = full;
            image = JalroRio.Properties.Resources.BitmapResource20;
        }
        target.Text = source.Text;
        target.Image = image;
        target.SmallImage = image;
    }

    /// <summary>
    /// Starts the status timer and, when the settings ask for it, the version check in the
    /// background.
    /// </summary>
    private void OnMainFormLoad(object sender, EventArgs e)
    {
        statusTimer.Start();
        if (Program.Settings.CheckNewVersion)
        {
            BackgroundWorker versionWorker = new BackgroundWorker();
            versionWorker.DoWork += new DoWorkEventHandler(CheckVersionInBackground);
            versionWorker.RunWorkerAsync();
        }
    }

    /// <summary>
    /// Once the window is on screen, a prescan saved before a reboot is offered for loading.
    /// </summary>
    private void OnSettingsClick(object sender, EventArgs e)
    {
        if (Licensing.TryAutoLoad())
        {
            UpdateRibbonState();
        }
    }

    /// <summary>
    /// When the user closes the window with a capture or changes not yet saved, Yes saves the
    /// project first (a failed or cancelled save keeps the window open), No drops it and Cancel
    /// keeps the window open. With the log's autosave on, the whole log is then written next to
    /// the program.
    /// </summary>
    private void OnFormClosing(object sender, FormClosingEventArgs e)
    {
        ApplicationController.ProjectState state = Program.Controller.CurrentProjectState;
        if (e.CloseReason == CloseReason.UserClosing
            && (state == ApplicationController.ProjectState.Modified || state == ApplicationController.ProjectState.Session_RunPostscan))
        {
            MessageDialog dialog = new MessageDialog(Program.Localizer.Translate(LangKeys.EvaSession.msg_Dialog_TitleText_SaveProject), Program.Localizer.Translate(LangKeys.ExtMessageBox.Decision_Save), MessageDialog.IconKind.Question, MessageDialog.ButtonMode.YesNoCancel, false, null);
            DialogResult answer = dialog.ShowDialog();
            if (answer == DialogResult.Cancel || (answer == DialogResult.Yes && !ProjectFileWorker.OpenProjectSave(false)))
            {
                e.Cancel = true;
                return;
            }
        }
        if (Program.Controller.Logger.Enabled)
        {
            Program.Controller.Logger.SaveTo(Path.Combine(Application.StartupPath, "EVA_Log(" + DateTime.Now.ToString("yyyyMMdd'_'HHmmss") + ").log"));
        }
    }
}
