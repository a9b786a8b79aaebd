using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal class PathHelper
{
    private static string longPathPrefix;
    private static string uncLongPathPrefix;
    internal static char[] PathSeparators;

    static PathHelper()
    {
        longPathPrefix = @"\\?\";
        uncLongPathPrefix = @"\\?\UNC\";
        PathSeparators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
    }

    /// <summary>
    /// Converts a path to the extended Windows format.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>Path in extended format.</returns>
    internal static string ToExtendedPath(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        // We are already in Extended Windows format.
        if (path.StartsWith(longPathPrefix))
            return path;

        // Convert this format: \\On\the\network\path.txt to: \\?\UNC\On\the\network\path.txt
        if (path.StartsWith(@"\\"))
            return String.Concat(uncLongPathPrefix, path.Substring(2));

        // Any other path, including a relative one, just gets the prefix; for example C:\a becomes
        // \\?\C:\a.
        return String.Concat(longPathPrefix, path);
    }

    /// <summary>
    /// Converts paths longer than 250 characters to the extended Windows format.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>Normalized path.</returns>
    internal static string NormalizeLongPath(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        // We are already in Extended Windows format.
        if (path.StartsWith(longPathPrefix))
            return path;

        // Paths of 250 characters or fewer stay unchanged, which leaves room under the classic 260
        // limit for a file name.
        if (path.Length > 250)
            return ToExtendedPath(path);

        return path;
    }

    /// <summary>
    /// Get the path without the extended format prefix.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>File path without the prefix.</returns>
    internal static string StripExtendedPrefix(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        if (!path.StartsWith(longPathPrefix))
            return path;

        // Convert this format: \\?\UNC\SERVER\share\file.txt to: SERVER\share\file.txt
        if (path.StartsWith(uncLongPathPrefix, StringComparison.OrdinalIgnoreCase))
            return path.Substring(uncLongPathPrefix.Length);

        // Convert this format: \\?\C:\BASE\PATH to: C:\BASE\PATH
        return path.Substring(longPathPrefix.Length);
    }

    /// <summary>
    /// Returns the root from a full path.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>Root of the path.</returns>
    internal static string GetPathRoot(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        // The drive root takes priority over a network root.
        if (!String.IsNullOrEmpty(GetDriveRoot(path)))
            return GetDriveRoot(path);

        if (!String.IsNullOrEmpty(GetUncRoot(path)))
            return GetUncRoot(path);

        return String.Empty;
    }

    /// <summary>
    /// Returns the drive root (for example C:) from a path.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>Drive root of the path.</returns>
    internal static string GetDriveRoot(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        int colonIndex = path.IndexOf(':');
        // A colon at index 0 is not a drive; a backslash before the colon also rules out a drive
        // root.
        if (colonIndex > 0)
        {
            int slashIndex = path.IndexOf('\\');
            if (slashIndex < 0 || slashIndex > colonIndex)
                return path.Substring(0, colonIndex + 1);
        }

        return String.Empty;
    }

    /// <summary>
    /// Returns the \\server\share root from a network path.
    /// </summary>
    /// <param name="path">File path.</param>
    /// <returns>Network root of the path.</returns>
    internal static string GetUncRoot(string path)
    {
        if (String.IsNullOrEmpty(path))
            return path;

        string remainder = path;
        // The double backslash may sit anywhere, not only at the start; everything before it is
        // kept in the root.
        int uncIndex = remainder.IndexOf(@"\\", StringComparison.Ordinal);
        if (uncIndex < 0)
            return String.Empty;

        string partialroot = remainder.Substring(0, uncIndex + @"\\".Length);
        remainder = remainder.Remove(0, uncIndex + @"\\".Length);
        uncIndex = remainder.IndexOf('\\');
        // A missing server name, as in \\\share, gives no root.
        if (uncIndex <= 0)
            return String.Empty;

        partialroot = String.Concat(partialroot, remainder.Substring(0, uncIndex + 1));
        remainder = remainder.Remove(0, uncIndex + 1);
        uncIndex = remainder.IndexOf('\\');
        // Grab the entire \\svr\share path, also checking for GAPs in share names...
        if (uncIndex < 0)
        {
            // A path ending at the share name, such as \\svr\share, takes the rest of the string
            // as the share.
            uncIndex = remainder.Length;
        }
        else if (uncIndex == 0)
        {
            return String.Empty;
        }
        partialroot = String.Concat(partialroot, remainder.Substring(0, uncIndex));

        // Check for a GAP in the share name...
        if (partialroot[partialroot.Length - 1] == '\\')
            return String.Empty;

        return partialroot;
    }

    public static string GetFullPath(string path)
    {
        path = NormalizeLongPath(path);

        StringBuilder buffer = new StringBuilder();

        // The first call, with a zero-length buffer, returns the required size; the second fills
        // the buffer.
        int length = NativeMethods.GetFullPathName(path, 0, buffer, IntPtr.Zero);
        buffer.Length = length;
        length = NativeMethods.GetFullPathName(path, buffer.Length, buffer, IntPtr.Zero);

        // Zero or less from the second call means failure and raises Win32Exception with the last
        // error.
        if (length <= 0)
        {
            int err = Marshal.GetLastWin32Error();
            throw new Win32Exception(err, String.Format(StringTable.een(49046), err, path, new Win32Exception(err).Message));
        }

        return buffer.ToString();
    }

    /// <summary>
    /// Turns alternative separators into the directory separator and collapses repeated ones, so
    /// "C:/Tools//app.exe" becomes "C:\Tools\app.exe"; a leading pair (UNC path) is kept.
    /// </summary>
    internal static void CleanSlashes(ref string path)
    {
        if (String.IsNullOrEmpty(path))
            return;

        string separator = Path.DirectorySeparatorChar.ToString();
        string cleaned = path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        bool isUnc = cleaned.StartsWith(separator + separator);
        while (cleaned.Contains(separator + separator))
            cleaned = cleaned.Replace(separator + separator, separator);

        path = isUnc ? separator + cleaned : cleaned;
    }

    internal static string CombinePaths(string path1, string path2)
    {
        // An empty part returns the other one unchanged, so separators are not normalised in that
        // case.
        if (String.IsNullOrEmpty(path1))
            return path2;

        if (String.IsNullOrEmpty(path2))
            return path1;

        // Separators at the join are trimmed so exactly one separator comes between the parts.
        path1 = path1.TrimEnd(PathSeparators).Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        path2 = path2.TrimStart(PathSeparators).Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);

        return String.Concat(path1, StringTable.een(37462), path2);
    }
}
