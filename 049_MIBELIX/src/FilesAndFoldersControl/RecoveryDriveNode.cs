/*
 * A drive in the recovered tree, backed by every image that reports the same original path. Mount
 * starts all of the drive's images, waits for them, and reports which ones failed and how severe
 * the failure is.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;

namespace MIBELIX.FilesAndFoldersControl
{
    public sealed class RecoveryDriveNode : DriveNode
    {
        /// <summary>
        /// Starts with the constructor's image; GetDrives appends further images with the same
        /// path.
        /// </summary>
        List<V2iFile> v2iList = new List<V2iFile>();

        public RecoveryDriveNode(RecoveryServerNode parent, V2iFile v2i, string originalPath)
            : base(parent, originalPath)
        {
            v2iList.Add(v2i);
        }

        public List<string> MountedPathList
        {
            get
            {
                List<string> mountedPath = new List<string>();
                foreach (V2iFile v2i in v2iList)
                {
                    // Unmounted images and images without a mounted path are skipped, so the list
                    // can be shorter than V2iFileList or empty.
                    if (v2i.Mounted && !string.IsNullOrEmpty(v2i.MountedPath))
                    {
                        mountedPath.Add(v2i.MountedPath);
                    }
                }
                return mountedPath;
            }
        }

        public List<V2iFile> V2iFileList
        {
            get { return v2iList; }
        }

        public MountError Mount()
        {
            MountError mountErr = new MountError();

            foreach (V2iFile v2i in v2iList)
            {
                v2i.Mount();
            }
            // Wait for all V2is in the drive to load
            foreach (V2iFile v2i in v2iList)
            {
                // Application.DoEvents keeps the UI message loop running while an image mounts, so
                // other UI events can run during this wait.
                while (v2i.MountInProgress == true)
                {
                    Application.DoEvents();
                }

                if (v2i.Mounted == false)
                {
                    mountErr.AddFailure(v2i.MountResultCode, string.Format("{0} - {1}", v2i.Name, v2i.BackupTime));
                }
            }

            if (mountErr.FailedFileAndDate.Count > 0)
            {
                // Fatal only when every image in the drive failed to mount.
                if (mountErr.FailedCount == v2iList.Count)
                {
                    mountErr.Severity = MountErrorSeverity.Fatal;
                }
                else
                {
                    mountErr.Severity = MountErrorSeverity.NonFatal;
                }
            }
            
            return mountErr;
        }
    }
}
