using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The main window behind the licence check: its ribbon's view buttons and tabs, the build panel's
/// state, and the registry tab's per-key buttons.
/// </summary>
public class MainRibbonFormTests
{
    /// <summary>
    /// The main window with Program's members set up as Main does, behind the licence check.
    /// </summary>
    private static MainRibbonForm CreateForm()
    {
        TestSupport.StartBehindTheCheck();
        return new MainRibbonForm();
    }

    private static void UpdateRibbonState(MainRibbonForm form)
    {
        typeof(MainRibbonForm).GetMethod("UpdateRibbonState", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
    }

    private static Control ShownView(MainRibbonForm form)
    {
        Panel content = TestSupport.Field<Panel>(form, "contentPanel");
        Assert.Equal(1, content.Controls.Count);
        return content.Controls[0];
    }

    /// <summary>
    /// A click on a tab header sets the ribbon's ActiveTab.
    /// </summary>
    private static void ClickTab(MainRibbonForm form, string tab)
    {
        TestSupport.Field<Ribbon>(form, "ribbon").ActiveTab = TestSupport.Field<RibbonTab>(form, tab);
    }

    private static void ClickButton(MainRibbonForm form, string button, Type view)
    {
        TestSupport.Field<RibbonButton>(form, button).PerformClick();
        Assert.IsType(view, ShownView(form));
    }

    [Fact]
    public void ViewButtonsShowTheirPanels()
    {
        using (MainRibbonForm form = CreateForm())
        {
            Assert.IsType<EditorHostForm>(ShownView(form));
            Program.Controller.CurrentProjectState = ApplicationController.ProjectState.ProjectLoaded;
            UpdateRibbonState(form);

            ClickButton(form, "entryPointButton", typeof(HostForm));
            ClickButton(form, "sandboxSettingsButton", typeof(SandboxSettingsControl));
            ClickButton(form, "isoProfilesButton", typeof(StandardIsolationPanel));
            ClickButton(form, "captureSettingsButton", typeof(EditorHostForm));

            ClickTab(form, "expertTab");
            ClickButton(form, "splashScreenButton", typeof(SplashConfigPage));
            ClickButton(form, "environmentVariablesButton", typeof(EnvironmentVariablesPanel));
            ClickButton(form, "interfaceButton", typeof(InterfaceConfigPanel));
            ClickButton(form, "logVersionButton", typeof(LogVersionPanel));
            ClickButton(form, "appProtectionButton", typeof(AppProtectionPanel));
            ClickButton(form, "extSettingsButton", typeof(LogViewer));

            ClickTab(form, "specialTasksTab");
            ClickButton(form, "convertAppToProjButton", typeof(LoadBuildPanel));
            ClickButton(form, "convertButton", typeof(ProjectReinstallControl));

            ClickTab(form, "fileSystemTab");
            Assert.IsType<FileListPanel>(ShownView(form));
            ClickTab(form, "registryTab");
            Assert.IsType<RegistryEditorPanel>(ShownView(form));

            // A tab shows again the view last opened from it.
            ClickTab(form, "expertTab");
            Assert.IsType<LogViewer>(ShownView(form));
            ClickTab(form, "homeTab");
            Assert.IsType<EditorHostForm>(ShownView(form));
        }
    }

    [Fact]
    public void BuildPanelNeedsACapturedProject()
    {
        using (MainRibbonForm form = CreateForm())
        {
            RibbonPanel buildPanel = TestSupport.Field<RibbonPanel>(form, "buildExePanel");
            RibbonButton createExe = TestSupport.Field<RibbonButton>(form, "createExeButton");
            Assert.False(buildPanel.Enabled);
            Assert.False(createExe.Enabled);

            Program.Controller.CurrentProjectState = ApplicationController.ProjectState.Session_RunPostscan;
            UpdateRibbonState(form);
            Assert.True(buildPanel.Enabled);
            Assert.True(createExe.Enabled);

            Program.Controller.ResetSession();
            UpdateRibbonState(form);
            Assert.False(buildPanel.Enabled);

            // An edit of the new project makes it buildable at once.
            Program.Controller.ReportBuilder.AddVirtualDrive("D", IsolatedElement._IsolationMode.FULL);
            Assert.True(buildPanel.Enabled);
            Assert.True(createExe.Enabled);
        }
    }

    [Fact]
    public void RegistryButtonsFollowTheSelectedKey()
    {
        using (MainRibbonForm form = CreateForm())
        {
            RegistryKeyItem key = Program.Controller.ReportPrinter.Document.GetOrAddKey("TestKey");
            ClickTab(form, "registryTab");
            RegistryEditorPanel panel = Assert.IsType<RegistryEditorPanel>(ShownView(form));
            RibbonButton[] keyButtons = new[] { "addVirtValueButton", "addRealValueLocalButton", "addVirtKeyButton", "addRealKeyLocalButton" }
                .Select(name => TestSupport.Field<RibbonButton>(form, name)).ToArray();
            RibbonButton predefinedKeys = TestSupport.Field<RibbonButton>(form, "predefinedKeyButton");
            RibbonButton[] isolationButtons = new[] { "oneElementIsoFullButton", "oneElementIsoWriteCopyButton", "oneElementIsoMergeButton" }
                .Select(name => TestSupport.Field<RibbonButton>(form, name)).ToArray();
            Assert.All(keyButtons, button => Assert.False(button.Enabled));
            Assert.All(isolationButtons, button => Assert.False(button.Enabled));

            // Selection events need window handles; the panel's Load then builds the tree.
            TreeView tree = TestSupport.Find<TreeView>(panel);
            ListView list = TestSupport.Find<ListView>(panel);
            IntPtr treeHandle = tree.Handle;
            IntPtr listHandle = list.Handle;
            panel.ReloadContent();

            tree.SelectedNode = tree.Nodes[0].Nodes["TestKey"];
            Assert.All(keyButtons, button => Assert.True(button.Enabled));
            Assert.False(predefinedKeys.Enabled);

            // The default isolation items act on the selected key.
            TestSupport.Field<RibbonButton>(form, "regIsoMergeButton").PerformClick();
            Assert.Equal(IsolatedElement._IsolationMode.MERGED, key.Isolation);
            TestSupport.Field<RibbonButton>(form, "regIsoFullButton").PerformClick();
            Assert.Equal(IsolatedElement._IsolationMode.FULL, key.Isolation);

            tree.SelectedNode = tree.Nodes[0];
            Assert.All(keyButtons, button => Assert.False(button.Enabled));
            Assert.True(predefinedKeys.Enabled);

            list.Items[0].Selected = true;
            Assert.All(isolationButtons, button => Assert.True(button.Enabled));
        }
    }

    [Fact]
    public void FileTabButtonsFollowTheSelectedFolderAndActOnTheSelectedElement()
    {
        using (MainRibbonForm form = CreateForm())
        {
            Program.Controller.ReportBuilder.AddVirtualDrive("D", IsolatedElement._IsolationMode.FULL);
            Program.Controller.ReportBuilder.AddVirtualFile("readme.txt", IsolatedElement._IsolationMode.FULL, "D");
            ClickTab(form, "fileSystemTab");
            FileListPanel panel = Assert.IsType<FileListPanel>(ShownView(form));
            RibbonButton[] folderButtons = new[] { "addVirtFileButton", "addRealFileLocalButton", "addVirtFolderButton", "addRealFolderLocalButton", "onlyElementIsoWriteCopyButton" }
                .Select(name => TestSupport.Field<RibbonButton>(form, name)).ToArray();
            Assert.All(folderButtons, button => Assert.False(button.Enabled));

            // Selection events need window handles; the panel's reload then builds the tree.
            JalroRio.virtTree.VirtTreeControl tree = TestSupport.Find<JalroRio.virtTree.VirtTreeControl>(panel);
            ListView list = TestSupport.Find<ListView>(panel);
            IntPtr treeHandle = tree.Handle;
            IntPtr listHandle = list.Handle;
            panel.ReloadContent();

            // Nothing is added to the root itself.
            tree.SelectedNode = tree.Nodes[0];
            Assert.All(folderButtons, button => Assert.False(button.Enabled));

            JalroRio.virtElement readme = Program.Controller.ReportBuilder.VirtualRoot.FindItem_InPath(System.IO.Path.Combine("D", "readme.txt"));
            tree.SelectElement(readme.Parent);
            Assert.All(folderButtons, button => Assert.True(button.Enabled));

            list.Items[0].Selected = true;
            TestSupport.Field<RibbonButton>(form, "onlyElementIsoWriteCopyButton").PerformClick();
            Assert.Equal(IsolatedElement._IsolationMode.WRITECOPY, ((IsolatedElement)readme).Isolation);
        }
    }
}
