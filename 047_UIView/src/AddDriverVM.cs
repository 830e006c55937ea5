/*
 * Lets the user pick an INF file, loads the driver entries it describes, checks their platform
 * against the recovery environment, and on OK merges accepted drivers into a caller-supplied list.
 * BrowseCommand opens a file dialog whose callback, BrowseINFCallback, fills _customDrivers and
 * DriverData and toggles IsOKEnabled and the detail flags. ExecuteWindowOK then walks
 * _customDrivers and compares each entry with the bound _drivers collection through
 * CheckIfSameDriverAlreadyPresentInCollection. It hands each candidate to VerifyAndAddDriver,
 * which decides by StorageTarget whether to ask, refuse or add. A file must be browsed before OK
 * can run, because CanExecuteWindowOK requires _customDrivers to be non-null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;
using Framework.Types;
using SreAPI.Helper;
using UI.Common;
using UI.Framework;
using WpfResources = UI.WpfResources;
using PelvetroMessageBoxResult = UI.Framework.PelvetroMessageBoxDialogResult;


namespace UI.View
{
    /// <summary>
    /// View model for AddDriver view
    /// </summary>
    public class AddDriverVM : OKCancelWindowViewModelBase
    {
        /// <summary>
        /// Existing driver collection; it is only read here, through IndexOf, to detect a driver
        /// that is already present.
        /// </summary>
        private ObservableCollection<DriverInfo> _drivers;
        /// <summary>
        /// Entries parsed from the last selected INF file; stays null until a file has been loaded,
        /// which keeps OK disabled through CanExecuteWindowOK.
        /// </summary>
        private List<DriverInfo> _customDrivers;
        /// <summary>
        /// Platform mask from the caller, ANDed with a single-platform driver's Platform during the
        /// browse check.
        /// </summary>
        private Platform _platform;
        /// <summary>
        /// Resolved on first browse through GetService and reused afterwards.
        /// </summary>
        private ICommonDialogBoxService _commonDialogBoxService;
        /// <summary>
        /// Caller-owned list; accepted drivers are appended to it, so the caller sees them once the
        /// dialog finishes.
        /// </summary>
        private IList<DriverInfo> _userAddedDrivers;

        /// <summary>
        /// Backing field raised through SetProperty so the view is notified of changes.
        /// </summary>
        private bool _showDriverDetails;
        private bool _canShowDriverDetails;

        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="operationMode">Type of operation</param>
        /// <param name="drivers">Driver collection to bind</param>
        /// <param name="userAddedDrivers">User added driver collection</param>
        /// <param name="platform">Platform.<see cref="SreAPI.Helper.Platform"/></param>
        public AddDriverVM(SreSupportedOperations operationMode, ObservableCollection<DriverInfo> drivers, IList<DriverInfo> userAddedDrivers, Platform platform)
        {
            // Both collections are used later without null checks, so they are rejected here;
            // platform has no such guard.
            if (drivers == null)
            {
                throw new ArgumentNullException("drivers");
            }

            if (userAddedDrivers == null)
            {
                throw new ArgumentNullException("userAddedDrivers");
            }

            _drivers = drivers;
            _userAddedDrivers = userAddedDrivers;
            _platform = platform;
            OperationMode = operationMode;
        }
        #endregion //Constructor


        #region Public Properties

        /// <summary>
        /// Gets or sets OperationMode.
        /// </summary>
        public SreSupportedOperations OperationMode { get; set; }

        /// <summary>
        /// Gets or sets DriverInfFile.
        /// </summary>
        public string DriverInfFile { get; set; }

        /// <summary>
        /// Gets or sets DriverData.
        /// </summary>
        public DriverInfo DriverData { get; set; }

		/// <summary>
		/// Gets or sets ShowDriverDetails.
		/// </summary>
		public bool ShowDriverDetails
		{
			get { return _showDriverDetails; }
			// SetProperty stores the value and raises change notification for the bound view.
			set {SetProperty<bool>(ref _showDriverDetails, value, () => ShowDriverDetails);}
		}

		/// <summary>
		/// Gets or sets CanShowDriverDetails.
		/// </summary>
		public bool CanShowDriverDetails
		{
			get { return _canShowDriverDetails; }
			// Set together with ShowDriverDetails after a load, and cleared together when a load
			// fails with a non-driver error.
			set { SetProperty<bool>(ref _canShowDriverDetails, value, () => CanShowDriverDetails); }
		}
        #endregion // Public Properties

        #region Commands
        /// <summary>
        /// Gets or sets Browse command.
        /// </summary>
        public ICommand BrowseCommand
        {
            get
            {
                // The command is created once on first access and the same instance is returned
                // afterwards; the parameter is ignored.
                if (browseCommand == null)
                {
                    browseCommand = new RelayCommand((parameter) =>
                    {
                        BrowseCommandClick();  
                    });
                }
                
                return browseCommand;
            }
        }


        private RelayCommand browseCommand;
        #endregion //Commands

        #region Private Memeber functions
        private void BrowseCommandClick()
        {
            if (_commonDialogBoxService == null)
            {
                // Looked up lazily so the service is only requested when the user actually
                // browses.
                _commonDialogBoxService = this.GetService<ICommonDialogBoxService>();
            }

            // BrowseINFCallback receives the chosen path; an empty string is passed to it when
            // nothing was selected, and it treats that as a cancel.
            _commonDialogBoxService.ShowFileBrowserDialog(WpfResources.Strings.INF_EXTENSION, WpfResources.Strings.INF_FILTER, new Action<string>(BrowseINFCallback), string.Empty, true);
        }

        #region Browse INF

        /// <summary>
        /// Handles INF file selection
        /// </summary>
        /// <param name="selectedFileName">filename selected by user</param>
        private void BrowseINFCallback(string selectedFileName)
        {
            // OK is disabled up front unless a valid driver is already loaded, so a cancelled or
            // failed browse cannot leave OK enabled without valid data.
            if (DriverData == null || !DriverData.IsValid)
            {
                IsOKEnabled = false;
            }

            // A cancelled dialog returns here, keeping any previously loaded driver and
            // DriverInfFile unchanged.
            if (string.IsNullOrEmpty(selectedFileName))
            {
                return;
            }

            //if the file is not an INF then generate an error
			if (!Path.GetExtension(selectedFileName).ToLower().Equals(WpfResources.Strings.INF_EXTENSION))
            {
                // The extension is lowercased before the comparison, so "DRV.INF" and "drv.inf"
                // are both accepted; anything else shows an error and leaves state unchanged.
                PelvetroMessageBox.Show(WpfResources.Strings.ID_TITLE_ADDDRIVER, WpfResources.Strings.UIM_ERR_INVALID_DRIVER_FILE, string.Empty, PelvetroMessageBoxButtons.OK, PelvetroMessageBoxDefaultButton.button1, PelvetroMessageBoxIcon.Error);
                return;
            }

            Exception exception = null;

			// A missing or nonexistent working folder is reported, then replaced by the process's
			// current directory so that loading can continue.
			if (string.IsNullOrWhiteSpace(RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.WorkingFolder) || !Directory.Exists(RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.WorkingFolder))
			{
				// /WorkingFolder option of CLI is null or invalid
				var message = string.Format(WpfResources.Strings.MSG_INVALID_WORKING_DIRECTORY, WpfResources.Strings.DEFAULT_STAGING_FOLDER_NAME);
				PelvetroMessageBox.Show(WpfResources.Strings.ERR_TITLE, message, string.Empty, PelvetroMessageBoxButtons.OK, PelvetroMessageBoxDefaultButton.button1, PelvetroMessageBoxIcon.Error);

				// Set the current working directory to working folder, if the folder is not specified in configuration file.
				RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.WorkingFolder = Environment.CurrentDirectory;
			}

            try
            {
                DriverInfFile = selectedFileName;
                // DriverInfFile is set before parsing, so it keeps the chosen path even if parsing
                // throws.
                _customDrivers = RecoveryEnvironment.GetDriverInfo(selectedFileName);

                // File system redirection is switched off only when the inherited WOW64 check
                // reports it enabled.
                if(Utilities.InheritedWow64Enabled())
                {   
                   Utilities.DisableWow64FsRedirection();
                }

                // An empty or null result skips every state change, so IsOKEnabled stays as set
                // above and only the file name is refreshed.
                if (_customDrivers != null && _customDrivers.Count > 0)
                {
                    // The first entry drives the displayed details and the platform check; all
                    // entries are considered later on OK.
                    DriverData = _customDrivers[0];

                    //DriverInfo constructor should throw exception for this scenario but done as an additional check
                    if (DriverData.DriverSysFiles == null || DriverData.DriverSysFiles.Count == 0)
                    {
                        throw new UnsupportedDriverException(WpfResources.Strings.ERR_DRIVER_SYS_FILE_MISSING);
                    }

					//For driver like RAID driver which contains both x86 and x64 driver packages
                    if (_customDrivers.Count == 2)
                    {
						//Its multiplatform driver, even if the driversettings.conf is set to complemantary platform
                        DriverData.IsMultiplatform = true;
                    }
                    else
                    {
                        // Only a single-entry file reaches this check; a two-entry file is marked
                        // multiplatform and bypasses it. Example: a 32-bit environment with
                        // _platform & DriverData.Platform equal to Platform32bit passes, while any
                        // other result throws with 32 and 64 filled into the message.
                        if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform == Platform.Platform32bit)
                        {
                            //For x86 recovery iso if we have x64 driver selected, throw exception
                            if ((_platform & DriverData.Platform) != Platform.Platform32bit)
                            {
                                throw new UnsupportedDriverException(string.Format(WpfResources.Strings.ERR_DRIVER_PLATFORM_NOT_SUPPORTED, 32, 64, selectedFileName));
                            }
                        }
                        else if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform == Platform.Platform64bit)
                        {
                            //For x64 recovery iso if we have x86 driver selected, throw exception
                            if ((_platform & DriverData.Platform) != Platform.Platform64bit)
                            {
                                throw new UnsupportedDriverException(string.Format(WpfResources.Strings.ERR_DRIVER_PLATFORM_NOT_SUPPORTED, 64, 32, selectedFileName));
                            }
                        }
                    }

                    // Reached only when every check passed, so the details are shown and OK
                    // becomes available.
                    CanShowDriverDetails = ShowDriverDetails = true;

                    IsOKEnabled = true;

                    // Clears any error state left by an earlier failed browse.
                    PageState = State.Normal;
                }
            }
            catch (UnsupportedDriverException unsupportedDriverException)
            {
                // Each handler logs the exception, shows an error state, and keeps the exception
                // so the shared cleanup below can run.
                LogText.Write(unsupportedDriverException, MessageType.Warning);
                ShowError(WpfResources.Strings.MSG_UNSUPPOERED_DRIVER, unsupportedDriverException.Reason, State.Error);
                exception = unsupportedDriverException;
            }
            catch (COMException comException)
            {
                LogText.Write(comException, MessageType.Warning);
                ShowError(WpfResources.Strings.ERR_INVALID_DRIVER, comException.Message, State.Error);
                exception = comException;
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.Warning);
                ShowError(WpfResources.Strings.MSG_UNSUPPOERED_DRIVER, ex.Message, State.Error);
                exception = ex;
            }

            // Runs after any of the three handlers, so OK is disabled whatever kind of error
            // occurred.
            if (exception != null)
            {
                IsOKEnabled = false;

                // A driver-specific rejection keeps DriverData, which was already assigned, so its
                // details remain visible; any other failure replaces it with an empty DriverInfo
                // and hides the details.
                if (!(exception is UnsupportedDriverException))
                {
                    DriverData = new DriverInfo();
                    ShowDriverDetails = CanShowDriverDetails = false;
                }
                else
                {
                    ShowDriverDetails = CanShowDriverDetails = true;
                }
            }

            //we need to update the data as we are not directly setting this property
            UpdateProperty(() => DriverData);
            // Both properties are plain auto-properties with no notification, so change events are
            // raised here explicitly after every path that reaches this point.
            UpdateProperty(() => DriverInfFile);
        }


        /// <summary>
        /// Add driver in collection
        /// </summary>
        /// <param name="driver">Custom driver.<see cref="SreAPI.Helper.DriverInfo"/></param>
        private void AddDriverInDriverCollection(DriverInfo driver)
        {
            // Marks the entry as user-supplied before it joins the caller's list.
            driver.DriverSourceType = DriverSourceType.CustomDriver;

            LogText.Write("Adding driver - " + driver.Name + " : " + driver.Platform.ToString(), MessageType.Information);

            // Appends without a duplicate check; duplicates are filtered earlier in
            // ExecuteWindowOK.
            _userAddedDrivers.Add(driver);
        }
        #endregion //Browse INF
        
        /// <summary>
        /// This will check whether the driver to be added should be included in DDB and in WIM or only WIM
        /// </summary>
        /// <param name="driverInfo">Driver</param>
        /// <param name="isDriverExistInCurrentCollection">Driver in current collection</param>
        private void VerifyAndAddDriver(DriverInfo driverInfo, bool isDriverExistInCurrentCollection = false)
        {
            // Called once per candidate from ExecuteWindowOK, where any exception thrown here is
            // caught and shown to the user.
            if (driverInfo == null)
            {
                throw new ArgumentNullException("driverInfo");
            }

            DriverStorageTarget storageType = driverInfo.StorageTarget;
            StringBuilder messageBuilder = new StringBuilder();

            // Each storage target leads to a different outcome: WIMandDDB adds after an optional
            // warning, NotAdd always refuses, WIM asks for confirmation, and Unknown is only
            // logged.
            switch (storageType)
            {
                case DriverStorageTarget.WIMandDDB:
                {

                        LogText.Write(string.Format("Driver [{0}] - considered to add in WIM and DDB.", driverInfo.Name), MessageType.Information);

                        // Signed drivers are added without a prompt; unsigned ones need a Yes from
                        // the user.
                        if (!driverInfo.IsDigitallySigned)
                        {
                            LogText.Write(string.Format("Driver [{0}] - is not digitally signed.", driverInfo.Name), MessageType.Information);
                            // A 64-bit driver gets an extra sentence appended; a platform that is
                            // neither value adds no detail text, but the prompt is still shown.
                            switch(driverInfo.Platform)
                            {
                                case Platform.Platform32bit:
                                    messageBuilder.Append(WpfResources.Strings.MSG_DRIVER_NOT_DIGITALLY_SIGNED);
                                    break;
                                case Platform.Platform64bit:
                                    messageBuilder.Append(string.Format("{0} {1}", WpfResources.Strings.MSG_DRIVER_NOT_DIGITALLY_SIGNED, WpfResources.Strings.MSG_NON_FUNCTIONAL_DRIVER));
                                    break;
                            }
                            // The confirmation text receives "64" only for Platform64bit and "32"
                            // for every other platform; answering No skips the add.
                            if (PelvetroMessageBoxResult.No == PelvetroMessageBox.Show(WpfResources.Strings.ID_TITLE_ADDDRIVER, string.Format(WpfResources.Strings.MSG_ADD_DRIVER_CONFIRMATION, driverInfo.Platform == Platform.Platform64bit ? "64" : "32"), messageBuilder.ToString(), PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.button1, PelvetroMessageBoxIcon.Warning))
                            {
                                return;
                            }
                        }
                        else
                        {
                            LogText.Write(string.Format("Driver [{0}] - is digitally signed.", driverInfo.Name), MessageType.Information);
                        }
                    // Reached for signed drivers and for unsigned drivers the user confirmed.
                    AddDriverInDriverCollection(driverInfo);
                    break;
                }
                case DriverStorageTarget.NotAdd:
                {
                        LogText.Write(string.Format("Driver [{0}] - is not supported and cannot be added.", driverInfo.Name), MessageType.Information);
                        
                        // When a version of the driver already exists, an extra explanatory line
                        // comes before the standard not-supported text.
                        if (isDriverExistInCurrentCollection)
                        {
                            messageBuilder.Append(WpfResources.Strings.MSG_ADD_DIFFERENT_VERSION_DRIVER_NOT_SUPPORTED);
                            messageBuilder.Append(Environment.NewLine);
                            messageBuilder.Append(string.Format(WpfResources.Strings.MSG_ADD_DRIVER_NOT_SUPPORTED, driverInfo.Platform == Platform.Platform64bit ? "64" : "32"));
                        }
                        else
                        {
                            messageBuilder.Append(string.Format(WpfResources.Strings.MSG_ADD_DRIVER_NOT_SUPPORTED, driverInfo.Platform == Platform.Platform64bit ? "64" : "32"));
                        }
                        
                        // This branch never calls AddDriverInDriverCollection, so the driver is
                        // refused whatever the user clicks.
                        PelvetroMessageBox.Show(WpfResources.Strings.ID_TITLE_ADDDRIVER, WpfResources.Strings.MSG_CANNOT_ADD_DRIVER, messageBuilder.ToString(), PelvetroMessageBoxButtons.OK, PelvetroMessageBoxDefaultButton.button1, PelvetroMessageBoxIcon.Error);
                    break;
                }
                case DriverStorageTarget.WIM:
                {
                    // Numbers the reasons shown in the prompt. Example: an unsigned driver that
                    // already exists produces "1) …", "2) …" and "3) …"; a signed new driver gets
                    // the final message with no number, because lineCount is still 1.
                    int lineCount = 1;

                         if (!driverInfo.IsDigitallySigned)
                        {
                            LogText.Write(string.Format("Driver [{0}] - is not digitally signed.", driverInfo.Name), MessageType.Information);
                            switch(driverInfo.Platform)
                            {
                                case Platform.Platform32bit:
                                    messageBuilder.Append(lineCount++ + ") " + WpfResources.Strings.MSG_DRIVER_NOT_DIGITALLY_SIGNED + Environment.NewLine);
                                    break;
                                case Platform.Platform64bit:
                                    messageBuilder.Append(lineCount++ + ") " + WpfResources.Strings.MSG_DRIVER_NOT_DIGITALLY_SIGNED + " " + WpfResources.Strings.MSG_NON_FUNCTIONAL_DRIVER +  Environment.NewLine);
                                    break;
                            }
                        }
                        else
                        {
                            LogText.Write(string.Format("Driver [{0}] - is digitally signed.", driverInfo.Name), MessageType.Information);
                        }

                        // An existing driver adds two numbered lines; the second uses lineCount
                        // without incrementing it because nothing follows.
                        if (isDriverExistInCurrentCollection)
                        {
                            messageBuilder.Append(lineCount++ + ") " + WpfResources.Strings.MSG_ADD_DIFFERENT_VERSION_DRIVER_IN_DDB_ONLY);
                            messageBuilder.Append(Environment.NewLine);
                            messageBuilder.Append(lineCount + ") " + WpfResources.Strings.MSG_ADD_DRIVER_DDB_ONLY);
                        }
                        else
                        {
                            // A prefix is added only when an earlier numbered line exists, so a
                            // lone message stays unnumbered.
                            if (lineCount > 1)
                            {
                                messageBuilder.Append(lineCount + ") ");
                            }
                            messageBuilder.Append(WpfResources.Strings.MSG_ADD_DRIVER_DDB_ONLY);
                        }

                    // Show the message asking to continue or exit.
                    if (PelvetroMessageBoxResult.Yes == PelvetroMessageBox.Show(WpfResources.Strings.ID_TITLE_ADDDRIVER, string.Format(WpfResources.Strings.MSG_ADD_DRIVER_DDB_CONFIRMATION, driverInfo.Platform == Platform.Platform64bit ? "64" : "32"), messageBuilder.ToString(), PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.button1, PelvetroMessageBoxIcon.Warning))
                    {
                        // The driver is added only after the user answers Yes; any other answer
                        // leaves it out.
                        LogText.Write(string.Format("Driver [{0}] - considered to add in DDB only.", driverInfo.Name), MessageType.Information);
                        AddDriverInDriverCollection(driverInfo);
                    }
                    break;
                }
                // Unknown targets are skipped without telling the user, only in the log.
                case DriverStorageTarget.Unknown:
                {
                    LogText.Write(string.Format("Driver [{0}] - DriverStorageType is unknown so skipped.", driverInfo.Name), MessageType.Information);
                    break;
                }
            }
        }
        #endregion


        #region Base Overrides

        protected override void InfoCommandHandler(string parameter)
        {
            // The parameter is ignored; the topic comes from HelpTopic, which depends on
            // OperationMode.
            UI.Framework.ChmHelpProvider.ShowHelpTopic(HelpTopic);
        }
        protected override void CanExecuteWindowOK(object sender, CanExecuteRoutedEventArgs e)
        {
            // OK stays unavailable until a browse has stored a parse result, even an empty list.
            e.CanExecute = _customDrivers != null;
        }

        /// <summary>
        /// Matching relies on whatever equality DriverInfo defines for IndexOf, then compares the
        /// stored entry's Version with the candidate's.
        /// </summary>
        private SameDriverVersionValue CheckIfSameDriverAlreadyPresentInCollection(DriverInfo driverInfo)
        {
            // Check if driver is not null.
            if (driverInfo == null)
            {
                throw new ArgumentNullException("driverInfo");
            }

            int driverIndex = this._drivers.IndexOf(driverInfo);

            if (driverIndex >= 0)
            {
                // The stored version is compared with the new one: a negative result means the
                // stored entry is older (Less), a positive result means it is newer (Bigger).
                int result = this._drivers[driverIndex].Version.CompareTo(driverInfo.Version);
                if (result == 0)
                {
                    return SameDriverVersionValue.IsSame;
                }
                else if (result < 0)
                {
                    return SameDriverVersionValue.Less;
                }
                else if (result > 0)
                {
                    return SameDriverVersionValue.Bigger;
                }
            }

            // Also returned when no entry matches under IndexOf.
            return SameDriverVersionValue.NotFound;
        }

        /// <summary>
        /// Processes every parsed entry in order; the first exact duplicate stops the loop and
        /// keeps the window from completing through the base handler.
        /// </summary>
        protected override void ExecuteWindowOK(object sender, ExecutedRoutedEventArgs e)
        {
            string message = string.Empty;

            // A null list makes OK do nothing here, but CanExecuteWindowOK normally prevents that
            // case.
            if (_customDrivers != null)
            {
                foreach (DriverInfo driver in _customDrivers)
                {
                    #region Driver Should not be added to target environment
					// Skips any driver whose platform bits are not all contained in the
					// environment platform. Example: a 64-bit entry in a 32-bit environment ANDs
					// to something other than its own platform and is skipped.
					if ((RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform & driver.Platform) != driver.Platform)
                    {
                        continue;
                    }
                    #endregion Driver Should not be added to target environment

                    #region Driver Should be added to target environment
                    try
                    {
                        // Newer and older versions both go to VerifyAndAddDriver with the existing
                        // flag set, so the user is told a different version is present; an unknown
                        // result leaves message as it was.
                        LogText.Write(string.Format("Driver [{0}] - Checking if same driver is already present in the driver collection", driver.Name), MessageType.Information);
						//If the driver is already present in driver collection then check if it is higher or exact version
                        switch (CheckIfSameDriverAlreadyPresentInCollection(driver))
                        {
                            //Driver is already added with same version
                            case SameDriverVersionValue.IsSame:
                                LogText.Write(string.Format("Driver [{0}] - not added as exact driver already present in the current driver collection.", driver.Name), MessageType.Information);
                                // Only this case leaves message non-empty, which triggers the
                                // early return below.
                                message = WpfResources.Strings.ERR_DRIVER_ALREADY_ADDED;
                                break;
                            //Driver is already present but its version is higher
                            case SameDriverVersionValue.Less:
                                LogText.Write(string.Format("Driver [{0}] - lower version found in the current driver collection.", driver.Name), MessageType.Information);
                                message = string.Empty;
                                VerifyAndAddDriver(driver, true);
                                break;
                            //Driver is already present but its version is lower 
                            case SameDriverVersionValue.Bigger:
                                LogText.Write(string.Format("Driver [{0}] - higher version found in the current driver collection.", driver.Name), MessageType.Information);
                                message = string.Empty;
                                VerifyAndAddDriver(driver, true);
                                break;
							//Driver is not already present in the driver collection
                            case SameDriverVersionValue.NotFound:
                                LogText.Write(string.Format("Driver [{0}] - NOT found in the current driver collection.", driver.Name), MessageType.Information);
                                message = string.Empty;
                                VerifyAndAddDriver(driver);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure for one driver is reported in a message box and the loop
                        // continues with the next driver.
                        LogText.Write(ex, MessageType.Warning);
                        PelvetroMessageBox.Show(WpfResources.Strings.ID_TITLE_ADDDRIVER, ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty, PelvetroMessageBoxButtons.OK, PelvetroMessageBoxDefaultButton.button2, PelvetroMessageBoxIcon.Error);
                    }
                    #endregion Driver Should be added to target environment

                    // The error is shown in the view and the event is marked handled, so
                    // base.ExecuteWindowOK is not reached and drivers processed earlier in the
                    // loop stay added.
                    if (!string.IsNullOrEmpty(message))
                    {
                        ShowError(WpfResources.Strings.MSG_DRIVER_CANNOT_ADD, message, State.Error);                        
                        e.Handled = true;
                        return;
                    }
                }

                // Reached after all entries were processed without an exact duplicate.
                base.ExecuteWindowOK(sender, e);
            }
        }

        /// <summary>
        /// Gets OnlineHelpChm.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                // Maps the operation mode to a help page name; the three media and wizard modes
                // share one page.
                switch (OperationMode)
                {
                    case SreSupportedOperations.CreateRecoveryMedia:
                    case SreSupportedOperations.CreateUSBRecoveryMedia:
                    case SreSupportedOperations.Wizard:
                        {
                            return "add_storage_network_driver.htm";
                        }
                    case SreSupportedOperations.Customize:
                        {
                            return "customize_adding_storage_network_driver.htm";
                        }
                    case SreSupportedOperations.SupportedDrivers:
                        {
                            return "drivers_lor.htm";
                        }

                    // Modes without their own page return an empty topic.
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion //Base Overrides

    }
}
