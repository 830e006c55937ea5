/*
 * Runs a one-screen setup dialog that builds a drive image backup job, a file-and-folder backup
 * job, or both, adds them to the connected protector and can start them at once. Loading fills in
 * the defaults: drives from the caller or the easy-setup component, a destination path, and the
 * template jobs m_ijImage and m_ijFileFolder, which carry only default schedules. OnLoad runs
 * again after a browse, after a disk rescan and when focus leaves the destination box. Link labels
 * open sub-dialogs that change the shared drive list, folder list, job names and template
 * schedules, and EnableOKForCheckboxes keeps the OK button in step with them. OK validates
 * everything, builds fresh jobs that copy only schedule settings from the templates, adds them,
 * sets the default image location and waits for the service's job list to catch up; Custom hands
 * the drives to a wizard instead.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using EasySetupInt;
using FileBackup;
using Microsoft.Win32;
using VProAuto;
using VProObj;
using VProScheduler;
using UI.Controls;
using UI.Forms;
using UI.Common;
#endregion using

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for DlgAddInitialProtection.
    /// </summary>
    public class DlgAddInitialProtection : VProDialog
    {
        /// <summary>
        /// Hidden menu strip whose only item carries the F5 shortcut; the second constructor wires
        /// that item to the refresh handler while the strip itself stays invisible.
        /// </summary>
        private UI.Controls.MenuStatusStrip menuHidden = new UI.Controls.MenuStatusStrip();
        private ToolStripMenuItem miF5Handler = new ToolStripMenuItem();

        /// <summary>
        /// Template image job built once in OnLoad and edited by the schedule link; OK copies only
        /// its schedule-related settings (BaseInterval, Task, IncrementalTask, Enabled,
        /// EventMonitors) into the job it actually adds.
        /// </summary>
        private ImageJob m_ijImage = null;
        /// <summary>
        /// Template file-and-folder job, built once in OnLoad like m_ijImage; OK copies its
        /// schedule into the added documents job unless the destination is optical.
        /// </summary>
        private ImageJob m_ijFileFolder = null;
        /// <summary>
        /// True until the Load handler's first OnLoad call returns; while it is true, OnLoad
        /// parents its alerts to ParentForm instead of to this dialog.
        /// </summary>
        private bool m_bLoading = true;
        /// <summary>
        /// Set once the user picks drives by hand; from then on a browse no longer asks the
        /// easy-setup component to recalculate backup data.
        /// </summary>
        private bool m_bUserCustomizedDrives = false;
        /// <summary>
        /// Destination path last proposed by OnLoad or chosen in the open storage browser; OK
        /// passes it to the location and destination validation helpers.
        /// </summary>
        private string m_sDefaultFolderPath = null;
        /// <summary>
        /// Re-entry guard for OK, so a second OK handling cannot start while one is still running,
        /// for example from the message loop of a dialog that OK shows.
        /// </summary>
        private bool m_bInOK = false;
        #region Security Features

        /// <summary>
        /// Minimum password length for each encryption level, indexed by the combo box
        /// SelectedIndex: index 0 needs 8 characters, index 1 needs 16, index 2 needs 32.
        /// </summary>
        private int[] A_ENC_PWD_LENGTHS = { 8, 16, 32 };
        /// <summary>
        /// Network share password kept between OK attempts so the credentials dialog opens
        /// prefilled; a successful browse clears it together with m_sUserName.
        /// </summary>
        private SecureString m_sPassword = new SecureString();

        #endregion
        /// <summary>
        /// Held in a field so the same delegate instance can be taken off RescanDisksComplete once
        /// it fires; a newly created delegate would not match the subscription.
        /// </summary>
        private VProConnection.RescanDisksCompleteDelegate m_RescanDisksCompleteDel;
        #region Exceptions
        /// <summary>
        /// Network user name, taken from the protector's default network location in OnLoad or from
        /// the credentials dialog in OK, and cleared by a browse.
        /// </summary>
        private string m_sUserName = null;
        /// <summary>
        /// Easy-setup component that proposes the drives and the backup location path, and
        /// recalculates backup data after a rescan or a browse.
        /// </summary>
        private EasySetupInt.IEasySetup m_EasySetupInt = null;
        #endregion

        /// <summary>
        /// Volumes for the drive image job; filled by the caller, by OnLoad from the easy-setup
        /// drive string, or by the drive dialog, and extended once by DisplaySelectedDrives with
        /// related volumes.
        /// </summary>
        private ArrayList m_alDrives = null;
        /// <summary>
        /// Folders and extension groups for the documents job; starts as the predefined folders and
        /// is replaced wholesale by the folder dialog.
        /// </summary>
        private ArrayList m_alFolders = null;
        /// <summary>
        /// When true, the next OnLoad replaces m_alDrives with the easy-setup drive list even if it
        /// is not empty; OnLoad clears the flag when it does so.
        /// </summary>
        private bool m_bEasySetupDrives = false;
        /// <summary>
        /// Destination drive given by the caller; OnLoad normalizes it in place (for example "E"
        /// becomes "E:\") and builds the default backup folder under it when bIgnoreDefaultLocation
        /// is true.
        /// </summary>
        private string s_Drive = null;
        /// <summary>
        /// Set before the dialog loads to propose a destination drive; reading it after OnLoad
        /// returns the normalized form.
        /// </summary>
        public string DestinationDrive
        {
            get
            {
                return s_Drive;
            }
            set
            {
                s_Drive = value;
            }
        }
        /// <summary>
        /// Set by OnLoad when the destination resolves to an optical location; the checkbox
        /// handlers then keep the schedule controls disabled.
        /// </summary>
        private bool m_bIsOptical = false;
        /// <summary>
        /// Last folder name of the default path that OnLoad builds under DestinationDrive.
        /// </summary>
        private const string DEFAULT_BACKUP_LOCATION = "Backups";
        /// <summary>
        /// Volumes tied to the chosen drives by include tags, as found on the first
        /// DisplaySelectedDrives call.
        /// </summary>
        private List<Volume> m_lRelatedDrives = null;
        /// <summary>
        /// Makes the include-tag expansion in DisplaySelectedDrives run only once per dialog.
        /// </summary>
        private bool m_bDrivesChecked = false;

        #region Open Storage integration
        protected UI.Controls.SymButton m_btnBrowseFolder;
        /// <summary>
        /// Open storage location from the open storage browser; it is assigned before that dialog
        /// is shown, so it stays set even after a cancel, and OK uses it only when the destination
        /// resolves to an open storage location.
        /// </summary>
        private IOstLocation ostLoc;
        private System.Windows.Forms.PictureBox m_pbInfo;
        private System.Windows.Forms.Label m_lblEasySetupInfo;

        /// <summary>
        /// Backup destinations fetched from the connection on the first OnLoad and handed to the
        /// open storage browser.
        /// </summary>
        private List<IImageLocation> m_lDest = null;
        private System.Windows.Forms.Label m_lblEasySetupInfoOneDrive;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox5;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private UI.Controls.SymButton m_btnCustom;
        private UI.Controls.SymButton m_OKButton;
        private UI.Controls.SymButton m_MyCancelButton;
        private UI.Controls.SymButton m_RefreshButton;
        private System.Windows.Forms.GroupBox m_gbStorage;
        private System.Windows.Forms.LinkLabel m_llDestination;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.TextBox m_tbDestination;
        private UI.Controls.SymButton m_BrowseButton;
        private System.Windows.Forms.Label m_lblDescription;
        private System.Windows.Forms.GroupBox m_gbMyDocuments;
        private UI.Controls.MnemonicLinkLabel m_lblFolders;
        private UI.Controls.MnemonicLinkLabel m_lblJobNameFF;
        private System.Windows.Forms.LinkLabel m_llScheduleFF;
        private System.Windows.Forms.LinkLabel m_llFolders;
        private System.Windows.Forms.LinkLabel m_llJobNameFF;
        private System.Windows.Forms.PictureBox pictureBox3;
        private UI.Controls.MnemonicLinkLabel m_lblScheduleFF;
        private System.Windows.Forms.GroupBox m_gbMyComputer;
        private UI.Controls.MnemonicLinkLabel m_lblJobNameImage;
        private UI.Controls.MnemonicLinkLabel m_lblDrives;
        private UI.Controls.MnemonicLinkLabel m_lblScheduleImage;
        private System.Windows.Forms.LinkLabel m_llScheduleImage;
        private System.Windows.Forms.LinkLabel m_llDrives;
        private System.Windows.Forms.LinkLabel m_llJobNameImage;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.CheckBox m_chkMyComputer;
        private System.Windows.Forms.CheckBox m_chkMyDocuments;
        private System.Windows.Forms.GroupBox m_gbPasswordEncyption;
        private System.Windows.Forms.ComboBox m_cbxAESEncryption;
        private System.Windows.Forms.Label m_lblAESEncryption;
        private System.Windows.Forms.TextBox m_txtConfirmPassword;
        private System.Windows.Forms.Label m_lblConfirmPassword;
        private System.Windows.Forms.TextBox m_txtPassword;
        private System.Windows.Forms.Label m_lblPassword;
        private System.Windows.Forms.CheckBox m_chkUsePassword;
        private UI.Controls.SymButton m_btnBrowseOpenStorage;
        private System.Windows.Forms.CheckBox m_chOnlyHiddenPartition;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public DlgAddInitialProtection()
            : base(null)
        {
            // Designer path: no connection, drive list, folder list or F5 handling is set up here,
            // and a failing string lookup just leaves the designer title in place.
            InitializeComponent();

            try
            {
                Text = Resources.StringTable.GetString("UIM_TITLE_EASY_SETUP");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DlgAddInitialProtection(VProConnection vProConn, ArrayList alDrives)
            : base(vProConn)
        {
            InitializeComponent();

            try
            {
                Text = Resources.StringTable.GetString("UIM_TITLE_EASY_SETUP");
            }
            catch (Exception)
            {
            }

            // Stores the rescan callback and the caller's drives; when the caller passes none,
            // m_bEasySetupDrives makes the first OnLoad ask the easy-setup component for them.
            m_RescanDisksCompleteDel = new VProConnection.RescanDisksCompleteDelegate(OnRescanDisksComplete);
            m_alDrives = alDrives;

            #region F5 Handling

            // Pressing F5 runs the same handler as the refresh button; the item's Enabled state is
            // switched together with that button, so F5 cannot start a second rescan while one is
            // running.
            miF5Handler.ShortcutKeys = Keys.F5;
            miF5Handler.Click += new EventHandler(m_RefreshButton_Click);
            menuHidden.Items.Add(miF5Handler);
            menuHidden.Visible = false;
            this.Controls.Add(menuHidden);
            #endregion
            try
            {
                // The folder list starts with the predefined folders. Any exception in this block
                // is swallowed, which can leave m_alFolders, m_EasySetupInt or the easy-setup flag
                // unset.
                m_alFolders = new ArrayList();
                ProtectorUtils.GetExtensionGroups(m_Connection.Protector);

                foreach (FolderSelection fsel in UIMainUtils.GetPredefinedFolders())
                {
                    m_alFolders.Add(fsel);
                }

                m_EasySetupInt = new EasySetupInt.CEasySetupClass();

                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                    m_bEasySetupDrives = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Localize all UI strings in the dialog.
        /// </summary>
        public override void LocalizeText()
        {
            // Sets every caption from the string table, fills the encryption combo with three
            // levels in the order OK and the password check expect (standard, medium, high at
            // indexes 0, 1, 2), selects the first and turns the password option on. A failed
            // lookup silently skips everything after it.
            try
            {
                Text = Resources.StringTable.GetString("UIM_TITLE_EASY_SETUP");

                m_lblDescription.Text = Resources.StringTable.Format("UIM_MSG_EASY_SETUP_DESC", UIMainUtils.GetProductNameForControls());
                this.m_chkMyComputer.Text = Resources.StringTable.GetString("UIM_LABEL_BACK_UP_MY_COMPUTER");
                this.m_lblJobNameImage.Text = Resources.StringTable.GetString("LABEL_NAME_N");
                this.m_lblDrives.Text = Resources.StringTable.GetString("UIM_LABEL_IMAGE_DRIVES");
                this.m_lblScheduleImage.Text = Resources.StringTable.GetString("UIM_LABEL_IMAGE_SCHEDULE");
                this.m_chkMyDocuments.Text = Resources.StringTable.GetString("UIM_LABEL_BACK_UP_MY_DOCUMENTS");
                this.m_lblJobNameFF.Text = Resources.StringTable.GetString("LABEL_NAME");
                this.m_lblFolders.Text = Resources.StringTable.GetString("UIM_LABEL_FF_FILES");
                this.m_lblScheduleFF.Text = Resources.StringTable.GetString("UIM_LABEL_FF_SCHEDULE");
                this.m_gbStorage.Text = Resources.StringTable.GetString("UIM_LABEL_BACK_STORAGE_LOCATION");
                this.m_llDestination.Text = Resources.StringTable.GetString("UIM_LABEL_EASY_DESTINATION");
                this.m_lblEasySetupInfo.Text = Resources.StringTable.GetString("LABEL_EASYSETUP_INFO");
                this.m_lblEasySetupInfoOneDrive.Text = Resources.StringTable.GetString("LABEL_EASYSETUP_INFO_ONEDRIVE");
                this.m_chOnlyHiddenPartition.Text = Resources.StringTable.GetString("LABEL_ONLY_HIDDEN_DRIVES"); 

                this.m_OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
                this.m_MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
                this.m_btnCustom.Text = Resources.StringTable.GetString("BUTTON_CUSTOM_BACKUP");

                this.m_RefreshButton.Text = Resources.StringTable.GetString("UIM_BUTTON_REFRESH");
                this.m_BrowseButton.Text = Resources.StringTable.GetString("UIM_BUTTON_BROWSE");
                this.m_llJobNameImage.Text = Resources.StringTable.GetString("UIM_MSG_DEFAULT_IMAGE_NAME");
                this.m_llJobNameFF.Text = Resources.StringTable.GetString("UIM_MSG_DEFAULT_FILE_FOLDER_NAME");
                #region Security Features

                this.m_chkUsePassword.Text = Resources.StringTable.GetString("EASY_SETUP_USEPASSWORD");
                this.m_lblPassword.Text = Resources.StringTable.GetString("LABEL_PASSWORD");
                this.m_lblConfirmPassword.Text = Resources.StringTable.GetString("LABEL_EASY_SETUP_CONFIRMPASSWORD");
                this.m_lblAESEncryption.Text = Resources.StringTable.GetString("LABEL_EASY_SETUP_AES_ENCRYPTION");
                this.m_cbxAESEncryption.Items.Add(Resources.StringTable.GetString("IMAGE_ENCRYPTION_STANDARD"));
                this.m_cbxAESEncryption.Items.Add(Resources.StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM"));
                this.m_cbxAESEncryption.Items.Add(Resources.StringTable.GetString("IMAGE_ENCRYPTION_HIGH"));
                this.m_cbxAESEncryption.SelectedIndex = 0;
                this.m_chkUsePassword.Checked = true;

                #endregion

                // Lines up OK, Cancel and Custom after their captions have changed length.
                ButtonAligner ba = new ButtonAligner();
                ba.AddControl(this.m_OKButton);
                ba.AddControl(this.m_MyCancelButton);
                ba.AddControl(this.m_btnCustom);
                ba.Layout();
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// OnClick event handler for OK button.
        /// </summary>
        private void m_OKButton_Click(object sender, EventArgs e)
        {
            // Sets the flag around the real handler so that a repeated click arriving while it is
            // still running returns at once.
            if (m_bInOK)
            {
                return;
            }
            m_bInOK = true;
            m_OKButton_Click_Internal(sender, e);
            m_bInOK = false;
        }

        /// <summary>
        /// OnClick event handler for OK button.
        /// </summary>
        private void m_OKButton_Click_Internal(object sender, EventArgs e)
        {
            // Each failed check shows an alert and returns, leaving the dialog open. The order is
            // drive list, image name, exclusive tags, documents name, destination text and
            // characters, location type, FTP, drive naming, location-specific checks, the
            // one-drive rule, location validation and password, and only then are jobs created.
            bool bComputer = this.m_chkMyComputer.Checked;
            bool bDocuments = this.m_chkMyDocuments.Checked;
            string sJobNameImage = this.m_llJobNameImage.Text;
            string sJobNameFF = this.m_llJobNameFF.Text;

            if (bComputer)
            {
                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                   
                    AlertDialog.Show(this,
                        Resources.StringTable.GetString("ERR_VOLUME_REQUIRED"),
                        this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                if (sJobNameImage == null || sJobNameImage.Length == 0)
                {
                    AlertDialog.Show(this,
                        Resources.StringTable.GetString("ERR_NAME_REQUIRED"),
                        this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_llJobNameImage.Focus();
                    return;
                }

                if (CheckForExclusiveTags())
                {
                    return;
                }
            }
            if (bDocuments)
            {
                // Flag on ProtectorUtils set as soon as a documents job is requested, before its
                // name is checked, so it stays set even if OK stops later.
                ProtectorUtils.isFileFolderBackup = true;

                if (sJobNameFF == null || sJobNameFF.Length == 0)
                {
                    AlertDialog.Show(this,
                        Resources.StringTable.GetString("ERR_NAME_REQUIRED"),
                        this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_llJobNameFF.Focus();
                    return;
                }
            }

            string sDestination = this.m_tbDestination.Text.Trim();

            if (sDestination == null || sDestination.Length == 0)
            {
                AlertDialog.Show(this,
                     Resources.StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()),
                     this.Text,
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (!ProtectorUtils.AreFolderCharactersValid(sDestination, Text))
            {
                this.m_tbDestination.SelectAll();
                this.m_tbDestination.Focus();
                return;
            }
            // A bare drive such as "D:" becomes the root "D:\" before the location type is looked
            // up.
            if (sDestination.Length == 2 && sDestination[1] == ':')
            {
                sDestination += "\\";
            }

            this.Cursor = Cursors.WaitCursor;

            // GetLocationType takes the path by reference and may rewrite it, so every later step
            // uses the returned sDestination; when no type matches, the shared s_FolderLocTemplate
            // is the fallback.
            FolderLocation templ = ProtectorUtils.GetLocationType(m_Connection, ref sDestination);

            if (templ == null)
                templ = ProtectorUtils.s_FolderLocTemplate;
            if (templ == null)
            {
                this.Cursor = Cursors.Default;
                AlertDialog.Show(this,
                     Resources.StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()),
                     this.Text,
                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // FTP destinations are refused outright by this dialog.
            if (templ is IFtpLocation)
            {
                this.Cursor = Cursors.Default;
                AlertDialog.Show(this,
                     Resources.StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"),
                     this.Text,
                     MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Path and FileSpec are set on the object that Copy() returns, not on templ; FileSpec
            // comes from the first chosen drive's generated filename, so drive naming and
            // validation have a file name to work with.
            FolderLocation loc = (FolderLocation)((IFolderLocation)templ).Copy();
            ((IFolderLocation)loc).Path = sDestination;
            if (m_alDrives != null && m_alDrives.Count > 0)
            {
                ((IFolderLocation)loc).FileSpec = ((IVolume)(m_alDrives[0] as Volume)).GeneratedFilename;
            }

            // Do naming of drive as needed.
            if (VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, loc) == false)
            {
                return;
            }

            #region Open Storage Integration
            // Open storage cannot hold the documents job. A location picked earlier in the open
            // storage browser replaces loc, then the typed path is parsed into it.
            if (loc is IOstLocation)
            {
                if (m_chkMyDocuments.Checked == true)
                {
                    this.Cursor = Cursors.Default;
                    AlertDialog.Show(this, Resources.StringTable.GetString("ERR_EASYSETUP"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (ostLoc != null)
                {
                    loc = (FolderLocation)ostLoc;
                }
                VProUtils.ParseOpenStoragePath(sDestination, loc as IOstLocation);
            }
            else if (loc is INetworkLocation)
            {
                // For a network share the credentials dialog opens with any remembered user and
                // password; cancelling stops OK, otherwise both are remembered and the password is
                // set on the location as plain text.
                NetworkLocation nloc = loc as NetworkLocation;
                DlgNetworkCredentials dlg = new DlgNetworkCredentials(m_Connection.Protector);
                if (!String.IsNullOrEmpty(m_sUserName))
                {
                    dlg.sUsername = m_sUserName;
                }
                if (!Security.StringOperations.IsNullOrEmpty(m_sPassword))
                {
                    dlg.SecurePwd = m_sPassword;
                }
                this.Cursor = Cursors.Default;
                if (DialogResult.Cancel == dlg.ShowDialog(this))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                nloc.NetworkUser = m_sUserName = dlg.sUsername;
                m_sPassword = dlg.SecurePwd;
                nloc.NetworkPassword = Security.StringOperations.ToPlainString(m_sPassword);
            }
            #endregion

            #region IsOneDriveDestination: one drive: split image

            // A NotImplementedException from the one-drive check is swallowed and leaves bOneDrive
            // false, so the destination is treated like any other. For a one-drive destination the
            // documents job is refused, while the image job only gets a notice here and a span
            // size later.
            bool bOneDrive = false;

            try
            {
                IProtectorAuto15 p = (IProtectorAuto15)m_Connection.Protector;

                string imageDestination = (loc as VProObj.IFolderLocation).Path.ToString();

                bOneDrive = p.IsOneDriveDestination(imageDestination);

                if (bOneDrive == true)
                {
                    if (bDocuments == true)
                    {
                        this.Cursor = Cursors.Default;
                        AlertDialog.Show(this, Resources.StringTable.GetString("ERR_CANNOT_BACKUP_TO_ONE_DRIVE"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        AlertDialog.Show(this, Resources.StringTable.GetString("MSG_ONE_DRIVE_SPLIT_IMAGE"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }                    
                }
            }
            catch (NotImplementedException )
            {
            }

            #endregion

            // The constraints carry the file name the first backup would write: DisplayFilename
            // for an external location, NextFilename for every other type.
            LocationConstraints constraints = new LocationConstraintsClass();
            constraints.Filename = (loc is ExternalLocation) ? ((IFolderLocation)loc).DisplayFilename : ((IFolderLocation)loc).NextFilename;
            constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_BACKUP_DESTINATION;

            bool bReconnected = false;
            // bReconnected is passed by reference and ignored here; only the pass or fail result
            // matters.
            if (!ProtectorUtils.ValidateLocation(m_Connection, this, loc, constraints, ref bReconnected, m_sDefaultFolderPath))
            {
                this.Cursor = Cursors.Default;
                return;
            }

            // Non-null only for optical destinations; used below for the per-drive split and for
            // the documents schedule choice.
            OpticalLocation optLoc = loc as OpticalLocation;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                ArrayList alImageJobs = new ArrayList();

                ImageJob imageComputer = null;
                ImageJob imageFF = null;
                // Stays 0 when the password option is off; both jobs then get this value and the
                // password box text, which the checkbox handler empties when the option is turned
                // off.
                eIMAGE_ENCRYPTION imageEncryption = 0;

                if (this.m_chkUsePassword.Checked == true)
                {
                    if (ValidatePasswordEncryption() == false)
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Combo index to encryption: 1 gives AES_256, 2 gives AES_512, and 0 gives
                    // AES_128; ValidatePasswordEncryption has already ruled out -1.
                    if (m_cbxAESEncryption.SelectedIndex == 1)
                    {
                        imageEncryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_256;
                    }
                    else if (m_cbxAESEncryption.SelectedIndex == 2)
                    {
                        imageEncryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_512;
                    }
                    else
                    {
                        imageEncryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_128;
                    }
                }

                if (bComputer)
                {
                    imageComputer = new ImageJob();

                    IImageJob2 iJob = imageComputer as IImageJob2;

                    // A new image job is built for the chosen drives; the template m_ijImage
                    // contributes only its schedule further down.
                    iJob.RunOnce = false;
                    iJob.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_FAST;
                    iJob.DisplayName = sJobNameImage;
                    iJob.Description = Resources.StringTable.GetString("UIM_MSG_DEFAULT_MY_COMPUTER_DESCRIPTION");
                    #region Security Features
                    iJob.Password = this.m_txtPassword.Text;
                    iJob.Encryption = imageEncryption;
                    #endregion

                    // Optical destinations get an optical full image without incrementals; all
                    // others get full plus incremental images.
                    if (loc is OpticalLocation)
                    {
                        iJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_OPTICAL;
                        iJob.IncrementalSupport = false;
                    }
                    else
                    {
                        iJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL_AND_INCREMENTAL;
                        iJob.IncrementalSupport = true;
                    }

                    // Span size applied only for a one-drive destination; the value is passed
                    // through as it stands.
                    if (bOneDrive == true)
                    {
                        iJob.SpanSizeMB = 9180;
                    }

                    // set the selected drives
                    int i = 0;
                    // aVolIds keeps the order of m_alDrives, and the optical split below walks it
                    // by index. The try inside the loop sets the same two machine-naming flags on
                    // each pass; a failing cast or call is swallowed and leaves them unchanged.
                    Object[] aVolIds = new Object[m_alDrives.Count];
                    foreach (Volume vol in m_alDrives)
                    {
                        aVolIds[i++] = VProUtils.GetVolumeID(vol);

                        #region Exceptions

                        try
                        {
                            IProtectorAuto2 p = (IProtectorAuto2)m_Connection.Protector;
                            (imageComputer as IImageJob5).PrependMachineName = p.PrependUniqueFileName;

                            IImageJob5 IjobStructureInFolder = (imageComputer as IImageJob5);
                            IProtectorAuto5 p2 = (m_Connection.Protector as IProtectorAuto5);
                            IjobStructureInFolder.CreateMachineSpecificFolder = p2.CreateMachineSpecificFolder;
                        }
                        catch
                        {
                        }

                        #endregion
                    }

                    (imageComputer as IImageJob2).Volumes = aVolIds;

                    // Stops when the destination lies on one of the drives being imaged.
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this, sDestination, (Object[])iJob.Volumes))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Initial Backup for Image and Incremental only
                    // Also not for Optical. Optical is always full image.
                    iJob.Reason = VProObj.eIMAGE_REASON.eIMAGE_REASON_INITIAL;

                    // Optical images get no schedule and run as manual. Other images copy the
                    // template's schedule and start with no size quota, a notice when over quota,
                    // no automatic cleanup and consolidation after each backup.
                    if (iJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_OPTICAL)
                    {
                        iJob.Task = null;
                        iJob.IncrementalTask = null;
                        iJob.Reason = VProObj.eIMAGE_REASON.eIMAGE_REASON_MANUAL;
                    }
                    else
                    {
                        iJob.BaseInterval = ((m_ijImage as IImageJob2).BaseInterval);
                        iJob.Task = m_ijImage.Task;
                        iJob.IncrementalTask = m_ijImage.IncrementalTask;
                        iJob.Enabled = m_ijImage.Enabled;
                        iJob.EventMonitors = m_ijImage.EventMonitors;
                        iJob.SizeQuotaMB = 0;
                        iJob.NotifyOverSizeQuota = true;
                        iJob.OverSizeQuotaAutoCleanup = false;
                        iJob.ConsolidateFrequency = eCONSOLIDATE_FREQUENCY.eCONSOLIDATE_FREQ_AFTER_EACH_BACKUP;
                    }

                    // set the selected destination
                    ((IFolderLocation)loc).Path = sDestination;
                    foreach (Volume vol in m_alDrives)
                    {
                        // Each drive gets its own location object from Copy(): size quota support
                        // is off for optical, FileSpec is the drive's generated filename and,
                        // where IFolderLocation2 is supported, the GUID of the volume that holds
                        // the destination path is added.
                        FolderLocation floc = (FolderLocation)((IFolderLocation)loc).Copy();
                        if (iJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_OPTICAL)
                        {
                            ((IFolderLocation)floc).SupportsSizeQuota = false;
                        }
                        else
                        {
                            ((IFolderLocation)floc).SupportsSizeQuota = true;
                        }
                        ((IFolderLocation)floc).FileSpec = ((IVolume)vol).GeneratedFilename;

                        #region Exceptions

                        IFolderLocation2 iFloc = floc as IFolderLocation2;

                        if (iFloc != null)
                        {
                            iFloc.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(((IFolderLocation)floc).Path);
                        }

                        #endregion

                        iJob.set_Location(VProUtils.GetVolumeID(vol), floc);
                    }

                    bReconnected = false;
                    // Validates the finished job, with its per-drive locations, against the
                    // destination before anything is added.
                    if (!UIMainUtils.ValidateBackupDestination(m_Connection, this, imageComputer, out bReconnected, m_sDefaultFolderPath, true, true))
                    {
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Count quota uses the default number of recovery point sets only where the
                    // location supports a count quota.
                    if (((IFolderLocation)loc).SupportsCountQuota == true)
                    {
                        iJob.Quota = VProConsts.DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS;
                    }

                    // Optical with several drives is split into one job per drive, each with a
                    // single volume ID, a location rebuilt from the optical path and its name
                    // suffixed with " (" + MountPoint + ")". Every copy is added and synced on its
                    // own; the unsplit iJob itself is not added.
                    if (optLoc != null && iJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_OPTICAL && m_alDrives.Count > 1)
                    {
                        // if it is an optical destination and has more than 1 source selected
                        // we split it into multiple imagejobs so that each session of the optical 
                        // backup has the appropriate next filename according to drive bkcounter.
                        for (int j = 0; j < aVolIds.Length; ++j)
                        {
                            IImageJob5 iJob5 = UIMainUtils.CopyImageJob(iJob as IImageJob5);
                            Object[] aVolIdsCopy = { aVolIds[j] };
                            iJob5.Volumes = aVolIdsCopy;

                            Volume vol = m_Connection.GetVolume((string)aVolIdsCopy[0]);
                            #region Exceptions

                            try
                            {
                                IProtectorAuto2 p = (IProtectorAuto2)m_Connection.Protector;
                                (imageComputer as IImageJob5).PrependMachineName = p.PrependUniqueFileName;

                                IImageJob5 IjobStructureInFolder = (imageComputer as IImageJob5);
                                IProtectorAuto5 p2 = (m_Connection.Protector as IProtectorAuto5);
                                IjobStructureInFolder.CreateMachineSpecificFolder = p2.CreateMachineSpecificFolder;
                            }
                            catch
                            {
                            }

                            #endregion

                            // The location type is resolved again from the optical path for each
                            // copy, with the same template fallback as earlier.
                            string sPath = optLoc.Path;
                            FolderLocation templ1 = ProtectorUtils.GetLocationType(m_Connection, ref sPath);
                            if (templ1 == null)
                                templ1 = ProtectorUtils.s_FolderLocTemplate;
                            FolderLocation floc = (FolderLocation)((IFolderLocation)templ1).Copy();
                            ((IFolderLocation)floc).Path = sPath;
                            ((IFolderLocation)floc).FileSpec = ((IVolume)vol).GeneratedFilename;

                            iJob5.set_Location((string)aVolIdsCopy[0], floc);
                            iJob5.Valid = true;
                            iJob5.DisplayName = iJob5.DisplayName + " (" + vol.MountPoint + ")";
                            m_Connection.Protector.AddImageJob(iJob5);
                            VProUtils.SyncLocations(m_Connection, iJob5);
                            alImageJobs.Add(iJob5);
                        }
                    }
                    else
                    {
                        // Single-job case: the job is added, its locations synced, and it is
                        // remembered for running and for the job-count wait below.
                        m_Connection.Protector.AddImageJob(iJob);
                        VProUtils.SyncLocations(m_Connection, iJob);
                        alImageJobs.Add(iJob);
                    }
                  
                }

                if (bDocuments)
                {
                    // The documents job is set up as a file job with the same password and
                    // encryption as the image job and with the items in m_alFolders.
                    imageFF = new ImageJob();
                    UIMainUtils.InitFileImageJob(imageFF);

                    IImageJob2 iJob2 = imageFF as IImageJob2;
                    iJob2.RunOnce = false;

                    iJob2.DisplayName = sJobNameFF;
                    iJob2.Description = Resources.StringTable.GetString("UIM_MSG_DEFAULT_MY_DOCUMENTS_DESCRIPTION");
                    #region Security Features
                    iJob2.Password = this.m_txtPassword.Text;
                    iJob2.Encryption = imageEncryption;
                    #endregion

                    #region add Backup Items
                    FileBackup.FileBackup fileBackup = (imageFF as IImageJob3).FileBackup as FileBackup.FileBackup;
                    UIMainUtils.PopulateFileBackupItems(this.m_alFolders, fileBackup);
                    #endregion

                    #region Exceptions

                    try
                    {
                        IProtectorAuto5 p = (IProtectorAuto5)m_Connection.Protector;
                        (imageFF as IImageJob5).CreateMachineSpecificFolder = p.CreateMachineSpecificFolder;
                    }
                    catch
                    {
                    }

                    #endregion

                    // Works out the volumes that the folders live on and checks the destination
                    // with the remembered network credentials; a false result ends OK.
                    if (!UIMainUtils.PopulateFileBackupVolumes(m_Connection, this, imageFF, sDestination, m_sUserName, string.Empty, m_sPassword, true, true))
                    {
                        // The drive jobs added above are taken out again, so OK pressed again
                        // does not add them a second time.
                        foreach (IImageJob ij in alImageJobs)
                            m_Connection.Protector.RemoveImageJob(ij.ID);
                        this.Cursor = Cursors.Default;
                        return;
                    }

                    // Optical destinations get no schedule or event monitors; others copy them
                    // from the template m_ijFileFolder. The quota and consolidation settings that
                    // follow apply in both cases.
                    if (optLoc == null)
                    {
                        iJob2.BaseInterval = (m_ijFileFolder as IImageJob2).BaseInterval;
                        iJob2.Task = m_ijFileFolder.Task;
                        iJob2.IncrementalTask = m_ijFileFolder.IncrementalTask;
                        iJob2.EventMonitors = m_ijFileFolder.EventMonitors;
                        iJob2.Enabled = m_ijFileFolder.Enabled;
                    }
                    else
                    {
                        iJob2.Task = null;
                        iJob2.IncrementalTask = null;
                        iJob2.EventMonitors = null;
                    }

                    iJob2.SizeQuotaMB = 0;
                    iJob2.NotifyOverSizeQuota = true;
                    iJob2.OverSizeQuotaAutoCleanup = false;
                    iJob2.ConsolidateFrequency = eCONSOLIDATE_FREQUENCY.eCONSOLIDATE_FREQ_AFTER_EACH_BACKUP;

                    m_Connection.Protector.AddImageJob(iJob2);
                    VProUtils.SyncLocations(m_Connection, iJob2);
                    alImageJobs.Add(iJob2);

                }

                // The validated loc becomes the protector's default image location; a failure is
                // reported and OK returns without closing.
                try
                {
                    m_Connection.Protector.DefaultImageLocation = loc;
                }
                catch (Exception exc)
                {
                    Result result;
                    result = new Result("ERR_ADDING_PROTECTION");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                    this.Cursor = Cursors.Default;
                    return;
                }
                this.Cursor = Cursors.Default;

                // A short pause and a message pump let pending UI work finish before the
                // completion dialog opens.
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();

                // The completion dialog receives both jobs, either of which may be null; the jobs
                // are started only when it reports RunNow.
                DlgEasySetupComplete dlg = new DlgEasySetupComplete(imageComputer, imageFF);
                dlg.ShowDialog(this);
                if (dlg.RunNow)
                {
                    bool bLinkedToSchedule = false;
                    // Every job but the last runs with bLinkedToSchedule true: with three jobs the
                    // flags are true, true, false, and with a single job it is false.
                    int jobCount = 1;
                    int jobUptotal = alImageJobs.Count;
                    foreach (VProObj.IImageJob ij in alImageJobs)
                    {
                        bLinkedToSchedule = false;
                        if (jobCount < jobUptotal)
                        {
                            bLinkedToSchedule = true;
                        }
                        else
                        {
                            bLinkedToSchedule = false;
                        }
                        jobCount++;
                        ProtectorUtils.RunJobDlg(Handle, m_Connection.Protector, ij, ij.Type, false, bLinkedToSchedule);
                    }

                }

                if (alImageJobs != null)
                {
                    //Start polling the job IDs until it equals the jobs created.
                    if (m_Connection.Jobs == null || alImageJobs.Count > m_Connection.Jobs.Length)
                    {
                        // Loops at most 10 times; a null job list counts as not caught up, and
                        // leaving the loop without a match still closes the dialog with OK.
                        this.Cursor = Cursors.WaitCursor;
                        //Give it 5 seconds.
                        for (int i = 0; i < 10; i++)
                        {
                            ProtectorUtils.OutputDebugInfo("Calling VProConnection.ImageJobsRefresh to get latest job list from service.....");
                            m_Connection.ImageJobsRefresh();

                            if (m_Connection.Jobs != null)
                            {
                                ProtectorUtils.OutputDebugInfo("Total no of backup jobs = " + m_Connection.Jobs.Length);

                                if (alImageJobs.Count <= m_Connection.Jobs.Length)
                                    break;
                            }

                            //wait a half second between polling
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Result result;
                result = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return;
            }

            // Reached only when every step succeeded; the dialog closes with OK.
            this.Cursor = Cursors.Default;
            this.DialogResult = DialogResult.OK;
            Close();
        }


        /// <summary>
        /// Runs the checks in order: empty password, mismatch with the confirmation, no encryption
        /// level, then the minimum length for that level; the first failure alerts, focuses and
        /// returns false. Example: "abcdefgh" (8 characters) passes at index 0 but fails at index
        /// 1, which needs 16.
        /// </summary>
        private bool ValidatePasswordEncryption()
        {
            if (this.m_txtPassword.Text.Length == 0)
            {
                this.m_txtPassword.Focus();
                AlertDialog.Show(this,
                    Resources.StringTable.Format("ERR_PASSWORD_REQUIRED"),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            if (this.m_txtPassword.Text != this.m_txtConfirmPassword.Text)
            {
                this.m_txtPassword.Focus();
                AlertDialog.Show(this,
                    Resources.StringTable.Format("ERR_PASSWORD_MISMATCH"),
                    this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            if (this.m_cbxAESEncryption.SelectedIndex == -1)
            {
                AlertDialog.Show(this,
                   Resources.StringTable.Format("ERR_ENCRYPTION_NOT_SELECTED"),
                   this.Text,
                   MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.m_cbxAESEncryption.Focus();
                return false;
            }
            else
            {
                if (m_txtPassword.Text.Length < A_ENC_PWD_LENGTHS[this.m_cbxAESEncryption.SelectedIndex])
                {
                    m_txtPassword.Focus();
                    AlertDialog.Show(this, Resources.StringTable.Format(
                       "ERR_PASSWORD_TOOSHORT", A_ENC_PWD_LENGTHS[this.m_cbxAESEncryption.SelectedIndex]), this.Text,
                       MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// OnClick event handler for Cancel button.
        /// </summary>
        private void m_MyCancelButton_Click(object sender, EventArgs e)
        {
            // Cancel adds nothing; jobs are created only by OK.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Refresh the disk list.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public void m_RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Subscribes before starting the rescan so the completion callback is not missed;
                // refresh and F5 stay disabled until the finally block of OnLoad re-enables them.
                this.Cursor = Cursors.WaitCursor;
                m_Connection.RescanDisksComplete += m_RescanDisksCompleteDel;
                m_Connection.RescanDisks();

                m_RefreshButton.Enabled = false;
                miF5Handler.Enabled = false;
            }
            catch (Exception exc)
            {
                this.Cursor = Cursors.Default;
                Result result;
                result = new Result("ERR_DETERMINING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Completion callback for a rescan; when called off the UI thread (InvokeRequired) it
        /// re-invokes itself there first. It unsubscribes so one refresh leads to one reload,
        /// recalculates easy-setup backup data and reloads without using the protector's stored
        /// default location. A null connection is ignored.
        /// </summary>
        private void OnRescanDisksComplete(VProConnection vProConn)
        {
            if (null == vProConn)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new VProConnection.RescanDisksCompleteDelegate(OnRescanDisksComplete), new Object[] { vProConn });
                return;
            }

            ProtectorUtils.OutputDebugInfo("DlgAddInitialProtection - OnRescanDisksComplete");
            m_Connection.RescanDisksComplete -= m_RescanDisksCompleteDel;

            // With the flag cleared, OnLoad keeps the current drives unless the list is null or
            // empty.
            m_bEasySetupDrives = false;
            string sDrvList = "";
            m_EasySetupInt.CalculateBackupData(vProConn.Protector, ref sDrvList);

            OnLoad(false, true);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// OnClick event handler for the Browse button.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected virtual void OnBrowse(object sender, EventArgs e)
        {
            // Picks a folder browser by where the protector runs: rooted at the network
            // neighbourhood for a remote one, at the desktop locally, or the protector's own
            // browser when only hidden drives are wanted.
            try
            {
                string sResults; ;

                // The protector counts as remote when its ConnectedComputer differs from this
                // machine's name, compared case-insensitively.
                if (String.Compare(Environment.MachineName, m_Connection.Protector.ConnectedComputer, true) != 0)
                {
                    FolderID rootId = FolderID.NetworkNeighborhood;
                    sResults = ProtectorUtils.ShellBrowseForFolder(this,
                           Resources.StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION_EX"),
                           BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle,
                           rootId, false, m_tbDestination.Text);
                }
                else
                {
                    if (!m_chOnlyHiddenPartition.Checked)
                    {
                        FolderID rootId = FolderID.Desktop;
                        sResults = ProtectorUtils.ShellBrowseForFolder(this,
                               Resources.StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION_EX"),
                               BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle,
                               rootId, false, m_tbDestination.Text);
                    }
                    else
                    {
                        string _bkLoc = "";

                        ((IProtectorAuto16)m_Connection.Protector).CustomizedBrowser(out _bkLoc);
                        sResults = _bkLoc;
                    }
                }

                // A null result leaves everything as it was. A new path drops remembered network
                // credentials, recalculates easy-setup data unless drives were picked by hand, and
                // reruns OnLoad keeping the chosen path.
                if (null != sResults)
                {
                    m_tbDestination.Text = sResults;
                    m_sUserName = null;
                    m_sPassword.Clear();

                    if (!m_bUserCustomizedDrives)
                    {
                        m_EasySetupInt.CalculateBackupData(m_Connection.Protector, ref sResults);
                    }

                    OnLoad(true, false);
                }
            }
            catch (Exception exc)
            {
                Result result;
                result = new Result("ERR_BROWSING_FOR_DEST");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Leaving the box reruns OnLoad with bUseBrowsePath true, so the typed text is kept while
        /// its location type, the optical handling and the OK state are checked again.
        /// </summary>
        private void m_tbDestination_Leave(object sender, EventArgs e)
        {
            OnLoad(true, false);
        }

        #region Security Features
        private void DlgAddInitialProtection_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


        /// <summary>
        /// The eye icon next to the confirmation box switches it between masked and plain text.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (this.m_txtConfirmPassword.UseSystemPasswordChar)
            {
                this.m_txtConfirmPassword.UseSystemPasswordChar = false;
            }
            else { this.m_txtConfirmPassword.UseSystemPasswordChar = true; }
        }

        /// <summary>
        /// Same switch for the password box.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (this.m_txtPassword.UseSystemPasswordChar)
            {
                this.m_txtPassword.UseSystemPasswordChar = false;
            }
            else { this.m_txtPassword.UseSystemPasswordChar = true; }
        }

        /// <summary>
        /// Turning the option off asks first: Yes empties and disables the password fields, No sets
        /// Checked back to true. That assignment raises this handler again, which then takes the
        /// else branch without asking, because the box is checked.
        /// </summary>
        private void m_chkUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_chkUsePassword.Checked == false && DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("WARN_ADVANCEDOPTIONS_USEPASSWORD_MESSAGE"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
            {
                this.m_txtPassword.Text = string.Empty;
                this.m_txtConfirmPassword.Text = string.Empty;
                this.m_txtPassword.Enabled = false;
                this.m_txtConfirmPassword.Enabled = false;
                this.m_cbxAESEncryption.Enabled = false;
                pictureBox1.Enabled = false;
                pictureBox5.Enabled = false;
            }
            else
            {
                this.m_chkUsePassword.Checked = true;
                this.m_txtPassword.Enabled = true;
                this.m_txtConfirmPassword.Enabled = true;
                this.m_cbxAESEncryption.Enabled = true;
                pictureBox1.Enabled = true;
                pictureBox5.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// If the connection already has any job, the dialog closes at once. Otherwise My Computer
        /// is checked, and a remote protector gets no documents job and no hidden-drive option,
        /// with the handlers called directly to bring the dependent controls in line. OnLoad runs
        /// before m_bLoading is cleared, so its alerts go to ParentForm.
        /// </summary>
        private void AddInitialProtection_Load(object sender, EventArgs e)
        {
            #region Hide dialog since backup job has already been added. (Clicking Custom)
            if (m_Connection != null)
            {
                object[] jobs;
                jobs = m_Connection.Jobs;

                if (jobs != null && jobs.Length > 0)
                {
                    Close();
                    return;
                }
            }

            #endregion
            m_chkMyComputer.Checked = true;

            if (m_Connection.IsLocalComputer)
            {
                this.m_chkMyDocuments.Checked = true;
            }
            else
            {
                this.m_chkMyDocuments.Checked = false;
                this.m_chkMyDocuments.Enabled = false;
                MyDocuments_CheckedChanged(null, null);
                m_chOnlyHiddenPartition.Checked = false;
                m_chOnlyHiddenPartition.Enabled = false;
                m_chOnlyHiddenPartition__CheckChanged(null, null);
            }
            OnLoad(false, true);
            m_bLoading = false;
        }
        /// <summary>
        /// Load the dialog controls.
        /// </summary>
        public void OnLoad(bool bUseBrowsePath, bool bIgnoreDefaultLocation)
        {
            // Steps: wait for volumes, set the browse controls, build the template jobs once, pick
            // drives when needed, show drives and folders, choose a destination unless
            // bUseBrowsePath, then check drives and destination to set OK, schedule visibility and
            // optical handling.
            Form gbox = this;
            if (m_bLoading)
            {
                gbox = this.ParentForm;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Polls up to 100 times with 100 ms pauses, about 10 seconds, for the connection
                // to report volumes, and carries on even if none appear.
                for (int i = 0; i < 100; ++i)
                {
                    object[] volumes = m_Connection.Volumes;
                    if (null != volumes && volumes.Length > 0)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(100);
                }

                // Without licensed scheduling the templates get no tasks, and the schedule labels
                // are hidden once drives are present.
                LicensingAbilities licAb = new LicensingAbilities(m_Connection);
                bool bScheduling = licAb.IsBackupSchedulingEnabled;

                m_pbInfo.Visible = true;

                #region OpenStorage

                // When open storage is available, the folder and open storage browse buttons
                // replace the plain browse button, and the two info labels swap.
                if (VProUtils.IsOpenStorageAvailable(m_Connection) == true)
                {
                    m_BrowseButton.Visible = false;
                    m_btnBrowseFolder.Visible = true;
                    m_btnBrowseOpenStorage.Visible = true;
                    m_lblEasySetupInfo.Visible = true;
                    m_lblEasySetupInfoOneDrive.Visible = false;
                }
                else
                {
                    m_BrowseButton.Visible = true;
                    m_btnBrowseFolder.Visible = false;
                    m_btnBrowseOpenStorage.Visible = false;
                    m_lblEasySetupInfo.Visible = false;
                    m_lblEasySetupInfoOneDrive.Visible = true;
                }

                if (m_lDest == null)
                {
                    m_lDest = m_Connection.GetBackupDestinations();
                }

                #endregion

                // Built only once; later calls keep the template along with any schedule the user
                // edited through EditSchedule.
                if (null == m_ijImage)
                {
                    ImageJob imageJob = new ImageJob();
                    IImageJob2 iJob2 = imageJob as IImageJob2;
                    iJob2.RunOnce = false;
                    iJob2.Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_FAST;

                    iJob2.Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL_AND_INCREMENTAL;
                    iJob2.IncrementalSupport = true;

                    // Create a default schedule for the image job.
                    VProScheduler.Task full = new VProScheduler.TaskClass();
                    
                    #region F5
                    try
                    {
                        full.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                    }
                    catch
                    {
                    }
                    #endregion

                    // The full task is disabled and one-shot; the incremental task repeats on
                    // Sunday and Thursday. Both start today at 19:00 local time, stored as UTC.
                    full.Enabled = false;
                    full.RepeatInterval = eINTERVAL.eINTERVAL_ONCE;
                    iJob2.BaseInterval = (uint)full.RepeatInterval;
                    full.AddRepeatDay((short)eDAYS.eDAY_SUN);

                    DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 19, 0, 0);
                    full.StartDateTime = dt1.ToUniversalTime();

                    VProScheduler.Task inc = new VProScheduler.TaskClass();
                    #region F5
                    try
                    {
                        inc.Description = Resources.StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
                    }
                    catch
                    {
                    }
                    #endregion

                    inc.RepeatInterval = eINTERVAL.eINTERVAL_SELECTED_DAYS;
                    inc.AddRepeatDay((short)eDAYS.eDAY_SUN);
                    inc.AddRepeatDay((short)eDAYS.eDAY_THU);
                    inc.StartDateTime = dt1.ToUniversalTime();

                    // With a repeat-hour interval of 0 and a count of 1 the delta is 0 × (1 − 1) =
                    // 0, so the repeat end time is the same 19:00 as the start.
                    Int16 repHrsInt = 0;
                    int repHrsCount = 1;
                    DateTime repHrsIntEndTime = dt1;

                    inc.SetRepeatHourInterval(repHrsInt);
                    int repHrsDelta = repHrsInt * (repHrsCount - 1);
                    DateTime dt2 = new DateTime(repHrsIntEndTime.Year, repHrsIntEndTime.Month, repHrsIntEndTime.Day, repHrsIntEndTime.Hour + repHrsDelta, repHrsIntEndTime.Minute, repHrsIntEndTime.Second);
                    inc.RepeatHourEndTime = dt2.ToUniversalTime();

                    // Tasks are attached only when scheduling is licensed, but the label shows the
                    // incremental task's name either way.
                    if (bScheduling)
                    {
                        iJob2.Task = full;
                        iJob2.IncrementalTask = inc;
                    }

                    m_ijImage = imageJob;

                    // Display the proper default schedule.
                    m_llScheduleImage.Text = inc.DisplayName;
                }

                // File-and-folder template: it gets a file backup object if it has none, and a
                // schedule of the same shape as the image template but with a daily full task and
                // an incremental task on all seven days, both at 18:30 local time.
                if (null == m_ijFileFolder)
                {
                    ImageJob fileFolderJob = new ImageJob();
                    IImageJob2 iJob2 = fileFolderJob as IImageJob2;

                    fileFolderJob.Type = VProObj.eIMAGE_TYPE.eIMAGE_TYPE_FILE_FOLDER;
                    fileFolderJob.IncrementalSupport = false;
                    fileFolderJob.Task = null;
                    fileFolderJob.IncrementalTask = null;
                    fileFolderJob.RunOnce = false;
                    IImageJob3 fnf = (fileFolderJob as IImageJob3);
                    FileBackup.FileBackup filebackup = fnf.FileBackup as FileBackup.FileBackup;
                    if (filebackup == null)
                    {
                        filebackup = new FileBackup.FileBackupClass();
                        fnf.FileBackup = filebackup;
                    }

                    // Create a default schedule for the file folder job.
                    VProScheduler.Task full = new VProScheduler.TaskClass();

                    #region F5 Replacing these with custom strings
                    try
                    {
                        full.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                    }
                    catch
                    {
                    }
                    #endregion

                    full.Enabled = false;
                    full.RepeatInterval = eINTERVAL.eINTERVAL_DAILY;
                    iJob2.BaseInterval = (uint)full.RepeatInterval;
                    full.AddRepeatDay((short)eDAYS.eDAY_SUN);

                    DateTime dt1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 18, 30, 0);
                    full.StartDateTime = dt1.ToUniversalTime();

                    VProScheduler.Task inc = new VProScheduler.TaskClass();
                    #region F5 Replacing these with custom strings
                    try
                    {
                        inc.Description = Resources.StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
                    }
                    catch
                    {
                    }
                    #endregion
                    inc.RepeatInterval = eINTERVAL.eINTERVAL_SELECTED_DAYS;
                    inc.AddRepeatDay((short)eDAYS.eDAY_SUN);
                    inc.AddRepeatDay((short)eDAYS.eDAY_MON);
                    inc.AddRepeatDay((short)eDAYS.eDAY_TUE);
                    inc.AddRepeatDay((short)eDAYS.eDAY_WED);
                    inc.AddRepeatDay((short)eDAYS.eDAY_THU);
                    inc.AddRepeatDay((short)eDAYS.eDAY_FRI);
                    inc.AddRepeatDay((short)eDAYS.eDAY_SAT);
                    inc.StartDateTime = dt1.ToUniversalTime();

                    // Same arithmetic as for the image template: the delta is 0, so the end time
                    // equals the 18:30 start.
                    Int16 repHrsInt = 0;
                    int repHrsCount = 1;
                    DateTime repHrsIntEndTime = dt1;

                    inc.SetRepeatHourInterval(repHrsInt);
                    int repHrsDelta = repHrsInt * (repHrsCount - 1);
                    DateTime dt2 = new DateTime(repHrsIntEndTime.Year, repHrsIntEndTime.Month, repHrsIntEndTime.Day, repHrsIntEndTime.Hour + repHrsDelta, repHrsIntEndTime.Minute, repHrsIntEndTime.Second);
                    inc.RepeatHourEndTime = dt2.ToUniversalTime();

                    if (bScheduling)
                    {
                        iJob2.Task = full;
                        iJob2.IncrementalTask =  inc;
                    }

                    m_ijFileFolder = fileFolderJob;

                    // Display the proper default schedule.
                    m_llScheduleFF.Text = inc.DisplayName;
                }

                // Drives come from the easy-setup component when the flag asks for it or when no
                // drives are set.
                if (m_bEasySetupDrives || null == m_alDrives || m_alDrives.Count == 0)
                {
                    m_bEasySetupDrives = false;
                    m_alDrives = new ArrayList();
                    string sDrives = m_EasySetupInt.GetDrivesToBackup(m_Connection.Protector);
                    // Just in case no "Volumes" object is returned earlier, get it just 
                    //in case
                    Volume[] Volumes = m_Connection.Volumes;

                    // An empty separator array makes Split break on white space, so each token of
                    // the easy-setup string is matched against volume MountPoint values, and a
                    // token matching no volume is dropped. For example, two tokens that each equal
                    // one volume's MountPoint add those two volumes in token order.
                    char[] delimiter = String.Empty.ToCharArray();
                    foreach (string input in sDrives.Split(delimiter))
                    {
                        if (Volumes != null)
                        {
                            foreach (Volume volume in Volumes)
                            {
                                if (volume.MountPoint == input)
                                {
                                    m_alDrives.Add(volume);
                                    break;
                                }
                            }
                        }
                    }
                }

                DisplaySelectedDrives();
                DisplaySelectedFolders();

                // When bUseBrowsePath is true the destination box keeps its current text.
                if (false == bUseBrowsePath)
                {
                    string sPath = String.Empty;
                    if (bIgnoreDefaultLocation == false)
                    {
                        // The protector's default location path is preferred; when there is none,
                        // it is not a folder location or its path is empty, the easy-setup
                        // component supplies the path, and an error there leaves it empty.
                        FolderLocation floc = (m_Connection.Protector.DefaultImageLocation as IImageLocation) as FolderLocation;
                        if (floc == null || floc.Path.Length == 0)
                        {
                            try
                            {
                                sPath = m_EasySetupInt.GetBackupLocationPath(m_Connection.Protector);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            sPath = floc.Path;
                            INetworkLocation nloc = floc as INetworkLocation;
                            if (nloc != null)
                            {
                                m_sUserName = nloc.NetworkUser;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // DestinationDrive is normalized in place to end with a backslash: "E"
                            // gives "E:\", "E:" gives "E:\", "E:\" stays, and a longer path
                            // without a trailing backslash gets one. The default path is that
                            // root, a fixed prefix word and DEFAULT_BACKUP_LOCATION; without a
                            // drive the easy-setup component supplies the path.
                            if (s_Drive != null && s_Drive.Length > 0)
                            {
                                if (s_Drive.Length == 1)
                                {
                                    s_Drive += ":\\";
                                }
                                else if (s_Drive.Length < 4)
                                {
                                    int i = s_Drive.LastIndexOf("\\");
                                    if (i < 0)
                                    {
                                        s_Drive += "\\";
                                    }
                                }
                                else
                                {
                                    if (!s_Drive.Substring(s_Drive.Length - 1, 1).Equals("\\"))
                                    {
                                        s_Drive += "\\";
                                    }
                                }
                                string s = UIMainUtils.GetProductName();
                                s = s.Substring(0, s.IndexOf(' ') + 1);
                                sPath = s_Drive + "Jalnelor " + DEFAULT_BACKUP_LOCATION;
                            }
                            else
                            {
                                sPath = m_EasySetupInt.GetBackupLocationPath(m_Connection.Protector);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The proposed path also becomes m_sDefaultFolderPath, which OK hands to the
                    // validation helpers.
                    this.m_tbDestination.Text = sPath;
                    m_sDefaultFolderPath = sPath;
                }

                // Do we have any backup source?
                if (m_alDrives == null || m_alDrives.Count == 0)
                {
                    // With no drives OK is turned off here and the destination is not checked.
                    this.m_OKButton.Enabled = false;
                }
                else
                {
                    this.m_OKButton.Enabled = true;
                    this.m_lblScheduleImage.Visible = bScheduling;
                    this.m_llScheduleImage.Visible = bScheduling;
                    this.m_lblScheduleFF.Visible = bScheduling;
                    this.m_llScheduleFF.Visible = bScheduling;

                    // Do we have any destination?
                    string sPath = this.m_tbDestination.Text.Trim();

                    // An empty destination disables OK and, unless the text came from a browse,
                    // tells the user that a destination is needed.
                    if (sPath == null || sPath.Length == 0)
                    {
                        this.m_OKButton.Enabled = false;
                        if (!bUseBrowsePath)
                        {
                            
                            AlertDialog.Show(gbox,
                             Resources.StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()),
                             this.Text,
                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // The location type is resolved only to choose between the error and the
                        // optical handling; sPath is a local copy, so the text box keeps its text
                        // even though GetLocationType takes the path by reference.
                        FolderLocation templ = ProtectorUtils.GetLocationType(m_Connection, ref sPath);

                        if (templ == null)
                            templ = ProtectorUtils.s_FolderLocTemplate;
                        if (templ == null)
                        {
                            this.Cursor = Cursors.Default;
                            this.m_OKButton.Enabled = false;

                            this.Cursor = Cursors.Default;
                            
                            AlertDialog.Show(gbox,
                             Resources.StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()),
                             this.Text,
                             MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // An optical destination shows a notice and disables the schedule controls
                        // with a no-scheduling text; otherwise the schedule controls follow their
                        // checkboxes and show the templates' schedules.
                        m_bIsOptical = templ is OpticalLocation;

                        if (m_bIsOptical)
                        {
                            AlertDialog.Show(gbox,
                               Resources.StringTable.GetString("UIM_MSG_OPTICAL_NOT_BEST"),
                               this.Text,
                               MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                            
                        if (m_bIsOptical)
                        {
                            this.m_lblScheduleImage.Enabled = false;
                            this.m_llScheduleImage.Enabled = false;
                            this.m_lblScheduleFF.Enabled = false;
                            this.m_llScheduleFF.Enabled = false;
                            this.m_llScheduleImage.Text = Resources.StringTable.GetString("UIM_MSG_NO_SCHEDULING_AVAILABLE");
                            this.m_llScheduleFF.Text = Resources.StringTable.GetString("UIM_MSG_NO_SCHEDULING_AVAILABLE");
                        }
                        else
                        {
                            this.m_lblScheduleImage.Enabled = m_chkMyComputer.Checked;
                            this.m_llScheduleImage.Enabled = m_chkMyComputer.Checked;
                            this.m_lblScheduleFF.Enabled = m_chkMyDocuments.Checked;
                            this.m_llScheduleFF.Enabled = m_chkMyDocuments.Checked;

                            DisplaySchedule(m_ijImage, m_llScheduleImage);
                            DisplaySchedule(m_ijFileFolder, m_llScheduleFF);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                this.m_OKButton.Enabled = false;
                Result result;
                result = new Result("ERR_DETERMINING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // The finally block runs on every exit, including the early return above and
                // exceptions, so refresh and F5 are always re-enabled and EnableOKForCheckboxes
                // sets the final OK state.
                this.m_RefreshButton.Enabled = true;
                miF5Handler.Enabled = true;

                this.Cursor = Cursors.Default;

                EnableOKForCheckboxes();
            }
        }

        /// <summary>
        /// enable the user to edit the image job's schedule.
        /// </summary>
        private void EditSchedule(VProObj.ImageJob ij, LinkLabel llControl)
        {
            // The schedule editor works on the template job itself, so OK picks up any change; the
            // label is redrawn whatever the editor returned.
            RADSchedule dlg = new RADSchedule(m_Connection, ij, false, false, false);
            dlg.ShowDialog(this);
            DisplaySchedule(ij, llControl);
        }

        /// <summary>
        /// Display the specified schedule in the specified LinkLabel.
        /// </summary>
        /// <param name="ij">a ImageJob</param>
        /// <param name="llScheduleDisplay">the LinkLabel to display the schedule in</param>
        private void DisplaySchedule(VProObj.ImageJob ij, LinkLabel llScheduleDisplay)
        {
            // Shows the incremental task's name; a job with only a full task, or with no tasks,
            // shows the no-schedule text.
            if (null == ij.Task && null == ij.IncrementalTask)
            {
                llScheduleDisplay.Text = Resources.StringTable.GetString("UIM_NO_SCHEDULE");
                return;
            }

            VProScheduler.Task task = ij.IncrementalTask as VProScheduler.Task;

            if (null != task)
            {
                llScheduleDisplay.Text = task.DisplayName;
            }
            else
            {
                llScheduleDisplay.Text = Resources.StringTable.GetString("UIM_NO_SCHEDULE");
            }

        }

        /// <summary>
        /// The template's name is synced with the label first. The template's Volumes only serve
        /// the schedule editor; OK builds its job's volumes from m_alDrives.
        /// </summary>
        private void ScheduleImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_ijImage.DisplayName = m_llJobNameImage.Text;

            // Make sure the job is grabbing system disk by default, else we won't have valid schedule
            string sys = Environment.SystemDirectory;
            Volume vol = ProtectorUtils.GetVolume(m_Connection, UIMainUtils.GetDriveLetter(sys));
            if (vol != null)
            {
                object[] aVolIds = { VProUtils.GetVolumeID(vol) };
                m_ijImage.Volumes = aVolIds;
            }
            EditSchedule(m_ijImage, m_llScheduleImage);
        }

        /// <summary>
        /// Same as the image schedule link, except that no volumes are set on the template.
        /// </summary>
        private void ScheduleFF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_ijFileFolder.DisplayName = m_llJobNameFF.Text;
            EditSchedule(m_ijFileFolder, m_llScheduleFF);
        }

        /// <summary>
        /// The new name is taken only when the dialog returns OK and the characters pass the
        /// filename check; otherwise the old name stays.
        /// </summary>
        private void JobNameImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderBackupName dlg = new DlgFileFolderBackupName();
            dlg.JobName = m_llJobNameImage.Text;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                if (ProtectorUtils.AreFilenameCharactersValid(dlg.JobName, Text))
                    m_llJobNameImage.Text = dlg.JobName;
            }
        }

        private void JobNameFF_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderBackupName dlg = new DlgFileFolderBackupName();
            dlg.JobName = m_llJobNameFF.Text;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                if (ProtectorUtils.AreFilenameCharactersValid(dlg.JobName, Text))
                    m_llJobNameFF.Text = dlg.JobName;
            }
        }

        /// <summary>
        /// Display the selected drives.
        /// </summary>
        private void DisplaySelectedDrives()
        {
            // Include-tag expansion runs on the first call only: volumes tied by include tags to
            // any chosen drive are gathered and added when their ID is not yet in the list. Every
            // call then checks exclusive tags, which alerts on a conflict, and lists the drive
            // names joined by "; ", e.g. "System (C:); Data (D:)".
            VProObj.Volume[] vols = m_Connection.Volumes;
            if (!m_bDrivesChecked)
            {
                m_bDrivesChecked = true;
                List<Volume> langVols = new List<Volume>();
                foreach (Object obj in m_alDrives)
                {
                    VProUtils.CheckVolForIncludeTags((Volume)obj, vols, langVols);
                }
                if (null != m_lRelatedDrives)
                {
                    m_lRelatedDrives.Clear();
                }
                if (langVols.Count > 0)
                {
                    m_lRelatedDrives = langVols;
                    foreach (Volume vol in langVols)
                    {
                        bool bIsUnique = true;
                        foreach (Object obj in m_alDrives)
                        {
                            if ((obj as Volume).ID == vol.ID)
                            {
                                bIsUnique = false;
                                break;
                            }
                        }
                        if (bIsUnique)
                        {
                            m_alDrives.Add(vol);
                        }
                    }
                }
            }
            CheckForExclusiveTags();
            string sDrives = String.Empty;
            if (m_alDrives != null)
            {
                int i = 0;
                foreach (Volume vol in m_alDrives)
                {
                    sDrives += vol.DisplayName;
                    if (i + 1 < m_alDrives.Count)
                    {
                        sDrives += "; ";
                    }
                    i++;
                }
            }
            this.m_llDrives.Text = sDrives;
        }

        /// <summary>
        /// Check for exclusive tags for the initial job.
        /// </summary>
        private bool CheckForExclusiveTags()
        {
            // Compares every pair of different volumes (by ID) in m_alDrives. Each
            // VolumeTagExclusive is split on ';' with empty parts skipped, and the first tag two
            // volumes share raises an error naming both and returns true. Example: "a;b" and "b;c"
            // conflict over "b", while "a;;b" and "c" do not. Volumes without IVolume5 are never
            // checked.
            bool bTagDetected = false;

            ArrayList al = m_alDrives;
            foreach (Volume volume in m_alDrives)
            {
                IVolume5 vol = volume as IVolume5;
                if (vol != null && !String.IsNullOrEmpty(vol.VolumeTagExclusive))
                {
                    String[] tagArray = vol.VolumeTagExclusive.Split(';');
                    if (null != tagArray)
                    {
                        foreach (String tag in tagArray)
                        {
                            if (!String.IsNullOrEmpty(tag))
                            {
                                foreach (Volume volume2 in al)
                                {
                                    IVolume5 vol2 = volume2 as IVolume5;
                                    if (vol2 != null && !String.IsNullOrEmpty(vol2.VolumeTagExclusive) && (vol2.ID != vol.ID))
                                    {
                                        String[] tagArray2 = vol2.VolumeTagExclusive.Split(';');
                                        if (null != tagArray2)
                                        {
                                            foreach (String tag2 in tagArray2)
                                            {
                                                if (!String.IsNullOrEmpty(tag2) && (tag == tag2))
                                                {
                                                    AlertDialog.ShowError(this.Text, Resources.StringTable.Format("ERR_DRIVES_NOT_IN_SAME_JOB", volume.DisplayName, volume2.DisplayName));
                                                    bTagDetected = true;
                                                    return bTagDetected;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bTagDetected;
        }

        /// <summary>
        /// The dialog starts from the current list, and its result replaces the list on OK; once
        /// m_bDrivesChecked is set, DisplaySelectedDrives rechecks exclusive tags but does not
        /// expand include tags again.
        /// </summary>
        private void Drives_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderSelectDrives dlg = new DlgFileFolderSelectDrives(m_Connection);
            dlg.SelectedDrives = m_alDrives;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                m_alDrives = dlg.SelectedDrives;
                DisplaySelectedDrives();
                // If the easy setup still scanning for drives, didn't finishing scaning when we do.
                // so in the refresh disks process, m_alDrives will not skip.
                m_bUserCustomizedDrives = true;
                EnableOKForCheckboxes();
            }
        }

        /// <summary>
        /// Display the selected folders.
        /// </summary>
        private void DisplaySelectedFolders()
        {
            // Items may be FolderSelection, shown by DisplayName, or DisplayExtensionGroup, shown
            // by Name; any other item adds only a separator. The parts are joined with "; ".
            string sFolderTypes = string.Empty;

            if (m_alFolders != null)
            {
                int i = 0;
                FolderSelection fsel = null;
                DisplayExtensionGroup deg = null;

                foreach (ListViewItem lvi in m_alFolders)
                {
                    fsel = (lvi as FolderSelection);
                    deg = (lvi as DisplayExtensionGroup);

                    if (fsel != null)
                    {
                        sFolderTypes += fsel.DisplayName;
                    }
                    else if (deg != null)
                    {
                        sFolderTypes += deg.Name;
                    }

                    if (i + 1 < m_alFolders.Count)
                    {
                        sFolderTypes += "; ";
                    }
                    i++;
                }
            }

            this.m_llFolders.Text = sFolderTypes;
        }

        private void Folders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DlgFileFolderSelectFiles dlg = new DlgFileFolderSelectFiles(m_Connection.Protector);
            dlg.SelectedItems = m_alFolders;
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                m_alFolders = dlg.SelectedItems;
                DisplaySelectedFolders();
            }
        }

        /// <summary>
        /// Saves the typed destination as the default location, builds a temporary job with the
        /// chosen drive IDs, hides this dialog and opens the wizard with that job; this dialog
        /// closes afterwards whatever happened. A null drive list throws inside the inner try,
        /// which leaves the job without volumes.
        /// </summary>
        private void Custom_Click(object sender, EventArgs e)
        {
            //Start the wait cursor while the unmounting occurs and the devices reopen.
            this.Cursor = Cursors.AppStarting;
            try
            {
                string sDest = this.m_tbDestination.Text.Trim();
                ProtectorUtils.SetDefaultBackupLocation(m_Connection, null, sDest);

                ImageJob imTempEventMonitor = new ImageJob();
                imTempEventMonitor.Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL_AND_INCREMENTAL;
                imTempEventMonitor.IncrementalSupport = true;
                imTempEventMonitor.Reason = eIMAGE_REASON.eIMAGE_REASON_INITIAL;

                try
                {
                    int i = 0;
                    Object[] aVolIds = new Object[m_alDrives.Count];
                    foreach (Volume vol in m_alDrives)
                    {
                        aVolIds[i++] = VProUtils.GetVolumeID(vol);
                    }
                    imTempEventMonitor.Volumes = aVolIds;
                }
                catch (Exception)
                {

                }

                this.Visible = false;
                WizardAddProtection dlg = new WizardAddProtection(m_Connection, imTempEventMonitor, false, true);
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("DlgAddInitialProtection.Custom_Click() " + ex.Message);
            }

            this.Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// Clicking the destination label opens the same browse as the Browse button.
        /// </summary>
        private void Destination_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnBrowse(null, null);
        }

        /// <summary>
        /// Each key press re-evaluates OK so the button follows the typed text at once.
        /// </summary>
        private void m_tbDestination_KeyUp(object sender, KeyEventArgs e)
        {
            EnableOKForCheckboxes();
        }

        /// <summary>
        /// Drive job controls follow the checkbox, while the schedule controls stay off for an
        /// optical destination.
        /// </summary>
        private void MyComputer_CheckedChanged(object sender, EventArgs e)
        {
            bool bValue = m_chkMyComputer.Checked;

            this.m_lblJobNameImage.Enabled = bValue;
            this.m_llJobNameImage.Enabled = bValue;
            this.m_lblDrives.Enabled = bValue;
            this.m_llDrives.Enabled = bValue;

            if (m_bIsOptical)
            {
                this.m_lblScheduleImage.Enabled = false;
                this.m_llScheduleImage.Enabled = false;
            }
            else
            {
                this.m_lblScheduleImage.Enabled = bValue;
                this.m_llScheduleImage.Enabled = bValue;
            }

            EnableOKForCheckboxes();
        }

        /// <summary>
        /// Checking documents clears the hidden-drives option and disables it and the open storage
        /// browser, matching OK's refusal of open storage for the documents job; the hidden-drives
        /// option can be enabled only on a local protector with documents off.
        /// </summary>
        private void MyDocuments_CheckedChanged(object sender, EventArgs e)
        {
            bool bValue = m_chkMyDocuments.Checked;
            if (m_chOnlyHiddenPartition.Checked & bValue)
            {
                m_chOnlyHiddenPartition.Checked = false;
            }
            this.m_lblJobNameFF.Enabled = bValue;
            this.m_llJobNameFF.Enabled = bValue;
            this.m_lblFolders.Enabled = bValue;
            this.m_llFolders.Enabled = bValue;
            this.m_btnBrowseOpenStorage.Enabled = !bValue; 
            if (Connection.IsLocalComputer)
            {
                this.m_chOnlyHiddenPartition.Enabled = !bValue;
            }
            else
            {
                this.m_chOnlyHiddenPartition.Enabled = false;
            }
            if (m_bIsOptical)
            {
                this.m_lblScheduleFF.Enabled = false;
                this.m_llScheduleFF.Enabled = false;
            }
            else
            {
                this.m_lblScheduleFF.Enabled = bValue;
                this.m_llScheduleFF.Enabled = bValue;

            }

            EnableOKForCheckboxes();
        }

        /// <summary>
        /// Enable or Disable the OK button for the checkboxes.
        /// </summary>
        private void EnableOKForCheckboxes()
        {
            // OK rules: both boxes off disables OK and every destination control; an empty
            // destination disables OK; with My Computer checked OK needs at least one drive;
            // documents alone needs only a destination. For example, documents on, My Computer
            // off, no drives and "E:\Backups" typed enables OK.
            if (!m_chkMyComputer.Checked && !m_chkMyDocuments.Checked)
            {
                this.m_OKButton.Enabled = false;
                this.m_tbDestination.Enabled = false;
                this.m_BrowseButton.Enabled = false;
                this.m_llDestination.Enabled = false;
            }
            else
            {
                string sDest = this.m_tbDestination.Text.Trim();
                if (sDest == null || sDest.Length == 0)
                {
                    this.m_OKButton.Enabled = false;
                }
                else if (m_chkMyComputer.Checked)
                {
                    if (m_alDrives != null && m_alDrives.Count > 0)
                    {
                        this.m_OKButton.Enabled = true;
                    }
                    else
                    {
                        this.m_OKButton.Enabled = false;
                    }
                }
                else
                {
                    this.m_OKButton.Enabled = true;
                }
                this.m_tbDestination.Enabled = true;
                this.m_BrowseButton.Enabled = true;
                this.m_llDestination.Enabled = true;
            }
        }

        #region Security Features
        /// <summary>
        /// Resets the password option to on, with the fields enabled and the first (standard)
        /// encryption level selected.
        /// </summary>
        private void SetDefaultSecurityOptions()
        {
            this.m_chkUsePassword.Checked = true;
            this.m_txtPassword.Enabled = true;
            this.m_txtConfirmPassword.Enabled = true;
            this.m_cbxAESEncryption.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// Wraps OnBrowse so that an error escaping it is reported under the parent form's title.
        /// </summary>
        private void m_btnBrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                OnBrowse(sender, e);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        #region Open Storage Integration
        /// <summary>
        /// Builds a blank open storage location from the prototype path, with the same template
        /// fallback as OK, lets the user pick a destination in it and, on OK, shows its display
        /// path, sets its file extension, records it as the default path and updates OK.
        /// </summary>
        private void m_btnBrowseOpenStorage_Click(object sender, EventArgs e)
        {
            try
            {
                string sDest = ProtectorUtils.PROTOTYPE_OPEN_STORAGE_PATH;

                FolderLocation templ = ProtectorUtils.GetLocationType(m_Connection, ref sDest);

                if (templ == null)
                    templ = ProtectorUtils.s_FolderLocTemplate;

                ostLoc = ((IFolderLocation)templ).Copy() as IOstLocation;

                if (ostLoc != null)
                {
                    DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, ostLoc, m_lDest);
                    dlg.Title = Resources.StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION");
                    dlg.Description = Resources.StringTable.GetString("LABEL_OPEN_STORAGE_BROWSE_DESC");

                    dlg.ShowDialog(this);

                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        m_tbDestination.Text = VProUtils.GetLocationDisplayPath(ostLoc);
                        VProUtils.SetFileExtension(ostLoc);

                        m_sDefaultFolderPath = m_tbDestination.Text;

                        EnableOKForCheckboxes();
                    }
                }
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "DlgDownloadOpenStorageFiles.Browse_Click");
                AlertDialog.ShowError(Text, Resources.StringTable.GetString("TITLE_ERROR"), ex, this);
            }
        }
        #endregion


        private void m_chOnlyHiddenPartition__CheckChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only on an explicit Dispose, then lets
            // the base form release the rest.
            if (disposing && null != components)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCustom = new UI.Controls.SymButton();
            this.m_OKButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.m_RefreshButton = new UI.Controls.SymButton();
            this.m_llScheduleImage = new System.Windows.Forms.LinkLabel();
            this.m_llDrives = new System.Windows.Forms.LinkLabel();
            this.m_llJobNameImage = new System.Windows.Forms.LinkLabel();
            this.m_llDestination = new System.Windows.Forms.LinkLabel();
            this.m_llScheduleFF = new System.Windows.Forms.LinkLabel();
            this.m_llFolders = new System.Windows.Forms.LinkLabel();
            this.m_llJobNameFF = new System.Windows.Forms.LinkLabel();
            this.m_lblScheduleImage = new UI.Controls.MnemonicLinkLabel();
            this.m_gbStorage = new System.Windows.Forms.GroupBox();
            this.m_btnBrowseFolder = new UI.Controls.SymButton();
            this.m_btnBrowseOpenStorage = new UI.Controls.SymButton();
            this.m_chOnlyHiddenPartition = new System.Windows.Forms.CheckBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.m_tbDestination = new System.Windows.Forms.TextBox();
            this.m_BrowseButton = new UI.Controls.SymButton();
            this.m_lblJobNameImage = new UI.Controls.MnemonicLinkLabel();
            this.m_lblScheduleFF = new UI.Controls.MnemonicLinkLabel();
            this.m_lblDrives = new UI.Controls.MnemonicLinkLabel();
            this.m_lblJobNameFF = new UI.Controls.MnemonicLinkLabel();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_gbMyDocuments = new System.Windows.Forms.GroupBox();
            this.m_chkMyDocuments = new System.Windows.Forms.CheckBox();
            this.m_lblFolders = new UI.Controls.MnemonicLinkLabel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_gbMyComputer = new System.Windows.Forms.GroupBox();
            this.m_chkMyComputer = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_gbPasswordEncyption = new System.Windows.Forms.GroupBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_cbxAESEncryption = new System.Windows.Forms.ComboBox();
            this.m_lblAESEncryption = new System.Windows.Forms.Label();
            this.m_txtConfirmPassword = new System.Windows.Forms.TextBox();
            this.m_lblConfirmPassword = new System.Windows.Forms.Label();
            this.m_txtPassword = new System.Windows.Forms.TextBox();
            this.m_lblPassword = new System.Windows.Forms.Label();
            this.m_chkUsePassword = new System.Windows.Forms.CheckBox();
            this.m_pbInfo = new System.Windows.Forms.PictureBox();
            this.m_lblEasySetupInfo = new System.Windows.Forms.Label();
            this.m_lblEasySetupInfoOneDrive = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_gbStorage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.m_gbMyDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.m_gbMyComputer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.m_gbPasswordEncyption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).BeginInit();
            this.SuspendLayout();
            //
            // BaseButtonBar
            //
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Controls.Add(this.m_RefreshButton);
            this.BaseButtonBar.Controls.Add(this.m_btnCustom);
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 502);
            this.BaseButtonBar.Size = new System.Drawing.Size(642, 40);
            this.BaseButtonBar.TabIndex = 0;
            //
            // ContentArea
            //
            this.ContentArea.Controls.Add(this.m_lblEasySetupInfo);
            this.ContentArea.Controls.Add(this.m_lblEasySetupInfoOneDrive);
            this.ContentArea.Controls.Add(this.m_pbInfo);
            this.ContentArea.Controls.Add(this.m_gbPasswordEncyption);
            this.ContentArea.Controls.Add(this.m_gbStorage);
            this.ContentArea.Controls.Add(this.m_lblDescription);
            this.ContentArea.Controls.Add(this.m_gbMyDocuments);
            this.ContentArea.Controls.Add(this.m_gbMyComputer);
            this.ContentArea.Size = new System.Drawing.Size(642, 502);
            //
            // m_btnCustom
            //
            this.m_btnCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCustom, true);
            this.m_btnCustom.AutoSize = true;
            this.m_btnCustom.Location = new System.Drawing.Point(511, 10);
            this.m_btnCustom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCustom.Name = "m_btnCustom";
            this.m_btnCustom.Size = new System.Drawing.Size(75, 24);
            this.m_btnCustom.TabIndex = 2;
            this.m_btnCustom.Text = "*Custom...";
            this.m_btnCustom.UseVisualStyleBackColor = false;
            this.m_btnCustom.Click += new System.EventHandler(this.Custom_Click);
            //
            // m_OKButton
            //
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.AutoSize = true;
            this.m_OKButton.Location = new System.Drawing.Point(301, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 24);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            //
            // m_MyCancelButton
            //
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(406, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            //
            // m_RefreshButton
            //
            this.m_RefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_RefreshButton, true);
            this.m_RefreshButton.AutoSize = true;
            this.m_RefreshButton.Location = new System.Drawing.Point(9, 10);
            this.m_RefreshButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_RefreshButton.Name = "m_RefreshButton";
            this.m_RefreshButton.Size = new System.Drawing.Size(96, 24);
            this.m_RefreshButton.TabIndex = 3;
            this.m_RefreshButton.Text = "*Refresh";
            this.m_RefreshButton.UseVisualStyleBackColor = false;
            this.m_RefreshButton.Click += new System.EventHandler(this.m_RefreshButton_Click);
            //
            // m_llScheduleImage
            //
            this.m_llScheduleImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llScheduleImage.AutoEllipsis = true;
            this.m_llScheduleImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llScheduleImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llScheduleImage.Location = new System.Drawing.Point(232, 60);
            this.m_llScheduleImage.Name = "m_llScheduleImage";
            this.m_llScheduleImage.Size = new System.Drawing.Size(350, 20);
            this.m_llScheduleImage.TabIndex = 6;
            this.m_llScheduleImage.TabStop = true;
            this.m_llScheduleImage.Text = "*at 7:00 PM MST Sunday, Tuesday, Thursday";
            this.m_llScheduleImage.UseMnemonic = false;
            this.m_llScheduleImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleImage_LinkClicked);
            //
            // m_llDrives
            //
            this.m_llDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llDrives.AutoEllipsis = true;
            this.m_llDrives.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llDrives.Location = new System.Drawing.Point(232, 44);
            this.m_llDrives.Name = "m_llDrives";
            this.m_llDrives.Size = new System.Drawing.Size(350, 15);
            this.m_llDrives.TabIndex = 4;
            this.m_llDrives.TabStop = true;
            this.m_llDrives.Text = "*System (C:); Software (D:)";
            this.m_llDrives.UseMnemonic = false;
            this.m_llDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Drives_LinkClicked);
            //
            // m_llJobNameImage
            //
            this.m_llJobNameImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llJobNameImage.AutoEllipsis = true;
            this.m_llJobNameImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llJobNameImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llJobNameImage.Location = new System.Drawing.Point(232, 28);
            this.m_llJobNameImage.Name = "m_llJobNameImage";
            this.m_llJobNameImage.Size = new System.Drawing.Size(350, 15);
            this.m_llJobNameImage.TabIndex = 2;
            this.m_llJobNameImage.TabStop = true;
            this.m_llJobNameImage.Text = "*My Computer";
            this.m_llJobNameImage.UseMnemonic = false;
            this.m_llJobNameImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameImage_LinkClicked);
            //
            // m_llDestination
            //
            this.m_llDestination.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_llDestination.LinkColor = System.Drawing.Color.Black;
            this.m_llDestination.Location = new System.Drawing.Point(80, 32);
            this.m_llDestination.Name = "m_llDestination";
            this.m_llDestination.Size = new System.Drawing.Size(144, 16);
            this.m_llDestination.TabIndex = 0;
            this.m_llDestination.TabStop = true;
            this.m_llDestination.Text = "*Destination:";
            this.m_llDestination.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Destination_LinkClicked);
            //
            // m_llScheduleFF
            //
            this.m_llScheduleFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llScheduleFF.AutoEllipsis = true;
            this.m_llScheduleFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llScheduleFF.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llScheduleFF.Location = new System.Drawing.Point(232, 60);
            this.m_llScheduleFF.Name = "m_llScheduleFF";
            this.m_llScheduleFF.Size = new System.Drawing.Size(350, 28);
            this.m_llScheduleFF.TabIndex = 6;
            this.m_llScheduleFF.TabStop = true;
            this.m_llScheduleFF.Text = "*at 6:30 PM MST Everyday";
            this.m_llScheduleFF.UseMnemonic = false;
            this.m_llScheduleFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleFF_LinkClicked);
            //
            // m_llFolders
            //
            this.m_llFolders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llFolders.AutoEllipsis = true;
            this.m_llFolders.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llFolders.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llFolders.Location = new System.Drawing.Point(232, 44);
            this.m_llFolders.Name = "m_llFolders";
            this.m_llFolders.Size = new System.Drawing.Size(350, 15);
            this.m_llFolders.TabIndex = 4;
            this.m_llFolders.TabStop = true;
            this.m_llFolders.Text = "*My Documents, Desktop, Internet Explorer favorites";
            this.m_llFolders.UseMnemonic = false;
            this.m_llFolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Folders_LinkClicked);
            //
            // m_llJobNameFF
            //
            this.m_llJobNameFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llJobNameFF.AutoEllipsis = true;
            this.m_llJobNameFF.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llJobNameFF.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llJobNameFF.Location = new System.Drawing.Point(232, 28);
            this.m_llJobNameFF.Name = "m_llJobNameFF";
            this.m_llJobNameFF.Size = new System.Drawing.Size(350, 15);
            this.m_llJobNameFF.TabIndex = 2;
            this.m_llJobNameFF.TabStop = true;
            this.m_llJobNameFF.Text = "*My Documents";
            this.m_llJobNameFF.UseMnemonic = false;
            this.m_llJobNameFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameFF_LinkClicked);
            //
            // m_lblScheduleImage
            //
            this.m_lblScheduleImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblScheduleImage.LinkColor = System.Drawing.Color.Black;
            this.m_lblScheduleImage.Location = new System.Drawing.Point(80, 60);
            this.m_lblScheduleImage.Name = "m_lblScheduleImage";
            this.m_lblScheduleImage.Size = new System.Drawing.Size(144, 16);
            this.m_lblScheduleImage.TabIndex = 5;
            this.m_lblScheduleImage.TabStop = true;
            this.m_lblScheduleImage.Text = "*Schedule:";
            this.m_lblScheduleImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleImage_LinkClicked);
            //
            // m_gbStorage
            //
            this.m_gbStorage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbStorage.Controls.Add(this.m_btnBrowseFolder);
            this.m_gbStorage.Controls.Add(this.m_btnBrowseOpenStorage);
            this.m_gbStorage.Controls.Add(this.m_chOnlyHiddenPartition);
            this.m_gbStorage.Controls.Add(this.m_llDestination);
            this.m_gbStorage.Controls.Add(this.pictureBox4);
            this.m_gbStorage.Controls.Add(this.m_tbDestination);
            this.m_gbStorage.Controls.Add(this.m_BrowseButton);
            this.m_gbStorage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbStorage.Location = new System.Drawing.Point(15, 250);
            this.m_gbStorage.Name = "m_gbStorage";
            this.m_gbStorage.Size = new System.Drawing.Size(604, 72);
            this.m_gbStorage.TabIndex = 3;
            this.m_gbStorage.TabStop = false;
            this.m_gbStorage.Text = "*Backup Storage Location";
            //
            // m_btnBrowseFolder
            //
            this.m_btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseFolder.Image = global::VPro.GaldaLia.Properties.Resources.FolderOpen16;
            this.m_btnBrowseFolder.Location = new System.Drawing.Point(499, 29);
            this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseFolder.TabIndex = 3;
            this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.m_btnBrowseFolder_Click);
            //
            // m_chOnlyHiddenPartition
            //
            this.m_chOnlyHiddenPartition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chOnlyHiddenPartition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_chOnlyHiddenPartition.AutoSize = true;
            this.m_chOnlyHiddenPartition.Location = new System.Drawing.Point(426, 9);
            this.m_chOnlyHiddenPartition.Name = "m_chOnlyHiddenPartition";
            this.m_chOnlyHiddenPartition.Size = new System.Drawing.Size(150, 17);
            this.m_chOnlyHiddenPartition.TabIndex = 5;
            this.m_chOnlyHiddenPartition.Text = "*Only Hidden Drives";
            this.m_chOnlyHiddenPartition.UseVisualStyleBackColor = true;
            this.m_chOnlyHiddenPartition.Click += new System.EventHandler(this.m_chOnlyHiddenPartition__CheckChanged);
            //
            // m_btnBrowseOpenStorage
            //
            this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowseOpenStorage.Image = global::VPro.GaldaLia.Properties.Resources.OstFolderOpen16;
            this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(533, 29);
            this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
            this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseOpenStorage.TabIndex = 5;
            this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
            this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.m_btnBrowseOpenStorage_Click);
            //
            // pictureBox4
            //
            this.pictureBox4.Image = global::VPro.GaldaLia.Properties.Resources.storage_48x48;
            this.pictureBox4.Location = new System.Drawing.Point(16, 16);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(48, 48);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            //
            // m_tbDestination
            //
            this.m_tbDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbDestination.Location = new System.Drawing.Point(235, 32);
            this.m_tbDestination.Name = "m_tbDestination";
            this.m_tbDestination.Size = new System.Drawing.Size(240, 20);
            this.m_tbDestination.TabIndex = 1;
            this.m_tbDestination.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_tbDestination_KeyUp);
            this.m_tbDestination.Leave += new System.EventHandler(this.m_tbDestination_Leave);
            //
            // m_BrowseButton
            //
            this.m_BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BrowseButton.Location = new System.Drawing.Point(480, 32);
            this.m_BrowseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_BrowseButton.Name = "m_BrowseButton";
            this.m_BrowseButton.Size = new System.Drawing.Size(96, 23);
            this.m_BrowseButton.TabIndex = 2;
            this.m_BrowseButton.Text = "*Browse...";
            this.m_BrowseButton.UseVisualStyleBackColor = false;
            this.m_BrowseButton.Click += new System.EventHandler(this.OnBrowse);
            //
            // m_lblJobNameImage
            //
            this.m_lblJobNameImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblJobNameImage.LinkColor = System.Drawing.Color.Black;
            this.m_lblJobNameImage.Location = new System.Drawing.Point(80, 28);
            this.m_lblJobNameImage.Name = "m_lblJobNameImage";
            this.m_lblJobNameImage.Size = new System.Drawing.Size(144, 16);
            this.m_lblJobNameImage.TabIndex = 1;
            this.m_lblJobNameImage.TabStop = true;
            this.m_lblJobNameImage.Text = "*Name:";
            this.m_lblJobNameImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameImage_LinkClicked);
            //
            // m_lblScheduleFF
            //
            this.m_lblScheduleFF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblScheduleFF.LinkColor = System.Drawing.Color.Black;
            this.m_lblScheduleFF.Location = new System.Drawing.Point(77, 60);
            this.m_lblScheduleFF.Name = "m_lblScheduleFF";
            this.m_lblScheduleFF.Size = new System.Drawing.Size(144, 16);
            this.m_lblScheduleFF.TabIndex = 5;
            this.m_lblScheduleFF.TabStop = true;
            this.m_lblScheduleFF.Text = "*Schedule:";
            this.m_lblScheduleFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ScheduleFF_LinkClicked);
            //
            // m_lblDrives
            //
            this.m_lblDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblDrives.LinkColor = System.Drawing.Color.Black;
            this.m_lblDrives.Location = new System.Drawing.Point(80, 44);
            this.m_lblDrives.Name = "m_lblDrives";
            this.m_lblDrives.Size = new System.Drawing.Size(144, 16);
            this.m_lblDrives.TabIndex = 3;
            this.m_lblDrives.TabStop = true;
            this.m_lblDrives.Text = "*Drives:";
            this.m_lblDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Drives_LinkClicked);
            //
            // m_lblJobNameFF
            //
            this.m_lblJobNameFF.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblJobNameFF.LinkColor = System.Drawing.Color.Black;
            this.m_lblJobNameFF.Location = new System.Drawing.Point(77, 28);
            this.m_lblJobNameFF.Name = "m_lblJobNameFF";
            this.m_lblJobNameFF.Size = new System.Drawing.Size(144, 16);
            this.m_lblJobNameFF.TabIndex = 1;
            this.m_lblJobNameFF.TabStop = true;
            this.m_lblJobNameFF.Text = "*Name:";
            this.m_lblJobNameFF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.JobNameFF_LinkClicked);
            //
            // m_lblDescription
            //
            this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDescription.Location = new System.Drawing.Point(12, 9);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(604, 43);
            this.m_lblDescription.TabIndex = 0;
            this.m_lblDescription.Text = "*Jalnelor System Recovery has scanned your system and recommends the following back" +
    "up strategy. Click OK to accept the default settings or click a setting to modif" +
    "y it.";
            //
            // m_gbMyDocuments
            //
            this.m_gbMyDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbMyDocuments.Controls.Add(this.m_chkMyDocuments);
            this.m_gbMyDocuments.Controls.Add(this.m_lblFolders);
            this.m_gbMyDocuments.Controls.Add(this.m_lblJobNameFF);
            this.m_gbMyDocuments.Controls.Add(this.m_llScheduleFF);
            this.m_gbMyDocuments.Controls.Add(this.m_llFolders);
            this.m_gbMyDocuments.Controls.Add(this.m_llJobNameFF);
            this.m_gbMyDocuments.Controls.Add(this.pictureBox3);
            this.m_gbMyDocuments.Controls.Add(this.m_lblScheduleFF);
            this.m_gbMyDocuments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbMyDocuments.Location = new System.Drawing.Point(15, 153);
            this.m_gbMyDocuments.Name = "m_gbMyDocuments";
            this.m_gbMyDocuments.Size = new System.Drawing.Size(604, 91);
            this.m_gbMyDocuments.TabIndex = 2;
            this.m_gbMyDocuments.TabStop = false;
            //
            // m_chkMyDocuments
            //
            this.m_chkMyDocuments.AutoSize = true;
            this.m_chkMyDocuments.Location = new System.Drawing.Point(7, 0);
            this.m_chkMyDocuments.Name = "m_chkMyDocuments";
            this.m_chkMyDocuments.Size = new System.Drawing.Size(146, 17);
            this.m_chkMyDocuments.TabIndex = 0;
            this.m_chkMyDocuments.Text = "*Back Up My Documents";
            this.m_chkMyDocuments.UseVisualStyleBackColor = true;
            this.m_chkMyDocuments.CheckedChanged += new System.EventHandler(this.MyDocuments_CheckedChanged);
            //
            // m_lblFolders
            //
            this.m_lblFolders.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.m_lblFolders.LinkColor = System.Drawing.Color.Black;
            this.m_lblFolders.Location = new System.Drawing.Point(77, 44);
            this.m_lblFolders.Name = "m_lblFolders";
            this.m_lblFolders.Size = new System.Drawing.Size(144, 16);
            this.m_lblFolders.TabIndex = 3;
            this.m_lblFolders.TabStop = true;
            this.m_lblFolders.Text = "*Folders:";
            this.m_lblFolders.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Folders_LinkClicked);
            //
            // pictureBox3
            //
            this.pictureBox3.Image = global::VPro.GaldaLia.Properties.Resources.my_documents_48x48;
            this.pictureBox3.Location = new System.Drawing.Point(14, 28);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(48, 48);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            //
            // m_gbMyComputer
            //
            this.m_gbMyComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbMyComputer.Controls.Add(this.m_chkMyComputer);
            this.m_gbMyComputer.Controls.Add(this.m_lblJobNameImage);
            this.m_gbMyComputer.Controls.Add(this.m_lblDrives);
            this.m_gbMyComputer.Controls.Add(this.m_lblScheduleImage);
            this.m_gbMyComputer.Controls.Add(this.m_llScheduleImage);
            this.m_gbMyComputer.Controls.Add(this.m_llDrives);
            this.m_gbMyComputer.Controls.Add(this.m_llJobNameImage);
            this.m_gbMyComputer.Controls.Add(this.pictureBox2);
            this.m_gbMyComputer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbMyComputer.Location = new System.Drawing.Point(15, 60);
            this.m_gbMyComputer.Name = "m_gbMyComputer";
            this.m_gbMyComputer.Size = new System.Drawing.Size(604, 85);
            this.m_gbMyComputer.TabIndex = 1;
            this.m_gbMyComputer.TabStop = false;
            //
            // m_chkMyComputer
            //
            this.m_chkMyComputer.AutoSize = true;
            this.m_chkMyComputer.Location = new System.Drawing.Point(6, 0);
            this.m_chkMyComputer.Name = "m_chkMyComputer";
            this.m_chkMyComputer.Size = new System.Drawing.Size(137, 17);
            this.m_chkMyComputer.TabIndex = 0;
            this.m_chkMyComputer.Text = "*Back Up My Computer";
            this.m_chkMyComputer.UseVisualStyleBackColor = true;
            this.m_chkMyComputer.CheckedChanged += new System.EventHandler(this.MyComputer_CheckedChanged);
            //
            // pictureBox2
            //
            this.pictureBox2.Image = global::VPro.GaldaLia.Properties.Resources.my_computer_48x48;
            this.pictureBox2.Location = new System.Drawing.Point(16, 28);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(48, 48);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            //
            // m_gbPasswordEncyption
            //
            this.m_gbPasswordEncyption.Controls.Add(this.pictureBox5);
            this.m_gbPasswordEncyption.Controls.Add(this.pictureBox1);
            this.m_gbPasswordEncyption.Controls.Add(this.m_cbxAESEncryption);
            this.m_gbPasswordEncyption.Controls.Add(this.m_lblAESEncryption);
            this.m_gbPasswordEncyption.Controls.Add(this.m_txtConfirmPassword);
            this.m_gbPasswordEncyption.Controls.Add(this.m_lblConfirmPassword);
            this.m_gbPasswordEncyption.Controls.Add(this.m_txtPassword);
            this.m_gbPasswordEncyption.Controls.Add(this.m_lblPassword);
            this.m_gbPasswordEncyption.Controls.Add(this.m_chkUsePassword);
            this.m_gbPasswordEncyption.Location = new System.Drawing.Point(15, 328);
            this.m_gbPasswordEncyption.Name = "m_gbPasswordEncyption";
            this.m_gbPasswordEncyption.Size = new System.Drawing.Size(606, 118);
            this.m_gbPasswordEncyption.TabIndex = 4;
            this.m_gbPasswordEncyption.TabStop = false;
            //
            // pictureBox5
            //
            this.pictureBox5.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
            this.pictureBox5.Location = new System.Drawing.Point(539, 26);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(17, 13);
            this.pictureBox5.TabIndex = 23;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            //
            // pictureBox1
            //
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
            this.pictureBox1.Location = new System.Drawing.Point(539, 60);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 13);
            this.pictureBox1.TabIndex = 22;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            //
            // m_cbxAESEncryption
            //
            this.m_cbxAESEncryption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxAESEncryption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxAESEncryption.FormattingEnabled = true;
            this.m_cbxAESEncryption.Location = new System.Drawing.Point(235, 91);
            this.m_cbxAESEncryption.Name = "m_cbxAESEncryption";
            this.m_cbxAESEncryption.Size = new System.Drawing.Size(300, 21);
            this.m_cbxAESEncryption.TabIndex = 6;
            //
            // m_lblAESEncryption
            //
            this.m_lblAESEncryption.AutoSize = true;
            this.m_lblAESEncryption.Location = new System.Drawing.Point(88, 93);
            this.m_lblAESEncryption.Name = "m_lblAESEncryption";
            this.m_lblAESEncryption.Size = new System.Drawing.Size(85, 13);
            this.m_lblAESEncryption.TabIndex = 5;
            this.m_lblAESEncryption.Text = "*AES Encryption";
            //
            // m_txtConfirmPassword
            //
            this.m_txtConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtConfirmPassword.Location = new System.Drawing.Point(235, 58);
            this.m_txtConfirmPassword.MaxLength = 64;
            this.m_txtConfirmPassword.Name = "m_txtConfirmPassword";
            this.m_txtConfirmPassword.Size = new System.Drawing.Size(300, 26);
            this.m_txtConfirmPassword.TabIndex = 4;
            this.m_txtConfirmPassword.UseSystemPasswordChar = true;
            //
            // m_lblConfirmPassword
            //
            this.m_lblConfirmPassword.AutoSize = true;
            this.m_lblConfirmPassword.Location = new System.Drawing.Point(88, 58);
            this.m_lblConfirmPassword.Name = "m_lblConfirmPassword";
            this.m_lblConfirmPassword.Size = new System.Drawing.Size(95, 13);
            this.m_lblConfirmPassword.TabIndex = 3;
            this.m_lblConfirmPassword.Text = "*Confirm Password";
            //
            // m_txtPassword
            //
            this.m_txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtPassword.Location = new System.Drawing.Point(235, 24);
            this.m_txtPassword.MaxLength = 64;
            this.m_txtPassword.Name = "m_txtPassword";
            this.m_txtPassword.Size = new System.Drawing.Size(300, 20);
            this.m_txtPassword.TabIndex = 2;
            this.m_txtPassword.UseSystemPasswordChar = true;
            //
            // m_lblPassword
            //
            this.m_lblPassword.AutoSize = true;
            this.m_lblPassword.Location = new System.Drawing.Point(88, 27);
            this.m_lblPassword.Name = "m_lblPassword";
            this.m_lblPassword.Size = new System.Drawing.Size(57, 13);
            this.m_lblPassword.TabIndex = 1;
            this.m_lblPassword.Text = "*Password";
            //
            // m_chkUsePassword
            //
            this.m_chkUsePassword.AutoSize = true;
            this.m_chkUsePassword.Location = new System.Drawing.Point(10, 0);
            this.m_chkUsePassword.Name = "m_chkUsePassword";
            this.m_chkUsePassword.Size = new System.Drawing.Size(98, 17);
            this.m_chkUsePassword.TabIndex = 0;
            this.m_chkUsePassword.Text = "*Use Password";
            this.m_chkUsePassword.UseVisualStyleBackColor = true;
            this.m_chkUsePassword.CheckedChanged += new System.EventHandler(this.m_chkUsePassword_CheckedChanged);
            //
            // m_pbInfo
            //
            this.m_pbInfo.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.m_pbInfo.Location = new System.Drawing.Point(15, 452);
            this.m_pbInfo.Name = "m_pbInfo";
            this.m_pbInfo.Size = new System.Drawing.Size(32, 32);
            this.m_pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbInfo.TabIndex = 21;
            this.m_pbInfo.TabStop = false;
            this.m_pbInfo.Visible = false;
            //
            // m_lblEasySetupInfo
            //
            this.m_lblEasySetupInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEasySetupInfo.Location = new System.Drawing.Point(53, 452);
            this.m_lblEasySetupInfo.Name = "m_lblEasySetupInfo";
            this.m_lblEasySetupInfo.Size = new System.Drawing.Size(566, 47);
            this.m_lblEasySetupInfo.TabIndex = 22;
            this.m_lblEasySetupInfo.Visible = false;
            //
            // m_lblEasySetupInfoOneDrive
            //
            this.m_lblEasySetupInfoOneDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEasySetupInfoOneDrive.Location = new System.Drawing.Point(53, 452);
            this.m_lblEasySetupInfoOneDrive.Name = "m_lblEasySetupInfoOneDrive";
            this.m_lblEasySetupInfoOneDrive.Size = new System.Drawing.Size(566, 47);
            this.m_lblEasySetupInfoOneDrive.TabIndex = 23;
            this.m_lblEasySetupInfoOneDrive.Visible = false;
            //
            // DlgAddInitialProtection
            //
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(642, 542);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgAddInitialProtection";
            this.Text = "*Easy Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgAddInitialProtection_FormClosing);
            this.Load += new System.EventHandler(this.AddInitialProtection_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_gbStorage.ResumeLayout(false);
            this.m_gbStorage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.m_gbMyDocuments.ResumeLayout(false);
            this.m_gbMyDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.m_gbMyComputer.ResumeLayout(false);
            this.m_gbMyComputer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.m_gbPasswordEncyption.ResumeLayout(false);
            this.m_gbPasswordEncyption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
