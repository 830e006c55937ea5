/*
 * Shows three advanced sub-pages (drives, backup jobs and history) as tabs beside a sidebar, and
 * keeps only the selected tab's task group visible in that sidebar. The pages and their sidebar
 * groups are created in the Load handler, not the constructor, so m_pages, volPage and the groups
 * stay null until the form loads; the public methods check for that. Changing tabs records the
 * index in MainForm.AdvancedPaneIndex and switches the visible task group. Connection changes and
 * volume and job notifications are passed on to every page in m_pages, and the view group opens
 * the event and progress dialogs through the connection's Protector.
 */
using System;
using System.Windows.Forms;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
	/// <summary>
	/// Summary description for PageAdvanced.
	/// </summary>
	public class PageAdvanced : PageBase
	{
        #region Member Variables
        /// <summary>
        /// Holds the drives, jobs and history pages in that order, so array index, tab index and
        /// the cases in UpdateSideBarTaskGroup all line up; it stays null if loading fails before
        /// the array is built.
        /// </summary>
        protected AdvPageBase[] m_pages;
        private AdvPageDrives volPage;
        private AdvPageJobs imageJobsPage;
        private AdvPageHistory imagesPage;
        private UI.Controls.PelvetroSidebarGroup drivesTaskGroup;
        private UI.Controls.PelvetroSidebarGroup jobsTaskGroup;
        private UI.Controls.PelvetroSidebarGroup historyTaskGroup;
        private UI.Controls.PelvetroSidebarGroup ViewGroup;
        /// <summary>
        /// Set to the drives page during load.
        /// </summary>
        private AdvPageBase m_lastSelPage;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The sidebar that holds the three per-tab task groups and the always-present view group.
        /// </summary>
        public UI.Controls.PelvetroSidebar sbAdvanced;
        private System.Windows.Forms.Panel pnlAdvBase;
        private System.Windows.Forms.ImageList m_imageListMain;
        private System.Windows.Forms.TabControl tabControl;
        #endregion

		#region Constructors
        /// <summary>
        /// The base constructor stores the connection and embeds this form in the container; the
        /// sub-pages are not built here but in PageAdvanced_Load.
        /// </summary>
        public PageAdvanced(System.Windows.Forms.Control container, VProConnection vProConn) : base(container, vProConn)
		{
			InitializeComponent();

            LocalizeString();
            LoadGraphics();

            // Subscribed after InitializeComponent, so the designer's own SelectedIndex assignment
            // does not reach this handler.
            tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
		}

        #endregion

        #region Private methods
        /// <summary>
        /// Stores the new tab index where the main form can read it, then shows the matching task
        /// group (0 drives, 1 jobs, 2 history).
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainForm.AdvancedPaneIndex = tabControl.SelectedIndex;

            UpdateSideBarTaskGroup(tabControl.SelectedIndex);
        }

        private void LocalizeString()
        {
            this.Text = VPro.DalvoVel.Resources.StringTable.GetString("TITLE_PAGEADVACED");
        }

        private void LoadGraphics()
        {
            // Images are added in this order, so index 0 is the drive image, 1 the jobs image and
            // 2 the history image.
            m_imageListMain.Images.Add(GaldaLia.ImageService.GetImage(GaldaLia.ImageService.Image16.DRIVE_VOLUMES));
            m_imageListMain.Images.Add(GaldaLia.ImageService.GetImage(GaldaLia.ImageService.Image16.BACKUPJOBS));
            m_imageListMain.Images.Add(GaldaLia.ImageService.GetImage(GaldaLia.ImageService.Image16.HISTORY));
        }

        private void PageAdvanced_Load(object sender, System.EventArgs e)
        {

            // The returned start time is passed to every later trace call in this method, so all
            // those calls refer to the same start time.
            DateTime dtStart = GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load Start ");
            // Every exception from here on is swallowed. If, for example, the AdvPageJobs
            // constructor throws, volPage and its task group already exist, but m_pages stays
            // null, no tabs are added, and the change notifications and handler methods skip the
            // pages.
            try
            {
                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 1 ", dtStart);
                //Create the pages
                volPage = new AdvPageDrives(this, m_Connection); 
                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 2 ", dtStart);
                pnlAdvBase.Controls.Add(volPage);
                m_lastSelPage = volPage;

                //add task group items
                drivesTaskGroup = this.sbAdvanced.AddGroup(
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    Properties.Resources.Tasks16);
                // The last argument runs 0 to 8 in the order the drive items are added.
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_ADD_PROTECTION"), null,
                    new EventHandler(volPage.OnAddProtection), 0);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_ONE_TIME_BACKUP"), null,
                    new EventHandler(volPage.OnOneTimeBackup), 1);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_REMOVE_PROTECTION"), null,
                    new EventHandler(volPage.OnRemoveProtection), 2);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_COPY_DRIVE"), null,
                    new EventHandler(volPage.OnCopyDrive), 3);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_RECOVER_DRIVE"), null,
                    new EventHandler(volPage.OnRecoverDrive), 4);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_CUSTOMIZE_STATUS_SETTING"), null,
                    new EventHandler(volPage.OnCustomizeStatusSetting), 5);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_MANAGE_STORAGE"), null,
                    new EventHandler(volPage.OnManageStorage), 6);
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
                    new EventHandler(volPage.OnSaveFile), 7);
                // The forget item is created but hidden right away by setting Visible on the item
                // that AddItem returns.
                drivesTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_FORGET_DRIVE"), null,
                    new EventHandler(volPage.OnForget), 8).Visible = false;
                // The page keeps a reference to its own group so it can work with its items.
                volPage.TaskGroup = drivesTaskGroup;

                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 3 ", dtStart);

                imageJobsPage = new AdvPageJobs(this, m_Connection); 
                pnlAdvBase.Controls.Add(imageJobsPage);

                //add task group items
                jobsTaskGroup = this.sbAdvanced.AddGroup(
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    Properties.Resources.Tasks16);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_BACK_UP_NOW"), null,
                    new EventHandler(imageJobsPage.m_BackupNowContextMenuItem_Click), 0);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_RUN_BACKUP_WITH_OPTIONS"), null,
                    new EventHandler(imageJobsPage.miBackUpWithOptions_Click), 1);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_EDIT_SCHEDULE"), null,
                    new EventHandler(imageJobsPage.m_ChangeScheduleMenuItem_Click), 2);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_EDIT_SETTINGS"), null,
                    new EventHandler(imageJobsPage.m_EditJobMenuItem_Click), 3);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_EDIT_OFFSITE"), null,
                    new EventHandler(imageJobsPage.m_EditOffsiteMenuItem_Click), 4);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_DEFINE_NEW_BACKUP"), null,
                    new EventHandler(imageJobsPage.m_CreateJobMenuItem_Click), 5);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_REMOVE_BACKUP"), null,
                    new EventHandler(imageJobsPage.m_DeleteJobMenuItem_Click), 6);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_DISABLE_BACKUP"), null,
                    new EventHandler(imageJobsPage.m_DisableContextMenuItem_Click), 7);
                jobsTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
                    new EventHandler(imageJobsPage.OnSaveFile), 8);

                // The jobs and history groups start hidden, so only the drives group shows,
                // matching the first tab.
                jobsTaskGroup.Visible = false;
                imageJobsPage.TaskGroup = jobsTaskGroup;

                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 4 ", dtStart);

                imagesPage = new AdvPageHistory(this, m_Connection);
                pnlAdvBase.Controls.Add(imagesPage);

                //add task group items
                historyTaskGroup = this.sbAdvanced.AddGroup(
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASKS_HEADER"),
                    Properties.Resources.Tasks16);
                // History items take their last argument from the page's TASK_ members rather than
                // from literals like the drives and jobs groups.
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_RECOVER_DRIVE"), null,
                    new EventHandler(imagesPage.OnRecoverDrive), imagesPage.TASK_RECOVER_DRIVE);
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_RECOVER_FF"), null,
                    new EventHandler(imagesPage.OnRecoverFiles), imagesPage.TASK_RECOVER_FILES);
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_EXPLORE"), null,
                    new EventHandler(imagesPage.OnExplore), imagesPage.TASK_EXPLORE);
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_ARCHIVE"), null,
                    new EventHandler(imagesPage.OnArchive), imagesPage.TASK_ARCHIVE);
                // A value of -1 means the convert item is left out of the group entirely.
                if (imagesPage.TASK_CONVERT_VIRTUAL_DISK != -1)
                {
                    historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_CONVERT"), null,
                        new EventHandler(imagesPage.OnConvertToVirtualDisk), imagesPage.TASK_CONVERT_VIRTUAL_DISK);
                }
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_MANAGE_STORAGE"), null,
                    new EventHandler(imagesPage.OnManageStorage), imagesPage.TASK_MANAGE_STORAGE);
                historyTaskGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_TASK_SAVE_FILE"), null,
                    new EventHandler(imagesPage.OnSaveHistoryFile), imagesPage.TASK_HISTORY_FILE_SAVE);

                historyTaskGroup.Visible = false;
                imagesPage.TaskGroup = historyTaskGroup;

                // Called only after every history item, including the optional convert item, is in
                // the group.
                imagesPage.SetInitialMenuState();

                // The view group is never touched by UpdateSideBarTaskGroup, so it stays visible
                // on every tab; its items pass null as the last argument.
                ViewGroup = this.sbAdvanced.AddGroup(
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_VIEW_HEADER"),
                    VPro.DalvoVel.Resources.StringTable.GetString("ADV_VIEWS_HEADER"),
                    Properties.Resources.ViewDetails16);
                ViewGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("ADV_VIEW_PROGRESS_AND_PERFORMANCE"), null,
                    new EventHandler(OnSelectProgress), null);
                ViewGroup.AddItem(VPro.DalvoVel.Resources.StringTable.GetString("UIM_TITLE_EVENT_LOG"), null,
                    new EventHandler(OnSelectEvent), null);
                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 5 ", dtStart);

                // The order of this array fixes the tab order, and therefore the meaning of each
                // tab index.
                m_pages = new AdvPageBase[] { volPage, imageJobsPage, imagesPage };
                foreach (AdvPageBase page in m_pages)
                {
                    page.Connection = m_Connection;
                    // Adding the page to a new TabPage moves it out of pnlAdvBase, because a
                    // WinForms control has only one parent at a time.
                    System.Windows.Forms.TabPage tabPage = new System.Windows.Forms.TabPage();
                    tabPage.Controls.Add(page);
                    tabPage.Text = page.Title;
                    tabControl.TabPages.Add(tabPage);
                    page.Dock = DockStyle.Fill;
                    // Initialized is set only after the page has its connection, tab, title and
                    // docking.
                    page.Initialized = true;
                }
                GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load 6 ", dtStart);
            }
            catch (Exception )
            {
                //just ignore it
            }
            GaldaLia.ProtectorUtils.OutputDebugInfo("PageAdvanced_Load End ", dtStart);
        }

        /// <summary>
        /// Finishes an asynchronous MethodInvoker call by casting the result to the remoting
        /// AsyncResult and calling EndInvoke; any other delegate type is ignored, and any
        /// exception, including a failed cast, is swallowed.
        /// </summary>
        private void EndInvokeCallBack(IAsyncResult ar)
        {
            try
            {
                System.Runtime.Remoting.Messaging.AsyncResult aResult = (System.Runtime.Remoting.Messaging.AsyncResult) ar;
                MethodInvoker mi = aResult.AsyncDelegate as MethodInvoker;
                if (mi == null)
                {
                    return;
                }
                mi.EndInvoke(ar);
            }
            catch { }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Does nothing before load has created the drives page.
        /// </summary>
        public void UpdateVisibleDrives(bool showHiddenDrives)
        {
            if (volPage != null)
            {
                volPage.UpdateVisibleDrives(showHiddenDrives);
            }
        }

        /// <summary>
        /// Passes the connection to each page so it can subscribe; it is skipped if the pages were
        /// never built.
        /// </summary>
        public void AddComputerNodeChangeHandlers(VProConnection vProConn)
        {
            if (m_pages != null)
            {
                foreach (AdvPageBase page in m_pages)
                {
                    page.AddComputerNodeChangeHandlers(vProConn);
                }
            }
        }

        /// <summary>
        /// The counterpart of AddComputerNodeChangeHandlers, passed to the same pages.
        /// </summary>
        public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
        {
            if (m_pages != null)
            {
                foreach (AdvPageBase page in m_pages)
                {
                    page.RemoveComputerNodeChangeHandlers(vProConn);
                }
            }
        }

        #endregion

        #region Public properties
        /// <summary>
        /// Shows exactly one task group for indexes 0 to 2; for example, index 1 shows the jobs
        /// group and hides the other two. Index 3 hides all three, and any other index leaves them
        /// unchanged. The groups are not null-checked, so this relies on load having created them.
        /// </summary>
        private void UpdateSideBarTaskGroup(int index)
        {
            switch (index)
            {
                case 0:
                    drivesTaskGroup.Visible = true;
                    jobsTaskGroup.Visible = false;
                    historyTaskGroup.Visible = false;
                    break;
                case 1:
                    drivesTaskGroup.Visible = false;
                    jobsTaskGroup.Visible = true;
                    historyTaskGroup.Visible = false;
                    break;
                case 2:
                    drivesTaskGroup.Visible = false;
                    jobsTaskGroup.Visible = false;
                    historyTaskGroup.Visible = true;
                    break;
                case 3:
                    drivesTaskGroup.Visible = false;
                    jobsTaskGroup.Visible = false;
                    historyTaskGroup.Visible = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only the setter is overridden; reading Connection still uses the base getter and returns
        /// the value just stored.
        /// </summary>
        public override VProConnection Connection
		{
			set
			{
                //save the new connection
                base.Connection = value;

                //pass it to each page
                if (Connection != null && m_pages != null)
                {
                    // Pages are updated only for a non-null connection, so setting null leaves
                    // every page on its previous connection.
                    foreach (AdvPageBase page in m_pages)
                    {
                        page.Connection = Connection;
                    }
                }
			}
		}
        #endregion

        #region overrides
        /// <summary>
        /// Notifies each page in tab order; it does nothing before load.
        /// </summary>
        public override void VolumesChanged()
        {
            if (m_pages != null)
            {
                foreach (AdvPageBase page in m_pages)
                {
                    page.VolumesChanged();
                }
            }
        }

        /// <summary>
        /// Same fan-out as VolumesChanged, for job changes.
        /// </summary>
        public override void JobsChanged()
        {
            if (m_pages != null)
            {
                foreach (AdvPageBase page in m_pages)
                {
                    page.JobsChanged();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region control events
        /// <summary>
        /// Open up the events view dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectEvent(object sender, System.EventArgs e)
        {
            // The wait cursor stays on while the dialog is built and shown modally, and is reset
            // when it closes.
            this.Cursor = Cursors.WaitCursor;
            // Reads Protector straight from m_Connection, so a connection must be present when the
            // item is clicked.
            DlgViewEvents dlg = new DlgViewEvents(m_Connection.Protector);
            dlg.ShowDialog(this);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Open up the progress view dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectProgress(object sender, System.EventArgs e)
        {
            // Passes this form's window handle to the progress dialog along with the connection's
            // Protector.
            GaldaLia.ProtectorUtils.ShowProgressDlg(this.Handle, m_Connection.Protector, false, false);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The panel is added before the sidebar, so the left-docked sidebar takes its strip first
        /// and the panel fills the rest; the sidebar then loads its saved settings, since
        /// SaveSettings is on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sbAdvanced = new UI.Controls.PelvetroSidebar();
            this.pnlAdvBase = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.m_imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.pnlAdvBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbAdvanced
            // 
            this.sbAdvanced.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.sbAdvanced.Dock = System.Windows.Forms.DockStyle.Left;
            this.sbAdvanced.Location = new System.Drawing.Point(0, 0);
            this.sbAdvanced.Name = "sbAdvanced";
            this.sbAdvanced.SaveSettings = true;
            this.sbAdvanced.SettingsKey = "SymSidebar";
            this.sbAdvanced.Size = new System.Drawing.Size(170, 370);
            this.sbAdvanced.TabIndex = 2;
            // 
            // pnlAdvBase
            // 
            this.pnlAdvBase.Controls.Add(this.tabControl);
            this.pnlAdvBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdvBase.Location = new System.Drawing.Point(160, 0);
            this.pnlAdvBase.Name = "pnlAdvBase";
            this.pnlAdvBase.Size = new System.Drawing.Size(403, 370);
            this.pnlAdvBase.TabIndex = 3;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(403, 370);
            this.tabControl.TabIndex = 0;
            // 
            // m_imageListMain
            // 
            this.m_imageListMain.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_imageListMain.ImageSize = new System.Drawing.Size(16, 16);
            this.m_imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // PageAdvanced
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(563, 370);
            this.Controls.Add(this.pnlAdvBase);
            this.Controls.Add(this.sbAdvanced);
            this.Name = "PageAdvanced";
            this.Text = "PageAdvanced";
            this.Load += new System.EventHandler(this.PageAdvanced_Load);
            ((System.Configuration.IPersistComponentSettings)this.sbAdvanced).LoadComponentSettings();
            this.pnlAdvBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
