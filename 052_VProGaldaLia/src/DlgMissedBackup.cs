/*
 * Shows the scheduled backup jobs it is given as a checkable, sorted list and runs the checked
 * ones on request. The constructor builds the controls, loads localized text and images, then
 * hands the list view to a JobList, which adds the rows. Back Up Now calls JobList.MissedBackupNow
 * and is enabled only while at least one row is checked. The dialog closes itself when no rows
 * remain after a run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using UI.Controls;
using VProObj;	
using UI;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Dialog for running missed scheduled backups.
	/// </summary>
    public class DlgMissedBackup : VProDialog
    {
        public DlgMissedBackup(VProConnection vProConn, ArrayList alSelectedJobItems)
            : base(vProConn)
        {
            // LoadStrings, LoadGraphics and JobList all use the controls, so they must be created
            // first.
            InitializeComponent();

            LoadStrings();
            LoadGraphics();

            // JobList receives the dialog, the connection and the list view, and works on that
            // list view's rows from here on.
            m_JobList = new JobList(this, vProConn, m_JobsListView);

            this.SortOtherAscending = new bool[m_JobsListView.Columns.Count];
            // One sort-direction flag per column, all starting as ascending.
            for (int i = 0; i < m_JobsListView.Columns.Count; i++)
                this.SortOtherAscending[i] = true;
            // Set before any rows are added, so the list orders rows with this comparer rather
            // than by item text.
            this.m_JobsListView.ListViewItemSorter = new OtherJobItemComparer(0, true);
            // The wait cursor is shown while JobList adds the rows for the selected jobs.
            this.Cursor = Cursors.WaitCursor;
            m_JobList.AddItemsToMissedBackupLists(alSelectedJobItems);
            this.Cursor = Cursors.Default;
        }


        /// <summary>
        /// Left empty because LoadStrings sets all text once, from the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// connects the text in the dialog to the global string resource
        /// </summary>
        /// 
        private void LoadStrings()
        {
            Text = UI.Resources.StringTable.GetString("UIM_TITLE_RUN_MISSEDBACKUP");
            m_lDescription.Text = UI.Resources.StringTable.GetString("UIM_MSG_MISSEDBACKUPS_NOW_DESCRIPTION");
            m_BackUpNowButton.Text = UI.Resources.StringTable.GetString("BUTTON_BACK_UP_NOW");
            MyCancelButton.Text = UI.Resources.StringTable.GetString("BUTTON_CANCEL");
            NameHeader.Text = UI.Resources.StringTable.GetString("COL_NAME");
            ContentsHeader.Text = UI.Resources.StringTable.GetString("COL_DRIVES");
            LastBackupHeader.Text = UI.Resources.StringTable.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE");
            NextScheduledBackupHeader.Text = UI.Resources.StringTable.GetString("COL_NEXTSCHEDULEDBACKUP");

            // Layout runs after both captions are set, so it works on the localized button text.
            ButtonAligner buttonAligner = new ButtonAligner();
            buttonAligner.AddControl(m_BackUpNowButton);
            buttonAligner.AddControl(MyCancelButton);

            buttonAligner.Layout();
        }

        /// <summary>
        /// Sets the graphics images on the dialog, such as button bar.
        /// </summary>
        private void LoadGraphics()
        {
            ButtonBarImageList.Images.Add(VPro.GaldaLia.Properties.Resources.apply_deploy16);
            // Rows take their icons from the shared 16-pixel image list.
            m_JobsListView.SmallImageList = ImageService.PrimaryImageList16;
        }

        /// <summary>
        /// Called on the click of the Back up now all button.  Gathers all of 
        /// the currently selected scheduled jobs in the dialog and runs them. 
        /// </summary>
        /// 
        private void BackUpNowButton_Click(object sender, System.EventArgs e)
        {

            // After the run, the button state is recomputed from the rows still checked. Once the
            // list has no rows left, the dialog closes.
            m_JobList.MissedBackupNow();
            SetBackupNowButtonState();
            if (m_JobsListView.Items.Count == 0)
                this.Close();
        }

        /// <summary>
        /// handles the job item checked event
        /// </summary>
        /// 
        private void m_JobsListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Runs on every check or uncheck, keeping Back Up Now in step with the checked count.
            SetBackupNowButtonState();
        }

        /// <summary>
        /// called on the dialog load event.
        /// </summary>
        /// 
        private void DlgMissedBackup_Load(object sender, EventArgs e)
        {
            // Sets the initial button state after the constructor has added the rows.
            SetBackupNowButtonState();
        }

        /// <summary>
        /// Enables/Disables the Backup Now button depending on whether any
        /// jobs are selected.
        /// </summary>
        /// 
        private void SetBackupNowButtonState()
        {
            // Counts checked rows only; rows that are merely highlighted do not enable the button.
            if (m_JobsListView.CheckedItems.Count == 0)
                m_BackUpNowButton.Enabled = false;
            else
                m_BackUpNowButton.Enabled = true;
        }

        /// <summary>
        /// Called on the close button call.  closes the dialog.
        /// </summary>
        /// 
        private void m_Close_Click(object sender, System.EventArgs e)
        {
            // Wired to the Cancel button, whose DialogResult of Cancel is what ShowDialog returns.
            Close();
        }

        #region Class Members

        bool[] SortOtherAscending = null;		// An array of columns that have been sorted and the order(Acending or Decending)
        private JobList				m_JobList;	// Manages the jobs shown in m_JobsListView

        #endregion

        #region Unsorted Code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ListView m_JobsListView;
        private System.Windows.Forms.ColumnHeader NameHeader;
        private System.Windows.Forms.ColumnHeader ContentsHeader;
        private System.Windows.Forms.ColumnHeader LastBackupHeader;
        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.ColumnHeader NextScheduledBackupHeader;
        private System.Windows.Forms.ImageList ButtonBarImageList;
        private SymButton m_BackUpNowButton;
        private SymButton MyCancelButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_JobsListView = new System.Windows.Forms.ListView();
            this.NameHeader = new System.Windows.Forms.ColumnHeader();
            this.ContentsHeader = new System.Windows.Forms.ColumnHeader();
            this.LastBackupHeader = new System.Windows.Forms.ColumnHeader();
            this.NextScheduledBackupHeader = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.ButtonBarImageList = new System.Windows.Forms.ImageList(this.components);
            this.m_BackUpNowButton = new SymButton();
            this.MyCancelButton = new SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_BackUpNowButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 240);
            this.BaseButtonBar.Size = new System.Drawing.Size(680, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_JobsListView);
            this.ContentArea.Size = new System.Drawing.Size(680, 240);
            // 
            // m_JobsListView
            // 
            this.m_JobsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_JobsListView.CheckBoxes = true;
            this.m_JobsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameHeader,
            this.ContentsHeader,
            this.LastBackupHeader,
            this.NextScheduledBackupHeader});
            this.m_JobsListView.FullRowSelect = true;
            this.m_JobsListView.GridLines = true;
            this.m_JobsListView.HideSelection = false;
            this.m_JobsListView.Location = new System.Drawing.Point(7, 39);
            this.m_JobsListView.Name = "m_JobsListView";
            this.m_JobsListView.Size = new System.Drawing.Size(670, 188);
            this.m_JobsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_JobsListView.TabIndex = 1;
            this.m_JobsListView.UseCompatibleStateImageBehavior = false;
            this.m_JobsListView.View = System.Windows.Forms.View.Details;
            this.m_JobsListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_JobsListView_ItemChecked);
            // 
            // NameHeader
            // 
            this.NameHeader.Text = "*Name";
            this.NameHeader.Width = 162;
            // 
            // ContentsHeader
            // 
            this.ContentsHeader.Text = "*Drives";
            this.ContentsHeader.Width = 138;
            // 
            // LastBackupHeader
            // 
            this.LastBackupHeader.Text = "*LastBackup";
            this.LastBackupHeader.Width = 190;
            // 
            // NextScheduledBackupHeader
            // 
            this.NextScheduledBackupHeader.Text = "*NextScheduledBackup";
            this.NextScheduledBackupHeader.Width = 156;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(7, 8);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(670, 28);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*You missed some scheduled backups. Select the list of checkboxs that you want t" +
                "o run and click  Back Up Now button. ";
            // 
            // ButtonBarImageList
            // 
            this.ButtonBarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ButtonBarImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ButtonBarImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_BackUpNowButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.m_BackUpNowButton, true);
            this.m_BackUpNowButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_BackUpNowButton.AutoSize = true;
            this.m_BackUpNowButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_BackUpNowButton.Location = new System.Drawing.Point(450, 10);
            this.m_BackUpNowButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_BackUpNowButton.Name = "m_BackUpNowButton";
            this.m_BackUpNowButton.Size = new System.Drawing.Size(88, 24);
            this.m_BackUpNowButton.TabIndex = 0;
            this.m_BackUpNowButton.Text = "*Back Up Now";
            this.m_BackUpNowButton.UseVisualStyleBackColor = false;
            this.m_BackUpNowButton.Click += new System.EventHandler(this.BackUpNowButton_Click);
            // 
            // MyCancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.MyCancelButton.AutoSize = true;
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(571, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new System.EventHandler(this.m_Close_Click);
            // 
            // DlgMissedBackup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(680, 280);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(688, 307);
            this.Name = "DlgMissedBackup";
            this.Text = "*Run Missed Backups";
            this.Load += new System.EventHandler(this.DlgMissedBackup_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
