/*
 * Offers, as one page of the backup-definition wizard, to merge the volumes just selected into an
 * existing incremental-capable backup definition instead of defining a new one. OnLoad fills the
 * combo box with such jobs, and Activate re-reads the wizard's current job and decides whether
 * merging is allowed. On Next with merging chosen, the selected job is fetched again and the new
 * volumes are appended to it with locations cloned from its first volume. The merged job then
 * becomes current and the remaining setup pages are hidden. Back, or choosing to define a new one,
 * restores the original job and those pages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Wizards;
using UI.Forms;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard page that offers to add the selected volumes to an existing backup definition.
    /// </summary>
    public class WizPageAddToExisting : ClassicWizardPage
    {
        /// <summary>
        /// Partition type tested against a volume's first segment; a match in Activate makes
        /// merging unavailable. WizardAddProtection.IsVolumeDellUtilityPartition compares against
        /// the same value.
        /// </summary>
        public const uint DELL_PARTITION_TYPE = 222;
        /// <summary>
        /// Every page of the wizard in order; Next flips ShowPage on the pages a merge makes
        /// unnecessary, and WizardAddProtection assigns it through WizardPages.
        /// </summary>
        protected UI.Forms.RandomAccessOrWizardBasePage[] m_WizPages;
        /// <summary>
        /// The wizard's shared current-job holder: Activate reads it, while Next and Back replace
        /// its job when switching between the original and the merged job.
        /// </summary>
        private IImgJobContainer m_ImageJobContainer;
        private VProConnection m_Connection;
        private VProAuto.IProtectorAuto m_Protector;
        /// <summary>
        /// Job this page works on: the job passed in or found current, or the merged existing job
        /// after a successful Next.
        /// </summary>
        private VProObj.ImageJob m_ImageJob;
        /// <summary>
        /// The job that was current when merging was first chosen; set once and kept so Back and
        /// the define-new path can make it current again.
        /// </summary>
        private VProObj.ImageJob m_ijSaved;
        /// <summary>
        /// Volume list of the job being merged in, captured before the merge; a later Next puts it
        /// back in place of the merged list, and Back clears it.
        /// </summary>
        private object[] m_OriginalVolumes;

        private System.ComponentModel.IContainer components = null;
        private Label m_lSelectBackup;
        private RadioButton m_rbDefineNew;
        private RadioButton m_rbAddToExisting;

        /// <summary>
        /// Only stores its arguments; the protector is read from the connection when one is given,
        /// and the combo box is filled later by OnLoad.
        /// </summary>
        public WizPageAddToExisting(IImgJobContainer imgJobContainer,
             VProConnection vProConn, VProObj.ImageJob ij)
        {
            InitializeComponent();
            
            this.m_ImageJobContainer = imgJobContainer;
            this.m_Connection = vProConn;
            if (vProConn != null)
                this.m_Protector = m_Connection.Protector;
            m_ImageJob = ij;
        }

        #region ILocalization methods
        /// <summary>
        /// The lookups run in order inside one try; one that throws ends the remaining assignments
        /// and the exception is discarded, leaving those controls with their designer text.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_ADD_TO_EXISTING");
                HeaderDescription = Resources.StringTable.GetString("UIM_LABEL_ADD_TO_EXISTING_DESC");

                m_lDirections.Text = Resources.StringTable.GetString("UIM_MSG_ADD_TO_EXISTING_DESC");
                m_lSelectBackup.Text = Resources.StringTable.GetString("UIM_MSG_SELECT_BACKUP_DEFINITION");
                m_rbAddToExisting.Text = Resources.StringTable.GetString("UIM_RB_ADD_TO_EXISTING");
                m_rbDefineNew.Text = Resources.StringTable.GetString("UIM_RB_DEFINE_NEW");
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Base class methods

        #region ClassicWizardPage Overridden Methods
        public override bool Back()
        {
            // With this cleared, the next Next takes the restored job's volumes as they then
            // stand, so changes made on earlier pages are kept rather than replaced by the list
            // captured on the previous pass.
            this.m_OriginalVolumes = null;
            // The pages before this one work on the original job, so it is made current again in
            // place of a merged job, whose volumes a later Next would otherwise take as new.
            if (m_ijSaved != null)
            {
                m_ImageJob = m_ijSaved;
                m_ImageJobContainer.SetCurrentJob(m_ImageJob);
            }
            return base.Back();
        }
        /// <summary>
        /// Returns true to let the wizard advance and false to keep this page; any exception inside
        /// is reported as a failure to add and also returns false, so the wizard stays here.
        /// </summary>
        public override bool Next()
        {
            System.String backupName = "";
            try
            {
                // A page hidden by an earlier choice passes straight through without changing any
                // job.
                if (!this.ShowPage)
                    return true;

                if (this.m_rbAddToExisting.Checked)
                {
                    // An empty selection is refused before any job is touched.
                    ImageJobBaseItem backupItem = m_cbExistingBaseBackups.SelectedItem as ImageJobBaseItem;
                    if (backupItem == null)
                    {
                        AlertDialog.Show(
                            ParentForm,
                            Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_EXISTING_BACKUP"),
                            ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    // Only the first merge records the original job; on later passes m_ImageJob
                    // may already be a merged job, which must not overwrite it.
                    if( m_ijSaved == null )
                        m_ijSaved = m_ImageJob;

                    // to update volumes array if returning backwards and volumes are unchanged
                    // if add to existing is selected, the volumes are always copied from the base job
                    if( m_OriginalVolumes != null )
                    {
                        // On a repeat pass m_ImageJob can be the job merged last time, e.g. old
                        // {A,B} plus new {C} gave {A,B,C}; putting {C} back means only C is
                        // appended to the selected job again, not A and B as well.
                        m_ImageJob.Volumes = this.m_OriginalVolumes;
                    }

                    // The job is read again through the protector by its ID rather than taken from
                    // the list item, and this fresh object is what gets changed and made current.
                    VProObj.ImageJob selJob = (VProObj.ImageJob)m_Protector.get_ImageJob(backupItem.ImageJob.ID);

			        // Clear the name of the old job if it is the same as the Default.
                    // and it is not associated with another backupdef.
                    backupName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, selJob);
                    if (selJob.DisplayName == backupName)
                        selJob.DisplayName = "";

                    // Captured before any change so a repeat Next can restore it.
                    m_OriginalVolumes = (object[])m_ImageJob.Volumes;
                    // Both lists are read as object arrays of volume names, which the string casts
                    // in the loops below rely on.
                    object[] oldVolList = selJob.Volumes as object[];
                    object[] newVolList = m_ImageJob.Volumes as object[];

                    // Old volumes fill the front of the combined array and new ones follow, e.g. 2
                    // old and 1 new give 3 slots with the new volume at index 2; iNewVolCount is
                    // the write index shared by both loops.
                    object[] combinedVolList = new object[oldVolList.Length + newVolList.Length];
                    
                    int iNewVolCount = 0;
                    //----------------------------------------
                    //  Get Old Volumes - Ensure they are valid
                    //----------------------------------------
                    VProObj.IImageLocation oldLoc = null;
                    for (int iOldVolCount = 0; iOldVolCount < oldVolList.Length; iOldVolCount++)
                    {
                        combinedVolList[iNewVolCount] = oldVolList[iOldVolCount];
                        //Validate volume.
                        try
                        {
                            // Each old volume must still resolve on the connection and be valid; a
                            // null, invalid or throwing lookup stops the merge with one error
                            // naming the selected job, and nothing is made current.
                            VProObj.Volume objVol = m_Connection.GetVolume((string)oldVolList[iOldVolCount]);
                            if ((objVol == null) || (objVol.Valid == false))
                            {
                                AlertDialog.Show(
                                    ParentForm,
                                    Resources.StringTable.Format(
                                    "UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES",
                                    selJob.DisplayName), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        catch
                        {
                            AlertDialog.Show(
                                ParentForm,
                                Resources.StringTable.Format(
                                "UIM_ERR_JOB_CONTAINS_INVALID_VOLUMES",
                                selJob.DisplayName), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        // The location of the first old volume becomes the template for every new
                        // volume's destination.
                        if (oldLoc == null)
                            oldLoc = selJob.get_Location((string)oldVolList[iOldVolCount]);
                        
                        iNewVolCount++;
                    }

                    //----------------------------------------
                    //  Get new Volumes
                    //----------------------------------------
                    VProAuto.IProtectorAuto2 tmpProt = (VProAuto.IProtectorAuto2)m_Protector;

                    // Each new volume gets its own copy of that template, so its image goes to the
                    // old job's folder under the volume's generated file name, and the copy is
                    // stored on the selected job for that volume.
                    for (int iCountNewVol = 0; iCountNewVol < newVolList.Length; iCountNewVol++)
                    {
                        //Validate volume.
                        VProObj.Volume objVol = m_Connection.GetVolume((string)newVolList[iCountNewVol]);
                        combinedVolList[iNewVolCount] = newVolList[iCountNewVol];
                                
                        VProObj.FolderLocation NewFolder = (VProObj.FolderLocation)oldLoc.Copy();
                        NewFolder.FileSpec = objVol.GeneratedFilename;

                        // Set the GUID based on the select volume
                        VProObj.IFolderLocation2 loc2 = NewFolder as VProObj.IFolderLocation2;
                        // The GUID is taken from the copied folder path only when the location
                        // exposes IFolderLocation2; otherwise no GUID is set here.
                        if (loc2 != null)
                            loc2.GUIDValue = VProUtils.GetVolumeGUIDForFilePath(NewFolder.Path);
                        
                        selJob.set_Location( (string)newVolList[iCountNewVol], NewFolder);

                        iNewVolCount++;
                    }

                    // The combined list replaces the selected job's volumes only after every new
                    // location above has been stored.
                    selJob.Volumes = combinedVolList;

                    // The same-source check runs only when the template is a folder location, with
                    // the merged volume list as the sources; a true result keeps the user on this
                    // page.
                    VProObj.FolderLocation fLoc = oldLoc as VProObj.FolderLocation;
                    if (fLoc != null)
                    {
                        string strDest = fLoc.Path;

                        // Host MP Check for file
                        if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this.ParentForm, strDest, (object[])selJob.Volumes))
                        {
                            return false;
                        }
                    }

                    // test for Destination Volume
                    if(!UIMainUtils.ValidateBackupDestination(m_Connection, this.ParentForm, selJob))
                    {
                        return false;
                    }

                    // The container is updated as well as the field because Activate re-reads the
                    // container's job on the next visit.
                    this.m_ImageJob = selJob;    //- Reset image job in subsequent pages.
                    m_ImageJobContainer.SetCurrentJob(m_ImageJob);


                    // Skip remaining wizard pages
                    for (int iWizPage = 0; iWizPage < this.m_WizPages.Length; iWizPage++)
                    {
                        // Skip 1) Define Type, 2) Define Location, 3) Configure Options, 4) Schedule or 5) Security Options, pages
                        if (this.m_WizPages[iWizPage] is WizPageProtectionType)
                        {
                            this.m_WizPages[iWizPage].ShowPage = false;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageProtectionLocation)
                        {
                            this.m_WizPages[iWizPage].ShowPage = false;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageConfigOptions)
                        {
                            this.m_WizPages[iWizPage].ShowPage = false;
                        }
                        else if( m_WizPages[iWizPage] is WizPageManualOrScheduled )
                        {
                            m_WizPages[iWizPage].ShowPage = false;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageSecurityOptions)
                        {
                            this.m_WizPages[iWizPage].ShowPage = false;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageProtectionFinish)
                        {
                            // The finish page stays visible and gets its Finish button, so the
                            // merged definition is completed from there.
                            this.m_WizPages[iWizPage].ShowPage = true;
                            this.m_WizPages[iWizPage].ShowButtonFinish = true;
                        }
                    }
                }
                else
                {
                    // Switching back to "define new" restores the original job and shows the pages
                    // again, including the security page after this one, hidden by an earlier merge
                    // (the file and folder pages' own security page stays hidden).
                    if (m_ijSaved != null)
                    {
                        m_ImageJob = m_ijSaved;
                        m_ImageJobContainer.SetCurrentJob(m_ImageJob);
                    }
                    // Show remaining wizard pages
                    for (int iWizPage = 0; iWizPage < this.m_WizPages.Length; iWizPage++)
                    {
                        if (this.m_WizPages[iWizPage] is WizPageProtectionType)
                        {
                            this.m_WizPages[iWizPage].ShowPage = true;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageProtectionLocation)
                        {
                            this.m_WizPages[iWizPage].ShowPage = true;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageConfigOptions)
                        {
                            this.m_WizPages[iWizPage].ShowPage = true;
                        }
                        else if( m_WizPages[iWizPage] is WizPageManualOrScheduled )
                        {
                            m_WizPages[iWizPage].ShowPage = true;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageSecurityOptions && iWizPage > Array.IndexOf(this.m_WizPages, this))
                        {
                            this.m_WizPages[iWizPage].ShowPage = true;
                        }
                        else if (this.m_WizPages[iWizPage] is WizPageProtectionFinish)
                        {
                            this.m_WizPages[iWizPage].ShowPage = true;
                        }
                    }
                    // The define-new path returns before the default-name check below, which
                    // therefore runs only for a merged job.
                    return true;
                }

                // If default name is used, need to make sure it doesn't conflict other protection jobs
                // that have the existing name.
                backupName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, this.m_ImageJob);
                // A name equal to the default, including one cleared above because it matched, is
                // replaced by a default name made unique among the other jobs.
                if (m_ImageJob.DisplayName == backupName || m_ImageJob.DisplayName == "" || m_ImageJob.DisplayName.Length < 1)
                {
                    m_ImageJob.DisplayName = ProtectorUtils.GetUniqueDefaultDisplayNameForJob(m_Connection, this.m_ImageJob, backupName);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is reported under one resource key together with
                // the exception text.
                Result res = new Result("ERR_CANT_ADD_TO_EXISTING");
                VProUtils.ShowErrorMessage(ParentForm.Handle, ParentForm.Text, res,
                    ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        //
        // Populates the protector job list box
        public override void Activate()
        {
            // Re-reading the container picks up a job made current elsewhere, such as the merged
            // job when the user comes back from a later page.
            if( m_ImageJobContainer.GetCurrentJob() != m_ImageJob )
                m_ImageJob = m_ImageJobContainer.GetCurrentJob();

            bool systemHasDellUtilityPartition = false;

            // Determine if the volumes is apart of the backup definition.
            if (m_ImageJob != null)
            {
                // Any volume whose first segment has the constant's partition type turns merging
                // off; only volumes that ProtectorUtils.GetVolume does not return are looked up
                // directly and checked.
                foreach (string sVolName in (object[])m_ImageJob.Volumes)
                { 
                    VProObj.Volume objVol = ProtectorUtils.GetVolume(m_Connection, sVolName);
                    //  Hidden volumes are not returned by ProtectorUtils.GetVolume. HYPER-V hidden partition
                    if (objVol == null)
                    {
                        objVol = m_Connection.GetVolume(sVolName);
                        if (objVol != null)
                        {
                            object[] segments = objVol.Segments as object[];
                            if (segments != null)
                            {
                                VProObj.ISegment seg = (VProObj.ISegment)segments[0];
                                if (seg.PartitionType == DELL_PARTITION_TYPE)
                                {
                                    systemHasDellUtilityPartition = true;
                                    break; // Exit foreach loop
                                }
                            }
                        }
                    }
                }
            }
            
            // With no incremental jobs listed, "add to existing" stays disabled as set in OnLoad.
            bool canAddToExisting = !systemHasDellUtilityPartition && m_cbExistingBaseBackups.Items.Count > 0;
            // The radio button and combo box are enabled together; checking a radio button below
            // also fires m_RadioButton_CheckedChanged, which sets the combo box's Enabled again
            // from the selection.
            this.m_rbAddToExisting.Enabled = this.m_cbExistingBaseBackups.Enabled = canAddToExisting;

            //
            // If DELL Utility partition is used, disable cbAddToExisting, rbAddToExisting and preselect rbDefineNew
            if (!canAddToExisting)
            {
                m_rbDefineNew.Checked = true;
            }
            else
            {
                // Merging is preselected on every visit where it is possible, replacing whatever
                // was chosen before.
                this.m_rbAddToExisting.Checked = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs on the page's Load event, adding an item for each job that supports incrementals
        /// and selecting the first; Activate relies on this list, and while it is empty merging
        /// stays off.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            VProObj.ImageJob[] jobs = m_Connection.Jobs;

            // BeginUpdate and EndUpdate bracket the refill so the box redraws once instead of per
            // item.
            m_cbExistingBaseBackups.BeginUpdate();
            m_cbExistingBaseBackups.Items.Clear();
            if (jobs != null)
            {
                foreach (VProObj.ImageJob job in jobs)
                {
                    if (job.IncrementalSupport)
                    {
                        ImageJobBaseItem item = new ImageJobBaseItem(job);
                        m_cbExistingBaseBackups.Items.Add(item);

                        if (m_cbExistingBaseBackups.Items.Count == 1)
                            m_cbExistingBaseBackups.SelectedItem = item;
                    }
                }
            }

            if (m_cbExistingBaseBackups.Items.Count == 0)
            {
                this.m_rbAddToExisting.Enabled = false;
                this.m_cbExistingBaseBackups.Enabled = false;
                this.m_rbDefineNew.Checked = true;
            }
            else
            {
                this.m_rbAddToExisting.Checked = true;
            }
            m_cbExistingBaseBackups.EndUpdate();
        }

        #endregion

        #region Static Variable Definitions

        private System.Windows.Forms.Label m_lDirections;
        /// <summary>
        /// Holds ImageJobBaseItem entries; Next reads the selected item's job ID.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cbExistingBaseBackups;
        #endregion

        #region Wizard page members

        /// <summary>
        /// Next walks this array, so it must be set before Next runs; WizardAddProtection sets it
        /// after building its page list.
        /// </summary>
        [Description("The wizard pages to show."), Category("Wizard")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
        {
            set
            {
                this.m_WizPages = value;
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Wired to both radio buttons, so the combo box is enabled exactly while the
        /// add-to-existing button is checked.
        /// </summary>
        private void m_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_rbAddToExisting.Checked)
            {
                m_cbExistingBaseBackups.Enabled = true;
            }
            else
            {
                m_cbExistingBaseBackups.Enabled = false;
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageAddToExisting));
            this.m_lSelectBackup = new System.Windows.Forms.Label();
            this.m_rbDefineNew = new System.Windows.Forms.RadioButton();
            this.m_rbAddToExisting = new System.Windows.Forms.RadioButton();
            this.m_cbExistingBaseBackups = new System.Windows.Forms.ComboBox();
            this.m_lDirections = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lSelectBackup
            // 
            resources.ApplyResources(this.m_lSelectBackup, "m_lSelectBackup");
            this.m_lSelectBackup.Name = "m_lSelectBackup";
            // 
            // m_rbDefineNew
            // 
            resources.ApplyResources(this.m_rbDefineNew, "m_rbDefineNew");
            this.m_rbDefineNew.BackColor = System.Drawing.Color.Transparent;
            this.m_rbDefineNew.Name = "m_rbDefineNew";
            this.m_rbDefineNew.UseVisualStyleBackColor = false;
            this.m_rbDefineNew.CheckedChanged += new System.EventHandler(this.m_RadioButton_CheckedChanged);
            // 
            // m_rbAddToExisting
            // 
            resources.ApplyResources(this.m_rbAddToExisting, "m_rbAddToExisting");
            this.m_rbAddToExisting.BackColor = System.Drawing.Color.Transparent;
            this.m_rbAddToExisting.Checked = true;
            this.m_rbAddToExisting.Name = "m_rbAddToExisting";
            this.m_rbAddToExisting.TabStop = true;
            this.m_rbAddToExisting.UseVisualStyleBackColor = false;
            this.m_rbAddToExisting.CheckedChanged += new System.EventHandler(this.m_RadioButton_CheckedChanged);
            // 
            // m_cbExistingBaseBackups
            // 
            this.m_cbExistingBaseBackups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.m_cbExistingBaseBackups, "m_cbExistingBaseBackups");
            this.m_cbExistingBaseBackups.Name = "m_cbExistingBaseBackups";
            // 
            // m_lDirections
            // 
            resources.ApplyResources(this.m_lDirections, "m_lDirections");
            this.m_lDirections.BackColor = System.Drawing.Color.Transparent;
            this.m_lDirections.Name = "m_lDirections";
            // 
            // WizPageAddToExisting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lSelectBackup);
            this.Controls.Add(this.m_rbDefineNew);
            this.Controls.Add(this.m_rbAddToExisting);
            this.Controls.Add(this.m_cbExistingBaseBackups);
            this.Controls.Add(this.m_lDirections);
            this.Name = "WizPageAddToExisting";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
