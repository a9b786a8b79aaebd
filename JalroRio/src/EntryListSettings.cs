/*
 * Keeps a list of ApplicationXmlRecord entries taken from the controller's Applications table and
 * writes them to XML or reads them back. LoadEntries rebuilds the list from the table rows.
 * CreateXml either writes only the record whose row is the given entry-point row (serializable
 * data set), or writes every record inside a container element (checkout info). When checkout info
 * is read, the Applications rows are cleared first, records are created with a null row and
 * appended to the list, and AcceptChanges is then called on the table. Entries returns the live
 * list itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using JalroRio;

class EntryListSettings:XmlSettingsBase
{
    /// <summary>
    /// Created once in the constructor and never replaced, so a caller holding Entries sees later
    /// loads and clears.
    /// </summary>
    private List<ApplicationXmlRecord> entries;
    public EntryListSettings()
    {
        entries = new List<ApplicationXmlRecord>();
    }

    public List<ApplicationXmlRecord> Entries
    {
        get { return entries; }
    }

    public override void ResetState()
    {
        entries.Clear();
    }

    /// <summary>
    /// Passes initialization on to each entry, in list order.
    /// </summary>
    public override void OnInitialized()
    {
        for (int i=0; i < entries.Count; ++i)
        {
            ApplicationXmlRecord entry = entries[i];
            entry.OnInitialized();
        }
    }

    public void LoadEntries()
    {
        // Clearing first means that repeated calls rebuild the list instead of adding duplicates.
        entries.Clear();
        foreach (EvaDataSet.ApplicationsRow edrow in Program.Controller.DataSet.Applications.Rows)
        {
            // Only rows where IsAdditionalApp is false, or where IsSelected is true, become
            // entries; all other rows are left out of the list.
            if (!edrow.IsAdditionalApp || edrow.IsSelected)
            {
                entries.Add(new ApplicationXmlRecord(edrow));
            }
        }
    }

    public override void CreateXml(XmlElement parent, XmlSettingsBase.EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
    {
        // Only checkout info and the serializable data set produce output; any other type writes
        // nothing.
        switch(FileType)
        {
            case EntryFileType.CheckoutInfo:
            case EntryFileType.SerializableDataSet:
                break;
            default:
                return;
        }

        switch (FileType)
        {
            case EntryFileType.SerializableDataSet:
                EvaDataSet.ApplicationsRow parentEntryPointRow = EntryPointRow;
                if (parentEntryPointRow == null)
                {
                    // The serializable data set needs an entry-point row to pick the record, so a
                    // null row is rejected before anything is written.
                    throw new XmlSettingsBase.XmlEntryException(StringTable.een(38175));
                }

                foreach (ApplicationXmlRecord b in entries)
                {
                    // DataRow does not overload ==, so this is a reference comparison. Every
                    // matching record writes straight into parent, and if no record matches,
                    // nothing is written.
                    if (b.Row == EntryPointRow)
                    {
                            b.CreateXml(parent, FileType, EntryPointRow);
                    }
                }
                break;
            case EntryFileType.CheckoutInfo:
                XmlElement parentEntryPointElement = parent.OwnerDocument.CreateElement(StringTable.een(37585));
                parent.AppendChild(parentEntryPointElement);

                for (int index = 0; index < entries.Count; index++)
                {
                    // Each entry gets its own child element, filled before it is appended, in list
                    // order; the entries receive null as the entry-point row.
                    XmlElement elementBranchEntryPointRef = parentEntryPointElement.OwnerDocument.CreateElement(StringTable.een(37581));
                    entries[index].CreateXml(elementBranchEntryPointRef, FileType, null);
                    parentEntryPointElement.AppendChild(elementBranchEntryPointRef);
                }
                break;
            default:
                break;
        }
    }

    protected override void ReadVersion4(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        // Only checkout info is read in version 4. Clearing the table rows here does not clear
        // entries, so new records are appended to whatever the list already holds.
        switch (FileType)
        {
            case EntryFileType.CheckoutInfo:
                Program.Controller.DataSet.Applications.Rows.Clear();
                break;
            default:
                return;
        }

        foreach (XmlElement elementBranch in e.ChildNodes)
        {
            // Child element names are matched case-insensitively; other children are skipped.
            if (string.Equals(elementBranch.Name, StringTable.een(37624), StringComparison.OrdinalIgnoreCase))
            {
                ApplicationXmlRecord temp = new ApplicationXmlRecord(null);
                temp.ReadXml(elementBranch, ApplicationController.LogLevel.Version4, FileType);
                entries.Add(temp);
            }
        }

        // Commits the table's current rows, so they are marked unchanged.
        Program.Controller.DataSet.Applications.AcceptChanges();
    }

    protected override void ReadVersion5(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        ReadEntries(e, FileType, ApplicationController.LogLevel.Version5);
    }

    protected override void ReadVersion6(XmlElement e, XmlSettingsBase.EntryFileType FileType)
    {
        ReadEntries(e, FileType, ApplicationController.LogLevel.Version6);
    }

    /// <summary>
    /// For the serializable data set, the whole element e is read as a single record and appended,
    /// and the method then returns at the next check. For checkout info, the records are read from
    /// a container child element.
    /// </summary>
    protected void ReadEntries(XmlElement e, XmlSettingsBase.EntryFileType FileType, ApplicationController.LogLevel ContextFlags)
    {
        if (FileType == EntryFileType.SerializableDataSet)
        {
            ApplicationXmlRecord entry = new ApplicationXmlRecord(null);
            entry.ReadXml(e, ContextFlags, FileType);
            entries.Add(entry);
        }

        if (FileType != EntryFileType.CheckoutInfo)
        {
            return;
        }

        Program.Controller.DataSet.Applications.Rows.Clear();

        XmlElement elementParentEntryPoint = e[StringTable.een(37585)];

        // When the container is missing, no entries are added, but the table has already been
        // cleared and AcceptChanges still runs.
        if (elementParentEntryPoint != null)
        {
            ApplicationXmlRecord temp;
            foreach (XmlElement elementBranch in elementParentEntryPoint.ChildNodes)
            {
                if (string.Equals(elementBranch.Name, StringTable.een(37581), StringComparison.OrdinalIgnoreCase))
                {
                    temp = new ApplicationXmlRecord(null);
                    temp.ReadXml(elementBranch, ContextFlags, FileType);
                    entries.Add(temp);
                }
            }
        }

        Program.Controller.DataSet.Applications.AcceptChanges();
    }
}
