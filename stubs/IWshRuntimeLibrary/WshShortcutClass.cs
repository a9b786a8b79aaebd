// Stand-in for the Windows Script Host object model (COM interop assembly IWshRuntimeLibrary):
// a shortcut read from a Shell Link (.lnk) file. Only the target path (from the LinkInfo local
// base path and common path suffix), the working directory and the arguments (from the string
// data) are read; anything else in the file is skipped.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public class WshShortcutClass : IWshShortcut
    {
        private const int HasLinkTargetIdList = 0x1;
        private const int HasLinkInfo = 0x2;
        private const int HasName = 0x4;
        private const int HasRelativePath = 0x8;
        private const int HasWorkingDir = 0x10;
        private const int HasArguments = 0x20;
        private const int IsUnicode = 0x80;

        public WshShortcutClass(string pathLink)
        {
            TargetPath = string.Empty;
            Arguments = string.Empty;
            WorkingDirectory = string.Empty;
            try
            {
                Read(File.ReadAllBytes(pathLink));
            }
            catch (Exception)
            {
                // A file that is missing or not a shell link leaves the properties empty.
            }
        }

        public string TargetPath { get; private set; }

        public string Arguments { get; private set; }

        public string WorkingDirectory { get; private set; }

        private void Read(byte[] data)
        {
            if (data.Length < 0x4C || BitConverter.ToInt32(data, 0) != 0x4C)
            {
                return;
            }
            int flags = BitConverter.ToInt32(data, 0x14);
            int pos = 0x4C;
            if ((flags & HasLinkTargetIdList) != 0)
            {
                pos += 2 + BitConverter.ToUInt16(data, pos);
            }
            string target = string.Empty;
            if ((flags & HasLinkInfo) != 0)
            {
                target = ReadLinkInfo(data, pos);
                pos += BitConverter.ToInt32(data, pos);
            }
            bool unicode = (flags & IsUnicode) != 0;
            string workingDir = string.Empty;
            string arguments = string.Empty;
            foreach (int flag in new int[] { HasName, HasRelativePath, HasWorkingDir, HasArguments })
            {
                if ((flags & flag) == 0)
                {
                    continue;
                }
                int count = BitConverter.ToUInt16(data, pos);
                int length = unicode ? count * 2 : count;
                string text = (unicode ? Encoding.Unicode : Encoding.Default).GetString(data, pos + 2, length);
                pos += 2 + length;
                if (flag == HasWorkingDir)
                {
                    workingDir = text;
                }
                else if (flag == HasArguments)
                {
                    arguments = text;
                }
            }
            TargetPath = target;
            WorkingDirectory = workingDir;
            Arguments = arguments;
        }

        // LinkInfo: the local base path and the common path suffix, in their Unicode form when
        // the header is long enough to give their offsets.
        private static string ReadLinkInfo(byte[] data, int start)
        {
            int headerSize = BitConverter.ToInt32(data, start + 4);
            int linkInfoFlags = BitConverter.ToInt32(data, start + 8);
            if ((linkInfoFlags & 0x1) == 0)
            {
                return string.Empty;
            }
            if (headerSize >= 0x24)
            {
                return ReadUnicodeZ(data, start + BitConverter.ToInt32(data, start + 0x1C))
                    + ReadUnicodeZ(data, start + BitConverter.ToInt32(data, start + 0x20));
            }
            return ReadAnsiZ(data, start + BitConverter.ToInt32(data, start + 0x10))
                + ReadAnsiZ(data, start + BitConverter.ToInt32(data, start + 0x18));
        }

        private static string ReadAnsiZ(byte[] data, int pos)
        {
            int end = Array.IndexOf(data, (byte)0, pos);
            return Encoding.Default.GetString(data, pos, end - pos);
        }

        private static string ReadUnicodeZ(byte[] data, int pos)
        {
            int end = pos;
            while (data[end] != 0 || data[end + 1] != 0)
            {
                end += 2;
            }
            return Encoding.Unicode.GetString(data, pos, end - pos);
        }
    }
}
