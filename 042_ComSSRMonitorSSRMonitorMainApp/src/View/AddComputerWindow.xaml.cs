using System.Windows;
using System.Windows.Input;
using ZalviVio.Client.ClassLibrary;
using Security;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{ /// <summary>
  /// Interaction logic for AddComputerWindow.xaml
  /// </summary>
    public partial class AddComputerWindow : WindowBase
    {
        private bool isEditing;
        private bool isCheckedLinux;
        public AddComputerWindow()
        {
            InitializeComponent();
            Loaded += AddComputerWindow_Loaded;
            DataContextChanged += AddComputerWindow_DataContextChanged;
            this.KeyDown += new KeyEventHandler(OnEnterKeyPress);
        }

        /// <summary>
        /// When user presses Enter the text of the username textbox is copied into the view model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEnterKeyPress(object sender, KeyEventArgs e)
        {
            // Cast without a type check, so a DataContext that is not a ComputerViewModel throws
            // here. This also runs when Enter is pressed on the add button, because both the
            // window and the button subscribe.
            if (e.Key == Key.Return)
            {
                ((ComputerViewModel)DataContext).UserName = userNameTextbox.Text;
            }
        }

        /// <summary>
        /// Lets Know the User whether it is add or edit, change the text label, button.
        /// Copies the encrypted Password into the PasswordBox at startup and confirm password field.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddComputerWindow_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // Edit mode and platform are read only when the DataContext is assigned. Later
                // changes to the view model do not update these fields.
                isEditing = computerViewModel.IsEdit;
                isCheckedLinux = computerViewModel.IsPlatformSelected;
                // The global-account checkbox is hidden when no global user exists. It is
                // collapsed, so it takes no layout space.
                if (!computerViewModel.IsGlobalUserAvailable)
                {
                    useGlobalDomainAccountCheckBox.Visibility = Visibility.Collapsed;
                }

                if (!string.IsNullOrEmpty(computerViewModel.EncryptedPwd))
                {
                    // Assigning Password raises PasswordChanged, so EncryptedPwd is re-encrypted
                    // from this same text.
                    pwdPasswordbox.Password = ConfirmPasswordBox.Password = StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(computerViewModel.EncryptedPwd));
                }
            }

            // Repeated in Loaded because Loaded overwrites the title and button with the "add"
            // text. That works only if the DataContext was set before the window loads.
            if (isEditing)
            {
                addButton.Content = global::Resources.StringTable.GetString("BUTTON_SAVE");
                addComputerHeaderLabel.Content = global::Resources.StringTable.GetString("WINDOW_TITLE_EDIT_COMPUTER");
                // The store finds the computer by its name, so an edit keeps it.
                hostNameTextbox.IsEnabled = false;
                if (isCheckedLinux == true)
                {
                    platfromCheckBox.IsChecked = true;
                }
                else
                {
                    platfromCheckBox.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Subscribed to the Loaded event. Initializes the Text name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddComputerWindow_Loaded(object sender, RoutedEventArgs e)
        {
            addComputerHeaderLabel.Content = global::Resources.StringTable.GetString("WINDOW_TITLE_ADD_COMPUTER");
            hostNameLabel.Content = global::Resources.StringTable.GetString("LABEL_COMPUTERNAME_OR_IP");
            userNameLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_USERNAME");
            pwdLabel.Content = global::Resources.StringTable.GetString("LABEL_SETTINGS_PASSWORD");
            ConfirmPwdLabel.Content = global::Resources.StringTable.GetString("LABEL_CONFIRMPASSWORD");
            platfromCheckBox.Content = global::Resources.StringTable.GetString("LABEL_PLATFORMCHECK");
            addButton.Content = global::Resources.StringTable.GetString("BUTTON_ADD");
            cancelButton.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
            addHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            useGlobalDomainAccountCheckBox.Content = global::Resources.StringTable.GetString("CHECKBOX_USE_GLOBAL_DOMAIN_ACCOUNT");
            // Re-applies the edit-mode text over the defaults set above. This depends on isEditing
            // already being set from the DataContext.
            if (isEditing)
            {
                addButton.Content = global::Resources.StringTable.GetString("BUTTON_SAVE");
                addComputerHeaderLabel.Content = global::Resources.StringTable.GetString("WINDOW_TITLE_EDIT_COMPUTER");
                if (isCheckedLinux == true)
                {
                    platfromCheckBox.IsChecked = true;
                }
                else
                {
                    platfromCheckBox.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Subscribed to the Click event.  Closes this dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        /// <summary>
        /// Subscribed to the Click event. Closes this dialog; the button's SaveCommand then stores the
        /// computer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        /// <summary>
        /// Subscribed to the PasswordChanged event.  Encrypts the password.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pwdPasswordbox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // An empty box stores string.Empty, which the DataContextChanged check treats as
                // "no password".
                computerViewModel.EncryptedPwd = !StringOperations.IsNullOrEmpty(pwdPasswordbox.SecurePassword) ? StringOperations.DpapiEncryptUsingCustomEncoding(pwdPasswordbox.SecurePassword) : string.Empty;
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
                this.DragMove();
            }
        }

        private void confirmPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // An empty confirmation box does not clear SecureConfirmPwd, so the previous
                // non-empty value stays in the view model.
                if (!StringOperations.IsNullOrEmpty(ConfirmPasswordBox.SecurePassword))
                {
                    computerViewModel.SecureConfirmPwd = ConfirmPasswordBox.SecurePassword;
                }
            }
        }
        /// <summary>
        /// populates the global username and Password if we change from individual account to Global account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void useGlobalDomainAccountCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Handles both Checked and Unchecked. It reloads both boxes from the view model's
            // current EncryptedPwd, which the view model is expected to have switched to the
            // global or individual account.
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // Unlike the load path, this has no empty check, so an empty EncryptedPwd goes
                // straight to decryption.
                pwdPasswordbox.Password = ConfirmPasswordBox.Password = StringOperations.ToPlainString(StringOperations.DpapiDecryptUsingCustomEncoding(computerViewModel.EncryptedPwd));
            }
        }

        /// <summary>
        /// If platform RHEL/Linux check box is checked then set the value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void platformCheckBox_checked(object sender, RoutedEventArgs e)
        {
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // The checkbox is two-way bound to IsPlatformSelected, so the flag is checked
                // again before PlatformInfo is set to Linux.
                if (computerViewModel.IsPlatformSelected)
                {
                    isCheckedLinux = true;
                    computerViewModel.PlatformInfo = OsPlatform.Linux;
                }
            }
        }

        /// <summary>
        ///  If platform RHEL/Linux check box is UnChecked then set the value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void platformCheckBox_unchecked(object sender, RoutedEventArgs e)
        {
            if (DataContext is ComputerViewModel computerViewModel)
            {
                // Mirror of the checked handler: PlatformInfo is set back to Windows only when the
                // bound flag is false.
                if (!computerViewModel.IsPlatformSelected)
                {
                    isCheckedLinux = false;
                    computerViewModel.PlatformInfo = OsPlatform.Windows;
                }
            }
        }
        /// <summary>
        /// Opens the help topic for editing or adding a computer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void addHelp_Click(object sender, RoutedEventArgs e)
        {
            // A different help topic opens depending on whether the dialog is editing or adding.
            if (isEditing)
            {
                Utility.DisplayHelp("ch04s03.htm");
            }
            else
            {
                Utility.DisplayHelp("ch04s01.htm");
            }
        }
    }
}
