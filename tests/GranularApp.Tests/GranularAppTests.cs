using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static GranularRestoreApp;

/// <summary>
/// The Files and Folders jobs of GranularRestore through its Program and MainForm; restores run
/// behind the licence gate, which refuses here.
/// </summary>
[Collection("GranularRestore")]
public class GranularAppTests
{
    private readonly GranularRestoreApp app;

    public GranularAppTests(GranularRestoreApp app) { this.app = app; }

    [Fact]
    public void OpensARecoveryPointAndListsItsDrives()
    {
        app.Run(form =>
        {
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            Assert.Equal(1, dates.Items.Count);
            TreeView tree = Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree").treeView;
            Assert.Equal("SERVER1", tree.Nodes[0].Text);
            TreeNode drive = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == @"C:\");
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
        app.Run(form =>
        {
            Field<ToolStripButton>(Field<object>(form, "fileRestoreView"), "restoreToolStripButton").PerformClick();
            Assert.Contains(app.Dialogs, d => d.Contains("No license"));
        });
    }
}
