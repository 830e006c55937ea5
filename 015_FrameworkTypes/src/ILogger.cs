using System.Diagnostics;
using System;

namespace Framework.Types
{
    /// <summary>
    /// Interface for Logger.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="message">The message.</param>
        void WriteToLog(string message);

        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="traceLevel">The trace level.</param>
        void WriteToLog(string message, TraceLevel traceLevel);

        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="type">The type.</param>
        void WriteToLog(string message, MessageType type);

        /// <summary>
        /// Writes to log.
        /// </summary>
        /// <param name="logEntry">The log entry.</param>
        void WriteToLog(LogEntry logEntry);
    }

    /// <summary>
    /// Priority of a log message.
    /// </summary>
    public enum LogPriority
    {
        /// <summary>
        /// High priority.
        /// </summary>
        High = 0,
        /// <summary>
        /// Medium priority.
        /// </summary>
        Medium = 1,
        /// <summary>
        /// Low priority.
        /// </summary>
        Low = 2,
    }

    /// <summary>
    /// Type of a log message.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Informational message.
        /// </summary>
        Information = 0,
        /// <summary>
        /// Error message.
        /// </summary>
        Error = 1,
        /// <summary>
        /// Warning message.
        /// </summary>
        Warning = 2,
        INFO = Information, INFORMATION = Information, Normal = Information, WIZARD = Information, Debug = Information,
        ERROR = Error,
    }

    /// <summary>
    /// Class LogEntry.
    /// </summary>
    public class LogEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        public LogEntry()
        {
            // The defaults describe a plain low-priority informational entry. Message, Category
            // and Error start null.
            Severity = TraceEventType.Information;
            // LogPriority numbers rise as importance falls: High is 0 and Low is 2.
            Priority = LogPriority.Low;
            MsgType = MessageType.Information;
            // This is local time, not UTC, taken when the entry is built rather than when it is
            // written.
            LogTime = DateTime.Now;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        /// <param name="error">The error.</param>
        public LogEntry(Exception error):this()
        {
            // The default constructor runs first, so Severity stays Information and Priority stays
            // Low. Only MsgType changes to Error, and Message remains null.
            this.Error = error;
            MsgType = MessageType.Error;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogEntry"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public LogEntry(string message): this()
        {
            // All defaults are kept, including MsgType Information, and a null message is stored
            // as given.
            this.Message = message;
        }

        /// <summary>
        /// Gets or sets the category of the message.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; set; }
        /// <summary>
        /// Gets or sets the message body to be logged.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
        /// <summary>
        /// Gets or sets the severity of the message.
        /// </summary>
        /// <value>The priority.</value>
        public TraceEventType Severity { get; set; }
        /// <summary>
        /// Gets or sets the priority of the message.
        /// </summary>
        /// <value>The priority.</value>
        public LogPriority Priority { get; set; }

        /// <summary>
        /// This is set by the Exception constructor or by callers, and is null for other entries.
        /// </summary>
        public Exception Error { get; set; }

        public MessageType MsgType { get; set; }

        public DateTime LogTime { get; set; }
    }
}
