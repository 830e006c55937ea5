/*
 * Prepares recovery disk creation from an existing recovery disk at a given path, as a
 * RecoveryEnvironmentSettings subclass. Initialize loads the disk's SrdInfo through
 * RecoveryEnvironment.SreAPIOperations, rejects WIM images the running OS cannot use, and copies
 * the disk's drivers and firewall flag into the settings. FillstartupInfo runs at most once per
 * Initialize: it rebuilds the language and keyboard lists, then applies the disk's own startup
 * choices. Create calls FillstartupInfo, sets the loaded SrdInfo as the creation source and hands
 * off to the base class, so Initialize must come first.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Framework.Types;
using UI.Common;
using SREAPIEx = SreAPIComEx;

namespace SreAPI.Helper
{
    internal class SRDRecoveryEnvironmentSettings : RecoveryEnvironmentSettings
    {
        /// <summary>
        /// Set only by Initialize. FillstartupInfo, Create and the validators read it without a
        /// null check, so they depend on Initialize having run.
        /// </summary>
        private SREAPIEx.SrdInfo srdInfo;

        /// <summary>
        /// Guards FillstartupInfo so its work runs once. Initialize clears it so that a
        /// re-initialized disk gets its lists rebuilt.
        /// </summary>
        private bool isStartupInfoInitialized;

        public SRDRecoveryEnvironmentSettings(string sourceRecoveryDiskPath)
        {
            // A null or empty path is rejected up front, and both cases are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(sourceRecoveryDiskPath))
            {
                throw new ArgumentNullException("sourceRecoveryDiskPath");
            }

            this.SourceRecoveryDiskPath = sourceRecoveryDiskPath;
        }

        public string SourceRecoveryDiskPath
        {
            get;
            private set;
        }

        public override void Initialize()
        {
            RecoveryEnvironmentSettings.logger.WriteToLog("Initializing Existing SRD based SRD creation...");
            // The base setup runs before the disk is read. The two casts below turn a missing or
            // wrong-typed COM object into an exception that names the path.
            base.Initialize();

            this.srdInfo = RecoveryEnvironment.SreAPIOperations.GetSrdInfo(this.SourceRecoveryDiskPath) as SREAPIEx.SrdInfo;
 
            if (this.srdInfo == null)
            {
                throw new InvalidComObjectException(string.Format(Strings.ERR_CUSTOMSRD_INITFAILED, this.SourceRecoveryDiskPath));
            }

            SREAPIEx.WimInfo wimInfo = this.srdInfo.WimInfo as SREAPIEx.WimInfo;
            if (wimInfo == null)
            {
                throw new ArgumentException(string.Format(Strings.ERR_CUSTOMSRD_INITFAILED, this.SourceRecoveryDiskPath));
            }

            RecoveryEnvironmentSettings.logger.WriteToLog("Initializing WIM version...");
            // WimVersion must be set before ValidateSRDAndOSWinPeVersion, which compares it to the
            // OS version. A malformed version string throws here.
            this.WimVersion = new Version(wimInfo.Version);
            this.ValidateSupportedPlatform();
            this.ValidateSRDAndOSWinPeVersion();

            // Reset after validation so the next FillstartupInfo reloads languages from this disk;
            // InitializeOptions then adds its drivers.
            this.isStartupInfoInitialized = false;
            this.InitializeOptions();
            RecoveryEnvironmentSettings.logger.WriteToLog("Initialized Existing SRD based SRD creation...");
        }

        public override void FillstartupInfo()
        {
            if (this.isStartupInfoInitialized)
            {
                return;
            }

            // Marked before the base call, so later calls, including the one from Create, return
            // at once.
            this.isStartupInfoInitialized = true;
            base.FillstartupInfo();
            RecoveryEnvironmentSettings.logger.WriteToLog("Preparing list of available display languages and keyboard layouts...");
            // Cleared so only this disk's languages remain, whatever earlier calls left in them.
            this.languages.Clear();
            this.keyboardLayouts.Clear();

            SREAPIEx.SrdOptions srdOptions = this.srdInfo.Options as SREAPIEx.SrdOptions;
            if (srdOptions != null)
            {
                SREAPIEx.LanguageInfoContainer languageInfoCollection = srdOptions.Languages as SREAPIEx.LanguageInfoContainer;
                if (languageInfoCollection != null)
                {
                    foreach (SREAPIEx.LanguageInfo language in languageInfoCollection)
                    {
                        // Keys are lowercased, so SymIDs that differ only in case map to one key
                        // and the first one wins. The log lines still run for skipped duplicates,
                        // and each list gets its own LanguageInfo instance.
                        string languageSymID = language.SymID.ToLower();

                        if (!this.languages.ContainsKey(languageSymID))
                        {
                            this.languages.Add(languageSymID, new Helper.LanguageInfo(language));
                        }

                        RecoveryEnvironmentSettings.logger.WriteToLog(string.Format("Language: {0}", languageSymID));

                        if (!this.keyboardLayouts.ContainsKey(languageSymID))
                        {
                            this.keyboardLayouts.Add(languageSymID, new Helper.LanguageInfo(language));
                        }

                        RecoveryEnvironmentSettings.logger.WriteToLog(string.Format("Keyboard layout: {0}", languageSymID));
                    }
                }
                else
                {
                    throw new InvalidCastException("SrdOptions.Languages did not returned LanguageInfoContainer.");
                }

                // The defaults pick the first key, or empty when the container held no entries.
                // With no SrdOptions these defaults are skipped and the lists stay empty.
                this.SelectedDisplayLanguage = languages.Count > 0 ? this.languages.First().Key : string.Empty;
                this.SelectedKeyboardLayout = keyboardLayouts.Count > 0 ? this.keyboardLayouts.First().Key : string.Empty;
            }

            SREAPIEx.SrdStartupOptions startupInfo = this.srdInfo.StartupOptions as SREAPIEx.SrdStartupOptions;
            if (startupInfo != null)
            {
                // The disk's stored startup choices override the defaults above. A display
                // language, keyboard layout or time zone that is not the expected COM type makes
                // its cast yield null, and the member access then throws.
                this.AutoStartNetworkingServices = startupInfo.AutoStartNetwork;
                this.SelectedDisplayLanguage = (startupInfo.DisplayLanguage as SREAPIEx.LanguageInfo).SymID.ToLower();
                this.SelectedKeyboardLayout = (startupInfo.KeyboardLayout as SREAPIEx.LanguageInfo).SymID.ToLower();
                this.SelectedTimeZone = (startupInfo.StartupTimeZone as SREAPIEx.TimeZoneInfo).ID;
            }
            else
            {
                throw new InvalidComObjectException("SrdInfo.StartupOptions is not a valid instance.");
            }
        }

        public override ISreOperation Create()
        {
            // Ensures the lists and selections exist before the source is set; Initialize must
            // have run.
            this.FillstartupInfo();
            this.srdCreationInfo.Source = this.srdInfo;
            return base.Create();
        }

        protected override SRDTelemetryData GetTelemetryData()
        {
            // Returns null when construction fails, logging the exception if a logger exists. The
            // REFRESH flow and OSChoice product type are fixed for this class.
            SRDTelemetryData data = null;
            try
            {
                data = new SRDTelemetryData(SRDTelemetryData.SRDCreationFlow.REFRESH, SRDTelemetryData.ProductType.OSChoice, "0.0", false, string.Empty);
            }
            catch (Exception exception)
            {
                if (RecoveryEnvironmentSettings.logger != null)
                {
                    RecoveryEnvironmentSettings.logger.WriteToLog(new LogEntry(exception));
                }
            }

            return data;
        }

        private void ValidateSupportedPlatform()
        {
            SREAPIEx.WimInfo wimInfo = this.srdInfo.WimInfo as SREAPIEx.WimInfo;
            if (wimInfo == null)
            {
                throw new InvalidComObjectException(string.Format(Strings.ERR_CUSTOMSRD_INITFAILED, this.SourceRecoveryDiskPath));
            }

            // When OSInfo.IsWin2K3 is true, WINRE images always fail and OSCHOICE images are
            // checked by version. Otherwise only WINRE images fail, and only on an OS with major
            // version 6 and minor version 0.
            if (OSInfo.IsWin2K3)
            {
                if (wimInfo.Type == SreAPIComEx.eWIM_SOURCE_TYPE.WIM_IS_WINRE)
                {
                    throw new InvalidOperationException(string.Format(
                        "{0}{1}{2}{3}",
                        Strings.ERR_CUSTOMSRD_UNSUPPORTED_WINRE,
                        Environment.NewLine,
                        Environment.NewLine,
                        Strings.ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE_2K3));
                }
                else if (wimInfo.Type == SreAPIComEx.eWIM_SOURCE_TYPE.WIM_IS_OSCHOICE)
                {
                    Version supportedOSChoiceVersion = new Version("6.2.9200");
                    string supportedOSVersionString = supportedOSChoiceVersion.ToString(2);
                    Version wimVersion = new Version(wimInfo.Version);
                    string wimVersionString = wimVersion.ToString(2);
                    // Only the first two version parts are compared, as strings. For example, WIM
                    // version 6.3.9600 gives 6.3, which differs from 6.2 and matches the 6.3 case
                    // below, so it throws. A version such as 7.0 matches neither case and passes.
                    if (!wimVersionString.Equals(supportedOSVersionString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        Version adk81OSChoiceVersion = new Version("6.3");
                        Version adk10OSChoiceVersion = new Version("10.0");
                        string adk81VersionString = adk81OSChoiceVersion.ToString(2);
                        string adk10VersionString = adk10OSChoiceVersion.ToString(2);

                        if (wimVersionString.Equals(adk81VersionString, StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new System.InvalidOperationException(string.Format(
                                "{0}{1}{2}{3}",
                                Strings.ERR_CUSTOMSRD_UNSUPPORTED_ADK81,
                                Environment.NewLine,
                                Environment.NewLine,
                                Strings.ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE_2K3));
                        }
                        else if (wimVersionString.Equals(adk10VersionString, StringComparison.InvariantCultureIgnoreCase))
                        {
                            throw new System.InvalidOperationException(string.Format(
                                "{0}{1}{2}{3}",
                                Strings.ERR_CUSTOMSRD_UNSUPPORTED_ADK10,
                                Environment.NewLine,
                                Environment.NewLine,
                                Strings.ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE_2K3));
                        }
                    }
                }
            }
            else
            {
                if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor <= 0 && wimInfo.Type == SreAPIComEx.eWIM_SOURCE_TYPE.WIM_IS_WINRE)
                {
                    throw new InvalidOperationException(string.Format(
                        "{0}{1}{2}{3}",
                        Strings.ERR_CUSTOMSRD_UNSUPPORTED_WINRE,
                        Environment.NewLine,
                        Environment.NewLine,
                        Strings.ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE));
                }
            }
        }

        private void ValidateSRDAndOSWinPeVersion()
        {
            bool isUnsupported = false;
            // The WIM's major.minor must be at least the running OS's, and build numbers are
            // ignored. For example, WIM 6.3 on OS 10.0 fails the major check, while WIM 10.0 on OS
            // 6.3, or WIM 6.3 on OS 6.3, passes.
            if (this.WimVersion.Major < Environment.OSVersion.Version.Major)
            {
                isUnsupported = true;
            }
            else if (this.WimVersion.Major == Environment.OSVersion.Version.Major)
            {
                if (this.WimVersion.Minor < Environment.OSVersion.Version.Minor)
                {
                    isUnsupported = true;
                }
            }

            if (isUnsupported)
            {
                throw new InvalidOperationException(Strings.ERR_CUSTOMIZED_UNSUPPORTED_WINPE);
            }
        }

        private void InitializeOptions()
        {
            SreAPIComEx.SrdOptions srdOptions = this.srdInfo.Options as SREAPIEx.SrdOptions;
            if (srdOptions != null)
            {
                try
                {
                    // Each driver is queued as a local-source driver. A COMException while reading
                    // the drivers or the firewall flag is logged and swallowed, so drivers already
                    // added stay and UseWindowsFirewall may keep its prior value.
                    SREAPIEx.DriverInfoContainer driverInfoCollection = srdOptions.DriverInfoList as SREAPIEx.DriverInfoContainer;
                    foreach (SREAPIEx.DriverInfo driver in driverInfoCollection)
                    {
                        this.AddDriverToInject(new Helper.DriverInfo(driver, DriverSourceType.Local));
                    }

                    this.UseWindowsFirewall = srdOptions.Firewall;
                }
                catch (COMException exception)
                {
                    logger.WriteToLog(new LogEntry(exception));
                }
            }
            else
            {
                // Without options the disk cannot be used, so this throws with the disk path.
                throw new InvalidComObjectException(string.Format(Strings.ERR_CUSTOMSRD_INITFAILED, this.SourceRecoveryDiskPath));
            }
        }
    }
}
