using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIBELIX.GranularRestore;
using MIBELIX.MIBELIXObjects;
using MIBELIX.SharePointControl;
using MIBELIX.UIControl;
using Xunit;
using static GranularRestoreApp;

/// <summary>
/// The SharePoint Documents tab of GranularRestore through its MainForm: the sample recovery
/// point's E: volume holds spsinfo.xml and a content database with Shared Documents/budget.txt
/// and Shared Documents/Plans/plan.txt.
/// </summary>
[Collection("GranularRestore")]
public class SharePointTabTests
{
    private readonly GranularRestoreApp app;

    public SharePointTabTests(GranularRestoreApp app) { this.app = app; }

    /// <summary>Opens the tab afresh (View > SharePoint loads the recovery point into it), runs
    /// job with its view and restore tree, then goes back to the Files and Folders tab.</summary>
    private void InTab(Action<SharePointRestoreView, RestoreTree> job)
    {
        app.Run(form =>
        {
            // Switching to Files and Folders first makes the SharePoint click load the tab afresh,
            // even if an earlier test left it showing.
            Field<ToolStripMenuItem>(form, "filesAndFoldersToolStripMenuItem").PerformClick();
            Field<ToolStripMenuItem>(form, "sharePointToolStripMenuItem").PerformClick();
            SharePointRestoreView view = Field<SharePointRestoreView>(form, "sharePointRestoreView");
            job(view, Field<RestoreTree>(view, "restoreTree"));
            // Returning to Files and Folders lets the next test, and the program's next start,
            // begin there.
            Field<ToolStripMenuItem>(form, "filesAndFoldersToolStripMenuItem").PerformClick();
        });
    }

    /// <summary>Expands server > web application > library, as a user does.</summary>
    private static TreeNode Library(RestoreTree tree)
    {
        tree.treeView.Nodes[0].Expand();
        TreeNode webApp = tree.treeView.Nodes[0].Nodes.Cast<TreeNode>().Single();
        webApp.Expand();
        // The sample has one web application with one library, so Single holds.
        return webApp.Nodes.Cast<TreeNode>().Single();
    }

    /// <summary>Ticks a node's check box (what a click on its state image does).</summary>
    private static void Check(RestoreTree tree, TreeNode node)
    {
        // ToggleTreeItemCheckState is private and toggles the tick, so calling it on a ticked node
        // unticks it.
        typeof(RestoreTree).GetMethod("ToggleTreeItemCheckState", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { node });
    }

    private static IEnumerable<string> Listed(RestoreTree tree)
    {
        return ((IEnumerable<FileEntry>)tree.restoreItemDataGridView.DataSource).Select(f => f.Name).OrderBy(n => n);
    }

    [Fact]
    public void ListsTheDocumentsOfALibrary()
    {
        InTab((view, tree) =>
        {
            TreeNode library = Library(tree);
            Assert.Equal("SharePoint - 80", library.Parent.Text);
            Assert.Equal("Shared Documents", library.Text);
            tree.treeView.SelectedNode = library;
            Assert.Equal(new[] { "budget.txt" }, Listed(tree));
            library.Expand();
            tree.treeView.SelectedNode = library.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plans");
            Assert.Equal(new[] { "plan.txt" }, Listed(tree));
            // Dialogs are cleared so that only those raised while pumping after the selections are
            // counted.
            app.Dialogs.Clear();
            Pump(300);
            Assert.Empty(app.Dialogs);
            // Selecting the server node leaves the tree at its top for later tests.
            tree.treeView.SelectedNode = tree.treeView.Nodes[0];
        });
    }

    [Fact]
    public void SearchFindsADocumentAnywhereOnTheServer()
    {
        InTab((view, tree) =>
        {
            TextBox box = Field<TextBox>(view, "searchTextBox");
            // The box is given enabledColor, as it has after focus, before any text is set.
            box.ForeColor = Field<Color>(view, "enabledColor");
            box.Text = "PLAN";
            ManualResetEvent running = Field<ManualResetEvent>(view, "searchThreadRunning");
            for (int i = 0; i < 100 && running.WaitOne(0); i++)
                Pump(100);
            Assert.Equal(new[] { "plan.txt" }, Listed(tree));
            // A search result carries its full path from the server down, separated by
            // backslashes.
            Assert.Equal(@"SERVER1\SharePoint - 80\Shared Documents\Plans\plan.txt", ((FileEntry)tree.restoreItemDataGridView.Rows[0].DataBoundItem).FullName);
            box.Text = "";
        });
    }

    [Fact]
    public void RestoresACheckedFolderBehindTheLicenceGate()
    {
        string target = Path.Combine(app.Dir, "sharepoint-restore");
        InTab((view, tree) =>
        {
            TreeNode library = Library(tree);
            library.Expand();
            Check(tree, library.Nodes.Cast<TreeNode>().Single(n => n.Text == "Plans"));
            // What RestoreFiles does once the licence check has passed.
            new RecoveryProgressDlg().DisplayDialog(new RestoreOptions { Location = target }, (SharePointServerNode)tree.treeView.Nodes[0], tree.RestoreFilterEngine);
        });
        // Restored paths keep the web application and library names below the target.
        string restored = Path.Combine(target, "SharePoint - 80", "Shared Documents");
        Assert.Equal("the plan", File.ReadAllText(Path.Combine(restored, "Plans", "plan.txt")));
        // Only Plans was ticked, so budget.txt at library level is not restored.
        Assert.False(File.Exists(Path.Combine(restored, "budget.txt")));
        Assert.Contains(app.Dialogs, d => d.Contains("Restore complete: 0, 0") && d.Contains("Num files restored: 1"));
    }

    [Fact]
    public void RestoreStopsAtTheLicenceRefusal()
    {
        InTab((view, tree) =>
        {
            // Ticking the server node gives the restore something to act on, so the click reaches
            // the licence check.
            Check(tree, tree.treeView.Nodes[0]);
            Field<ToolStripButton>(view, "restoreToolStripButton").PerformClick();
        });
        Assert.Contains(app.Dialogs, d => d.Contains("No license"));
    }
}
