using Framework.Types;
using UI.Framework;

namespace SRDCreator
{
    /// <summary>Registers the dialog services the wizard pages ask the ServiceContainer for.</summary>
    public class DialogServices : IServiceHandler
    {
        public void LoadAll()
        {
            ServiceContainer.Instance.AddService<ICommonDialogBoxService>(new CommonDialogBoxService());
        }
    }

    /// <summary>Registers the events the wizard pages raise and the main view model listens to.</summary>
    public class EventServices : IServiceHandler
    {
        public void LoadAll()
        {
            EventAggregator.Instance.AddEvent<StateChangedEventHandler>(new StateChangedEvent());
            EventAggregator.Instance.AddEvent<RecoveryEnvironmentSelectionChangedEventHandler>(new RecoveryEnvironmentSelectionChangedEvent());
            EventAggregator.Instance.AddEvent<ClosingEventHandler>(new ClosingEvent());
        }
    }
}
