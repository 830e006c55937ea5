using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;
using System.IO;
using dotNetBase;

namespace ZalviVio.Client.ClassLibrary 
{
    /// <summary>
    /// Class which handles all the call back information related to Protecor service.
    /// </summary>
    public partial class ProtectorHandler : IConnectionEventsPublishService, IDisposable
    {
        #region variables
        /// <summary>
        /// Member field which handles collection of all computer viewmodel objects.
        /// </summary>
        private readonly ComputerViewModelCollection computerViewModelCollection;

        /// <summary>
        /// To provide support to different thread operations.
        /// </summary>
        private static AutoResetEvent autoResetEvent = new AutoResetEvent(false);

        /// <summary>
        /// Member field to iterate over each thread and send signal to it.
        /// </summary>
        private AsyncOperation asyncOperation;

        /// <summary>
        /// Member field to detect any redundant calls
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// thread pool count, how many threads in queue.
        /// </summary>
        private readonly short ThreadPoolCount;

        /// <summary>
        /// default thread pool count is 10
        /// </summary>
        private const short defaultThreadPoolCount = 10;

        /// <summary>
        /// To inform computer view model collection has changed
        /// </summary>
        private bool isCollectionChanged = false;
        #endregion variables

        #region events
        /// <summary>
        /// Event that will be triggered when progress change occurs for computers that are being updated
        /// </summary>
        public event EventHandler<ComputerUpdateProgressChangeEventArgs> ComputerUpdateProgressChanged;
        #endregion events

        #region properties
        /// <summary>
        /// Gets the computer view model instance.
        /// </summary>
        public ComputerViewModelCollection ComputerViewModelInstanceCollection
        {
            get { return this.computerViewModelCollection; }
        }
        #endregion properties

        #region event handler
        protected void ComputerViewModelCollectionCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove mark the collection as changed; Replace, Move and Reset leave
            // the flag alone. Once the flag is set, OnClientInfoAvailable stops raising progress
            // reports.
            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Remove)
            {
                isCollectionChanged = true;
            }
        }
        #endregion events handlers

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectorHandler"/> class.
        /// </summary>
        /// <param name="computerViewModels">computer model instance</param>
        public ProtectorHandler(ComputerViewModelCollection computerViewModels)
        {
            if (computerViewModels == null)
            {
                throw new ArgumentNullException("computerViewModels");
            }

            try
            {
                string threadsPoolcount = ConfigurationManager.AppSettings["ThreadPoolCount"];
                // Convert.ToInt16 turns a missing key (null) into 0 rather than the default. A
                // value beyond Int16, such as 40000, throws OverflowException and falls back to
                // 10.
                ThreadPoolCount = Convert.ToInt16(threadsPoolcount);
            }
            catch (ConfigurationErrorsException e)
            {
                ThreadPoolCount = defaultThreadPoolCount;
                Utility.OutputLogInfo(e, "ConfigurationErrorsException: Assigning default value to the ThreadPoolCount", LogMessageType.Error);
            }
            catch(OverflowException e)
            {
                ThreadPoolCount = defaultThreadPoolCount;
                Utility.OutputLogInfo(e, "OverflowException: Assigning default value to the ThreadPoolCount", LogMessageType.Error);
            }

            this.computerViewModelCollection = computerViewModels;
            // The lock must exist before Subscribe below, because callbacks into
            // OnClientInfoAvailable lock on it.
            this.lockObject = new object();

            // Initialize Connection Subscription Service
            this.context = new InstanceContext(this);
            // The InstanceContext wraps this object, so the service's callbacks arrive at
            // OnClientInfoAvailable on this instance.
            this.proxy = new ConnectionSubscriptionServiceProxy(this.context);
            this.protectionProxy = new ComputerProtectionServiceProxy();

            try
            {
                this.proxy.Subscribe(CallbackMethodName);
            }
            catch (EndpointNotFoundException exception)
            {
                TextLogger.Log.LogInfo(exception.Message);
                // Only one retry is made: the service is restarted, both proxies are rebuilt and
                // subscription is tried again. A second EndpointNotFoundException leaves the
                // constructor.
                this.ResetEndpointConnection();
                this.proxy.Subscribe(CallbackMethodName);
            }
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="ProtectorHandler"/> class.
        /// </summary>
        ~ProtectorHandler()
        {
            if (autoResetEvent != null)
            {
                autoResetEvent.Dispose();
                autoResetEvent = null;
            }

            // Close can throw CommunicationException on a faulted channel; catching it keeps the
            // finalizer from throwing.
            try
            {
                if (this.protectionProxy != null)
                {
                    this.protectionProxy.Close();
                    this.protectionProxy = null;
                }
            }
            catch (CommunicationException)
            {
                this.protectionProxy = null;
            }

            try
            {
                if (this.proxy != null)
                {
                    this.proxy.Unsubscribe(CallbackMethodName);
                    this.proxy.Close();
                    this.proxy = null;
                }
            }
            catch (CommunicationException)
            {
                this.protectionProxy = null;
            }
        }
        #endregion constructor

        #region public methods
        /// <summary>
        /// Begins the get all registered computers protection status.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The state.</param>
        /// <returns>Asynchronous result</returns>
        public IAsyncResult BeginGetComputersProtectionStatus(AsyncCallback callback, object state)
        {
            // Create and save the AsyncOperation object
            this.asyncOperation = new AsyncOperation(callback, state);
            // The request runs on a thread-pool thread. Only the latest AsyncOperation is kept, so
            // a second Begin replaces the one that Dispose would release.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.GetComputersProtectionStatusHelper), this.asyncOperation);

            return this.asyncOperation;
        }

        /// <summary>
        /// Ends the get all registered computers protection status.
        /// </summary>
        /// <param name="asyncResult">The async result.</param>
        public void EndGetComputersProtectionStatus(IAsyncResult asyncResult)
        {
            // Wait for operation to complete, then return result or throw exception
            this.asyncOperation = asyncResult as AsyncOperation;
            // The argument must be the object returned by Begin; anything else casts to null, and
            // EndInvoke then throws NullReferenceException.
            this.asyncOperation.EndInvoke();
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion public methods

        #region private methods

        /// <summary>
        /// Dispose the pending asynchronous operation.
        /// </summary>
        /// <param name="disposing">Boolean indicating if resources should be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.mDisposed)
            {
                if (disposing && this.asyncOperation != null)
                {
                    this.asyncOperation.Dispose();
                }

                if (disposing)
                {
                    try
                    {
                        if (this.protectionProxy != null)
                        {
                            this.protectionProxy.Close();
                        }
                    }
                    catch (CommunicationException)
                    {
                    }
                    finally
                    {
                        this.protectionProxy = null;
                    }

                    try
                    {
                        if (this.proxy != null)
                        {
                            this.proxy.Unsubscribe(CallbackMethodName);
                            this.proxy.Close();
                        }
                    }
                    catch (CommunicationException)
                    {
                    }
                    finally
                    {
                        this.proxy = null;
                    }
                }

                // The reference is cleared even on the non-disposing path, where the operation
                // itself is left untouched.
                this.asyncOperation = null;
                this.mDisposed = true;
            }
        }

        /// <summary>
        /// Resets the endpoint connection.
        /// </summary>
        private void ResetEndpointConnection()
        {
            // If starting the service throws FileNotFoundException, the whole client process is
            // killed.
            Utility.StopService();
            try
            {
                Utility.StartService();
            }
            catch (FileNotFoundException e)
            {
                Utility.OutputLogInfo(e, Utility.GetFormattedException(e), LogMessageType.Error);
                Process.GetCurrentProcess().Kill();
            }

            // Waits one second after the restart before new channels are created.
            Thread.Sleep(1000);
            this.context = new InstanceContext(this);
            try
            {
                // Faulted, aborted or disposed channels are ignored here. The finally drops both
                // references, so fresh proxies are always built below.
                if (this.protectionProxy != null)
                {
                    this.protectionProxy.Close();
                }

                if (this.proxy != null)
                {
                    this.proxy.Close();
                    this.proxy.Unsubscribe(CallbackMethodName);
                }
            }
            catch (CommunicationObjectFaultedException)
            {
            }
            catch (CommunicationObjectAbortedException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                this.protectionProxy = null;
                this.proxy = null;
            }

            this.proxy = new ConnectionSubscriptionServiceProxy(this.context);
            this.protectionProxy = new ComputerProtectionServiceProxy();
        }

        #endregion private methods

        #region callback implementation

        public void OnClientInfoAvailable(ProtectionInfo info)
        {
            try
            {          
                lock (lockObject)
                {
                    // Both counters drop together, and only while both are non-zero, so neither
                    // goes below zero when more callbacks arrive than requests.
                    if (requestsFired != 0 && computersProcessingRemainingCnt != 0)
                    {
                        requestsFired--;
                        computersProcessingRemainingCnt--;
                    }
                }
                // Signalled for every callback, including ones that match no computer.
                autoResetEvent.Set();
                foreach (ComputerViewModel computerViewModel in computerViewModelCollection)
                {
                    // Every computer whose name equals the callback's host name is updated; with
                    // no match the list is left untouched.
                    if (computerViewModel.Name.Equals(info.Connection.HostName))
                    {
                        computerViewModel.NeedRefresh = false;
                        computerViewModel.ProtectionData = info;
                        // An Unknown status is shown as a failed connection; any other status
                        // counts as updated.
                        if (info.Status == BackupProtectionStatus.Unknown)
                        {
                            computerViewModel.ComputerRefreshProgress = ComputerStatusRefreshProgress.ConnectionFailed;
                        }
                        else
                        {
                            computerViewModel.ComputerRefreshProgress = ComputerStatusRefreshProgress.Updated;
                        }
                        computerViewModelCollection.RefreshCollection();                        
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Progress is reported even when the update above throws, because the catch
                // swallows it. Reports stop after a collection Add or Remove. With 5 computers and
                // 2 remaining, the message receives "3" and 5.
                if (ComputerUpdateProgressChanged != null && isCollectionChanged != true)
                 {
                    ComputerUpdateProgressChanged(this, new ComputerUpdateProgressChangeEventArgs(Resources.StringTable.Format("INFO_UPDATE_PROGRESS", (this.computersProcessCount - this.computersProcessingRemainingCnt).ToString(), this.computersProcessCount), computersProcessingRemainingCnt));
                 }
            }
        }
        #endregion callback implementation

        #region data members
        /// <summary>
        /// Member field for the Callback method 
        /// </summary>
        private const string CallbackMethodName = "OnClientInfoAvailable";
        /// <summary>
        /// Member field which handles syncronization of the computers
        /// </summary>
        private volatile object lockObject;

        /// <summary>
        /// Member field which handles number of computers that are remaining to be updated
        /// </summary>
        private volatile int computersProcessingRemainingCnt = 0;

        /// <summary>
        /// Member field which handles operation context, provides information about the concrete service instance.
        /// </summary>
        private InstanceContext context;

        /// <summary>
        /// Member field which handles underlying channel for proxy to send/receive messages.
        /// </summary>
        private ConnectionSubscriptionServiceProxy proxy;

        /// <summary>
        /// Member field which handles the underlying channel used to proxy ComputerProtectionService for a concrete service instance.
        /// </summary>
        private ComputerProtectionServiceProxy protectionProxy;

        /// <summary>
        /// Member field which handles numbmer of computers
        /// </summary>
        private int computersProcessCount = 0;

        /// <summary>
        /// Total number of requests fired
        /// </summary>
        private volatile int requestsFired = 0;

        #endregion
    }
}
