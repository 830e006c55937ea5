using System.Collections;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests
    {
        [Fact]
        public void EditSettingsOfTheDocumentsJobShowsItsFoldersChecked()
        {
            // The documents job as easy setup saves it: the predefined folders.
            ImageJob job = new ImageJobClass { DisplayName = "Documents" };
            UIMainUtils.InitFileImageJob(job);
            UIMainUtils.PopulateFileBackupItems(new ArrayList(UIMainUtils.GetPredefinedFolders()), (FileBackup.FileBackup)(job as IImageJob3).FileBackup);
            ListViewItem[] rows = null;
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                wizard.Shown += delegate
                {
                    rows = Find<ListView>(wizard, "m_lvList").Items.OfType<FolderSelection>().ToArray();
                    wizard.Close();
                };
                wizard.ShowDialog();
            }
            // One row a folder, the job's own checked: the file-and-folder page, not the drives page.
            Assert.Equal(UIMainUtils.GetPredefinedFolders().Select(f => f.FolderName), rows.Select(r => ((FolderSelection)r).FolderName));
            Assert.All(rows, r => Assert.True(r.Checked));
        }
    }
}
