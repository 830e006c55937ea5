/*
 * Builds the list of recovery points for a backup set, either from image descriptions passed in or
 * by searching the directory that an Sv2iFile refers to for image files. Each image file is
 * wrapped, initialized and handed to the private Add, which puts it into an existing point with
 * the same backup time or job instance id, or starts a new point. After a successful load the list
 * is sorted newest first. The default point is held as an index that stays -1 until
 * SetDefaultRecoveryPoint is called, so GetDefaultRecoveryPoint throws ArgumentOutOfRangeException
 * before then.
 */
namespace MIBELIX.MessageObjectProcessor
{
    using MIBELIX.MIBELIXObjects;
    using RPAM;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;

    public class RecoveryPointFolder : List<RecoveryPoint>
    {
        /// <summary>
        /// BackupInProgress is what the Initialize methods return when initializing an image
        /// throws; Cancel is returned when the user supplies no password or no image information.
        /// </summary>
        public enum ErrorCode : byte
        {
            Success = 0,
            BackupInProgress = 1,
            Cancel = 2

        }
        /// <summary>
        /// Filled only by the IV2iImageInfo[] overload of Initialize; GetMountList reads it, so
        /// after the Sv2iFile overload it returns an empty list.
        /// </summary>
        private List<V2iFile> v2iImageInfoList = new List<V2iFile>();
        private int defaultRecoveryPointIndex = -1;
        /// <summary>
        /// Set from the first image initialized, or from the Sv2iFile's file name.
        /// </summary>
        private string recoveryPointPath = string.Empty;

        public RecoveryPointFolder()
        {
        }

        public RecoveryPoint GetDefaultRecoveryPoint()
        {
            return this[defaultRecoveryPointIndex];
        }
        public int GetDefaultRecoveryPointIndex()
        {
            return this.defaultRecoveryPointIndex;
        }
        public void SetDefaultRecoveryPoint(int index)
        {
            this.defaultRecoveryPointIndex = index;
            // Marks the new default as selected; a point chosen earlier keeps its IsSelected flag.
            this[defaultRecoveryPointIndex].IsSelected = true;
        }
        public List<V2iFile> GetMountList(DateTime dateTime)
        {
            List<V2iFile> pointInTimeMount = new List<V2iFile>();
            foreach (V2iFile v2iFile in this.v2iImageInfoList)
            {
                // Needs an exact DateTime match, down to the tick.
                if (v2iFile.BackupTime == dateTime)
                    pointInTimeMount.Add(v2iFile);
            }
            return pointInTimeMount;
        }
        public string GetRecoveryPointPath()
        {
            return this.recoveryPointPath;
        }
        /// <summary>
        /// Wraps every image description first, then initializes them in order. A
        /// password-protected image that does not mount asks passwordCallback, and an empty answer
        /// stops with Cancel. Any exception stops with BackupInProgress. In both cases the points
        /// already added stay and no sort is done.
        /// </summary>
        public ErrorCode Initialize(IV2iImageInfo[] recoveryPoints,PasswordCallBackDelegate passwordCallback)
        {
            DebugController.OutputDebugInfo("RecoveryPointFolder::Initialize using RPAM.IV2iImageInfo[]");
            try
            {
                foreach (IV2iImageInfo imgInfo in recoveryPoints)
                {
                    this.v2iImageInfoList.Add(new V2iFile(imgInfo));
                }

                foreach (V2iFile v2iFile in this.v2iImageInfoList)
                {
                    try
                    {
                        v2iFile.Initialize();
                        // The first image that initializes gives the folder its path.
                        if (string.IsNullOrEmpty(recoveryPointPath))
                            recoveryPointPath = v2iFile.Name;
                        DebugController.OutputDebugInfo(String.Format("RecoveryPointFolder::Initialize: Mounting file - '{0}'",v2iFile.Name));

                        // The mount only checks that the image can be opened; it is dismounted
                        // again just below.
                        if ((v2iFile.PasswordProtectedImage) && !v2iFile.Mount())
                        {
							// Mount Failed or Password Protected.
                            if(Security.StringOperations.IsNullOrEmpty(passwordCallback(v2iFile)))
                            {
                                DebugController.OutputDebugInfo(String.Format("RecoveryPointFolder::Initialize: Mounting cancelled for file - '{0}'", v2iFile.Name));
                                return ErrorCode.Cancel;
                            }
                        }
                        try
                        {
                            if (v2iFile.Mounted)
                                v2iFile.Dismount();
                        }
                        catch (Exception e)
                        {
                            DebugController.OutputDebugInfo(String.Format("Dismount failed: {0}", e.ToString()));
                        }

                        // Calls the private Add(V2iFile) overload, which merges the file into a
                        // recovery point.
                        this.Add(v2iFile);
                    }
                    catch (Exception ex)
                    {
						DebugController.OutputDebugInfo(ex.ToString());
                        return ErrorCode.BackupInProgress;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugController.OutputDebugInfo(ex.ToString());
                return ErrorCode.BackupInProgress;
            }
            this.Sort(new SortByDate());
            return ErrorCode.Success;
        }

        /// <summary>
        /// For each volume image named in the Sv2iFile, lists the files beside it that share its
        /// name stem and loads their image information. Unlike the other overload, a file that
        /// fails to initialize sets BackupInProgress but the rest are still added and sorted.
        /// </summary>
        public ErrorCode Initialize(Sv2iFile svi, PasswordCallBackDelegate passwordCallback)
        {
            DebugController.OutputDebugInfo("RecoveryPointFolder::Initialize using Sv2iFile");
            List<V2iFile> iv2iImageInfoList = new List<V2iFile>();
            ErrorCode retCode = ErrorCode.Success;
            recoveryPointPath = svi.FileName;
            foreach (SystemRecoveryPointSDOInfo sdo in svi.SdoList)
            {
                foreach (SystemRecoveryPointVolumeInfo vol in sdo.VolumeList)
                {
                    if (!string.IsNullOrEmpty(vol.ImageFile))
                    {
                        string imageFileName = Path.GetFileName(vol.ImageFile);
                        string searchPattern = String.Empty;
                        // The stem drops the last 7 characters of a ".v2i" or ".d2i" name and the
                        // last 13 of any other; example: a 20-character ".v2i" name keeps its
                        // first 13 characters, followed by "*.*". A ".d2i" image is searched only
                        // when RTCController.AllowDedupe is set.
                        if (Path.GetExtension(imageFileName) == ".v2i")
                            searchPattern = imageFileName.Substring(0, imageFileName.Length - 7) + "*.*";
                        else if (Path.GetExtension(imageFileName) == ".d2i")
                        {
							// if the backup dedupe setting is not Advanced Dedupe, the d2i image will not be handled to 
							// mount
                            if (RTCController.AllowDedupe)
                                searchPattern = imageFileName.Substring(0, imageFileName.Length - 7) + "*.*";
                        }
						else
                            searchPattern = imageFileName.Substring(0, imageFileName.Length - 13) + "*.*";

                        string[] v2iFiles = Directory.GetFiles(svi.DirectoryName, searchPattern);
                        // Matches a run of word characters, "_s", optional digits, any one
                        // character, then "v2i" or "d2i", anywhere in the name.
                        Regex addRegex = new Regex("\\w+_s\\d*.[vd]2i");

                        foreach (string imageFile in v2iFiles)
                        {
                            string v2iFileExtension = Path.GetExtension(imageFile);
                            string truncatedV2iName = Path.GetFileName(imageFile);
                            // '&&' binds tighter than '||': every ".iv2i" file is loaded, a ".v2i"
                            // file only when its name does not match the pattern, and no other
                            // extension is loaded.
                            if (!addRegex.IsMatch(truncatedV2iName) && v2iFileExtension == ".v2i" || v2iFileExtension == ".iv2i")
                            {
                                IV2iImageInfo imgInfo = RecoveryPointAccessor.GetImageInfo(imageFile, passwordCallback);

                                // No image information (for example, no password given) cancels
                                // the whole load, before anything is added.
                                if (imgInfo == null)
                                    return ErrorCode.Cancel;

                                iv2iImageInfoList.Add(new V2iFile(imgInfo));                                
                            }
                        }
                    }
                }
            }

            foreach (V2iFile v2iFileInfo in iv2iImageInfoList)
            {
                try
                {
                    v2iFileInfo.Initialize();
                    Add(v2iFileInfo);
                }
                catch (Exception ex)
                {
                    DebugController.OutputDebugInfo(ex.ToString());
                    retCode = ErrorCode.BackupInProgress;
                }
            }
            Sort(new SortByDate());
            return retCode;
        }
        private void Add(V2iFile v2iFile)
        {
            // Finds the first point whose backup time or job instance id matches; on a match the
            // file joins that point, which keeps its own time and name.
            RecoveryPoint recoveryPointFound = this.Find(new SearchByDate(v2iFile.BackupTime,v2iFile.JobInstanceId).Match);
            if (recoveryPointFound != null)
            {
                recoveryPointFound.V2iFileList.Add(v2iFile);
            }
            else
            {
                // A new point takes its name from the file's computer name.
                RecoveryPoint recoveryPoint = new RecoveryPoint(v2iFile.BackupTime, v2iFile.ComputerName,v2iFile.JobInstanceId);
                recoveryPoint.V2iFileList.Add(v2iFile);
                this.Add(recoveryPoint);
            }
        }
        internal sealed class SearchByDate
        {
            private DateTime backupTime = DateTime.Now;
            private string jobInstance = string.Empty;
            internal SearchByDate(DateTime dt, string jobInstanceId)
            {
                this.backupTime = dt;
                this.jobInstance = jobInstanceId;
            }
            internal Predicate<RecoveryPoint> Match
            {
                get
                {
                    return new Predicate<RecoveryPoint>(this.IsMatch);
                }
            }

            private bool IsMatch(RecoveryPoint rp)
            {
                // Either field alone is enough: files with different times but the same job
                // instance id end up in one point.
                if (rp.BackupTime == this.backupTime)
                    return true;
                if (rp.JobInstanceId == this.jobInstance)
                    return true;
                return false;
            }

        }

        internal sealed class SortByDate : IComparer<RecoveryPoint>
        {
            public int Compare(RecoveryPoint x, RecoveryPoint y)
            {
                // Comparing y to x reverses the order, so the newest backup comes first.
                return y.BackupTime.CompareTo(x.BackupTime);
            }
        }
    }
}
