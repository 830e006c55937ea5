/*
 * A named group of ComputerViewModel items split into two ObservableCollections, selected and
 * available, for data binding. Replacing the name or either collection raises PropertyChanged.
 * Changes to the items inside a collection are reported by that collection itself. ToString
 * returns the name, so a list control that shows the object displays the target's name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZalviVio.Client.ClassLibrary
{
    public class Target : INotifyPropertyChanged
    {
        private string targetName;
        private ObservableCollection<ComputerViewModel> targetselectedcomputers;
        private ObservableCollection<ComputerViewModel> targetavailablecomputers;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name starts empty and both lists start new and empty, so bindings never get null
        /// collections.
        /// </summary>
        public Target()
        {
            targetName = "";
            targetselectedcomputers = new ObservableCollection<ComputerViewModel>();
            targetavailablecomputers = new ObservableCollection<ComputerViewModel>();
        }
        public Target(string Name)
        {
            targetName = Name;
            targetselectedcomputers = new ObservableCollection<ComputerViewModel>();
            targetavailablecomputers = new ObservableCollection<ComputerViewModel>();
        }
        /// <summary>
        /// Stores the caller's collection instances as they are, not copies, so later changes made
        /// through either reference show up in both.
        /// </summary>
        public Target(String Name, ObservableCollection<ComputerViewModel> selectedcomputers, ObservableCollection<ComputerViewModel> availablecomputers)
        {
            // Goes through the setter, but no handler can be attached yet, so no event is raised.
            TargetCollectionName = Name;
            targetselectedcomputers = selectedcomputers;
            targetavailablecomputers = availablecomputers;
        }
        public string TargetCollectionName
        {
            get
            {
                return targetName;
            }

            set
            {
                targetName = value;
                
                // call OnPropertyChanged whenever the property is updated
                OnPropertyChanged("TargetCollectionName");
            }
        }

        public ObservableCollection<ComputerViewModel> TargetSelectedComputersList
        {
            get
            {
                return targetselectedcomputers;
            }

            set
            {
                targetselectedcomputers = value;

                // call OnPropertyChanged whenever the property is updated
                OnPropertyChanged("TargetSelectedComputersList");
            }
        }

        public ObservableCollection<ComputerViewModel> TargetAvailableComputersList
        {


            get
            {
                return targetavailablecomputers;
            }

            set
            {
                targetavailablecomputers = value;

                // call OnPropertyChanged whenever the property is updated
                OnPropertyChanged("TargetAvailableComputersList");
            }
        }
        /// <summary>
        /// Raises nothing when no handler is attached; the outer null check and ?. both test for
        /// this.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns null if the object was built with a null Name.
        /// </summary>
        public override string ToString()
        {
            return targetName;
        }
    }
}
