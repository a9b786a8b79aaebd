/// <summary>
/// Options of the sandbox and build steps that the wizard and the sandbox page set for the current
/// session.
/// </summary>
class BuildOptions
{
    private bool cleanSandbox;
    private bool autoCleanSandbox;
    private string outputPath;
    private string projectPath;
    private bool useLoggingVersion;

    /// <summary>Clean the sandbox (check box "is clean").</summary>
    public bool eyr
    {
        get { return cleanSandbox; }
        set { cleanSandbox = value; }
    }

    /// <summary>Clean the sandbox automatically.</summary>
    public bool eys
    {
        get { return autoCleanSandbox; }
        set { autoCleanSandbox = value; }
    }

    /// <summary>Number of applications in the project; the wizard needs at least one.</summary>
    public int eyv
    {
        get { return Program.Controller.DataSet.Applications.Rows.Count; }
    }

    /// <summary>Output path of the build.</summary>
    public string exw
    {
        get { return outputPath; }
        set { outputPath = value; }
    }

    /// <summary>Project path that a build started during initialisation needs.</summary>
    public string exx
    {
        get { return projectPath; }
        set { projectPath = value; }
    }

    /// <summary>Build with the logging version of the runtime.</summary>
    public bool UseLoggingVersion
    {
        get { return useLoggingVersion; }
        set { useLoggingVersion = value; }
    }
}
