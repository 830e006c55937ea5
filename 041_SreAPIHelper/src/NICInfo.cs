using System;
using UI.Common;

namespace SreAPI.Helper
{
    /// <summary>
    /// NIC info class.
    /// </summary>
    public class NICInfo
    {
        /// <summary>
        /// Backing Field.
        /// </summary>
        private SreAPIComEx.NicInfo comNicInfo;

        /// <summary>
        /// Backing Field.
        /// </summary>
        private SreAPIComEx.IPsettings ipsettings;

        /// <summary>
        /// Initializes a new instance of the NICInfo class.
        /// </summary>
        /// <param name="nicInfo">NicInfo object.</param>
        public NICInfo(SreAPIComEx.NicInfo nicInfo)
        {
            if (nicInfo == null)
            {
                throw new ArgumentNullException("nicInfo");
            }

            this.comNicInfo = nicInfo;
            this.Description = nicInfo.Description;

            // Any version other than IPv4 selects the IPv6 settings.
            if (nicInfo.ipVersion == SreAPIComEx.eIP_VERSION.eIP_VERSION_IPV4)
            {
                this.ipsettings = nicInfo.IPsettings[SreAPIComEx.eIP_VERSION.eIP_VERSION_IPV4] as SreAPIComEx.IPsettings;
            }
            else
            {
                this.ipsettings = nicInfo.IPsettings[SreAPIComEx.eIP_VERSION.eIP_VERSION_IPV6] as SreAPIComEx.IPsettings;
            }

            // The cast above yields null for an unexpected object type, reported here as a cast
            // failure.
            if (this.ipsettings == null)
            {
                throw new InvalidCastException("NicInfo.IPsettings didn't returned IPsettings");
            }

            // These setters write the values back to the same settings object they were read from,
            // so this changes nothing but relies on the settings setters accepting their own
            // values.
            this.Address = this.ipsettings.Address;
            this.SubnetMask = this.ipsettings.Subnet;
            this.Gateway = this.ipsettings.Gateway;
            this.Dns = this.ipsettings.PreferredDNS;
        }

        /// <summary>
        /// Gets description.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether IP configuration is automatic or not.
        /// </summary>
        public bool Automatic 
        {
            get
            {
                // Every property below reads and writes the live COM settings object, so changes
                // go straight to the COM layer.
                return this.ipsettings.Automatic;
            }
            
            set
            {
                this.ipsettings.Automatic = value;
            }
        }

        /// <summary>
        /// Gets or sets IP address.
        /// </summary>
        public string Address 
        {
            get
            {
                return this.ipsettings.Address;
            }

            set
            {
                this.ipsettings.Address = value;
            }
        }
        
        /// <summary>
        /// Gets or sets Subnet mask.
        /// </summary>
        public string SubnetMask 
        {
            get
            {
                return this.ipsettings.Subnet;
            }

            set
            {
                this.ipsettings.Subnet = value;
            }
        }
        
        /// <summary>
        /// Gets or sets Gateway address.
        /// </summary>
        public string Gateway
        {
            get
            {
                return this.ipsettings.Gateway;
            }

            set
            {
                this.ipsettings.Gateway = value;
            }
        }
        
        /// <summary>
        /// Gets or sets DNS.
        /// </summary>
        public string Dns
        {
            get
            {
                return this.ipsettings.PreferredDNS;
            }

            set
            {
                this.ipsettings.PreferredDNS = value;
            }
        }

        /// <summary>
        /// Gets or sets IP version.
        /// </summary>
        public SreAPIComEx.eIP_VERSION IPVersion
        {
            get
            {
                return this.ipsettings.Version;
            }

            set
            {
                // Changes the version stored on the selected settings object only; it does not
                // switch to the other version's settings.
                this.ipsettings.Version = value;
            }
        }

        /// <summary>
        /// Gets NicInfo object.
        /// </summary>
        internal SreAPIComEx.NicInfo nic
        {
            get
            {
                return this.comNicInfo;
            }
        }
    }
}
