namespace VPro.DalvoVel
{
    partial class PageStatus
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();           
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_pnlDriveStatusBackground = new System.Windows.Forms.Panel();
            this.m_pnlDriveStatus = new System.Windows.Forms.Panel();
            this.m_llEditMonitorState = new System.Windows.Forms.LinkLabel();
            this.m_llStatusText = new System.Windows.Forms.LinkLabel();
            this.m_lblBackups = new System.Windows.Forms.Label();
            this.m_lblDriveStatus = new System.Windows.Forms.Label();
            this.m_pbStatusIcon = new System.Windows.Forms.PictureBox();
            this.m_lblStatusForDrive = new System.Windows.Forms.Label();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.TypeHeader = new System.Windows.Forms.ColumnHeader();
            this.LocationHeader = new System.Windows.Forms.ColumnHeader();
            this.LastRunHeader = new System.Windows.Forms.ColumnHeader();
            this.NextRunHeader = new System.Windows.Forms.ColumnHeader();
            this.OffsiteHeader = new System.Windows.Forms.ColumnHeader();
            this.m_FutureListViewContextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_lvRunBackupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvRunBackupWithOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_lvChangeScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvEditSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvEditOffsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_lvRemoveBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.m_lvEnableDisableBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.m_lvDefineNewBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvManageBackupLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lvCustomizeStatusReportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_pnlDriveStatusGradient = new VPro.DalvoVel.PanelDriveStatus();
            this.symPageStatusTimeLine = new VPro.GaldaLia.PageStatusTimeLine();
            this.DriveStatusImageList32 = new System.Windows.Forms.ImageList(this.components);
            this.m_ImageHistoryContextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_RecoverMyComputerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExploreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileFolderHistoryContextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_RecoverFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_FileFolderPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_MixedHistoryAndMultipleFutureContextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_RunBackupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ChangeScheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_EditSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_DefineNewBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RemoveBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.m_EnableDisableBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FutureContextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_RunBackupWithOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ManageBackupLocationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_CustomizeStatusReportingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_llLegend = new UI.Controls.MnemonicLinkLabel();
            this.m_pnlDriveStatusBackground.SuspendLayout();
            this.m_pnlDriveStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStatusIcon)).BeginInit();
            this.m_FutureListViewContextMenuStrip.SuspendLayout();
            this.m_ImageHistoryContextMenuStrip.SuspendLayout();
            this.m_FileFolderHistoryContextMenuStrip.SuspendLayout();
            this.m_FutureContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 1000;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // m_pnlDriveStatusBackground
            // 
            this.m_pnlDriveStatusBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlDriveStatusBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
            this.m_pnlDriveStatusBackground.Controls.Add(this.m_pnlDriveStatus);
            this.m_pnlDriveStatusBackground.Location = new System.Drawing.Point(14, 168);
            this.m_pnlDriveStatusBackground.Name = "m_pnlDriveStatusBackground";
            this.m_pnlDriveStatusBackground.Size = new System.Drawing.Size(601, 237);
            this.m_pnlDriveStatusBackground.TabIndex = 41;
            // 
            // m_pnlDriveStatus
            // 
            this.m_pnlDriveStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlDriveStatus.BackColor = System.Drawing.Color.White;
            this.m_pnlDriveStatus.Controls.Add(this.m_llEditMonitorState);
            this.m_pnlDriveStatus.Controls.Add(this.m_llStatusText);
            this.m_pnlDriveStatus.Controls.Add(this.m_lblBackups);
            this.m_pnlDriveStatus.Controls.Add(this.m_lblDriveStatus);
            this.m_pnlDriveStatus.Controls.Add(this.m_pbStatusIcon);
            this.m_pnlDriveStatus.Controls.Add(this.m_lblStatusForDrive);
            this.m_pnlDriveStatus.Controls.Add(this.m_JobsListView);
            this.m_pnlDriveStatus.Controls.Add(this.m_pnlDriveStatusGradient);
            this.m_pnlDriveStatus.Location = new System.Drawing.Point(1, 1);
            this.m_pnlDriveStatus.Name = "m_pnlDriveStatus";
            this.m_pnlDriveStatus.Size = new System.Drawing.Size(599, 235);
            this.m_pnlDriveStatus.TabIndex = 1;
            // 
            // m_llEditMonitorState
            // 
            this.m_llEditMonitorState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            
            this.m_llEditMonitorState.ForeColor = System.Drawing.Color.Black;
            this.m_llEditMonitorState.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llEditMonitorState.Location = new System.Drawing.Point(343, 7);
            this.m_llEditMonitorState.Name = "m_llEditMonitorState";
            this.m_llEditMonitorState.Size = new System.Drawing.Size(245, 30);
            this.m_llEditMonitorState.TabIndex = 14;
            this.m_llEditMonitorState.TabStop = true;
            this.m_llEditMonitorState.Text = "*This drive is being monitored for backup status.  Change monitoring settings";
            this.m_llEditMonitorState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_llEditMonitorState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditMonitorState_LinkClicked);
            // 
            // m_llStatusText
            // 
            this.m_llStatusText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));

            this.m_llStatusText.BackColor = System.Drawing.Color.Transparent;
            this.m_llStatusText.ForeColor = System.Drawing.Color.Black;
            this.m_llStatusText.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.m_llStatusText.Location = new System.Drawing.Point(202, 41);
            this.m_llStatusText.Name = "m_llStatusText";
            this.m_llStatusText.Size = new System.Drawing.Size(365, 85);
            this.m_llStatusText.TabIndex = 13;
            this.m_llStatusText.Text = "This  computer is currently protected by Drive Guardian.  All recommende" +
                "d drives, files and folders are being backed up on a regular schedule.";
            this.m_llStatusText.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.StatusText_LinkClicked);
            // 
            // m_lblBackups
            // 
            this.m_lblBackups.Location = new System.Drawing.Point(40, 105);
            this.m_lblBackups.Name = "m_lblBackups";
            this.m_lblBackups.Size = new System.Drawing.Size(134, 15);
            this.m_lblBackups.TabIndex = 12;
            this.m_lblBackups.Text = "*Backups";
            // 
            // m_lblDriveStatus
            // 
            this.m_lblDriveStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
            this.m_lblDriveStatus.Location = new System.Drawing.Point(66, 41);
            this.m_lblDriveStatus.Name = "m_lblDriveStatus";
            this.m_lblDriveStatus.Size = new System.Drawing.Size(130, 43);
            this.m_lblDriveStatus.TabIndex = 8;
            this.m_lblDriveStatus.Text = "*Protected";
            this.m_lblDriveStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pbStatusIcon
            // 
            this.m_pbStatusIcon.Location = new System.Drawing.Point(24, 45);
            this.m_pbStatusIcon.Name = "m_pbStatusIcon";
            this.m_pbStatusIcon.Size = new System.Drawing.Size(32, 32);
            this.m_pbStatusIcon.TabIndex = 7;
            this.m_pbStatusIcon.TabStop = false;
            // 
            // m_lblStatusForDrive
            // 
            this.m_lblStatusForDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           
            this.m_lblStatusForDrive.ForeColor = System.Drawing.Color.Black;
            this.m_lblStatusForDrive.Location = new System.Drawing.Point(18, 13);
            this.m_lblStatusForDrive.Name = "m_lblStatusForDrive";
            this.m_lblStatusForDrive.Size = new System.Drawing.Size(318, 22);
            this.m_lblStatusForDrive.TabIndex = 6;
            this.m_lblStatusForDrive.Text = "*Status for (C:\\)";
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));



            this.m_JobsListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.TypeHeader,
            this.LocationHeader,
            this.LastRunHeader,
            this.NextRunHeader,
            this.OffsiteHeader});
            this.m_JobsListView.ContextMenuStrip = this.m_FutureListViewContextMenuStrip;
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_JobsListView.HideSelection = false;
            this.m_JobsListView.Location = new System.Drawing.Point(38, 126);
            this.m_JobsListView.MultiSelect = false;
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(529, 95);
            this.m_JobsListView.TabIndex = 5;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.SelectedIndexChanged += new System.EventHandler(this.m_JobsListView_SelectedIndexChanged);
            this.m_JobsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_JobsListView_KeyDown);
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // TypeHeader
            // 
            this.TypeHeader.Text = "*Type";
            this.TypeHeader.Width = 131;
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
            // NextRunHeader
            // 
            this.NextRunHeader.Text = "*Next Run";
            this.NextRunHeader.Width = 141;
            // 
            // OffsiteHeader
            // 
            this.OffsiteHeader.Text = "*Offsite";
            this.OffsiteHeader.Width = 100;
            // 
            // m_FutureListViewContextMenuStrip
            // 
            this.m_FutureListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lvRunBackupsToolStripMenuItem,
            this.m_lvRunBackupWithOptionsToolStripMenuItem,
            this.toolStripSeparator6,
            this.m_lvChangeScheduleToolStripMenuItem,
            this.m_lvEditSettingsToolStripMenuItem,
            this.m_lvEditOffsiteToolStripMenuItem,
            this.toolStripSeparator7,
            this.m_lvRemoveBackupToolStripMenuItem,
            this.toolStripSeparator8,
            this.m_lvEnableDisableBackupToolStripMenuItem,
            this.toolStripSeparator9,
            this.m_lvDefineNewBackupToolStripMenuItem,
            this.m_lvManageBackupLocationToolStripMenuItem,
            this.m_lvCustomizeStatusReportingToolStripMenuItem});
            this.m_FutureListViewContextMenuStrip.Name = "timeLineElementFutureContextMenuStrip";
            this.m_FutureListViewContextMenuStrip.Size = new System.Drawing.Size(212, 248);
            // 
            // m_lvRunBackupsToolStripMenuItem
            // 
            this.m_lvRunBackupsToolStripMenuItem.Name = "m_lvRunBackupsToolStripMenuItem";
            this.m_lvRunBackupsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvRunBackupsToolStripMenuItem.Text = "*Run backup now";
            this.m_lvRunBackupsToolStripMenuItem.Click += new System.EventHandler(this.m_lvRunOrManageBackupsToolStripMenuItem_Click);
            // 
            // m_lvRunBackupWithOptionsToolStripMenuItem
            // 
            this.m_lvRunBackupWithOptionsToolStripMenuItem.Name = "m_lvRunBackupWithOptionsToolStripMenuItem";
            this.m_lvRunBackupWithOptionsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvRunBackupWithOptionsToolStripMenuItem.Text = "*Run backup with options";
            this.m_lvRunBackupWithOptionsToolStripMenuItem.Click += new System.EventHandler(this.m_lvRunOrManageBackupWithOptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(208, 6);
            // 
            // m_lvChangeScheduleToolStripMenuItem
            // 
            this.m_lvChangeScheduleToolStripMenuItem.Name = "m_lvChangeScheduleToolStripMenuItem";
            this.m_lvChangeScheduleToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvChangeScheduleToolStripMenuItem.Text = "*Change Schedule...";
            this.m_lvChangeScheduleToolStripMenuItem.Visible = false;
            this.m_lvChangeScheduleToolStripMenuItem.Click += new System.EventHandler(this.m_lvChangeScheduleToolStripMenuItem_Click);
            // 
            // m_lvEditSettingsToolStripMenuItem
            // 
            this.m_lvEditSettingsToolStripMenuItem.Name = "m_lvEditSettingsToolStripMenuItem";
            this.m_lvEditSettingsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvEditSettingsToolStripMenuItem.Text = "*Edit Settings...";
            this.m_lvEditSettingsToolStripMenuItem.Click += new System.EventHandler(this.m_lvEditSettingsToolStripMenuItem_Click);
            // 
            // m_lvEditOffsiteToolStripMenuItem
            // 
            this.m_lvEditOffsiteToolStripMenuItem.Name = "m_lvEditOffsiteToolStripMenuItem";
            this.m_lvEditOffsiteToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvEditOffsiteToolStripMenuItem.Text = "*Edit Offsite...";
            this.m_lvEditOffsiteToolStripMenuItem.Click += new System.EventHandler(this.m_lvEditOffsiteToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(208, 6);
            // 
            // m_lvRemoveBackupToolStripMenuItem
            // 
            this.m_lvRemoveBackupToolStripMenuItem.Name = "m_lvRemoveBackupToolStripMenuItem";
            this.m_lvRemoveBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvRemoveBackupToolStripMenuItem.Text = "*Remove Backup";
            this.m_lvRemoveBackupToolStripMenuItem.Click += new System.EventHandler(this.m_lvRemoveBackupToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(208, 6);
            // 
            // m_lvEnableDisableBackupToolStripMenuItem
            // 
            this.m_lvEnableDisableBackupToolStripMenuItem.Name = "m_lvEnableDisableBackupToolStripMenuItem";
            this.m_lvEnableDisableBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvEnableDisableBackupToolStripMenuItem.Text = "*Disable Backup";
            this.m_lvEnableDisableBackupToolStripMenuItem.Click += new System.EventHandler(this.m_lvEnableDisableBackupToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(208, 6);
            // 
            // m_lvDefineNewBackupToolStripMenuItem
            // 
            this.m_lvDefineNewBackupToolStripMenuItem.Name = "m_lvDefineNewBackupToolStripMenuItem";
            this.m_lvDefineNewBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvDefineNewBackupToolStripMenuItem.Text = "*Define New Backup...";
            this.m_lvDefineNewBackupToolStripMenuItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
            // 
            // m_lvManageBackupLocationToolStripMenuItem
            // 
            this.m_lvManageBackupLocationToolStripMenuItem.Name = "m_lvManageBackupLocationToolStripMenuItem";
            this.m_lvManageBackupLocationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvManageBackupLocationToolStripMenuItem.Text = "*Manage Backup Location";
            this.m_lvManageBackupLocationToolStripMenuItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
            // 
            // m_lvCustomizeStatusReportingToolStripMenuItem
            // 
            this.m_lvCustomizeStatusReportingToolStripMenuItem.Name = "m_lvCustomizeStatusReportingToolStripMenuItem";
            this.m_lvCustomizeStatusReportingToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_lvCustomizeStatusReportingToolStripMenuItem.Text = "*Customize Status Reporting";
            this.m_lvCustomizeStatusReportingToolStripMenuItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
            // 
            // m_pnlDriveStatusGradient
            // 
            this.m_pnlDriveStatusGradient.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));


            
            this.m_pnlDriveStatusGradient.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(173)))), ((int)(((byte)(8)))));
            this.m_pnlDriveStatusGradient.Location = new System.Drawing.Point(0, 0);
            this.m_pnlDriveStatusGradient.Name = "m_pnlDriveStatusGradient";
            this.m_pnlDriveStatusGradient.Size = new System.Drawing.Size(599, 235);
            this.m_pnlDriveStatusGradient.TabIndex = 0;
            // 
            // symPageStatusTimeLine
            // 
            this.symPageStatusTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));





            this.symPageStatusTimeLine.DatedItems = null;
            this.symPageStatusTimeLine.Initializing = false;
            this.symPageStatusTimeLine.IsDateResetRequired = true;
            this.symPageStatusTimeLine.Location = new System.Drawing.Point(15, 20);
            this.symPageStatusTimeLine.MaximumSize = new System.Drawing.Size(2940, 5000);
            this.symPageStatusTimeLine.Name = "symPageStatusTimeLine";
            this.symPageStatusTimeLine.NumberOfWeeksBeyondSelectedDate = 6;
            this.symPageStatusTimeLine.Size = new System.Drawing.Size(601, 141);
            this.symPageStatusTimeLine.TabIndex = 0;
            this.symPageStatusTimeLine.VProConnection = null;
            this.symPageStatusTimeLine.TimeLineClicked += new VPro.GaldaLia.PageStatusTimeLine.TimeLineClickHandler(this.symTimeLine_TimeLineClicked);
            this.symPageStatusTimeLine.SelectedIndexChanged += new VPro.GaldaLia.PageStatusTimeLine.SelectedIndexChangedHandler(this.symTimeLine_SelectedIndexChanged);
            // 
            // DriveStatusImageList32
            // 
            this.DriveStatusImageList32.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.DriveStatusImageList32.ImageSize = new System.Drawing.Size(32, 32);
            this.DriveStatusImageList32.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // m_ImageHistoryContextMenuStrip
            // 
            this.m_ImageHistoryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RecoverMyComputerToolStripMenuItem,
            this.m_ExploreToolStripMenuItem,
            this.toolStripSeparator4,
            this.m_PropertiesToolStripMenuItem});
            this.m_ImageHistoryContextMenuStrip.Name = "timeLineElementHistoryContextMenuStrip";
            this.m_ImageHistoryContextMenuStrip.Size = new System.Drawing.Size(197, 76);
            // 
            // m_RecoverMyComputerToolStripMenuItem
            // 
            this.m_RecoverMyComputerToolStripMenuItem.Name = "m_RecoverMyComputerToolStripMenuItem";
            this.m_RecoverMyComputerToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.m_RecoverMyComputerToolStripMenuItem.Text = "*Recover My Computer...";
            this.m_RecoverMyComputerToolStripMenuItem.Click += new System.EventHandler(this.m_RecoverMyComputerToolStripMenuItem_Click);
            // 
            // m_ExploreToolStripMenuItem
            // 
            this.m_ExploreToolStripMenuItem.Name = "m_ExploreToolStripMenuItem";
            this.m_ExploreToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.m_ExploreToolStripMenuItem.Text = "*Explore";
            this.m_ExploreToolStripMenuItem.Click += new System.EventHandler(this.m_ExploreToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(193, 6);
            // 
            // m_PropertiesToolStripMenuItem
            // 
            this.m_PropertiesToolStripMenuItem.Name = "m_PropertiesToolStripMenuItem";
            this.m_PropertiesToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.m_PropertiesToolStripMenuItem.Text = "*Properties...";
            this.m_PropertiesToolStripMenuItem.Click += new System.EventHandler(this.m_PropertiesToolStripMenuItem_Click);
            // 
            // m_FileFolderHistoryContextMenuStrip
            // 
            this.m_FileFolderHistoryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RecoverFilesToolStripMenuItem,
            this.toolStripSeparator5,
            this.m_FileFolderPropertiesToolStripMenuItem});
            this.m_FileFolderHistoryContextMenuStrip.Name = "timeLineFileFolderHistorContextMenuStrip";
            this.m_FileFolderHistoryContextMenuStrip.Size = new System.Drawing.Size(173, 54);
            // 
            // m_RecoverFilesToolStripMenuItem
            // 
            this.m_RecoverFilesToolStripMenuItem.Name = "m_RecoverFilesToolStripMenuItem";
            this.m_RecoverFilesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.m_RecoverFilesToolStripMenuItem.Text = "*Recover My Files...";
            this.m_RecoverFilesToolStripMenuItem.Click += new System.EventHandler(this.m_RecoverFilesToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(169, 6);
            // 
            // m_FileFolderPropertiesToolStripMenuItem
            // 
            this.m_FileFolderPropertiesToolStripMenuItem.Name = "m_FileFolderPropertiesToolStripMenuItem";
            this.m_FileFolderPropertiesToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.m_FileFolderPropertiesToolStripMenuItem.Text = "*Properties...";
            this.m_FileFolderPropertiesToolStripMenuItem.Click += new System.EventHandler(this.m_PropertiesToolStripMenuItem_Click);
            // 
            // m_MixedHistoryAndMultipleFutureContextMenuStrip
            // 
            this.m_MixedHistoryAndMultipleFutureContextMenuStrip.Name = "m_MixedHistoryAndMultipleFutureContextMenuStrip";
            this.m_MixedHistoryAndMultipleFutureContextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // m_RunBackupsToolStripMenuItem
            // 
            this.m_RunBackupsToolStripMenuItem.Name = "m_RunBackupsToolStripMenuItem";
            this.m_RunBackupsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_RunBackupsToolStripMenuItem.Text = "*Run backup now";
            this.m_RunBackupsToolStripMenuItem.Click += new System.EventHandler(this.m_RunBackupsToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(208, 6);
            // 
            // m_ChangeScheduleToolStripMenuItem
            // 
            this.m_ChangeScheduleToolStripMenuItem.Name = "m_ChangeScheduleToolStripMenuItem";
            this.m_ChangeScheduleToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_ChangeScheduleToolStripMenuItem.Text = "*Change Schedule...";
            this.m_ChangeScheduleToolStripMenuItem.Visible = false;
            this.m_ChangeScheduleToolStripMenuItem.Click += new System.EventHandler(this.m_ChangeScheduleToolStripMenuItem_Click);
            // 
            // m_EditSettingsToolStripMenuItem
            // 
            this.m_EditSettingsToolStripMenuItem.Name = "m_EditSettingsToolStripMenuItem";
            this.m_EditSettingsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_EditSettingsToolStripMenuItem.Text = "*Edit Settings...";
            this.m_EditSettingsToolStripMenuItem.Click += new System.EventHandler(this.m_EditSettingsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
            // 
            // m_DefineNewBackupToolStripMenuItem
            // 
            this.m_DefineNewBackupToolStripMenuItem.Name = "m_DefineNewBackupToolStripMenuItem";
            this.m_DefineNewBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_DefineNewBackupToolStripMenuItem.Text = "*Define New Backup...";
            this.m_DefineNewBackupToolStripMenuItem.Click += new System.EventHandler(this.DefineNewBackupToolStripMenuItem_Click);
            // 
            // m_RemoveBackupToolStripMenuItem
            // 
            this.m_RemoveBackupToolStripMenuItem.Name = "m_RemoveBackupToolStripMenuItem";
            this.m_RemoveBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_RemoveBackupToolStripMenuItem.Text = "*Remove Backup";
            this.m_RemoveBackupToolStripMenuItem.Click += new System.EventHandler(this.m_RemoveBackupToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(208, 6);
            // 
            // m_EnableDisableBackupToolStripMenuItem
            // 
            this.m_EnableDisableBackupToolStripMenuItem.Name = "m_EnableDisableBackupToolStripMenuItem";
            this.m_EnableDisableBackupToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_EnableDisableBackupToolStripMenuItem.Text = "*Disable Backup";
            this.m_EnableDisableBackupToolStripMenuItem.Click += new System.EventHandler(this.m_EnableDisableBackupToolStripMenuItem_Click);
            // 
            // m_FutureContextMenuStrip
            // 
            this.m_FutureContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RunBackupsToolStripMenuItem,
            this.m_RunBackupWithOptionsToolStripMenuItem,
            this.toolStripSeparator1,
            this.m_ChangeScheduleToolStripMenuItem,
            this.m_EditSettingsToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_RemoveBackupToolStripMenuItem,
            this.toolStripSeparator3,
            this.m_EnableDisableBackupToolStripMenuItem,
            this.toolStripSeparator10,
            this.m_DefineNewBackupToolStripMenuItem,
            this.m_ManageBackupLocationToolStripMenuItem,
            this.m_CustomizeStatusReportingToolStripMenuItem});
            this.m_FutureContextMenuStrip.Name = "timeLineElementFutureContextMenuStrip";
            this.m_FutureContextMenuStrip.Size = new System.Drawing.Size(212, 248);
            // 
            // m_RunBackupWithOptionsToolStripMenuItem
            // 
            this.m_RunBackupWithOptionsToolStripMenuItem.Name = "m_RunBackupWithOptionsToolStripMenuItem";
            this.m_RunBackupWithOptionsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_RunBackupWithOptionsToolStripMenuItem.Text = "*Run backup with options...";
            this.m_RunBackupWithOptionsToolStripMenuItem.Click += new System.EventHandler(this.m_RunBackupWithOptionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(208, 6);
            // 
            // m_ManageBackupLocationToolStripMenuItem
            // 
            this.m_ManageBackupLocationToolStripMenuItem.Name = "m_ManageBackupLocationToolStripMenuItem";
            this.m_ManageBackupLocationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_ManageBackupLocationToolStripMenuItem.Text = "*Manage Backup Location";
            this.m_ManageBackupLocationToolStripMenuItem.Click += new System.EventHandler(this.ManageBackupDestination_Clicked);
            // 
            // m_CustomizeStatusReportingToolStripMenuItem
            // 
            this.m_CustomizeStatusReportingToolStripMenuItem.Name = "m_CustomizeStatusReportingToolStripMenuItem";
            this.m_CustomizeStatusReportingToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.m_CustomizeStatusReportingToolStripMenuItem.Text = "*Customize Status Reporting";
            this.m_CustomizeStatusReportingToolStripMenuItem.Click += new System.EventHandler(this.CustomizeStatusReporting_Click);
            // 
            // m_llLegend
            // 
            this.m_llLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));


            
           this.m_llLegend.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llLegend.Location = new System.Drawing.Point(280, 0);
            this.m_llLegend.Name = "m_llLegend";
            this.m_llLegend.Size = new System.Drawing.Size(336, 20);
            this.m_llLegend.TabIndex = 1;
            this.m_llLegend.TabStop = true;
            this.m_llLegend.Text = "*Legend...";
            this.m_llLegend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_llLegend.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Legend_LinkClicked);
            // 
            // PageStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(625, 417);
            this.Controls.Add(this.m_llLegend);
            this.Controls.Add(this.m_pnlDriveStatusBackground);
            this.Controls.Add(this.symPageStatusTimeLine);
            this.Name = "PageStatus";
            this.Text = "PageStatus";
            this.VisibleChanged += new System.EventHandler(this.PageStatus_VisibleChanged);
            this.m_pnlDriveStatusBackground.ResumeLayout(false);
            this.m_pnlDriveStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbStatusIcon)).EndInit();
            this.m_FutureListViewContextMenuStrip.ResumeLayout(false);
            this.m_ImageHistoryContextMenuStrip.ResumeLayout(false);
            this.m_FileFolderHistoryContextMenuStrip.ResumeLayout(false);
            this.m_FutureContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
