/*
 * Edits the offsite copy settings of one image job in a dialog that shows one or two destination
 * panels. Load reads the job's event monitors and existing offsite locations, builds a filtered
 * list of candidate destinations that both panels share, and pre-fills the panels. On OK, each
 * filled panel goes through BuildOffsiteLocation, then space validation, a same-device check and,
 * for a job that is still to be written, several conflict checks. Only after all of these pass are
 * the locations and monitors stored on the job, and the job is added to the protector when
 * bWriteJob is set. Any failing step sets DialogResult to None, which keeps the dialog open, and
 * m_bExtended decides whether the second panel is shown, validated and saved.
 */
#region Using Directives

using System;
using VProAuto;
using VPro.GaldaLia.Resources;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Drawing = System.Drawing;

using EventMonitors;
using UI;
using UI.Controls;
using UI.Forms;
using UI.Themes;
using VPro;
using VProObj;

#endregion

namespace VPro.GaldaLia
{
    /// <summary>
    /// Allow configuration of offsite scheduling for this recovery point
    /// </summary>
    public partial class DlgOffsiteSettings : BaseDialog
    {
        /// <summary>
        /// Source of the destination lists, volume sizes and drive types, and the protector that
        /// the job is added to when m_bWriteJob is set.
        /// </summary>
        protected VProConnection m_Connection;
        /// <summary>
        /// m_ImageJob and m_ij5 refer to the same job object; m_ij5 is null when the job does not
        /// implement IImageJob5, and Load then skips all reading of job settings.
        /// </summary>
        private ImageJob m_ImageJob;
        private IImageJob5 m_ij5;
        /// <summary>
        /// When true, OK also runs the destination, source, FTP and dedupe conflict checks and adds
        /// the job to the protector. When false, Load forces offsite copy to be enabled.
        /// </summary>
        private bool m_bWriteJob;
        // Destination locations, used for dup checking
        protected List<IImageLocation> m_lDest;
        /// <summary>
        /// Set in Load from the job's primary location. It decides which candidates pass the filter
        /// and is passed as AllowDedupe to both panels and to the network destination dialog.
        /// </summary>
        bool m_bIsPrimaryDedupe = false;
        /// <summary>
        /// Snapshot of the panels' folder text taken at the end of Load; NeedToValidate compares
        /// against it to skip revalidating an unchanged external drive.
        /// </summary>
        string m_sSavedFolder1;
        string m_sSavedFolder2;

        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SymButton m_btnOk;
        private SymButton m_btnCancel;
        private CheckBox m_chkAutoTrigger;
        /// <summary>
        /// Starts disabled in the designer; m_ucDestination1_OnDestinationSelected and
        /// EnableOffsite_CheckedChanged enable it together with m_llAddAnotherImage.
        /// </summary>
        private MnemonicLinkLabel m_llAddAnother;
        private Label m_lblOffsiteHeader2;
        private Label m_lblOffsiteHeader;
        private LinkLabel m_llAddAnotherImage;
        private PictureBox m_pbInfo;
        private Label m_lblAddSecondInfo;
        private CheckBox m_chkEnableOffsite;
        private PictureBox m_pbDrive;
        private PictureBox m_pbDrive2;
        /// <summary>
        /// Both panels share the m_lDest candidate list and the same connection; panel 2 takes part
        /// in saving only while m_bExtended is true.
        /// </summary>
        private UCtrlDestinationDetails m_ucDestination1;
        private UCtrlDestinationDetails m_ucDestination2;

        /// <summary>
        /// True while the second panel is shown. It starts true so that Load's single call to
        /// AddAnother_LinkClicked collapses the dialog when panel 2 has no path. When panel 2 has a
        /// path, Load first sets the flag to false, so the same call expands the dialog instead.
        /// </summary>
        bool m_bExtended = true;

		/// <summary>
		/// Stores the job and connection, then sets up the controls. InitializeComponent must run
		/// first because every later step touches the controls it creates; reading the job is left
		/// to the Load handler.
		/// </summary>
		public DlgOffsiteSettings( VProConnection conn, ImageJob ij, bool bWriteJob )
		{
			m_Connection = conn;
			m_ImageJob = ij;
			m_ij5 = ij as IImageJob5;
			m_bWriteJob = bWriteJob;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Lets Enter trigger OK and Escape trigger Cancel.
            this.AcceptButton = m_btnOk;
            this.CancelButton = m_btnCancel;

            // Both headers use the same bold 10-point theme font; LoadStrings then gives them the
            // same header text.
            m_lblOffsiteHeader.Font = UI.Themes.Enterprise.GetEnterpriseFont( 10, Drawing.FontStyle.Bold );
            m_lblOffsiteHeader2.Font = UI.Themes.Enterprise.GetEnterpriseFont( 10, Drawing.FontStyle.Bold );

            LoadStrings();

            // The panels need the connection before Load gives them their destination lists.
            m_ucDestination1.Connection = m_Connection;
            m_ucDestination2.Connection = m_Connection;

            // Generic example text; Load replaces it with the dedupe variant for a dedupe primary
            // or for cloud-only storage.
            m_ucDestination1.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION");
            m_ucDestination2.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION");

            // Every edit in either panel re-evaluates the OK button through UpdateOKButton.
            m_ucDestination1.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination1_FolderTextChanged);
            m_ucDestination2.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination2_FolderTextChanged);

            // Only a selection in panel 1 affects the add-another links; panel 2 has no such
            // handler.
            m_ucDestination1.OnDestinationSelected += new EventHandler(m_ucDestination1_OnDestinationSelected);
		}

        /// <summary>
        /// While the second panel is hidden, the add-another links are enabled only when the event
        /// comes with a sender. While it is shown, the links are left as they are so the user can
        /// still collapse the dialog.
        /// </summary>
        void m_ucDestination1_OnDestinationSelected(object sender, EventArgs e)
        {
            if (!m_bExtended)
            {
                m_llAddAnotherImage.Enabled = m_llAddAnother.Enabled = (sender != null);
            }
        }
        #region Localization

        /// <summary>
        /// Text is set once by LoadStrings from the constructor, so this override leaves every
        /// control unchanged.
        /// </summary>
        public override void LocalizeText( )
        {
        }
        /// <summary>
        /// Loads strings from resource file
        /// </summary>
        private void LoadStrings()
        {
            this.Text = StringTable.GetString( "TITLE_OFFSITE_COPY_SETTINGS" );
            this.m_chkEnableOffsite.Text = StringTable.GetString("CHECKBOX_ENABLE_OFFSITE");
            this.m_chkAutoTrigger.Text = StringTable.GetString( "CHECKBOX_AUTOMATIC_TRIGGER_OFFSITE" );
            this.m_lblOffsiteHeader.Text = StringTable.GetString( "HEADER_OFFSITE_DESTINATION" );
            this.m_lblOffsiteHeader2.Text = StringTable.GetString("HEADER_OFFSITE_DESTINATION");
            this.m_lblAddSecondInfo.Text = StringTable.GetString("MSG_ADD_SECOND_OFFSITE_DESTINATION_INFO");
            this.m_btnOk.Text = StringTable.GetString("BUTTON_OK");
            this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            // Each panel gets its own prompt, group box, edit and browse strings. Load may replace
            // the prompts with open-storage variants when only cloud storage is available.
            m_ucDestination1.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_FOLDER_F");
            m_ucDestination2.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_FOLDER_L");

            m_ucDestination1.GroupBoxText = StringTable.GetString("GROUP_DESTINATION_DETAILS");
            m_ucDestination2.GroupBoxText = StringTable.GetString("GROUP_DESTINATION_DETAILS_N");

            m_ucDestination1.EditButtonText = StringTable.GetString("UIM_BTN_EDIT_I");
            m_ucDestination2.EditButtonText = StringTable.GetString("UIM_BTN_EDIT_D");

            m_ucDestination1.OldBrowseButtonText = StringTable.GetString("BUTTON_BROWSE");
            m_ucDestination2.OldBrowseButtonText = StringTable.GetString("BUTTON_BROWSE_O");

        }
        #endregion
        /// <summary>
        /// Load starting information.
        /// </summary>
        private void DlgOffsiteSettings_Load(object sender, EventArgs e)
        {
            // Load AutoTrigger checkbox state
            if (m_ij5 != null)
            {
                // The auto-trigger box mirrors whether the job already holds any
                // OffsiteVolumeMonitor; the scan stops at the first one found.
                bool bValue = false;
                // A null EventMonitors value is treated as an empty array, so the box ends up
                // unchecked.
                foreach (object obj in ((object[])m_ij5.EventMonitors ?? new object[0]))
                {
                    if (obj is OffsiteVolumeMonitor)
                    {
                        bValue = true;
                        break;
                    }
                }
                m_chkAutoTrigger.Checked = bValue;

                // Get list of destination locations
                List<IImageLocation> BackupDestinations = m_Connection.GetBackupDestinations();

                // Load offsite destinations
                object[] asDestinations = m_ij5.OffsiteCopyLocations as object[];

                // Existing offsite locations are merged into the backup destination list so that
                // they can appear among the candidates built below.
                if (asDestinations != null && asDestinations.Length > 0)
                {
                    foreach (IImageLocation off in asDestinations)
                    {
                        VProUtils.AddBackUpDestination(BackupDestinations, off);
                    }
                }

                // The job's primary backup location is the reference for both the dedupe test and
                // the rule that excludes the location itself.
                IImageLocation primaryLoc = ProtectorUtils.GetBackupLocationObject(m_ImageJob);

                m_bIsPrimaryDedupe = VProUtils.IsDedupeLocation(primaryLoc);

                // Cloud-only mode requires open storage to be available first; it only changes
                // prompts and help text, not the filtering.
                bool bCloudStorageOnly = VProUtils.IsOpenStorageAvailable(m_Connection) && VProUtils.IsCloudStorageOnly(m_Connection);
                if (bCloudStorageOnly)
                {
                    m_ucDestination1.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_OPENSTORAGE_FOLDER_F");
                    m_ucDestination2.FolderPrompt = StringTable.GetString("LABEL_OFFSITE_OPENSTORAGE_FOLDER_L");
                }

                // Both panels are told whether dedupe locations may be chosen, which matches the
                // filter below.
                m_ucDestination1.AllowDedupe = m_bIsPrimaryDedupe;
                m_ucDestination2.AllowDedupe = m_bIsPrimaryDedupe;

                if (m_bIsPrimaryDedupe || bCloudStorageOnly)
                {
                    m_ucDestination1.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE");
                    m_ucDestination2.DefaultPathHelpText = StringTable.GetString("MSG_EXAMPLE_OFFSITE_DESTINATION_DEDUPE");
                }

                // Can't offsite dedupe storage to non-dedupe storage
                // can't offsite non-dedupe storage to dedupe storage
                m_lDest = new List<IImageLocation>();
                // A candidate is kept only if it is not an ESX location, has a display path
                // different from the primary's (compared case-insensitively), and has the same
                // dedupe state as the primary. For a dedupe primary there are more rules: an OST
                // primary accepts only OST locations with the same plugin name, and an
                // INetworkLocation3 primary accepts only INetworkLocation3 locations. For example,
                // a dedupe OST primary with plugin name A drops an OST candidate with plugin B.
                foreach (IImageLocation loc in BackupDestinations)
                {
                    if (!(loc is IESXLocation)
                        && !String.Equals(VProUtils.GetLocationDisplayPath(loc), VProUtils.GetLocationDisplayPath(primaryLoc), StringComparison.CurrentCultureIgnoreCase)
                        && (m_bIsPrimaryDedupe == VProUtils.IsDedupeLocation(loc)))
                    {
                        if (m_bIsPrimaryDedupe)
                        {
                            if (primaryLoc is IOstLocation)
                            {
                                if (!(loc is IOstLocation))
                                {
                                    continue;
                                }
                                else if ((primaryLoc as IOstLocation).OstPluginName != (loc as IOstLocation).OstPluginName)
                                {
                                    continue;
                                }
                            }
                            else if (primaryLoc is INetworkLocation3)
                            {
                                if (!(loc is INetworkLocation3))
                                {
                                    continue;
                                }
                            }
                        }
                        m_lDest.Add(loc);
                    }
                }

                // The same list instance backs both panels.
                m_ucDestination1.DestinationList = m_lDest;
                m_ucDestination2.DestinationList = m_lDest;

                // Existing locations fill the panels in order, and slot 2 is filled only when slot
                // 1 was non-null. Any entries past the second are not shown.
                if (asDestinations != null && asDestinations.Length > 0)
                {
                    m_chkEnableOffsite.Checked = true;
                    bool bAnythingChecked = false;
                    if (asDestinations[0] != null)
                    {
                        m_ucDestination1.FolderPath = VProUtils.GetLocationDisplayPath(asDestinations[0] as IImageLocation);
                        bAnythingChecked = true;
                    }
                    if (bAnythingChecked && asDestinations.Length > 1 && asDestinations[1] != null)
                    {
                        m_ucDestination2.FolderPath = VProUtils.GetLocationDisplayPath(asDestinations[1] as IImageLocation);
                    }
                }
                else
                {
                    // A job without offsite locations defaults to automatic triggering, whatever
                    // the monitor scan found.
                    m_chkAutoTrigger.Checked = true;
                }
            }

            // A path in panel 2 sets the flag so that the toggle below expands the dialog instead
            // of collapsing it.
            if (m_ucDestination2.FolderPath.Trim().Length > 0)
            {
                m_bExtended = false;
            }

            // The toggle is called directly to set the initial height, link text and panel 2
            // visibility.
            AddAnother_LinkClicked(null, null);

            // A job that is not being written always opens with offsite copy enabled.
            if (!m_bWriteJob && !m_chkEnableOffsite.Checked)
            {
                m_chkEnableOffsite.Checked = true;
            }

            // Called directly because setting Checked to its current value raises no
            // CheckedChanged. Without this call the control states and the OK button would not
            // match the checkbox.
            EnableOffsite_CheckedChanged(null, null);
            // The snapshot must follow the pre-fill so that NeedToValidate sees the paths that
            // were shown at load time.
            SaveCurrentLocations();

            // The cursor starts in panel 1's folder box.
            m_ucDestination1.SetFolderFocus(); 
        }

        #region UCI Backup Job Creation
        /// <summary>
        /// Turns one panel's text into a FolderLocation, or returns false after the user has been
        /// told why. A typed path gets a fresh location copied from a template, and network or OST
        /// types first go through their own dialog. A location already picked in the panel is used
        /// as is. It also sets the file spec and may lower the job's SpanSizeMB depending on the
        /// destination type or file system.
        /// </summary>
        private bool BuildOffsiteLocation(UCtrlDestinationDetails destControl, out FolderLocation imageLoc)
        {
            string folderPath = destControl.FolderPath.Trim();

            // imageLoc stays null on the early returns, and the caller uses it only when the
            // method returns true.
            imageLoc = null;

            if (!ProtectorUtils.AreFolderCharactersValid(folderPath, this.Text))
            {
                return false;
            }

            // A trimmed path of one character, such as "D", is rejected with an invalid-path
            // message before any drive lookup.
            if (folderPath.Length == 1)
            {
                AlertDialog.Show(StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", folderPath ), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            // Optical drives are rejected before the panel validates the location.
            if (ProtectorUtils.IsDriveCD(m_Connection, folderPath) == true)
            {
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_OFFSITE_OPTICAL"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The panel's own validation result is used only as a pass or fail gate; both branches
            // below replace imageLoc.
            imageLoc = destControl.validateLocation(m_ImageJob, null, true) as FolderLocation;
            if (imageLoc == null)
            {
                return false;
            }


            FolderLocation loc = null;

            // A non-null Destination means the panel already holds a location object, from the
            // list or from an earlier dialog; null means the path was typed.
            VProObj.IImageLocation item = destControl.Destination;
            
            if (item == null)
            {
                // GetLocationType may rewrite folderPath through ref. A null result falls back to
                // the shared folder template.
                loc = ProtectorUtils.GetLocationType(m_Connection, ref folderPath);
                if (loc == null)
                    loc = ProtectorUtils.s_FolderLocTemplate;

                // The template or type object is copied so that the edits below never change it.
                imageLoc = loc.Copy() as FolderLocation;

                if (imageLoc is IOstLocation)
                {
                    VProUtils.ParseOpenStoragePath(folderPath, imageLoc as IOstLocation);
                }
                else
                {
                    imageLoc.Path = folderPath;
                }

                // OST and network locations need their settings confirmed in a sub-dialog; Cancel
                // fails the build. On OK the location is stored in the panel, so a later OK click
                // takes the else branch and skips the dialog.
                if (imageLoc is IOstLocation)
                {
                    Form dlg = new DlgOpenStorageDestination(m_Connection, imageLoc, m_lDest);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        destControl.Destination = imageLoc;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (imageLoc is INetworkLocation)
                {
                    DlgNetworkDestination dlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                    dlg.AllowDedupe = m_bIsPrimaryDedupe;
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        destControl.Destination = imageLoc;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            else
            {
                // A location chosen earlier is used directly, so loc stays null and the optical
                // check below does not apply to it.
                imageLoc = item as FolderLocation;
            }

            // loc is set only for typed paths, so this second optical check covers a type lookup
            // that returned an optical location.
            if (loc is OpticalLocation)
            {
                AlertDialog.Show(StringTable.GetString("ERR_CANNOT_OFFSITE_OPTICAL"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Every offsite location gets the same fixed file spec.
            imageLoc.FileSpec = "DefaultOffsiteFile_MES";

            // Force spanning on FTPish destinations only
            if (imageLoc is IFtpLocation)
            {
                // FTP targets prompt only when spanning is off (0) or above 2048 MB, and answering
                // Yes sets it to 2048 MB. For example, with SpanSizeMB 0 and the answer No, the
                // job keeps 0.
                if ((m_ij5.SpanSizeMB == 0 || m_ij5.SpanSizeMB > 2048)
                    && AlertDialog.Show(StringTable.GetString("WARN_OFFSITE_MAY_NEED_SPANNING"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    m_ij5.SpanSizeMB = 2048;
                }
            }
            else
            {
                // If protector is obtainable, check if the offsite destination needs spanning

                IProtectorAuto5 autoProtector = m_Connection.Protector as IProtectorAuto5;
                // Without IProtectorAuto5 no span adjustment is made for non-FTP destinations.
                if ( autoProtector != null )
                {
                    IDestinationVolume volume = autoProtector.GetDestinationVolume( imageLoc ) as IDestinationVolume;

                    // On FAT volumes spanning is capped at 2048 MB and on FAT32 volumes at 4096
                    // MB. A span of 0 gets the cap with a message, while a larger span is lowered
                    // silently; for example, 8000 on FAT32 becomes 4096. The file system names are
                    // compared case-insensitively.
                    if( String.Compare( volume.FileSystem, "FAT", true ) == 0 )
                    {
                        if ( m_ij5.SpanSizeMB == 0 )
                        {
                            AlertDialog.Show(StringTable.GetString("OFFSITE_WILL_BE_SPANNED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            m_ij5.SpanSizeMB = 2048;
                        }
                        else if ( m_ij5.SpanSizeMB > 2048 )
                        {
                            m_ij5.SpanSizeMB = 2048;
                        }
                    }
                    else if( String.Compare( volume.FileSystem, "FAT32", true ) == 0 )
                    {
                        if ( m_ij5.SpanSizeMB == 0 )
                        {
                            AlertDialog.Show(StringTable.GetString("OFFSITE_WILL_BE_SPANNED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            m_ij5.SpanSizeMB = 4096;
                        }
                        else if ( m_ij5.SpanSizeMB > 4096 )
                        {
                            m_ij5.SpanSizeMB = 4096;
                        }
                    }
                }
            }

            return true;
        }


        #endregion
        #region UI event handlers
        /// <summary>
        /// Event handler for when the user clicks on the "OK" button
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            // List of offsite locations
            ArrayList offsitePaths = new ArrayList();

            // Get the list of destinations

            if (m_chkEnableOffsite.Checked)
            {
                // Trimmed texts are used for the empty and duplicate checks; BuildOffsiteLocation
                // trims again for itself.
                string folder1 = m_ucDestination1.FolderPath.Trim();
                string folder2 = m_ucDestination2.FolderPath.Trim();

                // This quick check is an exact, case-sensitive text match and applies only while
                // panel 2 is shown. Paths that differ only in case, or that sit on the same drive,
                // are caught later by the same-device check.
                if (m_bExtended && !String.IsNullOrEmpty(folder1) && !String.IsNullOrEmpty(folder2) && folder1 == folder2)
                {
                    // duplicate destinations
                    AlertDialog.Show(StringTable.GetString("ERR_DUP_OFFSITE_DESTINATION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The OK button carries DialogResult.OK, so resetting the result to None keeps
                    // the dialog open after the click.
                    DialogResult = DialogResult.None;
                    return;
                }

                // An empty panel 1 is skipped rather than rejected, so panel 2 alone can supply
                // the only destination.
                if (!String.IsNullOrEmpty(folder1))
                {
                    Cursor = Cursors.WaitCursor;

                    FolderLocation imageLoc; // Destination location
                    if (!BuildOffsiteLocation(m_ucDestination1, out imageLoc))
                    {
                        m_ucDestination1.SetFolderFocus();
                        DialogResult = DialogResult.None;
                        Cursor = Cursors.Default;
                        return;
                    }
                    Cursor = Cursors.Default;

                    offsitePaths.Add(imageLoc);
                }

                // Text in a hidden panel 2 is ignored, even though UpdateOKButton still counts it.
                if (m_bExtended && !String.IsNullOrEmpty(folder2))
                {
                    Cursor = Cursors.WaitCursor;

                    FolderLocation imageLoc; // Destination location
                    if (!BuildOffsiteLocation(m_ucDestination2, out imageLoc))
                    {
                        m_ucDestination2.SetFolderFocus();
                        DialogResult = DialogResult.None;
                        Cursor = Cursors.Default;
                        return;
                    }
                    Cursor = Cursors.Default;

                    offsitePaths.Add(imageLoc);
                }

            }

            // Everything up to storing the monitors runs inside one try block; any exception shows
            // ERR_SAVING_BACKUP_PROPERTIES and keeps the dialog open.
            try
            {
                // The required space is the used space summed over the job's source volumes. For
                // example, volumes of 100000 MB with 40000 MB free and 50000 MB with 10000 MB free
                // give 100000 MB.
                int iUsedSpaceMB = 0;
                object[] objSourceVol = (object[])m_ImageJob.Volumes;
                if (objSourceVol != null)
                {
                    for (int i = 0; i < objSourceVol.Length; i++)
                    {
                        Volume volume = m_Connection.GetVolume((string)objSourceVol[i]);
                        iUsedSpaceMB += volume.SizeMB - volume.FreeSpaceMB;
                    }
                }

                // The constraints carry the required size into ValidateLocation; Context is reset
                // to default before each destination.
                LocationConstraints loc = new LocationConstraintsClass();
                loc.RequiredSizeMB = iUsedSpaceMB;
                loc.Context = eLOCATION_CONTEXT.kLocContextDefault;
                bool bTryAgain = false;

                FolderLocation[] destOffsites = (FolderLocation[])offsitePaths.ToArray(typeof(FolderLocation));
                // Filled in destination order, so its length matches destOffsites once every
                // destination passes.
                object[] asOffsiteForJob = new object[destOffsites.Length];

                int index = 0;
                // locationNumber is the 1-based position in destOffsites and picks which panel's
                // Edit button is pressed after a failed network validation.
                int locationNumber = 0;
                bool locationValid = false;

                foreach (FolderLocation dest in destOffsites)
                {
                    locationNumber++;
                    loc.Context = eLOCATION_CONTEXT.kLocContextDefault;
                    bTryAgain = false;

                    // If the drive name prompt is declined, the dialog stays open.
                    if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, dest))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // The volume GUID is worked out from the folder path and stored on the
                    // location.
                    if (dest is IFolderLocation2)
                    {
                        (dest as IFolderLocation2).GUIDValue = VProUtils.GetVolumeGUIDForFilePath(((IFolderLocation2)dest).Path);
                    }

                    locationValid = false;
                    // Loops until the destination is valid. A failed network location has its
                    // panel's Edit button pressed and is then validated again, while any other
                    // failed type ends the OK attempt.
                    while (!locationValid)
                    {
                        // NeedToValidate returning false counts as valid without calling
                        // ValidateLocation.
                        if (NeedToValidate(dest))
                        {
                            bool isDestinationSameAsCurLoaction = false;
                            locationValid = ProtectorUtils.ValidateLocation(m_Connection, this, dest, loc, ref bTryAgain, null, "ERR_INSUFFICIENT_OFFSITE_SPACE", true, false, ref isDestinationSameAsCurLoaction);
                            if (!locationValid)
                            {
                                if (dest is INetworkLocation)
                                {
                                    if (locationNumber == 1)
                                    {
                                        if (m_ucDestination1 != null)
                                        {
                                            // PressEditButton is run through Invoke so it executes
                                            // on the form's thread.
                                            this.Invoke(new MethodInvoker(m_ucDestination1.PressEditButton));
                                        }
                                    }
                                    else if (locationNumber == 2)
                                    {
                                        if (m_ucDestination2 != null)
                                        {
                                            this.Invoke(new MethodInvoker(m_ucDestination2.PressEditButton));
                                        }
                                    }                                   
                                }
                                else
                                {
                                    DialogResult = DialogResult.None;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            locationValid = true;
                        }
                    }

                    asOffsiteForJob[index++] = dest;
                }

                // Same-device checks run only when there are exactly two destinations. Pairs of
                // different kinds are never reported as the same device.
                if (destOffsites.Length == 2)
                {
                    bool isSameDrive = false;

                    // External drives match when GetExternalDriveName gives the same volume ID, or
                    // the same display path when no volume is found, compared case-insensitively.
                    if (destOffsites[0] is IExternalLocation && destOffsites[1] is IExternalLocation)
                    {
                        // Compare serial numbers. If they are the same, its an error
                        IExternalLocation first = destOffsites[0] as IExternalLocation;
                        IExternalLocation second = destOffsites[1] as IExternalLocation;

                        string firstDrive = GetExternalDriveName(first);
                        string secondDrive = GetExternalDriveName(second);

                        if (String.Compare(firstDrive, secondDrive, true) == 0)
                        {
                            isSameDrive = true;
                        }
                    }
                    else if (destOffsites[0] is IFolderLocation2 && destOffsites[1] is IFolderLocation2)
                    {
                        // Compare paths
                        IFolderLocation2 first = destOffsites[0] as IFolderLocation2;
                        IFolderLocation2 second = destOffsites[1] as IFolderLocation2;

                        // Folder locations match on path root. For example, "E:\Offsite1" and
                        // "e:\Offsite2" both give "E:\", so they count as one device.
                        string firstPath = Path.GetPathRoot(first.Path);
                        string secondPath = Path.GetPathRoot(second.Path);

                        if (String.Compare(firstPath, secondPath, true) == 0)
                        {
                            isSameDrive = true;
                        }
                    }
                    else if (destOffsites[0] is INetworkLocation2 && destOffsites[1] is INetworkLocation2)
                    {
                        INetworkLocation2 first = destOffsites[0] as INetworkLocation2;
                        INetworkLocation2 second = destOffsites[1] as INetworkLocation2;

                        if (first is IFtpLocation && second is IFtpLocation)
                        {
                            // Crop off path after root level directory on FTP servers
                            string firstFtpPath = first.Path;
                            string secondFtpPath = second.Path;
                            const int ftpDirectoryStartOffset = 6; // "ftp://".Length
                            int startOfDirectorySlashIndex = first.Path.IndexOf('/',ftpDirectoryStartOffset);
                            if (startOfDirectorySlashIndex != -1)
                            {
                                firstFtpPath = first.Path.Substring(0, startOfDirectorySlashIndex);
                            }
                            startOfDirectorySlashIndex = second.Path.IndexOf('/',ftpDirectoryStartOffset);
                            if (startOfDirectorySlashIndex != -1)
                            {
                                secondFtpPath = second.Path.Substring(0, startOfDirectorySlashIndex); 
                            }

                            if (String.Compare(firstFtpPath, secondFtpPath, true) == 0)
                            {
                                isSameDrive = true;
                            }
                        }
                        else if (first is IOstLocation && second is IOstLocation)
                        {
                            // OST locations are compared on their full path without any trimming.
                            string firstPath = first.Path;
                            string secondPath = second.Path;
                            if (String.Compare(firstPath, secondPath, true) == 0)
                            {
                                isSameDrive = true;
                            }
                        }
                        else if (!(first is IFtpLocation || second is IFtpLocation
                            || first is IOstLocation || second is IOstLocation))
                        {
                            // compare network shares
                            string firstPath = Path.GetPathRoot(first.Path);
                            string secondPath = Path.GetPathRoot(second.Path);

                            if (String.Compare(firstPath, secondPath, true) == 0)
                            {
                                isSameDrive = true;
                            }
                        }
                    }

                    if (isSameDrive)
                    {
                        // destinations are on the same device
                        AlertDialog.Show(StringTable.GetString("ERR_DUP_OFFSITE_DESTINATION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                // is this a new protection?
                if (m_bWriteJob)
                {
                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, this, m_ImageJob, asOffsiteForJob, null))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckSourceSameAsOffsite(m_Connection, this, m_ImageJob, asOffsiteForJob, null))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckFtpFilenames(m_Connection, this, m_ImageJob, asOffsiteForJob))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (ProtectorUtils.CheckOffsiteDedupeConflicts(m_Connection, this, m_ImageJob, asOffsiteForJob))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }
                }

                // set the destination
                m_ij5.OffsiteCopyLocations = asOffsiteForJob;

                // Set the autotrigger checkbox state
                bool bValue = m_chkAutoTrigger.Checked;

                // Remove any offsite volume monitors since we may or may not need to re-add it now
                ArrayList be = new ArrayList();
                // The monitor list is rebuilt with a new offsite monitor first when auto-trigger
                // is checked, followed by every existing monitor that is not an offsite monitor,
                // in their old order. This removes any duplicate or stale offsite monitor.
                if (bValue)
                {
                    OffsiteVolumeMonitor mon = new OffsiteVolumeMonitorClass();
                    be.Add(mon);
                }
                // A job with no monitors ends up with either an empty array or just the new
                // offsite monitor.
                object[] exist = (object[])m_ij5.EventMonitors;
                if (exist != null)
                {
                    foreach (object obj1 in exist)
                    {
                        if (!(obj1 is OffsiteVolumeMonitor))
                        {
                            be.Add(obj1);
                        }
                    }
                }
                // With offsite copy disabled, this point is still reached with an empty
                // OffsiteCopyLocations array, so the job's offsite locations are cleared.
                m_ij5.EventMonitors = be.ToArray();
            }
            catch (Exception exception2)
            {
                Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Text, res, exception2.Message, VProUtils.MessageFlags.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // The job is added only after its offsite settings have been stored; a failure shows
            // ERR_ADDING_PROTECTION and keeps the dialog open.
            if (m_bWriteJob)
            {
                try
                {
                    m_Connection.Protector.AddImageJob( m_ij5 );
                    // Called after AddImageJob, inside the same try.
                    VProUtils.SyncLocations(m_Connection, m_ij5 as IImageJob);
                }
                catch (Exception e1)
                {
                    Result res = new Result("ERR_ADDING_PROTECTION");
                    VProUtils.ShowErrorMessage(Handle, Text, res, e1.Message, VProUtils.MessageFlags.Error);
                    DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        /// <summary>
        /// Event handler for when the user clicks on the "Cancel" button
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // Also reached through the Escape key because this button is the form's CancelButton.
            Close();
        }
        /// <summary>
        /// Expand the window to show the second destination
        /// </summary>
        private void AddAnother_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles m_bExtended and resizes the client area to match. Collapsing ends the form
            // just below the add-another link, for example 316 + 40 + 14 = 370 with the designer's
            // layout values. Expanding ends it below the second-drive info label, for example 588
            // + 40 + 21 = 649.
            Drawing.Size clientArea = this.ClientSize;
            if (m_bExtended)
            {
                clientArea.Height = m_llAddAnother.Bottom + BaseButtonBar.Height + 14;
                m_llAddAnotherImage.Image = Properties.Resources.add_new16;
                m_llAddAnother.Text = StringTable.GetString("LINK_ADD_ANOTHER_DESTINATION");
                m_bExtended = false;
            }
            else
            {
                clientArea.Height = m_lblAddSecondInfo.Bottom + BaseButtonBar.Height + 21;
                // This resource is an icon, so it is converted to a bitmap for the link label.
                m_llAddAnotherImage.Image = Properties.Resources.RemoveProtect2_16.ToBitmap();
                m_llAddAnother.Text = StringTable.GetString("LINK_USE_ONLY_ONE_DESTINATION");
                m_bExtended = true;
            }

            // Panel 2 and its header, icon and info text are shown or hidden together with the
            // flag.
            m_pbDrive2.Visible = m_bExtended;
            m_lblOffsiteHeader2.Visible = m_bExtended;
            m_ucDestination2.Visible = m_bExtended;
            m_pbInfo.Visible = m_bExtended;
            m_lblAddSecondInfo.Visible = m_bExtended;

            this.ClientSize = clientArea;
            // Resizing moves the bottom edge only, so the form is re-centred on its owner.
            FormCenterParent(this);
        }

        /// <summary>
        /// The icon link toggles the dialog exactly as the text link does.
        /// </summary>
        private void AddAnotherImage_Click(object sender, EventArgs e)
        {
            AddAnother_LinkClicked(null, null);
        }

        /// <summary>
        /// Any text change in either panel re-evaluates the OK button.
        /// </summary>
        void Destination1_FolderTextChanged()
        {
            UpdateOKButton();
        }

        void Destination2_FolderTextChanged()
        {
            UpdateOKButton();
        }

        /// <summary>
        /// Centres the form on its owner's bounds, and does nothing without an owner. For example,
        /// an owner at (100,100) sized 800x600 and a form sized 578x400 give Left = 100 + 400 - 289
        /// = 211 and Top = 100 + 300 - 200 = 200.
        /// </summary>
        public static void FormCenterParent(Form form)
        {
            if (form != null && form.Owner != null)
            {
                Drawing.Size parent = form.Owner.Size;
                Drawing.Point parentPos = form.Owner.Location;
                form.Left = parentPos.X + (parent.Width / 2 - form.Size.Width / 2);
                form.Top = parentPos.Y + (parent.Height / 2 - form.Size.Height / 2);
            }
        }

        /// <summary>
        /// Enables or disables the offsite controls as a group. The add-another links follow only
        /// when panel 1 already holds a destination; otherwise they keep their current state.
        /// </summary>
        private void EnableOffsite_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = m_chkEnableOffsite.Checked;
            m_chkAutoTrigger.Enabled = enabled;
            m_pbDrive.Enabled = enabled;
            m_lblOffsiteHeader.Enabled = enabled;
            m_ucDestination1.Enabled = enabled;
            if (m_ucDestination1.Destination != null)
            {
                m_llAddAnotherImage.Enabled = m_llAddAnother.Enabled = enabled;
            }
            m_pbDrive2.Enabled = enabled;
            m_lblOffsiteHeader2.Enabled = enabled;
            m_ucDestination2.Enabled = enabled;
            m_pbInfo.Enabled = enabled;
            m_lblAddSecondInfo.Enabled = enabled;

            UpdateOKButton();
        }

        /// <summary>
        /// OK is enabled when offsite copy is off, or when either panel holds more than one
        /// non-blank character. "D:" qualifies but "D" does not, and panel 2's text counts even
        /// while it is hidden.
        /// </summary>
        private void UpdateOKButton()
        {
            bool enabled = false;
            if (m_chkEnableOffsite.Checked)
            {
                if (m_ucDestination1.FolderPath.Trim().Length > 1 || m_ucDestination2.FolderPath.Trim().Length > 1)
                {
                    enabled = true;
                }
            }
            else
            {
                enabled = true;
            }
            m_btnOk.Enabled = enabled;
        }

        /// <summary>
        /// Keep a string copy of our list of destination directories.  We will use these to
        /// speed up our processing.
        /// </summary>
        private void SaveCurrentLocations()
        {
            // The raw, untrimmed text is kept, and NeedToValidate compares against it
            // case-insensitively.
            m_sSavedFolder1 = m_ucDestination1.FolderPath;
            m_sSavedFolder2 = m_ucDestination2.FolderPath;
        }

        /// <summary>
        /// There is no need to validate an offsite destination in which the user has selected from the combo box
        /// and the drive was found to be valid previously
        /// </summary>
        /// <param name="fLoc"> The fLoc object </param>
        private bool NeedToValidate(FolderLocation fLoc)
        {
            // Only external locations can skip validation, and only if their display path matches
            // either saved folder. Even then the volume is looked up again: a found volume's Valid
            // flag decides, for example false once the drive has been unplugged, while no volume
            // found leaves validation skipped.
            bool bValidate = true;
            if (fLoc is IExternalLocation)
            {
                string p = ((IExternalLocation)fLoc).DisplayPath;
                if ( m_sSavedFolder1 != null && m_sSavedFolder1.Length > 0 && p.Equals(m_sSavedFolder1, StringComparison.CurrentCultureIgnoreCase) )
                {
                    bValidate = false;
                }

                if ( m_sSavedFolder2 != null && m_sSavedFolder2.Length > 0 && p.Equals(m_sSavedFolder2, StringComparison.CurrentCultureIgnoreCase) )
                {
                    bValidate = false;
                }

                if (!bValidate)
                {
                    // They are the same drives we presented them but did they unplug them?
                    Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, fLoc);

                    if (vol != null)
                    {
                        bValidate = vol.Valid;
                    }
                }
            }
            return bValidate;
        }
        #endregion

        #region properties


        /// <summary>
        /// String used for the context help system
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                // Name of the help topic opened for this dialog.
                return "OffsiteCopySettings.htm";
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnOk = new SymButton();
            this.m_btnCancel = new SymButton();
            this.m_chkAutoTrigger = new CheckBox();
            this.m_lblOffsiteHeader = new Label();
            this.m_lblOffsiteHeader2 = new Label();
            this.m_lblAddSecondInfo = new Label();
            this.m_pbInfo = new PictureBox();
            this.m_llAddAnotherImage = new LinkLabel();
            this.m_chkEnableOffsite = new CheckBox();
            this.m_pbDrive = new PictureBox();
            this.m_pbDrive2 = new PictureBox();
            this.m_llAddAnother = new MnemonicLinkLabel();
            this.m_ucDestination2 = new UCtrlDestinationDetails();
            this.m_ucDestination1 = new UCtrlDestinationDetails();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive2)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new Drawing.Point(0, 597);
            this.BaseButtonBar.Size = new Drawing.Size(578, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ucDestination2);
            this.ContentArea.Controls.Add(this.m_ucDestination1);
            this.ContentArea.Controls.Add(this.m_pbDrive2);
            this.ContentArea.Controls.Add(this.m_pbDrive);
            this.ContentArea.Controls.Add(this.m_lblOffsiteHeader);
            this.ContentArea.Controls.Add(this.m_chkEnableOffsite);
            this.ContentArea.Controls.Add(this.m_llAddAnotherImage);
            this.ContentArea.Controls.Add(this.m_pbInfo);
            this.ContentArea.Controls.Add(this.m_lblAddSecondInfo);
            this.ContentArea.Controls.Add(this.m_lblOffsiteHeader2);
            this.ContentArea.Controls.Add(this.m_llAddAnother);
            this.ContentArea.Controls.Add(this.m_chkAutoTrigger);
            this.ContentArea.Size = new Drawing.Size(578, 597);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.DialogResult = DialogResult.OK;
            this.m_btnOk.Location = new Drawing.Point(417, 10);
            this.m_btnOk.Margin = new Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new EventHandler(this.Ok_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new Drawing.Point(499, 10);
            this.m_btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // m_chkAutoTrigger
            // 
            this.m_chkAutoTrigger.AutoSize = true;
            this.m_chkAutoTrigger.Checked = true;
            this.m_chkAutoTrigger.CheckState = CheckState.Checked;
            this.m_chkAutoTrigger.Location = new Drawing.Point(7, 35);
            this.m_chkAutoTrigger.Name = "m_chkAutoTrigger";
            this.m_chkAutoTrigger.Size = new Drawing.Size(419, 17);
            this.m_chkAutoTrigger.TabIndex = 1;
            this.m_chkAutoTrigger.Text = "*Automatically copy recovery points to offsite locations when they become available";
            this.m_chkAutoTrigger.UseVisualStyleBackColor = true;
            // 
            // m_lblOffsiteHeader
            // 
            this.m_lblOffsiteHeader.AutoSize = true;
            this.m_lblOffsiteHeader.Location = new Drawing.Point(63, 77);
            this.m_lblOffsiteHeader.Name = "m_lblOffsiteHeader";
            this.m_lblOffsiteHeader.Padding = new Padding(0, 0, 3, 0);
            this.m_lblOffsiteHeader.Size = new Drawing.Size(137, 13);
            this.m_lblOffsiteHeader.TabIndex = 2;
            this.m_lblOffsiteHeader.Text = "*Offsite Storage Location 1";
            // 
            // m_lblOffsiteHeader2
            // 
            this.m_lblOffsiteHeader2.AutoSize = true;
            this.m_lblOffsiteHeader2.Location = new Drawing.Point(63, 343);
            this.m_lblOffsiteHeader2.Name = "m_lblOffsiteHeader2";
            this.m_lblOffsiteHeader2.Padding = new Padding(0, 0, 3, 0);
            this.m_lblOffsiteHeader2.Size = new Drawing.Size(137, 13);
            this.m_lblOffsiteHeader2.TabIndex = 11;
            this.m_lblOffsiteHeader2.Text = "*Offsite Storage Location 2";
            // 
            // m_lblAddSecondInfo
            // 
            this.m_lblAddSecondInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_lblAddSecondInfo.Location = new Drawing.Point(49, 553);
            this.m_lblAddSecondInfo.Name = "m_lblAddSecondInfo";
            this.m_lblAddSecondInfo.Size = new Drawing.Size(511, 35);
            this.m_lblAddSecondInfo.TabIndex = 18;
            this.m_lblAddSecondInfo.Text = "*You may need to attach the second removeable drive in order to configure this.";
            this.m_lblAddSecondInfo.TextAlign = Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pbInfo
            // 
            this.m_pbInfo.Image = Properties.Resources.icon_Information_32;
            this.m_pbInfo.Location = new Drawing.Point(14, 553);
            this.m_pbInfo.Name = "m_pbInfo";
            this.m_pbInfo.Size = new Drawing.Size(32, 32);
            this.m_pbInfo.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_pbInfo.TabIndex = 18;
            this.m_pbInfo.TabStop = false;
            // 
            // m_llAddAnotherImage
            // 
            this.m_llAddAnotherImage.Cursor = Cursors.Hand;
            this.m_llAddAnotherImage.Enabled = false;
            this.m_llAddAnotherImage.Image = Properties.Resources.add_new16;
            this.m_llAddAnotherImage.ImageAlign = Drawing.ContentAlignment.MiddleLeft;
            this.m_llAddAnotherImage.Location = new Drawing.Point(7, 301);
            this.m_llAddAnotherImage.Name = "m_llAddAnotherImage";
            this.m_llAddAnotherImage.Size = new Drawing.Size(21, 16);
            this.m_llAddAnotherImage.TabIndex = 9;
            this.m_llAddAnotherImage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AddAnother_LinkClicked);
            this.m_llAddAnotherImage.Click += new EventHandler(this.AddAnotherImage_Click);
            // 
            // m_chkEnableOffsite
            // 
            this.m_chkEnableOffsite.AutoSize = true;
            this.m_chkEnableOffsite.Location = new Drawing.Point(7, 7);
            this.m_chkEnableOffsite.Name = "m_chkEnableOffsite";
            this.m_chkEnableOffsite.Size = new Drawing.Size(120, 17);
            this.m_chkEnableOffsite.TabIndex = 0;
            this.m_chkEnableOffsite.Text = "*Enable offsite copy";
            this.m_chkEnableOffsite.UseVisualStyleBackColor = true;
            this.m_chkEnableOffsite.CheckedChanged += new EventHandler(this.EnableOffsite_CheckedChanged);
            // 
            // m_pbDrive
            // 
            this.m_pbDrive.Image = Properties.Resources.storage_48x48;
            this.m_pbDrive.Location = new Drawing.Point(7, 63);
            this.m_pbDrive.Name = "m_pbDrive";
            this.m_pbDrive.Size = new Drawing.Size(48, 48);
            this.m_pbDrive.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_pbDrive.TabIndex = 21;
            this.m_pbDrive.TabStop = false;
            // 
            // m_pbDrive2
            // 
            this.m_pbDrive2.Image = Properties.Resources.storage_48x48;
            this.m_pbDrive2.Location = new Drawing.Point(7, 329);
            this.m_pbDrive2.Name = "m_pbDrive2";
            this.m_pbDrive2.Size = new Drawing.Size(48, 48);
            this.m_pbDrive2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.m_pbDrive2.TabIndex = 22;
            this.m_pbDrive2.TabStop = false;
            // 
            // m_llAddAnother
            // 
            this.m_llAddAnother.AutoSize = true;
            this.m_llAddAnother.Enabled = false;
            this.m_llAddAnother.LinkBehavior = LinkBehavior.HoverUnderline;
            this.m_llAddAnother.Location = new Drawing.Point(28, 303);
            this.m_llAddAnother.Name = "m_llAddAnother";
            this.m_llAddAnother.Size = new Drawing.Size(140, 13);
            this.m_llAddAnother.TabIndex = 10;
            this.m_llAddAnother.TabStop = true;
            this.m_llAddAnother.Text = "*Add another offsite location";
            this.m_llAddAnother.LinkClicked += new LinkLabelLinkClickedEventHandler(this.AddAnother_LinkClicked);
            // 
            // m_ucDestination2
            // 
            this.m_ucDestination2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_ucDestination2.BrowseHidden = true;
            this.m_ucDestination2.Destination = null;
            this.m_ucDestination2.FolderPath = "";
            this.m_ucDestination2.Location = new Drawing.Point(14, 385);
            this.m_ucDestination2.Name = "m_ucDestination2";
            this.m_ucDestination2.Size = new Drawing.Size(546, 163);
            this.m_ucDestination2.TabIndex = 24;
            // 
            // m_ucDestination1
            // 
            this.m_ucDestination1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.m_ucDestination1.BrowseHidden = true;
            this.m_ucDestination1.Destination = null;
            this.m_ucDestination1.FolderPath = "";
            this.m_ucDestination1.Location = new Drawing.Point(14, 119);
            this.m_ucDestination1.Name = "m_ucDestination1";
            this.m_ucDestination1.Size = new Drawing.Size(546, 163);
            this.m_ucDestination1.TabIndex = 23;
            // 
            // DlgOffsiteSettings
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Drawing.Size(578, 637);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOffsiteSettings";
            this.Text = "*Offsite Copy Settings";
            this.Load += new EventHandler(this.DlgOffsiteSettings_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbDrive2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

		/// <summary>What tells an external drive apart: the ID of the drive it is on, else its path.</summary>
		private string GetExternalDriveName(IExternalLocation location)
		{
			// Because the volume ID is preferred, two different folders on the same external drive
			// give the same name and count as one device in Ok_Click.
			Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, location);
			return vol != null ? vol.ID : location.DisplayPath;
		}
	}
}
