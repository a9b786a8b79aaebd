// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Base of everything placed in a panel, a drop-down, the orb menu or the quick-access bar.
    /// </summary>
    public class RibbonItem
    {
        private string text;
        private Image image;
        private bool enabled = true;
        private RibbonElementSizeMode maxSizeMode;
        private RibbonElementSizeMode minSizeMode;

        /// <summary>
        /// The ribbon that last laid this item out; changes repaint it.
        /// </summary>
        internal Ribbon Owner;

        public event EventHandler Click;

        public object Tag { get; set; }

        public string AltKey { get; set; }

        public string ToolTip { get; set; }

        public string ToolTipTitle { get; set; }

        public Image ToolTipImage { get; set; }

        /// <summary>
        /// Where the item was drawn at the last layout of its ribbon.
        /// </summary>
        public Rectangle Bounds { get; internal set; }

        public string Text
        {
            get { return text; }
            set { text = value; OnAppearanceChanged(); }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; OnAppearanceChanged(); }
        }

        /// <summary>
        /// A disabled item is drawn grey and ignores clicks.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; OnAppearanceChanged(); }
        }

        public RibbonElementSizeMode MaxSizeMode
        {
            get { return maxSizeMode; }
            set { maxSizeMode = value; OnAppearanceChanged(); }
        }

        public RibbonElementSizeMode MinSizeMode
        {
            get { return minSizeMode; }
            set { minSizeMode = value; OnAppearanceChanged(); }
        }

        /// <summary>
        /// The size the item is drawn in: its largest allowed size (Large when none is set), but
        /// never below its smallest allowed size.
        /// </summary>
        internal RibbonElementSizeMode SizeMode
        {
            get
            {
                RibbonElementSizeMode size = maxSizeMode == 0 ? RibbonElementSizeMode.Large : maxSizeMode;
                if (minSizeMode > size)
                {
                    size = minSizeMode;
                }
                return size;
            }
        }

        /// <summary>
        /// Raises Click as a user's click does; a disabled item does nothing.
        /// </summary>
        public void PerformClick()
        {
            if (enabled && Click != null)
            {
                Click(this, EventArgs.Empty);
            }
        }

        internal void OnAppearanceChanged()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }
    }
}
