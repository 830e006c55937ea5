using System;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// The job store's log: each line carries its label and the caller's line number and goes to
    /// the application log.
    /// </summary>
    public class Logger
    {
        private static readonly Logger log = new Logger();

        public static Logger Log
        {
            get { return log; }
        }

        public void WriteLog(string message, LogMessageType type, LogFileLabel label, int line)
        {
            Utility.OutputLogInfo(string.Format("[{0}:{1}] {2}", label, line, message), type);
        }

        /// <summary>
        /// Marks where a class's work starts.
        /// </summary>
        public void WriteLogClass(string message, LogMessageType type, LogFileLabel label, int line)
        {
            WriteLog("---- " + message, type, label, line);
        }
    }
}
