using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows;
using Security;
using Xunit;
using ZalviVio.Client.ClassLibrary;

namespace MonitorApp.Tests
{
    /// <summary>
    /// Tests in the same collection never run in parallel, and they need that because XDG_DATA_HOME
    /// is a process-wide variable that every test here changes.
    /// </summary>
    [Collection("user.config")]
    public class SettingsTests
    {
        /// <summary>Saved through the settings window's command in one domain, read back from user.config (under XDG_DATA_HOME on Mono) in another.</summary>
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // A new folder on each run means the read-back can only find the user.config that this
            // run wrote.
            string dir = Path.Combine(Path.GetTempPath(), "monitorapp-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            try
            {
                // Save returns the save command's ErrorMessage, or "" when it is null, so "" means
                // the save reported no error.
                Assert.Equal("", Run(settings => settings.Save()));
                // A fresh domain has no settings in memory, so these values must come from the
                // file. The fields are interval, port, domain-user flag, user name, and whether
                // the stored password equals the confirmation.
                Assert.Equal("120 8443 True admin True", Run(settings => settings.ReadBack()));
                Assert.NotEmpty(Directory.GetFiles(dir, "user.config", SearchOption.AllDirectories));
            }
            finally
            {
                // Clear the variable before deleting the folder, so that later tests in this
                // process do not resolve paths into a folder that no longer exists.
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", null);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void PortNumberOutOfRangeIsRefused()
        {
            // 70000 is above 65535, the highest TCP port. A non-empty error string from the
            // indexer means the value was refused.
            Assert.NotEmpty(((IDataErrorInfo)new AppSettings { PortNumberTextbox = "70000", UseDomainUser = false })["PortNumberTextbox"]);
            Assert.Empty(((IDataErrorInfo)new AppSettings { PortNumberTextbox = "4443" })["PortNumberTextbox"]);
        }

        static string Run(Func<Settings, string> job)
        {
            // Reusing the current setup information gives the new domain the same base folder and
            // config as the test domain.
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            // Settings derives from MarshalByRefObject, so this returns a proxy and the job runs
            // inside the new domain. Only the string result crosses back.
            try { return job((Settings)domain.CreateInstanceAndUnwrap(typeof(Settings).Assembly.FullName, typeof(Settings).FullName)); }
            finally { AppDomain.Unload(domain); }
        }

        /// <summary>Mono's WindowsBase PointConverter throws in ConvertTo (and Mono asks it to write settings never read, as null); this writes and reads a Point as WPF does.</summary>
        public class PointText : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return sourceType == typeof(string); }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) { return destinationType == typeof(string); }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
            {
                // Expects "x,y" in invariant culture, for example "1.5,2". Text without a comma
                // throws on xy[1].
                string[] xy = ((string)value).Split(',');
                return new Point(double.Parse(xy[0], CultureInfo.InvariantCulture), double.Parse(xy[1], CultureInfo.InvariantCulture));
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Null is written back as null rather than throwing. The output is exactly the
                // form ConvertFrom splits, so Point(1.5, 2) becomes "1.5,2".
                return value == null ? null : string.Format(CultureInfo.InvariantCulture, "{0},{1}", ((Point)value).X, ((Point)value).Y);
            }
        }

        public class Settings : MarshalByRefObject
        {
            public string Save()
            {
                // A TypeDescriptor registration holds only in the domain that makes it, so it must
                // be done here, before the save writes anything.
                TypeDescriptor.AddAttributes(typeof(Point), new TypeConverterAttribute(typeof(PointText)));
                var model = new AppSettingsViewModel { AutoRefreshInterval = 120, PortNumberTextbox = "8443", UseDomainUser = true, GlobalUserName = "admin" };
                // The encrypted password and the confirmation come from the same text, so
                // ReadBack's comparison gives True.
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
