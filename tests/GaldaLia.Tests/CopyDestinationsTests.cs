using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Copy my hard drive's destinations, with recovery points of other drives in a job's destination folder.</summary>
    public class CopyDestinationsTests
    {
        [Fact]
        public void DrivesKnownOnlyByTheirRecoveryPointsAreNoCopyDestinations()
        {
            string dest = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Process.Start(new ProcessStartInfo("python3", "make_recovery_point.py " + dest) { UseShellExecute = false }).WaitForExit();
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            VProConnection conn = new VProConnection(protector, null);
            string volume = conn.Volumes.First().ID;
            ImageJob job = new ImageJobClass { DisplayName = "Nightly", Volumes = new object[] { volume } };
            job.set_Location(volume, new FolderLocationClass { Path = dest });
            protector.AddImageJob(job);

            WizPageCopyDestination page = new WizPageCopyDestination(conn, new CopyJobClass { SourceVolumeID = volume });
            page.Activate();
            ListViewItem[] listed = ((ListView)page.Controls.Find("lvVolumes", true).Single()).Items.Cast<ListViewItem>().ToArray();
            Assert.Contains(listed, i => i.Text == volume);
            Assert.DoesNotContain(listed, i => i.Text.EndsWith(":\\"));
            Directory.Delete(dest, true);
        }
    }
}
