// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A tab of the ribbon; while it is the active tab its panels are shown.
    /// </summary>
    public class RibbonTab
    {
        private string text;

        internal Ribbon Owner;

        public RibbonTab()
        {
            Panels = new RibbonPanelCollection(this);
        }

        public RibbonPanelCollection Panels { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// Where the tab's header was drawn at the last layout of its ribbon.
        /// </summary>
        public Rectangle Bounds { get; internal set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (Owner != null)
                {
                    Owner.Invalidate();
                }
            }
        }
    }
}
