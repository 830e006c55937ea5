/*
 * Shows a backup history list in a WinForms page and offers a set of task menu items for the
 * selected entry. Each constructor calls init, which builds the controls, localizes text and fills
 * TaskMenuItems with clones of the context-menu items. init records each clone's slot in a TASK_*
 * field, then gives the list view to a HistoryList, which loads entries and runs the recover,
 * explore and restore actions. Setting Connection or calling VolumesChanged reloads the list only
 * while the page is initialized and visible; otherwise a flag defers the reload until the page
 * becomes visible. Selecting an entry fills the details pane and enables tasks based on the
 * entry's kind, its image state and whether the connection is local.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.ComponentModel;
using UI.Controls;
using VPro.GaldaLia.Properties;

namespace VPro.GaldaLia 
{
	public class AdvPageHistory : AdvPageBase
	{
		private HistoryList m_HistList = null;

        /// <summary>
        /// Size of TaskMenuItems when the conversion task is shown; init uses one slot fewer when
        /// it is hidden.
        /// </summary>
        public const int NUMBER_OF_TASKS = 7;

        /// <summary>
        /// Slot indexes into TaskMenuItems, set by init in order. TASK_CONVERT_VIRTUAL_DISK stays
        /// -1 when conversion is hidden, so comparisons against it match no slot.
        /// </summary>
        public int TASK_RECOVER_DRIVE   = -1;
		public int TASK_RECOVER_FILES   = -1;
 		public int TASK_EXPLORE         = -1;
		public int TASK_ARCHIVE         = -1;
        public int TASK_CONVERT_VIRTUAL_DISK = -1;
		public int TASK_MANAGE_STORAGE    = -1;
        public int TASK_HISTORY_FILE_SAVE = -1;

        private System.Windows.Forms.Form m_Form;
		/// <summary>
		/// Clones of the context-menu items, stored at the TASK_* indexes; their Enabled state is
		/// kept in step with the originals by SetTaskItemsEnabled.
		/// </summary>
		public System.Windows.Forms.ToolStripItem[] TaskMenuItems;
        /// <summary>
        /// Static, so all instances share it, and the most recent init call decides its value.
        /// </summary>
        private static bool m_bShowP2VConversion;

        /// <summary>
        /// Current sort column and direction, handed to a new RestorePointHistoryItemComparer
        /// whenever either one changes.
        /// </summary>
        int m_iCurrentSortColumn = 0;
        bool m_bCurrentSortAscending = true;

        /// <summary>
        /// Optional callback that receives status text from HistoryList; it may stay null.
        /// </summary>
        public SetStatusBarText setStatusBarText;

        private System.ComponentModel.IContainer components;
        private UCtrlHistDetails m_PropertyPage;
        private System.Windows.Forms.ToolStrip m_tsHistory;
        private System.Windows.Forms.ToolStripLabel m_lblHistoryTitle;
        public PelvetroContextMenuStrip m_contextMenuStrip;
        private UCtrlToolStripMenuItem miRecoverDrive;
        private UCtrlToolStripMenuItem miRecoverFiles;
        private UCtrlToolStripMenuItem miExplore;
        private UCtrlToolStripMenuItem miArchive;
        private UCtrlToolStripMenuItem miConvertVirtualDisk;
        private UCtrlToolStripMenuItem miManageStorage;
        private UCtrlToolStripMenuItem miSaveHistoryFile;
        private System.Windows.Forms.ColumnHeader m_colDate;
        private System.Windows.Forms.ColumnHeader m_colContents;
        private System.Windows.Forms.ColumnHeader m_colSize;
        private System.Windows.Forms.ColumnHeader m_colStatus;
        private System.Windows.Forms.ColumnHeader m_colType;
        private System.Windows.Forms.ColumnHeader m_colLocation;
        private SymListView m_listItems;

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		public AdvPageHistory()
		{
            // With no form and no connection, m_Form stays null and HistoryList is built with null
            // for both.
            init(null, false);			
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public AdvPageHistory(System.Windows.Forms.Form frm, VProConnection vProConn)
		{
			m_Form = frm;
            init(vProConn, false);		
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
        public AdvPageHistory(System.Windows.Forms.Form frm, VProConnection vProConn, bool calledFromManager)
        {
            m_Form = frm;
            init(vProConn, calledFromManager);
        }

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand)]
		public void init(VProConnection vProConn, bool calledFromManager)
		{
			// Must run first because every following line uses controls that it creates.
			InitializeComponent();

            m_lblHistoryTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);
			
			// Localize "Backup History".
			LocalizeText();

            // The P2V conversion feature is unsupported with Virtual Protect Manager
            if (calledFromManager)
            {
                m_bShowP2VConversion = false;
            }
            else
            {
                m_bShowP2VConversion = GaldaLiaConfig.AllowPhysicalToVirtual;
            }

            // Create the menu items now based on dynamic criteria.
            if (m_bShowP2VConversion)
            {
                // With conversion shown, the array has 7 slots: drive 0, files 1, explore 2,
                // archive 3, convert 4, storage 5, save 6. Without it, there are 6 slots: storage
                // 4 and save 5.
                TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS];
            }
            else
            {
                TaskMenuItems = new ToolStripItem[NUMBER_OF_TASKS - 1];
            }
            
            // Running slot counter; each task takes the next value, so the indexes never leave a
            // gap.
            int item = 0;

            TASK_RECOVER_DRIVE = item++;
			TaskMenuItems[TASK_RECOVER_DRIVE] = miRecoverDrive.Clone();

   			TASK_RECOVER_FILES = item++;
			TaskMenuItems[TASK_RECOVER_FILES] = miRecoverFiles.Clone();

 			TASK_EXPLORE = item++;
			TaskMenuItems[TASK_EXPLORE] = miExplore.Clone();

            TASK_ARCHIVE = item++;
            TaskMenuItems[TASK_ARCHIVE] = miArchive.Clone();

            if (m_bShowP2VConversion)
            {
                TASK_CONVERT_VIRTUAL_DISK = item++;
                TaskMenuItems[TASK_CONVERT_VIRTUAL_DISK] = miConvertVirtualDisk.Clone();
            }
            else
            {
                // Even though this doesn't really happen, we should handle the case
                // where someone is creating a context menu based off of a non-null
                // ToolStrip manager.
                VProUtils.ShowMenuItem(m_contextMenuStrip, miConvertVirtualDisk, null, false);
            }

            TASK_MANAGE_STORAGE = item++;
			TaskMenuItems[TASK_MANAGE_STORAGE] = miManageStorage.Clone();

            TASK_HISTORY_FILE_SAVE = item++;
            TaskMenuItems[TASK_HISTORY_FILE_SAVE] = miSaveHistoryFile.Clone();

			// Store the pointer to the VProConnection object
			Connection = vProConn;

			// When the Connection setter above runs, m_HistList is still null, so HistoryList
			// receives the connection here through its constructor instead.
			m_HistList = new HistoryList(m_Form, vProConn, m_listItems);
            m_HistList.setStatusBarText = new SetStatusBarText(SetStatusBarText);
			// HistoryList can raise its own selection event, which runs the same handler as the
			// list view's SelectedIndexChanged.
			m_HistList.selectedIndexChanged += new EventHandler(m_listItems_SelectedIndexChanged);
			
			// Add the event handler for the special listview keyboard handling
			m_listItems.KeyDown += new KeyEventHandler(SpecialListViewHandlers.OnKeyDown);

            // SystemEvents is static and keeps a reference to this page until Dispose removes the
            // handler.
            SystemEvents.UserPreferenceChanged += OnSysColorsChanged;
        }

        public void LocalizeText()
        {
            // The page title and the toolbar label show the same localized header.
            Title = Resources.StringTable.GetString("HEADER_HISTORY");

            m_lblHistoryTitle.Text = Resources.StringTable.GetString("HEADER_HISTORY");

            m_colDate.Text = Resources.StringTable.GetString("COL_IMAGES_DATE");
            m_colContents.Text = Resources.StringTable.GetString("UIM_COL_RESTORE_POINT_CONTENTS");
            m_colSize.Text = Resources.StringTable.GetString("COL_SIZE");
            m_colStatus.Text = Resources.StringTable.GetString("COL_STATUS");
            m_colType.Text = Resources.StringTable.GetString("COL_TYPE");
            m_colLocation.Text = Resources.StringTable.GetString("UIM_COL_FOLDER");

            miRecoverDrive.Text = Resources.StringTable.GetString("ADV_MENU_RECOVER_DRIVE");
            miRecoverFiles.Text = Resources.StringTable.GetString("ADV_MENU_RECOVER_FF");
            miExplore.Text = Resources.StringTable.GetString("ADV_MENU_EXPLORE");
            miArchive.Text = Resources.StringTable.GetString("ADV_MENU_ARCHIVE");
            miConvertVirtualDisk.Text = Resources.StringTable.GetString("ADV_MENU_CONVERT");
            miManageStorage.Text = Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
            miSaveHistoryFile.Text = Resources.StringTable.GetString("ADV_MENU_SAVE_HISTORY_FILE");
        }

        /// <summary>
        /// If the vProConnection object has changed, the list needs to be refreshed
        /// </summary>
        public override VProConnection Connection 
		{
			// Sets the base connection first, so m_HistList and the Protector check both see the
			// new value.
			set
			{
				base.Connection = value;
				if (m_HistList != null)
				{
					m_HistList.Connection = base.Connection;
				}

				//if the protect object is NULL, do not refresh the list yet, it must be unitialized
				if (Protector != null)
				{
					bool bIsLocal = Connection.IsLocalComputer;

					// Reloads now or marks the list stale, depending on visibility.
					VolumesChanged();
				}
			}
		}


        /// <summary>
        /// True when a reload was skipped or is pending; the next VisibleChanged acts on it.
        /// </summary>
        bool m_bVolumesChanged = false;

        public override void VolumesChanged()
        {
            // For example, when a connection change arrives while the page is hidden, the flag is
            // set; when the page is later shown, AdvPageHistory_VisibleChanged calls back here and
            // the list loads.
            if (Initialized && Visible)
            {
                this.Cursor = Cursors.WaitCursor;
                m_bVolumesChanged = false;
                ShowItems();
                this.Cursor = Cursors.Default;
            }
            else
            {
                m_bVolumesChanged = true;
            }
        }

		public SymListView ListView
		{
			get
			{
				return m_listItems;
			}
		}

        private void AdvPageHistory_Load(object sender, EventArgs e)
        {
            // Columns are cleared and reinserted at indexes 0 to 5 (date, contents, size, status,
            // type, location), so the comparer's column index 0 means the date column. The
            // DisplayIndex values set in InitializeComponent control the on-screen order
            // separately.
            m_listItems.SmallImageList = ImageService.PrimaryImageList16;

            // Add the columns to the listview
            m_listItems.Columns.Clear();
            m_listItems.Columns.Insert(0, m_colDate);
            m_listItems.Columns.Insert(1, m_colContents);
            m_listItems.Columns.Insert(2, m_colSize);
            m_listItems.Columns.Insert(3, m_colStatus);
            m_listItems.Columns.Insert(4, m_colType);
            m_listItems.Columns.Insert(5, m_colLocation);

            // Applies the default sort, which is ascending on column 0.
            m_listItems.ListViewItemSorter = new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);

            // Forces the first time the page becomes visible to load the list.
            m_bVolumesChanged = true;
        }

        private void AdvPageHistory_VisibleChanged(object sender, EventArgs e)
        {
            // Try to prevent the outdated values in restore lists from persisting.
            if (Visible && m_bVolumesChanged)
            {
                VolumesChanged();
            }
        }

        private void m_listItems_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            int col = e.Column;

            // For example, with column 0 current, clicking column 2 sorts it ascending, and
            // clicking column 2 again flips it to descending.
            if (col == m_iCurrentSortColumn)
            {
                m_bCurrentSortAscending = !m_bCurrentSortAscending;
            }
            else
            {
                m_bCurrentSortAscending = true;
            }

            m_iCurrentSortColumn = col;

            // Assigning a new sorter makes the ListView re-sort its items right away.
            m_listItems.ListViewItemSorter = new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        private void m_listItems_Enter(object sender, EventArgs e)
        {
            // Keeps the user from having to select an item before doing a context click
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
            {
                m_listItems.Items[0].Selected = true;
                m_listItems.Items[0].Focused = true;
            }
        }

		/// <summary>
		/// With no items, all tasks except managing and saving are disabled. Otherwise, selecting
		/// the first item fires the selection handler, which sets the menu state.
		/// </summary>
		public void SetInitialMenuState()
		{
			//If no items have been toggled, OR the footer is non visible, disable the mnu items.
			if (m_listItems.Items.Count < 1)
			{
				SetTaskItemsEnabled(false);
				return;
			}
			
			//Sets the first item as selected
			m_listItems.Items[0].Selected = true;
		}		

		private void SetTaskItemsEnabled(bool enabled)
		{
			// Managing storage and saving history are skipped here and turned on below, whatever
			// the value of enabled.
			for (int i = 0; i < TaskMenuItems.Length; i++)
			{
                // Anything other than managing & saving history are disabled when there are no items in the list
                if (i != TASK_MANAGE_STORAGE && i != TASK_HISTORY_FILE_SAVE)
                {
                    SetTaskVisible(i, enabled);
                    TaskMenuItems[i].Enabled = enabled;
                }
			}

            // The original context-menu items are separate objects from the clones in
            // TaskMenuItems, so they are enabled separately.
            miRecoverDrive.Enabled = enabled;
            miRecoverFiles.Enabled = enabled;
            miExplore.Enabled = enabled;
            miArchive.Enabled = enabled;
            miConvertVirtualDisk.Enabled = enabled;

            // Managing storage and saving the history file always stay visible and enabled, even
            // when the list is empty.
            SetTaskVisible(TASK_MANAGE_STORAGE, true);
            TaskMenuItems[TASK_MANAGE_STORAGE].Enabled = true;
            miManageStorage.Enabled = true;

            SetTaskVisible(TASK_HISTORY_FILE_SAVE, true);
            TaskMenuItems[TASK_HISTORY_FILE_SAVE].Enabled = true;
            miSaveHistoryFile.Enabled = true;
		}
		
		private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Without a task group, neither the details pane nor the menus are updated.
            if (TaskGroup == null)
            {
                return;
            }

			//If there is not selected item, disable the menu items
			if (m_listItems.SelectedItems.Count == 1)
			{
				System.Windows.Forms.ListViewItem selItem = m_listItems.SelectedItems[0];

				//Set the property page
				m_PropertyPage.Connection = m_Connection;
				m_PropertyPage.CurrentObject = selItem;
			
				//When RestorePointItem Type
				if (selItem is RestorePointItem)
				{
					RestorePointItem itemSel = (RestorePointItem)selItem;
					
					//And the protect state is not yet protecting or delayed, enable mnu items
					if (itemSel.ImageState == VProObj.eIMAGE_STATE.eIMAGE_STATE_STABLE)
					{
						SetTaskItemsEnabled(true);
					}
					else
					{
						SetTaskItemsEnabled(false);
					}
  			
					//Set the preview image
					if (itemSel.alImageRestorePoints.Count > 0)
					{
						ImageRestorePoint imgRP = (ImageRestorePoint)itemSel.alImageRestorePoints[0];
						m_PropertyPage.Image = imgRP.Image;
					}
					else
					{
						m_PropertyPage.Image = null;
					}

                    //if Remote - no Task Recover Files
					if (!m_Connection.IsLocalComputer)
					{
						SetTaskVisible(this.TASK_RECOVER_FILES, false);
						TaskMenuItems[TASK_RECOVER_FILES].Enabled = false;
					    miRecoverFiles.Enabled = false;
                    }
				}
				//otherwise, it is a files/folders item, which is not expandable OR selectable
				else	
				{
					//Disable all menu items
                    // Except those about saving/managing history
					SetTaskItemsEnabled(false);

                    // fast fail - no search, no explore
                    if (!m_Connection.IsLocalComputer)
					{
						SetTaskVisible(this.TASK_RECOVER_FILES, false);
						TaskMenuItems[TASK_RECOVER_FILES].Enabled = false;
                        miRecoverFiles.Enabled = false;
					}
                    else
                    {
						SetTaskVisible(this.TASK_RECOVER_FILES, true);
						TaskMenuItems[TASK_RECOVER_FILES].Enabled = true;
                        miRecoverFiles.Enabled = true;
                    }

					// Any selected item that is not a RestorePointItem must be an FFBItem, or this
					// cast throws.
					FFBItem selFFBItem = (FFBItem)m_listItems.SelectedItems[0];
					if (selFFBItem.alFileFolderList.Count > 0)
					{
						FileFolderList ffList = (FileFolderList)selFFBItem.alFileFolderList[0];
						m_PropertyPage.ffh = ffList.ffh;
					}								
				}
			}
			else
			{
				//Disable all menu items
				SetTaskItemsEnabled(false);
				// Reached when nothing is selected; MultiSelect is off, so the count is either 0
				// or 1.
				m_PropertyPage.Image = null;
			}
		}

		public void OnRecoverDrive(object sender, System.EventArgs e)
		{
			m_HistList.RestoreComputer();
		}
		
		public void OnRecoverFiles(object sender, System.EventArgs e)
		{
            // Stops the action when the control access check fails.
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
            {
                return;
            }

            m_HistList.RecoverFilesAndFolders();

		}
		
		public void OnExplore(object sender, System.EventArgs e)
		{
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
            {
                return;
            }

            m_HistList.ExploreFiles();
		}

        public void OnArchive(object sender, EventArgs e)
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, m_Form))
            {
                return;
            }

            // Stays null unless exactly one item with an image restore point is selected; in that
            // case the wizard opens with no backup file.
            string sBackupFile = null;
            if (m_listItems.SelectedItems.Count == 1)
            {
                // The direct cast relies on the selection handler disabling Archive when the
                // selected item is not a RestorePointItem.
                RestorePointItem item = (RestorePointItem)m_listItems.SelectedItems[0];
                if (item.alImageRestorePoints.Count > 0)
                {
                    ImageRestorePoint imgRP = (ImageRestorePoint)item.alImageRestorePoints[0];
                    if (imgRP != null && imgRP.Image != null)
                    {
                        sBackupFile = imgRP.Location.DisplayFilename;
                    }
                }
            }

            Form dlg = new WizardArchive(Connection, sBackupFile);
            dlg.StartPosition = FormStartPosition.CenterParent;

			// modal to allow temp UI connections to be properly destroyed via mouseup
            dlg.ShowInTaskbar = false;
            // Uses the page as owner; Manage storage uses m_Form instead.
            dlg.ShowDialog(this);
        }

        public void OnConvertToVirtualDisk(object sender, EventArgs e)
		{
            string sBackupFile = null;
            if (m_listItems.SelectedItems.Count == 1)
            {
                RestorePointItem item = (RestorePointItem)m_listItems.SelectedItems[0];
                if (item.alImageRestorePoints.Count > 0)
                {
                    ImageRestorePoint imgRP = (ImageRestorePoint)item.alImageRestorePoints[0];
                    if (imgRP != null && imgRP.Image != null)
                    {
                        sBackupFile = imgRP.Location.DisplayFilename;
                    }
                }
            }

            // IsScheduleP2VJob is a static flag; it is cleared before the wizard is shown.
            WizardConvert.IsScheduleP2VJob = false;
            VProUtils.ShowWizardConvert(Connection, m_Form, sBackupFile);
		}

        public void OnManageStorage(object sender, System.EventArgs e)
        {
            string driveRestrictedTo = null;
            if (m_listItems.SelectedItems.Count == 1)
            {
                string backupLocationPath = null;

                // At most one of these casts gives a non-null value.
                RestorePointItem rpItem = m_listItems.SelectedItems[0] as RestorePointItem;
                FFBItem ffbItem = m_listItems.SelectedItems[0] as FFBItem;

                if (rpItem != null)
                {
                    // Assumes the image location also implements IFolderLocation; otherwise the
                    // as-cast yields null and reading Path throws.
                    backupLocationPath = (rpItem.ImageLocation as VProObj.IFolderLocation).Path;
                }
                else if (ffbItem != null)
                {
                    VProObj.IImageLocation location = ffbItem.Location;
                    if (location != null)
                    {
                        backupLocationPath = (location as VProObj.IFolderLocation).Path;
                    }
                    else
                    {
                        // Should only occur for a restore from archive
                        backupLocationPath = ffbItem.Filename;
                    }
                }

                if (backupLocationPath != null)
                {
                    // When no single item is selected, or no path is found, driveRestrictedTo
                    // stays null.
                    driveRestrictedTo = UIMainUtils.GetBackupDrive(Connection, backupLocationPath);
                }
            }


            Form dlg = new DlgBackupLocationContents(Connection, driveRestrictedTo);
            dlg.ShowInTaskbar = false;

            dlg.ShowDialog(m_Form);
        }

        public void OnSaveHistoryFile(object sender, System.EventArgs e)
        {
            // Writes the list view's rows to a CSV file, using a localized name as the default.
            VProUtils.SaveListViewToCSV(m_Form, Resources.StringTable.GetString("TITLE_HISTORY_FILE_NAME"), m_listItems);
        }
	

        /// <summary>
        /// SystemColors.Window is read again, so the list picks up the new theme color.
        /// </summary>
        private void OnSysColorsChanged(object sender, UserPreferenceChangedEventArgs e)
        {
            // Update the background color
            m_listItems.BackColor = SystemColors.Window;
        }
		
		private void ShowItems()
		{
			// Guards against calls made before init creates the history list.
			if (m_HistList != null)
			{
				m_HistList.Load();
			}
           
		}

        /// <summary>
        /// HistoryList reports its status through this method, using the delegate set in init, and
        /// the text is passed on to the outer callback when one is set.
        /// </summary>
        public void SetStatusBarText(String text)
        {
            if (setStatusBarText != null)
            {
                setStatusBarText(text);
            }
        }

        /// <summary>
        /// Removes the static SystemEvents handler, which would otherwise keep this page reachable
        /// after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SystemEvents.UserPreferenceChanged -= OnSysColorsChanged;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and wires the controls, and attaches the context menu to the list view. The list
        /// view is added first and fills the space the toolbar and the bottom-docked details pane
        /// leave. Each column's DisplayIndex differs from its index, so Contents appears first
        /// while Date stays column 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new PelvetroContextMenuStrip(this.components);
            this.miRecoverDrive = new UCtrlToolStripMenuItem();
            this.miRecoverFiles = new UCtrlToolStripMenuItem();
            this.miExplore = new UCtrlToolStripMenuItem();
            this.miArchive = new UCtrlToolStripMenuItem();
            this.miConvertVirtualDisk = new UCtrlToolStripMenuItem();
            this.miManageStorage = new UCtrlToolStripMenuItem();
            this.miSaveHistoryFile = new UCtrlToolStripMenuItem();
            this.m_PropertyPage = new UCtrlHistDetails();
            this.m_tsHistory = new System.Windows.Forms.ToolStrip();
            this.m_lblHistoryTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_colDate = new System.Windows.Forms.ColumnHeader();
            this.m_colContents = new System.Windows.Forms.ColumnHeader();
            this.m_colSize = new System.Windows.Forms.ColumnHeader();
            this.m_colStatus = new System.Windows.Forms.ColumnHeader();
            this.m_colType = new System.Windows.Forms.ColumnHeader();
            this.m_colLocation = new System.Windows.Forms.ColumnHeader();
            this.m_listItems = new SymListView();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_tsHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRecoverDrive,
            this.miRecoverFiles,
            this.miExplore,
            this.miArchive,
            this.miConvertVirtualDisk,
            this.miManageStorage,
            this.miSaveHistoryFile});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(208, 158);
            // 
            // miRecoverDrive
            // 
            this.miRecoverDrive.Name = "miRecoverDrive";
            this.miRecoverDrive.Size = new System.Drawing.Size(207, 22);
            this.miRecoverDrive.Text = "*Recover drive...";
            this.miRecoverDrive.Click += new System.EventHandler(this.OnRecoverDrive);
            // 
            // miRecoverFiles
            // 
            this.miRecoverFiles.Name = "miRecoverFiles";
            this.miRecoverFiles.Size = new System.Drawing.Size(207, 22);
            this.miRecoverFiles.Text = "*Recover files and folders...";
            this.miRecoverFiles.Click += new System.EventHandler(this.OnRecoverFiles);
            // 
            // miExplore
            // 
            this.miExplore.Name = "miExplore";
            this.miExplore.Size = new System.Drawing.Size(207, 22);
            this.miExplore.Text = "*Explore...";
            this.miExplore.Click += new System.EventHandler(this.OnExplore);
            // 
            // miArchive
            // 
            this.miArchive.Name = "miArchive";
            this.miArchive.Size = new System.Drawing.Size(207, 22);
            this.miArchive.Text = "*Archive...";
            this.miArchive.Click += new System.EventHandler(this.OnArchive);
            // 
            // miConvertVirtualDisk
            // 
            this.miConvertVirtualDisk.Name = "miConvertVirtualDisk";
            this.miConvertVirtualDisk.Size = new System.Drawing.Size(207, 22);
            this.miConvertVirtualDisk.Text = "*Convert to virtual disk...";
            this.miConvertVirtualDisk.Click += new System.EventHandler(this.OnConvertToVirtualDisk);
            // 
            // miManageStorage
            // 
            this.miManageStorage.Name = "miManageStorage";
            this.miManageStorage.Size = new System.Drawing.Size(207, 22);
            this.miManageStorage.Text = "*Manage storage...";
            this.miManageStorage.Click += new System.EventHandler(this.OnManageStorage);
            // 
            // miSaveHistoryFile
            // 
            this.miSaveHistoryFile.Name = "miSaveHistoryFile";
            this.miSaveHistoryFile.Size = new System.Drawing.Size(207, 22);
            this.miSaveHistoryFile.Text = "*Save History File...";
            this.miSaveHistoryFile.Click += new System.EventHandler(this.OnSaveHistoryFile);
            // 
            // m_PropertyPage
            // 
            this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PropertyPage.ffh = null;
            this.m_PropertyPage.Image = null;
            this.m_PropertyPage.IsCalledFromManager = false;
            this.m_PropertyPage.Location = new System.Drawing.Point(0, 384);
            this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
            this.m_PropertyPage.Name = "m_PropertyPage";
            this.m_PropertyPage.Size = new System.Drawing.Size(845, 261);
            this.m_PropertyPage.TabIndex = 4;
            // 
            // m_tsHistory
            // 
            this.m_tsHistory.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblHistoryTitle});
            this.m_tsHistory.Location = new System.Drawing.Point(0, 0);
            this.m_tsHistory.Name = "m_tsHistory";
            this.m_tsHistory.Size = new System.Drawing.Size(845, 25);
            this.m_tsHistory.TabIndex = 7;
            this.m_tsHistory.Text = "toolStrip1";
            // 
            // m_lblHistoryTitle
            // 
            this.m_lblHistoryTitle.Name = "m_lblHistoryTitle";
            this.m_lblHistoryTitle.Size = new System.Drawing.Size(47, 22);
            this.m_lblHistoryTitle.Text = "*History";
            this.m_lblHistoryTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_colDate
            // 
            this.m_colDate.DisplayIndex = 1;
            this.m_colDate.Text = "*Date ";
            this.m_colDate.Width = 140;
            // 
            // m_colContents
            // 
            this.m_colContents.DisplayIndex = 0;
            this.m_colContents.Text = "*Contents";
            this.m_colContents.Width = 200;
            // 
            // m_colSize
            // 
            this.m_colSize.DisplayIndex = 3;
            this.m_colSize.Text = "*Size";
            this.m_colSize.Width = 100;
            // 
            // m_colStatus
            // 
            this.m_colStatus.DisplayIndex = 5;
            this.m_colStatus.Text = "*Status";
            this.m_colStatus.Width = 100;
            // 
            // m_colType
            // 
            this.m_colType.DisplayIndex = 2;
            this.m_colType.Text = "*Type";
            this.m_colType.Width = 150;
            // 
            // m_colLocation
            // 
            this.m_colLocation.DisplayIndex = 4;
            this.m_colLocation.Text = "*Location";
            this.m_colLocation.Width = 150;
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colDate,
            this.m_colContents,
            this.m_colSize,
            this.m_colStatus,
            this.m_colType,
            this.m_colLocation});
            this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_listItems.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_listItems.DescendingSortImage = Properties.Resources.downtwistarrows16;
            this.m_listItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(0, 25);
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.OwnerDraw = true;
            this.m_listItems.Size = new System.Drawing.Size(845, 359);
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_listItems.TabIndex = 3;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            // 
            // AdvPageHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_tsHistory);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageHistory";
            this.Size = new System.Drawing.Size(845, 645);
            this.Title = "*Backup History";
            this.Load += new System.EventHandler(this.AdvPageHistory_Load);
            this.VisibleChanged += new System.EventHandler(this.AdvPageHistory_VisibleChanged);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_tsHistory.ResumeLayout(false);
            this.m_tsHistory.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
