// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// Direction in which a button's drop-down arrow points.
    /// </summary>
    public enum RibbonArrowDirection
    {
        Down,
        Left
    }
}
