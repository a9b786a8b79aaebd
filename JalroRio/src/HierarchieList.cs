/*
 * Builds a virtual file-system tree whose root, ShellFolderRoot, maps labeled known folders to
 * FolderPaths redirect entries. Each label is resolved either through the shell32 special-folder
 * call or by expanding an environment-variable string. Below the root sit PathNode, GroupNode and
 * RegistryRootItem entries, and under them FolderNode and SizedNode items. Each class limits its
 * child types through a static list checked by ValidAddTypes. Containers sum their children's byte
 * sizes, and paths are formatted by asking the parent first and then appending the node's name.
 * PathNode turns its name into an absolute path by looking it up in the root's redirect list, so
 * that list must be filled by RefreshEntries or ReadEntries before absolute paths are requested.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using JalroRio;
using System.Windows.Forms;
using System.Text;

/// <summary>
/// Root of the tree. It owns the redirect list and only accepts RegistryRootItem, GroupNode and
/// PathNode as direct children.
/// </summary>
class ShellFolderRoot : FileSystemEntry
{
    /// <summary>
    /// Filled once by the static constructor and read only by ValidAddTypes.
    /// </summary>
    private static List<Type> virt_file_accepted_classes;
    /// <summary>
    /// Recreated from scratch by BuildFolderList on every RefreshEntries call, so any change made
    /// to this list between refreshes is lost.
    /// </summary>
    public List<LabeledItem> entries;

    [DllImport("shell32.dll", EntryPoint = "SHGetFolderPathW", CharSet = CharSet.Unicode)]
    private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] StringBuilder pszPath);

    /// <summary>
    /// Writes the folder path for the given numeric folder code into lpszPath and returns false on
    /// failure. fCreate is passed as false, so a missing folder is not created.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetSpecialFolderPathW", CharSet = CharSet.Unicode)]
    private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

    static ShellFolderRoot()
    {
        List<Type> vt = new List<Type>();
        vt.Add(typeof(RegistryRootItem));
        vt.Add(typeof(GroupNode));
        vt.Add(typeof(PathNode));
        virt_file_accepted_classes = vt;
    }
    /// <summary>
    /// One FolderPaths per label. RefreshEntries matches entries to labels case-insensitively
    /// through GetOutputFolder(true), and PathNode.FormatPath matches them by
    /// GetOutputFolder(false).
    /// </summary>
    private List<FolderPaths> HX_Redirects;
    public List<FolderPaths> FolderEntries
    {
        get
        {
            return HX_Redirects;
        }
    }
    /// <summary>
    /// The list must exist before RefreshEntries(true) runs, because that call clears it and then
    /// appends to it.
    /// </summary>
    public ShellFolderRoot()
        : base()
    {
        HX_Redirects = new List<FolderPaths>();
        RefreshEntries(true);
    }
    /// <summary>
    /// Replace strips every occurrence of table string 37462, wherever it appears in Folder, before
    /// the lookup. A new profile is built from the project's isolation level on each call, and if
    /// no profile can be created the mode falls back to WRITECOPY.
    /// </summary>
    public IsolatedElement._IsolationMode GetIsolationMode(string Folder)
    {
        string TmpFolder = Folder.Replace(StringTable.GetString(37462), "");
        IsolationProfile profile = IsolationProfile.CreateProfile(Program.Controller.Configuration.Project.IsolationLevel);
        if (profile == null)
        {
            return IsolatedElement._IsolationMode.WRITECOPY;
        }
        return profile.GetIsolationMode(TmpFolder);
    }
    /// <summary>
    /// List.Contains compares Type objects for equality, so a subclass of an accepted type is
    /// rejected.
    /// </summary>
    public override bool ValidAddTypes(Type typ)
    {
        return virt_file_accepted_classes.Contains(typ);
    }
    /// <summary>
    /// The machine flag picks X64 or X86, and an entry is used only if its Kind bitmask shares a
    /// bit with that choice. For example, label 60203 is bound to CodeKind.ProgramFiles when the
    /// kind is X86 and to CodeKind.ProgramFilesX86 when it is X64. With clear false, existing
    /// redirects keep their cache and temp folders and only get new base folders. With clear true,
    /// the list is emptied first and every redirect is rebuilt with defaults.
    /// </summary>
    public void RefreshEntries(bool clear)
    {
        bool Lng = ApplicationController.IsMachineFlagSet();
        LabeledItem.ItemKind kind = Lng ? LabeledItem.ItemKind.X64 : LabeledItem.ItemKind.X86;
        BuildFolderList();
        if (clear) HX_Redirects.Clear();
        foreach (LabeledItem w in entries)
        {
            StringBuilder path = new StringBuilder(255);
            if ((w.Kind & kind) == 0) continue;

            // The exact type is compared, so any entry that is not exactly a CodedItem is cast to
            // ValueItem.
            if (w.GetType() == typeof(CodedItem))
            {
                // If the shell call fails, the entry is skipped entirely: no redirect is added,
                // and any existing one keeps its old base folder.
                if (!SHGetSpecialFolderPath(IntPtr.Zero, path, (int)((CodedItem)w).Code, false)) continue;
            }
            else
            {
                path.Append(Environment.ExpandEnvironmentVariables(((ValueItem)w).Value));
                if (path.Length > 0)
                {
                    // The expanded text is converted to its long form. If that conversion returns
                    // empty, for example for a path that does not exist, the expanded text is
                    // kept.
                    string nPath = NativeFileApi.GetLongPath(path.ToString());
                    if (!string.IsNullOrEmpty(nPath)) path = new StringBuilder(nPath);
                }
            }

            bool ContainsItem = false;
            // The loop does not stop at the first hit, so every redirect with a matching label
            // gets the new base folder.
            for (int y = 0; y < HX_Redirects.Count; y++)
            {
                if (string.Compare(HX_Redirects[y].GetOutputFolder(true), w.Label, true) == 0)
                {
                    HX_Redirects[y].SetBaseFolder(path.ToString());
                    ContainsItem = true;
                }
            }
            if (!ContainsItem)
            {
                FolderPaths cRedirection = new FolderPaths();
                cRedirection.SetBaseFolder(path.ToString());
                cRedirection.SetOutputFolder(w.Label);
                HX_Redirects.Add(cRedirection);
            }
        }
        if (!clear)
        {
            return;
        }
        // Only runs after a full rebuild. The cache folder defaults to the base folder, and the
        // temp folder defaults to the short form of the cache folder.
        for (int i = 0; i < HX_Redirects.Count; i++)
        {
            if (string.IsNullOrEmpty(HX_Redirects[i].GetCacheFolder(true, true)))
            {
                HX_Redirects[i].SetCacheFolder(HX_Redirects[i].GetBaseFolder(true, true));
            }
            if (string.IsNullOrEmpty(HX_Redirects[i].GetTempFolder(true, true)))
            {
                HX_Redirects[i].SetTempFolder(NativeFileApi.GetShortPath(HX_Redirects[i].GetCacheFolder(true, true)));
            }
        }
    }
    /// <summary>
    /// Redirects created by RefreshEntries are appended in this order. Labels and value strings
    /// come from the string table.
    /// </summary>
    private void BuildFolderList()
    {
        entries = new List<LabeledItem> {
 new CodedItem(StringTable.GetString(60413), CodedItem.CodeKind.AppData, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60392), CodedItem.CodeKind.LocalAppData, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60312), CodedItem.CodeKind.Profile, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60304), CodedItem.CodeKind.Cookies, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60303), CodedItem.CodeKind.DesktopDirectory, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60339), CodedItem.CodeKind.Favorites, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60332), CodedItem.CodeKind.History, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60251), CodedItem.CodeKind.InternetCache, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60233), CodedItem.CodeKind.Personal, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60280), CodedItem.CodeKind.MyMusic, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60279), CodedItem.CodeKind.MyPictures, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60257), CodedItem.CodeKind.MyVideo, LabeledItem.ItemKind.Both),
 new ValueItem(StringTable.GetString(60188), StringTable.GetString(60168), LabeledItem.ItemKind.Both),
 new ValueItem(StringTable.GetString(60222), StringTable.GetString(60209), LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(60203), CodedItem.CodeKind.ProgramFiles, LabeledItem.ItemKind.X86),
 new CodedItem(StringTable.GetString(59614), CodedItem.CodeKind.ProgramFilesCommon, LabeledItem.ItemKind.X86),
 new CodedItem(StringTable.GetString(59588), CodedItem.CodeKind.ProgramFiles, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(60203), CodedItem.CodeKind.ProgramFilesX86, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(59627), CodedItem.CodeKind.ProgramFilesCommon, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(59614), CodedItem.CodeKind.ProgramFilesCommonX86, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(59537), CodedItem.CodeKind.Programs, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59533), CodedItem.CodeKind.Recent, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59579), CodedItem.CodeKind.StartMenu, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59572), CodedItem.CodeKind.SendTo, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59554), CodedItem.CodeKind.Startup, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59481), CodedItem.CodeKind.Templates, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59466), CodedItem.CodeKind.Windows, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59456), CodedItem.CodeKind.System, LabeledItem.ItemKind.X86),
 new CodedItem(StringTable.GetString(59517), CodedItem.CodeKind.System, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(59456), CodedItem.CodeKind.SystemX86, LabeledItem.ItemKind.X64),
 new CodedItem(StringTable.GetString(59502), CodedItem.CodeKind.CommonAppData, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59420), CodedItem.CodeKind.CommonDesktopDirectory, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59394), CodedItem.CodeKind.CommonDocuments, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59446), CodedItem.CodeKind.CommonPrograms, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59429), CodedItem.CodeKind.CommonStartMenu, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59849), CodedItem.CodeKind.CommonStartup, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59903), CodedItem.CodeKind.CommonTemplates, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59875), CodedItem.CodeKind.CommonMusic, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59794), CodedItem.CodeKind.CommonPictures, LabeledItem.ItemKind.Both),
 new CodedItem(StringTable.GetString(59776), CodedItem.CodeKind.CommonVideo, LabeledItem.ItemKind.Both)
 };
    }
    /// <summary>
    /// The upper-cased name with suffix 37462 is used only for the isolation lookup. The created
    /// node keeps the name as given.
    /// </summary>
    public PathNode LoadItem(string name, bool isolated)
    {
        if (isolated)
        {
            IsolatedElement._IsolationMode mode = Program.Controller.ReportBuilder.VirtualRoot.GetIsolationMode(name.ToUpper() + StringTable.GetString(37462));
            return (PathNode)AddElementWithIsolation(typeof(PathNode), name, mode);
        }
        else
        {
            return (PathNode)AddElement(typeof(PathNode), name);
        }
    }
    #region overrides

    /// <summary>
    /// Each child is cast to FileSystemEntry, so a child of any other type throws. In an unchecked
    /// context the ulong sum wraps past ulong.MaxValue.
    /// </summary>
    public override ulong GetByteSize()
    {
        ulong ret = 0;
        for (int i = 0; i < m_ChildList.Count; i++)
            ret += ((FileSystemEntry)m_ChildList[i]).GetByteSize();
        return ret;
    }

    /// <summary>
    /// Kopiert diese Instanz auf einer andere
    /// </summary>
    /// <param name="target">Ziel Instanz</param>
    public override void CopyTo(virtElement target)
    {
        // A null target is ignored before any state is copied.
        if (target == null)
        {
            return;
        }

        base.CopyTo(target);

        // The check runs after base.CopyTo, so base state is already written to the target when
        // TreeConflict is thrown. Only the exact type passes.
        if (target.GetType() != typeof(ShellFolderRoot))
        {
            throw new TreeConflict();
        }

        ShellFolderRoot nTarget = (ShellFolderRoot)target;
        // The target's own list is emptied and refilled with Clone() results rather than the same
        // FolderPaths references.
        nTarget.FolderEntries.Clear();
        for (int i = 0; i < HX_Redirects.Count; i++)
        {
            nTarget.FolderEntries.Add(HX_Redirects[i].Clone());
        }
    }

    /// <summary>
    /// Erstellt eine direkt Kopie dieser Instanz
    /// </summary>
    /// <param name="Clone_Childs">Wenn True, werden alle Instanzen in der Hierarchie gleich mitgeklont</param>
    /// <returns>Kopie der Instanz</returns>
    public override virtElement CloneItem(bool Clone_Childs)
    {
        // The constructor already runs RefreshEntries(true) and queries the shell. CopyTo then
        // replaces those redirects with this instance's.
        ShellFolderRoot NewItem = new ShellFolderRoot();
        ShellFolderRoot This = this;
        ShellFolderRoot Root = NewItem;
        This.CopyTo(Root);
        if (Clone_Childs)
        {
            CloneChilds(NewItem);
        }
        return NewItem;
    }

    /// <summary>
    /// Aktuellen Ordner als String
    /// </summary>
    public override string FormatPath(bool AsFile, bool AsAbsolute, bool CheckParent)
    {
        // The root adds nothing to paths. SizedNode and FolderNode children therefore fall back to
        // their bare Name when their parent yields an empty string.
        return string.Empty;
    }

    #endregion
    /// <summary>
    /// Laedt Dateien eines normalen Ordners in den HierarchieBaum
    /// </summary>
    /// <param name="ItemToLoadRoot">Element, dessen ausgewaehlte Ordner geladen werden</param>
    /// <param name="antirecursion">Tiefe fuer die Fortschrittsanzeige</param>
    public void AddSubfolders(FlaggedElement ItemToLoadRoot, int antirecursion)
    {
        // Only the direct children of ItemToLoadRoot are checked for Selected here. Each selected
        // folder is scanned by ScanFolder, starting at depth 0.
        ProgressTracker2.Instance.UpdateNode(ItemToLoadRoot.SelectedCount, antirecursion);

        foreach (FlaggedElement w in ItemToLoadRoot.ChildList)
        {
            if (w.Selected)
            {
                // The node name has separators and then volume separators trimmed at both ends, so
                // "C:\" becomes "C:" and then "C". DirectoryInfo still receives the untrimmed
                // name.
                RegistryRootItem nFolder = AddShortcut(w.Name.Trim(Path.DirectorySeparatorChar).Trim(Path.VolumeSeparatorChar));
                DirectoryInfo di = new DirectoryInfo(w.Name);
                nFolder.ScanFolder(w, di, 0, null);
            }
        }
    }

    /// <summary>
    /// Laedt spezifische Ordner in den HierarchieBaum
    /// </summary>
    public void ApplyDefaultMappings()
    {
        // A table with one row, so GetLength(0) is 1. Column 0 names the PathNode and column 1 the
        // sub-path resolved under it. Adding rows extends the loop.
        string[,] Folders = new string[,] { { StringTable.GetString(37177), StringTable.GetString(59827) } };
        for (int i = 0; i < Folders.GetLength(0); i++)
        {
            string strIndexOf = Folders[i, 0];
            List<Type> types = new List<Type>();
            types.Add(typeof(PathNode));
            PathNode nItem = (PathNode)FindItem(strIndexOf, types);
            // If either the PathNode or the resolved folder is missing, the row is skipped without
            // error.
            if (nItem != null)
            {
                FileSystemEntry folder = nItem.ResolvePath(typeof(FolderNode), Folders[i, 1], typeof(FolderNode));
                if (folder != null)
                {
                    // The folder is emptied and then fixed as MERGED, so anything loaded into it
                    // earlier is dropped.
                    folder.DeleteAllItems();
                    folder.Isolation = IsolatedElement._IsolationMode.MERGED;
                    folder.Scope = IsolatedElement.ItemScope.Fixed;
                }
            }
        }
    }

    /// <summary>
    /// Laedt alle Umleitungen
    /// </summary>
    public void ResolveEntries()
    {
        // Makes sure each redirect has a PathNode named by GetOutputFolder(false), reusing an
        // existing node or creating one. The isolation mode is looked up with
        // GetOutputFolder(true), and it overwrites whatever mode an existing node had.
        for (int i = 0; i < HX_Redirects.Count; i++)
        {
            string item = HX_Redirects[i].GetOutputFolder(false);
            string item64 = HX_Redirects[i].GetOutputFolder(true);
            PathNode pItem = null;

            List<Type> types = new List<Type>();
            types.Add(typeof(PathNode));
            PathNode existItemP = (PathNode)FindItem(item, types);
            if (existItemP != null)
            {
                pItem = existItemP;
            }
            else
            {
                pItem = AddContainer(item);
            }

            IsolatedElement._IsolationMode cIsoMode = Program.Controller.ReportBuilder.VirtualRoot.GetIsolationMode(item64);
            pItem.Scope = IsolatedElement.ItemScope.Fixed;
            pItem.Isolation = cIsoMode;
        }
    }

    /// <summary>
    /// Stellt eine Datei oder Pfad in der HierarchieBaum dar
    /// </summary>
    /// <param name="File">Die darzustellende Datei</param>
    /// <returns>Immer True</returns>
    public bool TryResolvePath(ref string File)
    {
        // ResolveRootedPath may rewrite File and reports the node type in cType. Only the three
        // types accepted by the root lead to a new node. The first segment of File names the
        // top-level node, so "a\b\c" gives "a". For an empty File, Split returns a single empty
        // string.
        Type cType = null;
        ResolveRootedPath(this, ref File, ref cType);
        if (cType == typeof(RegistryRootItem) || cType == typeof(GroupNode) || cType == typeof(PathNode))
        {
            if (File.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length > 0)
            {
                string str = File.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)[0];
                List<Type> types = new List<Type>();
                types.Add(cType);
                if (FindItem(str, types) == null)
                {
                    // A missing top-level node is created with the matching type. PathNode goes
                    // through LoadItem with isolation enabled.
                    if (cType == typeof(RegistryRootItem))
                    {
                        AddShortcut(str);
                    }
                    else if (cType == typeof(GroupNode))
                    {
                        AddArchive(str);
                    }
                    else
                    {
                        LoadItem(str, true);
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Erstellt ein XmlElement
    /// </summary> 
    /// <param name="parent">Das XmlElement welchedem elternteil angefuert werden soll</param>
    /// <returns>Erstelltes XmlElement</returns>
    public override XmlElement CreateXml(XmlElement parent)
    {
        // The tree element is tagged with this class's type value. The redirects are saved through
        // parent rather than Node, so they sit beside the tree element. ReadFromXml depends on
        // this by reading both from the same node.
        XmlElement Node = base.CreateXml(parent);
        Node.SetAttribute(StringTable.GetString(48904), StringTable.GetString(48340));

        for (int n = 0; n < HX_Redirects.Count; n++)
            HX_Redirects[n].SaveToXml(parent);

        return Node;
    }
    public XmlElement CreateXmlChild(XmlElement parent)
    {
        // The wrapper is appended before CreateXml runs, so ReadFromXml on the returned wrapper
        // finds both the redirects and the tagged element.
        XmlElement Node = parent.OwnerDocument.CreateElement(StringTable.GetString(50588));
        parent.AppendChild(Node);
        CreateXml(Node);
        return Node;
    }

    /// <summary>
    /// Importiert XmlElement
    /// </summary>
    /// <param name="item">XmlElement das entnommen wird</param>
    /// <returns>True wenn erfolgreich, Falsch wenn nicht</returns>
    public override bool ReadXml(XmlNode item)
    {
        // Adds nothing to the base read. Redirects are read separately by ReadEntries.
        return base.ReadXml(item);
    }
    public bool ReadFromXml(XmlNode time)
    {
        // ReadEntries appends without clearing. Redirects already filled by the constructor's
        // RefreshEntries stay ahead of the loaded ones, and PathNode.FormatPath takes the first
        // match.
        ReadEntries(time);
        // The tree node is the child that CreateXml marked with this class's type value.
        return this.ReadXml(time.SelectSingleNode("*[@" + StringTable.GetString(48904) + "='" + StringTable.GetString(48340) + "']"));
    }
    /// <summary>
    /// Only direct children whose name equals table string 60038, ignoring case, are read. Entries
    /// whose LoadFromXml returns false are dropped silently.
    /// </summary>
    public void ReadEntries(XmlNode node)
    {
        if (!node.HasChildNodes)
        {
            return;
        }
        for (int i = 0; i < node.ChildNodes.Count; i++)
        {
            if (!string.Equals(node.ChildNodes[i].Name, StringTable.GetString(60038), StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }
            FolderPaths r = new FolderPaths();
            if (r.LoadFromXml(node.ChildNodes[i]))
            {
                HX_Redirects.Add(r);
            }
        }
    }
}

/// <summary>
/// Leaf item with a stored size and offset. Its accepted-type list is never filled, so it takes no
/// children. IsFlagged is neither copied by CopyTo nor written to XML.
/// </summary>
class SizedNode : FileSystemEntry
{
    public SizedNode()
    {
        // Offset is not set here and keeps the ulong default of 0.
        m_Size = 0;
        m_Flagged = false;
    }
    private ulong m_Size;
    private bool m_Flagged;
    private ulong m_Offset;
	
    public ulong Size
    {
        get
        {
            return m_Size;
        }
        set
        {
            m_Size = value;
        }
    }
	
    public bool IsFlagged
    {
        get
        {
            return m_Flagged;
        }
        set
        {
            m_Flagged = value;
        }
    }
	
    public ulong Offset
    {
        get
        {
            return m_Offset;
        }
        set
        {
            m_Offset = value;
        }
    }
    private static List<Type> XFiles_AcceptedTypes = new List<Type>();
    public override bool ValidAddTypes(Type typ)
    {
        return XFiles_AcceptedTypes.Contains(typ);
    }
	
    /// <summary>
    /// Returns the stored Size and does not measure anything on disk.
    /// </summary>
    public override ulong GetByteSize()
    {
        return m_Size;
    }

    /// <summary>
    /// Aktuellen Ordner als String
    /// </summary>
    public override string FormatPath(bool AsFile, bool AsAbsolute, bool CheckParent)
    {
        // The parent formats with CheckParent false, and this node's Name is appended only when
        // CheckParent is false. For example, PathNode "X" with AsAbsolute false gives "X",
        // FolderNode "docs" under it gives "X\docs", and SizedNode "a.txt" under that gives
        // "X\docs\a.txt". With CheckParent true the result is just the parent's path.
        string retString = string.Empty;
        virtElement cElement = Parent;
        if (cElement != null)
        {
            retString = ((FileSystemEntry)cElement).FormatPath(AsFile, AsAbsolute, false);
        }
        if (!CheckParent)
        {
            if (!string.IsNullOrEmpty(retString))
            {
                retString = Path.Combine(retString, Name);
            }
            else
            {
                retString = Name;
            }
        }
        return retString;
    }
    #region overrides
    /// <summary>
    /// Resets only Offset. Size stays as it is.
    /// </summary>
    public override void UpdateTree()
    {
        Offset = 0;
    }

    /// <summary>
    /// Kopiert diese Instanz auf einer andere
    /// </summary>
    /// <param name="target">Ziel Instanz</param>
    public override void CopyTo(virtElement target)
    {
        if (target == null)
        {
            return;
        }
        base.CopyTo(target);
        // Only the exact SizedNode type passes, and base state is already copied when TreeConflict
        // is thrown.
        if (target.GetType() != typeof(SizedNode))
        {
            throw new TreeConflict();
        }
        SizedNode virtualfile = (SizedNode)target;
        virtualfile.Size = this.Size;
        virtualfile.Offset = this.Offset;
    }
	
    public override virtElement CloneItem(bool Clone_Childs)
    {
        SizedNode NewItem = new SizedNode();
        SizedNode This = this;
        SizedNode Root = NewItem;
        This.CopyTo(Root);

        if (Clone_Childs) CloneChilds(NewItem);
        return NewItem;
    }

    /// <summary>
    /// Erstellt ein XmlElement
    /// </summary> 
    /// <param name="parent">Das XmlElement welchedem elternteil angefuert werden soll</param>
    /// <returns>Erstelltes XmlElement</returns>
    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement Node = base.CreateXml(parent);
        Node.SetAttribute(StringTable.GetString(48904), StringTable.GetString(48958));
        Node.SetAttribute(StringTable.GetString(59816), Size.ToString());
        Node.SetAttribute(StringTable.GetString(59809), Offset.ToString());
        return Node;
    }

    /// <summary>
    /// Importiert XmlElement
    /// </summary>
    /// <param name="item">XmlElement das entnommen wird</param>
    /// <returns>True wenn erfolgreich, Falsch wenn nicht</returns>
    public override bool ReadXml(XmlNode item)
    {
        // If the base read fails, nothing else is read. A missing or empty attribute leaves the
        // current value unchanged. Convert.ToUInt64 throws on text that is not a number, on
        // negative values and on values above ulong.MaxValue.
        bool ret = base.ReadXml(item);
        if (!ret)
            return false;

        XmlAttribute xmlVal;

        #region Dateinformation
        xmlVal = item.Attributes[StringTable.GetString(59816)];
        if (xmlVal != null)
            if (!string.IsNullOrEmpty(xmlVal.Value))
                Size = Convert.ToUInt64(xmlVal.Value);

        xmlVal = item.Attributes[StringTable.GetString(59809)];
        if (xmlVal != null)
        {
            if (!string.IsNullOrEmpty(xmlVal.Value))
                Offset = Convert.ToUInt64(xmlVal.Value);
        }
        #endregion
        return true;
    }
    #endregion
}

/// <summary>
/// Folder item that accepts FolderNode and SizedNode children, so folders can nest to any depth.
/// </summary>
class FolderNode : FileSystemEntry
{
    private static List<Type> XFolder1_AcceptedTypes = new List<Type>();
    static FolderNode()
    {
        List<Type> vt = new List<Type>();
        vt.Add(typeof(FolderNode));
        vt.Add(typeof(SizedNode));
        XFolder1_AcceptedTypes = vt;
    }
    /// <summary>
    /// Konstruktor des Ordner-Elements
    /// </summary>
    public FolderNode()
        : base() { }

    public override bool ValidAddTypes(Type typ)
    {
        return XFolder1_AcceptedTypes.Contains(typ);
    }

    /// <summary>
    /// Child folders sum their own children, so the result covers the whole subtree. A folder
    /// holding files of 10 and 20 and a subfolder with a 5 file gives 35.
    /// </summary>
    public override ulong GetByteSize()
    {
        ulong x = 0;
        for (int i = 0; i < m_ChildList.Count; i++)
            x += ((FileSystemEntry)m_ChildList[i]).GetByteSize();
        return x;
    }
    
    /// <summary>
    /// Works the same way as SizedNode.FormatPath: the parent's path is joined with Name unless
    /// CheckParent is true.
    /// </summary>
    public override string FormatPath(bool AsFile, bool AsAbsolute, bool CheckParent)
    {
        string retString = string.Empty;
        virtElement cElement = Parent;
        if (cElement != null)
        {
            retString = ((FileSystemEntry)cElement).FormatPath(AsFile, AsAbsolute, false);
        }
        if (!CheckParent)
        {
            if (!string.IsNullOrEmpty(retString))
            {
                retString = Path.Combine(retString, Name);
            }
            else
            {
                retString = Name;
            }
        }
        return retString;
    }

    /// <summary>
    /// FolderNode does not override CopyTo, so only the state handled by the base class is copied.
    /// </summary>
    public override virtElement CloneItem(bool Clone_Childs)
    {
        FolderNode NewItem = new FolderNode();
        FolderNode This = this;
        FolderNode Root = NewItem;
        This.CopyTo(Root);
        if (Clone_Childs)
        {
            CloneChilds(NewItem);
        }
        return NewItem;
    }

    /// <summary>
    /// Erstellt ein XmlElement
    /// </summary> 
    /// <param name="parent">Das XmlElement welchedem elternteil angefuert werden soll</param>
    /// <returns>Erstelltes XmlElement</returns>
    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement Node = base.CreateXml(parent);
        Node.SetAttribute(StringTable.GetString(48904), StringTable.GetString(48903));
        return Node;
    }

}



/// <summary>
/// Group item that accepts SizedNode and FolderNode children. Its FormatPath never consults a
/// parent, so paths under a group start from the group's own name.
/// </summary>
class GroupNode : FileSystemEntry
{
    private static List<Type> FXB_AcceptedTypes = new List<Type>();
    /// <summary>
    /// Konstruktor des Gruppen-Elements
    /// </summary>
    public GroupNode()
        : base()
    {

    }
    static GroupNode()
    {
        List<Type> vt = new List<Type>();
        vt.Add(typeof(SizedNode));
        vt.Add(typeof(FolderNode));
        FXB_AcceptedTypes = vt;
    }
    public override bool ValidAddTypes(Type typ)
    {
        return FXB_AcceptedTypes.Contains(typ);
    }
    #region overrides
    /// <summary>
    /// Erstellt eine direkt Kopie dieser Instanz
    /// </summary>
    /// <param name="Clone_Childs">Wenn True, werden alle Instanzen in der Hierarchie gleich mitgeklont</param>
    /// <returns>Kopie der Instanz</returns>
    public override virtElement CloneItem(bool Clone_Childs)
    {
        GroupNode NewItem = new GroupNode();
        GroupNode This = this;
        GroupNode Root = NewItem;
        This.CopyTo(Root);

        if (Clone_Childs)
        {
            CloneChilds(NewItem);
        }
        return NewItem;
    }

    public override ulong GetByteSize()
    {
        ulong x = 0;
        for (int i = 0; i < m_ChildList.Count; i++)
            x += ((FileSystemEntry)m_ChildList[i]).GetByteSize();
        return x;
    }

    /// <summary>
    /// Aktuellen Ordner als String
    /// </summary>
    public override string FormatPath(bool AsFile, bool AsAbsolute, bool CheckParent)
    {
        // With CheckParent true a child asks for its container's path, and a group reports none.
        if (CheckParent)
            return string.Empty;
        if (AsFile == false)
        {
            return Name;
        }
        else
        {
            // In file form the name is wrapped between table strings 49043 and 37462. Otherwise
            // the bare Name is returned.
            return StringTable.GetString(49043) + Name + StringTable.GetString(37462);
        }
    }

    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement Node = base.CreateXml(parent);
        Node.SetAttribute(StringTable.GetString(48904), StringTable.GetString(48349));
        return Node;
    }
    #endregion
}



/// <summary>
/// Path item that accepts FolderNode and SizedNode children. Its absolute path comes from the
/// root's redirect list rather than from a parent.
/// </summary>
class PathNode : FileSystemEntry
{
    private static List<Type> XD3_AcceptedTypes = new List<Type>();
    static PathNode()
    {
        List<Type> vt = new List<Type>();
        vt.Add(typeof(FolderNode));
        vt.Add(typeof(SizedNode));
        XD3_AcceptedTypes = vt;
    }
    /// <summary>
    /// Konstruktor des Pfad-Elements
    /// </summary>
    public PathNode()
        : base()
    {

    }
    public override bool ValidAddTypes(Type typ)
    {
        return XD3_AcceptedTypes.Contains(typ);
    }
    #region overrides
    /// <summary>
    /// Sums the sizes of the whole subtree through the children's own GetByteSize.
    /// </summary>
    public override ulong GetByteSize()
    {
        ulong x = 0;
        for (int i = 0; i < m_ChildList.Count; i++)
            x += ((FileSystemEntry)m_ChildList[i]).GetByteSize();
        return x;
    }
    /// <summary>
    /// Erstellt eine direkt Kopie dieser Instanz
    /// </summary>
    /// <param name="Clone_Childs">Wenn True, werden alle Instanzen in der Hierarchie gleich mitgeklont</param>
    /// <returns>Kopie der Instanz</returns>
    public override virtElement CloneItem(bool Clone_Childs)
    {
        PathNode NewItem = new PathNode();
        PathNode This = this;
        PathNode Root = NewItem;
        This.CopyTo(Root);
        if (Clone_Childs)
        {
            CloneChilds(NewItem);
        }
        return NewItem;
    }
    
    /// <summary>
    /// Relative form returns Name. Absolute form casts Root to ShellFolderRoot and returns the base
    /// folder of the first redirect whose GetOutputFolder(false) equals Name, ignoring case. With
    /// no match the result is empty, and children then format from their own names alone.
    /// </summary>
    public override string FormatPath(bool AsFile, bool AsAbsolute, bool CheckParent)
    {
        string retString = string.Empty;
        if (CheckParent)
        {
            return retString;
        }
        if (!AsAbsolute)
        {
            return Name;
        }
        List<FolderPaths> cRedirects = ((ShellFolderRoot)Root).FolderEntries;
        for (int x = 0; x < cRedirects.Count; x++)
        {
            if (string.Compare(cRedirects[x].GetOutputFolder(false), Name, true) == 0)
            {
                retString = cRedirects[x].GetBaseFolder(false, AsFile);
                break;
            }
        }
        return retString;
    }

    /// <summary>
    /// Erstellt ein XmlElement
    /// </summary> 
    /// <param name="parent">Das XmlElement welchedem elternteil angefuert werden soll</param>
    /// <returns>Erstelltes XmlElement</returns>
    public override XmlElement CreateXml(XmlElement parent)
    {
        XmlElement Node = base.CreateXml(parent);
        Node.SetAttribute(StringTable.GetString(48904), StringTable.GetString(48947));
        // Besides the type tag, a second attribute is written with the fixed table value 48344.
        Node.SetAttribute(StringTable.GetString(48938), StringTable.GetString(48344));
        return Node;
    }
    #endregion
}
