using System;
using System.Xml;

/// <summary>
/// One scanned file, read from a Scan document. Entries are loaded only; writing one throws.
/// </summary>
class ScanEntry : XmlSettingsBase
{
    private string _name;
    private string _filePath;
    private long _fileSize;
    private long _modifiedTicks;
    private SizedNode _payload;

    public ScanEntry()
    {
        this._name = string.Empty;
        this._filePath = string.Empty;
        this._fileSize = 0;
        this._modifiedTicks = 0;
        this._payload = null;
    }

    public ScanEntry(string name, string filePath, long fileSize, long modifiedTicks, SizedNode payload)
    {
        this._name = name;
        this._filePath = filePath;
        this._fileSize = fileSize;
        this._modifiedTicks = modifiedTicks;
        this._payload = payload;
    }

    #region Properties
    public string Name
    {
        get { return this._name; }
        set { this._name = value; }
    }

    public string FilePath
    {
        get { return this._filePath; }
        set { this._filePath = value; }
    }

    public long FileSize
    {
        get { return this._fileSize; }
        set { this._fileSize = value; }
    }

    public long ModifiedTicks
    {
        get { return this._modifiedTicks; }
        set { this._modifiedTicks = value; }
    }

    public SizedNode Payload
    {
        get { return this._payload; }
        set { this._payload = value; }
    }

    #endregion

    public override void ResetState()
    {
        this._name = string.Empty;
        this._filePath = string.Empty;
        this._fileSize = 0;
        this._modifiedTicks = 0;
        this._payload = null;
    }

    public override void OnInitialized()
    {
    }

    public override void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
    {
        // Entries are never saved, and reaching this always throws.
        throw new XmlEntryException(StringTable.een(38372));
    }

    protected override void ReadVersion4(XmlElement e, EntryFileType x)
    {
        // For any other file type, the entry keeps its reset values.
        switch (x)
        {
            case EntryFileType.Scan:

                break;
            default:
                return;
        }
        this._name = JalroRio.virtElement.PrepareNameForXML(GetAttributeOrEmpty(e, StringTable.een(38305)), false);
        this._filePath = JalroRio.virtElement.PrepareNameForXML(GetAttributeOrEmpty(e, StringTable.een(38234)), false);
        // If the attribute is absent and an empty string comes back, Convert.ToInt64 throws a
        // FormatException and the load stops.
        this._fileSize = System.Convert.ToInt64(GetAttributeOrEmpty(e, StringTable.een(38239)));
        this._modifiedTicks = System.Convert.ToInt64(GetAttributeOrEmpty(e, StringTable.een(38230)));
    }

    protected override void ReadVersion5(XmlElement e, EntryFileType x)
    {
        // Version 5 entries use the same layout as version 4.
        this.ReadVersion4(e, x);
    }

    /// <summary>
    /// Version 6 reads nothing, so entries from such documents keep their reset values.
    /// </summary>
    protected override void ReadVersion6(XmlElement e, EntryFileType x)
    {
    }
}
