using System;

namespace Framework.Types
{
    /// <summary>
    /// All properties raised by ShowPageChangedEventHandler event.
    /// </summary>
    public class ShowPageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ShowPageChangedEventArgs class.
        /// </summary>
        /// <param name="showPage">If set to <c>true</c> [show page].</param>
        public ShowPageChangedEventArgs(bool showPage)
        {
            // The value is fixed at construction. There is no parameterless form, so Raise has no
            // default to substitute.
            ShowPage = showPage;
        }

        /// <summary>
        /// Gets a value indicating whether [show page].
        /// </summary>
        /// <value><c>true</c> if [show page]; otherwise, <c>false</c>.</value>
        public bool ShowPage { get; private set; }
    }

    /// <summary>
    /// The event that is raised when the the event happens. 
    /// </summary>
    public class ShowPageChangedEvent : IEvent<EventHandler<ShowPageChangedEventArgs>>
    {
        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Raised when the show page setting changes.
        /// </summary>
        private static event EventHandler<ShowPageChangedEventArgs> ShowPageChanged
        {
            add
            {
                // The lock and field are static, so all ShowPageChangedEvent instances share one
                // subscriber list.
                lock (_syncLock)
                {
                    // The standard EventHandler<T> delegate is used, so the registry key for this
                    // event is EventHandler<ShowPageChangedEventArgs>.
                    showPageChangedHandler = Delegate.Combine(showPageChangedHandler, value) as EventHandler<ShowPageChangedEventArgs>;
                }
            }

            remove
            {
                lock (_syncLock)
                {
                    // This leaves null after the last removal, and Raise checks for that.
                    showPageChangedHandler = Delegate.Remove(showPageChangedHandler, value) as EventHandler<ShowPageChangedEventArgs>;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Subscribe(EventHandler<ShowPageChangedEventArgs> handler)
        {
            // Subscribing the same handler twice makes it run twice per raise.
            ShowPageChanged += handler;
        }

        /// <summary>
        /// Unsubscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(EventHandler<ShowPageChangedEventArgs> handler)
        {
            ShowPageChanged -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="System.ArgumentNullException">
        /// When argument is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// When argument is not of type ShowPageChangedEventArgs.
        /// </exception>
        public void Raise(EventArgs arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            ShowPageChangedEventArgs showPageChanged = arguments as ShowPageChangedEventArgs;

            // Other EventArgs types are rejected rather than replaced.
            if (showPageChanged == null)
            {
                throw new ArgumentException("Invalid argument type.");
            }

            if(showPageChangedHandler != null)
            {
                // Handlers run synchronously in subscription order, and a throwing handler stops
                // the rest.
                showPageChangedHandler(this, showPageChanged);
            }
        }

        /// <summary>
        /// ShowPageChangedEvent object to implement show page event.
        /// </summary>
        private static EventHandler<ShowPageChangedEventArgs> showPageChangedHandler;
    }
}
