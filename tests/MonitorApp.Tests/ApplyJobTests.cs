using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using dotNetBase;
using Monitor.Tests;
using Security;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace MonitorApp.Tests
{
    /// <summary>Shares user.config's folder (XDG_DATA_HOME) with SettingsTests, so the two do not run at once.</summary>
    [Collection("user.config")]
    public class ApplyJobTests : IClassFixture<HostFixture>
    {
        readonly HostFixture host;

        public ApplyJobTests(HostFixture host) { this.host = host; }

        /// <summary>A job applied to the target's one computer, this one, reaches its host service, whose job list the view jobs
        /// window reads; the monitor's port setting points at the fixture's port.</summary>
        [Fact]
        public void AppliedJobIsAddedThroughTheHostService()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(host.Dir, "data"));
            // Not unloaded: Mono unloads one domain at a time, behind the refresh tests' domains; the test host's exit ends it.
            AppDomain domain = AppDomain.CreateDomain("apply", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var apply = (Apply)domain.CreateInstanceAndUnwrap(typeof(Apply).Assembly.FullName, typeof(Apply).FullName);
                Assert.Equal("localhost IRP", apply.Run(host.Port, host.Dir));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
            }
        }

        public class Apply : MarshalByRefObject
        {
            public string Run(int port, string destination)
            {
                TextLogger.InitInstance(new TraceSwitch("SSRMonitor", "SSR Monitor", "Info"), Path.Combine(destination, "SSRMonitor.log"), 5);
                TypeDescriptor.AddAttributes(typeof(Point), new TypeConverterAttribute(typeof(SettingsTests.PointText)));
                new AppSettings { PortNumberTextbox = port.ToString() }.Save();
                // The fixture's certificate is its own, made for this test.
                ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                var computer = new ComputerViewModel(new Computer("localhost", "admin", "", StringOperations.DpapiEncryptUsingCustomEncoding(StringOperations.ToSecureString("secret", true)), false, false));
                var job = new ImageJobViewModel(new ImageJob(destination, BackupJobType.IRP, "/", "", "", false, "", EncryptionType.std, false)) { AdvancedOptionsProperty = new AdvancedOptions() };
                // As the targets dialog leaves the choice, and the job options window sends it (keeping the jobs there).
                var choice = new ApplyJobViewModel { SelectedTarget = "All Computers", SelectedJob = job, SelectedTargetComputers = new ObservableCollection<ComputerViewModel> { computer } };

                new WebAPIHandler(choice.SelectedTarget, choice.SelectedJob, true).TargetComputersForApplyJob();

                return job.AssignedComputers + " " + string.Join(" ", new WebAPIHandler().GetJobs(computer).Select(listed => listed.JobType));
            }
        }
    }
}
