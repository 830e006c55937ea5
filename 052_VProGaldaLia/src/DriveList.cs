using System;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Populates the Drives list, builds DriveItems containing information found
	/// in each volume's CustomProperty, acts upon selected drives by displaying
	/// tasks and handling multi-selection.
	/// </summary>
	public class DriveList
	{
		/// <summary>THe DriveList constructor.</summary>
        /// <param name="frm">Reference to the current form.</param>
        /// <param name="vProConn">The VProConnection to Protector UI service</param>
        /// <param name="volListView">The ListView to display Volumes</param>
        /// <param name="jobsListView">The ListView to display Jobs</param>
        /// <param name="showExtData">True to show extended data.</param>
        public DriveList(System.Windows.Forms.Form frm, VProConnection vProConn, 
			System.Windows.Forms.ListView volListView, 
			System.Windows.Forms.ListView jobsListView,
			bool showExtData)
            : this(frm, vProConn, volListView, jobsListView, showExtData, false)
		{
		}
		
		/// <summary>Overloaded constructor to create a connection to control.</summary>
        /// <param name="frm">Reference to the current form.</param>
        /// <param name="vProConn">The VProConnection to Protector UI service</param>
        /// <param name="volListView">The ListView to display Volumes</param>
        /// <param name="jobsListView">The ListView to display Jobs</param>
        /// <param name="showExtData">True to show extended data.</param>
        /// <param name="calledFromManager">True if the list is used by ManageBackups.</param>
        public DriveList(System.Windows.Forms.Form frm, VProConnection vProConn, 
			System.Windows.Forms.ListView volListView, 
			System.Windows.Forms.ListView jobsListView, bool showExtData,
            bool calledFromManager)
		{
			m_Form = frm;
			m_Connection = vProConn;
			m_VolumesListView = volListView;
			m_JobsListView = jobsListView;
			m_bShowExtData = showExtData;
            m_bCalledFromManager = calledFromManager;
		}
		
		/// <summary>The VProConnection method.</summary>
		public virtual VProConnection Connection
		{
			get
			{
				return m_Connection;
			}
			set{m_Connection = value;}
		}
		
		/// <summary>Loads all items into the items show all list not filtered by mounted.</summary>
		public void LoadItems()
		{
			m_bShowAll = false;
			BuildLists(null);
		}
		
		/// <summary>Populates volumes using the show all list or the show mounted volumes list.</summary>
		public void PopulateVolumes()
		{
			if (m_bShowAll == true)
			{
				PopulateVolumes(this.m_alShowAll);
			}
			else
			{
                PopulateVolumes(this.m_alShowFiltered);
            }
        }

        /// <summary>Clear the Volume Arrays</summary>
        public void ClearVolumeArrays()
        {
            this.m_alShowAll.Clear();
            this.m_alShowFiltered.Clear();
        }

		/// <summary>Populates volumes using the show all list or the show mounted volumes list.</summary>
		public void FillVolList(object[] oaVolumes)
		{
			if (m_Connection.Protector != null)
			{
				this.m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					BuildLists(oaVolumes);
					if (m_bShowAll == true)
					{
						PopulateVolumes(m_alShowAll);
					}
					else
					{
                        PopulateVolumes(m_alShowFiltered);
                    }
                }
                catch (UnauthorizedAccessException exc)
                {
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                }
				catch (Exception exc)
				{
					Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
				}
				finally
				{
					this.m_Form.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
		}
		
		/// <summary>Reads and displays the volumes in Windows in the list view control.</summary>
		public void ReadAndDisplayVolumes()
		{
			if (m_Connection.Protector != null)
			{
				this.m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					BuildLists(null);
					if (m_bShowAll == true)
					{
						PopulateVolumes(m_alShowAll);
					}
					else
					{
                        PopulateVolumes(m_alShowFiltered);
                    }
                }
                catch (UnauthorizedAccessException exc)
                {
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
                }
				catch (Exception exc)
				{
					Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
					VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
				}
				finally
				{
					this.m_Form.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
		}
		
		// Disallow concurrent calls to BuildLists, which occasionally leads to
		// errors in IVolume.
		static int	usingResource = 0;   
        static bool buildLists = false;
	
		/// <summary>Builds the list of volumes. One list is for all volumes. The other list is for mounted volumes.</summary>
		/// <exception cref="Exception">Generic exception.</exception>
		public void BuildLists(object[] vols)
		{
            // Times the whole build so the end marker can report the elapsed span from this start
            // point.
            DateTime current = ProtectorUtils.OutputDebugInfo("DriveList BuildLists Start ");
            try
			{
				// Only the caller that flips the flag from 0 to 1 does the work; a concurrent
				// caller skips the body entirely and leaves the current lists untouched.
				if (Interlocked.Exchange(ref usingResource, 1) == 0)
				{		//no other threads running
					try
					{
						object [] newVols = null;
						// The lists are replaced, not cleared, so references handed out earlier
						// keep their old contents.
						m_alShowAll = new System.Collections.ArrayList();
						m_alShowFiltered = new System.Collections.ArrayList();
						// Works on a copy of the backup locations so changes to the connection's
						// list during the loop cannot break the enumeration.
						m_alBackupLocations = m_Connection.BackupLocationItems.Clone() as ArrayList;
						if (vols == null)
							newVols = (object [])(m_Connection.Volumes);
						else
							newVols = vols;
						// When used by the manager, the cleanup pass that offers to drop tracking
						// jobs from backup location volumes is skipped.
						if ((newVols != null) && !m_bCalledFromManager)
						{
                            for (int i = 0; i < newVols.Length; i++)
							{
                                // The cast yields null for anything that is not an IVolume4, and
                                // the next line would then throw into the outer catch.
                                VProObj.IVolume4 v = newVols[i] as VProObj.IVolume4;
                                if (!v.Valid)
                                {
                                    ProtectorUtils.OutputDebugInfo("DriveList BuildLists 1 vol not valid: " + v.DisplayName, current);
                                    continue;
                                }
								if (m_alBackupLocations != null && m_alBackupLocations.Count > 0)
								{
									foreach(BackupLocationItem item in m_alBackupLocations)
									{
										// Check 7/27/06 to make sure volume is not null.
										if(item.Volume != null)
										{
											if (v.ID == item.Volume.ID && item.alImageJobs != null && item.alImageJobs.Count > 0)
											{
												string jobID = null;
												ImageJob job = null;
                                                jobID = v.TrackingJob;
                                                var volumeName = VProUtils.GetVolumeDisplayText(item.Volume);
												// The static flag lets the question be asked at most
												// once per process, not once per call or per volume.
												if (jobID != null && jobID.Length > 0 && !buildLists &&
                                                    DialogResult.Yes == UI.Forms.AlertDialog.Show(Resources.StringTable.Format("UIM_ERR_REMOVE_JOB_FROM_BACKUP_LOCATION", volumeName), 
                                                    m_Form.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
												{
                                                    // Set before the job is changed, so a later failure
                                                    // in this block still prevents the prompt from
                                                    // showing again.
                                                    buildLists = true;
                                                    job = (ImageJob)m_Connection.Protector.get_ImageJob(jobID);
													object [] oVols = (object [])job.Volumes;
													// if more than one volume
													if (oVols.Length == 1)
													{  //only one volume, just remove the imagejob
                                                        m_Connection.Protector.RemoveImageJob(job.ID);
													}
													else
													{
														int j = 0;
                                                        // Sized one smaller on the assumption that exactly
                                                        // one entry matches this volume, e.g. 3 volumes give
                                                        // a new array of 2.
                                                        var oTempVols = new object[oVols.Length-1];
                                                        // The loop steps j; num only advances for entries
                                                        // that are kept.
                                                        for(int num = 0; j < oVols.Length; ++j)
														{
															if (v.IsID((string)oVols[j]) == false)
															{  //Save this one
																oTempVols[num] = oVols[j];
																++num;
															}
														}
														// The reduced volume list is set on the job before
														// the lock check, so it stays on the in-memory job
														// even when the method returns early.
														job.Volumes = oTempVols;  //save new ones back
                                                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, job))
                                                        {
                                                            // Returning here still runs the finally block that
                                                            // releases the reentrancy flag, but the lists stay
                                                            // partly built and BuildFilteredList is not called.
                                                            return;
                                                        }
														m_Connection.Protector.AddImageJob(job);  //And the job back
													}
												}
											}
										}
									}
								}
							}
						}
						// Volumes are read again from the connection, not from vols, so changes
						// made by the cleanup above are reflected.
						object [] vs = (object [])(m_Connection.Volumes);
						if (vs != null)
						{
							DriveItem driveItem = null;
							foreach (VProObj.Volume v in vs)
							{
                                if (!v.Valid)
                                {
                                    ProtectorUtils.OutputDebugInfo("DriveList BuildLists 2 vol not valid: " + v.DisplayName, current);
                                    continue;
                                }
								bool fromBLI = false;
								BackupLocationItem bLI = null;
								if (m_alBackupLocations != null && m_alBackupLocations.Count > 0)
								{
									// When several backup locations match the volume, the last
									// match wins.
									foreach(BackupLocationItem item in m_alBackupLocations)
									{
										// Check 7/27/06 to make sure volume is not null.
										if(item.Volume!=null)
										{
											if (v.ID == item.Volume.ID)
											{
												fromBLI = true;
												bLI = item;
											}
										}
									}
								}
								string jobID = v.TrackingJob;
								ImageJob vIJ = null;
								ArrayList al = new ArrayList();
								// Per volume, the job equal to its tracking job is kept apart, and
								// every other job that lists this volume's ID goes into al.
								var joblist = (object[]) m_Connection.Jobs;
								if (joblist != null)
								{
                                    foreach (ImageJob ij in joblist)
                                    {
                                        if (ij.ID == jobID)
                                        {
                                            vIJ = ij;
                                        }
                                        else
                                        {
                                            object[] vols2 = (object[])ij.Volumes;
                                            bool pr = false;
                                            for (int i = 0; i < vols2.Length; i++)
                                            {
                                                if ((string)vols2[i] == v.ID)
                                                {
                                                    pr = true;
                                                    break;
                                                }
                                            }
                                            if (pr)
                                            {
                                                al.Add(ij);
                                            }
                                        }
                                    }
                                }
                                driveItem = new DriveItem(m_Connection, v, vIJ, al, fromBLI, m_bShowExtData);
								if (fromBLI && bLI!=null)
									driveItem.blItem = bLI;
								m_alShowAll.Add(driveItem);
							}
						}
						// Runs only after m_alShowAll is complete, since the mounted list is a
						// subset taken from it.
						BuildFilteredList();
					}
					finally
					{
						// Released in finally so an exception or early return cannot leave every
						// later call skipping the build.
						Interlocked.Exchange(ref usingResource, 0);	//reclaim access for other threads
					}

				}
			}
			catch (UnauthorizedAccessException exc)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception exc)
			{
				Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
            // Logged even when the build was skipped because another call held the flag.
            ProtectorUtils.OutputDebugInfo("DriveList BuildLists end", current);
		}
		
		// Build the list of mounted volumes only.
		private void BuildFilteredList()
		{
			// Holds the same DriveItem instances as m_alShowAll, not copies.
			foreach (DriveItem driveItem in m_alShowAll)
			{
				if (driveItem.Volume.Mounted == true)
				{
					m_alShowFiltered.Add(driveItem);
				}
			}
		}
		
		/// <summary>Populates the jobs list view which displays the protection information for the selected volume.</summary>
		public bool PopulateJobs()
		{
			// The jobs list is filled only for a single selection; for zero or several selected
			// drives it stays empty.
			m_JobsListView.Items.Clear();
			if (m_VolumesListView.SelectedItems.Count == 1)
			{
				ArrayList alListItems = new ArrayList();
				DriveItem driveItem = (DriveItem) m_VolumesListView.SelectedItems[0];
				if (driveItem.ImageJob != null)
				{
					// The job tracked by the backup location is listed first.
					OtherJobItem oji = new OtherJobItem(this.m_Connection, driveItem.Volume, driveItem.ImageJob, PROTECTION_BACKUP_LOCATION);
					oji.Selected = true;
					alListItems.Add(oji);
				}
				if (driveItem.alFullJobs != null && driveItem.alFullJobs.Count > 0)
				{
					OtherJobItem oji = null;
					foreach (ImageJob ij in driveItem.alFullJobs)
					{  //Add all the non backup location jobs this volume is protected with
						int nPlugInType;
						// CDP jobs get their own protection type, which RemoveImageJob later
						// checks to remove the whole job and to ask for confirmation first.
						if (ij.Type == eIMAGE_TYPE.PRO_CDP)
							nPlugInType = PROTECTION_CDP;
						else
							nPlugInType = PROTECTION_VERIFICATION_IMAGES;
						oji = new OtherJobItem(m_Connection, driveItem.Volume, ij, nPlugInType);
						oji.Selected = true;
						alListItems.Add(oji);
					}
				}
				m_JobsListView.BeginUpdate();
				bool bCanEditValue = false;
				foreach (OtherJobItem item in alListItems)
				{
					if (item.ImageJob != null)
						bCanEditValue = true;//can add or edit a job if there is at least one image job
					item.ShowProperties();
					m_JobsListView.Items.Add(item);
				}
				m_JobsListView.EndUpdate();
				// True when at least one listed item has an image job.
				return bCanEditValue;
			}

			return false;
		}

		// Populate the volumes listview with the incoming ArrayList
		private void PopulateVolumes(ArrayList alDriveItems)
		{
			try
			{
				// The selection is saved before Items.Clear, which drops it, so the same volumes
				// can be selected again by ID.
				System.Collections.ArrayList alSelectedItemList = new System.Collections.ArrayList();
				if (m_VolumesListView.SelectedItems.Count > 0)
				{
					foreach (DriveItem driveItem in m_VolumesListView.SelectedItems)
					{
						alSelectedItemList.Add(driveItem);
					}
				}
				m_VolumesListView.BeginUpdate();
				m_VolumesListView.Items.Clear();
				m_JobsListView.Items.Clear();
				foreach (DriveItem drvItem in alDriveItems)
				{
					drvItem.ShowProperties();
					foreach (DriveItem driveItem in alSelectedItemList)
					{
						// Matching is by volume ID, because the items being added may be new
						// DriveItem objects from a fresh BuildLists.
						if (((VProObj.IVolume)driveItem.Volume).ID == ((VProObj.IVolume)drvItem.Volume).ID)  //if in list of reselection, reselect it here
						{
							drvItem.Selected = true;
							drvItem.Focused = true;
						}
					}
					m_VolumesListView.Items.Add(drvItem);
				}
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
			// EndUpdate sits outside the try so the list is always unfrozen, even after an error.
			m_VolumesListView.EndUpdate();
			// Listeners are told that the selection may have changed, since Clear and reselection
			// run without them knowing. Sender and args are null.
			if (selectedIndexChanged != null)
			{
				foreach (Delegate d in selectedIndexChanged.GetInvocationList())
				{
					((EventHandler) d).Invoke(null, null);
				}
			}
		}

        public event System.EventHandler selectedIndexChanged;

        // Protection type of a job tracked by a backup location.
        private const int PROTECTION_BACKUP_LOCATION = 4;
        // Protection type of a CDP job.
        private const int PROTECTION_CDP = 1;
        // Protection type of any other image job.
        private const int PROTECTION_VERIFICATION_IMAGES = 2;

        /// <summary>
        /// List of all items.
        /// </summary>
        public ArrayList m_alShowAll;
		// List of volumes that are only mounted.
		private ArrayList m_alShowFiltered;
		/// <summary>ArrayList Object containing all the backup locations created by UI as BackupLocationItem Objects</summary>
		private ArrayList m_alBackupLocations;
		// The connection to the protectUI service.
		private VProConnection m_Connection;
		// The volumes listview control.
		private System.Windows.Forms.ListView m_VolumesListView;
		// The protected jobs listview control.
		private System.Windows.Forms.ListView m_JobsListView;
		// The current form.
		private System.Windows.Forms.Form m_Form;
		// True, if the list displays all the volumes. False, if the list displays only mounted volumes.
		private bool m_bShowAll;
		// True, if the UI should show extended data.
		private bool m_bShowExtData = false;
		// Thread accessible variable that signifies whether the GetStatus method
		// has already been called.
		private bool m_bGettingStatus = false;
        // Flag for whether the drive list is being used by ManageBackups
        private bool m_bCalledFromManager;

        /// <summary>
		/// Thread accessible. True, if the method GetStatus is already in process. False, otherwise.
		/// </summary>
		public bool GettingStatus
		{
			get
			{
				return m_bGettingStatus;
			}
			set
			{
				m_bGettingStatus = value;
			}
		}

		/// <summary>Toggles between showing all volumes or only mounted volumes. User can use it to show all volumes or not.</summary>
		public void ToggleShowAll()
		{
			// show all == true, only mounted volumes == false
			if (m_bShowAll == false)
			{
				m_bShowAll = true;
				// The lists are only redrawn from the cached data here; nothing is rebuilt.
				m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				PopulateVolumes(m_alShowAll);
				m_Form.Cursor = System.Windows.Forms.Cursors.Default;
				return;
			}
			m_bShowAll = false;
			m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			PopulateVolumes(m_alShowFiltered);
			m_Form.Cursor = System.Windows.Forms.Cursors.Default;
		}
		
		/// <summary>
		/// Determines, in the VP Console, whether to call PopulateVolumes with the Show all list or with the Show mounted volumes list.
		/// </summary>
		public bool ShowAll
		{
			get
			{
				return m_bShowAll;
			}
			set{m_bShowAll = value;}
		}
		
		/// <summary>
		/// Starts an immediate job, using the current job if it exists, 
		/// otherwise prompting the user for what needs to be run.
		/// </summary>
		public void RunNow()
		{
			try
			{
				ArrayList alVisibleImageJobList = new ArrayList();
				// With no drive selected, the dialog lets the user choose which jobs to run.
				if(m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow bmw = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW);
					bmw.ShowDialog(m_Form);
					ReadAndDisplayVolumes();
				}
				else if(m_VolumesListView.SelectedItems.Count == 1)
				{
					// Jobs come from the jobs list view, so PopulateJobs must already have run for
					// the current selection.
					foreach (OtherJobItem oji in m_JobsListView.Items)
					{
						if (oji.ImageJob != null)
						{
							UIMainUtils.addJobToList(oji.ImageJob, alVisibleImageJobList);
						}
					}
					if (alVisibleImageJobList.Count == 0)
					{  //No jobs for backup now
						UI.Forms.AlertDialog.Show(m_Form, Resources.StringTable.GetString("ERR_UIM_MSG_PROTECTION_SELECTED_CANNOT_BE_RUN"), 
							Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					DlgBackupMyComputerNow bmw = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.BACKUP_NOW, alVisibleImageJobList);
					bmw.ShowDialog(m_Form);
					ReadAndDisplayVolumes();
				}
			}
            catch (UnauthorizedAccessException exc)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception exc)
			{
				Result result = new Result("ERR_READING_BACKUP_DEFINITIONS");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}
		
		///<summary>Handles the creation of a full file backup.</summary>
		public void CreateFullBackup()
		{
			try
			{
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}
				ImageJobClass new_ij = new ImageJobClass();
				// A new job starts as a manual incremental backup; the wizard fills in the rest.
				new_ij.Type = eIMAGE_TYPE.PRO_INCREMENTAL;
				new_ij.IncrementalSupport = true;
				new_ij.Reason = eIMAGE_REASON.MANUAL;
				if(m_VolumesListView.SelectedItems.Count > 0)
				{
					try
					{
						int nII = 0;
						// The selected volumes are copied into the job in advance; if reading
						// their IDs fails, the wizard opens with no volumes set.
						object[] oaVols = new object[m_VolumesListView.SelectedItems.Count];
						foreach(DriveItem dvItem in m_VolumesListView.SelectedItems)
						{
							oaVols[nII++] = VProUtils.GetVolumeID(dvItem.Volume);
						}
						new_ij.Volumes = oaVols;
					}
					catch (Exception){}
				}
                // The topmost flag is turned off while the wizard is open so the wizard can appear
                // above this dialog, and it is turned back on afterwards.
                if (m_Form != null && m_Form is VProDialog)
                {
                    ((VProDialog)m_Form).m_bIsTopmostWindow = false;
                }

                Form form = new WizardAddProtection(this.m_Connection, new_ij, false, true);
                form.ShowInTaskbar = false;
                DialogResult dr = form.ShowDialog(m_Form);
				if ((m_Form != null) && m_Form is VProDialog)
				{
					((VProDialog)m_Form).m_bIsTopmostWindow = true;
				}
				// Pending messages are handled so the parent window repaints before the rebuild.
				System.Windows.Forms.Application.DoEvents();
				if (dr != DialogResult.Cancel)
				{
					ReadAndDisplayVolumes();
				}
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_ADDING_PROTECTION");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>Removes the currently selected image job.</summary>
		public void RemoveImageJob()
		{
			try
			{
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}
				System.Collections.ArrayList alVisibleImageJobList = new System.Collections.ArrayList();
				if(m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow bmw = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.DELETE);
					bmw.ShowDialog(m_Form);
					ReadAndDisplayVolumes();
					return;
				}
				else if(m_VolumesListView.SelectedItems.Count == 1)
				{
					foreach (OtherJobItem oji in m_JobsListView.Items)
					{
						if (oji.ImageJob != null)
						{
							alVisibleImageJobList.Add(oji);
						}
					}
					if (alVisibleImageJobList.Count == 0)
					{  //Selected volume not protected, punt
						UI.Forms.AlertDialog.Show(m_Form, Resources.StringTable.GetString("ERR_UIM_MSG_DRIVE_NOT_PROTECTED"), m_Form.Text, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					DriveItem svItem = m_VolumesListView.SelectedItems[0] as DriveItem;
					object [] otTempVols;
					// With several jobs the user picks which ones to remove; with one job a
					// confirmation is asked.
					if (alVisibleImageJobList.Count > 1)
					{
						DlgRemoveProtectionSelect dlg = new DlgRemoveProtectionSelect(m_Connection, VProUtils.GetVolumeDisplayText(svItem.Volume), alVisibleImageJobList);
						if (DialogResult.OK == dlg.ShowDialog(m_Form))
						{
							alVisibleImageJobList = dlg.alCheckedJobs;
						}
						else
						{
							return;
						}
					}
					else
					{
						if (DialogResult.Cancel == UI.Forms.AlertDialog.Show(m_Form, Resources.StringTable.Format("UIM_MSG_REMOVE_DRIVE_FROM_ALL_BACKUPS", VProUtils.GetVolumeDisplayText(svItem.Volume)),
							Resources.StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
						{
							return;
						}
					}
					// The finally block resets the cursor on every return below.
					m_Form.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					bool bPrompt = false;
					foreach (OtherJobItem oji in alVisibleImageJobList)
					{
						if (oji.iProtectionType == PROTECTION_CDP)
						{
							bPrompt = true;
							break;
						}
					}
					// No is the default button, so pressing Enter keeps the CDP protection.
					if (bPrompt && DialogResult.No == UI.Forms.AlertDialog.Show(m_Form, Resources.StringTable.Format("UIM_MSG_REMOVE_FILE_FOLDER_FROM_ALL_DRIVES", VProUtils.GetVolumeDisplayText(svItem.Volume)),
						Resources.StringTable.GetString("UIM_TITLE_CONFIRM_REMOVE_PROTECTION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
					{
						return;
					}
					foreach (OtherJobItem oji in alVisibleImageJobList)
					{
						if (oji.iProtectionType == PROTECTION_CDP)
						{
							// A CDP job is removed whole, even when it covers other volumes.
							m_Connection.Protector.RemoveImageJob(oji.ImageJob.ID);
						}
						else
						{
                            otTempVols = (object[])oji.ImageJob.Volumes;
                            if (otTempVols.Length == 1)
                            {  //Remove only item, remove the image job
                                m_Connection.Protector.RemoveImageJob(oji.ImageJob.ID);
                            }
                            else
                            {  //Modify job, removing this volume
                                // Sized one smaller on the assumption that exactly one entry
                                // matches the selected volume.
                                var otTempVols2 = new object[otTempVols.Length - 1];
                                // The counter for the original list
                                int i = 0;
                                // The counter for the new list
                                int i2 = 0;
                                for (; i < otTempVols.Length; i++)
                                {
                                    if (!((VProObj.IVolume4)svItem.Volume).IsID((string)otTempVols[i]))
                                    {
                                        otTempVols2[i2] = otTempVols[i];
                                        i2++;
                                    }
                                }
                                oji.ImageJob.Volumes = otTempVols2;
                                // A locked or managed job ends the loop, so later selected jobs
                                // are not processed and the view is not refreshed.
                                if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, oji.ImageJob))
                                {
                                    return;
                                }
                                m_Connection.Protector.AddImageJob(oji.ImageJob);
                            }
						}
					}
					ReadAndDisplayVolumes();
				}
			}
            catch (UnauthorizedAccessException exc)
            {
                Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
            }
            catch (Exception exc)
			{
				Result result = new Result("ERR_REMOVING_IMAGEJOB");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				m_Form.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		
		///<summary>Handles the editing of a specific image job.</summary>
		public void EditImageJob()
		{
			try
			{
				if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
				{
					return;
				}
				System.Collections.ArrayList alVisibleImageJobList = new System.Collections.ArrayList();
				if(m_VolumesListView.SelectedItems.Count == 0)
				{
					DlgBackupMyComputerNow bmw = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.EDIT);
					bmw.ShowDialog(m_Form);
					ReadAndDisplayVolumes();
				}
				else if(m_VolumesListView.SelectedItems.Count == 1)
				{
					foreach (OtherJobItem oji in m_JobsListView.Items)
					{
						if (oji.ImageJob != null)
						{
							UIMainUtils.addJobToList(oji.ImageJob, alVisibleImageJobList);
						}
					}
					if (alVisibleImageJobList.Count == 0)
					{
						UI.Forms.AlertDialog.Show(m_Form, Resources.StringTable.GetString("ERR_UIM_MSG_DRIVE_NOT_PROTECTED"), 
							Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					// Several jobs are edited through the multi-job dialog; only a single job
					// opens the wizard directly.
					if (alVisibleImageJobList.Count > 1)
					{
						DlgBackupMyComputerNow bmw = new DlgBackupMyComputerNow(m_Connection, DlgBackupMyComputerNow.JobMode.EDIT, alVisibleImageJobList);
						bmw.ShowDialog(m_Form);
						ReadAndDisplayVolumes();
						return;
					}
					try
					{
                        if (VProUtils.IsJobLockedOrManaged(m_Form, m_Form.Text, m_Connection, (VProObj.ImageJob)alVisibleImageJobList[0]))
                        {
                            return;
                        }
                        if (m_Form != null && m_Form is VProDialog)
						{
							((VProDialog)m_Form).m_bIsTopmostWindow = false;
						}
						Form form = new WizardAddProtection(this.m_Connection, (ImageJob)alVisibleImageJobList[0], false, false);
						form.ShowInTaskbar = false;
						form.ShowDialog(m_Form);
						if ((m_Form != null) && m_Form is VProDialog)
						{
							((VProDialog)m_Form).m_bIsTopmostWindow = true;   //Restore to keep over parent window
						}
                        ReadAndDisplayVolumes();
					}
					catch (Exception exc)
					{
						Result result = new Result("ERR_EDITING_IMAGEJOB");
						VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
					}
				}
			}
			catch (Exception exc)
			{
				Result result = new Result("ERR_EDITING_IMAGEJOB");
				VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>Handles the wizard for wizard size utility</summary>
		public void OptimizeStorage()
		{
			string bLDrv = null;
			// The contents dialog starts on a backup drive only when exactly one backup location
			// volume is selected; otherwise it gets null.
			if(m_VolumesListView.SelectedItems.Count == 1)  //Is there just one selected volume?
			{
				DriveItem volItem = m_VolumesListView.SelectedItems[0] as DriveItem;
				if (volItem != null && volItem.bBackupLocation)  //Is the selected volume a backup location?
				{
					bLDrv = UIMainUtils.GetBackupDrive(m_Connection, ((VProObj.IVolume)volItem.Volume).MountPoint);
				}
			}
			Form frm = new DlgBackupLocationContents(m_Connection, bLDrv);
			frm.ShowInTaskbar = false;
			frm.ShowDialog(m_Form);
		}
	}
}
