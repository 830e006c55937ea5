/*
 * Handles the destination-folder page of the protection wizard. Next first rejects folder paths
 * with empty segments, then lets the base page build its locations. Next then decides which later
 * pages are shown: an optical destination strips all scheduling and hides the manual-or-scheduled
 * page, while any other destination shows it. When a new job is being created, Next copies
 * size-quota settings from an existing job that backs up to the same drive, or applies defaults if
 * none does. WizardPages must be set before Next runs, because Next walks that array. The edit
 * handler adds network destinations for existing jobs and reuses a stored password when the path
 * lies under a known destination.
 */
namespace VPro.GaldaLia
{
    using System;

    public class WizPageProtectionLocation : WizPageLocation
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set through WizardPages. Next toggles ShowPage only on pages placed after the first
        /// instance of this page type.
        /// </summary>
        protected UI.Forms.RandomAccessOrWizardBasePage[] m_WizPages;
        /// <summary>
        /// True when the wizard is creating a job. It enables the quota copy in Next and disables
        /// destination handling in OnEditClicked.
        /// </summary>
        private bool m_bCreateJob;

        public WizPageProtectionLocation(IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij, bool bBrowseHiddenFolders, bool bCreateJob) : base(imgJobContainer, vProConn, ij, bBrowseHiddenFolders)
        {
            this.InitializeComponent();
            this.m_bCreateJob = bCreateJob;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        public override bool Next()
        {
            string[] pathParts;
            // A hidden page passes straight through without validating.
            if (!base.ShowPage)
            {
                return true;
            }
            string folderPath = base.m_ucDestination.FolderPath.Trim();
            // Only one trailing backslash is removed. "D:\Backups\" becomes "D:\Backups", while a
            // doubled trailing backslash leaves one behind, which then splits into an empty
            // segment and is rejected.
            if (folderPath.EndsWith(@"\"))
            {
                folderPath = folderPath.Substring(0, folderPath.LastIndexOf(@"\"));
            }
            // The UNC prefix is dropped before splitting so its two backslashes do not count as
            // empty segments. For example, "\\server\share" splits into "server" and "share".
            if (folderPath.StartsWith(@"\\"))
            {
                pathParts = folderPath.Substring(folderPath.IndexOf(@"\\") + 2).Split(new char[] { '\\' });
            }
            else
            {
                pathParts = folderPath.Split(new char[] { '\\' });
            }
            // Any blank segment rejects the path, such as one from "D:\\a" or from an empty entry,
            // which splits into a single empty part.
            foreach (string part in pathParts)
            {
                if (part.Trim().Length == 0)
                {
                    UI.Forms.AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.Format("ERR_INVALID_PATH", new object[] { folderPath }), base.ParentForm.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
            }
            // The base page validates and builds m_aLocations only after the path check has
            // passed; a base failure is returned unchanged.
            bool result = base.Next();
            if (!result)
            {
                return result;
            }
            // Only the first location decides between the optical and the non-optical branch.
            VProObj.FolderLocation location = base.m_aLocations[0] as VProObj.FolderLocation;
            if (location is VProObj.OpticalLocation)
            {
                // Base and normalized image types cannot target optical media, so the page refuses
                // to advance.
                if ((((VProObj.IImageJob) base.m_ImageJob).Type == VProObj.eIMAGE_TYPE.eIMAGE_TYPE_VPROTECT_BASE) || (((VProObj.IImageJob) base.m_ImageJob).Type == VProObj.eIMAGE_TYPE.eIMAGE_TYPE_NORMALIZED))
                {
                    UI.Forms.AlertDialog.Show(VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_NO_BASE_TO_OPTICAL"), base.ParentForm.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    return false;
                }
                ((VProObj.IImageJob) base.m_ImageJob).RunOnce = false;
                ((VProObj.IImageJob) base.m_ImageJob).Quota = 0;
                ((VProObj.IImageJob) base.m_ImageJob).Task = null;
                ((VProObj.IImageJob) base.m_ImageJob).IncrementalTask = null;
                ((VProObj.IImageJob) base.m_ImageJob).EventMonitors = null;
                // The statements above clear run-once, the quota, both schedules and the event
                // monitors for optical destinations. The loop then shows the options and finish
                // pages and hides the manual-or-scheduled page, which has no schedule left to
                // configure.
                bool afterThisPage = false;
                // Pages that come before this page in the array are left untouched.
                for (int i = 0; i < this.m_WizPages.Length; i++)
                {
                    if (this.m_WizPages[i] is WizPageProtectionLocation)
                    {
                        afterThisPage = true;
                        continue;
                    }
                    if (afterThisPage)
                    {
                        if (this.m_WizPages[i] is WizPageConfigOptions)
                        {
                            this.m_WizPages[i].ShowPage = true;
                        }
                        else if (this.m_WizPages[i] is WizPageManualOrScheduled)
                        {
                            this.m_WizPages[i].ShowPage = false;
                        }
                        else if (this.m_WizPages[i] is WizPageProtectionFinish)
                        {
                            this.m_WizPages[i].ShowPage = true;
                        }
                    }
                }
                return result;
            }
            ((VProObj.IImageJob) base.m_ImageJob).RunOnce = false;
            // For non-optical destinations, all three following page types are shown again,
            // undoing any earlier optical choice.
            bool pastThisPage = false;
            for (int j = 0; j < this.m_WizPages.Length; j++)
            {
                if (this.m_WizPages[j] is WizPageProtectionLocation)
                {
                    pastThisPage = true;
                    continue;
                }
                if (pastThisPage)
                {
                    if (this.m_WizPages[j] is WizPageConfigOptions)
                    {
                        this.m_WizPages[j].ShowPage = true;
                    }
                    else if (this.m_WizPages[j] is WizPageManualOrScheduled)
                    {
                        this.m_WizPages[j].ShowPage = true;
                    }
                    else if (this.m_WizPages[j] is WizPageProtectionFinish)
                    {
                        this.m_WizPages[j].ShowPage = true;
                    }
                }
            }
            // The quota settings below apply only when creating a job; edits keep their existing
            // values.
            if (this.m_bCreateJob)
            {
                string backupDrive;
                bool sameDriveFound = false;
                try
                {
                    // The drive is taken from the display file name after its environment-variable
                    // part is removed. A failed lookup shows an error and stops Next.
                    string filename = VPro.GaldaLia.ProtectorUtils.RemoveEnvVarPart(location.DisplayFilename);
                    backupDrive = VPro.GaldaLia.UIMainUtils.GetBackupDrive(base.m_Connection, filename);
                }
                catch (Exception exception)
                {
                    Result rerror = new Result("ERR_GENERIC", new object[0]);
                    VPro.GaldaLia.VProUtils.ShowErrorMessage(base.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), rerror, VPro.GaldaLia.VProUtils.GetErrorMessage(exception.Message, false), VPro.GaldaLia.VProUtils.MessageFlags.Error);
                    return false;
                }
                // The first existing job whose first-volume location resolves to the same drive
                // supplies the quota settings, and the scan stops at that match. A failed lookup
                // for another job shows an error, leaves diskNumber null and skips only that job.
                VProObj.ImageJob[] jobs = base.m_Connection.Jobs;
                if (jobs != null)
                {
                    foreach (VProObj.ImageJob job in jobs)
                    {
                        object[] volumes = (object[]) ((VProObj.IImageJob) job).Volumes;
                        if (volumes != null)
                        {
                            VProObj.IImageLocation otherLocation = ((VProObj.IImageJob) job).get_Location((string) volumes[0]);
                            string diskNumber = null;
                            try
                            {
                                string path = VPro.GaldaLia.ProtectorUtils.RemoveEnvVarPart(otherLocation.DisplayFilename);
                                diskNumber = VPro.GaldaLia.UIMainUtils.GetBackupDrive(base.m_Connection, path);
                            }
                            catch (Exception driveException)
                            {
                                Result driveError = new Result("ERR_GENERIC", new object[0]);
                                VPro.GaldaLia.VProUtils.ShowErrorMessage(base.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), driveError, VPro.GaldaLia.VProUtils.GetErrorMessage(driveException.Message, false), VPro.GaldaLia.VProUtils.MessageFlags.Error);
                            }
                            // The comparison ignores case, so "E:" matches "e:". A null or empty
                            // drive for the other job never matches.
                            if (((backupDrive != null) && (diskNumber != null)) && ((diskNumber.Length != 0) && (backupDrive.ToLower() == diskNumber.ToLower())))
                            {
                                sameDriveFound = true;
                                VProObj.IImageJob2 currentJob = (VProObj.IImageJob2) base.m_ImageJob;
                                VProObj.IImageJob2 otherJob = (VProObj.IImageJob2) job;
                                currentJob.SizeQuotaMB = otherJob.SizeQuotaMB;
                                currentJob.NotifyOverSizeQuota = otherJob.NotifyOverSizeQuota;
                                currentJob.OverSizeQuotaAutoCleanup = otherJob.OverSizeQuotaAutoCleanup;
                                int index = 0;
                                // Locations pair with m_aVolumes by position. Each one takes the
                                // other job's quota-support flag and is re-attached to the job
                                // under its volume ID.
                                foreach (VProObj.Volume volume in base.m_aVolumes)
                                {
                                    base.m_aLocations[index].SupportsSizeQuota = otherLocation.SupportsSizeQuota;
                                    ((VProObj.IImageJob) base.m_ImageJob).set_Location(VPro.GaldaLia.VProUtils.GetVolumeID(volume), base.m_aLocations[index]);
                                    index++;
                                }
                                break;
                            }
                        }
                    }
                }
                if (!sameDriveFound)
                {
                    // With no job on the same drive, the quota is 0, over-quota notification is on
                    // and automatic cleanup is off.
                    VProObj.IImageJob2 newJob = (VProObj.IImageJob2) base.m_ImageJob;
                    newJob.SizeQuotaMB = 0;
                    newJob.NotifyOverSizeQuota = true;
                    newJob.OverSizeQuotaAutoCleanup = false;
                    int locationIndex = 0;
                    foreach (VProObj.Volume volume2 in base.m_aVolumes)
                    {
                        // Size quotas are supported unless the location is an IFolderLocation4
                        // with USB media rotation enabled.
                        base.m_aLocations[locationIndex].SupportsSizeQuota = (!(base.m_aLocations[locationIndex] is VProObj.IFolderLocation4) || !((VProObj.IFolderLocation4) base.m_aLocations[locationIndex]).USBMediaRotationEnabled) ? true : false;
                        ((VProObj.IImageJob) base.m_ImageJob).set_Location(VPro.GaldaLia.VProUtils.GetVolumeID(volume2), base.m_aLocations[locationIndex]);
                        locationIndex++;
                    }
                }
            }
            return true;
        }

        protected override void OnEditClicked(WizPageLocation wizPageLocation, EventArgs e)
        {
            try
            {
                string path = base.m_ucDestination.FolderPath.Trim();
                // The lookup may normalise the path through ref, and the rest of the handler uses
                // that returned path.
                VProObj.FolderLocation newLocation = VPro.GaldaLia.ProtectorUtils.GetLocationType(base.m_Connection, ref path);
                // Only edits of an existing job whose new location is a network location add a
                // destination here.
                if (!this.m_bCreateJob && (newLocation is VProObj.NetworkLocation))
                {
                    // The loop looks for a known destination whose display path prefixes the
                    // entered path, ignoring case. An exact match adds nothing. A match that is a
                    // network location lends its encrypted password, so an entry of
                    // "\\srv\share\sub" under a known "\\srv\share" reuses that password.
                    foreach (VProObj.IImageLocation destination in base.m_lDest)
                    {
                        string locationDisplayPath = VPro.GaldaLia.VProUtils.GetLocationDisplayPath(destination);
                        if (path.StartsWith(locationDisplayPath, StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (path.Equals(locationDisplayPath, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return;
                            }
                            if (destination is VProObj.INetworkLocation)
                            {
                                VProObj.INetworkLocation newNetworkLocation = newLocation as VProObj.INetworkLocation;
                                VProObj.INetworkLocation existingNetworkLocation = destination as VProObj.INetworkLocation;
                                newNetworkLocation.EncryptedPassword = existingNetworkLocation.EncryptedPassword;
                            }
                            break;
                        }
                    }
                    // When no known destination prefixes the path, the location is added without a
                    // copied password.
                    newLocation.Path = path;
                    VPro.GaldaLia.VProUtils.AddBackUpDestination(base.m_lDest, newLocation);
                }
            }
            catch (Exception exception)
            {
                // Failures are only written to debug output as the inner exception, and no dialog
                // is shown.
                VPro.GaldaLia.ProtectorUtils.OutputDebugInfo("Error: " + exception.InnerException);
            }
        }

        /// <summary>
        /// Write-only property; Next reads the array it sets.
        /// </summary>
        [System.ComponentModel.Description("The wizard pages to show."), System.ComponentModel.Category("Wizard")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage[] WizardPages
        {
            set
            {
                this.m_WizPages = value;
            }
        }
    }
}
