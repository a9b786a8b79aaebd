// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// The row of small buttons beside the orb.
    /// </summary>
    public class RibbonQuickAccessToolbar : RibbonItem
    {
        public RibbonQuickAccessToolbar()
        {
            Items = new RibbonItemCollection(() => Owner);
        }

        public RibbonItemCollection Items { get; private set; }
    }
}
