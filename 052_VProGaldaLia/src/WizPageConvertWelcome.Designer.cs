namespace VPro.GaldaLia
{
    partial class WizPageConvertWelcome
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageConvertWelcome));
            this.m_lblWelcome = new System.Windows.Forms.Label();
            this.m_lblWelcomeExplain = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.m_rbVmdk = new System.Windows.Forms.RadioButton();
            this.m_rbEsxServer = new System.Windows.Forms.RadioButton();
            this.m_rbVhd = new System.Windows.Forms.RadioButton();
            this.m_lblVmdkVersion = new System.Windows.Forms.Label();
            this.m_cbxVmdkVersion = new System.Windows.Forms.ComboBox();
            this.m_cbxEsxVersion = new System.Windows.Forms.ComboBox();
            this.m_lblEsxVersion = new System.Windows.Forms.Label();
            this.m_lblVirtualDiskType = new System.Windows.Forms.Label();
            this.m_lbl4knote = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_cbxVirtualDiskType = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblWelcome
            // 
            this.m_lblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWelcome.Location = new System.Drawing.Point(20, 32);
            this.m_lblWelcome.Name = "m_lblWelcome";
            this.m_lblWelcome.Size = new System.Drawing.Size(351, 70);
            this.m_lblWelcome.TabIndex = 1;
            this.m_lblWelcome.Text = "*Welcome to the Convert Recovery Point Wizard";
            // 
            // m_lblWelcomeExplain
            // 
            this.m_lblWelcomeExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWelcomeExplain.Location = new System.Drawing.Point(20, 102);
            this.m_lblWelcomeExplain.Name = "m_lblWelcomeExplain";
            this.m_lblWelcomeExplain.Size = new System.Drawing.Size(351, 70);
            this.m_lblWelcomeExplain.TabIndex = 2;
            this.m_lblWelcomeExplain.Text = resources.GetString("m_lblWelcomeExplain.Text");
            this.m_lblWelcomeExplain.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblClickNext.AutoSize = true;
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 355);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(124, 13);
            this.m_lblClickNext.TabIndex = 7;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_rbVmdk
            // 
            this.m_rbVmdk.AutoSize = true;
            this.m_rbVmdk.Location = new System.Drawing.Point(36, 181);
            this.m_rbVmdk.Name = "m_rbVmdk";
            this.m_rbVmdk.Size = new System.Drawing.Size(124, 17);
            this.m_rbVmdk.TabIndex = 8;
            this.m_rbVmdk.TabStop = true;
            this.m_rbVmdk.Text = "*VMware Virtual Disk";
            this.m_rbVmdk.UseVisualStyleBackColor = true;
            this.m_rbVmdk.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_rbEsxServer
            // 
            this.m_rbEsxServer.AutoSize = true;
            this.m_rbEsxServer.Location = new System.Drawing.Point(36, 234);
            this.m_rbEsxServer.Name = "m_rbEsxServer";
            this.m_rbEsxServer.Size = new System.Drawing.Size(154, 17);
            this.m_rbEsxServer.TabIndex = 9;
            this.m_rbEsxServer.TabStop = true;
            this.m_rbEsxServer.Text = "*VMware ESX/ESXi Server";
            this.m_rbEsxServer.UseVisualStyleBackColor = true;
            this.m_rbEsxServer.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_rbVhd
            // 
            this.m_rbVhd.AutoSize = true;
            this.m_rbVhd.Location = new System.Drawing.Point(36, 280);
            this.m_rbVhd.Name = "m_rbVhd";
            this.m_rbVhd.Size = new System.Drawing.Size(128, 17);
            this.m_rbVhd.TabIndex = 10;
            this.m_rbVhd.TabStop = true;
            this.m_rbVhd.Text = "*Microsoft Virtual Disk";
            this.m_rbVhd.UseVisualStyleBackColor = true;
            this.m_rbVhd.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_lblVmdkVersion
            // 
            this.m_lblVmdkVersion.AutoSize = true;
            this.m_lblVmdkVersion.Enabled = false;
            this.m_lblVmdkVersion.Location = new System.Drawing.Point(54, 207);
            this.m_lblVmdkVersion.Name = "m_lblVmdkVersion";
            this.m_lblVmdkVersion.Size = new System.Drawing.Size(49, 13);
            this.m_lblVmdkVersion.TabIndex = 11;
            this.m_lblVmdkVersion.Text = "*Version:";
            // 
            // m_cbxVmdkVersion
            // 
            this.m_cbxVmdkVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxVmdkVersion.Enabled = false;
            this.m_cbxVmdkVersion.FormattingEnabled = true;
            this.m_cbxVmdkVersion.Location = new System.Drawing.Point(109, 204);
            this.m_cbxVmdkVersion.Name = "m_cbxVmdkVersion";
            this.m_cbxVmdkVersion.Size = new System.Drawing.Size(121, 21);
            this.m_cbxVmdkVersion.TabIndex = 12;
            // 
            // m_cbxEsxVersion
            // 
            this.m_cbxEsxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxEsxVersion.Enabled = false;
            this.m_cbxEsxVersion.FormattingEnabled = true;
            this.m_cbxEsxVersion.Location = new System.Drawing.Point(109, 257);
            this.m_cbxEsxVersion.Name = "m_cbxEsxVersion";
            this.m_cbxEsxVersion.Size = new System.Drawing.Size(121, 21);
            this.m_cbxEsxVersion.TabIndex = 14;
            this.m_cbxEsxVersion.Visible = false;
            // 
            // m_lblEsxVersion
            // 
            this.m_lblEsxVersion.AutoSize = true;
            this.m_lblEsxVersion.Enabled = false;
            this.m_lblEsxVersion.Location = new System.Drawing.Point(54, 267);
            this.m_lblEsxVersion.Name = "m_lblEsxVersion";
            this.m_lblEsxVersion.Size = new System.Drawing.Size(49, 13);
            this.m_lblEsxVersion.TabIndex = 13;
            this.m_lblEsxVersion.Text = "*Version:";
            this.m_lblEsxVersion.Visible = false;
            // 
            // m_lblVirtualDiskType
            // 
            this.m_lblVirtualDiskType.AutoSize = true;
            this.m_lblVirtualDiskType.Enabled = false;
            this.m_lblVirtualDiskType.Location = new System.Drawing.Point(61, 305);
            this.m_lblVirtualDiskType.Name = "m_lblVirtualDiskType";
            this.m_lblVirtualDiskType.Size = new System.Drawing.Size(41, 13);
            this.m_lblVirtualDiskType.TabIndex = 15;
            this.m_lblVirtualDiskType.Text = "*Type :";
            // 
            // m_lbl4knote
            // 
            this.m_lbl4knote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbl4knote.AutoSize = true;
            this.m_lbl4knote.Location = new System.Drawing.Point(33, 333);
            this.m_lbl4knote.Name = "m_lbl4knote";
            this.m_lbl4knote.Size = new System.Drawing.Size(270, 13);
            this.m_lbl4knote.TabIndex = 17;
            this.m_lbl4knote.Text = "*For 4k sector image only vhdx conversion can be done";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(3, 329);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // m_cbxVirtualDiskType
            // 
            this.m_cbxVirtualDiskType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbxVirtualDiskType.Enabled = false;
            this.m_cbxVirtualDiskType.FormattingEnabled = true;
            this.m_cbxVirtualDiskType.Location = new System.Drawing.Point(109, 300);
            this.m_cbxVirtualDiskType.Name = "m_cbxVirtualDiskType";
            this.m_cbxVirtualDiskType.Size = new System.Drawing.Size(121, 21);
            this.m_cbxVirtualDiskType.TabIndex = 16;
            // 
            // WizPageConvertWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_cbxVirtualDiskType);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_lbl4knote);
            this.Controls.Add(this.m_lblVirtualDiskType);
            this.Controls.Add(this.m_cbxEsxVersion);
            this.Controls.Add(this.m_lblEsxVersion);
            this.Controls.Add(this.m_cbxVmdkVersion);
            this.Controls.Add(this.m_lblVmdkVersion);
            this.Controls.Add(this.m_rbVhd);
            this.Controls.Add(this.m_rbEsxServer);
            this.Controls.Add(this.m_rbVmdk);
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.m_lblWelcomeExplain);
            this.Controls.Add(this.m_lblWelcome);
            this.Name = "WizPageConvertWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(382, 375);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_lblWelcome;
        private System.Windows.Forms.Label m_lblWelcomeExplain;
        private System.Windows.Forms.Label m_lblClickNext;
        private System.Windows.Forms.RadioButton m_rbVmdk;
        private System.Windows.Forms.RadioButton m_rbEsxServer;
        private System.Windows.Forms.RadioButton m_rbVhd;
        private System.Windows.Forms.Label m_lblVmdkVersion;
        private System.Windows.Forms.ComboBox m_cbxVmdkVersion;
        private System.Windows.Forms.ComboBox m_cbxEsxVersion;
        private System.Windows.Forms.Label m_lblEsxVersion;
        private System.Windows.Forms.Label m_lblVirtualDiskType;
        private System.Windows.Forms.Label m_lbl4knote;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox m_cbxVirtualDiskType;
    }
}
