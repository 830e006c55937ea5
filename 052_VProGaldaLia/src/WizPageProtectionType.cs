/*
 * Lets the user choose whether the container's current image job becomes an incremental base job
 * or a standalone bitmap job, and writes that choice back into the job. Activate picks up the
 * container's current job and runs OnLoad. OnLoad checks licensing and each selected volume, then
 * disables the base option and shows an info label when licensing, an unmounted or non-snapshot
 * volume, tracking by another job, a utility partition, a hidden drive or an all-"efi system"
 * selection rules it out. Next applies the checked radio button to the job's type, incremental
 * flag and task fields. The static HiddenDriveExists flag is shared by every instance and is never
 * set by this class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;
using UI.Wizards;
using VPro;
using VPro.GaldaLia;
using VProAuto;
using VProObj;
using dotNetBase;

namespace VPro.GaldaLia 
{
	public class WizPageProtectionType : ClassicWizardPage 
	{
		protected RandomAccessOrWizardBasePage[] m_WizPages;
		/// <summary>
		/// Source of truth for the job; Activate replaces m_ImageJob with the container's current
		/// job when they differ.
		/// </summary>
		private IImgJobContainer m_ImageJobContainer;
		private VProConnection m_Connection;
		/// <summary>
		/// Stays null when no connection is given; OnLoad casts it to IProtectorAuto7 and falls
		/// back to the volume's Mounted flag when that fails.
		/// </summary>
		private IProtectorAuto m_Protector;
		private ImageJob m_ImageJob;
		/// <summary>
		/// Static, so a value set for one page instance is seen by every other instance.
		/// </summary>
		private static bool hiddenDriveExists;

		#region UI Variables
		private System.Windows.Forms.Label m_lCanOnlyCreateFull;
		private System.Windows.Forms.Label m_lFullDesc;
		private System.Windows.Forms.RadioButton m_rbCreateFull;
		private System.Windows.Forms.RadioButton m_rbCreateBase;
		private System.Windows.Forms.Label m_lBaseDesc;
		private System.Windows.Forms.PictureBox m_picRecoveryPointSet;
		private System.Windows.Forms.PictureBox m_picIndependentRecoveryPoint;
		private System.Windows.Forms.PictureBox m_picInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion UI Variables

		/// <summary>
		/// Stays true until the first successful Next, so that call rewrites the job settings even
		/// when the type already matches the choice.
		/// </summary>
		private bool m_bFirstTime = true;
		public WizPageProtectionType(IImgJobContainer imgJobContainer, VProConnection conn, ImageJob ij) 
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			m_ImageJobContainer = imgJobContainer;
			m_Connection = conn;
			// Without a connection, m_Protector stays null.
			if (m_Connection != null)
				m_Protector = m_Connection.Protector;
			m_ImageJob = ij;

		}

		public override void LocalizeText() 
		{
			// Lookup failures are swallowed, so the affected controls keep their designer text.
			try 
			{
				HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_BACKUP_TYPE");
				HeaderDescription = Resources.StringTable.GetString("LABEL_CREATEJOB_TYPE_SUBTITLE");
				
				m_rbCreateBase.Text = Resources.StringTable.GetString("UIM_RB_CREATE_NEW_BASE");
				m_lBaseDesc.Text = Resources.StringTable.GetString("UIM_MSG_CREATE_NEW_BASE_DESC"); 
				
				m_rbCreateFull.Text = Resources.StringTable.GetString("UIM_RB_CREATE_FULL_ONLY");
				m_lFullDesc.Text = Resources.StringTable.GetString("UIM_MSG_CREATE_FULL_ONLY_DESC");
				m_lCanOnlyCreateFull.Text = Resources.StringTable.GetString("UIM_MSG_ONLY_ONE_SET_PER_DRIVE");
			}
			catch(Exception) 
			{
			}
		}

		public override bool Next( )
		{
			try
			{
				// Settings are reset only when the type changes or on the first call. Returning to
				// this page without changing the choice keeps any Task, IncrementalTask and
				// EventMonitors already on the job.
				if(this.m_rbCreateBase.Checked)
				{
					// Added check for Task and IncrementalTask enabled, else th K2 encryption for encrypted volumes fails
					if((m_ImageJob.Type != eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL_BASE) || (m_bFirstTime))
					{
						m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL_BASE;
						m_ImageJob.IncrementalSupport = true;
						//UI #25064: Leaving incremental enabled on एंड job didn't get AUTO scheduled.
						m_ImageJob.Task = null;
						m_ImageJob.IncrementalTask = null ;
						m_ImageJob.EventMonitors = null;
						((IImageJob2)m_ImageJob).BaseInterval = 4;
					}

				}
				else if(this.m_rbCreateFull.Checked)
				{
					// Same reset rule as the base branch, but Reason is also set to ND.
					if((m_ImageJob.Type != eIMAGE_TYPE.eIMAGE_TYPE_BITMAP) || (m_bFirstTime))
					{
						m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
						m_ImageJob.IncrementalSupport = false;
						m_ImageJob.Reason = eIMAGE_REASON.eIMAGE_REASON_ND;
						//UI #25064: Leaving incremental enabled on एंड job didn't get AUTO scheduled.
						m_ImageJob.Task = null;
						m_ImageJob.IncrementalTask = null ;
						m_ImageJob.EventMonitors = null;
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception from the job setters shows an error and returns false, so the
				// wizard stays on this page and m_bFirstTime keeps its value.
				Result r = new Result("ERR_SAVING_TYPE");
				VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}
			// Cleared only after a successful save, never on the error path.
			if(this.m_bFirstTime)
				this.m_bFirstTime = false;
			return true;
		}

		public override void Activate()
		{
			// When addprotection wizard invokes this, it gets disposed and then created. So, the below information get z0.
			// Instead get the instance from the container and work on it.
			if(this.m_ImageJobContainer.GetCurrentJob() != this.m_ImageJob)
			{
				this.m_ImageJob = m_ImageJobContainer.GetCurrentJob();
			}
			// OnLoad ignores its arguments, so passing nulls is fine. It is also wired to
			// LocationChanged in InitializeComponent, so it runs again whenever the page moves.
			this.OnLoad(null, null);
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			// False once licensing or an unmounted volume has disabled the base option; it stops
			// the re-enable block after the checks.
			bool bIncremental                           = true;
			// Set when a volume is tracked by another job; it also keeps the base option disabled.
			bool bWarn                                  = false;
			bool bWarnForReFS                           = false;
            bool bWarnForDellBoot                       = false;
			string strTrackedRefsVolume                 = string.Empty;
            string strWarnVolumeList                    = string.Empty;
            // Compared with excludeVolumes at the end; both stay 0 when the licensing branch runs.
            int totalVolumes                            = 0;
            int excludeVolumes                          = 0;

			// This is needed for handling incremental license kill
			LicensingAbilities lic = new LicensingAbilities(m_Connection);
			// Without incremental licensing, the job is forced to bitmap and the base option is
			// greyed out.
			if(!lic.IsIncrementalImagesEnabled)
			{
				m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
				this.m_rbCreateBase.Enabled = false;
				this.m_lBaseDesc.Enabled    = false;

				try
				{
					m_lCanOnlyCreateFull.Text = Resources.StringTable.GetString("UIM_MSG_ONLY_ONE_SET_PER_DRIVE");
				}
				catch(Exception)
				{}

				this.m_lCanOnlyCreateFull.Visible = true;
				m_picInfo.Visible = true;

				bIncremental = false;
			}
			else
			{
				// The loops below treat a job with no volume list as having no volumes.
				object[] jobVolumes = (object[])m_ImageJob.Volumes ?? new object[0];
				totalVolumes = jobVolumes.Length;

				// Do one more check to make sure none of selected volumes are unmounted...if so, baseinterval cannot be set
				foreach(string volID in jobVolumes)
				{
					// Volumes the connection cannot find are skipped but still counted in
					// totalVolumes, so they keep the totals from matching.
					Volume vol = m_Connection.GetVolume(volID);
					if(vol != null)
					{
						bool bUnMounted = false;
						IProtectorAuto7 protectorAuto =  m_Protector as IProtectorAuto7;
						try
						{
							// Any exception here, including a null protectorAuto when m_Protector
							// is not IProtectorAuto7, falls to the catch, which judges the volume
							// by Mounted alone.
							SysInformation si = (SysInformation)protectorAuto.GetSystemInformation();
							// Exclude EFI SYSTEM partition from unmounted volume checking for AIR Image baseline only backup.
							if (vol is IVolume6) 
							{
								// "efi system" volumes are counted as excluded and never treated
								// as unmounted. Other IVolume6 volumes count as unmounted when not
								// Snapable, and non-IVolume6 volumes pass this check.
								if(!((IVolume6)vol).UsageType.Equals("efi system", StringComparison.InvariantCultureIgnoreCase) && !((IVolume6)vol).Snapable)
									bUnMounted = true;
								else if(((IVolume6)vol).UsageType.Equals("efi system", StringComparison.InvariantCultureIgnoreCase))	
									excludeVolumes++;
							}
						}
						catch(Exception)// Error on remote machines...
						{
							bUnMounted = !vol.Mounted;
						}
						if(bUnMounted)
						{
							m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
							this.m_rbCreateBase.Enabled = false;
							this.m_lBaseDesc.Enabled    = false;

							try
							{
								m_lCanOnlyCreateFull.Text = Resources.StringTable.GetString("UIM_MSG_NO_SET_UNMOUNTED");
							}
							catch(Exception)
							{}

							m_lCanOnlyCreateFull.Visible = true;
							m_picInfo.Visible = true;
							bIncremental = false;
							// The first unmounted volume is enough to force a full job.
							break;
						}
					}
				}

				// Do one more pass through volume list to check and see if one of drives is already being tracked
				foreach(string volID in jobVolumes)
				{
					Volume vol = m_Connection.GetVolume(volID);
					if(vol != null)
					{

						string strJobID = vol.TrackingJob;
						// A volume tracked by this same job, or by no job, does not block the base
						// option.
						if (strJobID != null && strJobID != "" && strJobID != m_ImageJob.ID)
						{
							m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
							this.m_rbCreateBase.Enabled = false;
							this.m_lBaseDesc.Enabled    = false;

							try
							{
								m_lCanOnlyCreateFull.Text = Resources.StringTable.GetString("UIM_MSG_ONLY_ONE_SET_PER_DRIVE");
							}
							catch(Exception)
							{}

							this.m_lCanOnlyCreateFull.Visible = true;
							m_picInfo.Visible = true;

							bWarn = true;
							break;
						}

					}
				}

				// Check and see if any of incremental images impact machine boot up
				WizardAddProtection wap = WizParent as WizardAddProtection;
				// The Dell boot partition is required for booting, so exclude it out.
				foreach(string volID in jobVolumes)
				{
					Volume vol = m_Connection.GetVolume(volID);
					if (vol != null)
					{
						// Only sets a flag; the loop goes on so that every non-snapshot volume is
						// still collected for the warning text.
						if(wap.IsVolumeDellUtilityPartition(vol))
						{
							bWarnForDellBoot = true;
						}

						// VSS Snapshot is required for possiblely booting, so excluding it out.
						if ( (vol is IVolume6) && !((IVolume6)vol).Snapable && !((IVolume6)vol).UsageType.Equals("efi system", StringComparison.InvariantCultureIgnoreCase))
						{
							// Any non-snapshot volume other than "efi system" forces bitmap and is
							// added to the warning list.
							bWarnForReFS = true;
							m_ImageJob.Type = eIMAGE_TYPE.eIMAGE_TYPE_BITMAP;
							if(!string.IsNullOrEmpty(strTrackedRefsVolume))
							{
								// Appends with a comma. For example, "C: ( Sys ) " followed by D:
								// labelled Data becomes "C: ( Sys ) ,D: ( Data ) ".
								strTrackedRefsVolume = string.Format("{0},{1} ( {2} ) ", strTrackedRefsVolume, ((IVolume6)vol).MountPoint, ((IVolume6)vol).Label);
							}
							else
							{
								strTrackedRefsVolume = string.Format("{0} ( {1} ) ", ((IVolume6)vol).MountPoint, ((IVolume6)vol).Label);
							}
						}
					}
				}

			}
			// Re-enables the base option and hides the info label only when no check above blocked
			// incremental.
			if(!bWarn)
			{
				if (bIncremental)
				{
					this.m_rbCreateBase.Enabled = true;
					this.m_lBaseDesc.Enabled    = true;

					this.m_lCanOnlyCreateFull.Visible = false;
					m_picInfo.Visible = false;
				}
			}
			// The radio buttons follow the job type; a type outside these four leaves both buttons
			// as they were.
			if ((this.m_ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL) ||
				(this.m_ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL_BASE) ||
				(this.m_ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL_NO_BITMAP))
			{
				this.m_rbCreateBase.Checked = true;
				this.m_rbCreateBase.Focus();
			}
			else if(this.m_ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_BITMAP)
			{
				this.m_rbCreateFull.Checked = true;
				this.m_rbCreateFull.Focus();
			}

            // These overrides run after the type-based selection, so they win; the
            // utility-partition warning takes precedence over the snapshot warning.
            if (bWarnForDellBoot)
            {
                m_rbCreateBase.Enabled = false;
                m_rbCreateFull.Checked = true;
                m_lCanOnlyCreateFull.Visible = true;
                m_picInfo.Visible = true;
                m_lCanOnlyCreateFull.Text = Resources.StringTable.Format("UIM_WARNING_DELL_PARTITION_INCREMENTAL_NOT_SUPPORTED", strWarnVolumeList);
                m_rbCreateFull.Focus();
            }
            else if (bWarnForReFS)
			{
				m_rbCreateBase.Enabled = false;
				m_rbCreateFull.Checked = true;
				m_lCanOnlyCreateFull.Visible = true;
				m_picInfo.Visible = true;
				m_lCanOnlyCreateFull.Text = Resources.StringTable.Format("UIM_WARNING_VSS_SNAPSHOT_NOT_SUPPORTED", strTrackedRefsVolume);
				m_rbCreateFull.Focus();
			}
			// Unlike the other overrides, this leaves the info label text and visibility as
			// earlier steps set them.
			if(HiddenDriveExists)
			{
                //Disable AIR capha if any hidden volume got selected. It's not supported, thus cannot select AIR for any hidden volume.
                m_rbCreateBase.Enabled = false;
                m_rbCreateFull.Checked = true;
                m_rbCreateFull.Focus();
			}
            //If only efi system volumes are selected, disable AIR.
            if (totalVolumes == excludeVolumes)
            {
                // With 2 volumes that are both "efi system", totalVolumes 2 equals excludeVolumes
                // 2, so only a full job is offered; an empty volume list gives 0 == 0 as well.
                m_rbCreateBase.Enabled = false;
                m_rbCreateFull.Checked = true;
                m_lCanOnlyCreateFull.Text = Resources.StringTable.GetString("UIM_MSG_NO_SET_UNMOUNTED");
                m_lCanOnlyCreateFull.Visible = true;
                m_picInfo.Visible = true;
                m_rbCreateFull.Focus();
            }
        }

		public static bool HiddenDriveExists
		{
			get
			{
				return hiddenDriveExists;
			}
			set
			{
				hiddenDriveExists = value;
			}
		}
		/// <summary>
		/// The wizard pages
		/// </summary>
		[ Description("The wizard pages to show."),
			Category("Wizard")
		]
		public virtual RandomAccessOrWizardBasePage[] WizardPages 
		{
			// Write-only; the pages are stored in m_WizPages.
			set 
			{
				m_WizPages = value;
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes designer components only on an explicit Dispose, not on finalization.
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageProtectionType));
            this.m_lCanOnlyCreateFull = new System.Windows.Forms.Label();
            this.m_lFullDesc = new System.Windows.Forms.Label();
            this.m_rbCreateFull = new System.Windows.Forms.RadioButton();
            this.m_rbCreateBase = new System.Windows.Forms.RadioButton();
            this.m_lBaseDesc = new System.Windows.Forms.Label();
            this.m_picIndependentRecoveryPoint = new System.Windows.Forms.PictureBox();
            this.m_picRecoveryPointSet = new System.Windows.Forms.PictureBox();
            this.m_picInfo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_picIndependentRecoveryPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picRecoveryPointSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lCanOnlyCreateFull
            // 
            resources.ApplyResources(this.m_lCanOnlyCreateFull, "m_lCanOnlyCreateFull");
            this.m_lCanOnlyCreateFull.BackColor = System.Drawing.Color.Transparent;
            this.m_lCanOnlyCreateFull.Name = "m_lCanOnlyCreateFull";
            // 
            // m_lFullDesc
            // 
            resources.ApplyResources(this.m_lFullDesc, "m_lFullDesc");
            this.m_lFullDesc.BackColor = System.Drawing.Color.Transparent;
            this.m_lFullDesc.Name = "m_lFullDesc";
            // 
            // m_rbCreateFull
            // 
            resources.ApplyResources(this.m_rbCreateFull, "m_rbCreateFull");
            this.m_rbCreateFull.BackColor = System.Drawing.Color.Transparent;
            this.m_rbCreateFull.Name = "m_rbCreateFull";
            this.m_rbCreateFull.UseVisualStyleBackColor = false;
            // 
            // m_rbCreateBase
            // 
            resources.ApplyResources(this.m_rbCreateBase, "m_rbCreateBase");
            this.m_rbCreateBase.BackColor = System.Drawing.Color.Transparent;
            this.m_rbCreateBase.Name = "m_rbCreateBase";
            this.m_rbCreateBase.UseVisualStyleBackColor = false;
            // 
            // m_lBaseDesc
            // 
            resources.ApplyResources(this.m_lBaseDesc, "m_lBaseDesc");
            this.m_lBaseDesc.BackColor = System.Drawing.Color.Transparent;
            this.m_lBaseDesc.Name = "m_lBaseDesc";
            // 
            // m_picIndependentRecoveryPoint
            // 
            this.m_picIndependentRecoveryPoint.Image = global::VPro.GaldaLia.Properties.Resources.icon_image_backup_32;
            resources.ApplyResources(this.m_picIndependentRecoveryPoint, "m_picIndependentRecoveryPoint");
            this.m_picIndependentRecoveryPoint.Name = "m_picIndependentRecoveryPoint";
            this.m_picIndependentRecoveryPoint.TabStop = false;
            // 
            // m_picRecoveryPointSet
            // 
            this.m_picRecoveryPointSet.Image = global::VPro.GaldaLia.Properties.Resources.icon_image_increm_backup_32;
            resources.ApplyResources(this.m_picRecoveryPointSet, "m_picRecoveryPointSet");
            this.m_picRecoveryPointSet.Name = "m_picRecoveryPointSet";
            this.m_picRecoveryPointSet.TabStop = false;
            // 
            // m_picInfo
            // 
            this.m_picInfo.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            resources.ApplyResources(this.m_picInfo, "m_picInfo");
            this.m_picInfo.Name = "m_picInfo";
            this.m_picInfo.TabStop = false;
            // 
            // WizPageProtectionType
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_picInfo);
            this.Controls.Add(this.m_picIndependentRecoveryPoint);
            this.Controls.Add(this.m_picRecoveryPointSet);
            this.Controls.Add(this.m_lCanOnlyCreateFull);
            this.Controls.Add(this.m_lFullDesc);
            this.Controls.Add(this.m_rbCreateFull);
            this.Controls.Add(this.m_rbCreateBase);
            this.Controls.Add(this.m_lBaseDesc);
            this.Name = "WizPageProtectionType";
            resources.ApplyResources(this, "$this");
            this.LocationChanged += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.m_picIndependentRecoveryPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picRecoveryPointSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion Component Designer generated code
	}
}
