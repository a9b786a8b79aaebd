using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SoapServer;
using Xunit;

/// <summary>
/// The version check and the usage upload against the replacement server, started here on a
/// free port of 127.0.0.1 and named in the WebServiceUrl setting.
/// </summary>
public class WebServiceTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "WebServiceTests-" + Guid.NewGuid().ToString("N"));
    private readonly string versionFile;
    private readonly string savedUrl;
    private readonly ReplacementServer server;

    public WebServiceTests()
    {
        Directory.CreateDirectory(folder);
        versionFile = Path.Combine(folder, "version.txt");
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new ReplacementServer(port, versionFile, Path.Combine(folder, "received"));
        server.Start();
        if (Program.Settings == null)
        {
            Program.Settings = new AppSettings();
        }
        savedUrl = JalroRio.Properties.Settings.Instance.WebServiceUrl;
        JalroRio.Properties.Settings.Instance.WebServiceUrl = server.Url;
    }

    public void Dispose()
    {
        JalroRio.Properties.Settings.Instance.WebServiceUrl = savedUrl;
        server.Stop();
        Directory.Delete(folder, true);
    }

    private static Version RunningVersion
    {
        get { return typeof(MainRibbonForm).Assembly.GetName().Version; }
    }

    [Fact]
    public void NewerVersionIsOffered()
    {
        Version running = RunningVersion;
        File.WriteAllText(versionFile, new Version(running.Major, running.Minor, running.Build, running.Revision + 1).ToString());

        Assert.True(MainRibbonForm.IsNewerVersionOffered());
        Assert.Equal(1, server.RequestCount);
    }

    [Fact]
    public void RunningVersionIsNotOffered()
    {
        File.WriteAllText(versionFile, RunningVersion.ToString());

        Assert.False(MainRibbonForm.IsNewerVersionOffered());
        Assert.Equal(1, server.RequestCount);
    }

    [Fact]
    public void NothingIsSentWithoutConsent()
    {
        bool consent = Program.Settings.UploadBuildData;
        Program.Settings.UploadBuildData = false;
        try
        {
            new UsageReporter().UploadUsageData();
        }
        finally
        {
            Program.Settings.UploadBuildData = consent;
        }

        Assert.Equal(0, server.RequestCount);
        Assert.False(Directory.Exists(Path.Combine(folder, "received")));
    }
}
