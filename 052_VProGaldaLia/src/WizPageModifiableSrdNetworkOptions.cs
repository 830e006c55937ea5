/*
 * Wizard page that collects network, autostart and firewall choices and writes them into the
 * parent wizard's m_wizardSettings when the user moves on. Activate fills the adaptor combo from
 * the parent's SreApiWrapper, enables the groups based on whether any adaptor exists and on OS
 * architecture, and then refreshes the controls through the static-IP handler. The checkbox and
 * radio handlers keep enable states consistent through SetControlEnableStatus, and selecting an
 * adaptor copies that NIC's addresses into the text boxes. Next validates the static fields,
 * copies everything into the settings and, when the firewall box is checked, reads the Windows
 * Firewall state over COM, offering to start the firewall service if the read throws. parentWizard
 * is assigned only in Activate, so Next and the configure and firewall handlers rely on Activate
 * having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard page for the network options of a modifiable SRD.
    /// </summary>
    public class WizPageModifiableSrdNetworkOptions : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Assigned from WizParent in Activate and null until then; Next, m_btnConfigure_Click and
        /// m_cbFirewall_CheckedChanged all dereference it.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// Replaced by GetNicInfo on each Activate; the combo items are these same NicInformation
        /// objects, which Next and DisplaySelectedNicStaticInfo cast back from SelectedItem.
        /// </summary>
        private List<SreApiWrapper.NicInformation> m_nicAdaptors;
        /// <summary>
        /// Holds the user's last clicked value of the start-network checkbox, so it can be restored
        /// when the autostart checkbox is cleared after having forced that box on.
        /// </summary>
        private bool m_bStartNetwork = false;
        /// <summary>
        /// Service names passed to StartService; the second name is tried only when starting the
        /// first one fails.
        /// </summary>
        private const string FIREWALL_SERVICE_NAME = "MpsSvc";
        private const string FIREWALL_SERVICE_NAME_OLDER = "SharedAccess";

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private GroupBox m_gbNetwork;
        private RadioButton m_rbStaticIPaddress;
        private RadioButton m_rbDynamicIPaddress;
        private CheckBox m_cbStartNetworkServices;
        private Label m_lblIPaddress;
        private ComboBox m_comboNetworkAdaptors;
        private Label m_lblNetworkAdaptors;
        private TextBox m_tbDNSserverAddress;
        private TextBox m_tbGatewayAddress;
        private Label m_lblDNSserverAddress;
        private Label m_lblGatewayAddress;
        private TextBox m_tbSubnetMask;
        private Label m_lblSubnetMask;
        private TextBox m_tbIPaddress;
        private GroupBox m_gbPcAnywhereOptions;
        private System.Windows.Forms.CheckBox m_cbPcAnywhereAutostart;
        private UI.Controls.SymButton m_btnConfigure;
        private CheckBox m_cbFirewall;
        private GroupBox m_gbFirewallGroup;

        /// <summary>
        /// Left empty; the page text is loaded once by LoadStrings from the constructor instead.
        /// </summary>
        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Replaces the designer placeholder texts (the ones starting with '*') with resource
        /// strings, so it must run after InitializeComponent has created the controls.
        /// </summary>
        void LoadStrings()
        {
            HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_NETWORK_OPTIONS");
            HeaderDescription = Resources.StringTable.GetString("LABEL_NETWORK_OPTIONS_SUBTITLE");
            m_gbNetwork.Text = Resources.StringTable.GetString("UIM_LABEL_NETWORK");
            m_cbStartNetworkServices.Text = Resources.StringTable.GetString("UIM_CB_AUTOMATICALLY_START_NETWORK_SERVICES");
            m_rbDynamicIPaddress.Text = Resources.StringTable.GetString("UIM_RB_DYNAMIC_IP_ADDRESS");
            m_rbStaticIPaddress.Text = Resources.StringTable.GetString("UIM_RB_STATIC_IP_ADDRESS");
            m_lblNetworkAdaptors.Text = Resources.StringTable.GetString("UIM_LABEL_NETWORK_ADAPTORS");
            m_lblIPaddress.Text = Resources.StringTable.GetString("UIM_LABEL_IP_ADDRESS");
            m_lblSubnetMask.Text = Resources.StringTable.GetString("UIM_LABEL_SUBNET_MASK");
            m_lblGatewayAddress.Text = Resources.StringTable.GetString("UIM_LABEL_GATEWAY_ADDRESS");
            m_lblDNSserverAddress.Text = Resources.StringTable.GetString("UIM_LABEL_DNS_SERVER_ADDRESS");
            m_gbPcAnywhereOptions.Text = Resources.StringTable.GetString("UIM_LABEL_PCANYWHERE_OPTIONS");
            m_cbPcAnywhereAutostart.Text = Resources.StringTable.GetString("UIM_CB_PCANYWHERE_OPTIONS");
            m_btnConfigure.Text = Resources.StringTable.GetString("BUTTON_CONFIGURE");
            m_gbFirewallGroup.Text = Resources.StringTable.GetString("GROUP_FIREWALL_SETTINGS");
            m_cbFirewall.Text = Resources.StringTable.GetString("CBX_USE_WINDOWS_FIREWALL");

        }

        public WizPageModifiableSrdNetworkOptions()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            LoadStrings();

            LoadInitialSettings();
        }

        /// <summary>
        /// Sets only the starting selection; enabling of the dependent controls is deferred to
        /// Activate, which calls OnStaticIPaddressCheckedChanged once the adaptors are loaded.
        /// </summary>
        private void LoadInitialSettings()
        {
            m_rbDynamicIPaddress.Checked = true;
            m_cbStartNetworkServices.Enabled = true;
        }

        #region Wizard Page Implementation

        /// <summary>
        /// Runs each time the page is shown, so the adaptor list is rebuilt from scratch; without
        /// the Clear, adaptors would be appended again on every visit.
        /// </summary>
        public override void Activate()
        {
            m_comboNetworkAdaptors.Items.Clear();
            parentWizard = (WizardModifiableSrd)this.WizParent;
            parentWizard.m_wizardSettings.NetworkOptions.IsAutoStartNetworkServices = m_cbStartNetworkServices.Enabled;
            parentWizard.m_wizardSettings.NetworkOptions.IsUsingDynamicIp = m_rbDynamicIPaddress.Checked;

            // GetNicInfo must hand back a non-null list through the out parameter, otherwise the
            // foreach below throws.
            parentWizard.m_SreApiWrapper.GetNicInfo(out m_nicAdaptors);
            foreach (SreApiWrapper.NicInformation nicInfo in m_nicAdaptors)
            {
                m_comboNetworkAdaptors.Items.Add(nicInfo);
            }

            // With no adaptors the whole network group is disabled, and
            // DisplaySelectedNicStaticInfo also checks this flag and leaves the address boxes
            // unchanged.
            m_gbNetwork.Enabled = m_comboNetworkAdaptors.Items.Count > 0;
            // The autostart group is enabled only on x86 and only when at least one adaptor
            // exists; on any other architecture it stays disabled.
            if (SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCH_x86 == parentWizard.m_SreApiWrapper.OsArchitecture())
            {
                m_gbPcAnywhereOptions.Enabled = m_comboNetworkAdaptors.Items.Count > 0;
            }
            else
            {
                m_gbPcAnywhereOptions.Enabled = false;
            }

            // Setting SelectedIndex raises SelectedIndexChanged, which fills the address boxes
            // from the first adaptor.
            if (m_comboNetworkAdaptors.Items.Count > 0)
                m_comboNetworkAdaptors.SelectedIndex = 0;

            // Called directly with null EventArgs to apply the enable state and redisplay NIC data
            // now that the list is populated.
            OnStaticIPaddressCheckedChanged(this, null);
        }

        private bool IsValidIPAddress(string ipAddress)
        {
            IPAddress dummy;
            // is valid string IPAddress          

            if (!IPAddress.TryParse(ipAddress.Trim(), out dummy))
            {
                return false;
            }

            // contains 4 octets
            string[] octets = ipAddress.Split(".".ToCharArray());
            if (octets.Length != 4)
            {
                return false;
            }

            // first octet is not zero
            if (Convert.ToInt32(octets[0].Trim()) == 0)
            {
                return false;
            }
            // all octets between 0-255
            for (int i = 0; i < octets.Length; i++)
            {
                if (Convert.ToInt32(octets[i].Trim()) > 255)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returning false keeps the wizard on this page, with focus on the first field that
        /// failed. Validation runs only when static is selected, but the text box values are stored
        /// below in both modes.
        /// </summary>
        public override bool Next()
        {
            if (m_rbStaticIPaddress.Checked)
            {
                if (!IsValidIPAddress(m_tbIPaddress.Text.Trim()))
                {
                    m_tbIPaddress.Focus();
                    UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_INVALID_ADDRESS"));
                    return false;
                }
                if (!IsValidIPAddress(m_tbSubnetMask.Text.Trim()))
                {
                    m_tbSubnetMask.Focus();
                    UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_INVALID_ADDRESS"));
                    return false;
                }
                // Gateway and DNS are optional: a blank value (after trimming) passes, and
                // anything else must pass IsValidIPAddress. IP address and subnet mask are always
                // required.
                if (!string.IsNullOrEmpty(m_tbGatewayAddress.Text.Trim()) && !IsValidIPAddress(m_tbGatewayAddress.Text.Trim()))
                {
                    m_tbGatewayAddress.Focus();
                    UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_INVALID_ADDRESS"));
                    return false;
                }
                if (!string.IsNullOrEmpty(m_tbDNSserverAddress.Text.Trim()) && !IsValidIPAddress(m_tbDNSserverAddress.Text.Trim()))
                {
                    m_tbDNSserverAddress.Focus();
                    UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_INVALID_ADDRESS"));
                    return false;
                }
            }

            // store controls internally
            parentWizard.m_wizardSettings.NetworkOptions.IsAutoStartNetworkServices = m_cbStartNetworkServices.Checked;
            parentWizard.m_wizardSettings.NetworkOptions.IsUsingDynamicIp = m_rbDynamicIPaddress.Checked;
            // Adaptor name, GUID and MAC are copied only when an item is selected. With an empty
            // combo they keep their earlier values, and Index is stored as -1, which is
            // SelectedIndex when nothing is selected.
            if (m_comboNetworkAdaptors.SelectedItem != null)
                parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor = m_comboNetworkAdaptors.SelectedItem.ToString();
            if (m_comboNetworkAdaptors.SelectedItem != null)
                parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptorGuid = ((SreApiWrapper.NicInformation)m_comboNetworkAdaptors.SelectedItem).NetworkAdaptorGuid;
            // The address fields are stored exactly as typed, without the trimming that validation
            // applied.
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.IPAddress = m_tbIPaddress.Text;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.SubnetMask = m_tbSubnetMask.Text;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.GatewayAddress = m_tbGatewayAddress.Text;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.DNSServerAddress = m_tbDNSserverAddress.Text;
            if (m_comboNetworkAdaptors.SelectedItem != null)
                parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.MacAddress = ((SreApiWrapper.NicInformation)m_comboNetworkAdaptors.SelectedItem).MacAddress;
            parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.Index = m_comboNetworkAdaptors.SelectedIndex;
            parentWizard.m_wizardSettings.IsAutoStartPcAnywhere = m_cbPcAnywhereAutostart.Checked;
            // The live firewall state is read only when the box is checked. No firewall outcome
            // blocks the page, because every path past validation returns true.
            if (m_cbFirewall.Checked)
            {
                try
                {
                    parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
                }
                catch (Exception)
                {
                    // The read failed, so the user may start the firewall service, after which the
                    // read is retried once. Declining or a second failure unchecks m_cbFirewall,
                    // which raises m_cbFirewall_CheckedChanged and sets
                    // IsFetchFromWindowsFirewallSettings to false.
                    DialogResult answer = AlertDialog.ShowQuestion(headerTitle, Resources.StringTable.GetString("UIM_QUES_START_FIREWALL"),
                                                  Resources.StringTable.GetString("UIM_TITLE_HEADER_FIREWALL_MSG"),
                                                  MessageBoxButtons.YesNo);
                    if (answer == DialogResult.Yes)
                    {
                        // MpsSvc is tried first and SharedAccess second; the error is shown only
                        // when both fail to start.
                        if (!StartService(FIREWALL_SERVICE_NAME))
                        {
                            if(!StartService(FIREWALL_SERVICE_NAME_OLDER))
                            {
                                UI.Forms.AlertDialog.ShowError(headerTitle, Resources.StringTable.GetString("ERR_FIREWALL_SERVICE_NOT_STARTED"));
                                m_cbFirewall.Checked = false;
                            }
                            else
                            {
                                try
                                {
                                    parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
                                }
                                catch
                                {
                                    m_cbFirewall.Checked = false;
                                    UI.Forms.AlertDialog.ShowError(headerTitle, Resources.StringTable.GetString("ERR_UNABLE_TO_RETRIEVE_FIREWALL_STATUS"));
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                parentWizard.m_wizardSettings.FirewallOptions.IsWindowsFirewallActive = GetFirewallSettingsFromWindows();
                            }
                            catch
                            {
                                m_cbFirewall.Checked = false;
                                UI.Forms.AlertDialog.ShowError(headerTitle, Resources.StringTable.GetString("ERR_UNABLE_TO_RETRIEVE_FIREWALL_STATUS"));
                            }
                        }
                    }
                    else
                    {
                        m_cbFirewall.Checked = false;
                    }
                }
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Wired to the static radio's CheckedChanged, which fires on both checking and unchecking,
        /// so selecting the dynamic radio also ends up here. Exceptions are shown in a dialog
        /// rather than propagated.
        /// </summary>
        void OnStaticIPaddressCheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SetControlEnableStatus();
                DisplaySelectedNicStaticInfo();
            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Hooked to Click rather than CheckedChanged, so the programmatic changes made in
        /// OnPcAnywhereCheckedChanged do not overwrite m_bStartNetwork.
        /// </summary>
        void OnStartNetworkClick(object sender, System.EventArgs e)
        {
            try
            {
                m_bStartNetwork = m_cbStartNetworkServices.Checked;
                SetControlEnableStatus();
            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// While autostart is checked, network services are forced on and that checkbox is locked.
        /// Clearing autostart restores the last clicked value: if the user had cleared
        /// start-network, it returns to unchecked, and SetControlEnableStatus then selects dynamic.
        /// </summary>
        void OnPcAnywhereCheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_cbPcAnywhereAutostart.Checked)
                {
                    m_cbStartNetworkServices.Enabled = false;
                    m_cbStartNetworkServices.Checked = true;
                }
                else
                {
                    m_cbStartNetworkServices.Enabled = true;
                    m_cbStartNetworkServices.Checked = m_bStartNetwork;
                }
                SetControlEnableStatus();
            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Any exception from parsing the selected NIC's addresses is shown to the user instead of
        /// escaping the event.
        /// </summary>
        void OnComboNetworkAdaptorsSelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                DisplaySelectedNicStaticInfo();
            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the four address boxes only when an item is selected and the network group is
        /// enabled. Each value is round-tripped through IPAddress.Parse, so a value whose ToString
        /// is not a parsable address throws, and the calling handlers report it.
        /// </summary>
        void DisplaySelectedNicStaticInfo()
        {
            if (((SreApiWrapper.NicInformation)m_comboNetworkAdaptors.SelectedItem) != null)
            {
                if (m_gbNetwork.Enabled)
                {
                    SreApiWrapper.NicInformation nicInfo = (SreApiWrapper.NicInformation)m_comboNetworkAdaptors.SelectedItem;
                    m_tbIPaddress.Text = System.Net.IPAddress.Parse(nicInfo.IpAddress.ToString()).ToString();
                    m_tbSubnetMask.Text = System.Net.IPAddress.Parse(nicInfo.SubNet.ToString()).ToString();
                    m_tbGatewayAddress.Text = System.Net.IPAddress.Parse(nicInfo.Gateway.ToString()).ToString();
                    m_tbDNSserverAddress.Text = System.Net.IPAddress.Parse(nicInfo.Dns.ToString()).ToString();
                }
            }
        }
        /// <summary>
        /// Clearing start-network forces dynamic addressing and disables every control below it.
        /// When it is checked, both radios are enabled and the adaptor, address labels and boxes
        /// follow the static radio.
        /// </summary>
        void SetControlEnableStatus()
        {
            if (!m_cbStartNetworkServices.Checked)
            {
                // If static was checked, this unchecks it and raises
                // OnStaticIPaddressCheckedChanged, which re-enters this method; the nested pass
                // sees the same checkbox state and reaches the same result.
                m_rbDynamicIPaddress.Checked = true;
            }
            if (m_cbStartNetworkServices.Checked)
            {
                m_rbDynamicIPaddress.Enabled = true;
                m_rbStaticIPaddress.Enabled = true;
                m_lblNetworkAdaptors.Enabled = m_rbStaticIPaddress.Checked;
                m_comboNetworkAdaptors.Enabled = m_rbStaticIPaddress.Checked;
                m_lblIPaddress.Enabled = m_rbStaticIPaddress.Checked;
                m_tbIPaddress.Enabled = m_rbStaticIPaddress.Checked;
                m_lblSubnetMask.Enabled = m_rbStaticIPaddress.Checked;
                m_tbSubnetMask.Enabled = m_rbStaticIPaddress.Checked;
                m_lblGatewayAddress.Enabled = m_rbStaticIPaddress.Checked;
                m_tbGatewayAddress.Enabled = m_rbStaticIPaddress.Checked;
                m_lblDNSserverAddress.Enabled = m_rbStaticIPaddress.Checked;
                m_tbDNSserverAddress.Enabled = m_rbStaticIPaddress.Checked;
            }
            else
            {
                m_rbStaticIPaddress.Enabled = false;
                m_rbDynamicIPaddress.Enabled = false;
                m_lblNetworkAdaptors.Enabled = false;
                m_comboNetworkAdaptors.Enabled = false;
                m_lblIPaddress.Enabled = false;
                m_tbIPaddress.Enabled = false;
                m_lblSubnetMask.Enabled = false;
                m_tbSubnetMask.Enabled = false;
                m_lblGatewayAddress.Enabled = false;
                m_tbGatewayAddress.Enabled = false;
                m_lblDNSserverAddress.Enabled = false;
                m_tbDNSserverAddress.Enabled = false;
            }
        }

        /// <summary>
        /// The dialog is given the parent's API wrapper and the shared settings object. Its
        /// DialogResult is not examined, and this page reads nothing back from it.
        /// </summary>
        private void m_btnConfigure_Click(object sender, EventArgs e)
        {
            // show a dialog
            DlgCustomSrdConfigurePcAnywhere dlg = new DlgCustomSrdConfigurePcAnywhere(parentWizard.m_SreApiWrapper, parentWizard.m_wizardSettings, Resources.StringTable.GetString("UIM_TITLE_CONFIGURE_PCANYWHERE"));
            dlg.ShowDialog();
        }

        /// <summary>
        /// Creates the COM object for the given CLSID, casts it to INetFwMgr and returns
        /// FirewallEnabled for the current profile. Any failure, including creating the object, is
        /// rethrown as a plain Exception that carries only the message.
        /// </summary>
        private bool GetFirewallSettingsFromWindows()
        {
            try
            {
                Guid CLSID_FwMgr = new Guid("{304CE942-6E39-40D8-943A-B913C40C9CD4}");
                NetFwTypeLib.INetFwMgr fwMgr = (NetFwTypeLib.INetFwMgr)Activator.CreateInstance(Type.GetTypeFromCLSID(CLSID_FwMgr));
                return fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        private void m_cbFirewall_CheckedChanged(object sender, EventArgs e)
        {
            // Stored before the probe, so unchecking the box inside the catch below raises this
            // handler again and writes false.
            parentWizard.m_wizardSettings.FirewallOptions.IsFetchFromWindowsFirewallSettings = m_cbFirewall.Checked;
            try
            {
                // The value read is discarded; this call only checks that the firewall state can
                // be read, and Next reads it again.
                if (m_cbFirewall.Checked)
                    GetFirewallSettingsFromWindows();
            }
            catch (Exception)
            {
                // Same start-service prompt as in Next, except that nothing is read again after
                // the service starts.
                DialogResult answer = AlertDialog.ShowQuestion(headerTitle, Resources.StringTable.GetString("UIM_QUES_START_FIREWALL"),
                                              Resources.StringTable.GetString("UIM_TITLE_HEADER_FIREWALL_MSG"),
                                              MessageBoxButtons.YesNo);
                if (answer == DialogResult.Yes)
                {
                    if (!StartService(FIREWALL_SERVICE_NAME))
                    {
                        if (!StartService(FIREWALL_SERVICE_NAME_OLDER))
                        {
                            UI.Forms.AlertDialog.ShowError(headerTitle, Resources.StringTable.GetString("ERR_FIREWALL_SERVICE_NOT_STARTED"));
                            m_cbFirewall.Checked = false;
                        }
                    }
                }
                else
                {
                    m_cbFirewall.Checked = false;
                }
            }
        }

        /// <summary>
        /// Returns true if the service is already running or reaches Running within 3 seconds after
        /// Start. It returns false on a timeout or any other exception, such as a service name that
        /// does not exist on the machine.
        /// </summary>
        private bool StartService(string serviceName)
        {
            try
            {
                System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
                if (service.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    TimeSpan timeout = TimeSpan.FromMilliseconds(3000);
                    service.Start();
                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeout);
                }
                return true;
            }
            catch (System.ServiceProcess.TimeoutException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are disposed by
            // base.Dispose through the Controls collection.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbNetwork = new System.Windows.Forms.GroupBox();
            this.m_tbDNSserverAddress = new System.Windows.Forms.TextBox();
            this.m_tbGatewayAddress = new System.Windows.Forms.TextBox();
            this.m_lblDNSserverAddress = new System.Windows.Forms.Label();
            this.m_lblGatewayAddress = new System.Windows.Forms.Label();
            this.m_tbSubnetMask = new System.Windows.Forms.TextBox();
            this.m_lblSubnetMask = new System.Windows.Forms.Label();
            this.m_tbIPaddress = new System.Windows.Forms.TextBox();
            this.m_lblIPaddress = new System.Windows.Forms.Label();
            this.m_comboNetworkAdaptors = new System.Windows.Forms.ComboBox();
            this.m_lblNetworkAdaptors = new System.Windows.Forms.Label();
            this.m_rbStaticIPaddress = new System.Windows.Forms.RadioButton();
            this.m_rbDynamicIPaddress = new System.Windows.Forms.RadioButton();
            this.m_cbStartNetworkServices = new System.Windows.Forms.CheckBox();
            this.m_gbPcAnywhereOptions = new System.Windows.Forms.GroupBox();
            this.m_btnConfigure = new UI.Controls.SymButton();
            this.m_cbPcAnywhereAutostart = new System.Windows.Forms.CheckBox();
            this.m_cbFirewall = new System.Windows.Forms.CheckBox();
            this.m_gbFirewallGroup = new System.Windows.Forms.GroupBox();
            this.m_gbNetwork.SuspendLayout();
            this.m_gbPcAnywhereOptions.SuspendLayout();
            this.m_gbFirewallGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbNetwork
            // 
            this.m_gbNetwork.Controls.Add(this.m_tbDNSserverAddress);
            this.m_gbNetwork.Controls.Add(this.m_tbGatewayAddress);
            this.m_gbNetwork.Controls.Add(this.m_lblDNSserverAddress);
            this.m_gbNetwork.Controls.Add(this.m_lblGatewayAddress);
            this.m_gbNetwork.Controls.Add(this.m_tbSubnetMask);
            this.m_gbNetwork.Controls.Add(this.m_lblSubnetMask);
            this.m_gbNetwork.Controls.Add(this.m_tbIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_lblIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_comboNetworkAdaptors);
            this.m_gbNetwork.Controls.Add(this.m_lblNetworkAdaptors);
            this.m_gbNetwork.Controls.Add(this.m_rbStaticIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_rbDynamicIPaddress);
            this.m_gbNetwork.Controls.Add(this.m_cbStartNetworkServices);
            this.m_gbNetwork.Location = new System.Drawing.Point(13, 14);
            this.m_gbNetwork.Name = "m_gbNetwork";
            this.m_gbNetwork.Size = new System.Drawing.Size(472, 234);
            this.m_gbNetwork.TabIndex = 0;
            this.m_gbNetwork.TabStop = false;
            this.m_gbNetwork.Text = "*Network";
            // 
            // m_tbDNSserverAddress
            // 
            this.m_tbDNSserverAddress.Location = new System.Drawing.Point(246, 204);
            this.m_tbDNSserverAddress.Name = "m_tbDNSserverAddress";
            this.m_tbDNSserverAddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbDNSserverAddress.TabIndex = 12;
            // 
            // m_tbGatewayAddress
            // 
            this.m_tbGatewayAddress.Location = new System.Drawing.Point(39, 204);
            this.m_tbGatewayAddress.Name = "m_tbGatewayAddress";
            this.m_tbGatewayAddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbGatewayAddress.TabIndex = 8;
            // 
            // m_lblDNSserverAddress
            // 
            this.m_lblDNSserverAddress.AutoSize = true;
            this.m_lblDNSserverAddress.Location = new System.Drawing.Point(243, 188);
            this.m_lblDNSserverAddress.Name = "m_lblDNSserverAddress";
            this.m_lblDNSserverAddress.Size = new System.Drawing.Size(109, 13);
            this.m_lblDNSserverAddress.TabIndex = 11;
            this.m_lblDNSserverAddress.Text = "*DNS ser&ver address:";
            // 
            // m_lblGatewayAddress
            // 
            this.m_lblGatewayAddress.AutoSize = true;
            this.m_lblGatewayAddress.Location = new System.Drawing.Point(36, 188);
            this.m_lblGatewayAddress.Name = "m_lblGatewayAddress";
            this.m_lblGatewayAddress.Size = new System.Drawing.Size(96, 13);
            this.m_lblGatewayAddress.TabIndex = 7;
            this.m_lblGatewayAddress.Text = "*&Gateway address:";
            // 
            // m_tbSubnetMask
            // 
            this.m_tbSubnetMask.Location = new System.Drawing.Point(246, 165);
            this.m_tbSubnetMask.Name = "m_tbSubnetMask";
            this.m_tbSubnetMask.Size = new System.Drawing.Size(187, 20);
            this.m_tbSubnetMask.TabIndex = 10;
            // 
            // m_lblSubnetMask
            // 
            this.m_lblSubnetMask.AutoSize = true;
            this.m_lblSubnetMask.Location = new System.Drawing.Point(243, 149);
            this.m_lblSubnetMask.Name = "m_lblSubnetMask";
            this.m_lblSubnetMask.Size = new System.Drawing.Size(76, 13);
            this.m_lblSubnetMask.TabIndex = 9;
            this.m_lblSubnetMask.Text = "*&S&ubnet mask:";
            // 
            // m_tbIPaddress
            // 
            this.m_tbIPaddress.Location = new System.Drawing.Point(39, 165);
            this.m_tbIPaddress.Name = "m_tbIPaddress";
            this.m_tbIPaddress.Size = new System.Drawing.Size(187, 20);
            this.m_tbIPaddress.TabIndex = 6;
            // 
            // m_lblIPaddress
            // 
            this.m_lblIPaddress.AutoSize = true;
            this.m_lblIPaddress.Location = new System.Drawing.Point(36, 149);
            this.m_lblIPaddress.Name = "m_lblIPaddress";
            this.m_lblIPaddress.Size = new System.Drawing.Size(64, 13);
            this.m_lblIPaddress.TabIndex = 5;
            this.m_lblIPaddress.Text = "*&IP address:";
            // 
            // m_comboNetworkAdaptors
            // 
            this.m_comboNetworkAdaptors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboNetworkAdaptors.FormattingEnabled = true;
            this.m_comboNetworkAdaptors.Location = new System.Drawing.Point(39, 121);
            this.m_comboNetworkAdaptors.Name = "m_comboNetworkAdaptors";
            this.m_comboNetworkAdaptors.Size = new System.Drawing.Size(394, 21);
            this.m_comboNetworkAdaptors.TabIndex = 4;
            this.m_comboNetworkAdaptors.SelectedIndexChanged += new System.EventHandler(this.OnComboNetworkAdaptorsSelectedIndexChanged);
            // 
            // m_lblNetworkAdaptors
            // 
            this.m_lblNetworkAdaptors.AutoSize = true;
            this.m_lblNetworkAdaptors.Enabled = false;
            this.m_lblNetworkAdaptors.Location = new System.Drawing.Point(36, 105);
            this.m_lblNetworkAdaptors.Name = "m_lblNetworkAdaptors";
            this.m_lblNetworkAdaptors.Size = new System.Drawing.Size(95, 13);
            this.m_lblNetworkAdaptors.TabIndex = 3;
            this.m_lblNetworkAdaptors.Text = "*Network &adaptors";
            // 
            // m_rbStaticIPaddress
            // 
            this.m_rbStaticIPaddress.AutoSize = true;
            this.m_rbStaticIPaddress.Location = new System.Drawing.Point(21, 73);
            this.m_rbStaticIPaddress.Name = "m_rbStaticIPaddress";
            this.m_rbStaticIPaddress.Size = new System.Drawing.Size(109, 17);
            this.m_rbStaticIPaddress.TabIndex = 2;
            this.m_rbStaticIPaddress.TabStop = true;
            this.m_rbStaticIPaddress.Text = "*&Static IP address";
            this.m_rbStaticIPaddress.UseVisualStyleBackColor = true;
            this.m_rbStaticIPaddress.CheckedChanged += new System.EventHandler(this.OnStaticIPaddressCheckedChanged);
            // 
            // m_rbDynamicIPaddress
            // 
            this.m_rbDynamicIPaddress.AutoSize = true;
            this.m_rbDynamicIPaddress.Location = new System.Drawing.Point(21, 50);
            this.m_rbDynamicIPaddress.Name = "m_rbDynamicIPaddress";
            this.m_rbDynamicIPaddress.Size = new System.Drawing.Size(123, 17);
            this.m_rbDynamicIPaddress.TabIndex = 1;
            this.m_rbDynamicIPaddress.TabStop = true;
            this.m_rbDynamicIPaddress.Text = "*&Dynamic IP address";
            this.m_rbDynamicIPaddress.UseVisualStyleBackColor = true;
            // 
            // m_cbStartNetworkServices
            // 
            this.m_cbStartNetworkServices.AutoSize = true;
            this.m_cbStartNetworkServices.Location = new System.Drawing.Point(13, 20);
            this.m_cbStartNetworkServices.Name = "m_cbStartNetworkServices";
            this.m_cbStartNetworkServices.Size = new System.Drawing.Size(198, 17);
            this.m_cbStartNetworkServices.TabIndex = 0;
            this.m_cbStartNetworkServices.Text = "*Automatically start n&etwork services";
            this.m_cbStartNetworkServices.UseVisualStyleBackColor = true;
            this.m_cbStartNetworkServices.Click += new System.EventHandler(this.OnStartNetworkClick);
            // 
            // m_gbPcAnywhereOptions
            // 
            this.m_gbPcAnywhereOptions.Controls.Add(this.m_btnConfigure);
            this.m_gbPcAnywhereOptions.Controls.Add(this.m_cbPcAnywhereAutostart);
            this.m_gbPcAnywhereOptions.Location = new System.Drawing.Point(13, 254);
            this.m_gbPcAnywhereOptions.Name = "m_gbPcAnywhereOptions";
            this.m_gbPcAnywhereOptions.Size = new System.Drawing.Size(472, 54);
            this.m_gbPcAnywhereOptions.TabIndex = 1;
            this.m_gbPcAnywhereOptions.TabStop = false;
            this.m_gbPcAnywhereOptions.Text = "*Jalnelor pcAnywhere options";
            // 
            // m_btnConfigure
            // 
            this.m_btnConfigure.AutoSize = true;
            this.m_btnConfigure.Location = new System.Drawing.Point(358, 16);
            this.m_btnConfigure.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnConfigure.Name = "m_btnConfigure";
            this.m_btnConfigure.Size = new System.Drawing.Size(75, 23);
            this.m_btnConfigure.TabIndex = 1;
            this.m_btnConfigure.Text = "*&Configure...";
            this.m_btnConfigure.UseVisualStyleBackColor = true;
            this.m_btnConfigure.Click += new System.EventHandler(this.m_btnConfigure_Click);
            // 
            // m_cbPcAnywhereAutostart
            // 
            this.m_cbPcAnywhereAutostart.AutoSize = true;
            this.m_cbPcAnywhereAutostart.Location = new System.Drawing.Point(13, 19);
            this.m_cbPcAnywhereAutostart.Name = "m_cbPcAnywhereAutostart";
            this.m_cbPcAnywhereAutostart.Size = new System.Drawing.Size(227, 17);
            this.m_cbPcAnywhereAutostart.TabIndex = 0;
            this.m_cbPcAnywhereAutostart.Text = "*Automatically start Jalnelor &pcAnywhere";
            this.m_cbPcAnywhereAutostart.UseVisualStyleBackColor = true;
            this.m_cbPcAnywhereAutostart.CheckedChanged += new System.EventHandler(this.OnPcAnywhereCheckedChanged);
            // 
            // m_cbFirewall
            // 
            this.m_cbFirewall.AutoSize = true;
            this.m_cbFirewall.Location = new System.Drawing.Point(13, 19);
            this.m_cbFirewall.Name = "m_cbFirewall";
            this.m_cbFirewall.Size = new System.Drawing.Size(173, 17);
            this.m_cbFirewall.TabIndex = 0;
            this.m_cbFirewall.Text = "*Use Windows Firewall settings";
            this.m_cbFirewall.UseVisualStyleBackColor = true;
            this.m_cbFirewall.CheckedChanged += new System.EventHandler(this.m_cbFirewall_CheckedChanged);
            // 
            // m_gbFirewallGroup
            // 
            this.m_gbFirewallGroup.Controls.Add(this.m_cbFirewall);
            this.m_gbFirewallGroup.Location = new System.Drawing.Point(13, 314);
            this.m_gbFirewallGroup.Name = "m_gbFirewallGroup";
            this.m_gbFirewallGroup.Size = new System.Drawing.Size(472, 54);
            this.m_gbFirewallGroup.TabIndex = 2;
            this.m_gbFirewallGroup.TabStop = false;
            this.m_gbFirewallGroup.Text = "*Firewall Settings";
            // 
            // WizPageModifiableSrdNetworkOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbFirewallGroup);
            this.Controls.Add(this.m_gbPcAnywhereOptions);
            this.Controls.Add(this.m_gbNetwork);
            this.Name = "WizPageModifiableSrdNetworkOptions";
            this.Size = new System.Drawing.Size(509, 401);
            this.m_gbNetwork.ResumeLayout(false);
            this.m_gbNetwork.PerformLayout();
            this.m_gbPcAnywhereOptions.ResumeLayout(false);
            this.m_gbPcAnywhereOptions.PerformLayout();
            this.m_gbFirewallGroup.ResumeLayout(false);
            this.m_gbFirewallGroup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
