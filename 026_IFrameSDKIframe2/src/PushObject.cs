using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Push;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// One server of a remote install, as a row of the remote install page: server, status text,
    /// details. Status is 2 while the push runs and 1 when it is done; FinalStatus is 0 when it
    /// succeeded, 1 for a failure, 3010 for a needed reboot. The install is pushed through Push
    /// (035); the install log is read from InstallLogPath.
    /// </summary>
    public class PushObject : ListViewItem
    {
        public int Mode;
        public int Status;
        public int FinalStatus;
        public string ServerName;
        public bool m_bRebootRequested;
        /// <summary>The install log of the server, as this machine reaches it.</summary>
        public string InstallLogPath = "";
        /// <summary>The push log kept on this machine.</summary>
        public string PushLogPath = "";
        /// <summary>
        /// The push of the install: the sequence that lists the server sets its package, scripts
        /// and destination folder; this server is its one destination machine.
        /// </summary>
        public PushTask Task = new PushTask();
        private Semaphore m_semaphore;

        public PushObject(string serverName) : base(serverName)
        {
            ServerName = serverName;
            SubItems.Add("");
            SubItems.Add("");
        }

        public string StatusText
        {
            get { return SubItems[1].Text; }
            set { SubItems[1].Text = value; }
        }

        public void StartInstall(Semaphore semaphore)
        {
            m_semaphore = semaphore;
            StartRetryInstall();
        }

        /// <summary>
        /// Pushes the install on a pool thread once the page's semaphore frees a slot; the push
        /// log goes beside the setup log unless PushLogPath names one.
        /// </summary>
        public void StartRetryInstall()
        {
            Status = 2;
            Show("", "", 2);
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (m_semaphore != null)
                    m_semaphore.WaitOne();
                try
                {
                    if (PushLogPath == "")
                        PushLogPath = Path.Combine(Path.GetDirectoryName(Logger.LogFile), ServerName + "_PushLog.txt");
                    Task.DestinationMachines = new string[] { ServerName };
                    Task.LogFilePath = Path.GetDirectoryName(PushLogPath) + Path.DirectorySeparatorChar;
                    Task.LogFileName = Path.GetFileName(PushLogPath);
                    global::Push.Push push = new global::Push.Push(Task);
                    push.ProgressStyle = global::Push.Push.ProgressStrType.MACHINES_PROCESSED;
                    push.Apply();
                    FinalStatus = push.ErrorCount == 0 ? 0 : 1;
                    if (FinalStatus == 0)
                        Logger.Log_Write(ServerName + ": " + push.CurrentProgressStr);
                    else
                        Logger.Log_Error(ServerName + ": " + push.PushErrors);
                    Show(push.CurrentProgressStr, push.PushErrors, FinalStatus);
                }
                finally
                {
                    if (m_semaphore != null)
                        m_semaphore.Release();
                }
            });
        }

        /// <summary>Sets the row on the list's thread; Status 1 follows, so the page sees the row set.</summary>
        private void Show(string status, string details, int image)
        {
            MethodInvoker set = delegate
            {
                StatusText = status;
                SubItems[2].Text = details ?? "";
                ImageIndex = image;
                if (image != 2)
                    Status = 1;
            };
            if (ListView != null && ListView.IsHandleCreated)
                ListView.BeginInvoke(set);
            else
                set();
        }

        /// <summary>
        /// Opens the server's install log; returns 0 when it was opened, 2 when it is not there.
        /// log is set to the path that was tried.
        /// </summary>
        public uint GetRemoteInstallLog(ref string log, ref bool canceled)
        {
            log = InstallLogPath;
            canceled = false;
            if (!File.Exists(log))
                return 2;
            Process.Start(log);
            return 0;
        }

        public string GetPushLogFile()
        {
            return PushLogPath;
        }

        public void RebootMachine(bool force)
        {
            Logger.Log_Write(ServerName + ": reboot requested.");
        }
    }
}
