// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The ribbon bar, docked at the top of its form. The top row holds the orb and the
    /// quick-access items, the next row the tabs, and below them the panels of the active tab with
    /// their items. A click on the orb opens the orb menu, on a tab makes it the active tab, on a
    /// button raises its Click or opens its drop-down items.
    /// </summary>
    public class Ribbon : Control
    {
        internal const int TabTop = 28;
        internal const int TabHeight = 22;
        internal const int PanelTop = TabTop + TabHeight;
        internal const int CaptionHeight = 16;

        /// <summary>
        /// Stands for the orb in hit tests.
        /// </summary>
        internal static readonly object Orb = new object();

        private RibbonTab activeTab;
        private Image orbImage;
        private int tabSpacing;
        private bool minimized;
        private object hot;
        private ContextMenuStrip dropDown;
        private readonly ToolTip toolTip = new ToolTip();

        internal Rectangle OrbBounds;

        public Ribbon()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Dock = DockStyle.Top;
            Height = 138;
            BackColor = Color.WhiteSmoke;
            Tabs = new RibbonTabCollection(this);
            OrbDropDown = new RibbonOrbDropDown();
            QuickAcessToolbar = new RibbonQuickAccessToolbar();
            Renderer = new RibbonProfessionalRenderer();
        }

        /// <summary>
        /// Raised whenever ActiveTab changes, whether the user clicked a tab or code set it.
        /// </summary>
        public event EventHandler ActiveTabChanged;

        public RibbonTabCollection Tabs { get; private set; }

        public RibbonOrbDropDown OrbDropDown { get; private set; }

        public RibbonQuickAccessToolbar QuickAcessToolbar { get; private set; }

        public RibbonRenderer Renderer { get; private set; }

        public RibbonTab ActiveTab
        {
            get { return activeTab; }
            set
            {
                if (value == activeTab)
                {
                    return;
                }
                activeTab = value;
                Invalidate();
                if (ActiveTabChanged != null)
                {
                    ActiveTabChanged(this, EventArgs.Empty);
                }
            }
        }

        public Image OrbImage
        {
            get { return orbImage; }
            set { orbImage = value; Invalidate(); }
        }

        public int TabSpacing
        {
            get { return tabSpacing; }
            set { tabSpacing = value; Invalidate(); }
        }

        /// <summary>
        /// A minimized ribbon shows only its tabs.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; Invalidate(); }
        }

        /// <summary>
        /// The first tab added becomes active without raising ActiveTabChanged; a removed active
        /// tab hands over to the first remaining one.
        /// </summary>
        internal void OnTabsChanged()
        {
            if (activeTab == null || !Tabs.Contains(activeTab))
            {
                activeTab = Tabs.Count > 0 ? Tabs[0] : null;
            }
            Invalidate();
        }

        /// <summary>
        /// Places the orb, the quick-access items, the tabs and the active tab's panels and items.
        /// Large items take the full panel height; the other sizes stack three to a column.
        /// </summary>
        internal void UpdateLayout()
        {
            OrbBounds = new Rectangle(4, 3, 44, 22);
            int x = OrbBounds.Right + 6;
            QuickAcessToolbar.Owner = this;
            foreach (RibbonItem item in QuickAcessToolbar.Items)
            {
                item.Owner = this;
                item.Bounds = new Rectangle(x, 3, 22, 22);
                x += 24;
            }
            x = 4;
            foreach (RibbonTab tab in Tabs)
            {
                int width = MeasureText(tab.Text) + 20;
                tab.Bounds = new Rectangle(x, TabTop, width, TabHeight);
                x += width + tabSpacing;
            }
            if (activeTab == null || minimized)
            {
                return;
            }
            x = 6;
            int top = PanelTop + 4;
            int height = Math.Max(3, Height - 6 - CaptionHeight - top);
            int rowHeight = height / 3;
            foreach (RibbonPanel panel in activeTab.Panels)
            {
                panel.Owner = this;
                int itemX = x + 3;
                int row = 0;
                int columnWidth = 0;
                foreach (RibbonItem item in panel.Items)
                {
                    item.Owner = this;
                    RibbonElementSizeMode size = item.SizeMode;
                    if (item is RibbonSeparator || size == RibbonElementSizeMode.Large)
                    {
                        if (row > 0)
                        {
                            itemX += columnWidth + 2;
                            row = 0;
                            columnWidth = 0;
                        }
                        int width = item is RibbonSeparator ? 6 : Math.Max(36, Math.Min(MeasureText(item.Text), 84)) + 8;
                        item.Bounds = new Rectangle(itemX, top, width, height);
                        itemX += width + 2;
                    }
                    else
                    {
                        int width = 24 + (IsDropDown(item) ? 12 : 0);
                        if (size != RibbonElementSizeMode.Compact)
                        {
                            width += Math.Min(MeasureText(item.Text), 130) + 4;
                        }
                        item.Bounds = new Rectangle(itemX, top + row * rowHeight, width, rowHeight);
                        columnWidth = Math.Max(columnWidth, width);
                        if (++row == 3)
                        {
                            itemX += columnWidth + 2;
                            row = 0;
                            columnWidth = 0;
                        }
                    }
                }
                if (row > 0)
                {
                    itemX += columnWidth + 2;
                }
                int panelWidth = Math.Max(itemX - x + 1, MeasureText(panel.Text) + 16);
                panel.Bounds = new Rectangle(x, PanelTop + 2, panelWidth, Height - 4 - PanelTop);
                x += panelWidth + 3;
            }
        }

        internal static bool IsDropDown(RibbonItem item)
        {
            RibbonButton button = item as RibbonButton;
            return button != null && button.Style != RibbonButtonStyle.Normal;
        }

        /// <summary>
        /// The part of a split button that opens its drop-down: the bottom strip of a large button,
        /// the right end of a smaller one.
        /// </summary>
        internal static Rectangle ArrowBounds(RibbonItem item)
        {
            Rectangle r = item.Bounds;
            if (item.SizeMode == RibbonElementSizeMode.Large)
            {
                return new Rectangle(r.Left, r.Bottom - 14, r.Width, 14);
            }
            return new Rectangle(r.Right - 12, r.Top, 12, r.Height);
        }

        private int MeasureText(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : TextRenderer.MeasureText(text, Font).Width;
        }

        /// <summary>
        /// What lies under a point: Orb, a tab or an item. Items of a disabled panel are not hit.
        /// </summary>
        private object HitTest(Point p)
        {
            UpdateLayout();
            if (OrbBounds.Contains(p))
            {
                return Orb;
            }
            foreach (RibbonItem item in QuickAcessToolbar.Items)
            {
                if (item.Bounds.Contains(p))
                {
                    return item;
                }
            }
            foreach (RibbonTab tab in Tabs)
            {
                if (tab.Bounds.Contains(p))
                {
                    return tab;
                }
            }
            if (activeTab == null || minimized)
            {
                return null;
            }
            foreach (RibbonPanel panel in activeTab.Panels)
            {
                if (!panel.Enabled)
                {
                    continue;
                }
                foreach (RibbonItem item in panel.Items)
                {
                    if (!(item is RibbonSeparator) && item.Bounds.Contains(p))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            object found = HitTest(e.Location);
            if (found == hot)
            {
                return;
            }
            hot = found;
            RibbonItem item = found as RibbonItem;
            toolTip.ToolTipTitle = item != null && item.ToolTipTitle != null ? item.ToolTipTitle : "";
            toolTip.SetToolTip(this, item != null ? item.ToolTip : null);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hot = null;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            object found = HitTest(e.Location);
            if (found == Orb)
            {
                OrbDropDown.BuildItems();
                OrbDropDown.Show(this, new Point(OrbBounds.Left, OrbBounds.Bottom));
            }
            else if (found is RibbonTab)
            {
                ActiveTab = (RibbonTab)found;
            }
            else if (found is RibbonItem)
            {
                Activate((RibbonItem)found, e.Location);
            }
        }

        private void Activate(RibbonItem item, Point location)
        {
            if (!item.Enabled)
            {
                return;
            }
            RibbonButton button = item as RibbonButton;
            if (button != null && button.DropDownItems.Count > 0
                && (button.Style == RibbonButtonStyle.DropDown
                    || (button.Style == RibbonButtonStyle.SplitDropDown && ArrowBounds(button).Contains(location))))
            {
                if (dropDown != null)
                {
                    dropDown.Dispose();
                }
                dropDown = new ContextMenuStrip();
                AddMenuItems(dropDown.Items, button.DropDownItems);
                dropDown.Show(this, new Point(button.Bounds.Left, button.Bounds.Bottom));
                return;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Builds menu entries for ribbon items; an entry's click raises the item's Click, and
        /// drop-down items become a submenu.
        /// </summary>
        internal static void AddMenuItems(ToolStripItemCollection target, RibbonItemCollection source)
        {
            foreach (RibbonItem item in source)
            {
                if (item is RibbonSeparator)
                {
                    target.Add(new ToolStripSeparator());
                    continue;
                }
                RibbonButton button = item as RibbonButton;
                Image image = button != null && button.SmallImage != null ? button.SmallImage : item.Image;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Text, image);
                menuItem.Enabled = item.Enabled;
                menuItem.ToolTipText = item.ToolTip;
                if (button != null && button.DropDownItems.Count > 0)
                {
                    AddMenuItems(menuItem.DropDownItems, button.DropDownItems);
                }
                if (button == null || button.Style != RibbonButtonStyle.DropDown || button.DropDownItems.Count == 0)
                {
                    RibbonItem clicked = item;
                    menuItem.Click += delegate { clicked.PerformClick(); };
                }
                target.Add(menuItem);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            UpdateLayout();
            Renderer.DrawRibbon(e.Graphics, this, hot);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            hot = null;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OrbDropDown.Dispose();
                toolTip.Dispose();
                if (dropDown != null)
                {
                    dropDown.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
