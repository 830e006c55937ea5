/*
 * Queries recovery point images through one shared RPAMConfiguration, either across a storage
 * location or for a single file path. When a password callback is given, password-protected .v2i
 * images are probed by mounting them. A failed mount asks the callback for a password, adds it to
 * Config and triggers a second query. GetComputersFromStorageLocation and GetImageInfo are built
 * on the GetRecoveryPoints overloads. Every method works against the same static Config, so
 * storage locations replaced and passwords added by one call carry into later calls.
 */
using System;
using System.Collections;
using System.IO;
using System.Security;
using RPAM;
using Security;

namespace MIBELIX.MessageObjectProcessor
{
	/// <summary>
	/// This class retrieves the Recovery Point data from the storage area
	/// </summary>
    public sealed class RecoveryPointAccessor
	{
        /// <summary>
        /// This is shared state for every method in the class. Its StorageLocations is replaced
        /// whenever a call passes a non-empty location or directory.
        /// </summary>
        internal static RPAMConfiguration Config = new RPAMConfigurationClass();
		
        private RecoveryPointAccessor()
		{
		}
		
        /// <summary>
        /// Return a list of computers from a specified storage location
        /// </summary>
        /// <param name="location">The location of the storage area.</param>
        /// <returns></returns>
        public static ArrayList GetComputersFromStorageLocation(string location)
        {
            ArrayList computerList = new ArrayList();
            // GetRecoveryPoints returns null when nothing is found, and then an empty list is
            // returned. Names are deduplicated with ArrayList.Contains, which compares strings
            // case-sensitively, so "PC1" and "pc1" are both kept.
            object images = RecoveryPointAccessor.GetRecoveryPoints(string.Empty, location);
            
            // Images is null if there are no mounted computers
            if (images == null)
            {
                return computerList;
            }
            // Example: images from PC1, PC2 and PC1 give [PC1, PC2]. Images with no exposed
            // headers or an empty machine name add nothing.
            foreach (object info in (Array)images)
            {
                IV2iImageInfo image = info as IV2iImageInfo;
                if (image != null)
                {
                    if (image.ExposedHeaders != null)
                    {
                        if (!String.IsNullOrEmpty(((IV2iExposedHeaders)image.ExposedHeaders).MachineName))
                        {
                            if (!computerList.Contains(((IV2iExposedHeaders)image.ExposedHeaders).MachineName))
                            {
                                computerList.Add(((IV2iExposedHeaders)image.ExposedHeaders).MachineName);
                            }
                        }
                    }
                }
            }
            return computerList;
        }

        /// <summary>
        /// Retrieve all recovery points
        /// </summary>
        /// <param name="computer">machine name</param>
        /// <returns>a list of recovery points</returns>
        public static IV2iImageInfo[] GetRecoveryPoints(string computer)
        {
            // An empty location leaves the storage locations already configured in Config
            // unchanged.
            return GetRecoveryPoints(computer, string.Empty);
        }

        /// <summary>
        /// Retrieve all recovery points
        /// </summary>
        /// <param name="computer">machine name (string.empty means any)</param>
        /// <param name="location">recovery point file search directory</param>
        /// <returns>a list of recovery points</returns>
        public static IV2iImageInfo[] GetRecoveryPoints(string computer, string location)
        {
            return GetRecoveryPoints(computer, location, null);
        }

        /// <summary>
        /// Retrieve all recovery points
        /// </summary>
        /// <param name="computer">machine name(string.empty means any)</param>
        /// <param name="location">recovery point file search directory</param>
        /// <param name="passwordCallback">password derive delegate, 
        /// if current recovery point file is encrypted and ask for password.</param>
        /// <returns>a list of recovery points</returns>
        public static IV2iImageInfo[] GetRecoveryPoints(string computer, string location, PasswordCallBackDelegate passwordCallback)
        {
            // With a null callback, no image is mounted and the queried list is returned as is.
            // The location type defaults to LTYPE_VIRTUALIMAGE_OS.
            return GetRecoveryPoints(computer, location, passwordCallback, eADDLOCATIONTYPE.LTYPE_VIRTUALIMAGE_OS);
        }

        /// <summary>
        /// Retrieve all recovery points
        /// </summary>
        /// <param name="computer">machine name(string.empty means any)</param>
        /// <param name="location">recovery point file search directory</param>
        /// <param name="passwordCallback">password derive delegate, 
        /// if current recovery point file is encrypted and ask for password.</param>
        /// <returns>a list of recovery points</returns>
        public static IV2iImageInfo[] GetRecoveryPoints(
                string computer, string location, PasswordCallBackDelegate passwordCallback, eADDLOCATIONTYPE locationType)
        {
            DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints");

            // A non-empty location clears every configured storage location and adds only this
            // one. An empty location queries whatever earlier calls left in Config.
            if (!String.IsNullOrEmpty(location))
            {
                DebugController.OutputDebugInfo(String.Format("RecoveryPointAccessor::GetRecoveryPoints: Location is - '{0}'", location));
                Config.StorageLocations = null;
                Config.AddLocationEx(location, locationType);
            }

            string emptyString = string.Empty;
            // Only computer and location are passed as filters, and the date range runs from
            // DateTime.MinValue to DateTime.MaxValue.
            object imageList = Config.GetImageInfo(computer, emptyString, location, emptyString, emptyString, emptyString, emptyString, DateTime.MinValue, DateTime.MaxValue);

            //stop here if no recovery point found
            if (imageList == null)
            {
                DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints - imageList is empty");
                // Callers get null, not an empty array, when nothing is found.
                return null;
            }

            if (passwordCallback != null)
            {
                DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints - Pwd callback is provided");
                Boolean needToRefresh = false;
                // Records images whose mount failed with the unsupported-file-system code. After
                // the loop they become one FileSystemNotSupportedException instead of a password
                // prompt.
                MountError mountError = new MountError();
                foreach (object info in (Array)imageList)
                {
                    IV2iImageInfo image = info as IV2iImageInfo;
                    
                    //Searching for image should not include subfolders when in single file mode
                    if (((locationType & eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION) == eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION) &&
                        !String.IsNullOrEmpty(location) && 
                        !(Path.GetDirectoryName(image.FilePath).ToLower().Equals(location.ToLower())))
                    {
                        DebugController.OutputDebugInfo(
                            "RecoveryPointAccessor::GetRecoveryPoints: Skippping files in sub directory");
                        continue;
                    }
                    
                    // Skip if file is deleted
                    if (!File.Exists(image.FilePath))
                    {
                        DebugController.OutputDebugInfo(
                            String.Format("RecoveryPointAccessor::GetRecoveryPoints: File does not exist, File - '{0}'", image.FilePath));
                        continue;
                    }

                    DebugController.OutputDebugInfo(String.Format("RecoveryPointAccessor::GetRecoveryPoints: Processing File - '{0}'", image.FilePath));
                    // Only files whose extension is exactly ".v2i" (case-sensitive) are probed.
                    // Mount is tried only when PasswordProtectedImage is true, so unprotected
                    // images are never mounted here.
                    V2iFile file = new V2iFile(image);
                    
                    // Only do this for V2i files
                    if (Path.GetExtension(image.FilePath) == ".v2i")
                    {
                        //Support incremental recovery for R12.5
                        if (file.PasswordProtectedImage && !file.Mount())
                        {
                            // To hide the empty file system dialog for those disks (physical disks) without the recognized file system like NTFS.
                            if (file.MountResultCode != FileSystemNotSupportedException.ERROR_HRESULT_REFS_FILESYSTEM_NOT_SUPPORTED)
                            {
                                // Any mount failure code other than the unsupported-file-system
                                // one is treated as needing a password.
                                DebugController.OutputDebugInfo(
                                    String.Format("RecoveryPointAccessor::GetRecoveryPoints: Mount failed for file - '{0}'", image.FilePath));

                                // The callback supplies a password for this file. A null or empty
                                // answer aborts the whole query with null, even if other images
                                // were already probed.
                                SecureString pwd = passwordCallback.Invoke(file);
                                if (StringOperations.IsNullOrEmpty(pwd))
                                {
                                    DebugController.OutputDebugInfo(
                                        String.Format("RecoveryPointAccessor::GetRecoveryPoints: Mount failed for file - '{0}'", image.FilePath));
                                    return null;
                                }

                                // The password reaches Config as plain text. needToRefresh makes
                                // the list be queried again after the loop, so the result reflects
                                // every password added.
                                Config.AddPassword(StringOperations.ToPlainString(pwd));
                                needToRefresh = true;
                            }
                            else
                            {
                                // No password is asked for here. Only the first file per error
                                // code is kept, but FailedCount counts each failure.
                                mountError.AddFailure(file.MountResultCode, string.Format("{0} - {1}", file.Name, file.BackupTime));
                            }
                        }

                        try
                        {
                            // Dismounts any image the probe left mounted. A dismount failure is
                            // only logged, and the loop moves on to the next image.
                            if (file.Mounted)
                                file.Dismount();
                        }
                        catch (System.Exception ex)
                        {
                            DebugController.OutputDebugInfo(ex.ToString());
                        }
					}
                }

                // Example: a list of 3 images with 3 unsupported failures gives Failed, and 1 of 3
                // gives Warning. The count is compared with the full list length, so skipped
                // images count toward the total. The throw comes before the refresh, but passwords
                // already added stay in Config.
                if (mountError.FailedFileAndDate.Count > 0)
                {
                    if (mountError.FailedCount == ((Array)imageList).Length)
                        mountError.Severity = MountErrorSeverity.Failed;
                    else
                        mountError.Severity = MountErrorSeverity.Warning;
                    throw new FileSystemNotSupportedException(mountError);
                }

                if (needToRefresh)
                {
                    DebugController.OutputDebugInfo("RecoveryPointAccessor::GetRecoveryPoints: needToRefresh AddLocationEx");
                    // Re-adds the same location, which may be empty, and queries again. The new
                    // list replaces the old one and is returned without being probed again.
                    Config.AddLocationEx(location, locationType);
                    imageList = Config.GetImageInfo(
                            computer, emptyString, location, emptyString, emptyString, emptyString, emptyString, DateTime.MinValue, DateTime.MaxValue);
                }
            }

            // Entries that are not IV2iImageInfo become null elements rather than being dropped.
            ArrayList imageArray = new ArrayList();
            foreach (object info in (Array)imageList)
            {
                imageArray.Add(info as IV2iImageInfo);
            }
            return (IV2iImageInfo[])imageArray.ToArray(typeof(IV2iImageInfo));
        }

        public static IV2iImageInfo[] GetRecoveryPoints(string filePath, PasswordCallBackDelegate passwordCallback, eADDLOCATIONTYPE locationType)
        {
            DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints");

            // GetDirectoryName returns null for a root path. In that case Config's existing
            // storage locations are kept.
            string directoryPath = Path.GetDirectoryName(filePath);

            if (!String.IsNullOrEmpty(directoryPath))
            {
                DebugController.OutputDebugInfo(String.Format("RecoveryPointAccessor::GetRecoveryPoints: Location is - '{0}'", directoryPath));
                Config.StorageLocations = null;
                Config.AddLocationEx(directoryPath, locationType);
            }

            // Looks up exactly one image by its file path instead of listing a location.
            object image = Config.GetImageInfoFromUrl(filePath);
            
            //stop here if no recovery point found
            if (image == null)
            {
                DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints - imageList is empty");
                return null;
            }

            if (passwordCallback != null)
            {
                DebugController.OutputDebugInfo("Executing RecoveryPointAccessor::GetRecoveryPoints - Pwd callback is provided");
                Boolean needToRefresh = false;
                // Unlike the location overload, the subdirectory and file-existence checks below
                // only log and do not stop the image from being probed and returned.
                IV2iImageInfo img = image as IV2iImageInfo;

                //Searching for image should not include subfolders when in single file mode
                if (((locationType & eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION) == eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION) &&
                    !String.IsNullOrEmpty(directoryPath) &&
                    !(Path.GetDirectoryName(img.FilePath).ToLower().Equals(directoryPath.ToLower())))
                {
                    DebugController.OutputDebugInfo(
                        "RecoveryPointAccessor::GetRecoveryPoints: Skippping files in sub directory");
                }

                // Skip if file is deleted
                if (!File.Exists(img.FilePath))
                {
                    DebugController.OutputDebugInfo(
                        String.Format("RecoveryPointAccessor::GetRecoveryPoints: File does not exist, File - '{0}'", img.FilePath));
                }

                DebugController.OutputDebugInfo(String.Format("RecoveryPointAccessor::GetRecoveryPoints: Processing File - '{0}'", img.FilePath));
                // Here a mount failing with the unsupported-file-system code just skips the
                // password prompt. Nothing is recorded and no exception is thrown.
                V2iFile file = new V2iFile(img);

                // Only do this for V2i files
                if (Path.GetExtension(img.FilePath) == ".v2i")
                {
                    //Support incremental recovery for R12.5
                    if (file.PasswordProtectedImage && !file.Mount() && file.MountResultCode != FileSystemNotSupportedException.ERROR_HRESULT_REFS_FILESYSTEM_NOT_SUPPORTED)
                    {
                        DebugController.OutputDebugInfo(
                            String.Format("RecoveryPointAccessor::GetRecoveryPoints: Mount failed for file - '{0}'", img.FilePath));

                        SecureString pwd = passwordCallback.Invoke(file);
                        if (StringOperations.IsNullOrEmpty(pwd))
                        {
                            DebugController.OutputDebugInfo(
                                String.Format("RecoveryPointAccessor::GetRecoveryPoints: Mount failed for file - '{0}'", img.FilePath));
                            // A null or empty password from the callback makes the whole call
                            // return null.
                            return null;
                        }

                        Config.AddPassword(StringOperations.ToPlainString(pwd));
                        needToRefresh = true;
                    }

                    try
                    {
                        if (file.Mounted)
                            file.Dismount();
                    }
                    catch (System.Exception ex)
                    {
                        DebugController.OutputDebugInfo(ex.ToString());
                    }
                }

                if (needToRefresh)
                {
                    DebugController.OutputDebugInfo("RecoveryPointAccessor::GetRecoveryPoints: needToRefresh AddLocationEx");
                    Config.AddLocationEx(directoryPath, locationType);

                    // The image is looked up again after the new password is added to Config.
                    image = Config.GetImageInfoFromUrl(filePath);
                }
            }
            // The result is always a one-element array. Its element is null if the looked-up
            // object is not an IV2iImageInfo.
            return new System.Collections.Generic.List<IV2iImageInfo> { image as IV2iImageInfo }.ToArray();
        }

        public static IV2iImageInfo GetImageInfo(string filePath)
        {
            return GetImageInfo(filePath, null);
        }

        public static IV2iImageInfo GetImageInfo(string filePath, PasswordCallBackDelegate passwordCallback)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                // Null and empty paths raise NullReferenceException, not an argument exception.
                throw new NullReferenceException("File Path cannot be null or empty");
            }

            string fileName = Path.GetFileName(filePath);
            string directoryPath = Path.GetDirectoryName(filePath);

            // Single-session mode combined with the virtual image flag limits the search to the
            // file's own directory.
            object image = RecoveryPointAccessor.GetRecoveryPoints(filePath, passwordCallback, eADDLOCATIONTYPE.LTYPE_SINGLE_SESSION | eADDLOCATIONTYPE.LTYPE_VIRTUALIMAGE_OS);

            IV2iImageInfo imageInfo = null;
            
            if (image == null)
            {
                return imageInfo;
            }

            // Returns the first image whose ImageName exactly and case-sensitively equals the file
            // name part; for example, C:\B\x.v2i matches only ImageName "x.v2i". imageInfo is
            // reset to null after each non-match, so no match returns null.
            foreach (object info in (Array)image)
            {
                imageInfo = info as IV2iImageInfo;

                if (imageInfo != null)
                {
                    if (String.Equals(fileName, imageInfo.ImageName))
                    {
                        break;
                    }
                }

                imageInfo = null;
            }

            return imageInfo;
        }
    }
}
