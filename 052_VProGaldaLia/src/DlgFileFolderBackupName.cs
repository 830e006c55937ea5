/*
 * Asks for a backup name in one text box and refuses to close on OK while the trimmed name is
 * empty. Strings are localized once from the constructor. OK_Click and the FormClosing handler
 * share m_bCancelClose: a rejected OK sets it, and the closing handler cancels that close and
 * clears it. The trimmed name is read back through JobName.
 */
#region Usings

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;

#endregion Usings

namespace VPro.GaldaLia
{
    /// <summary>
    /// Custom dialog that lets user enter a name for FILE backups
    /// </summary>
	public class DlgFileFolderBackupName : UI.Forms.BaseDialog
	{
        bool m_bCancelClose = false;
        /// <summary>
        /// Starts true and nothing here changes it, so an empty name is always rejected.
        /// </summary>
        bool m_bNameRequired = true;
        private System.ComponentModel.Container components = null;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.TextBox m_tbName;
		private System.Windows.Forms.Label m_lName;

        public DlgFileFolderBackupName()
        {
			// Required by the Windows Form Designer
            InitializeComponent();

            // Localization happens here, once, instead of in LocalizeText, which is left empty.
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            try
            {
                this.Text = Resources.StringTable.GetString("UIM_TITLE_BACKUP_NAME");
                m_lName.Text = Resources.StringTable.GetString("LABEL_NAME_N");
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            }
            catch { }

        }

        private void OK_Click(object sender, System.EventArgs e)
        {
            // Trimming writes back into the box, so JobName returns the trimmed value; for example
            // "  Daily " becomes "Daily", and a name of only spaces becomes empty and is rejected
            // below.
            m_tbName.Text = m_tbName.Text.Trim();

            // assorted validation
            if (m_bNameRequired && m_tbName.Text.Length == 0)
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bCancelClose = true;
                return;
            }

            this.Close();

            
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        // Ensure valid user input
        private void DlgFileFolderBackupName_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Vetoes only the close that follows a rejected OK; clearing the flag lets Cancel or
            // Esc close afterwards.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        #region Properties

        /// <summary>
        /// Name of Job.
        /// </summary>
        public string JobName
        {
            get
            {
                return m_tbName.Text;
            }
            set { m_tbName.Text = value; }
        }

        #endregion Properties

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_lName = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 59);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_tbName);
            this.ContentArea.Controls.Add(this.m_lName);
            this.ContentArea.Size = new System.Drawing.Size(392, 59);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(230, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 6;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(311, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 7;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_tbName
            // 
            this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbName.Location = new System.Drawing.Point(8, 27);
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(376, 20);
            this.m_tbName.TabIndex = 4;
            // 
            // m_lName
            // 
            this.m_lName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lName.Location = new System.Drawing.Point(8, 11);
            this.m_lName.Name = "m_lName";
            this.m_lName.Size = new System.Drawing.Size(376, 16);
            this.m_lName.TabIndex = 5;
            this.m_lName.Text = "*Name:";
            // 
            // DlgFileFolderBackupName
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 99);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBackupName";
            this.Text = "*Backup Name";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderBackupName_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
