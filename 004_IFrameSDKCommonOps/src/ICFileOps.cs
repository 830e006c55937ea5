/*
 * Declares the contract for file, directory, drive and path helpers, with no behaviour of its own.
 * Results come back through ref arguments, and the return value is a bool for most members and an
 * int or uint for the rest. Three members come in pairs: one form takes an int hMSI first and the
 * other does not. Three remote queries accept a machine name, optional credentials and an optional
 * existing ManagementScope.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Security.Cryptography;
using System.Security.Permissions;
using Microsoft.Win32;

namespace IFrameSDK.CommonOps
{
    #region Common File Operation Interface
    public interface ICFileOps
    {
        /// <summary>
        /// The signature matches ISysInfoOps.ExecuteQuery exactly, so a class that implements both
        /// interfaces can satisfy both with one public method.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int ExecuteQuery(ref ManagementScope oScope, string strQ, ref ManagementObjectCollection oCol);
        /// <summary>
        /// A ref parameter must be definitely assigned by the caller before the call, unlike out.
        /// Pass an initialised variable here and in every other ref member, even one that only
        /// receives a result.
        /// </summary>
        bool FO_AddBackslash(ref string sPath);
        bool FO_AddPathtoEnvVar(string sDir);
        bool FO_BuildExtentionList(string sSrcDir, ref string sExtList);
        bool FO_CheckForFixedDrive(string szDrive);
        bool FO_CheckForFixedDrive(string szDrive, string szComputer);
        bool FO_CheckSelectedPath(string sPath);
        bool FO_CopyAFile(int hMSI, string sSrcDir, string sDestDir, string sSrcFile, string sDestFile, string sComponent, uint nType);
        bool FO_CopyAFile(string sSrcFile, string sTargetFile, bool bDontOverwrite);
        /// <summary>
        /// The two FO_CopyAllFiles forms return different types: uint for the hMSI form and bool
        /// for the other. A caller who switches between them must change how the result is tested.
        /// </summary>
        uint FO_CopyAllFiles(int hMSI, string sSrcDir, string sTargetDir, string sComponent, string sFileExt, uint nType, string sSrcComponent);
        bool FO_CopyAllFiles(string sSrcDir, string sTargetDir, string sFileExt, bool bDontOverwrite);
        bool FO_CopyFiles(string sFromDir, string sToDir);
        bool FO_CreateDir(string sDir);
        bool FO_CreateDirectoryTree(string sWorkingDir, string sCreateDir);
        uint FO_CreateSupportFiles(int hMSI, string sKey, string sFile);
        bool FO_DoesFileExist(string sFile);
        bool FO_FileCompare(string sFile1, string sFile2, uint nCompareFlag);
        bool FO_FreeDiskSpace(string sPath, ref long lDiskSpace);
        bool FO_GetBinPath(ref string sBinDir);
        bool FO_GetDir(string sFile, ref string sDir);
        bool FO_GetDirSize(string sDirName, ref long nDirSize);
        bool FO_GetDrive(string sFile, ref string sDrive);
        bool FO_GetFile(string sDir, ref string sFile);
        bool FO_GetFileCreationTime(string sFileName, ref DateTime dtTime);
        bool FO_GetFileModifiedTime(string sFileName, ref DateTime dtTime);
        bool FO_GetFileVersion(string sFile, ref string sFileVer);
        bool FO_GetInstallingSourcePath(ref string sSupportDir);
        int FO_GetMsvcrtVersion(ref string sVersion);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        bool FO_GetProductName(string sFile, ref string sProdName);

        bool FO_GetProductVersion(string sFile, ref string sProdVer);
        bool FO_GetProgramFilesDir(ref string sProgFilesDir);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int FO_GetRemoteFileVersion(string sMachineName, string sFile, ref string sFileVer, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int FO_GetSizeofFile(string sFileName, string sMachineName, ref long lFileSize, string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        bool FO_GetSupportPath(ref string sSupportDir, string sPID);
        /// <summary>
        /// Here sServer is optional too, so FO_GetSystemDrive(ref s) is a complete call. The other
        /// remote queries require a machine name.
        /// </summary>
        int FO_GetSystemDrive(ref string sSysDrive, string sServer = "", string sUser = "", string sPasswd = "", ManagementScope oScope = null);
        bool FO_GetVolumeName(string sPath, ref string sDrive);
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        int FO_GetRENNOMEXSharedDir(ref string sPath);
        bool FO_GetWinDir(ref string sWinDir);
        bool FO_IsMountPoint(string sPath);
        bool FO_IsRootDir(string sDir);
        bool FO_ParsePath(string sPath, ref string sDrive, ref string sDirectory, ref string sFileName, ref string sExt);
        bool FO_PurgeDirectory(string sDirName, string sExclude);
        bool FO_RemoveAllFiles(int hMSI, string sDir, string sComponent);
        bool FO_RemoveAllFiles(string sDir, string sWildChar);
        bool FO_RemoveAllFilesAfterReboot(string sDir, string sWildChar);
        bool FO_RemoveBackslash(ref string sPath);
    }
    #endregion
}
