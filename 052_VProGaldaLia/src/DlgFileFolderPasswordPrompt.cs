/*
 * Modal prompt that collects a password for one file and hands it back through Password. The
 * constructor stores the operation, path and bad-password flag, then builds the controls and runs
 * LoadStrings, which localizes the text and, on a retry, reports the invalid password. Pressing OK
 * with an empty box keeps the dialog open: the click handler sets m_bCancelClose, and FormClosing
 * turns that into a cancelled close and resets the flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Common;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	public class DlgFileFolderPasswordPrompt : BaseDialog
	{
		private UI.Controls.SymButton m_btnOK;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblPrompt;
		private System.Windows.Forms.TextBox m_tbPassword;
		private System.Windows.Forms.Label m_lblFile;
		
		private string m_strOperation;
		private string m_sFileName;
		private bool m_bBadPassword;
		/// <summary>
		/// One-shot flag, set by the OK handler on empty input and consumed and reset by the next
		/// FormClosing.
		/// </summary>
		private bool m_bCancelClose = false;
		private ToolTip m_toolTip;
		private PictureBox pictureBox5;
		private IContainer components;

		public DlgFileFolderPasswordPrompt(string strOperation, string sFileName, bool bBadPassword)
		{				
			m_strOperation = strOperation;
			m_sFileName = sFileName;
			m_bBadPassword = bBadPassword;

			InitializeComponent();			
			LoadStrings();
        }

        public override void LocalizeText()
        {
        }

		private void LoadStrings()
		{
			try
			{
				Text = StringTable.GetString("UIM_TITLE_RESTORE_PASSWORD");
				m_btnOK.Text = StringTable.GetString("BUTTON_OK");
				m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
				m_lblPrompt.Text = StringTable.GetString("UIM_LABEL_RESTORE_PASSWORD");
                // Only the exact operation "OpenFile" switches the prompt wording; any other
                // value, including null, keeps the restore wording.
                if (m_strOperation != null && m_strOperation == "OpenFile")
                {
                    m_lblPrompt.Text = StringTable.GetString("UIM_LABEL_OPEN_PASSWORD");
                } 
				// Only the last path segment is shown in the label; the full path appears as its
				// tooltip on hover.
				string sFileName = System.IO.Path.GetFileName(m_sFileName);
				m_lblFile.Text = StringTable.Format("MSG_FILE_PARAM", sFileName);

				if (m_bBadPassword)
				{
					// Runs from the constructor, so this error appears before the dialog itself is
					// shown.
					AlertDialog.ShowError(Text, StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_INVALID"));
				}
			}
			catch
			{

			}
		}		

		private void m_btnOK_Click(object sender, System.EventArgs e)
		{
			// OK carries DialogResult.OK, so without the flag below an empty entry would still
			// close the dialog.
			if (m_tbPassword.Text.Length == 0)
			{
				AlertDialog.Show(this, StringTable.GetString("ERR_PASSWORD_REQUIRED"), this.Text,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_bCancelClose = true;
				return;
			}			
		}

		private void pictureBox5_Click(object sender, EventArgs e)
		{
			if (m_tbPassword.UseSystemPasswordChar)
				m_tbPassword.UseSystemPasswordChar = false;
			else
				m_tbPassword.UseSystemPasswordChar = true;
		}
		
		private void DlgFileFolderPasswordPrompt_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

		private void File_MouseHover(object sender, EventArgs e) 
		{									
			Control ctl = sender as Control;
			if (ctl != null)
				m_toolTip.SetToolTip(ctl, m_sFileName );			
		}
		
		public string Password
		{
			get{ return m_tbPassword.Text; }
		}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_lblPrompt = new System.Windows.Forms.Label();
			this.m_tbPassword = new System.Windows.Forms.TextBox();
			this.m_lblFile = new System.Windows.Forms.Label();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 90);
			this.BaseButtonBar.Size = new System.Drawing.Size(394, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.pictureBox5);
			this.ContentArea.Controls.Add(this.m_lblFile);
			this.ContentArea.Controls.Add(this.m_tbPassword);
			this.ContentArea.Controls.Add(this.m_lblPrompt);
			this.ContentArea.Size = new System.Drawing.Size(394, 90);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.DialogResult = DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(231, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 12;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(312, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2 );
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 13;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			// 
			// m_lblPrompt
			// 
			this.m_lblPrompt.AutoSize = true;
			this.m_lblPrompt.Location = new System.Drawing.Point(7, 32);
			this.m_lblPrompt.Name = "m_lblPrompt";
			this.m_lblPrompt.Size = new System.Drawing.Size(188, 13);
			this.m_lblPrompt.TabIndex = 5;
			this.m_lblPrompt.Text = "*Enter password for file being restored:";
			// 
			// m_tbPassword
			// 
			this.m_tbPassword.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.m_tbPassword.Location = new System.Drawing.Point(7, 49);
			this.m_tbPassword.MaxLength = 64;
			this.m_tbPassword.Name = "m_tbPassword";
			this.m_tbPassword.Size = new System.Drawing.Size(355, 20);
			this.m_tbPassword.TabIndex = 4;
			this.m_tbPassword.UseSystemPasswordChar = true;
			// 
			// m_lblFile
			// 
			this.m_lblFile.AutoSize = true;
			this.m_lblFile.Location = new System.Drawing.Point(7, 7);
			this.m_lblFile.Name = "m_lblFile";
			this.m_lblFile.Size = new System.Drawing.Size(30, 13);
			this.m_lblFile.TabIndex = 6;
			this.m_lblFile.Text = "*File:";
			this.m_lblFile.MouseHover += new System.EventHandler(this.File_MouseHover);
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = global::VPro.GaldaLia.Properties.Resources.EYE_16;
			this.pictureBox5.Location = new System.Drawing.Point(366, 51);
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.Size = new System.Drawing.Size(17, 13);
			this.pictureBox5.TabIndex = 24;
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
			// 
			// DlgFileFolderPasswordPrompt
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 130);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFileFolderPasswordPrompt";
			this.Text = "*Enter password";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderPasswordPrompt_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
