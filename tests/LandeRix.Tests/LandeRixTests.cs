using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LandeRix;
using Microsoft.Win32;
using VxUpdate;
using VxUpdateFeed;
using Xunit;

// The installer's pages driven in-process against the example feed, signed and served on 127.0.0.1.
[Collection("LandeRix")]
public partial class LandeRixTests : IDisposable
{
    /// <summary>
    /// Patch GUIDs as they appear in the example feed. Tests compare them as strings or parse them
    /// with new Guid.
    /// </summary>
    const string ServicePack = "6f1c2a8e-4b7d-4c3e-9a51-0d2e8b7c1a03", HotFix = "6f1c2a8e-4b7d-4c3e-9a51-0d2e8b7c1a02";
    static LandeRixTests()
    {
        // Runs once, before any test touches Registry, so the whole run writes to one new registry
        // folder under temp.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "landerix-registry-" + Guid.NewGuid()));
    }

    readonly string data = Path.Combine(Path.GetTempPath(), "landerix-" + Guid.NewGuid());
    readonly FeedSite site;
    readonly string baseKey;

    public LandeRixTests()
    {
        Directory.CreateDirectory(data);
        // With false, a missing key is not an error, so the first test starts cleanly too.
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\Gardetec", false); // each test starts from the baseline
        site = new FeedSite(data);
        // The product is registered with this feed URL before any feed is published. The returned
        // key is the one passed to the VxUpdate calls below.
        baseKey = FeedSite.RegisterProduct(data, site.Url + "feed.xml", "6f1c2a8e-4b7d-4c3e-9a51-0d2e8b7c1a01");
        // The example site is copied over any earlier files. Each test still publishes the feed
        // itself through PublishFeed.
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "site")))
            File.Copy(file, Path.Combine(data, Path.GetFileName(file)), true);
    }

    public void Dispose()
    {
        site.Dispose();
        Directory.Delete(data, true);
    }

    string Feed => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "site", "feed.xml"));

    /// <summary>
    /// Searches the whole control tree, and Single throws if the name is missing or found twice.
    /// </summary>
    static T Control<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    static SelectServicePack OpenSelectPage()
    {
        SelectServicePack page = new SelectServicePack();
        page.Show();
        // Lets the page's load and shown handlers run, so the grid is filled before the page is
        // returned.
        Application.DoEvents();
        return page;
    }

    [Fact]
    public void ListsTheServicePacksOfTheFeed()
    {
        site.PublishFeed(Feed, "feed.xml");
        // The welcome page's connection check has to pass against the local site.
        Assert.True(new WelcomePage().CheckForInternetConnection());

        using (SelectServicePack page = OpenSelectPage())
        {
            DataGridView grid = Control<DataGridView>(page, "dataGridView1");
            // Row 0 is the hot fix and row 1 the service pack. The other tests select row 1 by
            // relying on this order.
            Assert.Equal(new[] { "Gardetec System Recovery 24.0 Hot Fix 1", "Gardetec System Recovery 24.0 Service Pack 1" },
                grid.Rows.Cast<DataGridViewRow>().Select(row => (string)row.Cells[0].Value));
        }
    }

    [Fact]
    public void ChoosingOneReachesThePackageStepWhichRefusesTheUnsignedPackage()
    {
        site.PublishFeed(Feed, "feed.xml");
        using (SelectServicePack page = OpenSelectPage())
        {
            DataGridView grid = Control<DataGridView>(page, "dataGridView1");
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Control<Button>(page, "installUpdateBtn").PerformClick();
            Form install = Application.OpenForms.OfType<InstallServicePack>().Single();
            Control<Button>(install, "updateBtn").PerformClick();
            Application.DoEvents();
        }

        // The package is downloaded, then refused, so Product.xml must never be written.
        Assert.Equal(new[] { "GSR_SP1.exe" }, Directory.GetFiles(Path.Combine(data, "Downloads")).Select(Path.GetFileName));
        Assert.Contains("Authentication failed. File: " + Path.Combine(data, "Downloads", "GSR_SP1.exe"), File.ReadAllText(Path.Combine(data, "VxUpdate.log")));
        Assert.False(File.Exists(Path.Combine(data, "Product.xml")));
    }

    [Fact]
    public void ProductXmlRecordsTheInstalledHotFixAsHotFix()
    {
        site.PublishFeed(Feed, "feed.xml");
        int found = 0;
        VxUpdateImpl vx = new VxUpdateImpl();
        Assert.Equal(0, vx.VxCheckForUpdates(baseKey, ref found, false));
        // Written after the update check, so getValueFromXMLFile runs with this installed version
        // in the registry.
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Gardetec System Recovery"))
            key.SetValue("DisplayVersion", "24.0.0.105");

        // Private method reached by reflection, so renaming it fails only at run time.
        MethodInfo record = typeof(InstallServicePack).GetMethod("getValueFromXMLFile", BindingFlags.NonPublic | BindingFlags.Instance);
        string productXml = (string)record.Invoke(new InstallServicePack(), new object[] { Path.Combine(data, "VxAvailableUpdates.xml") });

        ScriptFile script = new ScriptFile();
        XMLParserInterface parser = VxUpdateFactory.Instance.CreateScriptFileParser(script);
        parser.LoadFile(productXml);
        parser.ParseFile();
        Assert.Equal(HotFix, script.PatchGuid);
        Assert.Equal(UpdateType.HotFix, script.updateType);
        Assert.Equal(0, vx.VxInstallerUpdateProductInventoryStatus(baseKey, productXml, (int)DelayUpdateOptions.INSTALL_SUCCESS, (int)UpdateStatusCode.UPDATES_SUCCESS));
        IInventoryObject inventory = null;
        vx.VxGetProductInventoryObject(baseKey, ref inventory);
        Assert.Contains(new Guid(HotFix), inventory.HotFixList);
    }

    [Fact]
    public void AnUpdateCheckErrorIsReportedAsAnError()
    {
        // The {site} placeholder is filled but the feed is left unsigned. The update check must
        // then fail with FailureCorruptProductUpdateFile.
        File.WriteAllText(Path.Combine(data, "feed.xml"), Feed.Replace("{site}", site.Url)); // not signed
        string shown = null;
        // Ticks on the UI thread while the page pumps messages. The box's text is not exposed, so
        // it is read from its private string fields before the box is closed.
        Timer closer = new Timer { Interval = 100 };
        closer.Tick += (sender, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return;
            shown = string.Join("|", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
            box.Close();
        };
        closer.Start();
        using (SelectServicePack page = OpenSelectPage())
            closer.Stop();

        Assert.Contains("Unable to connect", shown);
        Assert.Contains(VxUpdateErrors.FailureCorruptProductUpdateFile.ToString(), shown);
        // A failed check must not be shown as the product being up to date.
        Assert.DoesNotContain("up-to-date", shown);
    }
}
