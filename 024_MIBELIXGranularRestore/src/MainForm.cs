namespace MIBELIX.GranularRestore
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Globalization;
    using System.Configuration;
    using System.Resources;
    using System.Security;
    using System.Collections.Generic;
    using MIBELIX.MIBELIXObjects;
    using MIBELIX.UIControl;
    using MIBELIX.MessageObjectProcessor;
    using MIBELIX.FilesAndFoldersControl;
    using MIBELIX.ExchangeMailControl;
    using MIBELIX.SharePointControl;
    using RPAM;
    using UI.Controls;
    using System.Runtime.InteropServices;
    using MIBELIX.GranularRestore.Properties;
    using VPro.GaldaLia;
    using VProAuto;
    using VProObj;
    using System.Diagnostics;

    /// <summary>
    /// MainForm class.
    /// This is the main ELNETEC GUI window.
    /// </summary>
    public partial class MainForm : Form
    {
        #region Private Constant Fields

        /// <summary>
        /// Index for <see cref="ButtonTabPage"/> tab page for files and folders.
        /// </summary>
        private const int FilesAndFolderPosition = 0;

        /// <summary>
        /// Index for <see cref="ButtonTabPage"/> tab page for exchange mail.
        /// </summary>
        private const int ExchangeMailPosition = 1;

        /// <summary>
        /// Index for <see cref="ButtonTabPage"/> tab page for share point.
        /// </summary>
        private const int SharePointPosition = 2;

        /// <summary>
        /// Window message on which the form activates itself.
        /// </summary>
        private const int WM_ACTIVATEAPP = 0x4A;

        #endregion Private Constant Fields

        #region Private Fields

        /// <summary>
        /// Used to check message before form is shown.
        /// </summary>
        private bool _isLayoutCalled;

        /// <summary>
        /// Stores the list of passwords that had been used to access the Encrypted backup image.
        /// </summary>
        private readonly List<SecureString> _pwdList = new List<SecureString>();

        /// <summary>
        /// If outlook is installed on the system.
        /// </summary>
        private bool _isOutlookInstalled = true;

        /// <summary>
        /// Recent file list menu.
        /// </summary>
        MruStripMenuInline _inlineStripMenu = null;

        /// <summary>
        /// Command-line arguments kept for OnMainFormShown, which loads only the first one that
        /// matches its path pattern; null or empty means the open dialog is shown instead.
        /// </summary>
        private readonly string[] _args;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm" /> class.
        /// </summary>
        public MainForm(string[] args)
        {
            // Runs before InitializeComponent so that the ComponentResourceManager calls made
            // there, which look up resources for the current UI culture, get the culture set here.
            this.SetCulture();

            // Creates the designer controls; everything after this point relies on the menu items
            // and tab pages existing.
            this.InitializeComponent();

            // Needs the menu items created just above; it sets their drop-down direction from the
            // system menu alignment setting, and menuStatusStrip_ItemClicked repeats it on every
            // menu click.
            this.SetHandedness();

            // Localize the tab titles and menu texts.
            this.Localize();

            // Set console icons.
            this.BindConsoleIcon();

            // Only stored here; the arguments are acted on once the form is shown, after the
            // feature flags and the startup checks have run.
            _args = args;
        }

        #endregion Constructor

        #region Private Methods

        #region Miscellaneous

        /// <summary>
        /// Copies the current formatting culture into the UI culture so resource lookups follow it;
        /// if creating the CultureInfo by name throws, en-US is used instead and the exception is
        /// only written to the debug log.
        /// </summary>
        private void SetCulture()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(CultureInfo.CurrentCulture.Name);
            }
            catch (Exception culturException)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                DebugController.OutputDebugInfo(culturException.ToString());
            }
        }
        /// <summary>
        /// Sets the console icon.
        /// </summary>
        private void BindConsoleIcon()
        {
            // The same App resource icon is set on the theme's title bar and on the form itself,
            // and OnConnectToolStripMenuItemClick reuses the form's Icon for its browse dialog.
            UI.Themes.Enterprise.TitleBarIcon = Resources.App;
            this.Icon = Resources.App;
        }

        /// <summary>
        /// Listens to window messages.
        /// </summary>
        /// <param name="message">Window message that is received.</param>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message message)
        {
            // Only the message number held in WM_ACTIVATEAPP is acted on: the form calls Activate
            // to bring itself forward. Every message, handled or not, still goes on to
            // base.WndProc, so normal processing is kept.
            switch (message.Msg)
            {
                case WM_ACTIVATEAPP:
                    {
                        this.Activate();
                        break;
                    }
            }

            // pass the information to the base class for further processing.
            base.WndProc(ref message);
        }

        /// <summary>
        /// Localizes the tab titles and menu texts.
        /// </summary>
        private void Localize()
        {
            // Overwrites the literal titles the designer gave the tab pages with resource strings
            // for the current UI culture; the View menu items use the separate HotKeys resources
            // rather than the tab titles.
            this.filesFoldersButtonTabPage.Title = Resources.FilesAndFolders;
            this.exchangeMailButtonTabPage.Title = Resources.ExchangeMail;
            this.sharePointButtonTabPage.Title = Resources.SharePointDocuments;

            this.filesAndFoldersToolStripMenuItem.Text =
                Resources.FilesAndFoldersHotKeys;

            this.exchangeMailToolStripMenuItem.Text =
                Resources.ExchangeMailHotKeys;

            this.sharePointToolStripMenuItem.Text =
                Resources.SharePointDocumentsHotKeys;
        }
        #endregion Miscellaneous

        #region Callbacks

        /// <summary>
        /// Sets the appropiate text on the status bar based on the state.
        /// </summary>
        /// <param name="currentState"><see cref="CurrentState"/>.</param>
        private void StateChangeCallback(CurrentState currentState)
        {
            // Forwards with an empty message, so states whose text is formatted with msg,
            // Searching and SearchCompleted, get String.Empty inserted when they are reported
            // through this overload.
            StateChangeMessageCallback(currentState, String.Empty);
        }

        /// <summary>
        /// Sets the appropriate text on the status bar based on the state.
        /// </summary>
        /// <param name="currentState"><see cref="CurrentState"/>.</param>
        /// <param name="msg">Message to be displayed on the status bar.</param>
        private void StateChangeMessageCallback(CurrentState currentState, string msg)
        {
            // Each long task starts with StartTask and ends with TaskComplete, called with the
            // same resource text. Mounting, repairing and opening the store are chained, so each
            // completion starts the next step. Any state not listed here leaves the status bar
            // unchanged.
            switch (currentState)
            {
                case CurrentState.MountingVolume:
                        this.appStatusBar.StartTask(Resources.MountingVolumes);
                        break;

                case CurrentState.MountVolumeComplete:
                        this.appStatusBar.TaskComplete(Resources.MountingVolumes);
                        this.appStatusBar.StartTask(Resources.RepairingStore);
                        break;

                case CurrentState.RepairingStoreComplete:
                        this.appStatusBar.TaskComplete(Resources.RepairingStore);
                        this.appStatusBar.StartTask(Resources.OpeningStore);
                        break;

                case CurrentState.OpeningStoreComplete:
                        this.appStatusBar.TaskComplete(Resources.OpeningStore);
                        break;

                case CurrentState.Cancelled:
                        this.appStatusBar.StartTask(Resources.Cancelling);
                        break;

                case CurrentState.LoadingMailboxes:
                        this.appStatusBar.StartTask(Resources.LoadingMailboxes);
                        break;

                case CurrentState.LoadingMailboxesComplete:
                        this.appStatusBar.TaskComplete(Resources.LoadingMailboxes);
                        break;

                case CurrentState.LoadingMailStore:
                        this.appStatusBar.StartTask(Resources.LoadingMessages);
                        break;

                case CurrentState.LoadingMailStoreComplete:
                        this.appStatusBar.TaskComplete(Resources.LoadingMessages);
                        break;

                case CurrentState.LoadingFile:
                        this.appStatusBar.StartTask(Resources.LoadingFile);
                        break;

                case CurrentState.LoadingFileComplete:
                        this.appStatusBar.TaskComplete(Resources.LoadingFile);
                        // Finishing a file load also shows the SaveChangesWarning text as a
                        // warning, besides ending the loading task.
                        this.appStatusBar.DisplayWarning(Resources.SaveChangesWarning);
                        break;

                case CurrentState.LoadingRecoveryPointFolder:
                        this.appStatusBar.StartTask(Resources.LoadingRecoveryPointFolder);
                        break;

                case CurrentState.LoadingRecoveryPointComplete:
                        this.appStatusBar.TaskComplete(Resources.LoadingRecoveryPointFolder);
                        break;

                case CurrentState.Searching:
                        // The search text is inserted into the Searching format; SearchCompleted
                        // formats it again with its own msg before calling TaskComplete. For
                        // example, Searching with msg "budget" followed by SearchCompleted with
                        // "budget" ends with the same formatted text the task started with.
                        this.appStatusBar.StartTask(string.Format(Resources.Searching, msg));
                        break;

                case CurrentState.SearchCompleted:
                        this.appStatusBar.TaskComplete(string.Format(Resources.Searching, msg));
                        this.appStatusBar.DisplayMessage(Resources.SearchComplete);
                        break;

                case CurrentState.EnableUserInput:
                        // EnableUserInput and Ready both clear the bar, removing any task, message
                        // or warning still shown.
                        this.appStatusBar.Clear();
                        break;

                case CurrentState.Ready:
                        this.appStatusBar.Clear();
                        break;
            }
        }

        #endregion Callbacks

        #region Methods

        /// <summary>
        /// Sets the status bar.
        /// </summary>
        /// <param name="bShow">True to show the status bar, false to hide it.</param>
        private void ShowStatusBar(bool bShow)
        {
            // Keeps the View menu check mark and the bar's visibility in step;
            // OnMainFormFormClosing saves appStatusBar.Visible and OnMainFormLoad passes the saved
            // value back through this method.
            this.statusBarToolStripMenuItem.Checked = bShow;
            this.appStatusBar.Visible = bShow;
        }

        /// <summary>
        /// Changes the color of UI elements for high contrast themes
        /// </summary>
        private void HighContrast()
        {
            // Called once from OnMainFormLoad, after the label's background has been set there;
            // only the backup date label's text colour changes, and only while high contrast is
            // active.
            if (SystemInformation.HighContrast)
            {
                this.backupDateLabel.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Display Exchange/Sharepoint/FileFolder ToolStripMenuItem based on tab index
        /// </summary>
        /// <param name="index">Index of the tab</param>
        private void ActivateRestoreViewItem(int index)
        {
            // All three View menu checks are cleared first, so at most one ends up checked, and
            // none if the page matches none of the three pages.
            this.filesAndFoldersToolStripMenuItem.Checked = false;
            this.exchangeMailToolStripMenuItem.Checked = false;
            this.sharePointToolStripMenuItem.Checked = false;

            // The incoming index is a position among the pages that are present, and it shifts
            // when PerformRTCOperation or RefreshRTCOperation removes pages; comparing page
            // objects maps it back to the fixed constants. For example, with files and folders
            // removed, exchange mail sits at position 0 and is remapped to ExchangeMailPosition
            // (1).
            ButtonTabPage buttontabPage = this.parentButtonTab.Pages[index];
            if (buttontabPage.Equals(this.filesFoldersButtonTabPage))
            {
                this.filesAndFoldersToolStripMenuItem.Checked = true;
                index = FilesAndFolderPosition;
            }
            else if (buttontabPage.Equals(this.exchangeMailButtonTabPage))
            {
                this.exchangeMailToolStripMenuItem.Checked = true;
                index = ExchangeMailPosition;
            }
            else if (buttontabPage.Equals(this.sharePointButtonTabPage))
            {
                this.sharePointToolStripMenuItem.Checked = true;
                index = SharePointPosition;
            }

            // With no recovery points loaded only the menu checks change and no view is given a
            // point.
            if (this.backupDateComboBox.Items.Count <= 0)
            {
                return;
            }

            // The selected combo item is the RecoveryPoint given to the view of the active tab;
            // both loaders select index 0 right after binding a non-empty folder.
            RecoveryPoint recoveryPoint =
                (RecoveryPoint)this.backupDateComboBox.Items[this.backupDateComboBox.SelectedIndex];

            switch (index)
            {
                case FilesAndFolderPosition:
                    this.SetFilesAndFoldersRecoveryPoint(recoveryPoint);
                    break;

                case ExchangeMailPosition:
                    // Exchange mail gets a recovery point only when RunStartupChecks found Outlook
                    // installed; otherwise an error dialog appears each time this tab is activated
                    // while points are loaded.
                    if (this._isOutlookInstalled)
                    {
                        this.SetExchangeMailRecoveryPoint(recoveryPoint);
                    }
                    else
                    {
                        ErrorDlg.ShowErrorDlg(ErrorList.OutlookNotInstalled);
                    }

                    break;

                // SharePoint gets the selected point directly, and its setter also resets the
                // status to Ready.
                case SharePointPosition:
                    this.SetSharePointRecoveryPoint(recoveryPoint);
                    break;
            }
         }

        /// <summary>
        /// Callback to verify the password of the current Recovery point.
        /// </summary>
        /// <param name="recoveryPoint">Recovery point to be verified.</param>
        /// <returns>Password entered.</returns>
        private SecureString VerifyPasswordForCallback(V2iFile recoveryPoint)
        {
            SecureString password;
            // Passwords already entered in this session are tried first, so a set of images
            // sharing one password prompts only once; the first password that VerifyPassword
            // accepts is returned without showing any dialog.
            foreach (SecureString pwd in this._pwdList)
            {
                if (recoveryPoint.VerifyPassword(pwd))
                {
                    return pwd;
                }
            }

            password = null;
            // The user is asked only when no cached password fits. A non-null password from an OK
            // dialog is added to the cache for later images. Cancelling, or an OK that gives a
            // null password, returns null to the caller.
            PasswordDlg passwordDialog = new PasswordDlg(recoveryPoint);
            if (passwordDialog.ShowDialog(this) == DialogResult.OK)
            {
                password = passwordDialog.GetPassword();
                if (password != null)
                {
                    _pwdList.Add(password);
                }
            }

            return password;
        }

        /// <summary>
        /// Closes the already mounted recoverypoint folder.
        /// </summary>
        private void CloseRecoveryPointFolder()
        {
            // The three views are closed first. The dismount reads the selected item from the
            // combo box, so it has to happen before DataSource is set to null.
            this.exchangeMailRestoreView.Close();
            this.fileRestoreView.Close();
            this.sharePointRestoreView.Close();

            // DismountAll is called only on the selected point, and only when something is bound
            // and selected.
            if (this.backupDateComboBox.Items.Count > 0 && this.backupDateComboBox.SelectedIndex >= 0)
            {
                ((RecoveryPoint)this.backupDateComboBox.Items[backupDateComboBox.SelectedIndex]).DismountAll();
            }

            // Reset to -1 so that selecting index 0 in the next loaded folder counts as a change
            // in OnBackupDateComboBoxSelectedIndexChanged; without it a new folder would skip its
            // first selection whenever the old one also had index 0 selected.
            _lastBackupDateIndex = -1;
            // Clearing DataSource raises OnBackupDateComboBoxDataSourceChanged, which empties
            // Items, so Items.Count reads zero afterwards and the Close menu item and
            // ActivateRestoreViewItem treat nothing as loaded.
            this.backupDateComboBox.DataSource = null;

            // Cached passwords are disposed and dropped with the folder, so the next folder starts
            // with an empty cache and prompts again.
            foreach (SecureString pwd in this._pwdList)
            {
                pwd.Dispose();
            }

            this._pwdList.Clear();
        }

        /// <summary>
        /// Runs the Startup checks like if Outlook is installed or not.
        /// </summary>
        private void RunStartupChecks()
        {
            // _isOutlookInstalled starts true and is set to false only here, on a negative check;
            // the warning stays on the status bar until a later state clears it.
            if (!StartupCheckController.IsOutlookInstalled())
            {
                this.appStatusBar.DisplayWarning(Resources.OutlookNotInstalled);
                this._isOutlookInstalled = false;
            }
        }

        /// <summary>
        /// Raised when any of the MRU menu item is clicked
        /// </summary>
        /// <param name="number">Number of MRU menu item clicked</param>
        /// <param name="fileName">Name of the file clicked</param>
        private void OnFileNameMenuListClick(int number, string fileName)
        {
            // A missing file is handled by its location. For a UNC directory only the directory is
            // validated with IsValidUNCPath, and loading goes on if that passes even though
            // File.Exists was false. For any other path a not-found error is shown and nothing
            // loads.
            if (!File.Exists(fileName))
            {
                String path = Path.GetDirectoryName(Path.GetFullPath(fileName));

                if (path.StartsWith(@"\\"))
                {
                    if (!(UIControlUtil.IsValidUNCPath(path, this.Handle)))
                    {
                        return;
                    }
                }
                else
                {
                    ErrBox.Show(string.Format(Resources.FileNotFound, fileName));
                    return;
                }
            }

            // The clicked entry moves to the top of the recent list before loading, whether or not
            // the load then succeeds.
            _inlineStripMenu.SetMenuAsFirstItem(number);
            this.LoadRecoveryPoints(fileName);
        }

        /// <summary>
        /// Displays SearchRecoveryPoints dialog and opens the selected record 
        /// </summary>
        private void SearchRecoveryPoints()
        {
            OpenRecoveryPointsDlg openRecoveryPointsDlg = new OpenRecoveryPointsDlg();
            // Preselects the exchange option when the exchange mail position is selected.
            if (parentButtonTab.SelectedIndex == ExchangeMailPosition)
                openRecoveryPointsDlg.IsExchangeRecoveryOptionSelected = true;
            else
                openRecoveryPointsDlg.IsExchangeRecoveryOptionSelected = false;

            // Centred on the main form. On OK the dialog's Tag tells what was chosen: a string is
            // a single file path and an IV2iImageInfo array is a set of located images. Any other
            // Tag is ignored.
            openRecoveryPointsDlg.StartPosition = FormStartPosition.CenterParent;
            if (openRecoveryPointsDlg.ShowDialog(this) == DialogResult.OK)
            {
                object tag = openRecoveryPointsDlg.Tag;
                if (tag is string)
                {
                    // Only path selections go into the recent list, which is written to the
                    // registry at once; the recent-file item and its separator become visible once
                    // the list has entries.
                    _inlineStripMenu.AddMRUMenuItem(tag.ToString());
                    _inlineStripMenu.SaveToRegistry();
                    this.fileToolStripSeparator1.Visible = this.recentFileToolStripMenuItem.Visible = _inlineStripMenu.NumEntries != 0;
                    this.LoadRecoveryPoints(tag.ToString());
                }
                else if (tag is IV2iImageInfo[])
                {
                    this.LoadRecoveryPoints((IV2iImageInfo[])tag);
                }
            }
        }

        /// <summary>
        /// Loads the recoverypoint for the given array of IV2iImageInfo components.
        /// </summary>
        /// <param name="recoveryPoints">The recovery points to be loaded.</param>
        private void LoadRecoveryPoints(IV2iImageInfo[] recoveryPoints)
        {
            // The wait cursor and status text are set, and DoEvents lets them paint before the
            // blocking work below, since all of it runs on the UI thread.
            this.Cursor = Cursors.WaitCursor;
            this.StateChangeCallback(CurrentState.LoadingRecoveryPointFolder);
            Application.DoEvents();

            try
            {
                // Closing first dismounts the previous selection, disposes cached passwords and
                // unbinds the combo box, so a load that stops early leaves nothing loaded rather
                // than the old folder.
                this.CloseRecoveryPointFolder();
                RecoveryPointFolder recoveryPointFolder = new RecoveryPointFolder();
                RecoveryPointFolder.ErrorCode processResult;
                if ((recoveryPoints != null) && (recoveryPoints.Length > 0))
                {
                    try
                    {
                        // We only need to check whether the first recoverypoint is accessible or not
                        // since all the recoverypoints will be available at the same location.
                        DebugController.OutputDebugInfo(string.Format("Location is - '{0}'", recoveryPoints[0].FilePath));

                        // An empty path on the first image stops the load with a message; this
                        // return sets the status to Ready and skips the
                        // LoadingRecoveryPointComplete call at the end.
                        if (string.IsNullOrEmpty(recoveryPoints[0].FilePath))
                        {
                            MsgBox.Show(Resources.NoRecoveryPointAvaliable);
                            DebugController.OutputDebugInfo(string.Format("Location '{0}' is NOT accessible. Stopping further execution.", recoveryPoints[0].FilePath));
                            this.Cursor = Cursors.Default;
                            StateChangeCallback(CurrentState.Ready);
                            return;
                        }

                        string location = Path.GetDirectoryName(recoveryPoints[0].FilePath);

                        // Drive-letter locations are not checked here. A UNC location is validated
                        // against this window's handle and, if rejected, the load stops with only
                        // a debug log entry.
                        if (!string.IsNullOrEmpty(location) && location.StartsWith(@"\\"))
                        {
                            if (UIControlUtil.IsValidUNCPath(location, this.Handle))
                            {
                                DebugController.OutputDebugInfo(string.Format("Location '{0}' is accessible.", location));
                            }
                            else
                            {
                                DebugController.OutputDebugInfo(string.Format("Location '{0}' is NOT accessible. Stopping further execution.", location));
                                this.Cursor = Cursors.Default;
                                StateChangeCallback(CurrentState.Ready);
                                return;
                            }
                        }
                    }
                    catch (ArgumentException argumentException)
                    {
                        // Path errors from GetDirectoryName are only logged; the load then goes on
                        // to Initialize with the same images.
                        DebugController.OutputDebugInfo(string.Format("Error - {0}.", argumentException.Message));
                    }
                    catch (PathTooLongException pathTooLongException)
                    {
                        DebugController.OutputDebugInfo(string.Format("Error - {0}.", pathTooLongException.Message));
                    }
                }

                // Initialize receives VerifyPasswordForCallback, so any encrypted image can bring
                // up the password dialog during this call, after the cached passwords have been
                // tried.
                processResult = recoveryPointFolder.Initialize(recoveryPoints,
                    this.VerifyPasswordForCallback);
                if ((recoveryPoints != null) && (recoveryPoints.Length > 0))
                {
                    // The global recovery point path becomes the first image's path once
                    // Initialize has returned, whatever its result.
                    GlobalSettings.Instance.RecoveryPointPath = recoveryPoints[0].FilePath;
                }

                // A backup in progress and a cancelled initialization both stop before binding,
                // leaving the combo box empty from the earlier close; only the backup case shows a
                // message.
                if (processResult == RecoveryPointFolder.ErrorCode.BackupInProgress)
                {
                    MsgBox.Show(Resources.BackupInProgress, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }

                if (processResult == RecoveryPointFolder.ErrorCode.Cancel)
                {
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }

                this.Cursor = Cursors.Default;
                // An empty folder shows an error but is still bound below, so the combo box ends
                // with no items and no view gets a recovery point.
                if (recoveryPointFolder.Count == 0)
                {
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Resources.NoVersionInfo);
                }

                // Binding and selecting index 0 raise OnBackupDateComboBoxSelectedIndexChanged;
                // because _lastBackupDateIndex was reset to -1, index 0 is handled and its point
                // goes to the active tab's view.
                this.backupDateComboBox.DataSource = recoveryPointFolder;
                if (this.backupDateComboBox.Items.Count > 0)
                {
                    this.backupDateComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }

            // Also reached after any other failure in the block above, which is shown in an error
            // box.
            StateChangeCallback(CurrentState.LoadingRecoveryPointComplete);
            // The cursor is reset here on the normal path and after a caught exception; the early
            // returns above reset it themselves.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Load recovery points for the given file name.
        /// </summary>
        /// <param name="fileName">The file for which recovery points have to be loaded.</param>
        private void LoadRecoveryPoints(string fileName)
        {
            this.Cursor = Cursors.WaitCursor;
            this.StateChangeCallback(CurrentState.LoadingRecoveryPointFolder);
            Application.DoEvents();

            try
            {
                this.CloseRecoveryPointFolder();
                RecoveryPointFolder recoveryPointFolder = new RecoveryPointFolder();
                // Same sequence as the image-array overload, except that the path is first opened
                // as an Sv2iFile, and its Initialize result decides whether to go on.
                Sv2iFile sv2iFile = new Sv2iFile(fileName);
                Sv2iFile.ErrorCode fileInitResult = sv2iFile.Initialize();
                RecoveryPointFolder.ErrorCode processResult;
                // A missing or corrupt file is reported with the product name as caption and stops
                // before any folder initialization; any other result records the path as the
                // global recovery point path.
                if (fileInitResult == Sv2iFile.ErrorCode.FileNotFound)
                {
                    string error = string.Format(Resources.FileNotFound, fileName);
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, error);
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }
                else if (fileInitResult == Sv2iFile.ErrorCode.FileCorrupt)
                {
                    string error = string.Format(Resources.FileCorrupt, fileName);
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, error);
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }
                else
                {
                    GlobalSettings.Instance.RecoveryPointPath = fileName;
                }

                // The Sv2iFile overload of Initialize also uses VerifyPasswordForCallback for
                // encrypted images, sharing the same password cache.
                processResult = recoveryPointFolder.Initialize(sv2iFile, VerifyPasswordForCallback);
                if (processResult == RecoveryPointFolder.ErrorCode.BackupInProgress)
                {
                    MsgBox.Show(Resources.BackupInProgress, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }

                if (processResult == RecoveryPointFolder.ErrorCode.Cancel)
                {
                    this.Cursor = Cursors.Default;
                    StateChangeCallback(CurrentState.Ready);
                    return;
                }

                this.Cursor = Cursors.Default;
                if (recoveryPointFolder.Count == 0)
                {
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Resources.NoVersionInfo);
                }

                // As in the other overload, binding a folder and selecting index 0 hands its first
                // point to the active view through the selection handler.
                this.backupDateComboBox.DataSource = recoveryPointFolder;
                if (this.backupDateComboBox.Items.Count > 0)
                {
                    this.backupDateComboBox.SelectedIndex = 0;
                }
            }
            catch (FileSystemNotSupportedException fSNotSupportedException)
            {
                // A file system that cannot be mounted is reported through
                // ReportMountOperationsFailure with the error details carried by the exception,
                // instead of the generic error box used for other exceptions.
                DebugController.OutputDebugInfo("FileSystemNotSupportedException exception occured while mounting the image.");
                UIControlUtil.ReportMountOperationsFailure(fSNotSupportedException.MountErrorInfo);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }

            StateChangeCallback(CurrentState.LoadingRecoveryPointComplete);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets the Sharepoint RecoveryPoint
        /// </summary>
        /// <param name="recoveryPoint">Recovery Point to be set.</param>
        private void SetSharePointRecoveryPoint(RecoveryPoint recoveryPoint)
        {
            // The SharePoint view gets both callbacks and the single selected point; the status is
            // then set to Ready, whatever the view did.
            this.sharePointRestoreView.SetRecoveryPoint(
                new StateChangeCallbackDelegate(this.StateChangeCallback),
                new StateChangeMessageCallbackDelegate(this.StateChangeMessageCallback),
                recoveryPoint);

            this.StateChangeCallback(CurrentState.Ready);
        }

        /// <summary>
        /// Sets the Filesandfolder RecoveryPoint
        /// </summary>
        /// <param name="recoveryPoint">Recovery Point to be set.</param>
        private void SetFilesAndFoldersRecoveryPoint(RecoveryPoint recoveryPoint)
        {
            // Unlike the other views, files and folders gets the whole folder. The point passed in
            // is not used; the folder's default is set to the selected index, and the view is
            // handed the folder.
            RecoveryPointFolder recoveryPointFolder = this.backupDateComboBox.DataSource as RecoveryPointFolder;
            recoveryPointFolder.SetDefaultRecoveryPoint(this.backupDateComboBox.SelectedIndex);
            this.fileRestoreView.SetRecoveryPoint(
                new StateChangeCallbackDelegate(this.StateChangeCallback),
                new StateChangeMessageCallbackDelegate(this.StateChangeMessageCallback),
                recoveryPointFolder);
        }

        /// <summary>
        /// Sets the Exchangemail RecoveryPoint
        /// </summary>
        /// <param name="recoveryPoint">Recovery Point to be set.</param>
        private void SetExchangeMailRecoveryPoint(RecoveryPoint recoveryPoint)
        {
            // Exchange mail gets only the plain state callback. When SetRecoveryPoint returns
            // anything other than OK, the status is reset to Ready here; on OK the view is left to
            // report its own states.
            if (this.exchangeMailRestoreView.SetRecoveryPoint(
                new StateChangeCallbackDelegate(this.StateChangeCallback),
                recoveryPoint) != DialogResult.OK)
            {
                this.StateChangeCallback(CurrentState.Ready);
            }
        }

        /// <summary>
        /// Applies the feature flags once at load: each disallowed feature loses its tab page and
        /// View menu item, and the connect item is removed from the File menu.
        /// </summary>
        private void PerformRTCOperation()
        {
            if (!RTCController.AllowDedupe)
            {
                fileToolStripMenuItem.DropDownItems.Remove(connectToolStripMenuItem);
            }
            if (!RTCController.AllowFilesAndFolders)
            {
                this.parentButtonTab.Remove(this.filesFoldersButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Remove(this.filesAndFoldersToolStripMenuItem);
            }
            if (!RTCController.AllowExchangeMail)
            {
                this.parentButtonTab.Remove(this.exchangeMailButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Remove(this.exchangeMailToolStripMenuItem);
            }
            if (!RTCController.AllowSharePoint)
            {
                this.parentButtonTab.Remove(this.sharePointButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Remove(this.sharePointToolStripMenuItem);
            }

            // With every page removed there is nothing to select, so the saved index is ignored.
            if (this.parentButtonTab.Pages.Count <= 0)
            {
                return;
            }

            // The saved tab index is a position among the pages that remain. A negative index, or
            // one above the page count, becomes 0; an index equal to the count passes that check
            // but fails the next, so no page is selected here. With two pages left, a saved 3
            // selects page 0 and a saved 1 selects page 1.
            int index = Settings.Default.UserSelectedTabPageIndex;
            if (index < 0 || index > this.parentButtonTab.Pages.Count)
            {
                index = 0;
            }

            if (this.parentButtonTab.Pages.Count > index)
            {
                this.parentButtonTab.SelectedPage = this.parentButtonTab.Pages[index];
            }
        }

        private void RefreshRTCOperation()
        {
            // The current tab position is stored first so it can be applied again after pages are
            // added or removed below.
            Settings.Default.UserSelectedTabPageIndex = this.parentButtonTab.SelectedIndex;
            // Reloads the feature flags; a missing or corrupt file closes the main window, as it
            // does at startup.
            RTCController.LoadRTC();
            if (RTCController.RTCFileStatus == RTCFileStatus.NotFound)
            {
                ErrBox.Show(Resources.RTCNotFound);
                this.Close();
                return;
            }
            else if (RTCController.RTCFileStatus == RTCFileStatus.Corrupted)
            {
                ErrBox.Show(Resources.RTCCorrupted);
                this.Close();
                return;
            }

            // Here the connect item's visibility follows the flag, while PerformRTCOperation
            // removes the item from the menu instead.
            this.connectToolStripMenuItem.Visible = RTCController.AllowDedupe;

            // Pages are removed only when present and added only when missing, so refreshing again
            // with the same flags changes nothing. A restored files-and-folders page goes back to
            // position 0, and its menu item to index 2, after the versions item and its separator.
            if (!RTCController.AllowFilesAndFolders && this.parentButtonTab.Pages.Contains(this.filesFoldersButtonTabPage))
            {
                this.parentButtonTab.Remove(this.filesFoldersButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Remove(this.filesAndFoldersToolStripMenuItem);
            }
            else if (RTCController.AllowFilesAndFolders && !this.parentButtonTab.Pages.Contains(this.filesFoldersButtonTabPage))
            {
                this.parentButtonTab.Add(FilesAndFolderPosition, this.filesFoldersButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Insert(FilesAndFolderPosition + 2, this.filesAndFoldersToolStripMenuItem);
            }

            if (!RTCController.AllowExchangeMail && this.parentButtonTab.Pages.Contains(this.exchangeMailButtonTabPage))
            {
                this.parentButtonTab.Remove(this.exchangeMailButtonTabPage);
                this.viewToolStripMenuItem.DropDownItems.Remove(this.exchangeMailToolStripMenuItem);
            }
            else if (RTCController.AllowExchangeMail && !this.parentButtonTab.Pages.Contains(this.exchangeMailButtonTabPage))
            {
                // Exchange mail goes to position 1, after files and folders, when that page
                // exists, and to 0 otherwise. Its menu item goes to index 3, after the files item,
                // or to index 2 when the files item is absent.
                if (this.parentButtonTab.Pages.Contains(this.filesFoldersButtonTabPage))
                {
                    this.parentButtonTab.Add(ExchangeMailPosition, this.exchangeMailButtonTabPage);
                }
                else
                {
                    this.parentButtonTab.Add(FilesAndFolderPosition, this.exchangeMailButtonTabPage);
                }

                if (this.viewToolStripMenuItem.DropDownItems.Contains(this.filesAndFoldersToolStripMenuItem))
                {
                    this.viewToolStripMenuItem.DropDownItems.Insert(ExchangeMailPosition + 2, this.exchangeMailToolStripMenuItem);
                }
                else
                {
                    this.viewToolStripMenuItem.DropDownItems.Insert(ExchangeMailPosition + 1, this.exchangeMailToolStripMenuItem);
                }
            }

            if (this.parentButtonTab.Pages.Count <= 0)
            {
                return;
            }

            // The saved position is applied to the new page list; an index above the count falls
            // back to 0, and an index equal to the count leaves the tab control's own selection.
            int index = Settings.Default.UserSelectedTabPageIndex;
            if (index > this.parentButtonTab.Pages.Count)
            {
                index = 0;
            }

            if (this.parentButtonTab.Pages.Count > index)
            {
                this.parentButtonTab.SelectedPage = this.parentButtonTab.Pages[index];
            }
        }

        #endregion Methods

        #region Events

        #region Form events

        /// <summary>
        /// Performs the initialization that are required before teh form is displayed to the end user.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnMainFormLoad(object sender, EventArgs e)
        {
            try
            {
                // The window title comes from the product description held in GlobalSettings.
                this.Text = GlobalSettings.Instance.ProductInfo.Description;
                this.backupDateLabel.BackColor = ColorTranslator.FromHtml("#E5E1E0");

                // Any failure while asking whether LiveUpdate is installed simply hides its menu
                // item.
                try
                {
                    // Check if LiveUpdate is enabled.
                    runLiveUpdateToolStripMenuItem.Visible = LiveUpdate.IsLiveUpdateInstalled;
                }
                catch
                {
                    runLiveUpdateToolStripMenuItem.Visible = false;
                }
                // Records this window's handle, cast to int, as a property on the window through
                // Win32NativeManager before RemoteCallback.CreateRemoteConfiguration is called.
                Win32NativeManager.SetProp(this.Handle, (int)this.Handle);
                RemoteCallback.CreateRemoteConfiguration();

                // apply the autolayout for control
                ControlAligner controlAligner = new ControlAligner();
                controlAligner.AddControls(backupDateLabel, backupDateComboBox);
                controlAligner.LayoutColumn2();

                // apply personalization settings
                this.ShowStatusBar(Settings.Default.StatusBarVisible);

                // Setup the recent file list
                string productName = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location);
                // The recent-file list uses a registry key that includes the entry assembly's file
                // name without extension. For an executable named Restore.exe the key ends in
                // \Restore\Recent File List, so renaming the executable starts an empty list.
                String registryRootPath = @"SOFTWARE\Gardetec\" + productName + @"\Recent File List";

                // OnFileNameMenuListClick handles clicks on the list's entries; the recent item
                // and its separator stay hidden while the list is empty.
                _inlineStripMenu = new MruStripMenuInline(recentFileToolStripMenuItem, new MruStripMenu.ClickedHandler(OnFileNameMenuListClick), registryRootPath);
                this.fileToolStripSeparator1.Visible = this.recentFileToolStripMenuItem.Visible = _inlineStripMenu.NumEntries != 0;

                this.HighContrast();
                // Feature flags are applied last, after the menus and recent list exist, because
                // this removes pages and menu items and then selects the saved tab.
                this.PerformRTCOperation();
            }
            catch (ConfigurationErrorsException configEx)
            {
                // Reading user Settings throws ConfigurationErrorsException when the user config
                // file is corrupt; the file name is taken from the inner exception when it is also
                // a ConfigurationErrorsException, otherwise from the outer one.
                string fileName = string.Empty;
                ConfigurationErrorsException innerConfigEx = configEx.InnerException as ConfigurationErrorsException;
                if (innerConfigEx != null)
                {
                    fileName = innerConfigEx.Filename;
                }
                else
                {
                    fileName = configEx.Filename;
                }

                // When the OK-only message returns OK, the named file is deleted if it exists and
                // Settings is reloaded. The process is then killed outright, so FormClosing and
                // its settings save do not run.
                if (MessageBox.Show(Resources.UserConfigFileCorrupted, this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    Settings.Default.Reload();
                }

                Process procCurrent = System.Diagnostics.Process.GetCurrentProcess();
                procCurrent.Kill();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        /// <summary>
        /// Runs the startup checks and opens the recovery points.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnMainFormShown(object sender, EventArgs e)
        {
            try
            {
                // RunStartupChecks runs first; then a missing or corrupt feature-flag file, as
                // reported by RTCController, closes the window before any recovery point is
                // opened.
                RunStartupChecks();
                if (RTCController.RTCFileStatus == RTCFileStatus.NotFound)
                {
                    ErrBox.Show(Resources.RTCNotFound);
                    this.Close();
                    return;
                }
                else if (RTCController.RTCFileStatus == RTCFileStatus.Corrupted)
                {
                    ErrBox.Show(Resources.RTCCorrupted);
                    this.Close();
                    return;
                }

                // Without arguments the open dialog is shown; otherwise only the first argument
                // matching the pattern below is loaded, and the loop stops there.
                if (_args == null || _args.Length == 0)
                {
                    this.SearchRecoveryPoints();
                }
                else
                {
                    // The pattern needs a drive letter with colon, or two backslashes, followed by
                    // backslash-led segments without wildcard or reserved characters.
                    // C:\Backups\disk.sv2i matches: C: is the prefix and \Backups\disk.sv2i the
                    // segment part. A switch such as /silent does not match.
                    Regex pathRegex = new Regex(@"^(([a-zA-Z]\:)|(\\\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");

                    for (int i = 0; i < _args.Length; i++)
                    {
                        if (pathRegex.IsMatch(_args.GetValue(i).ToString()))
                        {
                            LoadRecoveryPoints(_args.GetValue(i).ToString());
                            break;
                        }
                    }
                }
            }
            catch (SystemException systemException)
            {
                // System exceptions are logged and rethrown out of the Shown handler; all other
                // exceptions are shown in an error box, and the form stays open.
                DebugController.OutputDebugInfo("MainForm.OnMainFormShown System Exception: " + systemException.Message);
                throw;
            }
            catch (Exception exception)
            {
                DebugController.OutputDebugInfo("MainForm.OnMainFormShown Exception: " + exception.Message);
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// This is reqired for form Positioning
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnMainFormLayout(object sender, LayoutEventArgs e)
        {
            try
            {
                // Layout fires many times; the flag limits activation and the size restore to the
                // first layout pass.
                if (this._isLayoutCalled)
                {
                    return;
                }

                this._isLayoutCalled = true;
                this.Activate();

                // Reading Settings.AppSize here is why this handler has the same corrupt-config
                // handling as OnMainFormLoad.
                this.Size = Settings.Default.AppSize;
            }

            catch (ConfigurationErrorsException configEx)
            {
                string fileName = string.Empty;
                ConfigurationErrorsException innerConfigEx = configEx.InnerException as ConfigurationErrorsException;
                if (innerConfigEx != null)
                {
                    fileName = innerConfigEx.Filename;
                }
                else
                {
                    fileName = configEx.Filename;
                }

                if (MessageBox.Show(Resources.UserConfigFileCorrupted, this.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    if (!String.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }

                    Settings.Default.Reload();
                }

                Process procCurrent = System.Diagnostics.Process.GetCurrentProcess();
                procCurrent.Kill();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Saves the the global settings before closing the app.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnMainFormFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The folder is closed before the temporary directory is removed. If removal
                // fails, the user may cancel the close, but by then the folder is already closed,
                // and the settings below are still saved.
                this.CloseRecoveryPointFolder();

                if (!GlobalSettings.Instance.RemoveTemporaryDirectory())
                {
                    if (MsgBox.Show(string.Format(Resources.OpenFilesFound, GlobalSettings.Instance.TemporaryDirectory), null, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }

                }

                // Status bar visibility, window size and tab position are written for
                // OnMainFormLoad, OnMainFormLayout and PerformRTCOperation to read on the next
                // start.
                Settings.Default.StatusBarVisible = this.appStatusBar.Visible;
                Settings.Default.AppSize = this.Size;
                Settings.Default.UserSelectedTabPageIndex = this.parentButtonTab.SelectedIndex;
                Settings.Default.Save();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        
        /// <summary>
        /// Handles the key up event of the form.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnMainFormKeyUp(Object sender, KeyEventArgs e)
        {
            try
            {
                // The designer sets KeyPreview, so F5 reaches this handler even while a child
                // control has focus; it runs the same refresh as the View menu's refresh item.
                switch (e.KeyCode)
                {
                    case Keys.F5:
                        //----------------------------------
                        // 'F5' - Refresh RTC 
                        //----------------------------------
                        this.RefreshRTCOperation();
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion Form events

        #region FileToolStripMenuItem events

        /// <summary>
        /// Called before the file menu gets a chance to appear on the screen.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnFileToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            // Close is enabled only while the combo box holds recovery points, which
            // CloseRecoveryPointFolder empties.
            try
            {
                //----------------------------------
                //'Close' Menu item
                //----------------------------------                
                this.closeToolStripMenuItem.Enabled = (this.backupDateComboBox.Items.Count > 0);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Opens a file (if any).
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnOpenToolStripMenuItemClick(Object sender, EventArgs e)
        {
            try
            {
                this.SearchRecoveryPoints();
            }
            catch (SystemException systemException)
            {
                // Same split as OnMainFormShown: system exceptions are logged and rethrown, and
                // other exceptions are shown.
                DebugController.OutputDebugInfo("MainForm.OnOpenToolStripMenuItemClick system exception: " + systemException.Message);
                throw;
            }
            catch (Exception exception)
            {
                DebugController.OutputDebugInfo("MainForm.OnMainFormShown Exception: " + exception.Message);
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Browse for Dedupe files to open.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnConnectToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The connection targets the local computer's entry in the managed computers list.
                string  computerName = ManagedComputers.GetManagedComputers().LocalComputer.Name;
                
                VProConnection gardetecConnection = new VProConnection(new ProtectorAutoClass(), computerName);

                //Connect to the serverComputerName in its connection name field
                gardetecConnection.ConnectComputer();

                // Waits for up to 200 polls of 100 ms, about 20 seconds, pumping messages each
                // time; the browse dialog opens afterwards whether or not the connection
                // succeeded.
                for (int waitCount = 0; waitCount < 200 && !gardetecConnection.IsConnected; waitCount++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

                // The dialog is limited by the resource file filter. On OK the chosen location is
                // read as an IOstLocation, and its Name is loaded as a single path through the
                // string overload of LoadRecoveryPoints.
                DlgOpenStorageFileBrowser dialog = new DlgOpenStorageFileBrowser(gardetecConnection, null,
                    null, Resources.BROWSE_SV2I_FILE_FILTER);

                dialog.Icon = this.Icon;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    IOstLocation ostFile = dialog.ImageLocation as IOstLocation;
                    this.LoadRecoveryPoints(ostFile.Name);
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Closes a file (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnCloseToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // An exception inside CloseRecoveryPointFolder, such as a failing dismount, is
                // shown here, and the steps after the failing one are not run.
                this.CloseRecoveryPointFolder();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
       /// <summary>
       /// Closes the application.
       /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Close goes through OnMainFormFormClosing, which can cancel it.
                this.Close();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion FileToolStripMenuItem events

        #region TaskToolStripMenuItem events

        /// <summary>
        /// Called before the task menu gets a chance to appear on the screen.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnTaskToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // The exchange view updates its own toolstrip first, because the mail branch below
                // reads the enabled state of that toolstrip's first drop-down.
                this.exchangeMailRestoreView.EnableToolStripMenuItems();

                // Items are chosen by comparing the tab position with the fixed constants; on both
                // file-based tabs the mail items are disabled, and on the mail tab the file items
                // are.
                if (this.parentButtonTab.SelectedIndex == FilesAndFolderPosition)
                {
                    this.propertiesToolStripMenuItem.Enabled = this.fileRestoreView.IsFileSelected;
                    this.openFileToolStripMenuItem.Enabled = this.fileRestoreView.IsFileSelected;
                    this.restoreFilesToolStripMenuItem.Enabled = this.fileRestoreView.IsFileChecked;
                    this.recoverMailToolStripMenuItem.Enabled = false;
                    this.viewInOutlookToolStripMenuItem.Enabled = false;
                    this.forwardToolStripMenuItem.Enabled = false;
                }
                else if (this.parentButtonTab.SelectedIndex == SharePointPosition)
                {
                    this.propertiesToolStripMenuItem.Enabled = this.sharePointRestoreView.IsFileSelected;
                    this.openFileToolStripMenuItem.Enabled = this.sharePointRestoreView.IsFileSelected;
                    this.restoreFilesToolStripMenuItem.Enabled = this.sharePointRestoreView.IsFileChecked;
                    this.recoverMailToolStripMenuItem.Enabled = false;
                    this.viewInOutlookToolStripMenuItem.Enabled = false;
                    this.forwardToolStripMenuItem.Enabled = false;
                }
                else if (this.parentButtonTab.SelectedIndex == ExchangeMailPosition)
                {
                    // View in Outlook and Forward need item 2 of the mail view's first drop-down
                    // to be enabled, no busy open or forward thread for that action, and a licence
                    // other than single server. Recover follows the enabled state of the whole
                    // drop-down.
                    bool isSERRLicensed = LicenseController.GetBESRLicense() == BESRLicense.LicenseSingleServer;
                    ToolStripDropDownButton messagesMenu = (ToolStripDropDownButton)exchangeMailRestoreView.exchangeMailRestoreToolStrip.Items[0];
                    this.viewInOutlookToolStripMenuItem.Enabled = messagesMenu.DropDownItems[2].Enabled && !(this.exchangeMailRestoreView.IsOpenMessagesThreadBusy() || isSERRLicensed);
                    this.forwardToolStripMenuItem.Enabled = messagesMenu.DropDownItems[2].Enabled && !(this.exchangeMailRestoreView.IsForwardMessagesThreadBusy() || isSERRLicensed);
                    this.propertiesToolStripMenuItem.Enabled = false;
                    this.openFileToolStripMenuItem.Enabled = false;
                    this.restoreFilesToolStripMenuItem.Enabled = false;
                    this.recoverMailToolStripMenuItem.Enabled = messagesMenu.Enabled;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Restores the selected files (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRestoreFilesToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Dispatch compares page objects, so it does not depend on page positions; on the
                // mail page nothing happens.
                if (this.parentButtonTab.SelectedPage.Equals(this.filesFoldersButtonTabPage))
                {
                    this.fileRestoreView.RestoreFiles();
                }
                else if (this.parentButtonTab.SelectedPage.Equals(this.sharePointButtonTabPage))
                {
                    this.sharePointRestoreView.RestoreFiles();
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Opens a file (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnOpenFileToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (this.parentButtonTab.SelectedPage.Equals(this.filesFoldersButtonTabPage))
                {
                    this.fileRestoreView.OpenFile();
                }
                else if (this.parentButtonTab.SelectedPage.Equals(this.sharePointButtonTabPage))
                {
                    this.sharePointRestoreView.OpenFile();
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Shows properties about a file (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnPropertiesToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (this.parentButtonTab.SelectedPage.Equals(this.filesFoldersButtonTabPage))
                {
                    this.fileRestoreView.DisplayFileProperties();
                }
                else if (this.parentButtonTab.SelectedPage.Equals(this.sharePointButtonTabPage))
                {
                    this.sharePointRestoreView.DisplayFileProperties();
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Recovers email from a mailbox.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRecoverMailToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The mail actions go straight to the exchange view; whether they are available
                // was decided when the Task menu opened.
                this.exchangeMailRestoreView.RecoverEmail();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// View a message in Outlook.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnViewInOutlookToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.exchangeMailRestoreView.ViewMessageInOutlook();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Forwards a message.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnForwardToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.exchangeMailRestoreView.ForwardMessages();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        #endregion TaskToolStripMenuItem events

        #region ViewToolStripMenuItem events

        /// <summary>
        /// Enables / disables various menu items before the menu item ever has a chance to show itself.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnViewToolStripMenuItemDropDownOpening(object sender, EventArgs e)
        {
            try
            {
                // Versions is enabled only on the files page and only when the file view allows
                // it; deleted messages and reading pane are enabled only on the mail page.
                if (this.parentButtonTab.SelectedPage.Equals(this.filesFoldersButtonTabPage))
                {
                    this.versionsToolStripMenuItem.Enabled = this.fileRestoreView.IsVersionEnabled;
                }
                else
                {
                    this.versionsToolStripMenuItem.Enabled = false;
                }

                this.deletedMessagesToolStripMenuItem.Enabled =
                    this.parentButtonTab.SelectedPage.Equals(this.exchangeMailButtonTabPage);

                this.readingPaneToolStripMenuItem.Enabled =
                    this.parentButtonTab.SelectedPage.Equals(this.exchangeMailButtonTabPage);
            }
            
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays a list of versions for a file (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnVersionsToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.fileRestoreView.ShowVersionsDlg();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays files and folders.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnFilesAndFoldersToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Files and folders is at position 0 whenever it is present, because
                // RefreshRTCOperation re-adds it there.
                if (this.parentButtonTab.SelectedPage != this.parentButtonTab.Pages[FilesAndFolderPosition])
                {
                    this.parentButtonTab.SelectedPage = this.parentButtonTab.Pages[FilesAndFolderPosition];
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays exchange mail.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnExchangeMailToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Exchange mail is at position 1 when the files item is in the View menu and at 0
                // otherwise; the menu item stands in for the page because both are added and
                // removed together.
                int index = FilesAndFolderPosition;
                if (this.viewToolStripMenuItem.DropDownItems.Contains(this.filesAndFoldersToolStripMenuItem))
                {
                    index = ExchangeMailPosition;
                }

                if (this.parentButtonTab.SelectedPage != this.parentButtonTab.Pages[index])
                {
                    this.parentButtonTab.SelectedPage = this.parentButtonTab.Pages[index];
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays SharePoint.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnSharePointToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The position counts how many earlier items remain: with both the mail and files
                // items present it is 2, with only one of them 1, and with neither 0.
                int index = FilesAndFolderPosition;
                if (this.viewToolStripMenuItem.DropDownItems.Contains(this.exchangeMailToolStripMenuItem))
                {
                    if (this.viewToolStripMenuItem.DropDownItems.Contains(this.filesAndFoldersToolStripMenuItem))
                    {
                        index = SharePointPosition;
                    }
                    else
                    {
                        index = ExchangeMailPosition;
                    }
                }
                else if (this.viewToolStripMenuItem.DropDownItems.Contains(this.filesAndFoldersToolStripMenuItem))
                {
                    index = ExchangeMailPosition;
                }

                if (this.parentButtonTab.SelectedPage != this.parentButtonTab.Pages[index])
                {
                    this.parentButtonTab.SelectedPage = this.parentButtonTab.Pages[index];
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays deleted messages (if any).
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeletedMessagesToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The check state is set to the opposite of the view's current setting and then
                // passed to the view, so the view's value decides the toggle.
                this.deletedMessagesToolStripMenuItem.Checked = !this.exchangeMailRestoreView.ShowDeletedMessages;
                this.exchangeMailRestoreView.ShowDeletedMessages = this.deletedMessagesToolStripMenuItem.Checked;
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays / hides the CDP reading pane.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnReadingPaneToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Checked means the pane is shown, so HideReadingPane gets the inverse; the
                // designer starts the item checked and the view with HideReadingPane false.
                this.readingPaneToolStripMenuItem.Checked = (!this.readingPaneToolStripMenuItem.Checked);
                this.exchangeMailRestoreView.HideReadingPane = (!this.readingPaneToolStripMenuItem.Checked);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Displays / hides the status bar.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnStatusBarToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Toggles from the bar's actual visibility rather than from the menu check.
                this.ShowStatusBar(!this.appStatusBar.Visible);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Refresh the screen
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRefreshToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Same refresh as pressing F5.
                this.RefreshRTCOperation();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion ViewToolStripMenuItem events

        #region HelpToolStripMenuItem events

        /// <summary>
        /// Displays the help topic for the selected tab.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnHelpSupportToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The help topic is chosen by tab position; any other index, such as -1 with no
                // page selected, opens the general topic.
                if (this.parentButtonTab.SelectedIndex == FilesAndFolderPosition)
                {
                    VPro.GaldaLia.HelpProvider.DisplayHelp("files_and_folders.htm");
                }
                else if (this.parentButtonTab.SelectedIndex == SharePointPosition)
                {
                    VPro.GaldaLia.HelpProvider.DisplayHelp("sharepoint_documents.htm");
                }
                else if (this.parentButtonTab.SelectedIndex == ExchangeMailPosition)
                {
                    VPro.GaldaLia.HelpProvider.DisplayHelp("exchange_mail.htm");
                }
                else
                {
                    VPro.GaldaLia.HelpProvider.DisplayHelp("ch16.htm");
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Launches the Gardetec corporation online page.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnOnlineToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Process.Start is given the URL string from resources and leaves opening it to
                // the system's default handler.
                System.Diagnostics.Process.Start(Resources.GardetecCorportaionOnlineUrl);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Launches the ELNETEC online page.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnELNETECOnlineToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Resources.ELNETECOnlineUrl);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Runs LiveUpdate if it is installed.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnRunLiveUpdateToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // A false result reports a failed launch; any exception is taken to mean
                // LiveUpdate is missing and shows a different message.
                if (!LiveUpdate.LaunchLiveUpdateApplication())
                {
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Resources.LiveUpdateFailed);
                }
            }

            catch (Exception)
            {
                ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Resources.LiveUpdateNotFound);
            }
        }

        /// <summary>
        /// Displays the about dialog box.
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnAboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                AboutDlg dialog = new AboutDlg();
                dialog.ShowDialog(this);
            }

            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion HelpToolStripMenuItem events

        #region Tab PageEvents

        /// <summary>
        /// Activates the respective Tab page
        /// </summary>
        /// <param name="sender">event generator.</param>
        /// <param name="e">Event arguments.</param>
        private void OnButtonTabAfterSwitchPages(object sender, ButtonTab.AfterSwitchPagesEventArgs e)
        {
            try
            {
                // Tab switches pass the new position to ActivateRestoreViewItem, which maps it to
                // a page and hands the selected recovery point to that page's view.
                this.ActivateRestoreViewItem(e.NewIndex);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion Tab PageEvents

        #region backupDateComboBox events

        /// <summary>
        /// Clears the combo box items when its data source is removed.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnBackupDateComboBoxDataSourceChanged(object sender, EventArgs e)
        {
            try
            {
                // Only a cleared data source empties Items; binding a new folder leaves filling
                // the list to the binding.
                if (this.backupDateComboBox.DataSource == null)
                {
                    this.backupDateComboBox.Items.Clear();
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        /// <summary>
        /// Index of the last point handed to the views; -1 means none, and CloseRecoveryPointFolder
        /// sets it back to -1 so the next bind is handled.
        /// </summary>
        private int _lastBackupDateIndex = -1;

        /// <summary>
        /// Updates the Grids with the selected recovery point.
        /// </summary>
        /// <param name="sender">event generator</param>
        /// <param name="e">Event arguments.</param>
        private void OnBackupDateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs only when a folder is bound, a real item is selected and the index differs
                // from the last one handled, so selecting the same date again does nothing.
                if (this.backupDateComboBox.DataSource != null && this.backupDateComboBox.SelectedIndex != _lastBackupDateIndex && this.backupDateComboBox.SelectedIndex >= 0)
                {
                    RecoveryPointFolder recoveryPointFolder = this.backupDateComboBox.DataSource as RecoveryPointFolder;
                    // Every point in the folder is deselected and dismounted before the new one is
                    // used; null entries are skipped.
                    foreach (RecoveryPoint recoveryPoint in recoveryPointFolder)
                    {
                        if (recoveryPoint != null)
                        {
                            recoveryPoint.IsSelected = false;
                            recoveryPoint.DismountAll();
                        }
                    }

                    // The index is recorded before the path check, so a rejected network path
                    // still counts as handled, and picking the same date again does nothing.
                    _lastBackupDateIndex = backupDateComboBox.SelectedIndex;
                    foreach (V2iFile v2iFile in recoveryPointFolder[this.backupDateComboBox.SelectedIndex].V2iFileList)
                    {
                        // Each image file of the chosen point has its directory checked; a UNC
                        // directory that IsValidUNCPath rejects closes the file view and stops,
                        // and no view is given the point.
                        string path = Path.GetDirectoryName(Path.GetFullPath(v2iFile.Name));
                        if (path.StartsWith(@"\\") && !(UIControlUtil.IsValidUNCPath(path, this.Handle)))
                        {
                            this.fileRestoreView.Close();
                            return;
                        }
                    }
                    // The point is handed to the view of the current tab only when all paths pass.
                    this.ActivateRestoreViewItem(this.parentButtonTab.SelectedIndex);
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion OnBackupDateComboBoxSelectedIndexChanged

        #region menuStatusStrip
        /// <summary>
        /// Handedness is reapplied on every top-level menu click, so a change to the system menu
        /// alignment setting is picked up when a menu is clicked.
        /// </summary>
        private void menuStatusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SetHandedness();
        }
        /// <summary>
        /// Gets a value whether to show menu drop from right.
        /// </summary>
        public static bool UserIsRightHanded
        {
            get
            {
                // isRight starts true and is overwritten by SystemParametersInfo; if the call
                // fails, right-handed is assumed.
                bool isRight = true;
                if (SystemParametersInfo(SPI_GETMENUDROPALIGNMENT, 0, ref isRight, 0))
                {
                    return isRight;
                }
                return true;
            }
        }

        private void SetHandedness()
        {
            // Right-handed users get menus that drop below and to the left, others below and to
            // the right; all four top-level menus use the same direction.
            ToolStripDropDownDirection direction =
               UserIsRightHanded ?
            ToolStripDropDownDirection.BelowLeft :
            ToolStripDropDownDirection.BelowRight;

            fileToolStripMenuItem.DropDownDirection = direction;
            viewToolStripMenuItem.DropDownDirection = direction;
            taskToolStripMenuItem.DropDownDirection = direction;
            helpToolStripMenuItem.DropDownDirection = direction;
        }

        /// <summary>
        /// Action code that UserIsRightHanded passes to SystemParametersInfo to read the menu drop
        /// alignment.
        /// </summary>
        private const int SPI_GETMENUDROPALIGNMENT = 0x001B;

        /// <summary>
        /// The output buffer is declared as ref bool for the single read in UserIsRightHanded,
        /// which passes 0 for uParam and fuWinIni.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfo(
           int uAction, // system parameter to get or set
           int uParam,	// depends on action to be taken
           ref bool lpvParam, // depends on action to be taken
           int fuWinIni // user profile update flag
        );
        #endregion
        #endregion Events

        #endregion Private Methods
    }
}
