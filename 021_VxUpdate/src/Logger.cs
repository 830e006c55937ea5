/*
 * Writes timestamped Info and Error lines to one log file that several processes share, with a
 * named system-wide mutex making sure only one writer touches the file at a time. Instance builds
 * the Logger on first use, and the constructor records the process name and thread id and opens or
 * creates the mutex. SetRegistryBase then reads the log folder and verbosity from HKLM; until it
 * is called, the folder stays c:\Temp and the level stays Normal. LogInfo and LogError take the
 * mutex, prefix the message with process and thread, and pass it to Trace, which rolls the file
 * over at the size cap and appends the line.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Security.AccessControl;

namespace VxUpdate
{ 
    public class Logger : ILogger
    {       
        private const string CMS_DEBUG_PATH = "VxUpdate Base Path";
        private const string CMS_LOGLEVEL = "LogLevel";
        private const string FILENAME = @"VxUpdate.log";
        /// <summary>
        /// 524288000 bytes is 500 × 1024 × 1024; once the file reaches this size, Trace renames it
        /// aside before appending.
        /// </summary>
        private const int MAXLOGFILESIZE = 524288000; // 500MB

        /// <summary>
        /// Created lazily by the Instance getter; the setter lets a caller put any other ILogger in
        /// its place.
        /// </summary>
        static ILogger instance = null;
        static string m_sProcessName = "";
        /// <summary>
        /// Holds the managed id of the thread that constructed the logger, so every message carries
        /// that id whichever thread logs it.
        /// </summary>
        static int m_iThreadID  = 0;
        /// <summary>
        /// Default folder, replaced only when SetRegistryBase finds a non-empty path value in the
        /// registry.
        /// </summary>
        static string m_sLogPath = @"c:\Temp";
        static LogLevel logLevel = LogLevel.Normal;
        /// <summary>
        /// Milliseconds: LogInfo and LogError wait up to 60 s for the mutex, then drop the message.
        /// </summary>
        static int m_iTimeout = 60000;
        static Mutex m_Mutex;
        /// <summary>
        /// The "Global\" prefix places the mutex in the machine-wide namespace so processes in
        /// other sessions share the same lock; the doubled braces in the format emit literal braces
        /// around the text.
        /// </summary>
        static string m_sMutexName = string.Format("Global\\{{{0}}}", "2213FD5D-059E-4836-BBD3-AE0E3F720FC1");
       
        // Registry key holding the product specific settings
        static string CMS_PRODUCTSPECIFICREGISTRY = "";

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        /// <summary>
        /// On the first get it builds a Logger; after a set, every later get returns the assigned
        /// object.
        /// </summary>
        public static ILogger Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Logger();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        /// <summary>
        ///    Constructor
        /// </summary>
        private Logger()
        {
            m_sProcessName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            m_iThreadID    = Thread.CurrentThread.ManagedThreadId;
            bool result; // when this result is false, the mutex already exists
            // initiallyOwned is false so construction takes no lock; if another process already
            // created a mutex with this name, that same mutex is opened and result comes back
            // false.
            m_Mutex = new Mutex(false, m_sMutexName, out result);
	    }

        /// <summary>
        /// Set the registry base for logger
        /// </summary>
        /// <param name="sRegistryBase"></param>
        public void SetRegistryBase(string sRegistryBase)
        {
            // For example, a base of "Base\Key" makes the settings key "Base\Key\Settings".
            CMS_PRODUCTSPECIFICREGISTRY = sRegistryBase + @"\Settings";

            // Path and level are read again on each call, so calling with a different base
            // switches both for every caller of the shared instance.
            InitLogPathAndLevel();
        }

        /// <summary>
        /// Runs only while LogInfo or LogError holds the mutex, so the size check, rename and
        /// append of one process never interleave with another's.
        /// </summary>
        private void Trace(string traceType, string TraceMessage)
        {
            // Log file handling
            string sFileName = Path.Combine(m_sLogPath, FILENAME);

            if (File.Exists (sFileName))
            {                                 
                //The File size exceeding 500 MB then it should create a backup with  
                //the current time stamp information and the current VxUpdate.log file                         
                FileInfo file = new FileInfo(sFileName);
                // Rollover: the full file is renamed with a "MM-dd-yyyy hh-mm-ss-tt." prefix,
                // using dashes because colons are not allowed in Windows file names; the append
                // below then starts a fresh file.
                if (file.Length >= MAXLOGFILESIZE)
                {
                    string sFileExt = string.Format("{0:MM-dd-yyyy hh-mm-ss-tt}", System.DateTime.Now);
                    string sMovedFileName = Path.Combine(m_sLogPath, sFileExt + "." + FILENAME);
                    File.Move(sFileName, sMovedFileName);                    
                }                                         
            }
            else
            {
                // First write to a new location: the folder is created if absent, then the file
                // with CreateNew.
                if (! Directory.Exists(m_sLogPath))
                    Directory.CreateDirectory(m_sLogPath);
                FileStream fstream = new FileStream(Path.Combine(m_sLogPath, FILENAME), FileMode.CreateNew);
                using (StreamWriter writer = new StreamWriter(fstream))
                {
                    string sDateTime = String.Format("{0:MM-dd-yyyy hh:mm:ss:tt}",DateTime.Now);                                        
                    writer.WriteLine(traceType + "   ");                    
                    writer.WriteLine(traceType + "   ");                    
                }
                fstream.Close();
            }

            // FileMode.Append creates the file when the rename above moved it away. Each entry is
            // the type, three spaces, a 12-hour timestamp with AM/PM, then the message.
            FileStream logFileStream = new FileStream(Path.Combine(m_sLogPath, FILENAME), FileMode.Append);
            using (StreamWriter writer = new StreamWriter(logFileStream))
            {
                string sDateTime = String.Format("{0:MM-dd-yyyy hh:mm:ss:tt}",DateTime.Now);
                writer.Write(traceType + "   ");
                writer.WriteLine(sDateTime + "       " + TraceMessage);
            }            
        }

        /// <summary>
        /// Below Verbose level the message is dropped without waiting on the mutex; at Verbose it
        /// is written as an Info entry.
        /// </summary>
        public void LogVerbose(string message)
        {
            if (logLevel == LogLevel.Verbose)
                LogInfo(message);
        }

        public void LogInfo(string message)
        {
            // locked records whether this thread owns the mutex, so finally releases only in that
            // case; releasing a mutex the thread does not own throws.
            bool locked = false;
            try
            {
                try
                {
                    // WaitOne returns false after the 60 s timeout, and the message is then
                    // skipped.
                    locked = m_Mutex.WaitOne(m_iTimeout);
                    if (!locked)
                        return; // abandon logging into file to promise performance
                }
                catch (AbandonedMutexException)
                {
                    // mutex can't be changed and work keeps normal
                    locked = true;
                }

                // For example, process "svc", thread 7 and message "start" give "svc:7:
                // start", to which Trace adds "Info" and the time.
                string TraceMessage = string.Format("{0}:{1}:       {2}", m_sProcessName, m_iThreadID, message);
                Trace("Info", TraceMessage);
            }
            finally
            {
                if (locked)
                    m_Mutex.ReleaseMutex();
            }
        }


        /// <summary>
        /// If the settings subkey is missing, the current path and level are left as they were.
        /// </summary>
        private static void InitLogPathAndLevel()
        {
            RegistryKey reg = Registry.LocalMachine;

            // Step 1: Check the Registry for the Log File Path.
            RegistryKey pkey = reg.OpenSubKey(CMS_PRODUCTSPECIFICREGISTRY);
            if (pkey == null)
            {
                reg.Close();
                return;
            }
           
            // The value is read as a string, so a missing value or one of another registry type
            // yields null and keeps the current path.
            string sLogPath = pkey.GetValue(CMS_DEBUG_PATH) as string;
           
            // If the value is null or if it returns an empty string, don't set the logPath.
            if(sLogPath != null && ! sLogPath.Equals(""))
                m_sLogPath = sLogPath;

            // Step 2: Check the Registry for the Log Level.
            int ilogLevel = 0;
            object oLogLevel = pkey.GetValue(CMS_LOGLEVEL);
            if (oLogLevel != null)
            {
                // LogLevel must be a DWORD; a value of another kind makes this cast throw out of
                // SetRegistryBase.
                ilogLevel = (int)oLogLevel;
            }
            // 1 selects Verbose; 0, a missing value and any other number all select Normal.
            switch (ilogLevel)
            {
                case 0:
                    logLevel = LogLevel.Normal;
                    break;
                case 1:
                    logLevel = LogLevel.Verbose;
                    break;
                default:
                    logLevel = LogLevel.Normal;
                    break;
            }
            pkey.Close();
            reg.Close();
        }

        /// <summary>
        /// Get the final log path
        /// </summary>
        public String GetLogFilename()
        {
            // Built from the current path, so the result changes after SetRegistryBase reads a new
            // folder.
            return Path.Combine(m_sLogPath, FILENAME);
        }

        /// <summary>
        /// Uses the same mutex handling as LogInfo but tags entries "Error", and writes them at
        /// every log level.
        /// </summary>
        public void LogError(string message)
        {
            bool locked = false;
            try
            {
                try
                {
                    locked = m_Mutex.WaitOne(m_iTimeout);
                    if (!locked)
                        return; // abandon logging into file to promise performance
                }
                catch (AbandonedMutexException)
                {
                    // mutex can't be changed and work keeps normal
                    locked = true;
                }

                string TraceMessage = string.Format("{0}:{1}:       {2}", m_sProcessName, m_iThreadID, message);
                Trace("Error", TraceMessage);
            }
            finally
            {
                if (locked)
                    m_Mutex.ReleaseMutex();
            }
        }
    }
}
