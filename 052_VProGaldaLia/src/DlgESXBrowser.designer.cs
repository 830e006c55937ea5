using VPro.Resources;

using UI.Controls;
using UI.Forms;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	partial class DlgESXBrowser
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
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Test");
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_DirList = new UI.Controls.SymListView();
			this.m_hdrSelectDir = new System.Windows.Forms.ColumnHeader();
			this.m_iconlist = new System.Windows.Forms.ImageList(this.components);
			this.m_lblCurrentDir = new System.Windows.Forms.Label();
			this.m_tbCurrentDir = new System.Windows.Forms.TextBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 386);
			this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_tbCurrentDir);
			this.ContentArea.Controls.Add(this.m_lblCurrentDir);
			this.ContentArea.Controls.Add(this.m_DirList);
			this.ContentArea.Size = new System.Drawing.Size(392, 386);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			BaseButtonBar.SetAutoResize508Button(m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(284, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 0;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			BaseButtonBar.SetAutoResize508Button(m_btnOK, true);
			this.m_btnOK.Location = new System.Drawing.Point(192, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_DirList
			// 
			this.m_DirList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_DirList.AscendingSortImage = global::VPro.GaldaLia.Properties.Resources.uptwistarrows16;
			this.m_DirList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_hdrSelectDir});
			this.m_DirList.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.m_DirList.DescendingSortImage = global::VPro.GaldaLia.Properties.Resources.downtwistarrows16;
			this.m_DirList.GridLines = true;
			this.m_DirList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_DirList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
			this.m_DirList.Location = new System.Drawing.Point(12, 40);
			this.m_DirList.MultiSelect = false;
			this.m_DirList.Name = "m_DirList";
			this.m_DirList.OwnerDraw = true;
			this.m_DirList.Size = new System.Drawing.Size(367, 340);
			this.m_DirList.SmallImageList = this.m_iconlist;
			this.m_DirList.SortColumn = 0;
			this.m_DirList.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_DirList.TabIndex = 0;
			this.m_DirList.UseCompatibleStateImageBehavior = false;
			this.m_DirList.View = System.Windows.Forms.View.Details;
			this.m_DirList.DoubleClick += new System.EventHandler(this.m_DirList_DoubleClick);
			// 
			// m_hdrSelectDir
			// 
			this.m_hdrSelectDir.Text = "*Select a directory";
			this.m_hdrSelectDir.Width = 340;
			// 
			// m_iconlist
			// 
			this.m_iconlist.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.m_iconlist.ImageSize = new System.Drawing.Size(32, 32);
			this.m_iconlist.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_lblCurrentDir
			// 
			this.m_lblCurrentDir.AutoSize = true;
			this.m_lblCurrentDir.Location = new System.Drawing.Point(12, 9);
			this.m_lblCurrentDir.Name = "m_lblCurrentDir";
			this.m_lblCurrentDir.Size = new System.Drawing.Size(91, 13);
			this.m_lblCurrentDir.TabIndex = 1;
			this.m_lblCurrentDir.Text = "*Current directory:";
			// 
			// m_tbCurrentDir
			// 
			this.m_tbCurrentDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbCurrentDir.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_tbCurrentDir.Location = new System.Drawing.Point(115, 9);
			this.m_tbCurrentDir.Name = "m_tbCurrentDir";
			this.m_tbCurrentDir.ReadOnly = true;
			this.m_tbCurrentDir.Size = new System.Drawing.Size(264, 13);
			this.m_tbCurrentDir.TabIndex = 2;
			// 
			// DlgESXBrowser
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 426);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgESXBrowser";
			this.Text = "*Choose a directory";
			this.Load += new System.EventHandler(this.DlgESXBrowser_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

        private UI.Controls.SymButton m_btnCancel;
        private UI.Controls.SymButton m_btnOK;
		private UI.Controls.SymListView m_DirList;
		private Label m_lblCurrentDir;
		private System.Windows.Forms.ImageList m_iconlist;
		private ColumnHeader m_hdrSelectDir;
		private TextBox m_tbCurrentDir;
	}
}
