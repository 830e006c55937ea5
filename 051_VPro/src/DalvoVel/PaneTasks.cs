/*
 * A Windows Forms home-page pane that shows six task links in three titled sections: backup,
 * recovery and virtual conversion. The designer code builds and positions the controls, and the
 * Load event swaps their placeholder texts for string-table entries. Assigning the Connection
 * property stores the agent connection and enables or disables the links through SetConnected.
 * Each click revalidates that connection before opening a modal dialog or wizard owned by this
 * pane. Until a non-null connection is assigned, every click handler does nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.Win32;


using VProObj;
using UI.Controls;
using UI.Forms;

using VPro.GaldaLia;
using VPro.GaldaLia.UserControls;

using VPro.DalvoVel.Resources;

namespace VPro.DalvoVel
{
	// ------------------------------------------------------------------
	/// <summary>
	/// Summary description for PaneTasks.
	/// </summary>
	public class PaneTasks : UI.Controls.HomePagePane
    {
        /// <summary>
        /// Written only through the Connection setter and read by every click handler; null means
        /// no agent is available.
        /// </summary>
        private VProConnection m_Connection;

		// -------------------------------------------------------------------
		#region Constructor & Dispose
        public PaneTasks()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Title fonts are set after InitializeComponent so they override designer defaults;
            // the three section titles share the same size and bold style.
            mlblTitleRecovery.Font = UI.Themes.Enterprise.GetEnterpriseFont( GaldaLia.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
            mlblTitleBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont( GaldaLia.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
            mlblTitleConversion.Font = UI.Themes.Enterprise.GetEnterpriseFont( GaldaLia.VProConsts.FONT_SIZE_PAGE_LINK, FontStyle.Bold );
        }		// -------------------------------------------------------------------
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing; the base class releases the
			// rest.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		// -------------------------------------------------------------------
		#region Windows Designer Generated Code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label mlblTitleBackup;
        private System.Windows.Forms.Label mlblTitleRecovery;
        private System.Windows.Forms.Label mlblTitleConversion;
        /// <summary>
        /// Layout stacks two 65-pixel features under each title with a 6-pixel gap. For example,
        /// the backup title sits at y 7 and its features at 42 and 113 (42 + 65 + 6 = 113); the
        /// same pattern repeats at 188/215/286 and 369/396/467.
        /// </summary>
        private GaldaLia.UserControls.UCtrlFeature m_featureBackupMyComputerNow;
        private GaldaLia.UserControls.UCtrlFeature m_featureOneTimeBackup;
        private GaldaLia.UserControls.UCtrlFeature m_featureRecoverMyComputer;
        private GaldaLia.UserControls.UCtrlFeature m_featureRecoverMyFiles;
        private GaldaLia.UserControls.UCtrlFeature m_featureRunOrManageConversion;
        private GaldaLia.UserControls.UCtrlFeature m_featureOneTimeConversion;		// ---------------------------------------------------------------
		/// <summary>
		/// This method is required for Windows.Forms Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mlblTitleBackup = new System.Windows.Forms.Label();
            this.mlblTitleRecovery = new System.Windows.Forms.Label();
            this.mlblTitleConversion = new System.Windows.Forms.Label();
            this.m_featureBackupMyComputerNow = new GaldaLia.UserControls.UCtrlFeature();
            this.m_featureOneTimeBackup = new GaldaLia.UserControls.UCtrlFeature();
            this.m_featureRecoverMyComputer = new GaldaLia.UserControls.UCtrlFeature();
            this.m_featureRecoverMyFiles = new GaldaLia.UserControls.UCtrlFeature();
            this.m_featureRunOrManageConversion = new GaldaLia.UserControls.UCtrlFeature();
            this.m_featureOneTimeConversion = new GaldaLia.UserControls.UCtrlFeature();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(550, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_featureOneTimeConversion);
            this.ContentPanel.Controls.Add(this.m_featureRunOrManageConversion);
            this.ContentPanel.Controls.Add(this.m_featureRecoverMyFiles);
            this.ContentPanel.Controls.Add(this.m_featureRecoverMyComputer);
            this.ContentPanel.Controls.Add(this.m_featureOneTimeBackup);
            this.ContentPanel.Controls.Add(this.m_featureBackupMyComputerNow);
            this.ContentPanel.Controls.Add(this.mlblTitleConversion);
            this.ContentPanel.Controls.Add(this.mlblTitleBackup);
            this.ContentPanel.Controls.Add(this.mlblTitleRecovery);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(550, 567);
            // 
            // mlblTitleBackup
            // 
            this.mlblTitleBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblTitleBackup.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleBackup.Location = new System.Drawing.Point(23, 7);
            this.mlblTitleBackup.Name = "mlblTitleBackup";
            this.mlblTitleBackup.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleBackup.TabIndex = 0;
            this.mlblTitleBackup.Text = "*Backup";
            // 
            // mlblTitleRecovery
            // 
            this.mlblTitleRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblTitleRecovery.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleRecovery.Location = new System.Drawing.Point(23, 188);
            this.mlblTitleRecovery.Name = "mlblTitleRecovery";
            this.mlblTitleRecovery.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleRecovery.TabIndex = 3;
            this.mlblTitleRecovery.Text = "*Recovery";
            // 
            // mlblTitleConversion
            // 
            this.mlblTitleConversion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mlblTitleConversion.BackColor = System.Drawing.Color.Transparent;
            this.mlblTitleConversion.Location = new System.Drawing.Point(23, 369);
            this.mlblTitleConversion.Name = "mlblTitleConversion";
            this.mlblTitleConversion.Size = new System.Drawing.Size(482, 24);
            this.mlblTitleConversion.TabIndex = 6;
            this.mlblTitleConversion.Text = "*Virtual Conversions";
            // 
            // m_featureBackupMyComputerNow
            // 
            this.m_featureBackupMyComputerNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureBackupMyComputerNow.FeatureDescription = "*Run, define, remove or edit an existing backup.";
            this.m_featureBackupMyComputerNow.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.Run_or_Manage_32));
            this.m_featureBackupMyComputerNow.FeatureName = "*Run or Manage Backups";
            this.m_featureBackupMyComputerNow.Location = new System.Drawing.Point(34, 42);
            this.m_featureBackupMyComputerNow.Name = "m_featureBackupMyComputerNow";
            this.m_featureBackupMyComputerNow.Size = new System.Drawing.Size(500, 65);
            this.m_featureBackupMyComputerNow.TabIndex = 1;
            this.m_featureBackupMyComputerNow.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.BackupMyComputerNow_FeatureClicked);
            // 
            // m_featureOneTimeBackup
            // 
            this.m_featureOneTimeBackup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureOneTimeBackup.FeatureDescription = "*Do a one time backup of my computer.";
            this.m_featureOneTimeBackup.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.One_Time_Backup_32));
            this.m_featureOneTimeBackup.FeatureName = "*One Time Backup";
            this.m_featureOneTimeBackup.Location = new System.Drawing.Point(34, 113);
            this.m_featureOneTimeBackup.Name = "m_featureOneTimeBackup";
            this.m_featureOneTimeBackup.Size = new System.Drawing.Size(500, 65);
            this.m_featureOneTimeBackup.TabIndex = 2;
            this.m_featureOneTimeBackup.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.OneTimeBackup_FeatureClicked);
            // 
            // m_featureRecoverMyComputer
            // 
            this.m_featureRecoverMyComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureRecoverMyComputer.FeatureDescription = "*Recover my computer or a single drive to a specific time and day when it was work" +
                "ing correctly.  ";
            this.m_featureRecoverMyComputer.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.Recover_Computer_32));
            this.m_featureRecoverMyComputer.FeatureName = "*Recover My Computer";
            this.m_featureRecoverMyComputer.Location = new System.Drawing.Point(34, 215);
            this.m_featureRecoverMyComputer.Name = "m_featureRecoverMyComputer";
            this.m_featureRecoverMyComputer.Size = new System.Drawing.Size(500, 65);
            this.m_featureRecoverMyComputer.TabIndex = 4;
            this.m_featureRecoverMyComputer.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RecoverMyComputer_FeatureClicked);
            // 
            // m_featureRecoverMyFiles
            // 
            this.m_featureRecoverMyFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureRecoverMyFiles.FeatureDescription = "*Recover specific files or folders that have been lost, damaged, changed, or dele" +
                "ted.";
            this.m_featureRecoverMyFiles.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.Recover_Files_32));
            this.m_featureRecoverMyFiles.FeatureName = "*Recover My Files";
            this.m_featureRecoverMyFiles.Location = new System.Drawing.Point(34, 286);
            this.m_featureRecoverMyFiles.Name = "m_featureRecoverMyFiles";
            this.m_featureRecoverMyFiles.Size = new System.Drawing.Size(500, 65);
            this.m_featureRecoverMyFiles.TabIndex = 5;
            this.m_featureRecoverMyFiles.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RecoverMyFiles_FeatureClicked);
            // 
            // m_featureRunOrManageConversion
            // 
            this.m_featureRunOrManageConversion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureRunOrManageConversion.FeatureDescription = "*Run, define, remove or edit an existing conversion job.";
            this.m_featureRunOrManageConversion.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.Manage_P2V_32));
            this.m_featureRunOrManageConversion.FeatureName = "*Run or Manage Virtual Conversions";
            this.m_featureRunOrManageConversion.Location = new System.Drawing.Point(34, 396);
            this.m_featureRunOrManageConversion.Name = "m_featureRunOrManageConversion";
            this.m_featureRunOrManageConversion.Size = new System.Drawing.Size(500, 65);
            this.m_featureRunOrManageConversion.TabIndex = 7;
            this.m_featureRunOrManageConversion.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.RunOrManageConversion_FeatureClicked);
            // 
            // m_featureOneTimeConversion
            // 
            this.m_featureOneTimeConversion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_featureOneTimeConversion.FeatureDescription = "*Do a one time conversion of my computer.";
            this.m_featureOneTimeConversion.FeatureImage = ((System.Drawing.Image)(global::VPro.DalvoVel.Properties.Resources.Convert_32_OneTime));
            this.m_featureOneTimeConversion.FeatureName = "*One Time Virtual Conversion";
            this.m_featureOneTimeConversion.Location = new System.Drawing.Point(34, 467);
            this.m_featureOneTimeConversion.Name = "m_featureOneTimeConversion";
            this.m_featureOneTimeConversion.Size = new System.Drawing.Size(500, 65);
            this.m_featureOneTimeConversion.TabIndex = 8;
            this.m_featureOneTimeConversion.FeatureClicked += new GaldaLia.UserControls.UCtrlFeature.FeatureClickedDelegate(this.OneTimeConversion_FeatureClicked);
            // 
            // PaneTasks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Tasks";
            this.Name = "PaneTasks";
            this.Size = new System.Drawing.Size(550, 589);
            this.Load += new System.EventHandler(this.PaneTasks_Load);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }		
		#endregion
		// -------------------------------------------------------
		#region Strings and Images
        public void LoadStrings()
        {
            // Designer texts marked with an asterisk are placeholders; this replaces every visible
            // string from the string table when the pane loads.
            HeaderText = StringTable.GetString( "TILE_TASKS" );
            // Each section title is loaded before the two feature names and descriptions that sit
            // under it.
            mlblTitleBackup.Text = StringTable.GetString( "TITLE_BACKUP" );
            m_featureBackupMyComputerNow.FeatureName = StringTable.GetString( "LINK_RUN_BACKUP" );
            m_featureBackupMyComputerNow.FeatureDescription = StringTable.GetString( "MSG_BACKUP_NOW" );

            m_featureOneTimeBackup.FeatureName = StringTable.GetString( "LINK_ONE_TIME_BACKUP" );
            m_featureOneTimeBackup.FeatureDescription = StringTable.GetString( "MSG_ONE_TIME_BACKUP" );

            mlblTitleRecovery.Text = StringTable.GetString( "TITLE_RECOVERY" );
            m_featureRecoverMyComputer.FeatureName = StringTable.GetString( "LINK_RECOVER_COMPUTER" );
            m_featureRecoverMyComputer.FeatureDescription = StringTable.GetString( "MSG_RECOVER_COMPUTER" );

            m_featureRecoverMyFiles.FeatureName = StringTable.GetString( "LINK_RECOVER_FILES" );
            m_featureRecoverMyFiles.FeatureDescription = StringTable.GetString( "MSG_RECOVER_FILES" );

            mlblTitleConversion.Text = StringTable.GetString( "TITLE_CONVERSION" );
            m_featureRunOrManageConversion.FeatureName = StringTable.GetString( "LINK_CONVERT_RECOVERY_POINT_TO_VIRTUAL" );
            m_featureRunOrManageConversion.FeatureDescription = StringTable.GetString( "MSG_CONVERT_RECOVERY_POINT_TO_VIRTUAL" );

            m_featureOneTimeConversion.FeatureName = StringTable.GetString( "LINK_CONVERT_ONETIME" );
            m_featureOneTimeConversion.FeatureDescription = StringTable.GetString( "MSG_CONVERT_ONETIME" );
        }
		#endregion
		// -------------------------------------------------------
		#region Public Methods
        private void PaneTasks_Load(object sender, EventArgs e)
        {
            // Strings load on Load instead of in the constructor, after the designer has built the
            // controls.
            LoadStrings();
        }

        /// <summary>
        /// Returns false when no connection has been set; otherwise revalidates against the agent
        /// and reports the state afterwards, so a dropped agent is caught at click time.
        /// </summary>
        protected bool ValidateConnection()
        {
            // With no connection the handlers skip validation entirely and report not connected.
            if ( m_Connection != null )
            {
                // The wait cursor covers the blocking validation call. If ValidateConnection
                // throws, the wait cursor stays because there is no finally block.
                Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                Cursor = Cursors.Default;
                // The flag is read after the validation call, so it reflects the refreshed state
                // rather than the one stored by the setter.
                return m_Connection.IsConnected;
            }
            return false;
        }

        /// <summary>
        /// Section title labels are greyed along with their features so that a whole section looks
        /// unavailable. When bConnected is true this reads m_Connection.AgentVersion, so a
        /// connection must already be stored; the Connection setter ensures this by passing true
        /// only for a non-null value.
        /// </summary>
        public void SetConnected( bool bConnected )
        {
            mlblTitleBackup.Enabled = bConnected;
            m_featureBackupMyComputerNow.Enabled = bConnected;
            m_featureOneTimeBackup.Enabled = bConnected;

            mlblTitleRecovery.Enabled = bConnected;
            m_featureRecoverMyComputer.Enabled = bConnected;
            m_featureRecoverMyFiles.Enabled = bConnected;

            // One-time conversion is never disabled here, so it stays usable with no connection
            // and is gated only by ValidateConnection when clicked.
            m_featureRunOrManageConversion.Enabled = bConnected;

            // Agent version is checked only when connected and known: an empty or null version
            // leaves the conversion manager enabled, and only a known version without scheduled
            // conversion support disables it.
            if ( bConnected && !string.IsNullOrEmpty( m_Connection.AgentVersion ) && !VProUtils.AgentVersionSupportsScheduledP2V( m_Connection.AgentVersion ) )
            {
                // This overrides the plain bConnected assignment above. For example, a connected
                // agent whose version fails the scheduled check ends with this link disabled while
                // the other links stay enabled.
                m_featureRunOrManageConversion.Enabled = false;
            }
        }

        /// <summary>
        /// Write-only: there is no getter, so other code cannot read the connection back from the
        /// pane.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
                // Setting a null connection disables the tasks; a non-null one enables them before
                // any validation, so each click handler validates again.
                SetConnected( value != null );
            }
        }

		#endregion

		// -------------------------------------------------------------------
		#region Events
        public void BackupMyComputerNow_FeatureClicked( object sender, EventArgs e )
        {
            // The event signature only forwards to the parameterless overload, so other code can
            // start this task without an event source.
            BackupMyComputerNow_FeatureClicked();
        }

        /// <summary>
        /// Runs scheduled backups or manages them in a modal dialog owned by this pane.
        /// </summary>
        public void BackupMyComputerNow_FeatureClicked()
        {
            // A failed validation simply returns without any message, leaving the pane unchanged.
            if ( ValidateConnection() )
            {
                // The dialog gets the shared connection and the BACKUP_NOW job mode; this pane
                // does not keep a reference to it after it closes.
                DlgBackupMyComputerNow backupMyComputerNowDlg = new DlgBackupMyComputerNow( m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW );
                backupMyComputerNowDlg.ShowDialog( this );
            }
        }

        /// <summary>
        /// Same forwarding pattern as the backup handler, but the parameterless overload it calls
        /// is private.
        /// </summary>
        public void OneTimeBackup_FeatureClicked( object sender, EventArgs e )
        {
            OneTimeBackup_FeatureClicked();
        }

        /// <summary>
        /// Unlike the other handlers, this one adds a user-level access check after validation and
        /// stops silently when access is refused.
        /// </summary>
        private void OneTimeBackup_FeatureClicked()
        {
            if ( ValidateConnection() )
            {
                // Check user level access to client
                if ( !UIMainUtils.CheckControlAccess( m_Connection, ParentForm ) )
                {
                    return;
                }

                // A fresh job object for each click, so a cancelled wizard leaves nothing behind
                // for the next one-time backup.
                ImageJob imgJob = new ImageJobClass();
                // The wizard receives the connection together with the new job.
                WizardCreateImage wizCreateImage = new WizardCreateImage( m_Connection, imgJob, true );
                // Shown modally, so the pane waits until the wizard closes before control returns.
                wizCreateImage.ShowDialog( this );
            }
        }

        public void RecoverMyComputer_FeatureClicked( object sender, EventArgs e )
        {
            RecoverMyComputer_FeatureClicked();
        }

        /// <summary>
        /// Opens the restore-point date dialog whenever the connection validates; no extra local or
        /// access check is made here.
        /// </summary>
        private void RecoverMyComputer_FeatureClicked()
        {
            if ( ValidateConnection() )
            {
                DlgRestorePointsDate restorePointsDateDlg = new DlgRestorePointsDate( m_Connection );
                restorePointsDateDlg.ShowDialog( this );
            }
        }

        public void RecoverMyFiles_FeatureClicked( object sender, EventArgs e )
        {
            RecoverMyFiles_FeatureClicked();
        }

        private void RecoverMyFiles_FeatureClicked()
        {
            if ( ValidateConnection() )
            {
                // File recovery runs only against the local computer; a remote connection gets an
                // error alert titled with the restore-files string.
                if ( !m_Connection.IsLocalComputer )
                {
                    // The same string serves as both the format argument of the error text and the
                    // alert caption.
                    string s = StringTable.GetString( "TITLE_RESTORE_FILES" );
                    AlertDialog.Show( this, StringTable.Format( "ERR_LOCAL_ONLY_OPERATION", s ),
                          s, MessageBoxButtons.OK, MessageBoxIcon.Hand );
                    return;
                }

                // This is reached only for a validated local connection.
                DlgFileFolder dlg = new DlgFileFolder( m_Connection );
                dlg.ShowDialog( this );
            }
        }

        /// <summary>
        /// The order matters: the static flag is set even when the version check below fails and no
        /// dialog opens.
        /// </summary>
        private void RunOrManageConversion_FeatureClicked()
        {
            if ( ValidateConnection() )
            {
                // This static flag is shared with every WizardConvert, so it must be set before
                // opening any conversion UI; the one-time path sets it to false.
                WizardConvert.IsScheduleP2VJob = true;

                // Checked again at click time because the agent version may have changed since
                // SetConnected ran; when unsupported the click does nothing and shows no message.
                if ( VProUtils.AgentVersionSupportsScheduledP2V( m_Connection.AgentVersion ) )
                {
                    // Opened in the same BACKUP_NOW job mode that the backup manager dialog uses.
                    DlgP2VMyComputerNow p2vMyComputerNowDlg = new DlgP2VMyComputerNow( m_Connection, DlgP2VMyComputerNow.JobMode.BACKUP_NOW );
                    p2vMyComputerNowDlg.ShowDialog( this );
                }
            }
        }

        private void OneTimeConversion_FeatureClicked()
        {
            if ( ValidateConnection() )
            {
                // Cleared before the shared convert wizard is shown, so a previous scheduled run
                // cannot leave the flag set to true.
                WizardConvert.IsScheduleP2VJob = false;
                // Unlike the other tasks, the wizard is launched through a shared utility and
                // owned by the parent form rather than by this pane, with null as its third
                // argument.
                VProUtils.ShowWizardConvert( m_Connection, ParentForm, null );
            }
        }
		
		#endregion
	}
}
