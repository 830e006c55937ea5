using System.Collections.ObjectModel;
using System.Linq;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// The target and job chosen in the apply-job dialog. The choice is kept in static fields, so
    /// the job options window reads it through a new instance.
    /// </summary>
    public class ApplyJobViewModel
    {
        private static string selectedTarget;
        private static int selectedTargetIndex;
        private static ImageJobViewModel selectedJob;
        private static ObservableCollection<ComputerViewModel> selectedTargetComputers;

        public string SelectedTarget
        {
            get { return selectedTarget; }
            set { selectedTarget = value; }
        }

        public int SelectedTargetIndex
        {
            get { return selectedTargetIndex; }
            set { selectedTargetIndex = value; }
        }

        public ImageJobViewModel SelectedJob
        {
            get { return selectedJob; }
            set { selectedJob = value; }
        }

        /// <summary>
        /// The computers of the chosen target, as the dialog lists them; the job is applied to these.
        /// </summary>
        public ObservableCollection<ComputerViewModel> SelectedTargetComputers
        {
            get { return selectedTargetComputers; }
            set { selectedTargetComputers = value; }
        }

        /// <summary>
        /// The computers of a default target: 0 all, 1 Windows, 2 Linux, 3 at risk, 4 needs
        /// attention, 5 backed up, 6 unknown. Null when there are none.
        /// </summary>
        public ObservableCollection<ComputerViewModel> GetDefaultExamplesByCategory(int index)
        {
            var all = new DatabaseConnection().AllComputersViewModelCollectionInfo();
            if (all == null)
            {
                return null;
            }
            var list = new ObservableCollection<ComputerViewModel>(all.Where(c => IsInCategory(c, index)));
            return list.Count == 0 ? null : list;
        }

        internal static bool IsInCategory(ComputerViewModel computer, int index)
        {
            switch (index)
            {
                case 0: return true;
                case 1: return computer.PlatformInfo == OsPlatform.Windows;
                case 2: return computer.PlatformInfo == OsPlatform.Linux;
                case 3: return computer.OverallComputerStatus == BackupProtectionStatus.AtRisk;
                case 4: return computer.OverallComputerStatus == BackupProtectionStatus.NeedAttention;
                case 5: return computer.OverallComputerStatus == BackupProtectionStatus.BackedUp;
                case 6: return computer.OverallComputerStatus == BackupProtectionStatus.Unknown;
                default: return false;
            }
        }

        public ObservableCollection<ComputerViewModel> GetTargetSelectedComputersByCategory(string targetName)
        {
            return new DatabaseConnection().AllTargetsList(targetName) ?? new ObservableCollection<ComputerViewModel>();
        }

        /// <summary>
        /// Drops a custom target whose computers have all been removed from the monitor.
        /// </summary>
        public void RefreshSCForAllComputersRemoval(string targetName, int index)
        {
            var computers = new DatabaseConnection().AllTargetsList(targetName);
            if (computers != null && computers.Count == 0)
            {
                new DatabaseConnection().DeleteTargetItem(targetName);
            }
        }
    }
}
