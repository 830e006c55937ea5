namespace VPro.GaldaLia
{
    partial class WizPageConvertType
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
            this.m_rbtnSysToVD = new System.Windows.Forms.RadioButton();
            this.m_rbtnVolToVD = new System.Windows.Forms.RadioButton();
            this.m_rbtnVDToVD = new System.Windows.Forms.RadioButton();
            this.m_rbtnVDToVol = new System.Windows.Forms.RadioButton();
            this.m_lblSysToVD = new System.Windows.Forms.Label();
            this.m_lblVolToVD = new System.Windows.Forms.Label();
            this.m_lblVDToVD = new System.Windows.Forms.Label();
            this.m_lblVDToVol = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_rbtnSysToVD
            // 
            this.m_rbtnSysToVD.AutoSize = true;
            this.m_rbtnSysToVD.Location = new System.Drawing.Point(64, 24);
            this.m_rbtnSysToVD.Name = "m_rbtnSysToVD";
            this.m_rbtnSysToVD.Size = new System.Drawing.Size(285, 18);
            this.m_rbtnSysToVD.TabIndex = 0;
            this.m_rbtnSysToVD.TabStop = true;
            this.m_rbtnSysToVD.Text = "*Convert a System's recovery points to Virtual Disk(s)";
            this.m_rbtnSysToVD.UseVisualStyleBackColor = true;
            this.m_rbtnSysToVD.CheckedChanged += new System.EventHandler(this.m_rbtnSysToVD_CheckedChanged);
            // 
            // m_rbtnVolToVD
            // 
            this.m_rbtnVolToVD.AutoSize = true;
            this.m_rbtnVolToVD.Location = new System.Drawing.Point(64, 88);
            this.m_rbtnVolToVD.Name = "m_rbtnVolToVD";
            this.m_rbtnVolToVD.Size = new System.Drawing.Size(230, 18);
            this.m_rbtnVolToVD.TabIndex = 1;
            this.m_rbtnVolToVD.TabStop = true;
            this.m_rbtnVolToVD.Text = "*Convert a Recovery Point to a Virtual Disk";
            this.m_rbtnVolToVD.UseVisualStyleBackColor = true;
            this.m_rbtnVolToVD.CheckedChanged += new System.EventHandler(this.m_rbtnVolToVD_CheckedChanged);
            // 
            // m_rbtnVDToVD
            // 
            this.m_rbtnVDToVD.AutoSize = true;
            this.m_rbtnVDToVD.Location = new System.Drawing.Point(64, 155);
            this.m_rbtnVDToVD.Name = "m_rbtnVDToVD";
            this.m_rbtnVDToVD.Size = new System.Drawing.Size(270, 18);
            this.m_rbtnVDToVD.TabIndex = 2;
            this.m_rbtnVDToVD.TabStop = true;
            this.m_rbtnVDToVD.Text = "*Convert a Virtual Disk to a new Virtual Disk format";
            this.m_rbtnVDToVD.UseVisualStyleBackColor = true;
            this.m_rbtnVDToVD.Visible = false;
            this.m_rbtnVDToVD.CheckedChanged += new System.EventHandler(this.m_rbtnVDToVD_CheckedChanged);
            // 
            // m_rbtnVDToVol
            // 
            this.m_rbtnVDToVol.AutoSize = true;
            this.m_rbtnVDToVol.Location = new System.Drawing.Point(64, 223);
            this.m_rbtnVDToVol.Name = "m_rbtnVDToVol";
            this.m_rbtnVDToVol.Size = new System.Drawing.Size(227, 18);
            this.m_rbtnVDToVol.TabIndex = 3;
            this.m_rbtnVDToVol.TabStop = true;
            this.m_rbtnVDToVol.Text = "*Convert a Virtual Disk to Recovery Points";
            this.m_rbtnVDToVol.UseVisualStyleBackColor = true;
            this.m_rbtnVDToVol.Visible = false;
            this.m_rbtnVDToVol.CheckedChanged += new System.EventHandler(this.m_rbtnVDToVol_CheckedChanged);
            // 
            // m_lblSysToVD
            // 
            this.m_lblSysToVD.Location = new System.Drawing.Point(100, 46);
            this.m_lblSysToVD.Name = "m_lblSysToVD";
            this.m_lblSysToVD.Size = new System.Drawing.Size(334, 34);
            this.m_lblSysToVD.TabIndex = 4;
            this.m_lblSysToVD.Text = "*This option will convert all volumes within a system (specified by a .sv2i file) into one or multiple virtual disks";
            // 
            // m_lblVolToVD
            // 
            this.m_lblVolToVD.Location = new System.Drawing.Point(100, 113);
            this.m_lblVolToVD.Name = "m_lblVolToVD";
            this.m_lblVolToVD.Size = new System.Drawing.Size(334, 34);
            this.m_lblVolToVD.TabIndex = 5;
            this.m_lblVolToVD.Text = "*This option will convert a single recovery point (.v2i file) into a corresponding virtual disk.";
            // 
            // m_lblVDToVD
            // 
            this.m_lblVDToVD.Location = new System.Drawing.Point(100, 181);
            this.m_lblVDToVD.Name = "m_lblVDToVD";
            this.m_lblVDToVD.Size = new System.Drawing.Size(334, 34);
            this.m_lblVDToVD.TabIndex = 6;
            this.m_lblVDToVD.Text = "*This option will convert a single virtual disk file into another file with a different virtual disk format.";
            this.m_lblVDToVD.Visible = false;
            // 
            // m_lblVDToVol
            // 
            this.m_lblVDToVol.Location = new System.Drawing.Point(100, 249);
            this.m_lblVDToVol.Name = "m_lblVDToVol";
            this.m_lblVDToVol.Size = new System.Drawing.Size(334, 34);
            this.m_lblVDToVol.TabIndex = 7;
            this.m_lblVDToVol.Text = "*This option will convert a single virtual disk file into one or many recovery points (.v2i files).";
            this.m_lblVDToVol.Visible = false;
            // 
            // WizPageConvertType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblVDToVol);
            this.Controls.Add(this.m_lblVDToVD);
            this.Controls.Add(this.m_lblVolToVD);
            this.Controls.Add(this.m_lblSysToVD);
            this.Controls.Add(this.m_rbtnVDToVol);
            this.Controls.Add(this.m_rbtnVDToVD);
            this.Controls.Add(this.m_rbtnVolToVD);
            this.Controls.Add(this.m_rbtnSysToVD);
            this.HeaderDescription = "Select the type of conversion that you wish to perform";
            this.HeaderTitle = "Conversion type";
            this.Name = "WizPageConvertType";
            this.Size = new System.Drawing.Size(520, 316);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton m_rbtnSysToVD;
        private System.Windows.Forms.RadioButton m_rbtnVolToVD;
        private System.Windows.Forms.RadioButton m_rbtnVDToVD;
        private System.Windows.Forms.RadioButton m_rbtnVDToVol;
        private System.Windows.Forms.Label m_lblSysToVD;
        private System.Windows.Forms.Label m_lblVolToVD;
        private System.Windows.Forms.Label m_lblVDToVD;
        private System.Windows.Forms.Label m_lblVDToVol;
    }
}
