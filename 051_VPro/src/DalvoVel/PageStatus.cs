/*
 * Drives the status page: a timeline covering the past weeks, a status panel for the timeline row
 * the user selects, and a list of the backup jobs that cover that row. Connection, volume and job
 * changes all go through StartRefreshItems, which restarts a one-second timer; its tick posts
 * RefreshItems, which rebuilds the timeline only while the page is visible and has a connection.
 * Selecting a timeline row colours the status panel, records the problem volume, alert policy and
 * remedy action for the status link, and refills the job list. A timeline click chooses or builds
 * the context menu for the clicked element. Both the timeline menus and the list-view menu route
 * to shared helpers that check access and open the job, restore and explore dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using VPro;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
	public partial class PageStatus : PageBase
	{
		#region Constants
		/// <summary>
		/// Sets how far back the timeline starts: the constructor moves the start date 7 × 6 = 42
		/// days before today. The designer separately sets the timeline's
		/// NumberOfWeeksBeyondSelectedDate to 6.
		/// </summary>
		private const int NUM_WEEKS_TO_DISPLAY = 6;

		#endregion
		#region Members

		/// <summary>
		/// The designer gives this timer a 1000 ms interval. It works as a one-shot delay:
		/// StartRefreshItems restarts it and the tick handler stops it, so a burst of change
		/// notifications within a second collapses into one refresh.
		/// </summary>
		private System.Windows.Forms.Timer m_Timer;

        /// <summary>
        /// True while the timeline needs rebuilding. StartRefreshItems sets it and RefreshItems
        /// clears it only after Initialize returns. A refresh skipped because the page was hidden,
        /// had no connection or was already initializing therefore leaves it true, and the page
        /// retries when it next becomes visible.
        /// </summary>
        private bool m_PageDirty = true;

        /// <summary>
        /// Network credentials handed by ref to the restore and mount dialogs. Because they are
        /// passed by ref, whatever those callees assign is kept here and offered again on the next
        /// restore or explore started from this page.
        /// </summary>
        string m_sNetUsername;
        string m_sNetPassword;
        /// <summary>
        /// Owner for dialogs and error messages. Most handlers refresh it from ParentForm before
        /// use, so it holds the form found by the latest such call.
        /// </summary>
        private Form m_Form;
        /// <summary>
        /// Timeline element recorded by ActivateTimeLineContextMenu once it gets past its early
        /// returns. IsMultipleTypeItem and the single-item menu builders read its item Tag.
        /// </summary>
        private VPro.GaldaLia.TimeLineElement m_selectedElement = null;
        /// <summary>
        /// Problem state for the selected timeline row, written by
        /// symTimeLine_SelectedIndexChanged: the remedy action from DisplayStatusProblem, the
        /// volume ID (or the file-and-folder ID) and its alert policy. StatusText_LinkClicked
        /// passes all three to FixStatusProblem. ChangeStatusReporting opens the status-level
        /// dialog for m_sProblemVolume, which is null until a row has been selected.
        /// </summary>
        GaldaLia.VProUtils.REMEDY_ACTION m_action;
        string m_sProblemVolume = null;
        VProObj.IAlertPolicy m_polProblem = null;

		#endregion
		#region UI Members
		/// <summary>
		/// Owns the timer, image list and context menus that InitializeComponent creates, and is
		/// disposed together with the page in Dispose.
		/// </summary>
		private IContainer components;
        private Panel m_pnlDriveStatusBackground;
        private PanelDriveStatus m_pnlDriveStatusGradient;
        private Panel m_pnlDriveStatus;
        /// <summary>
        /// Lists the jobs covering the selected row and is filled only by the PopulateJobs
        /// overloads. Its right-click menu is m_FutureListViewContextMenuStrip, whose items act on
        /// its single selected row.
        /// </summary>
        private ListView m_JobsListView;
        private ColumnHeader NameHeader;
        private ColumnHeader TypeHeader;
        private ColumnHeader LocationHeader;
        private ColumnHeader LastRunHeader;
        private ColumnHeader NextRunHeader;
        private Label m_lblDriveStatus;
        private PictureBox m_pbStatusIcon;
        private Label m_lblStatusForDrive;
        /// <summary>
        /// Status icons in the order LoadGraphics adds them. The icon index returned by the alert
        /// status lookups is used directly as a position in this list.
        /// </summary>
        private ImageList DriveStatusImageList32;
        private Label m_lblBackups;
        /// <summary>
        /// Timeline control whose click and selection events drive the context menus and the status
        /// panel.
        /// </summary>
        private VPro.GaldaLia.PageStatusTimeLine symPageStatusTimeLine;
        private LinkLabel m_llStatusText;
        private UI.Controls.PelvetroContextMenuStrip m_ImageHistoryContextMenuStrip;
        private ToolStripMenuItem m_RecoverMyComputerToolStripMenuItem;
        private ToolStripMenuItem m_ExploreToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem m_PropertiesToolStripMenuItem;
        private UI.Controls.PelvetroContextMenuStrip m_FileFolderHistoryContextMenuStrip;
        private ToolStripMenuItem m_RecoverFilesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem m_FileFolderPropertiesToolStripMenuItem;
        /// <summary>
        /// Designer menu attached to the job list; m_JobsListView_SelectedIndexChanged and
        /// ActivateTimeLineContextMenu set which of its items are enabled and visible.
        /// </summary>
        private UI.Controls.PelvetroContextMenuStrip m_FutureListViewContextMenuStrip;
        private ToolStripMenuItem m_lvRunBackupsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem m_lvChangeScheduleToolStripMenuItem;
        private ToolStripMenuItem m_lvEditSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem m_lvDefineNewBackupToolStripMenuItem;
        private ToolStripMenuItem m_lvRemoveBackupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem m_lvEnableDisableBackupToolStripMenuItem;
        private LinkLabel m_llEditMonitorState;
        /// <summary>
        /// Emptied and rebuilt in ActivateTimeLineContextMenu each time an element of the multiple
        /// type is clicked.
        /// </summary>
        private UI.Controls.PelvetroContextMenuStrip m_MixedHistoryAndMultipleFutureContextMenuStrip;
        private ToolStripMenuItem m_RunBackupsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_ChangeScheduleToolStripMenuItem;
        private ToolStripMenuItem m_EditSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem m_DefineNewBackupToolStripMenuItem;
        private ToolStripMenuItem m_RemoveBackupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem m_EnableDisableBackupToolStripMenuItem;
        /// <summary>
        /// Timeline menu used when a click hits no element, or hits an element that shows no menu;
        /// in that case only its general items are enabled.
        /// </summary>
        private UI.Controls.PelvetroContextMenuStrip m_FutureContextMenuStrip;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem m_ManageBackupLocationToolStripMenuItem;
        private ToolStripMenuItem m_CustomizeStatusReportingToolStripMenuItem;
        private ToolStripMenuItem m_lvManageBackupLocationToolStripMenuItem;
        private ToolStripMenuItem m_lvCustomizeStatusReportingToolStripMenuItem;
        private ToolStripMenuItem m_lvEditOffsiteToolStripMenuItem;
        private UI.Controls.MnemonicLinkLabel m_llLegend;
        private ColumnHeader OffsiteHeader;
        private ToolStripMenuItem m_lvRunBackupWithOptionsToolStripMenuItem;
        private ToolStripMenuItem m_RunBackupWithOptionsToolStripMenuItem;

        #endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PageStatus"/> class.
		/// </summary>
		/// <param name="container">The <see cref="Control"/> that is the parent of this object.</param>
		public PageStatus(Control container, VPro.GaldaLia.VProConnection vProConn) : base(container, vProConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Strings must be loaded after InitializeComponent, which creates the controls and
			// gives them the placeholder designer text that LoadStrings overwrites.
			LoadStrings();
			// Fills DriveStatusImageList32 before any row selection can index into it.
			LoadGraphics();

            //UI::adjust font
            m_lblDriveStatus.Font = UI.Themes.Enterprise.GetEnterpriseFont(VPro.GaldaLia.VProConsts.FONT_SIZE_PAGESTATUS_LBL1, System.Drawing.FontStyle.Bold);
            // Both status labels switch to the theme font in bold, at sizes taken from the shared
            // constants.
            m_lblStatusForDrive.Font = UI.Themes.Enterprise.GetEnterpriseFont(VPro.GaldaLia.VProConsts.FONT_SIZE_PAGESTATUS_LBL2, System.Drawing.FontStyle.Bold);

            // Starts the visible range 42 days before today (7 days × NUM_WEEKS_TO_DISPLAY of 6).
            // DateTime.Today is midnight, so the range begins at the start of a day.
            symPageStatusTimeLine.TimeLine.StartDate = DateTime.Today.AddDays(-(7 * (NUM_WEEKS_TO_DISPLAY)));

            // Shows one white item carrying the updating-schedule text until RefreshItems
            // initializes the timeline from the connection.
            VPro.GaldaLia.TimeLineItem placeholderItem = new VPro.GaldaLia.TimeLineItem();
            // The item sits 8 days and 1 hour after the start date, so at 01:00 on the day 34 days
            // before today, and it lasts one minute.
            placeholderItem.StartTime = symPageStatusTimeLine.TimeLine.StartDate.AddDays(8).AddHours(1);
            placeholderItem.EndTime = placeholderItem.StartTime.AddMinutes(1);
            placeholderItem.Text = VPro.GaldaLia.Resources.StringTable.GetString( "TIMELINE_UPDATING_SCHEDULE");
            placeholderItem.Color = Color.White;
            symPageStatusTimeLine.TimeLine.AddTimeLineItem(placeholderItem);

			// Tells the timeline that its displayed dates changed after StartDate moved.
			// GoToDate_Click makes the same call after the user picks a new date.
			symPageStatusTimeLine.TimeLine.OnDatesDisplayedChanged(); 

            // The status panel starts empty and white, with the icon and the job list hidden,
            // until a timeline row is selected. The final branch of
            // symTimeLine_SelectedIndexChanged returns the panel to this state.
            m_lblStatusForDrive.Text = "";
            m_lblDriveStatus.Text = "";
            m_pbStatusIcon.Visible = false;
            m_pnlDriveStatusBackground.BackColor = Color.White;
            m_JobsListView.Visible = false;
            m_llStatusText.Text = "";
            // LinkArea(0, 0) covers no characters, so the blank status text has no clickable part.
            m_llStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			m_lblBackups.Text = "";
            // Job rows take their small icons from the shared 16-pixel image list.
            m_JobsListView.SmallImageList = VPro.GaldaLia.ImageService.PrimaryImageList16;

            //Font: chinese simlified font size 9 too big
            if (System.Text.Encoding.Default.CodePage == 936)
            {
                // Under the system ANSI code page 936 the status text uses the theme font family
                // at 10.5 points instead of the designer font.
                m_llStatusText.Font = new Font(UI.Themes.Enterprise.FontFamily, 10.5f, System.Drawing.FontStyle.Regular);
            }

            //Font: korean font size 9 too big
            if (System.Text.Encoding.Default.CodePage == 949)
            {
                // The same override applies for code page 949 at 10 points. When neither code page
                // matches, the designer font stays.
                m_llStatusText.Font = new Font(UI.Themes.Enterprise.FontFamily, 10f, System.Drawing.FontStyle.Regular);
            }
		}
		#endregion
        #region event methods

        /// <summary>
        /// need to define the strings used in designer
        /// </summary>
        private void LoadStrings()
        {
            // Any exception from a lookup ends the whole block silently. The labels and items
            // after the failing one then keep their designer text, which begins with an asterisk.
            try
            {
                // The page title uses the same key that RefreshItems uses as the title of its
                // error message.
                this.Text = VPro.GaldaLia.Resources.StringTable.GetString("TITLE_STATUS");

                m_llLegend.Text = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LEGEND");
                // Column headers get their localized captions in place of the asterisked designer
                // captions.
                NameHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_NAME");
                TypeHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_TYPE");
                LocationHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_DESTINATION");
                LastRunHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_LAST_RUN");
                NextRunHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_NEXT_RUN");
                OffsiteHeader.Text = VPro.GaldaLia.Resources.StringTable.GetString("COL_OFFSITE");

                // Timeline menu items and their list-view twins (prefixed m_lv) read the same
                // keys, so both menus show the same wording.
                m_RunBackupsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
                m_RunBackupWithOptionsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
                m_ChangeScheduleToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                m_EditSettingsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                m_RemoveBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                // Starts with the disable text. m_JobsListView_SelectedIndexChanged switches the
                // list-view toggle between the enable and disable texts for the selected job.
                m_EnableDisableBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                m_DefineNewBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                m_ManageBackupLocationToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                m_CustomizeStatusReportingToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                m_RecoverMyComputerToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                m_ExploreToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("MENU_EXPLORE");
                m_PropertiesToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_PROPERTIES");
                m_RecoverFilesToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_RECOVER_FILES");
                m_FileFolderPropertiesToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_PROPERTIES");
                m_lvRunBackupsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
                m_lvRunBackupWithOptionsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
                m_lvChangeScheduleToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                m_lvEditSettingsToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                // Only the list-view menu has an offsite item. Its visibility follows the offsite
                // licence in the selection handler and in ActivateTimeLineContextMenu.
                m_lvEditOffsiteToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("MENU_MODIFY_OFFSITE");
                m_lvDefineNewBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                m_lvRemoveBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                m_lvEnableDisableBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                m_lvDefineNewBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                m_lvManageBackupLocationToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                m_lvCustomizeStatusReportingToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                // Left blank here. SetIncludeStateText fills and shows it once a row with a known
                // monitoring state is selected.
                m_llEditMonitorState.Text = "";

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// load the graphic icons into the imagelist control 
        /// </summary>
        private void LoadGraphics()
        {
            // The add order fixes each icon's index: 0 green, 1 orange, 2 red, 3 storage location,
            // 4 documents, 5 no protection required. The selection handler indexes this list with
            // values from the status lookups, so reordering these lines changes which icon appears
            // for each status.
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources._32_status_green);
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources._32_status_orange);
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources._32_status_red);
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources.icon_storage_location_32);
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources.icon_my_documents_32);
            DriveStatusImageList32.Images.Add(VPro.DalvoVel.Properties.Resources.no_protection_required_32);
        }

        /// <summary>
        /// go to the select date dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GoToDate_Click(object sender, System.EventArgs e)
        {
            // Don't let the user change options while the VProAgent is starting.
            if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm, true))
                return;

            // The dialog opens on the first date the timeline header currently displays.
            VPro.GaldaLia.DlgDateSelect goToDateDlg = new VPro.GaldaLia.DlgDateSelect(symPageStatusTimeLine.TimeLine.header.firstDisplayedDate);
            // A manual start position lets the code below place the dialog at the header's screen
            // position.
            goToDateDlg.StartPosition = FormStartPosition.Manual;

            // Converts the header's top-left corner from page coordinates to screen coordinates.
            // The working area is taken from the screen that contains that point.
            Point ParentLocationPoint = PointToScreen(new Point(symPageStatusTimeLine.TimeLine.header.Left, symPageStatusTimeLine.TimeLine.header.Top));
            Rectangle wa = System.Windows.Forms.Screen.GetWorkingArea(ParentLocationPoint);
            // Keeps the dialog on screen horizontally. Example: working-area right 1920, dialog
            // width 300, header screen X 1700 and header Left 10 give 300 + 1700 + 10 = 2010 >
            // 1920, so Left becomes 1920 − 300 = 1620. A header left of the working area is
            // clamped to its left edge; otherwise the dialog lines up with the header.
            if ((goToDateDlg.Size.Width + ParentLocationPoint.X + symPageStatusTimeLine.TimeLine.header.Left) > wa.Right)
            {
                goToDateDlg.Left = wa.Right - goToDateDlg.Size.Width;
            }
            else if (ParentLocationPoint.X < wa.Left)
            {
                goToDateDlg.Left = wa.Left;
            }
            else
            {
                goToDateDlg.Left = ParentLocationPoint.X;
            }
            // Vertically the dialog always lines up with the header's top on screen.
            goToDateDlg.Top = ParentLocationPoint.Y;
            goToDateDlg.ShowDialog();
            // Only OK moves the timeline. The picked date becomes the new start, the
            // displayed-dates change is signalled, and then the items are redrawn. Cancelling
            // leaves the range as it was.
            if (goToDateDlg.DialogResult == DialogResult.OK)
            {
                symPageStatusTimeLine.TimeLine.StartDate = goToDateDlg.selectedDate;
                symPageStatusTimeLine.TimeLine.OnDatesDisplayedChanged();
                symPageStatusTimeLine.TimeLine.RefreshDisplayedItems();
            }
        }

        /// <summary>
        /// method that implement the PageBase virtual bethod Connection  
        /// </summary>
        public override VPro.GaldaLia.VProConnection Connection
        {
            set
            {
                // Updates both the base page and the local field that every helper in this class
                // reads.
                base.Connection = value;
                m_Connection = value;
                // A refresh is queued only when the connection and its Protector both exist. A
                // null connection just clears the field, and RefreshItems would return early for
                // it anyway.
                if (m_Connection != null && m_Connection.Protector != null)
                {
                    StartRefreshItems();
                }


            }
        }

        /// <summary>
        /// method that implement the PageBase virtual bethod VolumesChanged  
        /// </summary>
        public override void VolumesChanged()
        {
            // Any volume change queues a full timeline rebuild through the one-second timer.
            StartRefreshItems();
        }

        /// <summary>
        /// method that implement the PageBase virtual bethod JobsChanged  
        /// </summary>
        public override void JobsChanged()
        {
            // Clears the date-reset flag, which the designer sets to true, before queuing the
            // refresh, so a refresh caused by job changes is marked as not needing its dates
            // reset. ChangeStatusReporting and the enable/disable handler do the same.
            symPageStatusTimeLine.IsDateResetRequired = false;
            StartRefreshItems();
        }

        private void PageStatus_VisibleChanged(object sender, EventArgs e)
		{
			// Only a page that is visible and dirty refreshes. Hiding the page triggers nothing,
			// and a page whose last refresh succeeded is not rebuilt just because it reappears.
			if (Visible && m_PageDirty)
				StartRefreshItems();
		}
        /// <summary>
        /// determine if the volume should be show in the timeline object or not
        /// </summary>
        /// <param name="showHiddenDrives"></param>
		public void UpdateVisibleDrives( bool showHiddenDrives )
		{
			// Each volume category becomes visible when the volume is mounted or when
			// showHiddenDrives is true. An unmounted volume therefore shows only when hidden
			// drives are requested, and a mounted one always shows. Categories whose Tag is not a
			// VolumeStatus, such as file-and-folder rows, keep their current visibility.
			foreach(TimeLineCategory oTimeLineCat in symPageStatusTimeLine.TimeLine.alOrderedCategories)
			{
				string sID = oTimeLineCat.CategoryName;
				// The category changed is the one FindCategory returns for this name, looked up
				// again from the ordered list's entry.
				TimeLineCategory cat = symPageStatusTimeLine.TimeLine.FindCategory(sID);

				if(cat != null && cat.Tag != null && (cat.Tag is VolumeStatus))
				{
					VolumeStatus volStatus = (VolumeStatus)cat.Tag;
					if(volStatus != null)
						cat.Visible = volStatus.Volume.Mounted || showHiddenDrives;
				}
			}
			// A single redraw after the loop applies all the visibility changes at once.
			symPageStatusTimeLine.TimeLine.RefreshDisplayedItems();

		}

        /// <summary>
        /// start the refresh of thw page 
        /// </summary>
		private void StartRefreshItems()
		{
			// Stop followed by Start restarts the countdown, so each new call within the interval
			// pushes the refresh back. Example: calls at 0 ms and at 600 ms give one tick at about
			// 1600 ms.
			m_Timer.Stop();
			m_Timer.Start();
			// Marks the page dirty before the tick, so a refresh that gets skipped can be retried
			// from PageStatus_VisibleChanged.
			m_PageDirty = true;
			ProtectorUtils.OutputDebugInfo("PageStatus StartRefreshItems " + m_Timer.Interval.ToString());
		}

        /// <summary>
        /// signal the callback for the timer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void m_Timer_Tick(object sender, System.EventArgs e)
		{
			// Stopping first makes the timer fire once per StartRefreshItems call rather than
			// every second.
			m_Timer.Stop();
			
			// Once the window handle exists, RefreshItems is posted to the message queue and runs
			// after this tick handler returns. Before the handle exists BeginInvoke cannot be
			// used, so RefreshItems runs right away.
			if ( this.Created )
			{
				BeginInvoke(new MethodInvoker(RefreshItems));
			}
			else
				RefreshItems();
		}

        /// <summary>
        /// this is the call back for the timer
        /// </summary>
        private void RefreshItems()
		  {
			// The start time returned by the debug logger is passed to the closing log call, so
			// the two entries bracket the refresh.
			DateTime dtStart = ProtectorUtils.OutputDebugInfo("PageStatus RefreshItems start");

			try
			{

                bool bShowHiddenDrives = false;
                if (ParentForm != null && ParentForm is MainForm)
                    bShowHiddenDrives = ((MainForm)(ParentForm)).ShowHiddenDrives;

				// While the timeline is still initializing from an earlier call, this refresh is
				// skipped and m_PageDirty stays true.
				if(symPageStatusTimeLine.Initializing)
					return;

				// No connection, or a hidden page, also leaves the page dirty;
				// PageStatus_VisibleChanged retries when the page is shown.
				if ( m_Connection == null  || !Visible)
                    return;
                // Rebuilds the timeline's content from the connection.
                symPageStatusTimeLine.Initialize(m_Connection);

				// Reached only when Initialize returned normally, so a failure keeps the page
				// dirty for a later retry.
				m_PageDirty = false;
				
			}
			catch( Exception e )
			{
                // A failure is reported in an error box titled with the page title and carrying
                // the exception message.
                Result result = new Result("ERR_SCHEDULE_TIMELINE");
				VPro.GaldaLia.VProUtils.ShowErrorMessage(this.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_STATUS"), result, e.Message);
			}

			// Runs after a completed refresh or after the catch. The early returns inside the try
			// leave the method before it, so they write no closing entry.
			ProtectorUtils.OutputDebugInfo("PageStatus RefreshItems End", dtStart);
		}
        #endregion
        #region Method PopulateJobs

        /// <summary>
        /// populate listview control with the image jobs associated with the selected volume.
        /// </summary>
        /// <param name="volStatus">the selected volume</param>
        /// <returns>true - there are custom scheduled jobs.  false - there are only full backups</returns>
            public bool PopulateJobs(VolumeStatus volStatus)
            {
                // Clears the list first, so a null status or null volume leaves the list empty and
                // the method returns false.
                m_JobsListView.Items.Clear();

                if (volStatus != null && volStatus.Volume != null)
                {
                    ArrayList sortedItems = new ArrayList();

                    // Tracking job ID of this volume. The job with this ID becomes a row with type
                    // value 4, whatever its volume list holds.
                    string trackingJob = volStatus.Volume.TrackingJob;

                    // Jobs come back as an object array, and the foreach casts each element to
                    // ImageJob. Rows keep the order of the connection's job list.
                    object[] jobs = Connection.Jobs;
                    if (jobs != null)
                    {
                        foreach (VProObj.ImageJob oImageJob in jobs)
                        {
                            if (oImageJob.ID == trackingJob)
                            {
                                // The tracking item is built with this volume and its job and
                                // added like any other row.
                                BackupNowItem TrackingItem = new BackupNowItem(Connection, volStatus.Volume, oImageJob, 4);
                                TrackingItem.Selected = true;
                                sortedItems.Add(TrackingItem);
                            }
                            else
                            {
                                // Volumes is cast to Array and each entry compared with this
                                // volume's ID. The break stops at the first match, so a job that
                                // lists the same volume twice still yields one row.
                                foreach (string vol in (Array)(oImageJob.Volumes))
                                {
                                    if (vol == VPro.GaldaLia.VProUtils.GetVolumeID(volStatus.Volume))
                                    {
                                        // Type 1 marks a job of the eIMG_ALVOVIO_IMAGE kind, and
                                        // type 2 marks every other job that covers this volume.
                                        // The value is passed on to BackupNowItem.
                                        int iType = 2;
                                        if (oImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_ALVOVIO_IMAGE)
                                            iType = 1;
                                        BackupNowItem JobItem = new BackupNowItem(Connection, volStatus.Volume, oImageJob, iType);
                                        JobItem.Selected = true;
                                        sortedItems.Add(JobItem);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // BeginUpdate and EndUpdate bracket the adds, so the list repaints once rather
                    // than once per row.
                    m_JobsListView.BeginUpdate();
                    bool bFoundCustomItem = false;
                    foreach (BackupNowItem item in sortedItems)
                    {
                        // Each BackupNowItem is read as an OtherJobItem to look at its job; the
                        // result turns true once any row carries a job.
                        if (((OtherJobItem)item).ImageJob != null)
                            bFoundCustomItem = true;

                        // Fills the row's subitems before the row is added to the list.
                        item.ShowProperties();
                        m_JobsListView.Items.Add(item);
                    }
                    m_JobsListView.EndUpdate();

                    // Selecting and focusing the first row makes it the target of the list-view
                    // menu items.
                    if (m_JobsListView.Items.Count > 0)
                    {
                        m_JobsListView.Items[0].Selected = true;
                        m_JobsListView.Items[0].Focused = true;
                    }

                    // Called directly so the list-view menu states match the new contents,
                    // including the case where the list ended up empty.
                    m_JobsListView_SelectedIndexChanged(null, null);
                    return bFoundCustomItem;
                }
                return false;
            }
        #endregion
        #region Method PopulateJobs
        /// <summary>
        /// populate listview control with the image jobs associated with the selected FileFolderStatus.
        /// </summary>
        /// <param name="fileFolderStatus">the selected FileFolderStatus</param>
        /// <returns>true - there are custom scheduled jobs.  false - there are only full backups</returns>

            public bool PopulateJobs(FileFolderStatus fileFolderStatus)
            {
                m_JobsListView.Items.Clear();

                // Unlike the volume overload, every file-and-folder job on the connection is
                // listed, whatever the status object holds. Each row is built with type 1 and no
                // volume.
                if (fileFolderStatus != null)
                {
                    ArrayList sortedItems = new ArrayList();

                    BackupNowItem FFItem = null;

                    object[] jobs = Connection.Jobs;
                    if (jobs != null)
                    {
                        foreach (VProObj.ImageJob oImageJob in jobs)
                        {
                            // Both plain and versioned file-and-folder jobs qualify; every other
                            // job type is skipped.
                            if (oImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_FILE_FOLDER ||
                                oImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_FILE_FOLDER_VERSIONED)
                            {
                                int iType = 1;
                                FFItem = new BackupNowItem(Connection, null, oImageJob, iType);
                                FFItem.Selected = true;
                                sortedItems.Add(FFItem);
                            }
                        }
                    }

                    m_JobsListView.BeginUpdate();
                    bool bFoundCustomItem = false;
                    foreach (BackupNowItem item in sortedItems)
                    {
                        if (((OtherJobItem)item).ImageJob != null)
                            bFoundCustomItem = true;

                        item.ShowProperties();
                        m_JobsListView.Items.Add(item);
                    }
                    m_JobsListView.EndUpdate();

                    if (m_JobsListView.Items.Count > 0)
                    {
                        m_JobsListView.Items[0].Selected = true;
                        m_JobsListView.Items[0].Focused = true;
                    }

                    // The same menu-state refresh as in the volume overload, run after the rows
                    // are in place.
                    m_JobsListView_SelectedIndexChanged(null, null);
                    return bFoundCustomItem;
                }
                return false;
            }
        #endregion
        #region Method symTimeLine_TimeLineClicked
        /// <summary>
        /// A timeline click only decides which context menu the timeline will show. Any exception
        /// while building it is discarded, and the timeline keeps its previous menu.
        /// </summary>
        private void symTimeLine_TimeLineClicked(TimeLineElement TimeLineElement)
        {
            try
            {
                ActivateTimeLineContextMenu(m_Connection, TimeLineElement);

            }
            catch
            { }
        }
        #endregion
        #region Method symTimeLine_SelectedIndexChanged

            private void symTimeLine_SelectedIndexChanged(int selectedIndex)
            {
                // The selected category's Tag decides the branch: a VolumeStatus first, then a
                // FileFolderStatus, and otherwise the panel is cleared.
                TimeLineCategory cat = symPageStatusTimeLine.TimeLine.GetCategory(selectedIndex);
                if (cat != null && cat.Tag is VolumeStatus)
                {
                    VolumeStatus volStatus = cat.Tag as VolumeStatus;
                    // A fresh policy object is passed by ref. The status lookup returns the icon
                    // index and may replace the policy, which is then kept as m_polProblem.
                    VProObj.IAlertPolicy oPolicy = new VProObj.AlertPolicyClass();
                    int nIconIndex = 0;
                    nIconIndex = GaldaLia.VProUtils.GetAlertStatusForVolume(m_Connection, (VProObj.IAlertee)(VProObj.IVolume)volStatus.Volume, ref oPolicy);

                    m_pbStatusIcon.Visible = true;
                    m_JobsListView.Visible = true;
                    // The heading is the localized format string filled with the volume's display
                    // text.
                    m_lblStatusForDrive.Text = GaldaLia.Resources.StringTable.Format("LBL_STATUS_FOR", GaldaLia.VProUtils.GetVolumeDisplayText(volStatus.Volume));
                    m_lblBackups.Text = GaldaLia.Resources.StringTable.GetString("LBL_BACKUP_JOBS");
                    // The icon index is used directly as a position in DriveStatusImageList32, so
                    // it has to fall within the six images LoadGraphics adds.
                    m_pbStatusIcon.Image = DriveStatusImageList32.Images[nIconIndex];
                    m_pnlDriveStatusGradient.Visible = true;
                    // Also shows or hides the monitoring link for this volume. The returned policy
                    // list type chooses the wording in the neutral case below.
                    VProObj.ePOLICYLIST_TYPE ePolType = SetIncludeStateText(((VProObj.IVolume)volStatus.Volume).ID);

                    // Each icon index gets a background colour, a label and a text colour.
                    // Example: PARTIALLY_PROTECTED_INDEX puts the partially-protected colour on
                    // both background and text. The backup-location case pairs the protected
                    // background with the backup-location text colour. Refresh repaints the
                    // background panel at once.
                    if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.PROTECTED_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_PROTECTED");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_PROTECTED;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.NO_ERRORS_REQUIRED_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_NEUTRAL;
                        m_pnlDriveStatusBackground.Refresh();
                        // A neutral status reads as 'no errors' only when the volume's policy list
                        // is the error list. Any other list type reads as ignored.
                        if (ePolType == VProObj.ePOLICYLIST_TYPE.POLICYLIST_ERROR)
                            m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_NO_ERRORS");
                        else
                            m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_IGNORED");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_NEUTRAL;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.PARTIALLY_PROTECTED_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_PARTIALLY_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_PARTIALLY_PROTECTED");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_PARTIALLY_PROTECTED;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.NOT_PROTECTED_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_NOT_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_NOT_PROTECTED");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_NOT_PROTECTED;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.BACKUP_LOCATION_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_BACKUP_LOCATION");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_BACKUP_LOCATION;
                    }

                    // DisplayStatusProblem writes the problem text into m_llStatusText and returns
                    // the action that StatusText_LinkClicked later passes on, together with this
                    // volume ID and policy.
                    m_sProblemVolume = ((VProObj.IVolume)volStatus.Volume).ID;
                    m_polProblem = oPolicy;
                    m_action = GaldaLia.VProUtils.DisplayStatusProblem(Connection, m_llStatusText, m_polProblem, m_sProblemVolume);

                    // The job list is refilled on every selection of a volume row.
                    PopulateJobs(volStatus);
                    return;
                }

                // A negative index yields null without calling GetCategory.
                FileFolderStatus FFStatus = selectedIndex >= 0 ? symPageStatusTimeLine.TimeLine.GetCategory(selectedIndex).Tag as FileFolderStatus : null;
                if (FFStatus != null)
                {
                    VProObj.IAlertPolicy oPolicy = new VProObj.AlertPolicyClass();
                    int nIconIndex = 0;
                    // The file-and-folder status lookup works like the volume one: it returns the
                    // icon index and fills the policy by ref.
                    nIconIndex = FFStatus.GetStatus(Connection, ref oPolicy);

                    m_pbStatusIcon.Visible = true;
                    m_JobsListView.Visible = true;
                    // The heading uses the localized files-and-folders caption in place of a
                    // volume name.
                    m_lblStatusForDrive.Text = VPro.GaldaLia.Resources.StringTable.Format("LBL_STATUS_FOR", VPro.GaldaLia.Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"));
                    m_lblBackups.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_BACKUP_JOBS");
                    m_pbStatusIcon.Image = DriveStatusImageList32.Images[nIconIndex];
                    m_pnlDriveStatusGradient.Visible = true;
                    // File-and-folder backups use a fixed pseudo volume ID for the monitoring
                    // state, and the same ID becomes m_sProblemVolume below.
                    VProObj.ePOLICYLIST_TYPE ePolType = SetIncludeStateText(VPro.GaldaLia.VProUtils.VOL_ID_FILE_FOLDER);

                    // This branch handles three indexes. Example: NO_ERRORS_REQUIRED_INDEX with a
                    // protect policy list shows 'no errors' in the backup-location text colour on
                    // the protected background. With an error list it shows 'no errors' in neutral
                    // colours, and with any other list it shows 'ignored' in neutral colours.
                    if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.NO_ERRORS_REQUIRED_INDEX)
                    {
                        System.Drawing.Color textColor = VPro.GaldaLia.VProConsts.COLOR_NEUTRAL;
                        System.Drawing.Color backColor = VPro.GaldaLia.VProConsts.COLOR_NEUTRAL;
                        // pc restore is the only place where we change colour to demonstrate that it is not being protected
                        if (ePolType == VProObj.ePOLICYLIST_TYPE.POLICYLIST_PROTECT)
                        {
                            m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_NO_ERRORS");
                            textColor = VPro.GaldaLia.VProConsts.COLOR_BACKUP_LOCATION;
                            backColor = VPro.GaldaLia.VProConsts.COLOR_PROTECTED;
                        }
                        else if (ePolType == VProObj.ePOLICYLIST_TYPE.POLICYLIST_ERROR)
                            m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_NO_ERRORS");
                        else
                            m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_IGNORED");

                        m_pnlDriveStatusBackground.BackColor = backColor;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.ForeColor = textColor;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.PARTIALLY_PROTECTED_INDEX)
                    {
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_PARTIALLY_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_PARTIALLY_PROTECTED");
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_PARTIALLY_PROTECTED;
                    }
                    else if (nIconIndex == (int)VPro.GaldaLia.VProUtils.ICON_INDEX.NOT_PROTECTED_INDEX)
                    {
                        m_lblDriveStatus.Text = VPro.GaldaLia.Resources.StringTable.GetString("LBL_STATUS_NOT_PROTECTED");
                        m_pnlDriveStatusBackground.BackColor = VPro.GaldaLia.VProConsts.COLOR_NOT_PROTECTED;
                        m_pnlDriveStatusBackground.Refresh();
                        m_lblDriveStatus.ForeColor = VPro.GaldaLia.VProConsts.COLOR_NOT_PROTECTED;
                    }
                    // Records the file-and-folder problem state in the same way as the volume
                    // branch, so the status link and the reporting dialog act on this pseudo
                    // volume.
                    m_sProblemVolume = VPro.GaldaLia.VProUtils.VOL_ID_FILE_FOLDER;
                    m_polProblem = oPolicy;
                    m_action = VPro.GaldaLia.VProUtils.DisplayStatusProblem(Connection, m_llStatusText, m_polProblem, m_sProblemVolume);

                    PopulateJobs(FFStatus);
                    return;
                }

                // No recognised Tag: the panel returns to its blank constructor state, the
                // gradient is hidden, and SetIncludeStateText(null) hides the monitoring link. The
                // problem fields keep the values from the previous selection.
                m_lblStatusForDrive.Text = "";
                m_lblDriveStatus.Text = "";
                m_pbStatusIcon.Visible = false;
                m_pnlDriveStatusBackground.BackColor = System.Drawing.Color.White;
                m_JobsListView.Visible = false;
                m_llStatusText.Text = "";
                m_llStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
                m_lblBackups.Text = "";
                m_pnlDriveStatusGradient.Visible = false;
                SetIncludeStateText(null);
            }
        #endregion
        /// <summary>
        /// True only when an element is selected, its item has a Tag, and its Type equals the
        /// localized TIMELINE_MULTIPLE text. Item types are compared as localized strings
        /// throughout this class. The history click handlers use this to tell a Tag holding one
        /// restore point from one holding the whole element.
        /// </summary>
        private bool IsMultipleTypeItem()
        {
            if (m_selectedElement != null &&
                m_selectedElement.timeLineItem.Tag != null &&
                 m_selectedElement.timeLineItem.Type == VPro.GaldaLia.Resources.StringTable.GetString("TIMELINE_MULTIPLE"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The job the list-view menu items act on: the single selected row as an OtherJobItem, or
        /// null when nothing is selected. The list is single-select, so more than one selected row
        /// is not expected.
        /// </summary>
        private VPro.GaldaLia.OtherJobItem ListViewOtherJobItem
        {
            get
            {
                if (m_JobsListView.SelectedItems.Count == 1)
                    return (VPro.GaldaLia.OtherJobItem)(m_JobsListView.SelectedItems[0]);
                return null;
            }
        }

        #region ActivateTimeLineContextMenu       
        /// <summary>
        /// 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="tle"></param>
        public void ActivateTimeLineContextMenu(VPro.GaldaLia.VProConnection connection, VPro.GaldaLia.TimeLineElement tle)
        {
            // The list-view selection, not the clicked element, decides the Backup Now special
            // case below.
            VPro.GaldaLia.OtherJobItem otherJobItem = ListViewOtherJobItem;

            // No element, or one that suppresses its menu, gets the designer's future menu with
            // only the define, manage-location and customize-reporting items enabled.
            // m_selectedElement is not updated on this path.
            if (tle == null || (tle != null && tle.timeLineItem.ShowMenu==false))
            {
                m_RunBackupsToolStripMenuItem.Enabled = false;
                m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;

                m_ChangeScheduleToolStripMenuItem.Enabled = false;
                m_EditSettingsToolStripMenuItem.Enabled = false;
                m_RemoveBackupToolStripMenuItem.Enabled = false;
                m_EnableDisableBackupToolStripMenuItem.Enabled = false;

                m_DefineNewBackupToolStripMenuItem.Enabled = true;
                m_ManageBackupLocationToolStripMenuItem.Enabled = true;
                m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;
                symPageStatusTimeLine.ContextMenuStrip = m_FutureContextMenuStrip;
                return;
            }

            // This image type can only run Backup Now.  All other stuff is special.
            if (otherJobItem != null && otherJobItem.ImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_ALVOVIO_IMAGE)
            {
                // For this image type on a remote computer, only enable/disable and the general
                // items are enabled. The method then returns before a menu is chosen, so the
                // timeline keeps whatever menu it had. On the local computer only run-with-options
                // is turned off, and the other items keep their earlier states.
                if (m_Connection.IsLocalComputer == false)
                {
                    m_EnableDisableBackupToolStripMenuItem.Enabled = true;
                    m_ManageBackupLocationToolStripMenuItem.Enabled = true;
                    m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;

                    m_RunBackupsToolStripMenuItem.Enabled = false;
                    m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;
                    m_ChangeScheduleToolStripMenuItem.Enabled = false;
                    m_EditSettingsToolStripMenuItem.Enabled = false;
                    return;
                }
                m_RunBackupWithOptionsToolStripMenuItem.Enabled = false;
            }
            else
            {
                // Any other list-view selection, including none, enables every item of the
                // designer future menu.
                m_RunBackupsToolStripMenuItem.Enabled = true;
                m_RunBackupWithOptionsToolStripMenuItem.Enabled = true;

                m_ChangeScheduleToolStripMenuItem.Enabled = true;
                m_EditSettingsToolStripMenuItem.Enabled = true;
                m_RemoveBackupToolStripMenuItem.Enabled = true;
                m_EnableDisableBackupToolStripMenuItem.Enabled = true;

                m_DefineNewBackupToolStripMenuItem.Enabled = true;
                m_ManageBackupLocationToolStripMenuItem.Enabled = true;
                m_CustomizeStatusReportingToolStripMenuItem.Enabled = true;
            }

            //If the license does not allow backup scheduling, then the schedule option should be invisible.
            bool allowBackupScheduling = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
            // Licensing sets the visibility of the list-view schedule and offsite items.
            // m_JobsListView_SelectedIndexChanged applies the same rule.
            m_lvChangeScheduleToolStripMenuItem.Visible = allowBackupScheduling;

            bool allowOffsiteBackup = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;
            m_lvEditOffsiteToolStripMenuItem.Visible = allowOffsiteBackup;

            // The connection and the element are stored only after the early exits.
            // IsMultipleTypeItem and the history handlers therefore see the element from the
            // latest click that got this far.
            m_Connection = connection;
            m_selectedElement = tle;

            // A multiple item's Tag is a List<object> that mixes restore points and schedule
            // items.
            if (tle.timeLineItem.Type == VPro.GaldaLia.Resources.StringTable.GetString("TIMELINE_MULTIPLE"))
            {
                symPageStatusTimeLine.ContextMenuStrip = m_MixedHistoryAndMultipleFutureContextMenuStrip;
                // The strip is emptied and refilled on each click, so it reflects only this
                // element's tag entries.
                m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Clear();

                int backupCounter = 0;
                bool seperatorAdded = false;

                // The Tag is cast straight to List<object>, so a multiple item's Tag is expected
                // to hold that list.
                List<object> listinObject = (List<object>)tle.timeLineItem.Tag;
                foreach (object tagItem in listinObject)
                {
                    VPro.GaldaLia.RestorePointItem restorePointItem = tagItem as VPro.GaldaLia.RestorePointItem;
                    if (restorePointItem is VPro.GaldaLia.RestorePointItem)
                    {
                        backupCounter++;
                        if (backupCounter == 1)
                        {
                            // The first restore point adds the shared designer history items. A
                            // ToolStripItem has a single owner, so adding them here takes them out
                            // of the designer history strips. Explore and Recover My Computer
                            // carry the element as their Tag, so their handlers take the multiple
                            // path; Properties carries this first restore point.
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_RecoverMyComputerToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_RecoverFilesToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_ExploreToolStripMenuItem);
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(m_PropertiesToolStripMenuItem);
                            m_RecoverMyComputerToolStripMenuItem.Enabled = false;
                            m_ExploreToolStripMenuItem.Enabled = false;
                            m_RecoverFilesToolStripMenuItem.Enabled = false;
                            m_ExploreToolStripMenuItem.Tag = tle;
                            m_RecoverMyComputerToolStripMenuItem.Tag = tle;
                            m_PropertiesToolStripMenuItem.Tag = restorePointItem;

                            // The type of the first point chooses the recover items: a
                            // file-and-folder point enables Recover Files, any other type enables
                            // Explore and Recover My Computer.
                            if (restorePointItem.Type == VPro.GaldaLia.RestorePointItem.RestorePointType.FILE_FOLDER)
                                m_RecoverFilesToolStripMenuItem.Enabled = true;
                            else
                            {
                                m_ExploreToolStripMenuItem.Enabled = true;
                                m_RecoverMyComputerToolStripMenuItem.Enabled = true;
                            }
                        }
                        else
                        {
                            // Each later restore point enables the items its type needs and
                            // disables Properties, whose Tag holds only the first point. Example:
                            // a file-and-folder point followed by an image point ends with Recover
                            // Files, Recover My Computer and Explore enabled, and Properties
                            // disabled.
                            if (restorePointItem.Type == VPro.GaldaLia.RestorePointItem.RestorePointType.FILE_FOLDER)
                                m_RecoverFilesToolStripMenuItem.Enabled = true;
                            else
                            {
                                m_RecoverMyComputerToolStripMenuItem.Enabled = true;
                                m_ExploreToolStripMenuItem.Enabled = true;
                            }
                            m_PropertiesToolStripMenuItem.Enabled = false;
                        }

                    }

                    GaldaLia.ScheduleItem scheduleItem = tagItem as VPro.GaldaLia.ScheduleItem;
                    if (scheduleItem is GaldaLia.ScheduleItem)
                    {
                        // One separator goes between the history items and the first schedule
                        // entry, and only when a restore point came earlier in the tag list.
                        if (backupCounter > 0 && seperatorAdded == false)
                        {
                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(new ToolStripSeparator());
                            seperatorAdded = true;
                        }

                        // Schedule items also serve as OtherJobItem, and the job is read through
                        // the IImageJob4 interface.
                        VProObj.IImageJob4 oImageJob = (VProObj.IImageJob4)((GaldaLia.OtherJobItem)scheduleItem).ImageJob;

                        // Items.ContainsKey matches item names. Naming each job entry 'ID job
                        // name' keeps one submenu per job when several schedule entries share a
                        // job.
                        if (!m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.ContainsKey(oImageJob.ID + " job name"))
                        {
                            UI.Controls.PelvetroContextMenuStrip menu = new UI.Controls.PelvetroContextMenuStrip();
                            menu.Name = oImageJob.ID;
                            ToolStripMenuItem topMenu = new ToolStripMenuItem();
                            topMenu.Text = oImageJob.DisplayName;
                            topMenu.Name = oImageJob.ID + " job name";
                            topMenu.Tag = oImageJob;
                            // GetJobMenu fills the new strip and returns it, and it becomes this
                            // entry's drop-down.
                            topMenu.DropDown = GetJobMenu(ref menu, (ScheduleItem)scheduleItem);

                            m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(topMenu);
                        }
                    }
                }

                // always add seperator and general menu items
                m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.Add(new ToolStripSeparator());
                // GetGeneralMenuItems builds new items on each call, so this strip does not take
                // the designer's general items away from the other menus.
                m_MixedHistoryAndMultipleFutureContextMenuStrip.Items.AddRange(GetGeneralMenuItems());
            }
            else if (tle.timeLineItem.Type == VPro.GaldaLia.Resources.StringTable.GetString("TIMELINE_SCHEDULED"))
            {
                // A new strip is built for each click on a scheduled element. Only the first tag
                // entry is used; a missing or non-schedule entry sets ContextMenu to null instead
                // of assigning this strip.
                UI.Controls.PelvetroContextMenuStrip menu = new UI.Controls.PelvetroContextMenuStrip();
                menu.Name = "future single item";
                ScheduleItem scheduledItem = null;

                // The Tag is read through m_selectedElement, which was set to this same element
                // above.
                if (tle.timeLineItem.Tag != null)
                    scheduledItem = ((List<Object>)m_selectedElement.timeLineItem.Tag)[0] as ScheduleItem;

                if (scheduledItem != null)
                {
                    menu.Items.AddRange(GetSingleItemScheduleMenu(scheduledItem));
                    symPageStatusTimeLine.ContextMenuStrip = menu;
                }
                else
                    symPageStatusTimeLine.ContextMenu = null;
            }
            else if (tle.timeLineItem.Type == VPro.GaldaLia.Resources.StringTable.GetString("TIMELINE_HISTORY"))
            {
                // The history branch mirrors the scheduled one: a new strip built from the first
                // tag entry when that entry is a restore point.
                UI.Controls.PelvetroContextMenuStrip menu = new UI.Controls.PelvetroContextMenuStrip();
                menu.Name = "history single item";

                RestorePointItem restorePointItem = null;

                if (tle.timeLineItem.Tag != null)
                    restorePointItem = ((List<Object>)m_selectedElement.timeLineItem.Tag)[0] as RestorePointItem;

                if (restorePointItem != null)
                {
                    menu.Items.AddRange(GetSingleItemHistoryMenu(restorePointItem));
                    symPageStatusTimeLine.ContextMenuStrip = menu;
                }
                else
                    symPageStatusTimeLine.ContextMenu = null;
            }
            else
                symPageStatusTimeLine.ContextMenu = null;
        }
        #endregion
        #region ContextMenu
        /// <summary>
        /// Adds one job's actions to contextMenu and returns that same strip. Every item is named
        /// with the job ID plus its localized text and tagged with the schedule item, which the
        /// click handlers cast back to OtherJobItem.
        /// </summary>
        private UI.Controls.PelvetroContextMenuStrip GetJobMenu(ref UI.Controls.PelvetroContextMenuStrip contextMenu, ScheduleItem scheduleItem)
        {
            VProObj.IImageJob4 oImageJob = (VProObj.IImageJob4)(((GaldaLia.OtherJobItem)scheduleItem).ImageJob);

            ToolStripMenuItem root = null;

            root = new ToolStripMenuItem();
            root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
            // This name lets the enable/disable step below look the run-now item up by key.
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
            root.Tag = scheduleItem;
            root.Click += m_RunBackupsToolStripMenuItem_Click;
            contextMenu.Items.Add(root);

            root = new ToolStripMenuItem();
            root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
            root.Tag = scheduleItem;
            // For the eIMG_ALVOVIO_IMAGE job type this run-with-options item is disabled.
            root.Click += m_RunBackupWithOptionsToolStripMenuItem_Click;
            // This image type can only run Backup Now.  All other stuff is special.
            if (oImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_ALVOVIO_IMAGE)
                root.Enabled = false;
            contextMenu.Items.Add(root);

            // Separators group run, edit, remove and enable/disable in that order.
            contextMenu.Items.Add(new ToolStripSeparator());

            root = new ToolStripMenuItem();
            root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");                      
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
            root.Tag = scheduleItem;
            root.Click += m_ChangeScheduleToolStripMenuItem_Click;
            contextMenu.Items.Add(root);
            //If the license does not allow backup scheduling, then the schedule option should be invisible.
            bool allowBackupScheduling = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
            // The schedule entry is always added and is hidden when licensing disallows
            // scheduling.
            root.Visible = allowBackupScheduling;

            root = new ToolStripMenuItem();
            root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
            root.Tag = scheduleItem;
            root.Click += m_EditSettingsToolStripMenuItem_Click;
            contextMenu.Items.Add(root);

            contextMenu.Items.Add(new ToolStripSeparator());

            root = new ToolStripMenuItem();      
            root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");                      
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
            root.Tag = scheduleItem;
            root.Click += m_RemoveBackupToolStripMenuItem_Click;
            contextMenu.Items.Add(root);

            contextMenu.Items.Add(new ToolStripSeparator());

            root = new ToolStripMenuItem();
            // The toggle reads Disable for an enabled job and Enable for a disabled one, and the
            // run-now item, found by its key, is enabled only for an enabled job. Example: a
            // disabled job gets the enable text and a greyed Run Backup Now.
            if (oImageJob.Enabled == true)
            {
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                contextMenu.Items[oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW")].Enabled = true;
            }
            else
            {
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                contextMenu.Items[oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW")].Enabled = false;
            }
            // The toggle's name is built from the enable key, whichever text it shows.
            root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
            root.Tag = scheduleItem;
            root.Click += m_EnableDisableBackupToolStripMenuItem_Click;
            contextMenu.Items.Add(root);

            return contextMenu;
        }

        #region generate context menu item in code, instead of desinger

        
            /// <summary>
            /// Builds new define, manage-location and customize-reporting items on every call. They
            /// are named after their localized text and carry no Tag, since their handlers read
            /// none. The list is copied into an array for Items.AddRange.
            /// </summary>
            private ToolStripItem[] GetGeneralMenuItems()
            {
                List<ToolStripItem> list = new List<ToolStripItem>();

                ToolStripMenuItem root = null;

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                root.Name = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                root.Click += DefineNewBackupToolStripMenuItem_Click;
                list.Add(root);

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                root.Name = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                root.Click += new System.EventHandler(ManageBackupDestination_Clicked);
                list.Add(root);

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                root.Name = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                root.Click += new System.EventHandler(CustomizeStatusReporting_Click);
                list.Add(root);

                // The array is sized to the list count, so CopyTo fills it exactly.
                ToolStripItem[] fullMenu = new ToolStripItem[list.Count];
                list.CopyTo(fullMenu);

                return fullMenu;
            }

            /// <summary>
            /// Produces the same job actions as GetJobMenu for one scheduled element, as an array,
            /// followed by a separator and the general items. The job items carry the schedule item
            /// as Tag.
            /// </summary>
            private ToolStripItem[] GetSingleItemScheduleMenu(GaldaLia.ScheduleItem scheduleItem)
            {
                List<ToolStripItem> list = new List<ToolStripItem>();

                VProObj.IImageJob4 oImageJob = (VProObj.IImageJob4)(((GaldaLia.OtherJobItem)scheduleItem).ImageJob);

                ToolStripMenuItem root = null;

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_RUN_BACKUP_NOW");
                root.Tag = scheduleItem;
                root.Click += m_RunBackupsToolStripMenuItem_Click;
                list.Add(root);

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
                root.Tag = scheduleItem;
                root.Click += m_RunBackupWithOptionsToolStripMenuItem_Click;
                // This image type can only run Backup Now.  All other stuff is special.
                if (((VProObj.IImageJob)(((VPro.GaldaLia.OtherJobItem)scheduleItem).ImageJob)).Type == VProObj.eIMAGE_TYPE.eIMG_ALVOVIO_IMAGE)
                    root.Enabled = false;
                // For the eIMG_ALVOVIO_IMAGE job type this run-with-options item is added
                // disabled.
                list.Add(root);

                list.Add(new ToolStripSeparator());

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                root.Tag = scheduleItem;
                root.Click += m_ChangeScheduleToolStripMenuItem_Click;
                list.Add(root);
                //If the license does not allow backup scheduling, then the schedule option should be invisible.
                bool allowBackupScheduling = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
                root.Visible = allowBackupScheduling;

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                root.Tag = scheduleItem;
                root.Click += m_EditSettingsToolStripMenuItem_Click;
                list.Add(root);

                list.Add(new ToolStripSeparator());

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                root.Tag = scheduleItem;
                root.Click += m_RemoveBackupToolStripMenuItem_Click;
                list.Add(root);

                list.Add(new ToolStripSeparator());

                root = new ToolStripMenuItem();
                // list[0] is the run-now item, so it has to stay first for this toggle to enable
                // or disable the right entry.
                if (oImageJob.Enabled == true)
                {
                    root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                    ((ToolStripMenuItem)list[0]).Enabled = true;
                }
                else
                {
                    root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                    ((ToolStripMenuItem)list[0]).Enabled = false;
                }
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                root.Tag = scheduleItem;
                root.Click += m_EnableDisableBackupToolStripMenuItem_Click;
                list.Add(root);

                list.Add(new ToolStripSeparator());

                // The general items here are named with the job ID as a prefix, unlike those from
                // GetGeneralMenuItems.
                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                root.Click += DefineNewBackupToolStripMenuItem_Click;
                list.Add(root);

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_MANAGE_STORAGE");
                root.Click += new System.EventHandler(ManageBackupDestination_Clicked);
                list.Add(root);

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                root.Name = oImageJob.ID + VPro.GaldaLia.Resources.StringTable.GetString("ADV_MENU_CUSTOMIZE_STATUS_SETTING");
                root.Click += new System.EventHandler(CustomizeStatusReporting_Click);
                list.Add(root);

                ToolStripItem[] fullMenu = new ToolStripItem[list.Count];
                list.CopyTo(fullMenu);

                return fullMenu;
            }

            /// <summary>
            /// Builds the menu for one history element. A file-and-folder point gets Recover Files;
            /// any other type gets Recover My Computer and Explore. A separator and Properties
            /// follow. Every item carries the restore point as Tag, and because the element is not
            /// of the multiple type, the handlers read that Tag directly.
            /// </summary>
            private ToolStripItem[] GetSingleItemHistoryMenu(RestorePointItem restorePointItem)
            {
                List<ToolStripItem> list = new List<ToolStripItem>();

                ToolStripMenuItem root = null;

                if (restorePointItem.Type == VPro.GaldaLia.RestorePointItem.RestorePointType.FILE_FOLDER)
                {
                    root = new ToolStripMenuItem();
                    root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_RECOVER_FILES");
                    root.Name = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_RECOVER_FILES");
                    root.Tag = restorePointItem;
                    root.Click += new System.EventHandler(m_RecoverFilesToolStripMenuItem_Click);
                    list.Add(root);
                }
                else
                {
                    root = new ToolStripMenuItem();
                    root.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                    root.Name = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                    root.Tag = restorePointItem;
                    root.Click += new System.EventHandler(m_RecoverMyComputerToolStripMenuItem_Click);
                    list.Add(root);

                    root = new ToolStripMenuItem();
                    root.Text = VPro.GaldaLia.Resources.StringTable.GetString("MENU_EXPLORE");
                    root.Name = VPro.GaldaLia.Resources.StringTable.GetString("MENU_EXPLORE");
                    root.Tag = restorePointItem;
                    root.Click += new System.EventHandler(m_ExploreToolStripMenuItem_Click);
                    list.Add(root);
                }
                list.Add(new ToolStripSeparator());

                root = new ToolStripMenuItem();
                root.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_PROPERTIES");
                root.Name = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_PROPERTIES");
                root.Tag = restorePointItem;
                root.Click += new System.EventHandler(m_PropertiesToolStripMenuItem_Click);
                list.Add(root);

                ToolStripItem[] fullMenu = new ToolStripItem[list.Count];
                list.CopyTo(fullMenu);

                return fullMenu;
            }
        #endregion
        #endregion

        #region Context Menu Event Handlers
        /// <summary>
        /// Items built in code carry their job as Tag. A sender without an OtherJobItem Tag does
        /// nothing.
        /// </summary>
        private void m_RunBackupsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                    RunBackup(otherJobItem);
            }
        }

        /// <summary>
        /// Same Tag pattern, leading to the incremental/differential options dialog in
        /// RunBackupWithOptions.
        /// </summary>
        private void m_RunBackupWithOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                    RunBackupWithOptions(otherJobItem);
            }
        }

        /// <summary>
        /// Same Tag pattern, leading to the schedule editor.
        /// </summary>
        private void m_ChangeScheduleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                    ChangeSchedule(otherJobItem);
            }
        }

        /// <summary>
        /// Same Tag pattern, leading to the settings wizard.
        /// </summary>
        private void m_EditSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                    EditSettings(otherJobItem);
            }
        }

        /// <summary>
        /// Shared by the timeline menus, the general items and the list-view menu. It needs no job,
        /// only the connection and the parent form as owner.
        /// </summary>
        public void DefineNewBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_Form = this.ParentForm as Form;
            VPro.GaldaLia.JobList.CreateFullBackup(m_Connection, m_Form);
        }

        /// <summary>
        /// Removes the tagged job by passing its ID as a one-element list to RemoveImageJob.
        /// </summary>
        private void m_RemoveBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                {
                    m_Form = this.ParentForm as Form;
                    ArrayList deleteJobs = new ArrayList();
                    if (otherJobItem != null)
                        deleteJobs.Add(otherJobItem.ImageJob.ID);

                    VPro.GaldaLia.JobList.RemoveImageJob(m_Connection, m_Form, deleteJobs);
                }
            }
        }

        /// <summary>
        /// Clears the date-reset flag as JobsChanged does, then toggles the tagged job between
        /// enabled and disabled.
        /// </summary>
        private void m_EnableDisableBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem selectedmenu = sender as ToolStripMenuItem;
            if (selectedmenu != null)
            {
                VPro.GaldaLia.OtherJobItem otherJobItem = selectedmenu.Tag as VPro.GaldaLia.OtherJobItem;
                if (otherJobItem != null)
                {
                    symPageStatusTimeLine.IsDateResetRequired = false;
                    DisableJob(otherJobItem);
                }
            }
        }

        /// <summary>
        /// The list-view menu items act on ListViewOtherJobItem, the single selected row.
        /// </summary>
        private void m_lvRunOrManageBackupsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            RunBackup(ListViewOtherJobItem);
        }

        private void m_lvRunOrManageBackupWithOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RunBackupWithOptions(ListViewOtherJobItem);
        }

        private void m_lvChangeScheduleToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ChangeSchedule(ListViewOtherJobItem);
        }

        private void m_lvEditSettingsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            EditSettings(ListViewOtherJobItem);
        }

        private void m_lvEditOffsiteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            EditOffsite(ListViewOtherJobItem);
        }

        private void m_lvDefineNewBackupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_Form = this.ParentForm as Form;
            VPro.GaldaLia.JobList.CreateFullBackup(m_Connection, m_Form);
        }

        /// <summary>
        /// The Delete key also comes here. With no selection the list passed to RemoveImageJob is
        /// empty.
        /// </summary>
        private void m_lvRemoveBackupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            m_Form = this.ParentForm as Form;
            ArrayList deleteJobs = new ArrayList();
            VPro.GaldaLia.OtherJobItem otherJobItem = ListViewOtherJobItem;
            if (otherJobItem != null)
                deleteJobs.Add(otherJobItem.ImageJob.ID);
            VPro.GaldaLia.JobList.RemoveImageJob(m_Connection, m_Form, deleteJobs);
        }

        private void m_lvEnableDisableBackupToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DisableJob(ListViewOtherJobItem);
        }
        #region Context Menu for History

        /// <summary>
        /// The Tag has one of two shapes: a single history item tags the restore point, while the
        /// multiple-item menu tags the whole element, which IsMultipleTypeItem detects.
        /// </summary>
        private void m_RecoverMyComputerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem MenuItem = sender as ToolStripMenuItem;

            if (!(IsMultipleTypeItem()))
            {
                if (MenuItem != null)
                {
                    VPro.GaldaLia.RestorePointItem selectedRestorePointItem =  MenuItem.Tag as VPro.GaldaLia.RestorePointItem;
                    if (selectedRestorePointItem != null)
                        RestoreComputer(selectedRestorePointItem);
                }
            }
            else
            {
                VPro.GaldaLia.TimeLineElement tvlItem = MenuItem.Tag as VPro.GaldaLia.TimeLineElement;
                VPro.GaldaLia.RestorePointItem selectedRestorePointItem = null;
                int count = 0;

                if (tvlItem != null)
                {
                    List<Object> listinObject = (List<Object>)tvlItem.timeLineItem.Tag;
                    // Counts restore points in the element's tag list and stops at two. Example:
                    // exactly one point runs RestoreComputer for it directly; zero, or two and
                    // more, open the restore-points-by-date dialog instead.
                    foreach (Object tagItem in listinObject)
                    {

                        if (tagItem is VPro.GaldaLia.RestorePointItem)
                        {
                            selectedRestorePointItem = (VPro.GaldaLia.RestorePointItem)tagItem;
                            count++;
                        }
                        if (count > 1)
                            break;
                    }
                }
                if (count == 1)
                    RestoreComputer(selectedRestorePointItem);
                else
                {
                    // The date dialog gets only the connection and opens with this page as owner.
                    VPro.GaldaLia.DlgRestorePointsDate DlgRestorePointsDate = new VPro.GaldaLia.DlgRestorePointsDate(Connection);
                    DlgRestorePointsDate.ShowDialog(this);
                }
            }
        }

        private void m_ExploreToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The single-item path explores all image restore points of the tagged item through
            // ExploreVolume.
            if (!(IsMultipleTypeItem()))                             
            {
                ToolStripMenuItem MenuItem = sender as ToolStripMenuItem;
                if (MenuItem != null)
                {
                    VPro.GaldaLia.RestorePointItem selectedRestorePointItem = MenuItem.Tag as VPro.GaldaLia.RestorePointItem;
                    if (selectedRestorePointItem != null)
                        ExploreVolume(selectedRestorePointItem);
                }
            }
            else
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem != null)
                {
                    VPro.GaldaLia.TimeLineElement tvlItem = menuItem.Tag as VPro.GaldaLia.TimeLineElement;

                    if (tvlItem != null)
                    {
                        ArrayList alRPI = new ArrayList();

                        // The multiple path gathers the first image restore point of each entry
                        // that is not file-and-folder and offers them all in one mount dialog.
                        List<Object> listinObject = (List<Object>)tvlItem.timeLineItem.Tag;
                        foreach (Object tagItem in listinObject)
                        {

                            if (tagItem is VPro.GaldaLia.RestorePointItem)
                            {
                                VPro.GaldaLia.RestorePointItem selectedRestorePointItem = (VPro.GaldaLia.RestorePointItem)tagItem;

                                if (selectedRestorePointItem.Type != VPro.GaldaLia.RestorePointItem.RestorePointType.FILE_FOLDER)
                                {
                                    VPro.GaldaLia.ImageRestorePoint irp = ((VPro.GaldaLia.ImageRestorePoint)(selectedRestorePointItem.alImageRestorePoints[0]));
                                    alRPI.Add(irp);
                                }

                            }
                        }

                        // The page's stored network credentials go to the mount dialog by ref, as
                        // in ExploreVolume.
                        VPro.GaldaLia.DlgMountConfirm dlg = new VPro.GaldaLia.DlgMountConfirm(alRPI, m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
                        dlg.ShowDialog(m_Form); 
                    }
                }

            }
        }

        /// <summary>
        /// Shared by both designer Properties items and the code-built ones; each carries the
        /// restore point as Tag.
        /// </summary>
        private void m_PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                VPro.GaldaLia.RestorePointItem oImageRestorePointItem = menuItem.Tag as VPro.GaldaLia.RestorePointItem;
                if (oImageRestorePointItem != null)
                    PointProperties(oImageRestorePointItem);
            }
        }

        /// <summary>
        /// Opens the file-and-folder recovery dialog without reading the sender's Tag.
        /// </summary>
        private void m_RecoverFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecoverFiles();
        }
        #endregion

        #endregion

        #region functional methods

        #region	Context Menu for Schedule
        private void RunBackup(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            bool bShowSaveSettings = false;
            // Runs the job right away through RunJob with bShowSaveSettings false.
            VPro.GaldaLia.VProUtils.RunJob(this, m_Connection, otherJobItem.ImageJob, bShowSaveSettings);
        }

        private void RunBackupWithOptions(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            m_Form = this.ParentForm as Form;
            // Checks control access first, as GoToDate_Click does, and returns without action when
            // the check fails.
            if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, m_Form, true))
                return;

            try
            {
                if (otherJobItem != null)
                {
                    // Only increment and differential can be overridden
                    if (otherJobItem.iProtectionType == (int)VProObj.ePROTECTION_TYPE.UI_INCREMENTAL ||
                        otherJobItem.iProtectionType == (int)VProObj.ePROTECTION_TYPE.UI_DIFFERENTIAL)
                    {

                        // Only jobs whose protection type is incremental or differential get the
                        // job-type dialog; other types do nothing here.
                        DlgImgJobType dlgImgJobType = new DlgImgJobType(m_Connection, otherJobItem.ImageJob);
                        dlgImgJobType.ShowDialog();
                    }
                }
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_STARTING_IMAGEJOB");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }

        private void ChangeSchedule(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            m_Form = this.ParentForm as Form;
            try
            {
                // The schedule editor receives the whole OtherJobItem. A failure shows an
                // ERR_EDITING_SCHEDULE message over the parent form.
                VPro.GaldaLia.UIMainUtils.EditSchedule(m_Connection, m_Form, otherJobItem);
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_EDITING_SCHEDULE");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }

        private void EditSettings(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            m_Form = this.ParentForm as Form;
            try
            {
                // Don't let the user change options while the VProAgent is starting.
                if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                    return;

                // The settings wizard opens only when IsJobLockedOrManaged returns false for this
                // job.
                if (!VPro.GaldaLia.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, otherJobItem.ImageJob))
                {
                    Form dlg = new WizardAddProtection(m_Connection, otherJobItem.ImageJob, false, false);
                    dlg.ShowInTaskbar = false;
                    dlg.ShowDialog(m_Form);
                }
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_EDITING_IMAGEJOB");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, exc.Message);
            }
        }

        private void EditOffsite(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            m_Form = this.ParentForm as Form;
            try
            {
                // Don't let the user change options while the VProAgent is starting.
                if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                    return;

                if (!VPro.GaldaLia.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, otherJobItem.ImageJob))
                {
                    // The offsite dialog is always told that the job has a schedule.
                    bool bHasSchedule = true;

                    DlgOffsiteSettings dlg = new DlgOffsiteSettings(m_Connection, otherJobItem.ImageJob, bHasSchedule);
                    dlg.ShowDialog(m_Form);
                }
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_EDITING_IMAGEJOB");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, exc.Message);
            }
        }

        private void DisableJob(VPro.GaldaLia.OtherJobItem otherJobItem)
        {
            // Uses the same access and lock checks as EditSettings, with the m_Form value left by
            // the most recent handler.
            if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                return;

            VPro.GaldaLia.OtherJobItem OJI = otherJobItem;
            if (VPro.GaldaLia.VProUtils.IsJobLockedOrManaged(this, this.Text, m_Connection, OJI.ImageJob))
                return;

            // bEnabled picks the direction: a disabled job is enabled and an enabled one is
            // disabled. Permission failures get their own message key, and any other exception
            // gets the enable- or disable-specific key.
            if (OJI.bEnabled == false)
            {
                try
                {
                    m_Connection.Protector.EnableImageJob(OJI.ImageJob.ID);
                }
                catch (UnauthorizedAccessException uaExc)
                {
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                    VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, uaExc.Message);
                }
                catch (Exception exc)
                {
                    Result result = new Result("ERR_ENABLING_IMAGEJOB");
                    VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, exc.Message);
                }
            }
            else
            {
                try
                {
                    m_Connection.Protector.DisableImageJob(OJI.ImageJob.ID);
                }
                catch (UnauthorizedAccessException uaExc)
                {
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                    VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, uaExc.Message);
                }
                catch (Exception exc)
                {
                    Result result = new Result("ERR_DISABLING_IMAGEJOB");
                    VPro.GaldaLia.VProUtils.ShowErrorMessage(Handle, Text, result, exc.Message);
                }
            }
        }

        #endregion

        #region	Context Menu for History
        private void RestoreComputer(VPro.GaldaLia.RestorePointItem selectedRestorePointItem)
        {
            m_Form = this.ParentForm as Form;
            // Don't let the user change options while the VProAgent is starting.
            if (!VPro.GaldaLia.UIMainUtils.CheckControlAccess(m_Connection, m_Form))
                return;

            try
            {
                // Credentials are passed by ref, so values the restore flow assigns stay in the
                // page fields.
                selectedRestorePointItem.Restore(m_Connection, m_Form, true, ref m_sNetUsername, ref m_sNetPassword);
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_RECOVERING_FILES");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }

        private void RecoverFiles()
        {
            m_Form = this.ParentForm as Form;
            try
            {
                // The file-and-folder dialog is centred on the screen and opened without an owner.
                Form dlg = new DlgFileFolder(m_Connection);
                dlg.StartPosition = FormStartPosition.CenterScreen;
                dlg.ShowInTaskbar = false;
                dlg.ShowDialog();
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_RECOVERING_FILES");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }

        private void ExploreVolume(VPro.GaldaLia.RestorePointItem selectedRestorePointItem)
        {
            m_Form = this.ParentForm as Form;
            try
            {
                ArrayList alRPI = new ArrayList();

                // Every image restore point of the item goes into the list for the mount dialog,
                // unlike the multiple path, which takes one per entry.
                foreach (VPro.GaldaLia.ImageRestorePoint irp in selectedRestorePointItem.alImageRestorePoints)
                {
                    alRPI.Add(irp);
                }

                VPro.GaldaLia.DlgMountConfirm dlg = new VPro.GaldaLia.DlgMountConfirm(alRPI, m_Connection, true, ref m_sNetUsername, ref m_sNetPassword);
                dlg.ShowDialog(m_Form);
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_EXPLORING_TIMES");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }

        private void PointProperties(VPro.GaldaLia.RestorePointItem selectedRestorePointItem)
        {
            m_Form = this.ParentForm as Form;
            try
            {
                // The properties dialog reads from the connection's Protector and the selected
                // restore point.
                Form dlg = new DlgRecoveryPointProperties(m_Connection.Protector, selectedRestorePointItem);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowInTaskbar = false;
                dlg.ShowDialog(m_Form);
            }
            catch (Exception exc)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VPro.GaldaLia.VProUtils.ShowErrorMessage(m_Form.Handle, m_Form.Text, result, exc.Message);
            }
        }
        #endregion
        
        #endregion
        /// <summary>
        /// Sets the list-view menu states from the selection. Example: an enabled, valid job of
        /// another type enables everything, with offsite following the licence. A disabled job
        /// relabels the toggle as Enable and disables both run items. An eIMG_ALVOVIO_IMAGE job
        /// turns off run-with-options and offsite, and on a remote computer also run, edit and
        /// schedule.
        /// </summary>
        private void m_JobsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection only Define New Backup stays enabled, and offsite is disabled as
            // well.
            if (m_JobsListView.SelectedItems.Count == 0)
            {
                m_lvRunBackupsToolStripMenuItem.Enabled = false;
                m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
                m_lvChangeScheduleToolStripMenuItem.Enabled = false;
                m_lvEditSettingsToolStripMenuItem.Enabled = false;
                m_lvDefineNewBackupToolStripMenuItem.Enabled = true;
                m_lvRemoveBackupToolStripMenuItem.Enabled = false;
                m_lvEnableDisableBackupToolStripMenuItem.Enabled = false;
                m_lvEditOffsiteToolStripMenuItem.Enabled = false;
            }
            else
            {
                m_lvRunBackupsToolStripMenuItem.Enabled = true;
                m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = true;
                m_lvChangeScheduleToolStripMenuItem.Enabled = true;
                m_lvEditSettingsToolStripMenuItem.Enabled = true;
                m_lvDefineNewBackupToolStripMenuItem.Enabled = true;
                m_lvRemoveBackupToolStripMenuItem.Enabled = true;
                m_lvEnableDisableBackupToolStripMenuItem.Enabled = true;
            }

            //If the license does not allow backup scheduling, then the schedule option should be invisible.
            bool allowBackupScheduling = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsBackupSchedulingEnabled;
            // Visibility follows the licence on every call, whatever the selection.
            m_lvChangeScheduleToolStripMenuItem.Visible = allowBackupScheduling;

            bool allowOffsiteBackup = new VPro.GaldaLia.LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;
            m_lvEditOffsiteToolStripMenuItem.Visible = allowOffsiteBackup;

            if (m_JobsListView.SelectedItems.Count == 1)
            {
                // The selected row is cast to OtherJobItem so its enabled and valid flags can be
                // read.
                VPro.GaldaLia.OtherJobItem OJI = (VPro.GaldaLia.OtherJobItem)(m_JobsListView.SelectedItems[0]);
                // An enabled job's toggle offers Disable, and its run items follow bJobValid.
                if (OJI != null && OJI.bEnabled)
                {
                    m_lvEnableDisableBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                    if (!OJI.bJobValid)
                    {
                        m_lvRunBackupsToolStripMenuItem.Enabled = false;
                        m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        m_lvRunBackupsToolStripMenuItem.Enabled = true;
                        m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // A disabled job offers Enable and cannot be run from this menu.
                    m_lvEnableDisableBackupToolStripMenuItem.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                    m_lvRunBackupsToolStripMenuItem.Enabled = false;
                    m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
                }

                // This image type can only run Backup Now.  All other stuff is special.
                bool canOffsite = true;
                // The job type is checked after the enable and valid rules, so it can override
                // them.
                if (OJI.ImageJob.Type == VProObj.eIMAGE_TYPE.eIMG_ALVOVIO_IMAGE)
                {
                    canOffsite = false;
                    if (m_Connection.IsLocalComputer == false)
                    {
                        m_lvRunBackupsToolStripMenuItem.Enabled = false;
                        m_lvEditSettingsToolStripMenuItem.Enabled = false;
                        m_lvChangeScheduleToolStripMenuItem.Enabled = false;

                    }

                    m_lvRunBackupWithOptionsToolStripMenuItem.Enabled = false;
                }
                // Offsite is enabled only here, for a single selected job of a type other than
                // eIMG_ALVOVIO_IMAGE.
                m_lvEditOffsiteToolStripMenuItem.Enabled = canOffsite;
            }
        }

        #region clickable textboxes
        private void StatusText_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Hands the action, policy and volume recorded by the last row selection to
            // FixStatusProblem, with the parent form as owner.
            VProObj.IAlertPolicy policy = m_polProblem;
            string sVolID = m_sProblemVolume;

            GaldaLia.VProUtils.FixStatusProblem(m_Connection, this.ParentForm, m_action, policy, sVolID);
        }
        #endregion
        #region Drive Monitoring Controls
        /// <summary>
        /// Shows or hides the monitoring link for a volume ID and returns its policy list type. A
        /// null ID hides the link and returns 0. Protect, error and ignore lists fill the link with
        /// their own message plus the customize-link text, and any other type hides it. Exceptions
        /// from the lookup are swallowed.
        /// </summary>
        private VProObj.ePOLICYLIST_TYPE SetIncludeStateText( string sVolID)
        {
            // determine if the drive is monitored or not
            VProObj.ePOLICYLIST_TYPE ePolType = 0;

            // Hidden first, so every path, including a null ID, starts from a hidden link.
            m_llEditMonitorState.Visible = false;

            if (sVolID != null)
            {
                bool bShow = true;
                string sMsg1 = null, sMsg2 = null;

                try
                {
                    // The selection handler reads this return value to choose between the 'no
                    // errors' and 'ignored' labels.
                    ePolType = GaldaLia.VProUtils.GetIncludeStateForVolume(m_Connection, sVolID);

                    switch (ePolType)
                    {
                        case VProObj.ePOLICYLIST_TYPE.POLICYLIST_PROTECT:
                            sMsg1 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_DEFAULT_PROTECTION_MONITORING");
                            sMsg2 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        case VProObj.ePOLICYLIST_TYPE.POLICYLIST_ERROR:
                            sMsg1 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_ERROR_PROTECTION_MONITORING");
                            sMsg2 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        case VProObj.ePOLICYLIST_TYPE.POLICYLIST_IGNORE:
                            sMsg1 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_IGNORE_PROTECTION_MONITORING");
                            sMsg2 = VPro.GaldaLia.Resources.StringTable.GetString("LINK_LABEL_CLICK_TO_CUSTOMIZE_LINK");
                            break;
                        default:
                            bShow = false;
                            break;
                    }
                }
                catch { }

                // FillLinkLabel sets both parts of the text, and runs only when a known policy
                // type supplied them.
                if (sMsg1 != null)
                    VPro.GaldaLia.VProUtils.FillLinkLabel(m_llEditMonitorState, sMsg1, sMsg2);

                // The link is shown for the three known policy types and hidden for any other.
                m_llEditMonitorState.Visible = bShow;
            }
            return ePolType;
        }
        #endregion Drive Monitoring Controls

        #region	labels
        public void ManageBackupDestination_Clicked(object sender, EventArgs e)
        {
            // Opens the backup-location dialog with the current m_Form as owner; the second
            // argument is null.
            Form dlg = new VPro.GaldaLia.DlgBackupLocationContents(Connection, null);
            dlg.ShowInTaskbar = false;
            dlg.ShowDialog(m_Form);
        }
        #endregion

        #region LinkLabels

        private void EditMonitorState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ChangeStatusReporting();
        }

        public void CustomizeStatusReporting_Click(object sender, System.EventArgs e)
        {
            ChangeStatusReporting();
        }

        /// <summary>
        /// Both the monitoring link and the menu items open the status-level dialog for the last
        /// selected volume or file-and-folder ID. On OK it clears the date-reset flag and calls
        /// RefreshItems directly, skipping the timer delay; RefreshItems still returns early while
        /// the timeline initializes or the page is hidden. Any exception is discarded.
        /// </summary>
        private void ChangeStatusReporting()
        {
            try
            {
                Form dlg = new VPro.GaldaLia.DlgEditStatusLevel(m_Connection, m_sProblemVolume);
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    symPageStatusTimeLine.IsDateResetRequired = false;
                    RefreshItems();
                }
            }
            catch { }
        }
        #endregion

        private void m_JobsListView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected job through the same path as the list-view Remove Backup
            // item.
            if (e.KeyCode == Keys.Delete)
            {
                m_lvRemoveBackupToolStripMenuItem_Click(sender, e);
            }
        }

        private void Legend_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The legend link and the page's help topic ID both point at the same help page.
            VPro.GaldaLia.HelpProvider.DisplayHelp("BackupCalLegend.htm");
        }

        public string ContextHelpTopicID
        {
            get { return "BackupCalLegend.htm";  }
        }
    }
}
