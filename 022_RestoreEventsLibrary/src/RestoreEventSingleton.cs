/*
 * Keeps one shared RestoreEvent, built once in a static field, so the callback and subscribers
 * reach the same event.
 */
namespace RestoreEventsLibrary
{
    public sealed class RestoreEventSingleton
    {
        // Private attributes
        private static readonly RestoreEventSingleton _instance = new RestoreEventSingleton();
        private RestoreEvent _event = new RestoreEvent();

        // Private constructor
        private RestoreEventSingleton(){}

        // Public properties
        public static RestoreEventSingleton Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns the same event object every time, so handlers attached here fire on Trip.
        /// </summary>
        public RestoreEvent REvent
        {
            get { return _event; }
        }

    }
}
