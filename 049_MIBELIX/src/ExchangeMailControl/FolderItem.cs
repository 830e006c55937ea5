/*
 * Wraps a managed folder as a tree node. The node is captioned with the folder's name when built
 * and uses the "Inbox" image whether selected or not. FolderName reads the name from the folder on
 * each call.
 */
using System;
using System.Windows.Forms;
using ShimLibrary;

namespace MIBELIX.ExchangeMailControl
{
    // this is for folder tree view node
    internal sealed class FolderItem : TreeNode
    {
        public FolderItem(ManagedFolder folder)
            : base(folder.Name)
        {
            managedFolder = folder;
            this.SelectedImageKey = "Inbox";
            this.ImageKey = "Inbox";
        }

        public ManagedFolder Folder
        {
            get { return managedFolder; }
        }

        public String FolderName
        {
            get { return Folder.Name; }
        }

        private ManagedFolder managedFolder;
    }
}
