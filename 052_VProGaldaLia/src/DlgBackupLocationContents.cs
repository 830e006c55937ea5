/*
 * Shows the backup locations known to a connection in a drop-down list. For the chosen location it
 * lists the recovery point sets stored there in a sortable list, charts the volume's used and free
 * space, and offers clean-up, delete or consolidate, explore (mount), export, move and
 * storage-settings commands. Loading waits until the form is showing: the Load handler sets a flag
 * and subscribes to Application.Idle, and the first idle pass calls ReadBackupLocations. That call
 * fills the combo box and selects an entry, whose change event runs AddItemsToLists and then
 * UpdateButtons. The shared flag m_bDisconnected decides which commands are offered, and
 * m_listView_SelectedIndexChanged is re-run after almost every state change to recompute them.
 * Most storage-changing actions reread the locations afterwards, and warnings raised during a
 * refresh are queued in flags and shown on a later idle pass.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Text;

using VPro;
using VPro.GaldaLia.Resources;
using VPro.GaldaLia;
using VProAuto;
using UI.Controls;
using UI.Forms;
using UI.Themes;

using VProObj;

#endregion

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog built on VProDialog. It uses m_Connection, BaseButtonBar, ContentArea and the
    /// VolumesChanged and AgentStatusChanged hooks, none of which are declared in this class.
    /// </summary>
    public class DlgBackupLocationContents : VProDialog
    {
        #region Class Data

        /// <summary>
        /// Container that owns the context menu and the tooltip, so that Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;

        private GroupBox           BackupLocationStatisticsLabel;
        /// <summary>
        /// Drive prefix to preselect on the first read. It is matched case-insensitively against
        /// the start of each location's drive, and an empty value means no preference.
        /// </summary>
        private string             m_sViewDrive = "";
        /// <summary>
        /// Re-entry guard for AddItemsToLists. It is set for the length of one call and cleared in
        /// its finally block.
        /// </summary>
        private bool               m_bInAddItems      = false;        
        /// <summary>
        /// True when the selected location cannot be reached or no agent is connected. In that
        /// state the only item command offered is Delete, and the location-level commands are
        /// turned off.
        /// </summary>
        private bool               m_bDisconnected    = false;
        /// <summary>
        /// Protector taken from the connection in the Load handler. If it is still null on the
        /// first idle pass, the dialog switches to its not-connected state.
        /// </summary>
        private IProtectorAuto     m_protector        = null;    
        /// <summary>
        /// Sort state for the list: column 1 and, because the ascending flag starts false,
        /// descending order until a header is clicked.
        /// </summary>
        private int                m_iCurrentSortColumn = 1;
        private bool               m_bCurrentSortAscending = false;
        private ColumnHeader m_RestorePoints;
        private ColumnHeader m_Range;
        private ColumnHeader m_Size;
        private ColumnHeader m_Contents;
        private ColumnHeader m_Location;
        private Label m_lPointBytesFF;
        private Label m_lSizeOfBackupsFF;
        private Label m_lPointSizeStringFF;
        private Label m_lFileSystem;
        /// <summary>
        /// Set when the connection reports no backup locations. The next idle pass shows the
        /// warning once and clears the flag.
        /// </summary>
        private bool m_bShowNoDestinationsMsg = false;
        /// <summary>
        /// One-shot flag set in the Load handler, so that only the first idle pass performs the
        /// initial read.
        /// </summary>
        private bool m_bInitList = false;
        private Label m_lPointBytes;
        private Label m_lSizeOfBackups;
        private UCtrlVolAllocationChart m_volumeChart;
        private Label m_lPointSizeString;
        /// <summary>
        /// Set by AddItemsToLists when a newly shown location turns out to be unreachable. The
        /// warning itself is shown on the next idle pass.
        /// </summary>
        private bool m_bShowLocationNotAvailable = false;
        /// <summary>
        /// Drive of the location shown last. It is compared with each new location so that the
        /// not-available warning is not repeated for the same drive.
        /// </summary>
        private string m_sLastItem = "";
        private PelvetroContextMenuStrip m_ListViewContextMenu;
        private ToolStripMenuItem m_CleanHistoryContextMenuItem;
        private ToolStripSeparator menuItem5;
        private ToolStripMenuItem m_DeleteContextMenuItem;
        private ToolStripMenuItem m_MountContextMenuItem;
        private ToolStripMenuItem m_ExportContextMenuItem;
        private ToolStripMenuItem m_DeleteMenuItem;
        private ToolStripMenuItem m_CleanHistoryMenuItem;
        private ToolStripMenuItem m_ExportMenuItem;
        private ToolStripMenuItem m_MountMenuItem;
        private ToolStripMenuItem m_FileMenu;
        private ToolStripMenuItem m_ExitMenuItem;
        private MenuStatusStrip m_baseMenu;
        private ToolStripMenuItem m_ToolsMenu;
        private ToolStripMenuItem m_MoveMenuItem;
        private ToolStripMenuItem m_OptionsMenuItem;
        private ToolStripMenuItem m_ViewMenu;
        private ToolStripMenuItem m_RefreshMenuItem;
        private ToolStripMenuItem m_HelpMenu;
        private ToolStripMenuItem m_ProgramHelpMenuItem;
        private ToolStripMenuItem m_DialogHelpMenuItem;
        private Label m_lblStatusBar;
        private ToolStripSeparator menuItem6;
        private Panel panel1;
        private GroupBox m_gbxDriveDetails;
        private ColumnHeader m_Status;
        private ToolTip toolTip1;
        private ToolStrip m_ToolStrip2;
        private ToolStripButton m_tsbDeleteButton;
        private ToolStripButton m_tsbExportButton;
        private ToolStripButton m_tsbMountButton;
        private ToolStrip m_ToolStrip;
        private ToolStripButton m_tsbCleanHistoryBarButton;
        private ToolStripButton m_tsbMoveDestinationButton;
        private ToolStripButton m_tsbEditSettingsButton;
        private Label m_lVolumeInfo;
        /// <summary>
        /// The form's CancelButton, placed at -500,-500 outside the visible area. Pressing Escape
        /// clicks it, which closes the dialog with a Cancel result.
        /// </summary>
        private Button m_HiddenCloseButton;
        private Label m_lManagedLocation;
        private ComboBox m_cbBackupLocations;
        /// <summary>
        /// Each row is an LvImageRangeItem wrapping one ImageRangeItem, and the handlers cast
        /// selected rows back to that type.
        /// </summary>
        private SymListView m_listView;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Builds the dialog in its not-connected state: no connection, empty lists, the status bar
        /// saying not connected, and the move and settings commands off.
        /// </summary>
        public DlgBackupLocationContents()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            LoadGraphics();
            LoadStrings();
            SetHandednessForMenus();
            m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
            m_cbBackupLocations.Items.Clear();
            m_listView.Items.Clear();
            m_bDisconnected = true;
            m_tsbEditSettingsButton.Enabled = false;
            m_OptionsMenuItem.Enabled = false;
            m_MoveMenuItem.Enabled = false;
            m_tsbMoveDestinationButton.Enabled = false;
            m_listView.SmallImageList = ImageService.PrimaryImageList16;
            // With m_bDisconnected true and no rows, this call leaves every item-level command
            // disabled.
            m_listView_SelectedIndexChanged(null, null);
            this.Text = StringTable.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER");
        }

        /// <summary>
        /// Stores the connection and the drive to preselect. Nothing is read here; locations are
        /// read on the first idle pass after Load.
        /// </summary>
        public DlgBackupLocationContents(VProConnection vProConn, string sViewDrive)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_sViewDrive = sViewDrive;

            LoadGraphics();
            LoadStrings();
            SetHandednessForMenus();
            // Base-class connection that every later read, action and access check goes through.
            m_Connection = vProConn;
            m_listView.SmallImageList = ImageService.PrimaryImageList16;
            this.Text = StringTable.GetString("UIM_TITLE_BACKUP_LOCATION_MANAGER");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose releases the component container; the base class is
            // notified in both cases.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion Constructors and Destructors

        #region Methods

        /// <summary>
        /// Text is assigned by LoadStrings, which both constructors call, so this override sets
        /// nothing.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the asterisk-marked placeholder texts from InitializeComponent with StringTable
        /// strings for the title, columns, labels, toolbars and menus. An exception stops the
        /// assignments at that point and is swallowed, leaving the remaining controls with their
        /// placeholder text.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                this.Text                  = StringTable.GetString( "UIM_TITLE_BACKUP_LOCATION_MANAGER" );

                m_RestorePoints.Text        = StringTable.GetString( "UIM_COL_IMAGE_RESTORE_POINTS" );
                m_Range.Text                = StringTable.GetString( "UIM_COL_IMAGE_RANGE" );
                m_Size.Text                 = StringTable.GetString( "COL_SIZE" );
                m_Contents.Text             = StringTable.GetString( "COL_DRIVES" );
                m_Status.Text               = StringTable.GetString( "COL_STATUS" );
                m_Location.Text             = StringTable.GetString( "COL_DESTINATION" );

                BackupLocationStatisticsLabel.Text = StringTable.GetString("UIM_LABEL_DISK_USAGE");
                m_lManagedLocation.Text           = StringTable.GetString( "UIM_LABEL_DRIVES" );
                m_lSizeOfBackups.Text             = StringTable.GetString( "UIM_LABEL_SIZE_OF_BACKUPS" );
                m_lSizeOfBackupsFF.Text           = StringTable.GetString( "UIM_LABEL_SIZE_OF_FF_BACKUPS" );
                // The volume label starts with an empty drive and the file system starts as
                // unknown; AddItemsToLists fills both in once a location is selected.
                m_lVolumeInfo.Text                = StringTable.Format( "LABEL_VOLUMEPROPERTY_VOLUME", "" );
                m_lFileSystem.Text                = StringTable.Format( "UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", StringTable.GetString( "MSG_UNKNOWN" ) );

                m_tsbCleanHistoryBarButton.Text = StringTable.GetString("BUTTON_CLEAN_HISTORY");
                m_tsbCleanHistoryBarButton.ToolTipText = StringTable.GetString("UIM_ALT_CLEAN_HISTORY");
                m_tsbMoveDestinationButton.Text = StringTable.GetString("BUTTON_MOVE_LOCATION");
                m_tsbMoveDestinationButton.ToolTipText = StringTable.GetString("TOOLTIP_MOVE_DESTINATION");
                m_tsbEditSettingsButton.Text    = StringTable.GetString("UIM_BUTTON_EDIT_BACKUP_STORAGE");
                m_tsbEditSettingsButton.ToolTipText = StringTable.GetString("TOOLBUTTON_ALT_STORAGE_SETTINGS");

                m_tsbDeleteButton.Text          = StringTable.GetString("BUTTON_DELETE_SET");
                m_tsbDeleteButton.ToolTipText   = StringTable.GetString("UIM_ALT_DELETE_DATE_RANGE");
                m_tsbExportButton.Text          = StringTable.GetString("BUTTON_EXPORT");
                m_tsbExportButton.ToolTipText   = StringTable.GetString("UIM_ALT_EXPORT");
                m_tsbMountButton.Text           = StringTable.GetString("BUTTON_EXPLORE_CONTENTS");
                m_tsbMountButton.ToolTipText    = StringTable.GetString("UIM_ALT_EXPLORE_DATE_RANGE");

                m_FileMenu.Text             = StringTable.GetString("MENU_FILE");
                m_ExitMenuItem.Text         = StringTable.GetString("UIM_MENU_EXIT");

                m_ToolsMenu.Text            = StringTable.GetString("UIM_MENU_TOOLS");
                m_CleanHistoryMenuItem.Text = StringTable.GetString("MENU_CLEANUP_HISTORY");
                // Each item command has a Tools menu item and a context-menu item that share one
                // text key. The toolbar buttons use their own text and tooltip keys.
                m_CleanHistoryContextMenuItem.Text = StringTable.GetString("MENU_CLEANUP_HISTORY");
                m_DeleteMenuItem.Text       = StringTable.GetString("MENU_DELETE_SET");
                m_DeleteContextMenuItem.Text = StringTable.GetString("MENU_DELETE_SET");
                m_MountMenuItem.Text        = StringTable.GetString("MENU_EXPLORE_CONTENTS");
                m_MountContextMenuItem.Text = StringTable.GetString("MENU_EXPLORE_CONTENTS");
                m_ExportMenuItem.Text       = StringTable.GetString("MENU_EXPORT");
                m_ExportContextMenuItem.Text = StringTable.GetString("MENU_EXPORT");
                m_MoveMenuItem.Text         = StringTable.GetString("MENU_MOVE_LOCATION");
                m_OptionsMenuItem.Text      = StringTable.GetString("UIM_MENU_EDIT_BACKUP_STORAGE");

                m_ViewMenu.Text             = StringTable.GetString("MENU_VIEW");
                m_RefreshMenuItem.Text      = StringTable.GetString("MENU_REFRESH");

                m_HelpMenu.Text             = StringTable.GetString("MENU_HELP");
                m_ProgramHelpMenuItem.Text  = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
                m_DialogHelpMenuItem.Text   = StringTable.GetString("UIM_HELP_BACKUP_LOCATION_MANAGER");

                m_gbxDriveDetails.Text      = StringTable.GetString("GROUP_VOLUMEPROPERTY_PROPERTIES");

                // The drive label is AutoSize, so its width is known only after its localized text
                // is set. Aligning it here, after that assignment, keeps the combo box placed
                // beside it.
                ControlAligner ca = new ControlAligner();
                ca.Padding        = 7;
                ca.AddControls( m_lManagedLocation, m_cbBackupLocations );
                ca.LayoutColumn2( false );
            }
            catch ( System.Exception )
            {
            }
        }

        /// <summary>
        /// Both toolbars draw from ImageService.PrimaryImageList16, and each button gets its index
        /// in that list.
        /// </summary>
        private void LoadGraphics()
        {
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbCleanHistoryBarButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_CLEAN_HISTORY);
            // The Move button uses the same IMAGEACTION_EXPORT icon as the Export button.
            m_tsbMoveDestinationButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_EXPORT);
            m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);

            m_ToolStrip2.ImageList = ImageService.PrimaryImageList16; 
            m_tsbDeleteButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_REMOVE_PROTECT);
            m_tsbExportButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_EXPORT);
            m_tsbMountButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_EXPLORE);
        }

        /// <summary>
        /// Close raises FormClosing, so leaving through the File menu still asks about open
        /// explores.
        /// </summary>
        private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #region Events
        /// <summary>
        /// When any mount points exist, asks whether to end all explores. Cancel keeps the form
        /// open. Yes unmounts everything under a wait cursor. No closes the form and leaves the
        /// images mounted.
        /// </summary>
        private void DlgBackupLocationContents_FormClosing(object sender, FormClosingEventArgs e)
        {
            int iMountPoints = Mount.GetNumberOfMountPoints();
            if ( 0 < iMountPoints )
            {
                DialogResult dlgRes = AlertDialog.Show( this, StringTable.GetString("UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES"), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
                if ( DialogResult.Cancel == dlgRes )
                {
                    e.Cancel = true;
                    return;
                }
                else if ( DialogResult.Yes == dlgRes )
                {
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        // A failure here shows an error but does not stop the close, because the
                        // code below still sets Cancel to false.
                        Mount.UnMountAllImages();
                    }
                    catch ( System.Exception ex )
                    {
                        Result exResult = new Result( "ERR_END_EXPLORING_TIMES" );
                        VProUtils.ShowErrorMessage( this.Handle, Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                        Cursor = Cursors.Default;
                    }
                    Cursor = Cursors.Default;
                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// Toggles the direction when the sorted column is clicked again, otherwise starts the new
        /// column ascending. Example: from the initial column 1 descending, clicking column 1 gives
        /// ascending, then clicking column 3 gives column 3 ascending, and clicking column 3 again
        /// gives descending.
        /// </summary>
        private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            int columnNumber = e.Column;

            if (columnNumber == m_iCurrentSortColumn)
            {
                // reverse the current sort direction for this column
                m_bCurrentSortAscending = ! m_bCurrentSortAscending;
            }
            else
            {
                // sort in ascending order first
                m_bCurrentSortAscending = true;
            }
            m_iCurrentSortColumn = columnNumber;

            // Assigning a new comparer makes the ListView sort its rows again straight away.
            m_listView.ListViewItemSorter = new ImageRangeItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        /// <summary>
        /// Central enable logic for the four item commands, each of which exists as a toolbar
        /// button, a Tools menu item and a context-menu item. It is also called directly with null
        /// arguments after state changes. Everything is first switched off and then re-enabled
        /// according to the rules below.
        /// </summary>
        private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_tsbCleanHistoryBarButton.Enabled  = false;
            m_CleanHistoryMenuItem.Enabled = false;
            m_CleanHistoryContextMenuItem.Enabled = false;
            m_tsbDeleteButton.Enabled      = false;
            m_DeleteMenuItem.Enabled        = false;
            m_DeleteContextMenuItem.Enabled = false;
            m_tsbMountButton.Enabled       = false;
            m_MountMenuItem.Enabled         = false;
            m_MountContextMenuItem.Enabled  = false;
            m_tsbExportButton.Enabled      = false;
            m_ExportMenuItem.Enabled        = false;
            m_ExportContextMenuItem.Enabled = false;

            // Clean History needs a connected location and at least two rows. For example, a
            // location with one recovery point set keeps it disabled.
            if ( m_bDisconnected == false && 2 <= m_listView.Items.Count )
            {
                m_tsbCleanHistoryBarButton.Enabled = true;
                m_CleanHistoryMenuItem.Enabled = true;
                m_CleanHistoryContextMenuItem.Enabled = true;
            }

            // With a selection on a disconnected location, Delete is the only command offered.
            if ( 0 != m_listView.SelectedItems.Count )
            {
                if ( true == m_bDisconnected )
                {
                    // Delete enabled       
                    m_tsbDeleteButton.Enabled = true;
                    m_DeleteMenuItem.Enabled = true;
                    m_DeleteContextMenuItem.Enabled = true;
                }
                else
                {
                    // Handle all enable/disable requirements here
                    bool bStateEnable = true;
                    // The loop stops at the first row whose state is not VCIMS_BOOTABLE, so a
                    // single such row disables Mount and Export for the whole selection.
                    foreach ( LvImageRangeItem lvIrItem in m_listView.SelectedItems )
                    {
                        // Only allow Mount and Export if there is no deletion taking place.
                        if ( VProObj.eIMAGE_STATE.VCIMS_BOOTABLE != lvIrItem.ImageRangeItem.State )
                        {
                            bStateEnable = false;
                            break;
                        }
                    }

                    // Delete stays available whatever the state of the selected rows.
                    m_tsbDeleteButton.Enabled = true;
                    m_DeleteMenuItem.Enabled = true;
                    m_DeleteContextMenuItem.Enabled = true;

                    // Explore is offered only when the connection is to the local computer. On a
                    // remote connection it stays off whatever the row states.
                    if ( m_Connection.IsLocalComputer )
                    {
                        m_tsbMountButton.Enabled = bStateEnable;
                        m_MountMenuItem.Enabled = bStateEnable;
                        m_MountContextMenuItem.Enabled = bStateEnable;
                    }
                    else
                    {
                        m_tsbMountButton.Enabled = false;
                        m_MountMenuItem.Enabled = false;
                        m_MountContextMenuItem.Enabled = false;
                    }

                    m_tsbExportButton.Enabled      = bStateEnable;
                    m_ExportMenuItem.Enabled        = bStateEnable;
                    m_ExportContextMenuItem.Enabled = bStateEnable;
                }
            }
        }

        /// <summary>
        /// Double-clicking follows the same rules as the Explore button, because it acts only while
        /// that button is enabled.
        /// </summary>
        private void m_listView_DoubleClick(object sender, System.EventArgs e)
        {
            if ( true == m_tsbMountButton.Enabled )
            {
                MountTimes();
            }
        }

        /// <summary>
        /// Shared by the Tools menu item (also bound to the Delete key), the toolbar button and the
        /// context-menu item.
        /// </summary>
        private void m_DeleteMenuItem_Click(object sender, System.EventArgs e)
        {
            DeleteTimes();
        }

        /// <summary>
        /// Shared by the Tools menu item, the context-menu item and the Clean Up toolbar button.
        /// </summary>
        private void m_CleanHistoryMenuItem_Click(object sender, System.EventArgs e)
        {
            CleanHistory();
        }

        /// <summary>
        /// Shared by the Tools menu item, the context-menu item and the Explore toolbar button.
        /// </summary>
        private void m_MountMenuItem_Click(object sender, System.EventArgs e)
        {
            MountTimes();
        }

        /// <summary>
        /// Shared by the Tools menu item, the context-menu item and the Archive toolbar button.
        /// </summary>
        private void m_ExportMenuItem_Click(object sender, System.EventArgs e)
        {
            ExportTimes();
        }

        /// <summary>
        /// A null item, such as after the combo box is cleared, does nothing. AddItemsToLists must
        /// run first, because it sets m_bDisconnected, which UpdateButtons reads.
        /// </summary>
        private void m_cbBackupLocations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( null != blItem )
            {
                AddItemsToLists( blItem );
                UpdateButtons( blItem );
            }
        }

        /// <summary>
        /// Sets the location-level commands: Move and the storage settings, each as a toolbar
        /// button and a Tools menu item. When disconnected, all of them go off. When blItem is
        /// null, the Move commands keep their previous state and Options goes off.
        /// </summary>
        private void UpdateButtons(BackupLocationItem blItem)
        {
            if ( true == m_bDisconnected )
            {
                m_tsbEditSettingsButton.Enabled = false;
                m_OptionsMenuItem.Enabled = false;
                m_MoveMenuItem.Enabled = false;
                m_tsbMoveDestinationButton.Enabled = false;
                return;
            }

            bool blEnableButton = true;

            // The Options button stays enabled unless the Backup Location is not valid
            m_tsbEditSettingsButton.Enabled = true;
            m_OptionsMenuItem.Enabled = true;

            if ( null != blItem )
            {
                // The target cannot be moved if any of the backup jobs are active 
                ArrayList alImageJobs = UIMainUtils.GetMatchingImageJobsBackupDrive( m_Connection, blItem.sDrive );
                // Move is allowed only when no image job backs up to this drive. For example, two
                // matching jobs give a count of 2 and turn Move off.
                m_tsbMoveDestinationButton.Enabled = m_MoveMenuItem.Enabled = ( ( 0 == alImageJobs.Count ) ? true : false );
            }

            // Disable Options button if there is no matching Image backup job
            if ( (null == blItem ) || ( null == blItem.alImageJobs ) || ( 0 == blItem.alImageJobs.Count ) )
            {
                // No matching image jobs
                blEnableButton = false;
            }
            // Disable Options button if you cannot figure out the size of volume due to some error
            else 
            {
                UInt64 uExtend;
                UInt64 uFree;
                // Only the success of the call matters here; the returned sizes are discarded.
                if ( VProUtils.GetDiskSpace( m_Connection, blItem.Location, out uExtend, out uFree) == false )
                {
                    blEnableButton = false;
                }
            }

            m_tsbEditSettingsButton.Enabled = blEnableButton;
            m_OptionsMenuItem.Enabled = blEnableButton;
        }

        /// <summary>
        /// Checks the application password, then opens the storage settings for the selected
        /// location. An OK result rereads all locations with the same drive, so the selection stays
        /// on it.
        /// </summary>
        private void m_OptionsButton_Click(object sender, System.EventArgs e)
        {
            // If the application password is set:
            if ( UIMainUtils.CheckControlAccess(m_Connection, this) == false ) 
            {
                return;
            }

            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( null != blItem )
            {
                Form frmDlgBackupSettings = new DlgLocationManagementOptions( m_Connection, blItem );
                frmDlgBackupSettings.ShowInTaskbar = false;
                frmDlgBackupSettings.ShowDialog( this );
                if ( DialogResult.OK == frmDlgBackupSettings.DialogResult )
                {
                    // Read all of the drives again
                    ReadBackupLocations( blItem.sDrive );
                }
            }
        }

        private void m_MoveButton_Click(object sender, System.EventArgs e)
        {
            MoveDestination();
        }

        /// <summary>
        /// Checks the application password and opens the move dialog for the selected drive. An OK
        /// result rereads the locations through RefreshLists.
        /// </summary>
        private void MoveDestination()
        {
            // If the application password is set:
            if ( UIMainUtils.CheckControlAccess( m_Connection, this ) == false ) 
            {
                return;
            }

            BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( null != blItem )
            {
                Form frm = new DlgMoveBackupLocation( m_Connection, blItem.sDrive );
                frm.ShowInTaskbar = false;
                frm.ShowDialog( this );
                if ( DialogResult.OK == frm.DialogResult )
                {
                    RefreshLists();
                }
            }
        }

        /// <summary>
        /// Asks the connection to rescan disks. This handler does not reread the lists itself.
        /// </summary>
        private void m_RefreshMenuItem_Click(object sender, System.EventArgs e)
        {
            m_Connection.RescanDisks();
        }

        private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
        {
            DlgUserAssistance dlgUsrAssist = new DlgUserAssistance();
            dlgUsrAssist.ShowDialog( this );
        }

        /// <summary>
        /// Takes the protector from the connection, applies the theme background, and installs the
        /// initial sort. The first read is left to Application.Idle, so it happens from the message
        /// loop after Load returns rather than inside this handler.
        /// </summary>
        private void BackupLocationContents_Load(object sender, System.EventArgs e)
        {
            if ( m_Connection != null )
            {
                m_protector = m_Connection.Protector;
            }
            BackupLocationStatisticsLabel.BackColor = UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
            m_volumeChart.BackColor = UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
            // Sort by date
            m_listView.SortColumn = m_iCurrentSortColumn;
            m_listView.ListViewItemSorter = new ImageRangeItemComparer( m_iCurrentSortColumn, m_bCurrentSortAscending );

            m_bInitList = true;
            // When it is idle ReadBackupLocations
            Application.Idle += new EventHandler(Application_Idle);
        }

        /// <summary>
        /// Application.Idle is a static event. Removing the handler stops it from firing for a
        /// closed form and from keeping the form referenced; a new delegate for the same method on
        /// this instance matches the one that was added.
        /// </summary>
        protected override void OnFormClosed( FormClosedEventArgs e )
        {
            Application.Idle -= new EventHandler(Application_Idle);
            base.OnFormClosed( e );
        }

        /// <summary>
        /// Runs on every idle event. Only the first pass performs the initial read; every pass
        /// shows whichever queued warnings are pending.
        /// </summary>
        private void Application_Idle( object sender, System.EventArgs e )
        {
            if ( m_bInitList == true )
            {
                m_bInitList = false;
                ReadBackupLocations( m_sViewDrive );
                // A missing protector puts the dialog in the not-connected state: both lists are
                // emptied and all commands go off.
                if ( null == m_protector )
                {
                    m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
                    m_cbBackupLocations.Items.Clear();
                    m_listView.Items.Clear();
                    m_bDisconnected = true;
                    m_tsbEditSettingsButton.Enabled = false;
                    m_OptionsMenuItem.Enabled = false;
                    m_MoveMenuItem.Enabled = false;
                    m_tsbMoveDestinationButton.Enabled = false;
                    m_listView_SelectedIndexChanged(null, null);
                }
                else
                {
                    //
                    // If the app is showing the deleted restore point errors ,it should not be showing any other messages..
                    // Other messages will be shown after closing this dialog or after the user fixes the errors.
                    //
                    CleanupDeletedItemsAsNeeded();
                }
                // Checked on the connection directly, so that an empty configuration is reported
                // whether or not a protector exists. The warning is shown just below in this same
                // pass.
                ArrayList alBackupItems = m_Connection.BackupLocationItems;
                if ( null == alBackupItems || 0 == alBackupItems.Count )
                {
                    m_bShowNoDestinationsMsg = true;
                }
            }
            if ( m_bShowNoDestinationsMsg )
            {
                // Clearing the flag before showing the modal box keeps an idle event raised while
                // the box is open from showing the same warning again.
                m_bShowNoDestinationsMsg = false;
                UI.Forms.AlertDialog.Show( null, StringTable.GetString("UIM_ERR_CANNOT_FIND_STORAGE_LOCATION"), 
                                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
            if ( m_bShowLocationNotAvailable )
            {
                // Queued by AddItemsToLists when a newly shown location has no drive size, and
                // shown here on the next idle pass after that.
                m_bShowLocationNotAvailable = false;
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"), 
                                            Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Collects, across every volume of the connection, each image in the VCIMS_DELETING state
        /// that has no offsite copies, wrapped as a RestorePointHistoryItem. If any are found, it
        /// offers them in DlgRemoveDeletedPoints, and an OK result rereads the locations with no
        /// preferred drive, so the default selection rules apply.
        /// </summary>
        private void CleanupDeletedItemsAsNeeded()
        {
            bool bDeletedRestorePointExits = false;
            ArrayList alOnlyDeletedRestorePoints = new ArrayList();            
            object[] volumes = m_Connection.Volumes;
            if ( null != volumes )
            {
                foreach (VProObj.Volume volume in volumes)
                {
                    object[] images = (object[])volume.Images;                    // Images are the restore points

                    // Add all the deleted restore points for this volume
                    RestorePointItem rpOnlyDeletedRestorePoint = null;
                    foreach (VProObj.Image image in images)
                    {
                        if (image.State == eIMAGE_STATE.VCIMS_DELETING && !VProUtils.HasOffsiteCopies(image))
                        {
                            rpOnlyDeletedRestorePoint = new RestorePointHistoryItem(m_Connection, volume, image);
                            alOnlyDeletedRestorePoints.Add(rpOnlyDeletedRestorePoint);
                            bDeletedRestorePointExits = true;
                        }
                    }
                }
            }

            // Nothing is shown when no such image exists, so a clean configuration opens straight
            // into the list.
            if ( true == bDeletedRestorePointExits && 0 < alOnlyDeletedRestorePoints.Count )
            {
                Form frmDlgCleanHistory = new DlgRemoveDeletedPoints( m_Connection, alOnlyDeletedRestorePoints );
                if ( DialogResult.OK == frmDlgCleanHistory.ShowDialog( this ) )
                {
                    // Read all of the drives again
                    ReadBackupLocations();
                }
            }
        }

        /// <summary>
        /// Builds the hover tooltip from up to four CRLF-separated lines: job name, display path,
        /// location type and file name. The job name, path and file name lines are dropped when
        /// their data is missing, while the location-type line is always present. Adding to a null
        /// string in C# treats it as empty, so the first line needs no special case.
        /// </summary>
        private void m_listView_ItemMouseHover( object sender, ListViewItemMouseHoverEventArgs e )
        {
            ListViewItem selectedListViewItem = e.Item;
            if( null != selectedListViewItem )
            {
                string strTooltipText  = null;
                LvImageRangeItem irItem = selectedListViewItem as LvImageRangeItem;
                if ( null != irItem )
                {
                    if ( null != irItem.ImageRangeItem )
                    {
                        String strJobName = irItem.ImageRangeItem.JobName;
                        if ( null != strJobName && strJobName.Length > 0 )
                        {
                            strTooltipText += StringTable.Format( "UIM_MSG_BACKUP_NAME", strJobName );
                            strTooltipText += "\r\n"; 
                        }

                        // Display file system
                        string strFileSystemType = null;
                        VProObj.FolderLocation ostLocation = null;
                        if ( null != irItem.ImageRangeItem.Image )
                        {
                            ostLocation = irItem.ImageRangeItem.Image.Location as VProObj.FolderLocation;
                        }
                        
                        // Only a FolderLocation that also implements IFolderLocation2 supplies a
                        // display path line.
                        if ( null != ostLocation && ostLocation is VProObj.IFolderLocation2 )
                        {
                            VProObj.IFolderLocation2 ostLoc2 = ostLocation as VProObj.IFolderLocation2;
                            strTooltipText += StringTable.Format( "UIM_MSG_BACKUP_LOCATION", ostLoc2.DisplayPath );
                            strTooltipText += "\r\n"; 
                        }
                        // The type is Network or Optical when the location matches those classes.
                        // Anything else, including a missing location, is reported as local.
                        if ( ostLocation is VProObj.NetworkLocation )
                        {
                            strFileSystemType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_NETWORK" );
                        }
                        else if ( ostLocation is VProObj.OpticalLocation )
                        {
                            strFileSystemType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL" );
                        }
                        else
                        {
                            strFileSystemType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_LOCAL" );
                        }

                        strTooltipText += StringTable.Format( "UIM_MSG_LOCATION_TYPE", strFileSystemType );
                        
                        // Show File Name
                        String strFileName = irItem.ImageRangeItem.FileName;
                        if ( null != strFileName && strFileName.Length > 0 )
                        {
                            strTooltipText += "\r\n";
                            strTooltipText += StringTable.Format( "UIM_MSG_FILE_NAME", irItem.ImageRangeItem.FileName );
                        }
                    }

                    // When the row has no ImageRangeItem, the text stays null and the tooltip
                    // keeps whatever it showed before.
                    if ( null!= strTooltipText && strTooltipText.Length > 0 )
                    {
                        // The tooltip is attached to the whole list, so each hover replaces the
                        // text left by the previous row.
                        toolTip1.SetToolTip( m_listView, strTooltipText );
                    }
                }
            }
            else
            {
                // Hovering with no item clears the tooltip.
                toolTip1.SetToolTip( m_listView, string.Empty );
            }
            return;
        }

        /// <summary>
        /// ReadBackupLocations
        /// </summary>
        private void ReadBackupLocations()
        {
            ReadBackupLocations( null );
        }

        /// <summary>
        /// ReadBackupLocations
        /// </summary>
        private void ReadBackupLocations(string sViewDrive)
        {
            try
            {
                // No update when cre/selcting each item
                m_cbBackupLocations.BeginUpdate();
                // Clear the volumeChart 
                m_cbBackupLocations.Items.Clear();
                m_volumeChart.MountPoint = "";
                m_volumeChart.VolumeSize = 0;
                m_volumeChart.VolumeFreeSpace = 0;
                m_lPointBytes.Text = StringTable.Format( "LABEL_VAC_BYTES", 0 );
                m_lPointSizeString.Text = StringTable.Format( "LABEL_VAC_BYTES", 0 );
                m_lPointBytesFF.Text = StringTable.Format( "LABEL_VAC_BYTES", 0 );
                m_lPointSizeStringFF.Text = StringTable.Format( "LABEL_VAC_BYTES", 0 );

		        ArrayList alBackupItems = m_Connection.BackupLocationItems;
                // With no locations at all, the location-level commands go off and the status bar
                // reports zero sets.
                if ( null == alBackupItems || 0 == alBackupItems.Count )
                {
                    m_tsbEditSettingsButton.Enabled = false;
                    m_OptionsMenuItem.Enabled = false;
                    m_tsbMoveDestinationButton.Enabled = false;
                    m_MoveMenuItem.Enabled = false;
                    m_lblStatusBar.Text = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", 0 );
                    m_listView_SelectedIndexChanged( null, null );
                }
                else
                {
                    BackupLocationItem itembl = null;

                    // First Select the destination under edit from the combo box
                    // First look for the last selected destination
                    foreach ( BackupLocationItem blItem in alBackupItems )
                    {
                        // CD locations never appear in the combo box.
                        if ( blItem.IsDriveCD == false )
                        {
                            m_cbBackupLocations.Items.Add( blItem );
                            if ( null == itembl && null != sViewDrive && 0 < sViewDrive.Length  )
                            {
                                // Add to combo and also get the view drive so we can select the sViewDrive
                                string sDriveToSearch = sViewDrive.ToLower();
                                string sDrive = blItem.sDrive.ToLower();
                                // Both sides are lower-cased, so a prefix such as "E:" matches a
                                // drive of "e:\" as well as "E:\". Only the first match is kept,
                                // because itembl is then no longer null.
                                if( sDrive.StartsWith(sDriveToSearch) )
                                {
                                    itembl = blItem;
                                }
                            }
                        }
                    }
                    // Every location was a CD, so nothing can be shown.
                    if ( 0 == m_cbBackupLocations.Items.Count )
                    {
                        m_tsbEditSettingsButton.Enabled = false;
                        m_OptionsMenuItem.Enabled = false;
                        m_tsbMoveDestinationButton.Enabled = false;
                        m_MoveMenuItem.Enabled = false;
                        m_lblStatusBar.Text = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", 0 );
                        m_listView_SelectedIndexChanged( null, null );
                    }
                    else
                    {
                        if ( null == itembl )
                        {
                            // Select the default for the item
                            foreach ( BackupLocationItem blItem in alBackupItems )
                            {
                                if ( true == blItem.Default )
                                {
                                    if ( 0 < blItem.uSizeOfDrive )
                                    {
                                        itembl = blItem;
                                    }
                                }
                            }
                        }
                        // Takes the first combo entry with a positive drive size. If none has one,
                        // the first entry stays chosen and will show as unavailable.
                        if ( null == itembl )
                        {
                            // Select first item
                            itembl = m_cbBackupLocations.Items[0] as BackupLocationItem;
                            // Iterate through and get the first valid drive
                            foreach ( BackupLocationItem blItem in m_cbBackupLocations.Items )
                            {
                                if ( 0 < blItem.uSizeOfDrive )
                                {
                                    itembl = blItem;
                                    break;
                                }

                            }
                        }
                        // Then add to select from the combo box
                        if ( null != itembl )
                        {
                            // Setting SelectedItem raises the combo box's change event, which
                            // fills the list and chart through AddItemsToLists.
                            m_cbBackupLocations.SelectedItem = itembl;
                        }
                        // This direct call applies the location-level rules for itembl whether or
                        // not the change event ran.
                        UpdateButtons( itembl );
                    }
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                m_cbBackupLocations.EndUpdate();
            }
        }

        /// <summary>
        /// Fills the list, chart and labels for one location and records whether it is reachable. A
        /// call made while another is in progress, or with a null item, returns at once. Exceptions
        /// are only logged, and the finally block ends the list update and clears the guard.
        /// </summary>
        public void AddItemsToLists( BackupLocationItem blItem )
        {
            if ( m_bInAddItems || null == blItem )
            {
                return;
            }
            // The returned time is handed back to the closing log call so that the length of this
            // fill can be reported.
            DateTime dtTiming = ProtectorUtils.OutputDebugInfo( "DlgBackupLocationContents AddItemsToLists start " );

            m_bInAddItems = true;
            try 
            {
                m_listView.BeginUpdate();
                m_listView.Items.Clear();

                string strDrive = blItem.sDrive;
                if ( null != strDrive )
                { 
                    // Update the volume chart
                    if ( null != blItem.Volume && null != blItem.Volume.DisplayName )
                    {
                        m_volumeChart.MountPoint = strDrive;
                        try
                        {
                            m_lFileSystem.Text = StringTable.Format( "UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", blItem.Volume.FileSystem );
                            m_lVolumeInfo.Text = StringTable.Format( "LABEL_VOLUMEPROPERTY_VOLUME", strDrive );
                        }
                        catch ( System.Exception )
                        {
                        }
                    }
                    else
                    {
                        m_volumeChart.MountPoint = strDrive;
                        // Retrieve file system for the drive for open storage or other disk
                        try
                        {
                            string strFSType = StringTable.GetString( "MSG_UNKNOWN" );
                            if ( blItem.Location is IOstLocation )
                            {
                                strFSType = StringTable.GetString( "MSG_FILE_SYSTEM_TYPE_OPEN_STORAGE" );
                            }
                            else if ( blItem.Location is INetworkLocation )
                            {
                                strFSType = StringTable.GetString( "UIM_MSG_FILE_SYSTEM_TYPE_NETWORK" );
                            }
                            m_lFileSystem.Text = StringTable.Format( "UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", strFSType );

                            m_lVolumeInfo.Text = StringTable.Format( "LABEL_VOLUMEPROPERTY_VOLUME", strFSType );
                        }
                        catch ( System.Exception )
                        {
                        }
                    }

                    // A zero drive size marks the location as disconnected and empties the chart.
                    // For example, a share that reports size 0 leaves only Delete available on its
                    // rows.
                    if ( 0 < blItem.uSizeOfDrive )
                    {
                        m_bDisconnected = false;
                        m_volumeChart.VolumeSize = blItem.uSizeOfDrive;
                        m_volumeChart.VolumeFreeSpace = blItem.uSizeOfFreeSpace;
                    }
                    else
                    {
                        m_bDisconnected = true;
                        m_volumeChart.VolumeSize = 0;
                        m_volumeChart.VolumeFreeSpace = 0;
                    }
                }
                else
                {
                    m_bDisconnected = true;
                    m_volumeChart.VolumeSize = 0;
                    m_volumeChart.VolumeFreeSpace = 0;
                }
                // The warning is queued only when the unreachable drive differs from the one shown
                // last. Selecting the same unavailable drive twice in a row therefore warns once.
                if ( true == m_bDisconnected && blItem.sDrive != m_sLastItem )
                {
                    m_bShowLocationNotAvailable = true;
                }
                m_sLastItem = blItem.sDrive;
                    
                // Then add the elements
                ArrayList alImageRangeItems = blItem.alImageRangeItems;
                LvImageRangeItem lirItemFirst = null;
                if ( null != alImageRangeItems )
                {
                    foreach ( ImageRangeItem irItem in alImageRangeItems )
                    {
                        LvImageRangeItem lvItem = new LvImageRangeItem(irItem);
                        if ( null == lirItemFirst )
                        {
                            lirItemFirst = lvItem;
                        }
                        m_listView.Items.Add( lvItem ) ;
                    }
                }

                // The rows are committed before the commands are recomputed, because that check
                // reads Items.Count.
                m_listView.EndUpdate();

                // Recomputes the item commands for the new rows and the new value of
                // m_bDisconnected.
                m_listView_SelectedIndexChanged( null, null );
                // Update the labels
                NumberFormatInfo nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                nfi.NumberDecimalDigits = 0;
                m_lPointBytes.Text        = StringTable.Format( "LABEL_VAC_BYTES",  blItem.uSizeOfImageBackups.ToString("n", nfi) );
                m_lPointSizeString.Text   = UIMainUtils.GetSizeString( blItem.uSizeOfImageBackups );
                m_lPointBytesFF.Text      = StringTable.Format( "LABEL_VAC_BYTES", blItem.uSizeOfFileFolderBackups.ToString( "n", nfi ) );
                m_lPointSizeStringFF.Text = UIMainUtils.GetSizeString( blItem.uSizeOfFileFolderBackups );
                m_lblStatusBar.Text       = StringTable.Format( "UIM_STATUS_RECOVERY_POINT_SETS", blItem.alImageRangeItems.Count.ToString() );
            }
            catch ( System.Exception ex )
            {
                ProtectorUtils.OutputDebugInfo( "DlgBackupLocationContents AddItemsToLists exception: !!!!!" + ex.Message );
            }
            finally
            {
                m_listView.EndUpdate();
                m_bInAddItems = false;
            }
            ProtectorUtils.OutputDebugInfo( "DlgBackupLocationContents AddItemsToLists end ", dtTiming );
        }

        /// <summary>
        /// Rereads the locations while keeping the currently selected drive chosen, if there is
        /// one.
        /// </summary>
        private void RefreshLists()
        {
            string sViewDrive = null;
            BackupLocationItem itemSelect = m_cbBackupLocations.SelectedItem as BackupLocationItem;
            if ( null != itemSelect )
            {
                sViewDrive = itemSelect.sDrive;
            }
            ReadBackupLocations( sViewDrive );
        }

        /// <summary>
        /// Checks the password and requires a selection. Only the first selected row is used. A
        /// connected, bootable row that can be consolidated goes to ConsolidateTimes; every other
        /// case goes to the whole-set delete prompt.
        /// </summary>
        private void DeleteTimes()
        {
            if ( false == UIMainUtils.CheckControlAccess( m_Connection, this ) )
            {
                return;
            }
            if ( 0 == m_listView.SelectedItems.Count )
            {
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // The as-cast gives null for a row of another type, and DeleteSetPrompt then does
            // nothing.
            LvImageRangeItem lvIrItem = m_listView.SelectedItems[0] as LvImageRangeItem;
            if ( null != lvIrItem 
                 && lvIrItem.ImageRangeItem.CanConsolidate() 
                 && false == m_bDisconnected 
                 && VProObj.eIMAGE_STATE.VCIMS_BOOTABLE == lvIrItem.ImageRangeItem.State )
            {
                ConsolidateTimes( lvIrItem );
                return;
            }
            DeleteSetPrompt( lvIrItem );
        }

        /// <summary>
        /// Deletes a whole set. The confirmation dialog shows the range's first ImageSet, and only
        /// a Yes answer proceeds. A range with no image sets does nothing.
        /// </summary>
        private void DeleteSetPrompt( LvImageRangeItem lvIrItem )
        {
            if ( null != lvIrItem )
            {
                // 
                // now delete only set is supported
                // You cannnot select the restore point
                //
                if ( null != lvIrItem.ImageRangeItem && lvIrItem.ImageRangeItem.alImageSet.Count > 0  )
                {
                    DlgConfirmDeleteSet frmDlgBackupDelete = new DlgConfirmDeleteSet(lvIrItem.ImageRangeItem.alImageSet[0] as ImageSet);
                    frmDlgBackupDelete.ShowInTaskbar = false;

                    if (DialogResult.Yes == frmDlgBackupDelete.ShowDialog(this))
                    {
                        DeleteSet(lvIrItem);
                    }
                }
            }
        }

        /// <summary>
        /// Unmounts the range, revalidates the drive, deletes it and reports success. A null row or
        /// range shows the removal error and stops.
        /// </summary>
        private void DeleteSet( LvImageRangeItem lvIrItem )
        {
            if ( null == lvIrItem || null == lvIrItem.ImageRangeItem )
            {
                Result exResult = new Result( "ERR_REMOVING_TIMES" );
                VProUtils.ShowErrorMessage( this.Handle, this.Text, exResult, "", VProUtils.MessageFlags.Error );
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                // Unmount the Image
                lvIrItem.ImageRangeItem.UnMount();

                // Revalidate the drive
                ValidateDrive( m_cbBackupLocations.SelectedItem as BackupLocationItem );

                lvIrItem.ImageRangeItem.Delete();

                // The cursor is restored before the success box, so the box is not shown under a
                // wait cursor.
                Cursor = Cursors.Default;
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("UIM_MSG_SELECTED_TIMES_DELETED"), Text, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
            catch ( System.UnauthorizedAccessException uaEx )
            {
                Result exResult = new Result( "ERR_MSG_NO_PERMISSIONS" );
                VProUtils.ShowErrorMessage( this.Handle, this.Text, exResult, uaEx.Message, VProUtils.MessageFlags.Error );
            }
            catch ( System.Exception ex )
            {
                // There could still be some files not deleted
                Result exResult = new Result( "ERR_REMOVING_TIMES_BUT_ENTRIES_REMOVED" );
                VProUtils.ShowErrorMessage( this.Handle, this.Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks how to consolidate the range. Automatic consolidates after unmounting and rereads
        /// the locations; Manual runs ManualConsolidate and then rereads; Delete-all falls back to
        /// the set delete prompt. Cancelling the choice, or a false result from either
        /// consolidation, ends without a reread.
        /// </summary>
        private void ConsolidateTimes( LvImageRangeItem lvIrItem )
        {
            bool bCanConsolidate = false;
            if ( lvIrItem.ImageRangeItem.CanConsolidate() )
            {
                bCanConsolidate = true;
            }

            if ( false == bCanConsolidate )
            {
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("UIM_ERR_SELECTED_TIMES_CANNOT_CONSOLIDATE"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // Get the consolidation type from the user
            DlgConsolidationType dlgType = new DlgConsolidationType( lvIrItem.ImageRangeItem.Range );
            dlgType.ShowInTaskbar = false;
            if ( DialogResult.Cancel == dlgType.ShowDialog( this ) )
            {
                return;
            }
            
            if ( dlgType.Automatic )
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Unmount the Image
                    lvIrItem.ImageRangeItem.UnMount();

					bool fRes = lvIrItem.ImageRangeItem.Consolidate( m_protector, this );
					if( false == fRes )
					{
						Cursor = Cursors.Default;
						return;
					}

                    BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                    if ( null != blItem )
                    {
                        ReadBackupLocations( blItem.sDrive );
                    }
                }
                catch ( System.Exception ex )
                {
                    // There could still be some files not deleted
                    Result exResult = new Result( "ERR_CONSOLIDATING_TIMES" );
                    VProUtils.ShowErrorMessage( this.Handle, this.Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                    Cursor = Cursors.Default;
                }
                Cursor = Cursors.Default;
            }
            else if ( dlgType.Manual )
            {
                // Unmount the Image
                try
                {
                    lvIrItem.ImageRangeItem.UnMount();

                    bool fRes = lvIrItem.ImageRangeItem.ManualConsolidate( m_protector, this );
					if( false == fRes )
					{
						Cursor = Cursors.Default;
						return;
					}

                    // The wait cursor covers only the reread that follows, not ManualConsolidate
                    // itself.
                    Cursor = Cursors.WaitCursor;
                    BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                    if ( null != blItem )
                    {
                        ReadBackupLocations( blItem.sDrive );
                    }
                    // Recomputes the item commands after the reread has replaced the rows.
                    m_listView_SelectedIndexChanged( null, null );
                }
                catch ( System.Exception ex )
                {
                    // There could still be some files not deleted
                    Result exResult = new Result( "ERR_CONSOLIDATING_TIMES" );
                    VProUtils.ShowErrorMessage( this.Handle, Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                    Cursor = Cursors.Default;
                }
                Cursor = Cursors.Default;
            }
            // Delete Set 
            else if ( dlgType.DeleteAll )
            {
                DeleteSetPrompt( lvIrItem );
            }
        }

        /// <summary>
        /// Validates the drive, then requires exactly one selected row. It builds the list of
        /// restore points to mount and passes it to DlgMountConfirm. Zero selected rows shows an
        /// error, while more than one returns silently.
        /// </summary>
        private void MountTimes()
        {
            // If the backup destination is invalid, notify the user.
            // NOTE: If the drive is removed and immediately placed back in the
            // tape drive, we have found it's possible that the drive letter(s)
            // will change and become invalid.
            if ( ValidateDrive( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
            {
                return;
            }

            if ( 0 == m_listView.SelectedItems.Count )
            {
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            if ( 1 != m_listView.SelectedItems.Count )
            {
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                LvImageRangeItem lvIrItem = m_listView.SelectedItems[0] as LvImageRangeItem;
                if ( null == lvIrItem || null == lvIrItem.ImageRangeItem )
                {
                    return;
                }

                ArrayList alImageRestorePoint = new ArrayList();
                ImageRangeItem irItem = lvIrItem.ImageRangeItem;
                // The range's image sets. Each one supplies a volume, a base image and possibly
                // incrementals.
                object[] omSets = irItem.alImageSet.ToArray();

                // if incrementals is not incremental or incremental list is empty
                // mount base image directly
                if ( false == irItem.bIncrementals
                     || null == ((ImageSet)omSets[0]).alIncrementals
                     || 0 >= ((ImageSet)omSets[0]).alIncrementals.Count)
                {
                    foreach (ImageSet seti in omSets)
                    {
                        ImageRestorePoint irp = new ImageRestorePoint(seti.Volume, seti.BaseImage);
                        alImageRestorePoint.Add(irp);
                    }
                }
                else
                {
                    // Open the Image View Tree
                    DlgAllPointsInImageSet dlgType = new DlgAllPointsInImageSet( (ImageSet)omSets[0], irItem.Range );
                    dlgType.ShowInTaskbar = false;
                    if ( DialogResult.OK == dlgType.ShowDialog( this ) )
                    {
                        // Find the necessary Image to add from the selected strings
                        ArrayList alSelected = dlgType.alSelectedTimes;
                        // Select needed pieces
                        foreach (ImageSet seti in omSets)
                        {
                            foreach (DateTime dtString in alSelected)
                            {
                                // Start with the base Point, select if necessary
                                DateTime dtBase = seti.BaseImage.Timestamp;
                                if ( dtBase.ToLocalTime() == dtString )
                                {
                                    ImageRestorePoint irp = new ImageRestorePoint(seti.Volume, seti.BaseImage);
                                    alImageRestorePoint.Add(irp);
                                }
                                // Select from the incrementals if necessary
                                foreach ( VProObj.Image im in seti.alIncrementals )
                                {
                                    dtBase = im.Timestamp;
                                    if ( dtBase.ToLocalTime() == dtString )
                                    {
                                        ImageRestorePoint irp = new ImageRestorePoint(seti.Volume, im);
                                        alImageRestorePoint.Add(irp);
                                    }
                                }
                            }
                        }
                    }
                    else 
                    {
                        Cursor = Cursors.Default;
                        return; // back to the dialog
                    }
                }

                string restorePointMountLetter = "";
                string restorePointFastMountLetter = "";
                // The mount letters are passed by reference and start empty.
                DlgMountConfirm dlgMount = new DlgMountConfirm(alImageRestorePoint, m_Connection, false, ref restorePointMountLetter, ref restorePointFastMountLetter);
                dlgMount.ShowDialog(this);

                // The lists are reread after the mount dialog whatever its result.
                RefreshLists();
            }
            catch ( System.Exception ex )
            {
                Result exResult = new Result( "ERR_EXPLORING_TIMES" );
                VProUtils.ShowErrorMessage( this.Handle, Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                Cursor = Cursors.Default;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks the password and validates the drive, then opens the removal dialog on a freshly
        /// built copy of the selected location. An OK result rereads the locations with the same
        /// drive.
        /// </summary>
        private void CleanHistory()
        {
            // If the application password is set:
            if ( UIMainUtils.CheckControlAccess( m_Connection, this ) == false ) 
            {
                return;
            }

            // If the backup destination is invalid, notify the user.
            // NOTE: If the drive is removed and immediately placed back in the
            // tape drive, we have found it's possible that the drive letter(s)
            // will change and become invalid.
            if ( ValidateDrive( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
            {
                return;
            }

            try
            {
                BackupLocationItem blItem = m_cbBackupLocations.SelectedItem as BackupLocationItem;
                if ( null != blItem )
                {
                    // Get the real blItem with Volume list
                    BackupLocationItem newblItem = new BackupLocationItem( m_Connection, blItem.Location, blItem.Volume, blItem.Default );
                    // Init with the new real volume in newblItem
                    newblItem.InitImageRangeItems();
                    // Populate alImageJobs with the filtered list from the current destination
                    newblItem.alImageJobs = blItem.alImageJobs;

                    Form frm = new DlgOverQuotaRemovePoints( m_Connection, newblItem, true ); 
                    frm.ShowInTaskbar = false;
                    if ( DialogResult.OK == frm.ShowDialog( this ) )
                    {
                        ReadBackupLocations( blItem.sDrive );
                    }
                }
            }
            catch ( System.Exception ex )
            {
                Result exResult = new Result( "ERR_INIT_SET_ITEMS" );
                VProUtils.ShowErrorMessage( this.Handle, this.Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks the password, validates the drive and requires a selection, then exports each
        /// selected row in turn. An exception stops the remaining exports and skips the refresh.
        /// </summary>
        private void ExportTimes()
        {
            // If the application password is set:
            if ( UIMainUtils.CheckControlAccess( m_Connection, this, true ) == false ) 
            {
                return;
            }

            // If the backup destination is invalid, notify the user.
            // NOTE: If the drive is removed and immediately placed back in the
            // tape drive, we have found it's possible that the drive letter(s)
            // will change and become invalid.
            if ( ValidateDrive( m_cbBackupLocations.SelectedItem as BackupLocationItem ) == false )
            {
                return;
            }

            if ( 0 == m_listView.SelectedItems.Count )
            {
                UI.Forms.AlertDialog.Show( this, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"), StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                foreach ( LvImageRangeItem lvIrItem in m_listView.SelectedItems)
                {
                    lvIrItem.ImageRangeItem.Export( m_Connection, this );
                }

                // Refresh the list
                RefreshLists();
            }
            catch ( System.Exception ex )
            {
                Result exResult = new Result( "ERR_EXPORTING_TIMES" );
                VProUtils.ShowErrorMessage( this.Handle, Text, exResult, ex.Message, VProUtils.MessageFlags.Error );
                Cursor = Cursors.Default;
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns whether the location's disk space can be read, and updates m_bDisconnected to
        /// match. A null item marks the location disconnected and returns false without a message.
        /// A failed read also turns off the location-level commands and shows the not-available
        /// warning. Success does not re-enable any command here.
        /// </summary>
        private bool ValidateDrive( BackupLocationItem blItem )
        {
            bool bSpaceCalculated = true;
            UInt64 uFreeSpace;
            UInt64 uUsedSpace;

            if ( null == blItem )
            {
                m_bDisconnected = true;
                m_listView_SelectedIndexChanged( null, null );
                return false;
            }
            bSpaceCalculated = VProUtils.GetDiskSpace( m_Connection, blItem.Location, out uFreeSpace, out uUsedSpace );

            if ( bSpaceCalculated == false )
            {
                // Handle error in refreshing volume size/freespace info
                m_bDisconnected = true;
                m_tsbEditSettingsButton.Enabled = false;
                m_OptionsMenuItem.Enabled = false;
                m_tsbMoveDestinationButton.Enabled = false;
                m_MoveMenuItem.Enabled = false;
                m_listView_SelectedIndexChanged( null, null );

                UI.Forms.AlertDialog.Show( this, StringTable.GetString("UIM_ERR_LOCATION_NOT_AVAILABLE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning );

                return false;
            }
            // Success only clears the disconnected flag; the commands are recomputed later by the
            // callers' own refresh paths.
            m_bDisconnected = false;
            return true;
        }

        /// <summary>
        /// Override of the base-class hook; RefreshLists keeps the current drive selected.
        /// </summary>
        protected override void VolumesChanged()
        {
            ProtectorUtils.OutputDebugInfo("DlgBackupLocationContents VolumesChanged");
            // Refresh all volume lists based on User selected type.
            RefreshLists();
        }

        /// <summary>
        /// Puts the dialog in the not-connected state when the agent is reported disconnected, or
        /// when it is reported connected but its status cannot be read over COM.
        /// </summary>
        protected override void AgentStatusChanged(bool bConnected)
        {
            bool bShowDisconnected = ( bConnected == false );
            if ( bConnected == true )
            {
                try
                {
                    // Reading Status probes the agent. A COMException from it counts as a lost
                    // connection.
                    AgentStatus agentStatus = (AgentStatus) m_Connection.Protector.Status;
                }
                catch ( System.Runtime.InteropServices.COMException ) // exceptions thrown from remote agents COM objects
                {
                    bShowDisconnected = true;
                }
                catch ( System.Exception ex )
                {
                    m_lblStatusBar.Text = StringTable.Format("STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false));
                }
            }
            // Clears both lists, turns off every command, empties the chart and resets the file
            // system label to unknown.
            if ( bShowDisconnected )
            {
                m_lblStatusBar.Text = StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
                m_cbBackupLocations.Items.Clear();
                m_listView.Items.Clear();
                m_bDisconnected = true;
                m_tsbEditSettingsButton.Enabled = false;
                m_OptionsMenuItem.Enabled = false;
                m_tsbMoveDestinationButton.Enabled = false;
                m_MoveMenuItem.Enabled = false;
                m_listView_SelectedIndexChanged(null, null);
                m_volumeChart.VolumeFreeSpace = 0;
                m_volumeChart.VolumeSize = 0;
                m_volumeChart.MountPoint = "";
                m_lFileSystem.Text = StringTable.Format( "UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", StringTable.GetString( "MSG_UNKNOWN" ) );

            }
        }


        /// <summary>
        /// F1 opens the same topic that ContextHelpTopicID returns.
        /// </summary>
        private void m_DialogHelpMenuItem_Click(object sender, EventArgs e)
        {
            HelpProvider.DisplayHelp("ManageBackupDest.htm");
        }

        public override string ContextHelpTopicID
        {
            get { return "ManageBackupDest.htm"; }
        }

        /// <summary>
        /// Reapplies the drop-down direction on every menu click, so a change to the handedness
        /// setting takes effect the next time a menu opens.
        /// </summary>
        private void m_baseMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SetHandednessForMenus();
        }
        
        /// <summary>
        /// Applies the direction returned by VProUtils.SetHandedness to all four top-level menus.
        /// Both constructors call it, and so does every menu click.
        /// </summary>
        private void SetHandednessForMenus()
        {
            ToolStripDropDownDirection toolStripDropDownDirection = VProUtils.SetHandedness();
            m_FileMenu.DropDownDirection = toolStripDropDownDirection;
            m_ViewMenu.DropDownDirection = toolStripDropDownDirection;
            m_ToolsMenu.DropDownDirection = toolStripDropDownDirection;
            m_HelpMenu.DropDownDirection = toolStripDropDownDirection;
        }

        #endregion Events

        #endregion Methods
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgBackupLocationContents));
            this.m_DeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CleanHistoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ToolStrip2 = new System.Windows.Forms.ToolStrip();
            this.m_tsbDeleteButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbExportButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbMountButton = new System.Windows.Forms.ToolStripButton();
            this.BackupLocationStatisticsLabel = new System.Windows.Forms.GroupBox();
            this.m_listView = new UI.Controls.SymListView();
            this.m_RestorePoints = new System.Windows.Forms.ColumnHeader();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_Status = new System.Windows.Forms.ColumnHeader();
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.m_lPointBytesFF = new System.Windows.Forms.Label();
            this.m_lFileSystem = new System.Windows.Forms.Label();
            this.m_ListViewContextMenu = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_CleanHistoryContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExportContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MountContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lPointBytes = new System.Windows.Forms.Label();
            this.m_lSizeOfBackupsFF = new System.Windows.Forms.Label();
            this.m_lPointSizeStringFF = new System.Windows.Forms.Label();
            this.m_lPointSizeString = new System.Windows.Forms.Label();
            this.m_lSizeOfBackups = new System.Windows.Forms.Label();
            this.m_volumeChart = new UCtrlVolAllocationChart();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new UI.Controls.MenuStatusStrip();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_OptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lblStatusBar = new System.Windows.Forms.Label();
            this.m_gbxDriveDetails = new System.Windows.Forms.GroupBox();
            this.m_lVolumeInfo = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbCleanHistoryBarButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbMoveDestinationButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.m_lManagedLocation = new System.Windows.Forms.Label();
            this.m_cbBackupLocations = new System.Windows.Forms.ComboBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_ListViewContextMenu.SuspendLayout();
            this.BackupLocationStatisticsLabel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_ToolStrip2.SuspendLayout();
            this.m_gbxDriveDetails.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // BaseButtonBar
            //
            this.BaseButtonBar.Controls.Add(this.m_lblStatusBar);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 450);
            this.BaseButtonBar.Size = new System.Drawing.Size(822, 40);
            this.BaseButtonBar.TabIndex = 0;
            //
            // ContentArea
            //
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_gbxDriveDetails);
            this.ContentArea.Controls.Add(this.m_cbBackupLocations);
            this.ContentArea.Controls.Add(this.m_lManagedLocation);
            this.ContentArea.Controls.Add(this.BackupLocationStatisticsLabel);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(822, 426);
            //
            // m_DeleteMenuItem
            //
            this.m_DeleteMenuItem.Name = "m_DeleteMenuItem";
            this.m_DeleteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_DeleteMenuItem.Text = "*Delete";
            this.m_DeleteMenuItem.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            //
            // m_CleanHistoryMenuItem
            //
            this.m_CleanHistoryMenuItem.Name = "m_CleanHistoryMenuItem";
            this.m_CleanHistoryMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_CleanHistoryMenuItem.Text = "*Clean History";
            this.m_CleanHistoryMenuItem.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            //
            // m_ExportMenuItem
            //
            this.m_ExportMenuItem.Name = "m_ExportMenuItem";
            this.m_ExportMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_ExportMenuItem.Text = "*Export";
            this.m_ExportMenuItem.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            //
            // m_MountMenuItem
            //
            this.m_MountMenuItem.Name = "m_MountMenuItem";
            this.m_MountMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_MountMenuItem.Text = "*Explore";
            this.m_MountMenuItem.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            //
            // panel1
            //
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_ToolStrip2);
            this.panel1.Location = new System.Drawing.Point(7, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(778, 35);
            this.panel1.TabIndex = 1;
            //
            // m_ToolStrip2
            //
            this.m_ToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbDeleteButton,
            this.m_tsbExportButton,
            this.m_tsbMountButton});
            this.m_ToolStrip2.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip2.Name = "m_ToolStrip2";
            this.m_ToolStrip2.Size = new System.Drawing.Size(778, 25);
            this.m_ToolStrip2.TabIndex = 1;
            this.m_ToolStrip2.TabStop = true;
            this.m_ToolStrip2.Text = "toolStrip1";
            //
            // m_tsbDeleteButton
            //
            this.m_tsbDeleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbDeleteButton.Name = "m_tsbDeleteButton";
            this.m_tsbDeleteButton.Size = new System.Drawing.Size(79, 22);
            this.m_tsbDeleteButton.Text = "*Delete Set...";
            this.m_tsbDeleteButton.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            //
            // m_tsbExportButton
            //
            this.m_tsbExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbExportButton.Name = "m_tsbExportButton";
            this.m_tsbExportButton.Size = new System.Drawing.Size(65, 22);
            this.m_tsbExportButton.Text = "*Archive...";
            this.m_tsbExportButton.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            //
            // m_tsbMountButton
            //
            this.m_tsbMountButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMountButton.Name = "m_tsbMountButton";
            this.m_tsbMountButton.Size = new System.Drawing.Size(65, 22);
            this.m_tsbMountButton.Text = "*Explore...";
            this.m_tsbMountButton.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            //
            // BackupLocationStatisticsLabel
            //
            this.BackupLocationStatisticsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupLocationStatisticsLabel.BackColor = System.Drawing.Color.White;
            this.BackupLocationStatisticsLabel.Controls.Add(this.panel1);
            this.BackupLocationStatisticsLabel.Controls.Add(this.m_listView);
            this.BackupLocationStatisticsLabel.Location = new System.Drawing.Point(14, 56);
            this.BackupLocationStatisticsLabel.Name = "BackupLocationStatisticsLabel";
            this.BackupLocationStatisticsLabel.Size = new System.Drawing.Size(791, 182);
            this.BackupLocationStatisticsLabel.TabIndex = 3;
            this.BackupLocationStatisticsLabel.TabStop = false;
            this.BackupLocationStatisticsLabel.Text = "*Disk Usage";
            //
            // m_listView
            //
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_listView.AscendingSortImage")));
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_RestorePoints,
            this.m_Range,
            this.m_Size,
            this.m_Contents,
            this.m_Status,
            this.m_Location});
            this.m_listView.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_listView.ContextMenuStrip = this.m_ListViewContextMenu;
            this.m_listView.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_listView.DescendingSortImage")));
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(7, 56);
            this.m_listView.MultiSelect = false;
            this.m_listView.Name = "m_listView";
            this.m_listView.OwnerDraw = true;
            this.m_listView.Size = new System.Drawing.Size(778, 116);
            this.m_listView.SortColumn = 0;
            this.m_listView.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.m_listView.TabIndex = 2;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.m_listView_ItemMouseHover);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            this.m_listView.DoubleClick += new System.EventHandler(this.m_listView_DoubleClick);
            //
            // m_RestorePoints
            //
            this.m_RestorePoints.Text = "*Recovery Points";
            this.m_RestorePoints.Width = 171;
            //
            // m_Range
            //
            this.m_Range.Text = "*Range";
            this.m_Range.Width = 146;
            //
            // m_Size
            //
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 58;
            //
            // m_Contents
            //
            this.m_Contents.Text = "*Contents";
            this.m_Contents.Width = 147;
            //
            // m_Status
            //
            this.m_Status.Text = "*Status";
            this.m_Status.Width = 100;
            //
            // m_Location
            //
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 227;
            //
            // m_lPointBytesFF
            //
            this.m_lPointBytesFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointBytesFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointBytesFF.Location = new System.Drawing.Point(447, 154);
            this.m_lPointBytesFF.Name = "m_lPointBytesFF";
            this.m_lPointBytesFF.Size = new System.Drawing.Size(157, 16);
            this.m_lPointBytesFF.TabIndex = 6;
            this.m_lPointBytesFF.Text = "*0 bytes";
            this.m_lPointBytesFF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // m_lFileSystem
            //
            this.m_lFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lFileSystem.Location = new System.Drawing.Point(487, 16);
            this.m_lFileSystem.Name = "m_lFileSystem";
            this.m_lFileSystem.Size = new System.Drawing.Size(187, 18);
            this.m_lFileSystem.TabIndex = 0;
            this.m_lFileSystem.Text = "*File System: FAT";
            this.m_lFileSystem.TextAlign = System.Drawing.ContentAlignment.TopRight;
            //
            // m_ListViewContextMenu
            //
            this.m_ListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CleanHistoryContextMenuItem,
            this.menuItem5,
            this.m_DeleteContextMenuItem,
            this.m_ExportContextMenuItem,
            this.m_MountContextMenuItem});
            this.m_ListViewContextMenu.Name = "m_ListViewContextMenu";
            this.m_ListViewContextMenu.Size = new System.Drawing.Size(144, 98);
            //
            // m_CleanHistoryContextMenuItem
            //
            this.m_CleanHistoryContextMenuItem.Name = "m_CleanHistoryContextMenuItem";
            this.m_CleanHistoryContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_CleanHistoryContextMenuItem.Text = "*Clean History";
            this.m_CleanHistoryContextMenuItem.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            //
            // menuItem5
            //
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(140, 6);
            //
            // m_DeleteContextMenuItem
            //
            this.m_DeleteContextMenuItem.Name = "m_DeleteContextMenuItem";
            this.m_DeleteContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_DeleteContextMenuItem.Text = "*Delete";
            this.m_DeleteContextMenuItem.Click += new System.EventHandler(this.m_DeleteMenuItem_Click);
            //
            // m_ExportContextMenuItem
            //
            this.m_ExportContextMenuItem.Name = "m_ExportContextMenuItem";
            this.m_ExportContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_ExportContextMenuItem.Text = "*Export";
            this.m_ExportContextMenuItem.Click += new System.EventHandler(this.m_ExportMenuItem_Click);
            //
            // m_MountContextMenuItem
            //
            this.m_MountContextMenuItem.Name = "m_MountContextMenuItem";
            this.m_MountContextMenuItem.Size = new System.Drawing.Size(143, 22);
            this.m_MountContextMenuItem.Text = "*Explore";
            this.m_MountContextMenuItem.Click += new System.EventHandler(this.m_MountMenuItem_Click);
            //
            // m_lPointBytes
            //
            this.m_lPointBytes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointBytes.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointBytes.Location = new System.Drawing.Point(447, 133);
            this.m_lPointBytes.Name = "m_lPointBytes";
            this.m_lPointBytes.Size = new System.Drawing.Size(157, 16);
            this.m_lPointBytes.TabIndex = 3;
            this.m_lPointBytes.Text = "*0 bytes";
            this.m_lPointBytes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // m_lSizeOfBackupsFF
            //
            this.m_lSizeOfBackupsFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lSizeOfBackupsFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackupsFF.Location = new System.Drawing.Point(31, 154);
            this.m_lSizeOfBackupsFF.Name = "m_lSizeOfBackupsFF";
            this.m_lSizeOfBackupsFF.Size = new System.Drawing.Size(423, 16);
            this.m_lSizeOfBackupsFF.TabIndex = 5;
            this.m_lSizeOfBackupsFF.Text = "*Space used for file and folder storage:";
            //
            // m_lPointSizeStringFF
            //
            this.m_lPointSizeStringFF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointSizeStringFF.AutoSize = true;
            this.m_lPointSizeStringFF.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointSizeStringFF.Location = new System.Drawing.Point(608, 154);
            this.m_lPointSizeStringFF.MinimumSize = new System.Drawing.Size(59, 16);
            this.m_lPointSizeStringFF.Name = "m_lPointSizeStringFF";
            this.m_lPointSizeStringFF.Size = new System.Drawing.Size(59, 16);
            this.m_lPointSizeStringFF.TabIndex = 7;
            this.m_lPointSizeStringFF.Text = "*0 GB";
            this.m_lPointSizeStringFF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // m_lPointSizeString
            //
            this.m_lPointSizeString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lPointSizeString.AutoSize = true;
            this.m_lPointSizeString.BackColor = System.Drawing.Color.Transparent;
            this.m_lPointSizeString.Location = new System.Drawing.Point(608, 133);
            this.m_lPointSizeString.MinimumSize = new System.Drawing.Size(59, 16);
            this.m_lPointSizeString.Name = "m_lPointSizeString";
            this.m_lPointSizeString.Size = new System.Drawing.Size(59, 16);
            this.m_lPointSizeString.TabIndex = 4;
            this.m_lPointSizeString.Text = "*0 GB";
            this.m_lPointSizeString.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // m_lSizeOfBackups
            //
            this.m_lSizeOfBackups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lSizeOfBackups.BackColor = System.Drawing.Color.Transparent;
            this.m_lSizeOfBackups.Location = new System.Drawing.Point(31, 133);
            this.m_lSizeOfBackups.Name = "m_lSizeOfBackups";
            this.m_lSizeOfBackups.Size = new System.Drawing.Size(423, 16);
            this.m_lSizeOfBackups.TabIndex = 2;
            this.m_lSizeOfBackups.Text = "*Space used for recovery point storage:";
            //
            // m_volumeChart
            //
            this.m_volumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.m_volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.m_volumeChart.Location = new System.Drawing.Point(7, 42);
            this.m_volumeChart.MountPoint = "Drive";
            this.m_volumeChart.Name = "m_volumeChart";
            this.m_volumeChart.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.m_volumeChart.Size = new System.Drawing.Size(777, 84);
            this.m_volumeChart.TabIndex = 1;
            this.m_volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.m_volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.m_volumeChart.VolumeFreeSpace = ((ulong)(0));
            this.m_volumeChart.VolumeSize = ((ulong)(0));
            //
            // m_FileMenu
            //
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            //
            // m_ExitMenuItem
            //
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(98, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.m_ExitMenuItem_Click);
            //
            // m_baseMenu
            //
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Left;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(822, 24);
            this.m_baseMenu.TabIndex = 1;
            this.m_baseMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_baseMenu_ItemClicked);
            //
            // m_ViewMenu
            //
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RefreshMenuItem});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            //
            // m_RefreshMenuItem
            //
            this.m_RefreshMenuItem.Name = "m_RefreshMenuItem";
            this.m_RefreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.m_RefreshMenuItem.Size = new System.Drawing.Size(137, 22);
            this.m_RefreshMenuItem.Text = "*Refresh";
            this.m_RefreshMenuItem.Click += new System.EventHandler(this.m_RefreshMenuItem_Click);
            //
            // m_ToolsMenu
            //
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_CleanHistoryMenuItem,
            this.m_MoveMenuItem,
            this.m_OptionsMenuItem,
            this.menuItem6,
            this.m_DeleteMenuItem,
            this.m_ExportMenuItem,
            this.m_MountMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            //
            // m_MoveMenuItem
            //
            this.m_MoveMenuItem.Name = "m_MoveMenuItem";
            this.m_MoveMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_MoveMenuItem.Text = "*Moving...";
            this.m_MoveMenuItem.Click += new System.EventHandler(this.m_MoveButton_Click);
            //
            // m_OptionsMenuItem
            //
            this.m_OptionsMenuItem.Name = "m_OptionsMenuItem";
            this.m_OptionsMenuItem.Size = new System.Drawing.Size(149, 22);
            this.m_OptionsMenuItem.Text = "*Edit Settings...";
            this.m_OptionsMenuItem.Click += new System.EventHandler(this.m_OptionsButton_Click);
            //
            // menuItem6
            //
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Size = new System.Drawing.Size(146, 6);
            //
            // m_HelpMenu
            //
            this.m_HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgramHelpMenuItem,
            this.m_DialogHelpMenuItem});
            this.m_HelpMenu.Name = "m_HelpMenu";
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
            // m_lblStatusBar
            //
            this.m_lblStatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Label(this.m_lblStatusBar, true);
            this.m_lblStatusBar.BackColor = System.Drawing.Color.Transparent;
            this.m_lblStatusBar.Location = new System.Drawing.Point(20, 14);
            this.m_lblStatusBar.Name = "m_lblStatusBar";
            this.m_lblStatusBar.Size = new System.Drawing.Size(790, 16);
            this.m_lblStatusBar.TabIndex = 26;
            //
            // m_gbxDriveDetails
            //
            this.m_gbxDriveDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxDriveDetails.Controls.Add(this.m_lVolumeInfo);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointBytesFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_lFileSystem);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointSizeStringFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_volumeChart);
            this.m_gbxDriveDetails.Controls.Add(this.m_lSizeOfBackups);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointBytes);
            this.m_gbxDriveDetails.Controls.Add(this.m_lSizeOfBackupsFF);
            this.m_gbxDriveDetails.Controls.Add(this.m_lPointSizeString);
            this.m_gbxDriveDetails.Location = new System.Drawing.Point(14, 245);
            this.m_gbxDriveDetails.Name = "m_gbxDriveDetails";
            this.m_gbxDriveDetails.Size = new System.Drawing.Size(791, 175);
            this.m_gbxDriveDetails.TabIndex = 4;
            this.m_gbxDriveDetails.TabStop = false;
            this.m_gbxDriveDetails.Text = "*Drive Details";
            //
            // m_lVolumeInfo
            //
            this.m_lVolumeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lVolumeInfo.Location = new System.Drawing.Point(6, 16);
            this.m_lVolumeInfo.Name = "m_lVolumeInfo";
            this.m_lVolumeInfo.Size = new System.Drawing.Size(475, 18);
            this.m_lVolumeInfo.TabIndex = 8;
            this.m_lVolumeInfo.Text = "*Drive: C\\";
            this.m_lVolumeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // m_HiddenCloseButton
            //
            this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_HiddenCloseButton.Location = new System.Drawing.Point(-500, -500);
            this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
            this.m_HiddenCloseButton.Size = new System.Drawing.Size(75, 23);
            this.m_HiddenCloseButton.TabIndex = 25;
            this.m_HiddenCloseButton.TabStop = false;
            this.m_HiddenCloseButton.Text = "*Close";
            this.m_HiddenCloseButton.UseVisualStyleBackColor = true;
            //
            // m_ToolStrip
            //
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbCleanHistoryBarButton,
            this.m_tsbMoveDestinationButton,
            this.m_tsbEditSettingsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(822, 25);
            this.m_ToolStrip.TabIndex = 26;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            //
            // m_tsbCleanHistoryBarButton
            //
            this.m_tsbCleanHistoryBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCleanHistoryBarButton.Name = "m_tsbCleanHistoryBarButton";
            this.m_tsbCleanHistoryBarButton.Size = new System.Drawing.Size(72, 22);
            this.m_tsbCleanHistoryBarButton.Text = "*Clean Up...";
            this.m_tsbCleanHistoryBarButton.Click += new System.EventHandler(this.m_CleanHistoryMenuItem_Click);
            //
            // m_tsbMoveDestinationButton
            //
            this.m_tsbMoveDestinationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbMoveDestinationButton.Name = "m_tsbMoveDestinationButton";
            this.m_tsbMoveDestinationButton.Size = new System.Drawing.Size(55, 22);
            this.m_tsbMoveDestinationButton.Text = "*Move...";
            this.m_tsbMoveDestinationButton.Click += new System.EventHandler(this.m_MoveButton_Click);
            //
            // m_tsbEditSettingsButton
            //
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(109, 22);
            this.m_tsbEditSettingsButton.Text = "*Storage Settings...";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.m_OptionsButton_Click);
            //
            // m_lManagedLocation
            //
            this.m_lManagedLocation.AutoSize = true;
            this.m_lManagedLocation.BackColor = System.Drawing.Color.Transparent;
            this.m_lManagedLocation.Location = new System.Drawing.Point(14, 35);
            this.m_lManagedLocation.Name = "m_lManagedLocation";
            this.m_lManagedLocation.Size = new System.Drawing.Size(39, 13);
            this.m_lManagedLocation.TabIndex = 0;
            this.m_lManagedLocation.Text = "*Drive:";
            //
            // m_cbBackupLocations
            //
            this.m_cbBackupLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbBackupLocations.FormattingEnabled = true;
            this.m_cbBackupLocations.Location = new System.Drawing.Point(112, 31);
            this.m_cbBackupLocations.Name = "m_cbBackupLocations";
            this.m_cbBackupLocations.Size = new System.Drawing.Size(273, 21);
            this.m_cbBackupLocations.TabIndex = 1;
            this.m_cbBackupLocations.SelectedIndexChanged += new System.EventHandler(this.m_cbBackupLocations_SelectedIndexChanged);
            //
            // DlgBackupLocationContents
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(822, 490);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 500);
            this.Name = "DlgBackupLocationContents";
            this.Text = "*Clean Restore Points";
            this.Load += new System.EventHandler(this.BackupLocationContents_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgBackupLocationContents_FormClosing);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ListViewContextMenu.ResumeLayout(false);
            this.BackupLocationStatisticsLabel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_ToolStrip2.ResumeLayout(false);
            this.m_ToolStrip2.PerformLayout();
            this.m_gbxDriveDetails.ResumeLayout(false);
            this.m_gbxDriveDetails.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
