/*
 * Groups the image files of one backup and handles them as a unit: it mounts them all, collects
 * mount failures, and turns a path on the original machine into the matching path inside a mounted
 * image. Exchange and SharePoint information is loaded lazily by mounting the files one at a time
 * until a description file is found, and the result is cached in fields. MapPath reads each file's
 * MountPointPathList, which UpdateDriveInfoUsingSerialNumbers fills from the Exchange
 * information's volume serial numbers. Every method that mounts reports through a MountError whose
 * severity is Failed when every file failed and Warning when only some did.
 */
namespace MIBELIX.MessageObjectProcessor
{
    using MIBELIX.MIBELIXObjects;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public sealed class RecoveryPoint
    {
        /// <summary>
        /// Cache filled by GetExchangeInfo; it counts as loaded only while its _binaryPath is
        /// non-empty, otherwise the next call searches the files again.
        /// </summary>
        private ExchangeInfo exchangeInfoFile;
        private bool isDirty;
        private bool isSelected;
        /// <summary>
        /// The getter hands out this same list, so callers add image files to the point directly
        /// through V2iFileList.
        /// </summary>
        private List<V2iFile> v2iFileList = new List<V2iFile>();
        private DateTime backupTime = DateTime.Now;
        private string jobInstanceId = string.Empty;
        private string recoveryPointName = string.Empty;
        /// <summary>
        /// Cache filled by GetSpsInfo; the first non-null result is kept for the life of the
        /// object.
        /// </summary>
        private SPSInfo sharePointServerInfo;
        /// <summary>
        /// Set by GetSpsInfo to the "Backup Information" folder beside the mounted image that held
        /// the SharePoint file.
        /// </summary>
        private string backupInformationFolder = string.Empty;
        /// <summary>
        /// One-shot guard for UpdateDriveInfoUsingSerialNumbers, so that repeated calls do not run
        /// the matching again.
        /// </summary>
        private bool driveInfoUpdated;
        public RecoveryPoint(DateTime dateTime, string recoveryPointName, string jobInstanceGuid)
        {
            this.backupTime = dateTime;
            this.jobInstanceId = jobInstanceGuid;
            this.recoveryPointName = recoveryPointName;
            this.isDirty = false;
        }
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
            }
        }

        public DateTime BackupTime
        {
            get
            {
                return this.backupTime;
            }
        }
        public string JobInstanceId
        {
            get
            {
                return this.jobInstanceId;
            }
        }
        public string RecoveryPointName
        {
            get
            {
                return this.recoveryPointName;
            }
        }
        public List<V2iFile> V2iFileList
        {
            get
            {
                return v2iFileList;
            }
        }
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                this.isDirty = value;
            }
        }

        public string BackupInformationFolder
        {
            get
            {
                return this.backupInformationFolder;
            }
            set
            {
                this.backupInformationFolder = value;
            }
        }

        /// <summary>
        /// Reading this property can mount image files, because it runs GetExchangeInfo; any mount
        /// errors are dropped and only the cached result is returned.
        /// </summary>
        public ExchangeInfo ExchangeInformationFile
        {
            get
            {
                MountError err;
                this.GetExchangeInfo(out err);
                return exchangeInfoFile;
            }
        }
        
        public override string ToString()
        {
            // Uses the current culture's default date and time format.
            return this.backupTime.ToString();
        }
        public MountError MountAll()
        {
            MountError mountError = new MountError();
            try
            {
                // Every mount is started before any is waited on, so the mounts can run side by
                // side.
                foreach (V2iFile v in this.v2iFileList)
                {
                    v.Mount();
                }
                foreach (V2iFile v in this.v2iFileList)
                {
                    //Wait until mount thread completes 
                    while (v.MountInProgress)
                    {
                        // Pumps window messages so the UI stays responsive while the mount
                        // finishes.
                        Application.DoEvents();
                    }
                    if (!v.Mounted)
                    {
                        mountError.AddFailure(v.MountResultCode, string.Format("{0} - {1}", v.Name, v.BackupTime));
                    }
                }
            }
            finally
            {
                // Example: with three files and one failure the result is Warning; with three
                // failures it is Failed. With no failures the severity stays at its default. This
                // block also runs if a mount throws, before the exception goes on.
                if (mountError.FailedFileAndDate.Count > 0)
                {
                    if (mountError.FailedCount == this.v2iFileList.Count)
                        mountError.Severity = MountErrorSeverity.Failed;
                    else
                        mountError.Severity = MountErrorSeverity.Warning;
                }
            }

            return mountError;
        }
        public void UpdateDriveInfoUsingSerialNumbers()
        {
            if (driveInfoUpdated)
                return;
            // The flag is set before any work, so a later call returns at once even if this one
            // found no Exchange information.
            driveInfoUpdated = true;

            // The property getter mounts files to look for the Exchange information; when none is
            // found, each file falls back to its own volume label as its only mount point path.
            if (this.ExchangeInformationFile==null)
            {
                foreach (V2iFile v2iFile in this.v2iFileList)
                {
                    v2iFile.MountPointPathList.Add(v2iFile.VolumeLabel);
                }
                return;
            }


            foreach (VolumeInfo volInfo in exchangeInfoFile._volumeList)
            {
                foreach (V2iFile v2iFile in this.v2iFileList)
                {
                    // An image file takes a volume's mount points only when its serial number
                    // equals that volume's.
                    if (v2iFile.SerialNumber != volInfo._serialNumber)
                        continue;
                    foreach (MountPoint mountPoint in volInfo._mountPoints)
                    {
                        bool alreadyAdded = false;
                        foreach (string s in v2iFile.MountPointPathList)
                        {
                            // A "*:\" entry in the list counts as a match for every path, so a
                            // file that has one gets no further mount points.
                            if (mountPoint._path == s || s=="*:\\")
                            {
                                alreadyAdded = true;
                                break;
                            }
                        }
                        if (!alreadyAdded)
                        {
                            v2iFile.MountPointPathList.Add(mountPoint._path);
                        }
                    }
                }
            }
        }
        public void DismountAll()
        {
            foreach (V2iFile v2iFile in this.v2iFileList)
            {
                v2iFile.Dismount();
            }
            this.IsDirty = false;
        }

        /// <summary>
        /// Maps an original path to the mounted image by taking the longest matching mount point
        /// prefix, compared without regard to case. Example: entries "D:\" and "D:\Data\" on a file
        /// mounted at "M:\"; for "D:\Data\x.edb" the longer prefix "D:\Data" (7 characters) wins,
        /// and the result is "M:\x.edb". With no match it throws PathMappingException, or returns
        /// an empty string when raiseException is false.
        /// </summary>
        public string MapPath(string path, bool raiseException = true)
        {
            int maxMatch = 0;
            string v2iMountPoint = string.Empty;
            foreach (V2iFile v2iFile in this.v2iFileList)
            {
                foreach (string v2iPath in v2iFile.MountPointPathList)
                {
                    string trimmedV2iPath = v2iPath.TrimEnd('\\');
                    // A "*:\" entry matches any path whatever its prefix.
                    if ((path.ToLower().StartsWith(trimmedV2iPath.ToLower()))||(v2iPath=="*:\\"))
                    {
                        if (maxMatch < trimmedV2iPath.Length)
                        {
                            // A "*:\" entry trims to "*:" (2 characters), so it is tried only
                            // while no entry of 2 or more characters has matched yet; its result
                            // depends on list order.
                            if (v2iPath == "*:\\")
                            {
                                if (!v2iFile.Mount())
                                    continue;

                                // Example: for "D:\Data\x.edb" on an image mounted at "N:\" this
                                // builds "N:\Data\x.edb"; it is returned at once only if that
                                // directory exists, otherwise the search goes on.
                                string temporaryMapping = String.Format("{0}\\{1}", v2iFile.MountedPath.TrimEnd('\\'), path.Substring(trimmedV2iPath.Length).TrimStart(new char[] { ':', '\\' }));
                                if (SymbolicDirectory.Exists(temporaryMapping))
                                {
                                    v2iMountPoint = temporaryMapping;
                                    return v2iMountPoint;
                                }
                                continue;
                            }
                            // A longer prefix replaces a shorter one, so the deepest mount point
                            // wins.
                            maxMatch = trimmedV2iPath.Length;
                            v2iMountPoint = v2iFile.MountedPath;
                        }
                    }
                }
            }
            // Nothing matched and no wildcard mapping was returned.
            if ((maxMatch == 0)&&(v2iMountPoint==String.Empty))
            {
                if (raiseException)
                    throw new PathMappingException(path);
                else
                    return string.Empty;
            }
            string restOfthePath = path.Substring(maxMatch);
            // Leading ':' and '\' are trimmed so that exactly one separator joins the two parts.
            return v2iMountPoint.TrimEnd('\\') + "\\" + restOfthePath.TrimStart(new char[] { ':', '\\' });

        }
        /// <summary>
        /// Mounts the image files in order until one yields Exchange information with a non-empty
        /// _binaryPath. Files that fail to mount are recorded in errCode and skipped. This method
        /// does not dismount what it mounts.
        /// </summary>
        public ExchangeInfo GetExchangeInfo(out MountError errCode)
        {
            errCode = new MountError();
            // A cached result returns an empty MountError, without severity.
            if (exchangeInfoFile!=null && !string.IsNullOrEmpty(this.exchangeInfoFile._binaryPath))
                return this.exchangeInfoFile;
            
            foreach (V2iFile v2iFile in this.v2iFileList)
            {
                if (exchangeInfoFile != null && !string.IsNullOrEmpty(this.exchangeInfoFile._binaryPath))
                    break;
                if (!v2iFile.Mount())
                {
                    errCode.AddFailure(v2iFile.MountResultCode, string.Format("{0} - {1}", v2iFile.Name, v2iFile.BackupTime));
                    continue;
                }
                string exchangeInfoFilePath = v2iFile.GetExchangeInfoFilePath();
                // A later file can replace information that was loaded with an empty _binaryPath.
                if (!string.IsNullOrEmpty(exchangeInfoFilePath))
                    this.exchangeInfoFile = ExchangeInfoHelper.Load(exchangeInfoFilePath);
            }

            if (errCode.FailedFileAndDate.Count > 0)
            {
                if (errCode.FailedCount == this.v2iFileList.Count)
                    errCode.Severity = MountErrorSeverity.Failed;
                else
                    errCode.Severity = MountErrorSeverity.Warning;
            }

            return this.exchangeInfoFile;
        }

        /// <summary>
        /// Same search as GetExchangeInfo, but it stops at the first non-null SharePoint
        /// information and also records where the backup information folder lies.
        /// </summary>
        public SPSInfo GetSpsInfo(out MountError errCode)
        {
            errCode = new MountError();
            if (this.sharePointServerInfo!=null)
                return this.sharePointServerInfo;

            foreach (V2iFile v2iFile in this.v2iFileList)
            {
                if (this.sharePointServerInfo != null)
                    break;
                if (!v2iFile.Mount())
                {
                    errCode.AddFailure(v2iFile.MountResultCode, string.Format("{0} - {1}", v2iFile.Name, v2iFile.BackupTime));
                    continue;
                }
                string filePath = v2iFile.GetSharePointFilePath();
                if (!string.IsNullOrEmpty(filePath))
                {
                    this.sharePointServerInfo = SharePointInfoHelper.Load(filePath);
                    // Example: "M:\" gives "M:\Backup Information", and "M:" gives the same, with
                    // the separator added.
                    if (v2iFile.MountedPath.EndsWith("\\"))
                        backupInformationFolder = v2iFile.MountedPath + "Backup Information";
                    else
                        backupInformationFolder = v2iFile.MountedPath + "\\Backup Information";

                }
            }

            if (errCode.FailedFileAndDate.Count > 0)
            {
                if (errCode.FailedCount == this.v2iFileList.Count)
                    errCode.Severity = MountErrorSeverity.Failed;
                else
                    errCode.Severity = MountErrorSeverity.Warning;
            }

            return this.sharePointServerInfo;
        }

    }
}
