/*
 * Lets the user pick a recovery point in the embedded selection control and then restore the
 * computer from it, explore (mount) its images, view its properties, or open the advanced recovery
 * wizard. Selection changes raised by that control decide which buttons and menu items are
 * enabled, and the main menu and the list's context menu share the same click handlers. On load
 * the dialog records how many mount points exist, and on closing it compares that count with the
 * current one to offer to unmount every image. Restore and explore pass the same network
 * credential fields by reference, so whatever one call writes back is handed to the next.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Resources;
using StringTable = VPro.GaldaLia.Resources.StringTable;

namespace VPro.GaldaLia
{
    public partial class DlgRestorePointsDate : VProDialog
    {
        /// <summary>
        /// Starts null and is passed by ref to Restore and to DlgMountConfirm, so a value written
        /// back by either is reused by every later restore or explore while this dialog lives.
        /// </summary>
        private string m_sNetUsername;
        private string m_sNetPassword;
        /// <summary>
        /// RestoreComputer and ExploreFiles assign this before each use, so its initial value is
        /// never the one they pass on.
        /// </summary>
        private bool isFromHistory = true;
        /// <summary>
        /// Snapshot taken in RestorePoints_Load; DlgRestorePoints_FormClosing compares it with the
        /// live count to detect mounts made while the dialog was open.
        /// </summary>
        int m_numOfStartingMountPoints = 0;

        public delegate void UpdateItemsInvoker();

        /// <summary>
        /// Handedness is applied only after InitializeComponent, because the top-level menu items
        /// must already exist. Advanced recovery starts enabled only when the access check with
        /// both flags false passes, and the selection handler repeats that check on every selection
        /// change.
        /// </summary>
        public DlgRestorePointsDate(VProConnection vProConn) : base(vProConn)
        {
            InitializeComponent();
            this.SetHandednessForMenus();

            if (UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
            {
                m_AdvancedRecoveryMenuItem.Enabled = true;
                m_AdvancedRecoveryContextMenuItem.Enabled = true;
            }
            else
            {
                m_AdvancedRecoveryMenuItem.Enabled = false;
                m_AdvancedRecoveryContextMenuItem.Enabled = false;
            }
            LoadGrahpics();

            m_uCtrlRecPointSelection.Connection = vProConn;

            // Keeps the View All menu check mark in step when the selection control changes its
            // view-all state itself, not only when this menu item is clicked.
            m_uCtrlRecPointSelection.ViewAllItemChecked += new EventHandler(m_uCtrlRecPointSelection_ViewAllItemChecked);
        }

        void m_uCtrlRecPointSelection_ViewAllItemChecked(object sender, EventArgs e)
        {
            m_ShowAllMenuItem.Checked = m_uCtrlRecPointSelection.ViewAllRecoveryPoint;
        }

        /// <summary>
        /// Replaces the designer's placeholder texts (those starting with "*") with localized
        /// strings. Any exception is swallowed, so every item after the failing lookup keeps its
        /// placeholder text.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                this.Text = StringTable.GetString("TITLE_RESTORE_MY_COMPUTER");
                m_lDescription.Text = StringTable.GetString("UIM_LABEL_RESTORE_MY_COMPUTER");
                this.m_btnRecoverNow.Text = StringTable.GetString("BUTTON_RECOVER_NOW");
                this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

                this.m_DialogHelpMenuItem.Text = StringTable.GetString("UIM_HELP_RESTORE_MY_COMPUTER");

                // Size and arrange the buttons
                ButtonAligner buttonAligner = new ButtonAligner();
                // The buttons are aligned only after their localized texts are set, so their sizes
                // follow the translated captions.
                buttonAligner.AddControl(this.m_btnRecoverNow);
                buttonAligner.AddControl(this.m_btnCancel);
                buttonAligner.Layout();

                this.m_FileMenu.Text = StringTable.GetString("MENU_FILE");
                this.m_ExitMenuItem.Text = StringTable.GetString("UIM_MENU_EXIT");

                this.m_ToolsMenu.Text = StringTable.GetString("UIM_MENU_TOOLS");
                this.m_RestoreComputerMenuItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                this.m_RestoreComputerContextMenuItem.Text = StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER");
                this.m_ExploreMenuItem.Text = StringTable.GetString("MENU_EXPLORE");
                this.m_ExploreContextMenuItem.Text = StringTable.GetString("MENU_EXPLORE");
                this.m_AdvancedRecoveryMenuItem.Text = StringTable.GetString("UIM_MENU_ADVANCED_RECOVERY");
                this.m_AdvancedRecoveryContextMenuItem.Text = StringTable.GetString("UIM_MENU_ADVANCED_RECOVERY");
                this.m_PropertiesMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");
                this.m_PropertiesContextMenuItem.Text = StringTable.GetString("UIM_MENU_PROPERTIES");

                this.m_ViewMenu.Text = StringTable.GetString("MENU_VIEW");
                this.m_ShowAllMenuItem.Text = StringTable.GetString("UIM_MENU_VIEW_ALL_POINTS");

                this.m_HelpMenu.Text = StringTable.GetString("MENU_HELP");
                this.m_ProgramHelpMenuItem.Text = StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");

            }
            catch (Exception) { }
        }

        private void LoadGrahpics()
        {
        }

        private void RestorePoints_Load(object sender, EventArgs e)
        {
            // The context menu is handed over at load time, after construction has finished, so
            // the selection control can attach it to its list.
            m_uCtrlRecPointSelection.SetListBoxConextMenu(m_ListViewContextMenu);
            m_numOfStartingMountPoints = Mount.GetNumberOfMountPoints();
        }

        /// <summary>
        /// Runs on each selection change with the new selected state. Restore follows isSelected
        /// directly. Explore is enabled only on a local connection, and is always off for a remote
        /// one. Show All is enabled only in the DATE view. In the FILENAME view only the main-menu
        /// Explore and Properties items are switched off; their context-menu twins keep the state
        /// set earlier in this method.
        /// </summary>
        private void m_uCtrlRecPointSelection_RecoveryPointSelectionChanged(bool isSelected)
        {
            if (UIMainUtils.CheckControlAccess(m_Connection, this, false, false))
            {
                m_AdvancedRecoveryMenuItem.Enabled = true;
                m_AdvancedRecoveryContextMenuItem.Enabled = true;
            }
            else
            {
                m_AdvancedRecoveryMenuItem.Enabled = false;
                m_AdvancedRecoveryContextMenuItem.Enabled = false;
            }
            this.m_btnRecoverNow.Enabled = isSelected;
            m_RestoreComputerMenuItem.Enabled = isSelected;
            m_RestoreComputerContextMenuItem.Enabled = isSelected;
            if (m_Connection.IsLocalComputer)
            {
                m_ExploreMenuItem.Enabled = isSelected;
                m_ExploreContextMenuItem.Enabled = isSelected;
            }
            else
            {
                m_ExploreMenuItem.Enabled = false;
                m_ExploreContextMenuItem.Enabled = false;
            }
            m_PropertiesMenuItem.Enabled = isSelected;
            m_PropertiesContextMenuItem.Enabled = isSelected;
            // View all points only applies to the by-date view of the recovery points.
            if (m_uCtrlRecPointSelection.CurrentType != VPro.GaldaLia.UCtrlRecPointSelection.SelectionType.DATE)
            {
                m_ShowAllMenuItem.Enabled = false;
            }
            else
            {
                m_ShowAllMenuItem.Enabled = true;
            }
            if (m_uCtrlRecPointSelection.CurrentType == VPro.GaldaLia.UCtrlRecPointSelection.SelectionType.FILENAME)
            {
                m_ExploreMenuItem.Enabled = false;
                m_PropertiesMenuItem.Enabled = false;
            }
        }

        private void m_ExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Prompts only when the mount count differs from the load-time snapshot and at least one
        /// mount remains. For example, starting at 1 and now 3 prompts; starting at 2 and now 0
        /// does not. Cancel keeps the form open, No closes it and leaves the mounts in place, and
        /// Yes unmounts everything.
        /// </summary>
        private void DlgRestorePoints_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_numOfStartingMountPoints != Mount.GetNumberOfMountPoints() &&
                Mount.GetNumberOfMountPoints() > 0)
            {
                DialogResult ansEndExploring =
                    AlertDialog.Show(this, StringTable.GetString("UIM_MSG_WOULD_YOU_LIKE_TO_END_ALL_EXPLORES"),
                                     this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (ansEndExploring == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (ansEndExploring == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // If unmounting fails, the error is shown and closing still goes ahead,
                        // because e.Cancel is set to false below.
                        Mount.UnMountAllImages();
                    }
                    catch (Exception ex)
                    {
                        Result result = new Result("ERR_END_EXPLORING_TIMES");
                        VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                        this.Cursor = Cursors.Default;
                    }

                    this.Cursor = Cursors.Default;
                }
            }
            // Every path that does not return early reaches this line, so the form closes unless
            // the user chose Cancel.
            e.Cancel = false;
        }

        private void m_RestoreComputerMenuItem_Click(object sender, EventArgs e)
        {
            RestoreComputer();
        }

        private void m_ExploreMenuItem_Click(object sender, EventArgs e)
        {
            ExploreFiles();
        }

        /// <summary>
        /// This is also the form's AcceptButton handler, so pressing Enter starts a restore.
        /// </summary>
        private void m_ActionButton_Click(object sender, EventArgs e)
        {
            RestoreComputer();
        }

        private void m_listView_DoubleClick(object sender, EventArgs e)
        {
            // Routes through the Recover Now handler, so a double click follows exactly the same
            // restore path.
            m_ActionButton_Click(sender, e);
        }

        private void m_ShowAllMenuItem_Click(object sender, EventArgs e)
        {
            ShowAllClicked();
        }

        private void m_AdvancedRecoveryMenuItem_Click(object sender, EventArgs e)
        {
            // A fresh, empty RestoreJob is handed to the wizard, so it starts with nothing from
            // the point selected in this dialog.
            VProObj.RestoreJob restoreJob = new VProObj.RestoreJob();
            if (this != null)
            {
                m_bIsTopmostWindow = false;  // allow the dialog to go behind a modal form
            }

            Form dialog = new WizardRestoreVolume(m_Connection, restoreJob, false);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.ShowInTaskbar = false;
            // ShowDialog blocks until the wizard closes, and only then does the topmost flag below
            // get restored.
            dialog.ShowDialog();

            if (this != null)
            {
                m_bIsTopmostWindow = true;  // restore the dialog to being a topmost form
            }
        }

        private void m_PropertiesMenuItem_Click(object sender, EventArgs e)
        {
            PointProperties();
        }

        private void m_ProgramHelpMenuItem_Click(object sender, EventArgs e)
        {
            DlgUserAssistance dlgUserAssistance = new DlgUserAssistance();
            dlgUserAssistance.ShowDialog(this);
        }

        #region Functions
        /// <summary>
        /// Resets the conversion choice before anything else, even when the access check then
        /// fails. Next() returning false stops the restore and puts focus back on Recover Now. Any
        /// exception from the restore is reported under ERR_RECOVERING_FILES, and the wait cursor
        /// is cleared on both paths.
        /// </summary>
        public void RestoreComputer()
        {
            WizardConvert.m_selectedConvertion = WizardConvert.ConvertionType.None;
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }

            if (!m_uCtrlRecPointSelection.Next())
            {
                this.m_btnRecoverNow.Focus();
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // A point picked from a file is not from history.
                if (m_uCtrlRecPointSelection.CurrentControl is UCtrlRecPointFile)
                {
                    isFromHistory = false;
                }
                else
                {
                    isFromHistory = true;
                }

                // The credentials go by ref, so any username and password the restore collects are
                // kept in the fields for later calls.
                m_uCtrlRecPointSelection.SelectedRestorePointItem.Restore(m_Connection, this, isFromHistory, ref m_sNetUsername, ref m_sNetPassword);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_RECOVERING_FILES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Needs a selected point and shows an error alert if there is none. It copies that point's
        /// image restore points into an ArrayList for the mount confirmation dialog, which receives
        /// the same history flag and shared credentials as a restore does.
        /// </summary>
        public void ExploreFiles()
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }
            if (m_uCtrlRecPointSelection.SelectedRestorePointItem == null)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ArrayList arrImages = new ArrayList();
                foreach (ImageRestorePoint imageRP in m_uCtrlRecPointSelection.SelectedRestorePointItem.alImageRestorePoints)
                {
                    arrImages.Add(imageRP);
                }
                // A point picked from a file is not from history.
                isFromHistory = !(m_uCtrlRecPointSelection.CurrentControl is UCtrlRecPointFile);
                DlgMountConfirm dlgMountConfirm = new DlgMountConfirm(arrImages, m_Connection, isFromHistory, ref m_sNetUsername,
                                                   ref m_sNetPassword);
                dlgMountConfirm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_EXPLORING_TIMES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Checks access and selection the same way ExploreFiles does, then opens the properties
        /// dialog with the connection's Protector and the selected item. This path never sets the
        /// wait cursor.
        /// </summary>
        public void PointProperties()
        {
            if (!UIMainUtils.CheckControlAccess(m_Connection, this))
            {
                return;
            }
            if (m_uCtrlRecPointSelection.SelectedRestorePointItem == null)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_UIM_MSG_YOU_MUST_SELECT_TIME"),
                    StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                Form dialog = new DlgRecoveryPointProperties(m_Connection.Protector, m_uCtrlRecPointSelection.SelectedRestorePointItem);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowInTaskbar = false;
                dialog.ShowDialog(this);
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Flips the view-all state, setting the menu check mark and the control's property
        /// together so the two always agree.
        /// </summary>
        private void ShowAllClicked()
        {
            if (m_uCtrlRecPointSelection.ViewAllRecoveryPoint == false)
            {
                m_ShowAllMenuItem.Checked = true;
                m_uCtrlRecPointSelection.ViewAllRecoveryPoint = true;
            }
            else
            {
                m_ShowAllMenuItem.Checked = false;
                m_uCtrlRecPointSelection.ViewAllRecoveryPoint = false;
            }
        }
        #endregion

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void m_DialogHelpMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same topic file as ContextHelpTopicID; change both together.
            HelpProvider.DisplayHelp("RecoverCdrive.htm");
        }

        /// <summary>
        /// Get the filename of the context sensitive help topic that is shown for this dialog
        /// </summary>
        public override string ContextHelpTopicID
        {
            get { return "RecoverCdrive.htm"; }
        }

        private void m_baseMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Applies handedness again each time a top-level menu item is clicked, so a changed
            // handedness setting takes effect the next time a menu opens.
            this.SetHandednessForMenus();
        }

        /// <summary>
        /// Set the opening direction for popup menus of menu and sub-menu items depending on the handedness mode
        /// </summary>
        private void SetHandednessForMenus()
        {
            // Only the four top-level menus are given the direction; no submenu is set here.
            ToolStripDropDownDirection direction = VProUtils.SetHandedness();

            // Check each top-level menu's drop down items for popup menus and set them accordingly
            this.m_FileMenu.DropDownDirection = direction;
            this.m_ViewMenu.DropDownDirection = direction;
            this.m_ToolsMenu.DropDownDirection = direction;
            this.m_HelpMenu.DropDownDirection = direction;
        }
    }
}
