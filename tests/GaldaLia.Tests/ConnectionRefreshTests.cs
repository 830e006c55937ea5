using System;
using System.Linq;
using System.Reflection;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests
    {
        [Fact]
        public void AJobRenamedInEditSettingsReachesTheJobLists()
        {
            ImageJob job = NewJob("Nightly");
            protector.AddImageJob(job);
            // Validated before subscribing, so only the refresh after the rename sets listed.
            conn.ValidateConnection();
            string[] listed = null;
            conn.ImageJobsChanged += c => listed = c.Jobs.Select(j => j.DisplayName).ToArray();
            bool finished = false;
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                // Edited from Shown because ShowDialog blocks until the wizard closes.
                wizard.Shown += delegate
                {
                    wizard.GetCurrentJob().DisplayName = "Weekly";
                    finished = wizard.WizardPages.OfType<WizPageProtectionFinish>().Single().Finish();
                    wizard.Close();
                };
                wizard.ShowDialog();
            }
            Assert.True(finished);
            conn.ValidateConnection();
            // listed stays null if ImageJobsChanged never fires.
            Assert.Contains("Weekly", listed);
        }

        [Fact]
        public void TheDrivesPageNoLongerHearsVolumeChangesOnceTheWizardClosesAfterAJobChange()
        {
            ImageJob job = NewJob("Nightly");
            protector.AddImageJob(job);
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                wizard.Show();
                // Lets the shown wizard handle its pending messages before the job is swapped.
                Pump();
                wizard.SetCurrentJob(NewJob("Other"));
                wizard.WizardPages.OfType<WizPageProtectionVolumes>().Single().Activate();
                wizard.Close();
            }
            // The event's backing field, read by reflection, is null when no handler is left,
            // hence the empty array.
            Delegate handlers = (Delegate)typeof(VProConnection).GetField("VolumesChanged", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(conn);
            Assert.DoesNotContain(handlers?.GetInvocationList() ?? new Delegate[0], d => d.Target is WizPageVolume);
        }

        [Fact]
        public void RescanDisksRecomputesTheStatusWithPointsPutInADestination()
        {
            ImageJob job = NewJob("Nightly");
            protector.AddImageJob(job);
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            conn.JobCompleted();
            // After one full backup of the job's drives the computer is green.
            Assert.Equal(ComputerOverallStatus.GREEN, conn.OverallComputerStatus);
            // Points of another computer's drives, which no job backs up.
            MakeRecoveryPoints(folder);
            conn.RescanDisks();
            Assert.Equal(ComputerOverallStatus.ORANGE, conn.OverallComputerStatus);
        }
    }
}
