namespace SreAPI.Helper
{
    /// <summary>
    /// Firewall class.
    /// </summary>
    public class Firewall
    {
        /// <summary>
        /// Gets or sets a value indicating whether use firewall is selected or not.
        /// </summary>
        public bool UseFirewall { get; internal set; }

        /// <summary>
        /// Gets or sets IsWindows firewall active on pc or not.
        /// </summary>
        public bool IsWindowsFirewallActive { get; internal set; }
    }
}
