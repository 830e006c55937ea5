/*
 * Adds setup tests for a second launch over an existing install and for remote push installs.
 * StartedAgain builds a second ProductSequence over shared data from a new Iframe and returns that
 * data, so tests can read the install mode and the previous version it detected. The push tests
 * give DlgRemoteInstallProgress its servers through the SHARED_OBJ_CONFIGUREDSERVERS shared
 * object. They then either pump messages until the page enables Next, or run the frame silently on
 * its own thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using IFrameSDK._Setup;
using IFrameSDK.Iframe2;
using Xunit;

namespace Setup.Tests
{
    public partial class SetupSequenceTests
    {
        /// <summary>setup.exe started again: a new sequence over new shared data reads what is installed.</summary>
        SharedData StartedAgain()
        {
            ProductSequence again = new ProductSequence();
            // The path is given without .xml, as in the constructor, which wrote IFProducts.xml
            // into the test folder.
            Assert.True(again.LoadXML(Path.Combine(m_dir, "IFProducts")) && again.LoadClass());
            SharedData sd = new Iframe().GetSharedData();
            Assert.True(again.InitSharedData(sd));
            return sd;
        }

        [Fact]
        public void SetupRunAgainOverTheInstallIsMaintenance()
        {
            Install();
            // setup.exe started again finds the install.
            SharedData sd = StartedAgain();
            Assert.Equal("24.0.0.1", sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION"));
            Assert.Equal(1, sd.GetInt("SSR_INSTALL_MODE"));
        }

        [Fact]
        public void SetupOverAnOlderVersionWithAOneDigitMajorIsUpgrade()
        {
            // Replaces the product record file with a single tab-separated entry holding version
            // 9.1.2, an install folder and package under the test folder, and the features Agent
            // and Console.
            File.WriteAllText(Path.Combine(m_dir, "products"), "{11111111-2222-3333-4444-555555555555}\tJalnelor System Recovery\t9.1.2\t{D0BCC62F-0440-40DC-8189-62C9A2766D0D}\t"
                + Path.Combine(m_dir, "SSR") + "\t" + Path.Combine(m_dir, "SSR.msi") + "\tAgent,Console\n");
            SharedData sd = StartedAgain();
            // For the 9.1.2 record the expected values are "1" for the _MIN string and install
            // mode 2, the upgrade case this test names.
            Assert.Equal("1", sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN"));
            Assert.Equal(2, sd.GetInt("SSR_INSTALL_MODE"));
        }

        [Fact]
        public void RemoteInstallPushesToTheReachableServerAndFailsTheOther()
        {
            // A server is a folder under the remote-command share root; pc2 has none.
            string share = Path.Combine(m_dir, "share");
            Directory.CreateDirectory(Path.Combine(share, "pc1"));
            Environment.SetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT", share);
            // Each server gets its own push log in the test folder, which is later read for pc2's
            // failure.
            List<PushObject> servers = new[] { "pc1", "pc2" }.Select(name => new PushObject(name) { PushLogPath = Path.Combine(m_dir, name + ".log") }).ToList();
            foreach (PushObject server in servers)
            {
                // Every server gets the same package, script and destination; pc1's
                // RemoteCommand.log is expected to show that script run in that destination.
                server.Task.PackageSource = new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media", "SSR.msi"), null };
                server.Task.PackageScripts = new[] { "setup.exe /s:" };
                server.Task.DestinationDir = @"C:\Temp\SSR";
            }
            Data.SetObject("SHARED_OBJ_CONFIGUREDSERVERS", servers);
            DlgRemoteInstallProgress page = new DlgRemoteInstallProgress();
            m_frame.AddDialogs(new List<BaseDialog> { page });
            m_frame.Show();
            // Runs the message loop until the page enables Next, then reads each server's result.
            Pump(() => page.EnableNext);

            // pc1, whose share folder exists, ends with status and image index 0; pc2 ends with 1
            // for both.
            Assert.Equal(new[] { 0, 1 }, servers.Select(s => s.FinalStatus));
            Assert.Equal(new[] { 0, 1 }, servers.Select(s => s.ImageIndex));
            Assert.Contains("EXECUTE in C:\\Temp\\SSR: setup.exe /s:", File.ReadAllText(Path.Combine(share, "pc1", "RemoteCommand.log")));
            // pc2's failure is expected both in its third list column and in its push log.
            Assert.Contains("pc2", servers[1].SubItems[2].Text);
            Assert.Contains("pc2", File.ReadAllText(servers[1].GetPushLogFile()));
        }

        [Fact]
        public void SilentRemoteInstallGoesOnWhenTheServersAreDone()
        {
            string share = Path.Combine(m_dir, "share");
            Directory.CreateDirectory(Path.Combine(share, "pc1"));
            Environment.SetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT", share);
            PushObject server = new PushObject("pc1") { PushLogPath = Path.Combine(m_dir, "pc1.log") };
            server.Task.PackageSource = new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media", "SSR.msi"), null };
            server.Task.PackageScripts = new[] { "setup.exe /s:" };
            server.Task.DestinationDir = @"C:\Temp\SSR";
            Data.SetObject("SHARED_OBJ_CONFIGUREDSERVERS", new List<PushObject> { server });
            m_frame.AddDialogs(new List<BaseDialog> { new DlgRemoteInstallProgress() });
            // setup.exe /s: runs the pages on its main thread with no message loop.
            int result = -1;
            // A thread of its own, set to STA as WinForms pages need; it is a background thread,
            // so a hung run cannot keep the process alive.
            Thread run = new Thread(() => result = m_frame.RunSilent()) { IsBackground = true };
            run.SetApartmentState(ApartmentState.STA);
            run.Start();
            // The 60-second join turns a hang into a failed assert instead of a blocked test.
            Assert.True(run.Join(60000));
            Assert.Equal(0, result);
            Assert.Equal(0, server.FinalStatus);
        }
    }
}
