using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Contains the Alert Information
    /// </summary>
    public class AlertInfo
    {
        /// <summary>
        /// Gets or Sets the type of Alert <see cref="AlertInfoType"/>
        /// </summary>
        public AlertInfoType AlertType { get; set; }
        /// <summary>
        /// Gets or Sets the alert message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Gets or Sets the caption to be displayed in the Alert
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// Gets or Sets <see cref="Exception"/>
        /// </summary>
        public Exception AlertException { get; set; }

        /// <summary>
        /// Creates Instance of <see cref="AlertInfo"/>
        /// </summary>
        public AlertInfo()
        {
        }

        /// <summary>
        /// Creates Instance of <see cref="AlertInfo"/> with parameters
        /// </summary>
        /// <param name="type"><see cref="AlertInfoType"/></param>
        /// <param name="message">Message</param>
        /// <param name="caption">Caption</param>
        public AlertInfo(AlertInfoType type, string message, string caption)
        {
            // The exception is not taken here and stays null. Callers that need it attached must
            // set AlertException afterwards, and the parameterless constructor leaves all four
            // members at their defaults.
            this.AlertType = type;
            this.Message = message;
            this.Caption = caption;
        }
    }    
}
