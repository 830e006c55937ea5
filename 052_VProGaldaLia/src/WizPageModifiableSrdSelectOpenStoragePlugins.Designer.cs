namespace VPro.GaldaLia
{
    partial class WizPageModifiableSrdSelectOpenStoragePlugins
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_lblOpenStoragePlugins;
        private System.Windows.Forms.ListBox m_lbOpenStoragePlugins;
        private UI.Controls.SymButton m_btnAdd;
        private UI.Controls.SymButton m_btnRemove;
        private UI.Controls.SymButton m_btnRemoveAll;
        private System.Windows.Forms.Label m_lblInfoOpenStoragePlugins;
        private System.Windows.Forms.PictureBox m_pbOpenStoragePlugins;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblOpenStoragePlugins = new System.Windows.Forms.Label();
            this.m_lbOpenStoragePlugins = new System.Windows.Forms.ListBox();
            this.m_btnAdd = new UI.Controls.SymButton();
            this.m_btnRemove = new UI.Controls.SymButton();
            this.m_btnRemoveAll = new UI.Controls.SymButton();
            this.m_lblInfoOpenStoragePlugins = new System.Windows.Forms.Label();
            this.m_pbOpenStoragePlugins = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOpenStoragePlugins)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblOpenStoragePlugins
            // 
            this.m_lblOpenStoragePlugins.AutoSize = true;
            this.m_lblOpenStoragePlugins.Location = new System.Drawing.Point(23, 35);
            this.m_lblOpenStoragePlugins.Name = "m_lblOpenStoragePlugins";
            this.m_lblOpenStoragePlugins.Size = new System.Drawing.Size(116, 13);
            this.m_lblOpenStoragePlugins.TabIndex = 0;
            this.m_lblOpenStoragePlugins.Text = "*OpenStorage plugins:";
            // 
            // m_lbOpenStoragePlugins
            // 
            this.m_lbOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbOpenStoragePlugins.FormattingEnabled = true;
            this.m_lbOpenStoragePlugins.Location = new System.Drawing.Point(26, 52);
            this.m_lbOpenStoragePlugins.Name = "m_lbOpenStoragePlugins";
            this.m_lbOpenStoragePlugins.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.m_lbOpenStoragePlugins.Size = new System.Drawing.Size(391, 225);
            this.m_lbOpenStoragePlugins.TabIndex = 1;
            // 
            // m_btnAdd
            // 
            this.m_btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnAdd.Location = new System.Drawing.Point(423, 52);
            this.m_btnAdd.Name = "m_btnAdd";
            this.m_btnAdd.Size = new System.Drawing.Size(90, 23);
            this.m_btnAdd.TabIndex = 2;
            this.m_btnAdd.Text = "*&Add...";
            this.m_btnAdd.UseVisualStyleBackColor = true;
            this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
            // 
            // m_btnRemove
            // 
            this.m_btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnRemove.Location = new System.Drawing.Point(423, 81);
            this.m_btnRemove.Name = "m_btnRemove";
            this.m_btnRemove.Size = new System.Drawing.Size(90, 23);
            this.m_btnRemove.TabIndex = 3;
            this.m_btnRemove.Text = "*&Remove...";
            this.m_btnRemove.UseVisualStyleBackColor = true;
            this.m_btnRemove.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_btnRemoveAll
            // 
            this.m_btnRemoveAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btnRemoveAll.Enabled = false;
            this.m_btnRemoveAll.Location = new System.Drawing.Point(423, 140);
            this.m_btnRemoveAll.Name = "m_btnRemoveAll";
            this.m_btnRemoveAll.Size = new System.Drawing.Size(90, 23);
            this.m_btnRemoveAll.TabIndex = 4;
            this.m_btnRemoveAll.Text = "*Remove All...";
            this.m_btnRemoveAll.UseVisualStyleBackColor = true;
            this.m_btnRemoveAll.Click += new System.EventHandler(this.m_btnRemoveAll_Click);
            // 
            // m_lblInfoOpenStoragePlugins
            // 
            this.m_lblInfoOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInfoOpenStoragePlugins.Location = new System.Drawing.Point(68, 297);
            this.m_lblInfoOpenStoragePlugins.Name = "m_lblInfoOpenStoragePlugins";
            this.m_lblInfoOpenStoragePlugins.Size = new System.Drawing.Size(349, 50);
            this.m_lblInfoOpenStoragePlugins.TabIndex = 5;
            this.m_lblInfoOpenStoragePlugins.Text = "*Use add button to inject OpenStorage plugin in Jalnelor System Recovery Disk.";
            this.m_lblInfoOpenStoragePlugins.Visible = false;
            // 
            // m_pbOpenStoragePlugins
            // 
            this.m_pbOpenStoragePlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_pbOpenStoragePlugins.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            this.m_pbOpenStoragePlugins.Location = new System.Drawing.Point(26, 297);
            this.m_pbOpenStoragePlugins.Name = "m_pbOpenStoragePlugins";
            this.m_pbOpenStoragePlugins.Size = new System.Drawing.Size(32, 32);
            this.m_pbOpenStoragePlugins.TabIndex = 7;
            this.m_pbOpenStoragePlugins.TabStop = false;
            this.m_pbOpenStoragePlugins.Visible = false;
            // 
            // WizPageModifiableSrdSelectOpenStoragePlugins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pbOpenStoragePlugins);
            this.Controls.Add(this.m_lblInfoOpenStoragePlugins);
            this.Controls.Add(this.m_btnRemoveAll);
            this.Controls.Add(this.m_btnRemove);
            this.Controls.Add(this.m_btnAdd);
            this.Controls.Add(this.m_lbOpenStoragePlugins);
            this.Controls.Add(this.m_lblOpenStoragePlugins);
            this.Name = "WizPageModifiableSrdSelectOpenStoragePlugins";
            this.Size = new System.Drawing.Size(546, 372);
            ((System.ComponentModel.ISupportInitialize)(this.m_pbOpenStoragePlugins)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
