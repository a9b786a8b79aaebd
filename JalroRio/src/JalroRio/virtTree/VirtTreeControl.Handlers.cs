namespace JalroRio.virtTree
{
    public partial class VirtTreeControl
    {
        /// <summary>
        /// Raised when a node is selected, with the virtual element it shows.
        /// </summary>
        public delegate void NodeClickHandler(object sender, NodeClickEventArgs e);

        /// <summary>
        /// Raised when the view creates a node for an element.
        /// </summary>
        public delegate void NewNodeHandler(object sender, NewNodeEventArgs e);
    }
}
