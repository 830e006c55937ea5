using System;

namespace Framework.Types
{
    /// <summary>
    /// SelectionMode enum to show the available Options.
    /// </summary>
    public enum SelectionMode
    {
        /// <summary>
        /// User selection an create boot image with the selected features.
        /// </summary>
        TYPICAL,

        /// <summary>
        /// User selected to use existing model file or advanced create boot image.
        /// </summary>
        ADVANCED,
        /// <summary>
        /// User selected to customize Media view.
        /// </summary>
        CUSTOMIZE,
        /// <summary>
        /// User selected to setup LOR.
        /// </summary>
        SETUPLOR,
        BASIC = TYPICAL, Winre = TYPICAL,
        MetroADK = ADVANCED,
        CUSTOM_NATIVE = CUSTOMIZE, AdkPeLor = CUSTOMIZE,
        CUSTOM = SETUPLOR, AdkPeOnly = SETUPLOR
    }


    /// <summary>
    /// Event Handler for RecoveryEnvironmentSelectionChanged event.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RecoveryEnvironmentSelectionChangedEventArgs"/> instance containing the event data.</param>    
    public delegate void RecoveryEnvironmentSelectionChangedEventHandler(object sender, RecoveryEnvironmentSelectionChangedEventArgs e);

    /// <summary>
    /// All properties raised by RecoveryEnvironmentSelectionChanged event.
    /// </summary>
    public class RecoveryEnvironmentSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the RecoveryEnvironmentSelectionChangedEventArgs class.
        /// </summary>
        /// <param name="selectionMode">The selection mode.</param>
        public RecoveryEnvironmentSelectionChangedEventArgs(SelectionMode selectionMode)
        {
            // Any SelectionMode value is stored unchecked. Members are numbered by declaration
            // order: TYPICAL 0, ADVANCED 1, CUSTOMIZE 2, SETUPLOR 3.
            RecoveryEnvironmentSelection = selectionMode;
        }

        /// <summary>
        /// Gets the selection mode.
        /// </summary>
        /// <value>The selection mode.</value>
        public SelectionMode RecoveryEnvironmentSelection { get; private set; }
    }

    /// <summary>
    /// Implements the Recovery Environmnet Selection Changed Event.
    /// </summary>
    public class RecoveryEnvironmentSelectionChangedEvent : IEvent<RecoveryEnvironmentSelectionChangedEventHandler>
    {
        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Raised when Recovery Environment Option changes.
        /// </summary>
        private static event RecoveryEnvironmentSelectionChangedEventHandler RecoveryEnvironmentSelectionChanged
        {
            add
            {
                // The lock and handler field are static, so every
                // RecoveryEnvironmentSelectionChangedEvent instance adds to and removes from the
                // same list.
                lock (_syncLock)
                {
                    // Combine on a null field returns the new handler. Duplicates are kept, and
                    // each one runs.
                    _recoveryEnvironmentSelectionChangedHandler = Delegate.Combine(_recoveryEnvironmentSelectionChangedHandler, value) as
                                                                      RecoveryEnvironmentSelectionChangedEventHandler;
                }
            }

            remove
            {
                lock (_syncLock)
                {
                    // This removes the last matching subscription, and the field returns to null
                    // when the list empties.
                    _recoveryEnvironmentSelectionChangedHandler = Delegate.Remove(_recoveryEnvironmentSelectionChangedHandler, value) as
                                                                      RecoveryEnvironmentSelectionChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Subscribe(RecoveryEnvironmentSelectionChangedEventHandler handler)
        {
            // A null handler leaves the list unchanged, since Combine and Remove ignore null.
            RecoveryEnvironmentSelectionChanged += handler;
        }

        /// <summary>
        /// Unsubscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(RecoveryEnvironmentSelectionChangedEventHandler handler)
        {
            RecoveryEnvironmentSelectionChanged -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When argument is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// When argument is not of type RecoveryEnvironmentSelectionChangedEventArgs.
        /// </exception>       
        public void Raise(EventArgs arguments)
        {
            // Arguments are validated before subscribers are checked, so a bad call throws even
            // when nothing is subscribed.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            RecoveryEnvironmentSelectionChangedEventArgs recoveryEnvEventArgs = arguments as RecoveryEnvironmentSelectionChangedEventArgs;

            // Only RecoveryEnvironmentSelectionChangedEventArgs or a subclass passes. Other
            // EventArgs throw instead of being replaced by a default.
            if (recoveryEnvEventArgs == null)
            {
                throw new ArgumentException("Invalid argument type.");
            }

            if (_recoveryEnvironmentSelectionChangedHandler != null)
            {
                // Handlers run on the raising thread in subscription order. An exception from one
                // skips those after it and reaches the caller.
                _recoveryEnvironmentSelectionChangedHandler(this, recoveryEnvEventArgs);
            }
        }

        /// <summary>
        /// Event Handler object for RecoveryEnvironmentSelectionChanged Event.
        /// </summary>
        private static RecoveryEnvironmentSelectionChangedEventHandler _recoveryEnvironmentSelectionChangedHandler;
    }
}
