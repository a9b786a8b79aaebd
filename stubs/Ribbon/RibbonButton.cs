// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A button with a large image, a small image and text; it may own drop-down items.
    /// </summary>
    public class RibbonButton : RibbonItem
    {
        private Image smallImage;
        private RibbonButtonStyle style;

        public RibbonButton()
        {
            DropDownItems = new RibbonItemCollection(() => Owner);
            DropDownArrowSize = new Size(5, 3);
        }

        public RibbonItemCollection DropDownItems { get; private set; }

        public RibbonArrowDirection DropDownArrowDirection { get; set; }

        public Size DropDownArrowSize { get; set; }

        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; OnAppearanceChanged(); }
        }

        public RibbonButtonStyle Style
        {
            get { return style; }
            set { style = value; OnAppearanceChanged(); }
        }
    }
}
