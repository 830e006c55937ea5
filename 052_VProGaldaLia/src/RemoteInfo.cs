using System;
using System.Windows.Forms;
using RemoteCommand;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// What the console learns of a computer before it deploys the agent there: whether it answers,
	/// with the credentials given, on the remote-command channel that the push then uses (its admin
	/// share).
	/// </summary>
	public class RemoteInfo
	{
		public IWin32Window ParentWindow;
		public string ConnectionUsername;
		public string ConnectionPassword;
		public string ConnectionDomain;
		public string MachineName;

		private bool m_bReachable;
		private string m_sError;

		/// <summary>Connects to the computer and disconnects; a failure is kept for CanDeployAgentToRemoteMachine.</summary>
		public void GetInfo()
		{
			m_bReachable = false;
			m_sError = null;
			RemoteCmdClass remote = new RemoteCmdClass();
			remote.machineName = MachineName;
			remote.user = ConnectionUsername;
			remote.password = ConnectionPassword;
			remote.domain = ConnectionDomain;
			remote.useDefaultConnectContext = string.IsNullOrEmpty(ConnectionUsername);
			try
			{
				remote.Connect("ADMIN$");
				m_bReachable = true;
			}
			catch (Exception e)
			{
				m_sError = e.Message;
			}
			finally
			{
				remote.Disconnect(false);
			}
		}

		/// <summary>True when the computer answered; else tells the user why the agent cannot be deployed there.</summary>
		public bool CanDeployAgentToRemoteMachine()
		{
			if (!m_bReachable)
			{
				AlertDialog.Show(ParentWindow, new Result("ERR_AGENT_DEPLOY_FAILED_EXCEPTION", MachineName).GetString() + "\n\n" + m_sError,
					UIMainUtils.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return m_bReachable;
		}
	}
}
