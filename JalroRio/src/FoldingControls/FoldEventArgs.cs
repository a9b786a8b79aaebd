using System;

namespace FoldingControls
{
    /// <summary>
    /// Data of UC_foldingGroupBox.GroupBoxFoldChanged; the new state is the box's Folded.
    /// </summary>
    public class FoldEventArgs : EventArgs
    {
    }
}
