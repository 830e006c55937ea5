using System;
using System.IO;
using Microsoft.Win32;

namespace UI.Common
{
    /// <summary>
    /// Static class for working with registry
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Path to the product's registry key
        /// </summary>
        public static readonly string ProductRegistryKey;

        /// <summary>
        /// Path to the product's registry key with a product short version 
        /// </summary>
        public static readonly string ProductRegistryKeyWithVersion;
        public static readonly string ProductRegistryWon6432KeyWithVersion;

        /// <summary>
        /// The product short version
        /// </summary>
        public static readonly string ProductShortVersion;

        static RegistryHelper()
        {
            // Key names are joined with backslashes; every key here is relative to
            // HKEY_LOCAL_MACHINE.
            ProductRegistryKey = string.Join("\\", "Software", "Gardetec", Product.ShortName);
            // The short version must be read first because both versioned key paths below end with
            // it; when the value is absent it becomes empty, and the versioned paths then end at
            // the product key.
            ProductShortVersion = GetTechnologyValue("InstalledProductShortVersion") ?? string.Empty;
            ProductRegistryKeyWithVersion = string.Join("\\", "Software", "Gardetec",
                                                         Product.ShortName, ProductShortVersion).TrimEnd('\\');
            // Same versioned path under Wow6432Node, for reading values a 32-bit install wrote
            // when viewed from a 64-bit process.
            ProductRegistryWon6432KeyWithVersion = string.Join("\\", "Software", @"Wow6432Node",
                                                                "Gardetec",
                                                                Product.ShortName, ProductShortVersion).TrimEnd('\\');
        }

        /// <summary>
        /// Gets a registry string
        /// </summary>
        /// <param name="name">Registry string name</param>
        /// <returns>The string value</returns>
        public static string GetRegistryString(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Without an installed short version the versioned key would point at the product key
            // itself, so an empty string is returned instead of reading from it.
            return string.IsNullOrEmpty(ProductShortVersion) ? string.Empty :
                       LocalMachine.GetValue(ProductRegistryKeyWithVersion, name);
        }

        /// <summary>
        /// Reads a given string from registry
        /// </summary>
        /// <param name="name">Registry string name</param>
        /// <returns>The string value</returns>
        public static string ReadProductRegistryString(string name)
        {
            return LocalMachine.GetValue(ProductRegistryKey, name);
        }

        /// <summary>
        /// Writes a string to the local machine's registry 
        /// </summary>
        /// <param name="name">Registry string name</param>
        /// <param name="value">Value to write</param>
        public static void WriteLocalMachineProductRegistryString(string name, string value)
        {
            LocalMachine.SetValue(ProductRegistryKey, name, value);
        }

        /// <summary>
        /// Gets a value from the technology registry
        /// </summary>
        /// <param name="name">String name</param>
        /// <returns>The String value</returns>
        internal static string GetTechnologyValue(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            // Holds machine-wide install data, including the short version that the static
            // constructor reads.
            return LocalMachine.GetValue(@"Software\Gardetec\Installed Recovery Technology", name);
        }


        /// <summary>
        /// Works with LOCAL_MACHINE registry hive
        /// </summary>
        public static class LocalMachine
        {
            /// <summary>
            /// Opens a registry key
            /// </summary>
            /// <param name="key">The key to open</param>
            /// <returns></returns>
            public static RegistryKey OpenSubKey(string key)
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException("key");

                return Registry.LocalMachine.OpenSubKey(key);
            }

            /// <summary>
            /// Gets the value of a key
            /// </summary>
            /// <param name="key">Key to get the value from</param>
            /// <param name="name">The value name</param>
            /// <returns>The value of the key</returns>
            public static string GetValue(string key, string name)
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException("key");
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentNullException("name");

                // The key is opened read-only and never disposed here, unlike in SubKeyExists.
                Microsoft.Win32.RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key);
                if (regKey != null)
                    return regKey.GetValue(name) as string;
                return string.Empty;
            }

            /// <summary>
            /// Sets the value of a key
            /// </summary>
            /// <param name="key">The key to set</param>
            /// <param name="name">The value name</param>
            /// <param name="value">The value</param>
            public static void SetValue(string key, string name, string value)
            {
                SetValue(key, name, value, RegistryValueKind.String);
            }

            /// <summary>
            /// Sets the value of a key
            /// </summary>
            /// <param name="key">The key to set</param>
            /// <param name="name">The value name</param>
            /// <param name="value">The value</param>
            /// <param name="registryValueKind">The value for registry kind</param>
            public static void SetValue(string key, string name, string value, RegistryValueKind registryValueKind)
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException("key");
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentNullException("name");
                // A null value is stored as an empty string, because SetValue cannot write null.
                if (string.IsNullOrEmpty(value))
                    value = string.Empty;

                // Opened writable; if the key does not exist nothing is written and no error is
                // raised, so a write can be silently lost.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(key, true);
                if (regKey != null)
                    regKey.SetValue(name, value, registryValueKind);
            }

            /// <summary>
            /// Checks if a key exists
            /// </summary>
            /// <param name="key">Key path</param>
            /// <param name="name">Key name</param>
            /// <returns></returns>
            public static bool KeyExists(string key, string name)
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException("key");
                if (string.IsNullOrEmpty(name))
                    throw new ArgumentNullException("name");

                // A value that exists but is empty or non-string counts as absent.
                return !string.IsNullOrEmpty(GetValue(key, name));
            }

            /// <summary>
            /// Checks if subkey exists
            /// </summary>
            /// <param name="key">Key path</param>
            /// <param name="subkey">Subkey path</param>
            /// <returns></returns>
            public static bool SubKeyExists(string key, string subkey)
            {
                if (string.IsNullOrEmpty(key))
                    throw new ArgumentNullException("key");
                if (string.IsNullOrEmpty(subkey))
                    throw new ArgumentNullException("subkey");

                // Disposed here, so the key handle is closed as soon as the check is done.
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(string.Join("\\", key, subkey)))
                {
                    return regKey != null;
                }
            }
        }
    }
}
