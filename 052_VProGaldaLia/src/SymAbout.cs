/*
 * Builds an About dialog on top of the base AboutBox and fills its list with one row per product,
 * each row carrying version, install and license details for the local install or for a connected
 * agent. The constructor reads agent info from the connection, allows one open instance through
 * SingleInstanceHandler, rearranges the inherited buttons and then calls UpdateDisplay.
 * UpdateDisplay fetches the license and fills m_LicenseStatus, m_LicenseInfo and
 * m_licensingAbilities, which LocalizeText reads later when it sets captions, logos and the
 * support button. For a remote agent, a separate local connection describes the console's own
 * license next to the agent's row. Clicking the support button runs the license wizard; on success
 * the list is rebuilt and m_LicenseHasChanged is set.
 */
using System;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;

using Res = VPro.GaldaLia.Resources.StringTable;
using UI.Forms;
using UI.Themes;

using NotifyHandler;

using VProAuto;
using VProObj;
using System.Diagnostics.CodeAnalysis;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Shows product and license details for the given connection, which may be null. With a null
	/// connection only the local product row is shown.
	/// </summary>
	public class SymAbout : AboutBox
	{
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        /// <summary>
        /// Caption for the support button, chosen by GetLicenseStatus. It stays empty when no
        /// license could be read or when the installed license hides the button.
        /// </summary>
        private string m_LicenseStatus = string.Empty;
        /// <summary>
        /// License summary for the connection's license. Each UpdateDisplay resets it to the
        /// localized unknown text and then overwrites it if a license is read.
        /// </summary>
        private string m_LicenseInfo = string.Empty;
        /// <summary>
        /// Handles the single-instance check. It is created in the constructor and told to stop
        /// waiting when the form closes.
        /// </summary>
        private SingleInstanceHandler m_sih;

        private VProConnection m_Connection = null;
        /// <summary>
        /// Agent details from the connection. It stays null if there is no connection or the read
        /// fails, and later code falls back on that null.
        /// </summary>
        private AgentInfo m_info = null;
        /// <summary>
        /// Assigned in UpdateDisplay. LocalizeText calls IsLimitedOptionProduct on it to choose the
        /// logo image, so UpdateDisplay must have run before that.
        /// </summary>
        private LicensingAbilities m_licensingAbilities = null;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public SymAbout (VProConnection connection)
        {
            this.m_Connection = connection;

            if (this.m_Connection != null)
            {
                // Any failure while reading the agent info is swallowed, so m_info stays null and
                // the dialog falls back on assembly data.
                try
                {
                    this.m_info = (AgentInfo)this.m_Connection.Protector.About;
                }
                catch 
                {
                }
            }

            // Builds pictureBox1 and wires FormClosing. This has to run before the picture box is
            // inspected below.
            InitializeComponent();

            // The picture box auto-sizes to its image. An image narrower than 10 pixels hides the
            // box; otherwise its background is made transparent over the form.
            if (this.pictureBox1.Image.Size.Width < 10)
            {
                this.pictureBox1.Visible = false;
            }
            else
            {
                this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            }

            // The fixed name ties every SymAbout to the same handler. If Signal returns true, the
            // constructor throws MultipleInstancesException before any display work is done.
            m_sih = new SingleInstanceHandler("DalvoVel::SymAbout");

            if (m_sih.Signal())
            {
                throw new MultipleInstancesException();
            }
            // Wait receives this form. SymAbout_FormClosing later calls StopWaiting on the same
            // handler.
            m_sih.Wait(this);


            // The inherited live update request is routed to ExecuteLiveUpdateInfo.
            RequestLiveUpdateEvent += new AboutEventHandler(ExecuteLiveUpdateInfo);
            // Hides the inherited buttons this dialog does not use. The live update button moves
            // into the license agreement button's place and the support button into the copy info
            // button's place. The support button starts hidden here, but GetLicenseStatus, reached
            // through UpdateDisplay, can show it again.
            this.AboutBoxListView.SmallImageList = null;
            this.AboutBoxLicAgreementButton.Visible = false;
            this.AboutBoxLiveUpdateButton.Location = this.AboutBoxLicAgreementButton.Location;
            this.AboutBoxSupportButton.Location = this.AboutBoxCopyInfoButton.Location;
            this.AboutBoxPurchaseButton.Visible = false;
            this.AboutBoxCopyInfoButton.Visible = false;
            this.AboutBoxSupportButton.Visible = false;
            this.AboutBoxLiveUpdateButton.Visible = VProUtils.IsLiveUpdateAvailable();

            // Fills the list and the license fields. Running it last means the button layout above
            // is already in place when GetLicenseStatus changes the support button.
            UpdateDisplay();
        }

        #region private methods

        /// <summary>
        /// Adds rows to AboutBoxListView without clearing it, so callers that rebuild must clear
        /// the items first. With no connection, a disconnected one, or a local one, a single
        /// product row is added. Otherwise a console row (described through a fresh local
        /// connection) and an agent row are added.
        /// </summary>
        private void UpdateDisplay ()
        {
            // The file version attribute, if present, replaces Application.ProductVersion as the
            // version shown.
            object[] attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            AssemblyFileVersionAttribute aimFileVerAttr = null;
            if (attrs != null && attrs.Length > 0)
                aimFileVerAttr = attrs[0] as AssemblyFileVersionAttribute;

            string productName = Application.ProductName;
            string productVersion = Application.ProductVersion;
            if (aimFileVerAttr != null)
                productVersion = aimFileVerAttr.Version;
            string displayProductName = UIMainUtils.GetProductNameForControls();
            string companyName = Application.CompanyName;
            DateTime installDate = VProUtils.GetInstallDate();
            string installPath = VProUtils.GetInstallPath();

            // This default stays as the license text when there is no connection or both license
            // reads fail.
            m_LicenseInfo = Res.GetString("MSG_UNKNOWN");

            if (this.m_Connection != null)
            {
                AgentLicense license = null;

                // Tries get_LicenseEx through IProtectorAuto2 first. Any exception, including a
                // failed cast leaving a null interface, falls back to the plain License property.
                // If that also fails, license stays null and the status and info keep their
                // defaults.
                try
                {
                    license = (AgentLicense)(this.m_Connection.Protector as IProtectorAuto2).get_LicenseEx(null, null);
                }
                catch
                {
                    try
                    {
                        license = (AgentLicense)this.m_Connection.Protector.License;
                    }
                    catch
                    {
                    }
                }

                if (license != null)
                {
                    m_LicenseStatus = GetLicenseStatus(license);
                    GetLicenseInfo(license);
                }
            }

            string computerName = System.Windows.Forms.SystemInformation.ComputerName;
            // The local machine name is used unless the connection can report its own computer
            // name.
            if (this.m_Connection != null)
            {
                try
                {
                    computerName = this.m_Connection.ComputerName;
                }
                catch
                {
                }
            }

            // A null connection is passed on as it is.
            m_licensingAbilities = new LicensingAbilities(m_Connection);

            // Local case: the full product name is used, or, for a limited-option product, the
            // extended name and its About box display name.
            if (m_Connection == null || !m_Connection.IsConnected || m_Connection.IsLocalComputer)
            {
                productName = VProUtils.GetFullProductName(m_Connection);
                if (m_licensingAbilities.IsLimitedOptionProduct())
                {
                    productName = VProUtils.GetProductNameEx(m_Connection);
                    displayProductName = UIMainUtils.GetProductNameForAboutBox(productName);
                }

                UI.Forms.ModuleInfo miProduct = new UI.Forms.ModuleInfo(
                                                null, 
                                                displayProductName,
                                                productVersion, 
                                                null,
                                                productName,    // full product name so this pertains to all subproducts
                                                companyName,
                                                installDate, 
                                                installPath,
                                                m_LicenseInfo,
                                                true);
                // Adds the management system to the row, when the connection exposes one.
                SetManagementInfo(miProduct);
                ListViewItem lvi_product = new ListViewItem(productName);
                lvi_product.SubItems.Add(productVersion);
                lvi_product.Tag = miProduct;
                this.AboutBoxListView.Items.Add(lvi_product);
                // index equals the new count, so Items[index - 1] is the row just added. Every
                // other selected item is deselected first, so only this row ends up selected.
                int index = this.AboutBoxListView.Items.Count;
                foreach (ListViewItem lvi in this.AboutBoxListView.SelectedItems)
                {
                    lvi.Selected = false;
                }
                if (this.AboutBoxListView.Items.Count >= 1)
                {
                    this.AboutBoxListView.Items[index - 1].Selected = true;
                }
            }
            else
            {
                // Remote case: the limited-option check and names for the console row use a null
                // connection, so they describe the local side rather than the agent.
                LicensingAbilities licensingAbilities = new LicensingAbilities(null);
                if (licensingAbilities.IsLimitedOptionProduct())
                {
                    productName = VProUtils.GetProductNameEx(null);
                    displayProductName = UIMainUtils.GetProductNameForAboutBox(productName);
                }

                VProConnection localConnection;
                // Opens a second, local connection only to read the console's own license. On
                // failure the console row gets empty license text.
                bool bRetVal = this.GetLocalConnection(out localConnection);

                string licInfo;
                // The bool from GetLicenseInfo is ignored here. If no license is read, licInfo is
                // still the empty string that method sets.
                if (bRetVal == true)
                {
                    GetLicenseInfo(localConnection, out licInfo);
                }
                else
                {
                    licInfo = string.Empty;
                }

                UI.Forms.ModuleInfo miProduct = new UI.Forms.ModuleInfo(
                                                null,
                                                displayProductName,
                                                productVersion,
                                                null,
                                                productName,
                                                companyName,
                                                installDate,
                                                installPath,
                                                licInfo,
                                                true);

                // The console row is built here but added only when the check below passes.
                ListViewItem lvi_product = new ListViewItem(productName);
                lvi_product.SubItems.Add(productVersion);
                lvi_product.Tag = miProduct;
                // check if the console version supports the agent version
                int agent_version = 0;
                if (this.m_info != null)
                {
                    string s = (this.m_info as IAgentInfo).ProductVersion;
                    // Strips everything but digits and dots, then takes the first segment as the
                    // major version. For example "12.5.0 build" becomes "12.5.0", giving 12.
                    string s2 = System.Text.RegularExpressions.Regex.Replace(s, @"[^0-9.]", "");
                    string[] parts = s2.Split('.');
                    agent_version = int.Parse(parts[0]);
                }
                // If the local connection succeeded and the agent's major version is below 23, the
                // console row is left out and the support button is disabled. In every other case
                // the console row is added.
                if (bRetVal == true && this.m_info != null && agent_version < 23)
                {
                    this.AboutBoxSupportButton.Enabled = false;
                }
                else
                {
                    this.AboutBoxListView.Items.Add(lvi_product);
                }

                // The agent row's name is based on the connection's full product name, or on the
                // localized title for a limited-option product.
                productName = VProUtils.GetFullProductName(m_Connection);
                if (m_licensingAbilities.IsLimitedOptionProduct())
                {
                    productName = Res.GetString("SSRB_TITLE");
                }
                displayProductName = UIMainUtils.GetProductNameForAboutBox(productName);


                // The agent name is combined with the computer name found above, so the row
                // identifies the remote machine.
                productName = Res.Format("LABEL_ABOUT_AGENT_NAME", productName, computerName);
                productVersion = (this.m_info != null) ? (this.m_info as IAgentInfo).ProductVersion : string.Empty;
                companyName = (this.m_info != null) ? (this.m_info as IAgentInfo).CompanyName : string.Empty;
                // Agent rows show no install date or path. Version and company come from m_info
                // and are empty when it is null.
                installDate = DateTime.MinValue;
                installPath = null;

                miProduct = new UI.Forms.ModuleInfo(
                                                    null,
                                                    displayProductName,
                                                    productVersion,
                                                    null,
                                                    productName,
                                                    companyName,
                                                    installDate,
                                                    installPath,
                                                    m_LicenseInfo,
                                                    true);
                SetManagementInfo(miProduct);

                // A fresh item takes the name through Text after SubItems is cleared, so the
                // version ends up as the second column like the other rows.
                lvi_product = new ListViewItem();
                lvi_product.SubItems.Clear();
                lvi_product.Text = productName;
                lvi_product.SubItems.Add(productVersion);
                lvi_product.Tag = miProduct;
                this.AboutBoxListView.Items.Add(lvi_product);
            }
        }

        /// <summary>
        /// Also sets the support button's visibility as a side effect. The button is shown when it
        /// already has text, and hidden again when an installed license has the change-license menu
        /// turned off. Any exception is logged and reported in an error dialog, and whatever status
        /// was set so far is returned.
        /// </summary>
        private string GetLicenseStatus(AgentLicense license)
        {
            string licenseStatus = string.Empty;
            try
            {
                // An empty button displays in the About Dialog when a license is activated on the agent.
                if (this.AboutBoxSupportButton.Text != null && this.AboutBoxSupportButton.Text.Length > 0)
                {
                    this.AboutBoxSupportButton.Visible = true;
                }
                // A trial license and a missing license both map to the unlock caption.
                if (license.TrialVersion)
                {
                    licenseStatus = Res.GetString("MENU_UNLOCK_PRODUCT");
                }
                else if (license.LicenseInstalled == false)
                {
                    licenseStatus = Res.GetString("MENU_UNLOCK_PRODUCT");
                }
                else if (license.LicenseInstalled)
                {
                    // With an installed license, the caption is set only when the change-license
                    // menu is enabled. Otherwise the button is hidden and the caption stays empty.
                    if (GaldaLiaConfig.ShowChangeLicenseMenu)
                    {
                        licenseStatus = Res.GetString("MENU_CHANGE_LICENSE");
                    }
                    else
                    {
                        this.AboutBoxSupportButton.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "SymAbout.GetLicenseStatus exception end: ");
                AlertDialog.Show(ex.Message, Res.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return licenseStatus;
        }

        /// <summary>
        /// Writes its result into m_LicenseInfo instead of returning it. It first checks for a
        /// time-limited license: an expiration date other than the fixed minimum that has not
        /// passed, or any positive ExpirationDays. Only after that does it test expired, installed,
        /// and not activated, in that order.
        /// </summary>
        private void GetLicenseInfo(AgentLicense license)
        {
            string licenseInfo = string.Empty;

            DateTime expDate = license.ExpirationDate;
            DateTime minDate = new DateTime(1601, 1, 1);
            // The constructed date is compared with ExpirationDate as the value that means no
            // expiration date was set.
            if ((expDate != minDate && license.Expired == false) || license.ExpirationDays > 0)
            {
                int iTrialDays = 60;
                string sLicType = string.Empty;
                try
                {
                    // The license type is known only through IAgentLicense5. Without it, sLicType
                    // stays empty and the default branch below is taken. Trial days come from the
                    // newest interface available, or else from VProSvcRTC; any failure keeps 60.
                    if (license is IAgentLicense5)
                    {
                        sLicType = (license as IAgentLicense5).InstalledLicenseType;
                        iTrialDays = (int)(license as IAgentLicense5).TrialDays;
                    }
                    else if (license is IAgentLicense4)
                    {
                        iTrialDays = (int)(license as IAgentLicense4).TrialDays;
                    }
                    else
                    {
                        VProSvcRTC vProSvcRTC;
                        vProSvcRTC = new VProSvcRTC();

                        try
                        {
                            iTrialDays = int.Parse(vProSvcRTC.LicenseDays);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                // Subscription and Full both format ExpirationDays into their messages. Trial and
                // any other type show the days left out of 60.
                if (sLicType == "Subscription")
                {
                    licenseInfo = Res.Format("LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED", license.ExpirationDays);
                }
                else if (sLicType == "Full")
                {
                    licenseInfo = Res.Format("LABEL_ACTIVATED", license.ExpirationDays);
                }
                else if (sLicType == "Trial")
                {
                    // The days fetched above are overwritten here, so the message always uses 60.
                    // For example, ExpirationDays 15 gives 45 days remaining of 60.
                    iTrialDays = 60;  // entitlement is 60 days
                    int days = iTrialDays - (int)license.ExpirationDays;// 60 days of trial
                    licenseInfo = Res.Format("MSG_TRAIL_DAYS_REMAINING", days, iTrialDays);
                }
                else
                {
                    iTrialDays = 60;  // entitlement is 60 days
                    int days = iTrialDays - (int)license.ExpirationDays;// 60 days of trial
                    licenseInfo = Res.Format("MSG_TRAIL_DAYS_REMAINING", days, iTrialDays);
                }
            }
            else if (license.Expired)
            {
                licenseInfo = Res.GetString("STR_LICENSE_EXPIRED");
            }
            else if (license.LicenseInstalled)
            {
                // An installed license that is neither time-limited nor expired shows its serial
                // number, split into groups when it is 16 characters long.
                licenseInfo = Res.Format("LABEL_ACTIVATED", GetFormattedLicenseKey(license.SerialNumber));
            }
            else
            {
                licenseInfo = Res.GetString("LABEL_NOT_ACTIVATED");
            }

            m_LicenseInfo = licenseInfo;
        }

        /// <summary>
        /// A 16-character key is split into groups of 2, 4, 4 and 6, so "ABCDEFGHIJKLMNOP" becomes
        /// "AB-CDEF-GHIJ-KLMNOP". Keys of any other length are returned unchanged.
        /// </summary>
        private string GetFormattedLicenseKey(string key)
        {
            return key.Length == 16 ? key.Substring(0, 2) + "-" + key.Substring(2, 4) + "-" + key.Substring(6, 4) + "-" + key.Substring(10, 6) : key;
        }

        /// <summary>
        /// Sets ManagementSystem only when the connection's protector implements IProtectorAuto5.
        /// Exceptions are swallowed, so the row then simply has no management system.
        /// </summary>
        private void SetManagementInfo(UI.Forms.ModuleInfo miProduct)
        {
            if (this.m_Connection != null)
            {
                try
                {
                    if (this.m_Connection.Protector is VProAuto.IProtectorAuto5)
                    {
                        string managementSystem = (this.m_Connection.Protector as VProAuto.IProtectorAuto5).MasterID;
                        // The MasterID value "COOP" is swapped for the localized co-managed text.
                        // Any other value is shown as it is.
                        if (managementSystem == "COOP")
                        {
                            managementSystem = Res.GetString("MSG_CO_MANAGED");
                        }
                        miProduct.ManagementSystem = managementSystem;
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

		#region Localization Methods

		/// <summary>
		/// Depends on the constructor having run UpdateDisplay, which supplies m_LicenseStatus and
		/// m_licensingAbilities.
		/// </summary>
		public override void LocalizeText()
		{
			base.LocalizeText ();

			this.Text = Res.GetString("ABOUT_TITLE");
			// The base support handler is removed before the license handler is added, so a click
			// starts only the license flow. The caption then comes from GetLicenseStatus.
			this.AboutBoxSupportButton.Click -= new EventHandler(base.OnClickSupportButton);
			this.AboutBoxSupportButton.Click += new EventHandler(OnClickEnterLicenseKey);
            this.AboutBoxSupportButton.Text = m_LicenseStatus;

            UIMainUtils.SetProductIcon(this);

            this.ProductLogo = UI.Themes.Enterprise.GetProductLogo(UI.Themes.Enterprise.LogoSize.Small);

            this.ProductUrl = VProUtils.GetProductLogoUrl();
            this.ProductIcon = VPro.GaldaLia.Properties.Resources.AppIcon_64;
            this.ProductNameText = UIMainUtils.GetProductNameForControls();
            // Limited-option products get their own About logo image.
            this.ProductNameImage = (m_licensingAbilities.IsLimitedOptionProduct()) ? VPro.GaldaLia.Properties.Resources.About_Logo_BesrB : VPro.GaldaLia.Properties.Resources.About_Logo;
            if (this.m_info != null)
            {
                this.CopyrightString = (this.m_info as IAgentInfo).Copyright;
                this.SupportURL = VProUtils.GetTranslatedUrl(Res.GetString("CS_LINK_TECH_SUPPORT"));
            }
            else
            {
                this.CopyrightString = @"";

                Array attributes = Assembly.LoadFrom(System.Windows.Forms.Application.ExecutablePath).GetCustomAttributes(false);
                foreach (object attr in attributes)
                {
                    if (attr is AssemblyCopyrightAttribute)
                    {
                        this.CopyrightString = ((AssemblyCopyrightAttribute)attr).Copyright;
                        break;
                    }
                }

                this.SupportURL = VProUtils.GetTranslatedUrl(Res.GetString("CS_LINK_TECH_SUPPORT"));
            }

            // The columns are rebuilt so their headers follow the current language: name 450
            // pixels wide, version 100.
            this.AboutBoxListView.Columns.Clear();
			this.AboutBoxListView.Columns.Add(Res.GetString("COL_NAME"), 450);
			this.AboutBoxListView.Columns.Add(Res.GetString("COL_FEATURE_VERSION"), 100);
		}


        /// <summary>
        /// Reading the license first acts as an access check. A permission failure shows an error
        /// and stops; any other failure stops silently, including one caused by a null connection.
        /// </summary>
        private void OnClickEnterLicenseKey(object sender, EventArgs e)
        {
            try
            {
                AgentLicense license = (AgentLicense)(this.m_Connection.Protector as IProtectorAuto2).get_LicenseEx(null, null);
            }
            catch (UnauthorizedAccessException ex)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(
                                                    IntPtr.Zero,
                                                    Res.GetString("TITLE_ERROR"),
                                                    result,
                                                    ex.Message,
                                                    VProUtils.MessageFlags.Error
                                                    );
                return;
            }
            catch 
            {
                return;
            }



            try
            {
                // The wizard is skipped only when the hide-license-page setting is exactly "1". A
                // missing setting still shows it.
                string hidparam = VProUtils.ReadAppData(VProConsts.SETTING_HIDE_LICENSE_PAGE);

                if (hidparam == null || hidparam != "1")
                {
                    WizardInstallLicense wizardInstallLicense = new WizardInstallLicense(this.m_Connection);
                    wizardInstallLicense.ShowDialog();
                    // On success the list is cleared before UpdateDisplay, because UpdateDisplay
                    // only adds rows. The support button text is not reassigned here.
                    if (wizardInstallLicense.LicenseSuccess == true)
                    {
                        AboutBoxListView.Items.Clear();
                        UpdateDisplay();
                        this.Refresh();

                        // Public so the code that opened the dialog can tell after it closes that
                        // the license changed.
                        m_LicenseHasChanged = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.OnActivateProduct exception: ");

                AlertDialog.Show(ex.Message, Res.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool m_LicenseHasChanged = false;

        /// <summary>
        /// Handles the live update request wired in the constructor.
        /// </summary>
        private void ExecuteLiveUpdateInfo(object sender, EventArgs args)
        {
            VProUtils.RunLiveUpdate(false);
        }

        #endregion
        /// <summary>
        /// Ends the single-instance wait started in the constructor.
        /// </summary>
        private void SymAbout_FormClosing(System.Object sender, FormClosingEventArgs e)
        {
            m_sih.StopWaiting();
        }
        /// <summary>
        /// Shows the user assistance dialog modally over this form.
        /// </summary>
        private void OnHelpClick(object sender, EventArgs e)
        {
            DlgUserAssistance assistance = new DlgUserAssistance();
            assistance.ShowDialog(this);
        }

        /// <summary>
        /// Creates a new protector object for this machine and connects it. It then polls
        /// IsConnected up to 200 times at 100 ms, about 20 seconds at most, pumping messages so the
        /// UI keeps responding. It returns true whenever no exception was thrown, even if
        /// IsConnected never became true.
        /// </summary>
        private bool GetLocalConnection(out VProConnection localVProConn)
        {
            string computerName = System.Windows.Forms.SystemInformation.ComputerName;

            try
            {
                IProtectorAuto vProAuto = null;
                vProAuto = new VProAuto.ProtectorAutoClass();

                localVProConn = new VProConnection(vProAuto, computerName);
                localVProConn.ConnectComputer();

                for (int i = 0; i < 200; i++)
                {
                    if (localVProConn.IsConnected)
                        break;
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // A permission failure is reported to the user. Any other failure is only logged,
                // and both return false with a null connection.
                ProtectorUtils.OutputDebugInfo("SymAbout.GetLocalConnection exception: " + ex.Message);
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(
                                                    Handle,
                                                    Res.GetString("TITLE_ERROR"),
                                                    result,
                                                    ex.Message,
                                                    VProUtils.MessageFlags.Error
                                                    );
                localVProConn = null;
                return false;
            }
            catch (Exception ex)
            {
                string errMsg = Res.Format(Res.GetString("ERR_CONNECTING"), computerName);
                string msg = "SymAbout.GetLocalConnection exception: " + errMsg;
                ProtectorUtils.OutputDebugInfo(ex, msg);
                localVProConn = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works like the field-setting GetLicenseInfo but for any connection, and returns the text
        /// through licenseInfo. It returns true only when a license object was read; otherwise it
        /// returns false with empty text.
        /// </summary>
        private bool GetLicenseInfo(VProConnection connection, out string licenseInfo)
        {
            AgentLicense license = null;
            licenseInfo = string.Empty;
            try
            {
                license = (AgentLicense)(connection.Protector as IProtectorAuto2).get_LicenseEx(null, null);
            }
            catch
            {
                try
                {
                    license = (AgentLicense)(connection.Protector).License;
                }
                catch
                {
                }
            }

            if (license != null)
            {
                DateTime expDate = license.ExpirationDate;
                DateTime minDate = new DateTime(1601, 1, 1);
                if ((expDate != minDate && license.Expired == false) || license.ExpirationDays > 0)
                {
                    int iTrialDays = 60;
                    string sLicType = string.Empty;
                    try
                    {
                        // Here the type comes first from IAgentLicense4.LicenseType, and the
                        // IAgentLicense5 check below overrides it with InstalledLicenseType.
                        if (license is IAgentLicense4)
                        {
                            iTrialDays = (int)(license as IAgentLicense4).TrialDays;
                            sLicType = (license as IAgentLicense4).LicenseType;
                        }
                        else
                        {
                            VProSvcRTC vProSvcRTC;
                            vProSvcRTC = new VProSvcRTC();

                            try
                            {
                                iTrialDays = int.Parse(vProSvcRTC.LicenseDays);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                    if (license is IAgentLicense5)
                    {
                        sLicType = (license as IAgentLicense5).InstalledLicenseType;
                    }
                    if (sLicType == "Subscription")
                    {
                        licenseInfo = Res.Format("LABEL_ABOUT_EXPIRATIONDATE_TIMEBASED", license.ExpirationDays);
                    }
                    else if (sLicType == "Full")
                    {
                        licenseInfo = Res.Format("LABEL_ACTIVATED", license.ExpirationDays);
                    }
                    else if (sLicType == "Trial")
                    {
                        iTrialDays = 60;  // entitlement is 60 days
                        int days = iTrialDays - (int)license.ExpirationDays;// 60 days of trial
                        licenseInfo = Res.Format("MSG_TRAIL_DAYS_REMAINING", days, iTrialDays);
                    }
                    else
                    {
                        iTrialDays = 60;  // entitlement is 60 days
                        int days = iTrialDays - (int)license.ExpirationDays;// 60 days of trial
                        licenseInfo = Res.Format("MSG_TRAIL_DAYS_REMAINING", days, iTrialDays);
                    }
                }
                else if (license.Expired)
                {
                    licenseInfo = Res.GetString("STR_LICENSE_EXPIRED");
                }
                else if (license.LicenseInstalled)
                {
                    string licenseKey;
                    // The same 16-character grouping as GetFormattedLicenseKey.
                    if (license.SerialNumber.Length == 16)
                    {
                        licenseKey = license.SerialNumber.Substring(0, 2) + "-" + license.SerialNumber.Substring(2, 4) + "-" + license.SerialNumber.Substring(6, 4) + "-" + license.SerialNumber.Substring(10, 6);
                    }
                    else
                    {
                        licenseKey = license.SerialNumber;
                    }
                    licenseInfo = Res.Format("LABEL_ACTIVATED", licenseKey);
                }
                else
                {
                    licenseInfo = Res.GetString("LABEL_NOT_ACTIVATED");
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VPro.GaldaLia.SymAbout));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Image = VPro.GaldaLia.Properties.Resources.prerelease_horiz;
            this.pictureBox1.Location = new System.Drawing.Point(231, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(111, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 103;
            this.pictureBox1.TabStop = false;
            // 
            // SymAbout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.MinimumSize = new System.Drawing.Size(8, 540);
            this.Name = "SymAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SymAbout_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion
    }
}
