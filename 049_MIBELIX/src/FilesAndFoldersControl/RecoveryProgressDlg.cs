/*
 * Runs a file restore on a background worker while a modal progress dialog shows the current file,
 * the elapsed time and the number of restored files. DisplayDialog stores the options, server node
 * and filter engine, and the Shown event starts the worker. The worker walks drives, then folders
 * recursively, then files, and copies each one the filter engine marks as selected. Each copy
 * reports either a destination path, which updates the status text, or a RestoreReport, which is
 * counted and logged. The completion handler turns Cancel into Close and shows the totals, and the
 * link label opens the collected log.
 */
namespace MIBELIX.FilesAndFoldersControl {

    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using MIBELIX.MIBELIXObjects;
    using MIBELIX.MessageObjectProcessor;
    using MIBELIX.UIControl;
    using System.Drawing;
    using Properties = MIBELIX.UIControl.Properties;

    public class RecoveryProgressDlg : BaseDialogView {

        /// <summary>
        /// The three fields below are set by DisplayDialog before the dialog is shown, and are read
        /// when the work starts.
        /// </summary>
        private RecoveryServerNode recoveryServerNode = null;
        private FilterEngine filterEngine = null;
        private RestoreOptions restoreOptions = null;
        /// <summary>
        /// Running count of successful copies, built by adding each report's progress value: 1 for
        /// a success and 0 for an error or warning.
        /// </summary>
        private int fileCount = 0;
        private IContainer components = null;
        private PictureBox animationPictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label statusLabel;
        private Label numRestoredLabel;
        private Label elapsedTimeLabel;
        private BackgroundWorker backgroundWorker;
        private LinkLabel linkLabel1;
        private Timer timer;

        /// <summary>
        /// SetLastError is required so that Marshal.GetHRForLastWin32Error in FileCopy can read the
        /// failure code from this call.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CopyFile", SetLastError = true)]
        private static extern int CopyFile(string lpExistingFileName, string lpNewFileName, bool bFailIfExists);

        /// <summary>
        /// Reset in OnRecoveryProgressDlgShown, so the elapsed time is measured from the start of
        /// the work rather than from construction.
        /// </summary>
        private DateTime startTime = DateTime.Now;
        /// <summary>
        /// Collects every success, warning and error report, and is shown by the log link.
        /// </summary>
        private RestoreReportList reportList = new RestoreReportList();
        /// <summary>
        /// Shared with OnCancelClick, so that Cancel can stop a copy made through XCopyFile.
        /// </summary>
        private FileCopyTools fileCopyTools = new FileCopyTools();

        public RecoveryProgressDlg() {
            InitializeComponent();
        }

        /// <summary>
        /// The OK button is hidden, so the cancel button is the only way to stop the work or close
        /// the dialog.
        /// </summary>
        protected override void Localize() {
            this.okButton.Visible = false;
            this.okButton.Text = Properties.Resources.OKText;
            this.cancelButton.Text = Properties.Resources.CancelText;
        }

        protected override void HighContrast() {

            this.BackColor = Color.Black;
            this.animationPictureBox.BackColor = Color.Black;
            this.statusLabel.BackColor = Color.Black;
            this.elapsedTimeLabel.BackColor = Color.Black;
            this.numRestoredLabel.BackColor = Color.Black;
            this.statusLabel.ForeColor = Color.White;
            this.elapsedTimeLabel.ForeColor = Color.White;
            this.numRestoredLabel.ForeColor = Color.White;
        }

        /// <summary>
        /// Blocks until the dialog closes, and the restore itself is started from the Shown
        /// handler.
        /// </summary>
        public DialogResult DisplayDialog(RestoreOptions restoreOptions, RecoveryServerNode serverNode, FilterEngine filterEngine) {
            this.filterEngine = filterEngine;
            this.recoveryServerNode = serverNode;
            this.restoreOptions = restoreOptions;
            return ShowDialog(this.ParentForm);
        }


        private void FileCopy(string source, string destination, bool overwrite) {
            // Names that match this exact string go through the Win32 CopyFile import, and all
            // others go through FileCopyTools and StreamUtil.
            if (SymbolicPath.GetFileName(source) == "\u00A0") {
                // The third argument is "fail if exists", so it is the inverse of overwrite, and a
                // zero return means failure.
                if (CopyFile(source, destination, !overwrite) == 0) {
                    // Turns the Win32 error into an exception, which the caller's catch blocks
                    // record as an error report.
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                }
            }
            else {
                fileCopyTools.XCopyFile(source, destination, overwrite);
                StreamUtil.CopyStream(source, destination);
            }
        }

        /// <summary>
        /// Resolves the source and destination of one file, creates the destination folder and
        /// applies the overwrite rule. Every outcome raises StatusUpdate counts and reports to the
        /// UI thread, and exceptions from the copy do not leave this method.
        /// </summary>
        private void CopyFile(FilterEngine filterEngine, RestoreOptions restoreOptions, RecoveryFileEntry file, StatusUpdate status) {
            string filePath = file.ActualPath;
            string dstPath = string.Empty;
            FileEntry entry = null;

            // When the filter engine holds a chosen version for this file name, that version's
            // ActualPath becomes the copy source.
            if (filterEngine.VersionList.TryGetValue(file.FullName, out entry)) {
                filePath = (entry as RecoveryFileEntry).ActualPath;
            }

            this.backgroundWorker.ReportProgress(0, dstPath);

            if (restoreOptions.RestoreToOriginalLocation) {
                dstPath = AdjustPath(file.FullName);
            }
            else if (restoreOptions.SingleFolder) {
                // Flattens the file into the target folder by name only. Same-named files from
                // different folders therefore map to one path, and the overwrite rule decides
                // between them.
                dstPath = restoreOptions.Location + @"\" + SymbolicPath.GetFileName(file.FullName);
            }
            else {
                // Keeps the original tree below the target location. For example, if AdjustPath
                // gives C:\Data\a.txt and Location is D:\Restore, the result is
                // D:\Restore\CData\a.txt.
                dstPath = restoreOptions.Location + @"\" + AdjustPath(file.FullName).Replace(@":\", string.Empty);
                // Any asterisk left in the path is replaced by the literal word "hidden".
                dstPath = dstPath.Replace("*", "hidden");
            }

            try {
                SymbolicDirectory.CreateDirectory(SymbolicPath.GetDirectoryName(dstPath));
            }
            catch(Exception ex)
            {
                // If the folder cannot be created, the file is skipped with an error report, and
                // the copy is not tried.
                status.ErrorCount++;
                RestoreReport report = new RestoreReport(ReportSeverity.Error, filePath, dstPath, ex.Message);
                this.backgroundWorker.ReportProgress(0, report);
                return;
            }

            // Always: the file is copied with overwrite, and a success report adds 1 to the
            // restored count.
            if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Always) {
                try {
                       FileCopy(filePath, dstPath, true);
                       RestoreReport report = new RestoreReport(filePath, dstPath);
                       this.backgroundWorker.ReportProgress(1, report);
                   }
                catch (Exception error) {
                    status.ErrorCount++;
                    string message = SymbolicPath.GetFileName(filePath) + ":" + error.Message;
                    RestoreReport report = new RestoreReport(ReportSeverity.Error, filePath, dstPath, message);
                    this.backgroundWorker.ReportProgress(0, report);
                }
            }
            else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Never) {
                // Never: an existing destination gives a warning and no copy. Otherwise the copy
                // runs with fail-if-exists.
                if (File.Exists(dstPath)) {
                    status.WarningCount++;
                    RestoreReport report = new RestoreReport(ReportSeverity.Warning, filePath, dstPath, string.Format(Properties.Resources.OverwriteError, SymbolicPath.GetFileName(filePath)));
                    this.backgroundWorker.ReportProgress(0, report);
                    return;
                }
                else {
                    this.backgroundWorker.ReportProgress(0, dstPath);
                    try {
                        FileCopy(filePath, dstPath, false);
                        RestoreReport report = new RestoreReport(filePath, dstPath);
                        this.backgroundWorker.ReportProgress(1, report);
                    }
                    catch (Exception error) {
                        status.ErrorCount++;
                        string message = SymbolicPath.GetFileName(filePath) + ":" + error.Message;
                        RestoreReport report = new RestoreReport(ReportSeverity.Error, filePath, dstPath, message);
                        this.backgroundWorker.ReportProgress(0, report);
                    }
                }
            }
            else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Confirm) {
                // Confirm: the user is asked only when the destination exists. Answering No is
                // counted as a warning.
                if (File.Exists(dstPath)) {
					if (MsgBox.Show(string.Format(Properties.Resources.OverwriteQuery, dstPath), Properties.Resources.OverwriteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                        this.backgroundWorker.ReportProgress(0, dstPath);
                        try {
                            FileCopy(filePath, dstPath, true);
                            RestoreReport report = new RestoreReport(filePath, dstPath);
                            this.backgroundWorker.ReportProgress(1, report);
                        }
                        catch (Exception error) {
                            status.ErrorCount++;
                            string message = SymbolicPath.GetFileName(filePath) + ":" + error.Message;
                            RestoreReport report = new RestoreReport(ReportSeverity.Error, filePath, dstPath, message);
                            this.backgroundWorker.ReportProgress(0, report);
                        }
                    }
                    else {
                        status.WarningCount++;
                        RestoreReport report = new RestoreReport(ReportSeverity.Warning, filePath, dstPath, string.Format(Properties.Resources.OverwriteError, SymbolicPath.GetFileName(filePath)));
                        this.backgroundWorker.ReportProgress(0, report);
                        return;
                    }
                }
                else {
                    // Nothing exists at the destination, so the file is copied without asking.
                    this.backgroundWorker.ReportProgress(0, dstPath);
                    try {
                        FileCopy(filePath, dstPath, true);
                        RestoreReport report = new RestoreReport(filePath, dstPath);
                        this.backgroundWorker.ReportProgress(1, report);
                    }
                    catch (Exception error) {
                        status.ErrorCount++;
                        string message = SymbolicPath.GetFileName(filePath) + ":" + error.Message;
                        RestoreReport report = new RestoreReport(ReportSeverity.Error, filePath, dstPath, message);
                        this.backgroundWorker.ReportProgress(0, report);
                    }
                }
            }
        }

        /// <summary>
        /// Recreates one folder at the destination and copies its attributes. It also passes the
        /// folder to StreamUtil.CopyStream. Exceptions here are not caught locally, so they rise to
        /// the catch in OnBackgroundWorkerDoWork and end the run.
        /// </summary>
        private void CopyFolder(RestoreOptions restoreOptions, RecoveryDirectoryNode folder) {
            // In single-folder mode, files are flattened and no folder structure is rebuilt.
            if (restoreOptions.SingleFolder) return;

            string srcPath = folder.ActualPath;
            string dstPath = string.Empty;

            if (restoreOptions.RestoreToOriginalLocation) {
                dstPath = AdjustPath(folder.DisplayPath);
            }
            else {
                dstPath = restoreOptions.Location + @"\" + AdjustPath(folder.DisplayPath).Replace(@":\", string.Empty);
                dstPath = dstPath.Replace("*", "hidden");
            }

            SymbolicDirectoryInfo src = new SymbolicDirectoryInfo(srcPath);
            SymbolicDirectoryInfo dst = new SymbolicDirectoryInfo(dstPath);

            switch (restoreOptions.Overwrite) {
                case RestoreOptions.OverwriteRule.Always:
                    dst.Create();
                    dst.Attributes = src.Attributes;
                    StreamUtil.CopyStream(srcPath, dstPath);
                    break;

                case RestoreOptions.OverwriteRule.Never:
                    if (!dst.Exists) {
                        dst.Create();
                        dst.Attributes = src.Attributes;
                        StreamUtil.CopyStream(srcPath, dstPath);
                    }
                    break;

                case RestoreOptions.OverwriteRule.Confirm:
                    if (!dst.Exists) {
                        dst.Create();
                        dst.Attributes = src.Attributes;
                        StreamUtil.CopyStream(srcPath, dstPath);
                    }
                    else {
                        // Under Confirm, an existing folder whose attributes already match, and
                        // whose source has no streams, needs no update, so the prompt is skipped.
                        if ((dst.Attributes == src.Attributes) && (StreamUtil.GetStreamCount(srcPath) == 0)) return;

                        if (MsgBox.Show(string.Format(Properties.Resources.OverwriteFolderQuery, dstPath), Properties.Resources.OverwriteWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
                            dst.Attributes = src.Attributes;
                            StreamUtil.CopyStream(srcPath, dstPath);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Partial states count as selected, so a folder with only some checked children is still
        /// entered. Files, by contrast, need exactly Checked.
        /// </summary>
        private bool IsSelected(TreeNodeCheckState checkState) {
            switch (checkState) {
                case TreeNodeCheckState.Checked:
                case TreeNodeCheckState.GrayChecked:
                case TreeNodeCheckState.PartialCheck:
                case TreeNodeCheckState.GrayPartialCheck:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Depth first: each selected subfolder is recreated and recursed into before this folder's
        /// own files are copied. The filter path is built as parent path plus backslash plus node
        /// text.
        /// </summary>
        private void RecoverFolder(RestoreOptions restoreOptions, FilterEngine filterEngine, string path, RecoveryDirectoryNode dir, StatusUpdate status) {

			foreach (RecoveryDirectoryNode folder in FilesAndFoldersSearchEngine.GetDirectories(dir)) {
                // Breaking here still lets the file loop below run, and that loop then returns on
                // its own cancellation check.
                if (backgroundWorker.CancellationPending) break;

                string folderPath = path + @"\" + folder.Text;
                TreeNodeCheckState checkState = filterEngine.GetItemState(folderPath);

                if (IsSelected(checkState)) {
                    CopyFolder(restoreOptions, folder);
                    RecoverFolder(restoreOptions, filterEngine, folderPath, folder, status);
                }
            }
            List<RecoveryFileEntry> files = null;

            // Mount points use their own GetFiles overload.
            if (dir is RecoveryMountPointNode) {
                files = FilesAndFoldersSearchEngine.GetFiles(dir as RecoveryMountPointNode);
            }
            else {
                files = FilesAndFoldersSearchEngine.GetFiles(dir);
            }

            foreach (RecoveryFileEntry file in files) {
                if (backgroundWorker.CancellationPending) return;
                if (filterEngine.GetItemState(file.FullName) == TreeNodeCheckState.Checked) this.CopyFile(filterEngine, restoreOptions, file, status);
            }
        }

        /// <summary>
        /// Runs once, when the dialog first appears. It sets the start time and starts the
        /// elapsed-time timer before handing the captured state to the worker.
        /// </summary>
        private void OnRecoveryProgressDlgShown(object sender, EventArgs e) {
            try {
                RestoreFilesArgs args = new RestoreFilesArgs();
                args.FilterEngine = filterEngine;
                args.ServerNode = recoveryServerNode;
                args.RestoreOptions = restoreOptions;

                this.startTime = DateTime.Now;
                this.timer.Enabled = true;
                this.backgroundWorker.RunWorkerAsync(args);
            }
            catch(Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the worker thread. If the server node is selected, it walks each drive, then the
        /// drive's selected folders through CopyFolder and RecoverFolder, and then its checked root
        /// files, sharing one StatusUpdate. The result is set only when no exception escapes.
        /// </summary>
        private void OnBackgroundWorkerDoWork(object sender, DoWorkEventArgs e) {
            try {
                LicenseController.StartEvaluationPeriod();
                StatusUpdate status = new StatusUpdate();

                RestoreFilesArgs args = e.Argument as RestoreFilesArgs;

                TreeNodeCheckState checkState = args.FilterEngine.GetItemState(args.ServerNode.FullPath);
                if (IsSelected(checkState)) {
                    List<RecoveryDriveNode> driveList = FilesAndFoldersSearchEngine.GetDrives((RecoveryServerNode)args.ServerNode);
                    string[] drivesOnMachine = Directory.GetLogicalDrives();

                    foreach (RecoveryDriveNode d in driveList) {
                        // When restoring to the original location, drives whose text does not
                        // exactly match a logical drive name on this machine, such as C:\, are
                        // skipped.
                        if (restoreOptions.RestoreToOriginalLocation) {
                            bool hasMatch = false;
                            for (int i = 0; i < drivesOnMachine.Length; i++) {
                                if (drivesOnMachine[i] == d.Text) {
                                    hasMatch = true;
                                    break;
                                }
                            }
                            if (!hasMatch) {
                                continue;
                            }
                        }
                        // Drive filter paths are the server node text, a backslash and the drive
                        // text.
                        string drivePath = args.ServerNode.Text + @"\" + d.Text;
                        TreeNodeCheckState state = args.FilterEngine.GetItemState(drivePath);
                        if (IsSelected(state)) {
                            MountError error;

                            foreach (RecoveryDirectoryNode folder in FilesAndFoldersSearchEngine.GetDirectories(d, out error)) {
                                if (backgroundWorker.CancellationPending) break;

                                string folderPath = drivePath + @"\" + folder.Text;
                                TreeNodeCheckState checkState1 = args.FilterEngine.GetItemState(folderPath);

                                if (IsSelected(checkState1)) {
                                    CopyFolder(args.RestoreOptions, folder);
                                    RecoverFolder(args.RestoreOptions, args.FilterEngine, folderPath, folder, status);
                                }
                            }
                            foreach (RecoveryFileEntry file in FilesAndFoldersSearchEngine.GetFiles(d)) {
                                if (backgroundWorker.CancellationPending) break;
                                if (args.FilterEngine.GetItemState(file.FullName) == TreeNodeCheckState.Checked) this.CopyFile(args.FilterEngine, args.RestoreOptions, file, status);
                            }
                        }
                    }
                }

                // Marks the status so that the completion handler closes the dialog instead of
                // showing totals.
                if (backgroundWorker.CancellationPending) {
                    status.Canceled = true;
                }

                e.Result = status;
            }
            catch (Exception error) {
                ErrBox.Show(error);
            }
        }

        /// <summary>
        /// Runs on the thread that created the worker. A string state updates the current-file and
        /// elapsed-time labels. A RestoreReport adds its progress value to fileCount and is stored
        /// for the log.
        /// </summary>
        private void OnBackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e) {
            try {
                if (e.UserState is string) {
                    string path = e.UserState as string;
                    TimeSpan ts = DateTime.Now.Subtract(this.startTime);
                    this.statusLabel.Text = string.Format(Properties.Resources.RestoreFile, path);
                    this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, ts.Hours, ts.Minutes, ts.Seconds);
                }
                else if(e.UserState is RestoreReport) {
                   this.fileCount += e.ProgressPercentage;
                   this.numRestoredLabel.Text = string.Format(Properties.Resources.RestoreStats, this.fileCount);
                   this.reportList.Add(e.UserState as RestoreReport);
                }
            }
            catch (Exception error) {
                ErrBox.Show(error);
            }
        }

        /// <summary>
        /// Stops the timer, resets the animation and renames Cancel to Close, which OnCancelClick
        /// checks. After a cancel, the dialog closes at once. Otherwise the error and warning
        /// totals are shown.
        /// </summary>
        private void OnBackgroundWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                this.timer.Enabled = false;
                this.cancelButton.Text = Properties.Resources.CloseButton;
                this.animationPictureBox.Enabled = false;
                this.animationPictureBox.Image = Properties.Resources.Copy_Package_v2;

                if (e.Result is StatusUpdate) {
                    StatusUpdate status = e.Result as StatusUpdate;

                    if (status.Canceled) {
                        Close();
                        return;
                    }

                    this.statusLabel.Text = string.Format(Properties.Resources.RestoreComplete, status.ErrorCount, status.WarningCount);

                    // With no successful copies, the stats and time are refreshed and the user is
                    // told that nothing was restored. The message wording depends on single-folder
                    // mode.
                    if (this.fileCount == 0) {
                        try {
                            this.numRestoredLabel.Text = string.Format(Properties.Resources.RestoreStats, 0);
                            TimeSpan duration = DateTime.Now.Subtract(this.startTime).Duration();
                            this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, duration.Hours, duration.Minutes, duration.Seconds);

                            if (restoreOptions.SingleFolder) {
                                MsgBox.Show(Properties.Resources.NoFilesAndFoldersRestored, Properties.Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else {
                                MsgBox.Show(Properties.Resources.NoFilesRestored, Properties.Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        //Set to zero if negative
                        catch (ArgumentOutOfRangeException) {
                            this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, 0, 0, 0);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Cancels any copy in progress through FileCopyTools and then asks the worker to stop. The
        /// worker checks for this between items. Once the button reads Close, the click closes the
        /// dialog instead.
        /// </summary>
        protected override void OnCancelClick(object sender, EventArgs e) {
            try
            {
                fileCopyTools.Cancel();
                if (this.cancelButton.Text == Properties.Resources.CloseButton)
                {
                    Close();
                }
                this.backgroundWorker.CancelAsync();
            }
            catch (Exception error)
            {
                ErrBox.Show(error);
            }
        }

        /// <summary>
        /// Shows every report collected so far, whether or not the work has finished.
        /// </summary>
        private void OnLinkLabelLinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                new RestoreLogDlg().DisplayDialog(this.reportList);
            }
            catch (Exception error) {
                ErrBox.Show(error);
            }
        }


        /// <summary>
        /// Fires every 500 ms while the work runs and shows the hours, minutes and seconds since
        /// startTime.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e) {
            try {
                TimeSpan ts = DateTime.Now.Subtract(this.startTime);
                this.elapsedTimeLabel.Text = string.Format(Properties.Resources.ElapsedTime, ts.Hours, ts.Minutes, ts.Seconds);
            }
            catch (Exception error) {
                ErrBox.Show(error);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the labels, animation box and log link, and wires the worker's DoWork,
        /// ProgressChanged and RunWorkerCompleted handlers with progress and cancellation enabled.
        /// It also sets the timer to 500 ms and hooks Shown, which starts the work.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RecoveryProgressDlg));
            this.linkLabel1 = new LinkLabel();
            this.animationPictureBox = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.statusLabel = new Label();
            this.numRestoredLabel = new Label();
            this.elapsedTimeLabel = new Label();
            this.backgroundWorker = new BackgroundWorker();
            this.timer = new Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            ((ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            //
            // cancelButton
            //
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            //
            // okButton
            //
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            //
            // BaseButtonBar
            //
            this.BaseButtonBar.Controls.Add(this.linkLabel1);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            this.BaseButtonBar.Controls.SetChildIndex(this.linkLabel1, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.okButton, 0);
            this.BaseButtonBar.Controls.SetChildIndex(this.cancelButton, 0);
            //
            // ContentArea
            //
            resources.ApplyResources(this.ContentArea, "ContentArea");
            //
            // linkLabel1
            //
            this.BaseButtonBar.SetAutoResize508Label(this.linkLabel1, true);
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnLinkLabelLinkClicked);
            //
            // animationPictureBox
            //
            this.animationPictureBox.BackColor = Color.White;
            this.animationPictureBox.Image = Properties.Resources.Copy_Package_v2;
            resources.ApplyResources(this.animationPictureBox, "animationPictureBox");
            this.animationPictureBox.Name = "animationPictureBox";
            this.animationPictureBox.TabStop = false;
            //
            // tableLayoutPanel1
            //
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numRestoredLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            //
            // statusLabel
            //
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.BackColor = Color.White;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            //
            // numRestoredLabel
            //
            this.numRestoredLabel.AutoEllipsis = true;
            resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
            this.numRestoredLabel.BackColor = Color.White;
            this.numRestoredLabel.Name = "numRestoredLabel";
            //
            // elapsedTimeLabel
            //
            this.elapsedTimeLabel.AutoEllipsis = true;
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.BackColor = Color.White;
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            //
            // backgroundWorker
            //
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.OnBackgroundWorkerDoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnBackgroundWorkerRunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.OnBackgroundWorkerProgressChanged);
            //
            // timer
            //
            this.timer.Interval = 500;
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            //
            // RecoveryProgressDlg
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.animationPictureBox);
            this.Name = "RecoveryProgressDlg";
            this.Shown += new EventHandler(this.OnRecoveryProgressDlgShown);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.animationPictureBox, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            ((ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
