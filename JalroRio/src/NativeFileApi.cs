/*
 * Wraps Windows registry, shell icon, path-name and native file-query functions through P/Invoke,
 * with helpers that convert paths to short (8.3) or long form and read file information. The path
 * helpers size a StringBuilder from the input length and return an empty string on a zero or
 * too-large result. The file-name helpers keep only the last segment of those paths.
 * TryReadFileInfo queries an opened file's handle into unmanaged memory and copies the result into
 * out parameters.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

internal class NativeFileApi
{
	public const int ReadAccessMask = 131097;

	public const int OpenOptionsFlags = 512;

	public static readonly IntPtr InvalidHandle = new IntPtr(-2147483647);

	[DllImport("Advapi32.dll", EntryPoint = "RegOpenKeyExW", CharSet = CharSet.Unicode)]
	internal static extern int RegOpenKey(IntPtr hKey, [In] string subKey, uint options, uint sam, out IntPtr phkResult);

	[DllImport("Advapi32.dll", EntryPoint = "RegCloseKey")]
	internal static extern int RegCloseKey(IntPtr hKey);

	[DllImport("ntdll.dll", EntryPoint = "NtQueryKey")]
	internal static extern int QueryKeyName(IntPtr KeyHandle, int KeyInformationClass, ref KeyNameInfo KeyInformation, int Length, out int ResultLength);

	[DllImport("shell32.dll", EntryPoint = "ExtractIconEx", CharSet = CharSet.Auto)]
	internal static extern int ExtractIconsFromFile(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

	[DllImport("shell32.dll", EntryPoint = "ExtractIcon", CharSet = CharSet.Auto)]
	internal static extern IntPtr ExtractIconFromFile(int hInst, string lpszExeFileName, int nIcon);

	[DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern uint GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszLongPath, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpdShortPath, uint cchBuffer);

	[DllImport("kernel32.dll", EntryPoint = "GetLongPathName", CharSet = CharSet.Auto, SetLastError = true)]
	internal static extern uint GetLongPathName([MarshalAs(UnmanagedType.LPTStr)] string lpszShortPath, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpdLongPath, uint cchBuffer);

	[DllImport("ntdll.dll", EntryPoint = "NtOpenFile", CharSet = CharSet.Unicode, SetLastError = true)]
	private static extern int NtOpenFile(ref IntPtr FileHandle, uint DesiredAccess, ObjectAttributes ObjectAttributes, ref IoStatusBlock IoStatusBlock, uint ShareAccess, uint OpenOptions);

	[DllImport("ntdll.dll", EntryPoint = "NtQueryInformationFile", CharSet = CharSet.Unicode, SetLastError = true)]
	private static extern IntPtr NtQueryInformationFile(SafeFileHandle FileHandle, ref IoStatusBlock IoStatusBlock, IntPtr FileInformation, uint Length, FileInformationClass FileInformationClass);

	public static string GetShortPath(string path)
	{
		string result;
		if (string.IsNullOrEmpty(path))
		{
			result = string.Empty;
		}
		else
		{
			// Capacity is the input length plus one for the terminating null.
			int num = path.Length + 1;
			StringBuilder stringBuilder = new StringBuilder(num);
			uint shortPathName = NativeFileApi.GetShortPathName(path, stringBuilder, (uint)num);
			// On success the API returns the copied length without the null, so it must be below
			// num. Zero means the call failed, and a value at or above num is the size it needed,
			// which counts as failure with no second call. Example: "C:\Program Files" (16 chars)
			// gets a 17-char buffer, and a result of 11 for "C:\PROGRA~1" passes.
			if (shortPathName > 0u && shortPathName < (uint)num)
			{
				result = stringBuilder.ToString();
			}
			else
			{
				result = string.Empty;
			}
		}
		return result;
	}

	public static string GetShortFileName(string pathFile)
	{
		string result;
		string shortPath = NativeFileApi.GetShortPath(pathFile);
		bool flag = string.IsNullOrEmpty(shortPath);
		if (flag)
		{
			result = string.Empty;
		}
		else
		{
			// Splits only on the platform separator and returns the final segment, so
			// "C:\PROGRA~1\FOO~1.TXT" yields "FOO~1.TXT", while a path ending in a separator
			// yields an empty string.
			string[] array = shortPath.Split(new char[]
			{
				Path.DirectorySeparatorChar
			});
			bool flag2 = array == null || array.Length <= 0;
			if (flag2)
			{
				result = string.Empty;
			}
			else
			{
				result = array[array.Length - 1];
			}
		}
		return result;
	}

	public static string GetLongPath(string path)
	{
		string result;
		if (string.IsNullOrEmpty(path))
		{
			result = string.Empty;
		}
		else
		{
			int num = path.Length + 1;
			StringBuilder stringBuilder = new StringBuilder(num);
			uint num2 = NativeFileApi.GetLongPathName(path, stringBuilder, (uint)num);
			// A return at or above the buffer size is the size needed including the null, so the
			// buffer is rebuilt at exactly that size and the call is made once more. Example:
			// "C:\PROGRA~1" (11 chars) gets 12; if "C:\Program Files" needs 17, the retry with 17
			// returns 16, which passes the checks below.
			if (num2 > 0u && num2 >= (uint)num)
			{
				num = (int)num2;
				stringBuilder = new StringBuilder(num);
				num2 = NativeFileApi.GetLongPathName(path, stringBuilder, (uint)num);
			}
			bool flag = num2 <= 0u;
			if (flag)
			{
				result = string.Empty;
			}
			else
			{
				// Still too small after the single retry, so the result is empty rather than
				// truncated.
				bool flag2 = num2 >= (uint)num;
				if (flag2)
				{
					result = string.Empty;
				}
				else
				{
					result = stringBuilder.ToString();
				}
			}
		}
		return result;
	}

	public static string GetLongFileName(string pathFile)
	{
		string result;
		string longPath = NativeFileApi.GetLongPath(pathFile);
		bool flag = string.IsNullOrEmpty(longPath);
		if (flag)
		{
			result = string.Empty;
		}
		else
		{
			string[] array = longPath.Split(new char[]
			{
				Path.DirectorySeparatorChar
			});
			bool flag2 = array == null || array.Length <= 0;
			if (flag2)
			{
				result = string.Empty;
			}
			else
			{
				result = array[array.Length - 1];
			}
		}
		return result;
	}

	public static bool TryReadFileInfo(string path, out bool isValid, out FileAttributeFlags attributes, out FileType2 fileType)
	{
		// On any failure the out values stay at these defaults: not valid, no attributes and
		// FileType2.Pipe.
		bool result = false;
		IntPtr buffer = IntPtr.Zero;
		isValid = false;
		attributes = FileAttributeFlags.None;
		fileType = FileType2.Pipe;
		try
		{
			try
			{
				FileInfoBlock fileInfo = default(FileInfoBlock);
				IoStatusBlock ioStatus = default(IoStatusBlock);
				using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					// Sized to the marshaled FileInfoBlock and freed in the finally on every path,
					// including exceptions.
					buffer = Marshal.AllocHGlobal(Marshal.SizeOf(fileInfo));
					IntPtr status = NativeFileApi.NtQueryInformationFile(fileStream.SafeFileHandle, ref ioStatus, buffer, (uint)Marshal.SizeOf(fileInfo), FileInformationClass.FileIsRemoteDeviceInformation);
					// Both the returned status and the status in the IoStatusBlock must be zero to
					// count as success.
					result = status == IntPtr.Zero && ioStatus.Status == 0u;
					if (result)
					{
						fileInfo = (FileInfoBlock)Marshal.PtrToStructure(buffer, typeof(FileInfoBlock));
						isValid = fileInfo.IsValid;
						// Raw values are cast straight to the enums, so bits or codes outside the
						// named members pass through as unnamed values.
						attributes = (FileAttributeFlags)fileInfo.Attributes;
						fileType = (FileType2)fileInfo.FileType;
						result = true;
					}
				}
			}
			catch (Exception)
			{
				// Any exception, such as a missing file or denied access when the FileStream is
				// constructed, gives false.
				result = false;
			}
		}
		finally
		{
			if (buffer != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(buffer);
			}
		}
		return result;
	}

	/// <summary>
	/// Fixed layout: a uint precedes an inline 512-character UTF-16 buffer, so Name holds at most
	/// 511 characters plus the terminator.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct KeyNameInfo
	{
		private uint dummy;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
		public string Name;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private struct IoStatusBlock
	{
		public uint Status;

		public uint Information;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private struct ObjectAttributes
	{
		public uint Length;

		public uint RootDirectory;

		public string ObjectName;

		public uint Attributes;

		public IntPtr SecurityDescriptor;

		public IntPtr SecurityQualityOfService;
	}

	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private struct FileInfoBlock
	{
		public bool IsValid;

		public uint Attributes;

		public uint FileType;
	}

	/// <summary>
	/// Each value is passed as the raw information class number, so the numbers must stay as they
	/// are.
	/// </summary>
	private enum FileInformationClass
	{
		FileDirectoryInformation = 1,
		FileFullDirectoryInformation = 2,
		FileBothDirectoryInformation = 3,
		FileBasicInformation = 4,
		FileStandardInformation = 5,
		FileInternalInformation = 6,
		FileEaInformation = 7,
		FileAccessInformation = 8,
		FileNameInformation = 9,
		FileRenameInformation = 10,
		FileLinkInformation = 11,
		FileNamesInformation = 12,
		FileDispositionInformation = 13,
		FilePositionInformation = 14,
		FileFullEaInformation = 15,
		FileModeInformation = 16,
		FileAlignmentInformation = 17,
		FileAllInformation = 18,
		FileAllocationInformation = 19,
		FileEndOfFileInformation = 20,
		FileAlternateNameInformation = 21,
		FileStreamInformation = 22,
		FilePipeInformation = 23,
		FilePipeLocalInformation = 24,
		FilePipeRemoteInformation = 25,
		FileMailslotQueryInformation = 26,
		FileMailslotSetInformation = 27,
		FileCompressionInformation = 28,
		FileObjectIdInformation = 29,
		FileCompletionInformation = 30,
		FileMoveClusterInformation = 31,
		FileQuotaInformation = 32,
		FileReparsePointInformation = 33,
		FileNetworkOpenInformation = 34,
		FileAttributeTagInformation = 35,
		FileTrackingInformation = 36,
		FileIdBothDirectoryInformation = 37,
		FileIdFullDirectoryInformation = 38,
		FileValidDataLengthInformation = 39,
		FileShortNameInformation = 40,
		FileIoCompletionNotificationInformation = 41,
		FileIoStatusBlockRangeInformation = 42,
		FileIoPriorityHintInformation = 43,
		FileSfioReserveInformation = 44,
		FileSfioVolumeInformation = 45,
		FileHardLinkInformation = 46,
		FileProcessIdsUsingFileInformation = 47,
		FileNormalizedNameInformation = 48,
		FileNetworkPhysicalNameInformation = 49,
		FileIdGlobalTxDirectoryInformation = 50,
		FileIsRemoteDeviceInformation = 51,
		FileUnusedInformation = 52
	}

	public enum FileAttributeFlags
	{
		None = 0,
		ReadOnly = 1,
		Hidden = 2,
		SystemFile = 4,
		Archive = 8
	}

	public enum FileType2
	{
		Unknown = 0,
		Disk = 1,
		CharDevice = 2,
		Pipe = 3
	}
}
