/*
 * Defines folder-browser tree nodes for servers, drives and directories on top of a shared
 * abstract TreeNode base that holds a display path, a parent link and a check state read from
 * StateImageIndex. Each subclass builds its DisplayPath by appending a backslash and its own name
 * to its parent's DisplayPath, picks its icon from the system image list, and adds a dummy child.
 * A DirectoryNode also keeps the real path it was given, separate from that display path.
 */
using System.Windows.Forms;
using System.IO;

namespace MIBELIX.UIControl
{
    public abstract class BaseTreeNode : TreeNode
    {
        protected string displayPath = string.Empty;
        /// <summary>
        /// Assigned by each subclass constructor: null for ServerNode, the drive or server node for
        /// DriveNode, and the passed parent for DirectoryNode.
        /// </summary>
        protected TreeNode myParent;

        public BaseTreeNode(string displayPath)
        {
            this.displayPath = displayPath;
            Text = this.displayPath;
            // New nodes start in the Unchecked state image, which IsChecked treats as unchecked.
            StateImageIndex = (int)TreeNodeCheckState.Unchecked;
        }

        public string DisplayPath
        {
            get { return displayPath; }
            set { displayPath = value; }
        }

        public virtual TreeNode MyParent
        {
            get { return myParent; }
        }

        public bool IsChecked
        {
            get
            {
                // Checked, PartialCheck, GrayChecked and GrayPartialCheck all count as checked; any
                // other state index, including the initial Unchecked, is unchecked.
                return StateImageIndex == (int)TreeNodeCheckState.Checked || StateImageIndex == (int)TreeNodeCheckState.GrayChecked || StateImageIndex == (int)TreeNodeCheckState.GrayPartialCheck || StateImageIndex == (int)TreeNodeCheckState.PartialCheck;
            }
        }
    }

    public abstract class ServerNode : BaseTreeNode
    {
        public ServerNode(string serverName)
            : base(serverName)
        {
            myParent = null;
            // The icon index comes from a fixed sample machine path, not from serverName, so every
            // server node gets the same icon.
            ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"\\machine");
            SelectedImageIndex = ImageIndex;
            // The dummy child lets the TreeView show an expand glyph, although no real children
            // are added here.
            this.Nodes.Add("@@placeholder@@");
        }
    }

    public class DriveNode : BaseTreeNode
    {
        public DriveNode(ServerNode parent, string driveLetter)
            : base(driveLetter)
        {
            myParent = parent;
            // For example, a server node with DisplayPath "SRV" and drive letter "C" gives
            // "SRV\C".
            DisplayPath = parent.DisplayPath + @"\" + driveLetter;
            ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"c:\");
            SelectedImageIndex = ImageIndex;
            this.Nodes.Add("@@placeholder@@");
        }
    }

    public class DirectoryNode : BaseTreeNode
    {
        /// <summary>
        /// Keeps the path exactly as passed to the constructor, while DisplayPath is rebuilt from
        /// the parent chain.
        /// </summary>
        protected string actualPath = string.Empty;

        public DirectoryNode(DriveNode parent, string path)
            : base(Path.GetFileName(path))
        {
            SetNodeProperties(parent, path);
        }

        public DirectoryNode(DirectoryNode parent, string path)
            : base(Path.GetFileName(path))
        {
            SetNodeProperties(parent, path);
        }

        /// <summary>
        /// All three constructors take a different parent type, use the last path segment as the
        /// node text, and share SetNodeProperties.
        /// </summary>
        public DirectoryNode(ServerNode parent, string path)
            : base(Path.GetFileName(path))
        {
            SetNodeProperties(parent, path);
        }

        public string ActualPath
        {
            get { return actualPath; }
            set { actualPath = value; }
        }

        private void SetNodeProperties(BaseTreeNode parent, string path)
        {
            actualPath = path;
            // With parent DisplayPath "SRV\C" and path "C:\data\logs", DisplayPath becomes
            // "SRV\C\logs" while actualPath stays "C:\data\logs".
            DisplayPath = parent.DisplayPath + @"\" + Path.GetFileName(path);
            myParent = parent;
            ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"C:\folder\");
            SelectedImageIndex = ImageIndex;
            this.Nodes.Add("@@placeholder@@");

        }
    }
}
