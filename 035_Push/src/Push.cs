using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;

using Microsoft.Win32;

using RemoteCommand; // RemoteCmdClass
using NotifyHandler; // NotifyLogClass
using PqConfigGenerator;

namespace Push
{
    /// <summary>
    /// Runs a push task: splits the target machines into groups, copies the package files to each
    /// machine, runs the scripts, and reports status, progress and errors. Per-machine work runs on
    /// delegate thread-pool calls.
    /// </summary>
    public class Push
    {
        // CLASS-LEVEL Variables
        private PushTask m_currTask;
        private NotifyLogClass m_log;
        private const string DEFAULT_LOG_FILE_NAME = "PushLog.txt";
        private string m_scriptList;
        private string m_fileList;
        private int m_maxRemoteThreads;
        private int m_machinesProcessed;
        private int m_errorCount;
        private const int MAX_ARGUMENTS = 32;
        private const int MillisecondsPerSecond = 1000;
        private const int WaitForFreeThread = 100;
        /// <summary>
        /// Shared by all Push instances in the process. It counts in-flight machine calls and is
        /// used to throttle how many are started.
        /// </summary>
        public static int m_threadCount;
        private ProgressCallback m_progCallback;
        private ProgressStrType m_progStyle;
        private bool m_bCancelRequested;

        /// <summary>
        ///  Temporary generated configuration file paths
        /// </summary>
        private ArrayList m_tempFiles;
        
        /// <summary>
        /// Contains errors reported during push operation.
        /// </summary>
        private string m_sPushErrors;

        public enum ProgressStatus { FAILED, PROCESSING, COMPLETED }
        public delegate void MachineStatusDelegate(string name, ProgressStatus status);
        public MachineStatusDelegate m_machineStatusDelegate;
        public delegate void ProcessMachineDelegate(RemoteCmdClass r);
        
        /// <summary>
        /// Captured on the thread that builds the object, so Apply can reapply the same UI culture
        /// to localized messages on whatever thread it runs on.
        /// </summary>
        private CultureInfo m_pushCulture = Thread.CurrentThread.CurrentUICulture;

        public enum ProgressStrType
        {
            PERCENT_COMPLETED,
            MACHINES_PROCESSED
        }

        private ArrayList m_machineGroups;

        /// <summary>
        /// CTor.
        /// Sets maximum number of simultaneous threads and
        /// initializes log object.
        /// </summary>
        public Push()
        {
            try
            {
                // Generated config file paths collect here and are deleted in the finalizer.
                m_tempFiles = new ArrayList();
                m_bCancelRequested = false;

                // LOG INIT:
                Log = new NotifyLogClass();
                Log.INotifyHandler_PriorityFilter = ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_LOW |
                                                    ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_MEDIUM |
                                                    ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_HIGH;
                Log.INotifyHandler_TypeFilter = ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL |
                                                ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_WARNING |
                                                ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL;
                // create max simultaneous threads
                MaxRemoteThreads = 10000;

                if (m_machineGroups == null)
                {
                    m_machineGroups = new ArrayList();
                }
            }
            catch (Exception e)
            {
                if (Log != null)
                {
                    // Only logs if the log object was created. A failure before that is swallowed.
                    string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                    LogIt("Push", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
                }
            }
        }

        /// <summary>
        /// Param CTor.
        /// Sets maximum number of simultaneous threads and
        /// initializes log object.
        /// Param Variables:
        /// </summary>
        public Push(PushTask currTask): this()
        {
            try
            {
                this.Task = currTask;

                // set destination working dir to destination dir if not provided
                if (Task.RemoteWorkingDir == null || Task.RemoteWorkingDir.Length == 0)
                {
                    Task.RemoteWorkingDir = Task.DestinationDir;
                }

                // set log file name
                try
                {
                    if (Task.LogFileName == null || Task.LogFileName.Length == 0)
                    {
                        Log.FileName = DEFAULT_LOG_FILE_NAME;
                    }
                    else
                    {
                        Log.FileName = Task.LogFileName;
                    }
                }
                catch (System.NullReferenceException)
                {
                    // could not obtain path from machine
                    Log.FileName = DEFAULT_LOG_FILE_NAME;
                }

                // set log file path
                try
                {
                    if (Task.LogFilePath == null || Task.LogFilePath.Length == 0)
                    {
                        Log.FilePath = GetDefaultLogPath();
                    }
                    else
                    {
                        Log.FilePath = Task.LogFilePath;
                    }
                }
                catch (System.NullReferenceException)
                {
                    // could not obtain path from machine
                    Log.FilePath = GetDefaultLogPath();
                }
            }
            catch (Exception e)
            {
                string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                LogIt("Push(param)", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
            }            
            try
            {
                // The path and file name are joined without a separator, so FilePath is expected
                // to end in one.
                string str = this.Log.FilePath + this.Log.FileName;
                // Keeps the previous run's log as ".bak" and starts a fresh log. Failures are
                // ignored, for example on a first run with no log yet.
                File.Copy(str, str + ".bak", true);
                File.Delete(str);
            }
            catch { }  // do not do any error-handling here, since no operation has been performed yet.
        }

        /// <summary>
        /// Removes generated config files when the object is collected. Any delete failure stops
        /// the remaining deletes without reporting.
        /// </summary>
        ~Push()
        {
            try
            {
                // Delete temporary configuration files
                foreach (string file in m_tempFiles)
                {
                    File.Delete(file);
                }
            }
            catch 
            { }            
        }

        #region Public Methods

        /// <summary>
        /// Processes package(s) on all machines.
        /// Creates necessary strings and objects.
        /// </summary>
        public void Apply()
        {
            try
            {
                // Reapplies the culture captured at construction so localized strings match the
                // creator's UI language.
                Thread.CurrentThread.CurrentUICulture = m_pushCulture;

                // Log Task started.

                LogIt(String.Empty, StringTable.GetString("MSG_PUSH_TASK_STARTED"), ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL);
                // This function processes(executes) the task(packages) on each machine
                ProcessTask();

                if (CancelRequested)
                {
                    LogIt(String.Empty, StringTable.GetString("MSG_CANCEL_REQUESTED"), ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL);
                }

                // The statistics line counts critical log entries, so it is written only when at
                // least one occurred.
                if (ErrorCount > 0)
                {
                    // log push stats, only if there are any errors.
                    string msg = String.Format(StringTable.GetString("MSG_PUSH_TASK_STATS"), ErrorCount, MachinesProcessed);
                    LogIt(String.Empty, msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL);
                }
                // Log Task finished.
                LogIt(String.Empty, StringTable.GetString("MSG_PUSH_TASK_FINISHED"), ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL);
            } catch(Exception e) {
                string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                LogIt("Apply", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
            }
        }

        #endregion

        /// <summary>
        /// This processes the packages on each machine by doing the following tasks:
        /// Copies the package and scripts and then executes the scripts on each machine.
        /// This function also takes care of PushInterval between the Machine processing.
        /// Reboots the machine if RebootOnFinish Task Option was specified.
        /// </summary>
        private void ProcessTask()
        {
            // Replaced by Task.PackageSource below. Its size has no effect.
            string[] packageFiles = new string[MAX_ARGUMENTS];
            ConfigGenerator configurator = null;
            try
            {
                // A config generator exists only when a variable file is given. The per-group
                // generation below checks the same condition.
                if (null != Task.ConfigVariableFile && "" != Task.ConfigVariableFile)
                {
                    configurator = new ConfigGenerator(Task.ConfigVariableFile, Task.RemoteConfigFile);
                }

                // INIT PROGRESS:
                if (Progress != null)
                {
                    Progress(CurrentProgressStr, CurrentProgressPercent);
                }

                // params for the file bckgrnd delegate
                ArrayList handles = new ArrayList();

                // update packages
                packageFiles = Task.PackageSource;

                // If any optional file does not exist - simply cancel the push operation.
                foreach (string optFile in Task.PackageOptionalSource)
                {
                    string productToInstall = StringTable.GetString("ERR_MSG_DEPLOY_AGENT");
                    if (!String.IsNullOrEmpty(optFile) && !File.Exists(optFile))
                    {
                        return;
                    }
                }               
                
                // Groups are appended to m_machineGroups, so calling ProcessTask twice on the same
                // object would also push the earlier groups.
                this.CreateMachineGroups();
                int NoofGroups = 0;

                // push package to destination machines
                foreach (string[] group in m_machineGroups)
                {
                    // Rebuilt for every group because the config file name replacement below
                    // changes the list.
                    this.ScriptList = this.CreateDelimitedList(Task.PackageScripts, ';');

                    if (null != Task.ConfigVariableFile && "" != Task.ConfigVariableFile)
                    {
                        // Generate a config file to each groups
                        string tempFileName = "PushTask.generated.script." + (NoofGroups++).ToString() + ".";
                        string tempFilePath = Path.Combine(Path.GetTempPath(), tempFileName);
                        configurator.Generate(tempFilePath);

                        m_tempFiles.Add(tempFilePath);

                        // Add the generated file to the package files
                        if (packageFiles.Length != 0)
                        {
                            string[] arrTemp = Task.PackageSource;
                            packageFiles = new string[arrTemp.Length + 1];
                            arrTemp.CopyTo(packageFiles, 0);
                            // Writes the generated path into the first empty slot, after the
                            // package files; the task's own list stays as it is.
                            packageFiles[Array.IndexOf(packageFiles, null)] = tempFilePath;
                        }
                        // Scripts refer to the remote config file by base name. Swapping it for
                        // the generated name makes each group's scripts use that group's file.
                        ScriptList = ScriptList.Replace(Path.GetFileNameWithoutExtension(Task.RemoteConfigFile), tempFileName);
                    }

                    #region Init Variables
                    // init variables
                    ArrayList tempList = new ArrayList();
                    // Copied to an ArrayList only to get a string[] for CreateDelimitedList, which
                    // stops at the first null entry.
                    foreach (string str in packageFiles)
                    {
                        tempList.Add(str);
                    }
                    FileList = this.CreateDelimitedList((string[])tempList.ToArray(typeof(string)), ',');
                    #endregion

                    #region Push Package functionality on each group

                    // thread for processing machines
                    foreach (string strMachine in group)
                    {
                        // check if the cancel operation was requested, and quit if it was:
                        if (CancelRequested == true)
                        {
                            break;
                        }

                        // The last group is padded with nulls when the machine count is not a
                        // multiple of GroupSize, so null slots are skipped.
                        if (strMachine != null)
                        {
                            RemoteCommand.RemoteCmdClass cmd = new RemoteCommand.RemoteCmdClass();

                            // hand over gui info to remoteCommandObj
                            cmd.machineName = strMachine;
                            cmd.packageFiles = FileList;
                            cmd.executeList = ScriptList;

                            // The telemetry flag is appended to the script list string passed to
                            // the remote command.
                            if( !Task.IsTelemetryEnabled )
                                cmd.executeList += " /DISABLETELEMETRY:" ;            

                            cmd.destinationDir = Task.DestinationDir;
                            cmd.remoteWorkingDir = Task.RemoteWorkingDir;
                            cmd.remoteResource = Task.RemoteResource;
                            cmd.user = Task.UserName;
                            cmd.password = Task.Password;

                            // support for Domain:
                            cmd.domain = Task.Domain;
                            cmd.useDefaultConnectContext = Task.UseDefaultContext;

                            // add the arguments to the variable list on remote machine
                            foreach (Argument arg in Task.Arguments)
                            {
                                // Arguments are a fixed-size array padded with nulls, so the first
                                // null marks the end.
                                if (arg == null)
                                    break;

                                cmd.AddArgument(arg.m_sArgument, arg.m_bEncrypt);
                            }

                            // run async callback
                            handles.Add(new ProcessMachineDelegate(Execute).BeginInvoke(cmd,
                                                                    new AsyncCallback(MachineProcessedCallback),
                                                                    null));
            
                            // Waits while the in-flight count is at the cap, polling every 100 ms.
                            // It compares with == on a static counter changed from several threads
                            // without locking.
                            while (ThreadCount == MaxRemoteThreads)
                            {
                                Thread.Sleep(WaitForFreeThread);
                            }

                            // The counter is raised after the call has already started, so the
                            // worker's decrement in Execute may run first.
                            ThreadCount += 1;
                            // SinglePushInterval is in seconds. For example, 5 gives a 5000 ms
                            // pause between machine starts.
                            Thread.Sleep(Task.SinglePushInterval * MillisecondsPerSecond);
                        }
                    } // end foreach

                    #endregion

                    // check if the cancel operation was requested, and quit if it was:
                    if (CancelRequested == true)
                        break;

                    // Thread.Sleep takes milliseconds, so GroupPushInterval is used as
                    // milliseconds here, unlike SinglePushInterval.
                    Thread.Sleep(Task.GroupPushInterval);    
                } // end foreach machine group

                // wait for async threads to completee:
                foreach (IAsyncResult handle in handles)
                {
                    while (handle.IsCompleted == false)
                    {
                        handle.AsyncWaitHandle.WaitOne(MillisecondsPerSecond, false);
                    }
                }
            }
            catch (Exception e)
            {
                string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                LogIt("ProcessTask", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
            }
        }

        /// <summary>
        /// Handles delegate callback and setting the progress element values.
        /// </summary>
        private void MachineProcessedCallback(IAsyncResult iar) 
        {
            // BeginInvoke results are AsyncResult objects. EndInvoke must be called on the same
            // delegate to finish the call and release it.
            ProcessMachineDelegate del = (ProcessMachineDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)iar).AsyncDelegate;
            // Execute catches its own exceptions, so EndInvoke is not expected to rethrow here.
            del.EndInvoke(iar);

            // UPDATE PROGRESS:
            if (Progress != null)
            {
                Progress(CurrentProgressStr, CurrentProgressPercent);
            }
        }

        /// <summary>
        /// Processes one machine on a pool thread: connect, copy, execute, delete the package,
        /// optionally reboot, then disconnect. Every path ends by updating the counters and
        /// progress.
        /// </summary>
        private void Execute(RemoteCmdClass r)
        {
            bool pkgExecuted = false;
            try
            {
                UpdateMachineStatus(r.machineName, ProgressStatus.PROCESSING);

                // perform connect:
                r.Connect(r.remoteResource);

                // connect was successful - continue with the task:
                r.PushPackage();

                // execute package
                r.ExecutePackage();

                // send log success
                string formatS = "{0} -- {1}";
                string strM = String.Format(formatS, r.machineName, StringTable.GetString("MSG_PACKAGE_EXECUTED_SUCCESSFULLY"));
                LogIt(String.Empty, strM, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_NORMAL);

                // COMPLETED is reported before the package delete. A later failure in this block
                // still reports FAILED afterwards.
                UpdateMachineStatus(r.machineName, Push.ProgressStatus.COMPLETED);

                // delete package
                r.DeletePackage();

                // Marks that cleanup already happened, so the failure path does not delete the
                // package a second time.
                pkgExecuted = true;

                // ErrorCount is shared across all machines. A critical error on any machine so far
                // prevents reboots on every machine that finishes later.
                if (Task.RebootOnFinish && ErrorCount == 0)
                {
                    // reboot machine   
                     r.Reboot(Task.RebootTimeout, Task.RebootMessage);
                }

                // Success:
                r.Disconnect(true);
            }
            catch (Exception e)
            {
                string strS = StringTable.GetString("ERR_MSG_EXCEPTION");
                string strM = String.Format("{0}, {1}", r.machineName, String.Format(strS, e.Message));
                LogIt("Execute", strM, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);

                UpdateMachineStatus(r.machineName, Push.ProgressStatus.FAILED);

                // handle failure case:

                if (!pkgExecuted)
                {
                    try
                    {
                        r.DeletePackage();
                    }
                    catch
                    {}
                }

                // disconnect but let error code remain unchanged:
                r.Disconnect(true);
            }
            finally
            {
                // for progress monitoring
                MachinesProcessed += 1;
                // Frees a throttle slot for the start loop in ProcessTask.
                ThreadCount -= 1;

                // UPDATE PROGRESS:
                if (Progress != null)
                {
                    Progress(CurrentProgressStr, CurrentProgressPercent);
                }
            }
        }

        /// <summary>
        /// This combines the string array to a delimited string.
        /// </summary>
        /// <param name="strArr"> String array to be converted </param>
        /// <param name="cDelimiter"> Delimiter to be used </param>
        private string CreateDelimitedList(string[] strArr, char cDelimiter)
        {
            try
            {
                // The char converts to its numeric code here, so this only sets an initial
                // capacity hint.
                StringBuilder builder = new StringBuilder(strArr.Length + (cDelimiter * strArr.Length));
                foreach (string str in strArr)
                {
                    if (str == null)
                    {
                        break;
                    }
                    builder.Append(str + cDelimiter);
                }

                // remove trailing delimiter:
                if (builder.Length > 0)
                {
                    // Each entry is appended with a trailing delimiter, so the last character is
                    // removed.
                    return builder.Remove(builder.Length - 1, 1).ToString();
                }
                return "";
            }
            catch (Exception e)
            {
                string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                LogIt("CreateDelimitedList", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates the machine groups composing a final "list of lists".
        /// </summary>
        private void CreateMachineGroups()
        {
            try
            {
                int strIter = 0;
                // A null DestinationMachines throws here and is logged, leaving no groups.
                while (strIter < Task.DestinationMachines.Length)
                {
                    string[] tempList;
                    // GroupSize 0 means a single group with every machine.
                    if (Task.GroupSize == 0) // all machines in one group
                    {
                        tempList = new string[Task.DestinationMachines.Length];
                        Task.DestinationMachines.CopyTo(tempList, 0);
                        strIter = Task.DestinationMachines.Length; // to get us out of this loop
                    }
                    else
                    {
                        // Sized to the full group size even for the last, shorter group. Unused
                        // slots stay null.
                        tempList = new string[Task.GroupSize];
                        for (int i = 0; (i < Task.GroupSize) && (strIter < Task.DestinationMachines.Length); ++i)
                        {
                            tempList[i] = Task.DestinationMachines[strIter++]; 
                        }
                    }

                    m_machineGroups.Add(tempList);
                }


            }
            catch (Exception e)
            {
                string msg = String.Format(StringTable.GetString("ERR_MSG_EXCEPTION"), e.Message);
                LogIt("CreateMachineGroups", msg, ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL);
            }
        }

        #region Logging functionality

        /// <summary>
        /// Logs the errors to log file.
        /// Calls NotifyHandler.Notify with the passed parameters.
        /// </summary>
        public void LogIt(string src, string msg, ePQ_NOTIFY_TYPE type)
        {
            try
            {
                if (type == ePQ_NOTIFY_TYPE.ePQ_NOTIFY_TYPE_CRITICAL)
                {
                    // Counts critical entries, not failed machines. A single machine may add more
                    // than one.
                    ErrorCount += 1;

                    if (null != PushErrors && 0 < PushErrors.Length)
                    {
                        PushErrors += Environment.NewLine;
                    }
                    PushErrors += msg;
                }

                if (Log.FileName.Length > 0)
                {
                    // Passes this object's ToString (the type name) as the source of the entry.
                    // Logging failures are swallowed so they never interrupt a push.
                    Log.Notify(ToString(), type,
                        ePQ_NOTIFY_PRIORITY.ePQ_NOTIFY_PRIORITY_MEDIUM,
                        0, msg, src, DateTime.Now);
                }
            }
            catch
            { }
        }

        #endregion


        /// <summary>
        /// Only sets a flag. Machines already started finish, and the start loops stop at their
        /// next check.
        /// </summary>
        public void Cancel()
        {
            this.CancelRequested = true;
        }

        /// <summary>
        /// Invoked from worker threads, so subscribers that update UI must marshal to the UI thread
        /// themselves.
        /// </summary>
        public void UpdateMachineStatus(string name, ProgressStatus status)
        {
            // Call delegate only if it is non-null
            if (this.m_machineStatusDelegate != null)
            {
                m_machineStatusDelegate(name, status);
            }
        }

        #region Properties

        #region PushTask

        /// <summary>
        /// Current task (push package) selected.
        /// </summary>
        public PushTask Task
        {
            set
            {
                m_currTask = value;
            }

            get
            {
                return m_currTask;
            }
        }

        #endregion

        #region MaxRemoteThreads

        /// <summary>
        /// Number of threads to launch for sending package
        /// </summary>
        public int MaxRemoteThreads
        {
            set
            {
                m_maxRemoteThreads = value;
            }

            get
            {
                return m_maxRemoteThreads;
            }
        }

        #endregion

        #region Log

        /// <summary>
        /// Logs to PushLog.txt the status of the package being sent.
        /// </summary>
        public NotifyLogClass Log
        {
            set
            {
                m_log = value;
            }

            get
            {
                return m_log;
            }
        }


        #endregion

        #region Progress

        /// <summary>
        /// For keeping tabs of the status of PushActivity
        /// </summary>
        public ProgressCallback Progress
        {
            set
            {
                m_progCallback = value;
            }

            get
            {
                return m_progCallback;
            }
        }

        /// <summary>
        /// To get the whether to display Machines Processed or Percent Completed
        /// </summary>
        public ProgressStrType ProgressStyle
        {
            set
            {
                m_progStyle = value;
            }

            get
            {
                return m_progStyle;
            }
        }

        /// <summary>
        /// To get the Percentage of the machines processed status
        /// </summary>
        public int CurrentProgressPercent
        {
            get
            {
                // Returns 0 when there are no targets, which avoids dividing by zero.
                if (Task.DestinationMachines.Length == 0) return 0;
                // Integer division truncates. For example, 3 of 8 machines gives 37.
                return ((MachinesProcessed * 100) / Task.DestinationMachines.Length);
            }
        }

        /// <summary>
        /// To get the machines Processed status
        /// </summary>
        public string CurrentProgressStr
        {
            get
            {
                string progressString;
                switch(ProgressStyle)
                {
                    case ProgressStrType.MACHINES_PROCESSED:
                        // Before every machine is done the text shows processed and total. After
                        // that it shows the processed count minus ErrorCount.
                        if (m_machinesProcessed < this.Task.DestinationMachines.Length)
                        {
                            progressString =
                                String.Format(StringTable.GetString("MSG_PROGRESS_MACHINES_PROCESSED"),
                                MachinesProcessed, Task.DestinationMachines.Length);
                        }
                        else
                        {
                            progressString =
                                String.Format(StringTable.GetString("MSG_PROGRESS_MACHINES_COMPLETED"),
                                MachinesProcessed - ErrorCount, Task.DestinationMachines.Length);
                        }
                        break;
                    default:
                    {
                        // For example, 5 of 20 processed gives 25 percent.
                        int percent = (MachinesProcessed * 100) / Task.DestinationMachines.Length;
                        progressString =
                            String.Format(StringTable.GetString("MSG_PROGRESS_PERCENT_COMPLETED"), percent);
                        break;
                    }
                };
                return progressString;
            }
        }

        #endregion

        #region MachinesProcessed
        public int MachinesProcessed
        {
            set
            {
                m_machinesProcessed = value;
            }

            get
            {
                // Capped at the number of target machines, so the percent never exceeds 100.
                if( m_machinesProcessed > Task.DestinationMachines.Length )
                {
                    return Task.DestinationMachines.Length;
                }
                return m_machinesProcessed;
            }
        }

        #endregion

        #region ErrorCount

        /// <summary>
        /// Gets or sets the error count.
        /// The error count corresponds to the number of log entries that are flagged as critical.
        /// </summary>
        public int ErrorCount
        {
            set
            {
                m_errorCount = value;
            }

            get
            {
                return m_errorCount;
            }
        }

        #endregion

        #region ScriptList

        /// <summary>
        /// The delimited string that contains the scripts to be executed on remote machine.
        /// </summary>
        public string ScriptList
        {
            set
            {
                m_scriptList = value;
            }

            get
            { 
                return m_scriptList; 
            }
        }

        #endregion

        #region FileList

        /// <summary>
        /// The delimited string that contains the files which is to be copied to remote machine.
        /// </summary>
        public string FileList
        {
            set
            {
                m_fileList = value;
            }

            get
            {
                return m_fileList;
            }
        }

        #endregion

        #region ThreadCount

        /// <summary>
        /// Takes the count of threads to be spawined automatically.
        /// </summary>
        public static int ThreadCount
        {
            set
            {
                m_threadCount = value;
            }

            get
            {
                return m_threadCount;
            }
        }
        #endregion

        #region Cancel
        public bool CancelRequested
        {
            set
            {
                m_bCancelRequested = value;
            }

            get
            {
                return m_bCancelRequested;
            }
        }
        #endregion

        #region Push Errors
        /// <summary>
        /// Newline-separated messages of all critical log entries for this run.
        /// </summary>
        public string PushErrors
        {
            set
            {
                m_sPushErrors = value;
            }

            get
            {
                return m_sPushErrors;
            }
        }
        #endregion


        #endregion

        #region Mutator Methods

        /// <summary>
        ///  Accessor to set the delegate for tracking the current execution status.
        /// </summary>
        public MachineStatusDelegate StatusDelegate
        {
            // Adds to the existing subscribers rather than replacing them, so assigning twice
            // calls both handlers.
            set
            {
                // Append the callback to the invocation list
                m_machineStatusDelegate += value;
            }
        }

        #endregion

        #region  Utility Methods
        /// <summary>
        /// Uses DataDir\Logs from the registry when it is found, otherwise the process's current
        /// directory; ends in a separator, as the log's FilePath + FileName join needs.
        /// </summary>
        public string GetDefaultLogPath()
        {
            string sPath = GetConfigPath();
            if ((sPath != null) && (sPath.Length > 0))
            {
                sPath = Path.Combine(sPath, "Logs");
            }
            else
            {
                sPath = Directory.GetCurrentDirectory();
            }

            return sPath + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Reads DataDir under HKLM, keyed by the product short name and the assembly's
        /// informational version. Returns "" if the attribute, key or string value is missing.
        /// </summary>
        public string GetConfigPath()
        {
            String sPath = "";

            String sVersion = null;
            AssemblyInformationalVersionAttribute ofVersionInfo = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyInformationalVersionAttribute));
            if (ofVersionInfo != null)
            {
                sVersion = ofVersionInfo.InformationalVersion;

                // form current registry
                String sRegPath = String.Format(@"Software\Gardetec\{0}\{1}", GetProductShortName(), sVersion);
                RegistryKey keySoftware = Registry.LocalMachine.OpenSubKey(sRegPath);
                if (keySoftware != null)
                {
                    object value = keySoftware.GetValue("DataDir");
                    if (value is string)
                    {
                        sPath = value as String;
                    }
                }
            }

            return sPath;
        }


        public string GetProductShortName()
        {
            ProductShortName productShortName = (ProductShortName)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(ProductShortName));
            if ( productShortName != null )
            {
                return productShortName.ShortName;
            }
            return null;
        }

      
        /// <summary>
        /// Get the intersection between the original set of files
        /// and the files that exist in the directory of the Push executable
        /// </summary>
        /// <param name="optionalFiles"></param>
        public string[] GetAvailableOptionalFiles(string[] optionalFiles)
        {
            String sAppDir = Application.StartupPath;
            String sPath = sAppDir + Path.DirectorySeparatorChar;
            ArrayList files = new ArrayList();
            for ( int i = 0 ; i < optionalFiles.Length ; i++)
            {
                if (File.Exists( sPath + optionalFiles[i]))
                {
                    files.Add(optionalFiles[i]);
                }
            }
            // Convert to string array.
            // Return an empty array if no files are available
            return ( files.ToArray(typeof(string)) as string[] );
        }

        #endregion
    }
}
