/*
 * Shows a dialog that lists the agent's conversion jobs and lets the user run, create, remove,
 * reschedule, edit, enable or disable them; a JobMode picks the title, the description and what
 * the bottom action button does. A JobList helper owns the list view items and carries out the job
 * operations. This form keeps the enabled state of the toolbar, menu and context-menu commands in
 * step with the current selection. Change notifications and edits only set m_bUpdateList; the
 * Application.Idle handler turns that flag into a restart of a 250 ms timer, and its tick asks
 * JobList to update the items, so a burst of notifications ends in one refresh. The Idle
 * subscription made on load is removed when the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VProAuto;
using VProObj;
using VPro.GaldaLia.Resources;
using UI.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
	public class DlgP2VMyComputerNow : VProDialog
	{
	    /// <summary>
	    /// Selects which texts LoadStrings shows and how the action button and selection rules
	    /// behave; only the names are compared in this class.
	    /// </summary>
	    public enum JobMode
	    {
		    BACKUP_NOW = 0,
		    EDIT       = 1,
		    DELETE     = 2
	    }

		/// <summary>
		/// Fixed at construction; read by LoadStrings, OnActionButtonClick and the selection
		/// handler.
		/// </summary>
		private JobMode m_Mode;
		/// <summary>
		/// Owns the list view contents and the job operations; created in the constructor before
		/// any handler that uses it can run.
		/// </summary>
		private JobList m_JobList;
		/// <summary>
		/// Set after job or volume changes and after edits; cleared by OnApplicationIdle when it
		/// restarts the refresh timer, and again by Update_Tick.
		/// </summary>
		private bool m_bUpdateList = false;

		/// <summary>
		/// Same as the three-argument constructor with no preselected items.
		/// </summary>
		public DlgP2VMyComputerNow(VProConnection vProConn, JobMode mode)
            : this(vProConn, mode, null)
		{
		}

        /// <summary>
        /// Index of the row whose tooltip is showing, or a negative value when the mouse is over no
        /// row, so the tooltip is only reset when the pointer reaches a different row.
        /// </summary>
        int m_iLastToolTipItem = -1;

        /// <summary>
        /// One entry per list column, holding the direction the next click on that column header
        /// will sort in.
        /// </summary>
        bool[] SortOtherAscending;

        /// <summary>
        /// InitializeComponent must run first because every later step uses designer-created
        /// controls. JobList is given the selection handler and both status methods as callbacks,
        /// so it can update this form's commands and status bar.
        /// </summary>
        public DlgP2VMyComputerNow(VProConnection vProConn, JobMode mode, ArrayList alSelectedJobItems)
            : base(vProConn)
        {
            InitializeComponent();

            SetHandednessForMenus();

            m_Mode = mode;

            m_JobList = new JobList(this, m_Connection, m_P2VJobsListView);
            m_JobList.selectedIndexChanged +=
                new EventHandler(m_JobsListView_SelectedIndexChanged);
            m_JobList.startStatus =
                new StartStatus(StartStatus);
            m_JobList.showStatus =
                new ShowStatus(ShowStatus);

            // Initialize the sort directions.
            this.SortOtherAscending = new bool[this.m_P2VJobsListView.Columns.Count];
            // Every column starts ascending, so the first click on any header sorts it A to Z.
            for (int column = 0; column < this.m_P2VJobsListView.Columns.Count; column++)
            {
                this.SortOtherAscending[column] = true;
            }

            // Starts sorted by the first column, ascending. SortOtherAscending[0] is still true,
            // so the first click on that header sorts ascending again and only the second click
            // reverses the order.
            m_P2VJobsListView.ListViewItemSorter = new ConvertOtherJobItemComparer(0, true);

            // Default small image list
            m_P2VJobsListView.SmallImageList = ImageService.PrimaryImageList16;
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;

            // Assign images to ToolStripButtons
            m_tsbConvertNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
            m_tsbCreateNewConversionButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveConversionButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_REMOVE_PROTECT);
            m_tsbEditScheduleButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_CURRENTLOG);
            m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);

            // The wait cursor covers the fill from the agent; alSelectedJobItems is null when the
            // two-argument constructor was used and is passed through as it is.
            Cursor = Cursors.WaitCursor;
            m_JobList.AddConvertItemsToLists(alSelectedJobItems);
            Cursor = Cursors.Default;

            // With no protector the dialog shows the disconnected state. The list is emptied and
            // the selection handler is called with null arguments, which it never reads, so every
            // job command is disabled; job creation is also switched off in all three places.
            if (m_Connection.Protector != null)
            {
                // Enables the create commands that the disconnected path turns off.
                StartStatus();

                ShowStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
            }
            else
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);

                m_P2VJobsListView.Items.Clear();

                m_JobsListView_SelectedIndexChanged(null, null);

                m_tsbCreateNewConversionButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Reloads every localized text.
        /// </summary>
        public override void LocalizeText()
        {
            LoadStrings();
        }

        /// <summary>
        /// Sets the mode-specific title, description, action button text and dialog help item
        /// first, then the texts shared by all modes. Any exception ends the method without a
        /// report, so controls after the failing lookup keep the text they had.
        /// </summary>
        private void LoadStrings()
		{
			try
			{
				switch (m_Mode)
				{
                case JobMode.BACKUP_NOW:
					Text = StringTable.GetString("UIM_TITLE_P2VCONVERT_MY_COMPUTER_NOW");
					m_lDescription.Text = StringTable.GetString("UIM_MSG_P2VCONVERSION_NOW_DESCRIPTION");
					m_ActionButton.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
					m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_CONVERT_MY_COMPUTER_NOW");
					break;

				case JobMode.EDIT:
					Text = StringTable.GetString("UIM_TITLE_PROTECTION_SETTINGS");
					m_lDescription.Text = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
					m_ActionButton.Text = StringTable.GetString("UIM_BUTTON_PROTECTION_SETTINGS");
					m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_PROTECTION_SETTINGS");  
					break;

				case JobMode.DELETE:
					Text = StringTable.GetString("TITLE_REMOVE_CONVERSION");
					m_lDescription.Text = StringTable.GetString("UIM_MSG_REMOVE_CONVERSION_DESCRIPTION");
					m_ActionButton.Text = StringTable.GetString("BUTTON_REMOVE");
					m_DialogHelpMenuItem.Text = StringTable.GetString("MENU_REMOVE_CONVERSION");
					break;
                }

                // The shared texts follow; menu items and their context-menu twins get the same
                // string so both places read alike.
                m_tsbCreateNewConversionButton.Text = StringTable.GetString("TOOLBUTTON_ADD");
                m_tsbCreateNewConversionButton.ToolTipText = StringTable.GetString("MSG_DEFINE_NEW_CONVERSION");
                
                NameHeader.Text = StringTable.GetString("COL_NAME");
                ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
                LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
                LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
                NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");

                m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

                m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");

                m_tsbConvertNowButton.Text = StringTable.GetString("BUTTON_RUN_NOW");
                m_tsbConvertNowButton.ToolTipText = StringTable.GetString("BUTTON_RUN_P2V_NOW_TIP");

                m_ConversionNowMenuItem.Text = StringTable.GetString("BUTTON_CONVERT_NOW");
                m_ConvertNowContextMenuItem.Text = StringTable.GetString("BUTTON_CONVERT_NOW");

                m_tsbEditScheduleButton.Text = StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
                m_tsbEditScheduleButton.ToolTipText = StringTable.GetString("UIM_ALT_EDIT_P2V_SCHEDULE");

                m_ChangeScheduleMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                m_ChangeScheduleContextMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");

                m_EditJobMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                m_EditJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");

                m_tsbEditSettingsButton.Text = StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
                m_tsbEditSettingsButton.ToolTipText = StringTable.GetString("UIM_MSG_CONVERSION_SETTINGS_DESCRIPTION");

                m_tsbRemoveConversionButton.Text = StringTable.GetString("TOOLBUTTON_REMOVE");
                m_tsbRemoveConversionButton.ToolTipText = StringTable.GetString("UIM_MSG_REMOVE_P2VJOB_DESCRIPTION");

                m_DeleteJobMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_P2VJOB");
                m_DeleteJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_P2VJOB");

                m_CreateJobMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_P2VJOB");
                m_CreateJobContextMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_P2VJOB");

                m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
                m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");

                m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
				m_RefreshMenuItem.Text = StringTable.GetString("MENU_REFRESH");
                m_ProgressMenuItem.Text = StringTable.GetString("MENU_PROGRESS_AND_PERFORMANCE");

                m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
				m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
			}
			catch
			{
			}
		}

        #region Event handlers

        /// <summary>
        /// Subscribes to Application.Idle before anything that can throw, so the deferred list
        /// refresh works even if the job query fails. Only when the product has not expired and the
        /// agent returns no conversion jobs is m_Timer started, and then only for a Windows agent
        /// or one that does not expose IProtectorAuto4, and only when the user has control access.
        /// A missing permission is reported; any other exception is swallowed by the outer catch.
        /// </summary>
        private void OnP2VMyComputerNowFormLoad(object sender, EventArgs e)
		{
            // For Idle time to update list of p2v jobs
            Application.Idle += OnApplicationIdle;

            try
			{
				if (VProUtils.IsProductExpired(m_Connection) == false)
				{
                    try
                    {
                        List<IP2vSystemInfo> arJobs = m_Connection.GetConversionJobs();
                        // A null result and an empty list are handled alike.
                        if (arJobs == null || arJobs.Count == 0)
                        {
                            // Check if creating default jobs for image only agent
                            bool bImageOnlyAgent = false;
                            IProtectorAuto4 protAuto4 = m_Connection.Protector as IProtectorAuto4;
                            if (protAuto4 != null)
                            {
                                // Any OS type other than Windows marks the agent as image-only,
                                // which skips starting the timer.
                                bImageOnlyAgent = (protAuto4.OSType != ePPI_OSTYPE.PPI_OSTYPE_WINDOWS);
                            }
                            if (!bImageOnlyAgent && UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
                            {
                                m_Timer.Start();
                            }
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                        VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                    }
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// Coalesces update requests. The flag is cleared at once, and Stop followed by Start
        /// restarts the 250 ms countdown of m_timerUpdate. If another change arrives before the
        /// tick, the countdown starts over; three notifications about 100 ms apart give one refresh
        /// roughly 250 ms after the last.
        /// </summary>
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            if (m_bUpdateList)
            {
                m_bUpdateList = false;
                m_timerUpdate.Stop();
                m_timerUpdate.Start();
            }
        }

        /// <summary>
        /// Sorts by the clicked column in its stored direction, then flips that direction for the
        /// next click. For example, two clicks on Destination (index 2) sort it ascending and then
        /// descending, while every other column keeps its own stored direction.
        /// </summary>
        private void OnJobsListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Create the item comparer and initialize its sort column 
            // and sort order, then toggle the sort direction of that column.
            m_P2VJobsListView.ListViewItemSorter = new ConvertOtherJobItemComparer(
                e.Column, this.SortOtherAscending[e.Column]);
            this.SortOtherAscending[e.Column]
                  = !this.SortOtherAscending[e.Column];
        }

        /// <summary>
        /// The bottom button runs the selected jobs in BACKUP_NOW mode and removes them in DELETE
        /// mode. Any exception is shown as its full text.
        /// </summary>
        private void OnActionButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                switch (m_Mode)
                {
                    case JobMode.BACKUP_NOW:
                        m_JobList.ConvertNow();
                        break;

                    case JobMode.EDIT:
                        break;

                    case JobMode.DELETE:
                        m_JobList.RemoveConvertJob();
                        break;
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Edits the selected job. Errors are shown as the full exception text, as in the other
        /// simple handlers.
        /// </summary>
        private void OnJobsListViewDoubleClick(object sender, EventArgs e)
        {
            try
            {
                m_JobList.EditImageJob();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shared by the toolbar button, the Tools menu item and the context menu item.
        /// </summary>
        private void OnConvertNowButtonClick(object sender, System.EventArgs e)
        {
            try
            {
                // Releases any mouse capture the tool strip holds, so the tool strip no longer
                // holds the mouse while the conversion starts.
                m_ToolStrip.Capture = false;
                m_JobList.ConvertNow();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Also wired to the off-screen close button, which is the form's CancelButton, so pressing
        /// Escape ends up here.
        /// </summary>
        private void OnExitMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Checks control access before rescheduling. The list is then flagged so it shows the new
        /// schedule after the next idle cycle.
        /// </summary>
        private void OnChangeScheduleMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                {
                    m_JobList.ChangeConvertSchedule();
                    m_bUpdateList = true;
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Flags the list for a refresh once the edit returns, so changed settings appear after the
        /// next idle cycle.
        /// </summary>
        private void OnEditJobMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                m_JobList.EditImageJob();
                m_bUpdateList = true;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Switches each selected job to the other state through the protector's IProtectorAuto6
        /// interface: disabled jobs are enabled and enabled ones disabled. The locked-or-managed
        /// check is repeated for every job and leaves the whole loop at the first such job, so
        /// selected jobs after it stay unchanged. A failure on one job is reported, and the loop
        /// goes on with the next.
        /// </summary>
        private void OnEnableDisableMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                if (m_P2VJobsListView.SelectedItems.Count > 0)
                {
                    foreach (ConvertOtherJobItem selItem in m_P2VJobsListView.SelectedItems)
                    {
                        // It's possible that this job is being enabled/disabled elsewhere, and we haven't
                        // found out about it yet. So check again now whether the job is locked or managed and don't try to
                        // enable/disable it if it is.
                        if (VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, selItem.ConvertJob))
                            return;

                        try
                        {
                            if (selItem.bEnabled == false)
                            {
                                ((VProAuto.IProtectorAuto6)m_Connection.Protector).EnableConversionJob(selItem.ConvertJob.ID);
                            }
                            else
                            {
                                ((VProAuto.IProtectorAuto6)m_Connection.Protector).DisableConversionJob(selItem.ConvertJob.ID);
                            }
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                        }
                        catch (Exception ex)
                        {
                            // A job that is enabled was being disabled, so the message names
                            // disabling; otherwise it names enabling.
                            Result result;
                            if (selItem != null && selItem.bEnabled)
                                result = new Result("ERR_DISABLING_CONVERSIONJOB");
                            else
                                result = new Result("ERR_ENABLING_CONVERSIONJOB");
                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-job try, such as in the lock check, and
                // reported as a generic editing error.
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_EDITING_CONVERSIONJOB"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void OnDeleteJobMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Removal needs control access; without it nothing is removed.
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                {
                    m_JobList.RemoveConvertJob();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnCreateJobMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the conversion wizard owned by the parent form.
                VProUtils.ShowWizardConvert(m_Connection, ParentForm, null);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Recomputes every command's enabled state and the toggle item's text from the current
        /// selection and m_Mode. The constructor and AgentStatusChanged also call it with null
        /// arguments after clearing the list. Properties is switched off first and turned back on
        /// only for a single selection.
        /// </summary>
        private void m_JobsListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_PropertiesMenuItem.Enabled = false;
            m_PropertiesContextMenuItem.Enabled = false;

            // With nothing selected, every job command is disabled and the toggle item reads
            // Disable.
            if (m_P2VJobsListView.SelectedItems.Count == 0)
            {
                m_ActionButton.Enabled = false;
                m_tsbConvertNowButton.Enabled = false;
                m_ConversionNowMenuItem.Enabled = false;
                m_ConvertNowContextMenuItem.Enabled = false;
                m_tsbEditScheduleButton.Enabled = false;
                m_ChangeScheduleMenuItem.Enabled = false;
                m_ChangeScheduleContextMenuItem.Enabled = false;
                m_EditJobMenuItem.Enabled = false;
                m_EditJobContextMenuItem.Enabled = false;
                m_tsbEditSettingsButton.Enabled = false;
                m_DeleteJobMenuItem.Enabled = false;
                m_DeleteJobContextMenuItem.Enabled = false;
                m_tsbRemoveConversionButton.Enabled = false;
                m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                m_DisableMenuItem.Enabled = false;
                m_DisableContextMenuItem.Enabled = false;
            }
            else
            {
                // Any non-empty selection can be removed.
                m_DeleteJobMenuItem.Enabled = true;
                m_DeleteJobContextMenuItem.Enabled = true;
                m_tsbRemoveConversionButton.Enabled = true;

                // With several jobs selected, schedule and settings edits are disabled. Run Now is
                // allowed only if none of the selected jobs is disabled.
                if (m_P2VJobsListView.SelectedItems.Count > 1)
                {
                    m_tsbEditScheduleButton.Enabled = false;
                    m_ChangeScheduleMenuItem.Enabled = false;
                    m_ChangeScheduleContextMenuItem.Enabled = false;
                    m_EditJobMenuItem.Enabled = false;
                    m_EditJobContextMenuItem.Enabled = false;
                    m_tsbEditSettingsButton.Enabled = false;

                    m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    m_DisableMenuItem.Enabled = false;
                    m_DisableContextMenuItem.Enabled = false;

                    bool bDisabled = false;
                    bool bEnabled = false;
                    bool bRunning = false;

                    // Records whether the selection holds at least one disabled job and at least
                    // one enabled job. Example: two enabled jobs and one disabled job set both
                    // flags, so Run Now and the toggle item both end up disabled.
                    foreach (ConvertOtherJobItem selItem in m_P2VJobsListView.SelectedItems)
                    {
                        if (selItem.bEnabled == false)
                        {
                            bDisabled = true;
                        }
                        else
                        {
                            bEnabled = true;
                        }
                    }

                    if (bRunning)
                    {
                        m_tsbConvertNowButton.Enabled = false;
                    }
                    else
                    {
                        m_tsbConvertNowButton.Enabled = !bDisabled;
                    }

                    // The Tools menu and context menu Run Now items follow the toolbar button.
                    m_ConversionNowMenuItem.Enabled = m_tsbConvertNowButton.Enabled;
                    m_ConvertNowContextMenuItem.Enabled = m_tsbConvertNowButton.Enabled;

                    // In BACKUP_NOW mode the action button follows the same rule as Run Now.
                    if (m_Mode == JobMode.BACKUP_NOW)
                    {
                        m_ActionButton.Enabled = !bDisabled;
                    }

                    // Enable "Disable" / "Enable" only when all selected conversion jobs are either "Enabled" or "Disabled"
                    if (bDisabled && !bEnabled)
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                        m_DisableMenuItem.Enabled = true;
                        m_DisableContextMenuItem.Enabled = true;
                    }
                    else if (!bDisabled && bEnabled)
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                        m_DisableMenuItem.Enabled = true;
                        m_DisableContextMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // With exactly one job selected, the schedule commands are shown and enabled
                    // only when licensing allows backup scheduling; otherwise they are hidden.
                    LicensingAbilities la = new LicensingAbilities(m_Connection);
                    bool bIsBackupSchedulingEnabled = la.IsBackupSchedulingEnabled;
                    m_tsbEditScheduleButton.Enabled = bIsBackupSchedulingEnabled;
                    m_tsbEditScheduleButton.Visible = bIsBackupSchedulingEnabled;
                    m_ChangeScheduleMenuItem.Enabled = bIsBackupSchedulingEnabled;
                    m_ChangeScheduleMenuItem.Visible = bIsBackupSchedulingEnabled;
                    m_ChangeScheduleContextMenuItem.Enabled = bIsBackupSchedulingEnabled;
                    m_ChangeScheduleContextMenuItem.Visible = bIsBackupSchedulingEnabled;

                    m_EditJobMenuItem.Enabled = true;
                    m_EditJobContextMenuItem.Enabled = true;
                    m_tsbEditSettingsButton.Enabled = true;

                    // The toggle item's text matches this job's state, and the toolbar Run Now is
                    // enabled only for an enabled job.
                    ConvertOtherJobItem jobItem = m_P2VJobsListView.SelectedItems[0] as ConvertOtherJobItem;
                    if (jobItem.bEnabled == false)
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_CONVERSION");
                    }
                    else
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_CONVERSION");
                    }

                    m_tsbConvertNowButton.Enabled = jobItem.bEnabled;
                    m_ConversionNowMenuItem.Enabled = m_tsbConvertNowButton.Enabled;
                    m_ConvertNowContextMenuItem.Enabled = m_tsbConvertNowButton.Enabled;

                    // In BACKUP_NOW mode the action button and both Run Now menu items are enabled
                    // even for a disabled job, replacing the values just copied from the toolbar
                    // button; the toolbar button keeps its own value.
                    if (m_Mode == JobMode.BACKUP_NOW)
                    {
                        m_ActionButton.Enabled = true;
                        m_ConversionNowMenuItem.Enabled = true;
                        m_ConvertNowContextMenuItem.Enabled = true;
                    }

                    m_DisableMenuItem.Enabled = true;
                    m_DisableContextMenuItem.Enabled = true;

                    m_PropertiesMenuItem.Enabled = true;
                    m_PropertiesContextMenuItem.Enabled = true;
                }

                // The mode rules run last, so they override what was set above. DELETE enables the
                // action button for any non-empty selection and EDIT only for exactly one job;
                // BACKUP_NOW keeps the earlier value.
                switch (m_Mode)
                {
                    case JobMode.DELETE:
                        m_ActionButton.Enabled = true;
                        break;

                    case JobMode.EDIT:
                        if (m_P2VJobsListView.SelectedItems.Count > 1)
                        {
                            m_ActionButton.Enabled = false;
                        }
                        else
                        {
                            m_ActionButton.Enabled = true;
                        }
                        break;
                }
            }
        }

        private void OnProgressMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Opens the progress dialog for the connected protector; a failure is reported
                // with its message.
                ProtectorUtils.ShowProgressDlg(Handle, m_Connection.Protector, false, false);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_PROGRESS_PERFORMANCE");
                VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        private void OnRefreshMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Also reached through F5, the shortcut of the Refresh menu item.
                m_JobList.RefreshConversionData();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnProgramHelpMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Shows the program help dialog modally, owned by this form.
                DlgUserAssistance dlg = new DlgUserAssistance();
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows properties only for the first selected item; the method returns early on an empty
        /// selection and ignores an item that is not a ConvertOtherJobItem.
        /// </summary>
        private void OnPropertiesMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                if (m_P2VJobsListView.SelectedItems.Count <= 0)
                    return;

                ConvertOtherJobItem selectedItem = m_P2VJobsListView.SelectedItems[0] as ConvertOtherJobItem;
                if (selectedItem != null)
                {
                    DlgBackupProperties dlg = new DlgBackupProperties(m_Connection, selectedItem.ConvertJob);
                    dlg.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs when the agent connection changes. When connected, the agent's status description
        /// and progress are shown. A COMException while reading the status counts as a lost
        /// connection, and any other exception shows an error with progress -1. The disconnected
        /// path empties the list and disables commands as the constructor does; the create commands
        /// come back on only through StartStatus.
        /// </summary>
        protected override void AgentStatusChanged(bool bConnected)
        {
            bool bNotConnected = !bConnected;

            if (bConnected)
            {
                try
                {
                    AgentStatus status = (AgentStatus)m_Connection.Protector.Status;
                    ShowStatus(status.Description, status.Progress);
                }
                catch (COMException)
                {
                    bNotConnected = true;
                }
                catch (Exception ex)
                {
                    ShowStatus(StringTable.Format("STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false)), -1);
                }
            }

            if (bNotConnected)
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);

                m_P2VJobsListView.Items.Clear();

                m_JobsListView_SelectedIndexChanged(null, null);

                m_tsbCreateNewConversionButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the status on one line by replacing each CRLF pair with a space; description must
        /// not be null, because Replace is called on it.
        /// </summary>
        private void ShowStatus(string description, int progress)
        {
            description = description.Replace("\r\n", " ");

            // Progress -1, used above for errors, and 0 leave the percent panel blank. Any other
            // value, such as 45, is formatted through the PROGRESS_PERCENT string.
            if (progress == -1)
            {
                m_statusBarPanelMain.Text = description;
                m_statusBarPanelProgress.Text = string.Empty;
            }
            else
            {
                m_statusBarPanelMain.Text = description;

                if (progress == 0)
                {
                    m_statusBarPanelProgress.Text = string.Empty;
                }
                else
                {
                    m_statusBarPanelProgress.Text = StringTable.Format("PROGRESS_PERCENT", progress);
                }
            }
        }

        /// <summary>
        /// Turns on the three create commands; it is passed to JobList as a callback and called by
        /// the constructor when a protector is present.
        /// </summary>
        private void StartStatus()
        {
            m_tsbCreateNewConversionButton.Enabled = true;
            m_CreateJobMenuItem.Enabled = true;
            m_CreateJobContextMenuItem.Enabled = true;
        }

        /// <summary>
        /// Only sets the flag; the refresh itself waits for the idle handler and the update timer.
        /// </summary>
        protected override void ImageJobsChanged()
        {
            m_bUpdateList = true;
        }

        /// <summary>
        /// Handled like a job change, through the same deferred refresh.
        /// </summary>
        protected override void VolumesChanged()
        {
            m_bUpdateList = true;
        }

        /// <summary>
        /// Stops m_Timer, so each start on load gives at most one tick.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            m_Timer.Stop();
        }

        #endregion

        /// <summary>
        /// Changes the tooltip only when the pointer moves onto a different row, clearing the old
        /// text before setting the new. Leaving all rows stores the negative index and clears the
        /// tip, so moving back onto the same row shows it again.
        /// </summary>
        private void JobsListView_MouseMove(object sender, MouseEventArgs e)
        {
            ItemHitTestEventArgs hitInfo = UIMainUtils.GetItemUnderMouse(m_P2VJobsListView, e);

            if (hitInfo.Item >= 0)
            {
                if (hitInfo.Item != m_iLastToolTipItem)
                {
                    if (hitInfo.Item != m_iLastToolTipItem)
                    {
                        ShowToolTip(null);

                        m_iLastToolTipItem = hitInfo.Item;

                        ShowToolTip(hitInfo);
                    }
                }
            }
            else
            {
                m_iLastToolTipItem = hitInfo.Item;

                ShowToolTip(null);
            }
        }

        /// <summary>
        /// A null argument clears the tooltip; otherwise the hovered row's own ToolTipText is
        /// shown, and a negative index changes nothing.
        /// </summary>
        private void ShowToolTip(ItemHitTestEventArgs e)
        {
            if (e != null)
            {
                int item = e.Item;
                if (item >= 0)
                {
                    ListViewItem listItem = m_P2VJobsListView.Items[item];

                    m_toolTip.SetToolTip(m_P2VJobsListView, listItem.ToolTipText);
                }
            }
            else
            {
                m_toolTip.SetToolTip(m_P2VJobsListView, string.Empty);
            }
        }

        /// <summary>
        /// Stops itself so each restart produces one update. It also clears any flag set since the
        /// restart, because this update covers that change too.
        /// </summary>
        private void Update_Tick(object sender, EventArgs e)
        {
            m_timerUpdate.Stop();
            m_bUpdateList = false;
            m_JobList.UpdateConversionItems();
        }

        /// <summary>
        /// F1 shows the same help topic that ContextHelpTopicID returns.
        /// </summary>
        private void OnDialogHelpMenuItemClick(object sender, EventArgs e)
        {
            HelpProvider.DisplayHelp("VirtualConversion.htm");
        }

        public override string ContextHelpTopicID
        {
            get
            {
                return "VirtualConversion.htm";
            }
        }

        /// <summary>
        /// Applies the drop-down direction again on every top-level menu click, so the menus follow
        /// the value SetHandedness gives at that moment.
        /// </summary>
        private void m_baseMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            SetHandednessForMenus();
        }

        private void SetHandednessForMenus()
        {
            // All four top-level menus open in the same direction.
            ToolStripDropDownDirection ddd = VProUtils.SetHandedness();
            m_FileMenu.DropDownDirection = ddd;
            m_ViewMenu.DropDownDirection = ddd;
            m_ToolsMenu.DropDownDirection = ddd;
            m_HelpMenu.DropDownDirection = ddd;
        }

        /// <summary>
        /// Application.Idle is a static event, so without this the closed form would stay
        /// referenced and keep receiving idle calls.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.Idle -= OnApplicationIdle;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Disposes the designer container, which holds both timers and the tooltip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Columns are Name, Drives, Destination, Last Run and Next Run in that order; these
        /// indexes are what the comparer and SortOtherAscending use.
        /// </summary>
        private System.Windows.Forms.ListView m_P2VJobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.ColumnHeader LastRunHeader;
        private System.Windows.Forms.ColumnHeader NextRunHeader;
        private UI.Controls.PelvetroContextMenuStrip m_JobsListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ConvertNowContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EditJobContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem1;
        private System.Windows.Forms.ToolStripMenuItem m_CreateJobContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteJobContextMenuItem;
        /// <summary>
        /// Placed at -1000,-1000 so it cannot be seen; as the CancelButton it makes Escape close
        /// the dialog through OnExitMenuItemClick.
        /// </summary>
        private System.Windows.Forms.Button m_HiddenCloseButton;
        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.ToolStripSeparator menuItem8;
        private System.Windows.Forms.ToolStripMenuItem m_ProgressMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem m_RefreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CreateJobMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem4;
        private System.Windows.Forms.ToolStripMenuItem m_EditJobMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteJobMenuItem;
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelMain;
        /// <summary>
        /// No interval is set, so it uses the WinForms default of 100 ms; its only tick handler
        /// stops it.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ConversionNowMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem2;
        /// <summary>
        /// The form's AcceptButton. The designer creates it hidden, and its text comes from the
        /// mode in LoadStrings.
        /// </summary>
        private UI.Controls.SymButton m_ActionButton;
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbConvertNowButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tsbCreateNewConversionButton;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveConversionButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_tsbEditScheduleButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditSettingsButton;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesMenuItem;
        private System.Windows.Forms.ToolTip m_toolTip;
        /// <summary>
        /// Interval 250 ms; it is restarted by OnApplicationIdle and handled by Update_Tick.
        /// </summary>
        private System.Windows.Forms.Timer m_timerUpdate;
        private System.Windows.Forms.ToolStripSeparator menuItem3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem m_DisableMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem6;
        private System.Windows.Forms.ToolStripMenuItem m_DisableContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem9;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesContextMenuItem;

        /// <summary>
        /// Builds the controls, layout and event wiring. Several controls share one handler: the
        /// toolbar, Tools menu and context menu entries for Run Now, create, remove, schedule and
        /// settings each reach the same method. LoadStrings later replaces the designer texts of
        /// most controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgP2VMyComputerNow));
            this.menuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ProgressMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RefreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CreateJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_EditJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_statusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ChangeScheduleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ConvertNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_JobsListViewContextMenu = new UI.Controls.PelvetroContextMenuStrip();
            this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CreateJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeleteJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ChangeScheduleContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_P2VJobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new UI.Controls.MenuStatusStrip();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ConversionNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ActionButton = new UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbConvertNowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCreateNewConversionButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveConversionButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbEditScheduleButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).BeginInit();
            this.m_baseMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_ActionButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 266);
            this.BaseButtonBar.Size = new System.Drawing.Size(832, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_P2VJobsListView);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(832, 242);
            // 
            // menuItem8
            // 
            this.menuItem8.Name = "menuItem8";
            this.menuItem8.Size = new System.Drawing.Size(203, 6);
            // 
            // m_ProgressMenuItem
            // 
            this.m_ProgressMenuItem.Name = "m_ProgressMenuItem";
            this.m_ProgressMenuItem.Size = new System.Drawing.Size(206, 22);
            this.m_ProgressMenuItem.Text = "*Progress and Performance";
            this.m_ProgressMenuItem.Click += new System.EventHandler(this.OnProgressMenuItemClick);
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ProgressMenuItem,
            this.menuItem8,
            this.m_RefreshMenuItem});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
            // 
            // m_RefreshMenuItem
            // 
            this.m_RefreshMenuItem.Name = "m_RefreshMenuItem";
            this.m_RefreshMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.m_RefreshMenuItem.Size = new System.Drawing.Size(206, 22);
            this.m_RefreshMenuItem.Text = "*Refresh";
            this.m_RefreshMenuItem.Click += new System.EventHandler(this.OnRefreshMenuItemClick);
            // 
            // m_ProgramHelpMenuItem
            // 
            this.m_ProgramHelpMenuItem.Name = "m_ProgramHelpMenuItem";
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.OnProgramHelpMenuItemClick);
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
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.OnDialogHelpMenuItemClick);
            // 
            // m_CreateJobMenuItem
            // 
            this.m_CreateJobMenuItem.Name = "m_CreateJobMenuItem";
            this.m_CreateJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_CreateJobMenuItem.Text = "*&Define New P2V Job";
            this.m_CreateJobMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(184, 6);
            // 
            // m_EditJobMenuItem
            // 
            this.m_EditJobMenuItem.Name = "m_EditJobMenuItem";
            this.m_EditJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_EditJobMenuItem.Text = "*Edit S&ettings";
            this.m_EditJobMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(184, 6);
            // 
            // m_DeleteJobMenuItem
            // 
            this.m_DeleteJobMenuItem.Name = "m_DeleteJobMenuItem";
            this.m_DeleteJobMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteJobMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_DeleteJobMenuItem.Text = "*&Remove P2V Job";
            this.m_DeleteJobMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // m_statusBarPanelProgress
            // 
            this.m_statusBarPanelProgress.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_statusBarPanelProgress.Name = "m_statusBarPanelProgress";
            // 
            // m_HiddenCloseButton
            // 
            this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_HiddenCloseButton.Location = new System.Drawing.Point(-1000, -1000);
            this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
            this.m_HiddenCloseButton.Size = new System.Drawing.Size(89, 37);
            this.m_HiddenCloseButton.TabIndex = 21;
            this.m_HiddenCloseButton.TabStop = false;
            this.m_HiddenCloseButton.Text = "*Close";
            this.m_HiddenCloseButton.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // m_statusBarPanelMain
            // 
            this.m_statusBarPanelMain.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.m_statusBarPanelMain.Name = "m_statusBarPanelMain";
            this.m_statusBarPanelMain.Width = 715;
            // 
            // m_Timer
            // 
            this.m_Timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // m_ChangeScheduleMenuItem
            // 
            this.m_ChangeScheduleMenuItem.Name = "m_ChangeScheduleMenuItem";
            this.m_ChangeScheduleMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_ChangeScheduleMenuItem.Text = "*Edit &Schedule";
            this.m_ChangeScheduleMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_ConvertNowContextMenuItem
            // 
            this.m_ConvertNowContextMenuItem.Text = "*Run Conversion Now";
            this.m_ConvertNowContextMenuItem.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // m_JobsListViewContextMenu
            // 
            this.m_JobsListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ConvertNowContextMenuItem,
            this.menuItem3,
            this.m_CreateJobContextMenuItem,
            this.m_DeleteJobContextMenuItem,
            this.menuItem1,
            this.m_ChangeScheduleContextMenuItem,
            this.m_EditJobContextMenuItem,
            this.menuItem6,
            this.m_DisableContextMenuItem,
            this.menuItem9,
            this.m_PropertiesContextMenuItem});
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "-";
            // 
            // m_CreateJobContextMenuItem
            // 
            this.m_CreateJobContextMenuItem.Text = "*Create New P2V Job";
            this.m_CreateJobContextMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_DeleteJobContextMenuItem
            // 
            this.m_DeleteJobContextMenuItem.Text = "*Delete";
            this.m_DeleteJobContextMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "-";
            // 
            // m_ChangeScheduleContextMenuItem
            // 
            this.m_ChangeScheduleContextMenuItem.Text = "*Schedule";
            this.m_ChangeScheduleContextMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_EditJobContextMenuItem
            // 
            this.m_EditJobContextMenuItem.Text = "*Modify";
            this.m_EditJobContextMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // m_DisableContextMenuItem
            // 
            this.m_DisableContextMenuItem.Text = "*Disable Conversion";
            this.m_DisableContextMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // m_PropertiesContextMenuItem
            // 
            this.m_PropertiesContextMenuItem.Text = "*Properties";
            this.m_PropertiesContextMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 149;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(8, 49);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(816, 16);
            this.m_lDescription.TabIndex = 20;
            this.m_lDescription.Text = "*Select conversion jobs from the list, and then select one of the options above.";
            // 
            // m_P2VJobsListView
            // 
            this.m_P2VJobsListView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_P2VJobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader});
            this.m_P2VJobsListView.ContextMenuStrip = this.m_JobsListViewContextMenu;
            this.m_P2VJobsListView.FullRowSelect = true;
            this.m_P2VJobsListView.GridLines = true;
            this.m_P2VJobsListView.HideSelection = false;
            this.m_P2VJobsListView.Location = new System.Drawing.Point(8, 65);
            this.m_P2VJobsListView.Name = "m_P2VJobsListView";
            this.m_P2VJobsListView.Size = new System.Drawing.Size(814, 166);
            this.m_P2VJobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_P2VJobsListView.TabIndex = 22;
            this.m_P2VJobsListView.UseCompatibleStateImageBehavior = false;
            this.m_P2VJobsListView.View = System.Windows.Forms.View.Details;
            this.m_P2VJobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
            this.m_P2VJobsListView.DoubleClick += new System.EventHandler(this.OnJobsListViewDoubleClick);
            this.m_P2VJobsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnJobsListViewColumnClick);
            this.m_P2VJobsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.JobsListView_MouseMove);
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LocationHeader
            // 
            this.LocationHeader.Text = "*Destination";
            this.LocationHeader.Width = 158;
            // 
            // LastRunHeader
            // 
            this.LastRunHeader.Text = "*Last Run";
            this.LastRunHeader.Width = 196;
            // 
            // m_ExitMenuItem
            // 
            this.m_ExitMenuItem.Name = "m_ExitMenuItem";
            this.m_ExitMenuItem.Size = new System.Drawing.Size(98, 22);
            this.m_ExitMenuItem.Text = "*Exit";
            this.m_ExitMenuItem.Click += new System.EventHandler(this.OnExitMenuItemClick);
            // 
            // m_FileMenu
            // 
            this.m_FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ExitMenuItem});
            this.m_FileMenu.Name = "m_FileMenu";
            this.m_FileMenu.Size = new System.Drawing.Size(39, 20);
            this.m_FileMenu.Text = "*File";
            // 
            // m_baseMenu
            // 
            this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
            this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_baseMenu.HideItemsDirection = UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Right;
            this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_FileMenu,
            this.m_ViewMenu,
            this.m_ToolsMenu,
            this.m_HelpMenu});
            this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
            this.m_baseMenu.Name = "m_baseMenu";
            this.m_baseMenu.Size = new System.Drawing.Size(832, 24);
            this.m_baseMenu.TabIndex = 101;
            this.m_baseMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_baseMenu_ItemClicked);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ConversionNowMenuItem,
            this.menuItem2,
            this.m_CreateJobMenuItem,
            this.m_DeleteJobMenuItem,
            this.menuItem4,
            this.m_ChangeScheduleMenuItem,
            this.m_EditJobMenuItem,
            this.toolStripSeparator3,
            this.m_DisableMenuItem,
            this.menuItem5,
            this.m_PropertiesMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_ConversionNowMenuItem
            // 
            this.m_ConversionNowMenuItem.Name = "m_ConversionNowMenuItem";
            this.m_ConversionNowMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_ConversionNowMenuItem.Text = "*Run &Now";
            this.m_ConversionNowMenuItem.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(184, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(184, 6);
            // 
            // m_DisableMenuItem
            // 
            this.m_DisableMenuItem.Name = "m_DisableMenuItem";
            this.m_DisableMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_DisableMenuItem.Text = "*Disable Conversion";
            this.m_DisableMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // m_PropertiesMenuItem
            // 
            this.m_PropertiesMenuItem.Name = "m_PropertiesMenuItem";
            this.m_PropertiesMenuItem.Size = new System.Drawing.Size(187, 22);
            this.m_PropertiesMenuItem.Text = "*Properties";
            this.m_PropertiesMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // m_ActionButton
            // 
            this.m_ActionButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_ActionButton, true);
            this.m_ActionButton.Location = new System.Drawing.Point(687, 10);
            this.m_ActionButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_ActionButton.Name = "m_ActionButton";
            this.m_ActionButton.Size = new System.Drawing.Size(142, 23);
            this.m_ActionButton.TabIndex = 0;
            this.m_ActionButton.Text = "*P2V Now";
            this.m_ActionButton.UseVisualStyleBackColor = false;
            this.m_ActionButton.Visible = false;
            this.m_ActionButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbConvertNowButton,
            this.toolStripSeparator1,
            this.m_tsbCreateNewConversionButton,
            this.m_tsbRemoveConversionButton,
            this.toolStripSeparator2,
            this.m_tsbEditScheduleButton,
            this.m_tsbEditSettingsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(832, 25);
            this.m_ToolStrip.TabIndex = 24;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbConvertNowButton
            // 
            this.m_tsbConvertNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbConvertNowButton.Name = "m_tsbConvertNowButton";
            this.m_tsbConvertNowButton.Size = new System.Drawing.Size(60, 22);
            this.m_tsbConvertNowButton.Text = "*Run Now";
            this.m_tsbConvertNowButton.Click += new System.EventHandler(this.OnConvertNowButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbCreateNewConversionButton
            // 
            this.m_tsbCreateNewConversionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCreateNewConversionButton.Name = "m_tsbCreateNewConversionButton";
            this.m_tsbCreateNewConversionButton.Size = new System.Drawing.Size(72, 22);
            this.m_tsbCreateNewConversionButton.Text = "*Define New";
            this.m_tsbCreateNewConversionButton.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_tsbRemoveConversionButton
            // 
            this.m_tsbRemoveConversionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveConversionButton.Name = "m_tsbRemoveConversionButton";
            this.m_tsbRemoveConversionButton.Size = new System.Drawing.Size(56, 22);
            this.m_tsbRemoveConversionButton.Text = "*Remove";
            this.m_tsbRemoveConversionButton.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbEditScheduleButton
            // 
            this.m_tsbEditScheduleButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditScheduleButton.Name = "m_tsbEditScheduleButton";
            this.m_tsbEditScheduleButton.Size = new System.Drawing.Size(100, 22);
            this.m_tsbEditScheduleButton.Text = "*Change Schedule";
            this.m_tsbEditScheduleButton.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_tsbEditSettingsButton
            // 
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(77, 22);
            this.m_tsbEditSettingsButton.Text = "*Edit Settings";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_timerUpdate
            // 
            this.m_timerUpdate.Interval = 250;
            this.m_timerUpdate.Tick += new System.EventHandler(this.Update_Tick);
            // 
            // DlgP2VMyComputerNow
            // 
            this.AcceptButton = this.m_ActionButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(832, 306);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 250);
            this.Name = "DlgP2VMyComputerNow";
            this.Text = "*Run or Manage Conversions";
            this.Load += new System.EventHandler(this.OnP2VMyComputerNowFormLoad);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).EndInit();
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
