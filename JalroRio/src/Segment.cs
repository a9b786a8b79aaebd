/*
 * Describes one span by a kind, a 64-bit offset and a length. These are stored as three attributes
 * on the parent element, and only for the serializable data set. Writing for any other file type
 * does nothing, while reading for any other file type throws XmlEntryException. Versions 4 and 5
 * parse the attribute text with Convert, and version 6 reads the same attributes through typed
 * helpers.
 */
using System;
using System.Xml;
using JalroRio;

class Segment : XmlSettingsBase
{
    /// <summary>
    /// Kind is stored as its integer value, and reading casts the integer back without checking it.
    /// A number that is not listed, such as 5, gives an unnamed EntryKind value.
    /// </summary>
    public enum EntryKind
    {
        Zero = 0,
        Two = 2,
        Three = 3,
        Four = 4,
        Eight = 8,
        Nine = 9,
        Ten = 10,
        Eleven = 11,
        Twelve = 12,
        Thirteen = 13,
        Fourteen = 14
    }

    private long offset;
    private long length;
    EntryKind kind;
    public Segment()
    {
        Kind = EntryKind.Zero;
        Offset = 0;
        Length = 0;
    }
    public Segment(EntryKind _kind, long _offset, long _length)
    {
        Kind = _kind;
        Offset = _offset;
        Length = _length;
    }

    public long Length
    {
        get { return length; }
        set { length = value; }
    }
    public long Offset
    {
        get { return offset; }
        set { offset = value; }
    }
    public EntryKind Kind
    {
        get { return kind; }
        set { kind = value; }
    }

    public override void ResetState()
    {
        Offset = 0;
        Length = 0;
        Kind = EntryKind.Zero;
    }

    public override void OnInitialized()
    {
    }

    public override void CreateXml(XmlElement parent, XmlSettingsBase.EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
    {
        switch (FileType)
        {
            case EntryFileType.SerializableDataSet:
                break;
            default:
                return;
        }
        // Written onto parent directly, so the caller supplies the element for this segment.
        SetLongAttribute(parent, StringTable.een(38239), Offset);
        SetLongAttribute(parent, StringTable.een(38230), Length);
        SetIntAttribute(parent, StringTable.een(37376), (int)Kind);

    }
    protected override void ReadVersion4(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        switch (FileType)
        {
            case EntryFileType.SerializableDataSet:
                // Convert.ToInt64 throws FormatException on text that is not an integer, including
                // an empty string, and OverflowException outside the long range.
                Offset = Convert.ToInt64(GetAttributeOrEmpty(e, StringTable.een(38239)));
                Length = Convert.ToInt64(GetAttributeOrEmpty(e, StringTable.een(38230)));
                Kind = (EntryKind)Convert.ToInt32(GetAttributeOrEmpty(e, StringTable.een(37376)));
                break;
            default:
                throw new XmlSettingsBase.XmlEntryException(StringTable.een(37437));
        }
    }

    protected override void ReadVersion5(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        // Version 5 data has the same layout as version 4, so it is parsed the same way.
        ReadVersion4(e, FileType);
    }

    protected override void ReadVersion6(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        switch (FileType)
        {
            case EntryFileType.SerializableDataSet:
                // Same three attribute names as version 4, read through typed helpers instead of
                // Convert.
                Offset = GetLongAttributeOrZero(e, StringTable.een(38239));
                Length = GetLongAttributeOrZero(e, StringTable.een(38230));
                Kind = (EntryKind)GetIntAttributeOrZero(e, StringTable.een(37376));
                break;
            default:
                throw new XmlSettingsBase.XmlEntryException(StringTable.een(37437));
        }
    }
}
