/*
 * Builds the home-page pane shown when the program has lost its connection to the backup service.
 * The pane fills its header and link texts from the string table, using the product short name and
 * a computer name. It hides the deploy links or the group-management links when GaldaLiaConfig
 * disallows them. Its three link handlers do no work of their own. Each one climbs from the
 * hosting PageHome's container to the top-level MainForm and calls that form's matching menu
 * handler.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ComTypes = System.Runtime.InteropServices.ComTypes;

// VXU
using UI.Controls;
using UI.Forms;
using UI.Themes;

// VPro
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
	public class PaneReconnect : HomePagePane
	{
		/// <summary>
		/// Host page, used only to reach the MainForm. Every link handler checks it for null before
		/// going through it.
		/// </summary>
		private PageHome m_PageHome;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblHeader;
		private System.Windows.Forms.LinkLabel m_llManageGroups;
		private System.Windows.Forms.LinkLabel m_llReconnect;
		private System.Windows.Forms.LinkLabel m_llDeployAgent;
		private System.Windows.Forms.Label m_lblReconnectDesc;
		private System.Windows.Forms.Label m_lblEditComputerListDesc;
		private System.Windows.Forms.Label m_lblDeployAgentDesc;
		private System.Windows.Forms.PictureBox m_pbErrorIcon;

		public PaneReconnect( PageHome pageHome )
		{
			InitializeComponent();

			m_PageHome = pageHome;

			// Runs after InitializeComponent so the designer placeholder texts, which start with
			// an asterisk, are replaced by string-table text before the pane is shown.
			LocalizeText();
		}

		public void LocalizeText()
		{
			// Starts with the local machine's name. SetComputerName later swaps another name into
			// the same three labels.
			string strComputerName = SystemInformation.ComputerName;

			HeaderText = Resources.StringTable.Format( "HEADER_DISCONNECTED", VProUtils.GetProductShortName() );

			m_lblHeader.Text = Resources.StringTable.Format( "MSG_DISCONNECTED", VProUtils.GetProductShortName(), strComputerName );
			m_llReconnect.Text = Resources.StringTable.GetString( "LINK_RECONNECT" );
			m_lblReconnectDesc.Text = Resources.StringTable.Format( "MSG_DESC_RECONNECT", strComputerName );
			m_llDeployAgent.Text = Resources.StringTable.GetString( "LINK_DEPLOY_AGENT" );
			m_lblDeployAgentDesc.Text = Resources.StringTable.Format( "MSG_DESC_DEPLOY_AGENT", VProUtils.GetProductShortName(), strComputerName );
			m_llManageGroups.Text = Resources.StringTable.GetString( "LINK_MANAGE_GROUPS" );
			m_lblEditComputerListDesc.Text = Resources.StringTable.GetString( "MSG_DESC_EDIT_COMPUTER_LIST" );

			// If Deployment disallowed, hide deployment controls.
			if( false == GaldaLiaConfig.AllowDeploy )
			{
				m_llDeployAgent.Visible = false;
				m_lblDeployAgentDesc.Visible = false;
			}
			// Hiding happens only here, and nothing in this class sets Visible back to true. A
			// link hidden once stays hidden even if LocalizeText runs again.
			if( false == GaldaLiaConfig.AllowRemote )
			{
				m_llManageGroups.Visible = false;
				m_lblEditComputerListDesc.Visible = false;
			}
		}

		/// <summary>
		/// Reformats only the header and the reconnect and deploy descriptions, with the same keys
		/// and argument order as LocalizeText. HeaderText and the link captions keep their current
		/// text.
		/// </summary>
		public void SetComputerName( string sComputer )
		{
			m_lblHeader.Text = Resources.StringTable.Format( "MSG_DISCONNECTED", VProUtils.GetProductShortName(), sComputer );
			m_lblReconnectDesc.Text = Resources.StringTable.Format( "MSG_DESC_RECONNECT", sComputer );
			m_lblDeployAgentDesc.Text = Resources.StringTable.Format( "MSG_DESC_DEPLOY_AGENT", VProUtils.GetProductShortName(), sComputer );
		}

		private void m_llReconnect_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			// The call goes through only when the pane sits in a MainForm; in any other host the
			// click does nothing. The menu handler receives null for its EventArgs.
			if( m_PageHome != null &&
				m_PageHome.m_Container != null &&
				m_PageHome.m_Container.TopLevelControl is MainForm )
			{
				((MainForm)(m_PageHome.m_Container.TopLevelControl)).miReconnect_Click( sender, null );
			}
		}

		private void m_llManageGroups_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			if( m_PageHome != null &&
				m_PageHome.m_Container != null &&
				m_PageHome.m_Container.TopLevelControl is MainForm )
			{
				((MainForm)(m_PageHome.m_Container.TopLevelControl)).miManageGroups_Click( sender, null );
			}
		}

		private void m_llDeployAgent_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			if( m_PageHome != null &&
				m_PageHome.m_Container != null &&
				m_PageHome.m_Container.TopLevelControl is MainForm )
			{
				((MainForm)(m_PageHome.m_Container.TopLevelControl)).miDeployAgent_Click( sender, null );
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on explicit disposal; the base class then
			// releases the pane's own controls.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblHeader = new System.Windows.Forms.Label();
			this.m_llReconnect = new System.Windows.Forms.LinkLabel();
			this.m_llManageGroups = new System.Windows.Forms.LinkLabel();
			this.m_llDeployAgent = new System.Windows.Forms.LinkLabel();
			this.m_lblReconnectDesc = new System.Windows.Forms.Label();
			this.m_lblDeployAgentDesc = new System.Windows.Forms.Label();
			this.m_lblEditComputerListDesc = new System.Windows.Forms.Label();
			this.m_pbErrorIcon = new System.Windows.Forms.PictureBox();
			this.ContentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbErrorIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add( this.m_pbErrorIcon );
			this.ContentPanel.Controls.Add( this.m_lblEditComputerListDesc );
			this.ContentPanel.Controls.Add( this.m_lblDeployAgentDesc );
			this.ContentPanel.Controls.Add( this.m_lblReconnectDesc );
			this.ContentPanel.Controls.Add( this.m_llDeployAgent );
			this.ContentPanel.Controls.Add( this.m_llManageGroups );
			this.ContentPanel.Controls.Add( this.m_llReconnect );
			this.ContentPanel.Controls.Add( this.m_lblHeader );
			this.ContentPanel.Location = new System.Drawing.Point( 15, 41 );
			this.ContentPanel.Padding = new System.Windows.Forms.Padding( 3 );
			this.ContentPanel.Size = new System.Drawing.Size( 494, 315 );
			// 
			// symDropDownButton
			// 
			this.pelvetroDropDownButton.ArrowAccent = true;
			this.pelvetroDropDownButton.ArrowDirection = SymDropDownButton.Direction.South;
			this.pelvetroDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.pelvetroDropDownButton.Font = new System.Drawing.Font( "Arial", 9F );
			this.pelvetroDropDownButton.Location = new System.Drawing.Point( 467, 0 );
			this.pelvetroDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 236 ) ) ) ), ( ( int )( ( ( byte )( 234 ) ) ) ), ( ( int )( ( ( byte )( 221 ) ) ) ) );
			this.pelvetroDropDownButton.Name = "symDropDownButton";
			this.pelvetroDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pelvetroDropDownButton.Size = new System.Drawing.Size( 15, 26 );
			this.pelvetroDropDownButton.TabIndex = 2;
			this.pelvetroDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblHeader
			// 
			this.m_lblHeader.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblHeader.Location = new System.Drawing.Point( 60, 11 );
			this.m_lblHeader.Name = "m_lblHeader";
			this.m_lblHeader.Size = new System.Drawing.Size( 418, 58 );
			this.m_lblHeader.TabIndex = 0;
			this.m_lblHeader.Text = "*This program is unable to connect and communicate with the {0} backup service on " +
				"{1}.";
			this.m_lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblHeader.UseMnemonic = false;
			// 
			// m_llReconnect
			// 
			this.m_llReconnect.AutoSize = true;
			this.m_llReconnect.Location = new System.Drawing.Point( 60, 80 );
			this.m_llReconnect.Name = "m_llReconnect";
			this.m_llReconnect.Size = new System.Drawing.Size( 64, 13 );
			this.m_llReconnect.TabIndex = 1;
			this.m_llReconnect.TabStop = true;
			this.m_llReconnect.Text = "*Reconnect";
			this.m_llReconnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.m_llReconnect_LinkClicked );
			// 
			// m_llManageGroups
			// 
			this.m_llManageGroups.AutoSize = true;
			this.m_llManageGroups.Location = new System.Drawing.Point( 60, 220 );
			this.m_llManageGroups.Name = "m_llManageGroups";
			this.m_llManageGroups.Size = new System.Drawing.Size( 132, 13 );
			this.m_llManageGroups.TabIndex = 5;
			this.m_llManageGroups.TabStop = true;
			this.m_llManageGroups.Text = "*Manage computer groups";
			this.m_llManageGroups.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.m_llManageGroups_LinkClicked );
			// 
			// m_llDeployAgent
			// 
			this.m_llDeployAgent.AutoSize = true;
			this.m_llDeployAgent.Location = new System.Drawing.Point( 60, 150 );
			this.m_llDeployAgent.Name = "m_llDeployAgent";
			this.m_llDeployAgent.Size = new System.Drawing.Size( 74, 13 );
			this.m_llDeployAgent.TabIndex = 3;
			this.m_llDeployAgent.TabStop = true;
			this.m_llDeployAgent.Text = "*Deploy agent";
			this.m_llDeployAgent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.m_llDeployAgent_LinkClicked );
			// 
			// m_lblReconnectDesc
			// 
			this.m_lblReconnectDesc.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblReconnectDesc.Location = new System.Drawing.Point( 70, 100 );
			this.m_lblReconnectDesc.Name = "m_lblReconnectDesc";
			this.m_lblReconnectDesc.Size = new System.Drawing.Size( 401, 46 );
			this.m_lblReconnectDesc.TabIndex = 2;
			this.m_lblReconnectDesc.Text = "*Click this link to try and re-establish communication with the backup service on" +
				" {0}.";
			this.m_lblReconnectDesc.UseMnemonic = false;
			// 
			// m_lblDeployAgentDesc
			// 
			this.m_lblDeployAgentDesc.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblDeployAgentDesc.Location = new System.Drawing.Point( 70, 170 );
			this.m_lblDeployAgentDesc.Name = "m_lblDeployAgentDesc";
			this.m_lblDeployAgentDesc.Size = new System.Drawing.Size( 401, 46 );
			this.m_lblDeployAgentDesc.TabIndex = 4;
			this.m_lblDeployAgentDesc.Text = "*Click this link to deploy the {0} agent to {1}.";
			this.m_lblDeployAgentDesc.UseMnemonic = false;
			// 
			// m_lblEditComputerListDesc
			// 
			this.m_lblEditComputerListDesc.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblEditComputerListDesc.Location = new System.Drawing.Point( 70, 240 );
			this.m_lblEditComputerListDesc.Name = "m_lblEditComputerListDesc";
			this.m_lblEditComputerListDesc.Size = new System.Drawing.Size( 401, 46 );
			this.m_lblEditComputerListDesc.TabIndex = 6;
			this.m_lblEditComputerListDesc.Text = "*Click this link to edit the list of computers that can be connected to and manag" +
				"ed.";
			this.m_lblEditComputerListDesc.UseMnemonic = false;
			// 
			// m_pbErrorIcon
			// 
			this.m_pbErrorIcon.Image = global::VPro.DalvoVel.Properties.Resources._32_status_red;
			this.m_pbErrorIcon.Location = new System.Drawing.Point( 16, 24 );
			this.m_pbErrorIcon.Name = "m_pbErrorIcon";
			this.m_pbErrorIcon.Size = new System.Drawing.Size( 32, 32 );
			this.m_pbErrorIcon.TabIndex = 8;
			this.m_pbErrorIcon.TabStop = false;
			// 
			// PaneReconnect
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.HeaderText = "*Backup Service Connection";
			this.Name = "PaneReconnect";
			this.Padding = new System.Windows.Forms.Padding( 15 );
			this.Size = new System.Drawing.Size( 524, 371 );
			this.ContentPanel.ResumeLayout( false );
			this.ContentPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pbErrorIcon)).EndInit();
			this.ResumeLayout( false );

		}
		#endregion
	}
}
