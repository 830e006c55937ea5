/*
 * Builds file backup jobs over a Docs folder in the test's temp folder and drives the console's
 * file dialogs against them. The dialogs covered are the preview of a job's files, the advanced
 * search, the restore folder browser, deleting a backed-up version and importing a moved catalog.
 * DocumentsJob writes the files and makes a job with one Docs selector that takes in subfolders.
 * BackUp writes that job's catalog under Backups, which the later search, browse, delete and
 * import steps read. Most tests put a fresh GUID token into file names, so their searches match
 * only their own files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>The file backup engine's jobs in the console: the preview of a file job, and behind the licence the
    /// advanced search, the folder browser, the delete and the import of backed-up files.</summary>
    public partial class GaldaLiaTests
    {
        /// <summary>A file job of the folder Docs holding the files (each file's text is its name), as the console makes it.</summary>
        ImageJob DocumentsJob(params string[] files)
        {
            // Files go under Docs with their subfolders created first; each file's text is the
            // relative path given, so its length in bytes equals that string's length, which the
            // preview's total relies on.
            string docs = Path.Combine(folder, "Docs");
            foreach (string file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(docs, file)));
                File.WriteAllText(Path.Combine(docs, file), file);
            }
            // InitFileImageJob has to run before the job's FileBackup is read and filled two lines
            // below.
            ImageJob job = new ImageJobClass { DisplayName = "Documents" };
            UIMainUtils.InitFileImageJob(job);
            // One selector, Docs with subfolders, so the backup takes every file written above.
            UIMainUtils.PopulateFileBackupItems(new ArrayList { new FolderSelection(docs) { IncludeSubfolders = true } }, (FileBackup.FileBackup)(job as IImageJob3).FileBackup);
            return job;
        }

        /// <summary>The engine's backup run of the job into Backups, which the program's licence refuses.</summary>
        void BackUp(ImageJob job)
        {
            ((FileBackup.FileBackup)(job as IImageJob3).FileBackup).UpdateCatalog(Path.Combine(folder, "Backups"));
        }

        [Fact]
        public void PreviewFromEditSettingsListsTheJobsFilesOfItsTypesAndTheirSize()
        {
            // Docs limited to pictures, and a type of the user's ticked in the list (every drive), but not in Docs/Skip.
            string token = Guid.NewGuid().ToString("N"), docs = Path.Combine(folder, "Docs");
            // Five files: two pictures, a .dat, one with the token extension at the top of Docs
            // and one under Skip.
            ImageJob job = DocumentsJob("a.jpg", Path.Combine("Sub", "bb.jpg"), "c.dat", "e." + token, Path.Combine("Skip", "f." + token));
            // A user group matching only this run's token extension, added to the protector's
            // groups beside the existing ones.
            DisplayExtensionGroup mine = new DisplayExtensionGroup { Name = "Mine", Extensions = new[] { "*." + token } };
            ProtectorUtils.SetExtensionGroups(protector, ProtectorUtils.GetExtensionGroups(protector).Concat(new[] { mine }).ToArray());
            FolderSelection pictures = new FolderSelection(docs) { IncludeSubfolders = true };
            // The Docs selector is limited to the picture group.
            pictures.AddExtensionGroup(ProtectorUtils.GetDefaultExtensionGroups().Single(g => g.Id == "EXTENSION_GROUP_PICTURE"));
            FileBackup.FileBackup fb = (FileBackup.FileBackup)(job as IImageJob3).FileBackup;
            // Sets the job's selectors to the picture-limited Docs folder and the user group.
            UIMainUtils.PopulateFileBackupItems(new ArrayList { pictures, mine }, fb);
            // Skip is excluded, so Skip/f.token is left out although its type is ticked.
            fb.AddExcludedFolder(Path.Combine(docs, "Skip"));
            fb.AddExcludedFolder(UIMainUtils.GetSystemFolder(UIMainUtils.SystemFolder.Windows, true)[0]); // the Windows folder: "" here
            // To be short, the walk of the drives leaves out the top folders but the temporary folder's.
            foreach (string top in Directory.GetDirectories(Path.GetPathRoot(folder)).Where(d => !folder.StartsWith(d + Path.DirectorySeparatorChar)))
                fb.AddExcludedFolder(top);
            string[] listed = null;
            string total = null;
            using (WizardAddProtection wizard = new WizardAddProtection(conn, job, false, false))
            {
                wizard.Shown += delegate
                {
                    // The preview button is on the summary page; going straight there passes over
                    // the earlier pages.
                    wizard.GoToPage("WizPageFileFolderSummary");
                    Find<Button>(wizard, "m_btnPreview").PerformClick();
                    wizard.Close();
                };
                Answering(f =>
                {
                    if (!(f is DlgFileFolderPreviewDetails))
                        return DialogResult.OK; // the note that it is an estimate
                    if (Find<PictureBox>(f, "m_picAnimated").Visible)
                        return DialogResult.None; // still listing
                    // Names are sorted, so the order of listing does not matter.
                    listed = Find<ListView>(f, "m_listView").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(n => n).ToArray();
                    total = Find<Label>(f, "m_lblStatus").Text;
                    return DialogResult.Cancel;
                }, () => wizard.ShowDialog(), wizard);
            }
            // c.dat matches neither group and Skip is excluded, leaving a.jpg and Sub/bb.jpg by
            // the picture group and e.token by the user group.
            Assert.Equal(new[] { "a.jpg", "bb.jpg", "e." + token }, listed);
            // The total comes from the file texts: a.jpg is 5 bytes, Sub plus separator plus
            // bb.jpg is 10, e. plus the 32-character token is 34, so 3 files of 49 bytes.
            Assert.Equal(VPro.GaldaLia.Resources.StringTable.Format("UIM_MSG_SIZE_OF_DATA", "3", UIMainUtils.GetSizeString(5 + 10 + 34)), total);
            // The user group is not merged into the Docs selector: the first selector still has
            // only the picture group.
            Assert.Equal(new object[] { "EXTENSION_GROUP_PICTURE" }, ((FileBackup.Selector)fb.GetSelectors()[0]).GetExtensionGroupIds()); // the job keeps its types
            // The engine's run (behind the licence check that stops the program's) copies the same files.
            string destination = Path.Combine(folder, "Backups");
            // Fills the job's volumes for the Backups destination and must report true before the
            // job is run.
            Assert.True(UIMainUtils.PopulateFileBackupVolumes(conn, null, job, destination, "", "", null, false));
            protector.RunJob(job, eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            // Each catalog line is tab-separated with the file's path in field 1; its file names,
            // sorted, must equal the preview's list.
            Assert.Equal(listed, File.ReadAllLines(Path.Combine(destination, "FileBackupCatalog", "catalog.txt")).Select(l => Path.GetFileName(l.Split('\t')[1])).OrderBy(n => n));
        }

        [Fact]
        public void AdvancedSearchByNameAndDateFindsTheMatchingVersionsOnly()
        {
            string token = Guid.NewGuid().ToString("N");
            // Two token files and one other file.
            ImageJob job = DocumentsJob(token + "-old.txt", token + "-new.txt", "other.txt");
            // The old token file and other.txt get a last-write time before the search cutoff; the
            // new one keeps its current time.
            foreach (string old in new[] { token + "-old.txt", "other.txt" })
                File.SetLastWriteTime(Path.Combine(folder, "Docs", old), new DateTime(2020, 6, 1));
            BackUp(job);

            FileBackup.RestoreSelector sel;
            using (DlgSearchFilesAdvanced dlg = new DlgSearchFilesAdvanced(conn))
            {
                dlg.Shown += delegate
                {
                    Find<TextBox>(dlg, "m_tbFileName").Text = token; // name contains
                    Find<ComboBox>(dlg, "m_cbFileTimeOperator").SelectedIndex = 2; // before
                    // The cutoff falls between the old files' time and the new file's, so before
                    // it matches only the old version.
                    Find<DateTimePicker>(dlg, "m_dtFileDate1").Value = new DateTime(2021, 1, 1);
                    Find<Button>(dlg, "m_btnOK").PerformClick();
                };
                Assert.Empty(Answering(f => DialogResult.OK, () => dlg.ShowDialog(), dlg));
                sel = dlg.SearchSelector;
            }
            // The search as the recover-files view runs it, with the dialog's selector.
            FileBackup.FileRestore fr = new FileBackup.FileRestoreClass();
            fr.AddSelector(sel);
            // Name contains the token and the time is before the cutoff: other.txt fails on the
            // name and the new file fails on the time.
            Assert.Equal(new[] { token + "-old.txt" }, fr.Search(1).Cast<FileBackup.BackedUpFileInfo>().Select(f => f.SrcName));

            // Opened again on that search, the dialog shows it.
            string[] shown = null;
            // SearchSelector is set before the dialog is shown, so its controls load the saved
            // search.
            using (DlgSearchFilesAdvanced dlg = new DlgSearchFilesAdvanced(conn) { SearchSelector = sel })
            {
                dlg.Shown += delegate
                {
                    shown = new[] { "m_tbFileName", "m_cbFileTimeOperator" }.Select(n => Find<Control>(dlg, n).Text).ToArray();
                    dlg.Close();
                };
                dlg.ShowDialog();
            }
            // The combo shows the localized text for before.
            Assert.Equal(new[] { token, VPro.GaldaLia.Resources.StringTable.GetString("UIM_DROPLIST_BEFORE") }, shown);
        }

        [Fact]
        public void RestoreFolderBrowserListsTheBackedUpSubfolders()
        {
            BackUp(DocumentsJob(Path.Combine("A", "x.txt"), Path.Combine("B", "C", "y.txt")));
            string[] subfolders = null;
            using (DlgFileFolderBrowser dlg = new DlgFileFolderBrowser())
            {
                dlg.Shown += delegate
                {
                    // Down the tree to Docs, from its root (the top folder, as this machine has no drives).
                    TreeNodeCollection nodes = Find<TreeView>(dlg, "m_tree").Nodes;
                    // RemoveEmptyEntries drops the empty part that a leading separator gives, so
                    // the walk starts at the top folder's name.
                    foreach (string name in Path.Combine(folder, "Docs").Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Exactly one node at each level must carry the name; Expand fills its
                        // children before the walk steps down.
                        TreeNode node = nodes.Cast<TreeNode>().Single(n => n.Text == name);
                        node.Expand();
                        nodes = node.Nodes;
                    }
                    subfolders = nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(n => n).ToArray();
                    dlg.Close();
                };
                Assert.Empty(Answering(f => DialogResult.OK, () => dlg.ShowDialog(), dlg));
            }
            // Only the direct subfolders of Docs are listed: C sits under B.
            Assert.Equal(new[] { "A", "B" }, subfolders);
        }

        [Fact]
        public void DeletedVersionIsGoneFromALaterSearch()
        {
            string token = Guid.NewGuid().ToString("N");
            // Two versions with different names; only the first is deleted.
            BackUp(DocumentsJob(token + "-1.txt", token + "-2.txt"));
            List<string> others = new List<string>();
            using (Form form = new Form())
            {
                form.Shown += delegate
                {
                    UCtrlSearchLocalFileFolder search = new UCtrlSearchLocalFileFolder(conn, token + "-1.txt");
                    form.Controls.Add(search);
                    // The search for the first name has one row, which is selected before the
                    // delete.
                    search.Controls.OfType<ListView>().Single().Items[0].Selected = true;
                    search.MenuNotification(DlgFileFolder.UserControlActions.DELETE);
                    form.Close();
                };
                Answering(f =>
                {
                    if (f is DlgFileFolderDeleteProgress)
                        return DialogResult.None; // it closes itself once the delete is over
                    // Any dialog other than the progress one is recorded by its title.
                    others.Add(f.Text);
                    return DialogResult.OK;
                }, () => form.ShowDialog(), form);
            }
            // No dialog but the progress one appeared.
            Assert.Empty(others);
            // New searches: the deleted name finds nothing, while the other still finds its one
            // item.
            Assert.Equal(0, new UCtrlSearchLocalFileFolder(conn, token + "-1.txt").FileItemCount);
            Assert.Equal(1, new UCtrlSearchLocalFileFolder(conn, token + "-2.txt").FileItemCount);
        }

        [Fact]
        public void ImportOfAMovedBackupClosesWhenDoneAndItsFilesAreFoundAgain()
        {
            string token = Guid.NewGuid().ToString("N"), moved = Path.Combine(folder, "Moved");
            BackUp(DocumentsJob(token + ".txt"));
            Directory.CreateDirectory(moved);
            // Moving the catalog folder out of Backups leaves the file unsearchable, as the next
            // line checks.
            Directory.Move(Path.Combine(folder, "Backups", "FileBackupCatalog"), Path.Combine(moved, "FileBackupCatalog"));
            Assert.Equal(0, new UCtrlSearchLocalFileFolder(conn, token + ".txt").FileItemCount);

            using (DlgFileFolderImportProgress dlg = new DlgFileFolderImportProgress(moved))
            {
                Assert.Empty(Answering(f => DialogResult.OK, () => dlg.ShowDialog(), dlg)); // it closes itself once the import is over
                // Success reports the outcome of the import after the dialog has closed.
                Assert.True(dlg.Success);
            }
            // After the import from the new place, the file is found again.
            Assert.Equal(1, new UCtrlSearchLocalFileFolder(conn, token + ".txt").FileItemCount);
        }
    }
}
