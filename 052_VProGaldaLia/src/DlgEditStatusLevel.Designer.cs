namespace VPro.GaldaLia
{
    partial class DlgEditStatusLevel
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
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_rbDefault = new System.Windows.Forms.RadioButton();
            this.m_rbErrorsOnly = new System.Windows.Forms.RadioButton();
            this.m_rbIgnore = new System.Windows.Forms.RadioButton();
            this.m_lblDesc = new System.Windows.Forms.Label();
            this.m_lblDefault = new System.Windows.Forms.Label();
            this.m_lblErrorsOnly = new System.Windows.Forms.Label();
            this.m_lblIgnore = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 271);
            this.BaseButtonBar.Size = new System.Drawing.Size(502, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblIgnore);
            this.ContentArea.Controls.Add(this.m_lblErrorsOnly);
            this.ContentArea.Controls.Add(this.m_lblDefault);
            this.ContentArea.Controls.Add(this.m_lblDesc);
            this.ContentArea.Controls.Add(this.m_rbIgnore);
            this.ContentArea.Controls.Add(this.m_rbErrorsOnly);
            this.ContentArea.Controls.Add(this.m_rbDefault);
            this.ContentArea.Size = new System.Drawing.Size(502, 271);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(423, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(339, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 0;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_rbDefault
            // 
            this.m_rbDefault.AutoSize = true;
            this.m_rbDefault.Location = new System.Drawing.Point(14, 42);
            this.m_rbDefault.Name = "m_rbDefault";
            this.m_rbDefault.Size = new System.Drawing.Size(120, 17);
            this.m_rbDefault.TabIndex = 1;
            this.m_rbDefault.TabStop = true;
            this.m_rbDefault.Text = "*Full status reporting";
            this.m_rbDefault.UseVisualStyleBackColor = true;
            // 
            // m_rbErrorsOnly
            // 
            this.m_rbErrorsOnly.AutoSize = true;
            this.m_rbErrorsOnly.Location = new System.Drawing.Point(14, 119);
            this.m_rbErrorsOnly.Name = "m_rbErrorsOnly";
            this.m_rbErrorsOnly.Size = new System.Drawing.Size(153, 17);
            this.m_rbErrorsOnly.TabIndex = 3;
            this.m_rbErrorsOnly.TabStop = true;
            this.m_rbErrorsOnly.Text = "*Errors only status reporting";
            this.m_rbErrorsOnly.UseVisualStyleBackColor = true;
            // 
            // m_rbIgnore
            // 
            this.m_rbIgnore.AutoSize = true;
            this.m_rbIgnore.Location = new System.Drawing.Point(14, 196);
            this.m_rbIgnore.Name = "m_rbIgnore";
            this.m_rbIgnore.Size = new System.Drawing.Size(118, 17);
            this.m_rbIgnore.TabIndex = 5;
            this.m_rbIgnore.TabStop = true;
            this.m_rbIgnore.Text = "*No status reporting";
            this.m_rbIgnore.UseVisualStyleBackColor = true;
            // 
            // m_lblDesc
            // 
            this.m_lblDesc.AutoSize = true;
            this.m_lblDesc.Location = new System.Drawing.Point(14, 14);
            this.m_lblDesc.Name = "m_lblDesc";
            this.m_lblDesc.Size = new System.Drawing.Size(217, 13);
            this.m_lblDesc.TabIndex = 0;
            this.m_lblDesc.Text = "*Select the status reporting level for drive {0}";
            // 
            // m_lblDefault
            // 
            this.m_lblDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDefault.Location = new System.Drawing.Point(30, 63);
            this.m_lblDefault.Name = "m_lblDefault";
            this.m_lblDefault.Size = new System.Drawing.Size(461, 49);
            this.m_lblDefault.TabIndex = 2;
            this.m_lblDefault.Text = "*Full status description";
            // 
            // m_lblErrorsOnly
            // 
            this.m_lblErrorsOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblErrorsOnly.Location = new System.Drawing.Point(30, 140);
            this.m_lblErrorsOnly.Name = "m_lblErrorsOnly";
            this.m_lblErrorsOnly.Size = new System.Drawing.Size(461, 49);
            this.m_lblErrorsOnly.TabIndex = 4;
            this.m_lblErrorsOnly.Text = "*Errors only description";
            // 
            // m_lblIgnore
            // 
            this.m_lblIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblIgnore.Location = new System.Drawing.Point(30, 217);
            this.m_lblIgnore.Name = "m_lblIgnore";
            this.m_lblIgnore.Size = new System.Drawing.Size(461, 49);
            this.m_lblIgnore.TabIndex = 6;
            this.m_lblIgnore.Text = "*No reporting description";
            // 
            // DlgEditStatusLevel
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(502, 311);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgEditStatusLevel";
            this.Text = "*Customize Status Reporting";
            this.Load += new System.EventHandler(this.DlgEditStatusLevel_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.Controls.SymButton m_btnCancel;
        private UI.Controls.SymButton m_btnOK;
        private System.Windows.Forms.RadioButton m_rbDefault;
        private System.Windows.Forms.Label m_lblDesc;
        private System.Windows.Forms.RadioButton m_rbIgnore;
        private System.Windows.Forms.RadioButton m_rbErrorsOnly;
        private System.Windows.Forms.Label m_lblDefault;
        private System.Windows.Forms.Label m_lblErrorsOnly;
        private System.Windows.Forms.Label m_lblIgnore;
    }
}
