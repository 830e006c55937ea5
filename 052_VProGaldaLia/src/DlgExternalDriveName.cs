/*
 * Asks the user for a name of at most 30 characters for the drive passed to the constructor, and
 * exposes that name through EnteredText. OK_Click and the FormClosing handler share
 * m_bCancelClose, so an empty or all-blank name keeps the dialog open instead of closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public class DlgExternalDriveName : UI.Forms.BaseDialog
    {
		private string m_sDrive;
		/// <summary>
		/// Set by OK_Click when the name is empty; the next FormClosing uses it to cancel that one
		/// close.
		/// </summary>
		private bool m_bCancelClose = false;

        private System.ComponentModel.IContainer components;
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;
		private TextBox m_tbName;
		private Label m_lName;
		private Label m_lblExplanation;

		public DlgExternalDriveName(string sDrive)
		{
			m_sDrive = sDrive;
			InitializeComponent();
			LoadStrings();
		}

		public override void LocalizeText()
        {
        }

		#region Dispose, InitializeComponent, Designer code

		protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }

			base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_tbName = new System.Windows.Forms.TextBox();
			this.m_lName = new System.Windows.Forms.Label();
			this.m_lblExplanation = new System.Windows.Forms.Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 148);
			this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblExplanation);
			this.ContentArea.Controls.Add(this.m_tbName);
			this.ContentArea.Controls.Add(this.m_lName);
			this.ContentArea.Size = new System.Drawing.Size(392, 148);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Location = new System.Drawing.Point(234, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 8;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(315, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 9;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// m_tbName
			// 
			this.m_tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_tbName.Location = new System.Drawing.Point(7, 113);
			this.m_tbName.Name = "m_tbName";
			this.m_tbName.Size = new System.Drawing.Size(377, 20);
			this.m_tbName.TabIndex = 2;
			// 
			// m_lName
			// 
			this.m_lName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_lName.Location = new System.Drawing.Point(7, 97);
			this.m_lName.Name = "m_lName";
			this.m_lName.Size = new System.Drawing.Size(377, 16);
			this.m_lName.TabIndex = 1;
			this.m_lName.Text = "*Name:";
			// 
			// m_lblExplanation
			// 
			this.m_lblExplanation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblExplanation.Location = new System.Drawing.Point(7, 7);
			this.m_lblExplanation.Name = "m_lblExplanation";
			this.m_lblExplanation.Size = new System.Drawing.Size(378, 85);
			this.m_lblExplanation.TabIndex = 0;
			this.m_lblExplanation.Text = "*Why use external drive names";
			// 
			// DlgExternalDriveName
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 188);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgExternalDriveName";
			this.Text = "*External Drive Name";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgExternalDriveName_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

        }

		#endregion

		#region Strings

		private void LoadStrings()
			{
                this.Text = Resources.StringTable.GetString("TITLE_NAME_EXTERNAL_DRIVE");
				m_tbName.MaxLength = 30;
				// The drive string from the constructor is formatted into the prompt, so m_sDrive
				// must be set before this runs, as the constructor does.
				m_lName.Text = Resources.StringTable.Format("LABEL_ENTER_EXTERNAL_DRIVE_NAME", m_sDrive);
				m_lblExplanation.Text = Resources.StringTable.GetString("MSG_NAME_EXTERNAL_DRIVE_EXPLAIN");
                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

			}

		#endregion

		private void OK_Click(object sender, EventArgs e)
		{
			// Trimming in place means EnteredText returns the trimmed name, and a name of only
			// spaces counts as empty.
			m_tbName.Text = m_tbName.Text.Trim();
			if (m_tbName.Text.Length == 0)
			{
				UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, 
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The OK button's DialogResult still makes the form try to close after this
				// handler; this flag cancels that attempt.
				m_bCancelClose = true;
			}
			else
				this.Close();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void DlgExternalDriveName_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = m_bCancelClose;
			// The flag is cleared after each use so a later OK or Cancel closes normally.
			m_bCancelClose = false;
		}

		public string EnteredText
		{
			get { return m_tbName.Text; }
			set { m_tbName.Text = value; }
		}
	}
}
