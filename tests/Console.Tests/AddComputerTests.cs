using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PqActiveDirectory;
using VPro.GaldaLia;
using VPro.Resources;
using Xunit;

/// <summary>Manage groups > Add computer, browsing the directory stand-in (stubs/Directory) on this machine.</summary>
public partial class ConsoleTests
{
    [Fact]
    public void AddComputerBrowsesTheDirectoryAndAddsTheChosenComputer()
    {
        // Started as the README says, unless a directory answers already.
        string pid = Path.Combine(dir, "slapd.pid");
        // The server is started only when no directory answers; start.sh is given dir, and the pid
        // file checked in the finally block sits there too.
        if (!ActiveDirectoryConfig.IsDsEnabled())
            Process.Start(new ProcessStartInfo("sh", "Directory/start.sh " + dir) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(GetType().Assembly.Location) }).WaitForExit();
        string refusal = null, listed = null;
        bool addClicked = false, browsed = false, searched = false, chosen = false;
        try
        {
            // Each window is answered as a user would: Add, Browse, the searches, Select, OK; a window seen
            // again once its part is done (the list, a refusal) is closed.
            Run(() => Menu("MENU_TASKS_MANAGE_GROUPS").PerformClick(), f =>
            {
                if (f is DlgComputerGroupMgmt && !addClicked)
                {
                    addClicked = true;
                    // BeginInvoke runs the click after this tick returns, so the window it opens
                    // is seen by later ticks of the same timer.
                    f.BeginInvoke((Action)(() => Field<ToolStripButton>(f, "m_btnAdd").PerformClick()));
                }
                else if (f is DlgAddComputer && !browsed)
                {
                    browsed = true;
                    f.BeginInvoke((Action)(() => Field<Button>(f, "btnBrowse").PerformClick()));
                }
                else if (f is DlgComputerBrowser && !searched)
                {
                    searched = true;
                    ListView results = Field<ListView>(f, "lvResults");
                    f.BeginInvoke((Action)(() =>
                    {
                        // An empty context is refused; then the domain's computers named *web* are listed.
                        Field<TextBox>(f, "tbContext").Text = "";
                        Field<Button>(f, "btnSearch").PerformClick();
                        Field<TextBox>(f, "tbContext").Text = "example.test";
                        Field<TextBox>(f, "tbNameFilter").Text = "web";
                        Field<Button>(f, "btnSearch").PerformClick();
                        // Items are joined by ";" and subitems by " ", e.g. "WEB01 Yes 11.0;WEB02
                        // No " with a trailing space for WEB02's empty last column.
                        listed = string.Join(";", results.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                        foreach (ListViewItem first in results.Items.Cast<ListViewItem>().Take(1))
                            first.Selected = true;
                        Field<Button>(f, "btnSelect").PerformClick();
                    }));
                }
                else if (f is DlgAddComputer && Field<TextBox>(f, "tbComputers").Text != "" && !chosen)
                {
                    chosen = true;
                    f.BeginInvoke((Action)(() => Field<Button>(f, "btnOk").PerformClick()));
                }
                else
                {
                    // The first other window after the search is taken as the refusal of the empty
                    // context; the browser itself is excluded.
                    if (searched && refusal == null && !(f is DlgComputerBrowser))
                        refusal = string.Join(" ", All(f).Select(c => c.Text));
                    return false;
                }
                return true;
            }, 500);
        }
        finally
        {
            // The pid file exists only if this test started the server, so an already running
            // directory is left alone.
            if (File.Exists(pid))
                Process.GetProcessById(int.Parse(File.ReadAllText(pid).Trim())).Kill();
        }
        ManagedComputers computers = ManagedComputers.GetManagedComputers();
        bool added = computers.ComputerGroups[0].Computers.Any(c => c.Name == "WEB01");
        // WEB01 is removed and written back before asserting, so a failing assertion does not
        // leave it in the managed computers.
        computers.RemoveComputer("WEB01");
        computers.WriteComputersData();
        Assert.Contains(StringTable.GetString("ERR_MSG_SELECT_MACHINES"), refusal);
        Assert.Equal("WEB01 " + StringTable.GetString("MSG_YES") + " 11.0;WEB02 " + StringTable.GetString("MSG_NO") + " ", listed);
        Assert.True(added);
    }
}
