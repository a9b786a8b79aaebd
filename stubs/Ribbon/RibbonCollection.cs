// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Collections.ObjectModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// A list of ribbon parts; a change repaints the ribbon that shows them.
    /// </summary>
    public abstract class RibbonCollection<T> : Collection<T>
    {
        private readonly Func<Ribbon> owner;

        internal RibbonCollection(Func<Ribbon> owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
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
