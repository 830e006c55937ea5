// Stand-in for the SRE engine's COM type library (SreAPIComEx.dll), which cannot be had here.
// Plain managed classes under the interop names that 041_SreAPIHelper calls; no COM server.
using System;
using System.Collections;
using System.Collections.Generic;

namespace SreAPIComEx
{
    public enum eSRD_ARCHITECTURE
    {
        SRD_ARCHITECTURE_NONE = 0, eSRD_ARCHITECTURE_UNKNOWN = 0,
        SRD_ARCHITECTURE_WIN32 = 1, eSRD_ARCHITECTURE_32 = 1, eSRD_ARCHITECTURE_X86 = 1,
        SRD_ARCHITECTURE_WIN64 = 2, eSRD_ARCHITECTURE_64 = 2, eSRD_ARCHITECTURE_X64 = 2,
        SRD_ARCHITECTURE_BOTH = 3,
    }

    public enum eSRD_FIRMWARE
    {
        SRD_FIRMWARE_NONE = 0,
        SRD_FIRMWARE_BIOS = 1, eSRD_FIRMWARE_BIOS = 1,
        SRD_FIRMWARE_UEFI = 2, eSRD_FIRMWARE_UEFI = 2,
        SRD_FIRMWARE_BOTH = 3,
    }

    public enum eADK_INSTALL_EVENTS { ADK_INSTALLATION_STARTED = 1, ADK_INSTALLATION_SUCCESSFUL = 2, ADK_INSTALLATION_FAILED = 3 }

    public enum eEXTERNALDEVICE_TYPE { EXTERNALDEVICE_NONE = 0, EXTERNALDEVICE_CDVD = 1, CDDVD = 1, EXTERNALDEVICE_USB = 2, USB = 2 }

    public enum eIP_VERSION { IPV4 = 0, eIP_VERSION_IPV4 = 0, IPV6 = 1, eIP_VERSION_IPV6 = 1 }

    public enum eSRD_MEDIA_TYPE
    {
        SRD_NONE = 0,
        SRD_ISO = 1, eSRD_MEDIA_TYPE_ISO = 1,
        SRD_CDVD = 2, eSRD_MEDIA_TYPE_CD_DVD = 2,
        SRD_USB = 3, eSRD_MEDIA_TYPE_USB = 3,
        SRD_LOR = 4, eSRD_MEDIA_TYPE_LOR = 4,
    }

    public enum eSRD_STATE { NOT_STARTED = 0, STARTED = 1, INPROGRESS = 2, PAUSED = 3, CANCELLED = 4, SUCCESSFUL = 5, FAILED = 6 }

    public enum eWIM_SOURCE_TYPE { WIM_SOURCETYPE_ADK = 1, WIM_IS_OSCHOICE = 1, WIM_SOURCETYPE_WINRE = 2, WIM_IS_WINRE = 2 }

    public delegate void _ISreAPIOperationsEvents_AdkInstallStatusEventHandler(eADK_INSTALL_EVENTS val);
    public delegate void _ISreAPIOperationsEvents_SrdCreationStatusEventHandler(uint srdCreationEvent, uint errorCode, string errorDesc);
    public delegate void _ISreAPIOperationsEvents_SrdProgressStatusEventHandler(uint estimatedTime, uint actualTime, object taskList);
    public delegate void _ISreAPIOperationsEvents_RemoveLorStatusEventHandler(eSRD_STATE progressState, uint errorCode, string errorDesc);

    public interface ISreContainer : IEnumerable
    {
        uint Count { get; }
        void RemoveALL();
        void AddElement(object pElement);
    }

    /// <summary>Element list behind every container kind.</summary>
    public class SreContainer : ISreContainer
    {
        private readonly List<object> elements = new List<object>();
        public uint Count { get { return (uint)elements.Count; } }
        public IEnumerator GetEnumerator() { return elements.ToArray().GetEnumerator(); }
        public void RemoveALL() { elements.Clear(); }
        public void AddElement(object pElement) { elements.Add(pElement); }
    }

    public interface ITimeZoneContainer : ISreContainer { }
    public interface TimeZoneContainer : ITimeZoneContainer { }
    public class TimeZoneContainerClass : SreContainer, TimeZoneContainer { }
    public interface IExtWritableDeviceInfoContainer : ISreContainer { }
    public interface ExtWritableDeviceInfoContainer : IExtWritableDeviceInfoContainer { }
    public class ExtWritableDeviceInfoContainerClass : SreContainer, ExtWritableDeviceInfoContainer { }
    public interface ILanguageInfoContainer : ISreContainer { }
    public interface LanguageInfoContainer : ILanguageInfoContainer { }
    public class LanguageInfoContainerClass : SreContainer, LanguageInfoContainer { }
    public interface INicInfoContainer : ISreContainer { }
    public interface NicInfoContainer : INicInfoContainer { }
    public class NicInfoContainerClass : SreContainer, NicInfoContainer { }
    public interface IDriverInfoContainer : ISreContainer { }
    public interface DriverInfoContainer : IDriverInfoContainer { }
    public class DriverInfoContainerClass : SreContainer, DriverInfoContainer { }
    public interface ISrdDestinationInfoContainer : ISreContainer { }
    public interface SrdDestinationInfoContainer : ISrdDestinationInfoContainer { }
    public class SrdDestinationInfoContainerClass : SreContainer, SrdDestinationInfoContainer { }
    public interface ISrdInfoContainer : ISreContainer { }
    public interface SrdInfoContainer : ISrdInfoContainer { }
    public class SrdInfoContainerClass : SreContainer, SrdInfoContainer { }

    public class WimInfo
    {
        public string Version { get; set; }
        public eWIM_SOURCE_TYPE Type { get; set; }
    }

    public class WinReInfo
    {
        public object WimInfo { get; set; }
        public object Languages { get; set; }
    }

    public class AdkInfo
    {
        public string Version { get; set; }
        public object WimInfo { get; set; }
        public object Languages { get; set; }
    }

    public class LorInfo
    {
        public object WimInfo { get; set; }
        public string BootMenuLabel { get; set; }
    }

    public class SrdInfo
    {
        public string Path { get; set; }
        public object WimInfo { get; set; }
        public object Options { get; set; }
        public object StartupOptions { get; set; }
    }

    public class LanguageInfo
    {
        public string SymID { get; set; }
        public string DisplayName { get; set; }
    }

    public class TimeZoneInfo
    {
        public string ID { get; set; }
        public string DisplayName { get; set; }
    }

    public class IPsettings
    {
        public string Address { get; set; }
        public string Subnet { get; set; }
        public string Gateway { get; set; }
        public string PreferredDNS { get; set; }
        public bool Automatic { get; set; }
        public eIP_VERSION Version { get; set; }
    }

    /// <summary>The indexed property NicInfo.IPsettings[eIP_VERSION].</summary>
    public class IPsettingsByVersion
    {
        private readonly IPsettings[] settings = { new IPsettings { Version = eIP_VERSION.IPV4, Automatic = true }, new IPsettings { Version = eIP_VERSION.IPV6, Automatic = true } };
        public object this[eIP_VERSION version] { get { return settings[(int)version]; } }
    }

    public class NicInfo
    {
        public NicInfo() { IPsettings = new IPsettingsByVersion(); }
        public string Description { get; set; }
        public eIP_VERSION ipVersion { get; set; }
        public IPsettingsByVersion IPsettings { get; private set; }
    }

    public class DriverInfo
    {
        internal double[] X86Versions, X64Versions;
        public string Version { get; set; }
        public string Description { get; set; }
        public string DigitalSignatureIssuer { get; set; }
        public string GUID { get; set; }
        public string Provider { get; set; }
        public string Class { get; set; }
        public string InfFilePath { get; set; }
        public bool IsDigitallySigned { get; set; }
        public bool CopyDDBOnly { get; set; }
        public eSRD_ARCHITECTURE Platform { get; set; }
        public object DriverFiles { get; set; }

        public void GetCompatibleOSVersion(out object p32bitCompatibleVersion, out object p64bitCompatibleVersion)
        {
            p32bitCompatibleVersion = X86Versions;
            p64bitCompatibleVersion = X64Versions;
        }
    }

    public class ExtWritableDeviceInfo
    {
        public string Manufacturer { get; set; }
        public string Name { get; set; }
        public string DriveLetter { get; set; }
        public string CDVDMediaType { get; set; }
        public string FileSystem { get; set; }
        public string PartitionType { get; set; }
        public string DisqualificationReason { get; set; }
        public eEXTERNALDEVICE_TYPE Type { get; set; }
        public eSRD_FIRMWARE SupportedFirmware { get; set; }
        public ulong Capacity { get; set; }
        public ulong FreeSpace { get; set; }
        public bool Qualified { get; set; }
    }

    public interface ISrdOptions
    {
        object Languages { get; set; }
        object DriverInfoList { get; set; }
        object NetworkInfo { get; set; }
        string LicenseKey { get; set; }
        bool Firewall { get; set; }
    }
    public interface SrdOptions : ISrdOptions { }
    public class SrdOptionsClass : SrdOptions
    {
        public object Languages { get; set; }
        public object DriverInfoList { get; set; }
        public object NetworkInfo { get; set; }
        public string LicenseKey { get; set; }
        public bool Firewall { get; set; }
    }

    public interface ISrdStartupOptions
    {
        bool AutoStartNetwork { get; set; }
        object DisplayLanguage { get; set; }
        object KeyboardLayout { get; set; }
        object StartupTimeZone { get; set; }
        string BootMenuLabel { get; set; }
        uint BootMenuDisplayTime { get; set; }
    }
    public interface SrdStartupOptions : ISrdStartupOptions { }
    public class SrdStartupOptionsClass : SrdStartupOptions
    {
        public bool AutoStartNetwork { get; set; }
        public object DisplayLanguage { get; set; }
        public object KeyboardLayout { get; set; }
        public object StartupTimeZone { get; set; }
        public string BootMenuLabel { get; set; }
        public uint BootMenuDisplayTime { get; set; }
    }

    public interface SrdDestinationInfo
    {
        string Label { get; set; }
        string path { get; set; }
        eSRD_FIRMWARE Firmware { get; set; }
        eSRD_MEDIA_TYPE Type { get; set; }
        eSRD_ARCHITECTURE Architecture { get; set; }
    }
    public class SrdDestinationInfoClass : SrdDestinationInfo
    {
        public string Label { get; set; }
        public string path { get; set; }
        public eSRD_FIRMWARE Firmware { get; set; }
        public eSRD_MEDIA_TYPE Type { get; set; }
        public eSRD_ARCHITECTURE Architecture { get; set; }
    }

    public interface SrdCreationInfo
    {
        object StartupOptions { get; set; }
        object Options { get; set; }
        object Destinations { get; set; }
        object Source { get; set; }
    }
    public class SrdCreationInfoClass : SrdCreationInfo
    {
        public object StartupOptions { get; set; }
        public object Options { get; set; }
        public object Destinations { get; set; }
        public object Source { get; set; }
    }
}
