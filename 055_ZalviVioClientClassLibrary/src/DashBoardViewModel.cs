using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZalviVio.Client.ClassLibrary.Resources;

namespace ZalviVio.Client.ClassLibrary
{
    public class DashBoardViewModel : AlertInfoViewModel
    {
        private ReadOnlyCollection<CommandViewModel> commands;
        private ComputerViewModelCollection filteredComputers;

        /// <summary>
        /// Returns the collection of available commands
        /// </summary>
        public ReadOnlyCollection<CommandViewModel> ComputerOperations
        {
            // The command list is created on first access and then reused, so the RelayCommand
            // instances keep their identity for bindings.
            get
            {
                if (commands == null)
                {
                    List<CommandViewModel> cmds = this.CreateCommands();
                    commands = new ReadOnlyCollection<CommandViewModel>(cmds);
                }
                return commands;
            }
        }

        public ComputerViewModelCollection FilteredComputers
        {
            get { return filteredComputers; }
            private set
            {
                filteredComputers = value;
                RaisePropertyChanged(() => FilteredComputers);
            }
        }

        /// <summary>
        /// Returns the selected computers in the given category, or null when the command parameter
        /// is null. All three command handlers share this lookup, so CanExecute and Execute see the
        /// same list.
        /// </summary>
        private ComputerViewModelCollection GetSelectedComputers(object categoryType)
        {
            if (categoryType == null)
                return null;
            // A non-null parameter that is not a boxed BackupProtectionStatus throws
            // InvalidCastException here, and that exception is outside the try in
            // GetComputersViewModelByCategory.
            BackupProtectionStatus category = (BackupProtectionStatus)categoryType;
            return GetComputersViewModelByCategory(category, SelectionType.Selected);
        }

        /// <summary>
        /// Gets all computer viewmodels that are filtered according to the "category" and "SelectionType".
        /// </summary>
        /// <param name="category">The category of the computers (Protected, Care Required, Ignored, All)
        /// </param>
        /// <param name="selectionType">SelectionType Selected or Unselected computers
        /// </param>
        private ComputerViewModelCollection GetComputersViewModelByCategory(BackupProtectionStatus category,
            SelectionType selectionType)
        {
            List<ComputerViewModel> filteredComputerVMs = null;
            try
            {
                // Returning null for an empty source, and for an empty filter result below, lets
                // callers test for null or Count == 0 in the same way.
                if (filteredComputers == null || filteredComputers.Count == 0)
                    return null;
                // This condition means selectionType: All and category: All
                if (category == BackupProtectionStatus.Ignore && selectionType == SelectionType.All)
                    return filteredComputers;

                // This condition means selectionType : Selected and category: All
                if (category == BackupProtectionStatus.Ignore && selectionType == SelectionType.Selected)
                {
                    filteredComputerVMs = filteredComputers.Where(computerVM => computerVM.IsSelected).ToList();
                }
                // This condition means selectionType : Selected and category: something
                else if (selectionType == SelectionType.Selected)
                {
                    filteredComputerVMs =
                        filteredComputers.Where(computerVM => computerVM.ProtectionData.Status == category && computerVM.IsSelected).ToList();
                }
                // This condition means selectionType : All and category: something
                else if (selectionType == SelectionType.All)
                {
                    filteredComputerVMs =
                        filteredComputers.Where(computerVM => computerVM.ProtectionData.Status == category).ToList();
                }

                if (filteredComputerVMs == null || filteredComputerVMs.Count == 0)
                    return null;
            }
            catch (Exception ex)
            {
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
                ShowAlert(AlertInfoType.Info, StringTable.GetString("ERROR_UNKNOWN_ERROR_CAPTION"), ex.Message);
            }
            // When the try block returns nothing, filteredComputerVMs is still null here, because
            // an exception was caught before the list was assigned or no branch matched the
            // selection type. The result is then a collection built from null, not a null return.
            return new ComputerViewModelCollection(filteredComputerVMs);
        }

        #region Action to connect to Console
        /// <summary>
        /// Only the first selected computer is acted on, even when several are selected.
        /// </summary>
        private void ConnectToConsoleAction(object categoryType)
        {
            ComputerViewModelCollection cvmList = GetSelectedComputers(categoryType);
            if (cvmList == null || cvmList.Count == 0)
                return;
            cvmList[0].LaunchConsole();
        }
        #endregion

        #region Action to Display info of selected computer in detail window
        private void ShowInfoDialogAction(object categoryType)
        {
            ComputerViewModelCollection cvmList = GetSelectedComputers(categoryType);
            if (cvmList == null || cvmList.Count == 0)
                return;

            // The dialog delegate on MainWindowViewModel may not be set. In that case the action
            // does nothing.
            if (MainWindowViewModel.ShowComputerStatusInfoDialog != null)
                cvmList[0].ShowComputerStatusWindow(MainWindowViewModel.ShowComputerStatusInfoDialog);

        }

        private bool CanShowComputerInfo(object categoryType)
        {
            ComputerViewModelCollection cvmList = GetSelectedComputers(categoryType);
            if (cvmList == null || cvmList.Count == 0)
                return false;
            return true;
        }
        #endregion

        #region Check if the ViewModel CanExecute the command to "Launch DalvoVel"
        /// <summary>
        /// The install checks run before the selection lookup, so the filtering is skipped when the
        /// console cannot be launched at all.
        /// </summary>
        private bool CanLaunchConsole(object categoryType)
        {
            // if dalvoVel is not installed or the parameters to support launching console is not installed,
            // no need to check conditions; return false
            if (!Utility.IsDalvoVelInstalled || !Utility.IsDalvoVelPatchForCmdlParamsInstalled)
                return false;

            ComputerViewModelCollection cvmList = GetSelectedComputers(categoryType);
            if (cvmList == null || cvmList.Count == 0)
                return false;
            return true;
        } 
        #endregion

        /// <summary>
        /// Create the commands and assign associated actions
        /// </summary>
        private List<CommandViewModel> CreateCommands()
        {
            return new List<CommandViewModel>
            {
                new CommandViewModel(Resources.StringTable.GetString("INFO_VIEW_INFO"),
                new RelayCommand(ShowInfoDialogAction, CanShowComputerInfo), "/SSRMonitor;component/Resources/info.png"),
                new CommandViewModel(Resources.StringTable.GetString("INFO_CONNECT_CONSOLE"),
                new RelayCommand(ConnectToConsoleAction, CanLaunchConsole), "/SSRMonitor;component/Resources/connect.png")
            };
        }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="computerViewModels">collection of ALL endpoints</param>
        public DashBoardViewModel(ComputerViewModelCollection computerViewModels)
        {
            // The backing field is set directly first, so it is populated before the property
            // setter raises PropertyChanged. LoadComputersFiltered then refreshes the collection
            // and assigns it again.
            this.filteredComputers = computerViewModels;
            this.FilteredComputers = computerViewModels;
            LoadComputersFiltered(computerViewModels);
        }

        /// <summary>
        /// Loads the filtered computers based on the protection status provided.
        /// This is the base function to get the category wise computer list
        /// </summary>
        /// <param name="cvm">all computers to be filtered and refreshed</param>
        public void LoadComputersFiltered(ComputerViewModelCollection cvm)
        {
            // cvm must not be null, because RefreshCollection is called on it without a check.
            cvm.RefreshCollection();
            this.FilteredComputers = cvm;
        }
    }
}
