using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Copy my hard drive's destinations, with recovery points of other drives in a job's destination folder.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void DrivesKnownOnlyByTheirRecoveryPointsAreNoCopyDestinations()
        {
            MakeRecoveryPoints(folder);
            ImageJob job = NewJob("Nightly");
            protector.AddImageJob(job);
            // The source drive is the job's first volume, named by its ID.
            string volume = (string)job.Volumes[0];

            WizPageCopyDestination page = new WizPageCopyDestination(conn, new CopyJobClass { SourceVolumeID = volume });
            page.Activate();
            ListViewItem[] listed = ((ListView)page.Controls.Find("lvVolumes", true).Single()).Items.Cast<ListViewItem>().ToArray();
            Assert.Contains(listed, i => i.Text == volume);
            // A drive root such as "X:\" would be a drive known only from the points in folder.
            Assert.DoesNotContain(listed, i => i.Text.EndsWith(":\\"));
        }
    }
}
