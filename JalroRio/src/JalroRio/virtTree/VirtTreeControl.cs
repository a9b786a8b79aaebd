/*
 * Shows a virtElement hierarchy rooted at BaseNode_Reference as a TreeView under one top node,
 * with only the container element types shown. Refresh_TreeView_Complete first prunes view nodes
 * that no longer match an element child, then adds missing children and sorts each level by text.
 * A collapsed node's children are filled lazily when it is expanded. View nodes are matched to
 * elements by name: Refresh_TreeView uses the node Name key, Tree_FindVirtItem_FromView uses the
 * node's full path relative to the top node, and SelectElement walks down by names. NodeClicked
 * reports a selected element, and NewNodeEvent reports each view node as it is created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace JalroRio.virtTree
{
    public partial class VirtTreeControl : TreeView
    {
        /// <summary>
        /// This is set while Item_AfterExpand refreshes, so any AfterExpand raised during that
        /// refresh returns at once.
        /// </summary>
        private bool _EventIsBlock;
        private IContainer components;
        /// <summary>
        /// This is the root of the shown hierarchy. When it is null, the top node gets empty text
        /// and all its children are pruned.
        /// </summary>
        private virtElement _BaseNode_Reference;

        public virtElement BaseNode_Reference
        {
            get
            {
                return _BaseNode_Reference;
            }
            set
            {
                _BaseNode_Reference = value;
            }
        }

        /// <summary>
        /// The element is looked up again from the selected node's path on each read, and is null
        /// when nothing is selected or the path does not resolve.
        /// </summary>
        public virtElement SelectedVirtElement
        {
            get
            {
                return Tree_FindVirtItem_FromView(SelectedNode);
            }
        }

        public VirtTreeControl()
        {
            InitializeComponent();
        }

        public void Refresh_TreeView_Complete()
        {
            TreeNode topNode;

            this.BeginUpdate();
            // The top node is created only once. Later refreshes reuse Nodes[0] and do not update
            // its Text or Name.
            if (this.Nodes.Count == 0)
            {
                topNode = new TreeNode();
                
                if (BaseNode_Reference == null)
                {
                    topNode.Text = "";
                }
                else
                {
                    topNode.Text = BaseNode_Reference.Name;
                }

                // Name must equal Text, because Tree_FindVirtItem_FromView strips Nodes[0].Name
                // from FullPath, which is built from Text.
                topNode.Name = topNode.Text;
                topNode.ImageIndex = 0;
                topNode.SelectedImageIndex = 0;

                this.Nodes.Add(topNode);
            }
            else
            {
                topNode = this.Nodes[0];
            }

            // Refresh_TreeView descends into a child only when its parent is expanded. With the
            // top node expanded, its children and their children are filled, so collapsed nodes
            // still show an expand glyph.
            this.Nodes[0].Expand();

            // Pruning runs before adding, so stale nodes are gone before IndexOfKey decides which
            // children already exist.
            Refresh_TreeView_Clear(topNode, BaseNode_Reference);
            Refresh_TreeView(topNode, BaseNode_Reference);

            this.EndUpdate();

            if (SelectedNode == null)
                SelectedNode = topNode;
        }

        private void Refresh_TreeView_Clear(TreeNode ViewParentItem, virtElement ItemsContainer)
        {
            // Going from the last index down keeps the remaining indices valid when a node is
            // removed. A kept node is pruned recursively against its matching element.
            for (int i = ViewParentItem.Nodes.Count - 1; i >= 0; i--)
            {
                var Item_Tree = ItemsContainer;
                virtElement Item_Virt = null;

                if (Item_Tree != null)
                    Item_Virt = ItemsContainer.FindItem(ViewParentItem.Nodes[i].Name, null);

                if (Item_Virt != null)
                {
                    Refresh_TreeView_Clear(ViewParentItem.Nodes[i], Item_Virt);
                    continue;
                }

                // A node is removed when the container is null or FindItem finds no element with
                // the node's Name.
                ViewParentItem.Nodes.Remove(ViewParentItem.Nodes[i]);
            }
        }

        private void Refresh_TreeView(TreeNode ViewParentItem, virtElement VirtParentItems)
        {
            if (VirtParentItems == null)
                return;

            for (int i = 0; i < VirtParentItems.ChildCount; i++)
            {
                // GetType() is compared exactly, so subclasses of these five types are skipped as
                // well.
                if (!(VirtParentItems.ChildList[i].GetType() == typeof(RegistryKeyItem) || VirtParentItems.ChildList[i].GetType() == typeof(FolderNode) ||
                    VirtParentItems.ChildList[i].GetType() == typeof(RegistryRootItem) || VirtParentItems.ChildList[i].GetType() == typeof(PathNode) ||
                    VirtParentItems.ChildList[i].GetType() == typeof(GroupNode)))
                    continue;

                TreeNode node_obj = null;
                // IndexOfKey matches on the node Name key, and in WinForms that match ignores
                // case.
                var index = ViewParentItem.Nodes.IndexOfKey(VirtParentItems.ChildList[i].Name);

                if (index == -1)
                {
                    node_obj = new TreeNode();
                    
                    node_obj.Text = VirtParentItems.ChildList[i].Name;
                    node_obj.Name = VirtParentItems.ChildList[i].Name;

                    ViewParentItem.Nodes.Add(node_obj);

                    // The event fires only for newly created nodes, after they have been attached
                    // to their parent.
                    if (NewNodeEvent != null)
                        NewNodeEvent(this, new NewNodeEventArgs(VirtParentItems.ChildList[i], node_obj));
                }
                else
                {
                    node_obj = ViewParentItem.Nodes[index];
                }
                
                // Children of a collapsed node are not filled here. Item_AfterExpand fills them
                // when that node opens.
                if (node_obj.Parent != null && node_obj.Parent.IsExpanded)
                    Refresh_TreeView(node_obj, VirtParentItems.ChildList[i]);
            }

            bool flag;
            // This is a bubble sort by Text with culture-aware string.Compare, repeated until a
            // pass makes no swap. For example, [b, a, c] becomes [a, b, c] on the first pass, and
            // the second pass ends the loop.
            do
            {
                flag = false;
                for (int j = 1; j < ViewParentItem.Nodes.Count; j++)
                {
                    if (string.Compare(ViewParentItem.Nodes[j - 1].Text, ViewParentItem.Nodes[j].Text) > 0)
                    {
                        var upItem = ViewParentItem.Nodes[j];
                        ViewParentItem.Nodes.Remove(upItem);
                        ViewParentItem.Nodes.Insert(j - 1, upItem);
                        flag = true;
                    }
                }
            }
            while (flag);
        }    

        /// <summary>
        /// The expanded node is refreshed as a parent that is now expanded, so its children are
        /// filled and get their own children one level further down.
        /// </summary>
        private void Item_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (_EventIsBlock)
                return;

            _EventIsBlock = true;
            
            this.BeginUpdate();

            virtElement folder = Tree_FindVirtItem_FromView(e.Node);

            if (folder != null)
            {
                Refresh_TreeView(e.Node, folder);
            }

            this.EndUpdate();

            _EventIsBlock = false;
        }

        /// <summary>
        /// The node's FullPath has the top node's name removed and separators converted before it
        /// is resolved from BaseNode_Reference. For example, "Root\A\B" under top "Root" becomes
        /// "A\B" and is then converted. An empty remainder means the base itself. A null node, or a
        /// null base, gives null.
        /// </summary>
        private virtElement Tree_FindVirtItem_FromView(TreeNode node)
        {
            TreeNode parent = node;

            while (parent != null)
            {
                string full_path = node.FullPath;

                string path = full_path;

                // A path that does not start with the top node's name is passed to FindItem_InPath
                // unchanged.
                if (path.StartsWith(Nodes[0].Name))
                {
                    path = path.Substring(Nodes[0].Name.Length);
                    // FindItem_InPath splits on the platform separator, the view joins with '\'.
                    path = path.Trim('\\').Replace('\\', System.IO.Path.DirectorySeparatorChar);
                }

                virtElement virt_item = null;

                if (BaseNode_Reference != null)
                {
                    if (string.IsNullOrEmpty(path))
                        virt_item = BaseNode_Reference;
                    else
                        virt_item = BaseNode_Reference.FindItem_InPath(path);
                }

                return virt_item;
            }

            return null;
        }

        /// <summary>
        /// NodeClicked is raised only when a handler is attached and the node resolves to an
        /// element.
        /// </summary>
        private void Item_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (NodeClicked == null)
                return;

            virtElement virt_item = Tree_FindVirtItem_FromView(e.Node);

            if (virt_item == null)
                return;
            
            NodeClicked(this, new NodeClickEventArgs(virt_item));
        }

        public event NodeClickHandler NodeClicked;

        public event NewNodeHandler NewNodeEvent;

        /// <summary>
        /// Builds the ancestor chain from root to ItemSelect using Parent, and treats its first
        /// entry as Nodes[0]. It then matches each later entry to a child by a case-sensitive name
        /// comparison. For item C with parents B and A, the chain is [A, B, C]: start at Nodes[0],
        /// then find B, then C. Nothing is selected if a level is missing, such as children under a
        /// collapsed node that were never filled.
        /// </summary>
        internal void SelectElement(virtElement ItemSelect)
        {
            while (ItemSelect != null)
            {
                // An empty tree or a null item leaves the selection unchanged.
                if (this.Nodes.Count == 0)
                    break;

                var search_vector = new List<virtElement>();
                search_vector.Insert(0, ItemSelect);

                while (search_vector[0].Parent != null)
                {
                    search_vector.Insert(0, search_vector[0].Parent);
                }

                var item_view = Nodes[0];

                for (int i = 1; i < search_vector.Count; i++)
                {
                    bool found = false;

                    foreach (TreeNode vi in item_view.Nodes)
                    {
                        if (string.Equals(vi.Name, search_vector[i].Name))
                        {
                            item_view = vi;
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                        return;
                }

                SelectedNode = item_view;

                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VirtTreeControl
            // 
            this.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.Item_AfterExpand);
            this.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.Item_AfterSelect);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Carries the element and the TreeNode just created for it to NewNodeEvent handlers.
        /// </summary>
        public class NewNodeEventArgs : System.EventArgs
        {
            private virtElement _Virt_Item;
            private TreeNode _New_Node;

            public NewNodeEventArgs(virtElement VirtItem, TreeNode NewNode)
            {
                Virt_Item = VirtItem;
                New_Node = NewNode;
            }

            public virtElement Virt_Item
            {
                get
                {
                    return _Virt_Item;
                }

                set
                {
                    _Virt_Item = value;
                }
            }

            public TreeNode New_Node
            {
                get
                {
                    return _New_Node;
                }

                set
                {
                    _New_Node = value;
                }
            }
        }

        /// <summary>
        /// Carries the element resolved from a selected node to NodeClicked handlers.
        /// </summary>
        public class NodeClickEventArgs : System.EventArgs
        {
            private virtElement _Virt_Item;

            public NodeClickEventArgs(virtElement VirtItem)
            {
                Virt_Item = VirtItem;
            }

            public virtElement Virt_Item
            {
                get
                {
                    return _Virt_Item;
                }

                set
                {
                    _Virt_Item = value;
                }
            }
        }
    }
}
