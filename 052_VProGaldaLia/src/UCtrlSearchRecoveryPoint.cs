/*
 * Lets the user choose a recovery point, mount it, search its mounted folders for files and
 * folders matching a pattern, and then open or recover what it finds. Search runs on a
 * BackgroundWorker. The worker thread walks each mount point and appends new list items to a
 * pending list under a lock, and a one-second UI timer moves that list into the ListView; the
 * completion handler moves the rest, sorts and resets the Search button. Each search text goes
 * into a combo-box history, kept in the registry up to ten entries, and into a back/forward queue.
 * The Load handler creates the shared mount info object, and most handlers dereference it, so they
 * depend on Load having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Permissions;
using UI;
using UI.Controls;
using UI.Forms;
using System.Security;
using VProObj;
using VPro.GaldaLia.Resources;
using VPro.Utils;

namespace VPro.GaldaLia
{
	/// <summary>
	/// UCtrlSearchRecoveryPoint
	/// </summary>
	public class UCtrlSearchRecoveryPoint : System.Windows.Forms.UserControl
	{
		#region Overrides

		/// <summary>
		/// ItemSelected carries the current selection count and is raised on every selection
		/// change; SortOrderChanged carries the arrange column index, 0 to 3.
		/// </summary>
		public delegate void ItemSelectionHandler( int count );
		public delegate void SortOrderChangeHandler ( int sortItem );
		public event ItemSelectionHandler ItemSelected;
		public event SortOrderChangeHandler SortOrderChanged;

		/// <summary>
		/// Constructor 
		/// </summary>
		public UCtrlSearchRecoveryPoint() : this( null )
		{
		}


		/// <summary>
		/// The connection may be null when the parameterless constructor is used; Load reads its
		/// volumes inside a try, so a null connection with no default item ends with no recovery
		/// point selected.
		/// </summary>
		public UCtrlSearchRecoveryPoint( VProConnection vProConn)
		{
			// Created before InitSearchHistory runs at the end of the constructor, which clears
			// this queue and would fail on a null list.
			_mAlSearchQueue		= new ArrayList();			

			_mConnection = vProConn;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			LocalizeText();
			// The fonts are derived after InitializeComponent so they copy the combo box's
			// designer font. The italic one marks the grey prompt text and the regular one marks
			// user text; FormClosing disposes both.
			_mItalicSearch = new Font( m_cobSearchText.Font, FontStyle.Italic );
			_mRegularSearch = new Font( m_cobSearchText.Font, FontStyle.Regular );


			m_listView.SmallImageList					= ImageService.PrimaryImageList16;
			m_ToolStrip.ImageList						= ImageService.PrimaryImageList16;

			m_tsbActionButton.ImageIndex				= ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY	);

			m_tsbBackButton.ImageIndex					= ImageService.GetImageIndex( ImageService.Image16.NAVIGATION_PREVIOUS			);
			m_tsbForwardButton.ImageIndex				= ImageService.GetImageIndex( ImageService.Image16.NAVIGATION_NEXT				);

			m_tsbOpenLocationButton.ImageIndex			= ImageService.GetImageIndex( ImageService.Image16.COMMON_OPEN					);

			m_tsbArrangeByButton.ImageIndex				= ImageService.GetImageIndex( ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP	);

			m_tsbExplore.ImageIndex						= ImageService.GetImageIndex( ImageService.Image16.IMAGEACTION_EXPLORE );

			// With _mICurrentSortColumn still -1, ArrangeHelper(0) chooses ascending order by the
			// first column and checks the File arrange item.
			InitSearchHistory();
			ArrangeHelper( 0 );

		}
		#endregion

		#region Declarations
		// member variables
		private const int								MaxNumberOfListViewEntries = 10000;
		/// <summary>
		/// Once the ListView holds more than this many items, SearchForFiles stops scanning further
		/// directories, and the completion handler reports that the maximum was reached.
		/// </summary>
		private VProConnection							_mConnection;
		private DlgFileFolder.SetStatusBarTextDelegate	_mStatusBarTextDelegate;
		private MountRestorePointItemInfo				_mMountRestorePointItemInfo;
		/// <summary>
		/// The worker polls the cancel flag between directory entries; RunWorkerCompleted clears
		/// both flags.
		/// </summary>
		private bool									_mBSearchInProgress = false;
		private bool									_mBCancelSearch = false;
		/// <summary>
		/// The wildcard pattern passed to GetFileSystemInfos; Search sets it before starting the
		/// worker, and the worker only reads it.
		/// </summary>
		private string									_mSFilter;
		/// <summary>
		/// The back/forward list of search texts; _mICurQueueIndex points at the current entry and
		/// is -1 while the list is empty.
		/// </summary>
		private readonly ArrayList						_mAlSearchQueue; // Use a queue based on ArrayList so we can export it
		/// <summary>
		/// Passed by ref to DlgMountConfirm, so any value the dialog assigns is kept for the next
		/// Explore.
		/// </summary>
		private string									_mSNetUsername;
		private string									_mSNetPassword;
		/// <summary>
		/// Items found by the worker but not yet shown. The field is null when nothing is pending,
		/// and every access is guarded by lock(this).
		/// </summary>
		private ArrayList								_mAlItemsToAdd;
		private Font									_mItalicSearch;
		private Font									_mRegularSearch;
		/// <summary>
		/// If set before Load, this item is used instead of the newest image found across the
		/// connection's volumes.
		/// </summary>
		private RestorePointItem						_mRpiDefault;

		/// <summary>
		/// {0} is filled with the product name; values are stored under the names "1" to "10"
		/// beneath HKEY_CURRENT_USER.
		/// </summary>
		private const string KEY_SEARCH_HISTORY			= "Software\\Gardetec\\{0}\\SearchHistoryRP";
		/// <summary>
		/// Guards UpdatePulse_Tick against running its drain while a previous one is still in
		/// progress.
		/// </summary>
		private bool									_mBInUpdate = false;

		#endregion




		#region Properties
		public VProConnection Connection
		{
			get { return _mConnection; }
			set { _mConnection = value; }
		}

		public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate
		{
			get { return _mStatusBarTextDelegate; }
			set { _mStatusBarTextDelegate = value; }
		}

		/// <summary>
		/// The setter only forwards to the delegate when one is set. SearchForFiles assigns it from
		/// the worker thread, so the delegate is invoked on that thread too.
		/// </summary>
		public string StatusBarText
		{
			set 
			{
				if( _mStatusBarTextDelegate != null )
					_mStatusBarTextDelegate.Invoke( value );
			}
		}

		public int FileItemCount
		{
			get { return m_listView.Items.Count; }
		}

		public int FileItemSelectionCount
		{
			get { return m_listView.SelectedItems.Count; }
		}

		private int _mICurrentSortColumn = -1;
		private bool _mBCurrentSortAscending = true;

		// Back/Forward buttons
		int _mICurQueueIndex = -1;

		/// <summary>
		/// Mirrors the Back button's state as last set by UpdateQueueButtons or InitSearchHistory,
		/// so the parent can match its own menu items.
		/// </summary>
		public bool GoBackButtonState
		{
			get { return m_tsbBackButton.Enabled; }
		}
		public bool GoForwardButtonState
		{
			get { return m_tsbForwardButton.Enabled; }
		}

		/// <summary>
		/// Makes the "no recovery points" message in the VisibleChanged handler appear at most once
		/// for this control.
		/// </summary>
		bool _mBShowNoPointsMsg = true;

		public RestorePointItem DefaultRestorePointItem
		{
			set { _mRpiDefault = value; }
		}
		#endregion

		#region Localization

		/// <summary>
		/// If any lookup throws, the remaining assignments are skipped and the exception is
		/// swallowed, so later controls keep their designer text.
		/// </summary>
		public void LocalizeText()
		{
			try
			{
				Text						= StringTable.GetString( "TITLE_RESTORE_FILES"	);
				// Only for this control's UI
				m_lCaption.Text				= StringTable.GetString( "UIM_LABEL_ENTER_SEARCH_TEXT"	);
				m_btnSearch.Text			= StringTable.GetString( "UIM_BUTTON_SEARCH"	);
				m_btnChangeRP.Text			= StringTable.GetString( "BTN_CHANGE"			);
				m_gbxRecoveryPoint.Text		= StringTable.GetString( "GROUPBOX_RECOVERY_POINT" );
				m_Description.Text			= StringTable.GetString( "COL_NAME"				);
				m_Size.Text					= StringTable.GetString( "COL_SIZE"				);
				m_DateTime.Text				= StringTable.GetString( "COL_EVENTS_DATE"		);
				m_Contents.Text				= StringTable.GetString( "UIM_COL_FOLDER"		);
				m_tsbActionButton.Text						= StringTable.GetString( "TOOLBUTTON_RECOVER_FILES"	);
				m_tsbActionButton.ToolTipText				= StringTable.GetString( "TOOLTIP_RECOVER_FILES"	);
				m_tsbBackButton.ToolTipText					= StringTable.GetString( "UIM_BUTTON_BACK_SEARCH"	);
				m_tsbForwardButton.ToolTipText				= StringTable.GetString( "UIM_BUTTON_FORWARD_SEARCH");
				m_tsbOpenLocationButton.ToolTipText			= StringTable.GetString( "UIM_ALT_OPEN_FILE"		);
				m_tsbArrangeByButton.Text					= StringTable.GetString( "UIM_BUTTON_ARRANGE_BY"	);
				m_tsbArrangeByButton.ToolTipText			= StringTable.GetString( "UIM_ALT_ARRANGE_BY"		);
				m_tsbExplore.Text							= StringTable.GetString( "ADV_BUTTON_EXPLORE"		);
				m_tsbExplore.ToolTipText					= StringTable.GetString( "UIM_ALT_EXPLORE_DATE_RANGE"		);
				m_tsmiArrangeFileName.Text					= StringTable.GetString( "MENU_FILE" );
				m_tsmiArrangeSize.Text						= StringTable.GetString( "UIM_MENU_ARRANGE_BY_SIZE" );
				m_tsmiArrangeDate.Text						= StringTable.GetString( "UIM_MENU_ARRANGE_BY_DATE_TIME" );
				m_tsmiArrangeFolderName.Text				= StringTable.GetString( "UIM_MENU_ARRANGE_BY_FOLDER" );
				// This prompt string doubles as the placeholder; Search, Enter and Leave compare
				// the combo text against it to tell "no search text" from user input.
				m_cobSearchText.Text						= StringTable.GetString( "UIM_MSG_ENTER_SEARCH_TEXT" );
				m_cMenuItemOpen.Text						= StringTable.GetString( "UIM_MENU_OPEN_LOCATION" );
				m_cMenuItemRecoverFiles.Text				= StringTable.GetString( "BUTTON_RECOVER_FILES" );
				m_cMenuItemSelectAll.Text					= StringTable.GetString( "UIM_MENU_ITEM_SELECT_ALL" );
				m_lblRPInfo.Text			= "";
				m_lblRPFilename.Text		= "";
				// When called from the constructor no status delegate is set yet, so this
				// assignment does nothing then.
				StatusBarText				= "";
			}
			catch {}
		}

		#endregion

		private void m_lblRPFilename_MouseHover(object Sender, EventArgs e)
		{
			m_toolTipRecPoint.SetToolTip( m_lblRPFilename, m_lblRPFilename.Text );
		}

		#region Public Methods

		[SecurityPermission( SecurityAction.LinkDemand )]
		public void MenuNotification( DlgFileFolder.UserControlActions actions )
		{
			// Maps the parent's menu and toolbar actions to the same handlers the control's own
			// buttons use. The arrange codes match the ListView column order: 0 file, 1 size, 2
			// date, 3 folder.
			if( actions == DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES )
				RestoreFiles();
			else if( actions == DlgFileFolder.UserControlActions.TASKS_EXPLORE)
				ExploreRecoveryPoint();
			else if( actions == DlgFileFolder.UserControlActions.SELECT_ALL )
			{
				foreach( ListViewItem lvi in m_listView.Items )
					lvi.Selected = true;
			}
			else if( actions == DlgFileFolder.UserControlActions.FILE_IMPORT )
			{
			}
			else if( actions == DlgFileFolder.UserControlActions.FILE_OPEN )
				OpenSelectedFile();
			else if( actions == DlgFileFolder.UserControlActions.GOTO_BACK )
				BackButton();
			else if( actions == DlgFileFolder.UserControlActions.GOTO_FORWARD )
				ForwardButton();
			else if( actions == DlgFileFolder.UserControlActions.VIEW_ALL_VERSIONS )
			{
			}
			else if( actions == DlgFileFolder.UserControlActions.ARRANGE_BY_FOLDER )
				ArrangeHelper( 3 );
			else if( actions == DlgFileFolder.UserControlActions.ARRANGE_BY_FILE )
				ArrangeHelper( 0 );
			else if( actions == DlgFileFolder.UserControlActions.ARRANGE_BY_SIZE )
				ArrangeHelper( 1 );
			else if( actions == DlgFileFolder.UserControlActions.ARRANGE_BY_DATETIME )
				ArrangeHelper( 2 );
		}

		private void UCtrlSearchRecoveryPoint_Load(object sender, System.EventArgs e)
		{
			// Clearing the text first lets the Leave handler install the placeholder. Its first
			// condition is true, so it never reaches the mount info object, which is still null at
			// this point.
			m_cobSearchText.Text = string.Empty;
			m_cobSearchText_Leave( sender, null );
			m_lblEmpty.Text = StringTable.GetString( "UIM_MSG_INITIAL_EMPTY_LIST" );
			// Creates the shared mount info that Search, the worker, the button-state code and the
			// Leave handler all rely on.
			_mMountRestorePointItemInfo = new MountRestorePointItemInfo( this.ParentForm, _mConnection );

			try
			{
				if( _mRpiDefault != null )
				{
					_mMountRestorePointItemInfo.RestorePointItem = _mRpiDefault;
				}
				else
				{
					// Calculate latest recovery point
					Array vpArrayVolumes = _mConnection.Volumes;
					if( vpArrayVolumes != null && vpArrayVolumes.Length != 0 )
					{
						VProObj.Image vpImageLatest	= null;
						// Starts at DateTime's default (MinValue), so any real timestamp wins.
						// Because the comparison is strict, on equal timestamps the first image
						// met keeps the slot.
						DateTime dtLatest			= new System.DateTime();
						Volume pILatestVolume	= null;

						// Find the latest image across all volumes
						foreach( Volume pIVolume in vpArrayVolumes )
						{
							Array vpArrayVolumeImages = pIVolume.Images as Array;
							if( vpArrayVolumeImages != null && vpArrayVolumeImages.Length != 0 )
							{
								foreach( VProObj.Image pIImage in vpArrayVolumeImages )
								{
									if( pIImage.Timestamp > dtLatest )
									{
										vpImageLatest	= pIImage;
										dtLatest		= pIImage.Timestamp;
										pILatestVolume	= pIVolume;
									}
								}
							}
						}

						if( pILatestVolume != null && vpImageLatest != null )
						{
							_mMountRestorePointItemInfo.RestorePointItem = new RestorePointItem( _mConnection, pILatestVolume, vpImageLatest );
						}
					}
				}
			}
			catch{}
			SetRPTextInfo();
			// Calling the selection handler with no selection initialises the toolbar, context
			// menu and Search button states, and raises ItemSelected with 0.
			m_listView_SelectedIndexChanged( null, null );
		}

		public void DismountMyRecoveryPoints()
		{
			// With no item, the next UpdateButtonStates disables Search, and Search itself refuses
			// to run and shows the "no recovery points" message.
			_mMountRestorePointItemInfo.RestorePointItem = null;
		}

		public void FormClosing()
		{
			// Dispose only frees the designer components container, which does not hold these
			// fonts, so the owner calls this when closing.
			if( _mItalicSearch != null )
			{
				_mItalicSearch.Dispose();
				_mItalicSearch = null;
			}

			if( _mRegularSearch != null )
			{
				_mRegularSearch.Dispose();
				_mRegularSearch = null;
			}
		}

		#endregion

		#region Recovery Point

		private void SetRPTextInfo()
		{
			// Falls back to "none selected" only while the info object is null, that is, before
			// Load has run.
			string sInfo = StringTable.GetString( "MSG_NONE_SELECTED" );
			string sPath = StringTable.GetString( "MSG_NONE_SELECTED" );

			if( _mMountRestorePointItemInfo != null )
			{
				sInfo = _mMountRestorePointItemInfo.RPInfoText;
				sPath = _mMountRestorePointItemInfo.RPFilenameText;
			}

			m_lblRPInfo.Text		= StringTable.GetString( "LBL_RECOVERY_POINT_CREATEDC" ) + "  " + sInfo;
			m_lblRPFilename.Text	= StringTable.GetString( "LBL_RECOVERY_POINT_FILENAMEC" ) + "  " + sPath;
		}

		private void m_btnChangeRP_Click(object sender, System.EventArgs e)
		{
			ChangeRecoveryPoint();
		}

		private void ExploreRecoveryPoint()
		{
			if( _mMountRestorePointItemInfo != null && _mMountRestorePointItemInfo.RestorePointItem != null )
			{
				// Copies the item's image restore points into a fresh list for the mount dialog,
				// passing false for its read-write flag.
				ArrayList imageRPList = new ArrayList();
				foreach( ImageRestorePoint irp in _mMountRestorePointItemInfo.RestorePointItem.alImageRestorePoints )
					imageRPList.Add( irp );
				bool bMountReadWrite = false;
				DlgMountConfirm dlgMountConfirm = new DlgMountConfirm( imageRPList, _mConnection, bMountReadWrite, ref _mSNetUsername, ref _mSNetPassword );
				dlgMountConfirm.ShowDialog( this );
			}
		}

		private void ChangeRecoveryPoint()
		{
			try
			{
				DlgRecPointSelection dlgRecPoints = new DlgRecPointSelection( _mConnection );
				if( dlgRecPoints.ShowDialog( this ) == DialogResult.OK )
				{
					// The dialog can return OK with no selection. In that case the current item is
					// kept, but the labels are still refreshed.
					if( dlgRecPoints.SelectedRestorePointItem != null )
					{
						_mMountRestorePointItemInfo.RestorePointItem = dlgRecPoints.SelectedRestorePointItem;
						m_btnSearch.Enabled = true;
					}
					SetRPTextInfo();
				}
			}
			catch( Exception ex )
			{
				Result result = new Result( "ERR_OPENING_RESTORE_ITEM" );
				// Uses the exception message as detail under a fixed error code; the dialog title
				// comes from the parent form.
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error );
			}
		}

		#endregion


		#region File Search

		private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateButtonStates();

			// Open needs exactly one selected item and Recover needs at least one, matching the
			// toolbar rules in UpdateButtonStates.
			int iSelectionCount = m_listView.SelectedItems.Count;
			if( ItemSelected != null )
				ItemSelected( iSelectionCount );
			if( iSelectionCount > 0 )
			{
				if( iSelectionCount == 1 )
				{
					m_cMenuItemOpen.Enabled = true;
				}
				else
				{
					m_cMenuItemOpen.Enabled = false;
				}
				m_cMenuItemRecoverFiles.Enabled = true;
			}
			else
			{
				m_cMenuItemOpen.Enabled = false;
				m_cMenuItemRecoverFiles.Enabled = false;
			}
		}

		private void UpdateButtonStates()
		{
			// Update the file menu items
			m_tsbActionButton.Enabled = ( m_listView.SelectedItems.Count > 0 );
			m_tsbOpenLocationButton.Enabled = ( m_listView.SelectedItems.Count == 1 );
			// The "empty" label sits over the list and shows only when the list has no rows.
			m_lblEmpty.Visible = ( m_listView.Items.Count == 0 );

			if( NavigationButtonStateChanged != null )
				NavigationButtonStateChanged.Invoke( this, null ); //Notify parent of state change
			// Dereferences the mount info, so this is only reached after Load has created it.
			this.m_btnSearch.Enabled	= ( _mMountRestorePointItemInfo.RestorePointItem != null );
		}

		private void SearchForFiles( string rootFolder, DirectoryInfo dirInfo, string filter, string origDriveLetter )
		{
			if( _mBCancelSearch )
				return;
			try
			{
				// Checked once per directory before its entries are listed, so a single large
				// directory can still push the count past the limit.
				if( m_listView.Items.Count > MaxNumberOfListViewEntries )
					return;
				// Keeps the status text starting at the root's trailing separator. For a root of
				// "M:\mnt\" (length 7) the position is 6, so "M:\mnt\a\b.txt" is shown as
				// "\a\b.txt".
				int curRootFolderPos = 0;
				if( !string.IsNullOrEmpty( rootFolder ) )
					curRootFolderPos = rootFolder.Length - 1;
				// The filter picks both matching files and matching folders in this directory;
				// each becomes a row. The recursion below then visits every subdirectory whether
				// or not its name matched.
				foreach( FileSystemInfo fsInfo in dirInfo.GetFileSystemInfos( filter ) )
				{
					if( _mBCancelSearch )
						return;
					// The status text is updated only while the control is visible.
					if( this.Visible )
						StatusBarText = fsInfo.FullName.Substring( curRootFolderPos );
					FileInfo finfo = fsInfo as FileInfo;
					if( finfo != null )
					{
						RestoreFileItem fileItem = new RestoreFileItem( finfo, rootFolder, origDriveLetter );
						fileItem.ShowProperties();
						AddListViewItem( fileItem );
					}
					else
					{
						DirectoryInfo dinfo = fsInfo as DirectoryInfo;
						if( dinfo != null )
						{
							RestoreFolderItem dirItem = new RestoreFolderItem( dinfo.FullName, rootFolder, origDriveLetter );
							dirItem.ShowProperties();
							AddListViewItem( dirItem );
						}
					}
				}
				// An exception in a nested call is caught inside that call, so one unreadable
				// subdirectory ends only its own branch and the loop moves on to its siblings.
				foreach( DirectoryInfo subDirInfo in dirInfo.GetDirectories() )
				{
					if( _mBCancelSearch )
						return;
					if( this.Visible )
						StatusBarText = subDirInfo.FullName.Substring( curRootFolderPos );
					SearchForFiles( rootFolder, subDirInfo, filter, origDriveLetter );
				}
			}
			catch {}
		}

		/// <summary>
		/// Called on the worker thread; the item is only queued here and reaches the ListView when
		/// AddItemsFromQueue runs on the UI thread.
		/// </summary>
		private void AddListViewItem( ListViewItem lvItem )
		{
			lock (this)
			{
				if( _mAlItemsToAdd == null )
					_mAlItemsToAdd = new ArrayList();
				_mAlItemsToAdd.Add( lvItem );
			}
		}


		private void AddItemsFromQueue()
		{
			ArrayList items = null;
			// Swaps the pending list out under the lock so the ListView update happens outside it,
			// while the worker starts a new list on its next add.
			lock (this)
			{
				if( _mAlItemsToAdd != null )
				{
					items = _mAlItemsToAdd;
					_mAlItemsToAdd = null;
				}
			}

			if( items != null )
			{
				ListViewItem[] lista = (ListViewItem[])items.ToArray( typeof(ListViewItem) );
				// AddRange inserts the whole batch in one call rather than one row at a time.
				m_listView.Items.AddRange( lista );
			}
		}


		// asynchronously search for files
		private void m_bkgWorkerSearch_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				// Runs on the worker thread. Each mount point gets a trailing separator so
				// relative paths and status offsets line up, and its original drive letter goes
				// with every item so a restore can rebuild the source path.
				_mMountRestorePointItemInfo.StatusBarTextDelegate = _mStatusBarTextDelegate;
				if( _mMountRestorePointItemInfo.MountInfo.Count > 0 )
				{
					foreach( MountInfo mountInfo in _mMountRestorePointItemInfo.MountInfo )
					{
						string rootFolder = mountInfo.MountPoint + "\\";
						DirectoryInfo dirInfo = new DirectoryInfo( rootFolder );
						SearchForFiles( rootFolder, dirInfo, _mSFilter, mountInfo.OrigDriveLetter );
					}
				}
			}
			catch {}
		}

		private void m_bkgWorkerSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The timer is stopped before the final drain so no tick adds rows after the list has
			// been sorted.
			m_timerUpdatePulse.Stop();
			AddItemsFromQueue();

			// Sort the results.
			int iCount = m_listView.Items.Count;
			// Assigning the sorter sorts the whole result once with the current column and
			// direction; Search sets it to null before the next run.
			m_listView.ListViewItemSorter = new RestoreFileItemComparer( _mICurrentSortColumn, _mBCurrentSortAscending );

			// Announce the number of entries found in the status bar
			StatusBarText = StringTable.Format( "MSG_NUMBER_OF_ENTRIES", iCount.ToString() );

			// The count also covers a cancelled search, so stopping early with no rows still shows
			// the "found nothing" message.
			if( iCount > MaxNumberOfListViewEntries )
				AlertDialog.Show( this, StringTable.GetString("UIM_MSG_MAXIMUM_SEARCH_REACHED"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
			else if( iCount == 0 )
				AlertDialog.Show( this, StringTable.GetString("UIM_MSG_SEARCH_FOUND_NOTHING"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information );

			if( m_listView.Items.Count > 0 )
			{
				// Selecting the first row raises SelectedIndexChanged, which refreshes the buttons
				// and tells the parent the selection count.
				m_listView.Items[0].Selected = true;
				m_listView.Items[0].Focused = true;
			}
			m_listView.Focus();

			// The flags are reset only here, so a cancelled search keeps the button disabled until
			// the worker has finished.
			_mBSearchInProgress = false;
			_mBCancelSearch = false;
			m_btnSearch.Text = StringTable.GetString( "UIM_BUTTON_SEARCH" );
			m_btnSearch.Enabled = true;
			m_btnChangeRP.Enabled = true;
		}

		#endregion

		#region Search Button and Combox

		private void m_btnSearch_Click(object sender, System.EventArgs e)
		{
			Search();
		}

		private void Search()
		{
			Search( true );
		}

		/// <summary>
		/// The same button both starts and stops. While a search runs, a click only sets the cancel
		/// flag. Otherwise the list is cleared, the recovery point is mounted, and the worker
		/// starts only if mounting succeeds. bUpdateQueue is false for back/forward, so moving
		/// through the queue adds no entries.
		/// </summary>
		private void Search( bool bUpdateQueue )
		{
			if( _mBSearchInProgress )
			{
				_mBCancelSearch = true;
				// Disable the Search button so the user can't
				// start another search while the worker thread
				// is still running
				m_btnSearch.Enabled = false;
			}
			else
			{
				if( _mMountRestorePointItemInfo.RestorePointItem == null )
				{
					AlertDialog.Show( this, StringTable.GetString( "MSG_NO_RECOVERY_POINTS_FOUND" ), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
					return;
				}

				m_listView.Items.Clear();
				m_listView.ListViewItemSorter = null;
				_mMountRestorePointItemInfo.StatusBarTextDelegate = _mStatusBarTextDelegate;
				if( _mMountRestorePointItemInfo.MountRestorePointItem() )
				{
					_mBSearchInProgress = true;
					_mBCancelSearch = false;
					m_btnSearch.Text = StringTable.GetString( "BTN_STOP" );
					m_btnChangeRP.Enabled = false;
					m_lblEmpty.Visible = false;

					_mSFilter = m_cobSearchText.Text;
					// The placeholder means all entries: "" is recorded in the history and queue,
					// and the pattern becomes "*".
					if( _mSFilter == StringTable.GetString( "UIM_MSG_ENTER_SEARCH_TEXT" ) )
					{
						if( bUpdateQueue )
							AddToSearchQueue( "" );
						_mSFilter = "*";
					}
					else
					{
						if( bUpdateQueue )
							AddToSearchQueue( _mSFilter );
						// Text without wildcards is wrapped for a contains match, so "doc" becomes
						// "*doc*". "*.txt" or "a?c" is used as typed.
						if( _mSFilter.IndexOfAny( new char[]{'*','?'} ) == -1 )
							_mSFilter = "*" + _mSFilter + "*";
					}

					// The timer starts before the worker so found items appear about once a second
					// while the search runs.
					m_timerUpdatePulse.Start();
					m_bkgWorkerSearch.RunWorkerAsync();
				}
			}
		}

		private void m_cobSearchText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Character 13 is Enter. It is marked handled so the combo box does not process it
			// further, then it starts or stops a search like the button.
			if( e.KeyChar == 13 )
			{
				e.Handled = true;
				m_btnSearch_Click( sender, null );
			}
		}

		private void m_cobSearchText_Enter(object sender, System.EventArgs e)
		{
			// Removes the placeholder on focus and switches to normal colour and font; Search is
			// enabled here even when no recovery point is selected.
			if( m_cobSearchText.Text == StringTable.GetString( "UIM_MSG_ENTER_SEARCH_TEXT" ) )
			{
				m_cobSearchText.Text = string.Empty;
				m_cobSearchText.ForeColor = SystemColors.WindowText;
				m_cobSearchText.Font = _mRegularSearch;
			}
			this.m_btnSearch.Enabled = true;
		}

		private void m_cobSearchText_Leave(object sender, System.EventArgs e)
		{		
			// Also puts the prompt back over typed text when no recovery point is selected. When
			// the text is empty, the check stops at the first condition and does not touch the
			// mount info.
			if( string.IsNullOrEmpty( m_cobSearchText.Text ) ||
				m_cobSearchText.Text == StringTable.GetString( "UIM_MSG_ENTER_SEARCH_TEXT" ) ||
				_mMountRestorePointItemInfo.RestorePointItem == null )
			{
				m_cobSearchText.Text = StringTable.GetString( "UIM_MSG_ENTER_SEARCH_TEXT" );
				m_cobSearchText.ForeColor = SystemColors.GrayText;
				m_cobSearchText.Font = _mItalicSearch;
			}
		}

		#endregion


		#region File Context Menu (right-click menu) and open/restore

		private void m_openFileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			OpenSelectedFile();
		}

		private void m_listView_DoubleClick(object sender, System.EventArgs e)
		{
			OpenSelectedFile();
		}

		private void m_restoreFilesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			RestoreFiles();
		}

		[SecurityPermission( SecurityAction.LinkDemand )]
		private void OpenSelectedFile()
		{
			// Each row's Tag holds the item's full path under the mount point.
			if( m_listView.SelectedItems.Count == 1 )
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					string sFilename = ( string ) m_listView.SelectedItems[0].Tag;
					FileInfo fileInfo = new FileInfo( sFilename );
					if( fileInfo != null && fileInfo.Exists )
					{
						// Files under 100 MB (104,857,600 bytes) are copied to the temp folder
						// under the same name, marked read-only and opened from there. Larger
						// files, or a failed copy, are opened in place, because sFilename changes
						// only after the copy succeeds.
						if( fileInfo.Length < ( 1024 * 1024 * 100 ) )
						{
							// Copy file to temp location, then open file from there
							try
							{
								string tempPathFilename = Path.GetTempPath() + fileInfo.Name;
								FileInfo tempFileInfo = new FileInfo( tempPathFilename );
								// An earlier copy with the same name may be read-only, so its
								// attributes are reset before it is deleted.
								if( tempFileInfo.Exists )
								{
									tempFileInfo.Attributes = FileAttributes.Normal;
									tempFileInfo.Delete();
								}
								fileInfo.CopyTo( tempPathFilename, true );
								// tempFileInfo was built before the copy, so it is refreshed to
								// read the new copy's attributes before they are changed.
								tempFileInfo.Refresh();
								tempFileInfo.Attributes |= FileAttributes.ReadOnly;
								sFilename = tempPathFilename;
							}
							catch {}
						}

						Process.Start( sFilename );
					}
					else
					{
						// A path that is not an existing file is tried as a folder and opened with
						// its default handler.
						DirectoryInfo dirInfo = new DirectoryInfo( sFilename );
						if( dirInfo != null && dirInfo.Exists )
						{
							Process.Start( sFilename );
						}
					}
				}
				catch( Exception ex )
				{
					Cursor = Cursors.Default;
					Result result = new Result( "ERR_OPENING_RESTORE_ITEM" );
					VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error );
				}
				Cursor = Cursors.Default;
			}
		}

		private void RestoreFiles()
		{
			// The access check runs before anything else; if it fails, the method returns without
			// showing a dialog.
			if( !UIMainUtils.CheckControlAccess( _mConnection, this.ParentForm ) )
				return;
			// Build list of files to restore
			ListView.SelectedListViewItemCollection lvsic = m_listView.SelectedItems;

			try
			{
				if( lvsic.Count > 0 )
				{
					// Display restore dialog, which will tell us where the files should be restored to.
					// The files will then be copied to the original or chosen folders via a Windows
					// shell copy operation.
					RestoreFileItem restoreFileItem = null;
					// Only a single selection passes an item to the dialog, and a folder row
					// passes null because the cast fails.
					if( lvsic.Count == 1 )
						restoreFileItem = lvsic[0] as RestoreFileItem;
					DlgFileFolderRestoreFile dlgFileFolderRestoreFile = new DlgFileFolderRestoreFile( _mConnection, restoreFileItem );
					dlgFileFolderRestoreFile.ShowOverwrite = false;
					dlgFileFolderRestoreFile.Overwrite = false;
					dlgFileFolderRestoreFile.PromptOverwrite = false;
					if( dlgFileFolderRestoreFile.ShowDialog( this ) == DialogResult.OK )
					{
						string restoreFolder = dlgFileFolderRestoreFile.FolderName;
						bool bUseIndividualRestoreDest = true;
						// A chosen folder sends every item there; a null FolderName sends each
						// item back to its own original location.
						if( restoreFolder != null )
						{
							bUseIndividualRestoreDest = false;
							if( !restoreFolder.EndsWith( Path.DirectorySeparatorChar.ToString()) )
								restoreFolder += Path.DirectorySeparatorChar;
						}

						// Gather Source and destination names and folders
						string[] sourceNames = new string[lvsic.Count];
						string[] destNames = new string[lvsic.Count];
						int count = 0;
						foreach( ListViewItem lvi in lvsic )
						{
							string sFilename = ( string ) lvi.Tag;
							FileInfo srcFileInfo = new FileInfo( sFilename );
							sourceNames[count] = sFilename;
							if( bUseIndividualRestoreDest )
							{
								string origDriveLetter = "";
								string folderName = "";
								RestoreFileItem restoreFileItem2 = lvi as RestoreFileItem;
								if( restoreFileItem2 != null )
								{
									origDriveLetter = restoreFileItem2.OrigDriveLetter;
									folderName = restoreFileItem2.FolderName;
								}
								else
								{
									RestoreFolderItem restoreFolderItem2 = lvi as RestoreFolderItem;
									if( restoreFolderItem2 != null )
									{
										origDriveLetter = restoreFolderItem2.OrigDriveLetter;
										folderName = restoreFolderItem2.ParentFolderName;
									}
								}
								// The drive letter's trailing separator is dropped before the
								// folder is appended. For example, drive "C:\" and folder "\Docs"
								// give "C:\Docs\", and the file name follows. Folder rows use
								// their parent folder, so a folder is recreated inside its parent.
								if( origDriveLetter.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
									origDriveLetter = origDriveLetter.Substring( 0, origDriveLetter.Length - 1 );
								restoreFolder = origDriveLetter + folderName;

								if( !restoreFolder.EndsWith( Path.DirectorySeparatorChar.ToString()) )
									restoreFolder += Path.DirectorySeparatorChar;
							}
							destNames[count] = restoreFolder + srcFileInfo.Name;
							count++;
						}

						// Calculate the number of files from the source folders
						int numFilesRestored = 0;
						// This count is used only for the success message. Folder sources add all
						// files beneath them, and any other source counts as one.
						foreach( string sSourceFolder in sourceNames )
						{
							if( Directory.Exists( sSourceFolder ) )
							{
								numFilesRestored += ( Directory.GetFiles( sSourceFolder, "*.*", SearchOption.AllDirectories) ).Length;
							}
							else
							{
								numFilesRestored++;
							}
						}

						// The success message appears only if the shell copy reports success and
						// at least one file was counted; one file uses the singular string.
						if( ShellFileOperation.CopyFiles( this.Handle, sourceNames, destNames ) && numFilesRestored > 0 )
						{
							string sFormattedMsg = null;
							if( numFilesRestored == 1 )
								sFormattedMsg = StringTable.GetString( "UIM_MSG_FILE_SUCCESSFULLY_RECOVERED" );
							else
								sFormattedMsg = StringTable.Format( "UIM_MSG_FILES_SUCCESSFULLY_RECOVERED", numFilesRestored );
							AlertDialog.Show( this, sFormattedMsg, StringTable.GetString( "TITLE_RESTORE_FILES" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
						}
					}
				}
			}
			catch( Exception ex )
			{
				Result result = new Result( "ERR_RECOVERING_FILES" );
				VProUtils.ShowErrorMessage( this.Handle, this.ParentForm.Text, result, ex.Message, VProUtils.MessageFlags.Error );
			}
		}
		#endregion

		#region Arrange file list

		/// <summary>
		/// Clicking the current column again flips the direction, and a new column starts
		/// ascending. For example, Size then Size again sorts ascending, then descending. Assigning
		/// a new comparer re-sorts the list at once. An index outside 0 to 3 raises no event and
		/// leaves every arrange item unchecked.
		/// </summary>
		private void ArrangeHelper( int iColumn )
		{
			if( iColumn == _mICurrentSortColumn )
				_mBCurrentSortAscending = !_mBCurrentSortAscending;
			else
				_mBCurrentSortAscending = true;
			_mICurrentSortColumn = iColumn;

			m_listView.ListViewItemSorter = new RestoreFileItemComparer( iColumn, _mBCurrentSortAscending );

			bool bArrangeFile	= false;
			bool bArrangeSize	= false;
			bool bArrangeDate	= false;
			bool bArrangeFolder	= false;
			switch( iColumn )
			{
				case 0:
					if( SortOrderChanged != null )
						SortOrderChanged( 0 );
					bArrangeFile = true;
					break;
				case 1:
					if( SortOrderChanged != null )
						SortOrderChanged( 1 );
					bArrangeSize = true;
					break;
				case 2:
					if( SortOrderChanged != null )
						SortOrderChanged( 2 );
					bArrangeDate = true;
					break;
				case 3:
					if( SortOrderChanged != null )
						SortOrderChanged( 3 );
					bArrangeFolder = true;
					break;
			}
			m_tsmiArrangeFileName.Checked	= bArrangeFile;
			m_tsmiArrangeSize.Checked		= bArrangeSize;
			m_tsmiArrangeDate.Checked		= bArrangeDate;
			m_tsmiArrangeFolderName.Checked	= bArrangeFolder;
		}

		private void ArrangeFile_Click(object sender, System.EventArgs e)
		{
			ArrangeHelper( 0 );
		}

		private void ArrangeSize_Click(object sender, System.EventArgs e)
		{
			ArrangeHelper( 1 );
		}

		private void ArrangeDate_Click(object sender, System.EventArgs e)
		{
			ArrangeHelper( 2 );
		}

		private void ArrangeFolder_Click(object sender, System.EventArgs e)
		{
			ArrangeHelper( 3 );
		}

	#endregion

		#region QueueBox and QueueButtons

		// For Back/Forward buttons
		public event EventHandler NavigationButtonStateChanged;
		
		/// <summary>
		/// Reads values "1" to "10" and skips empty or missing ones; Clear first removes the
		/// designer's sample entries.
		/// </summary>
		private void InitSearchHistory()
		{
			// Populate the combo box with search history from registry
			m_cobSearchText.Items.Clear();
			RegistryKey reg = Registry.CurrentUser;
			RegistryKey aKey = null;
			string sKeySearchHistory = String.Format( KEY_SEARCH_HISTORY, UIMainUtils.GetProductName() );
			string sEntry = null;
			aKey = reg.OpenSubKey( sKeySearchHistory );
			if( aKey != null )
			{
				for( int i = 1; i <= 10; i++ )
				{
					sEntry = ( string ) aKey.GetValue( i.ToString() );
					if( !string.IsNullOrEmpty( sEntry ) )
						m_cobSearchText.Items.Add( sEntry );
				}
			}

			// Clear the back/forward queue
			_mICurQueueIndex = -1;
			_mAlSearchQueue.Clear();

			// Disable the back/forward buttons
			m_tsbBackButton.Enabled = false;
			m_tsbForwardButton.Enabled = false;

			// Notify parent (ToolbarForm) of change so it can disable menu items as needed
			if( NavigationButtonStateChanged != null )
				NavigationButtonStateChanged.Invoke( this, null ); //Notify parent of state change
		}

		private void SaveSearchHistory()
		{
			// Save the current search list to the registry
			RegistryKey reg = Registry.CurrentUser;
			RegistryKey aKey = null;
			string sKeySearchHistory = String.Format( KEY_SEARCH_HISTORY, UIMainUtils.GetProductName() );
			// Writes at most ten entries. Three items, for example, are written as "1" to "3", and
			// names "4" to "10" are deleted; false lets a missing value pass without an exception.
			// An empty entry from an all-files search is written too, but InitSearchHistory skips
			// empty values when loading.
			aKey = reg.CreateSubKey( sKeySearchHistory );
			if( aKey != null )
			{
				int iCount = 1;
				foreach( string sEntry in m_cobSearchText.Items )
				{
					aKey.SetValue( iCount.ToString(), sEntry );
					iCount++;
					if( iCount > 10 ) // Only save up to ten most recent
						break;
				}
				for( ; iCount <= 10; iCount++ ) // Delete remaining values up to ten in case there were more previously
					aKey.DeleteValue( iCount.ToString(), false );
			}
		}

		#endregion

		#region ContexMenu

		private void On_MainContextMenuClick(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			// The menu is hidden first so it is closed before any dialog opens. Items are matched
			// by their designer Name.
			m_MainContextMenu.Hide();
			if( e.ClickedItem.Name == "m_cMenuItemOpen" )
				OpenSelectedFile();
			else if( e.ClickedItem.Name == "m_cMenuItemRecoverFiles" )
				RestoreFiles();
			else if( e.ClickedItem.Name == "m_cMenuItemSelectAll" )
			{
				foreach( ListViewItem lvi in m_listView.Items )
					lvi.Selected = true;
			}
			else if( e.ClickedItem.Name == "m_cMenuItemExplore" )
				ExploreRecoveryPoint();
		}

		private void m_listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-clicking with nothing selected shows no menu. Mouse coordinates are converted
			// from list to screen space.
			if( e.Button == MouseButtons.Right && m_listView.SelectedItems.Count > 0 )
				m_MainContextMenu.Show( m_listView.PointToScreen( new System.Drawing.Point(e.X, e.Y) ) );
		}

		#endregion

		#region Sort order handling

		/// <summary>
		/// Reports the checked arrange item in ArrangeHelper's 0 to 3 numbering, and 0 when none is
		/// checked.
		/// </summary>
		public int GetSortOrder()
		{
			if( m_tsmiArrangeFileName.Checked )
				return 0;
			else if( m_tsmiArrangeSize.Checked )
				return 1;
			else if( m_tsmiArrangeDate.Checked )
				return 2;
			else if( m_tsmiArrangeFolderName.Checked )
				return 3;
			return 0;
		}

		private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			ArrangeHelper( e.Column );
		}
		#endregion

		#region Back/Forward buttons handling

		private void BackButton()
		{
			// Only search if location is at or within boundaries of the queue
			if( _mICurQueueIndex > 0 )
			{
				// Go backwards one item in the search queue and perform the search
				--_mICurQueueIndex;
				string sSearchText = _mAlSearchQueue[_mICurQueueIndex] as string;
				m_cobSearchText.Text = sSearchText;
				Search( false );
			}
			// Always update buttons in case we were at the edge of the queue
			UpdateQueueButtons();
		}

		private void ForwardButton()
		{
			// Only search if location is at or within boundaries of the queue
			if( _mICurQueueIndex < _mAlSearchQueue.Count - 1 )
			{
				// Go forwards one item in the search queue and perform the search
				++_mICurQueueIndex;
				string sSearchText = _mAlSearchQueue[_mICurQueueIndex] as string;
				m_cobSearchText.Text = sSearchText;
				Search( false );
			}
			// Always update buttons in case we were at the edge of the queue
			UpdateQueueButtons();
		}

		private void AddSearchHistoryItem( string sItem )
		{
			// Add the item to the combo box's list, adding it at the beginning,
			// and removing it from elsewhere in the list if it exists
			int iIndex = m_cobSearchText.Items.IndexOf( sItem );
			if( iIndex != -1 )
				m_cobSearchText.Items.RemoveAt( iIndex );
			m_cobSearchText.Items.Insert( 0, sItem );
			while( m_cobSearchText.Items.Count > 10 )
				m_cobSearchText.Items.RemoveAt( 10 );
			if( !string.IsNullOrEmpty( sItem ) )
				m_cobSearchText.Text = sItem;

			// Save search history to registry
			SaveSearchHistory();
		}

		private void AddToSearchQueue( string sSearchText )
		{
			// First add the text to the search history
			AddSearchHistoryItem( sSearchText );

			// If the index is less than the last item in the queue, delete all items past the current index before adding the new search item
			if( _mICurQueueIndex + 1 < _mAlSearchQueue.Count )
			{
				int iNumFromEnd = _mAlSearchQueue.Count - ( _mICurQueueIndex + 1 );
				_mAlSearchQueue.RemoveRange( _mICurQueueIndex + 1, iNumFromEnd );
			}
			_mAlSearchQueue.Add( sSearchText );
			_mICurQueueIndex = _mAlSearchQueue.Count - 1;
			UpdateQueueButtons();
		}

		private void UpdateQueueButtons()
		{
			bool bEnableBackButton = true;
			bool bEnableForwardButton = true;
			if( _mAlSearchQueue.Count == 0 )
			{
				// special case - no searches yet
				bEnableBackButton = false;
				bEnableForwardButton = false;
			}
			else
			{
				// Forward needs a later entry and Back needs an earlier one. With two entries at
				// index 1, only Back is enabled.
				if( _mICurQueueIndex >= _mAlSearchQueue.Count - 1 )
					bEnableForwardButton = false;
				if( _mICurQueueIndex <= 0 )
					bEnableBackButton = false;
			}
			m_tsbBackButton.Enabled = bEnableBackButton;
			m_tsbForwardButton.Enabled = bEnableForwardButton;

			// Notify parent (ToolbarForm) of change so it can disable menu items as needed
			if( NavigationButtonStateChanged != null )
				NavigationButtonStateChanged.Invoke( this, null ); //Notify parent of state change
		}
		#endregion

		#region Event Handlers

		private void UCtrlSearchRecoveryPoint_VisibleChanged(object sender, System.EventArgs e)
		{
			if( Visible )
			{
				// Shown only the first time the control becomes visible without a recovery point,
				// because the flag is cleared before the alert.
				if( _mMountRestorePointItemInfo.RestorePointItem == null && _mBShowNoPointsMsg )
				{
					_mBShowNoPointsMsg = false;

					AlertDialog.Show( this, StringTable.GetString( "MSG_NO_RECOVERY_POINTS_FOUND" ), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
			}
		}

		private void m_listView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter )
				OpenSelectedFile();
		}

		private void UpdatePulse_Tick(object sender, System.EventArgs e)
		{
			if( !_mBInUpdate )
			{
				// The timer is stopped while the batch is added so ticks cannot pile up during a
				// long AddRange; it restarts afterwards at the designer interval of 1000 ms.
				_mBInUpdate = true;
				m_timerUpdatePulse.Stop();
				AddItemsFromQueue();
				m_timerUpdatePulse.Start();
				_mBInUpdate = false;
			}
		}

		private void m_tsbBackButton_Click(object sender, System.EventArgs e)
		{
			BackButton();
		}

		private void m_tsbForwardButton_Click(object sender, System.EventArgs e)
		{
			ForwardButton();
		}

		private void m_tsbExplore_Click(object sender, System.EventArgs e)
		{
			ExploreRecoveryPoint();
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the timer, context menu and tooltip; the search fonts
			// are freed separately by FormClosing.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;
		private UI.Controls.SymButton m_btnSearch;
		private System.Windows.Forms.Label m_lblEmpty;
		private System.Windows.Forms.Label m_lCaption;
		private System.Windows.Forms.ComboBox m_cobSearchText;
		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.ColumnHeader m_Description;
		private System.Windows.Forms.ColumnHeader m_Size;
		private System.Windows.Forms.ColumnHeader m_DateTime;
		private System.Windows.Forms.ColumnHeader m_Contents;
		private UI.Controls.SymButton m_btnChangeRP;
		private System.Windows.Forms.GroupBox m_gbxRecoveryPoint;
		private System.Windows.Forms.PictureBox m_picRecoveryPoint;
		private System.Windows.Forms.Label m_lblRPFilename;
		private System.Windows.Forms.Label m_lblRPInfo;
		/// <summary>
		/// Its DoWork runs SearchForFiles off the UI thread, and RunWorkerCompleted returns to the
		/// UI thread to finish the search.
		/// </summary>
		private System.ComponentModel.BackgroundWorker m_bkgWorkerSearch;
		private UI.Controls.PelvetroContextMenuStrip m_MainContextMenu;
		private System.Windows.Forms.ToolStripMenuItem m_cMenuItemOpen;
		private System.Windows.Forms.ToolStripMenuItem m_cMenuItemRecoverFiles;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem m_cMenuItemSelectAll;
		private System.Windows.Forms.Timer m_timerUpdatePulse;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbActionButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton m_tsbBackButton;
		private System.Windows.Forms.ToolStripButton m_tsbForwardButton;
		private System.Windows.Forms.ToolStripButton m_tsbOpenLocationButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripDropDownButton m_tsbArrangeByButton;
		private System.Windows.Forms.ToolStripMenuItem m_tsmiArrangeFileName;
		private System.Windows.Forms.ToolStripMenuItem m_tsmiArrangeSize;
		private System.Windows.Forms.ToolStripMenuItem m_tsmiArrangeDate;
		private System.Windows.Forms.ToolStripMenuItem m_tsmiArrangeFolderName;
		private System.Windows.Forms.ToolStripButton m_tsbExplore;
		private System.Windows.Forms.ToolTip m_toolTipRecPoint;


		/// <summary>
		/// Designer-built layout. Texts starting with "*" and the sample history entries are
		/// replaced at run time by LocalizeText and InitSearchHistory.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lblEmpty = new System.Windows.Forms.Label();
			this.m_lCaption = new System.Windows.Forms.Label();
			this.m_cobSearchText = new System.Windows.Forms.ComboBox();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_Description = ( System.Windows.Forms.ColumnHeader )new System.Windows.Forms.ColumnHeader();
			this.m_Size = ( System.Windows.Forms.ColumnHeader )new System.Windows.Forms.ColumnHeader();
			this.m_DateTime = ( System.Windows.Forms.ColumnHeader )new System.Windows.Forms.ColumnHeader();
			this.m_Contents = ( System.Windows.Forms.ColumnHeader )new System.Windows.Forms.ColumnHeader();
			this.m_gbxRecoveryPoint = new System.Windows.Forms.GroupBox();
			this.m_lblRPFilename = new System.Windows.Forms.Label();
			this.m_lblRPInfo = new System.Windows.Forms.Label();
			this.m_picRecoveryPoint = new System.Windows.Forms.PictureBox();
			this.m_btnChangeRP = new UI.Controls.SymButton();
			this.m_btnSearch = new UI.Controls.SymButton();
			this.m_bkgWorkerSearch = new System.ComponentModel.BackgroundWorker();
			this.m_MainContextMenu = new UI.Controls.PelvetroContextMenuStrip( this.components );
			this.m_cMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.m_cMenuItemRecoverFiles = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_cMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.m_timerUpdatePulse = new System.Windows.Forms.Timer( this.components );
			this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
			this.m_tsbActionButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbBackButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbForwardButton = new System.Windows.Forms.ToolStripButton();
			this.m_tsbOpenLocationButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbArrangeByButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.m_tsmiArrangeFileName = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsmiArrangeSize = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsmiArrangeDate = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsmiArrangeFolderName = new System.Windows.Forms.ToolStripMenuItem();
			this.m_tsbExplore = new System.Windows.Forms.ToolStripButton();
			this.m_toolTipRecPoint = new System.Windows.Forms.ToolTip( this.components );
			this.m_gbxRecoveryPoint.SuspendLayout();
			( ( System.ComponentModel.ISupportInitialize )( this.m_picRecoveryPoint ) ).BeginInit();
			this.m_MainContextMenu.SuspendLayout();
			this.m_ToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblEmpty
			// 
			this.m_lblEmpty.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) ) );
			this.m_lblEmpty.BackColor = System.Drawing.SystemColors.Window;
			this.m_lblEmpty.Location = new System.Drawing.Point( 19, 202 );
			this.m_lblEmpty.Name = "m_lblEmpty";
			this.m_lblEmpty.Size = new System.Drawing.Size( 842, 32 );
			this.m_lblEmpty.TabIndex = 7;
			this.m_lblEmpty.Text = "*Empty";
			this.m_lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.m_lblEmpty.Visible = false;
			// 
			// m_lCaption
			// 
			this.m_lCaption.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) ) );
			this.m_lCaption.BackColor = System.Drawing.Color.Transparent;
			this.m_lCaption.Location = new System.Drawing.Point( 8, 39 );
			this.m_lCaption.Name = "m_lCaption";
			this.m_lCaption.Size = new System.Drawing.Size( 759, 16 );
			this.m_lCaption.TabIndex = 1;
			this.m_lCaption.Text = "*Find files to recover:";
			this.m_lCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cobSearchText
			// 
			this.m_cobSearchText.AllowDrop = true;
			this.m_cobSearchText.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) ) );
			this.m_cobSearchText.Items.AddRange( new object[] {
            "*Search history",
            "doc",
            "mp3",
            "Attu"} );
			this.m_cobSearchText.Location = new System.Drawing.Point( 8, 55 );
			this.m_cobSearchText.Name = "m_cobSearchText";
			this.m_cobSearchText.Size = new System.Drawing.Size( 756, 21 );
			this.m_cobSearchText.TabIndex = 2;
			this.m_cobSearchText.Leave += new System.EventHandler( this.m_cobSearchText_Leave );
			this.m_cobSearchText.Enter += new System.EventHandler( this.m_cobSearchText_Enter );
			this.m_cobSearchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.m_cobSearchText_KeyPress );
			// 
			// m_listView
			// 
			this.m_listView.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) 
				| System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) ) );
			this.m_listView.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.m_Description,
            this.m_Size,
            this.m_DateTime,
            this.m_Contents} );
			this.m_listView.FullRowSelect = true;
			this.m_listView.GridLines = true;
			this.m_listView.HideSelection = false;
			this.m_listView.Location = new System.Drawing.Point( 8, 155 );
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size( 865, 314 );
			this.m_listView.TabIndex = 6;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			this.m_listView.DoubleClick += new System.EventHandler( this.m_listView_DoubleClick );
			this.m_listView.SelectedIndexChanged += new System.EventHandler( this.m_listView_SelectedIndexChanged );
			this.m_listView.KeyDown += new System.Windows.Forms.KeyEventHandler( this.m_listView_KeyDown );
			this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.m_listView_ColumnClick );
			this.m_listView.MouseDown += new System.Windows.Forms.MouseEventHandler( this.m_listView_MouseDown );
			// 
			// m_Description
			// 
			this.m_Description.Text = "*File";
			this.m_Description.Width = 200;
			// 
			// m_Size
			// 
			this.m_Size.Text = "*Size";
			this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_Size.Width = 80;
			// 
			// m_DateTime
			// 
			this.m_DateTime.Text = "*Date Created";
			this.m_DateTime.Width = 150;
			// 
			// m_Contents
			// 
			this.m_Contents.Text = "*Folder";
			this.m_Contents.Width = 375;
			// 
			// m_gbxRecoveryPoint
			// 
			this.m_gbxRecoveryPoint.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_gbxRecoveryPoint.Controls.Add( this.m_lblRPFilename );
			this.m_gbxRecoveryPoint.Controls.Add( this.m_lblRPInfo );
			this.m_gbxRecoveryPoint.Controls.Add( this.m_picRecoveryPoint );
			this.m_gbxRecoveryPoint.Location = new System.Drawing.Point( 11, 82 );
			this.m_gbxRecoveryPoint.Name = "m_gbxRecoveryPoint";
			this.m_gbxRecoveryPoint.Size = new System.Drawing.Size( 753, 60 );
			this.m_gbxRecoveryPoint.TabIndex = 4;
			this.m_gbxRecoveryPoint.TabStop = false;
			this.m_gbxRecoveryPoint.Text = "*Recovery Point";
			// 
			// m_lblRPFilename
			// 
			this.m_lblRPFilename.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblRPFilename.AutoEllipsis = true;
			this.m_lblRPFilename.BackColor = System.Drawing.Color.Transparent;
			this.m_lblRPFilename.Location = new System.Drawing.Point( 38, 35 );
			this.m_lblRPFilename.Name = "m_lblRPFilename";
			this.m_lblRPFilename.Size = new System.Drawing.Size( 709, 16 );
			this.m_lblRPFilename.TabIndex = 6;
			this.m_lblRPFilename.Text = "*Text here";
			this.m_lblRPFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblRPFilename.UseMnemonic = false;
			this.m_lblRPFilename.MouseHover += new System.EventHandler( this.m_lblRPFilename_MouseHover );
			// 
			// m_lblRPInfo
			// 
			this.m_lblRPInfo.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) 
				| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_lblRPInfo.AutoEllipsis = true;
			this.m_lblRPInfo.BackColor = System.Drawing.Color.Transparent;
			this.m_lblRPInfo.Location = new System.Drawing.Point( 38, 19 );
			this.m_lblRPInfo.Name = "m_lblRPInfo";
			this.m_lblRPInfo.Size = new System.Drawing.Size( 709, 16 );
			this.m_lblRPInfo.TabIndex = 5;
			this.m_lblRPInfo.Text = "*Text here";
			this.m_lblRPInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_picRecoveryPoint
			// 
			this.m_picRecoveryPoint.Image = global::VPro.GaldaLia.Properties.Resources.icon_image_backup_done;
			this.m_picRecoveryPoint.Location = new System.Drawing.Point( 13, 26 );
			this.m_picRecoveryPoint.Name = "m_picRecoveryPoint";
			this.m_picRecoveryPoint.Size = new System.Drawing.Size( 16, 16 );
			this.m_picRecoveryPoint.TabIndex = 0;
			this.m_picRecoveryPoint.TabStop = false;
			// 
			// m_btnChangeRP
			// 
			this.m_btnChangeRP.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_btnChangeRP.Location = new System.Drawing.Point( 769, 94 );
			this.m_btnChangeRP.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnChangeRP.Name = "m_btnChangeRP";
			this.m_btnChangeRP.Size = new System.Drawing.Size( 104, 23 );
			this.m_btnChangeRP.TabIndex = 5;
			this.m_btnChangeRP.Text = "*Select";
			this.m_btnChangeRP.UseVisualStyleBackColor = false;
			this.m_btnChangeRP.Click += new System.EventHandler( this.m_btnChangeRP_Click );
			// 
			// m_btnSearch
			// 
			this.m_btnSearch.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.m_btnSearch.Location = new System.Drawing.Point( 770, 54 );
			this.m_btnSearch.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnSearch.Name = "m_btnSearch";
			this.m_btnSearch.Size = new System.Drawing.Size( 104, 23 );
			this.m_btnSearch.TabIndex = 3;
			this.m_btnSearch.Text = "*Search";
			this.m_btnSearch.UseVisualStyleBackColor = false;
			this.m_btnSearch.Click += new System.EventHandler( this.m_btnSearch_Click );
			// 
			// m_bkgWorkerSearch
			// 
			this.m_bkgWorkerSearch.DoWork += new System.ComponentModel.DoWorkEventHandler( this.m_bkgWorkerSearch_DoWork );
			this.m_bkgWorkerSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.m_bkgWorkerSearch_RunWorkerCompleted );
			// 
			// m_MainContextMenu
			// 
			this.m_MainContextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_cMenuItemOpen,
            this.m_cMenuItemRecoverFiles,
            this.toolStripSeparator1,
            this.m_cMenuItemSelectAll} );
			this.m_MainContextMenu.Name = "m_MainContextMenu";
			this.m_MainContextMenu.Size = new System.Drawing.Size( 147, 76 );
			this.m_MainContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler( this.On_MainContextMenuClick );
			// 
			// m_cMenuItemOpen
			// 
			this.m_cMenuItemOpen.Name = "m_cMenuItemOpen";
			this.m_cMenuItemOpen.Size = new System.Drawing.Size( 146, 22 );
			this.m_cMenuItemOpen.Text = "*&Open";
			// 
			// m_cMenuItemRecoverFiles
			// 
			this.m_cMenuItemRecoverFiles.Name = "m_cMenuItemRecoverFiles";
			this.m_cMenuItemRecoverFiles.Size = new System.Drawing.Size( 146, 22 );
			this.m_cMenuItemRecoverFiles.Text = "*&Recover Files";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 143, 6 );
			// 
			// m_cMenuItemSelectAll
			// 
			this.m_cMenuItemSelectAll.Name = "m_cMenuItemSelectAll";
			this.m_cMenuItemSelectAll.Size = new System.Drawing.Size( 146, 22 );
			this.m_cMenuItemSelectAll.Text = "*Select All";
			// 
			// m_timerUpdatePulse
			// 
			this.m_timerUpdatePulse.Interval = 1000;
			this.m_timerUpdatePulse.Tick += new System.EventHandler( this.UpdatePulse_Tick );
			// 
			// m_ToolStrip
			// 
			this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_ToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbActionButton,
            this.toolStripSeparator2,
            this.m_tsbBackButton,
            this.m_tsbForwardButton,
            this.m_tsbOpenLocationButton,
            this.toolStripSeparator3,
            this.m_tsbArrangeByButton,
            this.m_tsbExplore} );
			this.m_ToolStrip.Location = new System.Drawing.Point( 0, 0 );
			this.m_ToolStrip.Name = "m_ToolStrip";
			this.m_ToolStrip.Size = new System.Drawing.Size( 880, 25 );
			this.m_ToolStrip.TabIndex = 0;
			this.m_ToolStrip.TabStop = true;
			this.m_ToolStrip.Text = "toolStrip1";
			// 
			// m_tsbActionButton
			// 
			this.m_tsbActionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbActionButton.Name = "m_tsbActionButton";
			this.m_tsbActionButton.Size = new System.Drawing.Size( 93, 22 );
			this.m_tsbActionButton.Text = "*Recover Files...";
			this.m_tsbActionButton.Click += new System.EventHandler( this.m_restoreFilesToolStripMenuItem_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 25 );
			// 
			// m_tsbBackButton
			// 
			this.m_tsbBackButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbBackButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbBackButton.Name = "m_tsbBackButton";
			this.m_tsbBackButton.Size = new System.Drawing.Size( 23, 22 );
			this.m_tsbBackButton.Text = "*Back";
			this.m_tsbBackButton.Click += new System.EventHandler( this.m_tsbBackButton_Click );
			// 
			// m_tsbForwardButton
			// 
			this.m_tsbForwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbForwardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbForwardButton.Name = "m_tsbForwardButton";
			this.m_tsbForwardButton.Size = new System.Drawing.Size( 23, 22 );
			this.m_tsbForwardButton.Text = "*Forward";
			this.m_tsbForwardButton.Click += new System.EventHandler( this.m_tsbForwardButton_Click );
			// 
			// m_tsbOpenLocationButton
			// 
			this.m_tsbOpenLocationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbOpenLocationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbOpenLocationButton.Name = "m_tsbOpenLocationButton";
			this.m_tsbOpenLocationButton.Size = new System.Drawing.Size( 23, 22 );
			this.m_tsbOpenLocationButton.Text = "*Open";
			this.m_tsbOpenLocationButton.Click += new System.EventHandler( this.m_openFileToolStripMenuItem_Click );
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
			// 
			// m_tsbArrangeByButton
			// 
			this.m_tsbArrangeByButton.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.m_tsmiArrangeFileName,
            this.m_tsmiArrangeSize,
            this.m_tsmiArrangeDate,
            this.m_tsmiArrangeFolderName} );
			this.m_tsbArrangeByButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbArrangeByButton.Name = "m_tsbArrangeByButton";
			this.m_tsbArrangeByButton.Size = new System.Drawing.Size( 80, 22 );
			this.m_tsbArrangeByButton.Text = "*Arrange By";
			// 
			// m_tsmiArrangeFileName
			// 
			this.m_tsmiArrangeFileName.Name = "m_tsmiArrangeFileName";
			this.m_tsmiArrangeFileName.Size = new System.Drawing.Size( 140, 22 );
			this.m_tsmiArrangeFileName.Text = "*File";
			this.m_tsmiArrangeFileName.Click += new System.EventHandler( this.ArrangeFile_Click );
			// 
			// m_tsmiArrangeSize
			// 
			this.m_tsmiArrangeSize.Name = "m_tsmiArrangeSize";
			this.m_tsmiArrangeSize.Size = new System.Drawing.Size( 140, 22 );
			this.m_tsmiArrangeSize.Text = "*Size";
			this.m_tsmiArrangeSize.Click += new System.EventHandler( this.ArrangeSize_Click );
			// 
			// m_tsmiArrangeDate
			// 
			this.m_tsmiArrangeDate.Name = "m_tsmiArrangeDate";
			this.m_tsmiArrangeDate.Size = new System.Drawing.Size( 140, 22 );
			this.m_tsmiArrangeDate.Text = "*Date/Time";
			this.m_tsmiArrangeDate.Click += new System.EventHandler( this.ArrangeDate_Click );
			// 
			// m_tsmiArrangeFolderName
			// 
			this.m_tsmiArrangeFolderName.Name = "m_tsmiArrangeFolderName";
			this.m_tsmiArrangeFolderName.Size = new System.Drawing.Size( 140, 22 );
			this.m_tsmiArrangeFolderName.Text = "*Folder";
			this.m_tsmiArrangeFolderName.Click += new System.EventHandler( this.ArrangeFolder_Click );
			// 
			// m_tsbExplore
			// 
			this.m_tsbExplore.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbExplore.Name = "m_tsbExplore";
			this.m_tsbExplore.Size = new System.Drawing.Size( 65, 22 );
			this.m_tsbExplore.Text = "*Explore...";
			this.m_tsbExplore.Click += new System.EventHandler( this.m_tsbExplore_Click );
			// 
			// UCtrlSearchRecoveryPoint
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add( this.m_ToolStrip );
			this.Controls.Add( this.m_gbxRecoveryPoint );
			this.Controls.Add( this.m_btnChangeRP );
			this.Controls.Add( this.m_btnSearch );
			this.Controls.Add( this.m_lblEmpty );
			this.Controls.Add( this.m_lCaption );
			this.Controls.Add( this.m_cobSearchText );
			this.Controls.Add( this.m_listView );
			this.Name = "UCtrlSearchRecoveryPoint";
			this.Size = new System.Drawing.Size( 880, 472 );
			this.VisibleChanged += new System.EventHandler( this.UCtrlSearchRecoveryPoint_VisibleChanged );
			this.Load += new System.EventHandler( this.UCtrlSearchRecoveryPoint_Load );
			this.m_gbxRecoveryPoint.ResumeLayout( false );
			( ( System.ComponentModel.ISupportInitialize )( this.m_picRecoveryPoint ) ).EndInit();
			this.m_MainContextMenu.ResumeLayout( false );
			this.m_ToolStrip.ResumeLayout( false );
			this.m_ToolStrip.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
		#endregion
	}
}
