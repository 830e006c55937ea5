/*
 * Drives a multi-page WPF wizard. The constructor sets the window title for the operation mode and
 * subscribes to shared events, and CreateWizardPages must then be called to build the ordered page
 * list and select page 0. Next and Previous walk that list by index: each forward move pushes the
 * page's summary onto a shared stack and each backward move pops it, so the summary page can show
 * the trail. A recovery environment selection event can insert or remove the language page at run
 * time. A final status from the progress page jumps to the result page and records the outcome,
 * and the closing handler decides whether the window may close.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using Framework.Types;
using SreAPI.Helper;
using UI.Common;
using UI.WpfResources;
using UI.Framework;
using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
using SymMessageBoxDefaultButton = UI.Framework.PelvetroMessageBoxDefaultButton;
using SymMessageBoxIcon = UI.Framework.PelvetroMessageBoxIcon;
using SymMessageBoxDialogResult = UI.Framework.PelvetroMessageBoxDialogResult;
using SymMessageBox = UI.Framework.PelvetroMessageBox;

namespace UI.View
{
    #region MainFormDesignerViewModel

    /// <summary>
    /// Implements the ViewModel of the SRD Creation wizard. Most of the UI logic generic to all page is implemented in this class. 
    /// Specific business logics for each page will be implemented within the page specific ViewModels
    /// </summary>
    public class MainFormDesignerViewModel : WizardWindowViewModelBase, ISupportEvent
    {
        #region Private members

        /// <summary>
        /// Positions in _wizardPages used by Insert and the indexer, counted after the Welcome page
        /// at 0. Two constants share index 1 because each builder inserts at most one of those two
        /// pages there. For SRD_OPERATIONS the list becomes Welcome(0),
        /// RecoveryDiskCreationMode(1), Destination(2). Inserting the language page at 2 pushes
        /// Destination to 3, the slot DESTINATION_PAGE_IDEX names.
        /// </summary>
        private const int RECOVERY_DISK_CREATION_OPTION_PAGE_INDEX = 1;
        private const int CUSTOM_SRD_PAGE_INDEX = 1;
        private const int LANGUAGE_SELECTION_PAGE_INDEX = 2;
        private const int DESTINATION_PAGE_IDEX = 3;

        /// <summary>
        /// Holds the instance of FeatureSelectionChangedEvent
        /// </summary>
        private FeatureSelectionChangedEvent _featureSelectionChangedEvent;

        /// <summary>
        /// Holds the instance of StateChangedEvent
        /// </summary>
        private StateChangedEvent _stateChangedEvent;

        /// <summary>
        /// Holds the instance of LicensingOptionChangedEvent
        /// </summary>
        private LicensingOptionChangedEvent _licensingOptionChangedEvent;

        /// <summary>
        /// Holds the instance of RecoveryEnvironmentSelectionChangedEvent
        /// </summary>
        private RecoveryEnvironmentSelectionChangedEvent _recoveryEnvironmentSelectionChangedEvent;

        /// <summary>
        /// Holds the supported operations mode
        /// </summary>
        private SreSupportedOperations _operationMode;

        /// <summary>
        /// Captured from RecoveryEnvironmentSettings.CurrentRecoveryEnvironment in
        /// SetRecoveryEnvironment when certain pages are left, and null until then.
        /// UpdateGlobalSRDCreationDetails reads the chosen drives, ISO paths, platform and
        /// languages from it, and Window_Closing calls CancelCreate on it.
        /// </summary>
        private RecoveryEnvironmentSettings _recoveryEnvironmentSettings;

        /// <summary>
        /// Holds the collection of the WizardPages
        /// </summary>
        private ObservableCollection<SRDWizardPageViewModelBase> _wizardPages;

        /// <summary>
        /// Written only through the CurrentPage setter, which keeps IsCurrentPage true on this page
        /// alone.
        /// </summary>
        private SRDWizardPageViewModelBase _currentWizardPage;

        /// <summary>
        /// Window-level state. Its setter turns STARTED and STOPPED into CanClose window
        /// notifications.
        /// </summary>
        private State _pageState;

        /// <summary>
        /// LanguageSelectionWizardPageVM instance
        /// </summary>
        private LanguageSelectionWizardPageVM _languageSelectionWizardPageVM;

        /// <summary>
        /// Set by the recovery environment selection event, or forced by the page builders for the
        /// custom and LOR flows. It feeds EstimatedMinutes and decides which page's exit captures
        /// _recoveryEnvironmentSettings. It holds the enum's default value until one of those sets
        /// it.
        /// </summary>
        private SelectionMode _recoveryEnvironmentMode;

        /// <summary>
        /// Kept in a field so a change of recovery environment can reset its driver list even when
        /// the user is on another page.
        /// </summary>
        private DriversWizardPageVM _driversWizardPageVM;

        private StartupOptionsWizardPageVM _startupOptionsWizardPageVM;

        private NetworkOptionsWizardPageVM _networkOptionsWizardPageVM;

        /// <summary>
        /// Kept so SRDCreationStatusChangedHandler can unsubscribe itself from this page's status
        /// event.
        /// </summary>
        private ProgressReportWizardPageVM _progressReportWizardPageVM;

        /// <summary>
        /// Holds the collection of page summaries
        /// </summary>
        private Stack<PageSummary> _summaryItems;

        /// <summary>
        /// Backing field for ShowEstimatedTime. It is toggled by PageState and by
        /// CanExecuteWindowPrevious as the current page changes.
        /// </summary>
        private bool _showEstimatedTime;

        #endregion
        #region Constructors

        /// <summary>
        /// Parameterless form that runs the full constructor with
        /// SreSupportedOperations.SRD_OPERATIONS.
        /// </summary>
        public MainFormDesignerViewModel()
            : this(SreSupportedOperations.SRD_OPERATIONS)
        {
            
        }

        /// <summary>
        /// Sets the title, subscribes to events and creates the summary stack, but builds no pages.
        /// CreateWizardPages must run before navigation, because CurrentPage and _wizardPages stay
        /// null until then.
        /// </summary>
        public MainFormDesignerViewModel(SreSupportedOperations operationMode)
        {
            _operationMode = operationMode;

            switch (_operationMode)
            {
                case SreSupportedOperations.SRD_OPERATIONS:
                case SreSupportedOperations.SRD_EXPORT_OPERATIONS:
                    WindowTitle = UI.WpfResources.Strings.ID_CREATE_SRD_TITLE;
                    break;
                case SreSupportedOperations.SRD_MS_EXPORT_OPERATIONS:
                    WindowTitle = UI.WpfResources.Strings.ID_CREATE_SRD_MS_TITLE;
                    break;
                case SreSupportedOperations.SRD_CUSTOM_OPERATIONS:
                    WindowTitle = UI.WpfResources.Strings.ID_CUSTOM_SRD_TITLE;
                    break;
                case SreSupportedOperations.LOR_INSTALL_OPERATIONS:
                    WindowTitle = UI.WpfResources.Strings.ID_SETUP_LOR_TITLE;
                    break;
                case SreSupportedOperations.LOR_DOWNLOAD_DRIVERS_OPERATIONS:
                    // This mode leaves WindowTitle null, and CreateWizardPages throws for it
                    // because the mode matches neither builder.
                    break;
                    
                default:
                    WindowTitle = "Mention application title here...";
                    break;
            }

            LogText.Write("MainFormDesignerViewModel - Registering to events...", MessageType.INFORMATION);

            // Handlers can fire any time after this call.
            // RecoveryEnvironmentSelectionChangedHandler indexes _wizardPages, so that event is
            // expected only after the pages have been built.
            AddToEventNotifications();

            _summaryItems = new Stack<PageSummary>();
            // Going through the setter rather than the field raises the change notification for
            // the initial true value.
            ShowEstimatedTime = true;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Each event is looked up with GetEvent and cast with as. A null result skips that
        /// subscription, and the field stays null so RemoveFromEventNotifications skips it too. All
        /// three lookups share one try, so an EventNotAvailableException from an earlier lookup is
        /// logged and the later subscriptions are never made.
        /// </summary>
        public void AddToEventNotifications()
        {
            try
            {
                LogText.Write("MainFormDesignerViewModel:AddToEventNotifications - Registering to TimeChanged event if available...", MessageType.INFORMATION);
                _featureSelectionChangedEvent = GetEvent<FeatureSelectionChangedEventHandler>() as FeatureSelectionChangedEvent;
                if (_featureSelectionChangedEvent != null)
                {
                    _featureSelectionChangedEvent.Subscribe(FeatureSelectionChangedHandler);
                }

                LogText.Write("MainFormDesignerViewModel:AddToEventNotifications - Registering to StateChanged event if available...", MessageType.INFORMATION);
                _stateChangedEvent = GetEvent<StateChangedEventHandler>() as StateChangedEvent;
                if (_stateChangedEvent != null)
                {
                    _stateChangedEvent.Subscribe(StateChangedHandler);
                }

                _recoveryEnvironmentSelectionChangedEvent = GetEvent<RecoveryEnvironmentSelectionChangedEventHandler>() as RecoveryEnvironmentSelectionChangedEvent;
                if (_recoveryEnvironmentSelectionChangedEvent != null)
                {
                    _recoveryEnvironmentSelectionChangedEvent.Subscribe(RecoveryEnvironmentSelectionChangedHandler);
                }
            }
            catch (EventNotAvailableException ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }
        }

        /// <summary>
        /// Unsubscribes only the events whose lookup succeeded. The fields are not cleared
        /// afterwards. Window_Closing calls this only when the close goes ahead or an exception was
        /// logged.
        /// </summary>
        public void RemoveFromEventNotifications()
        {
            LogText.Write("MainFormDesignerViewModel:RemoveFromEventNotifications - Deregistering from TimeChanged event...", MessageType.INFORMATION);
            if (_featureSelectionChangedEvent != null)
            {
                _featureSelectionChangedEvent.Unsubscribe(FeatureSelectionChangedHandler);
            }

            LogText.Write("MainFormDesignerViewModel:RemoveFromEventNotifications - Deregistering from StateChanged event...", MessageType.INFORMATION);
            if (_stateChangedEvent != null)
            {
                _stateChangedEvent.Unsubscribe(StateChangedHandler);
            }

            LogText.Write("MainFormDesignerViewModel:RemoveFromEventNotifications - Deregistering from RecoveryEnvironmentSelectionChangedEvent event...", MessageType.INFORMATION);
            if (_recoveryEnvironmentSelectionChangedEvent != null)
            {
                _recoveryEnvironmentSelectionChangedEvent.Unsubscribe(RecoveryEnvironmentSelectionChangedHandler);
            }
        }

        /// <summary>
        /// BASIC removes the language page and clears the destination page's advanced flag.
        /// ADVANCED creates the language page once, inserts it if absent and sets the flag. Any
        /// other value changes no pages. In every case a modified driver list is reset and
        /// WizardPages is re-notified.
        /// </summary>
        private void RecoveryEnvironmentSelectionChangedHandler(object sender, RecoveryEnvironmentSelectionChangedEventArgs e)
        {
            _recoveryEnvironmentMode = e.RecoveryEnvironmentSelection;
            DestinationWizardPageVM destinationPage = null;

            switch (_recoveryEnvironmentMode)
            {
                case SelectionMode.BASIC:
                    // The as cast yields null when some other page type sits at index 3, and then
                    // the flag is left as it was.
                    destinationPage = _wizardPages[DESTINATION_PAGE_IDEX] as DestinationWizardPageVM;
                    if (destinationPage != null)
                    {
                        destinationPage.IsAdvancedMode = false;
                    }
                    if (_languageSelectionWizardPageVM != null)
                    {
                        // ObservableCollection.Remove just returns false when the page is absent,
                        // so repeated BASIC selections are harmless. The instance stays in the
                        // field, and a later ADVANCED selection reinserts the same object with its
                        // state.
                        _wizardPages.Remove(_languageSelectionWizardPageVM);
                    }
                    break;
                case SelectionMode.ADVANCED:
                    if (_languageSelectionWizardPageVM == null)
                    {
                        _languageSelectionWizardPageVM = new LanguageSelectionWizardPageVM(_operationMode);
                    }

                    // The Contains check keeps repeated ADVANCED selections from inserting the
                    // same page twice.
                    if (!_wizardPages.Contains(_languageSelectionWizardPageVM))
                    {
                        _wizardPages.Insert(LANGUAGE_SELECTION_PAGE_INDEX, _languageSelectionWizardPageVM);
                    }

                    destinationPage = _wizardPages[DESTINATION_PAGE_IDEX] as DestinationWizardPageVM;
                    if (destinationPage != null)
                    {
                        destinationPage.IsAdvancedMode = true;
                    }
                    break;
            }

            //Check for IsDriverListModified property
            if (_driversWizardPageVM != null && _driversWizardPageVM.IsDriverListModified)
            {
                LogText.Write("Resetting driver list as recovery environment selection is changed.", MessageType.INFORMATION);
                _driversWizardPageVM.ResetDriversCollection();
            }

            // Raises the WizardPages property notification in addition to the collection's own
            // change events from Insert and Remove.
            UpdateProperty(() => WizardPages);
        }

        /// <summary>
        /// Handler for the StateChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StateChangedHandler(object sender, StateChangedEventArgs e)
        {
            if (e != null)
            {
                // The PageState setter turns STARTED and STOPPED into CanClose window
                // notifications, so assigning through the property matters here.
                PageState = e.NewState;
            }
            
            // DELAY_STARTED sends Freeze false to true and DELAY_ENDED sends true to false. Other
            // states send no Freeze change.
            if (e.NewState == State.DELAY_STARTED)
            {
                this.OnWindowPropertyChanedEventHandler(this, new WindowPropertyChangedEventArgs("Freeze", false, true));                
            }
            else if (e.NewState == State.DELAY_ENDED)
            {
                this.OnWindowPropertyChanedEventHandler(this, new WindowPropertyChangedEventArgs("Freeze", true, false));
            }
            // Asks WPF to query the command bindings again, so CanExecuteWindowNext and the others
            // re-evaluate against the new state.
            base.RaiseInvalidateRequerySuggested();            
        }

        /// <summary>
        /// Handler for the FeatureSelectionChanged event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FeatureSelectionChangedHandler(object sender, FeatureSelectionChangedEventArgs e)
        {
            // EstimatedMinutes is computed on each read and has no setter, so a notification is
            // the only way bound views re-read it.
            UpdateProperty(() => EstimatedMinutes);
        }

        /// <summary>
        /// This method creates the wizard pages with which the wizard will be built up
        /// </summary>
        /// <exception cref="System.Exception"></exception>
        public void CreateWizardPages()
        {
            // The four SRD modes share one builder and LOR_INSTALL_OPERATIONS has its own. Any
            // other mode throws before any page is added. Both builders leave the welcome page
            // current, and the common tail below always appends Summary, Progress and Result last.
            // IsOnLastPage and SRDCreationStatusChangedHandler rely on the result page being at
            // Count - 1.
            if (_operationMode == SreSupportedOperations.SRD_OPERATIONS ||
                _operationMode == SreSupportedOperations.SRD_EXPORT_OPERATIONS ||
                _operationMode == SreSupportedOperations.SRD_CUSTOM_OPERATIONS ||
                _operationMode == SreSupportedOperations.SRD_MS_EXPORT_OPERATIONS)
            {
                 CreateSRDWizardPages();
            }
            else if (_operationMode == SreSupportedOperations.LOR_INSTALL_OPERATIONS)
            {
                CreateLORWizardPages();
            }
            else
            {
                throw new Exception("Invalid SreSupportedOperations provided.");
            }

            //Add summary page, progress page and result page
            _wizardPages.Add(new SummaryWizardPageVM(_operationMode));
            _progressReportWizardPageVM = new ProgressReportWizardPageVM(_operationMode);
            // The handler removes itself on its first call, so only the first status reported by
            // this page is acted on.
            _progressReportWizardPageVM.SRDCreationStatusChanged += new EventHandler<SRDCreationStatusArgs>(SRDCreationStatusChangedHandler);

            _wizardPages.Add(_progressReportWizardPageVM);
            _wizardPages.Add(new ResultWizardPageVM(_operationMode));
        }

        /// <summary>
        /// Creates the LOR wizard pages
        /// </summary>
        private void CreateLORWizardPages()
        {
            // The LOR list ends up as Welcome, License, Drivers, StartupOptions, NetworkOptions,
            // LOROptions, with CustomSRD inserted at index 1 when the checks below fail. Either
            // catch logs the exception, shows a message and falls through, so page 0 is still made
            // current afterwards.
            LogText.Write("MainFormDesignerViewModel:CreateLORWizardPages - Creating LOR wizard pages...", MessageType.INFORMATION);

            try
            {
                //Oder of inserting pages in the ObservableCollection is important.
                _driversWizardPageVM = new DriversWizardPageVM(_operationMode);
                _startupOptionsWizardPageVM = new StartupOptionsWizardPageVM(_operationMode);
                _networkOptionsWizardPageVM = new NetworkOptionsWizardPageVM(_operationMode);

                _wizardPages = new ObservableCollection<SRDWizardPageViewModelBase>
                {
                    new WelcomeWizardPageVM(_operationMode),
                    new LicenseWizardPageVM(_operationMode),
                    _driversWizardPageVM,
                    _startupOptionsWizardPageVM,
                    _networkOptionsWizardPageVM,
                    new LOROptionsWizardPageVM(_operationMode)                   
                };


                // If any of the three checks is false, a CustomSRD page goes between Welcome and
                // License. Example: when WinRE is supported but not available, the order becomes
                // Welcome(0), CustomSRD(1), License(2).
                if (!Product.IsSRDCreationSupported || !RecoveryEnvironment.IsWinRESupported || !RecoveryEnvironment.IsWinREAvailable)
                {
                    //SRD Creation is not supported on all platforms
                    _wizardPages.Insert(CUSTOM_SRD_PAGE_INDEX, new CustomSRDWizardPageVM(_operationMode));
                }
                
                // With CUSTOM, SetRecoveryEnvironment captures the settings when leaving Welcome
                // if WinRE is supported and available. Otherwise it captures them when leaving the
                // CustomSRD page inserted above.
                _recoveryEnvironmentMode = SelectionMode.CUSTOM; //Forcefully setting to Custom recovery environment; Not required for LOR setup
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures get a message about component registration. Any other exception
                // shows its own message, and execution then continues to the page selection below.
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show(ex.GetType().ToString(), "Probably SreAPIComEx.dll is not registered. Check log contents for more info.", ex.ToString(), SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button1, SymMessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show(ex.GetType().ToString(), ex.Message, ex.ToString(), SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button1, SymMessageBoxIcon.Error);
            }

            LogText.Write("MainFormDesignerViewModel - Setting welcome page as the default 1st page...", MessageType.INFORMATION);
            // Goes through the setter, so the page is flagged IsCurrentPage and help and
            // end-of-wizard bindings are notified.
            CurrentPage = _wizardPages[0];
        }

        /// <summary>
        /// Crates the SRD wizard pages
        /// </summary>
        private void CreateSRDWizardPages()
        {
            // Drivers, startup and network view models are created in every SRD mode, even the
            // export mode that does not list them. RecoveryEnvironmentSelectionChangedHandler can
            // therefore always reach _driversWizardPageVM. The catches match CreateLORWizardPages.
            LogText.Write("MainFormDesignerViewModel:CreateSRDWizardPages - Creating SRD wizard pages...", MessageType.INFORMATION);

            try
            {
                //Oder of inserting pages in the ObservableCollection is important.
                _driversWizardPageVM = new DriversWizardPageVM(_operationMode);
                _startupOptionsWizardPageVM = new StartupOptionsWizardPageVM(_operationMode);
                _networkOptionsWizardPageVM = new NetworkOptionsWizardPageVM(_operationMode);

                // The export flow has only Welcome, RecoveryDiskCreationMode and Destination
                // before the common tail is appended.
                if (_operationMode == SreSupportedOperations.SRD_EXPORT_OPERATIONS)
                {
                    _wizardPages = new ObservableCollection<SRDWizardPageViewModelBase>
                      {
                          new WelcomeWizardPageVM(_operationMode),
                          new RecoveryDiskCreationModeWizardPageVM(_operationMode),
                          new DestinationWizardPageVM(_operationMode)
                      };
                }
                else
                {
                    // Base order for the other three SRD modes. The switch then inserts one page
                    // at index 1, between Welcome and Destination.
                    _wizardPages = new ObservableCollection<SRDWizardPageViewModelBase>
                      {
                          new WelcomeWizardPageVM(_operationMode),
                          new DestinationWizardPageVM(_operationMode),
                          new LicenseWizardPageVM(_operationMode),
                          _driversWizardPageVM,
                          _startupOptionsWizardPageVM,
                          _networkOptionsWizardPageVM
                      };

                    switch (_operationMode)
                    {
                        case SreSupportedOperations.SRD_OPERATIONS:
                            // Destination moves to index 2. A LOROptions page is appended after
                            // NetworkOptions only when LOR is not installed, so it still sits
                            // before the Summary, Progress and Result pages added later.
                            _wizardPages.Insert(RECOVERY_DISK_CREATION_OPTION_PAGE_INDEX, new RecoveryDiskCreationModeWizardPageVM(_operationMode));
                            if (!RecoveryEnvironment.IsLorInstalled)
                            {
                                _wizardPages.Add(new LOROptionsWizardPageVM(_operationMode));
                            }
                            break;
                        case SreSupportedOperations.SRD_MS_EXPORT_OPERATIONS:
                            _wizardPages.Insert(RECOVERY_DISK_CREATION_OPTION_PAGE_INDEX, new RecoveryDiskCreationModeWizardPageVM(_operationMode));
                            break;
                        // With CUSTOM_NATIVE, only leaving the CustomSRD page captures the
                        // recovery environment settings in SetRecoveryEnvironment.
                        case SreSupportedOperations.SRD_CUSTOM_OPERATIONS:
                            _wizardPages.Insert(CUSTOM_SRD_PAGE_INDEX, new CustomSRDWizardPageVM(_operationMode));
                            _recoveryEnvironmentMode = SelectionMode.CUSTOM_NATIVE; //Forcefully setting to Custom recovery environment in case of Custom SRD
                            break;
                    }
                }                
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show(ex.GetType().ToString(), "Probably SreAPIComEx.dll is not registered. Check log contents for more info.", ex.ToString(), SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button1, SymMessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show(ex.GetType().ToString(), ex.Message, ex.ToString(), SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button1, SymMessageBoxIcon.Error);
            }

            LogText.Write("MainFormDesignerViewModel - Setting welcome page as the default 1st page...", MessageType.INFORMATION);
            // If neither catch ran, page 0 is Welcome in every SRD layout.
            CurrentPage = _wizardPages[0];
        }

        /// <summary>
        /// Handler for the SRDCreationStatus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SRDCreationStatusChangedHandler(object sender, SRDCreationStatusArgs e)
        {
            // Removing a new delegate for the same method and target detaches the one added in
            // CreateWizardPages, so later status reports from the progress page are ignored.
            _progressReportWizardPageVM.SRDCreationStatusChanged -= new EventHandler<SRDCreationStatusArgs>(SRDCreationStatusChangedHandler);
            // STOPPED makes the PageState setter raise CanClose false to true, so the window can
            // be closed again.
            PageState = State.STOPPED;
            CurrentPage.IsVisited = true;
            ResultWizardPageVM resultPage = WizardPages[WizardPages.Count - 1] as ResultWizardPageVM;
            if (resultPage != null)
            {
                // COMPLETED and FAILED set the result and update the registry, and FAILED also
                // copies the error message. CANCELED sets only the result. PENDING matches no
                // case, so the result page keeps its values but is still shown below.
                switch (e.SRDCreation)
                {
                    case SRDCreation.COMPLETED:
                        resultPage.CreationResult = RecoveryCreationStatus.SUCCESS;
                        UpdateGlobalSRDCreationDetails(RecoveryCreationStatus.SUCCESS);
                        break;
                    case SRDCreation.FAILED:
                        resultPage.ErrorDescription = e.Error.Message;
                        resultPage.CreationResult = RecoveryCreationStatus.ERROR;
                        UpdateGlobalSRDCreationDetails(RecoveryCreationStatus.ERROR);
                        break;
                    case SRDCreation.CANCELED:
                        resultPage.CreationResult = RecoveryCreationStatus.CANCELED;
                        break;
                }
            }

            // Assigning CurrentPage directly skips ExecuteWindowNext. No summary is pushed, no
            // page is initialized and AfterMoveNextPage does not run.
            CurrentPage = WizardPages[WizardPages.Count - 1];

            //Send telemetry data
            try
            {
                // Telemetry is sent only for COMPLETED and FAILED. Its failures are logged and
                // swallowed, so the navigation already done stays in place.
                if (e.SRDCreation != SRDCreation.CANCELED && e.SRDCreation != SRDCreation.PENDING)
                {
                    RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.SendTelemetryData(e.SRDCreation, e.Error);
                }
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }

            return;
        }

        /// <summary>
        /// For internal use by SummaryWizardPageVM
        /// </summary>
        public Stack<PageSummary> PageSummaryStack
        {
            // Returns the same stack instance the navigation methods push and pop, not a copy.
            get { return _summaryItems; }
        }

        /// <summary>
        /// Performs cleanup tasks before move to previous page
        /// </summary>
        private void BeforeMovePreviousPage()
        {
            // Undoes the push from BeforeMoveNextPage. Stack.Pop throws InvalidOperationException
            // on an empty stack; on the welcome page CanExecuteWindowPrevious disables the
            // command, so this pop is not reached there.
            _summaryItems.Pop();            
        }

        private void AfterMovePreviousPage()
        {
        }

        /// <summary>
        /// Performs operations for connected pages
        /// </summary>
        private void BeforeMoveNextPage()
        {
            //Get the PageSummary
            _summaryItems.Push(CurrentPage.PageSummary);

            // Runs while CurrentPage is still the page being left, so the type checks in
            // SetRecoveryEnvironment refer to that page. The settings are captured before the next
            // page's InitializePage runs.
            SetRecoveryEnvironment();            
        }

        /// <summary>
        /// Runs after CurrentPage has moved forward. A stack enumerates from the newest item, so
        /// Reverse puts summaries in visit order. Example: pushes of Welcome, Destination, License
        /// enumerate as License, Destination, Welcome and are shown as Welcome, Destination,
        /// License. Where and Reverse are deferred, so the sequence reflects the stack when it is
        /// enumerated.
        /// </summary>
        private void AfterMoveNextPage()
        {
            switch(CurrentPage.PageType)
            {
                case SrdWizardPageType.SUMMARY:
                    SummaryWizardPageVM summaryPage = (SummaryWizardPageVM)CurrentPage;
                    summaryPage.PageSummaryItems = _summaryItems.Where(item => item.IsValid).Reverse();
                    break;
                case SrdWizardPageType.PROGRESS:
                    ProgressReportWizardPageVM progressReportPage = (ProgressReportWizardPageVM)CurrentPage;
                    // Minutes become seconds. An estimate of 20 minutes gives 1200.0.
                    progressReportPage.EstimatedTimeRequired = TimeSpan.FromMinutes(EstimatedMinutes).TotalSeconds;
                    break;                
            }
        }

        /// <summary>
        /// Writes registry values only for SRD_OPERATIONS and SRD_EXPORT_OPERATIONS, and only on
        /// SUCCESS. Other modes and statuses write nothing.
        /// </summary>
        private void UpdateGlobalSRDCreationDetails(RecoveryCreationStatus status)
        {
            if (_operationMode == SreSupportedOperations.SRD_OPERATIONS || _operationMode == SreSupportedOperations.SRD_EXPORT_OPERATIONS)
            {
                if (status == RecoveryCreationStatus.SUCCESS)
                {
                    RegistryHelper.WriteLocalMachineProductRegistryString("SRDCreated", "true");
                    // ToShortDateString formats with the current culture, so the stored text
                    // depends on the machine's settings.
                    RegistryHelper.WriteLocalMachineProductRegistryString("SRDCreationDate", DateTime.Now.Date.ToShortDateString());
                    StringBuilder creationLocations = new StringBuilder();

                    // Chosen targets are joined with ", " in DVD, USB, ISO order. Example: a DVD
                    // drive and a USB drive give "D:, E:".
                    if (_recoveryEnvironmentSettings.IsCreateOnDVD)
                    {
                        creationLocations.Append(_recoveryEnvironmentSettings.SelectedDVDDrive.Drive);
                    }
                    if (_recoveryEnvironmentSettings.IsCreateOnUSB)
                    {                        
                        if (creationLocations.Length > 0)
                        {
                            creationLocations.Append(", ");
                        }

                        creationLocations.Append(_recoveryEnvironmentSettings.SelectedUSBDrive.Drive);
                    }

                    if (_recoveryEnvironmentSettings.IsCreateISO)
                    {
                        if (creationLocations.Length > 0)
                        {
                            creationLocations.Append(", ");
                        }

                        // Bit 0x01 goes with the X86 ISO path and bit 0x02 with the X64 one. When
                        // both are set, the directory of the X64 ISO path is written instead of a
                        // single file path. Example: Platform 3 matches the first branch, 1 the
                        // second, and 2 the third.
                        if (((int)_recoveryEnvironmentSettings.Platform & 0x01) == 0x01
                            && ((int)_recoveryEnvironmentSettings.Platform & 0x02) == 0x02)
                        {
                            creationLocations.Append(Path.GetDirectoryName(_recoveryEnvironmentSettings.X64ISOFilePath));
                        }
                        else if (((int)_recoveryEnvironmentSettings.Platform & 0x01) == 0x01)
                        {
                            creationLocations.Append(_recoveryEnvironmentSettings.X86ISOFilePath);
                        }
                        else if (((int)_recoveryEnvironmentSettings.Platform & 0x02) == 0x02)
                        {
                            creationLocations.Append(_recoveryEnvironmentSettings.X64ISOFilePath);
                        }
                    }

                    RegistryHelper.WriteLocalMachineProductRegistryString("SRDCreationLocation", creationLocations.ToString());
                    string platform = string.Empty;
                    // Uses the same bits for a display list. Platform 3 gives the ID_32BIT text,
                    // then ", ", then the ID_64BIT text.
                    if (((int)_recoveryEnvironmentSettings.Platform & 0x01) == 0x01)
                    {
                        platform += Strings.ID_32BIT;
                    }
                    if (((int)_recoveryEnvironmentSettings.Platform & 0x02) == 0x02)
                    {
                        if (platform.Length > 0)
                        {
                            platform += ", ";
                        }
                        platform += Strings.ID_64BIT;
                    }
                    RegistryHelper.WriteLocalMachineProductRegistryString("SRDCreationPlatform", platform);

                    string languages = string.Empty;
                    // Display names are joined with ", ". With no languages an empty string is
                    // still written, so an earlier value does not remain.
                    if (_recoveryEnvironmentSettings.Languages.Count > 0)
                    {
                        foreach (var languageKeyValue in _recoveryEnvironmentSettings.Languages)
                        {
                            if (languages.Length > 0)
                            {
                                languages += ", ";
                            }
                            languages += languageKeyValue.Value.DisplayName;
                        }
                    }
                    RegistryHelper.WriteLocalMachineProductRegistryString("SRDCreationLanguages", languages);
                }
            }
        }

        /// <summary>
        /// Update recovery environment settings accross pages
        /// </summary>
        private void SetRecoveryEnvironment()
        {
            //Setting recovery environment when moving from Welcome page
            if (CurrentPage is WelcomeWizardPageVM &&
                _recoveryEnvironmentMode == SelectionMode.CUSTOM &&
                RecoveryEnvironment.IsWinRESupported && RecoveryEnvironment.IsWinREAvailable)
            {
                // All three checks copy the same current settings object. Only the page being left
                // and the mode decide whether a copy happens. When more than one matches, the
                // later assignment simply repeats the copy.
                _recoveryEnvironmentSettings = RecoveryEnvironmentSettings.CurrentRecoveryEnvironment;
            }

            //Setting recovery environment for DestinationWizardPage
            if (CurrentPage is RecoveryDiskCreationModeWizardPageVM &&
                       (_recoveryEnvironmentMode == SelectionMode.BASIC ||
                       _recoveryEnvironmentMode == SelectionMode.ADVANCED))
            {
                _recoveryEnvironmentSettings = RecoveryEnvironmentSettings.CurrentRecoveryEnvironment;
            }

            //Set recovery environment when moving from Custom SRD page
            if (CurrentPage is CustomSRDWizardPageVM &&
                (_recoveryEnvironmentMode == SelectionMode.CUSTOM_NATIVE ||
                _recoveryEnvironmentMode == SelectionMode.CUSTOM))
            {
                // In CUSTOM_NATIVE mode this is the only capture point, so skipping the CustomSRD
                // page would leave the settings null.
                _recoveryEnvironmentSettings = RecoveryEnvironmentSettings.CurrentRecoveryEnvironment;
            }
        }

        /// <summary>
        /// Only STARTED blocks closing. Every other state, including DELAY_STARTED, allows it.
        /// </summary>
        private bool CanWindowBeClosed()
        {
            if (PageState == State.STARTED)
            {
                return false;
            }
            return true;
        }

        #endregion


        #region Properties

        /// <summary>
        /// MainWindow title
        /// </summary>
        public string WindowTitle
        {
            // Plain auto-property with no change notification. It is set in the constructor,
            // before any binding reads it.
            get;
            set;
        }

        /// <summary>
        /// SRD Wizard Pages
        /// </summary>
        public ObservableCollection<SRDWizardPageViewModelBase> WizardPages
        {
            get
            {
                return _wizardPages;
            }            
        }

        /// <summary>
        /// Null and the current page are ignored. The old page loses IsCurrentPage before the swap
        /// and the new one gains it after. HelpTopic, IsEndOfWizard, IsOnLastPage and ShowHelp are
        /// computed from CurrentPage, so they are re-notified here.
        /// </summary>
        public SRDWizardPageViewModelBase CurrentPage
        {
            get
            {
                return _currentWizardPage;
            }
            set
            {
                if (value != null && value != _currentWizardPage)
                {
                    if (_currentWizardPage != null)
                    {
                        _currentWizardPage.IsCurrentPage = false;
                    }
                    SetProperty(ref _currentWizardPage, value, () => CurrentPage);
                    UpdateProperty(() => HelpTopic);

                    UpdateProperties(() => IsEndOfWizard,
                                        () => IsOnLastPage,
                                        () => ShowHelp);

                    _currentWizardPage.IsCurrentPage = true;
                }                
            }
        }

        /// <summary>
        /// True on the Summary, Progress and Result pages. ShowHelp checks the same three types, so
        /// it is always the opposite of this.
        /// </summary>
        public bool IsEndOfWizard
        {
            get
            {
                switch (CurrentPage.PageType)
                {
                    case SrdWizardPageType.PROGRESS:
                    case SrdWizardPageType.RESULT:
                    case SrdWizardPageType.SUMMARY:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The result page is the final page that CreateWizardPages appends.
        /// </summary>
        public bool IsOnLastPage
        {
            get
            {
                return CurrentPage.PageType == SrdWizardPageType.RESULT;
            }
        }

        /// <summary>
        /// Recomputed with IndexOf on each read, because the language page can be inserted or
        /// removed and shift later pages. It returns -1 before any page is current.
        /// </summary>
        public int CurrentPageIndex
        {
            get
            {
                if (_currentWizardPage == null)
                {
                    return -1;
                }
                return _wizardPages.IndexOf(_currentWizardPage);
            }
        }

        /// <summary>
        /// Help is hidden on the last three pages, matching the pages where IsEndOfWizard is true.
        /// </summary>
        public bool ShowHelp
        {
            get
            {
                if (CurrentPage.PageType == SrdWizardPageType.SUMMARY ||
                    CurrentPage.PageType == SrdWizardPageType.PROGRESS ||
                    CurrentPage.PageType == SrdWizardPageType.RESULT)
                {
                    return false;
                }

                return true;
            }
        }

        public bool ShowEstimatedTime
        {
            get
            {
                return _showEstimatedTime;
            }
            set
            {
                // SetProperty raises the notification when the value changes.
                SetProperty(ref _showEstimatedTime, value, () => ShowEstimatedTime);                
            }
        }

        /// <summary>
        /// Estimated time in minutes for the selected recovery environment
        /// </summary>
        public int EstimatedMinutes
        {
            get
            {
                // Recomputed from the current mode on each read. FeatureSelectionChangedHandler
                // re-notifies it, and AfterMoveNextPage converts it to seconds for the progress
                // page.
                return ViewModelHelper.GetEstimatedTimeInMinutes(_recoveryEnvironmentMode);              
            }
        }

        /// <summary>
        /// For Internal Use
        /// </summary>
        public State PageState
        {
            get
            {
                return _pageState;
            }
            // STARTED also hides the estimated time. The value is stored before CanWindowBeClosed
            // runs because that method reads PageState. STARTED then raises CanClose true to
            // false, STOPPED raises false to true, and other states raise no CanClose change.
            set
            {
                if (value == State.STARTED)
                {
                    ShowEstimatedTime = false;
                }

                SetProperty(ref _pageState, value, () => PageState);
                if (!CanWindowBeClosed())
                {
                    this.OnWindowPropertyChanedEventHandler(this, new WindowPropertyChangedEventArgs("CanClose", true, false));
                    return;
                }
                if (value == State.STOPPED)
                {
                    this.OnWindowPropertyChanedEventHandler(this, new WindowPropertyChangedEventArgs("CanClose", false, true));
                    return;
                }
            }            
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Handlers for CommandBindingWindowPrevious associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ExecuteWindowPrevious(object sender, ExecutedRoutedEventArgs e)
        {
            // Pops first, then marks the current page FOCUSED and steps back one index unless it
            // is the welcome page. The page returned to gets IsVisited false. Example: from index
            // 3 it moves to index 2.
            BeforeMovePreviousPage();

            base.ExecuteWindowPrevious(sender, e);
            if (CurrentPage.PageType != SrdWizardPageType.WELCOME)
            {
                CurrentPage.PageState = State.FOCUSED;
                CurrentPage = WizardPages[CurrentPageIndex - 1];
                CurrentPage.IsVisited = false;

                if (CurrentPage.PageType == SrdWizardPageType.DRIVERS)
                {
                    // Only the drivers page is initialized again on a backward move. Other pages
                    // keep their state as it was.
                    CurrentPage.InitializePage();
                }
            }

            AfterMovePreviousPage();            
        }

        /// <summary>
        /// Handler for CommandBindingWindowNext associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ExecuteWindowNext(object sender, ExecutedRoutedEventArgs e)
        {
            // Validate may set the page to IN_VALID or WARNING, and then the move stops before
            // anything is pushed. On the result page, Next is routed to ExecuteWindowCancel
            // instead of moving.
            base.ExecuteWindowNext(sender, e);
            
            try
            {
                CurrentPage.Validate();
                if (CurrentPage.PageState == State.IN_VALID || CurrentPage.PageState == State.WARNING)
                {
                    return;
                }

                if (CurrentPage.PageType != SrdWizardPageType.RESULT)
                {
                    CurrentPage.IsVisited = true;
                    BeforeMoveNextPage();
                    // CurrentPageIndex is read before CurrentPage changes, so adding 1 gives the
                    // page that follows the one being left.
                    SRDWizardPageViewModelBase nextPage = WizardPages[CurrentPageIndex + 1];
                    if (nextPage != null)
                    {
                        // The new page becomes current first, then it is initialized.
                        // AfterMoveNextPage runs last because it acts on the new CurrentPage's
                        // type.
                        CurrentPage = nextPage;
                        nextPage.InitializePage();

                        AfterMoveNextPage();
                    }
                }
                else
                {
                    ExecuteWindowCancel(sender, e);
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // COM failures from Validate, InitializePage or the settings lookup get a short
                // message about registration. Any other exception is logged and shown in full.
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show("Probably SreAPIComEx.dll is not registered. Check log contents for more info.");
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
                SymMessageBox.Show(ex.GetType().ToString(), ex.Message, ex.ToString(), SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button1, SymMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handlers for CommandBindingWindowCancel associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ExecuteWindowCancel(object sender, ExecutedRoutedEventArgs e)
        {
            // Passes straight to the base handler, which ExecuteWindowNext also uses on the result
            // page.
            base.ExecuteWindowCancel(sender, e);            
        }

        /// <summary>
        /// Handlers for CommandBindingWindowNext associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CanExecuteWindowNext(object sender, CanExecuteRoutedEventArgs e)
        {
            // The base runs first and this method overrides its result. Next is disabled on the
            // progress page or while the current page is in DELAY_STARTED.
            // RaiseInvalidateRequerySuggested in StateChangedHandler makes WPF ask again.
            base.CanExecuteWindowNext(sender, e);
            if (e != null)
            {
                if (CurrentPage.PageType == SrdWizardPageType.PROGRESS || CurrentPage.PageState == State.DELAY_STARTED)
                {
                    e.CanExecute = false;
                    return;
                }
                e.CanExecute = true;
            }
            
        }

        /// <summary>
        /// Handlers for CommandBindingWindowPrevious associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CanExecuteWindowPrevious(object sender, CanExecuteRoutedEventArgs e)
        {
            // Besides enabling the command, this sets ShowEstimatedTime. It is hidden on the
            // welcome, progress and result pages and shown elsewhere, and repeated CanExecute
            // queries keep it in step with the page.
            base.CanExecuteWindowPrevious(sender, e);            
            if (e != null)
            {
                if (CurrentPage.PageType == SrdWizardPageType.WELCOME || CurrentPage.PageType == SrdWizardPageType.PROGRESS ||
                    CurrentPage.PageType == SrdWizardPageType.RESULT)
                {                    
                    e.CanExecute = false;
                    ShowEstimatedTime = false;                    
                    return;
                }
                e.CanExecute = true;
                ShowEstimatedTime = true;
            }
        }

        /// <summary>
        /// Handlers for CommandBindingWindowCancel associated with the MainFormDesigner window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CanExecuteWindowCancel(object sender, CanExecuteRoutedEventArgs e)
        {
            // Cancel is always enabled once the base handler has run.
            base.CanExecuteWindowCancel(sender, e);
            if (e != null)
            {
                e.CanExecute = true;
                return;
            }
        }

        /// <summary>
        /// A STARTED state blocks the close without a prompt. Unless the result page is showing,
        /// the user must confirm, with No as the default. On the progress page, Yes cancels
        /// creation but still keeps the window open. Any other confirmed close raises the shared
        /// closing event.
        /// </summary>
        public void Window_Closing(object sender, CancelEventArgs e)
        {
            LogText.Write("Executing MainFormDesignerViewModel:Window_Closing...", MessageType.INFORMATION);

            try
            {
                if (!CanWindowBeClosed())
                {
                    e.Cancel = true;
                    return;
                }
                else if (!IsOnLastPage)
                {
                    if (SymMessageBoxDialogResult.NO ==
                        SymMessageBox.Show(Strings.ID_CREATE_SRD_TITLE,
                        Strings.MSG_TITLE_CONFIRMCANCEL,
                        Strings.MSG_CONFIRMCANCEL,
                        SymMessageBoxButtons.YESNO,
                        SymMessageBoxDefaultButton.Button2,
                        SymMessageBoxIcon.Warning))
                    {                        
                        e.Cancel = true;
                        return;
                    }
                    else if (CurrentPage is ProgressReportWizardPageVM)
                    {
                        _recoveryEnvironmentSettings.CancelCreate();
                        e.Cancel = true;
                        return;
                    }
                }
                // GetEvent throws EventNotAvailableException when the event is missing, and that
                // is logged below instead of stopping the close.
                GetEvent<ClosingEventHandler>().Raise(new ClosingEventArgs());                
            }
            catch (ServiceNotAvailableException ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }
            catch (EventNotAvailableException ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }
            // The early returns skip this, so handlers stay subscribed while the window remains
            // open.
            RemoveFromEventNotifications();
        }

        /// <summary>
        /// The parameter is ignored. Help opens only when the current page supplies a non-empty
        /// topic.
        /// </summary>
        protected override void InfoCommandHandler(string parameter)
        {
            if (!string.IsNullOrEmpty(HelpTopic))
            {
                ChmHelpProvider.ShowHelpTopic(HelpTopic);                
            }
        }

        /// <summary>
        /// Fetches the HelpTopic from current page
        /// </summary>
        ///  <returns>HelpTopic</returns>
        public override string HelpTopic
        {
            get 
            {
                // Read from the current page on each access. The CurrentPage setter re-notifies
                // it, so bound help follows navigation.
                return CurrentPage.HelpTopic;
            }
        }
        #endregion
    }

    #endregion
}
