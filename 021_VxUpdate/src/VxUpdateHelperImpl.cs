/*
 * Drives a local update cycle against a remote, signed XML feed of baselines, feature packs,
 * hotfixes and alerts. The public constructor checks the registry base path, Initialize reads
 * registry settings and loads the local inventory and available-updates file, and GetUpdateFeed
 * downloads, verifies and parses the feed. CompareToProductUpdateFile_WriteUpdates filters the
 * feed against the inventory and rewrites the available-updates file, which the download, cleanup
 * and install steps then read. InstallUpdate moves a package into a random folder, authenticates
 * and extracts it, and LaunchPatchSetup runs the extracted setup.
 * InstallerUpdateProductInventoryStatus records an install or rollback in the registry and
 * refreshes the in-memory inventory. All steps share _psInfo and the parsed files, so they must
 * run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;        // DllImport
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

using System.Security.Cryptography; 
using System.Security.Cryptography.Xml; 
using System.Security.Cryptography.X509Certificates;


namespace VxUpdate
{
    /// <summary>
    /// Holds one product's settings and parsed files across calls; every helper after Initialize
    /// reads _psInfo, inventoryData, updateFeed and availableUpdatesFile without null checks, so
    /// Initialize must succeed first, and GetUpdateFeed must run before anything that reads
    /// updateFeed.items.
    /// </summary>
    internal class VxUpdateHelperImpl : IVxUpdateHelper
    {
        #region Registry Values
        /// <summary>
        /// Value names under the base registry key passed to the constructor; each is passed to
        /// IVxUpdatePatchRegistry, which resolves it against that key.
        /// </summary>
        private const string sREG_AVAILABLE_UPDATESFILE = "Available Updates File";
        private const string sREG_VALUE_AVAILABLE_UPDATESFILE = "VxAvailableUpdates.xml";
        private const string sREG_FEEDFILEURL = "Feed File URL";
        private const string nREG_BETA = "Beta";
        private const string sREG_DOWNLOADS_PATH = "Downloads Path";
        private const string sREG_VALUE_DOWNLOADS_PATH = "Downloads";
        private const string sREG_LOGGING_LEVEL = "LogLevel";
        private const string sREG_PATCH_OPTIMIZATION = "Patch Optimization";
        private const string sREG_VXUPDATE_BASE_PATH = "VxUpdate Base Path";
        private const string sREG_LANGUAGE_ID = "Language ID";
        private const string sREG_ACTIVE_FEATURE_PACK = "Active Feature Pack Guid";
        private const string sREG_ACTIVE_FEATURE_PACK_SEQUENCE_NUMBER = "Active Feature Pack Sequence Number";
        private const string sREG_ORIGINAL_PRODUCT = "Original Product Guid";
        private const string sREG_ORIGINAL_PRODUCT_FP = "Original Product Feature Pack Number";
        private const string sREG_ORIGINAL_PRODUCT_SEQ = "Original Product Sequence Number";
        private const string sREG_ORIGINAL_PRODUCT_PUBDATE = "Original Product Feature Pack Pub Date";
        private const string sREG_ACTIVE_FEATURE_PACK_NUMBER = "Active Feature Pack Number";
        private const string sREG_ACTIVE_FEATURE_PACK_PUB_DATE = "Active Feature Pack Pub Date";
        #endregion

        /// <summary>
        /// Settings read from the registry; the public constructor fills only
        /// sVxUpdateBaseRegistry, and ReadApplicationSpecificSettings fills the rest.
        /// </summary>
        internal ProductSpecificInfo _psInfo = null;
        /// <summary>
        /// Installed state (original product guid, feature pack guid, number, sequence and hotfix
        /// list); loaded in InitializeFiles and refreshed in InstallerUpdateProductInventoryStatus.
        /// </summary>
        internal IInventoryObject inventoryData = null;
        /// <summary>
        /// Parsed feed items; filled only when GetUpdateFeed parses a verified download through
        /// updateFeedParser.
        /// </summary>
        internal UpdateFeedFile updateFeed = null;
        internal XMLParserInterface updateFeedParser = null;
        /// <summary>
        /// In-memory copy of the local available-updates file; availableFileParser reads it at
        /// startup and writes it back after filtering and downloading, so the two must always refer
        /// to the same object.
        /// </summary>
        internal AvailableUpdatesFile availableUpdatesFile = null;
        internal IAvailableUpdatesFileParser availableFileParser = null;

        private VxUpdateHelperImpl()
        {
            //cannot create an Interface without information
            this.Reset();
        }

        /// <summary>
        /// Reset runs before the assignment because it clears _psInfo; reversing the two lines
        /// would leave InitializeFiles with a null settings object.
        /// </summary>
        private VxUpdateHelperImpl(ProductSpecificInfo info)
        {
            this.Reset();
            _psInfo = info;
            this.InitializeFiles();
        }

        /// <summary>
        /// Only checks that the registry is usable; settings and files are loaded later by
        /// Initialize, which callers must call before any other method.
        /// </summary>
        public VxUpdateHelperImpl(string sVxUpdateBaseRegistry)
        {
            Reset();
            _psInfo = new ProductSpecificInfo();
            _psInfo.sVxUpdateBaseRegistry = sVxUpdateBaseRegistry;

            //Create Registry abstraction instance
            IVxUpdatePatchRegistry objPatchRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);

            //check base path
            string sBasePath = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_VXUPDATE_BASE_PATH);
            // When the base path value is missing, it is rebuilt from the folder of the Available
            // Updates File value and written back. Example: a value of
            // X:\Data\VxAvailableUpdates.xml gives X:\Data\ with the trailing backslash appended
            // below.
            if (string.IsNullOrEmpty(sBasePath))
            {
                //PATCH: It was discovered that version of VxUpdate installed on Win was not registering VxUpdate Base Path correctly
                //we will attempt to fix the registry here and then read it again.
                //attempt to fix the registry
                string sAvailableUpdateFile = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_AVAILABLE_UPDATESFILE);
                string sErrorString = string.Empty;
                // Without the available-updates value there is nothing to derive the base path
                // from, so construction fails.
                if (string.IsNullOrEmpty(sAvailableUpdateFile))
                {
                    sErrorString = "VxUpdate registry settings were not found.";
                    throw new Exception(sErrorString);
                }

                string sFolderPath = Path.GetDirectoryName(sAvailableUpdateFile);
                sFolderPath += "\\";
                objPatchRegistry.SetRegSettingsValue(VxUpdateHelperImpl.sREG_VXUPDATE_BASE_PATH, sFolderPath);
                // Reads the value back instead of trusting the write, so the constructor throws
                // unless the registry really holds a non-empty base path.
                string sNewPath = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_VXUPDATE_BASE_PATH);
                if (string.IsNullOrEmpty(sNewPath))
                {
                    //sad news is that we could not fix the registry
                    sErrorString = "Unable to set vxupdate base path.";
                    throw new Exception(sErrorString);
                }
                //we could fix the registry, so we will continue our business quietly
            }

            //set telemetry registry path
            VxUTelemetryHelper.Instance.RegistryBasePath = sVxUpdateBaseRegistry;
        }

        /// <summary>
        /// Settings must be read before InitializeFiles, which uses the paths they set; any status
        /// other than Success from the first step skips file setup.
        /// </summary>
        public VxUpdateErrors Initialize()
        {
            VxUpdateErrors status = VxUpdateErrors.Success;

            status = ReadApplicationSpecificSettings();
            if (status == VxUpdateErrors.Success)
            {
                status = InitializeFiles();
            }

            return status;
        }

        /// <summary>
        /// Always returns Success; missing registry values are stored as whatever
        /// IVxUpdatePatchRegistry returns for them.
        /// </summary>
        public VxUpdateErrors ReadApplicationSpecificSettings()
        {
            VxUpdateErrors status = VxUpdateErrors.Success;

            //Create Registry abstraction instance
            IVxUpdatePatchRegistry objPatchRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);

            _psInfo.sVxUpdateBasePath = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_VXUPDATE_BASE_PATH);
            _psInfo.sAvailableUpdateFile = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_AVAILABLE_UPDATESFILE);
            _psInfo.sDownloadsPath = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_DOWNLOADS_PATH);
            _psInfo.sLanguageID = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_LANGUAGE_ID);
            _psInfo.nLogLevel = objPatchRegistry.GetRegSettingsIntValue(VxUpdateHelperImpl.sREG_LOGGING_LEVEL);
            _psInfo.nPatchOptimization = objPatchRegistry.GetRegSettingsIntValue(VxUpdateHelperImpl.sREG_PATCH_OPTIMIZATION);

            _psInfo.nBeta = objPatchRegistry.GetRegSettingsIntValue(VxUpdateHelperImpl.nREG_BETA);
            // Only the exact value 1 selects the beta feed; every ".xml" in the URL is replaced,
            // so feed.xml becomes feed.Beta.xml.
            if (_psInfo.nBeta == 1)
            {
                // If it is Beta, append .Beta to any xml file in registry settings
                string sFeedFileURL = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_FEEDFILEURL);
                _psInfo.sFeedFileURL = sFeedFileURL.Replace(".xml", ".Beta.xml");
            }
            else
            {
                _psInfo.sFeedFileURL = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_FEEDFILEURL);
            }

            return status;
        }

        /// <summary>
        /// Creates the base and download folders, loads inventory, and loads and parses the local
        /// available-updates file. The status from LoadFile only decides whether ParseFile runs; it
        /// is then overwritten with Success, so a missing available-updates file still lets
        /// initialization succeed with an empty update list.
        /// </summary>
        private VxUpdateErrors InitializeFiles()
        {
            // create the content directory (if necessary)
            string contentDir = _psInfo.sVxUpdateBasePath;
            if (!SystemCalls.Instance.DirectoryExists(contentDir))
            {
                SystemCalls.Instance.CreateDirectory(contentDir);
            }

            VxUpdateErrors status = VxUpdateErrors.Success;

            //Setup local inventory data
            inventoryData = VxUpdateFactory.Instance.CreateInventoryObject();
            // Reads the installed-state values from the same registry root used for the settings.
            inventoryData.Init(_psInfo.sVxUpdateBaseRegistry);

            if (status != VxUpdateErrors.Failure)
            {
                //read the local product updates (available updates?)
                availableUpdatesFile = new AvailableUpdatesFile();
                // The parser is bound to availableUpdatesFile, so later WriteFile calls persist
                // whatever list that object holds at that moment.
                availableFileParser = VxUpdateFactory.Instance.CreateAvailableUpdatesFileParser(availableUpdatesFile);
                status = availableFileParser.LoadFile(_psInfo.sAvailableUpdateFile);
                if (status != VxUpdateErrors.Failure)
                {
                    availableFileParser.ParseFile();
                }

                //create class to parse update feed file.
                updateFeed = new UpdateFeedFile();
                // Only creates the feed parser; the feed itself is downloaded and parsed in
                // GetUpdateFeed.
                updateFeedParser = VxUpdateFactory.Instance.CreateUpdateFeedParser(updateFeed);

                // create the download directory (if necessary)
                if (!Directory.Exists(_psInfo.sDownloadsPath))
                {
                    Directory.CreateDirectory(_psInfo.sDownloadsPath);
                }

                // create the reg downloads key value (only if the directory exists)
                IVxUpdatePatchRegistry objPatchReg = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);
                // Runs after the download folder is created, as the comment above requires.
                objPatchReg.CheckKeyList(_psInfo.sDownloadsPath);

                status = VxUpdateErrors.Success;
            }
            else
            {
                status = VxUpdateErrors.FailedToLoadInventoryFile;
            }
            return status;
        }

        /// <summary>
        /// Clears the settings and parsed files but leaves inventoryData and the parsers in place;
        /// calling it on an initialized object leaves the other methods without _psInfo.
        /// </summary>
        public void Reset()
        {
            _psInfo = null;
            updateFeed = null;
            availableUpdatesFile = null;
        }



        #region Helper_Methods
        /// <summary>
        /// Downloads the feed to a temporary file, verifies its signature, and parses it into
        /// updateFeed. A first download that completes but fails verification is tried once more;
        /// an exception on either attempt returns GetUpdateFeedFailure at once. Two failed
        /// verifications return GetUpdateFeedFailureCorrupt. The finally block deletes the
        /// temporary file on every return path, so parsing must finish inside the try.
        /// </summary>
        public VxUpdateErrors GetUpdateFeed()
        {
            string sXMLMsg;
            bool IsValid = false;
            // GetTempFileName creates an empty file under the user's temp folder; the download
            // overwrites it.
            string sLocalFeedFile = Path.GetTempFileName();

            try
            {
                try
                {
                    // Exceptions reaching here include download errors and any XML or IO error
                    // from VerifyXmlFile, which catches only CryptographicException.
                    IsValid = DownloadAndVerifyFeed(sLocalFeedFile);
                }
                catch(Exception e)
                {
                    sXMLMsg = string.Format("GetUpdateFeed: VerifyXmlFile Exception - {0}, URL:{1}.",e.Message,_psInfo.sFeedFileURL);
                    Logger.Instance.LogError(sXMLMsg);

                    return VxUpdateErrors.GetUpdateFeedFailure;
                }

                if (IsValid == false)
                {
                    try
                    {
                        IsValid = DownloadAndVerifyFeed(sLocalFeedFile);
                    }
                    catch (Exception e)
                    {
                        sXMLMsg = string.Format("GetUpdateFeed: VerifyXmlFile Exception - {0}, URL:{1}.", e.Message, _psInfo.sFeedFileURL);
                        Logger.Instance.LogError(sXMLMsg);

                        return VxUpdateErrors.GetUpdateFeedFailure;
                    }
                }

                if (IsValid == false)
                {
                    sXMLMsg = string.Format("GetUpdateFeed: {0} is corrupt.", _psInfo.sFeedFileURL);
                    Logger.Instance.LogError(sXMLMsg);

                    return VxUpdateErrors.GetUpdateFeedFailureCorrupt;
                }
                else
                {
                    // Loading and parsing happen before the finally block deletes the local copy.
                    VxUpdateErrors status = updateFeedParser.LoadFile(sLocalFeedFile);
                    if (status != VxUpdateErrors.Failure)
                    {
                        try
                        {
                            updateFeedParser.ParseFile();
                        }
                        catch (Exception e)
                        {
                            string msg = string.Format("GetUpdateFeed: Parse Exception - {0}", e.Message);
                            Logger.Instance.LogError(msg);

                            string url = string.Format("GetUpdateFeed: Url:{0}", _psInfo.sFeedFileURL);
                            Logger.Instance.LogError(url);

                            return VxUpdateErrors.GetUpdateFeedFailure;
                        }
                    }
                    else
                    {
                        string sLog = string.Format("GetUpdateFeed: failed to load update feed file from {0}.", _psInfo.sFeedFileURL);
                        Logger.Instance.LogError(sLog);
                        return VxUpdateErrors.GetUpdateFeedFailure;
                    }
                }
                return VxUpdateErrors.Success;
            }
            finally
            {
                File.Delete(sLocalFeedFile);
            }
        }

        /// <summary>
        /// Overwrites sLocalFeedFile with the content at the feed URL and returns VerifyXmlFile's
        /// result; exceptions propagate to GetUpdateFeed.
        /// </summary>
        private bool DownloadAndVerifyFeed(string sLocalFeedFile)
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(_psInfo.sFeedFileURL, sLocalFeedFile);
            }
            return VerifyXmlFile(sLocalFeedFile);
        }

        //List of titles for available updates. 
        public string GetCSVListOfAvailableUpdates()
        {
            string csvList = string.Empty;
            StringBuilder sbCSVList = new StringBuilder();
            sbCSVList.Clear();
            var availCount = availableUpdatesFile.Updates.Count;
            foreach (AvailableUpdates item in availableUpdatesFile.Updates)
            {
                // Counts down so the last item is recognized when availCount reaches 0 and gets no
                // trailing comma.
                --availCount;
                string sFormat;
                if (availCount == 0)
                    sFormat = string.Format("{0}", item.Title);
                else
                    sFormat = string.Format("{0},", item.Title);

                sbCSVList.AppendLine(sFormat);
            }

            if (availableUpdatesFile.Updates.Count > 0)
                csvList = sbCSVList.ToString();
            else
                csvList = string.Empty;

            return csvList;
        }

        /// <summary>
        /// Baselines count as installed when they match either the original product guid or the
        /// feature pack guid; any item matching the installed feature pack guid counts; hotfixes
        /// count only when they belong to the installed feature pack number and their guid is in
        /// HotFixList. Example: installed FP 3 with hotfix H in its list makes hotfix H of FP 3
        /// installed, while a hotfix with guid H listed under FP 2 is not.
        /// </summary>
        protected bool IsUpdateInstalled(UpdateInfo item)
        {
            bool isInstalled = false;

            //is this item [ baseline, hotfix, or fp ]
            if (item.type == UpdateType.Baseline)
            {
                //is this item already installed [ original product or fp guid ]
                if (item.updateGuid == inventoryData.OriginalProductGuid ||
                    item.updateGuid == inventoryData.FeaturePackGuid)
                    return true;
            }
            if (item.updateGuid == inventoryData.FeaturePackGuid)
                return true;

            if (item.updateGuid != inventoryData.FeaturePackGuid &&
                item.featurePackNumber == inventoryData.FeaturePackNumber &&
                item.type == UpdateType.HotFix)
            {
                foreach (Guid hotFixGuid in inventoryData.HotFixList)
                {
                    if (hotFixGuid == item.updateGuid)
                        return true;
                }
            }

            return isInstalled;
        }

        /// <summary>
        /// Returns the first entry of the previously saved available-updates list with the same
        /// guid, or null; the caller uses it only to carry over cache details.
        /// </summary>
        protected AvailableUpdates GetExistingAvailableUpdates(UpdateInfo item)
        {
            foreach (AvailableUpdates existitem in availableUpdatesFile.Updates)
            {
                if (existitem.Guid == item.updateGuid)
                {
                    return existitem;
                }
            }

            return null;
        }

        /// <summary>
        /// Tracks the feed's newest feature pack as items are seen in feed order. A higher feature
        /// pack number replaces the tracked item outright; a higher sequence number within the same
        /// feature pack number replaces it and, when patch optimization is on, removes the older
        /// entry from availableUpdates. Example: tracked FP 3 seq 10 and item FP 3 seq 12 drop the
        /// seq 10 entry and track the seq 12 item.
        /// </summary>
        protected void GetLatestFeaturePackAvailable(UpdateInfo item, IList<AvailableUpdates> availableUpdates, ref UpdateInfo latestFeaturePackAvailable)
        {
            if (latestFeaturePackAvailable == null || item.featurePackNumber > latestFeaturePackAvailable.featurePackNumber)
            {
                latestFeaturePackAvailable = item;
            }
            // After the first branch replaces the tracked item with this item, the comparison is
            // against itself and the sequence test fails, so the removal runs only for a
            // same-number, newer-sequence item.
            if (item.featurePackNumber == latestFeaturePackAvailable.featurePackNumber &&
                item.SequenceNumber > latestFeaturePackAvailable.SequenceNumber)
            {
                AvailableUpdates fpPreviousItem = null;

                //remove the prior FP item from 
                foreach (AvailableUpdates availableItem in availableUpdates)
                {
                    // The current item has not been added to the list yet, so this search can only
                    // find an earlier feature pack entry.
                    if (availableItem.Guid == latestFeaturePackAvailable.updateGuid)
                    {
                        fpPreviousItem = availableItem;
                        break;
                    }
                }
                if (fpPreviousItem != null && _psInfo.nPatchOptimization != 0)
                {
                    availableUpdates.Remove(fpPreviousItem);
                }

                latestFeaturePackAvailable = item;
            }
        }

        /// <summary>
        /// Starts from removal and keeps an update only if its guid is still in the feed; every
        /// later rule can only switch removal on, never off. Protected items (non-empty betaKey)
        /// and installed baselines are dropped, alerts at or below the last alert sequence number
        /// are dropped, and feature packs and hotfixes are dropped when they target an older
        /// feature pack than the newest available one and not the installed one. Example: installed
        /// FP 2, newest FP 4: a hotfix for FP 3 is dropped, one for FP 2 is kept.
        /// </summary>
        protected bool AvailableUpdateShouldBeRemoved(AvailableUpdates availableUpdate, UpdateInfo latestFeaturePackAvailable, int lastAlertSequenceNumber)
        {
            bool removeUpdate = true;

            foreach (var item in updateFeed.items)
            {
                if (availableUpdate.Guid == item.updateGuid)
                {
                    removeUpdate = false;
                    break; //break if we found the guid in the feed file.
                }
            }

            //remove the item if this is a protected build
            if (!string.IsNullOrEmpty(availableUpdate.betaKey)) //dont display protected patches
            {
                removeUpdate = true;
            }

            //remove the item if any of the following apply
            if (availableUpdate.Type == UpdateType.Baseline)
            {
                //the item is already installed, don't keep it in the available folder anymore
                if (availableUpdate.Guid == inventoryData.OriginalProductGuid ||
                    availableUpdate.Guid == inventoryData.FeaturePackGuid)
                {
                    removeUpdate = true;
                }
            }
            else if (availableUpdate.Type == UpdateType.Alert)
            {
                //the item is already installed
                if (availableUpdate.SequenceNumber <= lastAlertSequenceNumber)
                {
                    removeUpdate = true;
                }
            }
            else if (availableUpdate.Type == UpdateType.FeaturePack || availableUpdate.Type == UpdateType.HotFix)
            {
                //the item is not the target FP
                //latestFeaturePackAvailable can be null if we don't have any FP availableUpdates
                if (latestFeaturePackAvailable != null)
                {
                    if (availableUpdate.FeaturePackNumber < latestFeaturePackAvailable.featurePackNumber &&
                        availableUpdate.FeaturePackNumber != inventoryData.FeaturePackNumber)
                    {
                        removeUpdate = true;
                    }
                }
                else
                {
                    // With no feature pack available at all, only items for the installed feature
                    // pack number survive.
                    if (availableUpdate.FeaturePackNumber != inventoryData.FeaturePackNumber)
                        removeUpdate = true;
                }

                //the item is already installed
                if (availableUpdate.FeaturePackNumber == inventoryData.FeaturePackNumber &&
                    availableUpdate.Type == UpdateType.FeaturePack)
                {
                    if (availableUpdate.Guid == inventoryData.FeaturePackGuid)
                    {
                        removeUpdate = true;
                    }
                    else if (availableUpdate.SequenceNumber <= inventoryData.FeaturePackSequenceNumber)
                    {
                        removeUpdate = true;
                    }
                }
            }

            return removeUpdate;
        }

        /// <summary>
        /// Compares the parsed feed with the installed inventory and replaces the available-updates
        /// file with the updates that still apply. It first locates the installed build in the
        /// feed, then uses that build's sequence number as a floor, skips installed or older items,
        /// copies cache details from the previous list, and optionally prunes with
        /// AvailableUpdateShouldBeRemoved. numPatchesAvailable is the count written; it is left
        /// untouched when the original product is not in the feed.
        /// </summary>
        public VxUpdateErrors CompareToProductUpdateFile_WriteUpdates(ref int numPatchesAvailable)
        {
            string sMsgLog = string.Empty;
            Guid existingGuid = System.Guid.Empty;
            bool OriginalProductGuidFoundInFeed = false;
            bool FeaturePackGuidFoundInFeed = false;
            bool currentBuildIsSuppressed = false; //Is the current build suppressed from getting patches

            // existingGuid becomes the installed feature pack guid when the feed lists it; the
            // original product guid is used only when no feature pack is installed.
            foreach (var availableItemTmp in updateFeed.items)
            {
                if (inventoryData.FeaturePackGuid == availableItemTmp.updateGuid)
                {
                    existingGuid = inventoryData.FeaturePackGuid;
                    FeaturePackGuidFoundInFeed = true;
                }
                else if (inventoryData.FeaturePackGuid == System.Guid.Empty &&
                   inventoryData.OriginalProductGuid == availableItemTmp.updateGuid)
                {
                    existingGuid = inventoryData.OriginalProductGuid;
                }

                if (inventoryData.OriginalProductGuid == availableItemTmp.updateGuid)
                {
                    OriginalProductGuidFoundInFeed = true;
                }
            }

            if (existingGuid != Guid.Empty)
            {
                sMsgLog = string.Format("Current-installed build's Guid [{0}] found in feed file. Orig Guid:{1}: FP Guid:{2}: URL used:{3}:",
                                            existingGuid,
                                            inventoryData.OriginalProductGuid, 
                                            inventoryData.FeaturePackGuid,
                                            _psInfo.sFeedFileURL);
                Logger.Instance.LogInfo(sMsgLog);

                //See if we need to update the registry
                if (OriginalProductGuidFoundInFeed == false)
                {
                    if (FeaturePackGuidFoundInFeed == true)
                    {
                        sMsgLog = string.Format("OriginalProductGuid is updated to [{0}]. Previous Orig Guid:{1}: FP Guid:{2}:",
                           inventoryData.FeaturePackGuid,
                           inventoryData.OriginalProductGuid,
                           inventoryData.FeaturePackGuid);
                        Logger.Instance.LogInfo(sMsgLog);
                        inventoryData.OriginalProductGuid = inventoryData.FeaturePackGuid;
                    }
                }

                //Check if the current build is suppressed from getting patches
                foreach (UpdateInfo item in updateFeed.items)
                {
                    // A SuppressUpdates value of 1 on the installed build's entry limits the list
                    // below to alerts.
                    if (item.updateGuid == existingGuid)
                    {
                        if (1 == item.SuppressUpdates)
                        {
                            currentBuildIsSuppressed = true;
                            sMsgLog = string.Format("The existing build version {0} has been suppressed from getting updates via VxUpdate.", item.buildVersion);
                            Logger.Instance.LogInfo(sMsgLog);
                        }
                    }
                }
            }
            else
            {
                sMsgLog = "Current-installed build's Guid is not found in feed file.";
                Logger.Instance.LogInfo(sMsgLog);
            }

            //Find current build's sequence in feed file
            bool bFoundBaseGuidInFeed = false;
            int nSeqOfCurrentBuild = 0;
            foreach (UpdateInfo item in updateFeed.items)
            {
                if (item.updateGuid == inventoryData.OriginalProductGuid)
                {
                    nSeqOfCurrentBuild = item.SequenceNumber;
                    bFoundBaseGuidInFeed = true;
                    break;
                }
            }

            //guid might not be found, return with no available udpates
            if (!bFoundBaseGuidInFeed)
            {
                sMsgLog = string.Format("WARNING: OriginalProductGUID not found in update Feed file. Orig Guid:{0}: URL used:{1}:",
                    inventoryData.OriginalProductGuid,
                    _psInfo.sFeedFileURL);
                Logger.Instance.LogInfo(sMsgLog);
                return VxUpdateErrors.Success;
            }

            //Put updates in a temporary list before being persisted to the Available file
            //Serves as a reference to needed Patch updates
            List<AvailableUpdates> UpdatesNeeded = new List<AvailableUpdates>();

            //keep track of the latest FP
            UpdateInfo latestFeaturePackAvailable = null;

            //iterate through the update feed
            numPatchesAvailable = 0;
            foreach (UpdateInfo item in updateFeed.items)
            {
                //throw out anything that the product's feature pack tells us to 
                //Except currentIndex that is == original product's sequence number of the original
                //product indicates what entries are OK in the update feed file
                if (item.SequenceNumber <= nSeqOfCurrentBuild)
                {
                    //for any update to be displayed in UI, need to be newer than currently installed version.
                    //Or, atleast be greater than OR equal to current sequence. 
                    //ex. we should throw out baseline = 103and FeaturePack = 101
                    if (item.type == UpdateType.FeaturePack || item.type == UpdateType.HotFix)
                    {
                        sMsgLog = string.Format("Tossing item: {0} : Guid: {1}, Seq:{2} because seq is less than or equal to installed BASE.",
                                    item.type.ToString(),
                                    item.updateGuid.ToString(),
                                    item.SequenceNumber.ToString());
                        Logger.Instance.LogInfo(sMsgLog);
                        continue;
                    }
                }

                bool isInstalled = IsUpdateInstalled(item);
                
                if (!isInstalled)
                {
                    // Feature packs and hotfixes for an older feature pack number than the
                    // installed one are skipped without logging.
                    if (item.featurePackNumber < inventoryData.FeaturePackNumber &&
                        item.type != UpdateType.Baseline &&
                        item.type != UpdateType.Alert)
                    {
                        continue;
                    }

                    //Determine if this is an existing available updates.
                    AvailableUpdates prevUpdate = GetExistingAvailableUpdates(item);

                    //obtain an instance of the Available update file and the Update item
                    AvailableUpdates availableItem = new AvailableUpdates(item);

                    //determine if dependencies are met
                    availableItem.IsMeetsDependencies = checkDependencies(availableItem.DependencyGuids);

                    // Carries forward the cache state so a package already downloaded is not
                    // fetched again by DownloadAllAvailableUpdatePackages.
                    if (prevUpdate != null)
                    {
                        //Copy existing cache information to the new Update.
                        availableItem.IsCached = prevUpdate.IsCached;
                        availableItem.CacheDownloadPath = prevUpdate.CacheDownloadPath;
                        availableItem.CacheDownloadTime = prevUpdate.CacheDownloadTime;
                    }

                    //keep track of the latest FP
                    if (item.type == UpdateType.FeaturePack)
                    {
                        // Runs before this item is added, and runs even for suppressed builds, so
                        // the newest feature pack is tracked regardless of what is listed.
                        GetLatestFeaturePackAvailable(item, UpdatesNeeded, ref latestFeaturePackAvailable);
                    }

                    //add product custom flags to the available update
                    foreach (var productCustomFlag in item.ProductCustomFlags)
                    {
                        availableItem.ProductCustomFlags.Add(productCustomFlag);
                    }

                    //Since the current build is suppressed, we will only add alerts not p.Packages
                    if (!currentBuildIsSuppressed || item.type == UpdateType.Alert)
                    {
                        UpdatesNeeded.Add(availableItem);
                    }
                }// installed
            } // foreach

            //only keep the available updates that should be re-evaluated
            List<AvailableUpdates> UpdatesToRemove = new List<AvailableUpdates>();

            // Pruning runs only when Patch Optimization is non-zero; otherwise every collected
            // update is written.
            if (_psInfo.nPatchOptimization != 0)
            {
                IVxUpdatePatchRegistry objPatchRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);

                // Removals are collected first and applied after the loop because a List cannot be
                // changed while it is being enumerated.
                foreach (AvailableUpdates availableItem in UpdatesNeeded)
                {
                    // The last alert sequence number is read from the registry once per item.
                    bool removeUpdate = AvailableUpdateShouldBeRemoved(availableItem,
                                                                        latestFeaturePackAvailable,
                                                                        objPatchRegistry.GetLastAlertSequenceNumber());
                    if (removeUpdate)
                    {
                        UpdatesToRemove.Add(availableItem);
                    }
                }

                foreach (AvailableUpdates availableItem in UpdatesToRemove)
                {
                    UpdatesNeeded.Remove(availableItem);
                }
            }

            //Persist the list of available updates
            availableUpdatesFile.Updates = UpdatesNeeded;
            availableFileParser.WriteFile(_psInfo.sAvailableUpdateFile);
            numPatchesAvailable = availableUpdatesFile.Updates.Count;

            return VxUpdateErrors.Success;
        }

        /// <summary>
        /// Every dependency must match the installed feature pack guid or a guid in HotFixList; the
        /// first unmet one stops the search and returns false. An empty list returns true. Example:
        /// dependencies {FP, H1} with FP installed and H1 in the hotfix list succeed; adding H2
        /// fails.
        /// </summary>
        private bool checkDependencies(List<Guid> dependencies)
        {
            bool dependenciesMet = true;

            foreach (Guid depGuid in dependencies)
            {
                bool depFound = false;

                //check baseline guid (since a hotfix may have a dependency on a feature pack)
                if (inventoryData.FeaturePackGuid == depGuid)
                {
                    depFound = true;
                }

                //check hotfix guids
                foreach (Guid productGuid in inventoryData.HotFixList)
                {
                    if (productGuid == depGuid || inventoryData.FeaturePackGuid == depGuid)
                    {
                        depFound = true;
                        break;
                    }
                }

                if (depFound == false)
                {
                    dependenciesMet = false;
                    break;
                }
            }

            return dependenciesMet;
        }

        /// <summary>
        /// Tries each uncached update up to MAX_ATTEMPTS_FOR_DOWNLOADING_PACKAGES times, retrying
        /// only while DownloadPackage reports FailedDownload and sleeping 10 seconds after every
        /// non-success, including the last attempt. Any other failure status ends the loop after
        /// one sleep. The available-updates file is written afterwards to keep cache details, and
        /// the method always returns Success.
        /// </summary>
        public VxUpdateErrors DownloadAllAvailableUpdatePackages(Action<Object, DownloadProgressChangedEventArgs> progresshandler)
        {
            foreach (AvailableUpdates item in availableUpdatesFile.Updates)
            {
                string filePathPackageDownloaded = "";

                if (!item.IsCached)     // Has the current patch already been cached?
                {
                    int counter = 0;
                    VxUpdateErrors status = VxUpdateErrors.FailedDownload;
                    while (counter++ < VxUpdateStatics.MAX_ATTEMPTS_FOR_DOWNLOADING_PACKAGES 
                        && status == VxUpdateErrors.FailedDownload) // Have we exhausted all download retry attempts?
                    {
                        status = DownloadPackage(progresshandler, item.Guid.ToString(), ref filePathPackageDownloaded);
                        if (status == VxUpdateErrors.Success)
                        {
                            // Package is set only on success; a failed item keeps its previous
                            // value.
                            item.Package = filePathPackageDownloaded;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(10 * 1000);
                        }
                    }
                }
            }

            // Save any updated cache information in the updates file.
            availableFileParser.WriteFile(_psInfo.sAvailableUpdateFile);

            //Ignore download patch failure
            return VxUpdateErrors.Success;
        }

        /// <summary>
        /// Searches the parsed feed, not the available-updates file, so GetUpdateFeed must have
        /// run. The first item with the guid decides the result: a missing language returns
        /// InvalidLanguageID, and no matching item returns Failure. The Guid constructor throws
        /// FormatException for a string that is not a guid.
        /// </summary>
        public VxUpdateErrors GetReleaseNotePath(string sGuidProductIDOfInterest, string sLanguage, ref string sReleaseNotePath)
        {
            //convert the string into a Guid
            Guid productGuid = new Guid(sGuidProductIDOfInterest);

            //search all available updates for the Guid
            foreach (UpdateInfo item in updateFeed.items)
            {
                if (item.updateGuid.CompareTo(productGuid) == 0)
                {
                    //found the item, now check for release notes in the desired language
                    string sReleaseNote = "";
                    if (item.ReleaseNotes.TryGetValue(sLanguage, out sReleaseNote))
                    {
                        //found the release note that we are looking for!
                        sReleaseNotePath = sReleaseNote;
                        return VxUpdateErrors.Success;
                    }
                    else
                    {
                        //oops, this is an error case
                        string sErrorMsgForLogging = string.Format("GetReleaseNotePath tryGetValue for :{0}: failed. returning invalid languageID",
                                                                     sLanguage);
                        Logger.Instance.LogError(sErrorMsgForLogging);
                        
                        return VxUpdateErrors.InvalidLanguageID;
                    }
                }
            }
            string sErrorMsgForLogging2 = string.Format("GetReleaseNotePath, the updateFeed file did not a product guid to find the release note link: {0}, language:{1}.",
                                                                     sGuidProductIDOfInterest, sLanguage);
            Logger.Instance.LogError(sErrorMsgForLogging2);

            return VxUpdateErrors.Failure;
        }

        /// <summary>
        /// Looks the guid up in the available-updates list. A cached item returns its cached path,
        /// an item with no URL returns Success with sFilePathToDownloadFile unchanged, and anything
        /// else is passed to FileDownloader. A guid not in the list returns FailedDownload.
        /// </summary>
        public VxUpdateErrors DownloadPackage(Action<Object, DownloadProgressChangedEventArgs> progresshandler, string sGuidProductIDOfInterest, ref string sFilePathToDownloadFile)
        {
            //convert the string into a Guid
            Guid productGuid = new Guid(sGuidProductIDOfInterest);

            //search all available updates for the Guid
            bool bFound = false;
            foreach (AvailableUpdates item in availableUpdatesFile.Updates)
            {
                if (item.Guid.CompareTo(productGuid) == 0)
                {
                    //if the patch is already cached, no further downloading is necessary
                    if (item.IsCached)
                    {
                        sFilePathToDownloadFile = item.CacheDownloadPath;
                        return VxUpdateErrors.Success;
                    }

                    //If there is no URL, Log and treat it as success.
                    if(string.IsNullOrEmpty(item.downloadURL))
                    {
                        string sLogBlanks = string.Format("DownloadPackage, request for productID:{0}, but URL was null or empty. Treating as success.", sGuidProductIDOfInterest);
                        Logger.Instance.LogInfo(sLogBlanks);
                        return VxUpdateErrors.Success;
                    }
                    //Download the update here.
                    return FileDownloader.Instance.DownloadUpdate(item, _psInfo.sDownloadsPath, progresshandler, ref sFilePathToDownloadFile);
                }
            }

            //get the proper return value
            if (!bFound)
            {
                string sErrorNotFound = string.Format("The update does not exist in the Update Feed File. Update GUID: {0}", productGuid);
                Logger.Instance.LogError(sErrorNotFound);
            }
            return VxUpdateErrors.FailedDownload;
        }

        /// <summary>
        /// Returns the name unchanged if no such file exists, otherwise the first free numbered
        /// variant in the same folder; pkg.exe becomes pkg (1).exe, or pkg (2).exe if that is taken
        /// as well.
        /// </summary>
        private string GetNewFilename(string filename)
        {
            if (File.Exists(filename))
            {
                string folder = Path.GetDirectoryName(filename);
                string file = Path.GetFileNameWithoutExtension(filename);
                string extension = Path.GetExtension(filename);
                int i = 1;
                do
                {
                    filename = Path.Combine(folder, file + " (" + (i++) + ")" + extension);
                }
                while (File.Exists(filename));
            }

            return filename;
        }

        /// <summary>
        /// Deletes every file in the download folder whose name differs from the last segment of
        /// each available update's download URL; a URL ending in /patch.exe keeps patch.exe. With
        /// an empty update list every file goes. Each file has its own try block, so one failed
        /// delete is logged and the rest are still processed.
        /// </summary>
        public void CleanupOldPackages()
        {
            string downloadPath = _psInfo.sDownloadsPath;
            try
            {
                // create the content directory (if necessary)
                if (!SystemCalls.Instance.DirectoryExists(downloadPath))
                {
                    SystemCalls.Instance.CreateDirectory(downloadPath);
                }

                string[] files = SystemCalls.Instance.GetFiles(downloadPath);
                if (files.Length > 0)
                {
                    foreach (string file in files)
                    {
                        try
                        {
                            bool keepFile = false;
                            foreach (AvailableUpdates item in availableUpdatesFile.Updates)
                            {
                                string fileName = SystemCalls.Instance.GetFileName(file);
                                string urlFileName = SystemCalls.Instance.GetFileName(item.downloadURL);
                                if (fileName == urlFileName)
                                {
                                    keepFile = true;
                                    break;
                                }
                            }

                            // clean up any "extra" packages in the Downloads directory
                            if (!keepFile && SystemCalls.Instance.FileExists(file))
                            {
                                SystemCalls.Instance.FileDelete(file);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Instance.LogError("Exception in CleanupOldPackages: " + ex.Message);
                        }
                    } //foreach
                } //if
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError("Exception in CleanupOldPackages: " + ex.Message);
            }
        }

        #region CleanupOrphanedTempFolder

        /// <summary>
        /// For each available update, reads a registry value named by its guid that holds a
        /// temporary folder name written by InstallUpdate. When the value is non-empty, the folder
        /// under the download path is deleted recursively if it exists, and the registry value is
        /// removed either way.
        /// </summary>
        public void CleanupOrphanedTempFolder(string patchGuid)
        {
            IVxUpdatePatchRegistry objPatchRegistry =
                VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);

            // Extracting installed patches Guids
            Guid guidInstalledPatch = System.Guid.Empty;
            string sTempFolderName = string.Empty;
            string sTempFolderPath = string.Empty;

            foreach (AvailableUpdates item in availableUpdatesFile.Updates)
            {
                guidInstalledPatch = item.Guid;

                //Create the key to read temporary folder name for current patch
                sTempFolderName = objPatchRegistry.GetRegSettingsStringValue(guidInstalledPatch.ToString());

                // An empty value means no temporary folder was recorded for that update.
                if (sTempFolderName.Length > 0)
                {
                    sTempFolderPath = _psInfo.sDownloadsPath + "\\" + sTempFolderName;

                    if (SystemCalls.Instance.DirectoryExists(sTempFolderPath))
                    {
                        // Delete temporary folder of an orphanized patch
                        Logger.Instance.LogInfo(string.Format("CleanupOrphanedTempFolder : Deleting folder '{0}' of patch '{1}'", sTempFolderPath, guidInstalledPatch.ToString()));
                        SystemCalls.Instance.DirectoryDelete(sTempFolderPath, true);
                    }

                    //Remove the entry of the orphanized folder from registry
                    Logger.Instance.LogInfo(string.Format("CleanupOrphanedTempFolder : Deleting reg key value '{0}'", guidInstalledPatch.ToString()));
                    objPatchRegistry.RemoveRegOrphanedPatchGuidValue(guidInstalledPatch.ToString());
                }
            }
        }

        #endregion CleanupOrphanedTempFolder

        /// <summary>
        /// Authenticity depends only on Authenticode.IsProperlySigned; any false result returns
        /// FailedAuthentication and logs the path.
        /// </summary>
        public VxUpdateErrors AuthenticatePackage_BE_GALNODEX(string sFilePathToDownloadFile)
        {
            bool bAuthenicoded = false;
            Authenticode Authenticodehelper = new Authenticode();
            bAuthenicoded = Authenticodehelper.IsProperlySigned(sFilePathToDownloadFile);

            if (!bAuthenicoded)
            {
                VxUpdateErrors status = VxUpdateErrors.FailedAuthentication;
                string sError = string.Format("AuthenticatePackage_BE_GALNODEX: Authentication failed. File: {0}", sFilePathToDownloadFile);
                Logger.Instance.LogError(sError);
                return status;
            }

            return VxUpdateErrors.Success;
        }

        /// <summary>
        /// Moves the package into a new random-named folder beside it, records that folder name in
        /// the registry under the patch guid, extracts it through UnzipPackage, and moves the
        /// package back. Example: X:\dl\p.exe moves to X:\dl\ab12.xyz\p.exe and extraction goes
        /// into a further random folder inside ab12.xyz. The path must contain a backslash; the
        /// folder part is everything before the last one.
        /// </summary>
        public VxUpdateErrors InstallUpdate(string sPatchGuid, string sFilePathToDownloadFile)
        {
            VxUpdateErrors status = VxUpdateErrors.Success;

            //check file
            if (!SystemCalls.Instance.FileExists(sFilePathToDownloadFile))
            {
                string sError = string.Format("InstallUpdate: Downloaded file is missing. File: {0}", sFilePathToDownloadFile);
                Logger.Instance.LogError(sError);
                return VxUpdateErrors.FailedInstallUpdate;
            }

            //create a temporary directory
            string sTempDir = SystemCalls.Instance.GetRandomFileName();
            string newUpdatePath = sFilePathToDownloadFile.Substring(0, sFilePathToDownloadFile.LastIndexOf('\\'));
            newUpdatePath = newUpdatePath + "\\" + sTempDir;
            SystemCalls.Instance.CreateDirectory(newUpdatePath);

            // write the temporary directory name to the key
            IVxUpdatePatchRegistry objPatchRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);
            // Runs before the new value is written, so only folders recorded by earlier installs
            // are removed.
            CleanupOrphanedTempFolder(sPatchGuid.ToString());
            objPatchRegistry.SetRegSettingsValue(sPatchGuid.ToString(), sTempDir);

            // move the input file to the temporary directory
            newUpdatePath = newUpdatePath + sFilePathToDownloadFile.Substring(sFilePathToDownloadFile.LastIndexOf('\\'));
            // Appends the file-name part, including its leading backslash, to the new folder to
            // give the moved file's full path.
            SystemCalls.Instance.DirectoryMove(sFilePathToDownloadFile, newUpdatePath);

            // unzip the input file
            string nwFilePath = newUpdatePath;

            string startingPath = "";
            // The extraction folder is returned through startingPath; the status returned is the
            // authentication or extraction result.
            status = UnzipPackage(nwFilePath, ref startingPath);

            // move the input file back
            SystemCalls.Instance.DirectoryMove(nwFilePath, sFilePathToDownloadFile);

            return status;

        }

        /// <summary>
        /// Authenticates the package first and extracts nothing when that fails. On success,
        /// creates a random-named folder beside the package, runs the package with extraction
        /// switches targeting that folder, and waits for it to exit. nwFilePath receives the folder
        /// before the process starts. A null process or a folder that could not be created gives
        /// FailedUnzip.
        /// </summary>
        public VxUpdateErrors UnzipPackage(String sPackagePath, ref String nwFilePath)
        {
            //sFilePathToUnzipFile should be a single self-extracting executable file.

            VxUpdateErrors status = AuthenticatePackage_BE_GALNODEX(sPackagePath);
            if (status == VxUpdateErrors.Success)
            {
                string tmpDir = SystemCalls.Instance.GetRandomFileName();
                string tmpDirPath = sPackagePath.Substring(0, sPackagePath.LastIndexOf('\\'));
                tmpDirPath += "\\";
                tmpDirPath += tmpDir;
                SystemCalls.Instance.CreateDirectory(tmpDirPath);
                if (SystemCalls.Instance.DirectoryExists(tmpDirPath))
                {
                    //Perform an unattended install of a self-extracting archive by putting the command line switches "/C /C:"setup.exe /q"" in the Target box, where "setup.exe /q" is the command you wish to run.
                    string strArguments = "/Q /C /C:\"echo\" /T:\"";
                    strArguments += tmpDirPath;
                    strArguments += "\"";

                    nwFilePath = tmpDirPath;
                    Process p = SystemCalls.Instance.ProcessStart(sPackagePath, strArguments);
                    string msg = string.Format("Unzip cmd: {0}.", sPackagePath);
                    Logger.Instance.LogInfo(msg);
                    string param = string.Format("Unzip params: {0}", strArguments);
                    Logger.Instance.LogInfo(param);
                    if (p == null)
                    {
                        string error = string.Format("UnzipPackage: Failed to start unzip process. Unzip file: {0}", sPackagePath);
                        Logger.Instance.LogError(error);
                        status = VxUpdateErrors.FailedUnzip;
                    }
                    else
                    {
                        SystemCalls.Instance.WaitForExit(p);
                    }
                }
                else
                {
                    string msg = string.Format("UnzipPackage: Failed to create unzip directory: {0}", tmpDirPath);
                    Logger.Instance.LogError(msg);
                    status = VxUpdateErrors.FailedUnzip;
                }
            }
            return status;
        }

        /// <summary>
        /// Reads the executable name and parameters from vxupdate.xml in sDirectory and starts that
        /// executable with the "runas" verb, which requests elevation through the shell. It does
        /// not wait for the process. A failed load or a null process returns FailedLaunchPatch.
        /// </summary>
        public VxUpdateErrors LaunchPatchSetup(string sDirectory)
        {
            string pkgExecutable = "";
            string pkgParameters = "";

            string sVxUpdateXML = sDirectory + "\\vxupdate.xml";
            ScriptFile sFile = new ScriptFile();
            XMLParserInterface scriptFileParser = VxUpdateFactory.Instance.CreateScriptFileParser(sFile);

            VxUpdateErrors status = scriptFileParser.LoadFile(sVxUpdateXML);
            if (status != VxUpdateErrors.Failure)
            {
                scriptFileParser.ParseFile();

                pkgExecutable = sFile.Executable;
                pkgParameters = sFile.Parameters;

                String pkgPathAndName = sDirectory + '\\' + pkgExecutable;
                System.Diagnostics.ProcessStartInfo procStartInfo =
                        new System.Diagnostics.ProcessStartInfo(pkgPathAndName, pkgParameters);
                procStartInfo.WorkingDirectory = sDirectory;
                procStartInfo.UseShellExecute = true;
                procStartInfo.Verb = "runas";

                Process p = SystemCalls.Instance.ProcessStart(procStartInfo);
                string msg = string.Format("Launched.  WDir:{0}, Exe:{1}, Param:{2}.", sDirectory, pkgExecutable, pkgParameters);
                Logger.Instance.LogInfo(msg);
                if (p == null)
                {
                    string error = string.Format("LaunchPatchSetup: Failed to start launch patch process for {0}.", pkgPathAndName);
                    Logger.Instance.LogError(error);
                    status = VxUpdateErrors.FailedLaunchPatch;
                }
            }
            else
            {
                string error = string.Format("LaunchPatchSetup: Failed to load vxupdate file. File: {0}", sVxUpdateXML);
                Logger.Instance.LogError(error);
                status = VxUpdateErrors.FailedLaunchPatch;
            }

            return status;
        }

        /// <summary>
        /// Records an install (nInstallType 0) or uninstall in the registry using data from the
        /// script file, then reloads inventoryData from the registry. An uninstall with non-zero
        /// nStatus returns Success at once, skipping the reload and telemetry. Parse errors are
        /// logged and rethrown; registry errors inside the main try become
        /// FailedInstallerUpdateProductInventoryStatus and still reach telemetry.
        /// </summary>
        public VxUpdateErrors InstallerUpdateProductInventoryStatus(string sPathToScriptFile, int nInstallType, int nStatus)
        {
            VxUpdateErrors status = VxUpdateErrors.Success;
            IVxUpdatePatchRegistry objPatchRegistry = VxUpdateFactory.Instance.CreateVxUpdatePatchRegistry(_psInfo.sVxUpdateBaseRegistry);

            //get data that has been sent to us
            string sPatchGuid = "";
            int nFP = 0;
            int nHFix = 0;
            UpdateType updateType = UpdateType.Empty;
            string pubDate = "";
            int nSequence = 0;
            string vxUpdateBasePath = "";

            #region Load vxupdate.xml file which is created by the msi package
            ScriptFile scriptFile = new ScriptFile();
            XMLParserInterface scriptFileParser = VxUpdateFactory.Instance.CreateScriptFileParser(scriptFile);

            if (scriptFileParser.LoadFile(sPathToScriptFile) != VxUpdateErrors.Failure)
            {
                try
                {
                    scriptFileParser.ParseFile();
                }
                catch (Exception e)
                {
                    string err = string.Format("Failed parsing the Vxupdate.xml in ProgramData.  Unexpected data.");
                    Logger.Instance.LogError(err);
                    //log the exception error message
                    err = e.Message;
                    Logger.Instance.LogError(err);
                    // The exception is rethrown, so the caller gets no status code and no
                    // telemetry is recorded.
                    throw e;
                }

                //handle output
                sPatchGuid = scriptFile.PatchGuid;
                nHFix = scriptFile.HotFix;
                nFP = scriptFile.FeaturePack;
                pubDate = scriptFile.PubDate;
                nSequence = scriptFile.Sequence;
                updateType = scriptFile.updateType;
                string sLog = string.Format("InstallerUpdateProductInventoryStatus - VxUpdate.xml contains: PatchGuid:{0}", sPatchGuid);
                Logger.Instance.LogInfo(sLog);
                sLog = String.Format("HFix:{0}, nFP:{1}, seq:{2}, updateType:{3}.", nHFix.ToString(), nFP.ToString(), nSequence.ToString(), updateType.ToString());
                Logger.Instance.LogInfo(sLog);
            }
            else
            {
                string err = string.Format("InstallerUpdateProductInventoryStatus: Failed to load file: {0}", sPathToScriptFile);
                Logger.Instance.LogError(err);
                return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
            }
            #endregion Load vxupdate.xml file which is created by the msi package

            //do work
            try
            {
                if (nInstallType == 0)
                {
                    //Const INSTALL_TYPE_INSTALL = 0
                    objPatchRegistry.InstallPatchComplete(sPatchGuid, nFP, nHFix, updateType, nSequence, pubDate, nStatus);
                }
                else
                {
                    if (nStatus == 0)
                    {
                        //Const INSTALL_TYPE_UNINSTALL = 1
                        nFP = 0;
                        nHFix = 0;

                        // Find out the patch number of the installed patch
                        int patchNumber = objPatchRegistry.FindPatchByPatchGuid(sPatchGuid);
                        if (patchNumber != -1)
                        {
                            //figure out the patch Guid Remaining Installed
                            string sPatchInstalledGuid = string.Empty;
                            int spLevel = 0;
                            int nHotFix = 0;
                            string sHotFixList = string.Empty;
                            string sReleasePubDate = string.Empty;
                            UpdateType installedUpdateType = UpdateType.Empty;
                            status = objPatchRegistry.GetInstalledPatchInfo(patchNumber, 
                                                                            ref sPatchInstalledGuid, 
                                                                            ref spLevel, 
                                                                            ref nHotFix, 
                                                                            ref sHotFixList, 
                                                                            ref sReleasePubDate,
                                                                            ref installedUpdateType,
                                                                            ref nSequence);
                            if (status == VxUpdateErrors.Success)
                            {
                                string sLogPatchInfo;
                                sLogPatchInfo = string.Format("This is the patch last left on machine after UN-install: {0}", patchNumber.ToString());
                                Logger.Instance.LogInfo(sLogPatchInfo);
                                sLogPatchInfo = string.Format("Guid:{0}, SP:{1}, HF{2}",
                                    sPatchInstalledGuid, spLevel.ToString(), nHotFix.ToString());
                                Logger.Instance.LogInfo(sLogPatchInfo);

                                //find out info to the previously installed patch (rollback info stored in reg for uninstall)
                                int nPatchNumberToRollback = patchNumber + 1;
                                sPatchInstalledGuid = string.Empty;
                                spLevel = 0;
                                nHotFix = 0;
                                sHotFixList = string.Empty;
                                sReleasePubDate = string.Empty;
                                installedUpdateType = UpdateType.Empty;
                                status = objPatchRegistry.GetInstalledPatchInfo(nPatchNumberToRollback,
                                                                                ref sPatchInstalledGuid,
                                                                                ref spLevel,
                                                                                ref nHotFix,
                                                                                ref sHotFixList,
                                                                                ref sReleasePubDate,
                                                                                ref installedUpdateType,
                                                                                ref nSequence);
                                if (status == VxUpdateErrors.Success)
                                {
                                    //log message
                                    sLogPatchInfo = string.Format("This is the patch that was removed during UN-install: {0}",
                                                    nPatchNumberToRollback.ToString());
                                    Logger.Instance.LogInfo(sLogPatchInfo);
                                    sLogPatchInfo = string.Format("Guid:{0}, SP:{1}, HF:{2}",
                                        sPatchInstalledGuid, spLevel.ToString(), nHotFix.ToString());
                                    Logger.Instance.LogInfo(sLogPatchInfo);

                                    //issue rollback call
                                    status = objPatchRegistry.RollbackPatchComplete(sPatchInstalledGuid, spLevel, nHotFix, nStatus);
                                    if (status != VxUpdateErrors.Success)
                                    {
                                        sLogPatchInfo = string.Format("RollbackPatchComplete failed: PatchNumber attempted:{0}, Guid:{1}.",
                                                                       nPatchNumberToRollback.ToString(), sPatchInstalledGuid.ToString());
                                        return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
                                    }
                                }
                                else
                                {
                                    sLogPatchInfo = string.Format("Unable to find patch info in order to call rollback, during an UN-install: patch number {0}",
                                                                     nPatchNumberToRollback.ToString());
                                    Logger.Instance.LogInfo(sLogPatchInfo);
                                    return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
                                }
                            }
                            else
                            {
                                //Should find one patch, the one that was left installed by the uninstall process
                                string sErrPatchInfo;
                                sErrPatchInfo = string.Format("Unable to find the patch install said was remaining after UN-install: patch number {0}", patchNumber.ToString());
                                Logger.Instance.LogInfo(sErrPatchInfo);
                                return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
                            }
                        }
                        else
                        {
                            //BaseBuild case; OPG == sPatchGuid, meaning that patch not found because we rolled past baseline of product
                            string sOrigProduct = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_ORIGINAL_PRODUCT);
                            // Compared without regard to case because registry guid strings may
                            // differ only in letter case from the script's guid.
                            if (string.Equals(sPatchGuid, sOrigProduct, StringComparison.OrdinalIgnoreCase))
                            {
                                //BASELINE - BE SURE COUNT IS == 1
                                int installedPatchCnt = objPatchRegistry.GetInstalledPatchCount();
                                if (1 != installedPatchCnt)
                                {
                                    string sErrPatchInfo;
                                    sErrPatchInfo = string.Format("WARNING: Guid remaining is OriginalProductGuid. We should have only 1 patch remaining, but count was :{0}:.",
                                        installedPatchCnt.ToString());
                                    Logger.Instance.LogInfo(sErrPatchInfo);
                                }

                                string sNewPatchGuid = string.Empty;
                                int nNewSp = 0;
                                int nNewHF = 0;
                                string sNewHotFixList = string.Empty;
                                int nRemainingPatchNumString = 1;
                                string sNewReleasePubDate = string.Empty;
                                UpdateType newUpdateType = UpdateType.Empty;

                                //The previous patch
                                VxUpdateErrors rollbackStatus = objPatchRegistry.GetInstalledPatchInfo(nRemainingPatchNumString,
                                                                                ref sNewPatchGuid,
                                                                                ref nNewSp,
                                                                                ref nNewHF,
                                                                                ref sNewHotFixList,
                                                                                ref sNewReleasePubDate,
                                                                                ref newUpdateType,
                                                                                ref nSequence);
                                if (rollbackStatus == VxUpdateErrors.Success)
                                {
                                    //either way - rollback for baseline
                                    rollbackStatus = objPatchRegistry.RollbackPatchComplete(sNewPatchGuid, nNewSp, nNewHF, nStatus);
                                    if (rollbackStatus != VxUpdateErrors.Success)
                                    {
                                        string sLogPatchInfo;
                                        //log message
                                        sLogPatchInfo = string.Format("RollbackPatchComplete failed 2. PatchNum info used {0}",
                                                                        nRemainingPatchNumString.ToString());
                                        Logger.Instance.LogInfo(sLogPatchInfo);
                                        return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
                                    }
                                }
                            }
                            else
                            {
                                string sLogErr;
                                sLogErr = string.Format("Unexpected reading registry key, unable to get the original product guid. {0}", VxUpdateHelperImpl.sREG_ORIGINAL_PRODUCT);
                                Logger.Instance.LogInfo(sLogErr);
                                return VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
                            }
                        }
                    }
                    else
                    {
                        return VxUpdateErrors.Success;
                    }
                }

                //get the current featurePack values and sets the internal data
                #region Get PatchManger Registry Values

                //get current installed fp data
                string sLatestFeaturePackGuid = "";
                string sLatestHFGuids = "";
                int nLatestFP = 0;
                int nLatestFPseqnum = 0;
                // Reloads the installed level after the registry change so later comparisons use
                // the new state.
                objPatchRegistry.GetInstalledPatchLevel(ref sLatestFeaturePackGuid, ref nLatestFP, ref sLatestHFGuids, ref nLatestFPseqnum);

                //get the original product data from the reg - only Orig Guid is not updated by a patch
                vxUpdateBasePath = objPatchRegistry.GetRegSettingsStringValue(VxUpdateHelperImpl.sREG_ORIGINAL_PRODUCT);
                if (vxUpdateBasePath != null && vxUpdateBasePath.Length > 0)
                {
                    inventoryData.OriginalProductGuid = Guid.Parse(vxUpdateBasePath);
                }
                else
                {
                    inventoryData.OriginalProductGuid = Guid.Empty;
                }

                //update local FP setting
                if (sLatestFeaturePackGuid != null && sLatestFeaturePackGuid.Length > 0)
                {
                    inventoryData.FeaturePackGuid = Guid.Parse(sLatestFeaturePackGuid);
                }
                else
                {
                    inventoryData.FeaturePackGuid = Guid.Empty;
                }
                inventoryData.FeaturePackNumber = nLatestFP;

                //clear and update local hotfix list
                inventoryData.HotFixList.Clear();
                inventoryData.FeaturePackSequenceNumber = nLatestFPseqnum;
                // The hotfix value is a comma-separated guid list; "g1,g2" adds two guids, and
                // each part must parse as a guid or the catch below sets the failure status.
                if (sLatestHFGuids.Length != 0)
                {
                    char[] delimit = new char[] { ',' };
                    string[] split = sLatestHFGuids.Split(delimit);

                    foreach (string hotFix in split)
                    {
                        Guid hotFixGuid = new Guid(hotFix);
                        inventoryData.HotFixList.Add(hotFixGuid);
                    }
                }
                #endregion Get PatchManger Registry Values
            }
            catch (Exception e)
            {
                string LogStr = string.Format("InstallerUpdateProductInventoryStatus: error: {0}", e.Message);
                Logger.Instance.LogError(LogStr);
                status = VxUpdateErrors.FailedInstallerUpdateProductInventoryStatus;
            }

            //Record a telemetry event
            VxUTelemetryHelper.Instance.IncrementPIDCounter("InstallerUpdateProductInventoryStatus", new Guid(sPatchGuid), (int)status);
            VxUTelemetryHelper.Instance.FlushCounters();

            return status;
        }

        /// <summary>
        /// Builds a fresh inventory object from the registry and gives it to the caller only when
        /// Init succeeds. The parameter hides the field of the same name, so the class's own
        /// inventoryData is not changed.
        /// </summary>
        public VxUpdateErrors GetProductInventoryObject(ref IInventoryObject inventoryData)
        {
            VxUpdateErrors status = VxUpdateErrors.Success;
            IInventoryObject invLocal = VxUpdateFactory.Instance.CreateInventoryObject();
            status = invLocal.Init(_psInfo.sVxUpdateBaseRegistry);
            if (status == VxUpdateErrors.Success)
            {
                inventoryData = invLocal;
            }

            return status;
        }


        /// <summary>
        /// Only rejects null or empty input with InvalidParameters; any other string is accepted.
        /// </summary>
        public VxUpdateErrors ValidateLanguageID(string sLanguageID)
        {
            VxUpdateErrors status = VxUpdateErrors.Success;

            if (string.IsNullOrEmpty(sLanguageID))
            {
                string sLog = string.Format("VxGetOneReleaseNote called with null or empty value");
                Logger.Instance.LogError(sLog);
                status = VxUpdateErrors.InvalidParameters;
                return status;
            }

            return status;
        }

        /// <summary>
        /// Any exception from the logger gives Failure and leaves the out value empty.
        /// </summary>
        public VxUpdateErrors GetLogFilePathAndName(out string sFullFilename)
        {
            sFullFilename = string.Empty;
            VxUpdateErrors status = VxUpdateErrors.Success;
            try
            {
                sFullFilename = Logger.Instance.GetLogFilename();
            }
            catch (Exception)
            {
                status = VxUpdateErrors.Failure;
            }
            return status;
        }

        //This method verify an XML file based on for:
        //XML well-Formed format
        //Signature
        //Public Key should match with the one stored in trusted CA store
        public bool VerifyXmlFile(String Name)
        {
            bool bIsValid = false;
            bool bChecksignature = false;
            bool bSelfSignedCert = false;
            bool bCASigned = false;

            // XmlResolver is null and DTDs are ignored, so loading does not fetch external
            // resources named in the file.
            try
            {
                //Create a new XML document.
                var doc = new XmlDocument();
                doc.XmlResolver = null;

                //Load the file.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(Name, readerSettings))
                {
                    doc.Load(reader);
                }

                // Create a SignedXml object.
                var signedXml = new SignedXml(doc);

                // Find the "Signature" node and create a new XmlNodeList object.
                XmlNodeList nodeList = doc.GetElementsByTagName("Signature");

                // Load the signature node.
                if (nodeList.Count > 0)
                {
                    signedXml.LoadXml((XmlElement)nodeList[0]);

                    //Obtain the Digital certificate that is given with the Signed XML object and check if it is valid signature
                    IEnumerable<KeyInfoX509Data> dataList = signedXml.Signature.KeyInfo.OfType<KeyInfoX509Data>();
                    if (dataList.Count() > 0)
                    {
                        // Only the first certificate found in the key info is checked.
                        X509Certificate2 certificate = dataList.SelectMany(cert => cert.Certificates.Cast<X509Certificate2>()).FirstOrDefault();

                        // The second argument true checks the signature against this certificate's
                        // key only; trust in the certificate comes from the three checks that
                        // follow, in order.
                        bChecksignature = certificate != null && signedXml.CheckSignature(certificate, true);   //Check if the signature is valid for the key of this certificate
                        if (!bChecksignature)
                        {
                            string strlog = string.Format("VerifyXmlFile : CheckSignature returned: {0}", bChecksignature.ToString());
                            Logger.Instance.LogError(strlog);
                            return false;
                        }

                        bSelfSignedCert = IsCertificateSelfSigned(certificate);   //Check if the the certificate is self-sign or not
                        if (bSelfSignedCert)
                        {
                            string strlog = string.Format("VerifyXmlFile : IsCertificateSelfSigned returned: {0}", bSelfSignedCert.ToString());
                            Logger.Instance.LogError(strlog);
                            return false;
                        }

                        bIsValid = IsValidCertificate(certificate); //This check if certificate is belongs to Gardetec Technologies LLC

                        if (!bIsValid)
                        {
                            string strlog = string.Format("VerifyXmlFile : IsValidCertificate returned: {0}", bIsValid.ToString());
                            Logger.Instance.LogError(strlog);
                            return false;
                        }

                        bCASigned = IsCertificateTrustedCASigned(certificate);  //check if the certificate is signed by known CA
                        if (!bCASigned)
                        {
                            string strlog = string.Format("VerifyXmlFile : IsCertificateTrustedCASigned returned: {0}", bCASigned.ToString());
                            Logger.Instance.LogError(strlog);
                            return false;
                        }

                        string strlogInfo = string.Format("VerifyXmlFile : Cerificate is valid.");
                        Logger.Instance.LogInfo(strlogInfo);

                    }
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                string strlog = string.Format("VerifyXmlFile : CryptographicException error msg: {0}", ex.Message);
                Logger.Instance.LogError(strlog);
                return false;
            }

            // Reached only after every check above passed, so all flags are already true at this
            // point.
            if (bIsValid)
            {
                if (bChecksignature && (!bSelfSignedCert))
                {
                    return bCASigned;
                }
            }

            // The document could not be validated.
            return false;
        }

        /// <summary>
        /// Accepts the certificate only when its subject simple name equals a fixed expected name
        /// exactly, with case counted. An empty name or any exception gives false.
        /// </summary>
        public bool IsValidCertificate(X509Certificate certificate)
        {

            string name = string.Empty;
            bool bIsValidCert = false;

            try
            {
                X509Certificate2 cert = new X509Certificate2(certificate);

                name = cert.GetNameInfo(X509NameType.SimpleName, false);

                if (!string.IsNullOrEmpty(name))
                {
                    bIsValidCert = string.Equals("Gardetec Technologies LLC", name);
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                string strlog = string.Format("IsValidCertificate : CryptographicException error msg: {0}", ex.Message);
                Logger.Instance.LogError(strlog);
                return bIsValidCert;
            }
            catch (Exception e)
            {
                string strlog = string.Format("IsValidCertificate : error msg: {0}", e.Message);
                Logger.Instance.LogError(strlog);
                return bIsValidCert;
            }

            return bIsValidCert;
        }

        /// <summary>
        /// Compares subject and issuer simple names; equal names mean self-signed. The result
        /// starts as true, so an empty name or any exception also reports self-signed, which makes
        /// VerifyXmlFile reject the file.
        /// </summary>
        public bool IsCertificateSelfSigned(X509Certificate certificate)
        {
            bool bIsSelfSigned = true;
            string issuedTo = string.Empty;
            string issuedBy = string.Empty;
            try
            {

                X509Certificate2 cert = new X509Certificate2(certificate);

                issuedTo = cert.GetNameInfo(X509NameType.SimpleName, false);

                issuedBy = cert.GetNameInfo(X509NameType.SimpleName, true);

                if (!string.IsNullOrEmpty(issuedTo) && !string.IsNullOrEmpty(issuedBy))
                {
                    bIsSelfSigned = string.Equals(issuedBy, issuedTo);

                    if (bIsSelfSigned)
                    {
                        string sLog = string.Format("IsCertificateTrustedCASigned : Certificate is self-signed by: {0}", cert.Subject);
                        Logger.Instance.LogError(sLog);
                        return bIsSelfSigned;
                    }
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                string strlog = string.Format("IsCertificateTrustedCASigned : CryptographicException error msg: {0}", ex.Message);
                Logger.Instance.LogError(strlog);
                return bIsSelfSigned;
            }
            catch (Exception e)
            {
                string strlog = string.Format("IsCertificateTrustedCASigned : error msg: {0}", e.Message);
                Logger.Instance.LogError(strlog);
                return bIsSelfSigned;
            }

            return bIsSelfSigned;
        }

        public bool IsCertificateTrustedCASigned(X509Certificate certificate)
        {
            bool IscertificateTrustedCA = false;

            try
            {
                X509Certificate2 newCert = new X509Certificate2(certificate);
                X509Chain x509chainCertificate = new X509Chain();

                // Revocation is not checked and expired certificates do not fail the chain, so
                // only chain structure and the root matter.
                X509ChainPolicy policy = new X509ChainPolicy
                {
                    RevocationFlag = X509RevocationFlag.EntireChain,
                    RevocationMode = X509RevocationMode.NoCheck,
                    VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid
                };
                x509chainCertificate.ChainPolicy = policy;

                bool bIsValid = x509chainCertificate.Build(newCert);

                if (!bIsValid)
                {
                    string sLog = string.Format("IsCertificateCASigned : Current X509Certificate is not valid or the chain of certificate is broken.");
                    Logger.Instance.LogError(sLog);
                    return false;
                }
                // The last chain element is the root; for leaf, intermediate and root, Count is 3
                // and index 2 is read.
                int count = x509chainCertificate.ChainElements.Count - 1;
                IscertificateTrustedCA = ISValidCA(x509chainCertificate.ChainElements[count].Certificate.Thumbprint);

                if (!IscertificateTrustedCA)
                {
                    string strlog = string.Format("IsCertificateCASigned : Current X509Certificate is not signed by trusted CA.");
                    Logger.Instance.LogError(strlog);
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                string strlog = string.Format("IsCertificateTrustedCASigned : CryptographicException error msg: {0}", ex.Message);
                Logger.Instance.LogError(strlog);
                return IscertificateTrustedCA;
            }
            catch (Exception e)
            {
                string strlog = string.Format("IsCertificateTrustedCASigned : error msg: {0}", e.Message);
                Logger.Instance.LogError(strlog);
                return IscertificateTrustedCA;
            }

            return IscertificateTrustedCA;
        }

        /// <summary>
        /// Looks for a certificate with this thumbprint in the local machine root store; matching
        /// is exact string equality on the thumbprint. The store is closed in finally.
        /// </summary>
        public bool ISValidCA(string CertificateThumbPrint)
        {
            bool IscertificateTrustedCA = false;
            X509Store store = null;
            try
            {
                store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
                store.Open(OpenFlags.OpenExistingOnly);
                X509Certificate2Collection cers = store.Certificates;
                foreach (var cer in cers)
                {
                    if (cer.Thumbprint == CertificateThumbPrint)
                    {
                        IscertificateTrustedCA = true;
                        string strlog = string.Format("ISValidCA : Current X509Certificate is signed by trusted CA : {0}", cer.Subject);
                        Logger.Instance.LogInfo(strlog);
                        break;
                    }
                }
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                string strlog = string.Format("ISValidCA : CryptographicException error msg: {0}", ex.Message);
                Logger.Instance.LogError(strlog);
                return IscertificateTrustedCA;
            }
            catch (Exception e)
            {
                string strlog = string.Format("ISValidCA : error msg: {0}", e.Message);
                Logger.Instance.LogError(strlog);
                return IscertificateTrustedCA;
            }
            finally
            {
                store.Close();
            }

            return IscertificateTrustedCA;
        }
        #endregion
    }
}
