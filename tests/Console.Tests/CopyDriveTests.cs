using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

public partial class ConsoleTests
{
    [Fact]
    public void CopyHardDriveWalksItsPagesToTheFinishAndStopsAtTheLicence()
    {
        bool finishShown = false;
        int presses = 0;
        texts.Clear();
        // Each tick presses the wizard's Next (with the first drive as source), then Finish on its last page
        // (closed after nine presses); the prompts after Finish are closed.
        Run(() => Menu("MENU_TASKS_COPY_HARDDRIVE").PerformClick(), f =>
        {
            WizardCopyVolume wizard = f as WizardCopyVolume;
            if (wizard == null || presses++ > 8)
                return false;
            WizPageCopySource source = wizard.WizardPages.OfType<WizPageCopySource>().Single();
            if (source.Visible)
                Field<ListView>(source, "lvVolumes").Items[0].Selected = true;
            finishShown |= wizard.WizardPages.OfType<WizPageCopyFinish>().Single().Visible;
            Button button = Field<Button>(wizard, finishShown ? "btnFinish" : "btnNext");
            f.BeginInvoke((MethodInvoker)button.PerformClick);
            return true;
        }, 3000);
        Assert.True(finishShown);
        Assert.DoesNotContain(texts, t => t.Contains("Object reference"));
        Assert.Contains(texts, t => t.Contains("backup is refused"));
    }
}
