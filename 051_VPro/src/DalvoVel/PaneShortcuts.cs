/*
 * Shows a home-page pane of backup and recovery shortcuts. Each action has a text link and a small
 * icon link, and both open the same modal dialog for the current VProConnection. The Connection
 * setter stores the connection and enables or disables all six links at once; the designer starts
 * them all disabled. Fonts are set in the constructor, the localized texts when the Load event
 * fires, and tooltip texts on each hover. Every event handler wraps its work in try/catch and logs
 * any exception through ProtectorUtils.OutputDebugInfo, so no exception reaches the caller of the
 * event.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

// VXU
using UI.Themes;
using UI.Controls;
using UI.Forms;

// VPro
using VPro.GaldaLia;


using ComTypes		= System.Runtime.InteropServices.ComTypes;

namespace VPro.DalvoVel
{
	public class PaneShortcuts : HomePagePane
	{

		/// <summary>
		/// Passed to every dialog this pane opens. It is null while disconnected, and the links are
		/// then disabled.
		/// </summary>
		private VProConnection m_Connection; // For management of currently selected drive

		private System.Windows.Forms.ToolTip m_tooltip;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblBackup;
		private MnemonicLinkLabel m_llRunBackup;
		private MnemonicLinkLabel m_llRecoverDrives;
		private MnemonicLinkLabel m_llRecoverFiles;
		private System.Windows.Forms.Label lblRestore;
		private System.Windows.Forms.LinkLabel m_llRunBackupImage;
		private System.Windows.Forms.LinkLabel m_llRecoverDrivesImage;
		private System.Windows.Forms.LinkLabel m_llRecoverFilesImage;

		public PaneShortcuts()
		{
			InitializeComponent();

			// Overrides the designer fonts: the two section titles are bold and the three text
			// links regular, all at 9.75 points from the enterprise theme.
			lblBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont( 9.75F, FontStyle.Bold );

			m_llRunBackup.Font = UI.Themes.Enterprise.GetEnterpriseFont( 9.75F, FontStyle.Regular );

			m_llRecoverDrives.Font = UI.Themes.Enterprise.GetEnterpriseFont( 9.75F, FontStyle.Regular );

			m_llRecoverFiles.Font = UI.Themes.Enterprise.GetEnterpriseFont( 9.75F, FontStyle.Regular );

			lblRestore.Font = UI.Themes.Enterprise.GetEnterpriseFont( 9.75F, FontStyle.Bold );

			// One tooltip is shared by the three text links. The hover handlers set its text each
			// time the pointer rests on a link.
			m_tooltip = new ToolTip();
			m_llRunBackup.MouseHover += new EventHandler( OnRunBackupMouseHover );
			m_llRecoverDrives.MouseHover += new EventHandler( OnRecoverDrivesMouseHover );
			m_llRecoverFiles.MouseHover += new EventHandler( OnRecoverFilesMouseHover );
		}

		/// <summary>
		/// Write-only. Setting null disables the six links, and any other value enables them.
		/// Setting a connection and then null leaves the links disabled, with m_Connection null.
		/// </summary>
		public VProConnection Connection
		{
			set
			{
				m_Connection = value;
				SetConnected( null == value ? false : true );
			}
		}

		/// <summary>
		/// Text and icon links change together, so both halves of each shortcut are always in the
		/// same state after this call.
		/// </summary>
		public void SetConnected( bool bConnected )
		{
			m_llRunBackup.Enabled = bConnected;
			m_llRunBackupImage.Enabled = bConnected;
			m_llRecoverDrives.Enabled = bConnected;
			m_llRecoverDrivesImage.Enabled = bConnected;
			m_llRecoverFiles.Enabled = bConnected;
			m_llRecoverFilesImage.Enabled = bConnected;
		}

		/// <summary>
		/// Blocks until the user closes the restore-points dialog, which is owned by this pane and
		/// opened for the current connection.
		/// </summary>
		public void RecoverDrives()
		{
			// Restore Points dialog
			DlgRestorePointsDate dlg = new DlgRestorePointsDate( m_Connection );
			dlg.ShowDialog( this );
		}

		public void RecoverFiles()
		{
			// Check if local system selected for File and Folder restore
			if( m_Connection.IsLocalComputer == false )
			{
				string errMessage = Resources.StringTable.GetString( "TITLE_RESTORE_FILES" );
				AlertDialog.Show( this, Resources.StringTable.Format( "ERR_LOCAL_ONLY_OPERATION", errMessage ), errMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand );
				return;
			}

			// File and Folder dialog
			DlgFileFolder dlg = new DlgFileFolder( m_Connection );
			dlg.ShowDialog( this );
		}

		/// <summary>
		/// Opens the backup dialog in BACKUP_NOW mode for the current connection.
		/// </summary>
		public void RunBackupJobNow()
		{
			// BackupMyComputerNow dialog
			DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow( m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW );
			dlg.ShowDialog( this );
		}

		private void OnPaneShortcutsFormLoad( object sender, EventArgs e )
		{
			// Texts are loaded at Load time, not in the constructor. A failure here is only
			// logged, and the designer key names stay visible as the link texts.
			try
			{
				SetInitialDetails();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnPaneShortcutsFormLoad exception" );
			}
		}

		/// <summary>
		/// Each link and icon handler catches every exception its dialog call throws and only logs
		/// it, so the user sees nothing beyond what the dialog itself shows.
		/// </summary>
		private void OnRecoverDrivesLinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				RecoverDrives();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverDrivesLinkClicked exception" );
			}
		}

		private void OnRecoverFilesLinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				RecoverFiles();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverFilesLinkClicked exception" );
			}
		}

		private void OnRunBackupLinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			try
			{
				RunBackupJobNow();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRunBackupLinkClicked exception" );
			}
		}

		/// <summary>
		/// Looks up the tooltip text again on every hover instead of caching it.
		/// </summary>
		private void OnRecoverFilesMouseHover( object sender, System.EventArgs e )
		{
			try
			{
				m_tooltip.SetToolTip( m_llRecoverFiles, Resources.StringTable.GetString( "MSG_RECOVER_FILES" ) );
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverFilesMouseHover exception" );
			}
		}

		private void OnRecoverDrivesMouseHover( object sender, System.EventArgs e )
		{
			try
			{
				m_tooltip.SetToolTip( m_llRecoverDrives, Resources.StringTable.GetString( "MSG_RECOVER_COMPUTER" ) );
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverFilesMouseHover exception" );
			}
		}

		private void OnRunBackupMouseHover( object sender, System.EventArgs e )
		{
			try
			{
				m_tooltip.SetToolTip( m_llRunBackup, Resources.StringTable.GetString( "MSG_BACKUP_NOW" ) );
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRunBackupMouseHover exception" );
			}
		}

		/// <summary>
		/// The icon links also carry a Click handler that runs the same action as their LinkClicked
		/// handler.
		/// </summary>
		private void OnRunBackupImageClick( object sender, System.EventArgs e )
		{
			try
			{
				RunBackupJobNow();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRunBackupLinkClicked exception" );
			}
		}

		private void OnRecoverDrivesImageClick( object sender, System.EventArgs e )
		{
			try
			{
				RecoverDrives();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverDrivesImageClick exception" );
			}
		}

		private void OnRecoverFilesImageClick( object sender, System.EventArgs e )
		{
			try
			{
				RecoverFiles();
			}
			catch( Exception ex )
			{
				ProtectorUtils.OutputDebugInfo( ex, "PaneShortcuts.OnRecoverFilesImageClick exception" );
			}
		}

		/// <summary>
		/// Currently only loads the strings.
		/// </summary>
		private void SetInitialDetails()
		{
			LoadStrings();
		}

		/// <summary>
		/// Replaces the designer texts, which are the string keys themselves. The three icon links
		/// have no text and are not touched.
		/// </summary>
		private void LoadStrings()
		{
			HeaderText = Resources.StringTable.GetString( "HEADER_SHORTCUTS" );

			lblBackup.Text = Resources.StringTable.GetString( "TITLE_BACKUP" );

			lblRestore.Text = Resources.StringTable.GetString( "TITLE_RECOVERY" );

			m_llRunBackup.Text = Resources.StringTable.GetString( "LINK_RUN_BACKUP" );

			m_llRecoverDrives.Text = Resources.StringTable.GetString( "LINK_RECOVER_COMPUTER" );

			m_llRecoverFiles.Text = Resources.StringTable.GetString( "LINK_RECOVER_FILES" );
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only when disposing explicitly, then lets the base
			// class release the controls.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer Component Initialization Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblBackup = new System.Windows.Forms.Label();
			this.m_llRunBackup = new UI.Controls.MnemonicLinkLabel();
			this.m_llRecoverDrives = new UI.Controls.MnemonicLinkLabel();
			this.m_llRecoverFiles = new UI.Controls.MnemonicLinkLabel();
			this.lblRestore = new System.Windows.Forms.Label();
			this.m_llRecoverFilesImage = new System.Windows.Forms.LinkLabel();
			this.m_llRecoverDrivesImage = new System.Windows.Forms.LinkLabel();
			this.m_llRunBackupImage = new System.Windows.Forms.LinkLabel();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size( 327, 22 );
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add( this.m_llRecoverFilesImage );
			this.ContentPanel.Controls.Add( this.m_llRecoverDrivesImage );
			this.ContentPanel.Controls.Add( this.m_llRunBackupImage );
			this.ContentPanel.Controls.Add( this.m_llRecoverDrives );
			this.ContentPanel.Controls.Add( this.m_llRecoverFiles );
			this.ContentPanel.Controls.Add( this.lblRestore );
			this.ContentPanel.Controls.Add( this.m_llRunBackup );
			this.ContentPanel.Controls.Add( this.lblBackup );
			this.ContentPanel.Size = new System.Drawing.Size( 327, 178 );
			// 
			// lblBackup
			// 
			this.lblBackup.AutoSize = true;
			this.lblBackup.BackColor = System.Drawing.Color.Transparent;
			this.lblBackup.Location = new System.Drawing.Point( 11, 4 );
			this.lblBackup.Name = "lblBackup";
			this.lblBackup.Size = new System.Drawing.Size( 86, 13 );
			this.lblBackup.TabIndex = 0;
			this.lblBackup.Text = "TITLE_BACKUP";
			// 
			// m_llRunBackup
			// 
			this.m_llRunBackup.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_llRunBackup.BackColor = System.Drawing.Color.Transparent;
			this.m_llRunBackup.Enabled = false;
			this.m_llRunBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRunBackup.LinkArea = new System.Windows.Forms.LinkArea( 0, 100 );
			this.m_llRunBackup.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRunBackup.Location = new System.Drawing.Point( 39, 32 );
			this.m_llRunBackup.Name = "m_llRunBackup";
			this.m_llRunBackup.Size = new System.Drawing.Size( 286, 35 );
			this.m_llRunBackup.TabIndex = 2;
			this.m_llRunBackup.TabStop = true;
			this.m_llRunBackup.Text = "LINK_RUN_BACKUP";
			this.m_llRunBackup.UseCompatibleTextRendering = true;
			this.m_llRunBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRunBackupLinkClicked );
			// 
			// m_llRecoverDrives
			// 
			this.m_llRecoverDrives.AutoSize = true;
			this.m_llRecoverDrives.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverDrives.Enabled = false;
			this.m_llRecoverDrives.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverDrives.LinkArea = new System.Windows.Forms.LinkArea( 0, 100 );
			this.m_llRecoverDrives.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverDrives.Location = new System.Drawing.Point( 39, 97 );
			this.m_llRecoverDrives.Name = "m_llRecoverDrives";
			this.m_llRecoverDrives.Size = new System.Drawing.Size( 163, 17 );
			this.m_llRecoverDrives.TabIndex = 5;
			this.m_llRecoverDrives.TabStop = true;
			this.m_llRecoverDrives.Text = "LINK_RECOVER_COMPUTER";
			this.m_llRecoverDrives.UseCompatibleTextRendering = true;
			this.m_llRecoverDrives.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRecoverDrivesLinkClicked );
			// 
			// m_llRecoverFiles
			// 
			this.m_llRecoverFiles.AutoSize = true;
			this.m_llRecoverFiles.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverFiles.Enabled = false;
			this.m_llRecoverFiles.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverFiles.Location = new System.Drawing.Point( 39, 125 );
			this.m_llRecoverFiles.Name = "m_llRecoverFiles";
			this.m_llRecoverFiles.Size = new System.Drawing.Size( 124, 13 );
			this.m_llRecoverFiles.TabIndex = 7;
			this.m_llRecoverFiles.TabStop = true;
			this.m_llRecoverFiles.Text = "LINK_RECOVER_FILES";
			this.m_llRecoverFiles.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRecoverFilesLinkClicked );
			// 
			// lblRestore
			// 
			this.lblRestore.AutoSize = true;
			this.lblRestore.BackColor = System.Drawing.Color.Transparent;
			this.lblRestore.Location = new System.Drawing.Point( 11, 69 );
			this.lblRestore.Name = "lblRestore";
			this.lblRestore.Size = new System.Drawing.Size( 102, 13 );
			this.lblRestore.TabIndex = 3;
			this.lblRestore.Text = "TITLE_RECOVERY";
			// 
			// m_llRecoverFilesImage
			// 
			this.m_llRecoverFilesImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverFilesImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRecoverFilesImage.Enabled = false;
			this.m_llRecoverFilesImage.Image = global::VPro.DalvoVel.Properties.Resources.Recover_Files_16;
			this.m_llRecoverFilesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverFilesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverFilesImage.Location = new System.Drawing.Point( 21, 128 );
			this.m_llRecoverFilesImage.Name = "m_llRecoverFilesImage";
			this.m_llRecoverFilesImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRecoverFilesImage.TabIndex = 6;
			this.m_llRecoverFilesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRecoverFilesLinkClicked );
			this.m_llRecoverFilesImage.Click += new System.EventHandler( this.OnRecoverFilesImageClick );
			// 
			// m_llRecoverDrivesImage
			// 
			this.m_llRecoverDrivesImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRecoverDrivesImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRecoverDrivesImage.Enabled = false;
			this.m_llRecoverDrivesImage.Image = global::VPro.DalvoVel.Properties.Resources.Recover_Computer_16;
			this.m_llRecoverDrivesImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRecoverDrivesImage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llRecoverDrivesImage.Location = new System.Drawing.Point( 21, 100 );
			this.m_llRecoverDrivesImage.Name = "m_llRecoverDrivesImage";
			this.m_llRecoverDrivesImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRecoverDrivesImage.TabIndex = 4;
			this.m_llRecoverDrivesImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRecoverDrivesLinkClicked );
			this.m_llRecoverDrivesImage.Click += new System.EventHandler( this.OnRecoverDrivesImageClick );
			// 
			// m_llRunBackupImage
			// 
			this.m_llRunBackupImage.BackColor = System.Drawing.Color.Transparent;
			this.m_llRunBackupImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llRunBackupImage.Enabled = false;
			this.m_llRunBackupImage.Image = global::VPro.DalvoVel.Properties.Resources.Run_or_Manage_16;
			this.m_llRunBackupImage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_llRunBackupImage.Location = new System.Drawing.Point( 21, 35 );
			this.m_llRunBackupImage.Name = "m_llRunBackupImage";
			this.m_llRunBackupImage.Size = new System.Drawing.Size( 21, 16 );
			this.m_llRunBackupImage.TabIndex = 1;
			this.m_llRunBackupImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.OnRunBackupLinkClicked );
			this.m_llRunBackupImage.Click += new System.EventHandler( this.OnRunBackupImageClick );
			// 
			// PaneShortcuts
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "HEADER_SHORTCUTS";
			this.Name = "PaneShortcuts";
			this.Size = new System.Drawing.Size( 327, 200 );
			this.Load += new System.EventHandler( this.OnPaneShortcutsFormLoad );
			this.ContentPanel.ResumeLayout( false );
			this.ContentPanel.PerformLayout();
			this.ResumeLayout( false );

		}
		#endregion
	}

}
