using VPro.GaldaLia;
using VProAuto;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover my computer's restore wizard (a point of a drive not on this machine opens it): its recovery point page.</summary>
    public class RestoreWizardTests
    {
        [Fact]
        public void TheRestoreLocationPageSetsItsFileDialogFilter()
        {
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            using (WizPageRestoreLocation page = new WizPageRestoreLocation(new VProConnection(protector, null), new RestoreJobClass()))
                page.LocalizeText();
        }
    }
}
