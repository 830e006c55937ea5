/*
 * Drives GranularRestore's main window through the shared GranularRestoreApp fixture. Each test
 * hands a job to app.Run, which executes it on the program's UI thread, and reaches private
 * controls and protected methods by reflection (Field, GetMethod) to click, type and read them.
 * Windows raised meanwhile are either answered by app.OnDialog, which a test sets just before the
 * action that opens them, or closed by the fixture and recorded as text in app.Dialogs, which the
 * assertions search. All tests share one running program, so a test that switches tab or recovery
 * point puts it back (FilesTab, the finally that reopens SERVER1) for the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using MIBELIX.FilesAndFoldersControl;
using MIBELIX.GranularRestore;
using MIBELIX.UIControl;
using MIBELIX.MessageObjectProcessor;
using Xunit;
using static GranularRestoreApp;

/// <summary>
/// The Files and Folders jobs of GranularRestore through its Program and MainForm; restores run
/// behind the licence gate, which refuses here.
/// </summary>
[Collection("GranularRestore")]
public class GranularAppTests
{
    /// <summary>
    /// Injected by xUnit from the "GranularRestore" collection, so every test class in that
    /// collection drives the same running program and the same Dialogs list.
    /// </summary>
    private readonly GranularRestoreApp app;

    public GranularAppTests(GranularRestoreApp app) { this.app = app; }

    [Fact]
    public void OpensARecoveryPointAndListsItsDrives()
    {
        app.Run(form =>
        {
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            // The program was started with SERVER1.sv2i, so the date list holds exactly that one
            // recovery point.
            Assert.Equal(1, dates.Items.Count);
            TreeView tree = Tree(form).treeView;
            // The tree's root node is the computer of the opened recovery point.
            Assert.Equal("SERVER1", tree.Nodes[0].Text);
            SelectDocs(tree);
            // Expanding C:\ and selecting Docs must not raise any window; a window the fixture
            // closed would show up here.
            Assert.Empty(app.Dialogs);
            // Listed sorts by name, so the grid's own row order does not matter.
            Assert.Equal(new[] { "notes.txt", "report.txt" }, Listed(form));
        });
    }

    [Fact]
    public void RestoreStopsAtTheLicenceRefusal()
    {
        app.Run(form =>
        {
            // The Restore button belongs to the private file restore view rather than to the form,
            // hence the nested Field lookups; the refusal comes as a window that the fixture
            // closes, and its text is matched.
            Field<ToolStripButton>(Field<object>(form, "fileRestoreView"), "restoreToolStripButton").PerformClick();
            Assert.Contains(app.Dialogs, d => d.Contains("No license"));
        });
    }

    /// <summary>Opens a .sv2i through File > Open (OpenRecoveryPointsDlg's second option);
    /// password answers the PasswordDlg.</summary>
    private void Open(MainForm form, string sv2i, Func<PasswordDlg, bool> password = null)
    {
        // The handler is installed before the menu click because PerformClick stays inside the
        // modal dialog; the fixture's timer finds the dialog and hands it here, and returning true
        // keeps the fixture from closing and logging it.
        app.OnDialog = d =>
        {
            OpenRecoveryPointsDlg open = d as OpenRecoveryPointsDlg;
            if (open != null)
            {
                // The second option reads an .sv2i path from the text box; WindowsPath gives the
                // \\-prefixed backslash form the program takes.
                Field<RadioButton>(open, "useAlternateRadioButton").Checked = true;
                Field<TextBox>(open, "systemIndexTextBox").Text = app.WindowsPath(sv2i);
                Field<Button>(open, "okButton").PerformClick();
                return true;
            }
            // A PasswordDlg goes to the caller's callback only when one was given; otherwise false
            // lets the fixture close and log it, as it does every other window.
            return d is PasswordDlg && password != null && password((PasswordDlg)d);
        };
        Field<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
    }

    [Fact]
    public void ReturnAgainInTheImageLocationListsEachComputerOnce()
    {
        List<string> rows = null;
        app.Run(form =>
        {
            app.OnDialog = d =>
            {
                OpenRecoveryPointsDlg open = d as OpenRecoveryPointsDlg;
                // rows doubles as a done flag: once it is set, any later OpenRecoveryPointsDlg and
                // every other window fall through to the fixture.
                if (open == null || rows != null)
                    return false;
                rows = new List<string>();
                Field<RadioButton>(open, "useAnotherComputersRadioButton").Checked = true;
                TextBox location = Field<TextBox>(open, "imageLocationTextBox");
                location.Text = app.Dir;
                // Return is sent twice through the protected OnKeyUp, so the second scan of the
                // same folder must not add the computers again; the expected list holds SERVER1
                // and SERVER2 once each.
                for (int i = 0; i < 2; i++)
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(location, new object[] { new KeyEventArgs(Keys.Return) });
                rows.AddRange(Field<DataGridView>(open, "computerCustomGridViewList").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
                // Close ends the modal loop, so the PerformClick below returns and the job can
                // finish.
                open.Close();
                return true;
            };
            Field<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
        });
        Assert.Equal(new[] { "SERVER1", "SERVER2" }, rows);
    }

    [Fact]
    public void OkWithNoComputerSelectedKeepsTheDialogOpen()
    {
        // Null means the dialog has not been handled yet; the handler also uses it as its done
        // flag.
        DialogResult? result = null;
        app.Run(form =>
        {
            app.OnDialog = d =>
            {
                OpenRecoveryPointsDlg open = d as OpenRecoveryPointsDlg;
                if (open == null || result != null)
                    return false;
                Field<RadioButton>(open, "useAnotherComputersRadioButton").Checked = true;
                TextBox location = Field<TextBox>(open, "imageLocationTextBox");
                location.Text = app.Dir;
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(location, new object[] { new KeyEventArgs(Keys.Return) });
                // With the selection cleared, OK has no computer to open.
                Field<DataGridView>(open, "computerCustomGridViewList").ClearSelection();
                Field<Button>(open, "okButton").PerformClick();
                // Read before Close, which for a modal dialog sets DialogResult to Cancel; None
                // here means OK did not end the dialog.
                result = open.DialogResult;
                open.Close();
                return true;
            };
            Field<ToolStripMenuItem>(form, "openToolStripMenuItem").PerformClick();
        });
        Assert.Equal(DialogResult.None, result);
    }

    /// <summary>Types text into the password box key by key, as a user does.</summary>
    private static void Type(Control box, string text)
    {
        // OnKeyPress is protected, so it is looked up once and invoked per character, letting the
        // box see each key as it would from the keyboard instead of a Text assignment.
        MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
        foreach (char c in text)
            keyPress.Invoke(box, new object[] { new KeyPressEventArgs(c) });
    }

    [Fact]
    public void OpensAPasswordProtectedRecoveryPoint()
    {
        app.Run(form =>
        {
            // Another test may have left the Exchange Mail tab showing.
            FilesTab(form);
            ComboBox dates = Field<ComboBox>(form, "backupDateComboBox");
            // The finally reopens SERVER1 even when an assertion fails, so later tests start from
            // the recovery point the program was launched with.
            try
            {
                // Cancel at the password leaves nothing open.
                Open(form, "SERVER2.sv2i", p => { Field<Button>(p, "cancelButton").PerformClick(); return true; });
                // Before this call the list held SERVER1; after a cancel at the password it is
                // empty rather than still showing it.
                Assert.Equal(0, dates.Items.Count);

                // A wrong password is refused and the dialog stays; the right one opens the point.
                Open(form, "SERVER2.sv2i", p =>
                {
                    TextBox box = Field<TextBox>(p, "passwordTextBox");
                    Button ok = Field<Button>(p, "okButton");
                    // The callback runs on every timer tick while the PasswordDlg is open, so the
                    // box's contents and OK's state tell the stages apart: an empty box means the
                    // first visit.
                    if (box.Text.Length == 0)
                    {
                        Type(box, "wrong");
                        // The click is posted so this handler returns before the click's message
                        // box appears; the fixture closes and logs that box on a later tick.
                        p.BeginInvoke((MethodInvoker)ok.PerformClick);
                    }
                    else if (!ok.Enabled && app.Dialogs.Any(t => t.Contains("Invalid password")))
                    {
                        ((UI.Controls.SecureTextBox)box).SecureText = new SecureString();
                        // Reached only once OK has been disabled after the refusal and the
                        // "Invalid password" box has been logged; the secure text was replaced
                        // with an empty one first, so the box ends up holding "secret" rather than
                        // "wrongsecret".
                        Type(box, "secret");
                        ok.PerformClick();
                    }
                    // Returning true in every stage, including the waiting ones, keeps the fixture
                    // from closing the password dialog between attempts.
                    return true;
                });
                Assert.Contains(app.Dialogs, t => t.Contains("Invalid password"));
                // Single also proves that exactly one recovery point, SERVER2, is listed.
                Assert.Equal("SERVER2", ((RecoveryPoint)dates.Items.Cast<object>().Single()).RecoveryPointName);
                // Only the accepted password is kept; the refused "wrong" is not, so the count is
                // 1.
                Assert.Equal(1, Field<List<SecureString>>(form, "_pwdList").Count);

                // The cached password answers the next image without asking.
                V2iFile image = ((RecoveryPoint)dates.Items[0]).V2iFileList[0];
                int asked = app.Dialogs.Count;
                // VerifyPasswordForCallback is private; a fresh V2iFile built from the same
                // image's info has to be answered from the cached list, so a non-null result comes
                // with no new window in Dialogs.
                Assert.NotNull(typeof(MainForm).GetMethod("VerifyPasswordForCallback", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new V2iFile(RecoveryPointAccessor.GetImageInfo(image.Name)) }));
                Assert.Equal(asked, app.Dialogs.Count);
            }
            finally
            {
                // No password callback is passed, so a PasswordDlg here would be closed by the
                // fixture.
                Open(form, "SERVER1.sv2i");
            }
            Assert.Equal("SERVER1", ((RecoveryPoint)dates.Items[0]).RecoveryPointName);
        });
    }

    /// <summary>Shows the Files and Folders tab (other tests leave another one showing).</summary>
    private static void FilesTab(MainForm form)
    {
        // Index 0 of the tab strip is Files and Folders; the menu item is clicked only when
        // another tab is showing.
        if (Field<ButtonTab>(form, "parentButtonTab").SelectedIndex != 0)
            Field<ToolStripMenuItem>(form, "filesAndFoldersToolStripMenuItem").PerformClick();
    }

    private static MIBELIX.UIControl.RestoreTree Tree(MainForm form)
    {
        return Field<MIBELIX.UIControl.RestoreTree>(Field<object>(form, "fileRestoreView"), "restoreTree");
    }

    /// <summary>Selects C:\Docs in the Files tab's tree.</summary>
    private static void SelectDocs(TreeView tree)
    {
        // Single throws when C:\ is missing or appears twice under the computer node.
        TreeNode drive = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == @"C:\");
        drive.Expand();
        tree.SelectedNode = drive.Nodes.Cast<TreeNode>().Single(n => n.Text == "Docs");
        // Pumps messages for 300 ms so the file list can follow the new selection before the
        // caller reads it.
        Pump(300);
    }

    private static IEnumerable<string> Listed(MainForm form)
    {
        // The grid's DataSource is read as FileEntry items and their names are returned in sorted
        // order.
        return ((IEnumerable<MIBELIX.UIControl.FileEntry>)Tree(form).restoreItemDataGridView.DataSource).Select(f => f.Name).OrderBy(n => n);
    }

    [Fact]
    public void FindsAFileByName()
    {
        app.Run(form =>
        {
            FilesTab(form);
            object view = Field<object>(form, "fileRestoreView");
            TreeView tree = Tree(form).treeView;
            // The computer node is selected before searching, so the list left by an earlier
            // selection of Docs is not what gets read.
            tree.SelectedNode = tree.Nodes[0];
            TextBox search = Field<TextBox>(view, "searchTextBox");
            // OnEnter is raised by hand before typing, as moving the focus into the box would.
            typeof(Control).GetMethod("OnEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(search, new object[] { EventArgs.Empty });
            // "REP" is upper case yet must find report.txt.
            search.Text = "REP";
            ManualResetEvent running = Field<ManualResetEvent>(view, "searchThreadRunning");
            // searchThreadRunning stays set while the search runs; messages are pumped up to 100
            // times for 100 ms, about 10 s in all, until it is reset.
            for (int i = 0; i < 100 && running.WaitOne(0); i++)
                Pump(100);
            Assert.Equal(new[] { "report.txt" }, Listed(form));
            // Clearing the search text leaves the view unfiltered for the tests that follow.
            search.Text = "";
        });
    }

    [Fact]
    public void RestoresTheCheckedFilesToAFolderAndLogsThem()
    {
        // Same folder as the backslash path typed into the options dialog below; the file checks
        // read it through this form.
        string target = System.IO.Path.Combine(app.Dir, "restored");
        List<string> logged = null;
        app.Run(form =>
        {
            FilesTab(form);
            MIBELIX.UIControl.RestoreTree restoreTree = Tree(form);
            TreeView tree = restoreTree.treeView;
            // Docs is ticked in the tree (Space), then notes.txt unticked in its list (Unselect).
            SelectDocs(tree);
            // Space through the protected OnKeyUp ticks the selected node, Docs, and with it both
            // of its files.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { new KeyEventArgs(Keys.Space) });
            Pump(300);
            DataGridView grid = restoreTree.restoreItemDataGridView;
            grid.ClearSelection();
            grid.Rows.Cast<DataGridViewRow>().Single(r => ((MIBELIX.UIControl.FileEntry)r.DataBoundItem).Name == "notes.txt").Selected = true;
            // Unselect acts on the selected grid rows, here only notes.txt, leaving report.txt
            // ticked.
            Field<ToolStripMenuItem>(restoreTree, "unselectToolStripMenuItem").PerformClick();

            // Behind the licence gate: what FileRestoreView.RestoreFiles runs once the licence is found.
            RecoveryServerNode server = (RecoveryServerNode)tree.Nodes[0];
            // Built directly on the computer node, skipping the licence check that the toolbar
            // path would run first.
            RecoveryOptionsDlg options = new RecoveryOptionsDlg(server);
            app.OnDialog = d =>
            {
                Field<RadioButton>(d, "alternateLocationRadionButton").Checked = true;
                Field<TextBox>(d, "alternateLocationTextBox").Text = app.Dir + @"\restored";
                Field<Button>(d, "okButton").PerformClick();
                return true;
            };
            // The handler picks the alternate location and clicks OK, so ShowDialog has to return
            // OK.
            Assert.Equal(DialogResult.OK, options.ShowDialog(form));
            // Makes sure the log link is clicked only once, though the handler sees the progress
            // dialog on many ticks.
            bool logOpened = false;
            app.OnDialog = d =>
            {
                RestoreLogDlg log = d as RestoreLogDlg;
                if (log != null)
                    logged = Field<DataGridView>(log, "restoreLogDataGridView").Rows.Cast<DataGridViewRow>().Select(r => ((RestoreReport)r.DataBoundItem).Filename).ToList();
                else if (d is RecoveryProgressDlg && !logOpened)
                {
                    // The log link, once the restore has finished.
                    logOpened = true;
                    LinkLabel link = Field<LinkLabel>(d, "linkLabel1");
                    // The click is posted so this handler returns before the modal log dialog
                    // opens; that dialog reaches the handler on a later tick.
                    d.BeginInvoke((MethodInvoker)(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
                }
                // The progress dialog is kept open until the log has been read; after that the
                // fixture closes both windows, and the fixture's Busy check already keeps it off
                // the dialog while its worker runs.
                return d is RecoveryProgressDlg && logged == null;
            };
            // Returns once the progress dialog is closed, after the restore and the log reading
            // above.
            new RecoveryProgressDlg().DisplayDialog(options.GetFileRestoreOptions(), server, restoreTree.RestoreFilterEngine);
        });
        // The log lists only the file still ticked.
        Assert.Equal(new[] { "report.txt" }, logged);
        // The restored copy sits under the target in a folder per drive letter and the original
        // folder path.
        Assert.Equal("quarterly figures", System.IO.File.ReadAllText(System.IO.Path.Combine(target, "C", "Docs", "report.txt")));
        Assert.False(System.IO.File.Exists(System.IO.Path.Combine(target, "C", "Docs", "notes.txt")));
    }

    [Fact]
    public void ShowsAFilesProperties()
    {
        app.Run(form =>
        {
            FilesTab(form);
            TreeView tree = Tree(form).treeView;
            SelectDocs(tree);
            DataGridView grid = Tree(form).restoreItemDataGridView;
            // Setting CurrentCell on the report.txt row makes it the file that Properties acts on.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((FileEntry)r.DataBoundItem).Name == "report.txt").Cells[1];
            // The Task menu enables Properties as it opens.
            Field<ToolStripMenuItem>(form, "taskToolStripMenuItem").ShowDropDown();
            Field<ToolStripMenuItem>(form, "propertiesToolStripMenuItem").PerformClick();
            // 17 is the byte length of the file's text "quarterly figures" (9 + 1 + 7 characters);
            // the folder and computer names are matched with spaces around them so longer names do
            // not pass.
            Assert.Contains(app.Dialogs, d => d.StartsWith("File properties: report.txt") && d.Contains(": 17 ") && d.Contains(@" C:\Docs ") && d.Contains(" SERVER1 "));
        });
    }

    [Fact]
    public void ShowsAFilesTypeName()
    {
        app.Run(form =>
        {
            FilesTab(form);
            SelectDocs(Tree(form).treeView);
            DataGridView grid = Tree(form).restoreItemDataGridView;
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => ((FileEntry)r.DataBoundItem).Name == "report.txt").Cells[1];
            Field<ToolStripMenuItem>(form, "taskToolStripMenuItem").ShowDropDown();
            Field<ToolStripMenuItem>(form, "propertiesToolStripMenuItem").PerformClick();
            // The type name is derived from the .txt extension.
            Assert.Contains(app.Dialogs, d => d.StartsWith("File properties: report.txt") && d.Contains(" TXT File "));
        });
    }

    [Fact]
    public void RestoreToTheOriginalLocationNeedsNoPath()
    {
        app.Run(form =>
        {
            // The dialog is only constructed, never shown, so its defaults can be read directly.
            RecoveryOptionsDlg options = new RecoveryOptionsDlg((RecoveryServerNode)Tree(form).treeView.Nodes[0]);
            // By default the original location is chosen, so the alternate path box is disabled.
            Assert.False(Field<TextBox>(options, "alternateLocationTextBox").Enabled);
            Field<TextBox>(options, "alternateLocationTextBox").Text = "";
            // With an empty alternate path, the options still ask for a restore to the original
            // location.
            Assert.True(options.GetFileRestoreOptions().RestoreToOriginalLocation);
        });
    }

    [Fact]
    public void UntickingAFolderKeepsASiblingWithTheSameStart()
    {
        FilterEngine filters = new FilterEngine();
        // The folders Doc and Docs share the leading text S\C:\Doc.
        filters.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, @"S\C:\Doc\a.txt");
        filters.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, @"S\C:\Docs");
        filters.ApplyFilterForCurrentState(filters.GetItemState(@"S\C:\Doc"), @"S\C:\Doc");
        // After Doc's own state is applied to Doc, an item under Docs must still read Checked, so
        // the engine has to match whole path segments and not just leading characters.
        Assert.Equal(TreeNodeCheckState.Checked, filters.GetItemState(@"S\C:\Docs\b.txt"));
    }
}
