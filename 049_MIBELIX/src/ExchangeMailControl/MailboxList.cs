/*
 * Lists the mailboxes reported by the Exchange engine in a grid and starts recovery of a selected
 * mailbox to a PST file. Filling happens on a thread-pool worker that asks the engine for one
 * mailbox after another and hands each one to the UI thread through Invoke. Two ManualResetEvents
 * link that worker to the UI: one shows a fill is in progress and the other asks it to stop
 * between mailboxes. StopMailboxThread pumps window messages while it waits, because the worker
 * may be blocked in Invoke. Right-click selection, the context menu check and the save dialog's
 * write-access check all feed the recovery command.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;

using ShimLibrary;

using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.ExchangeMailControl
{
    #region MailboxList
    public class MailboxList : UserControl
    {
        /// <summary>
        /// The running event is set by AddMailboxes before the worker is queued and reset by the
        /// worker as its last step. The stop event is set by StopMailboxThread and polled by the
        /// worker between mailboxes.
        /// </summary>
        public ManualResetEvent mailboxThreadRunning = new ManualResetEvent(false);
        public ManualResetEvent mailboxThreadStop = new ManualResetEvent(false);

        private StateChangeCallbackDelegate stateChangeCallback = null;
        private SelectionChangeCallbackDelegate selectionChangeCallback = null;

        /// <summary>
        /// This flag is copied into the recovery arguments for each mailbox recovered.
        /// </summary>
        private bool showDeletedMessages;

        public MailboxList()
        {
            InitializeComponent();

            // The designer binds the source to the collection type only; this instance is what
            // AddMailbox and ClearMailboxes reach through their as-casts. If the cast fails, those
            // methods do nothing.
            mailboxBindingSource.DataSource = new MailboxItemCollection();

            Localize();
            HighContrast();
        }

        #region Public Properties
        public StateChangeCallbackDelegate StateChangeCallback
        {
            get { return stateChangeCallback; }
            set { stateChangeCallback = value; }
        }

        public SelectionChangeCallbackDelegate SelectionChangeCallback
        {
            get { return selectionChangeCallback; }
            set { selectionChangeCallback = value; }
        }

        public bool ShowDeletedMessages
        {
            get { return showDeletedMessages; }
            set { showDeletedMessages = value; }
        }
        #endregion

        #region Private Methdos
        private void Localize()
        {
            protectedMailBoxesPanel.Height = 24;
        }

        private void HighContrast()
        {
            // Only the grid background is changed; cell styles keep their designer settings.
            if (SystemInformation.HighContrast)
            {
                mailboxGridView.BackgroundColor = System.Drawing.Color.Black;
            }
        }
        #endregion

        #region Mailbox
        public void AddMailboxes()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Clearing first stops any fill in progress and disposes the mailboxes already
                // listed, so two workers never fill the same collection.
                this.ClearMailboxes();

                MailboxItemCollection mailboxCollection = mailboxBindingSource.DataSource as MailboxItemCollection;
                if (mailboxCollection != null)
                {
                    // The running event is set before the work item is queued. A StopMailboxThread
                    // call made before the worker starts therefore still waits for it to finish.
                    this.mailboxThreadRunning.Set();
                    ThreadPool.QueueUserWorkItem(new WaitCallback(FillMailboxList), this);
                }
            }
            finally
            {
                // The wait cursor covers only the clear and the queueing. The end of the fill is
                // reported through StateChangeCallback, not through the cursor.
                Cursor = Cursors.Default;
            }
        }

        public void StopMailboxThread()
        {
            // WaitOne(0, false) only tests the event without blocking; when no fill is running,
            // nothing is done.
            if (this.mailboxThreadRunning.WaitOne(0, false))
            {
                this.mailboxThreadStop.Set();
                // The loop waits in 100 ms slices and calls Application.DoEvents between them. The
                // worker's Invoke calls need the UI thread to process messages, so a single
                // blocking wait could hang both threads.
                while
                ( this.mailboxThreadRunning.WaitOne(100, true) )
                {
                    Application.DoEvents();
                }
                // The stop request is cleared so that the next fill does not end as soon as it
                // starts.
                this.mailboxThreadStop.Reset();
            }
        }

        public void ClearMailboxes()
        {
            this.StopMailboxThread();

            MailboxItemCollection mailboxCollection = mailboxBindingSource.DataSource as MailboxItemCollection;
            if (mailboxCollection != null)
            {
                foreach (MailboxItem mailboxItem in mailboxCollection)
                {
                    // Each item's mailbox is disposed before the items are dropped from the
                    // collection.
                    mailboxItem.GetMailbox().Dispose();
                }

                mailboxCollection.Clear();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, and every touch of the grid or the callbacks goes through
        /// Invoke. Begin and complete are reported even when a stop was already requested, so
        /// listeners always see a matching pair.
        /// </summary>
        public void FillMailboxList(object suppliedObject)
        {
            this.Invoke(new FillMailboxBeginDelegate(FillMailboxBegin));

            if (!mailboxThreadStop.WaitOne(0, false))
            {
                ShimError shimError = new ShimError();;
                // The first call passes true and later calls pass false. The loop ends at the
                // first nonzero m_errorCode; for example, if the fourth call reports an error
                // after three that succeeded, three items are added.
                ManagedMailbox mailbox = ExchangeEngine.Instance.GetMailBox(true, ref shimError);
                while (shimError.m_errorCode == 0)
                {
                    MailboxItem mailboxItem = new MailboxItem();
                    mailboxItem.SetMailbox(mailbox);

                    // The stop check comes after the mailbox is wrapped but before it is added, so
                    // after a stop request the item is not added to the grid.
                    if (mailboxThreadStop.WaitOne(0, false))
                    {
                        break;
                    }

                    this.Invoke(new AddMailboxDelegate(AddMailbox), new object[] { mailboxItem });

                    mailbox = ExchangeEngine.Instance.GetMailBox(false, ref shimError);
                }

                // Disposes whatever mailbox the variable holds when the loop exits, which is the
                // one returned by the last GetMailBox call.
                mailbox.Dispose();
            }

            this.Invoke(new FillMailboxCompleteDelegate(FillMailboxComplete));
            // The stop event is reset before the running event. Once StopMailboxThread sees the
            // worker has finished, the stop flag is already clear.
            mailboxThreadStop.Reset();
            mailboxThreadRunning.Reset();
        }

        private void AddMailbox(MailboxItem item)
        {
            MailboxItemCollection mailboxCollection = mailboxBindingSource.DataSource as MailboxItemCollection;
            if (mailboxCollection != null)
            {
                mailboxCollection.Add(item);
            }
        }

        private void FillMailboxBegin()
        {
            // StateChangeCallback is optional. This runs on the UI thread because FillMailboxList
            // calls it through Invoke.
            if (StateChangeCallback != null)
            {
                StateChangeCallback(CurrentState.AddingMailboxes);
            }
        }

        private void FillMailboxComplete()
        {
            if (StateChangeCallback != null)
            {
                StateChangeCallback(CurrentState.AddedMailboxes);
            }
        }
        #endregion

        #region RecoverMailbox
        /// <summary>
        /// After the license check, each selected row gets its own save dialog. A recovery dialog
        /// opens only when the user confirms a file name.
        /// </summary>
        public void RecoverMailbox()
        {
            // Check license
            if (MIBELIX.MessageObjectProcessor.LicenseController.GetBESRLicense() == BESRLicense.BESRLicenseNone)
            {
                ErrBox.Show(Resources.NoLicense);
                return;
            }

            // The grid has MultiSelect turned off, so this loop sees at most one row.
            foreach (DataGridViewRow row in mailboxGridView.SelectedRows)
            {
                MailboxItem mailboxItem = row.DataBoundItem as MailboxItem;
                if (mailboxItem != null)
                {
                    // The suggested name is built from the mailbox's user name after it is made
                    // file-safe, and the dialog starts in the last folder used.
                    saveFileDialog.FileName = string.Format(Resources.RestoreMailboxName, Path.GetFileName(ExchangeMailUtil.GetSafeFileName(mailboxItem.UserName, true)));
                    saveFileDialog.InitialDirectory = GlobalSettings.Instance.InitialDirectory;
                    if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                    {
                        // The chosen folder is stored so that the next save dialog starts there.
                        GlobalSettings.Instance.InitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);

                        RecoveryThreadArguments recoveryThreadArguments = new RecoveryThreadArguments();
                        recoveryThreadArguments.ShowDeletedMessages = this.showDeletedMessages;
                        recoveryThreadArguments.RestorePstFileName = saveFileDialog.FileName;
                        // Only the MigrationProcessor and CloudImportProcessor mail types mark the
                        // recovery as a remote connection.
                        recoveryThreadArguments.RemoteConnection = GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.MigrationProcessor ||
                                                                   GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.CloudImportProcessor;
                        recoveryThreadArguments.RecoveryItemList.Add(mailboxItem);

                        RecoveryDlg recoveryDlg = new RecoveryDlg(Resources.RecoveryMailbox, recoveryThreadArguments);
                        // The recovery dialog is modal and owned by this control, so the loop
                        // resumes only after it closes.
                        recoveryDlg.ShowDialog(this);
                    }
                }
            }
        }

        private void OnRecoverMailbox(object sender, EventArgs e)
        {
            try
            {
                RecoverMailbox();
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }
        #endregion

        #region Event Handlers
        private void OnContextMenuStripOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // if right click is not from the keyboard and mouse is not right clicking a row
                // then suppress the menu
                if (!mailboxGridView.KeyboardEvent)
                {
                    // The mouse position is converted to grid client coordinates before the hit
                    // test.
                    Point point = mailboxGridView.PointToClient(Control.MousePosition);
                    DataGridView.HitTestInfo hitTestInfo = mailboxGridView.HitTest(point.X, point.Y);

                    // A negative RowIndex means the click hit a header or empty space below the
                    // rows.
                    if (hitTestInfo.RowIndex < 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnMailboxGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Right-clicking a row that is not selected makes it the only selected row.
                // RecoverMailbox reads SelectedRows, so the menu then acts on the clicked mailbox.
                if (e.RowIndex >= 0 &&
                    e.Button == MouseButtons.Right &&
                    !mailboxGridView.Rows[e.RowIndex].Selected)
                {
                    // Clear the current selection
                    mailboxGridView.ClearSelection();

                    // Select the row under the mouse
                    mailboxGridView.Rows[e.RowIndex].Selected = true;
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnSaveFileDialogFileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Cancelling FileOk keeps the dialog open, so the user must pick a path that
                // passes the write-access check.
                e.Cancel = !ExchangeMailUtil.CheckForWriteAccess(saveFileDialog.FileName);
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnMailboxGridViewSelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (selectionChangeCallback != null)
                {
                    selectionChangeCallback();
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        // Format mailbox size and logon/logoff times for display
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // This column is bound to the Size property, and the cast requires its value to be
                // a boxed ulong.
                if (mailboxGridView.Columns[e.ColumnIndex].Name.Equals(dataGridViewTextBoxColumn1.Name))
                {
                    ulong size = (ulong)e.Value;
                    e.Value = StreamUtil.FormatSize(size);
                }

                if (mailboxGridView.Columns[e.ColumnIndex].Name.Equals("LastLogonTime") ||
                    mailboxGridView.Columns[e.ColumnIndex].Name.Equals("LastLogoffTime"))
                {
                    DateTime date = (DateTime)e.Value;

                    // Not Available
                    DateTime naDate = new DateTime(1601, 1, 1);
                    // Only the Date part is compared with 1 January 1601, so a value such as
                    // 1601-01-01 05:00 also shows the NotAvailable text, as does
                    // DateTime.MinValue.
                    if (date == DateTime.MinValue || date.Date == naDate)
                    {
                        e.Value = Resources.NotAvailable;
                    }
                    else
                    {
                        // Any other value is converted to local time and then formatted with the
                        // resource's date pattern.
                        e.Value = string.Format(Resources.DateTimeFormatNoDay, date.ToLocalTime());
                    }
                }
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        private void OnMailboxGridViewEnter(object sender, EventArgs e)
        {
            try
            {
                // Records the mailbox view as the last one used whenever the grid gains focus.
                GlobalSettings.Instance.LastSelectedView = ExchangeView.Mailbox;
            }
            catch (Exception exception)
            {
                ErrBox.Show(exception);
            }
        }

        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel protectedMailBoxesPanel;
        private System.Windows.Forms.Label protectedMailboxesLabel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem recoverMailboxToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        public MIBELIX.UIControl.CustomDataGridView mailboxGridView;
        private System.Windows.Forms.BindingSource mailboxBindingSource;
        private System.Windows.Forms.DataGridViewImageColumn imageDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn AccountName;
        /// <summary>
        /// OnCellFormatting finds this Size column by its Name.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastLogonTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastLogoffTime;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.protectedMailBoxesPanel = new System.Windows.Forms.Panel();
            this.protectedMailboxesLabel = new System.Windows.Forms.Label();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.recoverMailboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mailboxBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mailboxGridView = new MIBELIX.UIControl.CustomDataGridView();
            this.imageDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.UserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AccountName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalItems = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastLogonTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastLogoffTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.protectedMailBoxesPanel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Mailbox16.gif");
            // 
            // protectedMailBoxesPanel
            // 
            this.protectedMailBoxesPanel.BackgroundImage = MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            resources.ApplyResources(this.protectedMailBoxesPanel, "protectedMailBoxesPanel");
            this.protectedMailBoxesPanel.Controls.Add(this.protectedMailboxesLabel);
            this.protectedMailBoxesPanel.ForeColor = System.Drawing.Color.Black;
            this.protectedMailBoxesPanel.Name = "protectedMailBoxesPanel";
            // 
            // protectedMailboxesLabel
            // 
            this.protectedMailboxesLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.protectedMailboxesLabel, "protectedMailboxesLabel");
            this.protectedMailboxesLabel.ForeColor = System.Drawing.Color.Black;
            this.protectedMailboxesLabel.Name = "protectedMailboxesLabel";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recoverMailboxToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.OnContextMenuStripOpening);
            // 
            // recoverMailboxToolStripMenuItem
            // 
            this.recoverMailboxToolStripMenuItem.Name = "recoverMailboxToolStripMenuItem";
            resources.ApplyResources(this.recoverMailboxToolStripMenuItem, "recoverMailboxToolStripMenuItem");
            this.recoverMailboxToolStripMenuItem.Click += new System.EventHandler(this.OnRecoverMailbox);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "pst";
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveFileDialogFileOk);
            // 
            // mailboxBindingSource
            // 
            this.mailboxBindingSource.DataSource = typeof(MailboxItemCollection);
            // 
            // mailboxGridView
            // 
            this.mailboxGridView.AllowUserToAddRows = false;
            this.mailboxGridView.AllowUserToDeleteRows = false;
            this.mailboxGridView.AllowUserToResizeRows = false;
            this.mailboxGridView.AutoGenerateColumns = false;
            this.mailboxGridView.BackgroundColor = System.Drawing.Color.White;
            this.mailboxGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mailboxGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.mailboxGridView, "mailboxGridView");
            this.mailboxGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.mailboxGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.imageDataGridViewImageColumn,
            this.UserName,
            this.AccountName,
            this.dataGridViewTextBoxColumn1,
            this.TotalItems,
            this.LastLogonTime,
            this.LastLogoffTime});
            this.mailboxGridView.ContextMenuStrip = this.contextMenuStrip;
            this.mailboxGridView.DataSource = this.mailboxBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mailboxGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.mailboxGridView.MultiSelect = false;
            this.mailboxGridView.Name = "mailboxGridView";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mailboxGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.mailboxGridView.RowHeadersVisible = false;
            this.mailboxGridView.RowTemplate.Height = 19;
            this.mailboxGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mailboxGridView.ShowEditingIcon = false;
            this.mailboxGridView.StandardTab = true;
            this.mailboxGridView.Enter += new System.EventHandler(this.OnMailboxGridViewEnter);
            this.mailboxGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnMailboxGridViewCellMouseDown);
            this.mailboxGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.mailboxGridView.SelectionChanged += new System.EventHandler(this.OnMailboxGridViewSelectionChanged);
            // 
            // imageDataGridViewImageColumn
            // 
            resources.ApplyResources(this.imageDataGridViewImageColumn, "imageDataGridViewImageColumn");
            this.imageDataGridViewImageColumn.Image = MIBELIX.UIControl.Properties.Resources.Mailbox16;
            this.imageDataGridViewImageColumn.Name = "imageDataGridViewImageColumn";
            this.imageDataGridViewImageColumn.ReadOnly = true;
            this.imageDataGridViewImageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // UserName
            // 
            this.UserName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UserName.DataPropertyName = "UserName";
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Name = "UserName";
            this.UserName.ReadOnly = true;
            // 
            // AccountName
            // 
            this.AccountName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AccountName.DataPropertyName = "AccountName";
            resources.ApplyResources(this.AccountName, "AccountName");
            this.AccountName.Name = "AccountName";
            this.AccountName.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Size";
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // TotalItems
            // 
            this.TotalItems.DataPropertyName = "TotalItems";
            resources.ApplyResources(this.TotalItems, "TotalItems");
            this.TotalItems.Name = "TotalItems";
            this.TotalItems.ReadOnly = true;
            // 
            // LastLogonTime
            // 
            this.LastLogonTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LastLogonTime.DataPropertyName = "LastLogonTime";
            resources.ApplyResources(this.LastLogonTime, "LastLogonTime");
            this.LastLogonTime.Name = "LastLogonTime";
            this.LastLogonTime.ReadOnly = true;
            // 
            // LastLogoffTime
            // 
            this.LastLogoffTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LastLogoffTime.DataPropertyName = "LastLogoffTime";
            resources.ApplyResources(this.LastLogoffTime, "LastLogoffTime");
            this.LastLogoffTime.Name = "LastLogoffTime";
            this.LastLogoffTime.ReadOnly = true;
            // 
            // MailboxList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.mailboxGridView);
            this.Controls.Add(this.protectedMailBoxesPanel);
            this.Name = "MailboxList";
            this.protectedMailBoxesPanel.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mailboxBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mailboxGridView)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
