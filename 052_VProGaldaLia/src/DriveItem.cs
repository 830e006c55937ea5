/*
 * Builds one list-view row for a disk volume and works out its protection state, status text,
 * backup dates and sizes from the volume, its image job and a list of other backup jobs. The
 * constructor fills in the volume's free and total space first, and the properties read those
 * values later. ShowProperties reads the properties to fill the sub-items. Reading Protection also
 * sets the row icon, and reading NextBackup caches the next run date that the comparer sorts on.
 * Every property catches its own failures, shows an error dialog and returns a default value.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using VProAuto;
using VProObj;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	public class DriveItem : ListViewItem
	{
		/// <summary>
		/// Sub-item indexes. Column 2 holds Status in the short layout and Last Backup in the
		/// extended layout, which is why both names share the value 2.
		/// </summary>
		public const int COLUMN_VOLUME				= 0;
		public const int COLUMN_PROTECTION_LEVEL	= 1;
        public const int COLUMN_STATUS              = 2;
		public const int COLUMN_LAST_BACKUP			= 2;
		public const int COLUMN_NEXT_BACKUP			= 3;
		public const int COLUMN_SIZE				= 4;
		public const int COLUMN_USED				= 5;

		/// <summary>
		/// Bit flags returned by ProtectionLevel, one bit for each kind of job that covers the
		/// volume.
		/// </summary>
		public const int NO_PROTECTION				= 0x00;
		public const int FILE_FOLDER_JOB			= 0x01;
		public const int FULL_JOB					= 0x02;
		public const int BASE_INCREMENTAL_JOB		= 0x04;
        public const int CONTINUOUS                 = 0x08;
        /// <summary>
        /// Bit flags returned by ProtectionProblems. These form a separate set from the level
        /// flags, so ONLY_FILE_FOLDER and CONTINUOUS share 0x08 without clashing.
        /// </summary>
        public const int NO_PROBLEMS				= 0x00;
        public const int NO_RECOVERY_POINTS         = 0x01;
		public const int BACKUP_TOO_OLD 			= 0x02;
		public const int NOT_BEST_PRACTICE			= 0x04;
        public const int ONLY_FILE_FOLDER           = 0x08;
		/// <summary>
		/// Multiplied by 30 to give the "backup older than 30 days" threshold in ticks.
		/// </summary>
		public const long TICKSTODAY				= TimeSpan.TicksPerDay;

		private VProConnection m_Connection;
		private VProObj.Volume m_Volume;
		private VProObj.ImageJob m_ImageJob;
		private bool m_bBackupLocation;
        private bool m_bShowExtData;
        /// <summary>
        /// Set only through blItem. Status needs it for backup-location volumes that have no
        /// backups.
        /// </summary>
        private BackupLocationItem m_bli;

		private ArrayList m_alFullJobs;
        /// <summary>
        /// DateTime.MinValue means no next run has been cached yet. NextBackup fills it in, and the
        /// comparer sorts on it.
        /// </summary>
        private DateTime m_dtNextRun = DateTime.MinValue;

		public DriveItem(VProConnection conn, VProObj.Volume vol, VProObj.ImageJob job, ArrayList alFullJobs, bool bBackupLocation, bool showExtData)
		{
			m_Connection = conn;
			m_Volume = vol;
			m_ImageJob = job;
			m_alFullJobs = alFullJobs;
			m_bBackupLocation = bBackupLocation;
            m_bShowExtData = showExtData;
            
            ulong freeSpace;
            ulong totalSpace;
            // Queries disk space and writes it back onto the shared Volume object, so Size, Used
            // and the comparer all read these values.
            VProUtils.GetDiskSpace(m_Connection, m_Volume, out freeSpace, out totalSpace);

            m_Volume.FreeSpace = freeSpace;
            // The decimal division followed by the int cast truncates to whole megabytes, so a
            // partial megabyte is dropped.
            m_Volume.FreeSpaceMB = (int)((decimal)freeSpace / UIMainUtils.MB_SIZE);
            
            m_Volume.Size = totalSpace;
            m_Volume.SizeMB = (int)((decimal)totalSpace / UIMainUtils.MB_SIZE);
		}

		public VProObj.Volume Volume
		{
			get
			{
				return m_Volume;
			}
		}

		public VProObj.ImageJob ImageJob
		{
			get
			{
				return m_ImageJob;
			}
		}

		public ArrayList alFullJobs
		{
			get
			{
				return m_alFullJobs;
			}
		}

        public bool bShowExtData
        {
            get
            {
                return m_bShowExtData;
            }
        }

		public bool bBackupLocation
		{
			get
			{
				return m_bBackupLocation;
			}
		}

        public BackupLocationItem blItem
        {
            get
            {
                return m_bli;
            }
            set
            {
                m_bli = value;
            }
        }

		/// <summary>
		/// Reading this property also sets ImageIndex as a side effect, so the row icon always
		/// matches the returned text.
		/// </summary>
		public string Protection
		{
			get
			{
				string strReturn = StringTable.GetString("COL_AT_RISK");

				try
				{

					// If the protector does not implement IProtectorAuto4, the cast throws and
					// control falls to the computed fallback in the catch block.
					IProtectorAuto4	protector = (IProtectorAuto4)m_Connection.Protector;
					Object level = VProObj.eALERTPOLICY_LEVEL.epolicy_DoNotIgnore;

					// The switch uses the value the call returns. A level that matches no case
					// keeps the "at risk" text and leaves the icon unchanged.
					switch (protector.get_VolumePolicyLevel(m_Volume.ID, out level))
					{
                        case eALERTPOLICY_LEVEL.epolicy_DoNotIgnore:
						{
                            if (protector.IsBackupLocation(m_Volume.ID))
							{
								strReturn = StringTable.GetString("COL_BACKUP_DESTINATION");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
							}
							else
							{
								strReturn = StringTable.GetString("COL_BACKED_UP");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
							}
							break;
						}

                        case eALERTPOLICY_LEVEL.epolicy_Ignore:
						{
							strReturn = StringTable.GetString("UIM_IGNORED");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_NO_PROTECTION_REQUIRED);
							break;
						}

                        case eALERTPOLICY_LEVEL.epolicy_Alert:
						{
							strReturn = StringTable.GetString("COL_ATTENTION_NEEDED");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
							break;
						}

                        case eALERTPOLICY_LEVEL.epolicy_Error:
						{
							strReturn = StringTable.GetString("COL_AT_RISK");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
							break;
						}
					}

                    // A volume flagged as not present overrides whatever the policy level chose,
                    // for both the icon and the text.
                    if (Volume != null && (Volume.State & (long)VProObj.eVOLUME_STATE.VS_NOT_PRESENT) != 0)
                    {
                        ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_UNAVAILABLE);
                        strReturn = StringTable.GetString("IMAGE_STATE_UNAVAILABLE");
                    }
				}
				catch
				{
					try
					{
						// Fallback based on the job flags. Trace: with level 0 the file-folder bit
						// is clear, so problems is exactly 1 when the volume has no last image and
						// the volume counts as unprotected. If an image exists, problems is 0 or 2
						// and the else branch shows "attention needed".
						int nProtectionLevel		= this.ProtectionLevel;
						int nProtectionProblems		= this.ProtectionProblems;
						
						//Unprotected
						if (nProtectionLevel == VPro.GaldaLia.DriveItem.NO_PROTECTION && nProtectionProblems == VPro.GaldaLia.DriveItem.NO_RECOVERY_POINTS)
						{
							if (m_bBackupLocation)
							{
								strReturn = StringTable.GetString("COL_BACKUP_DESTINATION");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_BACKUP_STORAGE);
							}
							else
							{
								strReturn = StringTable.GetString("COL_AT_RISK");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_RED);
							}
						}
						//At least one full or one full + one incremental protects this volume
                        else if ((nProtectionLevel & VPro.GaldaLia.DriveItem.FULL_JOB) != 0 || (nProtectionLevel & VPro.GaldaLia.DriveItem.BASE_INCREMENTAL_JOB) != 0)
						{
							//If no problems, volume is fully protected
                            if (nProtectionProblems == VPro.GaldaLia.DriveItem.NO_PROBLEMS)
							{
								strReturn = StringTable.GetString("UIM_FULLY_PROTECTED");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_GREEN);
							}
							else
							{
								strReturn = StringTable.GetString("COL_ATTENTION_NEEDED");
								ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);
							}

							// A backup location that is also protected gets the destination note
							// appended instead of replacing its status.
							if (m_bBackupLocation)
							{
								strReturn += "; " + StringTable.GetString("COL_BACKUP_DESTINATION");
							}
						}
						else
						{
							strReturn = StringTable.GetString("COL_ATTENTION_NEEDED");
							ImageIndex = ImageService.GetImageIndex(ImageService.Image16.DRIVESTATUS_ORANGE);

							if (m_bBackupLocation)
							{
								strReturn += "; " + StringTable.GetString("COL_BACKUP_DESTINATION");
							}
						}
					}
					catch (Exception exc)
					{
						// Only reached if the fallback fails too. The default "at risk" text is
						// then returned.
						Result result = new Result("ERR_VOLUME_HISTORY");
						VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
					}
				}

				return strReturn;
			}
		}


		public int ProtectionLevel
		{
			get
			{
				// Trace: an image job plus one IT_FULL entry in the list gives 0x04 | 0x02 = 0x06.
				// A file-folder entry would add 0x01.
				int nReturn = NO_PROTECTION;
				
				try
				{
					if (m_ImageJob != null)
					{
						nReturn |= BASE_INCREMENTAL_JOB;
					}

					if (m_alFullJobs != null && m_alFullJobs.Count > 0)
					{
						// Each list element is cast to ImageJob. An element of another type
						// throws, which shows the error dialog and returns the bits gathered so
						// far.
						foreach (ImageJob imgJob in m_alFullJobs)
						{
                            if (imgJob.Type == eIMAGE_TYPE.IT_FULL)
							{
								if ((nReturn & FULL_JOB) == 0)
								{
									nReturn |= FULL_JOB;
								}
							}
                            else if (imgJob.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP || imgJob.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP_V3)
							{
                                if ((nReturn & FILE_FOLDER_JOB) == 0)
								{
									nReturn |= FILE_FOLDER_JOB;
								}
							}
						}
					}
				}
				catch (Exception exc)
				{
                    Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}
				return nReturn;
			}
		}


		public int ProtectionProblems
		{
			get
			{
				// Adds up problem flags. NO_RECOVERY_POINTS and BACKUP_TOO_OLD exclude each other
				// and ONLY_FILE_FOLDER is added at most once, so the sum equals a bitwise OR.
				int nReturn = NO_PROBLEMS;

				try
				{
					int nIProtection = ProtectionLevel;
					// No last image means the volume has no image-based recovery point. Only
					// file-folder job history can then supply one.
					Image lastImage = m_Volume.LastImage;
					//No recovery points
					if (lastImage == null)
					{
						bool bHasImage			= false;
						bool bLatestBackupTime	= false;

						// bHasImage becomes true only when no full or base-incremental job exists.
						// With such a job but no image, the result is NO_RECOVERY_POINTS.
						if ((nIProtection & FILE_FOLDER_JOB) != 0)
						{
							if (m_alFullJobs != null && m_alFullJobs.Count > 0)
							{
								foreach (IImageJob2 imgjob2 in m_alFullJobs)
								{
                                    if (imgjob2.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP || imgjob2.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP_V3)
									{
										DateTime backupTime = imgjob2.LastBackup;
                                        // A LastBackup equal to the sentinel date means the job
                                        // has never run, so it is ignored.
                                        if (backupTime != new DateTime(ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0))
										{
											if ((nIProtection & BASE_INCREMENTAL_JOB) == 0 && (nIProtection & FULL_JOB) == 0)
                                            {
												bHasImage = true;
                                            }
                                            // Trace: a file-folder-only volume last backed up 40
                                            // days ago gets bHasImage true and bLatestBackupTime
                                            // false, so the result is BACKUP_TOO_OLD (2) plus
                                            // ONLY_FILE_FOLDER (8) = 0x0A.
                                            if (new DateTime(DateTime.Now.Ticks - TICKSTODAY * 30) < backupTime)
                                            {
                                                bLatestBackupTime = true;
                                            }
                                        }
                                    }
                                }
							}
						}
						
						if (bHasImage == false)
						{
							nReturn += NO_RECOVERY_POINTS;
						}
						else if (bLatestBackupTime == false)
						{
							nReturn += BACKUP_TOO_OLD;
						}
					}
					else
					{
						//Image is more than 30 days old
                        DateTime dtThirtyDaysAgo = new DateTime(DateTime.Now.Ticks - TICKSTODAY * 30);
						// A last image older than 30 days is flagged as too old. A newer one adds
						// nothing here.
						if (lastImage != null && lastImage.Timestamp < dtThirtyDaysAgo)
						{
							nReturn += BACKUP_TOO_OLD;
						}
					}

                    //Only file and folder backups protect this volume
                    if ((nIProtection & FILE_FOLDER_JOB) != 0 && (nIProtection & BASE_INCREMENTAL_JOB) == 0 && (nIProtection & FULL_JOB) == 0)
                    {
                        // Added on top of any age flag whenever file-folder jobs are the only
                        // cover.
                        nReturn += ONLY_FILE_FOLDER;
                    }
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}

				return nReturn;
			}
		}

		public string Status
		{
			get
			{
				string strReturn = StringTable.GetString("UIM_NOT_APPLICABLE");

				try
				{
                    // LastRun returns the sentinel date when no backup is known, and that picks
                    // the first two branches.
                    DateTime dtLastBackup = LastRun;
                    DateTime dtDefault = new DateTime(ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0);
                    if (m_bBackupLocation && (dtLastBackup == dtDefault))
					{
						int nFreeSpace = Volume.FreeSpaceMB;

						// m_bli must have been set through blItem first, otherwise this throws and
						// the error dialog is shown. Free space goes back to bytes from whole
						// megabytes, so it is rounded down.
						strReturn = StringTable.Format("UIM_MSG_BACKUP_LOC_SPACE", UIMainUtils.GetSizeString(m_bli.uSizeOfBackups), UIMainUtils.GetSizeString((ulong)nFreeSpace*(ulong)UIMainUtils.MB_SIZE));
					}
					else if (dtLastBackup == dtDefault)
					{
						strReturn = StringTable.GetString("UIM_NOT_APPLICABLE");
					}
					else
					{
						DateTimeString dtsLastBackup = new DateTimeString(dtLastBackup);
						int nNumberOfBackups = m_Volume.ImageCount;

						int nProtectionLevel		= ProtectionLevel;
						bool bFileFolderJob			= (nProtectionLevel & FILE_FOLDER_JOB) != 0;
						bool bFullJob				= (nProtectionLevel & FULL_JOB) != 0;
						bool bBaseIncrementalJob 	= (nProtectionLevel & BASE_INCREMENTAL_JOB) != 0;

						// Image-based jobs, or no known job at all, show a backup count with the
						// date. File-folder-only volumes show just the date.
						if (bFullJob || bBaseIncrementalJob)
						{
							strReturn = StringTable.Format("UIM_NUM_BACKUPS_AND_LAST_BACKUP", nNumberOfBackups, dtsLastBackup.DateString);
						}
						else if (bFileFolderJob)
						{
							strReturn = StringTable.Format("UIM_LAST_BACKUP_AT", dtsLastBackup.DateString);
						}
						else
						{
							strReturn = StringTable.Format("UIM_NUM_BACKUPS_AND_LAST_BACKUP", nNumberOfBackups, dtsLastBackup.DateString);
						}						
					}
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}
				
				return strReturn;
			}
		}

		public string Size
		{
			get
			{
				string strReturn = "";

				try
				{
					// Size is in bytes, as set by the constructor.
					strReturn = UIMainUtils.GetSizeString(Volume.Size, 1);
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}

				return strReturn;
			}
		}

		public string Used
		{
			get
			{
				string strReturn = "";

				try
				{
					// Used space is total minus free, both in bytes.
					strReturn = UIMainUtils.GetSizeString(Volume.Size - Volume.FreeSpace, 1);
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}

				return strReturn;
			}
		}

		public string LastBackup
		{
			get
			{
				string strReturn = "";

				try
				{
                    DateTime dtLastBackup = LastRun;
                    DateTime dtDefault = new DateTime(ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0);
                    // The sentinel date means no backup, so the column stays empty.
                    if (dtLastBackup != dtDefault)
					{
						DateTimeString dtsLastBackup = new DateTimeString(dtLastBackup.ToLocalTime());

						strReturn = dtsLastBackup.DateString;
					}
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}
				return strReturn;
			}
		}

        public DateTime LastRun
        {
            get
            {
                // Starts at the sentinel date and only moves later. The caller compares against
                // that sentinel to detect "never backed up".
                DateTime dtLastRun = new DateTime(ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0);
                try
                {
                    VProObj.Image imgLastImage = m_Volume.LastImage;
                    if (imgLastImage != null)
                    {	
                        dtLastRun = imgLastImage.Timestamp.ToLocalTime();
                    }

                    // Among file-folder jobs that have run, the latest LastBackup in local time
                    // wins if it is newer than the last image.
                    if ((ProtectionLevel & FILE_FOLDER_JOB) != 0)
                    {
                        if (m_alFullJobs != null && m_alFullJobs.Count > 0)
                        {
                            foreach (IImageJob2 imgjob2 in m_alFullJobs)
                            {
                                if (imgjob2.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP || imgjob2.Type == eIMAGE_TYPE.IT_FILE_FOLDER_BACKUP_V3)
                                {
                                    DateTime backupTime = imgjob2.LastBackup;
                                    DateTime epoch = new DateTime(ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0);
                                    if (backupTime != epoch)
                                    {
                                        backupTime = backupTime.ToLocalTime();
                                        if (dtLastRun < backupTime)
                                            dtLastRun = backupTime;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                // Any exception is swallowed without a dialog, and whatever date was reached so
                // far is returned.
                return dtLastRun;
            }
        }
		public string NextBackup
        {
            get
            {
				string strReturn = StringTable.GetString("UIM_NOT_APPLICABLE");
				// Starts at MaxValue so the first future job time found is always smaller.
				DateTime dtNextRun = DateTime.MaxValue;
				try
				{
					if (m_ImageJob != null)
					{
						if (m_ImageJob.Enabled == false)
						{
							strReturn = StringTable.GetString("MSG_DISABLED");
						}
						else
						{
							strReturn = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");

							IImageJob4 imgjob4			= m_ImageJob as IImageJob4;

							if (imgjob4 != null && imgjob4.Task != null)
                            {
                                // Once a date is cached it is reused as-is, even if it has since
                                // passed.
                                if (this.NextBackupDate != DateTime.MinValue)
								{
									DateTimeString dts = new DateTimeString(this.NextBackupDate.ToLocalTime());
									strReturn = dts.DateString;
								}
								else
								{
									dtNextRun = imgjob4.NextExpectedBackup;

                                    // Only a time at or after now (UTC) is shown and cached. A
                                    // past time leaves the text as "not scheduled".
                                    if (dtNextRun >= DateTime.UtcNow)
									{
										m_dtNextRun = dtNextRun;
										DateTimeString dts = new DateTimeString(dtNextRun.ToLocalTime());
										strReturn = dts.DateString;
									}
								}
							}
						}
					}
					else
					{

						bool hasJobs = false;
						bool hasEnabledJobs = false;
						bool hasNextQueueRuns = false;

						// A null list is treated as empty, which produces the empty-string result
						// below.
						foreach (IImageJob4 imgjob4 in (m_alFullJobs != null ? m_alFullJobs : new ArrayList()))
						{
							hasJobs = true;
							if (imgjob4.Enabled)
							{
								hasEnabledJobs = true;
								DateTime jobNextTime = DateTime.MinValue;
								if (imgjob4.Task != null)
								{
									// Once m_dtNextRun is set, every job with a Task yields that
									// cached value instead of its own expected time.
									if (this.NextBackupDate != DateTime.MinValue)
									{
										jobNextTime = this.NextBackupDate;
									}
									else
									{
										jobNextTime = imgjob4.NextExpectedBackup;
									}
								}
								// Keeps the earliest future time. Trace: jobs due in 2 hours and
								// in 1 day give the 2-hour time, because the second is not earlier
								// than the first.
								if (jobNextTime >= DateTime.UtcNow && jobNextTime < dtNextRun)
								{
									hasNextQueueRuns = true;
									dtNextRun = jobNextTime;
								}
							}
						}

						// Checked in order: no jobs gives blank, none enabled gives disabled, no
						// future run gives not scheduled, otherwise the earliest date is shown and
						// cached.
						if (hasJobs == false)
						{
							strReturn = "";
						}
						else if (hasEnabledJobs == false)
						{
							strReturn = StringTable.GetString("MSG_DISABLED");
						}
						else if (hasNextQueueRuns == false)
						{
							strReturn = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
						}
						else 
						{
							DateTimeString dts = new DateTimeString(dtNextRun.ToLocalTime());
							strReturn = dts.DateString;
							m_dtNextRun = dtNextRun;
						}
					}
				}
				catch (Exception exc)
				{
					Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
					VProUtils.ShowErrorMessage(ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
				}
				return strReturn;
			}
        }

        /// <summary>
        /// Returns MinValue until NextBackup has found a future run or a caller has set it.
        /// </summary>
        public DateTime NextBackupDate
        {
            get
            {
                return m_dtNextRun;
            }
            set
            {
                m_dtNextRun = value;
            }
        }

		public void ShowProperties()
		{
			try
			{
				// Sub-items are cleared and then inserted at increasing indexes from 0, so each
				// Insert index equals the current count.
				base.SubItems.Clear();
			    if (m_bShowExtData == false)
			    {
				    SubItems.Insert(COLUMN_VOLUME,				new ListViewItem.ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));
				    // Reading Protection also updates the row icon.
				    SubItems.Insert(COLUMN_PROTECTION_LEVEL,	new ListViewItem.ListViewSubItem(this, Protection));
				    SubItems.Insert(COLUMN_STATUS,				new ListViewItem.ListViewSubItem(this, Status));

			    }
			    else
			    {
				    SubItems.Insert(COLUMN_VOLUME,				new ListViewItem.ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));
				    SubItems.Insert(COLUMN_PROTECTION_LEVEL,	new ListViewItem.ListViewSubItem(this, Protection));
				    SubItems.Insert(COLUMN_LAST_BACKUP,			new ListViewItem.ListViewSubItem(this, LastBackup));
				    // In the extended layout, reading NextBackup fills the cached date that the
				    // comparer's Next Backup sort uses.
				    SubItems.Insert(COLUMN_NEXT_BACKUP,			new ListViewItem.ListViewSubItem(this, NextBackup));
				    SubItems.Insert(COLUMN_SIZE,				new ListViewItem.ListViewSubItem(this, Size));
				    SubItems.Insert(COLUMN_USED,				new ListViewItem.ListViewSubItem(this, Used));
			    }
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(this.ListView.Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
	}
}
