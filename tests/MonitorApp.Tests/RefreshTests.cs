using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using dotNetBase;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace System.Runtime.CompilerServices
{
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace MonitorApp.Tests
{
    public class RefreshTests
    {
        /// <summary>Mono finds an endpoint's contract by scanning the loaded assemblies in load order, and its scan of
        /// Widget.ClassLibrary fails without WPF: the contracts' own assemblies are loaded first.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void LoadContractsFirst()
        {
            GC.KeepAlive(typeof(ProtectionServiceHelper.IComputerProtectionService));
            GC.KeepAlive(typeof(PublishSubscribeService.IConnectionSubscriptionService));
        }

        /// <summary>PublishSubscribeService.exe from bin/ on free loopback ports, the monitor's model in a domain whose config points
        /// there (Mono reads a config file once); a computer of this machine answers through the engine stand-in.</summary>
        [Fact]
        public void RefreshGetsTheStatusThroughThePublishSubscribeService()
        {
            string root = AppContext.BaseDirectory, dir = Path.Combine(Path.GetTempPath(), "monitorapp-" + Guid.NewGuid().ToString("N"));
            while (!File.Exists(Path.Combine(root, "bin", "PublishSubscribeService.exe"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            int subscriptionPort = FreePort(), computerPort = FreePort();
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(root, "bin", "PublishSubscribeService.exe"), Path.Combine(dir, "PublishSubscribeService.exe"));
            foreach (string config in new[] { Path.Combine(root, "bin", "PublishSubscribeService.exe.config"), AppDomain.CurrentDomain.SetupInformation.ConfigurationFile })
                File.WriteAllText(Path.Combine(dir, Path.GetFileName(config)), Regex.Replace(File.ReadAllText(config), @":\d+/(\w+)", m => ":" + (m.Groups[1].Value == "Computer" ? computerPort : m.Groups[1].Value == "Subscription" ? subscriptionPort : FreePort()) + "/" + m.Groups[1].Value));
            var start = new ProcessStartInfo("mono", Path.Combine(dir, "PublishSubscribeService.exe")) { UseShellExecute = false, WorkingDirectory = dir };
            start.EnvironmentVariables["MONO_PATH"] = Path.Combine(root, "bin");
            start.EnvironmentVariables["PROGRAMDATA"] = dir;
            Process service = Process.Start(start);
            AppDomain domain = AppDomain.CreateDomain("refresh", null, new AppDomainSetup { ApplicationBase = AppContext.BaseDirectory, ConfigurationFile = Path.Combine(dir, "MonitorApp.Tests.dll.config") });
            try
            {
                for (int i = 0; i < 200 && !Listening(computerPort); i++) Thread.Sleep(100);

                var refresh = (Refresh)domain.CreateInstanceAndUnwrap(typeof(Refresh).Assembly.FullName, typeof(Refresh).FullName);

                Assert.Equal("Updated AtRisk Windows", refresh.Run(Environment.MachineName, Path.Combine(dir, "SSRMonitor.log")));
            }
            finally
            {
                // The service goes first, so the domain's duplex channel stops waiting on it; an unload that
                // still hangs on Mono is left to the test host's exit.
                if (!service.HasExited) service.Kill();
                var unload = new Thread(() => AppDomain.Unload(domain)) { IsBackground = true };
                unload.Start();
                unload.Join(15000);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        public class Refresh : MarshalByRefObject
        {
            public string Run(string host, string log)
            {
                TextLogger.InitInstance(new TraceSwitch("SSRMonitor", "SSR Monitor", "Info"), log, 5);
                // Not disposed: the domain's unload ends it, where closing the channels would wait on the store's SQL Server.
                var model = new MainWindowViewModel();
                var computer = new ComputerViewModel(new Computer(host));
                model.Computers.Add(computer);
                model.Refresh();
                for (int i = 0; i < 300 && computer.NeedRefresh; i++) Thread.Sleep(100);
                return computer.ComputerRefreshProgress + " " + computer.ProtectionData.Status + " " + computer.ProtectionData.PlatformInfo;
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static bool Listening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
        }
    }
}
