using System.Windows.Forms;

/// <summary>
/// The view kind registered for a ribbon tab. A value type: MainRibbonForm.RegisterTabMode reads an
/// entry out of its list, changes Kind and writes it back.
/// </summary>
internal struct TabBinding
{
    public RibbonTab Tab;
    public PanelKind Kind;

    public TabBinding(RibbonTab tab, PanelKind kind)
    {
        Tab = tab;
        Kind = kind;
    }
}
