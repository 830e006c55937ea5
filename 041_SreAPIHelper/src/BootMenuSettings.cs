namespace SreAPI.Helper
{
    /// <summary>
    /// Boot Menu Settings
    /// </summary>
    public class BootMenuSettings
    {
        /// <summary>
        /// Initializes a new instance of the BootMenuSettings class.
        /// </summary>
        public BootMenuSettings()
        {
            // The label starts empty rather than null. BootMenuTimeOut defaults to 0.
            this.BootMenuLabel = string.Empty;
        }

        /// <summary>
        /// Gets or sets the boot menu label.
        /// </summary>
        public string BootMenuLabel { get; set; }

        /// <summary>
        /// Gets or sets the boot menu time out in seconds
        /// </summary>
        public int BootMenuTimeOut { get; set; }
    }
}
