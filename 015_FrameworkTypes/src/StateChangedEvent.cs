using System;

namespace Framework.Types
{
    /// <summary>
    /// Define the States of the pages, 
    /// Valid indicate that the model status of the input data, Invalid indicate is invalid.
    /// </summary>
    public enum State { Valid, Invalid, Cancelling, CancellingFinished, Freeze, Unfreeze, Unknown, NotApplicable,
        STARTED, STOPPED, WARNING,
        // Names the wizard pages (047) use; a page in an Invalid or WARNING state keeps the user on it.
        None = Valid, Normal = Valid, Idle = Valid, IDLE = Valid, Success = Valid, FOCUSED = Valid, VALIDATE_NEXT = Valid, FINISHED = Valid, PROGRESS_COMPLETED = Valid,
        IN_VALID = Invalid, VALIDATION_FAILED = Invalid, VALIDATE_CANCEL = Invalid, Error = Invalid, ERROR = Invalid, Failed = Invalid,
        Processing = Cancelling,
        DELAY_STARTED = Freeze, BUSY = Freeze, Busy = Freeze,
        DELAY_ENDED = Unfreeze }

    /// <summary>
    /// EventHandler for Status changed event.    
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="StateChangedEventArgs"/> instance containing the event data.</param>    
    public delegate void StateChangedEventHandler(object sender, StateChangedEventArgs e);

    /// <summary>
    /// Represent All properties needed for the StateChanged event.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public State OldState { get;  private set; }
        
        /// <summary>
        /// Gets the new state.
        /// </summary>
        /// <value>The new state.</value>
        public State NewState { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public StateChangedEventArgs(State state)
        {
            // NewState has not been assigned yet, so this copies default(State), which is Valid.
            // OldState is therefore always Valid from this constructor.
            this.OldState = this.NewState;
            this.NewState = state;
        }

        /// <summary>
        /// Raise uses this as the substitute for arguments of another EventArgs type.
        /// </summary>
        public StateChangedEventArgs()
        {
            this.NewState = State.Unknown;
            this.OldState = State.NotApplicable;
        }

    }

    /// <summary>
    /// Class used for StateChanged event.
    /// </summary>        
    public class StateChangedEvent : IEvent<StateChangedEventHandler>
    {
        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Raised when the state changes.
        /// </summary>
        private static event StateChangedEventHandler StatusChanged
        {
            add
            {
                // The lock and field are static, so every StateChangedEvent instance shares one
                // subscriber list.
                lock (_syncLock)
                {
                    // Duplicate subscriptions are kept, and each one runs.
                    _stateChangedHandler = Delegate.Combine(_stateChangedHandler, value) as StateChangedEventHandler;
                }
            }

            remove
            {
                lock (_syncLock)
                {
                    // The field becomes null when the last handler is removed.
                    _stateChangedHandler = Delegate.Remove(_stateChangedHandler, value) as StateChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Subscribe(StateChangedEventHandler handler)
        {
            StatusChanged += handler;
        }

        /// <summary>
        /// Unsubscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(StateChangedEventHandler handler)
        {
            StatusChanged -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When argument is null.
        /// </exception>
        public void Raise(EventArgs arguments)
        {
            // Null throws even with no subscribers.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            // Other EventArgs types are accepted and replaced by a default instance with NewState
            // Unknown and OldState NotApplicable.
            StateChangedEventArgs stateChangedArgs = arguments as StateChangedEventArgs;
            
            if (_stateChangedHandler != null)
            {
                // Handlers run synchronously on the caller's thread in subscription order, and one
                // exception skips the remaining handlers.
                _stateChangedHandler(this,
                                    stateChangedArgs == null ?
                                        new StateChangedEventArgs() :
                                        stateChangedArgs);
            }
        }

        /// <summary>
        /// Event Handler object for StatusChanged Event.
        /// </summary>
        private static StateChangedEventHandler _stateChangedHandler;
    }
}
