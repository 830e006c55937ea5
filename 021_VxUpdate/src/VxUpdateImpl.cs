/*
 * Exposes the update API to COM and managed callers. It checks a feed for updates, lists them,
 * fetches release notes, and downloads, authenticates and installs a single update. It also
 * records installer results and returns the inventory, log path and telemetry XML. Each public
 * call first points the logger at the caller's registry base and validates its string arguments.
 * It then builds a new VxUpdateHelperImpl and calls Initialize before any work, so no helper state
 * is carried between calls. Results are VxUpdateErrors values cast to int, and exceptions are
 * logged and turned into codes. Only the update check holds the named mutex, and several calls
 * bump telemetry counters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;
using System.Net;

namespace VxUpdate
{
	/// <summary>
	/// Exposed to COM under a fixed class GUID with no generated class interface, so COM clients
	/// reach it only through the interfaces it implements.
	/// </summary>
	[System.Runtime.InteropServices.Guid("E53B35BB-8D5E-45C1-A8D1-2E90D11DAE53")]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class VxUpdateImpl : IVxUpdate, IVxUpdateForUI
    {
        /// <summary>
        /// With the Global prefix, the mutex is shared by every process on the machine that opens
        /// this name, not only by instances in this process.
        /// </summary>
        private const string VX_MUTEX_NAME = @"Global\{8D1E428E-F609-4B30-97EF-458E4DEA086A}";
        /// <summary>
        /// Used by AcquireMutex. A check for updates that waits 30000 ms, that is 30 seconds,
        /// without getting the mutex gives up with FailedToObtainMutex.
        /// </summary>
        private const int VX_MUTEX_TIMEOUT = 30000; // wait X milliseconds to acquire the mutex

        /// <summary>
        /// HKLM path read by SetGlobalTLSSettings for the switch that allows deprecated protocol
        /// versions.
        /// </summary>
        private const string CMS_MANAGEMENT = @"Software\Gardetec\Backup Exec For Windows\Backup Exec\Management";
        private const string CMS_ENABLE_DEPRECATED_TLS_VERSIONS = @"EnableDeprecatedTLSVersions";
        /// <summary>
        /// HKLM key of .NET Framework 4. The mere presence of its SchUseStrongCrypto value selects
        /// the narrower branch in SetGlobalTLSSettings.
        /// </summary>
        private const string CMS_DOTNET_FRAMEWORK_4X = @"SOFTWARE\Microsoft\.NETFramework\v4.0.30319";
        private const string CMS_STRONG_STRONG_SCHANNEL_CRYPTO = @"SchUseStrongCrypto";

        // process-wide mutex - we only allow one client per process
        private static Mutex _mutex = null;

        // initial product value to return
        internal int SUCCESS = (int)VxUpdateErrors.Success;

        // Possible values are "BE" or "VST"
        public string sProduct = "BE";

        /// <summary>
        /// Every construction replaces the static mutex field and reapplies the TLS settings, so
        /// all instances use the handle created most recently.
        /// </summary>
        public VxUpdateImpl()
        {
            commonInit();
        }

        public void commonInit()
        {
            try
            {
                bool createdNew;
                // Passing false means creating or opening the mutex does not take ownership;
                // ownership comes only from AcquireMutex. Whether it was newly created does not
                // change anything.
                _mutex = new Mutex(false, VX_MUTEX_NAME, out createdNew);
                // ServicePointManager.SecurityProtocol is process-wide, so these settings apply to
                // every web request in the process, not just this object's.
                SetGlobalTLSSettings();
            }
            catch (UnauthorizedAccessException ulae)
            {
                // Mutex or registry access can be denied for the caller's account. The exception
                // is rethrown with the stack trace in its message so the caller can see where
                // initialization failed.
                string message = "VXUpdate dll initialization failed with Stack Trace : " + ulae.StackTrace;
                throw new UnauthorizedAccessException(message, ulae.InnerException);
            }
        }

        internal static void SetGlobalTLSSettings()
        {
            // Deprecated versions stay disabled unless the registry explicitly enables them.
            bool bEnableDeprecatedTLSVersions = false;

            object oEnableDeprecatedTLSVersions = null;
            using (RegistryKey cms_management = Registry.LocalMachine.OpenSubKey(CMS_MANAGEMENT, false))
            {
                if (cms_management != null)
                {
                    oEnableDeprecatedTLSVersions = cms_management.GetValue(CMS_ENABLE_DEPRECATED_TLS_VERSIONS);
                }
            }

            // Only a DWORD value above zero enables them. A missing key, a missing value, a
            // non-integer type such as the string "1", or 0 leaves them disabled.
            if (oEnableDeprecatedTLSVersions != null && oEnableDeprecatedTLSVersions is int && (int)oEnableDeprecatedTLSVersions > 0)
            {
                bEnableDeprecatedTLSVersions = true;
            }

            object oStrongStrongCrypto = null;
            using (RegistryKey dotNetFramework4x = Registry.LocalMachine.OpenSubKey(CMS_DOTNET_FRAMEWORK_4X, false))
            {
                if (dotNetFramework4x != null)
                {
                    // Only whether this value exists matters below; its content is never read, so
                    // even 0 selects the first branch.
                    oStrongStrongCrypto = dotNetFramework4x.GetValue(CMS_STRONG_STRONG_SCHANNEL_CRYPTO);
                }
            }

            // if the dotNetFramework strong crypto key is found, only Ssl3 is added or removed
            if (oStrongStrongCrypto != null)
            {
                // The protocols already set are kept, and only the Ssl3 flag is added or removed.
                if (bEnableDeprecatedTLSVersions)
                {
                    System.Net.ServicePointManager.SecurityProtocol |= SecurityProtocolType.Ssl3;
                }
                else
                {
                    System.Net.ServicePointManager.SecurityProtocol &= ~SecurityProtocolType.Ssl3;
                }
            }
            else /* no strong crypto key: start from the system default and add every known protocol, deprecated ones only when enabled */
            {
                // SystemDefault is 0, so this clears every flag before the loop adds flags back.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

                // Enum.GetValues lists every member the running framework defines, so newer
                // protocols are added without code changes. ORing SystemDefault (0) changes
                // nothing. Example with deprecated versions disabled: the result holds Tls12 and
                // any newer members such as Tls13 where the framework defines them.
                foreach (SecurityProtocolType item in Enum.GetValues(typeof(SecurityProtocolType)))
                {
                    switch (item) {
                        case SecurityProtocolType.Ssl3:
                        case SecurityProtocolType.Tls:
                        case SecurityProtocolType.Tls11:
                            // Ssl3, Tls and Tls11 are only added when deprecated versions are enabled
                            if (bEnableDeprecatedTLSVersions)
                            {
                                System.Net.ServicePointManager.SecurityProtocol |= item;
                            }
                            break;
                        default: 
                            System.Net.ServicePointManager.SecurityProtocol |= item;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// COM-facing overload. It forwards to the UI overload with no progress handler and maps
        /// any exception that overload lets escape to Failure.
        /// </summary>
        public int VxCheckForUpdates(
            string sVxUpdateBaseRegistry,
            ref int numPatchesAvailable,
            bool bDownloadFirst)
        {
            // Set before validation so the logger already has this base when a validation failure
            // is logged.
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            int vxuErrorID = this.SUCCESS;

            try
            {
                vxuErrorID = VxCheckForUpdates(sVxUpdateBaseRegistry, ref numPatchesAvailable, bDownloadFirst, null);
            }
            catch (Exception e)
            {
                string sErr1 = $"VxCheckForUpdates: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                return (int)VxUpdateErrors.Failure;
            }

            return vxuErrorID;
        }

        /// <summary>
        /// Every failure path (a blank argument, an Initialize failure or an exception) returns an
        /// empty string and no error code; the cause is only logged.
        /// </summary>
        public string VxGetCSVListOfAvailableUpdates(string sVxUpdateBaseRegistry)
        {
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return string.Empty;

            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;

            try
            {
                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    return helper.GetCSVListOfAvailableUpdates();
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxGetCSVListOfAvailableUpdates: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
            }

            return string.Empty;
        }

        /// <summary>
        /// Both strings must be non-blank. Telemetry is counted once per call under this method's
        /// name: early when the helper step fails, otherwise at the end with whatever code
        /// resulted.
        /// </summary>
        public int VxInstallerUpdateProductInventoryStatus(
            string sVxUpdateBaseRegistry,
            string sPathToScriptFile,
            int nInstallType,
            int nMSIFinalStatus)
        {
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);

            // We are getting called by the BE MSI install. Do not block on mutex for this one API.
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            if (!ValidateParameter("sPathToScriptFile", sPathToScriptFile))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            var vxuErrorID = VxUpdateErrors.Failure;
            // Set before any counter below is incremented, so counts go under the caller's
            // registry base.
            VxUTelemetryHelper.Instance.RegistryBasePath = sVxUpdateBaseRegistry;

            try
            {
                // Any non-zero install type is logged as an uninstall and any non-zero MSI status
                // as a failure. The raw integers are passed unchanged to the helper.
                string sInstallType = (nInstallType == 0 ? "Installed" : "UN-Install");
                string status = (nMSIFinalStatus == 0 ? "Update - SUCCESS" : "Update - FAILED");
                string sSt0 = $"VxInstallerUpdateProductInventoryStatus called. Reg:{sVxUpdateBaseRegistry},";
                string sSt1 = $"PathToScript:{sPathToScriptFile}, installType:{sInstallType}, final:{status}";
                Logger.Instance.LogInfo(sSt0);
                Logger.Instance.LogInfo(sSt1);

                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    vxuErrorID = helper.InstallerUpdateProductInventoryStatus(sPathToScriptFile, nInstallType, nMSIFinalStatus);
                    if (vxuErrorID != VxUpdateErrors.Success)
                    {
                        string sErr1 = $"VxInstallerUpdateProductInventoryStatus error: {vxuErrorID.ToString()}";
                        Logger.Instance.LogError(sErr1);
                        // Counted and returned here, so the shared increment at the end does not
                        // count this call twice.
                        VxUTelemetryHelper.Instance.IncrementCounter("VxInstallerUpdateProductInventoryStatus", (int)vxuErrorID);
                        return (int)vxuErrorID;
                    }
                }
                else
                {
                    // An Initialize failure is only logged. Its code falls through to be counted
                    // and returned below.
                    string sErr1 = $"VxInstallerUpdateProductInventoryStatus error, failed Initialize: {vxuErrorID.ToString()}";
                    Logger.Instance.LogError(sErr1);
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxInstallerUpdateProductInventoryStatus: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                if (!string.IsNullOrEmpty(sVxUpdateBaseRegistry))
                {
                    string sErr2 = $"RegPath passed was:{sVxUpdateBaseRegistry}.";
                    Logger.Instance.LogError(sErr2);
                }
                // Any exception, including one from the helper, is reported with this dedicated
                // code instead of the generic Failure, and is still counted below.
                vxuErrorID = VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
            }

            if (vxuErrorID == VxUpdateErrors.Success)
            {
                Logger.Instance.LogInfo("VxInstallerUpdateProductInventoryStatus, Success");
            }
            VxUTelemetryHelper.Instance.IncrementCounter("VxInstallerUpdateProductInventoryStatus", (int)vxuErrorID);
            return (int)vxuErrorID;
        }

        //
        // mutex is handled on a per API call basis, unless there are specific
        // internal API calls that do not need the mutex:
        //   VxInstallerUpdateProductInventoryStatus (UN-mutexed implementation)
        //
        private bool AcquireMutex()
        {
            try
            {
                // WaitOne returns false only on timeout. If the previous owner ended while holding
                // the mutex, WaitOne throws AbandonedMutexException but still gives ownership to
                // this thread, which is why the catch below also ends in true.
                if (!_mutex.WaitOne(VX_MUTEX_TIMEOUT))
                {
                    return false;
                }
            }
            // another client was active when we tried to start,
            // but then went inactive without releasing the Mutex
            catch (AbandonedMutexException)
            {
                //  we can still proceed here
            }

            // if we get here, the mutex will be acquired
            return true;
        }

        // 
        //   common parameter validation functions
        //   validate : by passing in a validator function
        //   
        private bool ValidateNotNull(object item, object[] vals) {
            // Every validator takes the value plus an optional argument array so that all of them
            // fit the Func<object, object[], bool> that ValidateParameter accepts; only
            // ValidateRange reads the array.
            return !(item == null);
        }
        //
        private bool ValidateNotEmpty(object item, object[] vals) {
            return !string.IsNullOrWhiteSpace(item as string);
        }
        //
        private bool ValidateNotZero(object item, object[] vals) {
            // Casts to int, so it applies only to boxed int values, as ValidateParameter picks it
            // for.
            return !((int)item == 0);
        }

        //
        private bool ValidateRange(object item, object[] vals) {
            // Needs exactly two bounds, lower then upper, both inclusive. With vals {1, 5}, 5
            // passes and 6 fails; an array of any other length fails validation outright.
            if (vals.Length != 2)
                return false;

            return ((int)item >= (int)vals[0]) && ((int)item <= (int)vals[1]);
        }

        //
        private bool ValidateParameter(string name,
                                       object item,
                                       Func<object, object[], bool> validation = null,
                                       object[] vals = null) 
        {
            // default to non-null or non-empty or non-zero
            if (validation == null) {
                // The default is chosen from the runtime type. A null string is not matched by "is
                // string", so it falls to ValidateNotNull, which also rejects it. A blank or
                // whitespace-only string fails ValidateNotEmpty.
                if (item is string) {
                    validation = ValidateNotEmpty;
                } else if (item is int) {
                    validation = ValidateNotZero;
                } else {
                    validation = ValidateNotNull;
                }
            }

            // return false if function fails
            if (!validation(item, vals)) {
                // Example: an empty registry base logs "Validation Failure: ValidateNotEmpty:
                // Parameter:'sVxUpdateBaseRegistry': Value:: <null>".
                string CanNotBeNull = string.Format(
                        "Validation Failure: " +
                        "{0}: Parameter:'{1}': Value:{2}: {3}",
                        validation.Method.Name,
                        name,
                        (item == null ? "<null>" : item), 
                        (vals == null ? "<null>" : string.Join(",",vals)));
                Logger.Instance.LogError(CanNotBeNull);
                return false;
            }
            return true;
        }

        //
        // for managed code UI - Caller may specify a progress handler to incorporate in the UI
        //
        public int VxCheckForUpdates(string sVxUpdateBaseRegistry, ref int numPatchesAvailable,
                                     bool bDownloadFirst,Action<Object, DownloadProgressChangedEventArgs> progresshandler)
        {
            // The whole check runs under the mutex: Initialize, fetch the feed, compare it with
            // the product update file to write and count available updates, optionally download
            // every available package, then clean up old packages.
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;
            // Set before any counter below is incremented, so counts go under the caller's
            // registry base.
            VxUTelemetryHelper.Instance.RegistryBasePath = sVxUpdateBaseRegistry;
            string sSt0 = $"VxCheckForUpdates, downloadFlag:{bDownloadFirst.ToString()} regPath:{sVxUpdateBaseRegistry}";
            Logger.Instance.LogInfo(sSt0);

            // Taken before the try, so the finally releases the mutex only on paths where this
            // thread owns it; a timeout returns without releasing.
            if (!AcquireMutex())
            {
                // Each exit from here on increments the VxCheckForUpdates counter once, tagged
                // with the DownloadFirst flag, right before it returns.
                VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                return (int)VxUpdateErrors.FailedToObtainMutex;
            }

            try
            {
                // Reset so that an early exit reports 0 unless the comparison step has already set
                // a count.
                numPatchesAvailable = 0;
                if (string.IsNullOrEmpty(sVxUpdateBaseRegistry))
                {
                    string sErr1 = $"VxCheckForUpdates: Invalid Params regPath null or empty.";
                    Logger.Instance.LogError(sErr1);
                    VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                    return (int)VxUpdateErrors.FailedToObtainInputParameters;
                }

                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    string sSt01 = $"VxCheckForUpdates: URL:{helper._psInfo.sFeedFileURL}.";
                    Logger.Instance.LogInfo(sSt01);

                    // Logs the protocol set chosen by SetGlobalTLSSettings, which applies to the
                    // feed request that follows.
                    string sSt04 = $"Supported TLS protocols used for web requests (Current): {ServicePointManager.SecurityProtocol}";
                    Logger.Instance.LogInfo(sSt04);

                    vxuErrorID = helper.GetUpdateFeed();
                    if (vxuErrorID == VxUpdateErrors.Success)
                    {
                        // Sets the count through ref and writes the available updates. The
                        // download below is attempted only after this succeeds.
                        vxuErrorID = helper.CompareToProductUpdateFile_WriteUpdates(ref numPatchesAvailable);
                        if (vxuErrorID != VxUpdateErrors.Success)
                        {
                            string sErr1 = $"VxCheckForUpdates: CompareToProductUpdateFile_WriteUpdates failed. error code:{vxuErrorID.ToString()}.";
                            Logger.Instance.LogError(sErr1);
                            VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                            return (int)vxuErrorID;
                        }

                        // facility to optionally download if desired
                        if (bDownloadFirst)
                        {
                            // progresshandler is null when the call comes through the COM
                            // overload.
                            vxuErrorID = helper.DownloadAllAvailableUpdatePackages(progresshandler);
                            if (vxuErrorID != VxUpdateErrors.Success)
                            {
                                string sErr1 = $"VxCheckForUpdates: failed to download. error code:{vxuErrorID.ToString()}.";
                                Logger.Instance.LogError(sErr1);
                                VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                                return (int)vxuErrorID;
                            }
                        }
                    }
                    else
                    {
                        // a corrupt feed is reported as a corrupt product update file,
                        // any other feed failure as GetUpdateFeedFailure
                        string sErr1 = $"VxCheckForUpdates: GetUpdateFeed failed. error code:{vxuErrorID.ToString()}. URL:{helper._psInfo.sFeedFileURL}.";
                        Logger.Instance.LogError(sErr1);
                        VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                        // The counter above records the feed's own code, while the caller receives
                        // the mapped one.
                        if (vxuErrorID == VxUpdateErrors.GetUpdateFeedFailureCorrupt)
                        {
                            return (int)VxUpdateErrors.FailureCorruptProductUpdateFile;
                        }
                        return (int)VxUpdateErrors.GetUpdateFeedFailure;
                    }

                    // clean up old downloaded packages
                    helper.CleanupOldPackages();
                }
                else
                {
                    // no exception trapped, just logging errors.
                    string sErr1 = $"VxCheckForUpdates: Helper initialized failure - reading registry or init files. retcode:{vxuErrorID.ToString()}.";
                    // An Initialize failure does not return here. Control passes through the
                    // finally to the common exit, which counts and returns the Initialize code.
                    Logger.Instance.LogError(sErr1);
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxCheckForUpdates UI: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
                return (int)VxUpdateErrors.Failure;
            }
            finally
            {
                // Runs on every way out of the try, including the early returns and the catch's
                // return.
                _mutex.ReleaseMutex();
            }

            string sSt02 = $"VxCheckForUpdates: Success. AvailableUpdates found:{numPatchesAvailable.ToString()}.";
            Logger.Instance.LogInfo(sSt02);
            // The single count for paths that leave the try without returning.
            VxUTelemetryHelper.Instance.IncrementBoolCounter("VxCheckForUpdates", VxUTelemetryConstants.TELEMETRY_METADATA_NAME_DOWNLOAD_FIRST, bDownloadFirst, (int)vxuErrorID);
            return (int)vxuErrorID;
        }

        // returns the path of the release note of one update in the requested language
        public int VxGetOneReleaseNote(
            string sVxUpdateBaseRegistry,
            string sGuidProductIDOfInterest,
            string sLanguageID,
            ref string releaseNotePath)
        {
            // Takes no mutex and records no telemetry. All three strings must be non-blank.
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            if (!ValidateParameter("sGuidProductIDOfInterest", sGuidProductIDOfInterest))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            if (!ValidateParameter("sLanguageID", sLanguageID))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            var vxuErrorID = VxUpdateErrors.Failure;

            try
            {
                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    // Cleared only once Initialize succeeds. On earlier failures the caller's
                    // value is left as passed.
                    releaseNotePath = string.Empty;
                    // The language is checked before the feed is requested, so an unsupported
                    // language returns without any feed request.
                    vxuErrorID = helper.ValidateLanguageID(sLanguageID);
                    if (vxuErrorID != VxUpdateErrors.Success)
                    {
                        string sSt02 = $"VxGetOneReleaseNote, ValidateLanguageID failed. idPassed:{sLanguageID}, retcode:{vxuErrorID.ToString()}.";
                        Logger.Instance.LogError(sSt02);
                        return (int)vxuErrorID;
                    }

                    vxuErrorID = helper.GetUpdateFeed();
                    if (vxuErrorID == VxUpdateErrors.Success)
                    {
                        // On success the path comes back through ref. On failure the error is
                        // logged and its code is returned at the end.
                        vxuErrorID = helper.GetReleaseNotePath(sGuidProductIDOfInterest, sLanguageID, ref releaseNotePath);
                        if (vxuErrorID != VxUpdateErrors.Success)
                        {
                            string sSt02 = $"VxGetOneReleaseNote, getPath failed. rc:{vxuErrorID.ToString()}, Id:{sGuidProductIDOfInterest}, langID:{sLanguageID}. URL:{helper._psInfo.sFeedFileURL}.";
                            Logger.Instance.LogError(sSt02);
                        }
                    }
                    else
                    {
                        string sSt01 = $"VxGetOneReleaseNote, GetUpdateFeed failed. retcode:{vxuErrorID.ToString()}.  URL:{helper._psInfo.sFeedFileURL}";
                        Logger.Instance.LogError(sSt01);
                    }
                }
                else
                {
                    string sSt02 = $"VxGetOneReleaseNote: Helper initialized failure - reading registry or init files. retcode:{vxuErrorID.ToString()}.";
                    Logger.Instance.LogError(sSt02);
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxGetOneReleaseNote UI: Exception msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                // An exception gives Failure. Otherwise the code of the last step that ran is
                // returned.
                return (int)VxUpdateErrors.Failure;
            }

            return (int)vxuErrorID;
        }

        // 
        // This function downloads, authenticates, and then installs.
        // - called on a per individual product update basis.
        // Takes a callback function to incorporate progress update into UI and display to user.
        public int VxDownloadAuthenticateInstallUpdate_BE_GALNODEX(
            string sVxUpdateBaseRegistry,
            string sGuidProductIDOfInterest,
            Action<Object, DownloadProgressChangedEventArgs> progresshandler)
        {
            // Takes no mutex. Telemetry is counted per product GUID, once per call.
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            if (!ValidateParameter("sGuidProductIDOfInterest", sGuidProductIDOfInterest))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;
            VxUTelemetryHelper.Instance.RegistryBasePath = sVxUpdateBaseRegistry;

            try
            {
                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    string sFileToInstall = string.Empty;
                    int iAttempts = 0;
                    // Set to Failure so the loop runs at least once. Retries continue only while
                    // the result is the generic Failure, so Success or any specific code ends
                    // them. Example with a maximum of 3: the results Failure, Failure, Success
                    // mean three DownloadPackage calls, logged as attempts 1 and 2.
                    vxuErrorID = VxUpdateErrors.Failure; // initialize before loop starts
                    while (iAttempts++ < VxUpdateStatics.MAX_ATTEMPTS_FOR_DOWNLOADING_PACKAGES && vxuErrorID == VxUpdateErrors.Failure)
                    {
                        // sFileToInstall comes back through ref and is the file that
                        // authentication and install then use.
                        vxuErrorID = helper.DownloadPackage(progresshandler, sGuidProductIDOfInterest, ref sFileToInstall);
                        if (vxuErrorID != VxUpdateErrors.Success)
                        {
                            string sErr1 = $"\u200BVxDownloadAuthenticateInstallUpdate_BE_V\u200BSR, helper.DownloadPackage: attempt:{iAttempts.ToString()}, failed: {vxuErrorID.ToString()}.";
                            Logger.Instance.LogError(sErr1);
                        }
                    }

                    if (vxuErrorID == VxUpdateErrors.Success)
                    {
                        // Install runs only after authentication succeeds. The codes from these
                        // two helper calls are replaced by FailedAuthentication or
                        // FailedInstallUpdate.
                        if (helper.AuthenticatePackage_BE_GALNODEX(sFileToInstall) == VxUpdateErrors.Success)
                        {
                            if (helper.InstallUpdate(sGuidProductIDOfInterest, sFileToInstall) != VxUpdateErrors.Success)
                            {
                                string sErr1 = $"\u200BVxDownloadAuthenticateInstallUpdate_BE_V\u200BSR: failed to install update: {sFileToInstall}.";
                                Logger.Instance.LogError(sErr1);
                                vxuErrorID = VxUpdateErrors.FailedInstallUpdate;
                            }
                        }
                        else
                        {
                            string sSt02 = $"\u200BVxDownloadAuthenticateInstallUpdate_BE_V\u200BSR: failed to authenticate: {sFileToInstall}, Prod Guid:{sGuidProductIDOfInterest}, URL:{helper._psInfo.sFeedFileURL}.";
                            Logger.Instance.LogInfo(sSt02);
                            vxuErrorID = VxUpdateErrors.FailedAuthentication;
                        }
                    }
                }
                else
                {
                    string sSt02 = $"\u200BVxDownloadAuthenticateInstallUpdate_BE_V\u200BSR, helper.Initialize: failed {vxuErrorID.ToString()}.";
                    Logger.Instance.LogError(sSt02);
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxDownloadAuthenticateInstallUpdate_BE_GALNODEX UI: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                // The product string is turned into a Guid for the per-product counter, here and
                // at the normal exit.
                VxUTelemetryHelper.Instance.IncrementPIDCounter("VxDownloadAuthenticateInstallUpdate_BE_GALNODEX", new Guid(sGuidProductIDOfInterest), (int)VxUpdateErrors.Failure);
                return (int)VxUpdateErrors.Failure;
            }

            if (vxuErrorID != VxUpdateErrors.Success)
            {
                string sErr1 = $"VxDownloadAuthenticateInstallUpdate_BE_GALNODEX UI: retcode: {vxuErrorID.ToString()}";
                Logger.Instance.LogError(sErr1);
            }

            // Counts the final code, whether Success, a download code, or the authentication or
            // install failure.
            VxUTelemetryHelper.Instance.IncrementPIDCounter("VxDownloadAuthenticateInstallUpdate_BE_GALNODEX", new Guid(sGuidProductIDOfInterest), (int)vxuErrorID);
            return (int)vxuErrorID;
        }

        // Reads the available updates already recorded locally; no feed is downloaded.
        public int VxGetListOfAvailableUpdatesReadOnly(
            string sVxUpdateBaseRegistry,
            ref List<AvailableUpdates> listUpdatesAvailable)
        {
            // Reads only what Initialize loaded locally. It takes no mutex and records no
            // telemetry.
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;

            try
            {
                if (string.IsNullOrEmpty(sVxUpdateBaseRegistry))
                {
                    string sErr1 = $"\u200BVxGetListOfAvailableUpdatesReadOnly, reg pass is null or empty.";
                    Logger.Instance.LogError(sErr1);
                    return (int)VxUpdateErrors.FailedToObtainInputParameters;
                }

                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    List<AvailableUpdates> updatesReturned = new List<AvailableUpdates>();
                    // Taken from the available-updates file loaded by Initialize. The caller's
                    // reference is replaced only when Initialize succeeds.
                    updatesReturned = helper.availableUpdatesFile.Updates;
                    listUpdatesAvailable = updatesReturned;
                }
                else
                {
                    string sErr1 = $"\u200BVxGetListOfAvailableUpdatesReadOnly, helper.Initialize failed: {vxuErrorID.ToString()}.";
                    Logger.Instance.LogError(sErr1);
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxGetListOfAvailableUpdatesReadOnly UI: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                return (int)VxUpdateErrors.Failure;
            }

            return (int)vxuErrorID;
        }

        //
        // Passes the product inventory to the calling installer through the inventoryData object,
        // so that the inventory can be kept across an install.
        public int VxGetProductInventoryObject(
            string sVxUpdateBaseRegistry,
            ref IInventoryObject inventoryData)
        {
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;
            try
            {
                // Unlike the other calls, an Initialize failure is not logged here; its code is
                // returned as it is.
                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    // inventoryData is filled through ref only when the helper call is reached.
                    vxuErrorID = helper.GetProductInventoryObject(ref inventoryData);
                }

            }
            catch (Exception e)
            {
                string sErr1 = $"VxGetProductInventoryObject UI: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                vxuErrorID = VxUpdateErrors.Failure;
            }
            return (int)vxuErrorID;
        }

        public int VxGetLogFile(string sVxUpdateBaseRegistry, out string sFileAndPath)
        {
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            // Assigned before validation because C# requires every out parameter to be set before
            // any return, including the early one.
            sFileAndPath = string.Empty;
            VxUpdateErrors vxuErrorID = VxUpdateErrors.Success;

            if (!ValidateParameter("sVxUpdateBaseRegistry", sVxUpdateBaseRegistry))
                return (int)VxUpdateErrors.FailedToObtainInputParameters;

            try
            {
                VxUpdateHelperImpl helper = new VxUpdateHelperImpl(sVxUpdateBaseRegistry);
                vxuErrorID = helper.Initialize();
                if (vxuErrorID == VxUpdateErrors.Success)
                {
                    string sPassed = string.Empty;
                    // The helper's path reaches the caller only on success; otherwise sFileAndPath
                    // stays empty.
                    vxuErrorID = helper.GetLogFilePathAndName(out sPassed);
                    if (vxuErrorID == VxUpdateErrors.Success)
                    {
                        sFileAndPath = sPassed;
                    }
                    else
                    {
                        string sErr1 = $"VxGetLogFile: error code:{vxuErrorID.ToString()}.";
                        Logger.Instance.LogError(sErr1);
                    }
                }
            }
            catch (Exception e)
            {
                string sErr1 = $"VxGetLogFile: error msg: {e.Message}";
                Logger.Instance.LogError(sErr1);
                vxuErrorID = VxUpdateErrors.Failure;
            }
            return (int)vxuErrorID;
        }

        /// <summary>
        /// Does no validation, takes no mutex and builds no helper. It sets the telemetry base
        /// path, reads the XML from the telemetry helper and always returns Success.
        /// </summary>
        public int VxGetApiTelemetryXml(string sVxUpdateBaseRegistry, out string sTelemetryXml)
        {
            Logger.Instance.SetRegistryBase(sVxUpdateBaseRegistry);
            VxUTelemetryHelper.Instance.RegistryBasePath = sVxUpdateBaseRegistry;
            sTelemetryXml = VxUTelemetryHelper.Instance.TelemetryXml;
            return (int)VxUpdateErrors.Success;
        }
    }
}
