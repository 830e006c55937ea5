/*
 * Lists the volumes reported by a connection so the user can pick one source drive for a copy job,
 * then checks that choice in Next and writes its ID into the job. UpdateVolList keeps the list in
 * step with the connection's current volumes, using each row's Tag as a stale marker, and on the
 * first fill it restores the source already stored in the job. Changing the selection feeds the
 * allocation chart. F5 asks the connection to rescan disks. CopyVolumeItem builds a row's columns
 * from a volume, and CopyVolumeItemComparer orders rows by mount point.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using UI.Controls;
using UI.Forms;
using UI.Wizards;

using VPro.GaldaLia.WizardCreate;
using System.DirectoryServices;
using System.Reflection;

using System.Drawing.Design;

namespace VPro.GaldaLia
{
	public partial class WizPageCopySource : ClassicWizardPage
	{
		/// <summary>
		/// Next writes the chosen source volume ID into this job, and UpdateVolList reads that ID
		/// to preselect a row on the first fill.
		/// </summary>
		private VProObj.CopyJob      copyJob;
		private VProAuto.IProtectorAuto		protector;
		/// <summary>
		/// Supplies the volume list and disk-space figures; when it is null, RefreshPage returns at
		/// once.
		/// </summary>
		private VProConnection	m_vproConn;

		//Usage type of an EFI system volume
        public const string EFI_SYSTEM = "efi system";
	      #region UI Controls
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.Label lblVolumes;
		private System.Windows.Forms.ColumnHeader chSize;
		private System.Windows.Forms.ColumnHeader chUsedSpace;
		private UCtrlVolAllocationChart	volumeChart;
        private System.Windows.Forms.CheckBox m_chkShowHiddenDrives;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader m_chSectorSize;
        protected System.Windows.Forms.ListView lvVolumes;
        protected System.Windows.Forms.ImageList imageList;
        #endregion

            
        public WizPageCopySource (VProConnection vProConn, VProObj.CopyJob cpyJob)
		{
			InitializeComponent();

			//Store the CopyJob
			copyJob = cpyJob;
            
            //Store pointer to VProConnection 
            m_vproConn = vProConn;
            
            if (vProConn != null)
			{
				protector = vProConn.Protector;
			}
			else
			{
				protector = null;
			}

            // F5 is bound through a menu item on a strip that is added to the page but kept
            // invisible, so the shortcut reaches RefreshPage without showing a menu.
            miF5Handler.ShortcutKeys = Keys.F5;
            miF5Handler.Click += new EventHandler(miF5Handler_Click);
            menuHidden.Items.Add(miF5Handler);
            menuHidden.Visible = false;
            this.Controls.Add(menuHidden);

        }
        /// <summary>
        /// These are initialised at declaration, and C# runs field initialisers before the
        /// constructor body, so both exist when the constructor wires F5.
        /// </summary>
        private MenuStatusStrip menuHidden = new MenuStatusStrip();
        private ToolStripMenuItem miF5Handler = new ToolStripMenuItem();


        #region Message Handlers

        /// <summary>
        /// Replaces the designer placeholder texts, which start with '*', with string-table
        /// entries.
        /// </summary>
        public override void LocalizeText()
		{
			this.HeaderTitle			= StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");
			this.HeaderDescription		= StringTable.GetString("LABEL_COPYVOLUME_SOURCE_SUBTITLE");
			chName.Text					= StringTable.GetString("COL_VOLUMES_DRIVENAME");
			chSize.Text					= StringTable.GetString("COL_SIZE");
			chUsedSpace.Text			= StringTable.GetString("COL_VOLUMES_USEDSPACE");
			lblVolumes.Text				= StringTable.GetString("LABEL_COPYVOLUME_SOURCE_SOURCEVOLUME");
			volumeChart.TabStop = false;
            m_chkShowHiddenDrives.Text = StringTable.GetString("BUTTON_SHOW_HIDDEN_DRIVES");
            m_chSectorSize.Text = StringTable.GetString("COL_VOLUMES_SECTORSIZE");
            
        }

		/// <summary>
		/// Installs the mount-point comparer before filling the list, so rows added by
		/// UpdateVolList are placed in order as they arrive.
		/// </summary>
		public override void Activate()
		{
			//Align the Volume list
			this.lvVolumes.ListViewItemSorter = new CopyVolumeItemComparer(0, true);	
	
			//Update the Volume List
			this.UpdateVolList();

		}

        /// <summary>
        /// Returning false keeps the wizard on this page. The checks run in order: a selection must
        /// exist; then each selected volume is refused if it is exFAT, carries a nested SVHD tag,
        /// or is an EFI system volume. Only when all pass is the ID stored. Any exception is shown
        /// as ERR_UPDATING_SETTINGS and also returns false.
        /// </summary>
        public override bool Next()
        {

            try
            {
                if (lvVolumes.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(StringTable.GetString("ERR_VOLUME_REQUIRED"), base.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    lvVolumes.Focus();
                    return false;
                }

                // VolumeTagExclusive holds ';'-separated entries, and each entry's part before
                // "::" is its name. For example, "Nested Surface VHD Volumes::a;" yields that
                // entry plus an empty one; the empty one is skipped, and the first one's
                // uppercased name matches, so the copy is refused.
                char[] splitter = { ';' };
                //Selected Volumes for backup
                foreach (CopyVolumeItem item in lvVolumes.SelectedItems)
                {
                    VProObj.Volume v = item.Volume;
                    if (v.FileSystem.Equals("exFAT", StringComparison.CurrentCultureIgnoreCase))
                    {
                        AlertDialog.ShowError(base.WizParent.Text, StringTable.Format("MSG_CANNOT_COPY_EXFAT", v.DisplayName.Trim()));
                        return false;
                    }

                    //Checking for SVHD volumes option
                    if (v is VProObj.IVolume5 && (v as VProObj.IVolume5).VolumeTagExclusive != null)
                    {
                        string[] tags = (v as VProObj.IVolume5).VolumeTagExclusive.Split(splitter);
                        if (tags.Length > 0)
                        {
                            foreach (string tag in tags)
                            {
                                if (string.IsNullOrEmpty(tag) == false)
                                {
                                    string message = string.Empty;
                                    if (tag.Split(new string[] { "::" }, StringSplitOptions.None)[0].ToUpper() == "NESTED SURFACE VHD VOLUMES")
                                    {
                                        message = "TAG__NESTED_SVHD_MESSAGE";
                                        AlertDialog.ShowError(base.WizParent.Text, StringTable.Format(message, v.DisplayName));
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    if (v is VProObj.IVolume6 && (v as VProObj.IVolume6).UsageType.Equals(WizPageCopySource.EFI_SYSTEM, StringComparison.InvariantCultureIgnoreCase))
                    {
                        AlertDialog.ShowError(base.WizParent.Text, StringTable.GetString("ERR_VOLUME_TYPE_NOT_SUPPORTED"));
                        return false;
                    }
                }
                //Set corresponding Fileds in copyJob 
                copyJob.SourceVolumeID = ((CopyVolumeItem)lvVolumes.SelectedItems[0]).Volume.ID;
            }
            catch (Exception exp)
            {
                Result res = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, res, exp.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The wait cursor set here is not cleared in this method; UpdateVolList's finally block
        /// resets it to Default.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public void  RefreshPage()
        {
            if (m_vproConn == null)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            m_vproConn.RescanDisks();
		}
	#endregion	


	//*************************************************************************************
	//*** Private Functions


        private void lvVolumes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, the chart is reset to an empty, zero-size volume.
            if (lvVolumes.SelectedItems.Count == 0)
            {
				volumeChart.MountPoint     = "";
				volumeChart.VolumeSize     = 0;
				volumeChart.VolumeFreeSpace= 0;
			}
			else
			{
				VProObj.Volume v = ((CopyVolumeItem)lvVolumes.SelectedItems[0]).Volume;
                ulong freeSpace = 0;
                ulong volSize = 0;

                // GetDiskSpace returns size and free space through the out parameters; the chart
                // uses these, while the list columns use the Volume's own Size and FreeSpace.
                VProUtils.GetDiskSpace(m_vproConn, v, out freeSpace, out volSize);
				volumeChart.MountPoint     = v.MountPoint;
				volumeChart.VolumeSize     = volSize;
				volumeChart.VolumeFreeSpace= freeSpace;
			}

        }

	
		
		/// <summary>
		/// When the list gains focus with nothing selected, selecting the first row gives the
		/// keyboard a current row and also updates the chart through SelectedIndexChanged.
		/// </summary>
		private void lvVolumes_Enter(object sender, System.EventArgs e)
		{
			if(lvVolumes.Items.Count > 0 && lvVolumes.SelectedItems.Count == 0)
				lvVolumes.Items[0].Selected = true;
		}
//========================================================================================
		public void UpdateVolList()
		{
			
			// Called from another thread, it re-runs itself on the UI thread via Invoke, which
			// blocks until that run ends, and then returns.
			if (this.InvokeRequired)
			{
				//Update the volume list
				this.Invoke(new MethodInvoker(this.UpdateVolList), null);
				return;
			}

			// Reconciliation works like this: every existing row is first marked stale (Tag true).
			// Each listed volume clears its row's mark and refreshes its Volume, or is added
			// unmarked. Rows still marked are removed. Example: rows C and D, connection reports C
			// and E: C is updated, E is added, D is removed.
			try
			{
				//freeze any updating of the Volume List
				lvVolumes.BeginUpdate();

                //NSS-329 - restore selection from copy task
                bool initSelect = (this.lvVolumes.Items.Count == 0);

                //Get the array of volume
                object[] volArray = m_vproConn.Volumes;
				
                //For each item in the view, set the tag to true
				foreach (CopyVolumeItem lvi in this.lvVolumes.Items)
				{
					lvi.Tag = true;
				}

				//Find the list of volumes to add
				foreach (VProObj.Volume volume in volArray)
				{
					if (volume.Valid)
					{
						// Invalid volumes are never listed, and unmounted volumes appear only
						// while the hidden-drives box is checked.
						if (m_chkShowHiddenDrives.Checked == true || volume.Mounted == true)
						{
							//Find the corresponding item in the view
							bool addItem = true;
							foreach (CopyVolumeItem lvi in this.lvVolumes.Items)
							{
								//Match found
								if (lvi.Volume.ID == volume.ID)
								{
									lvi.Tag = false;
                                    lvi.Volume = volume;
									addItem = false;
									break;
								}
							}

							if (addItem == true)
							{
								//Make a new volume item
								CopyVolumeItem item = new CopyVolumeItem(volume);
								item.Tag = false;

								//Add to the view
								this.lvVolumes.Items.Add(item);

                                //Mark the item as selected
                                if (initSelect && volume.ID == copyJob.SourceVolumeID)
                                {
                                    item.Selected = true;
                                }
							}
						}
					}
				}
				//Remove any lingering items from the list
				foreach (CopyVolumeItem lvi in this.lvVolumes.Items)
				{															
					if ((bool)lvi.Tag == true)
					{
						//Remove from view
						this.lvVolumes.Items.Remove(lvi);
					}
				}

                //If there are selected items, make sure they are visible and have focus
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
            }
            catch (Exception exp)
			{
				//Show error dialog
				Result result = new Result("ERR_VOLUME_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, exp.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				// EndUpdate sits in finally so it always pairs with BeginUpdate, even after an
				// error.
				lvVolumes.EndUpdate();
				this.Cursor = Cursors.Default;
			}
			
		}
//========================================================================================
		private void OnVolumesChanged(IAsyncResult ar)
		{
			try
			{
				MethodInvoker refreshList      = (ar as System.Runtime.Remoting.Messaging.AsyncResult).AsyncDelegate as MethodInvoker;
				if (refreshList == null)
				{
					return;
				}
				refreshList.EndInvoke(ar);
				refreshList.BeginInvoke(new AsyncCallback(this.OnVolumesChanged), null);
				UpdateVolList();
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Toggling the box rebuilds the list, so unmounted volumes are added or dropped.
		/// </summary>
		private void ShowHiddenDrives_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateVolList();
		}


        #region Disposing

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on explicit disposal, not when called from a finaliser.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #endregion
        /// <summary>
        /// Designer layout: the list allows a single selection, keeps it highlighted without focus,
        /// and sorts ascending. The checkbox and list events are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageCopySource));
            this.lblVolumes = new System.Windows.Forms.Label();
            this.lvVolumes = new System.Windows.Forms.ListView();
            this.chName = new System.Windows.Forms.ColumnHeader();
            this.chSize = new System.Windows.Forms.ColumnHeader();
            this.chUsedSpace = new System.Windows.Forms.ColumnHeader();
            this.m_chSectorSize = new System.Windows.Forms.ColumnHeader();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.m_chkShowHiddenDrives = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.volumeChart = new UCtrlVolAllocationChart();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVolumes
            // 
            this.lblVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblVolumes.Location = new System.Drawing.Point(7, 7);
            this.lblVolumes.Name = "lblVolumes";
            this.lblVolumes.Size = new System.Drawing.Size(249, 21);
            this.lblVolumes.TabIndex = 0;
            this.lblVolumes.Text = "*Select drive:";
            this.lblVolumes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvVolumes
            // 
            this.lvVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lvVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chName,
            this.chSize,
            this.chUsedSpace,
            this.m_chSectorSize});
            this.lvVolumes.FullRowSelect = true;
            this.lvVolumes.GridLines = true;
            this.lvVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvVolumes.HideSelection = false;
            this.lvVolumes.Location = new System.Drawing.Point(7, 28);
            this.lvVolumes.MultiSelect = false;
            this.lvVolumes.Name = "lvVolumes";
            this.lvVolumes.Size = new System.Drawing.Size(469, 174);
            this.lvVolumes.SmallImageList = this.imageList;
            this.lvVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvVolumes.TabIndex = 2;
            this.lvVolumes.UseCompatibleStateImageBehavior = false;
            this.lvVolumes.View = System.Windows.Forms.View.Details;
            this.lvVolumes.SelectedIndexChanged += new System.EventHandler(this.lvVolumes_SelectedIndexChanged);
            this.lvVolumes.Enter += new System.EventHandler(this.lvVolumes_Enter);
            // 
            // chName
            // 
            this.chName.Text = "*Source Drive";
            this.chName.Width = 125;
            // 
            // chSize
            // 
            this.chSize.Text = "*Size";
            this.chSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chSize.Width = 75;
            // 
            // chUsedSpace
            // 
            this.chUsedSpace.Text = "*Used Space";
            this.chUsedSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chUsedSpace.Width = 75;
            // 
            // m_chSectorSize
            // 
            this.m_chSectorSize.Text = "*Sector Size";
            this.m_chSectorSize.Width = 87;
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
            // m_chkShowHiddenDrives
            // 
            this.m_chkShowHiddenDrives.AutoSize = true;
            this.m_chkShowHiddenDrives.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_chkShowHiddenDrives.Location = new System.Drawing.Point(94, 0);
            this.m_chkShowHiddenDrives.Name = "m_chkShowHiddenDrives";
            this.m_chkShowHiddenDrives.Size = new System.Drawing.Size(123, 21);
            this.m_chkShowHiddenDrives.TabIndex = 4;
            this.m_chkShowHiddenDrives.Text = "*Show hidden drives";
            this.m_chkShowHiddenDrives.UseVisualStyleBackColor = true;
            this.m_chkShowHiddenDrives.CheckedChanged += new System.EventHandler(this.ShowHiddenDrives_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_chkShowHiddenDrives);
            this.panel1.Location = new System.Drawing.Point(259, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 21);
            this.panel1.TabIndex = 5;
            // 
            // volumeChart
            // 
            this.volumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.volumeChart.Location = new System.Drawing.Point(7, 245);
            this.volumeChart.MountPoint = "*Drive New Volume (D:)";
            this.volumeChart.Name = "volumeChart";
            this.volumeChart.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.volumeChart.Size = new System.Drawing.Size(465, 92);
            this.volumeChart.TabIndex = 3;
            this.volumeChart.TabStop = false;
            this.volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.volumeChart.VolumeFreeSpace = ((ulong)(0));
            this.volumeChart.VolumeSize = ((ulong)(0));
            // 
            // WizPageCopySource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.volumeChart);
            this.Controls.Add(this.lvVolumes);
            this.Controls.Add(this.lblVolumes);
            this.HeaderDescription = "*Select the drives to include in the recovery points.";
            this.HeaderTitle = "*Drives";
            this.Name = "WizPageCopySource";
            this.Size = new System.Drawing.Size(490, 377);
            this.Load += new System.EventHandler(this.WizPageCopySource_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        private void miF5Handler_Click(object sender, EventArgs e)
        {
            RefreshPage();
        }

        /// <summary>
        /// The hidden drives are shown as the user last chose (the same setting the backup
        /// wizard's drive page reads); Activate then fills the list.
        /// </summary>
        private void WizPageCopySource_Load(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged when the value differs, which runs
            // UpdateVolList.
            m_chkShowHiddenDrives.Checked = VProUtils.GetShowHiddenFlag(ParentForm, false);
        }

    }
    /// <summary>
    /// A list row that wraps one Volume; both the constructor and the Volume setter rebuild its
    /// columns.
    /// </summary>
    class CopyVolumeItem : ListViewItem
    {
        public const int COLUMN_NAME = 0;
        public const int COLUMN_SIZE = 1;
        public const int COLUMN_USED = 2;
        public const int COLUMN_SECTORSIZE = 3;

        private VProObj.Volume m_Volume;
        public CopyVolumeItem(VProObj.Volume vol)
        {
            m_Volume = vol;
            ShowProperties();            
        }


        /// <summary>
        /// Volume Object cached for this list item
        /// </summary>        
        public VProObj.Volume Volume
        {
            get { return m_Volume; }
            set
            {
                m_Volume = value;
                ShowProperties();
            }
        }

        /// <summary>
        /// Sets the column properties of this volume item based on Volume as set above
        /// </summary>
        private void ShowProperties()
        {
            try
            {
                // The columns are rebuilt from scratch and inserted in column order, so each index
                // matches its COLUMN_ constant.
                this.SubItems.Clear();

                // Only the first segment is read, for the sector size; a volume with no segments
                // throws here, and the catch below reports it.
                VProObj.ISegment segment = (VProObj.ISegment)((object[])m_Volume.Segments)[0];

                this.SubItems.Insert(COLUMN_NAME, new ListViewSubItem(this, VProUtils.GetVolumeDisplayText(m_Volume)));

                this.SubItems.Insert(COLUMN_SIZE, new ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size)));
		//Calculate use space
				this.SubItems.Insert(COLUMN_USED, new ListViewSubItem(this, UIMainUtils.GetSizeString(Volume.Size - Volume.FreeSpace)));
                this.SubItems.Insert(COLUMN_SECTORSIZE, new ListViewSubItem(this, segment.SectorSize.ToString()));

                //Determine if this volume is valid for backup
                if (!m_Volume.Valid)
                {
					this.ImageIndex = 2;
				}
                else
                {
					this.ImageIndex = 0;
				}
            }
            catch (Exception exp)
            {
                Result res = new Result("ERR_VOLUME_PROPERTIES");
                // A row built in the constructor is not yet in a ListView, so the message falls
                // back to a zero owner handle.
                VProUtils.ShowErrorMessage(this.ListView != null ? this.ListView.Handle : IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), res, exp.Message, VProUtils.MessageFlags.Error);
            }
        }

    }




	/// <summary>
	/// Despite storing a column, ordering uses only the mount point; Ascending false reverses it.
	/// </summary>
	class CopyVolumeItemComparer: IComparer
	{
		public  int 			Column;
		public  bool			Ascending;

		public CopyVolumeItemComparer(int nColumn, bool bAscending)
		{
			Column		= nColumn;
			Ascending	= bAscending;
		}

		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			// A null argument sorts before any item.
			if (x == null)
				return -1;

			if (y == null)
				return 1;

			int result = 0;
			CopyVolumeItem item1 = x as CopyVolumeItem;
			CopyVolumeItem item2 = y as CopyVolumeItem;

			// Pairs that are not both CopyVolumeItem rows compare as equal.
			if (item1 != null && item2 != null)
			{
				try
				{
                    // Uses string.CompareTo, which is culture-sensitive; for example "C:\" against
                    // "D:\" is negative, and positive when descending. A null mount point on the
                    // first item throws, and the catch treats the pair as equal.
                    result = item1.Volume.MountPoint.CompareTo(item2.Volume.MountPoint);
					if (!Ascending)
					{
						result *= -1;
					}
				}
				catch (Exception exp)
				{
					result = 0;
				}
			}
			
			return result;
		}

		#endregion
	}
}
