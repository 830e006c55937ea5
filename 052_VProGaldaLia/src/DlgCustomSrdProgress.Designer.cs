namespace VPro.GaldaLia
{
    partial class DlgCustomSrdProgress
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_lblProgressStatus;
        private System.Windows.Forms.ProgressBar m_pbCopyProgress;
        private System.Windows.Forms.Label m_lblProgressData;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.Label m_lblPleaseWait;
        private System.Windows.Forms.Label lblNoOperationMessage;
        private System.Windows.Forms.GroupBox grpProgress;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblProgressStatus = new System.Windows.Forms.Label();
            this.m_pbCopyProgress = new System.Windows.Forms.ProgressBar();
            this.m_lblProgressData = new System.Windows.Forms.Label();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_lblPleaseWait = new System.Windows.Forms.Label();
            this.lblNoOperationMessage = new System.Windows.Forms.Label();
            this.grpProgress = new System.Windows.Forms.GroupBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.grpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 254);
            this.BaseButtonBar.Size = new System.Drawing.Size(632, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lblNoOperationMessage);
            this.ContentArea.Controls.Add(this.m_lblPleaseWait);
            this.ContentArea.Controls.Add(this.grpProgress);
            this.ContentArea.Size = new System.Drawing.Size(632, 254);
            // 
            // m_lblProgressStatus
            // 
            this.m_lblProgressStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblProgressStatus.Location = new System.Drawing.Point(6, 21);
            this.m_lblProgressStatus.Name = "m_lblProgressStatus";
            this.m_lblProgressStatus.Size = new System.Drawing.Size(600, 20);
            this.m_lblProgressStatus.TabIndex = 1;
            this.m_lblProgressStatus.Text = "*Copying Jalnelor System Recovery Disk files to a temporary location...";
            // 
            // m_pbCopyProgress
            // 
            this.m_pbCopyProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pbCopyProgress.Location = new System.Drawing.Point(6, 46);
            this.m_pbCopyProgress.Name = "m_pbCopyProgress";
            this.m_pbCopyProgress.Size = new System.Drawing.Size(600, 23);
            this.m_pbCopyProgress.TabIndex = 2;
            // 
            // m_lblProgressData
            // 
            this.m_lblProgressData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblProgressData.Location = new System.Drawing.Point(6, 76);
            this.m_lblProgressData.Name = "m_lblProgressData";
            this.m_lblProgressData.Size = new System.Drawing.Size(600, 53);
            this.m_lblProgressData.TabIndex = 3;
            this.m_lblProgressData.Text = "*(Name of file copied)";
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.Location = new System.Drawing.Point(547, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // m_lblPleaseWait
            // 
            this.m_lblPleaseWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPleaseWait.AutoSize = true;
            this.m_lblPleaseWait.Location = new System.Drawing.Point(15, 26);
            this.m_lblPleaseWait.Name = "m_lblPleaseWait";
            this.m_lblPleaseWait.Size = new System.Drawing.Size(351, 13);
            this.m_lblPleaseWait.TabIndex = 4;
            this.m_lblPleaseWait.Text = "*Please wait while the Jalnelor System Recovery Disk is being created.";
            // 
            // lblNoOperationMessage
            // 
            this.lblNoOperationMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNoOperationMessage.Location = new System.Drawing.Point(15, 201);
            this.lblNoOperationMessage.Name = "lblNoOperationMessage";
            this.lblNoOperationMessage.Size = new System.Drawing.Size(607, 42);
            this.lblNoOperationMessage.TabIndex = 5;
            // 
            // grpProgress
            // 
            this.grpProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpProgress.Controls.Add(this.m_pbCopyProgress);
            this.grpProgress.Controls.Add(this.m_lblProgressStatus);
            this.grpProgress.Controls.Add(this.m_lblProgressData);
            this.grpProgress.Location = new System.Drawing.Point(10, 51);
            this.grpProgress.Name = "grpProgress";
            this.grpProgress.Size = new System.Drawing.Size(612, 137);
            this.grpProgress.TabIndex = 6;
            this.grpProgress.TabStop = false;
            this.grpProgress.Text = "*Progress";
            // 
            // DlgCustomSrdProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 294);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 330);
            this.Name = "DlgCustomSrdProgress";
            this.Text = "*DlgCustomSrdProgress";
            this.Load += new System.EventHandler(this.DlgCustomSrdProgress_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgCustomSrdProgress_FormClosed);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.grpProgress.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
