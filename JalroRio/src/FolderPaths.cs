using System;
using System.IO;
using System.Xml;

using JalroRio;

/// <summary>
/// One folder redirect of the virtual file tree: the label the tree shows (output folder) and the
/// folders it stands for on this machine (base folder, plus the cache and temp folders derived
/// from it). Folders are kept without a trailing separator; the getters add one on request,
/// because the callers compare folders in the form "C:\Folder\".
/// </summary>
class FolderPaths
{
    private string baseFolder;
    private string cacheFolder;
    private string tempFolder;
    private string outputFolder;

    public FolderPaths()
    {
        baseFolder = string.Empty;
        cacheFolder = string.Empty;
        tempFolder = string.Empty;
        outputFolder = string.Empty;
    }

    public FolderPaths Clone()
    {
        return (FolderPaths)MemberwiseClone();
    }

    /// <summary>
    /// The folders are stored as the machine resolved them (RefreshEntries expands them before
    /// setting), so the first flag gives the same folder either way; the second appends the
    /// trailing separator.
    /// </summary>
    public string GetBaseFolder(bool resolved, bool withSeparator)
    {
        return Format(baseFolder, withSeparator);
    }

    public string GetCacheFolder(bool resolved, bool withSeparator)
    {
        return Format(cacheFolder, withSeparator);
    }

    public string GetTempFolder(bool resolved, bool withSeparator)
    {
        return Format(tempFolder, withSeparator);
    }

    /// <summary>
    /// The label, with the trailing separator when asked: that form is compared with the folder
    /// labels and used for the isolation lookup; the bare form names the tree node.
    /// </summary>
    public string GetOutputFolder(bool withSeparator)
    {
        return Format(outputFolder, withSeparator);
    }

    public void SetBaseFolder(string path)
    {
        baseFolder = Trim(path);
    }

    public void SetCacheFolder(string path)
    {
        cacheFolder = Trim(path);
    }

    public void SetTempFolder(string path)
    {
        tempFolder = Trim(path);
    }

    public void SetOutputFolder(string path)
    {
        outputFolder = Trim(path);
    }

    /// <summary>
    /// Writes one element, named as ShellFolderRoot.ReadEntries looks for it, under parent.
    /// </summary>
    public void SaveToXml(XmlElement parent)
    {
        XmlElement element = parent.OwnerDocument.CreateElement(StringTable.GetString(60038));
        element.SetAttribute("output", virtElement.PrepareNameForXML(outputFolder, true));
        element.SetAttribute("base", virtElement.PrepareNameForXML(baseFolder, true));
        element.SetAttribute("cache", virtElement.PrepareNameForXML(cacheFolder, true));
        element.SetAttribute("temp", virtElement.PrepareNameForXML(tempFolder, true));
        parent.AppendChild(element);
    }

    /// <summary>
    /// False for an element without an output folder, which is then not added.
    /// </summary>
    public bool LoadFromXml(XmlNode node)
    {
        XmlElement element = node as XmlElement;
        if (element == null || string.IsNullOrEmpty(element.GetAttribute("output")))
            return false;

        SetOutputFolder(virtElement.PrepareNameForXML(element.GetAttribute("output"), false));
        SetBaseFolder(virtElement.PrepareNameForXML(element.GetAttribute("base"), false));
        SetCacheFolder(virtElement.PrepareNameForXML(element.GetAttribute("cache"), false));
        SetTempFolder(virtElement.PrepareNameForXML(element.GetAttribute("temp"), false));
        return true;
    }

    /// <summary>
    /// Drops trailing separators, except from a bare root such as "\".
    /// </summary>
    private static string Trim(string path)
    {
        path = path ?? string.Empty;
        string trimmed = path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        return trimmed.Length > 0 ? trimmed : path;
    }

    private static string Format(string path, bool withSeparator)
    {
        if (withSeparator && path.Length > 0 && !path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            return path + Path.DirectorySeparatorChar;
        return path;
    }
}
