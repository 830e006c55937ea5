/*
 * Runs a Windows Installer package for one product on a worker thread and relays the installer's
 * messages to a second thread through values under a status key in HKEY_LOCAL_MACHINE.
 * StartInstall gets the command line, package path and log path from virtual getters. When not
 * silent it clears the key, then starts Install_Product_Thread, plus Install_Progress_Thread when
 * not silent. The install thread counts the package's InstallExecuteSequence rows for the overall
 * total and registers InstallUIHandler as the external UI callback before calling
 * MsiInstallProduct. The callback parses each message and writes bar values and text through
 * SetProgessData, while the progress thread polls the key every 250 ms and drives the status
 * control and the dialog's cancel button. Cancel requests flow the other way, read from the same
 * key by the callback, and m_bInstallDone, set last by the install thread, ends polling so the key
 * can be deleted and IsComplete can report true.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;

using IFrameSDK.MSIDLL;
using System.Security.Permissions;

using IFrameSDK.CommonOps;


namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// Installs a product from an MSI package on a background thread and passes the installer's progress
    /// through the registry to the status window.
    /// </summary>
    public class ProductInstaller
    {
        /// <summary>
        /// Allocates the two parse buffers that the message callback fills in place: m_rgiField
        /// gets three slots for common-data fields and m_iField gets four for progress fields.
        /// pUIHandle is bound here and kept as a field, so the delegate handed to MsiSetExternalUI
        /// stays reachable for as long as this object is; the installer keeps calling it after
        /// registration, throughout the MsiInstallProduct call.
        /// </summary>
        public ProductInstaller(SharedData data, InstallStatusControl statusController)
        {
            m_SharedData = data;
            m_statusController = statusController;

            m_rgiField = new int[3];
            m_iField = new int[4];

            pUIHandle = InstallUIHandler;
        }

        /// <summary>
        /// Starts at -1; within this class only SetErrorCode changes it, setting it back to -1 when
        /// the installer returns 1602.
        /// </summary>
        public int InstallerID = -1;

        protected SharedData m_SharedData;
        protected InstallStatusControl m_statusController;
        protected BaseDialog m_Dlg;
        /// <summary>
        /// Runs Install_Product_Thread; a new thread is created by each StartInstall call.
        /// </summary>
        protected Thread m_installThread = null;
        /// <summary>
        /// Stays null in silent mode because no poller is started; IsComplete treats a null thread
        /// as already finished.
        /// </summary>
        private Thread m_progressThread = null;

        /// <summary>
        /// public flags used to denote the return status of the installation.
        /// </summary>
        public bool SuccessfulInstall = false;
        /// <summary>
        /// These four flags are set only by SetErrorCode from the installer's return code. For 1602
        /// and 1603 just one flag is assigned and the other three keep their earlier values, which
        /// are false on a fresh instance.
        /// </summary>
        public bool RebootRequired = false;
        public bool CanceledInstall = false;
        public bool FailedInstall = false;

        /// <summary>
        /// Written by the install thread as its very last step and read by the polling loop in
        /// Install_Progress_Thread and by IsComplete. Nothing in this class sets it back to false.
        /// </summary>
        protected bool m_bInstallDone = false;
        /// <summary>
        /// MsiReturnCode will get set to the return code after calling MsiDllWrapper.MsiInstallProduct
        /// </summary>
        protected uint m_nMsiReturnCode;

        /// <summary>
        /// Attributes to hold the progress window information
        /// </summary>
        protected int m_nTotalActions = 0;
        /// <summary>
        /// Number of ACTIONSTART messages seen so far; each one is written as the Overall Position,
        /// so with the total from GetTotalExecuteActions the overall bar moves one unit per
        /// executed action.
        /// </summary>
        protected int m_iCACount = 0;
        /// <summary>
        /// Tick total from the last progress reset message (subtype 0). While it is 0, ACTIONDATA
        /// messages are ignored and subtype 2 increments are not applied.
        /// </summary>
        protected int m_iProgressTotal = 0;
        /// <summary>
        /// Set by a progress subtype 1 message whose third field is nonzero; while true, every
        /// ACTIONDATA message advances the step counter by one.
        /// </summary>
        protected bool m_bEnableActionData = false;
        /// <summary>
        /// Running count of ACTIONDATA messages, written as Progress Step; set back to 0 once
        /// action data is switched off.
        /// </summary>
        protected int m_iStepCount = 0;
        /// <summary>
        /// Fields of the last parsed progress message: [0] is the subtype and [1] to [3] its
        /// numeric fields. ParseProgressString only overwrites the slots a message carries, so
        /// slots it does not reach keep values from earlier messages.
        /// </summary>
        protected int[] m_iField;
        /// <summary>
        /// True when the reset message's direction field is 0; false means the installer is
        /// counting back during rollback.
        /// </summary>
        protected bool m_bForwardProgress;
        /// <summary>
        /// Start point for the action bar after a reset: 0 going forward, the full tick total when
        /// counting back.
        /// </summary>
        protected int m_iProgress = 0;
        /// <summary>
        /// Fourth field of the previous reset message. It is read before it is updated, so a reset
        /// that follows one with field 4 equal to 1 writes the position as the full total instead
        /// of m_iProgress.
        /// </summary>
        protected bool m_bScriptInProgress = false;
        /// <summary>
        /// Sum of subtype 2 increments since the last reset; every subtype 0 message sets it back
        /// to 0.
        /// </summary>
        protected int m_iCurPos = 0;
        /// <summary>
        /// Latched cancel request read from the status key; once true it is not read again and
        /// every later progress message is answered with 2.
        /// </summary>
        protected bool g_bCancelInstall = false;
        /// <summary>
        /// Language value taken from a common-data message whose first field is 0.
        /// </summary>
        protected int m_wLANGID = 0;
        protected int m_messageCount = 0;


        // used for install command
        protected string m_sMsiCommandLine;
        /// <summary>
        /// Package path and log file are captured by StartInstall on the caller's thread before the
        /// install thread starts, so the worker only reads them.
        /// </summary>
        protected string m_sMsiPackagePath;
        /// <summary>
        /// An empty string means no MSI log is enabled.
        /// </summary>
        protected string m_strMsiLogFile;

        // Used for installer communication with WinInst.exe
        public const string SYMCINST_STATUS_KEY = @"SOFTWARE\Gardetec\SyvenorInstall";
        public const string SYMCINST_LOG_KEY = @"Software\Gardetec\VxLogServer";

        /// <summary>
        /// SYMCINST registry value names
        /// </summary>
        public const string SYMCINST_STATUS_ACTION = "Action";
        /// <summary>
        /// Action and Action Data hold the current action's title and description; the callback
        /// writes them as strings and the poller shows them only when they are non-empty and
        /// changed.
        /// </summary>
        public const string SYMCINST_STATUS_ACTION_DATA = "Action Data";

        /// <summary>
        /// The four action-bar values are DWORDs written from progress messages: the range, the
        /// position, a step counter and the step size.
        /// </summary>
        public const string SYMCINST_STATUS_PROGRESS_TOTAL = "Progress Total";
        public const string SYMCINST_STATUS_PROGRESS_POS = "Progress Position";
        public const string SYMCINST_STATUS_PROGRESS_STEP = "Progress Step";
        public const string SYMCINST_STATUS_PROGRESS_INCREMENT = "Progress Step Increment";

        /// <summary>
        /// Overall bar values: the total starts as the InstallExecuteSequence row count and the
        /// position as the count of ACTIONSTART messages, but a backward progress reset overwrites
        /// the total with the tick total.
        /// </summary>
        public const string SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL = "Progress Overall Total";
        public const string SYMCINST_STATUS_PROGRESS_OVERALL_POS = "Progress Overall Position";
        public const string SYMCINST_STATUS_OVERALL_ACTION = "Overall Action";

        /// <summary>
        /// Both cancel values are only read in this class; the progress callback checks them to
        /// decide whether to answer the installer with cancel.
        /// </summary>
        public const string SYMCINST_STATUS_CANCEL_PROMPT = "Cancel Prompt";
        public const string SYMCINST_STATUS_CANCEL = "Cancel Install";
        /// <summary>
        /// Read by the poller: 1 disables the dialog's cancel button, any other value enables it.
        /// Nothing in this class writes it.
        /// </summary>
        public const string SYMCINST_STATUS_CANCEL_ENBALE = "Cancel Enable";
        /// <summary>
        /// DWORD set to 1 when a progress reset counts backwards and to 0 otherwise; the poller
        /// then draws both bars as total minus position.
        /// </summary>
        public const string SYMCINST_STATUS_ROLLBACK = "Rollback";

        /// <summary>
        /// Written by SetProgessData each time the overall position is written, as position times
        /// 100 over the overall total, and only when the result is at most 100.
        /// </summary>
        public const string SYMCINST_STATUS_PERCENT = "Total Percent Done";

        /// <summary>
        /// Read by the poller: 0 selects a continuous bar and 1 a marquee.
        /// </summary>
        public const string SYMCINST_STATUS_PROGRESS_STYLE = "Progress Bar Style";

        /// <summary>
        /// SYMCINST registry data values
        /// </summary>
        public const int PROGRESS_TYPE_TOTAL = 1;
        /// <summary>
        /// Value types passed as the last argument of SetProgessData; together with the message
        /// type they choose which registry value name is written.
        /// </summary>
        public const int PROGRESS_TYPE_POS = 2;
        public const int PROGRESS_TYPE_POS_BCKWD = 3;
        public const int PROGRESS_TYPE_STEP = 4;
        public const int PROGRESS_TYPE_INCREMENT = 5;
        public const int PROGRESS_TYPE_INCREMENT_BCKWD = 6;
        public const int PROGRESS_TYPE_OVERALL_TOTAL = 7;
        public const int PROGRESS_TYPE_OVERALL_POS = 8;
        public const int PROGRESS_TYPE_ROLLBACK = 9;
        public const int PROGRESS_TYPE_CANCEL_ENABLE = 10;
        public const int PROGRESS_TYPE_ACTION_DATA = 11;


        /// <summary>
        /// Fields parsed from a common-data message: [0] holds the subtype and [1] its value.
        /// </summary>
        protected int[] m_rgiField = null;


        public string ProductName;

        public string EstimatedInstallTime;

        /// <summary>
        /// Callback registered with MsiSetExternalUI; bound to InstallUIHandler in the constructor.
        /// </summary>
        protected IFrameSDK.MSIDLL.MsiDllWrapper.InstallUIHandler pUIHandle;

        /// <summary>
        /// Command line passed to MsiInstallProduct together with the package path; the base
        /// version passes no properties.
        /// </summary>
        public virtual String GetMSICommandLine()
        {
            return "";
        }

        /// <summary>
        /// This function must be overridden to construct the package path that will be passed to the MSI.  The path will
        /// point to the product's .msi file below the components folder.
        /// </summary>
        /// <returns></returns>
        protected virtual String GetMSIPackagePath()
        {
            // The base version returns an empty path. The result is used both by
            // GetTotalExecuteActions to open the package and count its actions and by
            // MsiInstallProduct, so an override must return a path that both calls can open.
            return "";
        }

        /// <summary>
        /// Returns the path to MSI log file.  Returns empty if not set.
        /// </summary>
        /// <returns></returns>
        public virtual String GetMSILogFile()
        {
            // The base version returns empty, which makes Install_Product_Thread skip
            // MsiEnableLog.
            return "";
        }
        /// <summary>
        /// This function must be overridden in terms of product installers that inherit from this class
        /// in order to perform product-specific checks.  It is called before the product installs.  If it returns
        /// false then the ninstall product is skipped.
        /// </summary>
        /// <returns></returns>
        public virtual bool ProductNeedsToInstall()
        {
            // The base version reports that nothing needs installing.
            return false;
        }

        /// <summary>
        /// This function must be overridden in terms of product installers that inherit from this class
        /// in order to perform product-specific checks.  It is called before the product uninstalls.  If it returns
        /// false then the uninstall product is skipped.
        /// </summary>
        /// <returns></returns>
        public virtual bool ProductNeedsToUninstall()
        {
            // The base version reports that nothing needs uninstalling.
            return false;
        }

        public virtual bool ProductCausesRollBack()
        {
            return true;
        }

        /// <summary>
        /// Starts the installation and returns 0 at once without waiting for it; a caller polls
        /// IsComplete and then reads the result flags or GetRetVal. The three virtual getters run
        /// here on the caller's thread, so their results are in place before either worker thread
        /// starts.
        /// </summary>
        public virtual int StartInstall(BaseDialog dlg)
        {
            Logger.Log_Write("Starting Install");

            m_Dlg = dlg;

            // Cancel starts enabled and visible; the poller may later toggle EnableCancel from the
            // Cancel Enable value.
            dlg.EnableCancel = true;
            dlg.ShowCancel = true;
            // get the MSI command line, package path and MSI log file
            m_sMsiCommandLine = GetMSICommandLine();
            m_sMsiPackagePath = GetMSIPackagePath();
            m_strMsiLogFile = GetMSILogFile();

            if (!m_Dlg.Silent)
            {
                // The status key is cleared before the install thread starts, so values from an
                // earlier run do not show on the bars and the install thread never writes into the
                // key while it is being deleted.
                CRegOps ops = new CRegOps();
                ops.DeleteRegSubkey(ProductInstaller.SYMCINST_STATUS_KEY, RegistryHive.LocalMachine, "");
                // An empty Action value is written right after the delete. Because the poller
                // skips empty action text, the title stays as it is until the first ACTIONSTART
                // writes a real name.
                ops.WriteRegValue("", ProductInstaller.SYMCINST_STATUS_ACTION, ProductInstaller.SYMCINST_STATUS_KEY, RegistryHive.LocalMachine, "");
            }

            // start the thread to install the product
            m_installThread = new Thread(new ThreadStart(this.Install_Product_Thread));
            // The install thread runs in both silent and interactive mode; only the poller depends
            // on Silent.
            m_installThread.Start();

            if (!m_Dlg.Silent)
            {
                // start the thread to update the UI with the install progress
                m_progressThread = new Thread(new ThreadStart(this.Install_Progress_Thread));
                m_progressThread.Start();
            }
            else
            {
                Logger.Log_Write("In silent mode so not starting Install Progress Thread.");
            }

            // Always 0; the outcome is reported later through the result flags.
            return 0;
        }

        /// <summary>
        /// Updates the UIcontrol with the installation progress.  reads the data from the Win32 registry.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public void Install_Progress_Thread()
        {

            // Any exception inside the loop, for example an Int32 cast on a value stored with
            // another type, ends polling; the outer catch logs it, and the key cleanup below is
            // skipped because it sits inside the same try.
            try
            {
                // Last values shown on the control. Each registry value is compared with its copy
                // so the control is only called when something changed.
                Int32 dwTotalSize = 0;
                Int32 progressIncrement = 0;
                Int32 dwProgressPosition = 0;
                Int32 progressStep = 0;
                Int32 progressStyle = 0;
                Int32 dwOverallTotal = 0;
                Int32 dwOverallPosition = 0;
                Int32 iCancelEnabled = 0;
                String actionName = "";
                String oldActionName = "";
                // Polls every 250 ms until the install thread sets m_bInstallDone. The flag is
                // tested before the sleep, so after it turns true the loop reads the key once more
                // before it exits.
                while (!m_bInstallDone)
                {
                    Thread.Sleep(250);

                    // The key is reopened read-only on every pass, so each pass sees what the
                    // callback has written since the last one.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(ProductInstaller.SYMCINST_STATUS_KEY);

                    //get the action from the iFrame
                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_ACTION) == true)
                    {
                        // A new non-empty title also clears the description, so text from the
                        // previous action does not stay under the new title; the empty Action Data
                        // the callback writes on each action start is skipped by the next block.
                        string action = key.GetValue(SYMCINST_STATUS_ACTION).ToString();

                        if (action != "" && oldActionName != action)
                        {
                            m_statusController.SetActionTitleText(action);
                            m_statusController.SetActionDescriptionText("");
                            oldActionName = action;
                        }
                    }

                    // Try to get action name from registry
                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_ACTION_DATA) == true)
                    {
                        // The description updates on any non-empty change, independently of the
                        // title.
                        string strActionName = key.GetValue(SYMCINST_STATUS_ACTION_DATA).ToString();

                        if (strActionName != "" && actionName != strActionName)
                        {
                            m_statusController.SetActionDescriptionText(strActionName);
                            actionName = strActionName;
                        }
                    }

                    // Rollback is read first because the total and position blocks below depend on
                    // it; it starts at 0 on each pass and stays 0 when the value is absent.
                    int iProgTotalFlag = 0;
                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_ROLLBACK) == true)
                    {
                        iProgTotalFlag = (Int32)key.GetValue(SYMCINST_STATUS_ROLLBACK);
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_TOTAL) == true)
                    {
                        // A changed total resets the action bar's range; when counting back the
                        // bar is also filled at once, because in that mode a position of 0 is
                        // drawn as full.
                        Int32 totalSize = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_TOTAL);
                        if (totalSize != dwTotalSize)
                        {
                            dwTotalSize = totalSize;
                            m_statusController.SetActionProgressBarRange(totalSize);
                            if (iProgTotalFlag == 1)
                            {
                                m_statusController.SetActionProgressBar(totalSize);
                            }
                        }
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_INCREMENT) == true)
                    {
                        // The increment becomes the bar's step size, which
                        // PerformActionProgressBarStep below uses.
                        Int32 iIncrement = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_INCREMENT);
                        if (iIncrement != progressIncrement)
                        {
                            progressIncrement = iIncrement;
                            m_statusController.SetActionProgressBarStep(iIncrement);
                        }
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_POS) == true)
                    {
                        // When counting back the bar shows total minus position: with total 1500
                        // and position 400 it is set to 1100, while going forward it is set to
                        // 400.
                        Int32 progressPosition = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_POS);
                        if (progressPosition != dwProgressPosition)
                        {
                            Int32 iProgValue = 0;
                            if (iProgTotalFlag == 1)
                            {
                                iProgValue = dwTotalSize - progressPosition;
                            }
                            else
                            {
                                iProgValue = progressPosition;
                            }
                            m_statusController.SetActionProgressBar(iProgValue);
                            dwProgressPosition = progressPosition;
                        }
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_STEP) == true)
                    {
                        // The bar steps once per pass when the stored counter grows, however much
                        // it grew: going from 3 to 6 between two polls gives a single step. A
                        // drop, such as the callback resetting it to 0, only moves the baseline.
                        Int32 prgressStep = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_STEP);

                        if (prgressStep > progressStep)
                        {
                            m_statusController.PerformActionProgressBarStep();
                        }

                        progressStep = prgressStep;
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_STYLE) == true)
                    {
                        // A style other than 0 or 1 changes nothing on the bar, but it is still
                        // remembered, so the same value does not trigger another check.
                        Int32 iprogressStyle = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_STYLE);
                        if (iprogressStyle != progressStyle)
                        {
                            if (iprogressStyle == 0)
                            {
                                m_statusController.SetProgressBarStyle(ProgressBarStyle.Continuous);
                            }
                            if (iprogressStyle == 1)
                            {
                                m_statusController.SetProgressBarStyle(ProgressBarStyle.Marquee);
                            }
                        }

                        progressStyle = iprogressStyle;
                    }


                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_OVERALL_ACTION) == true)
                    {
                        // The overall action text is pushed to the control on every pass, without
                        // comparing it with the previous value.
                        string overallAction = key.GetValue(SYMCINST_STATUS_OVERALL_ACTION).ToString();
                        m_statusController.SetOverallStatusText(overallAction);
                    }


                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL) == true)
                    {
                        // The overall range follows Progress Overall Total: first the action count
                        // and, after a backward reset, the tick total.
                        Int32 ptotal = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL);
                        if (ptotal != dwOverallTotal)
                        {
                            dwOverallTotal = ptotal;
                            m_statusController.SetTotalProgressBarRange(ptotal);
                        }
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_PROGRESS_OVERALL_POS) == true)
                    {
                        // Same rule as the action bar: when counting back, the overall bar shows
                        // overall total minus position, so total 120 and position 30 give 90.
                        Int32 ppos = (Int32)key.GetValue(SYMCINST_STATUS_PROGRESS_OVERALL_POS);
                        if (ppos != dwOverallPosition)
                        {
                            Int32 iProgValue = 0;
                            if (iProgTotalFlag == 1)
                            {
                                iProgValue = dwOverallTotal - ppos;
                            }
                            else
                            {
                                iProgValue = ppos;
                            }
                            m_statusController.SetTotalProgressBar(iProgValue);
                            dwOverallPosition = ppos;
                        }
                    }

                    if (StringArrayContainsItem(key.GetValueNames(), SYMCINST_STATUS_CANCEL_ENBALE) == true)
                    {
                        // A value of 1 disables the dialog's cancel button and any other value
                        // enables it; the dialog is only touched when the value changes.
                        Int32 iCancel = (Int32)key.GetValue(SYMCINST_STATUS_CANCEL_ENBALE);
                        if (iCancel != iCancelEnabled)
                        {
                            if (iCancel == 1)
                            {
                                m_Dlg.EnableCancel = false;
                            }
                            else
                            {
                                m_Dlg.EnableCancel = true;
                            }
                            iCancelEnabled = iCancel;
                        }
                    }

                }

                // Progress is complete, clean up and destroy registry key
                Logger.Log_Write("Cleaning up the syvenor status key");
                // The key is removed only after the install thread has set m_bInstallDone, which
                // it does after MsiInstallProduct and PostInstallActions return, so no write from
                // this installation's callback can follow the delete.
                try
                {
                    // DeleteSubKey throws when the key is missing or has subkeys; the failure is
                    // logged as a warning and the thread still ends normally.
                    Registry.LocalMachine.DeleteSubKey(ProductInstaller.SYMCINST_STATUS_KEY);
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message);
                    Logger.Log_Warning("Failed to clean up installer key.");
                }
            }
            catch (Exception e)
            {
                // Errors in the poller are logged and swallowed here, so they never leave the
                // thread; the install thread carries on independently.
                Logger.Log_Write("Threw this exception: " + e.Message);
            }
            return;
        }
        /// <summary>
        /// returns true if the array of strings<array> contains the item<item>
        /// </summary>
        /// <param name="array"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        protected bool StringArrayContainsItem(string[] array, string item)
        {
            // A linear scan using ordinal, case-sensitive string equality, so a registry value
            // name only matches when its case is exactly that of the constant. An empty array
            // gives false.
            foreach (string s in array)
            {
                if (s == item)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Calls the MSI API to install the product
        /// </summary>
        protected virtual void Install_Product_Thread()
        {
            // The order matters: pre-install hook, action count, logging, UI setup, the blocking
            // install call, result flags, post-install hook and finally the done flag.
            Logger.Log_Write("Launching MSI: " + m_sMsiPackagePath);

            // Overrides of this hook run on the install thread, not on the thread that called
            // StartInstall.
            PreInstallActions();

            // Writes the overall total before the installer sends any ACTIONSTART message, so the
            // percentage computed on each overall position already has its divisor.
            GetTotalExecuteActions();

            // if the log file is specified, then set log-mode for ALL events!!!
            if (m_strMsiLogFile != "")
            {
                // Every message type is logged to the file, independently of the narrower set that
                // the external handler receives below.
                MsiDllWrapper.MsiEnableLog(MsiDllWrapper.INSTALLLOGMODE.MsiLogAll, m_strMsiLogFile,
                    MsiDllWrapper.INSTALLLOGATTRIBUTES.None);
            }

            IntPtr rslt = new IntPtr(0);

            // With the installer's own UI turned off, the external handler is the only place where
            // messages are shown.
            MsiDllWrapper.MsiSetInternalUI(MsiDllWrapper.INSTALLUILEVEL.None, ref rslt);

            // Added default messages levels

            MsiDllWrapper.INSTALLLOGMODE defaultMessageLevel = MsiDllWrapper.INSTALLLOGMODE.Error
                | MsiDllWrapper.INSTALLLOGMODE.Warning | MsiDllWrapper.INSTALLLOGMODE.User | MsiDllWrapper.INSTALLLOGMODE.Info
                | MsiDllWrapper.INSTALLLOGMODE.FatalExit | MsiDllWrapper.INSTALLLOGMODE.ValidationFlag | MsiDllWrapper.INSTALLLOGMODE.ResolveSource
                | MsiDllWrapper.INSTALLLOGMODE.OutOfDiskSpace | MsiDllWrapper.INSTALLLOGMODE.ActionStart | MsiDllWrapper.INSTALLLOGMODE.ActionData
                | MsiDllWrapper.INSTALLLOGMODE.CommonData | MsiDllWrapper.INSTALLLOGMODE.Progress | MsiDllWrapper.INSTALLLOGMODE.Initialize
                | MsiDllWrapper.INSTALLLOGMODE.Terminate | MsiDllWrapper.INSTALLLOGMODE.ShowDialog | MsiDllWrapper.INSTALLLOGMODE.TempFilesInUse
                | MsiDllWrapper.INSTALLLOGMODE.RebootPrompt | MsiDllWrapper.INSTALLLOGMODE.RebootPending | MsiDllWrapper.INSTALLLOGMODE.DepAddCandidateNotFound;

            // Context pointer handed back to the callback on every call; InstallUIHandler ignores
            // it.
            IntPtr c = new IntPtr(0);

            // Set the UI handler to get UI messages.  Use the default message level
            MsiDllWrapper.MsiSetExternalUI(pUIHandle, (uint)defaultMessageLevel, c);

            // Blocks this thread for the whole installation; InstallUIHandler is called during it
            // and its return values steer the installer, including cancel.
            m_nMsiReturnCode = MsiDllWrapper.MsiInstallProduct(m_sMsiPackagePath, m_sMsiCommandLine);

            Logger.Log_Write("The return code from the MSI is: " + m_nMsiReturnCode.ToString());

            // The flags are set before the done flag, so a caller that sees IsComplete return true
            // reads their final values.
            SetErrorCode(m_nMsiReturnCode);

            PostInstallActions();

            // Must stay the last statement: it ends the poller's loop, which leads to the
            // status-key cleanup and lets IsComplete return true.
            m_bInstallDone = true;
        }

        /// <summary>
        /// Maps the installer result onto the flags. 0 means success without a reboot and 3010
        /// success with reboot required; 1602 sets CanceledInstall and resets InstallerID to -1;
        /// 1603 sets FailedInstall; any other code sets FailedInstall and clears the rest, so a
        /// return of 42 leaves only FailedInstall true.
        /// </summary>
        protected void SetErrorCode(uint returnCode)
        {
            switch (returnCode)
            {
                case 0:
                    // installed successfully
                    SuccessfulInstall = true;
                    RebootRequired = false;
                    CanceledInstall = false;
                    FailedInstall = false;
                    break;

                case 3010:
                    // installed successfully, reboot required
                    SuccessfulInstall = true;
                    RebootRequired = true;
                    CanceledInstall = false;
                    FailedInstall = false;
                    break;

                case 1602:
                    // canceled by the user
                    InstallerID = -1;
                    CanceledInstall = true;
                    break;

                case 1603:
                    // fatal error during installation
                    FailedInstall = true;
                    break;

                default:
                    FailedInstall = true;
                    SuccessfulInstall = false;
                    RebootRequired = false;
                    CanceledInstall = false;
                    break;
            }
        }

        /// <summary>
        /// This function must be overridden to perform some actions after the product is installed.
        /// </summary>
        protected virtual void PostInstallActions()
        {

        }

        /// <summary>
        /// This function must be overridden to perform some actions before the product is installed.
        /// </summary>
        protected virtual void PreInstallActions()
        {

        }

        /// <summary>
        /// Done once the install is over and its progress thread has removed the status key, so the next
        /// product's install does not write that key while it is being deleted.
        /// </summary>
        public bool IsComplete()
        {
            // Also true in silent mode as soon as the install ends, because no poller was started.
            return m_bInstallDone && (m_progressThread == null || !m_progressThread.IsAlive);
        }

        /// <summary>
        /// If the product has been installed, this function will return the MSI status code.
        /// </summary>
        /// <returns></returns>
        public uint GetRetVal()
        {
            // Zero until the install thread stores the result, since the field is not assigned
            // earlier.
            return m_nMsiReturnCode;
        }
        /// <summary>
        /// Signature of the external UI callback: the installer passes its message type combined
        /// with button flags and the message text, and the integer returned goes back to the
        /// installer as the answer to that message.
        /// </summary>
        public int InstallUIHandler(IntPtr context, uint messageType, String message)
        {
            return UpdateProgress(messageType, message);
        }

        private int UpdateProgress(uint messageType, string message)
        {
            // Message types without a case below are answered with 0.
            int iResult = 0;

            // Any exception while handling a message is logged, and the result assigned so far is
            // returned.
            try
            {
                string stzActionString = "";
                // Obtain message type and buittons
                uint uiMessageType = messageType & 0xFF000000;
                // The high byte selects the message type and the low four bits the buttons to
                // show. For 0x01000001 the type is 0x01000000, an error, and buttons value 1 cast
                // to MessageBoxButtons is OKCancel; the chosen DialogResult is returned as its
                // integer, 1 for OK and 2 for Cancel.
                uint uiButtonFlags = messageType & 0x0000000F;

                // Handle message based on message type
                switch (uiMessageType)
                {
                    case 0x00000000:
                        //INSTALLMESSAGE_FATALEXIT 
                        {
                            // The fatal text goes to the log, while the shared failure message is
                            // stored only when none is stored yet, so the first failure reported
                            // is the one kept.
                            string fatalError = "FATAL ERROR: " + message;

                            Logger.Log_Error(fatalError);

                            if (m_SharedData.GetString("SHARED_STRING_FAILED_INSTALLER_MSG").Equals(""))
                            {
                                //Message box in wininst has limit of 240 chars
                                if (message.Length > 240)
                                {
                                    // Messages over 240 characters are cut to their first 239: a
                                    // 300-character message keeps 239, while one of exactly 240 is
                                    // stored whole.
                                    message = message.Substring(0, 239);
                                }

                                m_SharedData.SetString("SHARED_STRING_FAILED_INSTALLER_MSG", message);
                            }

                            // MessageBox.Show is modal and runs on the calling thread, so the
                            // installer waits inside this callback until the user answers.
                            if (!m_Dlg.Silent)
                            {
                                // Suppress Error message if return code is already set. e.g. 1606 BEMSI translated msg
                                if (!message.StartsWith("BEMSI"))
                                    iResult = ((int)MessageBox.Show(fatalError, IFResources2.string_Install_Error, (MessageBoxButtons)uiButtonFlags));
                            }
                            else
                            {
                                iResult = 0;  //IDYES = 0
                            }

                        }
                        break;
                    case 0x01000000:
                        //INSTALLMESSAGE_ERROR 
                        {

                            // Errors take the same path as fatal exits, including the FATAL ERROR
                            // prefix in both the log and the message box.
                            string fatalError = "FATAL ERROR: " + message;

                            Logger.Log_Error(fatalError);

                            if (m_SharedData.GetString("SHARED_STRING_FAILED_INSTALLER_MSG").Equals(""))
                            {
                                //Message box in wininst has limit of 240 chars
                                if (message.Length > 240)
                                {
                                    message = message.Substring(0, 239);
                                }

                                m_SharedData.SetString("SHARED_STRING_FAILED_INSTALLER_MSG", message);
                            }

                            if (!m_Dlg.Silent)
                            {
                                // Suppress Error message if return code is already set. e.g. 1606 BEMSI translated msg
                                if (!message.StartsWith("BEMSI"))
                                    iResult = ((int)MessageBox.Show(fatalError, IFResources2.string_Install_Error, (MessageBoxButtons)uiButtonFlags));
                            }
                            else
                            {
                                iResult = 0;  //IDYES = 0
                            }
                        }
                        break;
                    case 0x02000000:
                        //INSTALLMESSAGE_WARNING 
                        {
                            // Warnings are logged with a prefix, but the box shows the raw text;
                            // they never touch the shared failure message.
                            string warning = "Warning: " + message;
                            Logger.Log_Warning(warning);

                            if (!m_Dlg.Silent)
                            {
                                iResult = ((int)MessageBox.Show(message, "Install Warning", (MessageBoxButtons)uiButtonFlags));
                            }
                            else
                            {
                                iResult = 0;  //IDYES = 0
                            }

                        }
                        break;
                    case 0x05000000:
                        //INSTALLMESSAGE_FILESINUSE
                        {
                            string filesInUse = "FILES_INUSE: " + message;
                            Logger.Log_Write(filesInUse);

                            // Files in use are only logged and answered with 5 without prompting;
                            // 5 is the integer value of DialogResult.Ignore.
                            iResult = 5;
                        }
                        break;
                    case 0x19000000:
                        //INSTALLMESSAGE_RMFILESINUSE
                        {
                            string filesInUse = "RMFILES_INUSE: " + message;
                            Logger.Log_Write(filesInUse);

                            // RMFILESINUSE messages are logged and answered with 1 without
                            // prompting.
                            iResult = 1;  //OK = 1
                        }
                        break;
                    case 0x06000000:
                        //INSTALLMESSAGE_RESOLVESOURCE
                        iResult = 0;
                        // Source resolution is answered with 0 and never shown.
                        break;

                    case 0x03000000:
                        //INSTALLMESSAGE_USER

                        string infoMessage;
                        // A user message containing '1: 1610' is logged and answered with 0
                        // without any box, even in interactive mode; other user messages are shown
                        // when not silent.
                        if (message.Contains("1: 1610"))
                        {
                            infoMessage = "User: " + message;
                            Logger.Log_Warning(infoMessage);

                            iResult = 0;
                        }
                        else if (!m_Dlg.Silent)
                        {
                            infoMessage = "User: " + message;
                            Logger.Log_Warning(infoMessage);

                            iResult = ((int)MessageBox.Show(message, IFResources2.string_Install, (MessageBoxButtons)uiButtonFlags));
                        }
                        else
                        {
                            infoMessage = "User: " + message;
                            Logger.Log_Warning(infoMessage);

                            iResult = 0;  //IDYES = 0
                        }

                        break;
                    case 0x04000000:
                        //INSTALLMESSAGE_INFO
                        if (!message.Contains("sxsdelca") && !message.Contains("scavenge"))
                        {
                            // Info messages containing either filtered substring are left out of
                            // the log; every info message is answered with 1.
                            Logger.Log_Write(message);
                        }

                        iResult = 1;  //OK = 1
                        break;

                    case 0x07000000:
                        //INSTALLMESSAGE_OUTOFDISKSPACE
                        {
                            // Out-of-disk-space messages are logged and, when not silent, shown
                            // with the buttons the installer asked for.
                            Logger.Log_Write(message);

                            if (!m_Dlg.Silent)
                            {
                                iResult = ((int)MessageBox.Show(message, IFResources2.string_Install_Warning, (MessageBoxButtons)uiButtonFlags));
                            }
                            else
                            {
                                iResult = 0;  //IDYES = 0
                            }
                        }
                        break;

                    case 0x08000000:
                        //INSTALLMESSAGE_ACTIONSTART
                        //Action 12:58:58: MigrateFeatureStates. Migrating feature states from previously installed product
                        {
                            // For the example above, ParseActionStartString keeps the text after
                            // the first period followed by a space, 'Migrating feature states from
                            // previously installed product'. If no such pair exists the text stays
                            // empty, and the poller then ignores the empty Action value.
                            Logger.Log_Write(message);

                            //
                            // The string sent to the call back is in format of "Action <time stamp>: MigrateFeatureStates. <description>
                            // 
                            ParseActionStartString(message, ref stzActionString);

                            //
                            // Set Overall Action
                            //
                            SetProgessData(uiMessageType, stzActionString, 0, 0);
                            // Action Data is cleared for the new action before the overall
                            // position moves.
                            SetProgessData(uiMessageType, "", 0, ProductInstaller.PROGRESS_TYPE_ACTION_DATA);

                            // The counter becomes the Overall Position: with 120 counted actions,
                            // the 30th action start writes 30 and a percentage of 25.
                            m_iCACount++;
                            //
                            //Set Overall progress bar increment
                            //
                            SetProgessData(uiMessageType, "", m_iCACount, ProductInstaller.PROGRESS_TYPE_OVERALL_POS);

                            iResult = 1;  //OK = 1
                        }
                        break;

                    case 0x09000000:
                        //INSTALLMESSAGE_ACTIONDATA
                        //Action data ex. 1: 2:
                        {
                            Logger.Log_Write(message);

                            // Until a progress reset has supplied a total, action data is neither
                            // shown nor counted; the installer still gets 1.
                            if (m_iProgressTotal == 0)
                                return 1;

                            //
                            // Set Status message
                            //
                            SetProgessData(uiMessageType, message, 0, 0);

                            if (m_bEnableActionData)
                            {
                                // While action data is enabled, each message bumps the step
                                // counter, which the poller turns into one bar step per change it
                                // sees; when disabled, the counter is reset to 0 once and later
                                // messages leave it alone.
                                m_iStepCount++;
                                SetProgessData(uiMessageType, "", m_iStepCount, ProductInstaller.PROGRESS_TYPE_STEP);
                            }
                            else if (m_iStepCount > 0)
                            {
                                m_iStepCount = 0;
                                SetProgessData(uiMessageType, "", 0, ProductInstaller.PROGRESS_TYPE_STEP);
                            }

                            iResult = 1;  //OK = 1
                        }
                        break;

                    case 0x0A000000:
                        //INSTALLMESSAGE_PROGRESS		

                        if (ParseProgressString(message))
                        {
                            // The first field's subtype chooses the handling; a string that fails
                            // to parse goes straight to the cancel check.
                            switch (m_iField[0])
                            {
                                case 0:
                                    // m_iField[1] = ProgressTotal
                                    // m_iField[2] = direction
                                    // m_iField[3] - 1 for installation in progress
                                    //Reset progress bar
                                    m_iProgressTotal = m_iField[1];
                                    // Example: '1: 0 2: 1500 3: 0 4: 1 ' parses to fields {0,
                                    // 1500, 0, 1}, giving a total of 1500, forward progress, and
                                    // script-in-progress for the next reset.
                                    if (m_iField[2] == 0)
                                    {
                                        m_bForwardProgress = true;
                                    }
                                    else
                                    {
                                        m_bForwardProgress = false;
                                    }

                                    //
                                    // Backwards run of progress bar
                                    //
                                    if (!m_bForwardProgress)
                                    {
                                        // Counting back sets the Rollback flag and replaces the
                                        // overall total with the tick total, so the overall bar
                                        // follows the rollback.
                                        SetProgessData(uiMessageType, "", 1, ProductInstaller.PROGRESS_TYPE_ROLLBACK);
                                        SetProgessData(uiMessageType, "", m_iProgressTotal, ProductInstaller.PROGRESS_TYPE_OVERALL_TOTAL);
                                    }
                                    //
                                    // Setup the progressbar bar counter to run forward
                                    //
                                    else
                                    {
                                        SetProgessData(uiMessageType, "", 0, ProductInstaller.PROGRESS_TYPE_ROLLBACK);
                                    }
                                    //
                                    // Set the progress counter start point SHOP-1143
                                    //
                                    if (!m_bForwardProgress)
                                    {
                                        m_iProgress = m_iProgressTotal;
                                    }
                                    else
                                    {
                                        m_iProgress = 0;
                                    }

                                    //
                                    // Set progress total
                                    //
                                    SetProgessData(uiMessageType, "", m_iProgressTotal, ProductInstaller.PROGRESS_TYPE_TOTAL);
                                    //Reset the values of the progress bar
                                    if (m_bScriptInProgress)
                                    {
                                        // Uses the value from the previous reset message, because
                                        // m_bScriptInProgress is only updated after this write.
                                        SetProgessData(uiMessageType, "", m_iProgressTotal, ProductInstaller.PROGRESS_TYPE_POS);
                                    }
                                    else
                                    {
                                        SetProgessData(uiMessageType, "", m_iProgress, ProductInstaller.PROGRESS_TYPE_POS);
                                    }

                                    // Increments from subtype 2 messages count from zero again
                                    // after every reset.
                                    m_iCurPos = 0;
                                    m_bScriptInProgress = (m_iField[3] == 1) ? true : false;

                                    break;
                                case 1:
                                    // A nonzero third field sets the step size from the second
                                    // field and turns on per-action-data steps; zero turns them
                                    // off.
                                    if (m_iField[2] != 0)
                                    {
                                        SetProgessData(uiMessageType, "", m_iField[1], ProductInstaller.PROGRESS_TYPE_INCREMENT);
                                        m_bEnableActionData = true;
                                    }
                                    else
                                    {
                                        m_bEnableActionData = false;
                                    }
                                    break;
                                case 2:
                                    //
                                    // In case if the ProgressTotal is 0 then do not try to do progress bar increment
                                    //
                                    if (m_iProgressTotal != 0)
                                    {
                                        // The second field is added to the running position. After
                                        // a forward reset to 1500, two '2: 40' messages write
                                        // positions 40 and 80; when counting back the poller shows
                                        // 1460 and 1420, and the position is also written as the
                                        // overall position.
                                        m_iCurPos = m_iCurPos + m_iField[1];
                                        //
                                        // increment the progress bar counter
                                        //
                                        SetProgessData(uiMessageType, "", m_iCurPos, ProductInstaller.PROGRESS_TYPE_POS);
                                        if (!m_bForwardProgress)
                                        {
                                            SetProgessData(uiMessageType, "", m_iCurPos, ProductInstaller.PROGRESS_TYPE_OVERALL_POS);
                                        }
                                    }
                                    break;
                                case 3:
                                    // m_iField[1] = progress counter  For backward counting is 0 which would be the end of progressbar
                                    // m_iField[2] = Direction of progress changed because of rollback.
                                    break;
                            }
                        }

                        //
                        // Check for Cancel for cancel install
                        //
                        if (!g_bCancelInstall)
                        {
                            // The cancel check runs after every progress message, so a request
                            // takes effect at the next one; once g_bCancelInstall is true the key
                            // is not read again.
                            RegistryKey key = Registry.LocalMachine.OpenSubKey(ProductInstaller.SYMCINST_STATUS_KEY);
                            if (key != null)
                            {
                                //get the cancel value, this is to be used to set status on how to proceed with the install, cancellation or not~!

                                if (StringArrayContainsItem(key.GetValueNames(), ProductInstaller.SYMCINST_STATUS_CANCEL) == true)
                                {
                                    // A Cancel value of 1 requests cancel; any other value lets
                                    // the install continue.
                                    g_bCancelInstall = (Int32)key.GetValue(ProductInstaller.SYMCINST_STATUS_CANCEL) == 1 ? true : false;
                                }
                                if (!g_bCancelInstall)
                                {
                                    //get the value that is separating the cancel status, so we know if it's a user prompt to cancel
                                    //also known as Cancel Sequenece in the code
                                    if (StringArrayContainsItem(key.GetValueNames(), ProductInstaller.SYMCINST_STATUS_CANCEL_PROMPT) == true)
                                    {
                                        // While a Cancel Prompt value exists and no Cancel value
                                        // has been written, this loop waits in 500 ms steps and
                                        // holds the installer inside this callback. It ends when a
                                        // Cancel value appears, which decides the answer, or when
                                        // the prompt value is removed, which continues the
                                        // install.
                                        while (true)
                                        {
                                            //get the cancel value, this is to be used to set status on how to proceed with the install, cancellation or not~!
                                            if (StringArrayContainsItem(key.GetValueNames(), ProductInstaller.SYMCINST_STATUS_CANCEL) == true)
                                            {
                                                g_bCancelInstall = (Int32)key.GetValue(ProductInstaller.SYMCINST_STATUS_CANCEL) == 1 ? true : false;
                                                break;
                                            }
                                            if (StringArrayContainsItem(key.GetValueNames(), ProductInstaller.SYMCINST_STATUS_CANCEL_PROMPT) == false)
                                            {
                                                g_bCancelInstall = false;
                                                break;
                                            }
                                            //
                                            // Wait until user clicks and set cancel
                                            //
                                            System.Threading.Thread.Sleep(500);
                                        }
                                    }
                                }
                            }
                        }

                        if (g_bCancelInstall)
                        {
                            // 2 is the integer value of DialogResult.Cancel and asks the installer
                            // to stop; 1 lets it go on.
                            iResult = 2;  //Cancel
                        }
                        else
                        {
                            iResult = 1;  //OK = 1
                        }
                        break;
                    case 0x0E000000:
                        //INSTALLMESSAGE_SHOWDIALOG
                        iResult = 1; //OK = 1
                        break;
                    case 0x0B000000:
                        // INSTALLMESSAGE_COMMONDATA			
                        if (ParseCommonDataString(message))
                        {
                            // Only subtype 0 is used: for '1: 0 2: 7 ' the parser stores 0 and 7,
                            // and 7 becomes m_wLANGID. Other subtypes are ignored.
                            switch (m_rgiField[0])
                            {
                                case 0:
                                    m_wLANGID = m_rgiField[1];
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Returns 1 directly instead of going through iResult and the shared
                        // return at the end.
                        return 1; //OK = 1
                    case 0x1A000000:
                        // INSTALLMESSAGE_INSTALLSTART	
                        Logger.Log_Write(message);
                        // Install start and end messages are only logged and answered with 0.
                        iResult = 0;
                        break;
                    case 0x1B000000:
                        // INSTALLMESSAGE_INSTALLEND	
                        Logger.Log_Write(message);
                        iResult = 0;
                        break;
                }
            }
            catch (System.Exception e)
            {
                Logger.Log_Write("Threw Exception: " + e.Message);
            }

            return iResult;
        }

        /// <summary>
        /// Counts the rows of the package's InstallExecuteSequence table to size the overall bar.
        /// The package is opened with MsiOpenPackageEx, the query runs on its active database, and
        /// rows are fetched until MsiViewFetch returns nonzero. If opening the package, the view or
        /// the query fails, 0 is written.
        /// </summary>
        private void GetTotalExecuteActions()
        {
            UInt32 uiStatus = 0;
            Int32 countActions = 0;

            IntPtr hPackage = IntPtr.Zero;
            //
            // Open MSI Package
            // 
            uiStatus = MsiDllWrapper.MsiOpenPackageEx(m_sMsiPackagePath, 1, ref hPackage);
            if (uiStatus == 0)
            {
                IntPtr hDatabase = MsiDllWrapper.MsiGetActiveDatabase(hPackage);
                IntPtr hInstallDatabaseView = IntPtr.Zero;

                //
                // Open Query to MSI to get total install actions
                //
                uiStatus = MsiDllWrapper.MsiDatabaseOpenView(hDatabase, @"SELECT * FROM InstallExecuteSequence", out hInstallDatabaseView);
                if (uiStatus == 0)
                {
                    uiStatus = MsiDllWrapper.MsiViewExecute(hInstallDatabaseView, IntPtr.Zero);
                    if (uiStatus == 0)
                    {
                        IntPtr hRecord;
                        while ((uiStatus = MsiDllWrapper.MsiViewFetch(hInstallDatabaseView, out hRecord)) == 0)
                        {
                            countActions++;
                        }
                    }

                    // Handles are closed in reverse order of opening: view, database, then
                    // package.
                    MsiDllWrapper.MsiCloseHandle(hInstallDatabaseView);
                }
                MsiDllWrapper.MsiCloseHandle(hDatabase);
                MsiDllWrapper.MsiCloseHandle(hPackage);
            }
            // Example: 120 rows give an overall total of 120, against which each ACTIONSTART count
            // is turned into a percentage.
            m_nTotalActions = countActions;
            // The INSTALLSTART type combined with PROGRESS_TYPE_OVERALL_TOTAL is the pairing that
            // SetProgessData maps to the Progress Overall Total value.
            Logger.Log_Write("Discovered Total Actions: " + m_nTotalActions);

            // Update Overall Progress
            SetProgessData(0x1A000000, "", m_nTotalActions, ProductInstaller.PROGRESS_TYPE_OVERALL_TOTAL);
        }

        /// <summary>
        /// Finds the first '.' directly followed by a space and returns, through the ref argument,
        /// everything after that pair. count and index advance together, so count is the offset of
        /// the match, and adding 2 steps over the pair: 'Action 1: Foo. Bar baz' gives 'Bar baz'.
        /// Null or empty input, or no such pair, returns false and leaves the ref argument
        /// unchanged.
        /// </summary>
        private bool ParseActionStartString(string sz, ref string stzActionString)
        {
            if (String.IsNullOrEmpty(sz))
                return false;

            int index = 0;
            int count = 0;
            char C = '.';
            char S = ' ';
            int nTotalChars = sz.Length;

            while (count < nTotalChars)
            {
                if (sz[index] == C && sz[index + 1] == S)
                {
                    count++;	//For '.'
                    count++;	//For ' '
                    stzActionString = sz.Substring(count);
                    return true;
                }
                //Skip for next char
                count++;
                index++;
            }

            return false;
        }

        /// <summary>
        /// Reads fields of the form 'digit: value ', skipping three characters of label and
        /// separator before each value. Field 1 is one digit stored in m_rgiField[0], and a value
        /// of 1 makes the parse fail; field 2 is read as a whole integer into m_rgiField[1] and
        /// ends the parse with true. Any other label returns false, and after a one-digit field 1
        /// the for loop's own increment steps over the following space.
        /// </summary>
        private bool ParseCommonDataString(string sz)
        {
            if (String.IsNullOrEmpty(sz))
                return false;

            //
            // Iterate thr through the string
            //
            for (int sz_index = 0, nStack = sz.Length; sz_index < nStack; sz_index++)
            {
                char C = sz[sz_index++];
                sz_index++;		//skip ':'
                sz_index++;		//skip ' '

                switch (C)
                {
                    case '1':
                        // INSTALL_INFO_MESSAGE_TYPE -			number
                        // INSTALL_INFO_MESSAGE_TYPE_UI_LEVEL 2
                        // INSTALL_INFO_MESSAGE_TYPE_UI_SILENT      1
                        // INSTALL_INFO_MESSAGE_TYPE_UI_BASIC       2
                        // INSTALL_INFO_MESSAGE_TYPE_UI_REDUCED     3
                        // INSTALL_INFO_MESSAGE_TYPE_UI_FULL        5
                        // INSTALL_INFO_MESSAGE_TYPE_END_DIALOG		45061, 42253, 42520 (Complete)
                        // INSTALL_INFO_MESSAGE_END_DIALOG_BACK		45066, 42257, 42525 (BackUp)

                        m_rgiField[0] = sz[sz_index++] - 48;
                        // If this parameter ==1 then format is PMS - PMS is not used for anything.
                        if (m_rgiField[0] == 1) return false;
                        break;
                    case '2':
                        // INSTALL_INFO_MESSAGE_TYPE 2 is As = FromPrivateLanguage ID
                        // INSTALL_INFO_MESSAGE_TYPE_LANGID = 1 indicates PCU is being run
                        // INSTALL_INFO_MESSAGE_TYPE_REINSTALL_OR_CHANGE = 2,  (0-reinsall/1-Change)
                        m_rgiField[1] = FGetInteger(sz, sz_index);
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Parses a progress message of the form '1: t 2: n 3: n 4: n ' into m_iField. Field 1 is
        /// the subtype as one digit; fields 2 to 4 are read up to the next space and converted with
        /// Convert.ToInt32, and a value that is not a number makes the parse false. The parse stops
        /// early by subtype: 2 and 3 return after field 2, 1 after field 3, and any message returns
        /// once field 4 is read.
        /// </summary>
        private bool ParseProgressString(string message)
        {
            if (String.IsNullOrEmpty(message))
                return false;

            char[] chArray = message.ToCharArray();

            //
            // Iterate thr through the string
            //
            for (int sz_index = 0, nStack = chArray.Length; sz_index < nStack; sz_index++)
            {
                char C = chArray[sz_index++];
                sz_index++;		//skip ':'
                sz_index++;		//skip ' '

                switch (C)
                {
                    case '1':
                        // PROGRESS MESSAGE TYPE
                        try
                        {
                            // If the text ends right after '1: ', indexing past the end throws and
                            // the parse returns false.
                            Convert.ToInt32(chArray[sz_index]);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        // Subtracting 48, the code of '0', turns the digit character into its
                        // value: '2' gives 2.
                        m_iField[0] = chArray[sz_index++] - 48;
                        break;
                    case '2':
                        //PROGRESS FIELD 2
                        // Progress (PMSADVANCEPROGRESS) Progress sent to CallBack is in format of "Duration, Direction" Ex:"2 = 10, 1",
                        string sz = "";

                        // Value characters are collected up to the next space or the end of the
                        // text; the for loop's increment then steps past that space.
                        while ((sz_index < nStack) && (chArray[sz_index] != ' '))
                        {
                            sz += chArray[sz_index++].ToString();
                        }

                        try
                        {
                            m_iField[1] = Convert.ToInt32(sz);
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                        if ((m_iField[0] == 2) || (m_iField[0] == 3))
                            return true;
                        break;
                    case '3':
                        //PROGRESS FIELD 3
                        // Progress (PMSADVANCEPROGRESS) Progress sent to CallBack is in format of "Duration, Direction" Ex:"2 = 10, 1",
                        sz = "";

                        while ((sz_index < nStack) && (chArray[sz_index] != ' '))
                        {
                            sz += chArray[sz_index++].ToString();
                        }

                        try
                        {
                            m_iField[2] = Convert.ToInt32(sz);
                        }
                        catch (Exception)
                        {
                            return false;
                        }

                        if (m_iField[0] == 1)
                            return true;
                        break;
                    case '4':
                        //	"Customizable Actions Data Message Labels

                        //PROGRESS FIELD 4						
                        // Progress (PMSADVANCEPROGRESS) Progress sent to CallBack is in format of Field Labels Ex:"1 = SysOperation, 2 = CurrentFeature, 3 = CurrentText, 4 = CurrentFilename"
                        sz = "";
                        while ((sz_index < nStack) && (chArray[sz_index] != ' '))
                        {
                            sz += chArray[sz_index++].ToString();
                        }

                        try
                        {
                            m_iField[3] = Convert.ToInt32(sz);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                        return true;

                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Splits a message of the form '1: name 2: code' into product name and code. The name runs
        /// from after '1: ' to the space before the first '2:' in the text, and the code is exactly
        /// the 40 characters after '2: ', so Substring throws when fewer follow. '1: Demo 2: '
        /// followed by 40 characters gives the name 'Demo'.
        /// </summary>
        private bool ParseInstallStartString(string message, ref string stzProductName, ref string stzProductCode)
        {
            if (String.IsNullOrEmpty(message))
                return false;

            //
            // Use MessageRecord to get Product Name and Product GUID
            //

            char[] chArray = message.ToCharArray();
            //
            // Iterate thr through the string
            //
            int sz_index = 0;
            int nStack = chArray.Length;
            while (sz_index < nStack)
            {
                char C = chArray[sz_index++];
                sz_index++;		//skip ':'
                sz_index++;		//skip ' '

                switch (C)
                {
                    case '1':
                        int iIndex = message.IndexOf("2:");
                        iIndex--;
                        // iIndex is the space before '2:', so the name excludes it; sz_index is
                        // then set to that space and moved one past it, onto the '2' label.
                        stzProductName = message.Substring(sz_index, iIndex - sz_index);
                        sz_index = iIndex++;
                        sz_index++;		//skip ' '
                        break;
                    case '2':
                        stzProductCode = message.Substring(sz_index, 40);	//	product GUID
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same layout as ParseInstallStartString plus a third field: the code runs to the space
        /// before the first '3:', and field 3 is read by FGetInteger, which ends the parse with
        /// true. For '1: Demo 2: X 3: 0 ' the name is 'Demo', the code 'X' and the return code 0.
        /// </summary>
        private bool ParseInstallEndString(string message, ref string stzProductName, ref string stzProductCode, ref int nReturnCode)
        {
            if (String.IsNullOrEmpty(message))
                return false;

            //
            // Use MessageRecord to get Product Name and Product GUID
            //

            char[] chArray = message.ToCharArray();
            //
            // Iterate thr through the string
            //
            int sz_index = 0;
            int nStack = chArray.Length;
            while (sz_index < nStack)
            {
                char C = chArray[sz_index++];
                sz_index++;		//skip ':'
                sz_index++;		//skip ' '

                switch (C)
                {
                    case '1':
                        int iIndex = message.IndexOf("2:");
                        iIndex--;
                        stzProductName = message.Substring(sz_index, iIndex - sz_index);
                        sz_index = iIndex++;
                        sz_index++;		//skip ' '
                        break;
                    case '2':
                        iIndex = message.IndexOf("3:");
                        iIndex--;
                        stzProductCode = message.Substring(sz_index, iIndex - sz_index);
                        sz_index = iIndex++;
                        sz_index++;		//skip ' '
                        break;
                    case '3':
                        nReturnCode = FGetInteger(message, sz_index);
                        return true;
                    default:
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Reads the integer that starts at index and runs to the next space or the end of the
        /// text, so ('3: 17 ', 3) parses '17'. Int32.Parse throws FormatException when that text is
        /// empty or not a number and OverflowException when it is outside the Int32 range.
        /// </summary>
        private Int32 FGetInteger(String sz, int index)
        {
            int iSize = index;

            // Find the end of the integer
            while ((iSize < sz.Length) && (sz[iSize] != ' '))
            {
                iSize++;
            }

            String iinteger = sz.Substring(index, iSize - index);

            return Int32.Parse(iinteger);
        }

        /// <summary>
        /// Sets the data in the window for the install progress for the install.  The registry is used to communicate 
        /// between the MSI Wraper and the progress window.  The format is defined at the beginning of the file.
        /// 
        /// Possible commands are: Total(1), Position(2), Step(4), Increment(5), Overall Total(7), Overall Position(8)
        /// 
        /// Each command can be a string or an integer piece of data representing that command.
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="stzValue"></param>
        /// <param name="nValue"></param>
        private void SetProgessData(uint messageType, string stzValue, Int32 nValue, uint nValueType)
        {
            // Translates a message type and value type pair into one value under the status key:
            // strings are written as REG_SZ from stzValue and numbers as DWORD from nValue, so
            // each call uses only one of the two. The key is created if missing and opened for
            // writing on every call.
            String stzAction = "";
            Microsoft.Win32.RegistryValueKind viType = Microsoft.Win32.RegistryValueKind.DWord;

            switch (messageType)
            {
                // For ACTIONSTART the value type picks Overall Position, Action Data, or, for any
                // other type, the Action title.
                case 0x08000000:
                    //INSTALLMESSAGE_ACTIONSTART
                    if (nValueType == PROGRESS_TYPE_OVERALL_POS)
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_POS;
                        viType = Microsoft.Win32.RegistryValueKind.DWord;
                    }
                    else if (nValueType == PROGRESS_TYPE_ACTION_DATA)
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_ACTION_DATA;
                        viType = Microsoft.Win32.RegistryValueKind.String;
                    }
                    else
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_ACTION;
                        viType = Microsoft.Win32.RegistryValueKind.String;
                    }
                    break;
                // GetTotalExecuteActions uses INSTALLSTART to write the overall total; other value
                // types go to Overall Action as text.
                case 0x1A000000:
                    //INSTALLMESSAGE_INSTALLSTART
                    if (nValueType == PROGRESS_TYPE_OVERALL_TOTAL)
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL;
                        viType = Microsoft.Win32.RegistryValueKind.DWord;
                    }
                    else
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_OVERALL_ACTION;
                        viType = Microsoft.Win32.RegistryValueKind.String;
                    }
                    break;
                case 0x1B000000:
                    //INSTALLMESSAGE_INSTALLEND
                    if (nValueType == PROGRESS_TYPE_OVERALL_POS)
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_POS;
                        viType = Microsoft.Win32.RegistryValueKind.DWord;
                    }
                    break;
                // For ACTIONDATA a step type writes the Progress Step counter, and anything else
                // writes the Action Data text.
                case 0x09000000:
                    //INSTALLMESSAGE_ACTIONDATA
                    if (nValueType == PROGRESS_TYPE_STEP)
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_STEP;
                        viType = Microsoft.Win32.RegistryValueKind.DWord;
                    }
                    else
                    {
                        stzAction = ProductInstaller.SYMCINST_STATUS_ACTION_DATA;
                        viType = Microsoft.Win32.RegistryValueKind.String;
                    }
                    break;
                case 0x0A000000:
                    //INSTALLMESSAGE_PROGRESS
                    switch (nValueType)
                    {
                        case PROGRESS_TYPE_TOTAL:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_TOTAL;
                            }
                            break;
                        case PROGRESS_TYPE_POS:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_POS;
                            }
                            break;
                        case ProductInstaller.PROGRESS_TYPE_INCREMENT:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_INCREMENT;
                            }
                            break;
                        case PROGRESS_TYPE_ROLLBACK:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_ROLLBACK;
                            }
                            break;
                        case PROGRESS_TYPE_OVERALL_TOTAL:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL;
                            }
                            break;
                        case PROGRESS_TYPE_OVERALL_POS:
                            {
                                stzAction = ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_POS;
                            }
                            break;
                    }
                    // Every progress value is a DWORD, whatever the value type.
                    viType = Microsoft.Win32.RegistryValueKind.DWord;
                    break;
            }

            RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductInstaller.SYMCINST_STATUS_KEY);
            if (viType == Microsoft.Win32.RegistryValueKind.DWord)
            {
                key.SetValue(stzAction, nValue, viType);
                // Writing the overall position also refreshes the percentage, which needs Progress
                // Overall Total present as a DWORD; GetTotalExecuteActions writes it before the
                // install begins.
                if (stzAction == ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_POS)
                {
                    Int32 iTotal = (Int32)key.GetValue(ProductInstaller.SYMCINST_STATUS_PROGRESS_OVERALL_TOTAL);
                    // Computed in float and truncated toward zero: position 1 of 3 gives 33 and 30
                    // of 120 gives 25. A result above 100, as when more actions start than rows
                    // were counted, is not written, and the last percentage stays.
                    Int32 iPercent = (int)(((float)nValue / (float)iTotal) * 100);
                    if (iPercent <= 100)
                    {
                        key.SetValue(ProductInstaller.SYMCINST_STATUS_PERCENT, iPercent, Microsoft.Win32.RegistryValueKind.DWord);
                    }
                }
            }
            else
            {
                key.SetValue(stzAction, stzValue, viType);
            }
        }
    }
}
