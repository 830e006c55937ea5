/*
 * Starts the application: it refuses to run a second copy, starts debug logging under the
 * assembly's short-name attribute, then runs the main form with the command-line arguments. Any
 * exception from startup or from the message loop is written to the application event log and
 * shown in an error dialog. Debug logging is stopped on every exit.
 */
namespace MIBELIX.GranularRestore
{    
    using System;
    using System.Reflection;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows.Forms;

    using UI.Forms;

    using MIBELIX.GranularRestore.Properties;

    using VPro.GaldaLia;
	
    using MIBELIX.MessageObjectProcessor;
	
    internal static class Program
    {
        /// <summary>
        /// Entry point
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // ThrowException lets exceptions on the UI thread leave Application.Run and reach
                // the catch below, rather than going to the WinForms thread-exception dialog.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

                //If process is already running, bring it to the front.
                Mutex _instanceMutex = null; 
                // A false result is handled as another copy already running: the user is told,
                // that copy is brought forward after OK, and this process returns before debugging
                // or the UI start.
                if (!Win32NativeManager.IsApplicationLaunched(ref _instanceMutex))
                {
					if (AlertDialog.Show(null, Resources.ERR_INSTANCE_ALREADY_RUNNING, Resources.ProductNameError, MessageBoxButtons.OK) == DialogResult.OK)
					{
						Win32NativeManager.ActivateRunningApp();
					}
                    return;
                }
                
                //Initialize the debugging infrastructure
                string appShortName = string.Empty;
                // If the assembly lacks this attribute, InitDebugging gets an empty short name.
                MIBELIX.MessageObjectProcessor.ProductShortName appShortNameAttribute = (MIBELIX.MessageObjectProcessor.ProductShortName)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(MIBELIX.MessageObjectProcessor.ProductShortName));
                if (appShortNameAttribute != null)
                {
                    appShortName = appShortNameAttribute.ShortName;
                }
                DebugController.InitDebugging(appShortName);
                DebugController.OutputDebugInfo("----- Start GranularRestore.exe at :" + DateTime.Now.ToString() + " -----");

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                BetaComments.InitBetaComments();    //for init Alpha/Beta value:
                Application.Run(new MainForm(args));
                // Keeps the mutex reachable until the form closes, so it is not collected while
                // the application runs.
                GC.KeepAlive(_instanceMutex);
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format(Resources.ERR_CANNOT_LAUNCH_PROGRAM, "GranularRestore.exe");
                // Placeholder {1} is a newline, so the type name and the message each start a new
                // line below the error text.
                string debugMessage = string.Format("{0}: {1}({2}){1}{3}", errorMessage, Environment.NewLine, ex.GetType().Name, ex.Message);
                DebugController.WriteAppEventLog(EventLogEntryType.Error, UIMainUtils.GetProductName(), (int)MIBELIXEventID.ProgramEnterriceCrashed, debugMessage);
                AlertDialog.ShowError("GranularRestore Error", "Error in Main." + '\n' + ex.Message, ex, (IWin32Window)null);
            }
            finally
            {
                // This also runs after the early return for a second copy.
                DebugController.OutputDebugInfo("----- Stop GranularRestore.exe at :" + DateTime.Now.ToString() + "-----" + Environment.NewLine);
                DebugController.StopDebugging();
            }
        }
    }
}
