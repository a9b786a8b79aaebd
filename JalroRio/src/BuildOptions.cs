using System.Xml;
using JalroRio;

/// <summary>
/// Options of the sandbox and build steps that the wizard and the sandbox page set. The sandbox
/// clean options and the runtime choice are saved with the project; the output and project paths
/// hold for the current session only.
/// </summary>
class BuildOptions : XmlSettingsBase
{
    private bool cleanSandbox;
    private bool autoCleanSandbox;
    private string outputPath;
    private string projectPath;
    private bool useLoggingVersion;

    /// <summary>Clean the sandbox (check box "is clean").</summary>
    public bool CleanSandbox
    {
        get { return cleanSandbox; }
        set { cleanSandbox = value; }
    }

    /// <summary>Clean the sandbox automatically.</summary>
    public bool AutoCleanSandbox
    {
        get { return autoCleanSandbox; }
        set { autoCleanSandbox = value; }
    }

    /// <summary>Number of applications in the project; the wizard needs at least one.</summary>
    public int ApplicationCount
    {
        get { return Program.Controller.DataSet.Applications.Rows.Count; }
    }

    /// <summary>Output path of the build.</summary>
    public string OutputPath
    {
        get { return outputPath; }
        set { outputPath = value; }
    }

    /// <summary>Project path that a build started during initialisation needs.</summary>
    public string ProjectPath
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

    public override void ResetState()
    {
        cleanSandbox = false;
        autoCleanSandbox = false;
        outputPath = null;
        projectPath = null;
        useLoggingVersion = false;
    }

    public override void CreateXml(XmlElement parent, EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
    {
        if (FileType != EntryFileType.Project)
            return;

        XmlElement elementRoot = parent.OwnerDocument.CreateElement("BuildOptions");
        parent.AppendChild(elementRoot);
        SetBoolAttribute(elementRoot, "CleanSandbox", cleanSandbox);
        SetBoolAttribute(elementRoot, "AutoCleanSandbox", autoCleanSandbox);
        SetBoolAttribute(elementRoot, "UseLoggingVersion", useLoggingVersion);
    }

    /// <summary>
    /// Files of the older formats carry no build options, so the current values are kept.
    /// </summary>
    protected override void ReadVersion4(XmlElement item, EntryFileType FileType)
    {
    }

    protected override void ReadVersion5(XmlElement item, EntryFileType FileType)
    {
    }

    protected override void ReadVersion6(XmlElement item, EntryFileType FileType)
    {
        XmlElement elementRoot = item["BuildOptions"];
        if (FileType != EntryFileType.Project || elementRoot == null)
            return;

        cleanSandbox = GetBoolAttributeOrFalse(elementRoot, "CleanSandbox");
        autoCleanSandbox = GetBoolAttributeOrFalse(elementRoot, "AutoCleanSandbox");
        useLoggingVersion = GetBoolAttributeOrFalse(elementRoot, "UseLoggingVersion");
    }
}
