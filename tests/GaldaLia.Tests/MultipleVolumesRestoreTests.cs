using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover my computer from a point of several drives: the multiple volumes dialog, each drive's restore
    /// wizard (its Details) and the run, which the licence stops.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void ADriveOfAPointOfSeveralDrivesGetsItsDestinationInDetailsAndTheRecoveryStopsAtTheLicence()
        {
            MakeRecoveryPoints(folder);
            protector.AddImageJob(NewJob("Nightly"));
            // -1 means Details has not been pressed yet.
            int selected = -1;
            bool finishShown = false, recovering = false;
            List<string> asked;
            using (DlgRestorePointsDate dates = new DlgRestorePointsDate(conn))
            {
                dates.Show();
                Pump();
                Find<UCtrlRecPointSelection>(dates, "m_uCtrlRecPointSelection").ViewAllRecoveryPoint = true;
                // The point with three images is the one of several drives.
                Find<ListView>(dates, "m_lvRecPoints").Items.Cast<RestorePointItem>().Single(i => i.alImageRestorePoints.Count == 3).Selected = true;
                // The dialog's selected row goes to Details, whose wizard is walked to its finish (first destination);
                // then the other rows are taken off the list and Recover Now runs; every question is answered Yes, and
                // the dialog is closed once nothing is asked over it.
                asked = Answering(f =>
                {
                    WizardRestoreVolume wizard = f as WizardRestoreVolume;
                    DlgRestoreMultipleVolumes multi = f as DlgRestoreMultipleVolumes;
                    if (wizard != null)
                    {
                        finishShown |= wizard.WizardPages.OfType<WizPageRestoreFinish>().Single().Visible;
                        // BeginInvoke runs the click after this handler returns, not inside it.
                        // Next is pressed until the finish page shows, then Finish.
                        f.BeginInvoke((MethodInvoker)Find<Button>(wizard, finishShown ? "btnFinish" : "btnNext").PerformClick);
                        return DialogResult.None;
                    }
                    if (multi == null)
                        return DialogResult.Yes;
                    // More than one visible modal form means something is still asked over the
                    // multiple volumes dialog, so the handler waits.
                    if (Application.OpenForms.Cast<Form>().Count(o => o.Modal && o.Visible) > 1)
                        return DialogResult.None;
                    ListView rows = Find<ListView>(multi, "m_listView");
                    ToolStripItemCollection tools = Find<ToolStrip>(multi, "m_ToolStrip").Items;
                    if (selected < 0)
                    {
                        // The number of rows selected when the dialog opened is recorded; it must
                        // be one.
                        selected = rows.SelectedItems.Count;
                        f.BeginInvoke((MethodInvoker)tools["m_tsbDetailsButton"].PerformClick);
                        return DialogResult.None;
                    }
                    // Cancel if the wizard never reached its finish, or once Recover Now has
                    // already been pressed.
                    if (!finishShown || recovering)
                        return DialogResult.Cancel;
                    recovering = true;
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        // Only the drive given a destination in Details stays checked for
                        // recovery.
                        foreach (ListViewItem row in rows.Items.Cast<ListViewItem>().Where(r => !r.Selected)) row.Checked = false;
                        tools["m_tsbRecoverNowButton"].PerformClick();
                    });
                    return DialogResult.None;
                }, () => dates.RestoreComputer());
            }
            Assert.Equal(1, selected);
            Assert.True(finishShown);
            Assert.Contains(asked, t => t.Contains("is refused"));
            Assert.DoesNotContain(asked, t => t.Contains("quiesced")); // the points are no unquiesced ones
        }

        [Fact]
        public void TheDrivesOfASystemIndexPickedElsewhereAreRecoveredFromTheImagesBesideIt()
        {
            string other = Path.Combine(folder, "other");
            MakeRecoveryPoints(folder);
            MakeRecoveryPoints(other);
            // The renamed index is not the SERVER1.sv2i in the job's folder; the drive images
            // beside it keep their names.
            File.Move(Path.Combine(other, "SERVER1.sv2i"), Path.Combine(other, "OTHER1.sv2i"));
            protector.AddImageJob(NewJob("Nightly"));
            string[] files = null;
            using (DlgRestorePointsDate dates = new DlgRestorePointsDate(conn))
            {
                dates.Show();
                Pump();
                // Index 2 is the view that offers the alternate system index below.
                Find<ComboBox>(dates, "m_cmbxViewBy").SelectedIndex = 2;
                Pump();
                Find<RadioButton>(dates, "m_rbUseAlternate").Checked = true;
                Find<TextBox>(dates, "m_txbSystemIndex").Text = Path.Combine(other, "OTHER1.sv2i");
                Answering(f =>
                {
                    if (f is DlgRestoreMultipleVolumes)
                        files = Find<ListView>(f, "m_listView").Items.Cast<ListViewItem>().Select(r => r.SubItems[RestoreJobItem.COLUMN_FILE].Text).ToArray();
                    return DialogResult.Cancel;
                }, () => dates.RestoreComputer());
            }
            // All three images must come from the picked index's folder, not from the job's
            // destination.
            Assert.Equal(new[] { "C", "E", "F" }.Select(d => Path.Combine(other, d + "_Drive001.v2i")), files.OrderBy(f => f));
        }
    }
}
