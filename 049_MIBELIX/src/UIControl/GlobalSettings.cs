namespace MIBELIX.UIControl
{
    using System;
    using System.Reflection;
    using Microsoft.Win32;
    using System.IO;
    using MIBELIX.MIBELIXObjects;
    using System.Security.Principal;
    using System.Windows.Forms;
    using MIBELIX.MessageObjectProcessor;

    /// <summary>
    /// Helper class to Store many common global objects
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// singleton
        /// </summary>
        private static readonly GlobalSettings instance;

        /// <summary>
        /// which one (folder view or calendar view) last chosen
        /// </summary>
        private ExchangeView lastSelectedView = ExchangeView.Folder;

        /// <summary>
        /// mail Type of client environment
        /// </summary>
        private ExchangeMailType exchangeMailType = ExchangeMailType.GW;

        /// <summary>
        /// private backing variable for Message Restore Operation
        /// </summary>
        private bool pauseMessageRestore = true;

        /// <summary>
        /// Gets or sets the view of the last selected.
        /// </summary>
        /// <value>The view of the last selected.</value>
        public ExchangeView LastSelectedView
        {
            get { return lastSelectedView; }
            set { lastSelectedView = value; }
        }

        /// <summary>
        /// Gets or sets mail Type of client environment
        /// </summary>
        /// <value>The mail Type of client environment.</value>
        public ExchangeMailType ExchangeMailType
        {
            get { return exchangeMailType; }
            set { exchangeMailType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [pause message restore].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [pause message restore]; otherwise, <c>false</c>.
        /// </value>
        public bool PauseMessageRestore
        {
            get { return pauseMessageRestore; }
            set { pauseMessageRestore = value; }
        }

        /// <summary>
        /// back field for current directory
        /// </summary>
        private string currentDirectory = string.Empty;

        /// <summary>
        /// back field for initial directory
        /// </summary>
        private string initialDirectory = string.Empty;

        /// <summary>
        /// back field for temporary directory
        /// </summary>
        private string temporaryDirectory = string.Empty;

        private string recoveryPointPath = string.Empty;

        /// <summary>
        /// prevent outside direct instantiate object
        /// </summary>
        private GlobalSettings()
        {
            currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // GetTempPath ends with a separator, so plain concatenation yields a valid path. The
            // random name loses its extension to become a folder name. The folder is not created
            // here but on the first read of TemporaryDirectory.
            temporaryDirectory = Path.GetTempPath()

                                + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());

            // Runs inside the singleton's construction, so product details exist before any caller
            // can reach Instance.
            PopulateProductInfo();
        }

        /// <summary>
        /// Initializes the <see cref="GlobalSettings"/> class.
        /// </summary>
        static GlobalSettings()
        {
            // The static constructor builds the single instance on first access to the type, once
            // per application domain.
            instance = new GlobalSettings();
        }

        /// <summary>
        /// Singleton
        /// </summary>
        /// <value>The instance.</value>
        public static GlobalSettings Instance
        {
            get
            {
                return instance; 
            }
        }

        public string RecoveryPointPath
        {
            get { return recoveryPointPath; }
            set { recoveryPointPath = value; }
        }

        /// <summary>
        /// Gets the current directory.
        /// </summary>
        /// <value>The current directory.</value>
        public string CurrentDirectory
        {
            get
            {
                return currentDirectory;
            }
        }

        /// <summary>
        /// Gets or sets the initial windows default directory.
        /// </summary>
        /// <value>The initial windows directory.</value>
        public string InitialDirectory
        {
            get
            {
                return initialDirectory;
            }
            set
            {
                initialDirectory = value;
            }
        }

        /// <summary>
        /// Gets the temporary directory.
        /// </summary>
        /// <value>The temporary directory.</value>
        public string TemporaryDirectory
        {
            get
            {
                // The folder is created on every read where it is missing, so reading this after
                // RemoveTemporaryDirectory brings it back under the same name.
                if (!Directory.Exists(temporaryDirectory))
                {
                    Directory.CreateDirectory(temporaryDirectory);
                }

                return temporaryDirectory;
            }
        }





        #region Product Information

        private ProductInfo productInfo;

        public ProductInfo ProductInfo
        {
            get { return productInfo; }
        }

        private void PopulateProductInfo()
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();

            // GetEntryAssembly can return null, for example when called from unmanaged code.
            // ProductInfo then stays null and callers must allow for that.
            if (entryAssembly == null) return;

            productInfo = new ProductInfo();

            // Only the first attribute of each kind is used. If the assembly has none, that field
            // keeps whatever ProductInfo starts with.
            foreach (AssemblyTitleAttribute titleAttribute in 
                (AssemblyTitleAttribute[])entryAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false))
            {
                productInfo.Name = titleAttribute.Title;
                break;
            }

            foreach (AssemblyCompanyAttribute companyAttribute in
                (AssemblyCompanyAttribute[])entryAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false))
            {
                productInfo.Company = companyAttribute.Company;
                break;
            }

            foreach (AssemblyFileVersionAttribute fileVersionAttribute in
                (AssemblyFileVersionAttribute[])entryAssembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false))
            {
                productInfo.Version = fileVersionAttribute.Version;
                break;
            }

            foreach (AssemblyDescriptionAttribute descriptionAttribute in
                (AssemblyDescriptionAttribute[])entryAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false))
            {
                productInfo.Description = descriptionAttribute.Description;
                break;
            }
            
            // license
            productInfo.License = LicenseController.GetBESRLicense().ToString();

            // install path
            productInfo.InstallPath = Path.GetDirectoryName(Application.ExecutablePath);

            // install date
            productInfo.InstallationDate = GetInstallDate();
        }

        private DateTime GetInstallDate()
        {
            // This is the fallback result: the creation time of the entry executable. It is kept
            // whenever the registry lookups below find nothing usable.
            DateTime dt = new FileInfo(Assembly.GetEntryAssembly().Location).CreationTime;

            string installGUID = string.Empty;
            string registrypath = @"Software\Gardetec\Installed Recovery Technology";
            string installsoftware = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
            string valueName = @"InstalledProductGUID";

            // find installed GUID from local registry
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(registrypath);
            if (registryKey != null)
            {
                object value = registryKey.GetValue(valueName);
                // Registry values of a non-string kind are ignored, and the product key lookup
                // then proceeds without a GUID.
                if (value is string)
                {
                    installGUID = value as string;
                }
            }

            // find install date relate to installed GUID
            registryKey = null;
            registryKey = Registry.LocalMachine.OpenSubKey(Path.Combine(installsoftware, installGUID));
            if (registryKey != null)
            {
                object value = registryKey.GetValue("InstallDate");
                if (value is string)
                {
                    string installDate = value as string;
                    // The value is read by position: characters 0-3 are the year, 4-5 the month
                    // and 6-7 the day. Any other length keeps the fallback time.
                    if (installDate.Length == 8)
                    {
                        try
                        {
                            int year = int.Parse(installDate.Substring(0, 4));
                            int month = int.Parse(installDate.Substring(4, 2));
                            int date = int.Parse(installDate.Substring(6, 2));
                            // Non-digit text or an impossible day or month throws here. The catch
                            // keeps the fallback time.
                            dt = new DateTime(year, month, date);
                        }
                        catch (Exception)
                        {
                            // do nothing, can't get install date from registry
                        }
                    }
                }
            }

            return dt;
        }

        #endregion


        #region Temporary Directory

        /// <summary>
        /// Only files directly inside the folder are deleted. The folder itself is removed only
        /// when none of them failed.
        /// </summary>
        public bool RemoveTemporaryDirectory()
        {
            int fileNumber = 0;
            if (Directory.Exists(temporaryDirectory))
            {
                foreach (string netFilePath in Directory.GetFiles(temporaryDirectory))
                {
                    try
                    {
                    File.Delete(netFilePath);
                    }
                    catch (Exception)
                    {
                        // count files that could not be deleted
                        fileNumber++;
                    }
                }

                // A non-recursive Directory.Delete fails on a non-empty folder, so it is only
                // tried after every file was deleted. Its failure is ignored.
                if (fileNumber == 0)
                {
                    try
                    {
                    Directory.Delete(temporaryDirectory);
                }
                    catch (Exception)
                    {
                    }
                }
            }

            // True when the folder was absent or every file in it was deleted. The result counts
            // files only, not whether the folder itself was removed.
            return fileNumber == 0;
        }

        #endregion
    }
}
