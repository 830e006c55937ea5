using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using Xunit;

// The host service and the publish service fixtures each take free ports: one after the other, so that no port is taken twice.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Monitor.Tests
{
    /// <summary>HostService.exe under mono-service, on a free port written to its port.txt, with a certificate for that port.</summary>
    public sealed class HostFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "hostservice-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Chosen in the field initializer, before the constructor body, so the certificate files
        /// and port.txt all use this port.
        /// </summary>
        public readonly int Port = ServiceFixture.FreePort();
        public readonly HttpClient Client;
        readonly Process service;

        public HostFixture()
        {
            // The certificate that 027 binds to the port on Windows: Mono's HttpListener reads it from <config>/.mono/httplistener.
            string certs = Path.Combine(Dir, "config", ".mono", "httplistener");
            Directory.CreateDirectory(certs);
            string pem = Path.Combine(Dir, "host.pem"), key = Path.Combine(Dir, "host.key");
            // Self-signed for localhost, valid one day, with no passphrase on the key.
            Run("req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=localhost -keyout " + key + " -out " + pem);
            // DER certificate and unencrypted PVK key, both named after the port, in the folder
            // given above.
            Run("x509 -in " + pem + " -outform der -out " + Path.Combine(certs, Port + ".cer"));
            Run("rsa -in " + key + " -outform PVK -pvk-none -out " + Path.Combine(certs, Port + ".pvk"));
            string portFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "GARDETEC SYSTEM RECOVERY", "port.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(portFile));
            // Written before the service starts, which reads its port from this file.
            File.WriteAllText(portFile, Port + "\n");
            // --no-daemon keeps the service in this process, so Dispose can kill it. The lock and
            // working folders stay inside Dir.
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(Dir, "lock") + " -d:" + Dir + " " + Path.Combine(ServiceFixture.Root, "bin", "HostService.exe")) { UseShellExecute = false };
            // Points the service's .mono folder at Dir/config, where the certificate was placed.
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Dir, "config");
            service = Process.Start(start);
            var thumbprint = new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(certs, Port + ".cer")).Thumbprint;
            // Only the certificate made here is accepted, matched by thumbprint. All other
            // validation errors are ignored for it.
            Client = new HttpClient(new HttpClientHandler { ServerCertificateCustomValidationCallback = (m, c, ch, e) => c.Thumbprint == thumbprint });
            Client.Timeout = TimeSpan.FromSeconds(10);
            // Waits at most 200 × 100 ms = 20 s. If the port never opens, the requests fail
            // instead.
            for (int i = 0; i < 200 && !ServiceFixture.Listening(Port); i++) Thread.Sleep(100);
        }

        public string Url(string action, string controller = "Jobs") { return "https://localhost:" + Port + "/api/v1/" + controller + "/" + action; }

        static void Run(string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo("openssl", arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                // Stderr is drained before WaitForExit, so a full pipe cannot block openssl.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        public void Dispose()
        {
            if (!service.HasExited) service.Kill();
            // A folder that cannot be deleted is left behind rather than failing the run.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    public class HostServiceTests : IClassFixture<HostFixture>
    {
        readonly HostFixture host;

        public HostServiceTests(HostFixture host) { this.host = host; }

        [Fact]
        public void AddIRPJobAddsAJobTheEngineLists()
        {
            // The job data 055's WebAPIHandler posts.
            string job = "{\"drives\":\"/\",\"destpath\":\"" + host.Dir + "\",\"imgPassword\":\"\",\"Scheduling\":\"false\",\"Compression\":\"Standard\",\"RetentionLimit\":3,\"spansizeinMB\":0}";
            HttpResponseMessage added = host.Client.PostAsync(host.Url("AddIRPJob?keepExisting=false"), new StringContent(job, System.Text.Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.OK, added.StatusCode);
            // The job from the first post exists, so keepExisting=true is refused with Conflict.
            HttpResponseMessage again = host.Client.PostAsync(host.Url("AddIRPJob?keepExisting=true"), new StringContent(job, System.Text.Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.Conflict, again.StatusCode);
            string jobs = host.Client.GetAsync(host.Url("GetJobs")).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"JobType\":\"IRP\"", jobs);
            Assert.Contains("These are the backup jobs defined", jobs);
        }

        [Fact]
        public void OverallStatusIsAtRiskWhileTheJobsDrivesHaveNoRecoveryPoint()
        {
            string job = "{\"drives\":\"All\",\"destpath\":\"" + host.Dir + "\"}";
            Assert.Equal(HttpStatusCode.OK, host.Client.PostAsync(host.Url("AddRPSJob?keepExisting=false"), new StringContent(job, System.Text.Encoding.UTF8, "application/json")).Result.StatusCode);
            // No recovery point has been made for the job's drives, hence At Risk.
            Assert.Equal("{\"Overall Status\":\"At Risk\"}", host.Client.GetStringAsync(host.Url("GetOverallStatus", "Status")).Result);
        }

        [Fact]
        public void DrivesListsTheRootVolume()
        {
            Assert.Contains("\"Volumes\":[{\"ID\":\"/\"", host.Client.GetStringAsync(host.Url("GetDrives", "Drives")).Result);
        }

        [Fact]
        public void RunJobRefusesBadIdAndUnlicensedEngine()
        {
            // "42" is not a GUID and is refused as a bad request. A well-formed GUID reaches the
            // engine, which is unlicensed.
            HttpResponseMessage badId = host.Client.PostAsync(host.Url("RunJob/42"), new StringContent("")).Result;
            Assert.Equal(HttpStatusCode.BadRequest, badId.StatusCode);
            HttpResponseMessage unlicensed = host.Client.PostAsync(host.Url("RunJob/" + Guid.NewGuid()), new StringContent("")).Result;
            Assert.Equal(HttpStatusCode.Forbidden, unlicensed.StatusCode);
        }
    }
}
