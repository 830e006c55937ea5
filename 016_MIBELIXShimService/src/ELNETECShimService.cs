/*
 * Hosts a .NET Remoting server on a local IPC channel with port name "ExchangeRetrieve" and
 * publishes Remote_EdbEngine as a client-activated type under the application name "ShimServer".
 * RunAsExe drives startup when the program runs as a plain process: it calls OnStart to register
 * the channel and type, then tells the launcher it is ready. On Mono it signals by writing a line
 * to standard output; elsewhere it releases a global named semaphore. OnStop unregisters the
 * channel that OnStart stored in the shared field, so it depends on OnStart having run first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.ServiceProcess;
using System.Threading;
using ShimLibrary;

namespace MIBELIX.ShimService
{
    public class ELNETECShimService : ServiceBase
    {
        private IpcServerChannel channel;

        private System.ComponentModel.IContainer components;

        internal ELNETECShimService()
        {
            InitializeComponent();
        }

        internal void RunAsExe(string[] args)
        {
            try
            {
                // Mono's named semaphores do not reach across processes, so there the service tells
                // the starter it is ready on its standard output (030 RemoteConnector reads it).
                if (Type.GetType("Mono.Runtime") != null)
                {
                    this.OnStart(args);
                    Console.WriteLine("ShimServer ready");
                    return;
                }
                // OpenExisting throws when no semaphore with this name exists. That exception is
                // logged by the catch below, and no readiness signal is sent, so the launcher must
                // create the semaphore before it starts this process.
                Semaphore sema = Semaphore.OpenExisting("Global\\ShimServer");
                if (sema != null)
                {
                    Trace.WriteLine("Open global semaphore successfully - performing startup");

                    this.OnStart(args);
                    // The release happens only after OnStart returns, so the launcher moves on
                    // once registration has been attempted. OnStart catches its own exceptions, so
                    // the semaphore is released even if registration failed.
                    sema.Release();
                    Trace.WriteLine("Signal global semaphore ...");
                }
                else
                {
                    Trace.WriteLine("Failed to open global semaphore.");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
        protected override void OnStart(string[] args)
        {
            try
            {
                Hashtable props = new Hashtable();
                props["portName"] = "ExchangeRetrieve";
                props["exclusiveAddressUse"] = false;

                // Mono's IPC channel (a Unix socket) cannot be secured, and Mono has no constructor
                // that takes a security descriptor: the one without it passes none, as null did.
                this.channel = new IpcServerChannel(props, null);
                // The second argument turns on channel security on every runtime except Mono.
                ChannelServices.RegisterChannel(this.channel, Type.GetType("Mono.Runtime") == null);
                Trace.WriteLine("Register ExchangeRetrieve Channel ...");

                ConfigureConnection();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void ConfigureConnection()
        {
            RemotingConfiguration.ApplicationName = "ShimServer";
            // As a client-activated type, each client activation creates its own Remote_EdbEngine
            // instance in this process.
            RemotingConfiguration.RegisterActivatedServiceType(typeof(Remote_EdbEngine));
            Trace.WriteLine("Register Activated ServiceType ... ");
        }

        protected override void OnStop()
        {
            try
            {
                ChannelServices.UnregisterChannel(this.channel);

                // Unloads the application domain the current thread runs in, after the channel has
                // been unregistered.
                AppDomain.Unload(Thread.GetDomain());

                Trace.WriteLine("UnRegister the channel and stopped the Windows service");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
    }
}
