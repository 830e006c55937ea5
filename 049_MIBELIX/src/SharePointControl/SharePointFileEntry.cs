/*
 * Wraps a SharePointFile as a FileEntry so the shared file-list UI can show it. Name, size and
 * modification date are read from the wrapped file on each access rather than stored. The entry's
 * full name is the parent path plus '\' plus that name, and the entry is marked as having no
 * children.
 */
using System;
using System.Drawing;
using System.IO;
using MIBELIX.MessageObjectProcessor;
using ELNETEC.SharePoint;
using MIBELIX.UIControl;

namespace MIBELIX.SharePointControl
{
    public sealed class SharePointFileEntry : FileEntry
    {
        SharePointFile mSharePointFile;
        public SharePointFileEntry(SharePointFile sharePointFile, string path)
            : base(null, path)
        {
            this.mSharePointFile = sharePointFile;
            // Must follow the field assignment because Name reads mSharePointFile.
            this.fullName = path + @"\" + this.Name;
            this.TreeState = MIBELIX.UIControl.TreeState.NoChildren;
        }

        internal ELNETEC.SharePoint.SharePointFile SPFile
        {
            get { return mSharePointFile; }
        }

        internal Icon FileIcon
        {
            // Looks up the system icon by file name, so files with the same extension share an
            // icon.
            get { return SysImageList.Instance.ImgList.Icon(SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(Name))); }
        }

        public override string Name
        {
            get { return mSharePointFile.Name; }
        }

        public override long Size
        {
            get
            {
                return mSharePointFile.Size;
            }
        }

        public override DateTime LastModifiedDate
        {
            get
            {
                // If the modification date cannot be read, the error is logged and
                // DateTime.MinValue is returned instead of throwing.
                DateTime modifiedDate = DateTime.MinValue;
                try
                {
                    modifiedDate = mSharePointFile.ModificationDate;
                }
                catch (Exception ex)
                {
                    DebugController.OutputDebugInfo(ex.ToString());
                }
                return modifiedDate;
            }
        }
    }
}
