using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    public class DlgLORSetupPlatformWarning : UI.Forms.BaseDialog
    {
        private System.ComponentModel.IContainer components = null;

        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.Label m_lblLORSetupWarningMessage;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UI.Controls.SymButton m_btnContinue;
        private string m_sMessage;

        public DlgLORSetupPlatformWarning(string sMessage)
        {
            m_sMessage = sMessage;
            // Required for Windows Form Designer support
            InitializeComponent();
            LocalizeText();
        }

        public override void LocalizeText()
        {
            try
            {
                this.Text = Resources.StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
                m_lblLORSetupWarningMessage.Text = Resources.StringTable.Format("UIM_WAR_MODIFIED_SYS_FILES_LOR", m_sMessage);
                this.m_btnContinue.Text = Resources.StringTable.GetString("UIM_BUTTON_CONTINUE");
                this.m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

                ButtonAligner ba = new ButtonAligner();
                ba.AddControl(m_btnContinue);
                ba.AddControl(m_btnCancel);
                ba.Layout();
            }
            catch
            {
            }
        }

        #region Windows Form Designer generated code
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
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_lblLORSetupWarningMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_btnContinue = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnContinue);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 108);
            this.BaseButtonBar.Size = new System.Drawing.Size(432, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblLORSetupWarningMessage);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(432, 108);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(349, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 13;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            // 
            // m_lblLORSetupWarningMessage
            // 
            this.m_lblLORSetupWarningMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLORSetupWarningMessage.Location = new System.Drawing.Point(57, 17);
            this.m_lblLORSetupWarningMessage.Name = "m_lblLORSetupWarningMessage";
            this.m_lblLORSetupWarningMessage.Size = new System.Drawing.Size(366, 77);
            this.m_lblLORSetupWarningMessage.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(9, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // m_btnContinue
            // 
            this.m_btnContinue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnContinue, true);
            this.m_btnContinue.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnContinue.Location = new System.Drawing.Point(268, 10);
            this.m_btnContinue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnContinue.Name = "m_btnContinue";
            this.m_btnContinue.Size = new System.Drawing.Size(75, 23);
            this.m_btnContinue.TabIndex = 12;
            this.m_btnContinue.Text = "*Continue";
            this.m_btnContinue.UseVisualStyleBackColor = false;
            // 
            // DlgLORSetupPlatformWarning
            // 
            this.AcceptButton = this.m_btnContinue;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(432, 148);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgLORSetupPlatformWarning";
            this.Text = "*LightsOut Restore Wizard";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
