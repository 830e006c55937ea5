using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Security.Permissions;

namespace UI.Forms
{
	public partial class AboutBox : UI.Forms.PelvetroForm
	{
		private string		productName = "";
		private string		eulaString;
		private string		supportURL = "https://www.vend.example/support/en_US.html";
		private string      m_sLogoUrl = "http://www.vend.example";

        ///<summary>
        /// Delegate for the About Event Handler.
        ///</summary>
        public delegate void AboutEventHandler(object sender, AboutEventArgs e);

        ///<summary>
        /// Event for requesting live update
        ///</summary>
        public AboutEventHandler RequestLiveUpdateEvent;

        ///<summary>
        /// Event for requesting the Purchase Screen
        ///</summary>
        public AboutEventHandler RequestPurchaseEvent;

		#region Constructors

		///<summary>
		///Default AboutBox constructor
		/// All initializations should go into InitForm or InitializeAtLoadTime
		///</summary>
		public AboutBox()
		{
			InitializeComponent();

            // these two controls would not be localized, so they are excluded so they would not
            // be localized by the ControlLocalizer inside the base PelvetroForm class 
            ExcludeControlFromLocalization(btnOk);
			// Both buttons keep the text set in LocalizeText, so the base localizer must not
			// overwrite them.
			ExcludeControlFromLocalization(btnSupport);
		}

        private void InitControlSettings()
        {
            // Auto-sizing is re-enabled so that the buttons grow to fit localized text in the
            // theme font.
            btnLiveUpdate.AutoSize = true;
            btnLicAgreement.AutoSize = true;
            btnCopyInfo.AutoSize = true;
            btnPurchase.AutoSize = true;
            
            btnLiveUpdate.Font = Themes.Enterprise.AboutBox.TextFont;
            btnLicAgreement.Font = Themes.Enterprise.AboutBox.TextFont;
            btnCopyInfo.Font = Themes.Enterprise.AboutBox.TextFont;
            btnPurchase.Font = Themes.Enterprise.AboutBox.TextFont;
            lblCopyright.Font = Themes.Enterprise.AboutBox.TextFont;
            lblInstalled.Font = Themes.Enterprise.AboutBox.TextFont;

            lblPLDetValName.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetCompany.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValCompany.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetInstallDate.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValInstallDate.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetName.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValInstallPath.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetInstallPath.Font = Themes.Enterprise.AboutBox.TextFont;
            lblProdModuleDetails.Font = Themes.Enterprise.AboutBox.TextFont;

            lblWarning.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetLicense.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValLicense.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetManage.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValManage.Font = Themes.Enterprise.AboutBox.TextFont;

            lblPLDetBuildNumber.Font = Themes.Enterprise.AboutBox.TextFont;
            lblPLDetValBuild.Font = Themes.Enterprise.AboutBox.TextFont;
            
            lvInstalled.Font = Themes.Enterprise.AboutBox.TextFont;
        }

        private void Init508Environment()
        {
            int nFormWidth = Width;
            
            // if high contrast mode is enabled
            if (System.Windows.Forms.SystemInformation.HighContrast)
            {
                // In high contrast mode the theme decides the form width from the current width,
                // and the height is kept.
                nFormWidth = Themes.Enterprise.AboutBox.FormWidth(Width);
                Size = new Size(nFormWidth, Height);
                // remove the product pic from the background, it disappears in high contrast mode
                pbProdName.Visible = false;
                // Add vertical white space padding above and below the warning label
                lblWarning.Padding = new System.Windows.Forms.Padding(lblWarning.Padding.Left, 
                            Themes.Enterprise.AboutBox.WarningVerticalPadding, 
                            lblWarning.Padding.Right, 
                            Themes.Enterprise.AboutBox.WarningVerticalPadding);
            }
        }

        private int GetWarningLabelTextHeight()
        {
            float fwarningStringWidth = 0;
            Graphics gFormGraphics = Graphics.FromHwnd(lblWarning.Handle);
            SizeF warningLabelStringSize;

            // Passing the label width makes the text wrap, so the returned height covers every
            // wrapped line.
            warningLabelStringSize = gFormGraphics.MeasureString(lblWarning.Text, lblWarning.Font, lblWarning.Width);
            fwarningStringWidth = warningLabelStringSize.Height;

            return (int)fwarningStringWidth;
        }
        #endregion

		#region Public Methods
		/// <summary>
		/// Localizes labels, tooltips, status text, dialog captions.
		/// </summary>
		public override void LocalizeText()
		{
			btnOk.Text					= Resources.StringTable.GetString("BUTTON_OK");
			btnSupport.Text				= Resources.StringTable.GetString("BUTTON_SUPPORT");
			btnLiveUpdate.Text			= Resources.StringTable.GetString("BUTTON_LIVEUPDATE");
			btnLicAgreement.Text		= Resources.StringTable.GetString("BUTTON_LICAGREEMENT");
			btnCopyInfo.Text			= Resources.StringTable.GetString("BUTTON_COPYINFO");
			btnPurchase.Text			= Resources.StringTable.GetString("BUTTON_PURCHASE");

			lvchName.Text				= Resources.StringTable.GetString("COLHEAD_NAME");
			lvchVersion.Text			= Resources.StringTable.GetString("COLHEAD_VERSION");
			lblInstalled.Text			= Resources.StringTable.GetString("LABEL_INSTALLEDPRODUCTS");
			lblProdModuleDetails.Text	= Resources.StringTable.GetString("LABEL_PRODMODULEDETAILS");
			lblPLDetName.Text			= Resources.StringTable.GetString("LABEL_PLDET_NAME");
            lblPLDetBuildNumber.Text    = Resources.StringTable.GetString("LABEL_PLDET_BUILDNUMBER");
			lblPLDetCompany.Text		= Resources.StringTable.GetString("LABEL_PLDET_CO");
			lblPLDetInstallDate.Text	= Resources.StringTable.GetString("LABEL_PLDET_INSTALLDATE");
			lblPLDetInstallPath.Text	= Resources.StringTable.GetString("LABEL_PLDET_INSTALLPATH");
			lblWarning.Text				= Resources.StringTable.GetString("LABEL_ABOUT_WARNING");
			lblPLDetLicense.Text		= Resources.StringTable.GetString("LABEL_PLDET_LICENSE");
			lblPLDetManage.Text			= Resources.StringTable.GetString("LABEL_PLDET_MANAGE");
			            
            // Re-Layout the Attributes of the Displayed Module
            UI.Controls.ControlAligner caModuleDetails = new UI.Controls.ControlAligner();
            caModuleDetails.AddControls(lblPLDetName, lblPLDetValName);
            caModuleDetails.AddControls(lblPLDetBuildNumber, lblPLDetValBuild);
            caModuleDetails.AddControls(lblPLDetCompany, lblPLDetValCompany);
            caModuleDetails.AddControls(lblPLDetInstallDate, lblPLDetValInstallDate);
            caModuleDetails.AddControls(lblPLDetInstallPath, lblPLDetValInstallPath);
            caModuleDetails.AddControls(lblPLDetLicense, lblPLDetValLicense);
            caModuleDetails.AddControls(lblPLDetManage, lblPLDetValManage);
            // The aligner lines up the value column after the localized captions change width.
            // Every caption/value pair must be registered before LayoutColumn2 runs.
            caModuleDetails.LayoutColumn2();
		}
		#endregion Public Methods

		#region Private Methods and Event Handlers

		/// <summary>
		/// Initializations that need to be done after the form load event 
		/// </summary>
		private void InitializeAtLoadTime()
		{
			InitializeListView();
            InitControlSettings();
            Init508Environment();
            InitDialogVerticalAlignment();	
			
			// for the purposes of 508 accessibility, the OK button should be the default selected item
			btnOk.Focus();
			btnOk.Select();
		}

        private void InitDialogVerticalAlignment()
        {
            if (StartPosition == FormStartPosition.CenterScreen)
            {
                Rectangle screenSize = Screen.PrimaryScreen.Bounds;
                // This keeps X and centres the dialog vertically on the primary screen. For
                // example, a 1080-pixel-high screen and a 512-pixel form give Y = 284.
                int VerticalLocation = (screenSize.Height - this.Height)/2;
                Location = new System.Drawing.Point(Location.X, VerticalLocation);
            }
        }
        private void InitializeListView()
		{   
			// Selecting the first item raises SelectedIndexChanged, which fills the detail labels
			// for it.
			if(lvInstalled.Items.Count <= 0)
				return;

			lvInstalled.Items[0].Selected = true;			    
			lvInstalled.Focus();
		}

		private void HandleModuleSelection()
		{
			if(lvInstalled.SelectedIndices.Count <= 0)
				return;

			// Only the first selected index is used; the list selects whole rows.
			int index = lvInstalled.SelectedIndices[0];

			ModuleInfo prodInfo = (ModuleInfo)lvInstalled.Items[index].Tag;
			
			if(prodInfo != null)
			{
				// The license row is changed only when license info exists. Otherwise the previous
				// module's license text and visibility stay on screen.
				if ( prodInfo.LicenseInfo != null)
				{
					ShowLicense = prodInfo.ShowLicense;
					lblPLDetValLicense.Text = prodInfo.LicenseInfo;
				}
								
				lblPLDetValName.Text = prodInfo.ModuleName;
				lblPLDetValCompany.Text = prodInfo.LicensedToCompany;
				lblPLDetValBuild.Text = prodInfo.Version;

				// DateTime.MinValue means the install date is unknown.
				if(prodInfo.ModuleInstallDate != DateTime.MinValue)				
					lblPLDetValInstallDate.Text = prodInfo.ModuleInstallDate.ToLongDateString();				
				else
					lblPLDetValInstallDate.Text = Resources.StringTable.GetString( "MSG_NOT_AVAILABLE" );
				
				// A null or empty path shows the "not available" text instead of a blank.
				if (prodInfo.ModuleInstallPath == null || prodInfo.ModuleInstallPath.Length == 0)
				{
					lblPLDetValInstallPath.Text = Resources.StringTable.GetString( "MSG_NOT_AVAILABLE" );
				}
				else
				{
					lblPLDetValInstallPath.Text = prodInfo.ModuleInstallPath;				
				}
				
				if (prodInfo.ManagementSystem == null || prodInfo.ManagementSystem.Length == 0)
				{
					lblPLDetManage.Visible = false;
					lblPLDetValManage.Visible = false;
				
					// With several entries, the warning moves up into the row freed by the hidden
					// management server line.
					if(lvInstalled.Items.Count > 1)
						lblWarning.Location = lblPLDetManage.Location;
				}
				else
				{
					lblPLDetManage.Visible = true;
					lblPLDetValManage.Visible = true;
					lblPLDetValManage.Text = prodInfo.ManagementSystem;
				}
			}
		}
		

		public void AddModuleInfo(ModuleInfo prodInfo)
		{
			if(prodInfo == null)
				return;

			ListViewItem item = new ListViewItem();

			if (prodInfo.Icon != null)
			{
				imageList.Images.Add(prodInfo.Icon);
			}

			// The new item takes the last image in the list. If the module has no icon, it reuses
			// the previous module's icon, or gets -1 (no image) when nothing has been added yet.
			item.ImageIndex = imageList.Images.Count - 1;
			item.Tag = prodInfo;
			// The first column is the 20-pixel filler beside the icon, so its text stays empty;
			// name and version fill the next two columns.
			item.Text = "";
			item.SubItems.Add(prodInfo.Name);
			item.SubItems.Add(prodInfo.Version);
			// A third subitem is added after name and version.
			item.SubItems.Add(prodInfo.SunsetVersion);

			lvInstalled.Items.Add(item);
		}

		private ModuleInfo GetSelectedModule()
		{	
			// Get the index of the activation list
			if( lvInstalled.SelectedIndices.Count > 0 )
			{
				int nSelectedIndex		= lvInstalled.SelectedIndices[0];
				if( nSelectedIndex > -1 )
				{
					ModuleInfo	moduleInfo	= (ModuleInfo)lvInstalled.Items[nSelectedIndex].Tag;
					return moduleInfo;
				}
			}
			return null;
		}



		/// <summary>
		/// takes in a url and text to place in the link label, the string must have been formatted with a {0} where 
		/// it wants the url to be injected
		/// </summary>
		private void FillLinkLabel(LinkLabel ll, string sText, string sLink)
		{
			if (sLink == null)
			{
				// if a url wasnt found place in a default LinkArea
				LinkArea la = new System.Windows.Forms.LinkArea(0, 0);
				ll.Text = sText;
				ll.LinkArea = la;
				return;
			}
			
			ll.Text = string.Format(sText, sLink);	// inject the url to the {0} placeholder in the xml string
			int nIndexOfLinkStart = sText.IndexOf('{');

			int nLinkStartLocation = 0;
			if (nIndexOfLinkStart != -1)
			{
				nLinkStartLocation = nIndexOfLinkStart;
			}			
			int nLinkLength = sLink.Length;
			ll.Links.Add(nLinkStartLocation, nLinkLength, sLink);
		}
		#endregion Private Methods and Event Handlers
		#region Control Events

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			HandleModuleSelection();
		}

		private void OnClickLiveUpdateButton(object sender, System.EventArgs e)
		{
			if(RequestLiveUpdateEvent != null)
				FireEvent(RequestLiveUpdateEvent, sender, new AboutEventArgs());			
		}

		private void OnClickLicAgreementButton(object sender, System.EventArgs e)
		{
			Form dlg = new EulaDialog(eulaString);
			dlg.Icon = this.Icon;
			dlg.ShowDialog();
		}

		private void OnClickCopyInfoButton(object sender, System.EventArgs e)
		{
			if(lvInstalled.Items.Count <= 0)
				return;

			string infoString = "";			

			for(int i=0; i < lvInstalled.Items.Count; i++)
			{			
				ModuleInfo prodInfo = (ModuleInfo)lvInstalled.Items[i].Tag;

				if(prodInfo != null)
				{
					// Each module's ToString output goes on its own CRLF-terminated line. Entries
					// with no ModuleInfo tag are skipped.
					infoString += prodInfo.ToString() + "\r\n";
				}
			}
            
            try
            {
                // The clipboard can be held by another process. The resulting ExternalException is
                // shown as an alert rather than thrown.
                System.Windows.Forms.Clipboard.SetDataObject(infoString);
            }
            catch (System.Runtime.InteropServices.ExternalException)
            {
                AlertDialog.Show(Resources.StringTable.GetString("ERR_TASK_INSUFFICIENTPRIV"),
                Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		}

		private void OnClickPurchaseButton(object sender, System.EventArgs e)
		{
			if(RequestPurchaseEvent != null)
				FireEvent(RequestPurchaseEvent, sender, new AboutEventArgs(GetSelectedModule()));						
		}

        [SecurityPermission(SecurityAction.LinkDemand)]
        protected void OnClickSupportButton(object sender, System.EventArgs e)
		{
			try
			{
				// Only a SecurityException is caught here; other failures from Process.Start
				// propagate.
				Process.Start(supportURL);
			}
			catch(System.Security.SecurityException)
			{
				AlertDialog.Show(Resources.StringTable.GetString("ERR_TASK_INSUFFICIENTPRIV"),
								 Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void OnClickOkButton(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion Control Events

		#region Overrides
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// An empty list leaves the designer layout as it is and skips load-time setup and link
			// filling.
			if(lvInstalled.Items.Count <= 0)
				return;		    
            
			// For backword compability with legacy which supply only default product (Classic view)
			lblWarning.Location = lvInstalled.Location;
			
			if(lvInstalled.Items.Count == 1)
			{
				lblCopyright.Location = lblInstalled.Location;
				lvInstalled.Visible = false;
			}
			else
			{
				lblWarning.Location = lblCopyright.Location;
				lblCopyright.Location = lblInstalled.Location;
			}
			
			InitializeAtLoadTime();

            // clear out any links that might have been left by the designer
            llThirdPartyLicense.Links.Clear();
            llWebLinkPatent.Links.Clear();
            // Both links are rebuilt from the string table after the designer links are cleared.
            // If lookup throws, the labels keep their designer text with no links.
            try
            {
                FillLinkLabel(llThirdPartyLicense, Resources.StringTable.GetString("LABEL_THRID_PARTY_LICENSE_MSG"), 
                                                    Resources.StringTable.GetString("LABEL_THRID_PARTY_LICENSE_MSG_URL"));
                FillLinkLabel(llWebLinkPatent, Resources.StringTable.GetString("LABEL_WEB_LINK_PATENTS_MSG"), 
                    Resources.StringTable.GetString("LABEL_WEB_LINK_PATENTS_MSG_URL"));
                
            }
            catch
            {
                // STRING_TABLE does not exist
            }
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);

			// Escape closes the dialog on key release. The OK button also returns Cancel as its
			// dialog result.
			if (e.KeyCode==Keys.Escape)
			{
				Close();
			}
		}

        private void pbProdLogo_Click(object sender, EventArgs e)
        {
            // A null or empty product URL makes the logo inert. Launch failures are swallowed.
            if (string.IsNullOrEmpty(m_sLogoUrl))
            {
                return;
            }
            try
            {
                Process.Start(m_sLogoUrl);
            }
            catch
            {
            }
        }

        private void llThirdPartyLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    // LinkData holds the URL stored by FillLinkLabel. An empty string opens
                    // nothing, and failures to start the browser are ignored.
                    string sLink = e.Link.LinkData.ToString();
                    if (sLink != "")
                    {
                        Process.Start(sLink);
                    }
                }
                catch
                {
                }
            }
        }

        private void llWebLinkPatent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                try
                {
                    // LinkData holds the URL stored by FillLinkLabel. An empty string opens
                    // nothing, and failures to start the browser are ignored.
                    string sLink = e.Link.LinkData.ToString();
                    if (sLink != "")
                    {
                        Process.Start(sLink);
                    }
                }
                catch
                {
                }
            }
        }
		#endregion Overrides
		
		#region Properties

        /// <summary>
        /// Set showing the License Info
        /// </summary>
        public bool ShowLicense
        {
            set
            {
                // Only setting is supported. The caption and value labels are always shown or
                // hidden together.
                lblPLDetLicense.Visible = value;
                lblPLDetValLicense.Visible = value;
            }
        }

		/// <summary>
		/// Eula text.
		/// </summary>
		public string Eula
		{
			get { return eulaString; }
			set { eulaString = value; }
		}

		/// <summary>
		/// URL (hypertext) to be launched on Support button click.
		/// </summary>
		public string SupportURL
		{
			get { return supportURL; }
			set { supportURL = value; }
		}

		/// <summary>
		/// Caption text of the dialog box.
		/// </summary>
		public string Caption
		{
			get { return this.Text; }
			// The caption is passed through the CAPTION_ABOUTBOX format string, so the getter
			// returns the formatted text, not the value that was set.
			set { this.Text = Resources.StringTable.Format("CAPTION_ABOUTBOX", value); }
		}

		/// <summary>
		/// Product logo.
		/// </summary>
		public System.Drawing.Image ProductLogo
		{
			get { return this.pbProdLogo.Image; }
			set { this.pbProdLogo.Image = value; }
		}

		/// <summary>
		/// Product Url
		/// </summary>
		public string ProductUrl
		{
			get { return m_sLogoUrl; }
			set { m_sLogoUrl = value; }
		}

		/// <summary>
		/// Product icon.
		/// </summary>
		public System.Drawing.Image ProductIcon
		{
			get { return this.pbProdIcon.Image; }
			set { this.pbProdIcon.Image = value; }
		}

		/// <summary>
		/// Product name image.
		/// </summary>
		public System.Drawing.Image ProductNameImage
		{
			get { return this.pbProdName.Image; }
			set { this.pbProdName.Image = value; }
		}

		/// <summary>
		/// Product Neme Text.
		/// </summary>
		public string ProductNameText
		{
			get { return productName; }
			set { productName = value; }
		}

		/// <summary>
		/// Copyright String.
		/// </summary>
		public string CopyrightString
		{
			get { return lblCopyright.Text; }
			set { lblCopyright.Text = value; }
		}

		/// <summary>
		/// Accessor to the installed products ListView, 
		/// useful for localization
		/// </summary>
		public System.Windows.Forms.ListView	AboutBoxListView
		{
			get { return lvInstalled; }
		}

		/// <summary>
		/// Accessor to the Warning Label, useful for localization
		/// </summary>
		public System.Windows.Forms.Label		AboutBoxWarningLabel
		{
			get { return lblWarning; }
		}

		/// <summary>
		/// Accessor to the "Product Module Details" Label, useful for localization
		/// </summary>
		public System.Windows.Forms.Label		AboutBoxProdModuleDetailsLabel
		{
			get { return lblProdModuleDetails; }
		}

		/// <summary>
		/// Accessor to the Liscence Agreement Button, useful for localization
		/// </summary>
		public UI.Controls.PelvetroButton			AboutBoxLicAgreementButton
		{
			get { return btnLicAgreement; }
		}

		/// <summary>
		/// Accessor to the Copy Info Button, useful for localization
		/// </summary>
		public UI.Controls.PelvetroButton			AboutBoxCopyInfoButton
		{
			get { return btnCopyInfo; }
		}

		/// <summary>
		/// Accessor to the Purchase Button, useful for localization
		/// </summary>
		public UI.Controls.PelvetroButton			AboutBoxPurchaseButton
		{
			get { return btnPurchase; }
		}

		/// <summary>
		/// Accessor to the Support Button, useful for localization
		/// </summary>
		public UI.Controls.PelvetroButton			AboutBoxSupportButton
		{
			get { return btnSupport; }
		}

		/// <summary>
		/// Accessor to the Live Update Button, useful for localization
		/// </summary>
		public UI.Controls.PelvetroButton			AboutBoxLiveUpdateButton
		{
			get { return btnLiveUpdate; }
		}
		#endregion Properties
	}
}
