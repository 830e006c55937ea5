using System;
using System.Management;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// What the console learns of a computer before it deploys the agent there: its operating
	/// system, read through WMI with the credentials given.
	/// </summary>
	public class RemoteInfo
	{
		public IWin32Window ParentWindow;
		public string ConnectionUsername;
		public string ConnectionPassword;
		public string ConnectionDomain;
		public string MachineName;

		private Version m_OSVersion;
		private string m_sError;

		/// <summary>Reads the computer's Windows version; a failure is kept for CanDeployAgentToRemoteMachine.</summary>
		public void GetInfo()
		{
			m_OSVersion = null;
			m_sError = null;
			try
			{
				ConnectionOptions options = new ConnectionOptions();
				if (!string.IsNullOrEmpty(ConnectionUsername))
				{
					options.Username = string.IsNullOrEmpty(ConnectionDomain) ? ConnectionUsername : ConnectionDomain + "\\" + ConnectionUsername;
					options.Password = ConnectionPassword;
				}
				ManagementScope scope = new ManagementScope(@"\\" + MachineName + @"\root\cimv2", options);
				scope.Connect();
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT Version FROM Win32_OperatingSystem")))
					foreach (ManagementObject os in searcher.Get())
						m_OSVersion = new Version(Convert.ToString(os["Version"]));
			}
			catch (Exception e)
			{
				m_sError = e.Message;
			}
		}

		/// <summary>True when the computer answered and runs a Windows the agent supports (5.0 and later); else tells the user why not.</summary>
		public bool CanDeployAgentToRemoteMachine()
		{
			string title = UIMainUtils.GetProductName();
			if (m_OSVersion == null)
			{
				AlertDialog.Show(ParentWindow, new Result("ERR_AGENT_DEPLOY_FAILED_EXCEPTION", MachineName).GetString() + "\n\n" + m_sError, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			if (m_OSVersion.Major < 5)
			{
				AlertDialog.Show(ParentWindow, Resources.StringTable.GetString("ERR_DEPLOY_UNSUPPORTED_OS"), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
	}
}
