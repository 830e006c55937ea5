/*
 * A settings page for the SNMP trap notification handler. On Load it fetches the handler from the
 * protector and turns the handler's type and priority bit filters into three checkboxes, a
 * minimum-priority combo box and a version radio pair. Any edit tells the parent dialog the data
 * changed. Apply writes the controls back into the same handler object, stores it, then sends a
 * test notification. Small item classes pair a display string with an enum value so combo boxes
 * can show and return them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using UI.Forms;
using VPro.GaldaLia.Resources;
using VProAuto;
using System.Drawing;

namespace VPro.GaldaLia
{
	public class RADPageOptionsNotSNMP : RandomAccessDialogPage
	{
		/// <summary>
		/// Key used both to fetch the handler in Load and to store it in Apply.
		/// </summary>
		private const string CLSID_NOTIFY_HANDLER_SNMP_TRAPS = 
			"{439FC729-7E5C-4038-A1E4-09F33307AF62}";

		/// <summary>
		/// Set only at the end of Load, so change events raised while Load fills the controls do
		/// not mark the page changed; Apply also does nothing until it is set.
		/// </summary>
		private	bool			initialized	= false;
		private	IProtectorAuto	protector	= null;
		private VProConnection	vproConn;
		/// <summary>
		/// Fetched in Load, changed in place and written back in Apply.
		/// </summary>
		protected NotifyHandler.INotifyHandler m_Handler = null;
		private NotificationPriorityItem	m_npiHigh;
		private NotificationPriorityItem	m_npiMedium;
		private NotificationPriorityItem	m_npiLow;
		private NotificationPriorityItem	m_npiNone;
		private IContainer components = null;
		private Label m_lblSNMPVersion;
		private RadioButton m_rbVersion1;
		private RadioButton m_rbVersion2;
		private GroupBox m_gbPriorityLevel;
		private CheckBox m_checkErrors;
		private CheckBox m_checkWarnings;
		private CheckBox m_checkInformation;
		private Label m_labelPriority;
		private ComboBox m_cbPriority;
		/// <summary>
		/// Checkbox states saved when the priority is switched to None and restored when it is
		/// switched away; all three start true.
		/// </summary>
		private bool m_bErrorCheck = true;
		private bool m_bWarningCheck = true;
		private bool m_bInfoCheck = true;

		public RADPageOptionsNotSNMP(VProConnection conn)
		{
			// Must run before LoadStrings, which sets the text of the controls created here.
			InitializeComponent();

			vproConn = conn;

			protector		= conn.Protector;

			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			PageTitle		= StringTable.GetString("SHORT_NAME_SNMP_TRAPS");
			PageGroup		= StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");
			HeaderTitle		= StringTable.GetString("SHORT_NAME_SNMP_TRAPS");
			HeaderDescription	= StringTable.GetString("LABEL_OPTIONS_NOTIFY_SNMP_TRAPS_DESC");

			m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
			m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
			m_checkErrors.Text = StringTable.GetString("LABEL_NOTIFY_ERRORS");
			m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
			m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");

			// Each priority level above None is cumulative: Medium is HIGH|MEDIUM and Low is
			// HIGH|MEDIUM|LOW.
			m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"),
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYNONE);
			m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"),
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYHIGH);
			m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"),
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYHIGH |
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYMEDIUM);
			m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"),
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYHIGH |
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYMEDIUM |
				NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYLOW);
			this.Text				= StringTable.GetString("TITLE_SNMP_TRAPS_PROP");
			m_lblSNMPVersion.Text = StringTable.GetString("LABEL_SNMP_VERSION");
			m_rbVersion1.Text = StringTable.GetString("RB_SNMP_VERSION1");
			m_rbVersion2.Text = StringTable.GetString("RB_SNMP_VERSION2");
		}

		/// <summary>
		/// Reads the stored SNMP trap handler into the controls. initialized is set even after an
		/// error, so later edits still mark the page changed.
		/// </summary>
		private void RADPageOptionsNotSNMP_Load(object sender, EventArgs e)
		{
			// Catch any exceptions in here, to make sure that the 
			// dialog gets opened with *some* information in it.
			try
			{
				// The combo lists levels from broadest to narrowest; selection elsewhere compares
				// items by reference to these fields.
				m_cbPriority.Items.AddRange(new NotificationPriorityItem[] {m_npiLow, m_npiMedium, m_npiHigh, m_npiNone});

				// get the handler and set the controls accordingly
				m_Handler = (NotifyHandler.INotifySNMPTrap)
					protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_SNMP_TRAPS);

				// If no handler is returned, the controls keep their designer states.
				if(null != m_Handler)
				{
					if(null != m_checkErrors)
					{
						// A box is checked only when its type bit is set in the filter.
						m_checkErrors.Checked = (((int)m_Handler.TypeFilter & (int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEERROR) == ((int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEERROR));
					}

					if(null != m_checkWarnings)
					{
						m_checkWarnings.Checked = (((int)m_Handler.TypeFilter & (int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEWARNING) == ((int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEWARNING));
					}
					
					if(null != m_checkInformation)
					{
						m_checkInformation.Checked = (((int)m_Handler.TypeFilter & (int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEINFORMATION) == ((int)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEINFORMATION));
					}

					// The lowest level whose bit is set picks the item, so HIGH|MEDIUM gives
					// Medium, any filter with LOW gives Low, and a filter with none of the three
					// bits gives None.
					if(((int)m_Handler.PriorityFilter & (int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYLOW) == ((int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYLOW))
					{
						m_cbPriority.SelectedItem = m_npiLow;
					}
					else if(((int)m_Handler.PriorityFilter & (int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYMEDIUM) == ((int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYMEDIUM))
					{
						m_cbPriority.SelectedItem = m_npiMedium;
					}
					else if(((int)m_Handler.PriorityFilter & (int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYHIGH) == ((int)NotifyHandler.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYHIGH))
					{
						m_cbPriority.SelectedItem = m_npiHigh;
					}
					else
					{
						m_cbPriority.SelectedItem = m_npiNone;
					}

					// With no type checked nothing would be sent, so the combo is forced to None;
					// this raises OnPriorityChanged, which disables the checkboxes.
					if(!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked &&
						m_cbPriority.SelectedItem != m_npiNone)
					{
						m_cbPriority.SelectedItem = m_npiNone;
					}              
				}

				NotifyHandler.INotifySNMPTrap notifServer = null;
				if(null != m_Handler)
				{
					notifServer = m_Handler as NotifyHandler.INotifySNMPTrap;
				}

				if(null != notifServer)
				{
					// Setting V1 to the inverse keeps exactly one version selected.
					m_rbVersion2.Checked = notifServer.SNMPVersionV2;
					m_rbVersion1.Checked = !m_rbVersion2.Checked;
				}
			}
			catch(Exception ex)
			{
				// Errors are reported but swallowed, so the page still opens with whatever was
				// filled in.
				Result res = new Result("ERR_AGENT_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message,
					VProUtils.MessageFlags.Error);
			}

			initialized = true;
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if(initialized)
			{
				DlgParent.NotifyDataChanged(this);
			}
		}

		/// <summary>
		/// Choosing None saves the checkbox states, clears them and disables them. Choosing any
		/// other level restores the saved states, but only if the boxes were disabled. The Enabled
		/// flag records whether the page was in the None state. Example: Errors and Warnings
		/// checked, switch to None (saved, cleared), then to High (both rechecked).
		/// </summary>
		private void OnPriorityChanged(object sender, EventArgs e)
		{
			bool bEnableTypeChecks = false;

			if(m_cbPriority.SelectedItem as
				NotificationPriorityItem == m_npiNone)
			{
				bEnableTypeChecks = false;
				if(m_checkErrors.Enabled)
				{
					m_bErrorCheck = m_checkErrors.Checked;
					m_bWarningCheck = m_checkWarnings.Checked;
					m_bInfoCheck = m_checkInformation.Checked;

					m_checkErrors.Checked = false;
					m_checkWarnings.Checked = false;
					m_checkInformation.Checked = false;
				}
			}
			else
			{
				bEnableTypeChecks = true;
				if(!m_checkErrors.Enabled)
				{
					m_checkErrors.Checked = m_bErrorCheck;
					m_checkWarnings.Checked = m_bWarningCheck;
					m_checkInformation.Checked = m_bInfoCheck;

				}
			}

			m_checkErrors.Enabled = bEnableTypeChecks;
			m_checkWarnings.Enabled = bEnableTypeChecks;
			m_checkInformation.Enabled = bEnableTypeChecks;

			if(initialized)
			{
				DlgParent.NotifyDataChanged(this);
			}
		}

		/// <summary>
		/// Returns false to stop the dialog on a failed access check, a validation error, a storage
		/// error or a declined test.
		/// </summary>
		public override bool Apply()
		{
			// If Load never ran or failed, m_Handler was never fetched, so there is nothing to
			// write. Returning true lets the dialog's other pages still apply.
			if(!initialized || null == m_Handler)
			{
				return true;
			}

			// Apply stops here with false when this check fails.
			if(!UIMainUtils.CheckControlAccess(vproConn, null))
			{
				return false;
			}

			// Validate the data
			try
			{		
				// Same rule as in Load: no checked types means priority None.
				if(!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked)
				{
					m_cbPriority.SelectedItem = m_npiNone;
				}

				// With no selected item, the handler's existing priority filter is kept.
				NotificationPriorityItem npi = m_cbPriority.SelectedItem as NotificationPriorityItem;
				if(null != npi)
				{
					m_Handler.PriorityFilter = npi.Priority;
				}

				// Rebuilt from the checkboxes only; for example, Errors plus Information gives
				// ERROR|INFORMATION.
				m_Handler.TypeFilter = (NotifyHandler.ePQ_NOTIFY_TYPE)
				((m_checkErrors.Checked ? (uint)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEERROR : 0) |
					(m_checkWarnings.Checked ? (uint)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEWARNING : 0) |
					(m_checkInformation.Checked ? (uint)NotifyHandler.ePQ_NOTIFY_TYPE.NOTIFY_TYPEINFORMATION : 0));

				NotifyHandler.INotifySNMPTrap notifServer = null;
				if(null != m_Handler)
				{
					notifServer = m_Handler as NotifyHandler.INotifySNMPTrap;
				}

				if(null != notifServer)
				{
					notifServer.SNMPVersionV2 = m_rbVersion2.Checked;
				}
			}
			catch(Exception ex)
			{
				Result res = new Result("ERR_VALIDATING_SETTINGS");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, VProUtils.MessageFlags.Error);

				return false;
			}

			// Write the values to the connection server
			try
			{		
				// Stores the whole handler under the same key it was read from.
				protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_SNMP_TRAPS, m_Handler);
			}
			catch(Exception ex)
			{
				Result res = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(Handle, Text, res, ex.Message, 
					VProUtils.MessageFlags.Error);

				return false;
			}

			// Send a test notification with the new settings
			try
			{
				// Runs after the settings are stored, so a failed test does not undo them.
				protector.Notify(VProAuto.ePQ_NOTIFY_TYPE.NOTIFY_TYPETEST,
					VProAuto.ePQ_NOTIFY_PRIORITY.NOTIFY_PRIORITYTEST, 0,
					StringTable.GetString("NOTIFY_TEST_SUBJECT"),
					StringTable.GetString("NOTIFY_TEST_SOURCE"));
			}
			catch (Exception ex)
			{
				// Yes finishes Apply as a success; No returns false, but the stored settings stay.
				if(DialogResult.Yes != AlertDialog.Show(
					StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS",
					VProUtils.GetErrorMessage(ex.Message, false)),
					Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return false;
				}
			}

			// Cleared only when every step has succeeded or the user accepted a failed test.
			isDirty = false;

			return true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Builds and places the controls. The checkboxes and radio buttons report changes through
		/// OnChanged, the combo through OnPriorityChanged, and the page's Load event runs the
		/// loader.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblSNMPVersion = new System.Windows.Forms.Label();
			this.m_rbVersion1 = new System.Windows.Forms.RadioButton();
			this.m_rbVersion2 = new System.Windows.Forms.RadioButton();
			this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
			this.m_checkErrors = new System.Windows.Forms.CheckBox();
			this.m_checkWarnings = new System.Windows.Forms.CheckBox();
			this.m_checkInformation = new System.Windows.Forms.CheckBox();
			this.m_labelPriority = new System.Windows.Forms.Label();
			this.m_cbPriority = new System.Windows.Forms.ComboBox();
			this.m_gbPriorityLevel.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblSNMPVersion
			// 
			this.m_lblSNMPVersion.AutoSize = true;
			this.m_lblSNMPVersion.Location = new System.Drawing.Point(7, 166);
			this.m_lblSNMPVersion.Name = "m_lblSNMPVersion";
			this.m_lblSNMPVersion.Size = new System.Drawing.Size(131, 14);
			this.m_lblSNMPVersion.TabIndex = 10;
			this.m_lblSNMPVersion.Text = "*SNMP Version for Traps:";
			// 
			// m_rbVersion1
			// 
			this.m_rbVersion1.AutoSize = true;
			this.m_rbVersion1.Location = new System.Drawing.Point(7, 183);
			this.m_rbVersion1.Name = "m_rbVersion1";
			this.m_rbVersion1.Size = new System.Drawing.Size(43, 18);
			this.m_rbVersion1.TabIndex = 11;
			this.m_rbVersion1.Text = "*V1";
			this.m_rbVersion1.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_rbVersion2
			// 
			this.m_rbVersion2.AutoSize = true;
			this.m_rbVersion2.Location = new System.Drawing.Point(7, 208);
			this.m_rbVersion2.Name = "m_rbVersion2";
			this.m_rbVersion2.Size = new System.Drawing.Size(43, 18);
			this.m_rbVersion2.TabIndex = 12;
			this.m_rbVersion2.Text = "*V2";
			this.m_rbVersion2.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_gbPriorityLevel
			// 
			this.m_gbPriorityLevel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
			this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
			this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
			this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
			this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
			this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
			this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
			this.m_gbPriorityLevel.TabIndex = 19;
			this.m_gbPriorityLevel.TabStop = false;
			this.m_gbPriorityLevel.Text = "*Priority Level";
			// 
			// m_checkErrors
			// 
			this.m_checkErrors.AutoSize = true;
			this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
			this.m_checkErrors.Name = "m_checkErrors";
			this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
			this.m_checkErrors.TabIndex = 7;
			this.m_checkErrors.Text = "*Errors";
			this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_checkWarnings
			// 
			this.m_checkWarnings.AutoSize = true;
			this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
			this.m_checkWarnings.Name = "m_checkWarnings";
			this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
			this.m_checkWarnings.TabIndex = 8;
			this.m_checkWarnings.Text = "*Warnings";
			this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_checkInformation
			// 
			this.m_checkInformation.AutoSize = true;
			this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
			this.m_checkInformation.Name = "m_checkInformation";
			this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
			this.m_checkInformation.TabIndex = 9;
			this.m_checkInformation.Text = "*Information";
			this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_labelPriority
			// 
			this.m_labelPriority.AutoSize = true;
			this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
			this.m_labelPriority.Name = "m_labelPriority";
			this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
			this.m_labelPriority.TabIndex = 5;
			this.m_labelPriority.Text = "*Minimum priority level:";
			// 
			// m_cbPriority
			// 
			this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbPriority.FormattingEnabled = true;
			this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
			this.m_cbPriority.Name = "m_cbPriority";
			this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
			this.m_cbPriority.TabIndex = 6;
			this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
			// 
			// RADPageOptionsNotSNMP
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_gbPriorityLevel);
			this.Controls.Add(this.m_rbVersion2);
			this.Controls.Add(this.m_rbVersion1);
			this.Controls.Add(this.m_lblSNMPVersion);
			this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_SNMP_TRAPS_DESC";
			this.HeaderTitle = "SHORT_NAME_SNMP_TRAPS";
			this.Name = "RADPageOptionsNotSNMP";
			this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
			this.PageTitle = "SHORT_NAME_SNMP_TRAPS";
			this.Size = new System.Drawing.Size(340, 278);
			this.Load += new System.EventHandler(this.RADPageOptionsNotSNMP_Load);
			this.m_gbPriorityLevel.ResumeLayout(false);
			this.m_gbPriorityLevel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Combo box entry. ToString supplies the shown text and Priority the filter mask written by
	/// Apply.
	/// </summary>
	internal class NotificationPriorityItem
	{
		private string m_sText;
		private NotifyHandler.ePQ_NOTIFY_PRIORITY	m_Priority;

		public NotificationPriorityItem(
			string text, NotifyHandler.ePQ_NOTIFY_PRIORITY priority)
		{
			m_sText = text;
			m_Priority = priority;
		}

		public NotifyHandler.ePQ_NOTIFY_PRIORITY Priority
		{
			get 
			{ 
				return m_Priority;
			}
		}

		override public string ToString()
		{
			return m_sText;
		}
	}

	/// <summary>
	/// Pairs a display label with an SMTP authentication mechanism; ToString gives the label a list
	/// control shows.
	/// </summary>
	internal class SMTPAuthenticationItem
	{
		private string m_sText;
		private NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION m_Mechanism;

		public SMTPAuthenticationItem(
			string text, NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION mechanism)
		{
			m_sText = text;
			m_Mechanism = mechanism;
		}

		public NotifyHandler.ePQ_NOTIFY_SMTP_AUTHENTICATION Mechanism
		{
			get 
			{ 
				return m_Mechanism;
			}
		}

		override public string ToString()
		{
			return m_sText;
		}
	}

	/// <summary>
	/// Pairs a display label with an encryption type; ToString gives the label a list control
	/// shows.
	/// </summary>
	internal class SMTPEncryptionItem
	{
		private string m_sText;
		private NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE m_eMechanism;

		public SMTPEncryptionItem(
			string text, NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE mechanism)
		{
			m_sText = text;
			m_eMechanism = mechanism;
		}

		public NotifyHandler.ePQ_NOTIFY_ENCRYPTION_TYPE Mechanism
		{
			get 
			{ 
				return m_eMechanism;
			}
		}

		override public string ToString()
		{
			return m_sText;
		}
	}
}
