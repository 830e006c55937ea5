// Stand-in for the backup engine's COM automation library "VProObj" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using VProScheduler;

namespace VProObj
{
    public enum VolumeState
    {
        vstsDATA_NOT_AVAILABLE = 0
    }

    public enum eALERTPOLICY_LEVEL
    {
        ALERTPOLICY_NONE = 0,
        ALERTPOLICY_INFO = 1,
        ALERTPOLICY_WARN = 2,
        ALERTPOLICY_ERROR = 3,
        ALERTPOLICY_CRITICAL = 4,
        ALERTPOLICY_GREEN = 5,
        ALERTPOLICY_WARNING = 6,
        epolicy_Alert = 7,
        epolicy_DoNotIgnore = 8,
        epolicy_Error = 9,
        epolicy_Ignore = 10
    }

    public enum eALERTPOLICY_REMEDY
    {
        ALS_BACKUP_BACKUP = 0,
        ALS_BACKUP_NOTIFY = 1,
        ALS_BACKUP_CUSTOMMESSAGE = 2,
        ALS_BACKUP_CUSTOMTASK = 3,
        ALERTPOLICY_REMEDY_DEFAULT = 4
    }

    public enum eALERTPOLICY_TYPE
    {
        ALP_LAST_ARCHIVE_SIZE = 0,
        ALP_BACKUPED_VOLUMES = 1,
        ALP_LAST_BACKUP_TIME = 2,
        ALP_TASK_ENABLED = 3,
        ALP_BACKUP_STORAGE_FULL = 4,
        ALP_LAST_BACKUP_FAILED = 5,
        ALP_BACKUP_MISSED = 6,
        ALP_DESTINATION_AVAILABLE = 7,
        ALERTPOLICY_DAYOFWEEK = 8,
        ALERTPOLICY_TYPE_DEFAULT = 9
    }

    public enum eCONSOLIDATE_FREQUENCY
    {
        FREQUENCY_FREQUENT = 0,
        FREQUENCY_NONE = 1,
        FREQUENCY_SELDOM = 2,
        eCONSOLIDATE_FREQ_AFTER_EACH_BACKUP = 3,
        eCONSOLIDATE_FREQ_NEVER = 4
    }

    public enum eEVENTLOG_TYPE
    {
        EVENTLOG_TYPE_INFORMATION = 0,
        EVENTLOG_TYPE_WARNING = 1,
        EVENTLOG_TYPE_ERROR = 2
    }

    public enum eIMAGE_COMPRESSION
    {
        COMPRESSION_HIGH = 0,
        COMPRESSION_LOW = 1,
        COMPRESSION_NONE = 2,
        COMPRESSION_OPTIMAL = 3,
        COMPRESSION_STANDARD = 4,
        HIGH = 5,
        IMAGE_COMPRESSION_BALANCE = 6,
        IMAGE_COMPRESSION_HIGH = 7,
        IMAGE_COMPRESSION_LOW = 8,
        IMAGE_COMPRESSION_NORMAL = 9,
        LOW = 10,
        MEDIUM = 11,
        NONE = 12,
        eIMAGE_COMPRESSION_FAST = 13,
        eIMAGE_COMPRESSION_HIGH = 14,
        eIMAGE_COMPRESSION_LOW = 15,
        eIMAGE_COMPRESSION_MEDIUM = 16,
        eIMAGE_COMPRESSION_NONE = 17,
        eIMAGE_COMPRESSION_STANDARD = 18,
        eIMAGE_COMPRESS_NONE = 19
    }

    public enum eIMAGE_ENCRYPTION
    {
        DEFAULT = ENCRYPTION_INHERIT,
        ENCRYPTION_INHERIT = 1,
        ENCRYPTION_NONE = IE_NONE,
        IE_AES = 3,
        IE_AES256 = 4,
        IE_AES512 = 5,
        IE_NEWPASSWORD = 6,
        IE_NONE = 0,
        NONE = IE_NONE,
        eENCRYPT_NONE = IE_NONE,
        eIMAGE_ENCRYPTION_AES_128 = IE_AES,
        eIMAGE_ENCRYPTION_AES_256 = IE_AES256,
        eIMAGE_ENCRYPTION_AES_512 = IE_AES512,
        eIMAGE_ENCRYPTION_HIGH = IE_AES512,
        eIMAGE_ENCRYPTION_MEDIUM = IE_AES256,
        eIMAGE_ENCRYPTION_STANDARD = IE_AES,
        eIMAGE_ENCRYPTION_UNKNOWN = 16,
        eIMAGE_ENCRYPT_NONE = IE_NONE
    }

    public enum eIMAGE_FILTER
    {
        FULL_INC_BASE = 0
    }

    public enum eIMAGE_QUIESCED_STATE
    {
        eIMAGE_QUIESCED_NONQUIESCED = -1
    }

    public enum eIMAGE_REASON
    {
        ADHOC = 0,
        IMAGE_MANUAL = 1,
        IMAGE_PROTECT_USER = 2,
        IMAGE_REASON_WIZARD = 3,
        IMAGE_SCHEDULED = 4,
        IMAGE_TRIGGERED = 5,
        MANUAL = 6,
        eIMAGE_REASON_INITIAL = 7,
        eIMAGE_REASON_MANUAL = 8,
        eIMAGE_REASON_ND = 9,
        eIMAGE_REASON_NONE = 10
    }

    public enum eIMAGE_STATE
    {
        ALTERNATE_LOCATION = 0,
        IMAGESTATE_OK = STATE_OK,
        IMAGESTATE_UNAVAILABLE = STATE_UNAVAILABLE,
        IMAGE_INCOMPLETE = INCOMPLETE,
        IMAGE_STATE_NONE = 4,
        INCOMPLETE = 5,
        IS_Valid = 6,
        RECOVERABLE = 7,
        STATE_COMMIT = 8,
        STATE_CORRUPT = 9,
        STATE_OK = 10,
        STATE_UNAVAILABLE = 11,
        UNKNOWN = 12,
        UNREADABLE = 13,
        VCIMS_BOOTABLE = STATE_OK,
        VCIMS_DELETING = 15,
        WARNING = 16,
        eIMAGE_STATE_BROKEN = 17,
        eIMAGE_STATE_STABLE = STATE_OK
    }

    public enum eIMAGE_TYPE
    {
        BASIC_BACKUP = 0,
        COMPRESSED = 1,
        E_IMAGE_TYPE_COPY = 2,
        E_IMAGE_TYPE_FULL = 3,
        E_IMAGE_TYPE_INCREMENTAL = 4,
        FILE_BACKUP = 5,
        FILE_SYNC = 6,
        FULL_BACKUP = 7,
        IMAGETYPE_BASE = 8,
        IMAGETYPE_FOLDER = 9,
        IMAGETYPE_INCREMENTAL = 10,
        IMAGETYPE_UNKNOWN = 11,
        IMAGE_AGENT = 12,
        IMAGE_FULL = 13,
        IMAGE_INCREMENTAL = 14,
        IMAGE_MANUAL = 15,
        IMAGE_NONE = 16,
        IMAGE_NORMAL = 17,
        IMAGE_PHYSICAL = 18,
        IMAGE_POST_INCREMENTAL = 19,
        IMAGE_SYS_RUNNING = 20,
        IMAGE_SYS_RUNNING_INCREMENTAL = 21,
        IMAGE_TYPE_ARCHIVE = 22,
        IMAGE_TYPE_BACKUP_FILES_FOLDERS = 23,
        IMAGE_TYPE_BASE = 24,
        IMAGE_TYPE_CONSOLIDATED = 25,
        IMAGE_TYPE_COPIED_FULL = 26,
        IMAGE_TYPE_ESX = 27,
        IMAGE_TYPE_FILE_FOLDER = eIMAGE_TYPE_FILE_FOLDER,
        IMAGE_TYPE_FULL = 29,
        IMAGE_TYPE_FULL_BACKUP = 30,
        IMAGE_TYPE_INCREMENTAL = 31,
        IMAGE_TYPE_INCREMENTAL_FOREVER_VIRTUAL = 32,
        IMAGE_TYPE_NONE = 33,
        IMAGE_TYPE_SCHEDULED = 34,
        IMAGE_TYPE_SEED_FAST_BACKUP = 35,
        IMAGE_TYPE_USER_SCHEDULED = 36,
        IMAGE_TYPE_USER_SCHEDULED_VM = 37,
        IMAGE_TYPE_WIZARD_FILEFOLDER = eIMAGE_TYPE_FILE_FOLDER,
        INCREMENTAL = 39,
        IT_FILE_FOLDER_BACKUP = 40,
        IT_FILE_FOLDER_BACKUP_V3 = 41,
        IT_FULL = 42,
        PRO_CDP = 43,
        PRO_INCREMENTAL = 44,
        SMART_BACKUP = 45,
        TYPE_INCR = 46,
        UNKNOWN = 47,
        eBASE_JOB = 48,
        eEVENT_JOB = 49,
        eEVENT_WITH_BASE = 50,
        eIMAGE_FULLBACKUP = 51,
        eIMAGE_INCREMENTAL = 52,
        eIMAGE_SNAPSHOT = 53,
        eIMAGE_TYPE_BASE = 54,
        eIMAGE_TYPE_BITMAP = 55,
        eIMAGE_TYPE_CONTINUOUS_DIFFERENTIAL = 56,
        eIMAGE_TYPE_FILE_FOLDER = 57,
        eIMAGE_TYPE_FULL = 58,
        eIMAGE_TYPE_FULL_AND_INCREMENTAL = 59,
        eIMAGE_TYPE_FULL_DIFFERENTIAL_VALIDATION = 60,
        eIMAGE_TYPE_FULL_INCREMENTAL = 61,
        eIMAGE_TYPE_FULL_REGULAR = 62,
        eIMAGE_TYPE_INCREMENTAL = 63,
        eIMAGE_TYPE_INCREMENTAL_BASE = 64,
        eIMAGE_TYPE_INCREMENTAL_NO_BITMAP = 65,
        eIMAGE_TYPE_NORMALIZED = 66,
        eIMAGE_TYPE_OPTICAL = 67,
        eIMAGE_TYPE_SYSTEM_MANAGED_OPTICAL = 68,
        eIMAGE_TYPE_VPROTECT_BASE = 69,
        eIMG_ALVOVIO_IMAGE = 70,
        eIMG_FILE_FOLDER = 71,
        eIMG_FILE_FOLDER_VERSIONED = 72,
        eINCREMENTAL_JOB = 73,
        eIT_COPY_INCREMENTAL = 74,
        eIT_FILE_FOLDER = 75,
        eMONITOR_JOB = 76,
        eVP_IMAGE_SYNTHETIC = 77,
        eVP_IMAGE_VIRTUAL_CONVERSION = 78
    }

    public enum eLOCATION_CONTEXT
    {
        LC_CONTEXT_CREATE_FOLDER = 0,
        LC_CONTEXT_NORMAL = 1,
        LOCATION = 2,
        LOCATIONCONTEXT_USERDEFINED = 3,
        LOCATION_CONTEXT_CREATE_FILE = 4,
        LOCATION_CONTEXT_CREATE_MANY_FILES = 5,
        LOCCONTEXT_UNDEFINED = 6,
        eLOCATION_CONTEXT_BACKUP_DESTINATION = 7,
        eLOCATION_CONTEXT_CREATE = 8,
        eLOCATION_CONTEXT_CREATE_IMAGE = 9,
        eLOCATION_CONTEXT_DEFAULT_OPTIONS = 10,
        eLOCATION_CONTEXT_DESTINATION = 11,
        eLOCATION_CONTEXT_FIND = 12,
        eLOCATION_CONTEXT_FIND_LOCATION = 13,
        eLOCATION_CONTEXT_SAVE = 14,
        eLOCATION_IMAGE = 15,
        kLocContextDefault = 16
    }

    public enum eMAXTOR_INSTALL_STATE
    {
        eMAXTOR_INSTALL_STATE_INSTALLED_NOPHYSICALDRIVE = 0,
        eMAXTOR_INSTALL_STATE_NOT_INSTALLED = 1
    }

    public enum eP2V_CONVERSION_TYPES
    {
        CT_VOL_TO_VIRTDISK = 0,
        ET_VIRTUAL = 1,
        E_P2V_VHD = 2,
        E_P2V_VMDK = 3,
        P2VT_TO_VMDK = 4,
        P2V_CONVERSION_LOGICAL_TO_DEDUPE = 5,
        P2V_CONVERSION_LOGICAL_TO_LOGICAL = 6,
        P2V_VMWARE_CONVERT = 7,
        eP2V_CONVERSION_TYPE_D2I = 8,
        eP2V_CONVERSION_TYPE_V2I = 9,
        eP2V_CONVERSION_TYPE_VHD = 10,
        eP2V_CONVERSION_TYPE_VHDX = 11,
        eP2V_CONVERSION_TYPE_VMDK = 12,
        eP2V_CONVERSION_TYPE_WORKSTATION = eP2V_CONVERSION_TYPE_VMDK
    }

    public enum ePOLICYLIST_TYPE
    {
        POLICYLIST_ERROR = 0,
        POLICYLIST_IGNORE = 1,
        POLICYLIST_PROTECT = 2,
        ePLT_DEFAULT = 3,
        ePLT_ERRORSONLY = 4,
        ePLT_IGNOREALL = 5
    }

    public enum ePROTECTION_TYPE
    {
        UI_DIFFERENTIAL = 0,
        UI_INCREMENTAL = 1
    }

    public enum eVMDK_TARGET_OPTIONS
    {
        E_TARGET_VMDK_ESX_2_0 = 0,
        E_TARGET_VMDK_ESX_4_0_LATER = 1,
        E_TARGET_VMDK_SERVER = 2,
        E_TARGET_VMDK_WORKSTATION_4 = 3,
        E_TARGET_VMDK_WORKSTATION_5 = 4,
        E_TARGET_VMDK_WORKSTATION_6 = 5,
        E_TARGET_VMDK_WORKSTATION_8 = 6,
        TARGET_ESX_20 = 7,
        VMDK_ESX = 8,
        VMDK_ESXIOS = 9,
        VMDK_VICM = 10,
        VMDK_WSONLY = 11,
        eVMDK_TARGET_ESX = eVMDK_TARGET_OPTIONS_VMWARE_ESX30,
        eVMDK_TARGET_ESX20 = eVMDK_TARGET_OPTIONS_VMWARE_ESX20,
        eVMDK_TARGET_MSVC = eVMDK_TARGET_OPTIONS_SERVER20_0,
        eVMDK_TARGET_OPTIONS_ESX2 = 15,
        eVMDK_TARGET_OPTIONS_SERVER20_0 = 16,
        eVMDK_TARGET_OPTIONS_VMWARE_ESX20 = 17,
        eVMDK_TARGET_OPTIONS_VMWARE_ESX30 = 18,
        eVMDK_TARGET_OPTIONS_WORKSTATION4_0 = 19,
        eVMDK_TARGET_OPTIONS_WORKSTATION5_0 = 20,
        eVMDK_TARGET_OPTIONS_WORKSTATION6_0 = 21,
        eVMDK_TARGET_OPTIONS_WORKSTATION8_0 = 22,
        eVMDK_TARGET_WORKSTATION_4 = eVMDK_TARGET_OPTIONS_WORKSTATION4_0,
        eVMDK_TARGET_WORKSTATION_5 = eVMDK_TARGET_OPTIONS_WORKSTATION5_0,
        eVMDK_TARGET_WORKSTATION_6 = eVMDK_TARGET_OPTIONS_WORKSTATION6_0,
        eVMDK_TARGET_WORKSTATION_8 = eVMDK_TARGET_OPTIONS_WORKSTATION8_0
    }

    public enum eVOLUME_STATE
    {
        VS_NOT_PRESENT = 0
    }

    public enum eVSSBACKUP_TYPE
    {
        VSSBACKUP_TYPE_FULL = 0,
        VSSBACKUP_TYPE_OFF = 1
    }

    public interface INetworkLocation : IFolderLocation
    {
        string EncryptedPassword { get; set; }
        string NetworkPassword { get; set; }
        string NetworkUser { get; set; }
    }

    public interface IP2vSystemInfo
    {
        string ComputerName { get; set; }
        eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }
        IImageLocation DestinationLocation { get; set; }
        object[] Disks { get; set; }
        ESXLocation ESXImportLocation { get; set; }
        ESXLocation ESXUploadLocation { get; set; }
        string ID { get; set; }
        string RunJobDisplayText { get; set; }
    }

    public interface IVmdkDiskOptions
    {
        bool RemoveIntermediateFiles { get; set; }
        int SpanSize { get; set; }
        eVMDK_TARGET_OPTIONS TargetProduct { get; set; }
    }

    public interface IImageJob2 : IImageJob
    {
        uint BaseInterval { get; set; }
        eIMAGE_COMPRESSION Compression { get; set; }
        string Description { get; set; }
        bool Enabled { get; set; }
        eIMAGE_ENCRYPTION Encryption { get; set; }
        bool IncrementalSupport { get; set; }
        int IncrementalIndex { get; set; }
        DateTime LastBackup { get; set; }
        bool NotifyOverSizeQuota { get; set; }
        bool OverSizeQuotaAutoCleanup { get; set; }
        string Password { get; set; }
        eIMAGE_REASON Reason { get; set; }
        ulong SizeQuotaMB { get; set; }
        int SpanSizeMB { get; set; }
    }

    public interface IImageJob5 : IImageJob4
    {
        bool CreateMachineSpecificFolder { get; set; }
        bool Managed { get; set; }
        object[] OffsiteCopyLocations { get; set; }
        bool PrependMachineName { get; set; }
        bool Valid { get; set; }
        eVSSBACKUP_TYPE VssBackupType { get; set; }
    }

    public interface IFileFolderHistory
    {
        string DisplayName { get; set; }
        string ImageJobID { get; set; }
        eIMAGE_REASON ImageReason { get; set; }
        DateTime ModDate { get; set; }
        eIMAGE_STATE State { get; set; }
        string Destination { get; set; }
        string HistoryFile { get; set; }
    }

    public interface IImage
    {
        uint DiskSignature { get; set; }
        string ID { get; set; }
        IImageLocation Location { get; set; }
        DateTime Timestamp { get; set; }
    }

    public interface IVolume2 : IVolume
    {
        string ActiveDirectoryVolumeId { get; set; }
        bool IsDomainController { get; set; }
        bool IsExchangeServer { get; set; }
        void NextActiveDirectoryVolumeId();
        string OSVersion { get; set; }
        void ResetIterationForActiveDirectoryVolumeIds();
    }

    public interface IFolderLocation2 : IFolderLocation
    {
        string DisplayPath { get; set; }
        string GUIDValue { get; set; }
    }

    public interface IAgentLicense5 : IAgentLicense4
    {
        string InstalledLicenseType { get; set; }
    }

    public interface IFolderLocation4 : IFolderLocation2
    {
        bool USBMediaRotationEnabled { get; set; }
    }

    public interface IVolume
    {
        string DisplayName { get; set; }
        string FileSystem { get; set; }
        string GeneratedFilename { get; set; }
        string ID { get; set; }
        object[] Images { get; set; }
        string MountPoint { get; set; }
        bool Mounted { get; set; }
        object[] Segments { get; set; }
        uint State { get; set; }
        bool System { get; set; }
        bool Valid { get; set; }
    }

    public interface IAgentAbilities3
    {
        bool VolumeCopy { get; set; }
        string LightsOutRestorePath { get; set; }
    }

    public interface IDisk2
    {
        uint Signature { get; set; }
    }

    public interface IRestoreJob3 : IRestoreJob2
    {
        object[] Destinations { get; set; }
        string DisplayFilename { get; set; }
        ulong FillVolumeSize { get; set; }
        string ID { get; set; }
        ulong MinVolumeSize { get; set; }
        bool SourceValidated { get; set; }
    }

    public interface INetworkLocation2 : INetworkLocation
    {

    }

    public interface IP2vSystemInfo2 : IP2vSystemInfo
    {
        bool Enabled { get; set; }
        DateTime LastConversion { get; set; }
        bool OneDiskPerVolume { get; set; }
        object Options { get; set; }
        IImageLocation Sv2iFileLocation { get; set; }
        bool SysPrep { get; set; }
        VProScheduler.Task Task { get; set; }
        object[] VolumesToConvert { get; set; }
    }

    public interface IImage7 : IImage6
    {
        uint LogicalSectorSize { get; set; }
    }

    public interface IRestoreJob5 : IRestoreJob4
    {
        bool IgnoreCorruption { get; set; }
    }

    public interface IESXLocation : IImageLocation
    {
        string Server { get; set; }
    }

    public interface ISegment
    {
        string DeviceId { get; set; }
        uint DiskNumber { get; set; }
        uint PartitionType { get; set; }
        uint SectorSize { get; set; }
    }

    public interface INetworkLocation3 : INetworkLocation2
    {
        bool IsDedupeLocation { get; set; }
    }

    public interface IP2vVolumeInfo
    {
        DateTime CreationDate { get; set; }
        string DriveLetter { get; set; }
        bool IncludeInVirtualDisk { get; set; }
        bool IsActive { get; set; }
        string Label { get; set; }
        uint SizeMB { get; set; }
        string SourceEncryptedPassword { get; set; }
        IImageLocation SourceLocation { get; set; }
        string VolumeID { get; set; }
    }

    public interface IP2vDiskInfo
    {
        bool CreateVirtualDisk { get; set; }
        int DeviceNumber { get; set; }
        IImageLocation Location { get; set; }
        object Options { get; set; }
        uint SizeMB { get; set; }
        object[] Volumes { get; set; }
    }

    public interface IVolume4 : IVolume3
    {
        bool IsID(object a0);
        string TrackingJob { get; set; }
    }

    public interface ICommandFile2
    {
        string Folder { get; set; }
        string EncryptedPassword { get; set; }
        string NetworkPassword { get; set; }
        string NetworkUser { get; set; }
    }

    public interface IAlertee
    {

    }

    public interface IVolume5 : IVolume4
    {
        string GenericID { get; set; }
        bool IsCSVType { get; set; }
        string PlatformVolumeName { get; set; }
        string VolumeTagExclusive { get; set; }
        string VolumeTagInclusive { get; set; }
    }

    public interface IExternalLocation2 : IExternalLocation
    {

    }

    public interface IExternalVolume
    {

    }

    public interface IExternalLocation : IFolderLocation
    {
        string DisplayPath { get; set; }
    }

    public interface IFileFolderInfo
    {
        DateTime DateModified { get; set; }
        string Name { get; set; }
        ulong PhysicalSize { get; set; }
    }

    public interface IOstLocation : INetworkLocation
    {
        string LSU { get; set; }
        string OstPluginName { get; set; }
        string ServerName { get; set; }
        string Name { get; set; }
    }

    public interface IEventLogRecord
    {
        int RecordNumber { get; set; }
        DateTime TimeGenerated { get; set; }
        eEVENTLOG_TYPE EventType { get; set; }
        string Message { get; set; }
    }

    public interface IP2vDiskOptions
    {

    }

    public interface IImageLocation
    {
        IImageLocation Copy();
        string DisplayFilename { get; set; }
        string NextFilename { get; set; }
        void Parse(object a0);
        bool SupportsCountQuota { get; set; }
        bool SupportsSizeQuota { get; set; }
        string Path { get; set; }
    }

    public interface IProtector6
    {

    }

    public interface IAlertPolicy
    {
        eALERTPOLICY_LEVEL Level { get; set; }
        eALERTPOLICY_TYPE Type { get; set; }
        bool Violated { get; set; }
        eALERTPOLICY_REMEDY Remedy { get; set; }
        object Parameters { get; set; }
    }

    public interface IExternalDrive
    {
        string Guid { get; set; }
        string Name { get; set; }
    }

    public interface IOstLsuInfo
    {
        string Name { get; set; }
    }

    public interface IAgentLicense4 : IAgentLicense
    {
        string LicenseType { get; set; }
        int TrialDays { get; set; }
    }

    public interface IAgentAbilities6 : IAgentAbilities3
    {
        bool OffsiteCopyToCloud { get; set; }
    }

    public interface IRestoreJob4 : IRestoreJob3
    {
        string SourceFSName { get; set; }
    }

    public interface IAgentLicense
    {
        bool LicenseInstalled { get; set; }
    }

    public interface IImageJob3 : IImageJob2
    {
        IFileBackup FileBackup { get; set; }
    }

    public interface IDestination2
    {
        uint LogicalSectorSize { get; set; }
    }

    public interface IDestinationVolume
    {
        object DriveType { get; set; }
        string FileSystem { get; set; }
    }

    public interface IImage6 : IImage5
    {
        string EncryptedPassword { get; set; }
        bool IsDeduped { get; set; }
        string JobInstanceId { get; set; }
        ulong MinVolumeSize { get; set; }
        string SourceFSName { get; set; }
        string UsageType { get; set; }
    }

    public interface IVolume3 : IVolume2
    {
        int EstMaxIncCount { get; set; }
        bool FileSystemEncrypted { get; set; }
        object[] get_ImagesEx(object a0);
    }

    public interface IVolume6 : IVolume5
    {
        string Label { get; set; }
        bool Snapable { get; set; }
        string UsageType { get; set; }
        int VolumeFirmwareType { get; set; }
    }

    public interface IImage4 : IImage
    {
        eIMAGE_COMPRESSION Compression { get; set; }
        string Description { get; set; }
        string DisplayJobName { get; set; }
        string DisplayName { get; set; }
        eIMAGE_ENCRYPTION Encryption { get; set; }
        string JobID { get; set; }
        string OriginalDriveLetter { get; set; }
        eIMAGE_REASON Reason { get; set; }
        ulong Size { get; set; }
        int SpanSizeMB { get; set; }
        eIMAGE_STATE State { get; set; }
        eIMAGE_TYPE Type { get; set; }
        ulong VolumeSize { get; set; }
    }

    public interface IFileBackup
    {

    }

    public interface IFtpLocation : IImageLocation
    {
        string DisplayPath { get; set; }
    }

    public interface IImage5 : IImage4
    {
        string DisplayFilename { get; set; }
        ulong ImageFileSize();
        bool Obsolete { get; set; }
        object[] OffsiteCopies { get; set; }
        eIMAGE_QUIESCED_STATE QuiescedState { get; set; }
    }

    public interface IOpticalLocation : IImageLocation
    {

    }

    public interface IPolicyList : IEnumerable
    {

    }

    public interface IFolderLocation : IImageLocation
    {
        string Extension { get; set; }
        string FileSpec { get; set; }
        bool SupportsRemote { get; set; }
    }

    public interface IAgentInfo
    {
        string ProductVersion { get; set; }
        string CompanyName { get; set; }
        string Copyright { get; set; }
    }

    public interface IP2vVolumeInfo3 : IP2vVolumeInfo
    {
        object GenericID { get; set; }
        string UsageType { get; set; }
    }

    public interface IImageJob4 : IImageJob3
    {
        bool CreateDirectory { get; set; }
        bool GenerateTOC { get; set; }
        DateTime NextExpectedBackup { get; set; }
    }

    public interface IRestoreJob2
    {
        bool RestoreOriginalSig { get; set; }
    }

    public interface IImageJob
    {
        eCONSOLIDATE_FREQUENCY ConsolidateFrequency { get; set; }
        string DisplayName { get; set; }
        object[] EventMonitors { get; set; }
        string ID { get; set; }
        VProScheduler.Task IncrementalTask { get; set; }
        int Quota { get; set; }
        bool RunOnce { get; set; }
        VProScheduler.Task Task { get; set; }
        eIMAGE_TYPE Type { get; set; }
        object[] Volumes { get; set; }
        IImageLocation get_Location(object a0);
        void set_Location(object a0, object a1);
    }

    public interface IP2vVolumeInfo4 : IP2vVolumeInfo3
    {
        uint LogicalSectorSize { get; set; }
    }

    [ComImport, Guid("66dc727f-be8c-f7d8-ed32-4eaa5aa77a50"), CoClass(typeof(AgentAbilitiesClass))]
    public interface AgentAbilities : IAgentAbilities6
    {
        bool ImagePhaseCommandFiles { get; set; }
        bool IncrementalImages { get; set; }
    }

    [ComImport, Guid("b7d8fc77-24bb-8e98-8680-e5260abf4909"), CoClass(typeof(AgentInfoClass))]
    public interface AgentInfo : IAgentInfo
    {
        string ProductName { get; set; }
    }

    [ComImport, Guid("c109f5b7-2c60-7bb7-31fb-87a607751016"), CoClass(typeof(AgentLicenseClass))]
    public interface AgentLicense : IAgentLicense5
    {
        DateTime ExpirationDate { get; set; }
        int ExpirationDays { get; set; }
        bool Expired { get; set; }
        bool GracePeriod { get; set; }
        string SerialNumber { get; set; }
        bool TrialVersion { get; set; }
        bool WarningPeriod { get; set; }
    }

    [ComImport, Guid("89092de7-25c8-1f20-996f-ea545bdb559f"), CoClass(typeof(AgentStatusClass))]
    public interface AgentStatus
    {
        string Description { get; set; }
        int Progress { get; set; }
    }

    [ComImport, Guid("675e41d1-8c53-8f6e-adea-e58561b6eedb"), CoClass(typeof(AlertPolicyClass))]
    public interface AlertPolicy : IAlertPolicy
    {

    }

    [ComImport, Guid("98735b32-51c4-8be0-ea57-ee67dfd2d5e5"), CoClass(typeof(CommandFileClass))]
    public interface CommandFile : ICommandFile2
    {
        string Filename { get; set; }
        string Name { get; set; }
        int Timeout { get; set; }
    }

    [ComImport, Guid("1c2cdf2d-7268-e139-2168-1ce4af1a3f4e"), CoClass(typeof(CopyJobClass))]
    public interface CopyJob
    {
        bool CheckDestinationFileSystem { get; set; }
        bool CheckSourceFileSystem { get; set; }
        bool CopyMasterBootRecord { get; set; }
        string DestinationMountPoint { get; set; }
        object[] Destinations { get; set; }
        bool DismountDestination { get; set; }
        bool FillDestination { get; set; }
        bool MakeDestinationLogical { get; set; }
        bool SetDestinationActive { get; set; }
        bool SkipBadSectors { get; set; }
        bool SmartSector { get; set; }
        string SourceVolumeID { get; set; }
    }

    [ComImport, Guid("6aabeafc-31f6-6ab7-a2ed-0e3d50214e45"), CoClass(typeof(DestinationClass))]
    public interface Destination : IDestination2
    {
        bool Allocated { get; set; }
        bool CanCreateLogical { get; set; }
        bool CanCreatePrimary { get; set; }
        uint Disk { get; set; }
        uint DiskSignature { get; set; }
        string DiskString { get; set; }
        string DisplayName { get; set; }
        bool Dynamic { get; set; }
        string ID { get; set; }
        bool Logical { get; set; }
        string MountPoint { get; set; }
        ulong Size { get; set; }
        int SizeMB { get; set; }
    }

    [ComImport, Guid("8d904206-9d90-1ac4-6b2e-9d919ef8f63e"), CoClass(typeof(ESXAccessClass))]
    public interface ESXAccess
    {
        string EncryptedKey { get; set; }
        string EncryptedPassword { get; set; }
        string KeyFingerprint { get; set; }
        string KeyType { get; set; }
        string Password { get; set; }
        string Server { get; set; }
        void SftpChangeDir(object a0);
        void SftpConnect();
        void SftpDisconnect();
        string SftpGetCurrentDirectory();
        object[] SftpGetDirectories();
        string Username { get; set; }
    }

    [ComImport, Guid("a9cc2461-6a6f-5589-f2b4-5293a8497070"), CoClass(typeof(ESXLocationClass))]
    public interface ESXLocation : IESXLocation
    {
        string EncryptedKey { get; set; }
        string EncryptedPassword { get; set; }
        string Password { get; set; }
        string Username { get; set; }
    }

    [ComImport, Guid("26fba2e8-91c0-853d-7537-114228b79f9b"), CoClass(typeof(EventLogRecordClass))]
    public interface EventLogRecord : IEventLogRecord
    {

    }

    [ComImport, Guid("9519fd70-3148-4b9e-01f5-8e99ba8abe3b"), CoClass(typeof(ExternalLocationClass))]
    public interface ExternalLocation : IExternalLocation2
    {
        string OriginalMountPoint { get; set; }
    }

    [ComImport, Guid("f5494ace-6b7d-b989-3534-896429865da1"), CoClass(typeof(ExternalVolumeClass))]
    public interface ExternalVolume : IExternalVolume
    {

    }

    [ComImport, Guid("e09a4b5c-e652-2072-4ee4-9426d06f43b2"), CoClass(typeof(FileFolderHistoryClass))]
    public interface FileFolderHistory : IFileFolderHistory
    {
        string Source { get; set; }
        eIMAGE_TYPE Type { get; set; }
    }

    [ComImport, Guid("7f0b1219-8e04-5144-4dbe-f9489482b61b"), CoClass(typeof(FolderLocationClass))]
    public interface FolderLocation : IFolderLocation4
    {
        string DisplayName { get; set; }
        string Name { get; set; }
    }

    [ComImport, Guid("9a382d1f-f949-ce21-8ed0-aa3e60bcafb5"), CoClass(typeof(FtpLocationClass))]
    public interface FtpLocation : IFtpLocation
    {

    }

    [ComImport, Guid("c5f44def-7c36-91d6-e1a5-ac5090dd613f"), CoClass(typeof(ImageClass))]
    public interface Image : IImage7
    {
        string Filename { get; set; }
        string Password { get; set; }
    }

    [ComImport, Guid("e3a2ada0-e1b1-f802-f815-42edbb032c89"), CoClass(typeof(ImageFileClass))]
    public interface ImageFile
    {

    }

    [ComImport, Guid("36e22fbe-89b7-ba64-a957-6c8361c9eee5"), CoClass(typeof(ImageJobClass))]
    public interface ImageJob : IImageJob5
    {
        ImageJob Copy();
        string EncryptedPassword { get; set; }
        bool ForceNextBase { get; set; }
        bool PasswordProtected { get; set; }
        bool SkipBadSectors { get; set; }
        bool SmartSector { get; set; }
        bool VerifyImage { get; set; }
        CommandFile get_CommandFile(object a0);
        string get_DisplayFilename(object a0);
        string get_Filename(object a0);
        void set_CommandFile(object a0, object a1);
    }

    [ComImport, Guid("587ebc55-6806-42d2-7957-6cfe5df5d034"), CoClass(typeof(LocationConstraintsClass))]
    public interface LocationConstraints
    {
        eLOCATION_CONTEXT Context { get; set; }
        string Filename { get; set; }
        string ID { get; set; }
        int RequiredSizeMB { get; set; }
    }

    [ComImport, Guid("8fc53bf8-f5f8-c22a-2387-c4d5c2cd5cad"), CoClass(typeof(NetworkLocationClass))]
    public interface NetworkLocation : INetworkLocation3
    {

    }

    [ComImport, Guid("7f12cdb1-084f-33ef-bdcf-c0a1ddde031a"), CoClass(typeof(OpticalLocationClass))]
    public interface OpticalLocation : IOpticalLocation
    {
        object[] Drives { get; set; }
    }

    [ComImport, Guid("15dad2ee-1615-f721-05dd-d3eb4d2f68f1"), CoClass(typeof(OstLocationClass))]
    public interface OstLocation : IOstLocation
    {

    }

    [ComImport, Guid("dca46ff1-07a7-06ce-a4bf-9a033986c85f"), CoClass(typeof(P2vDiskInfoClass))]
    public interface P2vDiskInfo : IP2vDiskInfo
    {

    }

    [ComImport, Guid("04c4e543-5c55-d6fa-7a01-cccc0a5d7152"), CoClass(typeof(P2vSystemInfoClass))]
    public interface P2vSystemInfo : IP2vSystemInfo2
    {

    }

    [ComImport, Guid("3a020f4d-9f18-bc2d-8a52-e3a97981ddb6"), CoClass(typeof(P2vVolumeInfoClass))]
    public interface P2vVolumeInfo : IP2vVolumeInfo4
    {
        string Description { get; set; }
        eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }
        IImageLocation DestinationLocation { get; set; }
        object DestinationOptions { get; set; }
        uint FreeSpaceMB { get; set; }
        bool IsSystemVolume { get; set; }
        string RunJobDisplayText { get; set; }
    }

    [ComImport, Guid("8bc4e0a5-d609-2e5c-8443-177c410ae4d7"), CoClass(typeof(PolicyListClass))]
    public interface PolicyList : IPolicyList
    {

    }

    [ComImport, Guid("c615e4ec-3e13-44bf-fda6-0ff6fafa5b59"), CoClass(typeof(RestoreJobClass))]
    public interface RestoreJob : IRestoreJob5
    {
        bool CheckForSystemErrors { get; set; }
        bool DismountDestination { get; set; }
        string EncryptedPassword { get; set; }
        string Filename { get; set; }
        bool FillDestination { get; set; }
        bool MakeLogical { get; set; }
        string NewMountPoint { get; set; }
        string Password { get; set; }
        bool PreVerifyImage { get; set; }
        bool SetActive { get; set; }
        IImageLocation Source { get; set; }
    }

    [ComImport, Guid("4bb12acb-a665-c276-7215-57f244d28f62"), CoClass(typeof(SegmentClass))]
    public interface Segment : ISegment
    {
        object ID { get; set; }
    }

    [ComImport, Guid("0e584f42-3a8d-aea5-bf71-288cb3efe3c0"), CoClass(typeof(V2iDiskOptionsClass))]
    public interface V2iDiskOptions : IP2vDiskOptions
    {
        eIMAGE_COMPRESSION Compression { get; set; }
        string Description { get; set; }
        string EncryptedPassword { get; set; }
        eIMAGE_ENCRYPTION Encryption { get; set; }
        string ID { get; set; }
        object SkipBadSectors { get; set; }
        object SmartSector { get; set; }
        int SpanSizeMB { get; set; }
        object VerifyImage { get; set; }
    }

    [ComImport, Guid("562b0e9f-6626-bf62-1af2-e9b8ef88b950"), CoClass(typeof(VmdkDiskOptionsClass))]
    public interface VmdkDiskOptions : IVmdkDiskOptions
    {

    }

    [ComImport, Guid("e1f0ba0f-ad1a-d3bf-531b-6c20d4fafb10"), CoClass(typeof(VolumeClass))]
    public interface Volume : IVolume6
    {
        bool Active { get; set; }
        int FileSystemId { get; set; }
        ulong FreeSpace { get; set; }
        int FreeSpaceMB { get; set; }
        int ImageCount { get; set; }
        Image LastImage { get; set; }
        ulong Size { get; set; }
        int SizeMB { get; set; }
        object[] get_ImageSet(object a0);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AgentAbilitiesClass : AgentAbilities
    {
        public bool VolumeCopy { get; set; }
        public string LightsOutRestorePath { get; set; }
        public bool OffsiteCopyToCloud { get; set; }
        public bool ImagePhaseCommandFiles { get; set; }
        public bool IncrementalImages { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AgentInfoClass : AgentInfo
    {
        public string ProductVersion { get; set; }
        public string CompanyName { get; set; }
        public string Copyright { get; set; }
        public string ProductName { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AgentLicenseClass : AgentLicense
    {
        public bool LicenseInstalled { get; set; }
        public string LicenseType { get; set; }
        public int TrialDays { get; set; }
        public string InstalledLicenseType { get; set; }
        public DateTime ExpirationDate { get; set; }
        public int ExpirationDays { get; set; }
        public bool Expired { get; set; }
        public bool GracePeriod { get; set; }
        public string SerialNumber { get; set; }
        public bool TrialVersion { get; set; }
        public bool WarningPeriod { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AgentStatusClass : AgentStatus
    {
        public string Description { get; set; }
        public int Progress { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class AlertPolicyClass : AlertPolicy
    {
        public eALERTPOLICY_LEVEL Level { get; set; }
        public eALERTPOLICY_TYPE Type { get; set; }
        public bool Violated { get; set; }
        public eALERTPOLICY_REMEDY Remedy { get; set; }
        public object Parameters { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class CommandFileClass : CommandFile
    {
        public string Folder { get; set; }
        public string EncryptedPassword { get; set; }
        public string NetworkPassword { get; set; }
        public string NetworkUser { get; set; }
        public string Filename { get; set; }
        public string Name { get; set; }
        public int Timeout { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class CopyJobClass : CopyJob
    {
        public bool CheckDestinationFileSystem { get; set; }
        public bool CheckSourceFileSystem { get; set; }
        public bool CopyMasterBootRecord { get; set; }
        public string DestinationMountPoint { get; set; }
        public object[] Destinations { get; set; }
        public bool DismountDestination { get; set; }
        public bool FillDestination { get; set; }
        public bool MakeDestinationLogical { get; set; }
        public bool SetDestinationActive { get; set; }
        public bool SkipBadSectors { get; set; }
        public bool SmartSector { get; set; }
        public string SourceVolumeID { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class DestinationClass : Destination
    {
        public uint LogicalSectorSize { get; set; }
        public bool Allocated { get; set; }
        public bool CanCreateLogical { get; set; }
        public bool CanCreatePrimary { get; set; }
        public uint Disk { get; set; }
        public uint DiskSignature { get; set; }
        public string DiskString { get; set; }
        public string DisplayName { get; set; }
        public bool Dynamic { get; set; }
        public string ID { get; set; }
        public bool Logical { get; set; }
        public string MountPoint { get; set; }
        public ulong Size { get; set; }
        public int SizeMB { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ESXAccessClass : ESXAccess
    {
        public string EncryptedKey { get; set; }
        public string EncryptedPassword { get; set; }
        public string KeyFingerprint { get; set; }
        public string KeyType { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public void SftpChangeDir(object a0) { }
        public void SftpConnect() { }
        public void SftpDisconnect() { }
        public string SftpGetCurrentDirectory() { return default; }
        public object[] SftpGetDirectories() { return default; }
        public string Username { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ESXLocationClass : ESXLocation
    {
        public IImageLocation Copy() { return default; }
        public string DisplayFilename { get; set; }
        public string NextFilename { get; set; }
        public void Parse(object a0) { }
        public bool SupportsCountQuota { get; set; }
        public bool SupportsSizeQuota { get; set; }
        public string Path { get; set; }
        public string Server { get; set; }
        public string EncryptedKey { get; set; }
        public string EncryptedPassword { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class EventLogRecordClass : EventLogRecord
    {
        public int RecordNumber { get; set; }
        public DateTime TimeGenerated { get; set; }
        public eEVENTLOG_TYPE EventType { get; set; }
        public string Message { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ExternalLocationClass : FolderLocationClass, ExternalLocation
    {
        public string OriginalMountPoint { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ExternalVolumeClass : ExternalVolume
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FileFolderHistoryClass : FileFolderHistory
    {
        public string DisplayName { get; set; }
        public string ImageJobID { get; set; }
        public eIMAGE_REASON ImageReason { get; set; }
        public DateTime ModDate { get; set; }
        public eIMAGE_STATE State { get; set; }
        public string Destination { get; set; }
        public string HistoryFile { get; set; }
        public string Source { get; set; }
        public eIMAGE_TYPE Type { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FolderLocationClass : FolderLocation
    {
        public bool SupportsCountQuota { get; set; }
        public bool SupportsSizeQuota { get; set; }
        public string Path { get; set; }
        public string Extension { get; set; }
        public string FileSpec { get; set; }
        public bool SupportsRemote { get; set; }
        public string DisplayPath { get; set; }
        public string GUIDValue { get; set; }
        public bool USBMediaRotationEnabled { get; set; }
        public string DisplayName { get; set; }
        public string Name { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class FtpLocationClass : FolderLocationClass, FtpLocation
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ImageClass : Image
    {
        public uint DiskSignature { get; set; }
        public string ID { get; set; }
        public IImageLocation Location { get; set; }
        public DateTime Timestamp { get; set; }
        public eIMAGE_COMPRESSION Compression { get; set; }
        public string Description { get; set; }
        public string DisplayJobName { get; set; }
        public string DisplayName { get; set; }
        public eIMAGE_ENCRYPTION Encryption { get; set; }
        public string JobID { get; set; }
        public string OriginalDriveLetter { get; set; }
        public eIMAGE_REASON Reason { get; set; }
        public ulong Size { get; set; }
        public int SpanSizeMB { get; set; }
        public eIMAGE_STATE State { get; set; }
        public eIMAGE_TYPE Type { get; set; }
        public ulong VolumeSize { get; set; }
        public string DisplayFilename { get; set; }
        public ulong ImageFileSize() { return default; }
        public bool Obsolete { get; set; }
        public object[] OffsiteCopies { get; set; }
        public eIMAGE_QUIESCED_STATE QuiescedState { get; set; }
        public string EncryptedPassword { get; set; }
        public bool IsDeduped { get; set; }
        public string JobInstanceId { get; set; }
        public ulong MinVolumeSize { get; set; }
        public string SourceFSName { get; set; }
        public string UsageType { get; set; }
        public uint LogicalSectorSize { get; set; }
        public string Filename { get; set; }
        public string Password { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ImageFileClass : ImageFile
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ImageJobClass : ImageJob
    {
        public eCONSOLIDATE_FREQUENCY ConsolidateFrequency { get; set; }
        public string DisplayName { get; set; }
        public object[] EventMonitors { get; set; }
        public string ID { get; set; }
        public VProScheduler.Task IncrementalTask { get; set; }
        public int Quota { get; set; }
        public bool RunOnce { get; set; }
        public VProScheduler.Task Task { get; set; }
        public eIMAGE_TYPE Type { get; set; }
        public object[] Volumes { get; set; }
        public uint BaseInterval { get; set; }
        public eIMAGE_COMPRESSION Compression { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public eIMAGE_ENCRYPTION Encryption { get; set; }
        public bool IncrementalSupport { get; set; }
        public int IncrementalIndex { get; set; }
        public DateTime LastBackup { get; set; }
        public bool NotifyOverSizeQuota { get; set; }
        public bool OverSizeQuotaAutoCleanup { get; set; }
        public eIMAGE_REASON Reason { get; set; }
        public ulong SizeQuotaMB { get; set; }
        public int SpanSizeMB { get; set; }
        public IFileBackup FileBackup { get; set; }
        public bool CreateDirectory { get; set; }
        public bool GenerateTOC { get; set; }
        public DateTime NextExpectedBackup { get; set; }
        public bool CreateMachineSpecificFolder { get; set; }
        public bool Managed { get; set; }
        public object[] OffsiteCopyLocations { get; set; }
        public bool PrependMachineName { get; set; }
        public bool Valid { get; set; }
        public eVSSBACKUP_TYPE VssBackupType { get; set; }
        public string EncryptedPassword { get; set; }
        public bool ForceNextBase { get; set; }
        public bool PasswordProtected { get; set; }
        public bool SkipBadSectors { get; set; }
        public bool SmartSector { get; set; }
        public bool VerifyImage { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class LocationConstraintsClass : LocationConstraints
    {
        public eLOCATION_CONTEXT Context { get; set; }
        public string Filename { get; set; }
        public string ID { get; set; }
        public int RequiredSizeMB { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class NetworkLocationClass : FolderLocationClass, NetworkLocation
    {
        public string EncryptedPassword { get; set; }
        public string NetworkPassword { get; set; }
        public string NetworkUser { get; set; }
        public bool IsDedupeLocation { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class OpticalLocationClass : FolderLocationClass, OpticalLocation
    {
        public object[] Drives { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class OstLocationClass : NetworkLocationClass, OstLocation
    {
        public string LSU { get; set; }
        public string OstPluginName { get; set; }
        public string ServerName { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class P2vDiskInfoClass : P2vDiskInfo
    {
        public bool CreateVirtualDisk { get; set; }
        public int DeviceNumber { get; set; }
        public IImageLocation Location { get; set; }
        public object Options { get; set; }
        public uint SizeMB { get; set; }
        public object[] Volumes { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class P2vSystemInfoClass : P2vSystemInfo
    {
        public string ComputerName { get; set; }
        public eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }
        public IImageLocation DestinationLocation { get; set; }
        public object[] Disks { get; set; }
        public ESXLocation ESXImportLocation { get; set; }
        public ESXLocation ESXUploadLocation { get; set; }
        public string ID { get; set; }
        public string RunJobDisplayText { get; set; }
        public bool Enabled { get; set; }
        public DateTime LastConversion { get; set; }
        public bool OneDiskPerVolume { get; set; }
        public object Options { get; set; }
        public IImageLocation Sv2iFileLocation { get; set; }
        public bool SysPrep { get; set; }
        public VProScheduler.Task Task { get; set; }
        public object[] VolumesToConvert { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class P2vVolumeInfoClass : P2vVolumeInfo
    {
        public DateTime CreationDate { get; set; }
        public string DriveLetter { get; set; }
        public bool IncludeInVirtualDisk { get; set; }
        public bool IsActive { get; set; }
        public string Label { get; set; }
        public uint SizeMB { get; set; }
        public string SourceEncryptedPassword { get; set; }
        public IImageLocation SourceLocation { get; set; }
        public string VolumeID { get; set; }
        public object GenericID { get; set; }
        public string UsageType { get; set; }
        public uint LogicalSectorSize { get; set; }
        public string Description { get; set; }
        public eP2V_CONVERSION_TYPES DestinationConversionType { get; set; }
        public IImageLocation DestinationLocation { get; set; }
        public object DestinationOptions { get; set; }
        public uint FreeSpaceMB { get; set; }
        public bool IsSystemVolume { get; set; }
        public string RunJobDisplayText { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class PolicyListClass : PolicyList
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class RestoreJobClass : RestoreJob
    {
        public bool RestoreOriginalSig { get; set; }
        public object[] Destinations { get; set; }
        public string DisplayFilename { get; set; }
        public ulong FillVolumeSize { get; set; }
        public string ID { get; set; }
        public ulong MinVolumeSize { get; set; }
        public bool SourceValidated { get; set; }
        public string SourceFSName { get; set; }
        public bool IgnoreCorruption { get; set; }
        public bool CheckForSystemErrors { get; set; }
        public bool DismountDestination { get; set; }
        public string EncryptedPassword { get; set; }
        public string Filename { get; set; }
        public bool FillDestination { get; set; }
        public bool MakeLogical { get; set; }
        public string NewMountPoint { get; set; }
        public string Password { get; set; }
        public bool PreVerifyImage { get; set; }
        public bool SetActive { get; set; }
        public IImageLocation Source { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class SegmentClass : Segment
    {
        public string DeviceId { get; set; }
        public uint DiskNumber { get; set; }
        public uint PartitionType { get; set; }
        public uint SectorSize { get; set; }
        public object ID { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class V2iDiskOptionsClass : V2iDiskOptions
    {
        public eIMAGE_COMPRESSION Compression { get; set; }
        public string Description { get; set; }
        public string EncryptedPassword { get; set; }
        public eIMAGE_ENCRYPTION Encryption { get; set; }
        public string ID { get; set; }
        public object SkipBadSectors { get; set; }
        public object SmartSector { get; set; }
        public int SpanSizeMB { get; set; }
        public object VerifyImage { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class VmdkDiskOptionsClass : VmdkDiskOptions
    {
        public bool RemoveIntermediateFiles { get; set; }
        public int SpanSize { get; set; }
        public eVMDK_TARGET_OPTIONS TargetProduct { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class VolumeClass : Volume
    {
        public string DisplayName { get; set; }
        public string FileSystem { get; set; }
        public string GeneratedFilename { get; set; }
        public string ID { get; set; }
        public object[] Images { get; set; }
        public string MountPoint { get; set; }
        public bool Mounted { get; set; }
        public object[] Segments { get; set; }
        public uint State { get; set; }
        public bool System { get; set; }
        public bool Valid { get; set; }
        public string ActiveDirectoryVolumeId { get; set; }
        public bool IsDomainController { get; set; }
        public bool IsExchangeServer { get; set; }
        public void NextActiveDirectoryVolumeId() { }
        public string OSVersion { get; set; }
        public void ResetIterationForActiveDirectoryVolumeIds() { }
        public int EstMaxIncCount { get; set; }
        public bool FileSystemEncrypted { get; set; }
        public object[] get_ImagesEx(object a0) { return default; }
        public string TrackingJob { get; set; }
        public string GenericID { get; set; }
        public bool IsCSVType { get; set; }
        public string PlatformVolumeName { get; set; }
        public string VolumeTagExclusive { get; set; }
        public string VolumeTagInclusive { get; set; }
        public string Label { get; set; }
        public bool Snapable { get; set; }
        public string UsageType { get; set; }
        public int VolumeFirmwareType { get; set; }
        public bool Active { get; set; }
        public int FileSystemId { get; set; }
        public ulong FreeSpace { get; set; }
        public int FreeSpaceMB { get; set; }
        public ulong Size { get; set; }
        public int SizeMB { get; set; }
        public object[] get_ImageSet(object a0) { return default; }
    }

}
