using System.ServiceModel;
using PublishSubscribeService;
using ServiceModel;

namespace ZalviVio.Client.ClassLibrary 
{
    /// <summary>
    /// Proxy class for IConnectionSubscriptionService service contract
    /// </summary>
    public class ConnectionSubscriptionServiceProxy : DuplexClientBase<IConnectionSubscriptionService>,
                                                      IConnectionSubscriptionService, ISubscriptionService
    {
        #region constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSubscriptionServiceProxy"/> class.
        /// </summary>
        /// <param name="inputInstance">The input instance.</param>
        public ConnectionSubscriptionServiceProxy(InstanceContext inputInstance)
            : base(inputInstance)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSubscriptionServiceProxy"/> class.
        /// </summary>
        /// <param name="inputInstance">The input instance.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        public ConnectionSubscriptionServiceProxy(InstanceContext inputInstance, string endpointConfigurationName)
            : base(inputInstance, endpointConfigurationName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSubscriptionServiceProxy"/> class.
        /// </summary>
        /// <param name="inputInstance">The input instance.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public ConnectionSubscriptionServiceProxy(InstanceContext inputInstance, string endpointConfigurationName, string remoteAddress)
            : base(inputInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSubscriptionServiceProxy"/> class.
        /// </summary>
        /// <param name="inputInstance">The input instance.</param>
        /// <param name="endpointConfigurationName">Name of the endpoint configuration.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public ConnectionSubscriptionServiceProxy(InstanceContext inputInstance, string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(inputInstance, endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSubscriptionServiceProxy"/> class.
        /// </summary>
        /// <param name="inputInstance">The input instance.</param>
        /// <param name="binding">The binding.</param>
        /// <param name="remoteAddress">The remote address.</param>
        public ConnectionSubscriptionServiceProxy(InstanceContext inputInstance, System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(inputInstance, binding, remoteAddress)
        {
        }
        #endregion
        /// <summary>
        /// Adds the specified event operation to the subscriber list.
        /// </summary>
        /// <param name="eventOperation">The event operation.</param>
        public void Subscribe(string eventOperation)
        {
            // Registers the callback operation named by eventOperation, such as
            // "OnClientInfoAvailable" passed by ProtectorHandler. The service then calls back
            // through the InstanceContext given to the constructor. The channel opens on first
            // use, so an unreachable service surfaces here as a WCF exception such as
            // EndpointNotFoundException, which ProtectorHandler retries once after restarting the
            // service.
            this.Channel.Subscribe(eventOperation);
        }

        /// <summary>
        /// Removes the specified event operation from the subscription list.
        /// </summary>
        /// <param name="eventOperation">The event operation.</param>
        public void Unsubscribe(string eventOperation)
        {
            // Pass the same operation name that was given to Subscribe. The call travels over the
            // same duplex channel, so it throws a WCF exception instead of reaching the service if
            // that channel is already closed or faulted.
            this.Channel.Unsubscribe(eventOperation);
        }
    }
}
