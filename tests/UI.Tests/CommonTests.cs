using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Framework.Types;
using UI.Common;
using Xunit;

namespace UI.Tests
{
    public class CommonTests
    {
        [Fact]
        public void RuntimeConfigurationReadsItsSectionOverDefaults()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Only the [GaldaLia] section counts. AdvancedView=enabled sits under [Other] and must
            // be ignored, the spaces around '=' must be tolerated, and AllowConfig is absent so it
            // keeps its default.
            File.WriteAllText(Path.Combine(folder, "GaldaLia.rtc"),
                "[Other]\nAdvancedView=enabled\n[GaldaLia]\nAllowRemote = enabled\nBrowseHiddenFolders=disabled\n");
            string previous = Environment.CurrentDirectory;
            try
            {
                // LoadRTC is given no path, so the file is found through the current directory.
                // That directory is process-wide, which is why it is restored in finally.
                Environment.CurrentDirectory = folder;
                UIConfiguration configuration = new UIConfiguration();
                configuration.LoadRTC();

                Assert.True(configuration.AllowRemote);
                Assert.False(configuration.BrowseHiddenFolders);
                Assert.False(configuration.AdvancedView);
                Assert.False(configuration.AllowConfig);
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                // The temporary folder is deleted only after the old directory is restored,
                // because Windows refuses to delete the current directory.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void OnlyTheFirstInstanceStarts()
        {
            SingleInstance first = new SingleInstance();
            SingleInstance second = new SingleInstance();
            Assert.True(first.Start());
            try
            {
                // The first instance still holds the mutex, so a second one in the same process
                // must fail to start.
                Assert.False(second.Start());
                Assert.False(second.OnlyInstance);

                // A copy on another thread does not own the mutex and still stops without error.
                Exception error = null;
                Thread other = new Thread(() =>
                {
                    try
                    {
                        SingleInstance third = new SingleInstance();
                        third.Start();
                        third.Stop();
                    }
                    catch (Exception e) { error = e; }
                });
                other.Start();
                // Join before asserting so that an exception caught on the other thread is checked
                // here rather than lost.
                other.Join();
                Assert.Null(error);
            }
            finally
            {
                // Stopped in finally so that later tests in the process can start an instance
                // again.
                first.Stop();
            }
        }

        [Fact]
        public void LoggingWithoutALogFileDoesNotThrow()
        {
            // No log file is ever set up in this process.
            new TextLogHandler(TraceLevel.Info).WriteToLog("message", MessageType.Error);
        }

        private class RecordingLogger : ILogger
        {
            public void WriteToLog(string message) { }
            public void WriteToLog(string message, TraceLevel traceLevel) { }
            public void WriteToLog(string message, MessageType type) { }
            public void WriteToLog(LogEntry logEntry) { }
        }

        private class SrdTelemetry : TelemetryData
        {
            public SrdTelemetry() : base("SRD", "Creator", "none") { }
        }

        [Fact]
        public void TelemetryJoinsEnabledFieldsInOrder()
        {
            // A logger that discards everything is registered before the telemetry is built and
            // formatted.
            ServiceContainer.Instance.AddService<ILogger>(new RecordingLogger());
            SrdTelemetry data = new SrdTelemetry();
            data.AddCustomTelemetryField(new TelemetryField<int>("drivers", 3));
            // The third argument turns this field off, so neither its name nor its value may
            // appear.
            data.AddCustomTelemetryField(new TelemetryField<string>("secret", "x", false));
            data.Addon.IsEnabled = false;

            string text = data.ToString();

            // Fixed fields come first in this order. Empty values are still written as "name=", as
            // with upgrade and hotfix, and custom fields follow after MID.
            Assert.StartsWith("product=SRD&version=" + Product.ShortVersion + "&language=", text);
            Assert.Contains("&module=Creator&error=none&upgrade=&build=" + Product.Version + "&hotfix=&MID=", text);
            Assert.EndsWith("&drivers=3", text);
            Assert.DoesNotContain("addon=", text);
            Assert.DoesNotContain("secret", text);
        }
    }
}
