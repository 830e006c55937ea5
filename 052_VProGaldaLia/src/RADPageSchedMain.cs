/*
 * Edits the schedule of a backup image job as two scheduler tasks: a base task that starts a new
 * recovery point set, and an incremental task that creates recovery points on selected weekdays,
 * optionally several times a day. Load and UpdateControls copy the job's tasks into the controls.
 * Each later edit goes through OnChanged, which rebuilds both tasks from the controls to refresh
 * the summary text. Apply stores the rebuilt tasks in m_BaseTask and m_IncTask. ApplyCheck and
 * SetDetails read those stored fields, so they only see what the last Apply or Customize produced.
 * m_bInitialized stays false while controls are being filled so that those changes neither notify
 * the parent dialog nor rebuild the summary.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VPro.Resources;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using VProScheduler;
using VProEsxConnection;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class RADPageSchedMain : UI.Forms.RandomAccessDialogPage
    {
        /// <summary>
        /// Fallback spacing between recovery points, in minutes. It is used when the job has no
        /// incremental task, by SetDefaultMPD, and by GetMinutesBetween when no usable item is
        /// selected.
        /// </summary>
        private readonly int DEFAULT_MINUTES_INTERVAL = 60;

        /// <summary>
        /// Starts as the job's type. GatherBaseTaskData and the Customize dialog can change it, and
        /// SetDetails writes it back to the job.
        /// </summary>
        private eIMAGE_TYPE m_Type;
        /// <summary>
        /// Filled by Apply (and by Customize for the base task), then read by ApplyCheck and
        /// SetDetails.
        /// </summary>
        private Task m_BaseTask;
        private Task m_IncTask;

        /// <summary>
        /// Starts as the job's value. GatherIncTaskData overwrites it from the controls each time
        /// it builds a task.
        /// </summary>
        private eCONSOLIDATE_FREQUENCY m_ConFreq;
        /// <summary>
        /// While false, OnChanged ignores events, so filling the controls in Load, UpdateControls
        /// or Customize does not mark the page dirty.
        /// </summary>
        private bool m_bInitialized;

        private VProConnection _conn;

        private IProtectorAuto _protector;

        private ImageJob _ij;

        private Form _parentFrm;

        /// <summary>
        /// Set in Load from the first volume's location, and forced false for run-once jobs. The
        /// consolidate controls are enabled only while this is true.
        /// </summary>
        private bool _supportsCountQuota = true;

        /// <summary>
        /// Largest estimated maximum incremental count across the job's volumes. It stays 0 if the
        /// volumes cannot be read, and 0 turns the ApplyCheck warning off.
        /// </summary>
        private int _estMaxNumInc;

        /// <summary>
        /// When false, the distribute controls are hidden. The value is also passed to the
        /// Customize dialog.
        /// </summary>
        private bool _bIsLSRM;

        private bool _runMoreThanOnce;

        private bool _isCalledFromManager;

        private bool _isFoundOlderVersion;

        /// <summary>
        /// Decides whether repeat spacing is stored in minutes (RepeatOnMinutes) or whole hours. It
        /// also decides whether the 15- and 30-minute choices are offered.
        /// </summary>
        private bool _supportsMinutes = true;

        /// <summary>
        /// The base combo holds these plain strings. The selection is recognised by string equality
        /// in GatherBaseTaskData and m_cbxBase_SelectedIndexChanged, so item text and field values
        /// must stay identical.
        /// </summary>
        private string m_sCOB_WEEKLY = StringTable.GetString("UIM_GROUP_WEEKLY");

        private string m_sCOB_MONTHLY = StringTable.GetString("UIM_GROUP_MONTHLY");

        private string m_sCOB_QUARTERLY = StringTable.GetString("UIM_GROUP_QUARTERLY");

        private string m_sCOB_HALFYEARLY = StringTable.GetString("UIM_GROUP_HALFYEARLY");

        private string m_sCOB_YEARLY = StringTable.GetString("UIM_GROUP_YEARLY");

        /// <summary>
        /// The two custom entries are never added by LoadStrings. UpdateControls adds them only
        /// when a user-scheduled job has a base task.
        /// </summary>
        private string m_sCOB_CUSTOM_WEEKLY = StringTable.GetString("MSG_CUSTOM_WEEKLY");

        private string m_sCOB_CUSTOM_MONTHLY = StringTable.GetString("MSG_CUSTOM_MONTHLY");

        /// <summary>
        /// Remembered base tasks of user-scheduled jobs. GatherBaseTaskData returns them when the
        /// matching custom entry is selected.
        /// </summary>
        private Task m_taskCustomWeekly;

        private Task m_taskCustomMonthly;

        private System.ComponentModel.IContainer components;

        private GroupBox m_gbCreateMultiple;

        protected ComboBox m_cbConsolidate;

        protected Label m_lConsolidate;

        private Label m_lLastPointAt;

        private NumericUpDown m_udNumberOfPoints;

        private Label m_lNumberOfPoints;

        private Label m_lHoursBetween;

        private CheckBox m_cbCreateMultiple;

        private NumericUpDown m_nudDistribute;

        private Label m_lblDistribute;

        private ComboBox m_cbxTimeBetween;

        private UI.Controls.SymButton m_btnSetDefault;

        private CheckBox m_chkScheduled;

        private UCtrlBaseSchedWeek m_uctrlWeek;

        public ComboBox m_cbxBase;

        private Label m_lblStartNewBase;

        private TextBox m_tbScheduleSummary;

        private UI.Controls.SymButton m_btnCustomize;

        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The job must not be null, because its type and consolidate frequency are read here
        /// through a cast.
        /// </summary>
        public RADPageSchedMain(Form parentFrm, VProConnection conn, ImageJob ij, bool bIsLSRM)
        {
            _bIsLSRM = bIsLSRM;
            InitializeComponent();
            LoadStrings();
            _parentFrm = parentFrm;
            _ij = ij;
            _conn = conn;
            if (_conn != null)
            {
                _protector = _conn.Protector;
            }
            m_Type = ((IImageJob)_ij).Type;
            m_ConFreq = ((IImageJob)_ij).ConsolidateFrequency;
            // Distribute-across-minutes controls appear only in the LSRM variant.
            if (!bIsLSRM)
            {
                m_lblDistribute.Visible = (m_nudDistribute.Visible = false);
            }
            try
            {
                m_lLastPointAt.Text = "";
                // Item order matters: index 0 (none) is the reset value used elsewhere.
                // UpdateControls selects an item by comparing m_ConFreq with each item's
                // Frequency.
                ConsolidateFrequency[] items = new ConsolidateFrequency[3]
                {
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_NONE"), eCONSOLIDATE_FREQUENCY.FREQUENCY_NONE),
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_SELDOM"), eCONSOLIDATE_FREQUENCY.FREQUENCY_SELDOM),
                    new ConsolidateFrequency(StringTable.GetString("CBX_CONSOLIDATE_FREQUENT"), eCONSOLIDATE_FREQUENCY.FREQUENCY_FREQUENT)
                };
                m_cbConsolidate.Items.Clear();
                m_cbConsolidate.Items.AddRange(items);
                m_cbConsolidate.SelectedIndex = 0;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// An older version reached from the manager never gets minute spacing. Load re-applies
        /// this after its probe, because the probe would otherwise set the flag back to true.
        /// </summary>
        public RADPageSchedMain(Form parentFrm, VProConnection conn, ImageJob ij, bool bIsLSRM, bool bIsCalledFromManager, bool bIsFoundOlderVersion)
            : this(parentFrm, conn, ij, bIsLSRM)
        {
            _isCalledFromManager = bIsCalledFromManager;
            _isFoundOlderVersion = bIsFoundOlderVersion;
            if (_isFoundOlderVersion && _isCalledFromManager)
            {
                _supportsMinutes = false;
            }
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the designer's placeholder captions. It fills the base grouping combo with the
        /// five fixed periods and selects weekly (index 0).
        /// </summary>
        private void LoadStrings()
        {
            PageTitle = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");
            base.PageGroup = StringTable.GetString("TITLE_SCHEDULE");
            HeaderTitle = StringTable.GetString("UIM_TAB_TITLE_BACKUP_TIME");
            HeaderDescription = StringTable.GetString("UIM_TAB_MSG_SCHEDULING");
            m_chkScheduled.Text = StringTable.GetString("CHK_SCHEDULE");
            m_lblStartNewBase.Text = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
            m_cbxBase.Items.Clear();
            m_cbxBase.Items.Add(m_sCOB_WEEKLY);
            m_cbxBase.Items.Add(m_sCOB_MONTHLY);
            m_cbxBase.Items.Add(m_sCOB_QUARTERLY);
            m_cbxBase.Items.Add(m_sCOB_HALFYEARLY);
            m_cbxBase.Items.Add(m_sCOB_YEARLY);
            m_cbxBase.SelectedIndex = 0;
            m_btnCustomize.Text = StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");
            m_gbCreateMultiple.Text = "";
            m_cbCreateMultiple.Text = StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");
            m_lNumberOfPoints.Text = StringTable.GetString("UIM_MSG_NUMBER_POINTS_PER_DAY");
            m_lHoursBetween.Text = StringTable.GetString("LABEL_TIME_BETWEEN_BACKUPS");
            m_lConsolidate.Text = StringTable.GetString("UIM_LABEL_AUTOMATICALLY_OPTIMIZE");
            m_lblDistribute.Text = StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");
            m_btnSetDefault.Text = StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
            UI.Controls.ButtonAligner buttonAligner = new UI.Controls.ButtonAligner();
            buttonAligner.AddControl(m_btnSetDefault);
            buttonAligner.Layout();
            // Sets one tab stop of 8 on the summary box through a native message sent to its
            // window handle.
            int[] tabStops = new int[1] { 8 };
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, 203, 1, tabStops);
        }

        /// <summary>
        /// Runs on the Load event, and is also called directly by Apply when the page was never
        /// shown. The flag is cleared first so that filling the controls raises no change
        /// notifications.
        /// </summary>
        private void RADPageSchedMain_Load(object sender, EventArgs e)
        {
            m_bInitialized = false;
            ImageJob imageJob = _ij;
            try
            {
                // Any failure while reading volumes is swallowed. In that case count quotas stay
                // supported and the incremental estimate stays 0.
                object[] volumes = (object[])imageJob.Volumes;
                if (volumes != null)
                {
                    IImageLocation location = imageJob.get_Location((string)volumes[0]);
                    _supportsCountQuota = location.SupportsCountQuota && !_ij.RunOnce;
                    foreach (string volumeId in volumes)
                    {
                        int estMaxIncCount = ((IVolume3)_conn.GetVolume(volumeId)).EstMaxIncCount;
                        if (estMaxIncCount > _estMaxNumInc)
                        {
                            _estMaxNumInc = estMaxIncCount;
                        }
                    }
                    ProtectorUtils.OutputDebugInfo("Estimated Maximum Incremental Count: " + _estMaxNumInc.ToString());
                }
            }
            catch
            {
            }
            // Probes minute support by reading RepeatOnMinutes on a fresh task. If the interface
            // cast or the property throws, the job falls back to hour spacing.
            try
            {
                _ = ((IPQTask2)new TaskClass()).RepeatOnMinutes;
                _supportsMinutes = true;
            }
            catch
            {
                _supportsMinutes = false;
            }
            if (_isFoundOlderVersion && _isCalledFromManager)
            {
                _supportsMinutes = false;
            }
            // Replaces the designer's text items with TimeBetweenItem objects. With minutes the
            // list is 15, 30, then 1 to 23 hours (25 items), and up to 96 points a day are allowed
            // (1440/15). Without minutes it is 23 hourly items and up to 24 points.
            m_cbxTimeBetween.Items.Clear();
            if (_supportsMinutes)
            {
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_MINUTES", 15), 15));
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_MINUTES", 30), 30));
                m_udNumberOfPoints.Maximum = 96m;
            }
            else
            {
                m_udNumberOfPoints.Maximum = 24m;
            }
            m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_HOUR", 1), 60));
            for (int i = 2; i <= 23; i++)
            {
                m_cbxTimeBetween.Items.Add(new TimeBetweenItem(StringTable.Format("CBX_HOURS", i), i * 60));
            }
            m_cbConsolidate.SelectedIndex = 0;
            m_nudDistribute.Value = 0m;
            Task task = _ij.Task as Task;
            Task incrementalTask = _ij.IncrementalTask as Task;
            m_BaseTask = task;
            // Only the base task is cached here. The incremental task is passed straight to
            // UpdateControls, and m_IncTask is left for Apply to fill.
            UpdateControls(task, incrementalTask);
            m_bInitialized = true;
            // RunMoreThanOnce has to be set before the page loads to have any effect.
            if (_runMoreThanOnce && m_chkScheduled.Checked)
            {
                m_cbCreateMultiple.Checked = true;
            }
        }

        /// <summary>
        /// Copies a base and an incremental task into the controls. Start and end default to 09:00
        /// today, and the interval defaults to monthly.
        /// </summary>
        private void UpdateControls(Task baseTask, Task incTask)
        {
            int minutesBetween = DEFAULT_MINUTES_INTERVAL;
            System.DateTime startTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0);
            System.DateTime endTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0);
            eINTERVAL interval = eINTERVAL.INTERVAL_MONTHLY;
            if (baseTask == null)
            {
                // Without a base task, the grouping comes from the job's stored BaseInterval, if
                // the job exposes one.
                if (_ij is IImageJob2 imageJob)
                {
                    interval = (eINTERVAL)imageJob.BaseInterval;
                }
            }
            else
            {
                interval = baseTask.RepeatInterval;
            }
            if (m_Type == eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED)
            {
                // Intervals outside these five leave the combo's current selection unchanged.
                switch (interval)
                {
                    case eINTERVAL.INTERVAL_MONTHLY:
                        m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                        break;
                    case eINTERVAL.INTERVAL_WEEKLY:
                        m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                        break;
                    case eINTERVAL.INTERVAL_QUARTERLY:
                        m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                        break;
                    case eINTERVAL.INTERVAL_SEMI_ANNUAL:
                        m_cbxBase.SelectedItem = m_sCOB_HALFYEARLY;
                        break;
                    case eINTERVAL.INTERVAL_ANNUAL:
                        m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                        break;
                }
            }
            else if (m_Type == eIMAGE_TYPE.IMAGE_TYPE_USER_SCHEDULED && baseTask != null)
            {
                // A base task whose interval is neither weekly nor monthly still shows the custom
                // monthly entry, but it is not remembered in m_taskCustomMonthly.
                string customItem = m_sCOB_CUSTOM_MONTHLY;
                if (baseTask.RepeatInterval == eINTERVAL.INTERVAL_WEEKLY)
                {
                    m_taskCustomWeekly = baseTask;
                    customItem = m_sCOB_CUSTOM_WEEKLY;
                }
                else if (baseTask.RepeatInterval == eINTERVAL.INTERVAL_MONTHLY)
                {
                    m_taskCustomMonthly = baseTask;
                    customItem = m_sCOB_CUSTOM_MONTHLY;
                }
                // The check stops the same custom entry being added again when Customize
                // repopulates the page.
                if (!m_cbxBase.Items.Contains(customItem))
                {
                    m_cbxBase.Items.Add(customItem);
                }
                m_cbxBase.SelectedItem = customItem;
            }
            if (incTask != null)
            {
                uint repeatOn = 0u;
                repeatOn = (uint)incTask.RepeatOn;
                startTime = incTask.StartDateTime.ToLocalTime();
                endTime = incTask.RepeatHourEndTime.ToLocalTime();
                if (_supportsMinutes)
                {
                    IPQTask2 extendedTask = (IPQTask2)incTask;
                    minutesBetween = extendedTask.RepeatOnMinutes;
                    // Values under 15, including 0 from a task without minute spacing, are treated
                    // as hourly.
                    if (minutesBetween < 15)
                    {
                        minutesBetween = 60;
                    }
                    m_nudDistribute.Value = extendedTask.DistributeBackupMinutes;
                }
                else
                {
                    short Hours = 0;
                    incTask.GetRepeatHourInterval(ref Hours);
                    // An hour interval of 0 (a single daily point) is clamped to 1, giving 60
                    // minutes.
                    if (Hours < 1)
                    {
                        Hours = 1;
                    }
                    minutesBetween = Hours * 60;
                }
                // The week control is given the start time in UTC, after the local conversion
                // above.
                m_uctrlWeek.SetTaskProperties(startTime.ToUniversalTime(), repeatOn);
            }
            SelectTimeBetween(minutesBetween);
            // More than one backup a day turns on the multi-point section and restores the saved
            // consolidate choice. Otherwise the section is reset to its minimum and to no
            // consolidation.
            int numberOfBackupsPerDay = ProtectorUtils.GetNumberOfBackupsPerDay(startTime, endTime, minutesBetween);
            if (numberOfBackupsPerDay > 1)
            {
                m_cbCreateMultiple.Checked = true;
                m_udNumberOfPoints.Value = numberOfBackupsPerDay;
                foreach (ConsolidateFrequency item in m_cbConsolidate.Items)
                {
                    if (m_ConFreq == item.Frequency)
                    {
                        m_cbConsolidate.SelectedItem = item;
                        break;
                    }
                }
            }
            else
            {
                m_cbCreateMultiple.Checked = false;
                m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
                m_cbConsolidate.SelectedIndex = 0;
            }
            if (_ij != null && m_Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE)
            {
                m_lConsolidate.Visible = false;
                m_cbConsolidate.Visible = false;
                m_lblStartNewBase.Visible = false;
                m_cbxBase.Visible = false;
                m_btnCustomize.Visible = false;
                // Archive jobs hide the grouping controls, and the distribute row moves up to sit
                // just below the multi-point group box.
                m_lblDistribute.Top = m_gbCreateMultiple.Bottom + 7;
                m_nudDistribute.Top = m_gbCreateMultiple.Bottom + 5;
            }
            // A job counts as scheduled only when it has an incremental task and its type is
            // scheduled, user-scheduled, user-scheduled VM or archive.
            bool scheduled = false;
            if (m_Type == eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED)
            {
                if (incTask != null)
                {
                    scheduled = true;
                }
            }
            else if ((m_Type == eIMAGE_TYPE.IMAGE_TYPE_USER_SCHEDULED || m_Type == eIMAGE_TYPE.IMAGE_TYPE_USER_SCHEDULED_VM) && incTask != null)
            {
                scheduled = true;
            }
            else if (m_Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE && incTask != null)
            {
                scheduled = true;
            }
            m_chkScheduled.Checked = scheduled;
            // The handlers are called directly because setting Checked to its current value raises
            // no CheckedChanged event, and the enabled states must still be synced.
            m_chkScheduled_CheckedChanged(null, null);
            m_cbCreateMultiple_CheckedChanged(null, null);
            UpdateLastPointTime();
            UpdateSummaryText(baseTask, incTask);
        }

        /// <summary>
        /// Resets the multi-point section: unchecked, hourly spacing, minimum point count, no
        /// consolidation.
        /// </summary>
        private void SetDefaultMPD()
        {
            m_cbCreateMultiple.Checked = false;
            SelectTimeBetween(DEFAULT_MINUTES_INTERVAL);
            m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            m_cbConsolidate.SelectedIndex = 0;
        }

        public override bool Apply()
        {
            if (!m_bInitialized)
            {
                // Fills the controls from the job first, so that a page that was never displayed
                // does not save empty controls.
                RADPageSchedMain_Load(null, null);
            }
            try
            {
                // The incremental task is gathered first; doing so also updates m_ConFreq.
                // GatherBaseTaskData can show an alert and return null.
                Task task = GatherIncTaskData();
                m_BaseTask = GatherBaseTaskData();
                m_IncTask = task;
                // Archive jobs delegate saving to the parent RADSchedule's base page, and its
                // result becomes this page's result.
                if (_ij != null && m_Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE && ((RADSchedule)_parentFrm).m_basePage != null)
                {
                    return ((RandomAccessOrWizardBasePage)((RADSchedule)_parentFrm).m_basePage).Apply();
                }
                // A null incremental task is an error only when scheduling is checked but no
                // weekday is chosen. With scheduling unchecked, the null task means the job is
                // unscheduled.
                if (task == null && !m_uctrlWeek.AnyDaysSelected() && m_chkScheduled.Checked)
                {
                    AlertDialog.Show(StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"), PageTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Result info = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(Handle, PageTitle, info, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the tasks stored by the last Apply. It warns when the job has a zero consolidate
        /// frequency and a set would hold more incrementals than the volumes' estimate. If the user
        /// answers No, focus moves to the consolidate combo and false is returned.
        /// </summary>
        public bool ApplyCheck()
        {
            if (m_ConFreq == 0 && _estMaxNumInc > 0)
            {
                int incrementalsSetCount = 0;
                int newBaseSetCount = 0;
                int numberOfIncrementalsPerSet = ProtectorUtils.GetNumberOfIncrementalsPerSet(m_BaseTask, m_IncTask, ref incrementalsSetCount, ref newBaseSetCount);
                if (numberOfIncrementalsPerSet > _estMaxNumInc)
                {
                    string text = StringTable.Format("MSG_SCHEDULE_TOO_MANY_INCS_WARNING", numberOfIncrementalsPerSet);
                    text += "\n\n";
                    text += StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                    if (AlertDialog.Show(this, text, StringTable.GetString("UIM_TAB_TITLE_SCHEDULING"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    {
                        m_cbConsolidate.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shared change handler. It tells the parent dialog that the page changed and rebuilds the
        /// summary.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (m_bInitialized)
            {
                base.DlgParent.NotifyDataChanged(this);
                UpdateSummaryText();
            }
        }

        /// <summary>
        /// Builds the base task from the grouping combo. Archive jobs always get a disabled monthly
        /// task. For other jobs, choosing a preset period converts m_Type to scheduled.
        /// </summary>
        private Task GatherBaseTaskData()
        {
            Task task = new TaskClass();
            if (m_Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE)
            {
                task.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                task.Enabled = false;
                task.RepeatInterval = eINTERVAL.INTERVAL_MONTHLY;
                task.AddRepeatDay(0);
                task.StartDateTime = System.DateTime.UtcNow;
                return task;
            }
            string text = (string)m_cbxBase.SelectedItem;
            // An empty selection, or text matching no entry, shows an alert and returns null.
            // Because the summary refresh also calls this method, the alert can appear while
            // editing, not only on Apply.
            if (text == null || text.Length == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_MUST_SELECT_GROUPING"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            task.Description = StringTable.GetString("UIM_MSG_SET_SCHEDULE");
            task.StartDateTime = System.DateTime.UtcNow;
            if (text == m_sCOB_WEEKLY)
            {
                task.RepeatInterval = eINTERVAL.INTERVAL_WEEKLY;
                task.AddRepeatDay(0);
                m_Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED;
            }
            else if (text == m_sCOB_MONTHLY)
            {
                task.RepeatInterval = eINTERVAL.INTERVAL_MONTHLY;
                task.AddRepeatDay(0);
                m_Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED;
            }
            else if (text == m_sCOB_QUARTERLY)
            {
                task.RepeatInterval = eINTERVAL.INTERVAL_QUARTERLY;
                task.AddRepeatDay(0);
                m_Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED;
            }
            else if (text == m_sCOB_HALFYEARLY)
            {
                task.RepeatInterval = eINTERVAL.INTERVAL_SEMI_ANNUAL;
                task.AddRepeatDay(0);
                m_Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED;
            }
            else if (text == m_sCOB_YEARLY)
            {
                task.RepeatInterval = eINTERVAL.INTERVAL_ANNUAL;
                task.AddRepeatDay(0);
                m_Type = eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED;
            }
            else if (text == m_sCOB_CUSTOM_WEEKLY)
            {
                if (m_taskCustomWeekly != null)
                {
                    task = m_taskCustomWeekly;
                    m_Type = eIMAGE_TYPE.IMAGE_TYPE_USER_SCHEDULED;
                }
                else
                {
                    // If no custom task was remembered, the job's existing task is reused and
                    // m_Type is left unchanged.
                    task = _ij.Task as Task;
                }
            }
            else if (text == m_sCOB_CUSTOM_MONTHLY)
            {
                if (m_taskCustomMonthly != null)
                {
                    task = m_taskCustomMonthly;
                    m_Type = eIMAGE_TYPE.IMAGE_TYPE_USER_SCHEDULED;
                }
                else
                {
                    task = _ij.Task as Task;
                }
            }
            else
            {
                AlertDialog.Show(StringTable.GetString("UIM_ERR_INVALID_GROUPING"), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            return task;
        }

        /// <summary>
        /// Builds the incremental task from the week control. It returns null when scheduling is
        /// off or no weekday is selected.
        /// </summary>
        private Task GatherIncTaskData()
        {
            Task task = new TaskClass();
            task.Description = StringTable.GetString("UIM_MSG_POINT_SCHEDULE");
            task.StartDateTime = System.DateTime.UtcNow;
            m_uctrlWeek.GetTaskProperties(ref task);
            if (m_uctrlWeek.AnyDaysSelected() && m_chkScheduled.Checked)
            {
                if (m_cbCreateMultiple.Checked)
                {
                    m_ConFreq = ((ConsolidateFrequency)m_cbConsolidate.SelectedItem).Frequency;
                    int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                    if (_supportsMinutes)
                    {
                        ((IPQTask2)task).RepeatOnMinutes = minutesBetween;
                    }
                    else
                    {
                        short hours = (short)(minutesBetween / 60);
                        task.SetRepeatHourInterval(hours);
                    }
                    // The last point falls (points − 1) × spacing after the start. For example, 4
                    // points 30 minutes apart end 90 minutes after the start.
                    int totalMinutes = ((int)m_udNumberOfPoints.Value - 1) * minutesBetween;
                    System.DateTime endTime = task.StartDateTime.AddMinutes(totalMinutes);
                    task.RepeatHourEndTime = endTime;
                }
                else
                {
                    // A single daily point has hour interval 0, and its end equals its start.
                    m_ConFreq = eCONSOLIDATE_FREQUENCY.FREQUENCY_NONE;
                    task.SetRepeatHourInterval(0);
                    task.RepeatHourEndTime = task.StartDateTime;
                }
            }
            else
            {
                task = null;
            }
            // Casting null gives null, so the distribute minutes are set only when a task was
            // built.
            IPQTask2 extendedTask = (IPQTask2)task;
            if (extendedTask != null)
            {
                extendedTask.DistributeBackupMinutes = (uint)m_nudDistribute.Value;
            }
            return task;
        }

        /// <summary>
        /// Rebuilds both tasks from the controls just for display. This can change m_Type,
        /// m_ConFreq and the custom-task choice as a side effect.
        /// </summary>
        private void UpdateSummaryText()
        {
            Task baseTask = GatherBaseTaskData();
            Task incTask = GatherIncTaskData();
            UpdateSummaryText(baseTask, incTask);
        }

        private void UpdateSummaryText(Task baseTask, Task incTask)
        {
            eINTERVAL intvl = eINTERVAL.INTERVAL_MONTHLY;
            if (baseTask == null)
            {
                if (_ij is IImageJob2 imageJob)
                {
                    intvl = (eINTERVAL)imageJob.BaseInterval;
                }
            }
            else
            {
                intvl = baseTask.RepeatInterval;
            }
            // The resulting text goes through FixLineFeeds before it is shown in the multiline
            // box.
            string scheduleSummaryText = VProUtils.GetScheduleSummaryText(m_Type, intvl, baseTask, true, incTask, true, null);
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(scheduleSummaryText);
        }

        /// <summary>
        /// Raised when the week control changes. Multi-point and distribute options are available
        /// only while at least one weekday is selected.
        /// </summary>
        private void m_dtStartTime_ValueChanged(object sender, EventArgs e)
        {
            Label lblDistribute = m_lblDistribute;
            bool enabled = (m_nudDistribute.Enabled = (m_cbCreateMultiple.Enabled = m_uctrlWeek.AnyDaysSelected()));
            lblDistribute.Enabled = enabled;
            if (!m_cbCreateMultiple.Enabled)
            {
                // Unchecking raises the checkbox's own handler, which refreshes the label and the
                // summary.
                m_cbCreateMultiple.Checked = false;
            }
            else
            {
                UpdateLastPointTime();
                OnChanged(null, null);
            }
        }

        /// <summary>
        /// Returns 60 for index −1 (nothing selected), for an index out of range, or for an item
        /// that is not a TimeBetweenItem.
        /// </summary>
        private int GetMinutesBetween(int index)
        {
            int result = 60;
            if (index >= 0 && index < m_cbxTimeBetween.Items.Count && m_cbxTimeBetween.Items[index] is TimeBetweenItem timeBetweenItem)
            {
                result = timeBetweenItem.MinutesBetween;
            }
            return result;
        }

        /// <summary>
        /// Selects the first item with exactly this spacing. If none matches, for example a stored
        /// 45, it falls back to index 0, which is 15 minutes when minutes are supported and 1 hour
        /// otherwise.
        /// </summary>
        private void SelectTimeBetween(int minutesBetween)
        {
            for (int i = 0; i < m_cbxTimeBetween.Items.Count; i++)
            {
                if (m_cbxTimeBetween.Items[i] is TimeBetweenItem timeBetweenItem && minutesBetween == timeBetweenItem.MinutesBetween)
                {
                    m_cbxTimeBetween.SelectedIndex = i;
                    return;
                }
            }
            m_cbxTimeBetween.SelectedIndex = 0;
        }

        private void MakeSureNumberOfPointsIsInRange()
        {
            int minutesBetween = GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
            if (minutesBetween <= 0)
            {
                minutesBetween = 60;
            }
            // The most points that fit in a day is 1440 / spacing, rounded up. For example, 420
            // minutes (7 hours) gives 3 remainder 180, so 4 points; 15 minutes gives 96.
            int maxPoints = 1440 / minutesBetween;
            if (1440 % minutesBetween > 0)
            {
                maxPoints++;
            }
            // An empty or too-small entry is reset to the minimum. Setting Value raises
            // ValueChanged again, but the second pass finds the value in range.
            if (m_udNumberOfPoints.Value < m_udNumberOfPoints.Minimum || string.IsNullOrEmpty(m_udNumberOfPoints.Text.Trim()))
            {
                m_udNumberOfPoints.Value = m_udNumberOfPoints.Minimum;
            }
            else if (m_udNumberOfPoints.Value > maxPoints)
            {
                m_udNumberOfPoints.Value = maxPoints;
            }
            UpdateLastPointTime();
            OnChanged(null, null);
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
        /// Shows when the day's last point will be created. With a single point it shows the start
        /// time instead.
        /// </summary>
        private void UpdateLastPointTime()
        {
            if (!m_cbCreateMultiple.Checked)
            {
                m_lLastPointAt.Text = "";
                System.DateTime startTime = m_uctrlWeek.StartTime;
                m_lLastPointAt.Text = StringTable.Format("UIM_MSG_NEXT_RECOVERY_POINT_AT", startTime.ToShortTimeString());
            }
            else
            {
                int totalMinutes = ((int)m_udNumberOfPoints.Value - 1) * GetMinutesBetween(m_cbxTimeBetween.SelectedIndex);
                System.DateTime startTime2 = m_uctrlWeek.StartTime;
                System.DateTime lastTime = startTime2.AddMinutes(totalMinutes);
                // Comparing DayOfYear spots points that spill past midnight. For example, a 22:00
                // start with 3 points 2 hours apart ends at 02:00, which triggers the next-day
                // message.
                if (startTime2.DayOfYear != lastTime.DayOfYear)
                {
                    m_lLastPointAt.Text = StringTable.Format("UIM_MSG_LAST_RECOVERY_POINT_AT_NEXT", lastTime.ToShortTimeString());
                }
                else
                {
                    m_lLastPointAt.Text = StringTable.Format("UIM_MSG_LAST_RECOVERY_POINT_AT", lastTime.ToShortTimeString());
                }
            }
        }

        private void m_cbCreateMultiple_CheckedChanged(object sender, EventArgs e)
        {
            m_cbxTimeBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_udNumberOfPoints.Enabled = m_cbCreateMultiple.Checked;
            m_lHoursBetween.Enabled = m_cbCreateMultiple.Checked;
            m_lLastPointAt.Enabled = m_cbCreateMultiple.Checked;
            // The consolidate choice also needs count-quota support from the location.
            m_lConsolidate.Enabled = m_cbCreateMultiple.Checked && _supportsCountQuota;
            m_cbConsolidate.Enabled = m_cbCreateMultiple.Checked && _supportsCountQuota;
            UpdateLastPointTime();
            OnChanged(null, null);
        }

        /// <summary>
        /// Writes the page's stored state back to the job, so it should follow a successful Apply.
        /// </summary>
        public void SetDetails()
        {
            _ij.Type = m_Type;
            _ij.Task = m_BaseTask;
            // Scheduled and archive jobs without an incremental task keep no base task either.
            if (m_IncTask == null && (_ij.Type == eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED || _ij.Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE))
            {
                _ij.Task = null;
            }
            _ij.IncrementalTask = m_IncTask;
            _ij.ConsolidateFrequency = m_ConFreq;
            // Scheduled jobs record the base period in BaseInterval and keep the base task
            // disabled.
            if (_ij.Type == eIMAGE_TYPE.IMAGE_TYPE_SCHEDULED && m_BaseTask != null)
            {
                ((IImageJob2)_ij).BaseInterval = (uint)m_BaseTask.RepeatInterval;
                m_BaseTask.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the default schedule for the current image type into the week control, and resets
        /// the multi-point and distribute settings.
        /// </summary>
        private void SetDefault_Click(object sender, EventArgs e)
        {
            Task task = new TaskClass();
            VProUtils.GetDefaultSchedule(m_Type, null, null, task);
            uint repeatOn = 0u;
            System.DateTime startTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 9, 0, 0).ToUniversalTime();
            if (task != null)
            {
                repeatOn = (uint)task.RepeatOn;
                startTime = task.StartDateTime.ToLocalTime();
                m_chkScheduled.Checked = true;
            }
            else
            {
                m_chkScheduled.Checked = false;
            }
            m_uctrlWeek.SetTaskProperties(startTime, repeatOn);
            SetDefaultMPD();
            m_nudDistribute.Value = 0m;
        }

        private void m_nudDistribute_ValueChanged(object sender, EventArgs e)
        {
            OnChanged(sender, e);
        }

        /// <summary>
        /// Enables the week control with the checkbox. Multi-point and distribute need both
        /// scheduling and a selected weekday.
        /// </summary>
        private void m_chkScheduled_CheckedChanged(object sender, EventArgs e)
        {
            bool scheduled = m_chkScheduled.Checked;
            m_uctrlWeek.Enabled = scheduled;
            Label lblDistribute = m_lblDistribute;
            bool enabled = (m_nudDistribute.Enabled = (m_cbCreateMultiple.Enabled = scheduled && m_uctrlWeek.AnyDaysSelected()));
            lblDistribute.Enabled = enabled;
            if (!m_cbCreateMultiple.Enabled)
            {
                m_cbCreateMultiple.Checked = false;
                // On this branch the summary is refreshed directly instead of through OnChanged.
                UpdateSummaryText();
            }
            else
            {
                OnChanged(sender, e);
            }
        }

        /// <summary>
        /// Opens the base-schedule editor on the currently built tasks. On OK it adopts the
        /// returned type and base task and repopulates with notifications suppressed, then raises
        /// one change. The job must implement IImageJob2 for the cast here.
        /// </summary>
        private void m_btnCustomize_Click(object sender, EventArgs e)
        {
            Task incTaskData = GatherIncTaskData();
            Task baseTaskData = GatherBaseTaskData();
            eINTERVAL baseInterval = (eINTERVAL)((IImageJob2)_ij).BaseInterval;
            DlgEditBaseSched dlg = new DlgEditBaseSched(m_Type, baseTaskData, baseInterval, _bIsLSRM);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                m_Type = dlg.Type;
                m_BaseTask = dlg.BaseTask;
                m_bInitialized = false;
                UpdateControls(m_BaseTask, incTaskData);
                m_bInitialized = true;
                OnChanged(null, null);
            }
        }

        private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = (string)m_cbxBase.SelectedItem;
            if (text != null)
            {
                bool enabled = false;
                // Only weekly and monthly groupings, preset or custom, can be customised.
                if (text == m_sCOB_MONTHLY || text == m_sCOB_WEEKLY || text == m_sCOB_CUSTOM_MONTHLY || text == m_sCOB_CUSTOM_WEEKLY)
                {
                    enabled = true;
                }
                m_btnCustomize.Enabled = enabled;
            }
            OnChanged(null, null);
        }

        /// <summary>
        /// Write-only. It is read once in Load to pre-check the multi-point option.
        /// </summary>
        public bool RunMoreThanOnce
        {
            set
            {
                _runMoreThanOnce = value;
            }
        }

        /// <summary>
        /// Archive jobs get the file-options help topic; all others get the drive-options topic.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                if (_ij != null && m_Type == eIMAGE_TYPE.IMAGE_TYPE_ARCHIVE)
                {
                    return "change_schedule_file_options.htm";
                }
                return "change_schedule_drive_options.htm";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The captions marked with an asterisk are replaced in LoadStrings, the
        /// time-between text items are replaced in Load, and Leave on the point counter also runs
        /// the range check.
        /// </summary>
        private void InitializeComponent()
        {
            m_gbCreateMultiple = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            m_lHoursBetween = new Label();
            m_cbConsolidate = new ComboBox();
            m_cbxTimeBetween = new ComboBox();
            m_udNumberOfPoints = new NumericUpDown();
            m_lNumberOfPoints = new Label();
            m_lLastPointAt = new Label();
            m_lConsolidate = new Label();
            m_cbCreateMultiple = new CheckBox();
            m_nudDistribute = new NumericUpDown();
            m_lblDistribute = new Label();
            m_btnSetDefault = new UI.Controls.SymButton();
            m_chkScheduled = new CheckBox();
            m_cbxBase = new ComboBox();
            m_lblStartNewBase = new Label();
            m_tbScheduleSummary = new TextBox();
            m_btnCustomize = new UI.Controls.SymButton();
            m_uctrlWeek = new UCtrlBaseSchedWeek();
            m_gbCreateMultiple.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_udNumberOfPoints).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_nudDistribute).BeginInit();
            SuspendLayout();
            // 
            // m_gbCreateMultiple
            // 
            m_gbCreateMultiple.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_gbCreateMultiple.Controls.Add(tableLayoutPanel1);
            m_gbCreateMultiple.Location = new System.Drawing.Point(14, 141);
            m_gbCreateMultiple.Name = "m_gbCreateMultiple";
            m_gbCreateMultiple.Size = new System.Drawing.Size(431, 140);
            m_gbCreateMultiple.TabIndex = 5;
            m_gbCreateMultiple.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(m_lHoursBetween, 0, 0);
            tableLayoutPanel1.Controls.Add(m_cbConsolidate, 1, 3);
            tableLayoutPanel1.Controls.Add(m_cbxTimeBetween, 1, 0);
            tableLayoutPanel1.Controls.Add(m_udNumberOfPoints, 1, 1);
            tableLayoutPanel1.Controls.Add(m_lNumberOfPoints, 0, 1);
            tableLayoutPanel1.Controls.Add(m_lLastPointAt, 0, 2);
            tableLayoutPanel1.Controls.Add(m_lConsolidate, 0, 3);
            tableLayoutPanel1.Location = new System.Drawing.Point(10, 21);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(415, 110);
            tableLayoutPanel1.TabIndex = 8;
            // 
            // m_lHoursBetween
            // 
            m_lHoursBetween.AutoSize = true;
            m_lHoursBetween.ImeMode = ImeMode.NoControl;
            m_lHoursBetween.Location = new System.Drawing.Point(3, 6);
            m_lHoursBetween.Margin = new Padding(3, 6, 3, 0);
            m_lHoursBetween.Name = "m_lHoursBetween";
            m_lHoursBetween.Size = new System.Drawing.Size(156, 13);
            m_lHoursBetween.TabIndex = 1;
            m_lHoursBetween.Text = "*Time between recovery points:";
            m_lHoursBetween.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbConsolidate
            // 
            m_cbConsolidate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_cbConsolidate.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbConsolidate.ItemHeight = 13;
            m_cbConsolidate.Location = new System.Drawing.Point(269, 85);
            m_cbConsolidate.Name = "m_cbConsolidate";
            m_cbConsolidate.Size = new System.Drawing.Size(143, 21);
            m_cbConsolidate.TabIndex = 7;
            m_cbConsolidate.SelectedIndexChanged += new EventHandler(OnChanged);
            // 
            // m_cbxTimeBetween
            // 
            m_cbxTimeBetween.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_cbxTimeBetween.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbxTimeBetween.FormattingEnabled = true;
            m_cbxTimeBetween.Items.AddRange(new object[]
            {
                "15 Minutes", "30 Minutes", "45 Minutes", "1 Hour", "2 Hours", "3 Hours", "4 Hours", "5 Hours", "6 Hours", "7 Hours",
                "8 Hours", "9 Hours", "10 Hours", "11 Hours", "12 Hours", "13 Hours", "14 Hours", "15 Hours", "16 Hours", "17 Hours",
                "18 Hours", "19 Hours", "20 Hours", "21 Hours", "22 Hours", "23 Hours"
            });
            m_cbxTimeBetween.Location = new System.Drawing.Point(326, 3);
            m_cbxTimeBetween.Name = "m_cbxTimeBetween";
            m_cbxTimeBetween.Size = new System.Drawing.Size(86, 21);
            m_cbxTimeBetween.TabIndex = 2;
            m_cbxTimeBetween.SelectedIndexChanged += new EventHandler(m_cbxTimeBetween_SelectedIndexChanged);
            // 
            // m_udNumberOfPoints
            // 
            m_udNumberOfPoints.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_udNumberOfPoints.Location = new System.Drawing.Point(326, 30);
            m_udNumberOfPoints.Maximum = new decimal(new int[] { 96, 0, 0, 0 });
            m_udNumberOfPoints.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            m_udNumberOfPoints.Name = "m_udNumberOfPoints";
            m_udNumberOfPoints.Size = new System.Drawing.Size(86, 20);
            m_udNumberOfPoints.TabIndex = 4;
            m_udNumberOfPoints.Value = new decimal(new int[] { 2, 0, 0, 0 });
            m_udNumberOfPoints.ValueChanged += new EventHandler(m_udNumberOfPoints_ValueChanged);
            m_udNumberOfPoints.Leave += new EventHandler(m_udNumberOfPoints_ValueChanged);
            // 
            // m_lNumberOfPoints
            // 
            m_lNumberOfPoints.AutoSize = true;
            m_lNumberOfPoints.ImeMode = ImeMode.NoControl;
            m_lNumberOfPoints.Location = new System.Drawing.Point(3, 33);
            m_lNumberOfPoints.Margin = new Padding(3, 6, 3, 0);
            m_lNumberOfPoints.Name = "m_lNumberOfPoints";
            m_lNumberOfPoints.Size = new System.Drawing.Size(168, 13);
            m_lNumberOfPoints.TabIndex = 3;
            m_lNumberOfPoints.Text = "*Recovery points created per day:";
            m_lNumberOfPoints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lLastPointAt
            // 
            tableLayoutPanel1.SetColumnSpan(m_lLastPointAt, 2);
            m_lLastPointAt.ImeMode = ImeMode.NoControl;
            m_lLastPointAt.Location = new System.Drawing.Point(3, 56);
            m_lLastPointAt.Margin = new Padding(3, 3, 3, 0);
            m_lLastPointAt.Name = "m_lLastPointAt";
            m_lLastPointAt.Size = new System.Drawing.Size(409, 26);
            m_lLastPointAt.TabIndex = 5;
            m_lLastPointAt.Text = "*Last recovery point will be created at {0}";
            m_lLastPointAt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lConsolidate
            // 
            m_lConsolidate.AutoSize = true;
            m_lConsolidate.ImeMode = ImeMode.NoControl;
            m_lConsolidate.Location = new System.Drawing.Point(3, 88);
            m_lConsolidate.Margin = new Padding(3, 6, 3, 0);
            m_lConsolidate.Name = "m_lConsolidate";
            m_lConsolidate.Size = new System.Drawing.Size(117, 13);
            m_lConsolidate.TabIndex = 6;
            m_lConsolidate.Text = "*Automatically optimize:";
            m_lConsolidate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbCreateMultiple
            // 
            m_cbCreateMultiple.AutoSize = true;
            m_cbCreateMultiple.FlatStyle = FlatStyle.System;
            m_cbCreateMultiple.Location = new System.Drawing.Point(21, 139);
            m_cbCreateMultiple.Name = "m_cbCreateMultiple";
            m_cbCreateMultiple.Size = new System.Drawing.Size(246, 18);
            m_cbCreateMultiple.TabIndex = 4;
            m_cbCreateMultiple.Text = "*Create more than one recovery point per day";
            m_cbCreateMultiple.CheckedChanged += new EventHandler(m_cbCreateMultiple_CheckedChanged);
            // 
            // m_nudDistribute
            // 
            m_nudDistribute.Location = new System.Drawing.Point(315, 340);
            m_nudDistribute.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            m_nudDistribute.Name = "m_nudDistribute";
            m_nudDistribute.Size = new System.Drawing.Size(55, 20);
            m_nudDistribute.TabIndex = 10;
            m_nudDistribute.ValueChanged += new EventHandler(m_nudDistribute_ValueChanged);
            // 
            // m_lblDistribute
            // 
            m_lblDistribute.Location = new System.Drawing.Point(14, 342);
            m_lblDistribute.Name = "m_lblDistribute";
            m_lblDistribute.Size = new System.Drawing.Size(288, 18);
            m_lblDistribute.TabIndex = 9;
            m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
            // 
            // m_btnSetDefault
            // 
            m_btnSetDefault.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_btnSetDefault.AutoSize = true;
            m_btnSetDefault.Location = new System.Drawing.Point(375, 20);
            m_btnSetDefault.Margin = new Padding(3, 2, 3, 2);
            m_btnSetDefault.Name = "m_btnSetDefault";
            m_btnSetDefault.Size = new System.Drawing.Size(75, 24);
            m_btnSetDefault.TabIndex = 3;
            m_btnSetDefault.Text = "*Set Default";
            m_btnSetDefault.UseVisualStyleBackColor = false;
            m_btnSetDefault.Click += new EventHandler(SetDefault_Click);
            // 
            // m_chkScheduled
            // 
            m_chkScheduled.AutoSize = true;
            m_chkScheduled.ImeMode = ImeMode.NoControl;
            m_chkScheduled.Location = new System.Drawing.Point(21, 14);
            m_chkScheduled.Name = "m_chkScheduled";
            m_chkScheduled.Size = new System.Drawing.Size(81, 17);
            m_chkScheduled.TabIndex = 0;
            m_chkScheduled.Text = "*Scheduled";
            m_chkScheduled.UseVisualStyleBackColor = true;
            m_chkScheduled.CheckedChanged += new EventHandler(m_chkScheduled_CheckedChanged);
            // 
            // m_cbxBase
            // 
            m_cbxBase.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbxBase.FormattingEnabled = true;
            m_cbxBase.Location = new System.Drawing.Point(17, 310);
            m_cbxBase.Name = "m_cbxBase";
            m_cbxBase.Size = new System.Drawing.Size(180, 21);
            m_cbxBase.TabIndex = 7;
            m_cbxBase.SelectedIndexChanged += new EventHandler(m_cbxBase_SelectedIndexChanged);
            // 
            // m_lblStartNewBase
            // 
            m_lblStartNewBase.AutoSize = true;
            m_lblStartNewBase.ImeMode = ImeMode.NoControl;
            m_lblStartNewBase.Location = new System.Drawing.Point(14, 290);
            m_lblStartNewBase.Name = "m_lblStartNewBase";
            m_lblStartNewBase.Size = new System.Drawing.Size(187, 13);
            m_lblStartNewBase.TabIndex = 6;
            m_lblStartNewBase.Text = "*Start a new recovery point set (base):";
            // 
            // m_tbScheduleSummary
            // 
            m_tbScheduleSummary.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
            m_tbScheduleSummary.Location = new System.Drawing.Point(17, 367);
            m_tbScheduleSummary.Multiline = true;
            m_tbScheduleSummary.Name = "m_tbScheduleSummary";
            m_tbScheduleSummary.ReadOnly = true;
            m_tbScheduleSummary.ScrollBars = ScrollBars.Vertical;
            m_tbScheduleSummary.Size = new System.Drawing.Size(428, 56);
            m_tbScheduleSummary.TabIndex = 11;
            // 
            // m_btnCustomize
            // 
            m_btnCustomize.AutoSize = true;
            m_btnCustomize.Location = new System.Drawing.Point(204, 309);
            m_btnCustomize.Margin = new Padding(3, 2, 3, 2);
            m_btnCustomize.Name = "m_btnCustomize";
            m_btnCustomize.Size = new System.Drawing.Size(75, 24);
            m_btnCustomize.TabIndex = 8;
            m_btnCustomize.Text = "*Customize";
            m_btnCustomize.UseVisualStyleBackColor = false;
            m_btnCustomize.Click += new EventHandler(m_btnCustomize_Click);
            // 
            // m_uctrlWeek
            // 
            m_uctrlWeek.Enabled = false;
            m_uctrlWeek.Location = new System.Drawing.Point(14, 14);
            m_uctrlWeek.Name = "m_uctrlWeek";
            m_uctrlWeek.Size = new System.Drawing.Size(336, 110);
            m_uctrlWeek.TabIndex = 2;
            m_uctrlWeek.ControlValueChanged += new EventHandler(m_dtStartTime_ValueChanged);
            // 
            // RADPageSchedMain
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(m_tbScheduleSummary);
            Controls.Add(m_cbCreateMultiple);
            Controls.Add(m_chkScheduled);
            Controls.Add(m_btnSetDefault);
            Controls.Add(m_uctrlWeek);
            Controls.Add(m_cbxBase);
            Controls.Add(m_lblStartNewBase);
            Controls.Add(m_nudDistribute);
            Controls.Add(m_lblDistribute);
            Controls.Add(m_gbCreateMultiple);
            Controls.Add(m_btnCustomize);
            HeaderDescription = "UIM_TAB_TITLE_SCHEDULING";
            HeaderTitle = "RAD_TITLE_GENERAL";
            Name = "RADPageSchedMain";
            base.PageGroup = "TAB_AGENTPP_DEFAULTS";
            PageTitle = "UIM_TAB_TITLE_SCHEDULING";
            Size = new System.Drawing.Size(460, 435);
            Load += new EventHandler(RADPageSchedMain_Load);
            m_gbCreateMultiple.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_udNumberOfPoints).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_nudDistribute).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
