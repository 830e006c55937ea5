/*
 * Edits the general options of an image job inside a wizard: its display name, compression level,
 * verify flag, a limit on how many recovery point sets are kept, and a description. The
 * constructor builds the controls, reads which features are licensed and fills the compression
 * list. Each time the page is shown, Activate reloads every control from the container's current
 * job; it may change that job first when the backup location deduplicates. Next checks the input,
 * writes it back to the shared job object and blocks navigation on error, while Back writes back
 * whatever it can and never blocks. The Advanced and Command files dialogs receive the same job
 * object, and several handlers keep the quota spinner in range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using UI.Wizards;
using UI.Forms;
using UI.Controls;



namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard page for configuring advanced recovery point options.
    /// </summary>
    public class WizPageConfigOptions : ClassicWizardPage
    {
        /// <summary>
        /// The job being edited. Activate replaces it when the container's current job changes, and
        /// Next, Back and both dialogs read or write this same object.
        /// </summary>
        private VProObj.ImageJob imgJob = null;
        private VProConnection   m_Connection = null;
        private VProAuto.IProtectorAuto protector = null;
        private IImgJobContainer imgJobContainer;
        /// <summary>
        /// The file system lists and the three flags below hold the results of
        /// CheckGenerateTOCState. Only mounted volumes contribute names, and each name appears once
        /// in selectedFileSystem.
        /// </summary>
        private List<string> selectedFileSystem = new List<string>();
        private List<string> tocSupportedFileSystem = new List<string>();
        private List<string> tocNotSupportedFileSystem = new List<string>();
        private bool m_bEnableTOCOption = false;
        private bool m_bContainsSupportedFS = false;
        private bool m_bContainsNonSupportedFS = false;
        /// <summary>
        /// Filled by WizPageConfigOptions_Load from the parent wizard's CreateNew flag; it keeps
        /// its previous value when the parent is not a WizardAddProtection.
        /// </summary>
        private bool m_bNewJob;
        /// <summary>
        /// Comes from licensing in the constructor. It sets the default combo selection and whether
        /// the compression controls are enabled on non-dedupe locations.
        /// </summary>
        private bool m_bCompressionAllowed = true;
        private bool m_bDataDedupeAllowed;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblCompression;
        private System.Windows.Forms.CheckBox ckbxVerify;
        private System.Windows.Forms.CheckBox ckbxLimitSets;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.NumericUpDown nudMaxSets;
        private System.Windows.Forms.Label lblDesc;
        private UI.Controls.PelvetroButton btnAdvanced;
        protected System.Windows.Forms.TextBox tbName;
        protected System.Windows.Forms.ComboBox cbxCompression;
        protected System.Windows.Forms.TextBox tbDesc;
        private System.Windows.Forms.ToolTip m_toolTipTOC;
        private System.Windows.Forms.CheckBox ckbxDeDupeImage;
        private UI.Controls.PelvetroButton m_btnCmdFiles;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.LinkLabel m_llRecoveryNote;


        /// <summary>
        /// Default constructor
        /// </summary>
        public WizPageConfigOptions(
            IImgJobContainer imgJobContainer,
            VProConnection conn, 
            VProObj.ImageJob imgJob)
        {
            // InitializeComponent must run before anything below, because it creates every control
            // that the following lines assign text to.
            InitializeComponent();
            this.imgJob = imgJob;
            this.m_Connection = conn;
            if (this.m_Connection != null)
            {
                this.protector = this.m_Connection.Protector;
            }
            this.imgJobContainer = imgJobContainer;
            // The license is read once here, so compression and dedupe permissions stay fixed for
            // the life of the page.
            LicensingAbilities licenseAbilities = new LicensingAbilities(conn);
            m_bCompressionAllowed = licenseAbilities.IsImageCompressionEnabled;
            m_bDataDedupeAllowed = licenseAbilities.IsDataDedupeEnabled;

            // Initialize all labels
            HeaderTitle = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE");
            HeaderDescription = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SUBTITLE");
            this.lblName.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME");
            this.lblCompression.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_COMPRESSION");
            this.ckbxVerify.Text = Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_VERIFYIMAGE");
            this.ckbxLimitSets.Text = Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA");
            this.lblMaximum.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_MAXQUOTA");
            this.lblDesc.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_DESCRIPTION");
            btnAdvanced.Text = Resources.StringTable.GetString("BUTTON_ADVANCED_OPTIONS");
            m_btnCmdFiles.Text = Resources.StringTable.GetString("BUTTON_COMMAND_FILES");

            VProUtils.FillLinkLabel(
                this.m_llRecoveryNote,
                Resources.StringTable.GetString("LABEL_RECOVERY_NOTE"), 
                Resources.StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK"));

            // Disable compression fields if not enabled
            lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;

            // Initialize the compression drop-down box
            cbxCompression.Items.AddRange(
                new object[] {
                    new CompressionOption(
                            Resources.StringTable.GetString("IMAGE_COMPRESSION_NONE"),
                            VProObj.eIMAGE_COMPRESSION.COMPRESSION_NONE),
                    new CompressionOption(
                            Resources.StringTable.GetString("IMAGE_COMPRESSION_LOW") + " "
                                    + Resources.StringTable.GetString("STR_RECOMMENDED"),
                            VProObj.eIMAGE_COMPRESSION.COMPRESSION_LOW),
                    new CompressionOption(
                            Resources.StringTable.GetString("IMAGE_COMPRESSION_MEDIUM"),
                            VProObj.eIMAGE_COMPRESSION.COMPRESSION_STANDARD),
                    new CompressionOption(
                            Resources.StringTable.GetString("IMAGE_COMPRESSION_HIGH"),
                            VProObj.eIMAGE_COMPRESSION.COMPRESSION_HIGH) } );

            // Index 1 is Low (recommended) when compression is licensed; otherwise index 0, None.
            // Activate may later move the selection to match the job.
            cbxCompression.SelectedIndex = 
                (m_bCompressionAllowed ? 1 : 0);
            
            // Pack the fields together to accomodate for Japanese text.
            ControlAligner labelAligner = new ControlAligner();
            labelAligner.AddControls(lblName, tbName);
            labelAligner.AddControls(lblCompression, this.cbxCompression);
            labelAligner.LayoutColumn2();
            
            ControlAligner maxLabelAligner = new ControlAligner();
            maxLabelAligner.AddControls(lblMaximum, nudMaxSets);
            maxLabelAligner.LayoutColumn2(false);
        }

        public override void LocalizeText()
        {

        }

        /// <summary>
        /// called when this page is about to be shown.
        /// Note, this is also called on a back action!
        /// </summary>
        public override void Activate()
        {
            try
            {

                // Reference comparison. When the container now holds a different job object, the
                // page adopts it and reruns the load handler so m_bNewJob matches the current
                // wizard state.
                if (imgJobContainer.GetCurrentJob() != imgJob)
                {
                    imgJob = imgJobContainer.GetCurrentJob();
                    WizPageConfigOptions_Load(null, null);
                }

                // If Abilities is not an AgentAbilities, the cast yields null and the resulting
                // exception is reported by the catch at the end of this method.
                bool bImagePhaseCommandFilesSupported = (this.m_Connection.Protector.Abilities as VProObj.AgentAbilities).ImagePhaseCommandFiles;
                this.m_btnCmdFiles.Visible = bImagePhaseCommandFilesSupported;

                // Full image jobs get a differently worded quota check box text; every other image
                // type uses the standard text.
                if (imgJob.Type == VProObj.eIMAGE_TYPE.IMAGE_FULL)
                {
                    ckbxLimitSets.Text =
                        Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA_FULL");
                }
                else
                {
                    ckbxLimitSets.Text =
                        Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_QUOTA");
                }

                VProObj.IImageLocation imageLocation = ProtectorUtils.GetBackupLocationObject(imgJob);
                // Quota controls are disabled for run-once jobs and for locations without count
                // quotas; ckbxLimitSets_CheckedChanged later enables the spinner and its label only
                // while the check box itself is enabled and checked.
                bool showQuota = imageLocation.SupportsCountQuota && !imgJob.RunOnce;
                ckbxLimitSets.Enabled = showQuota;
                nudMaxSets.Enabled = showQuota;
                lblMaximum.Enabled = showQuota;

                // The name box is always re-enabled and refilled from the job, so any unsaved
                // edits are replaced on every activation.
                tbName.Text = imgJob.DisplayName;
                tbName.Enabled = true;


                // An empty display name is replaced by a default name that is unique for this
                // connection.
                if (tbName.Text.Length == 0)
                {
                    // Make up a name for it
                    tbName.Text =
                        ProtectorUtils.GetUniqueDefaultDisplayNameForJob(this.m_Connection, imgJob, null);
                }

                // A quota of 0 means no limit. For example, Quota 5 checks the box and shows "5",
                // while Quota 0 leaves it unchecked and shows the default number of sets.
                ckbxLimitSets.Checked = (imgJob.Quota != 0);
                nudMaxSets.Text = (imgJob.Quota != 0 ? imgJob.Quota : VProConsts.DEFAULT_NUMBER_OF_RECOVERY_POINT_SETS).ToString();
                ckbxVerify.Checked = imgJob.VerifyImage;
                tbDesc.Text = ProtectorUtils.FixLineFeeds(imgJob.Description);

                // Dedupe locations change the job itself before the user confirms anything:
                // compression is forced to None, and any explicit encryption is reset to None with
                // its password cleared. None and Inherit are left as they are.
                if(VProUtils.IsDedupeLocation(imageLocation))
                {
                    imgJob.Compression = VProObj.eIMAGE_COMPRESSION.COMPRESSION_NONE;
                    if (imgJob.Encryption != VProObj.eIMAGE_ENCRYPTION.ENCRYPTION_NONE &&
                        imgJob.Encryption != VProObj.eIMAGE_ENCRYPTION.ENCRYPTION_INHERIT)
                    {
                        imgJob.Encryption = VProObj.eIMAGE_ENCRYPTION.ENCRYPTION_NONE;
                        imgJob.Password = null;
                    }
                }               
                

                // The combo is only synced from the job while it is enabled. Otherwise it keeps
                // its earlier selection, and Next writes that selection back to the job.
                if (cbxCompression.Enabled)
                {
                    foreach (CompressionOption option in cbxCompression.Items)
                    {
                        // Optimal has no entry in the list, so it is mapped to Standard (shown as
                        // Medium) before matching. If no item matches, the current selection
                        // stays.
                        if (imgJob.Compression == VProObj.eIMAGE_COMPRESSION.COMPRESSION_OPTIMAL)
                        {
                            imgJob.Compression = VProObj.eIMAGE_COMPRESSION.COMPRESSION_STANDARD;
                        }
                        
                        if (imgJob.Compression == option.Compression)
                        {
                            cbxCompression.SelectedItem = option;
                            break;
                        }
                    }
                }
                // The enabled state is set after the sync above, so the next activation's sync
                // depends on the state chosen here.
                if (VProUtils.IsDedupeLocation(imageLocation))
                {
                    lblCompression.Enabled = cbxCompression.Enabled = false;
                }
                else
                {
                    lblCompression.Enabled = cbxCompression.Enabled = m_bCompressionAllowed;
                }


                // Called directly because setting Checked raises CheckedChanged only when the
                // value actually changes. This recomputes the spinner and its label from both the
                // Checked and Enabled state of the check box.
                ckbxLimitSets_CheckedChanged(null, null);
                tbName.Focus();

            }
            catch (Exception e)
            {
                // Any failure while loading is shown under ERR_IMAGEJOB_PROPERTIES. The page still
                // displays, with whatever controls were filled before the failure.
                Result result = new Result("ERR_IMAGEJOB_PROPERTIES");
                VProUtils.ShowErrorMessage(
                    Handle,
                    ParentForm.Text,
                    result,
                    e.Message,
                    VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// called when the OK/Finish button on this page is pressed.
        /// if this method returns false then the WizardContainer will
        /// not navigate to the next page.
        /// </summary>
        /// <returns></returns>
        public override bool Next()
        {
            // A hidden page skips validation and always lets the wizard move on.
            if (!ShowPage)
                return true;

            try
            {
                // A name made only of whitespace is rejected, but a valid name is stored
                // untrimmed.
                if (tbName.Text.Trim().Length == 0)
                {
                    tbName.Focus();
                    throw new Exception(Resources.StringTable.GetString("ERR_INVALID_NAME"));
                }
                // DisplayName is written before the quota is checked, so a quota error still
                // leaves the new name on the job.
                imgJob.DisplayName = tbName.Text;

                // Validate the quota
                try
                {
                    // An unchecked box stores 0, meaning no limit. A parse failure or a negative
                    // value is turned into ERR_INVALID_NUMBER, and that message is shown by the
                    // outer catch.
                    int quota = 
                        (ckbxLimitSets.Checked ? Convert.ToInt32(nudMaxSets.Text, 10) : 0);
                    if (quota < 0)
                        throw new Exception();
                    imgJob.Quota = quota;
                }
                catch
                {
                    nudMaxSets.Focus();
                    throw new Exception(Resources.StringTable.GetString("ERR_INVALID_NUMBER"));
                }

                imgJob.VerifyImage = ckbxVerify.Checked;
                // The cast relies on an item always being selected; the constructor ensures this
                // by setting SelectedIndex.
                imgJob.Compression = ((CompressionOption)cbxCompression.SelectedItem).Compression;
                imgJob.Description = tbDesc.Text;

            }
            catch (Exception e)
            {
                // Returning false keeps the wizard on this page. Fields written before the failure
                // stay on the job.
                Result result = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(
                    Handle,
                    ParentForm.Text,
                    result,
                    e.Message,
                    VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves what it can and always returns true, so backing out is never blocked. An empty
        /// name is skipped, and an invalid quota leaves the job's previous quota in place.
        /// </summary>
        public override bool Back()
        {
            try
            {
                if (tbName.Text != null && tbName.Text.Length != 0)
                {
                    imgJob.DisplayName = tbName.Text;
                }
                try
                {
                    int quota = 
                        (ckbxLimitSets.Checked ? Convert.ToInt32(nudMaxSets.Text, 10) : 0);
                    if (quota < 0)
                        throw new Exception();
                    imgJob.Quota = quota;
                }
                catch
                {
                    // this OK, since we're going backwards.  save what we can
                }

                imgJob.VerifyImage = ckbxVerify.Checked;
                imgJob.Compression = ((CompressionOption)cbxCompression.SelectedItem).Compression;
                imgJob.Description = tbDesc.Text;

            }
            catch
            {
                // ok, since we're going backwards
            }
            return true;
        }

        /// <summary>
        /// Builds a default job name from the volume IDs. IDs the connection cannot resolve are
        /// skipped, so two resolved volumes A and B give "A, B" inside the formatted message, and
        /// no resolved volumes give an empty list.
        /// </summary>
        public static string GetJobName(object[] imageJobVolIDs, VProConnection connection)
        {
            // Compose a default name from the volumes specified.
            System.Text.StringBuilder volumes = new System.Text.StringBuilder();
            foreach (string volID in imageJobVolIDs)
            {
                VProObj.Volume volume = connection.GetVolume(volID);
                if (volume != null)
                {
                    if (volumes.Length != 0)
                    {
                        volumes.Append(", ");
                    }
                    volumes.Append(VProUtils.GetVolumeDisplayText(volume));
                }
            }

            return Resources.StringTable.Format("MSG_DEFAULT_IMAGE_JOB_NAME", volumes.ToString());
        }

        /// <summary>
        /// Runs on the Load event and again from Activate whenever the job changes.
        /// </summary>
        private void WizPageConfigOptions_Load(object sender, EventArgs e)
        {
            WizardAddProtection wiz = WizParent as WizardAddProtection;
            if (wiz != null)
            {
                m_bNewJob = wiz.CreateNew;
            }
        }

        private void WizPageConfigOptions_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// The spinner and its label are enabled only while the check box is both checked and
        /// enabled. When Activate has disabled the quota option, they stay off even if the box is
        /// checked.
        /// </summary>
        private void ckbxLimitSets_CheckedChanged(object sender, EventArgs e)
        {
            nudMaxSets.Enabled = lblMaximum.Enabled = ckbxLimitSets.Checked && ckbxLimitSets.Enabled;
        }

        /// <summary>
        /// Digits are accepted while the text has at most three characters, so "999" can still
        /// become "9999", and only then are further digits blocked. Control keys such as Backspace
        /// always pass, and every other character is blocked.
        /// </summary>
        private void nudMaxSets_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                if (this.nudMaxSets.Text.Length > 3)
                {
                    e.Handled = true;
                }
            }
            else if (!Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Modal dialog that works directly on the shared job object, so its changes are already on
        /// the job when it closes.
        /// </summary>
        private void Advanced_Click(object sender, System.EventArgs e)
        {
            DlgAdvOptions dlg = new DlgAdvOptions(imgJob, false, m_Connection);
            dlg.ShowDialog();
        }


        /// <summary>
        /// Modal dialog that receives the same connection and job object as this page.
        /// </summary>
        private void CmdFiles_Click(object sender, System.EventArgs e)
        {
            DlgCmdFiles dlgCmdFiles = new DlgCmdFiles(m_Connection, imgJob);
            dlgCmdFiles.ShowDialog();
        }

        private void OnRecoveryNoteLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HelpProvider.DisplayHelp("space_recovery_point_set.htm");
        }

        /// <summary>
        /// A missing TOC license clears the flag and returns at once. The file system name lists
        /// are appended to on every call.
        /// </summary>
        private void CheckGenerateTOCState()
        {
            //check license
            LicensingAbilities licenseAbilities = new LicensingAbilities(this.m_Connection);
            if (!licenseAbilities.IsTOCEnabled)
            {
                m_bEnableTOCOption = false;
                return;
            }
            tocSupportedFileSystem.Add("NTFS");
            tocNotSupportedFileSystem.Add("FAT");
            tocNotSupportedFileSystem.Add("FAT16");
            tocNotSupportedFileSystem.Add("FAT32");
            //list to hold all the selected volumes
            selectedFileSystem.Clear();
            m_bContainsSupportedFS = false;
            m_bContainsNonSupportedFS = false;

            try
            {
                // Volumes are looked up by ID, and only mounted ones add their file system. Any
                // exception is swallowed, which can leave the flags partly updated.
                foreach (string vol in ((object[])this.imgJob.Volumes))
                {
                    VProObj.IVolume v = (m_Connection.GetVolume(vol));                    
                    if (v != null && v.Mounted)
                    {
                        if (!selectedFileSystem.Contains(v.FileSystem))
                        {
                            selectedFileSystem.Add(v.FileSystem);
                        }
                    }
                }
                    


                //check volume list if it has valid file system for toc generation
                foreach (string strFS in selectedFileSystem)
                {
                    if (tocSupportedFileSystem.Contains(strFS))
                    {
                        m_bEnableTOCOption = true;
                        m_bContainsSupportedFS = true;
                    }
                    if (tocNotSupportedFileSystem.Contains(strFS))
                    {
                        m_bEnableTOCOption = false;
                        m_bContainsNonSupportedFS = true;
                    }
                }

            }
            catch
            {
                //Do Nothing
            }

        }

        /// <summary>
        /// While the limit is checked, text that does not parse counts as 0, and any value outside
        /// 1 to 999 raises an alert. The clamp below runs whether or not the box is checked.
        /// </summary>
        private void nudMaxSets_ValueChanged(object sender, EventArgs e)
        {
            //Check with the Limit value to be entered
            if (ckbxLimitSets.Checked)
            {
                int iMaxSetNumber = 0;
                try
                {
                    iMaxSetNumber = int.Parse(nudMaxSets.Text);
                }
                catch
                {
                    //Digit is bigger than int
                }

                if (iMaxSetNumber < 1 || iMaxSetNumber > 999)
                {
                    UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 999),
                        this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    nudMaxSets.Focus();
                }
            }

            // Setting Value here raises ValueChanged again, but the second pass sees 1 or 999 and
            // changes nothing.
            if (this.nudMaxSets.Value <= 0)
            {
                this.nudMaxSets.Text = "1";
                this.nudMaxSets.Value = 1;
            }

            if (this.nudMaxSets.Value > 999)
            {
                this.nudMaxSets.Text = "999";
                this.nudMaxSets.Value = 999;
            }
        }

        /// <summary>
        /// On leaving the spinner with the limit checked, text that is empty or longer than three
        /// characters raises the range alert. Empty text or a value of 0 or less is reset to 1, and
        /// a value above 999 is reset to 999.
        /// </summary>
        private void nudMaxSets_Leave(object sender, EventArgs e)
        {
            if (ckbxLimitSets.Checked)
            {
                int iTextLength = nudMaxSets.Text.Length;

                if(iTextLength < 1 || iTextLength > 3)
                {
                    UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 999),
                        this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    nudMaxSets.Focus();

                    
                    if (this.nudMaxSets.Value <= 0 || iTextLength == 0)
                    {
                        this.nudMaxSets.Text = "1";
                        this.nudMaxSets.Value = 1;
                    }

                    if (this.nudMaxSets.Value > 999)
                    {
                        this.nudMaxSets.Text = "999";
                        this.nudMaxSets.Value = 999;
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip and is disposed here; the controls are released by
            // the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls and wires the handlers. The spinner starts disabled with value 1
        /// and a maximum of 999, and the name and description boxes are limited to 150 and 2048
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageConfigOptions));
            this.lblName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblCompression = new System.Windows.Forms.Label();
            this.cbxCompression = new System.Windows.Forms.ComboBox();
            this.ckbxVerify = new System.Windows.Forms.CheckBox();
            this.ckbxLimitSets = new System.Windows.Forms.CheckBox();
            this.lblMaximum = new System.Windows.Forms.Label();
            this.nudMaxSets = new System.Windows.Forms.NumericUpDown();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnAdvanced = new UI.Controls.PelvetroButton();
            this.tbDesc = new System.Windows.Forms.TextBox();
            this.m_toolTipTOC = new System.Windows.Forms.ToolTip(this.components);
            this.ckbxDeDupeImage = new System.Windows.Forms.CheckBox();
            this.m_btnCmdFiles = new UI.Controls.PelvetroButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_llRecoveryNote = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(43, 20);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(42, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "*Name:";
            // 
            // tbName
            // 
            this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbName.Location = new System.Drawing.Point(189, 17);
            this.tbName.MaxLength = 150;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(255, 20);
            this.tbName.TabIndex = 1;
            // 
            // lblCompression
            // 
            this.lblCompression.AutoSize = true;
            this.lblCompression.Location = new System.Drawing.Point(43, 50);
            this.lblCompression.Name = "lblCompression";
            this.lblCompression.Size = new System.Drawing.Size(74, 13);
            this.lblCompression.TabIndex = 2;
            this.lblCompression.Text = "*Compression:";
            // 
            // cbxCompression
            // 
            this.cbxCompression.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCompression.FormattingEnabled = true;
            this.cbxCompression.Location = new System.Drawing.Point(189, 46);
            this.cbxCompression.Name = "cbxCompression";
            this.cbxCompression.Size = new System.Drawing.Size(255, 21);
            this.cbxCompression.TabIndex = 3;
            // 
            // ckbxVerify
            // 
            this.ckbxVerify.AutoSize = true;
            this.ckbxVerify.Location = new System.Drawing.Point(44, 76);
            this.ckbxVerify.Name = "ckbxVerify";
            this.ckbxVerify.Size = new System.Drawing.Size(191, 17);
            this.ckbxVerify.TabIndex = 4;
            this.ckbxVerify.Text = "*Verify recovery point after creation";
            // 
            // ckbxLimitSets
            // 
            this.ckbxLimitSets.Location = new System.Drawing.Point(44, 94);
            this.ckbxLimitSets.MaximumSize = new System.Drawing.Size(0, 40);
            this.ckbxLimitSets.Name = "ckbxLimitSets";
            this.ckbxLimitSets.Size = new System.Drawing.Size(400, 38);
            this.ckbxLimitSets.TabIndex = 5;
            this.ckbxLimitSets.Text = "*Limit the number of recovery point sets saved for each drive";
            this.ckbxLimitSets.CheckedChanged += new System.EventHandler(this.ckbxLimitSets_CheckedChanged);
            // 
            // lblMaximum
            // 
            this.lblMaximum.AutoSize = true;
            this.lblMaximum.Location = new System.Drawing.Point(67, 128);
            this.lblMaximum.Name = "lblMaximum";
            this.lblMaximum.Size = new System.Drawing.Size(58, 13);
            this.lblMaximum.TabIndex = 6;
            this.lblMaximum.Text = "*Maximum:";
            // 
            // nudMaxSets
            // 
            this.nudMaxSets.Enabled = false;
            this.nudMaxSets.Location = new System.Drawing.Point(197, 124);
            this.nudMaxSets.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nudMaxSets.Name = "nudMaxSets";
            this.nudMaxSets.Size = new System.Drawing.Size(43, 20);
            this.nudMaxSets.TabIndex = 7;
            this.nudMaxSets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxSets.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxSets.ValueChanged += new System.EventHandler(this.nudMaxSets_ValueChanged);
            this.nudMaxSets.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nudMaxSets_KeyPress);
            this.nudMaxSets.Leave += new System.EventHandler(this.nudMaxSets_Leave);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(43, 255);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(224, 13);
            this.lblDesc.TabIndex = 12;
            this.lblDesc.Text = "*Description (included in each recovery point):";
            // 
            // btnAdvanced
            // 
            this.btnAdvanced.Location = new System.Drawing.Point(44, 225);
            this.btnAdvanced.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Size = new System.Drawing.Size(110, 23);
            this.btnAdvanced.TabIndex = 10;
            this.btnAdvanced.Text = "*Advanced";
            this.btnAdvanced.UseVisualStyleBackColor = false;
            this.btnAdvanced.Click += new System.EventHandler(this.Advanced_Click);
            // 
            // tbDesc
            // 
            this.tbDesc.AcceptsReturn = true;
            this.tbDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDesc.Location = new System.Drawing.Point(44, 271);
            this.tbDesc.MaxLength = 2048;
            this.tbDesc.Multiline = true;
            this.tbDesc.Name = "tbDesc";
            this.tbDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbDesc.Size = new System.Drawing.Size(400, 99);
            this.tbDesc.TabIndex = 13;
            // 
            // ckbxDeDupeImage
            // 
            this.ckbxDeDupeImage.Location = new System.Drawing.Point(0, 0);
            this.ckbxDeDupeImage.Name = "ckbxDeDupeImage";
            this.ckbxDeDupeImage.Size = new System.Drawing.Size(104, 24);
            this.ckbxDeDupeImage.TabIndex = 0;
            // 
            // m_btnCmdFiles
            // 
            this.m_btnCmdFiles.AutoSize = true;
            this.m_btnCmdFiles.Location = new System.Drawing.Point(160, 225);
            this.m_btnCmdFiles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCmdFiles.MinimumSize = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.Name = "m_btnCmdFiles";
            this.m_btnCmdFiles.Size = new System.Drawing.Size(110, 23);
            this.m_btnCmdFiles.TabIndex = 11;
            this.m_btnCmdFiles.Text = "*Command files";
            this.m_btnCmdFiles.UseVisualStyleBackColor = false;
            this.m_btnCmdFiles.Click += new System.EventHandler(this.CmdFiles_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(44, 151);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 39);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // m_llRecoveryNote
            // 
            this.m_llRecoveryNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llRecoveryNote.Location = new System.Drawing.Point(82, 151);
            this.m_llRecoveryNote.Name = "m_llRecoveryNote";
            this.m_llRecoveryNote.Size = new System.Drawing.Size(362, 68);
            this.m_llRecoveryNote.TabIndex = 20;
            this.m_llRecoveryNote.TabStop = true;
            this.m_llRecoveryNote.Text = resources.GetString("m_llRecoveryNote.Text");
            this.m_llRecoveryNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecoveryNoteLinkClicked);
            // 
            // WizPageConfigOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_llRecoveryNote);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_btnCmdFiles);
            this.Controls.Add(this.tbDesc);
            this.Controls.Add(this.btnAdvanced);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.nudMaxSets);
            this.Controls.Add(this.lblMaximum);
            this.Controls.Add(this.ckbxLimitSets);
            this.Controls.Add(this.ckbxVerify);
            this.Controls.Add(this.cbxCompression);
            this.Controls.Add(this.lblCompression);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.lblName);
            this.HeaderDescription = "*You can specify the recovery point options below.";
            this.HeaderTitle = "*Options";
            this.Name = "WizPageConfigOptions";
            this.Size = new System.Drawing.Size(470, 393);
            this.Load += new System.EventHandler(this.WizPageConfigOptions_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.WizPageConfigOptions_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


    } // WizPageConfigOptions


    /// <summary>
    /// Compression Option 
    /// </summary>
    class CompressionOption
    {
        /// <summary>
        /// A compression combo item. The ComboBox shows ToString as its text, and Activate and Next
        /// use the Compression property to map between the job and the selected item.
        /// </summary>
        private VProObj.eIMAGE_COMPRESSION m_eCompression;
        private string m_sName;
        public CompressionOption(string name, VProObj.eIMAGE_COMPRESSION compression)
        {
            m_sName = name;
            m_eCompression = compression;
        }

        public VProObj.eIMAGE_COMPRESSION Compression
        {
            get { return m_eCompression; }
        }

        public override string ToString()
        {
            return m_sName;
        }
    }
}
