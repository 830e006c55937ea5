/*
 * A wizard page that lists the destinations the protector reports and lets the user pick the ones
 * to copy the source volume onto. Activate rebuilds the list each time the page is shown. It
 * reselects the IDs already stored in the shared copy job, or else quietly selects the first
 * destination the protector accepts for the source volume. Next turns the selection into an ID
 * array and checks sector sizes against the source volume. It then asks the protector to validate
 * the set, and only after that writes the IDs back into the copy job that the later pages read.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using UI.Forms;
    using UI.Wizards;
    using VProAuto;
    using VProObj;
    using VPro.Resources;
	
	#region 
    public class WizPageCopyDestination : ClassicWizardPage
    {
        /// <summary>
        /// Shared with the other wizard pages: Destinations is read in Activate and overwritten
        /// only when Next succeeds.
        /// </summary>
        private CopyJob copyJob;
        private IContainer components;
        private VProConnection m_Connection;
        private Label lblVolumes;
        private ColumnHeader chDestVolume;
        private ColumnHeader chDestDisk;
        private ColumnHeader chDestFileSys;
        protected ImageList imageList;
        private Label lblNote;
        private ColumnHeader chDestSize;
        private ColumnHeader chDestType;
        private ListView lvVolumes;
        private ColumnHeader m_chSectorSize;
        /// <summary>
        /// Red inline error used for the sector-size mismatch. Activate, Next, Load and list focus
        /// all hide and empty it, so a stale message never outlives the action that raised it.
        /// </summary>
        private Label m_lblError;

        public WizPageCopyDestination(VProConnection conn, CopyJob cpyJob) : base()
        {
            this.InitializeComponent();
            this.copyJob = cpyJob;
            this.m_Connection = conn;
        }

        public override void Activate()
        {
            //
            // Refresh the Volume List
            //
            try
            {
                this.m_lblError.Visible = false;
                this.m_lblError.Text = string.Empty;

                // Activate runs on every visit, so without this clear, returning to the page would
                // append duplicate rows.
                lvVolumes.Items.Clear();
                // Null when the job has no stored destinations yet, which the null check below
                // handles; stored IDs are compared as strings.
                object[] storedDestIds = (object[])this.copyJob.Destinations;
                foreach (Destination dest in (object[])this.m_Connection.Protector.Destinations)
                {
                    ListViewItem destItem = new DestinationItem(dest);
                    this.lvVolumes.Items.Add(destItem);

                    // Highlight already selected Volumes
                    if (storedDestIds != null)
                    {
                        // Every stored ID is matched, so a job holding two destinations gets both
                        // rows selected again.
                        foreach (string storedId in storedDestIds)
                        {
                            if (dest.ID == storedId)
                            {
                                destItem.Selected = (dest.ID == storedId);
                            }
                        }
                    }
                }

                // Scrolls the first selected row into view and gives it the focus rectangle.
                if (this.lvVolumes.SelectedItems.Count > 0)
                {
                    this.lvVolumes.SelectedItems[0].EnsureVisible();
                    this.lvVolumes.SelectedItems[0].Focused = true;
                }
                else if (this.lvVolumes.Items.Count > 0)
                {
                    // Attempt to silently select an item which can be a valid destination.
                    object[] destIds = new object[1];
                    // One single-element array is reused per candidate. The first destination
                    // whose validation does not throw is selected. If every one throws, nothing is
                    // selected and Next later insists on a choice.
                    foreach (ListViewItem item in this.lvVolumes.Items)
                    {
                        // Every row was added as a DestinationItem above, so this cast does not
                        // produce null here.
                        DestinationItem di = item as DestinationItem;
                        destIds[0] = di.Destination.ID;
                        try
                        {
                            this.m_Connection.Protector.ValidateCopyDestination(this.copyJob.SourceVolumeID, destIds);
                            item.Selected = true;
                            item.Focused = true;
                            break;
                        }
                        catch
                        {
                            // Keep moving until we find one which is able.
                        }
                    }
                }

                // The Shift multi-select hint only makes sense with choices: one destination hides
                // it, two or more show it.
                if (this.lvVolumes.Items.Count > 1)
                {
                    this.lblNote.Show();
                }
                else
                {
                    this.lblNote.Hide();
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading destinations lands here, possibly leaving the list
                // partly filled.
                Result result1 = new Result("ERR_DESTINATION_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result1, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        public override void LocalizeText()
        {
            this.HeaderTitle = Resources.StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_TITLE");
            this.HeaderDescription = Resources.StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_SUBTITLE");

            chDestVolume.Text = Resources.StringTable.GetString("COL_COPY_DESTINATION");
            chDestDisk.Text = Resources.StringTable.GetString("COL_RESTORE_DESTINATION_DISK");
            chDestFileSys.Text = Resources.StringTable.GetString("COL_FILE_SYSTEM");
            chDestSize.Text = Resources.StringTable.GetString("COL_SIZE");
            chDestType.Text = Resources.StringTable.GetString("COL_TYPE");
            lblNote.Text = Resources.StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_NOTE");
            lblVolumes.Text = Resources.StringTable.GetString("LABEL_COPYVOLUME_DESTINATION_SELECT");
            m_chSectorSize.Text = Resources.StringTable.GetString("COL_VOLUMES_SECTORSIZE");
        }

        /// <summary>
        /// Returning false keeps the wizard on this page; the copy job is only changed on the path
        /// that returns true.
        /// </summary>
        public override bool Next()
        {
            this.m_lblError.Visible = false;
            this.m_lblError.Text = string.Empty;

            //
            // Confirm that we have selected at least 1 destination
            //
            if (this.lvVolumes.SelectedItems.Count == 0)
            {
                AlertDialog.Show(Resources.StringTable.GetString("ERR_DESTINATION_REQUIRED"),
                                this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.lvVolumes.Focus();
                return false;
            }

            //
            // Update the Copy Job and check for errors
            //
            try
            {
                int nItemIdx = 0;
                object[] destIDs = new object[this.lvVolumes.SelectedItems.Count];
                // The source sector size comes from the first segment alone. A volume with no
                // segments throws here and is reported through the catch below.
                ISegment sourceSegment = (ISegment)((object[])m_Connection.GetVolume(this.copyJob.SourceVolumeID).Segments)[0];
                foreach (DestinationItem item in this.lvVolumes.SelectedItems)
                {
                    // Collects the IDs in selection order into an array sized to the selection
                    // count.
                    destIDs[nItemIdx++] = item.Destination.ID;
                }

                // Each selected destination must match the source: a 512-byte source with a
                // 4096-byte destination shows the error label and returns before the job is
                // touched.
                foreach (DestinationItem item in this.lvVolumes.SelectedItems)
                {
                    if (sourceSegment.SectorSize != ((IDestination2)item.Destination).LogicalSectorSize)
                    {
                        m_lblError.Visible = true;
                        m_lblError.Text = StringTable.GetString("ERR_VALIDATE_4KSECTOR_COPY");
                        return false;
                    }
                }

                // Rejection is signalled by an exception, so the assignment below runs only for a
                // set the protector accepted.
                this.m_Connection.Protector.ValidateCopyDestination(this.copyJob.SourceVolumeID, destIDs);
                this.copyJob.Destinations = destIDs;
            }
            catch (Exception ex)
            {
                Result result1 = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result1, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }
        
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WizPageCopyDestination));
            this.lblVolumes = new Label();
            this.lvVolumes = new ListView();
            this.chDestVolume = new ColumnHeader();
            this.chDestDisk = new ColumnHeader();
            this.chDestFileSys = new ColumnHeader();
            this.chDestSize = new ColumnHeader();
            this.chDestType = new ColumnHeader();
            this.m_chSectorSize = new ColumnHeader();
            this.imageList = new ImageList(components);
            this.lblNote = new Label();
            this.m_lblError = new Label();
            this.SuspendLayout();
            // 
            // lblVolumes
            // 
            this.lblVolumes.AutoSize = true;
            this.lblVolumes.Location = new Point(17, 12);
            this.lblVolumes.Name = "lblVolumes";
            this.lblVolumes.Size = new Size(107, 13);
            this.lblVolumes.TabIndex = 0;
            this.lblVolumes.Text = "*Select a destination:";
            // 
            // lvVolumes
            // 
            this.lvVolumes.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.lvVolumes.Columns.AddRange(new ColumnHeader[] {
            this.chDestVolume,
            this.chDestDisk,
            this.chDestFileSys,
            this.chDestSize,
            this.chDestType,
            this.m_chSectorSize});
            this.lvVolumes.FullRowSelect = true;
            this.lvVolumes.GridLines = true;
            this.lvVolumes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvVolumes.HideSelection = false;
            this.lvVolumes.Location = new Point(18, 29);
            this.lvVolumes.Name = "lvVolumes";
            this.lvVolumes.Size = new Size(454, 289);
            this.lvVolumes.SmallImageList = this.imageList;
            this.lvVolumes.TabIndex = 2;
            this.lvVolumes.UseCompatibleStateImageBehavior = false;
            this.lvVolumes.View = View.Details;
            this.lvVolumes.Enter += new EventHandler(this.lvVolumes_Enter);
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
            this.chDestSize.TextAlign = HorizontalAlignment.Right;
            this.chDestSize.Width = 75;
            // 
            // chDestType
            // 
            this.chDestType.Text = "*Type";
            this.chDestType.Width = 75;
            // 
            // m_chSectorSize
            // 
            this.m_chSectorSize.Text = "*Sector Size";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Image.bmp");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblNote.Location = new Point(17, 343);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(455, 39);
            this.lblNote.TabIndex = 3;
            this.lblNote.Text = "*If there is not sufficient space to copy the drive, you can use the Shift key to" +
                " select multiple destinations.";
            // 
            // m_lblError
            // 
            this.m_lblError.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.m_lblError.ForeColor = Color.Red;
            this.m_lblError.Location = new Point(15, 321);
            this.m_lblError.Name = "m_lblError";
            this.m_lblError.Size = new Size(455, 22);
            this.m_lblError.TabIndex = 4;
            this.m_lblError.Text = "*ERROR TEXT";
            // 
            // WizPageCopyDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblError);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lvVolumes);
            this.Controls.Add(this.lblVolumes);
            this.HeaderDescription = "*Select the drives to include in the recovery points.";
            this.HeaderTitle = "*Drives";
            this.Name = "WizPageCopyDestination";
            this.Size = new Size(490, 377);
            this.Load += new EventHandler(this.WizPageCopySource_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Rebuilds the columns in a fixed order so the DestinationItem sub-items line up with
        /// their headers.
        /// </summary>
        private void WizPageCopySource_Load(object sender, EventArgs e)
        {
            this.m_lblError.Visible = false;
            this.m_lblError.Text = string.Empty;

            //
            // Add all valid Columns
            //
            this.lvVolumes.Columns.Clear();
            this.lvVolumes.Columns.Insert(0, this.chDestVolume);
            this.lvVolumes.Columns.Insert(1, this.chDestDisk);
            this.lvVolumes.Columns.Insert(2, this.chDestFileSys);
            this.lvVolumes.Columns.Insert(3, this.chDestSize);
            this.lvVolumes.Columns.Insert(4, this.chDestType);
            this.lvVolumes.Columns.Insert(5, this.m_chSectorSize);
        }

        /// <summary>
        /// Gives a keyboard user a selection on entering the list by picking the first row; unlike
        /// Activate, this pick is not validated beforehand.
        /// </summary>
        private void lvVolumes_Enter(object sender, EventArgs e)
        {
            this.m_lblError.Visible = false;
            this.m_lblError.Text = string.Empty;

            if (this.lvVolumes.Items.Count > 0 && this.lvVolumes.SelectedItems.Count == 0)
            {
                this.lvVolumes.Items[0].Selected = true;
            }
        }
    }
	#endregion
}
