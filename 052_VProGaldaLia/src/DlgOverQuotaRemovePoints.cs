/*
 * Shows the recovery point ranges stored at one backup location, pre-checks the oldest ones, and
 * deletes whichever rows the user leaves checked. On load, AddItemsToLists wraps each
 * ImageRangeItem in a list row. It then keeps asking GetOldestImageRangeItems for the oldest
 * unchecked range of each volume, checking those rows and subtracting their sizes, until used
 * space falls to a target. Delete runs DeleteTimes, which confirms, then unmounts and deletes
 * every checked range. If the automatic box is ticked, each job on the location is then switched
 * to over-quota auto cleanup and handed back to the protector. The check state of the rows drives
 * whether Delete is enabled.
 */
using System;
using UI.Forms;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VPro;
using VPro.GaldaLia;
using VProObj;
using UI.Controls;
using UI.Themes;


namespace VPro.GaldaLia
{
	/// <summary>
	/// Works in two modes chosen by the bCleanup constructor argument: over-quota mode aims to get
	/// below 80% of the quota, while cleanup mode pre-checks as much as the volume rules allow.
	/// </summary>
	public class DlgOverQuotaRemovePoints : UI.Forms.BaseDialog
	{
        /// <summary>
        /// Opens the dialog in over-quota mode.
        /// </summary>
        public DlgOverQuotaRemovePoints(VProConnection vProConn, BackupLocationItem blItem):this(vProConn,blItem,false)
		{
		}

        /// <summary>
        /// Builds the controls and sets one sort-direction flag per list column, each starting
        /// ascending. The other constructors chain here, so this runs before their bodies.
        /// </summary>
        public DlgOverQuotaRemovePoints()
        {
            InitializeComponent();
            LoadGraphics();
            LoadStrings();

            SortAscending = new bool[m_listView.Columns.Count];
            for(int i = 0;i < m_listView.Columns.Count; i++)
            {
                SortAscending[i] = true;
            }
        }

        /// <summary>
        /// Stores the connection and location, then writes the heading label. The list itself is
        /// filled later, in the Load handler.
        /// </summary>
        public DlgOverQuotaRemovePoints( VProConnection vProConn, BackupLocationItem blItem, bool bCleanup):this()
		{	
			m_Connection = vProConn;
			// With no connection the protector stays null; the Delete handler tries to fetch it
			// again before saving jobs.
			if(vProConn != null)
				m_Protector = m_Connection.Protector;

            m_blItem = blItem;
            m_bCleanup = bCleanup;
            m_cbAutomatic.BackColor = BaseDialog.ContentAreaBackgroundColor;

            try
            {
                string sVolumeName = "";
                // Falls back to the raw drive text when the location has no volume object or the
                // volume has no display name.
                if (m_blItem.Volume == null || m_blItem.Volume.DisplayName == null)
                {
                    sVolumeName = m_blItem.sDrive;
                }
                else
                {
                    sVolumeName = VProUtils.GetVolumeDisplayText(m_blItem.Volume);
                }
                // Over-quota mode names the exceeded threshold; cleanup mode only names the
                // storage location.
                if (!m_bCleanup)
                {
                    m_lThresholdExceeded.Text = Resources.StringTable.Format("UIM_MSG_THRESHOLD_FOR_EXCEEDED", sVolumeName);
                }
                else
                {
                    m_lThresholdExceeded.Text = Resources.StringTable.Format("UIM_LABEL_STORAGE_LOCATION_AT", sVolumeName);
                }
            }
            catch{}
		}

        public override void LocalizeText()
        {

        }

        /// <summary>
        /// Any failure while loading resources is swallowed, leaving the designer's placeholder
        /// texts in place.
        /// </summary>
        private void LoadStrings()
        {
            try
            {
                Text = Resources.StringTable.GetString("UIM_TITLE_POINT_STORAGE_LOCATION");
                m_RestorePoints.Text = Resources.StringTable.GetString("UIM_COL_IMAGE_RESTORE_POINTS");
                m_Range.Text = Resources.StringTable.GetString("UIM_COL_IMAGE_RANGE");
                m_Size.Text = Resources.StringTable.GetString("COL_SIZE");
                m_Contents.Text = Resources.StringTable.GetString("COL_DRIVES");
                m_Status.Text = Resources.StringTable.GetString("COL_STATUS");
                m_Location.Text = Resources.StringTable.GetString("COL_DESTINATION");
                m_lDescription.Text = Resources.StringTable.GetString("UIM_MSG_CLEANUP_DESCRIPTION");
                m_cbAutomatic.Text = Resources.StringTable.GetString("UIM_CB_AUTOMATIC_IN_FUTURE");
                m_DeleteButton.Text = Resources.StringTable.GetString("UIM_BUTTON_DELETE");
                m_MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

                // Runs after the button captions are set, so the layout works on the localized
                // texts.
                ButtonAligner oBtnAligner = new ButtonAligner();
                oBtnAligner.AddControl(m_DeleteButton);
                oBtnAligner.AddControl(m_MyCancelButton);
                oBtnAligner.Layout();
            }
            catch { }
        }

		private void LoadGraphics()
		{
            m_listView.SmallImageList = ImageService.PrimaryImageList16;
		}

        private void DlgOverQuotaRemovePoints_Load(object sender, System.EventArgs e)
        {
            AddItemsToLists();            
        }

        private void m_listView_ColumnClick( object sender, ColumnClickEventArgs e)
        {
            // Sorts with the column's current flag and then flips it, so each column toggles on
            // its own. For example, clicking column 2 sorts it ascending, clicking it again sorts
            // descending, and the other columns keep their own flags.
            m_listView.ListViewItemSorter = new ImageRangeItemComparer( e.Column, SortAscending[e.Column]);
            SortAscending[e.Column] = !SortAscending[e.Column];
        }


        private void m_DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Job settings are changed only after the checked ranges were deleted and the user
            // confirmed.
            if(DeleteTimes())
            {
                // The checkbox is only enabled when the location has jobs, but the count is
                // checked again here.
                if(m_cbAutomatic.Checked && m_blItem.alImageJobs.Count > 0 )//should be at least one job if the cb is enabled
                {
                    //enable cleanup for all jobs on this vol
                    foreach(ImageJob job in m_blItem.alImageJobs)
                    {

                        try
                        {
                            // Only jobs that expose IImageJob2 get their quota settings changed.
                            IImageJob2 jobWriteable = job as IImageJob2;
                            if (jobWriteable != null)
                            {
                                //get all replicas
                                object[] oReplicas = (object[])job.Volumes;
                                if (oReplicas != null)
                                {
                                    foreach (string replica in oReplicas)
                                    {
                                        // Marks every replica location of the job as supporting a
                                        // size quota before the job-level flags are switched.
                                        job.get_Location(replica).SupportsSizeQuota = true;

                                    }
                                }

                                jobWriteable.NotifyOverSizeQuota = false;
                                jobWriteable.OverSizeQuotaAutoCleanup = true;
                            }
                            // Locked or managed jobs are skipped and not passed to the protector.
                            if (VProUtils.IsJobLockedOrManaged(this, Text, m_Connection, jobWriteable))
                            {
                                continue;
                            }
                            if (m_Protector == null)
                            {
                                m_Protector = m_Connection.Protector;
                            }
                            if (m_Protector != null)
                            {
                                // A failure here is reported as a properties save error.
                                m_Protector.AddImageJob(jobWriteable);                                
                            }
                        }
                        catch(UnauthorizedAccessException unAuthEx)
                        {
                            Result objResult = new Result("ERR_MSG_NO_PERMISSIONS");
                            VProUtils.ShowErrorMessage(this.Handle, Text, objResult, unAuthEx.Message, VProUtils.MessageFlags.Error);
                            // Returns with the dialog still open and later jobs untouched,
                            // although the ranges have already been deleted.
                            return;
                        } 
                        catch(Exception ex)
                        {
                            Result objResult = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                            VProUtils.ShowErrorMessage(this.Handle, Text, objResult, ex.Message, VProUtils.MessageFlags.Error);
                            return;
                        }
                    }               
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }


        private void m_MyCancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }


        // ListView keyboard selection also updates Delete button state
        private void m_listView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Lets the whole row act as its checkbox: selecting a row toggles its check, then
            // clearing the selection allows the same row to be selected and toggled again.
            if(m_listView.SelectedItems.Count>0)
            {
                // toggle based on current checked state 
                m_listView.SelectedItems[0].Checked = !m_listView.SelectedItems[0].Checked;
                // deselect selected row 
                foreach (LvImageRangeItem item in m_listView.SelectedItems)
                {
                    item.Selected = false;
                }
            }
        }

        // Note that this will get called twice if you select the item, this is by design, 
        //since our checkable treat area is really the whole item
        private void m_listView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Also called directly with null arguments from AddItemsToLists, so it reads only the
            // list's state and never the event arguments.
            try
            {
                if (m_listView.Items.Count == 0 || m_listView.CheckedItems.Count == 0)
                {
                    m_DeleteButton.Enabled = false;
                }
                else
                {
                    m_DeleteButton.Enabled = true;
                }
            }
            catch (Exception) { }
        }

        

        public void AddItemsToLists()
        {
            // Suspends repainting while rows are added and checked. The finally block ends the
            // update even if a cast or lookup throws.
            m_listView.BeginUpdate();
            m_listView.Items.Clear();
            try
            {
                if (m_blItem != null)
                {
                    //get all the image sets on the disk in an array
                    ArrayList alImageRangeItems = m_blItem.alImageRangeItems;
                    ArrayList alLvImageRangeItems = new ArrayList();

                    if (alImageRangeItems != null)
                    {	
                        if ( alImageRangeItems.Count > 0)
                        {
                            foreach(Object objItem in alImageRangeItems)
                            {
                                // Each element of alImageRangeItems must be an ImageRangeItem, or
                                // the cast throws.
                                LvImageRangeItem irLVItem = new LvImageRangeItem((ImageRangeItem)objItem);
                                m_listView.Items.Add(irLVItem);
                                alLvImageRangeItems.Add(irLVItem);
                            }

                            //get the size of backups on disk	
                            ulong ulSpaceUsed = m_blItem.uSizeOfBackups;

                            //calc the remaining free space that is requried
                            ulong ulSpaceFree = 0;
                            if (!m_bCleanup)
                            {
                                // Target is 80% of the quota. For example, uSizeQuotaMB 1000 gives
                                // 800 × MB_SIZE. Decimal arithmetic is used, and the cast to ulong
                                // drops any fraction.
                                ulSpaceFree = (ulong)(0.8m * (decimal)m_blItem.uSizeQuotaMB * UIMainUtils.MB_SIZE);
                            }
                            else
                            { 
                                // A target of zero keeps the loop running until no volume has two
                                // unchecked ranges left.
                                ulSpaceFree = 0; // clean up, get rid of everything we can, except all recovery points
                            }

                            ArrayList oOldestImageRangeItems = null;

                            // Auto cleanup can only be turned on when there are jobs to update.
                            if (m_blItem.alImageJobs.Count == 0)
                            {
                                m_cbAutomatic.Enabled = false;
                            }
                            else
                            {
                                m_cbAutomatic.Enabled = true;
                            }
                            if (m_bCleanup)
                            {
                                m_cbAutomatic.Visible = false;
                            }
                            object[] oaVolumes = m_Connection.Volumes;
                            // Each pass checks at most one range per volume. For example, with
                            // 1200 used and a target of 800, a pass checking ranges of 300 and 200
                            // leaves 700 and ends the loop. The loop also stops when no volume
                            // yields a candidate.
                            while (ulSpaceUsed > ulSpaceFree)
                            {
                                // Rows checked in the previous pass are skipped by the lookup,
                                // which is what moves each pass on to the next-oldest ranges.
                                oOldestImageRangeItems = GetOldestImageRangeItems(oaVolumes, alLvImageRangeItems);

                                if (oOldestImageRangeItems == null)
                                    break;

                                if (oOldestImageRangeItems.Count == 0)
                                    break;

                                foreach(LvImageRangeItem item in oOldestImageRangeItems)
                                {
                                    item.Checked= true;
                                    ulSpaceUsed -= item.ImageRangeItem.uSize;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                m_listView.EndUpdate();                    
            }
            // Sets the Delete button state once the list is final, including when nothing was
            // pre-checked and no ItemChecked event fired.
            m_listView_ItemChecked(null, null);
        }

        /// <summary>
        /// Gathers one candidate per volume in oaVolumes. A range spanning several volumes may be
        /// the oldest for more than one of them, and the Contains check keeps it from being added,
        /// and its size subtracted, twice.
        /// </summary>
        public ArrayList GetOldestImageRangeItems( object[] oaVolumes, ArrayList alImageRangeItems)
        {
            ArrayList oldestItems = new ArrayList();
            foreach(VProObj.Volume vol in oaVolumes)
            {
                LvImageRangeItem oldestItem = GetOldestImageRangeItemForVolume(vol, alImageRangeItems);
                if(oldestItem != null && !oldestItems.Contains(oldestItem))
                {
                    oldestItems.Add(oldestItem);
                }
            }
            return oldestItems;
        }

        /// <summary>
        /// Considers only unchecked rows whose range includes vol, matched by volume ID.
        /// </summary>
        public LvImageRangeItem GetOldestImageRangeItemForVolume(VProObj.Volume vol, ArrayList alImageRangeItems)
        {
            ArrayList itemsForThisVolume = new ArrayList();

            foreach(LvImageRangeItem item in alImageRangeItems)
            {
                if(!item.Checked)
                {
                    foreach(VProObj.Volume volForThisImage in item.ImageRangeItem.Volumes)
                    {
                        if(volForThisImage.ID== vol.ID)
                        {
                            itemsForThisVolume.Add(item);
                        }
                    }
                }
            }

            //image ranges were marked for deletion, but we cannot mark ImageJobOne's range for deletion
            if(itemsForThisVolume.Count <2)
            {
                // With fewer than two candidates nothing is offered, so the newest unchecked range
                // of each volume is never pre-checked.
                return null;
            }

            LvImageRangeItem oldestItem = null;
            foreach(LvImageRangeItem item in itemsForThisVolume)
            {
                // Picks the earliest RangeEnd; on a tie the first item found is kept.
                if(oldestItem == null || item.ImageRangeItem.RangeEnd <  oldestItem.ImageRangeItem.RangeEnd)
                {
                    oldestItem = item;
                }
            }
            return oldestItem;
        }

        /// <summary>
        /// Returns true only when at least one row was checked, every confirmation was answered
        /// Yes, and every checked range was unmounted and deleted without an exception.
        /// </summary>
        private bool DeleteTimes()
        {
            //check that tehre are checked items.  If zero, let the user know
            if (m_listView.CheckedItems.Count == 0)
            {
                UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("ERR_UIM_MSG_YOU_MUST_CHECK_TIME"),
                    Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Reports the empty selection here, because the Delete button can still be reached
                // while it is disabled, for example as the AcceptButton.
                return false;
            }
            //if the entire list is checked confirm that the user wants to delete the entire list
            if (m_listView.CheckedItems.Count == m_listView.Items.Count && UI.Forms.AlertDialog.Show(this,
                Resources.StringTable.GetString("UIM_MSG_CONFIRM_DELETE_ALL"), Resources.StringTable.GetString("UIM_TITLE_REMOVE_SETS"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                == DialogResult.No)
            {
                // When every row is checked, the user must confirm twice: once for deleting
                // everything and again for the general confirmation.
                return false;
            }
            //ALL other cases, just confirm delete times
            if (UI.Forms.AlertDialog.Show(this,
                 Resources.StringTable.GetString("UIM_MSG_CONFIRM_DELETE_TIMES"), Resources.StringTable.GetString("UIM_TITLE_REMOVE_SETS"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                == DialogResult.No)
            {
                return false;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (LvImageRangeItem item in m_listView.CheckedItems)
                {
                    // Each range is unmounted before it is deleted. An exception stops the loop,
                    // leaving earlier ranges deleted and later ones intact.
                    item.ImageRangeItem.UnMount();
                    item.ImageRangeItem.Delete();
                }
                // The wait cursor is reset on the success path and in each catch.
                this.Cursor = Cursors.Default;
                UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("UIM_MSG_SELECTED_TIMES_DELETED"),
                    Resources.StringTable.GetString("UIM_TITLE_REMOVE_SETS"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (UnauthorizedAccessException unAuthEx)
            {
                Result objResult = new Result("ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, Text, objResult, unAuthEx.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }
            catch (Exception ex)
            {
                Result objResult = new Result("ERR_REMOVING_TIMES");
                VProUtils.ShowErrorMessage(this.Handle, Text, objResult, ex.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }
            return true;
        }


		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Lays out the controls and wires the Load, list, and button events. The Cancel button
		/// also carries DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgOverQuotaRemovePoints));
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_lThresholdExceeded = new System.Windows.Forms.Label();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_cbAutomatic = new System.Windows.Forms.CheckBox();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_RestorePoints = new System.Windows.Forms.ColumnHeader();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_Size = new System.Windows.Forms.ColumnHeader();
            this.m_Status = new System.Windows.Forms.ColumnHeader();
            this.m_DeleteButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_DeleteButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 256);
            this.BaseButtonBar.Size = new System.Drawing.Size(769, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_lThresholdExceeded);
            this.ContentArea.Controls.Add(this.m_cbAutomatic);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(769, 256);
            // 
            // m_Location
            // 
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 141;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(7, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(49, 42);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(704, 49);
            this.m_lDescription.TabIndex = 9;
            this.m_lDescription.Text = resources.GetString("m_lDescription.Text");
            // 
            // m_lThresholdExceeded
            // 
            this.m_lThresholdExceeded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lThresholdExceeded.BackColor = System.Drawing.Color.Transparent;
            this.m_lThresholdExceeded.Location = new System.Drawing.Point(49, 14);
            this.m_lThresholdExceeded.Name = "m_lThresholdExceeded";
            this.m_lThresholdExceeded.Size = new System.Drawing.Size(704, 16);
            this.m_lThresholdExceeded.TabIndex = 8;
            this.m_lThresholdExceeded.Text = "*Your recovery point storage threshold for drive {0} has been exceeded.";
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Drives";
            this.m_Contents.Width = 147;
            // 
            // m_cbAutomatic
            // 
            this.m_cbAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cbAutomatic.BackColor = System.Drawing.Color.White;
            this.m_cbAutomatic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_cbAutomatic.Location = new System.Drawing.Point(8, 229);
            this.m_cbAutomatic.Name = "m_cbAutomatic";
            this.m_cbAutomatic.Size = new System.Drawing.Size(755, 24);
            this.m_cbAutomatic.TabIndex = 11;
            this.m_cbAutomatic.Text = "*Automatically optimize without prompting me";
            this.m_cbAutomatic.UseVisualStyleBackColor = false;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_RestorePoints,
            this.m_Range,
            this.m_Size,
            this.m_Contents,
            this.m_Status,
            this.m_Location});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(8, 96);
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(753, 129);
            this.m_listView.TabIndex = 10;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_listView_ItemChecked);
            this.m_listView.SelectedIndexChanged += new System.EventHandler(this.m_listView_SelectedIndexChanged);
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_RestorePoints
            // 
            this.m_RestorePoints.Text = "*Recovery Points";
            this.m_RestorePoints.Width = 130;
            // 
            // m_Range
            // 
            this.m_Range.Text = "*Range";
            this.m_Range.Width = 146;
            // 
            // m_Size
            // 
            this.m_Size.Text = "*Size";
            this.m_Size.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Size.Width = 58;
            // 
            // m_Status
            // 
            this.m_Status.Text = "*Status";
            this.m_Status.Width = 100;
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_DeleteButton, true);
            this.m_DeleteButton.AutoSize = true;
            this.m_DeleteButton.Location = new System.Drawing.Point(606, 10);
            this.m_DeleteButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(75, 24);
            this.m_DeleteButton.TabIndex = 0;
            this.m_DeleteButton.Text = "*Delete";
            this.m_DeleteButton.UseVisualStyleBackColor = false;
            this.m_DeleteButton.Click += new System.EventHandler(this.m_DeleteButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(686, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgOverQuotaRemovePoints
            // 
            this.AcceptButton = this.m_DeleteButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(769, 296);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(777, 250);
            this.Name = "DlgOverQuotaRemovePoints";
            this.Text = "*Recovery Point Storage Location";
            this.Load += new System.EventHandler(this.DlgOverQuotaRemovePoints_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code


		#region Data Members

        /// <summary>
        /// True in cleanup mode: the target becomes zero, the heading changes, and the automatic
        /// checkbox is hidden.
        /// </summary>
        private bool m_bCleanup;
		private VProConnection m_Connection;
		/// <summary>
		/// Receives the modified jobs; taken from the connection and fetched again if it is still
		/// null when jobs are saved.
		/// </summary>
		private VProAuto.IProtectorAuto m_Protector;

        /// <summary>
        /// Source of the ranges, the used size, the quota, and the jobs shown and changed by this
        /// dialog.
        /// </summary>
        private BackupLocationItem m_blItem;

		/// <summary>
		/// Indexed by column number, and sized from the column count in the constructor.
		/// </summary>
		private bool[] SortAscending=null;// true/false if alpha sort descending or ascending

		private System.ComponentModel.IContainer components;
        private Label m_lDescription;
        private Label m_lThresholdExceeded;
        private CheckBox m_cbAutomatic;
        private ListView m_listView;
        private ColumnHeader m_RestorePoints;
        private ColumnHeader m_Range;
        private ColumnHeader m_Size;
        private ColumnHeader m_Contents;
        private ColumnHeader m_Location;
        private PictureBox pictureBox1;
        private SymButton m_DeleteButton;
        private SymButton m_MyCancelButton;
        private ColumnHeader m_Status;



		#endregion Data Members
		
	}
}
