/*
 * Lets the user choose a base schedule from a combo box and an incremental weekly schedule, and
 * writes both straight into the current image job's Task, IncrementalTask, Type and
 * ConsolidateFrequency. Activate rebinds to the container's current job, arranges the controls for
 * that job type, reads the job's tasks into the controls while m_bInitializing holds back
 * write-backs, and refreshes the summary text. Changes to the combo box, the checkbox, the
 * distribute spinner and the schedule user controls all lead to ScheduleChanged, which rebuilds
 * both tasks from the controls and may retype the job. The buttons and links open schedule dialogs
 * that edit the job, after which the page reads the job back into its controls. Next only checks
 * that days are selected and clears RunOnce.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using UI.Controls;
using UI.Wizards;
using UI.Forms;

using VProAuto;
using VProObj;
using VProScheduler;
using IncrementalTask = VProScheduler.Task;

namespace VPro.GaldaLia
{
	public class WizPageManualOrScheduled : ClassicWizardPage
	{
        /// <summary>
        /// Supplies the job being edited; Activate swaps m_ImageJob for the container's current job
        /// whenever the two differ.
        /// </summary>
        private IImgJobContainer m_ImageJobContainer;
        private VProConnection   m_Connection;
        private IProtectorAuto   m_Protector;
        /// <summary>
        /// The job this page edits in place: ScheduleChanged, the dialogs and m_btnCustomize_Click
        /// write its Type, Task, IncrementalTask and ConsolidateFrequency directly, with no
        /// separate copy kept.
        /// </summary>
        protected ImageJob       m_ImageJob;

        bool m_bNewJob = false;
        /// <summary>
        /// Starts true so the events raised while the constructor builds the controls, and while
        /// Activate fills them, do not reach ScheduleChanged and overwrite the job with half-loaded
        /// control values.
        /// </summary>
        bool m_bInitializing = true;
        /// <summary>
        /// Chooses how the incremental repeat spacing is written: minutes through
        /// IPQTask2.RepeatOnMinutes when true, whole hours through SetRepeatHourInterval when
        /// false.
        /// </summary>
        bool m_bSupportsMinutes = true;
        /// <summary>
        /// Spacing in minutes between incremental runs within one day; a value under 15 read from a
        /// task is replaced by 60.
        /// </summary>
        int  m_iMinutesInterval = 60;

        /// <summary>
        /// Static, so the values are shared by every instance of this page; Activate applies
        /// isCreateNew only when both flags are true.
        /// </summary>
        static bool isRequired = false;
        static bool isCreateNew = false;

        /// <summary>
        /// Controls whether the distribute label and spinner can show for base jobs, and is handed
        /// to every RADSchedule dialog this page opens.
        /// </summary>
        protected bool m_bDistributeSchedule = false;

        /// <summary>
        /// Handed unchanged to RADSchedule; the first two together also turn off minute support in
        /// the second constructor.
        /// </summary>
        bool bIsCalledFromManager = false;
        bool bIsFoundOlderVersion = false;
        bool bIsNewServer = false;

        /// <summary>
        /// The combo box holds these localized strings as its items, and every branch compares
        /// SelectedItem against them with ==, so the displayed text itself identifies each choice.
        /// </summary>
        string m_sCOB_NO_SCHEDULE    = Resources.StringTable.GetString("MSG_NO_SCHEDULE");
        string m_sCOB_ONCE           = Resources.StringTable.GetString("UIM_GROUP_ONCE");
        string m_sCOB_WEEKLY         = Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
        string m_sCOB_MONTHLY        = Resources.StringTable.GetString("UIM_GROUP_MONTHLY");
        string m_sCOB_QUARTERLY      = Resources.StringTable.GetString("UIM_GROUP_QUARTERLY");
        string m_sCOB_YEARLY         = Resources.StringTable.GetString("UIM_GROUP_YEARLY");
        string m_sCOB_HALFYEARLY     = Resources.StringTable.GetString("UIM_GROUP_HALFYEARLY");
        string m_sCOB_CUSTOM_WEEKLY  = Resources.StringTable.GetString("MSG_CUSTOM_WEEKLY");
        string m_sCOB_CUSTOM_MONTHLY = Resources.StringTable.GetString("MSG_CUSTOM_MONTHLY");
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblDetails;
        private System.Windows.Forms.TextBox m_tbScheduleSummary;
        private SymButton m_btnSetDefault;
        private SymButton m_btnAdvanced;
        public System.Windows.Forms.ComboBox m_cbxBase;
        private System.Windows.Forms.Label m_lblStartNewBase;
        private System.Windows.Forms.Panel m_pnlBaseSched;
        /// <summary>
        /// The Once, Month and first Week controls live in m_pnlBaseSched and edit the base
        /// schedule of base jobs; m_uctrlWeek edits the incremental schedule.
        /// </summary>
        private UCtrlBaseSchedOnce m_uctBaseSchedOnce;
        private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
        private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
        private UCtrlBaseSchedWeek m_uctrlWeek;
        private System.Windows.Forms.CheckBox m_chkScheduled;
        /// <summary>
        /// Custom base tasks cached by SetSelectedItem for event jobs, so choosing the custom item
        /// again in ScheduleChanged restores that task instead of building a new one.
        /// </summary>
        private IncrementalTask m_taskCustomWeekly = null;
        private IncrementalTask m_taskCustomMonthly = null;
        private SymButton m_btnCustomize;
        private MnemonicLinkLabel m_llRunMoreThanOnce;
        private MnemonicLinkLabel m_llSelectEventTriggers;

        /// <summary>
        /// Consolidation frequency read from the job; ScheduleChanged writes it back only when more
        /// than one incremental runs per day, and otherwise forces eCONSOLIDATE_FREQ_NEVER.
        /// </summary>
        private eCONSOLIDATE_FREQUENCY m_ConFreq;
        /// <summary>
        /// Number of incremental runs per day; a value above 1 makes ScheduleChanged write a
        /// repeating interval and an end time.
        /// </summary>
        private int m_iIncrementals;
        private System.Windows.Forms.NumericUpDown m_nudDistribute;
        private System.Windows.Forms.Label m_lblDistribute;
        /// <summary>
        /// Distribute minutes read from the existing incremental task and copied onto each rebuilt
        /// incremental task, while m_nudDistribute feeds only the base task.
        /// </summary>
        private uint m_uDistributeMinutes;

		/// <summary>
		/// Stores the collaborators, builds and localizes the controls, then finds out whether the
		/// scheduler accepts minute intervals.
		/// </summary>
		public WizPageManualOrScheduled( IImgJobContainer imgJobContainer,  VProConnection conn, ImageJob ij )
		{
            m_ImageJobContainer     = imgJobContainer;
            m_Connection            = conn;
            // m_Protector stays null when no connection is given.
            if( m_Connection != null )
            {
                m_Protector             = m_Connection.Protector;
            }
			m_ImageJob              = ij;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Must follow InitializeComponent, since it sets text on the controls created there
            // and hooks m_uctrlWeek's ControlValueChanged, which the designer code does not wire.
            LoadStrings();

            try
            {
               // The value read is thrown away; only whether the IPQTask2 cast or the property
               // read throws matters, and any exception marks the scheduler as hour-only.
               int ti = ((IPQTask2)new TaskClass()).RepeatOnMinutes;
               m_bSupportsMinutes = true;
            }
            catch
            {
                m_bSupportsMinutes = false;
            }
		}

        /// <summary>
        /// Chaining runs the minute probe first, so the older-version override below always wins
        /// over the probe's result.
        /// </summary>
        public WizPageManualOrScheduled(IImgJobContainer imgJobContainer, VProConnection conn, ImageJob ij, bool isCalledFromManager, bool isFoundOlderVersion, bool isNewServer)
            : this( imgJobContainer, conn, ij )
        {
            bIsCalledFromManager = isCalledFromManager;
            bIsFoundOlderVersion = isFoundOlderVersion;
            bIsNewServer = isNewServer;

            //some servers may not be 5.0 old servers, but they're old enough that they won't support this anyway
            if (bIsCalledFromManager == true && bIsFoundOlderVersion == true)
            {
                m_bSupportsMinutes = false;
            }
        }

		public override void LocalizeText()
		{
            // WizardAddProtection does this manually for some reason so this must
            // remain empty
		}

        /// <summary>
        /// Sets the header, button, link and group texts, blanks m_uctrlWeek's group title, and
        /// subscribes to m_uctrlWeek's ControlValueChanged so incremental day edits also reach
        /// ScheduleChanged.
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderTitle = Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION");
            this.HeaderDescription = Resources.StringTable.GetString("UIM_LABEL_SCHEDULE_POINT_CREATION_DESC");
            this.m_chkScheduled.Text = Resources.StringTable.GetString("CHK_SCHEDULE");
            m_uctBaseSchedOnce.m_gbSelectDays.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_SINGLE_DAY");
            m_uctBaseSchedWeek.m_grpWeeklySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_WEEK");
            m_uctBaseSchedMonth.m_grpMonthlySet.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_DAYS_OF_MONTH");
            m_uctrlWeek.m_grpWeeklySet.Text = "";
            m_uctrlWeek.ControlValueChanged += new System.EventHandler(this.ScheduleChanged);
            this.m_lblDetails.Text = Resources.StringTable.GetString("LABEL_SCHEDULE_DETAILS_I");
            this.m_btnSetDefault.Text = Resources.StringTable.GetString("BTN_SET_DEFAULT_SCHEDULE");
            this.m_btnAdvanced.Text = Resources.StringTable.GetString("BUTTON_ADVANCED_OPTIONS_V");
            this.m_btnCustomize.Text = Resources.StringTable.GetString("BUTTON_CUSTOM_BACKUP_C");
            this.m_llRunMoreThanOnce.Text = Resources.StringTable.GetString("UIM_CB_CREATE_MULTIPLE_POINTS");
            this.m_llSelectEventTriggers.Text = Resources.StringTable.GetString("LINK_SELECT_TRIGGERS");

            this.m_lblDistribute.Text = Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");
            // Lines the distribute label and spinner up as a label and value pair.
            UI.Controls.ControlAligner ca = new UI.Controls.ControlAligner();
            ca.AddControls(m_lblDistribute, m_nudDistribute);
            ca.LayoutColumn2(false);

            int[] param = { 8 };
            VProUtils.SendMessage(this.m_tbScheduleSummary.Handle, 203, 1, param);
        }

		/// <summary>
		/// Returns true when the page is hidden. For a base job, a weekly or monthly choice needs
		/// at least one day selected; for any other job, a checked incremental schedule needs days
		/// in m_uctrlWeek. Returning false keeps the wizard on this page.
		/// </summary>
		public override bool Next()
		{
            if (!this.ShowPage)
            {
                return true;
            }

            try
            {
                if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
                {
                    string sSelected = (string)m_cbxBase.SelectedItem;
                    if (sSelected == m_sCOB_WEEKLY)
                    {
                        if (m_uctBaseSchedWeek.AnyDaysSelected() == false)
                        {
                            AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"),
                                this.WizParent.Text);
                            return false;
                        }
                    }
                    else if (sSelected == m_sCOB_MONTHLY)
                    {
                        if (m_uctBaseSchedMonth.AnyDaysSelected() == false)
                        {
                            AlertDialog.Show(Resources.StringTable.GetString("ERR_SCHEDULE_SELECT_VALID_DAYS_OF_MONTH"),
                                this.WizParent.Text);
                            return false;
                        }
                    }
                }
                else
                {
                    if (m_chkScheduled.Checked == true  &&  m_uctrlWeek.AnyDaysSelected() == false)
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_SCHEDULE_SELECT_DAY"),
                            this.WizParent.Text);
                        return false;
                    }
                }

                // Reached only after validation passes; the schedule itself was already written to
                // the job by ScheduleChanged as the controls changed.
                this.m_ImageJob.RunOnce = false;
            }
            catch (Exception exp)
            {
                Result rs = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(this.ParentForm.Handle, Resources.StringTable.GetString("TITLE_ERROR"), rs, exp.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
		}

		/// <summary>
		/// Rebinds to the current job and refreshes the whole page; errors are reported as a read
		/// failure instead of being thrown to the wizard.
		/// </summary>
		public override void Activate()
		{
            try
            {
                // Holds back ScheduleChanged while UpdateLayout refills the combo box, which
                // raises SelectedIndexChanged. UpdateDataDisplayed clears the flag in its finally
                // block, so the Scheduled_CheckedChanged call below does reach ScheduleChanged and
                // writes the loaded control state back into the job.
                m_bInitializing = true;
                WizardAddProtection wap = this.WizParent as WizardAddProtection;
                if (wap != null)
                {
                    m_bNewJob = wap.CreateNew;
                }
                // The static overrides replace the wizard's CreateNew value only when both are
                // set.
                if(isRequired && isCreateNew)
                {
                    m_bNewJob = isCreateNew;
                }
                // The same page instance can be shown for a different job, so it rebinds before
                // reading.
                if (m_ImageJobContainer.GetCurrentJob() !=
                          m_ImageJob)
                {
                    m_ImageJob = m_ImageJobContainer.GetCurrentJob();
                }
                // Layout must come first because it fills the combo items that UpdateDataDisplayed
                // then selects by value.
                UpdateLayout();
                UpdateDataDisplayed();
                UpdateDescriptionText();
                Scheduled_CheckedChanged(null, null);
                m_bInitializing = false;
            }
            catch(Exception exp)
            {
                Result rs = new Result("ERR_READING_SCHEDULE");
                VProUtils.ShowErrorMessage(this.ParentForm.Handle, Resources.StringTable.GetString("TITLE_ERROR"), rs, exp.Message, VProUtils.MessageFlags.Error);
            }
		}

        /// <summary>
        /// Builds one of three layouts: base jobs, monitor jobs, and every other type. Controls are
        /// stacked by reading the Bottom of the control placed just before, so the order of the
        /// assignments decides the positions.
        /// </summary>
        private void UpdateLayout()
        {
            if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
            {
                m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_MSG_AUTOMATICALLY_CREATE_POINT");
                m_lblStartNewBase.Visible = true;
                m_lblStartNewBase.TabIndex = 0;
                m_cbxBase.Visible = true;
                m_cbxBase.TabIndex = 1;
                // Base jobs offer no schedule, weekly, monthly and once; index 0 selects no
                // schedule, and the week and month editors stay disabled until
                // m_cbxBase_SelectedIndexChanged enables one.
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

                m_chkScheduled.Visible = false;
                m_uctrlWeek.Visible = false;

                // The checkbox is hidden for base jobs, so the label takes over its position at
                // the top.
                m_lblStartNewBase.Top = m_chkScheduled.Top;
                m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;
                m_pnlBaseSched.Visible = true;
                // The base panel sits 7 pixels below the combo box and lines up with its left
                // edge.
                m_pnlBaseSched.Top = m_cbxBase.Bottom + 7;
                m_pnlBaseSched.Left = m_cbxBase.Left;
                m_pnlBaseSched.TabIndex = 3;

                m_btnSetDefault.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
                m_btnSetDefault.Top = m_cbxBase.Top - 2;
                m_btnSetDefault.Left = m_cbxBase.Right + 7;
                m_btnSetDefault.TabIndex = 2;
                m_btnAdvanced.Visible = false;
                m_btnCustomize.Visible = false;
                m_llRunMoreThanOnce.Visible = false;
                m_llSelectEventTriggers.Visible = false;
            }
            else if (m_ImageJob.Type == eIMAGE_TYPE.eMONITOR_JOB)
            {
                // Monitor jobs have no base choice: the combo box is hidden and ScheduleChanged
                // always builds a fixed monthly base task for them.
                m_chkScheduled.Visible = true;
                m_uctrlWeek.Visible = true;

                m_lblStartNewBase.Visible = false;
                m_cbxBase.Visible = false;
                m_llRunMoreThanOnce.Visible = false;
                m_llSelectEventTriggers.Visible = true;
                m_llSelectEventTriggers.Top = m_uctrlWeek.Bottom;
                m_btnCustomize.Visible = false;
                m_pnlBaseSched.Visible = false;

                m_btnSetDefault.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                m_btnSetDefault.Top = m_uctrlWeek.Top;
                m_btnSetDefault.Left = m_uctrlWeek.Right;

                m_btnAdvanced.Visible = true;
                m_btnAdvanced.Top = m_btnSetDefault.Bottom + 7;
                m_btnAdvanced.Left = m_btnSetDefault.Left;

                // The two-button aligner is given both buttons before each button is laid out on
                // its own.
                UI.Controls.ButtonAligner ba = new UI.Controls.ButtonAligner();
                ba.AddControl(m_btnSetDefault);
                ba.AddControl(m_btnAdvanced);
                ba.Resize();

                UI.Controls.ButtonAligner bal = new UI.Controls.ButtonAligner();
                bal.AddControl(m_btnSetDefault);
                bal.Layout();

                UI.Controls.ButtonAligner bar = new UI.Controls.ButtonAligner();
                bar.AddControl(m_btnAdvanced);
                bar.Layout();
            }
            else
            {
                // Other job types list only recurring base intervals and no "no schedule" item,
                // and they show the incremental checkbox, weekly editor and both links.
                m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
                m_lblStartNewBase.Visible = true;
                m_cbxBase.Visible = true;
                m_cbxBase.Items.Clear();
                m_cbxBase.Items.Add(m_sCOB_WEEKLY);
                m_cbxBase.Items.Add(m_sCOB_MONTHLY);
                m_cbxBase.Items.Add(m_sCOB_QUARTERLY);
                m_cbxBase.Items.Add(m_sCOB_HALFYEARLY);
                m_cbxBase.Items.Add(m_sCOB_YEARLY);
                m_cbxBase.SelectedIndex = 0;

                m_chkScheduled.Visible = true;
                m_uctrlWeek.Visible = true;

                m_llRunMoreThanOnce.Visible = true;
                // Vertical chain for this layout: weekly editor, then the run-more-than-once link,
                // then the label 14 pixels lower, the combo box 3 pixels below that, and the
                // trigger link 14 pixels below the combo box.
                m_llRunMoreThanOnce.Top = m_uctrlWeek.Bottom;

                m_lblStartNewBase.Top = m_llRunMoreThanOnce.Bottom + 14;
                m_cbxBase.Top = m_lblStartNewBase.Bottom + 3;

                m_llSelectEventTriggers.Visible = true;
                m_llSelectEventTriggers.Top = m_cbxBase.Bottom + 14;

                m_pnlBaseSched.Visible = false;

                m_btnSetDefault.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                m_btnSetDefault.Top = m_uctrlWeek.Top;
                m_btnSetDefault.Left = m_uctrlWeek.Right;

                m_btnAdvanced.Visible = true;
                m_btnAdvanced.Top = m_btnSetDefault.Bottom + 7;
                m_btnAdvanced.Left = m_btnSetDefault.Left;

                m_btnCustomize.Visible = true;
                // The customize button sits 2 pixels above the combo box's top.
                m_btnCustomize.Top = m_cbxBase.Top - 2;

                UI.Controls.ButtonAligner ba = new UI.Controls.ButtonAligner();
                ba.AddControl(m_btnSetDefault);
                ba.AddControl(m_btnAdvanced);
                ba.Resize();

                UI.Controls.ButtonAligner bal = new UI.Controls.ButtonAligner();
                bal.AddControl(m_btnSetDefault);
                bal.Layout();

                UI.Controls.ButtonAligner bar = new UI.Controls.ButtonAligner();
                bar.AddControl(m_btnAdvanced);
                bar.Layout();
            }
        }

		private void OnLoad(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Reads the job's base and incremental tasks into the controls. No exception is caught
		/// here; it propagates to the caller after the finally block clears m_bInitializing.
		/// </summary>
		protected void UpdateDataDisplayed()
		{
            try
            {
                IncrementalTask task = this.m_ImageJob.Task as IncrementalTask;
                IncrementalTask taskI = this.m_ImageJob.IncrementalTask as IncrementalTask;

                m_bInitializing = true;

                // Monthly is only a fallback; it is used only when gotBase is set from a real task
                // or from the job's stored BaseInterval.
                eINTERVAL baseInterval = eINTERVAL.eINTERVAL_MONTHLY;
                bool gotBase = false;

                if (task != null)
                {
                    baseInterval = task.RepeatInterval;
                    gotBase = true;
                }
                else if (m_ImageJob.Type == eIMAGE_TYPE.eEVENT_WITH_BASE)
                {
                    // If we've got a base schedule stored in Job Info, get it and display it.
                    IImageJob2 ij2 = m_ImageJob as IImageJob2;
                    if (ij2 != null)
                    {
                        baseInterval = (eINTERVAL)ij2.BaseInterval;
                        gotBase = true;
                    }
                }

                if (gotBase)
                {
                    SetSelectedItem(baseInterval, task);
                }
                else
                {
                    m_cbxBase.SelectedItem = m_sCOB_NO_SCHEDULE;
                }

                DateTime dt;

                if (taskI != null)
                {
                    uint uRepeatOn = 0;
                    DateTime dtSt = System.DateTime.Now;
                    dtSt = new DateTime(dtSt.Year, dtSt.Month, dtSt.Day, 9, 0, 0);
                    dt = dtSt.ToUniversalTime();

                    uRepeatOn = (uint)taskI.RepeatOn;
                    // Start times are stored in UTC and converted to local time for the editor.
                    dt = taskI.StartDateTime;                // UTC
                    dt = dt.ToLocalTime();

                    m_ConFreq = m_ImageJob.ConsolidateFrequency;

                    if (m_bSupportsMinutes)
                    {
                        IPQTask2 t2 = (IPQTask2)taskI;
                        m_iMinutesInterval = t2.RepeatOnMinutes;
                        // For example, a stored 10 becomes 60, while a stored 30 is kept.
                        if (m_iMinutesInterval < 15) { m_iMinutesInterval = 60; }
                        m_uDistributeMinutes = t2.DistributeBackupMinutes;
                    }
                    else
                    {
                        //  The Protector UI prior to this version supports hour intervals only.
                        short iHours = 0;
                        taskI.GetRepeatHourInterval(ref iHours);
                        // Hour-only path: an hour count under 1 becomes 1, and 2 hours gives 120
                        // minutes.
                        if (iHours < 1) { iHours = 1; }
                        m_iMinutesInterval = iHours * 60;
                    }

                    System.DateTime dtEnd = taskI.RepeatHourEndTime;
                    System.DateTime dtTemp = dtEnd.ToLocalTime();

                    // The per-day count comes from the local start, the local repeat end time and
                    // the minute interval, and ScheduleChanged later turns it back into an end
                    // time.
                    m_iIncrementals = ProtectorUtils.GetNumberOfBackupsPerDay(dt, dtTemp, m_iMinutesInterval);
        
                    m_uctrlWeek.SetTaskProperties (dt, uRepeatOn);
                }
                else
                {
                    // Without an incremental task, consolidation falls back to never;
                    // m_iIncrementals keeps whatever value it last had.
                    m_ConFreq = eCONSOLIDATE_FREQUENCY.eCONSOLIDATE_FREQ_NEVER;
                }

                // The checkbox reflects the base task for base jobs and the incremental task for
                // every other listed type; setting it raises CheckedChanged, which is held back by
                // m_bInitializing.
                bool needIncremental = false;
                if (m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
                {
                    if (task != null)
                    {
                        IPQTask2 t2 = task as IPQTask2;
                        if (t2 != null)
                        {
                            // Only base jobs load the spinner, from the base task's distribute
                            // minutes.
                            m_nudDistribute.Value = (decimal)t2.DistributeBackupMinutes;
                        }
                        needIncremental = true;
                    }
                }
                else if (m_ImageJob.Type == eIMAGE_TYPE.eEVENT_WITH_BASE)
                {
                    if (taskI != null)
                    {
                        needIncremental = true;
                    }
                }
                else if (m_ImageJob.Type == eIMAGE_TYPE.eEVENT_JOB ||
                         m_ImageJob.Type == eIMAGE_TYPE.eINCREMENTAL_JOB)
                {
                    if (taskI != null)
                    {
                        needIncremental = true;
                    }
                }
                else if (m_ImageJob.Type == eIMAGE_TYPE.eMONITOR_JOB)
                {
                    if (taskI != null)
                    {
                        needIncremental = true;
                    }
                }
                m_chkScheduled.Checked = needIncremental;
            }

            finally
            {
                // Always clears the flag, even when a read throws.
                m_bInitializing = false;
            }
		}

        /// <summary>
        /// Builds the summary text from the job's current tasks, event monitors and base interval;
        /// the interval stays monthly when the job does not implement IImageJob2.
        /// </summary>
        protected void UpdateDescriptionText()
        {
            IncrementalTask schedule = this.m_ImageJob.Task as IncrementalTask;
            IncrementalTask taskI = this.m_ImageJob.IncrementalTask as IncrementalTask;

            object[] monitors = (object[])this.m_ImageJob.EventMonitors;


            eINTERVAL baseInterval = eINTERVAL.eINTERVAL_MONTHLY;

            IImageJob2 ij2 = m_ImageJob as IImageJob2;
            if (ij2 != null)
            {
                baseInterval = (eINTERVAL)ij2.BaseInterval;
            }

            string sSummary = VProUtils.GetScheduleSummaryText(this.m_ImageJob.Type, baseInterval, schedule, true, taskI, true, monitors);

            this.m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(sSummary);
        }
  
        /// <summary>
        /// Opens RADSchedule on the job and, on OK, reads the job back into the controls. Returns
        /// at once when the job is locked or managed. Jobs of any type not listed below, such as
        /// eINCREMENTAL_JOB, open no dialog.
        /// </summary>
        private void EditSchedule(bool bTriggers, bool bRunMoreThanOnce)
        {
            if (VProUtils.IsJobLockedOrManaged(this, this.WizParent.Text, m_Connection, m_ImageJob))
            {
                return;
            }

            if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB) // eBASE_JOB
            {
                // The base-job dialog takes the same flags as the other one but with the fourth
                // argument true and no trigger or run-more-than-once options.
                RADSchedule baseSchedDlg = new RADSchedule(m_Connection, m_ImageJob, 
                                                            false, true, m_bDistributeSchedule,
                                                            bIsCalledFromManager,
                                                            bIsFoundOlderVersion,
                                                            bIsNewServer);
                if (baseSchedDlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.UpdateDataDisplayed();
                    this.UpdateDescriptionText();
                }
            }
            // Also handles eMONITOR_JOB:
            else if (this.m_ImageJob.Type == eIMAGE_TYPE.eEVENT_JOB ||
                     this.m_ImageJob.Type == eIMAGE_TYPE.eEVENT_WITH_BASE ||
                     this.m_ImageJob.Type == eIMAGE_TYPE.eMONITOR_JOB)
            {
                RADSchedule dlg = new RADSchedule(m_Connection, m_ImageJob, 
                                                    false, false, m_bDistributeSchedule,
                                                    bIsCalledFromManager,
                                                    bIsFoundOlderVersion,
                                                    bIsNewServer);

                // The two flags choose which part of the dialog the link or button asked for.
                dlg.ShowTriggerPage = bTriggers;
                dlg.RunMoreThanOnce = bRunMoreThanOnce;

                // On OK the controls and summary are re-read from m_ImageJob, the same object
                // handed to the dialog.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.UpdateDataDisplayed();
                    this.UpdateDescriptionText();
                }
            }
        }

        /// <summary>
        /// Opens the general schedule dialog without jumping to triggers or repeat options.
        /// </summary>
        private void m_btnAdvanced_Click(object sender, System.EventArgs e)
        {
            EditSchedule(false, false);
        }

        /// <summary>
        /// Static, shared by every instance, and read by Activate together with IsRequired.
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
        /// Shows the base editor that matches the choice by moving it to the panel's top and
        /// pushing the others down to 300 or 600, then rewrites the job. Customize is enabled for
        /// weekly, monthly and both custom entries.
        /// </summary>
        private void m_cbxBase_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool bEnable = false;

            if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
            {
                bEnable = true;
            }

            string sSel = (string)m_cbxBase.SelectedItem;
            bool bCust = false;
            if (sSel == m_sCOB_MONTHLY ||
                sSel == m_sCOB_WEEKLY  ||
                sSel == m_sCOB_CUSTOM_MONTHLY  ||
                sSel == m_sCOB_CUSTOM_WEEKLY)
            {
                bCust = true;
            }
            m_btnCustomize.Enabled = bCust;


            if (sSel == m_sCOB_WEEKLY)
            {
                m_uctBaseSchedWeek.Top = 0;
                m_uctBaseSchedWeek.Enabled = true;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
            }
            else if (sSel == m_sCOB_MONTHLY)
            {
                m_uctBaseSchedMonth.Top = 0;
                m_uctBaseSchedMonth.Enabled = true;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
                m_uctBaseSchedOnce.Top = 600;
                m_uctBaseSchedOnce.Enabled = false;
            }
            else if (sSel == m_sCOB_ONCE)
            {
                m_uctBaseSchedOnce.Top = 0;
                m_uctBaseSchedOnce.Enabled = true;
                m_uctBaseSchedMonth.Top = 600;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
            }
            else
            {
                m_uctBaseSchedOnce.Top = 300;
                m_uctBaseSchedOnce.Enabled = false;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 600;
                m_uctBaseSchedWeek.Enabled = false;
                bEnable = false;
            }

            // The distribute controls appear only for a base job with a weekly, monthly or once
            // choice and m_bDistributeSchedule set.
            m_lblDistribute.Visible = bEnable && m_bDistributeSchedule;
            m_nudDistribute.Visible = bEnable && m_bDistributeSchedule;

            ScheduleChanged (null, null);
        }

        /// <summary>
        /// The checkbox gates the incremental weekly editor and the repeat link, then rewrites the
        /// job.
        /// </summary>
        private void Scheduled_CheckedChanged(object sender, System.EventArgs e)
        {
            bool bEnable = m_chkScheduled.Checked;

            m_uctrlWeek.Enabled = bEnable;
            m_llRunMoreThanOnce.Enabled = bEnable;

            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Rebuilds the base task and the incremental task from the controls and stores both on the
        /// job. A base weekly, monthly, quarterly, half-yearly or yearly choice for a non-base job
        /// retypes the job to eEVENT_WITH_BASE, and a custom choice with a cached task retypes it
        /// to eEVENT_JOB. Any exception leaves the job part-updated and skips the summary refresh.
        /// </summary>
        private void ScheduleChanged(object sender, System.EventArgs e)
		{
            if (m_bInitializing == true)
            {
                return;
            }

            try
            {
                // A fresh base task is created on each change and stamped with the current UTC
                // time unless a base editor overwrites its properties.
                IncrementalTask taskBase = new IncrementalTask();
                taskBase.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
                taskBase.StartDateTime = DateTime.UtcNow;
                
                if (this.m_ImageJob.Type == eIMAGE_TYPE.eMONITOR_JOB)
                {
                    // Monitor jobs always get a monthly base on day 0, whatever the combo box
                    // shows.
                    taskBase.RepeatInterval = eINTERVAL.eINTERVAL_MONTHLY;
                    taskBase.AddRepeatDay((short)0);
                }
                else
                {
                    string sSel = (string)m_cbxBase.SelectedItem;
                    if (sSel == m_sCOB_NO_SCHEDULE)
                    {
                        // No schedule means the job keeps no base task.
                        taskBase = null;
                    }
                    else if (sSel == m_sCOB_ONCE)
                    {
                        m_uctBaseSchedOnce.GetTaskProperties (ref taskBase);
                    }
                    else if (sSel == m_sCOB_WEEKLY)
                    {
                        // A base job takes its days from the weekly editor and drops the task when
                        // no day is ticked; other jobs get a four-weekly base and are retyped so
                        // the service runs it.
                        if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
                        {
                            m_uctBaseSchedWeek.GetTaskProperties (ref taskBase);
                            if (m_uctBaseSchedWeek.AnyDaysSelected() == false)
                            {
                                taskBase = null;
                            }
                        }
                        else
                        {
                            taskBase.RepeatInterval = eINTERVAL.eINTERVAL_FOUR_WEEKLY;
                            taskBase.AddRepeatDay((short)0);
                            this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_WITH_BASE;
                        }
                    }
                    else if (sSel == m_sCOB_MONTHLY)
                    {
                        if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB)
                        {
                            m_uctBaseSchedMonth.GetTaskProperties (ref taskBase);
                            if (m_uctBaseSchedMonth.AnyDaysSelected() == false)
                            {
                                taskBase = null;
                            }
                        }
                        else
                        {
                            taskBase.RepeatInterval = eINTERVAL.eINTERVAL_MONTHLY;
                            taskBase.AddRepeatDay((short)0);
                            this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_WITH_BASE;
                        }
                    }
                    else if (sSel == m_sCOB_QUARTERLY)
                    {
                        taskBase.RepeatInterval = eINTERVAL.eINTERVAL_QUARTERLY;
                        taskBase.AddRepeatDay((short)0);
                        this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_WITH_BASE;
                    }
                    else if (sSel == m_sCOB_HALFYEARLY)
                    {
                        taskBase.RepeatInterval = eINTERVAL.eINTERVAL_HALFYEAR;
                        taskBase.AddRepeatDay((short)0);
                        this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_WITH_BASE;
                    }
                    else if (sSel == m_sCOB_YEARLY)
                    {
                        taskBase.RepeatInterval = eINTERVAL.eINTERVAL_YEARLY;
                        taskBase.AddRepeatDay((short)0);
                        this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_WITH_BASE;
                    }
                    else if (sSel == m_sCOB_CUSTOM_WEEKLY)
                    {
                        // A cached custom task is reused and the job becomes an event job; without
                        // a cache the job's current base task is kept unchanged.
                        if (m_taskCustomWeekly != null)
                        {
                            taskBase = m_taskCustomWeekly;
                            this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_JOB;
                        }
                        else
                        {
                            taskBase = this.m_ImageJob.Task as IncrementalTask;
                        }
                    }
                    else if (sSel == m_sCOB_CUSTOM_MONTHLY)
                    {
                        if (m_taskCustomMonthly != null)
                        {
                            taskBase = m_taskCustomMonthly;
                            this.m_ImageJob.Type = eIMAGE_TYPE.eEVENT_JOB;
                        }
                        else
                        {
                            taskBase = this.m_ImageJob.Task as IncrementalTask;
                        }
                    }
                    else
                    {
                        AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), this.PageTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    // The spinner's minutes go only to the base task, and only when it supports
                    // IPQTask2; a null base task is skipped.
                    IPQTask2 t2 = taskBase as IPQTask2;
                    if (t2 != null)
                    {
                        t2.DistributeBackupMinutes = (uint)m_nudDistribute.Value;
                    }
                }

                // Show service apply.
                if (this.m_ImageJob.Type == eIMAGE_TYPE.eEVENT_WITH_BASE ||
                    this.m_ImageJob.Type == eIMAGE_TYPE.eMONITOR_JOB)
                {
                    IImageJob2 t2 = (IImageJob2)this.m_ImageJob;
                    t2.BaseInterval = (uint)taskBase.RepeatInterval;

                    // Disable base schedule since client service actually runs it.
                    taskBase.Enabled = false;
                }

                this.m_ImageJob.Task = taskBase;

                VProScheduler.Task taskI = null;

                // An incremental task is stored only when the box is checked and at least one day
                // is ticked; otherwise the job's IncrementalTask becomes null.
                if (m_chkScheduled.Checked == true)
                {
                    taskI = new VProScheduler.Task();
                    taskI.Description = Resources.StringTable.GetString("UIM_MSG_POINT_SCHEDULE");

                    m_uctrlWeek.GetTaskProperties (ref taskI);
                    if (m_uctrlWeek.AnyDaysSelected() == true)
                    {
                        IPQTask2 t2 = null;
                        // Several runs a day: with 5 runs and a 120-minute interval, the end time
                        // is (5 - 1) * 120 = 480 minutes after the start.
                        if (m_iIncrementals > 1)
                        {
                            m_ImageJob.ConsolidateFrequency = m_ConFreq;

                            if (m_bSupportsMinutes )
                            {
                                t2 = taskI as IPQTask2;
                                if (t2 != null)
                                {
                                    t2.RepeatOnMinutes = m_iMinutesInterval;
                                }
                            }
                            else
                            {
                                // Integer division keeps whole hours only, so 90 minutes becomes 1
                                // hour.
                                short iHours = (short)(m_iMinutesInterval / 60);
                                taskI.SetRepeatHourInterval(iHours);
                            }
                            int iAdditionalMinutes = (m_iIncrementals - 1) * m_iMinutesInterval;
                            DateTime dt = taskI.StartDateTime.AddMinutes(iAdditionalMinutes);
                            taskI.RepeatHourEndTime = dt;
                        }
                        else
                        {
                            m_ImageJob.ConsolidateFrequency = eCONSOLIDATE_FREQUENCY.eCONSOLIDATE_FREQ_NEVER;
                            taskI.SetRepeatHourInterval((short)0);
                            taskI.RepeatHourEndTime = taskI.StartDateTime;
                        }

                        // Distribute minutes come from the value loaded from the job's incremental
                        // task, not from the spinner.
                        t2 = taskI as IPQTask2;
                        if (t2 != null)
                        {
                            t2.DistributeBackupMinutes = m_uDistributeMinutes;
                        }
                    }
                    else
                    {
                        taskI = null;
                    }
                }
                this.m_ImageJob.IncrementalTask = taskI;

                // This is done so a "Base Job" without an increment schedule defaults to "Complete" backup.
                if (this.m_ImageJob.Type != eIMAGE_TYPE.eBASE_JOB &&
                    taskI == null &&
                    this.m_ImageJob.Type != eIMAGE_TYPE.eEVENT_JOB)
                {
                    this.m_ImageJob.Task = null;
                }
            }
            catch(Exception exp)
            {
                Result rs = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(this.Handle, this.PageTitle, rs, exp.Message, VProUtils.MessageFlags.Error);
                return;
            }

            // Reached only when the rebuild succeeded.
            UpdateDescriptionText();
        }

        /// <summary>
        /// Loads the default schedule for the job type into the base controls for base jobs, or
        /// into the incremental editor for all other types, then rewrites the job.
        /// </summary>
        private void SetDefault_Click(object sender, System.EventArgs e)
        {
            if (this.m_ImageJob.Type == eIMAGE_TYPE.eBASE_JOB) // eBASE_JOB
            {
                IncrementalTask taskDefault = new IncrementalTask();
                // Base jobs ask for the default in the base task slot; other jobs ask for it in
                // the incremental slot below.
                VProUtils.GetDefaultSchedule(this.m_ImageJob.Type, null, taskDefault, null);
                SetSelectedItem(taskDefault.RepeatInterval, taskDefault);
            }
            else
            {
                IncrementalTask taskDefault = new IncrementalTask();
                VProUtils.GetDefaultSchedule(this.m_ImageJob.Type, null, null, taskDefault);

                // Resetting the count makes the following ScheduleChanged write a single daily run
                // with consolidation set to never.
                m_iIncrementals = 0;
                uint uRepeatOn = 0;
                DateTime dtNow = System.DateTime.Now;
                DateTime dtSt = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, 9, 0, 0);
                DateTime dt = dtSt.ToUniversalTime();
                if (taskDefault != null)
                {
                    uRepeatOn = (uint)taskDefault.RepeatOn;
                    dt = taskDefault.StartDateTime;
                    dt = dt.ToLocalTime();
                    m_chkScheduled.Checked = true;
                }
                else
                {
                    m_chkScheduled.Checked = false;
                }
                m_uctrlWeek.SetTaskProperties (dt, uRepeatOn);
            }

            // Needed even after SetSelectedItem, because the combo change there raises
            // ScheduleChanged before the base editor has received the default days.
            ScheduleChanged(null, null);
        }

        /// <summary>
        /// Selects the combo item for a base interval and loads the matching base editor. Selecting
        /// an item raises m_cbxBase_SelectedIndexChanged, which reaches ScheduleChanged unless
        /// m_bInitializing is set.
        /// </summary>
        private void SetSelectedItem(eINTERVAL baseInterval, IncrementalTask baseTask)
        {
            // Event jobs show a custom entry, added only once thanks to the Contains check, and
            // cache the task so ScheduleChanged can reuse it; an interval that is neither
            // four-weekly nor monthly gets the custom monthly label without being cached.
            if (this.m_ImageJob.Type == eIMAGE_TYPE.eEVENT_JOB)
            {
                string sCustom = m_sCOB_CUSTOM_MONTHLY;
                if (baseTask.RepeatInterval == eINTERVAL.eINTERVAL_FOUR_WEEKLY)
                {
                    m_taskCustomWeekly = baseTask;
                    sCustom = m_sCOB_CUSTOM_WEEKLY;
                }
                else if (baseTask.RepeatInterval == eINTERVAL.eINTERVAL_MONTHLY)
                {
                    m_taskCustomMonthly = baseTask;
                    sCustom = m_sCOB_CUSTOM_MONTHLY;
                }
                if (m_cbxBase.Items.Contains(sCustom) == false)
                {
                    m_cbxBase.Items.Add(sCustom);
                }
                m_cbxBase.SelectedItem = sCustom;
            }
            else
            {
                switch (baseInterval)
                {
                    case eINTERVAL.eINTERVAL_ONCE:
                        m_cbxBase.SelectedItem = m_sCOB_ONCE;
                        if (baseTask != null)
                        {
                            m_uctBaseSchedOnce.SetTaskProperties(baseTask);
                        }
                        break;
                    case eINTERVAL.eINTERVAL_MONTHLY:
                        m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                        m_uctBaseSchedMonth.SetTaskProperties(baseTask);
                        break;
                    case eINTERVAL.eINTERVAL_FOUR_WEEKLY:
                        m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                        m_uctBaseSchedWeek.SetTaskProperties(baseTask);
                        break;
                    case eINTERVAL.eINTERVAL_QUARTERLY:
                        m_cbxBase.SelectedItem = m_sCOB_QUARTERLY;
                        break;
                    case eINTERVAL.eINTERVAL_HALFYEAR:
                        m_cbxBase.SelectedItem = m_sCOB_HALFYEARLY;
                        break;
                    case eINTERVAL.eINTERVAL_YEARLY:
                        m_cbxBase.SelectedItem = m_sCOB_YEARLY;
                        break;
                    // Any other interval leaves the current selection unchanged.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the base schedule editor on the job's type, base task and stored base interval; on
        /// OK the dialog's type and base task replace the job's, and the page reloads. The job must
        /// implement IImageJob2, since the cast is not checked.
        /// </summary>
        private void m_btnCustomize_Click(object sender, System.EventArgs e)
        {
            eINTERVAL eiBase = (eINTERVAL)((IImageJob2)this.m_ImageJob).BaseInterval;
            eIMAGE_TYPE eiJobType = (eIMAGE_TYPE)this.m_ImageJob.Type;
            IncrementalTask taskBase = this.m_ImageJob.Task as IncrementalTask;
            bool bHasEvents = false;
            DlgEditBaseSched dlgBaseSched = new DlgEditBaseSched( eiJobType, taskBase, eiBase, bHasEvents );
            if (dlgBaseSched.ShowDialog(this) == DialogResult.OK)
            {
                this.m_ImageJob.Type = dlgBaseSched.Type;
                this.m_ImageJob.Task = dlgBaseSched.BaseTask;
                UpdateDataDisplayed();
                UpdateDescriptionText();
            }
        }

        /// <summary>
        /// Opens the schedule dialog at its repeat options.
        /// </summary>
        private void m_llRunMoreThanOnce_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            EditSchedule(false, true);
        }

        /// <summary>
        /// Opens the schedule dialog at its trigger page.
        /// </summary>
        private void m_llSelectEventTriggers_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            EditSchedule(true, false);
        }

        /// <summary>
        /// Disposes the designer container on explicit disposal before the base class cleanup.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageManualOrScheduled));
            this.m_lblDetails = new System.Windows.Forms.Label();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_btnSetDefault = new UI.Controls.SymButton();
            this.m_btnAdvanced = new UI.Controls.SymButton();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.m_pnlBaseSched = new System.Windows.Forms.Panel();
            this.m_uctBaseSchedOnce = new VPro.GaldaLia.UCtrlBaseSchedOnce();
            this.m_uctBaseSchedMonth = new VPro.GaldaLia.UCtrlBaseSchedMonth();
            this.m_uctBaseSchedWeek = new VPro.GaldaLia.UCtrlBaseSchedWeek();
            this.m_chkScheduled = new System.Windows.Forms.CheckBox();
            this.m_btnCustomize = new UI.Controls.SymButton();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_llSelectEventTriggers = new UI.Controls.MnemonicLinkLabel();
            this.m_llRunMoreThanOnce = new UI.Controls.MnemonicLinkLabel();
            this.m_uctrlWeek = new VPro.GaldaLia.UCtrlBaseSchedWeek();
            this.m_pnlBaseSched.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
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
            // m_btnAdvanced
            // 
            resources.ApplyResources(this.m_btnAdvanced, "m_btnAdvanced");
            this.m_btnAdvanced.Name = "m_btnAdvanced";
            this.m_btnAdvanced.UseVisualStyleBackColor = false;
            this.m_btnAdvanced.Click += new System.EventHandler(this.m_btnAdvanced_Click);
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
            // m_chkScheduled
            // 
            resources.ApplyResources(this.m_chkScheduled, "m_chkScheduled");
            this.m_chkScheduled.Name = "m_chkScheduled";
            this.m_chkScheduled.UseVisualStyleBackColor = true;
            this.m_chkScheduled.CheckedChanged += new System.EventHandler(this.Scheduled_CheckedChanged);
            // 
            // m_btnCustomize
            // 
            resources.ApplyResources(this.m_btnCustomize, "m_btnCustomize");
            this.m_btnCustomize.Name = "m_btnCustomize";
            this.m_btnCustomize.UseVisualStyleBackColor = false;
            this.m_btnCustomize.Click += new System.EventHandler(this.m_btnCustomize_Click);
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
            // m_llSelectEventTriggers
            // 
            resources.ApplyResources(this.m_llSelectEventTriggers, "m_llSelectEventTriggers");
            this.m_llSelectEventTriggers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llSelectEventTriggers.Name = "m_llSelectEventTriggers";
            this.m_llSelectEventTriggers.TabStop = true;
            this.m_llSelectEventTriggers.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llSelectEventTriggers_LinkClicked);
            // 
            // m_llRunMoreThanOnce
            // 
            resources.ApplyResources(this.m_llRunMoreThanOnce, "m_llRunMoreThanOnce");
            this.m_llRunMoreThanOnce.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llRunMoreThanOnce.Name = "m_llRunMoreThanOnce";
            this.m_llRunMoreThanOnce.TabStop = true;
            this.m_llRunMoreThanOnce.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llRunMoreThanOnce_LinkClicked);
            // 
            // m_uctrlWeek
            // 
            resources.ApplyResources(this.m_uctrlWeek, "m_uctrlWeek");
            this.m_uctrlWeek.Name = "m_uctrlWeek";
            // 
            // WizPageManualOrScheduled
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_nudDistribute);
            this.Controls.Add(this.m_llSelectEventTriggers);
            this.Controls.Add(this.m_lblDistribute);
            this.Controls.Add(this.m_llRunMoreThanOnce);
            this.Controls.Add(this.m_btnCustomize);
            this.Controls.Add(this.m_chkScheduled);
            this.Controls.Add(this.m_uctrlWeek);
            this.Controls.Add(this.m_pnlBaseSched);
            this.Controls.Add(this.m_cbxBase);
            this.Controls.Add(this.m_lblStartNewBase);
            this.Controls.Add(this.m_btnAdvanced);
            this.Controls.Add(this.m_btnSetDefault);
            this.Controls.Add(this.m_tbScheduleSummary);
            this.Controls.Add(this.m_lblDetails);
            this.Name = "WizPageManualOrScheduled";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.OnLoad);
            this.m_pnlBaseSched.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

    }
}
