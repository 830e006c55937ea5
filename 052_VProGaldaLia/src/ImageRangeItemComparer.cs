/*
 * Sorts list-view rows of image ranges by one column. Column picks the field to compare. Values 0
 * to 5 match ImageRangeColumns and compare that field of the row's ImageRangeItem with the field's
 * own CompareTo. Any other value compares the text of the sub-item at that index. When Ascending
 * is false, the sign of the result is reversed.
 */
using System;
using System.Collections;

using Microsoft.Win32;

namespace VPro.GaldaLia
{
    public class ImageRangeItemComparer : System.Collections.IComparer
    {
        /// <summary>
        /// Each member's value is the column index that Compare's switch checks Column against, so
        /// a value here must match the position of that field's column in the list view.
        /// </summary>
        public enum ImageRangeColumns
        {
            COL_RESTOREPOINTS = 0,
            COL_RANGE = 1,
            COL_SIZE = 2,
            COL_CONTENTS = 3,
            COL_STATUS = 4,
            COL_DESTINATION = 5,
        }

        public int Column = 0;
        public bool Ascending = false;

        /// <summary>
        /// nColumn may lie outside 0 to 5; such a column uses the sub-item text comparison in the
        /// default branch.
        /// </summary>
        public ImageRangeItemComparer(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }

        int System.Collections.IComparer.Compare(Object x, Object y)
        {
            // A null x is ordered first, and a null y last, before any type check is made.
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            int nResult = 0;
            // If either row is not an LvImageRangeItem, nResult stays 0 and the pair compares
            // equal.
            if (x is LvImageRangeItem && y is LvImageRangeItem)
            {
                try
                {
                    switch (Column)
                    {
                        case (int)ImageRangeColumns.COL_RESTOREPOINTS:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.RestorePoints.CompareTo(((LvImageRangeItem)y).ImageRangeItem.RestorePoints);
                            break;
                        case (int)ImageRangeColumns.COL_RANGE:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.RangeBegin.CompareTo(((LvImageRangeItem)y).ImageRangeItem.RangeBegin);
                            break;
                        case (int)ImageRangeColumns.COL_SIZE:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.Size.CompareTo(((LvImageRangeItem)y).ImageRangeItem.Size);
                            break;
                        case (int)ImageRangeColumns.COL_CONTENTS:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.Contents.CompareTo(((LvImageRangeItem)y).ImageRangeItem.Contents);
                            break;
                        case (int)ImageRangeColumns.COL_STATUS:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.Status.CompareTo(((LvImageRangeItem)y).ImageRangeItem.Status);
                            break;
                        case (int)ImageRangeColumns.COL_DESTINATION:
                            nResult = ((LvImageRangeItem)x).ImageRangeItem.Location.CompareTo(((LvImageRangeItem)y).ImageRangeItem.Location);
                            break;
                        default:
                            // Sub-item texts are compared with string.CompareTo, which is
                            // culture-sensitive; an index with no sub-item throws
                            // ArgumentOutOfRangeException, which the catch below turns into 0.
                            nResult = ((LvImageRangeItem)x).SubItems[Column].Text.CompareTo(((LvImageRangeItem)y).SubItems[Column].Text);
                            break;
                    }
                    if (Ascending == false)
                    {
                        // Example: if x's RangeBegin is earlier than y's, CompareTo is negative;
                        // this flip makes it positive, so the later range sorts first.
                        nResult *= -1;
                    }
                }
                catch (Exception e)
                {
                    // Any exception while reading or comparing the fields makes the pair compare
                    // equal instead of ending the sort.
                    nResult = 0;
                }
            }

            return nResult;
        }
    }
}
