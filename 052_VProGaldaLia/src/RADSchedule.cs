using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace VPro.GaldaLia
{
	/// <summary>
	/// RandomAccessSchedule the backup job and related dialog pages
	/// </summary>
	public class RADSchedule : UI.Forms.RandomAccessDialog
	{
		private bool m_bSaveImageJob;
		private VProConnection			m_Connection;
		private VProAuto.IProtectorAuto	m_Protector;
		private VProObj.ImageJob		m_ImageJob;
        public RADPageSchedBase			m_basePage;
		public RADPageSchedMain         m_mainPage;
		private RADPageSchedTriggers    m_triggerPage;
        private RADPageSchedDevices     m_devicesPage;
		private bool                    m_bBaseOnly;
		private bool                    m_bShowTriggerPage;
        private bool bIsCalledFromManager;
        private bool bIsFoundOlderVersion;
        private bool bIsNewServer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public RADSchedule(VProConnection conn, VProObj.ImageJob ij, bool bSaveImageJob, bool bBaseOnly, bool bLSRM)
		{
			InitializeComponent();
			PersistSize = false;
			PersistLocation = false;
			SaveSettings = false;
			ShowApplyButton = false;

			m_Connection = conn;
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }

            m_bSaveImageJob = bSaveImageJob;

            m_bBaseOnly = bBaseOnly;
			m_ImageJob = ij;

			// Base-only mode shows only the base page. Otherwise the main and trigger pages are
			// always added, and the devices page only when IsPageAvailable says so. An exception
			// here is shown to the user but the dialog is still built, with whatever pages were
			// added before the failure.
			try
			{
				// localization has to be done before instantiating pages, because they get strings at their constructor
				if (bBaseOnly)
				{
	                // This dereferences m_Connection without the null check above, so a null
	                // connection ends in the error message and not in a crash.
	                m_basePage = new RADPageSchedBase(this, m_Connection.Protector, ij, bBaseOnly, bLSRM, bSaveImageJob);
					m_basePage.Dirty = true;
					AddPage(m_basePage);
				}
				else
				{
	                // In this constructor the two flags are never assigned, so their default false
	                // is passed.
	                m_mainPage = new RADPageSchedMain(this, m_Connection, ij, bLSRM, bIsCalledFromManager, bIsFoundOlderVersion);
					m_mainPage.Dirty = true;
					AddPage(m_mainPage);

					m_triggerPage = new RADPageSchedTriggers(this, m_Connection, ij);
					m_triggerPage.Dirty = true;
					AddPage(m_triggerPage);

                    // only add if user has configured universal restore on the master
                    m_devicesPage = new RADPageSchedDevices(this, m_Connection, ij);
                    if (m_devicesPage.IsPageAvailable())
                    {
                        m_devicesPage.Dirty = true;
                        AddPage(m_devicesPage);
                    }
                    else
                    {
                        // Cleared so that Apply skips SetDetails for a page that was never added.
                        m_devicesPage = null;
                    }
				}
			}
			catch (Exception ex)
			{
				Result result = new Result("ERR_SCHEDULE_LOAD");
				VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

        public RADSchedule(VProConnection conn, VProObj.ImageJob ij, bool bSaveImageJob, bool bBaseOnly, bool bLSRM, bool bIsCalledFromManager, bool bIsFoundOlderVersion,bool isNewServer)
        {
            InitializeComponent();
            PersistSize = false;
            PersistLocation = false;
            SaveSettings = false;
            ShowApplyButton = false;

            m_Connection = conn;
            if (m_Connection != null)
            {
                m_Protector = m_Connection.Protector;
            }

            m_bSaveImageJob = bSaveImageJob;

            m_bBaseOnly = bBaseOnly;
            m_ImageJob = ij;
            this.bIsCalledFromManager = bIsCalledFromManager;
            this.bIsFoundOlderVersion = bIsFoundOlderVersion;
            this.bIsNewServer = isNewServer;
            try
            {
                // localization has to be done before instantiating pages, because they get strings at their constructor
                if (bBaseOnly)
                {
                    m_basePage = new RADPageSchedBase(this, m_Connection.Protector, ij, bBaseOnly, bLSRM, bSaveImageJob);
                    m_basePage.Dirty = true;
                    AddPage(m_basePage);
                }
                else
                {
                    m_mainPage = new RADPageSchedMain(this, m_Connection, ij, bLSRM, this.bIsCalledFromManager, this.bIsFoundOlderVersion);
                    m_mainPage.Dirty = true;
                    AddPage(m_mainPage);

                    m_triggerPage = new RADPageSchedTriggers(this, m_Connection, ij);
                    m_triggerPage.Dirty = true;
                    AddPage(m_triggerPage);

                    // only add if user has configured universal restore on the master
                    m_devicesPage = new RADPageSchedDevices(this, m_Connection, ij);
                    if (m_devicesPage.IsPageAvailable())
                    {
                        m_devicesPage.Dirty = true;
                        AddPage(m_devicesPage);
                    }
                    else
                    {
                        m_devicesPage = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_SCHEDULE_LOAD");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }
		#region Methods

		/// <summary>
		/// Apply the changes made:
		/// - add the task to the protector
		/// - copy multicast and trigger settings to image job
		/// </summary>
        public override bool Apply()
        {
            // do base page checks
            // validate the destination folder
            if ((m_mainPage != null) && (m_ImageJob.Type != VProObj.eIMAGE_TYPE.eVP_IMAGE_SYNTHETIC) &&
                (m_ImageJob.Type != VProObj.eIMAGE_TYPE.eVP_IMAGE_VIRTUAL_CONVERSION))
            {
                // Synthetic and virtual-conversion jobs skip the main page's check. Any other job
                // that fails it opens that page and aborts the save before anything is written to
                // the job.
                if (!m_mainPage.ApplyCheck())
                {
                    ShowPage(m_mainPage.Name);
                    return false;
                }
            }

            // Every page writes its values into the shared ImageJob in turn. The trigger page
            // writes the monitors it built in its own Apply.
            if (m_basePage != null)
            {
                m_basePage.SetDetails();
            }
            if (m_mainPage != null)
            {
                m_mainPage.SetDetails();
            }
            if (m_triggerPage != null)
            {
                m_triggerPage.SetDetails();
            }
            if (m_devicesPage != null)
            {
                m_devicesPage.SetDetails();
            }

            // Make sure the IncTask time is always the same as the full backup job date/time
            if (!m_bBaseOnly && m_basePage != null && !(m_basePage.m_ckbxDetails.Checked) &&
                (m_ImageJob.Task != null) && m_ImageJob.IncrementalTask != null)
            {
                // The full task start time is copied from the incremental task when the base
                // page's details box is unchecked, so both begin together.
                m_ImageJob.Task.StartDateTime = m_ImageJob.IncrementalTask.StartDateTime;
            }

            // save the object
            try
            {
                if (m_bSaveImageJob)
                {
                    // A locked or managed job stops the save and returns false. When
                    // m_bSaveImageJob is false the edited job is only left changed in memory, for
                    // the caller to save.
                    if (VProUtils.IsJobLockedOrManaged(this,
                        this.Text,
                        m_Connection,
                        (VProObj.IImageJob)m_ImageJob))
                    {
                        return false;
                    }

                    m_Protector.AddImageJob(m_ImageJob);
                }
            }
            catch (System.UnauthorizedAccessException eUnauthorized)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, eUnauthorized.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_SAVING_SCHEDULE");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

		#endregion

		#region Localization

		/// <summary>
		/// dialog and controls
		/// </summary>
		public override void LocalizeText()
		{
			string jobname = null;
	        base.LocalizeText();

            // Without a job or a display name the title falls back to the generic edit-schedule
            // text.
            if(m_ImageJob != null)
              jobname = m_ImageJob.DisplayName;

            if (jobname == null)
            {
                Text = Resources.StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
            }
            else
            {
                Text = Resources.StringTable.Format("UIM_TITLE_EDIT_SCHEDULE_SETTINGS", jobname);
            }
            FinishButtonText = Resources.StringTable.GetString("BUTTON_OK");
        }

		/// <summary>
		/// After the Dialog has been loaded, the connection can be used
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// access control
			if (!UIMainUtils.CheckControlAccess(m_Connection, this, true))
			{
				Close();
				return;
			}

			// display trigger page to the user?
			if (m_bShowTriggerPage && m_triggerPage != null)
			{
				ShowPage("RADPageSchedTriggers");
			}
			else
			{
				if (!m_bBaseOnly)
				{
					ShowPage("RADPageSchedMain");
				}
				else
				{
					ShowPage("RADPageSchedBase");
				}
			}
		}

		/// <summary>
		/// For new jobs, the page that has the trigger check boxes should appear 
		/// </summary>
		public bool ShowTriggerPage
		{
			// This has to be set before the dialog loads, because OnLoad reads it only once.
			set { m_bShowTriggerPage = value; }
		}

		/// <summary>
		/// force the run more than once (set to true if volumes are selected)
		/// </summary>
		public bool RunMoreThanOnce
		{
			// Without a main page, as in base-only mode, the value is dropped.
			set
			{
				if (m_mainPage != null)
				{
					m_mainPage.RunMoreThanOnce = value;
				}
			}
		}

        public override string ContextHelpTopicID
        {
            get { return "change_schedule_drive_options.htm"; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
