/*
 * Shows and edits the type and priority filters of one notification handler that the protector
 * returns for a fixed class id. Load fills the priority list, copies the handler's two masks into
 * three check boxes and the list, then sets initialized so that later control events report
 * changes to the parent dialog. Choosing the no-messages priority saves the check states, clears
 * the boxes and disables them, and choosing another priority restores those states. Apply writes
 * the masks onto the handler, stores the handler back on the protector and then sends a test
 * notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using NotifyHandler;
using VProAuto;
using UI.Forms;
using VPro;

namespace VPro.GaldaLia
{
    public partial class RADPageOptionsNotEvt : RandomAccessDialogPage
    {
        #region Constants

        /// <summary>
        /// Key used by both get_NotificationHandler in Load and set_NotificationHandler in Apply,
        /// so reads and writes address the same handler.
        /// </summary>
        private const String CLSID_NOTIFY_HANDLER_EVENTLOG = "{74393394-DBA6-4077-AC4B-AB9A4B36BC90}";

        #endregion // end of Constants
        #region Members

        protected IProtectorAuto        protector;
        protected VProConnection        vproConn;
        /// <summary>
        /// Stays null if the protector returned no handler or Load threw first. Apply then returns
        /// true without saving.
        /// </summary>
        protected INotifyHandler        m_Handler;

        /// <summary>
        /// False until Load ends, so check-box and list events raised while Load fills the controls
        /// do not mark the page changed.
        /// </summary>
        private bool                    initialized = false;
        private NotificationPriorityItem m_npiHigh;
        private NotificationPriorityItem m_npiMedium;
        private NotificationPriorityItem m_npiLow;
        private NotificationPriorityItem m_npiNone;

        private System.ComponentModel.IContainer components;
        private GroupBox                m_gbPriorityLevel;
        private CheckBox                m_checkErrors;
        private CheckBox                m_checkWarnings;
        private CheckBox                m_checkInformation;
        private Label                   m_labelPriority;
        private ComboBox                m_cbPriority;

        /// <summary>
        /// Check states saved by OnPriorityChanged when it clears and disables the boxes, and put
        /// back when a priority other than None is chosen.
        /// </summary>
        private bool                    m_bErrorCheck = true;
        private bool                    m_bWarningCheck = true;
        private bool                    m_bInfoCheck = true;

        #endregion // end of Members
        #region Construction

        public RADPageOptionsNotEvt(VProConnection conn)
        {
            InitializeComponent();
            vproConn = conn;
            protector = conn.Protector;
            // Runs after InitializeComponent because it sets Text on controls created there and
            // builds the four priority items that Load adds to the list.
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.PageTitle = Resources.StringTable.GetString("SHORT_NAME_EVENT_LOG_NOTIFICATION");
            this.PageGroup = Resources.StringTable.GetString("TAB_AGENTPP_NOTIFICATIONS");
            this.HeaderTitle = Resources.StringTable.GetString("SHORT_NAME_EVENT_LOG_NOTIFICATION");
            this.HeaderDescription = Resources.StringTable.GetString("LABEL_OPTIONS_NOTIFY_EVENTLOG_DESC");

            m_gbPriorityLevel.Text = Resources.StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
            m_labelPriority.Text = Resources.StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
            m_checkErrors.Text = Resources.StringTable.GetString("LABEL_NOTIFY_ERRORS");
            m_checkWarnings.Text = Resources.StringTable.GetString("LABEL_NOTIFY_WARNINGS");
            m_checkInformation.Text = Resources.StringTable.GetString("LABEL_NOTIFY_INFORMATION");

            // Each item pairs a localized label with the value Apply writes to PriorityFilter.
            // Load and OnPriorityChanged compare items by reference against these fields.
            m_npiNone = new NotificationPriorityItem(Resources.StringTable.GetString("LABEL_NO_MESSAGES"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_NONE);
            m_npiHigh = new NotificationPriorityItem(Resources.StringTable.GetString("LABEL_HIGH"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_HIGH);
            m_npiMedium = new NotificationPriorityItem(Resources.StringTable.GetString("LABEL_MEDIUM"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_MEDIUM);
            m_npiLow = new NotificationPriorityItem(Resources.StringTable.GetString("LABEL_LOW"), NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_LOW);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion // end of Construction
        #region Event Handlers

        /// <summary>
        /// Shows the engine's event log handler: its type filter in the check boxes and its
        /// priority filter (a cumulative mask, widest level first) in the list.
        /// </summary>
        private void RADPageOptionsNotEvt_Load(object sender, EventArgs e)
        {
            try
            {
                m_cbPriority.Items.AddRange(new object[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });
                m_Handler = (INotifyHandler)protector.get_NotificationHandler(CLSID_NOTIFY_HANDLER_EVENTLOG);
                if (m_Handler != null)
                {
                    m_checkErrors.Checked = (m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_ERROR) != 0;
                    m_checkWarnings.Checked = (m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_WARNING) != 0;
                    m_checkInformation.Checked = (m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_INFO) != 0;
                    NotifyHandler.ePQ_NOTIFY_PRIORITY p = m_Handler.PriorityFilter;
                    // Selects the lowest level whose bit is set. For example, a mask with the
                    // MEDIUM and HIGH bits but not LOW gives Medium, and a mask with none of the
                    // three bits gives No messages. Setting SelectedItem raises OnPriorityChanged
                    // while initialized is still false.
                    m_cbPriority.SelectedItem = (p & NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_LOW) != 0 ? m_npiLow
                        : (p & NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_MEDIUM) != 0 ? m_npiMedium
                        : (p & NotifyHandler.ePQ_NOTIFY_PRIORITY.ePNP_HIGH) != 0 ? m_npiHigh : m_npiNone;
                    // With no type checked nothing can pass the filter, so the list shows None.
                    // That selection also disables the boxes through OnPriorityChanged.
                    if (!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked)
                        m_cbPriority.SelectedItem = m_npiNone;
                }
            }
            catch (Exception exc)
            {
                Result r = new Result("ERR_AGENT_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, Text, r, exc.Message, VProUtils.MessageFlags.Error);
            }
            // Set even after a load error, so later edits still mark the page changed. Apply still
            // skips saving while m_Handler is null.
            initialized = true;
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (this.initialized)
                DlgParent.NotifyDataChanged(this);
        }

        private void OnPriorityChanged(object sender, EventArgs e)
        {
            bool bEnabled = false;

            if (m_cbPriority.SelectedItem as NotificationPriorityItem == m_npiNone)
            {
                bEnabled = false;
                // Enabled serves as the flag that states are not yet saved, so a second pass here
                // does not overwrite the saved states with the cleared ones. Clearing the boxes
                // also raises OnChanged once for each box whose state changes.
                if (m_checkErrors.Enabled)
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
                bEnabled = true;
                // Restores only when coming back from None. Switching between Low, Medium and High
                // keeps the current checks.
                if (!m_checkErrors.Enabled)
                {
                    m_checkErrors.Checked = m_bErrorCheck;
                    m_checkWarnings.Checked = m_bWarningCheck;
                    m_checkInformation.Checked = m_bInfoCheck;
                }
            }
            m_checkErrors.Enabled = bEnabled;
            m_checkWarnings.Enabled = bEnabled;
            m_checkInformation.Enabled = bEnabled;

            if (this.initialized)
                DlgParent.NotifyDataChanged(this);
        }

        public override bool Apply()
        {
            // Before the page is set up, or when no handler was loaded, there is nothing to save,
            // so a dialog-wide apply does not fail here.
            if (!this.initialized || null == m_Handler)
                return true;

            // On a failed access check nothing is written and the apply fails.
            if (!UIMainUtils.CheckControlAccess(vproConn, null))
                return false;

            try
            {
                // Follows the same rule as Load, so a page with every box unchecked stores
                // priority None. This assignment also runs OnPriorityChanged.
                if (!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked)
                    m_cbPriority.SelectedItem = m_npiNone;

                NotificationPriorityItem item = m_cbPriority.SelectedItem as NotificationPriorityItem;
                if (item != null)
                    m_Handler.PriorityFilter = item.Priority;

                // ORs one bit per checked box. For example, Errors and Information checked gives
                // ERROR|INFO, and no box checked gives NONE.
                m_Handler.TypeFilter = (m_checkErrors.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_ERROR : NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_NONE)
                                   | (m_checkWarnings.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_WARNING : NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_NONE)
                                   | (m_checkInformation.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_INFO : NotifyHandler.ePQ_NOTIFY_TYPE.ePNT_NONE);
            }
            catch (System.Exception ex)
            {
                Result result = new Result("ERR_VALIDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // Edits to m_Handler reach the protector only through this call. Each of the three
                // stages has its own error message.
                protector.set_NotificationHandler(CLSID_NOTIFY_HANDLER_EVENTLOG, m_Handler);
            }
            catch (System.Exception ex)
            {
                Result result = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // Sends a high-priority test error through the protector, using the VProAuto enums
                // rather than the NotifyHandler ones. The handler is already stored at this point.
                // Answering No returns false and leaves isDirty set.
                protector.Notify(VProAuto.ePQ_NOTIFY_TYPE.ePNT_ERROR, VProAuto.ePQ_NOTIFY_PRIORITY.ePNP_HIGH, 0, Resources.StringTable.GetString("NOTIFY_TEST_SUBJECT"), Resources.StringTable.GetString("NOTIFY_TEST_SOURCE"));
            }
            catch (System.Exception ex)
            {
                if (DialogResult.Yes != AlertDialog.Show(Resources.StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(ex.Message, false))
                                                        , this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    return false;
            }

            // Reached only after every stage succeeds or the user accepts a failed test.
            isDirty = false;
            return true;
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Wires CheckedChanged on all three boxes to OnChanged, SelectedIndexChanged on the list
        /// to OnPriorityChanged, and the page's Load event. LoadStrings replaces the placeholder
        /// texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbPriorityLevel = new GroupBox();
            this.m_checkErrors = new CheckBox();
            this.m_checkWarnings = new CheckBox();
            this.m_checkInformation = new CheckBox();
            this.m_labelPriority = new Label();
            this.m_cbPriority = new ComboBox();
            this.m_gbPriorityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbPriorityLevel
            // 
            this.m_gbPriorityLevel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
            this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
            this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
            this.m_gbPriorityLevel.Location = new Point(7, 7);
            this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
            this.m_gbPriorityLevel.Size = new Size(322, 147);
            this.m_gbPriorityLevel.TabIndex = 18;
            this.m_gbPriorityLevel.TabStop = false;
            this.m_gbPriorityLevel.Text = "*Priority Level";
            // 
            // m_checkErrors
            // 
            this.m_checkErrors.AutoSize = true;
            this.m_checkErrors.Location = new Point(21, 70);
            this.m_checkErrors.Name = "m_checkErrors";
            this.m_checkErrors.Size = new Size(60, 18);
            this.m_checkErrors.TabIndex = 7;
            this.m_checkErrors.Text = "*Errors";
            this.m_checkErrors.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_checkWarnings
            // 
            this.m_checkWarnings.AutoSize = true;
            this.m_checkWarnings.Location = new Point(21, 94);
            this.m_checkWarnings.Name = "m_checkWarnings";
            this.m_checkWarnings.Size = new Size(76, 18);
            this.m_checkWarnings.TabIndex = 8;
            this.m_checkWarnings.Text = "*Warnings";
            this.m_checkWarnings.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_checkInformation
            // 
            this.m_checkInformation.AutoSize = true;
            this.m_checkInformation.Location = new Point(21, 118);
            this.m_checkInformation.Name = "m_checkInformation";
            this.m_checkInformation.Size = new Size(83, 18);
            this.m_checkInformation.TabIndex = 9;
            this.m_checkInformation.Text = "*Information";
            this.m_checkInformation.CheckedChanged += new EventHandler(this.OnChanged);
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.AutoSize = true;
            this.m_labelPriority.Location = new Point(7, 21);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new Size(115, 14);
            this.m_labelPriority.TabIndex = 5;
            this.m_labelPriority.Text = "*Minimum priority level:";
            // 
            // m_cbPriority
            // 
            this.m_cbPriority.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_cbPriority.FormattingEnabled = true;
            this.m_cbPriority.Location = new Point(7, 38);
            this.m_cbPriority.Name = "m_cbPriority";
            this.m_cbPriority.Size = new Size(250, 22);
            this.m_cbPriority.TabIndex = 6;
            this.m_cbPriority.SelectedIndexChanged += new EventHandler(this.OnPriorityChanged);
            // 
            // RADPageOptionsNotEvt
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.m_gbPriorityLevel);
            this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_EVENTLOG_DESC";
            this.HeaderTitle = "SHORT_NAME_EVENT_LOG_NOTIFICATION";
            this.Name = "RADPageOptionsNotEvt";
            this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
            this.PageTitle = "SHORT_NAME_EVENT_LOG_NOTIFICATION";
            this.Size = new Size(340, 278);
            this.Load += new EventHandler(this.RADPageOptionsNotEvt_Load);
            this.m_gbPriorityLevel.ResumeLayout(false);
            this.m_gbPriorityLevel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
