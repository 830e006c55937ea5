/*
 * Collects administrator credentials and reboot and telemetry choices for one target machine, then
 * installs or upgrades the agent there using a push task read from an XML package description. The
 * constructor loads that task and decides whether this is an upgrade, and whether it is a major
 * one. On OK, the task is filled from the dialog, the remote machine is checked, the setup.exe
 * script line is rewritten, and the push starts on a worker thread. The modal wait dialog holds
 * the OK handler until OnPushComplete, brought back to the UI thread, closes it. The push error
 * count then decides which message the user sees.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.Win32;
using Push;
using UI.Controls;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for DlgDeployAgent.
	/// </summary>
	public class DlgDeployAgent : UI.Forms.BaseDialog
	{
		/// <summary>
		/// Cached local connection, filled on first use by LocalConnection and reused after that.
		/// </summary>
		private VProConnection localConn;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox m_gbCredentials;
		private System.Windows.Forms.Label m_lblPassword;
		private System.Windows.Forms.Label m_lblUserName;
		private System.Windows.Forms.TextBox m_txtUserName;
		private System.Windows.Forms.TextBox m_txtPassword;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label m_lblCredentialsDescription;
		private System.Windows.Forms.Label m_lblInfoText;
		private System.Windows.Forms.CheckBox m_chkReboot;
		private UI.Controls.SymButton m_btnOK;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_lblRebootWarning;
		private System.Windows.Forms.CheckBox m_chkSendTelemetryData;
		private System.Windows.Forms.PictureBox pictureBox2;

		/// <summary>
		/// Deserialized once in the constructor; OnOKClick writes its edits back into this object's
		/// scripts and fields, so any later click starts from the edited text.
		/// </summary>
		private Push.PushTask m_pushTask;
		/// <summary>
		/// Upper-cased in the constructor; an empty name is rejected only when OK is clicked.
		/// </summary>
		private string		  m_strDestMachine;
		private DlgDeployAgentPleaseWait m_waitDlg;
		/// <summary>
		/// True only for a connected, non-local computer reported upgradable; when m_majorUpdate
		/// stays false, the ADDLOCAL option is removed from the setup line.
		/// </summary>
		private bool m_bUpgrade = false;
		private bool m_majorUpdate = false;

		private VProConnection LocalConnection
		{
			get
			{
				if (localConn == null)
					localConn = ManagedComputers.GetManagedComputers().LocalComputer.Connection;

				return localConn;
			}
		}

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		public DlgDeployAgent(string machine, VProConnection conn)
		{
			//
			// Required for Windows Form Designer support
			//
            
			m_strDestMachine = machine.ToUpper();
			InitializeComponent();
			LoadStrings();

            // A null, disconnected or local connection leaves the dialog in plain deploy mode with
            // the deploy title.
            if ((conn != null) && conn.IsConnected && (!conn.IsLocalComputer) && VProUtils.IsComputerUpgradable(conn))
            {
                m_bUpgrade = true;

                if (VProUtils.IsMajorUpdate(conn))
                {
                    m_majorUpdate = true;
                }

                // This runs after LoadStrings, so it replaces the deploy title set there.
                Text = Resources.StringTable.GetString("TITLE_UPGRADE_AGENT");
            }

			//
			// Now load the push task for agent deployment
			//
			string  packageDir = Application.StartupPath + "\\..\\Packages";
			// The package folder is resolved relative to the parent of the application's startup
			// directory.
			string packageXML = packageDir + "\\V2i Agent.PushTask.xml";
			try
			{
				Stream inputStream = File.Open(packageXML, FileMode.Open, FileAccess.Read, FileShare.Read);
				if (inputStream != null)
				{
					XmlSerializer deserializer = new XmlSerializer(typeof(PushTask));
					XmlReader xmlReader = new XmlTextReader(inputStream);
					m_pushTask = (PushTask)deserializer.Deserialize(xmlReader);
				}
			}
			catch(Exception exc)
			{
				Result result = new Result(String.Format(Resources.StringTable.GetString("ERR_AGENT_OPEN_PACKAGES_FAILED"), packageXML));
				VProUtils.ShowErrorMessage(this.Handle, this.Text,  result, exc.Message, VProUtils.MessageFlags.Error);
				
				// The error is shown first, then the exception goes to the caller, so no dialog is
				// handed out without a push task.
				throw exc; // propagate the exception
			}
			
			m_chkReboot.Checked				= true;
			m_chkSendTelemetryData.Checked  = true;

			// Create the progress dialog
			m_waitDlg = new DlgDeployAgentPleaseWait( m_strDestMachine, this.Text );
			// OK stays disabled until OnTextChanged sees a non-empty user name.
			m_btnOK.Enabled = false;
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
            string productNameForAboutBox = UIMainUtils.GetProductNameForAboutBox(VProUtils.GetProductNameEx(LocalConnection));

			m_lblCredentialsDescription.Text	= Resources.StringTable.Format("LABEL_CREDENTIALS_DESCRIPTION", m_strDestMachine, productNameForAboutBox);
			m_lblInfoText.Text					= Resources.StringTable.Format("LABEL_DEPLOY_AGENT_DESCRIPTION",m_strDestMachine, productNameForAboutBox);
			m_chkReboot.Text					= Resources.StringTable.Format("CHECKBOX_LABEL_REBOOT", m_strDestMachine);
			m_lblRebootWarning.Text				= Resources.StringTable.Format("LABEL_REBOOT_WARNING", m_strDestMachine);
			m_btnOK.Text						= Resources.StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text					= Resources.StringTable.GetString("BUTTON_CANCEL");
			this.Text							= Resources.StringTable.GetString("TITLE_DEPLOY_AGENT");
			m_lblPassword.Text					= Resources.StringTable.GetString("LABEL_PASSWORD");
			m_lblUserName.Text					= Resources.StringTable.GetString("LABEL_USER_NAME");
			m_btnOK.Text						= Resources.StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text					= Resources.StringTable.GetString("BUTTON_CANCEL");
			m_gbCredentials.Text 				= Resources.StringTable.GetString("GB_ADMIN_CREDENTIALS");
			m_chkSendTelemetryData.Text			= Resources.StringTable.GetString("CHECKBOX_LABEL_SEND_TELEMETRY");

            // Lines up the two text boxes in one column after the localized label widths are
            // known.
            ControlAligner aligner = new ControlAligner();
            aligner.AddControls(m_lblUserName, m_txtUserName);
            aligner.AddControls(m_lblPassword, m_txtPassword);
            aligner.LayoutColumn2();
		}

		private void OnOKClick(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			m_pushTask.RebootOnFinish = m_chkReboot.Checked;
			m_pushTask.UserName = m_txtUserName.Text;
			m_pushTask.Password = m_txtPassword.Text;
			// Either separator marks a domain: "CORP\admin" gives Domain "CORP" and UserName
			// "admin". A name with no separator gets an empty domain, and text after a second
			// separator is dropped ("A\b\c" gives "A" and "b").
			string[] splitDomainName = m_txtUserName.Text.Split("\\/".ToCharArray());
			if (splitDomainName.Length > 1)
			{
				m_pushTask.Domain = splitDomainName[0];
				m_pushTask.UserName = splitDomainName[1];
			}
			else
				m_pushTask.Domain = "";

			// The split above must come first, because CanWeDeployAgent reads the credentials from
			// the push task.
			if ( !CanWeDeployAgent() ) return;

			//
			// First we modify the push task (programatically represents the push
			// agent package) based on the user options chosen in this dialog
			//
			m_pushTask.RebootOnFinish = m_chkReboot.Checked;
			m_pushTask.IsTelemetryEnabled = m_chkSendTelemetryData.Checked;

			//
			// setup.exe line located in the agent push package will need to have
			// its command line params customized.  So locate the string with setup.exe 
			// in it first
			//
			string optionCmdLineParam = GetOptionCmdLineParam();
			// Only the first script starting with setup.exe is edited; the break stops after it.
			for (int i=0; i<m_pushTask.PackageScripts.Length; i++)
			{
				if (m_pushTask.PackageScripts[i].StartsWith("setup.exe") )
				{
					// We want to append a "REBOOT=YES" on msi command line.  For the setup.exe  
					// line located at index i, that would be at the end of 
					// the string with the last to quote marks.
					string lpszPushPackageScript = m_pushTask.PackageScripts[i];
					// This needs two quote marks, with the earlier one past index 0; otherwise the
					// line is left unchanged. Example: setup.exe /v"ADDLOCAL=ALL /qn" loses its
					// final quote and becomes setup.exe /v"ADDLOCAL=ALL /qn OPTION=FULL REBOOT=R"
					// when the full option applies. REBOOT=R is appended whatever the checkbox
					// says, while the checkbox itself travels as RebootOnFinish.
					int nLastQuoteMark = lpszPushPackageScript.LastIndexOf('"');
					if (nLastQuoteMark > 0)
					{
						int nSecondToLastQuoteMark = lpszPushPackageScript.LastIndexOf('"', nLastQuoteMark-1);
						if (nSecondToLastQuoteMark>0 && nSecondToLastQuoteMark<nLastQuoteMark)
						{
							// remove the last quotemark
							lpszPushPackageScript = lpszPushPackageScript.Substring(0,nLastQuoteMark);
							// cnstruct new push package CL param
							lpszPushPackageScript += optionCmdLineParam;
							lpszPushPackageScript += " REBOOT=R\"";
						}
					}
					if (m_bUpgrade && !m_majorUpdate)
					{
						// For a minor upgrade, the text from ADDLOCAL= through the next space is
						// cut: /v"ADDLOCAL=ALL /qn REBOOT=R" becomes /v"/qn REBOOT=R".
						int ntemp = lpszPushPackageScript.IndexOf("ADDLOCAL=");
						if (ntemp != -1)//Remove ADDLOCAL param
						{
							string lpszLeftPart = lpszPushPackageScript.Substring(0,ntemp);

							for (; lpszPushPackageScript[ntemp] != ' ' && ntemp < lpszPushPackageScript.Length; ntemp++);

							string lpszRightPart = lpszPushPackageScript.Substring(ntemp+1);
							lpszPushPackageScript = lpszLeftPart + lpszRightPart;
						}
					}

					m_pushTask.PackageScripts[i] = lpszPushPackageScript;
					break;
				}
			}

			// now we can actually deploy the agent
			try
			{
				// Thrown into the catch below, so the user sees the deploy-failed-exception
				// message.
				if (m_strDestMachine.Length == 0)
					throw new Exception( String.Format( Resources.StringTable.GetString("ERR_AGENT_INVALID_MACHINE_NAME")));

				// Finally we can deploy the push task to this machine
				m_pushTask.DestinationMachines		= new string[1];
				m_pushTask.DestinationMachines[0]	= m_strDestMachine;
				Push.Push push						= new Push.Push(m_pushTask);
				PushDelegate mydelegate		      = new PushDelegate(push.Apply);
				// Apply runs on a thread-pool thread, and OnPushComplete is called when it returns
				// or throws.
				mydelegate.BeginInvoke(new AsyncCallback(OnPushComplete), null);
				// Blocks here while pumping messages until OnPushComplete closes the wait dialog,
				// so ErrorCount below is read after the push has ended.
				m_waitDlg.ShowDialog();
		
				// Inform User of success or failure
				if ( push.ErrorCount == 0 )
				{
					if ( m_chkReboot.Checked )
						UI.Forms.AlertDialog.Show(String.Format(Resources.StringTable.GetString("AGENT_SUCCESSFULLY_DEPLOYED_REBOOTING"), m_strDestMachine), Text);
					else
						UI.Forms.AlertDialog.Show(String.Format(Resources.StringTable.GetString("AGENT_SUCCESSFULLY_DEPLOYED_TO"), m_strDestMachine), Text);
				}
				else  // error - unable to install package
				{	
					Result result = new Result( "ERR_AGENT_DEPLOY_FAILED", m_strDestMachine);
					VProUtils.ShowErrorMessage(this.Handle, this.Text, result, push.PushErrors, VProUtils.MessageFlags.Error);
				}
			}
			catch(Exception exc)
			{	
				Result result = new Result("ERR_AGENT_DEPLOY_FAILED_EXCEPTION", m_strDestMachine);
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Passes the same credentials and target to RemoteInfo; GetInfo is called before the
		/// verdict is asked for.
		/// </summary>
		private bool CanWeDeployAgent()
		{
			RemoteInfo remoteInfo = new RemoteInfo();
			remoteInfo.ParentWindow = this;
			remoteInfo.ConnectionUsername = m_pushTask.UserName;
			remoteInfo.ConnectionPassword = m_pushTask.Password;
			remoteInfo.ConnectionDomain = m_pushTask.Domain;
			remoteInfo.MachineName = m_strDestMachine;

			remoteInfo.GetInfo();
			return remoteInfo.CanDeployAgentToRemoteMachine();
		}

		private string GetOptionCmdLineParam()
		{
			// Empty unless licensing reports a limited product upgraded to full; the leading space
			// lets it be appended straight onto script text.
			string optionParam = string.Empty;

			LicensingAbilities licensingAbilities = new LicensingAbilities(LocalConnection);
			if (licensingAbilities.IsLimitedOptionProductUpgradedToFull())
			{
				optionParam = " OPTION=FULL";
			}

			return optionParam;
		}

		/// <summary>
		/// Called on the worker thread, so it re-invokes itself on the UI thread before touching
		/// the dialogs.
		/// </summary>
		private void OnPushComplete(IAsyncResult ar)
		{
			try
			{
				if (InvokeRequired)
				{
					Invoke(new AsyncCallback(OnPushComplete), new object[] { ar });
					return;
				}

				// AsyncResult exposes the delegate that BeginInvoke was called on, which is needed
				// for EndInvoke.
				PushDelegate waitingDelegate = ((AsyncResult)ar).AsyncDelegate as PushDelegate;
				if (waitingDelegate == null)
					return;

				try
				{
					// EndInvoke rethrows any exception from Apply into the catch below; the
					// finally closes the wait dialog even then, releasing ShowDialog in OnOKClick.
					waitingDelegate.EndInvoke(ar);
				}
				finally
				{
					m_waitDlg.Close();
				}
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_AGENT_DEPLOY_FAILED_EXCEPTION");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Matches the signature of Push.Apply so it can be run asynchronously.
		/// </summary>
		public delegate void PushDelegate();

		/// <summary>
		/// The eye icon toggles between masked and plain password text.
		/// </summary>
		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			if (m_txtPassword.UseSystemPasswordChar)
				m_txtPassword.UseSystemPasswordChar = false;
			else
				m_txtPassword.UseSystemPasswordChar = true;
		}

		/// <summary>
		/// The password box shares this handler, but only the user name decides whether OK is
		/// enabled, so an empty password is allowed.
		/// </summary>
		private void OnTextChanged(object sender, System.EventArgs e)
		{
			if (m_txtUserName.Text.Length > 0 )
				this.m_btnOK.Enabled = true;
			else
				this.m_btnOK.Enabled = false;
		}

		// <summary>
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgDeployAgent));
			this.m_lblUserName = new System.Windows.Forms.Label();
			this.m_txtUserName = new System.Windows.Forms.TextBox();
			this.m_gbCredentials = new System.Windows.Forms.GroupBox();
			this.m_lblPassword = new System.Windows.Forms.Label();
			this.m_txtPassword = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_lblCredentialsDescription = new System.Windows.Forms.Label();
			this.m_lblInfoText = new System.Windows.Forms.Label();
			this.m_chkReboot = new System.Windows.Forms.CheckBox();
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_lblRebootWarning = new System.Windows.Forms.Label();
			this.m_chkSendTelemetryData = new System.Windows.Forms.CheckBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.m_gbCredentials.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 302);
			this.BaseButtonBar.Size = new System.Drawing.Size(394, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_chkSendTelemetryData);
			this.ContentArea.Controls.Add(this.m_lblRebootWarning);
			this.ContentArea.Controls.Add(this.pictureBox1);
			this.ContentArea.Controls.Add(this.m_gbCredentials);
			this.ContentArea.Controls.Add(this.groupBox1);
			this.ContentArea.Controls.Add(this.m_lblCredentialsDescription);
			this.ContentArea.Controls.Add(this.m_lblInfoText);
			this.ContentArea.Controls.Add(this.m_chkReboot);
			this.ContentArea.Size = new System.Drawing.Size(394, 302);
			// 
			// m_lblUserName
			// 
			this.m_lblUserName.AutoSize = true;
			this.m_lblUserName.FlatStyle = FlatStyle.System;
			this.m_lblUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblUserName.Location = new System.Drawing.Point(14, 28);
			this.m_lblUserName.Name = "m_lblUserName";
			this.m_lblUserName.Size = new System.Drawing.Size(61, 13);
			this.m_lblUserName.TabIndex = 2;
			this.m_lblUserName.Text = "&User name:";
			// 
			// m_txtUserName
			// 
			this.m_txtUserName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_txtUserName.Location = new System.Drawing.Point(120, 25);
			this.m_txtUserName.Name = "m_txtUserName";
			this.m_txtUserName.Size = new System.Drawing.Size(215, 20);
			this.m_txtUserName.TabIndex = 3;
			this.m_txtUserName.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// m_gbCredentials
			// 
			this.m_gbCredentials.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_gbCredentials.Controls.Add(this.pictureBox2);
			this.m_gbCredentials.Controls.Add(this.m_lblPassword);
			this.m_gbCredentials.Controls.Add(this.m_lblUserName);
			this.m_gbCredentials.Controls.Add(this.m_txtUserName);
			this.m_gbCredentials.Controls.Add(this.m_txtPassword);
			this.m_gbCredentials.Location = new System.Drawing.Point(14, 133);
			this.m_gbCredentials.Name = "m_gbCredentials";
			this.m_gbCredentials.Size = new System.Drawing.Size(365, 80);
			this.m_gbCredentials.TabIndex = 8;
			this.m_gbCredentials.TabStop = false;
			this.m_gbCredentials.Text = "Administrator Credentials";
			// 
			// m_lblPassword
			// 
			this.m_lblPassword.AutoSize = true;
			this.m_lblPassword.FlatStyle = FlatStyle.System;
			this.m_lblPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblPassword.Location = new System.Drawing.Point(14, 56);
			this.m_lblPassword.Name = "m_lblPassword";
			this.m_lblPassword.Size = new System.Drawing.Size(56, 13);
			this.m_lblPassword.TabIndex = 4;
			this.m_lblPassword.Text = "&Password:";
			// 
			// m_txtPassword
			// 
			this.m_txtPassword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_txtPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_txtPassword.Location = new System.Drawing.Point(120, 53);
			this.m_txtPassword.Name = "m_txtPassword";
			this.m_txtPassword.UseSystemPasswordChar = true;
			this.m_txtPassword.Size = new System.Drawing.Size(215, 20);
			this.m_txtPassword.TabIndex = 5;
			this.m_txtPassword.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBox1.Location = new System.Drawing.Point(9, 45);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 5);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// m_lblCredentialsDescription
			// 
			this.m_lblCredentialsDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblCredentialsDescription.FlatStyle = FlatStyle.System;
			this.m_lblCredentialsDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblCredentialsDescription.Location = new System.Drawing.Point(14, 61);
			this.m_lblCredentialsDescription.Name = "m_lblCredentialsDescription";
			this.m_lblCredentialsDescription.Size = new System.Drawing.Size(365, 64);
			this.m_lblCredentialsDescription.TabIndex = 7;
			this.m_lblCredentialsDescription.Text = resources.GetString("m_lblCredentialsDescription.Text");
			// 
			// m_lblInfoText
			// 
			this.m_lblInfoText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblInfoText.FlatStyle = FlatStyle.System;
			this.m_lblInfoText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblInfoText.Location = new System.Drawing.Point(14, 14);
			this.m_lblInfoText.Name = "m_lblInfoText";
			this.m_lblInfoText.Size = new System.Drawing.Size(365, 28);
			this.m_lblInfoText.TabIndex = 5;
			this.m_lblInfoText.Text = "*Deploy the V2i Protector Agent to {0}.";
			// 
			// m_chkReboot
			// 
			this.m_chkReboot.AutoSize = true;
			this.m_chkReboot.FlatStyle = FlatStyle.System;
			this.m_chkReboot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_chkReboot.Location = new System.Drawing.Point(17, 241);
			this.m_chkReboot.Name = "m_chkReboot";
			this.m_chkReboot.Size = new System.Drawing.Size(220, 18);
			this.m_chkReboot.TabIndex = 9;
			this.m_chkReboot.Text = "*&Reboot when finished (Recommended)";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			BaseButtonBar.SetAutoResize508Button(m_btnOK, true);
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_btnOK.Location = new System.Drawing.Point(231, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 4;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OnOKClick);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			BaseButtonBar.SetAutoResize508Button(m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_btnCancel.Location = new System.Drawing.Point(312, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 5;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.ErrorImage = null;
			this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.Icon_Information_16;
			this.pictureBox1.Location = new System.Drawing.Point(17, 265);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 10;
			this.pictureBox1.TabStop = false;
			// 
			// m_lblRebootWarning
			// 
			this.m_lblRebootWarning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblRebootWarning.FlatStyle = FlatStyle.System;
			this.m_lblRebootWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_lblRebootWarning.Location = new System.Drawing.Point(39, 265);
			this.m_lblRebootWarning.Name = "m_lblRebootWarning";
			this.m_lblRebootWarning.Size = new System.Drawing.Size(346, 28);
			this.m_lblRebootWarning.TabIndex = 11;
			this.m_lblRebootWarning.Text = "*The target computer cannot be backed up until it is restarted.";
			// 
			// m_chkSendTelemetryData
			// 
			this.m_chkSendTelemetryData.AutoSize = true;
			this.m_chkSendTelemetryData.FlatStyle = FlatStyle.System;
			this.m_chkSendTelemetryData.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.m_chkSendTelemetryData.Location = new System.Drawing.Point(17, 219);
			this.m_chkSendTelemetryData.Name = "m_chkSendTelemetryData";
			this.m_chkSendTelemetryData.Size = new System.Drawing.Size(333, 18);
			this.m_chkSendTelemetryData.TabIndex = 12;
			this.m_chkSendTelemetryData.Text = "*Send anonymous usage and statistical information to Jalnelor";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
			this.pictureBox2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox2.Location = new System.Drawing.Point(340, 56);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(17, 13);
			this.pictureBox2.TabIndex = 26;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// DlgDeployAgent
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 342);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(392, 200);
			this.Name = "DlgDeployAgent";
			this.Text = "Deploy V2i Protector Agent";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.m_gbCredentials.ResumeLayout(false);
			this.m_gbCredentials.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
