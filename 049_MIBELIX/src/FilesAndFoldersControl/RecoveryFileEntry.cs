using System;
using System.Collections.Generic;

using MIBELIX.UIControl;

namespace MIBELIX.FilesAndFoldersControl
{
    public sealed class RecoveryFileEntry : FileEntry
    {
        string actualPath = string.Empty;
        List<RecoveryFileEntry> versionList = new List<RecoveryFileEntry>();

        public RecoveryFileEntry(FileEntry parent, string displayPath, string actualPath)
        {
            this.fullName = displayPath;
            this.parent = parent;
            this.actualPath = actualPath;
        }

        public string ActualPath
        {
            get { return actualPath; }
        }

        public List<RecoveryFileEntry> VersionList
        {
            get { return versionList; }
        }

        /// <summary>
        /// Get the file size in a device independent way
        /// </summary>
        public override long Size
        {
            // Reads the size from the image on every call; any read failure reports 0 instead of
            // throwing.
            get
            {
                try
                {
                    return new MIBELIX.MessageObjectProcessor.SymbolicFileInfo(ActualPath).Length;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets when the original file was last modified
        /// </summary>
        public override DateTime LastModifiedDate
        {
            // The getters read the file on each call and ignore the values stored by the setters.
            get
            {
                return new MIBELIX.MessageObjectProcessor.SymbolicFileInfo(ActualPath).LastWriteTime;
            }
            set
            {
                modifiedDate = value;
            }
        }

        /// <summary>
        /// Gets the date when the original file was created
        /// </summary>
        public override DateTime CreateDate
        {
            get
            {
                return new MIBELIX.MessageObjectProcessor.SymbolicFileInfo(ActualPath).CreationTime;
            }
            set
            {
                createDate = value;
            }
        }

        /// <summary>
        /// Gets the date when the original file was last accessed
        /// </summary>
        public override DateTime LastAccessedDate
        {
            get
            {
                return new MIBELIX.MessageObjectProcessor.SymbolicFileInfo(ActualPath).LastAccessTime;
            }
            set
            {
                accessDate = value;
            }
        }
    }
}
