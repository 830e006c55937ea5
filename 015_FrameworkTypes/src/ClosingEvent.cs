using System;

namespace Framework.Types
{
    /// <summary>
    /// Closing Event handler
    /// </summary>
    public delegate void ClosingEventHandler(object sender, ClosingEventArgs e);

    /// <summary>
    /// Closing Event args handlers
    /// </summary>
    public class ClosingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the Parameter.
        /// </summary>
        public object Parameter { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClosingEventArgs"/> class.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public ClosingEventArgs(object parameter)
        {
            this.Parameter = parameter;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ClosingEventArgs"/> class.
        /// </summary>
        public ClosingEventArgs()
        {
        }
    }

    /// <summary>
    /// Implements Closing Event.
    /// </summary>
    public class ClosingEvent : IEvent<ClosingEventHandler>
    {
        /// <summary>
        /// Events the handler.
        /// </summary>
        private static ClosingEventHandler _closingHandler;

        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Fired when Closing.
        /// </summary>
        private static event ClosingEventHandler Closing
        {
            add
            {
                // The handler field is static, so every ClosingEvent instance shares one
                // subscriber list. The lock serializes concurrent add and remove.
                lock (_syncLock)
                {
                    // Combine with a null field yields the new handler alone. Subscribing the same
                    // handler twice makes it run twice.
                    _closingHandler = Delegate.Combine(_closingHandler, value) as ClosingEventHandler;
                }
            }
            remove
            {
                lock (_syncLock)
                {
                    // Removing the last handler leaves the field null, which Raise checks for.
                    _closingHandler = Delegate.Remove(_closingHandler, value) as ClosingEventHandler;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified closing event handler.
        /// </summary>
        /// <param name="handler">Handler of type ClosingEventHandler.</param>
        public void Subscribe(ClosingEventHandler handler)
        {
            Closing += handler;
        }

        /// <summary>
        /// Unsubscribes the specified closing event handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(ClosingEventHandler handler)
        {
            Closing -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        public void Raise(EventArgs arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            // Any other EventArgs type is accepted and is replaced below by an empty
            // ClosingEventArgs whose Parameter is null.
            ClosingEventArgs closingArgs = arguments as ClosingEventArgs;

            if (_closingHandler != null)
            {
                // Handlers run synchronously on the raising thread in subscription order, and an
                // exception from one stops the rest.
                _closingHandler(this, closingArgs == null ? new ClosingEventArgs() : closingArgs);
            }
        }
    }
}
