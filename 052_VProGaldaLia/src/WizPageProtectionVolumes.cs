using System;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;
using UI.Wizards;
using VPro;
using VPro.GaldaLia;
using VPro.GaldaLia.WizardCreate;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia 
{
	/// <summary>
	/// Volume selection page; validates the selected volumes and decides which later pages of the
	/// wizard are shown.
	/// </summary>
	public class WizPageProtectionVolumes : WizPageVolume 
	{
		private bool m_bCreateJob;
		private ImageJob image_Job = null;
		/// <summary>
		/// Not referenced on this page.
		/// </summary>
		public const string FILESYSTEM_REFS = "ReFS";
		#region Component Designer Generated Code 

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

		public WizPageProtectionVolumes(IImgJobContainer imgJobContainer, VProConnection vProConn, ImageJob ij, bool bCreateJob ) :
			base(imgJobContainer, vProConn, ij)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			m_bCreateJob = bCreateJob;
			image_Job = ij;
		}

		public bool CreateJob
		{
			get
			{
				return m_bCreateJob;
			}
			set
			{
				m_bCreateJob = value;
			}
		}
		
		/// <summary>
		/// Each check that fails shows its own message and returns false, so the wizard stays here.
		/// </summary>
		public override bool Next( ) 
		{
			bool bIncremental = true;
			bool bExInc = false;


			try
			{
				// A true result from either check means the selection cannot proceed.
				if(CheckForCsv() || CheckFor_VolumesToExcludeFromJob())
				{
					return false;
				}

				bool bRelationships = CheckForVolumeRelationships();
				// The relationships page is shown only when the selected volumes have
				// relationships to review.
				for(int i = 0; i < m_WizPages.Length; i++)
				{
					if(m_WizPages[i] is VPro.GaldaLia.WizardCreate.WizPageVolumeRelationships)
						m_WizPages[i].ShowPage = bRelationships;
				}
				if(m_listItems.SelectedItems.Count == 0)
				{
					AlertDialog.Show(Resources.StringTable.GetString("ERR_VOLUME_REQUIRED"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_listItems.Focus();
					return false;
				}

				WizardAddProtection wap = WizParent as WizardAddProtection;
				foreach(VolumeItem curVolItem in m_listItems.SelectedItems)
				{
					string strJobID = curVolItem.Volume.TrackingJob;
					// A volume tracked by another job rules out a set; when editing a set job this
					// becomes a hard error naming that job.
					if (strJobID != null && strJobID != "" && strJobID != m_ImageJob.ID)
					{
						bIncremental = false;
						if (m_ImageJob.IncrementalSupport && !m_bCreateJob)
						{
							// A job that cannot be fetched is named by its ID.
							string jobName = strJobID;
							try
							{
								jobName = ((ImageJob)m_Protector.get_ImageJob(strJobID)).DisplayName;
							}
							catch(Exception) {}
							AlertDialog.Show(Resources.StringTable.Format("UIM_ERR_VOLUME_ALREADY_TRACKED", VProUtils.GetVolumeDisplayText(curVolItem.Volume), jobName), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}

					// When editing a job that already supports sets, Dell utility partitions and
					// volumes without snapshot support block continuing.
					if(!m_bCreateJob && m_ImageJob.IncrementalSupport)
					{
						if(wap.IsVolumeDellUtilityPartition(curVolItem.Volume))
						{
							AlertDialog.Show(Resources.StringTable.GetString("UIM_WARNING_DELL_PARTITION_INCREMENTAL_NOT_SUPPORTED"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
						//UI #24902: If "Enable Windows Snapshot" is disabled prompt user for using 
						//"VSS  not available" error message & don't allow the user to continue for any incremental AIR Image creation job.
						if(wap!=null)
						{
							// Returns without a message here; the call is expected to have
							// informed the user.
							bool bSnapable = wap.IsVolumeSnappable(curVolItem.Volume, true, true);
							if(!bSnapable)
                            {
                                return false;
                            }
                        }
					}
				}
				// Now warn user if any of the volumes are encrypted...
				try
				{
					bool bEncVolumes = false;
					foreach(VolumeItem curVolItem in m_listItems.SelectedItems)
					{
						IVolume3 volume = (IVolume3)m_Connection.GetVolume(VProUtils.GetVolumeID(curVolItem.Volume));
						if(volume != null &&	volume.FileSystemEncrypted)
						{
							bEncVolumes = true;
                            // user is supposed to enter password when the backup starts. Stop backup/recovery-point job, 
                            //if password is not entered. don't allow resume, freeze... until password is entered. 
                            //once the password is entered by the user, the job/recovery-point should continue.
                            //If the password was given during job creation, password is not required to be entered by the
                            //user in of AFTER the backup.
							break;
						}
					}
					if(bEncVolumes)
					{
						string strWarnMsg = Resources.StringTable.GetString("WARN_BACKUP_FAILURE_FOR_LOCKED_VOLUME");
						if(DialogResult.Yes != AlertDialog.Show(this, strWarnMsg, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
						{
							return false;
						}									
					}
				}
				catch{}
				// bExInc records whether any existing job supports sets, which decides whether the
				// page for adding to an existing job is shown.
				ImageJob[] myJobs = m_Connection.Jobs;
				if(myJobs != null)
				{
					foreach (ImageJob imageJob in myJobs)
					{
						if (imageJob.IncrementalSupport)
						{
							bExInc = true;
							break;
						}
					}
				}

				int i2 = 0;
				object[] volumeIds = new object[m_listItems.SelectedItems.Count];
				foreach(VolumeItem curVolItem in m_listItems.SelectedItems)
					volumeIds[i2++] = VProUtils.GetVolumeID(curVolItem.Volume);

				// Volume IDs are stored in selection order as an object array, the form the
				// protection type page casts back.
				m_ImageJob.Volumes = volumeIds;
			}
			catch(Exception ex)
			{
				Result r = new Result("ERR_SAVING_VOLUMES");    
				VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), r, ex.Message, VProUtils.MessageFlags.Error);  
				return false;
			}
			// New job with a tracked volume: full image only, and no adding to an existing set.
			if (!bIncremental&&m_bCreateJob)
			{
				m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
				m_ImageJob.IncrementalSupport = new LicensingAbilities(m_Connection).IsIncrementalImagesEnabled;
				m_ImageJob.Reason = eIMAGE_REASON.eIMAGE_REASON_ND;
				for(int i = 0; i <m_WizPages.Length; i++)
				{
					if(m_WizPages[i] is WizPageAddToExisting)
					{
						m_WizPages[i].ShowPage = false;
					}
					else if (m_WizPages[i] is WizPageProtectionType)
					{
						m_WizPages[i].ShowPage = new LicensingAbilities(m_Connection).IsIncrementalImagesEnabled;
					}
				}
			}
			else if(m_bCreateJob)
			{
				// New job without conflicts starts as a set base and takes RunOnce from the job
				// passed to the constructor.
				m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL_BASE;
				m_ImageJob.IncrementalSupport = new LicensingAbilities(m_Connection).IsIncrementalImagesEnabled;
				//UI #24679 Adding Incremental job to an already existing BareMetal with "run only once" condition 
				//did not allow to edit the job, rather it added the job to the task.
				m_ImageJob.RunOnce = image_Job.RunOnce;
				m_ImageJob.Reason = eIMAGE_REASON.eIMAGE_REASON_NONE;

				for(int i = 0; i <m_WizPages.Length; i++)
				{
					if(m_WizPages[i] is WizPageAddToExisting)
					{
						if(bExInc)
						{
							m_WizPages[i].ShowPage = true;
						}
						else
						{
							m_WizPages[i].ShowPage = false;
						}
					}
					else if (m_WizPages[i] is WizPageProtectionType)
					{
						m_WizPages[i].ShowPage = new LicensingAbilities(m_Connection).IsIncrementalImagesEnabled;
					}
				}
				// This is needed for incremental killed by license...
				LicensingAbilities lic = new LicensingAbilities(m_Connection);
				// Losing the licence falls back to a full image and clears schedules tied to the
				// set type.
				if(!lic.IsIncrementalImagesEnabled)
				{
					m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
					m_ImageJob.IncrementalSupport = false;
					m_ImageJob.Reason = eIMAGE_REASON.eIMAGE_REASON_ND;
					m_ImageJob.Task = null;
					m_ImageJob.IncrementalTask = null ;
					m_ImageJob.EventMonitors = null;
				}

			}
			else
			{
				for(int i = 0; i < m_WizPages.Length; i++)
				{
					if(m_WizPages[i] is WizPageAddToExisting)
					{
						m_WizPages[i].ShowPage = false;
					}
					else if (m_WizPages[i] is WizPageProtectionType)
					{
						m_WizPages[i].ShowPage = false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Hides the manual-or-scheduled page before going back so it is shown again only if a
		/// later step enables it.
		/// </summary>
		public override bool Back() 
		{
			for(int i = 0; i < m_WizPages.Length; i++)
			{
				if(m_WizPages[i] is WizPageManualOrScheduled)
				{
					m_WizPages[i].ShowPage = false;
				}
			}

			return base.Back ();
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

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // WizPageProtectionVolumes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "WizPageProtectionVolumes";
            this.ResumeLayout(false);
		}
}
 }
