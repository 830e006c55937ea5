/*
 * Shows the files and folders of a recovery point as a tree with a file grid, where users search,
 * restore, open copies of files and pick versions. SetRecoveryPoint puts a single
 * RecoveryServerNode at the root, and most methods read Nodes[0] as that node. Child nodes load
 * only when a node is expanded: the "@@placeholder@@" child is replaced with real drives or
 * directories. Selecting a node refills the grid's bound FileList. Typed search text starts a
 * thread-pool search that sends batches back to the UI thread through Invoke. Each background
 * worker has a pair of ManualResetEvents, one meaning "running" and one meaning "stop requested",
 * and the Stop methods pump messages while they wait.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.MIBELIXObjects;
using Properties = MIBELIX.UIControl.Properties;

namespace MIBELIX.FilesAndFoldersControl
{
    /// <summary>
    /// Control for the Files and Folders view type
    /// </summary>
    public partial class FileRestoreView : BaseRestoreView
    {
        /// <summary>
        /// Chooses how UpdateFileView fills the grid: on a thread-pool worker (FillFileList) when
        /// true, or on the UI thread when false. False is the default for a bool field.
        /// </summary>
        private bool useThread;
        /// <summary>
        /// fileThreadRunning is set before FillFileList is queued and reset when it ends.
        /// fileThreadStop is set by StopFilesThread as a stop request and cleared by FillFileList
        /// when it finishes.
        /// </summary>
        ManualResetEvent fileThreadRunning = new ManualResetEvent(false);
        ManualResetEvent fileThreadStop = new ManualResetEvent(false);

        /// <summary>
        /// Constructor
        /// </summary>
        public FileRestoreView()
        {
            // InitializeComponent must run first, because ClearSearch writes to searchTextBox,
            // which is created there.
            InitializeComponent();
            ClearSearch();
        }

        /// <summary>
        /// Indicates if a file is selected
        /// </summary>
        public bool IsFileSelected
        {
            // Delegates to the tree control, which tracks grid selection itself.
            get { return restoreTree.IsFileSelected; }
        }

        /// <summary>
        /// Indicates if a file is checked
        /// </summary>
        public bool IsFileChecked
        {
            // True exactly when the Restore button is enabled. PerformAfterCheckForTreeView ties
            // that to the root node's check state, and Close turns it off.
            get { return restoreToolStripButton.Enabled; }
        }

        /// <summary>
        /// Indicates if Version is enabled
        /// </summary>
        public bool IsVersionEnabled
        {
            // SetRecoveryPoint enables the Version button only when the recovery point folder
            // holds more than one entry.
            get { return versionToolStripButton.Enabled; }
        }

        /// <summary>
        /// Layout controls
        /// </summary>
        protected override void LayoutControls()
        {
            // Wires tree and grid events and hands three callbacks to restoreTree. The tree
            // control then calls back here on check changes, version listing and file opening.
            restoreTree.treeView.BeforeExpand += new TreeViewCancelEventHandler(OnTreeViewBeforeExpand);
            restoreTree.treeView.AfterSelect += new TreeViewEventHandler(OnTreeViewAfterSelect);
            restoreTree.restoreItemDataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(OnRestoreItemDataGridViewCellFormatting);
            restoreTree.TreeCheckDelegate = PerformAfterCheckForTreeView;
            restoreTree.VersionsDelegate = GetVersions;
            restoreTree.HandleOpenFileDelegate = OpenFile;
        }

        /// <summary>
        /// Set the recovery point to use
        /// </summary>
        /// <param name="stateChangeCallback"></param>
        /// <param name="stateChangeMessageCallback"></param>
        /// <param name="recoveryPointFolder"></param>
        public void SetRecoveryPoint(StateChangeCallbackDelegate stateChangeCallback, StateChangeMessageCallbackDelegate stateChangeMessageCallback, RecoveryPointFolder recoveryPointFolder)
        {
            // The callbacks are stored before Close, so messages raised by Close's
            // StopSearchThread go to the new callbacks.
            this.StateChangeCallback = stateChangeCallback;
            this.StateChangeMessageCallback = stateChangeMessageCallback;

            // Close stops both workers and clears the tree first, so after the Add below the tree
            // holds exactly one root. Nodes[0] is read as the server node throughout.
            Close();
            // For example, a folder with Count 3 enables Version, while Count 1 leaves it
            // disabled.
            versionToolStripButton.Enabled = recoveryPointFolder.Count > 1;
            restoreTree.treeView.Nodes.Add(new RecoveryServerNode(recoveryPointFolder));
            // Selecting the root raises AfterSelect, which runs ClearSearch and UpdateFileView.
            // Expand raises BeforeExpand, which replaces the placeholder child with drive nodes.
            restoreTree.treeView.SelectedNode = restoreTree.treeView.Nodes[0];
            restoreTree.treeView.Nodes[0].Expand();
        }

        /// <summary>
        /// Close the FileRestoreView.
        /// </summary>
        public override void Close()
        {
            // isClosed stays true only during teardown, so OnSearchTextBoxEnter ignores any Enter
            // raised meanwhile and leaves the prompt text alone.
            isClosed = true;

            // The search worker is stopped before the file worker, and each Stop call waits for
            // its worker. This way no worker's Invoke reaches the grid after restoreTree.Close.
            StopSearchThread();
            StopFilesThread();
            // The search box ends up enabled. Both toolbar buttons stay disabled until
            // SetRecoveryPoint or a tree check turns them on again.
            searchTextBox.Enabled = false;
            versionToolStripButton.Enabled = false;
            restoreToolStripButton.Enabled = false;
            searchTextBox.Enabled = true;
            restoreTree.Close();

            isClosed = false;
        }

        /// <summary>
        /// Restore the files.
        /// </summary>
        public void RestoreFiles()
        {
            // With no license the user gets a message and no dialog opens.
            if (LicenseController.GetBESRLicense() == BESRLicense.no_license)
            {
                ErrBox.Show(Properties.Resources.NoLicense);
                return;
            }

            // The options dialog is offered only when the root node has children, either the
            // placeholder or loaded drives.
            if ((restoreTree.treeView.Nodes.Count <= 0)
                ||
                (restoreTree.treeView.Nodes[0].Nodes.Count > 0))
            {
                var recoveryServerNode = restoreTree.treeView.Nodes[0] as RecoveryServerNode;
                var dialog = new RecoveryOptionsDlg(recoveryServerNode);
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Access is checked after the dialog closes with OK, so a recovery point that
                    // vanished while the dialog was open is reported instead of being restored
                    // from.
                    if (IsNetworkAccessable())
                    {
                        var restoreOptions = dialog.GetFileRestoreOptions();
                        // The tree's filter engine is passed along; it is the same engine that
                        // supplies the check-state images of directory nodes.
                        new RecoveryProgressDlg().DisplayDialog(restoreOptions, recoveryServerNode, restoreTree.RestoreFilterEngine);
                    }
                }
            }
        }

        /// <summary>
        /// Get the versions of the selected file.
        /// </summary>
        /// <param name="parent">
        /// The recovery file entry.
        /// </param>
        /// <param name="filterEngine">
        /// The filter engine.
        /// </param>
        /// <param name="dgv">
        /// The data grid view.
        /// </param>
        /// <returns>
        /// The versions.
        /// </returns>
        public List<FileEntry> GetVersions(FileEntry parent, FilterEngine filterEngine, DataGridView dgv)
        {
            // Builds the list the tree control shows as versions. First comes a new
            // RecoveryFileEntry made from the parent, then every entry of its VersionList in
            // order. A file with two entries in VersionList gives a list of three.
            var entries = new List<FileEntry>();
            var fileItem = parent as RecoveryFileEntry;
            var item = new RecoveryFileEntry(fileItem, fileItem.FullName, fileItem.ActualPath);
            entries.Add(item);
            foreach (var fileEntry in fileItem.VersionList)
            {
                entries.Add(fileEntry);
            }

            return entries;
        }
        
        /// <summary>
        /// Empties the grid's FileList and refills it with the files of the selected node. The
        /// running search is stopped first so its batches are not mixed into the new listing. If
        /// the grid is not bound to a FileList, nothing changes.
        /// </summary>
        private void UpdateFileView(TreeNode selectedNode)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                StopSearchThread();

                var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
                if (fileList != null)
                {
                    fileList.Clear();

                    // fileThreadRunning is set before queueing, so a StopFilesThread call right
                    // after already sees the worker as running. AddFilesHandler resets the cursor
                    // once the files arrive.
                    if (useThread)
                    {
                        fileThreadRunning.Set();
                        ThreadPool.QueueUserWorkItem(FillFileList, selectedNode);
                    }
                    else
                    {
                        // Drive, mount point and directory nodes are listed. For any other node,
                        // including the server root, the grid stays empty.
                        if (selectedNode != null)
                        {
                            if (selectedNode is RecoveryDriveNode)
                            {
                                var fileEntries = FilesAndFoldersSearchEngine.GetFiles(selectedNode as RecoveryDriveNode);
                                foreach (var fileEntry in fileEntries)
                                {
                                    fileList.Add(fileEntry);
                                }
                            }
                            else if (selectedNode is RecoveryMountPointNode)
                            {
                                var fileEntries = FilesAndFoldersSearchEngine.GetFiles(selectedNode as RecoveryMountPointNode);
                                foreach (var fileEntry in fileEntries)
                                {
                                    fileList.Add(fileEntry);
                                }
                            }
                            else if (selectedNode is RecoveryDirectoryNode)
                            {
                                var fileEntries = FilesAndFoldersSearchEngine.GetFiles(selectedNode as RecoveryDirectoryNode);
                                foreach (var fileEntry in fileEntries)
                                {
                                    fileList.Add(fileEntry);
                                }
                            }
                        }

                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception exception)
            {
                // The error box appears only while the recovery point file still exists. Otherwise
                // IsNetworkAccessable has already shown its own dialog, so each failure gives a
                // single message.
                if (IsNetworkAccessable())
                {
                    ErrBox.Show(exception);
                }

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Tests with File.Exists whether the root folder's recovery point path exists. On false it
        /// shows the RECOVERY_POINT_NOT_ACCESSABLE dialog itself, so callers add no message of
        /// their own. Nodes[0] must be a RecoveryServerNode.
        /// </summary>
        private bool IsNetworkAccessable()
        {
            if (!File.Exists(((RecoveryServerNode)restoreTree.treeView.Nodes[0]).NodeRecoveryPointFolder.GetRecoveryPointPath()))
            {
                ErrorDlg.ShowErrorDlg(ErrorList.RECOVERY_POINT_NOT_ACCESSABLE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread. GetFiles does its slow work here, and Invoke moves
        /// AddFilesHandler onto the UI thread, which owns the bound FileList. Invoke blocks until
        /// the handler returns. Only drive and directory nodes are listed; for any other node the
        /// events are still reset.
        /// </summary>
        private void FillFileList(object supppliedObject)
        {
            var selectedNode = supppliedObject as TreeNode;
            if (selectedNode != null)
            {
                if (selectedNode is RecoveryDriveNode)
                {
                    var files = FilesAndFoldersSearchEngine.GetFiles(selectedNode as RecoveryDriveNode);
                    Invoke(new AddFilesDelegate(AddFilesHandler), files);
                }
                else if (selectedNode is RecoveryDirectoryNode)
                {
                    var files = FilesAndFoldersSearchEngine.GetFiles(selectedNode as RecoveryDirectoryNode);
                    Invoke(new AddFilesDelegate(AddFilesHandler), files);
                }
            }

            // Both events are reset after Invoke has returned, so StopFilesThread's wait ends only
            // once the files are in the grid.
            fileThreadStop.Reset();
            fileThreadRunning.Reset();
        }
        
        /// <summary>
        /// Runs on the UI thread through Invoke and puts back the default cursor that
        /// UpdateFileView replaced.
        /// </summary>
        private void AddFilesHandler(List<RecoveryFileEntry> fileEntries)
        {
            var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
            foreach (var fileEntry in fileEntries)
            {
                fileList.Add(fileEntry);
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Stop Files thread
        /// </summary>
        public void StopFilesThread()
        {
            // A stop is requested only if the worker is running. The loop then waits for it while
            // DoEvents keeps the message loop running, which the worker's blocking Invoke needs to
            // finish. While the event stays set, WaitOne returns at once and each pass costs about
            // 25 ms. Once the event is reset, the last WaitOne times out after 100 ms, so even a
            // call with no worker costs about 100 ms.
            if (fileThreadRunning.WaitOne(0, false))
            {
                fileThreadStop.Set();
            }

            while (fileThreadRunning.WaitOne(100, true))
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// The Restore button follows the IsChecked state of each ServerNode at the top level; if
        /// there were several, the last one would decide.
        /// </summary>
        private void PerformAfterCheckForTreeView()
        {
            foreach (TreeNode node in restoreTree.treeView.Nodes)
            {
                if (node is ServerNode)
                {
                    var serverNode = node as ServerNode;
                    restoreToolStripButton.Enabled = serverNode.IsChecked;
                }
            }
        }

        /// <summary>
        /// Open the selected file
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void OpenFile()
        {
            // Copies each selected file to the temporary directory and opens it through the shell.
            // With 5 or more selected rows the user is asked first: 4 rows open without a
            // question, 5 ask. Answering No skips everything, including the state callbacks.
            DialogResult dr = DialogResult.Yes;

            int openFilesLimit = 5;
            if (restoreTree.restoreItemDataGridView.SelectedRows.Count >= openFilesLimit)
            {
                dr = MsgBox.Show
                     (
                         string.Format(Properties.Resources.FilesOpeningWarning, restoreTree.restoreItemDataGridView.SelectedRows.Count),
                         null,
                         MessageBoxButtons.YesNo,
                         MessageBoxIcon.Warning
                     );
            }
            if (dr == DialogResult.Yes)
            {
                if (this.StateChangeCallback != null)
                {
                    // DoEvents lets the OpeningFile state repaint before the copy loop blocks the
                    // UI thread.
                    this.StateChangeCallback(CurrentState.OpeningFile);
                    Application.DoEvents();
                }

                Cursor = Cursors.WaitCursor;

                if (restoreTree.restoreItemDataGridView.SelectedRows.Count > 0)
                {
                    var copyTools = new FileCopyTools();
                    var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;

                    foreach (DataGridViewRow dataGridViewRow in restoreTree.restoreItemDataGridView.SelectedRows)
                    {
                        // A grid row's index is used directly as a FileList position, which
                        // depends on the grid rows following the order of the bound list.
                        var fileEntry = fileList[dataGridViewRow.Index] as RecoveryFileEntry;
                        try
                        {
                            var fileSource = fileEntry.ActualPath;
                            var destDir = GlobalSettings.Instance.TemporaryDirectory;
                            // The destination is the temporary directory, a backslash and the bare
                            // file name. Two selected files with the same name in different
                            // folders therefore target the same path.
                            var fileDest = destDir + @"\" + Path.GetFileName(fileSource);
                            copyTools.XCopyFile(fileSource, fileDest, true);
                            // File has been copied, now open it
                            Process.Start(fileDest);
                        }
                        catch (Exception ex)
                        {
                            DebugController.OutputDebugInfo(ex.ToString());

                            // Note that we don't use CaughtExceptionHandler as that would create a crash every 
                            // time someone tries to open a file that has permissions that are reflected in the VSS
                            // and we block access to opening the file.  Also, these exceptions are recoverable
                            // because the user can simply try again.

                            ErrBox.Show(string.Format(Properties.Resources.FailedToOpen, Path.GetFileName(fileEntry.ActualPath))
                                                    + Environment.NewLine + ex.Message
                                                    + ".");
                        }
                    }
                }

                // Each file's failure is caught inside the loop, so the cursor and the Idle state
                // are always restored once the loop ends.
                Cursor = Cursors.Default;

                if (this.StateChangeCallback != null)
                {
                    this.StateChangeCallback(CurrentState.IdleState);
                }
            }
        }

        /// <summary>
        /// Show the versions dialog
        /// </summary>
        public void ShowVersionsDlg()
        {
            // Opens the version picker on the root's recovery point folder. On OK the tree is
            // rebuilt from that same folder instance; SetRecoveryPoint calls Close again itself.
            if (restoreTree.treeView.Nodes.Count > 0)
            {
                var recoveryServerNode = restoreTree.treeView.Nodes[0] as RecoveryServerNode;
                var dialog = new VersionPickerDlg();

                if (dialog.DisplayDialog(recoveryServerNode.NodeRecoveryPointFolder) == DialogResult.OK)
                {
                    Close();
                    SetRecoveryPoint(this.StateChangeCallback, this.StateChangeMessageCallback, recoveryServerNode.NodeRecoveryPointFolder);
                }
            }
        }

        /// <summary>
        /// Displays the file properties
        /// </summary>
        public void DisplayFileProperties()
        {
            // Property display is handled fully by the tree control.
            restoreTree.DisplayFileProperties();
        }

        /// <summary>
        /// The colour is set before the text because setting Text raises TextChanged.
        /// OnSearchTextBoxTextChanged then runs StopSearchThread but skips its search branch, since
        /// ForeColor is already disabledColor. Handlers treat disabledColor as "only the prompt is
        /// showing".
        /// </summary>
        private void ClearSearch()
        {
            searchTextBox.ForeColor = disabledColor;
            searchTextBox.Text = Properties.Resources.FileSearch;
        }

        /// <summary>
        /// Runs on a thread-pool thread for the node that was selected when the search began. The
        /// SearchFiles overload is chosen by node type: server, drive or directory. Each overload
        /// gets CheckForCancel as a callback for handing over partial results. Whatever is left in
        /// searchResult is sent to the grid, completion is reported, and only then are the events
        /// reset.
        /// </summary>
        private void SearchThread(object searchThreadArgs)
        {
            var args = searchThreadArgs as SearchThreadArgs;
            var searchResult = new List<RecoveryFileEntry>();

            if (args.treeNode is RecoveryServerNode)
            {
                var serverNode = args.treeNode as RecoveryServerNode;
                FilesAndFoldersSearchEngine.SearchFiles(CheckForCancel, serverNode, args.searchTerm, ref searchResult);
            }
            else if (args.treeNode is RecoveryDriveNode)
            {
                var driveNode = args.treeNode as RecoveryDriveNode;
                FilesAndFoldersSearchEngine.SearchFiles(CheckForCancel, driveNode, args.searchTerm, ref searchResult);
            }
            else if (args.treeNode is RecoveryDirectoryNode)
            {
                var directoryNode = args.treeNode as RecoveryDirectoryNode;
                FilesAndFoldersSearchEngine.SearchFiles(CheckForCancel, directoryNode, args.searchTerm, ref searchResult);
            }

            Invoke(new UpdateSearchUIDelegate(UpdateSearchUI), searchResult);
            // SearchComplete reads searchThreadStop, so it must run before that event is reset
            // below.
            Invoke(new SearchCompleteDelegate(SearchComplete));

            searchThreadRunning.Reset();
            searchThreadStop.Reset();
        }

        /// <summary>
        /// A stop request at the end means the search was cancelled. Otherwise the message callback
        /// gets SearchCompleted together with the selected node's text.
        /// </summary>
        private void SearchComplete()
        {
            if (searchThreadStop.WaitOne(0, false))
            {
                if (this.StateChangeMessageCallback != null)
                {
                    StateChangeCallback(CurrentState.SearchCancelled);
                }
            }
            else
            {
                if (this.StateChangeMessageCallback != null)
                {
                    StateChangeMessageCallback(CurrentState.SearchCompleted, restoreTree.treeView.SelectedNode.Text);
                }
            }
        }

        /// <summary>
        /// Called from the search worker with the results gathered since the last call. It returns
        /// true as soon as a stop has been requested. Otherwise it sends a copy of the batch to the
        /// grid, empties the shared list so the next batch starts fresh, and returns false. For
        /// example, 40 entries add 40 rows and leave searchResult empty.
        /// </summary>
        private bool CheckForCancel(List<RecoveryFileEntry> searchResult)
        {
            if (searchThreadStop.WaitOne(0, false))
            {
                return true;
            }

            var temporaryResult = new List<RecoveryFileEntry>();
            foreach (var recoveryFileEntry in searchResult)
            {
                temporaryResult.Add(recoveryFileEntry);
            }

            Invoke(new UpdateSearchUIDelegate(UpdateSearchUI), temporaryResult);

            searchResult.Clear();
            return false;
        }

        /// <summary>
        /// Runs on the UI thread. Batches that arrive after a stop request are dropped, so a
        /// cancelled search adds nothing more to the grid.
        /// </summary>
        private void UpdateSearchUI(List<RecoveryFileEntry> threadResult)
        {
            if (!searchThreadStop.WaitOne(0, false))
            {
                var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
                foreach (var recoveryFileEntry in threadResult)
                {
                    fileList.Add(recoveryFileEntry);
                }
            }
        }

        /// <summary>
        /// Uses the same request-and-wait pattern as StopFilesThread, with the search events.
        /// Afterwards SearchCancelled is reported whenever the grid holds rows and a message
        /// callback is set, whether or not a search was actually running.
        /// </summary>
        private void StopSearchThread()
        {
            if (searchThreadRunning.WaitOne(0, false))
            {
                searchThreadStop.Set();
            }

            while (searchThreadRunning.WaitOne(100, true))
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }

            var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;
            if (this.StateChangeMessageCallback != null && fileList.Count > 0)
            {
                StateChangeCallback(CurrentState.SearchCancelled);
            }
        }

        /// <summary>
        /// The size column shows the bound FileEntry's Size formatted by StreamUtil.FormatSize; the
        /// tree control then applies its own formatting to every cell. A negative Size makes
        /// Convert.ToUInt64 throw an OverflowException, which the handler below shows in an error
        /// box.
        /// </summary>
        private void FormatGridViewCell(DataGridViewCellFormattingEventArgs e)
        {
            if (restoreTree.restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals("sizeDataGridViewTextBoxColumn"))
            {
                var size = ((FileEntry)restoreTree.restoreItemDataGridView.Rows[e.RowIndex].DataBoundItem).Size;
                e.Value = StreamUtil.FormatSize(Convert.ToUInt64(size));
            }

            restoreTree.FormatGridViewCell(e);
        }

        #region Event Handlers

        /// <summary>
        /// Each event handler wraps its work in try/catch and shows failures in an error box, so no
        /// exception leaves WinForms event dispatch.
        /// </summary>
        private void OnRestoreItemDataGridViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                FormatGridViewCell(e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnRestoreToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                RestoreFiles();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnVersionToolStripButtonClick(object sender, EventArgs e)
        {
            try
            {
                ShowVersionsDlg();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnTreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                StopSearchThread();
                if (e.Node is ServerNode)
                {
                    var serverNode = e.Node as RecoveryServerNode;
                    if (serverNode.Nodes.Count > 0)
                    {
                        if (serverNode.Nodes[0].Text == "@@placeholder@@")
                        {
                            serverNode.Nodes.Clear();

                            var drives = FilesAndFoldersSearchEngine.GetDrives(serverNode);
                            foreach (var drive in drives)
                            {
                                serverNode.Nodes.Add(drive);
                            }
                        }
                    }
                }
                else if (e.Node is RecoveryDriveNode)
                {
                    var driveNode = e.Node as RecoveryDriveNode;
                    if (driveNode.Nodes.Count > 0)
                    {
                        if (driveNode.Nodes[0].Text == "@@placeholder@@")
                        {
                            driveNode.Nodes.Clear();

                            MountError errors;
                            // Mount failures gathered in errors are reported, but any directories
                            // that were returned are still added.
                            var directories = FilesAndFoldersSearchEngine.GetDirectories(driveNode, out errors);

                            if (errors != null && errors.FailedFileAndDate.Count > 0)
                            {
                                UIControlUtil.ReportMountOperationsFailure(errors);
                            }

                            foreach (var directory in directories)
                            {
                                driveNode.Nodes.Add(directory);
                                // The node must be added before FullPath is read, because
                                // TreeNode.FullPath is built from its place in the TreeView.
                                directory.StateImageIndex = (int) restoreTree.RestoreFilterEngine.GetItemState(directory.FullPath);
                            }
                        }
                    }
                }
                else if (e.Node is RecoveryDirectoryNode)
                {
                    var directoryNode = e.Node as RecoveryDirectoryNode;
                    if (directoryNode.Nodes.Count > 0)
                    {
                        if (directoryNode.Nodes[0].Text == "@@placeholder@@")
                        {
                            directoryNode.Nodes.Clear();
                            var directories = FilesAndFoldersSearchEngine.GetDirectories(directoryNode);
                            foreach (var directory in directories)
                            {
                                directoryNode.Nodes.Add(directory);
                                directory.StateImageIndex = (int) restoreTree.RestoreFilterEngine.GetItemState(directory.FullPath);
                            }
                        }
                    }
                }
            }
            catch (OutOfDrivesException)
            {
                // Running out of drives gets its own dialog instead of the generic error box.
                ErrorDlg.ShowErrorDlg(ErrorList.OUT_OF_DRIVES);
            }
            catch (Exception ex)
            {
                if (IsNetworkAccessable())
                {
                    ErrBox.Show(ex);
                }
            }
            finally
            {
                // The cursor is restored on every path, including the caught failures.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ClearSearch puts the prompt back, and through TextChanged it stops any search, before
        /// the new node's files are listed.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                ClearSearch();
                UpdateFileView(e.Node);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// An emptied box gets the grey prompt back when focus leaves it.
        /// </summary>
        private void OnSearchTextBoxLeave(object sender, EventArgs e)
        {
            try
            {
                if (searchTextBox.Text.Length == 0)
                {
                    ClearSearch();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// When the prompt is showing, entering the box switches to the enabled colour and clears
        /// it. Clear raises TextChanged with empty text, which resets the icon and reloads the
        /// selected node's listing.
        /// </summary>
        private void OnSearchTextBoxEnter(object sender, EventArgs e)
        {
            try
            {
                if (isClosed)
                {
                    return;
                }

                if (searchTextBox.ForeColor == disabledColor)
                {
                    searchTextBox.ForeColor = enabledColor;
                    searchTextBox.Clear();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// The hover overlay appears only when real search text is present, that is, when the icon
        /// acts as a stop/clear button.
        /// </summary>
        private void OnSearchImageMouseEnter(object sender, EventArgs e)
        {
            try
            {
                if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
                {
                    searchImage.BackgroundImage = Properties.Resources.SearchOverlay;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnSearchImageMouseLeave(object sender, EventArgs e)
        {
            try
            {
                searchImage.BackgroundImage = null;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// With real text present, clicking the icon stops the search and clears the text. The
        /// empty-text branch of TextChanged then reloads the plain listing. The icon is reset and
        /// focus returns to the box.
        /// </summary>
        private void OnSearchImageClick(object sender, EventArgs e)
        {
            try
            {
                if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
                {
                    StopSearchThread();
                    searchTextBox.Text = string.Empty;
                    searchImage.BackgroundImage = null;
                    searchImage.Padding = new Padding(2);
                    searchImage.Image = Properties.Resources.Search;
                    searchTextBox.Select();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Every change stops the previous search before starting a new one. Typing "ab" starts a
        /// search for "a", then stops it and searches for "ab". The text counts as real only in the
        /// enabled colour, and the term is lowercased. Empty text restores the plain listing of the
        /// selected node.
        /// </summary>
        private void OnSearchTextBoxTextChanged(object sender, EventArgs e)
        {
            try
            {
                StopSearchThread();
                var fileList = restoreTree.restoreItemDataGridView.DataSource as FileList;

                if (searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0)
                {
                    fileList.Clear();

                    searchImage.Padding = new Padding(4);
                    searchImage.Image = Properties.Resources.StopSearch;

                    // The running event is set before the worker is queued, so the
                    // StopSearchThread of the next keystroke waits for this search.
                    searchThreadRunning.Set();
                    var searchThreadArgs = new SearchThreadArgs {treeNode = restoreTree.treeView.SelectedNode, searchTerm = searchTextBox.Text.ToLower()};

                    if (this.StateChangeMessageCallback != null)
                    {
                        StateChangeMessageCallback(CurrentState.Searching, restoreTree.treeView.SelectedNode.Text);
                    }

                    ThreadPool.QueueUserWorkItem(SearchThread, searchThreadArgs);
                }
                else if (searchTextBox.Text.Length == 0)
                {
                    searchImage.BackgroundImage = null;
                    searchImage.Padding = new Padding(2);
                    searchImage.Image = Properties.Resources.Search;

                    UpdateFileView(restoreTree.treeView.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion Event Handlers
    }
}
