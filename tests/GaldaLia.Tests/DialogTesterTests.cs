using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

namespace GaldaLia.Tests
{
    public partial class GaldaLiaTests
    {
        [Fact]
        public void TheDialogTesterOpenedWithoutAConnectionGivesTheEventsDialogItsConnectedEngine()
        {
            VProConnection shown = null;
            using (DlgTest tester = new DlgTest(null))
            {
                tester.Shown += delegate
                {
                    Find<ListBox>(tester, "lbxWizards").SelectedItem = "View Events Dialog";
                    Answering(f =>
                    {
                        shown = All(f).OfType<AdvPageEvents>().Single().Connection;
                        return DialogResult.Cancel;
                    }, () => Find<Button>(tester, "button1").PerformClick(), tester);
                    tester.Close();
                };
                tester.ShowDialog();
            }
            Assert.True(shown.IsConnected);
        }
    }
}
