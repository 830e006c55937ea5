using System;
using System.Globalization;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Weekly schedule control: a start time and the days of the week the job runs on. Day n of
	/// the week (Sunday = 0) is bit n of the task's repeat days.
	/// </summary>
	public class UCtrlBaseSchedWeek : UCtrlBaseSched
	{
		public GroupBox m_grpWeeklySet;
		private CheckedListBox checkedListBoxDaysOfTheWeek;
		private Label m_lblDaysOfWeek;
		private Label labelStartTimeBase;
		private DateTimePicker dateTimePickerStartTimeBase;

		public UCtrlBaseSchedWeek()
		{
			InitializeComponent();
			m_grpWeeklySet.Text = Resources.StringTable.GetString("LABEL_SCHEDULE");
			m_lblDaysOfWeek.Text = Resources.StringTable.GetString("LABEL_SCHEDULEPAGE_DAYSOFTHEWEEK");
			labelStartTimeBase.Text = Resources.StringTable.GetString("MSG_START_TIME");
			DateTimeFormatInfo dtfi = CultureInfo.CurrentCulture.DateTimeFormat;
			// Days are added Sunday first, so list index i is day i and bit i, whatever the
			// culture's first day of the week. Only the names are localized.
			for (int i = 0; i < 7; i++)
				checkedListBoxDaysOfTheWeek.Items.Add(dtfi.GetDayName((DayOfWeek)i));
			// The default start time is 18:00 today.
			dateTimePickerStartTimeBase.Value = DateTime.Today.AddHours(18);
			dateTimePickerStartTimeBase.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
		}

		/// <summary>The chosen start time (today's date, local time).</summary>
		public DateTime StartTime
		{
			get { return dateTimePickerStartTimeBase.Value; }
		}

		public void SetStartTimeForBaseOnly()
		{
			DateTime proposed = DateTime.Now.AddMinutes(5);
			// This rounds up to the next minute with seconds at 0. For example, 14:03:20 plus 5
			// minutes is 14:08:20, plus 40 s gives 14:09:00. At 14:08:00 a full minute is added.
			dateTimePickerStartTimeBase.Value = proposed.AddSeconds(60 - proposed.Second);
		}

		public bool AnyDaysSelected()
		{
			return checkedListBoxDaysOfTheWeek.CheckedItems.Count > 0;
		}

		public override bool GetTaskProperties(ref VProScheduler.Task task)
		{
			// Checked days are only added to the task. Unchecked days are not removed here.
			for (int i = 0; i < 7; i++)
				if (checkedListBoxDaysOfTheWeek.GetItemChecked(i))
					((VProScheduler.IPQTask)task).AddRepeatDay((short)i);
			// The task keeps its start time in UTC.
			((VProScheduler.IPQTask)task).StartDateTime = dateTimePickerStartTimeBase.Value.ToUniversalTime();
			((VProScheduler.IPQTask)task).RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_SELECTED_DAYS;
			// The task is updated even when no day is checked, and false is returned in that case.
			return AnyDaysSelected();
		}

		public override void SetTaskProperties(VProScheduler.Task task)
		{
			// A null task keeps the current picker time and unchecks every day.
			if (task == null)
				SetTaskProperties(dateTimePickerStartTimeBase.Value, 0u);
			else
				SetTaskProperties(task.StartDateTime.ToLocalTime(), task.RepeatOnDays);
		}

		public void SetTaskProperties(DateTime startTime, uint repeatOnDays)
		{
			for (int i = 0; i < 7; i++)
				checkedListBoxDaysOfTheWeek.SetItemChecked(i, ((repeatOnDays >> i) & 1) != 0);
			// DateTimePicker throws on a value outside MinDate..MaxDate, so such a time leaves the
			// picker unchanged.
			if (startTime >= dateTimePickerStartTimeBase.MinDate && startTime <= dateTimePickerStartTimeBase.MaxDate)
				dateTimePickerStartTimeBase.Value = startTime;
		}

		/// <summary>
		/// This hides Control.Enabled. Each child's Enabled is set only when the call goes through
		/// this type.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;
				foreach (Control control in Controls)
					control.Enabled = value;
			}
		}

		private void checkedListBoxDaysOfTheWeek_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// The new state is set after this event: tell listeners once it is in place.
			BeginInvokeIfPossible();
		}

		private void BeginInvokeIfPossible()
		{
			// BeginInvoke needs a window handle. Without one, listeners are told at once and may
			// see the old check state.
			if (IsHandleCreated) BeginInvoke(new EventHandler(OnChanged), this, EventArgs.Empty);
			else OnChanged(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			m_grpWeeklySet = new GroupBox();
			checkedListBoxDaysOfTheWeek = new CheckedListBox();
			m_lblDaysOfWeek = new Label();
			dateTimePickerStartTimeBase = new DateTimePicker();
			labelStartTimeBase = new Label();
			m_grpWeeklySet.SuspendLayout();
			SuspendLayout();
			m_grpWeeklySet.Controls.Add(checkedListBoxDaysOfTheWeek);
			m_grpWeeklySet.Controls.Add(m_lblDaysOfWeek);
			m_grpWeeklySet.Controls.Add(dateTimePickerStartTimeBase);
			m_grpWeeklySet.Controls.Add(labelStartTimeBase);
			m_grpWeeklySet.Location = new System.Drawing.Point(0, 0);
			m_grpWeeklySet.Name = "m_grpWeeklySet";
			m_grpWeeklySet.Size = new System.Drawing.Size(320, 154);
			m_grpWeeklySet.TabStop = false;
			checkedListBoxDaysOfTheWeek.CheckOnClick = true;
			checkedListBoxDaysOfTheWeek.Location = new System.Drawing.Point(133, 38);
			checkedListBoxDaysOfTheWeek.Name = "checkedListBoxDaysOfTheWeek";
			checkedListBoxDaysOfTheWeek.Size = new System.Drawing.Size(140, 109);
			checkedListBoxDaysOfTheWeek.TabIndex = 3;
			checkedListBoxDaysOfTheWeek.ItemCheck += checkedListBoxDaysOfTheWeek_ItemCheck;
			m_lblDaysOfWeek.AutoSize = true;
			m_lblDaysOfWeek.Location = new System.Drawing.Point(133, 21);
			m_lblDaysOfWeek.TabIndex = 2;
			dateTimePickerStartTimeBase.Format = DateTimePickerFormat.Custom;
			dateTimePickerStartTimeBase.Location = new System.Drawing.Point(14, 38);
			dateTimePickerStartTimeBase.ShowUpDown = true;
			dateTimePickerStartTimeBase.Size = new System.Drawing.Size(104, 20);
			dateTimePickerStartTimeBase.TabIndex = 1;
			dateTimePickerStartTimeBase.ValueChanged += OnChanged;
			labelStartTimeBase.AutoSize = true;
			labelStartTimeBase.Location = new System.Drawing.Point(14, 21);
			labelStartTimeBase.TabIndex = 0;
			AutoScaleMode = AutoScaleMode.None;
			Controls.Add(m_grpWeeklySet);
			Name = "UCtrlBaseSchedWeek";
			Size = new System.Drawing.Size(328, 170);
			m_grpWeeklySet.ResumeLayout(false);
			m_grpWeeklySet.PerformLayout();
			ResumeLayout(false);
		}
	}
}
