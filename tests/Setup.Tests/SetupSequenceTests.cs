/*
 * Drives the setup wizard in-process. Each test instance gets a fresh temp folder and a products
 * XML naming the product class. It also gets a product record file selected through
 * MSI_STAND_IN_DB, and a ProductSequence whose shared data belongs to the test's Iframe. Tests
 * move through pages by setting controls found by name and calling NextClick or BackClick, then
 * wait with Pump, which runs Application.DoEvents until a condition holds or 60 seconds pass. A
 * WinForms timer closes every modal form other than the frame and counts them in m_boxes, so
 * message boxes cannot block a test and their number can be asserted. Dispose stops the timer,
 * disposes the frame and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IFrameSDK._Setup;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using Xunit;

namespace Setup.Tests
{
    /// <summary>
    /// Walks the install sequence as setup.exe joins it: ProductSequence loads the product class
    /// named in the XML, and the wizard runs its pages.
    /// </summary>
    public partial class SetupSequenceTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test class instance, and xUnit creates one instance per test, so
        /// tests never share files.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        private readonly ProductSequence m_seq = new ProductSequence();
        private readonly Iframe m_frame = new Iframe();
        /// <summary>
        /// A WinForms timer ticks through the thread's message queue, so it only fires while Pump
        /// or a modal loop is processing messages.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_boxCloser = new System.Windows.Forms.Timer { Interval = 200 };
        private int m_boxes;

        public SetupSequenceTests()
        {
            Directory.CreateDirectory(m_dir);
            Environment.SetEnvironmentVariable("MSI_STAND_IN_DB", Path.Combine(m_dir, "products"));
            // RelativeDir is the test's base directory, where SSRSeqDlgs.dll and the product class
            // are loaded from.
            File.WriteAllText(Path.Combine(m_dir, "IFProducts.xml"), "<IFProducts><Product><ProductName>SSR</ProductName><ProductDLL>SSRSeqDlgs.dll</ProductDLL>"
                + "<ProductClass>BackupExec.SSRSeqDlgs.SSRSeqDlgsSeq</ProductClass><RelativeDir>" + AppDomain.CurrentDomain.BaseDirectory + "</RelativeDir>"
                + "<InstProdBaseUmi>SSR</InstProdBaseUmi></Product></IFProducts>");
            Assert.True(m_seq.LoadXML(Path.Combine(m_dir, "IFProducts")));
            Assert.True(m_seq.LoadClass());
            SharedData sd = m_frame.GetSharedData();
            Assert.True(m_seq.InitSharedData(sd));
            sd.SetString("CURR_MEDIA_PATH", AppDomain.CurrentDomain.BaseDirectory);
            // Message boxes the pages show are answered at once.
            m_boxCloser.Tick += delegate
            {
                // ToList copies the matching forms first, because closing a form changes
                // Application.OpenForms during the loop; the frame itself is excluded even if
                // modal.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f != m_frame).ToList())
                {
                    m_boxes++;
                    f.Close();
                }
            };
            m_boxCloser.Start();
        }

        public void Dispose()
        {
            m_boxCloser.Stop();
            m_frame.Dispose();
            Directory.Delete(m_dir, true);
        }

        private SharedData Data { get { return m_frame.GetSharedData(); } }

        /// <summary>
        /// Null until the frame shows its first dialog; Start pumps until this turns non-null.
        /// </summary>
        private string Page { get { return m_frame.CurrentDialog == null ? null : m_frame.CurrentDialog.GetType().Name; } }

        private T Control<T>(string name) where T : Control
        {
            // Find searches nested containers too, and Single throws unless exactly one control on
            // the current page has that name.
            return (T)m_frame.CurrentDialog.Controls.Find(name, true).Single();
        }

        private void Start()
        {
            m_frame.AddDialogs(m_seq.GetDialogs());
            m_frame.Show();
            Pump(() => Page != null);
            Assert.Equal("DlgWelcomeAgreement", Page);
        }

        private void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The 60-second cap bounds each wait; the assert after the loop re-checks the
            // condition, so a timeout fails the test.
            while (!until() && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(until());
        }

        /// <summary>Accepts the agreement, keeps the typical install and goes to the target page.</summary>
        private void ToChooseTarget()
        {
            Start();
            // The agreement has to be accepted before Next leaves the first page; the install type
            // page is left at its default.
            Control<RadioButton>("radioButtonWelLicAccept").Checked = true;
            m_frame.NextClick();
            Assert.Equal("DlgTypicalCustomType", Page);
            m_frame.NextClick();
            Assert.Equal("DlgChooseTarget", Page);
        }

        private void Install()
        {
            ToChooseTarget();
            Control<TextBox>("textBoxDestinationPath").Text = Path.Combine(m_dir, "SSR");
            m_frame.NextClick();
            // Next from the target page runs SSRMultiProductInstaller, which comes before
            // DlgProductActivation in the sequence, so reaching activation means the install step
            // is done.
            Pump(() => Page == "DlgProductActivation");
        }

        /// <summary>Notes whether the status key still holds an earlier run's value when its install thread starts.</summary>
        private class StatusKeyInstaller : ProductInstaller
        {
            /// <summary>
            /// Starts true, so the test's Assert.False also fails if PreInstallActions never runs.
            /// </summary>
            public bool SawEarlierRun = true;

            public StatusKeyInstaller(SharedData data) : base(data, new InstallStatusControl()) { }

            protected override void PreInstallActions()
            {
                // OpenSubKey returns null for a missing key, which counts as cleared, as does a
                // key without the progress total value.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SYMCINST_STATUS_KEY))
                    SawEarlierRun = key != null && key.GetValue(SYMCINST_STATUS_PROGRESS_TOTAL) != null;
            }
        }

        [Fact]
        public void InstallThreadStartsWithTheStatusKeyOfAnEarlierRunCleared()
        {
            // Plants an earlier run's progress total of 1000 before the installer starts.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductInstaller.SYMCINST_STATUS_KEY))
                key.SetValue(ProductInstaller.SYMCINST_STATUS_PROGRESS_TOTAL, 1000, RegistryValueKind.DWord);
            StatusKeyInstaller installer = new StatusKeyInstaller(Data);
            installer.StartInstall(new BaseDialog());
            Pump(installer.IsComplete);
            Assert.False(installer.SawEarlierRun);
        }

        [Fact]
        public void SequenceListsItsPagesInOrder()
        {
            Assert.Equal(new[] { "DlgWelcomeAgreement", "DlgTypicalCustomType", "DlgChooseTarget", "SSRMultiProductInstaller", "DlgProductActivation", "DlgInstallComplete", "DlgSSRSurvery" },
                m_seq.GetDialogs().Select(d => d.GetType().Name).ToArray());
        }

        [Fact]
        public void TypicalSelectsEveryFeatureAndCustomOnlyTheGivenOnes()
        {
            Start();
            Control<RadioButton>("radioButtonWelLicAccept").Checked = true;
            m_frame.NextClick();
            Control<RadioButton>("installCustomRadioButton").Checked = true;
            m_frame.NextClick();
            // With Custom chosen, no /CONSOLE: key is expected and the custom flag is set; going
            // back and choosing Typical is then expected to add all seven keys.
            Assert.False(Data.stringDictionary.ContainsKey("/CONSOLE:"));
            Assert.True(Data.GetBool("SSR_BOOL_INSTALL_CUSTOM"));
            m_frame.BackClick();
            Control<RadioButton>("installTypicalRadioButton").Checked = true;
            m_frame.NextClick();
            Assert.True(new[] { "/SERVICE:", "/CONSOLE:", "/ELNETEC:", "/AGENT:", "/BROWSER:", "/LIVEUPDATE:", "/SRDINSTALL:" }.All(Data.stringDictionary.ContainsKey));
            // The expected size is 665600 plus 10 for each of the seven listed keys, 665670 in
            // all.
            Assert.Equal(665600 + 7 * 10, Data.GetInt("INST_REQUIRED_DISK_SIZE"));
        }

        [Fact]
        public void ChooseTargetRefusesAnEmptyFolder()
        {
            ToChooseTarget();
            Control<TextBox>("textBoxDestinationPath").Text = "";
            m_frame.NextClick();
            Assert.Equal("DlgChooseTarget", Page);
            // Next with an empty path stays on the page and shows exactly one message box, closed
            // by the timer.
            Assert.Equal(1, m_boxes);
        }

        [Fact]
        public void InstallRecordsTheProductAndReportsComplete()
        {
            Install();
            Assert.True(Data.GetBool("BOOL_SSR_INSTALL_SUCCESSFUL"));
            // The -1 default makes a missing value fail the assert instead of passing as 0.
            Assert.Equal(0, Data.GetInt("BE_INT_INSTALL_RETVAL", -1));
            Assert.StartsWith(Path.Combine(m_dir, "SSR"), Data.GetString("/DEST:"));
            string record = File.ReadAllText(Path.Combine(m_dir, "products"));
            Assert.Contains("{BAE0D6D3-3FBA-4CC2-B2D3-E16040495BCA}\tJalnelor System Recovery", record);
            Assert.Contains("Agent,Console,ELNETEC,Push,Browser,LiveUpdate,SRD", record);
        }

        [Fact]
        public void ActivationRefusesALicenceFileAndTheTrial()
        {
            Install();
            // Install later (the default) asks the activation DLL for the trial; it refuses.
            m_frame.NextClick();
            Assert.Equal("DlgProductActivation", Page);
            Assert.Equal(1, m_boxes);
            string key = Path.Combine(m_dir, "key.slf");
            File.WriteAllText(key, "licence");
            Control<RadioButton>("m_rbInstallNow").Checked = true;
            Control<TextBox>("m_tbLocation").Text = key;
            m_frame.NextClick();
            Assert.Equal("DlgProductActivation", Page);
            // The licence file attempt must show at least one more message box, and the page must
            // not move on.
            Assert.True(m_boxes >= 2);
        }

        [Fact]
        public void RemoteInstallProgressReadsTheServerLog()
        {
            string log = Path.Combine(m_dir, "server1.log");
            // Only InstallLogPath is set for this server; the test reads the log, not a push.
            Data.SetObject("SHARED_OBJ_CONFIGUREDSERVERS", new List<PushObject> { new PushObject("server1") { InstallLogPath = log } });
            DlgRemoteInstallProgress page = new DlgRemoteInstallProgress();
            m_frame.AddDialogs(new List<BaseDialog> { page });
            m_frame.Show();
            Pump(() => page.EnableNext);
            Control<ListView>("serverListView").Items[0].Selected = true;
            ((ToolStripItem)typeof(DlgRemoteInstallProgress).GetField("viewInstLogToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page)).PerformClick();
            // Pumps until the setup log contains the push-log message formatted with this server's
            // log path.
            Pump(() => File.ReadAllText(Logger.LogFile).Contains(string.Format(IFResources2.string_PushInstLogFile, log)));
        }
    }
}
