/*
 * Serves as a base dialog that follows one agent connection. On load it subscribes to the
 * connection's status, image job, convert job and volume events, checks that the connection is
 * alive, and closes itself if it is not; on closing it unsubscribes. Job and volume events are
 * posted to the UI thread with BeginInvoke and land in virtual hooks, empty here, that derived
 * dialogs override. A status event probes the agent, and if the probe throws, the dialog reports
 * the lost connection and closes.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using NotifyHandler;
using VProAuto;
using VProObj;

using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
    /// This class handles the situation when the Agent loses the connection due to 
    /// agent service stopped or agent machine reboots or IP changes and so on.
	/// </summary>
	public class VProDialog : BaseDialog
	{
		/// <summary>
		/// May be null. In that case no events are wired and ValidateConnection reports success.
		/// </summary>
		protected VProConnection m_Connection = null;

        /// <summary>
        /// The delegates are kept in fields so that OnFormClosing removes the same instances OnLoad
        /// added.
        /// </summary>
        private VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;
        private VProConnection.ImageJobsChangedDelegate ImageJobsChangedDel;
        private VProConnection.ConvertJobsChangedDelegate ConvertJobsChangedDel;
        private VProConnection.VolumesChangedDelegate VolumesChangedDel;

        /// <summary>
        /// When false, a lost connection closes the dialog without showing the alert.
        /// </summary>
        public bool m_bIsTopmostWindow = true;

        /// <summary>
        /// Static, so it is shared by every VProDialog. While one alert is open, other dialogs that
        /// lose the connection return without showing their own alert or closing.
        /// </summary>
        static bool bThreadEntered = false;

        public VProDialog()
		{ ; }

        public VProDialog(VProConnection vProConn) : base()
		{ 			
			m_Connection = vProConn;
		}

        public VProConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

        protected override void OnLoad(EventArgs e)
		{
			if( null != m_Connection )
			{
                AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate(this.OnAgentStatusChange);
                m_Connection.AgentStatusChanged += AgentStatusChangedDel;

                ImageJobsChangedDel = new VProConnection.ImageJobsChangedDelegate(OnImageJobsChanged);
                m_Connection.ImageJobsChanged += ImageJobsChangedDel;

                ConvertJobsChangedDel = new VProConnection.ConvertJobsChangedDelegate(OnConvertJobsChanged);
                m_Connection.ConvertJobsChanged += ConvertJobsChangedDel;

				VolumesChangedDel = new VProConnection.VolumesChangedDelegate(OnVolumesChanged);
                m_Connection.VolumesChanged += VolumesChangedDel;

                // An unreachable agent closes the dialog before base.OnLoad runs.
                if (!ValidateConnection())
                {
                    this.Close();
                    return;
                }
			}

			base.OnLoad (e);
		}

        /// <summary>
        /// Shows the wait cursor while the connection revalidates, then reports IsConnected.
        /// </summary>
        protected bool ValidateConnection()
        {
            if (null != m_Connection)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                this.Cursor = System.Windows.Forms.Cursors.Default;
                return m_Connection.IsConnected;
            }
            else
            {
                return true;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
		{                        
			// All four handlers are removed here.
			if( null != m_Connection )
			{
                // Each removal is guarded because OnLoad may never have assigned these delegates.
                if (AgentStatusChangedDel != null)
				    m_Connection.AgentStatusChanged -= AgentStatusChangedDel;

                if (ImageJobsChangedDel != null)
				    m_Connection.ImageJobsChanged -= ImageJobsChangedDel;

                if (VolumesChangedDel != null)
                    m_Connection.VolumesChanged -= VolumesChangedDel;

                if (ConvertJobsChangedDel != null)
                    m_Connection.ConvertJobsChanged -= ConvertJobsChangedDel;
            }
	
			base.OnFormClosing (e);
		}

		/// <summary>
		/// Called on the UI thread after each handled status event with the probe's outcome.
		/// </summary>
		protected virtual void AgentStatusChanged(bool bConnected)
		{ ; }

        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread. Events from any other
        /// connection are ignored. Reading Protector.Status is the liveness probe: if it succeeds,
        /// the hook gets true; if it throws, the dialog treats the connection as lost.
        /// </summary>
        private void OnAgentStatusChange(VProConnection vProConn)
		{
			if( null == vProConn )
				return;
			
			bool bConnected = true;
			try
			{			
				if( this.InvokeRequired )
				{
					this.Invoke(new VProConnection.AgentStatusChangedDelegate(this.OnAgentStatusChange), new object[]{vProConn} );
					return;
				}

                if( vProConn != m_Connection )
					return;

				this.Cursor = System.Windows.Forms.Cursors.AppStarting;
				AgentStatus status = (AgentStatus)m_Connection.Protector.Status;
			}
			catch( System.Exception ex)
			{
                System.Diagnostics.Debug.WriteLine(" ---------------- VProDialog OnAgentStatusChange -------------- : " + ex.ToString());
				bConnected = false;
                if (m_bIsTopmostWindow)
                {
                    // If another alert is already showing, this call returns without closing and
                    // without calling the hook.
                    if (bThreadEntered == true)
                        return;

                    bThreadEntered = true;

                    AlertDialog.Show(GaldaLia.Resources.StringTable.GetString("UIM_ERR_CONNECTION_LOST"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
				// The static flag is cleared only after the alert has been dismissed and the
				// dialog closed.
				this.Close();
				bThreadEntered = false;
			}			

			this.Cursor = System.Windows.Forms.Cursors.Default;
			AgentStatusChanged(bConnected);
		}

		protected virtual void ImageJobsChanged()
		{ ; }
		/// <summary>
		/// BeginInvoke queues the hook on the UI thread without blocking the connection's thread.
		/// </summary>
		private void OnImageJobsChanged(VProConnection vProConn)
		{
			this.BeginInvoke(new MethodInvoker(ImageJobsChanged));
		}

		protected virtual void VolumesChanged()
		{ ; }
		private void OnVolumesChanged(VProConnection vProConn)
		{
			this.BeginInvoke(new MethodInvoker(VolumesChanged));
		}

        protected virtual void ConvertJobsChanged()
        { ; }
        private void OnConvertJobsChanged(VProConnection vProConn)
        {
            this.BeginInvoke(new MethodInvoker(ConvertJobsChanged));
        }


	}
}
