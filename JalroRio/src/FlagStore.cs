/*
 * Stores boolean flags and application-row references as string payloads in the tree at
 * Program.Controller.Profile. A flag reads true only when its payload exactly equals the string
 * written for true. A missing node, an empty payload or any other text reads false.
 * ApplyRowReferences copies file associations from the dataset into one profile group.
 * ResolveRowReferences reads that group back into association rows. BindNamedReferences rewrites
 * the group's payloads from lookup names to application GUIDs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalroRio;

internal class FlagStore
{
    public FlagStore()
    {
    }

    public static bool IsEnabled
    {
        get
        {
            // FindByPath returns null when either path level is missing, which is read as false.
            BinaryPayloadElement element = (BinaryPayloadElement)Program.Controller.Profile.FindByPath(StringTable.Get(50257), StringTable.Get(50303), typeof(BinaryPayloadElement));
            if (element == null)
            {
                return false;
            }
            string text = element.ContentText();
            if (String.IsNullOrEmpty(text)) return false;

            return String.Equals(text, StringTable.Get(48499));
        }
        set
        {
            // Writes under the same two names the getter looks up, so a value set here is what the
            // getter reads.
            ContainerNode group = Program.Controller.Profile.AddItem2(StringTable.Get(50257));
            BinaryPayloadElement element = group.AddGroup(StringTable.Get(50303));
            element.Payload = (value) ? StringTable.Get(48499) : StringTable.Get(50281);
        }
    }

    /// <summary>
    /// Uses three levels: group, subgroup, then a payload element named by name.
    /// </summary>
    private static void SetFlag(string groupName, string subGroupName, string name, bool value)
    {
        ContainerNode group = Program.Controller.Profile.AddItem2(groupName);
        group = group.AddItem2(subGroupName);
        BinaryPayloadElement element = group.AddGroup(name);
        element.Payload = (value) ? StringTable.Get(48499) : StringTable.Get(50281);
    }

    /// <summary>
    /// Walks one level at a time and returns false at the first level that is missing, so it never
    /// creates nodes.
    /// </summary>
    private static bool GetFlag(string groupName, string subGroupName, string name)
    {
        ContainerNode group = (ContainerNode)Program.Controller.Profile.FindItem(groupName, new List<Type>() { typeof(ContainerNode) });
        if (group == null)
        {
            return false;
        }

        ContainerNode subGroup = (ContainerNode)group.FindItem(subGroupName, new List<Type>() { typeof(ContainerNode) });
        if (subGroup == null)
        {
            return false;
        }

        BinaryPayloadElement element = (BinaryPayloadElement)subGroup.FindItem(name, new List<Type>() { typeof(BinaryPayloadElement) });
        if (element == null)
        {
            return false;
        }

        string text = element.ContentText();
        if (String.IsNullOrEmpty(text)) return false;

        return String.Equals(text, StringTable.Get(48499));
    }

    public static void SetRowFlag(EvaDataSet.ApplicationsRow row, bool value)
    {
        // The flag is keyed by the row's AppGuid text, so each application row has its own element
        // under a fixed group and subgroup.
        SetFlag(StringTable.Get(50287), StringTable.Get(50207), row.AppGuid.ToString(), value);
    }

    public static bool GetRowFlag(EvaDataSet.ApplicationsRow row)
    {
        return GetFlag(StringTable.Get(50287), StringTable.Get(50207), row.AppGuid.ToString());
    }

    public static void SetRowReference(string name, EvaDataSet.ApplicationsRow row)
    {
        // One child per name, such as a file extension, whose payload is the AppGuid text of the
        // bound application.
        ContainerNode group = Program.Controller.Profile.AddItem2(StringTable.Get(50191));
        BinaryPayloadElement element = group.AddGroup(name);
        element.Payload = row.AppGuid.ToString();
    }

    public static void RemoveRowReference(string name)
    {
        ContainerNode group = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50191), new List<Type>() { typeof(ContainerNode) });
        if (group == null) return;

        group.DeleteItem(name);
    }

    /// <summary>
    /// Empties the group, or creates it, before writing, so references whose association was
    /// removed or unbound don't survive. Association rows whose ApplicationsRow is null get no
    /// entry.
    /// </summary>
    public static void ApplyRowReferences()
    {
        ContainerNode group = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50191), new List<Type>() { typeof(ContainerNode) });
        if (group != null)
        {
            group.DeleteAllItems();
        }
        else
        {
            group = Program.Controller.Profile.AddItem2(StringTable.Get(50191));
        }

        for (int i = 0; i < Program.Controller.DataSet.FileAssociations.Rows.Count; i++)
        {
            EvaDataSet.AssociationRow row = (EvaDataSet.AssociationRow)Program.Controller.DataSet.FileAssociations.Rows[i];
            if (row.ApplicationsRow != null)
            {
                SetRowReference(row.Extension, row.ApplicationsRow);
            }
        }
    }

    public static void ResolveRowReferences()
    {
        ContainerNode group = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50191), new List<Type>() { typeof(ContainerNode) });
        if (group == null) return;

        EvaDataSet.FileAssociationsDataTable associations = Program.Controller.DataSet.FileAssociations;
        EvaDataSet.ApplicationsDataTable applications = Program.Controller.DataSet.Applications;

        for (int i = 0; i < group.ChildCount; i++)
        {
            // The cast requires every child of this group to be a BinaryPayloadElement.
            BinaryPayloadElement element = (BinaryPayloadElement)group.ChildList[i];
            if (String.IsNullOrEmpty(element.Name)) continue;

            // A single quote in the name is doubled so the DataTable.Select literal stays intact.
            // For example, a'b becomes a''b.
            DataRow[] existing = associations.Select(associations.ExtensionColumn.ColumnName + StringTable.Get(37024) + element.Name.Replace("'", "''") + StringTable.Get(37031));
            // An association that already exists in the dataset wins, and the stored reference is
            // ignored.
            if (existing != null && existing.Length > 0) continue;

            // The row is added before the payload is checked, so an empty payload still leaves an
            // association row with no application.
            EvaDataSet.AssociationRow association = associations.AddAssociationRow(element.Name, null);

            string content = element.ContentText();
            if (String.IsNullOrEmpty(content)) continue;

            DataRow[] rows = applications.Select(applications.AppGuidColumn.ColumnName + StringTable.Get(37024) + content.Replace("'", "''") + StringTable.Get(37031));
            if (rows != null && rows.Length > 0)
            {
                // Binds the first application whose AppGuid matches. If none matches, the
                // association stays unbound.
                association.ApplicationsRow = (EvaDataSet.ApplicationsRow)rows[0];
            }
        }
    }

    public static void BindNamedReferences()
    {
        ContainerNode group = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50191), new List<Type>() { typeof(ContainerNode) });
        if (group == null) return;

        for (int i = 0; i < group.ChildCount; i++)
        {
            BinaryPayloadElement element = (BinaryPayloadElement)group.ChildList[i];
            if (String.IsNullOrEmpty(element.Name)) continue;

            string content = element.ContentText();
            if (String.IsNullOrEmpty(content)) continue;

            // The loop does not break, and content keeps the original name. If several enabled
            // rows share the lookup name, the last one in table order sets the payload.
            foreach (EvaDataSet.ApplicationsRow row in Program.Controller.DataSet.Applications.Rows)
            {
                if (row.Enabled && String.Equals(row.LookupName, content, StringComparison.OrdinalIgnoreCase))
                {
                    element.Payload = row.AppGuid.ToString();
                }
            }
        }
    }
}
