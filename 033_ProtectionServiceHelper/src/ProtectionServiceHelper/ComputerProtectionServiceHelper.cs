/*
 * Builds status text and backup times for one protected computer from the backup protector
 * objects. GetStatusProblem picks the most severe violated alert policy across a ProtectionData's
 * volumes and writes it, with its volume name, back into that same ProtectionData. It then hands
 * off to GetProblemMessage, which maps the policy's Type and Remedy pair to a StringTable message
 * filled in by GetVolumeDisplayText and GetPolicyParameterValue. GetLastJobRunTime and
 * GetNextJobRunTime scan the image jobs for the latest last backup and the earliest next expected
 * backup. Both use DateTime.MinValue to mean "not found yet" and return it when nothing qualifies
 * or reading the jobs throws.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Security.Authentication;
using System.Security.Principal;
using System.ServiceModel;
using Resources;
using VProObj;
using VProAuto;

namespace ProtectionServiceHelper
{
    partial class ComputerProtectionServiceHelper
    {
        #region PolicyParameter

        #region GetPolicyParameterValue
        /// <summary>
        /// Gets the policy parameter value.
        /// </summary>
        /// <param name="alertPolicy"><see cref="IAlertPolicy"/> Policy details if individual volume.</param>
        /// <returns>The policy parameter as integer.</returns>
        public int GetPolicyParameterValue(IAlertPolicy alertPolicy)
        {
            if (null == alertPolicy)
            {
                throw new ArgumentNullException("alertPolicy");
            }

            // 99 is the fallback whenever the policy has no usable first parameter. A null or
            // non-array Parameters, an empty array or a null first element all skip the parse and
            // keep 99.
            int value = 99;
            object[] parameterList = alertPolicy.Parameters as object[];

            if (null != parameterList && parameterList.Length > 0 && null != parameterList[0] &&
                !int.TryParse(parameterList[0].ToString(), out value))
            {
                // A failed TryParse leaves value at 0, so the fallback is put back here. For
                // example, a first parameter of "abc" yields 99, while "7" yields 7.
                value = 99;
            }

            return value;
        }
        #endregion

        #region GetProblemMessage
        /// <summary>
        /// Gets problem message, for the protector object
        /// </summary>
        /// <param name="protectionData">Instance of type <see cref="ProtectionData"/></param>
        /// <param name="protectorAuto4"><see cref="ProtectorAuto"/> object.</param>
        /// <returns>msg, string message.</returns>
        public string GetStatusProblem(ProtectionData protectionData, IProtectorAuto6 protectorAuto4)
        {
            // Check if the protection data is null or not.
            if (null == protectionData)
            {
                throw new ArgumentNullException("protectionData");
            }

            Array volumes = protectionData.Volumes;
            // Volumes is copied into a list so it can be indexed by each policy list's position.
            // Every element must be a string, or the foreach cast throws.
            List<string> volumeItems = new List<string>();
            Array policies = protectionData.Policies;
            foreach (string volume in volumes)
            {
                volumeItems.Add(volume);
            }

            // index pairs the n-th policy list with the n-th volume, so Volumes needs at least as
            // many entries as Policies.
            int index = 0;
            foreach (IPolicyList iPolicyList in policies)
            {
                foreach (IAlertPolicy alertPolicyItem in iPolicyList)
                {
                    // Violated archive-size policies are never chosen as the computer's problem.
                    if (alertPolicyItem.Violated && (alertPolicyItem.Type != eALERTPOLICY_TYPE.ALP_LAST_ARCHIVE_SIZE))
                    {
                        // ComputerPolicy is written back into the caller's ProtectionData. A
                        // policy already stored there before the call is therefore the starting
                        // point for the comparison.
                        if (null == protectionData.ComputerPolicy)
                        {
                            protectionData.ComputerPolicy = alertPolicyItem;
                            protectionData.ProblemVolumes = volumeItems[index];
                            continue;
                        }

                        // Only a strictly higher Level replaces the current choice, so among equal
                        // levels the first one met wins. For example, violated policies at Level 2
                        // under list 0 and Level 5 under list 1 leave the Level 5 policy paired
                        // with volume 1.
                        if (protectionData.ComputerPolicy.Level < alertPolicyItem.Level)
                        {
                            protectionData.ComputerPolicy = alertPolicyItem;
                            protectionData.ProblemVolumes = volumeItems[index];
                        }
                    }
                }

                // Advances once per policy list, not once per policy, which keeps index aligned
                // with volumeItems.
                index++;
            }

            // ComputerPolicy and ProblemVolumes are always set together above. GetProblemMessage
            // relies on this when it reads the policy for a non-null ProblemVolumes.
            return GetProblemMessage(protectionData, protectorAuto4);
        }

        /// <summary>
        /// Gets problem message, for the protector object
        /// </summary>
        /// <param name="protectionData">Instance of type <see cref="ProtectionData"/></param>
        /// <param name="protectorAuto4"><see cref="ProtectorAuto"/> object.</param>
        /// <returns>msg, string message.</returns>
        public string GetProblemMessage(ProtectionData protectionData, IProtectorAuto6 protectorAuto4)
        {
            // Check if the protection data is null or not.
            if (null == protectionData)
            {
                throw new ArgumentNullException("computerStatus");
            }

            // A null ProblemVolumes means no qualifying violated policy was recorded, and that is
            // reported as full protection.
            if (null == protectionData.ProblemVolumes)
            {
                return StringTable.GetString("INFO_SYSTEM_FULL_PROTECTED");
            }

            IAlertPolicy alertPolicy = protectionData.ComputerPolicy;
            // This default comes back unchanged when no Volume is found for the problem volume
            // name.
            string msg = StringTable.GetString("ERROR_NO_STATUS_INFO");
            string problemVolumes = protectionData.ProblemVolumes;

            // Checks if the machine is protected and the file folder is not backed up.
            if (problemVolumes.Equals("FILEFOLDER", StringComparison.InvariantCultureIgnoreCase))
            {
                // The literal name FILEFOLDER is matched ignoring case and answered before any
                // volume lookup.
                return StringTable.GetString("INFO_FILE_FOLDER_NOT_PROTECTED");
            }

            // Gets the volume related message.
            Volume tempVolume = protectorAuto4.get_Volume(problemVolumes) as Volume;
            // get_Volume's result is cast with as, so a null result or any object that isn't a
            // Volume ends with the default message.
            if (tempVolume != null)
            {
                string displayName = GetVolumeDisplayText(tempVolume);
                // Each branch needs both the Type and the Remedy to match. A matching Type with a
                // different Remedy falls through to the unknown-status message at the end.
                if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_BACKUPED_VOLUMES &&
                    alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_BACKUP)
                {
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_NO_BACKUP"),
                        displayName);
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_LAST_BACKUP_TIME &&
                    alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_BACKUP)
                {
                     // The old-backup and storage-low messages pass the policy's first parameter
                     // as a second format argument, which becomes 99 when it can't be read.
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_OLD_BACKUP"),
                        displayName, GetPolicyParameterValue(alertPolicy));
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_TASK_ENABLED &&
                         alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_NOTIFY)
                {
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_NO_BACKUPJOBS"),
                        displayName);
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_BACKUP_STORAGE_FULL &&
                         alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_CUSTOMMESSAGE)
                {
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_BACKUPSTORAGE_LOW"),
                        displayName, GetPolicyParameterValue(alertPolicy));
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_LAST_BACKUP_FAILED &&
                    alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_BACKUP)
                {
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_FAILED"),
                        displayName);
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_BACKUP_MISSED &&
                    alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_BACKUP)
                {
                     msg = string.Format(CultureInfo.CurrentCulture,
                        StringTable.GetString("HOME_PAGE_PROBLEM_LASTBACKUP_MISSED"),
                        displayName);
                }
                else if (alertPolicy.Type == eALERTPOLICY_TYPE.ALP_DESTINATION_AVAILABLE &&
                         alertPolicy.Remedy == eALERTPOLICY_REMEDY.ALS_BACKUP_CUSTOMTASK)
                {
                    // Only a volume that is both an external volume and an external drive has its
                    // display name replaced by the drive name in square brackets.
                    if (tempVolume is IExternalVolume && tempVolume is IExternalDrive)
                    {
                        IExternalDrive tempDrive = tempVolume as IExternalDrive;

                        if (null != tempDrive)
                        {
                            displayName = "[" + tempDrive.Name + "]";
                        }
                    }

                    msg = string.Format(CultureInfo.CurrentCulture,
                       StringTable.GetString("HOME_PAGE_PROBLEM_BACKUPSTORAGE_UNAVAILABLE"), displayName);
                }
                else
                {
                    // Any other Type and Remedy pair still names the volume, using the
                    // unknown-status text.
                    msg = string.Format(CultureInfo.CurrentCulture,
                       StringTable.GetString("HOME_PAGE_PROBLEM_STATUS_UNKNOWN"), displayName);
                }
            }

            return msg;
        }
        #endregion
        #endregion

        #region GetVolumeDisplayText
        /// <summary>
        /// Gets the name of the volume.
        /// </summary>
        /// <param name="volume">volume handle</param>
        /// <returns>string, a volume display text.</returns>
        public string GetVolumeDisplayText(Volume volume)
        {
            if (null == volume)
            {
                return string.Empty;
            }

            // External volumes take their text from GetExternalDriveDisplayText instead of
            // DisplayName.
            if (volume is IExternalVolume)
            {
                return GetExternalDriveDisplayText(volume);
            }

            string displayvolume = volume.DisplayName;

            // A null or empty DisplayName is returned as it is; anything else is trimmed.
            if (!string.IsNullOrEmpty(displayvolume))
            {
                displayvolume = displayvolume.Trim();
            }

            return displayvolume;
        }
        #endregion

        #region GetLastJobRunTime
        /// <summary>
        /// Gets the Last Job Run time.
        /// </summary>
        /// <param name="protectorAuto4">ProtectorAuto object.</param>
        /// <returns><see cref="DateTime"/>, last job run time.</returns>
        public DateTime GetLastJobRunTime(IProtectorAuto6 protectorAuto4)
        {
            if (null == protectorAuto4)
            {
                throw new ArgumentNullException("protectorAuto4");
            }

            object imageJobs;
            // MinValue means no backup time found yet. It is also what comes back when ImageJobs
            // is null or not an object array, or when no item is an IImageJob2.
            DateTime lastJobRunTime = DateTime.MinValue;

            try
            {
                imageJobs = protectorAuto4.ImageJobs;
                if (null != imageJobs)
                {
                    object[] jobObject = imageJobs as object[];
                    int compareDate = 0;
                    if (jobObject != null)
                    {
                        foreach (object jobItem in jobObject)
                        {
                            IImageJob2 tempItem = jobItem as IImageJob2;

                            // If the job is not null, then get the last backup time.
                            if (null != tempItem)
                            {
                                // Initializing last backup time including the first backup time.
                                if (lastJobRunTime == DateTime.MinValue)
                                {
                                    // The first job seen seeds the result. If that job's
                                    // LastBackup is itself MinValue, the seed stays open for the
                                    // next job.
                                    lastJobRunTime = tempItem.LastBackup;
                                }
                                else
                                {
                                    compareDate = DateTime.Compare(lastJobRunTime,
                                        tempItem.LastBackup);

                                    // Keeping the most recent backup time.
                                    if (compareDate < 0)
                                    {
                                        // Keeps the later time, so jobs with LastBackup T1, T3 and
                                        // T2, where T1 < T2 < T3, give T3.
                                        lastJobRunTime = tempItem.LastBackup;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch
            {
            }

            // Any exception while reading the jobs is swallowed. The result is then the latest
            // time found before the failure, or MinValue.
            return lastJobRunTime;
        }
        #endregion

        #region GetNextJobRunTime
        /// <summary>
        /// Gets the Next Job Run time.
        /// </summary>
        /// <param name="protectorAuto4">ProtectorAuto object.</param>
        /// <returns><see cref="DateTime"/>, next Job Run time.</returns>
        public DateTime GetNextJobRunTime(IProtectorAuto4 protectorAuto4)
        {
            if (null == protectorAuto4)
            {
                throw new ArgumentNullException("protectorAuto4");
            }

            // MinValue marks "unset" as in GetLastJobRunTime. It is returned when no job qualifies
            // or reading fails.
            DateTime nextJobRunTime = DateTime.MinValue;
            int compareDate = 0;

            try
            {
                object imageJobs = protectorAuto4.ImageJobs;
                if (null != imageJobs)
                {
                    object[] jobObject = imageJobs as object[];
                    if (null != jobObject)
                    {
                        foreach (object jobItem in jobObject)
                        {
                            // Only IImageJob4 items with a non-null Task take part; all other
                            // items are skipped.
                            IImageJob4 tempItem = jobItem as IImageJob4;

                            // Job is not null and task is present.
                            if (null != tempItem && null != tempItem.Task)
                            {
                                // Initializing next backup time.
                                if (nextJobRunTime == DateTime.MinValue)
                                {
                                    nextJobRunTime = tempItem.NextExpectedBackup;
                                }
                                else
                                {
                                    // A positive or zero compare means the candidate is no later
                                    // than the current choice, so it is taken. For example, T3, T1
                                    // and T2, where T1 < T2 < T3, give T1.
                                    compareDate = DateTime.Compare(nextJobRunTime, tempItem.NextExpectedBackup);

                                    // Keeping the earliest expected backup time.
                                    if ((compareDate > 0) || (compareDate == 0))
                                    {
                                        nextJobRunTime = tempItem.NextExpectedBackup;
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Exceptions are swallowed here too, so the result is the earliest time found before
            // the failure, or MinValue.
            return nextJobRunTime;
        }

        #endregion
    }
}
