// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// A vertical line between items of a panel, or a separator line in a drop-down.
    /// </summary>
    public class RibbonSeparator : RibbonItem
    {
    }
}
