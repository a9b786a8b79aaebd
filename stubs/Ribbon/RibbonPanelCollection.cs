// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The panels of a tab, drawn left to right in this order.
    /// </summary>
    public class RibbonPanelCollection : Collection<RibbonPanel>
    {
        private readonly RibbonTab tab;

        internal RibbonPanelCollection(RibbonTab tab)
        {
            this.tab = tab;
        }

        protected override void InsertItem(int index, RibbonPanel item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, RibbonPanel item)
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
            if (tab.Owner != null)
            {
                tab.Owner.Invalidate();
            }
        }
    }
}
