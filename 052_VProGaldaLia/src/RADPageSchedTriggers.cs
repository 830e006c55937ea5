/*
 * Edits the event triggers of an image job, meaning the monitors for user logon, logoff,
 * application install, data added to a drive and the launch of chosen programs. The Load handler
 * copies the job's EventMonitors into the check boxes and ApplicationsList, then sets
 * m_bInitialized. Apply turns the check boxes into a new monitor list in m_alMonitors without
 * touching the job. SetDetails later writes that list to the job. Apply does nothing until the
 * page has loaded, and SetDetails does nothing until Apply has built a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	//---------------------------
	// class TimeBetweenItem
	//---------------------------
	internal class TimeBetweenItem
	{
		private string text;
		private int minutesBetween;
		
		public TimeBetweenItem(string _text, int _minutesBetween)
		{
			text = _text;
			minutesBetween = _minutesBetween;
		}
		/// <summary>
		/// Returns only the label, so a list control that shows items through ToString displays the
		/// text and not the minutes.
		/// </summary>
		public override string ToString()
		{
			return text;
		}
		public int MinutesBetween
		{
			get { return minutesBetween; }
		}
	}

	// ---------------------------------------------
	//  class RADPageSchedTriggers
	// ---------------------------------------------
	public partial class RADPageSchedTriggers : UI.Forms.RandomAccessDialogPage
	{
		public const string EVENT_MONITOR_APPLICATION_INSTALLATION = "EventApplicationInstallation";
		public const string EVENT_MONITOR_DRIVE_CHANGE = "EventDriveChange";
		public const string EVENT_MONITOR_USER_LOGON = "EventUserLogon";
		public const string EVENT_MONITOR_USER_LOGOFF = "EventUserLogoff";
		public const string EVENT_MONITOR_OUTBREAKALERT = "EventOutbreakAlert";
		public const string EVENT_MONITOR_APPLICATION = "EventApplication";
		public const string NETWORKSHARE_PATH = "\\\\";
		
		/// <summary>
		/// Stays null until Apply succeeds after load, and SetDetails skips the job while it is
		/// null.
		/// </summary>
		private ArrayList m_alMonitors;
		/// <summary>
		/// Set at the very end of the Load handler, so the check box changes made while loading do
		/// not call NotifyDataChanged, and Apply stays a no-op before then.
		/// </summary>
		private bool m_bInitialized;
		private VProConnection m_Connection;
		private VProAuto.IProtectorAuto m_Protector;
		private VProObj.ImageJob m_ImageJob;
		private Form parentForm;
		/// <summary>
		/// True when the job already held an AppDetectMonitor, which stops
		/// m_cbApplication_CheckedChanged from seeding the default program list.
		/// </summary>
		private bool m_bAppEventMonitor = false;
        /// <summary>
        /// Program names for the AppDetectMonitor; filled on load or from defaults, and replaced by
        /// the list from the Select dialog.
        /// </summary>
        List<string> ApplicationsList = new List<string>();
		/// <summary>
		/// Filled only by the Select dialog, and used only to decide whether anything changed.
		/// </summary>
		List<string> AddedApplicationsList = new List<string>();
        List<string> RemovedApplicationsList = new List<string>();

		/// <summary>
		/// conn may be null, in which case m_Protector stays null.
		/// </summary>
		public RADPageSchedTriggers(Form parentFrm, VProConnection conn, VProObj.ImageJob ij)
		{
			InitializeComponent();

			parentForm			= parentFrm;
			m_ImageJob			= ij;
			m_Connection		= conn;
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }
            LoadStrings();
		}


		#region Strings

		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Replaces the designer's placeholder texts with strings from the string table.
		/// </summary>
		private void LoadStrings()
		{
			// page titles
			PageTitle				= Resources.StringTable.GetString("TAB_GENERAL");
			PageGroup				= Resources.StringTable.GetString("TITLE_EVENT_TRIGGERS");
			HeaderTitle				= Resources.StringTable.GetString("TAB_GENERAL");
			HeaderDescription		= Resources.StringTable.GetString("UIM_TAB_MSG_TRIGGERS");

			// details 
			m_lTriggerDesc.Text	    = Resources.StringTable.GetString("UIM_MSG_TRIGGERS_DESC");
			m_cbUserLogon.Text	    = Resources.StringTable.GetString("UIM_MSG_TRIGGER_LOGON");
			m_cbUserLogoff.Text		= Resources.StringTable.GetString("UIM_MSG_TRIGGER_LOGOFF");
			m_cbApplicationInstall.Text = Resources.StringTable.GetString("UIM_MSG_TRIGGER_APPLICATION_INSTALLATION");
            m_cbApplication.Text = Resources.StringTable.GetString("UIM_MSG_TRIGGER_APPLICATION");
			m_cbDriveChanges.Text	= Resources.StringTable.GetString("CB_CREATEJOB_EVENTS_DRIVECHANGES");
			m_lMegaBytes.Text		= Resources.StringTable.GetString("MSG_MEGABYTES");
            m_btnSelect.Text = Resources.StringTable.GetString("BUTTON_APPLICATION");
            m_lblNoApplications.Text = Resources.StringTable.GetString("MSG_NO_APPS_SELECTED");
            var aligner = new UI.Controls.ControlAligner
            {
                Padding = 7,
            };
            // Added only after both texts are set, so the aligner works from the final text.
            aligner.AddControls(m_btnSelect, m_lblNoApplications);
            aligner.LayoutColumn2(false);
		}
		#endregion

		#region Public methods

		public override bool Apply()
		{
			// Before load, returns success without building a list, so SetDetails later leaves the
			// job's monitors as they are.
			if (!m_bInitialized)
			{
				return true;
			}

			try
			{
				// Create the triggers
				ArrayList alMonitors = new ArrayList();

				if (m_cbUserLogon.Checked)
				{
					EventMonitors.UserLogonMonitor UserLogon = new EventMonitors.UserLogonMonitor();
					UserLogon.Delay = 10;
					alMonitors.Add(UserLogon);
				}
				if (m_cbUserLogoff.Checked)
				{
					EventMonitors.UserLogoffMonitor UserLogoff = new EventMonitors.UserLogoffMonitor();
					alMonitors.Add(UserLogoff);
				}
				if (m_cbDriveChanges.Checked)
				{
					// if nothing entered, set to minimum (outside edit check)
					if (m_udMaxChanges.Value < m_udMaxChanges.Minimum || m_udMaxChanges.Text.Length == 0)
					{
						m_udMaxChanges.Value = m_udMaxChanges.Minimum;
					}
					else
					{
						// if something bigger entered, set to maximum
						if (m_udMaxChanges.Value > m_udMaxChanges.Maximum)
						{
							m_udMaxChanges.Value = m_udMaxChanges.Maximum;
						}
					}
					// After clamping, the value lies in 10..99999, so the cast to uint below
					// cannot go negative.
					int nMaxChanges = Convert.ToInt32(m_udMaxChanges.Value);
					EventMonitors.DriveChangesMonitor DriveChanges = new EventMonitors.DriveChangesMonitor();
					DriveChanges.ChangeLimitMB = (uint)nMaxChanges;

					// Each volume name of the job is looked up on the connection, and its mount
					// point becomes one drive entry of the monitor.
					ArrayList alVolumes = new ArrayList();
					foreach (string strVolumeName in m_ImageJob.Volumes as object[])
					{
						VProObj.Volume objVolume = m_Connection.GetVolume(strVolumeName);
						alVolumes.Add(objVolume.MountPoint);
					}
					DriveChanges.DriveLetters = alVolumes.ToArray();
					alMonitors.Add(DriveChanges);
				}
                if (m_cbApplicationInstall.Checked)
                {
                    EventMonitors.AppInstallMonitor ApplicationInstall = new EventMonitors.AppInstallMonitor();
                    alMonitors.Add(ApplicationInstall);
                }
                if (m_cbApplication.Checked)
                {
                    EventMonitors.AppDetectMonitor ApplicationEvent = new EventMonitors.AppDetectMonitor();
                    // If the box is checked but the list is empty, no monitor is added, so the
                    // trigger is dropped from the job.
                    if (ApplicationsList.Count > 0)
                    {
                        foreach (string app in ApplicationsList)
                        {
                            ApplicationEvent.AddApplication(app);
                        }
                        alMonitors.Add(ApplicationEvent);
                    }
                }

				// copy monitors to member variable, which will be applied when exiting UIM dialog
				m_alMonitors = alMonitors;
			}
			catch (Exception ex)
			{
				// Any failure while building leaves m_alMonitors as it was and returns false.
				Result result = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			return true;
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// Shows the job's event monitors in the check boxes: the drive change limit and the
		/// watched programs come from their monitors.
		/// </summary>
		private void RADPageSchedTriggers_Load(object sender, EventArgs e)
		{
			// A null job, or monitors that are not an object array, count as no monitors.
			object[] aoEventMonitors = m_ImageJob == null ? null : m_ImageJob.EventMonitors as object[];
			foreach (object o in aoEventMonitors ?? new object[0])
			{
				if (o is EventMonitors.UserLogonMonitor)
					m_cbUserLogon.Checked = true;
				else if (o is EventMonitors.UserLogoffMonitor)
					m_cbUserLogoff.Checked = true;
				else if (o is EventMonitors.AppInstallMonitor)
					m_cbApplicationInstall.Checked = true;
				else if (o is EventMonitors.DriveChangesMonitor)
				{
					m_cbDriveChanges.Checked = true;
					// Clamped because a NumericUpDown throws when Value is set outside
					// Minimum..Maximum; a stored 5 shows as 10, and 200000 shows as 99999.
					m_udMaxChanges.Value = Math.Min(m_udMaxChanges.Maximum, Math.Max(m_udMaxChanges.Minimum, ((EventMonitors.DriveChangesMonitor)o).ChangeLimitMB));
				}
				else if (o is EventMonitors.AppDetectMonitor)
				{
					// Set before Checked below, because checking fires
					// m_cbApplication_CheckedChanged, which would otherwise seed defaults. If the
					// job holds several such monitors, their lists are appended together.
					m_bAppEventMonitor = true;
					foreach (object app in ((EventMonitors.AppDetectMonitor)o).ApplicationList ?? new object[0])
						ApplicationsList.Add(Convert.ToString(app));
					m_cbApplication.Checked = true;
				}
			}
			// Set here as well, because the change handlers do not fire for boxes that stay
			// unchecked.
			m_udMaxChanges.Enabled = m_cbDriveChanges.Checked;
			m_btnSelect.Enabled = m_cbApplication.Checked;
			m_lblNoApplications.Visible = m_cbApplication.Checked && ApplicationsList.Count < 1;
			m_bInitialized = true;
		}

		/// <summary>
		/// Reports a change to the parent dialog only after loading, but keeps the up-down enabled
		/// state in step with its check box in every case.
		/// </summary>
		private void OnChanged(object sender, EventArgs e)
		{
			
			if (m_bInitialized)
			{
				DlgParent.NotifyDataChanged(this);
			}

			m_udMaxChanges.Enabled = m_cbDriveChanges.Checked;		
            
		}

		private void m_cbDriveChanges_CheckedChanged(object sender, EventArgs e)
		{
			if (m_cbDriveChanges.Checked )
			{
				m_udMaxChanges.Enabled = true;
			}
			else
			{
				m_udMaxChanges.Enabled = false;
			}
		}

		private void m_udMaxChanges_KeyPress(object sender, KeyPressEventArgs e)
		{
			// if number, only allow 5 chars
			if (Char.IsDigit(e.KeyChar))
			{
				// Once the text has 5 characters, another digit is dropped; for example, "12345"
				// plus "6" stays "12345".
				if (m_udMaxChanges.Text.Length >= 5)
				{
					e.Handled = true;
				}
			}
				// if not a control, disable adding it
			else if (!Char.IsControl(e.KeyChar))
			{
				// Letters and symbols are dropped, while control keys such as Backspace still
				// pass.
				e.Handled = true;
			}
		}
		#endregion

        private void m_cbApplication_CheckedChanged(object sender, EventArgs e)
        {
            if (m_cbApplication.Checked )
            {
                // Seeds the list with the default programs from a new AppDetectMonitor only on the
                // first check of a job that had no such monitor and only while the list is empty.
                // Unchecking keeps the list, so checking again reuses it.
                if (!(m_bAppEventMonitor) && (ApplicationsList.Count < 1))
                {
                    EventMonitors.AppDetectMonitor appDetectMonitor = new EventMonitors.AppDetectMonitor();	//create new monitor to check default app list
                    foreach (string app in (Array)(appDetectMonitor.ApplicationList))
                    {
                        ApplicationsList.Add(app);
                    }
                    
                }
                
                m_btnSelect.Enabled = true;
                if (ApplicationsList.Count < 1)
                {
                    m_lblNoApplications.Visible = true;
                }
                else
                {
                    m_lblNoApplications.Visible = false;
                }
            }
            else
            {
                // Unchecking hides the label but does not clear ApplicationsList.
                m_btnSelect.Enabled = false;
                m_lblNoApplications.Visible = false;
            }

            OnChanged(sender, e);
        }

        private void m_btnSelect_Click(object sender, EventArgs e)
        {
            // The dialog is given the current list and returns a new list, plus what was added and
            // removed.
            DlgJobIncEventPrograms programsDlg = new DlgJobIncEventPrograms(ApplicationsList);
            
            programsDlg.ShowDialog();
            if (programsDlg.DialogResult == DialogResult.OK)
            {
				//Get Added Applications and Removed Applications
				AddedApplicationsList=programsDlg.NewApplications;
				RemovedApplicationsList = programsDlg.RemovedApplications;
                ApplicationsList.Clear();
                ApplicationsList = programsDlg.Applications;
				// An OK with nothing added or removed does not mark the page changed, although the
				// list is still replaced.
				if(AddedApplicationsList.Count > 0 || RemovedApplicationsList.Count > 0)
				{
					if (m_bInitialized)
					{
						DlgParent.NotifyDataChanged(this);
					}
				}
                if (ApplicationsList.Count < 1)
                {
                    m_lblNoApplications.Visible = true;
                }
                else
                {
                    m_lblNoApplications.Visible = false;
                }
            }
        }

		// public functions
		public void SetDetails()
		{
			// apply triggers, which will get the monitor list
			if (m_alMonitors != null)
			{
				// The page has no check box for a PushButtonBackupMonitor, so the first one in the
				// job's current list is carried into the new list before it replaces the job's
				// monitors.
				object[] aoEventMonitors = (object[])m_ImageJob.EventMonitors;
				if (aoEventMonitors != null)
				{
					foreach (Object o in aoEventMonitors)
					{
						if (o is EventMonitors.PushButtonBackupMonitor)
						{
							m_alMonitors.Add(o);
							break;
						}
					}
				}
				m_ImageJob.EventMonitors = m_alMonitors.ToArray();
			}
		}
	}
}
