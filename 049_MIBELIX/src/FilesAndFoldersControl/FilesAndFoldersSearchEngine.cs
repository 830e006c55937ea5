/*
 * Builds the browsable tree of files and folders inside backup images. Drives are grouped from the
 * selected recovery points of a server node, and directories and files are read from the mounted
 * image paths. Entries with the same relative path in different images are merged into one node or
 * entry. Mount points found inside a drive become RecoveryMountPointNode objects that mount their
 * own images when they are listed. The SearchFiles overloads walk this tree depth first through
 * the Get methods, collect entries whose lower-cased name contains the term, and consult an
 * optional cancel callback before descending into each subdirectory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;

namespace MIBELIX.FilesAndFoldersControl
{
    public sealed class FilesAndFoldersSearchEngine
    {
        /// <summary>
        /// Predicate for List.Find that matches an existing drive node whose Text equals the given
        /// mount path, so images sharing a path share one drive node.
        /// </summary>
        internal sealed class SearchByName
        {
            private string _filename;
            public SearchByName(string filename) { _filename = filename; }
            public Predicate<RecoveryDriveNode> Match { get { return IsMatch; } }
            private bool IsMatch(RecoveryDriveNode node)
            {
                return node.Text.Equals(_filename);
            }
        }

        /// <summary>
        /// Matches directories by their path relative to the mount root. Leading backslashes, dots
        /// and question marks are trimmed, and everything before the first separator is dropped.
        /// For example, "\\?\E:\Docs" and "F:\Docs" both become "\Docs", so the folders of two
        /// mounted images merge into one node. A path with no separator after trimming makes
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        internal class SearchDirectoryByName
        {
            private string _directory;
            public SearchDirectoryByName(string directory) { _directory = directory; }
            public Predicate<RecoveryDirectoryNode> Match { get { return IsMatch; } }
            private bool IsMatch(RecoveryDirectoryNode node)
            {
                string target = _directory.TrimStart(new char[] { '\\', '.', '?' });
                target = target.Substring(target.IndexOf(Path.DirectorySeparatorChar));

                string compiling = node.ActualPath.TrimStart(new char[] { '\\', '.', '?' });
                compiling = compiling.Substring(compiling.IndexOf(Path.DirectorySeparatorChar));
                return target.Equals(compiling);
            }
        }

        /// <summary>
        /// Same relative-path comparison as SearchDirectoryByName, applied to file entries through
        /// their ActualPath, so one file found in several mounted images maps to one entry.
        /// </summary>
        internal class SearchDirectoryByFileName
        {
            private string _directory;
            public SearchDirectoryByFileName(string directory) { _directory = directory; }
            public Predicate<RecoveryFileEntry> Match { get { return IsMatch; } }
            private bool IsMatch(RecoveryFileEntry node)
            {
                string target = _directory.TrimStart(new char[] { '\\', '.', '?' });
                target = target.Substring(target.IndexOf(Path.DirectorySeparatorChar));

                string compiling = node.ActualPath.TrimStart(new char[] { '\\', '.', '?' });
                compiling = compiling.Substring(compiling.IndexOf(Path.DirectorySeparatorChar));
                return target.Equals(compiling);
            }
        }

        /// <summary>
        /// Matches a version whose last-modified time exactly equals the given time; it is used to
        /// avoid adding the same version twice.
        /// </summary>
        internal class SearchFilesByModTime
        {
            private DateTime _backupTime;
            public SearchFilesByModTime(DateTime dt) { _backupTime = dt; }
            public Predicate<RecoveryFileEntry> Match { get { return IsMatch; } }
            private bool IsMatch(RecoveryFileEntry rfe)
            {
                return rfe.LastModifiedDate == _backupTime;
            }
        }

        static public bool IsMountPoint(string path)
        {
            Win32NativeManager.WIN32_FIND_DATA findData = new Win32NativeManager.WIN32_FIND_DATA();

            // FindFirstFile returns INVALID_HANDLE_VALUE (-1) when the path cannot be found, and
            // that case is reported as not a mount point.
            IntPtr ptr = Win32NativeManager.FindFirstFile(path, out findData);

            if (ptr != new IntPtr(-1))
            {
                // For a reparse point, dwReserved0 carries the reparse tag, so only mount-point
                // reparse points return true; the find handle is closed on both branches.
                if (findData.dwReserved0 == Win32NativeManager.IO_REPARSE_TAG_MOUNT_POINT)
                {
                    Win32NativeManager.FindClose(ptr);
                    return true;
                }
                else
                {
                    Win32NativeManager.FindClose(ptr);
                }
            }
            return false;
        }

        static public List<RecoveryDriveNode> GetDrives(RecoveryServerNode rsn)
        {
            List<RecoveryDriveNode> rdnList = new List<RecoveryDriveNode>();

            foreach (RecoveryPoint recPoint in rsn.NodeRecoveryPointFolder)
            {
                // Only selected recovery points contribute drives, and only images whose
                // MountPointExist is false are listed as drives. Images mounted under a folder are
                // picked up later by RecoveryMountPointNode.EnumerateMountPoint.
                if (recPoint.IsSelected == true)
                {
                    // The original paths of the images are read in before the first listing.
                    recPoint.UpdateDriveInfoUsingSerialNumbers();
                    foreach (V2iFile file in recPoint.V2iFileList)
                    {
                        if (file.MountPointExist == false)
                        {
                            foreach (string path in file.MountPointPathList)
                            {
                                // When several images report the same path, the later ones are
                                // appended to the first node's image list instead of creating
                                // another drive node.
                                RecoveryDriveNode rdn = rdnList.Find(new SearchByName(path).Match);

                                if (rdn != null)
                                {
                                    rdn.V2iFileList.Add(file);
                                }
                                else
                                {
                                    rdnList.Add(new RecoveryDriveNode(rsn, file, path));
                                }
                            }
                        }
                    }
                }
            }
            return rdnList;
        }

        static public List<RecoveryDirectoryNode> GetDirectories(RecoveryDriveNode rdn, out MountError errCode)
        {
            List<RecoveryDirectoryNode> rdnList = new List<RecoveryDirectoryNode>();

            // Mount errors go back to the caller, but listing continues, because MountedPathList
            // only yields images that did mount.
            errCode = rdn.Mount();
            foreach (string mountedPath in rdn.MountedPathList)
            {
                foreach (string d in SymbolicDirectory.GetDirectories(mountedPath))
                {
                    // A folder whose relative path is already present adds its physical path to
                    // that node, so one node lists the same folder from every mounted image.
                    RecoveryDirectoryNode node = rdnList.Find(new SearchDirectoryByName(d).Match);

                    if (node != null)
                    {
                        node.DirectoryList.Add(d);
                    }
                    else
                    {
                        // A reparse point that is a mount point becomes a RecoveryMountPointNode;
                        // other reparse points and ordinary folders become plain directory nodes.
                        if ((SymbolicFile.GetAttributes(d) & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
                        {
                            if (IsMountPoint(d))
                            {
                                rdnList.Add(new RecoveryMountPointNode(rdn, d) as RecoveryDirectoryNode);
                            }
                            else
                            {
                                rdnList.Add(new RecoveryDirectoryNode(rdn, d));
                            }
                        }
                        else
                        {
                            rdnList.Add(new RecoveryDirectoryNode(rdn, d));
                        }
                    }
                }
            }
            return rdnList;
        }

        static public List<RecoveryDirectoryNode> GetDirectories(RecoveryDirectoryNode rdn)
        {
            List<RecoveryDirectoryNode> rdnList = new List<RecoveryDirectoryNode>();
            try
            {
                foreach (string path in rdn.DirectoryList)
                {
                    // For a mount point, the child folders come from the images mounted at it
                    // rather than from the folder paths themselves, and each new child takes the
                    // mount point as its parent.
                    if (rdn is RecoveryMountPointNode)
                    {
                        RecoveryMountPointNode rmpn = rdn as RecoveryMountPointNode;
                        rmpn.Mount();
                        foreach (string mountedPath in rmpn.MountedPathList)
                        {
                            foreach (string d in SymbolicDirectory.GetDirectories(mountedPath))
                            {
                                // check to see if we already have this directory in the directory list
                                RecoveryDirectoryNode node = rdnList.Find(new SearchDirectoryByName(d).Match);

                                if (node != null)
                                {
                                    node.DirectoryList.Add(d);
                                }
                                else
                                {
                                    rdnList.Add(new RecoveryDirectoryNode(rdn as RecoveryDirectoryNode, d));
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (string d in SymbolicDirectory.GetDirectories(path))
                        {
                            // check to see if we already have this directory in the directory list
                            RecoveryDirectoryNode node = rdnList.Find(new SearchDirectoryByName(d).Match);

                            if (node != null)
                            {
                                node.DirectoryList.Add(d);
                            }
                            else
                            {
                                rdnList.Add(new RecoveryDirectoryNode(rdn, d));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is only logged, and the children found before it are still
                // returned, so one unreadable path yields a partial list.
                DebugController.OutputDebugInfo(e.ToString());
            }
            return rdnList;
        }
        
        static public List<RecoveryFileEntry> GetFiles(RecoveryDriveNode rdn)
        {
            List<RecoveryFileEntry> fileList = new List<RecoveryFileEntry>();
            MountError me = rdn.Mount();
            // Any failed image, fatal or not, is reported to the user and gives an empty file list
            // for the whole drive.
            if (me != null && me.FailedFileAndDate.Count > 0)
            {
                UIControlUtil.ReportMountOperationsFailure(me);
                return fileList;
            }
            
            foreach (string mountedpath in rdn.MountedPathList)
            {
                foreach (string f in SymbolicDirectory.GetFiles(mountedpath))
                {
                    string displayPath = rdn.DisplayPath + @"\" + Path.GetFileName(f);
                    // If the name matches, the only difference is the creation time and/or backed up time
                    RecoveryFileEntry node = fileList.Find(new FilesAndFoldersSearchEngine.SearchDirectoryByFileName(f).Match);

                    // The entry's parent is the entry already found for that relative path, or
                    // null for the first copy.
                    RecoveryFileEntry rfe = new RecoveryFileEntry(node, displayPath, f);
                    if (node == null)
                    {
                        fileList.Add(rfe);
                    }
                    else
                    {
                        // A later copy is kept as a version only when its modified time differs
                        // from the first entry's and from every stored version. For example,
                        // copies dated 1, 2, 2 leave one entry with one version. The entry is then
                        // marked NotExpanded so it can be expanded to show its versions.
                        if (node.LastModifiedDate != rfe.LastModifiedDate && node.VersionList.Find(new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                        {
                            node.VersionList.Add(rfe);
                            node.TreeState = TreeState.NotExpanded;
                        }
                    }
                }
            }
            return fileList;
        }

        static public List<RecoveryFileEntry> GetFiles(RecoveryMountPointNode rmpn)
        {
            List<RecoveryFileEntry> fileList = new List<RecoveryFileEntry>();
            // The boolean mount result is not checked here; images that failed to mount still
            // contribute their MountedPath.
            rmpn.Mount();

            foreach (string mountedpath in rmpn.MountedPathList)
            {
                foreach (string f in SymbolicDirectory.GetFiles(mountedpath))
                {
                    string displayPath = rmpn.DisplayPath + @"\" + Path.GetFileName(f);
                    // If the name matches, the only difference is the creation time and/or backed up time
                    RecoveryFileEntry node = fileList.Find(new FilesAndFoldersSearchEngine.SearchDirectoryByFileName(f).Match);

                    RecoveryFileEntry rfe = new RecoveryFileEntry(node, displayPath, f);
                    if (node == null)
                    {
                        fileList.Add(rfe);
                    }
                    else
                    {
                        if (node.LastModifiedDate != rfe.LastModifiedDate && node.VersionList.Find(new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                        {
                            node.VersionList.Add(rfe);
                            node.TreeState = TreeState.NotExpanded;
                        }
                    }
                }
            }
            return fileList;
        }

        static public List<RecoveryFileEntry> GetFiles(RecoveryDirectoryNode rdn)
        {
            // A mount point lists the files of the images mounted at it, not of its folder paths.
            if (rdn is RecoveryMountPointNode)
            {
                return GetFiles(rdn as RecoveryMountPointNode);
            }
            List<RecoveryFileEntry> fileList = new List<RecoveryFileEntry>();
            try
            {
                // Each physical folder merged into this node is listed, and files with the same
                // name are merged into versions by the same rule as the drive overload.
                foreach (string p in rdn.DirectoryList)
                {
                    foreach (string f in SymbolicDirectory.GetFiles(p))
                    {
                        string displayPath = rdn.DisplayPath + @"\" + Path.GetFileName(f);
                        // If the name matches, the only difference is the creation time and/or backed up time
                        RecoveryFileEntry node = fileList.Find(new FilesAndFoldersSearchEngine.SearchDirectoryByFileName(f).Match);

                        RecoveryFileEntry rfe = new RecoveryFileEntry(node, displayPath, f);
                        if (node == null)
                        {
                            fileList.Add(rfe);
                        }
                        else
                        {
                            if (node.LastModifiedDate != rfe.LastModifiedDate && node.VersionList.Find(new SearchFilesByModTime(rfe.LastModifiedDate).Match) == null)
                            {
                                node.VersionList.Add(rfe);
                                node.TreeState = TreeState.NotExpanded;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugController.OutputDebugInfo(e.ToString());
            }
            return fileList;
        }

        /// <summary>
        /// Drives are rebuilt from the server node on each call; no cancel check is made between
        /// drives.
        /// </summary>
        static public void SearchFiles(CheckForCancelDelegate cancelCheck, RecoveryServerNode rsn, string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {
            foreach (RecoveryDriveNode rdn in GetDrives(rsn))
            {
                SearchFiles(cancelCheck, rdn, searchTerm, ref searchResult);
            }
        }

        static public void SearchFiles(CheckForCancelDelegate cancelCheck, RecoveryDriveNode rdn, string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {
            foreach (RecoveryFileEntry rfe in GetFiles(rdn))
            {
                // Only the name is lower-cased, so a search term containing capitals never
                // matches; callers pass a lower-case term for a case-insensitive search.
                if (rfe.Name.ToLower().Contains(searchTerm))
                {
                    searchResult.Add(rfe);
                }
            }
            MountError me;
            foreach(RecoveryDirectoryNode rdn2 in GetDirectories(rdn, out me))
            {
                // The callback sees the results gathered so far. Files at this level are always
                // collected before the check, and a break only stops this level, so each ancestor
                // checks the callback again before its next subdirectory.
                if (cancelCheck != null && cancelCheck(searchResult))
                {
                    break;
                }
                SearchFiles(cancelCheck, rdn2, searchTerm, ref searchResult);
            }
        }

        static public void SearchFiles(CheckForCancelDelegate cancelCheck, RecoveryDirectoryNode rdn, string searchTerm, ref List<RecoveryFileEntry> searchResult)
        {
            foreach (RecoveryFileEntry rfe in GetFiles(rdn))
            {
                if (rfe.Name.ToLower().Contains(searchTerm))
                {
                    searchResult.Add(rfe);
                }
            }
            // Recursion goes through GetDirectories(RecoveryDirectoryNode), whose exceptions are
            // logged, so one failing folder does not end the search.
            foreach (RecoveryDirectoryNode rdn2 in GetDirectories(rdn))
            {
                if (cancelCheck != null && cancelCheck(searchResult))
                {
                    break;
                }
                SearchFiles(cancelCheck, rdn2, searchTerm, ref searchResult);
            }
        }
    }
}
