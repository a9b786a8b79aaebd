using System;
using System.IO;

/// <summary>
/// Paths of the current session: the last project file, the folder the project dialogs open in,
/// and the capture folder, which is the capture section's FilePath.
/// </summary>
class ProjectPaths
{
    private ScanDocument document;
    private string lastProjectFile;
    private string projectDirectory;

    public ProjectPaths(ScanDocument document)
    {
        this.document = document;
    }

    /// <summary>
    /// The file the project was last loaded from or saved to; a save without "save as" writes to
    /// it again without asking.
    /// </summary>
    public string LastProjectFile
    {
        get { return lastProjectFile; }
        set { lastProjectFile = value; }
    }

    /// <summary>
    /// The folder of the last loaded project, or the user's documents before any was loaded.
    /// </summary>
    public string ProjectDirectory
    {
        get
        {
            if (string.IsNullOrEmpty(projectDirectory))
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return projectDirectory;
        }
    }

    public string SaveDirectory
    {
        get { return ProjectDirectory; }
    }

    public void RememberProjectPath(string filePath)
    {
        projectDirectory = Path.GetDirectoryName(filePath);
    }

    public string CaptureFolder
    {
        get { return document.Thumbnails.FilePath; }
    }

    /// <summary>
    /// A folder picked by the user becomes the capture folder: its parent is the save directory
    /// and its name the sub-folder.
    /// </summary>
    public string SelectedCaptureFolder
    {
        set { document.Thumbnails.ApplyFilePath(value.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar); }
    }
}
