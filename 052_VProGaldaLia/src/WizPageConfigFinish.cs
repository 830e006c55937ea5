using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Themes;
using Microsoft.Win32;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for WizPageConfigFinish.
	/// </summary>
	public class WizPageConfigFinish : UI.Wizards.ClassicWizardPage
	{
		protected VProObj.ImageJob m_ImageJob;
		protected VProConnection m_Connection;
		protected VProAuto.IProtectorAuto m_Protector;
		protected IImgJobContainer m_ImageJobContainer;
        protected bool m_bRunJobNowSetManually = false;
		protected bool m_bCalledFromManager = false;

        ////ui control variables
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.Label m_labelTitle;
		protected System.Windows.Forms.TextBox m_tbSummary;
		protected System.Windows.Forms.CheckBox m_cbRunJobNow;

		public WizPageConfigFinish()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// vProConn may be null, which leaves m_Protector unset. Activate and Finish then depend on
		/// it.
		/// </summary>
		public WizPageConfigFinish(IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij, bool bCalledFromManager ) 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_ImageJob = ij;
			m_Connection = vProConn;
			if (vProConn != null)
			m_Protector = vProConn.Protector;
			
			m_ImageJobContainer = imgJobContainer;
			m_bCalledFromManager = bCalledFromManager;

			ShowButtonNext = false;
			ShowButtonFinish = true;

			m_labelTitle.Text = Resources.StringTable.GetString("LABEL_CONFIGUREJOB_FINISH_TITLE");
			m_cbRunJobNow.Text = Resources.StringTable.GetString("CB_CREATEJOB_FINISH_RUNJOBNOW");

			//set the font for the title
            m_labelTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
			
		}

		public override void LocalizeText()
		{
		}

		// activate the page
		public override void Activate()
		{
			try
			{
				//set the tab stops of the summary box (EM_SETTABSTOPS)
				int[] pCharRange = {8};
				// One entry with a count of 1 makes Windows repeat that tab stop every 8 dialog
				// units across the read-only summary.
				VProUtils.SendMessage(m_tbSummary.Handle, 0xCB, 0x1, pCharRange);

                //give focus to the checkbox
                m_cbRunJobNow.Focus();
			
				//retrieve the latest job from the container
				if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
					m_ImageJob = m_ImageJobContainer.GetCurrentJob();

				// A disabled job cannot be offered an immediate run.
				m_cbRunJobNow.Enabled = m_ImageJob.Enabled;

				//populate the summary tb
				m_tbSummary.Text = ProtectorUtils.GetCreateFinishInfo(m_Connection, m_ImageJob, true, m_bCalledFromManager);

				//move the focus to the beginning of the edit box
				m_tbSummary.SelectionStart = 0;


				//make the checkbox checked/unchecked based on the event monitors if we have a job which was already
				//created and we have indicated to the user that we are going to overwrite the run job now setting
				//with the original settings
				if (!m_bRunJobNowSetManually)
				{
					// Defaults to unchecked unless the job is enabled, already has a task and has no
					// versioned job but does have event monitors.
					m_cbRunJobNow.Checked = false;
				
					//if it's an image job created in the past, populate the "run job now" based on the event monitors
					if (m_ImageJob.Task != null)
					{
						VProObj.IImageJob multiVersionIJ = null;

						//try to get the versioned image job - some older ones may not have one created
						try
						{
							// A throw here is treated the same as "no versioned job". Older jobs
							// may lack one.
							multiVersionIJ = (VProObj.IImageJob)m_Protector.get_ImageJob(m_ImageJob.ID);
						}
						catch {}

						//if this is an image job where no versioned image job is present and the image job has 
						//an event monitor, always show the run job now
						if (multiVersionIJ == null && m_ImageJob.EventMonitors.Length > 0 && m_ImageJob.Enabled)
						{
							m_cbRunJobNow.Checked = true;
						}
					
					}
				}


			}
			catch (Exception ex)
			{				
				Result hr = new Result("ERR_GENERIC", new object[0]);
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, hr, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		// on wizards finish, add the image job to VPro and run if fRunJobNow is true
		public override bool Finish()
		{
			
			try 
			{
				Cursor = Cursors.WaitCursor;
				// Marked valid before it is handed to the protector, so the stored copy carries
				// the flag.
				m_ImageJob.Valid = true;
				bool fExists = false;

				try
				{
					// An exception or a null result both mean the job is new, so no lock check is
					// needed.
					VProObj.IImageJob multiVersionIJ = (VProObj.IImageJob)(m_Protector.get_ImageJob(m_ImageJob.ID));
					
					if (multiVersionIJ != null)
						fExists = true;
				}
				catch 
				{
					fExists = false;
				}

				//if it exists - check to make sure we have write access before messing with that
				///job files
				if (fExists)
				{
					// Only existing jobs are checked. Returning false keeps the wizard on this
					// page without saving anything.
					if (VProUtils.IsJobLockedOrManaged(this, this.ParentForm.Text, m_Connection, m_ImageJob))
					{
						return false;
					}
				}

				// The job must be saved before its locations are synced and made the default,
				// since both take the saved job.
				m_Protector.AddImageJob(m_ImageJob);

				VProUtils.SyncLocations(m_Connection, m_ImageJob);

				// The cursor is restored before the default-location step and the run dialog,
				// which may interact with the user.
				Cursor = Cursors.Default;

				//set it as the default backup location 
				ProtectorUtils.SetDefaultBackupLocation(m_Connection, m_ImageJob, null);
				// The lists that show the job take what was saved (an edit keeps its ID and state).
				m_Connection.ImageJobsRefresh();

				if (m_cbRunJobNow.Checked)
				{
					// Runs only after a successful save, so the backup uses the stored job.
					ProtectorUtils.RunJobDlg(this.Handle, m_Protector, m_ImageJob, m_ImageJob.Type, false, false);
				}

			} 
			catch(Exception ex) 
			{				
				// Any failure while saving, syncing or setting the location reports one error and
				// keeps the wizard open.
				Result hr = new Result("ERR_ADDING_IMAGEJOB", new object[0]);
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, hr, ex.Message,VProUtils.MessageFlags.Error);
				return false;
			}
			return true;
		}

		private void ckbxRunJobNow_Click(object sender, System.EventArgs e)
		{
			// Only a manual check sticks. Unchecking clears the flag again, so the next Activate
			// recomputes the default from the job.
			m_bRunJobNowSetManually = m_cbRunJobNow.Checked;
		}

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
			this.m_labelTitle = new System.Windows.Forms.Label();
			this.m_tbSummary = new System.Windows.Forms.TextBox();
			this.m_cbRunJobNow = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// m_labelTitle
			// 
			this.m_labelTitle.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.m_labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_labelTitle.Location = new System.Drawing.Point(8, 4);
			this.m_labelTitle.Name = "m_labelTitle";
			this.m_labelTitle.Size = new System.Drawing.Size(442, 56);
			this.m_labelTitle.TabIndex = 0;
			this.m_labelTitle.Text = "*Completing the Drive Backup Wizard";
			// 
			// m_tbSummary
			// 
			this.m_tbSummary.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_tbSummary.Location = new System.Drawing.Point(8, 65);
			this.m_tbSummary.Multiline = true;
			this.m_tbSummary.Name = "m_tbSummary";
			this.m_tbSummary.ReadOnly = true;
			this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.m_tbSummary.Size = new System.Drawing.Size(429, 273);
			this.m_tbSummary.TabIndex = 1;
			this.m_tbSummary.WordWrap = false;
			// 
			// m_cbRunJobNow
			// 
			this.m_cbRunJobNow.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.m_cbRunJobNow.AutoSize = true;
			this.m_cbRunJobNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbRunJobNow.Location = new System.Drawing.Point(8, 344);
			this.m_cbRunJobNow.Name = "m_cbRunJobNow";
			this.m_cbRunJobNow.Size = new System.Drawing.Size(155, 18);
			this.m_cbRunJobNow.TabIndex = 2;
			this.m_cbRunJobNow.Text = "*Run the first backup now";
			this.m_cbRunJobNow.Click += new System.EventHandler(this.ckbxRunJobNow_Click);
			// 
			// WizPageConfigFinish
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.m_cbRunJobNow);
			this.Controls.Add(this.m_tbSummary);
			this.Controls.Add(this.m_labelTitle);
			this.Name = "WizPageConfigFinish";
			this.ShowButtonFinish = true;
			this.ShowButtonNext = false;
			this.ShowHeader = false;
			this.Size = new System.Drawing.Size(450, 377);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
