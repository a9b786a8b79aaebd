using System;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using EvaControls;

/// <summary>
/// Root of a scan document. It fans reset, init, write and read out to each section in a fixed
/// order.
/// </summary>
class ScanDocument : XmlSettingsBase
{
    private List<XmlSettingsBase> _infoParts;
    private Version _verscansys;

    private PathSettings m_Header;
    private ApplicationInfo m_Metadata;
    private EntryListSettings m_Layout;
    private ScanEntryList m_ScanEntries;
    private ContainerSettings m_Signatures;
    private CaptureSettings2 m_Thumbnails;
    private AnnotationList m_Annotations;
    private DateRangeSettings m_Pages;
    private EnvironmentCapture m_Environment;
    private ProjectPaths m_Paths;
    private SessionInfo m_Info;
    private BuildOptions m_BuildOptions;

    public ScanDocument()
    {
        // in order to outperform all lists in right order we have to store them
        this._infoParts = new List<XmlSettingsBase>();

        this._verscansys = null;
        this.Header = new PathSettings();
        this._infoParts.Add(this.Header);
        this.Metadata = new ApplicationInfo();
        this._infoParts.Add(this.Metadata);
        this.Signatures = new ContainerSettings();
        this._infoParts.Add(this.Signatures);
        this.Thumbnails = new CaptureSettings2();
        this._infoParts.Add(this.Thumbnails);
        this.Layout = new EntryListSettings();
        this._infoParts.Add(this.Layout);
        this.ScanEntries = new ScanEntryList();
        this._infoParts.Add(this.ScanEntries);
        this.Annotations = new AnnotationList();
        this._infoParts.Add(this.Annotations);
        this.Pages = new DateRangeSettings();
        this._infoParts.Add(this.Pages);
        this.Environment = new EnvironmentCapture();
        this._infoParts.Add(this.Environment);

        this.m_Paths = new ProjectPaths(this);
        this.m_Info = new SessionInfo(this);
        this.m_BuildOptions = new BuildOptions();
        this._infoParts.Add(this.m_BuildOptions);
    }

    #region Properties
    public PathSettings Header
    {
        get { return this.m_Header; }
        set { this.m_Header = value; }
    }

    public ApplicationInfo Metadata
    {
        get { return this.m_Metadata; }
        set { this.m_Metadata = value; }
    }

    public EntryListSettings Layout
    {
        get { return this.m_Layout; }
        set { this.m_Layout = value; }
    }

    public ScanEntryList ScanEntries
    {
        get { return this.m_ScanEntries; }
        set { this.m_ScanEntries = value; }
    }

    public ContainerSettings Signatures
    {
        get { return this.m_Signatures; }
        set { this.m_Signatures = value; }
    }

    public CaptureSettings2 Thumbnails
    {
        get { return this.m_Thumbnails; }
        set { this.m_Thumbnails = value; }
    }

    public AnnotationList Annotations
    {
        get { return this.m_Annotations; }
        set { this.m_Annotations = value; }
    }

    public DateRangeSettings Pages
    {
        get { return this.m_Pages; }
        set { this.m_Pages = value; }
    }

    public EnvironmentCapture Environment
    {
        get { return this.m_Environment; }
        set { this.m_Environment = value; }
    }

    /// <summary>
    /// The capture section under the names its callers use: it holds the capture folder (the
    /// project's build folder) and the project's isolation level.
    /// </summary>
    public CaptureSettings2 Capture
    {
        get { return this.m_Thumbnails; }
    }

    public CaptureSettings2 Project
    {
        get { return this.m_Thumbnails; }
    }

    public CaptureSettings2 Settings
    {
        get { return this.m_Thumbnails; }
    }

    public CaptureSettings2 Profile
    {
        get { return this.m_Thumbnails; }
    }

    /// <summary>
    /// The client settings (title, description, icon, logo) under the name the splash page uses.
    /// </summary>
    public ApplicationInfo config
    {
        get { return this.m_Metadata; }
    }

    public ProjectPaths Paths
    {
        get { return this.m_Paths; }
    }

    public SessionInfo Info
    {
        get { return this.m_Info; }
    }

    public SessionInfo Scan
    {
        get { return this.m_Info; }
    }

    public SessionInfo SystemInfo
    {
        get { return this.m_Info; }
    }

    public BuildOptions BuildSettings
    {
        get { return this.m_BuildOptions; }
    }

    /// <summary>
    /// avail only if scan xml was loaded
    /// </summary>
    public Version DocumentVersion
    {
        // Null until LoadDocument succeeds, and null again after ResetState.
        get { return this._verscansys; }
    }
    #endregion

    public override void ResetState()
    {
        this._verscansys = null;
        this.m_Paths.LastProjectFile = null;

        foreach (XmlSettingsBase eip in this._infoParts)
        {
            eip.ResetState();
        }
    }

    public override void OnInitialized()
    {
        foreach (XmlSettingsBase eip in this._infoParts)
        {
            eip.OnInitialized();
        }
    }

    public override void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
    {
        parent.SetAttribute(StringTable.een(38213), FileTypeToString(FileType));

        // Buildno of program for this section only
        parent.SetAttribute(StringTable.een(38258), Assembly.GetExecutingAssembly().GetName().Version.ToString());

        foreach (XmlSettingsBase eip in this._infoParts)
        {
            eip.CreateXml(parent, FileType, EntryPointRow);
        }
    }

    public XmlDocument CreateDocument(EntryFileType e, JalroRio.EvaDataSet.ApplicationsRow x)
    {
        XmlDocument doc = new XmlDocument();
        XmlElement root = doc.CreateElement(StringTable.een(38250));

        doc.AppendChild(root);
        CreateXml(root, e, x);
        return doc;
    }

    public void LoadDocument(XmlDocument doc, EntryFileType x)
    {
        XmlElement n = doc[StringTable.een(38250)];
        // A missing root, or a missing or empty build attribute, is reported as an invalid file
        // structure.
        if (n == null
                    || !n.HasAttribute(StringTable.een(38258))
                    || String.IsNullOrEmpty(n.GetAttribute(StringTable.een(38258))))
        {
            throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_InvalidFileStructure));
        }

        // Parsing throws if the attribute is not a valid version string.
        this._verscansys = new Version(n.GetAttribute(StringTable.een(38258)));

        if (this._verscansys >= new Version(2, 1, 0, 2000))
        {
            ReadVersion6(n, x);
            return;
        }

        if (this._verscansys >= new Version(2, 0, 3, 0))
        {
            ReadVersion5(n, x);
            return;
        }

        if (this._verscansys >= new Version(1, 2, 0, 16))
        {
            ReadVersion4(n, x);
            return;
        }
        
        throw new ApplicationController.SessionException(Program.Localizer.Translate(JalroRio.EvaLang.LangKeys.EvaSession.msg_error_LoadScan_wrongVersion));
    }

    #region XML
    protected override void ReadVersion4(XmlElement e, EntryFileType x)
    {
        ReadXml(e, x, ApplicationController.LogLevel.Version4);
    }

    protected override void ReadVersion5(XmlElement e, EntryFileType x)
    {
        ReadXml(e, x, ApplicationController.LogLevel.Version5);
    }

    protected override void ReadVersion6(XmlElement e, EntryFileType x)
    {
        ReadXml(e, x, ApplicationController.LogLevel.Version6);
    }

    /// <summary>
    /// The level passes the document's format version to every section, and each section decides
    /// what it reads.
    /// </summary>
    private void ReadXml(XmlElement e, EntryFileType x, ApplicationController.LogLevel y)
    {
        foreach (XmlSettingsBase eip in this._infoParts)
        {
            eip.ReadXml(e, y, x);
        }
    }

    #endregion
}
