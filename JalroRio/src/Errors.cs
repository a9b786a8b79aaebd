abstract class LabeledItem
{
    public string Label;
    public ItemKind Kind;
    public LabeledItem(string label, ItemKind kind)
    {
        this.Label = label;
        this.Kind = kind;
    }

    /// <summary>
    /// The values start at 1, so a default (zero) ItemKind matches no named member.
    /// </summary>
    public enum ItemKind
    {
        Basic = 1,
        Extended = 2,
        Special = 3,
        // RefreshEntries tests the kind as bits against X86 or X64; Both matches either.
        X86 = Basic,
        X64 = Extended,
        Both = Special,
    }
}

class ValueItem : LabeledItem
{
    public string Value;
    public ValueItem(string label, string value, ItemKind kind)
        : base(label, kind)
    {
        this.Value = value;
    }
}

class CodedItem : LabeledItem
{
    public CodeKind Code;

    public CodedItem(string label, CodeKind code, ItemKind kind)
        : base(label, kind)
    {
        this.Code = code;
    }

    public enum CodeKind
    {
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
        Code7 = 7,
        Code8 = 8,
        Code9 = 9,
        Code10 = 10,
        Code11 = 11,
        /// <summary>
        /// Code5Alias has the same value as Code5, so converting 5 to a name gives only one of the
        /// two names, and the two cannot be told apart at run time.
        /// </summary>
        Code5Alias = 5,
        Code13 = 13,
        Code14 = 14,
        /// <summary>
        /// There is no member for 12, 15 or 50 to 52, but a cast still accepts those values because
        /// C# enums do not check range.
        /// </summary>
        Code16 = 16,
        Code17 = 17,
        Code18 = 18,
        Code19 = 19,
        Code20 = 20,
        Code21 = 21,
        Code22 = 22,
        Code23 = 23,
        Code24 = 24,
        Code25 = 25,
        Code26 = 26,
        Code27 = 27,
        Code28 = 28,
        Code29 = 29,
        Code30 = 30,
        Code31 = 31,
        Code32 = 32,
        Code33 = 33,
        Code34 = 34,
        Code35 = 35,
        Code36 = 36,
        Code37 = 37,
        Code38 = 38,
        Code39 = 39,
        Code40 = 40,
        Code41 = 41,
        Code42 = 42,
        Code43 = 43,
        Code44 = 44,
        Code45 = 45,
        Code46 = 46,
        Code47 = 47,
        Code48 = 48,
        Code49 = 49,
        Code53 = 53,
        Code54 = 54,
        Code55 = 55,
        Code56 = 56,
        Code57 = 57,
        Code58 = 58,
        Code59 = 59,
        // Windows CSIDL special-folder numbers, passed to SHGetSpecialFolderPath.
        Programs = 2,
        Personal = 5,
        Favorites = 6,
        Startup = 7,
        Recent = 8,
        SendTo = 9,
        StartMenu = 11,
        MyMusic = 13,
        MyVideo = 14,
        DesktopDirectory = 16,
        Templates = 21,
        CommonStartMenu = 22,
        CommonPrograms = 23,
        CommonStartup = 24,
        CommonDesktopDirectory = 25,
        AppData = 26,
        LocalAppData = 28,
        InternetCache = 32,
        Cookies = 33,
        History = 34,
        CommonAppData = 35,
        Windows = 36,
        System = 37,
        ProgramFiles = 38,
        MyPictures = 39,
        Profile = 40,
        SystemX86 = 41,
        ProgramFilesX86 = 42,
        ProgramFilesCommon = 43,
        ProgramFilesCommonX86 = 44,
        CommonTemplates = 45,
        CommonDocuments = 46,
        CommonMusic = 53,
        CommonPictures = 54,
        CommonVideo = 55,
    }
}
