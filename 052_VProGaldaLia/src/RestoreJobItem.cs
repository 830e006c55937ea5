/*
 * Shows restore jobs as list view rows with three columns: destination volumes, new drive letter,
 * and source image file. Each property reads the job and the protector when called, and absorbs
 * errors by returning a fallback string or showing an error dialog. ShowProperties reads all three
 * properties in column order. RestoreJobItemComparer sorts rows by the text those cells hold.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A list view row that builds its cells from a restore job, looking up destination details
	/// through the protector.
	/// </summary>
	public class RestoreJobItem : ListViewItem
	{
		/// <summary>
		/// Column indexes matching the insert order in ShowProperties.
		/// </summary>
		public const int COLUMN_VOLUME = 0;
        public const int COLUMN_NEW_LETTER = 1;
        public const int COLUMN_FILE = 2;
        

		VProAuto.IProtectorAuto m_Protector;
		VProObj.RestoreJob m_RestoreJob;
		
		public RestoreJobItem( VProAuto.IProtectorAuto protector, VProObj.RestoreJob restoreJob)
		{
			m_Protector = protector;
			m_RestoreJob = restoreJob;
		}

		public VProObj.RestoreJob RestoreJob
		{
			get { return m_RestoreJob; }
		}

        /// <summary>
        /// Joins destination display names with "; ". Destination IDs the protector cannot resolve
        /// are skipped.
        /// </summary>
        public string Volumes
        {
            get
            {
                string sVolumes = "";
                try
                {
                    // Destinations come back as an object array of ID strings, each looked up
                    // through the protector.
                    object[] aDest = (object[])(m_RestoreJob.Destinations);
                    if (aDest != null)
                    {
                        for (int i = 0; i < aDest.Length; i++)
                        {
                            VProObj.Destination dest = (VProObj.Destination)(m_Protector.get_Destination((string)(aDest[i])));
                            if (dest != null)
                            {
                                sVolumes += dest.DisplayName;
                                if ((i + 1) < aDest.Length)
                                {
                                    sVolumes += "; ";
                                }
                            }
                        }
                    }
                }
                catch (Exception )
                {
                    // Any failure in the lookup replaces the whole cell with a localized
                    // validation error message.
                    return Resources.StringTable.GetString("UIM_ERR_VALIDATE_DESTINATION");
                }
                
                return sVolumes;
            }
        }

        /// <summary>
        /// Source image file name, or "" if the job has no source or reading it fails.
        /// </summary>
        public string File
        {
            get
            {
                string sFile = "";
                try
                {
                    VProObj.IImageLocation source = m_RestoreJob.Source;
                    if (source != null)
                        sFile = source.DisplayFilename;
                }
                catch (Exception e)
                {
                    // The error dialog is owned by the containing list view, so this getter needs
                    // the item to be in one.
                    Result result = new Result("ERR_READING_IMAGE_LOCATION");
                    VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
                }
                return sFile;
            }
        }

        /// <summary>
        /// Picks the first non-empty value from three sources: the job's new mount point, then the
        /// current letter of a single destination, then a localized "none" label.
        /// </summary>
        public string NewDriveLetter
        {
            get
            {
                string sDestination = "";
                try
                {
                    sDestination = m_RestoreJob.NewMountPoint;
                }
                catch (Exception ) { }

                // The old letter is used only when the whole image goes to exactly one
                // destination; with several, there is no single letter to show.
                if (sDestination == null || sDestination.Length == 0)
                {
                    // no new letter
                    // attempt to read old letter. Happens in the scenario where the Drive letter did not change (ie BMR to same PC)
                    try
                    {
                        object[] aDest = (object[])(m_RestoreJob.Destinations);

                        // if restore of whole image to one volume
                        if (aDest != null && aDest.Length == 1)
                        {
                            VProObj.Destination dest = (VProObj.Destination)(m_Protector.get_Destination((string)(aDest[0])));
                            if (dest != null)
                            {
                                string sMountPoint = dest.MountPoint;
                                // The unassigned pattern "*:\" and mount points shorter than 3
                                // characters are rejected; "D:\" yields "D:".
                                if (sMountPoint != @"*:\" && sMountPoint.Length >= 3)
                                    sDestination = sMountPoint.Substring(0, 2);

                            }
                        }

                    }
                    catch (Exception) { }
                }

                // Reached when no letter was found at all, for example if the destination is
                // offline.
                if (sDestination == null || sDestination.Length == 0)
                {
                    // Assume volume is offline?
                    try
                    {
                        sDestination = Resources.StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
                    }
                    catch (Exception) { }
                    
                }                

                return sDestination;
            }                     
        }

        /// <summary>
        /// The three getters handle their own errors, so this catch mostly covers failures in
        /// building the subitems.
        /// </summary>
        public void ShowProperties()
        {
            try
            {
                SubItems.Clear();

                SubItems.Insert(0, new ListViewItem.ListViewSubItem(this, this.Volumes));
                SubItems.Insert(1, new ListViewItem.ListViewSubItem(this, this.NewDriveLetter));
                SubItems.Insert(2, new ListViewItem.ListViewSubItem(this, this.File));
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }
    }

    /// <summary>
    /// Sorts job rows by the text of one column; nulls sort first, and any pair that is not two job
    /// rows compares equal.
    /// </summary>
    public class RestoreJobItemComparer : System.Collections.IComparer
	{
		public int Column;
		public bool Ascending;

		public RestoreJobItemComparer( int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		int System.Collections.IComparer.Compare( object x, object y)
		{
			if ( x == null )
				return -1;
			if ( y == null )
				return 1;

			int compare = 0;

			if( x is RestoreJobItem && y is RestoreJobItem)
			{
				try
				{
					switch( Column)
					{
						case RestoreJobItem.COLUMN_VOLUME:
                        case RestoreJobItem.COLUMN_NEW_LETTER:
                        case RestoreJobItem.COLUMN_FILE:
						// Every column, including unknown ones, uses a plain text comparison, so
						// failures from an out-of-range index fall to the catch and give 0.
						default:
                            compare = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
					}									
	
					if( !Ascending)
						compare *= -1;

				}
				catch( Exception )
				{
					compare = 0;
				}
			}
			return compare;
		}
	}
}
