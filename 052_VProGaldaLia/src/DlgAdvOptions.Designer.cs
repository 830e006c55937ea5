namespace VPro.GaldaLia
{
    partial class DlgAdvOptions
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new UI.Controls.SymButton();
            this.btnOk = new UI.Controls.SymButton();
            this.ckbxDisableSSCopy = new System.Windows.Forms.CheckBox();
            this.ckbxIgnoreBadSectors = new System.Windows.Forms.CheckBox();
            this.ckbxDivideImage = new System.Windows.Forms.CheckBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.cbxFileSize = new System.Windows.Forms.ComboBox();
            this.ckbxVssBackup = new System.Windows.Forms.CheckBox();
            this.m_llTellMeMore = new System.Windows.Forms.LinkLabel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 171);
            this.BaseButtonBar.Size = new System.Drawing.Size(414, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_llTellMeMore);
            this.ContentArea.Controls.Add(this.ckbxVssBackup);
            this.ContentArea.Controls.Add(this.cbxFileSize);
            this.ContentArea.Controls.Add(this.lblFileSize);
            this.ContentArea.Controls.Add(this.ckbxDivideImage);
            this.ContentArea.Controls.Add(this.ckbxIgnoreBadSectors);
            this.ContentArea.Controls.Add(this.ckbxDisableSSCopy);
            this.ContentArea.Size = new System.Drawing.Size(414, 171);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(248, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 101;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ckbxDisableSSCopy
            // 
            this.ckbxDisableSSCopy.AutoSize = true;
            this.ckbxDisableSSCopy.Location = new System.Drawing.Point(12, 68);
            this.ckbxDisableSSCopy.Name = "ckbxDisableSSCopy";
            this.ckbxDisableSSCopy.Size = new System.Drawing.Size(169, 17);
            this.ckbxDisableSSCopy.TabIndex = 3;
            this.ckbxDisableSSCopy.Text = "*Disable Smart Sector copying";
            // 
            // ckbxIgnoreBadSectors
            // 
            this.ckbxIgnoreBadSectors.AutoSize = true;
            this.ckbxIgnoreBadSectors.Location = new System.Drawing.Point(12, 93);
            this.ckbxIgnoreBadSectors.Name = "ckbxIgnoreBadSectors";
            this.ckbxIgnoreBadSectors.Size = new System.Drawing.Size(176, 17);
            this.ckbxIgnoreBadSectors.TabIndex = 4;
            this.ckbxIgnoreBadSectors.Text = "*Ignore bad sectors during copy";
            // 
            // ckbxDivideImage
            // 
            this.ckbxDivideImage.AutoSize = true;
            this.ckbxDivideImage.Location = new System.Drawing.Point(12, 15);
            this.ckbxDivideImage.Name = "ckbxDivideImage";
            this.ckbxDivideImage.Size = new System.Drawing.Size(230, 17);
            this.ckbxDivideImage.TabIndex = 0;
            this.ckbxDivideImage.Text = "*Divide into smaller files to simplify archiving";
            this.ckbxDivideImage.CheckedChanged += new System.EventHandler(this.ckbxDivideImage_CheckedChanged);
            // 
            // lblFileSize
            // 
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(26, 42);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(76, 13);
            this.lblFileSize.TabIndex = 1;
            this.lblFileSize.Text = "*File size (MB):";
            // 
            // cbxFileSize
            // 
            this.cbxFileSize.FormattingEnabled = true;
            this.cbxFileSize.Items.AddRange(new object[] {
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
            "9180",
            "25600",
            "51200",
            "76800",
            "99840"});
            this.cbxFileSize.Location = new System.Drawing.Point(152, 38);
            this.cbxFileSize.MaxLength = 6;
            this.cbxFileSize.Name = "cbxFileSize";
            this.cbxFileSize.Size = new System.Drawing.Size(69, 21);
            this.cbxFileSize.TabIndex = 2;
            this.cbxFileSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbxFileSize_KeyPress);
            // 
            // ckbxVssBackup
            // 
            this.ckbxVssBackup.AutoSize = true;
            this.ckbxVssBackup.Location = new System.Drawing.Point(12, 118);
            this.ckbxVssBackup.Name = "ckbxVssBackup";
            this.ckbxVssBackup.Size = new System.Drawing.Size(145, 17);
            this.ckbxVssBackup.TabIndex = 5;
            this.ckbxVssBackup.Text = "*Perform full VSS backup";
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(12, 151);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 13);
            this.m_llTellMeMore.TabIndex = 7;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            // 
            // DlgAdvOptions
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 211);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1000, 440);
            this.MinimizeBox = false;
            this.Name = "DlgAdvOptions";
            this.Text = "*Advanced options";
            this.Load += new System.EventHandler(this.dlgAdvOptions_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private UI.Controls.SymButton btnCancel;
        private UI.Controls.SymButton btnOk;
        private System.Windows.Forms.CheckBox ckbxDisableSSCopy;
        private System.Windows.Forms.CheckBox ckbxIgnoreBadSectors;
        private System.Windows.Forms.CheckBox ckbxDivideImage;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.ComboBox cbxFileSize;
        private System.Windows.Forms.CheckBox ckbxVssBackup;
        private System.Windows.Forms.LinkLabel m_llTellMeMore;
    }
}
