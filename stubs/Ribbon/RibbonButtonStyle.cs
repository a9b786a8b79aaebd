// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// Normal raises Click; DropDown opens the drop-down items; SplitDropDown raises Click on its
    /// main part and opens the drop-down items from its arrow part.
    /// </summary>
    public enum RibbonButtonStyle
    {
        Normal,
        DropDown,
        SplitDropDown
    }
}
