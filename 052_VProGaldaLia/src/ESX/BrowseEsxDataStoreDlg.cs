/*
 * Connects to an ESX host through its SDK endpoint on a background worker, lists its datastores
 * and their folders in a tree, and lets the user pick one folder as the import location. Loading
 * the form calls the refresh handler, which disables the controls, records the path to the node to
 * reselect, and starts the worker. The worker fetches the folder list, and its completion handler
 * updates the title or reports failure, rebuilds the tree, re-expands the recorded path and
 * re-enables the controls. Creating, deleting and renaming folders change the host through Folder
 * methods, then reuse the same refresh. Server, Username and Password must be set before the form
 * loads, and ImportPath holds the chosen path after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Forms;
using EsxSupport;

namespace VPro.GaldaLia.ESX
{
    public class BrowseEsxDataStoreDlg : BaseDialog
    {
        #region PUBLIC PROPERTIES

        /// <summary>
        /// Host name used for the EsxSupport HostName, for the https URL built in
        /// ResetEsxFolderList, and in the title and error texts.
        /// </summary>
        public string Server
        {
            get { return _server; }
            set { _server = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Written only by btnOk_Click from the selected node's folder Path and never read inside
        /// this class.
        /// </summary>
        public string ImportPath
        {
            get { return _importPath; }
            set { _importPath = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        #endregion PUBLIC PROPERTIES
        #region PRIVATE MEMBER VARIABLES

        private string _server;
        private string _password;
        private string _importPath;
        private string _username;
        /// <summary>
        /// True from Load until the first worker run completes without cancellation. While it is
        /// true, refresh leaves the cursor and Cancel as Load set them, and Cancel requests worker
        /// cancellation.
        /// </summary>
        private bool _connecting;
        /// <summary>
        /// Assigned on the worker thread and read on the UI thread in RunWorkerCompleted. It is
        /// true only when at least one datastore came back.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// Set by AddChildToSelecteFolder before the label edit starts, so AfterLabelEdit creates a
        /// folder on the host instead of renaming one. It is cleared after the create succeeds or
        /// fails.
        /// </summary>
        private bool _creatingNewDataStoreFolder;

        private EsxSupport.EsxSupport _esxSupport = new EsxSupport.EsxSupport();
        /// <summary>
        /// Top-level datastore folders with their child folders. They are replaced on each worker
        /// run and turned into tree nodes by RefreshTree.
        /// </summary>
        private List<Folder> _esxFolders;
        /// <summary>
        /// Node names ordered from root to target. For example, selecting "web" under "vms" under
        /// datastore "ds1" gives ["ds1", "vms", "web"], which RefreshTree walks after rebuilding
        /// the tree.
        /// </summary>
        private List<string> _expandToList = new List<string>();
        /// <summary>
        /// Created on the first refresh and reused for every later run.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolBtnAdd;
        private System.Windows.Forms.ToolStripButton toolBtnRemove;
        private System.Windows.Forms.ToolStripButton toolBtnRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolBtnRefresh;
        private UI.Controls.PelvetroButton btnCancel;
        private UI.Controls.PelvetroButton btnOk;
        private System.Windows.Forms.TreeView _tree;
        private System.Windows.Forms.ImageList _imageList;
        private System.Windows.Forms.ContextMenuStrip _contextMenu;
        private System.Windows.Forms.ToolStripMenuItem cmAdd;
        private System.Windows.Forms.ToolStripMenuItem cmRemove;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem cmRename;

        #endregion PRIVATE MEMBER VARIABLES

        public BrowseEsxDataStoreDlg()
        {
            InitializeComponent();
            SetInitialState();
        }

        #region ILocalizable Members
        public override void LocalizeText()
        {
        }
        #endregion

        /// <summary>
        /// Every folder action and OK start disabled. _tree_AfterSelect enables them from the
        /// selected folder's permissions.
        /// </summary>
        private void SetInitialState()
        {
            this.LoadInitialStrings();
            this.LoadGraphics();

            this.toolBtnAdd.Enabled = false;
            this.toolBtnRefresh.Enabled = false;
            this.toolBtnRemove.Enabled = false;
            this.toolBtnRename.Enabled = false;
            this.btnOk.Enabled = false;
        }

        private void LoadGraphics()
        {
            this._contextMenu.ImageList = ImageService.PrimaryImageList16;
            this.toolStrip.ImageList = ImageService.PrimaryImageList16;
            this.cmRemove.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_UNMOUNT);
            this.cmRename.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
        }

        /// <summary>
        /// The context menu items copy the toolbar texts, so both surfaces show the same localized
        /// strings.
        /// </summary>
        private void LoadInitialStrings()
        {
            this.toolBtnAdd.Text = Resources.StringTable.GetString("ESX_NEW_FOLDER");
            this.toolBtnAdd.ToolTipText = this.toolBtnAdd.Text;
            this.cmAdd.Text = this.toolBtnAdd.Text;
            this.cmAdd.ToolTipText = this.toolBtnAdd.ToolTipText;

            this.toolBtnRemove.Text = Resources.StringTable.GetString("ESX_DELETE_FOLDER");
            this.toolBtnRemove.ToolTipText = this.toolBtnRemove.Text;
            this.toolBtnRemove.ToolTipText = this.toolBtnRemove.Text;
            this.cmRemove.Text = this.toolBtnRemove.Text;
            this.cmRemove.ToolTipText = this.toolBtnRemove.ToolTipText;

            this.toolBtnRename.Text = Resources.StringTable.GetString("ESX_RENAME_FOLDER");
            this.toolBtnRename.ToolTipText = this.toolBtnRename.Text;
            this.cmRename.Text = this.toolBtnRename.Text;
            this.cmRename.ToolTipText = this.toolBtnRename.ToolTipText;

            this.toolBtnRefresh.Text = Resources.StringTable.GetString("ESX_REFRESH");
            this.toolBtnRefresh.ToolTipText = this.toolBtnRefresh.Text;

            this.btnCancel.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CANCEL");
            this.btnOk.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_OK");
        }

        /// <summary>
        /// Runs on a pool thread, so it must not touch controls; ResetEsxFolderList only configures
        /// EsxSupport and sets fields. Cancellation is checked only after the blocking fetch
        /// returns. Cancel therefore cannot interrupt the fetch and only makes completion skip the
        /// UI updates.
        /// </summary>
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _connected = ResetEsxFolderList();
            if (((BackgroundWorker)sender).CancellationPending)
            {
                e.Cancel = true;
            }
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs back on the UI thread. A cancelled run skips all updates, because cancellation
        /// comes from the Cancel button, whose DialogResult closes the dialog.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                RefreshConnectedStrings();
                // After a failed connection Refresh stays disabled and the tree is left as it was.
                if (_connected)
                {
                    this.toolBtnRefresh.Enabled = true;
                    RefreshTree();
                }
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.toolStrip.Enabled = true;
                this._contextMenu.Enabled = true;
                this.btnCancel.Enabled = true;
                _connecting = false;
            }
        }

        /// <summary>
        /// Shared refresh entry point. Load, delete, create and rename call it directly and pass
        /// the node to reselect as sender. A toolbar click passes the button, which is not a
        /// TreeNode, so the current selection is used, or the first root if nothing is selected.
        /// </summary>
        private void toolBtnRefresh_Click(object sender, System.EventArgs e)
        {
            TreeNode selectedNode = this._tree.SelectedNode;
            // During the first connection the AppStarting cursor and the enabled Cancel button set
            // up by Load are kept, so the user can still cancel.
            if (!_connecting)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            }
            this.toolStrip.Enabled = false;
            this._contextMenu.Enabled = false;
            // OK stays disabled until RefreshTree sets SelectedNode, which raises AfterSelect and
            // enables OK again.
            this.btnOk.Enabled = false;
            if (!_connecting)
            {
                this.btnCancel.Enabled = false;
            }

            if (_backgroundWorker == null)
            {
                _backgroundWorker = new BackgroundWorker();
                _backgroundWorker.WorkerSupportsCancellation = true;
                _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
                _backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(_backgroundWorker_ProgressChanged);
                _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);

            }
            TreeNode expandToNode = sender as TreeNode;
            if (expandToNode == null)
            {
                if (selectedNode == null)
                {
                    TreeNodeCollection nodes = _tree.Nodes;
                    if (nodes.Count > 0)
                    {
                        expandToNode = nodes[0];
                    }
                }
                else
                {
                    expandToNode = selectedNode;
                }
            }
            // The path must be captured now, because RefreshTree clears and rebuilds every node.
            BuildExpandToList(expandToNode);
            // BackgroundWorker throws InvalidOperationException if a run is still busy. The
            // toolbar and context menu are disabled above, so they cannot start a second run.
            _backgroundWorker.RunWorkerAsync();
        }

        private void toolBtnRename_Click(object sender, System.EventArgs e)
        {
            RenameSelectedFolder();
        }

        private void cmRename_Click(object sender, System.EventArgs e)
        {
            RenameSelectedFolder();
        }

        private void toolBtnRemove_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedFolder();
        }

        private void cmRemove_Click(object sender, System.EventArgs e)
        {
            RemoveSelectedFolder();
        }

        private void toolBtnAdd_Click(object sender, System.EventArgs e)
        {
            AddChildToSelecteFolder();
        }

        private void cmAdd_Click(object sender, System.EventArgs e)
        {
            AddChildToSelecteFolder();
        }

        /// <summary>
        /// The button's DialogResult.OK closes the dialog after this records the path. OK is
        /// enabled only when the selected node carries a folder. The cast holds because NewNode
        /// builds every node in the tree.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            EsxTreeNode node = (EsxTreeNode)this._tree.SelectedNode;
            _importPath = node.EsxFolder.Path;
        }

        /// <summary>
        /// Requests cancellation only while the first connection is pending. Otherwise the button's
        /// DialogResult.Cancel just closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (_connecting)
            {
                _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Climbs the parent links and inserts each name at the front, so the list ends up
        /// root-first. A null node leaves the list empty, and then nothing is reselected.
        /// </summary>
        private void BuildExpandToList(TreeNode expandToNode)
        {
            _expandToList.Clear();
            if (expandToNode != null)
            {
                for (TreeNode node = expandToNode; node != null; node = node.Parent)
                {
                    _expandToList.Insert(0, node.Name);
                }
            }
        }

        /// <summary>
        /// The title shows the connecting status for the server. Refresh is called with a null
        /// sender, and the tree is still empty at this point, so no path is recorded.
        /// </summary>
        private void BrowseEsxDataStoreDlg_Load(object sender, System.EventArgs e)
        {
            this.Text = String.Format(VPro.GaldaLia.Resources.StringTable.GetString("STATUS_CONNECTING"), this.Server);
            _connecting = true;
            this.Cursor = Cursors.AppStarting;
            toolBtnRefresh_Click(null, System.EventArgs.Empty);
        }

        private bool ResetEsxFolderList()
        {
            if (_esxFolders != null)
            {
                _esxFolders.Clear();
            }

            this._esxSupport.HostName = this.Server;
            this._esxSupport.UserName = this.Username;
            this._esxSupport.Password = this.Password;
            string url = String.Format("https://{0}/sdk", this.Server);
            this._esxSupport.Url = url;
            _esxFolders = this._esxSupport.GetDataStores();

            return (_esxFolders.Count > 0);
        }

        /// <summary>
        /// Rebuilds every node from _esxFolders, then walks _expandToList one level at a time. At
        /// each level it finds the name, expands that node's parent and moves into the node's
        /// children. Nodes are keyed by Name, which holds the plain folder name, so a root is found
        /// even though its Text adds free space. If a recorded name no longer exists, indexing the
        /// empty Find result throws and the empty catch ends the walk with nothing reselected.
        /// </summary>
        private void RefreshTree()
        {
            try
            {
                _tree.Nodes.Clear();
                _tree.Nodes.AddRange(EsxTreeNode.FromList(_esxFolders, this._contextMenu));

                if (_expandToList.Count > 0)
                {
                    TreeNodeCollection nodes = _tree.Nodes;
                    EsxTreeNode treeNode = null;
                    foreach (string expandToNode in _expandToList)
                    {
                        // Find with false searches only the current level. When two siblings share
                        // a name, the first match is used.
                        treeNode = nodes.Find(expandToNode, false)[0] as EsxTreeNode;
                        if (treeNode.Parent != null)
                            treeNode.Parent.Expand();
                        nodes = treeNode.Nodes;
                    }
                    if (treeNode != null)
                    {
                        this._tree.SelectedNode = treeNode;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// On success the title names the server. On failure it switches to the failure title and
        /// shows a modal error alert with the server name and a hint to check the credentials,
        /// before the Cancel handler is invoked.
        /// </summary>
        private void RefreshConnectedStrings()
        {
            if (_connected)
            {
                this.Text = Resources.StringTable.Format("ESX_BROWSE_FOR_IMPORT_LOCATION", this.Server);
            }
            else
            {
                this.Text = Resources.StringTable.GetString("ESX_CONNECTION_FAILURE");

                StringBuilder errorString = new StringBuilder();
                errorString.Append(String.Format(Resources.StringTable.GetString("ESX_FAILED_TO_CONNECT_FMT"), this.Server));
                errorString.Append("\n");
                errorString.Append(Resources.StringTable.GetString("ESX_VERIFY_CREDENTIALS"));
                Form dlg = new AlertDialog(UI.Forms.AlertDialog.SeverityLevel.Error,
                    this.Text,
                    errorString.ToString(),
                    "",
                    "",
                    "",
                    null);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog();
                btnCancel_Click(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// A TreeView does not select a node on right-click, so selecting the node under the
        /// pointer on any click makes the context menu and toolbar act on that node.
        /// </summary>
        private void _tree_MouseClick(object sender, MouseEventArgs e)
        {
            TreeNode node = this._tree.GetNodeAt(e.X, e.Y);
            if (node != null)
            {
                this._tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// The toolbar buttons and menu items mirror the folder's CanCreate, CanDelete and
        /// CanRename flags. A node without a folder leaves those controls unchanged but disables
        /// OK.
        /// </summary>
        private void _tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            EsxSupport.Folder folder = ((EsxTreeNode)e.Node).EsxFolder;
            if (folder != null)
            {
                this.toolBtnAdd.Enabled = folder.CanCreate;
                this.cmAdd.Enabled = folder.CanCreate;
                this.toolBtnRemove.Enabled = folder.CanDelete;
                this.cmRemove.Enabled = folder.CanDelete;
                this.toolBtnRename.Enabled = folder.CanRename;
                this.cmRename.Enabled = folder.CanRename;
            }
            this.btnOk.Enabled = (folder != null);
        }

        /// <summary>
        /// ResetImage ignores root nodes, so datastores keep the server image when expanded or
        /// collapsed.
        /// </summary>
        private void _tree_AfterExpand(object sender, TreeViewEventArgs e)
        {
            ((EsxTreeNode)e.Node).ResetImage();
        }

        private void _tree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            ((EsxTreeNode)e.Node).ResetImage();
        }

        /// <summary>
        /// BeginEdit raises BeforeLabelEdit, which checks CanRename again and locks the controls.
        /// The rename itself finishes later in _tree_AfterLabelEdit.
        /// </summary>
        private void RenameSelectedFolder()
        {
            EsxTreeNode treeNode = (EsxTreeNode)_tree.SelectedNode;

            try
            {
                if (treeNode != null && treeNode.EsxFolder.CanRename)
                {
                    treeNode.BeginEdit();
                }
            }
            catch (Exception err)
            {
                Result result = new Result("UIM_ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, 
                                            this.Text,
                                            result,
                                            err.Message,
                                            VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Asks Yes/No with No as the default. On Yes it deletes the folder on the host first, and
        /// only then removes the node and refreshes toward the parent. If Delete throws, the node
        /// stays and the error is shown.
        /// </summary>
        private void RemoveSelectedFolder()
        {
            EsxTreeNode treeNode = (EsxTreeNode)_tree.SelectedNode;

            try
            {
                if (treeNode != null && treeNode.EsxFolder.CanDelete)
                {
                    string caption = Resources.StringTable.GetString("ESX_DELETE_FOLDER");
                    string text = String.Format(Resources.StringTable.GetString("ESX_VERIFY_DELETE_FOLDER_FMT"), treeNode.Text);

                    Form dlg = new QuestionDialog(caption, text, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    if (dlg.ShowDialog(this) == DialogResult.Yes)
                    {
                        treeNode.EsxFolder.Delete(this._esxSupport);
                        // The parent is read before the removal, because a removed node no longer
                        // has a parent.
                        EsxTreeNode parentNode = treeNode.Parent as EsxTreeNode;
                        _tree.Nodes.Remove(treeNode);
                        toolBtnRefresh_Click(parentNode, System.EventArgs.Empty);
                    }
                }
            }
            catch (Exception err)
            {
                Result result = new Result("UIM_ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle,
                                            this.Text,
                                            result,
                                            err.Message,
                                            VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Adds a placeholder child node whose new Folder has the selected folder as Parent, then
        /// starts a label edit on it. Nothing exists on the host until _tree_AfterLabelEdit sees
        /// _creatingNewDataStoreFolder and calls Create.
        /// </summary>
        private void AddChildToSelecteFolder()
        {
            EsxTreeNode node = (EsxTreeNode)_tree.SelectedNode;

            try
            {
                if (node != null && node.EsxFolder.CanCreate)
                {
                    _creatingNewDataStoreFolder = true;
                    EsxTreeNode newNode = EsxTreeNode.NewNode(new EsxSupport.Folder(true, true, true)
                        {
                            Parent = node.EsxFolder,
                            Name = Resources.StringTable.GetString("ESX_NEW_FOLDER")
                        },
                        this._contextMenu);
                    newNode.Text = Resources.StringTable.GetString("ESX_NEW_FOLDER");
                    node.Nodes.Add(newNode);
                    newNode.ResetImage();

                    // Expands and selects the parent first, so the new child is visible and
                    // becomes the node RenameSelectedFolder edits.
                    if (!node.IsExpanded)
                    {
                        node.Expand();
                    }
                    _tree.SelectedNode = newNode;
                    RenameSelectedFolder();
                }
            }
            catch (Exception err)
            {
                Result result = new Result("UIM_ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle,
                                            this.Text,
                                            result,
                                            err.Message,
                                            VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// LabelEdit is enabled on the tree, so clicks can start edits on any node. This refuses
        /// edits on nodes without a folder or without rename permission. Otherwise it locks the
        /// toolbar, the context menu and OK so no other action runs during the edit.
        /// </summary>
        private void _tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            EsxSupport.Folder folder = ((EsxTreeNode)e.Node).EsxFolder;
            if (folder == null || !folder.CanRename)
            {
                e.CancelEdit = true;
                return;
            }

            this.toolStrip.Enabled = false;
            this._contextMenu.Enabled = false;
            this.btnOk.Enabled = false;
        }

        /// <summary>
        /// Finishes a label edit as either a create or a rename, depending on
        /// _creatingNewDataStoreFolder. Each path ends in a refresh that re-enables the controls,
        /// except the unchanged rename, which re-enables them directly.
        /// </summary>
        private void _tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Node == null ||
                ((EsxTreeNode)e.Node).EsxFolder == null ||
                !((EsxTreeNode)e.Node).EsxFolder.CanRename)
            {
                e.CancelEdit = true;
                return;
            }

            EsxTreeNode node = (EsxTreeNode)e.Node;
            string oldName = node.EsxFolder.Name;
            EsxSupport.Folder folder = null;

            if (this._creatingNewDataStoreFolder)
            {
                try
                {
                    // The label is null when the user presses Esc or leaves the text unchanged. In
                    // that case the default new-folder name is used for the create.
                    if (e.Label != null && e.Label.Length > 0)
                    {
                        node.Text = e.Label;
                        node.Name = e.Label;
                        node.EsxFolder.Name = e.Label;
                    }

                    folder = node.EsxFolder;
                    // The new folder's Path starts as the parent's path, and Create receives the
                    // name separately.
                    folder.Path = folder.Parent.Path;
                    folder.Create(node.Text, this._esxSupport);
                    _creatingNewDataStoreFolder = false;
                    // The refresh reselects the new node by its name once it comes back from the
                    // host.
                    toolBtnRefresh_Click(node, System.EventArgs.Empty);
                }
                catch (System.Exception err)
                {
                    Result result = new Result("ERR_ESX_CREATE_FOLDER_FAILURE",
                        new object[] { e.Label,
                                       folder.Parent.Name
                        });
                    VProUtils.ShowErrorMessage(this.Handle,
                        this.Text,
                        result,
                        err.Message,
                        VProUtils.MessageFlags.Error);

                    _creatingNewDataStoreFolder = false;
                    // Refreshes toward the parent, because the placeholder node disappears when
                    // the tree is rebuilt from the host.
                    toolBtnRefresh_Click(node.Parent, System.EventArgs.Empty);
                }
            }
            else
            {
                try
                {
                    // Renames only for a non-empty label that differs from the current text.
                    // node.Name is updated first so the refresh can reselect the node under its
                    // new name.
                    if (e.Label != null && e.Label.Length > 0 && !e.Label.Equals(e.Node.Text))
                    {
                        string newName = e.Label;
                        node.Name = e.Label;
                        string invalidChars = String.Format("{0}", "/");
                        folder = node.EsxFolder;

                        // A "/" anywhere in the name throws before the host is called. For
                        // example, in "a/b" IndexOfAny returns 1, and the catch restores the old
                        // name.
                        if (-1 != newName.IndexOfAny(invalidChars.ToCharArray()))
                        {
                            throw new System.Exception(VPro.GaldaLia.Resources.StringTable.Format("ERR_ESX_FOLDER_NAME_INVALID_CHARACTERS", invalidChars));
                        }

                        folder.Rename(newName, this._esxSupport);
                        toolBtnRefresh_Click(node, System.EventArgs.Empty);
                        return;
                    }

                    // Nothing was sent to the host, so no refresh will run, and the controls
                    // locked in BeforeLabelEdit are re-enabled here.
                    this.toolStrip.Enabled = true;
                    this._contextMenu.Enabled = true;
                    this.btnOk.Enabled = true;
                }
                catch (System.Exception err)
                {
                    Result result = new Result("ERR_ESX_RENAME_FOLDER_FAILURE",
                        new object[] { oldName,
                                       folder.Name});
                    VProUtils.ShowErrorMessage(this.Handle,
                        this.Text,
                        result,
                        err.Message,
                        VProUtils.MessageFlags.Error);

                    // Restores the old text and folder name, then reloads from the host so the
                    // tree shows the server's actual state.
                    node.Text = oldName;
                    node.EsxFolder.Name = oldName;
                    toolBtnRefresh_Click(node, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The image list keys 0, 1 and 2 are the storage, closed-folder and open-folder icons that
        /// the EsxTreeNode image constants index. The tree's AfterLabelEdit, BeforeLabelEdit,
        /// AfterSelect and MouseClick events drive the folder editing above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseEsxDataStoreDlg));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolBtnAdd = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRemove = new System.Windows.Forms.ToolStripButton();
            this.toolBtnRename = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new UI.Controls.PelvetroButton();
            this.btnOk = new UI.Controls.PelvetroButton();
            this._tree = new System.Windows.Forms.TreeView();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.cmRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmRename = new System.Windows.Forms.ToolStripMenuItem();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this._contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 326);
            this.BaseButtonBar.Size = new System.Drawing.Size(592, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this._tree);
            this.ContentArea.Controls.Add(this.toolStrip);
            this.ContentArea.Size = new System.Drawing.Size(592, 326);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnAdd,
            this.toolBtnRemove,
            this.toolBtnRename,
            this.toolStripSeparator1,
            this.toolBtnRefresh});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(592, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolBtnAdd
            // 
            this.toolBtnAdd.Image = global::VPro.GaldaLia.Properties.Resources.add_new16;
            this.toolBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnAdd.Name = "toolBtnAdd";
            this.toolBtnAdd.Size = new System.Drawing.Size(87, 22);
            this.toolBtnAdd.Text = "*New Folder";
            this.toolBtnAdd.Click += new System.EventHandler(this.toolBtnAdd_Click);
            // 
            // toolBtnRemove
            // 
            this.toolBtnRemove.Image = global::VPro.GaldaLia.Properties.Resources.Unmount;
            this.toolBtnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRemove.Name = "toolBtnRemove";
            this.toolBtnRemove.Size = new System.Drawing.Size(97, 22);
            this.toolBtnRemove.Text = "*Delete Folder";
            this.toolBtnRemove.Click += new System.EventHandler(this.toolBtnRemove_Click);
            // 
            // toolBtnRename
            // 
            this.toolBtnRename.Image = global::VPro.GaldaLia.Properties.Resources.icn_Rename_def_16;
            this.toolBtnRename.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRename.Name = "toolBtnRename";
            this.toolBtnRename.Size = new System.Drawing.Size(72, 22);
            this.toolBtnRename.Text = "*Rename";
            this.toolBtnRename.Click += new System.EventHandler(this.toolBtnRename_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolBtnRefresh
            // 
            this.toolBtnRefresh.Image = global::VPro.GaldaLia.Properties.Resources.Refresh_16x16;
            this.toolBtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnRefresh.Name = "toolBtnRefresh";
            this.toolBtnRefresh.Size = new System.Drawing.Size(71, 22);
            this.toolBtnRefresh.Text = "*Refresh";
            this.toolBtnRefresh.Click += new System.EventHandler(this.toolBtnRefresh_Click);
            // 
            // btnCancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(424, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "*OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // _tree
            // 
            this._tree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tree.ImageIndex = 0;
            this._tree.ImageList = this._imageList;
            this._tree.LabelEdit = true;
            this._tree.Location = new System.Drawing.Point(3, 28);
            this._tree.Name = "_tree";
            this._tree.SelectedImageIndex = 0;
            this._tree.ShowLines = false;
            this._tree.Size = new System.Drawing.Size(586, 292);
            this._tree.TabIndex = 1;
            this._tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterCollapse);
            this._tree.MouseClick += new System.Windows.Forms.MouseEventHandler(this._tree_MouseClick);
            this._tree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._tree_AfterLabelEdit);
            this._tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterSelect);
            this._tree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this._tree_BeforeLabelEdit);
            this._tree.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this._tree_AfterExpand);
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "icon_storage_location_16.png");
            this._imageList.Images.SetKeyName(1, "FolderClosed16.png");
            this._imageList.Images.SetKeyName(2, "FolderOpen16.png");
            // 
            // _contextMenu
            // 
            this._contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmAdd,
            this.cmRemove,
            this.toolStripSeparator2,
            this.cmRename});
            this._contextMenu.Name = "_cmFolder";
            this._contextMenu.Size = new System.Drawing.Size(146, 76);
            // 
            // cmAdd
            // 
            this.cmAdd.Image = global::VPro.GaldaLia.Properties.Resources.add_new16;
            this.cmAdd.Name = "cmAdd";
            this.cmAdd.Size = new System.Drawing.Size(145, 22);
            this.cmAdd.Text = "*New Folder";
            this.cmAdd.Click += new System.EventHandler(this.cmAdd_Click);
            // 
            // cmRemove
            // 
            this.cmRemove.Name = "cmRemove";
            this.cmRemove.Size = new System.Drawing.Size(145, 22);
            this.cmRemove.Text = "*Delete";
            this.cmRemove.Click += new System.EventHandler(this.cmRemove_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(142, 6);
            // 
            // cmRename
            // 
            this.cmRename.Name = "cmRename";
            this.cmRename.Size = new System.Drawing.Size(145, 22);
            this.cmRename.Text = "*Rename";
            this.cmRename.Click += new System.EventHandler(this.cmRename_Click);
            // 
            // BrowseEsxDataStoreDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 366);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "BrowseEsxDataStoreDlg";
            this.ShowIcon = false;
            this.Text = "*BrowseEsxDataStoreDlg";
            this.Load += new System.EventHandler(this.BrowseEsxDataStoreDlg_Load);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this._contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Tree node that carries its ESX Folder. Every node in _tree is one of these, which the
        /// casts in the handlers rely on.
        /// </summary>
        internal class EsxTreeNode : TreeNode
        {
            private EsxSupport.Folder _esxFolder;

            /// <summary>
            /// Builds one root node per datastore. NewNode then recurses through each datastore's
            /// children.
            /// </summary>
            public static TreeNode[] FromList(List<EsxSupport.Folder> list,
                                              ContextMenuStrip cm)
            {
                List<EsxTreeNode> nodes = new List<EsxTreeNode>();
                foreach (EsxSupport.Folder folder in list)
                {
                    nodes.Add(NewNode(folder, cm));
                }
                return nodes.ToArray();
            }

            /// <summary>
            /// Builds a node and all of its descendants recursively. A folder with no Parent gets
            /// the server image and a free-space suffix, for example "ds1 (&lt;free-space label&gt;
            /// &lt;size&gt;)". Name stays the plain folder name so Find lookups still match. The
            /// context menu is attached only when the folder allows at least one action.
            /// </summary>
            public static EsxTreeNode NewNode(EsxSupport.Folder folder,
                                              ContextMenuStrip cm)
            {
                EsxTreeNode newNode = new EsxTreeNode();
                newNode.EsxFolder = folder;
                newNode.Text = newNode.EsxFolder.Name;
                newNode.Name = newNode.EsxFolder.Name;
                newNode.ImageIndex = (newNode.EsxFolder.Parent == null) ? IMAGE_SERVER : IMAGE_FOLDERCLOSED;

                if (newNode.ImageIndex == IMAGE_SERVER)
                {
                    newNode.Text += String.Format(" ({0} {1})", Resources.StringTable.GetString("LABEL_VAC_FREESPACE"), UIMainUtils.GetSizeString((ulong)folder.FreeSpace, 0));
                }

                newNode.SelectedImageIndex = newNode.ImageIndex;
                newNode.ContextMenuStrip = (folder.CanCreate || folder.CanDelete || folder.CanRename) ? cm : null;

                foreach (EsxSupport.Folder childFolder in newNode.EsxFolder.ChildItems)
                {
                    newNode.Nodes.Add(NewNode(childFolder, cm));
                }

                return newNode;
            }

            public EsxSupport.Folder EsxFolder
            {
                get { return _esxFolder; }
                set { _esxFolder = value; }
            }

            /// <summary>
            /// Only child folder nodes switch between the open and closed images, following
            /// IsExpanded.
            /// </summary>
            public void ResetImage()
            {
                if (this.Parent != null && this.EsxFolder != null) {
                    this.ImageIndex = (this.IsExpanded) ? IMAGE_FOLDEROPEN : IMAGE_FOLDERCLOSED;
                    this.SelectedImageIndex = this.ImageIndex;
                }
            }

            /// <summary>
            /// Indexes into _imageList in the order its keys are set in InitializeComponent.
            /// </summary>
            private static int IMAGE_SERVER = 0;
            private static int IMAGE_FOLDERCLOSED = 1;
            private static int IMAGE_FOLDEROPEN = 2;
        }
    }
}
