/*
 * Shows a list of restore jobs, one checked row each, and lets the user edit one job in a wizard
 * or recover the checked jobs together. The constructor fills the list from the caller's ArrayList
 * before Load fires, and m_bLoaded keeps the check-box handler quiet until then. RecoverNow clears
 * that same ArrayList and refills it with the checked jobs in display order. For each job it
 * checks the source image, the destinations and the new drive letter, and any failure or duplicate
 * stops it before anything runs. After the user confirms, it hands the list to the multi-image
 * restore runner and closes the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for RestoreMultipleVolumes.
	/// </summary>
	public class DlgRestoreMultipleVolumes : VProDialog
	{
		

		/// <summary>
		/// The caller's ArrayList object itself is kept. RecoverNow clears it and refills it with
		/// the checked jobs, so the caller sees that change even when the recovery is aborted.
		/// </summary>
		private System.Collections.ArrayList m_alRestoreJobs;
		/// <summary>
		/// One flag per list column, holding the direction passed to the comparer on the next
		/// header click for that column.
		/// </summary>
		private bool[] SortAscending;
		/// <summary>
		/// False until the Load event. ShowItems checks every row from the constructor, and this
		/// flag makes m_listView_ItemChecked ignore those events, so no prompt appears.
		/// </summary>
		private bool m_bLoaded;

        /// <summary>
        /// Keyed by restore job ID. It is read only for jobs whose source is already validated, to
        /// find non-quiesced images. It stays null with the two-argument constructor, and then that
        /// check is skipped.
        /// </summary>
        private Hashtable m_htImages = null;
        /// <summary>
        /// Passed through to WizardRestoreVolume in Details; null with the two-argument
        /// constructor.
        /// </summary>
        private string m_firmwareType = null;
        

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button m_HiddenDetailsButton;

		private System.Windows.Forms.ListView m_listView;
		private System.Windows.Forms.ColumnHeader m_Volume;
		private System.Windows.Forms.ColumnHeader m_NewDriveLetter;
		private System.Windows.Forms.ColumnHeader m_RecoveryPointFile;
		private UI.Controls.PelvetroContextMenuStrip m_ListViewContextMenu;
		private System.Windows.Forms.ToolStripMenuItem m_DetailsContextMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuItem2;
		private System.Windows.Forms.ToolStripMenuItem m_RecoverNowContextMenuItem;
		private System.Windows.Forms.Label m_lDescription;
		/// <summary>
		/// The three hidden buttons sit at (-1000, -1000) with TabStop false, so they are never
		/// drawn in view or reached by Tab; the close button carries DialogResult.Cancel.
		/// </summary>
		private System.Windows.Forms.Button m_HiddenCloseButton;
		private System.Windows.Forms.Button m_HiddenRemoveButton;
		private System.Windows.Forms.ToolStripMenuItem m_HelpMenu;
		private System.Windows.Forms.ToolStripMenuItem m_ProgramHelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_DialogHelpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_RecoverNowMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuItem1;
		private System.Windows.Forms.ToolStripMenuItem m_DetailsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_FileMenu;
		private System.Windows.Forms.ToolStripMenuItem m_ExitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem m_ToolsMenu;
		private UI.Controls.MenuStatusStrip m_baseMenu;
		private UI.Controls.SymButton m_RecoverNowButton;
		private System.Windows.Forms.ToolStrip m_ToolStrip;
		private System.Windows.Forms.ToolStripButton m_tsbRecoverNowButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_tsbDetailsButton;

		/// <summary>
		/// The specific topic ID to display Context (F1) Help for this dialog.
		/// </summary>
		public override string ContextHelpTopicID
		{
			// The same topic string is opened directly by m_DialogHelpMenuItem_Click.
			get { return "RecoverCdrive.htm"; }
		}

        /// <summary>
        /// The chained constructor runs first, so the list is already built before these two fields
        /// are set. Only Details and RecoverNow read them, and both run later.
        /// </summary>
        public DlgRestoreMultipleVolumes(VProConnection vProConn, ArrayList alRestoreJobs, Hashtable htImages, string firmwareType)
            : this(vProConn, alRestoreJobs)
        {
            m_htImages = htImages;
            m_firmwareType = firmwareType;
        }

		/// <summary>
		/// InitializeComponent must run first, because LoadGraphics, LoadStrings and the column
		/// count all use the controls it creates.
		/// </summary>
		public DlgRestoreMultipleVolumes(VProConnection vProConn, ArrayList alRestoreJobs) : base(vProConn)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();




			LoadGraphics();
			LoadStrings();

			m_alRestoreJobs = alRestoreJobs;
			
			// With the three designer columns this gives {true, true, true}, so the first click on
			// any column passes true.
			SortAscending = new bool[m_listView.Columns.Count];
			for (int c=0; c<m_listView.Columns.Count; c++)
			{
				SortAscending[c] = true;
			}
            
			// Only this bottom-bar button is hidden. The toolbar, Tools menu and context menu
			// Recover Now items stay visible and are enabled or disabled alongside it.
			m_RecoverNowButton.Visible = false;

			ShowItems();
		}

        /// <summary>
        /// Does nothing; the visible text is set by LoadStrings in the constructor.
        /// </summary>
        public override void LocalizeText()
        {

        }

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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRestoreMultipleVolumes));
			this.m_HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ProgramHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_DialogHelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_RecoverNowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_HiddenCloseButton = new System.Windows.Forms.Button();
			this.m_HiddenRemoveButton = new System.Windows.Forms.Button();
			this.m_HiddenDetailsButton = new System.Windows.Forms.Button();
			this.m_DetailsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ListViewContextMenu = new UI.Controls.PelvetroContextMenuStrip();
			this.m_DetailsContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_RecoverNowContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_RecoveryPointFile = new System.Windows.Forms.ColumnHeader();
			this.m_listView = new System.Windows.Forms.ListView();
			this.m_Volume = new System.Windows.Forms.ColumnHeader();
			this.m_NewDriveLetter = new System.Windows.Forms.ColumnHeader();
			this.m_FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.m_baseMenu = new UI.Controls.MenuStatusStrip();
			this.m_lDescription = new System.Windows.Forms.Label();
			this.m_RecoverNowButton = new UI.Controls.SymButton();
			this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
			this.m_tsbRecoverNowButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_tsbDetailsButton = new System.Windows.Forms.ToolStripButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.m_baseMenu.SuspendLayout();
			this.m_ToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_RecoverNowButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 254);
			this.BaseButtonBar.Size = new System.Drawing.Size(600, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_ToolStrip);
			this.ContentArea.Controls.Add(this.m_HiddenDetailsButton);
			this.ContentArea.Controls.Add(this.m_listView);
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_HiddenCloseButton);
			this.ContentArea.Controls.Add(this.m_HiddenRemoveButton);
			this.ContentArea.Location = new System.Drawing.Point(0, 24);
			this.ContentArea.Size = new System.Drawing.Size(600, 230);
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
			this.m_ProgramHelpMenuItem.Size = new System.Drawing.Size(155, 22);
			this.m_ProgramHelpMenuItem.Text = "*Program Help";
			this.m_ProgramHelpMenuItem.Click += new System.EventHandler(this.m_ProgramHelpMenuItem_Click);
			// 
			// m_DialogHelpMenuItem
			// 
			this.m_DialogHelpMenuItem.Name = "m_DialogHelpMenuItem";
			this.m_DialogHelpMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.m_DialogHelpMenuItem.Size = new System.Drawing.Size(155, 22);
			this.m_DialogHelpMenuItem.Text = "*Dialog Help";
			this.m_DialogHelpMenuItem.Click += new System.EventHandler(this.m_DialogHelpMenuItem_Click);
			// 
			// m_RecoverNowMenuItem
			// 
			this.m_RecoverNowMenuItem.Name = "m_RecoverNowMenuItem";
			this.m_RecoverNowMenuItem.Size = new System.Drawing.Size(147, 22);
			this.m_RecoverNowMenuItem.Text = "*Recover Now";
			this.m_RecoverNowMenuItem.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.Size = new System.Drawing.Size(144, 6);
			// 
			// m_HiddenCloseButton
			// 
			this.m_HiddenCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_HiddenCloseButton.Location = new System.Drawing.Point(-1000, -1000);
			this.m_HiddenCloseButton.Name = "m_HiddenCloseButton";
			this.m_HiddenCloseButton.Size = new System.Drawing.Size(84, 32);
			this.m_HiddenCloseButton.TabIndex = 24;
			this.m_HiddenCloseButton.TabStop = false;
			this.m_HiddenCloseButton.Text = "*Close";
			// 
			// m_HiddenRemoveButton
			// 
			this.m_HiddenRemoveButton.Location = new System.Drawing.Point(-1000, -1000);
			this.m_HiddenRemoveButton.Name = "m_HiddenRemoveButton";
			this.m_HiddenRemoveButton.Size = new System.Drawing.Size(85, 33);
			this.m_HiddenRemoveButton.TabIndex = 22;
			this.m_HiddenRemoveButton.TabStop = false;
			this.m_HiddenRemoveButton.Text = "button1";
			// 
			// m_HiddenDetailsButton
			// 
			this.m_HiddenDetailsButton.Location = new System.Drawing.Point(-1000, -1000);
			this.m_HiddenDetailsButton.Name = "m_HiddenDetailsButton";
			this.m_HiddenDetailsButton.Size = new System.Drawing.Size(85, 33);
			this.m_HiddenDetailsButton.TabIndex = 23;
			this.m_HiddenDetailsButton.TabStop = false;
			this.m_HiddenDetailsButton.Text = "*Details...";
			// 
			// m_DetailsMenuItem
			// 
			this.m_DetailsMenuItem.Name = "m_DetailsMenuItem";
			this.m_DetailsMenuItem.Size = new System.Drawing.Size(147, 22);
			this.m_DetailsMenuItem.Text = "*Details...";
			this.m_DetailsMenuItem.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
			// 
			// m_ListViewContextMenu
			// 
			this.m_ListViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_DetailsContextMenuItem,
			this.menuItem2,
			this.m_RecoverNowContextMenuItem});
			// 
			// m_DetailsContextMenuItem
			// 
			this.m_DetailsContextMenuItem.Text = "*Details";
			this.m_DetailsContextMenuItem.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// m_RecoverNowContextMenuItem
			// 
			this.m_RecoverNowContextMenuItem.Text = "*Recover Now";
			this.m_RecoverNowContextMenuItem.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
			// 
			// m_RecoveryPointFile
			// 
			this.m_RecoveryPointFile.Text = "*Recovery Point File";
			this.m_RecoveryPointFile.Width = 275;
			// 
			// m_listView
			// 
			this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_listView.CheckBoxes = true;
			this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.m_Volume,
			this.m_NewDriveLetter,
			this.m_RecoveryPointFile});
			this.m_listView.ContextMenuStrip = this.m_ListViewContextMenu;
			this.m_listView.FullRowSelect = true;
			this.m_listView.GridLines = true;
			this.m_listView.HideSelection = false;
			this.m_listView.Location = new System.Drawing.Point(7, 77);
			this.m_listView.MultiSelect = false;
			this.m_listView.Name = "m_listView";
			this.m_listView.Size = new System.Drawing.Size(588, 144);
			this.m_listView.TabIndex = 1;
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = System.Windows.Forms.View.Details;
			this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
			this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
			this.m_listView.DoubleClick += new System.EventHandler(this.m_listView_DoubleClick);
			this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
			// 
			// m_Volume
			// 
			this.m_Volume.Text = "*Drives";
			this.m_Volume.Width = 148;
			// 
			// m_NewDriveLetter
			// 
			this.m_NewDriveLetter.Text = "*New Drive Letter";
			this.m_NewDriveLetter.Width = 132;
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
			this.m_ExitMenuItem.Size = new System.Drawing.Size(98, 22);
			this.m_ExitMenuItem.Text = "*Exit";
			this.m_ExitMenuItem.Click += new System.EventHandler(this.m_ExitMenuItem_Click);
			// 
			// m_ToolsMenu
			// 
			this.m_ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_RecoverNowMenuItem,
			this.menuItem1,
			this.m_DetailsMenuItem});
			this.m_ToolsMenu.Name = "m_ToolsMenu";
			this.m_ToolsMenu.Size = new System.Drawing.Size(49, 20);
			this.m_ToolsMenu.Text = "*Tools";
			// 
			// m_baseMenu
			// 
			this.m_baseMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_baseMenu.BackgroundImage")));
			this.m_baseMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.m_baseMenu.HideItemsDirection = UI.Controls.MenuStatusStrip.HideItemsDirectionStyle.Left;
			this.m_baseMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_FileMenu,
			this.m_ToolsMenu,
			this.m_HelpMenu});
			this.m_baseMenu.Location = new System.Drawing.Point(0, 0);
			this.m_baseMenu.Name = "m_baseMenu";
			this.m_baseMenu.Size = new System.Drawing.Size(600, 24);
			this.m_baseMenu.TabIndex = 101;
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lDescription.Location = new System.Drawing.Point(7, 35);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(588, 37);
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Text = "*Select a Volume and then select Details from the Tools menu to specify advanced options. Press Recover Now to begin recovering the volumes.";
			// 
			// m_RecoverNowButton
			// 
			this.m_RecoverNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_RecoverNowButton, true);
			this.m_RecoverNowButton.Location = new System.Drawing.Point(483, 10);
			this.m_RecoverNowButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_RecoverNowButton.Name = "m_RecoverNowButton";
			this.m_RecoverNowButton.Size = new System.Drawing.Size(109, 23);
			this.m_RecoverNowButton.TabIndex = 0;
			this.m_RecoverNowButton.Text = "*Recover Now";
			this.m_RecoverNowButton.UseVisualStyleBackColor = false;
			this.m_RecoverNowButton.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
			// 
			// m_ToolStrip
			// 
			this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.m_tsbRecoverNowButton,
			this.toolStripSeparator1,
			this.m_tsbDetailsButton});
			this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
			this.m_ToolStrip.Name = "m_ToolStrip";
			this.m_ToolStrip.Size = new System.Drawing.Size(600, 25);
			this.m_ToolStrip.TabIndex = 29;
			this.m_ToolStrip.TabStop = true;
			this.m_ToolStrip.Text = "toolStrip1";
			// 
			// m_tsbRecoverNowButton
			// 
			this.m_tsbRecoverNowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbRecoverNowButton.Name = "m_tsbRecoverNowButton";
			this.m_tsbRecoverNowButton.Size = new System.Drawing.Size(81, 22);
			this.m_tsbRecoverNowButton.Text = "*Recover Now";
			this.m_tsbRecoverNowButton.Click += new System.EventHandler(this.m_RecoverNowButton_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// m_tsbDetailsButton
			// 
			this.m_tsbDetailsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.m_tsbDetailsButton.Name = "m_tsbDetailsButton";
			this.m_tsbDetailsButton.Size = new System.Drawing.Size(61, 22);
			this.m_tsbDetailsButton.Text = "*Details...";
			this.m_tsbDetailsButton.Click += new System.EventHandler(this.m_DetailsMenuItem_Click);
			// 
			// DlgRestoreMultipleVolumes
			// 
			this.AcceptButton = this.m_RecoverNowButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(600, 294);
			this.Controls.Add(this.m_baseMenu);
			this.MainMenuStrip = this.m_baseMenu;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(608, 250);
			this.Name = "DlgRestoreMultipleVolumes";
			this.Text = "*Recover Multiple Volumes";
			this.Load += new System.EventHandler(this.RestoreMultipleVolumes_Load);
			this.Controls.SetChildIndex(this.m_baseMenu, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.m_baseMenu.ResumeLayout(false);
			this.m_baseMenu.PerformLayout();
			this.m_ToolStrip.ResumeLayout(false);
			this.m_ToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Load all the static string resources
		/// </summary>
		private void LoadStrings()
		{
			// An exception from any lookup skips every assignment after it, and those controls
			// keep their starred designer text.
			try
			{
				Text = Resources.StringTable.GetString("UIM_TITLE_RECOVER_MULTIPLE_VOLUMES");
			
				m_lDescription.Text					= Resources.StringTable.GetString("UIM_MSG_RECOVER_MULT_VOLUMES_DESC");
				m_RecoverNowButton.Text				= Resources.StringTable.GetString("BUTTON_RECOVER_NOW");
				m_tsbRecoverNowButton.Text			= Resources.StringTable.GetString("TOOLBUTTON_RECOVER_NOW");
				m_tsbRecoverNowButton.ToolTipText	= Resources.StringTable.GetString("TOOLTIP_RECOVER_NOW");
				m_tsbDetailsButton.Text				= Resources.StringTable.GetString("UIM_BUTTON_MODIFY_PROTECTION");
				m_tsbDetailsButton.ToolTipText		= Resources.StringTable.GetString("UIM_ALT_DETAILS");
				m_HiddenDetailsButton.Text			= Resources.StringTable.GetString("BUTTON_DETAILS");
				m_HiddenRemoveButton.Text			= Resources.StringTable.GetString("BUTTON_REMOVE_FROM_LIST");
				m_Volume.Text						= Resources.StringTable.GetString("COL_DRIVES");
				m_NewDriveLetter.Text				= Resources.StringTable.GetString("UIM_COL_NEW_DRIVE_LETTER");
				m_RecoveryPointFile.Text			= Resources.StringTable.GetString("UIM_COL_RECOVERY_POINT_FILE");
								
				m_FileMenu.Text						= Resources.StringTable.GetString("MENU_FILE");
				m_ExitMenuItem.Text					= Resources.StringTable.GetString("UIM_MENU_EXIT");
				m_ToolsMenu.Text					= Resources.StringTable.GetString("UIM_MENU_TOOLS");
				m_RecoverNowMenuItem.Text			= Resources.StringTable.GetString("BUTTON_RECOVER_NOW");
				m_RecoverNowContextMenuItem.Text	= Resources.StringTable.GetString("BUTTON_RECOVER_NOW");
				m_DetailsMenuItem.Text				= Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_DetailsContextMenuItem.Text		= Resources.StringTable.GetString("UIM_MENU_MODIFY_PROTECTION");
				m_HelpMenu.Text						= Resources.StringTable.GetString("MENU_HELP");
				m_ProgramHelpMenuItem.Text			= Resources.StringTable.GetString("UIM_MENU_PROGRAM_HELP_SUPPORT");
				m_DialogHelpMenuItem.Text			= Resources.StringTable.GetString("UIM_HELP_RECOVER_MULTIPLE_VOLUMES");
			}
			catch (Exception){}
		}
		/// <summary>
		/// Load all the bitmap and icon resources
		/// </summary>
		private void LoadGraphics()
		{
            // Both toolbar buttons take their icons by index from the shared 16-pixel image list
            // assigned here.
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbRecoverNowButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_APPLY_OR_DEPLOY);
            m_tsbDetailsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_PROPERTIES);
		}

		private void m_ExitMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void m_DetailsMenuItem_Click(object sender, System.EventArgs e)
		{
			// The Tools menu item, the context menu item and the toolbar Details button all route
			// here, as does a double-click on a row.
			Details();
		}

		private void m_listView_DoubleClick(object sender, System.EventArgs e)
		{
			Details();
		}

		private void m_RecoverNowButton_Click(object sender, System.EventArgs e)
		{
			// Shared by the hidden bottom button, the toolbar button, the Tools menu item and the
			// context menu item.
			RecoverNow();
		}

		//-----------------------------------------------------------------------
		// Sorts the items by clicking on the column heading
		//-----------------------------------------------------------------------

		/// <summary>
		/// The Column Clicked event is received here. The List View is sorted
		/// according to the column clicked.
		/// </summary>
		private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Create the item comparer for the list view.	
			m_listView.ListViewItemSorter = new RestoreJobItemComparer(e.Column, SortAscending[e.Column]);
			// Assigning a new sorter re-sorts the list at once. The flag is flipped afterwards, so
			// each column alternates on its own: true, then false, then true.
			SortAscending[e.Column] = !SortAscending[e.Column];
		}

		private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// MultiSelect is false, so the count is 0 or 1. ShowItems also calls this with null
			// arguments, which the handler never reads.
			if (m_listView.SelectedItems.Count == 0)
			{
				// Always make sure the details toolbar/menu/context menu options are disabled
				// when nothing is selected
				m_tsbDetailsButton.Enabled = false;
				m_DetailsMenuItem.Enabled = false;
				m_DetailsContextMenuItem.Enabled = false;
			}
			else
			{
				m_tsbDetailsButton.Enabled = true;
				m_DetailsMenuItem.Enabled = true;
				m_DetailsContextMenuItem.Enabled = true;
			}
		}

		private void m_ProgramHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			// Opens the program help dialog modally, owned by this dialog.
			DlgUserAssistance dlgUserAssistance = new DlgUserAssistance();
			dlgUserAssistance.ShowDialog(this);
		}

		private void RestoreMultipleVolumes_Load(object sender, System.EventArgs e)
		{
			// From here on, m_listView_ItemChecked reacts to user checks and unchecks.
			m_bLoaded = true;
		}

		/// <summary>
		/// Ask the user to confirm removing the selected item from the list
		/// </summary>
		/// <returns>true if the user confirmed, otherwise false</returns>
		private bool RemoveImage()
		{
			// Returns true only when a row is selected and the user answers Yes. It does not
			// remove the row; it only disables the four Recover Now commands when no row is left
			// checked.
			if (m_listView.SelectedItems.Count > 0)
			{
				if (DialogResult.Yes != AlertDialog.Show( this,
										 	 # region Resource String: UIM_QUES_REMOVE_FROM_LIST
										 	 // Are you sure you want to remove the results selected from the list?
											 Resources.StringTable.GetString("UIM_QUES_REMOVE_FROM_LIST"),
										 	 # endregion
											 this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return false;
				}
				
				if (m_listView.CheckedItems.Count == 0)
				{
					m_RecoverNowButton.Enabled			= false;
					m_tsbRecoverNowButton.Enabled		= false;
					m_RecoverNowMenuItem.Enabled		= false;
					m_RecoverNowContextMenuItem.Enabled	= false;
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// Rebuilds the rows from m_alRestoreJobs. Each RestoreJobItem wraps one job, and
		/// ShowProperties fills in its columns. BeginUpdate and EndUpdate keep the control from
		/// redrawing for every added row.
		/// </summary>
		private void ShowItems()
		{
            m_listView.BeginUpdate();
			m_listView.Items.Clear();
			
			foreach (VProObj.RestoreJob rj in m_alRestoreJobs)
			{
				RestoreJobItem item = new RestoreJobItem(m_Connection.Protector, rj);
				item.ShowProperties();
				// Checking here happens while m_bLoaded is still false, so no confirmation prompt
				// appears.
				m_listView.Items.Add(item).Checked = true;
				// Only the first item gets selected and focused, so the details commands have a
				// target when the dialog opens (Mono counts no row selected inside BeginUpdate, so
				// the first row is told by the count of rows).
				if (m_listView.Items.Count == 1)
				{
					item.Selected = true;
					item.Focused = true;
				}
			}
			// With no jobs, all four Recover Now commands are disabled, so RecoverNow's empty-list
			// message is reached only when every row is later unchecked.
			if (m_listView.Items.Count == 0)
			{
				m_RecoverNowButton.Enabled			= false;
				m_tsbRecoverNowButton.Enabled		= false;
				m_RecoverNowMenuItem.Enabled		= false;
				m_RecoverNowContextMenuItem.Enabled = false;
			}
            // The starting sort is column 0 with false, the value a header click passes once that
            // column's flag is false. SortAscending[0] is still true, so the first click on column
            // 0 passes true.
            m_listView.ListViewItemSorter = new RestoreJobItemComparer(0, false);
            m_listView.EndUpdate();
			// Sets the Details commands for the first row that was selected above.
			m_listView_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Go to the details dialog
		/// </summary>
		private void Details()
		{
			// The wizard opens only with exactly one row selected. The base-class flag
			// m_bIsTopmostWindow is false while the wizard is modal and is set back to true after
			// it closes.
			if (m_listView.SelectedItems.Count == 1)
			{
				m_bIsTopmostWindow = false;
				// Every row comes from ShowItems as a RestoreJobItem, so this cast yields the
				// row's job object, which goes straight to the wizard.
				RestoreJobItem item = m_listView.SelectedItems[0] as RestoreJobItem;
				WizardRestoreVolume wrv = new WizardRestoreVolume(m_Connection, item.RestoreJob, true, m_firmwareType);
				wrv.StartPosition = FormStartPosition.CenterParent;
                wrv.ShowInTaskbar = false; 
				wrv.ShowDialog();
				m_bIsTopmostWindow = true;
			}
			// All rows are redrawn from their jobs, including when no single row was selected.
			foreach (RestoreJobItem item in m_listView.Items)
				item.ShowProperties();
		}

		/// <summary>
		/// Recover the checked volumes
		/// </summary>
		private void RecoverNow()
		{

			// Rows are read in their current sorted order, so that order becomes the order of jobs
			// in the list handed to the runner.
			m_alRestoreJobs.Clear();

			foreach (RestoreJobItem rji in m_listView.Items)
			{
				if (rji.Checked)
				{
					m_alRestoreJobs.Add(rji.RestoreJob);
				}
			}

			// Don't process anything if there's nothing to process.
			// Popup dialog indicating that there is nothing to recover.
			if (m_alRestoreJobs.Count == 0)
			{
				#region resource string UIM_ERR_NOTHING_TO_RECOVER
				// Unable to perform this request because there is no information to Recover.
				AlertDialog.Show( this, 
								  Resources.StringTable.GetString("UIM_ERR_NOTHING_TO_RECOVER"), 
								  this.Text, 
								  MessageBoxButtons.OK, 
								  MessageBoxIcon.Error);
				#endregion

				// Nothing has been validated or changed on any job at this point.
				return;
			}
            
            // verify that the destination are not duplicated
            ArrayList additems = new ArrayList();
            // additems collects every destination across all jobs, and drivelettersList every
            // non-empty new mount point. For example, if jobs A and B both target "X", then "X" is
            // already in additems when B is checked, and the duplicate-destination error ends the
            // run.
            ArrayList drivelettersList = new ArrayList();
            // Stays null unless a non-quiesced image is found, and the null check before the
            // warning depends on that. Appending to null gives "\nA", then "\nA\nB" for a second
            // file.
            string unquiescedFilesList = null;

            foreach (VProObj.RestoreJob rji in m_alRestoreJobs)
            {
                // verify source image
                VProObj.IImageLocation source = rji.Source;
                string password;
            
                try
                {
                    // Starts empty and takes the job's stored password if there is one.
                    // GetImageForFile receives it and the source by ref, so it may change either
                    // one.
                    password = string.Empty;
                    object enrypass = rji.EncryptedPassword;
                    if (!string.IsNullOrEmpty((string)enrypass))
                    {
                        password = (string)enrypass;
                    }
                    // Jobs that do not implement IRestoreJob3 are validated on every call; jobs
                    // already marked SourceValidated skip the file lookup entirely.
                    VProObj.IRestoreJob3 tmprji = rji as VProObj.IRestoreJob3;
                    // if the restore job has not been already validated
                    if (tmprji == null || !tmprji.SourceValidated)
                    {
                        VProObj.Image img = ProtectorUtils.GetImageForFile(this, m_Connection.Protector as VProAuto.IProtectorAuto4, rji.ID, ref password, ref source, this.Text);
                        
                        if (img == null)
                        {
                            // A null image ends the whole recovery without a message from this
                            // method.
                            return;
                        }
                        VProObj.IImage5 tmpimg = img as VProObj.IImage5;
                        #region "check for clean quiesced images"
                        // Both enum values are compared as ints. Each non-quiesced file adds its
                        // display name on a new line.
                        if (tmpimg != null && (int)tmpimg.QuiescedState == (int)VProObj.eIMAGE_QUIESCED_STATE.eIMAGE_QUIESCED_NONQUIESCED)
                        {
                            unquiescedFilesList += "\n" + tmpimg.DisplayFilename;
                        }
                        #endregion
                        //since we don't have a way to update the RJI in the listview we need to
                        //update our copy of the RJI. Specifically, we need to capture the current
                        //value of the password (which may have just been set by the GetImageForFile call
                        //above), so that if there are multiple drives from the same file that we
                        //respect the password rather than re-prompting for each of them.
                        
                        // to prevent images from being validated more than once
                        // we want to keep track of what has been validated and what hasn't.

                        rji.EncryptedPassword = password;

                        // The job object stays marked, so a later RecoverNow or a second job
                        // reading the same source skips validation. The password saved just above
                        // lets jobs that share one file avoid prompting again.
                        if (tmprji != null)
                        {
                            tmprji.SourceValidated = true;
                        }
                    }
                    else
                    {
                        // This branch runs only when tmprji is non-null, and the stored image's
                        // quiesced state stands in for a fresh lookup.
                        if (m_htImages != null && m_htImages.ContainsKey(tmprji.ID) && ((VProObj.IImage5)m_htImages[tmprji.ID]).QuiescedState == VProObj.eIMAGE_QUIESCED_STATE.eIMAGE_QUIESCED_NONQUIESCED)
                        {
                            unquiescedFilesList += "\n" + tmprji.DisplayFilename;
                        }
                    }
                }
                catch (UnauthorizedAccessException uae)
                {
                    // No permission to read the directory
                    Result r = new Result("ERR_MSG_NO_PERMISSIONS");
                    // This catch must stay above the general Exception catch; C# rejects a more
                    // general catch placed earlier.
                    VProUtils.ShowErrorMessage(Handle, this.Text, r, uae.Message, VProUtils.MessageFlags.Error);
                    return;
                }
                catch(Exception ex)
                {
                    // The source may have been replaced through the ref argument, so the message
                    // names the location as it was last set.
                    Result result = new Result("ERR_VALIDATE_IMAGE_LOCATION", source.DisplayFilename);
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                    return;
                }

                // verify destinations
                try
                {
                    // Each destination is looked up by name before ValidateRestoreDestination. The
                    // lookup result is not used; an exception from either call goes to the catches
                    // below.
                    object[] restoreJobDestinations = (object[])rji.Destinations;

                    if (restoreJobDestinations != null)
                    {
                        for (int i = 0; i < restoreJobDestinations.Length; i++)
                        {
                            m_Connection.Protector.get_Destination((string)restoreJobDestinations[i]);
                        }
                    }

                    m_Connection.Protector.ValidateRestoreDestination(rji, restoreJobDestinations);

                    foreach (string s in restoreJobDestinations)
                    {
                        // Duplicate checks span all jobs, not just this one; the first repeat ends
                        // the run.
                        if (!additems.Contains(s))
                        {
                            additems.Add(s);
                        }
                        else
                        {
                            AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_DUPLICATE_DESTINATIONS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }
                catch (UnauthorizedAccessException uae )
                {

	                // UnauthorizedAccess - be sure the exception is displayed in our error message dialog
	                // when this occurs.
                    Result result = new Result("ERR_MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, result, uae.Message, VProUtils.MessageFlags.Error);
                
                    return;
                }
                catch(Exception ex)
                {
                    Result result = new Result("UIM_ERR_VALIDATE_DESTINATION", source.DisplayFilename);
                    VProUtils.ShowErrorMessage(this.Handle, this.Text, result, ex.Message, VProUtils.MessageFlags.Error);
                    return;
                }

                // Verify the drive letter
                string drvLetter = rji.NewMountPoint;
                // Jobs without a new drive letter never conflict with each other. Letters are
                // matched by exact string equality through ArrayList.Contains.
                if (!string.IsNullOrEmpty(drvLetter))
                {
                    if (!drivelettersList.Contains(drvLetter))
                    {
                        drivelettersList.Add(drvLetter);
                    }
                    else
                    {
                        AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_DUPLICATE_DRIVE_LETTERS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
			
            // checks done
            // after all these checks are done prompt user with 
            // the information about  Destinations overwrite
            // 

			if (DialogResult.Yes == AlertDialog.Show(this, 
				# region Resource String UIM_WARNING_DESTINATIONS_OVERWRITE
				// All the Destinations you selected will be overwritten when you select "Recover Now"; this cannot be undone.

				// Once you start recovering the information to a destination, that destination becomes invalid for any other
				// purpose until the recovery is completed. This means that you cannot recover multiple images to the same
				// disk.

				// Do you want to continue and overwrite the destination information?
				Resources.StringTable.GetString("UIM_WARNING_DESTINATIONS_OVERWRITE"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
				# endregion
			{

                // This warning appears only after the overwrite prompt is answered Yes. Cancel
                // returns and leaves the dialog open. OK continues, and the list gets a trailing
                // newline.
                if (unquiescedFilesList != null && DialogResult.Cancel == AlertDialog.Show(this, Resources.StringTable.Format("MSG_CLEANLY_QUIESCED_WARN", unquiescedFilesList + "\n"),
                    this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    return;
                }
                // The runner receives the caller's list, now holding only the checked jobs. If the
                // overwrite prompt is answered No, nothing runs and the dialog stays open.
                UIMainUtils.RunRestoreMultipleImagesJobDlg(this.Handle, m_Connection.Protector, m_alRestoreJobs, false, false);
				Close();
			}            
        }


		private void m_listView_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			// Before Load, checks made by ShowItems are ignored here.
			if (m_bLoaded)
			{
				if (!e.Item.Checked)
				{
					if (DialogResult.Yes != AlertDialog.Show( this,
										 	 # region Resource String: UIM_QUES_REMOVE_FROM_LIST
										 	 // Are you sure you want to remove the results selected from the list?
											 Resources.StringTable.GetString("UIM_QUES_REMOVE_FROM_LIST"),
										 	 # endregion
											 this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						// Setting Checked back to true raises this handler again, and the else
						// branch then re-enables the commands, since at least one row is checked.
						e.Item.Checked = true;
						return;
					}
			
					// For example, with two rows, confirming both unchecks leaves the count at 0
					// and disables all four Recover Now commands; checking either row again
					// re-enables them.
					if (m_listView.CheckedItems.Count == 0)
					{
						m_RecoverNowButton.Enabled			= false;
						m_tsbRecoverNowButton.Enabled		= false;
						m_RecoverNowMenuItem.Enabled		= false;
						m_RecoverNowContextMenuItem.Enabled = false;
					}
				}
				else
				{
					if (m_listView.CheckedItems.Count > 0)
					{
						m_RecoverNowButton.Enabled			= true;
						m_tsbRecoverNowButton.Enabled		= true;
						m_RecoverNowMenuItem.Enabled		= true;
						m_RecoverNowContextMenuItem.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Help (F1) Key pressed for the Dialog. 
		/// </summary>
		private void m_DialogHelpMenuItem_Click(object sender, System.EventArgs e)
		{
			// This menu item carries the F1 shortcut, so F1 opens the topic named in
			// ContextHelpTopicID.
			HelpProvider.DisplayHelp( "RecoverCdrive.htm" );
		}

	}
}
