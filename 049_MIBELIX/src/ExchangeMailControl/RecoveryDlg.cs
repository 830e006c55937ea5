/*
 * Runs a mail restore on a BackgroundWorker and shows its progress in a dialog. Creating the
 * control starts the worker. The worker restores each mailbox, folder or message item and records
 * the first nonzero result. For a local connection, a thread-pool loop waits on an AutoResetEvent
 * whose handle is passed to the restore calls. Each time the event is signalled, the loop marshals
 * the current subject onto the UI thread. The completion handler then shows success or failure,
 * the count and the elapsed time, or closes the dialog if Cancel was pressed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using System.ComponentModel;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.MessageObjectProcessor;
using System.IO;
using RestoreEventsLibrary;
using System.Drawing;
using System.ComponentModel.Design;
namespace MIBELIX.ExchangeMailControl
{
    public partial class RecoveryDlg : BaseDialogView
    {
        #region Locals

        /// <summary>
        /// Kept after construction because the cancel and completion handlers walk its
        /// RecoveryItemList again.
        /// </summary>
        RecoveryThreadArguments recoveryThreadArguments;
        /// <summary>
        /// Set again in StartRestore, so elapsed time counts from when the worker starts, not from
        /// construction.
        /// </summary>
        DateTime startTime = DateTime.Now;
        /// <summary>
        /// Starts at -1, so an empty item list, or one with no mailbox, folder or message items,
        /// leaves a nonzero value that the completion handler reports as a failure.
        /// </summary>
        int restoreResult = -1;
        /// <summary>
        /// Incremented once per status update on the UI thread, plus once more at completion for a
        /// successful list whose first item is a message.
        /// </summary>
        int numMessagesRestored = 0;
        /// <summary>
        /// Read by the completion handler to decide whether to close the dialog instead of showing
        /// results.
        /// </summary>
        bool isCancelled = false;
        
        //Allows us to communicate progress between the restore thread
        //and progress thread
        AutoResetEvent restoreThreadEvent = new AutoResetEvent(false);

        //Allows us to communicate on exit from RestoreInProcesscontrol
        bool canQuitProgressThread;
        #endregion

        #region Constructor
        /// <summary>
        /// Shows the restore target's file name without its directory, so "C:\x\a.pst" appears as
        /// "a.pst" in the location label.
        /// </summary>
        public RecoveryDlg(string title, RecoveryThreadArguments args)
            : base( )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = title;
            locationLabel.Text = String.Format(Resources.RecoveryMessage,
                Path.GetFileName(args.RestorePstFileName));
            // Store the arguments after InitializeComponent, because OnCreateControl, which starts
            // the restore, needs them.
            recoveryThreadArguments = args;
            // Add our event handler
          RestoreEventSingleton.Instance.REvent.Changed +=
              new RestoreEventHandlerDelegate(ListChanged);
        }
        #endregion
        #region Methods

        /// <summary>
        /// Hides OK, so the only button is Cancel, which the completion handler later relabels as
        /// Close.
        /// </summary>
        protected override void Localize(){
          okButton.Visible = false;
          okButton.Text = Resources.OKText;
          cancelButton.Text = Resources.CancelText;
        }

        /// <summary>
        /// Switches the window, the picture box and all four labels to black backgrounds, and the
        /// labels to white text, so the labels stay readable.
        /// </summary>
        protected override void HighContrast() {
          this.BackColor = Color.Black;
          animationPictureBox.BackColor = Color.Black;
          statusLabel.BackColor = Color.Black;
          locationLabel.BackColor = Color.Black;
          elapsedTimeLabel.BackColor = Color.Black;
          numRestoredLabel.BackColor = Color.Black;

          statusLabel.ForeColor = Color.White;
          locationLabel.ForeColor = Color.White;
          elapsedTimeLabel.ForeColor = Color.White;
          numRestoredLabel.ForeColor = Color.White;
        }

        /// <summary>
        /// Starts the restore as soon as the control is created, so showing the dialog is enough to
        /// begin work.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            StartRestore();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy, so this
        /// must not be called again until the previous run completes.
        /// </summary>
        public void StartRestore()
        {
          startTime = DateTime.Now;
          restoreThread.RunWorkerAsync(
              recoveryThreadArguments);
        }

        //Called by backroundworker thread to update the 
        //status label when restoring a signle email message
        void OnUpdateStatusLabel(string message) 
        {
            // Counts one message per call and refreshes all three labels from the same snapshot of
            // the clock.
            numMessagesRestored++;

            statusLabel.Text = message;
            TimeSpan tspan = DateTime.Now.Subtract(startTime);
            numRestoredLabel.Text =
                String.Format(Resources.NumMessagesRestored,
                numMessagesRestored);
            // TimeSpan.Hours is only the hours component, so a run of 25 hours 3 minutes shows as
            // 1 hour 3 minutes.
            elapsedTimeLabel.Text = string.Format(Resources.ElapsedTime,
                tspan.Hours, tspan.Minutes, tspan.Seconds );
        }

        //Recovery method used if we are merging messages to a pst
        void RecoverItems(SafeWaitHandle progress, RecoveryThreadArguments args)
        {
            // Spins without sleeping until the global pause flag is cleared, before any item is
            // touched.
            while (MIBELIX.UIControl.GlobalSettings.Instance.PauseMessageRestore)
            {
                Application.DoEvents();
            }
            // Holds the first nonzero result: for results 0, 5, 0 it becomes 5, and so does the
            // final restoreResult.
            int failedResult = 0;
            foreach (object recoveryItem in args.RecoveryItemList)
            {
                if (recoveryItem is MailboxItem)
                {
                    //Restore the account
                    MailboxItem mailboxItem = recoveryItem as MailboxItem;
                    // Only versions other than Exchange 2010 and 2013 receive the progress handle;
                    // those two use the overload without it.
                    if (ExchangeEngine.ExchangeMailTypeVersion != MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2010 &&
                        ExchangeEngine.ExchangeMailTypeVersion != MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2013)
                    {
                        // An earlier failure is kept after the loop even if a later item
                        // succeeds.
                        restoreResult =
                            mailboxItem.GetMailbox().RestoreMailbox(
                            args.RestorePstFileName, progress,
                            args.ShowDeletedMessages);
                    }
                    else
                    {
                        // Exchange 2010/2013 path: same restore target and deleted-message option,
                        // but without the progress handle.
                        restoreResult =
                         mailboxItem.GetMailbox().RestoreMailbox(
                         args.RestorePstFileName,
                         args.ShowDeletedMessages);
                    }
                   
                }
                else if (recoveryItem is FolderItem)
                {
                    //Restore a Folder
                    FolderItem folderItem = recoveryItem as FolderItem;
                    // Same version split as for mailboxes: only non-2010/2013 folder restores get
                    // the progress handle.
                    if (ExchangeEngine.ExchangeMailTypeVersion != MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2010 &&
                        ExchangeEngine.ExchangeMailTypeVersion != MIBELIX.MIBELIXObjects.ExchangeMailType.Exchange2013)
                    {
                        restoreResult =
                            folderItem.Folder.RestoreFolder(
                            args.RestorePstFileName, progress,
                            args.ShowDeletedMessages);
                    }
                    else
                    {
                        restoreResult =
                          folderItem.Folder.RestoreFolder(
                          args.RestorePstFileName,
                          args.ShowDeletedMessages);
                    }
                }
                else if (recoveryItem is EmailMessageItem)
                {
                    //Restore a single email message
                    EmailMessageItem messageItem = recoveryItem as EmailMessageItem;

                    // Single messages take only the target file name, with no progress handle or
                    // deleted-message option.
                    restoreResult =
                        messageItem.GetMessage().RestoreMessage(
                        args.RestorePstFileName);

                }
                // Items of other types leave restoreResult unchanged, so a previous item's nonzero
                // result is counted again here.
                if (restoreResult != 0 && failedResult == 0) failedResult = restoreResult;
            }
            // If every item returned 0, restoreResult keeps the last item's 0.
            if (failedResult != 0) restoreResult = failedResult;
        }
        //Recovery method used if we are restoring messages to
        //the user's mailbox
        void RecoverItems(RecoveryThreadArguments args)
        {
            // Remote variant: same pause wait and first-failure rule, but no progress handle for
            // any item type or Exchange version.
            while (MIBELIX.UIControl.GlobalSettings.Instance.PauseMessageRestore)
            {
                Application.DoEvents();
            }
            int failedResult = 0;
            foreach (object recoveryItem in args.RecoveryItemList)
            {
                if (recoveryItem is MailboxItem)
                {
                    //Restore the account
                    MailboxItem mailboxItem = recoveryItem as MailboxItem;

                    restoreResult =
                          mailboxItem.GetMailbox().RestoreMailbox(
                          args.RestorePstFileName, 
                          args.ShowDeletedMessages);
                }
                else if (recoveryItem is FolderItem)
                {
                    //Restore a Folder
                    FolderItem folderItem = recoveryItem as FolderItem;
                    restoreResult =
                        folderItem.Folder.RestoreFolder(
                        args.RestorePstFileName,
                        args.ShowDeletedMessages);
                }
                else if (recoveryItem is EmailMessageItem)
                {
                    //Restore a single email message
                    EmailMessageItem messageItem = recoveryItem as EmailMessageItem;

                    restoreResult =
                        messageItem.GetMessage().RestoreMessage(
                        args.RestorePstFileName);

                }
                if (restoreResult != 0 && failedResult == 0) failedResult = restoreResult;
            }
            if (failedResult != 0) restoreResult = failedResult;
        }

        //This method is called from a stateless thread that blocks until
        //the MAPI IProgres class notifies us that we can Get the Subject
        //of the mail message currently being transfered     
        void WaitForProgressCallBacks(object stateInfo)
        {
            // Each signal wakes this loop once; it ends when the quit flag is set or the dialog
            // can no longer be invoked.
            while(restoreThreadEvent.WaitOne()) 
            {
                // Re-arms the event; AutoResetEvent already resets on a successful wait, so a
                // later Set is still needed to wake the loop again.
                restoreThreadEvent.Reset();
                // No Need for Lock, The AutoResetEvent Handles Data
                if(canQuitProgressThread) {
                    // Cleared before returning so that a later progress thread starts with the
                    // flag false.
                    canQuitProgressThread = false;
                    return;
                }
                // Send Status to the Main UI Thread
                try
                {
                    // Invoke blocks this thread until the UI thread has updated the labels, so
                    // signals are handled one at a time.
                    this.Invoke(new UpdateStatusLabel(
                        OnUpdateStatusLabel),
                        new object[]{ExchangeEngine.Instance.Subject});
                }
                catch (ObjectDisposedException)
                {
                    // The dialog was disposed while the restore was still signalling, so the loop
                    // just stops.
                    return;
                }
                catch (InvalidOperationException)
                {
                    // Invoke throws this when the window handle no longer exists, for example
                    // after closing; the loop stops as well.
                    return;
                }
            }
        }
        #endregion

        //This where the restore is invoked
        private void OnRestoreThreadDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Called before the argument is checked, so it runs even when no valid arguments
                // were passed.
                LicenseController.StartEvaluationPeriod();

                //retrieve the argument
                RecoveryThreadArguments threadArguments =
                    e.Argument as RecoveryThreadArguments;

                if (threadArguments != null)
                {
                    // Only a local connection starts the progress loop and passes the event
                    // handle; a remote restore gets no per-message progress from that loop.
                    if (!threadArguments.RemoteConnection) //On Machine With Exchange
                    {
                        // Queued before the restore begins, so the waiter is ready for the first
                        // signal.
                        ThreadPool.QueueUserWorkItem(
                            new WaitCallback(WaitForProgressCallBacks));
                        RecoverItems(restoreThreadEvent.SafeWaitHandle, threadArguments);
                    }
                    else //away from Exchange
                    {
                        RecoverItems(threadArguments);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are shown here, and restoreResult keeps whatever value it had, which is
                // -1 if no item finished.
                ErrBox.Show(ex);
            }
      finally{
        // The flag is set before Set, so the woken loop sees it and exits instead of posting one
        // more status update.
        canQuitProgressThread = true;
        restoreThreadEvent.Set();
      }
        }

        //This method is called after the restore has completed
        private void OnRestoreThreadCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                // After Cancel, the dialog closes as soon as the worker finishes and shows no
                // result.
                if (isCancelled)
                {
                    this.Close();
                    return;
                }
                //otherwise update the status (in the style of a label) to tell the user what happened
                statusLabel.TextAlign = ContentAlignment.TopCenter;
                // Any nonzero value, including the initial -1, is shown as a failure.
                if (restoreResult != 0)
                {
                    statusLabel.Text =
                        Resources.RestoreFailed;
                }
                else
                {
                    statusLabel.Text =
                        Resources.RestoreSuccess;
                    // For a list whose first item is a message, one is added: a list of one
                    // message with no progress updates shows 1.
                    if (recoveryThreadArguments.RecoveryItemList.Count > 0 &&
                        recoveryThreadArguments.RecoveryItemList[0] is EmailMessageItem)
                    {
                        numMessagesRestored++;
                    }
                }
                TimeSpan tspan = DateTime.Now.Subtract(startTime);
                numRestoredLabel.Text =
                    String.Format(Resources.NumMessagesRestored,
                    numMessagesRestored);
                elapsedTimeLabel.Text = string.Format(Resources.ElapsedTime,
                    tspan.Hours, tspan.Minutes, tspan.Seconds);
                // From here the only visible button closes the dialog.
                cancelButton.Text = Resources.CloseButton;
                // Disabling the picture box stops WinForms from animating its image, so the
                // progress animation stops.
                animationPictureBox.Enabled = false;
                animationPictureBox.Image = Resources.RecoveryAnim;

                //Check for a network connection
                if (numMessagesRestored == 0)
                {
                    // Runs only when no message was counted, including after a failure.
                    ExchangeMailUtil.IsNetworkAccessible();
                }
                else
                {
                    //Check for offline file location
                    if (!File.Exists(MIBELIX.UIControl.GlobalSettings.Instance.RecoveryPointPath))
                    {
                        // Shows the network warning text unchanged, since the argument array is
                        // empty, when the file at RecoveryPointPath does not exist.
                        MsgBox.Show(
                            String.Format(Resources.NetworkWarning,
                            new object[] { }),
                            null,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning
                            );
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        //Cancels the restore
        protected override void OnCancelClick(
          Object sender,
          EventArgs e) {
          // Only mailbox and folder restores are asked to cancel; message items keep running until
          // their restore call returns.
          try {
            foreach (Object recoveryItem in recoveryThreadArguments.RecoveryItemList) {
              if (recoveryItem is MailboxItem) {
                (recoveryItem as MailboxItem).GetMailbox().CancelRestore();
              } else if (recoveryItem is FolderItem) {
                (recoveryItem as FolderItem).Folder.CancelRestore();
              }
            }
            // Set after the cancel requests, so the completion handler closes the dialog rather
            // than showing results.
            isCancelled = true;
            // If no restore is running, close at once; otherwise the completion handler closes it
            // when the worker finishes.
            if (!restoreThread.IsBusy) {
              this.Close();
            }
          } catch (Exception ex) {
            ErrBox.Show(ex);
          }
        }
    
        /// <summary>
        /// Handles the shared restore event's Changed notification the same way as a progress
        /// signal: it adds one to the count and shows the engine's current subject.
        /// </summary>
        private void ListChanged(object sender, EventArgs e) {
          try {
            // Called directly, not through Invoke, so it updates the labels on whatever thread
            // raised the event.
            OnUpdateStatusLabel(
                        ExchangeEngine.Instance.Subject);
          } catch (Exception ex) {
            ErrBox.Show(ex);
          }
        }
      }
}
