/*
 * Hosts the backup-jobs page: a sortable list of jobs on top and a job property page docked below.
 * A JobList object fills the list and carries out most job actions, and this page routes menu,
 * keyboard and double-click events to it. Each action exists in three parallel forms, kept in step
 * by index: a task in TaskGroup (tagged with its TASK_ index), a cloned menu item in
 * TaskMenuItems, and the original context-menu item. Refresh requests that arrive while the page
 * is hidden only set flags, and VisibleChanged replays them. Selection changes decide which
 * actions are visible and enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VProObj;
using Microsoft.Win32;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Security.Permissions;
using UI.Controls;

namespace VPro.GaldaLia
{
	public partial class AdvPageJobs : AdvPageBase
	{
		#region sort items
		/// <summary>
		/// One flag per column giving the direction of that column's next sort. It is created in
		/// Load and flipped after each header click.
		/// </summary>
		private bool[] _sortAscending;

		#endregion 

		/// <summary>
		/// Task indexes serve as positions in TaskMenuItems and as the Tag of the matching
		/// TaskGroup nodes. They run from 0 to 8 with no gaps, so every array slot is filled.
		/// </summary>
		public const int TASK_BACK_UP_NOW = 0;
		public const int TASK_BACK_UP_WITH_OPTIONS = 1;
		public const int TASK_EDIT_SCHEDULE = 2;
		public const int TASK_EDIT_SETTINGS = 3;

		public const int TASK_EDIT_OFFSITE = 4;

		public const int TASK_NEW_BACKUP = 5;
		public const int TASK_REMOVE_BACKUP = 6;
		public const int TASK_ENABLE_DISABLE_BACKUP = 7;
		public const int TASK_BACKUPS_FILE_SAVE = 8;


		/// <summary>
		/// The array length is taken from the highest index, here 8 + 1 = 9. A task added after
		/// TASK_BACKUPS_FILE_SAVE must also update this expression.
		/// </summary>
		public const int NUMBER_OF_TASKS = (TASK_BACKUPS_FILE_SAVE + 1);

		/// <summary>
		/// Values compared with OtherJobItem.iProtectionType. Only jobs of these two types can be
		/// run with options.
		/// </summary>
		private const int PROTECTION_TYPE_COMPRESSED_FS = 2;
		private const int PROTECTION_TYPE_SECTORBASE = 4;

		/// <summary>
		/// Owner form handed to JobList and to the CSV export. The parameterless constructor never
		/// assigns it, so there it stays null.
		/// </summary>
		readonly System.Windows.Forms.Form _mForm;
		/// <summary>
		/// Cloned copies of the context-menu items, indexed by the TASK_ constants. Every enable or
		/// visibility change is applied to the clone and to the original together.
		/// </summary>
		private ToolStripItem[] TaskMenuItems;
		private JobList _mJobList;
		/// <summary>
		/// Pending-refresh flags, set when a change notification arrives while the page is not both
		/// initialized and visible. A full jobs refresh clears both flags.
		/// </summary>
		private bool _mBVolumesChanged;
		private bool _mBJobsChanged;
		
		#region Constructors

		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public AdvPageJobs()
		{
			// A null connection makes the Connection setter skip the JobList sync, because the
			// connection check fails.
			init(null);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public AdvPageJobs(System.Windows.Forms.Form frm, VProConnection vProConn)
		{
			_mForm = frm;
			// The form must be stored before init, because init passes it to the JobList
			// constructor.
			init(vProConn);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand)]
		public void init(VProConnection vProConn)
		{
			// InitializeComponent has to run first, since every later step touches the
			// designer-created controls.
			InitializeComponent();
			LocalizeText();
			m_lblJobsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);
			
			// One clone per task slot, filled in the same order as the TASK_ constants.
			TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS];
			TaskMenuItems[TASK_BACK_UP_NOW] = miBackupNow.Clone();
			TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS] = miBackUpWithOptions.Clone();
			TaskMenuItems[TASK_EDIT_SCHEDULE] = miEditSchedule.Clone();
			TaskMenuItems[TASK_EDIT_SETTINGS] = miEditSettings.Clone();
			TaskMenuItems[TASK_EDIT_OFFSITE] = miEditOffsite.Clone();
			TaskMenuItems[TASK_NEW_BACKUP] = miDefineNewBackup.Clone();
			TaskMenuItems[TASK_REMOVE_BACKUP] = miRemoveBackup.Clone();
			TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP] = miEnableBackup.Clone();
			TaskMenuItems[TASK_BACKUPS_FILE_SAVE] = miSaveAs.Clone();
			
			// At this point _mJobList is still null, so the setter only updates the property page
			// and the base class. The JobList receives the connection through its constructor on
			// the next line instead.
			Connection = vProConn;
			_mJobList = new JobList(_mForm, vProConn, m_listItems);
			// Selection changes raised by the JobList go through the same handler as the list
			// view's own selection event.
			_mJobList.selectedIndexChanged +=  new EventHandler(m_listItems_SelectedIndexChanged);


			
			m_listItems.SmallImageList = ImageService.PrimaryImageList16;

			// Multicast handlers run in the order they were added, so the shared list-view key
			// handling runs before this page's Return handling.
			m_listItems.KeyDown += new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);
			m_listItems.KeyDown += new KeyEventHandler(OnKeyDown);
			m_listItems.DoubleClick += new EventHandler(OnDoubleClickItem);
			// SystemEvents is static and would keep this page reachable, so Dispose removes this
			// subscription.
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += new Microsoft.Win32.UserPreferenceChangedEventHandler(OnSysColorsChanged);
		}

		/// <summary>
		/// Replaces the designer texts with string-table entries. The page title and the toolbar
		/// label share the HEADER_BACKUPS key.
		/// </summary>
		public void LocalizeText()
		{
			Title = Resources.StringTable.GetString("HEADER_BACKUPS");
			m_lblJobsTitle.Text = Resources.StringTable.GetString("HEADER_BACKUPS");
			m_colName.Text = Resources.StringTable.GetString("COL_NAME");
			m_colDrives.Text = Resources.StringTable.GetString("COL_DRIVES");
			m_colDestination.Text = Resources.StringTable.GetString("COL_DESTINATION");
			m_colLastRun.Text = Resources.StringTable.GetString("COL_LAST_RUN");
			m_colNextRun.Text = Resources.StringTable.GetString("COL_NEXT_RUN");
			m_colOffsite.Text = Resources.StringTable.GetString("COL_OFFSITE");
			miBackupNow.Text = Resources.StringTable.GetString("ADV_MENU_BACK_UP_NOW");
			miBackUpWithOptions.Text = Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
			miEditSchedule.Text = Resources.StringTable.GetString("ADV_MENU_EDIT_SCHEDULE");
			miEditSettings.Text = Resources.StringTable.GetString("ADV_MENU_EDIT_SETTINGS");
			miEditOffsite.Text = Resources.StringTable.GetString("MENU_MODIFY_OFFSITE");
			miDefineNewBackup.Text = Resources.StringTable.GetString("ADV_MENU_DEFINE_NEW_BACKUP");
			miRemoveBackup.Text = Resources.StringTable.GetString("ADV_MENU_REMOVE_BACKUP");
			miEnableBackup.Text = Resources.StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
			miSaveAs.Text = Resources.StringTable.GetString("ADV_MENU_SAVE_AS");
		}
		#endregion Constructors

		#region Public properties

		/// <summary>
		/// Only the setter is overridden, so reads go to the base getter. The property page gets
		/// the value before the base class. The job list is synced only when both the connection
		/// and _mJobList exist, and then a jobs refresh is requested, which may be deferred.
		/// </summary>
		public override VProConnection Connection
		{
			set
			{
				m_PropertyPage.Connection = value;
				base.Connection = value;
				if (Connection != null && _mJobList != null)
				{
					_mJobList.Connection = Connection;
					JobsChanged();
					m_PropertyPage.Volumes = Connection.Volumes;
				}
			}
		}

		#endregion Public properties

		#region Public methods

		/// <summary>
		/// Rebuilds the list through AddItemsToLists(null) when the page can show it. Because the
		/// rebuild clears the volume flag as well, any pending volume update is folded into it.
		/// </summary>
		public override void JobsChanged()
		{
			if (Initialized && Visible)
			{
				// The returned start time is passed to the closing debug call.
				DateTime start = ProtectorUtils.OutputDebugInfo("AdvPageJobs JobsChanged Start");
				Cursor = Cursors.WaitCursor;
				_mBJobsChanged = false;
				_mBVolumesChanged = false;
				_mJobList.AddItemsToLists(null);
				Cursor = Cursors.Default;
				ProtectorUtils.OutputDebugInfo("AdvPageJobs ShowItems End", start);
				return;
			}
			// The function will be called again when the tab becomes visible
			_mBJobsChanged = true;
		}

		/// <summary>
		/// Does a lighter UpdateItems on the existing rows instead of a rebuild. When the page is
		/// hidden, the work is deferred through the flag.
		/// </summary>
		public override void VolumesChanged()
		{
			if (Initialized && Visible)
			{
				DateTime start = ProtectorUtils.OutputDebugInfo("AdvPageJobs VolumesChanged Start");
				Cursor = Cursors.WaitCursor;
				_mBVolumesChanged = false;
				_mJobList.UpdateItems();
				Cursor = Cursors.Default;
				ProtectorUtils.OutputDebugInfo("AdvPageJobs VolumesChanged End", start);
				return;
			}
			// When the tab is loaded for the first time and volume have already changed
			// Delayed execution until the tab is needed.
			_mBVolumesChanged = true;
		}

		#endregion Public methods

		#region Private methods

		/// <summary>
		/// Re-inserts the six columns at fixed positions 0 to 5, the same order the sort comparer's
		/// column index refers to. Every flag starts true, so the first click on any column sorts
		/// ascending. Setting the jobs flag makes the first time the page becomes visible fill the
		/// list.
		/// </summary>
		private void AdvPageJobs_Load(object sender, System.EventArgs e)
		{
			m_listItems.Columns.Clear();
			m_listItems.Columns.Insert(0, m_colName);
			m_listItems.Columns.Insert(1, m_colDrives);
			m_listItems.Columns.Insert(2, m_colDestination);
			m_listItems.Columns.Insert(3, m_colLastRun);
			m_listItems.Columns.Insert(4, m_colNextRun);
			m_listItems.Columns.Insert(5, m_colOffsite);			
			_sortAscending = new bool[m_listItems.Columns.Count];
			for (int i = 0; i < m_listItems.Columns.Count; i++)
			{
				_sortAscending[i] = true;
			}	
			_mBJobsChanged = true;
		}
		/// <summary>
		/// Replays deferred work. A pending jobs refresh wins over a volume update, because
		/// JobsChanged clears both flags.
		/// </summary>
		private void AdvPageJobs_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible) 
			{
				if (_mBJobsChanged)
				{
					JobsChanged();
				}
				else
				if (_mBVolumesChanged)
				{
					VolumesChanged();
				}
			}
		}

		/// <summary>
		/// The comparer takes the current flag, and then the flag is flipped. For example, the
		/// first click on column 3 sorts ascending and stores false, so the second click sorts
		/// descending. Each column keeps its own direction, and assigning the sorter re-sorts the
		/// list.
		/// </summary>
		private void m_listItems_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			this.m_listItems.ListViewItemSorter = new OtherJobItemComparer(e.Column, _sortAscending[e.Column]);
			_sortAscending[e.Column] = !_sortAscending[e.Column];
		}

		private void m_listItems_Enter(object sender, System.EventArgs e)
		{
			/// if an item was not selected when we enter the listview, select the first item in the list
			if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
			{
				m_listItems.Items[0].Selected = true;
				m_listItems.Items[0].Focused = true;
			}
		}

		/// <summary>
		/// Does nothing when the control-access check fails.
		/// </summary>
		public void m_BackupNowContextMenuItem_Click(object sender, System.EventArgs e)
		{
			if (!UIMainUtils.CheckControlAccess(m_Connection, ParentForm, true))
				return;

			_mJobList.BackupNow();
		}

		/// <summary>
		/// Acts only when the access check passes and exactly one row is selected. The dialog opens
		/// only for an OtherJobItem with one of the two protection types; any other selection
		/// returns silently. Any exception is reported as ERR_STARTING_IMAGEJOB together with the
		/// exception message.
		/// </summary>
		public void miBackUpWithOptions_Click(object sender, System.EventArgs e)
		{
			if (!UIMainUtils.CheckControlAccess(m_Connection, ParentForm, true))
				return;

			try
			{
				if (m_listItems.SelectedItems.Count != 1)
					return;

				OtherJobItem jobItem = m_listItems.SelectedItems[0] as OtherJobItem;
				if (jobItem != null
					&& ( jobItem.iProtectionType == PROTECTION_TYPE_COMPRESSED_FS 
						|| jobItem.iProtectionType == PROTECTION_TYPE_SECTORBASE))
				{
					DlgImgJobType dlg = new DlgImgJobType(this.m_Connection, jobItem.ImageJob);
					dlg.ShowDialog();
				}
			} 
			catch ( System.Exception ex )
			{
				Result result = new Result("ERR_STARTING_IMAGEJOB");
			VProUtils.ShowErrorMessage( this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// These handlers go straight to the JobList, which was given m_listItems in init.
		/// </summary>
		public void m_ChangeScheduleMenuItem_Click(object sender, System.EventArgs e)
		{
			_mJobList.ChangeSchedule();
		}

		public void m_EditJobMenuItem_Click(object sender, System.EventArgs e)
		{
			_mJobList.EditImageJob();
		}

		public void m_EditOffsiteMenuItem_Click(object sender, System.EventArgs e)
		{
			_mJobList.EditOffsite();
		}

		public void m_DeleteJobMenuItem_Click(object sender, System.EventArgs e)
		{
			_mJobList.RemoveImageJob();
		}

		public void m_CreateJobMenuItem_Click(object sender, System.EventArgs e)
		{
			_mJobList.CreateFullBackup();
		}

		/// <summary>
		/// Toggles each selected job according to its own state, so in a mixed selection every job
		/// flips. A locked or managed job, or any failure, stops the loop, and jobs already toggled
		/// stay changed. A selected row that is not an OtherJobItem fails the foreach cast and
		/// lands in the outer catch.
		/// </summary>
		public void m_DisableContextMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (m_listItems.SelectedItems.Count > 0)
                {
                    foreach (OtherJobItem jobItem in m_listItems.SelectedItems)
                    {
						if (VProUtils.IsJobLockedOrManaged(this, Resources.StringTable.GetString("HEADER_BACKUPS"), m_Connection, jobItem.ImageJob))
                            return;
                        try
                        {
                            if (jobItem.bEnabled == false)
                                Protector.EnableImageJob(jobItem.ImageJob.ID);
                            else
                                Protector.DisableImageJob(jobItem.ImageJob.ID);
                        }
                        catch (System.UnauthorizedAccessException ex)
                        {
                            Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                        catch (System.Exception ex)
                        {
                            Result result = jobItem.bEnabled ? new Result("ERR_DISABLING_IMAGEJOB") : new Result("ERR_ENABLING_IMAGEJOB");
								VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                    }
                }

			}
			catch ( System.Exception ex )
			{
				Result result = new Result("ERR_EDITING_IMAGEJOB");
				VProUtils.ShowErrorMessage( this.Handle, this.Text, result,ex.Message,VProUtils.MessageFlags.Error);
			}
		}

		/// <summary>
		/// Sets the action state for the single or empty selection cases. Scheduling and offsite
		/// items are gated by licensing and only get their Visible property changed. With enabled
		/// false, the &amp;&amp; short-circuits, so no LicensingAbilities object is created. The
		/// later offsite call using offsiteAvailable decides where that task's visibility ends up.
		/// </summary>
		private void SetTaskItemsEnabled(bool enabled)
		{
			bool schedulingAvailable = enabled && new LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
			bool offsiteAvailable = enabled && new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;

			// in some cases these settings can only be changed in certain licensing situations
			SetTaskVisible(TASK_BACK_UP_NOW, enabled);
			TaskMenuItems[TASK_BACK_UP_NOW].Enabled = enabled;
			miBackupNow.Enabled = enabled;
			SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, enabled);
			TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = enabled;
			miBackUpWithOptions.Enabled = enabled;
			SetTaskVisible(TASK_EDIT_SCHEDULE, schedulingAvailable);
			TaskMenuItems[TASK_EDIT_SCHEDULE].Visible = schedulingAvailable;
			miEditSchedule.Visible = schedulingAvailable;
			SetTaskVisible(TASK_EDIT_SETTINGS, enabled);
			TaskMenuItems[TASK_EDIT_SETTINGS].Enabled = enabled;
			miEditSettings.Enabled = enabled;
			SetTaskVisible(TASK_EDIT_OFFSITE, enabled);
			TaskMenuItems[TASK_EDIT_OFFSITE].Enabled = enabled;
			miEditOffsite.Enabled = enabled;
			SetTaskVisible(TASK_EDIT_OFFSITE, offsiteAvailable);
			TaskMenuItems[TASK_EDIT_OFFSITE].Visible = offsiteAvailable;
			miEditOffsite.Visible = offsiteAvailable;
			SetTaskVisible(TASK_REMOVE_BACKUP, enabled);
			TaskMenuItems[TASK_REMOVE_BACKUP].Enabled = enabled;
			miRemoveBackup.Enabled = enabled;
			SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, enabled);
			TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Enabled = enabled;
			miEnableBackup.Enabled = enabled;
			// these are always enable
			SetTaskVisible(TASK_NEW_BACKUP, true);
			TaskMenuItems[TASK_NEW_BACKUP].Enabled = true;
			miDefineNewBackup.Enabled = true;
			SetTaskVisible(TASK_BACKUPS_FILE_SAVE, true);
			TaskMenuItems[TASK_BACKUPS_FILE_SAVE].Enabled = true;
			miSaveAs.Enabled = true;
		}

		/// <summary>
		/// With no TaskGroup nothing is updated, including the context menu. Otherwise there are
		/// three cases: no selection disables everything except new backup and save, several rows
		/// are handled in the else-if branch, and one row is handled in the final else branch.
		/// </summary>
		private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (TaskGroup == null)
			{
				return;
			}
			if (m_listItems.SelectedItems.Count > 0)
			{
				BackupNowItem jobItem = (BackupNowItem)m_listItems.SelectedItems[0];
				if (jobItem != null)
					SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, (jobItem.ImageJob.Enabled));
			}

			// no items are selected
			if (m_listItems.SelectedItems.Count == 0)
			{
				SetTaskItemsEnabled(false);

				// no selected image job, we disable the property page
				m_PropertyPage.JobItem = null;
			}
			// more than one item is selected
			else if ( m_listItems.SelectedItems.Count > 1 )
			{
				// start by disabling everything
				SetTaskItemsEnabled(false);

				// see what the situation is
				bool bDisabled = false;
				// Several rows: Back up now needs every job enabled and valid. Enable/disable is
				// offered only when all selected jobs share one state. For example, two enabled
				// valid jobs turn on both actions, while one enabled and one disabled job leave
				// both off.
				bool bEnabled = false;
				bool bJobInvalid = false;
				foreach (OtherJobItem jobItem in m_listItems.SelectedItems)
				{
					if (!jobItem.bJobValid)
					{
						bJobInvalid = true;
					}
					if (jobItem.bEnabled == false)
					{
						bDisabled = true;
					}
					else
					{
						bEnabled = true;
					}
				}

				if (bDisabled == false)
				{
					if (!bJobInvalid)
					{
						SetTaskVisible(TASK_BACK_UP_NOW, true);
						TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
						miBackupNow.Enabled = true;
					}
					else
					{
						SetTaskVisible(TASK_BACK_UP_NOW, false);
						TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
						miBackupNow.Enabled = false;
					}
				}

				// these are always enable
				SetTaskVisible(TASK_NEW_BACKUP, true);
				TaskMenuItems[TASK_NEW_BACKUP].Enabled = true;
				miDefineNewBackup.Enabled = true;

				// mixed or disabled
				SetTaskVisible(TASK_REMOVE_BACKUP, true);
				TaskMenuItems[TASK_REMOVE_BACKUP].Enabled = true;
				miRemoveBackup.Enabled = true;

				// clear the property page
				m_PropertyPage.JobItem = null;


				if (bDisabled == false  || bEnabled == false)
				{
					SetTaskVisible(TASK_ENABLE_DISABLE_BACKUP, true);
					TaskMenuItems[TASK_ENABLE_DISABLE_BACKUP].Enabled = true;
					miEnableBackup.Enabled = true;
				}
			}
			// this is the case where one image job is selected
			else
			{
				// enable everything on the task list and put us into the correct state based on local or online
				SetTaskItemsEnabled(true);
				// Single row: a disabled job offers Enable and blocks both run actions. An enabled
				// job offers Disable, can run only if valid, and can run with options only if its
				// protection type is 2 or 4. If the row is not an OtherJobItem, jobItem is null
				// and the property page is cleared.
				OtherJobItem jobItem = m_listItems.SelectedItems[0] as OtherJobItem;

				if (jobItem != null && jobItem.bEnabled == false)
				{

					SetEnabledDisabledTaskText(false);
					SetTaskVisible(TASK_BACK_UP_NOW, false);
					TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
					miBackupNow.Enabled = false;
					SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, false);
					TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = false;
					miBackUpWithOptions.Enabled = false;
				}
				else 
				{
					SetEnabledDisabledTaskText(true);
					SetTaskVisible(TASK_BACK_UP_NOW, true);
					TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
					if (jobItem != null && jobItem.bJobValid == false)
					{
						SetTaskVisible(TASK_BACK_UP_NOW, false);
						TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
						miBackupNow.Enabled = false;
					}
					else
					{
						SetTaskVisible(TASK_BACK_UP_NOW, true);
						TaskMenuItems[TASK_BACK_UP_NOW].Enabled = true;
						miBackupNow.Enabled = true;
					}
					if (jobItem != null)
						miBackUpWithOptions.Enabled = jobItem.bJobValid && (jobItem.iProtectionType == PROTECTION_TYPE_COMPRESSED_FS
							|| jobItem.iProtectionType == PROTECTION_TYPE_SECTORBASE);
					SetTaskVisible(TASK_BACK_UP_WITH_OPTIONS, miBackUpWithOptions.Enabled);
					TaskMenuItems[TASK_BACK_UP_WITH_OPTIONS].Enabled = miBackUpWithOptions.Enabled;
				}

				bool bEnableOffsite = true;

				// ESX jobs never get the offsite action. On a remote connection they also lose
				// run, settings and schedule.
				if (jobItem != null && jobItem.ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_ESX)
				{
					bEnableOffsite = false;
					if (!m_Connection.IsLocalComputer)
					{
						// remote connection - disable VMware job
						SetTaskVisible(TASK_BACK_UP_NOW, false);
						TaskMenuItems[TASK_BACK_UP_NOW].Enabled = false;
						miBackupNow.Enabled = false;
						SetTaskVisible(TASK_EDIT_SETTINGS, false);
						TaskMenuItems[TASK_EDIT_SETTINGS].Enabled = false;
						miEditSettings.Enabled = false;
						SetTaskVisible(TASK_EDIT_SCHEDULE, false);
						TaskMenuItems[TASK_EDIT_SCHEDULE].Enabled = false;
						miEditSchedule.Enabled = false;
					}
				}
				SetTaskVisible(TASK_EDIT_OFFSITE, bEnableOffsite);
				TaskMenuItems[TASK_EDIT_OFFSITE].Enabled = bEnableOffsite;
				miEditOffsite.Enabled = bEnableOffsite;

				m_PropertyPage.JobItem = jobItem;
			}
		}

		/// <summary>
		/// Here enabled means the job is currently enabled, so the offered action is disable. The
		/// Where clause unboxes every node's Tag to int, so each TaskGroup node needs an int Tag.
		/// </summary>
		private void SetEnabledDisabledTaskText(bool enabled)
		{ 
			if(TaskGroup != null )
			{
				foreach (PelvetroSidebarItem item in TaskGroup.Nodes.Cast<PelvetroSidebarItem>().Where(ssi => (int)ssi.Tag == TASK_ENABLE_DISABLE_BACKUP))
				{
					item.Text = Resources.StringTable.GetString(enabled ? "ADV_TASK_DISABLE_BACKUP" : "ADV_TASK_ENABLE_BACKUP");
				}
			}
            if (enabled)
            {
                TaskMenuItems[AdvPageJobs.TASK_ENABLE_DISABLE_BACKUP].Text = Resources.StringTable.GetString("ADV_MENU_DISABLE_BACKUP");
                miEnableBackup.Text = Resources.StringTable.GetString("ADV_MENU_DISABLE_BACKUP");
            }
            else
            {
                TaskMenuItems[AdvPageJobs.TASK_ENABLE_DISABLE_BACKUP].Text = Resources.StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
                miEnableBackup.Text = Resources.StringTable.GetString("ADV_MENU_ENABLE_BACKUP");
            }
		}

		/// <summary>
		/// Runs on any user-preference change and re-reads the current system window colour.
		/// </summary>
		private void OnSysColorsChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			m_listItems.BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Uses the first selected row. Remote ESX jobs are not opened, matching the settings item
		/// that the selection handler disables for them.
		/// </summary>
		private void OnDoubleClickItem(object sender, System.EventArgs e)
		{
			OtherJobItem item = m_listItems.SelectedItems[0] as OtherJobItem;
			if (item != null && item.ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_ESX
				&& m_Connection != null
				&& !m_Connection.IsLocalComputer)
			{
				// VMWare job that is running on a different machine - don't allow
				return;
			}
			_mJobList.EditImageJob();
		}

		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// Return opens the job editor, the same as a double click.
			if (e.KeyData == Keys.Return)
			{
				_mJobList.EditImageJob();
			}

		}

		public void OnSaveFile(object sender, System.EventArgs e)
		{
			// Writes the list view's rows to CSV under a localized default file name, with _mForm
			// as owner.
			VProUtils.SaveListViewToCSV(_mForm, Resources.StringTable.GetString("TITLE_BACKUPS_FILE_NAME"), m_listItems);
		}

		#endregion Private methods
	}
}
