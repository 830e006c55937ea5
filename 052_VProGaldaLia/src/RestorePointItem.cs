/*
 * Represents one restore point as a row in a Windows Forms list view, backed by a list of image
 * entries that each pair a volume with one of its backup images. The first entry fixes the
 * timestamp, type, reason and description, and most single-value properties read only that entry,
 * while Contents, JobConfirmation, sizes, file lists and firmware type work over the entries
 * together. InitListViewItemData turns these properties into the row's sub-items and icon, and
 * reading Status or ImageState can refresh the cached icon and offsite state as a side effect.
 * Restore checks firmware, deduplication and volume validity and builds one restore job per entry.
 * It then either validates and runs the jobs after confirmation or hands them to a restore wizard
 * or dialog, while RestoreFiles opens the entries' files in a separate browser process.
 */
using System;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A list view row whose sub-items are filled from the image entries it holds; a row starts
	/// with one entry from its constructor and may gain more through addImage.
	/// </summary>
	public class RestorePointItem : ListViewItem
	{
		/// <summary>
		/// Sub-item positions used by InitListViewItemData, inserted in this ascending order into a
		/// freshly cleared sub-item collection.
		/// </summary>
		public const int COL_DATE = 0;
		public const int COL_CONTENTS = 1;
		public const int COL_FIRMWARE_TYPE = 2;
		public const int COL_FOLDER = 3;
		public const int COL_STATUS = 4;
        public const int COL_DISKSECTOR = 5;
		public const int COLUMN_DESCRIPTION = 0;
		public const int COLUMN_DATE = 2;
		public const int COLUMN_TIME = 3;
		public const int COLUMN_SIZE = 4;
        /// <summary>
        /// Substrings searched for in exception messages from the deduplication check in Restore:
        /// the first marks an image whose volume may not be restored, the second a missing
        /// deduplication role.
        /// </summary>
        public const string ERR_CODE_DEDUPE_RESTORE_NOTALLOWED = "VPRO_ERR_DEDUPE_RESTORE_NOTALLOWED";
        public const string ERR_CODE_VERIFY_DEDUPE_ROLE = "VPRO_VERIFY_DEDUPE_ROLE";
		/// <summary>
		/// Connection whose Protector is queried for destinations, job names, firmware type and
		/// image probing.
		/// </summary>
		protected VProConnection m_Connection;
		/// <summary>
		/// Image entries of this row; index 0 is the entry most single-value properties read, and
		/// the list order is the order in which Restore builds its jobs.
		/// </summary>
		ArrayList m_alImageRestorePoints = new ArrayList();
		/// <summary>
		/// Local time of the first image, set once in InitRestorePointItem and not changed by
		/// addImage.
		/// </summary>
		DateTime m_Timestamp;
		/// <summary>
		/// Image list index shown as the row icon; recomputed by GetImgIndex when
		/// InitRestorePointItem, Status or the IsOffsiteLocation setter runs, and copied to
		/// ImageIndex by InitListViewItemData.
		/// </summary>
		public int m_Icon;
		RestorePointItem.RestorePointType m_Type;
        VProObj.eIMAGE_REASON m_Reason;
        VProObj.eIMAGE_TYPE m_ImageType;
        string m_ImageDescription;
        /// <summary>
        /// Set through IsOffsiteLocation; switches state and icon lookups to the cached offsite
        /// state.
        /// </summary>
        bool m_bOffsiteLocation = false;
        /// <summary>
        /// Cached state of an offsite image; -1 is the sentinel for a state not yet resolved or not
        /// probed, and ImageState fills it on a later read.
        /// </summary>
        VProObj.eIMAGE_STATE m_OffsiteState = (VProObj.eIMAGE_STATE)(-1);

		/// <summary>
		/// Coarse category derived from the first image's type; copied fulls count as FULL, and any
		/// type not listed in InitRestorePointItem falls into FILE_FOLDER.
		/// </summary>
		public enum RestorePointType
		{
			BASE = 0,
			FULL = 1,
			INCREMENTAL = 2,
			CONSOLIDATED = 3,
			FILE_FOLDER = 4
		}

		/// <summary>
		/// Builds a row from one image whose location is not yet known and whose source is treated
		/// as not validated.
		/// </summary>
		public RestorePointItem( VProConnection vProConn,
                                    VProObj.Volume vol,
                                    VProObj.Image img )
		{
            InitRestorePointItem(vProConn, vol, img, null , false);
        }

        /// <summary>
        /// Same as above, but lets the caller mark the source as already validated so Restore
        /// copies the image's encrypted password instead of asking again.
        /// </summary>
        public RestorePointItem(VProConnection vProConn,
                                   VProObj.Volume vol,
                                   VProObj.Image img , bool validated)
        {
            InitRestorePointItem(vProConn, vol, img, null , validated);
        }

        /// <summary>
        /// Shared setup: stores the connection, wraps the volume, image and location in the first
        /// entry, and copies the first image's timestamp, type, reason and description into fields
        /// so later properties need not reach the image.
        /// </summary>
        void InitRestorePointItem( VProConnection vProConn ,
            VProObj.Volume vol ,
            VProObj.Image img , VProObj.IImageLocation iLoc, bool validated)
        {
            m_Connection = vProConn;

            // The validation flag travels with the entry into Restore, where it decides whether
            // the stored encrypted password is copied to the job and the source is marked
            // validated.
            var imgRP1 = new ImageRestorePoint(vol , img, iLoc );
            imgRP1.Validated = validated;
            m_alImageRestorePoints.Add(imgRP1);
            // Converted to local time once; the DateTime property converts again, which leaves a
            // value already of local kind unchanged.
            m_Timestamp = img.Timestamp.ToLocalTime();
            this.m_ImageType = img.Type;
            this.m_Reason = img.Reason;
            this.m_ImageDescription = img.Description;
            // The icon is computed before m_Type is set; GetImgIndex reads the image's own type
            // rather than m_Type, so this order does not affect the result.
            m_Icon = GetImgIndex( imgRP1 );

            // Maps image types to the coarse category; for example an IMAGE_TYPE_COPIED_FULL image
            // yields FULL, while an IMAGE_TYPE_BACKUP_FILES_FOLDERS image reaches the final else
            // and yields FILE_FOLDER.
            if (img.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_FULL ||
                img.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_COPIED_FULL)
            {
                m_Type = RestorePointType.FULL;
            }
            else if (img.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_BASE)
            {
                m_Type = RestorePointType.BASE;
            }
            else if (img.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_INCREMENTAL)
            {
                m_Type = RestorePointType.INCREMENTAL;
            }
            else if (img.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_CONSOLIDATED)
            {
                m_Type = RestorePointType.CONSOLIDATED;
            }
            else
            {
                // SDFF
                m_Type = RestorePointType.FILE_FOLDER;
            }

        }


		/// <summary>
		/// Exposes the live list, so entries changed by callers affect every property that walks
		/// it.
		/// </summary>
		public ArrayList alImageRestorePoints { get { return m_alImageRestorePoints; } }
        public DateTime Timestamp { get { return m_Timestamp; } }
        /// <summary>
        /// Formats with the current culture's default pattern, unlike Date and Time, which pass the
        /// format info supplied by VProUtils.
        /// </summary>
        public string DateTime { get { return m_Timestamp.ToLocalTime().ToString(); } }

		public string Date
		{
			get 
			{
				// Short date pattern ("d") taken from the format info VProUtils supplies rather
				// than from the thread's culture.
				DateTimeFormatInfo dtf = VProUtils.GetFixedDateTimeFormatInfo();
				return m_Timestamp.ToString("d", dtf); 
			}
		}

		public string Time
		{
			get 
			{
                // Short time pattern ("t") from the same format info as Date.
                return m_Timestamp.ToString("t", VProUtils.GetFixedDateTimeFormatInfo());
			}
		}

		/// <summary>
		/// Joins the Contents of all entries with "; ", skipping an entry whose text matches the
		/// one just added, ignoring case; only adjacent repeats are dropped, so A, B, A yields "A;
		/// B; A".
		/// </summary>
		public string Contents
		{
			get 
			{
				string sContents = null;
                string previous = null;
				try 
				{
					// i counts appended texts while count is the total number of entries, so
					// skipped repeats can leave a trailing separator; for A, A, B the text is "A;
					// " after the first A, the second A is skipped, after B it is "A; B; ", and
					// the trim below gives "A; B".
					int i = 0;
					int count = m_alImageRestorePoints.Count;
                    foreach (ImageRestorePoint finder in m_alImageRestorePoints)
                    {
                        // previous starts null, so the first entry is appended unless its own
                        // Contents is also null, which String.Compare treats as equal.
                        if (String.Compare(previous, finder.Contents, true) != 0)
                        {
                            sContents += finder.Contents;
                            previous = finder.Contents;
                            if (i + 1 < count)
                            {
                                sContents += "; ";
                            }
                            i++;
                        }
                    }
				}
				catch (Exception e)
				{
					// Errors are reported to the user through the owning list view's window, and
					// the text built so far is kept.
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle,
						StringTable.GetString("TITLE_ERROR"),
						result, e.Message, VProUtils.MessageFlags.Error);
				}

                if( sContents.EndsWith( "; " ) )
                {
                    sContents = sContents.Substring(0, sContents.Length - 2);
                }

				return sContents;
			}
		}


        /// <summary>
        /// Builds the confirmation text for restoring every entry: each entry adds its date and
        /// file to the source list and its destination volumes to the destination list, while
        /// option flags come from a fresh RestoreJobClass whose settings are read without being
        /// changed.
        /// </summary>
        public String JobConfirmation
        {
            get
            {

                // Flags are "X" for set and blank otherwise; each loop pass overwrites them, so
                // with several entries the last entry's job decides them, while the source,
                // destination and drive texts accumulate.
                string strSource = "";
                string strDestination = "";
                string strFillDestinationOpt = "  ";
                string strFillAll = null;
                string strVerifyImage = "  ";
                string strSystemError = "  ";
                string strDrivesOpt = "";
                string strPartitionTypeOpt = "";
                string strSetActive = " ";
                string strRestoreSignature = " ";
                string ignorecorruptionopt = " ";
                string noimageverificationopt = " ";
                foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
                {
                    VProObj.IImageLocation imgLoc = imgRP.Location;
                    VProObj.RestoreJob job = new VProObj.RestoreJobClass();
                    job.Source = imgLoc;
                    try
                    {
                        // The date line defaults to the restore point's timestamp; any failure in
                        // this block drops the date line but the file is still listed below.
                        DateTime lwt = new DateTime(m_Timestamp.Ticks);
                        // for offsite type, use lastWriteTime of file
                        if (imgLoc != null && imgLoc is VProObj.IExternalLocation)
                            lwt = System.IO.File.GetLastWriteTime(job.Filename);
                        DateTimeString sTimestamp = new DateTimeString(lwt);
                        strSource += "\r\n\t" + sTimestamp.DateString;
                    }
                    catch
                    {
                    }
                    strSource += "\r\n\t\t" + VProUtils.GetLocationDisplayFilename(job.Source);
                    if (imgRP.Volume != null)
                    {
                        // Segment IDs of the entry's volume become the job's destinations and are
                        // then read back to look up each destination's mount point for display; a
                        // failed lookup stops listing further destinations of this entry.
                        object[] oSegments = (object[])imgRP.Volume.Segments;
                        Object[] oIDs = new Object[oSegments.Length];
                        for (int i = 0; i < oSegments.Length; i++)
                        {
                            oIDs[i] = ((VProObj.Segment)oSegments[i]).ID;
                        }

                        job.Destinations = oIDs;
                        try
                        {
                            foreach (string strItem in (object[])job.Destinations)
                            {
                                VProObj.Destination destItem = ((VProObj.Destination)m_Connection.Protector.get_Destination(strItem));
                                strDestination += "\r\n\t";
                                strDestination += VProUtils.GetVolumeDisplayText(m_Connection, destItem.MountPoint);
                            }
                        }
                        catch (Exception ) { }
                    }
                    strFillDestinationOpt = job.FillDestination ? "X" : "  ";
                    strPartitionTypeOpt = job.MakeLogical ? StringTable.GetString("UIM_DESTINATION_TYPE_LOGICAL") : StringTable.GetString("UIM_DESTINATION_TYPE_PRIMARY");
                    strVerifyImage = job.PreVerifyImage ? "X" : "  ";
                    strSystemError = job.CheckForSystemErrors ? "X" : "  ";

                    // Mount points accumulate, each followed by a space; RestoreSummaryText prints
                    // the drive line only when the result is not blank.
                    strDrivesOpt += job.NewMountPoint + " ";
                    strSetActive = job.SetActive ? "X" : "  ";
                    // The signature and corruption options come from newer job interfaces; when a
                    // cast fails, the previous value, a blank at first, is kept.
                    try
                    {
                        strRestoreSignature = ((VProObj.IRestoreJob2)job).RestoreOriginalSig ? "X" : "  ";
                    }
                    catch (Exception) { }                    
                    try
                    {
                        VProObj.IRestoreJob5 job5 = (VProObj.IRestoreJob5)job;
                        ignorecorruptionopt = job5.IgnoreCorruption ? "X" : "  ";
                        // No-verification is marked only when neither pre-verification nor
                        // ignore-corruption is set.
                        noimageverificationopt = !job.PreVerifyImage && !job5.IgnoreCorruption ? "X" : "  ";
                    }
                    catch (Exception ){ }

                }
                // With more than one entry the advanced options become null, which makes
                // RestoreSummaryText leave out the whole advanced section.
                if (m_alImageRestorePoints.Count > 1)
                {
                    strSetActive = null;
                    strRestoreSignature = null;
                    strPartitionTypeOpt = null;                    
                }

                

                return RestoreSummaryText( strSource, strDestination, ImageDescription, strVerifyImage, strSystemError,
                    strFillDestinationOpt, strFillAll, strDrivesOpt, strSetActive, strRestoreSignature, strPartitionTypeOpt ,
                    ignorecorruptionopt,noimageverificationopt);
            }
        }

        /// <summary>
        /// Assembles the summary in fixed order: source, destination, an optional description, five
        /// checkbox options, an optional drive line and an optional advanced block, then passes the
        /// text through ProtectorUtils.FixLineFeeds. Callers pass the three advanced options either
        /// all null or all non-null, since each is trimmed once the block is entered, and
        /// sDrivesOpt must not be null.
        /// </summary>
        public static String RestoreSummaryText(string sSourceText, string sDestinationText, string sDescriptionText,  string sVerifyImageOpt, 
            string sCheckOpt, string sFillDestinationOpt, string sFillSizeOpt, string sDrivesOpt, 
            string sSetActiveOpt, string sRestoreSignatureOpt, string sNewPartitionTypeOpt, 
            string sIgnoreCorruptionOpt , string sNoImageVerificationOpt)            
        {
            string eol = "\r\n";
            StringBuilder sbJobConfirm = new StringBuilder();
            sbJobConfirm.Append(StringTable.GetString("UIM_EASYRESTORE_FINISH_SRC"));
            sbJobConfirm.Append(sSourceText);
            sbJobConfirm.Append(eol);
            sbJobConfirm.Append(eol);
            sbJobConfirm.Append(StringTable.GetString("EASYRESTORE_FINISH_DEST"));
            sbJobConfirm.Append(sDestinationText);
            // The description block is skipped for null or empty text.
            if (sDescriptionText != null && sDescriptionText.Length > 0)
            {
                sbJobConfirm.Append(eol);
                sbJobConfirm.Append(eol);
                sbJobConfirm.Append(StringTable.GetString("LABEL_SUMMARY_DESCRIPTION"));
                sbJobConfirm.Append(eol);
                sbJobConfirm.Append("\t");
                sbJobConfirm.Append(sDescriptionText);
            }
            sbJobConfirm.Append(eol);
            sbJobConfirm.Append(eol);
            sbJobConfirm.Append(StringTable.GetString("UIM_LABEL_SUMMARY_OPTIONS"));
            sbJobConfirm.Append(eol);
            // Each option line renders as a tab, the flag in brackets and the localized option
            // name, e.g. "\t[X] " followed by the ignore-corruption text.
            sbJobConfirm.AppendFormat("\t[{0}] ",sIgnoreCorruptionOpt).Append(StringTable.GetString("MSG_IGNORE_CORRUPTION"));
            sbJobConfirm.Append(eol);
            sbJobConfirm.AppendFormat("\t[{0}] ",sVerifyImageOpt).Append(StringTable.GetString("MSG_VERIFY_RECOVERY_POINT_RESTORE"));
            sbJobConfirm.Append(eol);
            sbJobConfirm.AppendFormat("\t[{0}] ", sNoImageVerificationOpt).Append(StringTable.GetString("MSG_NO_IMAGE_VERIFICATION"));
            sbJobConfirm.Append(eol);
            sbJobConfirm.AppendFormat("\t[{0}] ", sCheckOpt).Append(StringTable.GetString("MSG_CHECK_FILE_SYSTEM_ERRORS"));
            sbJobConfirm.Append(eol);
            sbJobConfirm.AppendFormat("\t[{0}] ", sFillDestinationOpt).Append(StringTable.GetString("MSG_RESIZE_DRIVE"));
            // A fill-size note is appended to the resize line only when given; JobConfirmation
            // passes null here.
            if( sFillSizeOpt != null )
            {
                sbJobConfirm.Append(" ").Append(sFillSizeOpt);
            }
            sbJobConfirm.Append(eol);
            // Drive text made only of the separating spaces trims to empty and leaves out the
            // drive line.
            if (!String.IsNullOrEmpty(sDrivesOpt.Trim()))
            {
                sbJobConfirm.Append("\t" + StringTable.Format("UIM_EASYRESTORE_FINISH_DRIVE", sDrivesOpt));
                sbJobConfirm.Append(eol);
            }
            // Entered when any advanced option is non-null; inside, each option line appears only
            // when its value is not blank, so a blank flag from JobConfirmation hides that line.
            if (sSetActiveOpt != null || sRestoreSignatureOpt != null || sNewPartitionTypeOpt != null)
            {
                sbJobConfirm.Append(eol);
                sbJobConfirm.Append(StringTable.GetString("LABEL_RESTORE_OPTIONS_ADVANCED_OPTIONS"));
                sbJobConfirm.Append(eol);

                if (!String.IsNullOrEmpty(sSetActiveOpt.Trim()))
                {
                    sbJobConfirm.AppendFormat("\t[{0}] ", sSetActiveOpt).Append(StringTable.GetString("MSG_SET_DRIVE_ACTIVE"));
                    sbJobConfirm.Append(eol);
                }
                if (!String.IsNullOrEmpty(sRestoreSignatureOpt.Trim()))
                {
                    sbJobConfirm.AppendFormat("\t[{0}] ", sRestoreSignatureOpt).Append(StringTable.GetString("MSG_RESTORE_SIGNATURE"));
                    sbJobConfirm.Append(eol);
                }
                if (!String.IsNullOrEmpty(sNewPartitionTypeOpt.Trim()))
                {
                    // The partition type is shown as a label followed by its text rather than as a
                    // checkbox.
                    sbJobConfirm.AppendFormat("\t" + StringTable.GetString("LABEL_RESTORE_OPTIONS_PARTITIONTYPE") + " {0}", sNewPartitionTypeOpt);
                    sbJobConfirm.Append(eol);
                }
            }
            return ProtectorUtils.FixLineFeeds(sbJobConfirm.ToString());
        }

		/// <summary>
		/// Looks up the cached job name for the first entry's job ID; an empty list, an item that
		/// is not an ImageRestorePoint or any lookup failure gives an empty string.
		/// </summary>
		public string Name
		{
			get
			{
				string name = "";
				try
				{
					ImageRestorePoint imgRP =
						m_alImageRestorePoints[ 0 ] as ImageRestorePoint;
					if (imgRP != null)
					{
						name = UIMainUtils.GetCachedJobName(
							m_Connection.Protector, imgRP.Image.JobID);
					}
				}
				catch
				{
				}
				return name;
			}
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
            // Recovery-date text built by DateTimeString from the stored timestamp.
            get {
                DateTimeString sTimestamp = new DateTimeString(m_Timestamp);
                return sTimestamp.RecoveryDateString;
                }
		}

		/// <summary>
		/// Type
		/// </summary>
		public RestorePointItem.RestorePointType Type
		{
			get { return m_Type; }
		}
        /// <summary>
        /// Localized label for the first entry's image type; base and incremental share one label,
        /// and an unmatched type or an empty list yields an empty string.
        /// </summary>
        public string CreationType
        {
            get
            {
                string creationtype = "";
                try
                {
                    string val = "";
                    if (m_alImageRestorePoints.Count > 0)
                        switch ((m_alImageRestorePoints[0] as ImageRestorePoint).Image.Type)
                        {
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_FULL:
                                val = StringTable.GetString("UIM_TYPE_FULL_BACKUP");
                                break;
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_BASE:
                                val = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
                                break;
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_INCREMENTAL:
                                val = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
                                break;
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_CONSOLIDATED:
                                val = StringTable.GetString("UIM_TYPE_CONSOLIDATED");
                                break;
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_COPIED_FULL:
                                val = StringTable.GetString("UIM_TYPE_COPIED_FULL");
                                break;
                            case VProObj.eIMAGE_TYPE.IMAGE_TYPE_BACKUP_FILES_FOLDERS:
                                val = StringTable.GetString("UIM_TYPE_FILE_FOLDER");
                                break;
                            default:
                                break;
                        }
                    creationtype = val;
                }
                catch (Exception e)
                {
                    Result result = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(ListView.Handle,
                        StringTable.GetString("TITLE_ERROR"),
                        result, e.Message, VProUtils.MessageFlags.Error);
                }

                return creationtype;
            }
        }
        public VProObj.eIMAGE_REASON Reason { get { return m_Reason; } }
        public VProObj.eIMAGE_TYPE ImageType { get { return m_ImageType; } }
        public string ImageDescription { get { return m_ImageDescription; } }
        /// <summary>
        /// Setting the flag recomputes the icon: entries are walked in order and the walk stops at
        /// the first whose image state is not OK, so the icon comes from that entry or, if all are
        /// OK, from the last one.
        /// </summary>
        public Boolean IsOffsiteLocation
        {
            get { return m_bOffsiteLocation; }
            set
            {
                m_bOffsiteLocation = value;
                foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
                {
                    m_Icon = GetImgIndex(imgRP);

                    // The break tests the image's own state even though GetImgIndex uses the
                    // cached offsite state for an offsite row.
                    if (imgRP.Image.State != VProObj.eIMAGE_STATE.STATE_OK)
                        break; // only pull from first item unless issue reported
                }
            }
        }

		/// <summary>
		/// Display Location
		/// </summary>
		public string DisplayLocation
		{
			get
			{
				// Root text of the first entry's location, or an empty string when there is no
				// location.
				string location = "";
				try
				{
					VProObj.IImageLocation imgLoc = ImageLocation;
					if (imgLoc != null)
					{
						location = VProUtils.GetLocationDisplayRootText(m_Connection, imgLoc);
					}
				}
				catch (Exception e)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle,
						StringTable.GetString("TITLE_ERROR"),
						result,e.Message, VProUtils.MessageFlags.Error);
				}

				return location;
			}
		}

		/// <summary>
		/// Location
		/// </summary>
		public string Location
		{
			get
			{
				// Path text of the first entry's location as formatted by VProUtils; failures are
				// reported and leave an empty string.
				string location = "";
				try
				{
					location = VProUtils.GetLocationDisplayPath(ImageLocation);
				}
				catch (Exception e)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle,
						StringTable.GetString("TITLE_ERROR"),
						result, e.Message, VProUtils.MessageFlags.Error);
				}

				return location;
			}
		}

		/// <summary>
		/// ImageLocation
		/// </summary>
		public VProObj.IImageLocation ImageLocation
		{
			get
			{
				// Location of the first entry, or null when there are none.
				VProObj.IImageLocation imgLoc = null;
				try  
				{
					if (m_alImageRestorePoints.Count > 0)
					{
						imgLoc = (m_alImageRestorePoints[ 0 ] as ImageRestorePoint).Location;

					}
				}
				catch (Exception e)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle,
						StringTable.GetString("TITLE_ERROR"),
						result, e.Message, VProUtils.MessageFlags.Error);
				}

				return imgLoc;
			}
		}

		/// <summary>
		/// Filename
		/// </summary>
		public string Filename
		{
			get
			{
				// Display file name of the first entry's location; an empty list gives an empty
				// string.
				string filename = "";
				try
				{
					if (m_alImageRestorePoints.Count > 0)
					{
						filename = (m_alImageRestorePoints[ 0 ] as ImageRestorePoint).Location.DisplayFilename;

					}
				}
				catch (Exception e)
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(ListView.Handle,
						StringTable.GetString("TITLE_ERROR"),
						result, e.Message, VProUtils.MessageFlags.Error);
				}

				return filename;
			}
		}


		/// <summary>
		/// List of AllImageFilesWithPath
		/// </summary>
		public ArrayList AllImageFilesWithPath // "V2iU_DB1_20020419042913A1NTFS.RAW"
		{
			get
			{
				ArrayList files = new ArrayList();
				try
				{
					foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
					{
						VProObj.FolderLocation folderLoc = imgRP.Location as VProObj.FolderLocation ; 
						if (null != folderLoc)
						{
                            string filename = VProUtils.GetLocationDisplayFilename(folderLoc);
                            files.Add(filename);
						}
					}
				}
				catch (Exception ) 
				{
					Result result = new Result("ERR_VOLUME_HISTORY");
				}
				return files;
			}
		}

		/// <summary>
		/// List of AllImageFiles
		/// </summary>
		public string FullPathFilenames
		{
			// Same selection as AllImageFilesWithPath joined into one string; the separator goes
			// before every name after the first, so two names give "a; b" with no trailing
			// separator.
			get
			{
				// V2iU_DB1_20020419042913A1NTFS.RAW; V2iU_DB1_20020419042913B1NTFS.RAW;
				string filenames = "";
				try
				{
					foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
					{
						VProObj.FolderLocation folderLoc = imgRP.Location as VProObj.FolderLocation ; 
						if (null != folderLoc)
						{
							if( filenames.Length > 0 ) filenames += "; ";
                            filenames += VProUtils.GetLocationDisplayFilename(folderLoc);
						}
					}
				}
				catch (Exception ) 
					{
						Result result = new Result("ERR_VOLUME_HISTORY");
					}
				return filenames;
			}
		}

		/// <summary>
		/// Status
		/// </summary>
		public string Status
		{
			// For an offsite row the text is the offsite label alone while the state is
			// unresolved, and label plus " - " plus the state text otherwise, e.g. the offsite
			// text followed by " - " and the unavailable text for a cached UNAVAILABLE state.
			get
			{
				string strStatus = "";
                if (IsOffsiteLocation)
                {
                    // ImageState is read only once the cache is filled, and then it returns the
                    // cached value without probing again.
                    if (m_OffsiteState == (VProObj.eIMAGE_STATE)(-1))
                        strStatus = StringTable.GetString("IMAGE_STATE_OFFSITE");
                    else
                    {
                        string state = VProUtils.GetImageStateString(ImageState);
                        strStatus = StringTable.GetString("IMAGE_STATE_OFFSITE") + " - " + state;
                    }
                }
                else
                {
                    try
                    {
                        // Like the IsOffsiteLocation setter, this walks entries until one is not
                        // OK, so the text and icon show the first problem or, when all are OK, the
                        // last entry; InitListViewItemData relies on the icon update made here.
                        foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
                        {
                            strStatus = VProUtils.GetImageStateString(imgRP.Image.State);
                            m_Icon = GetImgIndex(imgRP);

                            if (imgRP.Image.State != VProObj.eIMAGE_STATE.STATE_OK)
                                break; // only pull from first item unless issue reported
                        }

                    }
                    catch (Exception e)
                    {
                        Result result = new Result("ERR_VOLUME_HISTORY");
                        VProUtils.ShowErrorMessage(ListView.Handle,
                            StringTable.GetString("TITLE_ERROR"),
                            result, e.Message, VProUtils.MessageFlags.Error);
                    }
                }
                return strStatus;
			}
		}
        /// <summary>
        /// DiskSector size
        /// </summary>
        public string DiskSector
        {
            get
            {
                // Logical sector size of the first entry's image as a decimal string; empty when
                // the list is empty or the image lacks IImage7, since the failed access is caught.
                string strdisksector = string.Empty ;
                try
                {
                    if (m_alImageRestorePoints.Count > 0)
                    {
                        ImageRestorePoint imgRP =
                            m_alImageRestorePoints[0] as ImageRestorePoint;
                        if (imgRP != null)
                        {
                            strdisksector = (imgRP.Image as VProObj.IImage7).LogicalSectorSize.ToString();
                        }
                    }
                }
                catch
                {

                }
                return strdisksector;
            }
        }

        /// <summary>
		/// Image state
		/// </summary>
        public VProObj.eIMAGE_STATE ImageState
        {
            // For a local row returns the first entry's image state; for an offsite row resolves
            // the state on demand, caches it in m_OffsiteState and returns the cache; any failure
            // returns -1.
            get
            {
                VProObj.eIMAGE_STATE state = (VProObj.eIMAGE_STATE)(-1) ;
            try
            {
                    if (!IsOffsiteLocation)
                    {
                        if (m_alImageRestorePoints.Count > 0)
                        {
                                ImageRestorePoint imgRP =
                                    m_alImageRestorePoints[0] as ImageRestorePoint;
                                state = imgRP.Image.State ;
                        }
                    }
                    else
                    {
                        if (m_alImageRestorePoints.Count > 0)
                        {
                            ImageRestorePoint imgRP =
                                m_alImageRestorePoints[0] as ImageRestorePoint;
                            // Resolution starts from CORRUPT and is replaced by the outcome of the
                            // checks below; a null location keeps CORRUPT.
                            if (m_OffsiteState == (VProObj.eIMAGE_STATE)(-1))
                            {
                                VProObj.IImageLocation location = ImageLocation;
                                m_OffsiteState = VProObj.eIMAGE_STATE.STATE_CORRUPT;
                                // FTP locations and S3 or Azure storage plug-ins are not probed;
                                // the state is put back to -1, so the cache stays unresolved and
                                // this block runs again on every read.
                                if (location is VProObj.IFtpLocation)  // Do not allow scan on FTP, assume its ok
                                    m_OffsiteState = (VProObj.eIMAGE_STATE)(-1);

                                else if (location is VProObj.IOstLocation &&
                                    ((location as VProObj.IOstLocation).OstPluginName == "S3" ||
                                     (location as VProObj.IOstLocation).OstPluginName == "Azure"))  // Do not allow scan on S3 or Azure OST, assume its ok
                                {
                                    m_OffsiteState = (VProObj.eIMAGE_STATE)(-1);
                                }
                                else
                                {
                                    if (location != null)
                                    {
                                        string encpassword = string.Empty;
                                        System.Security.SecureString password = new System.Security.SecureString();
                                        bool backpathused = false;
                                        string originalimagepath = string.Empty;

                                        // Only network locations supply a stored encrypted
                                        // password; other kinds start with an empty one.
                                        if (location is VProObj.INetworkLocation)
                                        {
                                            encpassword = ((location as VProObj.INetworkLocation).EncryptedPassword) as string;
                                        }

                                        uint error;
                                        // Opens the image file through the protector to read its
                                        // current state; when no image comes back, one specific
                                        // error code is taken as OK and every other outcome as
                                        // UNAVAILABLE.
                                        VProObj.Image img = UIMainUtils.GetImageForFile(null, m_Connection.Protector as VProAuto.IProtectorAuto4,
                                            imgRP.Image.ID, ref encpassword, ref password, ref location, originalimagepath, ref backpathused, false, out error);
                                        if (img != null)
                                            m_OffsiteState = img.State;
                                        else
                                        {
                                            if( error == 0x80071772 )
                                                m_OffsiteState = VProObj.eIMAGE_STATE.STATE_OK;
                                            else 
                                                m_OffsiteState = VProObj.eIMAGE_STATE.STATE_UNAVAILABLE;
                                        }

                                    }
                                }
                                // Assigning the flag to itself runs the setter, which recomputes
                                // the icon with the new cached state, and ShowProperties rebuilds
                                // the row; Status reads ImageState only once the cache is filled,
                                // so this does not re-enter the probe.
                                IsOffsiteLocation = m_bOffsiteLocation;
                                ShowProperties( );
                            }
                            state = m_OffsiteState ;
                        }
                    }

            }
            catch
            {

            }
            return state;
        }
        }

		/// <summary>
		/// List of Files
		/// </summary>
		public ArrayList alImageFiles // "V2iU_DB1_20020419042913A1NTFS.RAW" // SDFF
		{
			get
			{
				// For file/folder restore points each file name is preceded by its folder path, or
				// by the localized not-applicable text when the path is empty, so the list
				// alternates path and name; other types add only FileSpec plus Extension.
				ArrayList files = new ArrayList();
				try
				{
					foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
					{
						string notApplicableText = StringTable.GetString("UIM_NOT_APPLICABLE");
						VProObj.FolderLocation folderLoc = imgRP.Location as VProObj.FolderLocation ; 
						if (null != folderLoc)
						{
							if (this.m_Type == RestorePointType.FILE_FOLDER)
							{
								if ((folderLoc.Path != null) && (folderLoc.Path.Length != 0))
									notApplicableText = folderLoc.Path;
								files.Add(notApplicableText);
							}
							files.Add(folderLoc.FileSpec + folderLoc.Extension);
						}
					}
				}
				catch (Exception e) 
					{
						Result result = new Result("ERR_VOLUME_HISTORY");
						VProUtils.ShowErrorMessage(ListView.Handle,
							StringTable.GetString("TITLE_ERROR"),
							result, e.Message, VProUtils.MessageFlags.Error);
					}
				return files;
			}
		}

		/// <summary>
		/// Sum of Sizes
		/// </summary>
		public ulong uSize
		{
			get
			{
				// Sums image sizes through IImage4, leaving out images in COMMIT state unless the
				// row is offsite; a failure, such as an image without IImage4, returns the sum
				// reached so far.
				ulong size = 0;
				try
				{
					foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
					{
						if (imgRP.Image.State != VProObj.eIMAGE_STATE.STATE_COMMIT || IsOffsiteLocation)
							size += ((VProObj.IImage4)imgRP.Image).Size;
					}
				}
				catch
				{
				}
				return size;
			}
		}

        /// <summary>
        /// Combines the firmware type of every volume that supports IVolume6 by bitwise OR,
        /// starting from the first value found, then maps the result to a label; any exception
        /// gives the independent label.
        /// </summary>
        public String FirmwareType
        {
		    get
		    {
                try
			    {
				    int iFirmwareType=-1; // if not changed, its independent
                    foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
				    {
                        VProObj.Volume volume = imgRP.Volume;
					    if (volume is VProObj.IVolume6)
					    {
						    if (iFirmwareType == -1)
							    iFirmwareType = (int)((VProObj.IVolume6)volume).VolumeFirmwareType;
						    else
							    iFirmwareType |= (int)((VProObj.IVolume6)volume).VolumeFirmwareType;
					    }
				    }

                    // No IVolume6 volume leaves -1, and zero or negative values count as
                    // independent; 4, 8 and their combination 12 are also treated as independent.
                    if (iFirmwareType <= 0)
                        return Resources.StringTable.GetString("STR_FIRMWARE_INDEPENDENT");
                    if (iFirmwareType == (4 | 8))
                        return Resources.StringTable.GetString("STR_FIRMWARE_INDEPENDENT");
                    if (iFirmwareType == 4 || iFirmwareType == 8) // Mostly back sector restore: hard to determine
                        return Resources.StringTable.GetString("STR_FIRMWARE_INDEPENDENT");

                    // Remaining values are labelled by parity; for example a single volume
                    // reporting 2 gives an even value and the UEFI label, while volumes reporting
                    // 1 and 2 combine to 3, which is odd and gives the BIOS label.
                    if ((iFirmwareType % 2) == 0)
                        return Resources.StringTable.GetString("STRING_UEFI");
                    else
                        return Resources.StringTable.GetString("STRING_BIOS");
			    }
			    catch
			    {
				    return Resources.StringTable.GetString("STR_FIRMWARE_INDEPENDENT");
			    }
		    }
	    }

		/// <summary>
		/// Appends another image without a location; timestamp, type, reason, description and icon
		/// keep the values taken from the first image.
		/// </summary>
		public void addImage( VProObj.Volume vol, VProObj.Image img )
		{
			ImageRestorePoint imgRP = new ImageRestorePoint( vol, img );
			m_alImageRestorePoints.Add( imgRP );
		}


		/// <summary>
		/// Picks the icon from the image type family and state: full, copied full and consolidated
		/// share the backup icons, base and incremental the incremental icons, and every other type
		/// the folder icons. Within a family OK, UNAVAILABLE, COMMIT and -1 each have their own
		/// icon and any other state uses the not-done icon; a missing entry or image returns the
		/// not-done backup icon.
		/// </summary>
		public int GetImgIndex( ImageRestorePoint iPoint )
		{
			int index = ImageService.GetImageIndex(
				ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
            if (iPoint == null || iPoint.Image == null ) return index;
		VProObj.eIMAGE_TYPE imageType = iPoint.Image.Type;
		VProObj.eIMAGE_STATE imgState = iPoint.Image.State;
            // For offsite rows the cached offsite state replaces the image's state, so while it is
            // still -1 the family's plain or future icon is used.
            if (IsOffsiteLocation) imgState = m_OffsiteState;
			switch (imageType)
			{
				case VProObj.eIMAGE_TYPE.IMAGE_TYPE_FULL:
				case VProObj.eIMAGE_TYPE.IMAGE_TYPE_COPIED_FULL:
				case VProObj.eIMAGE_TYPE.IMAGE_TYPE_CONSOLIDATED:  // reports giving consolidated icon
					if (imgState == VProObj.eIMAGE_STATE.STATE_OK)
					{
						index = ImageService.GetImageIndex(
							ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
					}
					else
					{
                        if (imgState == VProObj.eIMAGE_STATE.STATE_UNAVAILABLE)
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
						}
						else if (imgState == VProObj.eIMAGE_STATE.STATE_COMMIT)    
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DELETED);
						}
                        else if (imgState == (VProObj.eIMAGE_STATE)(-1))
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_FUTURE);
						}
						else
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
						}
					}
                    break;
				case VProObj.eIMAGE_TYPE.IMAGE_TYPE_BASE:
				case VProObj.eIMAGE_TYPE.IMAGE_TYPE_INCREMENTAL:
					if (imgState == VProObj.eIMAGE_STATE.STATE_OK)
					{
						index = ImageService.GetImageIndex(
							ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE);
					}
					else
					{
						if (imgState == VProObj.eIMAGE_STATE.STATE_UNAVAILABLE)
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE);
						}
						else if (imgState == VProObj.eIMAGE_STATE.STATE_COMMIT)   
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DELETED);
						}
                        else if (imgState == (VProObj.eIMAGE_STATE)(-1))
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP);
						}
						else
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT);
						}
					}
                    break;
				default: // File Folder Backup
					if (imgState == VProObj.eIMAGE_STATE.STATE_OK)
					{
						index = ImageService.GetImageIndex(
							ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DONE);
					}
					else
					{
						if (imgState == VProObj.eIMAGE_STATE.STATE_UNAVAILABLE)
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE);
						}
						else if (imgState == VProObj.eIMAGE_STATE.STATE_COMMIT)    
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DELETED);
						}
                        else if (imgState == (VProObj.eIMAGE_STATE)(-1))
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_FOLDER_BACKUP);
						}
						else
						{
							index = ImageService.GetImageIndex(
								ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_NOT);
						}
					}
                    break;
			}
			return index;
		}

		/// <summary>
		/// Virtual so derived rows can change how properties are shown; the base version rebuilds
		/// the sub-items.
		/// </summary>
		public virtual void ShowProperties()
		{
			InitListViewItemData();
		}

		/// <summary>
		/// Rebuilds every sub-item from the properties and then sets the icon; any failure is
		/// reported through the list view and leaves the sub-items as far as they got.
		/// </summary>
		public void InitListViewItemData()
		{	
			try
			{
				// Clear the subitem fields
				SubItems.Clear();
				// Update the subitem fields
				SubItems.Insert( RestorePointItem.COL_DATE, new ListViewSubItem( this, Description + " " + Date + " " + Time ));
				// Contents, FirmwareType and DisplayLocation are read before Status, whose getter
				// may update m_Icon, which the last step copies into ImageIndex.
				SubItems.Insert( RestorePointItem.COL_CONTENTS , new ListViewSubItem( this, Contents ));
				SubItems.Insert( RestorePointItem.COL_FIRMWARE_TYPE , new ListViewSubItem( this, FirmwareType ));
				SubItems.Insert( RestorePointItem.COL_FOLDER , new ListViewSubItem( this, DisplayLocation ));
				SubItems.Insert( RestorePointItem.COL_STATUS , new ListViewSubItem( this, Status ));
                SubItems.Insert(RestorePointItem.COL_DISKSECTOR, new ListViewSubItem(this, DiskSector));
                // Set after Status so the icon reflects the state just read.
                ImageIndex = m_Icon;
			}
			catch (Exception e)
			{
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(ListView.Handle,
					StringTable.GetString("TITLE_ERROR"),
					result, e.Message, VProUtils.MessageFlags.Error);
			}
		}


		/// <summary>
		/// Restores every entry: checks volume validity, firmware match and deduplication support,
		/// asks for confirmation in history mode, builds one restore job per entry, then either
		/// validates and runs the jobs directly or opens the restore wizard or multi-volume dialog.
		/// Each failed check shows a message and returns without restoring.
		/// </summary>
		public void Restore( VProConnection vProConn , Form parentWindow, Boolean bHistory, ref string sNetUsername, ref string sNetPassword )
		{
            // validBool[k] records whether entry k's volume is valid; a failing Valid read counts
            // as invalid, and one invalid volume clears validAll.
            int count = 0;
            Boolean validAll = true;
            bool[] validBool = new bool[m_alImageRestorePoints.Count];
            foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
            {
                try
                {
                    if (!imgRP.Volume.Valid)
                    {
                        validBool[count] = false;
                        validAll = false;
                    }
                    else
                    {
                        validBool[count] = true;
                    }
                }
                catch
                {
                    validBool[count] = false;
                    validAll = false;
                }
                count++;
            }

            // Blocks the restore when the row's firmware label is not independent and differs from
            // the system's firmware string; the BIOS-backup message appears when the system string
            // equals the localized UEFI string, otherwise the UEFI-backup message. Without
            // IProtectorAuto10, or when a call throws, the check is skipped.
            try
            {
                VProAuto.IProtectorAuto10 pAuto = m_Connection.Protector as VProAuto.IProtectorAuto10;
                if (pAuto != null)
                {
                    String fwType = pAuto.GetSystemFirmwareType();
                    if (FirmwareType != Resources.StringTable.GetString("STR_FIRMWARE_INDEPENDENT") &&
                        FirmwareType != fwType)
                    {
                        if (fwType == Resources.StringTable.GetString("UEFI"))
                        {
                            UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("MSG_WRONG_FIRMWARE_TYPE_BACKUP_BIOS"),
                                Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("MSG_WRONG_FIRMWARE_TYPE_BACKUP_UEFI"),
                                Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        return;
                    }
                }
            }
            catch
            {
            }
            VProObj.IImage6 img6 =  null;
            VProAuto.IProtectorAuto10 autoProt = m_Connection.Protector as VProAuto.IProtectorAuto10;
            Boolean dedupeVolRestoreAllowed = false;
            Boolean dedupeValid = true;
            StringBuilder invalidVolumes = new StringBuilder();
            // Only deduplicated images are checked; a rejected check whose message carries the
            // not-allowed code adds that image's original drive letter to a comma list, and one
            // carrying the role code marks the whole restore invalid.
            foreach (ImageRestorePoint imgRp in m_alImageRestorePoints)
            {
                img6 = imgRp.Image as VProObj.IImage6;
                if (img6 != null && img6.IsDeduped && autoProt != null)
                {
                    try
                    {
                       // Each successful read replaces the flag, so the value from the last
                       // deduplicated image read without error is the one tested below.
                       dedupeVolRestoreAllowed = autoProt.DedupeVolumeRestoreAllowed;
                    }
                    catch (Exception e)
                    {
                        string message = e.Message;
                        if (message.Contains(ERR_CODE_DEDUPE_RESTORE_NOTALLOWED))
                        {
                            VProObj.IImage6 image = imgRp.Image as VProObj.IImage6;
                            if (image != null)
                            {
                                invalidVolumes.Append(image.OriginalDriveLetter);
                                invalidVolumes.Append(",");
                            }
                        }
                        else if (message.Contains(ERR_CODE_VERIFY_DEDUPE_ROLE))
                        {
                            dedupeValid = false;
                        }
                    }
                }
            }
            // A missing deduplication role stops the restore before the per-volume message is
            // considered.
            if (!dedupeValid)
            {
                UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_DATA_DEDUPLICATION_ROLE_NOT_ENABLED"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return; 
            }
            if (!dedupeVolRestoreAllowed && invalidVolumes.Length > 0)
            {
                // Drops the trailing comma, so letters appended as "C," and "D," show as "C,D".
                invalidVolumes.Remove(invalidVolumes.Length - 1, 1);
                UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_DEDUPE_VOLUME_RESTORE_NOT_SUPPORTED", invalidVolumes.ToString()),
                                          Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }
			// The confirmation dialog shows JobConfirmation and starts with Yes, so paths that
			// never show it still count as confirmed.
			DlgConfirmRestoreComputerDetails dlg = new DlgConfirmRestoreComputerDetails(JobConfirmation);
						
			// show by default Yes
			dlg.DialogResult = DialogResult.Yes;
			

            // Image history only: tell the user to do a custom restore when not all volumes are valid
            if( (bHistory == true) )
            {
                // With any invalid volume only an information message is shown, and since validAll
                // is false the jobs later go to the wizard path instead of running directly.
                if (validAll == false)
				{ // Must do custom restore
					UI.Forms.AlertDialog.Show(parentWindow, StringTable.GetString("UIM_MSG_MUST_DO_CUSTOM"),parentWindow.Text ,MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// check to see if the user has the right to access the computer being restored
					if (UIMainUtils.CheckControlAccess( vProConn, parentWindow, true ) == false)
						return;

					dlg.ShowDialog(parentWindow);
					// Closing with anything other than Yes or No ends the restore; No continues
					// but later selects the wizard path, because only Yes runs jobs directly.
					if (dlg.DialogResult != DialogResult.Yes && dlg.DialogResult != DialogResult.No )
						return;
				}
            }
            // Original image data keyed by image ID for the multi-volume dialog; Hashtable.Add
            // throws if two entries share an ID.
            Hashtable orignalDriveVolumeInfo = new Hashtable();
			// start restore process and give warning about istances where the 
			// destination volume already exists

            ArrayList jobs = new ArrayList();
            // Each pass overwrites it, so the wizard gets the last entry's description; with one
            // job this is that job's own.
            string backupDescription = null;  // for V2iU, moved from restorepoint item level to job level.
            string backupImgingQuiesceLogs = null;

            foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
            {
                VProObj.IImageLocation fileLoc = imgRP.Location;

                VProObj.IImage6 i6 = (VProObj.IImage6)imgRP.Image;
                backupDescription = i6.Description;

                VProObj.RestoreJob job = new VProObj.RestoreJobClass();
                // Each job takes the entry's location and image ID; file system name and minimum
                // volume size come from the IImage6 view of the image, which the cast above
                // requires.
                job.Source = fileLoc;
                job.ID = i6.ID;

                string filesystemname = i6.SourceFSName;
                (job as VProObj.IRestoreJob4).SourceFSName = filesystemname;
                // ReFS sources require the full original volume size as the minimum, other file
                // systems the image's own minimum size.
                if (filesystemname == "ReFS")
                {
                    (job as VProObj.IRestoreJob3).MinVolumeSize = i6.VolumeSize;
                }
                else
                {  
                    (job as VProObj.IRestoreJob3).MinVolumeSize = i6.MinVolumeSize;
                }
                orignalDriveVolumeInfo.Add(i6.ID, i6);
                // Images with a quiesced state of -1 are listed, one per line, for the warning
                // shown before running; the string stays null when none qualify.
                if ((int)i6.QuiescedState == -1)
                {
                    // Clean quiesced TLOGs (NCDL), need user confirmation
                    backupImgingQuiesceLogs += "\n" + i6.DisplayFilename;
                }

                // Marks the source as validated only when the job supports IRestoreJob3; the
                // encrypted password is copied either way.
                if (imgRP.Validated)
                {
                    // already validated, copy the encrypted password
                    job.EncryptedPassword = i6.EncryptedPassword;
                    VProObj.IRestoreJob3 job3 = job as VProObj.IRestoreJob3;
                    if (job3 != null)
                    {
                        job3.SourceValidated = true;
                    }
                }

                // jobs.Count equals the index of the current entry because exactly one job is
                // added per pass, so this reads the validity recorded for the same entry; invalid
                // volumes get no destinations.
                if (validBool[jobs.Count])
                {
                    object[] oSegments = (object[])imgRP.Volume.Segments;
                    object[] oIDs;
                    // A dynamic first destination gets one stream to its first segment; otherwise
                    // every segment becomes a destination.
                    if (((VProObj.Destination)vProConn.Protector.get_Destination(((VProObj.Segment)oSegments[0]).ID)).Dynamic)
                    {
                        // We create only single stream for dynamic disk
                        oIDs = new object[1];
                        oIDs[0] = ((VProObj.Segment)oSegments[0]).ID;
                    }
                    else
                    {
                        oIDs = new object[oSegments.Length];
                        for (int i = 0; i < oSegments.Length; i++)
                        {
                            oIDs[i] = ((VProObj.Segment)oSegments[i]).ID;
                        }
                    }
                    job.Destinations = oIDs;
                }
                jobs.Add(job);
            }
            // Runs directly only in history mode with all volumes valid and a Yes answer; every
            // other case falls to the wizard path.
            if ((bHistory == true)
                && (validAll == true)
                && (System.Windows.Forms.DialogResult.Yes == dlg.DialogResult))
            {
                // The first password entered during validation is reused for later jobs so the
                // user types it once, and it is disposed after the loop.
                System.Security.SecureString validatedPasswd = null;

                foreach (VProObj.RestoreJob job in jobs)
                {
                    VProObj.IImageLocation imageLocation = job.Source;

                    // Validate password for the source file.
                    // If it's successfully validated, then
                    // we can then keep the newly validated
                    // passwords.

                    try
                    {
                        // Validation works on copies of the encrypted password and a separate
                        // secure string, so results reach the job only after it succeeds.
                        string encryptedPasswordValidated = job.EncryptedPassword;
                        System.Security.SecureString decryptedPasswordValidated2 = new System.Security.SecureString();

                        if (validatedPasswd != null)
                        {
                            // If there is already a previously validated password then
                            // let's use it so the user doesn't have to enter it multiple times.
                            job.Password = Security.StringOperations.ToPlainString(validatedPasswd);
                            decryptedPasswordValidated2 = validatedPasswd;
                        }

                        VProObj.IRestoreJob3 jobEx = job as VProObj.IRestoreJob3;
                        // Sources already marked validated, by the constructor flag or an earlier
                        // pass, skip the prompt.
                        if (jobEx == null || jobEx.SourceValidated == false)
                        {
                            if (!UIMainUtils.ValidateImageLocationFile(parentWindow,
                                vProConn.Protector,
                                job.ID,
                                ref encryptedPasswordValidated,
                                ref decryptedPasswordValidated2,
                                ref imageLocation,
                                parentWindow.Text))
                            { // Failure
                                return;
                            }

                            // Copy the results back to the job.
                            job.EncryptedPassword = encryptedPasswordValidated;
                            if (jobEx != null)
                            {
                                jobEx.SourceValidated = true;
                            }

                            if( validatedPasswd == null )
                            {
                                validatedPasswd = decryptedPasswordValidated2;
                            }
                        }
                    }
                    catch (UnauthorizedAccessException  uae)
                    {
                        // Permission failures get their own message; any failure in source or
                        // destination validation ends the restore without running any job.
                        Result unauthResult = new Result("ERR_MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(parentWindow.Handle,
                            parentWindow.Text,
                            unauthResult, uae.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                    catch (Exception e)
                    {
                        Result result = new Result("ERR_VALIDATE_IMAGE_LOCATION",
                            VProUtils.GetLocationDisplayFilename(imageLocation));
                        VProUtils.ShowErrorMessage(parentWindow.Handle,
                            parentWindow.Text,
                            result, e.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                    // Each destination is looked up first so an access failure surfaces as a
                    // permission message, then the protector checks whether the job can be
                    // restored onto them.
                    try
                    {
                        object[] oSegments = (object[])job.Destinations;
                        if (oSegments != null) 
                        {
                            // Validate whether we have access to the selected destination volumes
                            for (int i = 0; i < oSegments.Length; i++)
                            {
                                vProConn.Protector.get_Destination((string)oSegments[i]);
                            }
                        }
                        // Lets check on the destination volume whether we can restore
                        // or not.
                        vProConn.Protector.ValidateRestoreDestination(job, oSegments);
                    }
                    catch (UnauthorizedAccessException uae)
                    {
                        Result unauthResult = new Result("ERR_MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(parentWindow.Handle,
                            parentWindow.Text,
                            unauthResult, uae.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                    catch (Exception e)
                    {
                        Result result = new Result("ERR_VALIDATE_IMAGE_LOCATION",
                            VProUtils.GetLocationDisplayFilename(imageLocation));
                        VProUtils.ShowErrorMessage(parentWindow.Handle,
                            parentWindow.Text,
                            result, e.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                }
                // Disposes the shared password once all jobs are validated.
                if(validatedPasswd != null)
                {
                    validatedPasswd.Dispose();
                    validatedPasswd = null;
                }

                // Jobs run only after the user agrees to overwrite the destinations and, when
                // quiesced logs were listed, does not cancel that second warning.
                if (System.Windows.Forms.DialogResult.Yes ==
                    UI.Forms.AlertDialog.Show(parentWindow,
                        Resources.StringTable.GetString("UIM_WARNING_DESTINATIONS_OVERWRITE"), parentWindow.Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    if( backupImgingQuiesceLogs != null )
                    {
                        if( DialogResult.Cancel ==
                                UI.Forms.AlertDialog.Show( parentWindow, Resources.StringTable.Format("MSG_CLEANLY_QUIESCED_WARN", backupImgingQuiesceLogs + "\n"), parentWindow.Text,
                                    MessageBoxButtons.OKCancel,MessageBoxIcon.Warning))
                        {
                            return; // cancel
                        }
                    }
                    // A single job runs through the generic job dialog; several jobs run together
                    // through the multi-image dialog.
                    if (jobs.Count == 1) // One job at a time
                    {
                        VProObj.RestoreJob job = jobs[0] as VProObj.RestoreJob;
                        ProtectorUtils.RunJobDlg(parentWindow.Handle, vProConn.Protector, job,
                            VProObj.eIMAGE_TYPE.IMAGE_TYPE_BASE, false, false );
                    }
                    else // One stream, multiple volumes
                    {
                        UIMainUtils.RunRestoreMultipleImagesJobDlg(parentWindow.Handle, vProConn.Protector, jobs, false, false );
                    }
                }
            }
            else
			{
                // Wizard path: one job opens the restore volume wizard with the first entry's
                // image and the description; several jobs open the multi-volume dialog with the
                // original image data and the firmware label.
                if (jobs.Count == 1)
                {
                    VProObj.RestoreJob job = jobs[0] as VProObj.RestoreJob;
                    WizardRestoreVolume wizVR = new WizardRestoreVolume(vProConn, job, false, FirmwareType );
                    wizVR.Description = backupDescription;
                    wizVR.StartPosition = FormStartPosition.CenterParent;
                    wizVR.ShowInTaskbar = false;
                    wizVR.Image = ( m_alImageRestorePoints[ 0 ] as ImageRestorePoint ).Image;
                    wizVR.ShowDialog(parentWindow);
                }
                else
                {
                    DlgRestoreMultipleVolumes jobDlg = new DlgRestoreMultipleVolumes(vProConn, jobs, orignalDriveVolumeInfo, FirmwareType);
                    jobDlg.ShowDialog(parentWindow);
                }
			}

		}


		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand)]
        public void RestoreFiles()
		{
			// Collects the next file name of every entry that has one, wraps each in quotes and
			// starts the image browser with them as arguments; a launch failure is reported
			// through the list view.
			ArrayList files = new ArrayList();
			string filename = null;
			foreach (ImageRestorePoint imgRP in m_alImageRestorePoints)
			{
				filename = imgRP.Location.NextFilename;
				if (null != filename && filename.Length > 0)
				{
					files.Add(filename);
				}
			}

			// The browser path is resolved relative to the application's startup folder, one level
			// up in a Browser folder.
			string strBrowserPath
				= Application.StartupPath + @"\..\Browser\V2iBrowser.exe";
			string strFiles = "";
			int i = 0;
			int len = files.Count;
			foreach (string sFile in files)
			{
				strFiles += string.Format("{0}", "\"") + sFile
					+ string.Format("{0}", "\"");
				if (i + 1 != len)
				{
					strFiles += " ";
				}
			}

			try
			{
				Process.Start( strBrowserPath, strFiles );
			}
			catch (Exception e)
			{
				Result result = new Result("ERR_LAUNCH_IMAGE_BROWSER");
				VProUtils.ShowErrorMessage(ListView.Handle,
					StringTable.GetString("TITLE_ERROR"),
					result, e.Message, VProUtils.MessageFlags.Error);
			}
		}
	}
}
