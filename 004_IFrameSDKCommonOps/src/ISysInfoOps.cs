/*
 * Declares the contract for querying system facts, either locally or for a named server. These
 * include CPU type and count, memory, computer model, OS name, version and service pack, domain
 * role, .NET presence, admin rights and volume properties. Most server-taking members return an
 * int and write the answer into a ref argument, followed by optional credential and
 * ManagementScope parameters. Two questions, domain controller and domain membership, also have a
 * parameterless local form that returns its bool answer directly.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Security.Permissions;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Security.Principal;

namespace IFrameSDK.CommonOps
{
    #region System Info Operations Interface
    public interface ISysInfoOps
    {
        /// <summary>
        /// Calls made through this interface that omit the optional arguments pass "" and null. C#
        /// takes default values from the static type at the call site, not from the implementing
        /// class.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int CheckForFilterManager(string server, ref bool bIsFltMgr, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        bool DetectCPUType(ref UInt16 ui16Type);
        bool DetectMemory(ref UInt64 ui64Capacity);
        int DetectNumProcessors();
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int DetectRemoteCpuType(ref UInt16 ui16Type, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int ExecuteQuery(ref ManagementScope oScope, string strQ, ref ManagementObjectCollection oCol);
        bool GetComputerModel(ref string strComputerModel);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int GetDomainName(string server, ref string domainName, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        bool GetLocalActiveComputerName(ref string localActiveComputerName);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int GetOS_ProdName(ref string ProdName, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int GetOS_SPLevel(ref int SPVer, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int GetOSVersion(ref string osVer, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int GetRemoteProgramFiles(ref string progFilesDir, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        /// <summary>
        /// bAllowPassthrough sits before the credentials, so a positional call that supplies sUser
        /// must also pass it. A named argument such as sUser: avoids that.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsAdminUser(string server, string sUserAccount, ref bool bIsAdmin, bool bAllowPassthrough = false, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        bool IsCompressedOrEncrypted(string target);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsCoreOS(string server, ref bool bIsCoreOS, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        /// <summary>
        /// In this pair the parameterless form returns the answer itself. The server form returns
        /// an int and delivers the answer through bIsDC, so callers must test the two differently.
        /// IsServerInDomain follows the same pattern.
        /// </summary>
        bool IsDomainController();
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsDomainController(string server, ref bool bIsDC, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsDOTNETFXInstalled(uint nDotNetVer, string server, ref bool bIsDotNetInstalled, string sUser = "", string sPasswd = "", ManagementScope oScope = null);

        bool IsPrimaryDomainController();
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        bool IsReadOnlyDC(string server);
        bool IsSecondaryDomainController();
        bool IsServerInDomain();
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsServerInDomain(string server, ref bool bIsInDomain, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsServerOS(string server, ref bool bIsServerOS, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        /// <summary>
        /// IsVolumeDeduped and IsVolumeReFS name their credentials sUserName and sPassword, so
        /// named arguments must use those names rather than sUser. Neither takes a ManagementScope,
        /// so an open scope cannot be reused here.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsVolumeDeduped(string sMachineName, string strPath,ref bool bVolumeDeduped, string sUserName = "", string sPassword = "");
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int IsVolumeReFS(string sMachineName, string strPath, ref bool bVolumeReFS, string sUserName = "", string sPassword = "");
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        bool ReplaceProgDirString(ref string szTarget, string server, string sUser = "", string sPasswd = "", ManagementScope oScope = null);

    }
    #endregion
}
