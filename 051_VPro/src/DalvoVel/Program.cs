/*
 * Entry point of the desktop program. It sets up logging, an optional splash screen and the UI
 * culture, then runs the initial configuration wizard when settings ask for it. Cancelling the
 * wizard records a setting and exits. Otherwise a MainForm is built, the program refuses to run
 * outside normal boot mode, and it either passes the command-line arguments to the form or runs
 * the message loop through an application context. Any failure during launch is written to the
 * Windows Application event log, shown to the user, and rethrown.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using dotNetBase;
using VPro.GaldaLia;
using UI.Controls;
using UI.Forms;

namespace VPro.DalvoVel
{
    static class Program
    {
        public static string LICENSING_MODEL_CONSUMER = "SN";
        public static string LICENSING_MODEL_ENTERPRISE = "ELS";

        /// <summary>
        /// Windows Forms and the COM-based dialogs it uses need a single-threaded apartment on the
        /// main thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Log unhandled exception before it goes to Microsoft
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

                // Debug logging must start before the first TextLogger use. Log is checked for
                // null because it may not be set up.
                ProtectorUtils.InitDebugging("DalvoVel.log.txt");
                if (TextLogger.Log != null)
                    TextLogger.Log.LogInfo("\r\n----- Start DalvoVel.exe -----");

                ProtectorUtils.OutputDebugMemoryUsage();

                Application.EnableVisualStyles();

                try
                {
                    // The splash shows unless an argument exactly matches "-NoSplash"; the match
                    // is case-sensitive. It also needs the bitmap file in the startup folder. Any
                    // failure while showing the splash is ignored so that startup goes on.
                    if (args != null)
                    {
                        bool bSplash = true;
                        foreach (string s in args)
                        {
                            if (s == "-NoSplash")
                            {
                                bSplash = false;
                                break;
                            }
                        }
                        if (bSplash)
                        {
                            string sBmp = Application.StartupPath + "\\DalvoVel.bmp";

                            if (System.IO.File.Exists(sBmp))
                            {
                                Bitmap bmp = new Bitmap(sBmp);
                                Application.DoEvents();
                                UI.Forms.SplashScreen.StartUp(bmp, null, "", 2000, true);
                            }
                        }
                    }
                }
                catch { }

                // set thread localization
                SetCultureInformation();

                // pull in the latest tips
                MainForm.InitBetaComments();

                DialogResult wizResult;
                bool bRunEasySetup = false;

                // Returns None when the wizard was not shown, OK when it was completed, and Cancel
                // when it was cancelled or its connection was not up.
                wizResult = CallConfigWizard(ref bRunEasySetup);

                // Writing "2" means the show-welcome setting no longer equals "1", so
                // CallConfigWizard skips the wizard on later launches.
                if (wizResult == DialogResult.Cancel)
                {
                    VPro.GaldaLia.VProUtils.WriteAppData(VPro.GaldaLia.VProConsts.SETTING_SHOW_WELCOME, "2");
                    Application.Exit();
                    return;
                }

                // Launch MainForm

                MainForm form = new MainForm();

                // After a completed wizard the form starts with no connection and skips the
                // license prompt. A None result leaves the form's defaults.
                if (wizResult == DialogResult.OK)
                {
                    form.CurVProConn = null;
                    form.BRunEasySetup = bRunEasySetup;
                    form.BSkipLicensePrompt = true;
                }

                // With any argument, the form handles the command line through Run; with none, the
                // message loop is run. The safe-mode check is repeated in both branches and comes
                // after the form exists, so the alert has an owner window.
                if (args != null && args.Length > 0)
                {
                    if (SystemInformation.BootMode != BootMode.Normal)
                    {
                        ProtectorUtils.OutputDebugInfo("The computer is running in safe mode. This program does not operate in safe mode and will now close.");
                        AlertDialog.Show(form, Resources.StringTable.GetString("MSG_CANNOT_RUN_IN_SAFE_MODE"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ProtectorUtils.OutputDebugMemoryUsage();
                        Trace.WriteLine("-----Stop DalvoVel.exe " + DateTime.Now.ToString() + "-----\r\n");
                        ProtectorUtils.StopDebugging();
                        // Even on this early exit the startup event is fired and the splash is
                        // shut, as on the normal path.
                        StartupEvent startup = new StartupEvent();
                        startup.FireStartupEvent();
                        SplashScreen.ShutDown();
                        return;
                    }
                    form.Run(args);         //ITCP Compliant command.
                }
                else
                {
                    if (SystemInformation.BootMode != BootMode.Normal)
                    {
                        ProtectorUtils.OutputDebugInfo("The computer is running in safe mode. This program does not operate in safe mode and will now close.");
                        AlertDialog.Show(form, Resources.StringTable.GetString("MSG_CANNOT_RUN_IN_SAFE_MODE"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ProtectorUtils.OutputDebugMemoryUsage();
                        Trace.WriteLine("-----Stop DalvoVel.exe " + DateTime.Now.ToString() + "-----\r\n");
                        ProtectorUtils.StopDebugging();
                        StartupEvent startup = new StartupEvent();
                        startup.FireStartupEvent();
                        SplashScreen.ShutDown();
                        return;
                    }
                   
                    Application.Run(new MyApplicationContext(form));
                }
            }
            catch (Exception e)
            {
                // The event source is the product name and the entry uses event id 1000. The text
                // reads "<launch error>:", then "(<exception type>)" and the message on the next
                // lines, because {1} inserts a newline twice.
                EventLog eventLog = new EventLog("Application");
                eventLog.Source = UIMainUtils.GetProductName();
                string msg = string.Empty;

                msg = string.Format("{0}: {1}({2}){1}{3}", Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM","DalvoVel.exe"), Environment.NewLine, e.GetType().Name, e.Message);

                eventLog.WriteEntry(msg, EventLogEntryType.Error, 1000);
                AlertDialog.ShowError("DalvoVel Error", Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", "DalvoVel.exe") + "\n" + e.Message, e);
                // Rethrowing lets the exception escape Main, since unhandled exceptions were set
                // to throw rather than be caught by the Windows Forms handler.
                throw;
            }

            // Reached only after the form's run or message loop returns normally. The safe-mode
            // exits write their own stop trace first.
            ProtectorUtils.OutputDebugMemoryUsage();
            Trace.WriteLine("-----Stop DalvoVel.exe " + DateTime.Now.ToString() + "-----\r\n");
            ProtectorUtils.StopDebugging();
        }

        /// <summary>
        /// Show welcome wizard if the EnableWizard registry entry is set to 1 and the AGENT registry entry is not set to N
        /// </summary>
        /// <param name="runEasySetup">True if user desires to call easy setup</param>
        /// <returns>The result of walking through the Initial Configuration Wizard</returns>
        public static DialogResult CallConfigWizard(ref bool runEasySetup)
        {
            // The wizard is shown only when this setting is exactly "1" and AGENT is not "N" in
            // any letter case. A missing AGENT value compares unequal to "N", so it does not block
            // the wizard.
            string s = VPro.GaldaLia.VProUtils.ReadAppData(VPro.GaldaLia.VProConsts.SETTING_SHOW_WELCOME);
            DialogResult wizResult = DialogResult.None;

            // need a case insensitive check on value of AGENT in registry
            string sAgentReg = VPro.GaldaLia.VProUtils.ReadProductRegistryString("AGENT");

            if (s == "1" && (String.Compare(sAgentReg, "N", true) != 0))
            {
                // Finish server fireing startup event in VproMenu
                StartupEvent startup = new StartupEvent();
                // The startup event is fired and the splash is shut before the modal wizard is
                // created.
                startup.FireStartupEvent();
                SplashScreen.ShutDown();
                VPro.GaldaLia.ConfigWizard wiz = new VPro.GaldaLia.ConfigWizard();

                // When the wizard's connection is down, it is closed without being shown and
                // Cancel is returned, so Main marks the welcome as done and exits.
                if (wiz.Connection.IsConnected)
                {
                    wiz.Icon = VProUtils.GetProductIcon();
                    wiz.ShowDialog();

                    wizResult = wiz.WizardResult;
                    if (wizResult == DialogResult.Cancel)
                        wiz.Close();
                    else
                    {
                        // Any result other than Cancel is normalized to OK, and only then is the
                        // easy-setup choice passed back.
                        wizResult = DialogResult.OK;
                        runEasySetup = wiz.RunEasySetup;
                    }
                }
                else
                {
                    // Close the dialog;
                    wiz.Close();
                    wizResult = DialogResult.Cancel;
                }
            }

            return wizResult;
        }

        /// <summary>
        /// Get the culture of the produce from the registry and set the UICulture for the thread
        /// </summary>
        public static void SetCultureInformation()
        {
            string strCulture = string.Empty;
            try
            {
                // The culture name comes from the installed properties files that match this
                // pattern. Passing false for useUserOverride ignores the user's regional
                // overrides. If this fails, the thread culture is left unchanged and the warning
                // names the culture string it tried, which may be empty.
                strCulture = ProtectorUtils.GetProductCulture("DalvoVel*.properties");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(strCulture, false);
            }
            catch (Exception e)
            {
                AlertDialog.Show(string.Format("Cannot set the language to {0}, using English instead.", strCulture), "Warning",
                           MessageBoxButtons.OK, MessageBoxIcon.Warning);

                ProtectorUtils.OutputDebugInfo(e, "MainForm.MainForm exception: " + string.Format("Cannot set the language to {0}, using English instead.", strCulture));
            }
        }
    }
}
