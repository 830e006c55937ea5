/*
 * Sorts drive rows for a list view by the chosen column and direction. Volume, size, used and, in
 * the extended layout, date columns compare typed values taken from DriveItem; other columns
 * compare sub-item text. Descending order negates the result, and any exception makes the pair
 * compare as equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	public class DriveItemComparer : IComparer
	{
		public int	Column;
		public bool Ascending;

		public DriveItemComparer(int nColumn, bool bAscending)
		{
			Column		= nColumn;
			Ascending	= bAscending;
		}

		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			// A null x sorts first even when y is also null.
			if (x == null)
			{
				return -1;
			}
			if (y == null)
			{
				return 1;
			}

			int Return = 0;
			DriveItem txItemX = x as DriveItem;
			DriveItem txItemY = y as DriveItem;

			// Pairs that are not both DriveItems compare as equal.
			if (txItemX != null && txItemY != null)
			{
				try
				{
					switch (Column)
					{
                        case DriveItem.COLUMN_VOLUME:
						{
							Return = txItemX.Volume.MountPoint.CompareTo(txItemY.Volume.MountPoint);
							break;
						}

                        case DriveItem.COLUMN_SIZE:
						{
							// Sizes are compared in whole megabytes as set by the DriveItem
							// constructor.
							Return = ((uint)(txItemX.Volume.SizeMB)).CompareTo((uint)txItemY.Volume.SizeMB);
							break;
						}
							
                        case DriveItem.COLUMN_USED:
						{
							int nDiff1 = txItemX.Volume.SizeMB  - txItemX.Volume.FreeSpaceMB;
							int nDiff2 = txItemY.Volume.SizeMB - txItemY.Volume.FreeSpaceMB;

                            Return = (nDiff1).CompareTo(nDiff2);
							break;
						}

                        case DriveItem.COLUMN_STATUS:
						{	
							// Only x's layout flag is checked. In the extended layout column 2 is
							// Last Backup, so the rows compare by LastRun.
							if (txItemX.bShowExtData)
							{
								DateTime time1 = txItemX.LastRun;
                                DateTime time2 = txItemY.LastRun;

                                Return = DateTime.Compare(time1, time2);
							}
							else
							{
                                Return = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							}

							break;
						}

                        case DriveItem.COLUMN_NEXT_BACKUP:
						{
							if (txItemX.bShowExtData)
							{
                                // Uses the cached next-run date, which stays MinValue until
                                // NextBackup has been read.
                                DateTime time1 = txItemX.NextBackupDate;
                                DateTime time2 = txItemY.NextBackupDate;

                                Return = DateTime.Compare(time1, time2);
							}
							else
							{
								Return = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							}

							break;
						}

						default:
						{
							Return = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
						}
					}

					// Descending order is applied by negating the result.
					if (Ascending == false)
					{
						Return *= -1;
					}
				}
				catch (Exception)
				{
					// An exception, such as a sub-item index out of range, makes the pair compare
					// as equal.
					Return = 0;
				}
			}

			return Return;
		}

		#endregion
	}
}
