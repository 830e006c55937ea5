using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VPro.GaldaLia;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Convert to virtual disk for an ESX server, from a recovery point picked by name.</summary>
    public partial class GaldaLiaTests
    {
        [Fact]
        public void AnEsxConversionAsksForTheServerAndItsImportLocation()
        {
            MakeRecoveryPoints(folder);
            List<string> messages = WithDialogsClosed(() =>
            {
                using (WizardConvert wizard = new WizardConvert(conn))
                {
                    wizard.Show();
                    Pump();
                    Find<RadioButton>(wizard, "m_rbEsxServer").Checked = true;
                    Find<Button>(wizard, "btnNext").PerformClick();
                    Pump();
                    // Index 1 of the view list must be the one that lets a point be picked by file
                    // name.
                    Find<ComboBox>(wizard, "m_cmbxViewBy").SelectedIndex = 1;
                    Find<TextBox>(wizard, "m_tbFilename").Text = Path.Combine(folder, "C_Drive001.v2i");
                    Find<Button>(wizard, "btnNext").PerformClick();
                    Pump();
                    // The import location is only asked for once ESX server was chosen on the
                    // first page.
                    Assert.True(Find<Button>(wizard, "btnBrowseImportLocation").Visible);
                }
            });
            // No message box came up on the way.
            Assert.Empty(messages);
        }
    }
}
