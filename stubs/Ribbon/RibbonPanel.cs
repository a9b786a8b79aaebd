// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A captioned group of items on a tab. A disabled panel greys out and ignores all its items.
    /// </summary>
    public class RibbonPanel
    {
        private string text;
        private bool enabled = true;
        private bool buttonMoreVisible = true;
        private bool buttonMoreEnabled = true;

        internal Ribbon Owner;

        public RibbonPanel()
        {
            Items = new RibbonItemCollection(() => Owner);
        }

        public RibbonItemCollection Items { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// The library shows this image when the panel is collapsed; this stand-in never collapses
        /// panels.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Where the panel was drawn at the last layout of its ribbon.
        /// </summary>
        public Rectangle Bounds { get; internal set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        /// <summary>
        /// Whether the small "more" mark is drawn in the caption's corner.
        /// </summary>
        public bool ButtonMoreVisible
        {
            get { return buttonMoreVisible; }
            set { buttonMoreVisible = value; Changed(); }
        }

        public bool ButtonMoreEnabled
        {
            get { return buttonMoreEnabled; }
            set { buttonMoreEnabled = value; Changed(); }
        }

        private void Changed()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }
    }
}
