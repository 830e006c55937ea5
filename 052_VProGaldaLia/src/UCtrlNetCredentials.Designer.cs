namespace VPro.GaldaLia
{
    partial class UCtrlNetCredentials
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
            System.Security.SecureString secureString1 = new System.Security.SecureString();
            this.grpBoxNetCredentials = new System.Windows.Forms.GroupBox();
            this.pwdTextBox = new UI.Controls.SecureTextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.grpBoxNetCredentials.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxNetCredentials
            // 
            this.grpBoxNetCredentials.Controls.Add(this.pwdTextBox);
            this.grpBoxNetCredentials.Controls.Add(this.btnHelp);
            this.grpBoxNetCredentials.Controls.Add(this.tbUserName);
            this.grpBoxNetCredentials.Controls.Add(this.lblPassword);
            this.grpBoxNetCredentials.Controls.Add(this.lblUserName);
            this.grpBoxNetCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxNetCredentials.Location = new System.Drawing.Point(0, 0);
            this.grpBoxNetCredentials.Name = "grpBoxNetCredentials";
            this.grpBoxNetCredentials.Size = new System.Drawing.Size(368, 80);
            this.grpBoxNetCredentials.TabIndex = 0;
            this.grpBoxNetCredentials.TabStop = false;
            this.grpBoxNetCredentials.Text = "*Network Credentials";
            // 
            // pwdTextBox
            // 
            this.pwdTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pwdTextBox.Location = new System.Drawing.Point(110, 47);
            this.pwdTextBox.Name = "pwdTextBox";
            this.pwdTextBox.SecureText = secureString1;
            this.pwdTextBox.Size = new System.Drawing.Size(222, 20);
            this.pwdTextBox.TabIndex = 3;
            this.pwdTextBox.TextChanged += new System.EventHandler(this.tbPassword_TextChanged);
            this.pwdTextBox.Enter += new System.EventHandler(this.tbPassword_Enter);
            this.pwdTextBox.Leave += new System.EventHandler(this.tbPassword_Leave);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Help;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnHelp.Image = global::VPro.GaldaLia.Properties.Resources.help16;
            this.btnHelp.Location = new System.Drawing.Point(341, 21);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(19, 19);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tbUserName
            // 
            this.tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbUserName.Location = new System.Drawing.Point(110, 21);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(222, 20);
            this.tbUserName.TabIndex = 1;
            this.tbUserName.TextChanged += new System.EventHandler(this.tbUserName_TextChanged);
            this.tbUserName.Leave += new System.EventHandler(this.tbUserName_Leave);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(14, 50);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(60, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "*Password:";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(14, 24);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(65, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "*User name:";
            // 
            // UCtrlNetCredentials
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpBoxNetCredentials);
            this.Name = "UCtrlNetCredentials";
            this.Size = new System.Drawing.Size(368, 80);
            this.grpBoxNetCredentials.ResumeLayout(false);
            this.grpBoxNetCredentials.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBoxNetCredentials;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Button btnHelp;
        protected UI.Controls.SecureTextBox pwdTextBox;
    }
}
