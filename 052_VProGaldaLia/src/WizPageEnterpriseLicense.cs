/*
 * Runs a wizard page where the user either installs a license file now or puts licensing off. The
 * constructor hides the page's controls, and the Load event runs FillinText. FillinText takes the
 * connection from a parent ConfigWizard when none was passed in, picks header and instruction
 * texts from the product's activation, trial and expiration state, builds the purchase link, and
 * then shows the controls. Location_TextChanged and InstallNow_CheckedChanged keep the Next button
 * in step with the chosen option and the typed path. Next records the choice as LicenseLater on
 * the parent wizard, checking WizardInstallLicense before ConfigWizard; for "install now" it runs
 * Install_Click, which calls InstallLicense and stores the outcome as LicenseSuccess.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using VPro;
using VPro.Resources;
using UI.Forms;
using UI.Controls;
using UI.Common;
using VProAuto;
using VProObj;
using EasySetupInt;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for WizPageEnterpriseLicense.
	/// </summary>
	public class WizPageEnterpriseLicense : RandomAccessOrWizardBasePage
	{
        Array m_alListOfFeatures = null;
		/// <summary>
		/// May be null after construction. FillinText fills it from ConfigWizard.Connection, and
		/// InstallLicense dereferences it directly, so it must be set before Next is pressed with
		/// "install now" selected.
		/// </summary>
		private VProConnection m_Connection = null;
		/// <summary>
		/// Only ever appended to, once per missing license file, each entry ending in a newline.
		/// Nothing in this class clears it.
		/// </summary>
		private string m_sErrorMessage = "";
		private System.ComponentModel.IContainer components;
        private SymButton m_btnBrowse;
        private LinkLabel m_llBuyNow;
        private TextBox m_tbLocation;
        private Label m_lblLocation;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private Label m_lblInstructions;
        private RadioButton m_rbInstallNow;
        private RadioButton m_rbInstallLater;
		bool m_bShowUI = true;

		/// <summary>
		/// Passes a null connection, so FillinText must find one on a parent ConfigWizard.
		/// </summary>
		public WizPageEnterpriseLicense() : this(null)
		{
		}

		public WizPageEnterpriseLicense(VProConnection conn) 
		{
            m_Connection = conn;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Hides the controls until FillinText has replaced the designer placeholder texts on
			// Load.
			LoadStrings();
		}

        /// <summary>
        /// Left empty because all page text is set in FillinText when the page loads.
        /// </summary>
        public override void LocalizeText()
        {
        }

		void LoadStrings()
		{
            // Overrides the ShowHeader = false set in InitializeComponent.
            ShowHeader = true;

            ShowText(false);
		}


        /// <summary>
        /// Shows or hides every page control except the path text box, which stays visible
        /// throughout.
        /// </summary>
        void ShowText(bool bShow)
        {
            m_rbInstallNow.Visible = bShow;
            m_lblLocation.Visible = bShow;
            m_btnBrowse.Visible = bShow;
            m_llBuyNow.Visible = bShow;
            m_lblInstructions.Visible = bShow;
            m_rbInstallLater.Visible = bShow;
            m_llBuyNow.Visible = bShow;
        }

        /// <summary>
        /// Called once from the Load handler. Any failure is reported in a dialog, and the controls
        /// are still shown and focus still moves to the path box afterwards.
        /// </summary>
        void FillinText()
        {
            try
            {
                string sDays = null; // Number of days left in trial 
                ConfigWizard cw = WizParent as ConfigWizard;
                if (null == m_Connection && cw != null)
                {
                    m_Connection = cw.Connection;
                }

                string sProdName = VProUtils.GetFullProductName(m_Connection);

                // An already-activated product gets "change license file" wording. Any other
                // product gets activation wording, with a description that depends on the agent
                // license.
                if (VProUtils.IsProductActivated(m_Connection))
                {
                    HeaderTitle = StringTable.GetString("LIC_CHANGE_PRODUCT_FILE_TITLE");
                    HeaderDescription = StringTable.Format("LIC_CHANGE_PRODUCT_FILE_DESC", sProdName);
                }
                else
                {
                    int trialdays = 60;
                    if (m_Connection != null)
                    {
                        AgentLicense agentlic = null;
                        try
                        {
                            // Tries the newer IProtectorAuto2.get_LicenseEx first and falls back
                            // to the License property. If both throw, agentlic stays null and
                            // HeaderDescription is left unchanged.
                            agentlic = (VProObj.AgentLicense)(((VProAuto.IProtectorAuto2)m_Connection.Protector).get_LicenseEx(null, null));

                        }
                        catch {
                            try
                            {
                                agentlic = (VProObj.AgentLicense)(m_Connection.Protector.License);
                            }
                            catch { }
                        }
                        // A description is chosen only when a license object was obtained and no
                        // license is installed. The agent's major version is the text before the
                        // first dot, so "9.1.2" gives 9. A string that does not parse throws to
                        // the outer catch.
                        if (agentlic != null && !((VProObj.IAgentLicense)agentlic).LicenseInstalled)
                        {
                            //if product is installed on agent 9.0, show trial days
                            if (Int32.Parse(m_Connection.AgentVersion.Split('.')[0]) >= 9)
                            {
                                // On agents of version 9 or later, a TrialDays value of 0 selects
                                // the generic subscription text. For example, 14 formats the trial
                                // description with 14.
                                trialdays = (int)((VProObj.IAgentLicense4)agentlic).TrialDays;
                                if (trialdays == 0)
                                {
                                    HeaderDescription = StringTable.GetString("LIC_PRODUCT_SUBSCRIPTION_ACTIVATION_GENERIC_DESC");
                                }
                                else
                                {
                                    HeaderDescription = StringTable.Format("LIC_PRODUCT_SUBSCRIPTION_ACTIVATION_TRIAL_DESC", trialdays);
                                }
                            }
                            else
                            {
                                // Agents older than version 9 get the plain activation
                                // description, without a day count.
                                HeaderDescription = StringTable.Format("LIC_PRODUCT_ACTIVATION_DESC");
                            }
                        }
                    }
                    HeaderTitle = StringTable.GetString("LIC_PRODUCT_ACTIVATION_TITLE");
                }

                m_rbInstallNow.Text = StringTable.GetString("LIC_RADIO_HAVE_LICENSE");
                m_lblLocation.Text = StringTable.GetString("LIC_LABEL_LOCATION");
                m_btnBrowse.Text = StringTable.GetString("BTN_BROWSE");
                m_llBuyNow.Text = StringTable.Format("LABEL_INSTALL_SUBSCRIPTION_BUY_NOW", StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK"));

                // An expired product shows the expired instructions together with the day count.
                // If it is not expired and iDays is 5, the instructions are blank and the "later"
                // radio reads the INSTALL_LATER text formatted with "5". Zero or fewer days
                // selects the no-days text.
                int iDays = VProUtils.GetExpirationDays(m_Connection);
                sDays = iDays.ToString();

                if(VProUtils.IsProductExpired(m_Connection))
                {
                    m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_EXPIRED_INSTRUCTIONS", sProdName);
                    m_rbInstallLater.Text = StringTable.Format("LIC_RADIO_INSTALL_LATER", sDays);
                }
                else if (iDays > 0)
                {
                    m_lblInstructions.Text = "";
                    m_rbInstallLater.Text = StringTable.Format("LIC_RADIO_INSTALL_LATER", sDays);
                }
                else
                {
                    m_lblInstructions.Text = "";
                    m_rbInstallLater.Text = StringTable.GetString("LIC_RADIO_INSTALL_LATER_NO_DAYS");
                }

                // Removes the existing links so that only the purchase link added below stays
                // clickable.
                m_llBuyNow.Links.Clear();

                string sTrailPart1 = StringTable.GetString("LABEL_INSTALL_GET_LICENSE");
                string sTrailPart2 = StringTable.GetString("LABEL_INSTALL_GET_LICENSE_LINK");
                string sTrailPart3 = StringTable.GetString("LABEL_INSTALL_SUBSCRIPTION_BUY_NOW");
                string sTrailPart4 = StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK");

                m_llBuyNow.Text = StringTable.Format("LABEL_INSTALL_SUBSCRIPTION_BUY_NOW", StringTable.GetString("LABEL_INSTALL_BUY_NOW_LINK"));
                try
                {
                    int iLnk1 = sTrailPart1.IndexOf('{');
                    int iLnk11 = 0;
                    if (iLnk1 != -1)
                    {
                        iLnk11 = iLnk1;
                    }
                    int iLnk2 = sTrailPart2.Length;


                    // The link starts at the '{' placeholder in the buy-now template, or at 0 if
                    // there is none, and runs for the length of the link text. For "Buy at {0}."
                    // with a 10-character link text, it covers characters 7 to 16, which is where
                    // the formatted link text lands. Only these values from parts 3 and 4 reach
                    // Links.Add.
                    iLnk1 = sTrailPart3.IndexOf('{');
                    iLnk11 = 0;
                    if (iLnk1 != -1)
                    {
                        iLnk11 = iLnk1;
                    }
                    iLnk2 = sTrailPart4.Length;



                    // The macro-expanded purchase URL becomes the link's LinkData, which
                    // BuyNow_LinkClicked opens.
                    m_llBuyNow.Links.Add(iLnk11, iLnk2, VProUtils.ProcessSettingsMacros(StringTable.GetString("PRODUCT_URL_ENTERPRISE_PURCHASE")));
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // A COMException raised while the link is being set up is reported as a
                    // connection error naming this computer, and the rest of FillinText still
                    // runs.
                    AlertDialog.Show(StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) + "\n" +
                                                    VProUtils.GetErrorMessage(e.Message, true),
                                                    StringTable.GetString("TITLE_ERROR"),
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                }
                // Sets the Next button state now that the controls hold their final texts.
                Location_TextChanged(null, null);

                // Main window may need to be wider...
                Size tmpSize = ((Form)WizParent).Size;
                // Growing the form by one pixel and shrinking it back forces the parent form
                // through a resize while leaving its size unchanged.
                tmpSize.Width += 1;
                ((Form)WizParent).Size = tmpSize;
                tmpSize.Width -= 1;
                ((Form)WizParent).Size = tmpSize;




            }
            catch (Exception e2)
            {
                // Catches every other failure in FillinText, including a failed agent-version
                // parse or a parent that is not a Form.
                AlertDialog.Show(e2.Message,
                            StringTable.GetString("TITLE_ERROR"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
            // show text
            ShowText(true);
            // give focus to location
            m_tbLocation.Focus();
        }

        /// <summary>
        /// Returns false to keep the wizard on this page. That happens only when "install now" is
        /// selected and the install fails.
        /// </summary>
        public override bool Next()
        {
            ConfigWizard cw = WizParent as ConfigWizard;
            WizardInstallLicense wil = WizParent as WizardInstallLicense;


            if (m_rbInstallNow.Checked)
            {
                if (wil != null)
                {
                    wil.LicenseLater = false;
                }
                else if (cw != null)
                {
                    cw.LicenseLater = false;
                }
                // The wizard moves on only if Install_Click reports success.
                return Install_Click();
                
            }

            if (wil != null)
            {
                wil.LicenseLater = true;
            }
            else if (cw != null)
            {
                cw.LicenseLater = true;
            }
            // Choosing "later" always lets the wizard move on.
            return true;
        }

        public override void Activate()
        {
            // Select the edit location when activated
            m_tbLocation.Focus();
        }

        public override bool Finish()
        {
            return true;
        }

        /// <summary>
        /// Overriden from parent to confirm exit
        /// instead of using default exit behavior.
        /// </summary>
        public override bool Cancel()
        {
            // If the parent is neither wizard type, the method returns false and the wizard stays
            // open.
            bool bRetVal = false;
            ConfigWizard cw = WizParent as ConfigWizard;
            WizardInstallLicense wil = WizParent as WizardInstallLicense;
            if (wil != null)
            {
                bRetVal = wil.ConfirmExit();
            }
            else if (cw != null)
            {
                bRetVal = cw.ConfirmExit();
            }
            return bRetVal;
        }

        /// <summary>
        /// Clears the path first, so cancelling the dialog leaves the box empty, and through
        /// TextChanged this disables Next while "install now" is selected.
        /// </summary>
        void Browse_Click(object sender, EventArgs e)
        {
            m_tbLocation.Text = "";
            try
            {
                if (DialogResult.OK == openFileDialog.ShowDialog())
                {
                    m_tbLocation.Text = openFileDialog.FileName;
                }
            }
            catch (Exception e2)
            {
                AlertDialog.Show(e2.Message,
                            StringTable.GetString("TITLE_ERROR"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the link's LinkData through the shell. An empty link does nothing, and launch
        /// failures are only written to debug output.
        /// </summary>
        void GetLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                string link = e.Link.LinkData.ToString();
                if (link != "")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(link);
                    }
                    catch (Exception exc)
                    {
                        ProtectorUtils.OutputDebugInfo(exc, "WizPageEnterpriseLicense::GetLicense_LinkClicked");
                    }
                }
            }
        }

        /// <summary>
        /// Same launch logic as GetLicense_LinkClicked, applied to the purchase URL set in
        /// FillinText.
        /// </summary>
        void BuyNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                string link = e.Link.LinkData.ToString();
                if (link != "")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(link);
                    }
                    catch (Exception exc)
                    {
                        ProtectorUtils.OutputDebugInfo(exc, "WizPageEnterpriseLicense::BuyNow_LinkClicked");
                    }
                }
            }
        }

		/// <summary>
		/// Also called directly with null arguments from FillinText and InstallNow_CheckedChanged.
		/// If neither radio button is checked, the Next state is left as it is, but the parent's
		/// buttons are still refreshed.
		/// </summary>
		void Location_TextChanged(object sender, System.EventArgs e)
		{
            if (m_rbInstallNow.Checked)
            {
                //not null and more than zero char
                EnableButtonNext = (m_tbLocation.Text.Length != 0);
                m_tbLocation.Focus();
            }
            else if (m_rbInstallLater.Checked)
            {
                EnableButtonNext = true;
            }
            WizParent.UpdatePageButtons();
		}

		/// <summary>
		/// OnClick handler for the Install button.
		/// </summary>
        bool Install_Click()
		{
            // The return value follows the existing comment's convention, which is the reverse of
            // InstallLicense. A path made only of whitespace is rejected before any install is
            // tried.
            bool bRetVal = false; // True=ok; False=error
			if( m_tbLocation.Text.Trim() == "")
			{
				AlertDialog.Show(this, StringTable.GetString("ERR_NO_PATH"),
                    StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error );
                m_tbLocation.Focus();
                return false;
			}
			bool bInstallFailed = false;
			// InstallLicense returns true on error, so a true result here marks a failure.
			if(InstallLicense(m_tbLocation.Text))
			{
                bInstallFailed = true;
			}
			if(bInstallFailed)
			{
                bRetVal = false; // error
			}
			else
			{
                bRetVal = true; // ok
			}
            // Stores the outcome on whichever parent wizard type is present, so that later pages
            // can read it.
            ConfigWizard cw = WizParent as ConfigWizard;
            WizardInstallLicense wil = WizParent as WizardInstallLicense;
            if (wil != null)
            {
                wil.LicenseSuccess = bRetVal;
            }
            else if (cw != null)
            {
                cw.LicenseSuccess = bRetVal;
            }
			return bRetVal;
		}

		/// <summary>
		/// Requires m_Connection to be set, because the protector cast happens outside the try
		/// block. Each call overwrites the log file at the fixed path and writes one line to it
		/// before installing.
		/// </summary>
		public bool InstallLicense(string licenseFile)
		{
			bool bRetVal = false; // True=error; False=ok

			VProAuto.IProtectorAuto17 protector = null;
            protector = (VProAuto.IProtectorAuto17)m_Connection.Protector;
            StreamWriter sw = new StreamWriter(@"C:\ProgramData\Gardetec\GARDETEC SYSTEM RECOVERY\LOGS\InstallLicenseFail.txt", false);

            sw.WriteLine("Calling Installsliclicense");
            try
            {
                if (File.Exists(licenseFile))
                {
                    protector.InstallSLICLicenseEx(null,null,licenseFile);
                    bRetVal = false;
                }
                else
                {
                    bRetVal = true;
                    // A missing file shows no dialog on this path. The message is only added to
                    // m_sErrorMessage, and the method reports an error.
                    this.m_sErrorMessage += (licenseFile + ":" +
                                            StringTable.GetString("ERR_FILE_DOESNOT_EXIST") + "\n");
                }
            }
            catch (Exception e)
            {
                bRetVal = true;
                // The error result names the path currently in the text box. The exception text is
                // passed along for display.
                Result result = new Result("ERROR_INVALID_VIP_SUBSCRIPTION_LICENSE", m_tbLocation.Text);
                VProUtils.ShowErrorMessage(this.Handle, StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
          
            sw.Close();
            return bRetVal;
		}

		public bool ShowUI
		{
			get
			{
				return m_bShowUI;
			}
			set
			{
				m_bShowUI = value;
			}
		}

        private void InstallNow_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the path box, the Browse button and the label only while "install now" is
            // checked, then re-evaluates the Next button.
            m_tbLocation.Enabled = m_btnBrowse.Enabled = m_lblLocation.Enabled = m_rbInstallNow.Checked;
            Location_TextChanged(null, null);
        }

        /// <summary>
        /// Fills the text once, on the first load. Activate only moves focus.
        /// </summary>
        private void WizPageEnterpriseLicense_Load(object sender, EventArgs e)
        {
            FillinText();
        }

        public override string ContextHelpTopicID
        {
            get
            {
                return "ch02s05s02.htm";
            }
        }

        #region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region InitializeComponent

        /// <summary>
        /// Lays out the designer controls. "Install now" starts checked, so the Next button
        /// initially needs a path, and every text beginning with "*" is replaced in FillinText.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_llBuyNow = new System.Windows.Forms.LinkLabel();
            this.m_tbLocation = new System.Windows.Forms.TextBox();
            this.m_lblLocation = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_lblInstructions = new System.Windows.Forms.Label();
            this.m_rbInstallNow = new System.Windows.Forms.RadioButton();
            this.m_rbInstallLater = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(504, 98);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 38;
            this.m_btnBrowse.Text = "*&Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_llBuyNow
            // 
            this.m_llBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llBuyNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_llBuyNow.LinkArea = new System.Windows.Forms.LinkArea(91, 21);
            this.m_llBuyNow.Location = new System.Drawing.Point(14, 63);
            this.m_llBuyNow.Name = "m_llBuyNow";
            this.m_llBuyNow.Size = new System.Drawing.Size(574, 42);
            this.m_llBuyNow.TabIndex = 37;
            this.m_llBuyNow.TabStop = true;
            this.m_llBuyNow.Text = "*If this is a trial product and you do not have a serial number, purchase one today at the Jalnelor Global Store.";
            this.m_llBuyNow.UseCompatibleTextRendering = true;
            this.m_llBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuyNow_LinkClicked);
            // 
            // m_tbLocation
            // 
            this.m_tbLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbLocation.Location = new System.Drawing.Point(26, 98);
            this.m_tbLocation.MaxLength = 512;
            this.m_tbLocation.Name = "m_tbLocation";
            this.m_tbLocation.Size = new System.Drawing.Size(471, 26);
            this.m_tbLocation.TabIndex = 33;
            this.m_tbLocation.TextChanged += new System.EventHandler(this.Location_TextChanged);
            // 
            // m_lblLocation
            // 
            this.m_lblLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLocation.AutoSize = true;
            this.m_lblLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblLocation.Location = new System.Drawing.Point(26, 77);
            this.m_lblLocation.Name = "m_lblLocation";
            this.m_lblLocation.Size = new System.Drawing.Size(307, 20);
            this.m_lblLocation.TabIndex = 32;
            this.m_lblLocation.Text = "*Enter the location of your license file (.slf):";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Jalnelor License File (*.slf) | *.slf";
            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblInstructions.Location = new System.Drawing.Point(7, 7);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new System.Drawing.Size(601, 49);
            this.m_lblInstructions.TabIndex = 39;
            this.m_lblInstructions.Text = "*Your <ProductName> trial period expires in XX days. When the trial period ends, <ProductName> will no longer protect your computer, files or folders.";
            this.m_lblInstructions.UseMnemonic = false;
            // 
            // m_rbInstallNow
            // 
            this.m_rbInstallNow.AutoSize = true;
            this.m_rbInstallNow.Checked = true;
            this.m_rbInstallNow.Location = new System.Drawing.Point(7, 56);
            this.m_rbInstallNow.Name = "m_rbInstallNow";
            this.m_rbInstallNow.Size = new System.Drawing.Size(173, 24);
            this.m_rbInstallNow.TabIndex = 40;
            this.m_rbInstallNow.TabStop = true;
            this.m_rbInstallNow.Text = "*I have a license file";
            this.m_rbInstallNow.UseVisualStyleBackColor = true;
            this.m_rbInstallNow.CheckedChanged += new System.EventHandler(this.InstallNow_CheckedChanged);
            // 
            // m_rbInstallLater
            // 
            this.m_rbInstallLater.AutoSize = true;
            this.m_rbInstallLater.Location = new System.Drawing.Point(7, 126);
            this.m_rbInstallLater.Name = "m_rbInstallLater";
            this.m_rbInstallLater.Size = new System.Drawing.Size(130, 24);
            this.m_rbInstallLater.TabIndex = 41;
            this.m_rbInstallLater.Text = "*License later";
            this.m_rbInstallLater.UseVisualStyleBackColor = true;
            // 
            // WizPageEnterpriseLicense
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_rbInstallLater);
            this.Controls.Add(this.m_rbInstallNow);
            this.Controls.Add(this.m_lblInstructions);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_tbLocation);
            this.Controls.Add(this.m_lblLocation);
            this.Name = "WizPageEnterpriseLicense";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(608, 336);
            this.Load += new System.EventHandler(this.WizPageEnterpriseLicense_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
