using System.Xml;
using JalroRio;

/// <summary>
/// The Signatures section of a scan document: the path of the package's interface file. The
/// controller sets it from the sandbox path whenever it updates the window title, so it is derived
/// state: it is cleared on reset and is not written to or read from the document.
/// </summary>
class ContainerSettings : XmlSettingsBase
{
    private string interfacePath;

    public ContainerSettings()
    {
        interfacePath = string.Empty;
    }

    /// <summary>
    /// The interface file path.
    /// </summary>
    public string InterfacePath
    {
        get { return interfacePath; }
        set { interfacePath = value; }
    }

    public override void ResetState()
    {
        interfacePath = string.Empty;
    }

    public override void CreateXml(XmlElement parent, EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
    {
    }

    protected override void ReadVersion4(XmlElement item, EntryFileType FileType)
    {
    }

    protected override void ReadVersion5(XmlElement item, EntryFileType FileType)
    {
    }

    protected override void ReadVersion6(XmlElement item, EntryFileType FileType)
    {
    }
}
