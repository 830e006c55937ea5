/*
 * A Windows Forms dialog that edits how one backup location manages its storage: a disk-space
 * threshold, what happens when the threshold is exceeded, and an optional limit on file versions.
 * The constructor builds the controls, loads localized text and then calls ReadSettings, which
 * fills the controls from the BackupLocationItem and the volume's total size, storing that total
 * and the current version count in fields that later handlers compare against. The threshold spin
 * box (in GB) and the percent trackbar keep each other in step through their event handlers. On OK
 * the inputs are checked, extra file versions may be removed at once, and the settings are written
 * to each image job of the location through the protector.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace VPro.GaldaLia
{
    public class DlgLocationManagementOptions : UI.Forms.BaseDialog
    {
        #region Variables

        /// <summary>
        /// Set by the constructor; passed to the disk-space, version-count, access and lock checks,
        /// and refreshed after each job is saved.
        /// </summary>
        protected VProConnection        m_Connection;
        private VProAuto.IProtectorAuto m_Protector;

        /// <summary>
        /// The location being edited. It is dereferenced without a null check, so the constructor
        /// needs a non-null item.
        /// </summary>
        private BackupLocationItem      m_blItem;
        /// <summary>
        /// Total bytes of the location's volume, from ReadSettings. It stays 0 when the location
        /// has no drive string, and m_udQuotaAmount_ValueChanged skips the percent update in that
        /// case.
        /// </summary>
        private UInt64                  m_lVolumeTotalSpace;
        /// <summary>
        /// File-version count read at load time, with 0 meaning no limit. The OK handler compares
        /// the new limit against it to decide whether versions must be removed now.
        /// </summary>
        private int                     m_iNumVersions;

        private System.ComponentModel.IContainer components;
        private CheckBox m_chbDelayChanges;
        private Label m_lSizeOfBackupsFF;
        private NumericUpDown m_numVersions;
        private CheckBox m_chbLimitVersions;
        private Label m_lAutomaticDescription;
        private RadioButton m_rbAlert;
        private RadioButton m_rbAutomatic;
        private CheckBox m_cbMonitorDiskSpace;
        private Label m_lSizeOfBackups;
        private Label m_lManagedLocation;
        private Label m_lGB;
        private NumericUpDown m_udQuotaAmount;
        private TrackBar m_tbQuotaPercent;
        private Label m_lAmountBeforeTrigger;
        private UI.Controls.SymButton m_OKButton;
        private UI.Controls.SymButton m_MyCancelButton;

        #endregion

        #region Constructors

        public DlgLocationManagementOptions( VProConnection vProConn, BackupLocationItem blItem )
        {
            // Must run first: LoadStrings and ReadSettings write to controls that only exist after
            // this call.
            InitializeComponent();

            LoadStrings();
            
            m_Connection = vProConn;
            if( vProConn != null ) {
                m_Protector = vProConn.Protector;
            }
            m_blItem = blItem;

            // Runs after m_Connection and m_blItem are set, because it reads both.
            ReadSettings();

            //Setup label with storage location
            if (m_blItem.Volume != null && m_blItem.Volume.DisplayName != null)
            {
                // The volume's display text is used when both the volume and its display name are
                // known. Otherwise the raw drive string fills the same format.
                m_lManagedLocation.Text = Resources.StringTable.Format("UIM_LABEL_STORAGE_LOCATION_AT", VProUtils.GetVolumeDisplayText(m_blItem.Volume));
            }
            else
            {
                m_lManagedLocation.Text = Resources.StringTable.Format("UIM_LABEL_STORAGE_LOCATION_AT", m_blItem.sDrive);
            }

            //Setup label with known current image size
            m_lSizeOfBackups.Text = Resources.StringTable.Format("UIM_LABEL_CURRENT_SIZE_OF_BACKUPS", UIMainUtils.GetSizeString(m_blItem.uSizeOfImageBackups));
            m_lSizeOfBackupsFF.Text = Resources.StringTable.Format("UIM_LABEL_CURRENT_SIZE_OF_FF_BACKUPS", UIMainUtils.GetSizeString(m_blItem.uSizeOfFileFolderBackups));
        } // DlgLocationManagementOptions


        public override void LocalizeText()
        {
        } // LocalizeText

        #endregion

        #region Methods

        /// <summary>
        /// All assignments share one try block, so a lookup that throws stops the rest. The
        /// controls after that point keep the asterisked designer text.
        /// </summary>
        private  void LoadStrings()
        {
            try
            {
                Text                            = Resources.StringTable.GetString( "UIM_TITLE_LOCATION_MANAGEMENT_OPTIONS" );
                m_cbMonitorDiskSpace.Text       = Resources.StringTable.GetString( "UIM_CB_MONITOR_DISK_SPACE");
                m_lAmountBeforeTrigger.Text     = Resources.StringTable.GetString( "UIM_MSG_AMOUNT_BEFORE_TRIGGER");
                m_lGB.Text                      = Resources.StringTable.GetString( "UIM_MSG_GIGABYTES");
                m_rbAlert.Text                  = Resources.StringTable.GetString( "UIM_RB_ALERT_ME");
                m_rbAutomatic.Text              = Resources.StringTable.GetString( "UIM_RB_AUTO_MANAGE_POINTS");
                m_lAutomaticDescription.Text    = Resources.StringTable.GetString( "UIM_LABEL_AUTO_DESCRIPTION");
                m_chbLimitVersions.Text         = Resources.StringTable.GetString( "UIM_CB_LIMIT_FILE_VERSIONS");
                m_chbDelayChanges.Text          = Resources.StringTable.GetString( "UIM_DELAY_CHANGES" );
                m_OKButton.Text                 = Resources.StringTable.GetString( "BUTTON_OK");
                m_MyCancelButton.Text           = Resources.StringTable.GetString( "BUTTON_CANCEL" );
            }
            catch( Exception ) // ignore if load fails
            {} // LoadStrings
        }

        private void m_OKButton_Click(object sender, EventArgs e )
        {
            // GB from the spin box times MB_TO_GB gives MB. The cast to UInt64 drops any fraction,
            // so a tiny GB value can come out as 0 MB.
            UInt64 uiNewSizeLimit = (UInt64)(m_udQuotaAmount.Value * UIMainUtils.MB_TO_GB);
            // Stays 0 when the limit box is unchecked. It is then written as the quota of virtual
            // incremental jobs and compared with m_iNumVersions below.
            int    uiNewVersionQuota = 0;

            if( m_chbLimitVersions.Checked )
            {
                //Image only versions.
                uiNewVersionQuota = (int)m_numVersions.Value;
            }

            if (m_cbMonitorDiskSpace.Checked) 
            {
                // The zero check applies only while monitoring is on. Returning here leaves the
                // dialog open and nothing written.
                if (uiNewSizeLimit == 0)
                {
                    UI.Forms.AlertDialog.Show( this, // no errors but inform user
                        Resources.StringTable.GetString( "UIM_MSG_CANNOT_BE_ZERO" ),
                        Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Stop );
                    return;
                }

                // Automatic cleanup needs an explicit Yes. No returns before any job is touched.
                if (m_rbAutomatic.Checked && UI.Forms.AlertDialog.Show(this, 
                                                                       Resources.StringTable.GetString("UIM_MSG_AUTOMATIC_WARNING"),
                                                                       this.Text,
                                                                       MessageBoxButtons.YesNo,
                                                                       MessageBoxIcon.Question ) == DialogResult.No)
                {
                    return;
                }
            }

            // Versions are removed now only when the delay box is enabled and cleared. Otherwise
            // the change waits for the saved quota alone.
            if (m_chbDelayChanges.Enabled && m_chbDelayChanges.Checked == false)
            {
                bool bOkToProceed = true;

                // A new limit at or above the current count has nothing to trim, so it is skipped.
                // For example, a count of 6 with a new limit of 4 proceeds, and a new limit of 8
                // does not. A current count of 0 always proceeds.
                if (uiNewVersionQuota >= m_iNumVersions)
                {
                    bOkToProceed = false;

                    if (m_iNumVersions == 0)
                    {
                        bOkToProceed = true;

                        //Don't do anything. If the versioning quota is being set to infinity and the backup is mixed, let the activity task remove the file versions
                    }
                }
                
                if (m_chbLimitVersions.Checked == true && bOkToProceed == true)
                {
                    if(UI.Forms.AlertDialog.Show(this,
                                                 Resources.StringTable.GetString("UIM_MSG_CONFIRM_REMOVE_FILE_VERSIONS"),
                                                 Resources.StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_FILE_VERSIONS"),
                                                 MessageBoxButtons.YesNo,
                                                 MessageBoxIcon.Question ) == DialogResult.No)
                    {
                        return;
                    }

                    Cursor = Cursors.WaitCursor;

                    try
                    {           
                        // Extra versions are removed only for jobs of the
                        // incremental-forever-virtual type. Other jobs are fetched but left alone.
                        if (m_blItem.alImageJobs.Count > 0)
                        {
                            foreach (VProObj.ImageJob jobItem in m_blItem.alImageJobs)
                            {
                                VProObj.IImageJob job = (VProObj.IImageJob)m_Protector.get_ImageJob(jobItem.ID);
                                if (job.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_INCREMENTAL_FOREVER_VIRTUAL) 
                                {
                                    (m_Protector as VProAuto.IProtectorAuto4).RemoveExtraVersions(job, (uint)uiNewVersionQuota);
                                }                             
                            }
                        }

                        Cursor = Cursors.Default;
                    }
                    catch (Exception ex)
                    {
                        // A removal failure shows an error but does not return. The code falls
                        // through and still saves the quota settings below.
                        Cursor = Cursors.Default;
                        Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                        VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                    }
                }
            }

            // Second pass: every image job of the location gets the new settings and is submitted
            // again. With no jobs, the dialog just closes with OK.
            Cursor = Cursors.WaitCursor;

            if (m_blItem.alImageJobs.Count > 0)
            {
                foreach (VProObj.ImageJob jobItem in m_blItem.alImageJobs)
                {
                    try
                    {
                        // The job is fetched fresh from the protector by ID, and only jobs that
                        // also implement IImageJob2 get their fields changed.
                        VProObj.IImageJob job = (VProObj.IImageJob)m_Protector.get_ImageJob(jobItem.ID);
                        VProObj.IImageJob2 job2 = job as VProObj.IImageJob2;
                        if (job2 != null)
                        {
                            // The SupportsSizeQuota flag of each volume's image location follows
                            // the monitor checkbox.
                            object[] alVolumes = (object[])job.Volumes;

                            if (alVolumes != null)
                            {
                                foreach (string sVolume in alVolumes)
                                {
                                    VProObj.IImageLocation theLocation = job.get_Location(sVolume);
                                    if (m_cbMonitorDiskSpace.Checked)
                                    {
                                        theLocation.SupportsSizeQuota = true;
                                    }
                                    else
                                    {
                                        theLocation.SupportsSizeQuota = false;
                                    }
                                }
                            }

                            // The MB threshold is written whether or not monitoring is on.
                            job2.SizeQuotaMB = (uint)uiNewSizeLimit;

                            // The two radio buttons map to opposite flag pairs, so exactly one of
                            // notify or auto cleanup is set.
                            if (m_rbAutomatic.Checked)
                            {
                                job2.NotifyOverSizeQuota = false;
                                job2.OverSizeQuotaAutoCleanup = true;
                            }
                            else
                            {
                                job2.NotifyOverSizeQuota = true;
                                job2.OverSizeQuotaAutoCleanup = false;
                            }

                            // The version quota is stored only on virtual incremental jobs. A
                            // value of 0 is written when the limit box is unchecked.
                            if (job2.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_INCREMENTAL_FOREVER_VIRTUAL)
                            {
                                job2.Quota = uiNewVersionQuota;
                            }
                        }

                        // if job is defined by remote console?
                        if (true == VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, job2))
                        {
                            // err! Fail with message
                            Cursor = Cursors.Default;
                            // A job that is locked or managed elsewhere stops the loop before it
                            // is submitted. Jobs saved in earlier passes stay saved, and the
                            // dialog stays open.
                            return;
                        }

                        // Submits the modified job. The backup location list is then refreshed
                        // after each job, not once at the end.
                        m_Protector.AddImageJob(job2);

                        //Refresh the list of backup jobs
                        m_Connection.BackupLocationItemsRefresh();
                    }
                    catch (System.UnauthorizedAccessException uaex)
                    {
                        // Permission failures get their own message. Like the general case, this
                        // returns, so later jobs keep their old settings.
                        Cursor = Cursors.Default;
                        Result res = new Result("ERR_MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(Handle, Text, res, uaex.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                    catch (Exception ex)
                    {
                        Cursor = Cursors.Default;
                        Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                        VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);
                        return;
                    }
                }
            }

            Cursor = Cursors.Default;
            // Reached only after every job was processed without an early return.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_MyCancelButton_Click( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Cancel;
            Close();
        } // m_MyCancelButton_Click

        /// <summary>
        /// Converts the slider percent into GB of the volume. For example, a total that gives 500
        /// GB at 25% yields 125.0 GB. Scroll is raised by user movement, so the trackbar value set
        /// in m_udQuotaAmount_ValueChanged does not re-enter here.
        /// </summary>
        private void m_tbQuotaPercent_Scroll(object sender, EventArgs e)
        {
            int iPercent = m_tbQuotaPercent.Value; 

            decimal newMBSize = (decimal)m_lVolumeTotalSpace / UIMainUtils.GB_SIZE * iPercent / 100;

            // Assigning Value raises ValueChanged, which converts back. The equality check skips
            // that round trip when nothing changed.
            if (m_udQuotaAmount.Value != newMBSize)
            {
                m_udQuotaAmount.Value = newMBSize;
            }

            EnableApply();
        }

        private void m_udQuotaAmount_ValueChanged(object sender, EventArgs e)
        {
            decimal decGB = m_udQuotaAmount.Value;

            // Without a volume total from ReadSettings there is no percentage to show.
            if (m_lVolumeTotalSpace == 0)
            {
                EnableApply();
                return;
            }

            // This is the reverse conversion, truncated to a whole percent. For example, 123.4 GB
            // of 500 GB gives 24.68, which becomes 24. It runs only with a nonzero total.
            int newTrackerValue = (int)(100 * (decGB * UIMainUtils.GB_SIZE) / (decimal)m_lVolumeTotalSpace);

            // For example, 125.0 GB on 500 GB gives 25, which equals the slider's current value,
            // so the trackbar is left alone.
            if (m_tbQuotaPercent.Value != newTrackerValue)
            {
                m_tbQuotaPercent.Value = newTrackerValue;
            }

            EnableApply();
        }


        /// <summary>
        /// Every threshold and over-threshold control follows the checkbox. ReadSettings also calls
        /// this with null arguments to sync the controls after loading.
        /// </summary>
        private void m_cbMonitorDiskSpace_CheckedChanged(object sender, EventArgs e)
        {
            if (m_cbMonitorDiskSpace.Checked == true)
            {
                m_lAmountBeforeTrigger.Enabled = true;
                m_udQuotaAmount.Enabled = true;
                m_tbQuotaPercent.Enabled = true;
                m_rbAlert.Enabled = true;
                m_rbAutomatic.Enabled = true;
                m_lAutomaticDescription.Enabled = true;
                m_lGB.Enabled = true;
            }
            else
            {
                m_lAmountBeforeTrigger.Enabled = false;
                m_udQuotaAmount.Enabled = false;
                m_tbQuotaPercent.Enabled = false;
                m_rbAlert.Enabled = false;
                m_rbAutomatic.Enabled = false;
                m_lAutomaticDescription.Enabled = false;
                m_lGB.Enabled = false;
            }
            
            EnableApply();
        }

        /// <summary>
        /// The version spin box is editable only while the limit box is checked.
        /// </summary>
        private void LimitVersions_CheckedChanged(object sender, EventArgs e)
        {
            bool bEnabled = true;

            if (m_chbLimitVersions.Checked == true)
            {
                bEnabled = true;
            }
            else
            {
                bEnabled = false;
            }

            m_numVersions.Enabled = bEnabled;

            EnableApply();
        }

        private void Alert_CheckedChanged(object sender, EventArgs e)
        {
            EnableApply();
        }

        /// <summary>
        /// Only toggles the delay checkbox. It is enabled when either monitoring or the version
        /// limit is on, so an immediate version removal is offered only then.
        /// </summary>
        private void EnableApply()
        {
            if ((m_cbMonitorDiskSpace.Checked == false) && 
                (m_chbLimitVersions.Checked == false))
            {
                m_chbDelayChanges.Enabled = false;
            }
            else
            {
                m_chbDelayChanges.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to both ValueChanged and Leave. The delay checkbox is touched only when the value
        /// differs from the loaded count.
        /// </summary>
        private void Versions_ValueChanged(object sender, EventArgs e)
        {
            if (m_numVersions.Value != (decimal)m_iNumVersions)
            {
                EnableApply();
            }
        }

        private void ReadSettings()
        {
            // Without a drive string, nothing is read: the fields stay 0 and the controls keep
            // their designer defaults, such as 100% and an unchecked limit.
            if(m_blItem.sDrive != null && m_blItem.sDrive.Length > 0)
            {
                //Set the validation for the delayed size. This limit is absolute limit - currently reported total size of the container.
                UInt64 uFreeBytes;
                UInt64 totalBytes;
                // Only the total is kept. The free-byte output is not used here.
                VProUtils.GetDiskSpace(m_Connection, m_blItem.Location, out uFreeBytes, out totalBytes);
                m_lVolumeTotalSpace = totalBytes; 
                // Maximum is set before any Value below, so the assigned values stay within the
                // allowed range.
                m_udQuotaAmount.Maximum = (decimal)m_lVolumeTotalSpace / UIMainUtils.GB_SIZE;


                if (m_blItem.bSupportsSizeQuota == true)
                {
                    m_cbMonitorDiskSpace.Checked = true;

                    UInt64 uiSizeQuotaMB = m_blItem.uSizeQuotaMB;

                    // A missing quota (below 1 MB) or one larger than the volume falls back to the
                    // full volume at 100%.
                    if (uiSizeQuotaMB < 1 || (decimal)uiSizeQuotaMB > (decimal)totalBytes / UIMainUtils.MB_SIZE)
                    {
                        // This can happen if the image ImageJobRoot folder was deleted. In that case the backup status returned would
                        // be 0 and setting MB value to Zero would result in a key exception in other functions. So display 100% space usable.
                        m_udQuotaAmount.Value = (decimal)totalBytes / UIMainUtils.GB_SIZE;
                        m_tbQuotaPercent.Value = 100;
                    }
                    else
                    {
                        m_udQuotaAmount.Value = (decimal)uiSizeQuotaMB / UIMainUtils.MB_TO_GB;
                        // Adding 0.4 before truncating rounds fractions of .6 and above up. For
                        // example, 24.6% becomes 25, and 24.5% becomes 24.
                        m_tbQuotaPercent.Value = (int)((decimal)uiSizeQuotaMB * UIMainUtils.MB_SIZE / (decimal)totalBytes * 100 + 0.4M);
                    }

                    // The stored auto-cleanup flag picks the radio button. When it is false, alert
                    // is selected.
                    if (m_blItem.bOverSizeQuotaAutoCleanup == true)
                    {
                        m_rbAutomatic.Checked = true;
                    }
                    else
                    {
                        m_rbAlert.Checked = true;
                    }
                }
                else
                {
                    m_cbMonitorDiskSpace.Checked = false;
                    m_udQuotaAmount.Value = (decimal)totalBytes / UIMainUtils.GB_SIZE;
                    m_tbQuotaPercent.Value = 100; // no limit
                    m_rbAlert.Checked = true;
                    // With no quota set and USB media rotation on, monitoring cannot be switched
                    // on from this dialog.
                    if (m_blItem.Location is VProObj.IFolderLocation4 && ((VProObj.IFolderLocation4)m_blItem.Location).USBMediaRotationEnabled)
                    {
                        m_cbMonitorDiskSpace.Enabled = false;
                    }
                }

                // Enable\Disable size related controls.
                m_cbMonitorDiskSpace_CheckedChanged(null, null);
                bool hasMixedVersions = false;
                // A count of 0 means no limit: the box is unchecked and the spin box shows a
                // default of 6, since its minimum is 1.
                m_iNumVersions = UIMainUtils.GetFileVersionBackupCount(m_Connection, m_blItem.sDrive, ref hasMixedVersions);
                if (m_iNumVersions == 0) 
                {
                    m_chbLimitVersions.Checked = false;
                    m_numVersions.Value = 6;
                }
                else 
                {
                    m_chbLimitVersions.Checked = true;
                    m_numVersions.Value = m_iNumVersions;
                }

                // Without mixed versions, version limiting is forced off and locked, overriding
                // the choice made just above.
                if (!hasMixedVersions)
                {
                    m_chbLimitVersions.Checked = false;
                    m_chbLimitVersions.Enabled = false;
                }

                // Called directly because setting Checked raises no event when the state does not
                // change, which would leave the spin box out of step.
                LimitVersions_CheckedChanged(null, null);
                // Setting the checkboxes above triggers EnableApply. This line overrides that, so
                // the delay box starts disabled until the user changes something.
                m_chbDelayChanges.Enabled = false;
            }
        }

		private void DlgLocationManagementOptions_Load(object sender, EventArgs e)
		{
			// Without control access, the dialog closes as soon as it loads.
			if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
			{
				Close();
				return;
			}
		}

        public override string ContextHelpTopicID
        {
            get { return ( "settings_manage_backup_dest.htm" ); }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgLocationManagementOptions));
            this.m_chbDelayChanges = new System.Windows.Forms.CheckBox();
            this.m_lSizeOfBackupsFF = new System.Windows.Forms.Label();
            this.m_numVersions = new System.Windows.Forms.NumericUpDown();
            this.m_chbLimitVersions = new System.Windows.Forms.CheckBox();
            this.m_lAutomaticDescription = new System.Windows.Forms.Label();
            this.m_rbAlert = new System.Windows.Forms.RadioButton();
            this.m_rbAutomatic = new System.Windows.Forms.RadioButton();
            this.m_cbMonitorDiskSpace = new System.Windows.Forms.CheckBox();
            this.m_lSizeOfBackups = new System.Windows.Forms.Label();
            this.m_lManagedLocation = new System.Windows.Forms.Label();
            this.m_lGB = new System.Windows.Forms.Label();
            this.m_udQuotaAmount = new System.Windows.Forms.NumericUpDown();
            this.m_tbQuotaPercent = new System.Windows.Forms.TrackBar();
            this.m_lAmountBeforeTrigger = new System.Windows.Forms.Label();
            this.m_OKButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numVersions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udQuotaAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbQuotaPercent)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_OKButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 362);
            this.BaseButtonBar.Size = new System.Drawing.Size(550, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chbDelayChanges);
            this.ContentArea.Controls.Add(this.m_lSizeOfBackupsFF);
            this.ContentArea.Controls.Add(this.m_numVersions);
            this.ContentArea.Controls.Add(this.m_chbLimitVersions);
            this.ContentArea.Controls.Add(this.m_lAutomaticDescription);
            this.ContentArea.Controls.Add(this.m_rbAlert);
            this.ContentArea.Controls.Add(this.m_rbAutomatic);
            this.ContentArea.Controls.Add(this.m_cbMonitorDiskSpace);
            this.ContentArea.Controls.Add(this.m_lSizeOfBackups);
            this.ContentArea.Controls.Add(this.m_lManagedLocation);
            this.ContentArea.Controls.Add(this.m_lGB);
            this.ContentArea.Controls.Add(this.m_udQuotaAmount);
            this.ContentArea.Controls.Add(this.m_tbQuotaPercent);
            this.ContentArea.Controls.Add(this.m_lAmountBeforeTrigger);
            this.ContentArea.Size = new System.Drawing.Size(550, 362);
            // 
            // m_chbDelayChanges
            // 
            this.m_chbDelayChanges.AutoSize = true;
            this.m_chbDelayChanges.Checked = true;
            this.m_chbDelayChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chbDelayChanges.Enabled = false;
            this.m_chbDelayChanges.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbDelayChanges.Location = new System.Drawing.Point(12, 330);
            this.m_chbDelayChanges.Name = "m_chbDelayChanges";
            this.m_chbDelayChanges.Size = new System.Drawing.Size(191, 18);
            this.m_chbDelayChanges.TabIndex = 13;
            this.m_chbDelayChanges.Text = "*Delay changes until next backup";
            // 
            // m_lSizeOfBackupsFF
            // 
            this.m_lSizeOfBackupsFF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSizeOfBackupsFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackupsFF.Location = new System.Drawing.Point(24, 39);
            this.m_lSizeOfBackupsFF.Name = "m_lSizeOfBackupsFF";
            this.m_lSizeOfBackupsFF.Size = new System.Drawing.Size(518, 16);
            this.m_lSizeOfBackupsFF.TabIndex = 2;
            this.m_lSizeOfBackupsFF.Text = "*Space currently used for file and folder storage: {0}";
            // 
            // m_numVersions
            // 
            this.m_numVersions.Enabled = false;
            this.m_numVersions.Location = new System.Drawing.Point(24, 87);
            this.m_numVersions.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.m_numVersions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numVersions.Name = "m_numVersions";
            this.m_numVersions.Size = new System.Drawing.Size(56, 20);
            this.m_numVersions.TabIndex = 4;
            this.m_numVersions.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numVersions.ValueChanged += new System.EventHandler(this.Versions_ValueChanged);
            this.m_numVersions.Leave += new System.EventHandler(this.Versions_ValueChanged);
            // 
            // m_chbLimitVersions
            // 
            this.m_chbLimitVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chbLimitVersions.AutoSize = true;
            this.m_chbLimitVersions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbLimitVersions.Location = new System.Drawing.Point(8, 63);
            this.m_chbLimitVersions.Name = "m_chbLimitVersions";
            this.m_chbLimitVersions.Size = new System.Drawing.Size(115, 18);
            this.m_chbLimitVersions.TabIndex = 3;
            this.m_chbLimitVersions.Text = "*Limit file versions";
            this.m_chbLimitVersions.CheckedChanged += new System.EventHandler(this.LimitVersions_CheckedChanged);
            // 
            // m_lAutomaticDescription
            // 
            this.m_lAutomaticDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAutomaticDescription.Location = new System.Drawing.Point(40, 250);
            this.m_lAutomaticDescription.Name = "m_lAutomaticDescription";
            this.m_lAutomaticDescription.Size = new System.Drawing.Size(502, 70);
            this.m_lAutomaticDescription.TabIndex = 12;
            this.m_lAutomaticDescription.Text = resources.GetString("m_lAutomaticDescription.Text");
            // 
            // m_rbAlert
            // 
            this.m_rbAlert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAlert.AutoSize = true;
            this.m_rbAlert.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAlert.Location = new System.Drawing.Point(24, 201);
            this.m_rbAlert.Name = "m_rbAlert";
            this.m_rbAlert.Size = new System.Drawing.Size(304, 18);
            this.m_rbAlert.TabIndex = 10;
            this.m_rbAlert.Text = "*Warn me when recovery point storage exceeds threshold";
            this.m_rbAlert.CheckedChanged += new System.EventHandler(this.Alert_CheckedChanged);
            // 
            // m_rbAutomatic
            // 
            this.m_rbAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbAutomatic.AutoSize = true;
            this.m_rbAutomatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAutomatic.Location = new System.Drawing.Point(24, 228);
            this.m_rbAutomatic.Name = "m_rbAutomatic";
            this.m_rbAutomatic.Size = new System.Drawing.Size(176, 18);
            this.m_rbAutomatic.TabIndex = 11;
            this.m_rbAutomatic.Text = "*Automatically optimize storage";
            this.m_rbAutomatic.UseVisualStyleBackColor = false;
            // 
            // m_cbMonitorDiskSpace
            // 
            this.m_cbMonitorDiskSpace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbMonitorDiskSpace.AutoSize = true;
            this.m_cbMonitorDiskSpace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbMonitorDiskSpace.Location = new System.Drawing.Point(8, 119);
            this.m_cbMonitorDiskSpace.Name = "m_cbMonitorDiskSpace";
            this.m_cbMonitorDiskSpace.Size = new System.Drawing.Size(280, 18);
            this.m_cbMonitorDiskSpace.TabIndex = 5;
            this.m_cbMonitorDiskSpace.Text = "*Monitor disk space usage for recovery point storage";
            this.m_cbMonitorDiskSpace.UseVisualStyleBackColor = false;
            this.m_cbMonitorDiskSpace.CheckedChanged += new System.EventHandler(this.m_cbMonitorDiskSpace_CheckedChanged);
            // 
            // m_lSizeOfBackups
            // 
            this.m_lSizeOfBackups.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lSizeOfBackups.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackups.Location = new System.Drawing.Point(24, 23);
            this.m_lSizeOfBackups.Name = "m_lSizeOfBackups";
            this.m_lSizeOfBackups.Size = new System.Drawing.Size(518, 16);
            this.m_lSizeOfBackups.TabIndex = 1;
            this.m_lSizeOfBackups.Text = "*Space currently used for recovery point storage: {0}";
            // 
            // m_lManagedLocation
            // 
            this.m_lManagedLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lManagedLocation.BackColor = System.Drawing.Color.Transparent;
            this.m_lManagedLocation.Location = new System.Drawing.Point(8, 7);
            this.m_lManagedLocation.Name = "m_lManagedLocation";
            this.m_lManagedLocation.Size = new System.Drawing.Size(534, 16);
            this.m_lManagedLocation.TabIndex = 0;
            this.m_lManagedLocation.Text = "*Storage location: {0}";
            // 
            // m_lGB
            // 
            this.m_lGB.Location = new System.Drawing.Point(497, 161);
            this.m_lGB.Name = "m_lGB";
            this.m_lGB.Size = new System.Drawing.Size(48, 23);
            this.m_lGB.TabIndex = 9;
            this.m_lGB.Text = "GB";
            this.m_lGB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_udQuotaAmount
            // 
            this.m_udQuotaAmount.DecimalPlaces = 1;
            this.m_udQuotaAmount.Location = new System.Drawing.Point(385, 161);
            this.m_udQuotaAmount.Maximum = new decimal(new int[] {
            268435455,
            1042612833,
            542101086,
            0});
            this.m_udQuotaAmount.Name = "m_udQuotaAmount";
            this.m_udQuotaAmount.Size = new System.Drawing.Size(104, 20);
            this.m_udQuotaAmount.TabIndex = 8;
            this.m_udQuotaAmount.ValueChanged += new System.EventHandler(this.m_udQuotaAmount_ValueChanged);
            // 
            // m_tbQuotaPercent
            // 
            this.m_tbQuotaPercent.Location = new System.Drawing.Point(24, 159);
            this.m_tbQuotaPercent.Maximum = 100;
            this.m_tbQuotaPercent.Name = "m_tbQuotaPercent";
            this.m_tbQuotaPercent.Size = new System.Drawing.Size(361, 45);
            this.m_tbQuotaPercent.TabIndex = 7;
            this.m_tbQuotaPercent.TickFrequency = 5;
            this.m_tbQuotaPercent.Value = 100;
            this.m_tbQuotaPercent.Scroll += new System.EventHandler(this.m_tbQuotaPercent_Scroll);
            // 
            // m_lAmountBeforeTrigger
            // 
            this.m_lAmountBeforeTrigger.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAmountBeforeTrigger.Location = new System.Drawing.Point(24, 143);
            this.m_lAmountBeforeTrigger.Name = "m_lAmountBeforeTrigger";
            this.m_lAmountBeforeTrigger.Size = new System.Drawing.Size(518, 16);
            this.m_lAmountBeforeTrigger.TabIndex = 6;
            this.m_lAmountBeforeTrigger.Text = "*Threshold amount of disk space to use for recovery point storage:";
            // 
            // m_OKButton
            // 
            this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
            this.m_OKButton.Location = new System.Drawing.Point(387, 10);
            this.m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_OKButton.Name = "m_OKButton";
            this.m_OKButton.Size = new System.Drawing.Size(75, 23);
            this.m_OKButton.TabIndex = 0;
            this.m_OKButton.Text = "*OK";
            this.m_OKButton.UseVisualStyleBackColor = false;
            this.m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(468, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgLocationManagementOptions
            // 
            this.AcceptButton = this.m_OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(550, 402);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLocationManagementOptions";
            this.Text = "*Location Management Options";
            this.Load += new System.EventHandler(this.DlgLocationManagementOptions_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numVersions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udQuotaAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbQuotaPercent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    } // DlgLocationManagementOptions
} // namespace VPro.GaldaLia
