/*
 * Refreshes backup-protection details for the computer view models marked NeedRefresh by sending
 * one asynchronous service request per computer from a background thread and applying each reply
 * as it arrives. UpdateComputersBkupProtectionInfo builds ComputerData copies, then starts
 * GetComputersBkupProtectionInfoFromService through a delegate's BeginInvoke. That loop sends
 * requests and blocks on an AutoResetEvent once ThreadPoolCount requests are awaiting replies.
 * OnClientInfoAvailable runs for each reply: it decrements the shared counters under counterLock,
 * signals the event, updates the matching view model and raises ComputerUpdateProgressChanged.
 * Setting IsCancelled stops the loop before its next request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using PublishSubscribeService;
using System.Threading;
using dotNetBase;
using Resources;

namespace ZalviVio.Client.ClassLibrary
{
    internal class RemoteComputerHelper : IConnectionEventsPublishService
    {
        /// <summary>
        /// The sending loop reads this before each request, and FireCompletionEvent reads it to
        /// choose the cancel message. Replies to requests already sent still arrive after it is
        /// set.
        /// </summary>
        public bool IsCancelled { get; set; }
        /// <summary>
        /// This is set at the start of each sending run to the number of computers in that run, and
        /// the progress text counts against it.
        /// </summary>
        public int ComputersRefreshCount { get; private set; }

        /// <summary>
        /// Returns the list of Computers for which to refresh the Protection Info
        /// </summary>
        public List<ComputerData> ComputersToRefreshList { get; private set; }

        public RemoteComputerHelper(ComputerViewModelCollection computerViewModels)
        {
            if (computerViewModels == null)
            {
                throw new ArgumentNullException("computerViewModels");
            }
            // This value caps how many requests may be awaiting replies at once.
            ThreadPoolCount = Utility.ThreadPoolCount;
            computerViewModelCollection = computerViewModels;

            // The event starts unsignalled so the sender blocks at the cap until a reply calls
            // Set. Each Set releases one WaitOne.
            autoResetEvent = new AutoResetEvent(false);

            proxyHelper = new ProxyHelper();
            // The InstanceContext wraps this object so that the service's replies reach
            // OnClientInfoAvailable, the method named by CallbackMethodName.
            protectionServiceProxy = proxyHelper.GetProtectionServiceProxy(new InstanceContext(this), CallbackMethodName);
        }

        /// <summary>
        /// Closes the WCF proxy
        /// </summary>
        public void CloseProxy()
        {
            if (proxyHelper != null)
            {
                proxyHelper.Dispose();
                // Setting the field to null makes later calls, including the one from the
                // finalizer, do nothing.
                proxyHelper = null;
            }
        }

        ~RemoteComputerHelper()
        {
            if (autoResetEvent != null)
            {
                autoResetEvent.Dispose();
                autoResetEvent = null;
            }

            CloseProxy();
            TextLogger.Log.LogInfo("Destroyed RemoteComputerHelper instance");//just for diagonstic sake
        }

        /// <summary>
        /// Fires whenever the computers processing is completed. The refresh process completes once all the selected computers are processed.
        /// </summary>
        public event EventHandler<ComputerUpdateProgressChangeEventArgs> ComputerUpdateProgressChanged;

        private List<ComputerData> GetListOfComputersToRefresh()
        {
            // Every computer needing a refresh is marked as in progress, with the pending text,
            // before any request is sent.
            var selComputerNotUpdatedList = (from mvm in computerViewModelCollection
                                             where (mvm.NeedRefresh)
                                             select mvm).ToList();

            foreach (var viewModel in selComputerNotUpdatedList)
            {
                viewModel.IsComputerRefreshInProgress = true;
                viewModel.CurrentActivity = StringTable.GetString("INFO_PENDING");
            }

            // The name, the user name without domain, the domain, the encrypted password and the
            // flags are copied into ComputerData, and the requests are built from these copies.
            return (from computerViewModel in selComputerNotUpdatedList
                    select new ComputerData(
                    computerViewModel.Name,
                    computerViewModel.UserNameWithoutDomain,
                    computerViewModel.Domain,
                    computerViewModel.EncryptedPwd,
                    computerViewModel.UseGlobalDomainCredentials,
                    computerViewModel.IsPlatformSelected)).ToList();
        }

        /// <summary>
        /// When IsCancelled is set, this raises the cancel message with the number of unanswered
        /// requests. Otherwise it raises processed-of-total text with the remaining count; for
        /// example, with 5 computers and 2 remaining it reports 3 of 5.
        /// </summary>
        private void FireCompletionEvent()
        {
            // we are calling a service (which is delescoped) and handling the request completion in call back.
            // So its possible that the class is un-loaded but callback keeps coming back.
            if (ComputerUpdateProgressChanged != null)
            {
                TextLogger.Log.LogInfo("Refresh process is being cancelled.");
                if (IsCancelled)
                {
                    ComputerUpdateProgressChanged(this, new ComputerUpdateProgressChangeEventArgs(StringTable.GetString("INFO_CANCEL_SYNC"),
                        requestsFired,
                        true));
                }
                else
                {
                    ComputerUpdateProgressChanged(this, new ComputerUpdateProgressChangeEventArgs(
               StringTable.Format("INFO_UPDATE_PROGRESS", (ComputersRefreshCount - (computersProcessingRemainingCnt)).ToString(), ComputersRefreshCount),
                computersProcessingRemainingCnt));
                }
            }
        }

        /// <summary>
        /// Gets the Backup Protection status for all the computers to be refreshed, one by one
        /// </summary>
        private void GetComputersBkupProtectionInfoFromService()
        {
            // Both totals are reset from the list at the start of each run. The remaining counter
            // is set under counterLock because OnClientInfoAvailable decrements it on callback
            // threads.
            ComputersRefreshCount = ComputersToRefreshList.Count;
            lock (counterLock)
            {
                computersProcessingRemainingCnt = ComputersToRefreshList.Count;
            }
            // The global credentials are read once per run, so a change made during the run is
            // picked up only by later runs.
            var appUserContext = MainWindowViewModel.GlobalUserContext;
            foreach (var computerData in ComputersToRefreshList)
            {
                // The cancel check runs before each request and raises one progress event before
                // returning.
                if (IsCancelled)
                {
                    FireCompletionEvent();
                    return;
                }

                TextLogger.Log.LogInfo(string.Format(CultureInfo.InvariantCulture,
                    "Computer '{0}' is being refreshed.",
                    computerData.Name));
                try
                {
                    //Change the progress indicator for the computer
                    foreach (var computerViewModel in computerViewModelCollection)
                    {
                        // This match is exact and case-sensitive, unlike Contain in the
                        // collection. Only the first matching view model is set to Connecting, and
                        // a Reset then makes the view redraw.
                        if (computerViewModel.Name.Equals(computerData.Name))
                        {
                            {
                                computerViewModel.ComputerRefreshProgress = ComputerStatusRefreshProgress.Connecting;
                                computerViewModelCollection.RefreshCollection();
                            }
                            break;
                        }
                    }

                    // When the computer is set to use the global account and a global context
                    // exists, a new ComputerData carries the global user, domain and encrypted
                    // password in place of the computer's own. Otherwise the copy is sent as it
                    // is.
                    if (appUserContext != null && computerData.UseGlobalAccountCredentials) // system status assumes the global domain credentials.
                    {
                        protectionServiceProxy.GetBackupProtectionStatusDetailsAsync(new ComputerData(computerData.Name, appUserContext.UserName, appUserContext.Domain, appUserContext.EncryptedPwd, computerData.UseGlobalAccountCredentials, computerData.IsLinuxChecked));
                    }
                    else
                    {
                        protectionServiceProxy.GetBackupProtectionStatusDetailsAsync(computerData);
                    }
                    lock (counterLock)
                    {
                        // This counts requests that are awaiting a reply, and
                        // OnClientInfoAvailable decrements it.
                        requestsFired++;
                    }
                }
                catch (EndpointNotFoundException eNotFoundException)
                {
                    TextLogger.Log.LogInfo(eNotFoundException.Message);
                    // An unreachable endpoint rebuilds the proxy for the remaining computers and
                    // counts this computer as processed, since no reply will come for it;
                    // requestsFired is left unchanged.
                    protectionServiceProxy = proxyHelper.ResetProxyConnection(new InstanceContext(this), CallbackMethodName);
                    lock (counterLock)
                    {
                        computersProcessingRemainingCnt--;
                    }
                }
                catch (Exception ex)
                {
                    // Any other failure is only logged, and the loop moves on without changing
                    // either counter.
                    TextLogger.Log.LogInfo(ex.Message);
                }

                //for the next iteration
                if (requestsFired >= ThreadPoolCount)
                {
                    TextLogger.Log.LogInfo("Waiting for a thread to become available");
                    autoResetEvent.WaitOne(); // nowhere we are resetting it. Callback is setting it. 
                }
            }
        }

        /// <summary>
        /// This runs when the background loop ends. EndInvoke completes the BeginInvoke call and
        /// rethrows any exception the loop raised, which is then logged.
        /// </summary>
        private void OnMethodCompletion(IAsyncResult asyncResult)
        {
            var form = asyncResult.AsyncState as ServiceCommunicatorDelegate;
            try
            {
                if (form != null)
                {
                    form.EndInvoke(asyncResult);
                }
            }
            catch (CommunicationException cException)
            {
                TextLogger.Log.LogInfo(cException.Message);
            }
            catch (TimeoutException tException)
            {
                TextLogger.Log.LogInfo(tException.Message);
            }
            catch (Exception exception)
            {
                TextLogger.Log.LogInfo(exception.Message);
            }
            TextLogger.Log.LogInfo("Thread execution ended");
        }

        /// <summary>
        /// Gets the Backup Protection status for all the selected computers
        /// </summary>
        public void UpdateComputersBkupProtectionInfo()
        {
            ComputersToRefreshList = GetListOfComputersToRefresh();
            // An empty selection returns before any thread starts, so no progress event is raised.
            if (ComputersToRefreshList == null || ComputersToRefreshList.Count == 0)
            {
                return;
            }
            var bkgService = new ServiceCommunicatorDelegate(GetComputersBkupProtectionInfoFromService);
            var callBack = new AsyncCallback(OnMethodCompletion);
            // The delegate is passed as AsyncState so that OnMethodCompletion can call EndInvoke
            // on it.
            bkgService.BeginInvoke(callBack, bkgService);
            TextLogger.Log.LogInfo("Thread execution started");
        }

        private delegate void ServiceCommunicatorDelegate();

        /// <summary>
        /// The callback method called by the service for each Computer for which the Protection info is fetched
        /// </summary>
        public void OnClientInfoAvailable(ProtectionInfo info)
        {
            // Both counters are decremented under counterLock and never go below zero, so late or
            // extra replies cannot make them negative.
            lock (counterLock)
            {
                if (requestsFired > 0)
                {
                    requestsFired--;
                }
                if (computersProcessingRemainingCnt > 0)
                {
                    computersProcessingRemainingCnt--;
                }
            }
            try
            {
                // Set is called for every reply, null ones included, which releases the sending
                // loop if it is waiting at the cap.
                autoResetEvent.Set();//This will kickin main thread which sending other requests
                if (info != null)
                {
                    foreach (var computerViewModel in computerViewModelCollection)
                    {
                        // A reply is matched to a view model by exact host name. A reply with no
                        // match changes only the counters and the progress.
                        if (computerViewModel.Name.Equals(info.Connection.HostName))
                        {
                            computerViewModel.NeedRefresh = false;
                            computerViewModel.IsComputerRefreshInProgress = false;
                            computerViewModel.ProtectionData = info;
                            // An Unknown status is shown as a failed connection and any other
                            // status as updated. Either way NeedRefresh is cleared, so the next
                            // refresh skips this computer.
                            if (info.Status == BackupProtectionStatus.Unknown)
                            {
                                computerViewModel.ComputerRefreshProgress = ComputerStatusRefreshProgress.ConnectionFailed;
                            }
                            else
                            {
                                computerViewModel.ComputerRefreshProgress = ComputerStatusRefreshProgress.Updated;
                            }

                            computerViewModelCollection.RefreshCollection();
                            TextLogger.Log.LogInfo(string.Format(CultureInfo.InvariantCulture,
                                "Computer '{0}' is refreshed.",
                                info.Connection.HostName));
                            break;
                        }
                    }// ends for
                }// ends if
            }
            catch (Exception ex)
            {
                TextLogger.Log.LogInfo(string.Format("Error occured in the callback method OnClientInfoAvailable: {0} ", ex.Message));
            }
            finally
            {
                // Progress is raised for every reply, including null ones and ones that failed
                // while the view model was being updated.
                FireCompletionEvent();
            }
        }

        private ComputerProtectionServiceProxy protectionServiceProxy;
        private ProxyHelper proxyHelper;
        private const string CallbackMethodName = "OnClientInfoAvailable";
        private int computersProcessingRemainingCnt; //progress as to how many computers are processed so far
        private AutoResetEvent autoResetEvent; // to inform the background processing thread whether it can send requests to wcf
        /// <summary>
        /// This counts requests sent but not yet answered, and it is compared with ThreadPoolCount
        /// to throttle sending.
        /// </summary>
        private int requestsFired;
        private readonly object counterLock = new object();
        /// <summary>
        /// Max count on the number of Requests fired in case there is no response recieved yet.
        /// </summary>
        private readonly short ThreadPoolCount;
        private readonly ComputerViewModelCollection computerViewModelCollection;
    }
}
