/*
 * Builds and maintains the application table in Program.Controller.DataSet.Applications from the
 * project's file tree. RefreshApplications walks the tree from FileSystemStore.Root twice.
 * ImportShortcuts turns shortcut files into rows that point at their resolved targets, and
 * ImportFileNodes turns matching files into rows directly. Both skip flagged nodes and rows that
 * FindExistingRow reports as duplicates, and give each new row a unique name and a fresh Guid.
 * UpdateRowPaths then fills each row's resolved and full paths, ExtractAllIcons reads icons from
 * those full paths, and finally every node is flagged so a later refresh only imports nodes that
 * are not yet flagged.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

using JalroRio;

internal class ApplicationScanner
{
    /// <summary>
    /// Thrown by GenerateUniqueName when the proposed name is null or empty.
    /// </summary>
    public class EmptyNameException : Exception
    {
        public EmptyNameException()
            : base()
        { }
    }

    public ApplicationScanner()
    {
        // The scanner holds no fields and Reset has an empty body, so this call changes nothing.
        Reset();
    }
    public void Reset()
    {
    }
    /// <summary>
    /// Yields a new name for application entries. 
    /// In case of conflicting names a new name 
    /// will be returned with an incrementing index attached to the end in parentheses. 
    /// </summary>
    /// <param name="p_proposedName">Proposed name. 
    /// This name will be used to create a new name. It can not be null and must be provided.</param>
    /// <param name="xThisEntry">
    /// The row object of the possible new entry, so that the check for existing names does not report the name on this object.
    /// </param>
    /// <returns>A new name that is unique in regards to the name column of the application table</returns>
    public string GenerateUniqueName(string p_proposedName, EvaDataSet.ApplicationsRow xThisEntry)
    {
        // A null or empty name cannot be made unique, so it is rejected before any table lookup.
        if (String.IsNullOrEmpty(p_proposedName)) { throw new EmptyNameException(); }
        // The suffix from StringTable.GetString(37039) is appended unless the name already ends
        // with it (ignoring case), so the first candidate searched for always carries that suffix.
        if (!p_proposedName.EndsWith(
            StringTable.GetString(37039), StringComparison.InvariantCultureIgnoreCase))
        {
            p_proposedName = p_proposedName + StringTable.GetString(37039);
        }
        // Each pass looks up the current candidate in the table. The loop ends when no row has
        // that name or when xThisEntry is among the matches; otherwise a numbered candidate is
        // built and checked on the next pass.
        while (true)
        {
            // The filter is the name column followed by strings 37024 and 37031 around the
            // candidate. Single quotes are doubled so that a quote inside a name does not end the
            // literal in the DataTable.Select expression.
            EvaDataSet.ApplicationsRow[] xFoundEntries =
                (EvaDataSet.ApplicationsRow[])Program.Controller.DataSet.Applications.Select(
                Program.Controller.DataSet.Applications.NameColumn.ColumnName + 
                StringTable.GetString(37024) + 
                p_proposedName.Replace("'", "''") + StringTable.GetString(37031));

            if (xFoundEntries == null || xFoundEntries.Length == 0) { break; }

            // A row being renamed must not conflict with itself. If it is among the hits, the
            // current candidate is kept even when other rows also match.
            if (xThisEntry != null)
            {
                bool xSelfFound = false;
                for (int i = 0; i < xFoundEntries.Length; i++)
                {
                    if (xFoundEntries[i] == xThisEntry)
                    {
                        xSelfFound = true;
                        break;
                    }
                }
                if (xSelfFound)
                {
                    break;
                }
            }
            // The numbered candidate is built from the name as Path.GetFileNameWithoutExtension
            // returns it, so any text after the last dot is not part of the base.
            string xNoDotName = Path.GetFileNameWithoutExtension(p_proposedName);
            int xIndexBNStart = xNoDotName.LastIndexOf(StringTable.GetString(37029));
            int xIndexBNEnd = xNoDotName.LastIndexOf(StringTable.GetString(36955));
            int xIndex = 0;
            // An existing index is recognised only when the last opening marker (string 37029)
            // comes before the last closing marker (string 36955) in the base. For example, with
            // the opening marker at position 6 and the closing marker at 8, the single character
            // at 7 is read; if it is 2, the base is cut to its first 6 characters and the next
            // candidate carries 3.
            if (xIndexBNStart >= 0 && xIndexBNEnd >= 0 && xIndexBNStart < xIndexBNEnd && xIndexBNEnd - xIndexBNStart > 0)
            {
                string xIndexString;
                // If the text between the markers is not a number, Convert.ToInt32 throws. The
                // catch then leaves xIndex at 0 and the base uncut, so the old markers stay in the
                // name and numbering starts again at 1.
                try
                {
                    xIndexString =
                        xNoDotName.Substring(xIndexBNStart + 1, xIndexBNEnd - xIndexBNStart - 1);
                    xIndex = Convert.ToInt32(xIndexString);
                    xNoDotName = xNoDotName.Substring(0, xIndexBNStart);
                }
                catch (Exception) { }
            }
            // The next candidate is the base, the opening marker, the index plus one and string
            // 36953. The loop checks this new name, so repeated collisions count upward 1, 2, 3.
            p_proposedName =
                xNoDotName + StringTable.GetString(37029) +
                (++xIndex).ToString() + StringTable.GetString(36953);
        }
        return p_proposedName;
    }
    /// <summary>
    /// Recursively adds a row for each unflagged SizedNode whose name ends with the suffix of
    /// string 37039; other node types are only descended into.
    /// </summary>
    public void ImportFileNodes(FileSystemEntry xNode, EvaDataSet.ApplicationsDataTable xDataTable, 
        string xBaseDir)
    {
        Type xNodeType = xNode.GetType();
        Type xSpecialNode = typeof(SizedNode);

        // The check is on the exact runtime type, so a subclass of SizedNode is recursed into
        // rather than imported.
        if (xNodeType == xSpecialNode)
        {
            if (String.IsNullOrEmpty(xNode.Name)) { return; }
            if (((SizedNode)xNode).IsFlagged) { return; }
            if (!xNode.Name.EndsWith(
                StringTable.GetString(37039), StringComparison.OrdinalIgnoreCase)) { return; }

            EvaDataSet.ApplicationsRow xAppsRow = xDataTable.NewApplicationsRow();
            xAppsRow.name = xNode.Name;
            // path and workDir are both derived from the node's position by FormatPath; only the
            // third flag differs between them.
            xAppsRow.path = xNode.FormatPath(false, false, false);
            xAppsRow.workDir = xNode.FormatPath(false, false, true);
            xAppsRow.file = xNode.Name;
            xAppsRow.node = xNode;

            // No working directory is passed, so duplicates are judged by path (and by args when
            // non-empty) whatever working path the existing rows have.
            EvaDataSet.ApplicationsRow xFoundOldRow =
                FindExistingRow(xDataTable, xAppsRow.name, xAppsRow.path, xAppsRow.args, null);

            if (xFoundOldRow != null) { return; }

            // null is passed as the row to exclude because the new row is only added to the table
            // after naming.
            xAppsRow.name = Program.Controller.ToolsCatalog.GenerateUniqueName(xAppsRow.name, null);
            xAppsRow.uniqueId = Guid.NewGuid();
            xDataTable.AddRow(xAppsRow);
            return;
        }

        // Nodes other than SizedNode are descended into in child order.
        for (int i = 0; i < xNode.ChildCount; i++)
        {
            ImportFileNodes((FileSystemEntry)xNode.ChildList[i], xDataTable, xBaseDir);
        }
    }

    /// <summary>
    /// Releases the icon handles obtained in ExtractIcons once they have been copied into bitmaps.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    private static extern bool DestroyIcon(IntPtr hIcon);

    /// <summary>
    /// Fills the row's large and small images from the first icon of the file at fullPath, so
    /// UpdateRowPaths must have set fullPath first.
    /// </summary>
    public static void ExtractIcons(EvaDataSet.ApplicationsRow xAR)
    {
        // Exception handler to prevent failure of whole application if one entry icons cause an exception
        try
        {
            IntPtr[] lIcon = { IntPtr.Zero };
            IntPtr[] sIcon = { IntPtr.Zero };
            Int32 iValue;

            // Only icon index 0 is requested, one large and one small. A result of zero or less
            // gives the row blank 32x32 and 16x16 bitmaps instead.
            if ((iValue = NativeFileApi.ExtractIconsFromFile(xAR.fullPath, 0, lIcon, sIcon, 1)) > 0)
            {
                if (lIcon[0] != IntPtr.Zero)
                {
                    // Icon.FromHandle does not take ownership of the handle. The bitmap copy is
                    // therefore made inside the using block, and the handle is destroyed
                    // separately afterwards.
                    using (Icon xIcon = System.Drawing.Icon.FromHandle(lIcon[0]))
                    {
                        xAR.icon = xIcon.ToBitmap();
                    }
                    DestroyIcon(lIcon[0]);
                }
                if (sIcon[0] != IntPtr.Zero)
                {
                    using (Icon xIcon = System.Drawing.Icon.FromHandle(sIcon[0]))
                    {
                        xAR.iconSmall = xIcon.ToBitmap();
                    }
                    DestroyIcon(sIcon[0]);
                }
            }
            else
            {
                xAR.iconSmall = new Bitmap(16, 16);
                xAR.icon = new Bitmap(32, 32);
            }
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Special rows are skipped. Each other row is handled on its own; a row whose extraction fails
    /// keeps the icons it already had.
    /// </summary>
    public static void ExtractAllIcons()
    {
        foreach (EvaDataSet.ApplicationsRow xAR in Program.Controller.DataSet.Applications.Rows)
        {
            if (xAR.isSpecial) { continue; }
            ExtractIcons(xAR);
        }
    }

    /// <summary>
    /// Recursively turns shortcut files in the tree into application rows that point at the
    /// shortcut's target. Each shortcut is opened through the Windows Script Host COM object at
    /// xBaseDir combined with the node's path, so that folder must hold the files on disk.
    /// </summary>
    private void ImportShortcuts(FileSystemEntry xNode, 
        EvaDataSet.ApplicationsDataTable xDataTable, string xBaseDir)
    {
        Type xNodeType = xNode.GetType();
        Type xSpecialNode = typeof(SizedNode);

        if (xNodeType == xSpecialNode)
        {
            if (String.IsNullOrEmpty(xNode.Name)) { return; }
            if (((SizedNode)xNode).IsFlagged) { return; }
            // Any failure while reading a shortcut, such as a COM error, is swallowed, and that
            // node simply adds no row.
            try
            {
                if (xNode.Name.EndsWith(
                    StringTable.GetString(36947), StringComparison.OrdinalIgnoreCase))
                {
                    // Only nodes whose names end with string 36947 (ignoring case) are treated as
                    // shortcuts.
                    string xEntryPointPath = Path.Combine(xBaseDir, xNode.FormatPath(false, false, false));
                    IWshRuntimeLibrary.WshShell xWShell = new IWshRuntimeLibrary.WshShellClass();
                    IWshRuntimeLibrary.IWshShortcut xWLink =
                        (IWshRuntimeLibrary.IWshShortcut)xWShell.CreateShortcut(xEntryPointPath);

                    EvaDataSet.ApplicationsRow xAppsRow = xDataTable.NewApplicationsRow();

                    // The name is the node name without its last four characters, followed by the
                    // suffix of string 37039, the same suffix GenerateUniqueName enforces.
                    xAppsRow.name = xNode.Name.Substring(0, xNode.Name.Length - 4) + 
                        StringTable.GetString(37039);

                    String xTargetPath = xWLink.TargetPath;
                    // The target path stored in the shortcut is passed by reference to
                    // TryResolvePath on the root, which may rewrite it. file and workDir are then
                    // split from the result.
                    Program.AppRuntime.FileSystemStore.Root.TryResolvePath(ref xTargetPath);
                    xAppsRow.path = xTargetPath;
                    xAppsRow.file = Path.GetFileName(xTargetPath);
                    xAppsRow.workDir = Path.GetDirectoryName(xTargetPath);

                    // An empty working directory is stored unchanged; only a non-empty one is
                    // resolved.
                    String xAppWorkPath = xWLink.WorkingDirectory;
                    if (!String.IsNullOrEmpty(xAppWorkPath))
                    {
                        Program.AppRuntime.FileSystemStore.Root.TryResolvePath(ref xAppWorkPath);
                    }
                    xAppsRow.workingPath = xAppWorkPath;

                    // These are blank placeholders; RefreshApplications fills in real icons later
                    // through ExtractAllIcons.
                    xAppsRow.iconSmall = new Bitmap(16, 16);
                    xAppsRow.icon = new Bitmap(32, 32);

                    xAppsRow.args = xWLink.Arguments;

                    xAppsRow.enabled = true;
                    xAppsRow.isSpecial = false;

                    // Unlike ImportFileNodes, the working path also takes part in the duplicate
                    // check, so the same target with a different working directory becomes a
                    // separate row.
                    EvaDataSet.ApplicationsRow xFoundOldRow =
                        FindExistingRow(xDataTable, xAppsRow.name, xAppsRow.path, xAppsRow.args, xAppsRow.workingPath);

                    if (xFoundOldRow != null) { return; }

                    xAppsRow.name = Program.Controller.ToolsCatalog.GenerateUniqueName(xAppsRow.name, null);
                    xAppsRow.uniqueId = Guid.NewGuid();
                    xDataTable.AddRow(xAppsRow);
                }
            }
            catch (Exception) { }
            return;
        }

        // A PathNode whose name equals string 36948 (ignoring case) is not descended into, so
        // shortcuts below it are not imported.
        if (xNode.GetType() == typeof(PathNode) && 
            String.Equals(xNode.Name, StringTable.GetString(36948), StringComparison.InvariantCultureIgnoreCase))
        {
            return;
        }

        for (int i = 0; i < xNode.ChildCount; i++)
        {
            ImportShortcuts((FileSystemEntry)xNode.ChildList[i], xDataTable, xBaseDir);
        }
    }

    /// <summary>
    /// The order matters: shortcuts are imported before plain files, row paths are resolved before
    /// icons are read from fullPath, and flagging the whole tree last makes later refreshes skip
    /// every node seen here. With p_SkipShortcuts true, only file nodes are imported.
    /// </summary>
    public void RefreshApplications(bool p_SkipShortcuts)
    {
        if (!p_SkipShortcuts)
        {
            this.ImportShortcuts(Program.AppRuntime.FileSystemStore.Root, Program.Controller.DataSet.Applications,
                Program.Controller.Configuration.Project.BuildFolder);
        }
        this.ImportFileNodes(Program.AppRuntime.FileSystemStore.Root, Program.Controller.DataSet.Applications,
            Program.Controller.Configuration.Project.BuildFolder);
        UpdateRowPaths();
        ExtractAllIcons();
        Program.AppRuntime.FileSystemStore.Root.SetFlagRecursive(true);
    }
    /// <summary>
    /// Checks if a new application entry point would be added to the application table as a duplicate. 
    /// In this case the found duplicated row will be returned. 
    /// Otherwise if no conflicting row in the table was found, the return value will be null.
    /// </summary>
    /// <param name="p_NewName">Proposed name of the new entry node.</param>
    /// <param name="p_NewPath">Proposed file path of the new entry node. Only checked if not null or empty.</param>
    /// <param name="p_NewArguments">Proposed arguments of the new entry node. Only checked if not null or empty.</param>
    /// <param name="p_NewWorkingDir">Proposed working directory of the new entry node. Only checked if not null or empty.</param>
    /// <returns>The found row object of an equal entry point, or null.</returns>
    public static EvaDataSet.ApplicationsRow FindExistingRow(
        EvaDataSet.ApplicationsDataTable p_Table, string p_NewName, 
        string p_NewPath, string p_NewArguments, string p_NewWorkingDir)
    {
        // A row matches when every non-empty criterion equals the row's value (ignoring case);
        // empty criteria match anything. Special rows never match. With all three criteria empty,
        // the first non-special row is returned.
        foreach (EvaDataSet.ApplicationsRow xLoopRow in p_Table.Rows)
        {
            if (xLoopRow.isSpecial) { continue; }
            if (!String.IsNullOrEmpty(p_NewPath))
            {
                if (!String.Equals(xLoopRow.path, p_NewPath, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
            }
            if (!String.IsNullOrEmpty(p_NewArguments))
            {
                if (!String.Equals(xLoopRow.args, p_NewArguments, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
            }
            if (!String.IsNullOrEmpty(p_NewWorkingDir))
            {
                if (!String.Equals(xLoopRow.workingPath, p_NewWorkingDir, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
            }
            return xLoopRow;
        }
        return null;
    }

    /// <summary>
    /// Updates the resolved paths of the application table rows.
    /// </summary>
    public static void UpdateRowPaths()
    {
        // For each non-special row, pathS and workingPathS receive TryResolvePath's results for
        // the stored path and working path. fullPath joins the project build folder with the
        // unresolved path.
        foreach (EvaDataSet.ApplicationsRow xRow in Program.Controller.DataSet.Applications.Rows)
        {
            if (xRow.isSpecial) { continue; }
            string xNameS = xRow.path;
            FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xNameS);
            xRow.pathS = xNameS;
            string xNameW = xRow.workingPath;
            FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xNameW);
            xRow.workingPathS = xNameW;
            xRow.fullPath = Path.Combine(Program.Controller.Configuration.Project.BuildFolder, xRow.path);
        }
    }
}
