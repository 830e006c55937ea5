/*
 * Turns the outcome of a recovery-media or boot-menu task into what the wizard's result page
 * displays. A caller sets CreationResult, and its setter always runs ShowResult on the WPF
 * dispatcher thread. ShowResult reads CurrentRecoveryEnvironmentSettings and OperationMode from
 * the base class. From them it fills the shared ResultInformation objects, the header and
 * description strings, and the failed, cancelled and reboot flags. It then raises change
 * notifications so the bound view refreshes. A separate command lets the user confirm a reboot,
 * which asks Windows to restart and then shuts the application down.
 */
namespace UI.View
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;
    using Framework;
    using SreAPI.Helper;
    using UI.Common;
    using UI.WpfResources;
    using global::Framework.Types;
    using System.Resources;
    using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
    using SymMessageBoxDefaultButton = UI.Framework.PelvetroMessageBoxDefaultButton;
    using SymMessageBoxIcon = UI.Framework.PelvetroMessageBoxIcon;
    using SymMessageBoxDialogResult = UI.Framework.PelvetroMessageBoxDialogResult;
    using SymMessageBox = UI.Framework.PelvetroMessageBox;
    using PlatformType = SreAPI.Helper.Platform;

    /// <summary>
    /// ResultWizardPage control holds the shows the result status of the creating media.
    /// </summary>
    public class ResultWizardPageVM : SRDWizardPageViewModelBase
    {

        #region Fields

        /// <summary>
        /// Stays null until a successful run with the boot-menu option set creates it, so bindings
        /// to LORInstallResultData see null before that.
        /// </summary>
        private ResultInformation _lorInstallResultData;

        /// <summary>
        /// Holds the status last assigned through CreationResult; until then it reads as
        /// SUCCCESS_WITH_INFO.
        /// </summary>
        private RecoveryCreationStatus _creationResult = RecoveryCreationStatus.SUCCCESS_WITH_INFO;

        /// <summary>
        /// Created in the constructor and then changed in place by ShowResult rather than replaced.
        /// </summary>
        private ResultInformation _resultData;

        /// <summary>
        /// Filled only by ShowResult, so Description returns null until a status has been shown.
        /// </summary>
        private string _description;

        /// <summary>
        /// Command for reboot system.
        /// </summary>
        private ICommand _rebootComputerCommand;

        #endregion
        /// <summary>
        /// Data for one block of the result page: a title, a recommendation, an error description
        /// and, for non-failed results, a list of items where each has an icon, a label and a path
        /// or drive.
        /// </summary>
        public class ResultInformation
        {
            #region Properties

            public string Title { get; set; }
            public string Description { get; set;}
            public string RecommendationText { get; set; }
            public bool IsFailed { get; set; }
            public ObservableCollection<Tuple<ImageSource, string, string>> RecoveryEnvironmentItems { get; private set; }
            #endregion

            /// <summary>
            /// Initializes a new instance of the <see cref="ResultInformation"/> class.
            /// </summary>
            /// <param name="isFailed">if set to <c>true</c> [is failed].</param>
            public ResultInformation(bool isFailed)
            {
                this.IsFailed = isFailed;
                // RecoveryEnvironmentItems stays null when the instance is created as failed, so
                // code that adds items must only use instances built with false.
                if (!isFailed)
                {
                    this.RecoveryEnvironmentItems = new ObservableCollection<Tuple<ImageSource, string, string>>();
                }
            }

        }
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultWizardPageVM"/> class.
        /// </summary>
        public ResultWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(
                UI.WpfResources.Strings.ID_RESULT_DISPLAYNAME,
                UI.WpfResources.Strings.ID_RESULT_DISPLAYNAME,
                string.Empty,
                sreSupportedOperations, SrdWizardPageType.RESULT)
        {
            // Built as not failed so that the success path in ShowResult can add items straight
            // away; the failure path flips IsFailed later.
            _resultData = new ResultInformation(false);
        }

        #endregion

        #region Properties
        public override string Description
        {
            // Set only inside ShowResult to the completed, failed or cancelled message for the
            // last status.
            get { return _description; }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is failed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is failed; otherwise, <c>false</c>.
        /// </value>
        public bool IsFailed { get; private set; }
        /// <summary>
        /// Gets a value indicating whether this instance is cancelled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is cancelled; otherwise, <c>false</c>.
        /// </value>
        public bool IsCancelled { get; private set; }
        /// <summary>
        /// Gets or sets the USB media path.
        /// </summary>
        /// <value>
        /// The USB media path.
        /// </value>
        public string USBMediaPath { get;  set;}

        /// <summary>
        /// Gets or sets the media creation status.
        /// </summary>
        public RecoveryCreationStatus CreationResult
        {
            get { return _creationResult; }
            set
            {
                // The value is stored before ShowResult runs because ShowResult switches on
                // CreationResult rather than taking a parameter.
                _creationResult = value;
                //This is to ensure UI part is initiated in the correct thread.
                if (Application.Current.Dispatcher.CheckAccess())
                {
                    // Already on the UI thread, so the result is built directly.
                    ShowResult();
                }
                else
                {
                    // Invoke blocks until the dispatcher has run ShowResult, so the setter returns
                    // only after the page state is updated.
                    Application.Current.Dispatcher.Invoke(new Action(() => {ShowResult(); }), new object[0]);
                }
            }
        }

        public string ResultHeader { get; set;}

        public string ResultDescription { get; set;}
        /// <summary>
        /// Gets or sets the creation error.
        /// </summary>
        /// <value>
        /// The creation error.
        /// </value>
        public override string ErrorDescription
        {
            get
            {
                // Returns an empty string if the result data is missing; the constructor always
                // creates it.
                if (this._resultData == null)
                {
                    return string.Empty;
                }
                return _resultData.Description;
            }
            set
            {
                _resultData.Description = value;
                // Raises a change for ErrorDescription only; ResultData is announced again when
                // ShowResult finishes.
                UpdateProperty(() => ErrorDescription);
            }
        }

        /// <summary>
        /// Computed on each read from the failed and cancelled flags and the current settings; no
        /// change event is raised for it here.
        /// </summary>
        public bool IsLORInstalled { get { return this.IsFailed == false && this.IsCancelled == false && CurrentRecoveryEnvironmentSettings.IsSetupLOR; } }
        public bool IsRebootRequired { get; set; }
        public bool IsSSRMSMode { get { return this.OperationMode == SreSupportedOperations.RescueDiskSSRMS; } }

        /// <summary>
        /// True only in the RescueDiskSSRMS mode when an ISO was requested and the status is
        /// SUCCESS or SUCCCESS_WITH_INFO; SUCCCESS_WITH_INFO_LOR does not count.
        /// </summary>
        public bool ShowISOMediaMessageForMSUsers { get { return this.IsSSRMSMode && CurrentRecoveryEnvironmentSettings.IsCreateISO && (CreationResult == RecoveryCreationStatus.SUCCCESS_WITH_INFO || CreationResult == RecoveryCreationStatus.SUCCESS); } }
        public bool ShowMediaInfo { get { return this.IsFailed == false && this.IsCancelled == false && CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected; } }

        public ResultInformation LORInstallResultData { get { return _lorInstallResultData; } }

        public ResultInformation ResultData { get { return _resultData; } }
        #endregion

        #region private methods
        /// <summary>
        /// Shows the result.
        /// </summary>
        private void ShowResult()
        {
            // Any exception in the switch is logged and swallowed, and the finally block still
            // raises change notifications, so the view shows whatever state was filled in up to
            // that point.
            try
            {
                switch (CreationResult)
                {
                    case RecoveryCreationStatus.SUCCESS:
                    // The three success statuses share one path; any status not listed in this
                    // switch changes nothing and only triggers the notifications in finally.
                    case RecoveryCreationStatus.SUCCCESS_WITH_INFO:
                    case RecoveryCreationStatus.SUCCCESS_WITH_INFO_LOR:
                        LogText.Write("Task completed successfully...", MessageType.Information);
                        _resultData.Title = string.Format("{0}:", Strings.MSG_RECOVERY_DISK_SUCCESS_TITLE);
                        _resultData.RecommendationText = Strings.MSG_SUCCESS_RESULT_SRD_RECOMMEDATION;
                        UpdateProperty(() => _resultData.RecommendationText);

                        // Platform is a flag set, so both the 64-bit and the 32-bit checks can
                        // pass and add two ISO items, one per file path.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateISO)
                        {
                            if ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X64) == PlatformType.X64)
                            {
                                LogText.Write("64-bit SRD ISO created successfully...", MessageType.Information);
                                // FindResource throws when the resource key is missing, which
                                // would end this case early and go to the catch block.
                                this._resultData.RecoveryEnvironmentItems.Add(new Tuple<ImageSource, string, string>((ImageSource)Application.Current.FindResource("ISOfile_16"), string.Format("{0} [{1}] - ", Strings.ID_RECOVERY_IMAGE, Strings.ID_64BIT), CurrentRecoveryEnvironmentSettings.X64ISOFilePath));
                            }
                            if ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X86) == PlatformType.X86)
                            {
                                LogText.Write("32-bit SRD ISO created successfully...", MessageType.Information);
                                this._resultData.RecoveryEnvironmentItems.Add(new Tuple<ImageSource, string, string>((ImageSource)Application.Current.FindResource("ISOfile_16"), string.Format("{0} [{1}] - ", Strings.ID_RECOVERY_IMAGE, Strings.ID_32BIT), CurrentRecoveryEnvironmentSettings.X86ISOFilePath));
                            }
                        }

                        // Items are appended to the existing collection, which is not cleared
                        // here, so each run of ShowResult adds to the items from earlier runs.
                        string recoveryDiskinfo = string.Empty;
                        // DVD and USB entries are added only for single-platform media, and the
                        // bitness label is 64 when the X64 flag is set and 32 otherwise.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateOnDVD && !CurrentRecoveryEnvironmentSettings.IsMultiPlatform)
                        {
                            LogText.Write(string.Format("{0}-bit SRD created on DVD...", ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X64) == PlatformType.X64) ? "64" : "32"), MessageType.Information);
                            recoveryDiskinfo = string.Format("{0} [{1}] - ", Strings.ID_DVD_RECOVERY_MEDIA, ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X64) == PlatformType.X64) ? Strings.ID_64BIT : Strings.ID_32BIT);
                            // Reads SelectedDVDDrive.Drive, so a DVD drive must already be
                            // selected whenever IsCreateOnDVD is set.
                            this._resultData.RecoveryEnvironmentItems.Add(new Tuple<ImageSource, string, string>((ImageSource)Application.Current.FindResource("CD_DVD_16"), recoveryDiskinfo, CurrentRecoveryEnvironmentSettings.SelectedDVDDrive.Drive));
                        }
                        if (CurrentRecoveryEnvironmentSettings.IsCreateOnUSB && !CurrentRecoveryEnvironmentSettings.IsMultiPlatform)
                        {
                            LogText.Write(string.Format("{0}-bit SRD created on USB...", ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X64) == PlatformType.X64) ? "64" : "32"), MessageType.Information);
                            recoveryDiskinfo = string.Format("{0} [{1}] - ", Strings.ID_USB_RECOVERY_DEVICE, ((CurrentRecoveryEnvironmentSettings.Platform & PlatformType.X64) == PlatformType.X64) ? Strings.ID_64BIT : Strings.ID_32BIT);
                            // Reads SelectedUSBDrive.Drive, so a USB drive must already be
                            // selected whenever IsCreateOnUSB is set.
                            this._resultData.RecoveryEnvironmentItems.Add(new Tuple<ImageSource, string, string>((ImageSource)Application.Current.FindResource("USB_16"), recoveryDiskinfo, CurrentRecoveryEnvironmentSettings.SelectedUSBDrive.Drive));
                        }
                        _description = Strings.MSG_TASK_COMPLETED_SUCCESSFULLY;

                        // Picks the header from the two options: media only, media with boot-menu
                        // option, or boot-menu option only. If neither is selected, ResultHeader
                        // keeps its earlier value.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected)
                        {
                            if (CurrentRecoveryEnvironmentSettings.IsSetupLOR == false)
                                ResultHeader = Strings.ID_RESULT_TITLE_SRD;
                            else
                                ResultHeader = Strings.MSG_COMPLTED_RESULT_HEADER_SRD_LOR;
                        }
                        else if (CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            ResultHeader = Strings.MSG_COMPLTED_RESULT_HEADER_LOR;
                        }

                        // Show LOR Result
                        if (CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            LogText.Write("Installed LOR option...", MessageType.Information);
                            // A fresh object is created on each success with the boot-menu option,
                            // so this block never keeps items from an earlier run.
                            _lorInstallResultData = new ResultInformation(false);
                            // The recommendation message is a format string that takes the boot
                            // menu label as its argument.
                            _lorInstallResultData.RecommendationText = string.Format(Strings.MSG_SUCCESS_RESULT_LOR_RECOMMEDATION, CurrentRecoveryEnvironmentSettings.BootMenuLabel);
                            _lorInstallResultData.Title = string.Format("{0}:", Strings.MSG_LOR_SUCCESS_TITLE);
                            _lorInstallResultData.RecoveryEnvironmentItems.Add(new Tuple<ImageSource, string, string>(null, string.Empty, Strings.MSG_LOR_INSTALLED_INFO));
                            UpdateProperty(() => LORInstallResultData);
                        }

                        // A reboot is offered after writing to DVD or USB or installing the
                        // boot-menu option; an ISO-only result leaves IsRebootRequired untouched.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateOnDVD || CurrentRecoveryEnvironmentSettings.IsCreateOnUSB || CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            IsRebootRequired = true;
                            UpdateProperty(() => IsRebootRequired);
                            ResultDescription = string.Format(Strings.MSG_SUCCESS_RESULT_DESC_SRD, new object[0]);
                        }

                        break;

                    case RecoveryCreationStatus.FAILED_SRD_CLEANUP:
                    case RecoveryCreationStatus.FAILED_INFO:
                    case RecoveryCreationStatus.FAILED_LOR:
                    case RecoveryCreationStatus.FAILED_SRD_LOR:
                        // ErrorDescription is expected to have been set by the caller before the
                        // failure status is assigned, since it is logged and shown here.
                        LogText.Write("Task failed : " + ErrorDescription, MessageType.Error);
                        // IsFailed makes IsLORInstalled and ShowMediaInfo read false.
                        this.IsFailed = true;
                        _description = Strings.ERR_TASK_FAILED;
                        // Marks the shared result block as failed. Any success items added to it
                        // by an earlier run remain in its collection.
                        _resultData.IsFailed = true;
                        _resultData.Description = ErrorDescription;
                        _resultData.Title = string.Format("{0}:", Strings.ERR_DLG_TREE_ERROR_DETAILS);

                        // Chooses the failure header for media only, boot-menu option only, or
                        // both. With neither option selected, the header is left unchanged.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected && CurrentRecoveryEnvironmentSettings.IsSetupLOR == false)
                        {
                            ResultHeader = Strings.MSG_FAILED_RESULT_HEADER_SRD;
                        }
                        else if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected == false && CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            ResultHeader = Strings.MSG_FAILED_RESULT_HEADER_LOR;
                        }
                        else if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected && CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            ResultHeader = Strings.MSG_FAILED_RESULT_HEADER_SRD_LOR;
                        }
                        break;

                    // IsCancelled makes IsLORInstalled and ShowMediaInfo read false, as IsFailed
                    // does.
                    case RecoveryCreationStatus.CANCELLED:
                        LogText.Write("Task cancelled successfully...", MessageType.Information);
                        _description = Strings.ERR_TASK_CANCELLED;
                        IsCancelled = true;

                        // For a media-only task, the header depends on the operation mode. The
                        // update, create-new and SSRMS modes share one message, customize mode has
                        // its own, and other modes leave the header unchanged.
                        if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected && CurrentRecoveryEnvironmentSettings.IsSetupLOR == false)
                        {
                            switch (this.OperationMode)
                            {
                                case SreSupportedOperations.RescueDiskUpdate:
                                case SreSupportedOperations.RescueDiskCreateNew:
                                case SreSupportedOperations.RescueDiskSSRMS:
                                    ResultHeader = Strings.MSG_SUCCESS_RESULT_CANCELLED_SRD;
                                    break;
                                case SreSupportedOperations.RescueDiskCustomize:
                                    ResultHeader = Strings.MSG_SUCCESS_RESULT_CANCELLED_CUSTOMIZE;
                                    break;
                            }
                        }
                        else if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected == false && CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            ResultHeader = Strings.MSG_SUCCESS_RESULT_CANCELLED_LOR;
                        }
                        else if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected && CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                        {
                            ResultHeader = Strings.MSG_SUCCESS_RESULT_CANCELLED_SRD_LOR;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace.
                LogText.Write("Exception occured in the ShowResult method: " + ex.Message, MessageType.Error);
            }
            finally
            {
                // Raised in finally so the view refreshes on success, failure, cancellation, an
                // unknown status or an exception.
                UpdateProperty(() => ResultData);
                UpdateProperties(() => Description, () => ResultHeader, () => ResultDescription);
            }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// Gets through which the application can reboot the machine.
        /// </summary>
        public ICommand RebootComputerCommand
        {
            get
            {
                // Created lazily on first read and then reused, so every binding gets the same
                // command instance.
                if (_rebootComputerCommand == null)
                {
                    _rebootComputerCommand = new RelayCommand((fn) =>
                        {
                            // The command parameter is ignored.
                            RebootComputerHandler();
                        });
                }
                return _rebootComputerCommand;
            }
        }

        /// <summary>
        /// Reboot machine
        /// </summary>
        private void RebootComputerHandler()
        {
            // The reboot happens only if the user answers Yes in the confirmation box; any other
            // answer does nothing.
            if (SymMessageBox.Show(Strings.ID_CONFIRM_REBOOT, Strings.MSG_REBOOT_NOW, string.Empty, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Question) == SymMessageBoxDialogResult.Yes)
            {
                LogText.Write("User selection: reboot system", MessageType.Information);
                // Asks Windows to restart and then shuts the WPF application down so it does not
                // keep running while the system goes down.
                WindowsOSHandler.ExitWindows(RestartOptions.REBOOT, false);
                Application.Current.Shutdown();
            }
        }

    }
    #endregion
}
