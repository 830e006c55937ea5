using System;

namespace Framework.Types
{
    /// <summary>
    /// Enum values for various licensing options.
    /// </summary>
    public enum LicensingOptions
    {
        /// <summary>
        /// Licensing keys available locally.
        /// </summary>
        LOCAL,

        /// <summary>
        /// Licensing keys entered.
        /// </summary>
        ENTERED,

        /// <summary>
        /// Prompt licensing keys later.
        /// </summary>
        PROMPT
    }

    /// <summary>
    /// Event Handler for Licesnsing Event.
    /// </summary>    
    public delegate void LicensingOptionChangedEventHandler(object sender, LicensingOptionChangedEventArgs e);

    /// <summary>
    /// All properties raised by LicensingOptionChanged event.
    /// </summary>
    public class LicensingOptionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the LicensingOptionChangedEventArgs class.
        /// </summary>
        /// <param name="licensingOptions">The licensing option.</param>
        public LicensingOptionChangedEventArgs(LicensingOptions licensingOptions)
        {
            // The option is fixed at construction. Members are numbered by declaration order
            // (LOCAL 0, ENTERED 1, PROMPT 2), so inserting a member shifts those after it.
            this.LicensingOptions = licensingOptions;
        }

        /// <summary>
        /// Gets the licensing option.
        /// </summary>
        /// <value>The licensing option.</value>
        public LicensingOptions LicensingOptions { get; private set; }
    }

    /// <summary>
    /// Implements the Licensing Option Changed Event.
    /// </summary>
    public class LicensingOptionChangedEvent : IEvent<LicensingOptionChangedEventHandler>
    {
       

        /// <summary>
        /// Raised when the Licensing Option changes.
        /// </summary>
        private static event LicensingOptionChangedEventHandler LicensingOptionChanged
        {
            add
            {
                // The lock and handler fields are static and declared at the end of the class, so
                // all instances share one subscriber list.
                lock (_syncLock)
                {
                    // Subscribing the same handler twice keeps both entries, so it runs twice per
                    // raise.
                    licensingOptionChangedEventHandler = Delegate.Combine(licensingOptionChangedEventHandler, value) as
                                                          LicensingOptionChangedEventHandler;
                }
            }

            remove
            {
                lock (_syncLock)
                {
                    // This leaves null after the last handler is removed. Removing a handler that
                    // was never added changes nothing.
                    licensingOptionChangedEventHandler = Delegate.Remove(licensingOptionChangedEventHandler, value) as
                                                          LicensingOptionChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Subscribe(LicensingOptionChangedEventHandler handler)
        {
            LicensingOptionChanged += handler;
        }

        /// <summary>
        /// Unsubscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(LicensingOptionChangedEventHandler handler)
        {
            LicensingOptionChanged -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When argument is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// When argument is not of type LicensingOptionChangedEventArgs.
        /// </exception>
        public void Raise(EventArgs arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            LicensingOptionChangedEventArgs licensingOptionChanged = arguments as LicensingOptionChangedEventArgs;

            // Unlike ClosingEvent, a wrong EventArgs type is rejected rather than replaced, and
            // this args class has no parameterless constructor to fall back on.
            if (licensingOptionChanged == null)
            {
                throw new ArgumentException("Invalid argument type.");
            }

            // Validation happens before this check, so bad arguments throw even with no
            // subscribers.
            if (licensingOptionChangedEventHandler != null)
            {
                // Handlers run synchronously in subscription order, and the first exception stops
                // the remaining handlers.
                licensingOptionChangedEventHandler(this, licensingOptionChanged);
            }
        }

        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Event Handler object for LicensingOptionChanged Event.
        /// </summary>
        private static LicensingOptionChangedEventHandler licensingOptionChangedEventHandler;
    }
}
