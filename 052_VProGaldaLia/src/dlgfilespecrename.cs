/*
 * Edits the file name of one row owned by DlgFileSpecNames. The Load handler shows the row's
 * volume text in a label and its file name in a text box, and OK writes the trimmed text straight
 * back into the same ListViewItem. Cancel leaves the row untouched, and this dialog does no checks
 * of its own.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using UI.Controls;
	using UI.Forms;
	using VPro.GaldaLia.Resources;
	using Obj = VProObj;

	/// <summary>
	/// Lets the user rename the recovery point file name of one list item.
	/// </summary>
	public class DlgFileSpecRename : UI.Forms.BaseDialog
	{
		/// <summary>
		/// This is the opener's own row object, not a copy: Text holds the volume and SubItems[1]
		/// holds the file name.
		/// </summary>
		private System.Windows.Forms.ListViewItem m_lvi;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label m_lblSourceDrive;
		private System.Windows.Forms.TextBox m_tbFileName;
		private System.Windows.Forms.Label m_lblFileName;
		private UI.Controls.SymButton btnOk;
		private UI.Controls.SymButton btnCancel;

		public DlgFileSpecRename(System.Windows.Forms.ListViewItem lvi)
		{
			m_lvi = lvi;
			InitializeComponent();
			LoadStrings();
		}

		/// <summary>
		/// LocalizeText() - We pretty much do everything in LoadStrings() for consistancy.
		/// </summary>
		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = StringTable.GetString("TITLE_RENAME_RECOVERY_POINT");
			// The argument is empty here. The Load handler runs after the constructor and replaces
			// it with the row's volume text.
			this.m_lblSourceDrive.Text = StringTable.Format("LABEL_SOURCE_DRIVE_0", "");
			this.m_lblFileName.Text = StringTable.GetString("LABEL_FILE_NAME");
			this.btnOk.Text = StringTable.GetString("BUTTON_OK");
			this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}

		private void DlgFileSpecRename_Load(object sender, System.EventArgs e)
		{
			this.m_lblSourceDrive.Text = StringTable.Format("LABEL_SOURCE_DRIVE_0", this.m_lvi.Text);
			this.m_tbFileName.Text = this.m_lvi.SubItems[1].Text;
		}

		/// <summary>
		/// Writes the trimmed file name back to the list item; the
		/// opener runs the validations when its own OK is pressed.
		/// </summary>
		private void Ok_Click(object sender, System.EventArgs e)
		{
			// btnOk carries DialogResult.OK, so the dialog closes after this write and the edited
			// row is already visible in the opener's list.
			this.m_lvi.SubItems[1].Text = this.m_tbFileName.Text.Trim();
		}


		private void Cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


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
			this.m_lblSourceDrive = new System.Windows.Forms.Label();
			this.m_lblFileName = new System.Windows.Forms.Label();
			this.m_tbFileName = new System.Windows.Forms.TextBox();
			this.btnOk = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 77);
			this.BaseButtonBar.Size = new System.Drawing.Size(352, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_tbFileName);
			this.ContentArea.Controls.Add(this.m_lblFileName);
			this.ContentArea.Controls.Add(this.m_lblSourceDrive);
			this.ContentArea.Size = new System.Drawing.Size(352, 77);
			// 
			// m_lblSourceDrive
			// 
			this.m_lblSourceDrive.AutoSize = true;
			this.m_lblSourceDrive.Location = new System.Drawing.Point(7, 7);
			this.m_lblSourceDrive.Name = "m_lblSourceDrive";
			this.m_lblSourceDrive.Size = new System.Drawing.Size(119, 13);
			this.m_lblSourceDrive.TabIndex = 0;
			this.m_lblSourceDrive.Text = "*Source drive: 123 (C:\\)";
			// 
			// m_lblFileName
			// 
			this.m_lblFileName.AutoSize = true;
			this.m_lblFileName.Location = new System.Drawing.Point(7, 28);
			this.m_lblFileName.Name = "m_lblFileName";
			this.m_lblFileName.Size = new System.Drawing.Size(59, 13);
			this.m_lblFileName.TabIndex = 1;
			this.m_lblFileName.Text = "*File name:";
			// 
			// m_tbFileName
			// 
			this.m_tbFileName.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right));
			this.m_tbFileName.Location = new System.Drawing.Point(7, 45);
			this.m_tbFileName.Name = "m_tbFileName";
			this.m_tbFileName.Size = new System.Drawing.Size(336, 20);
			this.m_tbFileName.TabIndex = 2;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(191, 10);
			this.btnOk.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 105;
			this.btnOk.Text = "*&OK";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.Ok_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 10);
			this.btnCancel.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 106;
			this.btnCancel.Text = "*&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// DlgFileSpecRename
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 117);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFileSpecRename";
			this.Text = "*Customize Recovery Point File Name";
			this.Load += new System.EventHandler(this.DlgFileSpecRename_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}//class
}//ns
