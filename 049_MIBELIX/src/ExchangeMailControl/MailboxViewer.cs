/*
 * Joins a folder tree and a mail viewer, so that picking a folder loads its messages into the
 * list. Every path that reloads first clears the list and the title, then sets the title from the
 * selected folder and asks the list to fetch that folder's messages. Suspend and resume are handed
 * to the folder list as delegates. They let the folder list stop a running message fetch and later
 * restart it for the folder that is still selected. The deleted-messages setting is pushed to both
 * child controls.
 */
using System.Windows.Forms;

using ShimLibrary;

using MIBELIX.ExchangeMailControl;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.ExchangeMailControl
{
    #region MailboxViewer
    public class MailboxViewer : UserControl
    {
        /// <summary>
        /// Set only when SuspendEngine actually stopped a running message thread, so ResumeEngine
        /// reloads only in that case.
        /// </summary>
        private bool isSuspended = false;

        #region Constructor
        public MailboxViewer()
        {
            InitializeComponent();

            this.folderList.folderTreeView.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
            // The designer sets both delegates to null; they are assigned here, after
            // InitializeComponent, so the folder list can call back into this control.
            this.folderList.SuspendEngine = this.SuspendEngine;
            this.folderList.ResumeEngine = this.ResumeEngine;
        }
        #endregion

        #region Public Properties
        public bool HideReadingPane
        {
            get { return mailViewer.HideReadingPane; }
            set { mailViewer.HideReadingPane = value; }
        }

        public bool ShowDeletedMessages
        {
            get { return mailViewer.messageList.ShowDeletedMessages; }
            // The setter updates both children, but the getter reads only the message list, so the
            // two stay in step only through this property.
            set { folderList.ShowDeletedMessages = value; mailViewer.messageList.ShowDeletedMessages = value; }
        }
        #endregion

        #region Public Methods
        public void SuspendEngine()
        {
            isSuspended = false;

            if (mailViewer.messageList.IsMessageThreadRunning)
            {
                isSuspended = true;
                mailViewer.messageList.StopMessageThread();

                FolderItem folderItem = folderList.folderTreeView.SelectedNode as FolderItem;
                if (folderItem != null)
                {
                    // While the fetch is stopped, the list shows the folder name through
                    // PlainTitle. ResumeEngine sets Title again when it reloads.
                    mailViewer.messageList.PlainTitle = folderItem.FolderName;
                }
            }
        }

        public void ResumeEngine()
        {
            if (isSuspended)
            {
                // The partly filled list is discarded and the selected folder is loaded again from
                // the start.
                ClearMessageList();

                FolderItem folderItem = folderList.folderTreeView.SelectedNode as FolderItem;
                if (folderItem != null)
                {
                    mailViewer.messageList.Title = folderItem.FolderName;
                    mailViewer.messageList.AddMessages(folderItem.Folder);
                }
            }
        }

        public void ClearFolders()
        {
            folderList.ClearFolders();
            ClearMessageList();
        }

        public void ClearMessageList()
        {
            mailViewer.ClearMessageList();
            // The title is cleared together with the list so that it never names a folder whose
            // messages are not shown.
            mailViewer.messageList.Title = string.Empty;
        }

        public void RefreshMessageList()
        {
            this.ClearMessageList();

            // Does the same reload as OnAfterSelect, but for the node that is already selected
            // instead of a new selection.
            FolderItem folderItem = folderList.folderTreeView.SelectedNode as FolderItem;
            if (folderItem != null)
            {
                mailViewer.messageList.Title = folderItem.FolderName;
            }

            TreeView treeView = folderList.folderTreeView;
            if (treeView != null)
            {
                FolderItem selectedFolder = treeView.SelectedNode as FolderItem;
                if (selectedFolder != null)
                {
                    mailViewer.messageList.AddMessages(selectedFolder.Folder);
                }
            }
        }
        #endregion

        #region Event Handlers
        private void OnAfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ClearMessageList();

            // The title comes from the event's node, while the messages are loaded from the
            // sending tree's SelectedNode.
            FolderItem folderItem = e.Node as FolderItem;
            if (folderItem != null)
            {
                mailViewer.messageList.Title = folderItem.FolderName;
            }

            TreeView treeView = sender as TreeView;
            if (treeView != null)
            {
                FolderItem selectedFolder = treeView.SelectedNode as FolderItem;
                if (selectedFolder != null)
                {
                    mailViewer.messageList.AddMessages(selectedFolder.Folder);
                }
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        public FolderList folderList;
        public MailViewer mailViewer;
        public System.Windows.Forms.SplitContainer splitContainer;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxViewer));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.folderList = new FolderList();
            this.mailViewer = new MailViewer();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.folderList);
            this.splitContainer.Panel2.Controls.Add(this.mailViewer);
            this.splitContainer.SplitterDistance = 130;
            // 
            // folderList
            // 
            this.folderList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.folderList, "folderList");
            this.folderList.Name = "folderList";
            this.folderList.ResumeEngine = null;
            this.folderList.ShowDeletedMessages = true;
            this.folderList.SuspendEngine = null;
            // 
            // mailViewer
            // 
            this.mailViewer.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mailViewer, "mailViewer");
            this.mailViewer.HideReadingPane = false;
            this.mailViewer.Name = "mailViewer";
            // 
            // MailboxViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.splitContainer);
            this.Name = "MailboxViewer";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
