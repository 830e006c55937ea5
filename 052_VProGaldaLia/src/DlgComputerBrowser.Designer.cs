namespace VPro.GaldaLia
{
	partial class DlgComputerBrowser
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgComputerBrowser));
			this.lblContext = new System.Windows.Forms.Label();
			this.tbContext = new System.Windows.Forms.TextBox();
			this.lblNameFilter = new System.Windows.Forms.Label();
			this.tbNameFilter = new System.Windows.Forms.TextBox();
			this.btnSearch = new UI.Controls.SymButton();
			this.lblResults = new System.Windows.Forms.Label();
			this.lvResults = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chAgentAvailable = new System.Windows.Forms.ColumnHeader();
			this.chAgentVersion = new System.Windows.Forms.ColumnHeader();
			this.btnSelect = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.ttToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnSelect);
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.lvResults);
			this.ContentArea.Controls.Add(this.lblResults);
			this.ContentArea.Controls.Add(this.btnSearch);
			this.ContentArea.Controls.Add(this.tbNameFilter);
			this.ContentArea.Controls.Add(this.lblNameFilter);
			this.ContentArea.Controls.Add(this.tbContext);
			this.ContentArea.Controls.Add(this.lblContext);
			resources.ApplyResources(this.ContentArea, "ContentArea");
			// 
			// lblContext
			// 
			resources.ApplyResources(this.lblContext, "lblContext");
			this.lblContext.Name = "lblContext";
			// 
			// tbContext
			// 
			resources.ApplyResources(this.tbContext, "tbContext");
			this.tbContext.Name = "tbContext";
			// 
			// lblNameFilter
			// 
			resources.ApplyResources(this.lblNameFilter, "lblNameFilter");
			this.lblNameFilter.Name = "lblNameFilter";
			// 
			// tbNameFilter
			// 
			resources.ApplyResources(this.tbNameFilter, "tbNameFilter");
			this.tbNameFilter.Name = "tbNameFilter";
			// 
			// btnSearch
			// 
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// lblResults
			// 
			resources.ApplyResources(this.lblResults, "lblResults");
			this.lblResults.Name = "lblResults";
			// 
			// lvResults
			// 
			resources.ApplyResources(this.lvResults, "lvResults");
			this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chAgentAvailable,
            this.chAgentVersion});
			this.lvResults.FullRowSelect = true;
			this.lvResults.GridLines = true;
			this.lvResults.MultiSelect = false;
			this.lvResults.Name = "lvResults";
			this.lvResults.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvResults.UseCompatibleStateImageBehavior = false;
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.SelectedIndexChanged += new System.EventHandler(this.lvResults_SelectedIndexChanged);
			this.lvResults.Enter += new System.EventHandler(this.lvResults_Enter);
			this.lvResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Results_ColumnClick);
			// 
			// chName
			// 
			resources.ApplyResources(this.chName, "chName");
			// 
			// chAgentAvailable
			// 
			resources.ApplyResources(this.chAgentAvailable, "chAgentAvailable");
			// 
			// chAgentVersion
			// 
			resources.ApplyResources(this.chAgentVersion, "chAgentVersion");
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			BaseButtonBar.SetAutoResize508Button(this.btnSelect, true);
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.UseVisualStyleBackColor = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// ttToolTip
			// 
			this.ttToolTip.ShowAlways = true;
			// 
			// DlgComputerBrowser
			// 
			this.AcceptButton = this.btnSearch;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgComputerBrowser";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TextBox tbNameFilter;
		private System.Windows.Forms.Label lblNameFilter;
		private System.Windows.Forms.TextBox tbContext;
		private System.Windows.Forms.Label lblContext;
		private System.Windows.Forms.Label lblResults;
		private UI.Controls.SymButton btnSearch;
		private System.Windows.Forms.ListView lvResults;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chAgentAvailable;
		private UI.Controls.SymButton btnSelect;
		private UI.Controls.SymButton btnCancel;
		private System.Windows.Forms.ToolTip ttToolTip;
		private System.Windows.Forms.ColumnHeader chAgentVersion;
	}
}
