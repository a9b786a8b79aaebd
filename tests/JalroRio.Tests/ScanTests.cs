using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalroRio;
using JalroRio.EvaLang;
using Microsoft.Win32;
using Xunit;

/// <summary>
/// A capture behind the licence check: a prescan, a change made by a "setup", a postscan, all
/// through ScanWorker on the calling thread, over a scratch folder (the only drive selected) and
/// the current user's hive (the only registry root selected).
/// </summary>
public class ScanTests : IDisposable
{
    private readonly string scratch = Path.Combine(Path.GetTempPath(), "ScanTests_" + Guid.NewGuid().ToString("N"));
    private readonly string keyName = @"Software\ScanTests_" + Guid.NewGuid().ToString("N");
    private readonly bool autoSaveProject;

    public ScanTests()
    {
        TestSupport.StartBehindTheCheck();
        // The postscan would ask where to save the project.
        autoSaveProject = Program.Settings.CheckAutoSaveProject;
        Program.Settings.CheckAutoSaveProject = false;

        Directory.CreateDirectory(Path.Combine(scratch, "area"));
        File.WriteAllText(Path.Combine(scratch, "area", "before.txt"), "before");
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
            key.SetValue("Before", "before");
        Program.Controller.Configuration.Header.AppName = "ScanTestsApp";
        Program.Controller.Configuration.Thumbnails.SaveDirectory = Path.Combine(scratch, "capture");
        SelectOnly(Program.Controller.ReportBuilder.DriveList, Path.Combine(scratch, "area"));
        SelectOnly(Program.Controller.ReportPrinter.Store, Registry.CurrentUser.Name);
    }

    public void Dispose()
    {
        Program.Settings.CheckAutoSaveProject = autoSaveProject;
        Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
        Directory.Delete(scratch, true);
    }

    private static void SelectOnly(FlaggedElement roots, string name)
    {
        foreach (FlaggedElement root in roots.ChildList)
            root.Selected = false;
        (roots.FindChildNamed(name) ?? roots.AddChildNamed(name)).Selected = true;
    }

    private static IEnumerable<virtElement> Descendants(virtElement element)
    {
        foreach (virtElement child in element.ChildList)
        {
            yield return child;
            foreach (virtElement grandChild in Descendants(child))
                yield return grandChild;
        }
    }

    /// <summary>
    /// Runs a postscan and gives the files of the virtual root when it starts to copy them into
    /// the build folder. The copy reads each file from its drive's path, which ends in a hidden
    /// string; with its placeholder the copy fails and the program drops the file's entry.
    /// </summary>
    private static List<string> RunPostscan()
    {
        ScanWorker postscan = new ScanWorker();
        postscan.WorkInBackground = false;
        string copying = Program.Localizer.GetLangEntryFromKey(LangKeys.Worker_ScanOperator.Status_SaveChildrenInFolder);
        List<string> filesFound = null;
        postscan.Worker_ProgressChangedEx += (sender, e) =>
        {
            if (filesFound == null && (string)e.UserState == copying)
                filesFound = Descendants(Program.Controller.ReportBuilder.VirtualRoot).OfType<SizedNode>().Select(file => file.FormatPath(false, false, false)).ToList();
        };
        Assert.True(postscan.TryRunPostscan());
        return filesFound;
    }

    [Fact]
    public void PostscanFindsExactlyTheFileAndRegistryValueAddedAfterThePrescan()
    {
        ScanWorker prescan = new ScanWorker();
        prescan.WorkInBackground = false;
        Assert.True(prescan.TryRunPrescan());
        Assert.Equal(ApplicationController.ProjectState.Session_RunPrescan, Program.Controller.CurrentProjectState);

        File.WriteAllText(Path.Combine(scratch, "area", "added.txt"), "added");
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName, true))
            key.SetValue("Added", "added");

        List<string> filesFound = RunPostscan();
        Assert.Equal(ApplicationController.ProjectState.Session_RunPostscan, Program.Controller.CurrentProjectState);

        Assert.Equal(new[] { Path.Combine(scratch.TrimStart(Path.DirectorySeparatorChar), "area", "added.txt") }, filesFound);
        RegistryValueElement value = Assert.Single(Descendants(Program.Controller.ReportPrinter.Merged).OfType<RegistryValueElement>());
        Assert.Equal("Added", value.Name);
        Assert.Equal("added", value.Value2);
    }

    [Fact]
    public void PostscanOfADriveThePrescanDidNotSeeTakesItsFilesAsNew()
    {
        ScanWorker prescan = new ScanWorker();
        prescan.WorkInBackground = false;
        Assert.True(prescan.TryRunPrescan());

        string second = Path.Combine(scratch, "second");
        Directory.CreateDirectory(second);
        File.WriteAllText(Path.Combine(second, "new.txt"), "new");
        Program.Controller.ReportBuilder.DriveList.AddChildNamed(second).Selected = true;

        List<string> filesFound = null;
        // An error the merge reports shows a message box, which is closed.
        Assert.Empty(TestSupport.DialogsShownBy(() => filesFound = RunPostscan()));

        Assert.Equal(new[] { Path.Combine(second.TrimStart(Path.DirectorySeparatorChar), "new.txt") }, filesFound);
    }
}
