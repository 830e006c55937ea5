using System.Collections.Generic;

namespace VPro.GaldaLia
{
    /// <summary>
    /// What the recovery-disk wizard's pages collect; SreApiWrapper hands it to the engine
    /// (SaveSession, WriteSession, InstallLor) and the progress and done dialogs read it.
    /// </summary>
    public class ModifiableSrdSettings
    {
        public class OpenStoragePluginItem
        {
            public string PluginName;
            public string PluginVersion;
            public string PluginDescription;
            public string PluginPath;
            public List<string> FileList;

            /// <summary>
            /// Returns the name so list controls show the plugin by name.
            /// </summary>
            public override string ToString()
            {
                return PluginName;
            }
        }

        public class BootMenu
        {
            public string BootMenuText;
            public uint SecondsToDisplayBootMenu;
        }

        public class Defaults
        {
            public PairedItem DefaultDisplayLanguage;
            public PairedItem DefaultKeyboardLayout;
            public PairedItem DefaultTimeZone;
        }

        public class Firewall
        {
            public bool IsFetchFromWindowsFirewallSettings;
            public bool IsWindowsFirewallActive;
        }

        public class Licensing
        {
            public bool IsLicensing;
            public bool IsEnteringLicense;
            public bool IsGettingLocalLicense;
            public string LicenseKey;
        }

        public class StaticNetwork
        {
            public string NetworkAdaptor;
            public string NetworkAdaptorGuid;
            public string MacAddress;
            public int Index;
            public string IPAddress;
            public string SubnetMask;
            public string GatewayAddress;
            public string DNSServerAddress;
        }

        public class Network
        {
            public bool IsAutoStartNetworkServices;
            /// <summary>
            /// A new setting uses a dynamic IP. StaticNetworkOptions is never null from
            /// construction.
            /// </summary>
            public bool IsUsingDynamicIp = true;
            public StaticNetwork StaticNetworkOptions = new StaticNetwork();
        }

        public class PcAnywhere
        {
            public string UserName;
            public string Password;
            public string HostName;
            /// <summary>
            /// Defaults to None (0), which the configuration dialog shows as its first combo entry.
            /// </summary>
            public DlgCustomSrdConfigurePcAnywhere.PcAnywhereEncryptionLevels EncryptionLevel;
        }

        public class WritableDevice
        {
            public string Drive;
            public string Label;
            public string IsoName;
            public bool IsWritingToCd;
            public bool IsWritingToUSB;
            public bool IsWritingToIso;
        }

        public bool IsCreatingRecoveryDisk;
        public bool IsConfiguringLightsOut;
        public bool IsAutoStartPcAnywhere;
        public string SourceLocation;
        public string DestinationLocation;
        /// <summary>
        /// Null until a page sets it, like PluginsList.
        /// </summary>
        public List<DriverItem> Drivers;
        public List<OpenStoragePluginItem> PluginsList;
        /// <summary>
        /// These groups are readonly and always exist, so pages fill them in place rather than
        /// replacing them.
        /// </summary>
        public readonly BootMenu BootMenuOptions = new BootMenu();
        public readonly Defaults DefaultOptions = new Defaults();
        public readonly Firewall FirewallOptions = new Firewall();
        public readonly Licensing LicensingOptions = new Licensing();
        public readonly Network NetworkOptions = new Network();
        public readonly PcAnywhere PcAnywhereOptions = new PcAnywhere();
        public readonly WritableDevice WritableDeviceOptions = new WritableDevice();
    }
}
