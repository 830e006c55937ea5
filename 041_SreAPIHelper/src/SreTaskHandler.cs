/*
 * Turns the recovery engine's callbacks into per-task and whole-build notifications for the user
 * interface. The constructor subscribes to the engine's progress and status events. Each progress
 * callback names the steps now running; these are mapped back to task types through their subtask
 * names, compared with the previously running set, and reported as completed or processing with a
 * percent and a time estimate. Status callbacks map event codes to build outcomes and give the
 * running tasks the matching final state. The resulting status is kept so that late subscribers
 * still receive it, and the first final status unsubscribes the handler from the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Framework.Types;
using SRDAPIUTIL;
using UI.Common;
namespace SreAPI.Helper
{
    internal class SreTaskHandler : IQuerySreTasks, ISreOperation
    {
        #region Member variables

        private const int MAX_TASKS = 8;
        /// <summary>
        /// Event codes from SrdCreationStatus that SrdCreationStatusHandler maps to Successful,
        /// Started and CancellationCompleted respectively.
        /// </summary>
        private const uint STATUS_EVENT_STOP = 656157;
        private const uint STATUS_EVENT_START = 656158;
        private const uint STATUS_EVENT_CANCEL_STOP = 656159;
        /// <summary>
        /// An error code equal to this is not treated as a failure by the error-event cases of
        /// SrdCreationStatusHandler.
        /// </summary>
        private const uint ERROR_CODE_INVALID_CANCELATION_STATE = 1822621696;
        /// <summary>
        /// Task types named in the latest progress callback; the list is cleared and refilled on
        /// each callback.
        /// </summary>
        private readonly IList<SRETaskType> _sreTaskTypeList;
        /// <summary>
        /// Maps each task type to the engine's subtask names for it, so that a reported name can be
        /// looked back up to its task type.
        /// </summary>
        private readonly Dictionary<SRETaskType, List<string>> _taskTypeNameDictionary;
        private readonly String COMMA_DELIMITER = ",";
        private readonly Framework.Types.ILogger _logger;
        /// <summary>
        /// Task types currently running, kept between progress callbacks so that finished ones can
        /// be found by difference; it also serves as the lock object for the status event fields.
        /// </summary>
        private readonly List<SRETaskType> _currentRunningTasks;
        private IList<SreTask> _srdTasks;
        private bool _isCancellationRequested;

        /// <summary>
        /// The start time is taken when the handler for a build is made; the estimates are shared
        /// by every handler instance.
        /// </summary>
        private readonly DateTime _startTime = DateTime.Now;
        /// <summary>
        /// Most recent build status, replayed to any SRDCreationStatusChanged subscriber that joins
        /// later.
        /// </summary>
        private SRDCreationStatusArgs _lastStatus;
        private EventHandler<SRDCreationStatusArgs> _srdCreationStatusChanged;
        private static double _estimatedTimeInSeconds = 0; 
        private static double _estimatedTimeWorkUnits = 0; 
        private static double _actualTimeWorkUnits = 0;

        #endregion

        public SreTaskHandler()
        {
            _sreTaskTypeList = new List<SRETaskType>();
            _taskTypeNameDictionary = new Dictionary<SRETaskType, List<string>>();
            _currentRunningTasks = new List<SRETaskType>();
            _srdTasks = new List<SreTask>();
            _logger = ServiceContainer.Instance.GetService<Framework.Types.ILogger>();
            InitializeSRETasks();
            // Both subscriptions last until OnSRDCreationStatusChanged publishes Successful,
            // Failed or CancellationCompleted.
            RecoveryEnvironment.SreAPIOperations.SrdProgressStatus += SreTaskStateChangedEventHandler;
            RecoveryEnvironment.SreAPIOperations.SrdCreationStatus += SrdCreationStatusHandler;
        }

        #region IQuerySreTasks Implementation

        public IEnumerable<SreTask> Tasks
        {
            get
            {
                // Built lazily from the current recovery environment settings on first read; later
                // reads return the same list, so settings changed afterwards are not reflected.
                if (_srdTasks.Count == 0) PrepareTaskList();
                return _srdTasks;
            }
        }
        public event SreTaskStateChangedEventHandler StateChanged;

        public IEnumerable<SreTask> CurrentTasks
        {
            // Returns a new list of the tasks whose type is in the running set; a task can appear
            // here only after Tasks has built the list.
            get { return _srdTasks.Where(task => _currentRunningTasks.Contains(task.Type)).ToList(); }
        }
        public IEnumerator<SreTask> GetEnumerator()
        {
            return Tasks.GetEnumerator();
        }
        #endregion

        #region ISreOperation Implementation

        /// <summary>
        /// A subscriber that comes after a status was raised gets the last status at once, so the
        /// outcome of a build that finishes before the progress page subscribes is not lost.
        /// </summary>
        public event EventHandler<SRDCreationStatusArgs> SRDCreationStatusChanged
        {
            add
            {
                SRDCreationStatusArgs last;
                // Adding the subscriber and reading the last status under the same lock means a
                // concurrently published status is either replayed here or delivered through the
                // delegate, not lost between the two.
                lock (_currentRunningTasks)
                {
                    _srdCreationStatusChanged += value;
                    last = _lastStatus;
                }
                // The replay runs outside the lock, on the subscribing thread, before add returns.
                if (last != null) value(this, last);
            }
            remove
            {
                lock (_currentRunningTasks) _srdCreationStatusChanged -= value;
            }
        }
        
        public bool IsCancellationRequested
        {
            get { return _isCancellationRequested; }
            set
            {
                // Only the change from false to true has an effect: CancellationStarted is
                // published before the flag is set, and setting false or setting true again does
                // nothing, so once requested it stays requested.
                if(_isCancellationRequested==false && value)
                {
                    OnSRDCreationStatusChanged(new SRDCreationStatusArgs(SRDCreation.CancellationStarted));
                    _isCancellationRequested = value;
                }
            }
        }

        #endregion

        #region Private Methods

        private void InitializeSRETasks()
        {
            if (_taskTypeNameDictionary.Count == 0)
            {
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_INIT_STAGING_MGR,
                    new List<string>(SreAPI.Helper.SRETasks.InitializeTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA,
                    new List<string>(SreAPI.Helper.SRETasks.GenerateDiskStrctureTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_INSTALL_MODULE,
                    new List<string>(SreAPI.Helper.SRETasks.AddGardetecModulesTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_INSTALL_LANG_PACK,
                    new List<string>(SreAPI.Helper.SRETasks.InstallingLanguagesTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_PARSE_INF_FILE,
                    new List<string>(SreAPI.Helper.SRETasks.AddingDriversToDiskTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_SAVING_USER_PREFERENCES,
                    new List<string>(SreAPI.Helper.SRETasks.SavingUserPreferencesTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_CLOSE_WIM,
                    new List<string>(SreAPI.Helper.SRETasks.FinalizingRecoveryDiskTask.SubtaskNames));
                _taskTypeNameDictionary.Add(SRETaskType.MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION,
                    new List<string>(SreAPI.Helper.SRETasks.WritingSRDTask.SubtaskNames));
                }
        }


        private SRETaskType GetSRETaskType(string value)
        {
            // Searches every subtask list case-insensitively and returns the first matching task
            // type in dictionary order; a name found in no list makes First throw
            // InvalidOperationException.
            return _taskTypeNameDictionary.Where(x =>
                x.Value.Exists(name => name.Equals(value, StringComparison.OrdinalIgnoreCase)))
                .Select(x => x.Key).First();
        }

        private void SreTaskStateChangedEventHandler(uint estimatedTime, uint actualTime, object taskList)
        {
            // A callback reporting zero actual work units is ignored, as is one without a task
            // list.
            if (actualTime == 0)
            {
                return;
            }
            if (taskList == null)
            {
                return;
            }
            _sreTaskTypeList.Clear();
            var values = taskList as IEnumerable<string>;
            foreach (var v in values)
            {
                _sreTaskTypeList.Add(GetSRETaskType(v));
            }
            // Estimates are recomputed only when at least one task is reported and StateChanged
            // has a subscriber.
            if (_sreTaskTypeList != null && _sreTaskTypeList.Count() > 0 && StateChanged != null)
            {
                _estimatedTimeWorkUnits = Convert.ToDouble(estimatedTime);
                _actualTimeWorkUnits = Convert.ToDouble(actualTime);
                double remainingPercent = 0;
                double completedPercent = 0;
                int progress = 0;
                try
                {
                    // Example: estimated 200 and actual 50 units give remaining floor(150*100/200)
                    // = 75 and completed 25; after 30 seconds the estimate is 30*100/25 - 30 = 90
                    // seconds left.
                    remainingPercent = Math.Floor((_estimatedTimeWorkUnits - _actualTimeWorkUnits) * 100 / _estimatedTimeWorkUnits);
                    completedPercent = 100 - remainingPercent;
                    TimeSpan duration = DateTime.Now.Subtract(_startTime);
                    _estimatedTimeInSeconds = duration.TotalSeconds * 100 / completedPercent - duration.TotalSeconds;
                    // Progress is kept three points below the computed percent and never below 1,
                    // so 25 gives 22; the log line adds the three back.
                    progress = Convert.ToInt32(Math.Max(1, completedPercent - 3));

                    LogText.Write(
                        String.Format(
                            "DurationFromStart: {0} Sec, WorkCompleted: {1}%, EstimatedSecondsRequired: {2} Sec, EstimatedMinutesRequired: {3} Min",
                            duration.TotalSeconds, progress + 3, _estimatedTimeInSeconds,
                            TimeSpan.FromSeconds(_estimatedTimeInSeconds).TotalMinutes), MessageType.Debug);

                    if (_currentRunningTasks.Count>0)
                    {
                        // Tasks that were running but are absent from this callback are treated as
                        // finished; ToList copies the difference, so removing them from the
                        // running set does not disturb the loop.
                        var list = _currentRunningTasks.Except(_sreTaskTypeList).ToList();
                        if (list != null)
                        {
                            foreach (var task in list)
                            {
                                _logger.WriteToLog(
                                    String.Format("Removing completed SREOperation: {0}-{1}",
                                        task, progress), MessageType.Debug);
                                StateChanged(this, new SreTaskStateChangedEventArgs(_estimatedTimeInSeconds, progress, task, SreTaskState.TASK_COMPLETED));
                                _currentRunningTasks.Remove(task);
                            }
                        }
                    }
                    // Every reported task gets a TASK_PROCESSING event on each callback, even if
                    // it was already running, so listeners receive the new progress and estimate.
                    foreach (var sreTask in _sreTaskTypeList)
                    {
                        if (!_currentRunningTasks.Contains(sreTask))
                            _currentRunningTasks.Add(sreTask);

                        StateChanged(this, new SreTaskStateChangedEventArgs(_estimatedTimeInSeconds, progress, sreTask, SreTaskState.TASK_PROCESSING));
                    }
                }
                catch (Exception ex)
                {
                    // An exception here, including one thrown by a StateChanged subscriber, is
                    // logged and ends the reporting for this callback.
                    LogText.Write("SreTaskStateChangedEventHandler: " + ex.Message, MessageType.Error);
                }
            }
        }

        private void UpdateAndReportCurrentTasksState(SreTaskState state)
        {
            // Reports each running task with zero seconds left and 100 percent in the given final
            // state; the running set itself is not cleared.
            if (StateChanged != null)
            {
                foreach(var task in CurrentTasks)
                {
                    StateChanged(this, new SreTaskStateChangedEventArgs(0, 100, task.Type, state));
                }
            }
        }

        void SrdCreationStatusHandler(uint srdCreationEvent, uint errorCode, string errorDesc)
        {
            _logger.WriteToLog(String.Format("Event {0} reported in SrdCreationStatusHandler", srdCreationEvent), MessageType.Debug);

            switch (srdCreationEvent)
            {
                case STATUS_EVENT_START:
                    OnSRDCreationStatusChanged(new SRDCreationStatusArgs(SRDCreation.Started));
                    break;
                case STATUS_EVENT_STOP:
                    // Running tasks are marked first, so the per-task events arrive before the
                    // build-level Successful.
                    UpdateAndReportCurrentTasksState(SreTaskState.TASK_COMPLETED);
                    OnSRDCreationStatusChanged(new SRDCreationStatusArgs(SRDCreation.Successful));
                    break;
                // These event codes share one error path: Failed is published only when a nonzero
                // error code other than the ignored cancellation-state code comes with them;
                // otherwise nothing happens beyond the log line.
                case 655624:
                case 655627:
                case 655628:
                case 655629:
                case 655631:
                case 655872:
                case 656156:
                case 720899:
                    if (errorCode > 0 && errorCode != ERROR_CODE_INVALID_CANCELATION_STATE)
                    {
                        _logger.WriteToLog(String.Format("Errorcode = {0}, Error Description= {1} ", errorCode, errorDesc), MessageType.Error);
                        UpdateAndReportCurrentTasksState(SreTaskState.TASK_FAILED);
                        // In an unchecked context the cast keeps the bit pattern, so codes above
                        // int.MaxValue become negative HResult values.
                        OnSRDCreationStatusChanged(new SRDCreationStatusArgs(SRDCreation.Failed, new COMException(errorDesc, (int)errorCode)));
                    }
                    break;
                case STATUS_EVENT_CANCEL_STOP:
                    // Cancellation completion is logged at error level with whatever code and text
                    // came with it, and is published as CancellationCompleted carrying that
                    // description.
                    _logger.WriteToLog(String.Format("Errorcode = {0}, Error Description= {1} ", errorCode, errorDesc), MessageType.Error);
                    UpdateAndReportCurrentTasksState(SreTaskState.TASK_CANCELLED);
                    OnSRDCreationStatusChanged(new SRDCreationStatusArgs(SRDCreation.CancellationCompleted, new Exception(errorDesc)));
                    break;
            }
        }

        private void OnSRDCreationStatusChanged(SRDCreationStatusArgs args)
        {
            EventHandler<SRDCreationStatusArgs> handler;
            lock (_currentRunningTasks)
            {
                _lastStatus = args;
                handler = _srdCreationStatusChanged;
            }
            // The engine reports no more for this build after its final status.
            if (args.SRDCreation == SRDCreation.Successful || args.SRDCreation == SRDCreation.Failed || args.SRDCreation == SRDCreation.CancellationCompleted)
            {
                RecoveryEnvironment.SreAPIOperations.SrdProgressStatus -= SreTaskStateChangedEventHandler;
                RecoveryEnvironment.SreAPIOperations.SrdCreationStatus -= SrdCreationStatusHandler;
            }
            // Subscribers are called outside the lock, after any unsubscription, on the thread
            // that reported the status.
            if (handler != null) handler(this, args);
            else _logger.WriteToLog("SRDCreationStatusChanged is null", MessageType.Debug);
        }

        private void PrepareTaskList()
        {
            // Enum.GetNames returns names ordered by value, which here is declaration order, so
            // the tasks keep that order.
            foreach (var taskType in Enum.GetNames(typeof(SRETaskType)))
            {
                SRETaskType taskEnum = (SRETaskType)Enum.Parse(typeof(SRETaskType), taskType);
                // A WinRE environment leaves out the language-pack task, giving seven tasks; an
                // SRD environment also leaves out the module and staging-copy tasks, giving five.
                if ((RecoveryEnvironmentSettings.CurrentRecoveryEnvironment is WinRERecoveryEnvironmentSettings) &&
                    taskEnum == SRETaskType.MODIFYSRDAPIUTIL_INSTALL_LANG_PACK) continue;
                if ((RecoveryEnvironmentSettings.CurrentRecoveryEnvironment is SRDRecoveryEnvironmentSettings) &&
                   (taskEnum == SRETaskType.MODIFYSRDAPIUTIL_INSTALL_LANG_PACK ||
                    taskEnum == SRETaskType.MODIFYSRDAPIUTIL_INSTALL_MODULE ||
                    taskEnum == SRETaskType.MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA)
                    ) continue;
                _srdTasks.Add(new SreTask((SRETaskType)Enum.Parse(typeof(SRETaskType), taskType))
                    { Name = GetLocalizedTaskName((SRETaskType)Enum.Parse(typeof(SRETaskType), taskType)) });
                LogText.Write("TASK added: " + taskType, MessageType.Debug);
            }
        }

        /// <summary>
        /// Maps a task type to its localized display name; only the writing step is composed at run
        /// time.
        /// </summary>
        private String GetLocalizedTaskName(SRETaskType taskID)
        {
            switch (taskID)
            {
                case SRETaskType.MODIFYSRDAPIUTIL_INIT_STAGING_MGR:
                    return Strings.TASK_INIT_STAGING_MGR;

                case SRETaskType.MODIFYSRDAPIUTIL_COPY_MEDIA_CONTENT_TO_STAGING_AREA:
                    return Strings.TASK_MOUNT_WIM;

                case SRETaskType.MODIFYSRDAPIUTIL_INSTALL_MODULE:
                    return Strings.TASK_INSTALL_MODULE;

                case SRETaskType.MODIFYSRDAPIUTIL_INSTALL_LANG_PACK:
                    return Strings.TASK_INSTALL_LANG_PACK;

                case SRETaskType.MODIFYSRDAPIUTIL_PARSE_INF_FILE:
                    return Strings.TASK_PARSE_INF_FILE;

                case SRETaskType.MODIFYSRDAPIUTIL_SAVING_USER_PREFERENCES:
                    return Strings.TASK_SAVING_USER_PREFERENCES;

                case SRETaskType.MODIFYSRDAPIUTIL_CLOSE_WIM:
                    return Strings.TASK_CLOSE_WIM;

                case SRETaskType.MODIFYSRDAPIUTIL_WRITING_TO_DESTINATION:
                    // Builds the destination phrase from the environment flags; the writing prefix
                    // is added only when a DVD, USB or ISO destination is chosen, and the LOR
                    // entry is added after that check, so LOR alone gets no prefix.
                    IList<String> writeDestinationList = new List<String>();
                    if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IsCreateOnDVD)
                        writeDestinationList.Add(Strings.MSG_DVD_MEDIA);

                    if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IsCreateOnUSB)
                        writeDestinationList.Add(Strings.MSG_USB_DEVICE);

                    if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IsCreateISO)
                        writeDestinationList.Add(RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IsMultiPlatform ? Strings.MSG_ISO_MEDIAS : Strings.MSG_ISO_MEDIA);

                    var sb = new System.Text.StringBuilder();
                    if (writeDestinationList.Count > 0) sb.Append(Strings.TASK_WRITING_TO_DESTINATION);
                    if (RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.IsSetupLOR)
                        writeDestinationList.Add(Strings.MSG_INSTALL_LOR);

                    // Each item is appended as space, text and comma; for the last of two or more
                    // items the trailing comma is removed and the item follows the localized
                    // "and". Example: DVD and ISO give the prefix, then " DVD,", then " and ISO",
                    // which reads as the prefix followed by "DVD and ISO".
                    for (int i = 0; i < writeDestinationList.Count; i++)
                    {
                        if (writeDestinationList.Count > 1 && i == (writeDestinationList.Count - 1))
                        {
                            sb.Remove(sb.Length - 1, 1);
                            sb.Append(string.Format(" {0} {1}", Strings.MSG_AND, writeDestinationList[i]));
                        }
                        else
                            sb.Append(string.Format(" {0}{1}", writeDestinationList[i], COMMA_DELIMITER));
                    }
                    // Leading spaces remain only when no prefix was added; with LOR alone, " LOR,"
                    // becomes "LOR," here and loses its comma on the next line.
                    while (sb.Length > 0 && sb[0] == ' ')
                        sb.Remove(0, 1);
                    if (sb.ToString().EndsWith(COMMA_DELIMITER)) return sb.Remove(sb.Length - 1, 1).ToString();
                    else return sb.ToString();

                default:
                    // Values outside the eight task types get the not-available text.
                    return Strings.MSG_NOT_AVAILABLE;
            }
        }
        #endregion
    }
}
