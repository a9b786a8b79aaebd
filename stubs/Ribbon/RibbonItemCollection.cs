// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The items of a panel, a drop-down, the orb menu or the quick-access bar; a change repaints
    /// the ribbon that shows them.
    /// </summary>
    public class RibbonItemCollection : Collection<RibbonItem>
    {
        private readonly Func<Ribbon> owner;

        internal RibbonItemCollection(Func<Ribbon> owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RibbonItem item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, RibbonItem item)
        {
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }

        private void Changed()
        {
            Ribbon ribbon = owner();
            if (ribbon != null)
            {
                ribbon.Invalidate();
            }
        }
    }
}
