// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// The items of a panel, a drop-down, the orb menu or the quick-access bar.
    /// </summary>
    public class RibbonItemCollection : RibbonCollection<RibbonItem>
    {
        internal RibbonItemCollection(Func<Ribbon> owner)
            : base(owner)
        {
        }
    }
}
