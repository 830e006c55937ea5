/*
 * Drives console sheets, dialogs and wizard pages against a ProtectorAutoClass engine on
 * localhost, then checks what reached the engine or the job objects. Each test builds a job, opens
 * a UI piece over the shared VProConnection, edits controls it looks up by name, and confirms. Any
 * message box or other modal form that comes up is closed by WithMessagesClosed, which collects
 * its title, so Assert.Empty on that list means no message appeared. EditAndConfirm adds the edit
 * and OK press on top of that, and OlderProtector wraps the engine so that the console sees only
 * IProtectorAuto2.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using NotifyHandler;
using UI.Forms;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using VProScheduler;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>The option and schedule sheets as the console opens them, and the rules under them.</summary>
    public class OptionsAndScheduleTests
    {
        readonly ProtectorAutoClass protector = new ProtectorAutoClass();
        readonly VProConnection conn;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test connects its own engine object
        /// and wraps it in a new connection before any UI is created.
        /// </summary>
        public OptionsAndScheduleTests()
        {
            protector.Connect("localhost");
            conn = new VProConnection(protector, null);
        }

        /// <summary>
        /// Controls.Find with true searches every nested child, and Single throws if the name
        /// matches no control or more than one, so a renamed or duplicated control fails the test
        /// here.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Runs the action, closing every other modal form that comes up; returns their titles.</summary>
        static List<string> WithMessagesClosed(Action action, Form except = null)
        {
            List<string> messages = new List<string>();
            // A Windows Forms timer ticks on the UI thread only while a message loop runs, such as
            // inside ShowDialog or a MessageBox, so it can close forms that come up while the
            // action is blocked.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // The OpenForms query is copied with ToArray before any form closes, because
                    // closing a form changes the collection being read. The except form is skipped
                    // so the dialog under test is not closed as if it were a message.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != except).ToArray())
                    {
                        messages.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>Shows the dialog, lets the edit run on the given page and presses OK; returns the titles of the
        /// messages that came up, and "still open" when OK did not close the dialog.</summary>
        static List<string> EditAndConfirm(RandomAccessDialog dialog, string page, Action edit)
        {
            bool closed = true;
            // The handler runs once the dialog is on screen inside its own modal loop, so the page
            // switch, the edit and the OK click all happen on a live dialog.
            dialog.Shown += delegate
            {
                dialog.ShowPage(page);
                edit();
                dialog.FinishButton.PerformClick();
                // A dialog that is still visible after OK has refused the input; it is closed here
                // so ShowDialog returns and the test can report it rather than hang.
                if (dialog.Visible) { closed = false; dialog.Close(); }
            };
            List<string> messages = WithMessagesClosed(() => dialog.ShowDialog(), dialog);
            if (!closed) messages.Add("still open");
            return messages;
        }

        [Fact]
        public void ScheduleSheetGivesTheEngineTheChosenDays()
        {
            ImageJob job = new ImageJobClass { DisplayName = "Weekdays", Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED };
            job.Volumes = new object[] { conn.Volumes.First().ID };
            job.set_Location(job.Volumes[0], new FolderLocationClass { Path = Path.GetTempPath() });
            Task monday = new TaskClass { StartDateTime = DateTime.Today.AddHours(9).ToUniversalTime(), RepeatInterval = eINTERVAL.eINTERVAL_SELECTED_DAYS };
            monday.AddRepeatDay(1);
            job.IncrementalTask = monday;

            // The Friday item is checked at index (int)DayOfWeek.Friday, which is 5, so the list's
            // item order is taken to match DayOfWeek.
            using (RADSchedule sheet = new RADSchedule(conn, job, true, false, false))
                Assert.Empty(EditAndConfirm(sheet, "RADPageSchedMain",
                    () => Find<CheckedListBox>(sheet, "checkedListBoxDaysOfTheWeek").SetItemChecked((int)DayOfWeek.Friday, true)));

            // Single requires that confirming the sheet added exactly one image job to this test's
            // engine.
            ImageJob saved = protector.ImageJobs.Cast<ImageJob>().Single();
            Assert.Equal(eINTERVAL.eINTERVAL_SELECTED_DAYS, saved.IncrementalTask.RepeatInterval);
            Assert.Equal(0x22u, saved.IncrementalTask.RepeatOnDays);
            Assert.Equal(9, saved.IncrementalTask.StartDateTime.ToLocalTime().Hour);
            Assert.Equal((uint)eINTERVAL.INTERVAL_WEEKLY, ((IImageJob2)saved).BaseInterval);
        }

        [Fact]
        public void OpeningTheConversionScheduleKeepsAScheduleItCannotShow()
        {
            P2vSystemInfoClass job = new P2vSystemInfoClass { Task = new TaskClass { RepeatInterval = eINTERVAL.eINTERVAL_YEARLY } };
            using (WizPageSchedule page = new WizPageSchedule(null, conn, job, true, false, false))
                Assert.Empty(WithMessagesClosed(page.Activate));
            // The ?. operator yields null if the page cleared the task, so the assert fails both
            // when the task is dropped and when its yearly interval is replaced.
            Assert.Equal(eINTERVAL.eINTERVAL_YEARLY, job.Task?.RepeatInterval);
        }

        [Fact]
        public void NotificationOptionsAreWrittenToTheEngine()
        {
            const string eventLog = "{74393394-DBA6-4077-AC4B-AB9A4B36BC90}";
            using (RADOptions options = new RADOptions(conn, "localhost"))
                Assert.Empty(EditAndConfirm(options, "RADPageOptionsNotEvt", () => Find<CheckBox>(Find<Control>(options, "RADPageOptionsNotEvt"), "m_checkWarnings").Checked = false));

            INotifyHandler handler = (INotifyHandler)protector.get_NotificationHandler(eventLog);
            // Clearing m_checkWarnings must leave the filter with only the error and info flags,
            // so the warning flag has to be removed from what the handler stored.
            Assert.Equal(NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_ERROR | NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPE_INFO, handler.TypeFilter);
        }

        [Fact]
        public void CopyDriveOptionsGoIntoTheCopyJob()
        {
            string drive = conn.Volumes.First().ID;
            CopyJob job = new CopyJobClass { SourceVolumeID = drive, Destinations = new object[] { drive }, SmartSector = true };
            bool next = false;
            Assert.Empty(WithMessagesClosed(() =>
            {
                // The page as WizardCopyVolume adds it (the wizard's source page needs its image list resource).
                using (WizPageCopyOptions page = new WizPageCopyOptions(conn, job))
                {
                    page.Activate();
                    Assert.False(Find<CheckBox>(page, "ckbxSmartSectCopy").Checked);
                    Find<CheckBox>(page, "ckbxIgnoreBadSectors").Checked = true;
                    Find<CheckBox>(page, "ckbxSmartSectCopy").Checked = true;
                    // Next must return true and write the page's choices into the job. The asserts
                    // expect SkipBadSectors on, SmartSector off even though its box was checked,
                    // no source file system check, and an empty mount point.
                    next = page.Next();
                }
            }));
            Assert.True(next);
            Assert.True(job.SkipBadSectors);
            Assert.False(job.SmartSector);
            Assert.False(job.CheckSourceFileSystem);
            Assert.Equal("", job.DestinationMountPoint);
        }

        [Fact]
        public void PointBackedUpByTheEngineCanBeExplored()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            ImageJob job = new ImageJobClass { DisplayName = "Explore", Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL };
            string root = conn.Volumes.First().ID;
            job.Volumes = new object[] { root };
            job.set_Location(root, new FolderLocationClass { Path = folder });
            protector.AddImageJob(job);
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            try
            {
                System.Security.SecureString password = new System.Security.SecureString();
                bool already = false, disconnected = false;
                string image = Directory.GetFiles(folder).Single();
                // MountImage takes the password and two flags by ref and returns the path where
                // the image's volume can be browsed.
                string mounted = Mount.MountImage(protector, null, new FolderLocationClass { DisplayFilename = image }, ref password, ref already, ref disconnected, null);
                Func<string, string[]> names = dir => Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
                // The sorted names of the top-level folders on the live volume must equal those
                // inside the mounted image of that volume.
                Assert.Equal(names(root), names(mounted));
            }
            finally
            {
                // Runs even when an assert fails, so no image stays mounted and the temporary
                // folder with the image is removed.
                Mount.UnMountAllImages();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AdvancedOptionsOpenWithoutAConnection()
        {
            ImageJob job = new ImageJobClass { DisplayName = "No span" };
            job.Volumes = new object[] { conn.Volumes.First().ID };
            job.set_Location(job.Volumes[0], new FolderLocationClass { Path = Path.GetTempPath() });
            using (DlgAdvOptions dialog = new DlgAdvOptions(job))
            {
                dialog.Shown += delegate { dialog.Close(); };
                Assert.Empty(WithMessagesClosed(() => dialog.ShowDialog(), dialog));
                // Built from a job alone, the dialog must come up with the file size combo box
                // disabled.
                Assert.False(Find<ComboBox>(dialog, "cbxFileSize").Enabled);
            }
        }

        [Fact]
        public void CancelAfterARefusedSpanSizeKeepsTheJobsSpanSize()
        {
            ImageJob job = new ImageJobClass { DisplayName = "Spanned", SpanSizeMB = 640 };
            job.Volumes = new object[] { conn.Volumes.First().ID };
            job.set_Location(job.Volumes[0], new FolderLocationClass { Path = Path.GetTempPath() });
            using (DlgAdvOptions dialog = new DlgAdvOptions(job))
            {
                dialog.Shown += delegate
                {
                    Find<ComboBox>(dialog, "cbxFileSize").Text = "50";
                    Find<Button>(dialog, "btnOk").PerformClick();
                    Find<Button>(dialog, "btnCancel").PerformClick();
                };
                // Assert.Single expects exactly one message, the one raised when OK meets the span
                // size 50; Cancel then closes the dialog.
                Assert.Single(WithMessagesClosed(() => dialog.ShowDialog(), dialog));
            }
            // After the refused OK and the Cancel, the job must still hold its original 640.
            Assert.Equal(640, job.SpanSizeMB);
        }

        [Fact]
        public void OkKeepsAVssTypeOtherThanFullOrOff()
        {
            // The stand-in names only the two types the console writes; the engine's job may hold another.
            eVSSBACKUP_TYPE other = (eVSSBACKUP_TYPE)2;
            ImageJobClass job = new ImageJobClass { DisplayName = "Other VSS", VssBackupType = other };
            job.Volumes = new object[] { conn.Volumes.First().ID };
            job.set_Location(job.Volumes[0], new FolderLocationClass { Path = Path.GetTempPath() });
            using (DlgAdvOptions dialog = new DlgAdvOptions(job))
            {
                dialog.Shown += delegate { Find<Button>(dialog, "btnOk").PerformClick(); };
                Assert.Empty(WithMessagesClosed(() => dialog.ShowDialog(), dialog));
                // OK has to close the dialog with DialogResult.OK and must not write the job's VSS
                // type over with one of the values the dialog offers.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal(other, job.VssBackupType);
        }

        /// <summary>A protector with the older settings interface only (IProtectorAuto2, not IProtectorAuto4).</summary>
        class OlderProtector : RealProxy
        {
            readonly ProtectorAutoClass engine;
            /// <summary>
            /// The base constructor fixes the type the proxy claims. With no IRemotingTypeInfo, the
            /// transparent proxy answers casts only for IProtectorAuto2 and the interfaces it
            /// inherits, so a cast to IProtectorAuto4 fails as on an older engine.
            /// </summary>
            public OlderProtector(ProtectorAutoClass engine) : base(typeof(IProtectorAuto2)) { this.engine = engine; }
            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                // Each call is forwarded by reflection to the real engine with the caller's
                // arguments. The arguments array is passed back so that out and ref values reach
                // the caller.
                return new ReturnMessage(call.MethodBase.Invoke(engine, call.Args), call.Args, call.ArgCount, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void OlderProtectorKeepsItsTraySettings()
        {
            protector.TrayVisibility = true;
            protector.FilterMessages = 1;
            // The connection is built over the proxy, so the page sees only the older interface
            // while its settings are stored in the real engine.
            IProtectorAuto older = (IProtectorAuto)new OlderProtector(protector).GetTransparentProxy();
            using (RADPageOptionsTray page = new RADPageOptionsTray(new VProConnection(older, null)))
            {
                page.CreateControl();
                // With FilterMessages at 1 the page has to show status messages off and error
                // messages on.
                Assert.False(Find<CheckBox>(page, "m_chkBoxShowStatusMessages").Checked);
                Assert.True(Find<CheckBox>(page, "m_chkBoxShowErrorMessages").Checked);
                bool applied = false;
                Assert.Empty(WithMessagesClosed(() => applied = page.Apply()));
                Assert.True(applied);
            }
            Assert.Equal(1u, protector.FilterMessages);
        }

        [Fact]
        public void LocationTypeFollowsTheTypedPath()
        {
            string folder = Path.GetTempPath();
            // A local folder path must give a folder location type and never the network type.
            Assert.IsAssignableFrom<IFolderLocation>(ProtectorUtils.GetLocationType(conn, ref folder));
            Assert.IsNotType<NetworkLocationClass>(ProtectorUtils.GetLocationType(conn, ref folder));
            string share = @"\\server\backups";
            Assert.IsType<NetworkLocationClass>(ProtectorUtils.GetLocationType(conn, ref share));
            string missingDrive = "[USB disk]\\backups";
            // A path beginning with a bracketed drive name rather than a drive letter gives no
            // location type, so the result is null.
            Assert.Null(ProtectorUtils.GetLocationType(conn, ref missingDrive));

            OstLocation ost = new OstLocationClass();
            Assert.True(VProUtils.ParseOpenStoragePath(@"\\server\lsu\daily\c", ost));
            // The first two parts after the leading backslashes become server and LSU, and
            // everything after them, backslashes included, becomes the path.
            Assert.Equal(new[] { "server", "lsu", @"daily\c" }, new[] { ost.ServerName, ost.LSU, ost.Path });
            // A path that names only a server has no LSU, so parsing fails.
            Assert.False(VProUtils.ParseOpenStoragePath(@"\\server", new OstLocationClass()));
        }
    }
}
