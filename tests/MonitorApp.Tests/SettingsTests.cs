using System;
using System.IO;
using Security;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace MonitorApp.Tests
{
    public class SettingsTests
    {
        /// <summary>Saved through the settings window's command in one domain, read back from user.config (under XDG_DATA_HOME on Mono) in another.</summary>
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "monitorapp-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            try
            {
                Assert.Equal("", Run(settings => settings.Save()));
                Assert.Equal("120 8443 True admin True", Run(settings => settings.ReadBack()));
                Assert.NotEmpty(Directory.GetFiles(dir, "user.config", SearchOption.AllDirectories));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        static string Run(Func<Settings, string> job)
        {
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            try { return job((Settings)domain.CreateInstanceAndUnwrap(typeof(Settings).Assembly.FullName, typeof(Settings).FullName)); }
            finally { AppDomain.Unload(domain); }
        }

        public class Settings : MarshalByRefObject
        {
            public string Save()
            {
                var model = new AppSettingsViewModel { AutoRefreshInterval = 120, PortNumberTextbox = "8443", UseDomainUser = true, GlobalUserName = "admin" };
                model.EncryptedPwd = StringOperations.DpapiEncryptUsingCustomEncoding(StringOperations.ToSecureString("pa55word", true));
                model.SecureConfirmPwd = StringOperations.ToSecureString("pa55word", true);
                model.SaveCommand.Execute(null);
                return model.ErrorMessage ?? "";
            }

            public string ReadBack()
            {
                var model = new AppSettingsViewModel();
                return string.Join(" ", model.AutoRefreshInterval, model.PortNumberTextbox, model.UseDomainUser, model.GlobalUserName,
                    StringOperations.DpapiSecureEqualsUsingCustomEncoding(model.EncryptedPwd, model.SecureConfirmPwd));
            }
        }
    }
}
