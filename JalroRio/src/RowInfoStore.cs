/*
 * Keeps two strings per application row in three parallel top-level groups. Each group holds one
 * container per row, named by the row's AppGuid text, and that container holds two payload
 * elements with fixed names. The Primary, Secondary and Tertiary wrappers differ only in the group
 * name they pass. Set creates any missing level. Remove deletes the row's whole container.
 * ResolveInfoNames renames containers named after an application's lookup name to that
 * application's GUID.
 */
using System;
using System.Collections.Generic;
using JalroRio;

internal class RowInfoStore
{
    public RowInfoStore()
    {
    }

    private static bool TryGetInfo(EvaDataSet.ApplicationsRow row, string groupName, out string first, out string second)
    {
        // The outputs are cleared first, so callers get empty strings, not null, when false is
        // returned.
        first = String.Empty;
        second = String.Empty;

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(groupName, "", typeof(ContainerNode));
        if (root == null)
        {
            return false;
        }

        ContainerNode group = (ContainerNode)root.FindItem(row.AppGuid.ToString(), new List<Type>() { typeof(ContainerNode) });
        if (group == null)
        {
            return false;
        }

        BinaryPayloadElement firstElement = (BinaryPayloadElement)group.FindItem(StringTable.Get(50224), new List<Type>() { typeof(BinaryPayloadElement) });
        if (firstElement != null)
        {
            first = firstElement.ContentText();
        }

        BinaryPayloadElement secondElement = (BinaryPayloadElement)group.FindItem(StringTable.Get(50217), new List<Type>() { typeof(BinaryPayloadElement) });
        if (secondElement != null)
        {
            second = secondElement.ContentText();
        }

        // Returns true once the row's container exists, even if either element is absent. A
        // missing element leaves its output empty.
        return true;
    }

    public static bool TryGetPrimaryInfo(EvaDataSet.ApplicationsRow row, out string first, out string second)
    {
        return TryGetInfo(row, StringTable.Get(50214), out first, out second);
    }

    public static bool TryGetSecondaryInfo(EvaDataSet.ApplicationsRow row, out string first, out string second)
    {
        return TryGetInfo(row, StringTable.Get(50647), out first, out second);
    }

    public static bool TryGetTertiaryInfo(EvaDataSet.ApplicationsRow row, out string first, out string second)
    {
        return TryGetInfo(row, StringTable.Get(50624), out first, out second);
    }

    private static void SetInfo(EvaDataSet.ApplicationsRow row, string groupName, string first, string second)
    {
        // A missing root or row container is created, so Set can be the first call for a row.
        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(groupName, "", typeof(ContainerNode));
        if (root == null)
        {
            root = Program.Controller.Profile.AddItem2(groupName);
        }

        ContainerNode group = (ContainerNode)root.FindItem(row.AppGuid.ToString(), new List<Type>() { typeof(ContainerNode) });
        if (group == null)
        {
            group = root.AddItem2(row.AppGuid.ToString());
        }

        // Both elements are written on every call, so passing an empty or null value replaces the
        // stored one.
        BinaryPayloadElement firstElement = group.AddGroup(StringTable.Get(50224));
        firstElement.Payload = first;
        BinaryPayloadElement secondElement = group.AddGroup(StringTable.Get(50217));
        secondElement.Payload = second;
    }

    public static void SetPrimaryInfo(EvaDataSet.ApplicationsRow row, string first, string second)
    {
        SetInfo(row, StringTable.Get(50214), first, second);
    }

    public static void SetSecondaryInfo(EvaDataSet.ApplicationsRow row, string first, string second)
    {
        SetInfo(row, StringTable.Get(50647), first, second);
    }

    public static void SetTertiaryInfo(EvaDataSet.ApplicationsRow row, string first, string second)
    {
        SetInfo(row, StringTable.Get(50624), first, second);
    }

    private static void RemoveInfo(EvaDataSet.ApplicationsRow row, string groupName)
    {
        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(groupName, "", typeof(ContainerNode));
        if (root == null) return;

        // Removes the whole per-row container, including both elements.
        root.DeleteItem(row.AppGuid.ToString(), new List<Type>() { typeof(ContainerNode) });
    }

    public static void RemovePrimaryInfo(EvaDataSet.ApplicationsRow row)
    {
        RemoveInfo(row, StringTable.Get(50214));
    }

    public static void RemoveSecondaryInfo(EvaDataSet.ApplicationsRow row)
    {
        RemoveInfo(row, StringTable.Get(50647));
    }

    public static void RemoveTertiaryInfo(EvaDataSet.ApplicationsRow row)
    {
        RemoveInfo(row, StringTable.Get(50624));
    }

    public static void ResolveInfoNames()
    {
        string[] groupNames = new string[3] { StringTable.Get(50214), StringTable.Get(50647), StringTable.Get(50624) };

        foreach (string groupName in groupNames)
        {
            ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(groupName, "", typeof(ContainerNode));
            if (root == null)
                continue;

            for (int i = 0; i < root.ChildCount; i++)
            {
                // The cast requires every child of the root to be a ContainerNode.
                ContainerNode group = (ContainerNode)root.ChildList[i];
                if (!String.IsNullOrEmpty(group.Name))
                {
                    foreach (EvaDataSet.ApplicationsRow row in Program.Controller.DataSet.Applications.Rows)
                    {
                        if (row.Enabled && String.Equals(row.LookupName, group.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            // group.Name changes here, so later rows are compared against the new
                            // GUID text. In practice the first matching enabled row wins, and
                            // later ones stop matching.
                            group.Name = row.AppGuid.ToString();
                        }
                    }
                }
            }
        }
    }
}
