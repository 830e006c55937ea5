using dotNetBase;
using Security;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace ZalviVio.Client.ClassLibrary
{
	/// <summary>
	/// A helper class to create ComputerProtectionServiceProxy and ConnectionSubscriptionServiceProxy instances and
	/// closes connections when required.
	/// </summary>
    public class ProxyHelper : IDisposable
    {
        #region [Members]

		/// <summary>
		/// Specifies whether this object is disposed or not.
		/// </summary>
        private bool mDisposed;
		/// <summary>
		///  The ConnectionSubscriptionServiceProxy instance.
		///  This object is managed and destroyed by this class.
		/// </summary>
        private ConnectionSubscriptionServiceProxy subscriptionProxy;

		/// <summary>
		/// The ComputerProtectionServiceProxy instance.
		/// This object is managed and destroyed by this class.
		/// </summary>
        private ComputerProtectionServiceProxy protectionProxy;

		/// <summary>
		/// Callback method name that is registered for this object in ZalviVio side.
		/// </summary>
        private string CallbackMethodName { get; set; }
        #endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ProxyHelper"/> class.
		/// </summary>
        public ProxyHelper()
        {
            protectionProxy = new ComputerProtectionServiceProxy();
            // Every new protection proxy gets this timeout, and both reset paths repeat it so
            // rebuilt proxies behave the same.
            protectionProxy.InnerChannel.OperationTimeout = Utility.OperationTimeout;
        }

		/// <summary>
		/// Gets the protection service proxy.
		/// </summary>
		/// <returns>ComputerProtectionServiceProxy instance</returns>
        public ComputerProtectionServiceProxy GetProtectionServiceProxy()
        {
            // Returns whatever instance the field holds now. A reset replaces it, and it is null
            // after Dispose, so callers should not keep an old reference.
            return protectionProxy;
        }

		/// <summary>
		/// Gets the protection service proxy and subscribes the calling object to the callback of ZalviVio.
		/// </summary>
		/// <param name="context">Callback object for ZalviVio.</param>
		/// <param name="callbackMethod">The method in context to be registered for callback.</param>
		/// <returns>ComputerProtectionServiceProxy instance</returns>
        public ComputerProtectionServiceProxy GetProtectionServiceProxy(InstanceContext context, string callbackMethod)
        {
            if(context == null)
            {
                throw new ArgumentNullException("context");
            }

            if(string.IsNullOrEmpty(callbackMethod))
            {
                throw new ArgumentException("Callback method name cannot be null or empty");
            }
            TextLogger.Log.LogInfo("ProxyHelper.GetProtectionServiceProxy() method is called.");
            try
            {
                CreateSubscriptionProxy(context, callbackMethod);
            }
            catch(EndpointNotFoundException ex)
            {
                TextLogger.Log.LogInfo(ex.Message);
                // When subscribing cannot reach the endpoint, the service is restarted, both
                // proxies are rebuilt and the field now holds the new protection proxy. An
                // EndpointNotFoundException thrown during that reset is not caught here and
                // reaches the caller.
                protectionProxy = ResetProxyConnection(context, callbackMethod);
            }
            // Callers must use this returned instance, because a reset closes the previous one.
            return protectionProxy;
        }
		
		/// <summary>
		/// Resets the proxy connection.
		/// </summary>
        public void ResetProxyConnection()
        {
            TextLogger.Log.LogInfo("ProxyHelper.ResetProxyConnection() method is called.");
            // The service is stopped before the proxies are closed. CloseConnections swallows
            // every exception, so closing channels to a stopped service does not break the reset.
            Utility.StopService();

            CloseConnections();
            TextLogger.Log.LogInfo("Service stopped and all connections closed.");
            try
            {
                Utility.StartService();
            }
            catch(FileNotFoundException ex)
            {
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
                // When the service executable is missing, the whole client process ends and
                // nothing after this runs. Other exceptions from StartService reach the caller.
                Process.GetCurrentProcess().Kill();
            }
            // The new proxy is created only after a one second pause following the service start.
            Thread.Sleep(1000);
            protectionProxy = new ComputerProtectionServiceProxy();
            protectionProxy.InnerChannel.OperationTimeout = Utility.OperationTimeout;
            TextLogger.Log.LogInfo("Service started and ComputerProtectionServiceProxy instance is created");
            
        }

		/// <summary>
		/// Resets the proxy connection.
		/// </summary>
		/// <param name="context">Callback object for ZalviVio.</param>
		/// <param name="callbackMethod">The method in context to be registered for callback.</param>
		/// <returns>ComputerProtectionServiceProxy instance</returns>
        public ComputerProtectionServiceProxy ResetProxyConnection(InstanceContext context, string callbackMethod)
        {
            TextLogger.Log.LogInfo("ProxyHelper.ResetProxyConnection(InstanceContext,callbackMethod) method is called.");
            if(context == null)
            {
                throw new ArgumentNullException("context");
            }

            if(string.IsNullOrEmpty(callbackMethod))
            {
                throw new ArgumentException("Callback method name cannot be null or empty");
            }

            Utility.StopService();

            CloseConnections();
            TextLogger.Log.LogInfo("Service stopped and all connections closed.");
            try
            {
                Utility.StartService();
            }
            catch(FileNotFoundException ex)
            {
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
                // When the service executable is missing, the whole client process ends. Other
                // exceptions from StartService reach the caller.
                Process.GetCurrentProcess().Kill();
            }
            Thread.Sleep(1000);
            protectionProxy = new ComputerProtectionServiceProxy();
            protectionProxy.InnerChannel.OperationTimeout = Utility.OperationTimeout;
            TextLogger.Log.LogInfo("Service started and ComputerProtectionServiceProxy instance is created");
            // There is no retry. If subscribing fails here, the new protection proxy stays in the
            // field and the exception goes to the caller.
            CreateSubscriptionProxy(context, callbackMethod);
            TextLogger.Log.LogInfo("CreateSubscriptionProxy instance is created");
            return protectionProxy;
        }

		/// <summary>
		/// Creates the subscription proxy.
		/// </summary>
		/// <param name="context">Callback object for ZalviVio.</param>
		/// <param name="callbackMethod">The method in context to be registered for callback.</param>
        private void CreateSubscriptionProxy(InstanceContext context, string callbackMethod)
        {
            TextLogger.Log.LogInfo("ProxyHelper.CreateSubscriptionProxy() method is called.");
            if(context == null)
            {
                throw new ArgumentNullException("context");
            }

            if(string.IsNullOrEmpty(callbackMethod))
            {
                throw new ArgumentException("Callback method name cannot be null or empty");
            }
            subscriptionProxy = new ConnectionSubscriptionServiceProxy(context);
            // The name is stored before Subscribe, so CloseConnections uses the same name even if
            // Subscribe throws.
            CallbackMethodName = callbackMethod;
            subscriptionProxy.Subscribe(callbackMethod);
            TextLogger.Log.LogInfo("ConnectionSubscriptionServiceProxy is created and callback method is registered.");
        }

		/// <summary>
		/// Closes the service connections.
		/// </summary>
        private void CloseConnections()
        {
            // Each proxy is closed in its own try block, so a failure on the first does not leave
            // the second open. The finally blocks clear the fields, so a repeated call does
            // nothing.
            try
            {
                if(protectionProxy != null)
                    protectionProxy.Close();
            }
            catch(CommunicationException)
            {
				// do nothing
            }
            catch(ObjectDisposedException)
            {
				// do nothing
            }
            catch(Exception)
            {
				// do nothing
            }
            finally
            {
                protectionProxy = null;
            }

            try
            {
                if(subscriptionProxy != null)
                {
                    // Unsubscribe is attempted only when a name was recorded, on the still open
                    // channel. Any failure is ignored and the field is still cleared.
                    if(!string.IsNullOrEmpty(CallbackMethodName))
                    {
                        subscriptionProxy.Unsubscribe(CallbackMethodName);
                    }
                    subscriptionProxy.Close();
                }
            }
            catch(CommunicationException)
            {
                // do nothing
            }
            catch(ObjectDisposedException)
            {
                // do nothing
            }
            catch(Exception)
            {
                // do nothing
            }
            finally
            {
                subscriptionProxy = null;
            }
        }

		#region [IDisposable]

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public void Dispose()
        {
            Dispose(true);
            // Remove from finalization queue
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">True, release all resources,
		///								False, release only unmanaged resources.</param>
		protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing. With disposing false, nothing is closed and the
            // object is still marked disposed.
            if(!mDisposed)
            {
                if(disposing)
                {
                    CloseConnections();
                }
                mDisposed = true;
            }
        }
        #endregion
    }
}
