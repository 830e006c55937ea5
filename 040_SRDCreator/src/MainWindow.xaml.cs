/*
 * Hosts the wizard for the operation App chose, and refuses SetupLOR where lights-out restore is
 * unsupported. Otherwise it registers the feature-selection event, binds a
 * MainFormDesignerViewModel as DataContext and has it build the wizard pages. Routed events from
 * the window content close the window, gray out or re-enable the system menu's Close command from
 * a CanClose property, and switch a wait cursor from a Freeze property. Menu changes are made on
 * the UI thread, and are queued there when the notification arrives on another thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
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

namespace SRDCreator
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Win32 system-menu command id and EnableMenuItem flags. MF_BYCOMMAND and MF_ENABLED are
        /// both zero, so only MF_GRAYED sets a bit when they are combined.
        /// </summary>
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x0;
        private const uint MF_GRAYED = 0x1;
        private const uint MF_ENABLED = 0x0;

        public MainWindow(SreSupportedOperations operationMode)
        {
            InitializeComponent();

            // This check is separate from App's IsLightsOutRestoreAllowed test; SetupLOR reaches
            // the wizard only if both pass.
            if (operationMode == SreSupportedOperations.SetupLOR && false == RecoveryEnvironment.IsLorSupported)
            {
                // LOR is not supported on this platform
                ISymMessageBoxService messageBoxService = ServiceContainer.Instance.GetService<ISymMessageBoxService>();
                if (messageBoxService != null)
                {
                    messageBoxService.Show(Product.ShortName,
                                          "Unsupported Operating System platform",
                                          Strings.ERR_LOR_NOT_ALLOWED_INSIDE_VHD,
                                          SymMessageBoxButtons.Ok,
                                          SymMessageBoxDefaultButton.Button1,
                                          SymMessageBoxIcon.Exclamation);
                }

                LogText.Write("LOR is not supported on this platform", MessageType.Normal);

                // As we are showing dialog before, we need to explicitly call Shutdown
                System.Windows.Application.Current.Shutdown();
                return;
            }

            // Added before the view model is created, so it is already registered while the view
            // model and its pages are being set up.
            EventAggregator.Instance.AddEvent<FeatureSelectionChangedEventHandler>(new FeatureSelectionChangedEvent());

            MainFormDesignerViewModel vm = new MainFormDesignerViewModel(operationMode);
            LogText.Write("Main viewmodel instance created...", MessageType.Normal);

            // Window_Closing receives the CancelEventArgs, which lets the view model cancel any
            // close, including one from the system menu.
            this.Closing += new System.ComponentModel.CancelEventHandler(vm.Window_Closing);

            // Set the window DataContext to the viewmodel
            this.DataContext = vm;

            // all child controls on this window will inherit 
            // this same datacontext from their parent

            LogText.Write("MainFormDesignerViewModel - Creating wizard pages...", MessageType.Normal);
            // Create wizard pages now
            vm.CreateWizardPages();
        }

        /// <summary>
        /// Close still raises Closing, so the view model can veto this request too.
        /// </summary>
        private void WindowContentControl_CloseWindow(object sender, RoutedEventArgs e)
        {
            LogText.Write("Closing the main window...", MessageType.Normal);
            //Close window
            this.Close();
        }

        private void WizardWindowContentControl_WindowPropertyChanged(object sender, RoutedEventArgs e)
        {
            WindowPropertyChangedEventArgs windowPropertyChangedEventArgs = e as WindowPropertyChangedEventArgs;

            if (windowPropertyChangedEventArgs != null)
            {
                // Property names are compared without regard to case, and names other than
                // CanClose and Freeze are ignored. NewValue must be a boxed bool for both names,
                // or the cast throws.
                if (windowPropertyChangedEventArgs.PropertyName.Equals("CanClose", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (false == ((bool)windowPropertyChangedEventArgs.NewValue))
                    {
                        // Example: CanClose changing to false grays out Close, and a later true
                        // enables it again.
                        DisableCloseWindowBehaviour();
                    }
                    else
                    {
                        EnableCloseWindowBehaviour();
                    }
                }
                else if (windowPropertyChangedEventArgs.PropertyName.Equals("Freeze", StringComparison.InvariantCultureIgnoreCase))
                {
                    // True shows the wait cursor over the whole window. False sets the arrow
                    // rather than restoring any earlier cursor.
                    if (true == ((bool)windowPropertyChangedEventArgs.NewValue))
                        this.Cursor = System.Windows.Input.Cursors.Wait;
                    else
                        this.Cursor = System.Windows.Input.Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// A zero menu handle means nothing is changed. The Close item is addressed by its command
        /// id, so its position in the menu does not matter.
        /// </summary>
        void DisableCloseWindowBehaviour()
        {
            // Passing false returns the modifiable system menu of this window.
            IntPtr hMenu = WinApiWrapper.GetSystemMenu(new WindowInteropHelper(this).Handle, false);
            if (hMenu != IntPtr.Zero)
            {
                // CheckAccess is true on the UI thread, where the menu changes at once. Otherwise
                // BeginInvoke queues the change, so it happens after this method returns.
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    WinApiWrapper.EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
                }
                else
                {
                    // Dispatch the same delegate again from the main UI thread
                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                    {
                        WinApiWrapper.EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
                    },
                    System.Windows.Threading.DispatcherPriority.Normal, null);
                }
            }
        }

        /// <summary>
        /// This mirrors DisableCloseWindowBehaviour, with the same menu lookup and the same
        /// queuing off the UI thread.
        /// </summary>
        void EnableCloseWindowBehaviour()
        {
            IntPtr hMenu = WinApiWrapper.GetSystemMenu(new WindowInteropHelper(this).Handle, false);
            if (hMenu != IntPtr.Zero)
            {
                if (System.Windows.Application.Current.Dispatcher.CheckAccess())
                {
                    // MF_ENABLED is zero, so only the by-command flag is passed and the item loses
                    // its grayed state.
                    WinApiWrapper.EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_ENABLED);
                }
                else
                {
                    // Dispatch the same delegate again from the main UI thread
                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)delegate()
                    {
                        WinApiWrapper.EnableMenuItem(hMenu, SC_CLOSE, MF_BYCOMMAND | MF_ENABLED);
                    },
                    System.Windows.Threading.DispatcherPriority.Normal, null); 
                }
            }
        }

    }
}
