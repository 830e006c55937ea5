/*
 * Builds the backup-definition wizard: the constructor loads or creates the image job, then lists
 * the file-and-folder pages, the volume pages or both, chosen from the create and file-only flags
 * and the job's type. The finished page array goes to the pages that skip or show others. The
 * wizard also serves as the pages' IImgJobContainer, holding the current job that
 * WizPageAddToExisting swaps for a merged one. Loading closes the wizard when the access check
 * fails, and closing tells the volumes page first. Helper checks report whether a volume can be
 * snapshotted or has the partition type that rules out merging.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using VPro;
using VProAuto;
using VProObj;
using UI.Forms;
using UI.Wizards;

namespace VPro.GaldaLia
{
    public class WizardAddProtection : VProWizard
		,IImgJobContainer 
    {
        private VProAuto.IProtectorAuto m_Protector;
        /// <summary>
        /// Current job shared with the pages through GetCurrentJob and SetCurrentJob; pages built
        /// in the constructor receive the job held at that moment.
        /// </summary>
        private VProObj.ImageJob m_ImageJob;
        bool m_BrowseHidden;
        /// <summary>
        /// Kept so OnClosing can notify the volumes page; null when no volume pages are built.
        /// </summary>
        WizPageProtectionVolumes wizVolumes;
        /// <summary>
        /// Create flag as passed to the constructor; CreateNew returns it.
        /// </summary>
        private bool m_bCreateJob;

        /// <summary>
        /// Same as the full constructor with bFileFolderOnly false.
        /// </summary>
        public WizardAddProtection( VProConnection vProConn, VProObj.ImageJob ij, 
            bool browseHidden, bool bCreateJob ) :
            this( vProConn, ij, browseHidden, bCreateJob, false)
        {
        }

        public WizardAddProtection( VProConnection vProConn, VProObj.ImageJob ij, 
                                   bool browseHidden, bool bCreateJob, bool bFileFolderOnly) :
            base(vProConn)
        {
            m_bCreateJob = bCreateJob;
            this.InitializeComponent();

            UIMainUtils.SetWizardSidebarIcon( this );

            m_Connection = vProConn;
            if( vProConn != null )
                m_Protector = vProConn.Protector;

            // A job with a non-empty ID is read again from the protector so the wizard edits its
            // stored state; if that read throws, the passed object is used. A null job or one
            // without an ID is used as given.
            if (ij != null && ij.ID != null && ij.ID.Length > 0)
            {
                try
                {
                    m_ImageJob = (VProObj.ImageJob)vProConn.Protector.get_ImageJob(ij.ID);
                }
                catch {
                    m_ImageJob = ij;
                }
            }
            else
                m_ImageJob = ij;

            m_BrowseHidden = browseHidden;

            try
            {
                VProObj.AgentAbilities abilities = (VProObj.AgentAbilities)m_Protector.Abilities;
                bool bIncremental = abilities.IncrementalImages;

                LicensingAbilities licenseAbilities = new LicensingAbilities(this.m_Connection);
                bool bBackupSchedulingEnabled = licenseAbilities.IsBackupSchedulingEnabled;

                // Must initialize the job if creating from scratch.
                if (m_ImageJob == null)
                {
                    // The local flag is forced so the page choices below treat the freshly made
                    // job as new.
                    bCreateJob = true;
                    m_ImageJob = new VProObj.ImageJobClass();
                    m_ImageJob.Type = VProObj.eIMAGE_TYPE.IMAGE_TYPE_NONE;
                    m_ImageJob.IncrementalSupport = false;
                    m_ImageJob.RunOnce = false;
                    m_ImageJob.Reason = eIMAGE_REASON.IMAGE_REASON_WIZARD;
                }
                

                // FILE BACKUP WIZARD PAGES ONLY
                if (bCreateJob && bFileFolderOnly)
                {
                    UIMainUtils.InitFileImageJob(m_ImageJob);

                    // set machine-specific path option
                    try
                    {
                        // If the protector lacks IProtectorAuto5 or the job lacks IImageJob5, the
                        // cast or the null access throws and the option is left unset.
                        VProAuto.IProtectorAuto5 tmpProt = (IProtectorAuto5) m_Connection.Protector;
                        ((m_ImageJob as VProObj.IImageJob5).CreateMachineSpecificFolder) = tmpProt.CreateMachineSpecificFolder;
                    }
                    catch {}
                }


                ArrayList listOfPages = new ArrayList();

                WizPageProtectionWelcome wpWelcome = null;
                WizPageAddToExisting wpAddToExisting = null;
                WizPageProtectionType wpProtectionType = null;
                WizPageProtectionLocation wpProtectionLoc = null;

                // create the welcome page if we are not just create a backup.
                if (bCreateJob && !bFileFolderOnly)
                {
                    wpWelcome = new WizPageProtectionWelcome(this, m_Connection, m_ImageJob);
                    listOfPages.Add(wpWelcome);

                    // Set the backup job's create unique filename default with the agent's 
                    // create unique filename default.
                    try
                    {
                        VProAuto.IProtectorAuto2 tmpProt = (VProAuto.IProtectorAuto2)m_Connection.Protector;
                        VProObj.IImageJob5 tmpImageJob = (VProObj.IImageJob5)m_ImageJob;
                        tmpImageJob.PrependMachineName = tmpProt.PrependUniqueFileName;
                        VProAuto.IProtectorAuto5 tmpProt5 = (VProAuto.IProtectorAuto5)m_Connection.Protector;
                        tmpImageJob.CreateMachineSpecificFolder = tmpProt5.CreateMachineSpecificFolder;
                    }
                    catch { }
                }

                if(bFileFolderOnly)
                    m_ImageJob.RunOnce = false;

                WizPageFileFolderProperties wpFileFolderProperties = null;

                // File-and-folder pages come first in the list; they are built for any new job,
                // including one that ends up as a volume backup, and for an existing
                // file-and-folder job.
                if (bCreateJob || m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_WIZARD_FILEFOLDER)
                {
                    WizPageFileFolderLocations wpFileFolderLoc = new WizPageFileFolderLocations(m_Connection, m_ImageJob);
                    listOfPages.Add(wpFileFolderLoc);

                    wpFileFolderProperties = new WizPageFileFolderProperties(m_Connection, m_ImageJob);
                    listOfPages.Add(wpFileFolderProperties);

                    listOfPages.Add(new WizPageSecurityOptions(m_Connection, m_ImageJob));

                    // The schedule page is added only when licensing allows scheduling, so the
                    // page count varies; WizPageAddToExisting finds pages by type, not position.
                    if (bBackupSchedulingEnabled )
                    {
                        WizPageManualOrScheduled wpManualOrScheduled = new WizPageManualOrScheduled(this, m_Connection, m_ImageJob);
                        listOfPages.Add(wpManualOrScheduled);
                    }

                    WizPageFileFolderSummary wpFileFolderSummary = new WizPageFileFolderSummary(m_Connection, m_ImageJob);
                    listOfPages.Add(wpFileFolderSummary);
                }
                // FILE BACKUP WIZARD PAGES ONLY

                if(!bFileFolderOnly)
                {
                    // For a new job without bFileFolderOnly both sets are listed: welcome, the
                    // file-and-folder pages, then volumes, relationships, add-to-existing, type,
                    // location, options, security, optional schedule and finish. This second
                    // security page is the one WizPageAddToExisting shows again, as it comes after
                    // that page.
                    if (bCreateJob || m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_TYPE_WIZARD_FILEFOLDER)
                    {
                        wizVolumes = new WizPageProtectionVolumes(this, m_Connection, m_ImageJob, bCreateJob);
                        listOfPages.Add(wizVolumes);

						// add the volume relationships page right after the volumes page
                        var volRelWizardPage = new VPro.GaldaLia.WizardCreate.WizPageVolumeRelationships(this, vProConn, m_ImageJob);
        				listOfPages.Add(volRelWizardPage);
                        // Add to existing page, only if creating job.
                        if (bCreateJob)
                        {
                            wpAddToExisting = new WizPageAddToExisting(this, m_Connection, m_ImageJob);
                            listOfPages.Add(wpAddToExisting);

                            wpProtectionType = new WizPageProtectionType(this, m_Connection, m_ImageJob);
                            listOfPages.Add(wpProtectionType);
                        }

                        wpProtectionLoc = new WizPageProtectionLocation(this,
                                m_Connection, m_ImageJob, m_BrowseHidden, bCreateJob);

                        listOfPages.Add(wpProtectionLoc);

                        listOfPages.Add(new WizPageConfigOptions(this, m_Connection, m_ImageJob));

                        listOfPages.Add(new WizPageSecurityOptions(m_Connection, m_ImageJob));

                        if (bBackupSchedulingEnabled )
                        {
                            WizPageManualOrScheduled wpManualOrScheduled = new WizPageManualOrScheduled(this, m_Connection, m_ImageJob);
                            listOfPages.Add(wpManualOrScheduled);
                        }

                        listOfPages.Add(new WizPageProtectionFinish(this, m_Connection, m_ImageJob, false));

                    }
                }


                //
                // Watch each wizard page for visibility changes.
                //
                foreach (object o in listOfPages)
                {
                    (((Control)o).VisibleChanged) += new System.EventHandler(this.wizPage_VisibleChanged);
                }
                // Converting throws if any listed page is not a ClassicWizardPage; the same array
                // is then given to each page that toggles others, so they see the full page order.
                this.WizardPages = (ClassicWizardPage[]) listOfPages.ToArray(typeof(ClassicWizardPage));
                if(wizVolumes!=null)
                    wizVolumes.WizardPages = this.WizardPages;
                if(wpWelcome!=null)
                    wpWelcome.WizardPages = this.WizardPages;
                if(wpAddToExisting!=null)
                    wpAddToExisting.WizardPages = this.WizardPages;
                if(wpProtectionType!=null)
                    wpProtectionType.WizardPages = this.WizardPages;
                 if(wpFileFolderProperties!=null)
                    wpFileFolderProperties.WizardPages = this.WizardPages;
                if(wpProtectionLoc!=null)
                    wpProtectionLoc.WizardPages = this.WizardPages;

            }
            catch( Exception ex ) 
            {
                // A failure while building pages is shown to the user and then rethrown, so the
                // caller gets no wizard.
                Result res = new Result( "ERR_CANT_DISPLAY_WIZARD" );
                VProUtils.ShowErrorMessage(((ParentForm != null) ? ParentForm.Handle : Handle),
                    Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error );
                throw ex;
            }
           // The title comes from resources after the pages are built, replacing the designer's
           // placeholder text.
           this.Text = Resources.StringTable.GetString("UIM_TITLE_WIZARD_PROTECTION");

           UIMainUtils.SetWizardSidebarIcon(this);
        }

        public override void LocalizeText()
        {
            base.LocalizeText();
            this.Text = Resources.StringTable.GetString("UIM_TITLE_WIZARD_PROTECTION");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad( e );

            // When the access check fails the wizard closes right after loading, before the user
            // can act.
            if( !UIMainUtils.CheckControlAccess(m_Connection, this, true) == true ) 
            { 
                this.Close();
                return;
            }
        }

        // Need to call this function when the wizard is done.
        // It is called when either the Cancel button is clicked
        // or the window is closed via the X on the titlebar.
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The volumes page is told before base closing runs; when no volume pages were built
            // there is nothing to notify.
            if (wizVolumes != null) 
                wizVolumes.wizVolumePage_OnClosing();
            base.OnClosing(e);
        }

		/// <summary>
		/// Reports the create flag passed to the constructor.
		/// </summary>
		public bool CreateNew
		{
			get{ return m_bCreateJob; }
		}


        /// <summary>
        /// Display an error message when the volume is not snappable.
        /// Return the snapability state of the volume.
        /// </summary>
        public bool IsVolumeSnappable(VProObj.Volume objVolume, bool bIgnoreEFI=true, bool bDisplayError=true)
        {
            // A null volume, or one without IVolume6, counts as snapshot-capable; only Snapable
            // false rejects. With bIgnoreEFI true an EFI system volume passes, e.g. a non-snapable
            // volume whose UsageType is "EFI System" (compared case-insensitively) returns true by
            // default but false when bIgnoreEFI is false.
            bool bIsSnapable = true;
            if (objVolume != null)
            {
                VProObj.IVolume6 objVol6 = objVolume as VProObj.IVolume6;
                //  Do not add a message if an EFI partition is excluded.
                if (objVol6 != null)
                {
                    if (!objVol6.Snapable && 
                        //ignore EFI volumes that are not snapable too.
                         (!bIgnoreEFI || !objVol6.UsageType.Equals("efi system", 
                                                StringComparison.InvariantCultureIgnoreCase))
                       )
                    {
                        if (bDisplayError)
                        {
                            // The alert names the volume as mount point then label and is shown
                            // only when bDisplayError is true; the result is false either way.
                            string volume = string.Format("{0} ( {1} ) ", objVol6.MountPoint, objVol6.Label);

                            // Show message.
                            AlertDialog.Show(Resources.StringTable.Format("UIM_WARNING_VSS_SNAPSHOT_NOT_SUPPORTED", volume), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }

                        bIsSnapable = false; // Volume is not snapable.
                    }
                }
                else
                    ProtectorUtils.OutputDebugInfo("Unable to get IVolume6 from volume object");
            }
            return bIsSnapable;
        }

        /// <summary>
        /// Checks the segment for the usage type.  
        /// If the usage type matches, this is a DELL Utility partition.
        /// </summary>
        public bool IsVolumeDellUtilityPartition(VProObj.Volume vol)
        {
            // Mounted volumes return false; for an unmounted one only the first segment's
            // partition type is compared, against the constant shared with WizPageAddToExisting.
            if (vol.Mounted == false)
            {
                object[] segments = vol.Segments as object[];
                if (segments != null)
                {
                    VProObj.ISegment seg = (VProObj.ISegment)segments[0];
                    if (seg.PartitionType == WizPageAddToExisting.DELL_PARTITION_TYPE)
                        return true;
                }
            }
            return false;
        }

        private void wizPage_VisibleChanged(object sender, System.EventArgs e)
        {
            // Pages are matched by type name string; this runs both when that page is shown and
            // when it is hidden, hiding the events page while the job type is still
            // IMAGE_TYPE_NONE and showing it otherwise.
            if (sender.GetType().Name == "WizPageCreateJobType")
            {
                if (m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_NONE)
                {
                    foreach (ClassicWizardPage cPage in this.WizardPages)
                    {
                        if (cPage.GetType().Name == "WizPageCreateJobEvents")
                        {
                            cPage.ShowPage = false;
                            break;
                        }
                    }
                }

                else
                {
                    foreach (ClassicWizardPage cPage in this.WizardPages)
                    {
                        if (cPage.GetType().Name == "WizPageCreateJobEvents")
                        {
                            cPage.ShowPage = true;
                            break;
                        }
                    }
                }
            }
        }

        
        //Implements IImgJobContainer.GetCurrentJob
        public VProObj.ImageJob GetCurrentJob()
        {
            // Pages that call this get the job most recently passed to SetCurrentJob, such as the
            // merged job from WizPageAddToExisting.
            return m_ImageJob;
        }

        //Implements IImgJobContainer.SetCurrentJob
        public void SetCurrentJob(VProObj.ImageJob imgJob)
        {
            // Only replaces the wizard's reference; pages keep their own job fields until they
            // read this again, as WizPageAddToExisting.Activate does.
            m_ImageJob = imgJob;
        }

        public override string ContextHelpTopicID 
        {
            get{ return "hmc_BackupType.htm";}
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardAddProtection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(632, 480);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(575, 475);
            this.Name = "WizardAddProtection";
            this.Text = "*Define New Backup";
            this.ResumeLayout(false);
        }
        #endregion

        #endregion

	}
}
