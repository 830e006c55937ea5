/*
 * Shows restore points for a volume history view and sorts them together with FFBItem rows.
 * RestorePointHistoryItem extends RestorePointItem. It lays out either six or four columns, and
 * its Delete removes each underlying image through the protector. RestorePointHistoryItemComparer
 * orders rows by date and size using their raw values, and by other columns using cell text. It
 * handles RestorePointItem and FFBItem in any pairing, so both kinds can share one list.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Adds history column layouts and deletion to RestorePointItem; the data properties and the
    /// image list come from the base class.
    /// </summary>
    class RestorePointHistoryItem : RestorePointItem
	{
		/// <summary>
		/// Indexes for the six-column layout built by ShowProperties; they match HistoryColumns in
		/// the comparer.
		/// </summary>
		public const int COLUMN_DATETIME = 0;
        public const int COLUMN_CONTENTS = 1;
        public const int COLUMN_SIZE = 2;
        public const int COLUMN_STATUS = 3;
        public const int COLUMN_TYPE = 4;
        public const int COLUMN_LOCATION = 5;
        /// <summary>
        /// Indexes for the four-column layout built by ShowProperties2.
        /// </summary>
        public const int COLUMN2_DATE_CREATED = 0;
        public const int COLUMN2_DRIVES = 1;
        public const int COLUMN2_TYPE = 2;
        public const int COLUMN2_FILE_NAME = 3;

		/// <summary>
		/// Array sizes for the two layouts; each must equal the number of constants in its set.
		/// </summary>
		int m_iNumColumns = 6;
        int m_iNumColumns2 = 4;

		public RestorePointHistoryItem( VProConnection vProConn, VProObj.Volume vol, VProObj.Image img) :
			base(vProConn, vol, img)
		{
		}
		
		/// <summary>
		/// Removes every image behind this item in turn. Only an access-denied error stops the loop
		/// and propagates; any other failure is ignored and the next image is still tried.
		/// </summary>
		public void Delete()
		{
            foreach (ImageRestorePoint rp in alImageRestorePoints)
            {
                try
                {
                    // Incremental images are removed with their whole image set; other images are
                    // removed on their own.
                    if (rp.Image.Type == VProObj.eIMAGE_TYPE.eIMAGE_INCREMENTAL)
                    {
                        ((VProAuto.IProtectorAuto11)m_Connection.Protector).RemoveImageSetEx(rp.Volume.ID, rp.Image.ID, true);
                    }
                    else
                    {
                        ((VProAuto.IProtectorAuto11)m_Connection.Protector).RemoveImageEx(rp.Volume.ID, rp.Image.ID, true);
                    }
                }
                catch (UnauthorizedAccessException e)
                {
                    throw e;
                }
                catch (Exception) { }
            }
        }

		/// <summary>
		/// The date cell becomes the item's Text (subitem 0), and the remaining five are appended
		/// after it, so the sorted column indexes line up with COLUMN_*.
		/// </summary>
		public override void ShowProperties()
		{
            try
            {
                SubItems.Clear();

                //queue up the subitems and then fill them all in one fell swoop
                ListViewItem.ListViewSubItem[] sitems = new ListViewItem.ListViewSubItem[m_iNumColumns];

                sitems[0] = new ListViewItem.ListViewSubItem(this, DateTime);
                sitems[1] = new ListViewItem.ListViewSubItem(this, Contents);
                sitems[2] = new ListViewItem.ListViewSubItem(this, UIMainUtils.GetSizeString(uSize));
                sitems[3] = new ListViewItem.ListViewSubItem(this, Status);
                sitems[4] = new ListViewItem.ListViewSubItem(this, CreationType);
                sitems[5] = new ListViewItem.ListViewSubItem(this, DisplayLocation);

                // Set the caption to the date
                Text = sitems[COLUMN_DATETIME].Text;
                // Holds columns 1 to 5; column 0 is already shown through Text.
                ListViewItem.ListViewSubItem[] sitemsReallyUsed = new ListViewItem.ListViewSubItem[m_iNumColumns - 1];
                //start at column 1 to skip the caption
                Array.Copy(sitems, 1, sitemsReallyUsed, 0, m_iNumColumns - 1);
                SubItems.AddRange(sitemsReallyUsed);
                ImageIndex = m_Icon;
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
		}

        /// <summary>
        /// The same pattern as ShowProperties, but with the four-column layout; the type cell is
        /// built from the image type and the reason.
        /// </summary>
        public void ShowProperties2()
        {
            try
            {
                SubItems.Clear();

                //queue up the subitems and then fill them all in one fell swoop
                ListViewItem.ListViewSubItem[] sitems = new ListViewItem.ListViewSubItem[m_iNumColumns2];
                sitems[COLUMN2_DATE_CREATED] = new ListViewItem.ListViewSubItem(this, DateTime);
                sitems[COLUMN2_DRIVES] = new ListViewItem.ListViewSubItem(this, Contents);
                sitems[COLUMN2_TYPE] = new ListViewItem.ListViewSubItem(this, VProUtils.GetImageTypeString(ImageType, Reason));
                sitems[COLUMN2_FILE_NAME] = new ListViewItem.ListViewSubItem(this, Filename);

                // Set the caption to the date
                Text = sitems[COLUMN2_DATE_CREATED].Text;
                // Sized from the array rather than m_iNumColumns2, giving the three non-caption
                // cells.
                ListViewItem.ListViewSubItem[] sitemsReallyUsed = new ListViewItem.ListViewSubItem[sitems.Length - 1];
                //start at column 1 to skip the caption
                Array.Copy(sitems, 1, sitemsReallyUsed, 0, sitems.Length - 1);
                SubItems.AddRange(sitemsReallyUsed);
                ImageIndex = m_Icon;
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }
	}

	/// <summary>
	/// Sorts history rows; the default constructor gives column 0 (date) ascending.
	/// </summary>
	public class RestorePointHistoryItemComparer : System.Collections.IComparer  
	{
		private int column;
		private bool isAscending = true; 
		
        /// <summary>
        /// Enum values 0 to 5 are the column indexes in the six-column layout.
        /// </summary>
        public enum HistoryColumns 
		{
            COL_DATE, COL_CONTENTS, COL_SIZE, COL_STATUS, COL_TYPE, COL_DESTINATION
        };

        public RestorePointHistoryItemComparer()
		{
		}
		
		public RestorePointHistoryItemComparer(int column, bool isAscending)
		{
			this.column = column;
			this.isAscending = isAscending;
		}


		int System.Collections.IComparer.Compare(Object x, Object y) 
		{
			if (x == null)
				return -1;
			if (y == null)
				return 1;

			int compare = 0;

            // Date and size compare the raw Timestamp and uSize, so "2 GB" sorts after "900 MB".
            // Other columns compare the cell text.
            if (x is RestorePointItem && y is RestorePointItem)
            {
                try
                {
                    switch (column)
                    {
                        case (int)HistoryColumns.COL_DATE:
                            compare = ((RestorePointItem)x).Timestamp.CompareTo(((RestorePointItem)y).Timestamp);
                            break;
                        case (int)HistoryColumns.COL_SIZE:
                            compare = ((RestorePointItem)x).uSize.CompareTo(((RestorePointItem)y).uSize);
                            break;
                        default:
                            compare = ((ListViewItem)x).SubItems[column].Text.CompareTo(((ListViewItem)y).SubItems[column].Text);
                            break;
                    }

                    if (isAscending == false)
                        compare *= -1;

                }
                catch (Exception)
                {
                    compare = 0;
                }
            }
            else if (x is FFBItem && y is FFBItem)
            {
                // The same rules for two FFBItem rows.
                try
                {
                    switch (column)
                    {
                        case (int)HistoryColumns.COL_DATE:
                            compare = ((FFBItem)x).Timestamp.CompareTo(((FFBItem)y).Timestamp);
                            break;
                        case (int)HistoryColumns.COL_SIZE:
                            compare = ((FFBItem)x).uSize.CompareTo(((FFBItem)y).uSize);
                            break;
                        default:
                            compare = ((ListViewItem)x).SubItems[column].Text.CompareTo(((ListViewItem)y).SubItems[column].Text);
                            break;
                    }

                    if (isAscending == false)
                        compare *= -1;

                }
                catch (Exception)
                {
                    compare = 0;
                }
            }
            else if (x is FFBItem && y is RestorePointItem)
            {
                // Mixed pairs use the same keys in both orders, so the two kinds interleave by
                // date or size. Unrelated types stay at 0.
                try
                {
                    switch (column)
                    {
                        case (int)HistoryColumns.COL_DATE:
                            compare = ((FFBItem)x).Timestamp.CompareTo(((RestorePointItem)y).Timestamp);
                            break;
                        case (int)HistoryColumns.COL_SIZE:
                            compare = ((FFBItem)x).uSize.CompareTo(((RestorePointItem)y).uSize);
                            break;
                        default:
                            compare = ((ListViewItem)x).SubItems[column].Text.CompareTo(((ListViewItem)y).SubItems[column].Text);
                            break;
                    }

                    if (isAscending == false)
                        compare *= -1;

                }
                catch (Exception)
                {
                    compare = 0;
                }
            }
            else if (x is RestorePointItem && y is FFBItem)
            {
                try
                {
                    switch (column)
                    {
                        case (int)HistoryColumns.COL_DATE:
                            compare = ((RestorePointItem)x).Timestamp.CompareTo(((FFBItem)y).Timestamp);
                            break;
                        case (int)HistoryColumns.COL_SIZE:
                            compare = ((RestorePointItem)x).uSize.CompareTo(((FFBItem)y).uSize);
                            break;
                        default:
                            compare = ((ListViewItem)x).SubItems[column].Text.CompareTo(((ListViewItem)y).SubItems[column].Text);
                            break;
                    }

                    if (isAscending == false)
                        compare *= -1;

                }
                catch (Exception)
                {
                    compare = 0;
                }
            }
			

			// Nulls were already handled above: a null x sorts first, and a null y sorts after x.
			return compare;
		}

        /// <summary>
        /// Settable so a list view can reuse one comparer when the clicked column or direction
        /// changes.
        /// </summary>
        public int SortColumn
		{
			get { return column; }
			set { column = value; }
		}
	
		public bool IsAscending
		{
			get { return isAscending; }
			set { isAscending = value; }		}
	}
}
