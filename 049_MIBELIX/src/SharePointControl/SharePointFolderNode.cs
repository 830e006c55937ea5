/*
 * Tree node for one SharePoint folder that holds the folder's path hierarchy and the manager able
 * to list its contents. Top-level nodes get their manager from the caller, and child nodes inherit
 * their parent's, so a whole subtree shares one manager.
 */
namespace MIBELIX.SharePointControl
{
    using System;
    using System.Windows.Forms;

    using MIBELIX.UIControl;
    using ELNETEC.SharePoint;

    public class SharePointFolderNode : DirectoryNode
    {
        private object mFolderRecursivePath = null;
        private ISharePointManager mSharePointManager = null;

        public SharePointFolderNode(WebApplicationNode parent, SharePointFolder spsObject, ISharePointManager sharepointManager) : base(parent, String.Empty)
        {
            this.InitializeMemberData(spsObject, parent, sharepointManager);
        }

        /// Ctor.
        public SharePointFolderNode(SharePointFolderNode parent, SharePointFolder spsObject) : base(parent, String.Empty)
        {
            // Needs a parent whose SharePointManager is already set.
            this.InitializeMemberData(spsObject, parent, parent.SharePointManager);
        }

        public void InitializeMemberData(SharePointFolder spsObject, DirectoryNode parent, ISharePointManager sharepointManager)
        {
            // Set the node text for display.
            if (!String.IsNullOrEmpty(spsObject.Name))
            {
                // Keeps only the text after the last '/', e.g. "sites/team/Docs" gives "Docs"; a
                // name without '/' is used whole because LastIndexOf returns -1. With an empty
                // name, Text and DisplayPath are left untouched.
                this.Text = spsObject.Name.Substring(spsObject.Name.LastIndexOf('/') + 1);
                this.DisplayPath = parent.DisplayPath + "\\" + this.Text;
            }

            // Opaque value handed back to GetSharePointObjects to list this folder's contents.
            this.mFolderRecursivePath = spsObject.FolderPathHierarchy;
            this.mSharePointManager = sharepointManager;
        }

        /// <summary>
        /// CurrentFolderPath for this SharePointFolder
        /// </summary>
        public object CurrentFolderPath
        {
            get
            {
                return this.mFolderRecursivePath;
            }
            set
            {
                this.mFolderRecursivePath = value;
            }
        }

        /// <summary>
        /// SharePointManager of this SharePointFolder
        /// </summary>
        public ISharePointManager SharePointManager
        {
            get
            {
                return this.mSharePointManager;
            }
            set
            {
                this.mSharePointManager = value;
            }
        }
    }
}
