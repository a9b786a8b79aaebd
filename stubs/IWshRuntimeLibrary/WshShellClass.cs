// Stand-in for the Windows Script Host object model (COM interop assembly IWshRuntimeLibrary):
// the shell object, which opens shortcut files.
namespace IWshRuntimeLibrary
{
    public class WshShellClass : WshShell
    {
        /// <summary>
        /// Returns the shortcut object for the given .lnk path; a file that is missing or
        /// cannot be read gives a shortcut whose properties are empty, as for a new shortcut.
        /// </summary>
        public virtual object CreateShortcut(string PathLink)
        {
            return new WshShortcutClass(PathLink);
        }
    }
}
