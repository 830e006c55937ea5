/*
 * Drives the easy setup dialog and the file search control on real windows. Each test hooks Shown
 * to fill in controls by name and press buttons, then shows the form modally while Answering picks
 * a reply for each other dialog. The outcome is checked against the protector's saved image jobs
 * or the files on disk. Find is the shared lookup by control name; DocumentsJob and BackUp supply
 * the backed-up documents that the recovery test searches for.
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
    /// <summary>File and folder backup: the easy setup's documents job, and its files found and recovered in the file
    /// and folder view.</summary>
    public partial class GaldaLiaTests
    {
        /// <summary>
        /// Searches the whole control tree by name; Single throws when the name is missing or
        /// matches more than once, so a renamed control fails at the lookup and not at a later
        /// assert.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        [Fact]
        public void EasySetupSavesTheDocumentsJobWithItsFolders()
        {
            using (DlgAddInitialProtection dlg = new DlgAddInitialProtection(conn, new ArrayList()))
            {
                // Shown fires once the dialog's message loop is running, so these clicks happen
                // inside ShowDialog below.
                dlg.Shown += delegate
                {
                    Find<CheckBox>(dlg, "m_chkUsePassword").Checked = false;
                    Find<TextBox>(dlg, "m_tbDestination").Text = folder;
                    Find<Button>(dlg, "m_OKButton").PerformClick();
                };
                // Yes to going without a password and to a destination on the source's drive; run later.
                Answering(f => f is DlgEasySetupComplete ? DialogResult.OK : DialogResult.Yes, () => dlg.ShowDialog(), dlg);
            }
            // The documents job is the only image job with a FileBackup; Single fails if easy
            // setup saved none or several.
            ImageJob documents = protector.ImageJobs.Cast<ImageJob>().Single(j => (j as IImageJob3).FileBackup != null);
            // Compared in order: the job's selectors must list the predefined folders one for one.
            Assert.Equal(UIMainUtils.GetPredefinedFolders().Select(f => f.FolderName),
                ((FileBackup.FileBackup)(documents as IImageJob3).FileBackup).GetSelectors().Cast<FileBackup.Selector>().Select(s => s.Folder));
            // The destination is stored per volume, so the first volume's location is read back as
            // a folder location.
            Assert.Equal(folder, ((IImageLocation)documents.get_Location(documents.Volumes[0])).Path);
        }

        [Fact]
        public void EasySetupPressedAgainAfterTheDocumentsShareFailedKeepsOneDriveJob()
        {
            using (DlgAddInitialProtection dlg = new DlgAddInitialProtection(conn, new ArrayList()))
            {
                dlg.Shown += delegate
                {
                    Find<CheckBox>(dlg, "m_chkUsePassword").Checked = false;
                    // A share that does not answer: the drive job goes on with it, the documents' credentials fail.
                    Find<TextBox>(dlg, "m_tbDestination").Text = @"\\nas\backups";
                    // The first press goes to the share; the dialog is still open afterwards, so
                    // the destination is set again and OK pressed a second time.
                    Find<Button>(dlg, "m_OKButton").PerformClick();
                    Find<TextBox>(dlg, "m_tbDestination").Text = folder;
                    Find<Button>(dlg, "m_OKButton").PerformClick();
                    // Closed here only when the second press left it open, so that ShowDialog
                    // returns.
                    if (dlg.Visible) dlg.Close();
                };
                // The credentials prompt gets OK, as does the summary dialog; every other question
                // gets Yes.
                Answering(f => f is DlgEasySetupComplete || f is DlgNetworkCredentials ? DialogResult.OK : DialogResult.Yes, () => dlg.ShowDialog(), dlg);
            }
            // Single drive job: pressing OK twice must not have saved a second one, and the one
            // kept points at the second destination.
            ImageJob drives = protector.ImageJobs.Cast<ImageJob>().Single(j => (j as IImageJob3).FileBackup == null);
            Assert.Equal(folder, ((IImageLocation)drives.get_Location(drives.Volumes[0])).Path);
        }

        [Fact]
        public void LostFileBackedUpBehindTheLicenceIsFoundByNameAndRecoveredToItsFolder()
        {
            // A unique name so the search matches only this run's file; lost is where DocumentsJob
            // writes Sub/name, with the text Sub/name.
            string name = "letter-" + Guid.NewGuid().ToString("N") + ".txt", lost = Path.Combine(folder, "Docs", "Sub", name);
            // other.txt is backed up too, so the search has to filter by name.
            BackUp(DocumentsJob(Path.Combine("Sub", name), "other.txt"));
            File.Delete(lost);

            UCtrlSearchLocalFileFolder search = null;
            List<string> shown = new List<string>();
            using (Form form = new Form())
            {
                form.Shown += delegate
                {
                    // An empty search text gives no items.
                    UCtrlSearchLocalFileFolder none = new UCtrlSearchLocalFileFolder(conn, "");
                    Assert.Equal(0, none.FileItemCount);
                    search = new UCtrlSearchLocalFileFolder(conn, name);
                    form.Controls.Add(search);
                    // Every row is selected before the recover action, so all matches are
                    // recovered.
                    search.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().ToList().ForEach(i => i.Selected = true);
                    search.MenuNotification(DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES);
                    form.Close();
                };
                Answering(f =>
                {
                    shown.Add(f.GetType().Name);
                    if (f is DlgFileFolderRestoreProgress)
                        return DialogResult.None; // it closes itself once the restore is over
                    if (!(f is DlgFileFolderRestoreFile))
                        return DialogResult.OK; // the files recovered
                    // Restore to the original location, so the file comes back at lost.
                    Find<RadioButton>(f, "m_rbOriginal").Checked = true;
                    Find<Button>(f, "m_btnRestore").PerformClick();
                    // Returns whatever result the Restore button left on the dialog.
                    return f.DialogResult;
                }, () => form.ShowDialog(), form);
            }
            // One match: other.txt is not found by this name.
            Assert.Equal(1, search.FileItemCount);
            // The recovered file holds the text DocumentsJob wrote, its relative path.
            Assert.Equal(Path.Combine("Sub", name), File.ReadAllText(lost));
            // Progress dialogs are left out of the comparison; what remains must be the restore
            // dialog followed by one alert, in that order.
            Assert.Equal(new[] { "DlgFileFolderRestoreFile", "AlertDialog" }, shown.Where(s => s != "DlgFileFolderRestoreProgress"));
        }
    }
}
