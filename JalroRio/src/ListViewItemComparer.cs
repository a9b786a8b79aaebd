/*
 * Orders ListView rows by the text of one subitem column, case-insensitively, in the direction
 * given by SortOrder; a ListView using it as its sorter calls Compare for each pair of rows.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

class ListViewItemComparer : IComparer
{
    private int column;
    private System.Windows.Forms.SortOrder order;
    private CaseInsensitiveComparer ObjectCompare;
    public int SortColumn
    {
        get { return column; }
        set { column = value; }
    }

    public ListViewItemComparer()
    {
        column = 0;
        order = System.Windows.Forms.SortOrder.None;
        ObjectCompare = new CaseInsensitiveComparer();
    }

    public System.Windows.Forms.SortOrder SortOrder
    {
        get { return order; }
        set { order = value; }
    }

    public int Compare(object x, object y)

    {
       ListViewItem ObjectListViewItem1 = (ListViewItem)x;
       ListViewItem ObjectListViewItem2 = (ListViewItem)y;

        int compareResult;
        // SortColumn must be a valid subitem index for both rows, otherwise indexing SubItems
        // throws.
        compareResult = ObjectCompare.Compare( ObjectListViewItem1.SubItems[column].Text, 
        ObjectListViewItem2.SubItems[column].Text);
        // Descending negates the result; with SortOrder.None every pair compares as equal.
        if (order == System.Windows.Forms.SortOrder.Ascending) 
            return compareResult;
        else if(order == System.Windows.Forms.SortOrder.Descending) 
            return (-compareResult); 
        else 
            return 0;
    }

}
