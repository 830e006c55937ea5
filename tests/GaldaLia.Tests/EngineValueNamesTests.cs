using System.Linq;
using System.Windows.Forms;
using UI.Controls;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Engine values the console names differently in different places.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void EditSettingsOfAnEasySetupJobShowsItsEncryptionStrength()
        {
            // Encrypted as easy setup stores it: the password and AES-256.
            ImageJob job = NewJob("Secure");
            job.Password = "0123456789abcdef";
            job.Encryption = eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_AES_256;
            protector.AddImageJob(job);
            int strength = -1;
            bool next = false;
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                wizard.Shown += delegate
                {
                    WizPageSecurityOptions page = wizard.WizardPages.OfType<WizPageSecurityOptions>().Single();
                    wizard.GoToPage(page.Name);
                    Pump();
                    strength = Find<ComboBox>(page, "cbxEncryptionType").SelectedIndex;
                    next = Find<Button>(wizard, "btnNext").Enabled;
                    wizard.Close();
                };
                wizard.ShowDialog();
            }
            // AES-256 must show as index 1 of the encryption list.
            Assert.Equal(1, strength);
            // Next stays enabled, so the stored password is accepted as it is.
            Assert.True(next);
        }

        [Fact]
        public void HistoryOffersTheCommandsOfAGoodRecoveryPoint()
        {
            ImageJob job = NewJob("Nightly");
            protector.AddImageJob(job);
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            using (Form form = new Form())
            {
                AdvPageHistory page = new AdvPageHistory(form, conn) { Dock = DockStyle.Fill, TaskGroup = new PelvetroSidebarGroup("History") };
                form.Controls.Add(page);
                // Set before the form is shown; each Pump lets queued messages run before the next
                // step.
                page.Initialized = true;
                form.Show();
                Pump();
                page.SetInitialMenuState();
                Pump();
                // A point must be selected for its commands to be enabled.
                Assert.NotEmpty(page.ListView.SelectedItems);
                Assert.All(new[] { page.TASK_EXPLORE, page.TASK_RECOVER_DRIVE, page.TASK_RECOVER_FILES, page.TASK_ARCHIVE },
                    task => Assert.True(page.TaskMenuItems[task].Enabled));
            }
        }
    }
}
