//-----------------------------------------------------------
// File name: WizPageModifiableSrdCDOptions.cs
//
//-----------------------------------------------------------
using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using UI.Forms;
using UI.Common;
using VPro.Resources;
using UI.Controls;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for WizPageModifiableSrdCDOptions.
    /// </summary>
    public class WizPageModifiableSrdCDOptions : RandomAccessOrWizardBasePage
    {
        /// <summary>Order of the icons in m_SmallImageList (LoadStrings adds CD/DVD first).</summary>
        private enum ImageResourceOrder { DvdCd, Usb }

        #region Construction
        /// <summary>
        /// Wizard page that collects where a custom recovery disk is written: a disk label, an
        /// optional removable DVD/USB drive picked from a list, and an optional ISO file path.
        /// Activate takes the owning wizard from WizParent, clears the wizard's
        /// WritableDeviceOptions and, while the list is empty, fills it from the wizard's
        /// WritableMedia. Next runs the validations and confirmation prompts in a fixed order and
        /// returns false at the first one that fails or is declined. Only when every check passes
        /// does it write the choices back into WritableDeviceOptions and apply the
        /// skip-customization checkbox to the later pages and the wizard's isEarlyExit flag. The
        /// checkbox and list handlers keep the related controls and the Next button in step between
        /// these calls.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// Default ISO path built in the constructor, shown at start and restored by the
        /// text-changed handler when the typed name is too long.
        /// </summary>
        private string m_sIsoPath;
        const UInt64 minimumSRDFreeSpace = 650; //Minimum space required 650 MB
        const string MEDIA_TYPE_USBHDD = "USB HDD";
        /// <summary>
        /// Compared with WritableMedia.FileSystem exactly as stored, so a drive that reports its
        /// file system in another spelling skips the 11-byte label check in Next.
        /// </summary>
        const string FILESYSTEM_FAT32 = "FAT 32";
        const string ISO_EXTENSION = ".iso";

        /// <summary>
        /// Set by FillExternalDevices when any drive is skipped as disqualified; Activate reads it
        /// to decide whether the "view disqualified drives" link is shown.
        /// </summary>
        private bool containsDisqualifiedDrives;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblDiskLabel;
        private System.Windows.Forms.TextBox m_tbDiskLabel;
        private System.Windows.Forms.GroupBox m_gbCreateRemovableDisk;
        private System.Windows.Forms.Label m_lblSelectRemovableDevice;
        private System.Windows.Forms.CheckBox m_cbCreateMedia;
        private System.Windows.Forms.GroupBox m_gbCreateIso;
        private System.Windows.Forms.CheckBox m_cbCreateIso;
        private System.Windows.Forms.Label m_lblIsoFileName;
        private UI.Controls.SymButton m_btnBrowseForDestination;
        private System.Windows.Forms.TextBox m_tbIsoFileName;
        private System.Windows.Forms.OpenFileDialog m_OpenFileDialog;
        private System.Windows.Forms.ImageList m_SmallImageList;
        private UI.Controls.SymListView m_lvRemovableDevices;
        private System.Windows.Forms.ColumnHeader colHeaderDrives;
        private System.Windows.Forms.ColumnHeader colHeaderMedia;
        private System.Windows.Forms.ColumnHeader colHeaderFileSystem;
        private System.Windows.Forms.ColumnHeader colHeaderPartition;
        private System.Windows.Forms.ColumnHeader colHeaderSize;
        private System.Windows.Forms.ColumnHeader colHeaderFreeSpace;
        private System.Windows.Forms.CheckBox earlyExitCheckBox;
        private System.Windows.Forms.LinkLabel m_llblViewDisqualifiedDrives;
        
        public WizPageModifiableSrdCDOptions()
        {
            // InitializeComponent must run first because LoadStrings writes into the controls and
            // image list it creates.
            InitializeComponent();
            LoadStrings();
            string userFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            m_sIsoPath = Path.Combine(userFolder, StringTable.GetString("UIM_LABEL_CUSTOM_SRD_ISO_NAME"));
            m_tbIsoFileName.Text = m_sIsoPath;

            // Leaves the list empty so the first Activate sees zero items and loads the drives.
            m_lvRemovableDevices.Items.Clear();
        }

        #endregion

        #region IWizardPage Members

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Load strings
        /// </summary>
        private void LoadStrings()
        {
            HeaderTitle         = StringTable.GetString("UIM_TITLE_MODIFIABLE_SRD_CD_BURNING_SETTINGS");
            HeaderDescription   = StringTable.GetString("LABEL_MODIFIABLE_SRD_CD_BURNING_SETTINGS_SUBTITLE");
            
            Label lblDiskLabel = this.m_lblDiskLabel;		
            lblDiskLabel.Text = StringTable.GetString("UIM_LABEL_DISK_LABEL");

            TextBox tbDiskLabel = this.m_tbDiskLabel;
            tbDiskLabel.Text  = StringTable.GetString("UIM_SRD_CD_LABEL");

            CheckBox cbBurnCd = this.m_cbCreateMedia;
            cbBurnCd.Text = StringTable.GetString("UIM_LABEL_SELECT_CREATE_CD_MEDIA");

            Label cdDeviceLabel = this.m_lblSelectRemovableDevice;
            cdDeviceLabel.Text = StringTable.GetString("UIM_LABEL_SELECT_REMOVABLE_DEVICE"); 

            CheckBox cbSaveAsIso = this.m_cbCreateIso;
            cbSaveAsIso.Text = StringTable.GetString("UIM_LABEL_SELECT_CREATE_ISO");

            Label saveFileAsLabel   = this.m_lblIsoFileName;
            saveFileAsLabel.Text    = StringTable.GetString("UIM_LABEL_ISO_FILE_NAME");

            m_btnBrowseForDestination.Text  = StringTable.GetString("BUTTON_BROWSE_O");

            this.earlyExitCheckBox.Text = StringTable.GetString("CHECKBOX_SKIP_SRD_CUSTOMIZATION");   

            this.colHeaderDrives.Text = StringTable.GetString("COL_VOLUME");
            this.colHeaderMedia.Text = StringTable.GetString("COL_MEDIA");
            this.colHeaderFileSystem.Text = StringTable.GetString("COL_FILE_SYSTEM");
            this.colHeaderPartition.Text = StringTable.GetString("COL_PARTITION");
            this.colHeaderSize.Text = StringTable.GetString("COL_DRIVE_SIZE");
            this.colHeaderFreeSpace.Text = StringTable.GetString("COL_FREE_SPACE");
            m_llblViewDisqualifiedDrives.Text = StringTable.GetString("UIM_LABEL_VIEW_DISQUALIFIED_DRIVES");

            // The add order must match ImageResourceOrder, because FillExternalDevices casts those
            // enum values to image indexes: CD/DVD becomes index 0 and USB index 1.
            m_SmallImageList.Images.Add(VPro.GaldaLia.Properties.Resources.CD_DVD_16);
			m_SmallImageList.Images.Add(VPro.GaldaLia.Properties.Resources.USB_16);
        }

        public override void Activate()
        {
            // Must be assigned before anything below, because checking the media checkbox in
            // EnableCdItems raises OnBurnCdOrSaveIsoCheckedChanged, which dereferences
            // parentWizard.
            this.parentWizard = (WizardModifiableSrd)WizParent;

               
                
                // When the source is already an .iso file and no drive is being written, the
                // skip-customization option is hidden; OnBurnCdOrSaveIsoCheckedChanged applies the
                // same rule when the checkboxes change.
                if (this.parentWizard.m_wizardSettings.SourceLocation.ToLower().EndsWith(ISO_EXTENSION) && this.m_cbCreateMedia.Checked == false)
                {
                    this.earlyExitCheckBox.Visible = false;
                }
                else
                {
                    this.earlyExitCheckBox.Visible = true;
                }

            // Every activation clears the previous output choices, so only a later successful Next
            // leaves values in WritableDeviceOptions.
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.Drive = null;
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.Label = null;
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsoName = null;
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToCd = false;
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToUSB = false;
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToIso = false;

            // The drive list is loaded only while it is empty, so coming back to this page keeps
            // the earlier list and selection.
            if (this.m_lvRemovableDevices.Items.Count <= 0)
            {                
                // The Back button stays disabled while the drive list is being loaded and is
                // enabled again below.
                EnablePage(false);
                List<WritableMedia> currentDrives = this.parentWizard.m_SreApiWrapper.WritableMedia;
                FillExternalDevices(currentDrives);


                if (containsDisqualifiedDrives == true)
                {
                    this.m_llblViewDisqualifiedDrives.Visible = true;
                }
                else
                {
                    this.m_llblViewDisqualifiedDrives.Visible = false;
                    // With no disqualified drives the link is hidden and the list view grows by
                    // the link's height to take over its space.
                    this.m_lvRemovableDevices.Height += m_llblViewDisqualifiedDrives.Height;
                }

                //Select the first item in the list only if there is a selectable item
                if (this.m_lvRemovableDevices.Items.Count > 0)
                {
                    this.m_lvRemovableDevices.Items[0].Selected = true;
                    this.m_lvRemovableDevices.Items[0].Focused  = true;
                    // EnableCdItems(true) also checks the media checkbox, so a drive is chosen by
                    // default whenever at least one qualified drive exists; with none, the media
                    // option is unchecked and disabled.
                    EnableCdItems(true);
                }
                else
                {
                    EnableCdItems(false);                    
                }

                // Next stays disabled until at least one output, drive or ISO, is chosen.
                EnableNextButton(this.m_cbCreateMedia.Checked || this.m_cbCreateIso.Checked);
                EnablePage(true);
            }
        }

        private void FillExternalDevices(List<WritableMedia> currentDrives)
        {
            // Empties the list first so the drives are never shown twice. A null list just leaves
            // the list view empty.
            this.m_lvRemovableDevices.Items.Clear();

            if (currentDrives != null)
            {
                foreach (var media in currentDrives)
                {
                    if (media.IsDisqualified == false)
                    {
                        // The columns follow the designer's header order: drive, media type, file
                        // system, partition, capacity and free space, with both sizes formatted
                        // through the SIZE_MB string.
                        ListViewItem driveSelectItem = new ListViewItem(media.DriveDetails);
                        driveSelectItem.SubItems.Add(media.MediaType);
                        driveSelectItem.SubItems.Add(media.FileSystem);
                        driveSelectItem.SubItems.Add(media.Partition);
                        driveSelectItem.SubItems.Add(StringTable.Format("SIZE_MB", media.Capacity.ToString()));
                        driveSelectItem.SubItems.Add(StringTable.Format("SIZE_MB", media.FreeSpace.ToString()));
                        // The WritableMedia object is kept in Tag; Next and
                        // isDestinationSpaceSufficient read the selected drive back from it.
                        driveSelectItem.Tag = media;
                        driveSelectItem.ToolTipText = string.Empty;
                        // Every category other than CD gets the USB icon.
                        driveSelectItem.ImageIndex = media.Category == DeviceCategory.CD ? (int)ImageResourceOrder.DvdCd : (int)ImageResourceOrder.Usb;
                        this.m_lvRemovableDevices.Items.Add(driveSelectItem);
                    }
                    else
                    {
                        containsDisqualifiedDrives = true;
                    }
                }
            }
        }

        private void EnableCdItems(bool enabled)
        {
            this.m_cbCreateMedia.Enabled = enabled;
            // Enabling also checks the box, and disabling unchecks it, so Activate sets both the
            // state and the default choice with one call.
            this.m_cbCreateMedia.Checked = enabled;
            this.m_lvRemovableDevices.Enabled = enabled;
            this.m_lblSelectRemovableDevice.Enabled = enabled;
        }



        /// <summary>
        /// Returns -1 for a null or empty path; otherwise it returns the file length in bytes, and
        /// FileInfo.Length throws if the file does not exist.
        /// </summary>
        private long GetISOFileSize(string ISOFullPath)
        {
            if (string.IsNullOrEmpty(ISOFullPath))
            {
                return -1;
            }

            FileInfo fileInfo = new FileInfo(ISOFullPath);
            return fileInfo.Length;
        }


        /// <summary>
        /// Adds up the byte lengths of all files under the folder, subfolders included, and returns
        /// -1 for a null or empty path.
        /// </summary>
        private long GetDirectorySize(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return -1;
            }

            long size = 0;
            string[] files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
            foreach (string file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                size += fileInfo.Length;
            }

            return size;
        }

        /// <summary>
        /// Determine the next page
        /// </summary>
        /// <returns>Return codes and messages</returns>
        public override bool Next()
        {
            // The label is required whether the output is a drive, an ISO or both; a name of only
            // spaces counts as empty.
            if (string.IsNullOrEmpty(this.m_tbDiskLabel.Text.Trim()))
            {
                this.m_tbDiskLabel.Focus();
                AlertDialog.Show(StringTable.GetString("ERR_NAME_REQUIRED"));
                return false;
            }

            if (!m_cbCreateMedia.Checked && !m_cbCreateIso.Checked)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_CD_OR_ISO"),
                                 ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The drive checks come first, in this order: a drive is selected, the FAT32 label
            // length, free space, then source and destination on the same drive.
            if (this.m_cbCreateMedia.Checked)
            {
                if (this.m_lvRemovableDevices.SelectedIndices.Count == 0)
                {
                    AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_CD_DRIVE"),
                                     ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // itemCount cannot be zero here, because an empty selection already returned false
                // above.
                int itemCount = this.m_lvRemovableDevices.SelectedItems.Count;
                if (itemCount > 0)
                {
                    WritableMedia media = this.m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;
                    if (media.Category == DeviceCategory.USB)
                    {
                        // The label length is counted in bytes of the system default ANSI code
                        // page, not in characters, because a FAT32 volume label holds at most 11
                        // bytes.
                        int byteCount = Encoding.Default.GetByteCount(this.m_tbDiskLabel.Text);
                        if (media.FileSystem == FILESYSTEM_FAT32 && byteCount > 11)
                        {
                            if (DialogResult.Yes == AlertDialog.Show(this, StringTable.GetString("UIM_WARNING_SRD_DISK_LABEL_FAT32_EXCEEDED"),
                                                                     ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                // Accepting the prompt shortens the label in place, so the new
                                // text is what gets stored in WritableDeviceOptions.Label further
                                // down.
                                this.m_tbDiskLabel.Text = TruncateString(this.m_tbDiskLabel.Text, 11);                              
                            }
                            else
                            {
                                this.m_tbDiskLabel.Focus();
                                return false;
                            }
                       
                        }                        
                    }


                    //Check the space requirement for the SRD to be built
                    if (isDestinationSpaceSufficient() == false)
                    {
                        AlertDialog.Show(this, StringTable.GetString("UIM_ERROR_SRD_INSUFFICIENT_SPACE_DESTINATION"),
                                         ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (media.Category == DeviceCategory.USB)
                    {
                        // isSource marks a USB target on the same drive as the source folder;
                        // isHDD marks a target whose media type is the USB HDD string. Together
                        // they choose one of three warnings.
                        bool isSource = false, isHDD = false;
                        //Target and source check now
                        string sourceDrive = this.parentWizard.m_wizardSettings.SourceLocation.ToLower();

                        // An .iso source is never treated as sharing the target drive; only a
                        // folder source is reduced to its drive.
                        if (!sourceDrive.ToLower().EndsWith(ISO_EXTENSION))
                        {
                            // GetDirectoryRoot gives, for example, "c:\" for "c:\src\data", and
                            // the trailing backslash is then cut to "c:". This is the form
                            // compared with media.Drive, lowercased.
                            sourceDrive = Directory.GetDirectoryRoot(sourceDrive);
                            if (sourceDrive.EndsWith("\\"))
                            {
                                sourceDrive = sourceDrive.Substring(0, sourceDrive.Length - 1);
                            }

                            if (media.Drive.ToLower() == sourceDrive)
                            {
                                isSource = true;
                            }
                        }

                        if (media.MediaType == MEDIA_TYPE_USBHDD)
                        {
                            isHDD = true;
                        }

                        if (isSource && isHDD)
                        {
                            string warning = string.Format("{0}{1}{2}{3}", StringTable.GetString("UIM_WARNING_SAME_USB_SOURCE_DESTINATION"),
                                            Environment.NewLine, Environment.NewLine, StringTable.GetString("UIM_MSG_USB_BOOT_ACTIVE"));
                            
                            // Same drive and USB HDD: one message shows both the same-drive
                            // warning and the active-boot note, and answering No cancels Next.
                            if (DialogResult.No == AlertDialog.Show(this, warning,
                                             ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                        }
                        else if (isSource)
                        {
                            string warning = string.Format("{0}{1}{2}{3}", StringTable.GetString("UIM_WARNING_SAME_USB_SOURCE_DESTINATION"),
                                Environment.NewLine, Environment.NewLine, StringTable.GetString("UIM_WANT_TO_PROCEED"));

                            if (DialogResult.No == AlertDialog.Show(this, warning, ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                        }
                        else if (isHDD && isVolumeActiveMessageRequired == true)
                        {
                            if (DialogResult.No == AlertDialog.Show(this, StringTable.GetString("UIM_MSG_USB_BOOT_ACTIVE"),
                                     ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                            {
                                return false;
                            }
                            isVolumeActiveMessageRequired = false;
                        }

                    }
                    

                }

            }
             
            

            // The ISO checks below apply only when the ISO checkbox is ticked; fileName is trimmed
            // once here and reused when the settings are saved.
            var fileName = this.m_tbIsoFileName.Text.Trim();
            if (m_cbCreateIso.Checked && string.IsNullOrEmpty(fileName))
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"),
                                 ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Writing the ISO over the source image is refused. This compares the typed text,
            // before it is resolved to a full path, against the source location, ignoring case.
            if (m_cbCreateIso.Checked && fileName.ToLower() == this.parentWizard.m_wizardSettings.SourceLocation.ToLower())
            {                
               AlertDialog.Show(this, StringTable.GetString("UIM_WARNING_SAME_ISO_SOURCE_DESTINATION"),
                                 ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
               return false;
            }

            // Path and folder calls in this block can throw for malformed names, and the catch at
            // the end turns any such exception into an invalid-file message.
            try
            {
                if (m_cbCreateIso.Checked)
                {
                    // A relative name is resolved against the process's current directory.
                    fileName = Path.GetFullPath(fileName);

                    string path = Path.GetDirectoryName(fileName);
                    //for support of UNC path, when user enters path only server name or server name with share name, show error message box
                    if (fileName.StartsWith(@"\\") && string.IsNullOrEmpty(path))
                    {
                        AlertDialog.Show(StringTable.Format("ERR_INVALID_PATH", fileName), ParentForm.Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //for support of UNC path, reduce the path to server and share, and connect to it if it is not reachable
                    if (fileName.StartsWith(@"\\"))
                    {

                        // Cuts the folder down to the share root. For "\\srv\share\dir", the first
                        // search from index 2 finds the backslash at 5 and the next finds it at
                        // 11, leaving "\\srv\share". If there is no backslash after the share, the
                        // folder stays as it is.
                        int pos = path.IndexOf("\\", 2);
                        if (pos != -1)
                        {
                            pos = path.IndexOf("\\", pos + 1);

                            if (pos != -1)
                            {
                                path = path.Substring(0, pos);
                            }
                        }

                        try
                        {
                            // The listing only tests whether the share is reachable. On failure,
                            // ConnectToServer is asked to connect, the test is tried once more,
                            // and a second failure returns false with no message from this method.
                            Directory.GetDirectories(path);
                        }
                        catch
                        {
                            VProUtils.ConnectToServer(this.ParentForm.Handle, path);

                            try
                            {
                                Directory.GetDirectories(path);
                            }
                            catch
                            {
                                return false;
                            }
                        }
                    }

                    // IsValidSyntaxForFilePath rejects names ending in a separator and characters
                    // or lengths the path APIs refuse.
                    if (!IsValidSyntaxForFilePath(fileName))
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", fileName), ParentForm.Text,
                                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (!ProtectorUtils.AreFilenameCharactersValid(Path.GetFileName(fileName), ParentForm.Text))
                    {
                        return false;
                    }

                    // A name that points to an existing folder is refused, so the ISO can only be
                    // written as a file.
                    if (Directory.Exists(fileName))
                    {
                        AlertDialog.Show(StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", fileName), ParentForm.Text,
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    } 

                    // A missing parent folder is created only if the user agrees; declining or
                    // failing to create it cancels Next.
                    if (!Directory.Exists(path))
                    {
                        if (DialogResult.Yes == AlertDialog.Show(base.ParentForm, StringTable.Format("UIM_QUES_CREATE_FOLDER", path),
                                                                 ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            try
                            {
                                Directory.CreateDirectory(path);
                            }
                            catch (Exception cex)
                            {
                                new Result("ERR_CREATING_FOLDER");
                                AlertDialog.ShowError(ParentForm.Text, StringTable.Format("ERR_ESX_CREATE_FOLDER_FAILURE",
                                                                                    path, VProUtils.GetDirectoryName(path)), cex);
                                this.m_tbIsoFileName.Focus();
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // An existing ISO is overwritten only after an explicit Yes; closing the
                    // prompt any other way also cancels.
                    if (File.Exists(fileName))
                    {

                        if (DialogResult.Yes != AlertDialog.Show(this, StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", fileName),
                                         ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.ShowError(ParentForm.Text, StringTable.Format("UIM_ERR_MUST_ENTER_VALID_FILE", fileName), ex);
                return false;
            }

            if (this.m_cbCreateMedia.Checked)
            {
                // SelectedItems[0] is present because the media branch above returned false when
                // nothing was selected.
                WritableMedia media = this.m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;
                this.parentWizard.m_wizardSettings.WritableDeviceOptions.Drive = media.Drive;
                this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToCd = (media.Category == DeviceCategory.CD);
                this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToUSB = (media.Category == DeviceCategory.USB);
            }
            
            // The label is stored whatever the output type, while IsoName stays null, as Activate
            // left it, unless an ISO is requested.
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.Label = this.m_tbDiskLabel.Text;
            if (m_cbCreateIso.Checked)
            {
                this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsoName = fileName;
            }
    
            this.parentWizard.m_wizardSettings.WritableDeviceOptions.IsWritingToIso = m_cbCreateIso.Checked;


            // handle skip customizations
            foreach(RandomAccessOrWizardBasePage page in this.parentWizard.WizardPages)
            {
                if (page is WizPageModifiableSrdSelectDrivers 
                 || page is WizPageModifiableSrdNetworkOptions
                 || page is WizPageModifiableSrdStartupOptions
                 || page is WizPageModifiableSrdGetLicense)
                {
                    page.ShowPage = !earlyExitCheckBox.Checked;
                }
            }

            this.parentWizard.isEarlyExit = earlyExitCheckBox.Checked;

            return true;
        }

        private string TruncateString(string s, int trimLength)
        {	
            // Takes a prefix of at most trimLength characters and drops one character at a time
            // until its byte count fits. For example, with 8 characters of 2 bytes each and a
            // limit of 11, it tries 8 (16 bytes), 7 (14), 6 (12) and stops at 5 (10 bytes).
            int byteCount = 0;
            byteCount = Encoding.Default.GetByteCount(s);
            int tL = s.Length < trimLength ? s.Length : trimLength;     
          
                do
                {
                    s = s.Substring(0, tL);
                    tL--;

                    byteCount = Encoding.Default.GetByteCount(s);

                }while(byteCount > trimLength);
            
            

            return s;

        }

        /// <summary>
        /// Returns false only for a USB target whose free space, in MB, is at most the requirement;
        /// CD/DVD targets always pass. For example, 650 MB free against the 650 MB minimum fails
        /// because the test is &lt;=.
        /// </summary>
        private bool isDestinationSpaceSufficient()
        {
            WritableMedia media = this.m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;
            
            UInt64 ifreeSpace = minimumSRDFreeSpace;//650; 

            // For an .iso source the requirement becomes the image size converted to MB with
            // UIMainUtils.MB_SIZE, in place of the fixed minimum.
            if (this.parentWizard.m_wizardSettings.SourceLocation.ToLower().EndsWith(ISO_EXTENSION))
            {
                 ifreeSpace = (UInt64)GetISOFileSize(this.parentWizard.m_wizardSettings.SourceLocation);
                 ifreeSpace = (UInt64)((decimal)ifreeSpace / UIMainUtils.MB_SIZE);
            }
                
            if (media.Category == DeviceCategory.USB)
            {             
                if (media.FreeSpace <= ifreeSpace)
                {
                    return false;
                }

                return true;
            }               
                return true;                
        }

        /// <summary>
        /// Returns false when the name has no file part or when GetFullPath throws
        /// ArgumentException or PathTooLongException; any other exception reaches the caller, and
        /// in Next that is the catch around the ISO checks.
        /// </summary>
        private static bool IsValidSyntaxForFilePath(string filePath)
        {
            try
            {
                if (Path.GetFileName(filePath).Length == 0)
                {
                    return false;
                }

                Path.GetFullPath(filePath);
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (PathTooLongException)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Only the Back button is switched here. Before the first Activate, parentWizard is null,
        /// so the buttons are not refreshed.
        /// </summary>
        private void EnablePage(bool bEnabled)
        {
            this.EnableButtonBack = bEnabled;
            if (this.parentWizard != null)
            {
                this.parentWizard.UpdatePageButtons();
            }
        }

        /// <summary>
        /// Sets the Next button state and refreshes the wizard's buttons once parentWizard is
        /// known.
        /// </summary>
        private void EnableNextButton(bool bEnabled)
        {
            this.EnableButtonNext = bEnabled;
            if (this.parentWizard != null)
            {
                this.parentWizard.UpdatePageButtons();
            }
        }

        /// <summary>
        /// Dispose of any remaining resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {           
            if (disposing)
            {
                if (components != null)
                {                 
                    components.Dispose();
                }
            }

            base.Dispose (disposing);
        }

        private void m_btnBrowseForDestination_Click(object sender, System.EventArgs e)
        {
            try
            {
                // AutoUpgradeEnabled is looked up by reflection and set to false only when the
                // running framework has that property.
                PropertyInfo pi = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
                if (pi != null)
                {
                    pi.SetValue(m_OpenFileDialog, false, null);
                }

                if (!string.IsNullOrEmpty(m_tbIsoFileName.Text.Trim()))
                {                 
                     // The trimmed text box content, which may be a full file path, becomes the
                     // dialog's starting location.
                     m_OpenFileDialog.InitialDirectory = m_tbIsoFileName.Text.Trim();

                }
                // CheckFileExists is false in the designer, so a new, not yet existing ISO name
                // can be picked.
                if (this.m_OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.m_tbIsoFileName.Text = m_OpenFileDialog.FileName;
                }
            }
            catch(NotSupportedException)   
            {                        
               AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_ENTER_VALID_FILE"),
                                ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
        }

        /// <summary>
        /// Shared handler for both output checkboxes. It enables the ISO path controls and the
        /// drive list, and sets Next to whether at least one output is checked.
        /// </summary>
        private void OnBurnCdOrSaveIsoCheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.m_tbIsoFileName.Enabled = this.m_cbCreateIso.Checked;
                this.m_btnBrowseForDestination.Enabled = this.m_cbCreateIso.Checked;
                this.m_lvRemovableDevices.Enabled = this.m_cbCreateMedia.Checked;
                EnableNextButton(this.m_cbCreateMedia.Checked || this.m_cbCreateIso.Checked);

                // With an .iso source, the skip option appears only while a drive is being
                // written. Hiding it also unchecks it, so a hidden box can never hide pages in
                // Next.
                if (this.parentWizard.m_wizardSettings.SourceLocation.ToLower().EndsWith(ISO_EXTENSION))
                {
                    if (this.m_cbCreateMedia.Checked)
                    {
                        this.earlyExitCheckBox.Visible = true;
                    }
                    else
                    {
                        this.earlyExitCheckBox.Visible = false;
                        this.earlyExitCheckBox.Checked = false;

                    }
                }
                else
                {
                    this.earlyExitCheckBox.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception here, for example before parentWizard is set, is shown as its full
                // text rather than rethrown.
                AlertDialog.Show(ex.ToString());              
            }
        }

        private void OnTextboxIsoFileName_Changed(object sender, System.EventArgs e)
        {
            // A length of 260 characters or more triggers the error, and the text goes back to the
            // default path from the constructor.
            if (this.m_tbIsoFileName.Text.Length >= m_iIsoFileNameMaxLength)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_INVALID_ISO_FILE_NAME_LENGTH"),
                                    ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.m_tbIsoFileName.Text = m_sIsoPath;     

            }
        }

        /// <summary>
        /// Upper bound on the ISO path text length checked in OnTextboxIsoFileName_Changed.
        /// </summary>
        private int m_iIsoFileNameMaxLength = 260;

        /// <summary>
        /// True while the stand-alone active-boot warning for a USB HDD still has to be shown in
        /// Next.
        /// </summary>
        private bool isVolumeActiveMessageRequired = true;
        #endregion

        private void m_lvRemovableDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection allows the active-boot warning to show again and disables
            // Next unless an ISO is requested. Any selection turns Next back on.
            if (this.m_lvRemovableDevices.SelectedIndices.Count < 1)
            {
                isVolumeActiveMessageRequired = true;
                if (!m_cbCreateIso.Checked)
                {
                    EnableNextButton(false);
                    return;
                }
            }
            else
            {
                EnableNextButton(true);
            }
        }

        private void m_llblViewDisqualifiedDrives_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog receives the wizard's whole WritableMedia list, not just the disqualified
            // entries that FillExternalDevices left out of the list view.
            DlgCustomSrdDisqualifiedDrives disqualified = new DlgCustomSrdDisqualifiedDrives(parentWizard.m_SreApiWrapper.WritableMedia);
            disqualified.ShowDialog(this);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdCDOptions));
            this.m_lblDiskLabel = new System.Windows.Forms.Label();
            this.m_tbDiskLabel = new System.Windows.Forms.TextBox();
            this.m_gbCreateRemovableDisk = new System.Windows.Forms.GroupBox();
            this.m_llblViewDisqualifiedDrives = new System.Windows.Forms.LinkLabel();
            this.m_lvRemovableDevices = new UI.Controls.SymListView();
            this.colHeaderDrives = new System.Windows.Forms.ColumnHeader();
            this.colHeaderMedia = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFileSystem = new System.Windows.Forms.ColumnHeader();
            this.colHeaderPartition = new System.Windows.Forms.ColumnHeader();
            this.colHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.m_SmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_lblSelectRemovableDevice = new System.Windows.Forms.Label();
            this.m_cbCreateMedia = new System.Windows.Forms.CheckBox();
            this.m_gbCreateIso = new System.Windows.Forms.GroupBox();
            this.m_btnBrowseForDestination = new UI.Controls.SymButton();
            this.m_tbIsoFileName = new System.Windows.Forms.TextBox();
            this.m_lblIsoFileName = new System.Windows.Forms.Label();
            this.m_cbCreateIso = new System.Windows.Forms.CheckBox();
            this.m_OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.earlyExitCheckBox = new System.Windows.Forms.CheckBox();
            this.m_gbCreateRemovableDisk.SuspendLayout();
            this.m_gbCreateIso.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblDiskLabel
            // 
            this.m_lblDiskLabel.AutoSize = true;
            this.m_lblDiskLabel.Location = new System.Drawing.Point(26, 15);
            this.m_lblDiskLabel.Name = "m_lblDiskLabel";
            this.m_lblDiskLabel.Size = new System.Drawing.Size(60, 13);
            this.m_lblDiskLabel.TabIndex = 0;
            this.m_lblDiskLabel.Text = "*&Disk label:";
            // 
            // m_tbDiskLabel
            // 
            this.m_tbDiskLabel.Location = new System.Drawing.Point(26, 31);
            this.m_tbDiskLabel.MaxLength = 32;
            this.m_tbDiskLabel.Name = "m_tbDiskLabel";
            this.m_tbDiskLabel.Size = new System.Drawing.Size(237, 20);
            this.m_tbDiskLabel.TabIndex = 1;
            this.m_tbDiskLabel.Text = "*Custom SSRD";
            // 
            // m_gbCreateRemovableDisk
            // 
            this.m_gbCreateRemovableDisk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_llblViewDisqualifiedDrives);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_lvRemovableDevices);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_lblSelectRemovableDevice);
            this.m_gbCreateRemovableDisk.Controls.Add(this.m_cbCreateMedia);
            this.m_gbCreateRemovableDisk.Location = new System.Drawing.Point(26, 57);
            this.m_gbCreateRemovableDisk.Name = "m_gbCreateRemovableDisk";
            this.m_gbCreateRemovableDisk.Size = new System.Drawing.Size(667, 185);
            this.m_gbCreateRemovableDisk.TabIndex = 2;
            this.m_gbCreateRemovableDisk.TabStop = false;
            this.m_gbCreateRemovableDisk.Text = "DVD/USB";
            // 
            // m_llblViewDisqualifiedDrives
            // 
            this.m_llblViewDisqualifiedDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llblViewDisqualifiedDrives.Location = new System.Drawing.Point(145, 165);
            this.m_llblViewDisqualifiedDrives.Name = "m_llblViewDisqualifiedDrives";
            this.m_llblViewDisqualifiedDrives.Size = new System.Drawing.Size(495, 17);
            this.m_llblViewDisqualifiedDrives.TabIndex = 3;
            this.m_llblViewDisqualifiedDrives.TabStop = true;
            this.m_llblViewDisqualifiedDrives.Text = "*View disqualified Drives";
            this.m_llblViewDisqualifiedDrives.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.m_llblViewDisqualifiedDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llblViewDisqualifiedDrives_LinkClicked);
            // 
            // m_lvRemovableDevices
            // 
            this.m_lvRemovableDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvRemovableDevices.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.AscendingSortImage")));
            this.m_lvRemovableDevices.AutoArrange = false;
            this.m_lvRemovableDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderDrives,
            this.colHeaderMedia,
            this.colHeaderFileSystem,
            this.colHeaderPartition,
            this.colHeaderSize,
            this.colHeaderFreeSpace});
            this.m_lvRemovableDevices.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_lvRemovableDevices.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.DescendingSortImage")));
            this.m_lvRemovableDevices.FullRowSelect = true;
            this.m_lvRemovableDevices.HideSelection = false;
            this.m_lvRemovableDevices.Location = new System.Drawing.Point(29, 66);
            this.m_lvRemovableDevices.MultiSelect = false;
            this.m_lvRemovableDevices.Name = "m_lvRemovableDevices";
            this.m_lvRemovableDevices.OwnerDraw = true;
            this.m_lvRemovableDevices.ShowGroups = false;
            this.m_lvRemovableDevices.ShowItemToolTips = true;
            this.m_lvRemovableDevices.Size = new System.Drawing.Size(611, 91);
            this.m_lvRemovableDevices.SmallImageList = this.m_SmallImageList;
            this.m_lvRemovableDevices.SortColumn = 0;
            this.m_lvRemovableDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvRemovableDevices.TabIndex = 2;
            this.m_lvRemovableDevices.UseCompatibleStateImageBehavior = false;
            this.m_lvRemovableDevices.View = System.Windows.Forms.View.Details;
            this.m_lvRemovableDevices.SelectedIndexChanged += new System.EventHandler(this.m_lvRemovableDevices_SelectedIndexChanged);
            // 
            // colHeaderDrives
            // 
            this.colHeaderDrives.Text = "COL_DRIVES";
            this.colHeaderDrives.Width = 138;
            // 
            // colHeaderMedia
            // 
            this.colHeaderMedia.Text = "COL_MEDIA";
            this.colHeaderMedia.Width = 81;
            // 
            // colHeaderFileSystem
            // 
            this.colHeaderFileSystem.Text = "COL_FILE_SYSTEM";
            this.colHeaderFileSystem.Width = 68;
            // 
            // colHeaderPartition
            // 
            this.colHeaderPartition.Text = "COL_PARTITION";
            this.colHeaderPartition.Width = 74;
            // 
            // colHeaderSize
            // 
            this.colHeaderSize.Text = "COL_DRIVE_SIZE";
            this.colHeaderSize.Width = 69;
            // 
            // colHeaderFreeSpace
            // 
            this.colHeaderFreeSpace.Text = "COL_USED_SPACE";
            this.colHeaderFreeSpace.Width = 71;
            // 
            // m_SmallImageList
            // 
            this.m_SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_SmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_lblSelectRemovableDevice
            // 
            this.m_lblSelectRemovableDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSelectRemovableDevice.AutoSize = true;
            this.m_lblSelectRemovableDevice.Location = new System.Drawing.Point(26, 50);
            this.m_lblSelectRemovableDevice.Name = "m_lblSelectRemovableDevice";
            this.m_lblSelectRemovableDevice.Size = new System.Drawing.Size(79, 13);
            this.m_lblSelectRemovableDevice.TabIndex = 1;
            this.m_lblSelectRemovableDevice.Text = "*Select a dr&ive:";
            // 
            // m_cbCreateMedia
            // 
            this.m_cbCreateMedia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbCreateMedia.Location = new System.Drawing.Point(6, 17);
            this.m_cbCreateMedia.Name = "m_cbCreateMedia";
            this.m_cbCreateMedia.Size = new System.Drawing.Size(634, 24);
            this.m_cbCreateMedia.TabIndex = 0;
            this.m_cbCreateMedia.Text = "*Create Jalnelor System &Recovery Disk on DVD/USB";
            this.m_cbCreateMedia.UseVisualStyleBackColor = true;
            this.m_cbCreateMedia.CheckedChanged += new System.EventHandler(this.OnBurnCdOrSaveIsoCheckedChanged);
            // 
            // m_gbCreateIso
            // 
            this.m_gbCreateIso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbCreateIso.Controls.Add(this.m_btnBrowseForDestination);
            this.m_gbCreateIso.Controls.Add(this.m_tbIsoFileName);
            this.m_gbCreateIso.Controls.Add(this.m_lblIsoFileName);
            this.m_gbCreateIso.Controls.Add(this.m_cbCreateIso);
            this.m_gbCreateIso.Location = new System.Drawing.Point(26, 252);
            this.m_gbCreateIso.Name = "m_gbCreateIso";
            this.m_gbCreateIso.Size = new System.Drawing.Size(667, 100);
            this.m_gbCreateIso.TabIndex = 3;
            this.m_gbCreateIso.TabStop = false;
            this.m_gbCreateIso.Text = "ISO";
            // 
            // m_btnBrowseForDestination
            // 
            this.m_btnBrowseForDestination.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseForDestination.Enabled = false;
            this.m_btnBrowseForDestination.Location = new System.Drawing.Point(565, 67);
            this.m_btnBrowseForDestination.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseForDestination.Name = "m_btnBrowseForDestination";
            this.m_btnBrowseForDestination.Size = new System.Drawing.Size(75, 23);
            this.m_btnBrowseForDestination.TabIndex = 3;
            this.m_btnBrowseForDestination.Text = "*Browse...";
            this.m_btnBrowseForDestination.UseVisualStyleBackColor = true;
            this.m_btnBrowseForDestination.Click += new System.EventHandler(this.m_btnBrowseForDestination_Click);
            // 
            // m_tbIsoFileName
            // 
            this.m_tbIsoFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbIsoFileName.Enabled = false;
            this.m_tbIsoFileName.Location = new System.Drawing.Point(29, 70);
            this.m_tbIsoFileName.Name = "m_tbIsoFileName";
            this.m_tbIsoFileName.Size = new System.Drawing.Size(530, 20);
            this.m_tbIsoFileName.TabIndex = 2;
            this.m_tbIsoFileName.Text = "*JalnelorSrd.iso";
            this.m_tbIsoFileName.TextChanged += new System.EventHandler(this.OnTextboxIsoFileName_Changed);
            // 
            // m_lblIsoFileName
            // 
            this.m_lblIsoFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblIsoFileName.AutoSize = true;
            this.m_lblIsoFileName.Location = new System.Drawing.Point(26, 54);
            this.m_lblIsoFileName.Name = "m_lblIsoFileName";
            this.m_lblIsoFileName.Size = new System.Drawing.Size(77, 13);
            this.m_lblIsoFileName.TabIndex = 1;
            this.m_lblIsoFileName.Text = "*ISO file n&ame:";
            // 
            // m_cbCreateIso
            // 
            this.m_cbCreateIso.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbCreateIso.Location = new System.Drawing.Point(6, 19);
            this.m_cbCreateIso.Name = "m_cbCreateIso";
            this.m_cbCreateIso.Size = new System.Drawing.Size(654, 24);
            this.m_cbCreateIso.TabIndex = 0;
            this.m_cbCreateIso.Text = "*&Save a copy of the custom Jalnelor System Recovery Disk (ISO file)";
            this.m_cbCreateIso.UseVisualStyleBackColor = true;
            this.m_cbCreateIso.CheckedChanged += new System.EventHandler(this.OnBurnCdOrSaveIsoCheckedChanged);
            // 
            // m_OpenFileDialog
            // 
            this.m_OpenFileDialog.CheckFileExists = false;
            this.m_OpenFileDialog.FileName = "JalnelorSrd.iso";
            this.m_OpenFileDialog.Filter = "ISO file (*.iso)|*.iso|All files (*.*)|*.*";
            this.m_OpenFileDialog.InitialDirectory = ".";
            this.m_OpenFileDialog.RestoreDirectory = true;
            // 
            // earlyExitCheckBox
            // 
            this.earlyExitCheckBox.AutoSize = true;
            this.earlyExitCheckBox.Location = new System.Drawing.Point(26, 365);
            this.earlyExitCheckBox.Name = "earlyExitCheckBox";
            this.earlyExitCheckBox.Size = new System.Drawing.Size(284, 17);
            this.earlyExitCheckBox.TabIndex = 4;
            this.earlyExitCheckBox.Text = "*S&kip Jalnelor System Recovery Disk Customizations";
            this.earlyExitCheckBox.UseVisualStyleBackColor = true;
            this.earlyExitCheckBox.Visible = false;
            // 
            // WizPageModifiableSrdCDOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.earlyExitCheckBox);
            this.Controls.Add(this.m_gbCreateIso);
            this.Controls.Add(this.m_gbCreateRemovableDisk);
            this.Controls.Add(this.m_tbDiskLabel);
            this.Controls.Add(this.m_lblDiskLabel);
            this.Name = "WizPageModifiableSrdCDOptions";
            this.Size = new System.Drawing.Size(722, 385);
            this.m_gbCreateRemovableDisk.ResumeLayout(false);
            this.m_gbCreateRemovableDisk.PerformLayout();
            this.m_gbCreateIso.ResumeLayout(false);
            this.m_gbCreateIso.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
