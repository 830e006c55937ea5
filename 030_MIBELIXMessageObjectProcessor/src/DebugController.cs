using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using dotNetBase;

namespace MIBELIX.MessageObjectProcessor
{
    /// <summary>
    /// Debug controller class used to do debug work.
    /// </summary>
    public sealed class DebugController
    {
        /// <summary>
        /// Size limit in megabytes handed to TextLogger.InitInstance for the debug log file.
        /// </summary>
        private static int debugLogFileSizeMB = 2;

        /// <summary>
        /// global TraceSwitch used to control debug output.
        /// </summary>
        private static TraceSwitch debugTraceSwitch = null;
        
        /// <summary>
        /// Time reference point used by Output Debug Info.
        /// </summary>
        private static DateTime start = DateTime.Now;

        /// <summary>
        /// Time reference point used by Output Debug Info.
        /// </summary>
        private static DateTime current = start;

        /// <summary>
        /// Private constructor make usr can not instantiate
        /// </summary>
        private DebugController()
        {
        }

        /// <summary>
        /// Init debug log
        /// </summary>
        /// <param name="productShortName">Product short name.</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void InitDebugging(string productShortName)
        {
            // GetEntryAssembly returns null when the entry point is unmanaged, so this line throws
            // in that case.
            string debugFileName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location) + ".log.txt";
            // Builds CommonApplicationData\Gardetec\<productShortName>; Path.Combine throws on a
            // null productShortName before the emptiness check below runs.
            string logFile = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec"), productShortName);

            if (!String.IsNullOrEmpty(logFile) && !String.IsNullOrEmpty(debugFileName))
            {
                // The backslash is appended to the string directly, so the folder always ends in
                // Logs\ whatever separators the earlier Combine produced.
                logFile += @"\Logs\";
                if (Directory.Exists(logFile) == false)
                {
                    Directory.CreateDirectory(logFile);
                }

                string debugOutputPath = Path.Combine(logFile, debugFileName);
                if (File.Exists(debugOutputPath) == false)
                {
                    // Create returns an open stream, which is closed at once so the logger can
                    // open the file itself.
                    File.Create(debugOutputPath).Close();
                }

                // Level is fixed at Info in code, so any level set for this switch in the config
                // file is overwritten.
                debugTraceSwitch = new TraceSwitch("DebugTraceSwitch", "Debug Trace Switch");
                debugTraceSwitch.Level = TraceLevel.Info;
                TextLogger.InitInstance(debugTraceSwitch, debugOutputPath, debugLogFileSizeMB);
            }
        }

        /// <summary>
        /// Safe to call before InitDebugging, because it checks that the logger instance exists
        /// first.
        /// </summary>
        public static void StopDebugging()
        {
            if (TextLogger.Log != null)
            {
                TextLogger.Log.StopListening();
            }
        }

        /// <summary>
        /// Output debug info to trace listener.
        /// </summary>
        /// <param name="message">debug information to input trace listeners.</param>
        public static DateTime OutputDebugInfo(string message)
        {
            // Measures the third timing column from the previous log call rather than from an
            // operation start.
            return OutputDebugInfo(message, current);
        }

        /// <summary>
        /// Output debug info to trace listener.
        /// </summary>
        /// <param name="message">debug information to input trace listeners.</param>
        public static DateTime OutputDebugInfo(string message, DateTime proposeDateTime)
        {
            return OutputDebugInfo(null, message, proposeDateTime);
        }

        /// <summary>
        /// Output debug info to trace listener.
        /// </summary>
        /// <param name="exception">Exception instance.</param>
        /// <param name="message">message to input trace listeners.</param>
        public static DateTime OutputDebugInfo(Exception exception, string message)
        {
            return OutputDebugInfo(exception, message, current);
        }

        /// <summary>
        /// Output debug info, include the time from application/current operation start.
        /// </summary>
        /// <param name="exception">Exception instance.</param>
        /// <param name="message">message to input trace listeners.</param>
        /// <param name="proposeDateTime">Time reference point.</param>
        public static DateTime OutputDebugInfo(Exception exception, string message, DateTime proposeDateTime)
        {
            // Logging must never throw into callers, so all failures here are swallowed and the
            // last timestamp is still returned.
            try
            {
                //Time from start
                string td1 = ((DateTime.Now - start).TotalSeconds).ToString("f");

                //Time from last debug
                string td2 = ((DateTime.Now - current).TotalSeconds).ToString("f");

                //Time from proposal time, which is the start of a specific operation.
                string td3 = ((DateTime.Now - proposeDateTime).TotalSeconds).ToString("f");
                // Updated after td2 is computed, so td2 is the gap since the previous entry; for
                // example, calls at 10.00 s and 12.50 s log "12.50 2.50 ...".
                current = DateTime.Now;

                //output message
                string debugMessage = td1 + " " + td2 + " " + td3 + " " + message;
                if (exception != null)
                {
                    //log message and exception
                    debugMessage += "\r\n";
                    
                    // reset the error message for UAC
                    if (exception is UnauthorizedAccessException)
                    {
                        // An access-denied exception gets a fixed privileges message in place of
                        // its own Message; the outer Message is never logged for any exception
                        // type.
                        debugMessage += "You do not have sufficient privileges to perform this operation. See help for more information about security settings.";
                    }
                    
                    // Show the message of the inner exception
                    for (Exception ex = exception; ex.InnerException != null; ex = ex.InnerException)
                    {
                        // Walks the whole inner chain, appending one line per level: outer, then
                        // inner, then inner-of-inner.
                        debugMessage += "\r\n" + ex.InnerException.Message; 
                    }
                    
                    // Show the stack trace from the point where the exception originated
                    debugMessage += "\r\n" + "Stack Trace:" + "\r\n" + exception.StackTrace;
                }
                // Flush right after the write keeps the line on disk even if the process dies
                // immediately afterwards.
                Trace.WriteLine(debugMessage);
                Trace.Flush();
            }
            catch
            {
            }

            return current;
        }
        
        /// <summary>
        /// Writing with a source that is not yet registered tries to create it, which needs admin
        /// rights; a failure here goes to the debug log only.
        /// </summary>
        public static void WriteAppEventLog(EventLogEntryType entryType, string source, int eventId, string message)
        {
            EventLog log = null;
            try
            {
                log = new System.Diagnostics.EventLog("Application");
                log.MachineName = ".";
                log.Source = source;
                log.WriteEntry(message, entryType, eventId);
            }
            catch (Exception exception)
            {
                DebugController.OutputDebugInfo("DebugController.WriteAppEventLog exception: " + exception.Message);
            }
            finally
            {
                if (log != null)
                {
                    // Close followed by Dispose releases the event log handle whether or not the
                    // write succeeded.
                    log.Close();
                    log.Dispose();
                    log = null;
                }
            }
        }

    }

    /// <summary>
    /// Attribute applied at assembly level, with AllowMultiple permitting several occurrences on
    /// one assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class ProductShortName : Attribute
    {
        private string shortName;
        public ProductShortName(string shortName)
        {
            this.shortName = shortName;
        }
        public string ShortName
        {
            get
            {
                return shortName;
            }
        }
    }
}
