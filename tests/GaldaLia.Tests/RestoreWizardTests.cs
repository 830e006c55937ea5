using VPro.GaldaLia;
using VProObj;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Recover my computer's restore wizard (a point of a drive not on this machine opens it): its recovery point page.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void TheRestoreLocationPageSetsItsFileDialogFilter()
        {
            using (WizPageRestoreLocation page = new WizPageRestoreLocation(conn, new RestoreJobClass()))
                page.LocalizeText();
        }
    }
}
