/*
 * Holds the main window's computer list, built from the XML data store and kept in step with the
 * store's add and remove events. A refresh, started by RefreshCommand or by the auto refresh
 * timer, flags every computer and hands the collection to one lazily created RemoteComputerHelper.
 * Its progress events set RefreshProgress and, once no computer remains or the run is cancelled,
 * write the computers through DatabaseConnection. Dispose stops the timer, closes the helper's
 * proxy and disposes the store.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// The main window's model: the stored computers, the refresh of every computer's status
    /// through the publish/subscribe service (by hand or on the AutoRefreshInterval timer), the
    /// global account, and the dialogs the view models open.
    /// </summary>
    public class MainWindowViewModel : AlertInfoViewModel
    {
        private readonly ComputerXmlDataStore dataStore;
        private RemoteComputerHelper remoteComputerHelper;
        private Timer autoRefreshTimer;
        private string refreshProgress;

        public static User GlobalUserContext { get; set; }
        public static IDialogBase ShowComputerStatusInfoDialog { get; set; }
        public static IDialogBase JobOptionsDialog { get; set; }
        public static IDialogBase ApplyBackupJobDialog { get; set; }

        public MainWindowViewModel()
        {
            dataStore = new ComputerXmlDataStore();
            // A null Items gives an empty list rather than throwing.
            Computers = new ComputerViewModelCollection((dataStore.Items ?? Enumerable.Empty<Computer>()).Select(computer => new ComputerViewModel(dataStore, computer)));
            dataStore.ComputerAdded += (sender, e) => Computers.Add(new ComputerViewModel(dataStore, e.Item));
            // The view model is found by Name, so the first one with the removed computer's name
            // goes.
            dataStore.ComputerRemoved += (sender, e) => Computers.Remove(Computers.FirstOrDefault(vm => vm.Name == e.Item.Name));
            // A fresh AppSettings sets the global account and the timer when the model is built,
            // before any saved settings are applied.
            ApplySettings(new AppSettings());
            RefreshCommand = new RelayCommand(param => RefreshAll());
        }

        public ComputerViewModelCollection Computers { get; private set; }

        public IComputerDataStore<Computer> ComputerDataStore
        {
            get { return dataStore; }
        }

        public ICommand RefreshCommand { get; private set; }

        public bool IsRemovingComputerAtRisk { get; set; }
        public bool IsRemovingComputerNeedAttention { get; set; }
        public bool IsRemovingComputerUnknown { get; set; }
        public bool IsRemovingComputerBackedUp { get; set; }

        /// <summary>
        /// The latest refresh progress text.
        /// </summary>
        public string RefreshProgress
        {
            get { return refreshProgress; }
            private set
            {
                refreshProgress = value;
                RaisePropertyChanged(() => RefreshProgress);
            }
        }

        /// <summary>
        /// Takes the global account and the auto refresh timer from saved settings.
        /// </summary>
        public void ApplySettings(AppSettings settings)
        {
            // The account is set only with UseDomainUser and a non-empty name; otherwise it is
            // cleared to null.
            GlobalUserContext = settings.UseDomainUser && !string.IsNullOrEmpty(settings.GlobalUserName) ? new User(settings.GlobalUserName, settings.Password) : null;
            // The old timer is disposed first, so at most one timer ever fires RefreshAll.
            if (autoRefreshTimer != null)
            {
                autoRefreshTimer.Dispose();
                autoRefreshTimer = null;
            }
            if (settings.AutoRefresh)
            {
                // The interval is in minutes: 15 gives a first refresh after 15 minutes, then one
                // every 15, each on a thread-pool thread.
                TimeSpan interval = TimeSpan.FromMinutes(settings.AutoRefreshInterval);
                autoRefreshTimer = new Timer(state => RefreshAll(), null, interval, interval);
            }
        }

        private void RefreshAll()
        {
            foreach (ComputerViewModel computer in Computers)
            {
                // Flagging every computer makes the refresh cover them all, not just those already
                // marked.
                computer.NeedRefresh = true;
            }
            Refresh();
        }

        /// <summary>
        /// Asks the service for the status of each computer that needs a refresh; the answers
        /// update the view models, and the store once all have come back.
        /// </summary>
        public void Refresh()
        {
            // The helper and its handler are set up once, so repeated refreshes never add a second
            // subscription.
            if (remoteComputerHelper == null)
            {
                remoteComputerHelper = new RemoteComputerHelper(Computers);
                remoteComputerHelper.ComputerUpdateProgressChanged += OnComputerUpdateProgressChanged;
            }
            remoteComputerHelper.UpdateComputersBkupProtectionInfo();
        }

        private void OnComputerUpdateProgressChanged(object sender, ComputerUpdateProgressChangeEventArgs e)
        {
            RefreshProgress = e.Message;
            // Earlier progress events only update the text; the database is written once, at the
            // end or on cancel.
            if (e.RemainingCount == 0 || e.IsCancelled)
            {
                new DatabaseConnection().UpdateComputersAfterConnect(Computers);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (autoRefreshTimer != null)
                {
                    autoRefreshTimer.Dispose();
                }
                if (remoteComputerHelper != null)
                {
                    remoteComputerHelper.CloseProxy();
                }
                dataStore.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
