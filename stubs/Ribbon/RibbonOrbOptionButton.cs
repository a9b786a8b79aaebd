// Stand-in for the Windows Forms ribbon control library (namespace System.Windows.Forms), which no
// package registry serves: only the members MainRibbonForm uses, drawn plainly.
namespace System.Windows.Forms
{
    /// <summary>
    /// A button at the foot of the orb menu (for example Options or Exit).
    /// </summary>
    public class RibbonOrbOptionButton : RibbonButton
    {
    }
}
