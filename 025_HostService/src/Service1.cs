/*
 * Runs a Web API self-host inside a Windows service. OnStart reads the port from a text file under
 * the common application data folder and builds an HTTPS configuration for localhost on that port.
 * It then puts the HSTS handler into the message pipeline, maps two versioned routes and opens the
 * server. OnStop closes that same server through the shared field, so it relies on OnStart having
 * assigned it.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;
using System.ServiceProcess;
using System.Web.Http;
using System.Web.Http.SelfHost;
using System.Web.Http.SelfHost.Channels;
using System.ServiceModel.Channels;
using System.ComponentModel;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Security.Principal;



namespace HostService
{
    public class HstsHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            return base.SendAsync(request, cancellationToken).ContinueWith(
                (task) =>
                {
                    // Result is read inside the continuation, which runs even when the inner
                    // pipeline faulted, so such a fault is rethrown here as an AggregateException.
                    HttpResponseMessage response = task.Result;

                    // Only responses to requests that arrived over https get the header. Its
                    // max-age of 31536000 seconds is 365 days, during which browsers keep using
                    // HTTPS for this host and its subdomains.
                    if (response.RequestMessage.RequestUri.Scheme == Uri.UriSchemeHttps)
                    {
                        response.Headers.Add(
                            "Strict-Transport-Security", "max-age=31536000; includeSubDomains; preload");
                    }

                    return response;

                }, cancellationToken);

        }
    }

    public class Service1 : ServiceBase
    {
        private HttpSelfHostServer server;
        private System.ComponentModel.IContainer components = null;

        public Service1()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            string port = "";
            // The file's trimmed text goes into the URL. A missing file throws here, and the
            // service fails to start.
            port = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "GARDETEC SYSTEM RECOVERY", "port.txt")).Trim();

            var config = new MyHttpsSelfHostConfiguration("https://localhost:" + port + "/");
            config.MessageHandlers.Add(new HstsHandler());
            // The self-host keeps this many receives pending. Under Mono each pending receive
            // blocks a thread-pool thread, so the default (100 per processor) starves the pool and
            // every request waits seconds for a thread; keep it below the pool's minimum.
            config.MaxConcurrentRequests = Environment.ProcessorCount / 2 + 1;

            // Both routes have the same shape and differ only by prefix and the version default,
            // which controllers can read from route data. Because id is optional, a URL with just
            // controller and action after api/v1 still matches.
            config.Routes.MapHttpRoute(
                    name: "verison1",
                    routeTemplate: "api/v1/{controller}/{action}/{id}",
                    defaults: new { version = "Value1", id = RouteParameter.Optional }
                    );

            config.Routes.MapHttpRoute(
                   name: "version2",
                   routeTemplate: "api/v2/{controller}/{action}/{id}",
                   defaults: new { version = "Value2", id = RouteParameter.Optional }
                   );

            server = new HttpSelfHostServer(config);
            // Wait blocks OnStart until the listener is open, so a failure to open, such as the
            // port already being in use, makes the service start fail.
            server.OpenAsync().Wait();

           
        }

        protected override void OnStop()
        {
            // Blocks until the listener has closed, so the stop finishes only after the server has
            // shut down.
            server.CloseAsync().Wait();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This ServiceName matches the one the installer registers, which links the running
        /// instance to its installed entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Gardetec WebAPI Services";
        }
    }
}
