/*
 * Defines the WCF contract for the event that carries ProtectionInfo to subscribers.
 */
using System.ServiceModel;

namespace PublishSubscribeService
{
	[ServiceContract]
	public interface IConnectionEventsPublishService
	{
		[OperationContract]
		void OnClientInfoAvailable(ProtectionInfo protectionInfo);
	}
}
