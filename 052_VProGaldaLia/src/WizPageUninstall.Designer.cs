namespace VPro.GaldaLia
{
    partial class WizPageUninstall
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
            this.m_lblPara1 = new System.Windows.Forms.Label();
            this.m_chbReclaim = new System.Windows.Forms.CheckBox();
            this.m_lblPara2 = new System.Windows.Forms.Label();
            this.m_lblPara3 = new System.Windows.Forms.Label();
            this.m_pbWarning = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblPara1
            // 
            this.m_lblPara1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara1.Location = new System.Drawing.Point(7, 7);
            this.m_lblPara1.Name = "m_lblPara1";
            this.m_lblPara1.Size = new System.Drawing.Size(414, 77);
            this.m_lblPara1.TabIndex = 0;
            this.m_lblPara1.Text = "*You have chosen to completely remove <ProductName> from this computer. If you cl" +
                "ick Finish you will be prompted to uninstall.\r\n\r\nIf you do not want to remove" +
                " the product, click Back.";
            this.m_lblPara1.UseMnemonic = false;
            // 
            // m_chbReclaim
            // 
            this.m_chbReclaim.AutoSize = true;
            this.m_chbReclaim.Location = new System.Drawing.Point(7, 91);
            this.m_chbReclaim.Name = "m_chbReclaim";
            this.m_chbReclaim.Size = new System.Drawing.Size(235, 18);
            this.m_chbReclaim.TabIndex = 1;
            this.m_chbReclaim.Text = "*&Reclaim disk space from D: and add it to C:";
            this.m_chbReclaim.UseVisualStyleBackColor = true;
            // 
            // m_lblPara2
            // 
            this.m_lblPara2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara2.Location = new System.Drawing.Point(21, 112);
            this.m_lblPara2.Name = "m_lblPara2";
            this.m_lblPara2.Size = new System.Drawing.Size(396, 46);
            this.m_lblPara2.TabIndex = 2;
            this.m_lblPara2.Text = "*Reclaiming disk space will delete D: and expand C: to use the space previously us" +
                "ed by D:.";
            // 
            // m_lblPara3
            // 
            this.m_lblPara3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPara3.Location = new System.Drawing.Point(56, 158);
            this.m_lblPara3.Name = "m_lblPara3";
            this.m_lblPara3.Size = new System.Drawing.Size(362, 32);
            this.m_lblPara3.TabIndex = 3;
            this.m_lblPara3.Text = "*Note: If you choose to reclaim D:, all data on D: will be lost.";
            // 
            // m_pbWarning
            // 
            this.m_pbWarning.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.m_pbWarning.Location = new System.Drawing.Point(21, 154);
            this.m_pbWarning.Name = "m_pbWarning";
            this.m_pbWarning.Size = new System.Drawing.Size(32, 32);
            this.m_pbWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbWarning.TabIndex = 4;
            this.m_pbWarning.TabStop = false;
            // 
            // WizPageUninstall
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_pbWarning);
            this.Controls.Add(this.m_lblPara3);
            this.Controls.Add(this.m_lblPara2);
            this.Controls.Add(this.m_chbReclaim);
            this.Controls.Add(this.m_lblPara1);
            this.HeaderTitle = "*Uninstall";
            this.Name = "WizPageUninstall";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(424, 300);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblPara1;
        private System.Windows.Forms.CheckBox m_chbReclaim;
        private System.Windows.Forms.Label m_lblPara2;
        private System.Windows.Forms.Label m_lblPara3;
        private System.Windows.Forms.PictureBox m_pbWarning;
    }
}
