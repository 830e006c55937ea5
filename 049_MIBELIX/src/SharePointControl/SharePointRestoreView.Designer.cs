using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MIBELIX.MIBELIXObjects;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using MIBELIX.SharePointControl;
using ELNETEC.SharePoint;

namespace MIBELIX.SharePointControl
{
	partial class SharePointRestoreView
	{
        /// <summary>
        /// Initializes the component
        /// </summary>
		private void InitializeComponent ()
		{
			ComponentResourceManager resources = new ComponentResourceManager (typeof (SharePointRestoreView));
            this.sharePointRestoreToolStrip = new System.Windows.Forms.ToolStrip();
            this.restoreToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.restoreTree = new MIBELIX.UIControl.RestoreTree();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchPictureBox = new System.Windows.Forms.PictureBox();
            this.searchFrameTextBox = new System.Windows.Forms.TextBox();
            this.sharePointRestoreToolStrip.SuspendLayout();
            this.searchPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // sharePointRestoreToolStrip
            // 
            this.sharePointRestoreToolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.sharePointRestoreToolStrip.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.sharePointRestoreToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.sharePointRestoreToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripButton});
            resources.ApplyResources(this.sharePointRestoreToolStrip, "sharePointRestoreToolStrip");
            this.sharePointRestoreToolStrip.Name = "sharePointRestoreToolStrip";
            this.sharePointRestoreToolStrip.TabStop = true;
            // 
            // restoreToolStripButton
            // 
            resources.ApplyResources(this.restoreToolStripButton, "restoreToolStripButton");
            this.restoreToolStripButton.Image = global::MIBELIX.UIControl.Properties.Resources.Restore16;
            this.restoreToolStripButton.Name = "restoreToolStripButton";
            this.restoreToolStripButton.Click += new System.EventHandler(this.OnRestoreToolStripButtonClick);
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
            // searchPanel
            // 
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.searchPanel.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderHeaderTile;
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Controls.Add(this.searchPictureBox);
            this.searchPanel.Controls.Add(this.searchFrameTextBox);
            this.searchPanel.Name = "searchPanel";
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
            // searchPictureBox
            // 
            resources.ApplyResources(this.searchPictureBox, "searchPictureBox");
            this.searchPictureBox.BackColor = System.Drawing.Color.White;
            this.searchPictureBox.Image = global::MIBELIX.UIControl.Properties.Resources.Search;
            this.searchPictureBox.Name = "searchPictureBox";
            this.searchPictureBox.TabStop = false;
            this.searchPictureBox.MouseLeave += new System.EventHandler(this.OnSearchPictureBoxMouseLeave);
            this.searchPictureBox.Click += new System.EventHandler(this.OnSearchPictureBoxClick);
            this.searchPictureBox.MouseEnter += new System.EventHandler(this.OnSearchPictureBoxMouseEnter);
            // 
            // searchFrameTextBox
            // 
            this.searchFrameTextBox.BackColor = System.Drawing.Color.White;
            this.searchFrameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.searchFrameTextBox, "searchFrameTextBox");
            this.searchFrameTextBox.Name = "searchFrameTextBox";
            this.searchFrameTextBox.ReadOnly = true;
            this.searchFrameTextBox.TabStop = false;
            // 
            // SharePointRestoreView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.restoreTree);
            this.Controls.Add(this.sharePointRestoreToolStrip);
            this.Name = "SharePointRestoreView";
            this.sharePointRestoreToolStrip.ResumeLayout(false);
            this.sharePointRestoreToolStrip.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		} // InitializeComponent

		private ToolStrip sharePointRestoreToolStrip;
		private ToolStripButton restoreToolStripButton;
		private RestoreTree restoreTree;
		private Panel searchPanel;
		private TextBox searchTextBox;
		private PictureBox searchPictureBox;
		private TextBox searchFrameTextBox;
	}
} // MIBELIX.SharePointControl
