using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace SreAPI.Helper
{
    /// <summary>
    /// Contains data for a single notification.
    /// </summary>
    public class ProcessStatusArgs : EventArgs
    {
        /// <summary>
        /// Gets whether the associated step failed.
        /// </summary>
        public bool Failed { get; private set; }
        /// <summary>
        /// Gets the message for this notification.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessStatusArgs"/> class.
        /// </summary>
        /// <param name="failed">
        /// A <see cref="bool"/> indicating whether the associated operation failed.
        /// </param>
        /// <param name="message">
        /// The message for this notification.
        /// </param>
        public ProcessStatusArgs(bool failed, string message)
        {
            // Both values are fixed here; the private setters keep each notification read-only
            // once handlers receive it.
            this.Failed = failed;
            // Message is stored as given, so it may be null or empty.
            this.Message = message;
        }
    }
}
