namespace Framework.Types
{
    /// <summary>
    /// Implements a common interface for all the services handlers to raise alert events for the UI.
    /// </summary>
    public interface IServiceHandler
    {
        /// <summary>
        /// Loads all the controls for the services.
        /// </summary>
        void LoadAll();
    }

    /// <summary>
    /// This is implemented by types that can add themselves to and remove themselves from event
    /// notifications.
    /// </summary>
    public interface ISupportEvent
    {
        void AddToEventNotifications();

        void RemoveFromEventNotifications();
    }
}
