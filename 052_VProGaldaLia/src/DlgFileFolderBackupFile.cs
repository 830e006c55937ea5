/*
 * Collects the path of one file to back up, typed into a text box or picked with a file picker,
 * and checks it when OK is pressed. OK_Click runs its checks in order: the text must be non-empty,
 * IsDriveFixed must accept it for the stored connection, System.IO.FileInfo must accept it, and
 * the user must confirm if the file is missing. Each failed check shows a message and sets
 * m_bCancelClose. The FormClosing handler turns that flag into a cancelled close and then clears
 * it. Callers read the chosen path through FileName after the dialog returns.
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
    /// Custom dialog that lets user select a file for FILE backups
    /// </summary>
	public class DlgFileFolderBackupFile : UI.Forms.BaseDialog
	{
        /// <summary>
        /// Set by a failed check in OK_Click and read and cleared by the FormClosing handler, so it
        /// vetoes exactly one close attempt.
        /// </summary>
        bool m_bCancelClose = false;
        private VProConnection m_Connection;
        private System.ComponentModel.Container components = null;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
        private System.Windows.Forms.Button m_btnBrowse;
        private System.Windows.Forms.TextBox m_tbFile;
        private System.Windows.Forms.Label m_lFile;
        private System.Windows.Forms.OpenFileDialog m_AddFileDialog;

        public DlgFileFolderBackupFile(VProConnection conn, string sTitle)
        {
            m_Connection = conn;
			// Required by the Windows Form Designer
            InitializeComponent();

            // A null title falls back to the localized default; any other string, even an empty
            // one, is used as given.
            if (sTitle != null)
                this.Text = sTitle;
            else
                this.Text = Resources.StringTable.GetString("UIM_TITLE_BACKUP_THIS_FILE");
        }

        public override void LocalizeText()
        {
            // If a lookup throws, the controls from that point on keep their designer text.
            try
            {
                m_lFile.Text = Resources.StringTable.GetString("UIM_LABEL_FILE_TO_BACK_UP");
                m_btnBrowse.Text = Resources.StringTable.GetString("UIM_BUTTON_BROWSE");
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch { }
        }

        /// <summary>
        /// When the form is modal, the OK button's DialogResult already starts closing it, so
        /// returning early does not keep it open; every rejection path must set m_bCancelClose.
        /// </summary>
        private void OK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // assorted validation

                if (m_tbFile.Text.Length == 0)
                {
                    AlertDialog.Show(this, Resources.StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_bCancelClose = true;
                    m_tbFile.Focus();
                    return;
                }

                // The check runs on the text as typed, and the refusal message names that path.
                if (!ProtectorUtils.IsDriveFixed(m_Connection, this.FileName))
                {
                    AlertDialog.Show(this, Resources.StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", this.FileName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_bCancelClose = true;
                    m_tbFile.Focus();
                    return;
                }

                System.IO.FileInfo fileinfo = null;

                // The FileInfo constructor throws for malformed paths; the empty catch leaves
                // fileinfo null, so the check below reports the path as invalid.
                try
                {
                    fileinfo = new System.IO.FileInfo(this.FileName);
                }
                catch { }

                if (fileinfo == null || fileinfo.DirectoryName == null || fileinfo.Name == null)
                {
                    AlertDialog.Show(this, Resources.StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", this.FileName), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_bCancelClose = true;
                    return;
                }

                // A missing file is not an error: Yes accepts the path and No keeps the dialog
                // open.
                if (!fileinfo.Exists)
                {
                    if (AlertDialog.Show(this, Resources.StringTable.GetString("UIM_MSG_FILE_DOES_NOT_EXIST"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        m_bCancelClose = true;
                        return;
                    }
                }
            }

            catch (System.Exception e1)
            {
                // Any unexpected exception from the checks is reported and also blocks the close.
                Result res = new Result("ERR_EDITING_IMAGEJOB");
                VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, e1.Message, VProUtils.MessageFlags.Error);
                m_bCancelClose = true;
                return;
            }
            
            // Reached only when every check passed or the user accepted a missing file.
            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
		
        // Browse button pressed
        private void Browse_Click(object sender, System.EventArgs e)
        {
            // Filter uses the form caption|pattern, here the localized caption plus (*.*) with the
            // pattern *.*.
            m_AddFileDialog.Filter = Resources.StringTable.GetString("UIM_MSG_ALL_FILES") + @" (*.*)|*.*";
            m_AddFileDialog.Title = Resources.StringTable.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILE");
            // Seeds the picker with the current text; CheckFileExists and CheckPathExists are off,
            // so names that do not exist can be chosen and OK_Click handles them.
            m_AddFileDialog.FileName = m_tbFile.Text;

            // Only an OK result overwrites the text box; cancelling the picker leaves it
            // unchanged.
            if (m_AddFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_tbFile.Text = m_AddFileDialog.FileName;
            }
        }

        // Ensure valid user input
        private void DlgFileFolderBackupFile_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Cancels this close if OK_Click flagged a failure, then clears the flag so Cancel,
            // Esc or the next OK can close normally.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
		}

        #region Properties

        /// <summary>
        /// Name of file to be backed up.
        /// </summary>
        public string FileName {
            get { 
                // Returns the text exactly as typed, without trimming; the setter lets a caller
                // fill the box before showing the dialog.
                return m_tbFile.Text; }
            set { m_tbFile.Text = value; }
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
            this.m_btnBrowse = new System.Windows.Forms.Button();
            this.m_tbFile = new System.Windows.Forms.TextBox();
            this.m_AddFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_lFile = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 59);
            this.BaseButtonBar.Size = new System.Drawing.Size(416, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_btnBrowse);
            this.ContentArea.Controls.Add(this.m_tbFile);
            this.ContentArea.Controls.Add(this.m_lFile);
            this.ContentArea.Size = new System.Drawing.Size(416, 59);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(252, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 4;
            this.m_btnOK.Text = "*&OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(333, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 5;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_btnBrowse.Location = new System.Drawing.Point(312, 26);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 6;
            this.m_btnBrowse.Text = "*Browse...";
            this.m_btnBrowse.Click += new System.EventHandler(this.Browse_Click);
            // 
            // m_tbFile
            // 
            this.m_tbFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFile.Location = new System.Drawing.Point(8, 26);
            this.m_tbFile.Name = "m_tbFile";
            this.m_tbFile.Size = new System.Drawing.Size(296, 20);
            this.m_tbFile.TabIndex = 5;
            // 
            // m_AddFileDialog
            // 
            this.m_AddFileDialog.CheckFileExists = false;
            this.m_AddFileDialog.CheckPathExists = false;
            this.m_AddFileDialog.Title = "*Select Files To Be Backed Up";
            // 
            // m_lFile
            // 
            this.m_lFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lFile.AutoSize = true;
            this.m_lFile.Location = new System.Drawing.Point(8, 10);
            this.m_lFile.Name = "m_lFile";
            this.m_lFile.Size = new System.Drawing.Size(84, 13);
            this.m_lFile.TabIndex = 7;
            this.m_lFile.Text = "*File to back up:";
            // 
            // DlgFileFolderBackupFile
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(416, 99);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderBackupFile";
            this.Text = "*Backup File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderBackupFile_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
