using System;
using System.Collections.Generic;
using System.IO;
using JalroRio;
using Xunit;

/// <summary>
/// Project and prescan files written and read through ProjectFileWorker, and the project's isolation
/// level under the names its editors use. Each test starts the program's members behind the licence
/// check.
/// </summary>
[Collection("Program")]
public class ProjectModelTests : IDisposable
{
    private readonly string folder;

    public ProjectModelTests()
    {
        folder = Path.Combine(Path.GetTempPath(), "JalroRioModel" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        TestSupport.StartBehindTheCheck();
        TestSupport.NewSession();
    }

    public void Dispose()
    {
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    private void SetCaptureFolder()
    {
        Program.Controller.Configuration.Header.AppName = "Notepad";
        Program.Controller.Configuration.Capture.SaveDirectory = folder;
        Program.Controller.Configuration.Capture.Extension = "capture";
    }

    private static ProjectFileWorker NewWorker()
    {
        ProjectFileWorker worker = new ProjectFileWorker();
        worker.WorkInBackground = false;
        return worker;
    }

    [Fact]
    public void ProjectSavedAndLoadedKeepsFileRegistryKeyValueAndApplication()
    {
        SetCaptureFolder();
        ApplicationController controller = Program.Controller;

        controller.FileSystemStore.AddVirtualServer("Server", IsolatedElement._IsolationMode.WRITECOPY);
        controller.FileSystemStore.AddVirtualFile("tool.exe", IsolatedElement._IsolationMode.FULL, "Server");

        RegistryKeyItem key = controller.ReportPrinter.Document.GetOrAddKey("Vendor");
        RegistryValueElement value = key.GetOrAddValue("Version");
        value.ValueKind = Microsoft.Win32.RegistryValueKind.String;
        value.Value2 = "4.2";

        EvaDataSet.ApplicationsRow application = controller.DataSet.Applications.NewApplicationsRow();
        Guid applicationId = Guid.NewGuid();
        application.uniqueId = applicationId;
        application.isSpecial = false;
        application.name = "Tool";
        application.path = @"Server\tool.exe";
        application.file = "tool.exe";
        application.workDir = "Server";
        application.workingPath = "Server";
        application.args = "/quiet";
        application.enabled = true;
        controller.DataSet.Applications.Rows.Add(application);

        controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.Full;
        controller.Configuration.BuildSettings.CleanSandbox = true;
        controller.Configuration.BuildSettings.AutoCleanSandbox = true;
        controller.Configuration.BuildSettings.UseLoggingVersion = true;

        string file = Path.Combine(folder, "Tool.evp");
        controller.Configuration.Paths.LastProjectFile = file;
        Assert.True(NewWorker().ShowSaveProjectDialog(false));
        Assert.True(File.Exists(file));

        TestSupport.NewSession();
        SetCaptureFolder();
        Assert.True(NewWorker().ShowLoadProjectDialog(file));
        controller = Program.Controller;

        Assert.Equal(file, controller.Configuration.Paths.LastProjectFile);
        Assert.Equal("Notepad", controller.Configuration.Header.AppName);
        Assert.Equal(IsolationProfile.IsolationLevel.Full, controller.Configuration.Project.IsolationLevel);
        Assert.True(controller.Configuration.BuildSettings.CleanSandbox);
        Assert.True(controller.Configuration.BuildSettings.AutoCleanSandbox);
        Assert.True(controller.Configuration.BuildSettings.UseLoggingVersion);

        JalroRio.virtElement server = controller.FileSystemStore.Root.FindItem_InPath("Server");
        Assert.NotNull(server);
        JalroRio.virtElement tool = server.FindItem("tool.exe", new List<Type> { typeof(SizedNode) });
        Assert.NotNull(tool);
        Assert.Equal(IsolatedElement._IsolationMode.FULL, ((IsolatedElement)tool).Isolation);

        RegistryKeyItem loadedKey = controller.ReportPrinter.Document.FindKey("Vendor");
        Assert.NotNull(loadedKey);
        RegistryValueElement loadedValue = (RegistryValueElement)loadedKey.FindItem("Version", new List<Type> { typeof(RegistryValueElement) });
        Assert.NotNull(loadedValue);
        Assert.Equal("4.2", Convert.ToString(loadedValue.Value2));

        Assert.Equal(1, controller.DataSet.Applications.Rows.Count);
        EvaDataSet.ApplicationsRow loadedApplication = (EvaDataSet.ApplicationsRow)controller.DataSet.Applications.Rows[0];
        Assert.Equal(applicationId, loadedApplication.uniqueId);
        Assert.Equal("Tool", loadedApplication.name);
        Assert.Equal(@"Server\tool.exe", loadedApplication.path);
        Assert.Equal("/quiet", loadedApplication.args);
        Assert.True(loadedApplication.enabled);
    }

    [Fact]
    public void PrescanSavedAndLoadedKeepsSnapshotAndScanArea()
    {
        SetCaptureFolder();
        ApplicationController controller = Program.Controller;

        controller.ReportBuilder.HostRoot.LoadItem("Windows", false).AddFolder("Fonts");
        controller.ReportPrinter.Primary.GetOrAddKey("Software").GetOrAddKey("Vendor");
        controller.ReportBuilder.DriveList.AddChildNamed("D:").Selected = true;

        // A prescan saved without a dialog goes to %ProgramW6432%\<application name>.evp.
        string programFiles = Path.Combine(folder, "ProgramFiles");
        Directory.CreateDirectory(programFiles + @"\");
        string previous = Environment.GetEnvironmentVariable("ProgramW6432");
        Environment.SetEnvironmentVariable("ProgramW6432", programFiles);
        try
        {
            Assert.True(NewWorker().ShowSavePrescanDialog(true));
        }
        finally
        {
            Environment.SetEnvironmentVariable("ProgramW6432", previous);
            Licensing.ClearAutoLoad();
        }
        string file = programFiles + @"\" + "Notepad.evp";
        Assert.True(File.Exists(file));

        TestSupport.NewSession();
        Assert.True(NewWorker().ShowLoadPrescanDialog(file));
        controller = Program.Controller;

        Assert.Equal(ApplicationController.ProjectState.PrescanLoaded, controller.CurrentProjectState);
        Assert.Equal("Notepad", controller.Configuration.Header.AppName);
        JalroRio.virtElement fonts = controller.ReportBuilder.HostRoot.FindItem_InPath("Windows" + Path.DirectorySeparatorChar + "Fonts");
        Assert.NotNull(fonts);
        RegistryKeyItem software = controller.ReportPrinter.Primary.FindKey("Software");
        Assert.NotNull(software);
        Assert.NotNull(software.FindKey("Vendor"));
        JalroRio.virtElement drive = controller.ReportBuilder.DriveList.FindItem("D:", new List<Type> { typeof(FlaggedElement) });
        Assert.NotNull(drive);
        Assert.True(((FlaggedElement)drive).Selected);
    }

    [Fact]
    public void EditingTheVirtualFileSystemMakesTheIsolationLevelCustomEverywhere()
    {
        SetCaptureFolder();
        ApplicationController controller = Program.Controller;
        controller.CurrentProject.Settings.IsolationLevel = IsolationProfile.IsolationLevel.WriteCopy;

        controller.FileSystemStore.AddVirtualServer("Server", IsolatedElement._IsolationMode.WRITECOPY);

        Assert.Equal(IsolationProfile.IsolationLevel.Custom, controller.CurrentProject.Settings.IsolationLevel);
        Assert.Equal(IsolationProfile.IsolationLevel.Custom, controller.Configuration.Profile.Level);
    }
}
