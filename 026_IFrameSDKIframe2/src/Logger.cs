using System;
using System.IO;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The setup log. Lines go straight to the log file that Log_Start names; until then they go
    /// to IFrameSetup.log in the temp folder.
    /// </summary>
    public static class Logger
    {
        private static readonly object s_lock = new object();
        private static string s_logFile = Path.Combine(Path.GetTempPath(), "IFrameSetup.log");

        public static string LogFile
        {
            get { return s_logFile; }
        }

        public static void Log_Start(string header)
        {
            Write(header);
        }

        public static void Log_Start(string header, string serverPath, string saveDir, string fileName)
        {
            Directory.CreateDirectory(saveDir);
            s_logFile = Path.Combine(saveDir, fileName);
            Write(header);
        }

        public static void Log_Write(string msg)
        {
            Write(msg);
        }

        public static void Log_Warning(string msg)
        {
            Write("WARNING: " + msg);
        }

        public static void Log_Error(string msg)
        {
            Write("ERROR: " + msg);
        }

        public static void Log_Error(string msg, string umi)
        {
            Write("ERROR: " + msg + (String.IsNullOrEmpty(umi) ? "" : " (UMI " + umi + ")"));
        }

        /// <summary>
        /// Every line is already on disk when Log_Write returns, so there is nothing to wait for.
        /// </summary>
        public static void Log_ShutDownAndWait(int ms)
        {
        }

        private static void Write(string msg)
        {
            lock (s_lock)
            {
                File.AppendAllText(s_logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + msg + Environment.NewLine);
            }
        }
    }
}
