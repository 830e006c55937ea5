namespace VPro.GaldaLia
{
    partial class WizPageRestoreWelcome
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Designer stuff
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbIntro = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.m_lblWarning = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Location = new System.Drawing.Point(7, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(378, 56);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "*Welcome to the Recover Drive Wizard";
            // 
            // tbIntro
            // 
            this.tbIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIntro.Location = new System.Drawing.Point(7, 70);
            this.tbIntro.Name = "tbIntro";
            this.tbIntro.Size = new System.Drawing.Size(378, 77);
            this.tbIntro.TabIndex = 1;
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 252);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(364, 21);
            this.m_lblClickNext.TabIndex = 7;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblWarning
            // 
            this.m_lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWarning.Location = new System.Drawing.Point(42, 147);
            this.m_lblWarning.Name = "m_lblWarning";
            this.m_lblWarning.Size = new System.Drawing.Size(343, 49);
            this.m_lblWarning.TabIndex = 8;
            this.m_lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(7, 154);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // WizPageRestoreWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_lblWarning);
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.tbIntro);
            this.Controls.Add(this.lblTitle);
            this.Name = "WizPageRestoreWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(393, 278);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label tbIntro;
        private System.Windows.Forms.Label m_lblClickNext;
        private System.Windows.Forms.Label m_lblWarning;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
