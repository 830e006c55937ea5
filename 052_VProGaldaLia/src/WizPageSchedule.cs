/*
 * Lets the user choose a conversion schedule (none, weekly, monthly or once) and writes the
 * resulting scheduler task back onto the job given to the constructor. Activate loads the job's
 * current task into the controls. UpdateLayout rebuilds the schedule-type list,
 * UpdateDataDisplayed maps the task onto the child schedule controls and the multiple-points
 * group, and UpdateDescriptionText refreshes the summary. After that, every control change goes
 * through ScheduleChanged, which builds a new task from the controls, stores it on the job and
 * refreshes the summary. The shared m_bInitializing flag stops ScheduleChanged from overwriting
 * the job while controls are being filled in code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;
using VProObj;

namespace VPro.GaldaLia
{
    public class WizPageSchedule : UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// Win32 edit-control message sent from LoadStrings to set the tab stops of the read-only
        /// summary text box.
        /// </summary>
        private const int EM_SETTABSTOPS = 0xCB;

        private IP2vJobContainer p2vJobContainer;
        private VProConnection m_Connection;
        /// <summary>
        /// The job whose task this page reads and replaces. Most methods cast it to
        /// IP2vSystemInfo2, so an object that does not implement that interface makes those casts
        /// throw.
        /// </summary>
        protected IP2vSystemInfo m_ConvertJob;
        /// <summary>
        /// Static, so the value is shared by every instance of the page and is read and written
        /// through IsRequired.
        /// </summary>
        private static bool isRequired;
        private static bool isCreateNew;
        /// <summary>
        /// Shows the distribute-minutes label and box only when it is true and a choice other than
        /// no schedule, weekly, monthly or once is not selected.
        /// </summary>
        protected bool m_bDistributeSchedule;
        /// <summary>
        /// Spacing used when no task supplies one, and the spacing SetDefaultMPD selects; 60
        /// matches the "1 hour" entry built in UpdateDataDisplayed.
        /// </summary>
        private int DEFAULT_MINUTES_INTERVAL = 60;
        /// <summary>
        /// Sets the initial checkbox state in UpdateDataDisplayed, which later sets the checkbox
        /// again from the computed number of points per day.
        /// </summary>
        private bool m_bRunMoreThanOnce;
        /// <summary>
        /// While true, ScheduleChanged returns at once, so events raised by filling controls in
        /// code do not replace the job's task. It starts true so that events fired during
        /// construction are ignored.
        /// </summary>
        private bool m_bInitializing = true;
        /// <summary>
        /// Chooses between minute spacing (RepeatOnMinutes, 15- and 30-minute entries, up to 96
        /// points) and whole-hour spacing (SetRepeatHourInterval, up to 24 points).
        /// </summary>
        private bool m_bSupportsMinutes = true;
        /// <summary>
        /// Set only by the six-argument constructor. It skips the copy to the wizard's current job
        /// in Next, and together with bIsFoundOlderVersion it forces hour-only spacing.
        /// </summary>
        private bool bIsCalledFromManager;
        private bool bIsFoundOlderVersion;
        private bool bIsNewServer;
        /// <summary>
        /// Cached custom tasks that ScheduleChanged stores when a custom item is selected. If the
        /// cache is null, the job's existing task is kept.
        /// </summary>
        private VProScheduler.Task m_taskCustomWeekly = null;
        private VProScheduler.Task m_taskCustomMonthly = null;
        /// <summary>
        /// The schedule-type combo box holds these localized strings, and the handlers compare the
        /// selected item to them with string ==, which compares text values.
        /// </summary>
        private string m_sCOB_NO_SCHEDULE = Resources.StringTable.GetString("MSG_NO_SCHEDULE");
        private string m_sCOB_ONCE = Resources.StringTable.GetString("UIM_GROUP_ONCE");
        private string m_sCOB_WEEKLY = Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
        private string m_sCOB_MONTHLY = Resources.StringTable.GetString("UIM_GROUP_MONTHLY");
        private string m_sCOB_QUARTERLY = Resources.StringTable.GetString("UIM_GROUP_QUARTERLY");
        private string m_sCOB_YEARLY = Resources.StringTable.GetString("UIM_GROUP_YEARLY");
        private string m_sCOB_CUSTOM_WEEKLY = Resources.StringTable.GetString("MSG_CUSTOM_WEEKLY");
        private string m_sCOB_CUSTOM_MONTHLY = Resources.StringTable.GetString("MSG_CUSTOM_MONTHLY");

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblDetails;
        private System.Windows.Forms.TextBox m_tbScheduleSummary;
        private UI.Controls.SymButton m_btnSetDefault;
        public System.Windows.Forms.ComboBox m_cbxBase;
        private System.Windows.Forms.Label m_lblStartNewBase;
        private System.Windows.Forms.Panel m_pnlBaseSched;
        private UCtrlBaseSchedOnce m_uctBaseSchedOnce;
        private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
        private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
        private System.Windows.Forms.NumericUpDown m_nudDistribute;
        private System.Windows.Forms.Label m_lblDistribute;
        private System.Windows.Forms.GroupBox m_gbCreateMultiple;
        private System.Windows.Forms.ComboBox m_cbxTimeBetween;
        private System.Windows.Forms.Label m_lLastPointAt;
        private System.Windows.Forms.NumericUpDown m_udNumberOfPoints;
        private System.Windows.Forms.Label m_lNumberOfPoints;
        private System.Windows.Forms.Label m_lHoursBetween;
        private System.Windows.Forms.CheckBox m_cbCreateMultiple;

        /// <summary>
        /// InitializeComponent must run before LoadStrings, because LoadStrings writes into the
        /// controls it creates. When the wizard is creating a job that has no task yet, a default
        /// conversion schedule is attached first, so Activate shows that default rather than no
        /// schedule.
        /// </summary>
        public WizPageSchedule(IP2vJobContainer p2vJobContainer, VProConnection conn, IP2vSystemInfo ij) : base()
        {
            InitializeComponent();
            this.p2vJobContainer = p2vJobContainer;
            m_Connection = conn;
            m_ConvertJob = ij;

            if (WizardConvert.IsCreateJob)
            {
                IP2vSystemInfo2 ij2 = m_ConvertJob as IP2vSystemInfo2;
                if (ij2 != null && ij2.Task == null)
                {
                    VProScheduler.Task vproTask = new VProScheduler.Task();
                    VProUtils.GetDefaultConversionSchedule(vproTask);
                    ij2.Task = vproTask;
                }
            }
            LoadStrings();
        }

        /// <summary>
        /// Runs the three-argument constructor first, including control creation and the default
        /// task, and then records the flags.
        /// </summary>
        public WizPageSchedule(IP2vJobContainer p2vJobContainer, VProConnection conn, IP2vSystemInfo ij,
            bool isCalledFromManager, bool isFoundOlderVersion, bool isNewServer)
            :
            this(p2vJobContainer, conn, ij)
        {
            this.bIsCalledFromManager = isCalledFromManager;
            this.bIsFoundOlderVersion = isFoundOlderVersion;
            this.bIsNewServer = isNewServer;
        }

        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Fills the page titles and the control captions from the string table, and sets the
        /// summary box's tab stops.
        /// </summary>
        private void LoadStrings()
        {
            this.PageTitle = Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT");
            this.PageGroup = Resources.StringTable.GetString("TITLE_SCHEDULE");
            this.HeaderTitle = Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT");
            this.HeaderDescription = Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT_DESC");
            m_uctBaseSchedOnce.m_gbSelectDays.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY_CONVERT");
            m_uctBaseSchedWeek.m_grpWeeklySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK_CONVERT");
            m_uctBaseSchedMonth.m_grpMonthlySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH_CONVERT");

            m_lblDetails.Text = Resources.StringTable.GetString("LABEL_SCHEDULE_DETAILS_I");
            m_btnSetDefault.Text = Resources.StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
            m_gbCreateMultiple.Text = "";
            m_cbCreateMultiple.Text = Resources.StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");
            m_lNumberOfPoints.Text = Resources.StringTable.GetString("UIM_MSG_NUMBER_POINTS_PER_DAY");
            m_lHoursBetween.Text = Resources.StringTable.GetString("LABEL_TIME_BETWEEN_CONVERSIONS");
            m_lblDistribute.Text = Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");

            // Lines up the distribute label and its number box as two columns.
            UI.Controls.ControlAligner aligner = new UI.Controls.ControlAligner();
            aligner.AddControls(m_lblDistribute, m_nudDistribute);
            aligner.LayoutColumn2(false);

            // The single-element array sets one tab stop on the summary text box through
            // EM_SETTABSTOPS.
            int[] wordWrap = new int[] { 8 };
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, EM_SETTABSTOPS, 1, wordWrap);
        }

        /// <summary>
        /// Returning false keeps the wizard on this page. A hidden page passes with no checks.
        /// Weekly needs at least one weekday and monthly at least one day of the month; other
        /// choices pass without checks.
        /// </summary>
        public override bool Next()
        {
            if (!ShowPage)
                return true;

            try
            {
                string selectedItem = (string)m_cbxBase.SelectedItem;

                if (selectedItem == m_sCOB_WEEKLY)
                {
                    if (!m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), WizParent.Text);
                        return false;
                    }
                }
                else if (selectedItem == m_sCOB_MONTHLY)
                {
                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"), WizParent.Text);
                        return false;
                    }
                }

                if (bIsCalledFromManager == false)
                {
                    // The wizard's current job may be a different object from m_ConvertJob, so the
                    // task reference is copied across. This cast throws if the parent is not a
                    // WizardConvert, which is then reported through the catch below.
                    IP2vSystemInfo2 initIJ = (IP2vSystemInfo2)((WizardConvert)wizardParent).GetCurrentJob();
                    initIJ.Task = ((IP2vSystemInfo2)m_ConvertJob).Task;
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the same day-selection checks as Next, titled with the page title, but does not
        /// copy the task to any job.
        /// </summary>
        public bool SetDetails()
        {
            try
            {
                string selectedItem = (string)m_cbxBase.SelectedItem;

                if (selectedItem == m_sCOB_WEEKLY)
                {
                    if (!m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"),
                                                        Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT"));
                        return false;
                    }
                }
                else if (selectedItem == m_sCOB_MONTHLY)
                {
                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"),
                                                        Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CONVERT"));
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The order matters. UpdateLayout fills the type list before UpdateDataDisplayed selects
        /// items in it, and the summary is built last from the stored task. Errors are shown rather
        /// than thrown, which can leave the page partly filled.
        /// </summary>
        public override void Activate()
        {
            try
            {
                m_bInitializing = true;
                UpdateLayout();
                UpdateDataDisplayed();
                UpdateDescriptionText();
                // Called directly so the multiple-point controls' enabled state and the last-point
                // label match the loaded checkbox state. ScheduleChanged does nothing yet because
                // the flag is set again here.
                m_bInitializing = true;
                m_cbCreateMultiple_CheckedChanged(null, null);
                // Set this before allowing UI changes to cause a schedule update
                m_bInitializing = false;
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_READING_SCHEDULE");
                VProUtils.ShowErrorMessage(ParentForm.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Runs on each Activate. Clearing the items first keeps them from being duplicated.
        /// Setting SelectedIndex to 0 fires the selection handler, which hides the child controls;
        /// its call to ScheduleChanged is ignored because m_bInitializing is true.
        /// </summary>
        private void UpdateLayout()
        {
            m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_MSG_AUTOMATICALLY_CONVERT_POINT");
            m_lblStartNewBase.Visible = true;
            m_lblStartNewBase.TabIndex = 0;
            m_cbxBase.Visible = true;
            m_cbxBase.TabIndex = 1;

            m_cbxBase.Items.Clear();
            m_cbxBase.Items.Add(m_sCOB_NO_SCHEDULE);
            m_cbxBase.Items.Add(m_sCOB_WEEKLY);
            m_cbxBase.Items.Add(m_sCOB_MONTHLY);
            m_cbxBase.Items.Add(m_sCOB_ONCE);

            m_cbxBase.SelectedIndex = 0;

            m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
            m_uctBaseSchedMonth.SetStartTimeForBaseOnly();
            m_uctBaseSchedWeek.Enabled = false;
            m_uctBaseSchedMonth.Enabled = false;

            // Places the combo box 3 px below its label, the schedule panel 7 px below the combo
            // box, and the Set Default button 7 px to its right and 2 px higher.
            m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;

            m_pnlBaseSched.Visible = true;
            m_pnlBaseSched.Top = m_cbxBase.Bottom + 7;
            m_pnlBaseSched.Left = m_cbxBase.Left;
            m_pnlBaseSched.TabIndex = 3;

            m_btnSetDefault.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
            m_btnSetDefault.Top = m_cbxBase.Top - 2;
            m_btnSetDefault.Left = m_cbxBase.Right + 7;
            m_btnSetDefault.TabIndex = 2;
        }



        /// <summary>
        /// Copies the job's task into the controls: the interval into the combo box and child
        /// control, the distribute minutes, the spacing and the number of points per day. The
        /// finally block clears m_bInitializing even if an exception is thrown; Activate sets the
        /// flag again before its own direct handler call.
        /// </summary>
        protected void UpdateDataDisplayed()
        {
            try
            {
                VProScheduler.Task baseTask = ((IP2vSystemInfo2)m_ConvertJob).Task as VProScheduler.Task;
                m_bInitializing = true;

                // A null task selects the no-schedule item. Otherwise the task's own
                // RepeatInterval decides, so this monthly starting value is replaced before use.
                VProScheduler.eINTERVAL baseInterval = VProScheduler.eINTERVAL.eINTERVAL_MONTHLY;
                bool intervalHasBeenSet = false;

                if (baseTask != null)
                {
                    baseInterval = baseTask.RepeatInterval;
                    intervalHasBeenSet = true;
                }

                if (intervalHasBeenSet)
                    SetSelectedItem(baseInterval, baseTask);
                else
                    m_cbxBase.SelectedItem = m_sCOB_NO_SCHEDULE;

                if (baseTask != null)
                {
                    VProScheduler.IPQTask2 ipq2 = baseTask as VProScheduler.IPQTask2;
                    if (ipq2 != null)
                        m_nudDistribute.Value = ipq2.DistributeBackupMinutes;
                }

                int minutes = DEFAULT_MINUTES_INTERVAL;
                // Both times default to 09:00 today, so with no task the start and end are equal
                // when passed to GetNumberOfBackupsPerDay.
                DateTime startHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0);
                DateTime endHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 9, 0, 0);
                try
                {
                    // Probes a new Task. If either the IPQTask2 cast or the RepeatOnMinutes read
                    // throws, the page drops to hour-only spacing.
                    VProScheduler.IPQTask2 ipq2 = (VProScheduler.IPQTask2)new VProScheduler.Task();
                    minutes = ipq2.RepeatOnMinutes;
                    m_bSupportsMinutes = true;
                }
                catch
                {
                    // RepeatOnMinutes will throw an exception if the agent doesn't support it
                    m_bSupportsMinutes = false;
                }

                // When called from the manager and an older version was found, hour-only spacing
                // is forced whatever the probe returned.
                if (bIsFoundOlderVersion == true && bIsCalledFromManager == true)
                {
                    m_bSupportsMinutes = false;
                }

                // Rebuilds the spacing list. In minute mode it holds 15 min, 30 min, 1 h and 2–23
                // h, which is 25 entries, and index 2 is 60. In hour mode it holds 1 h and 2–23 h,
                // which is 23 entries, and index 0 is 60. The point limits are 1440/15 = 96 and
                // 1440/60 = 24.
                m_cbxTimeBetween.Items.Clear();
                if (m_bSupportsMinutes)
                {
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Resources.StringTable.Format("CBX_MINUTES", 15), 15));
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Resources.StringTable.Format("CBX_MINUTES", 30), 30));
                    m_udNumberOfPoints.Maximum = 96;
                }
                else
                {
                    m_udNumberOfPoints.Maximum = 24;
                }
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Resources.StringTable.Format("CBX_HOUR", 1), 60));
                for (int i = 2; i <= 23; i++)
                {
                    m_cbxTimeBetween.Items.Add(new TimeBetweenItem(Resources.StringTable.Format("CBX_HOURS", i), i * 60));
                }

                if (m_bRunMoreThanOnce)
                {
                    m_cbCreateMultiple.Checked = true;
                }
                else
                {
                    m_cbCreateMultiple.Checked = false;
                }

                if (baseTask != null)
                {
                    short onDay = baseTask.RepeatOn;
                    startHour = baseTask.StartDateTime.ToLocalTime();
                    endHour = baseTask.RepeatHourEndTime.ToLocalTime();

                    if (m_bSupportsMinutes)
                    {
                        VProScheduler.IPQTask2 ipq2 = (VProScheduler.IPQTask2)baseTask;
                        minutes = ipq2.RepeatOnMinutes;
                        // A stored spacing under 15 minutes, including 0 when the task does not
                        // repeat, is shown as 1 hour.
                        if (minutes < 15)
                        {
                            minutes = 60;
                        }
                        m_nudDistribute.Value = ipq2.DistributeBackupMinutes;
                    }
                    else
                    {
                        // Hour mode reads whole hours and raises anything below 1 to 1. For
                        // example, 3 hours becomes 180 minutes and selects the "3 hours" entry.
                        short hours = 0;
                        baseTask.GetRepeatHourInterval(ref hours);
                        if (hours < 1)
                        {
                            hours = 1;
                        }
                        minutes = hours * 60;
                    }
                }

                SelectTimeBetween(minutes);

                // A count above 1 turns on multiple points and shows the count. Otherwise the
                // count box drops to its minimum, which the designer sets to 2. Setting these
                // values fires their handlers, which clamp the count, but ScheduleChanged ignores
                // those calls while the flag is set.
                int numberOfPoints = ProtectorUtils.GetNumberOfBackupsPerDay(startHour, endHour, minutes);

                if (numberOfPoints > 1)
                {
                    m_cbCreateMultiple.Checked = true;
                    m_udNumberOfPoints.Value = numberOfPoints;
                }
                else
                {
                    m_cbCreateMultiple.Checked = false;
                    m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
                }
            }
            finally
            {
                m_bInitializing = false;
            }
        }

        /// <summary>
        /// Builds the summary from the job's current task, which is null when no schedule is chosen
        /// or a weekly or monthly choice has no days. The text goes through FixLineFeeds before it
        /// is shown in the box.
        /// </summary>
        protected void UpdateDescriptionText()
        {
            VProScheduler.Task newTask = ((IP2vSystemInfo2)m_ConvertJob).Task as VProScheduler.Task;
            IP2vSystemInfo2 ij2 = m_ConvertJob as IP2vSystemInfo2;

            if (ij2 != null && newTask != null)
            {
                VProScheduler.eINTERVAL interval = (ij2.Task as VProScheduler.Task).RepeatInterval;
            }

            string textSummary = VProUtils.GetConvertScheduleSummaryText(newTask);
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(textSummary);
        }

        /// <summary>
        /// Returns the summary text, so callers can show the chosen schedule as a string.
        /// </summary>
        public override string ToString()
        {
            return m_tbScheduleSummary.Text;
        }

        /// <summary>
        /// Static, so the value is shared by every instance of the page.
        /// </summary>
        public static bool IsCreateNew
        {
            get { return isCreateNew; }
            set { isCreateNew = value; }
        }

        public static bool IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }

        /// <summary>
        /// Moves the chosen child control to the top of the panel, enables it, and moves the others
        /// to offsets 300 and 600 with input disabled. The multiple-points group appears only for
        /// weekly. Any item other than weekly, monthly or once also hides the distribute controls.
        /// It then rebuilds the task.
        /// </summary>
        private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bSchedNotSet = true;
            string selectedItem = (string)m_cbxBase.SelectedItem;
            if (selectedItem == m_sCOB_WEEKLY)
            {
                m_uctBaseSchedWeek.Top = 0;
                m_uctBaseSchedWeek.Enabled = true;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
                m_gbCreateMultiple.Visible = true;
                m_cbCreateMultiple.Visible = true;
            }
            else if (selectedItem == m_sCOB_MONTHLY)
            {
                m_uctBaseSchedMonth.Top = 0;
                m_uctBaseSchedMonth.Enabled = true;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
                m_gbCreateMultiple.Visible = false;
                m_cbCreateMultiple.Visible = false;
            }
            else if (selectedItem == m_sCOB_ONCE)
            {
                m_uctBaseSchedOnce.Top = 0;
                m_uctBaseSchedOnce.Enabled = true;
                m_uctBaseSchedMonth.Top = 600;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
                m_gbCreateMultiple.Visible = false;
                m_cbCreateMultiple.Visible = false;
            }
            else
            {
                m_uctBaseSchedOnce.Top = 300;
                m_uctBaseSchedOnce.Enabled = false;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 600;
                m_uctBaseSchedWeek.Enabled = false;
                m_gbCreateMultiple.Visible = false;
                m_cbCreateMultiple.Visible = false;
                bSchedNotSet = false;
            }

            m_lblDistribute.Visible = bSchedNotSet && m_bDistributeSchedule;
            m_nudDistribute.Visible = bSchedNotSet && m_bDistributeSchedule;

            ScheduleChanged(null, null);
        }

        /// <summary>
        /// The central place that builds the task. It starts with a new task stamped with the
        /// current UTC time, lets the chosen child control fill it by reference, and stores the
        /// result on the job, which may be null. Weekly or monthly with no days selected stores
        /// null until a day is picked; Next blocks leaving the page in that state.
        /// </summary>
        private void ScheduleChanged(object sender, EventArgs e)
        {
            if (m_bInitializing)
            {
                return;
            }

            try
            {
                VProScheduler.Task task = new VProScheduler.Task();
                task.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                task.StartDateTime = DateTime.UtcNow;
                string selectedItem = (string)m_cbxBase.SelectedItem;

                if (selectedItem == m_sCOB_NO_SCHEDULE)
                {
                    task = null;
                }
                else if (selectedItem == m_sCOB_ONCE)
                {
                    m_uctBaseSchedOnce.GetTaskProperties(ref task);
                }
                else if (selectedItem == m_sCOB_WEEKLY)
                {
                    m_uctBaseSchedWeek.GetTaskProperties(ref task);
                    if (m_uctBaseSchedWeek.AnyDaysSelected())
                    {
                        if (m_cbCreateMultiple.Checked)
                        {
                            // Worked example: 3 points 2 hours apart. minutes = 120 and
                            // minutesToEnd = (3 − 1) × 120 = 240, so a start of 08:00 gives a
                            // repeat end time of 12:00.
                            int minutes = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                            if (m_bSupportsMinutes)
                            {
                                ((VProScheduler.IPQTask2)task).RepeatOnMinutes = minutes;
                            }
                            else
                            {
                                // In hour mode the list holds only multiples of 60, so this
                                // integer division is exact; for example, 180 minutes gives 3
                                // hours.
                                short hours = (short)(minutes / 60);
                                task.SetRepeatHourInterval(hours);
                            }

                            int minutesToEnd = (int)(m_udNumberOfPoints.Value - 1) * minutes;
                            DateTime endTime = task.StartDateTime.AddMinutes(minutesToEnd);
                            task.RepeatHourEndTime = endTime;
                        }
                        else
                        {
                            // A single point per day has no repeat interval, and the end time
                            // equals the start time.
                            task.SetRepeatHourInterval(0);
                            task.RepeatHourEndTime = task.StartDateTime;
                        }
                    }
                    else
                    {
                        task = null;
                    }
                }
                else if (selectedItem == m_sCOB_MONTHLY)
                {
                    m_uctBaseSchedMonth.GetTaskProperties(ref task);
                    if (!m_uctBaseSchedMonth.AnyDaysSelected())
                    {
                        task = null;
                    }
                }
                else if (selectedItem == m_sCOB_QUARTERLY)
                {
                    task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY;
                    task.AddRepeatDay(0);
                }
                else if (selectedItem == m_sCOB_YEARLY)
                {
                    task.RepeatInterval = VProScheduler.eINTERVAL.eINTERVAL_YEARLY;
                    task.AddRepeatDay(0);
                }
                else if (selectedItem == m_sCOB_CUSTOM_WEEKLY)
                {
                    // Custom choices reuse the cached custom task. If there is none, the job keeps
                    // the task object it already has.
                    if (m_taskCustomWeekly != null)
                    {
                        task = m_taskCustomWeekly;
                    }
                    else
                    {
                        task = ((IP2vSystemInfo2)m_ConvertJob).Task as VProScheduler.Task;
                    }
                }
                else if (selectedItem == m_sCOB_CUSTOM_MONTHLY)
                {
                    if (m_taskCustomMonthly != null)
                    {
                        task = m_taskCustomMonthly;
                    }
                    else
                    {
                        task = ((IP2vSystemInfo2)m_ConvertJob).Task as VProScheduler.Task;
                    }
                }
                else
                {
                    // Any unrecognized selection shows an error and returns before storing
                    // anything, so the job's task and the summary stay as they were.
                    AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), this.PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The distribute minutes are copied only when the task implements IPQTask2, and a
                // null task skips this step. The box's maximum of 1440 keeps the value within uint
                // range.
                VProScheduler.IPQTask2 ipq2 = task as VProScheduler.IPQTask2;
                if (ipq2 != null)
                    ipq2.DistributeBackupMinutes = (uint)m_nudDistribute.Value;

                ((IP2vSystemInfo2)m_ConvertJob).Task = task;
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(Handle, PageTitle, res, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }
            // Runs only after a successful store, so a failed build leaves the previous summary on
            // screen.
            UpdateDescriptionText();
        }

        /// <summary>
        /// Selects weekly, clears the week control, and then applies the default conversion
        /// schedule, which may select a different interval. It then resets the multiple-points
        /// settings. Because m_bInitializing is false, each of these control changes already calls
        /// ScheduleChanged; the final call makes sure the stored task matches the final state.
        /// </summary>
        private void SetDefault_Click(object sender, EventArgs e)
        {
            m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
            m_uctBaseSchedWeek.SetTaskProperties(null);

            VProScheduler.Task baseTask = new VProScheduler.Task();
            VProUtils.GetDefaultConversionSchedule(baseTask);

            SetSelectedItem(baseTask.RepeatInterval, baseTask);
            SetDefaultMPD();

            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Maps an interval to its combo item. Setting SelectedItem fires the selection handler.
        /// "Once" loads task properties only when a task is given, while monthly and weekly pass
        /// the task on even if it is null. Quarterly and yearly only select their text, and any
        /// other interval leaves the selection unchanged.
        /// </summary>
        private void SetSelectedItem(VProScheduler.eINTERVAL baseInterval, VProScheduler.Task baseTask)
        {
            switch (baseInterval)
            {
                case VProScheduler.eINTERVAL.eINTERVAL_ONCE:
                    m_cbxBase.SelectedItem = m_sCOB_ONCE;
                    if (baseTask != null)
                        m_uctBaseSchedOnce.SetTaskProperties(baseTask);
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
                    m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                    m_uctBaseSchedMonth.SetTaskProperties(baseTask);
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
                    m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                    m_uctBaseSchedWeek.SetTaskProperties(baseTask);
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
                    m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                    break;

                case VProScheduler.eINTERVAL.eINTERVAL_YEARLY:
                    m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                    break;
            }
        }

        /// <summary>
        /// Enables the spacing, count and last-point controls to match the checkbox. It is also
        /// called directly from Activate with null arguments.
        /// </summary>
        private void m_cbCreateMultiple_CheckedChanged(object sender, EventArgs e)
        {
            m_cbxTimeBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_udNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_lHoursBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lLastPointAt.Enabled = m_cbCreateMultiple.Checked;
            UpdateLastPointTime();
            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Resets the multiple-points settings to one point per day, with 1-hour spacing and the
        /// count box at its minimum.
        /// </summary>
        private void SetDefaultMPD()
        {
            m_cbCreateMultiple.Checked = false;

            SelectTimeBetween(DEFAULT_MINUTES_INTERVAL);

            m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
        }

        /// <summary>
        /// Searches the list for an entry with exactly this many minutes. If none matches, it
        /// selects index 0, which is 15 minutes in minute mode or 1 hour in hour mode.
        /// </summary>
        private void SelectTimeBetween(int minutesBetween)
        {
            for (int i = 0; i < m_cbxTimeBetween.Items.Count; i++)
            {
                TimeBetweenItem item = m_cbxTimeBetween.Items[i] as TimeBetweenItem;
                if (item != null && minutesBetween == item.MinutesBetween)
                {
                    m_cbxTimeBetween.SelectedIndex = i;
                    return;
                }
            }

            m_cbxTimeBetween.SelectedIndex = 0;
        }

        /// <summary>
        /// Limits the count to the number of spacings that fit in a day, rounded up. For 7 hours
        /// (420 min), 1440 / 420 = 3 with 180 left over, so up to 4 points; for 15 min the limit is
        /// 96. An empty count box is reset to the minimum. Setting Value here fires ValueChanged,
        /// which re-enters this method once; the value is then in range, so it stops there.
        /// </summary>
        private void MakeSureNumberOfPointsIsInRange()
        {
            int minutesPerDay = 24 * 60;
            int minutes = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
            if (minutes <= 0)
                minutes = 60;
            int maxNumPoints = minutesPerDay / minutes;
            if ((minutesPerDay % minutes) > 0)
                maxNumPoints++;
            if (m_udNumberOfPoints.Value < m_udNumberOfPoints.Minimum || string.IsNullOrEmpty(m_udNumberOfPoints.Text.Trim()))
            {
                m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            }
            else if (m_udNumberOfPoints.Value > maxNumPoints)
            {
                m_udNumberOfPoints.Value = maxNumPoints;
            }

            UpdateLastPointTime();
            ScheduleChanged(null, null);
        }

        private void m_cbxTimeBetween_SelectedIndexChanged(object sender, EventArgs e)
        {
            MakeSureNumberOfPointsIsInRange();
        }

        private void m_udNumberOfPoints_ValueChanged(object sender, EventArgs e)
        {
            MakeSureNumberOfPointsIsInRange();
        }

        /// <summary>
        /// Always reads the start time from the weekly control. With one point per day the label
        /// shows that start time as the next conversion. Otherwise the last point is start + (count
        /// − 1) × spacing. For example, 22:00 with 3 points 2 hours apart gives 02:00, which is on
        /// a different day of the year, so the next-day message is used.
        /// </summary>
        private void UpdateLastPointTime()
        {
            if (!m_cbCreateMultiple.Checked)
            {
                m_lLastPointAt.Text = "";
                DateTime lastPointTime = m_uctBaseSchedWeek.StartTime;
                m_lLastPointAt.Text = Resources.StringTable.Format("UIM_MSG_NEXT_CONVERSION_AT", lastPointTime.ToShortTimeString());

                return;
            }
            int additionalMinutes = ((int)(m_udNumberOfPoints.Value - 1)) * GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);

            DateTime startTime = m_uctBaseSchedWeek.StartTime;
            DateTime lastConversion = startTime.AddMinutes(additionalMinutes);

            if (startTime.DayOfYear != lastConversion.DayOfYear)
            {
                m_lLastPointAt.Text = Resources.StringTable.Format("UIM_MSG_LAST_CONVERSION_AT_NEXT", lastConversion.ToShortTimeString());
            }
            else
            {
                m_lLastPointAt.Text = Resources.StringTable.Format("UIM_MSG_LAST_CONVERSION_AT", lastConversion.ToShortTimeString());
            }
        }

        /// <summary>
        /// Returns 60 for an index outside the list, such as −1 when nothing is selected, and for
        /// an entry that is not a TimeBetweenItem.
        /// </summary>
        private int GetMinutesBetween(int index)
        {
            int minutes = 60;
            if (index >= 0 && index < m_cbxTimeBetween.Items.Count)
            {
                TimeBetweenItem item = m_cbxTimeBetween.Items[index] as TimeBetweenItem;
                if (item != null)
                    minutes = item.MinutesBetween;
            }
            return minutes;
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base class dispose the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer setup. The child controls' ControlValueChanged events and the distribute box's
        /// ValueChanged event go straight to ScheduleChanged. The designer's plain string spacing
        /// entries are replaced by UpdateDataDisplayed, and until then GetMinutesBetween returns 60
        /// for them. The count box allows 2–96, and UpdateDataDisplayed lowers the maximum to 24 in
        /// hour mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSchedule));
            this.m_lblDetails = new System.Windows.Forms.Label();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_btnSetDefault = new UI.Controls.SymButton();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.m_pnlBaseSched = new System.Windows.Forms.Panel();
            this.m_uctBaseSchedOnce = new UCtrlBaseSchedOnce();
            this.m_uctBaseSchedMonth = new UCtrlBaseSchedMonth();
            this.m_uctBaseSchedWeek = new UCtrlBaseSchedWeek();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_gbCreateMultiple = new System.Windows.Forms.GroupBox();
            this.m_cbCreateMultiple = new System.Windows.Forms.CheckBox();
            this.m_cbxTimeBetween = new System.Windows.Forms.ComboBox();
            this.m_lLastPointAt = new System.Windows.Forms.Label();
            this.m_udNumberOfPoints = new System.Windows.Forms.NumericUpDown();
            this.m_lNumberOfPoints = new System.Windows.Forms.Label();
            this.m_lHoursBetween = new System.Windows.Forms.Label();
            this.m_pnlBaseSched.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
            this.m_gbCreateMultiple.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblDetails
            // 
            resources.ApplyResources(this.m_lblDetails, "m_lblDetails");
            this.m_lblDetails.Name = "m_lblDetails";
            // 
            // m_tbScheduleSummary
            // 
            resources.ApplyResources(this.m_tbScheduleSummary, "m_tbScheduleSummary");
            this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
            this.m_tbScheduleSummary.ReadOnly = true;
            // 
            // m_btnSetDefault
            // 
            resources.ApplyResources(this.m_btnSetDefault, "m_btnSetDefault");
            this.m_btnSetDefault.Name = "m_btnSetDefault";
            this.m_btnSetDefault.UseVisualStyleBackColor = false;
            this.m_btnSetDefault.Click += new System.EventHandler(this.SetDefault_Click);
            // 
            // m_cbxBase
            // 
            this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxBase.FormattingEnabled = true;
            resources.ApplyResources(this.m_cbxBase, "m_cbxBase");
            this.m_cbxBase.Name = "m_cbxBase";
            this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
            // 
            // m_lblStartNewBase
            // 
            resources.ApplyResources(this.m_lblStartNewBase, "m_lblStartNewBase");
            this.m_lblStartNewBase.Name = "m_lblStartNewBase";
            // 
            // m_pnlBaseSched
            // 
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedOnce);
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
            resources.ApplyResources(this.m_pnlBaseSched, "m_pnlBaseSched");
            this.m_pnlBaseSched.Name = "m_pnlBaseSched";
            // 
            // m_uctBaseSchedOnce
            // 
            resources.ApplyResources(this.m_uctBaseSchedOnce, "m_uctBaseSchedOnce");
            this.m_uctBaseSchedOnce.Name = "m_uctBaseSchedOnce";
            this.m_uctBaseSchedOnce.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // m_uctBaseSchedMonth
            // 
            resources.ApplyResources(this.m_uctBaseSchedMonth, "m_uctBaseSchedMonth");
            this.m_uctBaseSchedMonth.Name = "m_uctBaseSchedMonth";
            this.m_uctBaseSchedMonth.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // m_uctBaseSchedWeek
            // 
            resources.ApplyResources(this.m_uctBaseSchedWeek, "m_uctBaseSchedWeek");
            this.m_uctBaseSchedWeek.Name = "m_uctBaseSchedWeek";
            this.m_uctBaseSchedWeek.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // m_nudDistribute
            // 
            resources.ApplyResources(this.m_nudDistribute, "m_nudDistribute");
            this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.m_nudDistribute.Name = "m_nudDistribute";
            this.m_nudDistribute.ValueChanged += new System.EventHandler(this.ScheduleChanged);
            // 
            // m_lblDistribute
            // 
            resources.ApplyResources(this.m_lblDistribute, "m_lblDistribute");
            this.m_lblDistribute.Name = "m_lblDistribute";
            // 
            // m_gbCreateMultiple
            // 
            this.m_gbCreateMultiple.Controls.Add(this.m_cbxTimeBetween);
            this.m_gbCreateMultiple.Controls.Add(this.m_lLastPointAt);
            this.m_gbCreateMultiple.Controls.Add(this.m_udNumberOfPoints);
            this.m_gbCreateMultiple.Controls.Add(this.m_lNumberOfPoints);
            this.m_gbCreateMultiple.Controls.Add(this.m_lHoursBetween);
            resources.ApplyResources(this.m_gbCreateMultiple, "m_gbCreateMultiple");
            this.m_gbCreateMultiple.Name = "m_gbCreateMultiple";
            this.m_gbCreateMultiple.TabStop = false;
            // 
            // m_cbCreateMultiple
            // 
            resources.ApplyResources(this.m_cbCreateMultiple, "m_cbCreateMultiple");
            this.m_cbCreateMultiple.Name = "m_cbCreateMultiple";
            this.m_cbCreateMultiple.CheckedChanged += new System.EventHandler(this.m_cbCreateMultiple_CheckedChanged);
            // 
            // m_cbxTimeBetween
            // 
            this.m_cbxTimeBetween.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxTimeBetween.FormattingEnabled = true;
            this.m_cbxTimeBetween.Items.AddRange(new object[] {
            resources.GetString("m_cbxTimeBetween.Items"),
            resources.GetString("m_cbxTimeBetween.Items1"),
            resources.GetString("m_cbxTimeBetween.Items2"),
            resources.GetString("m_cbxTimeBetween.Items3"),
            resources.GetString("m_cbxTimeBetween.Items4"),
            resources.GetString("m_cbxTimeBetween.Items5"),
            resources.GetString("m_cbxTimeBetween.Items6"),
            resources.GetString("m_cbxTimeBetween.Items7"),
            resources.GetString("m_cbxTimeBetween.Items8"),
            resources.GetString("m_cbxTimeBetween.Items9"),
            resources.GetString("m_cbxTimeBetween.Items10"),
            resources.GetString("m_cbxTimeBetween.Items11"),
            resources.GetString("m_cbxTimeBetween.Items12"),
            resources.GetString("m_cbxTimeBetween.Items13"),
            resources.GetString("m_cbxTimeBetween.Items14"),
            resources.GetString("m_cbxTimeBetween.Items15"),
            resources.GetString("m_cbxTimeBetween.Items16"),
            resources.GetString("m_cbxTimeBetween.Items17"),
            resources.GetString("m_cbxTimeBetween.Items18"),
            resources.GetString("m_cbxTimeBetween.Items19"),
            resources.GetString("m_cbxTimeBetween.Items20"),
            resources.GetString("m_cbxTimeBetween.Items21"),
            resources.GetString("m_cbxTimeBetween.Items22"),
            resources.GetString("m_cbxTimeBetween.Items23"),
            resources.GetString("m_cbxTimeBetween.Items24"),
            resources.GetString("m_cbxTimeBetween.Items25")});
            resources.ApplyResources(this.m_cbxTimeBetween, "m_cbxTimeBetween");
            this.m_cbxTimeBetween.Name = "m_cbxTimeBetween";
            this.m_cbxTimeBetween.SelectedIndexChanged += new System.EventHandler(this.m_cbxTimeBetween_SelectedIndexChanged);
            // 
            // m_lLastPointAt
            // 
            resources.ApplyResources(this.m_lLastPointAt, "m_lLastPointAt");
            this.m_lLastPointAt.Name = "m_lLastPointAt";
            // 
            // m_udNumberOfPoints
            // 
            resources.ApplyResources(this.m_udNumberOfPoints, "m_udNumberOfPoints");
            this.m_udNumberOfPoints.Maximum = new decimal(new int[] {
            96,
            0,
            0,
            0});
            this.m_udNumberOfPoints.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_udNumberOfPoints.Name = "m_udNumberOfPoints";
            this.m_udNumberOfPoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.m_udNumberOfPoints.ValueChanged += new System.EventHandler(this.m_udNumberOfPoints_ValueChanged);
            // 
            // m_lNumberOfPoints
            // 
            resources.ApplyResources(this.m_lNumberOfPoints, "m_lNumberOfPoints");
            this.m_lNumberOfPoints.Name = "m_lNumberOfPoints";
            // 
            // m_lHoursBetween
            // 
            resources.ApplyResources(this.m_lHoursBetween, "m_lHoursBetween");
            this.m_lHoursBetween.Name = "m_lHoursBetween";
            // 
            // WizPageSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cbCreateMultiple);
            this.Controls.Add(this.m_gbCreateMultiple);
            this.Controls.Add(this.m_nudDistribute);
            this.Controls.Add(this.m_lblDistribute);
            this.Controls.Add(this.m_pnlBaseSched);
            this.Controls.Add(this.m_cbxBase);
            this.Controls.Add(this.m_lblStartNewBase);
            this.Controls.Add(this.m_btnSetDefault);
            this.Controls.Add(this.m_tbScheduleSummary);
            this.Controls.Add(this.m_lblDetails);
            resources.ApplyResources(this, "$this");
            this.Name = "WizPageSchedule";
            this.m_pnlBaseSched.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.m_gbCreateMultiple.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_udNumberOfPoints)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
