using System;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using UI.Forms;
using UI.Controls;

using VProObj;
using VProAuto;

namespace VPro.GaldaLia
{
    public partial class DlgAdvOptions : BaseDialog
    {
        /// <summary>
        /// Holds the value of the backup job
        /// </summary>
        private ImageJob imgJob;
        private bool forceSpan;
        private bool m_isCopyOperation = false;

        /// <summary>
        /// Holds the value of the VProConnection
        /// </summary>
        protected VProConnection m_Connection;

        public const string ARCHIVE_ID = "archive";

        /// <summary>
        /// Constructor for the DlgAdvOptions form
        /// </summary>
        /// <param name="imgJob">ImageJob object for the backup job</param>
        public DlgAdvOptions(ImageJob imgJob)
        {
            InitializeComponent();
            LoadStrings();
            this.imgJob = imgJob;
        }

        /// <summary>
        /// Used for copy operations, where SetupControls hides the Smart Sector, bad-sector and VSS
        /// options. The other constructor leaves m_Connection null, so the OneDrive check on load
        /// is skipped.
        /// </summary>
        public DlgAdvOptions(ImageJob imgJob, bool isCopyOperation, VProConnection vProConn)
        {
            InitializeComponent();
            LoadStrings();
            m_Connection = vProConn;
            this.imgJob = imgJob;
            this.m_isCopyOperation = isCopyOperation;
            this.SetupControls();
        }

        public override void LocalizeText()
        {
            //This method is not required as the entire resource is not localized.
        }
        /// <summary>
        /// Loads string from Resource file
        /// </summary>
        private void LoadStrings()
        {
            //Load the Localized Strings
            this.Text = Resources.StringTable.GetString("TITLE_WINDOW_ADVANCED_OPTIONS");
            btnOk.Text = Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            ckbxDivideImage.Text = Resources.StringTable.GetString("CB_CREATEIMAGE_OPTIONS_SPANIMAGE");
            lblFileSize.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_SPANIMAGESIZE");
            ckbxIgnoreBadSectors.Text = Resources.StringTable.GetString("CB_ADVANCEDOPTIONS_BADSECTORS");
            ckbxDisableSSCopy.Text = Resources.StringTable.GetString("CB_OPTIONS_SMARTSECTOR");
            ckbxVssBackup.Text = Resources.StringTable.GetString("CB_OPTIONS_PERFORM_FULL_VSS_BACKUP");
            m_llTellMeMore.Text = Resources.StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");

            //Align controls
            ControlAligner c = new ControlAligner();
            c.AddControls(this.lblFileSize, this.cbxFileSize);
            c.LayoutColumn2(false);
        }
        private void SetupControls()
        {
            if(m_isCopyOperation)
            {
                this.ckbxDisableSSCopy.Visible = false;
                this.ckbxIgnoreBadSectors.Visible = false;
                this.ckbxVssBackup.Visible = false;

                // Collapse the gap left by the three hidden check boxes: the link moves up to
                // where the bad-sectors box sat and the dialog shrinks by the same amount, so no
                // blank band remains. Must run after InitializeComponent has placed the controls.
                int ytakeoff = this.m_llTellMeMore.Top - this.ckbxIgnoreBadSectors.Top;
                this.m_llTellMeMore.Top -= ytakeoff;
                this.Height = this.Height - ytakeoff;
            }
        }
        /// <summary>
        /// Performs some UI Initialization
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dlgAdvOptions_Load(object sender, EventArgs e)
        {
            try
            {
                if (imgJob != null)
                {
                    IImageLocation imgloc = ProtectorUtils.GetBackupLocationObject(imgJob);
                    //Load the options
                    ckbxDisableSSCopy.Checked = !imgJob.SmartSector;
                    ckbxIgnoreBadSectors.Checked = imgJob.SkipBadSectors;
                    IImageJob5 imgJobV5 = imgJob as IImageJob5;
                    // Only a full VSS backup ticks the box; every other VSS type shows unchecked,
                    // and OK keeps it unless the box is then ticked.
                    ckbxVssBackup.Checked = (imgJobV5.VssBackupType == eVSSBACKUP_TYPE.VSSBACKUP_TYPE_FULL);
                    bool isFolderUNC = true;
                    /*Fixed an issue that
                     destination folder might not be the
                     volume if volumes field is not set. 
                     We won't know if the backup job is 
                     an offline or not until connecting to 
                     the agent. So keeping an extra check in place.
                     
                     It makes more sense if no volume
                     is selected but the backup destinatin is offline to to treat
                     this as the volume here is backupImage
                     */
                    object[] volumes = (object[])imgJob.Volumes;
                    // With volumes set, spanning is allowed unless the destination is optical.
                    // With no volumes, only the archive job changes the default, taking its
                    // Enabled flag; every other job keeps spanning enabled.
                    if (volumes != null && volumes.Length > 0)
                        isFolderUNC = !(imgloc is OpticalLocation);
                    else if (imgJob.ID.Equals(DlgAdvOptions.ARCHIVE_ID))
                    {
                        isFolderUNC = imgJob.Enabled;
                        //Archive point does not recognize the error sknipping option
                        //so hide.
                        this.ckbxDisableSSCopy.Visible = false;
                        this.ckbxIgnoreBadSectors.Visible = false;
                        this.ckbxVssBackup.Visible = false;
                        // Archive jobs measure the gap from the Smart Sector box, the topmost of
                        // the hidden three, so the link lands in its slot. In a copy operation
                        // SetupControls may already have moved the link, and this shrinks the
                        // dialog a second time.
                        int ytakeoff = this.m_llTellMeMore.Top - this.ckbxDisableSSCopy.Top;
                        this.m_llTellMeMore.Top -= ytakeoff;
                        this.Height = this.Height - ytakeoff;                        
                    }
                    this.lblFileSize.Enabled = cbxFileSize.Enabled = this.ckbxDivideImage.Enabled = isFolderUNC;
                    if (isFolderUNC)
                    {
                        object[] offsiteLocs = imgJobV5.OffsiteCopyLocations as object[];
                        // A job that already spans and has offsite copy locations is remembered,
                        // so that turning spanning off at OK first asks the user to confirm.
                        forceSpan = (imgJob.SpanSizeMB > 0 && offsiteLocs != null && offsiteLocs.Length > 0);
                        ckbxDivideImage.Checked = (imgJob.SpanSizeMB != 0);
                        if (imgJob.SpanSizeMB != 0)
                            this.cbxFileSize.Text = imgJob.SpanSizeMB.ToString();
                        else
                        {
                            // No span size stored: preselect the third preset (640) so the size
                            // box is not empty if the user turns spanning on.
                            this.cbxFileSize.SelectedIndex = 2;
                            FolderLocation loc = imgloc as FolderLocation;

                            if(null != loc && null != m_Connection)
                            {

                                String backupPath = loc.Path.ToString();
                                try
                                {
                                    // OneDrive destinations force spanning on with the 9180 preset
                                    // and lock the check box so it cannot be cleared.
                                    if (((IProtectorAuto15)m_Connection.Protector).IsOneDriveDestination(backupPath))
                                    {
                                        ckbxDivideImage.Checked = true;
                                        ckbxDivideImage.Enabled = false;
                                        cbxFileSize.SelectedIndex = 10;
                                    }                                    
                                }
                                catch(NotImplementedException )
                                { 
                                    //ignore. this can happen if connected
                                    //to an older backup product
                                }
                            }
                        }
                    }
                }
                // Sync the size controls with the check box once all values are loaded; this also
                // re-enables them when isFolderUNC disabled them but the box is checked.
                ckbxDivideImage_CheckedChanged(null,null);
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_IMAGEJOB_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(this.Handle, Text,
                    res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }
        private void ckbxDivideImage_CheckedChanged(object sender, EventArgs e)
        {
            this.lblFileSize.Enabled = this.cbxFileSize.Enabled = this.ckbxDivideImage.Checked;
        }

        /// <summary>
        /// Lets digits and control keys (Backspace, for example) through; all other keys are
        /// swallowed.
        /// </summary>
        private void cbxFileSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only numbers are valid inputs for this field
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event handler for the OK button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Result res = new Result("ERR_UPDATING_SETTINGS", new object[0]);
            // An unchecked box gives 0 (no spanning). The job's SpanSizeMB is set only once every
            // check has passed, so a failed check or Cancel leaves it as it was.
            int spanSizeMB = 0;
            IImageJob5 imgj = imgJob as IImageJob5;
            if (this.ckbxDivideImage.Checked)
            {
                bool validNumber = false;
                // The pattern limits input to 3 to 6 digits, so ToInt32 cannot overflow; the range
                // check then rejects 3-digit values below 100, e.g. "099". The key filter alone
                // does not stop pasted text.
                if(Regex.IsMatch(cbxFileSize.Text, @"^[0-9]{3,6}$"))
                {
                    int filesize = Convert.ToInt32(cbxFileSize.Text, 10);
                    if(filesize >= 100 && filesize <= 999999)
                    {
                        spanSizeMB = filesize;
                        validNumber = true;
                    }
                }
                if(!validNumber)
                {
                    cbxFileSize.Focus();
                    AlertDialog.ShowError(this.Text, Resources.StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 100, 999999), this);
                    // None stops the OK button's DialogResult from closing the form so the user
                    // can correct the value.
                    DialogResult = DialogResult.None;                    
                    return;
                }
            }
            else if(forceSpan)
            {
                DialogResult choice = AlertDialog.Show(Resources.StringTable.GetString("WARN_OFFSITE_MAY_NEED_SPANNING"),
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Yes means the user wants to turn spanning back on, so the dialog stays open; No
                // continues with spanning off.
                if (choice == DialogResult.Yes)
                {
                    ckbxDivideImage.Focus();
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            imgJob.SpanSizeMB = spanSizeMB;
            // The check box shows the inverse of SmartSector, matching the load path.
            imgJob.SmartSector = !ckbxDisableSSCopy.Checked;
            imgJob.SkipBadSectors = ckbxIgnoreBadSectors.Checked;

            if (ckbxVssBackup.Checked)
                imgj.VssBackupType = eVSSBACKUP_TYPE.VSSBACKUP_TYPE_FULL;
            else if (imgj.VssBackupType == eVSSBACKUP_TYPE.VSSBACKUP_TYPE_FULL)
                imgj.VssBackupType = eVSSBACKUP_TYPE.VSSBACKUP_TYPE_OFF;
        }

        private void TellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The archive job keys both the link and the F1 help topic, so these two places must
            // use the same test.
            if (imgJob.ID.Equals(DlgAdvOptions.ARCHIVE_ID))
            {
                HelpProvider.DisplayHelp("CopyRecoveryPoint.htm");
            }
            else
            {
                HelpProvider.DisplayHelp("BackupAdvancedOptions.htm");
            }
        }

        public override string ContextHelpTopicID
        {
            get
            {
                if (imgJob.ID.Equals(DlgAdvOptions.ARCHIVE_ID))
                {
                    return "CopyRecoveryPoint.htm";
                }

                return ("BackupAdvancedOptions.htm");
            }
        }
    }
}
