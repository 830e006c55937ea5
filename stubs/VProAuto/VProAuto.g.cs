// Stand-in for the backup engine's COM automation library "VProAuto" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using VProObj;

namespace VProAuto
{
    public enum ePPI_OSTYPE
    {
        ePPI_OSTYPE_WORKSTATION = 0,
        ePPI_OSTYPE_SMALLBIZ = 1,
        ePPI_OSTYPE_SERVER = 2,
        BS_OSTYPE_WINDOWS = ePPI_OSTYPE_WORKSTATION,
        PPI_OSTYPE_WINDOWS = ePPI_OSTYPE_WORKSTATION,
        eppiosWINDOWS = ePPI_OSTYPE_WORKSTATION
    }

    public enum ePQ_NOTIFY_PRIORITY
    {
        NOTIFY_PRIORITYTEST = 8,
        VPRONOTIFYPRI_LO = 4,
        ePNP_HIGH = 1
    }

    public enum ePQ_NOTIFY_TYPE
    {
        NOTIFY_TYPETEST = 8,
        VPRONOTIFYTYPE_USER8 = 8,
        ePNT_ERROR = 1
    }

    public enum eTRAY_OPTIONS
    {
        TRAY_OPTION_SHOW_QUESTIONS = 0
    }

    public interface IProtectorAuto11 : IProtectorAuto10
    {
        void RemoveImageEx(object a0, object a1, object a2);
        void RemoveImageSetEx(object a0, object a1, object a2);
    }

    public interface IProtectorAuto16 : IProtectorAuto15
    {
        void CustomizedBrowser(out string path);
        void GetGuidValue(string path, out string guidPath);
    }

    public interface IProtectorAuto15 : IProtectorAuto11
    {
        bool IsOneDriveDestination(object a0);
    }

    public interface IProtectorAuto17 : IProtectorAuto16
    {
        void InstallSLICLicenseEx(object a0, object a1, object a2);
    }

    public interface IProtectorAuto
    {
        object Abilities { get; set; }
        void AddImageJob(object a0);
        object[] AvailableDriveLetters { get; set; }
        object[] CommandFiles { get; set; }
        string CommandFilesFolder { get; set; }
        void Connect(object a0);
        string ConnectedComputer { get; set; }
        object DefaultImageLocation { get; set; }
        uint DefaultThrottle { get; set; }
        void DisableImageJob(object a0);
        object[] Disks { get; set; }
        void EnableImageJob(object a0);
        void ForgetVolume(object a0);
        object[] ImageLocations { get; set; }
        object License { get; set; }
        void Notify(object a0, object a1, object a2, object a3, object a4);
        void RemoveImageJob(object a0);
        void ValidateLocation(object a0, object a1);
        object get_Destination(object a0);
        object get_ImageJob(object a0);
        object get_NotificationHandler(object a0);
        void set_NotificationHandler(object a0, object a1);
        object About { get; set; }
        object Status { get; set; }
        void ValidateRestoreDestination(object a0, object a1);
        object[] Destinations { get; set; }
        object[] SupportedEventMonitors { get; set; }
        NotificationHandlerMap NotificationHandler { get; }
        FileFolderHistoryMap ffbHistory { get; }
        object[] Volumes { get; set; }
        void ValidateCopyDestination(object a0, object a1);
    }

    public interface IProtectorAuto2 : IProtectorAuto
    {
        bool AssociateMaxtorOneTouch();
        void CheckAccessLevel(object a0);
        uint FilterMessages { get; set; }
        object[] GetJobsNotInBestBackup();
        ulong ImageFileSize(object a0, object a1);
        object[] ImageJobs { get; set; }
        void InstallLicenseEx(object a0, object a1, object a2);
        bool IsMaxtorDrive(object a0);
        eMAXTOR_INSTALL_STATE IsMaxtorOneTouchInstalled();
        bool IsSNMPTrapEnabled();
        bool IsSolvarelDrive(object a0);
        uint NetworkThrottle { get; set; }
        bool PrependUniqueFileName { get; set; }
        bool TrayVisibility { get; set; }
        object[] get_CommandFilesEx(object a0, object a1, object a2, object a3);
        object get_LicenseEx(object a0, object a1);
        void ConnectEx(object a0, object a1, object a2, object a3);
    }

    public interface IProtectorAuto18 : IProtectorAuto17
    {
        bool CloudBasedThrottle { get; set; }
        bool NetworkBasedThrottle { get; set; }
    }

    public interface IProtectorAuto3 : IProtectorAuto2
    {
        void AddExtensionGroup(object a0);
        object[] ExtensionGroups { get; set; }
        void RemoveExtensionGroup(object a0);
    }

    public interface IProtectorAuto6 : IProtectorAuto5
    {
        void AddConversionJob(object a0);
        void DisableConversionJob(object a0);
        void EnableConversionJob(object a0);
        object GetConversionJob(object a0);
    }

    public interface ILicensing
    {
        bool IsFileAndFolderBackupEnabled { get; set; }
    }

    public interface IProtectorAuto4 : IProtectorAuto3
    {
        bool EnableGoogleDesktop { get; set; }
        string GetEncryptedESXServerKey(object a0);
        string GetSV2iFilePath();
        bool GetTrayOptions(object a0);
        uint GetVolumeSizeMBFromV2i(object a0);
        bool IsBackupLocation(object a0);
        object LoadSV2i(object a0);
        object LoadV2i(object a0, object a1, object a2);
        object[] MissedBackupImageJobs { get; set; }
        bool MissedBackupVisibility { get; set; }
        ePPI_OSTYPE OSType { get; set; }
        string OptionLicensingModel { get; set; }
        void RemoveExtraVersions(object a0, object a1);
        bool ServiceAutoStart { get; set; }
        void SetTrayOptions(object a0, object a1);
        object[] get_EventLogRecords(object a0);
        eALERTPOLICY_LEVEL get_FileFolderPolicyLevel(out object policies);
        object get_Volume(object a0);
        eALERTPOLICY_LEVEL get_VolumePolicyLevel(string volumeId, out object policies);
        object[] get_ffbHistoryEx(object a0, object a1);
        bool IsAgentSupported();
        eALERTPOLICY_LEVEL get_ComputerPolicyLevel(bool bRefresh, out object volumes, out object policies);
    }

    public interface IProtectorAuto10 : IProtectorAuto7
    {
        bool DedupeVolumeRestoreAllowed { get; set; }
        string GetSystemFirmwareType();
    }

    public interface IProtectorAuto5 : IProtectorAuto4
    {
        bool CreateMachineSpecificFolder { get; set; }
        object GetDestinationVolume(object a0);
        string MasterID { get; set; }
        void NameVolume(object a0, object a1);
    }

    public interface IProtectorAuto7 : IProtectorAuto6
    {
        object GetDriveTypeFromPath(object a0);
        object GetSystemInformation();
    }

    [ComImport, Guid("a10a6650-9be8-16fd-3994-17ab0d13aabd"), CoClass(typeof(ProtectorAutoClass))]
    public interface ProtectorAuto : IProtectorAuto18
    {

    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class ProtectorAutoClass : ProtectorAuto
    {
        public object Abilities { get; set; } = new AgentAbilitiesClass { VolumeCopy = true };
        public object[] CommandFiles { get; set; }
        public string CommandFilesFolder { get; set; }
        public object DefaultImageLocation { get; set; }
        public uint DefaultThrottle { get; set; }
        public object[] Disks { get; set; }
        public void ForgetVolume(object a0) { }
        public object[] ImageLocations { get; set; } = { new FolderLocationClass(), new NetworkLocationClass() };
        public object Status { get; set; }
        public object[] SupportedEventMonitors { get; set; }
        public bool AssociateMaxtorOneTouch() { return default; }
        public void CheckAccessLevel(object a0) { }
        public uint FilterMessages { get; set; }
        public object[] GetJobsNotInBestBackup() { return default; }
        public bool IsMaxtorDrive(object a0) { return default; }
        public eMAXTOR_INSTALL_STATE IsMaxtorOneTouchInstalled() { return default; }
        public bool IsSolvarelDrive(object a0) { return default; }
        public uint NetworkThrottle { get; set; }
        public bool PrependUniqueFileName { get; set; }
        public bool TrayVisibility { get; set; }
        public object[] get_CommandFilesEx(object a0, object a1, object a2, object a3) { return default; }
        public bool EnableGoogleDesktop { get; set; }
        public string GetEncryptedESXServerKey(object a0) { return default; }
        public bool GetTrayOptions(object a0) { return default; }
        public object[] MissedBackupImageJobs { get; set; }
        public bool MissedBackupVisibility { get; set; }
        public string OptionLicensingModel { get; set; }
        public void RemoveExtraVersions(object a0, object a1) { }
        public bool ServiceAutoStart { get; set; }
        public void SetTrayOptions(object a0, object a1) { }
        public eALERTPOLICY_LEVEL get_FileFolderPolicyLevel(out object policies) { policies = default; return default; }
        public object[] get_ffbHistoryEx(object a0, object a1) { return default; }
        public bool CreateMachineSpecificFolder { get; set; }
        public string MasterID { get; set; }
        public void NameVolume(object a0, object a1) { }
        public object GetSystemInformation() { return default; }
        public bool DedupeVolumeRestoreAllowed { get; set; }
        public string GetSystemFirmwareType() { return default; }
        public void RemoveImageEx(object a0, object a1, object a2) { }
        public void RemoveImageSetEx(object a0, object a1, object a2) { }
        public bool IsOneDriveDestination(object a0) { return default; }
        public void CustomizedBrowser(out string path) { path = default; }
        public void GetGuidValue(string path, out string guidPath) { guidPath = default; }
        public bool CloudBasedThrottle { get; set; }
        public bool NetworkBasedThrottle { get; set; }
    }

    /// <summary>The engine's file and folder backup history, read as COM's indexed property ffbHistory[arg].</summary>
    public class FileFolderHistoryMap
    {
        readonly Func<object, object[]> read;
        public FileFolderHistoryMap(Func<object, object[]> read) { this.read = read; }
        public object[] this[object arg] { get { return read(arg); } }
    }

    /// <summary>The engine's notification handlers by class id, as COM's indexed property NotificationHandler[clsid] reads them.</summary>
    public class NotificationHandlerMap
    {
        readonly System.Collections.Generic.Dictionary<string, object> handlers = new System.Collections.Generic.Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public object this[object clsid]
        {
            get
            {
                // The handler set for that class; until one is set, a new one with its defaults from the class with that CLSID.
                string key = Convert.ToString(clsid);
                object h;
                return handlers.TryGetValue(key, out h) ? h : CreateHandler(key);
            }
            set { handlers[Convert.ToString(clsid)] = value; }
        }

        /// <summary>The handlers set on the engine: those that receive its notices.</summary>
        public System.Collections.Generic.IEnumerable<object> Registered { get { return handlers.Values; } }

        static object CreateHandler(string clsid)
        {
            Guid id;
            if (!Guid.TryParse(clsid, out id)) return null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                    if (t != null && t.IsClass && !t.IsAbstract && t.IsDefined(typeof(System.Runtime.InteropServices.GuidAttribute), false) && t.GUID == id && t.GetConstructor(Type.EmptyTypes) != null)
                        return Activator.CreateInstance(t);
            }
            return null;
        }
    }

}
