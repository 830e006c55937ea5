using VPro.GaldaLia.Properties;

namespace VPro.GaldaLia
{
    partial class UCtrlDestinationDetails
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.m_gbDetails = new System.Windows.Forms.GroupBox();
            this.m_tbDetails = new System.Windows.Forms.TextBox();
            this.m_btnEditDestination = new UI.Controls.SymButton();
            this.m_btnBrowseOpenStorage = new UI.Controls.SymButton();
            this.m_btnBrowseFolder = new UI.Controls.SymButton();
            this.m_lblExternalInfo = new System.Windows.Forms.Label();
            this.m_cbxFolder = new System.Windows.Forms.ComboBox();
            this.m_lblLocation = new System.Windows.Forms.Label();
            this.m_ttBrowseFolder = new System.Windows.Forms.ToolTip(this.components);
            this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
            this.m_chOnlyHiddenPartition = new System.Windows.Forms.CheckBox();
            this.m_btnOldBrowse = new UI.Controls.SymButton();
            this.m_gbDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbDetails
            // 
            this.m_gbDetails.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.m_gbDetails.Controls.Add(this.m_tbDetails);
            this.m_gbDetails.Location = new System.Drawing.Point(0, 80);
            this.m_gbDetails.Name = "m_gbDetails";
            this.m_gbDetails.Size = new System.Drawing.Size(328, 90);
            this.m_gbDetails.TabIndex = 6;
            this.m_gbDetails.TabStop = false;
            this.m_gbDetails.Text = "*Destination Details";
            // 
            // m_tbDetails
            // 
            this.m_tbDetails.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right;
            this.m_tbDetails.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbDetails.Location = new System.Drawing.Point(6, 19);
            this.m_tbDetails.Multiline = true;
            this.m_tbDetails.Name = "m_tbDetails";
            this.m_tbDetails.ReadOnly = true;
            this.m_tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbDetails.Size = new System.Drawing.Size(316, 70);
            this.m_tbDetails.TabIndex = 0;
            this.m_tbDetails.Text = "**Destination details appear here when a selection is made**";
            this.m_tbDetails.WordWrap = false;
            // 
            // m_btnEditDestination
            // 
            this.m_btnEditDestination.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnEditDestination.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnEditDestination.Location = new System.Drawing.Point(336, 148);
            this.m_btnEditDestination.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnEditDestination.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnEditDestination.Name = "m_btnEditDestination";
            this.m_btnEditDestination.Size = new System.Drawing.Size(117, 23);
            this.m_btnEditDestination.TabIndex = 7;
            this.m_btnEditDestination.Text = "*Edit...";
            this.m_btnEditDestination.UseVisualStyleBackColor = false;
            this.m_btnEditDestination.Click += new System.EventHandler(this.EditDestination_Click);
            // 
            // m_btnBrowseOpenStorage
            // 
            this.m_btnBrowseOpenStorage.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_btnBrowseOpenStorage.Image = Properties.Resources.OstFolderOpen16;
            this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(367, 17);
            this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
            this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseOpenStorage.TabIndex = 3;
            this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
            this.m_btnBrowseOpenStorage.VisibleChanged += new System.EventHandler(this.BrowseOpenStorage_VisibleChanged);
            this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.BrowseOpenStorage_Click);
            // 
            // m_btnBrowseFolder
            // 
            this.m_btnBrowseFolder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_btnBrowseFolder.Image = Properties.Resources.FolderOpen16;
            this.m_btnBrowseFolder.Location = new System.Drawing.Point(337, 17);
            this.m_btnBrowseFolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowseFolder.Name = "m_btnBrowseFolder";
            this.m_btnBrowseFolder.Size = new System.Drawing.Size(24, 24);
            this.m_btnBrowseFolder.TabIndex = 2;
            this.m_btnBrowseFolder.UseVisualStyleBackColor = false;
            this.m_btnBrowseFolder.Click += new System.EventHandler(this.BrowseFolder_Click);
            // 
            // m_chOnlyHiddenPartition
            // 
            this.m_chOnlyHiddenPartition.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_chOnlyHiddenPartition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_chOnlyHiddenPartition.AutoSize = true;
            this.m_chOnlyHiddenPartition.Location = new System.Drawing.Point(303, 0);
            this.m_chOnlyHiddenPartition.Name = "m_chOnlyHiddenPartition";
            this.m_chOnlyHiddenPartition.Size = new System.Drawing.Size(150, 16);
            this.m_chOnlyHiddenPartition.TabIndex = 5;
            this.m_chOnlyHiddenPartition.Text = "*Only Hidden Drives";
            this.m_chOnlyHiddenPartition.UseVisualStyleBackColor = true;
            this.m_chOnlyHiddenPartition.Click += new System.EventHandler(this.m_chOnlyHiddenPartition__CheckChanged);
            // 
            // m_lblExternalInfo
            // 
            this.m_lblExternalInfo.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.m_lblExternalInfo.Location = new System.Drawing.Point(3, 44);
            this.m_lblExternalInfo.Name = "m_lblExternalInfo";
            this.m_lblExternalInfo.Size = new System.Drawing.Size(453, 34);
            this.m_lblExternalInfo.TabIndex = 5;
            this.m_lblExternalInfo.Text = "*External drive info";
            // 
            // m_cbxFolder
            // 
            this.m_cbxFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.m_cbxFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cbxFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cbxFolder.Location = new System.Drawing.Point(3, 20);
            this.m_cbxFolder.Name = "m_cbxFolder";
            this.m_cbxFolder.Size = new System.Drawing.Size(328, 21);
            this.m_cbxFolder.TabIndex = 1;
            this.m_cbxFolder.SelectedIndexChanged += Folder_SelectedIndexChanged;
            this.m_cbxFolder.TextChanged += new System.EventHandler(this.Folder_TextChanged);
            this.m_cbxFolder.Leave += new System.EventHandler(this.Folder_TextCompleted);
            // 
            // m_lblLocation
            // 
            this.m_lblLocation.AutoSize = true;
            this.m_lblLocation.Location = new System.Drawing.Point(3, 0);
            this.m_lblLocation.Name = "m_lblLocation";
            this.m_lblLocation.Size = new System.Drawing.Size(166, 13);
            this.m_lblLocation.TabIndex = 0;
            this.m_lblLocation.Text = "*Folder for recovery point storage:";
            // 
            // m_btnOldBrowse
            // 
            this.m_btnOldBrowse.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.m_btnOldBrowse.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_btnOldBrowse.Location = new System.Drawing.Point(336, 19);
            this.m_btnOldBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOldBrowse.MinimumSize = new System.Drawing.Size(96, 23);
            this.m_btnOldBrowse.Name = "m_btnOldBrowse";
            this.m_btnOldBrowse.Size = new System.Drawing.Size(117, 23);
            this.m_btnOldBrowse.TabIndex = 4;
            this.m_btnOldBrowse.Text = "*Browse...";
            this.m_btnOldBrowse.UseVisualStyleBackColor = false;
            this.m_btnOldBrowse.Click += new System.EventHandler(this.BrowseFolder_Click);
            // 
            // UCtrlDestinationDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_btnBrowseOpenStorage);
            this.Controls.Add(this.m_btnBrowseFolder);
            this.Controls.Add(this.m_chOnlyHiddenPartition);
            this.Controls.Add(this.m_lblExternalInfo);
            this.Controls.Add(this.m_cbxFolder);
            this.Controls.Add(this.m_lblLocation);
            this.Controls.Add(this.m_btnEditDestination);
            this.Controls.Add(this.m_gbDetails);
            this.Name = "UCtrlDestinationDetails";
            this.Controls.Add(m_btnOldBrowse);
            this.Size = new System.Drawing.Size(456, 177);
            this.Load += new System.EventHandler(this.UCtrlDestinationDetails_Load);
            this.m_gbDetails.ResumeLayout(false);
            this.m_gbDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox m_gbDetails;
        private System.Windows.Forms.TextBox m_tbDetails;
        protected UI.Controls.SymButton m_btnEditDestination;
        protected UI.Controls.SymButton m_btnBrowseOpenStorage;
        protected UI.Controls.SymButton m_btnBrowseFolder;
        private System.Windows.Forms.Label m_lblExternalInfo;
        protected System.Windows.Forms.ComboBox m_cbxFolder;
        protected System.Windows.Forms.Label m_lblLocation;
        private System.Windows.Forms.ToolTip m_ttBrowseFolder;
        private System.Windows.Forms.ToolTip m_ttBrowseOpenStorage;
        protected UI.Controls.SymButton m_btnOldBrowse;
        private System.Windows.Forms.CheckBox m_chOnlyHiddenPartition;
    }
}
