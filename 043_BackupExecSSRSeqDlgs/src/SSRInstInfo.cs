/*
 * Builds and keeps the installer's feature list and works out media and disk-space needs from it.
 * SetupShareData must run first: it stores the shared-data object that SaveOptionsToSharedData and
 * CheckFeatureStatus read. It then adds a product entry and seven option entries, each starting
 * selected or not according to the switches in the shared string dictionary. GUID helpers convert
 * product codes to and from the Windows Installer packed registry form, so a media source can be
 * written to or read from the product's SourceList key. Other helpers clear file attributes, total
 * directory sizes and estimate the space a slipstream patch needs.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using System.IO;

namespace BackupExec.SSRSeqDlgs
{
    public class SSRInstInfo
    {
        /// <summary>
        /// With the default constructor a switch missing from the shared data is not treated as a
        /// deselection, unlike silent mode.
        /// </summary>
        public SSRInstInfo()
        {
            m_bIsSilent = false;
        }

        /// <summary>
        /// In silent mode CheckFeatureStatus deselects any feature whose switch is absent, even on
        /// a fresh install.
        /// </summary>
        public SSRInstInfo(bool bsilent)
        {
            m_bIsSilent = bsilent;
            if (m_bIsSilent == true)
            {
                Logger.Log_Write("Silent Installation flag SET.");
            }
        }
        // Data stored here
        private IFrameSDK.Iframe2.SharedData mData;
        /// <summary>
        /// Filled by SetupShareData: index 0 is the product entry and the seven option entries
        /// follow, with FeatureID 1 to 7.
        /// </summary>
        public List<FeatureItem> featureList = new List<FeatureItem>();
        /// <summary>
        /// Loop bound in SetupShareData that indexes its seven-entry table, so a value above 7
        /// throws IndexOutOfRangeException there.
        /// </summary>
        public int iFeatureCount = 7;
        public bool BuildingList = false;
        /// <summary>
        /// The %s is replaced by the packed product GUID in BE_GetLastUsedSource.
        /// </summary>
        public const string MSI_BEWS_SOURCELIST_KEY = @"SOFTWARE\Classes\Installer\Products\%s\SourceList";
        /// <summary>
        /// Value written by SetMSIMediaKey as "n;&lt;index&gt;;&lt;path&gt;" and parsed back by
        /// BE_GetLastUsedSource.
        /// </summary>
        public const string MSI_SOURCELIST_LASTUSED_VALUE = "LastUsedSource";
        private bool m_bIsSilent;

        //
        // Do we need new Media to complete this install?
        //
        public bool NeedsMedia()
        {
            bool bNeedsMedia = false;
            foreach (FeatureItem fi in featureList)
            {
                // True when IsInstalling differs from IsInstalled, that is, the feature is being
                // added or removed; an unchanged feature never asks for media.
                if ((fi.IsInstalling && (!fi.IsInstalled)) || ((!fi.IsInstalling) && (fi.IsInstalled)))
                {
                    if (fi.RequiresMedia)
                        bNeedsMedia = true;
                }
            }
            // True if any changing feature has RequiresMedia; false for an empty list.
            return bNeedsMedia;
        }


        // Get the fearure Position
        public int GetFeatureIDFromName(string FeatName)
        {
            // Returns the first entry whose name matches exactly, or -1; a null FeatName throws
            // here.
            foreach (FeatureItem fi in featureList)
            {
                if (FeatName.Equals(fi.FeatureName))
                    return fi.FeatureID;
            }
            return -1;
        }

        /// <summary>
        /// On no match this returns a new empty FeatureItem rather than null, so callers cannot
        /// test for null to detect a miss.
        /// </summary>
        public FeatureItem GetFeatureFromSwitch(string sw)
        {
            foreach (FeatureItem fi in featureList)
            {
                if (fi.Switch == sw)
                    return fi;
            }
            return new FeatureItem();
        }

        public void SaveOptionsToSharedData()
        {
            int nTotalDiskSize;
            string sSwitchValue;

            // Requires SetupShareData to have run, since mData is only assigned there.
            nTotalDiskSize = 0;
            SSRInstInfo instInfo = (SSRInstInfo)mData.GetObject("SERIALINFO");
            nTotalDiskSize = GetTotalDiskSize();
            foreach (FeatureItem fi in featureList)
            {
                if (fi.IsInstalling)
                {
                    // Reading and writing back the same switch keeps any value a selected feature
                    // already has, using the empty default passed to GetString when it had none.
                    sSwitchValue = mData.GetString(fi.Switch, "");
                    mData.SetString(fi.Switch, sSwitchValue);
                }
                else
                {
                    try
                    {
                        // Switches of features not being installed are removed, so later steps
                        // that test for a switch see only selected features.
                        if (mData.stringDictionary.ContainsKey(fi.Switch))
                            mData.stringDictionary.Remove(fi.Switch);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log_Warning(ex.Message);
                    }
                }
            }
            // Stored in the same units as DiskSize and MIN_SIZE_OF_SSR_INSTALL.
            mData.SetInt("INST_REQUIRED_DISK_SIZE", nTotalDiskSize);

        }

        // Get the total disk size
        public int GetTotalDiskSize()
        {
            // Adds DiskSize for every feature that is installing or already installed. For
            // example, with three option entries selected at the DiskSize of 10 set in
            // SetupShareData, the result is the minimum plus 30.
            int nTotalSize = SSRInstallDefines.MIN_SIZE_OF_SSR_INSTALL; // roughly 28MB for the framework

            foreach (FeatureItem fi in featureList)
            {
                if (fi.IsInstalling || fi.IsInstalled)
                    nTotalSize += fi.DiskSize;
            }
            return nTotalSize;
        }


        public bool IsDotNet4Installed()
        {
            // Only the existence of the v4 Full key is checked; no version or release value under
            // it is read.
            CRegOps cr = new CRegOps();
            Boolean bResult = false;
            String strValue = "";
            strValue = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

            if (true == cr.IsValidKey(strValue, RegistryHive.LocalMachine, ""))
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// The order of the checks matters. In silent mode a missing switch deselects the feature
        /// first. Otherwise, a fresh install without "/SSRMSSRDTOOL:" selects every feature except
        /// SRD on an OS without SRD support. Failing both, the switch's presence decides.
        /// </summary>
        private int CheckFeatureStatus(String strFeatureSwitch)
        {
            if (m_bIsSilent && (mData.stringDictionary.ContainsKey(strFeatureSwitch) == false))
            {
                Logger.Log_Write(strFeatureSwitch + " switch not found in silent install");
                return InstallState.INSTCOMPSTATE_NOTINSTALL;
            }
            if (mData.stringDictionary.ContainsKey("SSR_BOOL_INSTALL_FRESH") &&
                (mData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:") == false))
            {
                if (false == SSRSeqDlgsSeq.OSSupportingSRD())
                {
                    //Not supported  on this version of OS.
                    if (strFeatureSwitch == "/SRDINSTALL:")
                    {
                        Logger.Log_Write("SRD not supported on this OS");
                        return InstallState.INSTCOMPSTATE_NOTINSTALL;
                    }
                }
                return InstallState.INSTCOMPSTATE_INSTALL;
            }
            if (mData.stringDictionary.ContainsKey(strFeatureSwitch) == true)
            {
                return InstallState.INSTCOMPSTATE_INSTALL;
            }
            return InstallState.INSTCOMPSTATE_NOTINSTALL;
        }

        /// <summary>
        /// Strips braces and dashes to leave 32 hex digits, reverses the 8-, 4- and 4-digit groups,
        /// then reverses each of the eight 2-digit pairs at offsets 16 to 30. For example,
        /// "{12345678-ABCD-EF01-2345-6789ABCDEF01}" becomes "87654321DCBA10FE32547698BADCFE10".
        /// Input shorter than 32 digits throws ArgumentOutOfRangeException.
        /// </summary>
        public string BE_FormatAsMSIPublishedGuid(string stzGuid)
        {
            int nIndx = 0;
            int nCount = 0;
            string stzNewPublishedGuid = "";
            string stzWork = "";

            nCount = 0;

            // Remove "{" and "}" and all "-" in the GUID.
            stzGuid = stzGuid.Replace("{", "");
            stzGuid = stzGuid.Replace("}", "");
            stzGuid = stzGuid.Replace("-", "");
            // determine how many characters there are in the GUID
            nCount = stzGuid.Length;

            // Case 1: Break up the GUID into 2, 4, or 8 character chunks and reverse the order of those chunks,
            //		   but preserve the order of the digits in those chunks.
            nIndx = 0;
            String GuidChunk;
            GuidChunk = stzGuid.Substring(nIndx, 8);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += stzWork;

            GuidChunk = stzGuid.Substring(nIndx + 8, 4);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += stzWork;

            GuidChunk = stzGuid.Substring(nIndx + 12, 4);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += stzWork;

            // Break up the last characters from the original GUID into 2-character chunks and similarly handled as above.
            nIndx = 0;

            for (; nIndx <= 7; nIndx++)
            {
                // The index works out to 16 + 2 * nIndx, giving 16, 18, …, 30.
                GuidChunk = stzGuid.Substring(nIndx + 16 + nIndx, 2);
                stzWork = ReverseString(GuidChunk);
                stzNewPublishedGuid += stzWork;
            }

            return stzNewPublishedGuid;
        }

        /// <summary>
        /// The inverse of BE_FormatAsMSIPublishedGuid: it reverses the same groups and rebuilds the
        /// 8-4-4-4-12 layout in braces, so the example there turns back into the original GUID.
        /// Needs at least 32 characters of input.
        /// </summary>
        public string BE_FormatAsMSIGuidFrmPublished(string stzGuid)
        {
            int nIndx = 0;

            string stzNewPublishedGuid = "";
            string stzWork = "";

            //Case 1
            string GuidChunk = stzGuid.Substring(0, 8);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid = "{" + stzWork;

            GuidChunk = stzGuid.Substring(8, 4);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += "-" + stzWork;

            GuidChunk = stzGuid.Substring(12, 4);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += "-" + stzWork + "-";

            GuidChunk = stzGuid.Substring(16, 2);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += stzWork;

            GuidChunk = stzGuid.Substring(18, 2);
            stzWork = ReverseString(GuidChunk);
            stzNewPublishedGuid += stzWork + "-";

            nIndx = 0;
            for (; nIndx <= 5; nIndx++)
            {
                GuidChunk = stzGuid.Substring(20 + nIndx * 2, 2);
                stzWork = ReverseString(GuidChunk);
                stzNewPublishedGuid += stzWork;
            }
            stzNewPublishedGuid += "}";



            return stzNewPublishedGuid;

        }

        /// <summary>
        /// Reverses by UTF-16 char, which is enough for the hex and path text used here.
        /// </summary>
        public String ReverseString(String strWork)
        {
            char[] cArray = strWork.ToCharArray();
            Array.Reverse(cArray);
            return new String(cArray);

        }

        /// <summary>
        /// Picks the first numeric value name, starting at "1", not already under SourceList\Net
        /// (if "1" and "2" exist, "3" is used). It writes szPath there, then sets LastUsedSource to
        /// "n;3;&lt;path&gt;". Registry errors are logged and not thrown.
        /// </summary>
        public void SetMSIMediaKey(string szPath, string szGuid)
        {
            string szNewGuid;
            CRegOps cr = new CRegOps();
            szNewGuid = BE_FormatAsMSIPublishedGuid(szGuid);
            string szKeyValue = String.Format(@"SOFTWARE\Classes\Installer\Products\{0}\SourceList\Net", szNewGuid.ToString());
            bool bLoop = true;
            int nReturn = 1;
            while (bLoop == true)
            {
                bLoop = cr.IsValidValue(nReturn.ToString(), szKeyValue, RegistryHive.LocalMachine, "");
                if (bLoop == false)
                    break;
                nReturn++;
            }
            try
            {
                // An empty machine name makes OpenRemoteBaseKey open the local machine's hive.
                RegistryKey Key = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
                // Creates the key when it is missing and otherwise reopens it writable, since
                // OpenSubKey without true is read-only.
                if (Key.OpenSubKey(szKeyValue) == null)
                {
                    Key = Key.CreateSubKey(szKeyValue);
                }
                else
                {
                    Key = Key.OpenSubKey(szKeyValue, true);
                }
                Key.SetValue(nReturn.ToString(), szPath, RegistryValueKind.ExpandString);
                Key.Close();

                szKeyValue = String.Format(@"SOFTWARE\Classes\Installer\Products\{0}\SourceList", szNewGuid.ToString());
                string szLastUsed = "n;" + nReturn.ToString() + ";" + szPath;
                Key = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "");
                if (Key.OpenSubKey(szKeyValue) == null)
                {
                    Key = Key.CreateSubKey(szKeyValue);
                }
                else
                {
                    Key = Key.OpenSubKey(szKeyValue, true);
                }
                Key.SetValue(MSI_SOURCELIST_LASTUSED_VALUE, szLastUsed, RegistryValueKind.ExpandString);

            }
            catch (Exception ex)
            {
                Logger.Log_Error("Unable to write registry value for last known media source.");
                Logger.Log_Error(ex.Message);
            }

        }

        /// <summary>
        /// Returns 0 and sets stzSourcePath to the text after the last ';' of LastUsedSource. It
        /// returns -1 and leaves stzSourcePath unchanged when the read yields empty data.
        /// </summary>
        public int BE_GetLastUsedSource(ref string stzSourcePath)
        {
            string szKeyValue;
            string szValueData = "";
            string szProductKey;
            int nReturn = 0;
            CRegOps rgOps = new CRegOps();
            szKeyValue = BE_FormatAsMSIPublishedGuid("{BAE0D6D3-3FBA-4CC2-B2D3-E16040495BCA}");	// Need to use an RMS guid that will not change so that we pick up the previously installed RMS GUID.

            szProductKey = MSI_BEWS_SOURCELIST_KEY.Replace("%s", szKeyValue);

            rgOps.ReadRegValue(ref szValueData, MSI_SOURCELIST_LASTUSED_VALUE,
                szProductKey, RegistryHive.LocalMachine, "");
            if (szValueData != "")
            {
                // Counts the characters after the last semicolon. For "n;3;D:\Media" (length 12)
                // the reversed index is 8, so Substring(4) gives "D:\Media"; a path containing ';'
                // keeps only its final segment.
                int nColphon = ReverseString(szValueData).IndexOf(";");
                int l = szValueData.Length;
                stzSourcePath = szValueData.Substring(l - nColphon);
            }
            else
            {
                Logger.Log_Write("WARNING: Unable to get last used source.");
                nReturn = -1;
            }
            return nReturn;
        }

        public bool SetupShareData(IFrameSDK.Iframe2.SharedData data)
        {
            // will configure this SharedData object with the current state
            // of the SSR InstEngine
            FList[] rc = new FList[]{
				new FList(SSRSeqRes.string_SSR_INST_FEATURE_SERVICE, "/SERVICE:", "Agent", SSRSeqRes.string_SSR_INST_SERVICE_DESC),
				new FList(SSRSeqRes.string_SSR_INST_FEATURE_CONSOLE, "/CONSOLE:", "Console", SSRSeqRes.string_SSR_INST_CONSIOLE_DESC),
				new FList(SSRSeqRes.string_SSR_INST_FEATURE_ELNETEC, "/ELNETEC:", "ELNETEC", SSRSeqRes.string_SSR_INST_ELNETEC_DESC),
				new FList(SSRSeqRes.string_SSR_INST_FEATURE_AGENT, "/AGENT:", "Push",SSRSeqRes.string_SSR_INST_AGENT_DESC),
                new FList(SSRSeqRes.string_SSR_INST_FEATURE_BROWSER, "/BROWSER:", "Browser",SSRSeqRes.string_SSR_INST_BROWSER_DESC),
				new FList(SSRSeqRes.string_SSR_INST_FEATURE_LU, "/LIVEUPDATE:", "LiveUpdate",SSRSeqRes.string_SSR_INST_LU_DESC),
                new FList(SSRSeqRes.string_SSR_INST_FEATURE_SRD, "/SRDINSTALL:", "SRD",SSRSeqRes.string_SSR_INST_SRD_DESC)

	        };
            // Kept for later calls to CheckFeatureStatus and SaveOptionsToSharedData; this
            // assignment must precede the loop below.
            mData = data;
            int nFeatureStatus = 0;
            //
            // Add the product to the list
            //
            FeatureItem m1 = new FeatureItem();

            // The product entry is always marked for install, and RequiresMedia and DiskSize are
            // not set on it here.
            int n = InstallState.INSTCOMPSTATE_INSTALL;
            m1.FeatureName = SSRSeqRes.string_PRODUCT_NAME;
            m1.InitialStatus = n;
            m1.CurrentStatus = n;
            m1.Switch = "/SSRDUMMY:";

            featureList.Add(m1);

            // Entries are appended without clearing featureList, so a second call adds another
            // full set.
            for (int i = 0; i < iFeatureCount; i++)
            {
                FeatureItem m2 = new FeatureItem();
                m2.FeatureID = i + 1;
                m2.FeatureName = rc[i].Name;
                m2.RequiresMedia = true;
                m2.bRequiresMSI = true;
                m2.Switch = rc[i].Switch;
                m2.MSIFeatureName = rc[i].MSIName;
                m2.strDescription = rc[i].strDesc;

                nFeatureStatus = CheckFeatureStatus(m2.Switch);
                m2.InitialStatus = nFeatureStatus;
                m2.CurrentStatus = nFeatureStatus;
                m2.Description = "";
                // Every option entry gets DiskSize 10 and RequiresMedia true, so NeedsMedia is
                // true whenever any option's state changes.
                m2.DiskSize = 10;

                featureList.Add(m2);
            }



            return true;
        }

        /// <summary>
        /// Works depth-first: subdirectories are handled before the files in the current one. Only
        /// files are set to Normal; directory attributes stay as they are, and a missing path does
        /// nothing.
        /// </summary>
        public void ClearAttributes(string currentDir)
        {

            if (Directory.Exists(currentDir))
            {
                string[] fileNames;
                string[] subdirs;        // An array of directories.


                subdirs = Directory.GetDirectories(currentDir);
                foreach (string subdir in subdirs)
                {
                    ClearAttributes(subdir); // Recursively clear attributes of items in the subdirs.
                }

                // Get file name listing.
                fileNames = Directory.GetFiles(currentDir);
                foreach (string fileName in fileNames)
                {
                    File.SetAttributes(fileName, FileAttributes.Normal);
                }
            }
        }

        /// <summary>
        /// Recursively sums file lengths in bytes across all subdirectories.
        /// </summary>
        public static long DirSize(DirectoryInfo d)
        {
            long Size = 0;
            // Add file sizes.
            FileInfo[] fis = d.GetFiles();
            foreach (FileInfo fi in fis)
            {
                Size += fi.Length;
            }
            // Add subdirectory sizes.
            DirectoryInfo[] dis = d.GetDirectories();
            foreach (DirectoryInfo di in dis)
            {
                Size += DirSize(di);
            }
            return (Size);
        }
        /// <summary>
        /// 估算更新补丁大小
        /// </summary>
        /// <param name="nOutInstallDriveMspNeedSpace"></param>
        /// <param name="nOutSysDriveMspNeedSpace"></param>
        /// <returns></returns>
        public bool GetSlipStreamInfo(out long nOutInstallDriveMspNeedSpace, out long nOutSysDriveMspNeedSpace)
        {
            // Returns false with both outputs 0 when the patch is absent. The patch is looked for
            // under the parent of the startup folder, but Media is under the startup folder
            // itself. For a 50 MB patch and 200 MB of media, the install drive needs 100 MB and
            // the system drive (200 + 50) × 1.2 = 300 MB.
            bool bRet = false;

            nOutInstallDriveMspNeedSpace = 0;
            nOutSysDriveMspNeedSpace = 0;

            string strMspPath = string.Empty;

            strMspPath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath), "Updates", "SSRPatch.msp");

            Logger.Log_Write("Check for slipstream patch " + strMspPath);

            if (File.Exists(strMspPath))
            {
                FileInfo fi_osmp = new FileInfo(strMspPath);
                // The install drive needs twice the patch size.
                nOutInstallDriveMspNeedSpace = fi_osmp.Length * 2; // 两倍
                long nMediaDirSize = DirSize(new DirectoryInfo(Path.Combine(System.Windows.Forms.Application.StartupPath, "Media")));
                nOutSysDriveMspNeedSpace = (long)((nMediaDirSize + fi_osmp.Length) * 1.2); // 多20%的硬盘需求
                bRet = true;
            }

            return bRet;
        }
    }


}
