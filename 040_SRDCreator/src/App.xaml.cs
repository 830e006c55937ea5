/*
 * Starts the application: it sets the UI culture and turns the command line into one SRE
 * operation. It exits early for help, unsupported lights-out restore, a second running instance or
 * an unsupported platform. Only after the single-instance check does it create the log handler and
 * register the message box, alert dialog, event and logger services in the shared
 * ServiceContainer, which MainWindow and RemoveLightsOutRestore later read back. RemoveLOR runs
 * inside a modal progress dialog, and the other operations open MainWindow with the chosen
 * operation. A startup exception is logged, shown as an alert or a plain message box, and ends the
 * application, while OnExit releases the single-instance lock and the logger.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using Framework.Types;
using UI.Common;
using UI.Framework;
using UI.View;
using UI.WpfResources;
using SreAPI.Helper;
using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
using SymMessageBoxDefaultButton = UI.Framework.PelvetroMessageBoxDefaultButton;
using SymMessageBoxIcon = UI.Framework.PelvetroMessageBoxIcon;
using ISymMessageBoxService = UI.Framework.IPelvetroMessageBoxService;
using ISymAlertDialogService = UI.Framework.IPelvetroAlertDialogService;

namespace SRDCreator
{   
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// HRESULT compared with COMException.ErrorCode in the startup catch, so that
        /// Strings.ID_ERR_COM_NOT_REGISTERED is shown in place of the COM message text.
        /// </summary>
        private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>
        /// Order matters here: services are registered before MainWindow is built, because its
        /// constructor fetches the message box service from ServiceContainer. The message box and
        /// alert services only get their Owner once the window exists.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Change current culture to our cultureinfo
            try
            {
                // If Product.CultureInfo or the assignment throws, the thread keeps its current UI
                // culture and startup carries on after the notice.
                System.Threading.Thread.CurrentThread.CurrentUICulture = Product.CultureInfo;
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot set the culture to product language, using English instead.",
                Product.ShortName, MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.OK);
            }

            try
            {
                // Get the SRE option passed
                SelectedSREOption = CommandArgsHelper.GetSelectedSREOption(e.Args);

                // HelpOption also covers a user who declined the expired-license prompt in
                // GetSelectedSREOption. CustomizeSRD and RemoveLOR pass through this switch
                // unchanged.
                switch (SelectedSREOption)
                {
                    case SreSupportedOperations.CreateSRD:
                    case SreSupportedOperations.CreateSRDNoCustomization:

                        // In management mode both create options become SuspendProtection, so the
                        // WinRE/ADK check further down no longer applies and MainWindow receives
                        // SuspendProtection.
                        if (UtilityMethods.IsRunningInManagementMode == true)
                        {
                            // We are running in management mode
                            SelectedSREOption = SreSupportedOperations.SuspendProtection;
                        }
                        break;

                    case SreSupportedOperations.SetupLOR:

                        // check if lor is supported on this platform
                        if (!Product.IsLightsOutRestoreAllowed)
                        {
                            MessageBox.Show(
                                Strings.ERR_SSRBASIC_LOR_NOT_SUPPORTED,
                                Product.ShortName,
                                MessageBoxButton.OK,
                                MessageBoxImage.Information,
                                MessageBoxResult.OK);

                            // As we are showing dialog before, we need to explicitly call Shutdown
                            System.Windows.Application.Current.Shutdown();
                            return;
                        }
                        break;

                    // GetSelectedSREOption has already shown the usage text or the license prompt
                    // on every path that yields HelpOption. Exiting here happens before the
                    // single-instance lock or the log handler exist.
                    case SreSupportedOperations.HelpOption:

                        // As we are showing dialog before, we need to explicitly call Shutdown
                        System.Windows.Application.Current.Shutdown();
                        return;
                }

                // ensure only one instance of setup is running
                _singleInstance = new SingleInstance();
                // A second launch brings the running instance forward and quits before logging is
                // set up, so its logHandler stays null.
                if (!_singleInstance.Start())
                {
                    _singleInstance.ShowFirstInstance();
                    System.Windows.Application.Current.Shutdown();
                    return;
                }

                // A missing TraceLevel setting throws here and is reported by the outer catch as a
                // launch failure. The alert service is not registered yet at that point, so the
                // catch may fall back to the plain message box.
                logHandler = LogHelper.Initialize(LogHelper.GetTraceLevelFromAppConfig());
                // Set the logging handler
                LogText.Logger = logHandler;

                LogText.Write("----SRDCreator.exe Started in SingleInstance mode----\r", TraceLevel.Info);
                LogText.Write(string.Format("Running application in {0} mode", SelectedSREOption.ToString()), MessageType.Normal);

                // Load all services
                this.serviceHandler = new DialogServices();
                // serviceHandler is reused: it holds DialogServices only until EventServices
                // overwrites it below.
                this.serviceHandler.LoadAll();

                // Create and add message box service
                SymMessageBoxService msgBoxService = new SymMessageBoxService();
                // Kept in a local so its Owner can be set once MainWindow exists.
                ServiceContainer.Instance.AddService<ISymMessageBoxService>(msgBoxService);

                // Create and add alert dialog service
                SymAlertDialogService alertDialogService = new SymAlertDialogService(ChmContentNavigator.Instance);
                ServiceContainer.Instance.AddService<ISymAlertDialogService>(alertDialogService);
                LogText.Write("Dialog services loaded...", MessageType.Normal);

                this.serviceHandler = new EventServices();
                this.serviceHandler.LoadAll();
                LogText.Write("Event services loaded...", MessageType.Normal);

                LogText.Write("Logger services loaded for other components can use it via ServiceContainer...", MessageType.Normal);
                LogHelper.LoadLoggerService(logHandler);

                // Loader is not initialized if there is an exception while executing the above
                // block. Popup message box with some basic error message
                DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
                // Failures before these handlers are attached go to the catch below instead.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomainUnhandledException);

                // RemoveLOR needs no main window: the Activity runs RemoveLightsOutRestore behind
                // the progress dialog, and ShowDialog blocks until that dialog closes.
                if (SelectedSREOption == SreSupportedOperations.RemoveLOR)
                {
                    // Progress bar should be shown in separate window
                    ProgressDialog progressDialog = new ProgressDialog();
                    progressDialog.Title = Strings.ID_TITLE_REMOVING_LOR;

                    Activity setupActivity = new Activity(Strings.ID_REMOVING_LOR, progressDialog, RemoveLightsOutRestore);

                    progressDialog.DataContext = setupActivity;

                    progressDialog.ShowDialog();
                }
                else
                {
                    // We support below operations only on platforms with WinRE or ADK support
                    if (SelectedSREOption == SreSupportedOperations.CreateSRD ||
                        SelectedSREOption == SreSupportedOperations.CreateSRDNoCustomization)
                    {
                        // The create options are refused only when neither WinRE nor ADK is
                        // available; either one is enough.
                        if (!RecoveryEnvironment.IsWinRESupported
                            && !RecoveryEnvironment.IsADKSupported)
                        {
                            // This is not a supported platform
                            ServiceContainer.Instance.GetService<ISymMessageBoxService>().Show(Strings.ID_UNSUPPORTEDOS,
                                                                                               Strings.ID_UNSUPPORTEDOS_MESSAGE,
                                                                                               string.Empty,
                                                                                               SymMessageBoxButtons.Ok,
                                                                                               SymMessageBoxDefaultButton.Button1,
                                                                                               SymMessageBoxIcon.Exclamation);

                            LogText.Write("Unsupported operating system detected...", MessageType.Normal);
                            LogText.Write("Exiting", MessageType.Normal);

                            // As we are showing dialog before, we need to explicitly call Shutdown
                            System.Windows.Application.Current.Shutdown();
                            return;
                        }
                    }

                    LogText.Write("Starting main window...", MessageType.Normal);
                    // MainWindow's constructor can itself call Shutdown for a SetupLOR request
                    // that RecoveryEnvironment does not support.
                    this.window = new MainWindow(SelectedSREOption);
                    msgBoxService.Owner = this.window;
                    alertDialogService.Owner = this.window;

                    this.window.Show();
                }
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.Error);

                // A COMException thrown directly or wrapped (as by a type initializer) gives the
                // COM error text.
                COMException comException = (ex as COMException) ?? (ex.InnerException as COMException);

                string strException = ex.Message;

                // Example: an ErrorCode equal to REGDB_E_CLASSNOTREG shows the product string, any
                // other COM code shows the COM message, and a non-COM exception keeps ex.Message.
                if (comException != null)
                {
                    // Check the return value
                    if (comException.ErrorCode == REGDB_E_CLASSNOTREG)
                    {
                        strException = Strings.ID_ERR_COM_NOT_REGISTERED;
                    }
                    else
                    {
                        strException = comException.Message;
                    }
                }

                // The alert service may be missing if startup failed before it was registered. A
                // failure here falls back to a plain MessageBox carrying the same text.
                try
                {
                    // Show alert dialog with Error texts also
                    ServiceContainer.Instance.GetService<ISymAlertDialogService>().Show(SeverityLevel.Alert,
                                                                                        Strings.ERR_LAUNCHING_WIZARD,
                                                                                        strException,
                                                                                        string.Empty,
                                                                                        ex,
                                                                                        Strings.ERROR_UNKNOWN_ERROR_CAPTION);
                }
                catch (Exception)
                {
                    MessageBox.Show(Strings.ERR_LAUNCHING_WIZARD + "\n\n" + strException, Strings.ERROR_UNKNOWN_ERROR_CAPTION, MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // As we are showing dialog before, we need to explicitly call Shutdown
                System.Windows.Application.Current.Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Cleanup runs only when _singleInstance was created and reports OnlyInstance. A
            // launch that quit before that point goes straight to base.OnExit.
            if (this._singleInstance != null && this._singleInstance.OnlyInstance)
            {
                LogText.Write("Stopping SingleInstance service...", MessageType.Normal);
                this._singleInstance.Stop();

                LogText.Write("Exiting SRDCreator application...", TraceLevel.Info);

                LogText.Write("Stopping logging services...", MessageType.Normal);

                if (logHandler != null)
                {
                    logHandler.StopLogging();
                }
            }

            base.OnExit(e);
        }

        #region dispatcher events

        /// <summary>
        /// Raised for unhandled exceptions on any thread. It can only log and report, because this
        /// event does not stop the process from ending.
        /// </summary>
        private void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                LogText.Write(ex, MessageType.Error);
                MessageBox.Show(ex.Message, Strings.ERROR_UNKNOWN_ERROR_CAPTION, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after the error dialog
            // instead of letting WPF end it.
            e.Handled = true;

            if (e != null && e.Exception != null)
            {
                LogText.Write(e.Exception, MessageType.Error);
                MessageBox.Show(e.Exception.Message, Strings.ERROR_UNKNOWN_ERROR_CAPTION, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #endregion

        #region REMOVE SRD/LOR
        /// <summary>
        /// Work item of the Activity behind the RemoveLOR progress dialog. Dispatcher.Invoke shows
        /// the dialogs on the UI thread even when this method runs on another thread, and it waits
        /// for the user to close them before continuing.
        /// </summary>
        private void RemoveLightsOutRestore()
        {
            try
            {
                LogText.Write("Begin App.RemoveLightsOutRestore", TraceLevel.Verbose);

                ISymMessageBoxService symMessageBox = ServiceContainer.Instance.GetService<ISymMessageBoxService>();
                bool removeLORResult = false;

                LogText.Write("Beginning Remove LOR operation...", MessageType.Normal);
                // RemoveLOR reports its outcome as a bool, and false shows a warning that points
                // to the log. An exception goes to the catch instead and shows the exception type,
                // message and full text.
                removeLORResult = RecoveryEnvironment.RemoveLOR();
                LogText.Write(string.Format("End Remove LOR operation...Result={0}", (removeLORResult ? "Success" : "Fail")), MessageType.Normal);

                // Show the result on the UI thread
                this.Dispatcher.Invoke((Action)(() =>
                {
                    if (removeLORResult)
                    {
                        symMessageBox.Show(Product.Name,
                        Strings.ID_REMOVED_LOR,
                        string.Empty,
                        SymMessageBoxButtons.Ok, SymMessageBoxDefaultButton.Button1,
                        SymMessageBoxIcon.Information);
                    }

                    else
                    {
                        symMessageBox.Show(Product.Name,
                            Strings.ID_FAILED_TO_REMOVE_LOR,
                            Strings.MSG_CHECK_LOG,
                            SymMessageBoxButtons.Ok,
                            SymMessageBoxDefaultButton.Button1,
                            SymMessageBoxIcon.Warning);
                    }
                }));

                LogText.Write("End App.RemoveLightsOutRestore", TraceLevel.Verbose);
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    // Logging is done inside the UI-thread delegate together with the dialog.
                    LogText.Write(ex, MessageType.Error);
                    ServiceContainer.Instance.GetService<ISymMessageBoxService>().Show(ex.GetType().ToString(),
                                                                        ex.Message,
                                                                        ex.ToString(),
                                                                        SymMessageBoxButtons.Ok,
                                                                        SymMessageBoxDefaultButton.Button1,
                                                                        SymMessageBoxIcon.Warning);
                }));
            }
        }
        #endregion

        private Framework.Types.IServiceHandler serviceHandler;
        /// <summary>
        /// Set once from the command line, possibly replaced by SuspendProtection, and then passed
        /// to MainWindow.
        /// </summary>
        private SreSupportedOperations SelectedSREOption;

        /// <summary>
        /// Stays null when startup exits before the single-instance check, which OnExit tests for.
        /// </summary>
        SingleInstance _singleInstance;

        /// <summary>
        /// Null until logging is initialized; OnExit stops it only when it has been set.
        /// </summary>
        TextLogHandler logHandler;

        MainWindow window;
    }
}
