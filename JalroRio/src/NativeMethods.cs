using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The kernel32 file calls of DirectoryHelper, FileHelper and PathHelper, in their wide forms so
/// that paths with the extended "\\?\" prefix pass (PathHelper.NormalizeLongPath).
/// </summary>
internal static class NativeMethods
{
    /// <summary>
    /// WIN32_FILE_ATTRIBUTE_DATA; Attributes is dwFileAttributes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFileData
    {
        public int Attributes;
        public uint CreationTimeLow;
        public uint CreationTimeHigh;
        public uint LastAccessTimeLow;
        public uint LastAccessTimeHigh;
        public uint LastWriteTimeLow;
        public uint LastWriteTimeHigh;
        public uint FileSizeHigh;
        public uint FileSizeLow;
    }

    /// <summary>CreateDirectory(path, securityAttributes).</summary>
    [DllImport("kernel32.dll", EntryPoint = "CreateDirectoryW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool CreateDirectory(string path, IntPtr securityAttributes);

    /// <summary>GetFileAttributesEx(path, infoLevel, data); level 0 is GetFileExInfoStandard.</summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFileAttributesExW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool GetFileAttributesEx(string path, int level, ref NativeFileData data);

    /// <summary>CopyFile(source, target, failIfExists).</summary>
    [DllImport("kernel32.dll", EntryPoint = "CopyFileW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool CopyFile(string source, string target, [MarshalAs(UnmanagedType.Bool)] bool failIfExists);

    /// <summary>GetFullPathName(path, bufferLength, buffer, filePart); returns the length.</summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFullPathNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern int GetFullPathName(string path, int bufferLength, StringBuilder buffer, IntPtr filePart);
}
