/*
 * A folder inside a drive that is the mount point of other backup images. On first Mount it walks
 * up the tree to the server node and collects the selected images whose mount path ends that
 * folder's display path. It then mounts them and waits, and GetDirectories and GetFiles list the
 * contents through MountedPathList.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using MIBELIX.UIControl;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.FilesAndFoldersControl
{
    public class RecoveryMountPointNode : RecoveryDirectoryNode
    {
        /// <summary>
        /// Set before the search runs, so the image lookup happens at most once, even if no server
        /// node is found or no image matches.
        /// </summary>
        private bool isEnumed = false;
        private List<V2iFile> v2iList = new List<V2iFile>();

        public RecoveryMountPointNode(RecoveryDriveNode parent, string path)
            : base(parent, path)
        {
            directoryList.Add(path);
            // Uses the icon that the system image list gives for the root "C:\", so the node is
            // drawn like a drive rather than a folder.
            this.ImageIndex = MIBELIX.UIControl.SysImageList.Instance.ImgList.IconIndex(@"C:\");
            this.SelectedImageIndex = this.ImageIndex;
        }

        public List<V2iFile> V2iFileList
        {
            get { return v2iList; }
        }

        public List<string> MountedPathList
        {
            get
            {
                List<string> mountedPath = new List<string>();
                foreach (V2iFile v2i in v2iList)
                {
                    // Unlike RecoveryDriveNode, this list is not filtered, so images that failed
                    // to mount still add their MountedPath.
                    mountedPath.Add(v2i.MountedPath);
                }
                return mountedPath;
            }
        }

        #region Mounting operations

        /// <summary>
        /// Traverse up the tree till there's a link to the RecoveryServerNode
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private RecoveryServerNode GetRecoveryServerNode(TreeNode node)
        {
            // Directory and mount point nodes recurse through MyParent until a drive node is
            // reached, and the drive's parent is taken as the server node. Any other node type
            // yields null.
            if (node is RecoveryDriveNode)
            {
                return (node as RecoveryDriveNode).MyParent as RecoveryServerNode;
            }
            if (node is RecoveryMountPointNode)
            {
                RecoveryMountPointNode rmpn = node as RecoveryMountPointNode;
                return GetRecoveryServerNode(rmpn.MyParent);
            }
            if (node is RecoveryDirectoryNode)
            {
                RecoveryDirectoryNode rdn = node as RecoveryDirectoryNode;
                return GetRecoveryServerNode(rdn.MyParent);
            }

            return null;
        }

        /// <summary>
        /// Travel up the tree to find which V2i file is related to the current mount point
        /// </summary>
        /// <param name="recoveryMountPointNode"></param>
        private void EnumerateMountPoint(RecoveryMountPointNode recoveryMountPointNode)
        {
            if (isEnumed) return;
            isEnumed = true;

            RecoveryServerNode rsn = GetRecoveryServerNode(recoveryMountPointNode);
            if (rsn == null) return; 
            
            foreach (RecoveryPoint recPoint in rsn.NodeRecoveryPointFolder)
            {
                if (recPoint.IsSelected == true)
                {
                    foreach (V2iFile file in recPoint.V2iFileList)
                    {
                        // Only images mounted under a folder are considered; images listed as
                        // drives were already handled by GetDrives.
                        if (file.MountPointExist == true)
                        {
                            foreach (string path in file.MountPointPathList)
                            {
                                // The match is a suffix test on the display path, so one image may
                                // be added once for each matching path, and several images may
                                // attach to the same mount point.
                                if (recoveryMountPointNode.DisplayPath.EndsWith(path))
                                {
                                    recoveryMountPointNode.V2iFileList.Add(file);
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Mount the recovery point when accessing, this is limited to the backup volume subdirectory
        /// </summary>
        /// <returns></returns>
        public bool Mount()
        {
            // Fills v2iList on the first call; later calls reuse it.
            EnumerateMountPoint(this);

            foreach (V2iFile v2i in v2iList)
            {
                v2i.Mount();
            }

            // Wait for all V2is in the drive to load
            foreach (V2iFile v2i in v2iList)
            {
                while (v2i.MountInProgress == true)
                {
                    Application.DoEvents();
                }

                // Returns false at the first image that did not mount, without waiting on the
                // images after it.
                if (v2i.Mounted == false)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
