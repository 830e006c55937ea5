using ZalviVio.Client.ClassLibrary;
using System.Windows;
using System.Windows.Input;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for ComputerStatusWindow.xaml
    /// </summary>
    public partial class ComputerStatusWindow : WindowBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerStatusWindow" /> class.
        /// </summary>
        public ComputerStatusWindow()
        {
            this.InitializeComponent();
            // Label text is filled in on Loaded, so every string comes from the string table each
            // time the window loads.
            this.Loaded += new RoutedEventHandler(this.ComputerStatusWindow_Loaded);
        }

        /// <summary>
        /// Initiated when window is loaded.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ComputerStatusWindow_Loaded(object sender, RoutedEventArgs e)
        {
            this.computerDetailsHeaderLabel.Content = global::Resources.StringTable.GetString("WINDOW_TITLE_COMPUTER_DETAILS");
            this.closeButton.Content = global::Resources.StringTable.GetString("BUTTON_CLOSE");
            this.lastUpdatedTimeLabel.Content = global::Resources.StringTable.GetString("LABEL_LAST_UPDATED_TIME");
            this.productSSRVersionLabel.Content = global::Resources.StringTable.GetString("LABEL_SSR_VERSION");
            this.osVersionLabel.Content = global::Resources.StringTable.GetString("LABEL_OS_VERSION");
            this.computerStateLabel.Content = global::Resources.StringTable.GetString("LABEL_STATE");
            this.reasonLabel.Content = global::Resources.StringTable.GetString("LABEL_REASON");
            this.licenseLabel.Content = global::Resources.StringTable.GetString("LABLE_LICENSE");
            this.computerDetailsHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
        }

        /// <summary>
        /// Closes the dialog
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">instance of RoutedEventArgs</param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog opened with ShowDialog and returns false to the
            // caller; the title-bar button and the Close button both end up here.
            this.DialogResult = false;
        }

        /// <summary>
        /// ComputerDetailsHeaderLabel_MouseLeftButtonDown.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ComputerDetailsHeaderLabel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so it is only called while the
            // button is still pressed.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Handles the Click event ComputerDetailsHelp control.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void computerDetailsHelp_Click(object sender, RoutedEventArgs e)
        {
            // Help topic id for the computer details page, passed to Utility.DisplayHelp.
            string topicId = "ch05s01.htm";
            Utility.DisplayHelp(topicId);
        }
    }
}
