/*
 * Starts PublishSubscribeService.exe under Mono from a temporary folder, with its config rewritten
 * to free loopback ports and its environment pointed at that folder, after starting the Linux
 * agent on its own port and trusting the agent's certificate. The tests open WCF net.tcp channels
 * with no transport security: the Subscription endpoint takes a duplex callback, which the
 * Subscriber turns into a queue, and the Computer endpoint asks for a machine's protection status.
 * Agent credentials pass in encrypted form, so the service is given this user's DPAPI keys.
 * SetAgentPort rewrites the file from which the service reads the agent's port, so a test can
 * point it at a dead port and back.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using ProtectionServiceHelper;
using PublishSubscribeService;
using Security;
using Xunit;

namespace Monitor.Tests
{
    /// <summary>PublishSubscribeService.exe on free loopback ports, with the Linux agent stand-in it reaches over HTTPS.</summary>
    public sealed class ServiceFixture : IDisposable
    {
        /// <summary>
        /// Found once per test run by climbing from the test binaries to the folder holding
        /// bin/PublishSubscribeService.exe.
        /// </summary>
        public static readonly string Root = FindRoot();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "monitor-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each port is taken from the system when the fixture is built; the Subscription and
        /// Computer ports are written into the service's config below.
        /// </summary>
        public readonly int ComputerPort = FreePort(), SubscriptionPort = FreePort(), AgentPort = FreePort();
        public readonly LinuxAgent.Agent Agent;
        /// <summary>
        /// Encrypted with this user's DPAPI keys, which is why the keypairs folder is copied into
        /// the service's config folder.
        /// </summary>
        public readonly string Password = StringOperations.DpapiEncryptUsingCustomEncoding(StringOperations.ToSecureString("secret", true));
        readonly Process service;

        public ServiceFixture()
        {
            // Started first so its certificate, agent.pem, exists in the agent folder before it is
            // copied.
            Agent = new LinuxAgent.Agent(AgentPort, Path.Combine(Dir, "agent"), "agent", "secret");
            Agent.Start();
            // The service runs with its own config folder: the agent's certificate among the trusted roots, and this user's DPAPI keys.
            string mono = Path.Combine(Dir, "config", ".mono");
            Directory.CreateDirectory(Path.Combine(mono, "new-certs", "Trust"));
            // The copy is named after OpenSSL's subject hash with a .0 suffix, the
            // hashed-directory naming by which the trust store is searched.
            File.Copy(Path.Combine(Dir, "agent", "agent.pem"), Path.Combine(mono, "new-certs", "Trust", Run("openssl", "x509 -hash -noout -in " + Path.Combine(Dir, "agent", "agent.pem")).Trim() + ".0"));
            string keys = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ".mono", "keypairs");
            Directory.CreateDirectory(Path.Combine(mono, "keypairs"));
            // The service runs with a different XDG_CONFIG_HOME, so this user's keypairs are
            // copied there for it to decrypt Password.
            foreach (string key in Directory.GetFiles(keys)) File.Copy(key, Path.Combine(mono, "keypairs", Path.GetFileName(key)));
            SetAgentPort(AgentPort);
            File.Copy(Path.Combine(Root, "bin", "PublishSubscribeService.exe"), Path.Combine(Dir, "PublishSubscribeService.exe"));
            // Ports 8701, 8702 and 8703 in the shipped config become a fresh free port,
            // SubscriptionPort and ComputerPort respectively.
            File.WriteAllText(Path.Combine(Dir, "PublishSubscribeService.exe.config"), File.ReadAllText(Path.Combine(Root, "bin", "PublishSubscribeService.exe.config"))
                .Replace(":8701/", ":" + FreePort() + "/").Replace(":8702/", ":" + SubscriptionPort + "/").Replace(":8703/", ":" + ComputerPort + "/"));
            var start = new ProcessStartInfo("mono", Path.Combine(Dir, "PublishSubscribeService.exe")) { UseShellExecute = false, WorkingDirectory = Dir };
            // MONO_PATH lets the copied executable load its libraries from the original bin
            // folder.
            start.EnvironmentVariables["MONO_PATH"] = Path.Combine(Root, "bin");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Dir, "config");
            start.EnvironmentVariables["USERPROFILE"] = Dir;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["PROGRAMDATA"] = Dir;
            service = Process.Start(start);
            // Waits up to 200 × 100 ms, about 20 s, for the Computer endpoint to accept
            // connections; if it never does, the tests fail at their first call instead.
            for (int i = 0; i < 200 && !Listening(ComputerPort); i++) Thread.Sleep(100);
        }

        /// <summary>Where 033 finds the agent's port: the monitor's user.config under %USERPROFILE% (read with MONO_IOMAP=all).</summary>
        public void SetAgentPort(int port)
        {
            // Placed under Dir, which the service sees as USERPROFILE.
            string path = Path.Combine(Dir, "AppData/Local/Gardetec_Technologies_LLC/SSRMonitor.exe_Url_3koqx45kp5gynx4nl423x2ttaiey4wpy/1.0.0.0/user.config");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The whole file is rewritten on every call with only the port setting in it.
            File.WriteAllText(path, "<configuration><userSettings><ZalviVio.Client.ClassLibrary.AppSettings><setting name=\"PortNumberTextbox\"><value>" + port + "</value></setting></ZalviVio.Client.ClassLibrary.AppSettings></userSettings></configuration>");
        }

        public T Open<T>(int port, string path, object callback = null)
        {
            var binding = new NetTcpBinding(SecurityMode.None);
            var address = new EndpointAddress("net.tcp://127.0.0.1:" + port + "/" + path);
            // A duplex factory is used when a callback object is given, so the service can call
            // back on the same channel.
            return callback == null ? new ChannelFactory<T>(binding, address).CreateChannel() : new DuplexChannelFactory<T>(callback, binding, address).CreateChannel();
        }

        /// <summary>
        /// Uses the "agent" user and the encrypted "secret" that the agent was started with, so
        /// only the computer name and platform vary between calls.
        /// </summary>
        public ComputerData Computer(string name, bool linux) { return new ComputerData(name, "agent", "", Password, false, linux); }

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "bin", "PublishSubscribeService.exe"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        public static int FreePort()
        {
            // Port 0 asks the system for any free port; the listener is stopped at once so the
            // number can be handed out.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Listening(int port)
        {
            // A connection that succeeds means something is listening; a SocketException means
            // not.
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }

        static string Run(string file, string arguments)
        {
            // Returns the program's whole standard output, here the certificate hash followed by a
            // newline that the caller trims.
            using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
                return p.StandardOutput.ReadToEnd();
        }

        public void Dispose()
        {
            // The service is killed rather than asked to stop, and only if it is still running.
            if (!service.HasExited) service.Kill();
            Agent.Stop();
            // A file still held open must not fail the test run, so an IOException on removal is
            // ignored.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Callbacks run on WCF's own threads with no synchronisation context, so they reach the queue
    /// even while the test thread blocks in TryTake.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class Subscriber : IConnectionEventsPublishService
    {
        /// <summary>
        /// The test takes from this queue with a timeout, so every status update the service pushes
        /// is kept until read.
        /// </summary>
        public readonly BlockingCollection<ProtectionInfo> Received = new BlockingCollection<ProtectionInfo>();

        public void OnClientInfoAvailable(ProtectionInfo protectionInfo) { Received.Add(protectionInfo); }
    }

    public class PublishSubscribeTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture fixture;

        public PublishSubscribeTests(ServiceFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void SubscriberReceivesStatusOfWindowsAndLinuxComputers()
        {
            var subscriber = new Subscriber();
            var subscription = fixture.Open<IConnectionSubscriptionService>(fixture.SubscriptionPort, "Subscription", subscriber);
            // The callback is registered by operation name; it is unregistered at the end of the
            // test.
            subscription.Subscribe("OnClientInfoAvailable");
            var computers = fixture.Open<IComputerProtectionService>(fixture.ComputerPort, "Computer");
            // The asynchronous calls return at once, so both requests run together and their
            // results come back only through the subscription.
            computers.GetBackupProtectionStatusDetailsAsync(fixture.Computer(Environment.MachineName, false));
            computers.GetBackupProtectionStatusDetailsAsync(fixture.Computer("localhost", true));

            ProtectionInfo first, second;
            Assert.True(subscriber.Received.TryTake(out first, 30000));
            Assert.True(subscriber.Received.TryTake(out second, 30000));
            // The two results may arrive in either order, so they are told apart by platform.
            ProtectionInfo windows = first.PlatformInfo == OsPlatform.Windows ? first : second, linux = first == windows ? second : first;

            // ErrorInfo becomes the failure message when the connection did not succeed.
            Assert.True(windows.Connection.Status == ConnectionStatus.Connected, windows.Connection.ErrorInfo);
            Assert.Equal(BackupProtectionStatus.AtRisk, windows.Status);
            Assert.Equal(LicenseStatus.Expired, windows.LicenseInfo);
            Assert.EndsWith(": 22.0.0.0", windows.AgentVersion);
            Assert.Equal("Windows Desktop", windows.OSVersion);
            Assert.Equal(OsPlatform.Linux, linux.PlatformInfo);
            Assert.True(linux.Connection.Status == ConnectionStatus.Connected, linux.Connection.ErrorInfo);
            Assert.Equal(BackupProtectionStatus.BackedUp, linux.Status);
            Assert.Equal(LicenseStatus.Expired, linux.LicenseInfo);
            Assert.StartsWith("Gardetec System Recovery Linux Agent", linux.AgentName);
            subscription.Unsubscribe("OnClientInfoAvailable");
        }

        [Fact]
        public void UnknownComputerAndStoppedAgentReportNotConnected()
        {
            var computers = fixture.Open<IComputerProtectionService>(fixture.ComputerPort, "Computer");
            // The synchronous call returns its result directly rather than through a subscription.
            ProtectionInfo unknown = computers.GetBackupProtectionStatusDetails(fixture.Computer("no-such-computer", false));
            Assert.Equal(ConnectionStatus.NotConnected, unknown.Connection.Status);
            Assert.Equal(BackupProtectionStatus.Unknown, unknown.Status);
            Assert.Contains("RPC server is unavailable", unknown.Connection.ErrorInfo);

            // A freshly released port has no listener, so the service can no longer reach the
            // agent.
            fixture.SetAgentPort(ServiceFixture.FreePort());
            try
            {
                ProtectionInfo down = computers.GetBackupProtectionStatusDetails(fixture.Computer("localhost", true));
                Assert.Equal(ConnectionStatus.NotConnected, down.Connection.Status);
                Assert.Equal(BackupProtectionStatus.Unknown, down.Status);
            }
            finally
            {
                // Restored in finally so the other tests in the class still reach the agent.
                fixture.SetAgentPort(fixture.AgentPort);
            }
        }

        [Fact]
        public void FailedReconnectReportsNotConnected()
        {
            // The logger is set up in this test process because ComputerProtectionService is used
            // here directly rather than through the service executable.
            dotNetBase.TextLogger.InitInstance(new TraceSwitch("helper", "", "Info"), Path.Combine(fixture.Dir, "helper.log"), 1);
            var service = new ComputerProtectionService();
            Assert.Equal(ConnectionStatus.Connected, service.ConnectToComputer(fixture.Computer(Environment.MachineName, false)).Status);
            // The same service object that just connected to this machine must report NotConnected
            // for an unknown one rather than keep the earlier Connected status.
            Assert.Equal(ConnectionStatus.NotConnected, service.ConnectToComputer(fixture.Computer("no-such-computer", false)).Status);
        }
    }
}
