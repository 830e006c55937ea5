/*
 * Shows a dialog where the user picks a weekly or monthly schedule for starting a new recovery
 * point set, and hands the result back as a scheduler task. The constructor stores the caller's
 * task, default interval and flag, builds the controls and loads localized strings. The Load
 * handler then fills the weekly or monthly child control, from the given task or from a new
 * default task, and turns on summary updates. Combo box changes and child control edits go through
 * OnChanged, which rebuilds a task from the controls and redraws the summary. OK rebuilds the task
 * once more and stores it in BaseTask; Cancel leaves the task that was passed in.
 */
using System;
using System.Text;
using System.Windows.Forms;

using UI.Forms;
using UI.Controls;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Edits the schedule for starting a new recovery point set.
    /// </summary>
    public class DlgEditBaseSched : BaseDialog
    {
        /// <summary>
        /// Decides whether the distribute label and spinner are shown. GatherTaskData still writes
        /// the spinner value into the task either way.
        /// </summary>
        private bool m_bIsLSRM;
        /// <summary>
        /// Passed to the summary text and exposed through Type. GatherTaskData changes it to
        /// TYPE_INCR once any day is selected, and nothing changes it back.
        /// </summary>
        private VProObj.eIMAGE_TYPE m_Type;

        /// <summary>
        /// Holds the caller's task until OK, then the task gathered from the controls. That
        /// gathered task can be null if the grouping was invalid.
        /// </summary>
        private VProScheduler.Task m_BaseTask;

        /// <summary>
        /// Used only when no task is given. The constructor always replaces this initializer.
        /// </summary>
        private VProScheduler.eINTERVAL m_DefaultBaseInterval = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;

        /// <summary>
        /// Stays false until Load has filled the controls. Setting SelectedIndex in LoadStrings
        /// raises SelectedIndexChanged, and without this guard the summary would be built from
        /// empty controls.
        /// </summary>
        private bool m_bInitialized;

        /// <summary>
        /// These same strings are the combo box items and are compared by value to tell weekly from
        /// monthly, so the localized display text is what identifies the grouping.
        /// </summary>
        private string m_sCOB_WEEKLY = Resources.StringTable.GetString("UIM_GROUP_WEEKLY");
        private string m_sCOB_MONTHLY = Resources.StringTable.GetString("UIM_GROUP_MONTHLY");

        private System.ComponentModel.IContainer components;
        private SymButton m_btnCancel;
        private SymButton m_btnOK;
        private TextBox m_tbScheduleSummary;
        private NumericUpDown m_nudDistribute;
        private Label m_lblDistribute;
        private Panel m_pnlBaseSched;
        private UCtrlBaseSchedMonth m_uctBaseSchedMonth;
        private UCtrlBaseSchedWeek m_uctBaseSchedWeek;
        public ComboBox m_cbxBase;
        private Label m_lblStartNewBase;

        public DlgEditBaseSched(VProObj.eIMAGE_TYPE type, VProScheduler.Task baseTask, VProScheduler.eINTERVAL defaultBaseInterval, bool bIsLSRM)
        {
            m_Type = type;
            m_BaseTask = baseTask;
            m_DefaultBaseInterval = defaultBaseInterval;
            m_bIsLSRM = bIsLSRM;
            // Must come before the font change and LoadStrings, because both use controls created
            // here.
            InitializeComponent();

            //  Let the m_lblStartNewBase stand out a little
            m_lblStartNewBase.Font = UI.Themes.Enterprise.GetEnterpriseFont(System.Drawing.FontStyle.Bold);

            LoadStrings();
        }

        // DO NOT DELETE THIS METHOD... it is the interface between the framework and FIX-IT.  removal
        // will break all localization tools.
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Load the base class strings into all the controls.
        /// </summary>
        private void LoadStrings()
        {
            Text = Resources.StringTable.GetString("TITLE_EDIT_BASE_SCHEDULE");
            m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            m_lblStartNewBase.Text = Resources.StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");// "Start a new recovery point set:";
            m_cbxBase.Items.Add(m_sCOB_WEEKLY);
            m_cbxBase.Items.Add(m_sCOB_MONTHLY);
            // Raises SelectedIndexChanged, which moves the weekly control into view; OnChanged
            // does nothing yet.
            m_cbxBase.SelectedIndex = 0;

            m_uctBaseSchedWeek.m_grpWeeklySet.Text = Resources.StringTable.GetString("LABEL_SELECT_WHEN_START_NEW_SET");
            m_uctBaseSchedMonth.m_grpMonthlySet.Text = Resources.StringTable.GetString("LABEL_SELECT_WHEN_START_NEW_SET");

            m_uctBaseSchedWeek.SetStartTimeForBaseOnly();
            m_uctBaseSchedMonth.SetStartTimeForBaseOnly();

            m_lblDistribute.Text = Resources.StringTable.GetString("UIM_LABEL_DISTRIBUTE_MINUTES");

            ButtonAligner ba = new ButtonAligner();
            ba.AddControl(m_btnOK);
            ba.AddControl(m_btnCancel);
            ba.Layout();

            m_lblDistribute.Visible = m_bIsLSRM;
            m_nudDistribute.Visible = m_bIsLSRM;

            // Set the tab stops of the summary text
            const Int32 EM_SETTABSTOPS = 0xCB;
            // With a single entry, EM_SETTABSTOPS places a tab stop every 8 dialog units in the
            // summary box.
            Int32[] lTabStops = new Int32[1] { 8 };
            VProUtils.SendMessage(m_tbScheduleSummary.Handle, EM_SETTABSTOPS, 1, lTabStops);
        }

        /// <summary>
        /// Loads the task data if it exists else sets to default
        /// </summary>
        private void DlgEditBaseSched_Load(object sender, EventArgs e)
        {
            VProScheduler.Task task = m_BaseTask;
            VProScheduler.eINTERVAL interval = m_DefaultBaseInterval;
            if (task != null)
            {
                interval = task.RepeatInterval;
            }
            else
            {
                // Default task: starts now, repeats at the default interval, and has repeat day 0
                // added.
                task = new VProScheduler.TaskClass();
                task.StartDateTime = DateTime.UtcNow;
                task.RepeatInterval = interval;
                task.AddRepeatDay(0);
            }

            // Any other interval, such as daily, becomes monthly. Day 0 is added only when
            // RepeatOn is 0, so the monthly control always has a day to show.
            if (interval != VProScheduler.eINTERVAL.INTERVAL_WEEKLY && interval != VProScheduler.eINTERVAL.INTERVAL_MONTHLY)
            {
                interval = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;
                task.RepeatInterval = interval;
                if (task.RepeatOn == 0)
                    task.AddRepeatDay(0);
            }

            // weekly
            if (interval == VProScheduler.eINTERVAL.INTERVAL_WEEKLY)
            {
                // Setting SelectedItem raises SelectedIndexChanged, which brings the matching
                // child control into view.
                m_cbxBase.SelectedItem = m_sCOB_WEEKLY;
                m_uctBaseSchedWeek.SetTaskProperties(task);
            }
            // monthly
            else if (interval == VProScheduler.eINTERVAL.INTERVAL_MONTHLY)
            {
                m_cbxBase.SelectedItem = m_sCOB_MONTHLY;
                m_uctBaseSchedMonth.SetTaskProperties(task);
            }

            m_cbxBase.Focus();

            // Only tasks that implement IPQTask2 carry a distribute value; for others the spinner
            // keeps its default.
            VProScheduler.IPQTask2 task2 = task as VProScheduler.IPQTask2;
            if (task2 != null)
            {
                // The spinner allows 0 to 1440, and NumericUpDown throws if a stored value falls
                // outside that range.
                m_nudDistribute.Value = (decimal)task2.DistributeBackupMinutes;
            }

            m_bInitialized = true;
            // Called directly rather than through OnChanged, so the first summary appears even if
            // no control event fires.
            UpdateSummaryText();
        }

        /// <summary>
        /// Gathers the data from the page and returns it as a task
        /// </summary>
        /// <returns>The task, or null if the grouping is invalid</returns>
        private VProScheduler.Task GatherTaskData()
        {
            // The combo box is a DropDownList, so the selected item is one of the two added
            // strings or null.
            string grouping = (string)m_cbxBase.SelectedItem;

            if (grouping == null || grouping.Length == 0)
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_GROUPING"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Builds a new task on every call instead of changing m_BaseTask; the start time is
            // reset to now each time.
            VProScheduler.Task task = new VProScheduler.TaskClass();

            task.Description = Resources.StringTable.GetString("UIM_MSG_SET_SCHEDULE");
            task.StartDateTime = DateTime.UtcNow;

            // weekly
            if (grouping == m_sCOB_WEEKLY)
            {
                m_uctBaseSchedWeek.GetTaskProperties(ref task);
                // Because this runs on every change, it also keeps OK disabled while no day is
                // selected.
                if (!m_uctBaseSchedWeek.AnyDaysSelected())
                {
                    m_btnOK.Enabled = false;
                }
                else
                {
                    m_Type = VProObj.eIMAGE_TYPE.TYPE_INCR;
                    m_btnOK.Enabled = true;
                }
            }

            // monthly
            else if (grouping == m_sCOB_MONTHLY)
            {
                m_uctBaseSchedMonth.GetTaskProperties(ref task);
                if (!m_uctBaseSchedMonth.AnyDaysSelected())
                {
                    m_btnOK.Enabled = false;
                }
                else
                {
                    m_Type = VProObj.eIMAGE_TYPE.TYPE_INCR;
                    m_btnOK.Enabled = true;
                }
            }
            else
            {
                AlertDialog.Show(Resources.StringTable.GetString("UIM_ERR_INVALID_GROUPING"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            VProScheduler.IPQTask2 task2 = task as VProScheduler.IPQTask2;
            if (task2 != null)
            {
                // Truncates the decimal; it fits in UInt32 because the spinner range is 0 to 1440.
                task2.DistributeBackupMinutes = (UInt32)m_nudDistribute.Value;
            }

            return task;
        }

        private void UpdateSummaryText()
        {
            // A null task leaves the interval at monthly, and null is passed on to the summary
            // builder.
            VProScheduler.Task task = GatherTaskData();
            VProScheduler.eINTERVAL interval = VProScheduler.eINTERVAL.INTERVAL_MONTHLY;
            if (task != null)
            {
                interval = task.RepeatInterval;
            }
            string summaryText = VProUtils.GetScheduleSummaryText(m_Type, interval, task, true, null, false, null);
            m_tbScheduleSummary.Text = ProtectorUtils.FixLineFeeds(summaryText);
        }

        /// <summary>
        /// Shows the selected choice and the appropriate weekly or monthly control
        /// </summary>
        private void m_cbxBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // weekly
            if ((string)m_cbxBase.SelectedItem == m_sCOB_WEEKLY)
            {
                m_lblStartNewBase.Text = Resources.StringTable.GetString("MSG_CUSTOM_WEEKLY");
                // The panel is 175 pixels high, so a Top of 300 puts the inactive control outside
                // the visible area; disabling it also keeps it out of tab order.
                m_uctBaseSchedWeek.Top = 0;
                m_uctBaseSchedWeek.Enabled = true;
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
            }
            // monthly
            else if ((string)m_cbxBase.SelectedItem == m_sCOB_MONTHLY)
            {
                m_lblStartNewBase.Text = Resources.StringTable.GetString("MSG_CUSTOM_MONTHLY");
                m_uctBaseSchedMonth.Top = 0;
                m_uctBaseSchedMonth.Enabled = true;
                m_uctBaseSchedWeek.Top = 300;
                m_uctBaseSchedWeek.Enabled = false;
            }
            else
            {
                // With no valid grouping, both controls are moved out of view and disabled.
                m_uctBaseSchedMonth.Top = 300;
                m_uctBaseSchedMonth.Enabled = false;
                m_uctBaseSchedWeek.Top = 600;
                m_uctBaseSchedWeek.Enabled = false;
            }

            OnChanged(sender, e);
        }

        /// <summary>
        /// Updates the summary once the dialog is initialized and a value has been changed.
        /// </summary>
        private void OnChanged(object sender, EventArgs e)
        {
            if (m_bInitialized)
            {
                UpdateSummaryText();
            }
        }

        /// <summary>
        /// The image type of the schedule
        /// </summary>
        public VProObj.eIMAGE_TYPE Type
        {
            get { return m_Type; }
        }

        /// <summary>
        /// The base task from the UI
        /// </summary>
        public VProScheduler.Task BaseTask
        {
            get { return m_BaseTask; }
        }

        /// <summary>
        /// User has accepted all data on all tabs
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the caller sees OK even if this sets BaseTask to
            // null.
            m_BaseTask = GatherTaskData();
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The grouping combo box is created hidden, so the weekly or monthly choice comes only
        /// from the loaded task. Both child controls send ControlValueChanged to OnChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_tbScheduleSummary = new System.Windows.Forms.TextBox();
            this.m_nudDistribute = new System.Windows.Forms.NumericUpDown();
            this.m_lblDistribute = new System.Windows.Forms.Label();
            this.m_pnlBaseSched = new System.Windows.Forms.Panel();
            this.m_uctBaseSchedMonth = new UCtrlBaseSchedMonth();
            this.m_uctBaseSchedWeek = new UCtrlBaseSchedWeek();
            this.m_cbxBase = new System.Windows.Forms.ComboBox();
            this.m_lblStartNewBase = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).BeginInit();
            this.m_pnlBaseSched.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 308);
            this.BaseButtonBar.Size = new System.Drawing.Size(382, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbScheduleSummary);
            this.ContentArea.Controls.Add(this.m_nudDistribute);
            this.ContentArea.Controls.Add(this.m_lblDistribute);
            this.ContentArea.Controls.Add(this.m_pnlBaseSched);
            this.ContentArea.Controls.Add(this.m_cbxBase);
            this.ContentArea.Controls.Add(this.m_lblStartNewBase);
            this.ContentArea.Size = new System.Drawing.Size(382, 308);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnCancel.Location = new System.Drawing.Point(304, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 22;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.AutoSize = true;
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnOK.Location = new System.Drawing.Point(220, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 24);
            this.m_btnOK.TabIndex = 23;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_tbScheduleSummary
            // 
            this.m_tbScheduleSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbScheduleSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbScheduleSummary.Location = new System.Drawing.Point(14, 243);
            this.m_tbScheduleSummary.Multiline = true;
            this.m_tbScheduleSummary.Name = "m_tbScheduleSummary";
            this.m_tbScheduleSummary.ReadOnly = true;
            this.m_tbScheduleSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_tbScheduleSummary.Size = new System.Drawing.Size(357, 59);
            this.m_tbScheduleSummary.TabIndex = 68;
            // 
            // m_nudDistribute
            // 
            this.m_nudDistribute.Location = new System.Drawing.Point(315, 217);
            this.m_nudDistribute.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.m_nudDistribute.Name = "m_nudDistribute";
            this.m_nudDistribute.Size = new System.Drawing.Size(55, 20);
            this.m_nudDistribute.TabIndex = 65;
            // 
            // m_lblDistribute
            // 
            this.m_lblDistribute.Location = new System.Drawing.Point(14, 218);
            this.m_lblDistribute.Name = "m_lblDistribute";
            this.m_lblDistribute.Size = new System.Drawing.Size(294, 18);
            this.m_lblDistribute.TabIndex = 64;
            this.m_lblDistribute.Text = "*Distribute strategy evenly across (minutes):";
            // 
            // m_pnlBaseSched
            // 
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedMonth);
            this.m_pnlBaseSched.Controls.Add(this.m_uctBaseSchedWeek);
            this.m_pnlBaseSched.Location = new System.Drawing.Point(14, 36);
            this.m_pnlBaseSched.Name = "m_pnlBaseSched";
            this.m_pnlBaseSched.Size = new System.Drawing.Size(357, 175);
            this.m_pnlBaseSched.TabIndex = 63;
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
            // m_cbxBase
            // 
            this.m_cbxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxBase.FormattingEnabled = true;
            this.m_cbxBase.Location = new System.Drawing.Point(294, 7);
            this.m_cbxBase.Name = "m_cbxBase";
            this.m_cbxBase.Size = new System.Drawing.Size(77, 21);
            this.m_cbxBase.TabIndex = 62;
            this.m_cbxBase.Visible = false;
            this.m_cbxBase.SelectedIndexChanged += new System.EventHandler(this.m_cbxBase_SelectedIndexChanged);
            // 
            // m_lblStartNewBase
            // 
            this.m_lblStartNewBase.AutoSize = true;
            this.m_lblStartNewBase.Location = new System.Drawing.Point(14, 14);
            this.m_lblStartNewBase.Name = "m_lblStartNewBase";
            this.m_lblStartNewBase.Size = new System.Drawing.Size(155, 13);
            this.m_lblStartNewBase.TabIndex = 61;
            this.m_lblStartNewBase.Text = "*Start a new recovery point set:";
            // 
            // DlgEditBaseSched
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(382, 348);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditBaseSched";
            this.Text = "*Schedule For New Set";
            this.Load += new System.EventHandler(this.DlgEditBaseSched_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudDistribute)).EndInit();
            this.m_pnlBaseSched.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
