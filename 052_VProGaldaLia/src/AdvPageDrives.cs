/*
 * Shows the drives of a connection in a sortable list view, with a details panel for the selected
 * drives and a context menu of drive tasks. DriveList fills the list and a hidden jobs list.
 * VolumesChanged and JobsChanged only set flags. The idle handler turns a pending request into a
 * restart of a 250 ms timer, and the timer tick runs ShowItems once. Each refill and each
 * selection change goes through m_listItems_SelectedIndexChanged, which enables or hides every
 * task in three places at once: the context menu, the cloned task menu items and the base page's
 * task list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using UI.Controls;
using UI.Themes;
using UI;
using UI.Forms;
using VPro.GaldaLia.Properties;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Page listing the drives and their backup protection.
	/// </summary>
	public class AdvPageDrives : VPro.GaldaLia.AdvPageBase
	{

		#region Public Constants
		/// <summary>
		/// Task indices: slots in _taskMenuItems and arguments to SetTaskVisible, with 0 = add
		/// protection through 8 = forget drive; NUMBER_OF_TASKS matches the array length of 9.
		/// </summary>
		public const int TASK_ADD_PROTECTION = 0;
		public const int TASK_ONE_TIME_BACKUP = 1;
		public const int TASK_REMOVE_PROTECTION = 2;
		public const int TASK_COPY_DRIVE = 3;
		public const int TASK_RECOVER_DRIVE = 4;
		public const int TASK_CUSTOMIZE_STATUS_SETTING = 5;
		public const int TASK_MANAGE_STORAGE = 6;
		public const int TASK_DRIVES_FILE_SAVE = 7;
		public const int TASK_FORGET_DRIVE = 8;
		public const int NUMBER_OF_TASKS = 9;
		#endregion
		/// <summary>
		/// Fills m_listItems with DriveItem rows and _mJobsListView with the jobs of the selection;
		/// it also raises selection changes back to this page.
		/// </summary>
		private DriveList _mDriveList;
		/// <summary>
		/// Never added to this page's controls; it only holds the job items that the selection
		/// handler checks to decide whether Remove protection applies.
		/// </summary>
		private ListView _mJobsListView;
		private System.Windows.Forms.Form _mForm;
		/// <summary>
		/// Clones of the context menu items, indexed by the TASK_ constants, so both menus can be
		/// enabled in step.
		/// </summary>
		private ToolStripMenuItem[] _taskMenuItems;
		private readonly ToolStripMenuItem _mMenuTasks;
		/// <summary>
		/// Sort direction for the next click on each column; created in Load with one entry per
		/// column.
		/// </summary>
		private bool[] _sortAscending;
		/// <summary>
		/// Set when a volume or job change arrives while the page is hidden or not initialized;
		/// VisibleChanged replays it later.
		/// </summary>
		private bool _mBVolumesChanged;
		private bool _mBJobsChanged;
		/// <summary>
		/// Asks the idle handler to restart the update timer; cleared by both the idle handler and
		/// the tick.
		/// </summary>
		private bool _mBUpdateList;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private UCtrlDriveDetails m_PropertyPage;
		public PelvetroContextMenuStrip m_contextMenuStrip;
		private UCtrlToolStripMenuItem miAddProtection;
		private UCtrlToolStripMenuItem miRemoveProtection;
		private UCtrlToolStripMenuItem miCopyDrive;
		private UCtrlToolStripMenuItem miRecoverDrive;
		private UCtrlToolStripMenuItem miManageStorage;
		private UCtrlToolStripMenuItem miForget;
		private UCtrlToolStripMenuItem miSaveAs;
		private UCtrlToolStripMenuItem miCustomizeStatusSetting;
		private UCtrlToolStripMenuItem miOneTimeBackup;
		private System.Windows.Forms.ToolStripLabel m_tslDrives;
		private System.Windows.Forms.ToolStrip m_tsDrives;
		public SymListView m_listItems;
		private System.Windows.Forms.ColumnHeader m_colName;
		private System.Windows.Forms.ColumnHeader m_colProtection;
		private System.Windows.Forms.ColumnHeader m_colLastImage;
		private System.Windows.Forms.ColumnHeader m_colNextImage;
		private System.Windows.Forms.ColumnHeader m_colSize;
		private System.Windows.Forms.ColumnHeader m_colUsedSpace;
		/// <summary>
		/// One-shot refresh timer (stopped on each tick); restarting it on each idle request means
		/// a burst of changes within 250 ms causes only one ShowItems.
		/// </summary>
		private System.Windows.Forms.Timer m_timerUpdate;

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public AdvPageDrives() : base()
		{
			this.Init(null, null, false);
		}
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public AdvPageDrives(System.Windows.Forms.Form frm, VPro.GaldaLia.VProConnection vProConn)
		{
			this.Init(frm, vProConn, false);
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		public void Init(System.Windows.Forms.Form frm, VPro.GaldaLia.VProConnection vProConn, bool calledFromManager)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_tslDrives.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);

            _mForm = frm;

            // InitializeComponent must already have created m_listItems, because DriveList is
            // built around it and this hidden list.
            _mJobsListView = new System.Windows.Forms.ListView();
			_mDriveList = new DriveList(_mForm, vProConn, m_listItems, _mJobsListView, true, calledFromManager);
			// Reads the show-hidden setting from the host form's parent, defaulting to false; with
			// the parameterless constructor the form is null.
			bool showAll = VProUtils.GetShowHiddenFlag(_mForm != null ? _mForm.ParentForm : null, false);
			_mDriveList.ShowAll  = showAll;
			// DriveList selection events go to the same handler as the list view's own
			// SelectedIndexChanged.
			_mDriveList.selectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);

			this.LocalizeText();
			
            // Built before Connection is assigned below, because the Connection setter writes
            // _taskMenuItems[3].
            _taskMenuItems = new ToolStripMenuItem[9];
            _taskMenuItems[0] = this.miAddProtection.Clone();
            _taskMenuItems[1] = this.miOneTimeBackup.Clone();
            _taskMenuItems[2] = this.miRemoveProtection.Clone();
            _taskMenuItems[3] = this.miCopyDrive.Clone();
            _taskMenuItems[4] = this.miRecoverDrive.Clone();
            _taskMenuItems[5] = this.miCustomizeStatusSetting.Clone();
            _taskMenuItems[6] = this.miManageStorage.Clone();
            _taskMenuItems[7] = this.miSaveAs.Clone();
            _taskMenuItems[8] = this.miForget.Clone();

			this.Connection = vProConn;
			m_listItems.SmallImageList = ImageService.PrimaryImageList16;
            m_listItems.KeyDown += new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);
            // SystemEvents is static and would keep this page reachable, so Dispose removes this
            // handler.
            Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
        }

        public void LocalizeText()
		{
			this.Title = VPro.GaldaLia.Resources.StringTable.GetString("HEADER_DRIVES"); 
			this.m_tslDrives.Text = VPro.GaldaLia.Resources.StringTable.GetString("HEADER_DRIVES"); 
            this.m_colName.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME"); 
            this.m_colProtection.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_STATUS"); 
            this.m_colLastImage.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE"); 
            this.m_colNextImage.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_CREATEIMAGE_VOLUME_NEXTIMAGE"); 
            this.m_colSize.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_DRIVE_SIZE");
            this.m_colUsedSpace.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_USED_SPACE"); 

            this.miAddProtection.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_ADD_PROTECTION"); 
            this.miOneTimeBackup.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_ONE_TIME_BACKUP"); 
            this.miRemoveProtection.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_REMOVE_BACKUP"); 
            this.miCopyDrive.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_COPY_DRIVE");
            this.miRecoverDrive.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RECOVER_DRIVE");
            this.miCustomizeStatusSetting.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
            this.miManageStorage.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
            this.miSaveAs.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_SAVE_AS");
            this.miForget.Text = VPro.GaldaLia.Resources.StringTable.GetString("MENU_FORGET_VOLUME");
        }

        public override VPro.GaldaLia.VProConnection Connection
		{
			set
			{
                // The base stores the connection first so the getter and Protector below reflect
                // the new value.
                base.Connection = value;
                if (_mDriveList != null)
                {
                    _mDriveList.Connection = Connection;
                }
                try
                {
                    if (Protector != null)
                    {
                        VProObj.AgentAbilities abilities = (VProObj.AgentAbilities)Protector.Abilities;

                        bool canCopy = false;
                        if (abilities != null)
                        {
                            // Copy is allowed if either the agent reports volume copy or the
                            // configuration forces it; abilities missing leaves it false.
                            canCopy = abilities.VolumeCopy | GaldaLiaConfig.AllowDriveCopy;
                        }
                        miCopyDrive.Enabled = _taskMenuItems[3].Enabled = canCopy;
                        VProUtils.ShowMenuItem(m_contextMenuStrip, miCopyDrive, miRemoveProtection, canCopy);
                        VProUtils.ShowMenuItem(_mMenuTasks, _taskMenuItems[3], _taskMenuItems[2], canCopy);

                        this.SetTaskVisible(AdvPageDrives.TASK_COPY_DRIVE, canCopy);
                        // Requests a refresh for the new connection; any exception in this block
                        // is swallowed and skips it.
                        VolumesChanged();
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
			}
		}


		public override void VolumesChanged()
		{
			// When shown and initialized, schedules an immediate refresh and clears both pending
			// flags, since one refill covers volumes and jobs alike.
			if(this.Initialized && Visible)
			{
				_mBUpdateList = true;
				_mBVolumesChanged= _mBJobsChanged =  false;
			}
			else
				_mBVolumesChanged = true;
		}

		public override void JobsChanged()
		{
			if(this.Initialized && Visible)
			{
				_mBUpdateList = true;
				_mBVolumesChanged= _mBJobsChanged =  false;
			}
			else
				_mBJobsChanged = true;
		}

		/// <summary>
		/// Columns are reinserted in a fixed order so column indices match _sortAscending and
		/// DriveItemComparer.
		/// </summary>
		private void AdvPageDrives_Load(object sender, System.EventArgs e)
		{
			m_listItems.Columns.Clear();
			m_listItems.Columns.Insert (0, m_colName);
			m_listItems.Columns.Insert (1, m_colProtection);
			m_listItems.Columns.Insert (2, m_colLastImage);
			m_listItems.Columns.Insert (3, m_colNextImage);
			m_listItems.Columns.Insert (4, m_colSize);
			m_listItems.Columns.Insert (5, m_colUsedSpace);
			_sortAscending = new bool[m_listItems.Columns.Count];
			for(int i=0; i<m_listItems.Columns.Count; i++)
				_sortAscending[i] = true;
			// Marks a pending fill so the first VisibleChanged while visible requests one.
			_mBVolumesChanged = true;

			Application.Idle +=new EventHandler(this.Application_Idle);
		}

		private void Application_Idle( object sender, System.EventArgs e )
		{
			// Stop then Start resets the countdown, e.g. three requests 100 ms apart give one tick
			// 250 ms after the last.
			if(this._mBUpdateList)
			{
				this._mBUpdateList = false;
				m_timerUpdate.Stop();
				m_timerUpdate.Start();
			}		
		}

		private void Update_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire once per request rather than every 250 ms.
			m_timerUpdate.Stop();
			this._mBUpdateList = false;
			Cursor= System.Windows.Forms.Cursors.WaitCursor;
			ShowItems();
			Cursor= System.Windows.Forms.Cursors.Default;
		}		
		
		private void AdvPageDrives_VisibleChanged(object sender, System.EventArgs e)
		{
			if(Visible)
			{
				// Either call clears both flags when visible, so only one is needed; jobs are
				// checked first.
				if(_mBJobsChanged)
					JobsChanged();
				else if(_mBVolumesChanged)
					VolumesChanged();
			}
		}

		private void m_listItems_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Uses the stored direction and then flips it. After the initial fill sets entry 0 to
			// false, the first click on the name column sorts descending and the next click sorts
			// ascending. Assigning the sorter makes the list re-sort.
			m_listItems.ListViewItemSorter = new DriveItemComparer(e.Column, _sortAscending[e.Column]);
			_sortAscending[e.Column] = !_sortAscending[e.Column]; 
		}

		private void m_listItems_Enter(object sender, System.EventArgs e)
		{
			// Selects the first row on focus entry when nothing is selected, so keyboard use
			// starts with a selection and the tasks get updated.
			if(m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
			{
				m_listItems.Items[0].Selected = true;
				m_listItems.Items[0].Focused = true;
			}
		}

		private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Must run before the checks below, since Remove protection reads the jobs list this
			// refills.
			_mDriveList.PopulateJobs();
			bool enRemoveProtection = false;
			bool enCopyDrive = false;
			bool enRecoverDrive = false;
			bool enCustomizeStatus = false;
			bool enForgetDrive = false;
			if(m_listItems.SelectedItems.Count > 0) 
			{
				// Every row is assumed to be a DriveItem; the cast fails otherwise.
				VProObj.Volume[] vols = new VProObj.Volume[m_listItems.SelectedItems.Count];
				for(int i=0; i<m_listItems.SelectedItems.Count; i++)
				{
					VProObj.Volume vol = ((DriveItem)m_listItems.SelectedItems[i]).Volume;
					// Forget is enabled only if every selected volume has the data-not-available
					// bit. For example, with two rows where only one has the bit, the result is
					// false.
					if(i == 0)
						enForgetDrive = ((vol.State & (uint)VProObj.VolumeState.vstsDATA_NOT_AVAILABLE)  != 0);
					else
						enForgetDrive = enForgetDrive && ((vol.State & (uint)VProObj.VolumeState.vstsDATA_NOT_AVAILABLE)  != 0);
					vols[i] = vol;
				}
				
				m_PropertyPage.Connection = this.m_Connection;
				m_PropertyPage.Volumes = vols;

				// The drive-specific tasks need exactly one selection; with several rows only
				// forget and the always-on tasks remain.
				if(m_listItems.SelectedItems.Count == 1)
				{
                    // Remove protection needs at least one listed job with an image job, and the
                    // drive must still have data available.
                    enRemoveProtection = _mJobsListView.Items.Cast<OtherJobItem>().Any(otherJobItem => otherJobItem.ImageJob != null) && !enForgetDrive;
					enCopyDrive = !enForgetDrive;
					enRecoverDrive = !enForgetDrive;
					enCustomizeStatus = true;
				}                
			} 
			else
			{
				// With no selection the details panel is cleared, and its connection is left as it
				// was.
				m_PropertyPage.Volumes = null;
			}

			this.SetTaskVisible(AdvPageDrives.TASK_ADD_PROTECTION, true);
			_taskMenuItems[0].Enabled = true;
			miAddProtection.Enabled = true;

			this.SetTaskVisible(AdvPageDrives.TASK_ONE_TIME_BACKUP, true);
			_taskMenuItems[1].Enabled = true;
			miOneTimeBackup.Enabled = true;

			this.SetTaskVisible(AdvPageDrives.TASK_REMOVE_PROTECTION, enRemoveProtection);
			_taskMenuItems[2].Enabled = enRemoveProtection;
			miRemoveProtection.Enabled = enRemoveProtection;

			this.SetTaskVisible(AdvPageDrives.TASK_COPY_DRIVE, enCopyDrive);
			_taskMenuItems[3].Enabled = enCopyDrive;
			miCopyDrive.Enabled = enCopyDrive;

			this.SetTaskVisible(AdvPageDrives.TASK_RECOVER_DRIVE, enRecoverDrive);
			_taskMenuItems[4].Enabled = enRecoverDrive;
			miRecoverDrive.Enabled = enRecoverDrive;

			this.SetTaskVisible(AdvPageDrives.TASK_CUSTOMIZE_STATUS_SETTING, enCustomizeStatus);
			_taskMenuItems[5].Enabled = enCustomizeStatus;
			miCustomizeStatusSetting.Enabled = enCustomizeStatus;

			this.SetTaskVisible(AdvPageDrives.TASK_MANAGE_STORAGE, true);
			_taskMenuItems[6].Enabled = true;
			miManageStorage.Enabled = true;

			this.SetTaskVisible(AdvPageDrives.TASK_DRIVES_FILE_SAVE, true);
			_taskMenuItems[7].Enabled = true;
			miSaveAs.Enabled = true;

			this.SetTaskVisible(AdvPageDrives.TASK_FORGET_DRIVE, enForgetDrive);
			_taskMenuItems[8].Enabled = enForgetDrive;
			miForget.Enabled = enForgetDrive;
		
			SetTaskVisible(AdvPageDrives.TASK_FORGET_DRIVE, enForgetDrive);
			// Forget is also shown or hidden in both menus, not only enabled.
			VProUtils.ShowMenuItem(m_contextMenuStrip, miForget, miSaveAs, enForgetDrive);
			VProUtils.ShowMenuItem(_mMenuTasks, _taskMenuItems[8], _taskMenuItems[7], enForgetDrive);
		}

		/// <summary>
		/// With no control access nothing happens. For exactly one selection with images, it
		/// restores directly from the newest image; otherwise it opens the restore wizard with the
		/// selected drives as destinations.
		/// </summary>
		public void OnRecoverDrive(object source, System.EventArgs e)
		{
			if(!UIMainUtils.CheckControlAccess(m_Connection, this._mForm))
			{
				return;
			}
			DateTime latestSnapshotTime = DateTime.MinValue;
			RestorePointItem latestRestorePointItem = null;
			VProObj.RestoreJob job = new VProObj.RestoreJob();
			try 
			{
				VProObj.Volume selVol = null;

				// build the array of destinations based on what is selected
				object[] destinations = new object[m_listItems.SelectedItems.Count];
				int i=0;
				foreach(DriveItem spe in m_listItems.SelectedItems) 
				{
					// Get the disk ID, which is the ID of the disk segment of this volume
					object[] segments = (object[])spe.Volume.Segments;
					// A volume with no segments throws here; the catch then skips the Destinations
					// assignment, and the wizard opens without destinations.
					destinations[i++] = ((VProObj.Segment)segments[0]).ID;
					selVol = spe.Volume;
				}
				job.Destinations = destinations;
				// if exactly one drive is selected, restore from its latest image
				if(i <= 1 && i == 1 && selVol != null)
				{
					foreach(VProObj.Image img in (Array)selVol.Images)
					{
						// The comparison is strict, so among equal timestamps the first image
						// wins, and images at DateTime.MinValue are never picked.
						if(img.Timestamp > latestSnapshotTime)
						{
							latestSnapshotTime = img.Timestamp;
							latestRestorePointItem = new RestorePointItem (this.m_Connection, selVol, img);
						}
					}

				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			if (latestRestorePointItem == null)
			{
				WizardRestoreVolume dlgWizard = new WizardRestoreVolume(this.Connection, job, false);
				// A wizard with no pages is not shown.
				if(dlgWizard.WizardPages.Length > 0)
					dlgWizard.ShowDialog(this);					
				else
					return;			
			}
			else
			{
				string title, error;
				title = string.Empty;
				error = string.Empty;
				// title and error are passed by reference, but their returned values are not read
				// here.
				latestRestorePointItem.Restore(m_Connection, this.ParentForm, true, ref title, ref error);
			}
		}

        public void OnCopyDrive(object sender, System.EventArgs e)
		{
			VProObj.CopyJob job = new VProObj.CopyJob();
			try { 
				// Only the first selected drive becomes the copy source; with no selection the
				// wizard gets an empty job.
				if(m_listItems.SelectedItems.Count > 0)
					job.SourceVolumeID = ((VProObj.IVolume)((DriveItem)m_listItems.SelectedItems[0]).Volume).ID;
			} 
			catch (Exception ex){ 
                ex.ToString();
			}

			VProUtils.ShowWizardCopyVolume(this.Connection, _mForm, job);
		}
		public void OnForget(object sender, System.EventArgs e)
		{
			if(this.Protector != null &&  m_listItems.SelectedItems.Count > 0)
			{
				string delMsg = Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME");
				// Builds the confirmation text as the drive-name heading followed by "-" and each
				// volume's display text, e.g. heading-C-D for two drives.
				delMsg = m_listItems.SelectedItems.Cast<DriveItem>().Select(dItem => dItem.Volume).Aggregate(delMsg, (current, vol) => current + "-" + VProUtils.GetVolumeDisplayText(vol));
				DialogResult result = AlertDialog.Show(Resources.StringTable.GetString("QUES_FORGET_VOLUME"), delMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if( result == DialogResult.Yes ) 
				{
					try 
					{
                        // The first failing ForgetVolume ends the loop, leaving later volumes
                        // unforgotten, and shows one error.
                        foreach (VProObj.Volume vol in m_listItems.SelectedItems.Cast<DriveItem>().Select(dItem => dItem.Volume))
                        {
                            this.Protector.ForgetVolume(((VProObj.IVolume)vol).ID);
                        }
						
					} 
					catch(Exception ex)
					{
						VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), new Result("ERR_GENERIC"), ex.Message, VProUtils.MessageFlags.Error);
					}
				}
			}
		}

        /// <summary>
        /// Restores the list background when the system colors change at run time.
        /// </summary>
        void OnSysColorsChanged(object snd, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            // Runs on any user preference change, not only color changes, and resets the
            // owner-drawn list to the current window color.
            m_listItems.BackColor = SystemColors.Window;
        }
        public void OnRemoveProtection(object sender, System.EventArgs e)
		{ 
            // Removing protection, adding protection and managing storage are all done by
            // DriveList on its current selection.
            _mDriveList.RemoveImageJob();
		}
	
		public void OnAddProtection(object sender, System.EventArgs e)
		{
			_mDriveList.CreateFullBackup();
		}

		public void OnOneTimeBackup(object sender, System.EventArgs e)
		{
			if(!UIMainUtils.CheckControlAccess(m_Connection, this._mForm))
			{
				return;
			}
			VProObj.ImageJob job = new VProObj.ImageJob();
			// With no selection the wizard opens with an empty image job; an error while
			// collecting IDs also leaves Volumes unset.
			if(m_listItems.SelectedItems.Count > 0)
			{
				try 
				{
					int i=0;
					object[] array = new object[m_listItems.SelectedItems.Count];

					foreach(DriveItem vi in m_listItems.SelectedItems) 
					{
						array[i++] = VPro.GaldaLia.VProUtils.GetVolumeID(vi.Volume);
					}
					job.Volumes = array;

				}
				catch(Exception ex)
				{
					ex.ToString();
				}
			}
			WizardCreateImage dlgWizard = new WizardCreateImage(m_Connection, job, true);
			dlgWizard.ShowDialog(this);
		}

		public void OnCustomizeStatusSetting(object sender, System.EventArgs e)
		{
			try
			{
				// Only a single selection is handled. After OK, the row's properties are
				// refreshed, and any exception is silently ignored.
				if(m_listItems.SelectedItems.Count == 1)
				{
					DriveItem vol = (DriveItem)m_listItems.SelectedItems[0];
					if (vol != null)
					{
						Form dlg = new DlgEditStatusLevel(m_Connection, vol.Volume.ID);
						dlg.ShowDialog(this);
						if(dlg.DialogResult == DialogResult.OK)
							vol.ShowProperties();
					}
				}
			}
			catch
			{}
		}

		public void OnManageStorage(object sender, System.EventArgs e)
		{
			_mDriveList.OptimizeStorage();
		}

		public void OnSaveFile(object sender, EventArgs e)
		{
			// Writes the visible rows of the drive list to a CSV file under a localized default
			// name.
			VProUtils.SaveListViewToCSV(_mForm, Resources.StringTable.GetString("TITLE_DRIVES_FILE_NAME"), m_listItems);
		}

		private void ShowItems()
		{
			// Refreshes are marshalled to the UI thread, because list views may only be changed
			// there.
			if(this.InvokeRequired)
			{
				Invoke(new System.Windows.Forms.MethodInvoker(this.ShowItems));
				return;
			}
			DateTime t0 = ProtectorUtils.OutputDebugInfo("AdvPageDrives ShowItems Start ");
			int nSelIndex = -1;
			bool bInitialFill = m_listItems.Items.Count == 0;
			// Returns before filling if the handle isn't created or there is no connection; this
			// also skips the end debug line.
			if(!this.Created | this.m_Connection == null)
				return;

			// A single selection's index is kept across the refill; an empty list picks row 0; a
			// multi-selection keeps nothing.
			if(m_listItems.SelectedItems.Count == 1)
				nSelIndex = m_listItems.SelectedItems[0].Index;
			else if(m_listItems.Items.Count == 0)
				nSelIndex = 0;

			_mDriveList.FillVolList(m_Connection.Volumes);
			try
			{
				if(nSelIndex >=0 && nSelIndex < m_listItems.Items.Count)
				{
					// On the first fill, e.g. three drives, rows are sorted by name ascending and
					// the first is selected; entry 0 is set to false so the next name-column click
					// reverses it.
					if(bInitialFill == true)
					{
						m_listItems.ListViewItemSorter = new DriveItemComparer(0, true);
						_sortAscending[0] = false;
					}
					m_listItems.Items[nSelIndex].Selected = true;
					m_listItems.Items[nSelIndex].Focused = true;
				}
				// Called directly so the task state updates even when the selection did not
				// change.
				m_listItems_SelectedIndexChanged (this, new EventArgs());
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			ProtectorUtils.OutputDebugInfo("AdvPageDrives ShowItems End ", t0);
		}

		public void UpdateVisibleDrives(bool showHiddenDrives)
		{			
			// ToggleShowAll flips the flag, so it is called only when the requested state differs.
			if(_mDriveList.ShowAll != showHiddenDrives)
			{
				_mDriveList.ToggleShowAll();
			}
		}

		#region Context Menu Items

		private void m_contextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			// Cancels the menu with no selection, since every task applies to selected rows.
			if( this.m_listItems.SelectedItems.Count < 1  )
			{
				e.Cancel = true;
			}
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches the static system-event handler attached in Init.
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= OnSysColorsChanged;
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
            this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.miAddProtection = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miOneTimeBackup = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miRemoveProtection = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miCopyDrive = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miRecoverDrive = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miCustomizeStatusSetting = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miManageStorage = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miSaveAs = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miForget = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.m_PropertyPage = new VPro.GaldaLia.UCtrlDriveDetails();
            this.m_tslDrives = new System.Windows.Forms.ToolStripLabel();
            this.m_tsDrives = new System.Windows.Forms.ToolStrip();
            this.m_listItems = new UI.Controls.SymListView();
            this.m_colName = new System.Windows.Forms.ColumnHeader();
            this.m_colProtection = new System.Windows.Forms.ColumnHeader();
            this.m_colLastImage = new System.Windows.Forms.ColumnHeader();
            this.m_colNextImage = new System.Windows.Forms.ColumnHeader();
            this.m_colSize = new System.Windows.Forms.ColumnHeader();
            this.m_colUsedSpace = new System.Windows.Forms.ColumnHeader();
            this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.m_contextMenuStrip.SuspendLayout();
            this.m_tsDrives.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAddProtection,
            this.miOneTimeBackup,
            this.miRemoveProtection,
            this.miCopyDrive,
            this.miRecoverDrive,
            this.miCustomizeStatusSetting,
            this.miManageStorage,
            this.miSaveAs,
            this.miForget});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(204, 202);
            this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenuStrip_Opening);
            // 
            // miAddProtection
            // 
            this.miAddProtection.Name = "miAddProtection";
            this.miAddProtection.Size = new System.Drawing.Size(203, 22);
            this.miAddProtection.Text = "*Add protection...";
            this.miAddProtection.Click += new System.EventHandler(this.OnAddProtection);
            // 
            // miOneTimeBackup
            // 
            this.miOneTimeBackup.Name = "miOneTimeBackup";
            this.miOneTimeBackup.Size = new System.Drawing.Size(203, 22);
            this.miOneTimeBackup.Text = "*One time backup...";
            this.miOneTimeBackup.Click += new System.EventHandler(this.OnOneTimeBackup);
            // 
            // miRemoveProtection
            // 
            this.miRemoveProtection.Name = "miRemoveProtection";
            this.miRemoveProtection.Size = new System.Drawing.Size(203, 22);
            this.miRemoveProtection.Text = "*Remove protection...";
            this.miRemoveProtection.Click += new System.EventHandler(this.OnRemoveProtection);
            // 
            // miCopyDrive
            // 
            this.miCopyDrive.Name = "miCopyDrive";
            this.miCopyDrive.Size = new System.Drawing.Size(203, 22);
            this.miCopyDrive.Text = "*Copy drive...";
            this.miCopyDrive.Click += new System.EventHandler(this.OnCopyDrive);
            // 
            // miRecoverDrive
            // 
            this.miRecoverDrive.Name = "miRecoverDrive";
            this.miRecoverDrive.Size = new System.Drawing.Size(203, 22);
            this.miRecoverDrive.Text = "*Recover drive...";
            this.miRecoverDrive.Click += new System.EventHandler(this.OnRecoverDrive);
            // 
            // miCustomizeStatusSetting
            // 
            this.miCustomizeStatusSetting.Name = "miCustomizeStatusSetting";
            this.miCustomizeStatusSetting.Size = new System.Drawing.Size(203, 22);
            this.miCustomizeStatusSetting.Text = "*Customize status setting...";
            this.miCustomizeStatusSetting.Click += new System.EventHandler(this.OnCustomizeStatusSetting);
            // 
            // miManageStorage
            // 
            this.miManageStorage.Name = "miManageStorage";
            this.miManageStorage.Size = new System.Drawing.Size(203, 22);
            this.miManageStorage.Text = "*Manage storage...";
            this.miManageStorage.Click += new System.EventHandler(this.OnManageStorage);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Size = new System.Drawing.Size(203, 22);
            this.miSaveAs.Text = "*Save As...";
            this.miSaveAs.Click += new System.EventHandler(this.OnSaveFile);
            // 
            // miForget
            // 
            this.miForget.Name = "miForget";
            this.miForget.Size = new System.Drawing.Size(203, 22);
            this.miForget.Text = "*Remove drive from list";
            this.miForget.Click += new System.EventHandler(this.OnForget);
            // 
            // m_PropertyPage
            // 
            this.m_PropertyPage.AutoScroll = true;
            this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PropertyPage.Location = new System.Drawing.Point(0, 445);
            this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
            this.m_PropertyPage.Name = "m_PropertyPage";
            this.m_PropertyPage.Size = new System.Drawing.Size(845, 200);
            this.m_PropertyPage.TabIndex = 4;
            this.m_PropertyPage.TabStop = false;
            this.m_PropertyPage.Volumes = null;
            // 
            // m_tslDrives
            // 
            this.m_tslDrives.AutoSize = false;
            this.m_tslDrives.Name = "m_tslDrives";
            this.m_tslDrives.Size = new System.Drawing.Size(150, 22);
            this.m_tslDrives.Text = "*Drives";
            this.m_tslDrives.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tsDrives
            // 
            this.m_tsDrives.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsDrives.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tslDrives});
            this.m_tsDrives.Location = new System.Drawing.Point(0, 0);
            this.m_tsDrives.Name = "m_tsDrives";
            this.m_tsDrives.Size = new System.Drawing.Size(845, 25);
            this.m_tsDrives.TabIndex = 0;
            this.m_tsDrives.Text = "toolStrip1";
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = global::VPro.GaldaLia.Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colProtection,
            this.m_colLastImage,
            this.m_colNextImage,
            this.m_colSize,
            this.m_colUsedSpace});
            this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_listItems.DescendingSortImage = global::VPro.GaldaLia.Properties.Resources.downtwistarrows16;
            this.m_listItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(0, 25);
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.OwnerDraw = true;
            this.m_listItems.Size = new System.Drawing.Size(845, 420);
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.TabIndex = 5;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            // 
            // m_colName
            // 
            this.m_colName.Text = "*Drive";
            this.m_colName.Width = 125;
            // 
            // m_colProtection
            // 
            this.m_colProtection.Text = "*Status";
            this.m_colProtection.Width = 150;
            // 
            // m_colLastImage
            // 
            this.m_colLastImage.Text = "*Last Backup";
            this.m_colLastImage.Width = 170;
            // 
            // m_colNextImage
            // 
            this.m_colNextImage.Text = "*Next Backup";
            this.m_colNextImage.Width = 130;
            // 
            // m_colSize
            // 
            this.m_colSize.Text = "*Drive Size";
            this.m_colSize.Width = 90;
            // 
            // m_colUsedSpace
            // 
            this.m_colUsedSpace.Text = "*Used Space";
            this.m_colUsedSpace.Width = 90;
            // 
            // m_timerUpdate
            // 
            this.m_timerUpdate.Interval = 250;
            this.m_timerUpdate.Tick += new System.EventHandler(this.Update_Tick);
            // 
            // AdvPageDrives
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_tsDrives);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageDrives";
            this.Size = new System.Drawing.Size(845, 645);
            this.Title = "Drives";
            this.VisibleChanged += new System.EventHandler(this.AdvPageDrives_VisibleChanged);
            this.Load += new System.EventHandler(this.AdvPageDrives_Load);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_tsDrives.ResumeLayout(false);
            this.m_tsDrives.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
