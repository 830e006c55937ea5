/*
 * Lets the user run an existing image job as a full, base or incremental backup. For a full run,
 * the user can also send it to a different destination folder first. The Load handler enables and
 * checks the radio buttons from the job's incremental flags, records the job's current folder and
 * fills the destination control. The OK handler either runs the job as it is, or copies it, points
 * the copy at the new folder, validates and registers it, and runs that copy. A failed check sets
 * DialogResult to None or clears m_bClose, so the dialog stays open.
 */
using System;
using VProObj;
using WinFormsDiag = System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog for ImagingJob behavior options.
    /// </summary>
    public class DlgImgJobType : UI.Forms.BaseDialog
    {
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Used to list destinations, resolve typed paths into locations, register a redirected job
        /// and run it.
        /// </summary>
        private VProConnection m_Connection;

        /// <summary>
        /// The image job to run.
        /// </summary>
        protected VProObj.ImageJob m_ImageJob;

        /// <summary>
        /// Display path of the job's current backup location, captured in Load. It stays null when
        /// no location is found. btnOk_Click compares the typed folder with it to decide whether
        /// the job is redirected.
        /// </summary>
        private string m_sOriginalFolder;

        /// <summary>
        /// Destinations offered by the destination control, with FTP and ESX locations removed. The
        /// same list is passed to the OpenStorage destination dialog.
        /// </summary>
        protected System.Collections.Generic.List<VProObj.IImageLocation> m_lDest;

        private UI.Controls.SymButton btnCancel;
        private UI.Controls.SymButton btnOk;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.RadioButton rbtnIncremental;
        private System.Windows.Forms.RadioButton rbtnBase;
        private System.Windows.Forms.RadioButton rbtnFull;
        private UCtrlDestinationDetails m_ucDestination;

        /// <summary>
        /// Cleared when per-volume validation fails, so the next FormClosing cancels the close.
        /// FormClosing then sets it back to true, which makes the block good for one close only.
        /// </summary>
        private bool m_bClose = true;

        /// <summary>
        /// Constructor, specifices imageJob Connection.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="imageJob"></param>
        public DlgImgJobType(VProConnection connection, VProObj.ImageJob imageJob)
        {
            this.InitializeComponent();
            this.m_Connection = connection;
            this.m_ImageJob = imageJob;
            this.LoadStrings();
            this.m_ucDestination.Connection = m_Connection;
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Loads the localized strings.
        /// </summary>
        private void LoadStrings()
        {
            this.Text = Resources.StringTable.GetString("TITLE_RUN_BACKUP_WITH_OPTIONS");
            this.btnOk.Text = Resources.StringTable.GetString("BUTTON_OK");
            this.btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            this.lblType.Text = Resources.StringTable.GetString("LABEL_IMAGEJOBTYPEFORM_TYPE");
            this.rbtnFull.Text = Resources.StringTable.GetString("RB_IMAGEJOBTYPEFORM_FULL");
            this.rbtnBase.Text = Resources.StringTable.GetString("RB_IMAGEJOBTYPEFORM_BASE");
            this.rbtnIncremental.Text = Resources.StringTable.GetString("RB_IMAGEJOBTYPEFORM_INCREMENTAL");
            this.m_ucDestination.FolderPrompt = Resources.StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
        }

        /// <summary>
        /// Enables based upon previous file types.
        /// Sets initial checked state.
        /// </summary>
        private void DlgImgJobType_Load(object sender, EventArgs e)
        {
            // Without a job or a connection nothing can be shown or run, so the dialog shuts at
            // once.
            if ((m_ImageJob == null) || (m_Connection == null))
            {
                this.Close();
                return;
            }

            try
            {
                // Base needs incremental support. Incremental also needs that the job does not
                // force its next run to be a base. Example: IncrementalSupport true and
                // ForceNextBase true gives Base enabled and checked, and Incremental disabled.
                this.rbtnBase.Enabled = m_ImageJob.IncrementalSupport;
                this.rbtnIncremental.Enabled = m_ImageJob.IncrementalSupport && !m_ImageJob.ForceNextBase;

                if (m_ImageJob.IncrementalSupport)
                {
                    if (m_ImageJob.ForceNextBase)
                    {
                        this.rbtnBase.Checked = true;
                    }
                    else
                    {
                        this.rbtnIncremental.Checked = true;
                    }
                }
                else
                {
                    // With no incremental support, only Full stays usable. Checking any button
                    // fires rbtnCheckChanged, which sets whether the destination control is
                    // enabled.
                    this.rbtnFull.Checked = true;
                }

               // The current folder is kept so that OK can tell an unchanged path from a new one.
               VProObj.IImageLocation pImageLocationCheck = ProtectorUtils.GetBackupLocationObject(m_ImageJob);
                if (pImageLocationCheck != null)
                {
                    m_sOriginalFolder = VProUtils.GetLocationDisplayPath(pImageLocationCheck);
                }

                System.Collections.Generic.List<VProObj.IImageLocation> lDest = m_Connection.GetBackupDestinations();

                m_lDest = new System.Collections.Generic.List<IImageLocation>();
                // FTP and ESX destinations are skipped, so they never appear in the destination
                // control.
                foreach (VProObj.IImageLocation pLocation in lDest)
                {
                    if (pLocation is VProObj.IFtpLocation || pLocation is VProObj.IESXLocation)
                    {
                        continue;
                    }

                    m_lDest.Add(pLocation);
                }

                this.m_ucDestination.DestinationList = m_lDest;

                m_ucDestination.SetFolderFocus();
                // Preloading the current folder means pressing OK without editing keeps the
                // existing job.
                m_ucDestination.FolderPath = m_sOriginalFolder;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Chosen Image Type
        /// </summary>
        public VProObj.eIMAGE_TYPE SelectedType
        {
            get
            {
                // Base is tested first, then Incremental. Any other state, including Full, yields
                // the full type.
                if (this.rbtnBase.Checked)
                {
                    return VProObj.eIMAGE_TYPE.eIMAGE_TYPE_BASE;
                }

                if (this.rbtnIncremental.Checked)
                {
                    return VProObj.eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL;
                }

                return VProObj.eIMAGE_TYPE.eIMAGE_TYPE_FULL;
            }
        }

        /// <summary>
        /// This event changes the editability of FolderBox
        /// after one of the RadioButtons had been checked.
        /// </summary>
        private void rbtnCheckChanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler. The destination is editable only for
            // Full, because Base and Incremental always run the job with its own location.
            this.m_ucDestination.Enabled = this.rbtnFull.Checked;
        }

        /// <summary>
        /// Runs image job dialog with settings.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Unless a new folder is applied below, the original job is what gets run.
                VProObj.ImageJob runJob = this.m_ImageJob;

                if (this.rbtnFull.Checked)
                {
                    // Trimming makes a whitespace-only entry count as blank.
                    String sFolder = this.m_ucDestination.FolderPath.Trim();
                    // A blank path or the original folder keeps the existing job. Only a
                    // different, non-empty path builds a new job. m_sOriginalFolder may be
                    // null here.
                    if (sFolder.Length > 0 && String.Compare(m_sOriginalFolder, sFolder) != 0)
                    {
                        // The copy takes all location and option changes, so the original job
                        // object is left as it was.
                        runJob = m_ImageJob.Copy() as VProObj.ImageJob;

                        if (!ProtectorUtils.AreFolderCharactersValid(sFolder, this.Text))
                        {
                            m_ucDestination.SetFolderFocus();
                            // Button clicks set DialogResult to OK before this handler runs;
                            // resetting it to None keeps the dialog open.
                            this.DialogResult = WinFormsDiag.DialogResult.None;
                            return;
                        }

                        // When the control offers no destination object, one is built from the
                        // typed path below.
                        VProObj.IImageLocation location = m_ucDestination.Destination;

                        // import copy of image defaults and try to parse destination folder into location defaults
                        VProObj.FolderLocation pOri = null;
                        if (location == null)
                        {
                            // GetLocationType may rewrite sFolder through ref. When it finds no
                            // type, the shared folder template is used instead.
                            pOri = ProtectorUtils.GetLocationType(m_Connection, ref sFolder);

                            if (pOri == null)
                            {
                                pOri = ProtectorUtils.s_FolderLocTemplate;
                            }

                            // The location is copied so that the template or looked-up object is
                            // never changed.
                            pOri = pOri.Copy() as VProObj.FolderLocation;

                            if (pOri is VProObj.IOstLocation)
                            {
                                VProUtils.ParseOpenStoragePath(sFolder, pOri as VProObj.IOstLocation);
                            }
                            else
                            {
                                pOri.Path = sFolder;
                            }

                            // Folder type may have changed based on parsing path if 
                            // destination folder switched from OpenStorage to Advanced Disk
                            if (pOri is VProObj.IOstLocation)
                            {
                                // OpenStorage destinations get a further dialog; cancelling it
                                // keeps this dialog open. On OK the location becomes the control's
                                // destination.
                                DlgOpenStorageDestination pDenyDlg = new DlgOpenStorageDestination(this.m_Connection, pOri, m_lDest);
                                pDenyDlg.ShowDialog(this);

                                if (pDenyDlg.DialogResult == WinFormsDiag.DialogResult.OK)
                                {
                                    // Set default for the folder browse to pick up
                                    m_ucDestination.Destination = pOri;
                                }
                                else
                                {
                                    this.DialogResult = WinFormsDiag.DialogResult.None;
                                    return;
                                }
                            }
                            else if (pOri is VProObj.INetworkLocation)
                            {
                                // Network destinations go through their own details dialog, with
                                // the same OK and cancel handling as OpenStorage.
                                DlgNetworkDestination pDenyDlg = new DlgNetworkDestination(m_Connection, pOri, true);
                                pDenyDlg.ShowDialog(this);

                                if (pDenyDlg.DialogResult == WinFormsDiag.DialogResult.OK)
                                {
                                    m_ucDestination.Destination = pOri;
                                }
                                else
                                {
                                    this.DialogResult = WinFormsDiag.DialogResult.None;
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // A destination chosen in the control is used directly as the folder
                            // location.
                            pOri = location as VProObj.FolderLocation;
                        }

                        // Optical locations skip the checks for same-as-source, same-as-offsite
                        // and drive name. Each check that fails keeps the dialog open.
                        if (!(pOri is VProObj.OpticalLocation))
                        {
                            if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this, sFolder, runJob.Volumes))
                            {
                                this.DialogResult = WinFormsDiag.DialogResult.None;
                                return;
                            }

                            if (ProtectorUtils.CheckDestinationSameAsOffsite(m_Connection, this, runJob, null, pOri))
                            {
                                this.DialogResult = WinFormsDiag.DialogResult.None;
                                return;
                            }

                            if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, pOri))
                            {
                                this.DialogResult = WinFormsDiag.DialogResult.None;
                                return;
                            }
                        }

                        // cannot encrypt data when using Dedupe
                        if (VProUtils.IsDedupeLocation(pOri))
                        {
                            // Compression is switched off and the password cleared as well, so the
                            // copy carries no compression or encryption settings.
                            runJob.Compression = VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESS_NONE;
                            runJob.Encryption = VProObj.eIMAGE_ENCRYPTION.eIMAGE_ENCRYPT_NONE;
                            runJob.Password = null;
                        }

                        // Validate destination file(s)
                        VProObj.LocationConstraints pLocConstraints = new VProObj.LocationConstraints();
                        // The constraints describe a destination. Their filename is refilled for
                        // each volume before validation.
                        pLocConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_DESTINATION;

                        foreach (string sVolume in runJob.Volumes)
                        {
                            // Each volume gets its own copy of the new location but keeps its old
                            // file spec, so volume file names are preserved while the folder
                            // changes.
                            VProObj.FolderLocation pLocNew = (VProObj.FolderLocation)pOri.Copy();
                            VProObj.FolderLocation pLocOld = (VProObj.FolderLocation)runJob.get_Location(sVolume);
                            pLocNew.FileSpec = pLocOld.FileSpec;
                            VProUtils.SetFileExtension(pLocNew);
                            runJob.set_Location(sVolume, pLocNew);

                            // External locations are validated against the display filename, and
                            // others against the plain filename.
                            pLocConstraints.Filename = pLocNew is VProObj.IExternalLocation ? runJob.get_DisplayFilename(sVolume) : runJob.get_Filename(sVolume);
                            bool bValSkipped = false;
                            if (!ProtectorUtils.ValidateLocation(this.m_Connection, this, pLocNew, pLocConstraints, ref bValSkipped, null))
                            {
                                // Here the close is blocked through m_bClose instead of
                                // DialogResult, and FormClosing cancels it.
                                m_bClose = false;
                                return;
                            }
                        }

                        // imageJob is freshly set with new destination - needs fresh start all around
                        runJob.ID = System.Guid.NewGuid().ToString("B");
                        runJob.RunOnce = true;
                        runJob.IncrementalSupport = false;
                    }

                    // Same test as above, so only a redirected copy is added to the protector and
                    // has its locations synced.
                    if (sFolder.Length > 0 && String.Compare(m_sOriginalFolder, sFolder) != 0)
                    {
                        m_Connection.Protector.AddImageJob(runJob);
                        VProUtils.SyncLocations(m_Connection, runJob);
                    }
                }

                // Runs runJob with the selected type. That is the original job for Base,
                // Incremental, or Full with a blank or unchanged folder.
                ProtectorUtils.RunJobDlg(this.Handle, m_Connection.Protector, runJob, this.SelectedType, false, false);
            }
            catch (UnauthorizedAccessException exPermissions)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");

                // A permissions failure shows its own message, and DialogResult None keeps the
                // dialog open.
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exPermissions.Message, VProUtils.MessageFlags.Error);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            catch (Exception ex)
            {
                // Any other failure while preparing or starting the job is reported as a start
                // error, and the dialog stays open.
                Result result = new Result("ERR_STARTING_IMAGEJOB");

                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);

                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void DlgImgJobType_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!m_bClose)
            {
                // Cancels this one close and re-arms the flag, so a later close goes through.
                e.Cancel = true;
                m_bClose = true;
            }
        }

        /// <summary>
        /// Retrieves the help topic.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return "run_backup_with_options.htm";
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImgJobType));
            this.btnCancel = new UI.Controls.SymButton();
            this.btnOk = new UI.Controls.SymButton();
            this.lblType = new System.Windows.Forms.Label();
            this.rbtnFull = new System.Windows.Forms.RadioButton();
            this.rbtnBase = new System.Windows.Forms.RadioButton();
            this.rbtnIncremental = new System.Windows.Forms.RadioButton();
            this.m_ucDestination = new UCtrlDestinationDetails();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ucDestination);
            this.ContentArea.Controls.Add(this.rbtnIncremental);
            this.ContentArea.Controls.Add(this.rbtnBase);
            this.ContentArea.Controls.Add(this.rbtnFull);
            this.ContentArea.Controls.Add(this.lblType);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // rbtnFull
            // 
            resources.ApplyResources(this.rbtnFull, "rbtnFull");
            this.rbtnFull.Checked = true;
            this.rbtnFull.Name = "rbtnFull";
            this.rbtnFull.TabStop = true;
            this.rbtnFull.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // rbtnBase
            // 
            resources.ApplyResources(this.rbtnBase, "rbtnBase");
            this.rbtnBase.Name = "rbtnBase";
            this.rbtnBase.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // rbtnIncremental
            // 
            resources.ApplyResources(this.rbtnIncremental, "rbtnIncremental");
            this.rbtnIncremental.Name = "rbtnIncremental";
            this.rbtnIncremental.CheckedChanged += new System.EventHandler(this.rbtnCheckChanged);
            // 
            // m_ucDestination
            // DO NOT localize ucDestination
            // 
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            resources.ApplyResources(this.m_ucDestination, "m_ucDestination");
            this.m_ucDestination.Name = "m_ucDestination";
            // 
            // DlgImgJobType
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImgJobType";
            this.Load += new System.EventHandler(this.DlgImgJobType_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgImgJobType_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
