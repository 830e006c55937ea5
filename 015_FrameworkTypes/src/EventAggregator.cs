using System.Collections.Concurrent;
using System;

namespace Framework.Types
{
    /// <summary>
    /// This class implements aggrator design patter for Event management.
    /// </summary>
    public class EventAggregator
    {
        /// <summary>
        /// Private so the single Instance field is the only registry, and every caller shares its
        /// events.
        /// </summary>
        private EventAggregator()
        {
            _eventDictionary = new ConcurrentDictionary<Type, object>();
        }

        /// <summary>
        /// Gets the singleton instance of EventAggregator.
        /// </summary>
        /// <value>The instance.</value>
        public static readonly EventAggregator Instance = new EventAggregator();

        /// <summary>
        /// Adds the event.
        /// </summary>   
        /// <typeparam name="TEventHandler">Type of the Event Handler.</typeparam>     
        /// <param name="implementor">The implementor.</param>
        public void AddEvent<TEventHandler>(IEvent<TEventHandler> implementor)
            where TEventHandler : class
        {
            // GetOrAdd keeps the first registration for a handler type, and a later AddEvent for
            // the same type is ignored. A null implementor is stored as is, and GetEvent then
            // returns null.
            _eventDictionary.GetOrAdd(typeof(TEventHandler), implementor);
        }

        /// <summary>
        /// Gets the event.
        /// </summary>
        /// <typeparam name="TEventHandler">Event handler.</typeparam>
        /// <returns>The type of the event handler.</returns>
        public IEvent<TEventHandler> GetEvent<TEventHandler>()
            where TEventHandler : class
        {
            object eventImpl;
            if (!_eventDictionary.TryGetValue(typeof(TEventHandler), out eventImpl))
            {
                // Asking for an unregistered handler type throws rather than returning null.
                throw new EventNotAvailableException(string.Format("Event {0} is not available",
                                                        typeof(TEventHandler).ToString() ));
            }
            return eventImpl as IEvent<TEventHandler>;
        }

        /// <summary>
        /// Registered events keyed by their event handler type.
        /// </summary>        
        private ConcurrentDictionary<Type, object> _eventDictionary;
    }
}
