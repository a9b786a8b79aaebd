/*
 * Keeps named string values in the profile under one root. The root holds one group per
 * application, named by AppGuid text, plus one global group, and the values are mirrored into the
 * dataset's EnvironmentVariables table. SyncRowSettings rebuilds the profile from the table, and
 * ReloadDataRows rebuilds the table from the profile. Between them, IsRowUnique keeps a name to
 * one row per application. LoadSettingsFrom imports registry values into the global group and then
 * reloads the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using JalroRio;

internal class SettingsStore
{
    public SettingsStore()
    {
    }

    /// <summary>
    /// Doubles single quotes for use inside a DataTable.Select literal. Null stays null, which adds
    /// nothing when appended or concatenated.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        return (value == null) ? null : value.Replace("'", "''");
    }

    private static void SetValue(string groupName, string name, string value)
    {
        // An empty group or name is silently ignored, so nothing is created.
        if (String.IsNullOrEmpty(groupName)) return;
        if (String.IsNullOrEmpty(name)) return;

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(StringTable.Get(50960), "", typeof(ContainerNode));
        if (root == null)
        {
            root = Program.Controller.Profile.AddItem2(StringTable.Get(50960));
        }

        ContainerNode group = (ContainerNode)root.FindItem(groupName, new List<Type>() { typeof(ContainerNode) });
        if (group == null)
        {
            group = root.AddItem2(groupName);
        }

        BinaryPayloadElement element = group.AddGroup(name);
        element.Payload = value;
    }

    public static void SetGlobalValue(string name, string value)
    {
        SetValue(StringTable.Get(50949), name, value);
    }

    public static void SetRowValue(EvaDataSet.ApplicationsRow row, string name, string value)
    {
        // A null row falls back to the global group.
        if (row == null)
        {
            SetGlobalValue(name, value);
            return;
        }
        SetValue(row.AppGuid.ToString(), name, value);
    }

    private static void RemoveValue(string groupName, string name)
    {
        if (String.IsNullOrEmpty(groupName)) return;
        if (String.IsNullOrEmpty(name)) return;

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(StringTable.Get(50960), "", typeof(ContainerNode));
        if (root == null) return;

        ContainerNode group = (ContainerNode)root.FindItem(groupName, new List<Type>() { typeof(ContainerNode) });
        if (group == null) return;

        group.DeleteItem(name);
    }

    public static void RemoveGlobalValue(string name)
    {
        RemoveValue(StringTable.Get(50949), name);
    }

    public static void RemoveRowValue(EvaDataSet.ApplicationsRow row, string name)
    {
        // Unlike SetRowValue, a null row does nothing here, so it never removes a global value.
        if (row == null) return;
        RemoveValue(row.AppGuid.ToString(), name);
    }

    private static void RemoveGroup(string groupName)
    {
        if (String.IsNullOrEmpty(groupName)) return;

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(StringTable.Get(50960), "", typeof(ContainerNode));
        if (root == null) return;

        // Deletes the whole group with all its values.
        root.DeleteItem(groupName);
    }

    private static void RemoveRowGroup(EvaDataSet.ApplicationsRow row)
    {
        if (row == null) return;
        RemoveGroup(row.AppGuid.ToString());
    }

    private static void RemoveGlobalGroup()
    {
        RemoveGroup(StringTable.Get(50949));
    }

    private static Dictionary<string, string> GetValues(string groupName)
    {
        Dictionary<string, string> values = new Dictionary<string, string>();

        if (String.IsNullOrEmpty(groupName)) return values;

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindByPath(StringTable.Get(50960), "", typeof(ContainerNode));
        if (root == null) return values;

        ContainerNode group = (ContainerNode)root.FindItem(groupName, new List<Type>() { typeof(ContainerNode) });
        if (group == null) return values;

        for (int i = 0; i < group.ChildCount; i++)
        {
            // Dictionary.Add throws if two children have the same name, and the cast requires each
            // child to be a BinaryPayloadElement.
            BinaryPayloadElement item = (BinaryPayloadElement)group[i];
            values.Add(item.Name, item.ContentText());
        }

        return values;
    }

    private static Dictionary<string, string> GetGlobalValues()
    {
        return GetValues(StringTable.Get(50949));
    }

    /// <summary>
    /// Row values take precedence over global ones. For example, global {A=1, B=2} and row {B=3}
    /// give {B=3, A=1}.
    /// </summary>
    private static Dictionary<string, string> GetMergedValues(string groupName)
    {
        Dictionary<string, string> globalValues = GetGlobalValues();
        Dictionary<string, string> values = GetValues(groupName);

        foreach (KeyValuePair<string, string> pair in globalValues)
        {
            if (!(values.ContainsKey(pair.Key)))
            {
                values.Add(pair.Key, pair.Value);
            }
        }

        return values;
    }

    public static void ReloadDataRows()
    {
        // The table is cleared first so a reload doesn't duplicate rows.
        Program.Controller.DataSet.EnvironmentVariables.Rows.Clear();

        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50960), new List<Type>() { typeof(ContainerNode) });
        if (root == null) return;

        for (int i = 0; i < root.ChildCount; i++)
        {
            ContainerNode group = (ContainerNode)root.ChildList[i];
            if (String.IsNullOrEmpty(group.Name)) continue;

            EvaDataSet.ApplicationsRow row = null;
            // The global group is matched case-insensitively and maps to a null application row.
            // Any other group must match an application's AppGuid, or the whole group is skipped.
            if (!String.Equals(group.Name, StringTable.Get(50949), StringComparison.OrdinalIgnoreCase))
            {
                EvaDataSet.ApplicationsDataTable applications = Program.Controller.DataSet.Applications;
                DataRow[] rows = applications.Select(applications.AppGuidColumn.ColumnName + StringTable.Get(37024) + EscapeFilterValue(group.Name) + StringTable.Get(37031));
                if (rows == null || rows.Length == 0) continue;
                row = (EvaDataSet.ApplicationsRow)rows[0];
            }

            for (int j = 0; j < group.ChildCount; j++)
            {
                BinaryPayloadElement item = (BinaryPayloadElement)group.ChildList[j];
                if (!String.IsNullOrEmpty(item.Name))
                {
                    string name = item.Name;
                    string value = item.ContentText();
                    // Only the first value with a given name for each application is added, and
                    // later duplicates are dropped.
                    if (IsRowUnique(row, name, null))
                    {
                        Program.Controller.DataSet.EnvironmentVariables.AddEnvironmentVariablesRow(name, value, row);
                    }
                }
            }
        }
    }

    public static void SyncRowSettings()
    {
        ContainerNode root = (ContainerNode)Program.Controller.Profile.FindItem(StringTable.Get(50960), new List<Type>() { typeof(ContainerNode) });
        if (root != null)
        {
            // The profile side is rebuilt entirely from the table, so values deleted from the
            // table disappear here too.
            root.DeleteAllItems();
        }
        else
        {
            root = Program.Controller.Profile.AddItem2(StringTable.Get(50960));
        }

        for (int i = 0; i < Program.Controller.DataSet.EnvironmentVariables.Rows.Count; i++)
        {
            EvaDataSet.EnvironmentVariablesRow row = (EvaDataSet.EnvironmentVariablesRow)Program.Controller.DataSet.EnvironmentVariables.Rows[i];
            // Rows with no application go to the global group through SetRowValue. Rows with an
            // empty name are dropped by SetValue.
            SetRowValue(row.ApplicationsRow, row.VariableName, row.VariableValue);
        }
    }

    /// <summary>
    /// Builds a Select filter from three parts: a clause on VariableNameColumn with the escaped
    /// name, a clause on ApplicationIdColumn, and, when excluded is given, a further clause on
    /// IdColumn built from excluded.Id. The ApplicationIdColumn clause takes a fixed suffix when
    /// application is null and compares to application.Id otherwise. It returns true when no row
    /// matches.
    /// </summary>
    public static bool IsRowUnique(EvaDataSet.ApplicationsRow application, string name, EvaDataSet.EnvironmentVariablesRow excluded)
    {
        EvaDataSet.EnvironmentVariablesDataTable table = Program.Controller.DataSet.EnvironmentVariables;

        StringBuilder filter = new StringBuilder();
        filter.Append(table.VariableNameColumn.ColumnName);
        filter.Append(StringTable.Get(37024));
        filter.Append(EscapeFilterValue(name));
        filter.Append(StringTable.Get(37031));
        filter.Append(StringTable.Get(51004));
        filter.Append(table.ApplicationIdColumn.ColumnName);
        if (application == null)
        {
            filter.Append(StringTable.Get(53365));
        }
        else
        {
            filter.Append(StringTable.Get(53346));
            // This compares application.Id, not AppGuid, with the table's ApplicationIdColumn.
            filter.Append(application.Id.ToString());
        }
        if (excluded != null)
        {
            filter.Append(StringTable.Get(50998));
            filter.Append(table.IdColumn.ColumnName);
            filter.Append(StringTable.Get(53346));
            filter.Append(excluded.Id.ToString());
        }

        DataRow[] rows = table.Select(filter.ToString());
        if (rows != null)
        {
            return rows.Length == 0;
        }
        return true;
    }

    public static void LoadSettingsFrom(RegistryDocument document)
    {
        string[] keyPaths = new string[3] { StringTable.Get(50988), StringTable.Get(50382), StringTable.Get(50401) };

        foreach (string keyPath in keyPaths)
        {
            RegistryKeyItem key = (RegistryKeyItem)document.FindByRelativePath(keyPath, "", typeof(RegistryKeyItem));
            if (key == null) continue;

            for (int i = 0; i < key.ChildCount; i++)
            {
                // The exact runtime type must match, so nested keys and subclasses of
                // RegistryValueElement are skipped.
                if (key.ChildList[i].GetType() == typeof(RegistryValueElement))
                {
                    RegistryValueElement value = (RegistryValueElement)key.ChildList[i];
                    SetGlobalValue(value.Name, value.FormatValue(false));
                }
            }
        }

        // Reloading clears the table, so any table edits not yet written back by SyncRowSettings
        // are replaced by the profile's contents.
        ReloadDataRows();
    }
}
