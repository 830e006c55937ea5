using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using UI.Common;
using SREAPIEx = SreAPIComEx;

namespace SreAPI.Helper
{
    /// <summary>
    /// The SRE engine of this computer: what it supports, what it offers (languages, time zones,
    /// adapters, drives, drivers) and the LOR removal. The engine is created and initialized once.
    /// </summary>
    public static class RecoveryEnvironment
    {
        /// <summary>
        /// Created and initialized once in the static constructor. If Init throws, every later use
        /// of this class throws TypeInitializationException.
        /// </summary>
        private static readonly SREAPIEx.SreAPIOperations sreAPIOperations;
        /// <summary>
        /// These caches are built on first read and kept for the life of the process. Later changes
        /// in the engine are not seen.
        /// </summary>
        private static Dictionary<string, TimeZoneInfo> timeZones;
        private static Dictionary<string, NICInfo> nicInfos;
        private static Dictionary<string, LanguageInfo> supportedLanguages;

        static RecoveryEnvironment()
        {
            sreAPIOperations = new SREAPIEx.SreAPIOperationsClass();
            sreAPIOperations.Init();
        }

        internal static SREAPIEx.SreAPIOperations SreAPIOperations
        {
            get { return sreAPIOperations; }
        }

        public static bool IsWinRESupported { get { return sreAPIOperations.IsWinReSupported(); } }
        public static bool IsWinREAvailable { get { return sreAPIOperations.IsWinReAvailable(); } }
        public static bool IsWinRECurrupt { get { return sreAPIOperations.IsWinReCorrupt(); } }
        public static bool IsADKSupported { get { return sreAPIOperations.IsAdkSupported(); } }
        public static bool IsADKInstalled { get { return sreAPIOperations.IsAdkInstalled(); } }
        public static bool IsLorSupported { get { return sreAPIOperations.IsLorSupported(); } }
        public static bool IsLorInstalled { get { return sreAPIOperations.IsLorInstalled(); } }
        public static bool IsIMAPIAvailable { get { return sreAPIOperations.IsImapi2Supported(); } }

        /// <summary>
        /// Whether the licence allows setting up the recovery environment on this computer.
        /// </summary>
        public static bool IsLorAllowed { get { return Product.IsLightsOutRestoreAllowed; } }

        /// <summary>
        /// Version of the installed ADK, such as "8.0", "8.1" or "10.1"; empty when none is installed.
        /// </summary>
        public static string ADKInstalledVersion
        {
            get
            {
                // The engine is asked for ADK details only when it reports an ADK installed. An
                // unexpected object type is treated as no ADK.
                SREAPIEx.AdkInfo adkInfo = IsADKInstalled ? sreAPIOperations.GetAdkInfo() as SREAPIEx.AdkInfo : null;
                return adkInfo == null ? string.Empty : adkInfo.Version;
            }
        }

        /// <summary>
        /// Compares the leading character only: "8.1" is true, while "10.1" and "" are false.
        /// </summary>
        public static bool IsADK8Installed { get { return ADKInstalledVersion.StartsWith("8"); } }

        public static Platform CurrentMachinePlatform
        {
            get { return Environment.Is64BitOperatingSystem ? Platform.x64 : Platform.x86; }
        }

        public static string CurrentMachinePlatformName { get { return GetPlatformName(CurrentMachinePlatform); } }

        public static string GetPlatformName(Platform platform)
        {
            // Both bits set gives the 32/64 label. Otherwise x86 gives 32-bit, and any other value
            // gives 64-bit.
            if (platform == (Platform.x86 | Platform.x64)) return Strings.ID_32BIT_64BIT;
            return platform == Platform.x86 ? Strings.ID_32BIT : Strings.ID_64BIT;
        }

        /// <summary>
        /// Time zones the recovery disk offers, by engine time zone ID.
        /// </summary>
        public static Dictionary<string, TimeZoneInfo> TimeZones
        {
            get
            {
                if (timeZones == null)
                {
                    LanguageInfo display;
                    // display stays null when Language is missing from the list, such as "en" on
                    // an engine without English. The engine then gets null.
                    SupportedLanguages.TryGetValue(Language, out display);
                    var zones = (SREAPIEx.ISreContainer)sreAPIOperations.GetTimezones(display == null ? null : display.Language);
                    // Names follow the display language at first read only. For a repeated ID the
                    // first zone is kept, since ToDictionary would throw on duplicate keys.
                    timeZones = zones.Cast<SREAPIEx.TimeZoneInfo>().GroupBy(zone => zone.ID).ToDictionary(group => group.Key, group => new TimeZoneInfo(group.First()));
                }
                return timeZones;
            }
        }

        /// <summary>
        /// Network adapters of this computer, by description.
        /// </summary>
        public static Dictionary<string, NICInfo> NICInfos
        {
            get
            {
                if (nicInfos == null)
                {
                    var nics = (SREAPIEx.ISreContainer)sreAPIOperations.GetNetworks();
                    // Adapters with the same description collapse into the first one.
                    nicInfos = nics.Cast<SREAPIEx.NicInfo>().GroupBy(nic => nic.Description).ToDictionary(group => group.Key, group => new NICInfo(group.First()));
                }
                return nicInfos;
            }
        }

        /// <summary>
        /// Languages the recovery disk can hold, by lower-case language ID.
        /// </summary>
        public static Dictionary<string, LanguageInfo> SupportedLanguages
        {
            get
            {
                if (supportedLanguages == null)
                {
                    var languages = (SREAPIEx.ISreContainer)sreAPIOperations.GetAllSupportedLanguages();
                    // Keys are lower-cased so they match the keys Language builds.
                    supportedLanguages = languages.Cast<SREAPIEx.LanguageInfo>().GroupBy(language => language.SymID.ToLower()).ToDictionary(group => group.Key, group => new LanguageInfo(group.First()));
                }
                return supportedLanguages;
            }
        }

        /// <summary>
        /// Key of the language this program runs in, or English when the disk cannot hold it.
        /// </summary>
        public static string Language
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                // Chinese keeps its region, so "zh-CN" becomes "zh_cn". Other cultures use two
                // letters, so "de-DE" becomes "de".
                string key = culture.TwoLetterISOLanguageName == "zh" ? culture.Name.Replace('-', '_').ToLower() : culture.TwoLetterISOLanguageName;
                return SupportedLanguages.ContainsKey(key) ? key : "en";
            }
        }

        public static string LanguageName
        {
            get
            {
                LanguageInfo language;
                // Falls back to the key itself when the language has no entry.
                return SupportedLanguages.TryGetValue(Language, out language) ? language.DisplayName : Language;
            }
        }

        private static IEnumerable<DriveInfo> Drives(bool qualifiedOnly)
        {
            var devices = (SREAPIEx.ISreContainer)sreAPIOperations.GetExternalDevices(qualifiedOnly);
            // ToList reads the engine's container once per call. Every drive property asks the
            // engine again.
            return devices.Cast<SREAPIEx.ExtWritableDeviceInfo>().Select(device => new DriveInfo(device)).ToList();
        }

        public static IEnumerable<DriveInfo> DVDDrives { get { return Drives(true).Where(drive => drive.DriveType == DriveType.CDDVD); } }
        public static IEnumerable<DriveInfo> USBDrives { get { return Drives(true).Where(drive => drive.DriveType == DriveType.USB); } }
        /// <summary>
        /// false asks for every drive, so unqualified ones can be picked out here.
        /// </summary>
        public static IEnumerable<DriveInfo> DisqualifiedDrives { get { return Drives(false).Where(drive => !drive.IsQualified); } }

        /// <summary>
        /// Paths of the recovery disks on the attached drives.
        /// </summary>
        public static IEnumerable<string> AttachedSRDs
        {
            get { return ((SREAPIEx.ISreContainer)sreAPIOperations.GetAttachedSrds()).Cast<SREAPIEx.SrdInfo>().Select(srd => srd.Path).ToList(); }
        }

        /// <summary>
        /// Storage and network drivers loaded on this computer.
        /// </summary>
        public static IEnumerable<DriverInfo> LocalStorageAndNetworkDrivers
        {
            get
            {
                var drivers = (SREAPIEx.ISreContainer)sreAPIOperations.GetLocalHostActiveDrivers();
                return drivers.Cast<SREAPIEx.DriverInfo>().Select(driver => new DriverInfo(driver, DriverSourceType.Local)).ToList();
            }
        }

        /// <summary>
        /// The driver an .inf file describes, one entry per platform it supports.
        /// </summary>
        public static List<DriverInfo> GetDriverInfo(string infFile)
        {
            var drivers = (SREAPIEx.ISreContainer)sreAPIOperations.GetDriverInfo(infFile);
            return drivers.Cast<SREAPIEx.DriverInfo>().Select(driver => new DriverInfo(driver, DriverSourceType.UserDefined)).ToList();
        }

        /// <summary>
        /// Removes the recovery environment from this computer's boot menu; waits for the engine's answer.
        /// </summary>
        public static bool RemoveLOR()
        {
            var finished = new ManualResetEvent(false);
            bool removed = false;
            // The handler runs on the engine's thread. Progress states are ignored, and only
            // SUCCESSFUL, FAILED or CANCELLED release the wait.
            SREAPIEx._ISreAPIOperationsEvents_RemoveLorStatusEventHandler handler = (state, errorCode, errorDesc) =>
            {
                if (state != SREAPIEx.eSRD_STATE.SUCCESSFUL && state != SREAPIEx.eSRD_STATE.FAILED && state != SREAPIEx.eSRD_STATE.CANCELLED) return;
                if (state != SREAPIEx.eSRD_STATE.SUCCESSFUL) LogText.Write(string.Format("Remove LOR ended {0}: {1} {2}", state, errorCode, errorDesc), Framework.Types.MessageType.Error);
                // Success needs both the SUCCESSFUL state and error code 0.
                removed = state == SREAPIEx.eSRD_STATE.SUCCESSFUL && errorCode == 0;
                finished.Set();
            };
            // Subscribed before RemoveLor so a final status raised during the call still arrives.
            sreAPIOperations.RemoveLorStatus += handler;
            try
            {
                sreAPIOperations.RemoveLor();
                // No timeout: this blocks until the engine reports a final state.
                finished.WaitOne();
            }
            finally
            {
                // Unsubscribed even when RemoveLor throws, so handlers do not pile up across
                // calls.
                sreAPIOperations.RemoveLorStatus -= handler;
            }
            return removed;
        }
    }

    /// <summary>
    /// Settings for a recovery disk built from the WinPE image of the installed ADK, with the
    /// languages the user selects.
    /// </summary>
    internal class ADKRecoveryEnvironmentSettings : RecoveryEnvironmentSettings
    {
        private SREAPIEx.AdkInfo adkInfo;

        private bool isStartupInfoInitialized;

        public override void Initialize()
        {
            logger.WriteToLog("Initializing Advanced SRD creation...");
            base.Initialize();
            // Without ADK or WinPE image details there is nothing to build from, so initialization
            // fails with InvalidComObjectException.
            this.adkInfo = RecoveryEnvironment.SreAPIOperations.GetAdkInfo() as SREAPIEx.AdkInfo;
            SREAPIEx.WimInfo wimInfo = this.adkInfo == null ? null : this.adkInfo.WimInfo as SREAPIEx.WimInfo;
            if (wimInfo == null)
            {
                throw new System.Runtime.InteropServices.InvalidComObjectException(Strings.ERR_CREATESRD_INITIFAILED);
            }

            // Version throws on a malformed string; a well-formed one looks like "10.0.19041.1".
            this.WimVersion = new Version(wimInfo.Version);
            // Cleared so a new Initialize lets the next FillstartupInfo refill the choices.
            this.isStartupInfoInitialized = false;
            logger.WriteToLog("Initialized Advanced SRD creation...");
        }

        /// <summary>Fills once after Initialize, as the WinRE and SRD settings do, so Create keeps the user's choices.</summary>
        public override void FillstartupInfo()
        {
            if (this.isStartupInfoInitialized)
            {
                return;
            }

            this.isStartupInfoInitialized = true;
            base.FillstartupInfo();
            // With nothing selected, the program's language is used, so languages is never empty
            // at First().
            if (this.languages.Count == 0)
            {
                this.AddSelectedLanguage(RecoveryEnvironment.Language);
            }

            if (!this.languages.ContainsKey(this.SelectedDisplayLanguage))
                this.SelectedDisplayLanguage = this.languages.First().Key;
            // keyboardLayouts must hold at least one entry here for First().
            if (!this.keyboardLayouts.ContainsKey(this.SelectedKeyboardLayout))
                this.SelectedKeyboardLayout = this.keyboardLayouts.First().Key;
        }

        public override ISreOperation Create()
        {
            // Fills defaults when Create comes without an earlier fill. Otherwise this returns at
            // once and the user's choices stay.
            this.FillstartupInfo();
            // Makes the base build from the installed ADK's WinPE image.
            this.srdCreationInfo.Source = this.adkInfo;
            return base.Create();
        }

        protected override SRDTelemetryData GetTelemetryData()
        {
            // The flag is set when more than one language is chosen; the keys are joined as
            // "en,de".
            return new SRDTelemetryData(SRDTelemetryData.SRDCreationFlow.QUICK, SRDCreationMethod.Advanced, RecoveryEnvironment.ADKInstalledVersion,
                this.languages.Count > 1, string.Join(",", this.languages.Keys));
        }
    }

    public class SRDCreationStatusArgs : EventArgs
    {
        public SRDCreationStatusArgs(SRDCreation srdCreation) : this(srdCreation, null) { }

        public SRDCreationStatusArgs(SRDCreation srdCreation, Exception error)
        {
            this.SRDCreation = srdCreation;
            this.Error = error;
        }

        public SRDCreation SRDCreation { get; private set; }

        public Exception Error { get; private set; }
    }

    public class SreTaskStateChangedEventArgs : EventArgs
    {
        public SreTaskStateChangedEventArgs(double estimatedTimeRequired, int workCompleted, SRETaskType taskType, SreTaskState taskState)
        {
            this.EstimatedTimeRequired = estimatedTimeRequired;
            this.WorkCompleted = workCompleted;
            this.TaskType = taskType;
            this.TaskState = taskState;
        }

        /// <summary>Seconds still needed.</summary>
        public double EstimatedTimeRequired { get; private set; }

        /// <summary>Percent of the work done.</summary>
        public int WorkCompleted { get; private set; }

        public SRETaskType TaskType { get; private set; }

        public SreTaskState TaskState { get; private set; }
    }

    /// <summary>
    /// Shows enum values in the user's language: resource ID_ENUM_&lt;Enum&gt;_&lt;name&gt;, else ID_NONE.
    /// </summary>
    public class EnumLocalizationConvertor : System.ComponentModel.EnumConverter
    {
        public EnumLocalizationConvertor(Type type) : base(type) { }

        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Anything other than an enum value shown as a string goes to the base converter.
            if (destinationType != typeof(string) || value == null || !value.GetType().IsEnum)
                return base.ConvertTo(context, culture, value, destinationType);
            // Looked up by number: with alias members, ToString may give any of the names.
            string name = Enum.GetNames(value.GetType()).FirstOrDefault(n => Convert.ToInt64(Enum.Parse(value.GetType(), n)) == Convert.ToInt64(value)
                && Strings.ResourceManager.GetString(string.Format("ID_ENUM_{0}_{1}", value.GetType().Name, n), Strings.Culture) != null);
            return name == null ? Strings.ID_NONE : Strings.ResourceManager.GetString(string.Format("ID_ENUM_{0}_{1}", value.GetType().Name, name), Strings.Culture);
        }
    }

    public static class SRDCreationMethod
    {
        public const int Advanced = 2;
    }

    public static class MachinePlatform
    {
        public const int None = 0, x86 = 1, x64 = 2;
    }

    public static class RecoveryDiskPlatform
    {
        /// <summary>
        /// Both is x86 and x64 together numerically: 1 | 2 = 3.
        /// </summary>
        public const int None = 0, x86 = 1, x64 = 2, Both = 3;
    }

    /// <summary>
    /// Powers of two, so destinations combine: USBDrive | ISOFile = 3.
    /// </summary>
    [Flags]
    public enum DestinationMedia
    {
        USBDrive = 1,
        ISOFile = 2,
        DVDDrive = 4
    }

    public partial class SRDTelemetryData
    {
        /// <summary>Purpose bits; bit 4 is the LOR setup.</summary>
        public static class SRDCreationFlow
        {
            public const int QUICK = 1, REFRESH = 2;
        }

        /// <summary>Creation methods by recovery environment source.</summary>
        public static class ProductType
        {
            public const int WinRE = 1, OSChoice = 2;
        }
    }
}

namespace SRDAPIUTIL
{
    /// <summary>Descriptive text of an enum member.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            this.StringValue = value;
        }

        public string StringValue { get; private set; }
    }
}
