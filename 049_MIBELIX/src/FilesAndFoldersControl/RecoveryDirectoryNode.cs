/*
 * A directory in the recovered tree that can stand for several physical folders. directoryList
 * starts with the constructor's path, and FilesAndFoldersSearchEngine.GetDirectories adds the
 * matching folders of other mounted images to it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using MIBELIX.UIControl;

namespace MIBELIX.FilesAndFoldersControl
{
    public class RecoveryDirectoryNode : DirectoryNode
    {
        protected List<string> directoryList = new List<string>();

        public RecoveryDirectoryNode(RecoveryDriveNode parent, string path)
            : base(parent, path)
        {
            directoryList.Add(path);
        }

        public RecoveryDirectoryNode(RecoveryDirectoryNode parent, string path)
            : base(parent, path)
        {
            directoryList.Add(path);
        }

        public List<string> DirectoryList
        {
            get { return directoryList; }
        }
    }
}
