/*
 * Orders list items for a column sort: null comes first, restore-point items compare by timestamp
 * in column zero or by sub-item text in other columns, and the result is negated for descending
 * order.
 */
namespace VPro.GaldaLia
{
using System;
using System.Windows.Forms;

          #region Class - RecPointItemComparer

    /// <summary>
    /// VM Recovery Point List Comparer.
    /// </summary>
    public class RecPointItemComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Column zero selects the timestamp comparison; other values index into each item's
        /// sub-items.
        /// </summary>
        public int Column;
        public bool Ascending;
        public RecPointItemComparer(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }
        int System.Collections.IComparer.Compare(object x, object y) // Impliments System.Collections.IComparer.Compare
        {
            // A null x returns -1 before y is checked, so two nulls also give -1.
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            int c = 0;
            // A pair that is not two RestorePointItem objects compares as equal.
            if (x is RestorePointItem
                && y is RestorePointItem)
            {
                try
                {
                    if (Column == 0)
                    {
                        c = ((RestorePointItem)x).Timestamp.CompareTo(((RestorePointItem)y).Timestamp);
                    }
                    else
                    {
                        // Sub-item text compares as strings, so "10" sorts before "9".
                        c = ((ListViewItem)x).SubItems[Column].Text.CompareTo(
                        ((ListViewItem)y).SubItems[Column].Text);
                    }
                    if (!Ascending)
                    {
                        c *= -1;
                    }
                }
                catch (Exception)
                {
                    // Any failure, such as a Column past the sub-item count, makes the pair
                    // compare as equal instead of throwing.
                    c = 0;
                }
            }
            return c;
        }
    }

              #endregion // Class - RecPointItemComparer
}
