using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Framework.Types;
using SreAPI.Helper;
using UI.Common;
using Xunit;

namespace Srd.Tests
{
    /// <summary>041 driving the SRE engine stand-in, as the wizard's progress page does.</summary>
    public partial class RecoveryDiskTests
    {
        /// <summary>
        /// Static, so one folder serves the whole class, including the partial part in the other
        /// file.
        /// </summary>
        private static readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "srd-tests-" + Guid.NewGuid().ToString("N"));
        private static readonly string Inf = System.IO.Path.Combine(Folder, "netdrv.inf");

        static RecoveryDiskTests()
        {
            System.IO.Directory.CreateDirectory(Folder);
            System.IO.File.WriteAllText(Inf, "[Version]\nClass=Net\nClassGuid={4d36e972-e325-11ce-bfc1-08002be10318}\nProvider=%Mfg%\nDriverVer=01/02/2020,1.2.3.4\n"
                + "[Manufacturer]\n%Mfg%=Models,NTx86,NTamd64\n[SourceDisksFiles]\nnetdrv.sys=1\n[Strings]\nMfg=\"Acme\"\nDiskName=\"Acme Net Adapter\"\n");
            // The variable points at one file for the class's lifetime. Tests change failure and
            // delay by rewriting that same file.
            Environment.SetEnvironmentVariable("SREAPICOMEX_CONFIG", WriteConfig(0, 5));
            dotNetBase.TextLogger.InitInstance(new TraceSwitch("srd", "srd") { Level = TraceLevel.Verbose }, System.IO.Path.Combine(Folder, "SRDCreatorUI.log"), 2);
            ServiceContainer.Instance.AddService<ILogger>(new TextLogHandler(TraceLevel.Verbose));
            RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.Default);
            RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Initialize();
        }

        /// <summary>
        /// failure 0 means creation succeeds. delay is the time per step in milliseconds.
        /// </summary>
        private static string WriteConfig(uint failure, int delay)
        {
            string file = System.IO.Path.Combine(Folder, "SreAPIComEx.xml");
            new XElement("SreEngine", new XAttribute("WinReSupported", "true"), new XAttribute("WinReAvailable", "true"), new XAttribute("LorSupported", "true"), new XAttribute("AdkInstalled", "true"),
                new XAttribute("FailCreation", failure), new XAttribute("StepDelayMs", delay),
                new XElement("Language", new XAttribute("SymID", "en"), new XAttribute("DisplayName", "English")),
                new XElement("Language", new XAttribute("SymID", "fr"), new XAttribute("DisplayName", "Français")),
                new XElement("Driver", new XAttribute("Inf", "netdrv.inf"))).Save(file);
            return file;
        }

        private static RecoveryEnvironmentSettings IsoTo(string iso)
        {
            RecoveryEnvironmentSettings environment = RecoveryEnvironmentSettings.CurrentRecoveryEnvironment;
            environment.Platform = Platform.x64;
            environment.IsCreateISO = true;
            environment.X64ISOFilePath = iso;
            return environment;
        }

        private static SRDCreationStatusArgs WaitForEnd(ISreOperation operation, Action onFirstTask = null, List<SreTaskStateChangedEventArgs> tasks = null)
        {
            var ended = new ManualResetEvent(false);
            SRDCreationStatusArgs last = null;
            // The progress page lists the tasks before it follows them.
            Assert.NotEmpty(RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IQuerySreTasksProvider.Tasks);
            RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IQuerySreTasksProvider.StateChanged += (s, e) =>
            {
                // The lock is needed because state events may arrive on other threads.
                if (tasks != null) lock (tasks) tasks.Add(e);
                // The callback is cleared before it is called, so it runs only once even if more
                // events arrive.
                if (onFirstTask != null) { Action first = onFirstTask; onFirstTask = null; first(); }
            };
            operation.SRDCreationStatusChanged += (s, e) =>
            {
                // Started and CancellationStarted are intermediate states, and any other status
                // ends the wait.
                if (e.SRDCreation != SRDCreation.Started && e.SRDCreation != SRDCreation.CancellationStarted) { last = e; ended.Set(); }
            };
            Assert.True(ended.WaitOne(20000));
            return last;
        }

        [Fact]
        public void CreatesRecoveryDiskImageWithTasksReportedInOrder()
        {
            // Steps long enough for the progress page to follow the tasks, which it can do only
            // once the creation has started.
            WriteConfig(0, 50);
            string iso = System.IO.Path.Combine(Folder, "out", "srd64.iso");
            var tasks = new List<SreTaskStateChangedEventArgs>();

            SRDCreationStatusArgs end = WaitForEnd(IsoTo(iso).Create(), null, tasks);

            Assert.Equal(SRDCreation.Successful, end.SRDCreation);
            XElement image = XElement.Load(iso);
            Assert.Equal("en", (string)image.Attribute("Languages"));
            Assert.Equal(2, (int)image.Attribute("Architecture"));
            List<SRETaskType> started = tasks.Where(t => t.TaskState == SreTaskState.TASK_PROCESSING).Select(t => t.TaskType).Distinct().ToList();
            // Tasks must start in the order of their enum values.
            Assert.Equal(started.OrderBy(t => t), started);
            Assert.Contains(SRETaskType.MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION, started);
            Assert.DoesNotContain(SRETaskType.MODIFYSRDAPIUTIL_INSTALL_LANG_PACK, started);
            // Every task that started must end in the completed state.
            Assert.All(started, type => Assert.Equal(SreTaskState.TASK_COMPLETED, tasks.Last(t => t.TaskType == type).TaskState));
        }

        [Fact]
        public void CancelStopsCreationAndCancelsRunningTasks()
        {
            // 300 ms steps leave time to cancel while the first task is still running.
            WriteConfig(0, 300);
            string iso = System.IO.Path.Combine(Folder, "cancelled.iso");
            var tasks = new List<SreTaskStateChangedEventArgs>();
            RecoveryEnvironmentSettings environment = IsoTo(iso);

            SRDCreationStatusArgs end = WaitForEnd(environment.Create(), () => environment.CancelCreate(), tasks);

            Assert.Equal(SRDCreation.CancellationCompleted, end.SRDCreation);
            Assert.False(environment.CanCancelCreate());
            Assert.Equal(SreTaskState.TASK_CANCELLED, tasks.Last().TaskState);
            Assert.False(System.IO.File.Exists(iso));
        }

        [Fact]
        public void EngineFailureIsReportedWithItsErrorCode()
        {
            WriteConfig(0x80070005, 1);

            SRDCreationStatusArgs end = WaitForEnd(IsoTo(System.IO.Path.Combine(Folder, "failed.iso")).Create());

            Assert.Equal(SRDCreation.Failed, end.SRDCreation);
            // ErrorCode is an int, so the unchecked cast is needed: 0x80070005 becomes
            // -2147024891.
            Assert.Equal(unchecked((int)0x80070005), ((COMException)end.Error).ErrorCode);
        }

        [Fact]
        public void LightsOutSetupIsRefusedWhileUnlicensed()
        {
            Assert.True(RecoveryEnvironment.IsLorSupported);
            Assert.False(RecoveryEnvironment.IsLorAllowed);
        }

        [Fact]
        public void ListsDriversAndLanguages()
        {
            // Only the driver for the current platform is counted.
            SreAPI.Helper.DriverInfo local = Assert.Single(RecoveryEnvironment.LocalStorageAndNetworkDrivers.Where(d => d.Platform == RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform));
            Assert.Equal("Acme", local.Provider);
            Assert.Equal(new Version(1, 2, 3, 4), local.Version);
            Assert.Equal(new[] { "netdrv.sys" }, local.DriverSysFiles);
            Assert.Equal(DriverStorageTarget.WIM_AND_DDB, local.StorageTarget);

            List<SreAPI.Helper.DriverInfo> added = RecoveryEnvironment.GetDriverInfo(Inf);
            Assert.Equal(new[] { Platform.x86, Platform.x64 }, added.Select(d => d.Platform).ToArray());
            Assert.All(added, d => Assert.Equal(DriverSourceType.UserDefined, d.DriverSourceType));

            Assert.Equal(new[] { "en", "fr" }, RecoveryEnvironment.SupportedLanguages.Keys.OrderBy(k => k));
            Assert.True(RecoveryEnvironment.SupportedLanguages["en"].IsEnglish);
            Assert.True(RecoveryEnvironment.SupportedLanguages["fr"].IsEuropean);
        }
    }
}
