using System.IO;
using IFrameSDK._Setup;
using IFrameSDK.Iframe2;
using Xunit;

namespace Setup.Tests
{
    public partial class SetupSequenceTests
    {
        [Fact]
        public void SetupRunAgainOverTheInstallIsMaintenance()
        {
            Install();
            // setup.exe started again: a new sequence over new shared data finds the install.
            ProductSequence again = new ProductSequence();
            Assert.True(again.LoadXML(Path.Combine(m_dir, "IFProducts")) && again.LoadClass());
            SharedData sd = new Iframe().GetSharedData();
            Assert.True(again.InitSharedData(sd));
            Assert.Equal("24.0.0.1", sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION"));
            Assert.Equal(1, sd.GetInt("SSR_INSTALL_MODE"));
        }
    }
}
