// Stand-in for the RemoteCommand COM server (remote package copy and execution). A remote machine
// is a folder on this machine: <root>/<machine name>, where root is the environment variable
// REMOTECOMMAND_SHARE_ROOT (default: <temp>/RemoteCommand). A machine without such a folder cannot
// be reached. The package is really copied there; nothing is run, and what would run or reboot is
// recorded in <root>/<machine name>/RemoteCommand.log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace RemoteCommand
{
    public class RemoteCmdClass
    {
        private readonly List<string> m_arguments = new List<string>();
        private readonly List<string> m_copied = new List<string>();
        private string m_machineDir;

        public string machineName { get; set; }
        public string packageFiles { get; set; }
        public string executeList { get; set; }
        public string destinationDir { get; set; }
        public string remoteWorkingDir { get; set; }
        public string remoteResource { get; set; }
        public string user { get; set; }
        public string password { get; set; }
        public string domain { get; set; }
        public bool useDefaultConnectContext { get; set; }

        public void AddArgument(string argument, bool encrypt)
        {
            m_arguments.Add(encrypt ? "********" : argument);
        }

        public void Connect(string resource)
        {
            string root = Environment.GetEnvironmentVariable("REMOTECOMMAND_SHARE_ROOT");
            string dir = Path.Combine(String.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "RemoteCommand") : root, machineName);
            if (!Directory.Exists(dir))
            {
                throw new COMException("The network path was not found: \\\\" + machineName + "\\" + resource, unchecked((int)0x80070035));
            }
            m_machineDir = dir;
            Log("CONNECT \\\\{0}\\{1} as {2}", machineName, resource, useDefaultConnectContext ? "(current user)" : domain + "\\" + user);
        }

        /// <summary>
        /// Copies each file of the comma-separated packageFiles into destinationDir on the machine.
        /// </summary>
        public void PushPackage()
        {
            string target = MachinePath(destinationDir);
            Directory.CreateDirectory(target);
            foreach (string file in packageFiles.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string copy = Path.Combine(target, Path.GetFileName(file));
                File.Copy(file, copy, true);
                m_copied.Add(copy);
                Log("COPY {0} -> {1}", file, copy);
            }
        }

        public void ExecutePackage()
        {
            MachinePath(remoteWorkingDir);
            Log("EXECUTE in {0}: {1} ARGS {2}", remoteWorkingDir, executeList, String.Join(" ", m_arguments));
        }

        public void DeletePackage()
        {
            MachinePath(destinationDir);
            foreach (string copy in m_copied)
            {
                File.Delete(copy);
                Log("DELETE {0}", copy);
            }
            m_copied.Clear();
        }

        public void Reboot(int timeout, string message)
        {
            MachinePath(String.Empty);
            Log("REBOOT in {0} s: {1}", timeout, message);
        }

        public void Disconnect(bool keepError)
        {
            if (m_machineDir != null)
            {
                Log("DISCONNECT");
            }
            m_machineDir = null;
        }

        /// <summary>
        /// The folder on the machine for a remote path such as "C:\Program Files\x".
        /// </summary>
        private string MachinePath(string remotePath)
        {
            if (m_machineDir == null)
            {
                throw new COMException("Not connected to " + machineName);
            }
            string relative = (remotePath ?? String.Empty).Replace(":", "").Replace('\\', '/').TrimStart('/');
            return Path.Combine(m_machineDir, relative);
        }

        private void Log(string format, params object[] args)
        {
            File.AppendAllText(Path.Combine(m_machineDir, "RemoteCommand.log"), String.Format(format, args) + Environment.NewLine);
        }
    }
}
