/*
 * Shows the direct children of one tree element as ListView items keyed by name and maps selected
 * items back to elements. Setting Node_Reference triggers a refresh that first drops items whose
 * text no longer matches a child, then adds items for new children, and then raises
 * RefreshItemEvent for every item so subscribers fill in text and subitems, before sorting.
 * Selection changes and leaving the control raise SelectionChangedEvent.
 */
using System;
using System.Collections.Generic;
using JalroRio;

namespace JalroRio.virtTree
{
    public class VirtElementListView : System.Windows.Forms.ListView
    {

        public delegate void RefreshItemHandler(object sender, RefreshItemEventArgs e);
        public delegate void SelectionChangedHandler(Object sender, SelectionChangedEventArgs e);
        public class RefreshItemEventArgs : EventArgs
        {
            public RefreshItemEventArgs(virtElement VirtItem, System.Windows.Forms.ListViewItem ListItem)
            {
                Virt_Item = VirtItem;
                List_Item = ListItem;
            }

            public virtElement Virt_Item { get; set; }
            public System.Windows.Forms.ListViewItem List_Item { get; set; }
        }


        public class SelectionChangedEventArgs : EventArgs
        {
            public SelectionChangedEventArgs(virtElement[] VirtItems)
            {
                Virt_Items = VirtItems;
            }

            public virtElement[] Virt_Items { get; set; }
        }


        public VirtElementListView()
            :base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assigning this field directly bypasses the refresh that the Node_Reference setter
        /// performs.
        /// </summary>
        public virtElement m_Node_Reference;

        public virtElement Node_Reference
        {
            get
            {
                return m_Node_Reference;
            }
            set
            {
                m_Node_Reference = value;
                Refresh_ListView();
            }
        }


        /// <summary>
        /// Removal runs before creation so each child ends up with one item, and the event step
        /// runs last so subscribers see the complete item set; BeginUpdate and EndUpdate hold off
        /// redrawing until all steps finish.
        /// </summary>
        public void Refresh_ListView()
        {

            this.BeginUpdate();
            try
            {

                #region ListView
                //use existing items if available
                RemoveOldListViewItems();
                CheckCreateNewListViewItems();
                RefreshListViewItems();
                this.Sort();
                #endregion
            }
            finally
            {
                this.EndUpdate(); 
            }
        }



        /// <summary>
        /// With no node the list is cleared, and the loop then has no items to examine. Otherwise
        /// it runs backwards so RemoveAt does not shift items still to be checked; matching uses
        /// the item text against child names, ignoring case.
        /// </summary>
        private void RemoveOldListViewItems()
        {
            if (Node_Reference == null)
                this.Items.Clear();

            for (int i = this.Items.Count - 1; i >= 0; i--)
            {
                if (Node_Reference.FindItem(this.Items[i].Text, null) == null)
                    this.Items.RemoveAt(i);
            }
        }

        /// <summary>
        /// Nothing happens without a subscriber. Elements are found again by item text, so the
        /// element passed on can be null when no child matches that text.
        /// </summary>
        private void RefreshListViewItems()
        {
            if (RefreshItemEvent == null)
                return;

            foreach (System.Windows.Forms.ListViewItem item in this.Items)
            {
                virtElement element = Node_Reference.FindItem(item.Text, null);
                RefreshItemEvent(this, new RefreshItemEventArgs(element, item));
            }
        }

        /// <summary>
        /// The loop only guards against a null node and runs at most once. Items are keyed by
        /// element name, so children sharing a name get a single item.
        /// </summary>
        private void CheckCreateNewListViewItems()
        {
            virtElement Node_Reference_local = Node_Reference;
            while (Node_Reference_local != null)
            {
                foreach (virtElement element in Node_Reference.ChildList)
                {

                    if (!this.Items.ContainsKey(element.Name))
                    {
                        System.Windows.Forms.ListViewItem Item_New = new System.Windows.Forms.ListViewItem();
                        Item_New.Text = element.Name;
                        Item_New.Name = element.Name;
                        this.Items.Add(Item_New);
                    }
                }
                break;
            }
        }


        // this is called when the items are to be rewritten to update the text/subitem-text
        public event RefreshItemHandler RefreshItemEvent;


        // this is called when the selection has changed
        public event SelectionChangedHandler SelectionChangedEvent;


        /// <summary>
        /// Returns null rather than an empty array when nothing is selected. Elements are found by
        /// item key, so an entry can be null when no child matches.
        /// </summary>
        public virtElement[] CollectSelectedItems()
        {
            if (SelectedItems.Count == 0)
                return null;

            List<virtElement> retElements = new List<virtElement>();
            foreach (System.Windows.Forms.ListViewItem item in SelectedItems)
            {
                 retElements.Add(Node_Reference.FindItem(item.Name, null));
            }

            return retElements.ToArray();
        }



        public virtElement[] SelectedVirtElements
        {
            get
            {
                return CollectSelectedItems();

            }
        }


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Passes null event arguments, so SelectionChangedEvent handlers must accept a null
        /// argument.
        /// </summary>
        private void VirtElementListView_Leave(object sender, EventArgs e)
        {
            if (SelectionChangedEvent != null)
                SelectionChangedEvent(this, null);
        }

        /// <summary>
        /// The ListView raises ItemSelectionChanged for each item whose selection state changes, so
        /// one user action can raise SelectionChangedEvent several times.
        /// </summary>
        private void VirtElementListView_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            if (SelectionChangedEvent != null)
                SelectionChangedEvent(this, new SelectionChangedEventArgs(CollectSelectedItems()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from the constructor to attach the selection and leave handlers that raise
        /// SelectionChangedEvent.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VirtElementListView
            // 
            this.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.VirtElementListView_ItemSelectionChanged);
            this.Leave += new EventHandler(VirtElementListView_Leave);
            this.ResumeLayout(false);

        }

    }
}
