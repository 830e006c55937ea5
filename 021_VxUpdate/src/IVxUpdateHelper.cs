/*
 * Steps behind the update calls, each returning a VxUpdateErrors status: fetch the feed, compare
 * it with the product update file and count patches, download, authenticate, unzip, launch setup,
 * and record inventory status. DownloadPackage passes a file path out through its ref parameter.
 * The authenticate and install steps take the same kind of path in.
 */
using System;
using System.Net;

namespace VxUpdate
{
    public interface IVxUpdateHelper
    {
        VxUpdateErrors GetUpdateFeed();
        VxUpdateErrors CompareToProductUpdateFile_WriteUpdates(ref int numPatchesAvailable);
        VxUpdateErrors DownloadAllAvailableUpdatePackages(Action<object, DownloadProgressChangedEventArgs> progresshandler);
        VxUpdateErrors GetReleaseNotePath(string sGuidProductIDOfInterest, string sLanguageId, ref string sReleaseNotePath);
        VxUpdateErrors DownloadPackage(Action<object, DownloadProgressChangedEventArgs> progresshandler, string sGuidProductIDOfInterest, ref string sFilePathToDownloadFile);
        VxUpdateErrors AuthenticatePackage_BE_GALNODEX(string sFilePathToDownloadFile);
        VxUpdateErrors InstallUpdate(string sPatchGuid, string sFilePathToDownloadFile);
        VxUpdateErrors UnzipPackage(string sPackagePath, ref string nwFilePath);
        VxUpdateErrors LaunchPatchSetup(string sDirectory);
        VxUpdateErrors GetProductInventoryObject(ref IInventoryObject inventoryData);
        VxUpdateErrors InstallerUpdateProductInventoryStatus(string sPathToScriptFile, int nInstallType, int nStatus);
    }
}
