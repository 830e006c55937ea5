using System;

namespace SreAPI.Helper
{
    /// <summary>
    /// LOR destination class.
    /// </summary>
    public class LORDestination
    {
        /// <summary>
        /// Initializes a new instance of the LORDestination class.
        /// </summary>
        /// <param name="isLORDestinationPresent">isLORDestination present or not.</param>
        /// <param name="bootMenuSettings">bootMenu settings to pass.</param>
        public LORDestination(bool isLORDestinationPresent, BootMenuSettings bootMenuSettings)
        {
            // A null settings object is rejected here, though the public setter below accepts null
            // later.
            if (bootMenuSettings == null)
            {
                throw new ArgumentNullException("bootMenuSettings");
            }

            this.IsLORDestinationPresent = isLORDestinationPresent;
            this.BootMenuSettings = bootMenuSettings;
        }

        /// <summary>
        /// Gets or sets a value indicating whether LOR destination is present or not.
        /// </summary>
        public bool IsLORDestinationPresent { get; set; }

        /// <summary>
        /// Gets or sets BootMenuSettings object.
        /// </summary>
        public BootMenuSettings BootMenuSettings { get; set; }
    }
}
