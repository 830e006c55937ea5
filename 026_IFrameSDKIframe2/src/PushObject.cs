using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// One server of a remote install, as a row of the remote install page: server, status text,
    /// log. Status is 2 while the push runs and 1 when it is done; FinalStatus is 1 for a failure,
    /// 3010 for a needed reboot. No push mechanism is known to this framework: a push ends at once
    /// as failed, and the log is read from InstallLogPath.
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
            StartRetryInstall();
        }

        public void StartRetryInstall()
        {
            Logger.Log_Error(ServerName + ": no remote install mechanism is available.");
            FinalStatus = 1;
            Status = 1;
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
