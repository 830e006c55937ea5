/*
 * Publishes the event: each ProtectionInfo received is passed as the single argument of the base
 * class's FireEvent.
 */
using System.Runtime.CompilerServices;
using System.ServiceModel;
using dotNetBase;
using ProtectionServiceHelper;
using ServiceModel;

namespace PublishSubscribeService
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class ConnectionPublishService : PublishService<IConnectionEventsPublishService>, IConnectionEventsPublishService
	{
		public void OnClientInfoAvailable(ProtectionInfo protectionInfo)
		{
			TextLogger.Log.LogInfo("Firing callback event...");
			FireEvent(new object[] { protectionInfo });
		}
	}
}
