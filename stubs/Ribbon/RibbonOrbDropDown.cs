// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.ComponentModel;

namespace System.Windows.Forms
{
    /// <summary>
    /// The menu the orb opens: its menu items, then the recent items, then the option buttons.
    /// The Opening event runs before the menu is built, so its handlers can change the lists.
    /// </summary>
    public class RibbonOrbDropDown : ContextMenuStrip
    {
        internal RibbonOrbDropDown()
        {
            MenuItems = new RibbonItemCollection(() => null);
            OptionItems = new RibbonItemCollection(() => null);
            RecentItems = new RibbonItemCollection(() => null);
        }

        public RibbonItemCollection MenuItems { get; private set; }

        public RibbonItemCollection OptionItems { get; private set; }

        public RibbonItemCollection RecentItems { get; private set; }

        /// <summary>
        /// Corner rounding of the library's own menu frame; the stand-in draws a plain menu.
        /// </summary>
        public int BorderRoundness { get; set; }

        protected override void OnOpening(CancelEventArgs e)
        {
            base.OnOpening(e);
            if (!e.Cancel)
            {
                BuildItems();
            }
        }

        internal void BuildItems()
        {
            Items.Clear();
            Ribbon.AddMenuItems(Items, MenuItems);
            if (RecentItems.Count > 0)
            {
                Items.Add(new ToolStripSeparator());
                Ribbon.AddMenuItems(Items, RecentItems);
            }
            if (OptionItems.Count > 0)
            {
                Items.Add(new ToolStripSeparator());
                Ribbon.AddMenuItems(Items, OptionItems);
            }
        }
    }
}
