namespace SreAPI.Helper
{
    /// <summary>
    /// Startup class.
    /// </summary>
    public class Startup
    {
        /// <summary>
        /// Initializes a new instance of the Startup class.
        /// </summary>
        public Startup()
        {
            // Empty strings, not null, mean "not chosen".
            this.Timezone = string.Empty;
            this.DisplayLanguage = string.Empty;
            this.KeyboardLayout = string.Empty;
        }

        /// <summary>
        /// Gets or sets Timezone.
        /// </summary>
        public string Timezone { get; set; }

        /// <summary>
        /// Gets or sets Display language.
        /// </summary>
        public string DisplayLanguage { get; set; }

        /// <summary>
        /// Gets or sets Keyboard Layout.
        /// </summary>
        public string KeyboardLayout { get; set; }
    }
}
