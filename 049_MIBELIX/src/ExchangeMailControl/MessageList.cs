/*
 * Shows the messages of one mail folder in a grid, filters them by subject, and opens, forwards or
 * recovers the selected ones. AddMessages queues FillMessageList on the thread pool. That worker
 * reads messages one by one and passes batches back to the UI thread through Invoke, and
 * AddMessageHandler adds them to the bound collection. Three ManualResetEvents link the worker to
 * the UI thread: running, stop request and search pause. StopMessageThread waits on them while
 * pumping messages. Opening and forwarding run on two BackgroundWorkers that first restore the
 * messages to .msg files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using ShimLibrary;

namespace MIBELIX.ExchangeMailControl
{
    public class MessageList : UserControl
    {
        /// <summary>
        /// Set from AddMessages until the very end of FillMessageList, so its state tells whether a
        /// fill worker is active.
        /// </summary>
        readonly ManualResetEvent messageRunningThread = new ManualResetEvent( false );
        /// <summary>
        /// Raised by StopMessageThread to make FillMessageList abandon the folder; FillMessageList
        /// resets it on exit so the next fill starts clean.
        /// </summary>
        readonly ManualResetEvent messageStopThread = new ManualResetEvent( false );
        StateChangeCallbackDelegate stateChangeCallback;
        string title = string.Empty;
        bool showDeletedMessages;
        bool isLeaving;
        /// <summary>
        /// Held set by the search handler while it rebuilds the result list; FillMessageList spins
        /// before posting each batch until it is reset.
        /// </summary>
        readonly ManualResetEvent pauseMessageThread = new ManualResetEvent( false );
        IContainer components;
        string searchTerm = string.Empty;
        /// <summary>
        /// The search box's ForeColor doubles as its state flag: disabledColor means the box shows
        /// the placeholder, enabledColor means it holds a real search term, so these two colours
        /// must always differ.
        /// </summary>
        Color disabledColor = Color.LightGray;
        Color enabledColor = Color.Black;
        Panel upperPanel;
        ImageList imageList;
        public Label titleLabel;
        ImageList headerImageList;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        ContextMenuStrip contextMenuStrip;
        ToolStripMenuItem viewInOutlookToolStripMenuItem;
        SaveFileDialog saveFileDialog;
        ToolStripMenuItem forwardToolStripMenuItem;
        ToolStripMenuItem recoverEmailToolStripMenuItem;
        public BackgroundWorker openMessagesThread;
        public BackgroundWorker forwardMessagesThread;
        TextBox searchTextBox;
        ToolStripSeparator toolStripSeparator1;
        DataGridViewImageColumn dataGridViewImageColumn1;
        TextBox searchFrame;
        Button searchButton;
        BindingSource messageCollectionBindingSource;
        BindingSource searchResultList;
        public CustomDataGridView dataGridView;
        DataGridViewImageColumn severityDataGridViewImageColumn;
        DataGridViewImageColumn deletedTimeDataGridViewImageColumn;
        DataGridViewImageColumn hasAttachmentDataGridViewImageColumn;
        DataGridViewTextBoxColumn fromDataGridViewTextBoxColumn;
        DataGridViewTextBoxColumn subjectDataGridViewTextBoxColumn;
        DataGridViewTextBoxColumn receivedDataGridViewTextBoxColumn;
        DataGridViewTextBoxColumn sizeDataGridViewTextBoxColumn;
        DataGridViewCheckBoxColumn isSupportedDataGridViewCheckBoxColumn;
        DataGridViewTextBoxColumn toDataGridViewTextBoxColumn;

        /// <summary>
        /// InitializeComponent must run first because every later step uses the controls it
        /// creates. The designer binds both sources to a type, which is then replaced here with
        /// real collection instances so that items can be added.
        /// </summary>
        public MessageList()
        {
            InitializeComponent();
            messageCollectionBindingSource.DataSource = new EmailMessageItemCollection();
            searchResultList.DataSource = new EmailMessageItemCollection();
            CustomImageHeaderCell severityHeaderCell = new CustomImageHeaderCell();
            severityHeaderCell.HeaderImage = UIControl.Properties.Resources.High_Importance_Black_8x11;
            severityDataGridViewImageColumn.HeaderCell = severityHeaderCell;
            CustomImageHeaderCell deletedTimeHeaderCell = new CustomImageHeaderCell();
            deletedTimeHeaderCell.HeaderImage = UIControl.Properties.Resources.MessageHeader9;
            deletedTimeDataGridViewImageColumn.HeaderCell = deletedTimeHeaderCell;
            CustomImageHeaderCell attachmentHeaderCell = new CustomImageHeaderCell();
            attachmentHeaderCell.HeaderImage = UIControl.Properties.Resources.Attachment_8x11;
            hasAttachmentDataGridViewImageColumn.HeaderCell = attachmentHeaderCell;
            UpdateTitle();
            Localize();
            HighContrast();
        }

        /// <summary>
        /// Delegate told when message loading begins and completes; it is called on the UI thread.
        /// </summary>
        public StateChangeCallbackDelegate StateChangeCallback
        {
            get => stateChangeCallback;
            set => stateChangeCallback = value;
        }

        public string Title
        {
            set
            {
                title = value;
                UpdateTitle();
            }
        }

        /// <summary>
        /// Writes straight to the label through the Paused format and bypasses title, so the next
        /// UpdateTitle call overwrites it.
        /// </summary>
        public string PlainTitle
        {
            set => titleLabel.Text = string.Format( UIControl.Properties.Resources.Paused, value );
        }

        public bool ShowDeletedMessages
        {
            get => showDeletedMessages;
            set => showDeletedMessages = value;
        }

        /// <summary>
        /// A zero timeout polls the event without blocking: it is true only between AddMessages and
        /// the end of FillMessageList.
        /// </summary>
        public bool IsMessageThreadRunning
        {
            get => messageRunningThread.WaitOne( 0, false );
        }

        void Localize()
        {
            upperPanel.Height = 24;
        }

        /// <summary>
        /// When high contrast is on, disabledColor becomes Lime, so the placeholder text is
        /// recoloured as well. Without this, the designer's LightGray would no longer match
        /// disabledColor and the Enter handler would not clear the placeholder.
        /// </summary>
        void HighContrast()
        {
            if( SystemInformation.HighContrast )
            {
                dataGridView.BackgroundColor = Color.Black;
                upperPanel.BackColor = Color.Gray;
                titleLabel.ForeColor = Color.Black;
                searchFrame.BackColor = Color.Black;
                searchButton.BackColor = Color.Black;
                enabledColor = Color.White;
                disabledColor = Color.Lime;
                searchTextBox.ForeColor = disabledColor;
            }
        }

        /// <summary>
        /// Rows.Count counts the grid's current data source, so during a search the title shows the
        /// number of matches rather than the number of loaded messages.
        /// </summary>
        void UpdateTitle()
        {
            if( string.IsNullOrEmpty( title ) )
            {
                titleLabel.Text = string.Empty;
                return;
            }
            titleLabel.Text = string.Format( UIControl.Properties.Resources.MessageListTitle, title, dataGridView.Rows.Count );
        }

        /// <summary>Adds the messages to the view using a background thread</summary>
        public void AddMessages( ManagedFolder parentFolder )
        {
            //clear the list
            ClearMessageList();

            //check if datasource is valid for message list
            if( !( messageCollectionBindingSource.DataSource is EmailMessageItemCollection ) )
            {
                // A null or non-collection data source leaves the list empty and starts no worker.
                return;
            }

            // The event is set before queueing so that IsMessageThreadRunning and
            // StopMessageThread see the load as running even before the pool thread has started.
            messageRunningThread.Set();
            ThreadPool.QueueUserWorkItem( new WaitCallback( FillMessageList ), parentFolder );
        }

        /// <summary>
        /// Blocks the caller until the fill worker and both BackgroundWorkers have finished. The
        /// stop event is raised only while a fill is running, so an idle control leaves no stale
        /// request behind.
        /// </summary>
        public void StopMessageThread()
        {
            if( messageRunningThread.WaitOne( 0, false ) )
            {
                messageStopThread.Set();
            }
            if( openMessagesThread.IsBusy ) // Cancel only if the thread is busy
            {
                openMessagesThread.CancelAsync();
            }
            if( forwardMessagesThread.IsBusy ) // Cancel only if the thread is busy
            {
                forwardMessagesThread.CancelAsync();
            }
            // DoEvents keeps the UI thread pumping messages while it waits. The workers finish
            // through Invoke, which needs the UI thread, so a plain blocking wait here would never
            // end. When the running event is reset, WaitOne waits its full 100 ms and returns
            // false, and only then are the worker flags checked.
            while( messageRunningThread.WaitOne( 100, true ) || openMessagesThread.IsBusy || forwardMessagesThread.IsBusy )
            {
                Application.DoEvents();
                Thread.Sleep( 25 );
            }
        }

        /// <summary>
        /// Stops loading first so that no batch is added while the collection is being disposed and
        /// cleared.
        /// </summary>
        public void ClearMessageList()
        {
            StopMessageThread(); // Stop the worker thread

            // Same reset as the search button. Clearing the text first restores the full list
            // through OnSearchTextBoxTextChanged. Setting isLeaving makes the following
            // placeholder text skip the filter branch, and the grey colour then marks the box as a
            // placeholder.
            if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
            {
                searchTextBox.Text = string.Empty;
                searchButton.BackgroundImage = null;
                isLeaving = true;
                searchTextBox.Text = UIControl.Properties.Resources.SubjectSearch;
                searchTextBox.ForeColor = disabledColor;
            }
            EmailMessageItemCollection emics = messageCollectionBindingSource.DataSource as EmailMessageItemCollection;
            if( emics != null )
            {
                // Each message's underlying object is disposed before the collection is emptied,
                // since the items hold them.
                foreach( EmailMessageItem email in emics )
                {
                    email.GetMessage().Dispose();
                }
                emics.Clear();
            }
        }

        /// <summary>
        /// Runs on a pool thread, so every UI change goes through Invoke, which blocks until the UI
        /// thread has run the delegate. Begin and Complete are always posted, even for a null
        /// folder or a stop request that is already set.
        /// </summary>
        void FillMessageList( object suppliedObject )
        {
            //inform callback subscribers
            Invoke( new FillMessageListBeginDelegate( FillMessageListBegin ) );

            ManagedFolder parentFolder = suppliedObject as ManagedFolder;
            if( parentFolder != null && !messageStopThread.WaitOne( 0, false ) )
            {
                int count = 0;
                List<EmailMessageItem> tempList = new List<EmailMessageItem>();
                bool stopThread = false;

                ShimError shimError = new ShimError();

                // The true argument is used only for this first fetch; every later fetch passes
                // false. A non-zero error code here reports the error and skips the loop, because
                // the loop runs only while the code is zero.
                ManagedMailMessage mm = parentFolder.GetMailMessage( true, ref shimError );
                if( shimError.m_errorCode != 0 )
                {
                    Invoke( new FillMessageListErrorDelegate( FillMessageListError ) );
                }

                while( shimError.m_errorCode == 0 )
                {
                    EmailMessageItem email = new EmailMessageItem();
                    email.SetMessage( mm );
                    // On a stop request, messages gathered but not yet posted are disposed here.
                    // The message from this iteration is disposed by the mm.Dispose after the
                    // loop.
                    if( messageStopThread.WaitOne( 0, false ) )
                    {
                        stopThread = true;
                        foreach( EmailMessageItem emi in tempList )
                        {
                            emi.GetMessage().Dispose();
                        }
                        break;
                    }
                    // Unsupported messages are disposed and never counted, so they do not reach
                    // the grid.
                    if( !email.IsSupported )
                    {
                        email.GetMessage().Dispose();
                    }
                    else
                    {
                        tempList.Add( email );
                        count++;
                    }
                    // Posts a batch each time the supported count reaches a multiple of 8. An
                    // unsupported message leaves count unchanged, so if count already was a
                    // multiple of 8 (including 0) the current, possibly empty, list is posted
                    // again.
                    if( count % 8 == 0 )
                    {
                        // Spins without sleeping until the search handler resets the pause event,
                        // so no batch arrives while the search results are being rebuilt.
                        while( pauseMessageThread.WaitOne( 0, false ) )
                        {
                        }
                        Invoke( new AddMessageDelegate( AddMessageHandler ), tempList );
                        // Clearing and reusing tempList after Invoke works only because Invoke
                        // returns after AddMessageHandler has finished iterating it. An
                        // asynchronous post would see a list that is being cleared.
                        tempList.Clear();
                    }
                    mm = parentFolder.GetMailMessage( false, ref shimError );
                }
                // Disposes the last object fetched, that is the one whose fetch ended the loop, or
                // the current one after a stop.
                mm.Dispose();

                // After a stop the remaining items were already disposed, so only a normal end
                // posts the last partial batch. For example, 19 supported messages give batches of
                // 8 and 8, and 3 here.
                if( !stopThread )
                {
                    while( pauseMessageThread.WaitOne( 0, false ) )
                    {
                    }
                    Invoke( new AddMessageDelegate( AddMessageHandler ), tempList );
                }
            }
            Invoke( new FillMessageListCompleteDelegate( FillMessageListComplete ) );
            // The stop event is reset before the running event. StopMessageThread waits for
            // running to clear, so it returns only after Complete has run and no stop request is
            // left over.
            messageStopThread.Reset();
            messageRunningThread.Reset();
        }

        /// <summary>
        /// Runs on the UI thread. A DeletedTime of DateTime.MinValue marks a message as not
        /// deleted. Deleted ones are kept only when showDeletedMessages is set, otherwise they are
        /// disposed at once.
        /// </summary>
        void AddMessageHandler( List<EmailMessageItem> emailList )
        {
            foreach( EmailMessageItem email in emailList )
            {
                if( email.DeletedTime == DateTime.MinValue || showDeletedMessages )
                {
                    EmailMessageItemCollection messageCollection = messageCollectionBindingSource.DataSource as EmailMessageItemCollection;
                    if( messageCollection != null )
                    {
                        messageCollection.Add( email );
                        // searchTerm is set only when a search is typed while loading, so later
                        // batches still show up in the active filtered view. The match ignores
                        // case.
                        if( !string.IsNullOrEmpty( searchTerm ) && email.Subject.ToLower().Contains( searchTerm.ToLower() ) )
                        {
                            searchResultList.Add( email );
                        }
                    }
                }
                else
                {
                    email.GetMessage().Dispose();
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// Sets GlobalSettings' PauseMessageRestore for the duration of the load;
        /// FillMessageListComplete clears it again after notifying the callback.
        /// </summary>
        void FillMessageListBegin()
        {
            GlobalSettings.Instance.PauseMessageRestore = true;
            if( StateChangeCallback != null )
            {
                StateChangeCallback( CurrentState.BeginMessageProcessing );
            }
        }

        void FillMessageListComplete()
        {
            if( StateChangeCallback != null )
            {
                StateChangeCallback( CurrentState.MessageProcessingComplete );
            }
            GlobalSettings.Instance.PauseMessageRestore = false;
        }

        void FillMessageListError()
        {
            ExchangeMailUtil.IsNetworkAccessible(); //will show the error message for us
        }

        /// <summary>
        /// Each selected row gets its own save dialog and modal RecoveryDlg, one after the other.
        /// The context menu enables this only for exactly one row, but callers may pass more. A
        /// missing subject is replaced by the NoSubject text to build the file name.
        /// </summary>
        public void RecoverEmail()
        {
            if( LicenseController.GetBESRLicense() == BESRLicense.Size )
            {
                ErrBox.Show( UIControl.Properties.Resources.NoLicense );
                return;
            }

            foreach( object selectedRow in dataGridView.SelectedRows )
            {
                EmailMessageItem item = ((DataGridViewRow)selectedRow).DataBoundItem as EmailMessageItem;
                if( item != null )
                {
                    if( !string.IsNullOrEmpty( item.Subject ) )
                    {
                        saveFileDialog.FileName = Path.GetFileName( ExchangeMailUtil.GetSafeFileName( item.Subject + ".msg", false ) );
                    }
                    else
                    {
                        saveFileDialog.FileName = Path.GetFileName( ExchangeMailUtil.GetSafeFileName( UIControl.Properties.Resources.NoSubject + ".msg", false ) );
                    }
                    saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;
                    if( DlgBox.ShowDialog( saveFileDialog ) == DialogResult.OK )
                    {
                        // Stores the chosen folder so that the next save dialog opens there.
                        GlobalSettings.Instance.InitialDirectory = Path.GetDirectoryName( saveFileDialog.FileName );
                        RecoveryThreadArguments threadArgs = new RecoveryThreadArguments();
                        threadArgs.RestorePstFileName = saveFileDialog.FileName;
                        // RemoteConnection is true only for the Token and SPO mail types.
                        threadArgs.RemoteConnection = GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.Token || GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.SPO;
                        threadArgs.RecoveryItemList.Add( item );
                        RecoveryDlg recoveryDlg = new RecoveryDlg( UIControl.Properties.Resources.RecoveringMail, threadArgs );
                        recoveryDlg.ShowDialog( this );
                    }
                }
            }
        }

        public void ViewMessageInOutlook()
        {
            DialogResult viewResult = DialogResult.Yes;
            // Five or more selected rows, for example 5, first ask for a Yes/No confirmation.
            // Fewer rows open without asking.
            if( dataGridView.SelectedRows.Count >= 5 )
            {
                viewResult = MsgBox.Show( string.Format( UIControl.Properties.Resources.OutlookOpenWarning, dataGridView.SelectedRows.Count ), null, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation );
            }
            if( viewResult == DialogResult.Yes )
            {
                List<EmailMessageItem> messageList = new List<EmailMessageItem>();
                foreach( object selectedRow in dataGridView.SelectedRows )
                {
                    EmailMessageItem item = ((DataGridViewRow)selectedRow).DataBoundItem as EmailMessageItem;
                    if( item != null )
                    {
                        messageList.Add( item );
                    }
                }

                // IsBusy is checked again after DoEvents, since the pumped messages can start the
                // worker through another click. RunWorkerAsync throws when the worker is already
                // busy. Tooltips stay off until OpenMessagesThreadComplete turns them back on.
                if( !openMessagesThread.IsBusy )
                {
                    dataGridView.ShowCellToolTips = false;
                    Application.DoEvents();
                    if( !openMessagesThread.IsBusy )
                    {
                        openMessagesThread.RunWorkerAsync( messageList );
                    }
                }
            }
        }

        public void ForwardMessages()
        {
            if( LicenseController.GetBESRLicense() == BESRLicense.Size )
            {
                ErrBox.Show( UIControl.Properties.Resources.NoLicense );
                return;
            }

            DialogResult fwdResult = DialogResult.Yes;
            if( dataGridView.SelectedRows.Count >= 5 )
            {
                fwdResult = MsgBox.Show( string.Format( UIControl.Properties.Resources.OutlookForwardWarning, dataGridView.SelectedRows.Count ), null, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation );
            }
            if( fwdResult == DialogResult.Yes )
            {
                List<EmailMessageItem> messageList = new List<EmailMessageItem>();
                foreach( object selectedRow in dataGridView.SelectedRows )
                {
                    EmailMessageItem item = ((DataGridViewRow)selectedRow).DataBoundItem as EmailMessageItem;
                    if( item != null )
                    {
                        messageList.Add( item );
                    }
                }

                // A click while a forward is still running is silently ignored.
                if( !forwardMessagesThread.IsBusy )
                {
                    forwardMessagesThread.RunWorkerAsync( messageList );
                }
            }
        }

        /// <summary>
        /// Restores each item to a .msg file named from its subject. Only files whose
        /// RestoreMessage returned 0 and that exist afterwards are returned, so the list may be
        /// shorter than msgList or empty, but never null. Cancellation is checked after each item,
        /// so the item in progress always finishes.
        /// </summary>
        List<string> RestoreMessages( List<EmailMessageItem> msgList, BackgroundWorker worker )
        {
            List<string> restoredFileList = new List<string>();
            foreach( EmailMessageItem emailMessageItem in msgList )
            {
                if( emailMessageItem != null )
                {
                    string fileName = ExchangeMailUtil.GetSafeFileName( emailMessageItem.Subject + ".msg", true );
                    if( emailMessageItem.GetMessage().RestoreMessage( fileName ) == 0 && File.Exists( fileName ) )
                    {
                        restoredFileList.Add( fileName );
                    }
                    if( worker.CancellationPending )
                    {
                        break;
                    }
                }
            }
            return restoredFileList;
        }

        /// <summary>
        /// Linear search using string.Equals, which is ordinal and case-sensitive, so paths that
        /// differ only in case do not match.
        /// </summary>
        bool FindByName( List<string> list, string name )
        {
            foreach( string filePath in list )
            {
                if( string.Equals( filePath, name ) )
                {
                    return true;
                }
            }
            return false;
        }

        void OpenMessagesThreadComplete()
        {
            dataGridView.ShowCellToolTips = true;
        }

        /// <summary>
        /// Fits the button and text box inside the read-only searchFrame. For a frame 22 px high:
        /// button 20 high and 24 wide, placed 1 px in from the right edge. The text box is 5 px in
        /// from the left and 32 px narrower than the frame.
        /// </summary>
        void OnMessageListLoad( object sender, EventArgs e )
        {
            try
            {
                searchButton.Height = searchFrame.Height - 2;
                searchButton.Width = searchButton.Height + 4;
                searchButton.Location = new Point( searchFrame.Right - searchButton.Width - 1, searchFrame.Location.Y + 1 );
                searchTextBox.Width = searchFrame.Width - searchButton.Width - 8;
                searchTextBox.Location = new Point( searchFrame.Left + 5, searchFrame.Top + 4 );
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnDataGridViewDoubleClick( object sender, EventArgs e )
        {
            try
            {
                // HitTest returns row index -1 for headers and empty grid space, so a double-click
                // there opens nothing.
                Point localPoint = dataGridView.PointToClient( Control.MousePosition );
                int rowIndex = dataGridView.HitTest( localPoint.X, localPoint.Y ).RowIndex;
                if( rowIndex >= 0 )
                {
                    ViewMessageInOutlook();
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnViewInOutlook( object sender, EventArgs e )
        {
            try
            {
                ViewMessageInOutlook();
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnDataGridViewCellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
        {
            try
            {
                // Columns are matched by their designer Name strings, so renaming a column in
                // InitializeComponent silently disables its formatting.
                if( dataGridView.Columns[ e.ColumnIndex ].Name.Equals( "severityDataGridViewImageColumn" ) )
                {
                    // Severity 0, 1 and 2 map to the low, blank and high icons; any other value is
                    // left as it is.
                    switch( ( int )e.Value )
                    {
                        case 0: //Low
                            e.Value = imageList.Images[ "LowImportance" ];
                            break;
                        case 1: //Normal
                            e.Value = imageList.Images[ "Empty" ];
                            break;
                        case 2: //High
                            e.Value = imageList.Images[ "HighImportance" ];
                            break;
                    }
                }
                else if( dataGridView.Columns[ e.ColumnIndex ].Name.Equals( "deletedTimeDataGridViewImageColumn" ) )
                {
                    // DateTime.MinValue marks a message that is not deleted, matching the check in
                    // AddMessageHandler.
                    if( ( DateTime )e.Value == DateTime.MinValue )
                    {
                        e.Value = UIControl.Properties.Resources.Message16;
                    }
                    else
                    {
                        e.Value = UIControl.Properties.Resources.MessageDeleted16;
                    }
                }
                else if( dataGridView.Columns[ e.ColumnIndex ].Name.Equals( "hasAttachmentDataGridViewImageColumn" ) )
                {
                    if( ( bool )e.Value )
                    {
                        e.Value = imageList.Images[ "Paperclip" ];
                    }
                    else
                    {
                        e.Value = imageList.Images[ "Empty" ];
                    }
                }
                else if( dataGridView.Columns[ e.ColumnIndex ].Name.Equals( "receivedDataGridViewTextBoxColumn" ) )
                {
                    DateTime d = ( DateTime )e.Value;
                    // The stored time is converted to local time before it is formatted with the
                    // DateTimeFormat resource.
                    e.Value = string.Format( UIControl.Properties.Resources.DateTimeFormat, d.ToLocalTime() );
                }
                else if( dataGridView.Columns[ e.ColumnIndex ].Name.Equals( "sizeDataGridViewTextBoxColumn" ) )
                {
                    int size = ( int )e.Value;
                    e.Value = StreamUtil.FormatSize( (uint)size );
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnForward( object sender, EventArgs e )
        {
            try
            {
                ForwardMessages();
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnRecoverEmailToolStripMenuItemClick( object sender, EventArgs e )
        {
            try
            {
                RecoverEmail();
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        /// <summary>
        /// Runs on a BackgroundWorker thread. Process.Start opens each restored .msg file with the
        /// shell's associated program. Cancellation is checked after each launch, and the tooltip
        /// reset is marshalled back to the UI thread.
        /// </summary>
        void OnOpenMessagesThreadDoWork( object sender, DoWorkEventArgs e )
        {
            try
            {
                List<EmailMessageItem> messageList = e.Argument as List<EmailMessageItem>;
                if( messageList != null )
                {
                    { //restore email
                        List<string> restoredFileList = RestoreMessages( messageList, openMessagesThread );
                        //open the restored emails
                        foreach( var item in restoredFileList )
                        {
                            Process.Start( item );
                            if( openMessagesThread.CancellationPending )
                            {
                                break;
                            }
                        }
                    }
                }
                Invoke( new OpenMessagesThreadCompleteDelegate( OpenMessagesThreadComplete ) );
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        /// <summary>
        /// Builds one new Outlook item through late-bound COM automation and attaches every
        /// restored file to it. Any failure, including a missing Outlook, is written to the debug
        /// output and reported with the generic OutlookError text.
        /// </summary>
        void OnForwardMessagesThreadDoWork( object sender, DoWorkEventArgs e )
        {
            try
            {
                LicenseController.StartEvaluationPeriod();
                List<EmailMessageItem> messageList = e.Argument as List<EmailMessageItem>;
                if( messageList == null )
                {
                    return;
                }

                List<string> restoredFileList;
                { //restore email
                    restoredFileList = RestoreMessages( messageList, forwardMessagesThread );
                }
                if( restoredFileList == null )
                {
                    return;
                }

                object[] parameters = { "0" };

                const string OUTLOOK_14 = "Outlook.Application";
                const string OUTLOOK_12 = "Outlook.Application.12";
                // Tries the version-independent ProgID first and the versioned one second. If
                // neither is registered, objClassType is null, CreateInstance throws, and the
                // catch below reports it.
                Type objClassType = Type.GetTypeFromProgID( OUTLOOK_14 ) ?? Type.GetTypeFromProgID( OUTLOOK_12 );
                object objInstance = Activator.CreateInstance( objClassType );
                object forwardMessage = objClassType.InvokeMember( "CreateItem", BindingFlags.InvokeMethod, null, objInstance, parameters );

                //set the subject and body
                object[] subj = { UIControl.Properties.Resources.EmailRestoreRequest };
                forwardMessage.GetType().InvokeMember( "Subject", BindingFlags.SetProperty, null, forwardMessage, subj );
                object[] body = { UIControl.Properties.Resources.RequestedEmail };
                forwardMessage.GetType().InvokeMember( "Body", BindingFlags.SetProperty, null, forwardMessage, body );

                const int olByValue = 1;
                const int attachmentPosition = 1;
                object att = forwardMessage.GetType().InvokeMember( "Attachments", BindingFlags.GetProperty, null, forwardMessage, null );
                foreach( var item in restoredFileList )
                {
                    //add attachment
                    object[] attach = { item, olByValue, attachmentPosition, Path.GetFileNameWithoutExtension( item ) };
                    att.GetType().InvokeMember( "Add", BindingFlags.InvokeMethod, null, att, attach );
                    if( forwardMessagesThread.CancellationPending )
                    {
                        break;
                    }
                }

                // A cancel that arrived while attaching suppresses showing the message. The false
                // argument asks Display not to be modal.
                if( !forwardMessagesThread.CancellationPending )
                {
                    object[] fmDisParam = {false};
                    forwardMessage.GetType().InvokeMember( "Display", BindingFlags.InvokeMethod, null, forwardMessage, fmDisParam );
                }
            }
            catch( Exception exception )
            {
                DebugController.OutputDebugInfo( exception.ToString() );
                ErrBox.Show( UIControl.Properties.Resources.ProductName, string.Format( UIControl.Properties.Resources.OutlookError) );
            }
        }

        void OnContextMenuStripOpening( object sender, System.ComponentModel.CancelEventArgs e )
        {
            try
            {
                // For a mouse-opened menu, a click outside any row cancels the menu. Open and
                // forward are disabled while their worker is busy or when the license check
                // returns BESRLicense.Size.
                if( !dataGridView.KeyboardEvent )
                {
                    Point localPoint = dataGridView.PointToClient( Control.MousePosition );
                    int rowIndex = dataGridView.HitTest( localPoint.X, localPoint.Y ).RowIndex;
                    if( rowIndex < 0 )
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        bool noLicense = LicenseController.GetBESRLicense() == BESRLicense.Size;
                        viewInOutlookToolStripMenuItem.Enabled = !( openMessagesThread.IsBusy || noLicense );
                        forwardToolStripMenuItem.Enabled = !( forwardMessagesThread.IsBusy || noLicense );
                        recoverEmailToolStripMenuItem.Enabled = dataGridView.SelectedRows.Count == 1;
                    }
                }
                else if( dataGridView.SelectedRows.Count > 0 )
                {
                    bool noLicense = LicenseController.GetBESRLicense() == BESRLicense.Size;
                    viewInOutlookToolStripMenuItem.Enabled = !( openMessagesThread.IsBusy || noLicense );
                    forwardToolStripMenuItem.Enabled = !( forwardMessagesThread.IsBusy || noLicense );
                    recoverEmailToolStripMenuItem.Enabled = dataGridView.SelectedRows.Count == 1;
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnDataGridViewCellMouseDown( object sender, DataGridViewCellMouseEventArgs e )
        {
            try
            {
                // A right-click on an unselected row makes it the only selection, so the menu acts
                // on the clicked row. A right-click on a row that is already selected keeps a
                // multi-row selection.
                if( e.RowIndex >= 0 && e.Button == MouseButtons.Right && !dataGridView.Rows[ e.RowIndex ].Selected )
                {
                    dataGridView.ClearSelection();
                    dataGridView.Rows[ e.RowIndex ].Selected = true;
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnDataGridViewKeyDown( object sender, KeyEventArgs e )
        {
            try
            {
                if( e.KeyCode == Keys.Return )
                {
                    ViewMessageInOutlook();
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSaveFileDialogFileOk( object sender, System.ComponentModel.CancelEventArgs e )
        {
            try
            {
                // Setting Cancel keeps the save dialog open when the chosen path is not writable,
                // so the user can pick another one.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess( saveFileDialog.FileName );
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchTextBoxLeave( object sender, EventArgs e )
        {
            try
            {
                // An emptied box goes back to the grey placeholder. isLeaving stops the
                // placeholder text from being run as a search.
                if( searchTextBox.Text.Length == 0 )
                {
                    isLeaving = true;
                    searchTextBox.Text = UIControl.Properties.Resources.SubjectSearch;
                    searchTextBox.ForeColor = disabledColor;
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchTextBoxEnter( object sender, EventArgs e )
        {
            try
            {
                // Only the placeholder is cleared on entry. Clear fires TextChanged with empty
                // text, which restores the full message list.
                if( searchTextBox.ForeColor == disabledColor )
                {
                    searchTextBox.ForeColor = enabledColor;
                    searchTextBox.Clear();
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchButtonMouseEnter( object sender, EventArgs e )
        {
            try
            {
                // The highlight appears only while a real search is active, because the button
                // then acts as the stop-search control.
                if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
                {
                    searchButton.BackgroundImage = UIControl.Properties.Resources.toolbar_pattern;
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchButtonMouseLeave( object sender, EventArgs e )
        {
            try
            {
                searchButton.BackgroundImage = null;
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchButtonClick( object sender, EventArgs e )
        {
            try
            {
                // With an active search the button clears it in the same steps as
                // ClearMessageList; otherwise a click does nothing.
                if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 )
                {
                    searchTextBox.Text = string.Empty;
                    searchButton.BackgroundImage = null;
                    isLeaving = true;
                    searchTextBox.Text = UIControl.Properties.Resources.SubjectSearch;
                    searchTextBox.ForeColor = disabledColor;
                }
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnSearchTextBoxTextChanged( object sender, EventArgs e )
        {
            try
            {
                // Filters only for real input. Placeholder text, empty text and the change right
                // after isLeaving was set take the else branch and show the full list.
                if( searchTextBox.ForeColor == enabledColor && searchTextBox.Text.Length > 0 && !isLeaving )
                {
                    searchButton.Image = UIControl.Properties.Resources.StopSearch;
                    // While loading, the pause event holds back the next batch during the rebuild,
                    // and searchTerm lets AddMessageHandler include later batches. When not
                    // loading, searchTerm keeps its previous value.
                    if( messageRunningThread.WaitOne( 0, false ) )
                    {
                        pauseMessageThread.Set();
                        searchTerm = searchTextBox.Text;
                    }
                    searchResultList.Clear();
                    EmailMessageItemCollection emcList = messageCollectionBindingSource.DataSource as EmailMessageItemCollection;
                    foreach( EmailMessageItem email in emcList )
                    {
                        if( email.Subject.ToLower().Contains( searchTextBox.Text.ToLower() ) )
                        {
                            searchResultList.Add( email );
                        }
                    }
                    // The grid is rebound to the result list, and UpdateTitle then counts matches.
                    // The pause is released only after the rebind.
                    dataGridView.DataSource = searchResultList;
                    pauseMessageThread.Reset();
                }
                else
                {
                    searchButton.Image = UIControl.Properties.Resources.Search;
                    dataGridView.DataSource = messageCollectionBindingSource;
                }
                // Reset after every change, so isLeaving skips exactly one text change.
                isLeaving = false;
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        void OnDataGridViewEnter( object sender, EventArgs e )
        {
            try
            {
                // Records that the message grid was the last view with focus.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Message;
            }
            catch( Exception exception )
            {
                ErrBox.Show( exception );
            }
        }

        protected override void Dispose( bool disposing )
        {
            // components holds only the parts created with it (image lists, context menu and
            // binding sources). Child controls are disposed by the base class.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-built layout. The imageList keys set here ("Empty", "LowImportance",
        /// "HighImportance", "Paperclip") and the column Name strings must match the lookups in
        /// OnDataGridViewCellFormatting. dataGridViewImageColumn1 and dataGridViewTextBoxColumn1
        /// are configured but not added to the grid.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MessageList ) );
            imageList = new System.Windows.Forms.ImageList( components );
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip( components );
            viewInOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            recoverEmailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            upperPanel = new System.Windows.Forms.Panel();
            searchButton = new System.Windows.Forms.Button();
            searchTextBox = new System.Windows.Forms.TextBox();
            searchFrame = new System.Windows.Forms.TextBox();
            titleLabel = new System.Windows.Forms.Label();
            headerImageList = new System.Windows.Forms.ImageList( components );
            saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            openMessagesThread = new System.ComponentModel.BackgroundWorker();
            forwardMessagesThread = new System.ComponentModel.BackgroundWorker();
            dataGridView = new CustomDataGridView();
            messageCollectionBindingSource = new System.Windows.Forms.BindingSource( components );
            dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            searchResultList = new System.Windows.Forms.BindingSource( components );
            severityDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            deletedTimeDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            hasAttachmentDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            fromDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            subjectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            receivedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            sizeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            isSupportedDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            toDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            contextMenuStrip.SuspendLayout();
            upperPanel.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( dataGridView ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( messageCollectionBindingSource ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( searchResultList ) ).BeginInit();
            SuspendLayout();
            // 
            // imageList
            // 
            imageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList.ImageStream" ) ) );
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName( 0, "Empty" );
            imageList.Images.SetKeyName( 1, "LowImportance" );
            imageList.Images.SetKeyName( 2, "HighImportance" );
            imageList.Images.SetKeyName( 3, "Paperclip" );
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            viewInOutlookToolStripMenuItem,
            toolStripSeparator1,
            forwardToolStripMenuItem,
            recoverEmailToolStripMenuItem} );
            contextMenuStrip.Name = "contextMenuStrip1";
            contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources( contextMenuStrip, "contextMenuStrip" );
            contextMenuStrip.Opening += OnContextMenuStripOpening;
            // 
            // viewInOutlookToolStripMenuItem
            // 
            resources.ApplyResources( viewInOutlookToolStripMenuItem, "viewInOutlookToolStripMenuItem" );
            viewInOutlookToolStripMenuItem.Name = "viewInOutlookToolStripMenuItem";
            viewInOutlookToolStripMenuItem.Click += OnViewInOutlook;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources( toolStripSeparator1, "toolStripSeparator1" );
            // 
            // forwardToolStripMenuItem
            // 
            forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            resources.ApplyResources( forwardToolStripMenuItem, "forwardToolStripMenuItem" );
            forwardToolStripMenuItem.Click += OnForward;
            // 
            // recoverEmailToolStripMenuItem
            // 
            recoverEmailToolStripMenuItem.Name = "recoverEmailToolStripMenuItem";
            resources.ApplyResources( recoverEmailToolStripMenuItem, "recoverEmailToolStripMenuItem" );
            recoverEmailToolStripMenuItem.Click += OnRecoverEmailToolStripMenuItemClick;
            // 
            // upperPanel
            // 
            upperPanel.BackgroundImage = UIControl.Properties.Resources.HighlanderHeaderTile;
            resources.ApplyResources( upperPanel, "upperPanel" );
            upperPanel.Controls.Add( searchButton );
            upperPanel.Controls.Add( searchTextBox );
            upperPanel.Controls.Add( searchFrame );
            upperPanel.Controls.Add( titleLabel );
            upperPanel.Name = "upperPanel";
            // 
            // searchButton
            // 
            resources.ApplyResources( searchButton, "searchButton" );
            searchButton.BackColor = System.Drawing.Color.White;
            searchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            searchButton.FlatAppearance.BorderSize = 0;
            searchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            searchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            searchButton.Image = UIControl.Properties.Resources.Search;
            searchButton.Name = "searchButton";
            searchButton.UseVisualStyleBackColor = false;
            searchButton.MouseLeave += OnSearchButtonMouseLeave;
            searchButton.Click += OnSearchButtonClick;
            searchButton.MouseEnter += OnSearchButtonMouseEnter;
            // 
            // searchTextBox
            // 
            resources.ApplyResources( searchTextBox, "searchTextBox" );
            searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            searchTextBox.CausesValidation = false;
            searchTextBox.ForeColor = System.Drawing.Color.LightGray;
            searchTextBox.Name = "searchTextBox";
            searchTextBox.TextChanged += OnSearchTextBoxTextChanged;
            searchTextBox.Leave += OnSearchTextBoxLeave;
            searchTextBox.Enter += OnSearchTextBoxEnter;
            // 
            // searchFrame
            // 
            resources.ApplyResources( searchFrame, "searchFrame" );
            searchFrame.BackColor = System.Drawing.Color.White;
            searchFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            searchFrame.Name = "searchFrame";
            searchFrame.ReadOnly = true;
            // 
            // titleLabel
            // 
            titleLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources( titleLabel, "titleLabel" );
            titleLabel.ForeColor = System.Drawing.Color.Black;
            titleLabel.Name = "titleLabel";
            // 
            // headerImageList
            // 
            headerImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources( headerImageList, "headerImageList" );
            headerImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialog
            // 
            saveFileDialog.DefaultExt = "msg";
            resources.ApplyResources( saveFileDialog, "saveFileDialog" );
            saveFileDialog.FileOk += OnSaveFileDialogFileOk;
            // 
            // openMessagesThread
            // 
            openMessagesThread.WorkerSupportsCancellation = true;
            openMessagesThread.DoWork += OnOpenMessagesThreadDoWork;
            // 
            // forwardMessagesThread
            // 
            forwardMessagesThread.WorkerSupportsCancellation = true;
            forwardMessagesThread.DoWork += OnForwardMessagesThreadDoWork;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoGenerateColumns = false;
            dataGridView.BackgroundColor = System.Drawing.Color.White;
            dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            severityDataGridViewImageColumn,
            deletedTimeDataGridViewImageColumn,
            hasAttachmentDataGridViewImageColumn,
            fromDataGridViewTextBoxColumn,
            subjectDataGridViewTextBoxColumn,
            receivedDataGridViewTextBoxColumn,
            sizeDataGridViewTextBoxColumn,
            isSupportedDataGridViewCheckBoxColumn,
            toDataGridViewTextBoxColumn} );
            dataGridView.ContextMenuStrip = contextMenuStrip;
            dataGridView.DataSource = messageCollectionBindingSource;
            resources.ApplyResources( dataGridView, "dataGridView" );
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView.RowTemplate.Height = 18;
            dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridView.StandardTab = true;
            dataGridView.Enter += OnDataGridViewEnter;
            dataGridView.DoubleClick += OnDataGridViewDoubleClick;
            dataGridView.CellMouseDown += OnDataGridViewCellMouseDown;
            dataGridView.CellFormatting += OnDataGridViewCellFormatting;
            dataGridView.KeyDown += OnDataGridViewKeyDown;
            // 
            // messageCollectionBindingSource
            // 
            messageCollectionBindingSource.DataSource = typeof( MIBELIX.ExchangeMailControl.EmailMessageItemCollection );
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.DataPropertyName = "DeletedTime";
            resources.ApplyResources( dataGridViewImageColumn1, "dataGridViewImageColumn1" );
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.ReadOnly = true;
            dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn1.DataPropertyName = "Received";
            dataGridViewTextBoxColumn1.FillWeight = 120F;
            resources.ApplyResources( dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1" );
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // searchResultList
            // 
            searchResultList.DataSource = typeof( MIBELIX.ExchangeMailControl.EmailMessageItemCollection );
            // 
            // severityDataGridViewImageColumn
            // 
            severityDataGridViewImageColumn.DataPropertyName = "Severity";
            resources.ApplyResources( severityDataGridViewImageColumn, "severityDataGridViewImageColumn" );
            severityDataGridViewImageColumn.Name = "severityDataGridViewImageColumn";
            severityDataGridViewImageColumn.ReadOnly = true;
            severityDataGridViewImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            severityDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // deletedTimeDataGridViewImageColumn
            // 
            deletedTimeDataGridViewImageColumn.DataPropertyName = "DeletedTime";
            resources.ApplyResources( deletedTimeDataGridViewImageColumn, "deletedTimeDataGridViewImageColumn" );
            deletedTimeDataGridViewImageColumn.Name = "deletedTimeDataGridViewImageColumn";
            deletedTimeDataGridViewImageColumn.ReadOnly = true;
            deletedTimeDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasAttachmentDataGridViewImageColumn
            // 
            hasAttachmentDataGridViewImageColumn.DataPropertyName = "HasAttachment";
            resources.ApplyResources( hasAttachmentDataGridViewImageColumn, "hasAttachmentDataGridViewImageColumn" );
            hasAttachmentDataGridViewImageColumn.Name = "hasAttachmentDataGridViewImageColumn";
            hasAttachmentDataGridViewImageColumn.ReadOnly = true;
            hasAttachmentDataGridViewImageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // fromDataGridViewTextBoxColumn
            // 
            fromDataGridViewTextBoxColumn.DataPropertyName = "From";
            resources.ApplyResources( fromDataGridViewTextBoxColumn, "fromDataGridViewTextBoxColumn" );
            fromDataGridViewTextBoxColumn.Name = "fromDataGridViewTextBoxColumn";
            fromDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // subjectDataGridViewTextBoxColumn
            // 
            subjectDataGridViewTextBoxColumn.DataPropertyName = "Subject";
            resources.ApplyResources( subjectDataGridViewTextBoxColumn, "subjectDataGridViewTextBoxColumn" );
            subjectDataGridViewTextBoxColumn.Name = "subjectDataGridViewTextBoxColumn";
            subjectDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // receivedDataGridViewTextBoxColumn
            // 
            receivedDataGridViewTextBoxColumn.DataPropertyName = "Received";
            resources.ApplyResources( receivedDataGridViewTextBoxColumn, "receivedDataGridViewTextBoxColumn" );
            receivedDataGridViewTextBoxColumn.Name = "receivedDataGridViewTextBoxColumn";
            receivedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // sizeDataGridViewTextBoxColumn
            // 
            sizeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            sizeDataGridViewTextBoxColumn.DataPropertyName = "Size";
            resources.ApplyResources( sizeDataGridViewTextBoxColumn, "sizeDataGridViewTextBoxColumn" );
            sizeDataGridViewTextBoxColumn.Name = "sizeDataGridViewTextBoxColumn";
            sizeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // isSupportedDataGridViewCheckBoxColumn
            // 
            isSupportedDataGridViewCheckBoxColumn.DataPropertyName = "IsSupported";
            resources.ApplyResources( isSupportedDataGridViewCheckBoxColumn, "isSupportedDataGridViewCheckBoxColumn" );
            isSupportedDataGridViewCheckBoxColumn.Name = "isSupportedDataGridViewCheckBoxColumn";
            isSupportedDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // toDataGridViewTextBoxColumn
            // 
            toDataGridViewTextBoxColumn.DataPropertyName = "To";
            resources.ApplyResources( toDataGridViewTextBoxColumn, "toDataGridViewTextBoxColumn" );
            toDataGridViewTextBoxColumn.Name = "toDataGridViewTextBoxColumn";
            toDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // MessageList
            // 
            resources.ApplyResources( this, "$this" );
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 203 ) ) ) ), ( ( int )( ( ( byte )( 208 ) ) ) ), ( ( int )( ( ( byte )( 215 ) ) ) ) );
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add( dataGridView );
            Controls.Add( upperPanel );
            Name = "MessageList";
            Load += OnMessageListLoad;
            contextMenuStrip.ResumeLayout( false );
            upperPanel.ResumeLayout( false );
            upperPanel.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( dataGridView ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( messageCollectionBindingSource ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( searchResultList ) ).EndInit();
            ResumeLayout( false );

        }
    }
}
