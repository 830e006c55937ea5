/*
 * Lists the external drives known to the connection and lets the user rename or forget them,
 * holding every change in memory until Apply sends it to the protector. Load fills the list and
 * subscribes to volume-change events, and Dispose unsubscribes again. Renames and removals are
 * collected in two staging lists, which Apply turns into NameVolume and ForgetVolume calls and
 * then clears. The initialized flag, set at the end of Load, controls whether Apply does any work
 * and whether edits mark the dialog as changed.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
using System.IO;
using UI;

using UI.Controls;
using UI.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	public class RADPageOptionsExternalDrives : RandomAccessDialogPage
	{
		/// <summary>
		/// Set to true at the end of Load, even when loading failed. Until then, Apply does nothing
		/// and OnChanged sends no change notice.
		/// </summary>
		bool initialized;
		VProConnection m_Connection;
		IProtectorAuto m_Protector;
		
        /// <summary>
        /// A list row that keeps the stored drive name apart from the displayed text. Tag holds the
        /// Volume, and each setter rebuilds Text from both the name and the volume, so the row
        /// never shows stale details.
        /// </summary>
        private class ExternalDriveItem : ListViewItem
        {
            string m_sCurrentDriveName;
            /// <summary>
            /// Takes its starting name from the volume's IExternalDrive view.
            /// </summary>
            public ExternalDriveItem( Volume vol )
            {
                IExternalDrive ied = vol as IExternalDrive;
                SubItems.Clear();
                m_sCurrentDriveName = ied.Name;
                Text = VProUtils.GetExternalDriveDisplayText(m_sCurrentDriveName, vol, false);
                Tag = vol;
            }

            public string DriveName
            {
                get { return m_sCurrentDriveName; }
                set
                {
                    m_sCurrentDriveName = value;
                    Text = VProUtils.GetExternalDriveDisplayText(m_sCurrentDriveName, Vol, false);
                }
            }

            public Volume Vol
            {
                get { return (Volume)Tag; }
                set
                {
                    Tag = value;
                    Text = VProUtils.GetExternalDriveDisplayText(m_sCurrentDriveName, Vol, false);
                }
            }
        }

        /// <summary>
        /// Kept in a field so that Dispose can remove the same delegate that Load added.
        /// </summary>
        private VProConnection.VolumesChangedDelegate VolumesChangedDel;
        /// <summary>
        /// Volumes whose names were edited on this page. A volume is added again on each edit, so
        /// it can appear more than once.
        /// </summary>
        private ArrayList m_alVolsRenamed;
        /// <summary>
        /// Volumes the user chose to forget. Their rows are already gone from the list.
        /// </summary>
        private ArrayList m_alVolsDeleted;
        /// <summary>
        /// Localized placeholder for a drive with no name. Apply stores a name equal to this text
        /// as an empty string.
        /// </summary>
        private string m_sNoNameString = StringTable.GetString("MSG_NOT_NAMED");
		
		/// <summary>
		/// Reads conn.Protector at once, so conn must not be null here, unlike the checks made
		/// later in Load and Dispose.
		/// </summary>
		public RADPageOptionsExternalDrives(VProConnection conn)
		{
			m_Connection = conn;
			m_Protector = conn.Protector;

            m_alVolsRenamed = new ArrayList();
            m_alVolsDeleted = new ArrayList();

			InitializeComponent();

			LoadGraphics();
			LoadStrings();
		}

		/// <summary>
		/// Texts are set once by LoadStrings in the constructor, so this override adds nothing.
		/// </summary>
		public override void LocalizeText()
		{
		} 
		
		private void LoadGraphics()
		{
            m_TypesToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbRemoveDriveNameButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
            m_tsbEditDriveNameButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
		}

		/// <summary>
		/// If any lookup throws, the rest are skipped and the designer's placeholder texts
		/// beginning with "*" stay in place.
		/// </summary>
		private void LoadStrings()
		{
			try
			{
				// Set dialog caption
				Text = StringTable.GetString("TITLE_OPTIONS");

				PageTitle = StringTable.GetString("TITLE_EXTERNAL_DRIVES");
				PageGroup = StringTable.GetString("TAB_AGENTPP_DESTINATIONS");

                HeaderTitle = StringTable.GetString("TITLE_EXTERNAL_DRIVES");
                HeaderDescription = StringTable.GetString("TITLE_EXTERNAL_DRIVES_DESCRIPTION");

                m_tsbRemoveDriveNameButton.Text = StringTable.GetString("TOOLBTN_REMOVE");
                m_tsbRemoveDriveNameButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_DRIVE_NAME");

                m_tsbEditDriveNameButton.Text = StringTable.GetString("BTN_RENAME_N");
                m_tsbEditDriveNameButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_DRIVE_NAME");

                m_chDriveName.Text = StringTable.GetString("COLUMN_TITLE_EXTERNAL_DRIVE");
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Clears and refills the list, updates the toolbar for the current selection, and then
		/// subscribes to volume changes.
		/// </summary>
		private void RADPageOptionsExternalDrives_Load(object sender, System.EventArgs e)
		{
			try
			{
                m_lvDriveNames.Items.Clear();
                // Populate list with drive names
                FillNameList();

                // Update toolbar buttons
                DriveName_SelectedIndexChanged( null, null );

				// Register the volumes changed event to refresh the drive list
				if (m_Connection!=null)
				{
					VolumesChangedDel = new VProConnection.VolumesChangedDelegate(OnVolumesChanged);
					m_Connection.VolumesChanged+=VolumesChangedDel;
				}

			}
			catch(Exception ex)
			{
				Result r = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, 
					ParentForm.Text, r,
					ex.Message, VProUtils.MessageFlags.Error);

				// Go to general page
                if (dialogParent != null && dialogParent.FindPage("RADPageOptionsGeneral") != null)
                {
                    dialogParent.ShowPage("RADPageOptionsGeneral");
                    dialogParent.DisablePage("RADPageOptionsExternalDrives");
                }
			}
            initialized = true; 
		}



		/// <summary>
		/// Commits staged renames before staged removals. Returns true if the page never loaded,
		/// and false if control access is denied or a protector call throws. On failure the staged
		/// lists are kept, so a later Apply tries again.
		/// </summary>
		public override bool Apply()
		{
			if (!initialized)
				return true;

            // Check if we can manage current VPro instance
            if (!UIMainUtils.CheckControlAccess(m_Connection, null))
                return false;

			try
			{
				IProtectorAuto5 prot5 = m_Protector as IProtectorAuto5;
				
                // Add volume names for new drives
                foreach(Volume vol in m_alVolsRenamed)
                {
                    // For each staged volume, finds its row by ID and reads the current name. A
                    // volume that was forgotten after being renamed has no row, so no rename is
                    // sent for it.
                    if (vol is IExternalVolume)
                    {
                        IExternalDrive iden = vol as IExternalDrive;
                        foreach(ExternalDriveItem vi in m_lvDriveNames.Items)
                        {
                            if (vi.Vol.ID == vol.ID)
                            {
                                string sName = vi.DriveName;
                                if (sName == m_sNoNameString)
                                    sName = "";
                                // Skips the call when the name matches what the drive already
                                // reports. For example, renaming to "Backup" and then back to the
                                // old name sends nothing.
                                if (sName != iden.Name)
                                    prot5.NameVolume(vol.ID, sName);
                               
                                break;
                            }
                        }
                    }
                }

                // Remove volume names for deleted drives
                foreach(Volume vol in m_alVolsDeleted)
                {
                    prot5.ForgetVolume(vol.ID);
                }

                // Staged changes are cleared only after every protector call has succeeded.
                m_alVolsRenamed.Clear();
                m_alVolsDeleted.Clear();

                isDirty=false;

                return true;
			}
			catch(Exception ex)
			{
				Result r = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, 
					ParentForm.Text, r,
					ex.Message, VProUtils.MessageFlags.Error);

				return false;
			}
        }

		/// <summary>
		/// Called after edits and removals so the dialog can mark itself as changed. Notices are
		/// suppressed until Load has finished.
		/// </summary>
		private void OnChanged(object sender, System.EventArgs e)
		{
			if (initialized)
				DlgParent.NotifyDataChanged(this);
		}

        /// <summary>
        /// Merges the connection's current volumes into the list without rebuilding it, so the
        /// selection is kept. Existing rows get the fresh Volume object, new external volumes are
        /// added, and rows whose ID has disappeared are removed. Any staged name already shown on a
        /// row stays.
        /// </summary>
        private void FillNameList()
		{
            if(m_Connection.Volumes==null )
			{
                m_lvDriveNames.Items.Clear();
				return;
			}

            m_lvDriveNames.BeginUpdate();

            ExternalDriveItem externalDriveItem = null;

            // Add external drive items that are no there already
            foreach (Volume vol in m_Connection.Volumes)
            {
                // select and display only external drives
                if(vol is IExternalVolume )
                {
                    bool bFound = false;
                    foreach (ExternalDriveItem vi in m_lvDriveNames.Items)
                    {
                        if (vi.Vol.ID == vol.ID)
                        {
                            vi.Vol = vol;
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        externalDriveItem = new ExternalDriveItem(vol);
                        m_lvDriveNames.Items.Add(externalDriveItem);
                    }
                }
			}

            // Search not found items and remove them
            List<ExternalDriveItem> lvOldItems = new List<ExternalDriveItem>();
            // Matches IDs against every volume on the connection, not only external ones. This
            // happens in a second pass, so rows are not removed while the first loop is adding.
            foreach (ExternalDriveItem vi in m_lvDriveNames.Items)
            {
                bool bFound = false;

                Volume vol = vi.Vol;
                foreach (Volume v in m_Connection.Volumes)
                {
                    if (vol.ID == v.ID)
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    lvOldItems.Add(vi);
                }
            }
            foreach (ExternalDriveItem vi in lvOldItems)
            {
                m_lvDriveNames.Items.Remove(vi);
            }

            // Selec first item if nothing is selected
            if (m_lvDriveNames.SelectedItems.Count == 0 && m_lvDriveNames.Items.Count > 0)
            {
                externalDriveItem = m_lvDriveNames.Items[0] as ExternalDriveItem;
                externalDriveItem.Selected = true;
                externalDriveItem.Focused = true;
            }

            m_lvDriveNames.EndUpdate();

        }

        /// <summary>
        /// Enables both toolbar buttons when at least one row is selected. Load calls this with
        /// null arguments to set the starting state.
        /// </summary>
        private void DriveName_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bEnabled = false;
            foreach (Object item in m_lvDriveNames.SelectedItems)
            {
                ListViewItem lvi = item as ListViewItem;
                bEnabled = true;
                break;
            }

            m_tsbEditDriveNameButton.Enabled = bEnabled;
            m_tsbRemoveDriveNameButton.Enabled = bEnabled;

        }

        /// <summary>
        /// Renames the one selected drive. A disconnected volume cannot be renamed. The prompt is
        /// shown again until the user cancels or enters a name that, ignoring case, differs from
        /// every other row. For example, "backup" is rejected when another row is named "Backup".
        /// </summary>
        private void EditDriveName()
        {
            if (m_lvDriveNames.SelectedItems.Count != 1)
                return;

            
            ExternalDriveItem lvi = m_lvDriveNames.SelectedItems[0] as ExternalDriveItem;
            Volume vol = lvi.Vol;

            if (vol == null)
                return;

            if (!vol.Valid)
            {
                AlertDialog.ShowError(ParentForm.Text, StringTable.GetString("MSG_CANNOT_RENAME_VOLUME_DISCONNECTED"));
                return;
            }

            
            string sName = lvi.DriveName;

            string sMountPoint = vol.MountPoint;
            // Passes only the root of the mount point to the prompt. For example, "E:\Backups"
            // becomes "E:\".
            string sSelPath = System.IO.Directory.GetDirectoryRoot(sMountPoint);
            if (sName == null)
                sName = "";

            DialogResult dr;
            bool bOK = false;

            do
            {
                dr = VProUtils.PromptForDriveName(ParentForm, m_Connection, sSelPath, ref sName, false );

                if (dr == DialogResult.OK)
                {
                    bOK = true;

                    // Chect drive name against all other drive names
                    foreach (ExternalDriveItem ni in m_lvDriveNames.Items)
                    {
                        if (lvi == ni)
                            continue;

                        if (String.Compare(sName, ni.DriveName,true) == 0)
                        {
                            AlertDialog.ShowError(ParentForm.Text, StringTable.Format("MSG_EXTERNAL_DRIVE_NAME_NOT_UNIQUE", sName));
                            bOK = false;
                            break;
                        }
                    }
                }
            }
            while (dr == DialogResult.OK && !bOK);

            // Only the row text changes here. The volume is staged for Apply, the dialog is marked
            // as changed, and re-sorting is left to the timer.
            if (dr == DialogResult.OK)
            {
                lvi.DriveName = sName;
                m_alVolsRenamed.Add(vol);
                OnChanged(null, null);
                m_timerSortNames.Start();
            }
        }

        /// <summary>
        /// Forgets the selected drive only if it is disconnected, no job uses it, and the user
        /// answers Yes. The list allows a single selection, and the loop ends right after changing
        /// the list, so it never keeps enumerating a modified collection.
        /// </summary>
        private void RemoveDriveName()
        {
            if (m_lvDriveNames.SelectedItems.Count <= 0)
                return;

            foreach (ExternalDriveItem lvi in  m_lvDriveNames.SelectedItems)
            {
                Volume vol = lvi.Vol;

                if (vol == null)
                    return;

                if (vol.Valid)
                {
                    AlertDialog.ShowError(ParentForm.Text, StringTable.GetString("MSG_CANNOT_DELETE_VOLUME_CONNECTED"));
                    return;
                }

                // A drive that is the image location or an offsite copy location of any job cannot
                // be forgotten.
                ArrayList jobs = CheckForJobs(vol);
                if (jobs.Count > 0)
                {
                    AlertDialog.ShowError(ParentForm.Text, StringTable.GetString("MSG_CANNOT_DELETE_VOLUME_IN_USE"));
                    return;
                }

                DialogResult dr = AlertDialog.Show(StringTable.GetString("QUES_FORGET_VOLUME"), ParentForm.Text, MessageBoxButtons.YesNo);
                if (dr != DialogResult.Yes)
                    break;
                
                m_alVolsDeleted.Add(vol);
                m_lvDriveNames.Items.Remove(lvi);

                OnChanged(null, null);
                break;
            }
        }

        /// <summary>
        /// Stops itself, so that each rename sorts the list once.
        /// </summary>
        private void SortNames_Tick(object sender, EventArgs e)
        {
            m_timerSortNames.Stop();
            m_lvDriveNames.Sorting = SortOrder.Ascending;
        }

        private void m_tsbRemoveDriveNameButton_Click(object sender, System.EventArgs e)
        {
            RemoveDriveName();
        }

        private void m_tsbEditDriveNameButton_Click(object sender, System.EventArgs e)
        {
            EditDriveName();
        }

        /// <summary>
        /// Refreshes the list when the connection reports volume changes. Calls from another thread
        /// are passed to the UI thread with Invoke before anything else runs.
        /// </summary>
        private void OnVolumesChanged( VProConnection vProConn )
        {
            if (vProConn == null)
                return;

            if (InvokeRequired)
            {
                Invoke(new VProConnection.VolumesChangedDelegate(OnVolumesChanged), new object[] { vProConn });
                return;
            }
			
            // Order of notification is arbitrary, so might affect incorrect object
            if (vProConn != m_Connection)
                return; 

			try
			{
                // Refresh state, names and icons
                FillNameList();
			}
			catch(Exception ex)
			{
				Result r = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle, 
					ParentForm.Text, r,
					ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// Returns each job that stores images on this drive, either through a per-volume location
		/// or, failing that, through an offsite copy location. Each job is added at most once. The
		/// result is empty for a volume that is not an IExternalDrive, and when the connection has
		/// no jobs.
		/// </summary>
		private ArrayList CheckForJobs(Volume vol)
		{
			ArrayList jobList = new ArrayList();
            IExternalDrive ied = vol as IExternalDrive;
            if (ied != null)
            {
                ImageJob[] imageJobs = m_Connection.Jobs;
                if (imageJobs != null)
                {
                    foreach (ImageJob job in imageJobs)
                    {
                        bool bFound = false;
                        foreach(string volume in (object[])job.Volumes)
                        {

                            IImageLocation imageLoc = job.get_Location(volume);

                            if (IsDriveUsedInLocation( ied.Guid, imageLoc))
                            {
                                jobList.Add(job);
                                bFound = true;
                                break;
                            }
                        }
                        // Offsite copies are checked only for jobs not already matched, and only
                        // for jobs that support IImageJob5.
                        if (!bFound)
                        {
                            // Check offsite copy
                            if (job is IImageJob5)
                            {
                                IImageJob5 job5 = job as IImageJob5;
                                foreach( IImageLocation imageLoc in (object[])job5.OffsiteCopyLocations)
                                {
                                    if (IsDriveUsedInLocation(ied.Guid, imageLoc))
                                    {
                                        jobList.Add(job);
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
			return jobList;
		}

        /// <summary>
        /// True only when the location is an external location whose drive Guid equals sGuid
        /// exactly, using case-sensitive string equality.
        /// </summary>
        private bool IsDriveUsedInLocation(string sGuid, IImageLocation imageLoc)
        {
            bool bFound = false;

            ExternalLocation exlocation = imageLoc as ExternalLocation;
            if (exlocation != null)
            {
                IExternalDrive ied = exlocation as IExternalDrive;
                if (ied != null && sGuid == ied.Guid)
                {
                    bFound = true;
                }
            }
            return bFound;
        }

		#region Designer code

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Single selection, which RemoveDriveName relies on. Double-clicking a row starts the same
        /// rename as the Edit button.
        /// </summary>
        private System.Windows.Forms.ListView m_lvDriveNames;
        private System.Windows.Forms.ColumnHeader m_chDriveName;
        /// <summary>
        /// Started after a rename to re-sort the list. SortNames_Tick stops it on the first tick.
        /// </summary>
        private System.Windows.Forms.Timer m_timerSortNames;
        private System.Windows.Forms.ToolStrip m_TypesToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveDriveNameButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditDriveNameButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes from the connection here so that later volume changes no longer call
			// into a disposed page.
			if( disposing )
			{
				if (m_Connection != null && VolumesChangedDel != null)
				{
					m_Connection.VolumesChanged -= VolumesChangedDel;
					VolumesChangedDel = null;
				}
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_TypesToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbRemoveDriveNameButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditDriveNameButton = new System.Windows.Forms.ToolStripButton();
            this.m_lvDriveNames = new System.Windows.Forms.ListView();
            this.m_chDriveName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_timerSortNames = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.m_TypesToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.m_TypesToolStrip);
            this.panel1.Location = new System.Drawing.Point(7, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 32);
            this.panel1.TabIndex = 8;
            // 
            // m_TypesToolStrip
            // 
            this.m_TypesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_TypesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbRemoveDriveNameButton,
            this.m_tsbEditDriveNameButton});
            this.m_TypesToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_TypesToolStrip.Name = "m_TypesToolStrip";
            this.m_TypesToolStrip.Size = new System.Drawing.Size(322, 25);
            this.m_TypesToolStrip.TabIndex = 12;
            this.m_TypesToolStrip.TabStop = true;
            this.m_TypesToolStrip.Text = "toolStrip1";
            // 
            // m_tsbRemoveDriveNameButton
            // 
            this.m_tsbRemoveDriveNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveDriveNameButton.Name = "m_tsbRemoveDriveNameButton";
            this.m_tsbRemoveDriveNameButton.Size = new System.Drawing.Size(56, 22);
            this.m_tsbRemoveDriveNameButton.Text = "*Remove";
            this.m_tsbRemoveDriveNameButton.Click += new System.EventHandler(this.m_tsbRemoveDriveNameButton_Click);
            // 
            // m_tsbEditDriveNameButton
            // 
            this.m_tsbEditDriveNameButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditDriveNameButton.Name = "m_tsbEditDriveNameButton";
            this.m_tsbEditDriveNameButton.Size = new System.Drawing.Size(35, 22);
            this.m_tsbEditDriveNameButton.Text = "*Edit";
            this.m_tsbEditDriveNameButton.Click += new System.EventHandler(this.m_tsbEditDriveNameButton_Click);
            // 
            // m_lvDriveNames
            // 
            this.m_lvDriveNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvDriveNames.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chDriveName});
            this.m_lvDriveNames.FullRowSelect = true;
            this.m_lvDriveNames.GridLines = true;
            this.m_lvDriveNames.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvDriveNames.HideSelection = false;
            this.m_lvDriveNames.Location = new System.Drawing.Point(7, 7);
            this.m_lvDriveNames.MultiSelect = false;
            this.m_lvDriveNames.Name = "m_lvDriveNames";
            this.m_lvDriveNames.Size = new System.Drawing.Size(322, 273);
            this.m_lvDriveNames.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvDriveNames.TabIndex = 7;
            this.m_lvDriveNames.UseCompatibleStateImageBehavior = false;
            this.m_lvDriveNames.View = System.Windows.Forms.View.Details;
            this.m_lvDriveNames.DoubleClick += new System.EventHandler(this.m_tsbEditDriveNameButton_Click);
            this.m_lvDriveNames.SelectedIndexChanged += new System.EventHandler(this.DriveName_SelectedIndexChanged);
            // 
            // m_chDriveName
            // 
            this.m_chDriveName.Text = "*Drive Name";
            this.m_chDriveName.Width = 250;
            // 
            // m_timerSortNames
            // 
            this.m_timerSortNames.Tick += new System.EventHandler(this.SortNames_Tick);
            // 
            // RADPageOptionsExternalDrives
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_lvDriveNames);
            this.Name = "RADPageOptionsExternalDrives";
            this.PageGroup = "TAB_AGENTPP_DESTINATIONS";
            this.PageTitle = "TITLE_EXTENSION_CATEGORIES";
            this.Size = new System.Drawing.Size(350, 329);
            this.Load += new System.EventHandler(this.RADPageOptionsExternalDrives_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_TypesToolStrip.ResumeLayout(false);
            this.m_TypesToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		#endregion
	}
}
