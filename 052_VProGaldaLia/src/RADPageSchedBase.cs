/*
 * Builds a wizard page where the user picks how often a new base backup task repeats (no schedule,
 * once, weekly or monthly, plus quarterly, half-yearly and yearly in the full mode), optionally
 * with per-day details and a distribution window in minutes. The constructor fills the combo box
 * for one of two modes. The Load handler reads the image job's existing task or base interval into
 * the controls. Each control change refreshes a read-only summary through UpdateSummaryText. Apply
 * turns the controls into a new task and image type kept in fields, and SetDetails then writes
 * them into the image job, so Apply must run before SetDetails.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using UI.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
	/// <exclude />
	public class RADPageSchedBase : RandomAccessDialogPage
	{
		#region Private Data
		/// <summary>
		/// Task built by the last successful Apply, or null when no schedule was chosen; it reaches
		/// the image job only through SetDetails.
		/// </summary>
		VProScheduler.Task m_BaseTask;
		/// <summary>
		/// Image type written back by SetDetails; it starts as the job's type, and Apply switches
		/// it between agent and incremental for job types other than manual and none.
		/// </summary>
		VProObj.eIMAGE_TYPE	m_Type;
		/// <summary>
		/// False until the Load handler finishes; while false, Apply returns true without building
		/// a task, and neither change notification nor the summary update runs.
		/// </summary>
		bool m_bInitialized = false;
		VProAuto.IProtectorAuto m_Protector;
		VProObj.ImageJob m_ImageJob;
		/// <summary>
		/// When true, the combo offers only no schedule, weekly, monthly and once, and the details
		/// check box is forced on and hidden.
		/// </summary>
		bool m_bBaseOnly;
		bool m_bSaveImageJob;
		/// <summary>
		/// Gates whether the distribute label and spin box can be shown at all.
		/// </summary>
		bool m_bLSRM;

		Form parentForm;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label m_lblStartNewBase;
		public System.Windows.Forms.ComboBox m_cbxBase;
		public System.Windows.Forms.CheckBox m_ckbxDetails;
		private System.Windows.Forms.Panel m_pnlBaseSched;
		private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
		private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
		private UCtrlBaseSchedOnce m_uctBaseSchedOnce;
		private System.Windows.Forms.Label m_lblDistribute;
		private System.Windows.Forms.NumericUpDown m_nudDistribute;
		private UI.Controls.SymButton m_btnSetDefault;
		private System.Windows.Forms.TextBox m_tbScheduleSummary;
		#endregion

		#region Constants

		/// <summary>
		/// The combo entries are these localized texts, and every branch below picks its case by
		/// comparing the selected item's text with them, so each text must differ from the others.
		/// </summary>
		string m_sCOB_NO_SCHEDULE =		Resources.StringTable.GetString("MSG_NO_SCHEDULE");
		string m_sCOB_ONCE =			Resources.StringTable.GetString("UIM_GROUP_ONCE");
		string m_sCOB_WEEKLY =			Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
		string m_sCOB_MONTHLY =			Resources.StringTable.GetString("UIM_GROUP_MONTHLY");
		string m_sCOB_QUARTERLY =		Resources.StringTable.GetString("UIM_GROUP_QUARTERLY");
		string m_sCOB_HALFYEARLY =		Resources.StringTable.GetString("UIM_GROUP_HALFYEARLY");
		string m_sCOB_YEARLY =			Resources.StringTable.GetString("UIM_GROUP_YEARLY");

		#endregion

		#region Publics

		public RADPageSchedBase(Form parentFrm, VProAuto.IProtectorAuto protector, VProObj.ImageJob ij, bool bBaseOnly, bool bLSRM, bool bSaveImageJob)
		{
			InitializeComponent();
			parentForm = parentFrm;
			m_ImageJob = ij;
			m_Protector = protector;
			m_bBaseOnly = bBaseOnly;
			m_bLSRM = bLSRM;
			m_bSaveImageJob = bSaveImageJob;

			// Captured here so that SetDetails writes back the job's own type when Apply does not
			// change it.
			m_Type = m_ImageJob.Type;

			if (!bLSRM)
			{
				m_lblDistribute.Visible = false;
				m_nudDistribute.Visible = false;
			}

			if (m_bBaseOnly)
			{
				m_cbxBase.Items.Add(	m_sCOB_NO_SCHEDULE);
				m_cbxBase.Items.Add(	m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(	m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(	m_sCOB_ONCE);
				m_ckbxDetails.Checked = true; // always use this option
				m_ckbxDetails.Visible = false; // always use this option
			
				m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_MSG_AUTOMATICALLY_CREATE_POINT");
				m_uctBaseSchedOnce.m_gbSelectDays.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");
				m_uctBaseSchedWeek.m_grpWeeklySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK");
				m_uctBaseSchedMonth.m_grpMonthlySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH");
				m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
				m_uctBaseSchedMonth.SetStartTimeForBaseOnly();
			}
			else
			{
				// In the full mode the group box captions are cleared; the base-only branch above
				// sets its own captions instead.
				m_uctBaseSchedWeek.m_grpWeeklySet.Text = "";
				m_uctBaseSchedMonth.m_grpMonthlySet.Text = "";

				m_cbxBase.Items.Add(	m_sCOB_NO_SCHEDULE);
				m_cbxBase.Items.Add(	m_sCOB_WEEKLY);
				m_cbxBase.Items.Add(	m_sCOB_MONTHLY);
				m_cbxBase.Items.Add(	m_sCOB_QUARTERLY);
				m_cbxBase.Items.Add(	m_sCOB_HALFYEARLY);
				m_cbxBase.Items.Add(	m_sCOB_YEARLY);
				m_ckbxDetails.Visible = true;
			}

			// Both detail controls start disabled; m_cbxBase_SelectedIndexChanged enables the one
			// matching the selection, and only while details is checked.
			m_uctBaseSchedWeek.Enabled = false;
			m_uctBaseSchedMonth.Enabled = false;
			
			// Fires m_cbxBase_SelectedIndexChanged to lay out the controls; m_bInitialized is
			// still false, so no change notification or summary follows.
			m_cbxBase.SelectedIndex = 0;

			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Sets the page and header captions for the chosen mode, then the texts shared by both
		/// modes.
		/// </summary>
		private void LoadStrings()
		{
			if (m_bBaseOnly)
			{
				PageTitle = Resources.StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME"); 
				PageGroup = Resources.StringTable.GetString("TITLE_SCHEDULE");

				HeaderTitle = Resources.StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");
				HeaderDescription = Resources.StringTable.GetString("UIM_TAB_MSG_SCHEDULING");
			}
			else
			{
				PageTitle = Resources.StringTable.GetString("UIM_TAB_TITLE_NEW_SETS"); 
				PageGroup = Resources.StringTable.GetString("TITLE_SCHEDULE");

				HeaderTitle = Resources.StringTable.GetString("UIM_TAB_TITLE_NEW_SETS");
				HeaderDescription = Resources.StringTable.GetString("UIM_TAB_MSG_NEW_SET");

				m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
				m_ckbxDetails.Text = Resources.StringTable.GetString("CB_SCHEDULE_DETAILS");
			}

			m_lblDistribute.Text = Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");
			m_btnSetDefault.Text = Resources.StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE"); 

			// Reading Handle creates the summary box's window if needed, so the message has a
			// target before the page is shown.
			int[] wParams = { 8 };  
			VProUtils.SendMessage(m_tbScheduleSummary.Handle, 203, 1, wParams);

			// ButtonAligner lays out the Set Default button after its text has been replaced.
			ButtonAligner ba = new ButtonAligner();
			ba.AddControl(m_btnSetDefault);
			ba.Layout();
		}

		/// <summary>
		/// Chooses the combo entry from the interval of the job's task, or, for an incremental job
		/// with no task, from IImageJob2.BaseInterval; with neither, no schedule is selected. For
		/// once, weekly and monthly, the matching detail control is also filled from the task.
		/// </summary>
		public void RADPageSchedBase_Load(object sender, EventArgs e)
		{
			VProScheduler.Task t = m_ImageJob.Task as VProScheduler.Task;
			VProScheduler.eINTERVAL toSelect = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;
			bool bHaveBaseInterval = false;

			if (t != null)
			{
				toSelect = t.RepeatInterval;
				bHaveBaseInterval = true;
			}
			else if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_INCREMENTAL) // can only be true if we are interval-based
			{
				VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
				if (ij2 != null)
				{
					// The stored base interval is cast straight back to the scheduler's interval
					// enum; a value that no case below matches leaves the entry chosen in the
					// constructor.
					toSelect = (VProScheduler.eINTERVAL)ij2.BaseInterval;
					bHaveBaseInterval = true;
				}
			}
			if (bHaveBaseInterval == true)
			{
				switch (toSelect)
				{
					case VProScheduler.eINTERVAL.INTERVAL_ONCE:
						m_cbxBase.SelectedItem = m_sCOB_ONCE;
						m_uctBaseSchedOnce.SetTaskProperties(t);
						break;
					case VProScheduler.eINTERVAL.INTERVAL_MONTHLY: //Monthly = 4
						m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
						m_uctBaseSchedMonth.SetTaskProperties(t);
						break;
					case VProScheduler.eINTERVAL.INTERVAL_WEEKLY://Weekly = 3
						m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
						m_uctBaseSchedWeek.SetTaskProperties(t);
						break;
					case VProScheduler.eINTERVAL.INTERVAL_QUARTERLY: //3 months = 6
						m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
						break;
					case VProScheduler.eINTERVAL.INTERVAL_6_MONTHLY: //6 months = 8
						m_cbxBase.SelectedItem = m_sCOB_HALFYEARLY;
						break;
					case VProScheduler.eINTERVAL.INTERVAL_YEARLY: //Yearly = 7
						m_cbxBase.SelectedItem = m_sCOB_YEARLY;
						break;
				}
			}
			else
				m_cbxBase.SelectedItem = m_sCOB_NO_SCHEDULE;

			// An agent job that already has a task opens with details checked, which also re-runs
			// the layout through m_ckbxDetails_CheckedChanged.
			if (!m_bBaseOnly && m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_AGENT && m_ImageJob.Task != null)
			{
				m_ckbxDetails.Checked = true;
			}

			m_cbxBase.Focus();

			// The distribute value is read back only when the job's task exposes IPQTask2.
			VProScheduler.IPQTask2 pqtask = m_ImageJob.Task as VProScheduler.IPQTask2;
			if (pqtask != null)
				m_nudDistribute.Value = pqtask.DistributeBackupMinutes;

			m_tbScheduleSummary.Visible = true;
			// The Set Default button is kept only for jobs whose type is IMAGE_NONE.
			if (m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_NONE)
				m_btnSetDefault.Visible = false;

			// Set last so that the selection changes above did not notify the parent dialog; the
			// summary is then drawn once below.
			m_bInitialized = true;

			UpdateSummaryText ();
		}

		/// <summary>
		/// Builds a fresh task from the controls and stores it with the derived image type; the
		/// image job itself is not touched until SetDetails. Returns false, which keeps the page
		/// open, when nothing or an unknown entry is selected, when a new job (IMAGE_NONE) has
		/// weekly or monthly details with no day picked, or when an exception occurs.
		/// </summary>
		public override bool Apply()
		{
			bool bRet = true;
			try
			{
				if (m_bInitialized == false)
					return true;

				string selected;
				selected = (string)m_cbxBase.SelectedItem;
				if (selected == null || selected.Length == 0)
				{
					AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_GROUPING"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

				VProScheduler.Task PQTask = new VProScheduler.TaskClass();
				PQTask.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
				// Every call starts from a new task stamped with the current UTC time, so a task
				// from an earlier Apply is never reused.
				PQTask.StartDateTime = DateTime.UtcNow;

				if (selected == m_sCOB_NO_SCHEDULE)
				{
					// No schedule stores a null task in m_BaseTask.
					PQTask = null;
				}
				else if (selected == m_sCOB_ONCE)
				{
					bRet = m_uctBaseSchedOnce.GetTaskProperties(ref PQTask);
				}
				else if (selected == m_sCOB_WEEKLY)
				{
					if (m_ckbxDetails.Checked)
					{
						bRet = m_uctBaseSchedWeek.GetTaskProperties(ref PQTask);

						// With details on but no weekday picked, a new job (IMAGE_NONE) is
						// refused, while any other job falls back to a plain weekly interval by
						// unchecking details. That uncheck fires CheckedChanged, which re-runs the
						// layout and notifies the parent.
						if (!m_uctBaseSchedWeek.AnyDaysSelected())
						{
							// allow this, but force an interval
							if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_NONE)
							{
								PQTask = null;
								AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return false;
							}
							else
							{
								m_ckbxDetails.Checked = false;
							}
						}
					}
					// Reached when details was off from the start or when the fallback above
					// cleared it; the task then carries only the interval and repeat day 0.
					if (!m_ckbxDetails.Checked)
					{
						PQTask.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_WEEKLY;
						PQTask.AddRepeatDay(0); // 0 == anyday
					}
				}
				else if (selected == m_sCOB_MONTHLY)
				{
					if (m_ckbxDetails.Checked)
					{
						bRet = m_uctBaseSchedMonth.GetTaskProperties(ref PQTask);

						// Same fallback as weekly, but here bRet is also reset to true, so the
						// fallback counts as success.
						if (!m_uctBaseSchedMonth.AnyDaysSelected())
						{
							// allow this, but force an interval
							if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_NONE)
							{
								PQTask = null;
								AlertDialog.Show(Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								return false;
							}
							else
							{
								m_ckbxDetails.Checked = false;
								bRet = true;
							}
						}

					}
					if (!m_ckbxDetails.Checked)
					{
						PQTask.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;
						PQTask.AddRepeatDay(0); // 0 == anyday
					}
				}
				else if (selected == m_sCOB_QUARTERLY)
				{
					// The longer intervals have no detail control, so details is cleared, which
					// also keeps m_Type below on incremental.
					m_ckbxDetails.Checked = false;
					PQTask.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_QUARTERLY;
					PQTask.AddRepeatDay(0); // 0 == anyday
				}
				else if (selected == m_sCOB_HALFYEARLY)
				{
					m_ckbxDetails.Checked = false;
					PQTask.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_6_MONTHLY;
					PQTask.AddRepeatDay(0); // 0 == anyday
				}
				else if (selected == m_sCOB_YEARLY)
				{
					m_ckbxDetails.Checked = false;
					PQTask.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_YEARLY;
					PQTask.AddRepeatDay(0); // 0 == anyday
				}
				else
				{
					AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return false;
				}

				// For job types other than manual and none, the check box decides the type:
				// checked gives agent and unchecked gives incremental. For example, a weekly
				// selection whose details fell back above yields IMAGE_INCREMENTAL.
				if (m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_MANUAL && m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_NONE)
				{
					m_Type = m_ckbxDetails.Checked ? VProObj.eIMAGE_TYPE.IMAGE_AGENT : VProObj.eIMAGE_TYPE.IMAGE_INCREMENTAL;
				}

				// Only tasks that expose IPQTask2 receive the distribute value, which the spin box
				// limits to 0 through 1440.
				VProScheduler.IPQTask2 pqtask2 = PQTask as VProScheduler.IPQTask2;
				if (pqtask2 != null)
					pqtask2.DistributeBackupMinutes = (UInt32)m_nudDistribute.Value;

				m_BaseTask = PQTask;

			}
			catch (System.Exception ex)
			{
				// Any failure while building the task is reported, and Apply returns false with
				// m_BaseTask left as it was.
				Result r = new Result("ERR_SAVING_SCHEDULE");

				VProUtils.ShowErrorMessage(this.Handle, PageTitle, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			return bRet;
		}

		/// <summary>
		/// Shared handler for the detail controls, the spin box and the combo; it notifies the
		/// parent dialog only after Load and then refreshes the summary.
		/// </summary>
		private void OnChanged(object sender, EventArgs e)
		{
			if (m_bInitialized)
			{
				DlgParent.NotifyDataChanged (this);
			}
			UpdateSummaryText();
		}

		/// <summary>
		/// Toggling details changes which detail control is enabled, so the full layout handler is
		/// reused.
		/// </summary>
		private void m_ckbxDetails_CheckedChanged(object sender, EventArgs e)
		{
			m_cbxBase_SelectedIndexChanged(sender, e);
		}
		#endregion

		#region Privates

		/// <summary>
		/// Moves the detail control for the selection to Top 0 and pushes the others to 300 or 600,
		/// below the 175-pixel panel, so only one shows; that control is enabled only while details
		/// is checked.
		/// </summary>
		private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool bShowDList = true;
			if ((string)m_cbxBase.SelectedItem == m_sCOB_WEEKLY)
			{
				if (!m_bBaseOnly) m_ckbxDetails.Visible = true;
				m_uctBaseSchedWeek.Top = 0;
				m_uctBaseSchedWeek.Enabled = m_ckbxDetails.Checked;
				m_uctBaseSchedMonth.Top = 300;
				m_uctBaseSchedMonth.Enabled = false;
				m_uctBaseSchedOnce.Top = 600;
				m_uctBaseSchedOnce.Enabled = false;

			}
			else if ((string)m_cbxBase.SelectedItem == m_sCOB_MONTHLY)
			{
				if (!m_bBaseOnly) m_ckbxDetails.Visible = true;
				m_uctBaseSchedMonth.Top = 0;
				m_uctBaseSchedMonth.Enabled = m_ckbxDetails.Checked;

				m_uctBaseSchedWeek.Top = 300;
				m_uctBaseSchedWeek.Enabled = false;

				m_uctBaseSchedOnce.Top = 600;
				m_uctBaseSchedOnce.Enabled = false;
			}
			else if ((string)m_cbxBase.SelectedItem == m_sCOB_ONCE)
			{
				if (!m_bBaseOnly) m_ckbxDetails.Visible = true;
				m_uctBaseSchedOnce.Top = 0;
				m_uctBaseSchedOnce.Enabled = m_ckbxDetails.Checked;

				m_uctBaseSchedMonth.Top = 600;
				m_uctBaseSchedMonth.Enabled = false;
				
				m_uctBaseSchedWeek.Top = 300;
				m_uctBaseSchedWeek.Enabled = false;
			}
			else
			{
				// No schedule and the three long intervals hide the details box and disable every
				// detail control.
				m_ckbxDetails.Visible = false;
				m_uctBaseSchedOnce.Top = 300;
				m_uctBaseSchedOnce.Enabled = false;

				m_uctBaseSchedMonth.Top = 300;
				m_uctBaseSchedMonth.Enabled = false;

				m_uctBaseSchedWeek.Top = 600;
				m_uctBaseSchedWeek.Enabled = false;

				bShowDList = false;
			}
			// The distribute controls appear only on LSRM pages, and only when weekly, monthly or
			// once is selected.
			m_lblDistribute.Visible = bShowDList && m_bLSRM;
			m_nudDistribute.Visible = bShowDList && m_bLSRM;

			OnChanged(sender, e);
		}

		#endregion

		#region Public

		/// <summary>
		/// Copies the result of the last Apply into the image job.
		/// </summary>
		public void SetDetails()
		{
			m_ImageJob.Type = m_Type;
			m_ImageJob.Task = m_BaseTask;

			// For an incremental job with a task, the task's interval is also stored as the job's
			// base interval.
			if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_INCREMENTAL && m_BaseTask != null)
			{
				(m_ImageJob as VProObj.IImageJob2).BaseInterval = (UInt32)m_BaseTask.RepeatInterval;
				m_BaseTask.Enabled = false; // int. jobs dont' use this...
			}
		}

		/// <summary>
		/// Task from the last Apply; it is null when no schedule was chosen or before any Apply.
		/// </summary>
		public VProScheduler.Task BaseTask
		{
			get { return m_BaseTask; }
		}

		/// <summary>
		/// Loads the default schedule for the job's type into a new task, selects it through
		/// SetSelectedItem and resets the distribute window to 0.
		/// </summary>
		private void SetDefault_Click(object sender, EventArgs e)
		{
			VProScheduler.Task t = new VProScheduler.TaskClass();
			VProUtils.GetDefaultSchedule(m_ImageJob.Type, null, t, null);

			SetSelectedItem(t.RepeatInterval, t);

			m_nudDistribute.Value = 0;
		}

		/// <summary>
		/// Selects the combo entry for an interval and, for once, weekly and monthly, loads the
		/// task into that detail control; only the once case checks the task for null. An interval
		/// with no case leaves the selection alone.
		/// </summary>
		private void SetSelectedItem(VProScheduler.eINTERVAL baseInterval, VProScheduler.Task baseTask)
		{
			switch (baseInterval)
			{
				case VProScheduler.eINTERVAL.INTERVAL_ONCE:
					m_cbxBase.SelectedItem = m_sCOB_ONCE;
					if (baseTask != null)
						m_uctBaseSchedOnce.SetTaskProperties(baseTask);
					break;
				case VProScheduler.eINTERVAL.INTERVAL_MONTHLY: //Monthly = 4
					m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
					m_uctBaseSchedMonth.SetTaskProperties(baseTask);
					break;
				case VProScheduler.eINTERVAL.INTERVAL_WEEKLY://Weekly = 3
					m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
					m_uctBaseSchedWeek.SetTaskProperties(baseTask);
					break;
				case VProScheduler.eINTERVAL.INTERVAL_QUARTERLY: //3 months = 6
					m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
					break;
				case VProScheduler.eINTERVAL.INTERVAL_6_MONTHLY: //6 months = 8
					m_cbxBase.SelectedItem = m_sCOB_HALFYEARLY;
					break;
				case VProScheduler.eINTERVAL.INTERVAL_YEARLY: //Yearly = 7
					m_cbxBase.SelectedItem = m_sCOB_YEARLY;
					break;
				default:
					break;
			}
		}
		#endregion

		/// <summary>
		/// A change to the distribute minutes counts as a page change like any other control.
		/// </summary>
		private void m_nudDistribute_ValueChanged(object sender, EventArgs e)
		{
			OnChanged(sender,e);
		}

		#region Private

		/// <summary>
		/// Rebuilds a throwaway task with the same rules as Apply, without alerts and without
		/// touching the check box, and shows its summary. A local flag plays the part of unchecking
		/// details: for example, weekly with no days on an existing job is summarized as
		/// incremental weekly.
		/// </summary>
		private void UpdateSummaryText()
		{
			if (!m_bInitialized)
				return;

			VProScheduler.Task t = new VProScheduler.TaskClass();
			t.StartDateTime = DateTime.UtcNow;

			bool bTaskLikeSpecified = m_ckbxDetails.Checked;

			string cbsel = (string)m_cbxBase.SelectedItem;

			if (cbsel == m_sCOB_NO_SCHEDULE)
			{
				t = null;
			}
			else if (cbsel == m_sCOB_ONCE)
			{
				m_uctBaseSchedOnce.GetTaskProperties(ref t);
			}
			else if (cbsel == m_sCOB_WEEKLY)
			{
				if (m_ckbxDetails.Checked)
				{
					m_uctBaseSchedWeek.GetTaskProperties(ref t);

					if (!m_uctBaseSchedWeek.AnyDaysSelected())
						if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_NONE)
						{
							t = null;
						}
						else
							bTaskLikeSpecified = false;
				}
				if (!bTaskLikeSpecified)
				{
					t.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_WEEKLY;
					t.AddRepeatDay(0); // 0 == anyday
				}
			}
			else if (cbsel == m_sCOB_MONTHLY)
			{
				if (m_ckbxDetails.Checked)
				{
					// Here the monthly fallback keys on GetTaskProperties returning false rather
					// than on AnyDaysSelected.
					if (!m_uctBaseSchedMonth.GetTaskProperties(ref t))
					{
						if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_NONE)
							t = null;
						else
							bTaskLikeSpecified = false;
					}
				}
				if (!bTaskLikeSpecified)
				{
					t.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;
					t.AddRepeatDay(0); // 0 == anyday
				}
			}
			else if (cbsel == m_sCOB_QUARTERLY)
			{
				bTaskLikeSpecified = false;
				t.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_QUARTERLY;
				t.AddRepeatDay(0); // 0 == anyday
			}
			else if (cbsel == m_sCOB_HALFYEARLY)
			{
				bTaskLikeSpecified = false;
				t.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_6_MONTHLY;
				t.AddRepeatDay(0); // 0 == anyday
			}
			else if (cbsel == m_sCOB_YEARLY)
			{
				bTaskLikeSpecified = false;
				t.RepeatInterval = VProScheduler.eINTERVAL.INTERVAL_YEARLY;
				t.AddRepeatDay(0); // 0 == anyday
			}

			VProObj.eIMAGE_TYPE imgType = m_ImageJob.Type;
			if (m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_MANUAL && m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_NONE)
				imgType = bTaskLikeSpecified ? VProObj.eIMAGE_TYPE.IMAGE_AGENT : VProObj.eIMAGE_TYPE.IMAGE_INCREMENTAL;

			// The interval argument is always INTERVAL_MONTHLY; the task t, which may be null,
			// carries the chosen schedule.
			string sum = VProUtils.GetScheduleSummaryText(imgType, VProScheduler.eINTERVAL.INTERVAL_MONTHLY, t, true, null, false, null);
			m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(sum);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblStartNewBase = new System.Windows.Forms.Label();
			this.m_cbxBase = new System.Windows.Forms.ComboBox();
			this.m_ckbxDetails = new System.Windows.Forms.CheckBox();
			this.m_pnlBaseSched = new System.Windows.Forms.Panel();
			this.m_uctBaseSchedOnce = new UCtrlBaseSchedOnce();
			this.m_uctBaseSchedMonth = new UCtrlBaseSchedMonth();
			this.m_uctBaseSchedWeek = new UCtrlBaseSchedWeek();
			this.m_lblDistribute = new System.Windows.Forms.Label();
			this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
			this.m_btnSetDefault = new UI.Controls.SymButton();
			this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
			this.m_pnlBaseSched.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblStartNewBase
			// 
			this.m_lblStartNewBase.AutoSize = true;
			this.m_lblStartNewBase.Location = new System.Drawing.Point(14, 14);
			this.m_lblStartNewBase.Name = "m_lblStartNewBase";
			this.m_lblStartNewBase.Size = new System.Drawing.Size(162, 14);
			this.m_lblStartNewBase.TabIndex = 20;
			this.m_lblStartNewBase.Text = "*Start a new recovery point set:";
			// 
			// m_cbxBase
			// 
			this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxBase.FormattingEnabled = true;
			this.m_cbxBase.Location = new System.Drawing.Point(14, 32);
			this.m_cbxBase.Name = "m_cbxBase";
			this.m_cbxBase.Size = new System.Drawing.Size(180, 22);
			this.m_cbxBase.TabIndex = 21;
			this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
			// 
			// m_ckbxDetails
			// 
			this.m_ckbxDetails.AutoSize = true;
			this.m_ckbxDetails.Location = new System.Drawing.Point(7, 0);
			this.m_ckbxDetails.Name = "m_ckbxDetails";
			this.m_ckbxDetails.Size = new System.Drawing.Size(148, 18);
			this.m_ckbxDetails.TabIndex = 22;
			this.m_ckbxDetails.Text = "*Specify schedule details";
			this.m_ckbxDetails.UseVisualStyleBackColor = true;
			this.m_ckbxDetails.CheckedChanged += new System.EventHandler(this.m_ckbxDetails_CheckedChanged);
			// 
			// m_pnlBaseSched
			// 
			this.m_pnlBaseSched.Controls.Add(this.m_ckbxDetails);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedOnce);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
			this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
			this.m_pnlBaseSched.Location = new System.Drawing.Point(14, 63);
			this.m_pnlBaseSched.Name = "m_pnlBaseSched";
			this.m_pnlBaseSched.Size = new System.Drawing.Size(340, 175);
			this.m_pnlBaseSched.TabIndex = 23;
			// 
			// m_uctBaseSchedOnce
			// 
			this.m_uctBaseSchedOnce.Location = new System.Drawing.Point(0, 326);
			this.m_uctBaseSchedOnce.Name = "m_uctBaseSchedOnce";
			this.m_uctBaseSchedOnce.Size = new System.Drawing.Size(340, 175);
			this.m_uctBaseSchedOnce.TabIndex = 3;
			this.m_uctBaseSchedOnce.ControlValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_uctBaseSchedMonth
			// 
			this.m_uctBaseSchedMonth.Location = new System.Drawing.Point(0, 200);
			this.m_uctBaseSchedMonth.Name = "m_uctBaseSchedMonth";
			this.m_uctBaseSchedMonth.Size = new System.Drawing.Size(340, 175);
			this.m_uctBaseSchedMonth.TabIndex = 2;
			this.m_uctBaseSchedMonth.ControlValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_uctBaseSchedWeek
			// 
			this.m_uctBaseSchedWeek.Location = new System.Drawing.Point(0, 0);
			this.m_uctBaseSchedWeek.Name = "m_uctBaseSchedWeek";
			this.m_uctBaseSchedWeek.Size = new System.Drawing.Size(340, 175);
			this.m_uctBaseSchedWeek.TabIndex = 0;
			this.m_uctBaseSchedWeek.ControlValueChanged += new System.EventHandler(this.OnChanged);
			// 
			// m_lblDistribute
			// 
			this.m_lblDistribute.Location = new System.Drawing.Point(14, 253);
			this.m_lblDistribute.Name = "m_lblDistribute";
			this.m_lblDistribute.Size = new System.Drawing.Size(294, 18);
			this.m_lblDistribute.TabIndex = 24;
			this.m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
			// 
			// m_nudDistribute
			// 
			this.m_nudDistribute.Location = new System.Drawing.Point(315, 252);
			this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.m_nudDistribute.Name = "m_nudDistribute";
			this.m_nudDistribute.Size = new System.Drawing.Size(55, 20);
			this.m_nudDistribute.TabIndex = 25;
			this.m_nudDistribute.ValueChanged += new System.EventHandler(this.m_nudDistribute_ValueChanged);
			// 
			// m_btnSetDefault
			// 
			this.m_btnSetDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnSetDefault.AutoSize = true;
			this.m_btnSetDefault.Location = new System.Drawing.Point(203, 31);
			this.m_btnSetDefault.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnSetDefault.Name = "m_btnSetDefault";
			this.m_btnSetDefault.Size = new System.Drawing.Size(85, 24);
			this.m_btnSetDefault.TabIndex = 58;
			this.m_btnSetDefault.Text = "*Set Default";
			this.m_btnSetDefault.UseVisualStyleBackColor = false;
			this.m_btnSetDefault.Click += new System.EventHandler(this.SetDefault_Click);
			// 
			// m_tbScheduleSummary
			// 
			this.m_tbScheduleSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
			this.m_tbScheduleSummary.Location = new System.Drawing.Point(14, 280);
			this.m_tbScheduleSummary.Multiline = true;
			this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
			this.m_tbScheduleSummary.ReadOnly = true;
			this.m_tbScheduleSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_tbScheduleSummary.Size = new System.Drawing.Size(364, 56);
			this.m_tbScheduleSummary.TabIndex = 60;
			this.m_tbScheduleSummary.Visible = false;
			// 
			// RADPageSchedBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_tbScheduleSummary);
			this.Controls.Add(this.m_btnSetDefault);
			this.Controls.Add(this.m_nudDistribute);
			this.Controls.Add(this.m_lblDistribute);
			this.Controls.Add(this.m_pnlBaseSched);
			this.Controls.Add(this.m_cbxBase);
			this.Controls.Add(this.m_lblStartNewBase);
			this.HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
			this.HeaderTitle = "RAD_TITLE_GENERAL";
			this.Name = "RADPageSchedBase";
			this.PageGroup = "TAB_AGENTPP_DEFAULTS";
			this.PageTitle = "UIM_TAB_TITLE_SCHEDULING";
			this.Size = new System.Drawing.Size(400, 352);
			this.Load += new System.EventHandler(this.RADPageSchedBase_Load);
			this.m_pnlBaseSched.ResumeLayout(false);
			this.m_pnlBaseSched.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// When disposing, releases the designer component container, then lets the base page
		/// dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		

	}
}
