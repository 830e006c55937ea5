namespace VPro.GaldaLia
{
	partial class DlgAddComputer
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgAddComputer));
			this.btnOk = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.tbComputers = new System.Windows.Forms.TextBox();
			this.btnBrowse = new UI.Controls.SymButton();
			this.m_lblPrompt = new System.Windows.Forms.Label();
			this.m_ckbxConnect = new System.Windows.Forms.CheckBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_ckbxConnect);
			this.ContentArea.Controls.Add(this.m_lblPrompt);
			this.ContentArea.Controls.Add(this.btnBrowse);
			this.ContentArea.Controls.Add(this.tbComputers);
			resources.ApplyResources(this.ContentArea, "ContentArea");
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// tbComputers
			// 
			resources.ApplyResources(this.tbComputers, "tbComputers");
			this.tbComputers.Name = "tbComputers";
			this.tbComputers.TextChanged += new System.EventHandler(this.txbxComputers_TextChanged);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = false;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// m_lblPrompt
			// 
			resources.ApplyResources(this.m_lblPrompt, "m_lblPrompt");
			this.m_lblPrompt.Name = "m_lblPrompt";
			// 
			// m_ckbxConnect
			// 
			resources.ApplyResources(this.m_ckbxConnect, "m_ckbxConnect");
			this.m_ckbxConnect.Checked = true;
			this.m_ckbxConnect.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ckbxConnect.Name = "m_ckbxConnect";
			this.m_ckbxConnect.UseVisualStyleBackColor = false;
			// 
			// DlgAddComputer
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			resources.ApplyResources(this, "$this");
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgAddComputer";
			this.Load += new System.EventHandler(this.DlgAddComputer_Load);
			this.Activated += new System.EventHandler(this.DlgAddComputer_Activated);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private UI.Controls.SymButton btnOk;
		private UI.Controls.SymButton btnCancel;
		private System.Windows.Forms.TextBox tbComputers;
		private UI.Controls.SymButton btnBrowse;
		private System.Windows.Forms.Label m_lblPrompt;
		private System.Windows.Forms.CheckBox m_ckbxConnect;
	}
}
