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
            DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile(conn, null);
            dlg.Shown += delegate
            {
                Find<RadioButton>(dlg, "m_rbAlternate").Checked = true;
                Find<TextBox>(dlg, "m_tbFolder").Text = folder;
                Find<Button>(dlg, "m_btnRestore").PerformClick();
                dlg.Close();
            };
            List<string> messages = WithDialogsClosed(() => dlg.ShowDialog(), dlg);
            Assert.Empty(messages);
            Assert.Equal(folder, dlg.FolderName);
        }

        [Fact]
        public void AFolderNameAloneIsTakenInTheDocumentsFolder()
        {
            string name = Path.GetFileName(folder);
            string documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
            Directory.CreateDirectory(documents);
            try
            {
                DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile(conn, null);
                dlg.Shown += delegate
                {
                    Find<RadioButton>(dlg, "m_rbAlternate").Checked = true;
                    Find<TextBox>(dlg, "m_tbFolder").Text = name;
                    Find<Button>(dlg, "m_btnRestore").PerformClick();
                    dlg.Close();
                };
                // The folder is there, so no offer to create one elsewhere.
                Assert.Empty(WithDialogsClosed(() => dlg.ShowDialog(), dlg));
                Assert.Equal(documents, dlg.FolderName);
            }
            finally
            {
                Directory.Delete(documents);
            }
        }
    }
}
