using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover files > Recover, to another folder the user names.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void AFolderOnThisMachineIsTakenAsTheAlternateFolder()
        {
            Assert.Equal(folder, AlternateFolderTaken(folder));
        }

        [Fact]
        public void AFolderNameAloneIsTakenInTheDocumentsFolder()
        {
            string name = Path.GetFileName(folder);
            string documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
            Directory.CreateDirectory(documents);
            try
            {
                // The folder is there, so no offer to create one elsewhere.
                Assert.Equal(documents, AlternateFolderTaken(name));
            }
            finally
            {
                Directory.Delete(documents);
            }
        }

        /// <summary>Recover with the alternate folder typed as given; no message comes up. Returns the folder taken.</summary>
        private string AlternateFolderTaken(string typed)
        {
            DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile(conn, null);
            dlg.Shown += delegate
            {
                Find<RadioButton>(dlg, "m_rbAlternate").Checked = true;
                Find<TextBox>(dlg, "m_tbFolder").Text = typed;
                Find<Button>(dlg, "m_btnRestore").PerformClick();
                dlg.Close();
            };
            Assert.Empty(WithDialogsClosed(() => dlg.ShowDialog(), dlg));
            return dlg.FolderName;
        }
    }
}
