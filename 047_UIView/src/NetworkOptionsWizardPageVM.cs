using System.Collections.Generic;
using System.Linq;
using Framework.Types;
using SreAPI.Helper;
using UI.Framework;
using Wpf = UI.WpfResources;

namespace UI.View
{
    /// <summary>
    /// View model for the network options of the recovery disk: networking at startup, the
    /// adapter and its static or dynamic address, and the Windows firewall. The choices are
    /// checked and copied to the shared settings in Validate.
    /// </summary>
    public class NetworkOptionsWizardPageVM : SRDWizardPageViewModelBase
    {
        private bool _autoStartNetworkingServices;
        /// <summary>
        /// Dynamic by default, so IsStaticIP reads false until the user picks static.
        /// </summary>
        private IPType _ipType = IPType.Dynamic;
        private string _selectedNetworkAdapter;

        public NetworkOptionsWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(Wpf.Strings.ID_TITLE_NETWORKOPTIONS, Wpf.Strings.ID_NETWORKOPTIONS, Wpf.Strings.MSG_NETWORK_OPTIONS_DESC, sreSupportedOperations, SrdWizardPageType.NETWORK_OPTIONS)
        {
            // Goes through the setter, so the change notice is raised.
            AutoStartNetworkingServices = true;
            UseWindowsFirewall = true;
        }

        #region Properties
        /// <summary>Adapter descriptions of this computer (keys of RecoveryEnvironment.NICInfos).</summary>
        public List<string> NetworkAdapters { get; private set; }

        public bool AutoStartNetworkingServices
        {
            get { return _autoStartNetworkingServices; }
            set { SetProperty(ref _autoStartNetworkingServices, value, () => AutoStartNetworkingServices); }
        }

        public IPType IPType
        {
            get { return _ipType; }
            set
            {
                // IsStaticIP derives from IPType, so its notice is raised only when IPType
                // actually changed.
                if (SetProperty(ref _ipType, value, () => IPType))
                {
                    UpdateProperty(() => IsStaticIP);
                }
            }
        }

        public bool IsStaticIP
        {
            get { return IPType == IPType.Static; }
            // Setting false always means Dynamic.
            set { IPType = value ? IPType.Static : IPType.Dynamic; }
        }

        /// <summary>Choosing an adapter shows its current address settings.</summary>
        public string SelectedNetworkAdapter
        {
            get { return _selectedNetworkAdapter; }
            set
            {
                // Address fields are refilled only when the selection really changes to a known
                // adapter. Reselecting the same adapter, or choosing null or an unknown name,
                // keeps the typed values.
                if (SetProperty(ref _selectedNetworkAdapter, value, () => SelectedNetworkAdapter) && value != null && RecoveryEnvironment.NICInfos.ContainsKey(value))
                {
                    NICInfo nic = RecoveryEnvironment.NICInfos[value];
                    IPAddress = nic.Address;
                    SubnetMask = nic.SubnetMask;
                    GatewayAddress = nic.Gateway;
                    DNSServerAddress = nic.Dns;
                    // These are auto-properties without notification, so the view learns of the
                    // new values only through these calls.
                    UpdateProperty(() => IPAddress);
                    UpdateProperty(() => SubnetMask);
                    UpdateProperty(() => GatewayAddress);
                    UpdateProperty(() => DNSServerAddress);
                }
            }
        }

        public string IPAddress { get; set; }
        public string SubnetMask { get; set; }
        public string GatewayAddress { get; set; }
        public string DNSServerAddress { get; set; }
        public bool UseWindowsFirewall { get; set; }
        public bool IsWindowsFirewallActive { get; set; }
        #endregion

        #region Public methods
        public override void InitializePage()
        {
            base.InitializePage();
            // Rebuilt on every initialization, in the key order of NICInfos.
            NetworkAdapters = RecoveryEnvironment.NICInfos.Keys.ToList();
            UpdateProperty(() => NetworkAdapters);
            // A previous choice survives only if that adapter still exists; otherwise the first
            // adapter is chosen, or null when there is none.
            if (SelectedNetworkAdapter == null || !NetworkAdapters.Contains(SelectedNetworkAdapter))
            {
                SelectedNetworkAdapter = NetworkAdapters.FirstOrDefault();
            }
        }

        /// <summary>
        /// A static address needs an adapter and valid addresses; the gateway and DNS server may
        /// stay empty.
        /// </summary>
        public override void Validate()
        {
            ShowPageStatus(string.Empty, string.Empty, State.IDLE);
            base.Validate();

            // Addresses are checked only for static addressing with networking started at boot;
            // otherwise they are copied unchecked. Checking stops at the first failure, and the
            // rejected value becomes the status text.
            if (AutoStartNetworkingServices && IsStaticIP)
            {
                if (SelectedNetworkAdapter == null || !RecoveryEnvironment.NICInfos.ContainsKey(SelectedNetworkAdapter))
                {
                    ShowPageStatus(Wpf.Strings.ERR_INVALID_NETWORK_ADAPTER, string.Empty, State.IN_VALID);
                    return;
                }

                // Any text IPAddress.TryParse accepts passes here, IPv6 forms included.
                if (!IsValidAddress(IPAddress, false))
                {
                    ShowPageStatus(Wpf.Strings.ERR_INVALID_IP, IPAddress, State.IN_VALID);
                    return;
                }

                if (!IsValidAddress(SubnetMask, false))
                {
                    ShowPageStatus(Wpf.Strings.ERR_INVALID_IPV4_SUBNET_MASK, SubnetMask, State.IN_VALID);
                    return;
                }

                if (!IsValidAddress(GatewayAddress, true))
                {
                    ShowPageStatus(Wpf.Strings.ERR_INVALID_IPV4_GATEWAY, GatewayAddress, State.IN_VALID);
                    return;
                }

                if (!IsValidAddress(DNSServerAddress, true))
                {
                    ShowPageStatus(Wpf.Strings.ERR_INVALID_IPV4_DNS_SERVER, DNSServerAddress, State.IN_VALID);
                    return;
                }
            }

            // Reached only when the checks passed or did not apply, and the shared settings are
            // written field by field.
            RecoveryEnvironmentSettings settings = CurrentRecoveryEnvironmentSettings;
            settings.AutoStartNetworkingServices = AutoStartNetworkingServices;
            settings.IPType = IPType;
            settings.SelectedNetworkAdapter = SelectedNetworkAdapter;
            // The address setters write to the selected adapter, so they need one.
            if (SelectedNetworkAdapter != null && RecoveryEnvironment.NICInfos.ContainsKey(SelectedNetworkAdapter))
            {
                settings.IPAddress = IPAddress;
                settings.SubnetMask = SubnetMask;
                settings.GatewayAddress = GatewayAddress;
                settings.DNSServerAddress = DNSServerAddress;
            }

            settings.UseWindowsFirewall = UseWindowsFirewall;
            // The firewall counts as active only while it is also in use.
            settings.IsWindowsFirewallActive = UseWindowsFirewall && IsWindowsFirewallActive;
        }

        public override PageSummary PageSummary
        {
            get
            {
                if (CurrentPageSummary == null)
                {
                    // Built once; item 0 holds network options and item 1 the firewall, and the
                    // details below are rewritten on every get.
                    CurrentPageSummary = new PageSummary(new SummaryItem(Wpf.Strings.ID_SUMMARY_HDR_NETWORK_OPTIONS), new SummaryItem(Wpf.Strings.ID_SUMMARY_HDR_FIREWALL));
                }

                RecoveryEnvironmentSettings settings = CurrentRecoveryEnvironmentSettings;
                // 'X' marks a checked option and a space an unchecked one. Values come from the
                // last validated settings, but the adapter comes from the page.
                CurrentPageSummary.SummaryItems[0].SummaryDetails = new string[]
                {
                    string.Format(Wpf.Strings.ID_SUMMARY_DTL_NETWORK_AUTOSTART, settings.AutoStartNetworkingServices ? 'X' : ' '),
                    string.Format(Wpf.Strings.ID_SUMMARY_DTL_NETWORK_ADAPTER, SelectedNetworkAdapter),
                    string.Format(Wpf.Strings.ID_SUMMARY_DTL_NETWORK_DYNAMICIP, settings.IPType == IPType.Dynamic ? 'X' : ' ')
                };
                CurrentPageSummary.SummaryItems[1].SummaryDetails = new string[]
                {
                    string.Format(Wpf.Strings.ID_SUMMARY_DTL_FIREWALL, settings.UseWindowsFirewall ? 'X' : ' ')
                };
                return CurrentPageSummary;
            }
        }
        #endregion

        private static bool IsValidAddress(string address, bool mayBeEmpty)
        {
            System.Net.IPAddress parsed;
            // Null or empty is valid only when mayBeEmpty is true; any other value must parse.
            return string.IsNullOrEmpty(address) ? mayBeEmpty : System.Net.IPAddress.TryParse(address, out parsed);
        }
    }
}
