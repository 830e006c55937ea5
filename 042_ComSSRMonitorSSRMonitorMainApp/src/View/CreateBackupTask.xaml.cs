using System.Windows;
using ZalviVio.Client.ClassLibrary;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// The create-backup-job window over an ImageJobViewModel, in create or edit mode as the jobs tab's
    /// header buttons chose; Save writes the job and its advanced options to the job store.
    /// </summary>
    public partial class CreateBackupTask : WindowBase
    {
        /// <summary>
        /// Tells the advanced options that the job being created is a recovery point set.
        /// </summary>
        public static bool retentionRPS;
        private readonly bool isEdit;
        private string storedName;

        public CreateBackupTask()
        {
            InitializeComponent();
            // The mode comes from the jobs tab's flags. Both are cleared so the next window opens
            // in create mode unless a button sets them again.
            isEdit = AllComputersView.editClick;
            AllComputersView.createClick = AllComputersView.editClick = false;
            headerLabel.Content = Title = global::Resources.StringTable.GetString(isEdit ? "HEADER_EDIT_BACKUP_JOB" : "HEADER_CREATE_BACKUP_JOB");
            nameLabel.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_NAME");
            typeLabel.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_TYPE");
            independentItem.Content = global::Resources.StringTable.GetString("COMBO_BOX_INDEPENDENT_TYPE");
            recoveryPointSetItem.Content = global::Resources.StringTable.GetString("COMBO_BOX_RPS_TYPE");
            sourceLabel.Content = global::Resources.StringTable.GetString("LABEL_SOURCE_VOLUME");
            destinationLabel.Content = global::Resources.StringTable.GetString("LABEL_DESTINATION");
            destinationTextBox.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_DESTINATION");
            usePasswordCheckBox.Content = global::Resources.StringTable.GetString("LABEL_USE_PASSWORD");
            passwordLabel.Content = global::Resources.StringTable.GetString("LABEL_PASSWORD");
            standardItem.Content = global::Resources.StringTable.GetString("CB_IMAGE_ENCRYPTION_STANDARD");
            mediumItem.Content = global::Resources.StringTable.GetString("CB_IMAGE_ENCRYPTION_MEDIUM");
            highItem.Content = global::Resources.StringTable.GetString("CB_IMAGE_ENCRYPTION_HIGH");
            advancedButton.Content = global::Resources.StringTable.GetString("LABEL_ADVANCED_OPTION");
            saveButton.Content = global::Resources.StringTable.GetString("BUTTON_SAVE");
            cancelButton.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
        }

        /// <summary>
        /// Shows the job's type, encryption and password; an edited job brings its stored advanced options.
        /// </summary>
        private void CreateBackupTask_Loaded(object sender, RoutedEventArgs e)
        {
            ImageJobViewModel job = (ImageJobViewModel)DataContext;
            job.IsEditTask = isEdit;
            // The name is taken before the user can edit it, so an update finds the stored row
            // under its old name.
            storedName = job.Jobname;
            // Combo item order must match the enum values, as the indexes are cast both ways here
            // and in Save.
            typeComboBox.SelectedIndex = (int)job.Job.JobType;
            encryptionComboBox.SelectedIndex = (int)job.Job.Encryption;
            passwordBox.Password = job.Job.ImgPass ?? "";
            if (isEdit && job.AdvancedOptionsProperty == null)
            {
                // Read from the store once per window. A job with no stored options gets defaults.
                job.AdvancedOptionsProperty = new DatabaseConnection().AllAdvancedOptionsInfo(storedName) ?? new AdvancedOptions();
            }
        }

        private void advancedButton_Click(object sender, RoutedEventArgs e)
        {
            // A static flag read by the advanced options window, so it is set just before that
            // window opens.
            retentionRPS = typeComboBox.SelectedIndex == (int)BackupJobType.RPS;
            new AdvanceOptionsForJob { Owner = this, DataContext = DataContext }.ShowDialog();
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            ImageJobViewModel job = (ImageJobViewModel)DataContext;
            job.Job.JobType = (BackupJobType)typeComboBox.SelectedIndex;
            job.Job.Encryption = (EncryptionType)encryptionComboBox.SelectedIndex;
            // The password is kept only for a protected job; otherwise an empty one is stored.
            job.Job.ImgPass = job.Job.isPasswordProtected ? passwordBox.Password : "";
            // A job whose advanced options were never opened is saved with defaults.
            AdvancedOptions options = job.AdvancedOptionsProperty ?? new AdvancedOptions();
            if (isEdit)
            {
                new DatabaseConnection().UpdateImageDB(job.Job, options, storedName);
            }
            else
            {
                new DatabaseConnection().InsertImageDB(job.Job, options);
            }
            // Closes the window and returns true to the caller of ShowDialog.
            DialogResult = true;
        }
    }
}
