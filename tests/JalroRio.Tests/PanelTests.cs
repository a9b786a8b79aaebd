using System;
using System.IO;
using System.Windows.Forms;
using JalroRio;
using JalroRio.virtTree;
using Xunit;

public class PanelTests
{
    /// <summary>
    /// Pumps messages until the condition holds (the edit worker may finish on its own thread).
    /// </summary>
    private static bool WaitFor(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(20);
        while (!condition())
        {
            if (DateTime.Now > end)
            {
                return false;
            }
            Application.DoEvents();
            System.Threading.Thread.Sleep(20);
        }
        return true;
    }

    /// <summary>Answers the name dialog of the virtual items.</summary>
    private static Action<Form> EnterName(string name)
    {
        return form =>
        {
            ValueEditDialog dialog = form as ValueEditDialog;
            if (dialog != null)
            {
                dialog.Name = name;
                dialog.IsolationMode = IsolatedElement._IsolationMode.WRITECOPY;
                dialog.DialogResult = DialogResult.OK;
            }
        };
    }

    /// <summary>
    /// Answers the folder dialog as a user does: the folder is selected in it and its accept
    /// button pressed.
    /// </summary>
    private static Action<Form> ChooseFolder(string path)
    {
        return form =>
        {
            TreeView folders = TestSupport.Find<TreeView>(form);
            if (folders == null || form.AcceptButton == null)
            {
                return;
            }
            // The dialog's folder tree knows the dialog it belongs to; selecting the path there is
            // what clicking the folder does.
            FolderBrowserDialog dialog = (FolderBrowserDialog)folders.GetType()
                .GetField("parentDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(folders);
            dialog.SelectedPath = path;
            form.AcceptButton.PerformClick();
        };
    }

    private static void SelectFolder(FileListPanel panel, VirtTreeControl tree, virtElement folder)
    {
        Assert.True(WaitFor(() =>
        {
            panel.ReloadContent();
            tree.SelectElement(folder);
            return tree.SelectedVirtElement == folder;
        }));
    }

    [Fact]
    public void AddingAVirtualFolderAndARealFolderWithItsFileThroughTheFileCommandsChangesTheProjectTree()
    {
        Program.Initialize();
        string captureFolder = Path.Combine(Path.GetTempPath(), "PanelTests_" + Guid.NewGuid().ToString("N"));
        string realFolder = Path.Combine(captureFolder, "source", "Docs");
        Directory.CreateDirectory(realFolder);
        File.WriteAllText(Path.Combine(realFolder, "readme.txt"), "content");
        Program.Controller.Configuration.Thumbnails.SaveDirectory = captureFolder;
        ShellFolderRoot root = Program.Controller.ReportBuilder.VirtualRoot;
        FolderPaths redirect = new FolderPaths();
        try
        {
            using (Form host = new Form())
            {
                FileListPanel panel = new FileListPanel();
                panel.Dock = DockStyle.Fill;
                host.Controls.Add(panel);
                host.Show();
                VirtTreeControl tree = TestSupport.Find<VirtTreeControl>(panel, "folderTree");

                // Folders are added below a volume, so the volume comes first.
                TestSupport.DialogsShownBy(panel.AddVirtVolume, EnterName("D"));
                Assert.True(WaitFor(() => root.FindItem_InPath("D") != null));
                SelectFolder(panel, tree, root.FindItem_InPath("D"));

                TestSupport.DialogsShownBy(panel.AddVirtFolder, EnterName("Data"));
                string folderPath = Path.Combine("D", "Data");
                Assert.True(WaitFor(() => root.FindItem_InPath(folderPath) != null));
                Assert.IsType<FolderNode>(root.FindItem_InPath(folderPath));
                SelectFolder(panel, tree, root.FindItem_InPath(folderPath));

                // The real folder is copied into the build folder and mirrored with its file.
                TestSupport.DialogsShownBy(panel.AddRealFolder, ChooseFolder(realFolder));
                string filePath = Path.Combine(folderPath, "Docs", "readme.txt");
                Assert.True(WaitFor(() => root.FindItem_InPath(filePath) != null));
                Assert.IsType<SizedNode>(root.FindItem_InPath(filePath));
                Assert.True(File.Exists(Path.Combine(Program.Controller.Configuration.Project.BuildFolder, filePath)));

                // A real folder below a redirected location goes under that location's entry.
                string mappedFolder = Path.Combine(captureFolder, "mapped", "docs");
                Directory.CreateDirectory(mappedFolder);
                File.WriteAllText(Path.Combine(mappedFolder, "readme.txt"), "content");
                redirect.SetBaseFolder(Path.GetDirectoryName(mappedFolder));
                redirect.SetOutputFolder("redirected");
                root.FolderEntries.Add(redirect);
                TestSupport.DialogsShownBy(panel.AddRealFolderLocal, ChooseFolder(mappedFolder));
                string mappedPath = Path.Combine("redirected", "docs", "readme.txt");
                Assert.True(WaitFor(() => root.FindItem_InPath(mappedPath) != null));
                Assert.IsType<SizedNode>(root.FindItem_InPath(mappedPath));
            }
        }
        finally
        {
            root.FolderEntries.Remove(redirect);
            Directory.Delete(captureFolder, true);
        }
    }

    [Fact]
    public void TheOptionsSavedWithOkAreTheOnesReadAtTheNextStart()
    {
        Program.Initialize();
        bool autoSaveProject = Program.Settings.CheckAutoSaveProject;
        bool versionCheck = Program.Settings.SearchForUpdates;
        try
        {
            using (OptionsForm form = new OptionsForm())
            {
                form.Show();
                TestSupport.Find<CheckBox>(form, "chk_AutoSaveProject").Checked = !autoSaveProject;
                TestSupport.Find<CheckBox>(form, "chk_VersionCheck").Checked = !versionCheck;
                TestSupport.Find<Button>(form, "btn_Ok").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The next start reads the stored settings afresh.
            JalroRio.Properties.Settings.Instance.Reload();
            Program.Initialize();
            Assert.Equal(!autoSaveProject, Program.Settings.CheckAutoSaveProject);
            Assert.Equal(!versionCheck, Program.Settings.SearchForUpdates);
        }
        finally
        {
            Program.Settings.CheckAutoSaveProject = autoSaveProject;
            Program.Settings.SearchForUpdates = versionCheck;
            JalroRio.Properties.Settings.Instance.Save();
        }
    }
}
