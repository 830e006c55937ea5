using System;

namespace RestoreEventsLibrary
{
    public class RestoreEvent
    {
        // Create the event signal
        public event RestoreEventHandlerDelegate Changed;

        // Define what happens when the event is tripped
        protected virtual void OnChanged(EventArgs e)
        {
            // With no subscribers Changed is null, so tripping the event then does nothing.
            if (Changed != null)
            {
                // Handlers run synchronously on the caller's thread, in subscription order.
                Changed(this, e);
            }
        }

        // Techically this should be called "OnChanged" but since the external
        // functions won't be able to see the OnChanged function because it is
        // "protected", I just made a a function that calls OnChanged so that
        // it is effectively public
        public void Trip()
        {
            OnChanged(EventArgs.Empty);
        }
    }
}
