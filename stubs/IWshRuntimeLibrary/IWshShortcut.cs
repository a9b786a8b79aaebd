// Stand-in for the Windows Script Host object model (COM interop assembly IWshRuntimeLibrary):
// the shortcut interface, with the members the program reads.
namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; }

        string Arguments { get; }

        string WorkingDirectory { get; }
    }
}
