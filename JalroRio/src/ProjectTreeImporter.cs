using System;
using System.Text;
using System.Windows.Forms;
using System.Data;

class ProjectTreeImporter {
    public ProjectTreeImporter() {
    }

    /// <summary>
    /// Imports the file extension keys found in the registry into the file associations table
    /// </summary>
    public static void ImportTreeNodes() {
        // Finds the registry key whose children are imported; when it is absent nothing is
        // imported.
        RegistryContainer root = Program.Controller.ReportPrinter.Merged.FindByRelativePath(StringTable.GetString(37301), "", typeof(RegistryKeyItem));
        //Wenn kein root element vorhanden ist dann tue nichts
        if (root == null) {
            return;
        }
        for (int i = 0; i < root.ChildCount; i++) {
            RegistryContainer item = (RegistryContainer)root.ChildList[i];

            // Only children whose names begin with a dot are taken as file extensions.
            if (item.Name.Length > 0 && item.Name[0] == '.') {
                // Single quotes are doubled for the DataTable filter, so an extension already in
                // the table is skipped and no duplicate row is added.
                DataRow[] existing = Program.Controller.DataSet.FileAssociations.Select(Program.Controller.DataSet.FileAssociations.ExtensionColumn.ColumnName + @" = '" + item.Name.Replace("'", "''") + "'");
                if (existing != null && existing.Length > 0) {
                    continue;
                }

                JalroRio.EvaDataSet.AssociationRow ptr = Program.Controller.DataSet.FileAssociations.NewAssociationRow();
                ptr.Extension = item.Name;

                Program.Controller.DataSet.FileAssociations.Rows.Add(ptr);
            }
        }
    }
}
