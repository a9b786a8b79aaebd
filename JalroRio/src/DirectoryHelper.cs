using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// Builds missing directories one level at a time from the root, so each parent exists before its
/// child is created.
/// </summary>
internal class DirectoryHelper
{
    /// <summary>
    /// Creates every missing directory along a path.
    /// </summary>
    /// <param name="path">Full path to a directory.</param>
    public static void CreateDirectoryPath(string path)
    {
        // An empty path fails here with ArgumentNullException, the same as a null one.
        if (String.IsNullOrEmpty(path))
            throw new ArgumentNullException("path");

        string[] parts;
        string root;
        GetPathParts(path, out root, out parts);

        foreach (string part in parts)
        {
            // The path is rebuilt without the extended prefix that GetPathParts stripped;
            // CreateDirectory adds it back only when the running path passes 250 characters.
            root = PathHelper.CombinePaths(root, part);

            // Levels that already exist are skipped, so running this on a complete path creates
            // nothing.
            if (!DirectoryExists(root))
                CreateDirectory(root);
        }
    }

    #region Private Methods

    private static void CreateDirectory(string path)
    {
        // Paths over 250 characters get the extended prefix so the native call is not limited by
        // the classic path length.
        path = PathHelper.NormalizeLongPath(path);

        if (!NativeMethods.CreateDirectory(path, IntPtr.Zero))
        {
            int err = Marshal.GetLastWin32Error();
            throw new Win32Exception(err, String.Format(StringTable.een(48656), err, path, new Win32Exception(err).Message));
        }
    }

    internal static bool IsDirectory(string path)
    {
        NativeMethods.NativeFileData fileData = default(NativeMethods.NativeFileData);
        bool found = NativeMethods.GetFileAttributesEx(path, 0, ref fileData);

        // An attribute value of -1 is treated as not found even when the lookup reports success.
        if (found && fileData.Attributes != -1)
            return (fileData.Attributes & (int)FileAttributes.Directory) != 0;

        return false;
    }
    #endregion

    /// <summary>
    /// Returns true if the file system object is a Directory.
    /// </summary>
    /// <param name="path">Full path to a file or directory.</param>
    /// <returns>True if the file system object is a Directory.</returns>
    public static bool DirectoryExists(string path)
    {
        bool result = false;
        try
        {
            if (path == null)
                return false;
            if (path.Length == 0)
                return false;

            // Any of the exceptions caught below makes the result false instead of reaching the
            // caller.
            path = PathHelper.GetFullPath(path);
            result = IsDirectory(path);
        }
        catch (ArgumentException)
        {
        }
        catch (NotSupportedException)
        {
        }
        catch (System.Security.SecurityException)
        {
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
        return result;
    }

    #region Private Methods

    private static void GetPathParts(string path, out string root, out string[] parts)
    {
        // The prefix is removed first so the root found is the drive or share, not the prefix
        // itself.
        path = PathHelper.StripExtendedPrefix(path);

        root = PathHelper.GetPathRoot(path);
        // remove the Root from the path.
        string pathRemainder = path.Substring(root.Length);

        // trim the path and split it on the directory separators.
        parts = pathRemainder.Trim(PathHelper.PathSeparators).Split(PathHelper.PathSeparators);
    }
    #endregion
}
