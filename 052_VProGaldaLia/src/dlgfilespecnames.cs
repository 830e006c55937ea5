/*
 * Shows one row per source volume with its planned backup image file name, lets the user rename
 * rows through DlgFileSpecRename, and on OK checks and writes the names back. The Load handler
 * fills the list and sets the two checkboxes from the protector and the image job. Ok_Click checks
 * every row for valid characters, case-insensitive uniqueness and path length, then copies the
 * names into the caller's array and stores the checkbox states on the image job. A failed check
 * sets DialogResult to None, which keeps the dialog open.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using VPro.GaldaLia.Resources;
	using VProAutoObj = VProAuto;
	using UI.Controls;
	using UI.Forms;
	using Obj = VProObj;

	/// <summary>
	/// This window is responsible of letting
	/// the user view and rename the image file names of
	/// the Backup to be created.
	/// </summary>
	public class DlgFileSpecNames : UI.Forms.BaseDialog
	{
		/// <summary>
		/// Row i of the list pairs m_aVolumes[i] with m_saOriginalNames[i]. The load loop runs over
		/// this array's length, so the name array must be at least as long.
		/// </summary>
		protected Obj.Volume[] m_aVolumes;
		/// <summary>
		/// This is the caller's own array object, so the names written into it in Ok_Click are what
		/// the caller reads after the dialog closes.
		/// </summary>
		protected string[] m_saOriginalNames;
		/// <summary>
		/// Only the length of this folder is used, in the path length check of Ok_Click.
		/// </summary>
		protected string m_sFolder;
		/// <summary>
		/// Read on load and written on OK, in both cases only when it implements IImageJob5.
		/// </summary>
		Obj.ImageJob m_ImageJob;
		/// <summary>
		/// Used only on load, to read the protector's folder setting.
		/// </summary>
		protected VProConnection m_Connection;

		private System.ComponentModel.IContainer components = null;
		private UI.Controls.SymButton btnOk;
		private UI.Controls.SymButton btnCancel;
		protected UI.Controls.SymButton m_btnRename;
		protected System.Windows.Forms.ListView m_listItems;
		protected System.Windows.Forms.ColumnHeader m_colFile;
		protected System.Windows.Forms.ColumnHeader m_colVolume;
		private System.Windows.Forms.CheckBox m_chkbxCreateFolder;
		private System.Windows.Forms.CheckBox m_chkbxComputerName;

		public DlgFileSpecNames(string[] saFileSpecList, 
			Obj.Volume[] aVolumes, 
			string sFolder,
			Obj.ImageJob ij, 
			VProConnection vProConn)
		{
			m_saOriginalNames = saFileSpecList;
			m_aVolumes = aVolumes;
			m_sFolder = sFolder; // this is where the ij saves backups
			m_ImageJob = ij;
			m_Connection = vProConn;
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
			this.Text = StringTable.GetString("TITLE_RENAME_RECOVERY_POINTS");
			this.m_colVolume.Text = StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");
			this.m_colFile.Text = StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
			this.m_btnRename.Text = StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");
			this.m_chkbxComputerName.Text = StringTable.GetString("LABEL_ADD_COMPUTER_NAME");
			this.m_chkbxCreateFolder.Text = StringTable.GetString("LABEL_CREATE_UNIQUE_FOLDER");
			this.btnOk.Text = StringTable.GetString("BUTTON_OK");
			this.btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}
	
		/// <summary>
		/// create subnodes/display all volumes in viewVol
		/// </summary>
		private void DlgFileSpecNames_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.m_listItems.Items.Clear();
				string sFile = null;
				string sVol = null;
				ListViewItem lvi = null;
				for (int i = 0; i < this.m_aVolumes.Length; i++)
				{
					sFile = this.m_saOriginalNames[i];
					sVol = VProUtils.GetVolumeDisplayText(this.m_aVolumes[i]);
					lvi = new ListViewItem();
					// A new ListViewItem already has one empty sub-item. Inserting at 0 and 1
					// makes the volume text the item's Text and puts the file name at index 1, the
					// index every other method and DlgFileSpecRename read.
					lvi.SubItems.Insert(0, new ListViewItem.ListViewSubItem(lvi, sVol));
					lvi.SubItems.Insert(1, new ListViewItem.ListViewSubItem(lvi, sFile));
					this.m_listItems.Items.Add(lvi);
				}
				// Preselects the first row so the list opens with a visible selection and focus.
				if (this.m_listItems.Items.Count > 0 && this.m_listItems.SelectedItems.Count == 0)
				{
					this.m_listItems.Items[0].Selected = true;
					this.m_listItems.Items[0].Focused = true;
				}
				//now get the checkbox checked
				try
				{
					// The protector's setting is applied first; the image job's value, when
					// available, overwrites it.
					VProAutoObj.IProtectorAuto5 protAuto = this.m_Connection.Protector as VProAutoObj.IProtectorAuto5;
					if (protAuto != null)
					{
						this.m_chkbxCreateFolder.Checked = protAuto.CreateMachineSpecificFolder;
					}

					VProObj.IImageJob5 ij = this.m_ImageJob as VProObj.IImageJob5;
					if (ij != null)
					{
						this.m_chkbxComputerName.Checked = ij.PrependMachineName;
						this.m_chkbxCreateFolder.Checked = ij.CreateMachineSpecificFolder;
					}
				}
				catch
				{
					// If either read throws, the unique folder option is unchecked and disabled,
					// so OK stores it as false.
					this.m_chkbxCreateFolder.Checked = false;
					this.m_chkbxCreateFolder.Enabled = false;
				}
			}
			catch(Exception ex)
			{
				Result result = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(this.Handle,
					this.Text,
					result,
					ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}

		private void Ok_Click(object sender, System.EventArgs e)
		{
			try
			{
				//run validations
				foreach (ListViewItem item in this.m_listItems.Items)
				{
					string sNewName = item.SubItems[1].Text.Trim();
					// A row that fails this check is selected and focused, and None stops btnOk
					// from closing the dialog.
					if (!ProtectorUtils.AreFilenameCharactersValid(sNewName, this.Text))
					{
						item.Selected = true;
						item.Focused = true;
						this.DialogResult = DialogResult.None;
						return;
					}

					foreach (ListViewItem iFile in this.m_listItems.Items)
					{
						// The comparison is trimmed and case-insensitive, so "Backup" and " backup
						// " clash; the row that gets selected is the other one of the pair.
						if (item != iFile &&
							sNewName.ToLower() == (iFile.SubItems[1].Text.Trim().ToLower()))
						{
							AlertDialog.Show(
								StringTable.GetString("ERR_UNIQUE_FILENAMES"),
								this.Text,
								MessageBoxButtons.OK,
								MessageBoxIcon.Stop
								);
							iFile.Selected = true;
							iFile.Focused = true;
							this.DialogResult = DialogResult.None;
							return;
						}
					}

					// Example: a 10-character folder and a 30-character name give 30 + 10 + 1 + 13
					// = 54, compared with MAX_PATH; iBytesUsed is 11, compared with 220. The
					// second test depends only on the folder, so it gives the same answer for
					// every row.
					int iBytesUsed = ( m_sFolder.Length + 1 ); //1 for option backslash
					if ( sNewName.Length 
						+ m_sFolder.Length + 1 // backslash
						+ 13 // .000.adi of future split files
						> UIMainUtils.MAX_PATH // legal length of any filepath
						||
						iBytesUsed > 220
						)
					{
						AlertDialog.Show(
							StringTable.Format("ERR_PATH_TOO_LONG", 220),
							this.Text, 
							MessageBoxButtons.OK,
							MessageBoxIcon.Stop );
						this.DialogResult = DialogResult.None;
						return;
					}
				}
				//now that all items pass validations, 
				//assign itemtext to the original names

				int iSpec = 0;
				// Rows are still in load order, so the name of the n-th row goes back to index n.
				foreach (ListViewItem item2 in this.m_listItems.Items)
				{
					this.m_saOriginalNames[iSpec] = item2.SubItems[1].Text.Trim();
					iSpec++;
				}

				// When the computer name box is unchecked the user is warned, with No as the
				// default. No re-checks the box and keeps the dialog open; Yes goes on with it
				// unchecked. By this point the names have already been copied back.
				if (!this.m_chkbxComputerName.Checked
					&& DialogResult.No == AlertDialog.Show(
					StringTable.GetString("WARN_PREPEND_COMPUTER_NAME"),
					this.Text, 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning, 
					MessageBoxDefaultButton.Button2 )
					)
				{
					this.m_chkbxComputerName.Checked = true;
					this.DialogResult = DialogResult.None;
					return;
				}

				//now handle cb for computer name and auto folder
				VProObj.IImageJob5 pro = this.m_ImageJob as VProObj.IImageJob5;
				// The checkbox states are stored only when the image job implements IImageJob5.
				if (pro != null)
				{
					pro.PrependMachineName = this.m_chkbxComputerName.Checked;
					pro.CreateMachineSpecificFolder = this.m_chkbxCreateFolder.Checked;
				}
			}
			catch (Exception epc)
			{
				Result result = new Result("ERR_GENERIC");
				VProUtils.ShowErrorMessage(
					this.Handle,
					this.Text,
					result,
                    epc.Message,
					VProUtils.MessageFlags.Error);
			}
			// btnOk already carries DialogResult.OK. Each validation failure returns before this
			// line, after setting None.
			this.DialogResult = DialogResult.OK;
		}


		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel also carries DialogResult.Cancel, and nothing is written to the image job
			// on this path.
			this.Close();
		}

		/// <summary>
		/// Opens the rename dialog for the selected item, or the first item if none is selected.
		/// </summary>
		private void btnRename_Click(object sender, System.EventArgs e)
		{
			ListViewItem lvi = null;
			if (this.m_listItems.SelectedItems.Count != 0)//selectedindex value
			{
				lvi = this.m_listItems.SelectedItems[0];//This gets the firstItem(or only Item)
			}
			else
			{
				lvi = this.m_listItems.Items[0];
			}

			// The rename dialog edits the row in place, so its result is not checked here. The new
			// name is checked only later, by Ok_Click.
			DlgFileSpecRename dlgFileSpecRename = new DlgFileSpecRename(lvi);
			dlgFileSpecRename.ShowDialog(this);
		}

		private void listItems_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row does the same as the Rename button.
			btnRename_Click(sender, e);
		}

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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOk = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.m_btnRename = new UI.Controls.SymButton();
			this.m_listItems = new System.Windows.Forms.ListView();
			this.m_colVolume = new System.Windows.Forms.ColumnHeader();
			this.m_colFile = new System.Windows.Forms.ColumnHeader();
			this.m_chkbxCreateFolder = new System.Windows.Forms.CheckBox();
			this.m_chkbxComputerName = new System.Windows.Forms.CheckBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 182);
			this.BaseButtonBar.Size = new System.Drawing.Size(495, 40);
			this.BaseButtonBar.TabIndex = 0;
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_chkbxCreateFolder);
			this.ContentArea.Controls.Add(this.m_chkbxComputerName);
			this.ContentArea.Controls.Add(this.m_btnRename);
			this.ContentArea.Controls.Add(this.m_listItems);
			this.ContentArea.Size = new System.Drawing.Size(495, 182);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(332, 10);
			this.btnOk.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "*&OK";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.Ok_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(414, 10);
			this.btnCancel.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "*&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// m_btnRename
			// 
			this.m_btnRename.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.m_btnRename.Location = new System.Drawing.Point(388, 14);
			this.m_btnRename.Margin = new System.Windows.Forms.Padding( 3, 2, 3, 2);
			this.m_btnRename.Name = "m_btnRename";
			this.m_btnRename.Size = new System.Drawing.Size(96, 23);
			this.m_btnRename.TabIndex = 1;
			this.m_btnRename.Text = "*Rename";
			this.m_btnRename.UseVisualStyleBackColor = false;
			this.m_btnRename.Click += new System.EventHandler(this.btnRename_Click);
			// 
			// m_listItems
			// 
			this.m_listItems.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
				| AnchorStyles.Right));
			this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.m_colVolume,
																						   this.m_colFile});
			this.m_listItems.FullRowSelect = true;
			this.m_listItems.GridLines = true;
			this.m_listItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_listItems.HideSelection = false;
			this.m_listItems.Location = new System.Drawing.Point(7, 14);
			this.m_listItems.MultiSelect = false;
			this.m_listItems.Name = "m_listItems";
			this.m_listItems.Size = new System.Drawing.Size(374, 100);
			this.m_listItems.TabIndex = 0;
			this.m_listItems.UseCompatibleStateImageBehavior = false;
			this.m_listItems.View = System.Windows.Forms.View.Details;
			this.m_listItems.DoubleClick += new System.EventHandler(this.listItems_DoubleClick);
			// 
			// m_colVolume
			// 
			this.m_colVolume.Text = "*Source Drive";
			this.m_colVolume.Width = 131;
			// 
			// m_colFile
			// 
			this.m_colFile.Text = "*Filename";
			this.m_colFile.Width = 210;
			// 
			// m_chkbxCreateFolder
			// 
			this.m_chkbxCreateFolder.AutoSize = true;
			this.m_chkbxCreateFolder.Checked = true;
			this.m_chkbxCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkbxCreateFolder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkbxCreateFolder.Location = new System.Drawing.Point(7, 154);
			this.m_chkbxCreateFolder.Name = "m_chkbxCreateFolder";
			this.m_chkbxCreateFolder.Size = new System.Drawing.Size(193, 18);
			this.m_chkbxCreateFolder.TabIndex = 3;
			this.m_chkbxCreateFolder.Text = "*Save backups to a unique folder.";
			// 
			// m_chkbxComputerName
			// 
			this.m_chkbxComputerName.AutoSize = true;
			this.m_chkbxComputerName.Checked = true;
			this.m_chkbxComputerName.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_chkbxComputerName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_chkbxComputerName.Location = new System.Drawing.Point(7, 126);
			this.m_chkbxComputerName.Name = "m_chkbxComputerName";
			this.m_chkbxComputerName.Size = new System.Drawing.Size(219, 18);
			this.m_chkbxComputerName.TabIndex = 2;
			this.m_chkbxComputerName.Text = "*Add computer name to image filename.";
			// 
			// DlgFileSpecNames
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(495, 222);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgFileSpecNames";
			this.Text = "*File Spec Names";
			this.Load += new System.EventHandler(this.DlgFileSpecNames_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}//class
}//ns
