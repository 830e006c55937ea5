using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Base class for all user controls that implement a specific schedule.
	/// </summary>
	public class UCtrlBaseSchedMonth : UCtrlBaseSched
	{
        public GroupBox m_grpMonthlySet;
        private bool m_bChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private CheckedListBox checkedListBoxDaysOfTheMonth;
        private Label m_lblDaysOfMonth;
        private Label labelStartTimeBase;
        private DateTimePicker dateTimePickerStartTimeBase;

        public UCtrlBaseSchedMonth()
        {
            InitializeComponent();

            // translate strings
            m_lblDaysOfMonth.Text = Resources.StringTable.GetString("LABEL_SCHEDULEPAGEFULLMONTHLY_DAYSOFTHEMONTH");
            labelStartTimeBase.Text = Resources.StringTable.GetString("MSG_START_TIME");

            //  days of the month
            this.checkedListBoxDaysOfTheMonth.Items.Add(Resources.StringTable.GetString("SCHEDULE_DAYS_OF_MONTH_LAST"));
            // Item order is fixed: index 0 is the last-day entry, and indexes 1 to 31 are days 1
            // to 31. Both task methods map repeat days and bits by these indexes.
            for (int i = 1; i < 32; ++i)
            {
                this.checkedListBoxDaysOfTheMonth.Items.Add(Resources.StringTable.GetString("SCHEDULE_DAYS_OF_MONTH_" + i.ToString()));
            }

            // setting the start time control format
            this.dateTimePickerStartTimeBase.Value = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 22, 0, 0, 0);
            // Replaces the designer's custom format with the culture's short time pattern. Only
            // the time is shown, but the value still carries today's date.
            this.dateTimePickerStartTimeBase.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;

            UI.Controls.ControlAligner cAligner = new UI.Controls.ControlAligner();
            cAligner.Padding = 7;
            cAligner.AddControls( labelStartTimeBase, m_lblDaysOfMonth );
            cAligner.AddControls( dateTimePickerStartTimeBase, checkedListBoxDaysOfTheMonth);
            cAligner.LayoutColumn2( false );
        }

        public void  SetStartTimeForBaseOnly()
        {
            //  NB  UCtrlBaseSchedMonth is part of the Schedule dialog in DRPM, and it should never get here, since
            //  Monthly schedules are not allowed to replicate.  This is just here for consistency.
            DateTime proposedStartTime = System.DateTime.Now.AddMinutes(5); 
            // Rounds up to the next minute: 10:07:42 plus 5 minutes is 10:12:42, and adding 18
            // seconds gives 10:13:00. A time already at :00 still gains a full minute.
            proposedStartTime = proposedStartTime.AddSeconds(60-proposedStartTime.Second);

            this.dateTimePickerStartTimeBase.Value = proposedStartTime;
        }
         

        public override bool GetTaskProperties(ref VProScheduler.Task task)
        {
            // we'll start counting at DAY ONE, NOT "Last Day" which is represented in our list view by Day 0.
            for (int i = 1; i < 32; ++i)
            {
                // Item i is day i and is stored as zero-based repeat day i - 1, so day 1 becomes 0
                // and day 31 becomes 30.
                if (this.checkedListBoxDaysOfTheMonth.GetItemChecked(i))
                {
                    ((VProScheduler.IPQTask)task).AddRepeatDay((Int16)(i - 1));
                }
            }
            if (this.checkedListBoxDaysOfTheMonth.GetItemChecked(0))
            {
                // i.e. 31 denotes the last day of the month.
                ((VProScheduler.IPQTask)task).AddRepeatDay(31);
            }

            //NOTE: The start time saved in the task is UTC+0 time.  You must convert 
            //  the actual selected start time to UTC+0 using UniversalTime property.
            ((VProScheduler.IPQTask)task).StartDateTime = dateTimePickerStartTimeBase.Value.ToUniversalTime();
            ((VProScheduler.IPQTask)task).RepeatInterval = VProScheduler.eINTERVAL.DAY_OF_THE_MONTH;

            // The task has already been filled at this point. False only tells the dialog to stay
            // open when no day is checked.
            if (this.checkedListBoxDaysOfTheMonth.CheckedItems.Count > 0)
                return true;
            else
                return false;
        }

        
        /// <summary>
        /// Same check as the result of GetTaskProperties, usable without a task.
        /// </summary>
        public bool AnyDaysSelected()
        {
            if (this.checkedListBoxDaysOfTheMonth.CheckedItems.Count > 0)
                return true;
            else
                return false;
        }

        public override void SetTaskProperties(VProScheduler.Task task)
        {
            // Stays 0 when task is null, which unchecks every day and leaves the start time as it
            // is.
            UInt32 repeatOn = 0;

            // Prefer RepeatOnDays if the task supports it.
            try
            {
                VProScheduler.IPQTask2 checkForIPQTask2 = (VProScheduler.IPQTask2)(object)task;
                if (checkForIPQTask2 != null)
                {
                    repeatOn = (UInt32)checkForIPQTask2.RepeatOnDays;
                }
            }
            catch (Exception)
            {
                // If running in a pre-4.0 environment, the above code will throw an exception.
                if (task != null)
                {
                    repeatOn = (UInt32)((VProScheduler.IPQTask)task).RepeatOn;
                }
            }

            // TFS 80489: Allow for the selection of any day on the calendar for task type Monthly.
            for (int i = 0; i < 31; ++i)
            {
                // Bit i maps to item i + 1, the reverse of AddRepeatDay(i - 1). For example,
                // 0x80000005 sets bits 0, 2 and 31, which checks day 1, day 3 and the last-day
                // entry.
                if (((repeatOn >> i) & 0x01) != 0)
                {
                    this.checkedListBoxDaysOfTheMonth.SetItemChecked(i + 1, true);  // offset by 1 since the last day is hard-coded above
                }
                else
                {
                    this.checkedListBoxDaysOfTheMonth.SetItemChecked(i + 1, false);
                }
            }

            // setting last day of the month (TFS 67412)
            if (((repeatOn >> 31) & 0x01) != 0)
            {
                // Bit 31 pairs with the AddRepeatDay(31) written for the last-day entry.
                this.checkedListBoxDaysOfTheMonth.SetItemChecked(0, true);
            }
            else
            {
                this.checkedListBoxDaysOfTheMonth.SetItemChecked(0, false);
            }

            if (task != null)
            {
                // Only the time of day is shown, but the stored date stays in the value and is
                // written back by GetTaskProperties.
                dateTimePickerStartTimeBase.Value = ((VProScheduler.IPQTask)task).StartDateTime.ToLocalTime();
            }
        }

        /// <summary>
        ///  Visibly grey all of the controls
        /// </summary>
        public new bool Enabled {
            // Hides rather than overrides, so the loop over child controls runs only when set
            // through a UCtrlBaseSchedMonth reference.
            get { return base.Enabled; }
            set 
            { 
                base.Enabled = value;
                foreach (System.Windows.Forms.Control control in this.Controls)
                {
                    control.Enabled = value;
                }
            }
        }

        public void OnChanged(Object sender, System.EventArgs e)
        {
            base.OnChanged(sender, e);
        }

        /// <summary>
        /// Only a flag is set here. Raising the change now would let handlers read the check state
        /// from before the click.
        /// </summary>
        private void checkedListBoxDaysOfTheMonth_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The changes are only fired on application.Idle, so
            // the old state of the checkbox is passing to the following function
            // w.checkedListBoxDaysOfTheMonth.GetItemChecked(e.Index)

            m_bChanged = true;
        }

        private void UCtrlBaseSchedMonth_Load(object sender, EventArgs e)
        {
            Application.Idle += new System.EventHandler(Application_Idle);

        }

        private void Application_Idle(object sender, EventArgs e)
        {

            if (m_bChanged)
            {
                // Cleared before raising, so a check made by a handler sets it again and gets its
                // own notice on a later idle.
                m_bChanged = false;
                // The sender here is the idle source, but handlers still receive this control as
                // sender from the base.
                OnChanged(sender, e);
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                Application.Idle -= new System.EventHandler(Application_Idle);
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_grpMonthlySet = new System.Windows.Forms.GroupBox();
            this.checkedListBoxDaysOfTheMonth = new System.Windows.Forms.CheckedListBox();
            this.m_lblDaysOfMonth = new System.Windows.Forms.Label();
            this.dateTimePickerStartTimeBase = new System.Windows.Forms.DateTimePicker();
            this.labelStartTimeBase = new System.Windows.Forms.Label();
            this.m_grpMonthlySet.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_grpMonthlySet
            // 
            this.m_grpMonthlySet.Controls.Add(this.checkedListBoxDaysOfTheMonth);
            this.m_grpMonthlySet.Controls.Add(this.m_lblDaysOfMonth);
            this.m_grpMonthlySet.Controls.Add(this.dateTimePickerStartTimeBase);
            this.m_grpMonthlySet.Controls.Add(this.labelStartTimeBase);
            this.m_grpMonthlySet.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_grpMonthlySet.Location = new System.Drawing.Point(0, 0);
            this.m_grpMonthlySet.Name = "m_grpMonthlySet";
            this.m_grpMonthlySet.Size = new System.Drawing.Size(320, 154);
            this.m_grpMonthlySet.TabIndex = 0;
            this.m_grpMonthlySet.TabStop = false;
            this.m_grpMonthlySet.Text = "*Schedule";
            // 
            // checkedListBoxDaysOfTheMonth
            // 
            this.checkedListBoxDaysOfTheMonth.CheckOnClick = true;
            this.checkedListBoxDaysOfTheMonth.Location = new System.Drawing.Point(133, 38);
            this.checkedListBoxDaysOfTheMonth.Name = "checkedListBoxDaysOfTheMonth";
            this.checkedListBoxDaysOfTheMonth.Size = new System.Drawing.Size(140, 109);
            this.checkedListBoxDaysOfTheMonth.TabIndex = 3;
            this.checkedListBoxDaysOfTheMonth.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxDaysOfTheMonth_ItemCheck);
            // 
            // m_lblDaysOfMonth
            // 
            this.m_lblDaysOfMonth.AutoSize = true;
            this.m_lblDaysOfMonth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblDaysOfMonth.Location = new System.Drawing.Point(133, 21);
            this.m_lblDaysOfMonth.Name = "m_lblDaysOfMonth";
            this.m_lblDaysOfMonth.Size = new System.Drawing.Size(100, 13);
            this.m_lblDaysOfMonth.TabIndex = 2;
            this.m_lblDaysOfMonth.Text = "*&Days of the month:";
            // 
            // dateTimePickerStartTimeBase
            // 
            this.dateTimePickerStartTimeBase.CustomFormat = "HH:mm tt";
            this.dateTimePickerStartTimeBase.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTimeBase.Location = new System.Drawing.Point(14, 38);
            this.dateTimePickerStartTimeBase.Name = "dateTimePickerStartTimeBase";
            this.dateTimePickerStartTimeBase.ShowUpDown = true;
            this.dateTimePickerStartTimeBase.Size = new System.Drawing.Size(104, 20);
            this.dateTimePickerStartTimeBase.TabIndex = 1;
            this.dateTimePickerStartTimeBase.Value = new System.DateTime(2003, 3, 6, 6, 0, 0, 0);
            this.dateTimePickerStartTimeBase.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // labelStartTimeBase
            // 
            this.labelStartTimeBase.AutoSize = true;
            this.labelStartTimeBase.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStartTimeBase.Location = new System.Drawing.Point(14, 21);
            this.labelStartTimeBase.Name = "labelStartTimeBase";
            this.labelStartTimeBase.Size = new System.Drawing.Size(58, 13);
            this.labelStartTimeBase.TabIndex = 0;
            this.labelStartTimeBase.Text = "*Start &time:";
            // 
            // UCtrlBaseSchedMonth
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_grpMonthlySet);
            this.Name = "UCtrlBaseSchedMonth";
            this.Size = new System.Drawing.Size(328, 170);
            this.Load += new System.EventHandler(this.UCtrlBaseSchedMonth_Load);
            this.m_grpMonthlySet.ResumeLayout(false);
            this.m_grpMonthlySet.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
