// Stand-in for the Windows Script Host object model (COM interop assembly IWshRuntimeLibrary):
// the shell object's interface, with the one member the program calls.
namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }
}
