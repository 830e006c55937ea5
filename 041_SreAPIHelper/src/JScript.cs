/*
 * Gathers the supporting pieces for SRD creation. SRDTelemetryData holds creation settings and
 * their outcome, and turns them into keyed custom fields only when ToString runs; the base class
 * then builds the final text. SreAPIConstants is a table of uint message codes. Strings is a
 * generated lookup of localized text. SRETasks holds fixed English subtask names grouped by stage.
 * SreTask is an observable task whose six state flags exclude one another. SreTask builds its
 * StateDescription from two Strings entries, and each of its setters clears the other flags before
 * storing its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SreAPIComEx;
using UI.Common;
using Framework.Types;

namespace SreAPI.Helper
{
    #region SRD Telemetry data

    /// <summary>
    /// Helper class to collect the telemetry data from SRD Creation.
    /// </summary>
    public partial class SRDTelemetryData : TelemetryData
    {
        /// <summary>
        /// These three values go straight to the base constructor, so every instance of this class
        /// reports under the same product, module and message type, whatever the arguments.
        /// </summary>
        private const string PRODUCTNAME = "SSR";
        private const string MODULENAME = "BKUPEXEC";
        private const string MESSAGETYPE = "SSR_SRD_CREATE_1_1";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SRDTelemetryData"/> class.
        /// </summary>
        public SRDTelemetryData(int purpose, int creationMethod, 
                                string adkVersion, bool isMultilingual, string selectedLanguages)
            : base(PRODUCTNAME, MODULENAME, MESSAGETYPE)
        {
            // Only these five values come from the caller at construction. DestinationMedia,
            // OSVersion, HasExternalDrivers, Status, ErrorCodes, MachinePlatform and
            // RecoveryDiskPlatform keep their default values (0, null, false or the enum's zero
            // value) unless the caller sets them before ToString runs.
            this.Purpose = purpose; 
            this.CreationMethod = creationMethod; 
            this.ADKVersion = adkVersion;
            this.IsMultilingual = isMultilingual; 
            this.SelectedLanguages = selectedLanguages;
        }

        #endregion


        #region Public properties

        /// <summary>
        /// Gets or sets Platform purpose 
        /// Values -- 1 BmR, 2 Emergency Recovery Disc
        /// </summary>
        public int Purpose { get; set; }

        /// <summary>
        /// Gets or sets Creation method 
        /// Values - 0 ISO ,1 Disc, 2 USb
        /// </summary>
        public int CreationMethod { get; set; }

        /// <summary>
        /// Gets the adk version used in creation.
        /// </summary>
        public string ADKVersion { get; private set; }

        /// <summary>
        /// Gets a value indicating whether disk is multilingual or not.
        /// </summary>
        public bool IsMultilingual { get; private set; }

        /// <summary>
        /// Gets or sets the destination meida for SRD creation..
        /// </summary>
        public int DestinationMedia { get; set; }

        /// <summary>
        /// Gets the languages selected for SRD creation.
        /// </summary>
        public string SelectedLanguages { get; private set; }

        /// <summary>
        /// Gets or sets the OS version of machine on which SRD creation done.
        /// </summary>
        public string OSVersion { get; set; }

        /// <summary>
        ///  Gets or sets a value indicating whether external drivers are injected during creation or not.
        /// </summary>
        public bool HasExternalDrivers { get; set; }

        /// <summary>
        /// Gets or sets Status of recovery disk creation
        /// </summary>
        public SRDCreation Status { get; set; }

        /// <summary>
        /// Gets or sets ErrorCode information.
        /// Values 
        ///    if UserCancelled(Status = 2), Message code >>>258602
        ///    if Failure(Status = 2),  "Message Code1,Message Code2,Message Code 3" multiple values separated by commas
        /// </summary>
        public string ErrorCodes { get; set; }

        /// <summary>
        ///  Gets or sets Machie Platform on which SRD created.
        /// </summary>
        public int MachinePlatform { get; set; }

        /// <summary>
        /// Gets or sets Created recovery disk Platform
        /// </summary>
        public int RecoveryDiskPlatform { get; set; }


        /// <summary>
        /// Override the ToString() , this contains the Overall string sent from API to BEWin.
        /// </summary>
        /// <returns>Data string to be sent.</returns>
        public override string ToString()
        {
            // Builds the fields at serialization time rather than in the setters, so the values
            // read are whatever the properties hold when ToString is called. Any exception while
            // adding fields is logged and swallowed, and base.ToString still runs, so the caller
            // always gets text back even if only some fields were added.
            try
            {
                // Each property maps to a fixed key, a through l, in this order. Changing a key or
                // its value type changes what the receiving side sees, so treat the key and type
                // pairs as part of the output format.
                base.AddCustomTelemetryField(new TelemetryField<int>("a", this.Purpose));
                base.AddCustomTelemetryField(new TelemetryField<int>("b", this.CreationMethod));
                base.AddCustomTelemetryField(new TelemetryField<string>("c", this.ADKVersion));
                // Booleans are sent as integers: IsMultilingual true becomes 1 under key d, and
                // false becomes 0. HasExternalDrivers under key h is encoded the same way.
                base.AddCustomTelemetryField(new TelemetryField<int>("d", this.IsMultilingual ? 1 : 0));
                base.AddCustomTelemetryField(new TelemetryField<int>("e", this.DestinationMedia));
                base.AddCustomTelemetryField(new TelemetryField<string>("f", this.SelectedLanguages));
                base.AddCustomTelemetryField(new TelemetryField<string>("g", this.OSVersion));
                base.AddCustomTelemetryField(new TelemetryField<int>("h", this.HasExternalDrivers ? 1 : 0));
                // Status is cast to its underlying int, so the receiver gets the enum's numeric
                // value, not its name.
                base.AddCustomTelemetryField(new TelemetryField<int>("i", (int)this.Status));
                base.AddCustomTelemetryField(new TelemetryField<string>("j", this.ErrorCodes));
                base.AddCustomTelemetryField(new TelemetryField<int>("k", this.MachinePlatform));
                base.AddCustomTelemetryField(new TelemetryField<int>("l", this.RecoveryDiskPlatform));
            }
            catch(Exception e)
            {
                // Logging only happens when logger is not null. Without a logger, a failure while
                // adding fields leaves no trace, and the method still returns the base text.
                if (logger != null)
                {
                    logger.WriteToLog(new LogEntry(e));

                }
            }
            

            // Runs after the try block whether or not it threw, so the returned text reflects
            // however many fields were added before any failure.
            return base.ToString();
        }

        #endregion
    }

    #endregion

    #region SreAPI Constants

    /// <summary>
    /// Class that contains  constants used by SreAPI  COM object.
    /// </summary>
    public class SreAPIConstants
    {

        #region Common Event Constants

        #region Common Messages
        /// <summary>
        /// Each constant in this class has a distinct value, so a received code resolves to exactly
        /// one name. All the names starting with MODSRD use values whose upper 16 bits are 0x000A,
        /// even those declared further down outside this region.
        /// </summary>
        internal const uint MODSRD_MSG_THREAD_FINISHED = 0x000A0000;
        internal const uint MODSRD_MSG_SOURCE_SRD_VALIDATING = 0x000A0001;
        internal const uint MODSRD_MSG_SOURCE_SRD_SELECTED = 0x000A0002;
        internal const uint MODSRD_MSG_FILE_COPY_BEGIN = 0x000A0003;
        internal const uint MODSRD_MSG_FILE_COPY_PROGRESS = 0x000A0004;
        internal const uint MODSRD_MSG_FILE_COPY_END = 0x000A0005;
        internal const uint MODSRD_MSG_SRD_CREATE_ISO = 0x000A0006;
        internal const uint MODSRD_MSG_WIM_OPENING = 0x000A0007;
        internal const uint MODSRD_MSG_WIM_OPENED = 0x000A0008;
        internal const uint MODSRD_MSG_WIM_CLOSE_DENIED = 0x000A0009;
        internal const uint MODSRD_MSG_WIM_CLOSE_PENDING = 0x000A000A;
        internal const uint MODSRD_MSG_WIM_CLOSING = 0x000A000B;
        internal const uint MODSRD_MSG_WIM_CLOSED = 0x000A000C;
        #endregion // Common Messages

        #region IMAPI Messages
        /// <summary>
        /// These codes continue the same 0x000A range from 0x0100 upward, after the common messages
        /// at 0x0000 to 0x000C.
        /// </summary>
        internal const uint MODSRD_MSG_GEAR_INITIALIZE_LIB = 0x000A0100;
        internal const uint MODSRD_MSG_GEAR_WRITE_BEGIN = 0x000A0101;
        internal const uint MODSRD_MSG_GEAR_WRITE_MEDIA = 0x000A0102;
        internal const uint MODSRD_MSG_GEAR_WRITE_END = 0x000A0103;
		
		internal const uint MODSRD_MSG_GEAR_ENUM_MEDIA_BEGIN = 0x000A0104;
        internal const uint MODSRD_MSG_GEAR_ENUM_MEDIA_INFO = 0x000A0105;
        internal const uint MODSRD_MSG_GEAR_ENUM_MEDIA_LIST = 0x000A0106;
        internal const uint MODSRD_MSG_GEAR_ENUM_MEDIA_END = 0x000A0107;
        internal const uint MODSRD_MSG_LIB_SHUTDOWN_COMPLETE = 0x000A0108;
        internal const uint MODSRD_MSG_STAGING_BEGIN = 0x000A0109;
        internal const uint MODSRD_MSG_STAGING_READY = 0x000A010A;
        internal const uint MODSRD_MSG_THREAD_END_OPENSESSION = 0x000A010B;
        internal const uint MODSRD_MSG_THREAD_END_SAVESESSION = 0x000A010C;
        internal const uint MODSRD_MSG_THREAD_END_WRITESESSION = 0x000A010D;
        internal const uint MODSRD_MSG_STAGING_REMOVED = 0x000A010E;
        internal const uint MODSRD_MSG_THREAD_END_MINEANDINJECT = 0x000A010F;
        internal const uint MODSRD_MSG_FILE_COPY_CANCELLED = 0x000A0110;

        #endregion // IMAPI Messages

        /// <summary>
        /// This value sits next to the creation failed and succeeded codes (0x031C and 0x031D)
        /// rather than with the other events, and 0x031F for cancellation follows it later in the
        /// class.
        /// </summary>
        internal const uint MODSRD_MSG_SRD_CREATION_STARTED = 0X000A031E;

        #endregion

        #region Common Error Constants

        /// <summary>
        /// The error codes share the 0x000A upper word with the MODSRD events, so a code's range
        /// alone does not tell an event from an error.
        /// </summary>
        internal const uint MODSRD_MSG_ERR = 0x000A0200;
        internal const uint MODSRD_MSG_SRD_CREATION_FAILED = 0x000A031C;
        internal const uint MODSRD_MSG_SRD_CREATION_SUCCEEDED = 0x000A031D;

        #endregion

        #region LOR events

        #region Common Messages
        /// <summary>
        /// Names starting with SRELOR use upper word 0x000B, from 0x0000 to 0x0006, including the
        /// uninstall codes declared lower down.
        /// </summary>
        internal const uint SRELOR_MSG_CONFIG_BOOTFOLDER = 0x000B0000;
        internal const uint SRELOR_MSG_CONFIG_THINHOST = 0x000B0001;
        internal const uint SRELOR_MSG_COPY_BOOT_FILES = 0x000B0002;
        #endregion

        #region LOR install Messages
        internal const uint SRELOR_MSG_THREAD_END_INSTALL = 0x000B0003;
        #endregion
        #endregion


        #region Driver Events

        #region Data driver Info
        /// <summary>
        /// Names starting with SREDRV use upper word 0x000D. Their lower words run from 0x0000 to
        /// 0x0019 across this region and the later additions, and
        /// SRESREDRV_MSG_SRD_MISSING_DRIVERS_FAILED takes 0x0020.
        /// </summary>
        internal const uint SREDRV_MSG_CREATE_DRIVERINFO_BEGIN = 0x000D0000;
        internal const uint SREDRV_MSG_CREATE_DRIVERINFO_END = 0x000D0001;
        internal const uint SREDRV_MSG_PARSE_DRIVER_INF_BEGIN = 0x000D0002;
        internal const uint SREDRV_MSG_PARSE_DRIVER_INF_END = 0x000D0003;
        internal const uint SREDRV_MSG_SRD_MISSING_DRIVERS_BEGIN = 0x000D0004;
        internal const uint SREDRV_MSG_SRD_MISSING_DRIVERS_END = 0x000D0005;
        internal const uint SREDRV_MSG_DRIVER_FOUND = 0x000D0006;

        #endregion

        #region Driver Mining
        internal const uint SREDRV_MSG_DRIVER_MINING_BEGIN = 0x000D0007;
        internal const uint SREDRV_MSG_DRIVER_MINED = 0x000D0008;
        internal const uint SREDRV_MSG_DRIVER_MINING_END = 0x000D0009;
        #endregion

        #region Driver Injection

        internal const uint SREDRV_MSG_DRIVER_INJECT_BEGIN = 0x000D000A;
        internal const uint SREDRV_MSG_DRIVER_INJECTED = 0x000D000B;
        internal const uint SREDRV_MSG_DRIVER_INJECT_END = 0x000D000C;
        #endregion

        #region ProcessDriverInfMining
        internal const uint SREDRV_MSG_PROCESS_DRIVER_INF_FILE = 0x000D000D;
        internal const uint SREDRV_MSG_PROCESS_DRIVER_INF_DATA = 0x000D000E;

        internal const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_FILE = 0x000D0011;
        internal const uint SREDRV_MSG_PROCESS_SYMDRIVER_INF_DATA = 0x000D0012;

        #endregion

        internal const uint SREDRV_MSG_DRIVER_INJECT_WIM_FAILED = 0x000D0013;
        internal const uint SREDRV_MSG_DRIVER_COPY_DDB_FAILED = 0x000D0014;
        #endregion


        /// <summary>
        /// The constants from here on fill gaps left in the ranges above. For example, 0x000A000D
        /// comes right after WIM_CLOSED at 0x000A000C, so when you add a code, check every range in
        /// the class for clashes and not just the nearest region.
        /// </summary>
        internal const uint MODSRD_MSG_PLUGIN_NOTIFY = 0x000A000D;

        internal const uint MODSRD_MSG_THREAD_END_INITSTAGINGAREA = 0x000A0111;
        internal const uint MODSRD_MSG_THREAD_END_OPENWIM = 0x000A0112;

        internal const uint MODSRD_MSG_THREAD_END_GENERATEMEDIASTRUCT = 0x000A0113;

        internal const uint MODSRD_MSG_GENERATE_MEDIA_STRUCTURE_BEGIN = 0x000A0114;
        internal const uint MODSRD_MSG_GENERATE_MEDIA_STRUCTURE_END = 0x000A0115;

        internal const uint MODSRD_MSG_THREAD_END_SREMODULES_INSTALL = 0x000A0116;
        internal const uint MODSRD_MSG_SREMODULES_INSTALL_BEGIN = 0x000A0117;
        internal const uint MODSRD_MSG_SREMODULES_INSTALL_END = 0x000A0118;


        internal const uint MODSRD_MSG_THREAD_END_ADKLANGPACKS_INSTALL = 0x000A0119;
        internal const uint MODSRD_MSG_ADKLANGPACKS_INSTALL_BEGIN = 0x000A011A;
        internal const uint MODSRD_MSG_ADKLANGPACKS_INSTALL_END = 0x000A011B;

        internal const uint MODSRD_MSG_SREMODULES_START_LANG_INSTALL = 0x000A011C;
        internal const uint MODSRD_MSG_SREMODULES_COMPLETED_LANG_INSTALL = 0x000A011D;

        /// <summary>
        /// Completes the 0x031C to 0x031F run: creation failed, succeeded, started, then cancelled.
        /// </summary>
        internal const uint MODSRD_MSG_SRD_CREATION_CANCELLED = 0X000A031F;

        internal const uint MODSRD_MSG_USB_ENUM_MEDIA_BEGIN = 0x000A0150;
        internal const uint MODSRD_MSG_USB_ENUM_MEDIA_INFO = 0x000A0151;
        internal const uint MODSRD_MSG_USB_ENUM_MEDIA_LIST = 0x000A0152;
        internal const uint MODSRD_MSG_USB_ENUM_MEDIA_END = 0x000A0153;

        internal const uint SREDRV_MSG_CREATE_PLUGININFO_BEGIN = 0x000D000F;
        internal const uint SREDRV_MSG_CREATE_PLUGININFO_END = 0x000D0010;

        internal const uint SRELOR_MSG_THREAD_START_UNINSTALL = 0x000B0004;
        internal const uint SRELOR_MSG_THREAD_END_UNINSTALL_SUCCESS = 0x000B0005;
        internal const uint SRELOR_MSG_THREAD_END_UNINSTALL_FAILED = 0x000B0006;

        internal const uint SREDRV_MSG_DRIVER_SCAN_START = 0x000D0015;
        internal const uint SREDRV_MSG_DRIVER_SCAN_END = 0x000D0016;
        internal const uint SREDRV_MSG_DRIVER_MINE_AND_INJECT_START = 0x000D0017;
        internal const uint SREDRV_MSG_DRIVER_MINE_AND_INJECT_END = 0x000D0018;
        internal const uint SREDRV_MSG_DRIVER_MINE_AND_INJECT_FAILED = 0x000D0019;

        /// <summary>
        /// The name keeps its doubled prefix as written. Its value 0x000D0020 continues the SREDRV
        /// range, leaving 0x000D001A to 0x000D001F unused in this class.
        /// </summary>
        internal const uint SRESREDRV_MSG_SRD_MISSING_DRIVERS_FAILED  = 0x000D0020; 

    }

    #endregion

    #region Strings Literals
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {

        /// <summary>
        /// Created on first access through the ResourceManager property and then reused for every
        /// lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Stays null unless Culture is set. A null culture makes ResourceManager.GetString use the
        /// current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Lazy creation: the first read builds the manager and later reads return the
                // cached instance. The local temp means resourceMan is only assigned once the
                // manager is fully constructed.
                if ((resourceMan == null))
                {
                    // The base name must match the embedded resource's full name in this assembly.
                    // If it doesn't match, creating the manager still succeeds, but later lookups
                    // throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SreAPI.Helper.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                // Setting this changes the culture for every property of this class at once,
                // because all of them pass resourceCulture to GetString.
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ERR_CREATESRD_INITIFAILED
        {
            get
            {
                // Each property looks up the key named after itself on every read, with no caching
                // of the string. A key absent from the resources yields null rather than an
                // exception.
                return ResourceManager.GetString("ERR_CREATESRD_INITIFAILED", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMIZED_UNSUPPORTED_WINPE
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMIZED_UNSUPPORTED_WINPE", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_INITFAILED
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_INITFAILED", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE_2K3
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_SUPPORTEDMSG_WINRE_2K3", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_UNSUPPORTED_ADK10
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_UNSUPPORTED_ADK10", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_UNSUPPORTED_ADK81
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_UNSUPPORTED_ADK81", resourceCulture);
            }
        }

        internal static string ERR_CUSTOMSRD_UNSUPPORTED_WINRE
        {
            get
            {
                return ResourceManager.GetString("ERR_CUSTOMSRD_UNSUPPORTED_WINRE", resourceCulture);
            }
        }

        internal static string ID_32BIT
        {
            get
            {
                return ResourceManager.GetString("ID_32BIT", resourceCulture);
            }
        }

        internal static string ID_32BIT_64BIT
        {
            get
            {
                return ResourceManager.GetString("ID_32BIT_64BIT", resourceCulture);
            }
        }

        internal static string ID_64BIT
        {
            get
            {
                return ResourceManager.GetString("ID_64BIT", resourceCulture);
            }
        }

        internal static string ID_ENUM_BootFirmware_BIOS
        {
            get
            {
                return ResourceManager.GetString("ID_ENUM_BootFirmware_BIOS", resourceCulture);
            }
        }

        internal static string ID_ENUM_BootFirmware_BOTH
        {
            get
            {
                return ResourceManager.GetString("ID_ENUM_BootFirmware_BOTH", resourceCulture);
            }
        }

        internal static string ID_ENUM_BootFirmware_UEFI
        {
            get
            {
                return ResourceManager.GetString("ID_ENUM_BootFirmware_UEFI", resourceCulture);
            }
        }

        internal static string ID_ENUM_Platform_x64
        {
            get
            {
                return ResourceManager.GetString("ID_ENUM_Platform_x64", resourceCulture);
            }
        }

        internal static string ID_ENUM_Platform_x86
        {
            get
            {
                return ResourceManager.GetString("ID_ENUM_Platform_x86", resourceCulture);
            }
        }

        internal static string ID_NONE
        {
            get
            {
                return ResourceManager.GetString("ID_NONE", resourceCulture);
            }
        }

        internal static string ID_WINDOWS_CLIENT
        {
            get
            {
                return ResourceManager.GetString("ID_WINDOWS_CLIENT", resourceCulture);
            }
        }

        internal static string ID_WINDOWS_SERVER
        {
            get
            {
                return ResourceManager.GetString("ID_WINDOWS_SERVER", resourceCulture);
            }
        }

        internal static string MSG_AND
        {
            get
            {
                return ResourceManager.GetString("MSG_AND", resourceCulture);
            }
        }

        internal static string MSG_DRIVER_NOT_SIGNED
        {
            get
            {
                return ResourceManager.GetString("MSG_DRIVER_NOT_SIGNED", resourceCulture);
            }
        }

        internal static string MSG_DVD_MEDIA
        {
            get
            {
                return ResourceManager.GetString("MSG_DVD_MEDIA", resourceCulture);
            }
        }

        internal static string MSG_INFO_NOT_AVAILABLE
        {
            get
            {
                return ResourceManager.GetString("MSG_INFO_NOT_AVAILABLE", resourceCulture);
            }
        }

        internal static string MSG_INSTALL_LOR
        {
            get
            {
                return ResourceManager.GetString("MSG_INSTALL_LOR", resourceCulture);
            }
        }

        internal static string MSG_ISO_MEDIA
        {
            get
            {
                return ResourceManager.GetString("MSG_ISO_MEDIA", resourceCulture);
            }
        }

        internal static string MSG_ISO_MEDIAS
        {
            get
            {
                return ResourceManager.GetString("MSG_ISO_MEDIAS", resourceCulture);
            }
        }

        internal static string MSG_NOT_AVAILABLE
        {
            get
            {
                return ResourceManager.GetString("MSG_NOT_AVAILABLE", resourceCulture);
            }
        }

        internal static string MSG_USB_DEVICE
        {
            get
            {
                return ResourceManager.GetString("MSG_USB_DEVICE", resourceCulture);
            }
        }

        internal static string TASK_CANCELLED
        {
            get
            {
                return ResourceManager.GetString("TASK_CANCELLED", resourceCulture);
            }
        }

        internal static string TASK_CANCELLING
        {
            get
            {
                return ResourceManager.GetString("TASK_CANCELLING", resourceCulture);
            }
        }

        internal static string TASK_CLOSE_WIM
        {
            get
            {
                return ResourceManager.GetString("TASK_CLOSE_WIM", resourceCulture);
            }
        }

        internal static string TASK_INIT_STAGING_MGR
        {
            get
            {
                return ResourceManager.GetString("TASK_INIT_STAGING_MGR", resourceCulture);
            }
        }

        internal static string TASK_INSTALL_LANG_PACK
        {
            get
            {
                return ResourceManager.GetString("TASK_INSTALL_LANG_PACK", resourceCulture);
            }
        }

        internal static string TASK_INSTALL_MODULE
        {
            get
            {
                return ResourceManager.GetString("TASK_INSTALL_MODULE", resourceCulture);
            }
        }

        internal static string TASK_MOUNT_WIM
        {
            get
            {
                return ResourceManager.GetString("TASK_MOUNT_WIM", resourceCulture);
            }
        }

        internal static string TASK_PARSE_INF_FILE
        {
            get
            {
                return ResourceManager.GetString("TASK_PARSE_INF_FILE", resourceCulture);
            }
        }

        internal static string TASK_SAVING_USER_PREFERENCES
        {
            get
            {
                return ResourceManager.GetString("TASK_SAVING_USER_PREFERENCES", resourceCulture);
            }
        }

        internal static string TASK_WRITING_TO_DESTINATION
        {
            get
            {
                return ResourceManager.GetString("TASK_WRITING_TO_DESTINATION", resourceCulture);
            }
        }
    }
    #endregion

    #region SRETasks collection

    //List of SRDTasks, now SreTask can be used for any purpose.
    public class SRETasks
    {

        /// <summary>
        /// Only the nested static classes are used for the names. This instance constructor has no
        /// members to work with.
        /// </summary>
        public SRETasks() { }

        /// <summary>
        /// The constants in these nested classes are literal English text, not entries from
        /// Strings, so they are not localized by Culture.
        /// </summary>
        public static class InitializeTask
        {
            public const string MODIFYSRDAPIUTIL_INIT_STAGING_MGR = "Initializing staging manager";
            public const string MODIFYSRDAPIUTIL_CREATE_STAGING_AREA = "Creating staging area";
            public const string MODIFYSRDAPIUTIL_COPY_WINRE_WIM_TO_STAGING_AREA = "Copying Winre.wim to staging area";
            public const string MODIFYSRDAPIUTIL_COPY_ADK_WIM_TO_STAGING_AREA = "Copying boot.wim to staging area";
            public const string MODIFYSRDAPIUTIL_MOUNT_WIM = "Mounting wim file";
            public const string MODIFYSRDAPIUTIL_COPY_SRD_FILES = "Copying SRD files";


            /// <summary>
            /// The list order here differs from the declaration order above: COPY_SRD_FILES comes
            /// before COPY_ADK_WIM_TO_STAGING_AREA and MOUNT_WIM. Code that reads SubtaskNames gets
            /// that order.
            /// </summary>
            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    // A new list is built on every read, so callers can modify their copy without
                    // affecting later reads.
                    return new List<string>()
                    {
                        MODIFYSRDAPIUTIL_INIT_STAGING_MGR,
                        MODIFYSRDAPIUTIL_CREATE_STAGING_AREA,
                        MODIFYSRDAPIUTIL_COPY_WINRE_WIM_TO_STAGING_AREA, 
                        MODIFYSRDAPIUTIL_COPY_SRD_FILES,
                        MODIFYSRDAPIUTIL_COPY_ADK_WIM_TO_STAGING_AREA,
                        MODIFYSRDAPIUTIL_MOUNT_WIM                        
                    };
                }
            }
        }

        /// <summary>
        /// Lists the three boot and media copy subtasks in declaration order. Like the other
        /// stages, it returns a fresh list each time.
        /// </summary>
        public static class GenerateDiskStrctureTask
        {
            public const string MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA = "Copying media content to staging area";
            public const string MODIFYSRDAPIUTIL_COPY_BOOT_LOADER_FILES_TO_STAGING_AREA_THROUGH_COPYPE = "Copying BootLoader files to staging area using Copype";
            public const string MODIFYSRDAPIUTIL_COPY_BOOT_LOADER_FILES_TO_STAGING_AREA = "Copying BootLoader files to staging area";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>()
                    {
                        MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA, 
                        MODIFYSRDAPIUTIL_COPY_BOOT_LOADER_FILES_TO_STAGING_AREA_THROUGH_COPYPE, 
                        MODIFYSRDAPIUTIL_COPY_BOOT_LOADER_FILES_TO_STAGING_AREA                        
                    };
                }
            }
        }

        /// <summary>
        /// The install-module text contains two spaces between its words. Matching against it must
        /// use the constant rather than a retyped string.
        /// </summary>
        public static class AddGardetecModulesTask
        {
            public const string MODIFYSRDAPIUTIL_INSTALL_MODULE = "Installing  module";
            public const string MODIFYSRDAPIUTIL_INSTALL_THIRD_PARTY_DRIVERS = "Installing third-party drivers";
            
            public const string MODIFYSRDAPIUTIL_ADD_VCREDIST_BINARIES = "Adding VCRedist binaries";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>()
                    {
                        MODIFYSRDAPIUTIL_INSTALL_MODULE, 
                        MODIFYSRDAPIUTIL_INSTALL_THIRD_PARTY_DRIVERS, 
                        MODIFYSRDAPIUTIL_ADD_VCREDIST_BINARIES
                    };
                }
            }
        }

        /// <summary>
        /// This stage and the finalizing and writing stages each expose a single subtask, returned
        /// as a one-element list.
        /// </summary>
        public static class InstallingLanguagesTask
        {
            public const string MODIFYSRDAPIUTIL_INSTALL_LANG_PACK = "Installing language pack";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>() { MODIFYSRDAPIUTIL_INSTALL_LANG_PACK };
                }
            }
        }


        /// <summary>
        /// Five subtasks, returned in the same order they are declared.
        /// </summary>
        public static class AddingDriversToDiskTask
        {
            public const string MODIFYSRDAPIUTIL_PARSE_INF_FILE = "Parsing inf files";
            public const string MODIFYSRDAPIUTIL_READ_DRIVER_INFO_XML = "Reading driver information file";
            public const string MODIFYSRDAPIUTIL_DETECTING_MISSING_DRIVERS = "Detecting and staging missing as well as user added drivers";
            public const string MODIFYSRDAPIUTIL_GENERATING_DRIVER_INFO_FILE = "Generating driver information file";
            public const string MODIFYSRDAPIUTIL_COPYING_DRIVER_TO_DDB = "Populaing DDB folder";


            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>() 
                    { 
                        MODIFYSRDAPIUTIL_PARSE_INF_FILE,
                        MODIFYSRDAPIUTIL_READ_DRIVER_INFO_XML,
                        MODIFYSRDAPIUTIL_DETECTING_MISSING_DRIVERS, 
                        MODIFYSRDAPIUTIL_GENERATING_DRIVER_INFO_FILE,
                        MODIFYSRDAPIUTIL_COPYING_DRIVER_TO_DDB                        
                    };
                }
            }
        }

        /// <summary>
        /// Three subtasks, from saving preferences to updating boot files, returned in declaration
        /// order.
        /// </summary>
        public static class SavingUserPreferencesTask
        {
            public const string MODIFYSRDAPIUTIL_SAVING_USER_PREFERENCES = "Saving user preferences";

            public const string MODIFYSRDAPIUTIL_CREATE_MARKER_FILES = "Creating marker files";

            public const string MODIFYSRDAPIUTIL_UPDATE_BOOT_FILES = "Updating boot files for LOR";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>()
                    {
                        MODIFYSRDAPIUTIL_SAVING_USER_PREFERENCES,
                        MODIFYSRDAPIUTIL_CREATE_MARKER_FILES,
                        MODIFYSRDAPIUTIL_UPDATE_BOOT_FILES
                    };
                }
            }
        }

        /// <summary>
        /// Single subtask for closing the WIM, returned as a one-element list.
        /// </summary>
        public static class FinalizingRecoveryDiskTask
        {
            public const string MODIFYSRDAPIUTIL_CLOSE_WIM = "Closing wim file";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>() { MODIFYSRDAPIUTIL_CLOSE_WIM };
                }
            }
        }

        /// <summary>
        /// Single subtask for writing the content to the destination, returned as a one-element
        /// list.
        /// </summary>
        public static class WritingSRDTask
        {
            public const string MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION = "Writing SRD content to destination";

            public static IEnumerable<string> SubtaskNames
            {
                get
                {
                    return new List<string>() { MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION };
                }
            }
        }
    }

    /// <summary>
    /// A stage's runtime state for binding. The six flags act as one state: setting any flag to
    /// true clears the other five through their own setters, while setting a flag to false clears
    /// only itself, so all six can be false at once.
    /// </summary>
    public class SreTask : ObservableObject
    {
        #region private members

        /// <summary>
        /// The backing fields are changed only through the property setters, so clearing and
        /// notification always happen together.
        /// </summary>
        private bool _isProcessing;
        private bool _isPending;
        private bool _isComplete;
        private bool _isFailed;
        private bool _isCancelled;
        private bool _isCancelling;

        #endregion

        #region Constructor
        /// <summary>
        /// Every task starts pending. Setting IsPending to true also runs the clearing of the other
        /// flags, even though they already default to false.
        /// </summary>
        public SreTask(SRETaskType type)
        {
            this.IsPending = true;
            this.Type = type;
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Gets or sets type.
        /// </summary>
        public virtual SRETaskType Type { get; private set; }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public virtual string Name { get; set; }

        /// <summary>
        /// Gets or sets state description.
        /// </summary>
        public virtual string StateDescription
        {
            // Only the two cancellation flags produce text, with cancelled checked first. Because
            // the setters keep the flags exclusive, both are normally never true together.
            get
            {
                if (this._isCancelled)
                {
                    // With a TASK_CANCELLED text of, say, Cancelled, this returns [Cancelled...].
                    // If the resource is missing, string.Format receives null and returns [...].
                    return string.Format("[{0}...]", Strings.TASK_CANCELLED);
                }
                else if (this._isCancelling)
                {
                    return string.Format("[{0}...]", Strings.TASK_CANCELLING);
                }

                // Processing, pending, completed and failed all yield an empty description, so a
                // view shows text only for cancellation states.
                return String.Empty;
            }
        }

        /// <summary>
        /// Marks this instance as IsProcessing.
        /// </summary>
        public virtual bool IsProcessing
        {
            get { return _isProcessing; }
            set
            {
                // The cascade only runs when the new value is true. When it sets another flag to
                // false, that inner setter skips its own cascade, so the setters do not call each
                // other endlessly.
                if (value == true)
                {
                    // The other flags are cleared before this flag is stored. Observers therefore
                    // see the old state switched off before the new one switches on.
                    IsPending = IsCompleted = IsFailed = IsCancelled = IsCancelling = false;
                }
                // SetProperty comes from ObservableObject and receives the property expression it
                // uses for the change notification.
                SetProperty(ref _isProcessing, value, () => IsProcessing);
            }
        }

        /// <summary>
        /// Marks this instance as WaitingOnLogic.
        /// </summary>
        public virtual bool IsPending
        {
            get { return _isPending; }
            set
            {
                // Same pattern as IsProcessing: a true value first clears processing, completed,
                // failed and the two cancellation flags.
                if (value == true)
                {
                    IsProcessing = IsCompleted = IsFailed = IsCancelled = IsCancelling = false;
                }
                SetProperty(ref _isPending, value, () => IsPending);
            }
        }

        /// <summary>
        /// Marks this instance as IsComplete.
        /// </summary>
        public virtual bool IsCompleted
        {
            get { return _isComplete; }
            set
            {
                // Marking completion clears every other flag first. Setting it to false afterwards
                // leaves the task with no flag set.
                if (value == true)
                {
                    IsProcessing = IsFailed = IsPending = IsCancelled = IsCancelling = false;
                }
                SetProperty(ref _isComplete, value, () => IsCompleted);
            }
        }

        /// <summary>
        /// Marks this instance as IsFailed.
        /// </summary>
        public virtual bool IsFailed
        {
            get { return _isFailed; }
            set
            {
                // Failure clears the other five flags, including a cancelling state that may still
                // be in progress.
                if (value == true)
                {
                    IsProcessing = IsPending = IsCompleted = IsCancelled = IsCancelling = false;
                }
                SetProperty(ref _isFailed, value, () => IsFailed);
            }
        }

        /// <summary>
        /// Marks this instance as IsCancelled.
        /// </summary>
        public virtual bool IsCancelled
        {
            get { return _isCancelled; }
            set
            {
                // Clearing IsCancelling here runs that setter with false, which also raises a
                // StateDescription change while both cancellation fields read false. A bound view
                // may briefly see an empty description before the cancelled text.
                if (value == true)
                {
                    IsProcessing = IsPending = IsCompleted = IsFailed = IsCancelling = false;
                }
                // The description must be refreshed after the field is stored. Otherwise a
                // listener re-reading StateDescription would still see the old value of
                // _isCancelled.
                SetProperty(ref _isCancelled, value, () => IsCancelled);
                // StateDescription has no setter, so this explicit update is what tells bindings
                // its computed value may have changed.
                UpdateProperty(() => StateDescription);
            }
        }

        /// <summary>
        /// Marks this instance as IsCancelling.
        /// </summary>
        public virtual bool IsCancelling
        {
            get { return _isCancelling; }
            set
            {
                // Cancelling clears IsCancelled as well, so a task can go from cancelled back to
                // cancelling, and the description changes to match.
                if (value == true)
                {
                    IsProcessing = IsPending = IsCompleted = IsFailed = IsCancelled = false;
                }
                SetProperty(ref _isCancelling, value, () => IsCancelling);
                // For example, going from cancelling to cancelled raises two StateDescription
                // updates: first empty, when the cancelling flag is cleared, then the cancelled
                // text.
                UpdateProperty(() => StateDescription);
            }
        }

        #endregion
    }

    #endregion
}
