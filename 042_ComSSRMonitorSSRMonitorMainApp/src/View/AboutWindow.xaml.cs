/*
 * Shows the product's about dialog. When it loads, it sets an AboutProductViewModel as its data
 * context and fills the title, labels and buttons from the string table. The OK button closes it
 * with a false result, hyperlinks open through the shell, and the help button opens this dialog's
 * help page.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using ZalviVio.Client.ClassLibrary;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : WindowBase
    {
        #region Constructors
        public AboutWindow()
        {
            InitializeComponent();

            // Text is set on Loaded, after InitializeComponent has created the named labels and
            // buttons.
            Loaded += AboutWindow_Loaded;
        }
        #endregion

        #region Asset

        void AboutWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DataContext = new AboutProductViewModel() as object;

            // Localization
            Title = global::Resources.StringTable.GetString("WINDOW_TITLE_ABOUT");

            productDetailLabel.Content = global::Resources.StringTable.GetString("LABEL_PRODUCT_DETAILS");
            productNameLabel.Content = global::Resources.StringTable.GetString("LABEL_NAME");
            versionLabel.Content = global::Resources.StringTable.GetString("LABEL_VERSION");
            companyLabel.Content = global::Resources.StringTable.GetString("LABEL_COMPANY");
            installPathLabel.Content = global::Resources.StringTable.GetString("LABEL_INSTALL_PATH");
            closeButton.Content = global::Resources.StringTable.GetString("BUTTON_OK");

            aboutHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
        }

        #endregion
        #region Methods

        void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, and ShowDialog then returns false.
            this.DialogResult = false;
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                // Senders other than a Hyperlink are ignored, because the URI is read from the
                // Hyperlink itself.
                if (!(sender is System.Windows.Documents.Hyperlink))
                {
                    return;
                }

                // The URI string is handed to the shell, which opens it with the program
                // registered for its scheme.
                Process.Start(((System.Windows.Documents.Hyperlink)sender).NavigateUri.ToString());
            }
            // may be a malformed URI, invalid scheme or missing prefix, eg the 'mailto' URI scheme must have the prefix 'mailto:'
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Display the help page for the about dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void aboutHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens a specific help page rather than the default one that null gives elsewhere.
            Utility.DisplayHelp("ch01s01.htm");
        }
        #endregion

    }
}
