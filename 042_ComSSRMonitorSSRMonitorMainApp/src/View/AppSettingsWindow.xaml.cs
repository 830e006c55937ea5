/*
 * Code-behind for a settings dialog that fills its captions from the string table and keeps the
 * view model's password fields in step with two masked boxes and two plain-text twins. A stored
 * password reaches the screen by being decrypted into both boxes when the data context arrives.
 * Edits flow back as a DPAPI-encrypted string for the main password and as a SecureString for the
 * confirmation. Each show/hide toggle swaps a PasswordBox with its TextBox, copying the text
 * across on every switch and keystroke so either control holds the current value. The refresh
 * interval box rejects typed or pasted text that is not a whole number.
 */
using System;
using System.Windows;
using System.Windows.Input;

using ZalviVio.Client.ClassLibrary;
using System.Windows.Controls;

using Security;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{ /// <summary>
  /// Interaction logic for AppSettingsWindow.xaml
  /// </summary>
    public partial class AppSettingsWindow : WindowBase
    {
        /// <summary>
        /// Click counters for the two show/hide toggles, one per password field; an even count
        /// means the masked box is showing, so the next click unmasks it.
        /// </summary>
        int pwdcount = 0;
        int cnfrmPwdCount = 0;
        public AppSettingsWindow()
        {
            InitializeComponent();
            DataContextChanged += AppSettingsWindow_DataContextChanged;
        }
        
        /// <summary>
        /// Subscribed to the DataContextChanged event.  Copies the encrypted Password into the PasswordBox at startup.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppSettingsWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Runs whenever DataContext is set; a null or empty EncryptedPwd leaves both boxes
            // untouched, so a setup with no stored password starts blank.
            if (DataContext is AppSettingsViewModel appSetting && !string.IsNullOrEmpty(appSetting.EncryptedPwd))
            {
                // The same decrypted text goes into both boxes, so an unchanged password already
                // matches its confirmation; in WPF, setting Password also raises PasswordChanged.
                pwdPasswordbox.Password = ConfirmPasswordBox.Password = StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(appSetting.EncryptedPwd));
            }
        }

        
        /// <summary>
        /// Subscribed to the Loaded event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppSettingsWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each caption is looked up by key in the string table, so the shown text follows
            // whatever that table returns.
            settingsHeaderLabel.Content = global::Resources.StringTable.GetString("WINDOW_TITLE_SETTINGS");
            alwaysOnTopLabel.Content = global::Resources.StringTable.GetString("CHECKBOX_SETTINGS_ALWAYS_ON_TOP");
            saveWindowLocationLabel.Content = global::Resources.StringTable.GetString("CHECKBOX_SETTINGS_SAVE_WINDOW_LOCATION");
            startWithWindowsLabel.Content = global::Resources.StringTable.GetString("CHECKBOX_SETTINGS_START_WITH_OS");
            autoRefreshLabel.Content = global::Resources.StringTable.GetString("CHECKBOX_SETTINGS_AUTO_REFRESH");
            refreshIntervalLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_REFRESH_INTERVAL");
            minutesLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_MINUTES");
            domainAccAndPwdLabel.Content = global::Resources.StringTable.GetString("CHECKBOX_SETTINGS_DOMAIN_ACCOUNT_USERNAME_PASSWORD");
            userNameLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_USERNAME");
            pwdLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_PASSWORD");
            ConfirmPwdLabel.Content = global::Resources.StringTable.GetString("LABEL_CONFIRMPASSWORD");
            globalAccountUseNoteTxt.Text = global::Resources.StringTable.GetString("INFO_GLOBAL_ACCOUNT_USAGE");
            portnoLabel.Content = global::Resources.StringTable.GetString("LABEL_PORTNUMBER");
            saveButton.Content = global::Resources.StringTable.GetString("BUTTON_SAVE");
            cancelButton.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
            settingsHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
        }

        /// <summary>
        /// Close Settings window without saving any change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and hands false back to
            // the caller.
            this.DialogResult = false;
        }

        /// <summary>
        /// Subscribed to the PasswordChanged event.  Copies the encrypted Password into the AppSettingsViewModel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pwdPasswordbox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is AppSettingsViewModel appSetting)
            {
                // An empty box stores string.Empty instead of encrypting nothing, so EncryptedPwd
                // is empty exactly when no password is entered and otherwise holds only the
                // encrypted form.
                appSetting.EncryptedPwd = !StringOperations.IsNullOrEmpty(pwdPasswordbox.SecurePassword) ? StringOperations.DpapiEncryptUsingCustomEncoding(pwdPasswordbox.SecurePassword) : string.Empty;
            }
        }

        private void confirmPasswordbox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is AppSettingsViewModel appSetting)
            {
                // Unlike the main password, this is assigned even when the box is empty, so
                // clearing the box clears the confirmation too.
                appSetting.SecureConfirmPwd = ConfirmPasswordBox.SecurePassword;
            }
        }

        /// <summary>
        /// Subscribed to the MouseLeftButtonDown event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // DragMove needs the left button to be down, so it is called only in that state;
                // this lets the window be moved by dragging the grid.
                this.DragMove();
            }
        }

        /// <summary>
        /// Subscribed to the PreviewTextInput event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refreshIntervalTextbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                // Only the parse matters: "7" parses and is let through, while "a" or "-" throws
                // and the catch marks the input handled so it never reaches the box.
                Convert.ToInt64(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Subscribed to the PreviewExecuted event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void refreshIntervalTextbox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste inserts text without going through PreviewTextInput, so clipboard content is
            // checked here by the same parse.
            if ((e.Command as RoutedUICommand).Text == "Paste") // Pasting could break PreviewTextInput
            {
                try
                {
                    // With no text on the clipboard the paste is not blocked; text such as "12x"
                    // throws and cancels the command.
                    if (Clipboard.ContainsText(TextDataFormat.Text))
                    {
                        Convert.ToInt64(Clipboard.GetText(TextDataFormat.Text));
                    }
                }
                catch
                {
                    e.Handled = true;
                }
            }
        }

        private void passwordVisible_click(object sender, RoutedEventArgs e)
        {
            // Trace: at count 0 the plain TextBox is shown with the password and the count becomes
            // 1; the next click (1, odd) restores the PasswordBox and makes it 2.
            if (pwdcount % 2 == 0)
            {
                PasswordUnmask.Visibility = Visibility.Visible;
                pwdPasswordbox.Visibility = Visibility.Hidden;
                // Setting Text raises TextChanged, which pushes the same value back through
                // PasswordUnmask_TextChanged.
                PasswordUnmask.Text = pwdPasswordbox.Password;
                pwdcount++;
            }
            else
            {
                PasswordUnmask.Visibility = Visibility.Hidden;
                pwdPasswordbox.Visibility = Visibility.Visible;
                pwdcount++;
            }

            // Runs after either branch, so text edited while unmasked is carried back into the
            // PasswordBox before it is shown again.
            pwdPasswordbox.Password = PasswordUnmask.Text;
        }
        private void confirmpassword_click(object sender, RoutedEventArgs e)
        {
            // Same toggle as the main password, driven by its own counter so the two fields can be
            // shown independently.
            if (cnfrmPwdCount % 2 == 0)
            {
                ConfirmPasswordUnmask.Visibility = Visibility.Visible;
                ConfirmPasswordBox.Visibility = Visibility.Hidden;
                ConfirmPasswordUnmask.Text = ConfirmPasswordBox.Password;
                cnfrmPwdCount++;
            }
            else
            {
                ConfirmPasswordUnmask.Visibility = Visibility.Hidden;
                ConfirmPasswordBox.Visibility = Visibility.Visible;
                cnfrmPwdCount++;
            }

            ConfirmPasswordBox.Password = ConfirmPasswordUnmask.Text;

        }

        private void PasswordUnmask_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is AppSettingsViewModel appSetting)
            {
                // While unmasked, each keystroke is mirrored into the PasswordBox and re-encrypted
                // into the view model, so the view model holds the typed value without toggling
                // back.
                pwdPasswordbox.Password = PasswordUnmask.Text;
                appSetting.EncryptedPwd = !StringOperations.IsNullOrEmpty(pwdPasswordbox.SecurePassword) ? StringOperations.DpapiEncryptUsingCustomEncoding(pwdPasswordbox.SecurePassword) : string.Empty;
            }
        }

        private void ConfirmPasswordUnmask_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DataContext is AppSettingsViewModel appSetting)
            {
                ConfirmPasswordBox.Password = ConfirmPasswordUnmask.Text;
                // Mirrors the confirmation the same way, giving the view model the SecureString
                // from the hidden PasswordBox.
                appSetting.SecureConfirmPwd = ConfirmPasswordBox.SecurePassword;
            }
        }
        /// <summary>
        /// Help button for settings window. Opens the settings configuration topic of the help.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void settingsHelp_Click(object sender, RoutedEventArgs e)
        {
            // The settings topic is opened by its help file name.
            Utility.DisplayHelp("ch02s04.htm");
        }
    }
}
