using UI.Controls;

namespace VPro.GaldaLia
{
    partial class DlgUserAssistance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox mainDlgPictureBox;
        private System.Windows.Forms.TableLayoutPanel userAssistanceTableLayoutPanel;
        protected UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.PictureBox m_pbProductLogo;

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// </summary>
        private void InitializeComponent()
        {
            this.mainDlgPictureBox = new System.Windows.Forms.PictureBox();
            this.userAssistanceTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_pbProductLogo = new System.Windows.Forms.PictureBox();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainDlgPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbProductLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 443);
            this.BaseButtonBar.Size = new System.Drawing.Size(569, 1);
            this.BaseButtonBar.Visible = false;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_pbProductLogo);
            this.ContentArea.Controls.Add(this.m_btnCancel);
            this.ContentArea.Controls.Add(this.userAssistanceTableLayoutPanel);
            this.ContentArea.Controls.Add(this.mainDlgPictureBox);
            this.ContentArea.Size = new System.Drawing.Size(569, 443);
            // 
            // mainDlgPictureBox
            // 
            this.mainDlgPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(247)))), ((int)(((byte)(223)))));
            this.mainDlgPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainDlgPictureBox.Image = global::VPro.GaldaLia.Properties.Resources.UA_Window;
            this.mainDlgPictureBox.Location = new System.Drawing.Point(0, 0);
            this.mainDlgPictureBox.Name = "mainDlgPictureBox";
            this.mainDlgPictureBox.Size = new System.Drawing.Size(569, 443);
            this.mainDlgPictureBox.TabIndex = 0;
            this.mainDlgPictureBox.TabStop = false;
            // 
            // userAssistanceTableLayoutPanel
            // 
            this.userAssistanceTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.userAssistanceTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.userAssistanceTableLayoutPanel.ColumnCount = 2;
            this.userAssistanceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.userAssistanceTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.userAssistanceTableLayoutPanel.Location = new System.Drawing.Point(18, 116);
            this.userAssistanceTableLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
            this.userAssistanceTableLayoutPanel.Name = "userAssistanceTableLayoutPanel";
            this.userAssistanceTableLayoutPanel.RowCount = 3;
            this.userAssistanceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.userAssistanceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.userAssistanceTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.userAssistanceTableLayoutPanel.Size = new System.Drawing.Size(532, 285);
            this.userAssistanceTableLayoutPanel.TabIndex = 0;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_btnCancel.Location = new System.Drawing.Point(-1000, -1000);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(96, 23);
            this.m_btnCancel.TabIndex = 16;
            this.m_btnCancel.TabStop = false;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(Cancel_Click);
            // 
            // m_pbProductLogo
            // 
            this.m_pbProductLogo.BackColor = System.Drawing.Color.Transparent;
            this.m_pbProductLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_pbProductLogo.Location = new System.Drawing.Point(12, 410);
            this.m_pbProductLogo.Name = "m_pbProductLogo";
            this.m_pbProductLogo.Size = new System.Drawing.Size(128, 30);
            this.m_pbProductLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_pbProductLogo.TabIndex = 19;
            this.m_pbProductLogo.TabStop = false;
            this.m_pbProductLogo.Click += new System.EventHandler(m_pbProductLogo_Click);
            // 
            // DlgUserAssistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(569, 444);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(577, 478);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(577, 478);
            this.Name = "DlgUserAssistance";
            this.Text = "*Help and Support";
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainDlgPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbProductLogo)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
