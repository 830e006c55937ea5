using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace VPro.GaldaLia
{
    partial class DlgCmdFiles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private System.ComponentModel.IContainer components = null;

        private Label m_lblDescription;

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
            this.btnOk = new UI.Controls.SymButton();
            this.btnCancel = new UI.Controls.SymButton();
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
            this.lblNTBackup = new System.Windows.Forms.Label();
            this.btnBrowse = new UI.Controls.SymButton();
            this.tbCmdFilesFolder = new System.Windows.Forms.TextBox();
            this.lblCmdFilesFolder = new System.Windows.Forms.Label();
            this.m_lblDescription = new System.Windows.Forms.Label();
            this.m_llTellMeMore = new UI.Controls.MnemonicLinkLabel();
            this.m_lblExplain = new System.Windows.Forms.Label();
            this.netCredentialsControl = new VPro.GaldaLia.UCtrlNetCredentials();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBefore)).BeginInit();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOk);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 423);
            this.BaseButtonBar.Size = new System.Drawing.Size(534, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblExplain);
            this.ContentArea.Controls.Add(this.m_llTellMeMore);
            this.ContentArea.Controls.Add(this.m_lblDescription);
            this.ContentArea.Controls.Add(this.nudAfterRecPoint);
            this.ContentArea.Controls.Add(this.cbxAfterRecPoint);
            this.ContentArea.Controls.Add(this.lblAfterRecPoint);
            this.ContentArea.Controls.Add(this.nudAfterData);
            this.ContentArea.Controls.Add(this.cbxAfterData);
            this.ContentArea.Controls.Add(this.lblAfterData);
            this.ContentArea.Controls.Add(this.nudBefore);
            this.ContentArea.Controls.Add(this.lblTimeout);
            this.ContentArea.Controls.Add(this.cbxBefore);
            this.ContentArea.Controls.Add(this.lblBefore);
            this.ContentArea.Controls.Add(this.lblNTBackup);
            this.ContentArea.Controls.Add(this.netCredentialsControl);
            this.ContentArea.Controls.Add(this.btnBrowse);
            this.ContentArea.Controls.Add(this.tbCmdFilesFolder);
            this.ContentArea.Controls.Add(this.lblCmdFilesFolder);
            this.ContentArea.Size = new System.Drawing.Size(534, 423);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            base.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(366, 10);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 103;
            this.btnOk.Text = "*&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.Ok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            base.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(447, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 104;
            this.btnCancel.Text = "*&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // nudAfterRecPoint
            // 
            this.nudAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudAfterRecPoint.Location = new System.Drawing.Point(446, 369);
            this.nudAfterRecPoint.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAfterRecPoint.Name = "nudAfterRecPoint";
            this.nudAfterRecPoint.Size = new System.Drawing.Size(56, 20);
            this.nudAfterRecPoint.TabIndex = 45;
            this.nudAfterRecPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudAfterRecPoint.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudAfterRecPoint.Validating += new System.ComponentModel.CancelEventHandler(this.NumericUpDown_Validating);
            // 
            // cbxAfterRecPoint
            // 
            this.cbxAfterRecPoint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAfterRecPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAfterRecPoint.FormattingEnabled = true;
            this.cbxAfterRecPoint.Location = new System.Drawing.Point(15, 369);
            this.cbxAfterRecPoint.Name = "cbxAfterRecPoint";
            this.cbxAfterRecPoint.Size = new System.Drawing.Size(405, 21);
            this.cbxAfterRecPoint.TabIndex = 44;
            this.cbxAfterRecPoint.SelectionChangeCommitted += new System.EventHandler(this.cbx_SelectionChangeCommitted);
            // 
            // lblAfterRecPoint
            // 
            this.lblAfterRecPoint.AutoSize = true;
            this.lblAfterRecPoint.Location = new System.Drawing.Point(12, 353);
            this.lblAfterRecPoint.Name = "lblAfterRecPoint";
            this.lblAfterRecPoint.Size = new System.Drawing.Size(147, 13);
            this.lblAfterRecPoint.TabIndex = 43;
            this.lblAfterRecPoint.Text = "*After recovery point creation:";
            // 
            // nudAfterData
            // 
            this.nudAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudAfterData.Location = new System.Drawing.Point(446, 318);
            this.nudAfterData.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudAfterData.Name = "nudAfterData";
            this.nudAfterData.Size = new System.Drawing.Size(56, 20);
            this.nudAfterData.TabIndex = 42;
            this.nudAfterData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudAfterData.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudAfterData.Validating += new System.ComponentModel.CancelEventHandler(this.NumericUpDown_Validating);
            // 
            // cbxAfterData
            // 
            this.cbxAfterData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxAfterData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAfterData.FormattingEnabled = true;
            this.cbxAfterData.Location = new System.Drawing.Point(15, 318);
            this.cbxAfterData.Name = "cbxAfterData";
            this.cbxAfterData.Size = new System.Drawing.Size(405, 21);
            this.cbxAfterData.TabIndex = 41;
            this.cbxAfterData.SelectionChangeCommitted += new System.EventHandler(this.cbx_SelectionChangeCommitted);
            // 
            // lblAfterData
            // 
            this.lblAfterData.AutoSize = true;
            this.lblAfterData.Location = new System.Drawing.Point(12, 302);
            this.lblAfterData.Name = "lblAfterData";
            this.lblAfterData.Size = new System.Drawing.Size(99, 13);
            this.lblAfterData.TabIndex = 40;
            this.lblAfterData.Text = "*After data capture:";
            // 
            // nudBefore
            // 
            this.nudBefore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nudBefore.Location = new System.Drawing.Point(446, 270);
            this.nudBefore.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudBefore.Name = "nudBefore";
            this.nudBefore.Size = new System.Drawing.Size(56, 20);
            this.nudBefore.TabIndex = 39;
            this.nudBefore.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudBefore.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudBefore.Validating += new System.ComponentModel.CancelEventHandler(this.NumericUpDown_Validating);
            // 
            // lblTimeout
            // 
            this.lblTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTimeout.Location = new System.Drawing.Point(426, 217);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(96, 50);
            this.lblTimeout.TabIndex = 38;
            this.lblTimeout.Text = "*Timeout (sec)";
            this.lblTimeout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cbxBefore
            // 
            this.cbxBefore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxBefore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBefore.FormattingEnabled = true;
            this.cbxBefore.Location = new System.Drawing.Point(15, 270);
            this.cbxBefore.Name = "cbxBefore";
            this.cbxBefore.Size = new System.Drawing.Size(405, 21);
            this.cbxBefore.TabIndex = 37;
            this.cbxBefore.SelectionChangeCommitted += new System.EventHandler(this.cbx_SelectionChangeCommitted);
            // 
            // lblBefore
            // 
            this.lblBefore.AutoSize = true;
            this.lblBefore.Location = new System.Drawing.Point(12, 253);
            this.lblBefore.Name = "lblBefore";
            this.lblBefore.Size = new System.Drawing.Size(108, 13);
            this.lblBefore.TabIndex = 36;
            this.lblBefore.Text = "*Before data capture:";
            // 
            // lblNTBackup
            // 
            this.lblNTBackup.AutoSize = true;
            this.lblNTBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNTBackup.ForeColor = System.Drawing.Color.Blue;
            this.lblNTBackup.Location = new System.Drawing.Point(20, 231);
            this.lblNTBackup.Name = "lblNTBackup";
            this.lblNTBackup.Size = new System.Drawing.Size(123, 13);
            this.lblNTBackup.TabIndex = 35;
            this.lblNTBackup.Text = "*NT Backup Instructions";
            this.lblNTBackup.Visible = false;
            this.lblNTBackup.Click += new System.EventHandler(this.lblNTBackup_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.Location = new System.Drawing.Point(426, 79);
            this.btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.btnBrowse.TabIndex = 33;
            this.btnBrowse.Text = "*Browse...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // tbCmdFilesFolder
            // 
            this.tbCmdFilesFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbCmdFilesFolder.Location = new System.Drawing.Point(15, 80);
            this.tbCmdFilesFolder.Name = "tbCmdFilesFolder";
            this.tbCmdFilesFolder.Size = new System.Drawing.Size(405, 20);
            this.tbCmdFilesFolder.TabIndex = 32;
            this.tbCmdFilesFolder.TextChanged += new System.EventHandler(this.tbCmdFilesFolder_TextChanged);
            this.tbCmdFilesFolder.Leave += new System.EventHandler(this.tbCmdFilesFolder_Leave);
            // 
            // lblCmdFilesFolder
            // 
            this.lblCmdFilesFolder.AutoSize = true;
            this.lblCmdFilesFolder.Location = new System.Drawing.Point(12, 64);
            this.lblCmdFilesFolder.Name = "lblCmdFilesFolder";
            this.lblCmdFilesFolder.Size = new System.Drawing.Size(111, 13);
            this.lblCmdFilesFolder.TabIndex = 31;
            this.lblCmdFilesFolder.Text = "*Command files folder:";
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.Location = new System.Drawing.Point(12, 17);
            this.m_lblDescription.MaximumSize = new System.Drawing.Size(510, 39);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(510, 39);
            this.m_lblDescription.TabIndex = 46;
            this.m_lblDescription.Text = "*Command files are used for...";
            // 
            // m_llTellMeMore
            // 
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(12, 406);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(80, 13);
            this.m_llTellMeMore.TabIndex = 47;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell me more...";
            this.m_llTellMeMore.Click += new System.EventHandler(this.TellMeMore_Click);
            // 
            // m_lblExplain
            // 
            this.m_lblExplain.AutoSize = true;
            this.m_lblExplain.Location = new System.Drawing.Point(12, 103);
            this.m_lblExplain.Name = "m_lblExplain";
            this.m_lblExplain.Size = new System.Drawing.Size(199, 13);
            this.m_lblExplain.TabIndex = 48;
            this.m_lblExplain.Text = "*All command files must exist in the folder";
            // 
            // netCredentialsControl
            // 
            this.netCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.netCredentialsControl.Location = new System.Drawing.Point(15, 132);
            this.netCredentialsControl.Name = "netCredentialsControl";
            this.netCredentialsControl.Size = new System.Drawing.Size(405, 96);
            this.netCredentialsControl.TabIndex = 34;
            this.netCredentialsControl.UserName = "";
            // 
            // DlgCmdFiles
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(534, 463);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCmdFiles";
            this.Text = "DlgCmdFiles";
            this.Load += new System.EventHandler(this.DlgCmdFiles_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterRecPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAfterData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudBefore)).EndInit();
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private UI.Controls.SymButton btnOk;
        private UI.Controls.SymButton btnCancel;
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
        private System.Windows.Forms.Label lblNTBackup;
        private UCtrlNetCredentials netCredentialsControl;
        protected UI.Controls.SymButton btnBrowse;
        private System.Windows.Forms.TextBox tbCmdFilesFolder;
        private System.Windows.Forms.Label lblCmdFilesFolder;
        private UI.Controls.MnemonicLinkLabel m_llTellMeMore;
        private System.Windows.Forms.Label m_lblExplain;
    }
}
