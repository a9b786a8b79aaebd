using System.IO;

namespace Data
{
    /// <summary>
    /// Path parts of the host's file system.
    /// </summary>
    internal static class HostDataDirs
    {
        /// <summary>
        /// The character after a drive letter, as in "C:\"; a root containing it is a drive.
        /// </summary>
        public static readonly string VolumeSeperator = Path.VolumeSeparatorChar.ToString();
    }
}
