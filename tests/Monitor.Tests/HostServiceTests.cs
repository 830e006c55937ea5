using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>HostService.exe under mono-service, on a free port written to its port.txt, with a certificate for that port.</summary>
    public sealed class HostFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "hostservice-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = ServiceFixture.FreePort();
        public readonly HttpClient Client;
        readonly Process service;

        public HostFixture()
        {
            // The certificate that 027 binds to the port on Windows: Mono's HttpListener reads it from <config>/.mono/httplistener.
            string certs = Path.Combine(Dir, "config", ".mono", "httplistener");
            Directory.CreateDirectory(certs);
            string pem = Path.Combine(Dir, "host.pem"), key = Path.Combine(Dir, "host.key");
            Run("req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=localhost -keyout " + key + " -out " + pem);
            Run("x509 -in " + pem + " -outform der -out " + Path.Combine(certs, Port + ".cer"));
            Run("rsa -in " + key + " -outform PVK -pvk-none -out " + Path.Combine(certs, Port + ".pvk"));
            string portFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "GARDETEC SYSTEM RECOVERY", "port.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(portFile));
            File.WriteAllText(portFile, Port + "\n");
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(Dir, "lock") + " -d:" + Dir + " " + Path.Combine(ServiceFixture.Root, "bin", "HostService.exe")) { UseShellExecute = false };
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Dir, "config");
            service = Process.Start(start);
            var thumbprint = new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(certs, Port + ".cer")).Thumbprint;
            Client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => c.Thumbprint == thumbprint });
            Client.Timeout = TimeSpan.FromSeconds(20);
            // Mono's HttpListener stalls on a kept-alive TLS connection.
            Client.DefaultRequestHeaders.ConnectionClose = true;
            for (int i = 0; i < 200 && !ServiceFixture.Listening(Port); i++) Thread.Sleep(100);
        }

        public string Url(string action) { return "https://localhost:" + Port + "/api/v1/Jobs/" + action; }

        static void Run(string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            if (!service.HasExited) service.Kill();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class HostServiceTests : IClassFixture<HostFixture>
    {
        readonly HostFixture host;

        public HostServiceTests(HostFixture host) { this.host = host; }

        [Fact]
        public void JobsRouteListsTheEngineJobs()
        {
            HttpResponseMessage response = host.Client.GetAsync(host.Url("GetJobs")).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("{\"Message\":\"No backup jobs found or defined\",\"Jobs\":[]}", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void RunJobRefusesBadIdAndUnlicensedEngine()
        {
            HttpResponseMessage badId = host.Client.PostAsync(host.Url("RunJob/42"), new StringContent("")).Result;
            Assert.Equal(HttpStatusCode.BadRequest, badId.StatusCode);
            HttpResponseMessage unlicensed = host.Client.PostAsync(host.Url("RunJob/" + Guid.NewGuid()), new StringContent("")).Result;
            Assert.Equal(HttpStatusCode.Forbidden, unlicensed.StatusCode);
        }
    }
}
