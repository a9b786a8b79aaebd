/*
 * Wraps one row of the application table and moves it to and from XML through the XmlSettingsBase
 * hooks. A row is either an ordinary entry or a special one whose name encodes one of three link
 * modes; the Mode property maps between those names and LinkMode. CreateXml writes either just a
 * mode attribute for an enabled special row, or the entry's fields plus a PNG icon for packages.
 * ReadVersion4, 5 and 6 each read one attribute layout. Each either records a mode on the
 * controller, updates the enabled flag of a loaded row with the same id, or adds a new row.
 * ReadVersion6 reads the same attribute names and helper pairs that CreateXml writes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;

using JalroRio;

internal class ApplicationXmlRecord : XmlSettingsBase
{
    /// <summary>
    /// Holds the row being written, or the row built while reading. The Read methods replace it
    /// with a fresh row even when they end up not adding one.
    /// </summary>
    private EvaDataSet.ApplicationsRow mRow;

    public ApplicationXmlRecord(EvaDataSet.ApplicationsRow p_Row)
    {
        mRow = p_Row;
    }
    public EvaDataSet.ApplicationsRow Row
    {
        get
        {
            return mRow;
        }
    }
    /// <summary>
    /// A non-null special row is recognised by an exact, case-sensitive comparison of its name with
    /// strings 37885, 37877 and 37857. Any other row reports None.
    /// </summary>
    public LinkMode Mode
    {
        get
        {
            if (mRow == null) { return LinkMode.None; }
            if (!mRow.isSpecial) { return LinkMode.None; }
            if (String.Equals(mRow.name, StringTable.GetString(37885))) { return LinkMode.Copy; }
            if (String.Equals(mRow.name, StringTable.GetString(37877))) { return LinkMode.Link; }
            if (String.Equals(mRow.name, StringTable.GetString(37857))) { return LinkMode.Shortcut; }
            return LinkMode.None;
        }
        // Setting a mode only renames the row and does not mark it special. None, or a value
        // outside the enum, leaves the name as it is.
        set
        {
            switch (value)
            {
                default: return;
                case LinkMode.Copy:
                    mRow.name = StringTable.GetString(37885);
                    break;
                case LinkMode.Link:
                    mRow.name = StringTable.GetString(37877);
                    break;
                case LinkMode.Shortcut:
                    mRow.name = StringTable.GetString(37857);
                    break;
                case LinkMode.None:
                    break;
            }
        }
    }
    /// <summary>
    /// A missing row counts as disabled.
    /// </summary>
    public bool IsEnabled
    {
        get
        {
            if (mRow == null) { return false; }
            return mRow.enabled;
        }
    }
    public override void ResetState()
    {
    }
    public override void OnInitialized()
    {
    }
    /// <summary>
    /// Only project and package files get output. An enabled special row writes just the mode
    /// attribute (string 37781) and stops, a disabled special row writes nothing, and an ordinary
    /// row falls through to the field attributes.
    /// </summary>
    public override void CreateXml(XmlElement parent, EntryFileType FileType, EvaDataSet.ApplicationsRow EntryPointRow)
    {
        if (FileType != EntryFileType.Project && FileType != EntryFileType.Package) { return; }

        switch (Mode)
        {
            default: return;
            case LinkMode.Copy:
                if (IsEnabled)
                {
                    SetCleanAttribute(parent, StringTable.GetString(37781), StringTable.GetString(37767));
                }
                return;
            case LinkMode.Link:
                if (IsEnabled)
                {
                    SetCleanAttribute(parent, StringTable.GetString(37781), StringTable.GetString(37819));
                }
                return;
            case LinkMode.Shortcut:
                if (IsEnabled)
                {
                    SetCleanAttribute(parent, StringTable.GetString(37781), StringTable.GetString(37811));
                }
                return;
            case LinkMode.None:
                break;
        }

        // path and the enabled flag are written only to project files; when a package is read, the
        // readers rebuild path from workDir and file.
        if (FileType == EntryFileType.Project)
        {
            SetCleanAttribute(parent, StringTable.GetString(37795), mRow.path);
            SetBoolAttribute(parent, StringTable.GetString(37727), IsEnabled);
        }
        SetCleanAttribute(parent, StringTable.GetString(37706), mRow.name);
        SetCleanAttribute(parent, StringTable.GetString(37754), mRow.workDir);
        SetCleanAttribute(parent, StringTable.GetString(37738), mRow.file);
        SetCleanAttribute(parent, StringTable.GetString(37658), mRow.workingPath);
        SetCleanAttribute(parent, StringTable.GetString(37654), mRow.args);
        SetCleanAttribute(parent, StringTable.GetString(37634), mRow.uniqueId.ToString());
        // An icon is embedded only for packages, and only when the stored object is exactly of
        // type Icon.
        if (FileType == EntryFileType.Package && mRow.icon != null && mRow.icon.GetType() == typeof(Icon))
        {
            MemoryStream ms = new MemoryStream();

            Icon icon = (Icon)mRow.icon;
            Image bitmap = icon.ToBitmap();
            // The image is scaled to fit 80x80. If both sides end up under 80, it is instead drawn
            // at 50x50 onto a new 80x80 canvas at x = 80 - 50 = 30 and y = 40 - 25 = 15. This puts
            // it against the right edge with 15 pixels above and below.
            bitmap = ApplicationController.ResizeImageToFit(bitmap, 80, 80);
            if (bitmap.Width < 80 && bitmap.Height < 80)
            {
                Bitmap newBitmap = new Bitmap(80, 80);
                Graphics g = Graphics.FromImage(newBitmap);
                int xd = 50;
                int yd = 50;
                g.DrawImage(bitmap, 80 - xd, 40 - (int)(yd * 0.5), xd, yd);
                g.Save();
                bitmap = newBitmap;
            }
            // The final image is saved as PNG and stored, Base64-encoded without line breaks, in
            // the attribute named by string 37691.
            bitmap.Save(ms, ImageFormat.Png);
            string IconStr = Convert.ToBase64String(ms.ToArray(), Base64FormattingOptions.None);
            parent.SetAttribute(StringTable.GetString(37691), IconStr);
        }
    }
    /// <summary>
    /// A linear search by uniqueId that ignores special rows; it returns null when no row has the
    /// id.
    /// </summary>
    private static EvaDataSet.ApplicationsRow FindRowById(EvaDataSet.ApplicationsDataTable p_Table, Guid p_Id)
    {
        foreach (EvaDataSet.ApplicationsRow xLoopRow in p_Table.Rows)
        {
            if (xLoopRow.isSpecial) { continue; }
            if (xLoopRow.uniqueId == p_Id) { return xLoopRow; }
        }
        return null;
    }
    /// <summary>
    /// Reads project entries only. The name attribute either selects a link mode, which also sets
    /// the matching Registered flag on the controller and adds no row, or names an ordinary entry.
    /// Mode values are compared ignoring case here, unlike the exact comparison in the Mode getter.
    /// </summary>
    protected override void ReadVersion4(XmlElement element, EntryFileType fileType)
    {
        if (fileType != EntryFileType.Project) { return; }

        mRow = Program.Controller.DataSet.Applications.NewApplicationsRow();
        string xName = element.GetAttribute(StringTable.GetString(37491));
        if (String.Equals(xName, StringTable.GetString(37675), StringComparison.OrdinalIgnoreCase))
        {
            Mode = LinkMode.Copy;
            Program.Controller.RegisteredInSystemFolder = true;
            return;
        }
        if (String.Equals(xName, StringTable.GetString(37667), StringComparison.OrdinalIgnoreCase))
        {
            Mode = LinkMode.Link;
            Program.Controller.RegisteredInEnvironmentPath = true;
            return;
        }
        if (String.Equals(xName, StringTable.GetString(37811), StringComparison.OrdinalIgnoreCase))
        {
            Mode = LinkMode.Shortcut;
            Program.Controller.RegisteredInCurrentFolder = true;
            return;
        }
        // An ordinary entry must have a name; otherwise reading stops with an XmlEntryException.
        if (String.IsNullOrEmpty(xName)) { throw new XmlEntryException(StringTable.GetString(37083)); }

        string xId = element.GetAttribute(StringTable.GetString(37634));
        // new Guid throws a FormatException if the id attribute is missing or malformed. If a row
        // with this id is already loaded, only its enabled flag is taken from the element and no
        // second row is added.
        EvaDataSet.ApplicationsRow xExistingRow = FindRowById(Program.Controller.DataSet.Applications, new Guid(xId));
        if (xExistingRow != null)
        {
            // enabled depends only on whether the attribute is present, not on its value.
            xExistingRow.enabled = element.HasAttribute(StringTable.GetString(37727));
            return;
        }
        mRow.args = element.GetAttribute(StringTable.GetString(37654));
        mRow.path = element.GetAttribute(StringTable.GetString(37795));
        mRow.uniqueId = new Guid(xId);
        // pathS and workingPathS keep the forms resolved against the file system root, while path
        // and workingPath keep the stored text.
        string xResolvedPath = mRow.path;
        FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xResolvedPath);
        mRow.pathS = xResolvedPath;
        mRow.name = xName;
        mRow.file = element.GetAttribute(StringTable.GetString(37738));
        mRow.workDir = element.GetAttribute(StringTable.GetString(37754));
        if (element.HasAttribute(StringTable.GetString(37098)))
        {
            mRow.comment = element.GetAttribute(StringTable.GetString(37098));
        }
        mRow.workingPath = element.GetAttribute(StringTable.GetString(37658));
        string xResolvedWorkingPath = mRow.workingPath;
        FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xResolvedWorkingPath);
        mRow.workingPathS = xResolvedWorkingPath;
        mRow.enabled = element.HasAttribute(StringTable.GetString(37727));
        // Icons are decoded from Base64 image data; without the attribute, the row gets blank
        // 32x32 and 16x16 bitmaps. A Bitmap built on a stream keeps using that stream, so the
        // MemoryStream stays open.
        if (element.HasAttribute(StringTable.GetString(37093)))
        {
            byte[] xIconData = Convert.FromBase64String(element.GetAttribute(StringTable.GetString(37093)));
            mRow.icon = new Bitmap(new MemoryStream(xIconData));
        }
        else
        {
            mRow.icon = new Bitmap(32, 32);
        }
        if (element.HasAttribute(StringTable.GetString(37008)))
        {
            byte[] xSmallIconData = Convert.FromBase64String(element.GetAttribute(StringTable.GetString(37008)));
            mRow.iconSmall = new Bitmap(new MemoryStream(xSmallIconData));
        }
        else
        {
            mRow.iconSmall = new Bitmap(16, 16);
        }
        // The row joins the shared table only after all its fields are set.
        Program.Controller.DataSet.Applications.Rows.Add(mRow);
    }
    /// <summary>
    /// Accepts project and package files. A mode attribute (string 37781) marks a special entry.
    /// One of three known values sets Mode and the matching controller flag and returns; any other
    /// value throws an XmlEntryException.
    /// </summary>
    protected override void ReadVersion5(XmlElement element, EntryFileType fileType)
    {
        if (fileType != EntryFileType.Project && fileType != EntryFileType.Package) { return; }

        mRow = Program.Controller.DataSet.Applications.NewApplicationsRow();
        if (element.HasAttribute(StringTable.GetString(37781)))
        {
            string xMode = element.GetAttribute(StringTable.GetString(37781));
            if (String.Equals(xMode, StringTable.GetString(37767), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Copy;
                Program.Controller.RegisteredInSystemFolder = true;
                return;
            }
            if (String.Equals(xMode, StringTable.GetString(37819), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Link;
                Program.Controller.RegisteredInEnvironmentPath = true;
                return;
            }
            if (String.Equals(xMode, StringTable.GetString(37811), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Shortcut;
                Program.Controller.RegisteredInCurrentFolder = true;
                return;
            }
            throw new XmlEntryException(StringTable.GetString(37007));
        }

        string xName = element.GetAttribute(StringTable.GetString(37491));
        if (String.IsNullOrEmpty(xName)) { throw new XmlEntryException(StringTable.GetString(37083)); }

        string xId = element.GetAttribute(StringTable.GetString(37634));
        // Packages skip the id lookup, so importing a package always adds a new row, even when a
        // row with the same id exists.
        if (fileType != EntryFileType.Package)
        {
            EvaDataSet.ApplicationsRow xExistingRow = FindRowById(Program.Controller.DataSet.Applications, new Guid(xId));
            if (xExistingRow != null)
            {
                xExistingRow.enabled = element.HasAttribute(StringTable.GetString(37727));
                return;
            }
        }
        mRow.uniqueId = new Guid(xId);
        // A package entry gets the suffix of string 37039 added to its name and has its fields
        // passed through virtElement.PrepareNameForXML. Its path is built from workDir and file,
        // it is always enabled, and no resolved paths are set for it here.
        if (fileType == EntryFileType.Package)
        {
            mRow.name = xName + StringTable.GetString(37039);
            mRow.file = virtElement.PrepareNameForXML(element.GetAttribute(StringTable.GetString(37738)), false);
            mRow.workDir = virtElement.PrepareNameForXML(element.GetAttribute(StringTable.GetString(37754)), false);
            mRow.args = virtElement.PrepareNameForXML(element.GetAttribute(StringTable.GetString(37654)), false);
            mRow.workingPath = virtElement.PrepareNameForXML(element.GetAttribute(StringTable.GetString(37658)), false);
            mRow.path = Path.Combine(mRow.workDir, mRow.file);
            mRow.enabled = true;
        }
        else
        {
            // A project entry takes path directly and resolves path and working path against the
            // file system root, as in ReadVersion4.
            mRow.name = xName;
            mRow.file = element.GetAttribute(StringTable.GetString(37738));
            mRow.workDir = element.GetAttribute(StringTable.GetString(37754));
            mRow.args = element.GetAttribute(StringTable.GetString(37654));
            mRow.path = element.GetAttribute(StringTable.GetString(37795));
            mRow.workingPath = element.GetAttribute(StringTable.GetString(37658));
            mRow.enabled = element.HasAttribute(StringTable.GetString(37727));
            string xResolvedPath = mRow.path;
            FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xResolvedPath);
            mRow.pathS = xResolvedPath;
            string xResolvedWorkingPath = mRow.workingPath;
            FileSystemEntry.TryResolvePath(Program.AppRuntime.FileSystemStore.Root, ref xResolvedWorkingPath);
            mRow.workingPathS = xResolvedWorkingPath;
        }
        // comment is set only when the attribute is present; otherwise the new row keeps its
        // default.
        if (element.HasAttribute(StringTable.GetString(37098)))
        {
            mRow.comment = element.GetAttribute(StringTable.GetString(37098));
        }
        if (element.HasAttribute(StringTable.GetString(37093)))
        {
            byte[] xIconData = Convert.FromBase64String(element.GetAttribute(StringTable.GetString(37093)));
            mRow.icon = new Bitmap(new MemoryStream(xIconData));
        }
        else
        {
            mRow.icon = new Bitmap(32, 32);
        }
        if (element.HasAttribute(StringTable.GetString(37008)))
        {
            byte[] xSmallIconData = Convert.FromBase64String(element.GetAttribute(StringTable.GetString(37008)));
            mRow.iconSmall = new Bitmap(new MemoryStream(xSmallIconData));
        }
        else
        {
            mRow.iconSmall = new Bitmap(16, 16);
        }
        Program.Controller.DataSet.Applications.Rows.Add(mRow);
    }
    /// <summary>
    /// Follows the same flow as ReadVersion5, but every value is read through GetCleanAttribute and
    /// GetBoolAttribute, the counterparts of the setters CreateXml uses. The name also comes from
    /// string 37706, the attribute CreateXml writes it to.
    /// </summary>
    protected override void ReadVersion6(XmlElement element, EntryFileType fileType)
    {
        if (fileType != EntryFileType.Project && fileType != EntryFileType.Package) { return; }

        mRow = Program.Controller.DataSet.Applications.NewApplicationsRow();
        if (element.HasAttribute(StringTable.GetString(37781)))
        {
            string xMode = GetCleanAttribute(element, StringTable.GetString(37781));
            if (String.Equals(xMode, StringTable.GetString(37767), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Copy;
                Program.Controller.RegisteredInSystemFolder = true;
                return;
            }
            if (String.Equals(xMode, StringTable.GetString(37819), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Link;
                Program.Controller.RegisteredInEnvironmentPath = true;
                return;
            }
            if (String.Equals(xMode, StringTable.GetString(37811), StringComparison.OrdinalIgnoreCase))
            {
                Mode = LinkMode.Shortcut;
                Program.Controller.RegisteredInCurrentFolder = true;
                return;
            }
            throw new XmlEntryException(StringTable.GetString(37007));
        }

        string xName = GetCleanAttribute(element, StringTable.GetString(37706));
        if (String.IsNullOrEmpty(xName)) { throw new XmlEntryException(StringTable.GetString(37083)); }

        // The id is parsed before the duplicate check, so a malformed id throws before anything is
        // added.
        mRow.uniqueId = new Guid(GetCleanAttribute(element, StringTable.GetString(37634)));
        if (fileType != EntryFileType.Package)
        {
            EvaDataSet.ApplicationsRow xExistingRow = FindRowById(Program.Controller.DataSet.Applications, mRow.uniqueId);
            if (xExistingRow != null)
            {
                xExistingRow.enabled = GetBoolAttribute(element, StringTable.GetString(37727));
                return;
            }
        }
        mRow.name = xName;
        mRow.file = GetCleanAttribute(element, StringTable.GetString(37738));
        mRow.workDir = GetCleanAttribute(element, StringTable.GetString(37754));
        mRow.args = GetCleanAttribute(element, StringTable.GetString(37654));
        mRow.workingPath = GetCleanAttribute(element, StringTable.GetString(37658));
        // Package entries carry no path attribute; as in ReadVersion5, path is built from workDir
        // and file and the entry is enabled.
        if (fileType == EntryFileType.Package)
        {
            mRow.path = Path.Combine(mRow.workDir, mRow.file);
            mRow.enabled = true;
        }
        else
        {
            mRow.path = GetCleanAttribute(element, StringTable.GetString(37795));
            mRow.enabled = GetBoolAttribute(element, StringTable.GetString(37727));
        }
        if (element.HasAttribute(StringTable.GetString(37098)))
        {
            mRow.comment = GetCleanAttribute(element, StringTable.GetString(37098));
        }
        // No icons are read here, and pathS and workingPathS are not set; UpdateRowPaths in
        // ApplicationScanner fills the resolved paths for non-special rows.
        Program.Controller.DataSet.Applications.Rows.Add(mRow);
    }

    /// <summary>
    /// None marks an ordinary entry; the other three are the special modes that a row stores in its
    /// name.
    /// </summary>
    public enum LinkMode : int
    {
        None = 0,
        Copy = 1,
        Link = 2,
        Shortcut = 3,
    }
}
