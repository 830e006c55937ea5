/*
 * Restores the checked SharePoint documents from a recovery point on a background worker while a
 * modal dialog shows progress. DisplayDialog stores the options, server node and filter engine in
 * fields, and the Shown handler packs them into arguments to start the worker. DoWork walks web
 * services, web applications and content databases, asking the filter engine for the check state
 * of each tree path. It recurses into folders through RecoverFolder and passes each checked file
 * to CopyFile. Labels change only in ProgressChanged, which receives either a path string or a
 * RestoreReport. RunWorkerCompleted turns the cancel button into a close button and shows totals
 * from the StatusUpdate result.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.MIBELIXObjects;
using ELNETEC;
using ELNETEC.SharePoint;

namespace MIBELIX.SharePointControl
{
    public class RecoveryProgressDlg : MIBELIX.UIControl.BaseDialogView
    {
        SharePointServerNode serverNode;
        MIBELIX.UIControl.FilterEngine filterEngine;
        MIBELIX.MIBELIXObjects.RestoreOptions restoreOptions;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Reset in the Shown handler just before the worker starts, so the elapsed time shown in
        /// ProgressChanged counts from the start of the restore and not from construction.
        /// </summary>
        System.DateTime startTime = DateTime.Now;
        private PictureBox animationPictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label statusLabel;
        private Label numRestoredLabel;
        private Label elapsedTimeLabel;
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Collects every RestoreReport that is sent through progress, successes as well as
        /// warnings and errors, so the link label can show them all in a log dialog.
        /// </summary>
        MIBELIX.UIControl.RestoreReportList reportList = new MIBELIX.UIControl.RestoreReportList();
        private LinkLabel linkLabel1;
        /// <summary>
        /// Running sum of ProgressPercentage over reports. Successful copies report 1 and warnings
        /// or errors report 0, so the sum is the number of files restored.
        /// </summary>
        int fileCount;
        
        public RecoveryProgressDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The OK button is hidden, so the dialog is dismissed through the cancel button, which
        /// becomes a Close button once the worker finishes.
        /// </summary>
        protected override void Localize()
        {
            this.okButton.Visible = false;
            this.okButton.Text = MIBELIX.UIControl.Properties.Resources.OKText;
            this.cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CancelText;
        }

        protected override void HighContrast()
        {
            this.BackColor = System.Drawing.Color.Black;
            this.animationPictureBox.BackColor = System.Drawing.Color.Black;
            this.statusLabel.BackColor = System.Drawing.Color.Black;
            this.elapsedTimeLabel.BackColor = System.Drawing.Color.Black;
            this.numRestoredLabel.BackColor = System.Drawing.Color.Black;
            this.statusLabel.ForeColor = System.Drawing.Color.White;
            this.elapsedTimeLabel.ForeColor = System.Drawing.Color.White;
            this.numRestoredLabel.ForeColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// The three fields must be set before ShowDialog because the Shown handler reads them to
        /// build the worker arguments. The return value is the modal dialog result.
        /// </summary>
        public System.Windows.Forms.DialogResult DisplayDialog(RestoreOptions restoreOptions,
                                                               SharePointServerNode serverNode,
                                                               MIBELIX.UIControl.FilterEngine filterEngine)
        {
            this.filterEngine = filterEngine;
            this.serverNode = serverNode;
            this.restoreOptions = restoreOptions;
            return ShowDialog(ParentForm);
        }

        /// <summary>
        /// Every copy branch below goes through this one call to SharePointFile.CopyTo with the
        /// computed destination.
        /// </summary>
        private void CopyFile(SharePointFile SPFile, string destination, bool overwrite)
        {
            SPFile.CopyTo(destination);
        }

        /// <summary>
        /// Copies one file to the restore location under the overwrite rule and reports the
        /// outcome. Progress uses one convention throughout: a string updates the status text,
        /// ReportProgress(1, report) marks a success, and ReportProgress(0, report) marks a warning
        /// or error. For example, with Location "D:\Out" and filePath "Srv\App\Docs\a.txt",
        /// SingleFolder gives "D:\Out\a.txt". Otherwise the result is "D:\Out\" plus
        /// AdjustPath(filePath) with every ':' removed, so a colon cannot appear inside a path
        /// segment.
        /// </summary>
        private void CopyFile(string filePath,
                                    MIBELIX.UIControl.FilterEngine filterEngine,
                                    RestoreOptions restoreOptions,
                                    SharePointFile SPFile,
                                    MIBELIX.UIControl.StatusUpdate status)
        {
            string sourcePath = filePath;
            string destPath = string.Empty;
            MIBELIX.UIControl.FileEntry fileEntry;
            filterEngine.VersionList.TryGetValue(filePath, out fileEntry);
            backgroundWorker.ReportProgress(0, destPath);
            
            //For Single Folder Recovery Option
            if (restoreOptions.SingleFolder)
                destPath = restoreOptions.Location + @"\" + Path.GetFileName(filePath);
            else
                destPath = restoreOptions.Location + @"\" + AdjustPath(filePath).Replace(":", "");

            // If the destination directory cannot be created, the file counts as an error and is
            // skipped before any overwrite rule is applied.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(destPath));
            }
            catch (Exception e)
            {
                status.ErrorCount++;
                MIBELIX.UIControl.RestoreReport report1 = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Error, sourcePath, destPath, e.Message);
                backgroundWorker.ReportProgress(0, report1);
                return;
            }

            //Overwrite set to Always
            if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Always)
            {
                // Always copies without checking whether the destination exists.
                try
                {
                    CopyFile(SPFile, destPath, true);
                    MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(sourcePath, destPath);
                    backgroundWorker.ReportProgress(1, report);
                }
                catch (Exception e)
                {
                    status.ErrorCount++;
                    MIBELIX.UIControl.RestoreReport report1 = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Error, sourcePath, destPath, e.Message);
                    backgroundWorker.ReportProgress(0, report1);
                }
            }
            //Overwrite set to Never
            else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Never)
            {
                // Never leaves an existing destination untouched and records a warning, not an
                // error. The restored count does not change because the report goes out with 0.
                if (System.IO.File.Exists(destPath))
                {
                    status.WarningCount++;
                    MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Warning, sourcePath, destPath, string.Format(MIBELIX.UIControl.Properties.Resources.OverwriteMessage, Path.GetFileName(sourcePath)));
                    backgroundWorker.ReportProgress(0, report);
                    return;
                }
                else
                {
                    // Sends the destination path so the status label names the file being copied
                    // before the copy starts.
                    backgroundWorker.ReportProgress(0, destPath);
                    try
                    {
                        CopyFile(SPFile, destPath, true);
                        MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(sourcePath, destPath);
                        backgroundWorker.ReportProgress(1, report);
                    }
                    catch (Exception e)
                    {
                        status.ErrorCount++;
                        MIBELIX.UIControl.RestoreReport report1 = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Error, sourcePath, destPath, e.Message);
                        backgroundWorker.ReportProgress(0, report1);
                    }
                }
            }
            //Overwrite set to Prompt user
            else if (restoreOptions.Overwrite == RestoreOptions.OverwriteRule.Prompt)
            {
                // Prompt asks about each existing destination. Yes copies the file, and No records
                // the same warning as the Never rule. A destination that does not exist is copied
                // without asking.
                if (System.IO.File.Exists(destPath))
                {
                    if (MIBELIX.UIControl.MsgBox.Show(string.Format(MIBELIX.UIControl.Properties.Resources.ReplaceFile, destPath),
                        MIBELIX.UIControl.Properties.Resources.OverwriteWarning,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        backgroundWorker.ReportProgress(0, destPath);
                        try
                        {
                            CopyFile(SPFile, destPath, true);
                            MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(sourcePath, destPath);
                            backgroundWorker.ReportProgress(1, report);
                        }
                        catch (Exception e)
                        {
                            status.ErrorCount++;
                            MIBELIX.UIControl.RestoreReport report1 = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Error, sourcePath, destPath, e.Message);
                            backgroundWorker.ReportProgress(0, report1);
                        }
                    }
                    else
                    {
                        status.WarningCount++;
                        MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Warning, sourcePath, destPath, string.Format(MIBELIX.UIControl.Properties.Resources.OverwriteMessage, Path.GetFileName(sourcePath)));
                        backgroundWorker.ReportProgress(0, report);
                        return;
                    }
                }
                else
                {
                    backgroundWorker.ReportProgress(0, destPath);
                    try
                    {
                        CopyFile(SPFile, destPath, true);
                        MIBELIX.UIControl.RestoreReport report = new MIBELIX.UIControl.RestoreReport(sourcePath, destPath);
                        backgroundWorker.ReportProgress(1, report);
                    }
                    catch (Exception e)
                    {
                        status.ErrorCount++;
                        MIBELIX.UIControl.RestoreReport report1 = new MIBELIX.UIControl.RestoreReport(MIBELIX.UIControl.ReportSeverity.Error, sourcePath, destPath, e.Message);
                        backgroundWorker.ReportProgress(0, report1);
                    }
                }
            }
        }

        private void CopyFolder()
        {
        }

        /// <summary>
        /// True for full and partial check states, gray or not. Folders and web applications use
        /// this test so a partially checked container is still entered. Files instead require
        /// exactly Checked.
        /// </summary>
        private bool IsSelected(MIBELIX.UIControl.TreeNodeCheckState checkState)
        {

            if (checkState == MIBELIX.UIControl.TreeNodeCheckState.Checked
                || checkState == MIBELIX.UIControl.TreeNodeCheckState.GrayChecked
                || checkState == MIBELIX.UIControl.TreeNodeCheckState.PartialCheck
                || checkState == MIBELIX.UIControl.TreeNodeCheckState.GrayPartialCheck)
                return true;
            else
                return false;

        }

        /// <summary>
        /// Recursive walk of one folder. path is the tree path used for filter lookups, and
        /// fullPath is the key handed to GetSharePointObjects, which for a subfolder is its
        /// FolderPathHierarchy. Counts go into the shared status object, and outcomes go out
        /// through the worker's progress reports.
        /// </summary>
        private void RecoverFolder(string currentDir, RestoreOptions restoreOptions,
                                MIBELIX.UIControl.FilterEngine filterEngine, string path, SharePointManager SPManager, object fullPath,
                                MIBELIX.UIControl.StatusUpdate status)
        {
            
            foreach (ManagedSharePointObject so in SPManager.GetSharePointObjects(fullPath)) 
            {
                if (so.IsFolder) 
                {
                    // Cancellation is checked before each item. Returning here ends only this
                    // level, but each caller checks the same flag before its next item, so the
                    // whole walk unwinds.
                    if (backgroundWorker.CancellationPending)
                        return;

                    string folder = so.Name;
                    // Only the segment after the last '/' is appended, so a name "Docs/Sub" gives
                    // path + "\Sub". When there is no '/', LastIndexOf returns -1, and -1 + 1 = 0
                    // keeps the whole name.
                    string itemPath = path + @"\" + folder.Substring(folder.LastIndexOf('/') + 1);
                    MIBELIX.UIControl.TreeNodeCheckState checkState = filterEngine.GetItemState(itemPath);
                    if (IsSelected(checkState) == true)
                    {
                        RecoverFolder(folder, restoreOptions, filterEngine, itemPath, SPManager, so.FolderPathHierarchy, status);
                    }
                } 
                else 
                {
                    if (backgroundWorker.CancellationPending)
                        return;
                    string fileNode = path + @"\" + so.Name;
                    MIBELIX.UIControl.TreeNodeCheckState checkState = filterEngine.GetItemState(fileNode);
                    // Files must be fully Checked. The partial states that IsSelected accepts have
                    // no meaning for a leaf.
                    if (checkState == MIBELIX.UIControl.TreeNodeCheckState.Checked)
                    {
                        CopyFile(fileNode, filterEngine, restoreOptions, new SharePointFile(so.SharePointObject), status);
                    }
                
                } 
            }
        }

        #region Backgroundworker
        /// <summary>
        /// Any exception from starting the worker, such as RunWorkerAsync on a worker that is
        /// already busy, is shown in an error box instead of escaping the event.
        /// </summary>
        private void RecoveryProgressDlg_Shown(object sender, EventArgs e)
        {
            try
            {
                MIBELIX.UIControl.RestoreFilesArgs args = new MIBELIX.UIControl.RestoreFilesArgs();
                args.FilterEngine = filterEngine;
                args.ServerNode = serverNode;
                args.RestoreOptions = restoreOptions;
                startTime = DateTime.Now;
                backgroundWorker.RunWorkerAsync(args);
            }
            catch(Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex); 
            }
        }

        /// <summary>
        /// Runs on the worker thread. A StatusUpdate is created here and shared by every CopyFile
        /// call, which increments its error and warning counts. It is returned as the result only
        /// when the walk ends without an exception.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MIBELIX.MessageObjectProcessor.LicenseController.StartEvaluationPeriod();
                MIBELIX.UIControl.StatusUpdate status = new MIBELIX.UIControl.StatusUpdate();

                MIBELIX.UIControl.RestoreFilesArgs args = e.Argument as MIBELIX.UIControl.RestoreFilesArgs;
                // The cast requires ServerNode to be a SharePointServerNode. Any other type throws
                // and ends in the error box below.
                RecoveryPoint recoverPoint = ((SharePointServerNode)args.ServerNode).NodeRecoveryPoint;

                SPSInfo sps = new SPSInfo();

                // An OutOfDrivesException is logged and reported, and sps keeps the empty instance
                // created above.
                try
                {
                    MIBELIX.MessageObjectProcessor.MountError mountResult;
                    sps = recoverPoint.GetSpsInfo(out mountResult);
                }
                catch (MIBELIX.MessageObjectProcessor.OutOfDrivesException exc)
                {
                    MIBELIX.MessageObjectProcessor.DebugController.OutputDebugInfo(exc.ToString());
                    MIBELIX.UIControl.ErrorDlg.ShowErrorDlg(ErrorList.OutOfDrivesException);
                }

                // A null SPS info returns without setting e.Result, so RunWorkerCompleted finds no
                // StatusUpdate and leaves the status text unchanged.
                if (sps == null)
                    return;

                // If neither version flag is set, the default enum value is passed to
                // SharePointManager.
                SharePointVersion spVersion = default(SharePointVersion);
                if (sps.IsSPS2007)
                    spVersion = SharePointVersion.SharePointServer2007;
                else if (sps.IsSPS2010)
                    spVersion = SharePointVersion.SharePointServer2010;

                foreach (SPSWebService wSvc in sps.WebSvcList) 
                {
                    // The gate here is the server node's own check state. Web applications and
                    // their items are then filtered by their own paths below.
                    MIBELIX.UIControl.TreeNodeCheckState checkState = args.FilterEngine.GetItemState(args.ServerNode.FullPath);
                    if (IsSelected(checkState) == true)
                    {
                        foreach (SPSWebApplication webApp in wSvc.WebAppList)
                        {
                            // Tree paths are built by joining segments with '\'. Web applications
                            // sit directly under the server node's full path.
                            string webAppPath = args.ServerNode.FullPath + @"\" + webApp.Name;
                            MIBELIX.UIControl.TreeNodeCheckState webAppState = args.FilterEngine.GetItemState(webAppPath);
                            if (IsSelected(webAppState) == true)
                            {
                                foreach (SPSContentDBInfo dbInfo in webApp.ContentDBList)
                                {

                                    // Before each content database is opened, these two files are
                                    // deleted from the backup information folder. A false return
                                    // only skips the log line.
                                    if (Win32Manager.DeleteFile(Path.Combine(recoverPoint.BackupInformationFolder, "AllDocs.mem")))
                                        MIBELIX.MessageObjectProcessor.DebugController.OutputDebugInfo("File AllDocs.mem deleted");
                                    if (Win32Manager.DeleteFile(Path.Combine(recoverPoint.BackupInformationFolder, "DirCache.mem")))
                                        MIBELIX.MessageObjectProcessor.DebugController.OutputDebugInfo("File DirCache.mem deleted");

                                    // The MDF file name is trimmed of trailing spaces before the
                                    // recovery point maps it to a path. The manager then reads the
                                    // database together with its metadata file.
                                    SharePointManager spImplementation = new SharePointManager(dbInfo.Name, recoverPoint.MapPath(dbInfo.MDFInfo.FileName.TrimEnd(' '), true), recoverPoint.BackupInformationFolder, dbInfo.MetaDataFileName, spVersion);
                                    // A fresh object serves as the root key. Deeper levels pass
                                    // each folder's FolderPathHierarchy through RecoverFolder
                                    // instead.
                                    foreach (ManagedSharePointObject so in spImplementation.GetSharePointObjects(new object())) 
                                    {
                                        if (so.IsFolder) 
                                        {
                                            // break leaves only this database's item loop. The
                                            // outer loops go on, but every later database loop
                                            // breaks at its first item, and the flag becomes
                                            // status.Canceled below.
                                            if (backgroundWorker.CancellationPending)
                                                break;

                                            string folder = so.Name;
                                            string itemPath = webAppPath + @"\" + folder.Substring(folder.LastIndexOf('/') + 1);
                                            MIBELIX.UIControl.TreeNodeCheckState itemState = args.FilterEngine.GetItemState(itemPath);
                                            if (IsSelected(itemState) == true)
                                            {
                                                RecoverFolder(folder, args.RestoreOptions, args.FilterEngine, itemPath, spImplementation, so.FolderPathHierarchy, status);
                                            }
                                        } 
                                        else 
                                        {
                                            if (backgroundWorker.CancellationPending)
                                                break;
                                            // Top-level files use the web application path
                                            // directly as their parent in the tree.
                                            string fileNode = webAppPath + @"\" + so.Name;
                                            MIBELIX.UIControl.TreeNodeCheckState itemState = args.FilterEngine.GetItemState(fileNode);
                                            if (itemState == MIBELIX.UIControl.TreeNodeCheckState.Checked)
                                            {
                                                CopyFile(fileNode, args.FilterEngine, args.RestoreOptions, new SharePointFile(so.SharePointObject), status);
                                            }
                                        }
                                    }
                                }// foreach (SPSContentDBInfo dbInfo in webApp.ContentDBList)
                            }
                        }// foreach (SPSWebApplication webApp in wSvc.WebAppList)
                    }
                }// foreach (SPSWebService wSvc in sps.WebSvcList)

                // Cancellation is recorded in the result rather than through e.Cancel, so the
                // completed handler can read the counts and the flag from the same object.
                if (backgroundWorker.CancellationPending)
                    status.Canceled = true;
                e.Result = status;
            }
            catch (Exception ex)
            {
                // An exception here leaves e.Result unset, so the completed handler only resets
                // the button and the animation.
                MIBELIX.UIControl.ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. The Close button text set here is the same
        /// resource string that OnCancelClick compares against to tell a finished restore from a
        /// running one. A canceled run closes the dialog, and otherwise the status label shows the
        /// error and warning counts.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CloseButton;
                // Disabling the picture box and assigning the static image again ends the copy
                // animation.
                this.animationPictureBox.Enabled = false;
                this.animationPictureBox.Image = MIBELIX.UIControl.Properties.Resources.Copy_Package_v2;
                if (e.Result is MIBELIX.UIControl.StatusUpdate)
                {
                    MIBELIX.UIControl.StatusUpdate status = e.Result as MIBELIX.UIControl.StatusUpdate;
                    if (status.Canceled)
                    {
                        Close();
                    }
                    else
                        statusLabel.Text = string.Format(MIBELIX.UIControl.Properties.Resources.RestoreComplete, status.ErrorCount, status.WarningCount);
                }
            }
            catch(Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex);
            }

        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call, using the convention from CopyFile:
        /// a string updates the status and elapsed time, and a RestoreReport updates the count and
        /// the log.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                if (e.UserState is string)
                {
                    string path = e.UserState as string;
                    System.TimeSpan ts = DateTime.Now.Subtract(startTime);
                    statusLabel.Text = string.Format(MIBELIX.UIControl.Properties.Resources.Restoring, path);
                    // Only the Hours, Minutes and Seconds components are shown, so a run of 1 day
                    // 2 hours 3 minutes displays as 2:3 plus the seconds, with the days dropped.
                    elapsedTimeLabel.Text = string.Format(MIBELIX.UIControl.Properties.Resources.ElapsedTime, ts.Hours, ts.Minutes, ts.Seconds);
                }
                else if (e.UserState is MIBELIX.UIControl.RestoreReport)
                {
                    // Adds 1 for a successful copy and 0 for a warning or error, so the label
                    // counts only restored files while every report still goes into the log.
                    fileCount += e.ProgressPercentage;
                    numRestoredLabel.Text = string.Format(MIBELIX.UIControl.Properties.Resources.NumFilesRestored, fileCount);
                    this.reportList.Add(e.UserState as MIBELIX.UIControl.RestoreReport);
                }
            }
            catch (Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex);
            }
        }

        #endregion

        /// <summary>
        /// Once the worker has finished, the button reads CloseButton and closes the dialog. While
        /// the worker runs, CancelAsync only sets CancellationPending. The worker stops at its next
        /// check, and RunWorkerCompleted then closes the dialog because status.Canceled is set.
        /// </summary>
        protected override void OnCancelClick(object sender, System.EventArgs e)
        {
            try
            {
                if (cancelButton.Text == MIBELIX.UIControl.Properties.Resources.CloseButton)
                {
                    Close();
                }
                backgroundWorker.CancelAsync();
            }
            catch (Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Shows every report gathered so far, so the log can be opened while the restore
                // is still running as well as after it ends.
                new MIBELIX.UIControl.RestoreLogDlg().DisplayDialog(this.reportList);
            }
            catch (Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex);
            }

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePointControl.RecoveryProgressDlg));
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.animationPictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.numRestoredLabel = new System.Windows.Forms.Label();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.okButton, true);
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
            BaseButtonBar.SetAutoResize508Label(this.linkLabel1, true);
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // animationPictureBox
            // 
            this.animationPictureBox.BackColor = System.Drawing.Color.White;
            this.animationPictureBox.Image = global::MIBELIX.UIControl.Properties.Resources.Copy_Package_v2;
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
            this.statusLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // numRestoredLabel
            // 
            this.numRestoredLabel.AutoEllipsis = true;
            resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
            this.numRestoredLabel.BackColor = System.Drawing.Color.White;
            this.numRestoredLabel.Name = "numRestoredLabel";
            // 
            // elapsedTimeLabel
            // 
            this.elapsedTimeLabel.AutoEllipsis = true;
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.BackColor = System.Drawing.Color.White;
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // RecoveryProgressDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.animationPictureBox);
            this.Name = "RecoveryProgressDlg";
            this.Shown += new System.EventHandler(this.RecoveryProgressDlg_Shown);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.animationPictureBox, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
