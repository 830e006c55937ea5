/*
 * Shows a folder tree filled on demand from IFileRestore.GetSubdirectories and returns the
 * selected folder's path. On load the root entries are queried and listed. Each node gets a child
 * named "::" as a placeholder, so the tree shows it as expandable. On a node's first expansion,
 * BeforeExpand replaces the placeholder with the real subfolders, queried by the node's FullPath,
 * and puts it back if the query fails. OK has no click handler; its DialogResult closes the form,
 * and Folder then gives the selection.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using FileBackup;
using UI.Controls;
using UI.Forms;

#endregion Usings

namespace VPro.GaldaLia
{
    /// <summary>
    /// Custom file browser for file/folder backups
    /// </summary>
	public class DlgFileFolderBrowser : UI.Forms.BaseDialog
	{
        private System.ComponentModel.Container components = null;
        private UI.Controls.SymButton m_btnOk;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.TreeView m_tree;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label m_lblDesc;
        

        public DlgFileFolderBrowser()
        {
			// Required by the Windows Form Designer
            InitializeComponent();

            // Nodes use image index 0 for root entries and 1 for folders below them, as set in
            // QueryChildren.
            imageList1.Images.Add(VPro.GaldaLia.Properties.Resources.drive);
            imageList1.Images.Add(VPro.GaldaLia.Properties.Resources.Open);

            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.Text = Resources.StringTable.GetString("TITLE_BROWSE_FOR_FOLDER");
            m_lblDesc.Text = Resources.StringTable.GetString("UIM_TITLE_BROWSE_FOLDER_TO_SEARCH");

            m_btnOk.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(m_btnOk);
            aligner.AddControl(m_btnCancel);
            aligner.Layout();
        }

        // Let user brows through folders on restore machine
        private void DlgFileFolderBrowser_Load(object sender, System.EventArgs e)
        {

            try
            {
                // get list of root folders
                m_tree.Nodes.Clear();
                // Clearing first removes the sample C:, D: and Documents and Settings nodes that
                // InitializeComponent adds; an empty path asks for the root entries.
                QueryChildren(null, "");

                // With no roots there is nothing to pick, so the user is warned and the dialog
                // closes.
                if (m_tree.Nodes.Count == 0)
                {
                    AlertDialog.Show(Resources.StringTable.GetString("MSG_NO_FF_DATA"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                    return;
                }
            }
            catch (System.Exception e1)
            {
                // After an error the dialog stays open, holding whatever nodes were added before
                // the exception.
                Result res = new Result("ERR_SEARCHING_DATABASE");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, res, e1.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void QueryChildren(TreeNode parentNode, string sPath)
        {
            // If the query throws, the reset at the end is skipped, which is why BeforeExpand
            // resets the cursor in its catch.
            Cursor = Cursors.WaitCursor;

            FileRestoreClass fileRestoreObj = new FileRestoreClass();

            TreeNode node = null;

            // Only non-empty paths go through SlashAppend; the root query keeps "".
            if (sPath != null && sPath.Length > 0)
                sPath = UIMainUtils.SlashAppend(sPath);

            // Every backslash, including any SlashAppend added, becomes '/', so a FullPath such as
            // C:\Windows reaches GetSubdirectories as C:/Windows.
            sPath = sPath.Replace('\\', '/');

            // Get list of child subdirectories
            Array paths = (Array)((IFileRestore)fileRestoreObj).GetSubdirectories(sPath);
            // Each element of the returned Array is cast to string, so a non-string entry throws.
            foreach (string sCurrPath in paths)
            {
                // Every '/' is removed from the returned entry to form the node text, so "C:/"
                // shows as "C:"; that text then becomes part of FullPath for later queries.
                node = new TreeNode(sCurrPath.Replace(@"/", ""));

                // A null parent means the root query, so the node goes at the top level with the
                // drive image; either way each new node then gets a "::" placeholder child.
                if (parentNode == null)    // root directory
                {
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = 0;
                    m_tree.Nodes.Add(node);
                }
                else
                {
                    node.ImageIndex = 1;
                    node.SelectedImageIndex = 1;
                    parentNode.Nodes.Add(node);
                        
                }

                // Added place holder since this folder may contain sub folders
                node.Nodes.Add("::", "Place holder");

            }

            Cursor = Cursors.Default;

        }

        private void m_tree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // A first child named "::" means the node was never loaded; loaded nodes skip the
            // query and simply expand.
            if (e.Node.FirstNode.Name == "::")
            {
                // The placeholder is removed before querying so it does not sit among the real
                // subfolders.
                e.Node.Nodes.Clear();
                try
                {
                    QueryChildren(e.Node, e.Node.FullPath);
                }
                catch (System.Exception e1)
                {
                    // Restore the placeholder so the folder can be expanded again later.
                    Cursor = Cursors.Default;
                    // Clearing drops any nodes added before the failure, the placeholder goes back
                    // so a later expansion retries, and this expansion is cancelled.
                    e.Node.Nodes.Clear();
                    e.Node.Nodes.Add("::", "Place holder");
                    e.Cancel = true;
                    Result res = new Result("ERR_SEARCHING_DATABASE");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, res, e1.Message, VProUtils.MessageFlags.Error);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Folder selected by user.
        /// </summary>
        public string Folder
        {
            get
            {
                // FullPath joins texts from root to node with the default backslash, for example
                // C: then Windows gives C:\Windows; the property returns null when nothing is
                // selected.
                TreeNode node = m_tree.SelectedNode;
                if (node != null)
                    return node.FullPath;
                else
                    return null;
            }
        }

        #endregion Properties

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // imageList1 was created with components, so disposing components disposes the
                // image list too.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Documents and Settings");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("C:", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("D:");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileFolderBrowser));
            this.m_btnOk = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_tree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOk);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 386);
            this.BaseButtonBar.Size = new System.Drawing.Size(395, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Controls.Add(this.m_tree);
            this.ContentArea.Size = new System.Drawing.Size(395, 386);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOk, true);
            this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOk.Location = new System.Drawing.Point(226, 10);
            this.m_btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 3;
            this.m_btnOk.Text = "*OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(308, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 2;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_tree
            // 
            this.m_tree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.m_tree.ImageIndex = 0;
            this.m_tree.ImageList = this.imageList1;
            this.m_tree.Location = new System.Drawing.Point(12, 54);
            this.m_tree.Name = "m_tree";
            treeNode1.ImageIndex = 1;
            treeNode1.Name = "Node2";
            treeNode1.Text = "Documents and Settings";
            treeNode2.Name = "Node0";
            treeNode2.Text = "C:";
            treeNode3.Name = "Node1";
            treeNode3.Text = "D:";
            this.m_tree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3});
            this.m_tree.SelectedImageIndex = 0;
            this.m_tree.Size = new System.Drawing.Size(371, 326);
            this.m_tree.TabIndex = 0;
            this.m_tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_tree_BeforeExpand);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "drive.ico");
            this.imageList1.Images.SetKeyName(1, "Open.ico");
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(12, 9);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(64, 13);
            this.m_lblDesc.TabIndex = 1;
            this.m_lblDesc.Text = "*Description";
            // 
            // DlgFileFolderBrowser
            // 
            this.AcceptButton = this.m_btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(395, 426);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBrowser";
            this.Text = "DlgFileFolderBrowser";
            this.Load += new System.EventHandler(this.DlgFileFolderBrowser_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
