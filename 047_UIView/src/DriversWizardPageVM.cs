/*
 * Drives a wizard page where the user builds the list of drivers to inject into a recovery
 * environment. On first initialization, local storage and network drivers are mined on a
 * background task. The dispatcher thread then copies them into an observable collection and builds
 * a grouped, sorted and platform-filtered collection view over it. Add, remove and reset arrive
 * through one string-keyed command, and each change to the collection is followed by a rebuild of
 * that view. Validate clears the settings' driver list and refills it from the filtered view, and
 * the page summary is later built from that refilled list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Data;
using System.Text;
using System.Collections.ObjectModel;
using Framework.Types;
using SreAPI.Helper;
using UI.Framework;
using UI.Common;

namespace UI.View
{
    public class DriversWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Constructor
        public DriversWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(WpfResources.Strings.ID_TITLE_DRIVERS, WpfResources.Strings.ID_DISPLAYNAME_DRIVERS,
                    WpfResources.Strings.ID_DESC_DRIVERS, sreSupportedOperations, SrdWizardPageType.DRIVERS)
        {
        }
        #endregion

        #region Constants

        /// <summary>
        /// The command parameter is lowercased before it is matched, so these values must stay
        /// lowercase; a parameter of "Add" or "ADD" from the view still matches.
        /// </summary>
        private const string CONST_ADD = "add";
        private const string CONST_REMOVE = "remove";
        private const string CONST_RESET = "reset";
        /// <summary>
        /// Default secondary sort key, assigned on every repopulation; it must name a DriverInfo
        /// property because it is passed to a SortDescription as a string.
        /// </summary>
        private const string PROPERTY_NAME = "Name";


        /// <summary>
        /// Set to true by add and remove, and cleared when the list is repopulated; reset reads it
        /// to decide whether to ask before discarding changes.
        /// </summary>
        public bool IsDriverListModified { get; private set; }

        /// <summary>
        /// Used as a property path both for grouping and for the primary sort in ApplyCategories,
        /// so it must match the name of a DriverInfo property.
        /// </summary>
        public string CONST_DRIVER_SOURCE_TYPE_WITH_PLATFORM
        {
            get { return "DriverSourceTypeWithPlatform"; }
        }

        /// <summary>
        /// ApplyCategories reads SortDirection.Value, so this must be non-null whenever the view is
        /// rebuilt; PopulateDriverListAsynchronously assigns it before the first rebuild.
        /// </summary>
        public ListSortDirection? SortDirection { get; set; }

        public string SortHeader { get; set; }

        #endregion Constants

        #region Public Properties

        /// <summary>
        /// Drivers collection view.
        /// with grouping applied.
        /// grouped by source type and platform.
        /// sort combo order - group, item.
        /// </summary>
        public ICollectionView DriversView
        {
            // Replaced by a new default view on every ApplyCategories call rather than refreshed
            // in place, so bound controls depend on the property-change notice raised there.
            private set;
            get;
        }

        /// <summary>
        /// Backing list the view is built over through an ordered query; edits go here and must be
        /// followed by ApplyCategories before the view shows them.
        /// </summary>
        private ObservableCollection<DriverInfo> _drivers;
        public ObservableCollection<DriverInfo> Drivers
        {
            get
            {
                return _drivers;
            }
        }

        private DriverInfo _selectedDriver;
        public DriverInfo SelectedDriver
        {
            get
            {
                return this._selectedDriver;
            }
            set
            {
                // A non-null value marks the driver selected and shows its details, but the
                // previous driver's flags are not cleared here, so callers that change selection
                // clear IsSelected themselves, as the add path does.
                SetProperty(ref _selectedDriver, value, () => SelectedDriver);
                if (_selectedDriver != null)
                {
                    _selectedDriver.IsSelected = true;
                    _selectedDriver.IsDetailsViewVisible = true;
                }
            }
        }

        /// <summary>
        /// True if merging both 32 bit and 64 bit
        /// false otherwise.
        /// </summary>
        public bool IsMultiPlatform
        {
            get
            {
                // Read straight from the current settings on every get; no change notice is raised
                // for it.
                return CurrentRecoveryEnvironmentSettings.IsMultiPlatform;
            }
        }

        /// <summary>
        /// False while PopulateDriverList runs and true once it has finished.
        /// </summary>
        private bool _canChangeDriverList;
        public bool CanChangeDriverList
        {
            get
            {
                return this._canChangeDriverList;
            }
            private set
            {
                SetProperty(ref _canChangeDriverList, value, () => CanChangeDriverList);
            }
        }

        /// <summary>
        /// Also dropped to false and restored to true around each view rebuild in ApplyCategories.
        /// </summary>
        private bool _ispopulated;
        /// <summary>
        /// True if the driver list is populated
        /// False by default and while the driver list is being populated.
        /// </summary>
        public bool IsPopulated
        {
            get
            {
                return this._ispopulated;
            }
            set
            {
                SetProperty(ref _ispopulated, value, () => IsPopulated);
            }
        }

        /// <summary>
        /// Set by ApplyCategories when the filtered view is empty; the message below is only
        /// replaced for the two X86/X64 mismatch cases and otherwise keeps its previous text.
        /// </summary>
        public bool IsDriverListEmptyDueToCrossPlatform { get; set; }

        public string DriverListEmptyDueToCrossPlatformMessage { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// The first call starts asynchronous mining. Later calls, such as returning to the page,
        /// only rebuild the view, so the filter and the empty-list message reflect the current
        /// platform setting without mining again.
        /// </summary>
        public override void InitializePage()
        {
            base.InitializePage();

            if (IsInitialized)
            {
                ApplyCategories();
                return;
            }
            // IsInitialized becomes true before mining finishes; the list itself arrives later
            // through the dispatcher continuation.
            PopulateDriverListAsynchronously();
            IsInitialized = true;
        }

        public override void Validate()
        {
            base.Validate();
            LogText.Write("Clearing backend driver list before addting the final drivers.", MessageType.INFO);
            // Cleared first so that repeated validation rebuilds the settings list from scratch
            // instead of appending the same drivers again.
            CurrentRecoveryEnvironmentSettings.ClearCurrentDriverList();

            if (DriversView != null)
            {
                StringBuilder sb = new StringBuilder();
                // Iterating the view rather than _drivers means only drivers that pass
                // PlatformFilter reach the settings.
                foreach (DriverInfo driverInfo in DriversView)
                {
                    LogText.Write(
                            string.Concat("Adding driver - ",
                            driverInfo.Name, " : ", driverInfo.Platform.ToString())
                            , MessageType.INFO);

                    // Local drivers aimed at boot media are not injected but listed for the
                    // prompt; other local drivers and all non-local ones are injected. For
                    // example, a boot-media local driver, a plain local driver and a user driver
                    // give two injections and one prompt line.
                    if (driverInfo.DriverSourceType == DriverSourceType.LOCAL)
                    {
                        if (driverInfo.StorageTarget == DriverStorageTarget.BootMedia)
                            sb.Append(string.Format("-   {0}", driverInfo.Name)).AppendLine();
                        else
                            CurrentRecoveryEnvironmentSettings.AddDriverToInject(driverInfo);
                    }
                    else
                    {
                        CurrentRecoveryEnvironmentSettings.AddDriverToInject(driverInfo);
                    }
                }
                // The prompt appears only when at least one boot-media local driver was found; the
                // WIM version is formatted with two components for the message.
                if (sb.Length > 0)
                {
                    //show ok/cancel dialog
                    PelvetroMessageBoxDialogResult pelvetroMsgBoxDialogResult = PelvetroMessageBox.Show(WpfResources.Strings.ID_HEADER_DRIVERS,
                    string.Format(WpfResources.Strings.MSG_ADD_LOCALDRIVERS_TO_DDB_MSG, CurrentRecoveryEnvironmentSettings.WimVersion.ToString(2)),
                    sb.ToString(),
                    PelvetroMessageBoxButtons.OKCancel,
                    PelvetroMessageBoxDefaultButton.Button1,
                    PelvetroMessageBoxIcon.Question);
                    if (pelvetroMsgBoxDialogResult == PelvetroMessageBoxDialogResult.ButtonCancel) // cancel selected
                    {
                        // Drivers already added to the settings in the loop above stay there; only
                        // the page state differs from the OK path.
                        PageState = State.VALIDATE_CANCEL;
                        return;
                    }
                    //If Ok is selected fall through to regular validation
                }
            }
            PageState = State.VALIDATE_NEXT;
        }
        #endregion

        #region Driver Layout Tab

        /// <summary>
        /// Created once on first access and then reused, so bindings always receive the same
        /// command instance.
        /// </summary>
        private RelayCommand<string> _driverCommand;
        /// <summary>
        /// The Add, Remove and Reset Commands used by Driver Layout Tab
        /// </summary>
        public ICommand DriverCommand
        {
            get
            {
                if (_driverCommand == null)
                    _driverCommand = new RelayCommand<string>(DriverCommandHandler, CanExecuteDriverCommand);
                return _driverCommand;
            }
        }


        /// <summary>
        /// The Can* routine for the driver command handler.
        /// </summary>
        /// <param name="parameter">The parameter name provided for the commmand</param>
        /// <returns>True if that command is valid, false otherwise</returns>
        private bool CanExecuteDriverCommand(string parameter)
        {
            // Add and reset are always enabled, while remove needs at least one item in the
            // filtered view; a null, empty or unknown parameter disables the command.
            if (String.IsNullOrEmpty(parameter))
            {
                return false;
            }

            switch (parameter.ToLower())
            {
                case CONST_ADD:
                case CONST_RESET:
                    return true;

                case CONST_REMOVE:
                    if (this.DriversView != null && !this.DriversView.IsEmpty)
                    {
                        return true;
                    }
                    break;
                default:
                    break;
            }
            return false;
        }


        /// <summary>
        /// The add, remove and reset handler
        /// </summary>
        /// <param name="parameter">add, remove or reset</param>
        private void DriverCommandHandler(string parameter)
        {
            if (String.IsNullOrEmpty(parameter))
            {
                return;
            }

            switch (parameter.ToLower())
            {
                case CONST_ADD:
                    {
                        // The dialog's view model gets the current drivers and an empty list to
                        // fill; whatever is in driversToAdd after the modal dialog closes is added
                        // here, so that view model decides what counts as accepted.
                        var window = new OKCancelWindow();
                        var driversToAdd = new List<DriverInfo>();

                        window.Title = WpfResources.Strings.ID_TITLE_ADDDRIVER;
                        window.DataContext = new AddDriverVM(this.OperationMode, this._drivers,
                            driversToAdd, CurrentRecoveryEnvironmentSettings.Platform);
                        window.ShowDialog();

                        if (driversToAdd.Count > 0)
                        {
                            IsDriverListModified = true;
                            // Existing drivers are deselected and their details hidden first,
                            // because the SelectedDriver setter only sets flags and would
                            // otherwise leave several drivers marked.
                            foreach (var item in this.DriversView.SourceCollection)
                            {
                                ((DriverInfo)item).IsSelected = ((DriverInfo)item).IsDetailsViewVisible = false;
                            }
                            foreach (DriverInfo driver in driversToAdd)
                            {
                                // Each new driver becomes selected in turn, so every added driver
                                // keeps IsSelected set; ApplyCategories then reselects the last
                                // selected driver in view order.
                                this.SelectedDriver = driver;
                                this._drivers.Add(driver);
                            }
                            ApplyCategories();
                        }
                    }
                    break;

                case CONST_REMOVE:
                    // on base selection
                    if (SelectedDriver != null && _drivers.Count(driver => driver.IsSelected) > 0)
                    {
                        if (PelvetroMessageBox.Show(WpfResources.Strings.TITLE_REMOVE_DRIVER, WpfResources.Strings.QUES_ARE_YOU_SURE, string.Empty,
                            PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.Button2, PelvetroMessageBoxIcon.Question)
                            != PelvetroMessageBoxDialogResult.ButtonYes)
                            break;

                        // ToList takes a snapshot of the selection so the collection is not
                        // changed while the Where query is still enumerating it.
                        IEnumerable<DriverInfo> selectedItems = _drivers.Where(driverItem => driverItem.IsSelected).ToList();
                        if (selectedItems != null && selectedItems.Any())
                        {
                            foreach (DriverInfo driverItem in selectedItems)
                            {
                                _drivers.Remove(driverItem);
                            }
                            IsDriverListModified = true;
                            SelectedDriver = null;
                            ApplyCategories();
                        }
                    }
                    break;

                case CONST_RESET:
                    // Confirmation is asked only after the user has added or removed drivers; an
                    // unmodified list is mined again without a prompt.
                    if (IsDriverListModified)
                    {
                        // on changed selection
                        if (PelvetroMessageBox.Show(WpfResources.Strings.TITLE_RESET_DRIVER_LIST,
                                WpfResources.Strings.QUES_RESTORE_DEFAULT_ITEMS, string.Empty,
                                PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.Button1,
                                PelvetroMessageBoxIcon.Question)
                                == PelvetroMessageBoxDialogResult.ButtonNo)
                            break;
                    }

                    // reset the driver list
                    ResetDriversCollection();
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Runs on a worker task. Any exception while enumerating is logged, and the drivers
        /// gathered up to that point are returned, so the caller gets a possibly partial list and
        /// never the exception.
        /// </summary>
        private static IList<DriverInfo> GetNetworkAndStorageDriverSynchronously()
        {
            IList<DriverInfo> retDrivers = new List<DriverInfo>();
            try
            {
                foreach (DriverInfo driverItem in RecoveryEnvironment.LocalStorageAndNetworkDrivers)
                {
                    retDrivers.Add(driverItem);
                }
                LogText.Write("Total drivers mined: " + retDrivers.Count.ToString(), MessageType.INFO);
            }
            catch (Exception ex)
            {
                LogText.Write("Error occured while mining local storage & network drivers.", MessageType.INFO);
                LogText.Write(ex, MessageType.ERROR);
            }
            return retDrivers;
        }

        private void PopulateDriverList(IList<DriverInfo> items)
        {
            IsDriverListModified = false;
            CanChangeDriverList = false;
            IsPopulated = false;

            // A non-empty result replaces _drivers with a new collection; an empty or null result
            // keeps the existing collection, emptied, or creates one, so later code never sees
            // _drivers as null.
            if (items != null && items.Count > 0)
            {
                LogText.Write(string.Format("{0} storage and network drivers mined locally...", items.Count), MessageType.INFO);
                // PageState moves to PROGRESS_COMPLETED and then, in the finally block, to
                // VALIDATE_NEXT even if the copy throws; the empty branch leaves it at the Idle
                // value set by the continuation.
                PageState = State.PROGRESS_COMPLETED;
                try
                {
                    _drivers = new ObservableCollection<DriverInfo>(items);
                }
                catch (Exception ex)
                {
                    LogText.Write(ex, MessageType.ERROR);
                }
                finally
                {
                    PageState = State.VALIDATE_NEXT;
                }
            }
            else
            {
                LogText.Write("No storage and network drivers mined...", MessageType.INFO);
                if (_drivers == null)
                {
                    _drivers = new ObservableCollection<DriverInfo>();
                }
                else
                {
                    _drivers.Clear();
                }
            }
            IsPopulated = true;
            CanChangeDriverList = true;
        }

        private void PopulateDriverListAsynchronously()
        {
            // Sorting returns to name ascending on every mining run, including a reset, replacing
            // any other header or direction assigned to these properties.
            SortHeader = PROPERTY_NAME;
            SortDirection = ListSortDirection.Ascending;
            try
            {
                // Queued on the application dispatcher, so FromCurrentSynchronizationContext below
                // captures the UI thread's context.
                System.Windows.Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
                {
                    // Next stays disabled while mining runs, so Validate never sees a half-built list.
                    PageState = State.Busy;
                    System.Threading.Tasks.Task<IList<DriverInfo>> resultTask = System.Threading.Tasks.Task<IList<DriverInfo>>.Factory.StartNew(() =>
                     {
                         return GetNetworkAndStorageDriverSynchronously();
                     });
                    // The continuation is scheduled on the dispatcher thread, so PopulateDriverList and
                    // ApplyCategories run on the dispatcher thread only after mining has finished.
                    resultTask.ContinueWith(t =>
                    {
                        // Set before PopulateDriverList, which may move PageState on to later
                        // states.
                        PageState = State.Idle;
                        // Mining catches its own exceptions and always returns a list, so t.Result
                        // yields a list, possibly empty.
                        PopulateDriverList(t.Result);
                        ApplyCategories();
                    }, System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());
                }));
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }
        }

        private void ApplyCategories()
        {
            this.IsPopulated = false;

            // The query orders by group key and then by name; the sort descriptions added below
            // apply the same group key first, with SortHeader second.
            var enumerableDrivers = _drivers.OrderBy(driver => driver.DriverSourceTypeWithPlatform)
                .ThenBy(driver => driver.Name);
            
            // GetDefaultView on a new query object returns a fresh view on each call, which is why
            // grouping, sorting and filtering are set up again below.
            this.DriversView = CollectionViewSource.GetDefaultView(enumerableDrivers);

            // Counted before the filter is attached, so it includes drivers of every platform and
            // lets an empty view be traced to filtering rather than to nothing being mined.
            int preFilterCount = DriversView.Cast<DriverInfo>().Count();

            if (this.DriversView != null)
            {
                // DeferRefresh batches the group, sort and filter changes into one refresh when
                // the using block ends.
                using (DriversView.DeferRefresh())
                {
                    this.DriversView.GroupDescriptions.Clear();
                    this.DriversView.GroupDescriptions.Add(new PropertyGroupDescription(CONST_DRIVER_SOURCE_TYPE_WITH_PLATFORM));

                    this.DriversView.SortDescriptions.Clear();
                    this.DriversView.SortDescriptions.Add(new SortDescription(CONST_DRIVER_SOURCE_TYPE_WITH_PLATFORM, SortDirection.Value));
                    this.DriversView.SortDescriptions.Add(new SortDescription(SortHeader, SortDirection.Value));

                    DriversView.Filter = PlatformFilter;
                }

                //check for cross platform driver empty forever lists
                this.IsDriverListEmptyDueToCrossPlatform = false;
                if(this.DriversView.IsEmpty)
                {
                    // Example: three X86 drivers mined with an X64 target gives preFilterCount 3
                    // and an empty view, so the flag is set; it is also set when nothing was mined
                    // and a single-platform target differs from this machine.
                    if ((preFilterCount > 0)
                        || ((CurrentRecoveryEnvironmentSettings.Platform != RecoveryEnvironment.CurrentMachinePlatform) && !CurrentRecoveryEnvironmentSettings.IsMultiPlatform))
                    {
                        this.IsDriverListEmptyDueToCrossPlatform = true;
                        if (RecoveryEnvironment.CurrentMachinePlatform == Platform.X86
                            && CurrentRecoveryEnvironmentSettings.Platform == Platform.X64)
                        {
                            this.DriverListEmptyDueToCrossPlatformMessage = WpfResources.Strings.MSG_64BIT_DRIVERS_NOT_MINED;
                        }
                        else if (RecoveryEnvironment.CurrentMachinePlatform == Platform.X64
                            && CurrentRecoveryEnvironmentSettings.Platform == Platform.X86)
                        {
                            this.DriverListEmptyDueToCrossPlatformMessage = WpfResources.Strings.MSG_32BIT_DRIVERS_NOT_MINED;
                        }
                        base.UpdateProperty<string>(() => DriverListEmptyDueToCrossPlatformMessage);
                    }
                }
                base.UpdateProperty<bool>(() => IsDriverListEmptyDueToCrossPlatform);

                // The last driver in view order that still has IsSelected wins; otherwise the
                // first item in the view is chosen, and an empty view leaves SelectedDriver null.
                SelectedDriver = null;
                foreach (DriverInfo driver in this.DriversView)
                {
                    if (driver.IsSelected)
                    {
                        SelectedDriver = driver;
                    }
                }
                if (SelectedDriver == null)
                {
                    foreach (DriverInfo driver in this.DriversView)
                    {
                        SelectedDriver = driver;
                        break;
                    }
                }


                // Refreshed and then announced, so bound controls pick up the new view instance
                // with its current contents.
                this.DriversView.Refresh();
                base.UpdateProperty<ICollectionView>(() => this.DriversView);

                // Reached only when the view has a current item but no driver was selected above,
                // which needs an empty or all-null view.
                if (this.DriversView.CurrentItem != null && this.SelectedDriver == null)
                {
                    this.DriversView.MoveCurrentToFirst();
                }
                this.IsPopulated = true;
            }
        }

        /// <summary>
        /// Platform is tested as bit flags: an X86 driver passes when the target has the X86 bit.
        /// For example, a target of X86 | X64 passes both, while an X64 target hides X86 drivers.
        /// Drivers with other platform values always pass, and objects that are not DriverInfo are
        /// rejected.
        /// </summary>
        private bool PlatformFilter(object obj)
        {
            DriverInfo driver = obj as DriverInfo;
            if (driver == null)
                return false;

            Platform currPlatform = CurrentRecoveryEnvironmentSettings.Platform;

            switch (driver.Platform)
            {
                case Platform.X86:
                    if ((currPlatform & Platform.X86) != Platform.X86)
                        return false;
                    break;

                case Platform.X64:
                    if ((currPlatform & Platform.X64) != Platform.X64)
                        return false;
                    break;

                default:
                    break;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Reads the settings' DriversToInject, which Validate fills, rather than the on-screen
        /// list. Names are joined with line breaks and split again with empty entries removed, so a
        /// driver with an empty name adds no detail line, and the item is added only when at least
        /// one driver matches.
        /// </summary>
        private void AddSummaryItem(List<SummaryItem> driversSummary, string summaryHeader, Platform platform, DriverSourceType driverSourceType)
        {
            var requiredList = CurrentRecoveryEnvironmentSettings.DriversToInject.Where(driverInfo =>
            {
                    return (driverInfo.Platform == platform && driverInfo.DriverSourceType == driverSourceType);
            });

            if (requiredList.Count() > 0)
            {
                SummaryItem summItem = new SummaryItem(summaryHeader);
                StringBuilder driverNames = new StringBuilder();
                foreach (DriverInfo driverInfo in requiredList)
                {
                    driverNames.Append(driverInfo.Name).AppendLine();
                }
                summItem.SummaryDetails = driverNames.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                driversSummary.Add(summItem);
            }
        }
        #region overrides
        /// <summary>
        /// Clears the selection and mines again; ApplyCategories runs later from the task
        /// continuation, not before this returns.
        /// </summary>
        public void ResetDriversCollection()
        {
            LogText.Write("Resetting driver collection", MessageType.INFO);
            SelectedDriver = null;
            PopulateDriverListAsynchronously();
        }

        /// <summary>
        /// Groups come in a fixed order: 32-bit user, 32-bit local, 64-bit user, then 64-bit local.
        /// Empty groups are skipped, and when all four are empty a single placeholder item saying
        /// there are no drivers is returned instead.
        /// </summary>
        public override PageSummary PageSummary
        {
            get
            {

                List<SummaryItem> driversSummary = new List<SummaryItem>();

                AddSummaryItem(driversSummary, WpfResources.Strings.ID_32Bit_USERADDED_DRIVERS, Platform.X86, DriverSourceType.USER);

                AddSummaryItem(driversSummary, WpfResources.Strings.ID_32Bit_LOCAL_DRIVERS, Platform.X86, DriverSourceType.LOCAL);

                AddSummaryItem(driversSummary, WpfResources.Strings.ID_64Bit_USERADDED_DRIVERS, Platform.X64, DriverSourceType.USER);

                AddSummaryItem(driversSummary, WpfResources.Strings.ID_64Bit_LOCAL_DRIVERS, Platform.X64, DriverSourceType.LOCAL);

                if (driversSummary.Count == 0)
                {
                    driversSummary.Add(new SummaryItem(WpfResources.Strings.ID_SUMMARY_HDR_DRIVERS, WpfResources.Strings.ID_SUMMARY_DTL_DRIVERS_NONE));
                }
                
                return new PageSummary(driversSummary.ToArray());
            }
        }
        #endregion
    }
}
