/*
 * Runs the creation of a custom recovery disk as a chain of asynchronous steps on an
 * SreApiWrapper, showing status text and a progress bar. Loading the form calls StartWork, which
 * opens a session. From then on each completion event lands in a handler that updates the label,
 * records the step in m_currentOperationStatus and starts the next call: plugins and drivers,
 * driver info, saving, then either the LOR install or the write to media, and finally closing the
 * session. Events may come from another thread, so every handler first re-invokes itself on the UI
 * thread. A queue of pending drivers and two flags carry state between handlers, and most failures
 * funnel into AbandonSession.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Management;
using System.Runtime.InteropServices;
using UI.Forms;

namespace VPro.GaldaLia
{
    public partial class DlgCustomSrdProgress : BaseDialog
    {
        /// <summary>
        /// Set once mining finishes or direct injection starts. Until then OnDriverInjectionDone
        /// ignores completions, so only the one-by-one drain of the driver queue advances the
        /// chain.
        /// </summary>
        bool m_bReadyToInjectUserDrivers = false;

        /// <summary>
        /// Queue of drivers injected one at a time from their INF location. Each step removes index
        /// 0 and injects it, and the next DriverInjectionDone pops the following one, so an empty
        /// list means the driver phase is finished.
        /// </summary>
        List<DriverItem> m_userSelectedDriversToInject = new List<DriverItem>();

        /// <summary>
        /// Plain accessor. The handlers below record their step on
        /// m_UiInterface.m_currentOperationStatus and never read or write this value.
        /// </summary>
        public SreApiWrapper.SreApiState CurrentState
        {
            get { return m_currentState; }
            set { m_currentState = value; }
        }

        SreApiWrapper.SreApiState m_currentState = SreApiWrapper.SreApiState.None;

        /// <summary>
        /// Tells apart the two WriteSessionDone events of a USB plus ISO write. It is false on the
        /// first completion and is set true before the second write starts, so the second
        /// completion closes the session.
        /// </summary>
        bool isWriteSessionOver = false;
        /// <summary>
        /// Win32 system-menu command and EnableMenuItem flags that EnableCloseButton uses to grey
        /// out or restore the title-bar Close item.
        /// </summary>
        private const int SC_CLOSE = 0xF060;

        private const int MF_ENABLED = 0;
        private const int MF_DISABLED = 2;

        SreApiWrapper m_UiInterface;
        ModifiableSrdSettings m_Settings;
        /// <summary>
        /// The delegate instances are kept in fields so the exact same instances can be detached in
        /// DlgCustomSrdProgress_FormClosed.
        /// </summary>
        SreApiWrapper.ShowProgressDelegate m_ShowProgressFunction;
        SreApiWrapper.ErrorHandlerDelegate m_ErrorHandlerFunction;
        SreApiWrapper.OpenSessionDoneDelegate m_OpenSessionDoneFunction;
        SreApiWrapper.MineAndInjectDriversDoneDelegate m_MineAndInjectDriversDoneFunction;
        SreApiWrapper.DriverInjectionDoneDelegate m_DriverInjectionDoneFunction;
        SreApiWrapper.DriverInfoGenerateDoneDelegate m_DriverInfoGenerationDoneFunction;
        SreApiWrapper.SaveSessionDoneDelegate m_SaveSessionDoneFunction;
        SreApiWrapper.SetupLorDoneDelegate m_SetupLorDoneFunction;
        SreApiWrapper.WriteSessionDoneDelegate m_WriteSessionDoneFunction;

        /// <summary>
        /// Localize user interface.
        /// </summary>
        public override void LocalizeText() 
        {
        }

        /// <summary>
        /// Load strings from the string file.
        /// </summary>
        private void LoadStrings(string title)
        {
            Text = title;
            // Progress detail starts blank; OnShowProgress fills it from each Progress update.
            m_lblProgressData.Text = "";

            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            m_lblPleaseWait.Text = Resources.StringTable.GetString("UIM_CREATING_GARDETEC_RECOVERY_DISK");
            grpProgress.Text = Resources.StringTable.GetString("GROUP_SRD_PROGRESS");
            
            // The warning against other operations is shown only when writing to USB; for every
            // other target the label stays empty.
            if(m_Settings.WritableDeviceOptions.IsWritingToUSB)
            {
                lblNoOperationMessage.Text = Resources.StringTable.GetString("UIM_MSG_SRD_AVOID_OPERATION");
            } else
            {
                lblNoOperationMessage.Text = string.Empty;
            }

        }

        /// <summary>
        /// Used together with EnableMenuItem to disable the window's Close command while steps that
        /// must not be interrupted are running.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);


        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(IntPtr hMenu, int wIDEnableItem, int wEnable);

        /// <summary>
        /// Custom SRD progress dialog constructor.
        /// </summary>
        /// <param name="settings">Reference to settings.</param>
        /// <param name="uiModifiableSrd">Reference to modifiable SRD API interface.</param>
        public DlgCustomSrdProgress(SreApiWrapper uiModifiableSrd, ModifiableSrdSettings settings, string title)
        {
            InitializeComponent();

            m_UiInterface = uiModifiableSrd;
            // Clears any cancel request the wrapper still holds, so this run starts uncancelled;
            // btnCancel_Click is what sets it back to true.
            m_UiInterface.Cancel = false;
            m_Settings = settings;

            // Must follow the m_Settings assignment, because LoadStrings reads the USB option from
            // the settings.
            LoadStrings(title);

            // Default result. Only CloseProgressDialog(true) turns it into Yes, so every other way
            // out reports No to the caller.
            DialogResult = DialogResult.No;

            // Each subscription pairs with a removal in DlgCustomSrdProgress_FormClosed. The
            // wrapper keeps a reference to every handler until that handler is removed.
            m_ShowProgressFunction = new SreApiWrapper.ShowProgressDelegate(OnShowProgress);
            m_UiInterface.ShowProgressUpdated += m_ShowProgressFunction;

            m_ErrorHandlerFunction = new SreApiWrapper.ErrorHandlerDelegate(OnErrorHandler);
            m_UiInterface.ErrorOccured += m_ErrorHandlerFunction;

            m_OpenSessionDoneFunction = new SreApiWrapper.OpenSessionDoneDelegate(OnOpenSessionDone);
            m_UiInterface.OpenSessionDone += m_OpenSessionDoneFunction;

            m_MineAndInjectDriversDoneFunction = new SreApiWrapper.MineAndInjectDriversDoneDelegate(OnMineAndInjectDriversDone);
            m_UiInterface.MineAndInjectDriversDone += m_MineAndInjectDriversDoneFunction;

            m_DriverInjectionDoneFunction = new SreApiWrapper.DriverInjectionDoneDelegate(OnDriverInjectionDone);
            m_UiInterface.DriverInjectionDone += m_DriverInjectionDoneFunction;

            m_DriverInfoGenerationDoneFunction = new SreApiWrapper.DriverInfoGenerateDoneDelegate(OnDriverInfoXMLGenerateDone);
            m_UiInterface.DriverInfoXMLGenerateDone += m_DriverInfoGenerationDoneFunction;

            m_SaveSessionDoneFunction = new SreApiWrapper.SaveSessionDoneDelegate(OnSaveSessionDone);
            m_UiInterface.SaveSessionDone += m_SaveSessionDoneFunction;

            m_SetupLorDoneFunction = new SreApiWrapper.SetupLorDoneDelegate(OnSetupLorDone);
            m_UiInterface.SetupLorDone += m_SetupLorDoneFunction;

            m_WriteSessionDoneFunction = new SreApiWrapper.WriteSessionDoneDelegate(OnWriteSessionDone);
            m_UiInterface.WriteSessionDone += m_WriteSessionDoneFunction;
        }

        /// <summary>
        /// Start the entire task to make a custom SRD.
        /// </summary>
        public void StartWork()
        {
            // Only starts the asynchronous open; the chain continues in OnOpenSessionDone when the
            // wrapper raises OpenSessionDone.
            try
            {
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_OPENING_SESSION");
                m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.OpeningSession;
                bool configureLightsOut = (m_Settings.IsConfiguringLightsOut) ? true : false;
                m_UiInterface.OpenSession(configureLightsOut);
            }
            catch (Exception ex)
            {
                // A synchronous throw from OpenSession is reported here and the session is closed.
                // Failures raised later arrive through OnErrorHandler instead.
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Abandon a failed session.
        /// </summary>
        private void AbandonSession()
        {
            // The cancel button must be re-enabled before CloseProgressDialog calls Close, because
            // OnFormClosing cancels any close while the button is disabled.
            m_btnCancel.Enabled = true;
            EnableCloseButton(true);
            m_UiInterface.CloseSession();
            CloseProgressDialog(false);
        }

        /// <summary>
        /// Open session done event handler.
        /// </summary>
        private void OnOpenSessionDone()
        {
            // The completion may be raised on a worker thread. Invoke reruns this handler
            // synchronously on the UI thread, and the worker's call returns here without running
            // the body a second time.
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.OpenSessionDoneDelegate(OnOpenSessionDone));
                return;
            }

            try
            {
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_OPEN_SESSION_DONE");
                m_lblProgressData.Text = "";
                // Blocks the UI thread for one second before the next step begins.
                Thread.Sleep(1000);

                // From here until success or abandonment, Cancel and the Close command are
                // disabled, and OnFormClosing refuses every close.
                m_btnCancel.Enabled = false;
                EnableCloseButton(false);

                // The key is written into the image as licensekey.txt under Windows\Shell\V2i only
                // when one is set; a null or empty key skips this.
                if(! string.IsNullOrEmpty(m_Settings.LicensingOptions.LicenseKey))
                {
                    m_UiInterface.CreateFileInWim(@"Windows\Shell\V2i", @"licensekey.txt", m_Settings.LicensingOptions.LicenseKey);
                }

                // Plugin injection is started here, but the chain does not wait for a plugin
                // completion event. The driver step or the save step below starts straight after
                // it.
                if (m_Settings.PluginsList != null && m_Settings.PluginsList.Count > 0)
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_INJECTING_PLUGINS");
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.InjectingPlugin;

                    InjectPluginFromList(m_Settings.PluginsList);
                }

                if (m_Settings.Drivers != null && m_Settings.Drivers.Count > 0)
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_MINING_DRIVERS");
                    // Splits the selected drivers into those injected from an INF location and
                    // those that must first be mined. The wrapper decides which list each driver
                    // lands in.
                    m_userSelectedDriversToInject = m_UiInterface.GetDriversToInject(m_Settings.Drivers);
                    List<DriverItem> driversToBeMinedAndInjected = m_UiInterface.GetDriversToMineAndInject(m_Settings.Drivers);

                    // Mining runs first whenever anything needs mining, and the INF queue is
                    // drained afterwards from OnMineAndInjectDriversDone. Example: 2 drivers to
                    // mine and 3 to inject starts mining, and the 3 then follow one by one.
                    if (driversToBeMinedAndInjected.Count != 0)
                    {
                        m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.MiningDrivers;
                        MineAndInjectDrivers(driversToBeMinedAndInjected);
                    }
                    else if (m_userSelectedDriversToInject.Count > 0)
                    {
                        m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_INJECTING_DRIVERS");
                        m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.InjectingDriver;
                        // Set before the first injection so that its DriverInjectionDone is acted
                        // on.
                        m_bReadyToInjectUserDrivers = true;

                        // Pops the first driver; the rest are taken one per DriverInjectionDone.
                        DriverItem drvItem = m_userSelectedDriversToInject[0];
                        m_userSelectedDriversToInject.RemoveAt(0);
                        InjectDriver(drvItem);
                    }
                }
                else
                {
                    // With no drivers selected, driver info generation is skipped and the session
                    // is saved directly.
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_SAVING_SESSION");
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.SavingSession;
                    m_UiInterface.SaveSession(true, m_Settings);
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Mine and inject drivers done event handler.
        /// </summary>
        private void OnMineAndInjectDriversDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.MineAndInjectDriversDoneDelegate(OnMineAndInjectDriversDone));
                return;
            }

            try
            {
                Thread.Sleep(1000);
                // From now on, driver-injection completions advance the queue.
                m_bReadyToInjectUserDrivers = true;
                
                // An empty queue means there are no INF drivers, so driver info XML generation
                // comes next and continues in OnDriverInfoXMLGenerateDone.
                if (m_userSelectedDriversToInject.Count > 0)
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_INJECTING_DRIVERS");
                    DriverItem drvItem = m_userSelectedDriversToInject[0];
                    m_userSelectedDriversToInject.RemoveAt(0);
                    
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.InjectingDriver;
                    InjectDriver(drvItem);
                }
                else
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_GENERATING_DRIVER_DETAILS");
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.GeneratingDriverInfo;
                    m_UiInterface.GenerateDriverInfoXMLFile();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Inject driver done event handler.
        /// </summary>
        private void OnDriverInjectionDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.DriverInjectionDoneDelegate(OnDriverInjectionDone));
                return;
            }

            try
            {
                // Completions that arrive while the flag is false are ignored, and nothing further
                // is started from this handler.
                if (m_bReadyToInjectUserDrivers)
                {
                    Thread.Sleep(1000);
                    // Trace: OnOpenSessionDone injects A and leaves [B] queued. A's completion
                    // pops and injects B. B's completion finds the queue empty and starts driver
                    // info generation.
                    if (m_userSelectedDriversToInject.Count > 0)
                    {
                        m_bReadyToInjectUserDrivers = true;
                        DriverItem drvItem = m_userSelectedDriversToInject[0];
                        m_userSelectedDriversToInject.RemoveAt(0);

                        m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.InjectingDriver;
                        InjectDriver(drvItem);
                    }
                    else
                    {
                        m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_GENERATING_DRIVER_DETAILS");
                        m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.GeneratingDriverInfo;
                        m_UiInterface.GenerateDriverInfoXMLFile();
                    }
                }

            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Generate driver info XML done event handler.
        /// </summary>
        private void OnDriverInfoXMLGenerateDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.DriverInfoGenerateDoneDelegate(OnDriverInfoXMLGenerateDone));
                return;
            }

            try
            {
                // Last stage of the driver path: saving always follows driver info generation.
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_SAVING_SESSION");
                m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.SavingSession;
                m_UiInterface.SaveSession(true, m_Settings);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Save session done event handler.
        /// </summary>
        private void OnSaveSessionDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.SaveSessionDoneDelegate(OnSaveSessionDone));
                return;
            }

            try
            {
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_SAVE_SESSION_DONE");
                Thread.Sleep(1000);

                // With lights-out configured, the session is not written to media. The LOR install
                // into the staging area takes the place of the write and ends in OnSetupLorDone.
                if (m_Settings.IsConfiguringLightsOut)
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_SETUP_LOR");
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.InstallingLor;
                    m_UiInterface.InstallLor(m_UiInterface.GetStagingAreaDir(), false, m_Settings);
                }
                else
                {
                    m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_WRITING_SESSION");
                    m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.WritingSession;

                    // Runs when the target CD already holds a valid recovery disk. Cancel abandons
                    // the session, while Retry goes straight on to the write below without
                    // checking the drive again.
                    if(m_Settings.WritableDeviceOptions.IsWritingToCd && m_UiInterface.IsValidSrd(m_Settings.WritableDeviceOptions.Drive))
                    {
                        if (AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_NON_ERASABLE_MEDIA"), this.Text, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                        {
                            AbandonSession();
                            return;
                        }
                    }

                    // USB plus ISO starts the first of two writes. This one goes to the drive with
                    // the ISO name and label; OnWriteSessionDone then starts a second write with
                    // an empty drive.
                    if (m_Settings.WritableDeviceOptions.IsWritingToUSB && m_Settings.WritableDeviceOptions.IsWritingToIso)
                    {
                        m_UiInterface.WriteSession(m_Settings.WritableDeviceOptions.Drive, m_Settings.WritableDeviceOptions.IsoName, m_Settings.WritableDeviceOptions.Label);
                    }
                    else
                    {
                        // Every other target is written in one call driven by the settings.
                        m_UiInterface.WriteSession(m_Settings);
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Setup LOR done event handler.
        /// </summary>
        private void OnSetupLorDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.SetupLorDoneDelegate(OnSetupLorDone));
                return;
            }

            try
            {
                // Success path for the lights-out case: close the session, re-enable the close
                // controls, then report success.
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_SETUP_LOR_DONE");
                Thread.Sleep(1000);
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_CLOSING_SESSION");
                m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.ClosingSession;
                m_UiInterface.CloseSession();

                // Re-enabled before CloseProgressDialog so that OnFormClosing allows the close.
                m_btnCancel.Enabled = true;
                EnableCloseButton(true);
                CloseProgressDialog(true);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                AbandonSession();
            }
        }

        /// <summary>
        /// Write session done event handler.
        /// </summary>
        private void OnWriteSessionDone()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.WriteSessionDoneDelegate(OnWriteSessionDone));
                return;
            }

            // check if isowriting is done and bootable USB needs to be written, then begin async write
            if (m_Settings.WritableDeviceOptions.IsWritingToUSB && m_Settings.WritableDeviceOptions.IsWritingToIso && !isWriteSessionOver)
            {
                // Trace for USB plus ISO: the first completion finds the flag false, sets it and
                // starts the second write with an empty drive. The second completion finds the
                // flag true and takes the else branch to close. For every other target, the first
                // completion closes.
                try
                {
                    isWriteSessionOver = true;
                    Thread.Sleep(1000);
                    m_UiInterface.WriteSession(string.Empty, m_Settings.WritableDeviceOptions.IsoName, m_Settings.WritableDeviceOptions.Label);
                }
                catch (Exception ex)
                {
                    AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    AbandonSession();
                }
            }
            else
            {
                // Same closing sequence as OnSetupLorDone: close the session, re-enable cancel and
                // Close, then finish with success.
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_WRITE_SESSION_DONE");
                Thread.Sleep(1000);
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_CLOSING_SESSION");
                m_UiInterface.m_currentOperationStatus = SreApiWrapper.SreApiState.ClosingSession;
                m_UiInterface.CloseSession();

                m_btnCancel.Enabled = true;
                EnableCloseButton(true);
                CloseProgressDialog(true);
            }
        }

        /// <summary>
        /// Close progress dialog.
        /// </summary>
        /// <param name="showSuccessDialog">To show the close progress dialog box or not.</param>
        private void CloseProgressDialog(bool showSuccessDialog)
        {
            // true marks success and shows the close-done status; false keeps the No result.
            if (showSuccessDialog)
            {
                m_lblProgressStatus.Text = Resources.StringTable.GetString("UIM_LABEL_CLOSE_SESSION_DONE");
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }

            // Hides the destination only if it exists as a directory. Any file-system error is
            // swallowed so the dialog still closes.
            try
            {
                //  If we worked with a directory and left it hidden.
                if (Directory.Exists(m_Settings.DestinationLocation))
                    File.SetAttributes(m_Settings.DestinationLocation, FileAttributes.Hidden);
            }
            catch (Exception) { }
            
            // OnFormClosing refuses this unless the cancel button is enabled, so every caller
            // re-enables it first.
            Close();
        }

        /// <summary>
        /// Error handler event handler.
        /// </summary>
        /// <param name="error">Error message description.</param>
        private void OnErrorHandler(SreApiWrapper.Error error)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // The error is passed through the object array so the UI-thread call receives
                    // the same value.
                    this.Invoke(new SreApiWrapper.ErrorHandlerDelegate(OnErrorHandler), new object[] { error });
                    return;
                }

                // Codes are compared as uppercase hexadecimal text. One code is ignored entirely:
                // no message appears and the session is not abandoned by this handler.
                if (error.ErrorCode.ToString("X") != "ECA3139C")
                {
                    // Two codes map to fixed media-writing messages shown with this dialog as
                    // owner. Any other code shows the operation, the hex code and the error text.
                    if (error.ErrorCode.ToString("X") == "ECA30BCC")
                    {
                        AlertDialog.ShowError(Resources.StringTable.GetString("TITLE_ERROR"),
                            Resources.StringTable.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA"), 
                            this);
                    }
                    else if (error.ErrorCode.ToString("X") == "ECA30417")
                    {
                        AlertDialog.ShowError(Resources.StringTable.GetString("TITLE_ERROR"),
                            Resources.StringTable.GetString("UIM_SRD_ERR_WRITING_TO_MEDIA_NO_SPACE"),
                            this);
                    }
                    else
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + 
                            error.Operation + "\n" +
                            error.ErrorCode.ToString("X")+ "\n" +
                            error.ErrorText, Resources.StringTable.GetString("TITLE_ERROR"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                    // Lights-out runs remove the LOR destination folder before abandoning. A
                    // failed delete is swallowed so AbandonSession still runs.
                    try
                    {
                        if(m_Settings.IsConfiguringLightsOut)
                        {
                            m_UiInterface.DeleteFolder(m_UiInterface.GetLorDestination());
                        }
                    }
                    catch (Exception) { }

                    AbandonSession();

                }
            }
            catch (Exception ex)
            {
                // If handling the error itself throws, the dialog closes without calling
                // CloseSession. Re-enabling cancel first lets OnFormClosing allow that close.
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_CREATING_CUSTOM_SRD") + "\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_btnCancel.Enabled = true;
                EnableCloseButton(true);
                Close();
            }
        }
        /// <summary>
        /// Progress update event handler.
        /// </summary>
        /// <param name="progress">Progress returned from API.</param>
        private void OnShowProgress(SreApiWrapper.Progress progress)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new SreApiWrapper.ShowProgressDelegate(OnShowProgress), new object[] { progress });
                return;
            }

            // A value of -1 in either field leaves that part of the bar unchanged. Example:
            // MaxValue 500 with CurrentValue -1 sets the range to 0..500 and keeps the current
            // position.
            m_lblProgressData.Text = progress.Text;
            if (progress.MaxValue != -1)
            {
                // Maximum is updated before Value so a new position is checked against the new
                // range; ProgressBar.Value throws if it falls outside Minimum..Maximum.
                m_pbCopyProgress.Maximum = progress.MaxValue;
            }
            if (progress.CurrentValue != -1)
            {
                m_pbCopyProgress.Value = progress.CurrentValue;
            }
        }


        /// <summary>
        /// Unwraps each DriverItem to its IDriverInfo and hands the whole batch to the wrapper in
        /// one call, targeting the staging image content directory. Completion arrives in
        /// OnMineAndInjectDriversDone.
        /// </summary>
        private void MineAndInjectDrivers(List<DriverItem> drivers)
        {
            List<SreAPICom.IDriverInfo> driversToMineAndInject = new List<SreAPICom.IDriverInfo>();
            

            foreach (DriverItem di in drivers)
            {
                driversToMineAndInject.Add(di.Item);
            }

            m_UiInterface.MineAndInjectMissingDrivers(driversToMineAndInject, m_UiInterface.GetStagingWimContentDir());
        }

        /// <summary>
        /// Starts one asynchronous injection; its DriverInjectionDone event drives
        /// OnDriverInjectionDone.
        /// </summary>
        private void InjectDriver(DriverItem driverToInject)
        {
            m_UiInterface.InjectDriversFromInfLocation(driverToInject);
        }

        private void InjectPluginFromList(List<ModifiableSrdSettings.OpenStoragePluginItem> pluginList)
        {
            m_UiInterface.InjectPluginFromList(pluginList);
        }

        /// <summary>
        /// Detaches every handler the constructor attached, using the stored delegate instances.
        /// </summary>
        private void DlgCustomSrdProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UiInterface.ShowProgressUpdated -= m_ShowProgressFunction;
            m_UiInterface.ErrorOccured -= m_ErrorHandlerFunction;
            m_UiInterface.OpenSessionDone -= m_OpenSessionDoneFunction;
            m_UiInterface.MineAndInjectDriversDone -= m_MineAndInjectDriversDoneFunction;
            m_UiInterface.DriverInjectionDone -= m_DriverInjectionDoneFunction;
            m_UiInterface.DriverInfoXMLGenerateDone -= m_DriverInfoGenerationDoneFunction;
            m_UiInterface.SaveSessionDone -= m_SaveSessionDoneFunction;
            m_UiInterface.SetupLorDone -= m_SetupLorDoneFunction;
            m_UiInterface.WriteSessionDone -= m_WriteSessionDoneFunction;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The cancel button doubles as the close guard. While it is disabled, the close is
            // cancelled, which also blocks the title-bar Close and Alt+F4.
            if (m_btnCancel.Enabled)
            {
                e.Cancel = false;
            }
            else { e.Cancel = true; }

            base.OnFormClosing(e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel can only be clicked while enabled, so OnFormClosing lets this close through.
            // On Yes, the wrapper's Cancel flag is set, the handlers are detached at once and the
            // form closes with the No result.
            if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_CANCEL"), Resources.StringTable.GetString("TITLE_CANCEL"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                m_UiInterface.Cancel = true;
                FormClosedEventArgs eClose = new FormClosedEventArgs(CloseReason.UserClosing);
                DlgCustomSrdProgress_FormClosed(this, eClose);
                this.Close();
            }
        }

        /// <summary>
        /// true restores the system-menu Close item and false greys it out; both paths act on the
        /// current window handle.
        /// </summary>
        private void EnableCloseButton(bool state)
        {
            if (state)
            {
                EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE, MF_ENABLED);
            }
            else
            {
                EnableMenuItem(GetSystemMenu(this.Handle, false), SC_CLOSE, MF_DISABLED);
            }
        }

        private void DlgCustomSrdProgress_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            // The designer wires this handler to Load, so the work begins only once the form has
            // loaded.
            StartWork();
        }
    }
}
