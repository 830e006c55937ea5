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

        [Fact]
        public void ExcludedFoldersTickedInAdvancedOptionsShowTickedWhenReopened()
        {
            ImageJob job = DocumentsJob();
            // Shows the dialog as the job's properties page does, returns its boxes and ticks them so before OK.
            bool[] Reopen(bool[] ticked)
            {
                bool[] shown = null;
                using (DlgFileFolderAdvOptions dlg = new DlgFileFolderAdvOptions(conn, job))
                {
                    dlg.Shown += delegate
                    {
                        CheckBox[] boxes = new[] { "m_cbxWindows", "m_cbxProgramFiles", "m_cbxTemporary", "m_cbxInternetCache" }.Select(n => Find<CheckBox>(dlg, n)).ToArray();
                        shown = boxes.Select(b => b.Checked).ToArray();
                        for (int i = 0; i < boxes.Length; i++) boxes[i].Checked = ticked[i];
                        Find<Button>(dlg, "m_btnOK").PerformClick();
                    };
                    Assert.Empty(Answering(f => DialogResult.OK, () => dlg.ShowDialog(), dlg));
                }
                return shown;
            }
            // Here the Windows, program files and Internet cache folders are all "", so they go together.
            bool[] some = { true, true, false, true }, others = { false, false, true, false };
            Reopen(some);
            Assert.Equal(some, Reopen(others));
            Assert.Equal(others, Reopen(others));
        }
    }
}
