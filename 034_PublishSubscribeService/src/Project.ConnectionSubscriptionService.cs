/*
 * Handles subscriptions to IConnectionEventsPublishService operations. The explicit
 * ISubscriptionService members only forward the operation name to the SubscriptionManager base
 * methods.
 */
using System.Runtime.CompilerServices;
using System.ServiceModel;
using ServiceModel;

namespace PublishSubscribeService;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
internal class ConnectionSubscriptionService : SubscriptionManager<IConnectionEventsPublishService>, IConnectionSubscriptionService, ISubscriptionService
{
	void ISubscriptionService.Subscribe(string eventOperation)
	{
		Subscribe(eventOperation);
	}

	void ISubscriptionService.Unsubscribe(string eventOperation)
	{
		Unsubscribe(eventOperation);
	}
}
