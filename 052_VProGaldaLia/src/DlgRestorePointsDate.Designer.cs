namespace VPro.GaldaLia
{
    partial class DlgRestorePointsDate
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lDescription;
        private UI.Controls.PelvetroContextMenuStrip m_ListViewContextMenu;
        private System.Windows.Forms.ToolStripMenuItem m_RestoreComputerContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ExploreContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem2;
        private System.Windows.Forms.ToolStripMenuItem m_ShowAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_RestoreComputerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ExploreMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem5;
        private System.Windows.Forms.ToolStripMenuItem m_AdvancedRecoveryMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem7;
        private System.Windows.Forms.ToolStripMenuItem m_PropertiesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
        private UI.Controls.MenuStatusStrip m_baseMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ViewMenu;
        private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem1;
        private UI.Controls.SymButton m_btnRecoverNow;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ToolTip toolTip1;
        private UCtrlRecPointSelection m_uCtrlRecPointSelection;
        private System.Windows.Forms.Panel panel1;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.ToolStripSeparator menuItem3;
        private System.Windows.Forms.ToolStripMenuItem m_AdvancedRecoveryContextMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuItem4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRestorePointsDate));
            this.m_PropertiesContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExploreContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_RestoreComputerContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ListViewContextMenu = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.m_AdvancedRecoveryContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ShowAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_RestoreComputerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_AdvancedRecoveryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.m_ExploreMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.m_PropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_baseMenu = new UI.Controls.MenuStatusStrip();
            this.m_ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_btnRecoverNow = new UI.Controls.SymButton();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.m_uCtrlRecPointSelection = new UCtrlRecPointSelection();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.m_ListViewContextMenu.SuspendLayout();
            this.m_baseMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Controls.Add(this.m_btnRecoverNow);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 383);
            this.BaseButtonBar.Size = new System.Drawing.Size(685, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.panel1);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Location = new System.Drawing.Point(0, 24);
            this.ContentArea.Size = new System.Drawing.Size(685, 359);
            // 
            // m_PropertiesContextMenuItem
            // 
            this.m_PropertiesContextMenuItem.Name = "m_PropertiesContextMenuItem";
            this.m_PropertiesContextMenuItem.Size = new System.Drawing.Size(185, 22);
            this.m_PropertiesContextMenuItem.Text = "*Properties";
            this.m_PropertiesContextMenuItem.Click += new System.EventHandler(this.m_PropertiesMenuItem_Click);
            // 
            // m_ExploreContextMenuItem
            // 
            this.m_ExploreContextMenuItem.Name = "m_ExploreContextMenuItem";
            this.m_ExploreContextMenuItem.Size = new System.Drawing.Size(185, 22);
            this.m_ExploreContextMenuItem.Text = "*Explore...";
            this.m_ExploreContextMenuItem.Click += new System.EventHandler(this.m_ExploreMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Size = new System.Drawing.Size(6, 6);
            // 
            // m_RestoreComputerContextMenuItem
            // 
            this.m_RestoreComputerContextMenuItem.Name = "m_RestoreComputerContextMenuItem";
            this.m_RestoreComputerContextMenuItem.Size = new System.Drawing.Size(185, 22);
            this.m_RestoreComputerContextMenuItem.Text = "*Restore Computer";
            this.m_RestoreComputerContextMenuItem.Click += new System.EventHandler(this.m_RestoreComputerMenuItem_Click);
            // 
            // m_ListViewContextMenu
            // 
            this.m_ListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RestoreComputerContextMenuItem,
            this.m_AdvancedRecoveryContextMenuItem,
            this.menuItem3,
            this.m_ExploreContextMenuItem,
            this.menuItem4,
            this.m_PropertiesContextMenuItem});
            this.m_ListViewContextMenu.Name = "m_ListViewContextMenu";
            this.m_ListViewContextMenu.Size = new System.Drawing.Size(186, 104);
            // 
            // m_AdvancedRecoveryContextMenuItem
            // 
            this.m_AdvancedRecoveryContextMenuItem.Name = "m_AdvancedRecoveryContextMenuItem";
            this.m_AdvancedRecoveryContextMenuItem.Size = new System.Drawing.Size(185, 22);
            this.m_AdvancedRecoveryContextMenuItem.Text = "*Advanced Recovery...";
            this.m_AdvancedRecoveryContextMenuItem.Click += new System.EventHandler(this.m_AdvancedRecoveryMenuItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Size = new System.Drawing.Size(182, 6);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Size = new System.Drawing.Size(182, 6);
            // 
            // m_ShowAllMenuItem
            // 
            this.m_ShowAllMenuItem.Name = "m_ShowAllMenuItem";
            this.m_ShowAllMenuItem.Size = new System.Drawing.Size(196, 22);
            this.m_ShowAllMenuItem.Text = "*View All Recovery Points";
            this.m_ShowAllMenuItem.Click += new System.EventHandler(this.m_ShowAllMenuItem_Click);
            // 
            // m_RestoreComputerMenuItem
            // 
            this.m_RestoreComputerMenuItem.Name = "m_RestoreComputerMenuItem";
            this.m_RestoreComputerMenuItem.Size = new System.Drawing.Size(193, 22);
            this.m_RestoreComputerMenuItem.Text = "*Recover My Computer...";
            this.m_RestoreComputerMenuItem.Click += new System.EventHandler(this.m_RestoreComputerMenuItem_Click);
            // 
            // m_ToolsMenu
            // 
            this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_RestoreComputerMenuItem,
            this.m_AdvancedRecoveryMenuItem,
            this.menuItem5,
            this.m_ExploreMenuItem,
            this.menuItem7,
            this.m_PropertiesMenuItem});
            this.m_ToolsMenu.Name = "m_ToolsMenu";
            this.m_ToolsMenu.Size = new System.Drawing.Size(52, 20);
            this.m_ToolsMenu.Text = "*Tasks";
            // 
            // m_AdvancedRecoveryMenuItem
            // 
            this.m_AdvancedRecoveryMenuItem.Name = "m_AdvancedRecoveryMenuItem";
            this.m_AdvancedRecoveryMenuItem.Size = new System.Drawing.Size(193, 22);
            this.m_AdvancedRecoveryMenuItem.Text = "*Advanced Recovery...";
            this.m_AdvancedRecoveryMenuItem.Click += new System.EventHandler(this.m_AdvancedRecoveryMenuItem_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Size = new System.Drawing.Size(190, 6);
            // 
            // m_ExploreMenuItem
            // 
            this.m_ExploreMenuItem.Name = "m_ExploreMenuItem";
            this.m_ExploreMenuItem.Size = new System.Drawing.Size(193, 22);
            this.m_ExploreMenuItem.Text = "*Explore";
            this.m_ExploreMenuItem.Click += new System.EventHandler(this.m_ExploreMenuItem_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Size = new System.Drawing.Size(190, 6);
            // 
            // m_PropertiesMenuItem
            // 
            this.m_PropertiesMenuItem.Name = "m_PropertiesMenuItem";
            this.m_PropertiesMenuItem.Size = new System.Drawing.Size(193, 22);
            this.m_PropertiesMenuItem.Text = "*Properties...";
            this.m_PropertiesMenuItem.Click += new System.EventHandler(this.m_PropertiesMenuItem_Click);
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
            this.m_ExitMenuItem.Size = new System.Drawing.Size(95, 22);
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
            this.m_baseMenu.Size = new System.Drawing.Size(685, 24);
            this.m_baseMenu.TabIndex = 101;
            this.m_baseMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.m_baseMenu_ItemClicked);
            // 
            // m_ViewMenu
            // 
            this.m_ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_ShowAllMenuItem});
            this.m_ViewMenu.Name = "m_ViewMenu";
            this.m_ViewMenu.Size = new System.Drawing.Size(46, 20);
            this.m_ViewMenu.Text = "*View";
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
            this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_ProgramHelpMenuItem.Text = "*Program Help";
            this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.m_ProgramHelpMenuItem_Click);
            // 
            // m_DialogHelpMenuItem
            // 
            this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
            this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(152, 22);
            this.m_DialogHelpMenuItem.Text = "*Dialog Help";
            this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.m_DialogHelpMenuItem_Click);
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(8, 247);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(669, 0);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*Description";
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Size = new System.Drawing.Size(6, 6);
            // 
            // m_btnRecoverNow
            // 
            this.m_btnRecoverNow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnRecoverNow, true);
            this.m_btnRecoverNow.AutoSize = true;
            this.m_btnRecoverNow.Location = new System.Drawing.Point(504, 10);
            this.m_btnRecoverNow.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRecoverNow.Name = "m_btnRecoverNow";
            this.m_btnRecoverNow.Size = new System.Drawing.Size(88, 24);
            this.m_btnRecoverNow.TabIndex = 0;
            this.m_btnRecoverNow.Text = "*Recover Now";
            this.m_btnRecoverNow.UseVisualStyleBackColor = false;
            this.m_btnRecoverNow.Click += new System.EventHandler(this.m_ActionButton_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // m_uCtrlRecPointSelection
            // 
            this.m_uCtrlRecPointSelection.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_uCtrlRecPointSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_uCtrlRecPointSelection.Location = new System.Drawing.Point(0, 0);
            this.m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
            this.m_uCtrlRecPointSelection.Size = new System.Drawing.Size(685, 359);
            this.m_uCtrlRecPointSelection.SystemInfo = null;
            this.m_uCtrlRecPointSelection.TabIndex = 26;
            this.m_uCtrlRecPointSelection.ViewAllRecoveryPoint = false;
            this.m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(this.m_uCtrlRecPointSelection_RecoveryPointSelectionChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_uCtrlRecPointSelection);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 359);
            this.panel1.TabIndex = 27;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.AutoSize = true;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(598, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 24);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // DlgRestorePointsDate
            // 
            this.AcceptButton = this.m_btnRecoverNow;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(685, 423);
            this.Controls.Add(this.m_baseMenu);
            this.MainMenuStrip = this.m_baseMenu;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(575, 450);
            this.Name = "DlgRestorePointsDate";
            this.Text = "*Recover My Computer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgRestorePoints_FormClosing);
            this.Load += new System.EventHandler(this.RestorePoints_Load);
            this.Controls.SetChildIndex(this.m_baseMenu, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.m_ListViewContextMenu.ResumeLayout(false);
            this.m_baseMenu.ResumeLayout(false);
            this.m_baseMenu.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
