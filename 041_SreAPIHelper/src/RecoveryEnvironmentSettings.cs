using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SreAPIComEx;
using Framework.Types;
using System.Threading.Tasks;
using UI.Common;
using System.Runtime.InteropServices;

namespace SreAPI.Helper
{
    public abstract class RecoveryEnvironmentSettings : ObservableObject
    {
        #region Static Fields

        /// <summary>
        /// Represents the current recovery environment.
        /// </summary>
        private static RecoveryEnvironmentSettings currentRecoveryEnvironment;

        /// <summary>
        /// Represents the logger instance to log all the information.
        /// </summary>
        protected static ILogger logger;

        #endregion

        #region Private/Protected Fields

        /// <summary>
        /// Represents the recovery environment creation information.
        /// </summary>
        protected SrdCreationInfo srdCreationInfo;

        /// <summary>
        /// Represents the languages to be installed on SRD.
        /// </summary>
        protected Dictionary<string, LanguageInfo> languages;

        /// <summary>
        /// Represents the keyboard layouts to be set as default for SRD.
        /// </summary>
        protected Dictionary<string, LanguageInfo> keyboardLayouts;

        /// <summary>
        /// Represents the drivers to inject to the handler.
        /// </summary>
        private ObservableCollection<DriverInfo> driversToInject;

        /// <summary>
        /// Represents the startup information.
        /// </summary>
        private Startup startup;

        /// <summary>
        /// Represents the network information.
        /// </summary>
        private Network network;

        /// <summary>
        /// Represents the firewall information.
        /// </summary>
        private Firewall firewall;

        /// <summary>
        /// Represents the disk destination where SRD will be created.
        /// </summary>
        private DiskDestination diskDestination;

        /// <summary>
        /// Represents the LOR destination.
        /// </summary>
        private LORDestination lorDestination;

        /// <summary>
        /// Represents the SRE task handler.
        /// </summary>
        private SreTaskHandler _sreTaskHandler;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryEnvironmentSettings" />.
        /// </summary>
        /// <remarks>
        /// This constructor shouldn't be called that hides the scenario that dependency injection is not properly performed and call is made
        /// to the constructors directly.
        /// There are scenarios when recovery environment may not be initialized before proper logging registration.
        /// </remarks>
        public RecoveryEnvironmentSettings()
        {
            // The service may not be registered yet; the exception is swallowed, so logger keeps
            // any earlier static value, and if none exists logging is skipped.
            try
            {
                logger = ServiceContainer.Instance.GetService<ILogger>();
            }
            catch (ServiceNotAvailableException)
            {
            }

            if (logger != null)
                logger.WriteToLog("Creating RecoveryEnvironment instance.");
            this.languages = new Dictionary<string, LanguageInfo>();
            this.keyboardLayouts = new Dictionary<string, LanguageInfo>();
            // Runs before any subclass constructor body, so Platform and the default startup,
            // network, firewall and destination objects exist for all subclass code.
            InitializeSettings();
            if (logger != null)
                logger.WriteToLog("Created RecoveryEnvironment instance.");
        }
        #endregion 
        #region Public Properties

        /// <summary>
        /// Gets or sets the license key.
        /// </summary>
        /// <value>The license key.</value>
        public string LicenseKey
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the folder in which user-added drivers are staged.
        /// </summary>
        public string WorkingFolder { get; set; }

        /// <summary>
        /// Gets IQuerySreTasks provider.
        /// </summary>
        public IQuerySreTasks IQuerySreTasksProvider 
        { 
            get 
            { 
                if (this._sreTaskHandler == null)
                {
                    throw new System.InvalidOperationException("Cannot return IQuerySreTasks instance for state monitoring before recovery disk creation starts."); 
                }
  
                return this._sreTaskHandler;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the recovery environment is for both x86 and x64 or not.
        /// </summary>
        public bool IsMultiPlatform
        {
            get
            {
                // True only when both the x64 and x86 bits are set.
                if ((Platform & Platform.x64) == Platform.x64 
                    && (Platform & Platform.x86) == Platform.x86)
                    return true;

                return false;

            }
        }

        /// <summary>
        /// Gets or sets the platform for which the recovery disk is created.
        /// </summary>
        public Platform Platform
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the languages that are to be installed on the recovery environment.
        /// </summary>
        public Dictionary<string, LanguageInfo> Languages
        {
            get { return this.languages; }
        }

        /// <summary>
        /// Gets the keyboard layouts that are to be installed on the recovery environment.
        /// </summary>
        public Dictionary<string, LanguageInfo> KeyboardLayouts
        {
            get { return this.keyboardLayouts; }
        }

        /// <summary>
        /// Gets / sets the selected time zone.
        /// </summary>
        public string SelectedTimeZone
        {
            get
            {
                return this.startup.Timezone;
            }
            set
            {
                // Unknown time zones, languages and layouts are ignored and leave the previous
                // choice; a null value throws from ContainsKey.
                if (RecoveryEnvironment.TimeZones.ContainsKey(value))
                    this.startup.Timezone = value;
            }
        }

        /// <summary>
        /// Gets / sets the selected display language.
        /// </summary>
        public string SelectedDisplayLanguage
        {
            get
            {
                return this.startup.DisplayLanguage;
            }
            set
            {
                if (this.Languages.ContainsKey(value))
                    this.startup.DisplayLanguage = value;
            }
        }

        /// <summary>
        /// Gets / sets the selected keyboard layout.
        /// </summary>
        public string SelectedKeyboardLayout
        {
            get
            {
                return this.startup.KeyboardLayout;
            }
            set
            {
                if (this.KeyboardLayouts.ContainsKey(value))
                    this.startup.KeyboardLayout = value;
            }
        }

        /// <summary>
        /// Gets / sets whether networking services needs to be activated by default or not.
        /// </summary>
        public bool AutoStartNetworkingServices
        {
            get
            {
                return this.network.IsAutoStartNetworkServices;
            }
            set
            {

                this.network.IsAutoStartNetworkServices = value;
            }
        }

        /// <summary>
        /// Gets or sets the IP type in case networking services needs to be activated by default.
        /// </summary>
        public IPType IPType
        {
            get
            {
                return this.network.IPType;
            }
            set
            {
                this.network.IPType = value;
            }
        }

        /// <summary>
        /// Gets / sets the selected network adapter.
        /// </summary>
        public string SelectedNetworkAdapter
        {
            get
            {
                return this.network.NICInfo.Description;
            }
            set
            {
                // Any name not in NICInfos, including null, clears the adapter instead of keeping
                // the old one.
                if (value != null && RecoveryEnvironment.NICInfos.ContainsKey(value))
                {
                    this.network.NICInfo = RecoveryEnvironment.NICInfos[value];
                }
                else
                {
                    this.network.NICInfo = null;
                }
            }
        }

        /// <summary>
        /// Gets/ sets the IP address value.
        /// </summary>
        public string IPAddress
        {
            get
            {
                return this.network.NICInfo.Address;
            }
            set
            {
                this.network.NICInfo.Address = value;
            }
        }

        /// <summary>
        /// Gets/ sets the subnet mask value.
        /// </summary>
        public string SubnetMask
        {
            get
            {
                return this.network.NICInfo.SubnetMask;
            }
            set
            {
                this.network.NICInfo.SubnetMask = value;
            }
        }

        /// <summary>
        /// Gets/ sets the gateway address value.
        /// </summary>
        public string GatewayAddress
        {
            get
            {
                return this.network.NICInfo.Gateway;
            }
            set
            {
                this.network.NICInfo.Gateway = value;
            }
        }

        /// <summary>
        /// Gets / sets the DNS server address value.
        /// </summary>
        public string DNSServerAddress
        {
            get
            {
                return this.network.NICInfo.Dns;
            }
            set
            {
                this.network.NICInfo.Dns = value;
            }
        }

        /// <summary>
        /// Gets / sets whether to use Windows Firewall or not.
        /// </summary>
        public bool UseWindowsFirewall
        {
            get
            {
                return this.firewall.UseFirewall;
            }
            set
            {
                this.firewall.UseFirewall = value;
                // Turning the firewall off also clears the active flag; turning it on leaves that
                // flag as it was.
                if (!value)
                {
                    this.IsWindowsFirewallActive = value;
                }
            }
        }

        /// <summary>
        /// Gets / sets whether Windows Firewal is active or not.
        /// </summary>
        public bool IsWindowsFirewallActive
        {
            get
            {
                return this.firewall.IsWindowsFirewallActive;
            }
            set
            {
                this.firewall.IsWindowsFirewallActive = value;
            }
        }

        /// <summary>
        /// Gets / sets the disk label.
        /// </summary>
        public string DiskLabel
        {
            get
            {
                return this.diskDestination.DiskLabel;
            }
            set
            {
                this.diskDestination.DiskLabel = value;
            }
        }

        /// <summary>
        /// Gets / sets whether to create recovery environment on DVD or not.
        /// </summary>
        public bool IsCreateOnDVD
        {
            get
            {
                return this.diskDestination.IsCDDVDDestinationPresent;
            }
            set
            {
                this.diskDestination.IsCDDVDDestinationPresent = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected DVD drive.
        /// </summary>
        public DriveInfo SelectedDVDDrive
        {
            get
            {
                return this.diskDestination.CDDVDDestination;
            }
            set
            {
                this.diskDestination.CDDVDDestination = value;
            }
        }

        /// <summary>
        /// Gets / sets whether to create recovery environment on USB or not.
        /// </summary>
        public bool IsCreateOnUSB
        {
            get
            {
                return this.diskDestination.IsUSBDestinationPresent;
            }
            set
            {
                this.diskDestination.IsUSBDestinationPresent = value;
            }
        }

        /// <summary>
        /// Gets / sets selected USB drive.
        /// </summary>
        public DriveInfo SelectedUSBDrive
        {
            get
            {
                return this.diskDestination.USBDestination;
            }
            set
            {
                this.diskDestination.USBDestination = value;
            }
        }

        /// <summary>
        /// Gets / sets whether to create recovery environment ISO or not.
        /// </summary>
        public bool IsCreateISO
        {
            get
            {
                return this.diskDestination.IsISODestinationPresent;
            }
            set
            {
                this.diskDestination.IsISODestinationPresent = value;
            }
        }

        /// <summary>
        /// Determines whether SRD creation option is selected or not.
        /// </summary>
        public bool IsCreateSRDOptionSelected
        {
            get
            {
                if (this.diskDestination.IsISODestinationPresent
                    || this.diskDestination.IsUSBDestinationPresent
                    || this.diskDestination.IsCDDVDDestinationPresent)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Gets / sets the 32-bit ISO file path.
        /// </summary>
        public string X86ISOFilePath
        {
            get
            {
                // Returns empty when the platform lacks the matching bit, while the stored path
                // stays for when the bit is set again; the x64 getter below works the same way.
                if ((Platform & Platform.x86) == Platform.x86)
                    return this.diskDestination.X86ISODestination;

                return string.Empty;
            }
            set
            {
                this.diskDestination.X86ISODestination = value;
            }
        }

        /// <summary>
        /// Gets / sets the 64-bit ISO file path.
        /// </summary>
        public string X64ISOFilePath
        {
            get
            {
                if ((Platform & Platform.x64) == Platform.x64)
                    return this.diskDestination.X64ISODestination;

                return string.Empty;
            }
            set
            {
                this.diskDestination.X64ISODestination = value;
            }
        }

        /// <summary>
        /// Gets / sets value indicating whether Boot Manager is to be configured or not.
        /// </summary>
        public bool IsSetupLOR
        {
            get
            {
                return this.lorDestination.IsLORDestinationPresent;
            }
            set
            {
                this.lorDestination.IsLORDestinationPresent = value;
            }
        }

        /// <summary>
        /// Gets / sets the boot menu label.
        /// </summary>
        public string BootMenuLabel
        {
            get
            {
                return this.lorDestination.BootMenuSettings.BootMenuLabel;
            }
            set
            {
                this.lorDestination.BootMenuSettings.BootMenuLabel = value;
            }
        }

        /// <summary>
        /// Gets / sets the boot menu timeout value.
        /// </summary>
        /// <remarks>Value might be in minutes or milliseconds depending upon the implementation.</remarks>
        public int BootMenuTimeout
        {
            get
            {
                return this.lorDestination.BootMenuSettings.BootMenuTimeOut;
            }
            set
            {
                this.lorDestination.BootMenuSettings.BootMenuTimeOut = value;
            }
        }

        /// <summary>
        /// Gets the drivers to injected to the recovery environment.
        /// </summary>
        public ObservableCollection<DriverInfo> DriversToInject
        {
            get { return this.driversToInject; }
        }

        /// <summary>
        /// Gets the recovery environment instance.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown when property is not initialized by calling GetRecoveryEnvironment
        ///  method.</exception>
        public static RecoveryEnvironmentSettings CurrentRecoveryEnvironment
        {
            get
            {
                if (currentRecoveryEnvironment == null)
                {
                    throw new InvalidOperationException("The recovery environment is not initialized. "
                        + "Call GetRecoveryEnvironment before accessing CurrentRecoveryEnvironment.");
                }

                return currentRecoveryEnvironment;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Creates the recovery environment on the basis of provided input.
        /// </summary>
        /// <param name="recoveryEnvironmentSource">Type of recovery environment source.</param>
        /// <param name="recoveryDiskPath">Provide recovery disk path in case of scenario "update SRD" and "additional destinations".</param>
        public static void CreateRecoveryEnvironment(RecoveryEnvironmentSource recoveryEnvironmentSource, string recoveryDiskPath = "")
        {
            // An instance of the right type is reused so its settings survive; a recovery-disk
            // source is rebuilt only when the disk path differs, compared ignoring case in the
            // current culture.
            if (RecoveryEnvironmentSource.Winre == recoveryEnvironmentSource)
            {
                if (!(currentRecoveryEnvironment is WinRERecoveryEnvironmentSettings))
                    currentRecoveryEnvironment = new WinRERecoveryEnvironmentSettings();
            }
            else if (RecoveryEnvironmentSource.WindowsADK == recoveryEnvironmentSource)
            {
                if (!(currentRecoveryEnvironment is ADKRecoveryEnvironmentSettings))
                    currentRecoveryEnvironment = new ADKRecoveryEnvironmentSettings();
            }
            else if (RecoveryEnvironmentSource.RecoveryDisk == recoveryEnvironmentSource)
            {
                SRDRecoveryEnvironmentSettings srdRecoveryEnvironmentSettings = currentRecoveryEnvironment as SRDRecoveryEnvironmentSettings;
                if (srdRecoveryEnvironmentSettings == null 
                    || (!(srdRecoveryEnvironmentSettings.SourceRecoveryDiskPath.Equals(recoveryDiskPath, StringComparison.CurrentCultureIgnoreCase))))
                {
                    currentRecoveryEnvironment = new SRDRecoveryEnvironmentSettings(recoveryDiskPath);
                }
            }
            else
            {
                throw new InvalidOperationException(string.Format("Invalid recovery environment source: {0}.", recoveryEnvironmentSource));

            }
        }

        /// <summary>
        /// Initializes the current recovery environment.
        /// </summary>
        public virtual void Initialize()
        {
            // Must run before Create, because every Set step writes into this object.
            this.srdCreationInfo = new SrdCreationInfoClass();
        }

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Stdcall delegate used to call RtlGetVersion through the pointer returned by
        /// GetProcAddress.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        delegate int RtlGetVersion(ref PRTL_OSVERSIONINFOW  lpVersionInformation);

        /// <summary>
        /// Managed mirror of the native version struct passed by reference to RtlGetVersion; the
        /// field order and the 128-character inline string must match the native layout, or the
        /// size sent in dwOSVersionInfoSize and the returned fields will be misread.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct PRTL_OSVERSIONINFOW 
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        /// <summary>
        /// Determines whether the SRD cancel operation can be performed or not.
        /// </summary>
        /// <returns>true, if Cancel operation can be initiated and SRD creation is not canceled previously, otherwise returns false.</returns>
        public bool CanCancelCreate()
        {
            // False before Create has run or after cancellation was already requested.
            if(_sreTaskHandler == null)
            {
                return false;
            }

            return !_sreTaskHandler.IsCancellationRequested;
        }
	
        /// <summary>
        /// Cancels the recovery environment creation.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Thrown when the this method is invoked before the Create method.</exception>
        public virtual void CancelCreate()
        {
            if(_sreTaskHandler == null)
            {
                throw new InvalidOperationException("Cannot cancel the creation operation before executing Create operation.");    
            }

            try
            {
                logger.WriteToLog("Invoking SRD cancellation...");
                // The flag is set before the native cancel starts, so CanCancelCreate returns
                // false at once and a second cancel is not allowed.
                _sreTaskHandler.IsCancellationRequested = true;
                // The native cancel runs on a worker task; an exception thrown there stays in the
                // task and never reaches the catches below.
                Task.Factory.StartNew(() => { RecoveryEnvironment.SreAPIOperations.CancelSrdsCreation(); });  // Runs asynchronously.
                logger.WriteToLog("Invoked SRD cancellation...");
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                logger.WriteToLog("COMException occured in RecoveryEnvironment.Cancel.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
            catch (Exception exception)
            {
                logger.WriteToLog("Exception occured in RecoveryEnvironment.Cancel.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
        }

        /// <summary>
        /// Creates the recovery environment
        /// </summary>
        /// <returns>Sre creation sre task handler instance, whose operation can be canceled.</returns>
        public virtual ISreOperation Create()
        {
            // A new handler is made before anything else, so CanCancelCreate and
            // IQuerySreTasksProvider work from here on, even if a step below fails.
            this._sreTaskHandler = new SreTaskHandler();
            logger.WriteToLog("Starting SRD creation.");
            // The startup options, options and destinations are filled in that order before
            // CreateSrds; each step logs and swallows its own failures, so CreateSrds can receive
            // partly filled creation info.
            SetStartupOptions();
            SetOptions();
            SetDestinations();

            try
            {
                logger.WriteToLog("Invoking SRD creation...");
                RecoveryEnvironment.SreAPIOperations.CreateSrds(this.srdCreationInfo);
                logger.WriteToLog("Invoked SRD creation...");
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                logger.WriteToLog("COMException occured in RecoveryEnvironment.Create. When creating recovery disk.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
            catch (Exception exception)
            {
                logger.WriteToLog("Exception occured in RecoveryEnvironment.Create. When creating recovery disk.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }

            // The handler is returned even when CreateSrds threw, since the failure is only
            // logged.
            return this._sreTaskHandler; 
        }

        /// <summary>
        /// Clears the selected drivers list.
        /// </summary>
        public void ClearCurrentDriverList()
        {
            if (this.driversToInject != null)
                this.driversToInject.Clear();
        }

        /// <summary>
        /// Adds the specified driver to the drivers to be injected list.
        /// </summary>
        /// <param name="driverInfo">Driver to be injected.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when driverInfo is null</exception>
        public void AddDriverToInject(DriverInfo driverInfo)
        {
            if (driverInfo == null)
                throw new ArgumentNullException("Method argument driverInfo is null.");

            if (driverInfo != null)
            {
                // it may happen that in DISM we are already adding the same storage drivers as user shows explicitly to add.
                // to avoid this duplicate drivers list, below check is there
                if (this.driversToInject.Contains(driverInfo))
                {
                    LogText.Write(string.Format("Duplicate driver {0} found", driverInfo.Name));
                }

                this.driversToInject.Add(driverInfo);
            }
        }

        /// <summary>
        /// Clears all the languages.
        /// </summary>
        public void ClearAllSelectedLanguages()
        {
            this.languages.Clear();
            this.keyboardLayouts.Clear();
        }

        /// <summary>
        /// Adds specified language to the selected language list.
        /// </summary>
        /// <param name="language">Language to be selected.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when language is null</exception>
        /// <exception cref="System.IndexOutOfRangeException">Thrown when language is not available in the supported languages list.</exception>
        public void AddSelectedLanguage(string language)
        {
            // Null or empty throws ArgumentNullException and an unsupported language throws
            // IndexOutOfRangeException; a supported one is added once to both the language and
            // keyboard-layout lists.
            if (!string.IsNullOrEmpty(language))
            {
                if (RecoveryEnvironment.SupportedLanguages.ContainsKey(language))
                {
                    if (!this.languages.ContainsKey(language))
                        this.languages.Add(language, RecoveryEnvironment.SupportedLanguages[language]);

                    if (!this.keyboardLayouts.ContainsKey(language))
                        this.keyboardLayouts.Add(language, RecoveryEnvironment.SupportedLanguages[language]);
                }
                else
                {
                    throw new IndexOutOfRangeException("Invalid language argument passed.");
                }
            }
            else
            {
                throw new ArgumentNullException("Method argument language is null.");
            }
        }

        /// <summary>
        /// Fills the startup information such as time zone details. 
        /// </summary>
        public virtual void FillstartupInfo()
        {
            // Prefers the current system time zone's standard name, then the first known time
            // zone; with none known, the empty value is rejected by the setter unless the
            // dictionary has that key.
            if (RecoveryEnvironment.TimeZones.Count > 0)
            {
                if (RecoveryEnvironment.TimeZones.ContainsKey(TimeZone.CurrentTimeZone.StandardName))
                {
                    this.SelectedTimeZone = TimeZone.CurrentTimeZone.StandardName;
                }
                else
                {
                    this.SelectedTimeZone = RecoveryEnvironment.TimeZones.First().Key;
                }
            }
            else
            {
                this.SelectedTimeZone = string.Empty;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Initializes the recovery environment settings.
        /// </summary>
        private void InitializeSettings()
        {
            this.Platform = RecoveryEnvironment.CurrentMachinePlatform;
            this.driversToInject = new ObservableCollection<DriverInfo>();
            this.startup = new Startup();
            // No adapter is chosen at first, so the IP address, subnet, gateway and DNS properties
            // throw until SelectedNetworkAdapter is given a known adapter.
            this.network = new Network(false, IPType.Dynamic, null);
            this.firewall = new Firewall();
            this.diskDestination = new DiskDestination(string.Empty, false, null, false, null, true, null, null);
            this.lorDestination = new LORDestination(false, new BootMenuSettings());
        }

        /// <summary>
        /// Sets the startup options.
        /// </summary>
        private void SetStartupOptions()
        {
            try
            {
                logger.WriteToLog("Setting SrdStartupOptions...");
                ISrdStartupOptions startupOptions = new SrdStartupOptionsClass();
                startupOptions.AutoStartNetwork = this.network.IsAutoStartNetworkServices;
                // The label and timeout are passed only when a boot-menu entry is requested;
                // otherwise the native defaults stay.
                if (this.lorDestination.IsLORDestinationPresent)
                {
                    startupOptions.BootMenuLabel = this.lorDestination.BootMenuSettings.BootMenuLabel;
                    // The signed timeout is cast straight to uint, so a negative value becomes a
                    // very large display time.
                    startupOptions.BootMenuDisplayTime = (uint)this.lorDestination.BootMenuSettings.BootMenuTimeOut;
                }

                // Each lookup throws KeyNotFoundException when the selected language, layout or
                // time zone is not in its dictionary; the catch below then logs it, StartupOptions
                // stays unset, and Create still goes ahead.
                startupOptions.DisplayLanguage = this.Languages[this.SelectedDisplayLanguage].Language;
                startupOptions.KeyboardLayout = this.KeyboardLayouts[this.SelectedKeyboardLayout].Language;
                startupOptions.StartupTimeZone = RecoveryEnvironment.TimeZones[this.SelectedTimeZone].Timezone;
                this.srdCreationInfo.StartupOptions = startupOptions;
                logger.WriteToLog("Set SrdStartupOptions...");
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                logger.WriteToLog("COMException occured in RecoveryEnvironment.Create. When setting Startup Options value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
            catch (Exception exception)
            {
                logger.WriteToLog("Exception occured in RecoveryEnvironment.Create. When setting Startup Options value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
        }

        /// <summary>
        /// Sets the options.
        /// </summary>
        private void SetOptions()
        {
            try
            {
                logger.WriteToLog("Setting SrdOptions...");
                ISrdOptions options = new SrdOptionsClass();
                IDriverInfoContainer driverInfoContainer = new DriverInfoContainerClass();
                foreach (DriverInfo driverInfo in this.driversToInject)
                {
                    driverInfoContainer.AddElement(driverInfo.ComDriverInfo);
                }
                options.DriverInfoList = driverInfoContainer;
                // A NIC is passed only for static addressing with networking set to start
                // automatically; SelectedNetworkAdapter then reads NICInfo.Description, which
                // throws when no adapter was selected.
                if (this.network.IsAutoStartNetworkServices && this.network.IPType == IPType.Static)
                {
                    options.NetworkInfo = RecoveryEnvironment.NICInfos[this.SelectedNetworkAdapter].nic;
                }

                if (!string.IsNullOrEmpty(this.LicenseKey))
                {
                    logger.WriteToLog("Setting valid license key...");
                    options.LicenseKey = this.LicenseKey;
                }

                // With no languages selected, Languages is left unset on the options object.
                if (this.languages.Count > 0)
                {
                    ILanguageInfoContainer languageInfoContainer = new LanguageInfoContainerClass();
                    foreach (KeyValuePair<string, LanguageInfo> pair in this.languages)
                    {
                        languageInfoContainer.AddElement(pair.Value.Language);
                    }

                    options.Languages = languageInfoContainer;
                }

                // Firewall is on only when it is both used and active; UseWindowsFirewall set to
                // false also clears the active flag.
                options.Firewall = this.firewall.UseFirewall && this.firewall.IsWindowsFirewallActive;
                this.srdCreationInfo.Options = options;
                logger.WriteToLog("Set SrdOptions...");
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                logger.WriteToLog("COMException occured in RecoveryEnvironment.Create. When setting Options value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
            catch (Exception exception)
            {
                logger.WriteToLog("Exception occured in RecoveryEnvironment.Create. When setting Options value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
        }

        /// <summary>
        /// Sets the destinations.
        /// </summary>
        private void SetDestinations()
        {
            try
            {
                logger.WriteToLog("Setting SRD Destinations...");
                ISrdDestinationInfoContainer destinations = new SrdDestinationInfoContainerClass();
                if (this.diskDestination.IsCDDVDDestinationPresent)
                {
                    logger.WriteToLog("Adding CDDVD Destination...");
                    // CDDVDDestination must be set when the DVD flag is on; a null drive throws
                    // here and the catch leaves Destinations unset.
                    logger.WriteToLog(string.Format("Boot firmware {0}", this.diskDestination.CDDVDDestination.BootFirmware));
                    SrdDestinationInfo cdDVDDestination = new SrdDestinationInfoClass();
                    cdDVDDestination.Label = this.diskDestination.DiskLabel;
                    cdDVDDestination.Firmware = (eSRD_FIRMWARE)this.diskDestination.CDDVDDestination.BootFirmware;
                    cdDVDDestination.Type = eSRD_MEDIA_TYPE.eSRD_MEDIA_TYPE_CD_DVD;
                    cdDVDDestination.path = this.diskDestination.CDDVDDestination.DriveLetter;
                    // A multi-platform selection has both bits set, and the x86 test runs first,
                    // so a DVD built for both platforms is marked x86; the USB target below
                    // follows the same rule.
                    cdDVDDestination.Architecture = (this.Platform & Platform.x86) == Platform.x86 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X86 : (this.Platform & Platform.x64) == Platform.x64 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X64 : eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_UNKNOWN;
                    destinations.AddElement(cdDVDDestination);
                    logger.WriteToLog("Added CDDVD Destination...");
                }

                if (this.diskDestination.IsUSBDestinationPresent)
                {
                    logger.WriteToLog("Adding USB Destination...");
                    logger.WriteToLog(string.Format("Boot firmware {0}", this.diskDestination.USBDestination.BootFirmware));
                    SrdDestinationInfo usbDestination = new SrdDestinationInfoClass();
                    usbDestination.Label = this.diskDestination.DiskLabel;
                    usbDestination.Firmware = (eSRD_FIRMWARE)this.diskDestination.USBDestination.BootFirmware;
                    usbDestination.Type = eSRD_MEDIA_TYPE.eSRD_MEDIA_TYPE_USB;
                    usbDestination.path = this.diskDestination.USBDestination.DriveLetter;
                    usbDestination.Architecture = (this.Platform & Platform.x86) == Platform.x86 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X86 : (this.Platform & Platform.x64) == Platform.x64 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X64 : eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_UNKNOWN;
                    destinations.AddElement(usbDestination);
                    logger.WriteToLog("Added USB Destination...");
                }

                if (this.diskDestination.IsISODestinationPresent)
                {
                    // Each selected platform gets its own ISO: the 32-bit one is always marked
                    // BIOS firmware and the 64-bit one UEFI, whatever the drive targets use.
                    if ((this.Platform & Platform.x86) == Platform.x86)
                    {
                        logger.WriteToLog("Adding 32-bit ISO Destination...");
                        SrdDestinationInfo isoDestination32 = new SrdDestinationInfoClass();
                        isoDestination32.Label = this.diskDestination.DiskLabel;
                        isoDestination32.path = this.diskDestination.X86ISODestination;
                        isoDestination32.Type = eSRD_MEDIA_TYPE.eSRD_MEDIA_TYPE_ISO;
                        isoDestination32.Architecture = eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X86;
                        isoDestination32.Firmware = eSRD_FIRMWARE.eSRD_FIRMWARE_BIOS;
                        destinations.AddElement(isoDestination32);
                        logger.WriteToLog("Added 32-bit ISO Destination...");
                    }

                    if ((this.Platform & Platform.x64) == Platform.x64)
                    {
                        logger.WriteToLog("Adding 64-bit ISO Destination...");
                        SrdDestinationInfo isoDestination64 = new SrdDestinationInfoClass();
                        isoDestination64.Label = this.diskDestination.DiskLabel;
                        isoDestination64.path = this.diskDestination.X64ISODestination;
                        isoDestination64.Type = eSRD_MEDIA_TYPE.eSRD_MEDIA_TYPE_ISO;
                        isoDestination64.Architecture = eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X64;
                        isoDestination64.Firmware = eSRD_FIRMWARE.eSRD_FIRMWARE_UEFI;
                        destinations.AddElement(isoDestination64);
                        logger.WriteToLog("Added 64-bit ISO Destination...");
                    }
                }

                if (this.lorDestination.IsLORDestinationPresent)
                {
                    logger.WriteToLog("Adding LOR Destination...");
                    SrdDestinationInfo lorDestination = new SrdDestinationInfoClass();
                    lorDestination.Type = eSRD_MEDIA_TYPE.eSRD_MEDIA_TYPE_LOR;
                    // The boot-menu entry is installed on this machine, so its architecture
                    // follows the machine platform rather than the platform chosen for the disk.
                    lorDestination.Architecture = (RecoveryEnvironment.CurrentMachinePlatform & Platform.x86) == Platform.x86 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X86 : (RecoveryEnvironment.CurrentMachinePlatform & Platform.x64) == Platform.x64 ? eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_X64 : eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_UNKNOWN;
                    destinations.AddElement(lorDestination);
                    logger.WriteToLog("Added LOR Destination...");
                }

                // Only reached when every destination was built; on any exception the container is
                // not stored and creation goes on with the previous value.
                this.srdCreationInfo.Destinations = destinations;
                logger.WriteToLog("Set SRD Destinations...");
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                logger.WriteToLog("COMException occured in RecoveryEnvironment.Create. When setting Destinations value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
            catch (Exception exception)
            {
                logger.WriteToLog("Exception occured in RecoveryEnvironment.Create. When setting Destinations value.", MessageType.Error);
                logger.WriteToLog(new LogEntry(exception));
            }
        }
        #endregion

        /// <summary>
        /// Fills the subclass telemetry record with the chosen targets, OS version, drivers,
        /// platforms and status, then sends it.
        /// </summary>
        public void SendTelemetryData(SRDCreation srdCreation, Exception srdException)
        {

            SRDTelemetryData telemetryData = this.GetTelemetryData();
            if (telemetryData != null)
            {
                try
                {
                    // With no DVD, USB or ISO target, the run only sets up the boot-menu entry, so
                    // the purpose is set outright to 4 and the method to Advanced; otherwise bit 4
                    // is ORed into the purpose already returned by GetTelemetryData when a
                    // boot-menu entry is also set up.
                    if (!this.IsCreateISO && !this.IsCreateOnDVD && !this.IsCreateOnUSB)
                    {
                        telemetryData.Purpose = 4;
                        telemetryData.CreationMethod = SRDCreationMethod.Advanced;
                    }
                    else
                    {
                        if (this.IsSetupLOR)
                        {
                            telemetryData.Purpose = telemetryData.Purpose | 4;
                        }
                    }
                    // Media flags are ORed onto whatever the subclass already put in
                    // DestinationMedia; for example USB plus ISO sets both bits and leaves the DVD
                    // bit as it was.
                    telemetryData.DestinationMedia = telemetryData.DestinationMedia | (IsCreateOnUSB ? (Int32)DestinationMedia.USBDrive : 0)
                        | (IsCreateISO ? (Int32)DestinationMedia.ISOFile : 0)
                        | (IsCreateOnDVD ? (Int32)DestinationMedia.DVDDrive : 0);

                    telemetryData.OSVersion = Environment.OSVersion.Version.ToString(3);
                    //Fetching the actual OS version
                    Version osVer = System.Environment.OSVersion.Version;
                    // Environment.OSVersion can report 6.2 on later Windows releases when the
                    // process has no compatibility manifest, so from 6.2 upward the version is
                    // re-read from RtlGetVersion in ntdll, which returns the real major, minor and
                    // build numbers.
                    if ((osVer.Major == 6 && osVer.Minor >= 2) || (osVer.Major >= 7))
                    {
                        IntPtr handle = LoadLibrary("NTDLL.DLL");   //Gets a handle to the mentioned dll
                        if (IntPtr.Zero != handle)
                        {
                            IntPtr pAddressOfFunctionToCall = GetProcAddress(handle, "RtlGetVersion");  //Gets the address of the RtlGetVersion 
                            if (IntPtr.Zero != pAddressOfFunctionToCall)
                            {
                                PRTL_OSVERSIONINFOW rovi = new PRTL_OSVERSIONINFOW();   //Defines the OsVersionStruct value which is the out parameter of the OS version
                                // RtlGetVersion checks the size field to decide which struct
                                // layout to fill, so it must be set to the marshalled size before
                                // the call.
                                rovi.dwOSVersionInfoSize = Marshal.SizeOf(typeof(PRTL_OSVERSIONINFOW));  //Gets the size of the OsVersion Structure tge value of which will be filled in the function.

                                // A status of 0 means success; only then is the version read from
                                // the struct replaced, otherwise the Environment.OSVersion value
                                // set above is kept.
                                if (((RtlGetVersion)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall, typeof(RtlGetVersion))).Invoke(ref rovi) == 0)   //Calls the function and checks the status
                                {
                                    //Assigns the value of the OS version as Major.Minor.BuildNumber
                                    string OSVersion = rovi.dwMajorVersion.ToString() + "." + rovi.dwMinorVersion.ToString() + "." + rovi.dwBuildNumber.ToString();
                                    telemetryData.OSVersion = OSVersion;
                                }
                                pAddressOfFunctionToCall = IntPtr.Zero;
                            }

                                FreeLibrary(handle);    //Free the memory for the dll handle
                            handle = System.IntPtr.Zero;
                        }
                    }
                    // True when at least one driver was added by the user rather than by the tool.
                    telemetryData.HasExternalDrivers = this.driversToInject.Any(driverToInject => driverToInject.DriverSourceType == DriverSourceType.UserDefined);
                    telemetryData.Status = srdCreation;
                    if (RecoveryEnvironment.CurrentMachinePlatform == Platform.x86)
                    {
                        telemetryData.MachinePlatform = MachinePlatform.x86;
                    }
                    else if (RecoveryEnvironment.CurrentMachinePlatform == Platform.x64)
                    {
                        telemetryData.MachinePlatform = MachinePlatform.x64;
                    }
                    else
                    {
                        telemetryData.MachinePlatform = MachinePlatform.None;
                    }

                    // Maps the platform flags to one value: both bits give Both, one bit gives
                    // that platform, neither gives None.
                    if ((this.Platform & Platform.x64) == Platform.x64)
                    {
                        if ((this.Platform & Platform.x86) == Platform.x86)
                            telemetryData.RecoveryDiskPlatform = RecoveryDiskPlatform.Both;
                        else
                            telemetryData.RecoveryDiskPlatform = RecoveryDiskPlatform.x64;
                    }
                    else if ((this.Platform & Platform.x86) == Platform.x86)
                        telemetryData.RecoveryDiskPlatform = RecoveryDiskPlatform.x86;
                    else
                        telemetryData.RecoveryDiskPlatform = RecoveryDiskPlatform.None;

                    // Only COM failures give an error code; it is written in hex, so an HRESULT of
                    // -2147467259 is stored as "80004005".
                    if (srdException != null && srdException is System.Runtime.InteropServices.COMException)
                        telemetryData.ErrorCodes = (srdException as System.Runtime.InteropServices.COMException).ErrorCode.ToString("X");
                }
                catch (Exception ex)
                {
                    if (logger != null)
                        logger.WriteToLog(new LogEntry(ex));
                }
                // Sent even when filling the fields threw, so a partly filled record still goes
                // out; a null result from GetTelemetryData sends nothing.
                TelemetryHelper.SendTelemetryData(telemetryData.ToString());
            }
        }

        /// <summary>
        /// Gets telemetry data.
        /// </summary>
        /// <returns>SRD telemetry data.</returns>
        protected abstract SRDTelemetryData GetTelemetryData();

        /// <summary>
        /// Set only by derived classes.
        /// </summary>
        public virtual Version WimVersion { get; protected set; }
    }
}
