/*
 * Calls meant for a user interface: read one release note, download and install one update by
 * product ID, check for updates with progress reporting, list the available updates, and fetch the
 * inventory, log path and telemetry XML. Results come back through ref or out parameters.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace VxUpdate
{
    public interface IVxUpdateForUI
    {
        int VxGetOneReleaseNote(string sVxUpdateBaseRegistry, string sGuidProductIDOfInterest, string sLanguageID, ref string releaseNotePath);
        /// <summary>
        /// The progress handler has the same parameters as a WebClient DownloadProgressChanged
        /// handler.
        /// </summary>
        int VxDownloadAuthenticateInstallUpdate_BE_GALNODEX(string sVxUpdateBaseRegistry,
                                                       string sGuidProductIDOfInterest,
                                                       Action<object, DownloadProgressChangedEventArgs> progresshandler);
        int VxCheckForUpdates(string sVxUpdateBaseRegistry, ref int numPatchesAvailable, bool bDownloadFirst, Action<object, DownloadProgressChangedEventArgs> progresshandler);
        /// <summary>
        /// Because the list is passed by ref, the method may hand the caller a different list
        /// instance.
        /// </summary>
        int VxGetListOfAvailableUpdatesReadOnly(string sVxUpdateBaseRegistry, ref List<AvailableUpdates> listUpdatesAvailable);
        int VxGetProductInventoryObject(string sVxUpdateBaseRegistry, ref IInventoryObject inventoryData);
        int VxGetLogFile(string sVxUpdateBaseRegistry, out string sFileAndPath);

        int VxGetApiTelemetryXml(string sVxUpdateBaseRegistry, out string sTelemetryXml);
    }
}
