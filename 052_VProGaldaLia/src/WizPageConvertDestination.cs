/*
 * Drives the conversion wizard page where the user picks where the virtual disks go and what each
 * disk file is called, and writes those choices into the wizard's current job object. Activate
 * switches the page between a server layout (m_bIsEsx), with host, credentials and import path,
 * and a folder layout, then refills the destination combo box and rebuilds the disk list through
 * the one-disk-per-volume handler. That handler rebuilds the job's Disks array, and
 * InitDiskListViewCtrl mirrors it into DiskListViewItem rows whose names are written back into
 * each disk's location. Next validates the entries, size limits and existing files, then decides
 * which option pages follow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UI.Forms;
using UI.Wizards;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using VProAuto;
using VProObj;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;

using System.Management;
using System.Runtime.InteropServices;
using System.Drawing;
using VPro.GaldaLia.ESX;
using System.Net;
using System.Security;
using System.Linq;
using VProEsxConnection;
using Security;
using VPro.GaldaLia;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for WizPageConvertDestination.
    /// </summary>
    public class WizPageConvertDestination : UI.Wizards.ClassicWizardPage
    {
        #region Private data

        /// <summary>
        /// Agent connection used for location parsing, volume lookups, saved jobs, backup
        /// destinations and agent version checks; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly VProConnection m_Connection;
        /// <summary>
        /// Passed by reference to ProtectorUtils.ValidateLocation in Next, and selects the
        /// create-folder context for the next validation; Activate resets it to false every time
        /// the page is shown.
        /// </summary>
        private bool m_bCreateFolder = false;
        /// <summary>
        /// Stays false until the first Activate. checkBoxOneDiskPerVolume_CheckedChanged returns at
        /// once while it is false, so Checked changes made by the designer or by the first Activate
        /// pass do not rebuild the job's disks.
        /// </summary>
        private bool m_bIsInitialized;

        /// <summary>
        /// Describes the structure of the DiskListView items 
        /// </summary>
        private class DiskListViewItem : ListViewItem
        {
            /// <summary>
            /// One row of m_lvDestFiles per virtual disk: the row text is the disk file name, and
            /// the sub-item added by the DiskInfo setter lists the included volumes. SystemInfo
            /// must be assigned before DiskInfo, because the setter reads it for the computer name
            /// and the file extension.
            /// </summary>
            private VProObj.IP2vDiskInfo _diskInfo;
            private VProObj.IP2vSystemInfo systemInfo;


            /// <summary>
            /// The DiskInfo object associated with this item.  If set, this
            /// function also sets the Text property of the item, and sets
            /// the correct Volume list as well.
            /// </summary>
            public VProObj.IP2vDiskInfo DiskInfo
            {
                get { return _diskInfo; }
                // Rebuilds the row from the disk. One pass over the volumes gathers the included
                // ones into the volume column text and a file-name stem, then the row text is
                // picked from the view mode and the location's FileSpec. Throws when no volume is
                // included; InitDiskListViewCtrl relies on that throw to leave such disks out of
                // the list.
                set
                {
                    if (value == null)
                        throw new ArgumentException("DiskInfo cannot be set to null!");

                    // Sub-item for the second column of the list; it is filled and appended only
                    // after the volume loop has run.
                    ListViewSubItem volumeSubItem = new ListViewSubItem();

                    _diskInfo = value;
                    // The explicit cast expects every disk location to be a FolderLocation; a
                    // location of another type makes the cast throw InvalidCastException before
                    // anything is changed on the row.
                    FolderLocation loc = (FolderLocation)_diskInfo.Location;

                    object[] volumes = _diskInfo.Volumes as object[];
                    StringBuilder volumeLetters = new StringBuilder();
                    // Starts as null and grows by one name per included volume, joined with
                    // underscores; it stays null only when no volume is included, a case the check
                    // after the loop turns into an exception before fileName is read.
                    string fileName = null;
                    bool bHasHiddenVolume = false;
                    bool bSelectedVolume = false;
                    if (volumes != null)
                    {
                        // Cycle through the volumes 
                        foreach (VProObj.IP2vVolumeInfo volume in volumes)
                        {
                             // Stays empty for volumes with a real drive letter, so the drive
                             // letter itself goes into the file name; only volumes reported with
                             // the wildcard letter set it.
                             string strDriveName = string.Empty;
                           // Dynamic disk enhancement - For displaying correct drive names
                            String strWildCardDriveName = "*:\\";

                            // to only include the included volumes in the list and virtual disk name
                            if (volume.IncludeInVirtualDisk)
                            {
                                // add a comma if we've already added a volume.
                                if (volumeLetters.Length > 0)
                                    volumeLetters.Append(", ");

                                // If it's a G partition, DriveLabel's return Value Should be used instead of volume.Driveletter
                                if (string.IsNullOrEmpty(volume.Label) && volume.DriveLetter == strWildCardDriveName)
                                {
                                    // A wildcard volume without a label gets the localized
                                    // hidden-drive name, because the wildcard letter is made only
                                    // of characters that the invalid-character pass below strips,
                                    // and would add nothing to the name.
                                    strDriveName = Resources.StringTable.GetString("MSG_DRIVE_NAME_HIDDEN");
                                }
                                else if (volume.DriveLetter == strWildCardDriveName)
                                {
                                    // A labelled wildcard volume puts its label into the file
                                    // name, while the volume column still shows the wildcard drive
                                    // letter.
                                    strDriveName = volume.Label;
                                }

                                // Dynamic disk enhancement - For displaying correct drive names

                                volumeLetters.Append("(" + volume.DriveLetter + ")");

                                // Example: included volumes C:\ and D:\ give fileName "C:\_D:\",
                                // which the invalid-character pass turns into "C_D", and
                                // volumeLetters "(C:\), (D:\)".
                                if (string.IsNullOrEmpty(strDriveName))
                                {
                                    fileName += String.IsNullOrEmpty(fileName) ?
                                        volume.DriveLetter : "_" + volume.DriveLetter;
                                }
                                else
                                {
                                    fileName += String.IsNullOrEmpty(fileName) ?
                                        strDriveName : "_" + strDriveName;
                                }
                                bSelectedVolume = true;
                            }
                            // Checked for every volume, included or not: any volume without a
                            // drive letter makes the volume column end with "Disk" plus the device
                            // number, appended with no separator, e.g. "(C:\)Disk1" for device 1.
                            if (string.IsNullOrEmpty(volume.DriveLetter))
                            {
                                bHasHiddenVolume = true;
                            }
                        }
                    }

                    // InitDiskListViewCtrl catches this and skips the disk; by then _diskInfo
                    // already holds the new value but no sub-item has been added.
                    if (!bSelectedVolume)
                        throw new Exception("Disk does not contain conversion volumes.");
                    // for eCommcentric volume names we should remove : from the drive name. 
                    foreach (char c in Path.GetInvalidFileNameChars())
                    {
                        // Each character the platform forbids in file names is removed everywhere
                        // it occurs, which strips the ':' and '\' that drive letters carry.
                        if (fileName.IndexOf(c) != -1)
                            fileName = fileName.Replace(new string(c, 1),
                                string.Empty);
                    }
                    // add "Disk" after the volume letters
                    // to handle volumes that don't show the disk number. 
                    if (bHasHiddenVolume)
                    {
                        volumeLetters.Append(string.Format("Disk{0}", _diskInfo.DeviceNumber));

                    }
                    volumeSubItem.Text = volumeLetters.ToString();
                    SubItems.Add(volumeSubItem);

                    // Set the default filename if the user hasn't set it already
                    if (WizPageConvertDestination.IsViewByFileName)
                    {
                        // In file-name view the row shows only the file-name part of the
                        // location's DisplayFilename, and the location's FileSpec is left
                        // untouched.
                        this.Text = System.IO.Path.GetFileName(_diskInfo.Location.DisplayFilename);
                    }
                    else
                    {
                        // An empty FileSpec means no name has been chosen yet, so a default is
                        // built and stored back into the location; a set FileSpec is shown
                        // together with its stored Extension.
                        if (string.IsNullOrEmpty(loc.FileSpec))
                        {
                            //EN-64491 Name string characters are not valid
                            //EN-150642 - host not resolved
                            if (SystemInfo.ComputerName.Contains("."))
                            {
                                // A computer name containing a dot is parsed as an IP address and
                                // replaced by its reverse-resolved host name in upper case, so the
                                // default name carries a host name rather than an address.
                                fileName = Dns.GetHostEntry(IPAddress.Parse(SystemInfo.ComputerName)).HostName.ToUpper() + "_" + fileName + "_Drive";
                            }
                            else
                            {
                                // Example: computer "PC1", stem "C_D" and a V2I job give FileSpec
                                // "pc1_C_D_Drive" and row text "pc1_C_D_Drive.v2i".
                                fileName = systemInfo.ComputerName.ToLower() + "_" + fileName + "_Drive";
                            }
                            {
                                this.Text = string.Format("{0}.{1}", fileName, GetTypeExtension(systemInfo.DestinationConversionType));
                            }
                            // Storing the stem without extension in FileSpec makes every later
                            // assignment of DiskInfo take the else branch and show FileSpec plus
                            // Extension.
                            loc.FileSpec = fileName;
                        }
                        else
                        {
                            // Extension may still be empty here; InitDiskListViewCtrl calls
                            // FixExtension after assigning DiskInfo, so the row text ends in the
                            // type's extension either way.
                            this.Text = loc.FileSpec + loc.Extension;
                        }
                    }
                }
            }

            /// <summary>
            /// Job the row belongs to; it must be set before DiskInfo, and FixExtension reads its
            /// DestinationConversionType.
            /// </summary>
            public VProObj.IP2vSystemInfo SystemInfo
            {
                get { return systemInfo; }
                set
                {
                    if (value == null)
                        throw new ArgumentException("SystemInfo cannot be set to null!");

                    systemInfo = value;
                }
            }

            /// <summary>
            /// Maps the destination conversion type to a file extension without the dot; a type not
            /// listed yields an empty string. The one-disk-per-volume handler also uses it to give
            /// new disk locations a default extension.
            /// </summary>
            internal static string GetTypeExtension(eP2V_CONVERSION_TYPES type)
            {
                string etype = string.Empty;
                switch (type)
                {
                    case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_V2I:
                        etype = "v2i";
                        break;
                    case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_D2I:
                        etype = "d2i";
                        break;
                    case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHD:
                        etype = "vhd";
                        break;
                    case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VMDK:
                        etype = "vmdk";
                        break;
                    case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHDX:
                        etype = "vhdx";
                        break;
                }
                return etype;
            }

            /// <summary>
            /// Forces the row text to end in the extension of the job's current type. Example:
            /// "pc1_C_Drive.vmdk" on a VHD job becomes "pc1_C_Drive.vhd", and "myvm" with no dot
            /// becomes "myvm.vhd". Only the part after the last dot is replaced, so "my.vm" on a
            /// VHD job becomes "my.vhd".
            /// </summary>
            public void FixExtension()
            {
                string etype = GetTypeExtension(systemInfo.DestinationConversionType);
                int extensionIndex = this.Text.LastIndexOf(".");

                if (extensionIndex < 0)
                {
                    this.Text += string.Format(".{0}", etype);
                }
                else
                {
                    string label = this.Text.Substring(0, extensionIndex + 1) + etype;
                    this.Text = label;
                }
            }
        }

        /// <summary>
        /// Reads and writes the current job's DestinationLocation as a path string; both accessors
        /// also move network credentials between the location and m_netCredentialsControl.
        /// </summary>
        private string DestinationPath
        {
            get
            {
                // Reading the path has a side effect: for a NetworkLocation destination the stored
                // user and encrypted password overwrite whatever is in the credentials control.
                IP2vSystemInfo systemInfo = ((WizardConvert)this.wizardParent).GetCurrentJob();

                FolderLocation location = (FolderLocation)systemInfo.DestinationLocation;

                // Setting username and password if we receive it from the jobfile, for an existing backup destination
                if (location is NetworkLocation)
                {
                    // The explicit FolderLocation cast above keeps a null location null, so this
                    // block is skipped when the job has no destination yet.
                    NetworkLocation networkLocation = location as NetworkLocation;
                    this.m_netCredentialsControl.UserName = networkLocation.NetworkUser;
                    this.m_netCredentialsControl.SetPassword(networkLocation.EncryptedPassword);
                }


                // A job with no destination location reads as the empty string rather than null.
                if (location == null)
                {
                    return string.Empty;
                }
                return location.Path;
            }
            set
            {
                IP2vSystemInfo systemInfo = ((WizardConvert)this.wizardParent).GetCurrentJob();

                // GetLocationType classifies the text and may rewrite it through the ref argument;
                // when it recognises nothing, the shared template location is used. Path is then
                // set on the object Copy returns, not on the one GetLocationType or the template
                // gave.
                IFolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref value);
                if (location == null)
                {
                    location = ProtectorUtils.s_FolderLocTemplate;
                }
                location = location.Copy() as IFolderLocation;
                location.Path = value;

                //Following code is used to prompt for brand-new name if brand-new backup destination has already existed.
                //This feature applies to local and remote backup destination
                if (!VProUtils.PromptForDriveNameAsNeeded(this.ParentForm,
                                            this.m_Connection, location))
                {
                    // When PromptForDriveNameAsNeeded returns false the setter stops here, and the
                    // job keeps its previous destination.
                    return;
                }

                if (location is NetworkLocation)
                {
                    // The user name always comes from the control; an encrypted password is stored
                    // as is, otherwise the plain text of the secure password goes into
                    // NetworkPassword.
                    NetworkLocation loc = location as NetworkLocation;
                    loc.NetworkUser = m_netCredentialsControl.UserName;
                    if (m_netCredentialsControl.IsPasswordEncrypted)
                    {
                        loc.EncryptedPassword = m_netCredentialsControl.EncryptedPwd;
                    }
                    else
                    {
                        loc.NetworkPassword = m_netCredentialsControl.SecurePwd.ToPlainString();
                    }

                    this.m_netCredentialsControl.Enabled = true;
                }

                // This is the only statement that changes the job; each early return above leaves
                // the job's destination untouched.
                systemInfo.DestinationLocation = (IImageLocation)location;
            }
        }

        #endregion

        #region Controls

        private System.Windows.Forms.ColumnHeader m_chVolume;
        private System.Windows.Forms.ColumnHeader m_chFilename;

        // Sokrates v2.0 controls:                                   
        private UCtrlNetCredentials m_netCredentialsControl;
        private UI.Controls.SymButton m_btnRename;
        protected System.Windows.Forms.ListView m_lvDestFiles;
        private UI.Controls.SymButton m_btnBrowse;
        private System.Windows.Forms.Label m_lblFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox m_checkBoxOneDiskPerVolume;
        private System.Windows.Forms.Label m_lblExample;
        private UI.Controls.SymButton btnBrowseImportLocation;
        /// <summary>
        /// tbImportLocation and m_cbImportLocation sit at the same position with the same tab
        /// index; Activate keeps the text box hidden and uses the combo box for the import path.
        /// </summary>
        private System.Windows.Forms.TextBox tbImportLocation;
        private System.Windows.Forms.Label lblImportLocation;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds either a server name (m_bIsEsx) or a destination folder; its text drives the Next
        /// button, the credentials state and all validation in Next.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbFolder;
        private System.Windows.Forms.ComboBox m_cbImportLocation;
        private System.Windows.Forms.Label m_lblServerExample;
        private System.Windows.Forms.PictureBox pbWaitInformation;
        private System.Windows.Forms.Label m_lblWaitInformation;
        private System.Windows.Forms.Label m_lblUnsupportedESXVersion;
        private System.Windows.Forms.Label label1;
        #endregion

        #region Methods

        /// <summary>
        /// Static flags shared by all instances of the page; within this class they are only read,
        /// apart from the constructor clearing them. IsViewByFileName makes rows show their current
        /// file names and makes the checkbox handler only rebuild the list.
        /// </summary>
        public static bool IsViewBySystem = false;
        public static bool IsViewByDate = false;
        public static bool IsViewByFileName = false;
        /// <summary>
        /// Mode flags recomputed on every Activate from the job's conversion type and VMDK target;
        /// m_bIsEsx selects the server layout, NextEsx and the server review text.
        /// </summary>
        private bool m_bIsEsx = false;
        private bool m_bIsVhd = false;
        private bool m_bIsVhdx = false;
        /// <summary>
        /// Designer positions of the checkbox, list and rename button, captured on the first
        /// Activate so the server layout can restore them after the folder layout has moved those
        /// controls up.
        /// </summary>
        private System.Nullable<System.Drawing.Point> m_ptCheckbox;
        private System.Nullable<System.Drawing.Point> m_ptList;
        private System.Nullable<System.Drawing.Point> m_ptRename;
        /// <summary>
        /// Key taken from the job's import location when it is present and non-empty, and written
        /// back in NextEsx; otherwise it keeps its previous value, initially null.
        /// </summary>
        private string m_strServerKey;

        /// <summary>
        /// Import location of the current job in server mode; NextEsx creates one and attaches it
        /// to the job when the job has none.
        /// </summary>
        private ESXLocation m_locImport = null;

        // just use the obligatory esx volumes folder for our import path prefix since VirtualCenter
        // datastores don't use a prefix
        private const string IMPORT_ESX_PATH_PREFIX = "/vmfs/volumes/";
        /// <summary>
        /// Import locations from saved conversion jobs, filled in step with the server names in
        /// m_cbFolder so m_cbFolder_SelectedValueChanged can list the paths known for the chosen
        /// server.
        /// </summary>
        private List<IESXLocation> m_lEsxLocs;
        /// <summary>
        /// Cleared by an accepted datastore browse and set again by any change of the import path;
        /// while false, NextEsx skips the remote validation call.
        /// </summary>
        private bool validateESXRequired = true;

        /// <summary>
        /// Compared with the destination volume's FileSystem in Next to refuse VMDK output on ReFS
        /// volumes.
        /// </summary>
        private const string FILESYSTEM_REFS = "ReFS";

        /// <summary>
        /// Clearing the static view flags here means a newly built page starts with all three views
        /// off, whatever an earlier instance left in them.
        /// </summary>
        public WizPageConvertDestination(VProConnection vProConn)
        {
            InitializeComponent();
            m_Connection = vProConn;
            IsViewBySystem = false;
            IsViewByDate = false;
            IsViewByFileName = false;
        }

        /// <summary>
        /// Loads the display strings; Activate later overwrites the folder label, header
        /// description and example label according to the mode.
        /// </summary>
        public override void LocalizeText()
        {
            m_chVolume.Text = Resources.StringTable.GetString("COL_CONVERT_DEST_SOURCE_DRIVE");
            m_chFilename.Text = Resources.StringTable.GetString("COL_CONVERT_DEST_FILENAME");
            m_btnRename.Text = Resources.StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");
            m_btnBrowse.Text = Resources.StringTable.GetString("BTN_BROWSE");
            m_checkBoxOneDiskPerVolume.Text = Resources.StringTable.GetString("CB_CONVERT_SEL_ONEDISKPERVOLUME");
            m_lblFolder.Text = Resources.StringTable.GetString("LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK");
            this.HeaderTitle = Resources.StringTable.GetString("CONVERT_DEST_HDR");
            folderBrowserDialog.Description = Resources.StringTable.GetString("LABEL_CONVERT_BROWSE_DESTINATION_FOLDER");
            lblImportLocation.Text = Resources.StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION");
            m_lblExample.Text = Resources.StringTable.GetString("LABEL_CONVERT_IMPORT_LOCATION_EXAMPLE");
            btnBrowseImportLocation.Text = Resources.StringTable.GetString("BUTTON_BROWSE_O");
            this.HeaderDescription = Resources.StringTable.GetString("CONVERT_DEST_HDR_TEXT");
            m_lblServerExample.Text = Resources.StringTable.GetString("LABEL_CONVERT_EXAMPLE_FOR_NONESX");
            m_lblWaitInformation.Text = Resources.StringTable.GetString("LABEL_CONVERT_ESX_WAITMESSAGE");
        }

        /// <summary>
        /// Runs each time the page is shown: it recomputes the mode flags, lays out the controls
        /// for that mode, sets the one-disk-per-volume checkbox, fills the destination combo box,
        /// rebuilds the disk list through the checkbox handler, then recomputes the Next button.
        /// </summary>
        public override void Activate()
        {
            // Positions are captured only once, before any layout change below, so every later
            // activation works from the designer positions.
            if (!this.m_ptCheckbox.HasValue)
            {
                this.m_ptCheckbox = new System.Nullable<System.Drawing.Point>(this.m_checkBoxOneDiskPerVolume.Location);
                this.m_ptList = new System.Nullable<System.Drawing.Point>(this.m_lvDestFiles.Location);
                this.m_ptRename = new System.Nullable<System.Drawing.Point>(this.m_btnRename.Location);
            }

            IP2vSystemInfo systemInfo = ((WizardConvert)this.wizardParent).GetCurrentJob();

            m_bIsEsx = false;
            m_bIsVhd = false;
            m_bIsVhdx = false;

            // Only a VMDK job whose target is eVMDK_TARGET_OPTIONS_VMWARE_ESX20 or
            // eVMDK_TARGET_OPTIONS_VMWARE_ESX30 counts as server mode; VHD and VHDX set their own
            // flags, and any other type leaves all three false.
            if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VMDK)
            {
                IVmdkDiskOptions options = ((IP2vSystemInfo2)systemInfo).Options as IVmdkDiskOptions;
                if (options.TargetProduct == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_VMWARE_ESX20 ||
                    options.TargetProduct == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_VMWARE_ESX30)
                {
                    m_bIsEsx = true;
                }
                if (options.TargetProduct == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_VMWARE_ESX30)
                {
                    m_bIsEsx = true;
                }
            }
            else if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHD)
            {
                m_bIsVhd = true;
            }
            else if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHDX)
            {
                m_bIsVhdx = true;
            }

            // An exception during layout or list building is traced and shown as a generic error;
            // the button, flag and focus steps after the catch still run.
            try
            {
                if (m_bIsEsx)
                {
                    this.m_btnBrowse.Visible = false;
                    this.m_lblFolder.Text = Resources.StringTable.GetString("LABEL_CONVERT_SERVER_NAME");
                    this.m_netCredentialsControl.GroupBoxText = Resources.StringTable.GetString("LABEL_CONVERT_SERVER_CREDENTIALS");

                    this.HeaderDescription = Resources.StringTable.GetString("CONVERT_DEST_HDR_TEXT");
                    this.m_lblServerExample.Text = Resources.StringTable.GetString("LABEL_CONVERT_SERVER_EXAMPLE");

                    this.lblImportLocation.Visible = true;
                    this.tbImportLocation.Visible = true;
                    this.btnBrowseImportLocation.Visible = true;
                    this.m_lblExample.Visible = true;
                    this.m_lblUnsupportedESXVersion.Visible = true;
                    this.pbWaitInformation.Visible = false;
                    this.tbImportLocation.Visible = false;
                    // Only m_cbImportLocation is left visible for the import path;
                    // tbImportLocation ends hidden in both layouts.
                    this.m_cbImportLocation.Visible = true;
                    this.m_cbFolder.Visible = true;

                    // Restores the positions captured on the first Activate, undoing the upward
                    // shift a folder-layout activation may have made earlier.
                    this.m_checkBoxOneDiskPerVolume.Location = this.m_ptCheckbox.Value;
                    this.m_lvDestFiles.Location = this.m_ptList.Value;
                    this.m_btnRename.Location = this.m_ptRename.Value;
                }
                else
                {
                    this.m_btnBrowse.Visible = true;
                    this.m_lblFolder.Text = Resources.StringTable.GetString("LABEL_CONVERT_FOLDER_FOR_VIRTUAL_DISK");
                    this.m_netCredentialsControl.GroupBoxText = Resources.StringTable.GetString("GBX_NETWORK_CREDENTIALS");

                    this.HeaderDescription = Resources.StringTable.GetString("CONVERT_DEST_HDR_TEXT_FOR_NONESX");
                    this.m_lblServerExample.Text = Resources.StringTable.GetString("LABEL_CONVERT_EXAMPLE_FOR_NONESX");

                    this.lblImportLocation.Visible = false;
                    this.tbImportLocation.Visible = false;
                    this.btnBrowseImportLocation.Visible = false;
                    this.m_lblExample.Visible = false;
                    this.m_lblUnsupportedESXVersion.Visible = false;
                    this.pbWaitInformation.Visible = false;
                    this.m_cbImportLocation.Visible = false;
                    this.m_cbFolder.Visible = true;

                    // The folder layout hides the import row, so the checkbox moves up into its
                    // place and the list keeps its original distance below the checkbox. With the
                    // designer values the offset is 248 - 225 = 23, so the checkbox goes to Y 163
                    // and the list and rename button to Y 186.
                    this.m_checkBoxOneDiskPerVolume.Top = this.lblImportLocation.Top;
                    int index = this.m_ptList.Value.Y - this.m_ptCheckbox.Value.Y;
                    this.m_lvDestFiles.Top = this.lblImportLocation.Top + index;
                    this.m_btnRename.Top = this.m_lvDestFiles.Top;
                }

                // The checkbox is offered only when some disk to be created has two or more
                // included volumes.
                bool enableODPV = EnableODPV(systemInfo);
                this.m_checkBoxOneDiskPerVolume.Visible = enableODPV;

                // Outside system and date view the checkbox ends unchecked and hidden, and with
                // WizardConvert.IsAgentVersion85 set the job's OneDiskPerVolume is cleared too. In
                // those views, without that flag the checkbox is unchecked and hidden; with it the
                // checkbox mirrors the job's current setting.
                if (IsViewBySystem || IsViewByDate)
                {
                    if (WizardConvert.IsAgentVersion85)
                    {
                        this.m_checkBoxOneDiskPerVolume.Visible = enableODPV;

                        this.m_checkBoxOneDiskPerVolume.Enabled = enableODPV;
                        // On a later activation, a change of value here fires
                        // checkBoxOneDiskPerVolume_CheckedChanged with the checkbox as sender,
                        // which the handler treats as a user toggle.
                        this.m_checkBoxOneDiskPerVolume.Checked = ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume;
                    }
                    else
                    {
                        this.m_checkBoxOneDiskPerVolume.Checked = false;
                        this.m_checkBoxOneDiskPerVolume.Visible = false;
                    }
                }
                else
                {
                    m_checkBoxOneDiskPerVolume.Checked = false;
                    m_checkBoxOneDiskPerVolume.Visible = false;

                    if (WizardConvert.IsAgentVersion85)
                    {
                        ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume = false;
                    }
                }

                // Set before the explicit handler call below, so from here on the handler is no
                // longer gated.
                if (!m_bIsInitialized)
                {
                    m_bIsInitialized = true;
                }
                InitDestinationFolderCtrl();

                // A null sender tells the handler this is a refresh, not a user toggle, so it
                // keeps edited file names where it can; it ends by rebuilding the disk list.
                checkBoxOneDiskPerVolume_CheckedChanged(null, null);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
                Result result1 = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle,
                    this.ParentForm.Text, result1,
                    ex.Message, VProUtils.MessageFlags.Error);
            }
            wizardParent.Refresh();
            // Rename stays disabled until a row is selected, and the create-folder state from an
            // earlier Next is dropped.
            m_btnRename.Enabled = false;
            m_bCreateFolder = false;
            // Calling the text handler directly recomputes the Next button and credentials state
            // for whatever text InitDestinationFolderCtrl placed in the combo box.
            m_cbFolder_TextChanged(this, EventArgs.Empty);

            m_cbFolder.Focus();
        }

        /// <summary>
        /// Counts included volumes per device number over the disks marked CreateVirtualDisk and
        /// returns true once any device has more than one. Example: disk 0 with C: and D: included
        /// gives {0: 2}, so true; disks 0 and 1 with one included volume each give {0: 1, 1: 1}, so
        /// false. No disks returns false.
        /// </summary>
        private bool EnableODPV(IP2vSystemInfo systemInfo)
        {
            var disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
                return false;

            var diskVolumeCounts = new Dictionary<int, int>();

            foreach (VProObj.IP2vDiskInfo disk in disks)
            {
                // Check for ODPV 
                if (disk.CreateVirtualDisk && disk.Volumes != null)
                {
                    foreach (VProObj.IP2vVolumeInfo volume in disk.Volumes as object[])
                    {
                        if (volume.IncludeInVirtualDisk)
                        {
                            int count = 0;
                            if (diskVolumeCounts.ContainsKey(disk.DeviceNumber))
                            {
                                count = diskVolumeCounts[disk.DeviceNumber];
                            }
                            ++count;
                            diskVolumeCounts[disk.DeviceNumber] = count;
                        }
                    }
                }
            }

            bool enableODPV = false;
            foreach (int count in diskVolumeCounts.Values)
            {
                if (count > 1)
                {
                    enableODPV = true;
                    break;
                }
            }
            return enableODPV;
        }

        /// <summary>
        /// This function builds the destination folder/ESX server combo box
        /// Added support to retain recently browsed paths and populate it in the combobox
        /// </summary>
        private void InitDestinationFolderCtrl()
        {
            // Server mode lists the server of each saved conversion job that has an import
            // location, one entry per job, preselects the first, then makes the current job's
            // server the text, adding it if it is missing.
            if (m_bIsEsx)
            {
                this.m_cbFolder.Text = string.Empty;
                this.m_cbFolder.Items.Clear();

                m_lEsxLocs = new List<IESXLocation>();
                List<IP2vSystemInfo> jobList = m_Connection.GetConversionJobs();
                if (jobList != null)
                {
                    foreach (IP2vSystemInfo job in jobList)
                    {
                        IESXLocation loc = job.ESXImportLocation;
                        if (loc != null)
                        {
                            this.m_cbFolder.Items.Add(loc.Server);
                            m_lEsxLocs.Add(loc);
                        }
                    }
                }
                if (this.m_cbFolder.Items.Count > 0)
                {
                    // Selecting index 0 raises SelectedValueChanged, which fills the import-path
                    // list for that server from m_lEsxLocs, so m_lEsxLocs must be filled before
                    // this line.
                    this.m_cbFolder.SelectedIndex = 0;
                }

                IP2vSystemInfo systemInfo = ((WizardConvert)this.wizardParent).GetCurrentJob();
                m_locImport = systemInfo.ESXImportLocation as ESXLocation;
                if (m_locImport != null)
                {
                    if (!this.m_cbFolder.Items.Contains(m_locImport.Server))
                    {
                        this.m_cbFolder.Items.Add(m_locImport.Server);
                    }
                    this.m_cbFolder.Text = m_locImport.Server;
                    this.m_netCredentialsControl.UserName = m_locImport.Username;

                    string sTempPassword = m_locImport.EncryptedPassword; // Get password

                    // If strKey is present and length is not zero, assign network credentials 
                    // control key with strKey else assign strOldKey.
                    // This is done to prevent encryptedpassword from old jobs being decrypted with the new key.
                    // Hence the empty textboxes are shown on the wizard.
                    string strKey = m_locImport.EncryptedKey;

                    if (strKey != null && strKey.Length > 0)
                    {
                        m_strServerKey = strKey;
                    }
                    // Setting the import text raises cbImportLocation_TextChanged, which sets
                    // validateESXRequired, so a restored path is validated again in NextEsx.
                    this.m_cbImportLocation.Text = m_locImport.Path;
                }
            }
            else
            {
                // Reading DestinationPath also loads a network destination's credentials into the
                // credentials control.
                string destPath = this.DestinationPath;

                if (destPath != null)
                {
                    this.m_cbFolder.Text = destPath;
                }
                else
                {
                    // Find the executable path and use that as the default
                    FileInfo file = null;
                    file = new FileInfo(
                        System.Reflection.Assembly.GetExecutingAssembly().Location);
                    // With no stored path, the folder that holds the running assembly, plus a
                    // trailing backslash, becomes the default and is written to the job through
                    // the setter.
                    destPath = file.DirectoryName + "\\";
                    this.m_cbFolder.Text = destPath;
                    this.DestinationPath = destPath;
                }

                this.folderBrowserDialog.SelectedPath = destPath;

                // The list is refilled with saved backup destinations; FTP, IESXLocation and
                // open-storage destinations are skipped, and Next refuses FTP and open-storage
                // folders as well.
                this.m_cbFolder.Items.Clear();

                IImageLocation[] locs = m_Connection.GetBackupDestinations().ToArray();

                foreach (IImageLocation loc in locs)
                {
                    if (loc is IFtpLocation || loc is IESXLocation || loc is IOstLocation)
                    {
                        continue;
                    }

                    this.m_cbFolder.Items.Add(new BackupDestinationItem(loc));
                }
            }
        }

        /// <summary>
        /// This function builds the disk listing control's items.
        /// </summary>
        private void InitDiskListViewCtrl()
        {
            // Rebuilds the list from the job's Disks array. A disk gets a row only if the DiskInfo
            // setter accepts it; its extension is then fixed and UpdateDiskInfoObject writes the
            // row name back into the disk's location, so the job and the list agree.
            IP2vSystemInfo systemInfo = ((WizardConvert)wizardParent).GetCurrentJob();

            // Clear volumes since updated drive info would be added when page loaded
            m_lvDestFiles.Items.Clear();

            if (systemInfo == null)
                return;

            var disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
                return;

            foreach (VProObj.IP2vDiskInfo disk in disks)
            {
                DiskListViewItem item = new DiskListViewItem();
                item.SystemInfo = systemInfo;
                try
                {
                    item.DiskInfo = disk;
                }
                catch
                {
                    // Don't add the item because there isn't any volumes to include
                    continue;
                }
                // Disks with no included volume were already dropped by the setter's throw, so
                // listed disks always find one here. A disk skipped by the catch keeps its
                // previous CreateVirtualDisk value.
                bool foundVolume = false;
                if (item.DiskInfo.Volumes != null)
                {
                    foreach (VProObj.IP2vVolumeInfo volume in item.DiskInfo.Volumes as object[])
                    {
                        if (volume.IncludeInVirtualDisk)
                        {
                            foundVolume = true;
                        }
                    }
                    if (foundVolume)
                    {
                        item.FixExtension();
                        m_lvDestFiles.Items.Add(item);
                        UpdateDiskInfoObject(item);
                    }
                    disk.CreateVirtualDisk = foundVolume;
                }
            }
        }

        /// <summary>
        /// Fewer than two characters disables Next outright, so "C" is refused but "C:" is not;
        /// longer text goes through EnableNextButton and decides whether credentials can be
        /// entered. In server mode the import-path list is also refiltered for the typed server.
        /// </summary>
        private void m_cbFolder_TextChanged(object sender, EventArgs e)
        {
            if (m_cbFolder.Text.Length < 2)
            {
                this.EnableButtonNext = false;
            }
            else
            {
                EnableNextButton();
                // Add for network credentilas control
                InitNetworkCredentialsState();
            }

            this.WizParent.UpdatePageButtons();

            if (m_bIsEsx)
            {
                m_cbFolder_SelectedValueChanged(null, null);
            }
        }

        /// <summary>
        /// Starts from the combo box text. The standard folder dialog is used only when the agent
        /// runs on this computer; otherwise the shell browser rooted at the network neighbourhood
        /// is used. Cancelling either returns without changes; the chosen folder gets a trailing
        /// separator, optical drives are refused, and the result reaches the job through
        /// DestinationPath.
        /// </summary>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            // Initialize the path to the current text in the textbox
            string szFolder = m_cbFolder.Text;

            try
            {
                // If we're connected to the local computer, use the folder
                // browser dialog, otherwise use the SHBrowseForFolder API

                if (m_Connection.IsLocalComputer)
                {
                    // Indicate the current folder
                    folderBrowserDialog.SelectedPath = m_cbFolder.Text;

                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        szFolder = folderBrowserDialog.SelectedPath;
                    else
                        return;
                }
                else
                {
                    // Flags for SHBrowseForFolder()
                    // Added BrowseFlags.NewDialogStyle
                    const BrowseFlags flags =
                        BrowseFlags.RestrictToFilesystem |
                        BrowseFlags.NewDialogStyle;

                    string rval = ProtectorUtils.ShellBrowseForFolder(
                        this.ParentForm,
                        Resources.StringTable.GetString(
                        "LABEL_CONVERT_BROWSE_DESTINATION_FOLDER"),
                        flags,
                        FolderID.NetworkNeighborhood, true, m_cbFolder.Text);

                    if (rval != null)
                        szFolder = rval;
                    else
                        return;
                }

                // Add trailing backslash "\" if it doesn't already exist.
                if (!string.IsNullOrEmpty(szFolder))
                {
                    szFolder = ProtectorUtils.SlashAppend(szFolder);
                    m_cbFolder.Text = szFolder;
                }

                // Refusing an optical drive here leaves the combo box showing the chosen path
                // while the job's destination stays as it was.
                if (ProtectorUtils.IsDriveCD(m_Connection, m_cbFolder.Text))
                {
                    AlertDialog.Show(this, Resources.StringTable.Format(
                        "ERR_CANNOT_CONVERT_OPTICAL",
                        UIMainUtils.GetDriveLetter(m_cbFolder.Text)),
                        this.ParentForm.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    return;
                }

                this.DestinationPath = m_cbFolder.Text;
            }
            catch (Exception error)
            {
                Result result = new Result("ERR_GENERIC");

                VProUtils.ShowErrorMessage(this.Handle,
                    this.ParentForm.Text, result,
                    error.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Rename is allowed only with a selection, because m_btnRename_Click edits
        /// SelectedItems[0].
        /// </summary>
        private void m_lvDestFiles_SelectedIndexChanged(object sender,
            System.EventArgs e)
        {
            m_btnRename.Enabled = m_lvDestFiles.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Label editing is switched on only here, and m_lvDestFiles_AfterLabelEdit switches it off
        /// after every edit. The button, a double click on the list and F2 all arrive here, and
        /// each edits SelectedItems[0].
        /// </summary>
        private void m_btnRename_Click(object sender, EventArgs e)
        {
            m_lvDestFiles.LabelEdit = true;
            m_lvDestFiles.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Validates the typed name and applies it by hand: the list's own edit is always cancelled
        /// so the raw label never lands directly. Invalid characters or a name equal to another
        /// row's text reopen the editor; an accepted name gets the type's extension, is written
        /// into the disk location, and sets WizardConvert.IsSourceFileChanged.
        /// </summary>
        private void m_lvDestFiles_AfterLabelEdit(object sender,
            LabelEditEventArgs e)
        {
            // Set label edit back to false so that a double click doesn't trigger
            // the rename event
            m_lvDestFiles.LabelEdit = false;
            e.CancelEdit = true;

            // A null label means the edit was cancelled, and an empty one is ignored; in both
            // cases the old name stays.
            if (e.Label == null || e.Label.Length == 0)
                return;

            if (!ProtectorUtils.AreFilenameCharactersValid(e.Label,
                    this.ParentForm.Text))
            {
                m_lvDestFiles.LabelEdit = true;
                m_lvDestFiles.SelectedItems[0].BeginEdit();
                return;
            }

            // see if we're changing the filename to something that we already have, or one
            // of our duplicates
            foreach (DiskListViewItem item in m_lvDestFiles.Items)
            {
                // we don't care if we match our own filename
                if (item.Selected)
                    continue;
                // The comparison is against the other rows' full text, extension included, and is
                // case-sensitive. Example: with another row named "pc1_D_Drive.v2i", typing
                // exactly that name is refused.
                if (item.Text == e.Label)
                {
                    // Sokrates v2.0 warning message box change
                    AlertDialog.Show(Resources.StringTable.Format(
                        "ERR_DUPLICATE_FILENAME", e.Label),
                        this.ParentForm.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_lvDestFiles.LabelEdit = true;
                    m_lvDestFiles.SelectedItems[0].BeginEdit();
                    return;
                }
            }

            // Update the ListViewItem's text
            DiskListViewItem theItem = (DiskListViewItem)m_lvDestFiles.SelectedItems[0];
            theItem.Text = e.Label;
            theItem.FixExtension();

            // Update the DiskInfo object so the user's change is
            // reflected in the job
            UpdateDiskInfoObject(theItem);
            // With this flag set, refresh calls of the one-disk-per-volume handler keep names
            // already stored in disk locations rather than regenerating them.
            WizardConvert.IsSourceFileChanged = true;
        }

        /// <summary>
        /// Server mode always enables the credentials; in folder mode the control is enabled only
        /// when the trimmed text is classified as a NetworkLocation.
        /// </summary>
        private void InitNetworkCredentialsState()
        {
            if (m_bIsEsx)
            {
                this.m_netCredentialsControl.Enabled = true;
                return;
            }

            // Enable/disable textboxes based on AREG-9663
            string szFolder = m_cbFolder.Text.Trim();
            FolderLocation fl = ProtectorUtils.GetLocationType(m_Connection, ref szFolder);

            this.m_netCredentialsControl.Enabled = fl is NetworkLocation;
        }

        /// <summary>
        /// This function updates the DiskInfo object on the
        /// disk in the Disk listview control once the user
        /// changes the drive name.
        /// </summary>
        ///
        /// 
        /// <param name="theItem"> The user-edited Disk listview
        /// control item </param>
        private void UpdateDiskInfoObject(DiskListViewItem theItem)
        {
            // Splits the row text into FileSpec and Extension on the object returned by the
            // location's Copy, stores it on the disk, then reassigns DiskInfo so the row is
            // rebuilt from the stored name. Example: row text "pc1_C_Drive.vhd" gives FileSpec
            // "pc1_C_Drive" and Extension ".vhd".
            IP2vDiskInfo diskInfo = theItem.DiskInfo;
            FolderLocation loc = diskInfo.Location.Copy() as FolderLocation;
            loc.FileSpec = Path.GetFileNameWithoutExtension(theItem.Text);
            loc.Extension = Path.GetExtension(theItem.Text);

            // Stuff the DiskInfo object back in the DiskListViewItem
            diskInfo.Location = loc;
            // Reassigning runs the DiskInfo setter, which outside file-name view now takes its
            // FileSpec-plus-Extension branch.
            theItem.DiskInfo = diskInfo;
        }

        /// <summary>
        /// Validates the page and commits it to the job; each failed check shows a message and
        /// returns false so the wizard stays on the page. The order is location type first, then
        /// mode-specific checks, then per-disk size and overwrite checks, and only when all pass
        /// does it choose which option pages follow.
        /// </summary>
        public override bool Next()
        {
            base.Next();

            // The trimmed text is classified; an unrecognised path falls back to the template
            // location so the type checks below always have an object.
            string szFolder = m_cbFolder.Text;
            szFolder = szFolder.Trim();
            FolderLocation fl = ProtectorUtils.GetLocationType(m_Connection, ref szFolder);

            if (fl == null)
            {
                fl = ProtectorUtils.s_FolderLocTemplate;
            }


            if (fl is FtpLocation)
            {
                AlertDialog.Show(Resources.StringTable.GetString(
                    "ERR_FTP_CANNOT_VIRTUAL_DISK_DEST"),
                    this.ParentForm.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (fl is OstLocation)
            {
                AlertDialog.Show(Resources.StringTable.GetString(
                    "ERR_CANNOT_BACKUP_TO_OPEN_STORAGE"),
                    this.ParentForm.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // Folder mode refuses paths on hidden or raw volumes. The raw-volume test needs at
            // least 48 characters and "Volume" at positions 4 to 9, as in a path of the form
            // \\?\Volume{...}\, where the \\?\ prefix fills positions 0 to 3.
            if (!m_bIsEsx)
            {
                bool isHidden = ProtectorUtils.IsValidHiddenFormat(szFolder);
                bool isRecovery = false;
                if (szFolder.Length >= 48)
                {
                    isRecovery =
                        szFolder[4] == 'V' && // Sorry.  I didn't want to call Contains()
                        szFolder[5] == 'o' &&
                        szFolder[6] == 'l' &&
                        szFolder[7] == 'u' &&
                        szFolder[8] == 'm' &&
                        szFolder[9] == 'e';
                }

                // hidden partitions do not support GPD. since it is accessing the source
                // raw and that format requires no alteration, hidden partitions are read-only
                if (isHidden || isRecovery)
                {
                    AlertDialog.Show(Resources.StringTable.GetString(
                        "ERR_HIDDENPART_CANNOT_VIRTUAL_DISK_DEST"),
                        this.ParentForm.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }

            this.Cursor = Cursors.WaitCursor;

            WizardConvert wiz = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wiz.GetCurrentJob();

            // Server mode hands the entry checks and remote validation to NextEsx; the version
            // checks below run only after it succeeds.
            if (m_bIsEsx)
            {
                if (!NextEsx())
                {
                    this.Cursor = Cursors.Default;
                    return false;
                }

                // Both checks use major version numbers. Example: server version "4.1" with an EFI
                // source on a server conversion is refused because 4 < 5; agent version "11.0"
                // with server version "3.5" is refused because 11 >= 11 and 3 < 4.
                var osVersion = new Version(VersionUtil.ESXVersion);
                if (WizardConvert.IsSourceContainEFI && WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.EsxServer && osVersion.Major < 5)
                {
                    UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("P2VI_UFI_UNSUPPORTED_CONVERSION"),
                        this.WizParent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return false;
                }

                var agentversion = new Version(m_Connection.AgentVersion);
                if (agentversion.Major >= 11 && osVersion.Major < 4)
                {
                    UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("P2VI_UNSUPPORTED_CONVERSION"),
                        this.WizParent.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return false;
                }

                // The password field is emptied once the server checks pass; NextEsx has already
                // stored the password in the job's import location.
                m_netCredentialsControl.SetPassword(string.Empty);

                // Each row's name is split into FileSpec and Extension on the disk's own location,
                // and a disk whose included volumes total 2097152 MB or more is refused.
                foreach (DiskListViewItem item in m_lvDestFiles.Items)
                {
                    IP2vDiskInfo di = item.DiskInfo;
                    FolderLocation loc = di.Location as FolderLocation;
                    loc.FileSpec = Path.GetFileNameWithoutExtension(item.Text);
                    loc.Extension = Path.GetExtension(item.Text);

                    ulong folderSizeMB = 0;
                    var volumes = di.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (P2vVolumeInfo volume in volumes)
                        {
                            if (volume.IncludeInVirtualDisk)
                            {
                                folderSizeMB += volume.SizeMB;
                            }
                        }
                        if (folderSizeMB >= 2097152)
                        {
                            AlertDialog.Show(Resources.StringTable.GetString("ERR_VMDK_ON_ESX_UNSUPPORTED_SIZE"),
                                this.ParentForm.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                }
            }
            else
            {
                string destinationPath = m_cbFolder.Text.Trim();
                // strip trailing backslash.  we don't want "foo\" to create a path of
                // ComputerLocation, VolumeLocation, FolderLocation, and $Location.
                // also, these two types of input have different intentions, and validation
                // fails for "foo\" when writing to \\?\Volume.
                string[] splitPath = null;

                if (destinationPath.EndsWith("\\"))
                {
                    destinationPath = destinationPath.Substring(0, destinationPath.LastIndexOf("\\"));
                }

                if (destinationPath.StartsWith("\\\\"))
                {
                    splitPath = destinationPath.Substring(
                        destinationPath.IndexOf("\\\\") + 2).Split('\\');
                }
                else
                {
                    splitPath = destinationPath.Split('\\');
                }

                // Example: "D:\VMs\" loses its trailing separator and splits into "D:" and "VMs";
                // "\\server\share" drops the leading pair and splits into "server" and "share".
                // Any empty or blank part, as in "D:\\VMs", rejects the path.
                foreach (string s in splitPath)
                {
                    if (String.IsNullOrEmpty(s.Trim()))
                    {
                        AlertDialog.Show(Resources.StringTable.Format("ERR_INVALID_PATH", destinationPath),
                            this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        m_cbFolder.Focus();
                        m_cbFolder.SelectAll();
                        return false;
                    }
                }

                FolderLocation location = null;

                // We need to validate whether this location exists or not.  If it doesn't
                // already exist, check if it can be created
                LocationConstraints lc = new LocationConstraints();

                if (!ProtectorUtils.AreFolderCharactersValid(
                        destinationPath,
                        this.ParentForm.Text))
                {
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    return false;
                }
                if (ProtectorUtils.IsDriveCD(m_Connection, destinationPath))
                {
                    AlertDialog.Show(this, Resources.StringTable.Format(
                        "ERR_CANNOT_CONVERT_OPTICAL",
                        UIMainUtils.GetDriveLetter(destinationPath)),
                        this.ParentForm.Text, MessageBoxButtons.OK,
                        MessageBoxIcon.Stop);
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    return false;
                }

                // Update the DestinationPath so that the agent has a record of it
                DestinationPath = destinationPath;

                // The path was stored just before, so this reads the location the setter created.
                // A NetworkLocation destination skips the test; otherwise the volume at the path
                // root is looked up and a ReFS file system ends Next.
                if (WizardConvert.m_selectedConvertion == WizardConvert.ConvertionType.Vmdk)
                {
                    if (systemInfo.DestinationLocation != null &&
                        !(systemInfo.DestinationLocation is NetworkLocation))
                    {
                        object destinationVolume = ProtectorUtils.GetVolume(m_Connection,
                            Path.GetPathRoot(destinationPath));

                        if (destinationVolume != null)
                        {
                            VProObj.IVolume3 currentDestinationVolume = (VProObj.IVolume3)destinationVolume;
                            if (currentDestinationVolume != null && currentDestinationVolume.FileSystem == FILESYSTEM_REFS)
                            {
                                UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("ERR_VMDK_ON_REFS_UNSUPPORTED"),
                                        this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                m_cbFolder.Focus();
                                m_cbFolder.SelectAll();
                                this.Cursor = Cursors.Default;
                                return false;
                            }
                        }
                    }
                }

                // m_bCreateFolder, which ValidateLocation below receives by reference, selects the
                // create-folder context; Activate resets it to false.
                if (m_bCreateFolder)
                {
                    lc.Context = eLOCATION_CONTEXT.LC_CONTEXT_CREATE_FOLDER;
                }
                else
                {
                    lc.Context = eLOCATION_CONTEXT.LC_CONTEXT_NORMAL;
                }

                // This is a weakness in the way that validate location works.
                // if we don't know the required size of the destination, don't
                // check the size.
                lc.RequiredSizeMB = 0;

                // Validate all the disks first before we store it
                // in the P2V job. This is important if the user
                // has made changes to the disk and volume name
                // after they've already converted.
                foreach (DiskListViewItem item in m_lvDestFiles.Items)
                {
                    // Before the location is validated, each row's name is written into its disk's
                    // location, the used space of every included volume is added to
                    // lc.RequiredSizeMB, and each disk's total size is checked against the limit
                    // for the output type.
                    IP2vDiskInfo di = item.DiskInfo;
                    FolderLocation loc = di.Location as FolderLocation;
                    loc.FileSpec = Path.GetFileNameWithoutExtension(item.Text);
                    loc.Extension = Path.GetExtension(item.Text);

                    ulong folderSizeMB = 0;
                    object[] volumes = di.Volumes as object[];
                    if (volumes != null)
                    {
                        foreach (P2vVolumeInfo volume in volumes)
                        {
                            if (volume.IncludeInVirtualDisk)
                            {
                                // Required space counts used megabytes only, summed over all
                                // disks, while folderSizeMB restarts at zero for each disk.
                                // Example: a 100000 MB volume with 40000 MB free adds 60000 to
                                // RequiredSizeMB and 100000 to folderSizeMB.
                                lc.RequiredSizeMB +=
                                    (int)(volume.SizeMB - volume.FreeSpaceMB);
                                // Make sure a disk doesn't exceed the VMWare or VPC size limits
                                folderSizeMB += volume.SizeMB;
                            }
                        }

                        // Per-disk limits in MB: VHD below 2097152, VHDX below 67108864, and for
                        // VMDK 262144 for WORKSTATION4_0, 972800 for WORKSTATION5_0,
                        // WORKSTATION6_0 and SERVER20_0, and 2083840 for WORKSTATION8_0; other
                        // VMDK targets are not checked here. A disk exactly at a limit is refused
                        // because the tests use >=.
                        if (m_bIsVhd)
                        {
                            if (folderSizeMB >= 2097152)
                            {
                                AlertDialog.Show(Resources.StringTable.GetString("ERR_VHD_UNSUPPORTED_SIZE"),
                                    this.ParentForm.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        }
                        else if (m_bIsVhdx)
                        {
                            if (folderSizeMB >= 67108864)
                            {
                                AlertDialog.Show(Resources.StringTable.GetString("ERR_VHDX_UNSUPPORTED_SIZE"),
                                    this.ParentForm.Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        }
                        else
                        {
                            eVMDK_TARGET_OPTIONS target =
                                ((systemInfo as IP2vSystemInfo2).Options as IVmdkDiskOptions).TargetProduct;
                            if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION4_0)
                            {
                                if (folderSizeMB >= 262144)
                                {
                                    AlertDialog.Show(Resources.StringTable.GetString("ERR_VMDK_ON_WORKSTATION4_UNSUPPORTED_SIZE"),
                                        this.ParentForm.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                            else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION5_0 ||
                                     target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION6_0)
                            {
                                if (folderSizeMB >= 972800)
                                {
                                    AlertDialog.Show(Resources.StringTable.GetString("ERR_VMDK_ON_WORKSTATION56_UNSUPPORTED_SIZE"),
                                        this.ParentForm.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                            else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION8_0)
                            {
                                if (folderSizeMB >= 2083840)
                                {
                                    AlertDialog.Show(Resources.StringTable.GetString("ERR_VMDK_ON_WORKSTATION8_UNSUPPORTED_SIZE"),
                                        this.ParentForm.Text,
                                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                            else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_SERVER20_0)
                            {
                                if (folderSizeMB >= 972800)
                                {
                                    AlertDialog.Show(Resources.StringTable.GetString("ERR_VMDK_ON_SERVER_UNSUPPORTED_SIZE"),
                                        this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                    return false;
                                }
                            }
                        }
                    }

                    // The overwrite check combines the stored destination path with the row's file
                    // name; a path starting with \\?\ is not handed to FileInfo, so no
                    // existing-file prompt is shown for it.
                    string path = Path.Combine(DestinationPath, Path.GetFileName(item.Text));
                    FileInfo image = null;
                    try
                    {
                        //If the path does not start with \\?\, create an image for the target image path to determine
                        // whether the file already exists or not.

                        if (!path.StartsWith(@"\\?\"))
                        {
                            image = new FileInfo(path);
                        }
                    }
                    catch (PathTooLongException)
                    {
                        //Now notify the user that the path input is not correct.
                        AlertDialog.ShowError(this.wizardParent.Text, Resources.StringTable.Format("ERR_PATH_TOO_LONG", UIMainUtils.MAX_PATH), this);
                        // A path too long for FileInfo reopens the editor on that row so the user
                        // can shorten the name before trying again.
                        m_lvDestFiles.LabelEdit = true;
                        m_lvDestFiles.Items[item.Index].Selected = true;
                        m_lvDestFiles.SelectedItems[0].BeginEdit();
                        this.Cursor = Cursors.Default;
                        return false;
                    }
                    catch (NotSupportedException)
                    {

                    }


                    // When no FileInfo was created, because of a \\?\ path or a
                    // NotSupportedException, image stays null and the file is treated as absent.
                    if (image != null && image.Exists)
                    {
                        string information =
                            Resources.StringTable.Format(
                            "UIM_CS_MSG_FOLDER_CONTAINS_FILE",
                            item.Text) + ". " +
                            Resources.StringTable.GetString(
                            "UIM_CS_MSG_REPLACE_EXISTING_FILE");

                        // Answering No reopens the editor on that row; Yes keeps the name and
                        // moves on to the next disk.
                        if (DialogResult.No == MessageBox.Show(information,
                            this.HeaderTitle,
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            m_lvDestFiles.LabelEdit = true;
                            m_lvDestFiles.Items[item.Index].Selected = true;
                            m_lvDestFiles.SelectedItems[0].BeginEdit();
                            this.Cursor = Cursors.Default;
                            return false;
                        }
                    }
                }

                // We've already validated this path, so just store it
                // This updates the DestinationPath so that we have a record of what
                // the user requested for a destination location
                DestinationPath = destinationPath;

                // ValidateLocation gets the location the setter stored, the accumulated size
                // constraints and m_bCreateFolder by reference; a failure returns focus to the
                // folder box.
                location = systemInfo.DestinationLocation as FolderLocation;

                bool disableODPV = false;
                if (!ProtectorUtils.ValidateLocation(
                    m_Connection, this.ParentForm, location,
                    lc, ref m_bCreateFolder, null, "ERR_INSUFFICIENT_SPACE",
                    true, false, ref disableODPV))
                {
                    m_cbFolder.Focus();
                    m_cbFolder.SelectAll();
                    this.Cursor = Cursors.Default;
                    return false;
                }
            }

            // A scheduled server job only gets ShowPage(OptionsPage, true). Otherwise OptionsPage
            // gets false, and GeneralOptionsPage gets true only when IsAgentVersion85 is set or
            // the type is neither VHD nor VHDX, and the job is scheduled or is a non-server,
            // non-VHD, non-VHDX conversion; false in every other case. Example: an unscheduled VHD
            // job gets false for both.
            if (m_bIsEsx && WizardConvert.IsScheduleP2VJob)
            {
                wiz.ShowPage(WizardConvert.PageType.OptionsPage, true);
            }
            else
            {
                if (WizardConvert.IsAgentVersion85||
                    (!m_bIsVhd && !m_bIsVhdx))
                {
                    if (WizardConvert.IsScheduleP2VJob ||
                       (!m_bIsEsx && !m_bIsVhd && !m_bIsVhdx))
                    {
                        wiz.ShowPage(WizardConvert.PageType.OptionsPage, false);
                        wiz.ShowPage(WizardConvert.PageType.GeneralOptionsPage, true);
                    }
                    else //m_bIsEsx || m_bIsVhd || m_bIsVhdx
                    {
                        wiz.ShowPage(WizardConvert.PageType.OptionsPage, false);
                        wiz.ShowPage(WizardConvert.PageType.GeneralOptionsPage, false);
                    }
                }
                else //m_bIsVhd || m_bIsVhdx
                {
                    wiz.ShowPage(WizardConvert.PageType.OptionsPage, false);
                    wiz.ShowPage(WizardConvert.PageType.GeneralOptionsPage, false);
                }
            }

            // Disk sizes are recomputed from the included volumes only after every check has
            // passed.
            ResetDiskSize();

            this.Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Handler for to do Esx stuff since there is duplicated logic
        /// </summary>
        private bool NextEsx()
        {
            // Checks that server, user name and import path are filled, copies them with the
            // password and key into the job's import location, converts the import path into the
            // stored form, and then, unless a datastore browse already supplied the path,
            // validates it on the server while the page is disabled.
            IP2vSystemInfo systemInfo =
                ((WizardConvert)wizardParent).GetCurrentJob();

            if (string.IsNullOrEmpty(this.m_cbFolder.Text.Trim()) ||
                string.IsNullOrEmpty(this.m_netCredentialsControl.UserName) ||
                string.IsNullOrEmpty(this.m_cbImportLocation.Text.Trim()))
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("ERR_MISSING_ESX_DATA"),
                    this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Focus goes to the first empty field, in the same order as the test above.
                if (string.IsNullOrEmpty(this.m_cbFolder.Text.Trim()))
                {
                    this.m_cbFolder.Focus();
                }
                else if (string.IsNullOrEmpty(this.m_netCredentialsControl.UserName))
                {
                    this.m_netCredentialsControl.SetFocusOnUser();
                }
                else if (string.IsNullOrEmpty(this.m_cbImportLocation.Text.Trim()))
                {
                    this.m_cbImportLocation.Focus();
                }
                return false;
            }

            // With no import location yet, a new one is created and attached to the job, so the
            // assignments below always land in the job.
            if (m_locImport == null)
            {
                m_locImport = new ESXLocation();
                systemInfo.ESXImportLocation = m_locImport;
            }

            // Save information in ESXLocation
            m_locImport.Server = this.m_cbFolder.Text.Trim();
            m_locImport.Username = this.m_netCredentialsControl.UserName;
            if (this.m_netCredentialsControl.IsPasswordEncrypted)
            {
                m_locImport.EncryptedPassword = this.m_netCredentialsControl.EncryptedPwd;
            }
            else
            {
                m_locImport.Password = this.m_netCredentialsControl.SecurePwd.ToPlainString();
            }
            m_locImport.EncryptedKey = m_strServerKey;
            // Free space check is susceptible to a bug in how the engine
            // is calculating bytes to megabytes.  For ESX, the image size
            // is usually the size of the source volume, and can take a while
            // to complete.  Besides, one can argue that it's quite an overkill
            // to make ESX supporting binaries on every end point

            // Add prefixes to import location, agent doesn't want user to worry about
            // ESX details.  This is susceptible to break if the user looks directly at jobs
            // but is expedient for now until the V1 agent is revamped
            string fullpath = string.Empty;

            // -- start string modification (VirtualCenter)
            fullpath = this.m_cbImportLocation.Text.Trim();

            // there's no prefix for a VirtualCenter location, so append the obligatory ESX volume location
            // in the case where we're browsing through a VC or higher ESX agent
            string[] agentversion = m_Connection.AgentVersion.Split('.');
            // Only the first two dot-separated parts of the agent version are used, for the 8.5
            // bracket test below.
            int MajorAgentVersion = int.Parse(agentversion[0]);
            int MinorAgentVersion = int.Parse(agentversion[1]);
            string dataStore = string.Empty;
            string relativePath = string.Empty;

            // the latest version of the agent (8.5) provides a prefix of the datastore alias enclosed
            // in brackets.  we need to convert this alias to the actual path in the folders under /vmfs/volumes.
            // (for defects T486311, T469097, and perhaps T480176.)
            if (MajorAgentVersion == 8 && MinorAgentVersion >= 5 && fullpath.StartsWith("[") && fullpath.IndexOf(']') > 0)
            {
                // Example: "[ds1] vms/a" gives dataStore "ds1" and index 6, so fullpath becomes
                // "/vmfs/volumes/ds1/vms/a". For "[ds1]" or "[ds1] " the index is not inside the
                // string, so fullpath becomes "/vmfs/volumes/ds1".
                dataStore = fullpath.Substring(
                    fullpath.IndexOf('[') + 1,
                    fullpath.IndexOf(']') - 1);

                int index = fullpath.IndexOf(']') + 2;
                if (index < fullpath.Length)
                {
                    relativePath = fullpath.Substring(index);
                    fullpath = IMPORT_ESX_PATH_PREFIX + dataStore + "/" + relativePath;
                }
                else
                {
                    fullpath = IMPORT_ESX_PATH_PREFIX + dataStore;
                }
            }

            // trim any trailing slashes that might exist at this point
            while (fullpath.EndsWith("/"))
            {
                // Example: "/vmfs/volumes/ds1/vms//" loses both trailing slashes. Paths without
                // the bracket prefix, or from other agent versions, are stored as typed apart from
                // this trimming.
                fullpath = fullpath.Substring(0, fullpath.Length - 1);
            }

            m_locImport.Path = fullpath;
            // -- end string modification (VirtualCenter)

            LocationConstraints lc = new LocationConstraints();
            lc.Context = eLOCATION_CONTEXT.LC_CONTEXT_NORMAL;

            // After an accepted browse the path came from the server's own listing, so the remote
            // check is skipped and the job data set above is kept.
            if (!validateESXRequired)
                return true;

            //Check whether the agents have write access to enter folder or not
            //while we know if enter folder does not exist, but we could create it.

            this.Cursor = Cursors.WaitCursor;
            // Disabling the page also shows the wait label; the finally block re-enables it
            // whichever way the call ends.
            this.EnablePage(false);

            Func<string, string, bool, SecureString, string, string, Tuple<bool, bool>> dIsESXValid = IsESXValid;
            // IsESXValid is started through the delegate's BeginInvoke, but EndInvoke follows at
            // once, so this method waits for the result, and an exception from IsESXValid is
            // rethrown by EndInvoke into the catch below. It receives the import text as typed,
            // not the converted m_locImport.Path.
            var isValidResult = dIsESXValid.BeginInvoke(m_cbFolder.Text, m_netCredentialsControl.UserName,
                        m_netCredentialsControl.IsPasswordEncrypted,
                        m_netCredentialsControl.SecurePwd,
                        m_netCredentialsControl.IsPasswordEncrypted ? m_netCredentialsControl.EncryptedPwd : string.Empty, m_cbImportLocation.Text, null, null);

            bool bResult, isExpired;
            try
            {
                // Item1 is the expiry flag and Item2 the validation result, in the order
                // IsESXValid builds the tuple.
                Tuple<bool, bool> result = dIsESXValid.EndInvoke(isValidResult);
                isExpired = result.Item1;
                bResult = result.Item2;
                if (isExpired)
                {
                    UI.Forms.AlertDialog.ShowError(this.wizardParent.Text, Resources.StringTable.GetString("ERROR_ESX_HAS_EXPIRED"));
                    return false;
                }
            }
            catch (Exception)
            {
                // Any failure to reach or validate the server is reported as a validation failure
                // with a hint to check the credentials, and focus returns to the server field.
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(Resources.StringTable.GetString("ERR_VALIDATE_IMAGE_LOCATION"), this.m_cbImportLocation.Text));
                sb.Append("\n\n");
                sb.Append(Resources.StringTable.GetString("ESX_VERIFY_CREDENTIALS"));
                AlertDialog ad = new AlertDialog(AlertDialog.SeverityLevel.Error,
                            Resources.StringTable.GetString("ESX_FAILED_TO_VALIDATE"),
                            sb.ToString(),
                            string.Empty, string.Empty, string.Empty, null);
                ad.StartPosition = FormStartPosition.CenterParent;
                ad.ShowDialog(this);
                this.m_cbFolder.Focus();
                return false;
            }
            finally
            {
                this.EnablePage(true);
                this.Cursor = Cursors.Default;
            }

            // A completed call that returns false reports the import path only and focuses the
            // import-path box.
            if (!bResult)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(Resources.StringTable.GetString("ERR_VALIDATE_IMAGE_LOCATION"), this.m_cbImportLocation.Text));

                AlertDialog ad = new AlertDialog(AlertDialog.SeverityLevel.Error,
                            Resources.StringTable.GetString("ESX_FAILED_TO_VALIDATE"),
                            sb.ToString(),
                            string.Empty, string.Empty, string.Empty, null);
                ad.StartPosition = FormStartPosition.CenterParent;
                ad.ShowDialog(this);
                m_cbImportLocation.Focus();
            }

            return bResult;
        }

        public override string ToString()
        {
            IP2vSystemInfo systemInfo =
                ((WizardConvert)wizardParent).GetCurrentJob();

            if (systemInfo == null)
                return string.Empty;

            // SERVER20_0 is the fallback when the VMDK options are missing, so such a job is
            // described as the server VMDK type; for types other than VMDK, VHD and VHDX the type
            // line stays empty.
            eVMDK_TARGET_OPTIONS target = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_SERVER20_0;
            if (systemInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VMDK)
            {
                IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;
                if (systemInfo2 != null)
                {
                    IVmdkDiskOptions vmdkOptions = systemInfo2.Options as IVmdkDiskOptions;
                    if (vmdkOptions != null)
                    {
                        target = vmdkOptions.TargetProduct;
                    }
                }
            }

            string type = string.Empty;
            switch (systemInfo.DestinationConversionType)
            {
                case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VMDK:
                    if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION4_0)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_4");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION5_0)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_5");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION6_0)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_6");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_WORKSTATION8_0)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_8");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_SERVER20_0)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_VMDK") + " - " + Resources.StringTable.GetString("CBX_VMDK_SERVER");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_VMWARE_ESX20)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK");
                    }
                    else if (target == eVMDK_TARGET_OPTIONS.eVMDK_TARGET_OPTIONS_VMWARE_ESX30)
                    {
                        type = Resources.StringTable.GetString("CBX_CONVERT_SEL_ESX_VMDK");
                    }

                    break;
                case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHD:
                    type = Resources.StringTable.GetString("CBX_ITEM_SEL_VHD");
                    break;
                case eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHDX:
                    type = Resources.StringTable.GetString("CBX_ITEM_SEL_VHDX");
                    break;
            }

            // Redundant
            string ckSel = "[  ]";

            // Make sure the user is looking at Per System or Date details.
            StringBuilder iReview = new StringBuilder();
            iReview.AppendLine(Resources.StringTable.GetString("MSG_CONVERT_DEST_TYPE"));
            iReview.AppendLine("\t" + type);
            iReview.AppendLine(string.Empty);

            if (m_bIsEsx)
            {
                //Sokrates v2.0 destination page review message
                iReview.AppendLine(Resources.StringTable.GetString(
                    "MSG_CONVERT_SERVER_NAME") + " " + this.m_cbFolder.Text.Trim());
                iReview.AppendLine("\t" + Resources.StringTable.GetString(
                    "MSG_CONVERT_USER_NAME") + " " + this.m_netCredentialsControl.UserName);
                iReview.AppendLine("\t" + Resources.StringTable.GetString(
                    "MSG_CONVERT_IMPORT_LOCATION") + " " + this.m_cbImportLocation.Text.Trim());
            }
            else
            {
                //Sokrates v2.0 destination page review message
                iReview.AppendLine(Resources.StringTable.GetString(
                    "MSG_CONVERT_FOLDER_FOR_VIRTUAL_DISK"));
                iReview.AppendLine("\t" + this.m_cbFolder.Text.Trim());
            }

            if (IsViewBySystem || IsViewByDate)
            {
                if (WizardConvert.IsAgentVersion85)
                {
                    if (m_checkBoxOneDiskPerVolume.Checked)
                    {
                        ckSel = "[X]";
                    }
                }
            }

            iReview.AppendLine(string.Empty);
            iReview.AppendLine(Resources.StringTable.GetString("CONVERT_DISK_FILENAMES"));
            foreach (DiskListViewItem item in m_lvDestFiles.Items)
            {
                // SubItems[1] is the volume column added by the DiskInfo setter, while item.Text
                // is the file name column, which the designer places first.
                iReview.AppendLine(string.Format("\t{0}: {1}",
                    item.SubItems[1].Text, item.Text));
            }

            if (IsViewBySystem || IsViewByDate)
            {
                if (WizardConvert.IsAgentVersion85)
                {
                    iReview.AppendLine("\t" + ckSel + " " + Resources.StringTable.GetString(
                        "MSG_CONVERT_SEL_ONEDISKPERVOLUME"));
                }
            }

            return iReview.ToString();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// F2 starts a rename exactly as the Rename button does.
        /// </summary>
        private void m_lvDestFiles_KeyUp(object sender,
            KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                m_btnRename_Click(sender, null);
            }
        }

        /// <summary>
        /// Sets each created disk's SizeMB to the sum of its included volumes' SizeMB. Example:
        /// included volumes of 40960 and 10240 MB give 51200. A sum of 0 leaves SizeMB unchanged;
        /// the sum is kept as a uint.
        /// </summary>
        private void ResetDiskSize()
        {
            IP2vSystemInfo systemInfo =
                ((WizardConvert)wizardParent).GetCurrentJob();

            var disks = systemInfo.Disks as object[];
            if (disks == null || disks.Length == 0)
                return;

            foreach (VProObj.IP2vDiskInfo disk in disks)
            {
                if (disk.CreateVirtualDisk && disk.Volumes != null)
                {
                    object[] volumes = disk.Volumes as object[];
                    uint iVolCount = 0;

                    if (volumes != null)
                    {
                        iVolCount = (volumes.Cast<VProObj.IP2vVolumeInfo>().Where(volume => volume.IncludeInVirtualDisk)).Aggregate(iVolCount, (current, volume) => (uint)(current + volume.SizeMB));
                    }

                    if (iVolCount > 0)
                    {
                        disk.SizeMB = iVolCount;
                    }
                }
            }
        }

        /// <summary>
        /// Derives a disk name from a source image file name: drops the extension, then repeatedly
        /// cuts a trailing three-digit group together with a preceding "_i". Example:
        /// "pc1_C_Drive_i001_i002.v2i" becomes "pc1_C_Drive_i001", then "pc1_C_Drive". Three
        /// trailing digits without "_i" are still cut and end the loop, so "disk123" gives "disk".
        /// Null or empty input comes back unchanged.
        /// </summary>
        private static string GetImageFileName(String sFileName)
        {
            if (!string.IsNullOrEmpty(sFileName))
                sFileName = Path.GetFileNameWithoutExtension(sFileName);
            bool bLoop = true;

            // Loop and remove number+'_'+'i' from file names
            while (bLoop)
            {
                bLoop = false;
                if (sFileName != null)
                {
                    int len = sFileName.Length;
                    // Get rid of number+'_'+'i' added by the agent control stub for images in the same backup session
                    if ((len > 2 && Char.IsDigit(sFileName[len - 1]) && Char.IsDigit(sFileName[len - 2]) && Char.IsDigit(sFileName[len - 3])))
                    {
                        // Check if there are no characters other than digits
                        sFileName = sFileName.Substring(0, sFileName.Length - 3);
                        if (sFileName.EndsWith("_i"))
                        {
                            sFileName = sFileName.Substring(0, sFileName.Length - 2); // remove the starting of multi tape
                            bLoop = true;
                        }
                    }
                }
            }
            return sFileName;
        }

        /// <summary>
        /// Rebuilds the job's disk layout from the one-disk-per-volume setting, then the list.
        /// sender is null when Activate calls it and the checkbox when its value changes;
        /// isTextChanged records that difference and decides whether file names are regenerated.
        /// </summary>
        private void checkBoxOneDiskPerVolume_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!m_bIsInitialized)
                return;

            // In file-name view, or when IsAgentVersion85 is not set, the disks are left as they
            // are and only the list is rebuilt.
            if (IsViewByFileName || !WizardConvert.IsAgentVersion85)
            {
                InitDiskListViewCtrl();
                return;
            }

            bool isTextChanged = (sender != null);

            WizardConvert wiz = (WizardConvert)wizardParent;
            IP2vSystemInfo systemInfo = wiz.GetCurrentJob();

            ((IP2vSystemInfo2)systemInfo).OneDiskPerVolume = m_checkBoxOneDiskPerVolume.Checked;

            List<IP2vVolumeInfo> volumesToConvert = new List<IP2vVolumeInfo>();

            var disks = systemInfo.Disks as object[];
            int totalVolumesCount = 0;

            if (disks == null || disks.Length == 0)
                return;

            // Every volume of every disk is counted, included or not, because the checked branch
            // creates a disk for each; included volumes are collected separately. Example: a disk
            // with C: and D:, only C: included, gives totalVolumesCount 2 and one volume to
            // convert.
            foreach (var volume in disks.Cast<IP2vDiskInfo>().Where(disk => disk.Volumes != null).SelectMany(disk => (disk.Volumes as Object[]).Cast<IP2vVolumeInfo>()))
            {
                totalVolumesCount++;
                // Look for the volumes to include
                if (volume.IncludeInVirtualDisk)
                {
                    volumesToConvert.Add(volume);
                }
            }

            IP2vSystemInfo2 systemInfo2 = systemInfo as IP2vSystemInfo2;

            object[] volumesToConvertFiltered = new Object[volumesToConvert.Count];
            int count = 0;

            List<String> foundUsageTypes = new List<string>();

            // Each included volume needs a UsageType; missing ones are filled from the matching
            // live volume through GetVolume, and foundUsageTypes, shared across this loop, keeps
            // two wildcard-letter volumes from getting the same volume's UsageType.
            // VolumesToConvert then holds the GenericIDs of the included volumes in collection
            // order.
            foreach (var volume in volumesToConvert)
            {
                var volume3 = (VProObj.IP2vVolumeInfo3)volume;
                if (string.IsNullOrEmpty(volume3.UsageType))
                {
                    Trace.WriteLine(string.Format("UsageType for drive {0}-{1} was not correctly set by Conversion Source selection page. Being set in destination page.",
                        volume3.DriveLetter, volume3.VolumeID));
                    IVolume6 volumeObject = GetVolume(volume3, foundUsageTypes);

                    if (volumeObject != null)
                    {
                        volume3.UsageType = volumeObject.UsageType;
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("Invalid volume selected for conversion. UsageType cannot be identified for {0}", volume3.DriveLetter));
                    }
                }
                volumesToConvertFiltered[count++] = volume3.GenericID;
            }

            systemInfo2.VolumesToConvert = volumesToConvertFiltered;

            // Replaces Disks with one single-volume disk per volume, each with a copy of its
            // parent's location, the parent's device number and no options; volumes that are not
            // included still get a disk, marked not to be created. Example: a disk holding C: and
            // D: becomes two disks with the same device number.
            if (m_checkBoxOneDiskPerVolume.Checked)
            {
                // One Disk Per Volume is checked so that every volume goes to its own disk
                object[] newDisks = new object[totalVolumesCount];

                int iCount = 0;
                foreach (var disk in disks.Cast<IP2vDiskInfo>().Where(disk => disk.Volumes != null))
                {
                    object[] volumes = disk.Volumes as Object[];
                    if (volumes != null)
                    {
                        foreach (IP2vVolumeInfo volume in volumes)
                        {
                            // Every volume will have its own disk
                            P2vDiskInfo newDisk = new P2vDiskInfo();
                            newDisk.CreateVirtualDisk = volume.IncludeInVirtualDisk;
                            newDisk.DeviceNumber = disk.DeviceNumber;
                            newDisk.Options = null; // Use same LSI logic controller for multiple disk

                            newDisks[iCount++] = newDisk;

                            // Create a single-volume array
                            object[] singleArray = new object[1];
                            singleArray[0] = volume;

                            FolderLocation location = disk.Location.Copy() as FolderLocation;

                            // The name comes from the volume's source file through
                            // GetImageFileName when it is unset, when the user toggled the
                            // checkbox, or when no name has been edited; otherwise the name copied
                            // from the parent location stays.
                            if (string.IsNullOrEmpty(location.FileSpec) || isTextChanged || !WizardConvert.IsSourceFileChanged)
                            {
                                string Filename;
                                Filename = volume.SourceLocation.DisplayFilename;
                                location.FileSpec = GetImageFileName(Filename);
                            }

                            // Example: a VMDK job gets ".vmdk" when the copied location has no
                            // extension.
                            if (string.IsNullOrEmpty(location.Extension))
                            {
                                location.Extension =
                                    "." + DiskListViewItem.GetTypeExtension(systemInfo.DestinationConversionType);
                            }
                            newDisk.Location = location;

                            newDisk.Volumes = singleArray;
                        }
                    }
                }
                systemInfo.Disks = newDisks;
            }
            else
            {
                // Unchecked: the layout comes from the date-view grouping below or from the
                // reloaded system file, and it replaces Disks at the end only when a temporary job
                // was obtained.
                IImageLocation location2 = null;
                // One Disk Per Volume is unchecked so create appropriate
                // number of disks and volumes

                // Create temporary P2vSystemInfo so we can check to see
                // what the existing number of drives and volumes were
                IP2vSystemInfo systemInfoTemp = null;
                VProAuto.IProtectorAuto4 protector = (VProAuto.IProtectorAuto4)
                    m_Connection.Protector;

                // If View By Date was selected, then don't take the default behavior for
                // determining volume-disk layout from the .sv2i file.  Simulate the logic
                // that the agent uses, instead.
                if (IsViewByDate)
                {
                    systemInfoTemp = wiz.GetCurrentJob();
                    List<IP2vVolumeInfo> volumeBuckets = null;
                    var deviceVolumeMap = new Dictionary<string, List<IP2vVolumeInfo>>();
                    var volumeIter = 0;
                    // Initialize device to volume map
                    foreach (VProObj.IP2vVolumeInfo volume in volumesToConvert)
                    {
                        // Groups the included volumes by the device ID of each volume's first
                        // segment, read from the agent by VolumeID, and records that segment's
                        // sector size on volumes that support it. Example: C: and D: on one device
                        // and E: on another give two groups.
                        var segment = (ISegment)((object[])(protector.get_Volume(volume.VolumeID) as VProObj.IVolume3).Segments)[0];
                        bool volumeAdded = false;
                        foreach (var volumeDeviceMap in deviceVolumeMap)
                        {
                            // Add to device <-> volumes map
                            if (volumeDeviceMap.Key == segment.DeviceId)
                            {
                                VProObj.IP2vVolumeInfo4 volumeInfo = volume as VProObj.IP2vVolumeInfo4;
                                if (volumeInfo != null)
                                {
                                    volumeInfo.LogicalSectorSize = segment.SectorSize;
                                }
                                volumeDeviceMap.Value.Add(volume);
                                volumeAdded = true;
                                break;
                            }
                        }
                        if (!volumeAdded)
                        {
                            volumeBuckets = new List<IP2vVolumeInfo>();
                            VProObj.IP2vVolumeInfo4 volumeInfo = volume as VProObj.IP2vVolumeInfo4;
                            if (volumeInfo != null)
                            {
                                volumeInfo.LogicalSectorSize = segment.SectorSize;
                            }
                            volumeBuckets.Add(volume);
                            deviceVolumeMap.Add(segment.DeviceId, volumeBuckets);
                        }
                    }

                    // When rows already exist and this is a refresh, the current disks are kept;
                    // otherwise one disk is built per device group.
                    if (m_lvDestFiles.Items.Count > 0 && !isTextChanged)
                    {
                        systemInfoTemp.Disks = systemInfo.Disks;
                    }
                    else
                    {
                        // Create new disks depending on the number of times we can spread those to volumes
                        object[] disksTemp = new object[deviceVolumeMap.Count];
                        string fileName = null;

                        // Each group becomes one created disk named from the computer name and its
                        // drive letters, with invalid characters stripped and the extension fixed
                        // to ".vmdk". Example: computer "PC1" with C:\ and D:\ builds
                        // "pc1_C:\_D:\_Drive", stored as "pc1_C_D_Drive".
                        foreach (var deviceVolumes in deviceVolumeMap)
                        {
                            var tempDisk = new P2vDiskInfo();
                            var tempVolumes = new object[deviceVolumes.Value.Count];
                            int iVol = 0;
                            //EN-64491. Set the default file name on invalid chars
                            if (systemInfo.ComputerName.Contains("."))
                            {
                                fileName = Dns.GetHostEntry(IPAddress.Parse(systemInfo.ComputerName)).HostName.ToUpper() + "_";
                            }
                            else
                            {
                                fileName = systemInfo.ComputerName.ToLower() + "_";
                            }
                            var location = (IFolderLocation)systemInfo.DestinationLocation.Copy();
                            foreach (P2vVolumeInfo tempVolume in deviceVolumes.Value)
                            {
                                tempVolumes[iVol++] = tempVolume;
                                fileName = fileName + tempVolume.DriveLetter.ToUpper() + "_";
                            }

                            fileName = fileName + "Drive";
                            foreach (var c in Path.GetInvalidFileNameChars())
                            {
                                if (fileName.IndexOf(c) != -1)
                                    fileName = fileName.Replace(new string(c, 1),
                                        string.Empty);
                            }
                            location.FileSpec = fileName;
                            location.Extension = ".vmdk";

                            tempDisk.Location = location;
                            tempDisk.Volumes = tempVolumes;
                            tempDisk.CreateVirtualDisk = true;
                            // volumeIter advances once per device group, filling disksTemp in the
                            // map's enumeration order.
                            disksTemp[volumeIter] = tempDisk;
                            volumeIter++;
                        }
                        systemInfoTemp.Disks = disksTemp;
                    }
                    
                }
                else
                {
                    // Normal flow
                    try
                    {
                        // Reloads the system file named by Sv2iFileLocation to get its
                        // disk-to-volume layout; an empty DisplayFilename skips the load, and a
                        // failed load is only traced, leaving Disks unchanged.
                        location2 = systemInfo2.Sv2iFileLocation;
                        if (location2.DisplayFilename.Length > 0)
                        {
                            systemInfoTemp = protector.LoadSV2i(location2) as IP2vSystemInfo;
                        }
                    }
                    catch (Exception error)
                    {
                        Trace.WriteLine(error);
                    }


                    if (systemInfoTemp != null)
                    {
                        disks = systemInfoTemp.Disks as Object[];
                        if (disks == null || disks.Length == 0)
                            return;

                        // Compute list of disks and volumes enumerated by previous "view by system" call
                        // with volumes to delete and create new disks if needed
                        foreach (IP2vDiskInfo tempDisk in disks)
                        {
                            // Each loaded disk starts excluded and becomes a created disk when one
                            // of its volumes matches an included volume by VolumeID; a match also
                            // takes over the included volume's encrypted source password and
                            // sector size.
                            tempDisk.CreateVirtualDisk = false;
                            object[] tempVolumes = tempDisk.Volumes as Object[];
                            if (tempVolumes != null)
                                foreach (IP2vVolumeInfo tempVolume in tempVolumes)
                                {
                                    // Initialize to "do not include in virtual disk" flag
                                    tempVolume.IncludeInVirtualDisk = false;
                                    foreach (IP2vVolumeInfo volume in volumesToConvert)
                                        if (tempVolume.VolumeID == volume.VolumeID)
                                        {
                                            tempVolume.IncludeInVirtualDisk = true; // Include in virtual disk
                                            tempVolume.SourceEncryptedPassword = volume.SourceEncryptedPassword; // Keep
                                            // Initialize with right LogicalSectorSize
                                            if (tempVolume is IP2vVolumeInfo4 && volume is IP2vVolumeInfo4)
                                                ((IP2vVolumeInfo4)tempVolume).LogicalSectorSize = ((IP2vVolumeInfo4)volume).LogicalSectorSize;
                                            tempDisk.CreateVirtualDisk = true; // Create at least one virtual disk
                                            break;
                                        }
                                }

                            // Re-initialize disk parameters according to current system info
                            foreach (IP2vDiskInfo disk in systemInfo.Disks as Object[])
                                if (disk.DeviceNumber == tempDisk.DeviceNumber)
                                {
                                    // Location and options come from the current disk with the
                                    // same device number, so the destination folder and settings
                                    // already in the job carry over to the reloaded layout.
                                    tempDisk.Location = disk.Location;
                                    tempDisk.Options = disk.Options;
                                    break;
                                }

                            if (tempDisk.CreateVirtualDisk)
                            {
                                FolderLocation location = tempDisk.Location as FolderLocation;
                                // Same regeneration rule as the checked branch: a disk with
                                // exactly one chosen volume is named after its source file, while
                                // a multi-volume disk gets an empty FileSpec, so DiskListViewItem
                                // builds the computer-and-drives default.
                                if (string.IsNullOrEmpty(location.FileSpec) || isTextChanged || !WizardConvert.IsSourceFileChanged)
                                {
                                    // If filename not set or defaulted, then default to using first volume because
                                    // the number of volumes might be subject to change.
                                    if (tempVolumes != null)
                                    {
                                        IP2vVolumeInfo tempVolume = null;

                                        // take filename from source file path
                                        bool isMultiVolumeDisk = false;
                                        foreach (IP2vVolumeInfo volume in tempVolumes)
                                        {
                                            if (volume.IncludeInVirtualDisk)
                                            {
                                                if (tempVolume == null)
                                                    tempVolume = volume;
                                                else
                                                    isMultiVolumeDisk = true;
                                            }
                                        }

                                        location.FileSpec = "";
                                        // filenames are set in DiskListViewItem class. this generic
                                        // filename is only set here.
                                        // Only a disk with a single chosen volume
                                        // takes the name of its source file.
                                        if (!isMultiVolumeDisk && tempVolume != null)
                                        {
                                            location.FileSpec = GetImageFileName(tempVolume.SourceLocation.DisplayFilename);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (systemInfoTemp != null)
                    systemInfo.Disks = systemInfoTemp.Disks;
            }
            // Sizes are recomputed for the new layout before the list is rebuilt from it, and
            // Rename follows the surviving selection.
            ResetDiskSize();
            InitDiskListViewCtrl();
            m_btnRename.Enabled = m_lvDestFiles.SelectedItems.Count > 0;
        }

        /// <summary>
        /// Requires a server name of at least two characters, a user name and a password before
        /// opening the datastore browser with them. An accepted dialog puts its ImportPath in the
        /// combo box and only then clears validateESXRequired, because setting the text fires
        /// cbImportLocation_TextChanged, which sets it back to true.
        /// </summary>
        private void BrowseImportLocation_Click(object sender, EventArgs e)
        {
            string DestinationHost = this.m_cbFolder.Text.Trim();

            string username = this.m_netCredentialsControl.UserName;
            // The password goes out encrypted when the control holds an encrypted one, otherwise
            // as plain text.
            string password = (this.m_netCredentialsControl.IsPasswordEncrypted) ? this.m_netCredentialsControl.EncryptedPwd :
                this.m_netCredentialsControl.SecurePwd.ToPlainString();

            if (DestinationHost.Length < 2 || username.Length <= 0 || password.Length <= 0)
            {
                string conMsg = Resources.StringTable.GetString("ESX_CONNECTION_FAILURE");
                string verifyMsg = Resources.StringTable.GetString("ESX_VERIFY_CREDENTIALS");
                UI.Forms.AlertDialog ad = new UI.Forms.AlertDialog(UI.Forms.AlertDialog.SeverityLevel.Error,
                    this.ParentForm.Text, conMsg, verifyMsg, null, null, null, null);
                ad.StartPosition = FormStartPosition.CenterParent;
                ad.ShowDialog(this);
                this.m_cbFolder.Focus();
                return;
            }
            // Make sure we can connect to the server before we show the dialog
            using (var dlg = new BrowseEsxDataStoreDlg())
            {
                dlg.Server = DestinationHost;
                dlg.Username = username;
                dlg.Password = password;

                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    this.m_cbImportLocation.Text = dlg.ImportPath;
                    validateESXRequired = false;
                }
                else
                {
                    this.m_cbImportLocation.Focus();
                }
            }
        }

        #endregion

        private void WizPageConvertDestination_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Server mode lists the import paths of saved locations whose server equals the combo text
        /// exactly. Folder mode copies a selected network destination's user and encrypted password
        /// into the credentials control and clears both for a plain folder destination; typed text
        /// matching no item changes nothing.
        /// </summary>
        private void m_cbFolder_SelectedValueChanged(object sender, EventArgs e)
        {
            if (m_bIsEsx)
            {
                this.m_cbImportLocation.Items.Clear();
                if (m_lEsxLocs != null)
                {
                    foreach (IESXLocation sBuf in m_lEsxLocs)
                    {
                        if (sBuf.Server == m_cbFolder.Text)
                        {
                            this.m_cbImportLocation.Items.Add(sBuf.Path);
                        }
                    }
                }
            }
            else
            {
                BackupDestinationItem backupDestination = m_cbFolder.SelectedItem as BackupDestinationItem;
                if (backupDestination != null)
                {
                    if (backupDestination.Location is INetworkLocation)
                    {
                        INetworkLocation networkLocation = backupDestination.Location as INetworkLocation;
                        m_netCredentialsControl.UserName = networkLocation.NetworkUser;
                        m_netCredentialsControl.SetPassword(networkLocation.EncryptedPassword);
                    }
                    else if (backupDestination.Location is IFolderLocation)
                    {
                        m_netCredentialsControl.UserName = string.Empty;
                        m_netCredentialsControl.SetPassword(string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing until the page sits in a form. Next is enabled when server, user name and
        /// import path are all non-blank in server mode, or the folder is non-blank in folder mode;
        /// the page buttons are refreshed only when the host form's base type is
        /// VPro.GaldaLia.VProWizard.
        /// </summary>
        private void EnableNextButton()
        {
            if (this.ParentForm == null)
            {
                return;
            }

            if (m_bIsEsx)
            {
                if (string.IsNullOrEmpty(this.m_cbFolder.Text.Trim()) ||
                    string.IsNullOrEmpty(this.m_netCredentialsControl.UserName) ||
                    string.IsNullOrEmpty(this.m_cbImportLocation.Text.Trim()))
                {
                    this.EnableButtonNext = false;
                }
                else
                {
                    this.EnableButtonNext = true;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.m_cbFolder.Text.Trim()))
                {
                    this.EnableButtonNext = false;
                }
                else
                {
                    this.EnableButtonNext = true;
                }
            }
            if (this.ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
            {
                ((UI.Wizards.ClassicWizard)this.ParentForm).UpdatePageButtons();
            }
        }

        /// <summary>
        /// Server mode needs a user name for Next, so each change rechecks the button.
        /// </summary>
        private void m_netCredentialsControl_OnUsernameChanged(object sender, EventArgs e)
        {
            EnableNextButton();
        }

        /// <summary>
        /// Any change of the import path, typed or set in code, marks it for validation in NextEsx.
        /// </summary>
        private void cbImportLocation_TextChanged(object sender, EventArgs e)
        {
            this.validateESXRequired = true;
            EnableNextButton();
        }

        /// <summary>
        /// This function retrieves the Volume Object for a corresponding volume (IP2vVolumeInfo).
        /// As V2P doesn't maintain the volume guid, this function retrieves the object from a list of traversed volumes.
        /// To Convert a file UsageType has to be specified for a volume.
        /// </summary>
        /// <param name="volumeToConvert"></param>
        /// <param name="foundUsageTypes"></param>
        /// <returns></returns>
        private IVolume6 GetVolume(VProObj.IP2vVolumeInfo3 volumeToConvert, List<String> foundUsageTypes)
        {
            // Returns the first live volume whose mount point equals the drive letter, ignoring
            // case, and whose UsageType is not yet in foundUsageTypes. Only wildcard-letter
            // requests add the returned UsageType, so a second wildcard request skips the volume
            // already handed out, while lettered volumes never block each other. Returns null when
            // nothing matches.
            IVolume6 rvalue = null;
            foreach (VProObj.Volume volume in ProtectorUtils.AllVolumes(m_Connection))
            {
                if (string.Compare(volume.MountPoint, volumeToConvert.DriveLetter, true) == 0)
                {
                    IVolume6 volumeObject = volume as IVolume6;
                    if (volumeObject != null && !foundUsageTypes.Contains(volumeObject.UsageType))
                    {
                        if (string.Compare(volumeToConvert.DriveLetter, "*:\\", true) == 0)
                            foundUsageTypes.Add(volumeObject.UsageType);

                        rvalue = volumeObject;
                        break;
                    }
                }
            }
            return rvalue;
        }

        /// <summary>
        /// This function enables or disables the wizard buttons as well as is used to show
        /// the wait message indicating the change in control.
        /// </summary>
        /// <param name="bEnabled"></param>
        private void EnablePage(bool bEnabled)
        {
            // Toggles Next, Back and every direct child control together and shows the wait label
            // only while disabled; exceptions are swallowed so this call cannot interrupt NextEsx.
            try
            {
                this.EnableButtonNext = bEnabled;
                this.EnableButtonBack = bEnabled;

                WizardConvert wizardConvert = this.wizardParent as WizardConvert;

                if (wizardConvert != null)
                {
                    wizardConvert.UpdatePageButtons();
                }

                foreach (Control control in this.Controls)
                {
                    control.Enabled = bEnabled;
                }

                m_lblWaitInformation.Visible = m_lblWaitInformation.Enabled = !bEnabled;
            }
            catch (Exception)
            {
                //Do nothing
            }
        }


        private Tuple<bool, bool> IsESXValid(string destinationFolder, string userName, bool isEncrypted, SecureString securePassword, string encryptedPassword, string destinationPath)
        {
            var soap = new EsxSupport.EsxSupport();
            soap.HostName = destinationFolder;
            soap.UserName = userName;
            if (isEncrypted)
            {
                soap.Password = encryptedPassword;
            }
            else
            {
                soap.Password = securePassword.ToPlainString();
            }
            soap.Url = string.Format("https://{0}/sdk", soap.HostName);
            bool bResult = soap.Validate(destinationPath);
            return new Tuple<bool, bool>(soap.HasExpired(), bResult);


        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container's components only when called with disposing true, then
        /// lets the base page release its own resources.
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
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Security.SecureString secureString1 = new System.Security.SecureString();
            this.m_chVolume = new System.Windows.Forms.ColumnHeader();
            this.m_chFilename = new System.Windows.Forms.ColumnHeader();
            this.m_btnRename = new UI.Controls.SymButton();
            this.m_lvDestFiles = new System.Windows.Forms.ListView();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_lblFolder = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_checkBoxOneDiskPerVolume = new System.Windows.Forms.CheckBox();
            this.m_lblExample = new System.Windows.Forms.Label();
            this.btnBrowseImportLocation = new UI.Controls.SymButton();
            this.tbImportLocation = new System.Windows.Forms.TextBox();
            this.lblImportLocation = new System.Windows.Forms.Label();
            this.m_cbFolder = new System.Windows.Forms.ComboBox();
            this.m_cbImportLocation = new System.Windows.Forms.ComboBox();
            this.m_lblServerExample = new System.Windows.Forms.Label();
            this.pbWaitInformation = new System.Windows.Forms.PictureBox();
            this.m_lblWaitInformation = new System.Windows.Forms.Label();
            this.m_lblUnsupportedESXVersion = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_netCredentialsControl = new UCtrlNetCredentials();
            ((System.ComponentModel.ISupportInitialize)(this.pbWaitInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chVolume
            // 
            this.m_chVolume.Text = "*Source Drive";
            this.m_chVolume.Width = 174;
            // 
            // m_chFilename
            // 
            this.m_chFilename.Text = "*Filename";
            this.m_chFilename.Width = 222;
            // 
            // m_btnRename
            // 
            this.m_btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRename.Location = new System.Drawing.Point(437, 247);
            this.m_btnRename.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRename.Name = "m_btnRename";
            this.m_btnRename.Size = new System.Drawing.Size(96, 23);
            this.m_btnRename.TabIndex = 10;
            this.m_btnRename.Text = "*Rename";
            this.m_btnRename.UseVisualStyleBackColor = false;
            this.m_btnRename.Click += new System.EventHandler(this.m_btnRename_Click);
            // 
            // m_lvDestFiles
            // 
            this.m_lvDestFiles.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.m_lvDestFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chFilename,
            this.m_chVolume});
            this.m_lvDestFiles.FullRowSelect = true;
            this.m_lvDestFiles.GridLines = true;
            this.m_lvDestFiles.HideSelection = false;
            this.m_lvDestFiles.Location = new System.Drawing.Point(23, 248);
            this.m_lvDestFiles.MultiSelect = false;
            this.m_lvDestFiles.Name = "m_lvDestFiles";
            this.m_lvDestFiles.Size = new System.Drawing.Size(403, 81);
            this.m_lvDestFiles.TabIndex = 9;
            this.m_lvDestFiles.UseCompatibleStateImageBehavior = false;
            this.m_lvDestFiles.View = System.Windows.Forms.View.Details;
            this.m_lvDestFiles.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_lvDestFiles_AfterLabelEdit);
            this.m_lvDestFiles.SelectedIndexChanged += new System.EventHandler(this.m_lvDestFiles_SelectedIndexChanged);
            this.m_lvDestFiles.DoubleClick += new System.EventHandler(this.m_btnRename_Click);
            this.m_lvDestFiles.KeyUp += new KeyEventHandler(this.m_lvDestFiles_KeyUp);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(437, 23);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 2;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_lblFolder
            // 
            this.m_lblFolder.AutoSize = true;
            this.m_lblFolder.Location = new System.Drawing.Point(20, 7);
            this.m_lblFolder.Name = "m_lblFolder";
            this.m_lblFolder.Size = new System.Drawing.Size(111, 13);
            this.m_lblFolder.TabIndex = 0;
            this.m_lblFolder.Text = "*F&older for virtual disk:";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "*Browse destination folder for the virtual disk(s)...";
            // 
            // m_checkBoxOneDiskPerVolume
            // 
            this.m_checkBoxOneDiskPerVolume.AutoSize = true;
            this.m_checkBoxOneDiskPerVolume.Location = new System.Drawing.Point(23, 225);
            this.m_checkBoxOneDiskPerVolume.Name = "m_checkBoxOneDiskPerVolume";
            this.m_checkBoxOneDiskPerVolume.Size = new System.Drawing.Size(127, 17);
            this.m_checkBoxOneDiskPerVolume.TabIndex = 8;
            this.m_checkBoxOneDiskPerVolume.Text = "*One disk per volume";
            this.m_checkBoxOneDiskPerVolume.UseVisualStyleBackColor = true;
            this.m_checkBoxOneDiskPerVolume.CheckedChanged += new System.EventHandler(this.checkBoxOneDiskPerVolume_CheckedChanged);
            // 
            // m_lblExample
            // 
            this.m_lblExample.AutoSize = true;
            this.m_lblExample.Location = new System.Drawing.Point(20, 202);
            this.m_lblExample.Name = "m_lblExample";
            this.m_lblExample.Size = new System.Drawing.Size(228, 13);
            this.m_lblExample.TabIndex = 7;
            this.m_lblExample.Text = "*(Example: [Storage] usr/bin/VMware Images/)";
            // 
            // btnBrowseImportLocation
            // 
            this.btnBrowseImportLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseImportLocation.Location = new System.Drawing.Point(437, 177);
            this.btnBrowseImportLocation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBrowseImportLocation.Name = "btnBrowseImportLocation";
            this.btnBrowseImportLocation.Size = new System.Drawing.Size(96, 23);
            this.btnBrowseImportLocation.TabIndex = 6;
            this.btnBrowseImportLocation.Text = "*Browse...";
            this.btnBrowseImportLocation.UseVisualStyleBackColor = false;
            this.btnBrowseImportLocation.Click += new System.EventHandler(this.BrowseImportLocation_Click);
            // 
            // tbImportLocation
            // 
            this.tbImportLocation.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.tbImportLocation.Location = new System.Drawing.Point(23, 179);
            this.tbImportLocation.Name = "tbImportLocation";
            this.tbImportLocation.Size = new System.Drawing.Size(403, 20);
            this.tbImportLocation.TabIndex = 5;
            // 
            // lblImportLocation
            // 
            this.lblImportLocation.AutoSize = true;
            this.lblImportLocation.Location = new System.Drawing.Point(20, 163);
            this.lblImportLocation.Name = "lblImportLocation";
            this.lblImportLocation.Size = new System.Drawing.Size(138, 13);
            this.lblImportLocation.TabIndex = 4;
            this.lblImportLocation.Text = "*Import path on ESX server:";
            // 
            // m_cbFolder
            // 
            this.m_cbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cbFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cbFolder.FormattingEnabled = true;
            this.m_cbFolder.Location = new System.Drawing.Point(23, 24);
            this.m_cbFolder.Name = "m_cbFolder";
            this.m_cbFolder.Size = new System.Drawing.Size(403, 21);
            this.m_cbFolder.TabIndex = 1;
            this.m_cbFolder.Visible = false;
            this.m_cbFolder.SelectedValueChanged += new System.EventHandler(this.m_cbFolder_SelectedValueChanged);
            this.m_cbFolder.TextChanged += new System.EventHandler(this.m_cbFolder_TextChanged);
            // 
            // m_cbImportLocation
            // 
            this.m_cbImportLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbImportLocation.FormattingEnabled = true;
            this.m_cbImportLocation.Location = new System.Drawing.Point(23, 179);
            this.m_cbImportLocation.Name = "m_cbImportLocation";
            this.m_cbImportLocation.Size = new System.Drawing.Size(403, 21);
            this.m_cbImportLocation.TabIndex = 5;
            this.m_cbImportLocation.Visible = false;
            this.m_cbImportLocation.TextChanged += new System.EventHandler(this.cbImportLocation_TextChanged);
            // 
            // m_lblServerExample
            // 
            this.m_lblServerExample.Location = new System.Drawing.Point(20, 48);
            this.m_lblServerExample.Name = "m_lblServerExample";
            this.m_lblServerExample.Size = new System.Drawing.Size(406, 27);
            this.m_lblServerExample.TabIndex = 11;
            this.m_lblServerExample.Text = "Example1: ESX03\r\nExample2: 127.28.16.33";
            // 
            // pbWaitInformation
            // 
            this.pbWaitInformation.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.pbWaitInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbWaitInformation.Location = new System.Drawing.Point(23, 335);
            this.pbWaitInformation.Name = "pbWaitInformation";
            this.pbWaitInformation.Size = new System.Drawing.Size(32, 32);
            this.pbWaitInformation.TabIndex = 21;
            this.pbWaitInformation.TabStop = false;
            this.pbWaitInformation.Visible = false;
            // 
            // m_lblWaitInformation
            // 
            this.m_lblWaitInformation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWaitInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblWaitInformation.Location = new System.Drawing.Point(65, 369);
            this.m_lblWaitInformation.Name = "m_lblWaitInformation";
            this.m_lblWaitInformation.Size = new System.Drawing.Size(435, 15);
            this.m_lblWaitInformation.TabIndex = 20;
            this.m_lblWaitInformation.Text = "*Please wait while the destination is being verified.";
            this.m_lblWaitInformation.Visible = false;
            // 
            // m_lblUnsupportedESXVersion
            // 
            this.m_lblUnsupportedESXVersion.Location = new System.Drawing.Point(65, 335);
            this.m_lblUnsupportedESXVersion.Name = "m_lblUnsupportedESXVersion";
            this.m_lblUnsupportedESXVersion.Size = new System.Drawing.Size(460, 30);
            this.m_lblUnsupportedESXVersion.TabIndex = 22;
            this.m_lblUnsupportedESXVersion.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(61, 374);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(435, 15);
            this.label1.TabIndex = 20;
            this.label1.Text = "*Please wait while the destination is being verified.";
            this.label1.Visible = false;
            // 
            // m_netCredentialsControl
            // 
            this.m_netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_netCredentialsControl.Location = new System.Drawing.Point(23, 79);
            this.m_netCredentialsControl.Name = "m_netCredentialsControl";
            this.m_netCredentialsControl.SecurePwd = secureString1;
            this.m_netCredentialsControl.Size = new System.Drawing.Size(403, 75);
            this.m_netCredentialsControl.TabIndex = 3;
            this.m_netCredentialsControl.UserName = "";
            this.m_netCredentialsControl.OnUsernameChanged += new System.EventHandler(this.m_netCredentialsControl_OnUsernameChanged);
            // 
            // WizPageConvertDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblUnsupportedESXVersion);
            this.Controls.Add(this.pbWaitInformation);
            this.Controls.Add(this.m_lblWaitInformation);
            this.Controls.Add(this.m_lblServerExample);
            this.Controls.Add(this.m_cbImportLocation);
            this.Controls.Add(this.m_cbFolder);
            this.Controls.Add(this.m_lblExample);
            this.Controls.Add(this.btnBrowseImportLocation);
            this.Controls.Add(this.tbImportLocation);
            this.Controls.Add(this.lblImportLocation);
            this.Controls.Add(this.m_checkBoxOneDiskPerVolume);
            this.Controls.Add(this.m_netCredentialsControl);
            this.Controls.Add(this.m_btnRename);
            this.Controls.Add(this.m_lvDestFiles);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_lblFolder);
            this.HeaderDescription = "*Enter the destination type and filename for the conversion.";
            this.HeaderTitle = "*Destination Type and Filename ";
            this.Name = "WizPageConvertDestination";
            this.Size = new System.Drawing.Size(551, 390);
            this.Load += new System.EventHandler(this.WizPageConvertDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbWaitInformation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
