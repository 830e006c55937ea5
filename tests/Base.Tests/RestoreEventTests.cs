using RestoreEventsLibrary;
using Xunit;

public class RestoreEventTests
{
    [Fact]
    public void RestoreCallbackTripsTheSharedEvent()
    {
        object sender = null;
        RestoreEventHandlerDelegate handler = (s, e) => sender = s;
        RestoreEventSingleton.Instance.REvent.Changed += handler;
        try
        {
            new RestoreEventHandler().RestoreCallbackFcn();
        }
        finally
        {
            // The handler is removed in finally so it cannot stay on the shared singleton event
            // and fire during other tests.
            RestoreEventSingleton.Instance.REvent.Changed -= handler;
        }
        Assert.Same(RestoreEventSingleton.Instance.REvent, sender);
    }
}
