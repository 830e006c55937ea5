using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>
    /// Recovery points on disk (made by the granular tests' script) in Recover my computer's
    /// selection, which Convert and Copy recovery points show too: by date and by system from a
    /// job's destination folder, by file name from another folder.
    /// </summary>
    public class RecoveryPointsOnDiskTests : IDisposable
    {
        /// <summary>
        /// The job's destination; picked, a folder inside it, serves as the other folder.
        /// </summary>
        readonly string dest = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        readonly string picked;
        readonly DlgRestorePointsDate dlg;
        readonly UCtrlRecPointSelection selection;
        // Closes and notes any message that would stop a step (none is expected).
        readonly Timer closer = new Timer { Interval = 200 };
        readonly List<string> messages = new List<string>();

        public RecoveryPointsOnDiskTests()
        {
            // Both folders get the script's points, so each view can tell which folder a file came
            // from.
            picked = Path.Combine(dest, "picked");
            foreach (string dir in new[] { dest, picked })
                GaldaLiaTests.MakeRecoveryPoints(dir);
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            VProConnection conn = new VProConnection(protector, null);
            ImageJob job = new ImageJobClass { DisplayName = "Nightly" };
            string volume = conn.Volumes.First().ID;
            job.Volumes = new object[] { volume };
            job.set_Location(volume, new FolderLocationClass { Path = dest });
            protector.AddImageJob(job);
            closer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    messages.Add(form.Text);
                    form.Close();
                }
            };
            // Started before the dialog is shown, so messages raised while it loads are noted too.
            closer.Start();
            dlg = new DlgRestorePointsDate(conn);
            dlg.Show();
            selection = Find<UCtrlRecPointSelection>("m_uCtrlRecPointSelection");
            // Lets the dialog load its list before a test reads it.
            GaldaLiaTests.Pump();
        }

        public void Dispose()
        {
            closer.Dispose();
            dlg.Close();
            Directory.Delete(dest, true);
        }

        T Find<T>(string name) where T : Control
        {
            return (T)dlg.Controls.Find(name, true).Single();
        }

        string[] SelectedFiles()
        {
            return selection.SelectedRestorePointItem.alImageRestorePoints.Cast<ImageRestorePoint>().Select(p => p.Image.Filename).ToArray();
        }

        [Fact]
        public void PointsInAJobsDestinationAreListedByDateAndBySystemAndOpen()
        {
            selection.ViewAllRecoveryPoint = true;
            ListView dates = Find<ListView>("m_lvRecPoints");
            // The point with three images is the one of several drives.
            dates.Items.Cast<RestorePointItem>().Single(i => i.alImageRestorePoints.Count == 3).Selected = true;
            Assert.True(selection.Next());
            Assert.Equal(new[] { "C", "E", "F" }.Select(d => Path.Combine(dest, d + "_Drive001.v2i")), SelectedFiles().OrderBy(f => f));

            Find<ComboBox>("m_cmbxViewBy").SelectedIndex = 2;
            GaldaLiaTests.Pump();
            ListViewItem[] volumes = Find<ListView>("m_listView").Items.Cast<ListViewItem>().ToArray();
            Assert.NotEmpty(volumes);
            // Column 2 holds the image path; every row must come from the job's destination, not
            // from picked.
            Assert.All(volumes, v => Assert.StartsWith(dest, v.SubItems[2].Text));
            Assert.Empty(messages);
        }

        [Fact]
        public void ASystemIndexOrImagePickedByNameOpens()
        {
            // Index 1 is the view by file name.
            Find<ComboBox>("m_cmbxViewBy").SelectedIndex = 1;
            TextBox name = Find<TextBox>("m_tbFilename");
            foreach (string file in new[] { "SERVER1.sv2i", "F_Drive001.v2i" })
            {
                name.Text = Path.Combine(picked, file);
                Assert.True(selection.Next());
                // A system index picked by name opens as its C drive image alone; an image opens
                // as itself.
                Assert.Equal(new[] { Path.Combine(picked, file.EndsWith(".sv2i") ? "C_Drive001.v2i" : file) }, SelectedFiles());
            }
            Assert.Empty(messages);
        }

        [Fact]
        public void ASystemIndexPickedInTheSystemViewIsTheSelection()
        {
            File.SetLastWriteTimeUtc(Path.Combine(dest, "SERVER1.sv2i"), new DateTime(2020, 1, 1)); // the latest index is SERVER2's
            Find<ComboBox>("m_cmbxViewBy").SelectedIndex = 2;
            GaldaLiaTests.Pump();
            // The alternate index must win over the view's own latest index.
            Find<RadioButton>("m_rbUseAlternate").Checked = true;
            Find<TextBox>("m_txbSystemIndex").Text = Path.Combine(picked, "SERVER1.sv2i");
            Assert.True(selection.Next());
            Assert.Equal(new[] { "C_Drive001.v2i", "E_Drive001.v2i", "F_Drive001.v2i" }, SelectedFiles().Select(Path.GetFileName).OrderBy(f => f));
            Assert.Empty(messages);
        }

        [Fact]
        public void AnEncryptedPointOpensWithThePasswordTyped()
        {
            // The closer would shut the password prompt, so it is stopped and the typer answers
            // instead.
            closer.Stop();
            bool okBesideCancel = false;
            selection.ViewAllRecoveryPoint = true;
            // The point with a single image is the encrypted one.
            Find<ListView>("m_lvRecPoints").Items.Cast<RestorePointItem>().Single(i => i.alImageRestorePoints.Count == 1).Selected = true;
            using (Timer typer = new Timer { Interval = 200 })
            {
                typer.Tick += delegate
                {
                    foreach (DlgImgPassword prompt in Application.OpenForms.OfType<DlgImgPassword>().ToArray())
                    {
                        System.Security.SecureString typed = new System.Security.SecureString();
                        foreach (char c in "secret") typed.AppendChar(c);
                        ((UI.Controls.SecureTextBox)prompt.Controls.Find("tbPassword", true).Single()).SecureText = typed;
                        Button ok = (Button)prompt.Controls.Find("btnOk", true).Single();
                        // OK must not overlap Cancel in the prompt's layout.
                        okBesideCancel = !ok.Bounds.IntersectsWith(prompt.Controls.Find("btnCancel", true).Single().Bounds);
                        ok.PerformClick();
                    }
                };
                typer.Start();
                Assert.True(selection.Next());
            }
            Assert.Equal(new[] { Path.Combine(dest, "G_Drive001.v2i") }, SelectedFiles());
            Assert.True(okBesideCancel);
        }
    }
}
