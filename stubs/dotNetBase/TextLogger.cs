// Stand-in for the product's base library dotNetBase (absent): the TextLogger that appends
// trace lines to a log file, honouring its TraceSwitch and rolling the file over at its size limit.
using System;
using System.Diagnostics;
using System.IO;

namespace dotNetBase.Log
{
    /// <summary>What a logger offers its callers.</summary>
    public interface ILog
    {
        void LogInfo(string message);
        void LogWarning(string message);
        void LogError(string message);
        void StopListening();
    }
}

namespace dotNetBase
{
    public abstract class AbstractLogger : Log.ILog
    {
        /// <summary>The switch that decides which levels are written.</summary>
        public TraceSwitch TraceLevel { get; set; }

        public void LogInfo(string message) { if (TraceLevel == null || TraceLevel.TraceInfo) Write("INFO", message); }
        public void LogWarning(string message) { if (TraceLevel == null || TraceLevel.TraceWarning) Write("WARNING", message); }
        public void LogError(string message) { if (TraceLevel == null || TraceLevel.TraceError) Write("ERROR", message); }
        public abstract void StopListening();
        protected abstract void Write(string level, string message);
    }

    public class TextLogger : AbstractLogger
    {
        private readonly object _lock = new object();
        private readonly string _path;
        private readonly long _maxBytes;
        private bool _stopped;

        /// <summary>The process-wide logger; null until InitInstance.</summary>
        public static TextLogger Log { get; private set; }

        private TextLogger(TraceSwitch traceSwitch, string path, int maxSizeMB)
        {
            TraceLevel = traceSwitch;
            _path = path;
            _maxBytes = (maxSizeMB > 0 ? maxSizeMB : 1) * 1024L * 1024L;
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
        }

        public static void InitInstance(TraceSwitch traceSwitch, string path, int maxSizeMB)
        {
            if (Log != null)
                Log.StopListening();
            Log = new TextLogger(traceSwitch, path, maxSizeMB);
        }

        public override void StopListening()
        {
            lock (_lock) _stopped = true;
        }

        protected override void Write(string level, string message)
        {
            lock (_lock)
            {
                if (_stopped)
                    return;
                FileInfo file = new FileInfo(_path);
                if (file.Exists && file.Length > _maxBytes)
                    File.Copy(_path, _path + ".bak", true);
                bool append = !(file.Exists && file.Length > _maxBytes);
                using (StreamWriter writer = new StreamWriter(_path, append))
                    writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
            }
        }
    }
}
