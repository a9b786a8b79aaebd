// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// The panels of a tab, drawn left to right in this order.
    /// </summary>
    public class RibbonPanelCollection : RibbonCollection<RibbonPanel>
    {
        internal RibbonPanelCollection(RibbonTab tab)
            : base(() => tab.Owner)
        {
        }
    }
}
