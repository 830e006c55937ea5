/*
 * Runs the installer from start to exit. It reads a component name from the command line, which
 * selects both the log INI file and the product XML, starts logging and sets the UI language. It
 * then loads the product settings and class through ProductSequence. Next it handles help and
 * command-line validation, the administrator check and optional media verification, and finally
 * builds the frame, applies overrides, shares data and runs the install with or without UI. Each
 * failing step logs and returns a failure code early, and the frame's run result becomes the exit
 * code. The static m_bSilent flag, shared with the exception handlers and media verification,
 * decides whether message boxes may appear.
 */
using System;

using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using IFrameSDK.CommonOps;
using System.IO;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace IFrameSDK._Setup
{
    /// <summary>
    /// The main class that runs the install
    /// Do not modify this
    /// </summary>
    internal class Setup
    {
        
        #region Global Variables

        /// <summary>
        /// Set when /s: appears on the command line, or when the product puts /S: into the shared
        /// data. When set, message boxes are suppressed.
        /// </summary>
        protected static bool m_bSilent;
        /// <summary>
        /// Exit code returned from Main once the frame has run.
        /// </summary>
        protected static int m_ReturnCode;
        /// <summary>
        /// Matched case-sensitively with Contains, so a lowercase /ifcomp: is not recognised.
        /// </summary>
        protected static String SWITCH_IFCOMPONENT = "/IFCOMP:";
	    
        // Reg path for translated languages
        private const String REG_LANGUAGE_KEY = "Software\\Gardetec\\Backup Exec For Windows\\Backup Exec";
        private const String REG_LANGUAGE_VALUE = "Language";
        /// <summary>
        /// Set only when the registry value exists, and its content is never read. It decides
        /// whether progress messages at 30 percent are logged.
        /// </summary>
        protected static bool m_bLogSuccessfulValidations;
        private const String REG_LOG_SUCCESS_KEY = "Software\\Gardetec\\SyvenorInstall";
        private const String REG_LOG_SUCCESS_VALUE = "Log Validation Successes";
        #endregion

        /// <summary>
        /// Windows Forms and the WebBrowser control used by FormHelp need a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			
            // The handlers are installed before any other step so that failures anywhere later are
            // reported. CatchException mode sends UI-thread exceptions to UIThreadException
            // instead of the default dialog.
            Application.ThreadException += new ThreadExceptionEventHandler(UIThreadException);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
           
            // The component name must be known before logging starts and before the XML is read,
            // because it selects both files.
            String szComponent = ParseComponentName();

            #region Check For Logserver
            CheckForLogServer(szComponent);
            #endregion
            // The UI culture is set before the first message text is shown, and before any message
            // box or help form appears.
            SetThreadLocale();
            #region Load the Product DLL and Get the class
            ProductSequence productsequence = new ProductSequence();
            if (!productsequence.LoadXML(szComponent))
            {
                Logger.Log_Error("Error Loading XML file for _setup.exe.");
                return (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
            }
            // The product's value is stored in CCommonOps before the first GetUMI call below,
            // which happens if LoadClass fails.
            CCommonOps.InstProdBaseUmi = productsequence.InstProdBaseUmi;
            if (!productsequence.LoadClass())
            {
                Logger.Log_Error("Error Loading the product class from the dll.", CCommonOps.GetUMI(CCommonOps.IFUMI_1));
                return (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
            }
            #endregion
			#region Run Product Extra Command Line

            Iframe iframe;
            // Switch handling runs only when arguments exist, so without arguments
            // ValidateCommandLine is never called.
            if (args.Length != 0)
            {
                // The full command line, executable path included, is searched with a space put in
                // front of it.
                String szTemp = " " + Environment.CommandLine;
                if (CheckForSilent(szTemp) == true)
                {
                    m_bSilent = true;
                }

                // The help switches are substring matches in lowercase, so any argument containing
                // /? , -? or /help opens help. Help is shown before validation and the admin
                // check, and it always exits with success.
                if ((szTemp.ToLower().IndexOf("/?") != -1) ||
                    (szTemp.ToLower().IndexOf("-?") != -1) ||
                    (szTemp.ToLower().IndexOf("/help") != -1))
                {
                    // A temporary frame has its load handler called directly with placeholder
                    // arguments before the help form opens. The frame itself is not shown.
                    Iframe tempFrame = new Iframe();
                    tempFrame.Iframe_Load(new object(), new EventArgs());

                    FormHelp formhelp = new FormHelp(productsequence.GetHtmlHelpUrl());
                    formhelp.Focus();
                    formhelp.ShowDialog();
                    return (int)ReturnCodes.BENewLicense.ERROR_SUCCESS;
                }

                if (!productsequence.ValidateCommandLine())
                {
                    Logger.Log_Error("Error validating command line", CCommonOps.GetUMI(CCommonOps.IFUMI_2));
                    return (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                }

             }
            #endregion
            
            #region Just in case the install wasn't run with /as see if we're an admin
            // The admin check runs in both modes, and only the message box depends on the silent
            // flag.
            if (!CMiscOps.MISC_IsAdmin())
            {
                String msg = SetupRes.IDS_NOADMINISTRATOR_ERROR;
                Logger.Log_Error(msg, CCommonOps.GetUMI(CCommonOps.IFUMI_3));
                if (!m_bSilent)
                {
                    MessageBox.Show(msg, SetupRes.IDS_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return (int) ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
            }
            #endregion

            #region CheckSum
			// Media verification runs only when the XML gives both a manifest and a media root,
			// and /SKIPVERIFY: does not appear anywhere in the command line in any case. A
			// non-zero result becomes the exit code.
			if (!String.IsNullOrEmpty(productsequence.CheckSumManifest) && !String.IsNullOrEmpty(productsequence.CheckSumRelRoot) && 
			    Environment.CommandLine.ToUpper().IndexOf("/SKIPVERIFY:") == -1)
			{
                int ret = VerifyInstallMedia(productsequence.CheckSumManifest, productsequence.ProductName, 
                                             productsequence.CheckSumSaveDir, productsequence.CheckSumRelRoot);
                if (ret != (int)ReturnCodes.BENewLicense.ERROR_SUCCESS)
                    return ret;
			}
			#endregion
            
             #region Initialize Iframe, Check For Iframe Overides, Load Dialogs   

            iframe = new Iframe();                                       // Initialize new iframe object

            // Overrides are applied to the new frame before the product sees the shared data, and
            // dialogs are added only just before the run.
            productsequence.CheckForIframeOverrides(iframe);             // Check to see if there have been any customization
            
            //Init IFrame


            bool bInit = productsequence.InitSharedData(iframe.GetSharedData());
                if (!bInit)
                {
                    Logger.Log_Error("Error initializing shared data", CCommonOps.GetUMI(CCommonOps.IFUMI_4));
                    return (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                } 

            // The product's InitSharedData can place /S: in the frame's string dictionary, which
            // also switches to silent mode. The named global event is created or opened. It is
            // signalled only if it already existed, and the handle is closed either way.
            if (!m_bSilent)
            {
                if (iframe.GetSharedData().stringDictionary.ContainsKey("/S:"))
                {
                    m_bSilent = true;
                    bool createdNew;
                    EventWaitHandle mEvent = new EventWaitHandle(false, EventResetMode.ManualReset, "Global\\Gardetec_BackupExec_SplashGlobalEvent", out createdNew);
                    if (createdNew == false)
                    {
                        mEvent.Set();
                    }
                    mEvent.Close();
                }
            }
            #endregion
            #region Its Launch Time!!!!

            // Finally we've gotten this far without the sky falling
            // Lets launch the install
            if (!m_bSilent)
            {
                Logger.Log_Write("Launching UI Install");
                try
                {
                    // Adding dialogs inside the try means a failure while the product builds them
                    // is reported the same way as a failure during the run.
                    iframe.AddDialogs(productsequence.GetDialogs());
                    m_ReturnCode = iframe.RunLocal();
                }
                catch (BadImageFormatException u)
                {
                    // BadImageFormatException is caught before the general Exception, so it gets
                    // its own message with a reference code. Both paths set the failure code and
                    // log the stack trace.
                    String msg = String.Format(SetupRes.IDS_BADIMAGEFORMATEXCEPTION, ("https://support.gardetec.com/umi/" + CCommonOps.GetUMI(CCommonOps.IFUMI_8)));
                    Iframe.ShowErrorMessageBox(msg);
                    m_ReturnCode = (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                    Logger.Log_Error(msg, CCommonOps.GetUMI(CCommonOps.IFUMI_8));
                    Logger.Log_Warning(u.StackTrace);
                }
                catch (Exception PCException)
                {
                    String displayMsg = SetupRes.IDS_INSTALL_EXCEPTION;
                    displayMsg = displayMsg + "\n\n" + PCException.Message;
                    Iframe.ShowErrorMessageBox(displayMsg);
                    m_ReturnCode = (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                    Logger.Log_Error("The install encountered an unexpected error: " + PCException.Message, CCommonOps.GetUMI(CCommonOps.IFUMI_5));
                    Logger.Log_Warning(PCException.StackTrace);
                }
            }
            else
            {
                Logger.Log_Write("Launching Silent Install");

                try
                {
                    // Same steps as the UI path, but failures are only logged and no message box
                    // is shown.
                    iframe.AddDialogs(productsequence.GetDialogs());
                    m_ReturnCode = iframe.RunSilent();
                }
                catch (BadImageFormatException u)
                {
                    String msg = String.Format(SetupRes.IDS_BADIMAGEFORMATEXCEPTION, ("https://support.gardetec.com/umi/" + CCommonOps.GetUMI(CCommonOps.IFUMI_8)));
                    m_ReturnCode = (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                    Logger.Log_Error(msg, CCommonOps.GetUMI(CCommonOps.IFUMI_8));
                    Logger.Log_Warning(u.StackTrace);
                }
                catch (Exception PCException)
                {
                    Logger.Log_Error("The install encountered an unexpected error: " + PCException.Message, CCommonOps.GetUMI(CCommonOps.IFUMI_6));
                    Logger.Log_Warning(PCException.StackTrace);
                    m_ReturnCode = (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
                }
            }
            #endregion

            // The exit code is the frame's run result, or GENERICSETUPFAILURE when either catch
            // ran.
            Logger.Log_Write("The return code is: " + m_ReturnCode.ToString());
            return m_ReturnCode;
        }

		/// <summary>
		/// Case-insensitive substring test for /s:, so the switch is found anywhere in the command
		/// line.
		/// </summary>
		protected static bool CheckForSilent(String szTemp)
		{
			if (szTemp.ToLower().Contains("/s:"))
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// Finds the first valid component name.
        /// </summary>
        /// <returns>The first valid IFCOMP ini file</returns>
        protected static String ParseComponentName()
        {
            // Returns the text after the switch in the first argument that contains it, trimmed.
            // For example, /IFCOMP:Foo gives "Foo". When no argument matches, it returns
            // String.Empty, so callers fall back to the default XML and INI files.
            String szComponet = String.Empty;

            String arguments = System.Environment.CommandLine;
            // The whole command line is checked first, and the argument array is split only when
            // the switch is present.
            if (arguments.Contains(SWITCH_IFCOMPONENT))
            {
                // The array includes the executable path as its first element, and that element is
                // tested like the others.
                String[] args = System.Environment.GetCommandLineArgs();

                foreach (String s in args)
                {
                    if (s.Contains(SWITCH_IFCOMPONENT))
                    {
                        String szTemp = s;

                        szTemp = szTemp.Remove(0, SWITCH_IFCOMPONENT.Length);

                        szTemp = szTemp.Trim();
                        return szTemp;
                    }

                }
            }
            
            return String.Empty;
        }

        protected static void CheckForLogServer(String szComponent)
        {
            // When a process with this name is already running, logging setup is skipped entirely.
            Process[] pname = Process.GetProcessesByName("VxLogServer");

            if (pname.Length != 0)
            {
                return;
            }

            //Reads from the INI file for the component
            String CanonicalPath = Application.StartupPath;
            if (CanonicalPath.EndsWith("\\"))
                CanonicalPath = CanonicalPath.TrimEnd('\\');

            String InputFile = String.Empty;

            // The INI file is chosen the same way as the XML: the component name plus .ini, or
            // setupinfo.ini, beside the executable.
            if (szComponent != String.Empty)
            {
                InputFile = Path.Combine(CanonicalPath, szComponent + ".ini");
            }
            else
            {
                InputFile = Path.Combine(CanonicalPath, "setupinfo.ini");
            }

            
            if (System.IO.File.Exists(InputFile) == false)
            {
                // Without an INI file, logging starts with only a header name.
                Logger.Log_Start("Gardetec VxLogServer");
                return;
            }

            String LogHeader = null;
            String LogServerPath = null;
            String LogSaveDir = null;
            String LogFileName = null;

            ReadInputFile(InputFile, ref LogHeader, ref LogServerPath, ref LogSaveDir, ref LogFileName);

            String sProgramDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            
            // LogSaveDir is taken as relative to the common application data folder.
            String sLogFileNameSavePath = Path.Combine(sProgramDataFolder, LogSaveDir);

            Logger.Log_Start(LogHeader, LogServerPath, sLogFileNameSavePath, LogFileName);
        
        }

        /// <summary>
        /// Reads the INI file line by line. Each key is found anywhere in a line with Contains, and
        /// a later line overwrites an earlier value. Any value that is never found keeps what the
        /// caller passed in, which is null from CheckForLogServer. Read errors are logged, and
        /// values already read are kept.
        /// </summary>
        protected static void ReadInputFile(String sSetupinfoPath,
                                            ref String szLogHeader,
                                            ref String szLogServerPath,
                                            ref String szLogSaveDir,
                                            ref String szLogFileName)
        {

            StreamReader sr = null;
            String input = null;
            try
            {
                String sInstallationPath = System.Windows.Forms.Application.StartupPath;
                sr = File.OpenText(sSetupinfoPath);
                while ((input = sr.ReadLine()) != null)
                {
                    if (input.Contains("LoggerPath="))
                    {
                        // The text after LoggerPath= is not used. Any such line sets the server
                        // path to the startup folder plus a separator.
                        szLogServerPath = sInstallationPath + Path.DirectorySeparatorChar;
                    }

                    if (input.Contains("LogFileName="))
                    {
                        // Replace removes every occurrence of the key and keeps surrounding
                        // spaces. For example, LogFileName=setup.log gives setup.log.
                        szLogFileName = input.Replace("LogFileName=", "");
                    }

                    if (input.Contains("LogSaveDir="))
                    {
                        szLogSaveDir = input.Replace("LogSaveDir=", "");
                    }

                    if (input.Contains("LogHeader="))
                    {
                        szLogHeader = input.Replace("LogHeader=", "");
                    }
                }
                sr.Close();
            }
            catch (Exception e)
            {
                Logger.Log_Error("The ReadInputFile encountered an unexpected error: " + e.Message);
            }
        }

        /// <summary>
        /// When the registry value exists and reads back with result 0, its lowercased text becomes
        /// the UI culture. jp maps to ja, zh to zh-CHS and ch to zh-CHT, and other codes are used
        /// as they are. When the value is absent, the UI culture follows the current culture. A
        /// read that fails leaves the culture unchanged.
        /// </summary>
        protected static void SetThreadLocale()
        {
            try
            {
                CRegOps regOps = new CRegOps();
                if (regOps.IsValidValue(REG_LANGUAGE_VALUE, REG_LANGUAGE_KEY, RegistryHive.LocalMachine, ""))
                {
                    String sLanguage = "";
                    if (regOps.ReadRegValue(ref sLanguage, REG_LANGUAGE_VALUE, REG_LANGUAGE_KEY, RegistryHive.LocalMachine, "") == 0)
                    {
                        String name = sLanguage.ToLower();
                        if (name == "jp")
                            name = "ja";
                        else if (name == "zh")
                            name = "zh-CHS";
                        else if (name == "ch")
                            name = "zh-CHT";
                        // An unknown culture name throws here. The catch below logs it and leaves
                        // the UI culture as it was.
                        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(name);
                        Thread.CurrentThread.CurrentUICulture = ci; 
                    }
                }
                else
                {
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                }
               
            }
            catch (Exception e)
            {
                Logger.Log_Write("Error loading translated resource dll: " + e.Message);
            }

        }

        /// <summary>
        /// Shows a message box unless running silently, then logs the message, the stack trace, the
        /// inner exception message and a hint.
        /// </summary>
        private static void UIThreadException(object sender, ThreadExceptionEventArgs t)
        {
            if (!m_bSilent)
            {
                Iframe.ShowErrorMessageBox(SetupRes.IDS_INSTALL_EXCEPTION + t.Exception.Message);
            }
            Logger.Log_Error(SetupRes.IDS_INSTALL_EXCEPTION + t.Exception.Message);

            String sTemp = t.Exception.StackTrace;

            // The stack trace is logged in pieces of 1000 characters. For example, 2500 characters
            // gives entries of 1000, 1000 and 500.
            while (sTemp.Length > 1000)
            {
                Logger.Log_Error(sTemp.Substring(0, 1000));
                sTemp = sTemp.Substring(1000); 
            }
            Logger.Log_Error(sTemp);

            if (t.Exception.InnerException != null)
            {
                Logger.Log_Error("Inner exception: " + t.Exception.InnerException.Message);
            }

            Logger.Log_Warning("If this install is being run from a network share, copying the media locally may resolve this issue.");
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast to Exception, and then the same reporting as
            // UIThreadException follows, with a longer hint.
            Exception ex = (Exception)e.ExceptionObject;
            if (!m_bSilent)
            {
                Iframe.ShowErrorMessageBox(SetupRes.IDS_INSTALL_EXCEPTION + ex.Message);
            }
            Logger.Log_Error(SetupRes.IDS_INSTALL_EXCEPTION + ex.Message);

            String sTemp = ex.StackTrace;

            while (sTemp.Length > 1000)
            {
                Logger.Log_Error(sTemp.Substring(0, 1000));
                sTemp = sTemp.Substring(1000);
            }
            Logger.Log_Error(sTemp);

            if (ex.InnerException != null)
            {
                Logger.Log_Error("Inner exception: " + ex.InnerException.Message);
            }

            Logger.Log_Warning("If this install is being run from a network share, copying the media locally and retrying the install may resolve this issue.");
        }

		/// <summary>
		/// Returns 0 when the media verifies. It returns MEDIAVALIDATIONERROR when verification
		/// fails or when any exception occurs while setting it up or waiting for it.
		/// </summary>
		private static int VerifyInstallMedia(String sRelativeManifestPath, String sProductName, String sCheckSumSaveDir, String sRelativeMediaRoot)
		{

			int ret = 0;
			try
			{
				DateTime dtStart = DateTime.Now;
				// Start CheckSum in another thread to speed things up
				CheckSum.CheckSumEvents cse = new CheckSum.CheckSumEvents(System.Windows.Forms.Application.StartupPath, sRelativeManifestPath, sRelativeMediaRoot);
				// The checksum object's handlers do the work and report completion.
				// Setup_ProgressChanged is attached as a second progress handler so that messages
				// are logged by severity.
				BackgroundWorker backgroundWorker = new BackgroundWorker();
				backgroundWorker.WorkerSupportsCancellation = true;
				backgroundWorker.WorkerReportsProgress = true;
				backgroundWorker.DoWork += new DoWorkEventHandler(cse.backgroundWorker_DoWork);
				backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(cse.backgroundWorker_RunWorkerCompleted);
				backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(cse.backgroundWorker_ProgressChanged);
				backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(Setup_ProgressChanged);
				backgroundWorker.RunWorkerAsync();

				// check to see if validation success logging is set in registry
				CRegOps regOps = new CRegOps();
				// Only the existence of the registry value is checked. The worker is already
				// running at this point.
				if (regOps.IsValidValue(REG_LOG_SUCCESS_VALUE, REG_LOG_SUCCESS_KEY, RegistryHive.LocalMachine, ""))
				{
					m_bLogSuccessfulValidations = true;
				}
				// Wait until backgroundworker is done
				while (backgroundWorker.IsBusy)
				{
					// Very much required to prevent the UI from Hanging
					Application.DoEvents();
					// Polls every 250 ms while pumping messages, so queued worker callbacks can
					// run on this thread during the wait.
					Thread.Sleep(250);
				}
				// Both fields are set by the checksum handlers. A non-empty m_sFileInUse selects
				// the file-in-use message over the general validation failure.
				if (!cse.m_bVerifed)
				{
					String szError = String.Empty;

					if (String.IsNullOrEmpty(cse.m_sFileInUse))
					{
						szError = String.Format(SetupRes.IDS_VALIDATION_FAILED, ("https://support.gardetec.com/umi/" + CCommonOps.GetUMI(CCommonOps.IFUMI_7)));
					}
					else
					{
                        szError = String.Format(SetupRes.IDS_FILE_IN_USE_ERROR, cse.m_sFileInUse, ("https://support.gardetec.com/umi/" + CCommonOps.GetUMI(CCommonOps.IFUMI_7)));
					}

					Logger.Log_Error(szError, CCommonOps.GetUMI(CCommonOps.IFUMI_7));
					if (!m_bSilent)
					{
                        MessageBox.Show(szError, SetupRes.IDS_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// The failure is recorded through CheckSumEvents, using the product name and
					// the save folder read from the XML.
					CheckSum.CheckSumEvents.InitAndIncrementCSMResults(sProductName, sCheckSumSaveDir);
                    ret = (int)ReturnCodes.BENewLicense.MEDIAVALIDATIONERROR;
				}
				else
				{
					Logger.Log_Write(SetupRes.IDS_VALIDATION_SUCCEEDED);
				}

				// Only the Hours, Minutes and Seconds parts are logged, so whole days would not
				// show.
				TimeSpan duration = DateTime.Now - dtStart;
				String szTimeDiff = String.Format("Processing completed in {0} hours {1} minutes {2} seconds", duration.Hours, duration.Minutes, duration.Seconds);

				Logger.Log_Write(szTimeDiff);
			}
			catch (Exception e)
			{
				Logger.Log_Warning("Exception encountered validating the media.");
				Logger.Log_Warning(e.Message);
				ret = (int)ReturnCodes.BENewLicense.MEDIAVALIDATIONERROR;
			}
			return ret;
		}

        /// <summary>
        /// The progress percentage acts as a severity code. Values of 20 or less are errors,
        /// exactly 30 is logged only when success logging is enabled, and 40 or more is
        /// information. For example, 25 or 35 is dropped. A null or empty message is ignored.
        /// </summary>
        public static void Setup_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState != null && !String.IsNullOrEmpty(e.UserState.ToString()))
            {
                String szMessage = (String)e.UserState;

                if (e.ProgressPercentage <= 20)
                {
                    Logger.Log_Error(szMessage);
                }
                else if ((e.ProgressPercentage == 30) && (m_bLogSuccessfulValidations))
                {
                    Logger.Log_Write(szMessage);
                }
                else if (e.ProgressPercentage >= 40)
                {
                    Logger.Log_Write(szMessage);
                }
            }
        }

    }
}
