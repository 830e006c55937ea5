/*
 * A dialog that points backups at a newly chosen drive, in one of two ways. On load it normalises
 * the drive root, takes a named mutex, lists every image job in a checkbox list view and selects
 * the secondary-backup option. OK then either runs one-time ad hoc snapshots of the checked jobs
 * to that drive, or rewrites the checked jobs' locations onto it and offers to move existing
 * recovery points. The list items and m_alImages must stay in the same order, because
 * DisplayImageJobs matches them by position. The run methods set DialogResult to None to keep the
 * dialog open when a prompt is declined. The mutex is released from both the OK handler and
 * FormClosed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace VPro.GaldaLia
{
	public class DlgMoveBackupLocation : UI.Forms.BaseDialog
	{
		#region VDM Monitor
		/// <summary>
		/// Named mutex opened in the Load handler. Being named, any code in this or another process
		/// that opens the same name contends for it.
		/// </summary>
		Mutex m_MoveBackupMutex = null;
		const string strMutex = "MoveBackUpNow";
		/// <summary>
		/// Null when the parameterless constructor is used, and then m_Protector also stays null.
		/// </summary>
		VProConnection m_Connection = null;
		#endregion

		private System.Windows.Forms.ListView m_lvJobs;
		private System.Windows.Forms.ColumnHeader NameHeader;
		private System.Windows.Forms.ColumnHeader ContentsHeader;
		private System.Windows.Forms.ColumnHeader LocationHeader;
		private System.Windows.Forms.CheckBox m_cbDefaultLocation;
		private System.Windows.Forms.Label m_Jobs;
		private System.Windows.Forms.Label m_NewDriveMessage;
		private UI.Controls.SymButton m_OKButton;
		private UI.Controls.SymButton m_CancelButton;
		private System.Windows.Forms.RadioButton m_rbNewLocation;
		private System.Windows.Forms.RadioButton m_rbSecondaryBackup;
		private System.Windows.Forms.Label m_DeviceCaption;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Leaves m_Protector and m_strDrive unset, so the Load handler returns at its first check
		/// and the list stays empty.
		/// </summary>
		public DlgMoveBackupLocation()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			LoadStrings();
		}
			
		/// <summary>
		/// The protector is taken from the connection only when one is given; with a null
		/// connection the dialog loads with an empty list, as the parameterless constructor does.
		/// </summary>
		public DlgMoveBackupLocation(VProConnection vProConn, string strDrive)
		{
			InitializeComponent();
			LoadStrings();
			m_Connection = vProConn;
			if (vProConn != null)
				m_Protector = m_Connection.Protector;
			m_strDrive = strDrive;
		}

		/// <summary>
		/// Empty because LoadStrings fills every caption from the string table when the dialog is
		/// constructed.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			m_NewDriveMessage.Text = Resources.StringTable.GetString("UIM_CONFIRM_MOVEBACKUP");
			m_Jobs.Text = Resources.StringTable.GetString("UIM_JOBS_MODIFIED");
			m_OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
			m_CancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
			this.Text = Resources.StringTable.GetString("UIM_TITLE_CHANGE_STORAGE_LOCATION");
			m_cbDefaultLocation.Text = Resources.StringTable.GetString("UIM_SET_DEFAULT_BACKUP_LOCATION");
			NameHeader.Text = Resources.StringTable.GetString("COL_NAME");
			ContentsHeader.Text = Resources.StringTable.GetString("COL_DRIVES");
			LocationHeader.Text = Resources.StringTable.GetString("COL_DESTINATION");
			m_rbNewLocation.Text = Resources.StringTable.GetString("UIM_RB_NEW_LOCATION");
			m_rbSecondaryBackup.Text = Resources.StringTable.GetString("UIM_RB_SECONDARY_BACKUP");
			// Cleared here and filled in the Load handler only when at least one image job exists.
			m_DeviceCaption.Text ="";
		}

		#region Properties

		/// <summary>
		/// Set only from a non-null connection; every handler that reads it runs after the Load
		/// handler's null check has passed.
		/// </summary>
		private VProAuto.IProtectorAuto m_Protector = null;
		private string m_strDrive = null;
		/// <summary>
		/// Image jobs in the same order as the list view items, so index i here matches
		/// m_lvJobs.Items[i].
		/// </summary>
		private System.Collections.ArrayList m_alImages = null;
		/// <summary>
		/// Stays null when the protector reports no jobs outside the best backup; DisplayImageJobs
		/// checks for that.
		/// </summary>
		private System.Collections.ArrayList m_alINotinBestBackup = null;

		#endregion


		#region Event Handlers
		/// <summary>
		/// Fills the list once, then hands control to the radio-button handlers, which recolour and
		/// pre-check the items.
		/// </summary>
		private void MoveBackupLocation_Load(object sender, System.EventArgs e)
		{
			if(m_Protector == null)	
				return;
			
			// Normalises the drive to an upper-case root ending in a backslash, e.g. "e:" becomes
			// "e:\" and then "E:\". The path building later appends directly to this string.
			if(!m_strDrive.EndsWith("\\"))
				m_strDrive += "\\";

            // Normalize drive strings
            m_strDrive = m_strDrive.ToUpper();

			try
			{
				m_MoveBackupMutex = new Mutex(false, strMutex);
				// Waits up to one second. The return value is not checked, so loading continues
				// whether or not ownership was gained.
				m_MoveBackupMutex.WaitOne(new TimeSpan(0, 0, 1), false);

                VProAuto.IProtectorAuto2 protectorAuto2 = (VProAuto.IProtectorAuto2)m_Protector;

                // Retrieve image jobs for display (includes disabled jobs)
				System.Collections.ICollection icImages = (System.Collections.ICollection)(protectorAuto2.ImageJobs);
				// If the collection is not an object array, or is empty, the method returns with
				// the list empty and OK left in its designer state.
				object [] images = icImages as object[];
				if(images == null || images.Length == 0)
                    return;

				m_alImages = new System.Collections.ArrayList(icImages);

                // Get a list of image jobs that are not in best backup.
                System.Collections.ICollection icINotinBestBackup = (System.Collections.ICollection)protectorAuto2.GetJobsNotInBestBackup();
				object [] INotinBestBackup = icINotinBestBackup as object[];
				// Left null when there are no such jobs, rather than an empty list.
				if(INotinBestBackup != null && INotinBestBackup.Length != 0)
					m_alINotinBestBackup = new System.Collections.ArrayList(icINotinBestBackup);

				if(m_alImages.Count > 0)
				{
					// Items are added in m_alImages order, which is what keeps the positional
					// indexing in DisplayImageJobs valid.
					foreach(object obj in m_alImages)
					{
						VProObj.ImageJob imageCur = (VProObj.ImageJob)obj;
						ImageJobCheckedItem imageItem = new ImageJobCheckedItem(imageCur, m_Connection);
						imageItem.ShowProperties();
						m_lvJobs.Items.Add(imageItem);						
					}

					if(m_strDrive.Length > 0)
					{
                        string sDeviceCaption = Mount.GetDriveDescription(m_strDrive);
                        m_DeviceCaption.Text = sDeviceCaption;
					}
				}

				// Checking this button fires its CheckedChanged handler, which runs
				// DisplayImageJobs(true) to grey out and pre-check items before OK is enabled from
				// the check count.
				m_rbSecondaryBackup.Checked = true;
				if(m_lvJobs.CheckedItems.Count > 0)
					m_OKButton.Enabled = true;
				else
					m_OKButton.Enabled = false;
			}
			catch(Exception ex)
			{
                UI.Forms.AlertDialog.ShowError(this.Text, Resources.StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), ex);
				return;				
			}
		}

		/// <summary>
		/// Dispatches on the selected option. The dialog closes only if the chosen run method left
		/// DialogResult at something other than None.
		/// </summary>
		private void m_OKButton_Click(object sender, System.EventArgs e)
		{
			if(m_rbNewLocation.Checked == true)
				RunMoveBackup();
			else if(m_rbSecondaryBackup.Checked == true)
				RunOneTimeBackup();
			if(DialogResult == DialogResult.None)
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();

			#region VDM Monitor
			// May also run from FormClosed. A release by a thread that no longer owns the mutex
			// throws ApplicationException, which CloseMutex swallows.
			CloseMutex();
			#endregion
		}

		/// <summary>
		/// For each checked, still-enabled job, builds one run-once snapshot job per volume, aimed
		/// at the new drive. For example, a job with three volumes yields three ad hoc jobs, each
		/// added, synced and run in turn.
		/// </summary>
		private void RunOneTimeBackup()
		{
			try
			{
                foreach (ImageJobCheckedItem imageItem in m_lvJobs.CheckedItems)
                {
                    // Re-reads the job from the protector by ID so that the current Enabled state
                    // and volume list are used, not the copy held by the list item.
                    VProObj.ImageJob imageJob = (VProObj.ImageJob)m_Protector.get_ImageJob(((VProObj.IImageJob)imageItem.ImageJob).ID);
                    if (imageJob == null || !imageJob.Enabled)
                        continue;
                   
                    // Back up all volumes into our one volume
                    object[] volumes = (object[])((VProObj.IImageJob)imageJob).Volumes;
                    for (int i = 0; i < volumes.Length; i++)
                    {
                        VProObj.IImageJob5 newJob = (VProObj.IImageJob5)UIMainUtils.CopyImageJob(imageJob);

                        object[] newVolumes = new object[] { volumes[i] };
                        newJob.Volumes = newVolumes;

                        VProObj.Volume volume = m_Connection.GetVolume((string)newVolumes[0]);
                        // The folder is always taken from the first volume's location, whatever i
                        // is. With drive "F:\" and path "C:\Backups\PC", IndexOf returns 2 and the
                        // destination becomes "F:\Backups\PC".
                        string strJobPath = ((VProObj.IFolderLocation)((VProObj.IImageJob)imageJob).get_Location((string)volumes[0]) as VProObj.FolderLocation).Path;
                        string newDestination = m_strDrive + strJobPath.Substring(strJobPath.IndexOf('\\') + 1);

                        // Try to select the location type based on the old location
                        VProObj.FolderLocation locationTemplate = ProtectorUtils.GetLocationType(m_Connection, ref newDestination);
                        if (locationTemplate == null)
                            locationTemplate = ProtectorUtils.s_FolderLocTemplate;

                        // Copy the object
                        VProObj.FolderLocation newFolderLocation = (VProObj.FolderLocation)((VProObj.IFolderLocation)locationTemplate).Copy();

                        // Update the new location with the new volume
                        ((VProObj.IFolderLocation)newFolderLocation).Path = newDestination;
                         ((VProObj.IFolderLocation)newFolderLocation).FileSpec = ((VProObj.IVolume)volume).GeneratedFilename;

                        // Declining the drive-name prompt sets DialogResult to None, so the OK
                        // handler returns without closing the dialog.
                        if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, newFolderLocation))
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }

                        // Give this new volume location to our image job
                        newJob.set_Location((string)newVolumes[0], newFolderLocation);

                        // Turns the copy into a one-off, non-incremental snapshot run with an ad
                        // hoc reason, separate from the source job's schedule.
                        newJob.Valid = true;
                        newJob.DisplayName = "Temp Backup";
                        newJob.BaseInterval = 0;
                        newJob.IncrementalSupport = false;
                        newJob.IncrementalTask = null;
                        newJob.Type = VProObj.eIMAGE_TYPE.eIMAGE_SNAPSHOT;
                        newJob.Reason = VProObj.eIMAGE_REASON.ADHOC;
                        newJob.RunOnce = true;

                        // Need NULL ID to add
                        newJob.ID = null;

                        // Make sure the location is valid for backup
                        bool bPrompt = true;

                        VProObj.LocationConstraints locationConstraints = new VProObj.LocationConstraints();
                        locationConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_IMAGE;

                        // External locations are validated against their display filename; all
                        // other locations use the next filename to be written.
                        locationConstraints.Filename = newFolderLocation is VProObj.ExternalLocation ? ((VProObj.IFolderLocation)newFolderLocation).DisplayFilename : ((VProObj.IFolderLocation)newFolderLocation).NextFilename;

                        // On failure the method returns without changing DialogResult, so the
                        // dialog stays open unless an earlier volume already set it to OK.
                        if (!ProtectorUtils.ValidateLocation(m_Connection, this, newFolderLocation, locationConstraints, ref bPrompt, null))
                        {
                            UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_VALIDATE_DESTINATION"));
                            return;
                        }

                        // Add new job
                        m_Connection.Protector.AddImageJob(newJob);

                        // Make sure file existences are in sync between file location and volume
                        VProUtils.SyncLocations(m_Connection, newJob);

                        // Run it!
                        ProtectorUtils.RunJobDlg(this.Handle, m_Protector, newJob, VProObj.eIMAGE_TYPE.eIMAGE_SNAPSHOT, true, true);

                        // Set after every successful run, so one completed run is enough to let
                        // the OK handler close the dialog.
                        this.DialogResult = DialogResult.OK;
                    }   
                }
			}
			catch(Exception ex)
			{
                UI.Forms.AlertDialog.ShowError(this.Text, Resources.StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), ex);
			}
		}

		/// <summary>
		/// Repoints every volume of each checked job at the new drive, keeping each job's own
		/// subfolder, then re-adds the job to the protector. Jobs already handled stay changed if a
		/// later job stops the loop. Afterwards it may open a confirmation dialog to move the
		/// existing recovery points.
		/// </summary>
		private void RunMoveBackup()
		{
			// Create an array to store old locations for differential relocation
			System.Collections.Hashtable htRecoveryPointLocations = new System.Collections.Hashtable();
			// Create an array with all jobs to change
			System.Collections.ArrayList alJobsToChange = new System.Collections.ArrayList();
			
			try
			{	
                // The default location, when it is a folder location, supplies the folder used to
                // pick the location type; for example "D:\My Backups" becomes "F:\My Backups".
                VProObj.FolderLocation locationDefault = m_Protector.DefaultImageLocation as VProObj.IImageLocation as VProObj.FolderLocation;

                // Create our new base location
                string newPathForLocationType = m_strDrive;
                if (locationDefault != null)
                {
                    string path = locationDefault.Path;
                    // An empty default path leaves only the drive root.
                    if (path.Length > 0)
                    {
                        newPathForLocationType = m_strDrive + path.Substring(path.IndexOf('\\') + 1);
                    }
                    else
                    {
                        newPathForLocationType = m_strDrive;
                    }
                }

                // Determine if the new location is one of the known types and if so instantiate it
                VProObj.FolderLocation locationTemplate = ProtectorUtils.GetLocationType(m_Connection, ref newPathForLocationType);
                if (locationTemplate == null)
                    locationTemplate = ProtectorUtils.s_FolderLocTemplate;

                // Construct a new FolderLocation object from retrieved information
                VProObj.FolderLocation newLocationFolder = locationTemplate;
                // Null here only when both the type lookup and the fallback template yield null,
                // which leads to the destination-required message.
                if (newLocationFolder != null)
                {
                    // Update our location path so that when we show prompts later our path is current
                    ((VProObj.IFolderLocation)newLocationFolder).Path = newPathForLocationType;

                    // This looks at non-fixed drives so it needs to be before the check of the default location
                    if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, newLocationFolder))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // The default is replaced with a copy, and only after the drive-name prompt
                    // has succeeded.
                    if (this.m_cbDefaultLocation.Checked)
                        m_Protector.DefaultImageLocation = (VProObj.IImageLocation)((VProObj.IFolderLocation)newLocationFolder).Copy();
                }
                else
                {
                    UI.Forms.AlertDialog.Show(this, Resources.StringTable.Format("UIM_ERR_DESTINATION_REQUIRED", UIMainUtils.GetProductName()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.None;
                    return;
                }

                // Only process the image jobs that have been selected
                foreach (ImageJobCheckedItem imageItem in m_lvJobs.CheckedItems)
                {
                    alJobsToChange.Add(imageItem);
                }
                VProAuto.IProtectorAuto2 protectorAuto2 = (VProAuto.IProtectorAuto2)m_Protector;

                if (alJobsToChange.Count > 0)
                {
                    // Process each checked image job
                    foreach (ImageJobCheckedItem imageItem in alJobsToChange)
                    {
                        // Re-reads each job by ID so that its current volumes and locations are
                        // the ones rewritten.
                        VProObj.ImageJob imageJob = (VProObj.ImageJob)m_Protector.get_ImageJob(((
                            VProObj.IImageJob)imageItem.ImageJob).ID);
                        object[] volumes = (object[])((VProObj.IImageJob)imageJob).Volumes;

                        // Retrieve the original location
                        VProObj.IImageLocation imageLocOriginal = ((VProObj.IImageJob)imageJob).get_Location((string)(volumes[0]));
                        VProObj.FolderLocation origFolderLocation = imageLocOriginal as VProObj.FolderLocation;
                        VProObj.NetworkLocation origNetworkLocation = imageLocOriginal as VProObj.NetworkLocation;

                        // Create our new base location
                        string strJobPath = origFolderLocation.Path;
                        string newDestination = m_strDrive + strJobPath.Substring(strJobPath.IndexOf('\\') + 1);
                        // A network path starts with two backslashes, so it skips two characters
                        // instead of one. With "\\server\share\dir" on "F:\", this gives
                        // "F:\server\share\dir", not "F:\\server\share\dir".
                        if (origNetworkLocation != null)
                            newDestination = m_strDrive + strJobPath.Substring(strJobPath.IndexOf('\\') + 2);

                        // Determine if the new location is one of the known types and if so instantiate it
                        VProObj.FolderLocation jobLocationTemplate = ProtectorUtils.GetLocationType(m_Connection, ref newDestination);
                        if (jobLocationTemplate == null)
                            jobLocationTemplate = ProtectorUtils.s_FolderLocTemplate;
                        ((VProObj.IFolderLocation)jobLocationTemplate).Path = newDestination;

                        // Construct a new FolderLocation object from retrieved information
                        VProObj.FolderLocation newFolderLocation = (VProObj.FolderLocation)((VProObj.IFolderLocation)jobLocationTemplate).Copy();

                        // This looks at non-fixed drives so it needs to be before the check of the default location
                        if (!VProUtils.PromptForDriveNameAsNeeded(this, m_Connection, newFolderLocation))
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }

                        // Update the new location with the new volume
                        ((VProObj.IFolderLocation)newFolderLocation).FileSpec = ((VProObj.IFolderLocation)origFolderLocation).FileSpec;
                        ((VProObj.IFolderLocation)newFolderLocation).Extension = ((VProObj.IFolderLocation)origFolderLocation).Extension;

                        ((VProObj.IFolderLocation)newFolderLocation).SupportsCountQuota = ((VProObj.IFolderLocation)origFolderLocation).SupportsCountQuota;
                        ((VProObj.IFolderLocation)newFolderLocation).SupportsRemote = ((VProObj.IFolderLocation)origFolderLocation).SupportsRemote;
                        ((VProObj.IFolderLocation)newFolderLocation).SupportsSizeQuota = ((VProObj.IFolderLocation)origFolderLocation).SupportsSizeQuota;

                        //Check if the drive is a Solvarel drive or not
                        bool bSolvarelDrive = protectorAuto2.IsSolvarelDrive(m_strDrive);

                        // Update each volume to use the new location
                        foreach (string name in volumes)
                        {
                            VProObj.IFolderLocation folderLocOld = (((VProObj.IImageJob)imageJob).get_Location(name)) as VProObj.IFolderLocation;

                            // If the image job is of type Full backup(SAR) then we copy the folderlocations to
                            // the new destination while performing volume operation.
                            if (((VProObj.IImageJob)imageJob).Type == VProObj.eIMAGE_TYPE.eIMAGE_FULLBACKUP)
                            {
                                // Keyed by job ID, so for a multi-volume full backup the old path
                                // of the last volume processed is the one kept for the
                                // confirmation dialog.
                                htRecoveryPointLocations[((VProObj.IImageJob)imageJob).ID] = folderLocOld.Path;
                            }

                            // All volumes of the job receive the same location instance. The GUID
                            // is derived from its new path, which is identical for every volume.
                            VProObj.IFolderLocation2 folderLocation2New = newFolderLocation as VProObj.IFolderLocation2;
                            if (null != folderLocation2New)
                                folderLocation2New.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(((VProObj.IFolderLocation)newFolderLocation).Path);

                            // Don't accidentally clear this out
                            ((VProObj.IImageJob)imageJob).set_Location(name, newFolderLocation);
                        }

                        try
                        {
                            // Clears the size quota whenever the job supports IImageJob2.
                            VProObj.IImageJob2 imageJob2 = imageJob as VProObj.IImageJob2;
                            if (null != imageJob2)
                                imageJob2.SizeQuotaMB = 0;
                        }
                        catch (System.InvalidCastException) { }

                        //Check for 3 conditions before removing dmi and fat driver monitors
                        UIMainUtils.AddRemovePushButtonEventMonitor(ref imageJob, bSolvarelDrive);

                        // Make sure we are not locked or managed
                        if (VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, imageJob))
                        {
                            // For the managed case, this is just a warning, but the change still cannot be made.
                            return;
                        }

                        // Make sure the location is valid for backup
                        bool bPrompt = true;

                        VProObj.LocationConstraints locationConstraints = new VProObj.LocationConstraints();
                        locationConstraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_IMAGE;
                        locationConstraints.Filename = newFolderLocation is VProObj.ExternalLocation ? ((VProObj.IFolderLocation)newFolderLocation).DisplayFilename : ((VProObj.IFolderLocation)newFolderLocation).NextFilename;

                        if (!ProtectorUtils.ValidateLocation(m_Connection, this, newFolderLocation, locationConstraints,
                             ref bPrompt, null))
                        {
                            UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_VALIDATE_DESTINATION"));
                            return;
                        }

                        // MUST add *AFTER* all volume updating complete.
                        m_Protector.AddImageJob(imageJob);

                        // Make sure file existences are in sync between file location and volume
                        VProUtils.SyncLocations(m_Connection, imageJob);
                    }
                }
			}
			catch(Exception ex)
			{
                UI.Forms.AlertDialog.ShowError(this.Text, Resources.StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), ex);
				return;
			}

			// Ask if the user wants to change the recovery point locations
            if (UIMainUtils.IsRecoveryPointsAvailable(alJobsToChange, m_Connection))
            {
                // Pop up a new dialog. Note that the dlg needs to be transient, similar to our other modal dialogs.
                DlgConfirmMoveBackup dlgMoveBackup = new DlgConfirmMoveBackup(m_Connection, alJobsToChange, m_strDrive, htRecoveryPointLocations, false);
                // Close our existing dialogs
                this.DialogResult = DialogResult.OK;
                // DialogResult is already OK, so this dialog ends once the nested modal
                // confirmation returns. Hiding it first leaves only the confirmation on screen.
                this.Hide();
                dlgMoveBackup.ShowDialog(this);
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
		}

		/// <summary>
		/// Recolours and pre-checks list items for the chosen mode, pairing each m_alImages entry
		/// with the list item at the same index.
		/// </summary>
		private void DisplayImageJobs(bool bOneTimeBackup)
		{
			try
			{
				if(m_alImages == null)
					return;
				if(m_alImages.Count > 0)
				{
					int iCount = 0;
					foreach(object obj in m_alImages)
					{
						VProObj.ImageJob imageCur = (VProObj.ImageJob)obj;
						// Disabled jobs are always greyed and unchecked, and in one-time mode
						// full-backup jobs are too. For example, a full-backup job loses its check
						// when the secondary option is chosen.
						if((bOneTimeBackup == true && imageCur.Type == VProObj.eIMAGE_TYPE.eIMAGE_FULLBACKUP) || imageCur.Enabled == false)
						{
							m_lvJobs.Items[iCount].BackColor = Color.LightGray;
							m_lvJobs.Items[iCount].Checked = false;
						}
						else if(m_alINotinBestBackup != null)
						{
							foreach(object o in m_alINotinBestBackup)
							{
								// Resets the colour on every pass of the inner loop; repeating it
								// has no further effect after the first pass.
								m_lvJobs.Items[iCount].BackColor = Color.Empty;
								VProObj.ImageJob imageItem = (VProObj.ImageJob)o;
								if(imageItem.ID == imageCur.ID)
								{
									// Checks the job if it is not in the best backup. Nothing here
									// unchecks an item, so checks from the other mode remain.
									m_lvJobs.Items[iCount].Checked = true;
								}
							}
						}
						iCount++;
					}
				}
			}
			catch(Exception ex)
			{
                UI.Forms.AlertDialog.ShowError(this.Text, Resources.StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), ex);
                return;				
			}
		}

		private void m_CancelButton_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#region VDM Monitor
		/// <summary>
		/// Releases the move-backup mutex. The ApplicationException raised when this thread does
		/// not own it is ignored, which keeps a second call silent; any other error is shown to the
		/// user.
		/// </summary>
		private void CloseMutex()
		{
			try
			{
				m_MoveBackupMutex.ReleaseMutex();
			}
			catch (ApplicationException applicationException)
			{
				string str = applicationException.Message;
			}
			catch (Exception generic)
			{
				UI.Forms.AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.Format("UIM_ERR_GENERIC", generic.Message),
					VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// Has no Checked test, so it runs both when this option is checked and when it is
		/// unchecked. It always leaves the default-location box cleared and disabled.
		/// </summary>
		private void m_rbSecondaryBackup_CheckedChanged(object sender, System.EventArgs e)
		{
			m_cbDefaultLocation.Checked = false;
			m_cbDefaultLocation.Enabled = false;
			DisplayImageJobs(true);
		}

		/// <summary>
		/// Acts only when this option becomes checked; it re-enables the default-location box and
		/// recolours the list for move mode.
		/// </summary>
		private void m_rbNewLocation_CheckedChanged(object sender, System.EventArgs e)
		{
			if(m_rbNewLocation.Checked == true)
			{
				m_cbDefaultLocation.Enabled = true;
				DisplayImageJobs(false);
			}
		}

		/// <summary>
		/// In secondary-backup mode it vetoes checking a full-backup or disabled job by rewriting
		/// e.NewValue before the change applies. This also applies to checks made from code.
		/// </summary>
		private void m_lvJobs_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if(m_alImages == null)
				return;
			try
			{
				if(m_rbSecondaryBackup.Checked == true)
				{
					VProAuto.IProtectorAuto2 protectorAuto2 = (VProAuto.IProtectorAuto2)m_Protector;
                    // Scans all items but acts only on the one whose index matches the event. Each
                    // job's Type and Enabled state are read fresh from the protector.
                    foreach (ImageJobCheckedItem imageItem in m_lvJobs.Items)
					{
						VProObj.ImageJob imageJob = (VProObj.ImageJob)m_Protector.get_ImageJob(((VProObj.IImageJob)imageItem.ImageJob).ID);
						if(imageJob.Type == VProObj.eIMAGE_TYPE.eIMAGE_FULLBACKUP || imageJob.Enabled == false)
						{
							if(e.Index == imageItem.Index)
							{
								if(e.NewValue == CheckState.Checked)
								{
									e.NewValue = CheckState.Unchecked;
								}
							}
						}
					}
				}
			}
			catch(Exception exceptionGeneric)
			{
                UI.Forms.AlertDialog.Show(this, Resources.StringTable.Format("UIM_ERR_GENERIC", exceptionGeneric.Message), Resources.StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				return ;
			}
		}

		/// <summary>
		/// Runs after each check change, keeping OK enabled exactly when at least one item is
		/// checked.
		/// </summary>
		private void m_lvJobs_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if(m_lvJobs.CheckedItems.Count > 0)
				m_OKButton.Enabled = true;
			else
				m_OKButton.Enabled = false;		
		}
		#endregion

		/// <summary>
		/// Releases the mutex on every close, including Cancel and the window's close button, which
		/// do not go through the OK handler.
		/// </summary>
		private void DlgMoveBackupLocation_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			#region VDM Monitor
			CloseMutex();
			#endregion
		}

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lvJobs = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.m_cbDefaultLocation = new System.Windows.Forms.CheckBox();
            this.m_Jobs = new System.Windows.Forms.Label();
            this.m_NewDriveMessage = new System.Windows.Forms.Label();
            m_OKButton = new UI.Controls.SymButton();
            m_CancelButton = new UI.Controls.SymButton();
            this.m_rbNewLocation = new System.Windows.Forms.RadioButton();
            this.m_rbSecondaryBackup = new System.Windows.Forms.RadioButton();
            this.m_DeviceCaption = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(m_OKButton);
            this.BaseButtonBar.Controls.Add(m_CancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 352);
            this.BaseButtonBar.Size = new System.Drawing.Size(488, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_DeviceCaption);
            this.ContentArea.Controls.Add(this.m_rbNewLocation);
            this.ContentArea.Controls.Add(this.m_lvJobs);
            this.ContentArea.Controls.Add(this.m_cbDefaultLocation);
            this.ContentArea.Controls.Add(this.m_rbSecondaryBackup);
            this.ContentArea.Controls.Add(this.m_Jobs);
            this.ContentArea.Controls.Add(this.m_NewDriveMessage);
            this.ContentArea.Size = new System.Drawing.Size(488, 352);
            // 
            // m_lvJobs
            // 
            this.m_lvJobs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvJobs.CheckBoxes = true;
            this.m_lvJobs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader});
            this.m_lvJobs.GridLines = true;
            this.m_lvJobs.Location = new System.Drawing.Point(13, 213);
            this.m_lvJobs.Name = "m_lvJobs";
            this.m_lvJobs.Size = new System.Drawing.Size(462, 115);
            this.m_lvJobs.TabIndex = 0;
            this.m_lvJobs.UseCompatibleStateImageBehavior = false;
            this.m_lvJobs.View = System.Windows.Forms.View.Details;
            this.m_lvJobs.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lvJobs_ItemChecked);
            this.m_lvJobs.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.m_lvJobs_ItemCheck);
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 170;
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 80;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Location";
            this.LocationHeader.Width = 192;
            // 
            // m_cbDefaultLocation
            // 
            this.m_cbDefaultLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbDefaultLocation.Location = new System.Drawing.Point(32, 138);
            this.m_cbDefaultLocation.Name = "m_cbDefaultLocation";
            this.m_cbDefaultLocation.Size = new System.Drawing.Size(443, 26);
            this.m_cbDefaultLocation.TabIndex = 4;
            this.m_cbDefaultLocation.Text = "*Set as default storage location for recovery pionts.";
            // 
            // m_Jobs
            // 
            this.m_Jobs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Jobs.BackColor = System.Drawing.Color.Transparent;
            this.m_Jobs.Location = new System.Drawing.Point(13, 189);
            this.m_Jobs.Name = "m_Jobs";
            this.m_Jobs.Size = new System.Drawing.Size(462, 32);
            this.m_Jobs.TabIndex = 2;
            this.m_Jobs.Text = "*The following backups will be modified";
            // 
            // m_NewDriveMessage
            // 
            this.m_NewDriveMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_NewDriveMessage.BackColor = System.Drawing.Color.Transparent;
            this.m_NewDriveMessage.Location = new System.Drawing.Point(13, 14);
            this.m_NewDriveMessage.Name = "m_NewDriveMessage";
            this.m_NewDriveMessage.Size = new System.Drawing.Size(462, 32);
            this.m_NewDriveMessage.TabIndex = 0;
            this.m_NewDriveMessage.Text = "*You have selected the following drive to use as your new recovery point storage" +
                " location.";
            // 
            // m_OKButton
            // 
            m_OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(m_OKButton, true);
            m_OKButton.Location = new System.Drawing.Point(321, 10);
            m_OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            m_OKButton.Name = "m_OKButton";
            m_OKButton.Size = new System.Drawing.Size(75, 23);
            m_OKButton.TabIndex = 0;
            m_OKButton.Text = "*OK";
            m_OKButton.UseVisualStyleBackColor = false;
            m_OKButton.Click += new System.EventHandler(this.m_OKButton_Click);
            // 
            // m_CancelButton
            // 
            m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(m_CancelButton, true);
            m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_CancelButton.Location = new System.Drawing.Point(400, 10);
            m_CancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            m_CancelButton.Name = "m_CancelButton";
            m_CancelButton.Size = new System.Drawing.Size(75, 23);
            m_CancelButton.TabIndex = 1;
            m_CancelButton.Text = "*Cancel";
            m_CancelButton.UseVisualStyleBackColor = false;
            m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_rbNewLocation
            // 
            this.m_rbNewLocation.Location = new System.Drawing.Point(13, 111);
            this.m_rbNewLocation.Name = "m_rbNewLocation";
            this.m_rbNewLocation.Size = new System.Drawing.Size(462, 26);
            this.m_rbNewLocation.TabIndex = 102;
            this.m_rbNewLocation.TabStop = true;
            this.m_rbNewLocation.Text = "*Move the backups to new location";
            this.m_rbNewLocation.UseVisualStyleBackColor = true;
            this.m_rbNewLocation.CheckedChanged += new System.EventHandler(this.m_rbNewLocation_CheckedChanged);
            // 
            // m_rbSecondaryBackup
            // 
            this.m_rbSecondaryBackup.Location = new System.Drawing.Point(13, 84);
            this.m_rbSecondaryBackup.Name = "m_rbSecondaryBackup";
            this.m_rbSecondaryBackup.Size = new System.Drawing.Size(462, 26);
            this.m_rbSecondaryBackup.TabIndex = 101;
            this.m_rbSecondaryBackup.TabStop = true;
            this.m_rbSecondaryBackup.Text = "*Use this volume as secondary backup location(recommended)";
            this.m_rbSecondaryBackup.UseVisualStyleBackColor = true;
            this.m_rbSecondaryBackup.CheckedChanged += new System.EventHandler(this.m_rbSecondaryBackup_CheckedChanged);
            // 
            // m_DeviceCaption
            // 
            this.m_DeviceCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DeviceCaption.BackColor = System.Drawing.Color.Transparent;
            this.m_DeviceCaption.Location = new System.Drawing.Point(32, 39);
            this.m_DeviceCaption.Name = "m_DeviceCaption";
            this.m_DeviceCaption.Size = new System.Drawing.Size(440, 32);
            this.m_DeviceCaption.TabIndex = 103;
            this.m_DeviceCaption.Text = "*Solvarel Device Caption.";
            // 
            // DlgMoveBackupLocation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(488, 392);
            this.MinimumSize = new System.Drawing.Size(496, 400);
            this.Name = "DlgMoveBackupLocation";
            this.Load += new System.EventHandler(this.MoveBackupLocation_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgMoveBackupLocation_FormClosed);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
