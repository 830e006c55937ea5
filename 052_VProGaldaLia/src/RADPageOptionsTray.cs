/*
 * Shows and saves the tray icon options of a protector connection as a settings page. The
 * constructor fills the labels. The Load handler reads the current values through IProtectorAuto2
 * and IProtectorAuto4, each read with its own fallback, and then sets initialized. Every check box
 * feeds OnChanged, which reports changes to the parent dialog only after loading and enables the
 * other four boxes only while the tray icon box is checked. Apply writes the boxes back in the
 * same two interface stages and turns the two message boxes into a bit mask.
 */
using System;
using System.Text;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class RADPageOptionsTray : RandomAccessDialogPage
    {
        private VProAuto.IProtectorAuto m_Protector;
        private VProConnection m_VProConn;

        /// <summary>
        /// False until the Load handler finishes. It keeps the CheckedChanged events raised while
        /// loading from notifying the parent, and it makes Apply return true without writing if the
        /// page was never loaded.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Bit masks over FilterMessages; the status mask has two bits, so its box is checked only
        /// when both bits are set.
        /// </summary>
        uint MSG_FILTER_STATUS = 6u;
        uint MSG_FILTER_ERROR = 1u;

        public RADPageOptionsTray(VProConnection conn)
        {
            InitializeComponent();

            m_VProConn = conn;
            // conn is dereferenced here, so the page needs a non-null connection.
            m_Protector = conn.Protector;

            LoadStrings();
        }

        /// <summary>
        /// Text is set once by LoadStrings in the constructor; this override changes nothing.
        /// </summary>
        public override void LocalizeText()
        {
        }


        void LoadStrings()
        {
            PageTitle = Resources.StringTable.GetString("TAB_OPTIONS_DEFAULT");
            PageGroup = Resources.StringTable.GetString("TAB_AGENTPP_DEFAULTS");
            HeaderTitle = Resources.StringTable.GetString("TAB_OPTIONS_DEFAULT");
            HeaderDescription = Resources.StringTable.GetString("RAD_TRAY_ICON_DESC");
            m_chkBoxShowStatusMessages.Text = Resources.StringTable.GetString("RB_SHOW_ALL_MSG");
            m_chkBoxShowErrorMessages.Text = Resources.StringTable.GetString("RB_SHOW_ERR_MSG");
            m_chkBoxTrayVisibility.Text = Resources.StringTable.GetString("CHECKBOX_TRAY_VISIBILITY");
            m_chkBoxMissedBackups.Text = Resources.StringTable.GetString("CHECKBOX_MISSEDBACKUP_VISIBILITY");
            m_chkBoxTrayOptions.Text = Resources.StringTable.GetString("CHECKBOX_TRAYOPTIONS");
        }

        private void RADPageOptionsTray_Load(object sender, EventArgs e)
        {
            try
            {
                VProAuto.IProtectorAuto2 prot = (VProAuto.IProtectorAuto2)this.m_Protector;
                m_chkBoxTrayVisibility.Checked = prot.TrayVisibility;
                // Example: FilterMessages 7 gives 7 & 6 = 6 and 7 & 1 = 1, so both boxes are
                // checked; FilterMessages 2 gives 2 & 6 = 2, not 6, so the status box stays clear.
                m_chkBoxShowStatusMessages.Checked = ((prot.FilterMessages & MSG_FILTER_STATUS) == MSG_FILTER_STATUS);
                m_chkBoxShowErrorMessages.Checked = ((prot.FilterMessages & MSG_FILTER_ERROR) == MSG_FILTER_ERROR);
            }
            catch
            {
                // If the protector is not an IProtectorAuto2 or a read throws, the visibility box
                // is hidden but checked, so the boxes below stay enabled, and both message boxes
                // start checked.
                m_chkBoxTrayVisibility.Visible = false;
                m_chkBoxTrayVisibility.Checked = true;
                m_chkBoxShowStatusMessages.Checked = true;
                m_chkBoxShowErrorMessages.Checked = true;
            }

            try
            {
                // Each IProtectorAuto4 value is read in its own try, so a failure on one keeps the
                // other's value.
                VProAuto.IProtectorAuto4 prot4 = (VProAuto.IProtectorAuto4)this.m_Protector;
                m_chkBoxMissedBackups.Checked = prot4.MissedBackupVisibility;
            }
            catch
            {
                m_chkBoxMissedBackups.Checked = true;
            }

            try
            {
                VProAuto.IProtectorAuto4 prot4 = (VProAuto.IProtectorAuto4)this.m_Protector;
                m_chkBoxTrayOptions.Checked = prot4.GetTrayOptions(VProAuto.eTRAY_OPTIONS.TRAY_OPTION_SHOW_QUESTIONS);
            }
            catch
            {
                // Only the question box is cleared; the values loaded by the first try are kept.
                m_chkBoxTrayOptions.Checked = false;
            }
            // CheckedChanged fires only when a value actually changes, so the enabled state is set
            // here explicitly after all reads.
            m_chkBoxMissedBackups.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxTrayOptions.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxShowStatusMessages.Enabled = m_chkBoxTrayVisibility.Checked;
            m_chkBoxShowErrorMessages.Enabled = m_chkBoxTrayVisibility.Checked;
            initialized = true;

        }

        private void OnChanged(object sender, EventArgs e)
        {
            // Notification is skipped while loading, but the enabled state is updated on every
            // change.
            if (initialized)
			{
				DlgParent.NotifyDataChanged(this);
            }
            bool enableControls = m_chkBoxTrayVisibility.Checked;
            m_chkBoxMissedBackups.Enabled = enableControls;
            m_chkBoxTrayOptions.Enabled = enableControls;
            m_chkBoxShowStatusMessages.Enabled = enableControls;
            m_chkBoxShowErrorMessages.Enabled = enableControls;

        }

        public override bool Apply()
        {
            // A page whose Load never ran has nothing to write and counts as applied.
            if (!initialized)
            {
                return true;
            }

				// Without control access, Apply fails before any protector value is written.
				if (!UIMainUtils.CheckControlAccess(m_VProConn, null))
                {
                    return false;
                }
            try
            {

                VProAuto.IProtectorAuto2 prot = (VProAuto.IProtectorAuto2)this.m_Protector;
                bool showIcon = m_chkBoxTrayVisibility.Checked ? true : false;
                prot.TrayVisibility = showIcon;
                // Clearing happens before the mask is built, so a hidden icon writes
                // FilterMessages 0 and false for both IProtectorAuto4 options. Each box that was
                // checked raises OnChanged when cleared, which notifies the parent again.
                if (!showIcon)
                {
                    // ICON is invisible and all the others can not be on
                    m_chkBoxMissedBackups.Checked = false;
                    m_chkBoxTrayOptions.Checked = false;
                    m_chkBoxShowStatusMessages.Checked = false;
                    m_chkBoxShowErrorMessages.Checked = false;
                }

                // Example: both message boxes checked give 6 | 1 = 7; only the error box gives 1.
                uint flags = 0;
                if (m_chkBoxShowStatusMessages.Checked)
                {
                    flags |= MSG_FILTER_STATUS;
                }
                if (m_chkBoxShowErrorMessages.Checked)
                {
                    flags |= MSG_FILTER_ERROR;
                }
                // TrayVisibility is already written at this point, so a failure here or later
                // leaves it changed while Apply returns false.
                prot.FilterMessages = flags;

                // Set the notification flags
                try
                {
                    VProAuto.IProtectorAuto4 prot4 = (VProAuto.IProtectorAuto4)this.m_Protector;
                    bool missedBackups = m_chkBoxMissedBackups.Checked ? true : false;
                    prot4.MissedBackupVisibility = missedBackups;

                    bool sysqs = m_chkBoxTrayOptions.Checked ? true : false;
                    prot4.SetTrayOptions(VProAuto.eTRAY_OPTIONS.TRAY_OPTION_SHOW_QUESTIONS, sysqs);
                }
                catch (InvalidCastException)
                {
                    // A protector without IProtectorAuto4 has no missed backup or question options
                    // to write.
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Permission and other errors from the IProtectorAuto4 writes are reported
                    // here and end Apply, so the outer catches handle only failures before this
                    // inner try.
                    Result errRes = new Result("ERR_MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), errRes, ex.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
                catch (Exception ex)
                {
                    Result errRes = new Result("ERR_GENERIC");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, ex.Message, VProUtils.MessageFlags.Error);
                    return false;
                }
            }
            catch (System.UnauthorizedAccessException ex)
            {
                Result errRes = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), errRes, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            catch (Exception ex)
            {
                Result errRes = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
			
			// isDirty is cleared only after every write succeeded.
			isDirty = false;
            return true;

        }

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_chkBoxTrayVisibility = new System.Windows.Forms.CheckBox();
            this.m_chkBoxMissedBackups = new System.Windows.Forms.CheckBox();
            this.m_chkBoxTrayOptions = new System.Windows.Forms.CheckBox();
            this.m_chkBoxShowStatusMessages = new System.Windows.Forms.CheckBox();
            this.m_chkBoxShowErrorMessages = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_chkBoxTrayVisibility
            // 
            this.m_chkBoxTrayVisibility.AutoSize = true;
            this.m_chkBoxTrayVisibility.Location = new System.Drawing.Point(7, 0);
            this.m_chkBoxTrayVisibility.Name = "m_chkBoxTrayVisibility";
            this.m_chkBoxTrayVisibility.Size = new System.Drawing.Size(104, 18);
            this.m_chkBoxTrayVisibility.TabIndex = 0;
            this.m_chkBoxTrayVisibility.Text = "*Show tray icon";
            this.m_chkBoxTrayVisibility.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_chkBoxMissedBackups
            // 
            this.m_chkBoxMissedBackups.AutoSize = true;
            this.m_chkBoxMissedBackups.Location = new System.Drawing.Point(14, 28);
            this.m_chkBoxMissedBackups.Name = "m_chkBoxMissedBackups";
            this.m_chkBoxMissedBackups.Size = new System.Drawing.Size(141, 18);
            this.m_chkBoxMissedBackups.TabIndex = 1;
            this.m_chkBoxMissedBackups.Text = "*Show Missed Backups";
            this.m_chkBoxMissedBackups.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_chkBoxTrayOptions
            // 
            this.m_chkBoxTrayOptions.AutoSize = true;
            this.m_chkBoxTrayOptions.Location = new System.Drawing.Point(14, 56);
            this.m_chkBoxTrayOptions.Name = "m_chkBoxTrayOptions";
            this.m_chkBoxTrayOptions.Size = new System.Drawing.Size(169, 18);
            this.m_chkBoxTrayOptions.TabIndex = 2;
            this.m_chkBoxTrayOptions.Text = "*Show system tray questions";
            this.m_chkBoxTrayOptions.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_chkBoxShowStatusMessages
            // 
            this.m_chkBoxShowStatusMessages.AutoSize = true;
            this.m_chkBoxShowStatusMessages.Location = new System.Drawing.Point(14, 84);
            this.m_chkBoxShowStatusMessages.Name = "m_chkBoxShowStatusMessages";
            this.m_chkBoxShowStatusMessages.Size = new System.Drawing.Size(145, 18);
            this.m_chkBoxShowStatusMessages.TabIndex = 3;
            this.m_chkBoxShowStatusMessages.Text = "*Show status messages";
            this.m_chkBoxShowStatusMessages.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_chkBoxShowErrorMessages
            // 
            this.m_chkBoxShowErrorMessages.AutoSize = true;
            this.m_chkBoxShowErrorMessages.Location = new System.Drawing.Point(14, 112);
            this.m_chkBoxShowErrorMessages.Name = "m_chkBoxShowErrorMessages";
            this.m_chkBoxShowErrorMessages.Size = new System.Drawing.Size(139, 18);
            this.m_chkBoxShowErrorMessages.TabIndex = 4;
            this.m_chkBoxShowErrorMessages.Text = "*Show error messages";
            this.m_chkBoxShowErrorMessages.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_chkBoxShowErrorMessages);
            this.groupBox1.Controls.Add(this.m_chkBoxTrayVisibility);
            this.groupBox1.Controls.Add(this.m_chkBoxShowStatusMessages);
            this.groupBox1.Controls.Add(this.m_chkBoxMissedBackups);
            this.groupBox1.Controls.Add(this.m_chkBoxTrayOptions);
            this.groupBox1.Location = new System.Drawing.Point(7, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(364, 147);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " ";
            // 
            // RADPageOptionsTray
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.HeaderDescription = "RAD_TRAY_ICON_DESC";
            this.HeaderTitle = "TAB_OPTIONS_DEFAULT";
            this.Name = "RADPageOptionsTray";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "TAB_OPTIONS_DEFAULT";
            this.Size = new System.Drawing.Size(381, 328);
            this.Load += new System.EventHandler(this.RADPageOptionsTray_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        // Components IDE dependent
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Master switch: the other four boxes are enabled only while it is checked, and Apply
        /// clears them when it is not.
        /// </summary>
        private System.Windows.Forms.CheckBox m_chkBoxTrayVisibility;
        private System.Windows.Forms.CheckBox m_chkBoxMissedBackups;
        private System.Windows.Forms.CheckBox m_chkBoxTrayOptions;
        private System.Windows.Forms.CheckBox m_chkBoxShowStatusMessages;
        private System.Windows.Forms.CheckBox m_chkBoxShowErrorMessages;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
