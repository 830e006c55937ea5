/*
 * A modal progress dialog mounts a recovery point's volume snapshots and then repairs and connects
 * a storage group and message store, showing each of three stages as a label plus status icon. The
 * two constructors pick between two paths. A first load reads the Exchange information, checks the
 * license, mounts the volumes and hands the information back through a callback. A reload shuts
 * the engine down, dismounts, remounts and runs RepairAndConnect itself. SetCurrentState drives
 * the rows and notifies the owner, and previousState tells the Cancelling case which row to
 * relabel. Cancel only raises a flag and stops the repair thread, and the loading code checks that
 * flag after each blocking call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;

namespace MIBELIX.ExchangeMailControl
{
    public class LoadingDlg : BaseDialogView
    {
        /// <summary>
        /// First-load constructor: isReloaded is false and storageGroup and messageStore stay null.
        /// SetCurrentState runs before stateChangeCallback is assigned, so the initial Default
        /// state is never reported to the owner.
        /// </summary>
        public LoadingDlg(RecoveryPoint recoveryPoint, StateChangeCallbackDelegate stateChangeCallback, ExchangeInfoCallbackDelegate exchangeInfoCallback, DismountVolumesDelegate dismountCallback)
        {
            InitializeComponent();
            SetCurrentState(CurrentState.Default);

            this.recoveryPoint = recoveryPoint;
            this.stateChangeCallback = stateChangeCallback;
            this.exchangeInfoCallback = exchangeInfoCallback;
            this.dismountCallback = dismountCallback;
            this.isReloaded = false;
        }

        /// <summary>
        /// Reload constructor: takes the storage group and message store to repair, but no exchange
        /// info callback. The initial Default state is likewise not reported, because the callback
        /// field is still null at that point.
        /// </summary>
        public LoadingDlg(RecoveryPoint recoveryPoint, StorageGroup storageGroup, MessageStore messageStore, StateChangeCallbackDelegate stateChangeCallback, DismountVolumesDelegate dismountCallback)
        {
            InitializeComponent();
            SetCurrentState(CurrentState.Default);

            this.recoveryPoint = recoveryPoint;
            this.stateChangeCallback = stateChangeCallback;
            this.dismountCallback = dismountCallback;
            this.storageGroup = storageGroup;
            this.messageStore = messageStore;
            this.isReloaded = true;
        }

        /// <summary>
        /// Each read builds a new delegate bound to this instance. Invoking it runs
        /// RepairAndConnect, which updates this dialog's rows and also honours its cancel flag.
        /// </summary>
        internal RepairStorageGroupDelegate RepairDelegate
        {
            get
            {
                return new RepairStorageGroupDelegate(RepairStorageGroup);
            }
        }

        internal ErrorList RepairStorageGroup(StorageGroup storageGroup, MessageStore messageStore)
        {
            return RepairAndConnect(storageGroup, messageStore);
        }

        /// <summary>
        /// Returns false only when the license is EVAL and the image's platform string equals that
        /// one literal. Every other combination, including a non-EVAL license on that platform,
        /// passes.
        /// </summary>
        internal bool CheckImageAndLicense(ExchangeInfo info)
        {
            if (LicenseController.GetBESRLicense() == BESRLicense.EVAL && info._ssrPlatform == "Gardetec System Recovery Server Edition")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The owner is notified before the controls change, and previousState is written last so
        /// that a following Cancelling call can see which stage was running.
        /// </summary>
        private void SetCurrentState(CurrentState currentState)
        {
            if (stateChangeCallback != null)
            {
                stateChangeCallback(currentState);
            }

            // Every case except Cancelling sets all three rows completely, so the result depends
            // only on the new state and not on the order of earlier calls.
            switch (currentState)
            {
                case CurrentState.Default:

                    volumeActionLabel.ForeColor = disabledColor;
                    mountVolumeImagePictureBox.Visible = false;

                    storageActionLabel.ForeColor = disabledColor;
                    storageGroupPictureBox.Visible = false;

                    messageActionLabel.ForeColor = disabledColor;
                    messageStorePictureBox.Visible = false;

                    break;

                case CurrentState.VolumeMounting:

                    volumeActionLabel.ForeColor = enabledColor;
                    mountVolumeImagePictureBox.Image = MIBELIX.UIControl.Properties.Resources.Busy16;
                    mountVolumeImagePictureBox.Visible = true;

                    storageActionLabel.ForeColor = disabledColor;
                    storageGroupPictureBox.Visible = false;

                    messageActionLabel.ForeColor = disabledColor;
                    messageStorePictureBox.Visible = false;

                    break;

                case CurrentState.StorageMounting:

                    volumeActionLabel.ForeColor = enabledColor;
                    mountVolumeImagePictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    mountVolumeImagePictureBox.Visible = true;

                    storageActionLabel.ForeColor = enabledColor;
                    storageGroupPictureBox.Image = MIBELIX.UIControl.Properties.Resources.Busy16;
                    storageGroupPictureBox.Visible = true;

                    messageActionLabel.ForeColor = disabledColor;
                    messageStorePictureBox.Visible = false;

                    break;

                // StorageMounted marks the first two rows done and shows the busy icon on the
                // message store row.
                case CurrentState.StorageMounted:

                    volumeActionLabel.ForeColor = enabledColor;
                    mountVolumeImagePictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    mountVolumeImagePictureBox.Visible = true;

                    storageActionLabel.ForeColor = enabledColor;
                    storageGroupPictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    storageGroupPictureBox.Visible = true;

                    messageActionLabel.ForeColor = enabledColor;
                    messageStorePictureBox.Image = MIBELIX.UIControl.Properties.Resources.Busy16;
                    messageStorePictureBox.Visible = true;

                    break;

                case CurrentState.MessageStoreMounted:

                    volumeActionLabel.ForeColor = enabledColor;
                    mountVolumeImagePictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    mountVolumeImagePictureBox.Visible = true;

                    storageActionLabel.ForeColor = enabledColor;
                    storageGroupPictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    storageGroupPictureBox.Visible = true;

                    messageActionLabel.ForeColor = enabledColor;
                    messageStorePictureBox.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    messageStorePictureBox.Visible = true;

                    break;

                // Only the text of the row that was in progress changes; its colours and icons
                // stay as they were. For example, cancelling during StorageMounting relabels only
                // storageActionLabel. From Default or MessageStoreMounted nothing visible changes.
                case CurrentState.Cancelling:

                    switch (previousState)
                    {
                        case CurrentState.VolumeMounting:
                            volumeActionLabel.Text = MIBELIX.UIControl.Properties.Resources.Cancelling;
                            break;

                        case CurrentState.StorageMounting:
                            storageActionLabel.Text = MIBELIX.UIControl.Properties.Resources.Cancelling;
                            break;

                        case CurrentState.StorageMounted:
                            messageActionLabel.Text = MIBELIX.UIControl.Properties.Resources.Cancelling;
                            break;
                    }

                    break;
            }

            previousState = currentState;
        }

        /// <summary>
        /// The OK button is hidden because the dialog closes itself when loading ends, which leaves
        /// Cancel as the only button the user can press.
        /// </summary>
        protected override void Localize()
        {
            mountVolumeImagePictureBox.Size = new Size(16, 16);
            storageGroupPictureBox.Size = new Size(16, 16);
            messageStorePictureBox.Size = new Size(16, 16);

            okButton.Visible = false;
            okButton.Text = MIBELIX.UIControl.Properties.Resources.OKText;
            cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CancelText;
        }

        /// <summary>
        /// Only the colour fields are swapped here. The label foregrounds pick them up the next
        /// time SetCurrentState runs, giving white for active rows and lime for inactive ones on
        /// black.
        /// </summary>
        protected override void HighContrast()
        {
            this.BackColor = Color.Black;
            volumeActionLabel.BackColor = Color.Black;
            storageActionLabel.BackColor = Color.Black;
            messageActionLabel.BackColor = Color.Black;

            enabledColor = Color.White;
            disabledColor = Color.Lime;
        }

        /// <summary>
        /// Perform the setup tasks.
        /// <para>
        /// Returns the result of the repair.
        /// </para>
        /// </summary>
        private ErrorList RepairAndConnect(StorageGroup storageGroup, MessageStore messageStore)
        {
            // Cancellation is checked before any repair work starts, and the engine is shut down
            // using the mail type currently stored in the global settings.
            if (isCancelled)
            {
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return ErrorList.Cancelled;
            }
            SetCurrentState(CurrentState.StorageMounting);

            recoveryPoint.IsDirty = true;
            // The version string is split on spaces and its second token is parsed as a Version.
            // For example, a value like "X 6.5" gives Major 6, which shows an error and returns
            // Cancelled. A string with fewer than two tokens skips this check.
            string[] strings = recoveryPoint.ExchangeInformationFile._exchangeVersion.Split(' ');
            if(strings.Length>=2)
            {
                Version currentV = new Version(strings[1]);
                if(currentV.Major==6)
                {
                    ErrorDlg.ShowErrorDlg(ErrorList.SBSVistaNotSupported);
                    return ErrorList.Cancelled;
                }
            }
            // Run blocks until the repair thread returns. The mail type it reports is stored
            // globally before the cancel check, so every ShutdownEngine call below uses that type.
            LoginInformation info = ExchangeRepairThreadManager.Run(recoveryPoint, storageGroup, messageStore);
            GlobalSettings.Instance.ExchangeMailType = info.ExchangeMailType;
            // A cancel pressed while Run was blocking is only seen here, after it returns.
            if (isCancelled)
            {
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return ErrorList.Cancelled;
            }

            // An initialisation failure is returned unchanged. Any nonzero RepairResult maps to
            // ExchangeRepairFailure instead. A value of -2 shows a message naming the store's
            // caption. Other values show an error only when the network is reachable, and
            // otherwise return the failure without showing anything.
            if (info.InitResult != ErrorList.Success)
            {
                ErrorDlg.ShowErrorDlg(info.InitResult);
                ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                return info.InitResult;
            }
            else if (info.RepairResult != 0)
            {
                if (info.RepairResult == -2)
                {
                    string message = string.Format(MIBELIX.UIControl.Properties.Resources.StmError, messageStore._caption);
                    ErrBox.Show(MIBELIX.UIControl.Properties.Resources.ProductName, message);
                }
                else
                {
                    if (ExchangeMailUtil.IsNetworkAccessible())
                    {
                        string message = string.Format(MIBELIX.UIControl.Properties.Resources.PrepareFailed, messageStore._caption);
                        ErrorDlg.ShowErrorDlg(ErrorList.ExchangeRepairFailure, message, info.RepairResult);
                    }
                }
                return ErrorList.ExchangeRepairFailure;
            }

            // Both states are applied back to back, so the rows end with all three green checks.
            SetCurrentState(CurrentState.StorageMounted);
            SetCurrentState(CurrentState.MessageStoreMounted);
            return ErrorList.Success;
        }

        /// <summary>
        /// Runs on the UI thread when the Shown event fires. DialogResult begins as Cancel and
        /// becomes OK only on the final line of the try, so every early Close reports Cancel.
        /// </summary>
        private void OnLoadingDlgShown(object sender, EventArgs e)
        {
            try
            {
                // This dialog must show as a modal, so we'll set
                // its dialog result to 'Cancel'.
                DialogResult = DialogResult.Cancel;
                SetCurrentState(CurrentState.VolumeMounting);

                // Update the UI.
                Application.DoEvents();

                MountError error;
                // First-load path: read the Exchange information, check the license, mount the
                // volumes, and hand the information to the caller. RepairAndConnect is not run on
                // this path.
                if(!isReloaded)
                {
                    try
                    {
                        // get exchange information
                        if (recoveryPoint.GetExchangeInfo(out error) == null)
                        {
                            // When no information comes back, the specific mount failures are
                            // reported if any files failed. Otherwise a generic missing-file error
                            // is shown.
                            if (error != null && error.FailedFileAndDate.Count > 0)
                            {
                                UIControlUtil.ReportMountOperationsFailure(error);
                            }
                            else
                            {
                                ErrorDlg.ShowErrorDlg(ErrorList.ExchangeInfoFileMissig);
                            }
                            Close();
                            return;
                        }

                        // Volumes mounted while reading the information are dismounted before the
                        // dialog closes.
                        if (!CheckImageAndLicense(recoveryPoint.ExchangeInformationFile))
                        {
                            ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, MIBELIX.UIControl.Properties.Resources.SBSLicenseFullImage);
                            recoveryPoint.DismountAll();
                            Close();
                            return;
                        }

                        // mount volume snapshots
                        error = recoveryPoint.MountAll();
                        // Mounting counts as successful only for a non-null result with an empty
                        // FailedFileAndDate. A null result or any failed file goes to the else
                        // branch.
                        if (error != null && error.FailedFileAndDate.Count == 0)
                        {
                            // A cancel raised during MountAll closes the dialog with the Cancel
                            // result set at the start.
                            if (isCancelled)
                            {
                                SetCurrentState(CurrentState.VolumeMounting);
                                Close();
                                return;
                            }
                            else if (exchangeInfoCallback != null)
                            {
                                // The mounted recovery point's information is passed back to the
                                // owner, and the dialog then falls through to the OK result.
                                exchangeInfoCallback(recoveryPoint.ExchangeInformationFile);
                            }
                        }
                        else
                        {
                            UIControlUtil.ReportMountOperationsFailure(error);
                            Close();
                            return;
                        }
                    }
                    catch (OutOfDrivesException n)
                    {
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        DebugController.OutputDebugInfo(n.ToString());

                        if (!isCancelled)
                        {
                            ErrorDlg.ShowErrorDlg(ErrorList.OutOfDrives);
                            Close();
                            return;
                        }
                    }
                    catch (PathMappingException mappingException)
                    {
                        // The volume name is read from the exception's Data entry under "volume",
                        // and it is null if that entry is missing or not a string.
                        ErrorDlg.ShowErrorDlg(ErrorList.VolumeMountFailed, mappingException.Data["volume"] as String);
                        return;

                    }
                    catch (Exception exception)
                    {
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        if (!isCancelled)
                        {
                            ErrorDlg.ShowErrorDlg(ErrorList.UnknownError, exception.Message);
                            Close();
                            return;
                        }
                    }
                }
                else
                {
                    // shut down the exchange engine first as the message store is already mounted
                    try
                    {
                        // The engine is shut down and the volumes dismounted before remounting.
                        // The owner hears about the dismount through its callback before MountAll
                        // runs.
                        ExchangeEngine.Instance.ShutdownEngine(GlobalSettings.Instance.ExchangeMailType);
                        recoveryPoint.DismountAll();
                        if (dismountCallback != null)
                        {
                            dismountCallback();
                        }
                        // mount volume snapshots
                        error = recoveryPoint.MountAll();
                        if (error != null && error.FailedFileAndDate.Count == 0)
                        {
                            // The repair runs synchronously on the UI thread. Any non-Success
                            // result, including Cancelled, closes the dialog with the Cancel
                            // result.
                            if (RepairAndConnect(storageGroup, messageStore) != ErrorList.Success)
                            {
                                Close();
                                return;
                            }
                        }
                        else
                        {
                            // A failed remount on this path closes the dialog without showing the
                            // mount failures.
                            Close();
                            return;
                        }
                    }
                    catch (PathMappingException mappingException)
                    {
                        ErrorDlg.ShowErrorDlg(ErrorList.VolumeMountFailed, mappingException.Data["volume"] as String);
                        return;

                    }
                    catch (Exception exception)
                    {
                        if (!isCancelled)
                        {
                            ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, exception.Message);
                            Close();
                            return;
                        }
                    }
                }

                // Reached only after every step of the chosen path has completed.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch(Exception ex)
            {
                // Any exception not handled above is shown in a message box.
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// The flag is set before the UI changes and the thread is stopped. RepairAndConnect and
        /// the Shown handler read it only after their blocking calls return, so cancellation takes
        /// effect at those checkpoints. The finally block restores the cursor even if Stop throws.
        /// </summary>
        protected override void OnCancelClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                isCancelled = true;
                SetCurrentState(CurrentState.Cancelling);

                // Cancel the thread.
                ExchangeRepairThreadManager.Stop();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the designer-created components before the base dialog cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// storageGroup and messageStore are set only by the reload constructor. isCancelled is set
        /// only by OnCancelClick and is never reset, so a cancel lasts for the dialog's lifetime.
        /// </summary>
        private RecoveryPoint recoveryPoint = null;
        private StorageGroup storageGroup = null;
        private MessageStore messageStore = null;
        private Boolean isCancelled = false;
        private Boolean isReloaded = false;
        private StateChangeCallbackDelegate stateChangeCallback = null;
        private ExchangeInfoCallbackDelegate exchangeInfoCallback = null;
        private DismountVolumesDelegate dismountCallback = null;

        /// <summary>
        /// Read by the Cancelling case to know which row was active. The colours hold
        /// normal-contrast defaults until HighContrast replaces them.
        /// </summary>
        private CurrentState previousState = CurrentState.Default;
        private Color disabledColor = Color.Gray;
        private Color enabledColor = Color.Black;

        #region Component Designer generated code
        private IContainer components = null;
        private System.Windows.Forms.Label volumeActionLabel;
        private System.Windows.Forms.Label storageActionLabel;
        private System.Windows.Forms.Label messageActionLabel;
        private System.Windows.Forms.PictureBox mountVolumeImagePictureBox;
        private System.Windows.Forms.PictureBox messageStorePictureBox;
        private System.Windows.Forms.PictureBox storageGroupPictureBox;

        /// <summary>
        /// Designer layout that loads control positions and text from resources. ControlBox is off,
        /// which leaves Cancel as the user's way out, and Shown is wired to OnLoadingDlgShown so
        /// that loading starts once the dialog is visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingDlg));
            this.volumeActionLabel = new System.Windows.Forms.Label();
            this.storageActionLabel = new System.Windows.Forms.Label();
            this.messageActionLabel = new System.Windows.Forms.Label();
            this.mountVolumeImagePictureBox = new System.Windows.Forms.PictureBox();
            this.messageStorePictureBox = new System.Windows.Forms.PictureBox();
            this.storageGroupPictureBox = new System.Windows.Forms.PictureBox();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mountVolumeImagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageStorePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.storageGroupPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // volumeActionLabel
            // 
            resources.ApplyResources(this.volumeActionLabel, "volumeActionLabel");
            this.volumeActionLabel.BackColor = System.Drawing.Color.White;
            this.volumeActionLabel.Name = "volumeActionLabel";
            // 
            // storageActionLabel
            // 
            resources.ApplyResources(this.storageActionLabel, "storageActionLabel");
            this.storageActionLabel.BackColor = System.Drawing.Color.White;
            this.storageActionLabel.ForeColor = System.Drawing.Color.Gray;
            this.storageActionLabel.Name = "storageActionLabel";
            // 
            // messageActionLabel
            // 
            resources.ApplyResources(this.messageActionLabel, "messageActionLabel");
            this.messageActionLabel.BackColor = System.Drawing.Color.White;
            this.messageActionLabel.ForeColor = System.Drawing.Color.Gray;
            this.messageActionLabel.Name = "messageActionLabel";
            // 
            // mountVolumeImagePictureBox
            // 
            resources.ApplyResources(this.mountVolumeImagePictureBox, "mountVolumeImagePictureBox");
            this.mountVolumeImagePictureBox.Name = "mountVolumeImagePictureBox";
            this.mountVolumeImagePictureBox.TabStop = false;
            // 
            // messageStorePictureBox
            // 
            resources.ApplyResources(this.messageStorePictureBox, "messageStorePictureBox");
            this.messageStorePictureBox.Name = "messageStorePictureBox";
            this.messageStorePictureBox.TabStop = false;
            // 
            // storageGroupPictureBox
            // 
            resources.ApplyResources(this.storageGroupPictureBox, "storageGroupPictureBox");
            this.storageGroupPictureBox.Name = "storageGroupPictureBox";
            this.storageGroupPictureBox.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.storageGroupPictureBox);
            this.Controls.Add(this.messageStorePictureBox);
            this.Controls.Add(this.mountVolumeImagePictureBox);
            this.Controls.Add(this.messageActionLabel);
            this.Controls.Add(this.storageActionLabel);
            this.Controls.Add(this.volumeActionLabel);
            this.Name = "LoadingDlg";
            this.Shown += new System.EventHandler(this.OnLoadingDlgShown);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.volumeActionLabel, 0);
            this.Controls.SetChildIndex(this.storageActionLabel, 0);
            this.Controls.SetChildIndex(this.messageActionLabel, 0);
            this.Controls.SetChildIndex(this.mountVolumeImagePictureBox, 0);
            this.Controls.SetChildIndex(this.messageStorePictureBox, 0);
            this.Controls.SetChildIndex(this.storageGroupPictureBox, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mountVolumeImagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageStorePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.storageGroupPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
