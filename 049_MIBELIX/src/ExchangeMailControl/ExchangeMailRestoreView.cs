/*
 * Hosts the Exchange restore screen, which has a storage-group drop-down, a message-store
 * drop-down filtered by the chosen group, a nested mailbox/folder/message viewer and a Recover
 * menu. SetRecoveryPoint closes any previous session, dismounts the old recovery point and shows a
 * loading dialog that delivers storage groups through ExchangeInfoCallback. Filling the group list
 * selects its first entry, which fills the store list and selects that list's first entry. That
 * selection opens the store through a new loading dialog if the recovery point is dirty, or
 * through the repair delegate taken from the first dialog otherwise. The two last-index fields
 * keep both handlers from re-running for an unchanged selection, and they are reset to -1 whenever
 * a list is cleared or a load fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using ShimLibrary;
using UI.Controls;

namespace MIBELIX.ExchangeMailControl
{
    public partial class ExchangeMailRestoreView : BaseRestoreView
    {
        #region Data members

        /// <summary>
        /// -1 means no selection has been handled yet. The change handlers compare this with
        /// SelectedIndex, so setting the same index again does nothing, and resetting to -1 lets
        /// the same entry be processed again.
        /// </summary>
        private int lastStorageGroupIndex = -1;
        private int lastMessageStoreIndex = -1;
        /// <summary>
        /// Cleared for each new recovery point; when true, a failed repair also shuts the engine
        /// down and dismounts the recovery point.
        /// </summary>
        private bool isRecoveryPointLoaded;
        /// <summary>
        /// Taken from the loading dialog built in SetRecoveryPoint, and called with the selected
        /// group and store when the recovery point is not dirty.
        /// </summary>
        private RepairStorageGroupDelegate repairStorageGroup;
        private RecoveryPoint recoveryPoint;
        /// <summary>
        /// Optional hook run before the recovery point's own DismountAll, both when the point is
        /// replaced and after a failed repair; it is also handed to every loading dialog.
        /// </summary>
        private DismountVolumesDelegate dismountCallback;

        #endregion Data members

        #region Construction

        /// <summary>
        /// Wires mailbox-list selection changes to the Recover button and gives the engine
        /// singleton this view's yes/no prompt for its RunTime2005SP1 hook.
        /// </summary>
        public ExchangeMailRestoreView()
        {
            InitializeComponent();

            this.restoreMailViewer.mailBoxList.SelectionChangeCallback = SelectionChangeCallback;

            ExchangeEngine.Instance.RunTime2005SP1 = RunTime2005SP1;

        }

        #endregion Construction

        #region Public Methods

        public DismountVolumesDelegate DismountCallback
        {
            get { return dismountCallback; }
            set { dismountCallback = value; }
        }

        public bool HideReadingPane
        {
            get { return restoreMailViewer.mailboxViewer.HideReadingPane; }
            set { restoreMailViewer.mailboxViewer.HideReadingPane = value; }
        }

        /// <summary>
        /// The setter does nothing under a designer host, so the designer never reaches the child
        /// viewers. Otherwise it gives the flag to both the mailbox list and the mailbox viewer
        /// before refreshing the messages; the getter reads only the viewer's copy.
        /// </summary>
        public bool ShowDeletedMessages
        {
            get { return restoreMailViewer.mailboxViewer.ShowDeletedMessages; }
            set
            {
                if (!DesignModeDetected())
                {
                    restoreMailViewer.mailBoxList.ShowDeletedMessages = value;
                    restoreMailViewer.mailboxViewer.ShowDeletedMessages = value;
                    restoreMailViewer.mailboxViewer.RefreshMessageList();
                }
            }
        }

        /// <summary>
        /// Asks the user a yes/no question, with this view as owner, and returns the answer to the
        /// engine.
        /// </summary>
        private DialogResult RunTime2005SP1()
        {
          return MsgBox.Show(this, Resources.MissingVCSP1x64Prompt, 
            Resources.MissingVCSP1x64Caption, 
            MessageBoxButtons.YesNo);
        }

        /// <summary>
        /// Rebuilds the storage-group list from the engine info passed in by the loading dialog.
        /// Clearing both lists first sets the guards to -1, so selecting index 0 afterwards always
        /// runs the storage-group handler. An empty result reports StorageGroupMessageStoreMissing
        /// instead.
        /// </summary>
        public void ExchangeInfoCallback(ExchangeInfo exchInfo)
        {
            ClearStorageGroupList();
            ClearMessageStoreList();
            // The images' original paths, which the stores' file names are mapped through (read
            // in once; the files view reads them too, but it may not have been shown yet).
            recoveryPoint.UpdateDriveInfoUsingSerialNumbers();

            foreach (StorageGroup storageGroup in exchInfo._storageGroups)
            {
                storageGroupComboBox.Items.Add(storageGroup);
            }

            if (storageGroupComboBox.Items.Count > 0)
            {
                storageGroupComboBox.SelectedIndex = 0;
            }
            else
            {
                StateChangeCallback(CurrentState.StorageGroupMessageStoreMissing);
            }
        }

        /// <summary>
        /// Detects a designer by asking this component for an IDesignerHost service; it is virtual
        /// so subclasses can replace the check.
        /// </summary>
        protected virtual bool DesignModeDetected()
        {
            IDesignerHost host =
                                (IDesignerHost)
                                (this.GetService(typeof(IDesignerHost)));
            if (host != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These three pass straight through to the message list inside the nested viewer.
        /// </summary>
        public void RecoverEmail()
        {
            this.restoreMailViewer.mailboxViewer.mailViewer.messageList.RecoverEmail();
        }

        public void ViewMessageInOutlook()
        {
            this.restoreMailViewer.mailboxViewer.mailViewer.messageList.ViewMessageInOutlook();
        }

        public void ForwardMessages()
        {
            this.restoreMailViewer.mailboxViewer.mailViewer.messageList.ForwardMessages();
        }

        private void ClearStorageGroupList()
        {
            lastStorageGroupIndex = -1;
            storageGroupComboBox.Items.Clear();
        }

        private void ClearMessageStoreList()
        {
            lastMessageStoreIndex = -1;
            messageStoreComboBox.Items.Clear();
        }

        /// <summary>
        /// Stops the viewer's worker threads before clearing it, then empties both drop-downs. The
        /// engine is shut down for the current mail type before that type is set to Undefined,
        /// because the shutdown call needs the old value.
        /// </summary>
        public override void Close()
        {
            restoreMailViewer.StopAllThreads();
            restoreMailViewer.ClearAll();

            ClearStorageGroupList();
            ClearMessageStoreList();
            ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);

            GlobalSettings.Instance.ExchangeMailType = ExchangeMailType.Undefined;
        }

        /// <summary>
        /// Points both child lists at the new state callback, then ends the current session with
        /// Close; if an earlier recovery point exists, it runs the dismount hook and dismounts that
        /// point. The new point is stored before the loading dialog is built, because
        /// ExchangeInfoCallback, which is passed to that dialog, reads this.recoveryPoint. Returns
        /// the dialog's result.
        /// </summary>
        public DialogResult SetRecoveryPoint(StateChangeCallbackDelegate stateChangeCallback, RecoveryPoint recoveryPoint)
        {
            this.restoreMailViewer.mailboxViewer.mailViewer.messageList.StateChangeCallback = stateChangeCallback;
            this.restoreMailViewer.mailBoxList.StateChangeCallback = stateChangeCallback;
            Close();

            if (this.recoveryPoint != null)
            {
                if (DismountCallback != null)
                {
                    DismountCallback();
                }

                this.recoveryPoint.DismountAll();
            }

            this.StateChangeCallback = stateChangeCallback;
            this.recoveryPoint = recoveryPoint;

            LoadingDlg loadingDlg = new LoadingDlg(this.recoveryPoint, stateChangeCallback,
                                                   ExchangeInfoCallback, DismountCallback);
            loadingDlg.StartPosition = FormStartPosition.CenterParent;

            // Kept for later store selections on this recovery point.
            repairStorageGroup = loadingDlg.RepairDelegate;
            isRecoveryPointLoaded = false;

            return loadingDlg.ShowDialog(this);
        }

        private void SelectionChangeCallback()
        {
            // Recover is enabled only while at least one mailbox row is selected.
            recoverToolStripDropDownButton.Enabled = (restoreMailViewer.mailBoxList.mailboxGridView.SelectedRows.Count > 0);
        }

        /// <summary>
        /// Message needs exactly one selected message row. Folder needs a selected node that has a
        /// parent, so top-level nodes leave it disabled. Mailbox needs any selected mailbox row.
        /// </summary>
        public void EnableToolStripMenuItems()
        {
            messageToolStripMenuItem.Enabled = (restoreMailViewer.mailboxViewer.mailViewer.messageList.dataGridView.SelectedRows.Count == 1);
            folderToolStripMenuItem.Enabled = (restoreMailViewer.mailboxViewer.folderList.folderTreeView.SelectedNode != null) && restoreMailViewer.mailboxViewer.folderList.folderTreeView.SelectedNode.Parent != null;
            mailBoxToolStripMenuItem.Enabled = (restoreMailViewer.mailBoxList.mailboxGridView.SelectedRows.Count > 0);
        }

        /// <summary>
        /// These two report whether the message list's open and forward threads are still busy.
        /// </summary>
        public bool IsOpenMessagesThreadBusy()
        {
            return restoreMailViewer.mailboxViewer.mailViewer.messageList.openMessagesThread.IsBusy;
        }

        public bool IsForwardMessagesThreadBusy()
        {
            return restoreMailViewer.mailboxViewer.mailViewer.messageList.forwardMessagesThread.IsBusy;
        }

        #endregion Public Methods

        #region Private Methods - Events

        /// <summary>
        /// Runs only when the index differs from the last one handled. The guard is updated before
        /// the null check, so a selected item that is not a StorageGroup is not retried at the same
        /// index. For a new group it stops and clears the viewer, lists the group's stores and
        /// selects the first, which triggers the message-store handler.
        /// </summary>
        private void OnStorageGroupComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (storageGroupComboBox.SelectedIndex != lastStorageGroupIndex)
                {
                    lastStorageGroupIndex = storageGroupComboBox.SelectedIndex;

                    StorageGroup sg = storageGroupComboBox.SelectedItem as StorageGroup;
                    if (sg == null)
                    {
                        return;
                    }

                    restoreMailViewer.StopAllThreads();
                    restoreMailViewer.ClearAll();

                    ClearMessageStoreList();

                    foreach (MessageStore mdb in sg._messageStores)
                    {
                        // A store is listed only if it is marked valid and its file name maps to a
                        // non-empty path in the recovery point. For example, of three stores where
                        // one is invalid and one maps to an empty path, just one is listed.
                        if (mdb._isValid && !string.IsNullOrEmpty(recoveryPoint.MapPath(mdb._filename, false)))
                        {
                            messageStoreComboBox.Items.Add(mdb);
                        }
                    }

                    if (messageStoreComboBox.Items.Count > 0)
                    {
                        messageStoreComboBox.SelectedIndex = 0;
                    }
                }
            } 
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }
        
        /// <summary>
        /// Opens the selected store. The viewer is cleared before the null check, so the previous
        /// store's mailboxes disappear even when no valid selection remains.
        /// </summary>
        private void OnMessageStoreComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (messageStoreComboBox.SelectedIndex != lastMessageStoreIndex)
                {
                    lastMessageStoreIndex = messageStoreComboBox.SelectedIndex;

                    restoreMailViewer.StopAllThreads();
                    restoreMailViewer.ClearAll();

                    StorageGroup sg = storageGroupComboBox.SelectedItem as StorageGroup;
                    MessageStore mdb = messageStoreComboBox.SelectedItem as MessageStore;
                    if (sg == null || mdb == null)
                    {
                        return;
                    }

                    // For these two mail types, the chosen store's log path and prefix are written
                    // onto the shared StorageGroup object before the store is opened.
                    if ((GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.EdbFile)
                  || GlobalSettings.Instance.ExchangeMailType == ExchangeMailType.Exchange2007EdbImOut)
                    {
                        sg._logPath = mdb._logPath;
                        sg._logPrefix = mdb._logPrefix;
                    }

                    // A dirty point is reopened through a new loading dialog for this group and
                    // store. OK fills the mailbox list. Any other result resets both guards so
                    // that reselecting reruns the handlers, keeps the point dirty and reports the
                    // store missing.
                    if (recoveryPoint.IsDirty)
                    {
                        Form loadingDlg = new LoadingDlg(this.recoveryPoint, sg, mdb, StateChangeCallback,
                                                        DismountCallback);
                        loadingDlg.StartPosition = FormStartPosition.CenterParent;
                        if (loadingDlg.ShowDialog(this) == DialogResult.OK)
                        {
                            restoreMailViewer.mailBoxList.AddMailboxes();
                        }
                        else
                        {
                            lastMessageStoreIndex = -1;
                            lastStorageGroupIndex = -1;

                            recoveryPoint.IsDirty = true;
                            StateChangeCallback(CurrentState.StorageGroupMessageStoreMissing);
                        }
                    }
                    else
                    {
                        // A clean point uses the repair delegate; if there is no delegate, nothing
                        // is loaded.
                        if (repairStorageGroup != null)
                        {
                            // On failure the point is marked dirty, so the next selection goes
                            // through a loading dialog, and both guards are reset.
                            // DefaultPSTMissing also empties both lists. An already loaded point
                            // does the same and, in addition, shuts down the engine and dismounts
                            // everything.
                            ErrorList result = repairStorageGroup(sg, mdb);
                            if (result != ErrorList.NoError)
                            {
                                recoveryPoint.IsDirty = true;
                                StateChangeCallback(CurrentState.StorageGroupMessageStoreMissing);
                                lastStorageGroupIndex = -1;
                                lastMessageStoreIndex = -1;

                                if (result == ErrorList.DefaultPSTMissing)
                                {
                                    ClearStorageGroupList();
                                    ClearMessageStoreList();
                                }

                                if (isRecoveryPointLoaded)
                                {
                                    ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);

                                    if (DismountCallback != null)
                                    {
                                        DismountCallback();
                                    }

                                    recoveryPoint.DismountAll();

                                    ClearStorageGroupList();
                                    ClearMessageStoreList();
                                }
                            }
                            else
                            {
                                restoreMailViewer.mailBoxList.AddMailboxes();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Each Recover menu item forwards to the matching child viewer, and any exception is shown
        /// in an error box rather than leaving the event.
        /// </summary>
        private void OnMailboxToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                restoreMailViewer.mailBoxList.RecoverMailbox();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnFolderToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                restoreMailViewer.mailboxViewer.folderList.RecoverFolder();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnMessageToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.restoreMailViewer.mailboxViewer.mailViewer.messageList.RecoverEmail();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnExchangeMailRestoreViewLoad(object sender, EventArgs e)
        {
            try
            {
                // Nothing is selected yet, so the Recover button starts disabled.
                SelectionChangeCallback();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Enablement is recomputed each time the drop-down opens, so it always matches the current
        /// selections.
        /// </summary>
        private void OnRecoverToolStripOpening(object sender, EventArgs e)
        {
            try
            {
                EnableToolStripMenuItems();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion Private Methods - Events

        #region

        /// <summary>
        /// Disposes the designer container, if one exists, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExchangeMailRestoreView));
            this.storageGroupLabel = new System.Windows.Forms.Label();
            this.storageGroupComboBox = new System.Windows.Forms.ComboBox();
            this.messageStoreLabel = new System.Windows.Forms.Label();
            this.messageStoreComboBox = new System.Windows.Forms.ComboBox();
            this.upperPanel = new System.Windows.Forms.Panel();
            this.exchangeMailRestoreToolStrip = new System.Windows.Forms.ToolStrip();
            this.recoverToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.mailBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.folderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreMailViewer = new RestoreMailViewer();
            this.upperPanel.SuspendLayout();
            this.exchangeMailRestoreToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // storageGroupLabel
            // 
            this.storageGroupLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.storageGroupLabel, "storageGroupLabel");
            this.storageGroupLabel.MinimumSize = new System.Drawing.Size(0, 15);
            this.storageGroupLabel.Name = "storageGroupLabel";
            // 
            // storageGroupComboBox
            // 
            this.storageGroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.storageGroupComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.storageGroupComboBox, "storageGroupComboBox");
            this.storageGroupComboBox.Name = "storageGroupComboBox";
            this.storageGroupComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStorageGroupComboBoxSelectedIndexChanged);
            // 
            // messageStoreLabel
            // 
            resources.ApplyResources(this.messageStoreLabel, "messageStoreLabel");
            this.messageStoreLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageStoreLabel.MinimumSize = new System.Drawing.Size(0, 15);
            this.messageStoreLabel.Name = "messageStoreLabel";
            // 
            // messageStoreComboBox
            // 
            this.messageStoreComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.messageStoreComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.messageStoreComboBox, "messageStoreComboBox");
            this.messageStoreComboBox.Name = "messageStoreComboBox";
            this.messageStoreComboBox.SelectedIndexChanged += new System.EventHandler(this.OnMessageStoreComboBoxSelectedIndexChanged);
            // 
            // upperPanel
            // 
            this.upperPanel.BackColor = System.Drawing.SystemColors.Control;
            this.upperPanel.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.upperPanel.Controls.Add(this.storageGroupLabel);
            this.upperPanel.Controls.Add(this.storageGroupComboBox);
            this.upperPanel.Controls.Add(this.exchangeMailRestoreToolStrip);
            this.upperPanel.Controls.Add(this.messageStoreLabel);
            this.upperPanel.Controls.Add(this.messageStoreComboBox);
            resources.ApplyResources(this.upperPanel, "upperPanel");
            this.upperPanel.Name = "upperPanel";
            // 
            // exchangeMailRestoreToolStrip
            // 
            resources.ApplyResources(this.exchangeMailRestoreToolStrip, "exchangeMailRestoreToolStrip");
            this.exchangeMailRestoreToolStrip.BackColor = System.Drawing.SystemColors.Control;
            this.exchangeMailRestoreToolStrip.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.exchangeMailRestoreToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.exchangeMailRestoreToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.exchangeMailRestoreToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.recoverToolStripDropDownButton});
            this.exchangeMailRestoreToolStrip.Name = "exchangeMailRestoreToolStrip";
            this.exchangeMailRestoreToolStrip.TabStop = true;
            // 
            // recoverToolStripDropDownButton
            // 
            this.recoverToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mailBoxToolStripMenuItem,
            this.folderToolStripMenuItem,
            this.messageToolStripMenuItem});
            resources.ApplyResources(this.recoverToolStripDropDownButton, "recoverToolStripDropDownButton");
            this.recoverToolStripDropDownButton.Image = global::MIBELIX.UIControl.Properties.Resources.Restore16;
            this.recoverToolStripDropDownButton.Name = "recoverToolStripDropDownButton";
            this.recoverToolStripDropDownButton.DropDownOpening += new System.EventHandler(this.OnRecoverToolStripOpening);
            // 
            // mailBoxToolStripMenuItem
            // 
            this.mailBoxToolStripMenuItem.Name = "mailBoxToolStripMenuItem";
            resources.ApplyResources(this.mailBoxToolStripMenuItem, "mailBoxToolStripMenuItem");
            this.mailBoxToolStripMenuItem.Click += new System.EventHandler(this.OnMailboxToolStripMenuItemClick);
            // 
            // folderToolStripMenuItem
            // 
            this.folderToolStripMenuItem.Name = "folderToolStripMenuItem";
            resources.ApplyResources(this.folderToolStripMenuItem, "folderToolStripMenuItem");
            this.folderToolStripMenuItem.Click += new System.EventHandler(this.OnFolderToolStripMenuItemClick);
            // 
            // messageToolStripMenuItem
            // 
            this.messageToolStripMenuItem.Name = "messageToolStripMenuItem";
            resources.ApplyResources(this.messageToolStripMenuItem, "messageToolStripMenuItem");
            this.messageToolStripMenuItem.Click += new System.EventHandler(this.OnMessageToolStripMenuItemClick);
            // 
            // restoreMailViewer
            // 
            this.restoreMailViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            resources.ApplyResources(this.restoreMailViewer, "restoreMailViewer");
            this.restoreMailViewer.Name = "restoreMailViewer";
            // 
            // ExchangeMailRestoreView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.restoreMailViewer);
            this.Controls.Add(this.upperPanel);
            this.Name = "ExchangeMailRestoreView";
            this.Load += new System.EventHandler(this.OnExchangeMailRestoreViewLoad);
            this.upperPanel.ResumeLayout(false);
            this.upperPanel.PerformLayout();
            this.exchangeMailRestoreToolStrip.ResumeLayout(false);
            this.exchangeMailRestoreToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
