/*
 * Checks monitor-side logic that runs in-process without any service. It covers how the web API's
 * IRP job data is built from a job, its advanced options and a schedule, and how a computer's
 * protection status maps to numbered categories. It also covers how a computer view model uses the
 * static global user context, and how it reacts to a store that rejects an add. The static context
 * is reset in a finally block so later tests start without it.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security;
using Security;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace MonitorApp.Tests
{
    public class MonitorAppTests
    {
        [Fact]
        public void ApplyJobOptionsAndScheduleAreBuiltFromTheJob()
        {
            var job = new ImageJob("D:\\Backups", BackupJobType.IRP, "C;D;", "", "", true, "secret", EncryptionType.std, true);
            var options = new AdvancedOptions { Compression = CompressionType.High, IsDivideFileSelected = true, DivideSize = DivideSizeType._650, IsLimitSelected = true, RecoveryPointLimit = "3" };
            // The weekday flags are seven ints; the expected DayOfWeek "0101000" is these values
            // joined in order, and the time parts "9" and "30" are expected back as "9:30".
            var schedule = new ScheduleIND(job.JobName, INDInterval.weekly, new[] { "9", "30" }, new[] { 0, 1, 0, 1, 0, 0, 0 }, null);

            CreateIRPjobData data = WebAPIHandler.BuildIRPJobData(job, options, schedule);

            Assert.Equal("C;D;", data.drives);
            Assert.Equal("High", data.Compression);
            Assert.Equal("9:30", data.Date_Time);
            Assert.Equal("weekly", data.Interval);
            Assert.Equal("0101000", data.DayOfWeek);
            // DivideSizeType._650 is expected as 650 MB, and the string RecoveryPointLimit "3" as
            // the integer 3.
            Assert.Equal(650, data.spansizeinMB);
            Assert.Equal(3, data.RetentionLimit);
        }

        [Fact]
        public void ComputerStatusCategoriesFollowTheStatus()
        {
            var computer = new ComputerViewModel(new Computer("host1", "user", "", "", false, false));
            computer.ProtectionData = new ProtectionInfo(new ConnectionInfo("host1")) { Status = BackupProtectionStatus.AtRisk, PlatformInfo = OsPlatform.Windows };

            // One AtRisk Windows computer is expected in categories 3 and 1 at once, and not in 5.
            Assert.True(ApplyJobViewModel.IsInCategory(computer, 3));
            Assert.False(ApplyJobViewModel.IsInCategory(computer, 5));
            Assert.True(ApplyJobViewModel.IsInCategory(computer, 1));
        }

        [Fact]
        public void GlobalPasswordIsDecryptedForTheConfirmPassword()
        {
            string encrypted = StringOperations.DpapiEncryptUsingCustomEncoding(StringOperations.ToSecureString("pa55word", true));
            MainWindowViewModel.GlobalUserContext = new User("admin", encrypted);
            try
            {
                var computer = new ComputerViewModel(new Computer("host2", "admin", "", encrypted, true, false));
                // The comparison goes through DpapiSecureEqualsUsingCustomEncoding rather than
                // comparing the two encrypted strings as text.
                Assert.True(StringOperations.DpapiSecureEqualsUsingCustomEncoding(encrypted, computer.SecureConfirmPwd));
            }
            finally
            {
                MainWindowViewModel.GlobalUserContext = null;
            }
        }

        [Fact]
        public void DuplicateComputerIsNotReportedAsAdded()
        {
            string encrypted = StringOperations.DpapiEncryptUsingCustomEncoding(StringOperations.ToSecureString("pa55word", true));
            var computer = new ComputerViewModel((IComputerDataStore<Computer>)new DuplicateStore().GetTransparentProxy(), new Computer("host3", "admin", "", encrypted, false, false));
            bool added = false;
            computer.ComputerAdded += (sender, e) => added = true;
            // With a store whose Add throws RecordAlreadyExistException, save is expected to set
            // an error alert and leave ComputerAdded unraised.
            computer.SaveCommand.Execute(null);
            Assert.Equal(AlertInfoType.Error, computer.AlertType);
            Assert.False(added);
        }

        /// <summary>Refuses every add as a duplicate. A proxy: a class of the store's interface in this assembly has Mono load
        /// Widget.ClassLibrary ahead of the contracts, which RefreshTests needs loaded first.</summary>
        class DuplicateStore : RealProxy
        {
            /// <summary>
            /// Built over the interface type, so GetTransparentProxy yields an object that casts to
            /// IComputerDataStore&lt;Computer&gt; and routes every call to Invoke.
            /// </summary>
            public DuplicateStore() : base(typeof(IComputerDataStore<Computer>)) { }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // A ReturnMessage holding an exception makes the transparent proxy throw it at the
                // caller; every other method returns null with no out arguments.
                return call.MethodName == "Add" ? new ReturnMessage(new RecordAlreadyExistException("host3 is already there."), call) : new ReturnMessage(null, null, 0, null, call);
            }
        }
    }
}
