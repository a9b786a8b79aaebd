// Stand-in for a namespace of the Windows Forms ribbon control library: the program only writes
// `using System.Windows.Forms.Ribbon;` and uses none of its types. The library's class
// System.Windows.Forms.Ribbon has the same name, and one assembly cannot hold both, nor can two
// referenced assemblies (CS0434); so this file is compiled into JalroRio itself, where a namespace
// declared in the program's source is taken for that using directive (warning CS0435).
namespace System.Windows.Forms.Ribbon
{
}
