// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// An entry of the orb menu's recent-items list.
    /// </summary>
    public class RibbonOrbRecentItem : RibbonButton
    {
        public RibbonOrbRecentItem(string text)
        {
            Text = text;
        }
    }
}
