using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using dotNetBase;
using Monitor.Tests;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace MonitorApp.Tests
{
    public class RefreshEveryComputerTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture fixture;

        public RefreshEveryComputerTests(ServiceFixture fixture) { this.fixture = fixture; }

        /// <summary>The toolbar's Refresh twice, in a domain whose client endpoints point at the fixture's service; the Linux
        /// agent's last backup fails between the two.</summary>
        [Fact]
        public void SecondRefreshReadsTheLinuxAgentsChangedStatus()
        {
            string config = Path.Combine(fixture.Dir, "MonitorApp.Tests.dll.config");
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace(":8702/", ":" + fixture.SubscriptionPort + "/").Replace(":8703/", ":" + fixture.ComputerPort + "/"));
            // Not unloaded: that waits on the duplex channel to the fixture's service; the test host's exit ends it.
            AppDomain domain = AppDomain.CreateDomain("refresh-all", null, new AppDomainSetup { ApplicationBase = AppContext.BaseDirectory, ConfigurationFile = config });
            // Mono looks for the endpoints' contracts in the domain's assemblies in load order, and stops at the monitor's
            // (its WPF types cannot load): the contracts' assemblies go first.
            domain.Load("ProtectionServiceHelper");
            domain.Load("PublishSubscribeService");
            var refresh = (Refresh)domain.CreateInstanceAndUnwrap(typeof(Refresh).Assembly.FullName, typeof(Refresh).FullName);

            Assert.Equal("BackedUp NeedAttention", refresh.Run(fixture.Password, Path.Combine(fixture.Dir, "agent"), Path.Combine(fixture.Dir, "SSRMonitor.log")));
        }

        public class Refresh : MarshalByRefObject
        {
            public string Run(string password, string agent, string log)
            {
                TextLogger.InitInstance(new TraceSwitch("SSRMonitor", "SSR Monitor", "Info"), log, 5);
                var model = new MainWindowViewModel();
                var computer = new ComputerViewModel(new Computer("localhost", "agent", "", password, false, true));
                model.Computers.Add(computer);
                string statuses = "";
                foreach (string lastResult in new[] { "SUCCESS", "FAILED" })
                {
                    File.WriteAllText(Path.Combine(agent, "backupStatus.json"), "Status         : Active\nLast Result    : " + lastResult + "\n");
                    model.RefreshCommand.Execute(null);
                    for (int i = 0; i < 300 && computer.NeedRefresh; i++) Thread.Sleep(100);
                    statuses += computer.OverallComputerStatus + " ";
                }
                return statuses.Trim();
            }
        }
    }
}
