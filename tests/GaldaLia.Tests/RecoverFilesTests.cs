using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover files: the search dialog as the history list opens it on a chosen recovery point.</summary>
    public class RecoverFilesTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Mount.UnMountAllImages();
            Directory.Delete(folder, true);
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        [Fact]
        public void FilesFoundInARecoveryPointAreRecoveredToTheirOriginalFolder()
        {
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            VProConnection conn = new VProConnection(protector, null);
            // The original drive is a folder with a trailing separator, so recovering to the
            // original location writes under the test folder.
            string image = Path.Combine(folder, "C_Drive001.v2i"), drive = Path.Combine(folder, "drive") + "/";
            Directory.CreateDirectory(folder);
            // The image is a zip archive whose image.ini names this machine. Every other entry
            // holds its own name, which the asserts below read back.
            using (ZipArchive zip = ZipFile.Open(image, ZipArchiveMode.Create))
                foreach (string entry in new[] { "image.ini", "Docs/letter.txt", "Docs/list.txt", "notes.doc" })
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(entry).Open())) w.Write(entry == "image.ini" ? "Machine=" + Environment.MachineName : entry);
            ImageClass point = new ImageClass { Timestamp = DateTime.UtcNow, Type = eIMAGE_TYPE.IMAGE_TYPE_FULL, State = eIMAGE_STATE.STATE_OK,
                Filename = image, DisplayFilename = image, OriginalDriveLetter = drive, Location = new FolderLocationClass { Path = folder, DisplayFilename = image } };

            List<string> messages = new List<string>();
            // Shown and left undisposed, as its callers do (on Mono, disposing it after closing meets a disposed font).
            DlgFileFolder dlg = new DlgFileFolder(conn) { DefaultRestorePointItem = new RestorePointItem(conn, conn.Volumes.Cast<Volume>().First(), point) };
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != dlg).ToArray())
                    {
                        DlgFileFolderRestoreFile restore = form as DlgFileFolderRestoreFile;
                        if (restore != null)
                        {
                            // The restore dialog is answered, not closed, and continue keeps it
                            // out of the messages.
                            Find<RadioButton>(restore, "m_rbOriginal").Checked = true;
                            Find<Button>(restore, "m_btnRestore").PerformClick();
                            continue;
                        }
                        messages.Add(form.Text);
                        form.Close();
                    }
                };
                dlg.Shown += delegate
                {
                    Button search = Find<Button>(dlg, "m_btnSearch");
                    // The button's text changes while a search runs; the loop waits up to 20
                    // seconds for it to come back.
                    string idle = search.Text;
                    Find<ComboBox>(dlg, "m_cobSearchText").Text = "*.txt";
                    search.PerformClick();
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (search.Text != idle && DateTime.Now < end) Application.DoEvents();
                    // Only the .txt entries match the search, so notes.doc is never selected and
                    // never recovered.
                    foreach (ListViewItem item in Find<ListView>(dlg, "m_listView").Items) item.Selected = true;
                    Find<ToolStrip>(dlg, "m_baseMenu").Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>())
                        .Single(i => i.Name == "m_menuItemRecoverFiles").PerformClick();
                    // The dialog is closed from inside Shown, once the recovery has been asked
                    // for, so that ShowDialog returns.
                    dlg.Close();
                };
                timer.Start();
                dlg.ShowDialog();
            }

            // Exactly one message must come up, bearing the dialog's own title.
            Assert.Equal(new[] { dlg.Text }, messages); // the one message: files recovered
            Assert.Equal("Docs/letter.txt", File.ReadAllText(Path.Combine(drive, "Docs", "letter.txt")));
            Assert.Equal("Docs/list.txt", File.ReadAllText(Path.Combine(drive, "Docs", "list.txt")));
            Assert.False(File.Exists(Path.Combine(drive, "notes.doc")));
        }
    }
}
