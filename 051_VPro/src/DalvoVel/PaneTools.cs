/*
 * Builds the Tools pane of the home page, which holds seven clickable feature tiles stacked in one
 * column. The constructor pairs each tile with an index and with the screen slot it has in the
 * designer layout. CheckHideItems then decides from file checks and the connected agent's
 * abilities which tiles to show or enable, and PackIt moves the visible tiles up into the first
 * free slots so hidden ones leave no gaps. Setting Connection runs this check again. Click
 * handlers either validate the connection before opening a wizard or dialog, start an external
 * program, or raise an event for the host form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

using UI.Controls;
using VPro.GaldaLia;
using VPro.GaldaLia.UserControls;
using VProAuto;
using VProObj;

namespace VPro.DalvoVel
{
    public class PaneTools : HomePagePane
    {

        #region Members

        VProConnection m_Connection;

        private string m_sBrowserProgram;

        /// <summary>
        /// Each index stays -1 until the constructor assigns it. It indexes m_baShowItem, m_paLoc
        /// and m_caFeature in parallel, and the order of assignment in the constructor sets the
        /// display order.
        /// </summary>
        int ITEM_OPTIMIZE_STORAGE = -1;
        int ITEM_COPY_POINT = -1;
        int ITEM_BROWSER = -1;
        int ITEM_DRIVE_COPY = -1;
        int ITEM_ELNETEC = -1;
        int ITEM_CREATE_SRD = -1;
        int ITEM_DOWNLOAD_OPENSTORAGE_FILES = -1;

        /// <summary>
        /// PackIt reads every index below this size, so the constructor must put a control in each
        /// one.
        /// </summary>
        const int m_iListSize = 7;
        private bool[] m_baShowItem = new bool[m_iListSize];
        /// <summary>
        /// These are layout slots, not per-control positions: PackIt gives the n-th visible tile
        /// the n-th stored location.
        /// </summary>
        private Point[] m_paLoc = new Point[m_iListSize];
        private Control[] m_caFeature = new Control[m_iListSize];
        private bool m_bShowBrowser;
        private bool m_bShowELNETEC;
        private string m_sELNETECProgram;

        private IContainer components;
        private UCtrlFeature m_featureManageBackup;
        private UCtrlFeature m_featureRunGranularRestore;
        private UCtrlFeature m_featureRunBrowser;
        private UCtrlFeature m_featureCopyRecoveryPoint;
        private UCtrlFeature m_featureCopyDrive;
        private UCtrlFeature m_featureCreateSRD;
        private UCtrlFeature m_featureDownloadOpenStorageFiles;

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PaneTools()
            : base()
        {
            //
            // This call is required by the Windows Form Designer.
            //
            InitializeComponent();

            // The browser is looked for in a Browser folder beside the startup folder. The
            // granular restore program must sit in the startup folder itself.
            m_sBrowserProgram = Application.StartupPath + "\\..\\Browser\\V2iBrowser.exe";
            m_sELNETECProgram = Application.StartupPath + "\\GranularRestore.exe";
            // If a check throws, the flag it had not yet set stays false, and the matching tile is
            // later hidden.
            try
            {
                m_bShowBrowser = File.Exists(m_sBrowserProgram);
                m_bShowELNETEC = File.Exists(m_sELNETECProgram);
            }
            catch { }

            // Every tile starts out visible. Only drive copy, browser and granular restore are
            // later changed through ShowItem.
            for (int i = 0; i < m_iListSize; i++)
                m_baShowItem[i] = true;

            // Each block takes the next index for both the tile and its slot. For example,
            // granular restore gets index 1 and the slot at (34, 91). Reordering these blocks
            // reorders the packed layout.
            int ii = 0;
            ITEM_OPTIMIZE_STORAGE = ii;
            m_caFeature[ii] = m_featureManageBackup;
            m_paLoc[ii++] = m_featureManageBackup.Location;

            ITEM_ELNETEC = ii;
            m_caFeature[ii] = m_featureRunGranularRestore;
            m_paLoc[ii++] = m_featureRunGranularRestore.Location;

            ITEM_BROWSER = ii;
            m_caFeature[ii] = m_featureRunBrowser;
            m_paLoc[ii++] = m_featureRunBrowser.Location;

            ITEM_COPY_POINT = ii;
            m_caFeature[ii] = m_featureCopyRecoveryPoint;
            m_paLoc[ii++] = m_featureCopyRecoveryPoint.Location;

            ITEM_DRIVE_COPY = ii;
            m_caFeature[ii] = m_featureCopyDrive;
            m_paLoc[ii++] = m_featureCopyDrive.Location;

            ITEM_CREATE_SRD = ii;
            m_caFeature[ii] = m_featureCreateSRD;
            m_paLoc[ii++] = m_featureCreateSRD.Location;

            ITEM_DOWNLOAD_OPENSTORAGE_FILES = ii;
            m_caFeature[ii] = m_featureDownloadOpenStorageFiles;
            m_paLoc[ii++] = m_featureDownloadOpenStorageFiles.Location;

            // m_Connection is still null here, so all agent abilities read as false. Drive copy
            // shows only when GaldaLiaConfig.AllowDriveCopy is set, and the recovery-disk and
            // download tiles start disabled until a connection is assigned.
            CheckHideItems();
        }
        #endregion


        #region UI

        /// <summary>
        /// Load strings for the pane.
        /// </summary>
        public void LoadStrings()
        {
            // Replaces the designer's placeholder texts, which start with "*", with localized
            // strings from the string table.
            HeaderText = Resources.StringTable.GetString("TITLE_TOOLS");
            m_featureManageBackup.FeatureName = Resources.StringTable.GetString("LINK_OPTIMIZE_RECOVERY_STORAGE");
            m_featureManageBackup.FeatureDescription = Resources.StringTable.GetString("MSG_OPTIMIZE_RECOVERY_STORAGE");
            m_featureRunGranularRestore.FeatureName = Resources.StringTable.GetString("LINK_VIEW_CONTENTS_OF_ELNETEC");
            m_featureRunGranularRestore.FeatureDescription = Resources.StringTable.GetString("MSG_VIEW_CONTENTS_OF_ELNETEC");
            m_featureRunBrowser.FeatureName = Resources.StringTable.GetString("LINK_VIEW_CONTENTS_OF_RP");
            m_featureRunBrowser.FeatureDescription = Resources.StringTable.GetString("MSG_VIEW_CONTENTS_OF_RP");
            m_featureCopyRecoveryPoint.FeatureName = Resources.StringTable.GetString("LINK_ARCHIVE_RECOVERY_POINT");
            m_featureCopyRecoveryPoint.FeatureDescription = Resources.StringTable.GetString("MSG_ARCHIVE_RECOVERY_POINT");
            m_featureCopyDrive.FeatureName = Resources.StringTable.GetString("LINK_COPY_HARDDRIVE");
            m_featureCopyDrive.FeatureDescription = Resources.StringTable.GetString("MSG_COPY_HARDDRIVE");
            m_featureCreateSRD.FeatureName = Resources.StringTable.GetString("LINK_TASKS_CREATE_SRD");
            m_featureCreateSRD.FeatureDescription = Resources.StringTable.GetString("MSG_TASKS_CREATE_SRD");
            m_featureDownloadOpenStorageFiles.FeatureName = Resources.StringTable.GetString("LINK_TASKS_DOWNLOAD_OPENSTORAGE_FILES");
            m_featureDownloadOpenStorageFiles.FeatureDescription = Resources.StringTable.GetString("MSG_TASKS_DOWNLOAD_OPENSTORAGE_FILES");
        }
        #endregion

        /// <summary>
        /// Strings are loaded when the pane's Load event fires, not in the constructor.
        /// </summary>
        private void PaneTools_Load(object sender, EventArgs e)
        {
            LoadStrings();
        }

        private bool ShouldShowBrowser()
        {
            return m_bShowBrowser;
        }

        private bool IsGranularRestoreOptionToDisplay()
        {
            return m_bShowELNETEC;
        }

        private void CheckHideItems()
        {
            bool bCanCopyVolume = false;
            bool bLocalMachine = false;
            bool bOffsiteCopyCloudCapable = false;

            // Any exception is swallowed, for example when a cast to an ability interface fails.
            // Because the flags are assigned in order, a failing IAgentAbilities6 cast still keeps
            // the volume-copy and local-machine results, while the cloud flag stays false.
            try
            {
                if (m_Connection != null)
                {
                    IProtectorAuto auto = m_Connection.Protector;
                    IAgentAbilities3 abilities = (IAgentAbilities3)auto.Abilities;
                    bCanCopyVolume = ((IAgentAbilities3)abilities).VolumeCopy;
                    bLocalMachine = m_Connection.IsLocalComputer;
                    bOffsiteCopyCloudCapable = ((IAgentAbilities6)abilities).OffsiteCopyToCloud;
                }
            }
            catch
            {
            }

            // ShowItem only records a flag, which takes effect through PackIt. EnableItem changes
            // the control at once, so the recovery-disk and download tiles stay in place and are
            // greyed out rather than removed.
            ShowItem(ITEM_DRIVE_COPY, (GaldaLiaConfig.AllowDriveCopy || bCanCopyVolume));
            ShowItem(ITEM_BROWSER, m_bShowBrowser);
            ShowItem(ITEM_ELNETEC, m_bShowELNETEC);
            EnableItem(ITEM_CREATE_SRD, bLocalMachine);
            EnableItem(ITEM_DOWNLOAD_OPENSTORAGE_FILES, bOffsiteCopyCloudCapable);

            PackIt();
        }

        /// <summary>
        /// Walks the tiles in index order and hands out slots one by one to visible tiles only.
        /// Example: if the browser (index 2) is hidden, tiles 0 and 1 keep their slots, copy point
        /// (3) moves up to (34, 162), the following tiles shift up one slot each, and the last slot
        /// is left empty. A hidden tile keeps its old location but is made invisible.
        /// </summary>
        private void PackIt()
        {
            int index = 0;
            for (int i = 0; i < m_iListSize; i++)
            {
                m_caFeature[i].Visible = m_baShowItem[i];
                if (m_baShowItem[i])
                {
                    if (index != i)
                    {
                        m_caFeature[i].Location = m_paLoc[index];
                    }
                    else
                    {
                        m_caFeature[i].Location = m_paLoc[index];
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Has no visible effect until PackIt runs.
        /// </summary>
        private void ShowItem(int iItem, bool bVisible)
        {
            m_baShowItem[iItem] = bVisible;
        }

        private void EnableItem(int iItem, bool bEnable)
        {
            m_caFeature[iItem].Enabled = bEnable;
        }

        /// <summary>
        /// Validates the connection
        /// </summary>
        /// <returns>Returns true if connection is valid</returns>
        /// <remarks>Should always validate the connection first
        /// before attempting to work with it.</remarks>
        protected bool ValidateConnection()
        {
            // Validation runs under a wait cursor. The result is whatever IsConnected reports
            // afterwards, and with no connection the method returns false without contacting
            // anything.
            if (m_Connection != null)
            {
                this.Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                this.Cursor = Cursors.Default;
                return m_Connection.IsConnected;
            }
            return false;
        }

        /// <summary>
        /// Sets the connection status.
        /// </summary>
        /// <param name="bConnected">true if connected</param>
        public void SetConnected(bool bConnected)
        {
        }

        /// <summary>
        /// Sets the current connection.
        /// </summary>
        public VProConnection Connection
        {
            // Write-only. Each assignment, including null, re-runs CheckHideItems so tile
            // visibility and enabled state follow the current agent.
            set
            {
                m_Connection = value;
                SetConnected(value != null);
                CheckHideItems();
            }
        }



        private void ManageBackupDestination_FeatureClicked()
        {
            // The size-quota UI runs only when the connection validates; otherwise the click does
            // nothing.
            if (ValidateConnection())
                UIMainUtils.EnforceSizeQuotas(ParentForm, m_Connection, null, null);
        }

        private void RunGranularRestore_FeatureClicked()
        {
            try
            {
                // If the start fails, the exception message is shown together with the launch
                // error code instead of being thrown.
                System.Diagnostics.Process.Start(m_sELNETECProgram);
            }
            catch (Exception ex)
            {
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_LAUNCH_ELNETEC"), ex.Message);
            }
        }

        private void RunBrowser_FeatureClicked()
        {
            try
            {
                System.Diagnostics.Process.Start(m_sBrowserProgram);
            }
            catch (Exception ex)
            {
                Result rt = new Result("ERR_LAUNCH_IMAGE_BROWSER");
                VProUtils.ShowErrorMessage(Handle, Text, rt, ex.Message);
            }
        }

        private void CopyRecoveryPoint_FeatureClicked()
        {
            if (ValidateConnection())
            {
                WizardArchive wiz = new WizardArchive(m_Connection, null);
                wiz.ShowDialog(this);
            }
        }

        private void CopyDrive_FeatureClicked()
        {
            if (ValidateConnection())
                VProUtils.ShowWizardCopyVolume(m_Connection, ParentForm, null);
        }

        /// <summary>
        /// Check if user wants to create a customized SRD
        /// </summary>
        public event EventHandler CustomizeSrdFeatureClicked;
        /// <summary>
        /// Does not validate the connection. It only raises CustomizeSrdFeatureClicked for the
        /// host, and when nothing is subscribed the click does nothing.
        /// </summary>
        private void CreateSRD_FeatureClicked()
        {
            if (CustomizeSrdFeatureClicked != null)
                CustomizeSrdFeatureClicked(this, EventArgs.Empty);
        }

        private void DownloadOpenStorageFiles_FeatureClicked()
        {
            if (ValidateConnection())
            {
                // If the access check fails, the method returns before the file browser is opened.
                if (UIMainUtils.CheckControlAccess(m_Connection, ParentForm) == false)
                    return;

                // Builds a file-dialog filter in "description|patterns" form: a localized
                // description followed by three semicolon-separated extensions.
                string downloadFileFilter = Resources.StringTable.GetString("OST_DOWNLOAD_FILE_FILTER_DESCRIPTION") + "|*.v2i;*.iv2i;*.sv2i";

                DlgOpenStorageFileBrowser dlg = new DlgOpenStorageFileBrowser(m_Connection, null, null, downloadFileFilter);
                dlg.ShowDialog(this);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, and only when
            // it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_featureManageBackup = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureRunGranularRestore = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureRunBrowser = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureCopyRecoveryPoint = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureCopyDrive = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureCreateSRD = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.m_featureDownloadOpenStorageFiles = new VPro.GaldaLia.UserControls.UCtrlFeature();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(550, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_featureDownloadOpenStorageFiles);
            this.ContentPanel.Controls.Add(this.m_featureCreateSRD);
            this.ContentPanel.Controls.Add(this.m_featureCopyDrive);
            this.ContentPanel.Controls.Add(this.m_featureCopyRecoveryPoint);
            this.ContentPanel.Controls.Add(this.m_featureRunBrowser);
            this.ContentPanel.Controls.Add(this.m_featureRunGranularRestore);
            this.ContentPanel.Controls.Add(this.m_featureManageBackup);
            this.ContentPanel.Location = new System.Drawing.Point(0, 22);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(550, 525);
            // 
            // m_featureManageBackup
            // 
            this.m_featureManageBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureManageBackup.FeatureDescription = "*Optimize the hard drive space being used for storing backups of my computer.";
            this.m_featureManageBackup.FeatureImage = Properties.Resources.Manage_Bkp_Dest_32;
            this.m_featureManageBackup.FeatureName = "*Manage Backup Destination";
            this.m_featureManageBackup.Location = new System.Drawing.Point(34, 20);
            this.m_featureManageBackup.Name = "m_featureManageBackup";
            this.m_featureManageBackup.Size = new System.Drawing.Size(500, 65);
            this.m_featureManageBackup.TabIndex = 0;
            this.m_featureManageBackup.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.ManageBackupDestination_FeatureClicked);
            // 
            // m_featureRunGranularRestore
            // 
            this.m_featureRunGranularRestore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureRunGranularRestore.FeatureDescription = "*View and recover files and folders, exchange mail and sharepoint within recovery points.";
            this.m_featureRunGranularRestore.FeatureImage = Properties.Resources.Run_ELNETEC_32;
            this.m_featureRunGranularRestore.FeatureName = "*Run Granular Restore option";
            this.m_featureRunGranularRestore.Location = new System.Drawing.Point(34, 91);
            this.m_featureRunGranularRestore.Name = "m_featureRunGranularRestore";
            this.m_featureRunGranularRestore.Size = new System.Drawing.Size(500, 65);
            this.m_featureRunGranularRestore.TabIndex = 1;
            this.m_featureRunGranularRestore.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RunGranularRestore_FeatureClicked);
            // 
            // m_featureRunBrowser
            // 
            this.m_featureRunBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureRunBrowser.FeatureDescription = "*View and recover files within recovery points.";
            this.m_featureRunBrowser.FeatureImage = Properties.Resources.Run_Recv_Browser_32;
            this.m_featureRunBrowser.FeatureName = "*View Contents of Recovery Points";
            this.m_featureRunBrowser.Location = new System.Drawing.Point(34, 162);
            this.m_featureRunBrowser.Name = "m_featureRunBrowser";
            this.m_featureRunBrowser.Size = new System.Drawing.Size(500, 65);
            this.m_featureRunBrowser.TabIndex = 2;
            this.m_featureRunBrowser.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RunBrowser_FeatureClicked);
            // 
            // m_featureCopyRecoveryPoint
            // 
            this.m_featureCopyRecoveryPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureCopyRecoveryPoint.FeatureDescription = "*Copy an existing recovery point to CD or DVD.";
            this.m_featureCopyRecoveryPoint.FeatureImage = Properties.Resources.Copy_Recv_Point_32;
            this.m_featureCopyRecoveryPoint.FeatureName = "*Copy Recovery Point";
            this.m_featureCopyRecoveryPoint.Location = new System.Drawing.Point(34, 233);
            this.m_featureCopyRecoveryPoint.Name = "m_featureCopyRecoveryPoint";
            this.m_featureCopyRecoveryPoint.Size = new System.Drawing.Size(500, 65);
            this.m_featureCopyRecoveryPoint.TabIndex = 3;
            this.m_featureCopyRecoveryPoint.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.CopyRecoveryPoint_FeatureClicked);
            // 
            // m_featureCopyDrive
            // 
            this.m_featureCopyDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureCopyDrive.FeatureDescription = "*When upgrading or adding a second hard drive, copy all existing files, programs, and settings directly onto the new drive.";
            this.m_featureCopyDrive.FeatureImage = Properties.Resources.Copy_Drive_32;
            this.m_featureCopyDrive.FeatureName = "*Copy My Hard Drive";
            this.m_featureCopyDrive.Location = new System.Drawing.Point(34, 304);
            this.m_featureCopyDrive.Name = "m_featureCopyDrive";
            this.m_featureCopyDrive.Size = new System.Drawing.Size(500, 65);
            this.m_featureCopyDrive.TabIndex = 4;
            this.m_featureCopyDrive.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.CopyDrive_FeatureClicked);
            // 
            // m_featureCreateSRD
            // 
            this.m_featureCreateSRD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureCreateSRD.FeatureDescription = "*Create a customized Jalnelor System Recovery Disk.";
            this.m_featureCreateSRD.FeatureImage = Properties.Resources.icn_CreateRecovDisk_32;
            this.m_featureCreateSRD.FeatureName = "*Create Recovery Disk";
            this.m_featureCreateSRD.Location = new System.Drawing.Point(34, 376);
            this.m_featureCreateSRD.Name = "m_featureCreateSRD";
            this.m_featureCreateSRD.Size = new System.Drawing.Size(500, 65);
            this.m_featureCreateSRD.TabIndex = 5;
            this.m_featureCreateSRD.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.CreateSRD_FeatureClicked);
            // 
            // m_featureDownloadOpenStorageFiles
            // 
            this.m_featureDownloadOpenStorageFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureDownloadOpenStorageFiles.FeatureDescription = "*Download OpenStorage Files";
            this.m_featureDownloadOpenStorageFiles.FeatureImage = Properties.Resources.icn_CloudOS_download_32;
            this.m_featureDownloadOpenStorageFiles.FeatureName = "*Download OpenStorage Files";
            this.m_featureDownloadOpenStorageFiles.Location = new System.Drawing.Point(34, 451);
            this.m_featureDownloadOpenStorageFiles.Name = "m_featureDownloadOpenStorageFiles";
            this.m_featureDownloadOpenStorageFiles.Size = new System.Drawing.Size(500, 65);
            this.m_featureDownloadOpenStorageFiles.TabIndex = 6;
            this.m_featureDownloadOpenStorageFiles.FeatureClicked += new VPro.GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.DownloadOpenStorageFiles_FeatureClicked);
            // 
            // PaneTools
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Tools";
            this.Name = "PaneTools";
            this.Size = new System.Drawing.Size(550, 547);
            this.Load += new System.EventHandler(this.PaneTools_Load);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
