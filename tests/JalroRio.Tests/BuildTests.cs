using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalroRio;
using JalroRio.EvaLang;
using Xunit;

/// <summary>
/// The package build, the load of a build back into a project, and the command-line arguments.
/// Each test starts the program's members behind the licence check.
/// </summary>
[Collection("Program")]
public class BuildTests : IDisposable
{
    private readonly string folder;

    public BuildTests()
    {
        folder = Path.Combine(Path.GetTempPath(), "JalroRioBuild" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        TestSupport.StartBehindTheCheck();
        TestSupport.NewSession();
    }

    public void Dispose()
    {
        try { Directory.Delete(folder, true); } catch (IOException) { }
    }

    /// <summary>
    /// A captured project: a virtual server with the given files copied into the build folder, a
    /// registry value, and an application row for each of the given names, as AppEntryForm fills it.
    /// </summary>
    private void CaptureProject(string[] files, string[] applications, bool active)
    {
        ApplicationController controller = Program.Controller;
        controller.Configuration.Header.AppName = "Notepad";
        controller.Configuration.Capture.SaveDirectory = Path.Combine(folder, "capture");
        controller.Configuration.Capture.Extension = "Notepad";
        controller.FileSystemStore.AddVirtualServer("Server", IsolatedElement._IsolationMode.WRITECOPY);
        foreach (string file in files)
        {
            string source = Path.Combine(folder, file);
            File.WriteAllText(source, "content of " + file);
            controller.FileSystemStore.AttachFileToVirtualFolder(source, "Server");
        }
        RegistryValueElement value = controller.ReportPrinter.Document.GetOrAddKey("Vendor").GetOrAddValue("Version");
        value.ValueKind = Microsoft.Win32.RegistryValueKind.String;
        value.Value2 = "4.2";
        foreach (string name in applications)
        {
            EvaDataSet.ApplicationsRow row = controller.DataSet.Applications.NewApplicationsRow();
            row.AppName = name;
            row.AppPath = @"Server\" + name;
            row.FullPath = row.AppPath;
            row.AppFileName = name;
            row.AppFolderPath = "Server";
            row.AppWorkingDir = "Server";
            row.FullWorkingDir = "Server";
            row.AppCmdLine = "/" + name;
            row.IsSwitchLocked = false;
            row.IsNew = true;
            row.AppId = Guid.NewGuid();
            row.IsSelected = active;
            controller.DataSet.Applications.Rows.Add(row);
        }
    }

    [Fact]
    public void ABuildOfASavedProjectLoadsBackWithItsApplicationsFilesAndRegistryValues()
    {
        CaptureProject(new[] { "tool.exe", "viewer.exe", "readme.txt" }, new[] { "tool.exe", "viewer.exe" }, true);
        string project = Path.Combine(folder, "Notepad.evp");
        Program.Controller.Configuration.Paths.LastProjectFile = project;
        Assert.True(new ProjectFileWorker { WorkInBackground = false }.ShowSaveProjectDialog(false));

        TestSupport.NewSession();
        Assert.True(new ProjectFileWorker { WorkInBackground = false }.ShowLoadProjectDialog(project));
        string output = Path.Combine(folder, "output");
        BuildRunner builder = new BuildRunner { WorkInBackground = false };
        Assert.True(builder.RunBuild(output));
        Assert.Equal(EvaControls.BackgroundWorkerEx.ResultStatusType.OK, builder.ResultStatus);

        TestSupport.NewSession();
        string target = Path.Combine(folder, "loaded");
        BuildLoadOperator loader = new BuildLoadOperator { WorkInBackground = false };
        Assert.True(loader.SelectEntryPointsAndTarget(Directory.GetFiles(output, "*.exe"), target));

        ApplicationController controller = Program.Controller;
        Assert.Equal(Path.Combine(target, "Notepad.evp"), controller.Configuration.Paths.LastProjectFile);
        Assert.True(File.Exists(controller.Configuration.Paths.LastProjectFile));
        Assert.Equal(new[] { "tool.exe", "viewer.exe" }, controller.DataSet.Applications.Rows.Cast<EvaDataSet.ApplicationsRow>().Select(row => row.AppName).OrderBy(name => name));
        foreach (EvaDataSet.ApplicationsRow row in controller.DataSet.Applications.Rows)
        {
            Assert.Equal(@"Server\" + row.AppName, row.AppPath);
            Assert.Equal("/" + row.AppName, row.AppCmdLine);
            Assert.True(row.IsSelected);
        }
        virtElement server = controller.FileSystemStore.Root.FindItem_InPath("Server");
        foreach (string file in new[] { "tool.exe", "viewer.exe", "readme.txt" })
        {
            Assert.NotNull(server.FindItem(file, new List<Type> { typeof(SizedNode) }));
            Assert.Equal("content of " + file, File.ReadAllText(Path.Combine(controller.Configuration.Project.BuildFolder, "Server", file)));
        }
        RegistryKeyItem key = controller.ReportPrinter.Document.FindKey("Vendor");
        RegistryValueElement value = (RegistryValueElement)key.FindItem("Version", new List<Type> { typeof(RegistryValueElement) });
        Assert.Equal("4.2", Convert.ToString(value.Value2));
    }

    [Fact]
    public void TheBuildRefusesAProjectWithNoActiveApplication()
    {
        CaptureProject(new[] { "tool.exe" }, new[] { "tool.exe" }, false);
        List<string> messages = new List<string>();
        Program.Controller.LogMessageRaised += (sender, e) => messages.Add(e.Message);
        string output = Path.Combine(folder, "output");
        BuildRunner builder = new BuildRunner { WorkInBackground = false };

        List<Type> shown = TestSupport.DialogsShownBy(() => builder.RunBuild(output));

        Assert.Equal(new List<Type> { typeof(MessageDialog) }, shown);
        Assert.Contains(messages, message => message.EndsWith(Program.Localizer.GetString(LangKeys.EvaSession.msg_error_RunBuild_NoAppSelected)));
        Assert.Equal(EvaControls.BackgroundWorkerEx.ResultStatusType.Error, builder.ResultStatus);
        Assert.False(Directory.Exists(output));
    }

    [Fact]
    public void ParseArgumentsRejectsAProjectFileThatDoesNotExist()
    {
        CommandLineRunner runner = new CommandLineRunner();
        bool parsed = true;

        List<Type> shown = TestSupport.DialogsShownBy(() => parsed = runner.ParseArguments(new[] { Path.Combine(folder, "missing.evp"), folder }));

        Assert.False(parsed);
        Assert.Equal(new List<Type> { typeof(CmdParamsForm) }, shown);
        Assert.False(runner.IsHeadless);
    }
}
