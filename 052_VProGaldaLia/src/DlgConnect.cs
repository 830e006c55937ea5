/*
 * Shows a modal progress dialog while a computer's connection is opened, and reports success as
 * DialogResult OK. Load checks the computer, creates its connection if it has none, attaches three
 * connection callbacks and starts connecting. FormClosing detaches those callbacks. The callbacks
 * may run on other threads, so each one reruns itself on the UI thread before touching controls. A
 * one-second timer and status events both move one progress bar that runs from 0 to 120. The
 * completion callback sets the result, or for a remote computer the timer's end does, and the
 * Cancel button closes the dialog with Cancel.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


namespace VPro.GaldaLia
{
	public class DlgConnect : UI.Forms.BaseDialog
	{
		/// <summary>
		/// The delegates are kept in fields so FormClosing can detach the same instances that Load
		/// attached.
		/// </summary>
		private VProConnection.ComputerConnectionChangedDelegate ComputerConnectionChangedDel;
		private VProConnection.StatusInfoChangedDelegate StatusInfoChangedDel;
		private VProConnection.GetCredentialsForRemoteManagementDelegate GetCredentialsForRemoteManagementDel;
		/// <summary>
		/// This is the computer to connect to; if it is null or has no name, Load shows an error
		/// and closes.
		/// </summary>
		private Computer m_cpu = null;
		private System.ComponentModel.IContainer components;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Label m_lblConnectingTo;
		private System.Windows.Forms.Label m_lblStatus;
		private System.Windows.Forms.Timer m_timer;

		public DlgConnect(Computer cpu)
		{
			m_cpu = cpu;
			InitializeComponent();
			LoadStrings();
		}
		public override void LocalizeText()
		{
		}

		void LoadStrings()
		{
			// If any string lookup throws, the labels after it keep their designer text.
			try
			{
				this.Text = UIMainUtils.GetProductName();

				m_lblConnectingTo.Text = "";
				m_lblStatus.Text = "";
				m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
			}
			catch
			{
			}
		}

		void DlgConnect_Load(object sender, System.EventArgs e)
		{
			// This guard runs before any connection work, and leaving here keeps the delegate
			// fields null, which FormClosing checks.
			if (m_cpu == null || m_cpu.Name == null || m_cpu.Name.Length == 0)
			{
				string msg2 = Resources.StringTable.GetString("ERR_COMPUTER_IS_NOT_VALID");
				UI.Forms.AlertDialog.Show(this, msg2, this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
				return;
			}

			m_lblConnectingTo.Text = Resources.StringTable.Format("MSG_CONNECTING_AND_RETRIEVING",m_cpu.Name);

			// A connection is created only when the computer has none, so an existing one is
			// reused.
			if (m_cpu.Connection == null)
			{
				m_cpu.Connection = new VProConnection(null, m_cpu.Name);
			}
			if (!m_cpu.Connection.IsLocalComputer)
			{
				this.Text = UIMainUtils.GetProductName() + " - " + m_cpu.Name;
			}
			ComputerConnectionChangedDel = new VProConnection.ComputerConnectionChangedDelegate(OnComputerConnectionChanged);
			StatusInfoChangedDel = new VProConnection.StatusInfoChangedDelegate(OnStatusInfoChanged);
			GetCredentialsForRemoteManagementDel = 
				new VProConnection.GetCredentialsForRemoteManagementDelegate(OnGetCredentialsForRemoteManagement);
			// The handlers are attached before ConnectComputer so that callbacks raised while
			// connecting are received.
			m_cpu.Connection.ComputerConnectionChanged += ComputerConnectionChangedDel;
			m_cpu.Connection.StatusInfoChanged += StatusInfoChangedDel;
			m_cpu.Connection.GetCredentialsForRemoteManagement += GetCredentialsForRemoteManagementDel;
			m_cpu.Connection.ConnectComputer();

			// Status steps of 10 and the timer's one-unit ticks share this 0 to 120 scale.
			m_progress.Maximum = 120;
			m_progress.Step = 10;
			m_timer.Start();
		}
		void DlgConnect_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			m_timer.Stop();
			if (m_cpu != null && m_cpu.Connection != null)
			{
				// Only the first delegate is tested because Load assigns all three together, and
				// all three stay null when Load returned early.
				if (ComputerConnectionChangedDel != null)
				{
					m_cpu.Connection.ComputerConnectionChanged -= ComputerConnectionChangedDel;
					m_cpu.Connection.StatusInfoChanged -= StatusInfoChangedDel;
					m_cpu.Connection.GetCredentialsForRemoteManagement -= GetCredentialsForRemoteManagementDel;
				}
			}
		}
		private void OnStatusInfoChanged(VProConnection vProConn, string statusDescription, int statusProgress)
		{
			// Calls after disposal are ignored, and so are events from any connection other than
			// this computer's current one.
			if ((this.IsDisposed) || (vProConn == null) || (m_cpu.Connection != vProConn))
				return;
			try
			{
				// A worker-thread callback is rerun synchronously on the UI thread through Invoke,
				// where it passes this check and updates the controls.
				if (this.InvokeRequired)
				{
					this.Invoke(new VProConnection.StatusInfoChangedDelegate(OnStatusInfoChanged), 
						new object[] { vProConn, statusDescription, statusProgress });
					return;
				}

				// The bar steps only while Value < 120 - (10 + 10) = 100, so status events alone
				// raise it to at most 109 (from 99), and only completion fills it.
				if (!((m_progress.Value >= (m_progress.Maximum - (m_progress.Step + 10)))))
				{
					m_progress.PerformStep();
				}

				UpdateStatusBar(statusDescription, statusProgress);
			}
			catch
			{
			}
		}
		private void UpdateStatusBar(string statusDescription, int statusProgress)
		{
			// Example: ("Scanning", 40) shows "Scanning - 40%", while a progress of 0 or less
			// shows only the description.
			if (statusProgress > 0)
			{
				m_lblStatus.Text = statusDescription + " - " + string.Format("{0}%", statusProgress);
			}
			else
			{
				m_lblStatus.Text = statusDescription;
			}

			ProtectorUtils.OutputDebugInfo("DlgConnect.UpdateStatusBar - " + statusDescription + " [" + statusProgress.ToString() + "]");
		}
		private void OnComputerConnectionChanged(VProConnection vProConn)
		{
			if ((this.IsDisposed) || (vProConn == null) || (m_cpu.Connection != vProConn))
				return;

			if (this.InvokeRequired)
			{
				this.Invoke(new VProConnection.ComputerConnectionChangedDelegate(OnComputerConnectionChanged), 
					new object[] { vProConn });
				return;
			}

			// The result is preset to Cancel and changed to OK only if the try block completes; on
			// a modal dialog, setting DialogResult also closes it.
			m_timer.Stop();
			this.DialogResult = DialogResult.Cancel;

			DateTime startTime = ProtectorUtils.OutputDebugInfo(
				"DlgConnect.OnComputerConnectionChanged Start: " + vProConn.ComputerName);

			try
			{
				// A connection that is not connected is turned into an exception so it takes the
				// same error path below.
				if (!vProConn.IsConnected)
				{
					throw new Exception(Resources.StringTable.GetString("UIM_STATUS_NOT_CONNECTED"));
				}
				// Disks are rescanned only when the connection reports zero rescans so far.
				if (m_cpu.Connection.NumberOfRescanDisks == 0)
				{
					m_cpu.Connection.RescanDisks();
				}
				m_progress.Value = m_progress.Maximum;
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception innerExceptOuter)
			{
				try
				{
					string msg = Resources.StringTable.Format("ERR_CONNECTING", m_cpu.Connection.ComputerName)
						 + "\n" + innerExceptOuter.Message;
					ProtectorUtils.OutputDebugInfo(msg);
					m_lblStatus.Text = msg;

					// The unsupported-agent alert appears only when the connection failed, its
					// version is unsupported and an agent name is known.
					if (!(vProConn.IsConnected) 
						&& !(vProConn.SupportedVersion) && vProConn.AgentName.Length > 0)
					{
						string msg2 = Resources.StringTable.GetString("MSG_NOT_SUPPORTED") + "\n" +
							vProConn.AgentName + " (" + vProConn.AgentVersion + ")";
						UI.Forms.AlertDialog.Show(this, msg2, UIMainUtils.GetProductName(),
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				catch
				{
				}
			}

			ProtectorUtils.OutputDebugInfo("DlgConnect.OnComputerConnectionChanged End", startTime);
		}
		private bool OnGetCredentialsForRemoteManagement(VProConnection vProConn)
		{
			if ((this.IsDisposed) || (vProConn == null) || (m_cpu.Connection != vProConn))
				return false;

			if (this.InvokeRequired)
			{
				// Invoke returns the handler's answer as an object, which is unboxed here so the
				// calling thread gets the user's choice.
				return (bool)this.Invoke(
					new VProConnection.GetCredentialsForRemoteManagementDelegate(OnGetCredentialsForRemoteManagement), 
					new object[] { vProConn });
			}

			DlgNetworkCredentials dlgCred = new DlgNetworkCredentials(vProConn.Protector);
			try
			{
				dlgCred.RequirePassword = true;
				if (DialogResult.Cancel == dlgCred.ShowDialog(this))
				{
					return false;
				}
				string userName = dlgCred.sUsername;
				string domain = "";
				if (dlgCred.sUsername != null && dlgCred.sUsername.Contains(@"\"))
				{
					char[] sepStr = @"\".ToCharArray();
					string [] cred = dlgCred.sUsername.Split(sepStr, 2);
					domain = cred[0];
					userName = cred[1];
				}

				vProConn.RemoteUserName = userName;
				vProConn.RemotePassword = dlgCred.SecurePwd;
				vProConn.RemoteDomain = domain;
				vProConn.ParentForm = this;

				return true;
			}
			catch (Exception exc)
			{
				UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_CONNECTING", m_cpu.Connection.ComputerName)
						 + "\n" + exc.Message,
						 Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		void m_btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		void m_timer_Tick(object sender, System.EventArgs e)
		{
			// The bar gains 1 per one-second tick while Value < 115, so from 0 it reaches the end
			// in about 115 seconds, or sooner once status steps have moved it.
			if (m_progress.Value < (m_progress.Maximum - 5))
			{
				m_progress.Value += 1;
			}
			else
			{
				m_timer.Stop();
				// A remote computer still unconnected at timeout returns Cancel; a local one
				// leaves the dialog open.
				if (!(m_cpu.Connection.IsConnected) && !(m_cpu.Connection.IsLocalComputer))
				{
					m_progress.Value = m_progress.Maximum;
					this.DialogResult = DialogResult.Cancel;
				}
				
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The 1000 ms interval gives the one-second tick. The Cancel button carries DialogResult
		/// Cancel and is the form's CancelButton, so Esc also cancels, and ControlBox false removes
		/// the title-bar close box.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_progress = new System.Windows.Forms.ProgressBar();
			this.m_lblConnectingTo = new System.Windows.Forms.Label();
			this.m_lblStatus = new System.Windows.Forms.Label();
			this.m_timer = new System.Windows.Forms.Timer(this.components);
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 100);
			this.BaseButtonBar.Size = new System.Drawing.Size(517, 40);
			this.BaseButtonBar.TabIndex = 0;
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblConnectingTo);
			this.ContentArea.Controls.Add(this.m_lblStatus);
			this.ContentArea.Controls.Add(this.m_progress);
			this.ContentArea.Size = new System.Drawing.Size(517, 100);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(430, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 0;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
			// 
			// m_progress
			// 
			this.m_progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_progress.Location = new System.Drawing.Point(12, 39);
			this.m_progress.Name = "m_progress";
			this.m_progress.Size = new System.Drawing.Size(493, 23);
			this.m_progress.TabIndex = 1;
			// 
			// m_lblConnectingTo
			// 
			this.m_lblConnectingTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblConnectingTo.Location = new System.Drawing.Point(12, 4);
			this.m_lblConnectingTo.Name = "m_lblConnectingTo";
			this.m_lblConnectingTo.Size = new System.Drawing.Size(493, 32);
			this.m_lblConnectingTo.TabIndex = 0;
			this.m_lblConnectingTo.Text = "*Connecting and retrieving information from the backup and recovery service on {0}.";
			this.m_lblConnectingTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblConnectingTo.UseMnemonic = false;
			// 
			// m_lblStatus
			// 
			this.m_lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblStatus.Location = new System.Drawing.Point(12, 65);
			this.m_lblStatus.Name = "m_lblStatus";
			this.m_lblStatus.Size = new System.Drawing.Size(493, 32);
			this.m_lblStatus.TabIndex = 2;
			this.m_lblStatus.Text = "*Status info";
			this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblStatus.UseMnemonic = false;
			// 
			// m_timer
			// 
			this.m_timer.Interval = 1000;
			this.m_timer.Tick += new System.EventHandler(this.m_timer_Tick);
			// 
			// DlgConnect
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(517, 140);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgConnect";
			this.Text = "*Program Name";
			this.Load += new System.EventHandler(this.DlgConnect_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgConnect_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
