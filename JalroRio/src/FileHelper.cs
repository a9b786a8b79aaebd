using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

internal class FileHelper
{
    #region Private Methods

    /// <summary>
    /// True only for an existing object without the directory attribute; a directory, or a missing
    /// path, gives false.
    /// </summary>
    internal static bool IsFile(string path)
    {
        NativeMethods.NativeFileData fileData = default(NativeMethods.NativeFileData);
        bool found = NativeMethods.GetFileAttributesEx(path, 0, ref fileData);

        if (found && fileData.Attributes != -1)
            return (fileData.Attributes & (int)FileAttributes.Directory) == 0;

        return false;
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Returns true if the file system object is a File.
    /// </summary>
    /// <param name="path">Full path to a file or directory.</param>
    /// <returns>True if the file system object is a File.</returns>
    public static bool FileExists(string path)
    {
        bool result = false;
        try
        {
            if (path == null)
                return false;
            if (path.Length == 0)
                return false;

            // A bad or unreadable path leaves the result false; exceptions are swallowed below.
            path = PathHelper.GetFullPath(path);
            result = IsFile(path);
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

    /// <summary>
    /// Copy a file.  Supports Long File Paths.
    /// </summary>
    /// <param name="source">File to copy.</param>
    /// <param name="target">Destination name.</param>
    /// <param name="overWrite">True to overwrite, false otherwise.</param>
    public static void CopyFile(string source, string target, bool overWrite)
    {
        string subsource = PathHelper.NormalizeLongPath(source);
        string subtarget = PathHelper.NormalizeLongPath(target);

        // The native flag means "fail if exists", so it is the inverse of overWrite; with
        // overWrite false, an existing target raises Win32Exception.
        if (!NativeMethods.CopyFile(subsource, subtarget, !overWrite))
        {
            int err = Marshal.GetLastWin32Error();
            throw new Win32Exception(err, String.Format(StringTable.een(49113), err, subsource, subtarget, new Win32Exception(err).Message));
        }
    }
    #endregion
}
