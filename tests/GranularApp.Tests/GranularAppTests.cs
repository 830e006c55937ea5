using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using MIBELIX.GranularRestore;
using Xunit;

/// <summary>
/// The jobs of GranularRestore through its Program and MainForm; restores run behind the
/// licence gate, which refuses here.
/// </summary>
public class GranularAppTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "granularapp-" + Guid.NewGuid().ToString("N"));
    private readonly List<string> dialogs = new List<string>();

    public GranularAppTests()
    {
        Directory.CreateDirectory(dir);
        Process.Start(new ProcessStartInfo("python3", "make_recovery_point.py " + dir) { UseShellExecute = false }).WaitForExit();
    }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>The sample .sv2i in the form that MainForm's argument pattern takes: two backslashes,
    /// then the path with backslashes (MONO_IOMAP maps them).</summary>
    private string Sv2i { get { return @"\\" + Path.Combine(dir, "SERVER1.sv2i").Replace('/', '\\'); } }

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    private static IEnumerable<Control> All(Control c)
    {
        return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }

    /// <summary>True while a progress dialog's worker runs.</summary>
    private static bool Busy(Form dialog)
    {
        FieldInfo worker = dialog.GetType().GetField("backgroundWorker", BindingFlags.Instance | BindingFlags.NonPublic);
        return worker != null && ((System.ComponentModel.BackgroundWorker)worker.GetValue(dialog)).IsBusy;
    }

    /// <summary>Pumps messages for a while (dialogs opened meanwhile are closed by Run's timer).</summary>
    private static void Pump(int milliseconds)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
            Application.DoEvents();
    }

    /// <summary>
    /// Starts GranularRestore's Main with the sample recovery point (ExecuteAssembly also makes it
    /// the entry assembly, which MainForm and GlobalSettings read) and runs job once the main
    /// window's message loop is first idle, then closes the window. A timer closes, and notes,
    /// every other window that opens.
    /// </summary>
    private void Run(Action<MainForm> job)
    {
        Exception failure = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
            if (form == null || !form.Visible || Application.OpenForms.Cast<Form>().Any(f => f != form && f.Visible))
                return;
            Application.Idle -= idle;
            try { job(form); }
            catch (Exception ex) { failure = ex; }
            form.Close();
        };
        using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
        {
            closer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm) && f.Visible && !Busy(f)).ToList())
                {
                    dialogs.Add(dialog.Text + ": " + string.Join(" ", All(dialog).Select(c => c.Text)));
                    dialog.Close();
                }
            };
            closer.Start();
            Application.Idle += idle;
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GranularRestore.exe"), new[] { Sv2i });
            Application.Idle -= idle;
        }
        if (failure != null)
            ExceptionDispatchInfo.Capture(failure).Throw();
    }

    [Fact]
    public void OpensARecoveryPointAndListsItsDrives()
    {
        Run(form =>
        {
            Assert.True(dialogs.Count == 0, string.Join("\n", dialogs));
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            Assert.Equal(1, dates.Items.Count);
            TreeView tree = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").treeView;
            Assert.Equal("SERVER1", tree.Nodes[0].Text);
            TreeNode drive = tree.Nodes[0].Nodes.Cast<TreeNode>().Single();
            drive.Expand();
            tree.SelectedNode = drive.Nodes.Cast<TreeNode>().Single(n => n.Text == "Docs");
            Pump(500);
            DataGridView grid = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").restoreItemDataGridView;
            Assert.Equal(new[] { "notes.txt", "report.txt" }, ((IEnumerable<MIBELIX.UIControl.FileEntry>)grid.DataSource).Select(f => f.Name).OrderBy(n => n));
        });
    }

    [Fact]
    public void RestoreStopsAtTheLicenceRefusal()
    {
        Run(form =>
        {
            dialogs.Clear();
            Field<ToolStripButton>(Field<object>(form, "fileRestoreView"), "restoreToolStripButton").PerformClick();
            Assert.Contains(dialogs, d => d.Contains("No license"));
        });
    }
}
