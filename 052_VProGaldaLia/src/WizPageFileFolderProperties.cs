/*
 * Edits the name, description and storage folder of a file and folder backup job in a wizard, and
 * writes them into the shared ImageJob when the user presses Next. OnLoad, which Activate also
 * runs, fills the fields from the job's first volume, from the protector's default location, or
 * with a generated unique job name. InitNetworkCredentialsState keeps the credentials control and
 * the external-drive hint in step with the folder text. Next checks the folder, refuses OneDrive,
 * FTP and S3 or Azure open-storage targets, and passes the path and credentials to
 * PopulateFileBackupVolumes. For optical targets it clears scheduling and hides the schedule page
 * found in m_WizPages.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices.ActiveDirectory;

using VProObj;
using VPro.GaldaLia.Resources;

using UI.Forms;
using UI.Controls;
using UI.Themes;
using UI.Wizards;

namespace VPro.GaldaLia
{
    public class WizPageFileFolderProperties : ClassicWizardPage
    {
        private VProConnection m_Connection;
        private VProObj.ImageJob m_ImageJob;
        /// <summary>
        /// Sibling pages of the wizard, set through WizardPages. Next searches this array for the
        /// WizPageManualOrScheduled page to hide or show it, so it must be assigned before Next
        /// runs on a visible page.
        /// </summary>
        protected RandomAccessOrWizardBasePage[] m_WizPages;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FolderBrowserDialog m_FolderBrowser;
        protected SymButton m_btnAdvancedOptions;
        protected Label m_labelDescription;
        protected TextBox m_tbDescription;
        protected TextBox m_tbJobName;
        protected Label m_labelJobName;
        protected SymButton m_btnBrowse;
        protected Label m_labelLocation;
        protected TextBox m_tbFolder;
        private UCtrlNetCredentials m_networkCredentialsUserControl;
        private Label m_lblExternalInfo;
        /// <summary>
        /// Stays true until the first OnLoad copies the job's name and description into the text
        /// boxes; later activations then leave the user's edits alone.
        /// </summary>
        private bool m_bInitName = true;

        /// <summary>
        /// Write-only: the page keeps the array reference and reads it only in Next.
        /// </summary>
        [Description("The wizard pages to show."), Category("Wizard")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
        {
            set { m_WizPages = value; }
        }

        public WizPageFileFolderProperties(VProConnection vProConn, VProObj.ImageJob ij)
        {
            m_Connection = vProConn;
            m_ImageJob = ij;

            this.InitializeComponent();

            // Must come after InitializeComponent, because the credentials control is created
            // there.
            m_networkCredentialsUserControl.Protector = m_Connection.Protector;
        }

        public override void LocalizeText()
        {
            // An exception from any string lookup silently ends the method, so the controls after
            // it keep their designer text and the aligner is not run.
            try
            {
                this.HeaderTitle = VPro.GaldaLia.Resources.StringTable.GetString("UIM_TITLE_FF_OPTIONS");
                this.HeaderDescription = VPro.GaldaLia.Resources.StringTable.GetString("UIM_TITLE_FF_OPTIONS_DESC");
                this.m_labelJobName.Text = VPro.GaldaLia.Resources.StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME");
                this.m_labelDescription.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_FF_OPTIONS_DESCRIPTION");
                this.m_labelLocation.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_BACKUP_STORAGE_LOCATION");
                this.m_btnBrowse.Text = VPro.GaldaLia.Resources.StringTable.GetString("BTN_BROWSE");
                this.m_btnAdvancedOptions.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_ADVANCED_OPTIONS");
                this.m_FolderBrowser.Description = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MSG_SELECT_BACKUP_STORE_LOCATION");
                ControlAligner aligner = new UI.Controls.ControlAligner() ;
                aligner.AddControls(m_labelJobName, m_tbJobName);
                aligner.LayoutColumn2();
            }
            catch (Exception)
            {
            }
        }

        private void AdvancedOptions_Click(object sender, EventArgs e)
        {
            // The dialog gets the same ImageJob instance; nothing is read back from it here.
            DlgFileFolderAdvOptions dialog = new DlgFileFolderAdvOptions(m_Connection, m_ImageJob);
            dialog.ShowDialog(this);
        }

        public override bool Next()
        {
            // A hidden page skips all validation and reports success.
            if (this.ShowPage)
            {
                try
                {
                    // The trimmed text is written back into the box, so a name made only of spaces
                    // counts as empty and the user sees the value that is saved.
                    m_tbJobName.Text = m_tbJobName.Text.Trim();

                    if (m_tbJobName.Text.Length == 0)
                    {
                        m_tbJobName.Focus();
                        // The thrown exception is caught by the outer handler, shown with its
                        // message under ERR_SAVING_BACKUP_PROPERTIES, and Next returns false.
                        throw new Exception(VPro.GaldaLia.Resources.StringTable.GetString("ERR_INVALID_NAME"));
                    }

                    // Name and description are stored on the job before the folder is checked, so
                    // they stay on the job even when a later check refuses the page.
                    m_ImageJob.DisplayName = m_tbJobName.Text;
                    m_ImageJob.Description = m_tbDescription.Text;

                    VProObj.IFileBackup fileBackup = (m_ImageJob as VProObj.IImageJob3).FileBackup;

                    m_tbFolder.Text = m_tbFolder.Text.Trim();

                    if (m_tbFolder.Text.Length == 0)
                    {
                        m_tbFolder.Focus();
                        throw new Exception(VPro.GaldaLia.Resources.StringTable.GetString("ERR_INVALID_NAME"));
                    }

                    string strPath = m_tbFolder.Text;

                    ProtectorUtils.isFileFolderBackup = true;
                    // On failure the folder text is selected and focused, and Next returns false
                    // without the generic error dialog.
                    if (!ProtectorUtils.AreFolderCharactersValid(strPath, this.ParentForm.Text))
                    {
                        m_tbFolder.SelectAll();
                        m_tbFolder.Focus();
                        return false;
                    }

                    // strPath is passed by ref, so the checks below use whatever form
                    // GetLocationType leaves in it, which need not equal the text box value.
                    VProObj.FolderLocation fLocType = ProtectorUtils.GetLocationType(m_Connection, ref strPath);

                    try
                    {
                        // A NotImplementedException from the OneDrive check is ignored, and the
                        // page then continues as if the path were not on OneDrive.
                        if (((VProAuto.IProtectorAuto15)m_Connection.Protector).IsOneDriveDestination(strPath))
                        {
                            AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("ERR_CANNOT_FILE_BACKUP_TO_ONE_DRIVE"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    catch (NotImplementedException) 
                    {
                    }

                    // A null location type falls back to ProtectorUtils.s_FolderLocTemplate, so
                    // the type tests below always have an object to test.
                    if ( fLocType == null )
                    {
                        fLocType = ProtectorUtils.s_FolderLocTemplate;
                    }

                    if (fLocType is FtpLocation)
                    {
                        AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //CID 13954 & 67337 - Cannot create file folder backup job in Cloud as storage location.
                    if (fLocType is IOstLocation)
                    {
                        // strPath is parsed into the open-storage location before its plugin name
                        // is read. The plugin names "S3" and "Azure" are refused; any other plugin
                        // name passes on to volume population.
                        VProUtils.ParseOpenStoragePath(strPath, fLocType as IOstLocation);

                        string accessMethod = (fLocType as IOstLocation).OstPluginName;

                        if (accessMethod == "S3" || accessMethod == "Azure")
                        {
                            AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.GetString("ERR_FILEFOLDERBACKUP"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }

                    else if (fLocType is NetworkLocation && m_networkCredentialsUserControl.UserName.Length == 0)
                    {
                        // no user name or credentials specified -- set value
                        this.InitNetworkCredentialsState();
                    }

                    // Credentials come from the control. The encrypted password is passed only
                    // when the control holds one in encrypted form, otherwise an empty string, and
                    // the secure password is always passed. A false result moves focus to the user
                    // name and keeps the page.
                    if (!UIMainUtils.PopulateFileBackupVolumes(m_Connection, this.ParentForm, m_ImageJob, strPath, m_networkCredentialsUserControl.UserName,
                                                        m_networkCredentialsUserControl.IsPasswordEncrypted ? m_networkCredentialsUserControl.EncryptedPwd : String.Empty, m_networkCredentialsUserControl.SecurePwd, false))
                    {
                        m_networkCredentialsUserControl.SetFocusOnUser();
                        return false;
                    }

                    // Optical targets get no quota, tasks or event monitors, and the first
                    // WizPageManualOrScheduled page is hidden. Any other type shows that page
                    // again, so choosing a non-optical folder after an optical one restores the
                    // schedule step.
                    if (fLocType is OpticalLocation)
                    {
                        m_ImageJob.Quota = 0;
                        m_ImageJob.Task = null;
                        m_ImageJob.IncrementalTask = null;
                        m_ImageJob.EventMonitors = null;

                        for (int i = 0; i < m_WizPages.Length; i++)
                        {
                            if (m_WizPages[i] is WizPageManualOrScheduled)
                            {
                                m_WizPages[i].ShowPage = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < m_WizPages.Length; i++)
                        {
                            if (m_WizPages[i] is WizPageManualOrScheduled)
                            {
                                m_WizPages[i].ShowPage = true;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the validation above ends here, including the two
                    // empty-text cases, and the page stays put.
                    Result errorResult = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                    VProUtils.ShowErrorMessage(this.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), errorResult, ex.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
            }
            return true;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (m_bInitName)
            {
                m_tbJobName.Text = m_ImageJob.DisplayName;
                m_tbDescription.Text = m_ImageJob.Description;
                m_bInitName = false;
            }

            // The folder is prefilled only from the first volume's location, and only while the
            // folder box is empty, so a path typed before re-activation is kept.
            object[] volArr = (object[])m_ImageJob.Volumes;
            if (volArr != null && volArr.Length > 0)
            {
                if (m_tbFolder.Text == null || m_tbFolder.Text.Length == 0)
                {
                    VProObj.IImageLocation loc = m_ImageJob.get_Location((string)volArr[0]);
                    VProObj.FolderLocation fileLoc = loc as VProObj.FolderLocation;
                    VProObj.NetworkLocation netLoc = loc as VProObj.NetworkLocation;

                    // A network location also fills the user name and its stored encrypted
                    // password into the credentials control.
                    if (netLoc != null)
                    {
                        m_networkCredentialsUserControl.UserName = netLoc.NetworkUser;
                        m_networkCredentialsUserControl.SetPassword(netLoc.EncryptedPassword);
                        m_tbFolder.Text = netLoc.Path;
                    }
                    else if (fileLoc != null)
                    {
                        m_tbFolder.Text = fileLoc.Path;
                    }

                    // Whatever either branch set, the box ends up holding the display path that
                    // VProUtils builds from the location.
                    m_tbFolder.Text = VProUtils.GetLocationDisplayPath(loc);
                }
            }

            // When there are no volumes, or no path was found, the protector's default location is
            // applied.
            if (m_tbFolder.Text == null || m_tbFolder.Text.Length == 0)               // default folder loc -- only done once for a backup
                this.UseDefaultFolder_Click(null, null);

            InitNetworkCredentialsState();

            // Example: if jobs named "Base" and "Base (2)" exist, the loop tests "Base" (match,
            // num becomes 2), then "Base (2)" (match, num becomes 3), then "Base (3)", which is
            // free. The first suffix used is therefore (2), names match ignoring case, and a null
            // job list leaves the plain base name.
            if (m_tbJobName.Text.Length == 0)                                                   // init job name to "File and Folder Backup"
            {
                string baseName = VPro.GaldaLia.Resources.StringTable.GetString("UIM_DEFAULT_JOB_NAME_FILE_FOLDER_BACKUP");
                string format = baseName + " ({0})";
                bool lookAgain = true;
                int num = 1;

                object[] jobs = m_Connection.Jobs;

                if (jobs != null)
                {
                    while (lookAgain)
                    {
                        lookAgain = false;
                        foreach (VProObj.ImageJob ij in jobs)
                        {
                            if (String.Compare(baseName, ij.DisplayName, true) == 0)
                            {
                                lookAgain = true;
                                break;
                            }
                        }
                        if (lookAgain)
                        {
                            num++;
                            baseName = String.Format(format, num);
                        }
                    }
                }
                m_tbJobName.Text = baseName;
            }
        }

        public override void Activate()
        {
            // Re-runs the load logic on every activation. m_bInitName and the empty-field checks
            // keep it from overwriting what the user entered.
            this.OnLoad(null, null);
        }
        
        private void Browse_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens at the path currently typed in the box.
                m_FolderBrowser.SelectedPath = m_tbFolder.Text;
                if (DialogResult.OK == m_FolderBrowser.ShowDialog(this))
                {
                    m_tbFolder.Text = m_FolderBrowser.SelectedPath;
                    InitNetworkCredentialsState();
                }
            }
            catch (NotSupportedException)
            {
                // A NotSupportedException from the dialog is reported as a missing-folder error.
                AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UseDefaultFolder_Click(object sender, EventArgs e)
        {
            // The same default location is cast two ways. Network credentials are copied only into
            // fields that are still empty, so values the user already entered are kept.
            VProObj.FolderLocation fLoc = m_Connection.Protector.DefaultImageLocation as VProObj.FolderLocation;
            VProObj.NetworkLocation nLoc = m_Connection.Protector.DefaultImageLocation as VProObj.NetworkLocation;
            if (nLoc != null)
            {
                if (m_networkCredentialsUserControl.UserName.Length == 0)
                {
                    m_networkCredentialsUserControl.UserName = nLoc.NetworkUser;
                }

                if (m_networkCredentialsUserControl.IsPasswordNullOrEmpty)
                {
                    m_networkCredentialsUserControl.SetPassword(nLoc.EncryptedPassword);
                }
            }
            // The folder text changes only when the default is a FolderLocation.
            if (fLoc != null)
            {
                m_tbFolder.Text = VProUtils.GetLocationDisplayPath(fLoc);
            }

            // Called directly so that the Next button and credentials state refresh even when the
            // text did not change and no TextChanged event fired.
            m_tbFolder_TextChanged(null, null);
        }

        public void InitNetworkCredentialsState()
        {
            string strPath = m_tbFolder.Text.Trim();
            // The location type comes from the trimmed folder text; the path that GetLocationType
            // may rewrite through ref is discarded here.
            VProObj.FolderLocation fLoc = (FolderLocation)ProtectorUtils.GetLocationType(m_Connection, ref strPath);

            // The credentials control is editable only for network locations that are not FTP.
            m_networkCredentialsUserControl.Enabled = (fLoc is VProObj.NetworkLocation) && !(fLoc is VProObj.FtpLocation);

            string sHelpText = "";

            if (fLoc is VProObj.ExternalLocation)
            {
                sHelpText = VProUtils.GetExternalDriveHelpText(m_Connection, fLoc);
            }

            // For a location that is not external, the empty string clears any earlier hint.
            m_lblExternalInfo.Text = sHelpText;
        }

        private void Folder_Leave(object sender, EventArgs e)
        {
            // InitializeComponent wires this handler to the description box's Leave event; it
            // re-reads the folder text to refresh the credentials state.
            InitNetworkCredentialsState();
        }

        private void m_tbFolder_TextChanged(object sender, EventArgs e)
        {
            // Empty folder text disables Next. Non-empty text enables it and re-evaluates the
            // credentials control for the new path.
            if (m_tbFolder.Text.Length == 0)
            {
                this.EnableButtonNext = false;
            }
            else
            {
                this.EnableButtonNext = true;
                InitNetworkCredentialsState();
            }

            /*
            * Credentials are not saved when user clicks on Next button, after the 
            * job is modified. The below code is to re-enable Next and Finished buttons, on user input change.
            */
            if (this.ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
            {
                ((UI.Wizards.ClassicWizard)this.ParentForm).UpdatePageButtons();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose() and the designer container
            // exists.
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderProperties));
            this.m_FolderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.m_btnAdvancedOptions = new UI.Controls.SymButton();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_tbJobName = new System.Windows.Forms.TextBox();
            this.m_labelJobName = new System.Windows.Forms.Label();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_labelLocation = new System.Windows.Forms.Label();
            this.m_tbFolder = new System.Windows.Forms.TextBox();
            this.m_lblExternalInfo = new System.Windows.Forms.Label();
            this.m_networkCredentialsUserControl = new VPro.GaldaLia.UCtrlNetCredentials();
            this.SuspendLayout();
            // 
            // m_FolderBrowser
            // 
            resources.ApplyResources(this.m_FolderBrowser, "m_FolderBrowser");
            // 
            // m_btnAdvancedOptions
            // 
            resources.ApplyResources(this.m_btnAdvancedOptions, "m_btnAdvancedOptions");
            this.m_btnAdvancedOptions.Name = "m_btnAdvancedOptions";
            this.m_btnAdvancedOptions.UseVisualStyleBackColor = false;
            this.m_btnAdvancedOptions.Click += new System.EventHandler(this.AdvancedOptions_Click);
            // 
            // m_labelDescription
            // 
            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelDescription.Name = "m_labelDescription";
            // 
            // m_tbDescription
            // 
            this.m_tbDescription.AcceptsReturn = true;
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.Leave += new System.EventHandler(this.Folder_Leave);
            // 
            // m_tbJobName
            // 
            resources.ApplyResources(this.m_tbJobName, "m_tbJobName");
            this.m_tbJobName.Name = "m_tbJobName";
            // 
            // m_labelJobName
            // 
            resources.ApplyResources(this.m_labelJobName, "m_labelJobName");
            this.m_labelJobName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelJobName.Name = "m_labelJobName";
            // 
            // m_btnBrowse
            // 
            resources.ApplyResources(this.m_btnBrowse, "m_btnBrowse");
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_labelLocation
            // 
            resources.ApplyResources(this.m_labelLocation, "m_labelLocation");
            this.m_labelLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelLocation.Name = "m_labelLocation";
            // 
            // m_tbFolder
            // 
            resources.ApplyResources(this.m_tbFolder, "m_tbFolder");
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);
            // 
            // m_lblExternalInfo
            // 
            resources.ApplyResources(this.m_lblExternalInfo, "m_lblExternalInfo");
            this.m_lblExternalInfo.Name = "m_lblExternalInfo";
            // 
            // m_networkCredentialsUserControl
            // 
            resources.ApplyResources(this.m_networkCredentialsUserControl, "m_networkCredentialsUserControl");
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.UserName = "";
            // 
            // WizPageFileFolderProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblExternalInfo);
            this.Controls.Add(this.m_networkCredentialsUserControl);
            this.Controls.Add(this.m_btnAdvancedOptions);
            this.Controls.Add(this.m_labelDescription);
            this.Controls.Add(this.m_tbDescription);
            this.Controls.Add(this.m_tbJobName);
            this.Controls.Add(this.m_labelJobName);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_labelLocation);
            this.Controls.Add(this.m_tbFolder);
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageFileFolderProperties";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
