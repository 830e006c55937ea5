namespace VPro.GaldaLia
{
	partial class DlgOpenStorageDestination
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
            System.Security.SecureString secureString1 = new System.Security.SecureString();
            this.m_lCredentialsDescription = new System.Windows.Forms.Label();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_cbxServer = new System.Windows.Forms.ComboBox();
            this.m_lblServer = new System.Windows.Forms.Label();
            this.m_lblPlugin = new System.Windows.Forms.Label();
            this.m_cbxPlugin = new System.Windows.Forms.ComboBox();
            this.m_lblLsu = new System.Windows.Forms.Label();
            this.m_cbxLsu = new System.Windows.Forms.ComboBox();
            this.m_pbInfo = new System.Windows.Forms.PictureBox();
            this.m_lblLSUInfo = new System.Windows.Forms.Label();
            this.m_networkCredentialsUserControl = new VPro.GaldaLia.UCtrlNetCredentials();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 338);
            this.BaseButtonBar.Size = new System.Drawing.Size(386, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_pbInfo);
            this.ContentArea.Controls.Add(this.m_lblLSUInfo);
            this.ContentArea.Controls.Add(this.m_cbxLsu);
            this.ContentArea.Controls.Add(this.m_lblLsu);
            this.ContentArea.Controls.Add(this.m_cbxPlugin);
            this.ContentArea.Controls.Add(this.m_lblPlugin);
            this.ContentArea.Controls.Add(this.m_cbxServer);
            this.ContentArea.Controls.Add(this.m_lblServer);
            this.ContentArea.Controls.Add(this.m_networkCredentialsUserControl);
            this.ContentArea.Controls.Add(this.m_lCredentialsDescription);
            this.ContentArea.Size = new System.Drawing.Size(386, 338);
            // 
            // m_lCredentialsDescription
            // 
            this.m_lCredentialsDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lCredentialsDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lCredentialsDescription.Location = new System.Drawing.Point(12, 11);
            this.m_lCredentialsDescription.Name = "m_lCredentialsDescription";
            this.m_lCredentialsDescription.Size = new System.Drawing.Size(362, 40);
            this.m_lCredentialsDescription.TabIndex = 0;
            this.m_lCredentialsDescription.Text = "*The destination you specified is over a network. Please enter credentials to con" +
                "nect to this destination.";
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.Location = new System.Drawing.Point(218, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(299, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // m_cbxServer
            // 
            this.m_cbxServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxServer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cbxServer.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cbxServer.Location = new System.Drawing.Point(15, 118);
            this.m_cbxServer.Name = "m_cbxServer";
            this.m_cbxServer.Size = new System.Drawing.Size(359, 21);
            this.m_cbxServer.TabIndex = 4;
            this.m_cbxServer.SelectedIndexChanged += new System.EventHandler(this.Server_SelectedIndexChanged);
            this.m_cbxServer.TextChanged += new System.EventHandler(this.Server_OnTextChanged);
            // 
            // m_lblServer
            // 
            this.m_lblServer.AutoSize = true;
            this.m_lblServer.Location = new System.Drawing.Point(13, 102);
            this.m_lblServer.Name = "m_lblServer";
            this.m_lblServer.Size = new System.Drawing.Size(45, 13);
            this.m_lblServer.TabIndex = 3;
            this.m_lblServer.Text = "*Server:";
            // 
            // m_lblPlugin
            // 
            this.m_lblPlugin.AutoSize = true;
            this.m_lblPlugin.Location = new System.Drawing.Point(12, 51);
            this.m_lblPlugin.Name = "m_lblPlugin";
            this.m_lblPlugin.Size = new System.Drawing.Size(68, 13);
            this.m_lblPlugin.TabIndex = 1;
            this.m_lblPlugin.Text = "*Server type:";
            // 
            // m_cbxPlugin
            // 
            this.m_cbxPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxPlugin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxPlugin.FormattingEnabled = true;
            this.m_cbxPlugin.Location = new System.Drawing.Point(15, 67);
            this.m_cbxPlugin.Name = "m_cbxPlugin";
            this.m_cbxPlugin.Size = new System.Drawing.Size(359, 21);
            this.m_cbxPlugin.TabIndex = 2;
            this.m_cbxPlugin.SelectedIndexChanged += new System.EventHandler(this.Plugin_SelectedIndexChanged);
            // 
            // m_lblLsu
            // 
            this.m_lblLsu.AutoSize = true;
            this.m_lblLsu.Location = new System.Drawing.Point(13, 249);
            this.m_lblLsu.Name = "m_lblLsu";
            this.m_lblLsu.Size = new System.Drawing.Size(106, 13);
            this.m_lblLsu.TabIndex = 6;
            this.m_lblLsu.Text = "*Logical storage unit:";
            // 
            // m_cbxLsu
            // 
            this.m_cbxLsu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbxLsu.DropDownHeight = 80;
            this.m_cbxLsu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxLsu.FormattingEnabled = true;
            this.m_cbxLsu.IntegralHeight = false;
            this.m_cbxLsu.ItemHeight = 13;
            this.m_cbxLsu.Location = new System.Drawing.Point(15, 265);
            this.m_cbxLsu.Name = "m_cbxLsu";
            this.m_cbxLsu.Size = new System.Drawing.Size(359, 21);
            this.m_cbxLsu.TabIndex = 7;
            this.m_cbxLsu.DropDown += new System.EventHandler(this.Lsu_DropDown);
            this.m_cbxLsu.SelectedIndexChanged += new System.EventHandler(this.Lsu_SelectedIndexChanged);
            // 
            // m_pbInfo
            // 
            this.m_pbInfo.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.m_pbInfo.Location = new System.Drawing.Point(15, 299);
            this.m_pbInfo.Name = "m_pbInfo";
            this.m_pbInfo.Size = new System.Drawing.Size(32, 32);
            this.m_pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbInfo.TabIndex = 20;
            this.m_pbInfo.TabStop = false;
            // 
            // m_lblLSUInfo
            // 
            this.m_lblLSUInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLSUInfo.Location = new System.Drawing.Point(50, 299);
            this.m_lblLSUInfo.Name = "m_lblLSUInfo";
            this.m_lblLSUInfo.Size = new System.Drawing.Size(324, 32);
            this.m_lblLSUInfo.TabIndex = 19;
            this.m_lblLSUInfo.Text = "It may take some time to display the logical storage units.";
            this.m_lblLSUInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_networkCredentialsUserControl
            // 
            this.m_networkCredentialsUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_networkCredentialsUserControl.Location = new System.Drawing.Point(15, 157);
            this.m_networkCredentialsUserControl.Name = "m_networkCredentialsUserControl";
            this.m_networkCredentialsUserControl.SecurePwd = secureString1;
            this.m_networkCredentialsUserControl.Size = new System.Drawing.Size(359, 80);
            this.m_networkCredentialsUserControl.TabIndex = 5;
            this.m_networkCredentialsUserControl.UserName = "";
            this.m_networkCredentialsUserControl.OnUsernameChanged += new System.EventHandler(this.m_networkCredentialsUserControl_OnUsernameChanged);
            this.m_networkCredentialsUserControl.OnPasswordChanged += new System.EventHandler(this.m_networkCredentialsUserControl_OnPasswordChanged);
            // 
            // DlgOpenStorageDestination
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(386, 378);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgOpenStorageDestination";
            this.Text = "*Enter OpenStorage Credentials";
            this.Load += new System.EventHandler(this.DlgOpenStorageDestination_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbInfo)).EndInit();
            this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.Label m_lCredentialsDescription;
		private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        private UCtrlNetCredentials m_networkCredentialsUserControl;
        private System.Windows.Forms.ComboBox m_cbxLsu;
        private System.Windows.Forms.Label m_lblLsu;
        private System.Windows.Forms.ComboBox m_cbxPlugin;
        private System.Windows.Forms.Label m_lblPlugin;
        private System.Windows.Forms.ComboBox m_cbxServer;
        private System.Windows.Forms.Label m_lblServer;
        private System.Windows.Forms.PictureBox m_pbInfo;
        private System.Windows.Forms.Label m_lblLSUInfo;
	}
}
