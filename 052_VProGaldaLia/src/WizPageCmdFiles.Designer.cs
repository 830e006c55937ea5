namespace VPro.GaldaLia
{
    partial class WizPageCmdFiles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblCmdFilesFolder;
        private System.Windows.Forms.TextBox tbCmdFilesFolder;
        private System.Windows.Forms.Label lblNTBackup;
        protected UI.Controls.SymButton btnBrowse;
        private UCtrlNetCredentials netCredentialsControl;
        private System.Windows.Forms.NumericUpDown nudAfterRecPoint;
        private System.Windows.Forms.ComboBox cbxAfterRecPoint;
        private System.Windows.Forms.Label lblAfterRecPoint;
        private System.Windows.Forms.NumericUpDown nudAfterData;
        private System.Windows.Forms.ComboBox cbxAfterData;
        private System.Windows.Forms.Label lblAfterData;
        private System.Windows.Forms.NumericUpDown nudBefore;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.ComboBox cbxBefore;
        private System.Windows.Forms.Label lblBefore;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblCmdFilesFolder = new System.Windows.Forms.Label();
            this.tbCmdFilesFolder = new System.Windows.Forms.TextBox();
            this.btnBrowse = new UI.Controls.SymButton();
            this.lblNTBackup = new System.Windows.Forms.Label();
            this.netCredentialsControl = new UCtrlNetCredentials();
            this.nudAfterRecPoint = new System.Windows.Forms.NumericUpDown();
            this.cbxAfterRecPoint = new System.Windows.Forms.ComboBox();
            this.lblAfterRecPoint = new System.Windows.Forms.Label();
            this.nudAfterData = new System.Windows.Forms.NumericUpDown();
            this.cbxAfterData = new System.Windows.Forms.ComboBox();
            this.lblAfterData = new System.Windows.Forms.Label();
            this.nudBefore = new System.Windows.Forms.NumericUpDown();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.cbxBefore = new System.Windows.Forms.ComboBox();
            this.lblBefore = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBefore)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCmdFilesFolder
            // 
            this.lblCmdFilesFolder.AutoSize = true;
            this.lblCmdFilesFolder.Location = new System.Drawing.Point(18, 17);
            this.lblCmdFilesFolder.Name = "lblCmdFilesFolder";
            this.lblCmdFilesFolder.Size = new System.Drawing.Size(246, 13);
            this.lblCmdFilesFolder.TabIndex = 10;
            this.lblCmdFilesFolder.Text = "*All command files must exist in the following folder:";
            // 
            // tbCmdFilesFolder
            // 
            this.tbCmdFilesFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCmdFilesFolder.Location = new System.Drawing.Point(19, 35);
            this.tbCmdFilesFolder.Name = "tbCmdFilesFolder";
            this.tbCmdFilesFolder.Size = new System.Drawing.Size(297, 20);
            this.tbCmdFilesFolder.TabIndex = 11;
            this.tbCmdFilesFolder.TextChanged += new System.EventHandler(this.tbCmdFilesFolder_TextChanged);
            this.tbCmdFilesFolder.Leave += new System.EventHandler(this.tbCmdFilesFolder_Leave);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(330, 34);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.btnBrowse.TabIndex = 12;
            this.btnBrowse.Text = "*Browse...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblNTBackup
            // 
            this.lblNTBackup.AutoSize = true;
            this.lblNTBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNTBackup.ForeColor = System.Drawing.Color.Blue;
            this.lblNTBackup.Location = new System.Drawing.Point(24, 334);
            this.lblNTBackup.Name = "lblNTBackup";
            this.lblNTBackup.Size = new System.Drawing.Size(123, 13);
            this.lblNTBackup.TabIndex = 15;
            this.lblNTBackup.Text = "*NT Backup Instructions";
            this.lblNTBackup.Visible = false;
            this.lblNTBackup.Click += new System.EventHandler(this.lblNTBackup_Click);
            // 
            // netCredentialsControl
            // 
            this.netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.netCredentialsControl.Location = new System.Drawing.Point(19, 79);
            this.netCredentialsControl.Name = "netCredentialsControl";
            this.netCredentialsControl.Size = new System.Drawing.Size(297, 96);
            this.netCredentialsControl.TabIndex = 14;
            this.netCredentialsControl.UserName = "";
            // 
            // nudAfterRecPoint
            // 
            this.nudAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudAfterRecPoint.Location = new System.Drawing.Point(328, 307);
            this.nudAfterRecPoint.Maximum = new decimal(new int[] { MAX_TIMEOUT, 0, 0, 0 });
            this.nudAfterRecPoint.Name = "nudAfterRecPoint";
            this.nudAfterRecPoint.Size = new System.Drawing.Size(56, 20);
            this.nudAfterRecPoint.TabIndex = 25;
            this.nudAfterRecPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudAfterRecPoint.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // cbxAfterRecPoint
            // 
            this.cbxAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAfterRecPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAfterRecPoint.FormattingEnabled = true;
            this.cbxAfterRecPoint.Location = new System.Drawing.Point(17, 307);
            this.cbxAfterRecPoint.Name = "cbxAfterRecPoint";
            this.cbxAfterRecPoint.Size = new System.Drawing.Size(297, 21);
            this.cbxAfterRecPoint.TabIndex = 24;
            // 
            // lblAfterRecPoint
            // 
            this.lblAfterRecPoint.AutoSize = true;
            this.lblAfterRecPoint.Location = new System.Drawing.Point(16, 290);
            this.lblAfterRecPoint.Name = "lblAfterRecPoint";
            this.lblAfterRecPoint.Size = new System.Drawing.Size(147, 13);
            this.lblAfterRecPoint.TabIndex = 23;
            this.lblAfterRecPoint.Text = "*After recovery point creation:";
            // 
            // nudAfterData
            // 
            this.nudAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudAfterData.Location = new System.Drawing.Point(328, 256);
            this.nudAfterData.Maximum = new decimal(new int[] { MAX_TIMEOUT, 0, 0, 0 });
            this.nudAfterData.Name = "nudAfterData";
            this.nudAfterData.Size = new System.Drawing.Size(56, 20);
            this.nudAfterData.TabIndex = 22;
            this.nudAfterData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudAfterData.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // cbxAfterData
            // 
            this.cbxAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAfterData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAfterData.FormattingEnabled = true;
            this.cbxAfterData.Location = new System.Drawing.Point(17, 256);
            this.cbxAfterData.Name = "cbxAfterData";
            this.cbxAfterData.Size = new System.Drawing.Size(297, 21);
            this.cbxAfterData.TabIndex = 21;
            // 
            // lblAfterData
            // 
            this.lblAfterData.AutoSize = true;
            this.lblAfterData.Location = new System.Drawing.Point(16, 238);
            this.lblAfterData.Name = "lblAfterData";
            this.lblAfterData.Size = new System.Drawing.Size(99, 13);
            this.lblAfterData.TabIndex = 20;
            this.lblAfterData.Text = "*After data capture:";
            // 
            // nudBefore
            // 
            this.nudBefore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudBefore.Location = new System.Drawing.Point(328, 208);
            this.nudBefore.Maximum = new decimal(new int[] { MAX_TIMEOUT, 0, 0, 0 });
            this.nudBefore.Name = "nudBefore";
            this.nudBefore.Size = new System.Drawing.Size(56, 20);
            this.nudBefore.TabIndex = 19;
            this.nudBefore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBefore.Value = new decimal(new int[] { 60, 0, 0, 0 });
            // 
            // lblTimeout
            // 
            this.lblTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeout.Location = new System.Drawing.Point(288, 178);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(137, 27);
            this.lblTimeout.TabIndex = 18;
            this.lblTimeout.Text = "*Timeout (sec)";
            this.lblTimeout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cbxBefore
            // 
            this.cbxBefore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxBefore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBefore.FormattingEnabled = true;
            this.cbxBefore.Location = new System.Drawing.Point(17, 208);
            this.cbxBefore.Name = "cbxBefore";
            this.cbxBefore.Size = new System.Drawing.Size(297, 21);
            this.cbxBefore.TabIndex = 17;
            // 
            // lblBefore
            // 
            this.lblBefore.AutoSize = true;
            this.lblBefore.Location = new System.Drawing.Point(16, 191);
            this.lblBefore.Name = "lblBefore";
            this.lblBefore.Size = new System.Drawing.Size(108, 13);
            this.lblBefore.TabIndex = 16;
            this.lblBefore.Text = "*Before data capture:";
            // 
            // WizPageCmdFiles
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.nudAfterRecPoint);
            this.Controls.Add(this.cbxAfterRecPoint);
            this.Controls.Add(this.lblAfterRecPoint);
            this.Controls.Add(this.nudAfterData);
            this.Controls.Add(this.cbxAfterData);
            this.Controls.Add(this.lblAfterData);
            this.Controls.Add(this.nudBefore);
            this.Controls.Add(this.lblTimeout);
            this.Controls.Add(this.cbxBefore);
            this.Controls.Add(this.lblBefore);
            this.Controls.Add(this.lblNTBackup);
            this.Controls.Add(this.netCredentialsControl);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.tbCmdFilesFolder);
            this.Controls.Add(this.lblCmdFilesFolder);
            this.HeaderDescription = "*To integrate with exisiting backup systems, command files can be run during the process.";
            this.HeaderTitle = "*Command Files";
            this.Name = "WizPageCmdFiles";
            this.Size = new System.Drawing.Size(450, 377);
            this.Load += new System.EventHandler(this.WizPageCmdFiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBefore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
