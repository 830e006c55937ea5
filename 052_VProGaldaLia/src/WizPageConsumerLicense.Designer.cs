namespace VPro.GaldaLia
{
    partial class WizPageConsumerLicense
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblProductKey = new System.Windows.Forms.Label();
            this.m_lblInstructions = new System.Windows.Forms.Label();
            this.m_rbHaveKey = new System.Windows.Forms.RadioButton();
            this.m_rbActivateLater = new System.Windows.Forms.RadioButton();
            this.m_tbVIPSerialPart2 = new System.Windows.Forms.TextBox();
            this.m_tbVIPSerialPart3 = new System.Windows.Forms.TextBox();
            this.m_tbVIPSerialPart4 = new System.Windows.Forms.TextBox();
            this.m_lblDash1 = new System.Windows.Forms.Label();
            this.m_lblDash2 = new System.Windows.Forms.Label();
            this.m_lblDash3 = new System.Windows.Forms.Label();
            this.m_tbVIPSerialPart1 = new VPro.GaldaLia.PasteTextBox();
            this.m_llBuyNow = new System.Windows.Forms.LinkLabel();
            this.m_btnExtendTrial = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblProductKey
            // 
            this.m_lblProductKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblProductKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblProductKey.Location = new System.Drawing.Point(28, 131);
            this.m_lblProductKey.Name = "m_lblProductKey";
            this.m_lblProductKey.Size = new System.Drawing.Size(397, 17);
            this.m_lblProductKey.TabIndex = 3;
            this.m_lblProductKey.Text = "*Product key:";
            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblInstructions.Location = new System.Drawing.Point(7, 7);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new System.Drawing.Size(418, 46);
            this.m_lblInstructions.TabIndex = 0;
            this.m_lblInstructions.Text = "*Your <ProductName> trial period expires in XX days. When the trial period ends, <" +
                "ProductName> will no longer protect your computer, files or folders.";
            this.m_lblInstructions.UseMnemonic = false;
            // 
            // m_rbHaveKey
            // 
            this.m_rbHaveKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbHaveKey.Checked = true;
            this.m_rbHaveKey.Location = new System.Drawing.Point(10, 94);
            this.m_rbHaveKey.Name = "m_rbHaveKey";
            this.m_rbHaveKey.Size = new System.Drawing.Size(415, 34);
            this.m_rbHaveKey.TabIndex = 2;
            this.m_rbHaveKey.TabStop = true;
            this.m_rbHaveKey.Text = "*I\'ve already purchased the product and have a product key";
            this.m_rbHaveKey.UseVisualStyleBackColor = true;
            this.m_rbHaveKey.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_rbActivateLater
            // 
            this.m_rbActivateLater.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_rbActivateLater.Location = new System.Drawing.Point(10, 179);
            this.m_rbActivateLater.Name = "m_rbActivateLater";
            this.m_rbActivateLater.Size = new System.Drawing.Size(415, 34);
            this.m_rbActivateLater.TabIndex = 11;
            this.m_rbActivateLater.Text = "*Activate later";
            this.m_rbActivateLater.UseVisualStyleBackColor = true;
            this.m_rbActivateLater.CheckedChanged += new System.EventHandler(this.Radio_CheckedChanged);
            // 
            // m_tbVIPSerialPart2
            // 
            this.m_tbVIPSerialPart2.Location = new System.Drawing.Point(78, 151);
            this.m_tbVIPSerialPart2.MaxLength = 4;
            this.m_tbVIPSerialPart2.Name = "m_tbVIPSerialPart2";
            this.m_tbVIPSerialPart2.Size = new System.Drawing.Size(38, 20);
            this.m_tbVIPSerialPart2.TabIndex = 6;
            this.m_tbVIPSerialPart2.Text = "0000";
            this.m_tbVIPSerialPart2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart2_KeyPress);
            this.m_tbVIPSerialPart2.TextChanged += new System.EventHandler(this.VIPSerialPart2_TextChanged);
            // 
            // m_tbVIPSerialPart3
            // 
            this.m_tbVIPSerialPart3.Location = new System.Drawing.Point(139, 151);
            this.m_tbVIPSerialPart3.MaxLength = 4;
            this.m_tbVIPSerialPart3.Name = "m_tbVIPSerialPart3";
            this.m_tbVIPSerialPart3.Size = new System.Drawing.Size(38, 20);
            this.m_tbVIPSerialPart3.TabIndex = 8;
            this.m_tbVIPSerialPart3.Text = "8888";
            this.m_tbVIPSerialPart3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart3_KeyPress);
            this.m_tbVIPSerialPart3.TextChanged += new System.EventHandler(this.VIPSerialPart3_TextChanged);
            // 
            // m_tbVIPSerialPart4
            // 
            this.m_tbVIPSerialPart4.Location = new System.Drawing.Point(200, 151);
            this.m_tbVIPSerialPart4.MaxLength = 6;
            this.m_tbVIPSerialPart4.Name = "m_tbVIPSerialPart4";
            this.m_tbVIPSerialPart4.Size = new System.Drawing.Size(48, 20);
            this.m_tbVIPSerialPart4.TabIndex = 10;
            this.m_tbVIPSerialPart4.Text = "888888";
            this.m_tbVIPSerialPart4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbVIPSerialPart4_KeyPress);
            this.m_tbVIPSerialPart4.TextChanged += new System.EventHandler(this.VIPSerialPart4_TextChanged);
            // 
            // m_lblDash1
            // 
            this.m_lblDash1.AutoSize = true;
            this.m_lblDash1.Location = new System.Drawing.Point(61, 154);
            this.m_lblDash1.Name = "m_lblDash1";
            this.m_lblDash1.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash1.TabIndex = 5;
            this.m_lblDash1.Text = "-";
            // 
            // m_lblDash2
            // 
            this.m_lblDash2.AutoSize = true;
            this.m_lblDash2.Location = new System.Drawing.Point(122, 154);
            this.m_lblDash2.Name = "m_lblDash2";
            this.m_lblDash2.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash2.TabIndex = 7;
            this.m_lblDash2.Text = "-";
            // 
            // m_lblDash3
            // 
            this.m_lblDash3.AutoSize = true;
            this.m_lblDash3.Location = new System.Drawing.Point(183, 154);
            this.m_lblDash3.Name = "m_lblDash3";
            this.m_lblDash3.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash3.TabIndex = 9;
            this.m_lblDash3.Text = "-";
            // 
            // m_tbVIPSerialPart1
            // 
            this.m_tbVIPSerialPart1.Location = new System.Drawing.Point(30, 151);
            this.m_tbVIPSerialPart1.MaxLength = 2;
            this.m_tbVIPSerialPart1.Name = "m_tbVIPSerialPart1";
            this.m_tbVIPSerialPart1.Size = new System.Drawing.Size(25, 20);
            this.m_tbVIPSerialPart1.TabIndex = 4;
            this.m_tbVIPSerialPart1.Text = "00";
            this.m_tbVIPSerialPart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VIPSerialPart1_KeyPress);
            this.m_tbVIPSerialPart1.TextChanged += new System.EventHandler(this.VIPSerialPart1_TextChanged);
            // 
            // m_llBuyNow
            // 
            this.m_llBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llBuyNow.LinkArea = new System.Windows.Forms.LinkArea(89, 21);
            this.m_llBuyNow.Location = new System.Drawing.Point(7, 59);
            this.m_llBuyNow.Name = "m_llBuyNow";
            this.m_llBuyNow.Size = new System.Drawing.Size(420, 28);
            this.m_llBuyNow.TabIndex = 1;
            this.m_llBuyNow.TabStop = true;
            this.m_llBuyNow.Text = "*If this is a trial product and you do not have a product key, purchase one today " +
                "at the Jalnelor Global Store.";
            this.m_llBuyNow.UseCompatibleTextRendering = true;
            this.m_llBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuyNow_LinkClicked);
            // 
            // m_btnExtendTrial
            // 
            this.m_btnExtendTrial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnExtendTrial.AutoSize = true;
            this.m_btnExtendTrial.Location = new System.Drawing.Point(7, 266);
            this.m_btnExtendTrial.Name = "m_btnExtendTrial";
            this.m_btnExtendTrial.Size = new System.Drawing.Size(95, 23);
            this.m_btnExtendTrial.TabIndex = 12;
            this.m_btnExtendTrial.Text = "** Extend Trial **";
            this.m_btnExtendTrial.UseVisualStyleBackColor = true;
            this.m_btnExtendTrial.Visible = false;
            this.m_btnExtendTrial.Click += new System.EventHandler(this.ExtendTrial_Click);
            // 
            // WizPageConsumerLicense
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnExtendTrial);
            this.Controls.Add(this.m_llBuyNow);
            this.Controls.Add(this.m_lblDash3);
            this.Controls.Add(this.m_lblDash2);
            this.Controls.Add(this.m_lblDash1);
            this.Controls.Add(this.m_tbVIPSerialPart4);
            this.Controls.Add(this.m_tbVIPSerialPart3);
            this.Controls.Add(this.m_tbVIPSerialPart2);
            this.Controls.Add(this.m_tbVIPSerialPart1);
            this.Controls.Add(this.m_rbActivateLater);
            this.Controls.Add(this.m_rbHaveKey);
            this.Controls.Add(this.m_lblProductKey);
            this.Controls.Add(this.m_lblInstructions);
            this.Name = "WizPageConsumerLicense";
            this.Size = new System.Drawing.Size(440, 300);
            this.Load += new System.EventHandler(this.WizPageConsumerLicense_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label m_lblProductKey;
        private System.Windows.Forms.Label m_lblInstructions;
        private System.Windows.Forms.RadioButton m_rbHaveKey;
        private System.Windows.Forms.RadioButton m_rbActivateLater;
        private VPro.GaldaLia.PasteTextBox m_tbVIPSerialPart1;
        private System.Windows.Forms.TextBox m_tbVIPSerialPart2;
        private System.Windows.Forms.TextBox m_tbVIPSerialPart3;
        private System.Windows.Forms.TextBox m_tbVIPSerialPart4;
        private System.Windows.Forms.Label m_lblDash1;
        private System.Windows.Forms.Label m_lblDash2;
        private System.Windows.Forms.Label m_lblDash3;
        private System.Windows.Forms.LinkLabel m_llBuyNow;
        private System.Windows.Forms.Button m_btnExtendTrial;
    }
}
