/*
 * Declares the shared vocabulary of the recovery-disk helper: enumerations for media, build tasks,
 * task states, driver storage, operations, firmware, platform and build status, plus the delegate
 * and the two interfaces through which callers watch a build. Many enumerations give one value
 * several names, so those names compare equal and can be used interchangeably in tests. When such
 * a value is turned back into text, which of its names comes back is not fixed. SreTaskHandler
 * implements both interfaces, raising StateChanged for each task and SRDCreationStatusChanged for
 * the build as a whole.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using SRDAPIUTIL;
using UI.Common;
namespace SreAPI.Helper
{
    /// <summary>
    /// Signature of per-task progress notifications; SreTaskHandler raises it with the estimated
    /// seconds left, a progress percent, the task type and the task's new state.
    /// </summary>
    public delegate void SreTaskStateChangedEventHandler(object sender, SreTaskStateChangedEventArgs e);


   
    /// <summary>
    /// Recovery media types
    /// </summary>
    public enum SRDMediaType
    {
        NONE,
        ISO,
        CDVD,
        USB,
        LOR
    }
    /// <summary>
    /// Build steps the engine reports, each carrying a StringValue text. Values follow declaration
    /// order, and SreTaskHandler builds its task list by enumerating these names, so reordering
    /// members reorders the displayed tasks.
    /// </summary>
    public enum SRETaskType
    {
        [StringValue("Initializing staging manager")]
        MODIFYSRDAPIUTIL_INIT_STAGING_MGR,
        [StringValue("Copying media content to staging area")]
        MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA,
        [StringValue("Installing  module")]
        MODIFYSRDAPIUTIL_INSTALL_MODULE,
        [StringValue("Installing language pack")]
        MODIFYSRDAPIUTIL_INSTALL_LANG_PACK,
        [StringValue("Parsing inf files")]
        MODIFYSRDAPIUTIL_PARSE_INF_FILE,
        [StringValue("Saving user preferences")]
        MODIFYSRDAPIUTIL_SAVING_USER_PREFERENCES,
        [StringValue("Closing wim file")]
        MODIFYSRDAPIUTIL_CLOSE_WIM,
        [StringValue("Writing SRD content to destination")]
        MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION
    }
    /// <summary>
    /// Storage types in which driver can be stored
    /// </summary>
    public enum DriverStorageTarget
    {
        UNKNOWN,
        NOT_SUPPORTED,
        WIM_AND_DDB,
        DDB_ONLY,
        /// <summary>
        /// These names are aliases with the same underlying values, so NotAdd equals NOT_SUPPORTED,
        /// and WIM and BootMedia both equal DDB_ONLY and cannot be told apart from each other or
        /// from it.
        /// </summary>
        Unknown = UNKNOWN,
        NotAdd = NOT_SUPPORTED,
        WIMandDDB = WIM_AND_DDB,
        WIM = DDB_ONLY,
        BootMedia = DDB_ONLY
    }

    public enum SreTaskState
    {
        TASK_PENDING,
        TASK_PROCESSING,
        TASK_SUSPENDED,
        TASK_COMPLETED,
        TASK_ABORTED,
        TASK_CANCELLED,
        TASK_FAILED,
        /// <summary>
        /// The aliases share values with the TASK_ names, so SKIPPED is TASK_SUSPENDED and ERROR is
        /// TASK_ABORTED; a switch cannot list both names of a pair as separate cases.
        /// </summary>
        PENDING = TASK_PENDING,
        RUNNING = TASK_PROCESSING,
        SKIPPED = TASK_SUSPENDED,
        DONE = TASK_COMPLETED,
        ERROR = TASK_ABORTED,
        CANCELLED = TASK_CANCELLED,
        FAILED = TASK_FAILED
    }
    /// <summary>
    /// WinRE or WinPE or WinADK recovery disk
    /// </summary>
    public enum RecoveryEnvironmentSource
    {
        WindowsRE,
        WindowsADK,
        RecoveryDisk,
        /// <summary>
        /// Winre, WINDOWSRECOVERYENVIRONMENT and Default all equal WindowsRE, which is zero, so an
        /// unset field of this type reads as WindowsRE.
        /// </summary>
        Winre = WindowsRE,
        WINDOWSRECOVERYENVIRONMENT = WindowsRE,
        Default = WindowsRE,
        WINDOWSMEDIAUTILITY = WindowsADK
    }
    /// <summary>
    /// Compatibility of driver with platform
    /// </summary>
    public enum SameDriverVersionValue
    {
        NOT_FOUND,
        EXACT_VERSION,
        HIGHER_VERSION,
        LOWER_VERSION,
        NotFound = NOT_FOUND,
        IsSame = EXACT_VERSION,
        Bigger = HIGHER_VERSION,
        Less = LOWER_VERSION
    }
    /// <summary>
    /// type of recovery disk source
    /// </summary>
    public enum DriveType
    {
        None,
        CDDVD,
        USB,
        /// <summary>
        /// Unknown is the same zero value as None, and DVD is the same value as CDDVD.
        /// </summary>
        Unknown = None,
        DVD = CDDVD
    }
    /// <summary>
    /// Primary key to SreSupportedOperations
    /// </summary>
    public enum SreSupportedOperations
    {
        CREATE_NEW_WINRE_ADK_RECOVERY_DISK = 0, //Modify operation on WinRE or WinADK, Creation
        CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION = 1,//Modify operation on WinRE or WinADK, Creation
        CUSTOMIZE_EXISTING_RECOVERY_DISK = 2,//Modify operation on Recovery Disk
        SETUP_LOR = 3,//SetupLOR operation on Recovery Disk
        REMOVE_LOR = 4, //Remove LOR operation on Recovery Disk
        MANAGEMENT_SOLUTION_MODE = 5, //Management Solution Mode operation
        /// <summary>
        /// UNKNOWN follows the explicit 5 and so is 6, and LOR_DOWNLOAD_DRIVERS_OPERATIONS is 7;
        /// the aliases below add no new values.
        /// </summary>
        UNKNOWN,
        LOR_DOWNLOAD_DRIVERS_OPERATIONS,

        // Names the launcher (040) and the wizard pages (047) use for the same operations.
        CreateSRD = CREATE_NEW_WINRE_ADK_RECOVERY_DISK,
        SRD_OPERATIONS = CREATE_NEW_WINRE_ADK_RECOVERY_DISK,
        SRD_RAMDISK_VISTA = CREATE_NEW_WINRE_ADK_RECOVERY_DISK,
        CreateRecoveryMedia = CREATE_NEW_WINRE_ADK_RECOVERY_DISK,
        RescueDiskCreateNew = CREATE_NEW_WINRE_ADK_RECOVERY_DISK,
        CreateSRDNoCustomization = CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION,
        SRD_EXPORT_OPERATIONS = CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION,
        SRD_RAMDISK_2008R2 = CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION,
        CreateUSBRecoveryMedia = CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION,
        RescueDiskUpdate = CREATE_NEW_WINRE_ADK_RECOVERY_DISK_NO_CUSTOMIZATION,
        CustomizeSRD = CUSTOMIZE_EXISTING_RECOVERY_DISK,
        SRD_CUSTOM_OPERATIONS = CUSTOMIZE_EXISTING_RECOVERY_DISK,
        SRD_CUSTOMIZE = CUSTOMIZE_EXISTING_RECOVERY_DISK,
        Customize = CUSTOMIZE_EXISTING_RECOVERY_DISK,
        RescueDiskCustomize = CUSTOMIZE_EXISTING_RECOVERY_DISK,
        SetupLOR = SETUP_LOR,
        LOR_INSTALL_OPERATIONS = SETUP_LOR,
        SETUPLOR = SETUP_LOR,
        Configure_LOR_Only = SETUP_LOR,
        SupportedDrivers = SETUP_LOR,
        SRDMEDIA_LOR = SETUP_LOR,
        RemoveLOR = REMOVE_LOR,
        SuspendProtection = MANAGEMENT_SOLUTION_MODE,
        SRD_MS_EXPORT_OPERATIONS = MANAGEMENT_SOLUTION_MODE,
        SSRMS_LAUNCH_ADM_UI = MANAGEMENT_SOLUTION_MODE,
        ExportWinREFromMediaOS = MANAGEMENT_SOLUTION_MODE,
        SSRMSMEDIA = MANAGEMENT_SOLUTION_MODE,
        Full_SSRM = MANAGEMENT_SOLUTION_MODE,
        RescueDiskSSRMS = MANAGEMENT_SOLUTION_MODE,
        Wizard = MANAGEMENT_SOLUTION_MODE,
        /// <summary>
        /// HelpOption maps to UNKNOWN (6), not to any of the build operations.
        /// </summary>
        HelpOption = UNKNOWN
    }

    [TypeConverter(typeof(EnumLocalizationConvertor))]
    public enum BootFirmware
    {
        None,
        BIOS,
        UEFI,
        BOTH
    }
    /// <summary>
    /// Flags enum: x86 | x64 gives 3 for both platforms, 0 has no named member, and the aliases
    /// only repeat 1 and 2.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(EnumLocalizationConvertor))]
    public enum Platform
    {
        x86 = 1,
        x64 = 2,
        X86 = x86, X86_BIT = x86, Platform32bit = x86,
        X64 = x64, X64_BIT = x64, Platform64bit = x64
    }
    /// <summary>
    /// User defined or Local driver source type
    /// </summary>
    public enum DriverSourceType
    {
        Local,
        UserDefined,
        LOCAL = Local,
        USER = UserDefined,
        CustomDriver = UserDefined
    }

    public enum DriverSourceTypeWithPlatform
    {
        UserDefined_32Bit,
        UserDefined_64Bit,
        Local_32Bit,
        Local_64Bit
    }

    /// <summary>
    /// User license type
    /// </summary>
    public enum LicenseMode
    {
        Local,
        Enter,
        Prompt
    }
    /// <summary>
    /// IP type
    /// </summary>
    public enum IPType
    {
        Static,
        Dynamic,
    }

    /// <summary>
    /// PCAnywhere encryption types
    /// </summary>
    public enum PcAnywhereEncryptionLevel
    {
        None,
        pcAnywhere,
        Symmetric
    }

    public enum SRDCreation
    {
        Started,
        Successful,
        Failed,
        Aborted,
        CancellationStarted,
        CancellationCompleted,
        /// <summary>
        /// PENDING takes the next value, 6, after CancellationCompleted; CANCELLED and CANCELED are
        /// both CancellationCompleted.
        /// </summary>
        PENDING,
        CREATION_OPERATION_STARTED = Started,
        COMPLETED = Successful,
        FAILED = Failed,
        CANCELLING = CancellationStarted,
        CANCELLED = CancellationCompleted,
        CANCELED = CancellationCompleted
    }

    /// <summary>
    /// Build-level notifications; SreTaskHandler raises Started, Successful, Failed,
    /// CancellationStarted and CancellationCompleted here, and setting IsCancellationRequested to
    /// true raises CancellationStarted once.
    /// </summary>
    public interface ISreOperation
    {
        event EventHandler<SRDCreationStatusArgs> SRDCreationStatusChanged;
        bool IsCancellationRequested { get; set; }
    }

    /// <summary>
    /// Per-task view of a build; in SreTaskHandler, Tasks builds the list on first read,
    /// CurrentTasks returns the tasks last reported as running, and GetEnumerator walks Tasks.
    /// </summary>
    public interface IQuerySreTasks
    {
        IEnumerable<SreTask> Tasks { get; }
        event SreTaskStateChangedEventHandler StateChanged;
        IEnumerable<SreTask> CurrentTasks { get; }

        IEnumerator<SreTask> GetEnumerator();
    }
}
