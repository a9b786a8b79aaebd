using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;

/// <summary>
/// Manages Project History stored in the user settings
/// </summary>
class RecentProjects {
    public RecentProjects() {
    }

    /// <summary>
    /// Adds the Item to Project History
    /// </summary>
    /// <param name="item"></param>
    public static void AddRecentProject(string item) {
    // Keeps at most 8 entries, newest first.
    const int MAXITEMS = 8;

    StringCollection Project_History = Program.Settings.ProjectHistory;
    if(Project_History == null) {
        Project_History = new StringCollection();
    }

    // An existing entry is moved to the front instead of being added twice.
    bool success = Project_History.Contains(item);
    
    if(success) {
        Project_History.Remove(item);
        Project_History.Insert(0, item);
        // The collection is assigned back so the settings property sees the change.
        Program.Settings.ProjectHistory = Project_History;
        return;
    }
    
    // With a full list the entry at index 7 is dropped before inserting, which keeps the count at
    // 8.
    if(Project_History.Count >= MAXITEMS) {
        Project_History.RemoveAt(7);
        Project_History.Insert(0, item);
        Program.Settings.ProjectHistory = Project_History;
        return;
    }

    Project_History.Insert(0, item);
    Program.Settings.ProjectHistory = Project_History;
    }

    /// <summary>
    /// Removes an Item from Project History
    /// </summary>
    /// <param name="item"></param>
    public static void RemoveRecentProject(string item)
    {
        if(string.IsNullOrEmpty(item)) {
            return;
        }

        // Assumes the stored history exists; a null history throws here.
        StringCollection Project_History = Program.Settings.ProjectHistory;
        Project_History.Remove(item);
        Program.Settings.ProjectHistory = Project_History;
    }

    /// <summary>
    /// Checks whether the given path exists in the recent folder list
    /// </summary>
    /// <param name="item">The path to check</param>
    /// <returns></returns>
    public static bool ContainsRecentProject(string item) {
        if(string.IsNullOrEmpty(item)) {
            return false;
        }

        // A null history means nothing has been stored yet.
        StringCollection Project_History = Program.Settings.ProjectHistory;
        return Project_History != null && Project_History.Contains(item);
    }
}
