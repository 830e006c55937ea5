using System.Collections.Concurrent;
using System;

namespace Framework.Types
{
    /// <summary>
    /// Event interface.
    /// </summary>
    /// <typeparam name="TEventHandler">Type of TEventHandler.</typeparam>
    public interface IEvent<TEventHandler>
        where TEventHandler : class
    {
        /// <summary>
        /// Subscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        void Subscribe(TEventHandler handler);

        /// <summary>
        /// Unsubscribes the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        void Unsubscribe(TEventHandler handler);

        /// <summary>
        /// Raises the specified e.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Raise(EventArgs e);
    }
}
