using System.Drawing;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
	partial class AdvPageJobs
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private UCtrlJobDetails m_PropertyPage;
		private System.Windows.Forms.ToolStrip m_tsJobs;
		private System.Windows.Forms.ToolStripLabel m_lblJobsTitle;
		public PelvetroContextMenuStrip m_contextMenuStrip;
		private UCtrlToolStripMenuItem miBackupNow;
		private UCtrlToolStripMenuItem miEditSchedule;
		private UCtrlToolStripMenuItem miEditSettings;
		private UCtrlToolStripMenuItem miDefineNewBackup;
		private UCtrlToolStripMenuItem miRemoveBackup;
		private UCtrlToolStripMenuItem miEnableBackup;
		private UCtrlToolStripMenuItem miBackUpWithOptions;
		private UCtrlToolStripMenuItem miSaveAs;
		private SymListView m_listItems;
		private ColumnHeader m_colName;
		private ColumnHeader m_colDrives;
		private ColumnHeader m_colDestination;
		private ColumnHeader m_colLastRun;
		private ColumnHeader m_colNextRun;
		private UCtrlToolStripMenuItem miEditOffsite;
		private ColumnHeader m_colOffsite;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= OnSysColorsChanged;
			}
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.miBackupNow = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miBackUpWithOptions = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miEditSchedule = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miEditSettings = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miEditOffsite = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miDefineNewBackup = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miRemoveBackup = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miEnableBackup = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.miSaveAs = new VPro.GaldaLia.UCtrlToolStripMenuItem();
            this.m_PropertyPage = new VPro.GaldaLia.UCtrlJobDetails();
            this.m_tsJobs = new System.Windows.Forms.ToolStrip();
            this.m_lblJobsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_listItems = new UI.Controls.SymListView();
            this.m_colName = new System.Windows.Forms.ColumnHeader();
            this.m_colDrives = new System.Windows.Forms.ColumnHeader();
            this.m_colDestination = new System.Windows.Forms.ColumnHeader();
            this.m_colLastRun = new System.Windows.Forms.ColumnHeader();
            this.m_colNextRun = new System.Windows.Forms.ColumnHeader();
            this.m_colOffsite = new System.Windows.Forms.ColumnHeader();
            this.m_contextMenuStrip.SuspendLayout();
            this.m_tsJobs.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBackupNow,
            this.miBackUpWithOptions,
            this.miEditSchedule,
            this.miEditSettings,
            this.miEditOffsite,
            this.miDefineNewBackup,
            this.miRemoveBackup,
            this.miEnableBackup,
            this.miSaveAs});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Size = new System.Drawing.Size(190, 202);
            // 
            // miBackupNow
            // 
            this.miBackupNow.Name = "miBackupNow";
            this.miBackupNow.Size = new System.Drawing.Size(189, 22);
            this.miBackupNow.Text = "Back up now";
            this.miBackupNow.Click += new System.EventHandler(this.m_BackupNowContextMenuItem_Click);
            // 
            // miBackUpWithOptions
            // 
            this.miBackUpWithOptions.Name = "miBackUpWithOptions";
            this.miBackUpWithOptions.Size = new System.Drawing.Size(189, 22);
            this.miBackUpWithOptions.Text = "*Back up with options...";
            this.miBackUpWithOptions.Click += new System.EventHandler(this.miBackUpWithOptions_Click);
            // 
            // miEditSchedule
            // 
            this.miEditSchedule.Name = "miEditSchedule";
            this.miEditSchedule.Size = new System.Drawing.Size(189, 22);
            this.miEditSchedule.Text = "Edit schedule...";
            this.miEditSchedule.Click += new System.EventHandler(this.m_ChangeScheduleMenuItem_Click);
            // 
            // miEditSettings
            // 
            this.miEditSettings.Name = "miEditSettings";
            this.miEditSettings.Size = new System.Drawing.Size(189, 22);
            this.miEditSettings.Text = "Edit settings...";
            this.miEditSettings.Click += new System.EventHandler(this.m_EditJobMenuItem_Click);
            // 
            // miEditOffsite
            // 
            this.miEditOffsite.Name = "miEditOffsite";
            this.miEditOffsite.Size = new System.Drawing.Size(189, 22);
            this.miEditOffsite.Text = "*Edit Offsite...";
            this.miEditOffsite.Click += new System.EventHandler(this.m_EditOffsiteMenuItem_Click);
            // 
            // miDefineNewBackup
            // 
            this.miDefineNewBackup.Name = "miDefineNewBackup";
            this.miDefineNewBackup.Size = new System.Drawing.Size(189, 22);
            this.miDefineNewBackup.Text = "Define new backup...";
            this.miDefineNewBackup.Click += new System.EventHandler(this.m_CreateJobMenuItem_Click);
            // 
            // miRemoveBackup
            // 
            this.miRemoveBackup.Name = "miRemoveBackup";
            this.miRemoveBackup.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.miRemoveBackup.Size = new System.Drawing.Size(189, 22);
            this.miRemoveBackup.Text = "Remove backup...";
            this.miRemoveBackup.Click += new System.EventHandler(this.m_DeleteJobMenuItem_Click);
            // 
            // miEnableBackup
            // 
            this.miEnableBackup.Name = "miEnableBackup";
            this.miEnableBackup.Size = new System.Drawing.Size(189, 22);
            this.miEnableBackup.Text = "Enable backup";
            this.miEnableBackup.Click += new System.EventHandler(this.m_DisableContextMenuItem_Click);
            // 
            // miSaveAs
            // 
            this.miSaveAs.Name = "miSaveAs";
            this.miSaveAs.Size = new System.Drawing.Size(189, 22);
            this.miSaveAs.Text = "*Save As...";
            this.miSaveAs.Click += new System.EventHandler(this.OnSaveFile);
            // 
            // m_PropertyPage
            // 
            this.m_PropertyPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_PropertyPage.Location = new System.Drawing.Point(0, 258);
            this.m_PropertyPage.Margin = new System.Windows.Forms.Padding(0);
            this.m_PropertyPage.Name = "m_PropertyPage";
            this.m_PropertyPage.Size = new System.Drawing.Size(845, 387);
            this.m_PropertyPage.TabIndex = 4;
            // 
            // m_tsJobs
            // 
            this.m_tsJobs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblJobsTitle});
            this.m_tsJobs.Location = new System.Drawing.Point(0, 0);
            this.m_tsJobs.Name = "m_tsJobs";
            this.m_tsJobs.Size = new System.Drawing.Size(845, 25);
            this.m_tsJobs.TabIndex = 6;
            this.m_tsJobs.Text = "toolStrip1";
            // 
            // m_lblJobsTitle
            // 
            this.m_lblJobsTitle.Name = "m_lblJobsTitle";
            this.m_lblJobsTitle.Size = new System.Drawing.Size(52, 22);
            this.m_lblJobsTitle.Text = "*Backups";
            this.m_lblJobsTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_listItems
            // 
            this.m_listItems.AscendingSortImage = global::VPro.GaldaLia.Properties.Resources.uptwistarrows16;
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colDrives,
            this.m_colDestination,
            this.m_colLastRun,
            this.m_colNextRun,
            this.m_colOffsite});
            this.m_listItems.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_listItems.DescendingSortImage = global::VPro.GaldaLia.Properties.Resources.downtwistarrows16;
            this.m_listItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(0, 25);
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.OwnerDraw = true;
            this.m_listItems.Size = new System.Drawing.Size(845, 233);
            this.m_listItems.SortColumn = 0;
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.TabIndex = 7;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.m_listItems_Enter);
            this.m_listItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listItems_ColumnClick);
            // 
            // m_colName
            // 
            this.m_colName.Text = "*Name";
            this.m_colName.Width = 162;
            // 
            // m_colDrives
            // 
            this.m_colDrives.Text = "*Drives";
            this.m_colDrives.Width = 138;
            // 
            // m_colDestination
            // 
            this.m_colDestination.Text = "*Destination";
            this.m_colDestination.Width = 158;
            // 
            // m_colLastRun
            // 
            this.m_colLastRun.Text = "*Last Run";
            this.m_colLastRun.Width = 190;
            // 
            // m_colNextRun
            // 
            this.m_colNextRun.Text = "*Next Run";
            this.m_colNextRun.Width = 141;
            // 
            // m_colOffsite
            // 
            this.m_colOffsite.Text = "*Offsite";
            this.m_colOffsite.Width = 100;
            // 
            // AdvPageJobs
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_tsJobs);
            this.Controls.Add(this.m_PropertyPage);
            this.Name = "AdvPageJobs";
            this.Size = new System.Drawing.Size(845, 645);
            this.Title = "Backup Jobs";
            this.Load += new System.EventHandler(this.AdvPageJobs_Load);
            this.VisibleChanged += new System.EventHandler(this.AdvPageJobs_VisibleChanged);
            this.m_contextMenuStrip.ResumeLayout(false);
            this.m_tsJobs.ResumeLayout(false);
            this.m_tsJobs.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
