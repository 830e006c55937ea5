/*
 * Exercises the console against a live engine connection. Each test instance gets a unique temp
 * folder, a protector connected to localhost and a VProConnection wrapping it, and Dispose
 * unmounts images and deletes the folder. NewJob builds a full image job of the first volume with
 * its destination in that folder. WithDialogsClosed, or a timer answering Yes, keeps modal
 * questions from blocking the code under test. The tests cover the add protection wizard, the
 * refused backup under an expired licence, moving recovery points, summary text and the formatting
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VPro.Utils;
using VProAuto;
using VProObj;
using VProScheduler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per test instance, so tests do not share files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly ProtectorAutoClass protector = new ProtectorAutoClass();
        readonly VProConnection conn;

        public GaldaLiaTests()
        {
            Directory.CreateDirectory(folder);
            // Connected in the constructor, so conn wraps a live engine from the start of each
            // test.
            protector.Connect("localhost");
            conn = new VProConnection(protector, null);
        }

        public void Dispose()
        {
            // Images are unmounted before the recursive delete removes the backups, catalogs and
            // files the test wrote.
            Mount.UnMountAllImages();
            Directory.Delete(folder, true);
        }

        ImageJob NewJob(string name)
        {
            ImageJob job = new ImageJobClass();
            // First() throws when the connection reports no volumes; the job backs up that one
            // volume.
            Volume volume = conn.Volumes.First();
            job.Volumes = new object[] { volume.ID };
            job.DisplayName = name;
            job.Description = "";
            job.Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL;
            // The location is set per volume id, here to the test folder.
            job.set_Location(volume.ID, new FolderLocationClass { Path = folder });
            return job;
        }

        /// <summary>Closes every other modal dialog that opens while the action runs; returns their titles.</summary>
        static List<string> WithDialogsClosed(Action action, Form except = null)
        {
            List<string> titles = new List<string>();
            // A Forms timer ticks on the UI thread; a modal loop inside the action keeps messages
            // flowing, so the tick can close dialogs while the action waits on them.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // ToArray takes a snapshot, because closing a form changes
                    // Application.OpenForms during the loop; except keeps the dialog under test
                    // open.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != except).ToArray())
                    {
                        titles.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                // Disposing the timer at the end of the using stops the closing once the action
                // returns.
                action();
            }
            return titles;
        }

        /// <summary>Recovery points in the folder, as the granular tests' script makes them.</summary>
        internal static void MakeRecoveryPoints(string folder)
        {
            // Waits for the script to exit, so the points exist before the caller goes on.
            Process.Start(new ProcessStartInfo("python3", "make_recovery_point.py " + folder) { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>Lets the windows work for a second.</summary>
        internal static void Pump()
        {
            // Goes by the wall clock, calling DoEvents over and over for one second.
            for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end;)
                Application.DoEvents();
        }

        [Fact]
        public void BackupJobDefinedThroughTheWizardIsListedByTheEngine()
        {
            bool finished = false;
            List<string> dialogs = WithDialogsClosed(() =>
            {
                using (WizardAddProtection wizard = new WizardAddProtection(conn, NewJob("Nightly"), false, true))
                    finished = wizard.WizardPages.OfType<WizPageProtectionFinish>().Single().Finish();
            });
            // No dialog may have appeared during the finish.
            Assert.Empty(dialogs);
            Assert.True(finished);
            Assert.Contains(protector.ImageJobs.Cast<ImageJob>(), j => j.DisplayName == "Nightly");
        }

        /// <summary>Adds a new job's drive to an existing incremental job in the add protection wizard, then runs check on
        /// the wizard, the job being defined and the add-to-existing page.</summary>
        void AfterAddingToAnExistingJob(Action<WizardAddProtection, ImageJob, WizPageAddToExisting> check)
        {
            ImageJob existing = NewJob("Base");
            existing.IncrementalSupport = true;
            // The existing incremental job is saved in the engine before the wizard opens.
            protector.AddImageJob(existing);
            using (Timer yes = new Timer { Interval = 200 })
            using (WizardAddProtection wizard = new WizardAddProtection(conn, NewJob("New"), false, true))
            {
                // Yes to the merge's questions (the destination is on the drive backed up; its room).
                yes.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) f.DialogResult = DialogResult.Yes; };
                yes.Start();
                // Show rather than ShowDialog, so the steps below run straight on without a modal
                // loop.
                wizard.Show();
                wizard.WizardPages.OfType<WizPageProtectionWelcome>().Single().Next();
                // Captured after the welcome page, so check can compare against the job then being
                // defined.
                ImageJob defined = wizard.GetCurrentJob();
                WizPageAddToExisting page = wizard.WizardPages.OfType<WizPageAddToExisting>().Single();
                // The page is made visible and activated by hand before its Next is called.
                page.Visible = true;
                page.Activate();
                // Next adds the new drive to Base and must report success.
                Assert.True(page.Next());
                check(wizard, defined, page);
            }
        }

        [Fact]
        public void DefiningANewJobAfterAddingToAnExistingOneShowsItsSecurityPageAgain()
        {
            AfterAddingToAnExistingJob((wizard, defined, page) =>
            {
                ((RadioButton)page.Controls.Find("m_rbDefineNew", true).Single()).Checked = true;
                page.Next();
                // The file and folder pages' security page comes first and stays hidden; the drive backup's shows.
                Assert.Equal(new[] { false, true }, wizard.WizardPages.OfType<WizPageSecurityOptions>().Select(p => p.ShowPage));
            });
        }

        [Fact]
        public void GoingBackFromAddingToAnExistingJobGivesTheEarlierPagesTheJobBeingDefined()
        {
            AfterAddingToAnExistingJob((wizard, defined, page) =>
            {
                // Else the merged job would come back to this page as the job to add, its old drives counted as new.
                page.Back();
                // Assert.Same: the very object captured before the page, not an equal one.
                Assert.Same(defined, wizard.GetCurrentJob());
            });
        }

        [Fact]
        public void TheDialogTesterOpenedWithoutAConnectionGivesTheEventsDialogItsConnectedEngine()
        {
            VProConnection shown = null;
            using (DlgTest tester = new DlgTest(null))
            {
                tester.Shown += delegate
                {
                    // Selecting this item and pressing button1 opens the events dialog from the
                    // tester.
                    Find<ListBox>(tester, "lbxWizards").SelectedItem = "View Events Dialog";
                    Answering(f =>
                    {
                        // Takes the events page's connection from the opened dialog, then cancels
                        // it.
                        shown = All(f).OfType<AdvPageEvents>().Single().Connection;
                        return DialogResult.Cancel;
                    }, () => Find<Button>(tester, "button1").PerformClick(), tester);
                    tester.Close();
                };
                tester.ShowDialog();
            }
            // Although the tester was given null, the events page must hold a connected engine.
            Assert.True(shown.IsConnected);
        }

        [Fact]
        public void BackUpNowIsRefusedWhileTheLicenceIsExpired()
        {
            ImageJob job = NewJob("Now");
            protector.AddImageJob(job);
            // Precondition: the licence is expired, so the run below takes the refused path.
            Assert.True(VProUtils.IsProductExpired(conn));

            // The refusal shows as a dialog, which is closed and recorded.
            List<string> dialogs = WithDialogsClosed(() => VProUtils.RunJob(null, conn, job, false));

            Assert.NotEmpty(dialogs);
            // Nothing was written to the destination, and no volume has an image.
            Assert.Empty(Directory.GetFiles(folder));
            Assert.All(conn.Volumes, v => Assert.Empty(v.Images));
        }

        [Fact]
        public void RecoveryPointsFollowAJobToItsNewDestination()
        {
            ImageJob job = NewJob("Moved");
            protector.AddImageJob(job);
            // One full run leaves one recovery point in folder.
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            string newFolder = Path.Combine(folder, "new");
            // Every volume of the job is pointed at the new folder before the move is planned.
            foreach (object volumeId in job.Volumes)
                job.set_Location(volumeId, new FolderLocationClass { Path = newFolder });

            DlgConfirmMoveBackup dlg = new DlgConfirmMoveBackup(conn, new ArrayList { job }, newFolder, new Hashtable(), false);
            // Exactly one pair to move, its key and value passed to MovePoint.
            var moves = dlg.GetPointsToMove(false);
            Assert.Single(moves);
            DlgConfirmMoveBackup.MovePoint(moves[0].Key, moves[0].Value);

            Assert.Single(Directory.GetFiles(newFolder));
            Assert.Empty(Directory.GetFiles(folder));
            // A second call finds nothing left to move.
            Assert.Empty(dlg.GetPointsToMove(false));
        }

        [Fact]
        public void FinishSummaryNamesDrivesDestinationAndSchedule()
        {
            ImageJob job = NewJob("Summary");
            job.Task = VProUtils.GetDefaultSchedule(job.Type, null, null, null);
            // Passing true takes in the schedule text; the call with false below leaves it out.
            string info = ProtectorUtils.GetCreateFinishInfo(conn, job, true, false);
            Assert.Contains("Summary", info);
            Assert.Contains(folder, info);
            Assert.Contains(VProUtils.GetScheduleSummaryText(job.Type, eINTERVAL.NONE, job.Task, true, null, false, null), info);
            Assert.DoesNotContain(VProUtils.GetScheduleSummaryText(job.Type, eINTERVAL.NONE, job.Task, true, null, false, null), ProtectorUtils.GetCreateFinishInfo(conn, job, false));
        }

        [Fact]
        public void SizesScheduleTextAndFormattedStrings()
        {
            // Below a kilobyte the size is shown in plain bytes.
            Assert.Equal("512 bytes", UIMainUtils.GetSizeString(512));
            // 3 shifted left by 29 is 1,610,612,736 bytes, 1.5 times 2 to the 30th, shown as 1.50
            // GB in the current culture's N2 format.
            Assert.Equal((1.5).ToString("N2") + " GB", UIMainUtils.GetSizeString(3UL << 29));

            // 0x22 sets two bits of the days mask, so the days text below splits into two names.
            Task task = new TaskClass { StartDateTime = new DateTime(2024, 1, 1, 18, 0, 0), RepeatInterval = eINTERVAL.eINTERVAL_SELECTED_DAYS, RepeatOnDays = 0x22 };
            string days = VProUtils.GetDaysText(0x22);
            Assert.Equal(2, days.Split(',').Length);
            // The weekly label filled with the days and the start time in the fixed short time
            // format.
            Assert.Equal(VPro.Resources.StringTable.Format("LABEL_SCHEDULE_WEEKLY_AT", days, task.StartDateTime.ToString("t", VProUtils.GetFixedDateTimeFormatInfo())),
                VProUtils.GetScheduleSummaryText(eIMAGE_TYPE.eIMAGE_TYPE_FULL, eINTERVAL.NONE, task, true, null, false, null));

            // Resource formats fill their placeholders: here a size, below a recovery point's file
            // name.
            Assert.Equal("7 MB", VPro.GaldaLia.Resources.StringTable.Format("SIZE_MB", 7));
            Assert.Equal("Cannot mount recovery point: x.v2i", new VPro.Result("ERR_CANNOT_MOUNT_RECOVERY_POINT", "x.v2i").Message);
        }
    }
}
