/*
 * Wizard page that lists the protector's restore destinations, preselects those already stored on
 * the restore job, and on Next checks the user's choice before writing the chosen destination IDs
 * back to the job. Activate rebuilds the list each time the page is shown. Next rejects a
 * selection that is empty, spans disks, is not contiguous, or has a sector size that differs from
 * the image's. It then asks the protector to validate the IDs. The Load handler fixes the column
 * order, so column 5 is the sector size that Next reads.
 */
using System;
using System.Windows.Forms;
using UI.Forms;
using UI.Wizards;

namespace VPro.GaldaLia
{
	public class WizPageRestoreDestination : ClassicWizardPage
	{
		/// <summary>
		/// The job passed in by the caller. Activate reads its Destinations to preselect rows, and
		/// Next replaces them with the validated selection.
		/// </summary>
		private VProObj.RestoreJob restoreJob;
		private VProConnection m_Connection;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblVolumes;
        private ColumnHeader chDestVolume;
		private ColumnHeader chDestDisk;
		private ColumnHeader chDestFileSys;
		protected ImageList imageList;
		private Label lblNote;
        private ColumnHeader chDestSize;
        private ColumnHeader chDestType;
        private ListView lvVolumes;
        private ColumnHeader chSectorSize;
        private readonly string firmwareType = Resources.StringTable.GetString("STRING_BIOS");

		/// <summary>
		/// Chains to the two-argument constructor so the designer controls exist first, then
		/// replaces the firmware type read from the string table.
		/// </summary>
		public WizPageRestoreDestination(VProConnection conn, VProObj.RestoreJob restJob, String firmwareType)
			: this(conn, restJob)
		{
			this.firmwareType = firmwareType;
		}
		public WizPageRestoreDestination(VProConnection conn, VProObj.RestoreJob restJob)
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			restoreJob = restJob;
			m_Connection = conn;

		}

		#region - ClassicWizardPage Interface -

		public override void LocalizeText ()
		{
			this.HeaderTitle = Resources.StringTable.GetString("TITLE_TARGET_DRIVE");
			this.HeaderDescription = Resources.StringTable.GetString("LABEL_RESTORE_DESTINATION_SUBTITLE");
			lblVolumes.Text = Resources.StringTable.GetString("LABEL_RESTORE_DESTINATION_SELECT");
			lblNote.Text = Resources.StringTable.GetString("LABEL_RESTORE_DESTINATION_NOTE");
			chDestVolume.Text = Resources.StringTable.GetString("COL_TARGET_DRIVE");
			chDestDisk.Text = Resources.StringTable.GetString("COL_RESTORE_DESTINATION_DISK");
			chDestFileSys.Text = Resources.StringTable.GetString("COL_FILE_SYSTEM");
            chDestSize.Text = Resources.StringTable.GetString("COL_SIZE");
            chDestType.Text = Resources.StringTable.GetString("COL_TYPE");
			chSectorSize.Text = Resources.StringTable.GetString("COL_VOLUMES_SECTORSIZE");
		}
        private Label m_lblError;

		public override void Activate ()
		{
			try
			{
				// Rebuilt from scratch on each activation, so coming back to the page shows the
				// protector's current destinations and the job's saved choice.
				lvVolumes.Items.Clear();
				m_lblError.Visible = false;
				m_lblError.Text = string.Empty;

				// Null when the job has no destinations yet; then no row is preselected, and the
				// first row gets the selection below.
				object[] destinations = (object[]) restoreJob.Destinations;
				foreach (VProObj.Destination destination in (object[]) m_Connection.Protector.Destinations)
				{
					ListViewItem item = new DestinationItem(destination);
					lvVolumes.Items.Add(item);

					if (destinations != null)
					{
						foreach (string id in destinations)
						{
                            // A row is selected when its ID matches any saved ID, so several rows
                            // can be preselected; for example, saved IDs A and B select both rows.
                            if (destination.ID == id)
							{
                                item.Selected = destination.ID == id;
							}
						}
					}
				}

				if (lvVolumes.SelectedItems.Count > 0)
				{
					lvVolumes.SelectedItems[0].EnsureVisible();
					lvVolumes.SelectedItems[0].Focused = true;
				}
				else if (lvVolumes.Items.Count > 0)
				{
					lvVolumes.Items[0].Selected = true;
					lvVolumes.Items[0].Focused = true;
				}
				// The note about selecting several destinations is shown only when there is more
				// than one row to choose from.
				if (lvVolumes.Items.Count > 1)
				{
				    lblNote.Show();
				}
				else
				{
                    lblNote.Hide();
				}
			}
			catch (Exception ex)
			{
                // A failure while reading destinations is reported, and the rows added before it
                // stay in the list.
                Result r = new Result("ERR_DESTINATION_PROPERTIES");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, r, ex.Message, VProUtils.MessageFlags.Error);
				
			}
		}

		public override bool Next()
		{
			if (lvVolumes.SelectedItems.Count == 0)
			{
                AlertDialog.Show(Resources.StringTable.GetString("ERR_DESTINATION_REQUIRED"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				lvVolumes.Focus();
				return false;
			}

			try
			{
                DestinationItem first = lvVolumes.SelectedItems[0] as DestinationItem;

                // The image is fetched so its logical sector size can be compared with each
                // destination's; the password and location are passed by ref.
                VProObj.IImageLocation imageLocation = restoreJob.Source;
                string password = string.Empty;
                password = restoreJob.EncryptedPassword;
                VProObj.Image image = ProtectorUtils.GetImageForFile(this, (VProAuto.IProtectorAuto4) m_Connection.Protector, restoreJob.ID, ref password, ref imageLocation, string.Empty);
                // Column 5 holds the sector size text. A mismatch, such as 512 for the image and
                // 4096 for the destination, shows the inline red error instead of a dialog and
                // keeps the user on the page. Text that is not a number throws and ends in the
                // catch below.
                if (((VProObj.IImage7)(image)).LogicalSectorSize != int.Parse(first.SubItems[5].Text))
                {
                    m_lblError.Visible = true;
                    m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_RESTORE");
                    return false;
                }
				foreach (DestinationItem destItem in lvVolumes.SelectedItems)
				{
                    // Every selected row must be on the same disk as the first selected row.
                    if (destItem.Destination.Disk != first.Destination.Disk)
					{
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_DESTINATIONS_DIFF_DISK"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						lvVolumes.Focus();
						return false;
					}
				    if (((VProObj.IImage7)(image)).LogicalSectorSize != int.Parse(destItem.SubItems[5].Text))
				    {
				        m_lblError.Visible = true;
				        m_lblError.Text = Resources.StringTable.GetString("ERR_VALIDATE_4KSECTOR_RESTORE");
				        return false;
				    }
				}

				// Selected rows are visited in list order, and each index must be one more than
				// the previous one; rows 2, 3, 4 pass, while 2, 4 fails.
				int lastIndex = -1;

				foreach (DestinationItem destItem in lvVolumes.SelectedItems)
				{
					if (lastIndex != -1 && (destItem.Index != lastIndex+1))
					{
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_DESTINATIONS_NOT_CONTIGUOUS"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						lvVolumes.Focus();
						return false;
					}

					lastIndex = destItem.Index;
				}

				// A single unallocated region is accepted only if a primary or logical partition
				// can be created in it.
				if (lvVolumes.SelectedItems.Count == 1)
				{
					DestinationItem destItem = (DestinationItem) lvVolumes.SelectedItems[0];
                    if (!destItem.Destination.Allocated && !destItem.Destination.CanCreatePrimary && !destItem.Destination.CanCreateLogical)
					{
                        AlertDialog.Show(Resources.StringTable.GetString("ERR_DESTINATIONS_CREATE_PARTITION"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						lvVolumes.Focus();
						return false;
					}
				}

				int i = 0;

				// IDs are collected in list order, matching the contiguity check above.
				object[] dests = new object[lvVolumes.SelectedItems.Count];

				foreach (DestinationItem destItem in lvVolumes.SelectedItems)
				{
                    dests[i++] = destItem.Destination.ID;
				}

				// The protector validates before the assignment, so the job's Destinations change
				// only if this call does not throw; a throw lands in the catch and keeps the page
				// open.
				m_Connection.Protector.ValidateRestoreDestination(restoreJob, dests);
				restoreJob.Destinations = dests;
			}
			catch (Exception ex)
			{
                Result r = new Result("ERR_UPDATING_SETTINGS");
				VProUtils.ShowErrorMessage(Handle, ParentForm.Text, r, ex.Message, VProUtils.MessageFlags.Error);
				return false;
			}

			return true;

		}

		#endregion

		#region - Component Designer generated code -

		/// <summary>
		/// Reinserts the designer columns in a fixed order so position 5 is the sector size column
		/// that Next parses.
		/// </summary>
		private void WizPageCopySource_Load(object sender, EventArgs e)
		{
            lvVolumes.Columns.Clear();
            lvVolumes.Columns.Insert(0, chDestVolume);
            lvVolumes.Columns.Insert(1, chDestDisk);
            lvVolumes.Columns.Insert(2, chDestFileSys);
            lvVolumes.Columns.Insert(3, chDestSize);
            lvVolumes.Columns.Insert(4, chDestType);
            lvVolumes.Columns.Insert(5, chSectorSize);

		}

		#endregion

		/// <summary>
		/// Entering the list with nothing selected selects the first row, so Next has something to
		/// validate.
		/// </summary>
		private void lvVolumes_Enter(object sender, EventArgs e)
		{
			if (lvVolumes.Items.Count > 0 && lvVolumes.SelectedItems.Count == 0)
			{
				lvVolumes.Items[0].Selected = true;
			}
		}

		#region Dispose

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

		#endregion //Dispose

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageRestoreDestination));
			this.lblVolumes = new System.Windows.Forms.Label();
            this.lvVolumes = new System.Windows.Forms.ListView();
            this.chDestVolume = new System.Windows.Forms.ColumnHeader();
            this.chDestDisk = new System.Windows.Forms.ColumnHeader();
            this.chDestFileSys = new System.Windows.Forms.ColumnHeader();
            this.chDestSize = new System.Windows.Forms.ColumnHeader();
            this.chDestType = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblNote = new System.Windows.Forms.Label();
            this.m_lblError = new System.Windows.Forms.Label();
            this.chSectorSize = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblVolumes
            // 
            this.lblVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVolumes.AutoSize = true;
            this.lblVolumes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblVolumes.Location = new System.Drawing.Point(17, 11);
            this.lblVolumes.Name = "lblVolumes";
            this.lblVolumes.Size = new System.Drawing.Size(41, 13);
            this.lblVolumes.TabIndex = 0;
            this.lblVolumes.Text = "*&Select";
            // 
            // lvVolumes
            // 
            this.lvVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDestVolume,
            this.chDestDisk,
            this.chDestFileSys,
            this.chDestSize,
            this.chDestType,
            this.chSectorSize});
            this.lvVolumes.FullRowSelect = true;
            this.lvVolumes.GridLines = true;
            this.lvVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvVolumes.HideSelection = false;
            this.lvVolumes.Location = new System.Drawing.Point(18, 29);
            this.lvVolumes.Name = "lvVolumes";
            this.lvVolumes.Size = new System.Drawing.Size(454, 289);
            this.lvVolumes.SmallImageList = this.imageList;
            this.lvVolumes.TabIndex = 2;
            this.lvVolumes.UseCompatibleStateImageBehavior = false;
            this.lvVolumes.View = System.Windows.Forms.View.Details;
            this.lvVolumes.Enter += new System.EventHandler(this.lvVolumes_Enter);
            // 
            // chDestVolume
            // 
            this.chDestVolume.Text = "*Destination";
            this.chDestVolume.Width = 120;
            // 
            // chDestDisk
            // 
            this.chDestDisk.Text = "*Disk";
            this.chDestDisk.Width = 75;
            // 
            // chDestFileSys
            // 
            this.chDestFileSys.Text = "*File System";
            this.chDestFileSys.Width = 110;
            // 
            // chDestSize
            // 
            this.chDestSize.Text = "*Size (MB)";
            this.chDestSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chDestSize.Width = 75;
            // 
            // chDestType
            // 
            this.chDestType.Text = "*Type";
            this.chDestType.Width = 75;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Image.bmp");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNote.Location = new System.Drawing.Point(17, 348);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(455, 24);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "*If there is not sufficient space to copy the drive, you can use the Shift key to" +
                " select multiple destinations.";
            // 
            // m_lblError
            // 
            this.m_lblError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblError.ForeColor = System.Drawing.Color.Red;
            this.m_lblError.Location = new System.Drawing.Point(18, 327);
            this.m_lblError.Name = "m_lblError";
            this.m_lblError.Size = new System.Drawing.Size(455, 17);
            this.m_lblError.TabIndex = 5;
            this.m_lblError.Text = "*ERROR TEXT";
            // 
            // chSectorSize
            // 
            this.chSectorSize.Width = 75;
            // 
            // WizPageRestoreDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblError);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lvVolumes);
            this.Controls.Add(this.lblVolumes);
            this.HeaderDescription = "*Select the drives to include in the recovery points.";
            this.HeaderTitle = "*Drives";
            this.Name = "WizPageRestoreDestination";
            this.Size = new System.Drawing.Size(490, 377);
            this.Load += new System.EventHandler(this.WizPageCopySource_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}
