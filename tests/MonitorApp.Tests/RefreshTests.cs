using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Configuration;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace System.Runtime.CompilerServices
{
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace MonitorApp.Tests
{
    internal static class ContractAssemblies
    {
        /// <summary>Mono finds a client endpoint's contract by scanning the loaded assemblies in load order, and the scan of
        /// Widget.ClassLibrary fails without WPF: the contracts' own assemblies are loaded first.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Load()
        {
            GC.KeepAlive(typeof(ProtectionServiceHelper.IComputerProtectionService));
            GC.KeepAlive(typeof(PublishSubscribeService.IConnectionSubscriptionService));
        }
    }

    public class RefreshTests
    {
        /// <summary>PublishSubscribeService.exe from bin/ on free loopback ports; this test's client endpoints pointed at them.</summary>
        [Fact]
        public void RefreshGetsTheStatusThroughThePublishSubscribeService()
        {
            string root = AppContext.BaseDirectory, dir = Path.Combine(Path.GetTempPath(), "monitorapp-" + Guid.NewGuid().ToString("N"));
            while (!File.Exists(Path.Combine(root, "bin", "PublishSubscribeService.exe"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            int subscriptionPort = FreePort(), computerPort = FreePort();
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(root, "bin", "PublishSubscribeService.exe"), Path.Combine(dir, "PublishSubscribeService.exe"));
            File.WriteAllText(Path.Combine(dir, "PublishSubscribeService.exe.config"), File.ReadAllText(Path.Combine(root, "bin", "PublishSubscribeService.exe.config"))
                .Replace(":8701/", ":" + FreePort() + "/").Replace(":8702/", ":" + subscriptionPort + "/").Replace(":8703/", ":" + computerPort + "/"));
            string clientConfig = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            File.WriteAllText(clientConfig, Regex.Replace(Regex.Replace(File.ReadAllText(clientConfig), @":\d+/Subscription", ":" + subscriptionPort + "/Subscription"), @":\d+/Computer", ":" + computerPort + "/Computer"));
            ConfigurationManager.RefreshSection("system.serviceModel/client");
            var start = new ProcessStartInfo("mono", Path.Combine(dir, "PublishSubscribeService.exe")) { UseShellExecute = false, WorkingDirectory = dir };
            start.EnvironmentVariables["MONO_PATH"] = Path.Combine(root, "bin");
            start.EnvironmentVariables["PROGRAMDATA"] = dir;
            start.EnvironmentVariables["USERPROFILE"] = dir;
            Process service = Process.Start(start);
            try
            {
                for (int i = 0; i < 200 && !Listening(computerPort); i++) Thread.Sleep(100);
                using (var model = new MainWindowViewModel())
                {
                    var computer = new ComputerViewModel(new Computer(Environment.MachineName));
                    model.Computers.Add(computer);
                    model.Refresh();
                    for (int i = 0; i < 300 && computer.NeedRefresh; i++) Thread.Sleep(100);

                    Assert.Equal(ComputerStatusRefreshProgress.Updated, computer.ComputerRefreshProgress);
                    Assert.Equal(BackupProtectionStatus.BackedUp, computer.ProtectionData.Status);
                    Assert.Equal(OsPlatform.Windows, computer.ProtectionData.PlatformInfo);
                }
            }
            finally
            {
                if (!service.HasExited) service.Kill();
                try { Directory.Delete(dir, true); } catch (IOException) { }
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
