using System;

/// <summary>
/// Facts about the current session that the usage report sends: how the project was started,
/// the machine, and the load seen during the scans.
/// </summary>
class SessionInfo
{
    private ScanDocument document;
    private string scriptPath;
    private string projectPath;
    private string projectCreatePath;
    private bool switchOffMessages;
    private int cpuCount;
    private long ramTotal;
    private int cpuLoad;
    private int hddLoad;
    private bool showPrescanSummary;

    public SessionInfo(ScanDocument document)
    {
        this.document = document;
    }

    /// <summary>Project given on the command line.</summary>
    public string ScriptPath
    {
        get { return scriptPath; }
        set { scriptPath = value; }
    }

    /// <summary>Project file that was loaded or saved.</summary>
    public string ProjectPath
    {
        get { return projectPath; }
        set { projectPath = value; }
    }

    /// <summary>Build output path given for a project; null when none was given.</summary>
    public string ProjectCreatePath
    {
        get { return projectCreatePath; }
        set { projectCreatePath = value; }
    }

    public bool SwitchOff_Messages
    {
        get { return switchOffMessages; }
        set { switchOffMessages = value; }
    }

    public int CPU_Count
    {
        get { return cpuCount; }
        set { cpuCount = value; }
    }

    public long RAM_Total
    {
        get { return ramTotal; }
        set { ramTotal = value; }
    }

    public int CPU_Load
    {
        get { return cpuLoad; }
        set { cpuLoad = value; }
    }

    public int HDD_Load
    {
        get { return hddLoad; }
        set { hddLoad = value; }
    }

    public bool ShowPrescanSummary
    {
        get { return showPrescanSummary; }
        set { showPrescanSummary = value; }
    }

    /// <summary>
    /// Takes the machine and the project paths of the moment; called before a project is saved.
    /// </summary>
    public void Update()
    {
        CPU_Count = Environment.ProcessorCount;
        ProjectPath = document.Paths.LastProjectFile;
        ProjectCreatePath = document.BuildSettings.OutputPath;
    }
}
