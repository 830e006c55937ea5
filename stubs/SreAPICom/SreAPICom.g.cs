// Stand-in for the backup engine's COM automation library "SreAPICom" (the engine itself cannot be had here).
// Generated from the members the console, granular restore and the protection service call; behaviour is in the other files.
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace SreAPICom
{
    public enum eSRE_OSARCHITECTURE
    {
        ESRE_OSARCHITECTURE_64BIT = 0,
        SRE_OSA_WINDOWS = 1,
        SRE_OSA_WINDOWS_X64 = 2,
        eSRE_OSARCHITECTURE_32BIT = 3,
        eSRE_OSARCHITECTURE_64BIT = 4,
        eSRE_OSARCH_x86 = 5
    }

    public interface ISrdStagingInfo
    {
        string sPathRoot { get; set; }
        string sPathSrdImage { get; set; }
        string sPathWimContent { get; set; }
    }

    public interface IOpenStoragePlugin
    {
        string sDescription { get; set; }
        string sName { get; set; }
        string sPluginFolderPath { get; set; }
        string sVersion { get; set; }
        object vPluginFileNames { get; set; }
    }

    public interface IErrInfo
    {
        uint dwErrCode { get; set; }
        string sDescription { get; set; }
    }

    public interface ISrdLanguageInfo
    {
        object[] vTypes { get; set; }
    }

    public interface IIdValuePair
    {
        string sId { get; set; }
        string sValue { get; set; }
    }

    public interface ISrdFileCopyProgress
    {
        string sFileSource { get; set; }
        int uBytesCopied { get; set; }
        int uBytesTotal { get; set; }
    }

    /// <summary>The engine's message callback: message id, its data object, and the value that steers the engine.</summary>
    public delegate void _ISreAPIEvents_APIEventHandler(uint msgId, object oEventData, out uint uMsgRetValue);

    public interface ISrdTimeZoneInfo
    {
        object[] vTypes { get; set; }
    }

    public interface IDriverInfo
    {
        string sClass { get; set; }
        string sClassGuid { get; set; }
        string sDescription { get; set; }
        string sDriversysFile { get; set; }
        string sDrvInfPathForReplace { get; set; }
        string sDrvVersionForReplace { get; set; }
        string sInfFileName { get; set; }
        string sInfFilePath { get; set; }
        string sPlatformType { get; set; }
        string sProvider { get; set; }
        string sVersion { get; set; }
        object[] vDrvFileNames { get; set; }
    }

    public interface ISrdKeyboardInfo
    {
        object[] vTypes { get; set; }
    }

    public interface ISrdWriteToMediaInfo
    {
        uint iPercentageType { get; set; }
        int iPercentageValue { get; set; }
    }

    public interface ISrdWimGapiInfo
    {
        int lParam { get; set; }
        object wParam { get; set; }
    }

    public interface ISrdWritableDevInfo3
    {
        int bIsDisqualified { get; set; }
        string sDeviceType { get; set; }
        string sDisqualificationReason { get; set; }
        string sDriveFS { get; set; }
        string sDriveLetter { get; set; }
        string sDrivePartitionType { get; set; }
        string sFullName { get; set; }
        string sManufacturer { get; set; }
        ulong uDriveCapacity { get; set; }
        ulong uDriveFreeSpace { get; set; }
    }

    public interface IDriverInfoList
    {
        object[] vDriverInfos { get; set; }
    }

    [ComImport, Guid("1fa4f48f-2675-2e84-5047-63c34e585ab2"), CoClass(typeof(DriverInfoListClass))]
    public interface DriverInfoList : IDriverInfoList
    {
        void Add2(object a0);
        void MineAndInject(object a0, object a1);
    }

    [ComImport, Guid("6da339a1-13f8-711e-5f92-ac995b1a29bb"), CoClass(typeof(LORConfigInfoClass))]
    public interface LORConfigInfo
    {
        void DeleteFolder(object a0);
        void Install(object a0, object a1);
        void UnInstall();
        int bStaticIp { get; set; }
        string sAdapterGUID { get; set; }
        string sBootFolderName { get; set; }
        string sDriveLetter { get; set; }
        string sIPAddress { get; set; }
        string sIPDns { get; set; }
        string sIPGateway { get; set; }
        string sIPSubnet { get; set; }
        string sMacAddress { get; set; }
        string sSrdBootMenuText { get; set; }
        string sWindowsBootMenuText { get; set; }
        uint uAdapterIndex { get; set; }
        uint uTimedisplay { get; set; }
        void GetLORVersion(out uint version);
    }

    [ComImport, Guid("2a483b35-124f-5f68-5573-cc9aaed8ef07"), CoClass(typeof(NicInfoClass))]
    public interface NicInfo
    {
        string Dns1 { get; set; }
        string Gateway { get; set; }
        string Ip { get; set; }
        string Subnet { get; set; }
        string sDescription { get; set; }
        string sGuid { get; set; }
        string sMacAddress { get; set; }
    }

    [ComImport, Guid("a0ff07cc-6cae-f6ea-c496-8a690095726a"), CoClass(typeof(NicInfoListClass))]
    public interface NicInfoList
    {
        void SreGetLocalHostNICList();
        object[] vNicInfos { get; set; }
    }

    [ComImport, Guid("31e0f885-4d05-3f8f-c867-4373f6308324"), CoClass(typeof(OpenStoragePluginClass))]
    public interface OpenStoragePlugin : IOpenStoragePlugin
    {

    }

    [ComImport, Guid("fe2e1f56-5d28-e3c3-09a5-eb26ff5dd24a"), CoClass(typeof(SrdInfoClass))]
    public interface SrdInfo
    {
        void GetInfo(object a0);
        object[] sStartupKB { get; set; }
        object[] sStartupLang { get; set; }
        object[] sStartupTZ { get; set; }
    }

    [ComImport, Guid("a3f34eef-bb18-c08c-fc5d-a1ebf23ebd03"), CoClass(typeof(SreAPIClass))]
    public interface SreAPI
    {
        ISrdStagingInfo CurrentSrdInfo { get; set; }
        eSRE_OSARCHITECTURE OsArchitecture { get; set; }
        event _ISreAPIEvents_APIEventHandler APIEvent;
        void SreCloseSession();
        void SreCopyFile(object a0, object a1);
        void SreCreateFolder(object a0);
        void SreGenerateSrdDriverInfoFile(object a0, object a1);
        void SreGetExistingDriverList(object a0);
        void SreGetInfFileDriverInfo(object a0, object a1);
        void SreGetLocalHostActiveDeviceDrivers(object a0);
        void SreInjectDriversFromInfLocation(object a0, object a1, object a2, object a3);
        void SreInjectOpenStoragePluginList(object a0, object a1, object a2);
        bool SreIsInsideSVHD();
        bool SreIsValidSrd(object a0);
        void SreLORRequireBootUpdates();
        void SreOpenSession(object a0);
        void SreSaveFirewallSettings(object a0, object a1);
        void SreSaveSession(object a0);
        void SreSelectSrd(object a0);
        void SreSetPCAThinHostConfig(object a0, object a1, object a2, object a3);
        void SreSetStartupKeyboard(object a0);
        void SreSetStartupLanguage(object a0);
        void SreSetStartupNetwork(object a0);
        void SreSetStartupPCAnywhere(object a0);
        void SreSetStartupTimeZone(object a0);
        void SreSetStaticNICSettings2(object a0, object a1, object a2, object a3, object a4, object a5, object a6, object a7, object a8);
        void SreWriteSession(object a0, object a1, object a2);
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class DriverInfoListClass : DriverInfoList
    {
        public object[] vDriverInfos { get; set; }
        public void Add2(object a0) { }
        public void MineAndInject(object a0, object a1) { }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class LORConfigInfoClass : LORConfigInfo
    {
        public void DeleteFolder(object a0) { }
        public void Install(object a0, object a1) { }
        public void UnInstall() { }
        public int bStaticIp { get; set; }
        public string sAdapterGUID { get; set; }
        public string sBootFolderName { get; set; }
        public string sDriveLetter { get; set; }
        public string sIPAddress { get; set; }
        public string sIPDns { get; set; }
        public string sIPGateway { get; set; }
        public string sIPSubnet { get; set; }
        public string sMacAddress { get; set; }
        public string sSrdBootMenuText { get; set; }
        public string sWindowsBootMenuText { get; set; }
        public uint uAdapterIndex { get; set; }
        public uint uTimedisplay { get; set; }
        public void GetLORVersion(out uint version) { version = default; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class NicInfoClass : NicInfo
    {
        public string Dns1 { get; set; }
        public string Gateway { get; set; }
        public string Ip { get; set; }
        public string Subnet { get; set; }
        public string sDescription { get; set; }
        public string sGuid { get; set; }
        public string sMacAddress { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class NicInfoListClass : NicInfoList
    {
        public void SreGetLocalHostNICList() { }
        public object[] vNicInfos { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class OpenStoragePluginClass : OpenStoragePlugin
    {
        public string sDescription { get; set; }
        public string sName { get; set; }
        public string sPluginFolderPath { get; set; }
        public string sVersion { get; set; }
        public object vPluginFileNames { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class SrdInfoClass : SrdInfo
    {
        public void GetInfo(object a0) { }
        public object[] sStartupKB { get; set; }
        public object[] sStartupLang { get; set; }
        public object[] sStartupTZ { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public partial class SreAPIClass : SreAPI
    {
        public ISrdStagingInfo CurrentSrdInfo { get; set; }
        public eSRE_OSARCHITECTURE OsArchitecture { get; set; }
        public event _ISreAPIEvents_APIEventHandler APIEvent;
        public void SreCloseSession() { }
        public void SreCopyFile(object a0, object a1) { }
        public void SreCreateFolder(object a0) { }
        public void SreGenerateSrdDriverInfoFile(object a0, object a1) { }
        public void SreGetExistingDriverList(object a0) { }
        public void SreGetInfFileDriverInfo(object a0, object a1) { }
        public void SreGetLocalHostActiveDeviceDrivers(object a0) { }
        public void SreInjectDriversFromInfLocation(object a0, object a1, object a2, object a3) { }
        public void SreInjectOpenStoragePluginList(object a0, object a1, object a2) { }
        public bool SreIsInsideSVHD() { return default; }
        public bool SreIsValidSrd(object a0) { return default; }
        public void SreLORRequireBootUpdates() { }
        public void SreOpenSession(object a0) { }
        public void SreSaveFirewallSettings(object a0, object a1) { }
        public void SreSaveSession(object a0) { }
        public void SreSelectSrd(object a0) { }
        public void SreSetPCAThinHostConfig(object a0, object a1, object a2, object a3) { }
        public void SreSetStartupKeyboard(object a0) { }
        public void SreSetStartupLanguage(object a0) { }
        public void SreSetStartupNetwork(object a0) { }
        public void SreSetStartupPCAnywhere(object a0) { }
        public void SreSetStartupTimeZone(object a0) { }
        public void SreSetStaticNICSettings2(object a0, object a1, object a2, object a3, object a4, object a5, object a6, object a7, object a8) { }
        public void SreWriteSession(object a0, object a1, object a2) { }
    }

}
