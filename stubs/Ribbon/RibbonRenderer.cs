// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// Draws a ribbon from the layout the ribbon has computed.
    /// </summary>
    public abstract class RibbonRenderer
    {
        internal abstract void DrawRibbon(Graphics g, Ribbon ribbon, object hot);
    }
}
