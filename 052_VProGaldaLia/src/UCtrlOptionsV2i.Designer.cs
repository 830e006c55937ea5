namespace VPro.GaldaLia
{
    partial class UCtrlOptionsV2i
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.ckbxDivideFile = new System.Windows.Forms.CheckBox();
            this.cmbxDivideSize = new System.Windows.Forms.ComboBox();
            this.lblDivideMB = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.tbxDescription = new System.Windows.Forms.TextBox();
            this.gbxCompressionLevel = new System.Windows.Forms.GroupBox();
            this.rbtnClHigh = new System.Windows.Forms.RadioButton();
            this.rbtnClMedium = new System.Windows.Forms.RadioButton();
            this.rbtnClStandard = new System.Windows.Forms.RadioButton();
            this.rbtnClNone = new System.Windows.Forms.RadioButton();
            this.gbxSecurityOptions = new System.Windows.Forms.GroupBox();
            this.cmbxEncrypt = new System.Windows.Forms.ComboBox();
            this.ckbxEncrypt = new System.Windows.Forms.CheckBox();
            this.tbxConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblComfirmPassword = new System.Windows.Forms.Label();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.ckbxUsePassword = new System.Windows.Forms.CheckBox();
            this.gbxCompressionLevel.SuspendLayout();
            this.gbxSecurityOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // ckbxDivideFile
            // 
            this.ckbxDivideFile.AutoSize = true;
            this.ckbxDivideFile.Location = new System.Drawing.Point(18, 14);
            this.ckbxDivideFile.Name = "ckbxDivideFile";
            this.ckbxDivideFile.Size = new System.Drawing.Size(196, 17);
            this.ckbxDivideFile.TabIndex = 0;
            this.ckbxDivideFile.Text = "*Divide &into smaller files for archiving:";
            // 
            // cmbxDivideSize
            // 
            this.cmbxDivideSize.FormattingEnabled = true;
            this.cmbxDivideSize.Items.AddRange(new object[] {
            "100",
            "250",
            "640",
            "650",
            "700",
            "1024",
            "2048",
            "3857",
            "4589",
            "5078",
            "9180"});
            this.cmbxDivideSize.Location = new System.Drawing.Point(39, 32);
            this.cmbxDivideSize.MaxLength = 6;
            this.cmbxDivideSize.Name = "cmbxDivideSize";
            this.cmbxDivideSize.Size = new System.Drawing.Size(136, 21);
            this.cmbxDivideSize.TabIndex = 1;
            this.cmbxDivideSize.Text = "640";
            // 
            // lblDivideMB
            // 
            this.lblDivideMB.AutoSize = true;
            this.lblDivideMB.Location = new System.Drawing.Point(177, 37);
            this.lblDivideMB.Name = "lblDivideMB";
            this.lblDivideMB.Size = new System.Drawing.Size(23, 13);
            this.lblDivideMB.TabIndex = 2;
            this.lblDivideMB.Text = "*MB";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(18, 64);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 3;
            this.lblDescription.Text = "*&Description:";
            // 
            // tbxDescription
            // 
            this.tbxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxDescription.Location = new System.Drawing.Point(18, 80);
            this.tbxDescription.Multiline = true;
            this.tbxDescription.Name = "tbxDescription";
            this.tbxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxDescription.Size = new System.Drawing.Size(488, 60);
            this.tbxDescription.TabIndex = 4;
            // 
            // gbxCompressionLevel
            // 
            this.gbxCompressionLevel.Controls.Add(this.rbtnClHigh);
            this.gbxCompressionLevel.Controls.Add(this.rbtnClMedium);
            this.gbxCompressionLevel.Controls.Add(this.rbtnClStandard);
            this.gbxCompressionLevel.Controls.Add(this.rbtnClNone);
            this.gbxCompressionLevel.Location = new System.Drawing.Point(18, 151);
            this.gbxCompressionLevel.Name = "gbxCompressionLevel";
            this.gbxCompressionLevel.Size = new System.Drawing.Size(165, 180);
            this.gbxCompressionLevel.TabIndex = 5;
            this.gbxCompressionLevel.TabStop = false;
            this.gbxCompressionLevel.Text = "*Compression Level";
            // 
            // rbtnClHigh
            // 
            this.rbtnClHigh.AutoSize = true;
            this.rbtnClHigh.Location = new System.Drawing.Point(20, 100);
            this.rbtnClHigh.Name = "rbtnClHigh";
            this.rbtnClHigh.Size = new System.Drawing.Size(47, 17);
            this.rbtnClHigh.TabIndex = 3;
            this.rbtnClHigh.Text = "*&High";
            // 
            // rbtnClMedium
            // 
            this.rbtnClMedium.AutoSize = true;
            this.rbtnClMedium.Location = new System.Drawing.Point(20, 77);
            this.rbtnClMedium.Name = "rbtnClMedium";
            this.rbtnClMedium.Size = new System.Drawing.Size(62, 17);
            this.rbtnClMedium.TabIndex = 2;
            this.rbtnClMedium.Text = "*&Meduim";
            // 
            // rbtnClStandard
            // 
            this.rbtnClStandard.AutoSize = true;
            this.rbtnClStandard.Checked = true;
            this.rbtnClStandard.Location = new System.Drawing.Point(20, 54);
            this.rbtnClStandard.Name = "rbtnClStandard";
            this.rbtnClStandard.Size = new System.Drawing.Size(68, 17);
            this.rbtnClStandard.TabIndex = 1;
            this.rbtnClStandard.Text = "*&Standard";
            // 
            // rbtnClNone
            // 
            this.rbtnClNone.AutoSize = true;
            this.rbtnClNone.Location = new System.Drawing.Point(20, 31);
            this.rbtnClNone.Name = "rbtnClNone";
            this.rbtnClNone.Size = new System.Drawing.Size(51, 17);
            this.rbtnClNone.TabIndex = 0;
            this.rbtnClNone.Text = "*&None";
            // 
            // gbxSecurityOptions
            // 
            this.gbxSecurityOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSecurityOptions.Controls.Add(this.cmbxEncrypt);
            this.gbxSecurityOptions.Controls.Add(this.ckbxEncrypt);
            this.gbxSecurityOptions.Controls.Add(this.tbxConfirmPassword);
            this.gbxSecurityOptions.Controls.Add(this.lblComfirmPassword);
            this.gbxSecurityOptions.Controls.Add(this.tbxPassword);
            this.gbxSecurityOptions.Controls.Add(this.lblPassword);
            this.gbxSecurityOptions.Controls.Add(this.ckbxUsePassword);
            this.gbxSecurityOptions.Location = new System.Drawing.Point(202, 151);
            this.gbxSecurityOptions.Name = "gbxSecurityOptions";
            this.gbxSecurityOptions.Size = new System.Drawing.Size(304, 180);
            this.gbxSecurityOptions.TabIndex = 6;
            this.gbxSecurityOptions.TabStop = false;
            this.gbxSecurityOptions.Text = "*Security Options";
            // 
            // cmbxEncrypt
            // 
            this.cmbxEncrypt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbxEncrypt.FormattingEnabled = true;
            this.cmbxEncrypt.Items.AddRange(new object[] {
            "*Standard (8+ character password)",
            "*Medium (16+ character password)",
            "*High (32+ character password)"});
            this.cmbxEncrypt.Location = new System.Drawing.Point(58, 144);
            this.cmbxEncrypt.Name = "cmbxEncrypt";
            this.cmbxEncrypt.Size = new System.Drawing.Size(226, 21);
            this.cmbxEncrypt.TabIndex = 6;
            this.cmbxEncrypt.Text = "*Standard (8+ character password)";
            this.cmbxEncrypt.SelectedIndexChanged += new System.EventHandler(this.cmbxEncrypt_SelectedIndexChanged);
            // 
            // ckbxEncrypt
            // 
            this.ckbxEncrypt.AutoSize = true;
            this.ckbxEncrypt.Location = new System.Drawing.Point(41, 125);
            this.ckbxEncrypt.Name = "ckbxEncrypt";
            this.ckbxEncrypt.Size = new System.Drawing.Size(132, 17);
            this.ckbxEncrypt.TabIndex = 5;
            this.ckbxEncrypt.Text = "*&Encrypt recovery point";
            // 
            // tbxConfirmPassword
            // 
            this.tbxConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxConfirmPassword.Location = new System.Drawing.Point(41, 99);
            this.tbxConfirmPassword.Name = "tbxConfirmPassword";
            this.tbxConfirmPassword.PasswordChar = '*';
            this.tbxConfirmPassword.Size = new System.Drawing.Size(243, 20);
            this.tbxConfirmPassword.TabIndex = 4;
            // 
            // lblComfirmPassword
            // 
            this.lblComfirmPassword.AutoSize = true;
            this.lblComfirmPassword.Location = new System.Drawing.Point(40, 84);
            this.lblComfirmPassword.Name = "lblComfirmPassword";
            this.lblComfirmPassword.Size = new System.Drawing.Size(95, 13);
            this.lblComfirmPassword.TabIndex = 3;
            this.lblComfirmPassword.Text = "*&Comfirm password:";
            // 
            // tbxPassword
            // 
            this.tbxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxPassword.Location = new System.Drawing.Point(41, 61);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.PasswordChar = '*';
            this.tbxPassword.Size = new System.Drawing.Size(243, 20);
            this.tbxPassword.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(40, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "*&Password:";
            // 
            // ckbxUsePassword
            // 
            this.ckbxUsePassword.AutoSize = true;
            this.ckbxUsePassword.Location = new System.Drawing.Point(20, 25);
            this.ckbxUsePassword.Name = "ckbxUsePassword";
            this.ckbxUsePassword.Size = new System.Drawing.Size(94, 17);
            this.ckbxUsePassword.TabIndex = 0;
            this.ckbxUsePassword.Text = "*&Use Password";
            // 
            // UCtrlOptionsV2i
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gbxSecurityOptions);
            this.Controls.Add(this.gbxCompressionLevel);
            this.Controls.Add(this.tbxDescription);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblDivideMB);
            this.Controls.Add(this.cmbxDivideSize);
            this.Controls.Add(this.ckbxDivideFile);
            this.Name = "UCtrlOptionsV2i";
            this.Size = new System.Drawing.Size(520, 350);
            this.gbxCompressionLevel.ResumeLayout(false);
            this.gbxCompressionLevel.PerformLayout();
            this.gbxSecurityOptions.ResumeLayout(false);
            this.gbxSecurityOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ckbxDivideFile;
        private System.Windows.Forms.ComboBox cmbxDivideSize;
        private System.Windows.Forms.Label lblDivideMB;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox tbxDescription;
        private System.Windows.Forms.GroupBox gbxCompressionLevel;
        private System.Windows.Forms.RadioButton rbtnClNone;
        private System.Windows.Forms.RadioButton rbtnClStandard;
        private System.Windows.Forms.RadioButton rbtnClMedium;
        private System.Windows.Forms.RadioButton rbtnClHigh;
        private System.Windows.Forms.GroupBox gbxSecurityOptions;
        private System.Windows.Forms.CheckBox ckbxUsePassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.Label lblComfirmPassword;
        private System.Windows.Forms.TextBox tbxConfirmPassword;
        private System.Windows.Forms.CheckBox ckbxEncrypt;
        private System.Windows.Forms.ComboBox cmbxEncrypt;
    }
}
