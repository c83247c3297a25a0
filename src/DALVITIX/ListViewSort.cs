using System;
using System.Collections;
using System.Windows.Forms;

namespace DALVITIX
{
    /// <summary>
    /// Sorts a ListView by the clicked column. Each click on the same column reverses the order.
    /// </summary>
    public class ListViewSort : IComparer
    {
        private int mColumn;
        private bool mIsNumber;
        private SortOrder mOrder;

        private ListViewSort(int column, bool isnumber, SortOrder order)
        {
            mColumn = column;
            mIsNumber = isnumber;
            mOrder = order;
        }

        /// <summary>
        /// Sorts lv by e.Column: as numbers when isnumber is true, as text otherwise. The first
        /// click on a column sorts ascending.
        /// </summary>
        public static void ColBasicSort(ListView lv, object sender, ColumnClickEventArgs e, bool isnumber)
        {
            ListViewSort last = lv.ListViewItemSorter as ListViewSort;
            SortOrder order = SortOrder.Ascending;
            if (last != null && last.mColumn == e.Column && last.mOrder == SortOrder.Ascending)
                order = SortOrder.Descending;
            lv.ListViewItemSorter = new ListViewSort(e.Column, isnumber, order);
            lv.Sort();
        }

        public int Compare(object x, object y)
        {
            string a = GetText((ListViewItem)x);
            string b = GetText((ListViewItem)y);
            int result;
            double da, db;
            if (mIsNumber && double.TryParse(a, out da) && double.TryParse(b, out db))
                result = da.CompareTo(db);
            else
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            return mOrder == SortOrder.Descending ? -result : result;
        }

        private string GetText(ListViewItem item)
        {
            return mColumn < item.SubItems.Count ? item.SubItems[mColumn].Text : "";
        }
    }
}
