/*
 * Edits and, on request, saves the schedule of a conversion job in a RandomAccessDialog. A
 * constructor stores the connection, the job and the flags, and when bBaseOnly is set it builds
 * one WizPageSchedule page for the job. OnLoad checks control access and then shows that page.
 * Apply first lets the page write its details through SetDetails; only when saving was requested
 * does it check the job lock, add the job through the protector and sync locations. LocalizeText
 * takes the title from the job's display text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog for editing the schedule of a conversion job.
    /// </summary>
    public class RADConvertJobSchedule : RandomAccessDialog
    {
        /// <summary>
        /// When true, Apply adds the job to the protector and syncs locations after the page
        /// details are set; when false, Apply only runs the page's SetDetails.
        /// </summary>
        private bool m_bSaveConvertJob;
        private VProConnection m_Connection;
        private VProAuto.IProtectorAuto m_Protector;
        private VProObj.IP2vSystemInfo m_ConvertJob;
        /// <summary>
        /// Null unless bBaseOnly was passed and building the page did not throw; Apply skips
        /// SetDetails when it is null.
        /// </summary>
        public WizPageSchedule m_basePage;
        private bool m_bBaseOnly;
        private bool bIsCalledFromManager;
        private bool bIsFoundOlderVersion;
        private bool bIsNewServer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves bIsCalledFromManager, bIsFoundOlderVersion and bIsNewServer false and builds the
        /// page without them.
        /// </summary>
        public RADConvertJobSchedule(VProConnection conn, VProObj.IP2vSystemInfo ij, bool bSaveConvertJob, bool bBaseOnly, bool bLSRM)
        {
            InitializeComponent();
            this.PersistSize = false;
            this.PersistLocation = false;
            SaveSettings = false;
            // Runs after InitializeComponent, which sets ShowApplyButton to true, so this line is
            // what hides the Apply button.
            ShowApplyButton = false;

            m_Connection = conn;
            // Without a connection m_Protector stays null, and a later save fails at the protector
            // cast and is reported as a saving error.
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;		
            }

            m_bSaveConvertJob = bSaveConvertJob;
            m_bBaseOnly = bBaseOnly;
            m_ConvertJob = ij; 

            try
            {
                if (bBaseOnly)
                {
                    this.m_basePage = new WizPageSchedule(null, m_Connection, ij);
                    this.m_basePage.Dirty = true;
                    AddPage(m_basePage);
                }
            }
            catch (System.Exception e)
            {
                // A failure while building the page is reported here, and the dialog is still
                // constructed, possibly without its page.
                Result r = new Result ("ERR_SCHEDULE_LOAD");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        public RADConvertJobSchedule(VProConnection conn, VProObj.IP2vSystemInfo ij, bool bSaveConvertJob, bool bBaseOnly, bool bLSRM, bool bIsCalledFromManager, bool bIsFoundOlderVersion, bool isNewServer)
        {
            InitializeComponent();
            this.PersistSize = false;
            this.PersistLocation = false;
            SaveSettings = false;
            ShowApplyButton = false;

            m_Connection = conn;
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;		
            }

            m_bSaveConvertJob = bSaveConvertJob;
            m_bBaseOnly = bBaseOnly;
            m_ConvertJob = ij; 
            this.bIsCalledFromManager = bIsCalledFromManager;
            this.bIsFoundOlderVersion = bIsFoundOlderVersion;
            this.bIsNewServer = isNewServer;

            try
            {
                if (bBaseOnly)
                {
                    this.m_basePage = new WizPageSchedule(null, m_Connection, ij, bIsCalledFromManager, bIsFoundOlderVersion, bIsNewServer);
                    this.m_basePage.Dirty = true;
                    AddPage(m_basePage);
                }
            }
            catch (System.Exception e)
            {
                Result r = new Result("ERR_SCHEDULE_LOAD");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, r, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        public override bool Apply()
        {
            // A page that rejects its input ends Apply before the lock check or any save.
            if ((this.m_basePage != null) && !m_basePage.SetDetails())
                return false;

            try
            {
                // The protector is cast to IProtectorAuto6 for AddConversionJob; if it lacks that
                // interface, the InvalidCastException reaches the general catch and shows
                // ERR_SAVING_SCHEDULE.
                if (m_bSaveConvertJob)
                {
                    // A locked or managed job ends Apply with false, and the job is not added.
                    if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, m_ConvertJob))
                    {
                        return false;
                    }

                    ((VProAuto.IProtectorAuto6)this.m_Protector).AddConversionJob(m_ConvertJob);

					// Run replication so we can see the job right away
                    VProUtils.SyncLocations(m_Connection, m_ConvertJob);
                }
            }
            catch (System.UnauthorizedAccessException ex)
			{
				// Permission errors get their own message, so this catch must stay ahead of the
				// general Exception catch.
				Result errRes = new Result("ERR_MSG_NO_PERMISSIONS");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			catch(Exception ex) 
			{
				Result errRes = new Result("ERR_SAVING_SCHEDULE");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, errRes, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

            return true;
        }

        public override void LocalizeText()
        {
            string strJobPath = null;

            base.LocalizeText();

            if (m_ConvertJob != null)
                strJobPath = m_ConvertJob.RunJobDisplayText;

            // With no job, or a job whose RunJobDisplayText is null, the title falls back to the
            // generic edit-schedule text; otherwise the display text is formatted into it.
            if (strJobPath == null)
                this.Text = Resources.StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
            else
                this.Text = Resources.StringTable.Format("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", strJobPath );


            this.FinishButtonText = Resources.StringTable.GetString("BUTTON_OK");
        }

        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

            // Access is checked after base.OnLoad, and on failure the dialog closes before the
            // schedule page is shown.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
			{
				this.Close();
				return;
			}

            base.ShowPage("WizPageSchedule");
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RADSchedule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(692, 526);
            this.ContentPanelMinWidth = 400;
            this.MinimumSize = new System.Drawing.Size(700, 560);
            this.Name = "RADSchedule";
            this.ShowApplyButton = true;
            this.ShowCancelButton = true;
            this.Text = "*Edit Schedule";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
