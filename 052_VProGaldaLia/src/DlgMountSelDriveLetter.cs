/*
 * Lets the user pick one drive letter from the list the caller gives, copied into a sorted,
 * pick-only combo box with the caller's current letter preselected. The caller reads
 * SelDriveLetter after the dialog returns OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Security.Principal;
using UI.Forms;
using UI.Controls;
using VPro;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for MountSelDriveLetter.
	/// </summary>
	public class DlgMountSelDriveLetter : BaseDialog
	{
		private System.ComponentModel.IContainer components;
		private SymButton OKButton;
		private SymButton MyCancelButton;
		private ComboBox cbxDriveLetter;
		private Label lblDriveLetter;

		public DlgMountSelDriveLetter(ArrayList aDriveLetters, string selDL)
		{
			//
			// Required for Windows Form Designer support
			//

            InitializeComponent();

			// Load the drive letter list
			foreach(string s in aDriveLetters)
			{
				this.cbxDriveLetter.Items.Add(s);
			}
			// IndexOf gives -1 for a letter not in the list, which leaves nothing selected.
			this.cbxDriveLetter.SelectedIndex = this.cbxDriveLetter.Items.IndexOf(selDL);
		}

		public override void LocalizeText()
		{
			this.Text = Resources.StringTable.GetString("UIM_TITLE_MOUNT_SELDRIVE_LETTER");
			this.lblDriveLetter.Text = Resources.StringTable.GetString("LABEL_DRIVE_LETTER");
			this.OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
			this.MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
		}

		public string SelDriveLetter
		{
			get
			{
				// Returns the selected entry as the caller passed it, such as "E:\".
				return this.cbxDriveLetter.SelectedItem.ToString();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.OKButton = new SymButton();
			this.MyCancelButton = new SymButton();
			this.cbxDriveLetter = new ComboBox();
			this.lblDriveLetter = new Label();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.OKButton);
			this.BaseButtonBar.Controls.Add(this.MyCancelButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 73);
			this.BaseButtonBar.Size = new System.Drawing.Size(272, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.cbxDriveLetter);
			this.ContentArea.Controls.Add(this.lblDriveLetter);
			this.ContentArea.Size = new System.Drawing.Size(272, 73);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(
				this.OKButton, true);
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(110, 10);
			this.OKButton.Margin = new Padding(3, 2, 3, 2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 4;
			this.OKButton.Text = "*OK";
			this.OKButton.UseVisualStyleBackColor = false;
			// 
			// MyCancelButton
			// 
			this.MyCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(
				this.MyCancelButton, true);
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCancelButton.Location = new System.Drawing.Point(191, 10);
			this.MyCancelButton.Margin = new Padding(3, 2, 3, 2);
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
			this.MyCancelButton.TabIndex = 5;
			this.MyCancelButton.Text = "*Cancel";
			this.MyCancelButton.UseVisualStyleBackColor = false;
			// 
			// cbxDriveLetter
			// 
			this.cbxDriveLetter.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbxDriveLetter.Location = new System.Drawing.Point(47, 34);
			this.cbxDriveLetter.Name = "cbxDriveLetter";
			this.cbxDriveLetter.Size = new System.Drawing.Size(112, 21);
			this.cbxDriveLetter.Sorted = true;
			this.cbxDriveLetter.TabIndex = 3;
			// 
			// lblDriveLetter
			// 
			this.lblDriveLetter.Location = new System.Drawing.Point(47, 18);
			this.lblDriveLetter.Name = "lblDriveLetter";
			this.lblDriveLetter.Size = new System.Drawing.Size(169, 16);
			this.lblDriveLetter.TabIndex = 2;
			this.lblDriveLetter.Text = "*&Drive letter:";
			// 
			// DlgMountSelDriveLetter
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.MyCancelButton;
			this.ClientSize = new System.Drawing.Size(272, 113);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgMountSelDriveLetter";
			this.Text = "*Change Drive Letter";
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.ResumeLayout(false);
			// 
			// ContentArea
			// 
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
