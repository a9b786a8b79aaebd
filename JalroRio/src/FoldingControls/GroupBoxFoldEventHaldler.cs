namespace FoldingControls
{
    public delegate void GroupBoxFoldEventHaldler(object sender, FoldEventArgs e);
}
