/*
 * Wraps one P2V conversion job, with its volume, protection-type code and server connection, as a
 * row in a Windows Forms list view, and supplies a comparer that sorts such rows by one column's
 * text. Each display property reads the job on demand and falls back to a localized text such as
 * not-applicable. On any exception it shows an error dialog parented to the owning list view and
 * still returns its fallback. ShowProperties copies five of these properties into sub-items in
 * column order. The comparer sorts only by those stored texts, so ShowProperties must run before
 * sorting gives a meaningful order.
 */
using System;
using VProScheduler;
using VProObj;

namespace VPro.GaldaLia
{
    public class ConvertOtherJobItem : System.Windows.Forms.ListViewItem
    {
        /// <summary>
        /// The column containing the protection job name.
        /// </summary>
        public const int COLUMN_NAME = 0;

        /// <summary>
        /// The column containing the protection job type.
        /// </summary>
        public const int COLUMN_TYPE = 1;

        /// <summary>
        /// The column containing the protection job location.
        /// </summary>
        public const int COLUMN_LOCATION = 2;

        /// <summary>
        /// The column containing the system the last time the job was executed.
        /// </summary>
        public const int COLUMN_LAST_RUN = 3;

        /// <summary>
        /// The column containing the time the job will be executed next.
        /// </summary>
        public const int COLUMN_NEXT_RUN = 4;

        /// <summary>
        /// LastRun and LastBackup treat this tick count as "never executed": a LastConversion or
        /// LastExecuted exactly equal to it keeps the not-applicable text instead of a formatted
        /// date.
        /// </summary>
        public const long TICKS_EQUIVALENT_TO_DATE_0 = 599264352000000000;
          
        /// <summary>
        /// Constructor.
        /// </summary>
        public ConvertOtherJobItem(VProConnection conn, Volume vol, IP2vSystemInfo job, int iProtectionType)
        {
            // The getters below read the job and connection on every call rather than caching
            // results, so a row shows changes only when ShowProperties runs again.
            m_Connection = conn;
            m_Volume = vol;
            m_P2vJob = job;
            m_iProtectionType = iProtectionType;

            // The licensing query runs once per item, here in the constructor, and its answer is
            // kept in m_bAllowOffsiteCopy.
            LicensingAbilities objLA = new LicensingAbilities(m_Connection);
            m_bAllowOffsiteCopy = objLA.IsOffsiteCopyEnabled;
        }
        
        public VProObj.Volume Volume
        {
            get
            {
                return m_Volume;
            }
        }

        /// <summary>
        /// The P2V job object stored in this list item.
        /// </summary>
        public VProObj.IP2vSystemInfo ConvertJob
        {
            get
            {
                return m_P2vJob;
            }
            // Replacing the job does not refresh the displayed columns; ShowProperties has to be
            // called afterwards.
            set
            {
                m_P2vJob = value;
            }
        }

        /// <summary>
        /// Protection-type code from the constructor. Type maps 1, 2, 4 and 8 to display strings,
        /// and 8 also short-circuits Name, LastRun, NextRun and LastBackup.
        /// </summary>
        public int iProtectionType
        {
            get
            {
                return m_iProtectionType;
            }
        }

        public string Name
        {
            get
            {
				string strName = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    // Code 8 takes precedence over the job and shows the continuous-protection
                    // name even when a job is set. With no job and any other code, the
                    // not-applicable default stays.
                    if(m_iProtectionType == 8)
                    {
                        strName = Resources.StringTable.GetString("UIM_CONTINUOUS_GOBACK_PROTECTION");
                    }
                    else if(m_P2vJob != null)
                    {
                        strName = m_P2vJob.RunJobDisplayText;
                    }
                }
                catch(System.Exception ex)
                {
                    // After the error dialog the default text is still returned, so the row always
                    // gets some value.
                    Result theResult = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), theResult, ex.Message, VProUtils.MessageFlags.Error);
                }
                return strName;
            }
        }

        public bool  bEnabled
        {
            get
            {
                // A missing job counts as enabled. Otherwise the flag comes through the
                // IP2vSystemInfo2 interface; a job that does not implement it makes the explicit
                // cast throw InvalidCastException, which is reported, and true is returned.
                bool bEnabled = true;
                try
                {
                    if(m_P2vJob != null)
                    {
                        bEnabled = ((IP2vSystemInfo2)m_P2vJob).Enabled;
                    }
                }
                catch(System.Exception ex)
                {
                    Result theResult = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), theResult, ex.Message, VProUtils.MessageFlags.Error);
                }
                return bEnabled;
            }
        }

        public string Type
        {
            get
            {
				string strType = "";
                try
                {
                    // Codes are matched singly, not as bit flags: 0, a combination such as 3, or
                    // any other unlisted value falls to the default and shows not-applicable.
                    switch(m_iProtectionType)
                    {
                        case 1:
                            strType = Resources.StringTable.GetString("UIM_TYPE_FILE_FOLDER");
                            break;
                        case 2:
                            strType = Resources.StringTable.GetString("UIM_TYPE_FULL_BACKUP");
                            break;
                        case 4:
                            strType = Resources.StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
                            break;    
                        case 8:
                            strType = Resources.StringTable.GetString("UIM_TYPE_CONTINUOUS");
                            break;  
                        default:
                            strType = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                            break;
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strType;
            }
        }

        public string Contents
        {
            get
            {
                // Builds "Label (location)" entries joined by "; "; a null job returns the
                // unknown-text message instead.
                string strContents = string.Empty;
                try
                {
                    if(m_P2vJob == null)
                    {
                        return Resources.StringTable.GetString("MSG_UNKNOWN");
                    }

                    // Two sources: when the job has no disk list, the string volume identifiers in
                    // VolumesToConvert are used; otherwise the volumes inside each disk are used.
                    object[] oDisks = (object[])m_P2vJob.Disks;
                    if((oDisks == null) || (oDisks.Length == 0))
                    {
                        // A missing or empty identifier list is shown as all drives; a value that
                        // is not an object array also becomes null through the as cast and takes
                        // that path.
                        object[] items = (m_P2vJob as IP2vSystemInfo2).VolumesToConvert as object[];

                        if((items != null) && (items.Length > 0))
                        {
                            // Each identifier is resolved through the connection. A volume labeled
                            // "Data" at mount point "D:\" adds "Data (D:\)"; an unlabeled one adds
                            // just "(D:\)". An unresolved identifier adds nothing unless it is the
                            // literal "*", which adds the all-drives text, so the result can stay
                            // empty.
                            foreach(string x in items)
                            {
                                Volume vol = m_Connection.GetVolume(x);
                                if(vol != null)
                                {
                                    if(!string.IsNullOrEmpty(strContents))
                                    {
                                        strContents +="; ";
                                    }

                                    if(!string.IsNullOrEmpty(vol.Label))
                                    {
                                        strContents += vol.Label + " ";
                                    }
                                    strContents += "(" + vol.MountPoint + ")";
                                }
                                else if(x == "*")
                                {
                                    if(!string.IsNullOrEmpty(strContents))
                                    {
                                        strContents +="; ";
                                    }
                                    strContents += Resources.StringTable.GetString("MSG_ALL_DRIVES");
                                }
                            }

                        }
                        else
                        {
                            return Resources.StringTable.GetString("MSG_ALL_DRIVES");
                        }
                    }
                    else
                    {
                        // Only disks marked CreateVirtualDisk contribute, and within them only
                        // volumes marked IncludeInVirtualDisk. These entries put the drive letter,
                        // not a mount point, in the parentheses.
                        for(int nDisk = 0; (nDisk < oDisks.Length); nDisk++)
                        {
                            // Get volume.
                            VProObj.IP2vDiskInfo objDisk = (VProObj.IP2vDiskInfo)oDisks.GetValue(nDisk);
                            if((objDisk != null) && (objDisk.CreateVirtualDisk))
                            {
                                object[] oVolumes = (object[])objDisk.Volumes;
                                if((oVolumes != null) && (oVolumes.Length > 0))
                                {
                                    for(int nDriveLetter = 0; (nDriveLetter < oVolumes.Length); nDriveLetter++)
                                    {
                                        VProObj.IP2vVolumeInfo objVolume = (VProObj.IP2vVolumeInfo)oVolumes.GetValue(nDriveLetter);
                                        if((objVolume != null) && (objVolume.IncludeInVirtualDisk))
                                        {
                                            if(!string.IsNullOrEmpty(strContents))
                                            {
                                                strContents +="; ";
                                            }

                                            if(!string.IsNullOrEmpty(objVolume.Label))
                                            {
                                                strContents += objVolume.Label + " ";
                                            }
                                            strContents += "(" + objVolume.DriveLetter + ")";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strContents;
            }
        }

        public string LastRun
        {
            get
            {
				// Code 8 and a job without a scheduler task both give not-applicable. Otherwise
				// LastConversion becomes local time and relative text from DateTimeString, unless
				// it equals the sentinel tick value.
				string strLastRun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if(m_iProtectionType == 8)
                    {
                        strLastRun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        return strLastRun;
                    }
                    if(m_P2vJob != null)
                    {
                        IP2vSystemInfo2 job = m_P2vJob as IP2vSystemInfo2;
                        if(job.Task == null)
                        {
                            return strLastRun;
                        }
                        System.DateTime lastExecuted = job.LastConversion;
                        System.DateTime DateTime0 = new System.DateTime(TICKS_EQUIVALENT_TO_DATE_0); 
             
                        if (lastExecuted != DateTime0)          
                        {  
                            DateTimeString dts = new DateTimeString(lastExecuted.ToLocalTime());
                            strLastRun = dts.DateString;
                        }
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strLastRun;
            }
        }

        public string NextRun
        {
            get
            {
				// Order of outcomes: code 8 or no job gives the off text, and a disabled job gives
				// the disabled text. Otherwise the text starts as not-scheduled and is replaced
				// only by a run time that still lies in the future.
				string strNextRun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if(m_iProtectionType == 8)
                    {
                        strNextRun = Resources.StringTable.GetString("UIM_OFF");
                        return strNextRun;
                    }

                    if(m_P2vJob != null)
                    {
                        // bEnabled may show its own error dialog and return true, in which case
                        // the schedule lookup continues.
                        if(!bEnabled)
                        {
                            strNextRun = Resources.StringTable.GetString("MSG_DISABLED");
                            return strNextRun;
                        }
                        strNextRun = Resources.StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
                        System.DateTime	nextRun;
                        IP2vSystemInfo2 job = m_P2vJob as IP2vSystemInfo2;
                        if (job != null)
                        {
                            try
                            {
                                if(job.Task != null)
                                {
                                    // NextRunTime is compared with UtcNow and then converted with
                                    // ToLocalTime, so it is handled as UTC; a time already past
                                    // leaves the not-scheduled text.
                                    nextRun = ((Task)job.Task).NextRunTime;
                                    if(nextRun >= System.DateTime.UtcNow)
                                    {
                                        DateTimeString dts = new DateTimeString(nextRun.ToLocalTime());
                                        strNextRun = dts.DateString;
                                    }
                                }
                            }
                            catch(System.Exception)
                            {
                                // Runs when the first lookup throws. The task is fetched again
                                // through an as cast, and its next run time is read only when the
                                // task reports itself enabled. Otherwise MinValue is used, which
                                // never passes the future check, so not-scheduled remains.
                                // Exceptions here reach the outer catch.
                                Task	objTask;
                                objTask = ((IP2vSystemInfo2)m_P2vJob).Task as Task;					
                                if (objTask != null)
                                {
                                    bool	fEnabled;
                                    System.DateTime	dtNextRunTime;
    				
                                    dtNextRunTime = System.DateTime.MinValue;
                                    fEnabled = objTask.Enabled;
                                    if (fEnabled)
                                    {
                                        dtNextRunTime = objTask.NextRunTime;
                                    }
                                    nextRun = dtNextRunTime;
                                    if(nextRun >= System.DateTime.UtcNow)
                                    {
                                        DateTimeString dts = new DateTimeString(nextRun.ToLocalTime());
                                        strNextRun = dts.DateString;
                                    }
                                }		
                            }
                        }
                    }
                    else
                    {
                        strNextRun = Resources.StringTable.GetString("UIM_OFF");
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strNextRun;
            }
        }

        public string Location
        {
            get
            {
				// With an ESX import location, the server and display filename are joined by a
				// backslash: server "host1" and filename "folder\file" give "host1\folder\file".
				// An empty server name gives not-applicable even if a filename exists. Otherwise
				// the destination's display filename is used, and an empty one falls back to
				// not-applicable.
				string strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_P2vJob.ESXImportLocation == null)
                    {
                        strLocation = m_P2vJob.DestinationLocation.DisplayFilename;
                        if(string.IsNullOrEmpty(strLocation))
                        {
                            strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                    }
                    else
                    {
						// Retrieve the server name and append the path/filename with a backslash.  Then, store that constructed string.
						strLocation = m_P2vJob.ESXImportLocation.Server;
                        if(string.IsNullOrEmpty(strLocation))
                        {
                            strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                        else
                        {
							strLocation = strLocation + "\\" + m_P2vJob.ESXImportLocation.DisplayFilename;
						}
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strLocation;
            }
        }

        public string DisplayLocation
        {
            get
            {
				// Same rules as Location, but a null job returns not-applicable before any member
				// of the job is read. ShowProperties uses this variant for the location column.
				string strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if (m_P2vJob == null)
                    {
                        return strLocation;
                    }
                    if (m_P2vJob.ESXImportLocation == null)
                    {
                        strLocation = m_P2vJob.DestinationLocation.DisplayFilename;
                        if(string.IsNullOrEmpty(strLocation))
                        {
                            strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                    }
                    else
                    {
						// Retrieve the server name and append the path/filename with a backslash.  Then, store that constructed string.
						strLocation = m_P2vJob.ESXImportLocation.Server;
                        if(string.IsNullOrEmpty(strLocation))
                        {
                            strLocation = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        }
                        else
                        {
							strLocation = strLocation + "\\" + m_P2vJob.ESXImportLocation.DisplayFilename;
						}
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strLocation;
            }
        }

        public string LastBackup
        {
            get
            {
				// Like LastRun, but the time is LastExecuted from the job's scheduler task rather
				// than the job's own LastConversion. Code 8 again short-circuits to
				// not-applicable.
				string strLastRun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                try
                {
                    if(m_iProtectionType == 8)
                    {
                        strLastRun = Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
                        return strLastRun;
                    }
                    if(m_P2vJob != null)
                    {
                        System.DateTime lastExecuted = ((Task)(m_P2vJob as IP2vSystemInfo2).Task).LastExecuted;
                        System.DateTime DateTime0 = new System.DateTime(TICKS_EQUIVALENT_TO_DATE_0); 
          
                        if (lastExecuted != DateTime0)          
                        {  
                            DateTimeString dts = new DateTimeString(lastExecuted.ToLocalTime());
                            strLastRun = dts.DateString;
                        }                    
                    }
                }
                catch(System.Exception ex)
                {
                    VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
                }
                return strLastRun;
            }
        }

        public void ShowProperties()
        {
            try
            {
                // Clearing first and then inserting at 0 through 4 in ascending order keeps each
                // insert at the end of the collection, so the sequence must match the column
                // constants. Each getter catches its own errors, so one call can show several
                // dialogs.
                this.SubItems.Clear();
                SubItems.Insert(COLUMN_NAME, new System.Windows.Forms.ListViewItem.ListViewSubItem(this, this.Name));
                SubItems.Insert(COLUMN_TYPE, new System.Windows.Forms.ListViewItem.ListViewSubItem(this, this.Type));
                SubItems.Insert(COLUMN_LOCATION, new System.Windows.Forms.ListViewItem.ListViewSubItem(this, this.DisplayLocation));
                SubItems.Insert(COLUMN_LAST_RUN, new System.Windows.Forms.ListViewItem.ListViewSubItem(this, this.LastRun));
                SubItems.Insert(COLUMN_NEXT_RUN, new System.Windows.Forms.ListViewItem.ListViewSubItem(this, this.NextRun));
            }
            catch(System.Exception ex)
            {
                VProUtils.ShowErrorMessage(ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Used by the constructor for the licensing query and by Contents to resolve volume
        /// identifiers.
        /// </summary>
        protected VProConnection m_Connection;       
        protected VProObj.Volume m_Volume;
        protected VProObj.IP2vSystemInfo m_P2vJob;

        protected int m_iProtectionType;
        protected bool m_bLocationAvailable;

        // Indicates whether offsiteCopy feature is supported by the license.
        protected bool m_bAllowOffsiteCopy;
    }

    /// <summary>
    /// Column indexes SubItems directly, so it should be one of the COLUMN_ constants of
    /// ConvertOtherJobItem.
    /// </summary>
    public class ConvertOtherJobItemComparer : System.Collections.IComparer
    {
        public int Column;
        public bool Ascending;

        public ConvertOtherJobItemComparer(int nColumn, bool bAscending)
        {
            Column = nColumn;
            Ascending = bAscending;
        }

        public int Compare(object x, object y)
        {
            // A null x sorts first even when y is also null; a null y sorts after any non-null x.
            if(x == null)
            {
                return -1;
            }
            if(y == null)
            {
                return 1;
            }

            int nResult = 0;

            // Pairs that are not both ConvertOtherJobItem compare as equal.
            if((x is ConvertOtherJobItem) && (y is ConvertOtherJobItem))
            {
                try
                {
                    switch(Column)
                    {
                        default:
                        {
                            // string.CompareTo is culture-sensitive and compares text, so date
                            // columns sort by their displayed wording, not by time. Descending
                            // order negates the result, and a missing sub-item at Column throws
                            // and is swallowed as 0.
                            nResult = ((System.Windows.Forms.ListViewItem)x).SubItems[Column].Text.CompareTo(((System.Windows.Forms.ListViewItem)y).SubItems[Column].Text);
                            if(!Ascending)
                            {
                                nResult *= -1;
                            }
                            break;
                        }
                    }
                }
                catch(System.Exception)
                {
                    nResult = 0;
                }
            }

            return nResult;
        }
    }
}
