namespace VPro.GaldaLia
{
    partial class DlgFileFolderRestoreFile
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
            this.m_btnRestore = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_rbDesktop = new System.Windows.Forms.RadioButton();
            this.m_lDestination = new System.Windows.Forms.Label();
            this.m_rbAlternate = new System.Windows.Forms.RadioButton();
            this.m_folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.m_rbOriginal = new System.Windows.Forms.RadioButton();
            this.m_tbFolder = new System.Windows.Forms.TextBox();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_chbOverwrite = new System.Windows.Forms.CheckBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnRestore);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 152);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            this.BaseButtonBar.TabIndex = 0;
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_chbOverwrite);
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_rbDesktop);
            this.ContentArea.Controls.Add(this.m_lDestination);
            this.ContentArea.Controls.Add(this.m_rbAlternate);
            this.ContentArea.Controls.Add(this.m_rbOriginal);
            this.ContentArea.Controls.Add(this.m_tbFolder);
            this.ContentArea.Size = new System.Drawing.Size(392, 152);
            // 
            // m_btnRestore
            // 
            this.m_btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnRestore, true);
            this.m_btnRestore.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnRestore.Location = new System.Drawing.Point(182, 10);
            this.m_btnRestore.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRestore.Name = "m_btnRestore";
            this.m_btnRestore.Size = new System.Drawing.Size(96, 23);
            this.m_btnRestore.TabIndex = 0;
            this.m_btnRestore.Text = "*Recover";
            this.m_btnRestore.UseVisualStyleBackColor = false;
            this.m_btnRestore.Click += new System.EventHandler(this.Restore_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(286, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(96, 23);
            this.m_btnCancel.TabIndex = 1;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_rbDesktop
            // 
            this.m_rbDesktop.AutoSize = true;
            this.m_rbDesktop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbDesktop.Location = new System.Drawing.Point(8, 51);
            this.m_rbDesktop.Name = "m_rbDesktop";
            this.m_rbDesktop.Size = new System.Drawing.Size(98, 18);
            this.m_rbDesktop.TabIndex = 2;
            this.m_rbDesktop.Text = "*Destop folder";
            this.m_rbDesktop.CheckedChanged += new System.EventHandler(this.m_rbDesktop_CheckedChanged);
            // 
            // m_lDestination
            // 
            this.m_lDestination.AutoSize = true;
            this.m_lDestination.Location = new System.Drawing.Point(8, 7);
            this.m_lDestination.Name = "m_lDestination";
            this.m_lDestination.Size = new System.Drawing.Size(67, 13);
            this.m_lDestination.TabIndex = 0;
            this.m_lDestination.Text = "*Destination:";
            // 
            // m_rbAlternate
            // 
            this.m_rbAlternate.AutoSize = true;
            this.m_rbAlternate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbAlternate.Location = new System.Drawing.Point(8, 75);
            this.m_rbAlternate.Name = "m_rbAlternate";
            this.m_rbAlternate.Size = new System.Drawing.Size(109, 18);
            this.m_rbAlternate.TabIndex = 3;
            this.m_rbAlternate.Text = "*Alternate folder:";
            this.m_rbAlternate.CheckedChanged += new System.EventHandler(this.Alternate_CheckedChanged);
            // 
            // m_folderBrowser
            // 
            this.m_folderBrowser.Description = "*Browse for the folder to restore the file:";
            // 
            // m_rbOriginal
            // 
            this.m_rbOriginal.AutoSize = true;
            this.m_rbOriginal.Checked = true;
            this.m_rbOriginal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbOriginal.Location = new System.Drawing.Point(8, 27);
            this.m_rbOriginal.Name = "m_rbOriginal";
            this.m_rbOriginal.Size = new System.Drawing.Size(110, 18);
            this.m_rbOriginal.TabIndex = 1;
            this.m_rbOriginal.TabStop = true;
            this.m_rbOriginal.Text = "*Original folder(s)";
            this.m_rbOriginal.CheckedChanged += new System.EventHandler(this.m_rbOriginal_CheckedChanged);
            // 
            // m_tbFolder
            // 
            this.m_tbFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFolder.Enabled = false;
            this.m_tbFolder.Location = new System.Drawing.Point(24, 99);
            this.m_tbFolder.Name = "m_tbFolder";
            this.m_tbFolder.Size = new System.Drawing.Size(256, 20);
            this.m_tbFolder.TabIndex = 4;
            this.m_tbFolder.TextChanged += new System.EventHandler(this.m_tbFolder_TextChanged);
            this.m_tbFolder.Leave += new System.EventHandler(this.m_tbFolder_Leave);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Enabled = false;
            this.m_btnBrowse.Location = new System.Drawing.Point(286, 97);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 5;
            this.m_btnBrowse.Text = "*Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_chbOverwrite
            // 
            this.m_chbOverwrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_chbOverwrite.AutoSize = true;
            this.m_chbOverwrite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_chbOverwrite.Location = new System.Drawing.Point(8, 131);
            this.m_chbOverwrite.Name = "m_chbOverwrite";
            this.m_chbOverwrite.Size = new System.Drawing.Size(102, 18);
            this.m_chbOverwrite.TabIndex = 6;
            this.m_chbOverwrite.Text = "*Overwrite files";
            // 
            // DlgFileFolderRestoreFile
            // 
            this.AcceptButton = this.m_btnRestore;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 192);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderRestoreFile";
            this.Text = "*Restore Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderRestoreFile_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UI.Controls.SymButton m_btnRestore;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.CheckBox m_chbOverwrite;
        private UI.Controls.SymButton m_btnBrowse;
        private System.Windows.Forms.RadioButton m_rbDesktop;
        private System.Windows.Forms.Label m_lDestination;
        private System.Windows.Forms.RadioButton m_rbAlternate;
        private System.Windows.Forms.RadioButton m_rbOriginal;
        private System.Windows.Forms.TextBox m_tbFolder;
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowser;
    }
}
