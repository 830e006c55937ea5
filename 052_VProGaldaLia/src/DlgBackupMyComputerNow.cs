/*
 * Shows the backup jobs of one connection in a list and lets the user run, create, edit, schedule,
 * enable or disable, preview or remove them, with one of three modes fixed at construction. The
 * constructor hands the list view to a JobList helper that fills the rows and carries out the job
 * actions, so the handlers here mostly gate and forward. Each selection change recomputes the
 * Enabled, Visible and Text state of the parallel Tools menu, context menu and toolbar items. Job
 * and volume change notifications only set m_bUpdateList; Application.Idle, hooked on Load and
 * unhooked on close, turns that flag or a row count mismatch into a restart of the 250 ms update
 * timer, whose tick rebuilds the list. A second, one-shot timer started at load opens the initial
 * protection dialog when the connection reports no jobs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using VPro.GaldaLia.Resources;
using UI.Forms;
using System.Windows.Forms.VisualStyles;
using System.Linq;

namespace VPro.GaldaLia
{
    public partial class DlgBackupMyComputerNow : VProDialog
    {
        #region Enum JobMode

        /// <summary>
        /// Chooses the title, description and action button text in LoadStrings, what the action
        /// button does in OnActionButtonClick, and the final enable rule for that button in the
        /// selection handler.
        /// </summary>
        public enum JobMode
        {
            /// <summary>
            /// The action button runs BackupNow on the selection and is enabled only while every
            /// selected job is enabled.
            /// </summary>
            BACKUP_NOW,
            /// <summary>
            /// The action button opens the settings of the selected job and is enabled only with
            /// exactly one row selected.
            /// </summary>
            EDIT,
            /// <summary>
            /// The action button removes the selected jobs; it is enabled for any non-empty
            /// selection, because the empty-selection branch returns before the final mode switch.
            /// </summary>
            DELETE
        }
        #endregion

        /// <summary>
        /// Set once in the constructor and read by LoadStrings, OnActionButtonClick and the
        /// selection handler; nothing here changes it afterwards.
        /// </summary>
        private JobMode         m_Mode;             // What mode is this dialog in - Backup Now, Edit Job, Delete Job

        /// <summary>
        /// One entry per list column, each starting true. A column click builds the comparer with
        /// the stored direction and then flips it, so repeated clicks on column 2 sort ascending,
        /// descending, ascending. Entry 0 is not touched by the constructor's default name sort, so
        /// the first click on Name also asks for ascending order.
        /// </summary>
        private bool[]          SortOtherAscending; // Tells whether to sort ascending or descending
 
          // Misc Controls and Structures
        private JobList         m_JobList;          // JobList object to utility to make our jobs do something or 
        /// <summary>
        /// Written by ImageJobsChanged and VolumesChanged, read and cleared by OnApplicationIdle,
        /// and cleared again by the update timer tick, so a pending refresh is carried from the
        /// notification to the UI thread's idle pass.
        /// </summary>
        private bool            m_bUpdateList;      // Set to true when the job list should be updated at
        /// <summary>
        /// Index of the row the tooltip was last set for; a negative value means the mouse is over
        /// no row. It lets mouse moves within one row skip resetting the tooltip.
        /// </summary>
        private int             m_iLastToolTipItem = -1;

        // Constructor to use for Backup Now
        public DlgBackupMyComputerNow(VProConnection vProConn, JobMode mode)
            : this(vProConn, mode, null)
        {
        }

        /// <summary>
        /// Display the UI to allow the user to backup, edit, or delete a list of selected backups
        /// </summary>
        /// <param name="mode">JobMode - BACKUP_NOW, EDIT, or DELETE</param>
        /// <param name="alSelectedJobItems">A list of setting objects of type OtherguiItem which contain the job to back up, edit, or delete</param>
        public DlgBackupMyComputerNow(VProConnection vProConn, JobMode mode, ArrayList alSelectedJobItems)
            : base(vProConn)
        {
            // The designer controls must exist before anything below touches them, and the menu
            // drop-down direction is applied before the first menu is opened.
            InitializeComponent();
            SetHandednessForMenus();
            m_Mode = mode;

            // The helper gets this dialog, the connection and the list view; it fills the rows and
            // performs backup, edit, schedule, offsite, remove and refresh on the selection, while
            // the dialog only decides what is enabled.
            m_JobList = new JobList(
                this,
                m_Connection,
                m_JobsListView);

            // Routes the helper's own selection notification to the same handler the designer
            // wires to the list view, so command states are recomputed whichever side reports the
            // change.
            m_JobList.selectedIndexChanged += OnJobsListViewSelectedIndexChanged;

            // Point the delegates to local functions
            m_JobList.startStatus = StartStatus;
            // Both delegates let the helper re-enable job creation and write to the status bar
            // through the dialog's methods.
            m_JobList.showStatus = ShowStatus;

            // Handle the list view stuff
            SortOtherAscending = new bool[m_JobsListView.Columns.Count];
            // The array length equals the designer's column count, six here, so a ColumnClick
            // index always falls inside it.
            for (int j = 0; j < m_JobsListView.Columns.Count; ++j)
                SortOtherAscending[j] = true;

            // By default, the job's list is sorted by name
            m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(0, true);

            // Set the icons
            m_JobsListView.SmallImageList = ImageService.PrimaryImageList16;
            // The list view and the tool strip share one image list, so the indexes returned by
            // GetImageIndex below refer to the same images that the rows use.
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbBackupNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
            m_tsbCreateNewBackupButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveBackupButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_REMOVE_PROTECT);
            m_tsbEditScheduleButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_CURRENTLOG);
            m_tsbEditSettingsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);
            m_tsbEditOffsiteButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.OFFSITE_ICON);

            // The wait cursor covers the synchronous initial fill of the list from the connection.
            Cursor = Cursors.WaitCursor;

            // The two-argument constructor passes null for the selected items; whatever is passed
            // goes straight to the helper.
            m_JobList.AddItemsToLists(alSelectedJobItems);

            Cursor = Cursors.Default;

            // A null Protector is treated as no connection: the rows are cleared, the per-job
            // commands are disabled through the selection handler and creation is turned off in
            // all three places. With a protector, StartStatus turns creation on and the status
            // reads ready with progress 0, which leaves the progress panel blank.
            if (m_Connection.Protector != null)
            {
                StartStatus();
                ShowStatus(StringTable.GetString("UIM_STATUS_READY"), 0);
            }
            else
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);
                m_JobsListView.Items.Clear();
                // Null sender and arguments are enough because the handler reads neither; with the
                // list emptied it takes the zero-selection branch and disables every per-job
                // command.
                OnJobsListViewSelectedIndexChanged(null, null);
                m_tsbCreateNewBackupButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;

            }
        }

        #region Localization

        /// <summary>
        /// All localized text for this dialog is set in LoadStrings, so this override only forwards
        /// to it.
        /// </summary>
        public override void LocalizeText()
        {
            LoadStrings();
        }

        /// <summary>
        /// Load all string resources for localization
        /// </summary>
        private void LoadStrings()
        {
            // An exception from any lookup ends the assignments at that point; controls not yet
            // reached keep their designer text, which starts with an asterisk.
            try
            {
                // Text for main labels
                switch (m_Mode)
                {
                    // Backup mode: dialog title, description label, action button and dialog help
                    // item all use the backup-now strings.
                    case JobMode.BACKUP_NOW:
                        Text = StringTable.GetString("UIM_TITLE_BACKUP_MY_COMPUTER_NOW");
                        m_lDescription.Text = StringTable.GetString("UIM_MSG_BACKUP_NOW_DESCRIPTION");
                        m_ActionButton.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
                        m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_BACKUP_MY_COMPUTER_NOW");
                        break;
                    // Edit mode uses the protection settings strings for the same four controls.
                    case JobMode.EDIT:
                        Text = StringTable.GetString("UIM_TITLE_PROTECTION_SETTINGS");
                        m_lDescription.Text = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
                        m_ActionButton.Text = StringTable.GetString("UIM_BUTTON_PROTECTION_SETTINGS");
                        m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_PROTECTION_SETTINGS");
                        break;
                    // Delete mode uses the remove protection strings; with any other value the
                    // four controls keep their designer text.
                    case JobMode.DELETE:
                        Text = StringTable.GetString("TITLE_REMOVE_PROTECTION");
                        m_lDescription.Text = StringTable.GetString("UIM_MSG_REMOVE_PROTECTION_DESCRIPTION");
                        m_ActionButton.Text = StringTable.GetString("BUTTON_REMOVE");
                        m_DialogHelpMenuItem.Text = StringTable.GetString("MENU_REMOVE_PROTECTION");
                        break;
                }
                // Everything from here on is set the same way in every mode, including tooltip
                // text for the toolbar buttons.
                m_tsbCreateNewBackupButton.Text = StringTable.GetString("TOOLBUTTON_ADD");
                m_tsbCreateNewBackupButton.ToolTipText = StringTable.GetString("MSG_DEFINE_NEW_BACKUP");

                // Column Headers
                NameHeader.Text = StringTable.GetString("COL_NAME");
                ContentsHeader.Text = StringTable.GetString("COL_DRIVES");
                LocationHeader.Text = StringTable.GetString("COL_DESTINATION");
                LastRunHeader.Text = StringTable.GetString("COL_LAST_RUN");
                NextRunHeader.Text = StringTable.GetString("COL_NEXT_RUN");
                OffsiteHeader.Text = StringTable.GetString("COL_OFFSITE");
                // Backup menu
                m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

                // Tools Menu
                m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
                m_tsbBackupNowButton.Text = StringTable.GetString("BUTTON_RUN_NOW");
                m_tsbBackupNowButton.ToolTipText = StringTable.GetString("BUTTON_RUN_NOW_TIP");

                // The Tools menu and the context menu show the same text for each command, except
                // Run with Options, which uses a different key for each menu.
                m_BackupNowMenuItem.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
                m_BackupNowContextMenuItem.Text = StringTable.GetString("BUTTON_BACKUP_NOW");
                m_RunWithOptionsMenuItem.Text = StringTable.GetString("ADV_MENU_RUN_BACKUP_WITH_OPTIONS");
                m_RunWithOptionsContextMenuItem.Text = StringTable.GetString("MENU_RUN_BACKUP_WITH_OPTIONS");
                m_tsbEditScheduleButton.Text = StringTable.GetString("TOOLBUTTON_EDITSCHEDULE");
                m_tsbEditScheduleButton.ToolTipText = StringTable.GetString("UIM_ALT_EDIT_SCHEDULE");
                m_ChangeScheduleMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                m_ChangeScheduleContextMenuItem.Text = StringTable.GetString("UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU");
                m_EditJobMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                m_EditJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
                m_tsbEditSettingsButton.Text = StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
                m_tsbEditSettingsButton.ToolTipText = StringTable.GetString("UIM_MSG_PROTECTION_SETTINGS_DESCRIPTION");
                m_EditOffsiteMenuItem.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
                m_EditOffsiteContextMenuItem.Text = StringTable.GetString("MENU_MODIFY_OFFSITE");
                m_tsbEditOffsiteButton.Text = StringTable.GetString("BUTTON_MODIFY_OFFSITE");
                m_tsbEditOffsiteButton.ToolTipText = StringTable.GetString("MSG_MODIFY_OFFSITE_DESCRIPTION");
                m_tsbRemoveBackupButton.Text = StringTable.GetString("TOOLBUTTON_REMOVE");
                m_tsbRemoveBackupButton.ToolTipText = StringTable.GetString("UIM_MSG_REMOVE_BACKUP_DESCRIPTION");
                m_DeleteJobMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                m_DeleteJobContextMenuItem.Text = StringTable.GetString("UIM_MENU_REMOVE_BACKUP");
                m_CreateJobMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                m_CreateJobContextMenuItem.Text = StringTable.GetString("BUTTON_CREATE_NEW_BACKUP");
                m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
                m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");

                // View Menu
                m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
                m_RefreshMenuItem.Text = StringTable.GetString("MENU_REFRESH");
                m_ProgressMenuItem.Text = StringTable.GetString("MENU_PROGRESS_AND_PERFORMANCE");

                // Help Menu
                m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
                m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");

                // The ellipsis is appended in code to the looked-up preview text for both menu
                // items.
                m_PreviewMenuItem.Text = StringTable.GetString("UIM_BTN_PREVIEW") + "...";
                m_PreviewContextMenuItem.Text = StringTable.GetString("UIM_BTN_PREVIEW") + "...";
            }
            catch (System.Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// Load handler: hooks the idle refresh path and, when the product is not expired and there
        /// are no jobs yet, schedules the initial protection dialog.
        /// </summary>
        private void OnBackupMyComputerNowLoad(object sender, EventArgs e)
        {
            // We need to hook into the application's Idle event because the JobList is initailly populated
            // from the ImageJobsChanged event, which comes from the background progress thread. By hooking
            // into the Idle event we can guarantee that we will pickup any new jobs.
            Application.Idle += OnApplicationIdle;

            try
            {
                // An expired product skips the whole check, so no initial protection dialog is
                // offered.
                if (VProUtils.IsProductExpired(m_Connection) == false)
                {
                    try
                    {
                        // Reading the job list can throw UnauthorizedAccessException, which is
                        // shown as a permissions error instead of reaching the outer catch.
                        VProObj.ImageJob[] jobs = m_Connection.Jobs;
                        //Check if there is any existing backup jobs before we start up Create New Job Dialog
                        if (jobs == null || jobs.Length == 0)
                        {
                            // The OS type is read only when the protector supports
                            // IProtectorAuto4; otherwise the target is treated as Windows.
                            bool isNonWindowsOs = false;
                            VProAuto.IProtectorAuto4 protectorAuto = m_Connection.Protector as VProAuto.IProtectorAuto4;
                            if (protectorAuto != null)
                            {
                                isNonWindowsOs = !(protectorAuto.OSType == VProAuto.ePPI_OSTYPE.eppiosWINDOWS);
                            }
                            // The dialog is opened from the timer rather than here, so it appears
                            // after this form has loaded; m_Timer keeps the WinForms default
                            // interval because the designer sets none.
                            if (isNonWindowsOs == false && UIMainUtils.CheckControlAccess(m_Connection, this, false, false) == true)
                            {
                                // start the timer to now show Start Protect dialog
                                m_Timer.Start();
                            }
                        }
                    }
                    catch (UnauthorizedAccessException ex)
                    {
                        VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_MSG_NO_PERMISSIONS"), ex.Message, VProUtils.MessageFlags.Error);
                    }


                }
            }
            catch
            {
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Application.Idle is a static event, so without this removal the closed form would
            // stay referenced and keep receiving idle calls.
            Application.Idle -= OnApplicationIdle;
            base.OnFormClosed(e);
        }

        // Start the update timer when the job list needs to be refreshed
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            try
            {
                // A refresh is scheduled when the flag is set or when the row count differs from
                // the connection's job count. Example: three rows shown and four jobs reported
                // starts the timer even if no notification came.
                if (m_bUpdateList ||
                    (m_JobsListView != null && m_Connection != null && m_JobsListView.Items != null && m_Connection.Jobs != null &&
                     m_JobsListView.Items.Count != m_Connection.Jobs.Length))
                {
                    // Stop followed by Start resets the 250 ms countdown, so a run of idle passes
                    // ends in one UpdateItems call 250 ms after the last of them.
                    m_bUpdateList = false;
                    m_timerUpdate.Stop();
                    m_timerUpdate.Start();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // This timer fires AFTER the dialog is loaded and Create/Start Protection should display after
        private void OnTimerTick(object sender, EventArgs e)
        {
            // The timer is stopped first so the initial protection dialog is shown once per start.
            try
            {
                //Stop the timer
                m_Timer.Stop();
                // The dialog gets an empty list and is modal to this form; the cursor is reset
                // because the load may have left a wait cursor.
                Form dlg = new DlgAddInitialProtection(m_Connection, new ArrayList());
                dlg.ShowInTaskbar = false;
                Cursor = Cursors.Default;
                dlg.ShowDialog(this);
                // Only an OK result rebuilds the rows, so cancelling leaves the list as it was.
                if (dlg.DialogResult == DialogResult.OK && m_JobList != null)
                {
                    m_JobList.UpdateItems();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        #region ListView Events

          // Support sorting the list by column
        private void OnJobsListViewColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // The comparer is built with the stored direction before it is flipped, so the
                // stored value always holds the direction of the next click.
                m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(e.Column, SortOtherAscending[e.Column]);
                SortOtherAscending[e.Column] = !SortOtherAscending[e.Column];
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Handle the selected index changed event
        private void OnJobsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            // Regardless of the selection as long as there is one item not visible others are also not visible
            m_PropertiesMenuItem.Enabled = false;
            // Properties starts disabled for every selection and is turned back on only in the
            // single-selection branch.
            m_PropertiesContextMenuItem.Enabled = false;

            // With nothing selected every per-job command is disabled and the toggle item reverts
            // to the disable text; the early return skips the mode switch at the end, so the
            // action button stays disabled in all modes.
            if (m_JobsListView.SelectedItems.Count == 0)
            {
                m_ActionButton.Enabled = false;
                m_tsbBackupNowButton.Enabled = false;
                m_BackupNowMenuItem.Enabled = false;
                m_BackupNowContextMenuItem.Enabled = false;
                m_RunWithOptionsMenuItem.Enabled = false;
                m_RunWithOptionsContextMenuItem.Enabled = false;
                m_tsbEditScheduleButton.Enabled = false;
                m_ChangeScheduleMenuItem.Enabled = false;
                m_ChangeScheduleContextMenuItem.Enabled = false;
                m_EditJobMenuItem.Enabled = false;
                m_EditJobContextMenuItem.Enabled = false;
                m_tsbEditSettingsButton.Enabled = false;
                m_EditOffsiteMenuItem.Enabled = false;
                m_EditOffsiteContextMenuItem.Enabled = false;
                m_tsbEditOffsiteButton.Enabled = false;
                m_DeleteJobMenuItem.Enabled = false;
                m_DeleteJobContextMenuItem.Enabled = false;
                m_tsbRemoveBackupButton.Enabled = false;
                m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                m_DisableMenuItem.Enabled = false;
                m_DisableContextMenuItem.Enabled = false;
                m_PreviewMenuItem.Enabled = false;
                m_PreviewContextMenuItem.Enabled = false;
                return;
            }
            else    // At least one item is selected
            {
                // Let the delete button be enabled when any single item is selected or multiple items are selected
                m_DeleteJobMenuItem.Enabled = true;
                m_DeleteJobContextMenuItem.Enabled = true;
                m_tsbRemoveBackupButton.Enabled = true;

                // With several rows selected, the commands that work on one job are disabled first
                // and only Backup Now and the enable/disable toggle are reconsidered from the
                // selection.
                if (m_JobsListView.SelectedItems.Count > 1)  // Multiple jobs are selected
                {
                    //You can run these only with multiple selections of the same image type - Do not error here but wait until you click the button - It is never really know to the user what the image type
                    //is before clicking on the button.
                    m_RunWithOptionsMenuItem.Enabled = false;
                    m_RunWithOptionsContextMenuItem.Enabled = false;
                    m_tsbEditScheduleButton.Enabled = false;
                    m_ChangeScheduleMenuItem.Enabled = false;
                    m_ChangeScheduleContextMenuItem.Enabled = false;
                    m_EditJobMenuItem.Enabled = false;
                    m_EditJobContextMenuItem.Enabled = false;
                    m_tsbEditSettingsButton.Enabled = false;
                    m_EditOffsiteMenuItem.Enabled = false;
                    m_EditOffsiteContextMenuItem.Enabled = false;
                    m_tsbEditOffsiteButton.Enabled = false;
                    m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                    m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                    m_DisableMenuItem.Enabled = false;
                    m_DisableContextMenuItem.Enabled = false;
                    m_PreviewMenuItem.Enabled = false;
                    m_PreviewContextMenuItem.Enabled = false;

                    // bInvalid is set when any selected job is invalid, bDisable when any is
                    // disabled, bEnable when any is enabled. Example: one enabled valid job and
                    // one disabled valid job give bDisable and bEnable both true.
                    bool bDisable = false;
                    bool bEnable = false;
                    bool bInvalid = false;

                    // Loop thru and check the status of the multiple selected items
                    foreach (OtherJobItem otherItem in m_JobsListView.SelectedItems)
                    {
                        // Every selected row is cast to OtherJobItem by the foreach, so the list
                        // is expected to hold only that item type.
                        if (otherItem.bJobValid == false)
                            bInvalid = true;

                        if (otherItem.bEnabled == false)
                            bDisable = true;
                        else
                            bEnable = true;
                    }

                    // Backup Now across a multiple selection needs every job valid and every job
                    // enabled; the menu items copy the toolbar button's result.
                    if (bInvalid)
                        m_tsbBackupNowButton.Enabled = false;
                    else
                        m_tsbBackupNowButton.Enabled = !bDisable;

                    m_BackupNowMenuItem.Enabled = m_tsbBackupNowButton.Enabled;
                    m_BackupNowContextMenuItem.Enabled = m_tsbBackupNowButton.Enabled;

                    switch (m_Mode)
                    {
                        // In backup mode the action button follows only the disabled flag, not
                        // validity; the other modes are settled by the switch at the end.
                        case JobMode.BACKUP_NOW:    m_ActionButton.Enabled = !bDisable; break;
                    }

                    // The toggle is offered only when all selected jobs share one state: all
                    // disabled gives the enable text, all enabled the disable text. In the mixed
                    // example above it stays disabled.
                    if (!(bDisable && bEnable))
                    {
                        if (bDisable)
                        {
                            m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                            m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                        }
                        else if (bEnable)
                        {
                            m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                            m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                        }

                        m_DisableMenuItem.Enabled = true;
                        m_DisableContextMenuItem.Enabled = true;
                    }
                }
                else    // A single item is selected
                {
                    // If Backup Scheduling is disabled then don't allow editing the schedule.
                    bool bEditSchedulesEnabled = (new LicensingAbilities(m_Connection).IsBackupSchedulingEnabled);
                    // Licensing decides both whether the schedule commands work and whether they
                    // are shown at all for a single selection.
                    m_tsbEditScheduleButton.Enabled = bEditSchedulesEnabled;
                    m_tsbEditScheduleButton.Visible = bEditSchedulesEnabled;
                    m_ChangeScheduleMenuItem.Enabled = bEditSchedulesEnabled;
                    m_ChangeScheduleMenuItem.Visible = bEditSchedulesEnabled;
                    m_ChangeScheduleContextMenuItem.Enabled = bEditSchedulesEnabled;
                    m_ChangeScheduleContextMenuItem.Visible = bEditSchedulesEnabled;

                    // Offsite commands are shown only when offsite copy is licensed; their Enabled
                    // value is set again further down by job type.
                    bool bOffsiteCopyEnabled = new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled;
                    m_EditOffsiteMenuItem.Enabled = bOffsiteCopyEnabled;
                    m_EditOffsiteMenuItem.Visible = bOffsiteCopyEnabled;
                    m_EditOffsiteContextMenuItem.Enabled = bOffsiteCopyEnabled;
                    m_EditOffsiteContextMenuItem.Visible = bOffsiteCopyEnabled;
                    m_tsbEditOffsiteButton.Enabled = bOffsiteCopyEnabled;
                    m_tsbEditOffsiteButton.Visible = bOffsiteCopyEnabled;

                    m_EditJobMenuItem.Enabled = true;
                    m_EditJobContextMenuItem.Enabled = true;
                    m_tsbEditSettingsButton.Enabled = true;

                    // The as-cast is dereferenced without a null test, so this branch relies on
                    // every row being an OtherJobItem.
                    OtherJobItem otherItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
                    if (otherItem.bEnabled == false)
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_ENABLE_BACKUP");
                    }
                    else
                    {
                        m_DisableMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                        m_DisableContextMenuItem.Text = StringTable.GetString("UIM_MENU_DISABLE_BACKUP");
                    }

                    // A single job can be backed up only when it is both valid and enabled.
                    if (otherItem.bJobValid == false)
                        m_tsbBackupNowButton.Enabled = false;
                    else
                        m_tsbBackupNowButton.Enabled = otherItem.bEnabled;

                    m_BackupNowMenuItem.Enabled = m_tsbBackupNowButton.Enabled;
                    m_BackupNowContextMenuItem.Enabled = m_tsbBackupNowButton.Enabled;
                    // Run with Options needs an enabled, valid job whose protection type is copy
                    // incremental or file and folder, the same type test that
                    // OnRunWithOptionsMenuItemClick repeats.
                    m_RunWithOptionsMenuItem.Enabled = ((otherItem.bEnabled == true) && (otherItem.bJobValid == true) && 
                        (otherItem.iProtectionType == (int)VProObj.eIMAGE_TYPE.eIT_COPY_INCREMENTAL || otherItem.iProtectionType == (int)VProObj.eIMAGE_TYPE.eIT_FILE_FOLDER) );
                    m_RunWithOptionsContextMenuItem.Enabled = m_RunWithOptionsMenuItem.Enabled;

                    switch (m_Mode)
                    {
                        // In backup mode the action button follows the job's enabled state;
                        // validity is not checked for this button.
                        case JobMode.BACKUP_NOW:    m_ActionButton.Enabled = otherItem.bEnabled; break;
                    }

                    // With one job selected the toggle is always available, labelled from that
                    // job's state above.
                    m_DisableMenuItem.Enabled = true;
                    m_DisableContextMenuItem.Enabled = true;

                    // The file and folder test here reads ImageJob.Type, while the Run with
                    // Options test above reads iProtectionType.
                    if ((VProObj.eIMAGE_TYPE)otherItem.ImageJob.Type == VProObj.eIMAGE_TYPE.eIT_FILE_FOLDER)
                    {
                        // Always want the Preview available
                        m_PreviewMenuItem.Enabled = true;
                        m_PreviewContextMenuItem.Enabled = true;

                        // On a remote connection a file and folder job cannot be run, scheduled,
                        // edited or previewed; the double-click handler applies the same rule by
                        // returning early.
                        if (m_Connection != null && !m_Connection.IsLocalComputer)
                        {
                            m_BackupNowMenuItem.Enabled = false;
                            m_BackupNowContextMenuItem.Enabled = false;
                            m_tsbBackupNowButton.Enabled = false;
                            m_tsbEditScheduleButton.Enabled = false;
                            m_ChangeScheduleMenuItem.Enabled = false;
                            m_ChangeScheduleContextMenuItem.Enabled = false;
                            m_EditJobMenuItem.Enabled = false;
                            m_EditJobContextMenuItem.Enabled = false;
                            m_tsbEditSettingsButton.Enabled = false;
                            m_PreviewMenuItem.Enabled = false;
                            m_PreviewContextMenuItem.Enabled= false;
                        }

                        // Always disabled for File/Folders
                        m_EditOffsiteMenuItem.Enabled = false;
                        m_EditOffsiteContextMenuItem.Enabled = false;
                        m_tsbEditOffsiteButton.Enabled = false;
                    }
                    else
                    {
                        // Only want Properties available
                        m_PreviewMenuItem.Enabled = false;
                        m_PreviewContextMenuItem.Enabled = false;

                        // Always enabled for non File/Folders
                        m_EditOffsiteMenuItem.Enabled = true;
                        // These force Enabled to true for other job types, but the Visible value
                        // from the licensing check above still applies, so unlicensed offsite
                        // commands stay hidden.
                        m_EditOffsiteContextMenuItem.Enabled = true;
                        m_tsbEditOffsiteButton.Enabled = true;
                    }


                    // Properties is only available when there is a single selection
                    m_PropertiesMenuItem.Enabled = true;
                    m_PropertiesContextMenuItem.Enabled = true;
                }

            }

            // Reached only with at least one row selected. Delete mode enables the action button
            // for any such selection and edit mode for exactly one; backup mode was already set in
            // the branches above.
            switch (m_Mode)     // Need to readjust depending upon state of button deleter
            {
                case JobMode.DELETE:
                    m_ActionButton.Enabled = true;
                    break;
                case JobMode.EDIT:
                    m_ActionButton.Enabled = (m_JobsListView.SelectedItems.Count == 1);
                    break;
            }
        }

        // Encapsulate an enable/disable of the selected Job
        private void OnEnableDisableMenuItemClick(object sender, EventArgs e)
        {
            // Each selected job is toggled by its own state, so a mixed selection would flip each
            // job the other way; the menu offers the command only when all share a state.
            try
            {
                if (m_JobsListView.SelectedItems.Count > 0)
                {
                    foreach (OtherJobItem item in m_JobsListView.SelectedItems)
                    {
                        // A locked or managed job ends the whole loop, leaving the jobs before it
                        // in the selection already toggled and the ones after it unchanged.
                        if (VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, item.ImageJob))
                        {
                            return;
                        }

                        try
                        {
                            // The job's ID is passed to the protector; the row's bEnabled value
                            // from the last refresh decides which call is made.
                            if (item.bEnabled == false)
                                m_Connection.Protector.EnableImageJob(item.ImageJob.ID);
                            else
                                m_Connection.Protector.DisableImageJob(item.ImageJob.ID);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                        catch (System.Exception ex)
                        {
                            Result result;
                            // The error key is chosen from the state before the call: an enabled
                            // job means disabling failed, otherwise enabling failed.
                            if (item != null && item.bEnabled == true)
                                result = new Result("ERR_DISABLING_IMAGEJOB");
                            else
                                result = new Result("ERR_ENABLING_IMAGEJOB");

                            VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_EDITING_IMAGEJOB"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        #endregion

        // Action for OK, Edit, or Delete button
        private void OnActionButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The action button forwards to the helper by mode; the helper works on the
                // current list selection.
                switch (m_Mode)
                {
                    case JobMode.BACKUP_NOW:
                        m_JobList.BackupNow();
                        break;
                    case JobMode.EDIT:
                        m_JobList.EditImageJob();
                        break;
                    case JobMode.DELETE:
                        m_JobList.RemoveImageJob();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Double click opens up properties dialog
        private void OnJobsListViewDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Reads the first selected row; with no selection the indexer throws and the catch
                // shows the exception text.
                if ((VProObj.eIMAGE_TYPE)((m_JobsListView.SelectedItems[0] as OtherJobItem).ImageJob.Type) == VProObj.eIMAGE_TYPE.eIT_FILE_FOLDER)
                {
                    if (m_Connection != null && m_Connection.IsLocalComputer == false)
                        return;
                }

                // Double-click opens the job settings without the control access check that the
                // Edit menu handler makes.
                m_JobList.EditImageJob();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Toolbar Backup Now button
        private void OnBackupNowButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Shared by the toolbar button, the Tools menu item and the context menu item; the
                // tool strip's mouse capture is released before the backup starts.
                m_ToolStrip.Capture = false;
                m_JobList.BackupNow();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnRunWithOptionsMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Access is checked before the selection, so a denied user sees the access
                // handling even with several rows selected.
                if (!UIMainUtils.CheckControlAccess(m_Connection, this))
                    return;

                // Exactly one row must be selected; with more or none the click does nothing.
                if (m_JobsListView.SelectedItems.Count != 1)        // try to make sure only 1 is selected
                    return;

                OtherJobItem otherItem = m_JobsListView.SelectedItems[0] as OtherJobItem;

                if (otherItem != null)
                {
                    if (otherItem.iProtectionType == (int)VProObj.eIMAGE_TYPE.eIT_COPY_INCREMENTAL || otherItem.iProtectionType == (int)VProObj.eIMAGE_TYPE.eIT_FILE_FOLDER)
                    {
                        // The type test repeats the selection handler's rule, and the job dialog
                        // is shown modally without an owner form.
                        DlgImgJobType dlg = new DlgImgJobType(m_Connection, otherItem.ImageJob);

                        dlg.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_STARTING_IMAGEJOB"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        // Exit All items on the exit menu bar and the sysmenu control box - both do a Close
        private void OnExitMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Both File, Exit and the hidden close button come here; that button is the form's
                // CancelButton, so Escape closes the dialog through it.
                Close();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Standard VPro Change Schedule menu click event
        private void OnChangeScheduleMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Schedule, edit and remove are gated by the control access check; creating a
                // backup below is not.
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                    m_JobList.ChangeSchedule();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Standard VPro Edit Job Menu Click event
        private void OnEditJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                    m_JobList.EditImageJob();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Standard VPro Delete Job Menu Click event
        private void OnDeleteJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (UIMainUtils.CheckControlAccess(m_Connection, this))
                    m_JobList.RemoveImageJob();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Standard VPro Create Job Menu Click event
        private void OnCreateJobMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Shared by the Tools menu, the context menu and the toolbar; disabled while there
                // is no protector connection.
                m_JobList.CreateFullBackup();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        //New Event to preview the File/Folder Image
        private void OnPreviewMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // The type is checked again because this handler only opens the preview for file
                // and folder jobs.
                OtherJobItem otherItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
                if (otherItem != null)
                {
                    if ((VProObj.eIMAGE_TYPE)otherItem.ImageJob.Type == VProObj.eIMAGE_TYPE.eIT_FILE_FOLDER)
                    {
                        DlgFileFolderPreviewDetails dlg = new DlgFileFolderPreviewDetails(m_Connection.Protector, otherItem.ImageJob);
                        dlg.ShowDialog(this);
                    }
                }
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        // Standard VPro Progress Menu Click Event
        private void OnProgressMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the progress dialog for the connection's protector with both flags false.
                ProtectorUtils.ShowProgressDlg(Handle, m_Connection.Protector,
                                 false, false);
            }
            catch (System.Exception ex)
            {
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_PROGRESS_PERFORMANCE"), ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        // Standard VPro Refresh Menu Click Event
        private void OnRefreshMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Refresh rebuilds the data at once through the helper instead of going through
                // the idle and timer path.
                m_JobList.RefreshData();
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        // Program Help Menu Click Event
        private void OnProgramHelpMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                new DlgUserAssistance().ShowDialog(this);
            }
            catch (System.Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Open the DlgEditOffsite dialog to allow to modify the offsite settings
        /// for the selected job without having to mess with the properties dialog
        /// </summary>
        private void m_EditOffsiteContextMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Shared by the Tools menu, context menu and toolbar offsite items, all of which
                // the selection handler enables only for a single job that is not file and folder.
                m_JobList.EditOffsite();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        /// <summary>
        /// Open the DlgBackupProperties dialog to allow to view the properties of the selected job
        /// </summary>
        private void OnPropertiesMenuItemClick(object sender, System.EventArgs e)
        {
            try
            {
                // Properties is enabled only for a single selection, and the first selected row is
                // the one shown.
                OtherJobItem otherItem = m_JobsListView.SelectedItems[0] as OtherJobItem;
                if (otherItem != null)
                {
                    DlgBackupProperties dlg = new DlgBackupProperties(m_Connection, otherItem.ImageJob);
                    if (dlg != null)
                    {
                        dlg.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        // Gets called after some amount of idle time after the ImageJobsChanged event
        private void OnTimerUpdateTick(object sender, System.EventArgs e)
        {
            try
            {
                // Stopping the timer makes each restart from the idle handler produce one rebuild;
                // the flag is cleared again in case a notification arrived after the idle handler
                // cleared it.
                m_timerUpdate.Stop();
                m_bUpdateList = false;
                m_JobList.UpdateItems();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        // A delegate in the agent status thread that gets called when the connection status changes
        protected override void AgentStatusChanged(bool bConnected)
        {
            // When connected, the protector status text and progress go to the status bar.
            if (bConnected == true)
            {
                try
                {
                    // A COM failure while reading the status is taken as a lost connection and
                    // falls through to the disconnected branch below.
                    VProObj.AgentStatus status = m_Connection.Protector.Status as VProObj.AgentStatus;
                    ShowStatus(status.Description, status.Progress);
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    // The connection has gone down, mark as such
                    bConnected = false;
                }
                catch (Exception ex)
                {
                    // Other errors are shown with progress -1, which writes the message and blanks
                    // the progress panel.
                    ShowStatus(StringTable.Format("STATUS_ERROR", VProUtils.GetErrorMessage(ex.Message, false)), -1);
                }
            }

            // Losing the connection empties the list, resets every per-job command through the
            // selection handler and turns creation off; only StartStatus turns creation back on.
            if (bConnected == false)
            {
                ShowStatus(StringTable.GetString("UIM_STATUS_NOT_CONNECTED"), 0);

                // When we lose our connection remove the existing protect items
                m_JobsListView.Items.Clear();
                OnJobsListViewSelectedIndexChanged(null, null);
                // Don't let the user create a new protector item until the connection is restored
                m_tsbCreateNewBackupButton.Enabled = false;
                m_CreateJobMenuItem.Enabled = false;
                m_CreateJobContextMenuItem.Enabled = false;
            }
        }

        // The standard VPro ShowStatus function
        private void ShowStatus(string description, int progress)
        {
            // Line breaks are replaced by spaces so a multi-line description fits the single-line
            // status panel.
            description = description.Replace("\r\n", " ");

            // Progress -1 and 0 both blank the progress panel; any other value is formatted as a
            // percentage, so 45 fills PROGRESS_PERCENT with 45.
            if (progress == -1)
            {
                m_statusBarPanelMain.Text = description;
                m_statusBarPanelProgress.Text = "";
            }
            else
            {
                m_statusBarPanelMain.Text = description;
                if (progress == 0)
                    m_statusBarPanelProgress.Text = "";
                else
                    m_statusBarPanelProgress.Text = StringTable.Format("PROGRESS_PERCENT", progress);
            }
        }

        /// <summary>
        /// Called by the constructor when a protector exists and handed to the helper as its
        /// startStatus delegate.
        /// </summary>
        private void StartStatus()
        {
            // Now that we have our connection, allow new protector items to be created by the user
            m_tsbCreateNewBackupButton.Enabled = true;
            m_CreateJobMenuItem.Enabled = true;
            m_CreateJobContextMenuItem.Enabled = true;
        }

        // A vPro delegate that gets called when the Downloader thread detects that the number of image jobs changes
        // A good option is to update the protect item list here
        protected override void ImageJobsChanged()
        {
            // Flag the jobs list to be updated a little later
            m_bUpdateList = true;
        }

        // A vPro delegate that gets called when the Downloader thread detects that the number of volumes changes
        protected override void VolumesChanged()
        {
            // Flag the jobs list to be updated a little later
            m_bUpdateList = true;
        }

        /// <summary>
        /// Show the Tooltip and update content if need be
        /// </summary>
        private void ShowToolTip(ItemHitTestEventArgs e)
        {
            // If the mouse is over a row show the tooltip
            if (e != null)
            {
                // The hit-test result holds a row index; a negative value means the pointer is
                // over no row and nothing is changed.
                int iItem = e.Item;

                // The row's own ToolTipText becomes the list view's tooltip, so each row supplies
                // its own text.
                if (iItem >= 0)
                {
                    ListViewItem lvi = m_JobsListView.Items[iItem];
                    m_toolTip.SetToolTip(m_JobsListView, lvi.ToolTipText);
                }
            }
            else
            {
                m_toolTip.SetToolTip(m_JobsListView, string.Empty);
            }
        }

        // Detect when the mouse moves over a new row, show/update a tooltip here
        private void OnJobsListViewMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The hit test maps the mouse position to a row index in the list view.
                ItemHitTestEventArgs itemEvent = UIMainUtils.GetItemUnderMouse(m_JobsListView, e);
                // Off any row the tooltip is cleared and the negative index is remembered, so
                // re-entering any row counts as a new row.
                if (itemEvent.Item < 0)
                {
                    m_iLastToolTipItem = itemEvent.Item;
                    ShowToolTip(null);
                }
                else if (itemEvent.Item != m_iLastToolTipItem)
                {
                    // Clearing before setting makes the tooltip show again for the new row; moves
                    // inside the same row skip both steps.
                    ShowToolTip(null);
                    m_iLastToolTipItem = itemEvent.Item;
                    ShowToolTip(itemEvent);
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.Message);
            }
        }

        #region IHelpTopic Implementation

        /// <summary>
        /// The same topic is opened from the dialog help item, which carries the F1 shortcut.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return "RunManageBackup.htm";
            }
        }


        #endregion

        private void OnDialogHelpMenuItemClick(object sender, EventArgs e)
        {
            HelpProvider.DisplayHelp(ContextHelpTopicID);
        }

        private void m_baseMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Handedness is applied again each time a top-level menu item is clicked, so a change
            // made while the dialog is open shows on the next opened menu.
            SetHandednessForMenus();
        }

        private void SetHandednessForMenus()
        {
            // One direction from the handedness setting is applied to all four top-level menus.
            ToolStripDropDownDirection direction = VProUtils.SetHandedness();
            m_FileMenu.DropDownDirection = direction;
            m_ViewMenu.DropDownDirection = direction;
            m_ToolsMenu.DropDownDirection = direction;
            m_HelpMenu.DropDownDirection = direction;

        }
    }
}
