/*
 * Runs a file-recovery dialog. A narrow owner-drawn list on the left picks between two search
 * views, and the chosen view fills the right-hand panel. The list holds four rows: a header, the
 * local file/folder search, the recovery point search and a blank spacer. Both search controls are
 * created on Load and docked in the same panel, and picking a row hides one and shows the other.
 * Picking a row also records m_activeSearch, which decides where every menu command goes as a
 * UserControlActions value. The controls report back through a status-bar delegate and through
 * selection, sort-order and navigation events, which enable, disable or check the menu items. On
 * closing, both controls are shut down and the drawing brushes are disposed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using UI.Controls;

using VPro.Resources;
using UI;
using Themes = UI.Themes;
namespace VPro.GaldaLia
{
	public class DlgFileFolder : VProDialog
	{
		/// <summary>
		/// Commands passed to a search control's MenuNotification; FILE_OPEN is 0 and the rest
		/// follow in order.
		/// </summary>
		public enum UserControlActions : int
			{FILE_OPEN=0, FILE_IMPORT, SELECT_ALL, DELETE, VIEW_ALL_VERSIONS, ARRANGE_BY_FILE, 
			ARRANGE_BY_SIZE, ARRANGE_BY_DATETIME, ARRANGE_BY_FOLDER, GOTO_BACK, GOTO_FORWARD, REFRESH,
			TASKS_RECOVER_FILES, TASKS_SHOW_VERSIONS, TASKS_EXPLORE}
		/// <summary>
		/// View kind carried by each selector row: SV_UNKNOWN marks the header row and SV_BLANK the
		/// spacer row, and neither of them switches views.
		/// </summary>
		public enum SearchView : int {SV_UNKNOWN=0, SV_LOCAL_FILE_FOLDER=1, SV_RECOVERY_POINT, SV_BLANK}
		/// <summary>
		/// Signature handed to both search controls so they can write the status bar;
		/// SetStatusBarText also uses it to marshal itself onto the UI thread.
		/// </summary>
		public delegate void SetStatusBarTextDelegate(string sStatusText);
		
		private UCtrlSearchLocalFileFolder m_uCtrlLocalFileFolder;
		private UCtrlSearchRecoveryPoint m_uCtrlSearchRecoveryPoint;
		/// <summary>
		/// Decides which control receives most menu commands; it changes only when a selectable row
		/// is picked in the list.
		/// </summary>
		private SearchView m_activeSearch = SearchView.SV_LOCAL_FILE_FOLDER;
		/// <summary>
		/// These six brushes are created from theme colours in the constructor, used by DrawItem
		/// and disposed in FormClosing.
		/// </summary>
		private Brush selectedBrush = null;
		private Brush selectedTextBrush = null;
		private Brush textBrush = null;
		private Brush disabledTextBrush = null;
		private Brush selectedNotFocusedBrush = null;
		private Brush backgroundBrush = null;
		
		/// <summary>
		/// Stays -1 until the first MeasureItem call, which measures a sample string once and
		/// caches the rounded height here.
		/// </summary>
		private int textHeight = -1;
		/// <summary>
		/// Initial search text handed to the local file/folder control when Load creates it; it may
		/// be null.
		/// </summary>
		private string m_sFileFolderSearch = null;

		/// <summary>
		/// Set true in FormClosing after the brushes are disposed, so DrawItem stops painting with
		/// them; Load resets it to false.
		/// </summary>
		private bool m_bDisposed = false;

		/// <summary>
		/// If set before Load, this restore point is passed to the recovery point control and
		/// forces that view to open first.
		/// </summary>
		private RestorePointItem m_rpiDefault = null;
		private System.ComponentModel.IContainer components;
        private MenuStatusStrip m_baseMenu;
        private ToolStripMenuItem m_FileMenu;
        private ToolStripMenuItem m_OpenLocationMenuItem;
        private ToolStripMenuItem m_ImportMenuItem;
        private ToolStripSeparator menuItem4;
        private ToolStripMenuItem m_ExitMenuItem;
        private ToolStripMenuItem m_menuItemEdit;
        private ToolStripMenuItem m_menuItemSelectAll;
        private ToolStripSeparator menuItem3;
        private ToolStripMenuItem m_menuItemDelete;
        private ToolStripMenuItem m_ViewMenu;
        private ToolStripMenuItem m_ShowAllMenuItem;
        private ToolStripSeparator m_miViewSeparator1;
        private ToolStripMenuItem m_menuItemViewArrange;
        private ToolStripMenuItem m_miViewArrangeFile;
        private ToolStripMenuItem m_miViewArrangeSize;
        private ToolStripMenuItem m_miViewArrangeDate;
        private ToolStripMenuItem m_miViewArrangeFolder;
        private ToolStripMenuItem m_miGoto;
        private ToolStripMenuItem m_miBack;
        private ToolStripMenuItem m_miForward;
        private ToolStripMenuItem m_ToolsMenu;
        private ToolStripMenuItem m_menuItemRecoverFiles;
        private ToolStripMenuItem m_menuItemShowVersions;
        private ToolStripMenuItem m_HelpMenu;
        private ToolStripMenuItem m_ProgramHelpMenuItem;
        private ToolStripMenuItem m_DialogHelpMenuItem;
        private ImageList imageList1;
        private Label m_lblStatusBar;
        private Panel m_pnlSelector;
        private Panel m_pnlView;
        private ToolStripMenuItem m_miRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ListBox m_lbxSearchMethods;
        private ToolStripMenuItem m_menuItemExplore;
        private Button m_btnHiddenCancel;
        #region Constructors
        public DlgFileFolder(VProConnection vProConn) : this(vProConn, null)
		{}

		/// <summary>
		/// The brushes are built after InitializeComponent, and LoadStrings runs after the menu
		/// items exist, because it writes their Text.
		/// </summary>
		public DlgFileFolder(VProConnection vProConn, string sFileFolderSearch) : base(vProConn)
		{
			m_sFileFolderSearch = sFileFolderSearch;

			InitializeComponent();
            SetHandednessForMenus();
			// The selector list is explicitly given the enterprise font at 9.75 points in regular
			// style.
			m_lbxSearchMethods.Font = Themes.Enterprise.GetEnterpriseFont(9.75f, FontStyle.Regular);
			selectedBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightColor);
			selectedTextBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightTextColor);
			textBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxTextColor);
			disabledTextBrush = new SolidBrush(SystemColors.GrayText);
			selectedNotFocusedBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxHighlightNotFocusedColor);
			backgroundBrush = new SolidBrush(Themes.Enterprise.RandomAccessDialog.PageListBoxBackgroundColor);

			LoadStrings();
		}
        #endregion
        #region Override

        public override void LocalizeText()
		{
		}
		/// <summary>
		/// Replaces the designer's "*"-prefixed placeholder texts with localized strings. Any
		/// exception from the string table is swallowed, so the items from that point on keep their
		/// placeholder text.
		/// </summary>
		private void LoadStrings()
		{
			try
			{
				Text = StringTable.GetString("TITLE_RESTORE_FILES");
				m_menuItemViewArrange.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY");
				m_miViewArrangeFile.Text = StringTable.GetString("MENU_FILE");
				m_miViewArrangeSize.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_SIZE");
				m_miViewArrangeDate.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_DATE_TIME");
				m_miViewArrangeFolder.Text = StringTable.GetString("UIM_MENU_ARRANGE_BY_FOLDER");
				m_miRefresh.Text = StringTable.GetString("UIM_BUTTON_REFRESH");
				m_miGoto.Text = StringTable.GetString("UIM_MENU_ITEM_GOTO");
				m_miBack.Text = StringTable.GetString("UIM_MENU_ITEM_BACK");
				m_miForward.Text = StringTable.GetString("UIM_MENU_ITEM_FORWARD");
				m_FileMenu.Text = StringTable.GetString("MENU_FILE");
				m_OpenLocationMenuItem.Text = StringTable.GetString("UIM_MENU_OPEN_LOCATION");
				m_ImportMenuItem.Text = StringTable.GetString("UIM_MENU_IMPORT_DATA");
				m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");
				m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
				m_menuItemRecoverFiles.Text = StringTable.GetString("BUTTON_RECOVER_FILES");
				m_menuItemShowVersions.Text = StringTable.GetString("UIM_MENU_ITEM_SHOW_VERSIONS");
				m_menuItemExplore.Text = StringTable.GetString("MENU_EXPLORE");
				m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
				m_ShowAllMenuItem.Text = StringTable.GetString("UIM_MENU_VIEW_ALL_VERSIONS");
				m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
				m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
				m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_RESTORE_FILES");
				m_menuItemEdit.Text = StringTable.GetString("UIM_MENU_EDIT");
				m_menuItemSelectAll.Text = StringTable.GetString("UIM_MENU_ITEM_SELECT_ALL");
				m_menuItemDelete.Text = StringTable.GetString("UIM_MENU_DELETE");
				
				// Clears any designer text so the status bar starts out empty.
				m_lblStatusBar.Text = "";
			}
			catch {}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Write-only; Load reads it, so it has an effect only if set before the dialog loads.
		/// </summary>
		public RestorePointItem DefaultRestorePointItem {set {m_rpiDefault = value;}}

        /// <summary>
        /// Sets only the check mark on the View All File Versions item; the local control is not
        /// notified.
        /// </summary>
        public bool CheckShowAll { set { m_ShowAllMenuItem.Checked = value; } }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Builds the selector rows, picks the starting view, creates both search controls and
        /// wires their events, then selects a row. That selection fires SelectedIndexChanged, so
        /// the controls and their handlers must exist before it happens.
        /// </summary>
        private void DlgFileFolder_Load(object sender, System.EventArgs e)
		{
			m_bDisposed = false;
			// Row order is fixed at header, file/folder, recovery point, blank; other handlers
			// test SelectedIndex 1 and 2 and DrawItem tests index 3, all relying on this order.
			m_lbxSearchMethods.Items.Clear();
			m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(StringTable.GetString("TITLE_SEARCH_IN"), SearchView.SV_UNKNOWN));
			SearchMethodLbxItem smlbx = new SearchMethodLbxItem(StringTable.GetString("LISTBOX_FILE_AND_FOLDER"), SearchView.SV_LOCAL_FILE_FOLDER);
			m_lbxSearchMethods.Items.Add(smlbx);
			m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(StringTable.GetString("LISTBOX_RECOVERY_POINT"), SearchView.SV_RECOVERY_POINT));
			m_lbxSearchMethods.Items.Add(new SearchMethodLbxItem(" ", SearchView.SV_BLANK));

			// Chooses the file/folder view only when licensing allows it and either the restore
			// search returns at least one result or no volume has any images. Any other outcome,
			// including an exception, leaves it false and opens the recovery point view.
			bool bFileFolderSearch = false;
			if(new LicensingAbilities(m_Connection).IsFileAndFolderBackupEnabled)
			{
				try
				{
					FileBackup.FileRestoreClass o_restoreObject = new FileBackup.FileRestoreClass();
					FileBackup.RestoreSelector o_restoreSelector = new FileBackup.RestoreSelectorClass();
					((FileBackup.IFileRestore)o_restoreObject).AddSelector(o_restoreSelector);

					// A non-empty result array from the restore search is enough to start in the
					// file/folder view.
					Array iRestores = (Array) ((FileBackup.IFileRestore)o_restoreObject).Search(1);
					if(iRestores!=null && iRestores.Length>0)
					{
						bFileFolderSearch = true;
					}
					else
					{
						bool bImagesFound = false;
						object[] aVolumes = m_Connection.Volumes;
						if(aVolumes!=null && aVolumes.Length>0)
						{
							// Stops at the first volume that reports a non-empty image list; one
							// such volume is enough to keep the recovery point view.
							foreach(VProObj.Volume o_volume in aVolumes)
							{
								object[] images = (object[]) ((VProObj.IVolume)o_volume).Images;
								if(images!=null && images.Length>0)
								{
									bImagesFound = true;
									break;
								}
							}
						}
						if(bImagesFound==false)
						{
							bFileFolderSearch = true;
						}
					}
				}
				catch{}
			}
			else
			{
				// When the feature isn't licensed, the row is shown as disabled, and
				// SelectedIndexChanged skips past it if it gets chosen.
				smlbx.ItemEnabled = false;
			}

			// A default restore point always wins over the licensing and image checks, so the
			// recovery point view opens.
			if(m_rpiDefault!=null)
			{
				bFileFolderSearch = false;
			}

			// Both controls are docked to fill the same panel; which one is seen depends only on
			// the Visible flags set in SelectedIndexChanged.
			m_uCtrlLocalFileFolder = new UCtrlSearchLocalFileFolder(Connection, m_sFileFolderSearch);
			m_pnlView.Controls.Add(m_uCtrlLocalFileFolder);
			m_uCtrlLocalFileFolder.Dock = System.Windows.Forms.DockStyle.Fill;

			m_uCtrlSearchRecoveryPoint = new UCtrlSearchRecoveryPoint(Connection);
			m_uCtrlSearchRecoveryPoint.DefaultRestorePointItem = m_rpiDefault;
			m_pnlView.Controls.Add(m_uCtrlSearchRecoveryPoint);
			m_uCtrlSearchRecoveryPoint.Dock = DockStyle.Fill;

			//
			// determine the maximum width needed by the selector
			//
			Font m_fntRenderer = Themes.Enterprise.RandomAccessDialog.PageListFont;
			// Finds the widest row label so the horizontal scrollbar can reach it. Labels of two
			// characters or fewer, such as the blank " " row, are skipped. For example, a widest
			// label of 130.4 plus the 25-pixel icon allowance gives an extent of 155.
			Graphics gr = m_lbxSearchMethods.CreateGraphics();
			float fMethodWidth = 0f;
			foreach(SearchMethodLbxItem litem in m_lbxSearchMethods.Items)
			{
				string strMethod = litem.ToString();
				if(strMethod.Length>2)
					fMethodWidth = Math.Max(gr.MeasureString(strMethod, m_fntRenderer).Width, fMethodWidth);
			}
			int iIconWidth = 25;
			// The extent only ever grows here; it is never reduced.
			if((int)fMethodWidth+iIconWidth > m_lbxSearchMethods.HorizontalExtent)
				m_lbxSearchMethods.HorizontalExtent = (int)fMethodWidth+iIconWidth;
			gr.Dispose();

			// Both controls write through the same method, so the status bar shows whichever
			// control spoke last.
			m_uCtrlLocalFileFolder.StatusBarTextDelegate = new SetStatusBarTextDelegate(SetStatusBarText);
			m_uCtrlSearchRecoveryPoint.StatusBarTextDelegate = new SetStatusBarTextDelegate(SetStatusBarText);
			// Register monitor to save sorted order when switching search paradigm.
			m_uCtrlSearchRecoveryPoint.ItemSelected += new UCtrlSearchRecoveryPoint.ItemSelectionHandler(m_uCtrlSearchRecoveryPoint_ItemSelected);
			m_uCtrlSearchRecoveryPoint.SortOrderChanged += new UCtrlSearchRecoveryPoint.SortOrderChangeHandler(Control_SortOrderChanged);
			m_uCtrlSearchRecoveryPoint.NavigationButtonStateChanged += new EventHandler(NavigationButtonStateChanged);
			
			m_uCtrlLocalFileFolder.ItemSelected += new UCtrlSearchLocalFileFolder.ItemSelectionHandler(m_uCtrlLocalFileFolder_ItemSelected);
			m_uCtrlLocalFileFolder.SortOrderChanged += new UCtrlSearchLocalFileFolder.SortOrderChangeHandler(Control_SortOrderChanged);
			m_uCtrlLocalFileFolder.NavigationButtonStateChanged += new EventHandler(NavigationButtonStateChanged);

			if(bFileFolderSearch)
			{
				// Index 1 is the file/folder row and index 2 the recovery point row.
				m_lbxSearchMethods.SelectedIndex = 1;
			}
			else
			{
				m_lbxSearchMethods.SelectedIndex = 2;
			}

			m_lbxSearchMethods.Focus();
		}
		/// <summary>
		/// Copies the back and forward states from whichever control raised the event, chosen by
		/// the sender's type; a sender of any other type changes nothing.
		/// </summary>
		private void NavigationButtonStateChanged(object sender, EventArgs e)
		{
			if(sender is UCtrlSearchLocalFileFolder)
			{
				m_miBack.Enabled = m_uCtrlLocalFileFolder.GoBackButtonState;
				m_miForward.Enabled = m_uCtrlLocalFileFolder.GoForwardButtonState;
			}
			else if(sender is UCtrlSearchRecoveryPoint)
			{
				m_miBack.Enabled = m_uCtrlSearchRecoveryPoint.GoBackButtonState;
				m_miForward.Enabled = m_uCtrlSearchRecoveryPoint.GoForwardButtonState;
			}
		}
		/// <summary>
		/// Check the Arrange By menu item that matches the sort order of a search tab.
		/// </summary>
		private void Control_SortOrderChanged(int sortItem)
		{
			// Maps the sort index to the Arrange By items: 0 file name, 1 size, 2 date, 3 folder.
			// Any other value leaves all four checks as they were.
			switch(sortItem)
			{
				case 0:
					m_miViewArrangeFile.Checked = true;
					m_miViewArrangeFolder.Checked = false;
					m_miViewArrangeSize.Checked = false;
					m_miViewArrangeDate.Checked = false;
					break;
				case 2:
					m_miViewArrangeFile.Checked = false;
					m_miViewArrangeFolder.Checked = false;
					m_miViewArrangeSize.Checked = false;
					m_miViewArrangeDate.Checked = true;
					break;
				case 3:
					m_miViewArrangeFile.Checked = false;
					m_miViewArrangeFolder.Checked = true;
					m_miViewArrangeSize.Checked = false;
					m_miViewArrangeDate.Checked = false;
					break;
				case 1:
					m_miViewArrangeFile.Checked = false;
					m_miViewArrangeFolder.Checked = false;
					m_miViewArrangeSize.Checked = true;
					m_miViewArrangeDate.Checked = false;
					break;
			}
		}

		/// <summary>
		/// Enable/Disable menus based on selection changes.
		/// </summary>
		private void m_uCtrlSearchRecoveryPoint_ItemSelected(int count)
		{
			// Here count is the number of selected items: Open needs exactly one, and Recover
			// needs at least one. For example, three selected items enable Recover and disable
			// Open.
			if(count>0)
			{
				if(count==1)
				{
					//enable open
					m_OpenLocationMenuItem.Enabled = true;
				}
				else
				{
					//disable open
					m_OpenLocationMenuItem.Enabled = false;
				}

				//enable recover
				m_menuItemRecoverFiles.Enabled = true;
			}
			else
			{
				//disable recover and open
				m_menuItemRecoverFiles.Enabled = false;
				m_OpenLocationMenuItem.Enabled = false;
			}
			// Select All depends on how many items the control holds, not on how many are
			// selected.
			if(m_uCtrlSearchRecoveryPoint.FileItemCount>0)
			{
				//enable select all
				m_menuItemSelectAll.Enabled = true;
			}
			else
			{
				//disable select all
				m_menuItemSelectAll.Enabled = false;
			}
		}
		/// <summary>
		/// Sets these four items directly from the arguments, whichever view is active.
		/// </summary>
		public void EnableLocalFileFolderMenus(bool bEnableOpen, bool bEnableShowVersions, 
			bool bEnableRecoverFiles, bool bEnableDelete)
		{
			m_OpenLocationMenuItem.Enabled = bEnableOpen;
			m_menuItemShowVersions.Enabled = bEnableShowVersions;
			m_menuItemRecoverFiles.Enabled = bEnableRecoverFiles;
			m_menuItemDelete.Enabled = bEnableDelete;
		}
		/// <summary>
		/// The selection count is not used; only the control's total item count decides Select All.
		/// </summary>
		private void m_uCtrlLocalFileFolder_ItemSelected(int count)
		{
			if(m_uCtrlLocalFileFolder.FileItemCount>0)
			{
				//enable select all
				m_menuItemSelectAll.Enabled = true;
			}
			else
			{
				//disable select all
				m_menuItemSelectAll.Enabled = false;
			}
		}
		/// <summary>
		/// The null checks cover a form closed before Load created the controls. The recovery point
		/// control dismounts its recovery points before its own closing step. The brushes are
		/// disposed next, and m_bDisposed is set so later DrawItem calls return early.
		/// </summary>
		private void DlgFileFolder_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{

			if(m_uCtrlLocalFileFolder != null) { 
				m_uCtrlLocalFileFolder.DlgSearchFiles_FormClosing();
			}
			if(m_uCtrlSearchRecoveryPoint != null) {
				m_uCtrlSearchRecoveryPoint.DismountMyRecoveryPoints();
				m_uCtrlSearchRecoveryPoint.FormClosing();
			}
			selectedBrush.Dispose();
			selectedTextBrush.Dispose();
			textBrush.Dispose();
			disabledTextBrush.Dispose();
			selectedNotFocusedBrush.Dispose();
			backgroundBrush.Dispose();
			m_bDisposed = true;
		}		
		/// <summary>
		/// When called from a worker thread, this re-invokes itself on the UI thread and returns,
		/// so the label is written only on the UI thread.
		/// </summary>
		public void SetStatusBarText(string sStatusBarText)
		{
			if (InvokeRequired) { Invoke(new SetStatusBarTextDelegate(SetStatusBarText), new object[] { sStatusBarText }); return; }			
			m_lblStatusBar.Text = sStatusBarText;
		}
		/// <summary>
		/// Rebuilds the menu state for the view being shown, and only when exactly one selector row
		/// is selected. In both views Open needs exactly one selected file and Recover at least
		/// one. The file/folder view also shows View All and its separator and allows Import and
		/// Delete. The recovery point view hides those two items, disables Import, Delete and Show
		/// Versions, and enables Explore.
		/// </summary>
		private void UpdateMenu(SearchView searchView)
		{
			if(m_lbxSearchMethods.SelectedItems.Count == 1)
			{
				if(searchView == SearchView.SV_LOCAL_FILE_FOLDER)
				{
					m_miGoto.Enabled = true;
					m_miBack.Enabled = m_uCtrlLocalFileFolder.GoBackButtonState;
					m_miForward.Enabled = m_uCtrlLocalFileFolder.GoForwardButtonState;
					m_ImportMenuItem.Enabled = true;
					m_menuItemExplore.Enabled = false;
					m_menuItemShowVersions.Enabled = true;
					// Shows View All again; the separator is then shown relative to the View All
					// item.
					VProUtils.ShowMenuItem(m_ViewMenu, m_ShowAllMenuItem, null, true);
					VProUtils.ShowMenuItem(m_ViewMenu, m_miViewSeparator1, m_ShowAllMenuItem, true);

					if(m_uCtrlLocalFileFolder.FileItemCount > 0)
					{
						m_menuItemSelectAll.Enabled = true;
					}
					else
					{
						m_menuItemSelectAll.Enabled = false;
					}

					if(m_uCtrlLocalFileFolder.FileItemSelectionCount > 0)
					{
						if(m_uCtrlLocalFileFolder.FileItemSelectionCount == 1)
						{
							m_OpenLocationMenuItem.Enabled = true;
							m_menuItemShowVersions.Enabled = true;
						}
						else
						{
							m_OpenLocationMenuItem.Enabled = false;
							m_menuItemShowVersions.Enabled = false;
						}

						m_menuItemDelete.Enabled = true;
						m_menuItemRecoverFiles.Enabled = true;
					}
					else
					{
						m_OpenLocationMenuItem.Enabled = false;
						m_menuItemDelete.Enabled = false;
						m_menuItemRecoverFiles.Enabled = false;
						m_menuItemShowVersions.Enabled = false;
					}
				}
				else if(searchView == SearchView.SV_RECOVERY_POINT)
				{
					m_miGoto.Enabled = true;
					m_miBack.Enabled = m_uCtrlSearchRecoveryPoint.GoBackButtonState;
					m_miForward.Enabled = m_uCtrlSearchRecoveryPoint.GoForwardButtonState;
					m_ImportMenuItem.Enabled = false;
					m_menuItemViewArrange.Enabled = true;
					m_menuItemExplore.Enabled = true;
					m_menuItemDelete.Enabled = false;
					m_menuItemShowVersions.Enabled = false;
                    // Hides View All and its separator because the recovery point view has no
                    // handler for them.
                    VProUtils.ShowMenuItem(m_ViewMenu, m_ShowAllMenuItem, null, false);
                    VProUtils.ShowMenuItem(m_ViewMenu, m_miViewSeparator1, null, false);

					if(m_uCtrlSearchRecoveryPoint.FileItemCount > 0)
					{
						m_menuItemSelectAll.Enabled = true;
					}
					else
					{
						m_menuItemSelectAll.Enabled = false;
					}

					if(m_uCtrlSearchRecoveryPoint.FileItemSelectionCount > 0)
					{
						if(m_uCtrlSearchRecoveryPoint.FileItemSelectionCount == 1)
						{
							m_OpenLocationMenuItem.Enabled = true;
						}
						else
						{
							m_OpenLocationMenuItem.Enabled = false;
						}

						m_menuItemRecoverFiles.Enabled = true;
					}
					else
					{
						m_OpenLocationMenuItem.Enabled = false;
						m_menuItemRecoverFiles.Enabled = false;
					}

				}
			}
		}
		#endregion Other
		#region Menu Event Handlers
		private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Routes by the selected row index rather than by m_activeSearch, which depends on the
		/// fixed row order set in Load.
		/// </summary>
		private void m_OpenLocationMenuItem_Click(object sender, System.EventArgs e)
		{
			if(m_lbxSearchMethods.SelectedIndex == 1)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.FILE_OPEN);
			}
			else if(m_lbxSearchMethods.SelectedIndex == 2)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.FILE_OPEN);
			}
		}
		/// <summary>
		/// Import reaches only the file/folder control (row 1); row 2 does nothing.
		/// </summary>
		private void m_ImportMenuItem_Click(object sender, System.EventArgs e)
		{
			if(m_lbxSearchMethods.SelectedItems.Count == 1)
			{
				switch(m_lbxSearchMethods.SelectedIndex)
				{
					case 1:
						//File/Folder Search
						m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.FILE_IMPORT);
						break;
					case 2:
						//Recovery Point Search
						break;
				}
			}		
		}
		private void m_menuItemRecoverFiles_Click(object sender, System.EventArgs e)
		{
			if(m_lbxSearchMethods.SelectedItems.Count == 1)
			{
				if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
				{
					m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_RECOVER_FILES);
				}
				else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
				{
					m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_RECOVER_FILES);
				}
			}
		}
		private void m_menuItemExplore_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_EXPLORE);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_EXPLORE);
			}
		}
		private void m_menuItemShowVersions_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.TASKS_SHOW_VERSIONS);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.TASKS_SHOW_VERSIONS);
			}
		}
		private void m_menuItemSelectAll_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.SELECT_ALL);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.SELECT_ALL);
			}
		}
		private void m_menuItemDelete_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.DELETE);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.DELETE);
			}
		}
		/// <summary>
		/// Each Arrange By handler updates the four check marks itself, then forwards the matching
		/// action to the active control.
		/// </summary>
		private void m_miViewArrangeFile_Click(object sender, System.EventArgs e)
		{
			m_miViewArrangeFile.Checked = true;
			m_miViewArrangeFolder.Checked = false;
			m_miViewArrangeDate.Checked = false;
			m_miViewArrangeSize.Checked = false;
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_FILE);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_FILE);
			}
		}
		private void m_miViewArrangeSize_Click(object sender, System.EventArgs e)
		{
			m_miViewArrangeFile.Checked = false;
			m_miViewArrangeFolder.Checked = false;
			m_miViewArrangeDate.Checked = false;
			m_miViewArrangeSize.Checked = true;
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_SIZE);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_SIZE);
			}
		}
		private void m_miViewArrangeDate_Click(object sender, System.EventArgs e)
		{
			m_miViewArrangeFile.Checked = false;
			m_miViewArrangeFolder.Checked = false;
			m_miViewArrangeDate.Checked = true;
			m_miViewArrangeSize.Checked = false;
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_DATETIME);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_DATETIME);
			}
		}
		private void m_miViewArrangeFolder_Click(object sender, System.EventArgs e)
		{
			m_miViewArrangeFile.Checked = false;
			m_miViewArrangeFolder.Checked = true;
			m_miViewArrangeDate.Checked = false;
			m_miViewArrangeSize.Checked = false;
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.ARRANGE_BY_FOLDER);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.ARRANGE_BY_FOLDER);
			}
		}
		/// <summary>
		/// View All is forwarded only in the file/folder view; in the recovery point view it does
		/// nothing.
		/// </summary>
		private void m_ShowAllMenuItem_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.VIEW_ALL_VERSIONS);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
			}
		}
		private void m_miBack_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.GOTO_BACK);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.GOTO_BACK);
			}
		}
		private void m_miForward_Click(object sender, System.EventArgs e)
		{
			if(m_activeSearch == SearchView.SV_LOCAL_FILE_FOLDER)
			{
				m_uCtrlLocalFileFolder.MenuNotification(UserControlActions.GOTO_FORWARD);
			}
			else if(m_activeSearch == SearchView.SV_RECOVERY_POINT)
			{
				m_uCtrlSearchRecoveryPoint.MenuNotification(UserControlActions.GOTO_FORWARD);
			}
		}
		private void m_miRefresh_Click(object sender, System.EventArgs e)
		{
		}
		#endregion Menu Event Handlers
		
		#region List Box Event Handlers
		/// <summary>
		/// A null selection or a disabled row moves the selection one row down, and that change
		/// re-enters this handler. For example, a click on the disabled file/folder row (index 1)
		/// lands on index 2. A header row is left selected, but it changes nothing.
		/// </summary>
		private void m_lbxSearchMethods_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SearchMethodLbxItem lbxItem = (SearchMethodLbxItem)m_lbxSearchMethods.SelectedItem;
			//If there is no item or it is not enabled, then select the next item.
			if(lbxItem == null || lbxItem.ItemEnabled == false)
			{
				m_lbxSearchMethods.SelectedIndex = m_lbxSearchMethods.SelectedIndex + 1;
			}
			else if(lbxItem.IsHeader() || (! lbxItem.ItemEnabled) )
			{
			}
			else
			{
				// The status bar is cleared before the view switches, so text from the hidden
				// control doesn't linger.
				SetStatusBarText(String.Empty);
		
				if(lbxItem.ViewType == SearchView.SV_LOCAL_FILE_FOLDER) 
				{
					m_uCtrlSearchRecoveryPoint.Visible = false;
					m_uCtrlLocalFileFolder.Visible = true;
					// Menus are updated before m_activeSearch changes; UpdateMenu takes the view
					// as an argument instead of reading the field.
					UpdateMenu(SearchView.SV_LOCAL_FILE_FOLDER);
					m_activeSearch = SearchView.SV_LOCAL_FILE_FOLDER;
					// Syncs the Arrange By checks with the newly shown control's own sort order.
					Control_SortOrderChanged(m_uCtrlLocalFileFolder.getSortOrder());
				}
				else if(lbxItem.ViewType == SearchView.SV_RECOVERY_POINT) 
				{
					m_uCtrlLocalFileFolder.Visible = false;
					m_uCtrlSearchRecoveryPoint.Visible = true;
					UpdateMenu(SearchView.SV_RECOVERY_POINT);
					m_activeSearch = SearchView.SV_RECOVERY_POINT;
					Control_SortOrderChanged(m_uCtrlSearchRecoveryPoint.GetSortOrder());
				}
			}
		}
		/// <summary>
		/// Paints each row by hand. The header is bold at offset 12 with a rule under it, and index
		/// 3 is bold without a rule. Other rows sit at offset 20 with a highlight exactly as wide
		/// as the text, which is focused, unfocused or grey when disabled. The early return
		/// prevents painting with disposed brushes after FormClosing.
		/// </summary>
		private void m_lbxSearchMethods_DrawItem(object sender, DrawItemEventArgs e)
		{
			if(m_lbxSearchMethods.Items == null || m_lbxSearchMethods.Items.Count == 0 || m_bDisposed)
				return;

			Font font = Themes.Enterprise.RandomAccessDialog.PageListFont;
			SearchMethodLbxItem item = m_lbxSearchMethods.Items[e.Index] as SearchMethodLbxItem;
			string itemString = item.ToString();
			SizeF stringSize = e.Graphics.MeasureString(itemString, font);
			if(item.IsHeader())
			{					
				e.Graphics.FillRectangle(backgroundBrush, 
					new Rectangle(e.Bounds.Left, e.Bounds.Top - 2, e.Bounds.Width, e.Bounds.Height));
				font = new Font(font, font.Style | FontStyle.Bold);
				e.Graphics.DrawString(itemString, font, textBrush, 
					e.Bounds.X + 12, 
					e.Bounds.Y + 13);
				font.Dispose();
				Pen thinPen = new Pen(selectedBrush, 1f);
				// The rule sits at textHeight + 15 below the row top. It stays inside the header
				// height of textHeight + 30 set by MeasureItem; with a 16-pixel text height, that
				// puts it at 31 within a 46-pixel row.
				e.Graphics.DrawLine(thinPen, 
					new Point(m_lbxSearchMethods.ClientRectangle.Left, e.Bounds.Y + textHeight + 15),
					new Point(m_lbxSearchMethods.ClientRectangle.Right, e.Bounds.Y + textHeight + 15));
				thinPen.Dispose();
			}
			else if(e.Index == 3)
			{
				e.Graphics.FillRectangle(backgroundBrush, 
					new Rectangle(e.Bounds.Left, e.Bounds.Top - 2, e.Bounds.Width, e.Bounds.Height));
				font = new Font(font, font.Style | FontStyle.Bold);
				e.Graphics.DrawString(itemString, font, textBrush, 
					e.Bounds.X + 12, 
					e.Bounds.Y + 13);
				font.Dispose();
			}
			else
			{
				e.Graphics.FillRectangle(backgroundBrush, 
					new Rectangle(e.Bounds.Left, e.Bounds.Top - 2, e.Bounds.Width, e.Bounds.Height));
				
				if( ((e.State & DrawItemState.Selected) == DrawItemState.Selected) )
				{
					RectangleF backgroundRect = new RectangleF(new PointF(e.Bounds.X + 20, e.Bounds.Y - 2), new SizeF(stringSize.Width, stringSize.Height + 2));
					if(m_lbxSearchMethods.Focused)
					{
						e.Graphics.FillRectangle(selectedBrush, backgroundRect);
						e.Graphics.DrawString(itemString, font, selectedTextBrush, 
							e.Bounds.X + 20, e.Bounds.Y - 1);
					}
					else
					{
						e.Graphics.FillRectangle(selectedNotFocusedBrush, backgroundRect);
						// With system colours the unfocused highlight keeps the selected-text
						// brush; with theme colours it falls back to normal text colour.
						if(Themes.Enterprise.UseSystemColors)
						{
							e.Graphics.DrawString(itemString, font, selectedTextBrush, 
								e.Bounds.X + 20, e.Bounds.Y - 1);
						}
						else
						{
							e.Graphics.DrawString(itemString, font, textBrush, 
								e.Bounds.X + 20, e.Bounds.Y - 1);
						}
					}
				}
				else
				{
					if(item.ItemEnabled)
					{
						e.Graphics.DrawString(itemString, font, textBrush, 
							e.Bounds.X + 20, e.Bounds.Y - 1);
					}
					else
					{
						e.Graphics.DrawString(itemString, font, disabledTextBrush, 
							e.Bounds.X + 20, e.Bounds.Y - 1);
					}
				}
			}
		}
		/// <summary>
		/// Called once for each row because the list draws in variable-height mode. The header gets
		/// textHeight + 30 pixels to make room for its rule, and every other row gets textHeight +
		/// 3; with a 16-pixel text height that is 46 and 19.
		/// </summary>
		private void m_lbxSearchMethods_MeasureItem(object sender, MeasureItemEventArgs e)
		{
			if(textHeight == -1)
			{
				Font font = Themes.Enterprise.RandomAccessDialog.PageListFont;
				SizeF stringSize = e.Graphics.MeasureString("TEST" + "String", font);
				textHeight = (int)Math.Round(stringSize.Height);
			}
			if(((SearchMethodLbxItem)m_lbxSearchMethods.Items[e.Index]).IsHeader())
			{
				e.ItemHeight = textHeight + 30;
			}
			else
			{
				e.ItemHeight = textHeight + 3;
			}
		}
		#endregion List Box Event Handlers

		/// <summary>
		/// Opens the program help dialog modally, owned by this form.
		/// </summary>
		private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			DlgUserAssistance dlgProgramHelp = new DlgUserAssistance();
			dlgProgramHelp.ShowDialog(this);
		}
		private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			HelpProvider.DisplayHelp("RecoverMyFiles.htm");
		}
		/// <summary>
		/// Same topic as the Dialog Help menu item, so context help and the menu show the same
		/// page.
		/// </summary>
		public override string ContextHelpTopicID { get { return "RecoverMyFiles.htm"; } }
   
        /// <summary>
        /// Re-applies the drop-down direction whenever a top-level menu is clicked, so a change in
        /// the handedness setting takes effect before the menu opens.
        /// </summary>
        private void m_baseMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SetHandednessForMenus();
        }
        /// <summary>
        /// Applies one direction to all five top-level menus; nested submenus are not set here.
        /// </summary>
        private void SetHandednessForMenus()
        {
            ToolStripDropDownDirection dir = VProUtils.SetHandedness();
            m_FileMenu.DropDownDirection = dir;
            m_menuItemEdit.DropDownDirection = dir;
            m_ViewMenu.DropDownDirection = dir;
            m_ToolsMenu.DropDownDirection = dir;
            m_HelpMenu.DropDownDirection = dir;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool bDisposing)
		{
			// Only the designer container is released here; the brushes are disposed in
			// FormClosing.
			if(bDisposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(bDisposing);
		}

        /// <summary>
        /// Lays out the menu strip, the selector list and the view panel. The list uses
        /// variable-height owner drawing, which is what makes MeasureItem and DrawItem run. A
        /// hidden cancel button placed off-screen at x = -1000 is set as the form's CancelButton,
        /// so Escape closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileFolder));
            this.m_lblStatusBar = new System.Windows.Forms.Label();
            this.m_baseMenu = new UI.Controls.MenuStatusStrip();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OpenLocationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ImportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ShowAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menuItemViewArrange = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeFile = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeSize = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeDate = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miViewArrangeFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miGoto = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miBack = new System.Windows.Forms.ToolStripMenuItem();
            this.m_miForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_miRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemRecoverFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemExplore = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menuItemShowVersions = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_pnlSelector = new System.Windows.Forms.Panel();
            this.m_lbxSearchMethods = new System.Windows.Forms.ListBox();
            this.m_pnlView = new System.Windows.Forms.Panel();
            this.m_btnHiddenCancel = new System.Windows.Forms.Button();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_pnlSelector.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnHiddenCancel);
            this.BaseButtonBar.Controls.Add(this.m_lblStatusBar);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 521);
            this.BaseButtonBar.Size = new System.Drawing.Size(853, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_pnlView);
            this.ContentArea.Controls.Add(this.m_pnlSelector);
            this.ContentArea.Controls.Add(this.m_baseMenu);
            this.ContentArea.Size = new System.Drawing.Size(853, 521);
            // 
            // m_lblStatusBar
            // 
            this.m_lblStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblStatusBar.AutoEllipsis = true;
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatusBar, true);
            this.m_lblStatusBar.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusBar.Location = new System.Drawing.Point(3, 14);
            this.m_lblStatusBar.Name = "m_lblStatusBar";
            this.m_lblStatusBar.Size = new System.Drawing.Size(847, 16);
            this.m_lblStatusBar.TabIndex = 28;
            // 
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Right;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_menuItemEdit,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(853, 24);
            this.m_baseMenu.TabIndex = 102;
            this.m_baseMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_baseMenu_ItemClicked);
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_OpenLocationMenuItem,
            this.m_ImportMenuItem,
            this.menuItem4,
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            // 
            // m_OpenLocationMenuItem
            // 
            this.m_OpenLocationMenuItem.Enabled = false;
            this.m_OpenLocationMenuItem.Name = "m_OpenLocationMenuItem";
            this.m_OpenLocationMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_OpenLocationMenuItem.Text = "*Open...";
            this.m_OpenLocationMenuItem.Click += new System.EventHandler(this.m_OpenLocationMenuItem_Click);
            // 
            // m_ImportMenuItem
            // 
            this.m_ImportMenuItem.Name = "m_ImportMenuItem";
            this.m_ImportMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_ImportMenuItem.Text = "*Import Data";
            this.m_ImportMenuItem.Click += new System.EventHandler(this.m_ImportMenuItem_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(133, 6);
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(136, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.m_ExitMenuItem_Click);
            // 
            // m_menuItemEdit
            // 
            this.m_menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemSelectAll,
            this.menuItem3,
            this.m_menuItemDelete});
            this.m_menuItemEdit.Name = "m_menuItemEdit";
            this.m_menuItemEdit.Size = new System.Drawing.Size(41, 20);
            this.m_menuItemEdit.Text = "*Edit";
            // 
            // m_menuItemSelectAll
            // 
            this.m_menuItemSelectAll.Enabled = false;
            this.m_menuItemSelectAll.Name = "m_menuItemSelectAll";
            this.m_menuItemSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.m_menuItemSelectAll.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemSelectAll.Text = "*Select All";
            this.m_menuItemSelectAll.Click += new System.EventHandler(this.m_menuItemSelectAll_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // m_menuItemDelete
            // 
            this.m_menuItemDelete.Enabled = false;
            this.m_menuItemDelete.Name = "m_menuItemDelete";
            this.m_menuItemDelete.Size = new System.Drawing.Size(160, 22);
            this.m_menuItemDelete.Text = "*Delete";
            this.m_menuItemDelete.Click += new System.EventHandler(this.m_menuItemDelete_Click);
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ShowAllMenuItem,
            this.m_miViewSeparator1,
            this.m_menuItemViewArrange,
            this.m_miGoto,
            this.toolStripSeparator1,
            this.m_miRefresh});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            // 
            // m_ShowAllMenuItem
            // 
            this.m_ShowAllMenuItem.Name = "m_ShowAllMenuItem";
            this.m_ShowAllMenuItem.Size = new System.Drawing.Size(180, 22);
            this.m_ShowAllMenuItem.Text = "*View All File Versions";
            this.m_ShowAllMenuItem.Click += new System.EventHandler(this.m_ShowAllMenuItem_Click);
            // 
            // m_miViewSeparator1
            // 
            this.m_miViewSeparator1.Name = "m_miViewSeparator1";
            this.m_miViewSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // m_menuItemViewArrange
            // 
            this.m_menuItemViewArrange.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miViewArrangeFile,
            this.m_miViewArrangeSize,
            this.m_miViewArrangeDate,
            this.m_miViewArrangeFolder});
            this.m_menuItemViewArrange.Name = "m_menuItemViewArrange";
            this.m_menuItemViewArrange.Size = new System.Drawing.Size(180, 22);
            this.m_menuItemViewArrange.Text = "*Arrange By";
            // 
            // m_miViewArrangeFile
            // 
            this.m_miViewArrangeFile.Checked = true;
            this.m_miViewArrangeFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_miViewArrangeFile.Name = "m_miViewArrangeFile";
            this.m_miViewArrangeFile.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeFile.Text = "*File name";
            this.m_miViewArrangeFile.Click += new System.EventHandler(this.m_miViewArrangeFile_Click);
            // 
            // m_miViewArrangeSize
            // 
            this.m_miViewArrangeSize.Name = "m_miViewArrangeSize";
            this.m_miViewArrangeSize.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeSize.Text = "*Size";
            this.m_miViewArrangeSize.Click += new System.EventHandler(this.m_miViewArrangeSize_Click);
            // 
            // m_miViewArrangeDate
            // 
            this.m_miViewArrangeDate.Name = "m_miViewArrangeDate";
            this.m_miViewArrangeDate.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeDate.Text = "*Date";
            this.m_miViewArrangeDate.Click += new System.EventHandler(this.m_miViewArrangeDate_Click);
            // 
            // m_miViewArrangeFolder
            // 
            this.m_miViewArrangeFolder.Name = "m_miViewArrangeFolder";
            this.m_miViewArrangeFolder.Size = new System.Drawing.Size(139, 22);
            this.m_miViewArrangeFolder.Text = "*Folder name";
            this.m_miViewArrangeFolder.Click += new System.EventHandler(this.m_miViewArrangeFolder_Click);
            // 
            // m_miGoto
            // 
            this.m_miGoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_miBack,
            this.m_miForward});
            this.m_miGoto.Name = "m_miGoto";
            this.m_miGoto.Size = new System.Drawing.Size(180, 22);
            this.m_miGoto.Text = "*Go To";
            // 
            // m_miBack
            // 
            this.m_miBack.Name = "m_miBack";
            this.m_miBack.Size = new System.Drawing.Size(119, 22);
            this.m_miBack.Text = "*Back";
            this.m_miBack.Click += new System.EventHandler(this.m_miBack_Click);
            // 
            // m_miForward
            // 
            this.m_miForward.Name = "m_miForward";
            this.m_miForward.Size = new System.Drawing.Size(119, 22);
            this.m_miForward.Text = "*Forward";
            this.m_miForward.Click += new System.EventHandler(this.m_miForward_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // m_miRefresh
            // 
            this.m_miRefresh.Name = "m_miRefresh";
            this.m_miRefresh.Size = new System.Drawing.Size(180, 22);
            this.m_miRefresh.Text = "*Refresh";
            this.m_miRefresh.Click += new System.EventHandler(this.m_miRefresh_Click);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menuItemRecoverFiles,
            this.m_menuItemExplore,
            this.m_menuItemShowVersions});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_menuItemRecoverFiles
            // 
            this.m_menuItemRecoverFiles.Enabled = false;
            this.m_menuItemRecoverFiles.Name = "m_menuItemRecoverFiles";
            this.m_menuItemRecoverFiles.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemRecoverFiles.Text = "*Recover Files...";
            this.m_menuItemRecoverFiles.Click += new System.EventHandler(this.m_menuItemRecoverFiles_Click);
            // 
            // m_menuItemExplore
            // 
            this.m_menuItemExplore.Name = "m_menuItemExplore";
            this.m_menuItemExplore.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemExplore.Text = "*Explore";
            this.m_menuItemExplore.Click += new System.EventHandler(this.m_menuItemExplore_Click);
            // 
            // m_menuItemShowVersions
            // 
            this.m_menuItemShowVersions.Name = "m_menuItemShowVersions";
            this.m_menuItemShowVersions.Size = new System.Drawing.Size(155, 22);
            this.m_menuItemShowVersions.Text = "*Show versions";
            this.m_menuItemShowVersions.Click += new System.EventHandler(this.m_menuItemShowVersions_Click);
            // 
            // m_HelpMenu
            // 
            this.m_HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgramHelpMenuItem,
            this.m_DialogHelpMenuItem});
            this.m_HelpMenu.Name = "m_HelpMenu";
            this.m_HelpMenu.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_HelpMenu.Size = new System.Drawing.Size(45, 20);
            this.m_HelpMenu.Text = "*Help";
            // 
            // m_ProgramHelpMenuItem
            // 
            this.m_ProgramHelpMenuItem.Name = "m_ProgramHelpMenuItem";
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.m_ProgramHelpMenuItem_Click);
            // 
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.m_DialogHelpMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RecoverFile32x32.gif");
            this.imageList1.Images.SetKeyName(1, "RecoverComputer32x32.gif");
            // 
            // m_pnlSelector
            // 
            this.m_pnlSelector.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.m_pnlSelector.Controls.Add(this.m_lbxSearchMethods);
            this.m_pnlSelector.Location = new System.Drawing.Point(0, 24);
            this.m_pnlSelector.Margin = new System.Windows.Forms.Padding(7);
            this.m_pnlSelector.Name = "m_pnlSelector";
            this.m_pnlSelector.Size = new System.Drawing.Size(180, 497);
            this.m_pnlSelector.TabIndex = 104;
            // 
            // m_lbxSearchMethods
            // 
            this.m_lbxSearchMethods.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbxSearchMethods.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_lbxSearchMethods.FormattingEnabled = true;
            this.m_lbxSearchMethods.HorizontalScrollbar = true;
            this.m_lbxSearchMethods.ItemHeight = 14;
            this.m_lbxSearchMethods.Location = new System.Drawing.Point(15, 15);
            this.m_lbxSearchMethods.Name = "m_lbxSearchMethods";
            this.m_lbxSearchMethods.Size = new System.Drawing.Size(153, 467);
            this.m_lbxSearchMethods.TabIndex = 0;
            this.m_lbxSearchMethods.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.m_lbxSearchMethods_DrawItem);
            this.m_lbxSearchMethods.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.m_lbxSearchMethods_MeasureItem);
            this.m_lbxSearchMethods.SelectedIndexChanged += new System.EventHandler(this.m_lbxSearchMethods_SelectedIndexChanged);
            // 
            // m_pnlView
            // 
            this.m_pnlView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlView.Location = new System.Drawing.Point(185, 24);
            this.m_pnlView.Name = "m_pnlView";
            this.m_pnlView.Size = new System.Drawing.Size(668, 497);
            this.m_pnlView.TabIndex = 105;
            // 
            // m_btnHiddenCancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnHiddenCancel, true);
            this.m_btnHiddenCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnHiddenCancel.Location = new System.Drawing.Point(-1000, 10);
            this.m_btnHiddenCancel.Name = "m_btnHiddenCancel";
            this.m_btnHiddenCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnHiddenCancel.TabIndex = 29;
            this.m_btnHiddenCancel.TabStop = false;
            this.m_btnHiddenCancel.Text = "*Cancel";
            this.m_btnHiddenCancel.UseVisualStyleBackColor = true;
            // 
            // DlgFileFolder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnHiddenCancel;
            this.ClientSize = new System.Drawing.Size(853, 561);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "DlgFileFolder";
            this.Text = "*Recover My Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolder_FormClosing);
            this.Load += new System.EventHandler(this.DlgFileFolder_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_pnlSelector.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion


	}
}
