/*
 * Wraps a Computer record for WPF binding: most properties read or write the wrapped Computer or
 * its ProtectionInfo and raise change notifications, and validation is delegated to the Computer
 * through IDataErrorInfo. A data store, passed to the two-argument constructor, receives saves,
 * and its added, removed and modified events are re-raised from this view model. Save also raises
 * the added or modified event itself after a successful store call. Refresh progress is turned
 * into localized activity text, and the status dialog gets a child view model that follows
 * ProtectionData while it is open. Dispose unsubscribes from the store, then disposes it and the
 * confirmation password.
 */
using System;
using System.ComponentModel;
using System.Security;
using System.Windows.Threading;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Resources = ZalviVio.Client.ClassLibrary.Resources;
using Security;
using System.Text;

namespace ZalviVio.Client.ClassLibrary
{
    public class ComputerViewModel : AlertInfoViewModel, IDataErrorInfo
    {

        private bool isSelected;
        private bool isSaving;
        private bool isEdit;
        private RelayCommand showComputerInfoDialogCommand;
        private RelayCommand saveCommand;
        private RelayCommand launchConsoleCommand;
        private Computer computer;
        private IComputerDataStore<Computer> dataStore;
        private string lstBackupjobID = string.Empty;
        private string currentActivity;
        private ComputerStatusRefreshProgress computerRefreshProgress;
        private bool isGlobalUserAvailable;
        private OsPlatform osPlatform;
        private bool isPlatformSelected;
        private bool isQualifiedSearch;
        /// <summary>
        /// Set only by Dispose(true), so the cleanup in that branch runs once.
        /// </summary>
        private bool _mDisposed;

        /// <summary>
        /// Returns true only when both Utility installation checks pass; LaunchConsoleCommand uses
        /// this as its can-execute test.
        /// </summary>
        private static bool CanLaunch()
        {
            if (!Utility.IsDalvoVelInstalled || !Utility.IsDalvoVelPatchForCmdlParamsInstalled)
            {
                return false;
            }
            return true;
        }

        public bool NeedRefresh
        {
            get;
            set;
        }

        public bool IsComputerRefreshInProgress
        {
            get;
            set;
        }

        public ComputerStatusRefreshProgress ComputerRefreshProgress
        {
            get
            {
                return computerRefreshProgress;
            }
            // The progress field is stored without its own change notification; each known state
            // goes through the CurrentActivity setter, which raises the notification. An unlisted
            // value leaves the previous activity text in place.
            set
            {
                computerRefreshProgress = value;
                switch (value)
                {
                    case ComputerStatusRefreshProgress.Connecting:
                        this.CurrentActivity = Resources.StringTable.GetString("INFO_CONNECTING");
                        break;
                    case ComputerStatusRefreshProgress.Connected:
                        this.CurrentActivity = Resources.StringTable.GetString("INFO_CONNECTED");
                        break;
                    case ComputerStatusRefreshProgress.ConnectionFailed:
                        this.CurrentActivity = Resources.StringTable.GetString("ERROR_CONNECTION_FAILED");
                        break;
                    case ComputerStatusRefreshProgress.Updating:
                        this.CurrentActivity = Resources.StringTable.GetString("INFO_UPDATING_STATUS");
                        break;
                    case ComputerStatusRefreshProgress.Updated:
                        this.CurrentActivity = Resources.StringTable.GetString("INFO_STATUS_UPDATED");
                        break;
                    case ComputerStatusRefreshProgress.UpdateFailed:
                        this.CurrentActivity = Resources.StringTable.GetString("ERROR_STATUS_UPDATE_FAILED");
                        break;
                    case ComputerStatusRefreshProgress.SyncCancelled:
                        this.CurrentActivity = Resources.StringTable.GetString("INFO_STATUS_SYNC_CANCELLED");
                        break;
                    default:
                        break;
                }
            }
        }

        public string CurrentActivity
        {
            get
            {
                // Any exception in this block falls back to the stored activity text, including a
                // FormatException from Int32.Parse and any exception thrown while AgentVersion is
                // read.
                try
                {
                    // AgentVersion may end in " (EOL)"; stripping every character except digits
                    // and dots turns "17.3 (EOL)" back into "17.3" before the major number is
                    // read.
                    Regex regex = new Regex("[^0-9.]");
                    string ret = regex.Replace(AgentVersion, "");
                    // Because && short-circuits, the version is parsed only for a connected
                    // Windows computer. For "19.1.0", the major number is 19 > 18, so the console
                    // hyperlink text replaces the activity. For 18 it does not. For "-" the major
                    // segment is empty, Parse throws, and the catch returns the stored text.
                    if (IsConnected && PlatformInfo == OsPlatform.Windows && Int32.Parse(ret.Split('.')[0]) > 18)
                    {
                        return Resources.StringTable.GetString("HYPERLINK_VIEW_CONSOLE");
                    }
                    return currentActivity;
                }
                catch
                {
                    return currentActivity;
                }
            }
            set
            {
                currentActivity = value;
                RaisePropertyChanged(() => this.CurrentActivity);
            }
        }

        public IComputerDataStore<Computer> ComputerDataStore
        {
            get
            {
                return this.dataStore;
            }
        }

        public Computer ComputerInstance
        {
            get
            {
                return this.computer;
            }
        }

        public BackupProtectionStatus OverallComputerStatus
        {
            get
            {
                // The status lives on protectionInfo, so replacing ProtectionData also changes
                // what this property returns, without a change notification.
                return protectionInfo.Status;
            }
            set
            {
                // Equal values return early so no redundant change notification is raised.
                if (protectionInfo.Status == value)
                    return;

                protectionInfo.Status = value;
                RaisePropertyChanged(() => this.OverallComputerStatus);
            }
        }

        public bool IsQualifiedSearch
        {
            get
            {
                return isQualifiedSearch;
            }
            set
            {
                if (isQualifiedSearch == value)
                    return;

                isQualifiedSearch = value;
                RaisePropertyChanged(() => this.IsQualifiedSearch);
            }
        }

        public bool IsConnected
        {
            get
            {
                // Throws if ProtectionData or its Connection is null; the constructor always
                // creates both.
                return ProtectionData.Connection.Status == ConnectionStatus.Connected;
            }
        }

        /// <summary>
        /// Non-null only while ShowComputerStatusWindow has its dialog open, so the ProtectionData
        /// setter can push new data into the open dialog.
        /// </summary>
        private ComputerStatusViewModel computerStatusViewModel;
        public ComputerViewModel(Computer computer)
        {
            // A null computer is replaced by an empty Computer, so the rest of the class can read
            // this.computer without null checks.
            if (computer == null)
            {
                this.computer = new Computer();
            }
            else
            {
                this.computer = computer;
            }

            // The connection info is built from the computer name as it is at construction; later
            // changes to Name do not rebuild it.
            protectionInfo = new ProtectionInfo(new ConnectionInfo(this.computer.Name));
            OkCommand = new RelayCommand(param => this.OkAction());
            isGlobalUserAvailable = MainWindowViewModel.GlobalUserContext != null;
            // Fields are set directly here, so no change notifications are raised during
            // construction.
            currentActivity = Resources.StringTable.GetString("INFO_PENDING");
            NeedRefresh = true;
            isQualifiedSearch = true;
            _confirmPwd = new SecureString();
            // With a global user, the confirmation password starts from the decrypted global
            // password, so CanSave can succeed without the user typing it again.
            if (isGlobalUserAvailable)
            {
                _confirmPwd = StringOperations.ToSecureString(StringOperations.DpapiDecryptUsingCustomEncoding(MainWindowViewModel.GlobalUserContext.EncryptedPwd), true);
            }

            // The platform flag saved on the Computer selects the initial platform: a checked flag
            // means Linux, anything else means Windows.
            isPlatformSelected = this.computer.IsPlatformChecked;
            if (isPlatformSelected == true)
            {
                osPlatform = OsPlatform.Linux;
            }
            else
            {
                osPlatform = OsPlatform.Windows;
            }

        }

        /// <summary>
        /// Only this constructor sets dataStore, which Save writes to and Dispose releases.
        /// </summary>
        public ComputerViewModel(IComputerDataStore<Computer> computerDataStore, Computer computer)
            : this(computer)
        {
            if (computerDataStore == null)
            {
                // The store is checked after the chained constructor has already run.
                throw new ArgumentNullException("computerDataStore");
            }

            this.dataStore = computerDataStore;
            // These handlers forward the store's events through this view model's own events;
            // Dispose removes them.
            this.dataStore.ComputerAdded += OnDataStoreComputerAdded;
            this.dataStore.ComputerRemoved += OnDataStoreComputerRemoved;
            this.dataStore.ComputerModified += OnDataStoreComputerModified;
        }

        private ProtectionInfo protectionInfo;

        public ProtectionInfo ProtectionData
        {
            get
            {
                return protectionInfo;
            }
            // Raises no change notification. It only forwards the new data to the status dialog's
            // view model when that dialog is open.
            set
            {
                protectionInfo = value;
                if (computerStatusViewModel != null)
                {
                    computerStatusViewModel.ProtectionData = protectionInfo;
                }
            }
        }

        public event EventHandler<ComputerAddedEventArgs> ComputerAdded;
        public event EventHandler<ComputerRemovedEventArgs> ComputerRemoved;
        public event EventHandler<ComputerModifiedEventArgs> ComputerModified;

        /// <summary>
        /// Forwards the event with the original sender. Save also calls this directly, passing this
        /// view model as the sender.
        /// </summary>
        protected void OnDataStoreComputerAdded(object sender, ComputerAddedEventArgs e)
        {
            if (this.ComputerAdded != null)
            {
                this.ComputerAdded(sender, e);
            }
        }

        protected void OnDataStoreComputerRemoved(object sender, ComputerRemovedEventArgs e)
        {
            if (this.ComputerRemoved != null)
            {
                this.ComputerRemoved(sender, e);
            }
        }

        protected void OnDataStoreComputerModified(object sender, ComputerModifiedEventArgs e)
        {
            if (this.ComputerModified != null)
            {
                this.ComputerModified(sender, e);
            }
        }

        /// <summary>
        /// The command is created on first access and then cached, so every binding shares one
        /// instance.
        /// </summary>
        public ICommand ShowComputerInfoDialogCommand
        {
            get
            {
                if (this.showComputerInfoDialogCommand == null)
                {
                    Action<object> action = param => this.ShowComputerInfoAction();
                    this.showComputerInfoDialogCommand = new RelayCommand(action);
                }

                return this.showComputerInfoDialogCommand;
            }
        }

        private void ShowComputerInfoAction()
        {
            if (MainWindowViewModel.ShowComputerStatusInfoDialog != null)
            {
                this.ShowComputerStatusWindow(MainWindowViewModel.ShowComputerStatusInfoDialog);
            }
        }

        /// <summary>
        /// The argument is checked before the try block, so a null dialog throws to the caller
        /// rather than being shown as an alert.
        /// </summary>
        public void ShowComputerStatusWindow(IDialogBase dialog)
        {
            if (dialog == null)
            {
                throw new ArgumentNullException("dialog");
            }

            try
            {
                // The status view model is kept in the field for the duration of the call so
                // ProtectionData updates reach it. The using block disposes it when ShowDialog
                // returns or throws.
                using (var statusViewModel = this.computerStatusViewModel = new ComputerStatusViewModel(ProtectionData))
                {
                    // The result callback is empty, so nothing the dialog returns changes this
                    // view model.
                    dialog.ShowDialog(
                        (r) =>
                        {
                        }, statusViewModel);
                }
            }
            catch (Exception ex)
            {
                ShowAlert(AlertInfoType.Info, Resources.StringTable.GetString("ERROR_UNKNOWN_ERROR_CAPTION"), ex.Message);
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
            // Cleared after both success and a caught exception, so later ProtectionData
            // assignments stop reaching the disposed view model.
            computerStatusViewModel = null;
        }

        internal void LaunchConsole()
        {
            Utility.LaunchDalvoVel(computer);
        }

        public ICommand SaveCommand
        {
            get
            {
                if (this.saveCommand == null)
                {
                    // CanSave is the can-execute test, so the command is disabled while saving or
                    // while the password confirmation or Computer validation fails.
                    this.saveCommand = new RelayCommand(param => this.Save(), param => this.CanSave());
                }

                return this.saveCommand;
            }
        }

        public ICommand LaunchConsoleCommand
        {
            get
            {
                if (this.launchConsoleCommand == null)
                {
                    this.launchConsoleCommand = new RelayCommand(param => this.LaunchConsole(), param => CanLaunch());
                }

                return this.launchConsoleCommand;
            }
        }

        public string Name
        {
            get { return this.computer.Name; }
            set
            {
                if (value == computer.Name)
                    return;

                computer.Name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }

        public string UserNameWithoutDomain
        {
            get { return this.computer.UserName; }
        }

        public string UserName
        {
            get
            {
                // With global credentials in use and a global user present, the global identity is
                // shown instead of the values stored on the Computer.
                if (this.UseGlobalDomainCredentials && MainWindowViewModel.GlobalUserContext != null)
                {
                    if (string.IsNullOrEmpty(MainWindowViewModel.GlobalUserContext.Domain))
                    {
                        return MainWindowViewModel.GlobalUserContext.UserName;
                    }
                    else
                    {
                        // A domain is joined with a backslash, e.g. domain "CORP" and user "alice"
                        // give "CORP\alice".
                        return string.Format("{0}\\{1}", MainWindowViewModel.GlobalUserContext.Domain, MainWindowViewModel.GlobalUserContext.UserName);
                    }
                }

                if (string.IsNullOrEmpty(computer.Domain))
                {
                    return this.computer.UserName;
                }
                else
                {
                    return string.Format("{0}\\{1}", computer.Domain, this.computer.UserName);
                }
            }

            set
            {
                // The value is split at the first backslash. "CORP\alice" sets Domain "CORP" and
                // UserName "alice". "\alice" has index 0, so the whole string becomes the user
                // name and the domain is cleared, as it is for a value with no backslash.
                int index = value.IndexOf('\\');
                if (index > 0)
                {
                    computer.Domain = value.Substring(0, index);
                    computer.UserName = value.Remove(0, index + 1);
                }
                else
                {
                    computer.UserName = value;
                    computer.Domain = string.Empty;
                }

                // Only UserName is announced, even though Domain may also have changed.
                RaisePropertyChanged(() => this.UserName);
            }
        }

        public bool IsGlobalUserAvailable
        {
            get
            {
                return this.isGlobalUserAvailable;
            }

            set
            {
                if (value == this.isGlobalUserAvailable)
                    return;
                this.isGlobalUserAvailable = value;
                RaisePropertyChanged(() => IsGlobalUserAvailable);
            }
        }

        public bool IsPlatformSelected
        {
            get
            {
                return isPlatformSelected;
            }
            set
            {
                if (value == isPlatformSelected)
                {
                    return;
                }
                isPlatformSelected = value;
                RaisePropertyChanged(() => IsPlatformSelected);
            }
        }
        public string Domain
        {
            get { return this.computer.Domain; }
            set
            {
                if (value == computer.Domain)
                    return;

                computer.Domain = value;
                RaisePropertyChanged(() => this.Domain);
            }
        }

        /// <summary>
        /// Writes straight to the Computer and raises no change notification.
        /// </summary>
        public string EncryptedPwd
        {
            get { return this.computer.Password; }
            set
            {
                this.computer.Password = value;
            }
        }

        private SecureString _confirmPwd;
        public SecureString SecureConfirmPwd
        {
            get { return this._confirmPwd; }
            set
            {
                this._confirmPwd = value;
                RaisePropertyChanged(() => this.SecureConfirmPwd);
            }
        }

        public bool UseGlobalDomainCredentials
        {
            get
            {
                return computer.UseGlobalDomainCredentials;
            }
            set
            {
                // Equal values return early, so the global credentials are copied only when the
                // flag actually changes.
                if (value == computer.UseGlobalDomainCredentials)
                    return;

                computer.UseGlobalDomainCredentials = value;
                RaisePropertyChanged(() => this.UseGlobalDomainCredentials);

                // Turning the flag on copies the global user name (split into domain and user by
                // the UserName setter), the encrypted password and its decrypted confirmation.
                // Turning it off leaves the copied values on the Computer.
                if (computer.UseGlobalDomainCredentials == true && MainWindowViewModel.GlobalUserContext != null)
                {
                    if (!string.IsNullOrEmpty(MainWindowViewModel.GlobalUserContext.Domain))
                    {
                        this.UserName = string.Format("{0}\\{1}", MainWindowViewModel.GlobalUserContext.Domain, MainWindowViewModel.GlobalUserContext.UserName);
                    }
                    else
                    {
                        this.UserName = MainWindowViewModel.GlobalUserContext.UserName;
                    }
                    this.EncryptedPwd = MainWindowViewModel.GlobalUserContext.EncryptedPwd;
                    // Assigned to the field rather than through SecureConfirmPwd, so no
                    // notification is raised for the confirmation password.
                    this._confirmPwd = Security.StringOperations.ToSecureString(Security.StringOperations.DpapiDecryptUsingCustomEncoding(EncryptedPwd), true);
                }
            }
        }

        public DateTime LastRun
        {
            get { return ProtectionData.LastJobRunTime; }
        }

        public DateTime NextRun
        {
            get { return ProtectionData.NextJobRunTime; }
        }

        public LicenseStatus LicenseInfo
        {
            get { return ProtectionData.LicenseInfo; }
        }

        public OsPlatform PlatformInfo
        {
            get
            {
                return osPlatform;
            }
            // The assigned value is not used; the platform is recomputed from IsPlatformSelected.
            // Setting IsPlatformSelected alone does not change osPlatform, so PlatformInfo has to
            // be set afterwards to resync it.
            set
            {
                if (IsPlatformSelected)
                {
                    osPlatform = OsPlatform.Linux;
                }
                else
                {
                    osPlatform = OsPlatform.Windows;
                }
                RaisePropertyChanged(() => this.PlatformInfo);
            }
        }

        public string AgentVersion
        {
            get
            {
                // All characters except digits and dots are removed; a result with nothing left is
                // shown as "-".
                Regex regex = new Regex("[^0-9.]");
                string version = regex.Replace(ProtectionData.AgentVersion, "");
                if (version.Length <= 0)
                {
                    return "-";
                }
                // Versions whose major number is below 18 are tagged, e.g. "v17.3" becomes "17.3
                // (EOL)". Parse throws if the first segment is empty, e.g. ".5".
                if (Int32.Parse(version.Split('.')[0]) < 18)
                {
                    return version + " (EOL)";
                }
                return version;
            }
        }

        public bool IsSaving
        {
            get
            {
                return this.isSaving;
            }

            set
            {
                if (value == this.isSaving)
                    return;

                this.isSaving = value;
                RaisePropertyChanged(() => this.IsSaving);
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                if (value == this.isSelected)
                    return;

                this.isSelected = value;
                this.RaisePropertyChanged(() => this.IsSelected);
            }
        }

        public bool IsEdit
        {
            get
            {
                return this.isEdit;
            }

            set
            {
                if (value == this.isEdit)
                    return;

                this.isEdit = value;
                this.RaisePropertyChanged(() => this.IsEdit);
            }
        }

        /// <summary>
        /// IsSaving stays true for the whole store call, which keeps CanSave false. The finally
        /// block resets it whether or not the store call fails.
        /// </summary>
        private void Save()
        {
            this.IsSaving = true;
            bool saved = false;
            try
            {
                // An invalid Computer is never sent to the store; the error message is set instead
                // and saved stays false.
                if (this.computer.IsValid)
                {
                    // The selected platform is copied into the Computer before storing, so a view
                    // model built later from this Computer starts on the same platform.
                    if (isPlatformSelected == true)
                    {
                        computer.IsPlatformChecked = true;
                    }
                    else
                    {
                        computer.IsPlatformChecked = false;
                    }
                    // isEdit chooses between updating an existing record and adding a new one.
                    if (isEdit)
                    {

                        dataStore.Update(this.computer);
                    }
                    else
                    {
                        this.dataStore.Add(this.computer, false);
                    }
                    saved = true;
                }
                else
                {
                    this.ErrorMessage = Resources.StringTable.GetString("ERROR_USERNAME_PASSWORD_EMPTY");
                }
            }
            catch (RecordAlreadyExistException ex)
            {
                ShowAlert(AlertInfoType.Error, Resources.StringTable.GetString("ALERT_COMPUTER_ALREADY_EXIST_CAPTION"), ex.Message);
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
            catch (Exception ex)
            {
                ShowAlert(AlertInfoType.Info, Resources.StringTable.GetString("ERROR_UNKNOWN_ERROR_CAPTION"), ex.Message);
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
            finally
            {
                this.IsSaving = false;
            }

            // These notifications run only when the store call above returned without an error.
            if (!saved)
                return;
            // Only the update path writes an info log entry before its event is raised.
            if (IsEdit)
            {
                Utility.OutputLogInfo(null, string.Format("Computer {0} - data updated.", computer.Name), LogMessageType.Info);
                OnDataStoreComputerModified(this, new ComputerModifiedEventArgs(computer));
            }
            else
            {
                OnDataStoreComputerAdded(this, new ComputerAddedEventArgs(computer));
            }
        }

        private bool CanSave()
        {
            if (this.IsSaving)
            {
                return false;
            }

            // The confirmation password must match the Computer's password. With a global user it
            // starts decrypted from the global password, so it can match without being typed.
            if (!computer.ValidatePassword(this._confirmPwd))
            {
                return false;
            }

            return this.computer.IsValid;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this._mDisposed)
            {
                // The base class is disposed first, before this class releases its own resources.
                base.Dispose(disposing);
                if (disposing)
                {
                    // Disposes the confirmation password held in the field at this point;
                    // passwords replaced earlier were not disposed here.
                    if (this._confirmPwd != null)
                    {
                        this._confirmPwd.Dispose();
                    }

                    if (this.dataStore != null)
                    {
                        this.dataStore.ComputerAdded -= OnDataStoreComputerAdded;
                        this.dataStore.ComputerRemoved -= OnDataStoreComputerRemoved;
                        this.dataStore.ComputerModified -= OnDataStoreComputerModified;
                        // The store passed to the constructor is disposed along with this view
                        // model, so it cannot be used afterwards through other references.
                        this.dataStore.Dispose();
                    }

                    this._mDisposed = true;
                }
            }
        }

        public string Error
        {
            // Validation errors come from the Computer's own IDataErrorInfo implementation, so the
            // rules live there.
            get { return ((IDataErrorInfo)this.computer).Error; }
        }

        /// <summary>
        /// Per-property errors are also read from the Computer, using the same property names.
        /// </summary>
        public string this[string columnName]
        {
            get { return ((IDataErrorInfo)this.computer)[columnName]; }
        }
    }
}
