/*
 * Wizard page that lists the connection's volumes, lets the user pick the ones an image job backs
 * up, and writes the chosen volume IDs into the job when the user moves on. UpdateVolList rebuilds
 * the list by marking and sweeping list items. It is driven from Activate, the show-hidden
 * checkbox, the F5 refresh path and the connection's VolumesChanged event; the load handler
 * subscribes to that event and wizVolumePage_OnClosing removes the subscription. Selecting items
 * sums their sizes into the allocation chart and enables Next. Next runs a fixed chain of checks
 * and stops at the first refusal before saving the selection. Related volumes found through shared
 * inclusive tags reach WizPageVolumeRelationships through its static lists and decide whether that
 * page is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using UI.Wizards;
using System.Security.Permissions;
using System.Text;
using VPro.GaldaLia.WizardCreate;

namespace VPro.GaldaLia
{
    public class WizPageVolume : UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// Starts true and is cleared only at the end of wizVolumePage_Load, so the checkbox
        /// handler does not rebuild the list while the load handler is still setting the checkbox
        /// from the stored flag.
        /// </summary>
        protected bool m_bLoading = true;
        public const uint DELL_PARTITION_TYPE = (0xde);
        /// <summary>
        /// Sibling wizard pages; Next walks this array to switch the volume relationships page on
        /// or off, so it must be assigned before Next runs.
        /// </summary>
        protected UI.Forms.RandomAccessOrWizardBasePage[] m_WizPages;
        /// <summary>
        /// The job whose Volumes array is read to preselect items and overwritten by Next; Activate
        /// swaps it when the container's current job changes.
        /// </summary>
        protected VProObj.ImageJob m_ImageJob;
        protected VProAuto.IProtectorAuto m_Protector;
        protected IImgJobContainer m_ImageJobContainer;
        protected VProConnection m_Connection;
		/// <summary>
		/// Kept so the same delegate instance that was added to VolumesChanged can later be
		/// removed, since removal needs the instance that was added.
		/// </summary>
		private VProConnection.VolumesChangedDelegate VolumesChangedDel;
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label m_labelVolumes;
        protected System.Windows.Forms.ColumnHeader m_colName;
        protected System.Windows.Forms.ColumnHeader m_colSize;
        protected System.Windows.Forms.ColumnHeader m_colUsedSpace;
        protected System.Windows.Forms.ColumnHeader m_colLastImage;
        protected System.Windows.Forms.ListView m_listItems;
        protected UCtrlVolAllocationChart m_volumeChart;
        private Panel panel1;
        private CheckBox m_chkShowHiddenDrives;
        private MnemonicLinkLabel m_llExchangeServer;
        private Label m_lFileSystem;
        private GroupBox m_gbxDriveDetails;
        private AutoFitLabel m_lVolumeInfo;
        /// <summary>
        /// Never shown; it exists only to host the F5 shortcut item built in the constructor.
        /// </summary>
        private UI.Controls.MenuStatusStrip menuHidden = new UI.Controls.MenuStatusStrip();
        private MnemonicLinkLabel m_llHyperV;
        ToolStripMenuItem miF5Handler;

        /// <summary>
        /// Leaves every control unset; InitializeComponent runs only in the three-argument
        /// constructor below.
        /// </summary>
        public WizPageVolume()
        {
        }

        [Description("The wizard pages to show.")]
        [Category("Wizard")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
        {
            set
            {
                // Write-only; the page never reads the pages back except through m_WizPages in
                // Next.
                m_WizPages = value;
            }
        }
        /// <summary>
        /// The connection supplies both the volume list and the protector used to look up tracking
        /// jobs, so it must be non-null here because its Protector is read immediately.
        /// </summary>
        public WizPageVolume(IImgJobContainer imgJobContainer,
            VProConnection connection,
            VProObj.ImageJob ij)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_ImageJob = ij;
            m_Connection = connection;
            m_Protector = connection.Protector;
            m_ImageJobContainer = imgJobContainer;

            // The chart is display-only, so tabbing skips it and moves between the list and the
            // checkbox.
            this.m_volumeChart.TabStop = false;

            // F5 refreshes the page through this item's shortcut key, which lets the user rescan
            // without clicking.
            this.miF5Handler = new ToolStripMenuItem();
            this.miF5Handler.ShortcutKeys = Keys.F5;
            this.miF5Handler.Click += new EventHandler(miF5Handler_Click);
            this.menuHidden.Items.Add(miF5Handler);
            menuHidden.Visible = false;
            this.Controls.Add(menuHidden);
        }

        public override void LocalizeText()
        {
            // Replaces the designer's placeholder texts, marked with a leading asterisk, with
            // string table entries.
            HeaderTitle = Resources.StringTable.GetString("COL_DRIVES");
            HeaderDescription = Resources.StringTable.GetString("LABEL_CREATEIMAGE_VOLUME_SUBTITLE");

            m_labelVolumes.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_VOLUME_VOLUMESTOBACKUP");
            m_colName.Text = Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_colLastImage.Text = Resources.StringTable.GetString("COL_CREATEIMAGE_VOLUME_LASTIMAGE");
            m_colSize.Text = Resources.StringTable.GetString("COL_SIZE");
            m_colUsedSpace.Text = Resources.StringTable.GetString("COL_VOLUMES_USEDSPACE");
            m_chkShowHiddenDrives.Text = Resources.StringTable.GetString("BUTTON_SHOW_HIDDEN_DRIVES");

            m_llExchangeServer.Text = Resources.StringTable.GetString("LINK_TELL_ME_MORE_EXCHANGE");
            // The drive label starts with an empty mount point and the file system reads as
            // unknown until lvVolumes_SelectedIndexChanged fills in the selection.
            m_lVolumeInfo.Text = Resources.StringTable.Format("LABEL_VOLUMEPROPERTY_VOLUME", "");
            m_lFileSystem.Text = Resources.StringTable.Format("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", Resources.StringTable.GetString("MSG_UNKNOWN"));
            m_llHyperV.Text = Resources.StringTable.GetString("LINK_BACKING_UP_HYPERV_SERVER");
        }

        private void wizVolumePage_Load(object sender, System.EventArgs e)
        {
            // Read before m_bLoading is cleared, so on the first load this assignment does not
            // trigger a list rebuild through ShowHiddenDrives_CheckedChanged.
            m_chkShowHiddenDrives.Checked = VProUtils.GetShowHiddenFlag(ParentForm, false);
            m_listItems.SmallImageList = ImageService.PrimaryImageList16;
            // The columns are re-inserted at the positions named by VolumeItem.ColumnIndex so that
            // each VolumeItem's sub-items line up with the right header whatever order the
            // designer used.
            m_listItems.Columns.Clear();
            m_listItems.Columns.Insert((int)VolumeItem.ColumnIndex.NAME_COL, m_colName);
            m_listItems.Columns.Insert((int)VolumeItem.ColumnIndex.SIZE_COL, m_colSize);
            m_listItems.Columns.Insert((int)VolumeItem.ColumnIndex.USED_SPACE_COL, m_colUsedSpace);
            m_listItems.Columns.Insert((int)VolumeItem.ColumnIndex.LAST_IMAGE_COL, m_colLastImage);

            // Clears the chart so nothing from an earlier job stays on screen until a selection is
            // made.
            m_volumeChart.MountPoint = "";
            m_volumeChart.VolumeSize = 0;
            m_volumeChart.VolumeFreeSpace = 0;

            m_listItems.Items.Clear();

			if( m_Connection != null )
			{
				// A reload first removes the handler an earlier load added.
				wizVolumePage_OnClosing();
				VolumesChangedDel = new VProConnection.VolumesChangedDelegate( OnVolumesChanged );
				m_Connection.VolumesChanged += VolumesChangedDel;
			}

            m_bLoading = false;
        }

        /// <summary>
        /// Public so the owner can detach the VolumesChanged handler when the page is closed; it
        /// does nothing if the load handler never subscribed.
        /// </summary>
        public void wizVolumePage_OnClosing()
        {
			if( VolumesChangedDel != null )
			{
				m_Connection.VolumesChanged -= VolumesChangedDel;
            }
        }

        /// <summary>
        /// Called each time the page becomes current, so it resyncs with the container's job, may
        /// widen the list to hidden drives, and then rebuilds the list.
        /// </summary>
        public override void Activate()
        {
            ((ClassicWizard)WizParent).UndoSkipPage("WizPageVolumeRelationships");

            // A different job means the list and its preselection belong to the old job, so the
            // page runs its load steps again and the list is emptied before UpdateVolList refills
            // it.
            if (m_ImageJobContainer.GetCurrentJob() != m_ImageJob)
            {
                m_ImageJob = m_ImageJobContainer.GetCurrentJob();
                wizVolumePage_Load(null, null);
            }

            //Check=Show styles were copied from the Image page if available.  Otherwise we will
            //check if there are any additional volumes to show that were not listed.
            if (  !m_chkShowHiddenDrives.Checked )
            {
                // Any failure while reading job or volume data leaves the checkbox as it is; the
                // list is still rebuilt below.
                try
                {
                    Object[] jobVolumeIds = (Object[])m_ImageJob.Volumes;
                    if (jobVolumeIds != null)
                    {
                        // If a volume of the job is not mounted, turn on "Show Hidden"
                        // so that it shows up in the list.
                        Object[] allVolumes = m_Connection.Volumes;
                        if (allVolumes != null)
                        {
                            bool bShow = false;
                            // Stops at the first job volume that exists but is unmounted; for
                            // example, a job holding the IDs of C: and a hidden recovery volume
                            // turns the checkbox on because the recovery volume is not mounted.
                            foreach (VProObj.IVolume4 v in allVolumes)
                            {
                                foreach (String s in jobVolumeIds)
                                {
                                    if (v.IsID(s) && !v.Mounted)
                                    {
                                        bShow = true;
                                        break;
                                    }
                                }
                                if (bShow)
                                    break;
                            }
                            // Turning the checkbox on here also fires
                            // ShowHiddenDrives_CheckedChanged, which rebuilds the list once before
                            // the rebuild below.
                            if (bShow)
                                m_chkShowHiddenDrives.Checked = true;
                        }
                    }
                }
                catch
                {
                    ;
                }
            }

            // Assigning a new sorter makes the list view sort its items by mount point path in
            // ascending order.
            m_listItems.ListViewItemSorter = new VolumeItemComparer((int)VolumeItem.ColumnIndex.MOUNT_POINT_PATH_COL, true);
            UpdateVolList();
        }


        /// <summary>
        /// Returns false to keep the wizard on this page. Each check shows its own message, so a
        /// refusal needs no further reporting here; an unexpected exception is reported as a
        /// settings update error.
        /// </summary>
        public override bool Next()
        {
            try
            {
                // Selected CSV-type volumes are handed to a dialog that excludes them, and the
                // page stays so the user sees the changed selection.
                if (CheckForCsv())
                    return false;

                // Checks If There Are Any VolumeRelationships To Show In The Wizard Page.
                bool bVolRelationshipCheck = CheckForVolumeRelationships();

                // Show the page if there are any VolumeRelationships or if the user
                // has navigated back from the Wizard page to make any volume changes to Primary and Related Volumes.
                foreach (RandomAccessOrWizardBasePage page in m_WizPages)
                {
                    // Only pages of type WizPageVolumeRelationships are affected; for all other
                    // pages ShowPage is left unchanged.
                    if (page as WizPageVolumeRelationships != null)
					{
                        page.ShowPage = bVolRelationshipCheck;
					}
                }

                // This check comes after the relationship scan, so with nothing selected that scan
                // finds no related volumes and the relationships page is hidden.
                if (m_listItems.SelectedItems.Count == 0)
                {
                    AlertDialog.Show(Resources.StringTable.GetString("ERR_VOLUME_REQUIRED"),
                        ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    m_listItems.Focus();
                    return false;
                }

                // Refuses exFAT volumes and tagged volumes that must not be backed up alone or
                // together.
                if (CheckFor_VolumesToExcludeFromJob())
                {
                    return false;
                }

                // check to make sure each volume isn't part of another job
                // in the incremental case
                foreach (VolumeItem item in m_listItems.SelectedItems)
                {
                    string trackingJob = item.Volume.TrackingJob;
                    // Only jobs with incremental support care about tracking. A volume whose
                    // tracking job is null, empty or this job's own ID passes; any other ID means
                    // another job already tracks it.
                    if (m_ImageJob.IncrementalSupport &&
                        trackingJob != null &&
                        trackingJob != "" &&
                        trackingJob != m_ImageJob.ID)
                    {
                        string jobName = trackingJob;
                        // If the tracking job cannot be fetched, the volume is still refused and
                        // reported by the job's ID.
                        try
                        {
                            jobName = ((VProObj.ImageJob)m_Protector.get_ImageJob(trackingJob)).DisplayName;
                        }
                        catch (Exception)
                        {
                        }
                        AlertDialog.Show(Resources.StringTable.Format("ERR_VOLUME_ALREADY_TRACKED",
                            VProUtils.GetVolumeDisplayText(item.Volume), jobName),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }


                // Encrypted (locked) volumes selected for backup
                // cannot be backed up
                try
                {
                    bool bIsLocked = false;
                    foreach (VolumeItem item in m_listItems.SelectedItems)
                    {
                        // Looks up a fresh volume object by ID from the connection rather than the
                        // list item's copy, so the encryption flag reflects the connection's
                        // current data.
                        VProObj.IVolume3 iVol = (VProObj.IVolume3)m_Connection.GetVolume(item.Volume.ID);
                        if (iVol != null && iVol.FileSystemEncrypted)
                        {
                            bIsLocked = true;
                            break;
                        }
                    }
                    if (bIsLocked)
                    {
                        string sID = Resources.StringTable.GetString("ERR_CANNOT_BACKUP_LOCKED_VOLUME");
                        UI.Forms.AlertDialog.Show(this, sID,
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                catch ( Exception )
                { ;  }

                // We have to save volumes since that is what the "Customize" style page
                // looks at to determine what is selected.  All other pages list all volumes.
                int i = 0;
                // The array is sized from the selection and filled in selection order, so two
                // selected drives give a two-element array of their IDs.
                object[] oVols = new object[m_listItems.SelectedItems.Count];
                foreach (VolumeItem item in m_listItems.SelectedItems)
                {
                    oVols[i++] = item.Volume.ID;
                }
                m_ImageJob.Volumes = oVols;

                // Fills in a default name only when none is set; lvVolumes_SelectedIndexChanged
                // blanks a name that still equals the default, so the default tracks the final
                // selection.
                if (m_ImageJob.DisplayName == null || m_ImageJob.DisplayName.Length == 0)
                {
                    m_ImageJob.DisplayName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, m_ImageJob);
                }
            }
            catch (Exception ex)
            {
                Result rr = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text,
                    rr, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refreshes the volume list, removing any missing items, etc.
        /// Public Only For WizPageVMWare() Override Refresh Link Which Is Not Allowed On This Page.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand)]
        public void RefreshPage()
        {
            // Without a connection the refresh does nothing. The wait cursor set here stays until
            // UpdateVolList's finally block resets it.
            if (m_Connection != null)
            {
                Cursor = Cursors.WaitCursor;
                m_Connection.RescanDisks();
            }
        }

        /// <summary>
        /// Keeps the Next button and the details group in step with the selection; an empty
        /// selection resets the chart and disables Next.
        /// </summary>
        private void lvVolumes_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_listItems.SelectedItems.Count == 0)
            {
                m_volumeChart.MountPoint = "";
                m_volumeChart.VolumeSize = 0;
                m_volumeChart.VolumeFreeSpace = 0;
                EnableNextButton(false);
                return;
            }

            EnableNextButton(true);

            try
            {
                // A scratch volume object used only to add up the selected volumes' figures for
                // display.
                VProObj.Volume vol = new VProObj.VolumeClass();
                UInt64 freeSpace = 0;
                UInt64 totalSpace = 0;
                // The first selected volume seeds the totals; the loop from index 1 adds the rest.
                VProObj.Volume firstVol = ((VolumeItem)m_listItems.SelectedItems[0]).Volume;
                VProUtils.GetDiskSpace(m_Connection, firstVol, out freeSpace, out totalSpace);
                vol.Size = totalSpace;
                vol.FreeSpace = freeSpace;
                vol.MountPoint = firstVol.MountPoint;
                vol.FileSystem = firstVol.FileSystem;
                vol.FileSystemId = firstVol.FileSystemId;
                string strFileSystem = firstVol.FileSystem;


                // For example, C: with 100 GB total and 40 GB free plus D: with 50 GB total and 10
                // GB free gives size 150 GB, free 50 GB and mount points "C:\, D:\".
                for (int i = 1; i < m_listItems.SelectedItems.Count; i++)
                {
                    VProObj.Volume curVol = ((VolumeItem)m_listItems.SelectedItems[i]).Volume;
                    VProUtils.GetDiskSpace(m_Connection, curVol, out freeSpace, out totalSpace);
                    vol.Size += totalSpace;
                    vol.FreeSpace += freeSpace;
                    vol.MountPoint += ", " + curVol.MountPoint;
                    // Each volume is compared with the first volume's file system; one mismatch,
                    // such as NTFS then FAT32, switches the label to the multiple-file-system text
                    // and it stays that way.
                    if (vol.FileSystem != curVol.FileSystem)
                        strFileSystem = Resources.StringTable.GetString("FILE_SYSTEM_MULTIPLE");
                }

                m_volumeChart.MountPoint = vol.MountPoint;
                m_volumeChart.VolumeSize = vol.Size;
                m_volumeChart.VolumeFreeSpace = vol.FreeSpace;
                m_lVolumeInfo.Text = Resources.StringTable.Format("LABEL_VOLUMEPROPERTY_VOLUME", vol.MountPoint);
                m_lFileSystem.Text = Resources.StringTable.Format("UIM_LABEL_VOLUMEPROPERTY_FILESYSTEM", strFileSystem);
                m_gbxDriveDetails.Text = Resources.StringTable.GetString("GROUP_VOLUMEPROPERTY_PROPERTIES");

                //update the default displayName, but reset it if the message is the same as default
                String sDefaultDisplayName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, m_ImageJob);
                // A name equal to the default for the earlier selection is cleared, so Next can
                // compute a new default for the new selection; a name the user typed is kept.
                if (m_ImageJob.DisplayName == sDefaultDisplayName)
                    m_ImageJob.DisplayName = "";
            }
            catch (Exception ex)
            {
                Result rr = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text,
                    rr, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Selecting the first item when the list gains focus with nothing selected fires
        /// SelectedIndexChanged, which enables Next.
        /// </summary>
        private void lvVolumes_Enter(object sender, EventArgs e)
        {
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
                m_listItems.Items[0].Selected = true;

        }

        /// <summary>
        /// Can be called from the connection's event thread, so it re-enters itself on the UI
        /// thread through Invoke before touching the list.
        /// </summary>
        public void UpdateVolList()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateVolList), null);
                return;
            }
            try
            {
                m_listItems.BeginUpdate();
                // Only a list that starts empty, as on the first fill or after a job change, gets
                // its new items preselected from the job; later rebuilds leave new items
                // unselected.
                bool bForceSelect = m_listItems.Items.Count == 0;
                Object[] oVolIDs = (Object[])m_ImageJob.Volumes;
				Object[] oVols = m_Connection.Volumes;
                // With no volumes the method returns early; the finally block still ends the
                // update and resets the cursor, and the existing items stay.
                if (oVols == null || oVols.Length == 0)
                    return;

                // Mark every item for removal at first.
                foreach (VolumeItem item in m_listItems.Items)
                {
                    item.Tag = true;
                }

                if (this as WizPageProtectionVolumes != null)
                {
                    Object oCreateJobForBXDenyParam = (this as WizPageProtectionVolumes).CreateJob;
                }

                // Insert new volumes and unmark any volumes in the tree from deletion.
                foreach (VProObj.IVolume4 v in oVols)
                {
                    // A volume is listed only if valid, and unmounted ones appear only when the
                    // show-hidden box is checked.
                    if (v.Valid && (m_chkShowHiddenDrives.Checked || v.Mounted))
                    {
                        bool bAdd = true;
                        foreach (VolumeItem item in m_listItems.Items)
                        {
                            if (item.Volume.ID == v.ID)
                            {
                                item.Tag = false;
                                // The item takes the newly reported volume object, so its
                                // displayed data follows the connection's current state.
                                item.Volume = (VProObj.Volume)v;
                                // Existing items are reselected from the job's volume IDs on every
                                // rebuild; an item matching none of them ends up unselected. If
                                // the job has no volumes, the current selection is left alone.
                                if (oVolIDs != null)
                                {
                                    foreach (String volID in oVolIDs)
                                    {
                                        item.Selected = v.IsID(volID);
                                        if (item.Selected)
                                            break;
                                    }
                                }
                                bAdd = false;
                                break;
                            }
                        }
                        if (bAdd)
                        {
                            VolumeItem item = new VolumeItem(m_Connection, (VProObj.Volume)v);
                            item.Tag = false;
                            m_listItems.Items.Add(item);
                            if (bForceSelect && oVolIDs != null)
                            {
                                foreach (String volID in oVolIDs)
                                {
                                    item.Selected = v.IsID(volID);
                                    if (item.Selected)
                                        break;
                                }
                            }
                        }
                    }
                }

                //Backup Enhancement: Backup Only The Data You Need
                bool bContainsExchangeServer = false;
                bool bContainsHyperV = false;
                foreach (VolumeItem item in m_listItems.Items)
                {
                    // Items still tagged true were not reported this time and are removed.
                    if (item.Tag as Boolean? == true)
                    {
                        // Remove any remaning marked volumes that weren't marked as valid.
                        m_listItems.Items.Remove(item);
                    }
                    //Backup Enhancement: Backup Only The Data You Need
                    VProObj.IVolume2 vol2 = (VProObj.IVolume2)item.Volume;
                    // Any listed Exchange volume or Hyper-V tagged volume makes the matching help
                    // link visible; otherwise the link is hidden.
                    if (vol2.IsExchangeServer)
                    {
                        bContainsExchangeServer = true;
                    }
                    // A Hyper-V volume is recognised by this substring anywhere in its inclusive
                    // tag string.
                    string tagInclusive = (vol2 as VProObj.IVolume5).VolumeTagInclusive;
                    if (tagInclusive != null &&
                        tagInclusive.Length > 0 &&
                        tagInclusive.Contains("HYPER_V_SERVER_VOLUME_PAIR"))
                    {
                        bContainsHyperV = true;
                    }
                }
                m_llExchangeServer.Visible = bContainsExchangeServer;
                m_llHyperV.Visible = bContainsHyperV;
                // Keeps the first selected item scrolled into view, or selects the first item so
                // that Next can be enabled when nothing is selected.
                if (m_listItems.SelectedItems.Count > 0)
                {
                    m_listItems.SelectedItems[0].EnsureVisible();
                    m_listItems.SelectedItems[0].Focused = true;
                }
                else if (m_listItems.Items.Count > 0)
                {
                    m_listItems.Items[0].Selected = true;
                    m_listItems.Items[0].Focused = true;
                }
            }
            catch (Exception ex)
            {
                Result rr = new Result("ERR_VOLUME_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text,
                    rr, ex.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // Runs on every exit path, including the early return, so the list is not left
                // with painting suspended.
                m_listItems.EndUpdate();
                Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Check the AD and do not allow domain controller volumes to be
        /// selected.
        /// </summary>
        private bool CheckForDomainControllerVolumes()
        {
            // The dialog inspects this page's list view itself and reports through its return
            // value whether domain controller volumes were found among the selected items.
            DlgDCActiveDirMsg dlg = new DlgDCActiveDirMsg(m_Connection);
            dlg.ImageList = ImageService.PrimaryImageList16;
            dlg.ListViewToCheck = this.m_listItems;

            return dlg.CheckForDomainControllerVolumes(this);
        }

        /// <summary>
        /// Returns true when any selected volume is CSV-type, after the dialog has been asked to
        /// exclude those volumes from the list.
        /// </summary>
        protected bool CheckForCsv()
        {
            bool bCsvFound = false;
            List<VProObj.Volume> lstCsVols = new List<VProObj.Volume>();

            foreach (VolumeItem item in m_listItems.SelectedItems)
            {
                VProObj.IVolume5 vol5 = item.Volume as VProObj.IVolume5;
                if (vol5.IsCSVType)
                {
                    lstCsVols.Add(vol5 as VProObj.Volume);
                }
            }

            if (lstCsVols.Count > 0)
            {
                // CSVs Were Found On The Selected Volumes.
                bCsvFound = true;
                DlgVolumeRelationshipMsg dlg = new DlgVolumeRelationshipMsg(m_Connection, m_listItems);
                dlg.ExcludeCsv(lstCsVols);
            }


            return bCsvFound;

        }
        /// <summary>
        /// Reports selected volumes that cannot be backed up, alone or together
        /// with other selected volumes.
        /// </summary>
        protected bool CheckFor_VolumesToExcludeFromJob()
        {
            // Exclusive tags are semicolon-separated tokens, and each token's part before "::"
            // names the rule.
            char[] sepch = new char[] { ';' };

            foreach (VolumeItem item in m_listItems.SelectedItems)
            {
                VProObj.Volume vol = item.Volume;
                // exFAT is matched case-insensitively and refused on its own, before any tag is
                // looked at.
                if (vol.FileSystem.Equals("exFAT", StringComparison.CurrentCultureIgnoreCase))
                {
                    AlertDialog.ShowError(base.WizParent.Text, Resources.StringTable.Format("MSG_CANNOT_BACKUP_EXFAT", vol.DisplayName.Trim()));
                    return true;
                }
                else
                {

                    if (vol as VProObj.IVolume5 != null && (vol as VProObj.IVolume5).VolumeTagExclusive != null)
                    {
                        VProObj.IVolume5 iVol = (vol as VProObj.IVolume5);

                        string[] srctag_tokens = iVol.VolumeTagExclusive.Split(sepch);
                        if (srctag_tokens.Length > 0)
                        {
                            foreach (String etag in srctag_tokens)
                            {
                                if (!string.IsNullOrEmpty(etag))
                                {
                                    string errorstr = string.Empty;
                                    //Add Filter For Volume Checkboxdoes not allow NESTED SURFACE VHD VOLUMES
                                    string[] etagparam = etag.Split(new string[] { "::" }, StringSplitOptions.None);
                                    // A nested surface VHD tag refuses the volume even when it is
                                    // the only one selected.
                                    if (etagparam[0].ToUpper() == "NESTED SURFACE VHD VOLUMES")
                                    {
                                        errorstr = "TAG__NESTED_SVHD_MESSAGE";
                                        AlertDialog.ShowError(base.WizParent.Text, Resources.StringTable.Format(errorstr, vol.DisplayName));
                                        return true;
                                    }

                                    // Otherwise a token refuses the volume only when another
                                    // selected volume carries exactly the same token. For example,
                                    // A with "X_Y::1;Z" and B with "X_Y::1" clash on "X_Y::1".
                                    foreach (VolumeItem item2 in m_listItems.SelectedItems)
                                    {
                                        VProObj.Volume sVol = item2.Volume;
                                        if ((sVol) is VProObj.IVolume5 && (sVol) as VProObj.IVolume5 != null && (sVol as VProObj.IVolume5).VolumeTagExclusive != null)
                                        {
                                            VProObj.IVolume5 iSrcVal = (sVol) as VProObj.IVolume5;
                                            if (iSrcVal.ID != iVol.ID)
                                            {
                                                string[] Srctag_tokens = iSrcVal.VolumeTagExclusive.Split(sepch);

                                                foreach (string srctag in Srctag_tokens)
                                                {
                                                    if (srctag == etag)
                                                    {
                                                        errorstr = string.Empty;
                                                        //Add Filter For Volume Checkboxdoes not allow SURFACE VHD VOLUMES
                                                        etagparam = etag.Split(new string[] { "::" }, StringSplitOptions.None);
                                                        if (etagparam[0].ToUpper() == "SURFACE VHD VOLUMES")
                                                        {
                                                            errorstr = "TAG__SVHD_MESSAGE";
                                                        }
                                                        else
                                                        {
                                                            // For any other tag the rule name with underscores
                                                            // turned into spaces is used as the string table
                                                            // key; in the example, "X_Y" becomes the key "X Y",
                                                            // formatted with both display names.
                                                            errorstr = etagparam[0].Replace("_", " ");
                                                        }

                                                        AlertDialog.ShowError(base.WizParent.Text, Resources.StringTable.Format(errorstr, sVol.DisplayName, vol.DisplayName));
                                                        return true;
                                                    }
                                                }
                                            }

                                        }

                                    }
                                }

                            }
                        }
                    }




                }
            }
            return false;
        }

        /// <summary>
        /// Set the show related volumes  flag if we found any
        /// related volumes.
        /// </summary>
        protected bool CheckForVolumeRelationships()
        {
            bool bRelatedFound = false;
            List<String> lAllVolTags = new List<String>();
            List<VProObj.Volume> lVolsToAdd = new List<VProObj.Volume>();

            WizPageVolumeRelationships.AllVolTags = new List<string>();
            WizPageVolumeRelationships.RelatedVolumes = new List<VProObj.Volume>();

            foreach (VolumeItem item in m_listItems.SelectedItems)
			{
                // Each selected volume starts its own tag walk, but all walks share one result
                // list, so a volume related to two selected volumes is collected once.
                CheckVolForTags(m_Connection, item.Volume, lVolsToAdd, lAllVolTags);
            }

            // Related volumes have been found
            if (lVolsToAdd.Count > 0)
            {
                bRelatedFound = true;

                WizPageVolumeRelationships.AllVolTags         = lAllVolTags;
                WizPageVolumeRelationships.RelatedVolumes     = lVolsToAdd;
            }
            else
               bRelatedFound = false;


            return bRelatedFound;
        }

        /// <summary>
        /// Check for Inclusive Tags at the machine level - on the local machine.
        /// </summary>
        /// <param name="m_Connection">VProConnection object containing the volumes list</param>
        /// <param name="volumeToConsider">The volume that was selected</param>
        /// <param name="lVolsToAdd">List of volumes to add</param>
        /// <param name="lAllVolTags">List of all the tags found</param>
        private void CheckVolForTags(VProConnection m_Connection, VProObj.Volume volumeToConsider, List<VProObj.Volume> lVolsToAdd, List<String> lAllVolTags)
        {
            // Separator character of VolumeTagInclude Property
            char[] sepch = new char[] { ';' };

            if (volumeToConsider != null && volumeToConsider.Valid)
            {
                if (volumeToConsider is VProObj.IVolume5 && (volumeToConsider as VProObj.IVolume5).VolumeTagInclusive != null)
                {
                    // Tokens are compared as whole strings after splitting on ';', so a token must
                    // match exactly, not as a substring.
                    String[] dsttag_tokens = ((volumeToConsider)as VProObj.IVolume5).VolumeTagInclusive.Split(sepch);

                    if (dsttag_tokens != null)
                    {
                        foreach (String dtag in dsttag_tokens)
                        {
                            if (!string.IsNullOrEmpty(dtag))
                            {
                                foreach (VProObj.Volume volumeSrc in m_Connection.Volumes)
                                {
                                    if (volumeSrc.Valid)
                                    {
                                        if (volumeSrc is VProObj.IVolume5 && volumeSrc as VProObj.IVolume5 != null && (volumeSrc as VProObj.IVolume5).VolumeTagInclusive != null)
                                        {
                                            bool dup = false;
                                            if (volumeSrc.ID != volumeToConsider.ID)
                                            {
                                                // A volume that is already selected needs no prompt,
                                                // so it is never added as a related volume.
                                                foreach (VolumeItem item in m_listItems.SelectedItems)
                                                {
                                                    if (item.Volume.ID == volumeSrc.ID)
                                                    {
                                                        dup = true;
                                                        break;
                                                    }
                                                }

                                                if (!dup)
                                                {
                                                    foreach (VProObj.Volume volume in lVolsToAdd)
                                                    {
                                                        if (volume.ID == volumeSrc.ID)
                                                        {
                                                            dup = true;
                                                            break;
                                                        }
                                                    }
                                                }

                                                if (!dup)
                                                {

                                                    // Tokenize The Scr Vol Tags
                                                    String[] srctag_tokens = ((volumeSrc)as VProObj.IVolume5).VolumeTagInclusive.Split(sepch);
                                                    if (srctag_tokens != null)
                                                    {
                                                        // Do A String Match
                                                        foreach (String srctag in srctag_tokens)
                                                        {
                                                            if (srctag == dtag)
                                                            {

                                                                // Once a Volume is found which is related to the dstVol,
                                                                // then make sure the volume is not added to the RelatedVolumes List twice.
                                                                // We are checking if this is already added in the Next()
                                                                if (!lAllVolTags.Contains(srctag))
                                                                    lAllVolTags.Add(srctag);

                                                                lVolsToAdd.Add(volumeSrc);

                                                                // Check Nested VolTags by calling the same method recursively.
                                                                CheckVolForTags(m_Connection, volumeSrc, lVolsToAdd, lAllVolTags);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Handles the connection's VolumesChanged event. It ignores a null sender and other
        /// connections, marshals itself onto the UI thread, and ignores any exception thrown by the
        /// rebuild.
        /// </summary>
        private void OnVolumesChanged( VProConnection vProConn )
		{
			if ( vProConn == null)
			{
				return;
			}
            if ( InvokeRequired )
			{
                // Invoke blocks until the UI thread has run the handler, and the repeated call
                // passes the InvokeRequired check and goes on to the connection test.
                Invoke( new VProConnection.VolumesChangedDelegate( OnVolumesChanged ), new object[]{vProConn} );
                return;
			}

            if ( vProConn != m_Connection )
			{
				return;
			}

            try
            {
                UpdateVolList();
            }
            catch ( Exception )
            {
            }
		}

        private void ShowHiddenDrives_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the rebuild while the load handler is setting the checkbox from the stored
            // flag.
            if (m_bLoading)
                return;

            //!! Do NOT use RescanDisks(), that is intended for background updating
            //!! not for user-initiated requests, and recursive Invoke()s can hang.

            UpdateVolList();
        }

        /// <summary>
        /// Sets the page's Next state and, when the parent form's direct base type has the full
        /// name "VPro.GaldaLia.VProWizard", asks the wizard to redraw its buttons; for other parent
        /// forms, and for a page with no parent form, only the flag is set or nothing happens.
        /// </summary>
        private void EnableNextButton(bool enable)
        {
            if (ParentForm == null)
                return;

                EnableButtonNext = enable;

            if (ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
            {
                ((ClassicWizard)ParentForm).UpdatePageButtons();
            }
        }

        //Backup Enhancement: Backup Only The Data You Need
        private void ExchangeServer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A failure to open help is written to debug output instead of being shown to the
                // user.
                HelpProvider.DisplayHelp("ch18s02s01.htm");
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "WizPageVolume::ExchangeServer_LinkClicked");
            }            
        }

        /// <summary>
        /// Runs when the hidden menu item's F5 shortcut is pressed and triggers the same rescan as
        /// RefreshPage.
        /// </summary>
        void miF5Handler_Click(object sender, EventArgs e)
        {
            RefreshPage(); // Added for PR 19370 To Refresh Without Clicking Mouse
        }

        private void m_llHyperV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Unlike the Exchange link, this call has no handler around it, so a failure to open
            // help is not caught here.
            HelpProvider.DisplayHelp("microsoft_hyperv.htm");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's container holds any components it created; the child controls are
            // released by the base class's dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelVolumes = new System.Windows.Forms.Label();
            this.m_listItems = new System.Windows.Forms.ListView();
            this.m_colName = new System.Windows.Forms.ColumnHeader();
            this.m_colSize = new System.Windows.Forms.ColumnHeader();
            this.m_colUsedSpace = new System.Windows.Forms.ColumnHeader();
            this.m_colLastImage = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_chkShowHiddenDrives = new System.Windows.Forms.CheckBox();
            this.m_llExchangeServer = new UI.Controls.MnemonicLinkLabel();
            this.m_lFileSystem = new System.Windows.Forms.Label();
            this.m_gbxDriveDetails = new System.Windows.Forms.GroupBox();
            this.m_llHyperV = new UI.Controls.MnemonicLinkLabel();
            this.m_lVolumeInfo = new AutoFitLabel();
            this.m_volumeChart = new UCtrlVolAllocationChart();
            this.panel1.SuspendLayout();
            this.m_gbxDriveDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_labelVolumes
            // 
            this.m_labelVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_labelVolumes.Location = new System.Drawing.Point(10, 7);
            this.m_labelVolumes.Name = "m_labelVolumes";
            this.m_labelVolumes.Size = new System.Drawing.Size(465, 32);
            this.m_labelVolumes.TabIndex = 0;
            this.m_labelVolumes.Text = "*Select the drive, or press <Ctrl> and select multiple drives:";
            // 
            // m_listItems
            // 
            this.m_listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colSize,
            this.m_colUsedSpace,
            this.m_colLastImage});
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listItems.HideSelection = false;
            this.m_listItems.Location = new System.Drawing.Point(10, 62);
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.Size = new System.Drawing.Size(465, 143);
            this.m_listItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_listItems.TabIndex = 2;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.lvVolumes_SelectedIndexChanged);
            this.m_listItems.Enter += new System.EventHandler(this.lvVolumes_Enter);
            // 
            // m_colName
            // 
            this.m_colName.Text = "*Drive";
            this.m_colName.Width = 140;
            // 
            // m_colSize
            // 
            this.m_colSize.Text = "*Size";
            this.m_colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_colSize.Width = 75;
            // 
            // m_colUsedSpace
            // 
            this.m_colUsedSpace.Text = "*Used Space";
            this.m_colUsedSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_colUsedSpace.Width = 75;
            // 
            // m_colLastImage
            // 
            this.m_colLastImage.Text = "*Last Recovery Point";
            this.m_colLastImage.Width = 240;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.m_chkShowHiddenDrives);
            this.panel1.Location = new System.Drawing.Point(10, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(465, 21);
            this.panel1.TabIndex = 6;
            // 
            // m_chkShowHiddenDrives
            // 
            this.m_chkShowHiddenDrives.AutoSize = true;
            this.m_chkShowHiddenDrives.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_chkShowHiddenDrives.Location = new System.Drawing.Point(342, 0);
            this.m_chkShowHiddenDrives.Name = "m_chkShowHiddenDrives";
            this.m_chkShowHiddenDrives.Size = new System.Drawing.Size(123, 21);
            this.m_chkShowHiddenDrives.TabIndex = 4;
            this.m_chkShowHiddenDrives.Text = "*Show hidden drives";
            this.m_chkShowHiddenDrives.UseVisualStyleBackColor = true;
            this.m_chkShowHiddenDrives.CheckedChanged += new System.EventHandler(this.ShowHiddenDrives_CheckedChanged);
            // 
            // m_llExchangeServer
            // 
            this.m_llExchangeServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_llExchangeServer.AutoSize = true;
            this.m_llExchangeServer.Location = new System.Drawing.Point(10, 207);
            this.m_llExchangeServer.Name = "m_llExchangeServer";
            this.m_llExchangeServer.Size = new System.Drawing.Size(257, 13);
            this.m_llExchangeServer.TabIndex = 7;
            this.m_llExchangeServer.TabStop = true;
            this.m_llExchangeServer.Text = "*Tell me more about backing up an Exchange Server";
            this.m_llExchangeServer.Visible = false;
            this.m_llExchangeServer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ExchangeServer_LinkClicked);
            // 
            // m_lFileSystem
            // 
            this.m_lFileSystem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lFileSystem.Location = new System.Drawing.Point(129, 19);
            this.m_lFileSystem.Name = "m_lFileSystem";
            this.m_lFileSystem.Size = new System.Drawing.Size(217, 18);
            this.m_lFileSystem.TabIndex = 9;
            this.m_lFileSystem.Text = "*File System: FAT";
            this.m_lFileSystem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_gbxDriveDetails
            // 
            this.m_gbxDriveDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxDriveDetails.Controls.Add(this.m_lVolumeInfo);
            this.m_gbxDriveDetails.Controls.Add(this.m_lFileSystem);
            this.m_gbxDriveDetails.Controls.Add(this.m_volumeChart);
            this.m_gbxDriveDetails.Location = new System.Drawing.Point(10, 223);
            this.m_gbxDriveDetails.Name = "m_gbxDriveDetails";
            this.m_gbxDriveDetails.Size = new System.Drawing.Size(462, 137);
            this.m_gbxDriveDetails.TabIndex = 11;
            this.m_gbxDriveDetails.TabStop = false;
            this.m_gbxDriveDetails.Text = "*Drive Details";
            // 
            // m_llHyperV
            // 
            this.m_llHyperV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_llHyperV.AutoSize = true;
            this.m_llHyperV.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llHyperV.Location = new System.Drawing.Point(295, 208);
            this.m_llHyperV.Name = "m_llHyperV";
            this.m_llHyperV.Size = new System.Drawing.Size(180, 13);
            this.m_llHyperV.TabIndex = 12;
            this.m_llHyperV.TabStop = true;
            this.m_llHyperV.Text = "*Backing up MS Virtualization Server";
            this.m_llHyperV.Visible = false;
            this.m_llHyperV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llHyperV_LinkClicked);
            // 
            // m_lVolumeInfo
            // 
            this.m_lVolumeInfo.AlignStyle = AutoFitLabel.AlignStyles.Left;
            this.m_lVolumeInfo.EllipisStyle = AutoFitLabel.EllipisStyles.End;
            this.m_lVolumeInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lVolumeInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lVolumeInfo.Location = new System.Drawing.Point(6, 19);
            this.m_lVolumeInfo.Name = "m_lVolumeInfo";
            this.m_lVolumeInfo.Size = new System.Drawing.Size(120, 16);
            this.m_lVolumeInfo.TabIndex = 14;
            this.m_lVolumeInfo.Text = "*Drive: C:\\";
            this.m_lVolumeInfo.UseMnemonic = false;
            // 
            // m_volumeChart
            // 
            this.m_volumeChart.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_volumeChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.m_volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.m_volumeChart.Location = new System.Drawing.Point(9, 39);
            this.m_volumeChart.MountPoint = "Drive";
            this.m_volumeChart.Name = "m_volumeChart";
            this.m_volumeChart.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.m_volumeChart.Size = new System.Drawing.Size(447, 94);
            this.m_volumeChart.TabIndex = 3;
            this.m_volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.m_volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.m_volumeChart.VolumeFreeSpace = ((ulong)(0ul));
            this.m_volumeChart.VolumeSize = ((ulong)(0ul));
            // 
            // WizPageVolume
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_llHyperV);
            this.Controls.Add(this.m_gbxDriveDetails);
            this.Controls.Add(this.m_llExchangeServer);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_labelVolumes);
            this.HeaderDescription = "*Select the drives to include in the recovery points.";
            this.HeaderTitle = "*Drives";
            this.Name = "WizPageVolume";
            this.Size = new System.Drawing.Size(490, 377);
            this.Load += new System.EventHandler(this.wizVolumePage_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_gbxDriveDetails.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
