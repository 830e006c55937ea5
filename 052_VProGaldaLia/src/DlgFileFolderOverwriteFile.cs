/*
 * Asks whether to replace a file that already exists in a folder, with the file name given to the
 * constructor inserted into the message. The Yes, No and Cancel buttons close the dialog with the
 * matching DialogResult. The form's AcceptButton is No and its CancelButton is Cancel, so Enter
 * answers No and Escape answers Cancel.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for FileFolderOverwriteFile.
	/// </summary>
	public class DlgFileFolderOverwriteFile : UI.Forms.BaseDialog {
		#region Private Members
		private System.ComponentModel.IContainer components = null;
		private UI.Controls.SymButton m_btnYes;
		private UI.Controls.SymButton m_btnNo;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblReplace;
		private System.Windows.Forms.Label m_lblFileAlreadyExists;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// The name is kept so LocalizeText can format it into the message.
		/// </summary>
		private string	m_sFile;
		#endregion

		public DlgFileFolderOverwriteFile(string sFile)
		{
			m_sFile = sFile;

			InitializeComponent();
		}

		#region IUIBase Members

		public override void LocalizeText()
		{
			try 
			{
				this.Text = Resources.StringTable.GetString("UIM_CS_TITLE_CONFIRM_FILE_REPLACE");
				m_lblFileAlreadyExists.Text = Resources.StringTable.Format("UIM_CS_MSG_FOLDER_CONTAINS_FILE", m_sFile);
				m_lblReplace.Text = Resources.StringTable.GetString("UIM_CS_MSG_REPLACE_EXISTING_FILE");
				m_btnYes.Text = Resources.StringTable.GetString("UIM_BUTTON_YES");
				m_btnNo.Text = Resources.StringTable.GetString("UIM_BUTTON_NO");
				m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

				// The buttons are aligned after their captions are set, so the layout uses the
				// localized text.
				UI.Controls.ButtonAligner btnAligner = new UI.Controls.ButtonAligner();
				btnAligner.AddControl(m_btnYes);
				btnAligner.AddControl(m_btnNo);
				btnAligner.AddControl(m_btnCancel);
				btnAligner.Layout();
			} 
			catch {}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFileFolderOverwriteFile));
			this.m_btnNo = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_btnYes = new UI.Controls.SymButton();
			this.m_lblReplace = new System.Windows.Forms.Label();
			this.m_lblFileAlreadyExists = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnYes);
			this.BaseButtonBar.Controls.Add(this.m_btnNo);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 108);
			this.BaseButtonBar.Size = new System.Drawing.Size(432, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblReplace);
			this.ContentArea.Controls.Add(this.m_lblFileAlreadyExists);
			this.ContentArea.Controls.Add(this.pictureBox1);
			this.ContentArea.Size = new System.Drawing.Size(432, 108);
			// 
			// m_btnNo
			// 
			this.m_btnNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			BaseButtonBar.SetAutoResize508Button(this.m_btnNo, true);
			this.m_btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.m_btnNo.Location = new System.Drawing.Point(268, 10);
			this.m_btnNo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnNo.Name = "m_btnNo";
			this.m_btnNo.Size = new System.Drawing.Size(75, 23);
			this.m_btnNo.TabIndex = 12;
			this.m_btnNo.Text = "*No";
			this.m_btnNo.UseVisualStyleBackColor = false;
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(349, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 13;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// m_btnYes
			// 
			this.m_btnYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			BaseButtonBar.SetAutoResize508Button(this.m_btnYes, true);
			this.m_btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.m_btnYes.Location = new System.Drawing.Point(187, 10);
			this.m_btnYes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnYes.Name = "m_btnYes";
			this.m_btnYes.Size = new System.Drawing.Size(75, 23);
			this.m_btnYes.TabIndex = 14;
			this.m_btnYes.Text = "*Yes";
			this.m_btnYes.UseVisualStyleBackColor = false;
			// 
			// m_lblReplace
			// 
			this.m_lblReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblReplace.Location = new System.Drawing.Point(57, 57);
			this.m_lblReplace.Name = "m_lblReplace";
			this.m_lblReplace.Size = new System.Drawing.Size(366, 32);
			this.m_lblReplace.TabIndex = 6;
			this.m_lblReplace.Text = "*Replace the existing file?";
			this.m_lblReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblFileAlreadyExists
			// 
			this.m_lblFileAlreadyExists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblFileAlreadyExists.Location = new System.Drawing.Point(57, 17);
			this.m_lblFileAlreadyExists.Name = "m_lblFileAlreadyExists";
			this.m_lblFileAlreadyExists.Size = new System.Drawing.Size(366, 32);
			this.m_lblFileAlreadyExists.TabIndex = 5;
			this.m_lblFileAlreadyExists.Text = "*This folder already contains a file named \'xyz\'";
			this.m_lblFileAlreadyExists.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(9, 17);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// DlgFileFolderOverwriteFile
			// 
			this.AcceptButton = this.m_btnNo;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(432, 148);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFileFolderOverwriteFile";
			this.Text = "*Confirm File Replace";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
