using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover files > Recover, to another folder the user names.</summary>
    public class RecoverToFolderTests
    {
        [Fact]
        public void AFolderOnThisMachineIsTakenAsTheAlternateFolder()
        {
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            List<string> messages = new List<string>();
            DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile(new VProConnection(protector, null), null);
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != dlg).ToArray())
                    {
                        messages.Add(form.Text);
                        form.Close();
                    }
                };
                dlg.Shown += delegate
                {
                    ((RadioButton)dlg.Controls.Find("m_rbAlternate", true).Single()).Checked = true;
                    dlg.Controls.Find("m_tbFolder", true).Single().Text = folder;
                    ((Button)dlg.Controls.Find("m_btnRestore", true).Single()).PerformClick();
                    dlg.Close();
                };
                closer.Start();
                dlg.ShowDialog();
            }
            Assert.Empty(messages);
            Assert.Equal(folder, dlg.FolderName);
            Directory.Delete(folder);
        }
    }
}
