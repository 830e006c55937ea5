/*
 * Opens the Exchange Mail tab of the shared running program and walks it from the mailbox list to
 * its Inbox and the single message, waiting with Until for each list to fill because they are
 * loaded while messages are pumped. OpenMail returns the tab's view, from which Message reads the
 * selected message; the tests read the grids, preview and formatted cells, or run a recovery
 * through RecoveryDlg directly. Every test that opens the tab calls CloseMail before its
 * assertions, so a failed check still leaves the Files and Folders tab for the other test classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MIBELIX.ExchangeMailControl;
using MIBELIX.GranularRestore;
using Xunit;
using static GranularRestoreApp;

/// <summary>
/// The Exchange Mail tab of GranularRestore through its Program and MainForm: the mail store of the
/// sample recovery point (volume F:) opened by the mail store service (016, started by 030);
/// restores run behind the licence gate, which refuses here.
/// </summary>
[Collection("GranularRestore")]
public class MailTabTests
{
    /// <summary>
    /// Shared with the other test classes in the "GranularRestore" collection.
    /// </summary>
    private readonly GranularRestoreApp app;

    public MailTabTests(GranularRestoreApp app) { this.app = app; }

    /// <summary>Selects the Exchange Mail tab (View menu), then the mailbox, its Inbox and the message.</summary>
    private static ExchangeMailRestoreView OpenMail(MainForm form, GranularRestoreApp app)
    {
        ExchangeMailRestoreView view = Field<ExchangeMailRestoreView>(form, "exchangeMailRestoreView");
        RestoreMailViewer viewer = Field<RestoreMailViewer>(view, "restoreMailViewer");
        // While the tab opens, a LoadingDlg is left for the program to close (true keeps the
        // fixture off it); any other window is closed and logged.
        app.OnDialog = d => d is LoadingDlg;
        Field<ToolStripMenuItem>(form, "exchangeMailToolStripMenuItem").PerformClick();
        // Cleared so later windows go back to the fixture.
        app.OnDialog = null;
        // On a timeout the failure message shows the text of every window the fixture closed.
        Assert.True(Until(() => viewer.mailBoxList.mailboxGridView.Rows.Count == 1), string.Join(" | ", app.Dialogs));
        viewer.mailBoxList.mailboxGridView.Rows[0].Selected = true;
        TreeView folders = viewer.mailboxViewer.folderList.folderTreeView;
        // One mailbox root with a single child folder, the Inbox.
        Assert.True(Until(() => folders.Nodes.Count == 1 && folders.Nodes[0].Nodes.Count == 1));
        folders.SelectedNode = folders.Nodes[0].Nodes[0];
        DataGridView messages = viewer.mailboxViewer.mailViewer.messageList.dataGridView;
        Assert.True(Until(() => messages.Rows.Count == 1));
        messages.Rows[0].Selected = true;
        // Lets the preview follow the selected message before callers read it.
        Pump(300);
        return view;
    }

    /// <summary>Back to the Files and Folders tab, which the program keeps for its next start.</summary>
    private static void CloseMail(MainForm form)
    {
        // Clicking the Files and Folders item switches the main window back to that tab.
        Field<ToolStripMenuItem>(form, "filesAndFoldersToolStripMenuItem").PerformClick();
    }

    private static bool Until(Func<bool> done)
    {
        // Polls up to 300 times, pumping 100 ms each, about 30 s in all; the final done() call
        // gives the result, so a condition met on the last pump still counts.
        for (int i = 0; i < 300 && !done(); i++)
            Pump(100);
        return done();
    }

    private static EmailMessageItem Message(ExchangeMailRestoreView view)
    {
        // The message bound to the first selected row of the message grid.
        return (EmailMessageItem)Field<RestoreMailViewer>(view, "restoreMailViewer").mailboxViewer.mailViewer.messageList.dataGridView.SelectedRows[0].DataBoundItem;
    }

    [Fact]
    public void ExchangeMailTabListsTheMailboxItsFolderAndMessage()
    {
        app.Run(form =>
        {
            ExchangeMailRestoreView view = OpenMail(form, app);
            RestoreMailViewer viewer = Field<RestoreMailViewer>(view, "restoreMailViewer");
            Assert.Equal("John Doe", ((MailboxItem)viewer.mailBoxList.mailboxGridView.Rows[0].DataBoundItem).UserName);
            Assert.Equal("Inbox", viewer.mailboxViewer.folderList.folderTreeView.SelectedNode.Text);
            Assert.Equal("ann@example.com", Message(view).From);
            // The subject appears in the preview's private subject box.
            Assert.Equal("Budget", Field<RichTextBox>(Field<object>(viewer.mailboxViewer.mailViewer, "messagePreview"), "subjectTextBox").Text);
            // Opened by the mail store service, not in the program's process.
            Assert.True(System.Runtime.Remoting.RemotingServices.IsTransparentProxy(Message(view).GetMessage()));
            CloseMail(form);
        });
    }

    [Fact]
    public void ShowsTheMailboxSizeFormatted()
    {
        app.Run(form =>
        {
            DataGridViewRow row = Field<RestoreMailViewer>(OpenMail(form, app), "restoreMailViewer").mailBoxList.mailboxGridView.Rows[0];
            object shown = row.Cells["dataGridViewTextBoxColumn1"].FormattedValue;
            // Switched back before the assertion, since a failure would skip any later line of the
            // job.
            CloseMail(form);
            Assert.Equal(MIBELIX.UIControl.StreamUtil.FormatSize(((MailboxItem)row.DataBoundItem).Size), shown);
        });
    }

    [Fact]
    public void MessageLinksOpenOnlyWebAndMailLinks()
    {
        // IsShellLink is private and static, so it is invoked with no target object.
        MethodInfo isShellLink = typeof(MessagePreview).GetMethod("IsShellLink", BindingFlags.Static | BindingFlags.NonPublic);
        Assert.True((bool)isShellLink.Invoke(null, new object[] { "https://example.com/" }));
        Assert.True((bool)isShellLink.Invoke(null, new object[] { "mailto:ann@example.com" }));
        // A scheme other than web or mail links is refused.
        Assert.False((bool)isShellLink.Invoke(null, new object[] { "notes://server/mail.nsf" }));
    }

    [Fact]
    public void RecoverMessageStopsAtTheLicenceRefusal()
    {
        app.Run(form =>
        {
            OpenMail(form, app);
            ToolStripMenuItem task = Field<ToolStripMenuItem>(form, "taskToolStripMenuItem");
            // The Task menu is dropped down first, as a user would open it, and hidden again after
            // the Recover item is clicked.
            task.ShowDropDown();
            Field<ToolStripMenuItem>(form, "recoverMailToolStripMenuItem").PerformClick();
            task.HideDropDown();
            CloseMail(form);
            // The licence refusal arrives as a window the fixture closed.
            Assert.Contains(app.Dialogs, d => d.Contains("No license"));
        });
    }

    [Fact]
    public void RestoresAMessageToAFolder()
    {
        app.Run(form =>
        {
            ExchangeMailRestoreView view = OpenMail(form, app);
            // What MessageList.RecoverEmail runs once the licence check has passed and the file is chosen.
            string target = Path.Combine(app.Dir, "restored", "Budget.msg");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            // RemoteConnection is false, so the recovery runs against the local program.
            RecoveryThreadArguments args = new RecoveryThreadArguments { RestorePstFileName = target, RemoteConnection = false };
            args.RecoveryItemList.Add(Message(view));
            // The dialog is kept while its restoreThread worker runs; once it is idle the fixture
            // closes it and logs its text, which must carry the success message.
            app.OnDialog = d => d is RecoveryDlg && Field<System.ComponentModel.BackgroundWorker>(d, "restoreThread").IsBusy;
            new RecoveryDlg("Recovering mail", args).ShowDialog(form);
            CloseMail(form);
            Assert.Contains(app.Dialogs, d => d.StartsWith("Recovering mail") && d.Contains("Restore success"));
            // The .msg file must carry the message's subject line.
            Assert.Contains("Subject: Budget", File.ReadAllText(target));
        });
    }
}
