/*
 * Shows the computer's protection state on a home-page pane as a status image, a panel colour and
 * a status text whose link starts a repair wizard. Setting Connection only raises a pending flag.
 * The Application.Idle handler, hooked in Load, clears that flag and redraws from the connection's
 * overall status, re-invoking itself on the UI thread when needed. The customize note opens a
 * status-level dialog, and pressing OK there queues another refresh. ConsolidateFrequency pairs a
 * display name with a frequency value.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VPro.GaldaLia.Properties;
using UI.Controls;
using Microsoft.Win32;

namespace VPro.GaldaLia
{
	public class PaneSchedule : HomePagePane
	{
		private VProConnection			m_Connection			= null;
		/// <summary>
		/// Remedy returned by DisplayStatusProblem on the last refresh. The status-text click hands
		/// it to FixStatusProblem. Unknown and ignored refreshes leave it unchanged.
		/// </summary>
		private VProUtils.REMEDY_ACTION m_action;
		/// <summary>
		/// Pending-refresh flag. UpdateStatusIcon() sets it and Application_Idle consumes it, so
		/// several requests made before the next idle collapse into one redraw.
		/// </summary>
		private bool					m_bUpdateStatus			= false;
        private LinkLabel               m_llCustomize;
        private System.ComponentModel.IContainer components;
        private PaneScheduleClientRect clientPanel;
        private System.Windows.Forms.Panel pnlStatusTextAreaBorder;
        private System.Windows.Forms.LinkLabel m_lblStatusText;
        private PanelHomeStatusText pnlStatusTextArea;
        private PanelHomeStatus m_pnlStatusImage;
        private System.Windows.Forms.Panel pnlIconArea;
        private MnemonicLinkLabel m_llCustomizeNote;

		/// <summary>
		/// Used only by IsKeyTriggered to read the Ctrl key state.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern short GetKeyState(Keys nVirtKey);

		public PaneSchedule()
        {
			InitializeComponent();

            m_lblStatusText.Text = Resources.StringTable.GetString("HOME_PAGE_STATUS_CALCULATING");
            // Only code pages 949 and 936 override the designer font, with 10 pt and 10.5 pt
            // respectively; every other code page keeps the designer setting.
            if (Encoding.Default.CodePage == 949)
                m_lblStatusText.Font = new Font(UI.Themes.Enterprise.FontFamily, 10, FontStyle.Regular);
            else if (Encoding.Default.CodePage == 936)
                m_lblStatusText.Font = new Font(UI.Themes.Enterprise.FontFamily, 10.5f, FontStyle.Regular);

            Load += new EventHandler(PaneSchedule_Load);

            // This link is built in code because Load adds it to the header panel, not the content
            // area. It starts hidden, and UpdateStatusIcon hides it again on every refresh.
            m_llCustomize               = new LinkLabel();
            m_llCustomize.Name          = "CustomizeStatus";
            m_llCustomize.Anchor        = AnchorStyles.Top | AnchorStyles.Right;
            m_llCustomize.AutoSize      = true;
            m_llCustomize.Visible       = false;
            m_llCustomize.LinkBehavior  = LinkBehavior.HoverUnderline;
            m_llCustomize.LinkClicked   += new LinkLabelLinkClickedEventHandler(this.CustomizeStatus_LinkClicked);
            m_llCustomize.Text          = Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
            m_llCustomize.BackColor     = Color.Transparent;

            VProUtils.FillLinkLabel(m_llCustomizeNote, Resources.StringTable.GetString("LINK_NOTE_TO_CUSTOMIZE"), Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK"));
        }

		/// <summary>
		/// Write-only. Assigning does not draw anything; it queues a refresh that runs on the next
		/// idle after Load.
		/// </summary>
		public VProConnection Connection
		{
			set
			{
				m_Connection = value;
				UpdateStatusIcon();
			}
		}
        /// <summary>
        /// Right-aligns the link 12 px from the header edge and centres it vertically plus 2 px.
        /// Example: a 658x22 header and a 100x15 link give (546, 5). The idle hook is attached
        /// here, so queued refreshes wait until Load.
        /// </summary>
        void PaneSchedule_Load(object sender, EventArgs e)
        {
            Panel panelHeader = PanelHeader;
            panelHeader.Controls.Add(this.m_llCustomize);
            Size hdrSize = panelHeader.Size;
            Size lnkSize = this.m_llCustomize.Size;
            this.m_llCustomize.Location = new Point(hdrSize.Width - lnkSize.Width - 12, (hdrSize.Height - lnkSize.Height) / 2 + 2);
	
			Application.Idle += new EventHandler(Application_Idle);
		}

        /// <summary>
        /// The icon area takes two fifths of the width after a 20 px margin. Example: width 658
        /// gives (638*2)/5 = 255, so the icon area spans 5 to 260 and the text area starts at 270
        /// with width 658-260-10 = 388. An image taller than the panel is pinned to the bottom.
        /// DoEvents processes pending messages during the resize.
        /// </summary>
        private void ContentPanel_Resize(object sender, EventArgs e)
        {
            pnlIconArea.Left = 5;
            pnlIconArea.Top = 5;
            pnlIconArea.Width = ((ContentPanel.Width - 20) * 2) / 5;
            pnlIconArea.Height = ContentPanel.Height - 10;
            pnlStatusTextAreaBorder.Left = pnlIconArea.Right + 10;
            pnlStatusTextAreaBorder.Top = pnlIconArea.Top;
            pnlStatusTextAreaBorder.Width = ContentPanel.Width - pnlIconArea.Right - 10;
            pnlStatusTextAreaBorder.Height = pnlIconArea.Height;
            m_pnlStatusImage.Left = (pnlIconArea.Width - m_pnlStatusImage.Width) / 2;
            m_pnlStatusImage.Top = ContentPanel.Height / 2 - m_pnlStatusImage.Height / 2;
            if (m_pnlStatusImage.Height > ContentPanel.Height)
                m_pnlStatusImage.Top = ContentPanel.Height - m_pnlStatusImage.Height - 1;
            if (m_pnlStatusImage.Width > pnlIconArea.Width)
                m_pnlStatusImage.Left = ContentPanel.Left + 1;
            Application.DoEvents();
        }

		private void Application_Idle(object sender, EventArgs e)
		{
			if(m_bUpdateStatus)
			{
				// The flag is cleared before redrawing, so a request made during the redraw queues
				// one more pass.
				m_bUpdateStatus = false;
				UpdateStatusIcon(m_Connection);
			}
		}

		public void UpdateStatusIcon()
		{
			m_bUpdateStatus = true;
		}
		/// <summary>
		/// A null or disconnected connection returns at once and leaves the last shown status on
		/// screen. An off-thread call re-enters through Invoke with the same connection.
		/// </summary>
		private void UpdateStatusIcon(VProConnection conn)
		{
			if( null == conn || !conn.IsConnected )
			{
				return;
			}

			if( InvokeRequired )
			{
				Invoke(new VProConnection.AgentStatusChangedDelegate(UpdateStatusIcon), new object[] { conn });
				return;
			}

            // The note shows for partially and not protected. For protected it shows only when the
            // problem volume is the file/folder volume and the policy type and remedy are both
            // default. It stays hidden for unknown, ignored and any unmatched status.
            bool bShowCustomizeStatusSuggestionNote = false;
            ProtectorUtils.OutputDebugInfo("PaneSchedule UpdateStatusIcon start");

            if (conn.OverallComputerStatus == VProConsts.STATUS_PROTECTED)
            {
                m_pnlStatusImage.SetStatus(PanelHomeStatus.STATUS_PROTECTED);
                clientPanel.StatusColor = VProConsts.COLOR_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem(conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);

                // File backup is not required if we have default alert policies
                if (conn.ProblemVolume == VProUtils.VOL_ID_FILE_FOLDER
                    && conn.ComputerPolicy.Type == VProObj.eALERTPOLICY_TYPE.ALERTPOLICY_TYPE_DEFAULT
                    && conn.ComputerPolicy.Remedy == VProObj.eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_DEFAULT)
                {
                    bShowCustomizeStatusSuggestionNote = true;
                }
            }
            else if (conn.OverallComputerStatus == VProConsts.STATUS_PARTIALLY_PROTECTED)
            {
                m_pnlStatusImage.SetStatus(PanelHomeStatus.STATUS_PARTIALLY_PROTECTED);
                clientPanel.StatusColor = VProConsts.COLOR_PARTIALLY_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem(conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);
                bShowCustomizeStatusSuggestionNote = true;
            }
            else if (conn.OverallComputerStatus == VProConsts.STATUS_NOT_PROTECTED)
            {
                m_pnlStatusImage.SetStatus(PanelHomeStatus.STATUS_NOT_PROTECTED);
                clientPanel.StatusColor = VProConsts.COLOR_NOT_PROTECTED;
                m_action = VProUtils.DisplayStatusProblem(conn, m_lblStatusText, conn.ComputerPolicy, conn.ProblemVolume);
                bShowCustomizeStatusSuggestionNote = true;
            }
            else if (conn.OverallComputerStatus == VProConsts.STATUS_UNKNOWN)
            {
                m_pnlStatusImage.SetStatus(PanelHomeStatus.STATUS_UNKNOWN);
                clientPanel.StatusColor = VProConsts.COLOR_NEUTRAL;
                VProUtils.FillLinkLabel(m_lblStatusText, "{0}", Resources.StringTable.GetString("HOME_PAGE_STATUS_UNKNOWN"));
            }
            else if (conn.OverallComputerStatus == VProConsts.STATUS_IGNORED)
            {
                m_pnlStatusImage.SetStatus(PanelHomeStatus.STATUS_IGNORED);
                clientPanel.StatusColor = VProConsts.COLOR_NEUTRAL;
                string resString = Resources.StringTable.GetString("UIM_IGNORED");
                VProUtils.FillLinkLabel(m_lblStatusText, resString, null);
            }

            // The header link is hidden on every refresh; only the note's visibility depends on
            // the status.
            m_llCustomize.Visible = false;
            m_llCustomizeNote.Visible = bShowCustomizeStatusSuggestionNote;
            Refresh();
        }

		/// <summary>
		/// Policy and volume come from the connection when it is set. With no connection or no
		/// policy, an error box is shown instead of the wizard. The wizard is parented to the
		/// grandparent form.
		/// </summary>
		private void m_lblStatusText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// User has clicked on Warning/Error text. Bring up a wizard to fix the problem
			VProObj.IAlertPolicy			policy			= null;
			string		volumeID		= null;

			if( null != m_Connection ){
				policy		= m_Connection.ComputerPolicy;
				volumeID	= m_Connection.ProblemVolume;
			}

			if( null != policy )
				VProUtils.FixStatusProblem(m_Connection, ParentForm.ParentForm, m_action, policy, volumeID);
			else
			{
				Result res = new Result("ERR_DETERMINING_PROTECTION");
				VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), 
										  res, Resources.StringTable.GetString("ERR_AVAILABLE_DRIVE_LETTERS"), VProUtils.MessageFlags.Error);
			}
		}
    
        // return true if ctrl key is pressed
        private bool IsKeyTriggered()
        {
            short keyPressedMask = Convert.ToInt16(0x1000);
            bool bPressed = (GetKeyState(Keys.ControlKey) & keyPressedMask) == keyPressedMask;
            return bPressed;
        }

		/// <summary>
		/// A right-button double-click on the status image while Ctrl is down opens DlgTest without
		/// blocking, for the current connection.
		/// </summary>
		private void m_pnlStatusImage_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if ((e.Button == MouseButtons.Right) && IsKeyTriggered())
            {
                DlgTest dialog = new DlgTest(m_Connection);
                dialog.Show();
            }
		}

          /// <summary>
          /// Opens the status-level dialog modally for the connection's problem volume. OK only
          /// queues a refresh through the idle flag. Any exception raised while building or showing
          /// the dialog is swallowed, and the pane stays as it was.
          /// </summary>
          public void CustomizeStatus_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
	      {
	        try
            {
                Form dialog = new DlgEditStatusLevel(m_Connection, m_Connection.ProblemVolume);
                dialog.ShowDialog(this);

                if (dialog.DialogResult == DialogResult.OK)
                    UpdateStatusIcon();
             }
	        catch
	        {
	           //Even if the status suggestion dialog fails to come up, this should not break the application
            }
	    }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.clientPanel = new VPro.GaldaLia.PaneScheduleClientRect();
            this.pnlIconArea = new System.Windows.Forms.Panel();
            this.m_pnlStatusImage = new VPro.GaldaLia.PanelHomeStatus();
            this.pnlStatusTextAreaBorder = new System.Windows.Forms.Panel();
            this.m_llCustomizeNote = new UI.Controls.MnemonicLinkLabel();
            this.m_lblStatusText = new System.Windows.Forms.LinkLabel();
            this.pnlStatusTextArea = new VPro.GaldaLia.PanelHomeStatusText();
            this.ContentPanel.SuspendLayout();
            this.clientPanel.SuspendLayout();
            this.pnlIconArea.SuspendLayout();
            this.pnlStatusTextAreaBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(658, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.clientPanel);
            this.ContentPanel.Size = new System.Drawing.Size(658, 261);
            this.ContentPanel.Resize += new System.EventHandler(this.ContentPanel_Resize);
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.pnlIconArea);
            this.clientPanel.Controls.Add(this.pnlStatusTextAreaBorder);
            this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientPanel.Location = new System.Drawing.Point(0, 0);
            this.clientPanel.Name = "clientPanel";
            this.clientPanel.Size = new System.Drawing.Size(658, 261);
            this.clientPanel.StatusColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.clientPanel.TabIndex = 0;
            // 
            // pnlIconArea
            // 
            this.pnlIconArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlIconArea.Controls.Add(this.m_pnlStatusImage);
            this.pnlIconArea.Location = new System.Drawing.Point(0, 0);
            this.pnlIconArea.Name = "pnlIconArea";
            this.pnlIconArea.Size = new System.Drawing.Size(273, 255);
            this.pnlIconArea.TabIndex = 3;
            // 
            // m_pnlStatusImage
            // 
            this.m_pnlStatusImage.BackColor = System.Drawing.Color.Transparent;
            this.m_pnlStatusImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlStatusImage.Location = new System.Drawing.Point(0, 0);
            this.m_pnlStatusImage.Name = "m_pnlStatusImage";
            this.m_pnlStatusImage.Size = new System.Drawing.Size(273, 255);
            this.m_pnlStatusImage.TabIndex = 4;
            this.m_pnlStatusImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_pnlStatusImage_MouseDoubleClick);
            // 
            // pnlStatusTextAreaBorder
            // 
            this.pnlStatusTextAreaBorder.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusTextAreaBorder.Controls.Add(this.m_llCustomizeNote);
            this.pnlStatusTextAreaBorder.Controls.Add(this.m_lblStatusText);
            this.pnlStatusTextAreaBorder.Controls.Add(this.pnlStatusTextArea);
            this.pnlStatusTextAreaBorder.Location = new System.Drawing.Point(273, 0);
            this.pnlStatusTextAreaBorder.Name = "pnlStatusTextAreaBorder";
            this.pnlStatusTextAreaBorder.Size = new System.Drawing.Size(372, 255);
            this.pnlStatusTextAreaBorder.TabIndex = 5;
            // 
            // m_llCustomizeNote
            // 
            this.m_llCustomizeNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llCustomizeNote.Location = new System.Drawing.Point(0, 190);
            this.m_llCustomizeNote.Name = "m_llCustomizeNote";
            this.m_llCustomizeNote.Size = new System.Drawing.Size(372, 50);
            this.m_llCustomizeNote.TabIndex = 4;
            this.m_llCustomizeNote.TabStop = true;
            this.m_llCustomizeNote.Text = "*Note: You can customize the status reporting level here.";
            this.m_llCustomizeNote.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.m_llCustomizeNote.Visible = false;
            this.m_llCustomizeNote.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CustomizeStatus_LinkClicked);
            // 
            // m_lblStatusText
            // 
            this.m_lblStatusText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblStatusText.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusText.ForeColor = System.Drawing.Color.Black;
            this.m_lblStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.m_lblStatusText.Location = new System.Drawing.Point(2, 70);
            this.m_lblStatusText.Name = "m_lblStatusText";
            this.m_lblStatusText.Size = new System.Drawing.Size(369, 110);
            this.m_lblStatusText.TabIndex = 3;
            this.m_lblStatusText.Text = "This  computer is currently protected by Selsarex Save and Restore.  All recommende" +
                "d drives, files and folders are being backed up on a regular schedule.";
            this.m_lblStatusText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_lblStatusText_LinkClicked);
            // 
            // pnlStatusTextArea
            // 
            this.pnlStatusTextArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlStatusTextArea.BackColor = System.Drawing.Color.Transparent;
            this.pnlStatusTextArea.Location = new System.Drawing.Point(1, 0);
            this.pnlStatusTextArea.Name = "pnlStatusTextArea";
            this.pnlStatusTextArea.Size = new System.Drawing.Size(370, 255);
            this.pnlStatusTextArea.TabIndex = 1;
            // 
            // PaneSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "Recovery Point Schedule";
            this.Name = "PaneSchedule";
            this.Size = new System.Drawing.Size(658, 283);
            this.ContentPanel.ResumeLayout(false);
            this.clientPanel.ResumeLayout(false);
            this.pnlIconArea.ResumeLayout(false);
            this.pnlStatusTextAreaBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    } // end of class PaneSchedule

	/// <summary>
	/// Holds a display name with its frequency value. ToString returns the name, so anything
	/// showing the object as text shows that name.
	/// </summary>
	class ConsolidateFrequency : Object
	{
		private VProObj.eCONSOLIDATE_FREQUENCY	m_eFrequency;
		private string							m_sName;

		public ConsolidateFrequency(string name, VProObj.eCONSOLIDATE_FREQUENCY frequency )
		{
			m_sName = name;
			m_eFrequency = frequency;
		}

		public VProObj.eCONSOLIDATE_FREQUENCY Frequency
		{
			get { return m_eFrequency; }
		}

		public override string ToString()
		{
			return m_sName;
		}
	} // end of class ConsolidateFrequency

} // end of namespace VPro.GaldaLia
