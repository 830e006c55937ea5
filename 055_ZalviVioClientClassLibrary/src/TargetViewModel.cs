using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Targets for applying jobs: the seven default categories (see
    /// ApplyJobViewModel.GetDefaultExamplesByCategory), then the custom targets of table target.
    /// </summary>
    public class TargetViewModel
    {
        private static readonly string[] DefaultTargets = { "All Computers", "Windows", "Linux", "At Risk", "Needs Attention", "Backed up", "Unknown" };

        public TargetViewModel()
        {
            TargetListBoxItems = new ObservableCollection<Target>(DefaultTargets.Select(name => new Target(name)));
            DatabaseConnection db = new DatabaseConnection();
            string[] names = db.GetDistinctTargetNames(db.GetDistinctTargetCount());
            foreach (string name in names ?? new string[0])
            {
                TargetListBoxItems.Add(new Target(name));
            }
            AvailableComputers = (ObservableCollection<ComputerViewModel>)db.AllComputersViewModelCollectionInfo() ?? new ObservableCollection<ComputerViewModel>();
            SelectedComputers = new ObservableCollection<ComputerViewModel>();
            AddComputersCommand = new RelayCommand(param => Move(AvailableComputers, SelectedComputers));
            RemoveComputersCommand = new RelayCommand(param => Move(SelectedComputers, AvailableComputers));
            SaveCommand = new RelayCommand(param => Save());
        }

        public ObservableCollection<Target> TargetListBoxItems { get; set; }
        public ObservableCollection<ComputerViewModel> AvailableComputers { get; set; }
        public ObservableCollection<ComputerViewModel> SelectedComputers { get; set; }
        public bool? IsTargetSelected { get; set; }
        public bool IsEditTarget { get; set; }
        public string TargetName { get; set; }

        public ICommand AddComputersCommand { get; private set; }
        public ICommand RemoveComputersCommand { get; private set; }
        public ICommand SaveCommand { get; private set; }

        private static void Move(ObservableCollection<ComputerViewModel> from, ObservableCollection<ComputerViewModel> to)
        {
            foreach (ComputerViewModel computer in from.Where(c => c.IsSelected).ToList())
            {
                from.Remove(computer);
                computer.IsSelected = false;
                to.Add(computer);
            }
        }

        /// <summary>
        /// Writes the target with its selected computers; an edited target is replaced.
        /// </summary>
        public void Save()
        {
            DatabaseConnection db = new DatabaseConnection();
            if (IsEditTarget)
            {
                db.DeleteTargetItem(TargetName);
            }
            foreach (ComputerViewModel computer in SelectedComputers)
            {
                db.InsertTargetToDB(new TargetDBItem { targetName = TargetName, host = computer.Name });
            }
        }
    }
}
