// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The tabs of a ribbon. The first tab added becomes the active one.
    /// </summary>
    public class RibbonTabCollection : Collection<RibbonTab>
    {
        private readonly Ribbon ribbon;

        internal RibbonTabCollection(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }

        protected override void InsertItem(int index, RibbonTab item)
        {
            base.InsertItem(index, item);
            item.Owner = ribbon;
            ribbon.OnTabsChanged();
        }

        protected override void SetItem(int index, RibbonTab item)
        {
            base.SetItem(index, item);
            item.Owner = ribbon;
            ribbon.OnTabsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Owner = null;
            base.RemoveItem(index);
            ribbon.OnTabsChanged();
        }

        protected override void ClearItems()
        {
            foreach (RibbonTab tab in this)
            {
                tab.Owner = null;
            }
            base.ClearItems();
            ribbon.OnTabsChanged();
        }
    }
}
