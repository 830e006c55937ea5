/*
 * Orders list rows for column sorting. The constructor fixes a column and a direction. Compare
 * uses the column constants of OSTFileFolderInfoItem to compare the name, the numeric size or the
 * date rather than the displayed text. Any other column falls back to comparing subitem text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Implements the manual sorting of items by columns.
	/// </summary>
	public class OSTFileFolderInfoComparer : IComparer 
	{
		private int m_iColumn;
        private bool m_bAscending;

		public OSTFileFolderInfoComparer(int nColumn, bool bAscending) 
		{
			m_iColumn = nColumn;
            m_bAscending = bAscending;
		}

        int IComparer.Compare(object x, object y)
        {
            // A null sorts first and is checked before the casts.
            if (x == null)
                return -1;

            if (y == null)
                return 1;

            int compareResult = 0;
            OSTFileFolderInfoItem thisItem = x as OSTFileFolderInfoItem;
            OSTFileFolderInfoItem otherItem = y as OSTFileFolderInfoItem;
            // If either object is not an OSTFileFolderInfoItem, the result stays 0 and the pair
            // counts as equal.
            if ((thisItem != null) && (otherItem != null))
            {
                try
                {
                    switch (m_iColumn)
                    {
                        case OSTFileFolderInfoItem.COL_NAME:
                            //"Name"
                            compareResult = thisItem.Info.Name.CompareTo(otherItem.FileName);
                            break;
                        case OSTFileFolderInfoItem.COL_SIZE:
                            //"Size"
                            compareResult = thisItem.FileSize.CompareTo(otherItem.FileSize);
                            break;
                        case OSTFileFolderInfoItem.COL_DATE:
                            //"Date Modified"
                            compareResult = DateTime.Compare(thisItem.FileDate, otherItem.FileDate);
                            break;
                        default:
                            compareResult = ((ListViewItem)x).SubItems[m_iColumn].Text.CompareTo(((ListViewItem)y).SubItems[m_iColumn].Text);
                            break;
                    }
                    // Descending order comes from negating the ascending result.
                    if (!m_bAscending)
                        compareResult *= -1;
                }
                catch (Exception)
                {
                    // Any exception, such as a column index past the last subitem in the default
                    // case, makes the pair equal instead of aborting the sort.
                    compareResult = 0;
                }
            }


            return compareResult;
        }
    }
}
