// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// The colours RibbonProfessionalRenderer draws with (the ribbon's own background is its
    /// BackColor). Public and settable so that it can be edited and serialised.
    /// </summary>
    public class RibbonProfesionalRendererColorTable
    {
        public RibbonProfesionalRendererColorTable()
        {
            Text = Color.Black;
            OrbBackground = Color.SteelBlue;
            TabActive = Color.White;
            TabBorder = Color.DarkGray;
            PanelBackground = Color.White;
            PanelBorder = Color.Silver;
            PanelCaption = Color.Gainsboro;
            ButtonSelected = Color.LightSkyBlue;
        }

        public Color Text { get; set; }

        public Color OrbBackground { get; set; }

        public Color TabActive { get; set; }

        public Color TabBorder { get; set; }

        public Color PanelBackground { get; set; }

        public Color PanelBorder { get; set; }

        public Color PanelCaption { get; set; }

        public Color ButtonSelected { get; set; }
    }
}
