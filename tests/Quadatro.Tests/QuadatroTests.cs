using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using _quadatro;
using _quadatro.Helpers;
using _quadatro.Model;
using log4net;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Quadatro.Tests
{
    /// <summary>
    /// Runs the quadatro program as root in a network namespace of its own: lo up, a veth pair
    /// v0/v1 up with no address, and /sys mounted for that namespace.
    /// </summary>
    public class QuadatroRun
    {
        /// <summary>
        /// Field initializers run before the constructor body, so Dir already exists when the
        /// config is copied into it.
        /// </summary>
        public string Dir = Directory.CreateTempSubdirectory("quadatro").FullName;
        public int ExitCode;
        public string Output;

        public QuadatroRun(params string[] args) : this(null, args) { }

        public QuadatroRun(string input, string[] args)
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "log4net.config"), Path.Combine(Dir, "log4net.config"));
            var start = new ProcessStartInfo("unshare") { WorkingDirectory = Dir, RedirectStandardOutput = true, RedirectStandardInput = true };
            // -n and -m give a private network and mount namespace, so the sysfs mount is confined
            // to it. The trailing "sh" becomes $0, which makes the arguments start at $1 and "$@"
            // pass them unchanged. exec makes the exit code the program's own.
            foreach (var a in new[] { "-nm", "sh", "-c", "mount -t sysfs sysfs /sys && ip link set lo up && ip link add v0 type veth peer name v1 && ip link set v0 up && ip link set v1 up && exec \"$Q\" \"$@\"", "sh" }.Concat(args))
                start.ArgumentList.Add(a);
            // Passing the path through the environment keeps it out of the script text, so it
            // needs no quoting.
            start.Environment["Q"] = Path.Combine(AppContext.BaseDirectory, "quadatro");
            using var process = Process.Start(start);
            // Closing stdin gives the program end of input, so prompts that get no answer do not
            // block. A null input writes nothing.
            process.StandardInput.Write(input);
            process.StandardInput.Close();
            // Reading to the end before WaitForExit avoids a hang when the output pipe fills up.
            Output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            ExitCode = process.ExitCode;
        }

        /// <summary>
        /// Returns an empty array when the run wrote no out folder, which lets refusal tests assert
        /// that nothing was written.
        /// </summary>
        public string[] Zips => Directory.Exists(Path.Combine(Dir, "out")) ? Directory.GetFiles(Path.Combine(Dir, "out"), "*.quadatro") : new string[0];

        public JObject[] Entries()
        {
            // Single throws unless the run wrote exactly one zip.
            using var zip = ZipFile.OpenRead(Zips.Single());
            return zip.Entries.Select(entry => JObject.Parse(new StreamReader(entry.Open()).ReadToEnd())).ToArray();
        }

        public JObject Json(out string entryName)
        {
            // Entries reopens the zip, and its Single requires exactly one entry.
            using (var zip = ZipFile.OpenRead(Zips.Single()))
                entryName = zip.Entries.Single().Name;
            return Entries().Single();
        }
    }

    public class Collection : QuadatroRun
    {
        /// <summary>
        /// One run shared by the whole class: 3 pings of 64 bytes to loopback on v0. The ping
        /// assertions below depend on those two numbers.
        /// </summary>
        public Collection() : base("-vqa", "-i", "v0", "-t", "127.0.0.1", "-pc", "3", "-ps", "64", "-o", "out") { }
    }

    // One class: the program refuses a second quadatro process running at the same time.
    public class QuadatroTests : IClassFixture<Collection>
    {
        static readonly ILog log = LogManager.GetLogger(typeof(QuadatroTests));
        readonly JObject json;
        readonly string entryName;
        readonly Collection run;

        /// <summary>
        /// xUnit hands the same fixture to every test, so the program runs once. Only the JSON is
        /// parsed again for each test.
        /// </summary>
        public QuadatroTests(Collection run)
        {
            this.run = run;
            json = run.Json(out entryName);
        }

        /// <summary>
        /// Throws unless there is exactly one target and exactly one hop, which holds for loopback.
        /// </summary>
        JToken Hop => json["DRABERA Networking Collection DTO"]["Target End Points"].Single()["Hop Statistics"].Single();

        [Fact]
        public void CollectionWritesZipWithJsonOfInterface()
        {
            Assert.Equal(0, run.ExitCode);
            Assert.Matches(@"RennomexDcResults_\d\d\.\d\d\.\d{4}_\d\d\.\d\d\.\d\d\.\d{3}\.quadatro$", run.Zips.Single());
            Assert.Matches(@"^_quadatro_.+_\d\d\.\d\d\.\d{4}_\d\d\.\d\d\.\d\d\.\d{3}\.json$", entryName);
            var results = json["DRABERA Networking Collection DTO"];
            Assert.Equal("127.0.0.1", (string)results["Target Hostname or IP"].Single());
            var nic = results["Network Interface Settings"].Single();
            Assert.Equal("v0", (string)nic["Name"]);
            Assert.Equal("Up", (string)nic["Operational Status"]);
            Assert.Equal(1000, (long)nic["IPv4 Statistic Info"]["Output Queue Length"]);
            Assert.NotEmpty(results["Netstat -an"]);
            Assert.Equal("Successful", (string)json["Data Collector Info"]["Collection Status Message"]);
        }

        [Fact]
        public void PingStatisticsCountThreeRepliesFromLoopback()
        {
            var ping = Hop["ICMP Statistics"].Single();
            Assert.Equal(3, (int)ping["Packets Sent"]);
            Assert.Equal(3, (int)ping["Packets Received"]);
            Assert.Equal(0, (int)ping["Packets Lost"]);
            Assert.All(ping["ICMP Reply Evidence"], reply =>
            {
                Assert.Equal("Success", (string)reply["Status"]);
                Assert.Equal("127.0.0.1", (string)reply["Reply from"]);
                Assert.Equal(64, (int)reply["Bytes Received"]);
            });
        }

        [Fact]
        public void TraceRouteReachesLoopbackAtHopOne()
        {
            Assert.Equal(1, (int)Hop["Hop"]);
            Assert.Equal("127.0.0.1", (string)Hop["Ip Address"]);
            Assert.Equal("localhost", (string)Hop["Hostname"]);
        }

        [Fact]
        public void MtuProbeOnLoopbackReachesUpperBound()
        {
            Assert.Equal(20000, (int)Hop["Max Measured MTU Payload (bytes)"]);
        }

        [Fact]
        public void JitterIsHalfTheRttSteps()
        {
            // RTTs 10, 20, 14 give steps of 10 and 6. Half their average is 4 and half the largest
            // is 5.
            var statistics = new PingStatistics { PingReplyInfos = new[] { 10, 20, 14 }.Select(rtt => new PingReplyInfo { RTT_ms = rtt }).ToList() };
            var jitter = new Jitter().Caculate(statistics);
            Assert.Equal(4, jitter.Jitter_Average);
            Assert.Equal(5, jitter.Jitter_Max);
        }

        [Fact]
        public void NetstatListsListeningSocket()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var row = quadatroNetstat.an_option(log).Single(x => x.LocalAddress == listener.LocalEndpoint.ToString());
                Assert.Equal("TCP", row.Protocol);
                Assert.Equal("LISTENING", row.State);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void SanitizeHashesTargetsAndWritesMap()
        {
            // -r makes the program write a hashed target and a map file under Dir/Log that links
            // the hash back to the address.
            var sanitized = new QuadatroRun("-vqa", "-r", "-i", "v0", "-t", "127.0.0.1", "-pc", "2", "-o", "out");
            var results = sanitized.Json(out _)["DRABERA Networking Collection DTO"];
            Assert.StartsWith(MD5_Hash.HashIndicator, (string)results["Target Hostname or IP"].Single());
            var map = Directory.GetFiles(Path.Combine(sanitized.Dir, "Log"), "_quadatro_RennomexDcResults_SanitizeReference_*.txt").Single();
            Assert.Contains("127.0.0.1", File.ReadAllText(map));
        }

        [Theory]
        [InlineData("-t", "", "Value cannot be null")]
        [InlineData("-t", "no.such.host.invalid", "Ping request")]
        [InlineData("-zz", "", "Invalid option: -zz")]
        [InlineData("-l", "", "v0")]
        public void OptionsThatStopTheRunWriteNoZip(string option, string value, string message)
        {
            // The option and its value are always passed as two arguments, so "-t" "" supplies an
            // empty target rather than leaving the value out.
            var refused = new QuadatroRun("-vqa", "-i", "v0", option, value, "-o", "out");
            Assert.Equal(1, refused.ExitCode);
            Assert.Contains(message, refused.Output);
            Assert.Empty(refused.Zips);
        }

        [Fact]
        public void ScheduledCyclesAddOneEntryEach()
        {
            var cycles = new QuadatroRun("-vqa", "-c", "2", "-d", "0:0:1", "-i", "v0", "-t", "127.0.0.1", "-pc", "2", "-o", "out");
            Assert.Equal(0, cycles.ExitCode);
            // Entries are sorted first, so the assertion does not depend on their order in the
            // zip.
            Assert.Equal(new[] { 1, 2 }, cycles.Entries().Select(x => (int)x["Data Collector Extended Info"]["Collection Execution"]).OrderBy(x => x));
        }

        [Fact]
        public void InteractiveAnswersRunCollection()
        {
            // With no arguments the program prompts. The answers follow the prompt order, and the
            // trailing empty lines answer the remaining prompts with nothing typed.
            var interactive = new QuadatroRun("v0\n127.0.0.1\n2\n\nout\n\n\n\n\n", new string[0]);
            Assert.Equal(0, interactive.ExitCode);
            Assert.Equal("v0", (string)interactive.Json(out _)["DRABERA Networking Collection DTO"]["Network Interface Settings"].Single()["Name"]);
        }

        [Fact]
        public void DebugOptionLogsIcmpRequests()
        {
            // log4net takes the log file relative to the program's folder.
            var logFile = Path.Combine(AppContext.BaseDirectory, "Log", "quadatro.log");
            // This removes any log left by earlier runs, so the match must come from this run.
            // File.Delete does not throw when the file is absent.
            File.Delete(logFile);
            new QuadatroRun("-vqa", "-debug", "-i", "v0", "-t", "127.0.0.1", "-pc", "2", "-o", "out");
            Assert.Contains("DEBUG quadatro.Program - Sending ICMP requests to destination 127.0.0.1", File.ReadAllText(logFile));
        }

        [Fact]
        public void SecondInstanceIsKilledWhileOneRuns()
        {
            // A start time 4 s ahead keeps the first process alive and waiting while the second
            // one starts.
            var startAt = DateTime.Now.AddSeconds(4);
            var first = System.Threading.Tasks.Task.Run(() => new QuadatroRun("-vqa", "-i", "v0", "-t", "127.0.0.1", "-pc", "2", "-o", "out", "-s", startAt.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), startAt.ToString("HH:mm:ss")));
            // There is no timeout here: if the first process never appears, this loop spins
            // forever.
            while (Process.GetProcessesByName("quadatro").Length == 0)
                System.Threading.Thread.Sleep(50);
            // Past the first one's own check, into its wait for the start time.
            System.Threading.Thread.Sleep(1000);
            var second = new QuadatroRun("-v");
            // 137 is 128 + 9, the way a process ended by SIGKILL is reported. It is killed before
            // it can print its version.
            Assert.Equal(137, second.ExitCode);
            Assert.DoesNotContain("Version", second.Output);
            Assert.Equal(0, first.Result.ExitCode);
            Assert.Single(first.Result.Zips);
        }

        [Fact]
        public void BadStartDateOnADayFirstMachineFallsBackToNow()
        {
            var (culture, input) = (System.Globalization.CultureInfo.CurrentCulture, Console.In);
            // en-GB reads dates day first. The culture and Console.In are restored in finally
            // because other tests share them.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            // The date prompt is answered with "no date", which cannot be parsed, and the output
            // folder is the fixture's Dir.
            Console.SetIn(new StringReader($"\n127.0.0.1\n\n\n{run.Dir}\n\nno date\n\n\n"));
            try
            {
                var options = new QuadatroOptions(log);
                Assert.True(options.PromptUser(log));
                Assert.InRange(options.RequestedStartExecutionDateTime, DateTime.Now.AddMinutes(-1), DateTime.Now);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
                Console.SetIn(input);
            }
        }

        [Fact]
        public void OutOfRangeOptionsKeepUsableValues()
        {
            var options = new QuadatroOptions(log);
            // -ps 70000 is brought down to 65500, and -pto 0 is replaced by 10, instead of the
            // parse being refused.
            Assert.True(options.Parse(new[] { "-vqa", "-ps", "70000", "-pto", "0", "-t", "127.0.0.1" }, log));
            Assert.True(options.VqaExecution);
            Assert.Equal(65500, options.RequestedPacketSizeBytes);
            Assert.Equal(10, options.ProcessTimeOut);
            Assert.True(options.PromptForInteractiveInput);
        }
    }
}
