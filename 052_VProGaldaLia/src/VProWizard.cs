/*
 * A classic wizard window that can be tied to a VProConnection. On load it subscribes to the
 * connection's agent status changes and validates the connection, closing itself if the connection
 * is not up. Status notifications are moved to the UI thread and ignored unless they come from
 * this wizard's connection. A COM failure while reading the protector status counts as a lost
 * connection: an alert is shown and the wizard closes. The subscription is removed when the form
 * closes.
 */
#region

using System;
using System.Windows.Forms;
using UI.Forms;
using UI.Themes;
using UI.Wizards;
using VPro.GaldaLia.Properties;

#endregion

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for vProWizard.
    /// </summary>
    public class VProWizard : ClassicWizard
    {
        /// <summary>What a conversion starts from; ConvertToVM converts a system description (.sv2i).</summary>
        public enum ConversionMode { ConvertToVM = WizardConvert.CVT_SYSTEM_TO_VIRTDISK }

        /// <summary>
        /// Shared by all wizard instances; it is set while the connection-lost alert is showing, so
        /// a second COM failure arriving meanwhile returns without another alert.
        /// </summary>
        static bool bThreadEntered = false;

        /// <summary>
        /// Null when the parameterless constructor is used; in that case no subscription or
        /// validation takes place.
        /// </summary>
        protected VProConnection m_Connection;
        /// <summary>
        /// Kept so the same delegate instance can be unsubscribed in OnFormClosing; it is non-null
        /// only after OnLoad subscribed it.
        /// </summary>
        VProConnection.AgentStatusChangedDelegate AgentStatusChangedDel;

        #region Initialization

        public VProWizard()
		{
			InitializeComponent();
			Text = Resources.StringTable.GetString("VPRO_CLASSICWIZARD");
			ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);
		}

        public VProWizard(VProConnection vProConn)
        {
            m_Connection = vProConn;
            InitializeComponent();

            ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);
        }

        #endregion

        #region Overriden Event Handlers

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing (e);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            if (m_Connection != null)
            {
                AgentStatusChangedDel = new VProConnection.AgentStatusChangedDelegate(OnAgentStatusChange);
                m_Connection.AgentStatusChanged += AgentStatusChangedDel;

                // On failure, Close is called and base.OnLoad is skipped, so Load event
                // subscribers never run for this wizard.
                if (!ValidateConnection())
                {
                    Close();
                    return;
                }
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Returns false when there is no connection. Otherwise it shows a wait cursor while the
        /// connection revalidates and then reports its IsConnected state.
        /// </summary>
        protected bool ValidateConnection()
        {
            if (m_Connection == null)
                return false;

            this.Cursor = Cursors.WaitCursor;
            m_Connection.ValidateConnection();
            this.Cursor = Cursors.Default;
            if (!m_Connection.IsConnected)
                return false;

            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (AgentStatusChangedDel != null)
                m_Connection.AgentStatusChanged -= AgentStatusChangedDel;

            base.OnFormClosing(e);
        }
        #endregion

        void OnAgentStatusChange(VProConnection vProConn)
        {
            if (vProConn == null)
                return;

            try
            {
                // Notifications may arrive on another thread; Invoke reruns this method on the UI
                // thread with the same connection and waits for it to finish.
                if (InvokeRequired)
                {
                    this.Invoke(new VProConnection.AgentStatusChangedDelegate(OnAgentStatusChange), new object[] { vProConn });
                    return;
                }

                if (vProConn != m_Connection)
                    return;

                this.Cursor = Cursors.AppStarting;
                // Reading the protector status is what touches the connection, so a COMException
                // here is handled as a lost connection.
                VProObj.AgentStatus nStatus = (VProObj.AgentStatus)m_Connection.Protector.Status;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                if (bThreadEntered == true)
                {
                    return;
                }
                else
                {
                    bThreadEntered = true;
                }

                AlertDialog.Show(Resources.StringTable.GetString("ERR_CONNECTION_LOST"), Text, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();

                bThreadEntered = false;
            }
            catch (System.Exception ex)
            {
                string sMessage = VProUtils.GetErrorMessage(ex.Message, false);
                // Builds the formatted outer message followed by each inner exception's message on
                // its own line; for example, outer A with inner B gives A's text, then a newline,
                // then B.
                for (Exception e = ex; e.InnerException != null; e = e.InnerException)
                    sMessage += "\n" + e.InnerException.Message;
            }

            // Restores the default cursor after success and after either catch, except when the
            // alert guard returned early.
            this.Cursor = Cursors.Default;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(448, 2);
            this.btnFinish.Size = new System.Drawing.Size(80, 23);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(448, 2);
            this.btnNext.Size = new System.Drawing.Size(80, 23);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(368, 2);
            this.btnBack.Size = new System.Drawing.Size(80, 23);
            // 
            // btnCancel
            // 
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            // 
            // VProWizard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.Name = "VProWizard";
            this.ShowProgress = false;
            this.ResumeLayout(false);

        }
    }
}
