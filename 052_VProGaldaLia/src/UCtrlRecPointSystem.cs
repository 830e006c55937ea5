/*
 * Provides a wizard page where the user picks which volumes of a system index (.sv2i) become
 * virtual disks, and which recovery point supplies each volume. On Load the control loads the
 * agent's default system index through UseDefaultSv2i, then LoadFile and LoadSv2iFile. It also
 * queues GenerateRestorePointItems, which groups every image of every connected volume into
 * RestorePointItem entries, bolds their dates on the shared date picker, and fills the list with
 * the newest matching point per volume. The user can load an alternate system index by typing,
 * browsing or opening storage. Next() then writes the checked volumes, image locations, passwords,
 * sizes and sector sizes back into the system info. m_bIsInitialized ignores date and check events
 * until the first build ends, and m_bIsDateChange turns off the fallback lookups during
 * date-driven refreshes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Microsoft.Win32;
using System.Security;



using VProAuto;
using VProObj;



using Security;

using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard page control, built on UCtrlRecPointBase, that ties a loaded system index to the
    /// restore points shown in its checkable volume list.
    /// </summary>
    public class UCtrlRecPointSystem : UCtrlRecPointBase
    {
       
        protected Label m_lblSystemIndexFilename;
        
        protected System.Windows.Forms.ListView m_listView;

        protected System.Windows.Forms.ColumnHeader m_chVolumes;
        protected System.Windows.Forms.ColumnHeader m_chCreateDate;
        protected System.Windows.Forms.ColumnHeader m_chLocation;
        
        private System.Windows.Forms.ColumnHeader m_chModify;

        /// <summary>
        /// Restore points grouped by image timestamp and folder path. BuildImageCollection fills
        /// it, and GetLatestRecoveryPoint may append single-image entries to it. It stays null
        /// until the Load handler creates it.
        /// </summary>
        private UI.Controls.ArrangedItemsCollection<RestorePointItem> restorePointItems;

        /// <summary>
        /// The picker passed to the constructor. DecorateDateTimePicker enables it and sets its
        /// bold dates and its value from restorePointItems.
        /// </summary>
        private UCtrlDateTimePickerEx dateTimePicker;
        
        private TextBox m_txbSystemIndex;
        private RadioButton m_rbUseLatest;
        private RadioButton m_rbUseAlternate;

        private ToolTip m_ttBrowseOpenStorage;
        protected SymButton m_btnBrowseOpenStorage;
		
        private ToolTip m_ttBrowseFolder;		
        protected SymButton m_btnBrowseFolder;

        protected SymButton m_btnOldBrowse;

        /// <summary>
        /// Loaded system index. It is replaced by LoadSv2iFile or by the SystemInfo setter, and set
        /// to null when a load fails. UpdateListViewFromSystemInfo and Next both test it for null
        /// before use.
        /// </summary>
        private VProObj.IP2vSystemInfo systemInfo;

        /// <summary>
        /// A null or empty value is ignored, so the text from LoadStrings stays.
        /// </summary>
        public string StringUseMySystem
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                    this.m_rbUseLatest.Text = value;
            }
        }

        /// <summary>
        /// Same rule as StringUseMySystem: a null or empty value keeps the current text.
        /// </summary>
        public string StringUseAlternateSystem
        {
            set
            {
                if (!string.IsNullOrEmpty(value))
                    this.m_rbUseAlternate.Text = value;
            }
        }

        /// <summary>
        /// Becomes true after the first GenerateRestorePointItems finishes, or at Load in edit
        /// mode. Until then DatePickerValueChanged, m_listView_ItemChecked and the reload in
        /// Radio_CheckedChanged do nothing.
        /// </summary>
        private bool m_bIsInitialized = false;
        /// <summary>
        /// Set by OnEdit. At Load it makes the control skip UseDefaultSv2i, so a system info
        /// supplied through SystemInfo is not replaced by the default file.
        /// </summary>
        private bool m_bIsEdit = false;
        /// <summary>
        /// Combined restore point of all checked rows, rebuilt by UpdateSelectedRestorePoint and
        /// read by Next and SelectedItem.
        /// </summary>
        private RestorePointItem m_SelectedRecoveryPoint = null;
        /// <summary>
        /// Passed by ref to UIMainUtils.GetImageForFile, so a password entered for one image is
        /// kept for later lookups.
        /// </summary>
        private SecureString m_rpPassword;
        /// <summary>
        /// Name of the last system index file that loaded. Next compares the alternate path with it
        /// and reloads only when the path differs.
        /// </summary>
        private string m_sv2iFile;
        /// <summary>
        /// True only while DatePickerValueChanged runs. It stops GetLatestRecoveryPoint from
        /// opening files or picking undated points.
        /// </summary>
        private bool m_bIsDateChange = false;
        /// <summary>
        /// Set only by the three-argument constructor. When true, the open-storage browse button is
        /// hidden and Next rejects images held in open storage.
        /// </summary>
        private bool m_bIsP2VEnabled = false;


        private System.ComponentModel.IContainer components;

     
        private System.Windows.Forms.ColumnHeader m_chSectorSize;
        protected Label m_lblError;
        private TextBox m_lblHiddenInfo;
        private System.Windows.Forms.PictureBox m_picInfo;

        /// <summary>
        /// Must run before the Load event to have any effect, since only the Load handler reads
        /// m_bIsEdit.
        /// </summary>
        public override void OnEdit()
        {
            m_bIsEdit = true;
        }

        /// <summary>
        /// The SecureString must exist before any lookup, because GetLatestRecoveryPoint passes it
        /// by ref.
        /// </summary>
        public UCtrlRecPointSystem(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();

            this.dateTimePicker = dateTimePicker;
            this.m_rpPassword = new SecureString();

            LoadStrings();

            // Called with a null sender, so it only enables or disables the file controls for the
            // current radio state and never starts a reload.
            Radio_CheckedChanged(null, null);
            m_lblError.Visible = false;
        }

        /// <summary>
        /// Same steps as the other constructor, plus storing the P2V flag before Load reads it.
        /// </summary>
        public UCtrlRecPointSystem(VProConnection vProConn, UCtrlDateTimePickerEx dateTimePicker, bool isP2vSupported)
            : base(vProConn, dateTimePicker)
        {
            InitializeComponent();
            m_bIsP2VEnabled = isP2vSupported;

            this.dateTimePicker = dateTimePicker;
            this.m_rpPassword = new SecureString();

            LoadStrings();

            Radio_CheckedChanged(null, null);
            m_lblError.Visible = false;
        }

        private void UCtrlRecPointSystem_Load(object sender, EventArgs e)
        {
            // Clears the placeholder rows added by InitializeComponent.
            m_listView.Items.Clear();

            if (m_bIsEdit)
            {
                m_bIsInitialized = true;
            }

            // BeginInvoke queues the build until after this handler returns. So UseDefaultSv2i
            // below loads systemInfo first, and the queued build then fills the list from it.
            restorePointItems = new UI.Controls.ArrangedItemsCollection<RestorePointItem>();
            base.BeginInvoke(new UpdateImageItemsInvoker(GenerateRestorePointItems));
            
            this.m_listView.SmallImageList = ImageService.PrimaryImageList16;
            // Open storage is offered only when the connection supports it and this is not a P2V
            // page. Otherwise the text Browse button takes its place.
            bool openStorageAvailable = VProUtils.IsOpenStorageAvailable(MConnection) && !m_bIsP2VEnabled;
            m_btnBrowseOpenStorage.Visible = openStorageAvailable;
			m_btnOldBrowse.Visible = !openStorageAvailable;
            m_lblError.Visible = false;

            // In edit mode the control stops here, keeping the system info that was set from
            // outside.
            if (m_bIsInitialized)
            {
                return;
            }
            
            UseDefaultSv2i(false);

            // The list was cleared above and is filled only by the queued build, so at this point
            // no rows are normally checked.
            if (this.m_listView.CheckedItems.Count > 0)
                FireSelected();
            else
                FireUnselected();
                   
        }

        /// <summary>
        /// Does nothing; the constructors set the text once through LoadStrings.
        /// </summary>
        public override void LocalizeText()
        {
            return;
        }

        /// <summary>
        /// Fills column, label, tooltip, radio and info text from the string table, and hides the
        /// error label.
        /// </summary>
        public void LoadStrings()
        {
            m_chVolumes.Text = Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_chCreateDate.Text = Resources.StringTable.GetString("COL_EVENTS_DATE");
            m_chLocation.Text = Resources.StringTable.GetString("COL_SOURCE_FILE");
            m_lblSystemIndexFilename.Text = Resources.StringTable.GetString("LBL_SYSTEM_INDEX_FILE_NAME");
            m_ttBrowseFolder.SetToolTip(m_btnBrowseFolder, Resources.StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, Resources.StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));
            m_btnOldBrowse.Text = Resources.StringTable.GetString("BTN_BROWSE");
            m_rbUseLatest.Text = Resources.StringTable.GetString("RADIO_USE_LATEST_RECOVERY_POINTS");
            m_rbUseAlternate.Text = Resources.StringTable.GetString("RADIO_USE_ALTERNATE_SYSTEM_INDEX");
            m_chSectorSize.Text = Resources.StringTable.GetString("COL_VOLUMES_SECTORSIZE");
            m_lblError.Visible = false;
            m_lblHiddenInfo.Text = Resources.StringTable.GetString("MSG_HIDDENPARTITION_FORMAT");
        }

        /// <summary>
        /// The combined restore point kept by UpdateSelectedRestorePoint. It can be null before any
        /// checked row has a point.
        /// </summary>
        public override RestorePointItem SelectedItem
        {
            get
            {
                return this.m_SelectedRecoveryPoint;
            }

        }

        /// <summary>
        /// The setter loads an externally supplied system info. Its location is compared with the
        /// agent's default system index path to decide which radio is selected.
        /// </summary>
        public VProObj.IP2vSystemInfo SystemInfo
        {
            get
            {
                return this.systemInfo;
            }
            set
            {


                this.systemInfo = value;
                // The value must also implement IP2vSystemInfo2, because its Sv2iFileLocation is
                // read through that interface.
                VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)MConnection.Protector;
                string sLocation = (value as VProObj.IP2vSystemInfo2).Sv2iFileLocation.DisplayFilename;
                string sDefaultLocation = (string)protector.GetSV2iFilePath();

                // A location different from the default is shown as an alternate file. A location
                // equal to the default selects the latest option and clears the text box.
                if (sLocation != sDefaultLocation)
                {
                    this.m_txbSystemIndex.Text = sLocation;
                    this.m_rbUseAlternate.Checked = true;
                }
                else
                {
                    this.m_txbSystemIndex.Text = string.Empty;
                    this.m_rbUseLatest.Checked = true;
                }

                // Recording the location stops Next from reloading this same file.
                m_sv2iFile = sLocation;
            }
        }

        /// <summary>
        /// Handles both the icon browse button and the text Browse button. A remote agent gets a
        /// shell browser rooted at the network neighborhood, starting from the current text. A
        /// local agent gets a standard file dialog. A chosen file is loaded and the list is rebuilt
        /// at once.
        /// </summary>
        private void BrowseFolder_Click(object sender, EventArgs e)
        {
            if (MConnection.IsLocalComputer == false)
            {
                try
                {
                    string strPath = ProtectorUtils.ShellBrowseForFolder(base.ParentForm,
                        Resources.StringTable.GetString("BROWSE_SV2I_FILE_TITLE") + System.Environment.NewLine +
                                             Resources.StringTable.GetString("LABEL_CONVERT_SYSTEM_FILE"),
                                             BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle | BrowseFlags.NoNewFolderButton | BrowseFlags.BrowseForEverything,
                                             FolderID.NetworkNeighborhood, true, m_txbSystemIndex.Text);
                    // A cancelled or empty selection leaves the text box and the system info
                    // unchanged.
                    if (!string.IsNullOrEmpty(strPath))
                    {
                        m_txbSystemIndex.Text = strPath.Trim();
                        LoadFile(m_txbSystemIndex.Text, true);
                        UpdateListViewFromSystemInfo();
                    }
                }
                // Catching com exceptions now
                catch (System.Exception ex)
                {
                    // A failure of the remote browser or of the load is reported as a generic
                    // error with the exception message.
                    Result result = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                }
            }
            else
            {
                OpenFileDialog fileDlg = new OpenFileDialog();
                fileDlg.Filter = Resources.StringTable.GetString("BROWSE_SV2I_FILE_FILTER");
                fileDlg.InitialDirectory = ".";
                fileDlg.RestoreDirectory = true;
                fileDlg.Title = Resources.StringTable.GetString("TITLE_SELECT_SYSTEM_FILE");

                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    m_txbSystemIndex.Text = fileDlg.FileName;
                    LoadFile(m_txbSystemIndex.Text, true);
                    UpdateListViewFromSystemInfo();
                }
            }
        }

        /// <summary>
        /// Only copies the chosen open-storage location into the text box. The file is loaded later
        /// by Next, because the new text no longer matches m_sv2iFile.
        /// </summary>
        private void BrowseOpenStorage_Click(object sender, EventArgs e)
        {
            string filter = Resources.StringTable.GetString("BROWSE_SV2I_FILE_FILTER");
            DlgOpenStorageFileBrowser dlgOstBrowser = new DlgOpenStorageFileBrowser(MConnection, null, null, filter);
            dlgOstBrowser.ShowDialog(this);
            if (dlgOstBrowser.DialogResult == DialogResult.OK)
            {
                IOstLocation loc = dlgOstBrowser.ImageLocation as IOstLocation;
                this.m_txbSystemIndex.Text = VProUtils.GetLocationDisplayFilename(loc);
            }
        }

        /// <summary>
        /// The flag tells GetLatestRecoveryPoint not to fall back to older files while the date is
        /// changing. Only rows that are included or checked are refreshed.
        /// </summary>
        public override void DatePickerValueChanged()
        {
            // Date events that arrive before the first build are ignored, since restorePointItems
            // may not be ready yet.
            if (m_bIsInitialized)
            {
                m_bIsDateChange = true;
                UpdateVolumeWithLatestRP();
                UpdateSelectedRestorePoint();
                m_bIsDateChange = false;
            }
        }

        /// <summary>
        /// Recomputes the page's selected state from the checked rows each time the page is shown,
        /// and clears any error text left from an earlier Next.
        /// </summary>
        public override void Activated()
        {
            if (m_listView.CheckedItems.Count > 0)
                FireSelected();
            else
                FireUnselected();

            m_lblError.Visible = false;
            m_lblError.Text = string.Empty;
        }

        /// <summary>
        /// Commits the page and returns true when systemInfo is loaded and every included image
        /// passed validation. It returns false to keep the wizard on this page: when the alternate
        /// file fails to load, a 4 KB-sector image meets a VHD, VMDK or ESX target, image
        /// validation fails, or open storage is used with P2V.
        /// </summary>
        public bool Next()
        {
            m_lblError.Visible = false;
            m_lblError.Text = string.Empty;

            // Load the alternate if set
            if (m_rbUseAlternate.Checked)
            {
                // Only the alternate option reads a file here. With the latest option, systemInfo
                // was already loaded by UseDefaultSv2i.
                string strPreviousFile = m_txbSystemIndex.Text.Trim();

                // Support hidden folder format diskNo-partition/filename
                if (ProtectorUtils.IsValidHiddenFormat(strPreviousFile))
                {
                    // The directory part, with a trailing backslash, is turned into the value
                    // returned by GetGuidValue, which then prefixes the bare file name. For
                    // example "1-2\sys.sv2i" becomes that value followed by "sys.sv2i".
                    string dir = System.IO.Path.GetDirectoryName(strPreviousFile);
                    dir = dir + "\\";
                    string guid = "";
                    ((VProAuto.IProtectorAuto16)MConnection.Protector).GetGuidValue(dir, out guid);
                    strPreviousFile = guid + Path.GetFileNameWithoutExtension(strPreviousFile) + Path.GetExtension(strPreviousFile);
                }

                // An empty path, or the path that is already loaded, skips the reload, so pressing
                // Next again does not reopen the file.
                if (strPreviousFile.Length > 0
                    && strPreviousFile != m_sv2iFile)
                {
                    // If the alternate fails to load, the agent's default system index is tried
                    // again so the page is not left without data. Next still returns false either
                    // way.
                    if (LoadFile(strPreviousFile, true) == false)
                    {
                        VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)MConnection.Protector;
                        VProObj.FolderLocation sv2iLocation = new VProObj.FolderLocation();
                        string strSv2iPath = (string)protector.GetSV2iFilePath();

                        if (sv2iLocation.Extension.ToLower() != ".sv2i")
                        {
                            try
                            {
                                sv2iLocation.Parse(strSv2iPath);

                                if (sv2iLocation.DisplayFilename.Length > 0)
                                {
                                    // On a local agent the list is rebuilt from the reloaded
                                    // default. Otherwise the page is only marked selected. Any
                                    // error while reloading is swallowed.
                                    if (LoadFile(sv2iLocation.DisplayFilename, true)
                                        && MConnection.IsLocalComputer == true)
                                    {
                                        UpdateListViewFromSystemInfo();
                                    }
                                    else
                                        FireSelected();
                                }
                            }
                            catch
                            {
                            }
                        }

                        return false;
                    }

                    // Rebuilds the rows from the new file. A false result means systemInfo is
                    // null.
                    if (UpdateListViewFromSystemInfo() == false)
                        return false;
                }
            }

            // systemInfo is required here, because the lines below dereference it without a
            // further check.
            if (systemInfo != null)
            {
                // Every disk and volume flag is cleared first, so only what is chosen below ends
                // up included.
                DisableDisksAndVolumes();

                Array aDisks = systemInfo.Disks as Array;
                SecureString password = new SecureString();

                VProObj.IP2vSystemInfo2 sysInfo2 = systemInfo as VProObj.IP2vSystemInfo2;
                // VolumesToConvert receives the VolumeID of each checked row, in list order.
                object[] aVolumesToConvert = new object[m_listView.CheckedItems.Count];
                int i = 0;
                foreach (VolumeViewItem vvi in m_listView.CheckedItems)
                {
                    aVolumesToConvert[i++] = vvi.VolumeInfo.VolumeID;
                }

                sysInfo2.VolumesToConvert = aVolumesToConvert;
				
                if (m_SelectedRecoveryPoint != null)
                {
                    // Each image in the combined restore point is matched to its system-index
                    // volume, then validated and copied into it.
                    foreach (ImageRestorePoint irp in m_SelectedRecoveryPoint.alImageRestorePoints)
                    {
                        uint diskNumber = 0;
                        IVolume3 v2pVol = (IVolume3)irp.Volume;
                        IImage4 imageInfo = (IImage4)irp.Image;
                        IImage7 imageInfo2 = irp.Image as IImage7;

                        // Images that do not expose IImage7 are treated as 512-byte sectors.
                        uint logicalSectorSize = 512;
                        if (imageInfo2 != null)
                        {
                            logicalSectorSize = imageInfo2.LogicalSectorSize;
                        }

                        // Images with 4096-byte sectors stop Next only for the VHD, VMDK and ESX
                        // conversion types. Other types go on with the sector size recorded below.
                        if (logicalSectorSize == 4096)
                        {
                            switch (WizardConvert.m_selectedConvertion)
                            {
                                case WizardConvert.ConvertionType.Vhd:
                                    m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VHD");
                                    m_lblError.Visible = true;
                                    return false;
                                case WizardConvert.ConvertionType.Vmdk:
                                     m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_VMDK");
                                    m_lblError.Visible = true;
                                    return false;
                                case WizardConvert.ConvertionType.EsxServer:                                    
                                    m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_FILE_ESX");
                                    m_lblError.Visible = true;
                                    return false;
                            }
                        }

                        IImageLocation imgLocation = irp.Location;

                        // diskNumber is set by GetP2vVolume to the index of the system-index disk
                        // that holds the matched volume.
                        VProObj.IP2vVolumeInfo p2vVol = GetP2vVolume(v2pVol, imageInfo, ref diskNumber);

                        if (p2vVol != null)
                        {
                            string encryptedPassword = p2vVol.SourceEncryptedPassword;

                            // Validation, which may prompt and may update the encrypted password,
                            // password and location through ref, runs once per restore point.
                            // Validated then skips it on later calls to Next.
                            if (irp.Validated == false)
                            {
                                if (!UIMainUtils.ValidateImageLocationFile(this, MConnection.Protector, p2vVol.VolumeID
                                                                            , ref encryptedPassword
                                                                            , ref password, ref imgLocation
                                                                            , Parent.Text))
                                {
                                    return false;
                                }


                                irp.Validated = true;
                            }

                            if (imgLocation is IOstLocation && this.m_bIsP2VEnabled)
                            {
                                AlertDialog.Show((Resources.StringTable.Format("ERR_P2V_TO_OST", new object[0])), (Resources.StringTable.GetString("TITLE_ERROR")),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }

                            p2vVol.SourceEncryptedPassword = encryptedPassword;
                            p2vVol.IncludeInVirtualDisk = true;
                            p2vVol.SourceLocation = imgLocation;
                            if (p2vVol is VProObj.IP2vVolumeInfo4)
                            {
                                ((VProObj.IP2vVolumeInfo4)p2vVol).LogicalSectorSize = logicalSectorSize;
                            }
                            // The size is given in MB plus 8. The image's Size is used when
                            // RequiredMinimumSize is set; otherwise its VolumeSize. For example,
                            // 10,737,418,240 bytes gives 10240 + 8 = 10248.
                            if (this.RequiredMinimumSize)
                                p2vVol.SizeMB = (uint)(imageInfo.Size / (1024 * 1024)) + 8;
                            else
                                p2vVol.SizeMB = (uint)(imageInfo.VolumeSize / (1024 * 1024)) + 8;


                            // Each loop pass overwrites these base fields, so the values from the
                            // last image processed are the ones kept.
                            m_Password = password;
                            m_Encryption = imageInfo.Encryption;
                            m_iSpanSizeMB = imageInfo.SpanSizeMB;

                            // The disk that holds an included volume is marked for virtual disk
                            // creation.
                            if (aDisks != null)
                            {
                                VProObj.IP2vDiskInfo diskInfo = aDisks.GetValue((int)diskNumber) as VProObj.IP2vDiskInfo;
                                if (diskInfo != null)
                                    diskInfo.CreateVirtualDisk = true;
                            }

                        }
                    }
                }

                // A second pass marks each checked volume by ID on every disk where it appears.
                // This includes checked rows whose volume had no restore point in the loop above.
                if (aDisks != null)
                {
                    foreach (VProObj.IP2vDiskInfo diskInfo in aDisks)
                    {
                        if (diskInfo.Volumes != null)
                        {
                            foreach (VProObj.IP2vVolumeInfo volumeInfo in diskInfo.Volumes as Array)
                            {
                                foreach (object volumeID in aVolumesToConvert)
                                {
                                    // The IDs stored in VolumesToConvert are strings, so the cast
                                    // matches the VolumeID comparison.
                                    if ((string)volumeID == volumeInfo.VolumeID)
                                    {
                                        volumeInfo.IncludeInVirtualDisk = true;
                                        diskInfo.CreateVirtualDisk = true;

                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                return true;
            }

            // No system index is loaded, so there is nothing to commit.
            return false;
        }

        /// <summary>
        /// Refills the list from systemInfo. Clearing the rows and firing unselected first means
        /// that a null systemInfo leaves an empty, unselected page and a false result.
        /// </summary>
        private bool UpdateListViewFromSystemInfo()
        {
            m_listView.Items.Clear();
            FireUnselected();
            
            if (systemInfo == null)
                return false;            

            Array aDisks = systemInfo.Disks as Array;
            bool _firstDisk = true;
            bool _volExist = true;

            foreach (VProObj.IP2vDiskInfo diskInfo in aDisks)
            {
                if (diskInfo.Volumes != null)
                {
                    Array aVolumes = diskInfo.Volumes as Array;

                    // In one-disk-per-volume mode, supported only by agents that allow scheduled
                    // P2V, a volume may appear on several disks. The first disk's volumes all
                    // become rows. On later disks an already listed ID only gets checked when that
                    // copy is included, and a new ID is added. For example, disk 0 {C, D} and disk
                    // 1 {D included, E} give rows C, D (checked) and E.
                    if (VProUtils.AgentVersionSupportsScheduledP2V(this.MConnection.AgentVersion) && ((VProObj.IP2vSystemInfo2)systemInfo).OneDiskPerVolume)
                    {
                        foreach (VProObj.IP2vVolumeInfo volume in aVolumes)
                        {
                            if (_firstDisk == true)
                            {
                                AddItemToListView(volume);
                            }
                            else
                            {
                                
                                // _volExist stays true only when no existing row has this volume's
                                // ID.
                                _volExist = true;
                                foreach (VolumeViewItem volPositions in m_listView.Items)
                                {
                                    if (volume.VolumeID == volPositions.VolumeInfo.VolumeID && volume.IncludeInVirtualDisk)
                                    {
                                        volPositions.VolumeInfo.IncludeInVirtualDisk = true;
                                        volPositions.Checked = true;
                                        _volExist = false;
                                    }
                                    else if (volume.VolumeID == volPositions.VolumeInfo.VolumeID)
                                    {
                                        _volExist = false;
                                    }
                                }
                                if (_volExist)
                                {
                                    AddItemToListView(volume);
                                }

                            }
                        }
                        // A disk whose Volumes is null does not end the first-disk phase.
                        _firstDisk = false;
                    }
                    else
                    {
                        // Outside that mode, every volume of every disk becomes its own row, even
                        // when its ID repeats.
                        foreach (VProObj.IP2vVolumeInfo volume in aVolumes)
                        {
                            AddItemToListView(volume);
                        }
                    }
                }
            }

            // Rows added checked raise no ItemChecked on Mono, so the selection follows the new rows here.
            UpdateSelectedRestorePoint();
            return true;
        }


        /// <summary>
        /// Adds one row showing the volume's latest restore point. If the lookup throws, the error
        /// is traced and the volume is left out of the list.
        /// </summary>
        private void AddItemToListView(VProObj.IP2vVolumeInfo volume)
        {
            try
            {
                
                ImageRestorePoint irPoint = GetLatestRecoveryPoint(volume);
                VolumeViewItem listViewItem = new VolumeViewItem(volume, irPoint);
                m_listView.Items.Add(listViewItem);

                
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex);
            }

        }

        /// <summary>
        /// Looks up the point again for rows that are included or checked; other rows keep what
        /// they show. Assigning ImageRestorePoint also refreshes the row's date, location and
        /// sector size text.
        /// </summary>
        private void UpdateVolumeWithLatestRP()
        {
            
            foreach (VolumeViewItem listViewItem in m_listView.Items)
            {
                if (listViewItem.VolumeInfo.IncludeInVirtualDisk || listViewItem.Checked)
                {
                    ImageRestorePoint irPoint = GetLatestRecoveryPoint(listViewItem.VolumeInfo);
                    listViewItem.ImageRestorePoint = irPoint;
                }
            }
        }

        /// <summary>
        /// Picks the newest image for this volume from restore points dated on or before the
        /// picker's selected day (compared by date only). Alternate-location points are skipped. If
        /// none is found and this is not a date change, it falls back to the volume's last image (but
        /// not for an alternate system index) or to its stored source location.
        /// </summary>
        private ImageRestorePoint GetLatestRecoveryPoint(VProObj.IP2vVolumeInfo volume)
        {
            ImageRestorePoint irPoint = null;

            // With the picker hidden there is no date search, and only the fallback below can
            // supply a point.
            if (m_dateTimePicker.Visible)
            {
                // SelectionEnd is the last selected day of the picker's calendar. Only its date
                // part is compared below.
                DateTime Time = m_dateTimePicker.Calendar.SelectionEnd;
                foreach (RestorePointItem restorePointItem in this.restorePointItems)
                {
                    // An alternate system index's volumes take the points beside it, not the other points of those volumes.
                    if (restorePointItem.ImageState != VProObj.eIMAGE_STATE.ALTERNATE_LOCATION && (!m_rbUseAlternate.Checked
                        || string.Equals(restorePointItem.Location, VProUtils.GetLocationDisplayPath(volume.SourceLocation), StringComparison.OrdinalIgnoreCase)))
                    {
                        // Dates are compared without time of day. For example, with the picker on
                        // the 5th, a point at 23:50 on the 5th is eligible, but one at 00:10 on
                        // the 6th is not.
                        if (restorePointItem.Timestamp.Date.Ticks <= Time.Date.Ticks)
                        {
                            foreach (ImageRestorePoint irp in restorePointItem.alImageRestorePoints)
                            {
                                if (irp.Volume != null && irp.Volume.ID == volume.VolumeID)
                                {
                                    // The image with the latest timestamp among all eligible
                                    // matches wins. On equal timestamps the first one found is
                                    // kept.
                                    if (irPoint != null)
                                    {
                                        if (irp.Image.Timestamp > irPoint.Image.Timestamp)
                                        {
                                            irPoint = irp;
                                        }
                                    }
                                    else
                                    {
                                        irPoint = irp;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The fallback runs only outside a date change, and only for volumes that the system
            // index already includes.
            if (m_bIsDateChange == false && irPoint == null)
            {
                if (volume.IncludeInVirtualDisk)
                {
                    Volume v;
                    IImageLocation location;

                    if ((v = FindVolume(volume)) != null)
                    {
                        VProObj.Image i;

                        // The volume's last image is preferred unless an alternate system index is
                        // in use. In that case, or when the volume is not on the connection, the
                        // location stored in the system index is used.
                        if (!m_rbUseAlternate.Checked && (i = v.LastImage) != null)
                        {
                            location = i.Location;
                        }
                        else
                        {
                            location = volume.SourceLocation;
                        }
                    }
                    else
                    {
                        location = volume.SourceLocation;
                    }

                    // Nothing is looked up when the chosen location has an empty path.
                    if (!string.IsNullOrEmpty((location as FolderLocation).Path))
                    {

                        string sPassword = volume.SourceEncryptedPassword;
                        bool isMigrated = false;
                        VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)MConnection.Protector;
                        VProObj.Image image;


                        // GetImageForFile may prompt the user and may update the password, the
                        // location and the migrated flag through ref. A new single-image restore
                        // point is appended to restorePointItems, so later date searches also find
                        // it.
                        if ((image = UIMainUtils.GetImageForFile(this, protector, volume.VolumeID, ref sPassword
                                                                , ref m_rpPassword, ref location, this.ParentForm.Text
                                                                , ref isMigrated, true)) != null)
                        {
                            volume.SourceEncryptedPassword = sPassword;

                            RestorePointItem item = new RestorePointItem(MConnection, v, image);
                            restorePointItems.Add(item);
                            irPoint = (ImageRestorePoint)item.alImageRestorePoints[0];
                        }
                        else
                        {
                            // When the image cannot be read, the first non-alternate restore point
                            // in the collection that holds this volume is used, whatever its date.
                            foreach (RestorePointItem item in restorePointItems)
                            {
                                if (item.ImageState != VProObj.eIMAGE_STATE.ALTERNATE_LOCATION)
                                {
                                    foreach (ImageRestorePoint tempIrp in item.alImageRestorePoints)
                                    {
                                        if (tempIrp.Volume != null && tempIrp.Volume.ID == volume.VolumeID)
                                        {
                                            if (irPoint == null)
                                            {
                                                irPoint = tempIrp;
                                            }
                                        }
                                    }
                                }
                            }

                            // No recovery point, must be item under v2i or ost lists
                            // display the latest point they have
                        }
                    }
                }
            }

            return irPoint;
        }

        /// <summary>
        /// Rebuilds the restore point collection, the picker decoration and the list, in that
        /// order, because GetLatestRecoveryPoint reads both the collection and the picker.
        /// m_bIsInitialized is set only after all of them succeed. Any exception is swallowed and
        /// the cursor is reset in finally.
        /// </summary>
        private void GenerateRestorePointItems()
        {
            // Processes pending window messages before the busy cursor and the long build.
            Application.DoEvents();
            this.Cursor = Cursors.AppStarting;
            try
            {
                BuildImageCollection();
                DecorateDateTimePicker();

                // BeginUpdate and EndUpdate stop the list from redrawing after each row is added.
                m_listView.BeginUpdate();
                UpdateListViewFromSystemInfo();
                m_listView.EndUpdate();

                UpdateSelectedRestorePoint();
                m_bIsInitialized = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Groups every image of every connected volume into restore points. Images with the same
        /// local timestamp and the same folder path share one item, so C and D imaged together into
        /// one folder give one item with two images. Any failure is shown as a volume history
        /// error.
        /// </summary>
        public void BuildImageCollection()
        {
            try
            {
                restorePointItems.Clear();
                object[] sourceVolumes;

                if ((sourceVolumes = MConnection.Volumes) != null)
                {
                    foreach (VProObj.Volume sourceVolume in sourceVolumes)
                    {
                        object[] volumeImages = (object[])sourceVolume.Images;
                        RestorePointItem matchRecoveryPoint = null;

                        foreach (VProObj.Image volumeImage in volumeImages)
                        {
                            matchRecoveryPoint = GetRestorePointItemWithMatchingTime(volumeImage);
                            if (matchRecoveryPoint == null)
                            {
                                matchRecoveryPoint = new RestorePointItem(MConnection, sourceVolume, volumeImage);
                                restorePointItems.Add(matchRecoveryPoint);
                            }
                            else
                            {
                                // The matching item gets this volume's image added to it, instead
                                // of a new item being created.
                                matchRecoveryPoint.addImage(sourceVolume, volumeImage);
                            }
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                Result eventResult = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text, eventResult, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Returns the existing item whose Timestamp equals the image's local time and whose
        /// Location equals the image's folder path, ignoring case. It returns null for a null
        /// image, when nothing matches, or when reading the location throws.
        /// </summary>
        private RestorePointItem GetRestorePointItemWithMatchingTime(VProObj.Image theImage)
        {
            if (theImage == null)
                return null;

            try
            {
                string location = (theImage.Location as VProObj.IFolderLocation).Path.ToUpper();
                DateTime image = theImage.Timestamp.ToLocalTime();

                foreach (RestorePointItem item in restorePointItems)
                {
                    if (image == item.Timestamp
                        && location == item.Location.ToUpper())
                    {
                        return item;
                    }
                }
            }
            catch
            {
            }

            return null;
        }


        /// <summary>
        /// Enables the picker. When there are restore points, it bolds every item's timestamp and
        /// moves the picker to the latest one. With no points, the picker's value is left
        /// unchanged.
        /// </summary>
        public void DecorateDateTimePicker()
        {
            this.dateTimePicker.Enabled = true;
            if (restorePointItems.Count > 0)
            {
                DateTime[] boldDates = new DateTime[restorePointItems.Count];
                DateTime lastDateTime = new DateTime(0);

                int i = 0;
                foreach (RestorePointItem item in restorePointItems)
                {
                    boldDates[i++] = item.Timestamp;
                    // Comparing ticks keeps the latest timestamp, starting from DateTime(0).
                    if (item.Timestamp.Ticks > lastDateTime.Ticks)
                    {
                        lastDateTime = item.Timestamp;
                    }
                }
                this.dateTimePicker.BoldDates = boldDates;
                this.dateTimePicker.Value = lastDateTime;
            }
        }

        /// <summary>
        /// Returns the first connected volume whose ID equals the system-index volume's ID, or null
        /// when there is none or the connection reports no volumes.
        /// </summary>
        public VProObj.Volume FindVolume(VProObj.IP2vVolumeInfo p2vVolume)
        {
            VProObj.Volume foundVol = null;
            object[] vols;
            if ((vols = this.MConnection.Volumes) != null)
            {
                foreach (VProObj.Volume vol in vols)
                {
                    if (p2vVolume.VolumeID == vol.ID)
                    {
                        foundVol = vol;
                        break;
                    }
                }
            }
            return foundVol;
        }

        /// <summary>
        /// Clears CreateVirtualDisk on every disk and IncludeInVirtualDisk on every volume of
        /// systemInfo, which must not be null.
        /// </summary>
        private void DisableDisksAndVolumes()
        {
            foreach (VProObj.IP2vDiskInfo diskInfo in (systemInfo.Disks as Array))
            {
                diskInfo.CreateVirtualDisk = false;
                if (diskInfo.Volumes != null)
                {
                    foreach (object volume in (diskInfo.Volumes as Array))
                    {
                        (volume as VProObj.IP2vVolumeInfo).IncludeInVirtualDisk = false;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the system-index volume whose VolumeID equals vol3's ID and returns it, with
        /// diskNumber set to the index of its disk. An empty drive letter returns null with
        /// diskNumber 0, and so does a null vol3, which can never match.
        /// </summary>
        private VProObj.IP2vVolumeInfo GetP2vVolume(VProObj.IVolume3 vol3, VProObj.IImage4 image4, ref uint diskNumber)
        {
            Array p2vDisks = systemInfo.Disks as Array;
            string driveLetter = image4.OriginalDriveLetter;
            VProObj.IP2vVolumeInfo foundP2vVolInfo = null;
            bool bVolumeFound = false;

            diskNumber = 0;

            if (driveLetter == null || driveLetter.Length == 0)
            {
                return foundP2vVolInfo;
            }

            // Available images hav volume objects where as configured system can include unsaved
            // volumes that won't have a corresponding volume object.
            if (vol3 != null)
            {
                // Only the first segment decides the disk, so Segments must have at least one
                // entry.
                VProObj.ISegment firstSegment = (vol3.Segments as Array).GetValue(0) as VProObj.ISegment;
                diskNumber = firstSegment.DiskNumber;

                // When that disk index is in range, the search is narrowed to that disk and
                // diskNumber keeps its value. For example, segment disk 2 with 3 disks searches
                // disk 2 only. An index of 5 with 3 disks resets diskNumber to 0 and scans all
                // disks.
                if (diskNumber < p2vDisks.Length)
                {
                    p2vDisks = new VProObj.IP2vDiskInfo[] { (p2vDisks.GetValue(diskNumber) as VProObj.IP2vDiskInfo) };
                }
                else
                {
                    diskNumber = 0;
                }
            }

            foreach (VProObj.IP2vDiskInfo diskInfo in p2vDisks)
            {
                Array p2vVolInfos = diskInfo.Volumes as Array;
                if (p2vVolInfos != null)
                {
                    foreach (VProObj.IP2vVolumeInfo p2vVolInfo in p2vVolInfos)
                    {
                        if (vol3 != null && p2vVolInfo.VolumeID.Equals(vol3.ID))
                        {
                            foundP2vVolInfo = p2vVolInfo;
                            bVolumeFound = true;
                            break;
                        }

                    }
                }
                if (bVolumeFound)
                    break;
                // In a full scan, diskNumber counts the disks already passed, so it equals the
                // index of the disk where the volume is found.
                diskNumber++;
            }

            return foundP2vVolInfo;
        }

        /// <summary>
        /// Loads the system index at sv2iLocation into systemInfo and sets its ID to sID. Any
        /// failure is traced and clears systemInfo, so the previously loaded system index is lost.
        /// </summary>
        private bool LoadSv2iFile(VProObj.IImageLocation sv2iLocation, string sID)
        {
            try
            {
                VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)MConnection.Protector;

                systemInfo = protector.LoadSV2i(sv2iLocation) as VProObj.IP2vSystemInfo;
                systemInfo.ID = sID;

                // Clear the Location Filespec as it is being used for partial v2i names
                foreach (VProObj.IP2vDiskInfo disk in systemInfo.Disks as Array)
                {
                    if (disk.Location != null)
                        (disk.Location as VProObj.FolderLocation).FileSpec = "";
                }
            }
            catch (System.Exception e)
            {
                Trace.WriteLine(e);
                systemInfo = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves FileName to an image location, checks the .sv2i extension and asks for network
        /// credentials when needed. It then validates the file and loads it through LoadSv2iFile.
        /// It returns true only when the load succeeds, after which m_sv2iFile holds FileName.
        /// FireUnselected runs first, so a failed load leaves the page unselected.
        /// </summary>
        private bool LoadFile(string FileName, bool bShowErrorMessages)
        {
            string strPath = FileName;

            FireUnselected();
            
            // GetLocationType may rewrite strPath through ref. When no type matches, the folder
            // template is copied instead.
            VProObj.IFolderLocation locType = ProtectorUtils.GetLocationType(this.MConnection, ref strPath);

            if (locType == null)
            {
                locType = ProtectorUtils.s_FolderLocTemplate;
            }

            IImageLocation loc = locType.Copy() as VProObj.IFolderLocation;
            bool bRet = false;

            // Compares without case here, as the load check further down does.
            if (strPath.ToLower().EndsWith(".sv2i") == false)
            {
                if (bShowErrorMessages)
                {
                    AlertDialog.Show((Resources.StringTable.Format("ERR_VALIDATE_SV2I_FILE", strPath)), (Resources.StringTable.GetString("TITLE_ERROR")),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            else
            {
                try
                {
                    if (loc is VProObj.IOstLocation)
                    {
                        loc.Parse("ost://" + strPath);
                    }
                    else
                    {
                        loc.Parse(strPath);
                    }

                }
                catch
                {
                    if (bShowErrorMessages)
                    {
                        AlertDialog.Show((Resources.StringTable.Format("ERR_VALIDATE_SV2I_FILE", strPath)), (Resources.StringTable.GetString("TITLE_ERROR")),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return bRet;
                }
            }

            if (loc is VProObj.NetworkLocation)
            {
                VProObj.INetworkLocation locNet = loc as VProObj.INetworkLocation;
                // Network paths need credentials; cancelling the dialog stops the load and returns
                // false.
                DlgNetworkCredentials dlgNetworkCredentials = new DlgNetworkCredentials(MConnection.Protector);
                if (DialogResult.Cancel == dlgNetworkCredentials.ShowDialog(this))
                {
                    return bRet;
                }

                locNet.NetworkUser = dlgNetworkCredentials.sUsername;
                locNet.NetworkPassword = Security.StringOperations.ToPlainString(dlgNetworkCredentials.SecurePwd);

            }

            System.Windows.Forms.Cursor.Current = Cursors.AppStarting;

            // The current system info's ID is reused, so reloading keeps the same ID. Otherwise a
            // new GUID is made, in braces and upper case.
            string sID;
            if (systemInfo != null)
            {
                sID = systemInfo.ID;
            }
            else
            {
                sID = Guid.NewGuid().ToString("B").ToUpper();
            }

            // Validation may replace loc through ref and may show its own errors.
            bool isv2iValid = ProtectorUtils.ValidateSv2iLocationFile(this, MConnection.Protector
                                                        , sID
                                                        , ref loc, ParentForm.Text, strPath, bShowErrorMessages);
            if (isv2iValid == false)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return bRet;
            }
            // The load runs only when the original FileName, not the rewritten strPath, ends in
            // .sv2i in any case.
            if (string.Equals(Path.GetExtension(FileName), ".sv2i", StringComparison.OrdinalIgnoreCase))
            {
                bRet = LoadSv2iFile(loc, sID);
            }
            if (bRet)
            {
                VProObj.IFolderLocation ostLocation = MConnection.Protector.DefaultImageLocation as VProObj.IFolderLocation;
                VProObj.IFolderLocation folderLocation = loc as VProObj.IFolderLocation;

                // A loaded system index is pointed at the agent's default image location as its
                // destination, unless that location is optical, missing, or the same folder as the
                // index file.
                if (ostLocation != null && (!(ostLocation is VProObj.IOpticalLocation))
                    && folderLocation.Path != ostLocation.Path)
                {
                    systemInfo.DestinationLocation = (VProObj.IImageLocation)ostLocation;
                }

                m_sv2iFile = FileName;
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            return bRet;
        }

        /// <summary>
        /// Combines the restore points of all checked rows into m_SelectedRecoveryPoint, skipping
        /// rows with no point. With no checked rows it returns at once and leaves the previous
        /// selection as it is.
        /// </summary>
        private void UpdateSelectedRestorePoint()
        {
            if (m_listView.CheckedItems.Count < 1)
            {
                return;
            }
            
            m_SelectedRecoveryPoint = null;
            foreach (VolumeViewItem vvItem in m_listView.CheckedItems)
            {
                ImageRestorePoint irp = vvItem.ImageRestorePoint;

                if (irp != null)
                {
                    if (m_SelectedRecoveryPoint == null)
                    {
                        m_SelectedRecoveryPoint = new RestorePointItem(MConnection, irp.Volume, irp.Image);
                    }
                    else
                    {
                        m_SelectedRecoveryPoint.addImage(irp.Volume, irp.Image);
                    }
                }
            }

            bool hasItem = false;
            // For a scheduled P2V job, any checked row counts as a selection even without a
            // restore point. Otherwise a combined restore point is required.
            if (WizardConvert.IsScheduleP2VJob == true)
            {
                if (m_listView.CheckedItems.Count > 0)
                {
                    hasItem = true;
                }
            }
            else
            {
                if (m_SelectedRecoveryPoint != null)
                {
                    hasItem = true;
                }
            }
            if (hasItem)
                FireSelected();
            else
                FireUnselected();
        }

        /// <summary>
        /// Check changes raised while the list is being built are ignored until m_bIsInitialized is
        /// set.
        /// </summary>
        private void m_listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_bIsInitialized)
            {
                if (m_listView.CheckedItems.Count > 0)
                {
                    UpdateSelectedRestorePoint();
                }
                else
                {
                    FireUnselected();
                }
            }
        }

        /// <summary>
        /// Only the file extension is checked as the user types. Loading the file is left to Next.
        /// </summary>
        private void m_txbxSystemIndex_TextChanged(object sender, EventArgs e)
        {
            if (IsValidFileType())
                FireSelected();
            else
                FireUnselected();
        }
        
        /// <summary>
        /// Returns true when the trimmed text ends in .sv2i in any case. For example "sys.SV2i"
        /// becomes ".SV2I" and is accepted, while "sys.v2i" is rejected. Empty text, a wrong
        /// extension, or an exception from Path.GetExtension moves the focus to the text box and
        /// returns false.
        /// </summary>
        private bool IsValidFileType()
        {
           
            
            ArrayList possibleExtentions = new ArrayList(new string[] {".SV2I" } );

            string strExt = null;
            string strFile = m_txbSystemIndex.Text.Trim();

            try
            {
                if (strFile != null && strFile != String.Empty)
                {
                    strExt = Path.GetExtension(strFile);
                    strExt = strExt.ToUpper(new CultureInfo("en-US"));

                    if (possibleExtentions.Contains(strExt) == false)
                    {
                        m_txbSystemIndex.Focus();
                        return false;
                    }
                }
                else
                {
                    m_txbSystemIndex.Focus();
                    return false;
                }
            }
            catch
            {
                m_txbSystemIndex.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both radios raise this, once for the one unchecked and once for the one checked. The
        /// Checked tests act on the final state. The latest option disables the file controls; the
        /// alternate option enables them.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbUseLatest.Checked)
            {
                m_lblSystemIndexFilename.Enabled = false;
                m_txbSystemIndex.Enabled = false;
                m_btnBrowseFolder.Enabled = false;
                m_btnBrowseOpenStorage.Enabled = false;
                m_btnOldBrowse.Enabled = false;
                m_lblError.Visible = false;

                // A full rebuild from the default system index runs only when the user switches to
                // the latest option after initialization. Calls with a null sender only update the
                // controls.
                if (m_bIsInitialized && sender == m_rbUseLatest)
                {
                    UseDefaultSv2i(true);
                    GenerateRestorePointItems();
                    if (this.m_listView.CheckedItems.Count > 0)
                        FireSelected();
                    else
                        FireUnselected();
                    
                }
            }
            else if (m_rbUseAlternate.Checked)
            {
                m_lblSystemIndexFilename.Enabled = true;
                m_txbSystemIndex.Enabled = true;
                m_btnBrowseFolder.Enabled = true;
                this.m_btnBrowseOpenStorage.Enabled = true;
                m_btnOldBrowse.Enabled = true;

            }
        }
        /// <summary>
        /// Loads the system index at the agent's default path. If that load fails, the page
        /// switches to the alternate option and disables the latest option, so the user must supply
        /// a file. Any exception, including a parse error, is swallowed and the cursor is reset.
        /// </summary>
        private void UseDefaultSv2i(bool bShowErrorMessages)
        {
            try
            {
                
                System.Windows.Forms.Cursor.Current = Cursors.AppStarting;
                VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)MConnection.Protector;
                VProObj.FolderLocation sv2iLocation = new VProObj.FolderLocation();
                string strSv2iPath = (string)protector.GetSV2iFilePath();

                if (strSv2iPath != null)
                {
                    sv2iLocation.Parse(strSv2iPath);

                    if (sv2iLocation.DisplayFilename.Length > 0)
                    {
                        if (LoadFile(sv2iLocation.DisplayFilename, bShowErrorMessages) == false)
                        {
                            this.m_rbUseAlternate.Checked = true;
                            this.m_rbUseLatest.Enabled = false;
                        }
                    }
                }
            }
            catch { }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            
        }

        /// <summary>
        /// Disposes the tooltip container together with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the child controls and wires their events. The three sample rows added here are
        /// removed when the Load handler clears the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "C: [WINDOWS]",
            "3:00 PM 1/22/06",
            "E:\\Recovery Points\\DEV_WORKSTATION_B1_C_Drive.v2i",
            "Change..."}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "D: [DATA]",
            "1:21 AM 1/23/06",
            "E:\\Recovery Points\\DEV_WORKSTATION_B1_D_Drive.v2i",
            "Change..."}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "E: [MISC]",
            "< None >",
            "< Not found >"}, -1);
            this.m_lblSystemIndexFilename = new System.Windows.Forms.Label();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_chVolumes = new System.Windows.Forms.ColumnHeader();
            this.m_chCreateDate = new System.Windows.Forms.ColumnHeader();
            this.m_chLocation = new System.Windows.Forms.ColumnHeader();
            this.m_chSectorSize = new System.Windows.Forms.ColumnHeader();
            this.m_chModify = new System.Windows.Forms.ColumnHeader();
            this.m_txbSystemIndex = new System.Windows.Forms.TextBox();
            this.m_rbUseLatest = new System.Windows.Forms.RadioButton();
            this.m_rbUseAlternate = new System.Windows.Forms.RadioButton();
            this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
            this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
            this.m_btnBrowseOpenStorage = new SymButton();
            this.m_btnBrowseFolder = new SymButton();
            this.m_btnOldBrowse = new SymButton();
            this.m_lblError = new System.Windows.Forms.Label();
            this.m_lblHiddenInfo = new System.Windows.Forms.TextBox();
            this.m_picInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblSystemIndexFilename
            // 
            this.m_lblSystemIndexFilename.AutoSize = true;
            this.m_lblSystemIndexFilename.Location = new System.Drawing.Point(19, 46);
            this.m_lblSystemIndexFilename.Name = "m_lblSystemIndexFilename";
            this.m_lblSystemIndexFilename.Size = new System.Drawing.Size(121, 13);
            this.m_lblSystemIndexFilename.TabIndex = 2;
            this.m_lblSystemIndexFilename.Text = "*System index file name:";
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chVolumes,
            this.m_chCreateDate,
            this.m_chLocation,
            this.m_chSectorSize,
            this.m_chModify});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            listViewItem1.Checked = true;
            listViewItem1.StateImageIndex = 1;
            listViewItem2.Checked = true;
            listViewItem2.StateImageIndex = 1;
            listViewItem3.StateImageIndex = 0;
            this.m_listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.m_listView.Location = new System.Drawing.Point(0, 123);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(627, 87);
            this.m_listView.TabIndex = 7;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
            // 
            // m_chVolumes
            // 
            this.m_chVolumes.Text = "*Drive";
            this.m_chVolumes.Width = 126;
            // 
            // m_chCreateDate
            // 
            this.m_chCreateDate.Text = "*Date";
            this.m_chCreateDate.Width = 131;
            // 
            // m_chLocation
            // 
            this.m_chLocation.Text = "*Source File";
            this.m_chLocation.Width = 266;
            // 
            // m_chSectorSize
            // 
            this.m_chSectorSize.DisplayIndex = 4;
            this.m_chSectorSize.Text = "*Sector Size";
            // 
            // m_chModify
            // 
            this.m_chModify.DisplayIndex = 3;
            this.m_chModify.Text = "";
            this.m_chModify.Width = 90;
            // 
            // m_txbSystemIndex
            // 
            this.m_txbSystemIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txbSystemIndex.Location = new System.Drawing.Point(22, 65);
            this.m_txbSystemIndex.Name = "m_txbSystemIndex";
            this.m_txbSystemIndex.Size = new System.Drawing.Size(503, 20);
            this.m_txbSystemIndex.TabIndex = 3;
            this.m_txbSystemIndex.TextChanged += new System.EventHandler(this.m_txbxSystemIndex_TextChanged);
            // 
            // m_rbUseLatest
            // 
            this.m_rbUseLatest.AutoSize = true;
            this.m_rbUseLatest.Checked = true;
            this.m_rbUseLatest.Location = new System.Drawing.Point(3, 3);
            this.m_rbUseLatest.Name = "m_rbUseLatest";
            this.m_rbUseLatest.Size = new System.Drawing.Size(76, 17);
            this.m_rbUseLatest.TabIndex = 0;
            this.m_rbUseLatest.TabStop = true;
            this.m_rbUseLatest.Text = "*Use latest";
            this.m_rbUseLatest.UseVisualStyleBackColor = true;
            this.m_rbUseLatest.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_rbUseAlternate
            // 
            this.m_rbUseAlternate.AutoSize = true;
            this.m_rbUseAlternate.Location = new System.Drawing.Point(3, 26);
            this.m_rbUseAlternate.Name = "m_rbUseAlternate";
            this.m_rbUseAlternate.Size = new System.Drawing.Size(92, 17);
            this.m_rbUseAlternate.TabIndex = 1;
            this.m_rbUseAlternate.Text = "*Use alternate";
            this.m_rbUseAlternate.UseVisualStyleBackColor = true;
            this.m_rbUseAlternate.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_btnBrowseOpenStorage
            // 
            this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseOpenStorage.Image = Properties.Resources.OstFolderOpen16;
            this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(561, 63);
            this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
            this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseOpenStorage.TabIndex = 5;
            this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
            this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(this.BrowseOpenStorage_VisibleChanged);
            this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
            // 
            // m_btnBrowseFolder
            // 
            this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseFolder.Image = Properties.Resources.FolderOpen16;
            this.m_btnBrowseFolder.Location = new System.Drawing.Point(531, 63);
            this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseFolder.TabIndex = 4;
            this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.BrowseFolder_Click);
            // 
            // m_btnOldBrowse
            // 
            this.m_btnOldBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnOldBrowse.Location = new System.Drawing.Point(531, 64);
            this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.Name = "m_btnOldBrowse";
            this.m_btnOldBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.TabIndex = 6;
            this.m_btnOldBrowse.Text = "*Browse...";
            this.m_btnOldBrowse.UseVisualStyleBackColor = false;
            this.m_btnOldBrowse.Click += new System.EventHandler(this.BrowseFolder_Click);
            // 
            // m_lblError
            // 
            this.m_lblError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblError.AutoSize = true;
            this.m_lblError.ForeColor = System.Drawing.Color.Red;
            this.m_lblError.Location = new System.Drawing.Point(14, 213);
            this.m_lblError.Name = "m_lblError";
            this.m_lblError.Size = new System.Drawing.Size(81, 13);
            this.m_lblError.TabIndex = 8;
            this.m_lblError.Text = "*ERROR TEXT";
            // 
            // m_lblHiddenInfo
            // 
            this.m_lblHiddenInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHiddenInfo.BackColor = System.Drawing.SystemColors.Window;
            this.m_lblHiddenInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lblHiddenInfo.AutoSize = true;
            this.m_lblHiddenInfo.Location = new System.Drawing.Point(60, 88);
            this.m_lblHiddenInfo.Name = "m_lblHiddenInfo";
            this.m_lblHiddenInfo.Multiline = true;
            this.m_lblHiddenInfo.ReadOnly = true;
            this.m_lblHiddenInfo.Size = new System.Drawing.Size(460, 26);
            this.m_lblHiddenInfo.TabStop = false;
            this.m_lblHiddenInfo.TabIndex = 9;
            this.m_lblHiddenInfo.Text = "*For recovery points located in a hidden drive, specify DiskNo-Partition/Filename as the file path.";
            // 
            // m_picInfo
            // 
            this.m_picInfo.Image = Properties.Resources.icon_Information_32;
            this.m_picInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_picInfo.Location = new System.Drawing.Point(22, 91);
            this.m_picInfo.Name = "m_picInfo";
            this.m_picInfo.Size = new System.Drawing.Size(32, 32);
            this.m_picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_picInfo.TabIndex = 72;
            this.m_picInfo.TabStop = false;
            // 
            // UCtrlRecPointSystem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_picInfo);
            this.Controls.Add(this.m_lblHiddenInfo);
            this.Controls.Add(this.m_lblError);
            this.Controls.Add(this.m_btnBrowseOpenStorage);
            this.Controls.Add(this.m_btnBrowseFolder);
            this.Controls.Add(this.m_rbUseAlternate);
            this.Controls.Add(this.m_rbUseLatest);
            this.Controls.Add(this.m_txbSystemIndex);
            this.Controls.Add(this.m_lblSystemIndexFilename);
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_btnOldBrowse);
            this.Name = "UCtrlRecPointSystem";
            this.Size = new System.Drawing.Size(627, 226);
            this.Load += new System.EventHandler(this.UCtrlRecPointSystem_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Keeps the text Browse button visible only while the icon buttons are hidden, and shows
        /// the folder icon button together with the open-storage one.
        /// </summary>
        private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
        {
            this.m_btnOldBrowse.Visible = !this.m_btnBrowseOpenStorage.Visible;
            this.m_btnBrowseFolder.Visible = this.m_btnBrowseOpenStorage.Visible;
        }

        /// <summary>
        /// Hides and clears the error label.
        /// </summary>
        public void UpdateStatus()
        {
            this.m_lblError.Visible = false;
            this.m_lblError.Text = string.Empty;
        }     
      
        /// <summary>
        /// List row that pairs a system-index volume with its chosen restore point. Subitems 1 to 3
        /// show the point's date, source file and logical sector size.
        /// </summary>
        internal class VolumeViewItem : ListViewItem
        {
            VProObj.IP2vVolumeInfo volumeInfo;
            ImageRestorePoint irPoint;

            /// <summary>
            /// The row's checked state comes from the volume's IncludeInVirtualDisk, and the row
            /// shows the drive icon.
            /// </summary>
            public VolumeViewItem(VProObj.IP2vVolumeInfo volumeInfo, ImageRestorePoint irPoint)
            {
                this.volumeInfo = volumeInfo;
                this.irPoint = irPoint;

                UpdateVolumeInfo();

                this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_DRIVE);
            }

            /// <summary>
            /// Sets the check and the "Label (DriveLetter)" text. It adds the three subitems with
            /// placeholder text, which UpdateRestorePointInfo then overwrites.
            /// </summary>
            public void UpdateVolumeInfo()
            {
                if (volumeInfo != null)
                {
                    this.Checked = volumeInfo.IncludeInVirtualDisk;

                    this.Text = string.Format("{0} ({1})", volumeInfo.Label, volumeInfo.DriveLetter);
                    this.SubItems.Add(Resources.StringTable.GetString("ITEM_TEXT_NONE"));
                    this.SubItems.Add(Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND"));
                    this.SubItems.Add(string.Empty);

                    UpdateRestorePointInfo();
                }
            }

            /// <summary>
            /// Writes the restore point's local time, location display name and sector size into
            /// subitems 1 to 3. With no point, the none and not-found text and an empty sector size
            /// are shown.
            /// </summary>
            public void UpdateRestorePointInfo()
            {
                if (irPoint != null)
                {
                    // A timestamp whose time of day is exactly midnight is shown as the none text.
                    string strTimestamp = irPoint.Image.Timestamp.TimeOfDay.Ticks == 0
                        ? Resources.StringTable.GetString("ITEM_TEXT_NONE")
                        : irPoint.Image.Timestamp.ToLocalTime().ToString();

                    this.SubItems[1].Text = strTimestamp;

                    // An empty display filename is shown as the not-found text.
                    string strLocation = irPoint.Location.DisplayFilename.Length > 0
                        ? VProUtils.GetLocationDisplayFilename(irPoint.Location)
                        : Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND");

                    this.SubItems[2].Text = strLocation;

                    VProObj.IImage7 iimage7;
                    iimage7 = irPoint.Image as VProObj.IImage7;
                    // An image that does not implement IImage7 shows an empty sector size.
                    this.SubItems[3].Text = iimage7 != null ? iimage7.LogicalSectorSize.ToString() : string.Empty;
                }
                else
                {
                    this.SubItems[1].Text = Resources.StringTable.GetString("ITEM_TEXT_NONE");
                    this.SubItems[2].Text = Resources.StringTable.GetString("ITEM_TEXT_NOTFOUND");
                    this.SubItems[3].Text = string.Empty;
                }
            }            

            public VProObj.IP2vVolumeInfo VolumeInfo
            {
                get
                {
                    return this.volumeInfo;
                }
            }

            /// <summary>
            /// Setting a new point updates the row text at once; UpdateVolumeWithLatestRP relies on
            /// this.
            /// </summary>
            public ImageRestorePoint ImageRestorePoint
            {
                get
                {
                    return this.irPoint;
                }
                set
                {
                    this.irPoint = value;
                    UpdateRestorePointInfo();
                }
            }
        }

        /// <summary>
        /// Signature of GenerateRestorePointItems, used by the Load handler to queue it with
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateImageItemsInvoker();
    }
}
