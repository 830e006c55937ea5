/*
 * Wizard page that lets the user choose where an image job's recovery points are written, then
 * checks that choice and applies it to every volume of the job. Activate rebuilds parallel
 * per-volume arrays of volumes, current locations and file specs from the container's current job.
 * It fills the destination control with known destinations minus FTP and ESX ones, and shows the
 * offsite-copy controls only when licensing enables them. Next reads the typed folder, resolves
 * its location type and runs type-specific conflict checks and dialogs. It then copies the chosen
 * location once per volume with that volume's file spec and validates free space. Because Next and
 * the rename link read the arrays filled by Activate, Activate must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UI.Forms;
using System.Reflection;
using VPro.GaldaLia.Properties;
using UI.Wizards;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Index i of m_aVolumes, m_aLocations and m_saFileSpecList all refer to the i-th volume ID in
    /// the job's Volumes list, so the three arrays must stay the same length and order.
    /// </summary>
    public class WizPageLocation :
        ClassicWizardPage
    {
        /// <summary>
        /// Replaced in Activate whenever the container's current job is a different object, so it
        /// always tracks the job being edited.
        /// </summary>
        public VProObj.ImageJob m_ImageJob;
        /// <summary>
        /// Folder path captured at the end of Activate; NeedToValidate compares external locations
        /// against it, ignoring case under the current culture, to decide whether space validation
        /// can be skipped.
        /// </summary>
        private string m_sSavedFolder;

        #region member data
        protected VProConnection m_Connection;
        /// <summary>
        /// Stays null when the page is built with a null connection; wizLocationPage_Load then
        /// skips location-type initialisation.
        /// </summary>
        protected VProAuto.IProtectorAuto m_Protector;

        protected IImgJobContainer m_ImageJobContainer;

        /// <summary>
        /// Cleared by wizLocationPage_Load and set by the first Activate; while false, Activate
        /// looks up the protector's default image location.
        /// </summary>
        protected bool m_bHaveActivatedBefore = false;
        /// <summary>
        /// Cleared on every Activate and passed by ref to ValidateLocation, which can set it; its
        /// value picks the constraint context for the remaining volumes in Next.
        /// </summary>
        protected bool m_bCreateFolder;
        protected VProObj.IImageLocation[] m_aLocations;
        protected VProObj.Volume[] m_aVolumes;
        protected string[] m_saFileSpecList;
        /// <summary>
        /// Filtered destination list handed to the destination control; Next uses it to match a
        /// typed path to a known destination and passes it to the storage dialog.
        /// </summary>
        protected List<VProObj.IImageLocation> m_lDest;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private UI.Controls.MnemonicLinkLabel m_llRenameFileSpec;
        private TextBox m_tbOffsiteSummary;
        private PictureBox m_pbOffsite;
        private Label m_lblOffsiteCopy;
        protected UI.Controls.SymButton m_btnEditOffsite;
        private Label label1;
        protected UCtrlDestinationDetails m_ucDestination;
        private CheckBox m_MediaRotation;
        #endregion

        // required by MS's designer
        public WizPageLocation()
        {
            // Leaves the container, connection, protector and job fields unset; only the
            // designer-built controls exist.
            InitializeComponent();
        }

        /// <summary>
        /// This is the normal ctor that should be used. It initializes objects needed before activation.
        /// </summary>
        /// <param name="imgJobContainer"></param>
        /// <param name="vProConn"></param>
        /// <param name="ij"></param>
        /// <param name="bBrowseHiddenFolders"></param>
        public WizPageLocation(
            IImgJobContainer imgJobContainer,
            VProConnection vProConn,
            VProObj.ImageJob ij,
            bool bBrowseHiddenFolders)
        {
            InitializeComponent();

            m_ImageJob = ij;
            m_Connection = vProConn;
            // The destination control gets the connection before its events are wired and before
            // any folder text is set.
            m_ucDestination.Connection = m_Connection;
            m_ucDestination.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(DestinationDetails_FolderTextChanged);
            m_ucDestination.EditClicked += new EventHandler(m_ucDestination_EditClicked);
            m_ucDestination.BrowseHidden = bBrowseHiddenFolders;

            // The protector is read only from a non-null connection; otherwise it stays null.
            if (vProConn != null)
                m_Protector = vProConn.Protector;

            m_ImageJobContainer = imgJobContainer;
            // Next starts disabled and is enabled later only once the folder path has at least two
            // characters.
            EnableButtonNext = false;
            m_lblOffsiteCopy.Font = UI.Themes.Enterprise.GetEnterpriseFont(10, System.Drawing.FontStyle.Bold);
            // Starts unchecked; Activate checks it if any current location reports USB media
            // rotation as enabled.
            m_MediaRotation.Checked = false;

            LoadStrings();
        }

        void m_ucDestination_EditClicked(object sender, System.EventArgs e)
        {
            // Forwards the control's edit click to a virtual hook so derived pages can react; the
            // base hook does nothing.
            OnEditClicked(this, e);
        }

        protected virtual void OnEditClicked(WizPageLocation wizPageLocation, System.EventArgs e)
        {
        }

        #region ILocalize members
        /// <summary>
        /// Left empty; display strings are set by LoadStrings, which the main constructor calls.
        /// </summary>
        public override void LocalizeText()
        {
        }

        public void LoadStrings()
        {
            // Replaces the designer's placeholder texts (those starting with "*") with table
            // strings.
            HeaderTitle = Resources.StringTable.GetString("TITLE_WIZ_LOCATION");
            HeaderDescription = Resources.StringTable.GetString("LABEL_CREATEIMAGE_LOCATION_SUBTITLE");
            m_llRenameFileSpec.Text = Resources.StringTable.GetString("LINK_RENAME_RECOVERY_POINTS");
            m_lblOffsiteCopy.Text = Resources.StringTable.GetString("TITLE_OFFSITE_COPY");
            m_btnEditOffsite.Text = Resources.StringTable.GetString("UIM_BTN_EDIT");
            m_MediaRotation.Text = Resources.StringTable.GetString("CHK_MEDIA_ROTATION");
        }
        #endregion

        #region overrides
        public override void Activate()
        {
            try
            {
                // Reset on each activation so a previous pass cannot decide the constraint context
                // for this one.
                m_bCreateFolder = false;

                // Same two-character rule as DestinationDetails_FolderTextChanged: an empty or
                // one-character path such as "C" disables Next, while "C:" enables it.
                if (m_ucDestination.FolderPath.Length < 2)
                    EnableButtonNext = false;
                else
                    EnableButtonNext = true;


                // Reference comparison. When the container has switched jobs, the load handler
                // re-initialises location types and clears m_bHaveActivatedBefore, so the
                // default-location step below runs again.
                if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
                {
                    m_ImageJob = m_ImageJobContainer.GetCurrentJob();
                    wizLocationPage_Load(null, null);
                }

                // The parallel arrays are rebuilt only when Volumes is an object array of volume
                // ID strings; each ID fetches both the volume and the job's location for it.
                object[] volIDs = m_ImageJob.Volumes as object[];
                if (volIDs != null)
                {
                    m_aVolumes = new VProObj.Volume[volIDs.Length];
                    m_aLocations = new VProObj.IImageLocation[volIDs.Length];
                    for (int i = 0; i < volIDs.Length; i++)
                    {
                        m_aVolumes[i] = m_Connection.GetVolume((string)volIDs[i]);
                        m_aLocations[i] = m_ImageJob.get_Location((string)volIDs[i]);
                        // Checked for every volume, so with several IFolderLocation4 locations the
                        // last one decides the checkbox.
                        if (m_aLocations[i] is VProObj.IFolderLocation4)
                        {


                            VProObj.IFolderLocation4 corLoc = m_aLocations[i] as VProObj.IFolderLocation4;
                            if (corLoc != null)
                            {
                                m_MediaRotation.Checked = corLoc.USBMediaRotationEnabled;
                            }
                        }
                    }
                }

                string location = string.Empty;
                // File specs are rebuilt on each activation, one per volume.
                m_saFileSpecList = new string[m_aVolumes.Length];
                for (int i = 0; i < m_aVolumes.Length; i++)
                {
                    // A null entry is allowed through; it leaves sRC null so the volume's
                    // generated name is used.
                    VProObj.FolderLocation fLoc = (VProObj.FolderLocation)m_aLocations[i];

                    string sRC = null;
                    if (fLoc != null)
                    {
                        sRC = fLoc.FileSpec;
                    }

                    // Overwritten on every pass, so after the loop it holds the display path of
                    // the last volume's location.
                    location = VProUtils.GetLocationDisplayPath(fLoc);
                    if (sRC == null)
                    {
                        try
                        {
                            // If reading the generated name throws, the error text itself becomes
                            // that volume's file spec entry.
                            sRC = m_aVolumes[i].GeneratedFilename;
                        }
                        catch (Exception err)
                        {
                            sRC = VProUtils.GetErrorMessage(err.Message, false);
                        }
                    }
                    m_saFileSpecList[i] = sRC;
                }

                // On the first activation, or when no display path was found, the protector's
                // default location is consulted. It is used only if the path is still empty.
                if (!m_bHaveActivatedBefore || location == null || location.Length == 0)
                {
                    m_bHaveActivatedBefore = true;
                    // the default for backup and rescue set is the same right now
                    VProObj.FolderLocation loc = (VProObj.FolderLocation)m_Protector.DefaultImageLocation;
                    if (loc != null && location.Length == 0)
                        location = VProUtils.GetLocationDisplayPath(loc);
                }
                List<VProObj.IImageLocation> destinations = new List<VProObj.IImageLocation>();
                // The empty list created above is discarded and replaced by the connection's
                // destinations; the job's first location is added so the current choice appears in
                // the list.
                destinations = m_Connection.GetBackupDestinations();
                if (m_aLocations.Length != 0)
                {
                    VProUtils.AddBackUpDestination(destinations, m_aLocations[0]);
                }

                // only display destinations this page supports, ftp and esx are left out
                m_lDest = new List<VProObj.IImageLocation>();
                foreach (VProObj.IImageLocation loc in destinations)
                {
                    // Only FTP and ESX locations are dropped; every other destination type is kept
                    // in order.
                    if (loc is VProObj.IFtpLocation || loc is VProObj.IESXLocation) { continue; }

                    m_lDest.Add(loc);
                }
                m_ucDestination.DestinationList = m_lDest;

                // Filled only when the control is empty, so text the user typed earlier survives
                // re-activation.
                if (m_ucDestination.FolderPath.Length == 0)
                    m_ucDestination.FolderPath = location;
                m_ucDestination.SetFolderFocus();

                // One licensing query drives the enabled and visible state of all offsite controls
                // together.
                LicensingAbilities la = new LicensingAbilities(m_Connection);
                bool Offsite = la.IsOffsiteCopyEnabled;

                m_btnEditOffsite.Enabled = Offsite;
                m_btnEditOffsite.Visible = Offsite;
                m_lblOffsiteCopy.Visible = Offsite;
                m_pbOffsite.Visible = Offsite;
                m_tbOffsiteSummary.Visible = Offsite;

                if (Offsite) UpdateOffsiteButton();

                UpdateMediaRotationCheckBox();

                // Recorded after any default path was filled in, so it matches what the user now
                // sees.
                m_sSavedFolder = m_ucDestination.FolderPath;

            }
            catch (System.Runtime.InteropServices.COMException err)
            {
                Result rc = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, rc, err.Message, VProUtils.MessageFlags.Error);
                ParentForm.DialogResult = DialogResult.Cancel;
            }
            catch (Exception err)
            {
                Result rc = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, rc, err.Message, VProUtils.MessageFlags.Error);
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Returns false at the first failing check and leaves the user on the page; true lets the
        /// wizard advance. From the per-volume loop onward the job's locations are already
        /// replaced, so a later false return leaves them changed.
        /// </summary>
        public override bool Next()
        
        {
            try
            {
                // a couple checks to make sure everything is OK before we move on
                string folderPath = m_ucDestination.FolderPath.Trim();
                // Invalid characters keep focus in the folder box.
                if (!ProtectorUtils.AreFolderCharactersValid(folderPath, ParentForm.Text))
                {
                    m_ucDestination.SetFolderFocus();
                    return false;
                }

                WizParent.Cursor = Cursors.WaitCursor;
                // GetLocationType may rewrite folderPath through ref; a null result falls back to
                // the shared folder-location template.
                VProObj.FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref folderPath);
                WizParent.Cursor = Cursors.Default;

                if (location == null)
                {
                    location = ProtectorUtils.s_FolderLocTemplate;
                }

                // A known destination matching the path replaces the resolved type. A non-null
                // match also means the network and storage dialogs below are skipped.
                VProObj.IImageLocation subloc = VProUtils.LookupDestination(folderPath, m_lDest);
                if (subloc != null)
                {
                    location = subloc as VProObj.FolderLocation;
                }

                // no reason to save to the same place your backing up...
                if (ProtectorUtils.CheckSourceSameAsOffsite(m_Connection, ParentForm, m_ImageJob, null, (object[])m_ImageJob.Volumes))
                {
                    return (false);
                }

                // Branch order is FTP, open storage, network, optical, then any other folder type;
                // FTP is rejected outright.
                if ((location is VProObj.IFtpLocation))
                {
                    AlertDialog.Show(
                        Resources.StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"),
                        ParentForm.Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    return false;
                }
                else if (location is VProObj.IOstLocation)
                {
                    // A new open-storage path is parsed into the location and confirmed in a
                    // dialog; cancelling keeps the page.
                    if (subloc == null)
                    {
                        VProUtils.ParseOpenStoragePath(folderPath, location as VProObj.IOstLocation);
                        DlgOpenStorageDestination dlgOps = new DlgOpenStorageDestination(m_Connection, location, m_lDest);
                        dlgOps.ShowDialog(this);

                        if (dlgOps.DialogResult == DialogResult.OK)
                        {
                            m_ucDestination.Destination = location;
                        }
                        else
                            return false;
                    }

                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, ParentForm, m_ImageJob, null, location))
                    {
                        return false;
                    }
                }
                else if (location is VProObj.INetworkLocation)
                {
                    // no reason to save to the same place your backing up...
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, ParentForm, folderPath, (object[])m_ImageJob.Volumes))
                        return (false);

                    // The path is set before the offsite check because that check compares against
                    // this location object.
                    location.Path = folderPath.ToString();

                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, ParentForm, m_ImageJob, null, location))
                    {
                        return false;
                    }

                    // Only a network path not already in the destination list opens the network
                    // dialog; cancelling keeps the page.
                    if (subloc == null)
                    {
                        location.Path = folderPath.ToString();

                        DlgNetworkDestination dlgNw = new DlgNetworkDestination(m_Connection, location, true);
                        dlgNw.ShowDialog(this);

                        if (dlgNw.DialogResult == DialogResult.OK)
                        {
                            m_ucDestination.Destination = location;
                        }
                        else
                            return false;
                    }
                }
                else if (location is VProObj.IOpticalLocation)
                {
                    // not much checking required for optical locations...

                    VProObj.IImageJob5 ij5 = m_ImageJob as VProObj.IImageJob5;
                    // Optical destinations are refused when the job already lists offsite copy
                    // locations.
                    if (ij5 != null)
                    {
                        object[] offsitelocs = ij5.OffsiteCopyLocations as object[];
                        if (offsitelocs != null && offsitelocs.Length > 0)
                        {

                            AlertDialog.Show(
                                Resources.StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                                ParentForm.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                            return false;
                        }

                    }
                }
                else
                {
                    // no reason to save to the same place your backing up...
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, ParentForm, folderPath, (object[])m_ImageJob.Volumes))
                        return (false);

                    location.Path = folderPath.ToString();

                    // Cannot save to a destination that conflicts with our offsite destination
                    if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, ParentForm, m_ImageJob, null, location))
                    {
                        return false;
                    }
                }

                // Failures from here on are reported as job-property errors instead of the generic
                // error below.
                try
                {
                    // The protector's answer for this path decides whether the job gets the
                    // push-button event monitor added or removed.
                    bool bMaxtorDrive = ((VProAuto.IProtectorAuto2)m_Protector).IsMaxtorDrive(folderPath);
                    UIMainUtils.AddRemovePushButtonEventMonitor(ref m_ImageJob, bMaxtorDrive);

                    // Fills the path for branches that did not set it, such as a matched
                    // destination or an optical location.
                    if (string.IsNullOrEmpty(location.Path))
                    {
                        location.Path = folderPath.ToString();
                    }

                    
                    // Checked and enabled rotation on an IExternalLocation2 swaps the location for
                    // the shared folder template carrying the same path, with the USB rotation
                    // flag turned on.
                    if (m_MediaRotation.Checked && m_MediaRotation.Enabled && location is VProObj.IExternalLocation2)
                    {
                        string path = location.Path;
                        location = ProtectorUtils.s_FolderLocTemplate;

                        if ( !string.IsNullOrEmpty(path) )
                        {
                            location.Path = path;
                        }
                        VProObj.IFolderLocation4 folder = location as VProObj.IFolderLocation4;
                        if (folder != null)
                        {
                            folder.USBMediaRotationEnabled = true;
                        }
                    }

                    // Unchecked but enabled rotation swaps an IFolderLocation4 for the first
                    // external-location template with the same path. A false result from the
                    // drive-name prompt keeps the page.
                    if ( !m_MediaRotation.Checked && m_MediaRotation.Enabled )
                    {
                        // if they initially checked the media rotation option, then turn it off, we need to cleanup the USB rotation pieces
                        if (location is VProObj.IFolderLocation4)
                        {
                            string path = location.Path;
                            location = ProtectorUtils.s_ExternalLocations[0] as VProObj.FolderLocation;
                            if (!string.IsNullOrEmpty(path))
                            {
                                location.Path = path;
                            }
                        }
                        if (!VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, location))
                        {
                            return false;
                        }
                    }

                    VProObj.IFolderLocation2 folderLocation = location as VProObj.IFolderLocation2;
                    if (folderLocation != null)
                    {
                        // The volume GUID is taken from the final path, after any template swap
                        // above.
                        folderLocation.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(location.Path);
                    }

                    // One copy of the location per file spec, written back into m_aLocations at
                    // the same index. For example, specs "A" and "B" give two copies of one folder
                    // that differ only in FileSpec and extension. The size-quota flag is carried
                    // over from the previous location in that slot.
                    int index = 0;
                    foreach (string s in m_saFileSpecList)
                    {
                        VProObj.FolderLocation newLoc = (VProObj.FolderLocation)location.Copy();
                        if (m_aLocations != null && m_aLocations.Length > 0 && m_aLocations[index] != null)
                        {
                            newLoc.SupportsSizeQuota = m_aLocations[index].SupportsSizeQuota;
                        }

                        newLoc.FileSpec = s;
                        VProUtils.SetFileExtension(newLoc);
                        m_aLocations[index++] = newLoc;
                    }

                    VProObj.LocationConstraints locCons = new VProObj.LocationConstraintsClass();
                    // A folder created during an earlier validation in this pass switches the
                    // context to finding a location rather than creating an image.
                    if (m_bCreateFolder)
                        locCons.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_FIND_LOCATION;
                    else
                        locCons.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE_IMAGE;

                    index = 0;
                    foreach (VProObj.Volume v in m_aVolumes)
                    {
                        string volumeId = VProUtils.GetVolumeID(v);

                        // Set the selected location in the new image job, overriding the default volume location
                        m_ImageJob.set_Location(volumeId, m_aLocations[index]);

                        if (NeedToValidate(m_aLocations[index]))
                        {
                            // Verify the location has enough room for this 
                            locCons.Filename = m_aLocations[index] is VProObj.ExternalLocation ? m_ImageJob.get_DisplayFilename(volumeId) : m_ImageJob.get_Filename(volumeId);
                            // Required size accumulates used space over validated volumes. A 100
                            // MB volume with 40 MB free adds 60; a following 50 MB volume with 10
                            // MB free adds 40, so its check asks for 100 MB.
                            locCons.RequiredSizeMB += v.SizeMB - v.FreeSpaceMB;
                            // Lets the UI repaint before the validation call blocks.
                            Application.DoEvents();

                            bool folderCreated = false;
                            try
                            {
                                // The finally block restores the cursor and re-enables Next even
                                // if validation throws.
                                Cursor = Cursors.WaitCursor;
                                EnableButtonNext = false;
                                wizardParent.UpdatePageButtons();
                                folderCreated = ProtectorUtils.ValidateLocation(
                                    m_Connection,
                                    ParentForm,
                                    (VProObj.FolderLocation)m_aLocations[index],
                                    locCons,
                                    ref m_bCreateFolder, (string)null);
                            }
                            finally
                            {
                                Cursor = Cursors.Default;
                                EnableButtonNext = true;
                                wizardParent.UpdatePageButtons();
                            }

                            // On a failed validation the control's edit button is pressed through
                            // Invoke and the page stays.
                            if (!folderCreated)
                            {
                                Invoke(new MethodInvoker(m_ucDestination.PressEditButton));
                                return false;
                            }
                        }
                        index++;
                    }

                    string locationPath = location.Path.ToString();
                    try
                    {
                        // The protector is cast to IProtectorAuto15 here. An older protector
                        // raises NotImplementedException, which also skips the FTP filename check
                        // inside the same try.
                        if (((VProAuto.IProtectorAuto15)m_Protector).IsOneDriveDestination(locationPath))
                        {
                            int oneDriveSplitImageSize = 9180;
                            // A non-zero span size is reported in the message; otherwise the fixed
                            // value 9180 is reported.
                            if (m_ImageJob.SpanSizeMB != 0)//check if we are not using a different split size
                            {
                                AlertDialog.Show(this,
                                       Resources.StringTable.Format("MSG_ONE_DRIVE_SPLIT_IMAGE", m_ImageJob.SpanSizeMB, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information));
                            } else
                            {
                                AlertDialog.Show(this,
                                        Resources.StringTable.Format("MSG_ONE_DRIVE_SPLIT_IMAGE", (oneDriveSplitImageSize), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information));
                            }
                        }

                        if (ProtectorUtils.CheckFtpFilenames(m_Connection, ParentForm, m_ImageJob, null))
                        {
                            return false;
                        }

                    }
                    catch (NotImplementedException)
                    {
                        // Backwards Compatibility
                    }


                    if (ProtectorUtils.CheckOffsiteDedupeConflicts(m_Connection, ParentForm,m_ImageJob, null))
                    {
                        return false;
                    }

                    // CreateDirectory is set only for jobs implementing IImageJob4, as the last
                    // step before returning true.
                    VProObj.IImageJob4 ij4 = m_ImageJob as VProObj.IImageJob4;
                    if (ij4 != null) ij4.CreateDirectory = true;
                }
                catch (Exception err)
                {
                    Result rc = new Result("ERR_IMAGEJOB_PROPERTIES");
                    VProUtils.ShowErrorMessage(Handle, ParentForm.Text, rc, err.Message, VProUtils.MessageFlags.Error);

                    return false;
                }
            }
            catch (Exception err)
            {
                Result rc = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, rc, err.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Runs on the Load event and again from Activate after a job switch. A non-empty string
        /// from InitLocationTypes is treated as an error message, shown, and the page continues.
        /// </summary>
        private void wizLocationPage_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (m_Protector != null)
                {
                    m_bHaveActivatedBefore = false;
                    string sRC = ProtectorUtils.InitLocationTypes(m_Protector);
                    if (!string.IsNullOrEmpty(sRC))
                        throw new Exception(sRC);
                }
            }
            catch (Exception err)
            {
                Result rc = new Result("ERR_LOCATION_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, ParentForm.Text, rc, err.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Re-applies the two-character Next rule and the media-rotation state on every folder text
        /// change, then asks the wizard to refresh its buttons.
        /// </summary>
        private void DestinationDetails_FolderTextChanged()
        {
            if (m_ucDestination.FolderPath.Length < 2)
                EnableButtonNext = false;
            else
                EnableButtonNext = true;
            UpdateMediaRotationCheckBox();
            WizParent.UpdatePageButtons();
        }

        /// <summary>
        /// The dialog receives the arrays built by the last Activate; Next reads m_saFileSpecList
        /// afterwards when building per-volume locations.
        /// </summary>
        private void RenameFileSpec_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string folderPath = m_ucDestination.FolderPath.Trim();

            DlgFileSpecNames dlgFn =
                new DlgFileSpecNames(
                    m_saFileSpecList,
                    m_aVolumes,
                    folderPath,
                    m_ImageJob,
                    m_Connection);

            dlgFn.ShowDialog(this);
        }

        private void UpdateOffsiteButton()
        {
            // A configured offsite copy shows a non-wrapping summary with both scrollbars.
            // Otherwise an intro text with wrapping and a vertical scrollbar is shown.
            if (VProUtils.IsOffsiteConfigured(m_ImageJob))
            {
                m_btnEditOffsite.Text = Resources.StringTable.GetString("UIM_BTN_EDIT");
                m_tbOffsiteSummary.WordWrap = false;
                m_tbOffsiteSummary.ScrollBars = ScrollBars.Both;

                // Integer division gives one tab stop of 8, sent with a count of 1 through the
                // Win32 EM_SETTABSTOPS message, which measures in dialog template units.
                int[] tabStops = { 80 / 10 };

                VProUtils.SendMessage(m_tbOffsiteSummary.Handle, VProUtils.EM_SETTABSTOPS, 1, tabStops);

                m_tbOffsiteSummary.Text = ProtectorUtils.FixLineFeeds(VProUtils.GetOffsiteSummaryText(m_ImageJob));
            }
            else
            {
                m_btnEditOffsite.Text = Resources.StringTable.GetString("BTN_ADD");
                m_tbOffsiteSummary.WordWrap = true;
                m_tbOffsiteSummary.ScrollBars = ScrollBars.Vertical;

                m_tbOffsiteSummary.Text = ProtectorUtils.FixLineFeeds(Resources.StringTable.GetString("TEXT_OFFSITE_COPY_INTRO"));
            }

            // The button is realigned against the summary box after its text, and so its auto
            // size, may have changed.
            UI.Controls.ButtonAligner ba = new UI.Controls.ButtonAligner();
            ba.AddControl(m_btnEditOffsite);

            ba.Layout(
                UI.Controls.ButtonAligner.ANCHOR.HORIZONTAL,
                m_tbOffsiteSummary,
                true);
        }

        private void EditOffsite_Click(object sender, EventArgs e)
        {
            try
            {
                string folderPath = m_ucDestination.FolderPath.Trim();
                // For an optical path, a configured offsite copy only warns and still opens the
                // dialog; an unconfigured one shows an error and returns. Exceptions from these
                // checks are swallowed and the dialog still opens.
                if (ProtectorUtils.IsDriveCD(m_Connection, folderPath))
                {
                    if (VProUtils.IsOffsiteConfigured(m_ImageJob))
                        AlertDialog.Show(
                        Resources.StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        AlertDialog.Show(
                        Resources.StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE_TERSE"),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch { }

            DlgOffsiteSettings dlgOs = new DlgOffsiteSettings(m_Connection, m_ImageJob, false);

            dlgOs.ShowDialog(this);
            // The summary is refreshed after the dialog closes, whatever its result.
            UpdateOffsiteButton();
        }

        /// <summary>
        /// Non-external locations always validate. An external location whose display path matches
        /// m_sSavedFolder skips validation, unless its volume is found and valid. Found and valid
        /// validates, found and invalid skips, and not found skips.
        /// </summary>
        private bool NeedToValidate(VProObj.IImageLocation fLoc)
        {
            // only validate destinations that do not exist or we will get the validation error when the folder isn't accessible
            bool bRC = true;
            if (fLoc is VProObj.IExternalLocation)
            {
                string sPath = (fLoc as VProObj.IExternalLocation).DisplayPath;
                if (m_sSavedFolder != null && m_sSavedFolder.Length > 0 && sPath.Equals(m_sSavedFolder, StringComparison.CurrentCultureIgnoreCase))
                {
                    bRC = false;
                }

                // it's possible they have created/assigned folders and changed a drive letter, in that case we need to refresh the volume ID
                if (!bRC)
                {
                    VProObj.Volume vol = VProUtils.GetExternalLocationVolume(m_Connection, fLoc);
                    if (vol != null)
                    {
                        bRC = vol.Valid;
                    }
                }
            }
            return bRC;
        }

        #endregion

        /// <summary>
        /// Enables the checkbox only for IExternalLocation paths. When the path resolves to no
        /// location type, the enabled state is left as it was; the rewritten path from ref is not
        /// used.
        /// </summary>
        private void UpdateMediaRotationCheckBox()
        {
            string folderPath = m_ucDestination.FolderPath.Trim();

            VProObj.FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref folderPath);

            if (location != null)
            {
                m_MediaRotation.Enabled = location is VProObj.IExternalLocation;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal runs whether or not the components container existed.
            base.Dispose(disposing);
        }

        #region designer code
        /// <summary>
        /// Texts starting with "*" are placeholders that LoadStrings replaces. BrowseHidden set
        /// here is overridden by the main constructor's argument.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageLocation));
            this.m_btnEditOffsite = new UI.Controls.SymButton();
            this.m_lblOffsiteCopy = new System.Windows.Forms.Label();
            this.m_tbOffsiteSummary = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_llRenameFileSpec = new UI.Controls.MnemonicLinkLabel();
            this.m_pbOffsite = new System.Windows.Forms.PictureBox();
            this.m_MediaRotation = new System.Windows.Forms.CheckBox();
            this.m_ucDestination = new UCtrlDestinationDetails();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOffsite)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnEditOffsite
            // 
            this.m_btnEditOffsite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnEditOffsite.AutoSize = true;
            this.m_btnEditOffsite.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnEditOffsite.Location = new System.Drawing.Point(345, 254);
            this.m_btnEditOffsite.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnEditOffsite.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnEditOffsite.Name = "m_btnEditOffsite";
            this.m_btnEditOffsite.Size = new System.Drawing.Size(96, 23);
            this.m_btnEditOffsite.TabIndex = 10;
            this.m_btnEditOffsite.Text = "*Edit...";
            this.m_btnEditOffsite.UseVisualStyleBackColor = false;
            this.m_btnEditOffsite.Click += new System.EventHandler(this.EditOffsite_Click);
            // 
            // m_lblOffsiteCopy
            // 
            this.m_lblOffsiteCopy.AutoSize = true;
            this.m_lblOffsiteCopy.Location = new System.Drawing.Point(28, 254);
            this.m_lblOffsiteCopy.Name = "m_lblOffsiteCopy";
            this.m_lblOffsiteCopy.Padding = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_lblOffsiteCopy.Size = new System.Drawing.Size(71, 13);
            this.m_lblOffsiteCopy.TabIndex = 9;
            this.m_lblOffsiteCopy.Text = "*Offsite Copy";
            // 
            // m_tbOffsiteSummary
            // 
            this.m_tbOffsiteSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbOffsiteSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbOffsiteSummary.Location = new System.Drawing.Point(133, 282);
            this.m_tbOffsiteSummary.Multiline = true;
            this.m_tbOffsiteSummary.Name = "m_tbOffsiteSummary";
            this.m_tbOffsiteSummary.ReadOnly = true;
            this.m_tbOffsiteSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbOffsiteSummary.Size = new System.Drawing.Size(308, 96);
            this.m_tbOffsiteSummary.TabIndex = 11;
            this.m_tbOffsiteSummary.Text = resources.GetString("m_tbOffsiteSummary.Text");
            this.m_tbOffsiteSummary.WordWrap = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(28, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(413, 2);
            this.label1.TabIndex = 8;
            // 
            // m_llRenameFileSpec
            // 
            this.m_llRenameFileSpec.AutoSize = true;
            this.m_llRenameFileSpec.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRenameFileSpec.Location = new System.Drawing.Point(28, 193);
            this.m_llRenameFileSpec.Name = "m_llRenameFileSpec";
            this.m_llRenameFileSpec.Size = new System.Drawing.Size(188, 13);
            this.m_llRenameFileSpec.TabIndex = 7;
            this.m_llRenameFileSpec.TabStop = true;
            this.m_llRenameFileSpec.Text = "*Customize recovery point file names...";
            this.m_llRenameFileSpec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RenameFileSpec_LinkClicked);
            // 
            // m_pbOffsite
            // 
            this.m_pbOffsite.Image = Properties.Resources.Offsite_Storage_96;
            this.m_pbOffsite.InitialImage = null;
            this.m_pbOffsite.Location = new System.Drawing.Point(28, 278);
            this.m_pbOffsite.Name = "m_pbOffsite";
            this.m_pbOffsite.Size = new System.Drawing.Size(96, 96);
            this.m_pbOffsite.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbOffsite.TabIndex = 4;
            this.m_pbOffsite.TabStop = false;
            // 
            // m_MediaRotation
            // 
            this.m_MediaRotation.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_MediaRotation.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_MediaRotation.Location = new System.Drawing.Point(31, 213);
            this.m_MediaRotation.Name = "m_MediaRotation";
            this.m_MediaRotation.Size = new System.Drawing.Size(441, 30);
            this.m_MediaRotation.TabIndex = 15;
            this.m_MediaRotation.Text = "CHK_MEDIA_ROTATION";
            this.m_MediaRotation.UseVisualStyleBackColor = true;
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(28, 3);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(413, 189);
            this.m_ucDestination.TabIndex = 14;
            // 
            // WizPageLocation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_MediaRotation);
            this.Controls.Add(this.m_ucDestination);
            this.Controls.Add(this.m_llRenameFileSpec);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblOffsiteCopy);
            this.Controls.Add(this.m_pbOffsite);
            this.Controls.Add(this.m_tbOffsiteSummary);
            this.Controls.Add(this.m_btnEditOffsite);
            this.HeaderDescription = "*You can specify where created recovery points will be saved.";
            this.HeaderTitle = "*Location";
            this.MinimumSize = new System.Drawing.Size(450, 310);
            this.Name = "WizPageLocation";
            this.Size = new System.Drawing.Size(450, 390);
            this.Load += new System.EventHandler(this.wizLocationPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOffsite)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }


}
