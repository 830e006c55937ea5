using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// SettingsSaved Event on UserSettingsChanged class.
    /// </summary>
    public class AppSettingsSavedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the item.
        /// </summary>
        /// <value>
        /// The item.
        /// </value>
        public AppSettings Item { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AppSettingsSavedEventArgs"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public AppSettingsSavedEventArgs(AppSettings item)
        {
            // Holds the settings that were just saved. It is stored as given, and null is not
            // rejected.
            Item = item;
        }
    }
}
