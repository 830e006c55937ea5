using System.Linq;
using System.Xml.Linq;
using Framework.Types;
using SreAPI.Helper;
using Xunit;

namespace Srd.Tests
{
    public partial class RecoveryDiskTests
    {
        [Fact]
        public void AdkRecoveryDiskKeepsTheChosenTimeZone()
        {
            // Rewrites the shared engine config: no failure and 1 ms steps.
            WriteConfig(0, 1);
            try
            {
                RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.WindowsADK);
                RecoveryEnvironmentSettings adk = RecoveryEnvironmentSettings.CurrentRecoveryEnvironment;
                adk.Initialize();
                // The wizard's pages fill the startup options, then the user picks a zone.
                adk.FillstartupInfo();
                // Picking any zone other than the current one makes sure the assertion sees a real
                // change.
                string zone = RecoveryEnvironment.TimeZones.Keys.Last(k => k != adk.SelectedTimeZone);
                adk.SelectedTimeZone = zone;
                string iso = System.IO.Path.Combine(Folder, "adk.iso");

                Assert.Equal(SRDCreation.Successful, WaitForEnd(IsoTo(iso).Create()).SRDCreation);
                // The image file is XML, so the zone can be read straight from its attribute.
                Assert.Equal(zone, (string)XElement.Load(iso).Attribute("TimeZone"));
            }
            finally
            {
                // The current environment is static and shared, so the default is restored for the
                // other tests.
                RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.Default);
                RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Initialize();
            }
        }
    }
}
