namespace MIBELIX.GranularRestore
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStatusStrip = new UI.Controls.MenuStatusStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.filesAndFoldersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exchangeMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharePointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletedMailMessagesToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.deletedMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readingPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorRefresh = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.recoverMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewInOutlookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpAndSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.GardetecOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elnetecOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.runLiveUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.appStatusBar = new MIBELIX.UIControl.AppStatusBar();
            this.backupDateComboBox = new System.Windows.Forms.ComboBox();
            this.backupDateLabel = new System.Windows.Forms.Label();
            this.parentButtonTab = new MIBELIX.UIControl.ButtonTab();
            this.filesFoldersButtonTabPage = new MIBELIX.UIControl.ButtonTabPage();
            this.fileRestoreView = new MIBELIX.FilesAndFoldersControl.FileRestoreView();
            this.sharePointButtonTabPage = new MIBELIX.UIControl.ButtonTabPage();
            this.sharePointRestoreView = new MIBELIX.SharePointControl.SharePointRestoreView();
            this.exchangeMailButtonTabPage = new MIBELIX.UIControl.ButtonTabPage();
            this.exchangeMailRestoreView = new MIBELIX.ExchangeMailControl.ExchangeMailRestoreView();
            this.menuStatusStrip.SuspendLayout();
            this.parentButtonTab.SuspendLayout();
            this.filesFoldersButtonTabPage.SuspendLayout();
            this.sharePointButtonTabPage.SuspendLayout();
            this.exchangeMailButtonTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStatusStrip
            // 
            resources.ApplyResources(this.menuStatusStrip, "menuStatusStrip");
            this.menuStatusStrip.HideItemsDirection = UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Left;
            this.menuStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.taskToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStatusStrip.Name = "menuStatusStrip";
            this.menuStatusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStatusStrip_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.connectToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.fileToolStripSeparator1,
            this.recentFileToolStripMenuItem,
            this.fileToolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnFileToolStripMenuItemDropDownOpening);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpenToolStripMenuItemClick);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.OnConnectToolStripMenuItemClick);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.OnCloseToolStripMenuItemClick);
            // 
            // fileToolStripSeparator1
            // 
            this.fileToolStripSeparator1.Name = "fileToolStripSeparator1";
            resources.ApplyResources(this.fileToolStripSeparator1, "fileToolStripSeparator1");
            // 
            // recentFileToolStripMenuItem
            // 
            this.recentFileToolStripMenuItem.Name = "recentFileToolStripMenuItem";
            resources.ApplyResources(this.recentFileToolStripMenuItem, "recentFileToolStripMenuItem");
            // 
            // fileToolStripSeparator2
            // 
            this.fileToolStripSeparator2.Name = "fileToolStripSeparator2";
            resources.ApplyResources(this.fileToolStripSeparator2, "fileToolStripSeparator2");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitToolStripMenuItemClick);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionsToolStripMenuItem,
            this.toolStripSeparator6,
            this.filesAndFoldersToolStripMenuItem,
            this.exchangeMailToolStripMenuItem,
            this.deletedMailMessagesToolStripSeparator,
            this.deletedMessagesToolStripMenuItem,
            this.readingPaneToolStripMenuItem,
            this.toolStripSeparator5,
            this.statusBarToolStripMenuItem,
            this.toolStripSeparatorRefresh,
            this.refreshToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnViewToolStripMenuItemDropDownOpening);
            // 
            // versionsToolStripMenuItem
            // 
            this.versionsToolStripMenuItem.Name = "versionsToolStripMenuItem";
            resources.ApplyResources(this.versionsToolStripMenuItem, "versionsToolStripMenuItem");
            this.versionsToolStripMenuItem.Click += new System.EventHandler(this.OnVersionsToolStripMenuItemClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // filesAndFoldersToolStripMenuItem
            // 
            this.filesAndFoldersToolStripMenuItem.Name = "filesAndFoldersToolStripMenuItem";
            resources.ApplyResources(this.filesAndFoldersToolStripMenuItem, "filesAndFoldersToolStripMenuItem");
            this.filesAndFoldersToolStripMenuItem.Tag = "0";
            this.filesAndFoldersToolStripMenuItem.Click += new System.EventHandler(this.OnFilesAndFoldersToolStripMenuItemClick);
            // 
            // exchangeMailToolStripMenuItem
            // 
            this.exchangeMailToolStripMenuItem.Name = "exchangeMailToolStripMenuItem";
            resources.ApplyResources(this.exchangeMailToolStripMenuItem, "exchangeMailToolStripMenuItem");
            this.exchangeMailToolStripMenuItem.Tag = "1";
            this.exchangeMailToolStripMenuItem.Click += new System.EventHandler(this.OnExchangeMailToolStripMenuItemClick);
            // 
            // sharePointToolStripMenuItem
            // 
            this.sharePointToolStripMenuItem.Name = "sharePointToolStripMenuItem";
            resources.ApplyResources(this.sharePointToolStripMenuItem, "sharePointToolStripMenuItem");
            this.sharePointToolStripMenuItem.Tag = "2";
            this.sharePointToolStripMenuItem.Click += new System.EventHandler(this.OnSharePointToolStripMenuItemClick);
            // 
            // deletedMailMessagesToolStripSeparator
            // 
            this.deletedMailMessagesToolStripSeparator.Name = "deletedMailMessagesToolStripSeparator";
            resources.ApplyResources(this.deletedMailMessagesToolStripSeparator, "deletedMailMessagesToolStripSeparator");
            // 
            // deletedMessagesToolStripMenuItem
            // 
            this.deletedMessagesToolStripMenuItem.Name = "deletedMessagesToolStripMenuItem";
            resources.ApplyResources(this.deletedMessagesToolStripMenuItem, "deletedMessagesToolStripMenuItem");
            this.deletedMessagesToolStripMenuItem.Click += new System.EventHandler(this.OnDeletedMessagesToolStripMenuItemClick);
            // 
            // readingPaneToolStripMenuItem
            // 
            this.readingPaneToolStripMenuItem.Checked = true;
            this.readingPaneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.readingPaneToolStripMenuItem.Name = "readingPaneToolStripMenuItem";
            resources.ApplyResources(this.readingPaneToolStripMenuItem, "readingPaneToolStripMenuItem");
            this.readingPaneToolStripMenuItem.Click += new System.EventHandler(this.OnReadingPaneToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.OnStatusBarToolStripMenuItemClick);
            // 
            // toolStripSeparatorRefresh
            // 
            this.toolStripSeparatorRefresh.Name = "toolStripSeparatorRefresh";
            resources.ApplyResources(this.toolStripSeparatorRefresh, "toolStripSeparatorRefresh");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.OnRefreshToolStripMenuItemClick);
            // 
            // taskToolStripMenuItem
            // 
            this.taskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreFilesToolStripMenuItem,
            this.openFileToolStripMenuItem,
            this.propertiesToolStripMenuItem,
            this.toolStripSeparator7,
            this.recoverMailToolStripMenuItem,
            this.viewInOutlookToolStripMenuItem,
            this.forwardToolStripMenuItem});
            this.taskToolStripMenuItem.Name = "taskToolStripMenuItem";
            resources.ApplyResources(this.taskToolStripMenuItem, "taskToolStripMenuItem");
            this.taskToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnTaskToolStripMenuItemDropDownOpening);
            // 
            // restoreFilesToolStripMenuItem
            // 
            this.restoreFilesToolStripMenuItem.Name = "restoreFilesToolStripMenuItem";
            resources.ApplyResources(this.restoreFilesToolStripMenuItem, "restoreFilesToolStripMenuItem");
            this.restoreFilesToolStripMenuItem.Click += new System.EventHandler(this.OnRestoreFilesToolStripMenuItemClick);
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            resources.ApplyResources(this.openFileToolStripMenuItem, "openFileToolStripMenuItem");
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.OnOpenFileToolStripMenuItemClick);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.OnPropertiesToolStripMenuItemClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // recoverMailToolStripMenuItem
            // 
            this.recoverMailToolStripMenuItem.Name = "recoverMailToolStripMenuItem";
            resources.ApplyResources(this.recoverMailToolStripMenuItem, "recoverMailToolStripMenuItem");
            this.recoverMailToolStripMenuItem.Click += new System.EventHandler(this.OnRecoverMailToolStripMenuItemClick);
            // 
            // viewInOutlookToolStripMenuItem
            // 
            this.viewInOutlookToolStripMenuItem.Name = "viewInOutlookToolStripMenuItem";
            resources.ApplyResources(this.viewInOutlookToolStripMenuItem, "viewInOutlookToolStripMenuItem");
            this.viewInOutlookToolStripMenuItem.Click += new System.EventHandler(this.OnViewInOutlookToolStripMenuItemClick);
            // 
            // forwardToolStripMenuItem
            // 
            this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
            resources.ApplyResources(this.forwardToolStripMenuItem, "forwardToolStripMenuItem");
            this.forwardToolStripMenuItem.Click += new System.EventHandler(this.OnForwardToolStripMenuItemClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpAndSupportToolStripMenuItem,
            this.helpToolStripSeparator1,
            this.GardetecOnlineToolStripMenuItem,
            this.elnetecOnlineToolStripMenuItem,
            this.helpToolStripSeparator,
            this.runLiveUpdateToolStripMenuItem,
            this.aboutStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpAndSupportToolStripMenuItem
            // 
            this.helpAndSupportToolStripMenuItem.Name = "helpAndSupportToolStripMenuItem";
            resources.ApplyResources(this.helpAndSupportToolStripMenuItem, "helpAndSupportToolStripMenuItem");
            this.helpAndSupportToolStripMenuItem.Click += new System.EventHandler(this.OnHelpSupportToolStripMenuItemClick);
            // 
            // helpToolStripSeparator1
            // 
            this.helpToolStripSeparator1.Name = "helpToolStripSeparator1";
            resources.ApplyResources(this.helpToolStripSeparator1, "helpToolStripSeparator1");
            // 
            // GardetecOnlineToolStripMenuItem
            // 
            this.GardetecOnlineToolStripMenuItem.Name = "GardetecOnlineToolStripMenuItem";
            resources.ApplyResources(this.GardetecOnlineToolStripMenuItem, "GardetecOnlineToolStripMenuItem");
            this.GardetecOnlineToolStripMenuItem.Click += new System.EventHandler(this.OnOnlineToolStripMenuItemClick);
            // 
            // elnetecOnlineToolStripMenuItem
            // 
            this.elnetecOnlineToolStripMenuItem.Name = "elnetecOnlineToolStripMenuItem";
            resources.ApplyResources(this.elnetecOnlineToolStripMenuItem, "elnetecOnlineToolStripMenuItem");
            this.elnetecOnlineToolStripMenuItem.Click += new System.EventHandler(this.OnELNETECOnlineToolStripMenuItemClick);
            // 
            // helpToolStripSeparator
            // 
            this.helpToolStripSeparator.Name = "helpToolStripSeparator";
            resources.ApplyResources(this.helpToolStripSeparator, "helpToolStripSeparator");
            // 
            // runLiveUpdateToolStripMenuItem
            // 
            this.runLiveUpdateToolStripMenuItem.Name = "runLiveUpdateToolStripMenuItem";
            resources.ApplyResources(this.runLiveUpdateToolStripMenuItem, "runLiveUpdateToolStripMenuItem");
            this.runLiveUpdateToolStripMenuItem.Click += new System.EventHandler(this.OnRunLiveUpdateToolStripMenuItemClick);
            // 
            // aboutStripMenuItem
            // 
            this.aboutStripMenuItem.Name = "aboutStripMenuItem";
            resources.ApplyResources(this.aboutStripMenuItem, "aboutStripMenuItem");
            this.aboutStripMenuItem.Click += new System.EventHandler(this.OnAboutToolStripMenuItemClick);
            // 
            // appStatusBar
            // 
            this.appStatusBar.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.appStatusBar, "appStatusBar");
            this.appStatusBar.Name = "appStatusBar";
            // 
            // backupDateComboBox
            // 
            resources.ApplyResources(this.backupDateComboBox, "backupDateComboBox");
            this.backupDateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.backupDateComboBox.FormattingEnabled = true;
            this.backupDateComboBox.Name = "backupDateComboBox";
            this.backupDateComboBox.DataSourceChanged += new System.EventHandler(this.OnBackupDateComboBoxDataSourceChanged);
            this.backupDateComboBox.SelectedIndexChanged += new System.EventHandler(this.OnBackupDateComboBoxSelectedIndexChanged);
            // 
            // backupDateLabel
            // 
            resources.ApplyResources(this.backupDateLabel, "backupDateLabel");
            this.backupDateLabel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.backupDateLabel.Name = "backupDateLabel";
            // 
            // parentButtonTab
            // 
            this.parentButtonTab.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.parentButtonTab, "parentButtonTab");
            this.parentButtonTab.Controls.Add(this.filesFoldersButtonTabPage);
            this.parentButtonTab.Controls.Add(this.sharePointButtonTabPage);
            this.parentButtonTab.Controls.Add(this.exchangeMailButtonTabPage);
            this.parentButtonTab.Name = "parentButtonTab";
            this.parentButtonTab.Pages.AddRange(new MIBELIX.UIControl.ButtonTabPage[] {
            this.filesFoldersButtonTabPage,
            this.exchangeMailButtonTabPage,
            this.sharePointButtonTabPage});
            this.parentButtonTab.AfterSwitchPages += new MIBELIX.UIControl.ButtonTab.AfterSwitchPagesEventHandler(this.OnButtonTabAfterSwitchPages);
            // 
            // filesFoldersButtonTabPage
            // 
            this.filesFoldersButtonTabPage.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.filesFoldersButtonTabPage.Controls.Add(this.fileRestoreView);
            resources.ApplyResources(this.filesFoldersButtonTabPage, "filesFoldersButtonTabPage");
            this.filesFoldersButtonTabPage.Name = "filesFoldersButtonTabPage";
            this.filesFoldersButtonTabPage.Title = "Files and Folders";
            // 
            // fileRestoreView
            // 
            this.fileRestoreView.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            resources.ApplyResources(this.fileRestoreView, "fileRestoreView");
            this.fileRestoreView.Name = "fileRestoreView";
            this.fileRestoreView.StateChangeCallback = null;
            this.fileRestoreView.StateChangeMessageCallback = null;
            // 
            // sharePointButtonTabPage
            // 
            this.sharePointButtonTabPage.BackColor = System.Drawing.Color.FromArgb(203, 208, 215);
            this.sharePointButtonTabPage.Controls.Add(this.sharePointRestoreView);
            resources.ApplyResources(this.sharePointButtonTabPage, "sharePointButtonTabPage");
            this.sharePointButtonTabPage.Name = "sharePointButtonTabPage";
            this.sharePointButtonTabPage.Title = "SharePoint Documents";
            // 
            // sharePointRestoreView
            // 
            this.sharePointRestoreView.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.sharePointRestoreView, "sharePointRestoreView");
            this.sharePointRestoreView.Name = "sharePointRestoreView";
            this.sharePointRestoreView.StateChangeCallback = null;
            this.sharePointRestoreView.StateChangeMessageCallback = null;
            // 
            // exchangeMailButtonTabPage
            // 
            this.exchangeMailButtonTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.exchangeMailButtonTabPage.Controls.Add(this.exchangeMailRestoreView);
            resources.ApplyResources(this.exchangeMailButtonTabPage, "exchangeMailButtonTabPage");
            this.exchangeMailButtonTabPage.Name = "exchangeMailButtonTabPage";
            this.exchangeMailButtonTabPage.Title = "Exchange Mail";
            // 
            // exchangeMailRestoreView
            // 
            this.exchangeMailRestoreView.BackColor = System.Drawing.SystemColors.Control;
            this.exchangeMailRestoreView.DismountCallback = null;
            resources.ApplyResources(this.exchangeMailRestoreView, "exchangeMailRestoreView");
            this.exchangeMailRestoreView.HideReadingPane = false;
            this.exchangeMailRestoreView.Name = "exchangeMailRestoreView";
            this.exchangeMailRestoreView.ShowDeletedMessages = false;
            this.exchangeMailRestoreView.StateChangeCallback = null;
            this.exchangeMailRestoreView.StateChangeMessageCallback = null;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.Controls.Add(this.backupDateComboBox);
            this.Controls.Add(this.backupDateLabel);
            this.Controls.Add(this.parentButtonTab);
            this.Controls.Add(this.appStatusBar);
            this.Controls.Add(this.menuStatusStrip);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStatusStrip;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.OnMainFormLoad);
            this.Shown += new System.EventHandler(this.OnMainFormShown);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnMainFormLayout);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnMainFormKeyUp);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormFormClosing);
            this.menuStatusStrip.ResumeLayout(false);
            this.menuStatusStrip.PerformLayout();
            this.parentButtonTab.ResumeLayout(false);
            this.filesFoldersButtonTabPage.ResumeLayout(false);
            this.sharePointButtonTabPage.ResumeLayout(false);
            this.exchangeMailButtonTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UI.Controls.MenuStatusStrip menuStatusStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem recentFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileToolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem taskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpAndSupportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator helpToolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem elnetecOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GardetecOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator helpToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem aboutStripMenuItem;
        private MIBELIX.UIControl.AppStatusBar appStatusBar;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletedMessagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readingPaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem recoverMailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewInOutlookToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem versionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem restoreFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorRefresh;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filesAndFoldersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exchangeMailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sharePointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator deletedMailMessagesToolStripSeparator;
        private System.Windows.Forms.ComboBox backupDateComboBox;
        private System.Windows.Forms.Label backupDateLabel;
        private MIBELIX.UIControl.ButtonTab parentButtonTab;
        private MIBELIX.UIControl.ButtonTabPage filesFoldersButtonTabPage;
        private MIBELIX.FilesAndFoldersControl.FileRestoreView fileRestoreView;
        private MIBELIX.UIControl.ButtonTabPage sharePointButtonTabPage;
        private MIBELIX.SharePointControl.SharePointRestoreView sharePointRestoreView;
        private MIBELIX.UIControl.ButtonTabPage exchangeMailButtonTabPage;
        private MIBELIX.ExchangeMailControl.ExchangeMailRestoreView exchangeMailRestoreView;
        private System.Windows.Forms.ToolStripMenuItem runLiveUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
    }
}
