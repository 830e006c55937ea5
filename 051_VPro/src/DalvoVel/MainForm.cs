using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
    /// <summary>
    /// The console's main window: five tiles over the Home, Status, Tasks, Tools and Advanced pages,
    /// the View, Tasks and Help menus, and the connection to the selected computer's agent, which
    /// every page is given.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>Tab last chosen on the Advanced page.</summary>
        public static int AdvancedPaneIndex { get; set; }

        public readonly PageHome pageHome;
        public readonly PageStatus pageStatus;
        public readonly PageTasks pageTasks;
        public readonly PageTools pageTools;
        public readonly PageAdvanced pageAdvanced;
        public readonly PrimaryNavBar navBar = new PrimaryNavBar();
        public readonly MenuStrip menuStrip = new MenuStrip();
        private readonly Panel pnlPages = new Panel();
        /// <summary>Asks the agent every two seconds whether it still answers and whether its jobs changed.</summary>
        private readonly System.Windows.Forms.Timer tmrValidate = new System.Windows.Forms.Timer { Interval = 2000 };
        private readonly PageBase[] pages;
        private readonly Image[] tileImages, tileSelImages;
        private Computer m_cpu;
        private VProConnection m_conn;

        public MainForm()
        {
            Text = UIMainUtils.GetProductName();
            Icon = VProUtils.GetProductIcon();
            ClientSize = new Size(920, 660);
            pnlPages.Dock = DockStyle.Fill;
            // The last control added is docked first, so menuStrip takes the top, navBar sits
            // below it, and pnlPages fills what is left. pnlPages must be added first for this
            // layout.
            Controls.Add(pnlPages);
            Controls.Add(navBar);
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;

            // Each page is created with no connection. It gets one from SetConnection in OnLoad.
            pageHome = new PageHome(pnlPages, null);
            pageStatus = new PageStatus(pnlPages, null);
            pageTasks = new PageTasks(pnlPages, null);
            pageTools = new PageTools(pnlPages, null);
            pageAdvanced = new PageAdvanced(pnlPages, null);
            // The order of the pages must match tileImages, tileSelImages, tiles and viewKeys,
            // because a tile's Tag is used as an index into all of them.
            pages = new PageBase[] { pageHome, pageStatus, pageTasks, pageTools, pageAdvanced };
            pageTools.paneTools.CustomizeSrdFeatureClicked += miCreateRecoveryDisk_Click;

            tileImages = new Image[] { Properties.Resources.icn_navHome_def_32, Properties.Resources.icn_navMonitor_def_32, Properties.Resources.icn_navTasks_def_32, Properties.Resources.icn_navTools_def_32, Properties.Resources.icn_navSettings_def_32 };
            tileSelImages = new Image[] { Properties.Resources.icn_navHome_sel_32, Properties.Resources.icn_navMonitor_sel_32, Properties.Resources.icn_navTasks_sel_32, Properties.Resources.icn_navTools_sel_32, Properties.Resources.icn_navSettings_sel_32 };
            string[] tiles = { "TILE_HOME", "TILE_STATUS", "TILE_TASKS", "TILE_TOOLS", "TILE_ADVANCED" };
            // The handler is attached before any tile is added.
            navBar.TileCheckedChanged += navBar_TileCheckedChanged;
            for (int i = 0; i < pages.Length; i++)
                navBar.Items.Add(new Tile(Resources.StringTable.GetString(tiles[i]), tileImages[i]) { Tag = i });

            BuildMenus();
            // m_conn is set here without a null check. This is only valid because the timer is
            // started in OnLoad, after SetConnection.
            tmrValidate.Tick += delegate { m_conn.ValidateConnection(); };
        }

        #region Start
        /// <summary>Nothing to pull: beta tips come only with pre-release builds.</summary>
        public static void InitBetaComments()
        {
        }

        /// <summary>Connection to use at start instead of the selected computer's.</summary>
        public VProConnection CurVProConn { get; set; }

        public bool BRunEasySetup { get; set; }

        public bool BSkipLicensePrompt { get; set; }

        public bool ShowHiddenDrives { get; private set; }

        /// <summary>
        /// Start from a command line: a word that is no "-switch" names the computer to manage.
        /// Runs the message loop until the window closes.
        /// </summary>
        public void Run(string[] args)
        {
            foreach (string arg in args)
            {
                // Every word that is not a switch is added to the managed computers, and the last
                // such word becomes the computer to manage.
                if (!arg.StartsWith("-"))
                    m_cpu = ManagedComputers.GetManagedComputers().AddComputer(arg);
            }
            Application.Run(new MyApplicationContext(this));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no computer named on the command line, the initially selected computer is used.
            if (m_cpu == null)
                m_cpu = ManagedComputers.GetManagedComputers().InitialSelectedComputer;
            // CurVProConn, when it is set, takes the place of the computer's own connection.
            SetConnection(CurVProConn ?? m_cpu.Connection);
            ShowPage(pageHome);
            tmrValidate.Start();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SplashScreen.ShutDown(this);
            new StartupEvent().FireStartupEvent();
            // When the agent is not connected, neither the licence wizard nor the setup wizard
            // runs; Home shows the reconnect pane instead.
            if (!m_conn.IsConnected)
                return;
            // An unlicensed or expired agent asks for a licence first.
            if (!BSkipLicensePrompt && VProUtils.IsProductExpired(m_conn))
                new WizardInstallLicense(m_conn).ShowDialog(this);
            // Initial protection is set up only after any licence has been installed.
            if (BRunEasySetup)
                new DlgAddInitialProtection(m_conn, new ArrayList()).ShowDialog(this);
        }
        #endregion

        #region Connection and pages
        /// <summary>
        /// Connects when not yet connected, hands the connection to every page and follows its
        /// changes; a failed connection shows the reconnect pane on the Home page.
        /// </summary>
        private void SetConnection(VProConnection conn)
        {
            // Unsubscribing first keeps events from the previous connection away from the pages.
            if (m_conn != null)
            {
                m_conn.VolumesChanged -= OnVolumesChanged;
                m_conn.ImageJobsChanged -= OnJobsChanged;
                m_conn.JobCompletedChanged -= OnJobsChanged;
                m_conn.AgentStatusChanged -= OnAgentStatusChanged;
                pageAdvanced.RemoveComputerNodeChangeHandlers(m_conn);
            }
            m_conn = conn;
            // ConnectComputer blocks the UI thread, so a wait cursor is shown while it runs.
            Cursor = Cursors.WaitCursor;
            if (!conn.IsConnected)
                conn.ConnectComputer();
            Cursor = Cursors.Default;
            conn.ParentForm = this;
            conn.VolumesChanged += OnVolumesChanged;
            conn.ImageJobsChanged += OnJobsChanged;
            conn.JobCompletedChanged += OnJobsChanged;
            conn.AgentStatusChanged += OnAgentStatusChanged;
            foreach (PageBase page in pages)
                page.Connection = conn;
            pageAdvanced.AddComputerNodeChangeHandlers(conn);
            Text = UIMainUtils.GetProductName() + " - " + conn.ComputerName;
            // Called directly so that Home shows the state of the new connection right away; there
            // is no status change event for the state the connection already has.
            OnAgentStatusChanged(conn);
        }

        private void OnAgentStatusChanged(VProConnection conn)
        {
            if (conn.IsConnected)
                pageHome.SetConnected();
            else
                pageHome.SetDisconnected(conn.ComputerName);
        }

        private void OnVolumesChanged(VProConnection conn)
        {
            foreach (PageBase page in pages)
                page.VolumesChanged();
        }

        private void OnJobsChanged(VProConnection conn)
        {
            foreach (PageBase page in pages)
                page.JobsChanged();
        }

        private void navBar_TileCheckedChanged(object sender, TileEventArgs e)
        {
            int index = (int)e.Tile.Tag;
            // A tile swaps its image on both check and uncheck, but only a checked tile switches
            // pages.
            e.Tile.Image = (e.Tile.Checked ? tileSelImages : tileImages)[index];
            if (e.Tile.Checked)
            {
                foreach (PageBase page in pages)
                    page.Visible = page == pages[index];
            }
        }

        /// <summary>Shows a page as its tile does.</summary>
        public void ShowPage(PageBase page)
        {
            // The page must be one of the five pages. Any other page gives an index of -1, and
            // that throws.
            navBar.CheckedTile = navBar.Items[Array.IndexOf(pages, page)];
        }
        #endregion

        #region Menus
        private void BuildMenus()
        {
            ToolStripMenuItem view = AddMenu(menuStrip.Items, "MENU_VIEW", null);
            string[] viewKeys = { "MENU_VIEW_HOME", "MENU_VIEW_STATUS", "MENU_VIEW_TASKS", "MENU_VIEW_TOOLS", "MENU_VIEW_ADVANCED" };
            for (int i = 0; i < pages.Length; i++)
            {
                // The page is copied into a local so each delegate keeps its own page. Capturing i
                // would give every item i = 5 once the loop ends, which is outside the array.
                PageBase page = pages[i];
                AddMenu(view.DropDownItems, viewKeys[i], delegate { ShowPage(page); });
            }
            AddMenu(view.DropDownItems, "MENU_VIEW_RECOVERYDISK_STATUS", miRecoveryDiskStatus_Click);

            ToolStripMenuItem tasks = AddMenu(menuStrip.Items, "MENU_TASKS", null);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_BACKUP_NOW", pageHome.m_llBackupMyComputerNow_Click);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_ONE_TIME_BACKUP", pageTasks.paneTasks.OneTimeBackup_FeatureClicked);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_DEFINE_NEW", delegate { ShowPage(pageStatus); pageStatus.DefineNewBackupToolStripMenuItem_Click(this, EventArgs.Empty); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_RUN_MISSED_BACKUPS", delegate { if (Connected()) new DlgMissedBackup(m_conn, new ArrayList()).ShowDialog(this); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_RECOVER_COMPUTER", pageHome.m_llRecoveryMyComputer_Click);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_RECOVER_FILES", pageHome.m_llRecoverMyFiles_Click);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_COPY_HARDDRIVE", delegate { if (Connected()) VProUtils.ShowWizardCopyVolume(m_conn, this, null); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_ARCHIVE_RECOVERY_POINTS", delegate { if (Connected()) new WizardArchive(m_conn, null).ShowDialog(this); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_OPTIMIZE_RECOVERY_POINT_STORAGE", pageStatus.ManageBackupDestination_Clicked);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_CREATE_RECOVERY_DISK", miCreateRecoveryDisk_Click);
            tasks.DropDownItems.Add(new ToolStripSeparator());
            AddMenu(tasks.DropDownItems, "MENU_TASKS_GO_TO_DATE", delegate { ShowPage(pageStatus); pageStatus.GoToDate_Click(this, EventArgs.Empty); });
            ToolStripMenuItem hidden = AddMenu(tasks.DropDownItems, "MENU_TASKS_SHOW_HIDDEN_DRIVES", miShowHiddenDrives_Click);
            // CheckOnClick toggles Checked before Click fires, so the handler reads the new state.
            hidden.CheckOnClick = true;
            AddMenu(tasks.DropDownItems, "MENU_TASKS_RESCAN_DISKS", delegate { if (Connected()) m_conn.RescanDisks(); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_VIEW_EVENT_LOG", delegate { if (Connected()) pageAdvanced.OnSelectEvent(this, EventArgs.Empty); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_PROGRESS_AND_PERFORMANCE", delegate { if (Connected()) pageAdvanced.OnSelectProgress(this, EventArgs.Empty); });
            AddMenu(tasks.DropDownItems, "MENU_TASKS_OPTIONS", delegate { if (Connected()) new RADOptions(m_conn, m_conn.ComputerName).ShowDialog(this); });
            tasks.DropDownItems.Add(new ToolStripSeparator());
            AddMenu(tasks.DropDownItems, "MENU_TASKS_RECONNECT", miReconnect_Click);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_MANAGE_GROUPS", miManageGroups_Click);
            AddMenu(tasks.DropDownItems, "MENU_TASKS_DEPLOY_AGENT", miDeployAgent_Click).Visible = GaldaLiaConfig.AllowDeploy;

            ToolStripMenuItem help = AddMenu(menuStrip.Items, "MENU_HELP", null);
            AddMenu(help.DropDownItems, "MENU_HELP_CONTENTS", delegate { GaldaLia.HelpProvider.DisplayHelp(null); });
            AddMenu(help.DropDownItems, "MENU_HELP_TECHNICAL_SUPPORT", delegate { new DlgUserAssistance().ShowDialog(this); });
            AddMenu(help.DropDownItems, "MENU_CHANGE_LICENSE", delegate { if (Connected()) new WizardInstallLicense(m_conn).ShowDialog(this); }).Visible = GaldaLiaConfig.ShowChangeLicenseMenu;
            AddMenu(help.DropDownItems, "MENU_HELP_ABOUT", delegate { if (Connected()) new SymAbout(m_conn).ShowDialog(this); });
        }

        private static ToolStripMenuItem AddMenu(ToolStripItemCollection items, string key, EventHandler onClick)
        {
            // Name holds the string key, so an item can be found by key whatever language its text
            // is in.
            ToolStripMenuItem item = new ToolStripMenuItem(Resources.StringTable.GetString(key), null, onClick) { Name = key };
            items.Add(item);
            return item;
        }

        /// <summary>Revalidates the connection before a job, as the pages do.</summary>
        private bool Connected()
        {
            // Validating can change IsConnected, so it is read afterwards.
            m_conn.ValidateConnection();
            return m_conn.IsConnected;
        }

        private void miShowHiddenDrives_Click(object sender, EventArgs e)
        {
            ShowHiddenDrives = ((ToolStripMenuItem)sender).Checked;
            pageStatus.UpdateVisibleDrives(ShowHiddenDrives);
            pageAdvanced.UpdateVisibleDrives(ShowHiddenDrives);
        }

        /// <summary>Starts the recovery disk creator beside the console.</summary>
        public void miCreateRecoveryDisk_Click(object sender, EventArgs e)
        {
            if (!Connected())
                return;
            // SRDCreator.exe is expected in the console's own folder.
            string srdLaunchPath = Path.Combine(Application.StartupPath, "SRDCreator.exe");
            try
            {
                ProcessInvoker.CreateRecoveryDisk(srdLaunchPath, m_conn, m_conn.Protector, Handle, Text);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("MainForm.miCreateRecoveryEnvironmentToolStripMenuItem_Click exception: " + ex.Message);
                AlertDialog.Show(this, Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", srdLaunchPath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miRecoveryDiskStatus_Click(object sender, EventArgs e)
        {
            if (!Connected())
                return;
            // A missing or empty SRDCreationDate value means no recovery disk has been created
            // yet.
            SRDCreationStatus status = string.IsNullOrEmpty(VProUtils.ReadProductLevelRegistryString("SRDCreationDate")) ? SRDCreationStatus.NotCreated : SRDCreationStatus.Created;
            new DlgCreateSrdMessage(m_conn, m_conn.Protector, status).ShowDialog(this);
        }

        public void miReconnect_Click(object sender, EventArgs e)
        {
            // The dialog's result is not checked. SetConnection connects again if the connection
            // is down.
            new DlgConnect(m_cpu).ShowDialog(this);
            SetConnection(m_cpu.Connection);
        }

        /// <summary>Edits the computer list; Connect switches to the chosen computer.</summary>
        public void miManageGroups_Click(object sender, EventArgs e)
        {
            DlgComputerGroupMgmt dlg = new DlgComputerGroupMgmt(ManagedComputers.GetManagedComputers(), m_cpu);
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.SelectedComputer != null)
            {
                m_cpu = dlg.SelectedComputer;
                // Switching to another computer reuses the reconnect path with the newly chosen
                // m_cpu.
                miReconnect_Click(sender, e);
            }
        }

        public void miDeployAgent_Click(object sender, EventArgs e)
        {
            new DlgDeployAgent(m_cpu.Name, m_conn).ShowDialog(this);
        }
        #endregion
    }
}
