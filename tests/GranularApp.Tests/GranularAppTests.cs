using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MIBELIX.GranularRestore;
using Xunit;

/// <summary>
/// The jobs of GranularRestore through MainForm, as Program starts it; restores run behind the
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

    /// <summary>The sample .sv2i as the UNC-style path that MainForm takes from its arguments.</summary>
    private string Sv2i { get { return @"\\" + Path.Combine(dir, "SERVER1.sv2i").TrimStart('/').Replace('/', '\\'); } }

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
    }

    /// <summary>Pumps messages for a while; a timer closes (and notes) every dialog that opens,
    /// also inside the dialogs' own message loops.</summary>
    private void Pump(Form main, int milliseconds)
    {
        Timer closer = new Timer { Interval = 100 };
        closer.Tick += (s, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToList())
            {
                dialogs.Add(form.Text + ": " + string.Join(" ", All(form).Select(c => c.Text)));
                form.Close();
            }
        };
        closer.Start();
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
            Application.DoEvents();
        closer.Stop();
    }

    private static IEnumerable<Control> All(Control c)
    {
        return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }

    private MainForm Start()
    {
        MainForm form = new MainForm(new[] { Sv2i });
        form.Show();
        Pump(form, 3000);
        return form;
    }

    [Fact]
    public void OpensARecoveryPointAndListsItsDrives()
    {
        MainForm form = Start();
        try
        {
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            Assert.Equal(1, dates.Items.Count);
            TreeView tree = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").treeView;
            Assert.Equal("SERVER1", tree.Nodes[0].Text);
            Assert.NotEmpty(tree.Nodes[0].Nodes);
        }
        finally { form.Close(); }
    }

    [Fact]
    public void RestoreStopsAtTheLicenceRefusal()
    {
        MainForm form = Start();
        try
        {
            dialogs.Clear();
            MIBELIX.FilesAndFoldersControl.FileRestoreView view = Field<MIBELIX.FilesAndFoldersControl.FileRestoreView>(form, "fileRestoreView");
            form.BeginInvoke((MethodInvoker)view.RestoreFiles);
            Pump(form, 1500);
            Assert.Contains(dialogs, d => d.Contains("No license"));
        }
        finally { form.Close(); }
    }
}
