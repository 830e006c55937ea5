/*
 * A single-run schedule editor. GetTaskProperties joins the date picker's day with the time
 * picker's clock time into one local start, writes it to the task in UTC with a ONCE interval, and
 * asks the user before accepting a start in the past. SetTaskProperties loads the task's UTC start
 * back as local time and moves a stale time forward. Picker edits reach the base change event
 * through OnChanged, except date changes made while the calendar drop-down is open, which are held
 * back until CloseUp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// This control implements a schedule that happens only once
    /// </summary>
    public class UCtrlBaseSchedOnce : UCtrlBaseSched
    {
        /// <summary>
        /// Set by DropDown and cleared by CloseUp on the date picker; OnChanged reads it to drop
        /// the ValueChanged notifications raised while the user browses the calendar.
        /// </summary>
        private bool m_bDateDroppedOpen;
        public System.Windows.Forms.GroupBox m_gbSelectDays;
        public System.Windows.Forms.DateTimePicker m_dtDate;
        private System.Windows.Forms.Label m_lDate;
        private System.Windows.Forms.DateTimePicker m_dtStartTime;
        private System.Windows.Forms.Label m_lStartTime;
        private System.ComponentModel.Container components = null;

        public UCtrlBaseSchedOnce()
        {
            InitializeComponent();

            // If a string lookup fails, the designer's placeholder text stays and construction
            // still finishes.
            try
            {
                this.m_gbSelectDays.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");
                this.m_lDate.Text = Resources.StringTable.GetString("LABEL_SCHEDULEPAGEFULLONCE_DATE");
                this.m_lStartTime.Text = Resources.StringTable.GetString("LABEL_SCHEDULEPAGEFULLONCE_TIME");
            }
            catch (System.Exception){}

            // Default start is ten minutes ahead, pushed to the next whole minute: 14:03:25
            // becomes 14:13:25, then 14:14:00; a value already on :00 seconds still moves a full
            // minute.
            System.DateTime tmNow = System.DateTime.Now.AddMinutes(10);
            tmNow = tmNow.AddSeconds(60 - tmNow.Second);

            this.m_dtStartTime.Value = tmNow;
            this.m_dtDate.Value = tmNow;
            // The culture's short patterns replace the designer's fixed formats, so the pickers
            // show the user's locale.
            this.m_dtStartTime.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern;
            this.m_dtDate.CustomFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;

            UI.Controls.ControlAligner cAligner = new UI.Controls.ControlAligner();

            cAligner.AddControls(m_lDate, m_dtDate);
            cAligner.AddControls(m_lStartTime, m_dtStartTime);
            cAligner.LayoutColumn2( false );
        }

        public override bool GetTaskProperties(ref VProScheduler.Task task)
        {
            System.DateTime theDate = this.m_dtDate.Value;
            System.DateTime theTime = this.m_dtStartTime.Value;
            // Only the date parts of m_dtDate and the time parts of m_dtStartTime are used, and
            // milliseconds are dropped.
            System.DateTime startDateTime = new System.DateTime(theDate.Year,
                                 theDate.Month, theDate.Day,
                                 theTime.Hour, theTime.Minute, theTime.Second);

            //NOTE: The start time saved in the task is UTC+0 time.  You must convert the
            //  actual selected start time to UTC+0 using UniversalTime property.
            ((VProScheduler.IPQTask)task).StartDateTime = startDateTime.ToUniversalTime();
            ((VProScheduler.IPQTask)task).RepeatInterval = VProScheduler.eINTERVAL.ONCE;

            // The task is already filled when this check runs, so returning false leaves those
            // values on the task and only tells the caller to keep the dialog open.
            if (startDateTime < System.DateTime.Now)
            {
                string msg = Resources.StringTable.GetString("WARN_START_TIME_BEFORE_CURRENT_TIME");
                msg += "\n\n" + Resources.StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                if (DialogResult.Yes != UI.Forms.AlertDialog.Show(this, msg, this.ParentForm.Text,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    return false;
                }
            }
            return true;
        }

        public override void SetTaskProperties(VProScheduler.Task task)
        {
            if (task != null)
            {
                this.m_dtDate.Value = ((VProScheduler.IPQTask)task).StartDateTime.ToLocalTime();
                this.m_dtStartTime.Value = ((VProScheduler.IPQTask)task).StartDateTime.ToLocalTime();
                // A loaded start more than five minutes in the past moves only the time picker to
                // now plus five minutes, rounded up: 09:00:20 gives 09:05:20, then 09:06:00. The
                // date picker keeps the task's old date, and GetTaskProperties reads only the
                // clock time from this picker.
                TimeSpan minAfterCurrent = new TimeSpan(0, 5, 0);
                if ( (this.m_dtStartTime.Value + minAfterCurrent) < System.DateTime.Now )
                {
                    this.m_dtStartTime.Value = System.DateTime.Now + minAfterCurrent;
                    if( this.m_dtStartTime.Value.Second != 0 )
                    {
                        this.m_dtStartTime.Value = m_dtStartTime.Value.AddSeconds(60 - this.m_dtStartTime.Value.Second);
                    }
                }
            }
        }

        /// <summary>
        ///  Visibly grey all of the controls
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                // Only direct children are touched here, which is the group box; its child
                // controls are greyed along with it.
                foreach (System.Windows.Forms.Control control in this.Controls)
                {
                    control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// This function must be called when a control that can change the start
        /// time for the schedule is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnChanged(Object sender, System.EventArgs e)
        {
            // While the calendar is open, each date the user browses would otherwise raise a
            // change event.
            if (sender == this.m_dtDate && this.m_bDateDroppedOpen)
            {
                return;
            }
            base.OnChanged(sender, e);
        }

        private void Date_DropDown(object sender, EventArgs e)
        {
            m_bDateDroppedOpen = true;
        }

        private void Date_CloseUp(object sender, EventArgs e)
        {
            // The flag is cleared first, so the OnChanged call below passes the check and raises
            // one event for the final date.
            m_bDateDroppedOpen = false;
            // At this point the value on the DateTime picker should be set.
            // Requires calling OnChange to force recheck of validation.
            OnChanged(sender, e);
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
            this.m_gbSelectDays = new System.Windows.Forms.GroupBox();
            this.m_dtDate = new System.Windows.Forms.DateTimePicker();
            this.m_lDate = new System.Windows.Forms.Label();
            this.m_dtStartTime = new System.Windows.Forms.DateTimePicker();
            this.m_lStartTime = new System.Windows.Forms.Label();
            this.m_gbSelectDays.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbSelectDays
            // 
            this.m_gbSelectDays.Controls.Add(this.m_dtDate);
            this.m_gbSelectDays.Controls.Add(this.m_lDate);
            this.m_gbSelectDays.Controls.Add(this.m_dtStartTime);
            this.m_gbSelectDays.Controls.Add(this.m_lStartTime);
            this.m_gbSelectDays.Location = new System.Drawing.Point(0, 0);
            this.m_gbSelectDays.Name = "m_gbSelectDays";
            this.m_gbSelectDays.Size = new System.Drawing.Size(320, 100);
            this.m_gbSelectDays.TabIndex = 15;
            this.m_gbSelectDays.TabStop = false;
            this.m_gbSelectDays.Text = "*Create a single recovery point:";
            // 
            // m_dtDate
            // 
            this.m_dtDate.Location = new System.Drawing.Point(100, 28);
            this.m_dtDate.Name = "m_dtDate";
            this.m_dtDate.Size = new System.Drawing.Size(200, 20);
            this.m_dtDate.TabIndex = 16;
            this.m_dtDate.ValueChanged += new System.EventHandler(this.OnChanged);
            this.m_dtDate.DropDown += new System.EventHandler(this.Date_DropDown);
            this.m_dtDate.CloseUp += new System.EventHandler(this.Date_CloseUp);
            // 
            // m_lDate
            // 
            this.m_lDate.AutoSize = true;
            this.m_lDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lDate.Location = new System.Drawing.Point(16, 32);
            this.m_lDate.Name = "m_lDate";
            this.m_lDate.Size = new System.Drawing.Size(37, 13);
            this.m_lDate.TabIndex = 15;
            this.m_lDate.Text = "*Date:";
            // 
            // m_dtStartTime
            // 
            this.m_dtStartTime.CustomFormat = "hh:mm tt";
            this.m_dtStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dtStartTime.Location = new System.Drawing.Point(100, 62);
            this.m_dtStartTime.Name = "m_dtStartTime";
            this.m_dtStartTime.ShowUpDown = true;
            this.m_dtStartTime.Size = new System.Drawing.Size(96, 20);
            this.m_dtStartTime.TabIndex = 18;
            this.m_dtStartTime.Value = new System.DateTime(2003, 3, 6, 6, 0, 0, 0);
            this.m_dtStartTime.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_lStartTime
            // 
            this.m_lStartTime.AutoSize = true;
            this.m_lStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lStartTime.Location = new System.Drawing.Point(16, 66);
            this.m_lStartTime.Name = "m_lStartTime";
            this.m_lStartTime.Size = new System.Drawing.Size(37, 13);
            this.m_lStartTime.TabIndex = 17;
            this.m_lStartTime.Text = "*Time:";
            this.m_lStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UCtrlBaseSchedOnce
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbSelectDays);
            this.Name = "UCtrlBaseSchedOnce";
            this.Size = new System.Drawing.Size(328, 132);
            this.m_gbSelectDays.ResumeLayout(false);
            this.m_gbSelectDays.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
