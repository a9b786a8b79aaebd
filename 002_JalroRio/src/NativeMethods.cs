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
    /// WIN32_FILE_ATTRIBUTE_DATA; bof is dwFileAttributes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFileData
    {
        public int bof;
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
    internal static extern bool boe(string path, IntPtr securityAttributes);

    /// <summary>GetFileAttributesEx(path, infoLevel, data); level 0 is GetFileExInfoStandard.</summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFileAttributesExW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool boc(string path, int level, ref NativeFileData data);

    /// <summary>CopyFile(source, target, failIfExists).</summary>
    [DllImport("kernel32.dll", EntryPoint = "CopyFileW", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    internal static extern bool bod(string source, string target, [MarshalAs(UnmanagedType.Bool)] bool failIfExists);

    /// <summary>GetFullPathName(path, bufferLength, buffer, filePart); returns the length.</summary>
    [DllImport("kernel32.dll", EntryPoint = "GetFullPathNameW", CharSet = CharSet.Unicode, SetLastError = true)]
    internal static extern int bob(string path, int bufferLength, StringBuilder buffer, IntPtr filePart);
}
