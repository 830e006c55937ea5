/*
 * Asks the user for a user name and password and hands them back to the caller through properties.
 * The entry fields live in a UCtrlNetCredentials control, which receives the protector in the
 * constructor; sUsername, SecurePwd and IsPasswordEncrypted read or write that control directly.
 * OK checks the entries against two switches: the constructor's bRequireCredentials for the user
 * name and RequirePassword for the password. The dialog closes with OK only when both checks pass.
 */
using System;
using Security;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using UI.Forms;

namespace VPro.GaldaLia
{
	#region class DlgNetworkCredentials
	/// <summary>
	/// Description:	UI to obtain network credentials
	/// </summary>
	public	class	DlgNetworkCredentials : BaseDialog
	{
		private System.Windows.Forms.Label m_lCredentialsDescription;
		private UI.Controls.SymButton m_OKButton;
		private UI.Controls.SymButton m_MyCancelButton;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Off by default, so an empty password is accepted unless the caller sets RequirePassword
		/// before the user presses OK.
		/// </summary>
		private bool					m_requirePassword	= false;
		private UCtrlNetCredentials		m_networkCredentialsUserControl;

		#region Constructor and Destructor Region
		/// <summary>
		/// Same as passing true for bRequireCredentials, so a user name is required.
		/// </summary>
		public	DlgNetworkCredentials(VProAuto.IProtectorAuto protector)
			: this( protector, true )
		{
		}
		/// <summary>
		/// When false, OK accepts an empty user name; the password check is separate and still
		/// follows m_requirePassword.
		/// </summary>
		private		bool	m_bRequireCredentials = true;
		public	DlgNetworkCredentials(VProAuto.IProtectorAuto protector, bool bRequireCredentials)
		{
			InitializeComponent();
			
			m_bRequireCredentials = bRequireCredentials;

			// Must come after InitializeComponent, which creates the control this assigns to.
			m_networkCredentialsUserControl.Protector			= protector;
		}

		#endregion

		public	override	void LocalizeText()
		{
			try
			{
				//Title
				Text						= Resources.StringTable.GetString("UIM_TITLE_ENTER_CREDENTIALS");
				// A failed string lookup is swallowed, leaving the starred designer text on
				// whatever was not yet set.
				m_lCredentialsDescription.Text	= Resources.StringTable.GetString("UIM_LABEL_CREDENTIALS_DESC");
				m_OKButton.Text				= Resources.StringTable.GetString("BUTTON_OK");
				m_MyCancelButton.Text		= Resources.StringTable.GetString("BUTTON_CANCEL");
			}
			catch (Exception)
			{}
		}

		#region Public Properties
		public	bool	RequirePassword
		{
			set
			{
				m_requirePassword	= value;
			}
			get
			{
				return	m_requirePassword;
			}
		}

		public	string	sUsername
		{
			set 
			{
				m_networkCredentialsUserControl.UserName	= value;
			}
			get
			{
				return	m_networkCredentialsUserControl.UserName;
			}
		}

		public	System.Security.SecureString	SecurePwd
		{
			set
			{
				m_networkCredentialsUserControl.SecurePwd	= value;
			}
			get
			{
				return	m_networkCredentialsUserControl.SecurePwd;
			}
		}

		public	bool	IsPasswordEncrypted
		{
			get
			{
				return	m_networkCredentialsUserControl.IsPasswordEncrypted;
			}
		}

		#endregion

		#region Buttons Event Handler Region
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			if( m_bRequireCredentials )
			{
				// A null or zero-length user name fails here; a name of only spaces, such as "  "
				// with length 2, passes.
				if (sUsername == null || sUsername.Length == 0)
				{
					AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_USERNAME"),
										Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// Returning without setting DialogResult leaves the dialog open so the user
					// can correct the entry.
					return;
				}
			}
			// StringOperations.IsNullOrEmpty is applied to the SecureString read from the control;
			// a failed check keeps the dialog open as above.
			if (m_requirePassword && StringOperations.IsNullOrEmpty(SecurePwd))
			{
				AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_PASSWORD"),
									Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// Setting DialogResult to OK lets the caller of ShowDialog tell a confirmed entry from
			// Cancel or Esc, which CancelButton routes to m_MyCancelButton.
			DialogResult									= DialogResult.OK;
			Close();
		}

		private void m_MyCancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult									= DialogResult.Cancel;
			Close();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ){
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Method InitializeComponent
		private void InitializeComponent()
		{
			this.m_lCredentialsDescription = new System.Windows.Forms.Label();
			this.m_OKButton = new UI.Controls.SymButton();
			this.m_MyCancelButton = new UI.Controls.SymButton();
			this.m_networkCredentialsUserControl = new VPro.GaldaLia.UCtrlNetCredentials();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_OKButton);
			this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 153);
			this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
			this.ContentArea.Controls.Add(this.m_lCredentialsDescription);
			this.ContentArea.Size = new System.Drawing.Size(386, 153);
			// 
			// m_lCredentialsDescription
			// 
			this.m_lCredentialsDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lCredentialsDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lCredentialsDescription.Location = new System.Drawing.Point(13, 11);
			this.m_lCredentialsDescription.Name = "m_lCredentialsDescription";
			this.m_lCredentialsDescription.Size = new System.Drawing.Size(368, 40);
			this.m_lCredentialsDescription.TabIndex = 5;
			this.m_lCredentialsDescription.Text = "*The destination you specified is over a network. Please enter credentials to co" +
				"nnect to this destination.";
			// 
			// m_OKButton
			// 
			this.m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_OKButton, true);
			this.m_OKButton.Location = new System.Drawing.Point(225, 10);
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
			this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
			this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_MyCancelButton.Location = new System.Drawing.Point(306, 10);
			this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_MyCancelButton.Name = "m_MyCancelButton";
			this.m_MyCancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_MyCancelButton.TabIndex = 1;
			this.m_MyCancelButton.Text = "*Cancel";
			this.m_MyCancelButton.UseVisualStyleBackColor = false;
			this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
			// 
			// m_networkCredentialsUserControl
			// 
			this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(8, 60);
			this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
			this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(368, 80);
			this.m_networkCredentialsUserControl.TabIndex = 0;
			this.m_networkCredentialsUserControl.UserName = "";
			// 
			// DlgNetworkCredentials
			// 
			this.AcceptButton = this.m_OKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_MyCancelButton;
			this.ClientSize = new System.Drawing.Size(386, 193);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgNetworkCredentials";
			this.Text = "*Enter Network Credentials";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
