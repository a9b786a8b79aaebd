// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// The window that hosts a Ribbon. The library draws the ribbon into the caption; this
    /// stand-in keeps the ordinary window frame.
    /// </summary>
    public class RibbonForm : Form
    {
    }
}
