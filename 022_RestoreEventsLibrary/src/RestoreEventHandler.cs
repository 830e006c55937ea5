/*
 * Handles a restore callback by tripping the RestoreEvent held by the singleton, which raises its
 * Changed event for subscribers.
 */
using System;

namespace RestoreEventsLibrary
{
    public class RestoreEventHandler : MarshalByRefObject
    {
        public void RestoreCallbackFcn()
        {
            RestoreEventSingleton.Instance.REvent.Trip();
        }
    }
}
