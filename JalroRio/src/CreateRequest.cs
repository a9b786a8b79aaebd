/*
 * Bundles the create settings with up to three optional strings, each filled by a longer
 * constructor overload or later through its property; the strings stay null until one of these
 * sets them, and nothing here checks their contents.
 */
using System;
using static JalroRio.EvaLang.LangKeys;

/// <summary>
/// Holds the settings plus optional default name, filter and dialog kind for a create action; the
/// Location and Target properties return the filter and dialog kind.
/// </summary>
internal class CreateRequest
{
    private CreateSettings mCreateSettings;
    private string mDefaultNameOrPath = null;
    private string mFileDialogExtensionFilter = null;
    private string mFileDialogToUse = null;

    public CreateRequest()
    {
    }
    /// <summary>
    /// Sets only the settings, so Name, Location and Target all read back as null.
    /// </summary>
    public CreateRequest(CreateSettings p_CreateSettings)
    {
        mCreateSettings = p_CreateSettings;
    }
    /// <summary>
    /// Each richer constructor rejects null for the strings it takes; the setters accept null.
    /// </summary>
    public CreateRequest(CreateSettings p_CreateSettings, string p_DefaultNameOrPath)
    {
        // Only null is rejected; an empty string passes and is stored as the default name.
        if (p_DefaultNameOrPath == null) { throw new ArgumentNullException(StringTable.GetString(36941)); }
        mCreateSettings = p_CreateSettings;
        mDefaultNameOrPath = p_DefaultNameOrPath;
    }
    public CreateRequest(CreateSettings p_CreateSettings, string p_DefaultNameOrPath, string p_FileDialogExtensionFilter)
    {
        if (p_DefaultNameOrPath == null) { throw new ArgumentNullException(StringTable.GetString(36941)); }
        // Checks run in argument order, so when several strings are null the name's error is the
        // one thrown.
        if (p_FileDialogExtensionFilter == null) { throw new ArgumentNullException(StringTable.GetString(36967)); }
        mCreateSettings = p_CreateSettings;
        mDefaultNameOrPath = p_DefaultNameOrPath;
        mFileDialogExtensionFilter = p_FileDialogExtensionFilter;
    }
    /// <summary>
    /// p_OfdSfd is stored unchanged and read back through Target; beyond the null check its value
    /// is not examined.
    /// </summary>
    public CreateRequest(CreateSettings p_CreateSettings, 
        string p_DefaultNameOrPath, string p_FileDialogExtensionFilter, string p_OfdSfd)
    {
        if (p_DefaultNameOrPath == null) { throw new ArgumentNullException(StringTable.GetString(36941)); }
        if (p_FileDialogExtensionFilter == null) { throw new ArgumentNullException(StringTable.GetString(36967)); }
        if (p_OfdSfd == null) { throw new ArgumentNullException(StringTable.GetString(36923)); }
        mCreateSettings = p_CreateSettings;
        mDefaultNameOrPath = p_DefaultNameOrPath;
        mFileDialogExtensionFilter = p_FileDialogExtensionFilter;
        mFileDialogToUse = p_OfdSfd;
    }
    public CreateSettings Settings
    {
        get { return mCreateSettings; }
        // Replacing the settings leaves the three stored strings as they were.
        set { mCreateSettings = value; }
    }
    public string Name
    {
        get { return mDefaultNameOrPath; }
        set { mDefaultNameOrPath = value; }
    }
    public string Location
    {
        get { return mFileDialogExtensionFilter; }
        set { mFileDialogExtensionFilter = value; }
    }
    public string Target
    {
        get { return mFileDialogToUse; }
        set { mFileDialogToUse = value; }
    }
}
