/*
 * Drives the wizard's progress page for creating a recovery environment. InitializePage starts the
 * operation from the current settings and subscribes to two streams: overall creation status from
 * the operation and per-task state from the task reporter. Task-state reports update the progress
 * count, the time estimate and each SreTask's display flags, while status reports update
 * PageState, relabel unfinished tasks and write log entries. Completion, failure and cancellation
 * are passed on through this page's own SRDCreationStatusChanged event. A cancel request seen in
 * status reports changes how later task-state reports are shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;

using Framework.Types;
using SreAPI.Helper;
using UI.Common;

using Strings = UI.WpfResources.Strings;

namespace UI.View
{
    /// <summary>
    /// Progress page of the wizard, built with the PROGRESS page type and progress title.
    /// </summary>
    public class ProgressReportWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// Set once a CANCELLING status arrives and never cleared here, so later RUNNING task
        /// reports show the task as cancelling.
        /// </summary>
        private bool _isCancelledRequested;
        private IQuerySreTasks _taskStateReporter;
        private ISreOperation _sreOperation;
        private int _workDone;
        /// <summary>
        /// Backing value in seconds for EstimatedTimeRequired and EstimatedTimeRemaining.
        /// </summary>
        public double _estimatedTimeRequired;

        #endregion

        #region Constructor
        public ProgressReportWizardPageVM(SreSupportedOperations sreSupportedOperations) : base(sreSupportedOperations, SrdWizardPageType.PROGRESS, UI.WpfResources.Strings.ID_TITLE_PROGRESS)
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised after COMPLETED, FAILED or CANCELLED status, with the same arguments received
        /// from the operation.
        /// </summary>
        public event EventHandler<SRDCreationStatusArgs> SRDCreationStatusChanged;

        #endregion

        #region Properties

        #region Public Properties

        /// <summary>
        /// Chooses the text by two settings flags: the combined create-and-setup text when setup
        /// and create are both selected, the setup text for setup alone, otherwise the create text.
        /// </summary>
        public override string Description
        {
            get
            {
                if (CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                {
                    if (CurrentRecoveryEnvironmentSettings.IsCreateSRDOptionSelected)
                    {
                        return UI.WpfResources.Strings.ID_CREATE_SRD_SETUP_LOR_DESC_PROGRESS;
                    }
                    return UI.WpfResources.Strings.ID_SETUP_LOR_DESC_PROGRESS;
                }
                else
                {
                    return UI.WpfResources.Strings.ID_CREATE_SRD_DESC_PROGRESS;
                }
            }
        }

        /// <summary>
        /// Never 0 once a task report arrives, because a reported 0 is stored as 1.
        /// </summary>
        public int WorkDone
        {
            get { return _workDone; }
            set { SetProperty<int>(ref _workDone, value, () => WorkDone); }
        }

        /// <summary>
        /// Value in seconds
        /// </summary>
        public double EstimatedTimeRequired
        {
            get { return _estimatedTimeRequired; }
            set
            {
                _estimatedTimeRequired = value;
                // Only the remaining-time text is notified, since it is derived from this value.
                UpdateProperty(() => EstimatedTimeRemaining);
            }
        }

        public string EstimatedTimeRemaining
        {
            get
            {
                // Formats hours, minutes and seconds; for example 3725 seconds gives "01:02:05",
                // and the days part of the TimeSpan is not included.
                return String.Format(Strings.MSG_PROGRESS_TIME_REMAINING, TimeSpan.FromSeconds(_estimatedTimeRequired).ToString(@"hh\:mm\:ss"));
            }
        }

        /// <summary>
        /// Copy of the reporter's tasks taken in InitializePage; it stays null when no reporter is
        /// available.
        /// </summary>
        public ObservableCollection<SreTask> Tasks { get; private set; }

        #endregion

        #endregion

        #region Methods

        public override void InitializePage()
        {
            base.InitializePage();
            // The wizard refuses to close and freezes while creation runs.
            GetEvent<StateChangedEventHandler>().Raise(new StateChangedEventArgs(State.STARTED));

            LogText.Write("Create operation invoked...", MessageType.WIZARD);

            // Subscription follows Create, so the handler sees only status reports raised after
            // this point.
            _sreOperation = CurrentRecoveryEnvironmentSettings.Create();
            _sreOperation.SRDCreationStatusChanged += SRDCreationStatusChangedHandler;

            try
            {
                // A failure here is logged and leaves the reporter null, so the task list is not
                // built.
                _taskStateReporter = CurrentRecoveryEnvironmentSettings.IQuerySreTasksProvider;
            }
            catch (InvalidOperationException ex)
            {
                LogText.Write(ex, MessageType.ERROR);
            }
            if (_taskStateReporter != null)
            {
                _taskStateReporter.StateChanged += SREOperationsTaskStateChanged;
                // Task reports are subscribed before the list is copied, so a report arriving
                // between the two lines would run against a null Tasks.
                Tasks = new ObservableCollection<SreTask>(_taskStateReporter.Tasks);
                UpdateProperty(() => Tasks);
            }
            else
            {
                LogText.Write("Failed to get TaskStateReporter instance", MessageType.ERROR);
            }
        }

        /// <summary>
        /// Maps each overall status to PageState changes, task flags and a log message; statuses
        /// not listed leave the message empty and nothing is logged.
        /// </summary>
        private void SRDCreationStatusChangedHandler(object sender, SRDCreationStatusArgs e)
        {
            StringBuilder statusMessage = new StringBuilder();
            switch (e.SRDCreation)
            {
                case SRDCreation.CREATION_OPERATION_STARTED:
                    statusMessage.Append("Creation operation started...");
                    break;
                case SRDCreation.COMPLETED:
                    statusMessage.Append("Creation operation completed successfully...");
                    FireSRDCreationCompletionEvent(e);
                    break;
                case SRDCreation.FAILED:
                    if (Tasks != null)
                        Tasks.Where(item => item.IsPending).ForEach(x => x.IsCancelled = true);
                    PageState = State.Failed;
                    statusMessage.Append("Creation operation failed...");
                    statusMessage.AppendLine(e.Error.Message);
                    FireSRDCreationCompletionEvent(e);
                    break;
                // Tasks already processing are flagged as cancelling, and the flag makes later
                // RUNNING reports do the same.
                case SRDCreation.CANCELLING:
                    PageState = State.Processing;
                    statusMessage.Append("Cancel operation started...");
                    _isCancelledRequested = true;
                    if (Tasks != null)
                        Tasks.Where(item => item.IsProcessing).ForEach(x => x.IsCancelling = true);
                    break;
                // Running tasks are counted as finished, while pending or cancelling ones become
                // cancelled.
                case SRDCreation.CANCELLED:
                    PageState = State.Failed;
                    if (Tasks != null)
                    foreach (var task in Tasks)
                    {
                        if (task.IsProcessing)
                        {
                            task.IsCompleted = true;
                        }
                        else if (task.IsPending || task.IsCancelling)
                        {
                            task.IsCancelled = true;
                        }
                    }
                    statusMessage.Append("Cancel operation completed...");
                    FireSRDCreationCompletionEvent(e);
                    break;
            }
            // Entries carry the time of day as a prefix.
            if (statusMessage.Length > 0)
            {
                LogText.Write(String.Format("[{0}] - {1}", DateTime.Now.TimeOfDay, statusMessage.ToString()),
                    MessageType.WIZARD);
            }
        }

        private void FireSRDCreationCompletionEvent(SRDCreationStatusArgs e)
        {
            // Waits one second before raising the event.
            Thread.Sleep(1000);
            if (SRDCreationStatusChanged != null)
            {
                SRDCreationStatusChanged(this, e);
            }
        }

        /// <summary>
        /// Updates progress, the time estimate and one task's flags from a reporter notification.
        /// </summary>
        private void SREOperationsTaskStateChanged(object sender, SreTaskStateChangedEventArgs e)
        {
            // The estimate is taken only after more than one unit is done, so reports of 0 or 1
            // keep the previous value.
            if(e.WorkCompleted > 1)
            {
                EstimatedTimeRequired = e.EstimatedTimeRequired;
            }

            WorkDone = e.WorkCompleted == 0 ? 1 : e.WorkCompleted;
            // Expects exactly one task of the reported type in Tasks; Single throws on none or
            // several.
            var task = Tasks.Where(t => t.Type == e.TaskType).Single();
            if (task != null)
            {
                switch (e.TaskState)
                {
                    // Skipped tasks are shown the same as pending ones.
                    case SreTaskState.PENDING:
                    case SreTaskState.SKIPPED:
                        task.IsPending = true;
                        break;
                    case SreTaskState.RUNNING:
                        if (_isCancelledRequested == true)
                        {
                            task.IsCancelling = true;
                        }
                        else
                        {
                            task.IsProcessing = true;
                        }
                        break;
                    case SreTaskState.DONE:
                        task.IsCompleted = true;
                        break;
                    case SreTaskState.FAILED:
                    // FAILED and ERROR both mark the task as failed.
                    case SreTaskState.ERROR:
                        task.IsFailed = true;
                        break;
                    case SreTaskState.CANCELLED:
                        task.IsCancelled = true;
                        break;
                }
            }

            // Notifies the whole collection, so bindings re-read it after the flag change.
            UpdateProperty(() => Tasks);
        }

        #endregion
    }
}
