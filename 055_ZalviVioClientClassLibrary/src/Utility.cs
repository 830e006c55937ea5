using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using dotNetBase;
using Microsoft.Win32;

namespace ZalviVio.Client.ClassLibrary
{
    /// <summary>
    /// Logging, help, product paths and the lifetime of PublishSubscribeService.exe, shared by the
    /// monitor's windows and view models.
    /// </summary>
    public static class Utility
    {
        private const string InstallPathKey = "SOFTWARE\\Gardetec\\Gardetec System Recovery Manager";
        private const string InstallPathValue = "InstallDir";
        private const string ServiceFileName = "PublishSubscribeService.exe";
        private const string DalvoVelFileName = "DalvoVel.exe";

        private static Process serviceProcess;

        /// <summary>
        /// The time a call to the publish/subscribe service may take.
        /// </summary>
        public static TimeSpan OperationTimeout
        {
            get { return TimeSpan.FromMinutes(1); }
        }

        /// <summary>
        /// How many status requests may wait for an answer at once: app setting "ThreadPoolCount",
        /// 10 when absent.
        /// </summary>
        public static short ThreadPoolCount
        {
            get
            {
                short count;
                return short.TryParse(ConfigurationManager.AppSettings["ThreadPoolCount"], out count) && count > 0 ? count : (short)10;
            }
        }

        public static bool IsDalvoVelInstalled
        {
            get { return File.Exists(Path.Combine(ProgramFolder, DalvoVelFileName)); }
        }

        /// <summary>
        /// The console beside the monitor takes the computer name on its command line.
        /// </summary>
        public static bool IsDalvoVelPatchForCmdlParamsInstalled
        {
            get { return IsDalvoVelInstalled; }
        }

        private static string ProgramFolder
        {
            get { return Path.GetDirectoryName(typeof(Utility).Assembly.Location); }
        }

        public static DateTime OutputLogInfo(string logText, LogMessageType messageType)
        {
            return OutputLogInfo(null, logText, messageType);
        }

        public static DateTime OutputLogInfo(Exception ex, string logText, LogMessageType messageType)
        {
            DateTime dtLogTime = DateTime.Now;
            if (TextLogger.Log == null)
            {
                return dtLogTime;
            }
            StringBuilder errMsg = new StringBuilder("   " + logText + "  ");
            switch (messageType)
            {
                case LogMessageType.Info:
                    TextLogger.Log.LogInfo(errMsg.ToString());
                    break;
                case LogMessageType.Error:
                    if (ex != null)
                    {
                        errMsg.AppendLine(Environment.NewLine);
                        errMsg.AppendLine("Source:").AppendLine(ex.Source);
                        errMsg.AppendLine("Message:").AppendLine(ex.Message);
                        for (Exception inner = ex; inner.InnerException != null; inner = inner.InnerException)
                        {
                            errMsg.Append("InnerException:").AppendLine(inner.InnerException.Message);
                        }
                        errMsg.AppendLine("Stack Trace:").AppendLine(ex.StackTrace);
                    }
                    TextLogger.Log.LogError(errMsg.ToString());
                    break;
                case LogMessageType.Warning:
                    TextLogger.Log.LogWarning(errMsg.ToString());
                    break;
            }
            return dtLogTime;
        }

        public static string GetFormattedException<T>(T value) where T : Exception
        {
            return value == null ? string.Empty : string.Format("{0}: {1}", value.GetType(), value.Message);
        }

        public static string GetProductInstallPath()
        {
            using (RegistryKey parentKey = Registry.LocalMachine.OpenSubKey(InstallPathKey))
            {
                return parentKey != null ? parentKey.GetValue(InstallPathValue) as string ?? string.Empty : string.Empty;
            }
        }

        public static string GetProductVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(Utility).Assembly;
            return FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
        }

        /// <summary>
        /// Opens a page of the help (topic such as "ch04s01.htm"), or its index for null.
        /// </summary>
        public static void DisplayHelp(string topic)
        {
            string page = Path.Combine(GetProductInstallPath(), "Help", topic ?? "index.htm");
            if (!File.Exists(page))
            {
                OutputLogInfo("Help page not found: " + page, LogMessageType.Warning);
                return;
            }
            Process.Start(page);
        }

        /// <summary>
        /// Opens the console on the given computer.
        /// </summary>
        public static void LaunchDalvoVel(Computer computer)
        {
            Process.Start(Path.Combine(ProgramFolder, DalvoVelFileName), computer.Name);
        }

        /// <summary>
        /// Starts PublishSubscribeService.exe from the monitor's folder.
        /// </summary>
        public static void StartService()
        {
            string path = Path.Combine(ProgramFolder, ServiceFileName);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(path);
            }
            serviceProcess = Process.Start(new ProcessStartInfo(path) { UseShellExecute = false, WorkingDirectory = ProgramFolder });
        }

        /// <summary>
        /// Ends the PublishSubscribeService.exe that StartService started, if it still runs.
        /// </summary>
        public static void StopService()
        {
            if (serviceProcess != null)
            {
                if (!serviceProcess.HasExited)
                {
                    serviceProcess.Kill();
                    serviceProcess.WaitForExit();
                }
                serviceProcess.Dispose();
                serviceProcess = null;
            }
        }
    }
}
