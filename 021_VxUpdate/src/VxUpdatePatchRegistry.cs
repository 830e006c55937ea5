/*
 * Keeps the product's update history and current update level in the HKLM registry. Each installed
 * update is a numbered subkey 1..N under Patch List, with N held in a count value beside them,
 * while Settings holds the active feature pack, the active hot fix GUID list, the original product
 * level, the last alert sequence and file and key bookkeeping. InstallPatchComplete appends an
 * entry and adjusts Settings by update type; RollbackPatchComplete moves the target entry to the
 * end, deletes it and rebuilds the active state from what remains. Every reader walks entries 1..N
 * through GetInstalledPatchCount and GetInstalledPatchInfo, so numbering must stay contiguous.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace VxUpdate
{
    public class VxUpdatePatchRegistry : IVxUpdatePatchRegistry
    {
        /// <summary>
        /// The count lives under the Patch List key itself, not under Settings, so deleting the
        /// Patch List tree removes it too; readers treat a missing count as 0.
        /// </summary>
        const string StringPatchCount = "Installed Patch Count";
        public const string StringActiveFeaturePackNumber = "Active Feature Pack Number";
        public const string StringActiveFeaturePackGuid = "Active Feature Pack Guid";
        public const string StringActiveFeaturePackSequenceNumber = "Active Feature Pack Sequence Number";
        public const string StringActiveHotFixList = "Active Hot Fix List";
        public const string StringActiveFeaturePackPubDate = "Active Feature Pack Pub Date";
        public const string StringActiveFeaturePackInstallDate = "Active Feature Pack Install Date";
        public const string StringOriginalProductGuid = "Original Product Guid";
        public const string StringOriginalProductFeaturePackNumber = "Original Product Feature Pack Number";
        public const string StringOriginalProductFeaturePackPubDate = "Original Product Feature Pack Pub Date";
        public const string StringOriginalProductSequenceNumber = "Original Product Sequence Number";
        public const string StringKeyList = "Key List";
        public const string StringLastAlertSequence = "Last Alert Fired";

        public const string StringURL = "Feed File URL";
        public const string StringBeta = "Beta";

        /// <summary>
        /// Value names written inside each numbered Patch List subkey; SetInstalledPatchInfo and
        /// GetInstalledPatchInfo must use the same names so that entries round-trip.
        /// </summary>
        const string StringPatchGuid = "Patch Guid";
        const string StringHotFixNumber = "Hot Fix Number";
        const string StringFeaturePackNumber = "Feature Pack Number";
        const string StringSequenceNumber = "Sequence Number";
        const string StringPubDate = "Pub Date";
        const string StringInstallDate = "Install Date";
        const string StringUpdateType = "Update Type";

        /// <summary>
        /// Path relative to HKLM, used with Registry.LocalMachine for OpenSubKey and
        /// DeleteSubKeyTree, which take subkey paths without a hive prefix.
        /// </summary>
        internal string VxUpdateRegBaseKeyName = "";
        /// <summary>
        /// Full key names carrying the HKEY_LOCAL_MACHINE prefix, because the static
        /// Registry.GetValue and SetValue resolve the hive from the name; SetValue creates the key
        /// when it is missing.
        /// </summary>
        internal string VxUpdateRegSettingsKeyName = "";
        internal string VxUpdateRegPatchListKeyName = "";

        internal string VxUpdateRegPubDateKeyName = "";

        /// <summary>
        /// Builds both path forms from one base key: for base K the settings path becomes
        /// HKEY_LOCAL_MACHINE\K\Settings, while K itself is kept for the LocalMachine calls.
        /// </summary>
        public VxUpdatePatchRegistry(string sVxUpdateRegKey)
        {
            VxUpdateRegBaseKeyName = sVxUpdateRegKey;
            VxUpdateRegPatchListKeyName = @"HKEY_LOCAL_MACHINE\" + sVxUpdateRegKey + @"\Patch List";
            VxUpdateRegSettingsKeyName = @"HKEY_LOCAL_MACHINE\" + sVxUpdateRegKey + @"\Settings";
        }

        #region Public Methods
        /// <summary>
        /// Returns 0 when the value is removed or when Settings does not exist at all, and -1 when
        /// the delete throws, which includes a value that is not present, since DeleteValue without
        /// its second argument throws for a missing name.
        /// </summary>
        public int RemoveRegSettingsValue(string sName)
        {
            try
            {
                string sRegistryName = VxUpdateRegBaseKeyName + "\\Settings";

                using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sRegistryName, true))
                {
                    if (key != null)
                        key.DeleteValue(sName);
                }
            }
            catch (Exception ex)
            {
                string errMessage = String.Format("RemoveRegSettingsValue, string: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                return -1;
            }
            return 0;
        }

        public int RemoveRegOrphanedPatchGuidValue(string sPatchGuid)
        {
            // Safety net on all the registry commands to only a remove a *Guid* registry key
            // This prevents an arbitrary number of string registry keys from being exposed to a malformed or malicious attack
            int nRetValue = -1;
            try
            {
                // Guid.Parse throws for null or non-GUID text, so the catch returns -2 and nothing
                // is deleted; a valid GUID passes through RemoveRegSettingsValue's 0 or -1.
                Guid g = Guid.Parse(sPatchGuid);
                nRetValue = RemoveRegSettingsValue(sPatchGuid);
            }
            catch (Exception ex)
            {
                string errMessage = String.Format("RemoveRegOrphanedPatchGuidValue, string: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                nRetValue = -2;
            }
            return nRetValue;
        }

        /// <summary>
        /// Returns "" when the value is absent, null when the Settings key itself is absent because
        /// GetValue gives null for a missing key, and "" when the value is not a string, since the
        /// failed cast skips the assignment. Callers therefore test for both null and zero length.
        /// </summary>
        public string GetRegSettingsStringValue(string sName)
        {
            string sRetValue = "";
            try
            {
                sRetValue = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, sName, sRetValue);
            }
            catch (Exception)
            {
            }
            return sRetValue;
        }
        /// <summary>
        /// Returns 0 for a missing value, for a missing Settings key (the null result fails the
        /// unboxing cast) or for a value that is not a DWORD; the catch swallows the cast
        /// exception.
        /// </summary>
        public int GetRegSettingsIntValue(string sName)
        {
            int nRetValue = 0;
            try
            {
                nRetValue = (int)Registry.GetValue(VxUpdateRegSettingsKeyName, sName, 0);
            }
            catch (Exception)
            {
            }
            return nRetValue;
        }

        /// <summary>
        /// Stores a REG_SZ value, creating Settings if needed; failures are logged and reported as
        /// Failure instead of being thrown.
        /// </summary>
        public VxUpdateErrors SetRegSettingsValue(string sName, string sValue)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;
            try
            {
                Registry.SetValue(VxUpdateRegSettingsKeyName, sName, sValue);
            }
            catch (Exception ex)
            {
                string errMessage = String.Format("SetRegSettingsValue, string: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                eRetValue = VxUpdateErrors.Failure;
            }
            return eRetValue;
        }
        /// <summary>
        /// The int overload stores a REG_DWORD, the kind GetRegSettingsIntValue can unbox.
        /// </summary>
        public VxUpdateErrors SetRegSettingsValue(string sName, int Value)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;
            try
            {
                Registry.SetValue(VxUpdateRegSettingsKeyName, sName, Value);
            }
            catch (Exception ex)
            {
                string errMessage = String.Format("SetRegSettingsValue, int: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                eRetValue = VxUpdateErrors.Failure;
            }
            return eRetValue;
        }

        /// <summary>
        /// Records a finished install only when nStatus is 0; any other status returns Success
        /// without touching the registry. The entry is written at count+1 before the count is
        /// raised, so if a step throws, the count stays unchanged and readers ignore the partly
        /// written entry, while Settings values already written stay in place.
        /// </summary>
        public VxUpdateErrors InstallPatchComplete(string guid, int sp, int hf, UpdateType type, int sequence, string sPubDate, int nStatus)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;

            // Status should be non-zero if there was a failure, canceled or reboot required. We don't update, so we just bail.
            if (0 == nStatus)
            {

                DateTimeOffset offsetInstallDate = DateTimeOffset.Now;
                // The "G" format gives the general date and long time in the current culture, so
                // the stored install date text depends on the machine's culture settings.
                string sInstallDate = offsetInstallDate.ToString("G");
                try
                {
                    // get new number of installed patches
                    int nNewCount = GetInstalledPatchCount() + 1;
                    int nCurrentSP = 0;

                    // set entries
                    string sKeyName = VxUpdateRegPatchListKeyName + @"\" + nNewCount.ToString();
                    Registry.SetValue(sKeyName, StringPatchGuid, guid);
                    Registry.SetValue(sKeyName, StringFeaturePackNumber, sp);
                    Registry.SetValue(sKeyName, StringHotFixNumber, hf);
                    Registry.SetValue(sKeyName, StringPubDate, sPubDate);
                    Registry.SetValue(sKeyName, StringInstallDate, sInstallDate);
                    Registry.SetValue(sKeyName, StringSequenceNumber, sequence);
                    // A boxed enum is not an Int32, so SetValue stores it as a string through
                    // ToString, for example "HotFix", which is the text GetInstalledPatchInfo
                    // switches on.
                    Registry.SetValue(sKeyName, StringUpdateType, type);


                    // update active hotfix list if new one else a new sp so clear list and put down sp
                    // then update active sp
                    if (type == UpdateType.HotFix)
                    {
                        // Reads the current list with "" as the default; null comes back only when
                        // the Settings key is missing. With list "A" and new GUID B the stored
                        // list becomes "A, B", and with an empty list it becomes just "B".
                        string sHFList = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, "");
                        string sNewList = "";

                        if (null != sHFList)
                        {
                            sNewList = sHFList;
                            if (sNewList.Length != 0)
                                sNewList += ", ";
                        }
                        sNewList += guid;
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, sNewList);

                        // A hot fix also sets the active feature pack number to its own sp, while
                        // the active feature pack GUID, dates and sequence keep their earlier
                        // values.
                        nCurrentSP = sp;
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, nCurrentSP);
                    }
                    if (type == UpdateType.FeaturePack)
                    {
                        // A feature pack replaces every active feature pack field and empties the
                        // hot fix list, so hot fixes installed under the earlier level are no
                        // longer listed as active.
                        nCurrentSP = sp;
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, nCurrentSP);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, "");
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, guid);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackPubDate, sPubDate);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackInstallDate, sInstallDate);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, sequence);
                    }
                    if (type == UpdateType.Baseline)
                    {
                        // A baseline with a nonzero sp becomes the active level directly, and the
                        // original product fields take that sp with an empty GUID and pub date and
                        // sequence 0. A baseline with sp 0 instead becomes the original product
                        // and the active fields are cleared.
                        if (sp != 0)//Update with sp so update sp entries and clear any hf entries
                        {
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, guid);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, sp);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackPubDate, sPubDate);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackInstallDate, sInstallDate);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, sequence);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductGuid, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackPubDate, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackNumber, sp);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductSequenceNumber, 0);
                        }
                        else // New Base line with out sp!  clear active and original entries
                        {
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductGuid, guid);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackPubDate, sPubDate);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackNumber, sp);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringOriginalProductSequenceNumber, sequence);

                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, 0);
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackPubDate, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackInstallDate, "");
                            Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, 0);
                        }
                        // Clear last alert sequence number
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringLastAlertSequence, 0);
                        // In the case of the new base clear history because all updates are overwritten
                        Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(VxUpdateRegBaseKeyName + @"\Patch List");
                        // The subtree always exists at this point because the entry written above
                        // created it. Deleting it removes every entry, including the one just
                        // added, and its count value, so resetting nNewCount to 0 makes the count
                        // written below match the empty history.
                        nNewCount = 0;
                        // delete old available updates file
                        string sFile = GetRegSettingsStringValue("Available Updates File");
                        // File.Delete does nothing when the file is already gone, but it throws
                        // for an invalid path, which ends the method with Failure.
                        if (null != sFile && sFile.Length > 0)
                        {
                            File.Delete(sFile);
                        }
                        // delete any improperly signed exe files in downloads directory
                        string sDir = GetRegSettingsStringValue("Downloads Path");
                        if (null != sDir && sDir.Length > 0)
                        {
                            // Only *.exe files in the downloads folder are checked, and any that
                            // Authenticode.IsProperlySigned rejects are deleted. If the folder
                            // does not exist, GetFiles throws and the catch returns Failure before
                            // the count and completed key below are written.
                            var files = Directory.GetFiles(sDir, "*.exe");
                            foreach (string exe in files)
                            {
                                Authenticode auth = new Authenticode();
                                bool bValidSignature = auth.IsProperlySigned(exe);
                                if (!bValidSignature)
                                {
                                    File.Delete(exe);
                                }
                            }
                        }
                    }
                    // Alert entries only move the last alert sequence; they join the history but
                    // change no feature pack or hot fix state.
                    if (type == UpdateType.Alert)
                    {
                        // mark as installed
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringLastAlertSequence, sequence);
                    }

                    // add entries to patch list key
                    Registry.SetValue(VxUpdateRegPatchListKeyName, StringPatchCount, nNewCount);

                    // Add Completed Key and Clear Entry
                    // Doing this so if we can't get rid of the key the orphan won't be noticed
                    AddCompletedKey(guid);
                }
                catch(Exception ex)
                {
                    string errMessage = String.Format("InstallPatchComplete: Exception msg: {0}", ex.Message);
                    Logger.Instance.LogError(errMessage);
                    eRetValue = VxUpdateErrors.Failure;
                }
            }
            return eRetValue;
        }

        /// <summary>
        /// Removes a completed install from the history when nStatus is 0. FindPatch locates the
        /// entry by GUID; if it is absent or the history is empty, nothing changes and Success is
        /// returned. Afterwards the active feature pack comes from the newest remaining
        /// feature-pack-level entry, or from the original product values when none is left, and the
        /// hot fix list is rebuilt from the remaining entries.
        /// </summary>
        public VxUpdateErrors RollbackPatchComplete(string Expectedguid, int Expectedsp, int Expectedhf, int nStatus)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;

            // Status should be non-zero if there was a failure, canceled or reboot required. We don't update, so we just bail.
            if (0 == nStatus)
            {
                try
                {
                    // Find installed patch number
                    int nPatchNumberToRollback = FindPatch(Expectedguid, Expectedsp, Expectedhf);
                    int nInstalledCount = GetInstalledPatchCount();
                    if ((0 == nPatchNumberToRollback) || (0 == nInstalledCount))
                        return VxUpdateErrors.Success;

                    // cache patch to be rolled back
                    string guid = "", sInstallDate = "", sPubDate = "";
                    int sp = 0, hf = 0, sequence = 0;
                    UpdateType type = UpdateType.Alert;
                    GetInstalledPatchInfo(nPatchNumberToRollback, ref guid, ref sp, ref hf, ref sInstallDate, ref sPubDate, ref type, ref sequence);

                    // if patch to rollback is not the latest move all the items from latest down one
                    if (nPatchNumberToRollback != nInstalledCount)
                    {
                        // Shifts later entries down one slot and writes the cached target into the
                        // last slot, so the deletion below always removes the highest number and
                        // 1..N-1 stay contiguous. Example: with count 4 and target 2, entry 3
                        // moves to 2, 4 moves to 3, the target goes to 4, slot 4 is deleted and
                        // the count becomes 3.
                        for (int i = nPatchNumberToRollback; i < nInstalledCount; i++)
                        {
                            string guid1 = "", sInstallDate1 = "", sPubDate1 = "";
                            int sp1 = 0, hf1 = 0, sequence1 = 0;
                            UpdateType type1 = UpdateType.Alert;
                            GetInstalledPatchInfo(i + 1, ref guid1, ref sp1, ref hf1, ref sInstallDate1, ref sPubDate1, ref type1, ref sequence1);
                            SetInstalledPatchInfo(i, guid1, sp1, hf1, sInstallDate1, sPubDate1, type1, sequence1);
                        }
                        SetInstalledPatchInfo(nInstalledCount, guid, sp, hf, sInstallDate, sPubDate, type, sequence);
                        nPatchNumberToRollback = nInstalledCount;
                    }
                    // Delete key of removed patch
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(VxUpdateRegBaseKeyName + @"\Patch List\" + nPatchNumberToRollback.ToString());

                    // decrement patch count
                    nInstalledCount--;
                    // The count is lowered before FindLastFeaturePackPatchNumber and
                    // GenerateNewHotFixList run, because both read it and must not see the deleted
                    // slot.
                    Registry.SetValue(VxUpdateRegPatchListKeyName, StringPatchCount, nInstalledCount);

                    // Check last installed patch to see what updated to current sp/hotfix/pub date
                    int nLastFPPatch = FindLastFeaturePackPatchNumber();
                    // A zero result means no remaining entry has hot fix number 0 outside alerts,
                    // so the original product values are used instead.
                    if (nLastFPPatch > 0 && nLastFPPatch <= nInstalledCount)
                    {
                        string guid2 = "", sInstallDate2 = "", sPubDate2 = "";
                        int sp2 = 0, hf2 = 0, sequence2 = 0;
                        UpdateType type2 = UpdateType.Alert;
                        GetInstalledPatchInfo(nLastFPPatch, ref guid2, ref sp2, ref hf2, ref sInstallDate2, ref sPubDate2, ref type2, ref sequence2);

                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, sp2);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, sequence2);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, guid2);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackPubDate, sPubDate2);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackInstallDate, sInstallDate2);
                    }
                    else // no more installed sp's rolling back to original product 
                    {
                        // A missing original GUID or pub date value returns the int default, the
                        // string cast throws, and the method returns Failure before the hot fix
                        // list is rebuilt.
                        string OriginalGuid = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, StringOriginalProductGuid, 0);
                        string OriginalPubDate = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackPubDate, 0);
                        int OriginalSP = (int)Registry.GetValue(VxUpdateRegSettingsKeyName, StringOriginalProductFeaturePackNumber, 0);
                        int OriginalSequence = (int)Registry.GetValue(VxUpdateRegSettingsKeyName, StringOriginalProductSequenceNumber, 0);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, OriginalSP);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, OriginalSequence);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, OriginalGuid);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackPubDate, OriginalPubDate);
                        Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackInstallDate, "");
                    }

                    // Recalculate active hotfix path
                    string hfguidlist = GenerateNewHotFixList();
                    // The rebuilt list keeps only the hot fixes after the newest non-alert entry
                    // with hot fix number 0, so rolling back a feature pack brings back the hot
                    // fixes that preceded it. Example: FP 1, HF a, FP 2 with FP 2 rolled back
                    // leaves "a".
                    Registry.SetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, hfguidlist);
                }
                catch (Exception ex)
                {
                    string errMessage = String.Format("RollbackPatchComplete: Exception msg: {0}", ex.Message);
                    Logger.Instance.LogError(errMessage);
                    eRetValue = VxUpdateErrors.Failure;
                }
            }
            return eRetValue;
        }

        /// <summary>
        /// Reads the entry at index count, which is the newest one. With an empty history it asks
        /// for subkey 0, which does not exist, so GetInstalledPatchInfo returns Failure.
        /// </summary>
        public VxUpdateErrors GetLatestPatchInfo(ref string guid, ref int sp, ref int hf, ref string installdate, ref string pubdate, ref UpdateType type, ref int sequence)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;
            try
            {
                int nLastPatchNumber = GetInstalledPatchCount();
                eRetValue = GetInstalledPatchInfo(nLastPatchNumber, ref guid, ref sp, ref hf, ref installdate, ref pubdate, ref type, ref sequence);
            }
            catch(Exception ex)
            {
                string errMessage = String.Format("GetLatestPatchInfo: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                eRetValue = VxUpdateErrors.Failure;
            }
            return eRetValue;
        }

        /// <summary>
        /// Reads one numbered entry into the ref arguments. A missing subkey or value, or one of
        /// the wrong kind, makes a cast throw; the exception is swallowed and Failure is returned,
        /// and any ref values read before the failing one have already been overwritten. An Update
        /// Type text other than the four names leaves type unchanged, so callers preset it.
        /// </summary>
        public VxUpdateErrors GetInstalledPatchInfo(int nPatchNumber, ref string guid, ref int sp, ref int hf, ref string installdate, ref string pubdate, ref UpdateType type, ref int sequence)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Failure;
            try
            {
                string sUpdateType = "";
                guid = (string)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringPatchGuid, 0);
                sp = (int)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringFeaturePackNumber, 0);
                hf = (int)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringHotFixNumber, 0);
                installdate = (string)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringInstallDate, 0);
                pubdate = (string)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringPubDate, 0);
                sUpdateType = (string)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringUpdateType, 0);
                sequence = (int)Registry.GetValue(VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString(), StringSequenceNumber, 0);
                switch (sUpdateType)
                {
                    case "FeaturePack":
                        type = UpdateType.FeaturePack;
                        break;
                    case "HotFix":
                        type = UpdateType.HotFix;
                        break;
                    case "Baseline":
                        type = UpdateType.Baseline;
                        break;
                    case "Alert":
                        type = UpdateType.Alert;
                        break;
                    default:
                        break;
                }
                eRetValue = VxUpdateErrors.Success;
            }
            catch(Exception)
            {
            }
            return eRetValue;
        }

        /// <summary>
        /// Writes one entry with the same value names and kinds InstallPatchComplete uses,
        /// including the enum stored as its name, so shifted entries read back the same way.
        /// </summary>
        VxUpdateErrors SetInstalledPatchInfo(int nPatchNumber, string guid, int sp, int hf, string installdate, string pubDate, UpdateType type, int sequence)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;
            try
            {
                string sKeyName = VxUpdateRegPatchListKeyName + @"\" + nPatchNumber.ToString();
                Registry.SetValue(sKeyName, StringPatchGuid, guid);
                Registry.SetValue(sKeyName, StringFeaturePackNumber, sp);
                Registry.SetValue(sKeyName, StringSequenceNumber, sequence);
                Registry.SetValue(sKeyName, StringHotFixNumber, hf);
                Registry.SetValue(sKeyName, StringInstallDate, installdate);
                Registry.SetValue(sKeyName, StringPubDate, pubDate);
                Registry.SetValue(sKeyName, StringUpdateType, type);
                eRetValue = VxUpdateErrors.Success;
            }
            catch(Exception ex)
            {
                string errMessage = String.Format("SetInstalledPatchInfo: Exception msg: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                eRetValue = VxUpdateErrors.Failure;
            }
            return eRetValue;
        }
        
        /// <summary>
        /// Returns 0 when the Patch List key or its count value is missing, because the null or
        /// mismatched value fails the cast and the exception is swallowed; every loop here then
        /// treats the history as empty.
        /// </summary>
        public int GetInstalledPatchCount()
        {
            int nRetValue = 0;
            try
            {
                nRetValue = (int)Registry.GetValue(VxUpdateRegPatchListKeyName, StringPatchCount, 0);
            }
            catch (Exception)
            {
            }
            return nRetValue;
        }

        /// <summary>
        /// A missing active GUID value fails the string cast on the int default, and a missing
        /// Settings key fails the int casts on null; in either case the method logs and returns
        /// Failure with any earlier ref values already set.
        /// </summary>
        public VxUpdateErrors GetInstalledPatchLevel(ref string guidsp, ref int sp, ref string hotfixguidlist, ref int nSequence)
        {
            VxUpdateErrors eRetValue = VxUpdateErrors.Success;
            try
            {
                guidsp = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackGuid, 0);
                sp = (int)Registry.GetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackNumber, 0);
                nSequence = (int)Registry.GetValue(VxUpdateRegSettingsKeyName, StringActiveFeaturePackSequenceNumber, 0);
                hotfixguidlist = (string)Registry.GetValue(VxUpdateRegSettingsKeyName, StringActiveHotFixList, "");
            }
            catch(Exception ex)
            {
                string errMessage = String.Format("GetInstalledPatchLevel: Exception: {0}", ex.Message);
                Logger.Instance.LogError(errMessage);
                eRetValue = VxUpdateErrors.Failure;
            }
            return eRetValue;
        }

        /// <summary>
        /// Scans from the newest entry down and returns the highest index whose GUID matches
        /// case-insensitively, or -1 when none match or the history is empty; entries that fail to
        /// read are skipped.
        /// </summary>
        public int FindPatchByPatchGuid(string sPatchGuid)
        {
            int nRetValue = -1;

            int nCount = GetInstalledPatchCount();
            if (nCount == 0)
                return -1;
            int nLast = nCount;

            string guid = string.Empty, sInstallDate = string.Empty, sPubDate = string.Empty;
            int sp = 0, hf = 0, sequence = 0;
            UpdateType type = UpdateType.Empty;

            while (nLast > 0)
            {
                VxUpdateErrors er = GetInstalledPatchInfo(nLast, ref guid, ref sp, ref hf, ref sInstallDate, ref sPubDate, ref type, ref sequence);
                if (er == VxUpdateErrors.Success)
                {
                    if (string.Equals(sPatchGuid, guid, StringComparison.OrdinalIgnoreCase))
                    {

                        nRetValue = nLast;
                        break;
                    }
                }

                nLast--;
            }
            return nRetValue;

        }

        /// <summary>
        /// Scans from the oldest entry and returns the first index whose feature pack and hot fix
        /// numbers both match, with that entry's GUID in PatchGuid. Otherwise it returns 0 and
        /// PatchGuid keeps Guid.Empty's string form. Unlike FindPatchByPatchGuid, not found is 0
        /// here, which works because indices start at 1.
        /// </summary>
        public int FindPatchBySPandHFReturnGuid(out string PatchGuid, int nFeaturePack, int nHotFix)
        {
            string PatchGuidEmpty = Guid.Empty.ToString();
            PatchGuid = PatchGuidEmpty;

            int nRetPatchNumber = 1;
            int nInstalledCount = GetInstalledPatchCount();
            string sGuid = "", sInstallDate = "", sPubDate = "";
            int nCurSP = 0, nCurHF = 0, nCurSequence = 0;
            UpdateType type = UpdateType.Alert;
            while (nRetPatchNumber <= nInstalledCount)
            {
                GetInstalledPatchInfo(nRetPatchNumber, ref sGuid, ref nCurSP, ref nCurHF, ref sInstallDate, ref sPubDate, ref type, ref nCurSequence);
                if ((nFeaturePack == nCurSP) && (nHotFix == nCurHF))
                {
                    PatchGuid = sGuid;
                    return nRetPatchNumber;
                }
                nRetPatchNumber++;
            }
            return 0;
        }
        #endregion


        #region Private Methods
        /// <summary>
        /// Returns the oldest index whose GUID matches case-insensitively, or 0 when none do;
        /// RollbackPatchComplete treats 0 as nothing to remove.
        /// </summary>
        int FindPatch(string Expectedguid, int Expectedsp, int Expectedhf)
        {
            int nRetPatchNumber = 1;
            int nInstalledCount = GetInstalledPatchCount();
            string guid = "", sInstallDate = "", sPubDate = "";
            int sp = 0, hf = 0, sequence = 0;
            UpdateType type = UpdateType.Alert;
            while (nRetPatchNumber <= nInstalledCount)
            {
                GetInstalledPatchInfo(nRetPatchNumber, ref guid, ref sp, ref hf, ref sInstallDate, ref sPubDate, ref type, ref sequence);
                if( string.Equals(Expectedguid, guid, StringComparison.OrdinalIgnoreCase))
                {
                        return nRetPatchNumber;
                }
                nRetPatchNumber++;
            }
            return 0;
        }
        /// <summary>
        /// Walks from the newest entry down and returns the first index with hot fix number 0 that
        /// is not an alert, or 0 when there is none. Example: entries 1 FP, 2 HF with number 3, 3
        /// Alert give 1.
        /// </summary>
        int FindLastFeaturePackPatchNumber()
        {
            int nCount = GetInstalledPatchCount();
            int nSP = 0;

            int nLast = nCount;
            while (nLast > 0)
            {
                int nHF = 0, nSequence = 0;
                UpdateType type = UpdateType.Alert;
                String sGuid = "", sPubDate = "", sInstallDate = "";
                // nHF and type are reset on every pass, so an entry whose read fails before its
                // type is read keeps type Alert and is skipped.
                GetInstalledPatchInfo(nLast, ref sGuid, ref nSP, ref nHF, ref sInstallDate, ref sPubDate, ref type, ref nSequence);
                if (nHF == 0 && type != UpdateType.Alert)
                {
                    break;
                }
                else
                {
                    nLast--;
                }
            }
            return nLast;
        }
        /// <summary>
        /// Collects the GUIDs with hf != 0 that come after the last entry with hf == 0. Each hf ==
        /// 0 entry that is not an alert resets the list. Example: FP, HF a, FP, HF b gives "b".
        /// </summary>
        string GenerateNewHotFixList()
        {
            string newhotfixlist = "";
            int nCount = GetInstalledPatchCount();

            for (int i = 1, count = nCount; i <= count; i++)
            {
                string guid = "", sInstallDate = "", sPubDate = "";
                int sp = 0, hf = 0, sequence = 0;
                UpdateType type = UpdateType.Alert;

                GetInstalledPatchInfo(i, ref guid, ref sp, ref hf, ref sInstallDate, ref sPubDate, ref type, ref sequence);
                if (hf == 0)
                {
                    if (type != UpdateType.Alert)
                        newhotfixlist = "";
                }
                else
                {
                    if (newhotfixlist.Length != 0)
                        newhotfixlist += ", ";

                    // Uses the same ", " separator that InstallPatchComplete appends with, so a
                    // rebuilt list has the same form as one built up install by install.
                    newhotfixlist += guid;
                }
            }
            return newhotfixlist;
        }
        /// <summary>
        /// If a Settings value named by the patch GUID exists and is non-empty, it is moved into
        /// Key List: the value is deleted and its text is placed in front. Example: value "X" with
        /// Key List "Y, Z" gives "X, Y, Z", and with an empty Key List just "X". It always returns
        /// 0.
        /// </summary>
        int AddCompletedKey(string sPatchGuid)
        {
            string sPatchName = GetRegSettingsStringValue(sPatchGuid);
            if (null != sPatchName && sPatchName.Length > 0)
            {
                RemoveRegSettingsValue(sPatchGuid);
                string sKeyList = GetRegSettingsStringValue(StringKeyList);
                if (null != sKeyList && sKeyList.Length > 0)
                {
                    sPatchName += ", ";
                    sPatchName += sKeyList;
                }
                SetRegSettingsValue(StringKeyList, sPatchName);
            }
            return 0;
        }
        /// <summary>
        /// Recursively deletes each folder under sDownLoadPath named in the comma-separated Key
        /// List, skipping blank entries and missing folders, then empties Key List. Nothing here
        /// catches, so an exception from Directory.Delete reaches the caller before Key List is
        /// cleared and the names stay for a later call.
        /// </summary>
        public int CheckKeyList(string sDownLoadPath)
        {
            string sKeyList = GetRegSettingsStringValue(StringKeyList);
            if (null != sKeyList && sKeyList.Length > 0)
            {
                char[] delimiterChars = { ',' };
                string[] keylist = sKeyList.Split(delimiterChars);
                foreach (string key in keylist)
                {
                    string sKey = key.Trim();
                    if (sKey.Length == 0)
                        continue;
                    string DirToDelete = sDownLoadPath + @"\" + sKey;
                    if (Directory.Exists(DirToDelete))
                    {
                        Directory.Delete(DirToDelete, true);
                    }
                }
            }
            SetRegSettingsValue(StringKeyList, "");
            return 0;
        }
        #endregion // Private Methods

        #region Alert Methods
        /// <summary>
        /// InstallPatchComplete stores an alert's sequence in this value and resets it to 0 on a
        /// baseline; GetRegSettingsIntValue already yields 0 on any read error, so this returns 0
        /// when nothing has been recorded.
        /// </summary>
        public int GetLastAlertSequenceNumber()
        {
            int nRetValue = 0;
            try
            {
                nRetValue = GetRegSettingsIntValue(VxUpdatePatchRegistry.StringLastAlertSequence);
            }
            catch (Exception)
            {
            }
            return nRetValue;
        }
        #endregion

    }
}
