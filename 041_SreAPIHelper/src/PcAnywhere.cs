namespace SreAPI.Helper
{
    /// <summary>
    /// PcAnywhere settings.
    /// </summary>
    public class PcAnywhere
    {
        /// <summary>
        /// Initializes a new instance of the PcAnywhere class.
        /// </summary>
        public PcAnywhere()
        {
            // Strings start empty rather than null so callers can use them without null checks.
            this.AutoStart = false;
            this.UserName = string.Empty;
            this.Password = string.Empty;
            this.HostName = string.Empty;

            // DO NOT CHANGE THE DEFAULT TO DC_PcAnywhere 
            this.PcAnywhereEncryptionLevel = SreAPI.Helper.PcAnywhereEncryptionLevel.pcAnywhere;
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether PcAnywhere is started on Network bootup.
        /// </summary>
        public bool AutoStart { get; set; }

        /// <summary>
        /// Gets or sets UserName.
        /// </summary>
        public string UserName { get; set; }
        
        /// <summary>
        /// Gets or sets password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets Hostname.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Gets or sets Encryption level.
        /// </summary>
        public PcAnywhereEncryptionLevel PcAnywhereEncryptionLevel { get; set; }
    }
}
