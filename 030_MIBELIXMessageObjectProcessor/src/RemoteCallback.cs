namespace MIBELIX.MessageObjectProcessor
{
    using RestoreEventsLibrary;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    public sealed class RemoteCallback 
    {
        /// <summary>
        /// Private constructor made to mark class as Static
        /// </summary>
        private RemoteCallback()
        { 
        }

        /// <summary>
        /// This method setsup interprocess communication for remote eventing
        /// </summary>
        public static void CreateRemoteConfiguration()
        {
            // Create a new IPC server channel. Mono's IPC channel (a Unix socket) cannot be
            // secured, so security is asked for everywhere else.
            ChannelServices.RegisterChannel(new IpcServerChannel("ExchangeRetrieveUI"), !RemoteConnector.OnMono);
            // The name becomes part of the IPC URI under which the helper process reaches the
            // activated event handler.
            RemotingConfiguration.ApplicationName = "EdbRestore";
            RemotingConfiguration.RegisterActivatedServiceType(typeof(RestoreEventHandler));
        }    
    }
}
