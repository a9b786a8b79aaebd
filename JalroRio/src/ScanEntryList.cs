using System.Xml;
using System.Collections.Generic;

/// <summary>
/// The list of scanned files from a Scan document. It is filled on load and never written.
/// </summary>
class ScanEntryList : XmlSettingsBase
{
    private List<ScanEntry> _scans;

    public ScanEntryList()
    {
        this._scans = new List<ScanEntry>();
    }

    public List<ScanEntry> Entries
    {
        get { return this._scans; }
    }

    public override void ResetState()
    {
        this._scans.Clear();
    }

    public override void OnInitialized()
    {
        for (int i = 0; i < this._scans.Count; i++)
        {
            ScanEntry scan = this._scans[i];
            scan.OnInitialized();
        }
    }

    /// <summary>
    /// Intentionally writes nothing; entries exist only in loaded scans.
    /// </summary>
    public override void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
    {

    }

    protected override void ReadVersion4(XmlElement e, EntryFileType x)
    {
    }

    protected override void ReadVersion5(XmlElement e, EntryFileType x)
    {
        ReadEntries(e, x, ApplicationController.LogLevel.Version5);
    }

    protected override void ReadVersion6(XmlElement e, EntryFileType x)
    {
        this.ReadEntries(e, x, ApplicationController.LogLevel.Version6);
    }

    protected void ReadEntries(XmlElement e, EntryFileType x, ApplicationController.LogLevel y)
    {
        // Only Scan documents carry file entries.
        if (x != EntryFileType.Scan)
        {
            return;
        }

        XmlElement xmlScans = e[StringTable.een(38217)];
        if(xmlScans == null)
        {
            return;
        }

        // Items are appended, not replaced, so ResetState must run before a reload. Each child is
        // cast to XmlElement, so a comment or text node under the container throws
        // InvalidCastException.
        foreach (XmlElement xmlScan in xmlScans.ChildNodes)
        {
            ScanEntry scan = new ScanEntry();
            scan.ReadXml(xmlScan, y, x);
            this.Entries.Add(scan);
        }
    }
}
