using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using VPro.GaldaLia;
using VProAuto;
using Xunit;

namespace GaldaLia.Tests
{
    /// <summary>Convert to virtual disk for an ESX server, from a recovery point picked by name.</summary>
    public class ConvertWizardTests
    {
        static Control Find(Form form, string name) { return form.Controls.Find(name, true).First(); }

        static void Pump()
        {
            for (DateTime end = DateTime.Now.AddSeconds(1); DateTime.Now < end;)
                Application.DoEvents();
        }

        [Fact]
        public void AnEsxConversionAsksForTheServerAndItsImportLocation()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Process.Start(new ProcessStartInfo("python3", "make_recovery_point.py " + folder) { UseShellExecute = false }).WaitForExit();
            ProtectorAutoClass protector = new ProtectorAutoClass();
            protector.Connect("localhost");
            List<string> messages = new List<string>();
            using (Timer closer = new Timer { Interval = 200 })
            using (WizardConvert wizard = new WizardConvert(new VProConnection(protector, null)))
            {
                closer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        messages.Add(form.Text);
                        form.Close();
                    }
                };
                closer.Start();
                wizard.Show();
                Pump();
                ((RadioButton)Find(wizard, "m_rbEsxServer")).Checked = true;
                ((Button)Find(wizard, "btnNext")).PerformClick();
                Pump();
                ((ComboBox)Find(wizard, "m_cmbxViewBy")).SelectedIndex = 1;
                Find(wizard, "m_tbFilename").Text = Path.Combine(folder, "C_Drive001.v2i");
                ((Button)Find(wizard, "btnNext")).PerformClick();
                Pump();
                Assert.True(Find(wizard, "btnBrowseImportLocation").Visible);
                Assert.Empty(messages);
            }
            Directory.Delete(folder, true);
        }
    }
}
