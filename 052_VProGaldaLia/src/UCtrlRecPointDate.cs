/*
 * Lists restore points gathered from the connection's volumes, filtered by the date picker's
 * selected range and the view-all checkbox, and turns the chosen one into a P2vSystemInfo that
 * describes virtual disks for a conversion. BuildLists merges each volume image, and each offsite
 * copy not on FTP, into RestorePointItem entries through HistoryList.getMatchingTime.
 * UpdateRecPointList then fills the list view from that collection and selects either the
 * preselected file name or the first row. Selecting a row stores it in m_SelectedRecoveryPoint,
 * which Next reads to validate each image, group volumes by device id and build one disk entry per
 * device. UpdateInfo has to run before SetToFirstValidDate or UpdateRecPointList, since both read
 * m_allRecPoints without a null check.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Security;
using System.Text;
using System.Windows.Forms;
using VProObj;
using VPro.GaldaLia.Properties;
using System.IO;
using VProEsxConnection;
using Security;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// The connection (MConnection), date picker (m_dateTimePicker), selection events, Next-button
    /// refresh and the m_Password, m_Encryption and m_iSpanSizeMB fields are not declared here;
    /// they come from UCtrlRecPointBase.
    /// </summary>
    public class UCtrlRecPointDate : UCtrlRecPointBase
    {
        /// <summary>
        /// Every restore point found by BuildLists, offsite ones included. It stays null until
        /// UpdateInfo first builds it, and each list refresh filters it again rather than reloading
        /// from the connection.
        /// </summary>
        ArrayList                   m_allRecPoints;
        DateTime[]                  dateTimeArray;
        /// <summary>
        /// Set by the SelectedIndexChanged handler and null while no row is selected; Next returns
        /// false at once in that case.
        /// </summary>
        RestorePointItem            m_SelectedRecoveryPoint = null;
        /// <summary>
        /// Index of the row the tooltip was last built for, or a negative hit-test result while the
        /// mouse is over no row, so MouseMove rebuilds the text only when the hovered row changes.
        /// </summary>
        int                         m_iLastToolTipItem = -1;
        bool                        initialized = false;
        bool                        isFromHistory = true;

        String m_sFolder = String.Empty;
        /// <summary>
        /// File name of a restore point to preselect. When it is empty, SetToFirstValidDate falls
        /// back to the most recent timestamp and UpdateRecPointList selects the first row.
        /// </summary>
        string m_sSelectedFileName = String.Empty;

        /// <summary>
        /// The sort column and direction are fed to a new RecPointItemComparer on every header
        /// click; they start at column 0 with ascending false.
        /// </summary>
        int m_iCurrentSortColumn = 0;
        bool m_bCurrentSortAscending = false;
        /// <summary>
        /// Rebuilt from scratch on each successful pass through Next and read back through
        /// SystemInfo; constructors reset it to null.
        /// </summary>
        private P2vSystemInfo m_p2vSystemInfo = null;
        /// <summary>
        /// Set only by the constructors that take isP2vSupported. When true, Next refuses any image
        /// stored on an OST location.
        /// </summary>
        private bool m_bIsP2VEnabled = false;

        private System.ComponentModel.IContainer components = null;
        public UI.Controls.SymListView m_lvRecPoints;
        private ColumnHeader m_chDateTime;
        private ColumnHeader m_chContents;
        private ColumnHeader m_chCreated;
        public CheckBox m_ckbxViewAll;
        private ToolTip toolTip1;
        private ColumnHeader m_chStatus;
        private ColumnHeader m_chFirmwareType;
        private ColumnHeader m_chSectorSize;
        protected Label m_lblError;

        public virtual RestorePointItem SelectedItem
        {
            get { return m_SelectedRecoveryPoint; }
        }

        public IP2vSystemInfo SystemInfo
        {
            get { return m_p2vSystemInfo; }
        }
        public event EventHandler ViewAllItemChecked;

        /// <summary>
        /// Walks every image of the selected restore point and returns false on the first image
        /// that fails a check: a 4K sector image for a conversion type that has an error text, an
        /// OST location while P2V is enabled, or a failed location validation. Otherwise it fills
        /// one P2vVolumeInfo per image, groups them by the device id of the volume's first segment,
        /// and turns each group into one P2vDiskInfo. The first usable source folder becomes the
        /// destination for the .vmdk files.
        /// </summary>
        public bool Next()
        {
            if (m_SelectedRecoveryPoint == null)
                return false;
            string password = string.Empty;
            SecureString securePass = new SecureString();
            m_p2vSystemInfo = new P2vSystemInfo();
            m_p2vSystemInfo.ComputerName = MConnection.ComputerName;
            m_p2vSystemInfo.DestinationLocation = null;
            int i = 0;
            // Keyed by segment device id. Example: C and D on device X and E on device Y give two
            // keys, one list of two volumes and one list of one volume, and so two virtual disks.
            Dictionary<string, List<P2vVolumeInfo>> diskDictionary = new Dictionary<string, List<P2vVolumeInfo>>();
            foreach (ImageRestorePoint imageRecPoint in m_SelectedRecoveryPoint.alImageRestorePoints)
            {
                List<P2vVolumeInfo> volumeInfoList = new List<P2vVolumeInfo>();
                P2vVolumeInfo p2vVolumeInfo = new P2vVolumeInfo();
                Volume volume = (Volume)imageRecPoint.Volume;
                // Only the first segment is read. Its DeviceId decides the disk grouping and its
                // SectorSize feeds the 4K check and LogicalSectorSize.
                Segment segment = (Segment)((object[])volume.Segments)[0];
                VProObj.Image image = (VProObj.Image)imageRecPoint.Image;
                IImageLocation location = (imageRecPoint).Location;
                p2vVolumeInfo.VolumeID = volume.ID;
                p2vVolumeInfo.IncludeInVirtualDisk = true;
                m_lblError.Visible = false;
                m_lblError.Text = String.Empty;
                IImage7 image7 = imageRecPoint.Image as IImage7;
				// The message is chosen before the sector check. Conversion types that reach
				// default leave the text empty, so the 4K check below does not block them.
				switch (WizardConvert.m_selectedConvertion)
				{
					case WizardConvert.ConvertionType.Vhd:
						m_lblError.Text = StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VHD");
						break;
					case WizardConvert.ConvertionType.Vmdk:
						m_lblError.Text = StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VMDK");
						break;
					case WizardConvert.ConvertionType.EsxServer:
						m_lblError.Text = StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_ESX");
						break;
					default:
						break;
				}

                if (image7 != null)
                {
                    // Example: a Vhd conversion whose image reports LogicalSectorSize equal to
                    // SECTOR_SIZE_4K shows the VHD message in the red label and returns false. The
                    // same image under a default-branch conversion type is accepted.
                    if (image7.LogicalSectorSize == Constants.SECTOR_SIZE_4K ||
                        segment.SectorSize == Constants.SECTOR_SIZE_4K)
                    {
                        if (!String.IsNullOrEmpty(m_lblError.Text))
                        {
                            m_lblError.Visible = true;
                            return false;
                        }
                    }
                }

                if (location is IOstLocation && m_bIsP2VEnabled)
                {
                    string errMessage = StringTable.Format("ERR_P2V_TO_OST");
                    string errTitle = StringTable.GetString("TITLE_ERROR");
                    AlertDialog.Show(errMessage, errTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // An unvalidated image goes through ValidateImageLocationFile, which receives
                // password, securePass and location by ref and so may replace all three. Marking
                // Validated afterwards means a later call to Next skips that prompt and rebuilds
                // the credentials from the values saved on the image.
                if (!imageRecPoint.Validated)
                {
                    if (!UIMainUtils.ValidateImageLocationFile(this, this.MConnection.Protector, p2vVolumeInfo.VolumeID, ref password, ref securePass, ref location, this.Parent.Text))
                        return false;
                    image.EncryptedPassword = password;
                    image.Password = securePass.ToPlainString();
                    imageRecPoint.Validated = true;
                }
                else
                {
                    password = image.EncryptedPassword ?? string.Empty;
                    // A fresh SecureString for each validated image keeps characters from the
                    // previous image's password from being appended to this one.
                    securePass = new SecureString();
                    if (image.Password != null)
                    {
                        foreach (char c in image.Password)
                            securePass.AppendChar(c);
                    }
                }
                p2vVolumeInfo.SourceLocation = location;
                p2vVolumeInfo.SourceEncryptedPassword = password;
                p2vVolumeInfo.DriveLetter = image.OriginalDriveLetter;
                p2vVolumeInfo.Description = image.Description;
                // LogicalSectorSize is copied only when the runtime object implements
                // IP2vVolumeInfo4.
                if (p2vVolumeInfo is IP2vVolumeInfo4)
                {
                    ((p2vVolumeInfo as IP2vVolumeInfo4)).LogicalSectorSize = segment.SectorSize;
                }
                // Applies only when a password is in hand and the image holds an empty, non-null
                // encrypted password. An unknown encryption then becomes AES-256, and the plain
                // password is stored on the image.
                if (securePass.Length > 0 && image.EncryptedPassword != null && image.EncryptedPassword.Length == 0)
                {
                    if (image.Encryption == eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_UNKNOWN)
                        image.Encryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_256;
                    image.Password = securePass.ToPlainString();
                }

                // These inherited fields are overwritten on every pass, so after the loop they
                // hold the password, encryption and span size of the last image processed.
                m_Password = securePass;
                m_Encryption = image.Encryption;
                m_iSpanSizeMB = image.SpanSizeMB;
                if (volume != null)
                {
                    p2vVolumeInfo.IsActive = volume.Active;
                    // The target size is padded by 8 MB. Example: a 10240 MB volume gives 10248.
                    p2vVolumeInfo.SizeMB = (uint)(volume.SizeMB + 8);
                    p2vVolumeInfo.IsSystemVolume = volume.System;
                    p2vVolumeInfo.FreeSpaceMB = (uint)volume.FreeSpaceMB;
                }
                else //when volume is unmounted
                {
                    // Without a volume object, the size comes from image.VolumeSize in bytes.
                    // Example: 10737418240 bytes / 1024 / 1024 = 10240, stored as 10248.
                    p2vVolumeInfo.SizeMB = (uint)((image.VolumeSize / 1024 / 1024) + 8);
                }
                //for ESXiP2V
                IVolume6 volume6 = imageRecPoint.Volume as IVolume6;
                if(volume6 != null)
                {
                    IP2vVolumeInfo3 p2vVolumeInfo3 = p2vVolumeInfo as IP2vVolumeInfo3;
                    if(p2vVolumeInfo3 != null)
                     p2vVolumeInfo3.UsageType = volume6.UsageType;
                    
                }
                // RequiredMinimumSize replaces either size with the image's own Size plus the same
                // padding. Example: 2147483648 bytes gives 2048 + 8 = 2056 MB.
                if (this.RequiredMinimumSize == true)
                {
                    p2vVolumeInfo.SizeMB = (uint)((image.Size / 1024 / 1024) + 8);
                }
                // Looks for an existing list for this device. If none is found, the new
                // one-element list is registered under the device id, so each key holds every
                // volume on that device.
                bool bFoundDeviceID = false;
                foreach (KeyValuePair<string, List<P2vVolumeInfo>> item in diskDictionary)
                {
                    if (item.Key == segment.DeviceId)
                    {
                        item.Value.Add(p2vVolumeInfo);
                        bFoundDeviceID = true;
                        break;
                    }
                }
                if (!bFoundDeviceID)
                {
                    volumeInfoList.Add(p2vVolumeInfo);
                    diskDictionary.Add(segment.DeviceId, volumeInfoList);
                }
                // Each image offers its own folder, with a .vmdk extension, as a destination
                // candidate. Optical locations are never used. The first non-optical, non-OST
                // candidate becomes DestinationLocation and later images leave it unchanged. The
                // FolderLocation built for an OST candidate is not stored, so a later image may
                // still supply the destination.
                FolderLocation tempLocation = (FolderLocation)imageRecPoint.Location.Copy();
                tempLocation.Extension = ".vmdk";
                if (tempLocation is IOpticalLocation)
                {
                    tempLocation = null;
                }
                else if (m_p2vSystemInfo.DestinationLocation == null)
                {
                    if (tempLocation is IOstLocation)
                    {
                        FolderLocation fileLocation = new FolderLocation();
                        fileLocation.FileSpec = tempLocation.FileSpec;
                        fileLocation.Extension = tempLocation.Extension;
                        tempLocation = fileLocation;
                    }
                    else
                        m_p2vSystemInfo.DestinationLocation = tempLocation;
                }
                // Cleared so that the ref argument passed for the next unvalidated image starts
                // empty.
                password = string.Empty;

            }
            // One entry per device key. i, declared before the image loop, is used only here as
            // the index into disks.
            Object[] disks = new Object[diskDictionary.Count];
            string diskname = null;
            foreach (KeyValuePair<string, List<P2vVolumeInfo>> item in diskDictionary)
            {
                P2vDiskInfo diskInfo = new P2vDiskInfo();
                Object[] volumes = new Object[item.Value.Count];
                int j = 0;
                // A computer name that parses as an IP address is resolved to a host name through
                // DNS; any other name is used as it is.
                // Resolved names are upper-cased, plain names lower-cased.
                System.Net.IPAddress ipAddress;
                if (SystemInfo.ComputerName.Contains(".") && System.Net.IPAddress.TryParse(SystemInfo.ComputerName, out ipAddress))
                {
                    diskname
                        = System.Net.Dns.GetHostEntry(ipAddress).HostName.ToUpper()
                        + "_";
                }
                else
                {
                    diskname 
                        = SystemInfo.ComputerName.ToLower()
                        + "_";
                }

                // Example: computer "PC1" with drive letters c and d on one device gives
                // "pc1_C_D_Drive". Letters follow the order in which the images were added to that
                // device's list.
                foreach (P2vVolumeInfo volume in item.Value)
                {
                    volumes[j] = volume;
                    diskname += (volume.DriveLetter).ToUpper() + "_";
                    j++;

                }
                diskname += "Drive";
                // Strips every character Path.GetInvalidFileNameChars lists. Example: a drive
                // letter carrying a colon turns "pc1_C:_Drive" into "pc1_C_Drive".
                foreach (char character in Path.GetInvalidFileNameChars())
                {
                    if (diskname.IndexOf(character) != -1)
                    {
                        diskname = diskname.Replace(new string(character,1), string.Empty);
                    }
                }
                FolderLocation tempLocation = null;
                // Each disk file goes into a copy of the shared destination folder under the
                // generated name. When no image supplied a destination, the disk's Location stays
                // null.
                if (m_p2vSystemInfo.DestinationLocation != null)
                {
                    tempLocation = (FolderLocation)m_p2vSystemInfo.DestinationLocation.Copy();
                    tempLocation.FileSpec = diskname;
                    tempLocation.Extension = ".vmdk";
                }
                diskInfo.Location = tempLocation;
                diskInfo.Volumes = volumes;
                diskInfo.CreateVirtualDisk = true;
                disks[i] = diskInfo;
                i++;
            }
            m_p2vSystemInfo.Disks = disks;
            return true;
        }
        /// <summary>
        /// Chains to the two-argument constructor with no connection and no date picker.
        /// </summary>
        public UCtrlRecPointDate():
            this(null,null)
        {
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
        }

        /// <summary>
        /// Each constructor repeats the same setup. Items.Clear drops the two sample rows that
        /// InitializeComponent adds, LoadStrings replaces the placeholder captions, and the sorter
        /// is installed with the initial sort state. The overloads differ only in setting
        /// m_sSelectedFileName and m_bIsP2VEnabled.
        /// </summary>
        public UCtrlRecPointDate(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();

            m_lvRecPoints.SmallImageList = ImageService.PrimaryImageList16;
            m_lvRecPoints.Items.Clear();

            LoadStrings();

            m_lvRecPoints.ListViewItemSorter = new RecPointItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
            m_p2vSystemInfo = null;
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
        }

        /// <summary>
        /// Preselects the restore point whose Filename equals sSelectedFileName once UpdateInfo or
        /// UpdateRecPointList runs.
        /// </summary>
        public UCtrlRecPointDate(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker, string sSelectedFileName)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();

            m_sSelectedFileName = sSelectedFileName;

            m_lvRecPoints.SmallImageList = ImageService.PrimaryImageList16;
            m_lvRecPoints.Items.Clear();

            LoadStrings();

            m_lvRecPoints.ListViewItemSorter = new RecPointItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
            m_p2vSystemInfo = null;
        }
        
        /// <summary>
        /// isP2vSupported turns on the OST refusal in Next.
        /// </summary>
        public UCtrlRecPointDate(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker, bool isP2vSupported)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();

            m_bIsP2VEnabled = isP2vSupported;
            m_lvRecPoints.SmallImageList = ImageService.PrimaryImageList16;
            m_lvRecPoints.Items.Clear();

            LoadStrings();

            m_lvRecPoints.ListViewItemSorter = new RecPointItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
            m_p2vSystemInfo = null;
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty; 
        }

        /// <summary>
        /// Combines the preselected file name with the P2V flag.
        /// </summary>
        public UCtrlRecPointDate(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker, string sSelectedFileName, bool isP2vSupported)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();

            m_bIsP2VEnabled = isP2vSupported;
            m_sSelectedFileName = sSelectedFileName;

            m_lvRecPoints.SmallImageList = ImageService.PrimaryImageList16;
            m_lvRecPoints.Items.Clear();

            LoadStrings();

            m_lvRecPoints.ListViewItemSorter = new RecPointItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
            m_p2vSystemInfo = null;
        }

        /// <summary>
        /// The checkbox caption shows a count of "0" until BuildLists formats it with the real
        /// number of restore points.
        /// </summary>
        public void LoadStrings()
        {
            m_chCreated.Text    = StringTable.GetString("COL_EVENTS_DATE");
            m_chContents.Text   = StringTable.GetString("UIM_COL_RESTORE_POINT_CONTENTS");
            m_chDateTime.Text   = StringTable.GetString("COL_SOURCE_FOLDER");
            m_chStatus.Text     = StringTable.GetString("COL_STATUS");
            m_ckbxViewAll.Text  = StringTable.Format("CHKBX_VIEW_ALL_DATES", "0");
			m_chFirmwareType.Text = StringTable.Format("COL_IMAGE_FIRMWARE_TYPE");
			m_chSectorSize.Text = StringTable.GetString("COL_VOLUMES_SECTORSIZE");
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Raises the selection event again so that a host showing this page anew sees the current
        /// row state. It also hides any leftover error.
        /// </summary>
        public override void Activated()
        {
            if (m_lvRecPoints.SelectedItems.Count > 0)
                FireSelected();
            else
                FireUnselected();

            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
            
        }

        /// <summary>
        /// Builds the collection only on the first call. If the preselected file is found, the
        /// calendar moves to that point's date, and view-all is switched on when the point is
        /// offsite so it will not be filtered out. The explicit refresh is then skipped. Setting
        /// the checkbox raises CheckedChanged only when its value really changes, and that handler
        /// refreshes the list. Later calls, or a first call without a match, refresh directly.
        /// </summary>
        public override void UpdateInfo()
        {
            bool bIsNewLocation = true;
            if (null == m_allRecPoints)
            {
                BuildLists();
                if (null != m_allRecPoints)
                {
                    foreach (RestorePointItem restorePt in m_allRecPoints)
                    {
                        if (restorePt.Filename.Equals(m_sSelectedFileName))
                        {
                            bIsNewLocation = false;
                            m_dateTimePicker.Calendar.SelectionStart = restorePt.Timestamp;
                            if (restorePt.IsOffsiteLocation)
                                this.ViewAllRecoveryPoint = true;
                            break;
                        }
                    }
                }
            }
            if (bIsNewLocation)
            {
                UpdateRecPointList();
            }
        }


        /// <summary>
        /// Acts only when the current filter shows no rows but restore points exist. With no
        /// preselected file it moves the calendar to the latest timestamp. With one, it moves to
        /// that file's date. If the named file is absent, firstDate stays DateTime.MinValue.
        /// </summary>
        public void SetToFirstValidDate()
        {
            if (m_lvRecPoints.Items.Count == 0 &&
                m_allRecPoints.Count > 0)
            {
                DateTime firstDate = DateTime.MinValue;
                foreach (RestorePointItem restorePt in m_allRecPoints)
                {
                    if (String.IsNullOrEmpty(m_sSelectedFileName))
                    {
                        if (firstDate < restorePt.Timestamp)
                        {
                            firstDate = restorePt.Timestamp;
                        }
                    }
                    else if (restorePt.Filename.Equals(m_sSelectedFileName))
                    {
                        firstDate = restorePt.Timestamp;
                        break;
                    }
                }

                m_dateTimePicker.Calendar.SelectionStart = firstDate;
            }
        }

        public override void DatePickerValueChanged()
        {			
            isFromHistory = true;
            UpdateRecPointList();
            m_lblError.Visible = false;
        }

        /// <summary>
        /// Rebuilds m_allRecPoints from scratch. Each image either joins an existing
        /// RestorePointItem returned by getMatchingTime or starts a new one. Offsite copies reached
        /// through IImage5 that are not on FTP go through the same matching. Any exception is shown
        /// as a volume-history error, and the points gathered so far are kept. With no connection
        /// the method returns before touching the list.
        /// </summary>
        public void BuildLists()
        {
            if (MConnection == null)
                return;

            try
            {
                m_allRecPoints = new ArrayList();

                object[] volumes = (object[])this.MConnection.Volumes;
                if (volumes != null)
                {
                    foreach (VProObj.Volume volume in volumes)
                    {
                        // Iterate through each volume image/recovery point
                        object[] images = (object[])volume.Images;
                        RestorePointItem restorePtItem = null;
                        foreach (VProObj.Image image in images)
                        {
                            restorePtItem =
                                HistoryList.getMatchingTime(MConnection, image, volume, m_allRecPoints, image.Location);

                            if (restorePtItem == null)
                            {
                                restorePtItem = new RestorePointItem(MConnection, volume, image);
                                m_allRecPoints.Add(restorePtItem);
                            }
                            else
                                restorePtItem.addImage(volume, image);

                            // Add any offsite copies that are not stored on an FTP
                            IImage5 image5 = image as IImage5;
                            if (image5 != null)
                            {
                                bool bIsOffSite = true;
                                object[] offsiteCopies = (object[])image5.OffsiteCopies;
                                if (offsiteCopies != null && offsiteCopies.Length > 0)
                                {
                                    foreach (VProObj.Image offsiteCopy in offsiteCopies)
                                    {
                                        if (!(offsiteCopy.Location is IFtpLocation))
                                        {
                                            restorePtItem =
                                                HistoryList.getMatchingTime(MConnection, offsiteCopy, volume, m_allRecPoints, offsiteCopy.Location, bIsOffSite);

                                            if (restorePtItem == null)
                                            {
                                                restorePtItem =
                                                    new RestorePointItem(MConnection, volume, offsiteCopy);
                                                // Only newly created items are flagged offsite. An
                                                // offsite copy merged into an existing item leaves
                                                // that item's flag unchanged.
                                                restorePtItem.IsOffsiteLocation = true;
                                                m_allRecPoints.Add(restorePtItem);
                                            }
                                            else
                                                restorePtItem.addImage(volume, offsiteCopy);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }

            // Runs after the catch as well, so the caption counts whatever was collected before a
            // failure.
            m_ckbxViewAll.Text = Resources.StringTable.Format("CHKBX_VIEW_ALL_DATES", m_allRecPoints.Count.ToString());
        }

        /// <summary>
        /// Setting this raises CheckedChanged when the value changes, which refreshes the list and
        /// forwards ViewAllItemChecked.
        /// </summary>
        public bool ViewAllRecoveryPoint
        {
            get
            {
                return m_ckbxViewAll.Checked;
            }
            set
            {
                m_ckbxViewAll.Checked = value;
            }
        }

        /// <summary>
        /// With view-all checked, or with no date picker, the range is MinValue to MaxValue.
        /// Offsite items show only when view-all is checked. Otherwise the calendar selection
        /// bounds the range, compared by calendar day only, so a point stamped late on the
        /// selection's end day still passes.
        /// </summary>
        private void UpdateRecPointList()
        {
            bool viewAll = m_ckbxViewAll.Checked;
            DateTime selectStart = DateTime.MinValue;
            DateTime selStop = DateTime.MaxValue;
            ListViewItem sel = null;
                                    
            m_lblError.Visible = false;
            m_lblError.Text = String.Empty;
            
            if (m_ckbxViewAll.Checked == false && m_dateTimePicker != null)
            {
                selectStart = m_dateTimePicker.Calendar.SelectionStart;
                selStop = m_dateTimePicker.Calendar.SelectionEnd;
            }

            m_lvRecPoints.Items.Clear();
            foreach (RestorePointItem recPoint in m_allRecPoints)
            {
                if (recPoint.Timestamp.Date.Ticks >= selectStart.Date.Ticks &&
                    recPoint.Timestamp.Date.Ticks <= selStop.Date.Ticks)
                {
                    if (viewAll || !recPoint.IsOffsiteLocation)
                    {
                        // Each item is detached before it is added again, since WinForms will not
                        // add a ListViewItem that already belongs to a list view.
                        recPoint.InitListViewItemData();
                        recPoint.Remove();
                        ListViewItem temp = m_lvRecPoints.Items.Add(recPoint);
                        if (recPoint.Filename.Equals(m_sSelectedFileName))
                        {
                            sel = temp;
                        }
                    }
                }
            }
            
            // Selection order: first the row matching the preselected file, then the first row. An
            // empty list raises the unselected event, since no selection change will fire.
            if (sel != null)
            {
                sel.Selected = true;
            }
            else if (m_lvRecPoints.Items.Count > 0)
            {
                m_lvRecPoints.Items[0].Selected = true;
            }
            else
            {
                FireUnselected();
            }
             
            UpdateNextButtonState();
        }
        
        /// <summary>
        /// Refreshes the rows for the new filter before notifying subscribers, so handlers of
        /// ViewAllItemChecked see the updated list.
        /// </summary>
        private void m_ckbxViewAll_CheckedChanged(object sender, EventArgs e)
        {
            m_lblError.Visible = false;
            UpdateRecPointList();
            
            if (ViewAllItemChecked != null)
            {
                ViewAllItemChecked(sender, e);
            }
        }

        /// <summary>
        /// Next is enabled only for exactly one selected row whose file name is not blank after
        /// trimming.
        /// </summary>
        protected override bool CheckNextEnabled()
        {
            if (m_lvRecPoints.Items.Count > 0 &&
                m_lvRecPoints.SelectedItems.Count == 1 &&
                ((RestorePointItem)m_lvRecPoints.SelectedItems[0]).Filename.Trim().Length > 0)
            {
                return true;                
            }

            return false;            
        }

        /// <summary>
        /// CheckNextEnabled reads the list view directly, so refreshing the button before
        /// m_SelectedRecoveryPoint changes does not affect its result.
        /// </summary>
        private void m_lvRecPoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateNextButtonState();

            m_SelectedRecoveryPoint = null;

            if (m_lvRecPoints.SelectedItems.Count > 0)
            {
                m_SelectedRecoveryPoint = (RestorePointItem)m_lvRecPoints.SelectedItems[0];

                FireSelected();
            }
            else
                FireUnselected();
        }

        /// <summary>
        /// The tooltip is cleared and rebuilt only when the mouse moves onto a different row.
        /// Leaving the rows records the negative index and clears the text, so returning to the
        /// same row rebuilds it.
        /// </summary>
        private void m_lvRecPoints_MouseMove(object sender, MouseEventArgs e)
        {
            ItemHitTestEventArgs hi = UIMainUtils.GetItemUnderMouse(m_lvRecPoints, e);

            if (hi.Item >= 0)
            {
                if (hi.Item != m_iLastToolTipItem && hi.Item != m_iLastToolTipItem)
                {
                    ShowToolTip(null);
                    m_iLastToolTipItem = hi.Item;
                    ShowToolTip(hi);
                }
            }
            else
            {
                m_iLastToolTipItem = hi.Item;
                ShowToolTip(null);
            }
        }

        /// <summary>
        /// A null argument clears the tooltip. Otherwise the text lists the backup location, a
        /// location type label, the creation type and, when present, the name, one per line. A
        /// location whose type cannot be resolved falls back to the folder template and is labelled
        /// local.
        /// </summary>
        private void ShowToolTip(ItemHitTestEventArgs e)
        {
            string toolTipText = null;

            if (e != null)
            {
                int index = e.Item;
                if (index >= 0)
                {
                    ListViewItem item = m_lvRecPoints.Items[index];

                    if (item != null)
                    {
                        if (item is RestorePointItem)
                        {
                            RestorePointItem restorePoint = item as RestorePointItem;
                            toolTipText = Resources.StringTable.Format("UIM_MSG_BACKUP_LOCATION", restorePoint.Location);
                            toolTipText += "\r\n";

                            string sTempLoc = restorePoint.Location;
                            // sTempLoc is passed by ref, but it is overwritten with a type label
                            // right after, so any value written back here is not shown.
                            FolderLocation tempFolderLoc = ProtectorUtils.GetLocationType(MConnection, ref sTempLoc);
                            if (tempFolderLoc == null)
                            {
                                tempFolderLoc = ProtectorUtils.s_FolderLocTemplate;
                            }
                            if (tempFolderLoc is NetworkLocation)
                            {
                                sTempLoc = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_NETWORK");
                            }
                            else if (tempFolderLoc is OpticalLocation)
                            {
                                sTempLoc = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL");
                            }
                            else
                            {
                                sTempLoc = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_LOCAL");
                            }
                            toolTipText += Resources.StringTable.Format("UIM_MSG_LOCATION_TYPE", sTempLoc);
                            toolTipText += "\r\n";

                            toolTipText += Resources.StringTable.Format("UIM_MSG_BACKUP_TYPE", restorePoint.CreationType);

                            if (restorePoint.Name.Length > 0)
                            {
                                toolTipText += "\r\n";
                                toolTipText += Resources.StringTable.Format("UIM_MSG_BACKUP_NAME", restorePoint.Name);
                            }
                        }

                        if (!String.IsNullOrEmpty(toolTipText))
                        {
                            toolTip1.SetToolTip(m_lvRecPoints, toolTipText);
                        }
                    }
                }
            }
            else
            {
                toolTip1.SetToolTip(m_lvRecPoints, string.Empty);
            }
        }

        /// <summary>
        /// Clicking the current sort column flips the direction, while a new column starts
        /// ascending. Assigning a new comparer makes WinForms re-sort the items at once.
        /// </summary>
        private void m_lvRecPoints_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            int iNewSortColumn = e.Column;

            // Are we re-sorting on the same column?
            if (iNewSortColumn == m_iCurrentSortColumn)
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            else
                m_bCurrentSortAscending = true;

            m_iCurrentSortColumn = iNewSortColumn;
            m_lvRecPoints.ListViewItemSorter = new RecPointItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        /// <summary>
        /// Hides and empties the red error label that Next fills for 4K sector images.
        /// </summary>
        public void UpdateStatus()
        {
            m_lblError.Visible = false;
            m_lblError.Text = string.Empty;
        }

        /// <summary>
        /// Disposes the designer container, which owns the tooltip, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The two sample rows and the captions starting with an asterisk are
        /// placeholders that the constructors clear or replace through Items.Clear and LoadStrings.
        /// Column order is date, contents, firmware type, source folder (held in m_chDateTime),
        /// status, sector size; the sort column indices refer to this order. The red error label
        /// sits between the list and the view-all checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ListViewItem listViewItem1 = new ListViewItem(new string[] {
                "1:26 PM",
                "SampleUtility (*:\\)",
                "E:\\Backup Folder"}, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] {
                "3:09 PM",
                "SampleUtility (*:\\)",
                "E:\\Backup Folder"}, -1);
            this.m_lvRecPoints = new UI.Controls.SymListView();
            this.m_chCreated = new ColumnHeader();
            this.m_chContents = new ColumnHeader();
            this.m_chFirmwareType = new ColumnHeader();
            this.m_chDateTime = new ColumnHeader();
            this.m_chStatus = new ColumnHeader();
            this.m_chSectorSize = new ColumnHeader();
            this.m_ckbxViewAll = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.m_lblError = new Label();
            this.SuspendLayout();
            // 
            // m_lvRecPoints
            // 
            this.m_lvRecPoints.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_lvRecPoints.AscendingSortImage = VPro.GaldaLia.Properties.Resources.uptwistarrows16;
            this.m_lvRecPoints.Columns.AddRange(new ColumnHeader[] {
                this.m_chCreated,
                this.m_chContents,
                this.m_chFirmwareType,
                this.m_chDateTime,
                this.m_chStatus,
                this.m_chSectorSize});
            this.m_lvRecPoints.ColumnSortOrder = SortOrder.None;
            this.m_lvRecPoints.DescendingSortImage = VPro.GaldaLia.Properties.Resources.downtwistarrows16;
            this.m_lvRecPoints.FullRowSelect = true;
            this.m_lvRecPoints.GridLines = true;
            this.m_lvRecPoints.HideSelection = false;
            this.m_lvRecPoints.Items.AddRange(new ListViewItem[] {
                listViewItem1,
                listViewItem2});
            this.m_lvRecPoints.Location = new System.Drawing.Point(0, 0);
            this.m_lvRecPoints.MultiSelect = false;
            this.m_lvRecPoints.Name = "m_lvRecPoints";
            this.m_lvRecPoints.OwnerDraw = true;
            this.m_lvRecPoints.Size = new System.Drawing.Size(725, 198);
            this.m_lvRecPoints.SortColumn = 0;
            this.m_lvRecPoints.Sorting = SortOrder.Descending;
            this.m_lvRecPoints.TabIndex = 0;
            this.m_lvRecPoints.UseCompatibleStateImageBehavior = false;
            this.m_lvRecPoints.View = View.Details;
            this.m_lvRecPoints.ColumnClick += new ColumnClickEventHandler(this.m_lvRecPoints_ColumnClick);
            this.m_lvRecPoints.SelectedIndexChanged += new EventHandler(this.m_lvRecPoints_SelectedIndexChanged);
            this.m_lvRecPoints.MouseMove += new MouseEventHandler(this.m_lvRecPoints_MouseMove);
            // 
            // m_chCreated
            // 
            this.m_chCreated.Text = "*Date";
            this.m_chCreated.Width = 200;
            // 
            // m_chContents
            // 
            this.m_chContents.Text = "*Contents";
            this.m_chContents.Width = 160;
            // 
            // m_chFirmwareType
            // 
            this.m_chFirmwareType.Text = "*Image Firmware Type";
            this.m_chFirmwareType.Width = 131;
            // 
            // m_chDateTime
            // 
            this.m_chDateTime.Text = "*Source Folder";
            this.m_chDateTime.Width = 140;
            // 
            // m_chStatus
            // 
            this.m_chStatus.Text = "*Status";
            this.m_chStatus.Width = 100;
            // 
            // m_chSectorSize
            // 
            this.m_chSectorSize.Text = "*Sector Size";
            // 
            // m_ckbxViewAll
            // 
            this.m_ckbxViewAll.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_ckbxViewAll.AutoSize = true;
            this.m_ckbxViewAll.Location = new System.Drawing.Point(0, 227);
            this.m_ckbxViewAll.Name = "m_ckbxViewAll";
            this.m_ckbxViewAll.Size = new System.Drawing.Size(141, 17);
            this.m_ckbxViewAll.TabIndex = 1;
            this.m_ckbxViewAll.Text = "*View all recovery points";
            this.m_ckbxViewAll.UseVisualStyleBackColor = true;
            this.m_ckbxViewAll.CheckedChanged += new EventHandler(this.m_ckbxViewAll_CheckedChanged);
            // 
            // m_lblError
            // 
            this.m_lblError.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.m_lblError.AutoSize = true;
            this.m_lblError.ForeColor = System.Drawing.Color.Red;
            this.m_lblError.Location = new System.Drawing.Point(3, 211);
            this.m_lblError.Name = "m_lblError";
            this.m_lblError.Size = new System.Drawing.Size(81, 13);
            this.m_lblError.TabIndex = 10;
            this.m_lblError.Text = "*ERROR TEXT";
            // 
            // UCtrlRecPointDate
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_lblError);
            this.Controls.Add(this.m_ckbxViewAll);
            this.Controls.Add(this.m_lvRecPoints);
            this.Name = "UCtrlRecPointDate";
            this.Size = new System.Drawing.Size(725, 243);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
