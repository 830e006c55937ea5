using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace UI.Common
{
    /// <summary>
    /// The installed product's names, version, folders and licence state. The licence members
    /// answer from a licence stand-in that always refuses: unlicensed and expired.
    /// </summary>
    public static class Product
    {
        public static string Name { get { return "Gardetec System Recovery"; } }

        /// <summary>The name under HKLM\Software\Gardetec and CommonApplicationData\Gardetec.</summary>
        public static string ShortName { get { return "Gardetec System Recovery"; } }

        public static string Version { get { return "24.0.0"; } }

        public static string ShortVersion { get { return "24.0"; } }

        /// <summary>The culture named by the product key's LANGUAGE value, else the current UI culture.</summary>
        public static CultureInfo CultureInfo
        {
            get
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Gardetec\" + ShortName + @"\" + ShortVersion))
                    {
                        string language = key == null ? null : key.GetValue("LANGUAGE") as string;
                        if (!string.IsNullOrEmpty(language))
                            return new CultureInfo(language.Replace('_', '-'));
                    }
                }
                catch (Exception)
                {
                }
                return CultureInfo.CurrentUICulture;
            }
        }

        /// <summary>The install folder (the parent of the program's folder), ending with a separator.</summary>
        public static string GetInstallPath()
        {
            DirectoryInfo parent = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            return WithSeparator(parent != null ? parent.FullName : AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>CommonApplicationData\Gardetec\&lt;ShortName&gt;, ending with a separator.</summary>
        public static string GetConfigPath()
        {
            return WithSeparator(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", ShortName));
        }

        private static string WithSeparator(string path)
        {
            return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
        }

        public static bool IsLicensed { get { return false; } }

        public static bool IsLicenseExpired { get { return true; } }

        public static bool IsLightsOutRestoreAllowed { get { return false; } }

        public static bool IsSRDCreationSupported { get { return false; } }

        public static string CurrentComputerSSRLicense { get { return string.Empty; } }

        public static bool VerifySubscriptionLicense(string licenseFilePath)
        {
            return false;
        }
    }

    public static class ProgramInfo
    {
        /// <summary>The GuidAttribute of the entry assembly, else "".</summary>
        public static string AssemblyGuid
        {
            get
            {
                Assembly entry = Assembly.GetEntryAssembly();
                GuidAttribute guid = entry == null ? null : (GuidAttribute)Attribute.GetCustomAttribute(entry, typeof(GuidAttribute));
                return guid == null ? string.Empty : guid.Value;
            }
        }
    }

    public static class OSInfo
    {
        /// <summary>Windows Server 2003 / XP x64 (NT 5.2).</summary>
        public static bool IsWin2K3
        {
            get
            {
                Version v = Environment.OSVersion.Version;
                return Environment.OSVersion.Platform == PlatformID.Win32NT && v.Major == 5 && v.Minor == 2;
            }
        }
    }
}
