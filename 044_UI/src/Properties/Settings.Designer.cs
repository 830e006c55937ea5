namespace UI.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting, DefaultSettingValue(""), DebuggerNonUserCode]
        public string CustomerCompany
        {
            get
            {
                return (string)this["CustomerCompany"];
            }
            set
            {
                this["CustomerCompany"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string CustomerEmail
        {
            get
            {
                return (string)this["CustomerEmail"];
            }
            set
            {
                this["CustomerEmail"] = value;
            }
        }

        [DefaultSettingValue(""), DebuggerNonUserCode, UserScopedSetting]
        public string CustomerName
        {
            get
            {
                return (string)this["CustomerName"];
            }
            set
            {
                this["CustomerName"] = value;
            }
        }

        [DebuggerNonUserCode, DefaultSettingValue(""), UserScopedSetting]
        public string CustomerPhone
        {
            get
            {
                return (string)this["CustomerPhone"];
            }
            set
            {
                this["CustomerPhone"] = value;
            }
        }
    }
}
