using System;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Text;
using dotNetBase;
using Framework.Types;

namespace UI.Common
{
    /// <summary>
    /// ILogger that writes entries to a text log file under the product's config folder through
    /// TextLogger.
    /// </summary>
    public class TextLogHandler : ILogger
    {
        private static ILogger _logger;
        private DateTime _dtCurrent;
        private TraceSwitch _logTraceSwitch;

        /// <summary>
        /// Gets or sets the logger for the entire WinPE system.
        /// </summary>
        /// <exception cref="ArgumentNullException">The value is set to null.</exception>
        public static ILogger Logger
        {
            get
            {
                return _logger;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Logger");
                }
                _logger = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagnostic switch for logging.
        /// </summary>
        public TraceSwitch LogTraceSwitch
        {
            get
            {
                return _logTraceSwitch;
            }
            set
            {
                _logTraceSwitch = value;
            }
        }

        /// <summary>
        /// Get the path of the file to which logs are written.
        /// </summary>
        public string FilePath { get; private set; }

        /// <summary>
        /// Initialize a new instance of the TextLogHandler class with the specified trace level.
        /// </summary>
        /// <param name="defaultTraceLevel">Trace level to be set in the switch.</param>
        public TextLogHandler(TraceLevel defaultTraceLevel)
        {
            _logTraceSwitch = new TraceSwitch("LogTraceSwitch", "Log Trace Switch");
            _logTraceSwitch.Level = defaultTraceLevel;
        }

        /// <summary>
        /// Initializes the logging mechanism by using the passed in path.
        /// </summary>
        /// <param name="fileName">The fully qualified path.</param>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public void InitLogging(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // Initialise the logging class, passing in the full path for the log.
            string strLogDir = Product.GetConfigPath();
            
            if (!string.IsNullOrEmpty(strLogDir))
            {
                FilePath = Path.Combine(strLogDir, "Logs", fileName);
                // When the config path is empty, logging is never initialised and FilePath stays
                // null.
                TextLogger.InitInstance(_logTraceSwitch, FilePath, 2);
            }
        }

        /// <summary>
        /// Turn off logging by stopping the ILog listener associated with the logging class.
        /// </summary>
        public void StopLogging()
        {
            if (TextLogger.Log != null)
            {
                this.WriteToLog("----- End of logging session -----", TraceLevel.Info);
                TextLogger.Log.StopListening();
            }
        }

        /// <summary>
        /// Logs a message with default message type 'Info'.
        /// </summary>
        /// <param name="message">The message to be logged.</param>
        public void WriteToLog(string message)
        {
            var logEntry = new LogEntry(message);
            this.WriteToLog(logEntry);
        }

        /// <summary>
        /// Logs a message with specified trace level.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        /// <param name="traceLevel">Trace level under which this message should be logged.</param>
        public void WriteToLog(string message, TraceLevel traceLevel)
        {
            // The switch level is changed for this one write and then restored; this is not
            // thread-safe, and if the write throws the old level is not restored.
            TraceLevel currentTraceLevel = this._logTraceSwitch.Level;
            this._logTraceSwitch.Level = traceLevel;

            LogEntry logEntry = new LogEntry(message);
            this.WriteToLog(logEntry);

            this._logTraceSwitch.Level = currentTraceLevel;
		}
		
		public void WriteToLog(string message, MessageType type)
		{
		    var logEntry = new LogEntry(message);
		    logEntry.MsgType = type;
            this.WriteToLog(logEntry);
		}

        /// <summary>
        /// Performs the actual logging operation and sends the log entry to the log file.
        /// </summary>
        /// <param name="logEntry">The object containing the log details to be logged.</param>
        public void WriteToLog(LogEntry logEntry)
        {
            _dtCurrent = DateTime.Now;

            try
            {
                // Build a logging string based on the components passed in.
                StringBuilder sbuilder = new StringBuilder();

                // Message goes on every entry
                sbuilder.Append("  " + logEntry.Message + "  ");

                switch (logEntry.MsgType)
                {
                    case MessageType.Information:
                        TextLogger.Log.LogInfo(sbuilder.ToString());
                        break;
                    case MessageType.Error:
                        string message = GetFormattedException(logEntry.Error);
						if(!string.IsNullOrEmpty(message))
						{
							TextLogger.Log.LogError(message);
						}
						else
						{
							TextLogger.Log.LogError(logEntry.Message);
						}
                        break;
                    case MessageType.Warning:
                        TextLogger.Log.LogWarning(sbuilder.ToString());
                        break;
                }
            }
            catch (IOException)
            {
                // Ignore: most likely disk full at this point.
            }
            catch (Exception exception)
            {
                // Nothing is written when logging was never initialised and TextLogger.Log is null.
                if (TextLogger.Log != null)
                {
                    TextLogger.Log.LogError(GetFormattedException(exception));
                }
            }
        }
		
		/// <summary>
		/// Writes the source and message, then each inner message, then the stack trace of the
		/// innermost exception only.
		/// </summary>
		private string GetFormattedException<T>(T value)
			where T : Exception
		{
			if (value == null)
			{
				return string.Empty;
			}
			var builder = new StringBuilder(Environment.NewLine);
			builder.AppendLine("Source:");
			builder.AppendLine(value.Source);
			builder.AppendLine("Message:");
			builder.AppendLine(value.Message);
			while (value.InnerException != null)
			{
				builder.Append("InnerException:");
				builder.AppendLine(value.InnerException.Message);
				// The cast goes through object so that any exception type is accepted; this throws
				// when T is narrower than the inner exception's type.
				value = (T)(object)value.InnerException;
			}

			builder.AppendLine("Stack Trace:");
			builder.AppendLine(value.StackTrace);
			return builder.ToString();
		}
    }
}
