namespace SreAPI.Helper
{
    /// <summary>
    /// Network class.
    /// </summary>
    public class Network
    {
        /// <summary>
        /// Initializes a new instance of the Network class.
        /// </summary>
        /// <param name="isAutoStartNetworkServices">Network auto startup services flag.</param>
        /// <param name="ipType">IP configuration type.</param>
        /// <param name="nicInfo">Network adaptor.</param>
        public Network(bool isAutoStartNetworkServices, IPType ipType, NICInfo nicInfo)
        {
            // No argument checks; nicInfo may be null.
            this.IsAutoStartNetworkServices = isAutoStartNetworkServices;
            this.IPType = ipType;
            this.NICInfo = nicInfo;
        }

        /// <summary>
        /// Gets or sets a value indicating whether SRD should start network services at OS startup inside Windows RE.
        /// </summary>
        public bool IsAutoStartNetworkServices { get; set; }

        /// <summary>
        /// Gets or sets IP type used by SRD inside Windows RE.
        /// </summary>
        public IPType IPType { get; set; }

        /// <summary>
        /// Gets or sets NICInfo object.
        /// </summary>
        public NICInfo NICInfo { get; set; }
    }
}
