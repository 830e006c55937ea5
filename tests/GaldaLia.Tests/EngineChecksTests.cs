using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VPro.Resources;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>What the console makes of the engine's notices, destination checks, policy levels and job passwords.</summary>
    public partial class GaldaLiaTests
    {
        /// <summary>
        /// The control itself, then all its descendants depth first.
        /// </summary>
        static IEnumerable<Control> All(Control c) { return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All)); }

        /// <summary>Runs the action, handing every other modal form that comes up to answer, which gives its result;
        /// returns their texts.</summary>
        static List<string> Answering(Func<Form, DialogResult> answer, Action action, Form except = null)
        {
            List<string> asked = new List<string>();
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // Copied to an array because setting DialogResult closes the form and changes
                    // OpenForms while it is enumerated. A form answered None stays open and is
                    // seen again on the next tick.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f != except).ToArray())
                    {
                        // All control texts joined, so tests can look for words anywhere in the
                        // form.
                        asked.Add(string.Join(" ", All(form).Select(c => c.Text)));
                        form.DialogResult = answer(form);
                    }
                };
                // Polls every 200 ms while the action runs; the timer is disposed when the action
                // returns, so nothing is answered afterwards.
                timer.Start();
                action();
            }
            return asked;
        }

        /// <summary>Shows the dialog, lets the edit run and presses the button, answering Yes to every question.</summary>
        static void Confirm(Form dialog, Action edit, Func<Button> button)
        {
            // The edit and click run from Shown because ShowDialog blocks. If the button leaves
            // the dialog open, it is closed so ShowDialog returns and the test cannot hang.
            dialog.Shown += delegate
            {
                edit();
                button().PerformClick();
                if (dialog.Visible) dialog.Close();
            };
            // The dialog under test is excluded, so only the questions it raises are answered Yes.
            Answering(f => DialogResult.Yes, () => dialog.ShowDialog(), dialog);
        }

        [Fact]
        public void LogFileOptionsAreTestedWithANoticeInTheFile()
        {
            string log = Path.Combine(folder, "notices.log");
            using (RADOptions options = new RADOptions(conn, "localhost"))
                Confirm(options, () =>
                {
                    options.ShowPage("RADPageOptionsNotLog");
                    options.Controls.Find("m_tbFile", true).Single().Text = log;
                }, () => options.FinishButton);

            // Finishing with a log file writes the test notice into it.
            Assert.Contains(StringTable.GetString("NOTIFY_TEST_SUBJECT"), File.ReadAllText(log));

            // Reopened, the page shows the log's folder, the location it checks and saves.
            string shown = null;
            using (RADOptions options = new RADOptions(conn, "localhost"))
                Confirm(options, () =>
                {
                    options.ShowPage("RADPageOptionsNotLog");
                    shown = options.Controls.Find("m_tbFile", true).Single().Text;
                }, () => options.FinishButton);
            // The page shows only the folder, with a trailing separator, not the file name.
            Assert.Equal(folder + Path.DirectorySeparatorChar, shown);
        }

        [Fact]
        public void AnsweringNoToTheComputerNameWarningKeepsTheName()
        {
            // Starts on, so the test can show that answering No keeps it on.
            protector.PrependUniqueFileName = true;
            using (RADOptions options = new RADOptions(conn, "localhost"))
            {
                options.Shown += delegate
                {
                    options.Controls.Find("m_chkbxComputerName", true).Cast<CheckBox>().Single().Checked = false;
                    options.FinishButton.PerformClick();
                    if (options.Visible) options.Close();
                };
                Answering(f => DialogResult.No, () => options.ShowDialog(), options);
            }
            Assert.True(protector.PrependUniqueFileName);
        }

        [Fact]
        public void FolderNamesWithADashAfterABackslashAreChecked()
        {
            // "2024\my-backups" must fail while "123-456\folder" passes.
            Assert.False(ProtectorUtils.IsValidHiddenFormat(@"2024\my-backups"));
            Assert.True(ProtectorUtils.IsValidHiddenFormat(@"123-456\folder"));
        }

        [Fact]
        public void RestorePointsOfEverySetAreCounted()
        {
            Volume volume = conn.Volumes.First();
            ImageRangeItem item = new ImageRangeItem(conn, volume, new ImageClass { Type = eIMAGE_TYPE.IMAGETYPE_BASE });
            ImageSet later = new ImageSet(conn, volume, new ImageClass { Type = eIMAGE_TYPE.IMAGETYPE_BASE });
            later.addIncremental(new ImageClass { Type = eIMAGE_TYPE.IMAGE_INCREMENTAL });
            item.alImageSet.Add(later);
            // Three points: the item's base, plus the later set's base and incremental.
            Assert.Equal(3, item.iRestorePoints);
        }

        [Fact]
        public void DestinationWithWildcardsIsRefused()
        {
            bool create = false, valid = true;
            using (Form owner = new Form())
            {
                // ValidateLocation shows a message naming the path; it is answered OK.
                List<string> shown = Answering(f => DialogResult.OK, () => valid = ProtectorUtils.ValidateLocation(conn, owner,
                    new FolderLocationClass { Path = "bad*dest?" }, new LocationConstraintsClass(), ref create, null));
                Assert.False(valid);
                Assert.Contains(shown, s => s.Contains("bad*dest?"));
            }
        }

        [Fact]
        public void OffsiteFolderChosenInTheWizardGoesIntoTheJob()
        {
            ImageJob job = NewJob("Checked");
            string offsite = Path.Combine(folder, "offsite");
            using (DlgOffsiteSettings dlg = new DlgOffsiteSettings(conn, job, false))
                Confirm(dlg, () =>
                {
                    dlg.Controls.Find("m_chkEnableOffsite", true).Cast<CheckBox>().Single().Checked = true;
                    dlg.Controls.Find("m_ucDestination1", true).Cast<UCtrlDestinationDetails>().Single().FolderPath = offsite;
                }, () => dlg.Controls.Find("m_btnOk", true).Cast<Button>().Single());

            // Exactly one offsite location, the folder chosen in the dialog.
            Assert.Equal(offsite, ((IImageLocation)((object[])((IImageJob5)job).OffsiteCopyLocations).Single()).Path);
        }

        [Fact]
        public void OffsiteSettingsOpenForAJobWithoutEventMonitors()
        {
            ImageJob job = NewJob("Checked");
            // The dialog must open and save with no monitor list at all.
            job.EventMonitors = null;
            using (DlgOffsiteSettings dlg = new DlgOffsiteSettings(conn, job, false))
                Confirm(dlg, () =>
                {
                    dlg.Controls.Find("m_chkEnableOffsite", true).Cast<CheckBox>().Single().Checked = true;
                    dlg.Controls.Find("m_ucDestination1", true).Cast<UCtrlDestinationDetails>().Single().FolderPath = Path.Combine(folder, "offsite");
                }, () => dlg.Controls.Find("m_btnOk", true).Cast<Button>().Single());

            // A job with no offsite copies yet starts with the copy triggered by a new drive: its one monitor.
            Assert.Single((object[])job.EventMonitors);
        }

        [Fact]
        public void DriveIsNotProtectedUntilItHasARecoveryPoint()
        {
            ImageJob job = NewJob("Checked");
            // Every drive of the computer, so none is left out of the overall status.
            job.Volumes = conn.Volumes.Select(v => (object)v.ID).ToArray();
            protector.AddImageJob(job);
            object volume = conn.GetVolume((string)job.Volumes[0]);
            conn.ComputerPolicyRefresh();
            // No drive has a recovery point yet, so the computer is red and the drive not
            // protected.
            Assert.Equal(ComputerOverallStatus.RED, conn.OverallComputerStatus);
            Assert.Equal((int)VProUtils.ICON_INDEX.NOT_PROTECTED_INDEX, VProUtils.GetAlertStatusForVolume(conn, volume));

            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            conn.ComputerPolicyRefresh();
            Assert.Equal(ComputerOverallStatus.GREEN, conn.OverallComputerStatus);
            // The volume is fetched again after the run rather than reusing the earlier object.
            Assert.Equal((int)VProUtils.ICON_INDEX.PROTECTED_INDEX, VProUtils.GetAlertStatusForVolume(conn, conn.GetVolume((string)job.Volumes[0])));
        }

        [Fact]
        public void EditSettingsOfARecoveryPointSetGoesPastItsDrives()
        {
            ImageJob job = NewJob("Set");
            // An incremental job makes a recovery point set.
            job.IncrementalSupport = true;
            protector.AddImageJob(job);
            bool drivesFirst = false, drivesShown = true;
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                WizPageProtectionVolumes drives = wizard.WizardPages.OfType<WizPageProtectionVolumes>().Single();
                wizard.Shown += delegate
                {
                    Pump();
                    drivesFirst = drives.Visible;
                    wizard.Controls.Find("btnNext", true).Cast<Button>().Single().PerformClick();
                    drivesShown = drives.Visible;
                    wizard.Close();
                };
                // Empty means no message came up while moving past the drives.
                Assert.Empty(Answering(f => DialogResult.OK, () => wizard.ShowDialog(), wizard));
            }
            Assert.True(drivesFirst);
            Assert.False(drivesShown);
        }

        [Fact]
        public void SummaryShowsAPasswordProtectedJob()
        {
            ImageJob job = NewJob("Checked");
            // The summary marks the option with ": [X]" only when the job has a password.
            string protectedLine = StringTable.GetString("LABEL_FINISH_USE_PWD") + ": [X]";
            Assert.DoesNotContain(protectedLine, ProtectorUtils.GetCreateFinishInfo(conn, job, false));
            job.Password = "secret";
            Assert.Contains(protectedLine, ProtectorUtils.GetCreateFinishInfo(conn, job, false));
        }

        [Fact]
        public void CopyingRecoveryPointsStopsAtTheLicenceWithItsMessage()
        {
            // No owner window and an empty job list; only the licence message is expected.
            List<string> shown = Answering(f => DialogResult.OK, () => UIMainUtils.RunArchiveImageJobDlg(IntPtr.Zero, protector, new object[0], false, false));
            Assert.Contains(shown, s => s.Contains("licence is not valid"));
        }
    }
}
