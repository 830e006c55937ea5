using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UI.Common
{
    /// <summary>
    /// Makes sure that only a single instance of a given application can be run with a given set of commandline parameters.
    /// </summary>
    public class SingleInstance
    {
        private Mutex mutex;
        private bool _onlyInstance;

        /// <summary>
        /// Returns true if there are no other instances of the application running.
        /// </summary>
        public bool OnlyInstance
        {
            get
            {
                return _onlyInstance;
            }
        }

        /// <summary>
        /// Starts the application.  Returns true if successful.
        /// </summary>
        /// <returns>If this is the only instance running, returns true.</returns>
        public bool Start()
        {
            string appGuid = ProgramInfo.AssemblyGuid;

            if (string.IsNullOrEmpty(appGuid))
                appGuid = Assembly.GetEntryAssembly().FullName;
            // The mutex is named after the assembly GUID, or after the entry assembly's full name
            // when no GUID is available, so the name is the same for every copy of the
            // application. The mutex is initially owned only when this call creates it.
            mutex = new Mutex(true, appGuid, out _onlyInstance);
            return _onlyInstance;
        }

        /// <summary>
        /// Brings the other running instance, if there is one, to the foreground.
        /// </summary>
        public void ShowFirstInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Matches by process name only, so any other process with the same executable name is
            // brought forward too.
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process process in processes)
            {
                if (process.Id != currentProcess.Id)
                {
                    WinApiWrapper.ShowToFront(process.MainWindowHandle);
                }
            }
        }

        /// <summary>
        /// Stops the application.  Call this before the instance closes.
        /// </summary>
        public void Stop()
        {
            if (mutex != null)
            {
                try
                {
                    // ReleaseMutex throws ApplicationException when the mutex is not owned, so it
                    // is released only when this was the only instance.
                    if (_onlyInstance)
                        mutex.ReleaseMutex();
                }
                catch (AbandonedMutexException)
                {
                }
            }
        }
    }
}
