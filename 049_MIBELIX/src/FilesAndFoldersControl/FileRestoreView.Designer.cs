namespace MIBELIX.FilesAndFoldersControl
{
    partial class FileRestoreView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileRestoreView));
            this.restoreTree = new MIBELIX.UIControl.RestoreTree();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchFrame = new System.Windows.Forms.TextBox();
            this.searchImage = new System.Windows.Forms.PictureBox();
            this.upperPanel = new System.Windows.Forms.Panel();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.fileRestoreToolStrip = new System.Windows.Forms.ToolStrip();
            this.restoreToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.versionToolStripButton = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.searchImage)).BeginInit();
            this.upperPanel.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.fileRestoreToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // restoreTree
            // 
            this.restoreTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            resources.ApplyResources(this.restoreTree, "restoreTree");
            this.restoreTree.HandleOpenFileDelegate = null;
            this.restoreTree.Name = "restoreTree";
            this.restoreTree.TreeCheckDelegate = null;
            this.restoreTree.VersionsDelegate = null;
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.searchTextBox.CausesValidation = false;
            this.searchTextBox.ForeColor = System.Drawing.Color.LightGray;
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextBoxTextChanged);
            this.searchTextBox.Leave += new System.EventHandler(this.OnSearchTextBoxLeave);
            this.searchTextBox.Enter += new System.EventHandler(this.OnSearchTextBoxEnter);
            // 
            // searchFrame
            // 
            this.searchFrame.BackColor = System.Drawing.Color.White;
            this.searchFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.searchFrame, "searchFrame");
            this.searchFrame.Name = "searchFrame";
            this.searchFrame.ReadOnly = true;
            this.searchFrame.TabStop = false;
            // 
            // searchImage
            // 
            resources.ApplyResources(this.searchImage, "searchImage");
            this.searchImage.BackColor = System.Drawing.Color.White;
            this.searchImage.Image = global::MIBELIX.UIControl.Properties.Resources.Search;
            this.searchImage.Name = "searchImage";
            this.searchImage.TabStop = false;
            this.searchImage.MouseLeave += new System.EventHandler(this.OnSearchImageMouseLeave);
            this.searchImage.Click += new System.EventHandler(this.OnSearchImageClick);
            this.searchImage.MouseEnter += new System.EventHandler(this.OnSearchImageMouseEnter);
            // 
            // upperPanel
            // 
            this.upperPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.upperPanel.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.upperPanel.Controls.Add(this.searchPanel);
            this.upperPanel.Controls.Add(this.fileRestoreToolStrip);
            resources.ApplyResources(this.upperPanel, "upperPanel");
            this.upperPanel.Name = "upperPanel";
            // 
            // searchPanel
            // 
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.searchPanel.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Controls.Add(this.searchImage);
            this.searchPanel.Controls.Add(this.searchFrame);
            this.searchPanel.Name = "searchPanel";
            // 
            // fileRestoreToolStrip
            // 
            this.fileRestoreToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.fileRestoreToolStrip.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.fileRestoreToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.fileRestoreToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripButton,
            this.toolStripSeparator,
            this.versionToolStripButton});
            resources.ApplyResources(this.fileRestoreToolStrip, "fileRestoreToolStrip");
            this.fileRestoreToolStrip.Name = "fileRestoreToolStrip";
            this.fileRestoreToolStrip.TabStop = true;
            // 
            // restoreToolStripButton
            // 
            resources.ApplyResources(this.restoreToolStripButton, "restoreToolStripButton");
            this.restoreToolStripButton.Image = global::MIBELIX.UIControl.Properties.Resources.Restore16;
            this.restoreToolStripButton.Name = "restoreToolStripButton";
            this.restoreToolStripButton.Click += new System.EventHandler(this.OnRestoreToolStripButtonClick);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
            // 
            // versionToolStripButton
            // 
            resources.ApplyResources(this.versionToolStripButton, "versionToolStripButton");
            this.versionToolStripButton.Image = global::MIBELIX.UIControl.Properties.Resources.Version;
            this.versionToolStripButton.Name = "versionToolStripButton";
            this.versionToolStripButton.Click += new System.EventHandler(this.OnVersionToolStripButtonClick);
            // 
            // FileRestoreView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.restoreTree);
            this.Controls.Add(this.upperPanel);
            this.Name = "FileRestoreView";
            ((System.ComponentModel.ISupportInitialize)(this.searchImage)).EndInit();
            this.upperPanel.ResumeLayout(false);
            this.upperPanel.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.fileRestoreToolStrip.ResumeLayout(false);
            this.fileRestoreToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MIBELIX.UIControl.RestoreTree restoreTree;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.TextBox searchFrame;
        private System.Windows.Forms.PictureBox searchImage;
        private System.Windows.Forms.Panel upperPanel;
        private System.Windows.Forms.ToolStrip fileRestoreToolStrip;
        private System.Windows.Forms.ToolStripButton restoreToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton versionToolStripButton;
        private System.Windows.Forms.Panel searchPanel;
    }
}
