using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VPro.DalvoVel;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The console's jobs through MainForm, as Program starts it, on this machine's engine stand-in,
/// which answers unlicensed.
/// </summary>
public partial class ConsoleTests : IDisposable
{
    // One console for the run, as one program start makes one main window.
    private static MainForm form;
    /// <summary>
    /// Shared by every test, so jobs added by one test stay for the rest; tests that count jobs
    /// take a count first.
    /// </summary>
    private static readonly ProtectorAutoClass protector = new ProtectorAutoClass();
    private static readonly List<string> startOpened = new List<string>();
    private static bool startedOnHome;
    /// <summary>
    /// Each test gets its own temporary folder, removed in Dispose.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "console-" + Guid.NewGuid().ToString("N"));
    private readonly List<string> opened = new List<string>();
    private readonly List<string> texts = new List<string>();
    private readonly ITestOutputHelper output;

    public ConsoleTests(ITestOutputHelper output)
    {
        this.output = output;
        Directory.CreateDirectory(dir);
        // xUnit makes a new instance per test, but the form is static, so only the first test
        // builds and shows it.
        if (form == null)
        {
            // Mono's LinkLabel throws on some pointer moves; without a handler Mono would end the program.
            Application.ThreadException += (s, e) => Console.WriteLine("thread exception: " + e.Exception);
            form = new MainForm();
            form.CurVProConn = new VProConnection(protector, null);
            // With no answer, every window seen while the form starts, such as the licence prompt,
            // is recorded and closed.
            Run(() => form.Show(), null, 1500);
            startOpened.AddRange(opened);
            startedOnHome = form.pageHome.Visible && !form.pageStatus.Visible;
            // Cleared so that each test sees only the windows it opens itself.
            opened.Clear();
        }
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private static IEnumerable<Control> All(Control c)
    {
        // Depth-first, with the control itself ahead of its children.
        return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));
    }

    private static T Field<T>(object owner, string name)
    {
        // The type hierarchy is walked because GetField does not return private fields declared in
        // a base class.
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null)
                return (T)f.GetValue(owner);
        }
        throw new MissingFieldException(name);
    }

    /// <summary>Runs the action while a timer notes every window that opens over the console and
    /// hands it to answer (which returns false to have it closed), also inside modal loops.</summary>
    private void Run(Action action, Func<Form, bool> answer = null, int pumpMs = 300)
    {
        // A Windows Forms timer ticks on the UI thread, so it keeps firing inside modal loops that
        // pump messages.
        Timer timer = new Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            // Reversed so the most recently opened form is handled first; the break handles one
            // window per tick, about 150 ms apart.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.TopLevel).Reverse().ToList())
            {
                if (!opened.Contains(f.GetType().Name))
                    opened.Add(f.GetType().Name);
                texts.Add(string.Join(" ", All(f).Select(c => c.Text)));
                if (answer == null || !answer(f))
                    f.Close();
                break;
            }
        };
        timer.Start();
        try
        {
            action();
            Stopwatch watch = Stopwatch.StartNew();
            // A modal action returns only after its window closes; messages are then pumped for
            // pumpMs so late windows are still seen.
            while (watch.ElapsedMilliseconds < pumpMs)
                Application.DoEvents();
        }
        finally
        {
            timer.Dispose();
        }
    }

    private ToolStripMenuItem Menu(string key)
    {
        // Only items one level below the top menus are searched; First throws if the key is
        // missing.
        return form.menuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Name == key);
    }

    [Fact]
    public void StartsOnTheHomePageBehindTheLicencePromptAndEachTileShowsItsPage()
    {
        Assert.Contains("WizardInstallLicense", startOpened);
        Assert.True(startedOnHome);
        Assert.False(string.IsNullOrEmpty(protector.ConnectedComputer));
        PageBase[] pages = { form.pageHome, form.pageStatus, form.pageTasks, form.pageTools, form.pageAdvanced };
        for (int i = 0; i < pages.Length; i++)
        {
            form.navBar.CheckedTile = form.navBar.Items[i];
            Application.DoEvents();
            // Exactly one page, the one for the checked tile, may be visible.
            Assert.Equal(new[] { i }, Enumerable.Range(0, pages.Length).Where(n => pages[n].Visible));
        }
    }

    [Fact]
    public void EachMenuItemOpensItsScreen()
    {
        string[] pages = { "MENU_VIEW_HOME", "MENU_VIEW_STATUS", "MENU_VIEW_TASKS", "MENU_VIEW_TOOLS", "MENU_VIEW_ADVANCED" };
        PageBase[] pageForms = { form.pageHome, form.pageStatus, form.pageTasks, form.pageTools, form.pageAdvanced };
        for (int i = 0; i < pages.Length; i++)
        {
            // Run invokes the action before returning, so the lambda sees the current value of i.
            Run(() => Menu(pages[i]).PerformClick());
            Assert.True(pageForms[i].Visible, pages[i]);
        }
        Dictionary<string, string> screens = new Dictionary<string, string>
        {
            { "MENU_TASKS_BACKUP_NOW", "DlgBackupMyComputerNow" }, { "MENU_TASKS_ONE_TIME_BACKUP", "WizardCreateImage" },
            { "MENU_TASKS_DEFINE_NEW", "WizardAddProtection" }, { "MENU_TASKS_RUN_MISSED_BACKUPS", "DlgMissedBackup" },
            { "MENU_TASKS_RECOVER_COMPUTER", "DlgRestorePointsDate" }, { "MENU_TASKS_COPY_HARDDRIVE", "WizardCopyVolume" },
            { "MENU_TASKS_ARCHIVE_RECOVERY_POINTS", "WizardArchive" }, { "MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE", "DlgBackupLocationContents" },
            { "MENU_TASKS_GO_TO_DATE", "DlgDateSelect" }, { "MENU_TASKS_VIEW_EVENT_LOG", "DlgViewEvents" },
            { "MENU_TASKS_OPTIONS", "RADOptions" }, { "MENU_TASKS_MANAGE_GROUPS", "DlgComputerGroupMgmt" },
            { "MENU_HELP_TECHNICAL_SUPPORT", "DlgUserAssistance" }, { "MENU_CHANGE_LICENSE", "WizardInstallLicense" },
            { "MENU_HELP_ABOUT", "SymAbout" },
        };
        foreach (KeyValuePair<string, string> screen in screens)
        {
            opened.Clear();
            Run(() => Menu(screen.Key).PerformClick());
            Assert.True(opened.Contains(screen.Value), screen.Key + ": " + string.Join(",", opened));
        }
    }

    [Fact]
    public void JobDefinedInTheWizardAppearsOnTheStatusPage()
    {
        int before = protector.ImageJobs.Length;
        bool finished = false, saved = false;
        // The wizard opened from the menu is given its drive and folder, then finishes as its Finish button does.
        Run(() => Menu("MENU_TASKS_DEFINE_NEW").PerformClick(), f =>
        {
            WizardAddProtection wizard = f as WizardAddProtection;
            if (wizard != null && !finished)
            {
                finished = true;
                ImageJob newJob = Field<ImageJob>(wizard, "m_ImageJob");
                string volume = form.CurVProConn.Volumes.First().ID;
                newJob.Volumes = new object[] { volume };
                newJob.DisplayName = "Defined";
                newJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL;
                newJob.set_Location(volume, new FolderLocationClass { Path = dir });
                saved = wizard.WizardPages.OfType<WizPageProtectionFinish>().Single().Finish();
            }
            return false;
        }, 3500);
        Assert.True(saved);
        // The protector is shared, so the new job is whatever comes after the earlier count, and
        // exactly one is expected.
        ImageJob job = protector.ImageJobs.Cast<ImageJob>().Skip(before).Single();
        Assert.Equal(dir, ((IImageLocation)job.get_Location(job.Volumes[0])).Path);
        Assert.True(form.pageStatus.Visible);
        Assert.Contains(Field<ListView>(form.pageStatus, "m_JobsListView").Items.Cast<ListViewItem>(), i => i.Text == job.DisplayName);
    }

    [Fact]
    public void BackUpNowIsRefusedByTheLicence()
    {
        ImageJob job = new ImageJobClass { DisplayName = "Now", Description = "", Type = eIMAGE_TYPE.eIMAGE_TYPE_FULL };
        string volume = form.CurVProConn.Volumes.First().ID;
        job.Volumes = new object[] { volume };
        job.set_Location(volume, new FolderLocationClass { Path = dir });
        protector.AddImageJob(job);
        bool clicked = false;
        texts.Clear();
        Run(() => Menu("MENU_TASKS_BACKUP_NOW").PerformClick(), f =>
        {
            // Any other window, including the refusal, is recorded and closed; the dialog is
            // handled only once.
            if (!(f is DlgBackupMyComputerNow) || clicked)
                return false;
            clicked = true;
            ListView jobs = Field<ListView>(f, "m_JobsListView");
            jobs.Items.Cast<ListViewItem>().First(i => i.Text == job.DisplayName).Selected = true;
            // Clicked after this tick, so that the refusal's own modal loop is answered too.
            f.BeginInvoke((Action)(() => Field<ToolStripButton>(f, "m_tsbBackupNowButton").PerformClick()));
            return true;
        }, 1500);
        Assert.True(clicked);
        Assert.Contains(texts, t => t.Contains("backup is refused"));
        // The refused backup must not have written anything into the target folder.
        Assert.Empty(Directory.GetFiles(dir));
    }

    [Fact]
    public void AboutOpensTheLicenceWizardWhichRefusesAKey()
    {
        string key = Path.Combine(dir, "licence.slf");
        File.WriteAllText(key, "KEY");
        bool? moved = null;
        bool asked = false;
        texts.Clear();
        // The wizard logs into the product's log folder, which the installer makes: here under the test's folder.
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        // On a host without drive letters this path has no root, so it is created under the
        // current directory, which is dir.
        Directory.CreateDirectory("C:/ProgramData/Gardetec/GARDETEC SYSTEM RECOVERY/LOGS");
        try
        {
            Run(() => Menu("MENU_HELP_ABOUT").PerformClick(), f =>
            {
                WizardInstallLicense wizard = f as WizardInstallLicense;
                // The About box's handler is called directly with a null sender, only until the
                // licence wizard has opened.
                if (f is SymAbout && !opened.Contains("WizardInstallLicense"))
                    f.BeginInvoke((Action)(() => f.GetType().GetMethod("OnClickEnterLicenseKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty })));
                else if (wizard != null && !asked)
                {
                    asked = true;
                    WizPageEnterpriseLicense page = wizard.WizardPages.OfType<WizPageEnterpriseLicense>().Single();
                    Field<RadioButton>(page, "m_rbInstallNow").Checked = true;
                    Field<TextBox>(page, "m_tbLocation").Text = key;
                    f.BeginInvoke((Action)(() => moved = page.Next()));
                }
                else
                    return false;
                return true;
            }, 1000);
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
        // False means Next refused the key; null would mean Next never ran, which fails as well.
        Assert.False(moved);
        Assert.Contains(texts, t => t.Contains(key));
        Assert.True(VProUtils.IsProductExpired(form.CurVProConn));
    }

    [Fact]
    public void RecoveryDiskCreatorAndGranularRestoreAreStartedFromTheConsoleFolder()
    {
        // Neither program is beside the test host: the console says which launch failed, and where it looked.
        Run(() => Menu("MENU_TASKS_CREATE_RECOVERY_DISK").PerformClick());
        // Application.StartupPath is the test host's folder, where the program is absent.
        Assert.Contains(texts, t => t.Contains(Path.Combine(Application.StartupPath, "SRDCreator.exe")));
        texts.Clear();
        object feature = Field<object>(form.pageTools.paneTools, "m_featureRunGranularRestore");
        // The handler is invoked by reflection because no menu item leads to it.
        Run(() => feature.GetType().GetMethod("OnFeatureClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(feature, null));
        Assert.Contains(texts, t => t.IndexOf("Launch elnetec", StringComparison.OrdinalIgnoreCase) >= 0);
    }
}
