namespace VPro.GaldaLia
{
    partial class DlgBackupMyComputerNow
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView m_JobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LocationHeader;
        private System.Windows.Forms.ColumnHeader LastRunHeader;
        private System.Windows.Forms.ColumnHeader NextRunHeader;
        private UI.Controls.PelvetroContextMenuStrip m_JobsListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_BackupNowContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_EditJobContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_CreateJobContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteJobContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DisableContextMenuItem;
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
        private System.Windows.Forms.ToolStripMenuItem m_DisableMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_DeleteJobMenuItem;
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelProgress;
        private System.Windows.Forms.StatusBarPanel m_statusBarPanelMain;
        private System.Windows.Forms.Timer m_Timer;
        private System.Windows.Forms.ToolStripMenuItem m_ChangeScheduleMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_BackupNowMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem2;
        private UI.Controls.SymButton m_ActionButton;
        private System.Windows.Forms.ToolStripMenuItem m_PreviewContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PreviewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RunWithOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RunWithOptionsContextMenuItem;
        private System.Windows.Forms.ToolStrip m_ToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbBackupNowButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tsbCreateNewBackupButton;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveBackupButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_tsbEditScheduleButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditSettingsButton;
        private System.Windows.Forms.ToolStripMenuItem m_EditOffsiteMenuItem;
        private System.Windows.Forms.ToolStripButton m_tsbEditOffsiteButton;
        private System.Windows.Forms.ToolStripMenuItem m_EditOffsiteContextMenuItem;
        private System.Windows.Forms.ColumnHeader OffsiteHeader;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesMenuItem;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.Timer m_timerUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;

        /// <summary>
        /// Clean up any resources being used.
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgBackupMyComputerNow));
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
            this.m_DisableMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DeleteJobMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusBarPanelProgress = new System.Windows.Forms.StatusBarPanel();
            this.m_HiddenCloseButton = new System.Windows.Forms.Button();
            this.m_statusBarPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_ChangeScheduleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_BackupNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_JobsListViewContextMenu = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_RunWithOptionsContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PreviewContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_CreateJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DeleteJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ChangeScheduleContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditJobContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditOffsiteContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DisableContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.OffsiteHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new UI.Controls.MenuStatusStrip();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_BackupNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RunWithOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_PreviewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_EditOffsiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ActionButton = new UI.Controls.SymButton();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbBackupNowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbCreateNewBackupButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveBackupButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbEditScheduleButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditSettingsButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditOffsiteButton = new System.Windows.Forms.ToolStripButton();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).BeginInit();
            this.m_JobsListViewContextMenu.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_ActionButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 276);
            this.BaseButtonBar.Size = new System.Drawing.Size(832, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_ToolStrip);
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(832, 252);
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
            this.m_CreateJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_CreateJobMenuItem.Text = "*&Define New Backup";
            this.m_CreateJobMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(181, 6);
            // 
            // m_EditJobMenuItem
            // 
            this.m_EditJobMenuItem.Name = "m_EditJobMenuItem";
            this.m_EditJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_EditJobMenuItem.Text = "*Edit S&ettings";
            this.m_EditJobMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_DisableMenuItem
            // 
            this.m_DisableMenuItem.Name = "m_DisableMenuItem";
            this.m_DisableMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_DisableMenuItem.Text = "*Disable Backup";
            this.m_DisableMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(181, 6);
            // 
            // m_DeleteJobMenuItem
            // 
            this.m_DeleteJobMenuItem.Name = "m_DeleteJobMenuItem";
            this.m_DeleteJobMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.m_DeleteJobMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_DeleteJobMenuItem.Text = "*&Remove Backup";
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
            this.m_ChangeScheduleMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_ChangeScheduleMenuItem.Text = "*Edit &Schedule";
            this.m_ChangeScheduleMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_BackupNowContextMenuItem
            // 
            this.m_BackupNowContextMenuItem.Name = "m_BackupNowContextMenuItem";
            this.m_BackupNowContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_BackupNowContextMenuItem.Text = "*Backup Now";
            this.m_BackupNowContextMenuItem.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // m_JobsListViewContextMenu
            // 
            this.m_JobsListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_BackupNowContextMenuItem,
            this.m_RunWithOptionsContextMenuItem,
            this.m_PreviewContextMenuItem,
            this.toolStripSeparator4,
            this.m_CreateJobContextMenuItem,
            this.m_DeleteJobContextMenuItem,
            this.toolStripSeparator5,
            this.m_ChangeScheduleContextMenuItem,
            this.m_EditJobContextMenuItem,
            this.m_EditOffsiteContextMenuItem,
            this.toolStripSeparator6,
            this.m_DisableContextMenuItem,
            this.toolStripSeparator7,
            this.m_PropertiesContextMenuItem});
            this.m_JobsListViewContextMenu.Name = "m_JobsListViewContextMenu";
            this.m_JobsListViewContextMenu.Size = new System.Drawing.Size(178, 248);
            // 
            // m_RunWithOptionsContextMenuItem
            // 
            this.m_RunWithOptionsContextMenuItem.Name = "m_RunWithOptionsContextMenuItem";
            this.m_RunWithOptionsContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_RunWithOptionsContextMenuItem.Text = "*Run with Options";
            this.m_RunWithOptionsContextMenuItem.Click += new System.EventHandler(this.OnRunWithOptionsMenuItemClick);
            // 
            // m_PreviewContextMenuItem
            // 
            this.m_PreviewContextMenuItem.Name = "m_PreviewContextMenuItem";
            this.m_PreviewContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_PreviewContextMenuItem.Text = "*Preview";
            this.m_PreviewContextMenuItem.Click += new System.EventHandler(this.OnPreviewMenuItemClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(174, 6);
            // 
            // m_CreateJobContextMenuItem
            // 
            this.m_CreateJobContextMenuItem.Name = "m_CreateJobContextMenuItem";
            this.m_CreateJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_CreateJobContextMenuItem.Text = "*Create New Backup";
            this.m_CreateJobContextMenuItem.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_DeleteJobContextMenuItem
            // 
            this.m_DeleteJobContextMenuItem.Name = "m_DeleteJobContextMenuItem";
            this.m_DeleteJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_DeleteJobContextMenuItem.Text = "*Delete";
            this.m_DeleteJobContextMenuItem.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
            // 
            // m_ChangeScheduleContextMenuItem
            // 
            this.m_ChangeScheduleContextMenuItem.Name = "m_ChangeScheduleContextMenuItem";
            this.m_ChangeScheduleContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_ChangeScheduleContextMenuItem.Text = "*Schedule";
            this.m_ChangeScheduleContextMenuItem.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_EditJobContextMenuItem
            // 
            this.m_EditJobContextMenuItem.Name = "m_EditJobContextMenuItem";
            this.m_EditJobContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_EditJobContextMenuItem.Text = "*Modify";
            this.m_EditJobContextMenuItem.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_EditOffsiteContextMenuItem
            // 
            this.m_EditOffsiteContextMenuItem.Name = "m_EditOffsiteContextMenuItem";
            this.m_EditOffsiteContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_EditOffsiteContextMenuItem.Text = "*Edit Offsite...";
            this.m_EditOffsiteContextMenuItem.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(174, 6);
            // 
            // m_DisableContextMenuItem
            // 
            this.m_DisableContextMenuItem.Name = "m_DisableContextMenuItem";
            this.m_DisableContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_DisableContextMenuItem.Text = "*Disable Backup";
            this.m_DisableContextMenuItem.Click += new System.EventHandler(this.OnEnableDisableMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(174, 6);
            // 
            // m_PropertiesContextMenuItem
            // 
            this.m_PropertiesContextMenuItem.Name = "m_PropertiesContextMenuItem";
            this.m_PropertiesContextMenuItem.Size = new System.Drawing.Size(177, 22);
            this.m_PropertiesContextMenuItem.Text = "*Properties";
            this.m_PropertiesContextMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 141;
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(8, 49);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(816, 16);
            this.m_lDescription.TabIndex = 20;
            this.m_lDescription.Text = "*Select a backup from the list and click Backup Now.";
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader,
            this.OffsiteHeader});
            this.m_JobsListView.ContextMenuStrip = this.m_JobsListViewContextMenu;
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.HideSelection = false;
            this.m_JobsListView.Location = new System.Drawing.Point(8, 65);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(814, 176);
            this.m_JobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_JobsListView.TabIndex = 22;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.OnJobsListViewSelectedIndexChanged);
            this.m_JobsListView.DoubleClick += new System.EventHandler(this.OnJobsListViewDoubleClick);
            this.m_JobsListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnJobsListViewColumnClick);
            this.m_JobsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnJobsListViewMouseMove);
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
            this.LastRunHeader.Width = 190;
            // 
            // OffsiteHeader
            // 
            this.OffsiteHeader.Text = "*Offsite";
            this.OffsiteHeader.Width = 100;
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
            this.m_BackupNowMenuItem,
            this.m_RunWithOptionsMenuItem,
            this.m_PreviewMenuItem,
            this.menuItem2,
            this.m_CreateJobMenuItem,
            this.m_DeleteJobMenuItem,
            this.menuItem4,
            this.m_ChangeScheduleMenuItem,
            this.m_EditJobMenuItem,
            this.m_EditOffsiteMenuItem,
            this.menuItem5,
            this.m_DisableMenuItem,
            this.toolStripSeparator3,
            this.m_PropertiesMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
            this.m_ToolsMenu.Text = "*Tools";
            // 
            // m_BackupNowMenuItem
            // 
            this.m_BackupNowMenuItem.Name = "m_BackupNowMenuItem";
            this.m_BackupNowMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_BackupNowMenuItem.Text = "*Run &Backup Now";
            this.m_BackupNowMenuItem.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // m_RunWithOptionsMenuItem
            // 
            this.m_RunWithOptionsMenuItem.Name = "m_RunWithOptionsMenuItem";
            this.m_RunWithOptionsMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_RunWithOptionsMenuItem.Text = "*Run with Options";
            this.m_RunWithOptionsMenuItem.Click += new System.EventHandler(this.OnRunWithOptionsMenuItemClick);
            // 
            // m_PreviewMenuItem
            // 
            this.m_PreviewMenuItem.Name = "m_PreviewMenuItem";
            this.m_PreviewMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_PreviewMenuItem.Text = "*Preview";
            this.m_PreviewMenuItem.Click += new System.EventHandler(this.OnPreviewMenuItemClick);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(181, 6);
            // 
            // m_EditOffsiteMenuItem
            // 
            this.m_EditOffsiteMenuItem.Name = "m_EditOffsiteMenuItem";
            this.m_EditOffsiteMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_EditOffsiteMenuItem.Text = "*Edit Offsite...";
            this.m_EditOffsiteMenuItem.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // m_PropertiesMenuItem
            // 
            this.m_PropertiesMenuItem.Name = "m_PropertiesMenuItem";
            this.m_PropertiesMenuItem.Size = new System.Drawing.Size(184, 22);
            this.m_PropertiesMenuItem.Text = "*Properties";
            this.m_PropertiesMenuItem.Click += new System.EventHandler(this.OnPropertiesMenuItemClick);
            // 
            // m_ActionButton
            // 
            this.m_ActionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_ActionButton, true);
            this.m_ActionButton.Location = new System.Drawing.Point(687, 10);
            this.m_ActionButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_ActionButton.Name = "m_ActionButton";
            this.m_ActionButton.Size = new System.Drawing.Size(142, 23);
            this.m_ActionButton.TabIndex = 0;
            this.m_ActionButton.Text = "*Back Up Now";
            this.m_ActionButton.UseVisualStyleBackColor = false;
            this.m_ActionButton.Visible = false;
            this.m_ActionButton.Click += new System.EventHandler(this.OnActionButtonClick);
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbBackupNowButton,
            this.toolStripSeparator1,
            this.m_tsbCreateNewBackupButton,
            this.m_tsbRemoveBackupButton,
            this.toolStripSeparator2,
            this.m_tsbEditScheduleButton,
            this.m_tsbEditSettingsButton,
            this.m_tsbEditOffsiteButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(832, 25);
            this.m_ToolStrip.TabIndex = 24;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbBackupNowButton
            // 
            this.m_tsbBackupNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbBackupNowButton.Name = "m_tsbBackupNowButton";
            this.m_tsbBackupNowButton.Size = new System.Drawing.Size(48, 22);
            this.m_tsbBackupNowButton.Text = "*Run...";
            this.m_tsbBackupNowButton.Click += new System.EventHandler(this.OnBackupNowButtonClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbCreateNewBackupButton
            // 
            this.m_tsbCreateNewBackupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbCreateNewBackupButton.Name = "m_tsbCreateNewBackupButton";
            this.m_tsbCreateNewBackupButton.Size = new System.Drawing.Size(121, 22);
            this.m_tsbCreateNewBackupButton.Text = "*Define New Backup...";
            this.m_tsbCreateNewBackupButton.Click += new System.EventHandler(this.OnCreateJobMenuItemClick);
            // 
            // m_tsbRemoveBackupButton
            // 
            this.m_tsbRemoveBackupButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveBackupButton.Name = "m_tsbRemoveBackupButton";
            this.m_tsbRemoveBackupButton.Size = new System.Drawing.Size(105, 22);
            this.m_tsbRemoveBackupButton.Text = "*Remove Backup...";
            this.m_tsbRemoveBackupButton.Click += new System.EventHandler(this.OnDeleteJobMenuItemClick);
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
            this.m_tsbEditScheduleButton.Size = new System.Drawing.Size(93, 22);
            this.m_tsbEditScheduleButton.Text = "*Edit Schedule...";
            this.m_tsbEditScheduleButton.Click += new System.EventHandler(this.OnChangeScheduleMenuItemClick);
            // 
            // m_tsbEditSettingsButton
            // 
            this.m_tsbEditSettingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditSettingsButton.Name = "m_tsbEditSettingsButton";
            this.m_tsbEditSettingsButton.Size = new System.Drawing.Size(89, 22);
            this.m_tsbEditSettingsButton.Text = "*Edit Settings...";
            this.m_tsbEditSettingsButton.Click += new System.EventHandler(this.OnEditJobMenuItemClick);
            // 
            // m_tsbEditOffsiteButton
            // 
            this.m_tsbEditOffsiteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditOffsiteButton.Name = "m_tsbEditOffsiteButton";
            this.m_tsbEditOffsiteButton.Size = new System.Drawing.Size(83, 22);
            this.m_tsbEditOffsiteButton.Text = "*Edit Offsite...";
            this.m_tsbEditOffsiteButton.Click += new System.EventHandler(this.m_EditOffsiteContextMenuItem_Click);
            // 
            // m_timerUpdate
            // 
            this.m_timerUpdate.Interval = 250;
            this.m_timerUpdate.Tick += new System.EventHandler(this.OnTimerUpdateTick);
            // 
            // DlgBackupMyComputerNow
            // 
            this.AcceptButton = this.m_ActionButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_HiddenCloseButton;
            this.ClientSize = new System.Drawing.Size(832, 316);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 250);
            this.Name = "DlgBackupMyComputerNow";
            this.Text = "*Backup My Computer Now";
            this.Load += new System.EventHandler(this.OnBackupMyComputerNowLoad);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_statusBarPanelMain)).EndInit();
            this.m_JobsListViewContextMenu.ResumeLayout(false);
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
