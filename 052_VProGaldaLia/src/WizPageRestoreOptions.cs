/*
 * Loads the settings of a restore job into option controls when the page is activated, and writes
 * them back when the user moves on. Activate first resolves the job's first destination through
 * the protector and derives flags from it: allocated, several destinations, can create logical or
 * primary, Windows volume and dynamic. It then fills the controls: active flag, original-signature
 * option, resize range, partition type, drive-letter list and image verification. Next copies the
 * control states into the same job, using separate try blocks for each newer job interface, so a
 * failed cast skips only that setting. The event handlers keep the Set Active and size controls in
 * step with the options that govern them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VPro.Resources;
using VProAuto;
using VProObj;
using UI.Controls;
using UI.Wizards;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Holds the restore job given at construction; Activate reads it and may change its SetActive
    /// value, and Next writes the user's choices into it.
    /// </summary>
    public class WizPageRestoreOptions : ClassicWizardPage
    {
        #region private constants

        /// <summary>
        /// Divisor and multiplier for converting between bytes and MB, applied twice: 1,073,741,824
        /// bytes / 1024 / 1024 = 1024 MB.
        /// </summary>
        private const int KILOBYTE = 1024;

        #endregion

        /// <summary>
        /// Source of the initial control values and target of Next.
        /// </summary>
        private RestoreJob restoreJob;
        private VProConnection m_Connection;
        /// <summary>
        /// Resolves destination strings into Destination objects, and supplies the disk list and
        /// the free drive letters.
        /// </summary>
        private IProtectorAuto protector;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPartitionType;
        private System.Windows.Forms.CheckBox ckbxCheckForErrors;
        private System.Windows.Forms.CheckBox ckbxFillDestination;
        private System.Windows.Forms.CheckBox ckbxSetActive;
        private System.Windows.Forms.CheckBox ckbxRestoreSignature;
        private System.Windows.Forms.RadioButton rbtnPrimary;
        private System.Windows.Forms.RadioButton rbtnLogical;
        private System.Windows.Forms.Label lblDriveLetter;
        private System.Windows.Forms.Label lblAdvOptions;
        private System.Windows.Forms.ComboBox cbxDriveLetter;
        private System.Windows.Forms.Label lblSelectOptions;
        private System.Windows.Forms.NumericUpDown nupdnResizeFill;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblImageVerification;
        private System.Windows.Forms.RadioButton rbtnIgnoreCorruption;
        private System.Windows.Forms.Panel panelImageVerification;
        private System.Windows.Forms.RadioButton rbtnNoImageVerification;
        private System.Windows.Forms.RadioButton rbtnPreVerify;

        /// <summary>
        /// InitializeComponent runs first so that the controls exist; conn must not be null,
        /// because its Protector is read right away.
        /// </summary>
        public WizPageRestoreOptions(VProConnection conn, RestoreJob restJob)
        {
            InitializeComponent();

            restoreJob = restJob;
            protector = conn.Protector;
            m_Connection = conn;
        }

        /// <summary>
        /// Replaces the "*"-prefixed design-time texts, including the header text set in
        /// InitializeComponent, with string table entries.
        /// </summary>
        public override void LocalizeText()
        {
            this.HeaderTitle = StringTable.GetString("LABEL_RESTORE_OPTIONS_TITLE");
            this.HeaderDescription = StringTable.GetString("LABEL_RESTORE_OPTIONS_SUBTITLE");

            lblSelectOptions.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_SELECT_OPTIONS");
            rbtnPreVerify.Text = StringTable.GetString("CB_RESTORE_OPTIONS_PREVERIFY");
            ckbxCheckForErrors.Text = StringTable.GetString("CB_RESTORE_OPTIONS_CHECKFORERRORS");
            ckbxFillDestination.Text = StringTable.GetString("CB_RESTORE_OPTIONS_RESIZE");
            lblAdvOptions.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_ADVANCED_OPTIONS");
            ckbxSetActive.Text = StringTable.GetString("CB_RESTORE_OPTIONS_SETACTIVE");
            lblPartitionType.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_PARTITIONTYPE");
            rbtnPrimary.Text = StringTable.GetString("RB_RESTORE_OPTIONS_PRIMARYPARTITION");
            rbtnLogical.Text = StringTable.GetString("RB_RESTORE_OPTIONS_LOGICALPARTITION");
            lblDriveLetter.Text = StringTable.GetString("LABEL_DRIVE_LETTER");
            ckbxRestoreSignature.Text = StringTable.GetString("CB_RESTORE_OPTIONS_ORIG_DISKSIG");
            lblSize.Text = StringTable.GetString("LABEL_SIZE_MB");
            rbtnIgnoreCorruption.Text = StringTable.GetString("CB_RESTORE_OPTIONS_IGNORE_CORRUPTION");
            lblImageVerification.Text = StringTable.GetString("LABEL_RESTORE_OPTIONS_IMAGE_VERIFICATION");
            rbtnNoImageVerification.Text = StringTable.GetString("CB_RESTORE_OPTIONS_NO_IMAGE_VERIFICATION");

            // The aligners run after the labels have their final text, pairing lblSize with the
            // size box and lblDriveLetter with the drive combo.
            ControlAligner aligner0 = new ControlAligner();
            aligner0.AddControls(lblSize, nupdnResizeFill);
            aligner0.LayoutColumn2(false);

            ControlAligner aligner = new ControlAligner();
            aligner.AddControls(lblDriveLetter, cbxDriveLetter);
            aligner.LayoutColumn2(false);
       }

        /// <summary>
        /// Works in two stages: if the destination facts cannot be read, ERR_DESTINATION_INVALID is
        /// shown and the controls are left untouched. Otherwise the controls are filled, with
        /// ERR_DESTINATION_PROPERTIES for unexpected failures. The inner try blocks swallow errors
        /// so that the later sections still run.
        /// </summary>
        public override void Activate()
        {
            Destination dest = null;
           	bool	bAllocated = false;			//Destination is allocated
            bool    bMultipleDestinations = false;	//Restore job has multiple destinations
            bool	bCreateLogical = false;         //Destination supports the creation of extra logical partitiona
            bool	bCreatePrimary = false;         //Destination supports the creation of a primary partition
            bool bWindowsVolume = false;			//Destination is a Windows volume
            bool bDynamic = false;                //Destination is a dynamic volume

            object[] dests = null;

            try
            {
                // An empty Destinations array makes dests[0] throw, which is reported as an
                // invalid destination; only the first entry supplies the flags below.
                dests = (object[])restoreJob.Destinations;
                
                dest = (Destination)protector.get_Destination((string)dests[0]);
                bMultipleDestinations = (dests.Length > 1);

                bAllocated = dest.Allocated;
                bCreateLogical = dest.CanCreateLogical;
                bCreatePrimary = dest.CanCreatePrimary;
                // Only an exact "*:\\" mount point sets this flag, which later enables the
                // drive-letter combo.
                bWindowsVolume = (dest.MountPoint == "*:\\");
                bDynamic = dest.Dynamic;
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_DESTINATION_INVALID");
                VProUtils.ShowErrorMessage(this.Handle,
                                            this.ParentForm.Text,
                                            res,
                                            ex.Message,
                                            VProUtils.MessageFlags.Error);
				return;
            }

            try
            {
                ///////////////////////////////
                // first try to enable "Set Active"
                if (dests.Length == 1)
                {
                                      string dstLogDisk = dests[0] as String;    
                    Destination destination = (Destination)protector.get_Destination(dstLogDisk);

                    string destMountPoint = destination.MountPoint;

                    bool isActive = false;
                    if (destination.Allocated)
                    {
                        Volume volume = ProtectorUtils.GetVolume(m_Connection, destMountPoint);
                        if (volume != null)
                        {
                            isActive = volume.Active;
                        }
                    }

                    restoreJob.SetActive = isActive;
                }

                // These reflect the job after the SetActive override above.
                ckbxFillDestination.Checked = restoreJob.FillDestination;
                ckbxCheckForErrors.Checked = restoreJob.CheckForSystemErrors;
                ckbxSetActive.Checked = restoreJob.SetActive;

                // Try to enable, disable or check the 'Restore to original disk signature'
                bool enableRestoreSignature = true;
                bool checkRestoreSignature = true;
                
                // The direct cast throws if the wizard parent is not a WizardRestoreVolume, and
                // that lands in the outer catch; a null image skips the signature checks and
                // leaves both flags true.
                IImage image = ((WizardRestoreVolume)this.WizParent).Image as IImage;
                if (image != null)
                {
                    uint originalDiskSignature = image.DiskSignature;
                    object[] disks = (object[])protector.Disks;
                    // DiskString is a 1-based disk number: "2" selects disks[1]. A null or
                    // non-numeric string leaves the signature option enabled and checked.
                    int diskNumber = -1;
                    if (dest.DiskString != null && Int32.TryParse(dest.DiskString, out diskNumber))
                    {
                        if (diskNumber <= disks.Length)
                        {
                            IDisk2 destinationDisk = (IDisk2)disks[diskNumber - 1];
                            if (disks != null)
                            {
                                // Example: the image signature is A, the destination disk has B,
                                // and disk 3 has A. The loop reaches disk 3, the helper finds a
                                // disk whose signature differs from B but equals A, and the option
                                // is disabled. If only the destination itself carries A, the
                                // helper skips it and the option stays enabled.
                                foreach (IDisk2 disk in disks)
                                {
                                    if (originalDiskSignature == disk.Signature)
                                    {
                                        if (IsDiskSignatureExistsForAnyOtherDisk(originalDiskSignature, (object[])disks, destinationDisk))
                                        {
                                            enableRestoreSignature = false;
                                            break;
                                        }
                                    }
                                }
                            }                        
                        }
                        else
                        {
                            // We have an offline disk.
                            // If the disk signatures of the image and the destination disk are equal then we disbale the option 'Restore original signature'. 
                            // The restore job disable this option automatically, because it cannot find a "diskID" for an offline disk.
                            if (originalDiskSignature == dest.DiskSignature)
                            {
                                enableRestoreSignature = false;
                            }
                            else // if we have am offline disk and the signatures do not match then we uncheck the option "Restore original signature" too.
                            {
                                checkRestoreSignature = false;
                            }
                        }
                    }
                }
                
                // The "Restore original signature" ALWAYS has to be disabld for dynamic disks, so we AND with "!bDynamic";
                ckbxRestoreSignature.Enabled = !bDynamic && enableRestoreSignature;
                // Checked only when the job offers IRestoreJob2 with RestoreOriginalSig set, the
                // destination is not dynamic, and the offline-mismatch case has not cleared
                // checkRestoreSignature.
                IRestoreJob2 restJobRestoreSig = restoreJob as IRestoreJob2;
                ckbxRestoreSignature.Checked = !bDynamic
                                            && restJobRestoreSig != null
                                            && restJobRestoreSig.RestoreOriginalSig
                                            && checkRestoreSignature;
                                
                try    // Isn't implemented in all versions
                {
                    // Throws when the job lacks IRestoreJob3; the empty catch then skips the whole
                    // resize setup, and the size box keeps its previous range.
                    IRestoreJob3 rj3 = (IRestoreJob3)restoreJob;

                    
                    decimal destSizeInMB;
                    // The minimum is the job's MinVolumeSize in MB.
                    decimal minSourceF = (decimal)rj3.MinVolumeSize / KILOBYTE / KILOBYTE;
                    nupdnResizeFill.Minimum = minSourceF;

                    // The maximum is the summed size of all destinations: 500 MB and 1500 MB
                    // destinations give 2000 MB. dests is reassigned here, and the drive-letter
                    // loop below uses this array.
                    decimal totalUnallocatedSizeForDestinations = 0;
                    dests = (object[])rj3.Destinations;
                    foreach (string dstDisk in dests)
                    {
                        Destination destination = protector.get_Destination(dstDisk) as Destination;
                        totalUnallocatedSizeForDestinations += destination.Size;
                    }
                    destSizeInMB = totalUnallocatedSizeForDestinations / KILOBYTE / KILOBYTE;
                    nupdnResizeFill.Maximum = destSizeInMB;
                    // With resizing off, the box shows the full destination size; with it on, the
                    // value set earlier is kept, limited by NumericUpDown to the new range.
                    if (!(ckbxFillDestination.Checked))
                    {
                        nupdnResizeFill.Value = destSizeInMB;
                    }
                }
                catch (Exception) {}

                // Destination options
                rbtnPrimary.Enabled = !bAllocated && bCreatePrimary && bCreateLogical;
                // Both partition buttons are enabled only for an unallocated destination that can
                // take either kind; otherwise the choice below is fixed.
                rbtnLogical.Enabled = !bAllocated && bCreatePrimary && bCreateLogical;

                // Priority: only primary possible, then primary; only logical possible, then
                // logical; otherwise an existing logical destination or the job's MakeLogical
                // picks logical, else primary. Setting rbtnPrimary fires
                // rbtnPrimary_CheckedChanged.
                if (bCreatePrimary && !bCreateLogical)
                {
                    rbtnPrimary.Checked = true;
                }
                else if (bCreateLogical && !bCreatePrimary)
                {
                    rbtnLogical.Checked = true;
                }
                else if (dest.Logical || restoreJob.MakeLogical)
                {
                    rbtnLogical.Checked = true;
                }
                else
                {
                    rbtnPrimary.Checked = true;
                }

                // Resizing can be chosen for an unallocated destination or when the job has
                // several destinations.
                ckbxFillDestination.Enabled = !bAllocated || bMultipleDestinations;
                // Called directly because the earlier Checked assignment fires CheckedChanged only
                // when the value actually changes; the handler ignores its arguments, so nulls are
                // fine.
                ckbxFillDestination_CheckedChanged(null, null);

                // Applied again after the partition choice because the CheckedChanged handler does
                // not take dynamic volumes into account.
                ckbxSetActive.Enabled = rbtnPrimary.Checked && !bDynamic;
                if (!ckbxSetActive.Enabled)
                {
                    ckbxSetActive.Checked = false;
                }

                try
                {
                    //NOTE2_2: no need to get the NewMountPoint for DataExchange, because we are now connected to the RSU and not to the source machine - the drive letter is displayed from the restore preferences - moved also to the first page of the wizard
                    cbxDriveLetter.Items.Clear();
                    // Free letters plus each destination's own letter: "E:\\" adds "E:". Mount
                    // points shorter than three characters or starting with '*' add nothing.
                    cbxDriveLetter.Items.AddRange((object[])protector.AvailableDriveLetters);

                    for (int i = 0; i < dests.Length; i++)
                    {
                        string destMp = ((Destination)protector.get_Destination((string)dests[i])).MountPoint;

                        if (destMp.Length >= 3 && destMp[0] != '*')
                        {
                            cbxDriveLetter.Items.Add(destMp.Substring(0, 2));
                        }
                    }

                    // Turning Sorted on sorts the current items once; turning it off keeps the
                    // "none" entry inserted next at index 0 instead of having it sorted in.
                    cbxDriveLetter.Sorted = true;
                    cbxDriveLetter.Sorted = false;
                    cbxDriveLetter.Items.Insert(0, StringTable.GetString("DRIVE_LETTER_NONE"));

                    cbxDriveLetter.SelectedIndex = 0;

                    string destLetter = "";

                    // Volume Letter Options
                    cbxDriveLetter.Enabled = lblDriveLetter.Enabled = (bWindowsVolume || bMultipleDestinations);

                    // When enabled, the job's NewMountPoint is preselected if set; when disabled,
                    // the destination's own letter is used, so "F:\\" gives "F:".
                    if (cbxDriveLetter.Enabled)
                    {
                        if (restoreJob.NewMountPoint.Length > 0)
                        {
                            destLetter = restoreJob.NewMountPoint;
                        }
                    }
                    else if (dest.MountPoint.Length == 3)
                    {
                        destLetter = dest.MountPoint.Substring(0, 2);
                    }

                    // A letter that is not in the list leaves "none" selected at this point.
                    if (cbxDriveLetter.Items.Contains(destLetter))
                    {
                        cbxDriveLetter.SelectedItem = destLetter;
                    }

                    // Whenever a real letter exists, "none" is replaced by the first listed
                    // letter; "none" stays selected only when it is the only entry.
                    if (cbxDriveLetter.Items.Count > 1)
                    {
                        if (cbxDriveLetter.SelectedIndex <= 0)
                        {
                            cbxDriveLetter.SelectedIndex = 1;
                        }
                    }
                    else
                    {
                        cbxDriveLetter.SelectedIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                    Result res = new Result("ERR_AVAILABLE_DRIVE_LETTERS");
                    VProUtils.ShowErrorMessage(this.Handle,
                                               this.ParentForm.Text,
                                               res,
                                               ex.Message,
                                               VProUtils.MessageFlags.Error);
                }

                //pre-verify image file options

                try
                {
                    // Throws without IRestoreJob5, leaving all three verification buttons as they
                    // were.
                    IRestoreJob5 restoreJob5 = (IRestoreJob5)restoreJob;

                    // The three buttons share panelImageVerification, so checking one clears the
                    // others. If PreVerifyImage and IgnoreCorruption are both true, the later
                    // assignment wins and Ignore corruption ends up checked.
                    rbtnPreVerify.Checked = restoreJob.PreVerifyImage;
                
                    rbtnIgnoreCorruption.Checked = restoreJob5.IgnoreCorruption;
                    // The value PreVerifyImage stores only the radio button selection.
                    // If PreVerifyImage is false and the rbtnIgnoreCorruption is checked 
                    // it means that the user checked rbtnNoImageVerification
                    rbtnNoImageVerification.Checked = (!restoreJob.PreVerifyImage && !restoreJob5.IgnoreCorruption);
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_DESTINATION_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle,
                                           this.ParentForm.Text,
                                           res,
                                           ex.Message,
                                           VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Returns true when some disk whose signature differs from the destination's carries the
        /// image signature. Disks sharing the destination's signature are treated as the
        /// destination and skipped; an empty array gives false.
        /// </summary>
        private bool IsDiskSignatureExistsForAnyOtherDisk(uint imageDiskSignature, object[] disks, IDisk2 destinationDisk)
        {
            foreach (IDisk2 disk in disks)
            {
                if (disk.Signature != destinationDisk.Signature)
                {
                    if (imageDiskSignature == disk.Signature)
                    {
                        // Now we have found that the signature of the destinaiton disk matches to another disk which is 
                        // not the destination disk. In this case we must disabe the option "restore to original disk signature"
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true to let the wizard advance. A failure in the core settings shows
        /// ERR_UPDATING_SETTINGS and returns false, while failures in the fill-size, signature or
        /// verification blocks are dropped silently and Next still returns true.
        /// </summary>
        public override bool Next()
        {
            try
            {
                restoreJob.FillDestination = ckbxFillDestination.Checked;
                restoreJob.CheckForSystemErrors = ckbxCheckForErrors.Checked;
                restoreJob.SetActive = ckbxSetActive.Checked;

                restoreJob.MakeLogical = rbtnLogical.Checked;

                // MB back to bytes: 2000 MB becomes 2,097,152,000 bytes. The decimal-to-ulong cast
                // truncates any fraction.
                try
                {
                    ((IRestoreJob3)restoreJob).FillVolumeSize = (ulong)(nupdnResizeFill.Value) * KILOBYTE * KILOBYTE;
                }
                catch (Exception) { }

                string driveLetter = (string)cbxDriveLetter.SelectedItem;
                // The "none" entry is recognised by its localized text and stored as an empty
                // mount point.
                restoreJob.NewMountPoint = (driveLetter == StringTable.GetString("DRIVE_LETTER_NONE")) ? "" : driveLetter;
                restoreJob.DismountDestination = false;

                try
                {
                    ((IRestoreJob2)restoreJob).RestoreOriginalSig = ckbxRestoreSignature.Checked;
                }
                catch (Exception) { }

                try
                {
                    //pre-verify image file options
                    IRestoreJob5 restoreJob5 = (IRestoreJob5)restoreJob;

                    // Both flags are cleared first, so "No verification" stores false for both,
                    // which is the state Activate reads back as that button.
                    restoreJob5.IgnoreCorruption = false;
                    restoreJob.PreVerifyImage = false;

                    if (rbtnIgnoreCorruption.Checked)
                    {
                        restoreJob5.IgnoreCorruption = true;
                    }
                    else if (rbtnPreVerify.Checked)
                    {
                        restoreJob.PreVerifyImage = true;
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle,
                                           this.ParentForm.Text,
                                           res,
                                           ex.Message,
                                           VProUtils.MessageFlags.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enables Set Active only for a primary partition and unchecks it otherwise; the
        /// dynamic-volume rule is added only in Activate.
        /// </summary>
        private void rbtnPrimary_CheckedChanged(object sender, EventArgs e)
        {
            ckbxSetActive.Enabled = rbtnPrimary.Checked;
            if (!ckbxSetActive.Enabled)
            {
                ckbxSetActive.Checked = false;
            }
        }

	    /// <summary>
	    /// Keeps the size label and size box enabled exactly while resizing is chosen.
	    /// </summary>
	    private void ckbxFillDestination_CheckedChanged(object sender, EventArgs e)
	    {
            if (ckbxFillDestination.Checked)
            {
                lblSize.Enabled = true;
                nupdnResizeFill.Enabled = true;
            }
            else
            {
                lblSize.Enabled = false;
                nupdnResizeFill.Enabled = false;
            }
	    }

        /// <summary>
        /// A blank size box is filled with the maximum, the full destination size, when focus
        /// leaves it, so Next never reads an empty entry.
        /// </summary>
        private void nupdnResizeFill_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (nupdnResizeFill.Text == null || nupdnResizeFill.Text == string.Empty)
            {
                nupdnResizeFill.Text = nupdnResizeFill.Maximum.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: it wires three handlers (fill checkbox, primary button, size
        /// validation). The verification buttons sit in their own panel, so they form a group
        /// separate from the primary and logical buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPartitionType = new System.Windows.Forms.Label();
            this.ckbxCheckForErrors = new System.Windows.Forms.CheckBox();
            this.ckbxFillDestination = new System.Windows.Forms.CheckBox();
            this.ckbxSetActive = new System.Windows.Forms.CheckBox();
            this.ckbxRestoreSignature = new System.Windows.Forms.CheckBox();
            this.rbtnPrimary = new System.Windows.Forms.RadioButton();
            this.rbtnLogical = new System.Windows.Forms.RadioButton();
            this.lblDriveLetter = new System.Windows.Forms.Label();
            this.lblAdvOptions = new System.Windows.Forms.Label();
            this.cbxDriveLetter = new System.Windows.Forms.ComboBox();
            this.lblSelectOptions = new System.Windows.Forms.Label();
            this.nupdnResizeFill = new System.Windows.Forms.NumericUpDown();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblImageVerification = new System.Windows.Forms.Label();
            this.rbtnIgnoreCorruption = new System.Windows.Forms.RadioButton();
            this.panelImageVerification = new System.Windows.Forms.Panel();
            this.rbtnPreVerify = new System.Windows.Forms.RadioButton();
            this.rbtnNoImageVerification = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.nupdnResizeFill)).BeginInit();
            this.panelImageVerification.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPartitionType
            // 
            this.lblPartitionType.AutoSize = true;
            this.lblPartitionType.Location = new System.Drawing.Point(49, 262);
            this.lblPartitionType.Name = "lblPartitionType";
            this.lblPartitionType.Size = new System.Drawing.Size(75, 13);
            this.lblPartitionType.TabIndex = 0;
            this.lblPartitionType.Text = "*Partition type:";
            // 
            // ckbxCheckForErrors
            // 
            this.ckbxCheckForErrors.AutoSize = true;
            this.ckbxCheckForErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxCheckForErrors.Location = new System.Drawing.Point(28, 124);
            this.ckbxCheckForErrors.Name = "ckbxCheckForErrors";
            this.ckbxCheckForErrors.Size = new System.Drawing.Size(162, 18);
            this.ckbxCheckForErrors.TabIndex = 3;
            this.ckbxCheckForErrors.Text = "*Check for file system &errors";
            // 
            // ckbxFillDestination
            // 
            this.ckbxFillDestination.AutoSize = true;
            this.ckbxFillDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxFillDestination.Location = new System.Drawing.Point(28, 146);
            this.ckbxFillDestination.Name = "ckbxFillDestination";
            this.ckbxFillDestination.Size = new System.Drawing.Size(231, 18);
            this.ckbxFillDestination.TabIndex = 4;
            this.ckbxFillDestination.Text = "*&Resize volume to fill unallocated space to";
            this.ckbxFillDestination.CheckedChanged += new System.EventHandler(this.ckbxFillDestination_CheckedChanged);
            // 
            // ckbxSetActive
            // 
            this.ckbxSetActive.AutoSize = true;
            this.ckbxSetActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxSetActive.Location = new System.Drawing.Point(49, 217);
            this.ckbxSetActive.Name = "ckbxSetActive";
            this.ckbxSetActive.Size = new System.Drawing.Size(262, 18);
            this.ckbxSetActive.TabIndex = 5;
            this.ckbxSetActive.Text = "*Set volume &active (for booting operating system)";
            // 
            // ckbxRestoreSignature
            // 
            this.ckbxRestoreSignature.AutoSize = true;
            this.ckbxRestoreSignature.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxRestoreSignature.Location = new System.Drawing.Point(49, 240);
            this.ckbxRestoreSignature.Name = "ckbxRestoreSignature";
            this.ckbxRestoreSignature.Size = new System.Drawing.Size(177, 18);
            this.ckbxRestoreSignature.TabIndex = 6;
            this.ckbxRestoreSignature.Text = "*Restore &original disk signature";
            // 
            // rbtnPrimary
            // 
            this.rbtnPrimary.AutoSize = true;
            this.rbtnPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnPrimary.Location = new System.Drawing.Point(70, 282);
            this.rbtnPrimary.Name = "rbtnPrimary";
            this.rbtnPrimary.Size = new System.Drawing.Size(109, 18);
            this.rbtnPrimary.TabIndex = 7;
            this.rbtnPrimary.Text = "*&Primary partition";
            this.rbtnPrimary.CheckedChanged += new System.EventHandler(this.rbtnPrimary_CheckedChanged);
            // 
            // rbtnLogical
            // 
            this.rbtnLogical.AutoSize = true;
            this.rbtnLogical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnLogical.Location = new System.Drawing.Point(70, 305);
            this.rbtnLogical.Name = "rbtnLogical";
            this.rbtnLogical.Size = new System.Drawing.Size(109, 18);
            this.rbtnLogical.TabIndex = 8;
            this.rbtnLogical.Text = "*&Logical partition";
            // 
            // lblDriveLetter
            // 
            this.lblDriveLetter.AutoSize = true;
            this.lblDriveLetter.Location = new System.Drawing.Point(28, 331);
            this.lblDriveLetter.Name = "lblDriveLetter";
            this.lblDriveLetter.Size = new System.Drawing.Size(65, 13);
            this.lblDriveLetter.TabIndex = 9;
            this.lblDriveLetter.Text = "*&Drive letter:";
            this.lblDriveLetter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblAdvOptions
            // 
            this.lblAdvOptions.AutoSize = true;
            this.lblAdvOptions.Location = new System.Drawing.Point(28, 197);
            this.lblAdvOptions.Name = "lblAdvOptions";
            this.lblAdvOptions.Size = new System.Drawing.Size(94, 13);
            this.lblAdvOptions.TabIndex = 10;
            this.lblAdvOptions.Text = "*Advance options:";
            this.lblAdvOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxDriveLetter
            // 
            this.cbxDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDriveLetter.FormattingEnabled = true;
            this.cbxDriveLetter.Location = new System.Drawing.Point(130, 327);
            this.cbxDriveLetter.Name = "cbxDriveLetter";
            this.cbxDriveLetter.Size = new System.Drawing.Size(112, 21);
            this.cbxDriveLetter.TabIndex = 12;
            // 
            // lblSelectOptions
            // 
            this.lblSelectOptions.AutoSize = true;
            this.lblSelectOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSelectOptions.Location = new System.Drawing.Point(14, 14);
            this.lblSelectOptions.Name = "lblSelectOptions";
            this.lblSelectOptions.Size = new System.Drawing.Size(166, 13);
            this.lblSelectOptions.TabIndex = 13;
            this.lblSelectOptions.Text = "*Select the restore options to use:";
            this.lblSelectOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // nupdnResizeFill
            // 
            this.nupdnResizeFill.Enabled = false;
            this.nupdnResizeFill.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nupdnResizeFill.Location = new System.Drawing.Point(122, 168);
            this.nupdnResizeFill.Name = "nupdnResizeFill";
            this.nupdnResizeFill.Size = new System.Drawing.Size(85, 20);
            this.nupdnResizeFill.TabIndex = 14;
            this.nupdnResizeFill.Validating += new System.ComponentModel.CancelEventHandler(this.nupdnResizeFill_Validating);
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(42, 171);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(59, 13);
            this.lblSize.TabIndex = 16;
            this.lblSize.Text = "*Size (MB):";
            // 
            // lblImageVerification
            // 
            this.lblImageVerification.AutoSize = true;
            this.lblImageVerification.Location = new System.Drawing.Point(28, 33);
            this.lblImageVerification.Name = "lblImageVerification";
            this.lblImageVerification.Size = new System.Drawing.Size(98, 13);
            this.lblImageVerification.TabIndex = 18;
            this.lblImageVerification.Text = "*Image Verification:";
            // 
            // rbtnIgnoreCorruption
            // 
            this.rbtnIgnoreCorruption.AutoSize = true;
            this.rbtnIgnoreCorruption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnIgnoreCorruption.Location = new System.Drawing.Point(2, 3);
            this.rbtnIgnoreCorruption.Name = "rbtnIgnoreCorruption";
            this.rbtnIgnoreCorruption.Size = new System.Drawing.Size(146, 18);
            this.rbtnIgnoreCorruption.TabIndex = 20;
            this.rbtnIgnoreCorruption.Text = "*Ignore image corruption";
            // 
            // panelImageVerification
            // 
            this.panelImageVerification.AutoSize = true;
            this.panelImageVerification.Controls.Add(this.rbtnPreVerify);
            this.panelImageVerification.Controls.Add(this.rbtnNoImageVerification);
            this.panelImageVerification.Controls.Add(this.rbtnIgnoreCorruption);
            this.panelImageVerification.Location = new System.Drawing.Point(45, 50);
            this.panelImageVerification.Name = "panelImageVerification";
            this.panelImageVerification.Size = new System.Drawing.Size(334, 71);
            this.panelImageVerification.TabIndex = 21;
            // 
            // rbtnPreVerify
            // 
            this.rbtnPreVerify.AutoSize = true;
            this.rbtnPreVerify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnPreVerify.Location = new System.Drawing.Point(2, 26);
            this.rbtnPreVerify.Name = "rbtnPreVerify";
            this.rbtnPreVerify.Size = new System.Drawing.Size(252, 18);
            this.rbtnPreVerify.TabIndex = 23;
            this.rbtnPreVerify.Text = "*&Verify image file before restore (recommended)";
            // 
            // rbtnNoImageVerification
            // 
            this.rbtnNoImageVerification.AutoSize = true;
            this.rbtnNoImageVerification.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnNoImageVerification.Location = new System.Drawing.Point(2, 49);
            this.rbtnNoImageVerification.Name = "rbtnNoImageVerification";
            this.rbtnNoImageVerification.Size = new System.Drawing.Size(256, 18);
            this.rbtnNoImageVerification.TabIndex = 21;
            this.rbtnNoImageVerification.Text = "*Do no&amp;t verify recovery point before restore";
            // 
            // WizPageRestoreOptions
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelImageVerification);
            this.Controls.Add(this.lblImageVerification);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.nupdnResizeFill);
            this.Controls.Add(this.lblSelectOptions);
            this.Controls.Add(this.cbxDriveLetter);
            this.Controls.Add(this.lblAdvOptions);
            this.Controls.Add(this.lblDriveLetter);
            this.Controls.Add(this.rbtnLogical);
            this.Controls.Add(this.rbtnPrimary);
            this.Controls.Add(this.ckbxRestoreSignature);
            this.Controls.Add(this.ckbxSetActive);
            this.Controls.Add(this.ckbxFillDestination);
            this.Controls.Add(this.ckbxCheckForErrors);
            this.Controls.Add(this.lblPartitionType);
            this.HeaderDescription = "*Select the events that will automatically create a recovery point.";
            this.HeaderTitle = "*Event Driven Incrementals";
            this.Name = "WizPageRestoreOptions";
            this.Size = new System.Drawing.Size(382, 355);
            ((System.ComponentModel.ISupportInitialize)(this.nupdnResizeFill)).EndInit();
            this.panelImageVerification.ResumeLayout(false);
            this.panelImageVerification.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
