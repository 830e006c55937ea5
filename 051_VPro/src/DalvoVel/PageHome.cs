/*
 * Shows the home page: a table layout with a schedule pane across the top row and history and
 * shortcut panes below, which is swapped for a reconnect pane while disconnected. Job and volume
 * change notifications refresh the schedule icon and storage history, or flag the refresh for the
 * next time the page becomes visible. A new connection is passed down to the child panes. The
 * shortcut click handlers check the connection before calling the shortcuts pane.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using VPro.GaldaLia;
using UI.Controls;
using symStrings = VPro.Resources.StringTable;
using VPro.Resources;

namespace VPro.DalvoVel
{
	public partial class PageHome : PageBase
	{
		public Control m_Container = null;

		/// <summary>
		/// Set when a refresh is requested while the page is hidden; PageHome_VisibleChanged clears
		/// it and runs the refresh.
		/// </summary>
		private bool m_bUpdatePieces = false;

		private PaneReconnect paneReconnect;

		public PageHome(Control container, VProConnection vProConn) : base( container, vProConn)
		{
			m_Container = container;
			InitializeComponent();
			this.Text = symStrings.GetString( "TITLE_PAGEHOME");
			// Built once and reused; it sits in Controls only between SetDisconnected and
			// SetConnected.
			paneReconnect = new PaneReconnect(this);
			this.paneSchedule1.HeaderText=symStrings.GetString ("HOME_PAGE_SCHEDULE_HDR");
			this.paneHistory1.HeaderText = symStrings.GetString ("HOME_PAGE_STORAGE_HDR");
		}

		public void SetDisconnected( string sComputerName)
		{
			paneReconnect.BackColor = System.Drawing.Color.White;
			paneReconnect.Dock = DockStyle.Fill;
			paneReconnect.Location = new System.Drawing.Point(3, 173);
			paneReconnect.Name = "paneReconnect";
			paneReconnect.Size = new System.Drawing.Size(253, 165);
			paneReconnect.TabIndex = 1;
			paneReconnect.SetComputerName( sComputerName);

			// The table layout and reconnect pane are swapped rather than hidden, so only one of
			// them fills the page.
			this.Controls.Remove( this.pnlTblLayout);
			this.Controls.Add(paneReconnect);
			this.paneShortcuts1.SetConnected( false);
		}

		public void SetConnected()
		{
			this.Controls.Remove(paneReconnect);
			this.Controls.Add(this.pnlTblLayout);
			this.paneShortcuts1.SetConnected( true);
		}

		public override void JobsChanged()
		{
			UpdatePagePieces();
		}

		public override void VolumesChanged()
		{
			UpdatePagePieces();
		}

		private void PageHome_Load(object sender, EventArgs e)
		{
		}

		public void m_llBackupMyComputerNow_Click(object sender, EventArgs e)
		{
			if( this.ValidateConnection())
			{
				paneShortcuts1.RunBackupJobNow();
			}
		}

		public void m_llRecoveryMyComputer_Click(object sender, EventArgs e)
		{
			if( this.ValidateConnection())
			{
				paneShortcuts1.RecoverDrives();
			}
		}

		public void m_llRecoverMyFiles_Click(object sender, EventArgs e)
		{
			if( this.ValidateConnection())
			{
				paneShortcuts1.RecoverFiles();
			}
		}

		private void PageHome_VisibleChanged(object sender, EventArgs e)
		{
			if( Visible && m_bUpdatePieces)
			{
				// Cleared before refreshing, so a later show runs no refresh unless another change
				// arrives.
				m_bUpdatePieces = false;
				UpdatePagePieces();
			}
		}

		public override VProConnection Connection
		{
			set
			{
				base.Connection = value;
				// A null value leaves the schedule and history panes on their previous connection,
				// but the shortcuts pane still receives it.
				if( base.Connection != null)
				{
					this.paneSchedule1.Connection = base.Connection;
					this.paneHistory1.Connection = base.Connection;					
				}

				this.paneShortcuts1.Connection = base.Connection;
			}
		}

		public string SetDisconnectedComputerName
		{
			set
			{
				if( paneReconnect != null)
				{
					paneReconnect.SetComputerName(value);
				}
			}
		}

		private void UpdatePagePieces()
		{
			if( Visible)
			{

				this.paneSchedule1.UpdateStatusIcon();
				this.paneHistory1.UpdateHistory();
			}
			else
			{
				m_bUpdatePieces = true;
			}
		}
	}
}
