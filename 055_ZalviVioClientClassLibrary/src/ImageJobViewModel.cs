using System.Collections.ObjectModel;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Advanced options of a backup job: compression, recovery point limit and file division.
    /// </summary>
    public class AdvancedOptions
    {
        public CompressionType Compression { get; set; }
        public DivideSizeType DivideSize { get; set; }
        public bool IsDivideFileSelected { get; set; }
        public bool IsLimitSelected { get; set; }
        public string RecoveryPointLimit { get; set; }
    }

    /// <summary>
    /// One backup job row: the stored job, where it goes, and the target and computers it was
    /// applied to.
    /// </summary>
    public class ImageJobViewModel
    {
        /// <summary>
        /// The options of the job being edited, kept while the advanced options window is open.
        /// </summary>
        public static AdvancedOptions tempAdvancedOptions;

        public ImageJobViewModel()
        {
            Job = new ImageJob();
            IsQualifiedSearch = true;
        }

        public ImageJobViewModel(ImageJob job)
        {
            Job = job;
            IsQualifiedSearch = true;
        }

        public ImageJob Job { get; private set; }

        public string Jobname
        {
            get { return Job.JobName; }
            set { Job.JobName = value; }
        }

        public string Destination
        {
            get { return Job.Location; }
            set { Job.Location = value; }
        }

        public string AssignedTarget { get; set; }
        public string AssignedComputers { get; set; }
        public bool IsSelected { get; set; }
        public bool IsQualifiedSearch { get; set; }
        public bool IsEditTask { get; set; }
        public AdvancedOptions AdvancedOptionsProperty { get; set; }
    }

    /// <summary>
    /// The jobs on the backup-jobs tab.
    /// </summary>
    public class BackupJobSettingsViewModel
    {
        public ObservableCollection<ImageJobViewModel> AllBackupJobs { get; set; }
    }
}
