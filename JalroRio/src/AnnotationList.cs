using System;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Segments keyed by kind. They are saved and loaded only for ReProjectInfo.
/// </summary>
class AnnotationList : XmlSettingsBase
{
    private List<Segment> _items;

    public AnnotationList()
    {
        this._items = new List<Segment>();
    }

    public List<Segment> Items
    {
        get { return this._items; }
    }

    public override void ResetState()
    {
        this._items.Clear();
    }

    public override void OnInitialized()
    {
        for (int i = 0; i < this._items.Count; i++)
        {
            Segment item = this._items[i];
            item.OnInitialized();
        }
    }

    /// <summary>
    /// Keeps one segment per kind when all additions go through here. An existing segment of that
    /// kind is updated in place, not duplicated.
    /// </summary>
    public void AddOrUpdate(Segment.EntryKind kind, long offset, long length)
    {
        Segment found = null;
        for (int i = 0; i < this._items.Count; i++)
        {
            if (this._items[i].Kind == kind)
            {
                found = this._items[i];
                break;
            }
        }

        if (found == null)
        {
            this._items.Add(new Segment(kind, offset, length));
            return;
        }

        found.Offset = offset;
        found.Length = length;
    }

    /// <summary>
    /// Returns the first segment of that kind, or null if there is none.
    /// </summary>
    public Segment FindByKind(Segment.EntryKind kind)
    {
        foreach (Segment item in this._items)
        {
            if (item.Kind == kind)
            {
                return item;
            }
        }
        return null;
    }

    public void Clear()
    {
        this._items.Clear();
    }

    public override void CreateXml(XmlElement parent, EntryFileType FileType, JalroRio.EvaDataSet.ApplicationsRow EntryPointRow)
    {
        // Other file types write nothing. Each segment becomes its own element directly under
        // parent.
        if (FileType != EntryFileType.ReProjectInfo)
        {
            return;
        }

        for (int i = 0; i < this._items.Count; i++)
        {
            XmlElement xmlItem = parent.OwnerDocument.CreateElement(StringTable.een(38240));
            this._items[i].CreateXml(xmlItem, FileType, EntryPointRow);
            parent.AppendChild(xmlItem);
        }
    }

    protected override void ReadVersion4(XmlElement e, EntryFileType x)
    {
    }

    protected override void ReadVersion5(XmlElement e, EntryFileType x)
    {
        ReadItems(e, x, ApplicationController.LogLevel.Version5);
    }

    protected override void ReadVersion6(XmlElement e, EntryFileType x)
    {
        ReadItems(e, x, ApplicationController.LogLevel.Version6);
    }

    protected void ReadItems(XmlElement e, EntryFileType x, ApplicationController.LogLevel y)
    {
        if (x != EntryFileType.ReProjectInfo)
        {
            return;
        }

        // Clearing first makes a load replace the list instead of adding to it.
        this._items.Clear();

        // Each child is cast to XmlElement, so a comment or text node throws InvalidCastException.
        // Names are matched ignoring case.
        foreach (XmlElement xmlItem in e.ChildNodes)
        {
            if (!string.Equals(xmlItem.Name, StringTable.een(38240), StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            Segment item = new Segment();
            item.ReadXml(xmlItem, y, x);
            this._items.Add(item);
        }
    }
}
