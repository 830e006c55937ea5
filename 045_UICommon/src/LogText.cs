using System;
using System.Diagnostics;
using Framework.Types;

namespace UI.Common
{
    /// <summary>Static front of the program's ILogger; writes nothing until Logger is set.</summary>
    public static class LogText
    {
        private static ILogger _logger;

        public static ILogger Logger
        {
            set { _logger = value; }
        }

        public static void Write(string message)
        {
            if (_logger != null) _logger.WriteToLog(message);
        }

        public static void Write(string message, MessageType type)
        {
            if (_logger != null) _logger.WriteToLog(message, type);
        }

        public static void Write(string message, TraceLevel traceLevel)
        {
            if (_logger != null) _logger.WriteToLog(message, traceLevel);
        }

        public static void Write(Exception error, MessageType type)
        {
            Write(new LogEntry(error) { MsgType = type, Message = error == null ? null : error.Message });
        }

        public static void Write(LogEntry logEntry)
        {
            if (_logger != null) _logger.WriteToLog(logEntry);
        }
    }
}
