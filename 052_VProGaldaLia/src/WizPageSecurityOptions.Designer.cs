namespace VPro.GaldaLia
{
    partial class WizPageSecurityOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageSecurityOptions));
            this.cbxEncryptionType = new System.Windows.Forms.ComboBox();
            this.tbConfirmPassword = new System.Windows.Forms.TextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.ckbxUsePassword = new System.Windows.Forms.CheckBox();
            this.lblAESEncryption = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxEncryptionType
            // 
            resources.ApplyResources(this.cbxEncryptionType, "cbxEncryptionType");
            this.cbxEncryptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncryptionType.FormattingEnabled = true;
            this.cbxEncryptionType.Name = "cbxEncryptionType";
            this.cbxEncryptionType.DropDown += new System.EventHandler(this.cbxEncryptionType_DropDown);
            // 
            // tbConfirmPassword
            // 
            resources.ApplyResources(this.tbConfirmPassword, "tbConfirmPassword");
            this.tbConfirmPassword.Name = "tbConfirmPassword";
            this.tbConfirmPassword.UseSystemPasswordChar = true;
            this.tbConfirmPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbConfirmPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            this.tbConfirmPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.UseSystemPasswordChar = true;
            this.tbPassword.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.tbPassword.Enter += new System.EventHandler(this.tbPassword_Enter);
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // ckbxUsePassword
            // 
            resources.ApplyResources(this.ckbxUsePassword, "ckbxUsePassword");
            this.ckbxUsePassword.Name = "ckbxUsePassword";
            this.ckbxUsePassword.CheckedChanged += new System.EventHandler(this.ckbxUsePassword_CheckedChanged);
            // 
            // lblAESEncryption
            // 
            resources.ApplyResources(this.lblAESEncryption, "lblAESEncryption");
            this.lblAESEncryption.Name = "lblAESEncryption";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // WizPageSecurityOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.lblAESEncryption);
            this.Controls.Add(this.cbxEncryptionType);
            this.Controls.Add(this.tbConfirmPassword);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.ckbxUsePassword);
            this.MaximumSize = new System.Drawing.Size(492, 328);
            this.MinimumSize = new System.Drawing.Size(492, 328);
            this.Name = "WizPageSecurityOptions";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.WizPageSecurityOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbxEncryptionType;
        private System.Windows.Forms.TextBox tbConfirmPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.CheckBox ckbxUsePassword;
        private System.Windows.Forms.Label lblAESEncryption;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
