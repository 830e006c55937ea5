using System.ServiceModel;
using ServiceModel;

namespace PublishSubscribeService
{
	/// <summary>
	/// Subscription to the events of IConnectionEventsPublishService, which come back on the
	/// callback channel.
	/// </summary>
	[ServiceContract(CallbackContract = typeof(IConnectionEventsPublishService))]
	public interface IConnectionSubscriptionService : ISubscriptionService
	{
	}
}
