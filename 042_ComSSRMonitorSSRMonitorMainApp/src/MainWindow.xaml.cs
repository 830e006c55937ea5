/*
 * Runs the main monitor window together with a system tray icon whose menu can show or hide the
 * window, open help or the about box, or exit. The constructor builds the tray icon and menu and
 * sets the window to 90% of the primary screen's height. State and visibility events keep the
 * show/hide item's label matched to whether the window can currently be seen. Tray clicks are
 * dispatched by comparing the clicked item's text with localized strings, so the current label of
 * that item decides which action runs. Closing is refused with an error dialog while a
 * WebAPIHandler reports that it is applying.
 */
using ZalviVio.Client.ClassLibrary;
using System.Windows;
using System.Windows.Forms;
using System;
using UI.Framework;
using System.ComponentModel;
using Com.SSRMonitor.SSRMonitorMainApp.View;
using System.Windows.Input;
using System.Drawing;
using System.Linq;

namespace Com.SSRMonitor.SSRMonitorMainApp
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Fields
        /// <summary>
        /// Created with the components container as its owner, and it stays visible in the tray
        /// until MainWindow_Closing hides it.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip TrayContextMenuStrip;
        private IContainer components;
        /// <summary>
        /// True means the category container is shown. It starts true and Window_Loaded toggles it
        /// once, so the first view the user sees is the all-computers view.
        /// </summary>
        private bool isCategoryView;

        /// <summary>
        /// Its Text is both the shown label and the key that TrayContextMenuStrip_ItemClicked
        /// matches on. It starts empty until Window_Loaded or a state or visibility change sets it.
        /// </summary>
        private System.Windows.Forms.ToolStripItem hideShowContextMenuItem;
        #endregion

        #region Constructors
        public MainWindow()
        {
            InitializeComponent();

            isCategoryView = true;

            this.Title = global::Resources.StringTable.GetString("PRODUCT_NAME");

            // The container passed to the NotifyIcon constructor owns the icon.
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIcon.Text = global::Resources.StringTable.GetString("PRODUCT_NAME");
            this.notifyIcon.ContextMenuStrip = null;
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            this.notifyIcon.DoubleClick += new System.EventHandler(notifyIcon_DoubleClick);
            this.notifyIcon.Visible = true;
            this.notifyIcon.Icon = Properties.Resources.SSRmonitor;
            this.TrayContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();

            // Created without text here; Window_Loaded gives it the Hide label.
            hideShowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayContextMenuStrip.Items.Add(hideShowContextMenuItem);

            TrayContextMenuStrip.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            // Help, About and Exit are added as plain text items, and clicks on them are later
            // recognised only by this text.
            TrayContextMenuStrip.Items.Add(global::Resources.StringTable.GetString("MENU_ITEM_HELP"));
            TrayContextMenuStrip.Items.Add(global::Resources.StringTable.GetString("MENU_ITEM_ABOUT"));
            TrayContextMenuStrip.Items.Add(new System.Windows.Forms.ToolStripSeparator());
            TrayContextMenuStrip.Items.Add(global::Resources.StringTable.GetString("MENU_ITEM_EXIT"));

            this.TrayContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.TrayContextMenuStrip_ItemClicked);
            // The menu is attached only after all of its items exist, so a right-click on the icon
            // never shows a partial menu.
            this.notifyIcon.ContextMenuStrip = this.TrayContextMenuStrip;

            // Two events update the label: a minimized window still counts as visible, so
            // IsVisibleChanged alone could not detect that state.
            this.StateChanged += new EventHandler(MainWindow_StateChanged);
            this.IsVisibleChanged += MainWindow_IsVisibleChanged;

            MainWindow_Dimension();
        }
        #endregion

        #region Methods
        private void MainWindow_Dimension()
        {
            int percentage = 10;

            double ScreenHeight = System.Windows.SystemParameters.PrimaryScreenHeight;

            // On a 1080-pixel-high primary screen the height becomes 1080 * (90 / 100.0) = 972.
            this.Height = ScreenHeight * ((100 - percentage) / (double)100.0);
        }

        /// <summary>
        /// Visibility of main window changed 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the boxed new IsVisible value: true gives Hide, false gives Show.
            if ((bool)e.NewValue)
            {
                hideShowContextMenuItem.Text = global::Resources.StringTable.GetString("MENU_ITEM_HIDE");
            }
            else
            {
                hideShowContextMenuItem.Text = global::Resources.StringTable.GetString("MENU_ITEM_SHOW");
            }
        }

        void MainWindow_StateChanged(object sender, EventArgs e)
        {
            // Minimized gives Show. Normal and Maximized give Hide, so restoring a window relabels
            // the item.
            if (WindowState == WindowState.Minimized)
            {
                hideShowContextMenuItem.Text = global::Resources.StringTable.GetString("MENU_ITEM_SHOW");
            }
            else if (WindowState == WindowState.Normal || WindowState == WindowState.Maximized)
            {
                hideShowContextMenuItem.Text = global::Resources.StringTable.GetString("MENU_ITEM_HIDE");
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);

            hideShowContextMenuItem.Text = global::Resources.StringTable.GetString("MENU_ITEM_HIDE");

            // Flips isCategoryView from its initial true to false and shows the all-computers
            // view. Passing null arguments is harmless because OnToggleView does not read them.
            this.OnToggleView(null, null);
        }

        private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A new WebAPIHandler is created on each close attempt, and only its IsApplying value
            // is read.
            WebAPIHandler webApiHandlerObj = new WebAPIHandler();
            if (webApiHandlerObj.IsApplying)
            {
                AlertDialog monitorAlertDialogObj = new AlertDialog(SeverityLevel.Error, System.String.Empty, global::Resources.StringTable.GetString("DESCRIPTION_ERROR_CLOSING_DIALOG"), String.Empty, global::Resources.StringTable.GetString("TITLE_ERROR_CLOSING_DIALOG"))
                {
                    Owner = System.Windows.Application.Current.MainWindow
                };
                monitorAlertDialogObj.ShowDialog();
                // Cancelling keeps the window open and the tray icon visible.
                e.Cancel = true;
                return;
            }

            // Hiding the icon removes it from the tray as the window closes.
            this.notifyIcon.Visible = false;
            e.Cancel = false;
        }

        private void TrayContextMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The texts are read again from the string table on each click. Hide or Show can only
            // match hideShowContextMenuItem, whose text tracks the window's state.
            if (e.ClickedItem.Text == global::Resources.StringTable.GetString("MENU_ITEM_EXIT"))
            {
                this.Close();
                return;
            }
            else if (e.ClickedItem.Text == global::Resources.StringTable.GetString("MENU_ITEM_HIDE"))
            {
                // Hiding raises IsVisibleChanged, which switches the item's label to Show.
                this.Visibility = Visibility.Hidden;
                return;

            }
            else if (e.ClickedItem.Text == global::Resources.StringTable.GetString("MENU_ITEM_SHOW"))
            {
                // A window made visible while still minimized would stay minimized, so the normal
                // state is restored first.
                if (this.WindowState == System.Windows.WindowState.Minimized)
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                }

                this.Visibility = Visibility.Visible;
                this.Activate();
                return;
            }
            else if (e.ClickedItem.Text == global::Resources.StringTable.GetString("MENU_ITEM_ABOUT"))
            {
                this.ShowAboutBox();
                return;
            }
            else if (e.ClickedItem.Text == global::Resources.StringTable.GetString("MENU_ITEM_HELP"))
            {
                // Passes null, as Help_CommandBinding_Executed also does.
                Utility.DisplayHelp(null);
            }
        }

        /// <summary>
        /// Only a left-button release shows the window. The right button is left to the NotifyIcon,
        /// which opens its ContextMenuStrip.
        /// </summary>
        private void notifyIcon_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Show();
            }
        }

        /// <summary>
        /// Unlike a single left click, a double-click also restores a minimized window.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }

            this.Show();
        }

        private void productTitleUC1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove is valid only while the left button is down, which the check above
                // ensures. Dragging the title control moves the whole borderless window.
                this.DragMove();
            }
        }

        private void mainWindowToolbarUC1_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // The toolbar works as a second drag handle, with the same left-button check.
                this.DragMove();
            }
        }

        private void ShowAboutBox()
        {
            AboutWindow aboutWindowObj = new AboutWindow()
            {
                Owner = this
            };
            aboutWindowObj.ShowDialog();
        }

        /// <summary>
        /// Shows exactly one of the two views at a time: computerMasterContainer1 when
        /// isCategoryView is true, allComputersView1 otherwise.
        /// </summary>
        private void OnToggleView(object sender, ExecutedRoutedEventArgs e)
        {
            // Swap the view

            isCategoryView = !isCategoryView;

            if (isCategoryView)
            {
                this.computerMasterContainer1.Visibility = Visibility.Visible;
                this.allComputersView1.Visibility = Visibility.Hidden;
            }
            else
            {
                this.allComputersView1.Visibility = Visibility.Visible;
                // Moves the keyboard focus into the list as soon as that view appears.
                this.allComputersView1.SetFocusOnComputerList();
                this.computerMasterContainer1.Visibility = Visibility.Hidden;
            }
        }

        private void OnAddComputer(object sender, ExecutedRoutedEventArgs e)
        {
            // Assumes DataContext is a MainWindowViewModel. A new, empty Computer is wrapped with
            // the shared ComputerDataStore so the dialog can add it.
            new AddComputerWindow { Owner = this, DataContext = new ComputerViewModel(((MainWindowViewModel)DataContext).ComputerDataStore, new Computer()) }.ShowDialog();
        }

        /// <summary>
        /// Saved settings take effect at once: the global account and the auto refresh timer.
        /// </summary>
        private void OnAppSettings(object sender, ExecutedRoutedEventArgs e)
        {
            AppSettingsViewModel settings = new AppSettingsViewModel();
            AppSettingsWindow settingsWindow = new AppSettingsWindow { Owner = this, DataContext = settings };
            // Subscribed before ShowDialog, which blocks until the window closes, so a save
            // applies the settings and then closes the window.
            settings.SettingsSaved += (s, saved) =>
            {
                ((MainWindowViewModel)DataContext).ApplySettings(saved.Item);
                settingsWindow.Close();
            };
            settingsWindow.ShowDialog();
        }

        /// <summary>
        /// The targets dialog in its manage view, where targets are created, edited and removed.
        /// </summary>
        private void OnManageTarget(object sender, ExecutedRoutedEventArgs e)
        {
            // The flag is set before the shared static dialog opens, so it opens in its manage
            // mode.
            productTitleUC1.ManageButton = true;
            MainWindowViewModel.ApplyBackupJobDialog.ShowDialog();
        }

        /// <summary>
        /// The backup jobs of the computer selected in the list, as its host service reports them.
        /// </summary>
        private void OnViewJobs(object sender, ExecutedRoutedEventArgs e)
        {
            // Takes the first selected computer. With no selection nothing opens.
            ComputerViewModel computer = ((MainWindowViewModel)DataContext).Computers.FirstOrDefault(c => c.IsSelected);
            if (computer != null)
            {
                new AllComputersViewModel { HostIP = computer.Name, JobList = new WebAPIHandler().GetJobs(computer) };
                new ViewBackupJobs { Owner = this }.ShowDialog();
            }
        }

        private void OnAbout(object sender, ExecutedRoutedEventArgs e)
        {
            ShowAboutBox();
        }

        private void OnExit(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }

        private void Help_CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Help is always available.
            e.CanExecute = true;
        }

        private void Help_CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Utility.DisplayHelp(null);
        }
        #endregion
    }
}
