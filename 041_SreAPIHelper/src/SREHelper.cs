using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using SRDAPIUTIL;
using UI.Common;
namespace SreAPI.Helper
{
    /// <summary>
    /// Raised for each stage state change with the remaining time, the progress and the stage type.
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
    /// Stages in build order; task lists are built in this declaration order. The StringValue text
    /// is descriptive only, because progress reports are matched through the subtask name table.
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
        DDB_ONLY
    }

    /// <summary>
    /// Only processing, completed, failed and cancelled are raised by the task handler.
    /// </summary>
    public enum SreTaskState
    {
        TASK_PENDING,
        TASK_PROCESSING,
        TASK_SUSPENDED,
        TASK_COMPLETED,
        TASK_ABORTED,
        TASK_CANCELLED,
        TASK_FAILED
    }
    /// <summary>
    /// WinRE or WinPE or WinADK recovery disk
    /// </summary>
    public enum RecoveryEnvironmentSource
    {
        WindowsRE,
        WindowsADK,
        RecoveryDisk
    }
    /// <summary>
    /// Compatibility of driver with platform
    /// </summary>
    public enum SameDriverVersionValue
    {
        NOT_FOUND,
        EXACT_VERSION,
        HIGHER_VERSION,
        LOWER_VERSION
    }
    /// <summary>
    /// type of recovery disk source
    /// </summary>
    public enum DriveType
    {
        None,
        CDDVD,
        USB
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
        UNKNOWN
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
    /// Flag values, so both platforms combine as x86 | x64 = 3.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(EnumLocalizationConvertor))]
    public enum Platform
    {
        x86 = 1,
        x64 = 2
    }
    /// <summary>
    /// User defined or Local driver source type
    /// </summary>
    public enum DriverSourceType
    {
        Local,
        UserDefined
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

    /// <summary>
    /// Overall build states sent through SRDCreationStatusChanged; Aborted is never raised by the
    /// task handler.
    /// </summary>
    public enum SRDCreation
    {
        Started,
        Successful,
        Failed,
        Aborted,
        CancellationStarted,
        CancellationCompleted
    }

    public interface ISreOperation
    {
        event EventHandler<SRDCreationStatusArgs> SRDCreationStatusChanged;
        /// <summary>
        /// Setting to true raises CancellationStarted only once, and setting back to false has no
        /// effect.
        /// </summary>
        bool IsCancellationRequested { get; set; }
    }

    public interface IQuerySreTasks
    {
        IEnumerable<SreTask> Tasks { get; }
        event SreTaskStateChangedEventHandler StateChanged;
        IEnumerable<SreTask> CurrentTasks { get; }

        /// <summary>
        /// Enumerates the same stage list as Tasks, building it if needed.
        /// </summary>
        IEnumerator<SreTask> GetEnumerator();
    }
}
