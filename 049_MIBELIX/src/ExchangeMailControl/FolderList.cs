using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using ShimLibrary;
using MIBELIX.MIBELIXObjects;
using MIBELIX.UIControl;
using System.Drawing;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.ExchangeMailControl
{
    /// <summary>
    /// Summary description for FolderList.
    /// </summary>
    public class FolderList : System.Windows.Forms.UserControl
    {
        private SuspendEngineDelegate suspendEngine;
        private ResumeEngineDelegate resumeEngine;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel upperPanel;
        private System.Windows.Forms.ImageList imageList;
        public CustomTreeView folderTreeView;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem restoreToolStripMenuItem;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Defaults to true. The value is copied into the recovery arguments for every restore.
        /// </summary>
        private bool isDeletedMessagesToShow = true;
        public FolderList()
        {
            InitializeComponent();
        }

        #region Delegate Properties

        /// <summary>
        /// Delegate instance to suspend the main EngineList.
        /// </summary>
        public SuspendEngineDelegate SuspendEngine
        {
            get { return suspendEngine; }
            set { suspendEngine = value; }
        }

        /// <summary>
        /// Delegate instance to resume the suspended EngineList
        /// </summary>
        public ResumeEngineDelegate ResumeEngine
        {
            get { return resumeEngine; }
            set { resumeEngine = value; }
        }
        #endregion
        public bool ShowDeletedMessages
        {
            get { return isDeletedMessagesToShow; }
            set { isDeletedMessagesToShow = value; }
        }
       /// <summary>
        /// Loads a mailbox representing user's inbox and all the subfolders.
        /// </summary>
        /// <param name="mailbox">The MAPI interface for the Mailbox</param>
        public void AddFolders(ManagedMailbox mailbox)
        {
            // Clear the list first, as we might have opened a new mailbox
            ClearFolders();

            // This "PersonalFolders" node acts as the root of the tree.
            folderTreeView.Nodes.Add("RootNode", MIBELIX.UIControl.Properties.Resources.PersonalFolders, "PersonalFolders", "PersonalFolders");
            System.Windows.Forms.TreeNode rootNode= folderTreeView.Nodes[0];

            // Now get the first folder from the mailbox
            ShimError error = new ShimError();
            // Passing true fetches the first top-level folder and false fetches the next one. Any
            // non-zero error code ends the walk, so an empty mailbox leaves the root node with no
            // children.
            ManagedFolder folder = mailbox.GetFolder(true, ref error);
            if(error.m_errorCode != 0)
            {
                //Unable to get the first folder, maybe the network is going down
                ExchangeMailUtil.IsNetworkAccessible();
            }

            // Now loop through the folders and add them to the root node
            while(error.m_errorCode == 0)
            {
                // Each added FolderItem keeps its ManagedFolder open until ClearFolders disposes
                // it. The object returned by the call that ends the loop is never added, and it is
                // disposed after the loop.
                rootNode.Nodes.Add(new FolderItem (folder));
                // Now get another folder
                folder = mailbox.GetFolder(false, ref error);
            }

            // Free up the current folder ptr
            folder.Dispose();

            // Now loop through all the root nodes and add their sub folders as needed.
            foreach(TreeNode parentNode in rootNode.Nodes)
                AddSubFolders(parentNode);

            // We always show the root node expanded so that the user can see all the 
            // folders as soon as they get to the tree. Of course, they can collapse
            // the root folder node if needed.
            rootNode.Expand();

            // Select "Inbox" folder as default. If user does not have any
            // "Inbox" folder then the first folder node would be selected.
            bool inbox = false;
            foreach (TreeNode folderNode in rootNode.Nodes)
            {
                // The match is exact and case-sensitive. With no break, the last top-level folder
                // named "Inbox" wins.
                if (folderNode.Text.Equals("Inbox"))
                {
                    folderTreeView.SelectedNode = folderNode;
                    inbox = true;
                }
            }

            // If no folder is named "Inbox", the first one is selected. An empty mailbox leaves
            // nothing selected.
            if(!inbox && (rootNode.Nodes.Count > 0))
            {
                folderTreeView.SelectedNode = rootNode.Nodes[0];
            }
        }

        /// <summary>
        /// Clears the folders tree view.
        /// </summary>
        public void ClearFolders()
        {
            // Folder handles must be disposed before Nodes.Clear below, because the nodes are
            // unreachable afterwards. The "PersonalFolders" root node is not a FolderItem.
            foreach (TreeNode folderNode in folderTreeView.Nodes)
            {
                // Not all the nodes are of FolderItem type, so the cast
                // below has to be checked.
                foreach (TreeNode subNode in folderNode.Nodes)
                {
                    ClearSubFolder(subNode);
                }

                FolderItem item = folderNode as FolderItem;
                if (null != item)
                {
                    item.Folder.Dispose();
                }
            }
            folderTreeView.Nodes.Clear();
        }

        /// <summary>
        /// Clears the sub-folders.
        /// </summary>
        /// <param name="node">The node whose folders are released</param>
        private void ClearSubFolder(TreeNode node)
        {
            // Children are released before their parent, depth first.
            foreach (TreeNode subNode in node.Nodes)
            {
                ClearSubFolder(subNode);
            }

            FolderItem item = node as FolderItem;
            if (null != item)
            {
                item.Folder.Dispose();
            }
        }

        /// <summary>
        /// Loads the subfolders in the tree view.
        /// </summary>
        /// <param name="parentNode">The parent node to search the children</param>
        private void AddSubFolders(TreeNode parentNode)
        {
            bool found = false;
            // Convert the node back to Exchange folder object
            FolderItem folderItem = parentNode as FolderItem;

            // Display all the available child folders
            ShimError error = new ShimError();
            // This assumes parentNode is a FolderItem. The first call passes only children of the
            // root, and recursion passes only nodes added here. The call pattern is the same as in
            // AddFolders: true for the first subfolder and false for each following one.
            ManagedFolder subFolder = folderItem.Folder.GetSubFolder(true, ref error);
            while(error.m_errorCode == 0)
            {
                parentNode.Nodes.Add(new FolderItem(subFolder));
                // Now get another folder
                subFolder = folderItem.Folder.GetSubFolder(false, ref error);
                // This is set only when at least one subfolder was added, so leaf folders stop the
                // recursion. The recursion depth equals the folder nesting depth.
                found = true;
            }

            // Free up the folder ptr
            subFolder.Dispose();

            if (found)
            {
                // For all the child nodes added, check their sub nodes
                foreach (TreeNode subNode in parentNode.Nodes)
                {
                    AddSubFolders(subNode);
                }
            }
        }

        /// <summary>
        /// Restores the selected folder item from the folder tree view.
        /// </summary>
        public void RecoverFolder()
        {
            // if license type is demo return without recovering
            if (LicenseController.GetBESRLicense() == BESRLicense.DEMO)
            {
                // A demo licence blocks the restore before the file dialog ever opens.
                ErrBox.Show(MIBELIX.UIControl.Properties.Resources.NoLicense);
                return;
            }
            // Get the selected folder
            FolderItem folderItem = folderTreeView.SelectedNode as FolderItem;

            // The root node is not a FolderItem, so nothing happens when it is selected.
            if (null != folderItem)
            {
                // The suggested name is the sanitised folder name plus ".pst". Path.GetFileName
                // keeps only the file part, so the folder comes from InitialDirectory. For
                // example, folder "Inbox" is offered as "Inbox.pst".
                saveFileDialog.FileName = Path.GetFileName
                    (ExchangeMailUtil.GetSafeFileName(folderItem.FolderName + ".pst",
                    true));

                saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;

                if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                {
                    // Remembers the chosen directory so the next save dialog opens there.
                    GlobalSettings.Instance.InitialDirectory = 
                        Path.GetDirectoryName(saveFileDialog.FileName);

                    // Forward the arguments and new recovery list info for recovery
                    // Create the RecoveryThreadArguments instance.
                    RecoveryThreadArguments rtArgs = new RecoveryThreadArguments();
                    rtArgs.ShowDeletedMessages = isDeletedMessagesToShow;

                    // PST File name to recover
                    rtArgs.RestorePstFileName = saveFileDialog.FileName;
                    // A connection counts as remote for a WAN server, an offline file or cached
                    // mode. A directly connected server is the only case that leaves this false.
                    rtArgs.RemoteConnection =
                        GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.ExchangeServerWAN
                            ||
                            GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.OfflineFile
                            ||
                            GlobalSettings.Instance.ExchangeMailType ==
                            ExchangeMailType.ExchangeServerAsCachedMode;
                    // Add the list of FolderItem for restore
                    rtArgs.RecoveryItemList.Add(folderItem);

                    // Only the single selected folder is put in the recovery list.
                    RecoveryDlg recDlg = new RecoveryDlg(MIBELIX.UIControl.Properties.Resources.RecoveryFolder, rtArgs);

                    // Create a Modal Dialog
                    recDlg.ShowDialog(this);
                }
            }
        }
        /// <summary>
        /// Highlight the contrast color of the white and gray area in different system colors.
        /// </summary>
        private void HighContrast()
        {
            // In high-contrast mode the tiled header image may be hard to read, so the panel is
            // painted gray.
            if (SystemInformation.HighContrast)
            {
                // Set Panel to Gray. 
                upperPanel.BackColor = Color.Gray;
            }
        }
        #region Control Events
        /// <summary>
        /// This event recovers selected items from folder tree view.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event Argument</param>
        private void OnRestoreToolStripMenuItemClick(object sender, EventArgs e)
        {
            // Errors are shown to the user here instead of escaping the menu click handler.
            try
            {
                RecoverFolder();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// This event is fired when the ContextMenuStrip is opened and
        /// shows up the relevant menu items,depending upon the state.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Argument</param>
        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            try
            {
                // When the menu is opened from the keyboard, it always opens and acts on the
                // current selection.
                if (!folderTreeView.KeyboardEvent)
                {
                    Point pt = this.folderTreeView.PointToClient(Control.MousePosition);
                    TreeViewHitTestInfo info = folderTreeView.HitTest(pt);
                    // On a mouse open, the menu is cancelled over empty space and over the root
                    // node, the only node without a parent.
                    e.Cancel = (null == info.Node || null == info.Node.Parent);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Makes sure the right click selects as well as opens the context menu.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse Event Argument</param>
        private void OnFolderTreeViewMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    TreeViewHitTestInfo info = folderTreeView.HitTest(e.Location);
                    if (null != info.Node)
                    {
                        // RecoverFolder works on SelectedNode, so a right click must select the
                        // clicked node before the menu runs.
                        folderTreeView.SelectedNode = info.Node;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// This event checks whether user has enough privileges to
        /// write the files on selected location.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel Event Argument</param>
        private void OnSaveFileDialogClick(object sender, CancelEventArgs e)
        {
            try
            {
                // Cancelling FileOk keeps the save dialog open until the user picks a writable
                // location.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess(saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnFolderListLoad(object sender, EventArgs e)
        {
            try
            {
                // This height is set at load and overrides any height applied from resources.
                this.upperPanel.Height = 24;
                this.HighContrast();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnFolderTreeViewEnter(object sender, EventArgs e)
        {
            try
            {
                // Records that the folder tree was the last view the user entered.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Folder;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }//OnFolderTreeViewEnter
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderList));
            this.folderTreeView = new CustomTreeView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.upperPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.contextMenuStrip.SuspendLayout();
            this.upperPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderTreeView
            // 
            this.folderTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.folderTreeView.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.folderTreeView, "folderTreeView");
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageList = this.imageList;
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.Enter += new System.EventHandler(this.OnFolderTreeViewEnter);
            this.folderTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnFolderTreeViewMouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStripOpening);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            resources.ApplyResources(this.restoreToolStripMenuItem, "restoreToolStripMenuItem");
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.OnRestoreToolStripMenuItemClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Inbox");
            this.imageList.Images.SetKeyName(1, "PersonalFolders");
            // 
            // upperPanel
            // 
            this.upperPanel.BackgroundImage = MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            resources.ApplyResources(this.upperPanel, "upperPanel");
            this.upperPanel.Controls.Add(this.label1);
            this.upperPanel.Name = "upperPanel";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pst";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveFileDialogClick);
            // 
            // FolderList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.upperPanel);
            this.Name = "FolderList";
            this.Load += new System.EventHandler(this.OnFolderListLoad);
            this.contextMenuStrip.ResumeLayout(false);
            this.upperPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
