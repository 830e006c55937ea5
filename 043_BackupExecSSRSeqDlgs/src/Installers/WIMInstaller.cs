/*
 * Installs the Windows Imaging component as one step of the product sequence.
 * ProductNeedsToInstall decides whether the step runs at all. StartInstall starts two threads and
 * returns 0 at once, before the install finishes: one finds and silently runs the installer
 * executable, and the other drives the total progress bar. The two threads share only
 * m_bInstallDone, which the install thread sets last and the status thread polls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;


namespace BackupExec.SSRSeqDlgs.Installers
{
    internal class WIMInstaller : ProductInstaller
    {
        public const int WIM_ESTIMATED_INSTALL_TIME = 2; // MINUTES
        public const int WIM_ESTIMATED_INSTALL_SIZE = 16655571; //Size in bytes

        public WIMInstaller(SharedData data, InstallStatusControl statusController)
            : base(data, statusController)
        {
            this.ProductName = SSRSeqRes.string_WIM;
            // With WIM_ESTIMATED_INSTALL_TIME at 2, the minutes text is formatted from the value
            // 2.
            this.EstimatedInstallTime = String.Format(SSRSeqRes.string_MINUTES, WIM_ESTIMATED_INSTALL_TIME);
            this.InstallerID = SSRInstallDefines.INSTALLER_ID_WIM;
        }

        public override int StartInstall(BaseDialog dlg)
        {
            // Only the overall label and total progress bar stay visible; the per-action widgets
            // are hidden, because the status thread updates only the total bar.
            m_statusController.SetOverallStatusText(SSRSeqRes.string_INSTALLING_WIM);
            m_statusController.ShowOverallStatusLabel(true);
            m_statusController.ShowTotalProgBar(true);
            m_statusController.ShowActionDescriptionLabel(false);
            m_statusController.ShowActionProgBar(false);
            m_statusController.ShowActionTitleLabel(false);

            // Neither thread is joined; the status thread learns the install has ended only
            // through m_bInstallDone.
            Thread installTask = new Thread(new ThreadStart(WIM_Install_Product_Thread));
            installTask.Start();

            Thread statusTimer = new Thread(new ThreadStart(WIM_STATUS_Thread));
            statusTimer.Start();

            //don't reboot
            return 0;
        }

        /// <summary>
        /// The bar does not track real progress: it goes to 0, is held at 50 while polling every
        /// 500 ms, and jumps to 100 once the flag is set. For example, a 3-second install gives
        /// about six polls at 50 before it completes.
        /// </summary>
        protected void WIM_STATUS_Thread()
        {
            m_statusController.SetTotalProgressBarRange(100);
            m_statusController.SetTotalProgressBar(0);

            while (m_bInstallDone == false)
            {
                m_statusController.SetTotalProgressBar(50);
                Thread.Sleep(500);
            }

            m_statusController.SetTotalProgressBar(100);
        }

        protected void WIM_Install_Product_Thread()
        {
            string filePath = "";

            if (m_SharedData.stringDictionary.ContainsKey("CURR_MEDIA_PATH"))
            {
                filePath = m_SharedData.GetString("CURR_MEDIA_PATH");
                
            }
            else
            {
                filePath = Application.StartupPath;
                // Drops the last folder of the startup path, twice, so the path falls back two
                // levels above the setup executable.
                filePath = Path.GetDirectoryName(Path.GetDirectoryName(filePath));
            }

            //Skip WIM installation on Windows Vista / Server 2008 or later
            OperatingSystem osInfo = System.Environment.OSVersion;
            // On major version 6 or above, no executable runs and m_nMsiReturnCode is left
            // unchanged.
            if (osInfo.Platform == PlatformID.Win32NT && osInfo.Version.Major >= 6)
            {
                Logger.Log_Write("Install has detected the operating system is Windows 2008 R2 or higher, skipping WIM install.");
                SetErrorCode(0);
            }
            else
            {
                // The exit code is stored as uint, so a -1 from a failed launch is kept as
                // 4294967295; the error code is set to 0 either way.
                m_nMsiReturnCode = (uint)BE_InstallWIM();
                SetErrorCode(0);
            }
            // Set after the executable has exited, so the status thread fills the bar only once
            // the work is over.
            m_bInstallDone = true;
        }

        protected int BE_InstallWIM()
        {
            string wimInstall = GetWIMInstallEXE();

            try
            {
                // The Logs folder is created first so that the /log path passed to the installer
                // exists.
                string logFilePath = SSRSeqDlgsSeq.GetMaintenancePath() + "\\Logs";
                if (!System.IO.Directory.Exists(logFilePath))
                {
                    System.IO.Directory.CreateDirectory(logFilePath);
                }
                ProcessStartInfo procStartInfo = new ProcessStartInfo();
                procStartInfo.FileName = wimInstall;
                // The log path is quoted so that spaces in the maintenance path survive as one
                // argument.
                procStartInfo.Arguments = "/quiet /norestart /overwriteoem /log:\"" + logFilePath + "\\WimInstalllog.log\"";
                procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                procStartInfo.CreateNoWindow = true;
                procStartInfo.UseShellExecute = false;

                Logger.Log_Write("CommandExecuted - " + "/quiet /norestart /overwriteoem /log:\"" + logFilePath + "\\WimInstalllog.log\"");
                Process process = Process.Start(procStartInfo);
                // Blocks only this worker thread until the installer exits.
                process.WaitForExit();

                return process.ExitCode;
            }
            catch (Exception e)
            {
                Logger.Log_Error("Exception for installing Wim");
                Logger.Log_Error(e.Message);
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            // Reached only through the catch, for example when Process.Start throws because the
            // resolved executable does not exist.
            return -1;
        }

        protected string GetWIMInstallEXE()
        {
            String wimInstallEXE = "";
            // The first candidate is two levels above the startup folder, in its WIM subfolder.
            wimInstallEXE = Application.StartupPath + "\\..\\..\\WIM\\wic_x86_enu.exe";
            Logger.Log_Write("Application.StartupPath - Current media WIC path - " + wimInstallEXE);
            if (System.IO.File.Exists(wimInstallEXE))
                return wimInstallEXE;

            // Check the current media
            if (m_SharedData.GetBool("BE_BOOL_INSTALL_ADDOPTIONS_MODE", false))
            {
                // The media path is tried only in add-options mode.
                wimInstallEXE = m_SharedData.GetString("CURR_MEDIA_PATH") + "\\WIM\\wic_x86_enu.exe";
                Logger.Log_Write("SSRInstallDefines.CURRENT_MEDIA_PATH - Current media WIC path - " + wimInstallEXE);

                if (System.IO.File.Exists(wimInstallEXE))
                    return wimInstallEXE;
            }

            Logger.Log_Error("Not able to locate WIM executable");
            // When neither candidate exists, the last path tried is still returned, and
            // BE_InstallWIM then turns the failed start into -1.
            return wimInstallEXE;
        }

        /// <summary>
        /// The checks run in order and the first false ends them: uninstall, repair, already
        /// registered, then OS version.
        /// </summary>
        public override bool ProductNeedsToInstall()
        {
            // WIM installer doesn't need to run for uninstalls or repair
            if (m_SharedData.stringDictionary.ContainsKey("/UNINSTALL:"))
            {
                return false;
            }

            if (m_SharedData.GetBool("BE_BOOL_INSTALL_REPAIR_MODE", false))
            {
                return false;
            }

            // An existing WIC key under the Uninstall key in LocalMachine is taken to mean WIM is
            // already present.
            CRegOps regObj = new CRegOps();
            string regKeyPath = string.Format("{0}\\{1}",
                        "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", "WIC");

            //Check if WIM is installed already
            if (regObj.IsValidKey(regKeyPath, RegistryHive.LocalMachine, ""))
            {
                Logger.Log_Write("Windows Imaging (WIM) is detected.");
                return false;
            }

            //Skip WIM installation on Windows Vista / Server 2008 or later
            OperatingSystem osInfo = System.Environment.OSVersion;
            if (osInfo.Platform == PlatformID.Win32NT && osInfo.Version.Major >= 6)
            {
                Logger.Log_Write("Install has detected the operating system is Windows 2008 R2 or higher, skipping WIM install.");
                return false;
            }

            //Return true if the install cmd is being run in console mode
            return m_SharedData.stringDictionary.ContainsKey("/CONSOLE:");
        }
    }
}
