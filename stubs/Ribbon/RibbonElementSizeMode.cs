// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// Sizes an item can take in a panel, from smallest to largest. The value 0 means "not set".
    /// </summary>
    public enum RibbonElementSizeMode
    {
        DropDown = 2,
        Compact = 3,
        Medium = 4,
        Large = 5
    }
}
