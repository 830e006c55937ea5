/*
 * Presents and edits the options of a volume copy job inside a wizard. The constructor builds the
 * controls, keeps the job and the connection's protector, and loads the localized texts. Activate
 * reads the destinations and the job into the controls, enabling each option only where the
 * destination allows it. Next writes the control states back into the same job object. Failures in
 * either path are shown in an error message box instead of being thrown to the wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Controls;
using UI.Wizards;

namespace VPro.GaldaLia
{
    public class WizPageCopyOptions : ClassicWizardPage
    {
        /// <summary>
        /// Shared with the caller: Next writes the chosen options straight into this object, and
        /// Activate reads its current values back on each visit.
        /// </summary>
        private VProObj.CopyJob copyJob;

        private VProConnection m_Connection;
        /// <summary>
        /// Stays null when the constructor gets a null connection; Activate then fails in its first
        /// try block and shows the invalid-destination message.
        /// </summary>
        private VProAuto.IProtectorAuto protector;
        private IContainer components;
        private Label lblPartitionType;
        private CheckBox ckbxCheckForSrcErrors;
        private CheckBox ckbxCheckForDestErrors;
        private CheckBox ckbxFillDestination;
        private CheckBox ckbxSetActive;
        private CheckBox ckbxSmartSectCopy;
        private CheckBox ckbxIgnoreBadSectors;
        private RadioButton rbtnPrimary;
        private RadioButton rbtnLogical;
        private Label lblDriveLetter;
        private CheckBox ckbxCopyMBR;
        private ComboBox cbxDriveLetter;
        private MnemonicLinkLabel m_llTellMeMore;

        public WizPageCopyOptions( VProConnection conn, VProObj.CopyJob cpyJob )
            : base()
        {
            InitializeComponent();
            copyJob = cpyJob;

            this.m_Connection = conn;
            if ( this.m_Connection != null )
            {
                this.protector = this.m_Connection.Protector;
            }

            // Must follow InitializeComponent, because it sets text on controls that are created
            // there.
            LoadStrings();
        }

        public override void LocalizeText()
        {

        }

        private void LoadStrings()
        {
            this.HeaderTitle = Resources.StringTable.GetString("LABEL_COPYVOLUME_OPTIONS_TITLE");
            this.HeaderDescription = Resources.StringTable.GetString("LABEL_COPYVOLUME_OPTIONS_SUBTITLE");

            this.ckbxCheckForSrcErrors.Text = Resources.StringTable.GetString("CB_COPYVOLUME_OPTIONS_CHECKFORSRCERRORS");
            this.ckbxCheckForDestErrors.Text = Resources.StringTable.GetString("CB_COPYVOLUME_OPTIONS_CHECKFORDESTERRORS");
            this.ckbxFillDestination.Text = Resources.StringTable.GetString("CB_OPTIONS_FILLDESTINATION");
            this.ckbxSetActive.Text = Resources.StringTable.GetString("CB_RESTORE_OPTIONS_SETACTIVE");
            this.ckbxSmartSectCopy.Text = Resources.StringTable.GetString("CB_OPTIONS_SMARTSECTOR");
            this.ckbxIgnoreBadSectors.Text = Resources.StringTable.GetString("CB_ADVANCEDOPTIONS_BADSECTORS");
            this.lblPartitionType.Text = Resources.StringTable.GetString("LABEL_COPYVOLUME_OPTIONS_PARTITIONTYPE");
            this.rbtnPrimary.Text = Resources.StringTable.GetString("BUTTON_PRIMARY_PARTITION");
            this.rbtnLogical.Text = Resources.StringTable.GetString("RB_RESTORE_OPTIONS_LOGICALPARTITION");
            this.lblDriveLetter.Text = Resources.StringTable.GetString("LABEL_DRIVE_LETTER");

            this.ckbxCopyMBR.Text = Resources.StringTable.GetString("RB_COPYVOLUME_OPTIONS_COPYMBR");

            this.m_llTellMeMore.Text = Resources.StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");

            ControlAligner caDriveLetter = new ControlAligner();
            caDriveLetter.AddControls(this.lblDriveLetter, this.cbxDriveLetter);
            caDriveLetter.LayoutColumn2(false);
        }

        /// <summary>
        /// Rebuilds every control state from the job and the destinations each time the page is
        /// shown, so edits made elsewhere in the wizard are reflected here.
        /// </summary>
        public override void Activate()
        {
            VProObj.Destination dest = null;
            bool exists = false;
            bool multipleDestinations = false;
            bool canCreateLogical = false;
            bool canCreatePrimary = false;
            bool dlgCantFormat = false;
            bool dynamic = false;

            // Determine sizes.
            try
            {
                // Only the first destination id decides the partition type, format and MBR checks
                // below; the rest count only toward the total size and the multiple-destination
                // flag.
                object [] destArray = (object[])copyJob.Destinations;

                dest = (VProObj.Destination)(protector.get_Destination(((string)destArray[0])));
                multipleDestinations = destArray.Length > 1;

                exists = dest.Allocated;
                canCreateLogical = dest.CanCreateLogical;
                canCreatePrimary = dest.CanCreatePrimary;
                // True only when the mount point is exactly "*:\\"; this, or having several
                // destinations, is what enables the drive letter choice further down.
                dlgCantFormat = (dest.MountPoint == "*:\\");
                dynamic = dest.Dynamic;

                // Example: a 500 MB source with two 200 MB destinations gives a total of 400, so
                // the SmartSector box is disabled and unchecked, and Next then stores SmartSector
                // as true.
                int total = 0;
                foreach (object str in destArray)
                {
                    VProObj.Destination d = (VProObj.Destination)(protector.get_Destination(str as string));
                    total += d.SizeMB;
                }
                if (this.m_Connection.GetVolume(copyJob.SourceVolumeID).SizeMB > total)
                {
                    ckbxSmartSectCopy.Enabled = ckbxSmartSectCopy.Checked = false;
                }
                else
                {
                    ckbxSmartSectCopy.Enabled = true;
                }
            }
            catch (Exception e)
            {
                Result res = 
                    new Result("ERR_DESTINATION_INVALID");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.ParentForm.Text, 
                    res, 
                    e.Message, 
                    VProUtils.MessageFlags.Error);
                // Leaves the rest of the controls as they were, so none of the job's settings are
                // loaded after a destination lookup fails.
                return;
            }
            // Set checkboxes.
            try
            {
                this.ckbxFillDestination.Checked = copyJob.FillDestination;
                this.ckbxCheckForSrcErrors.Checked = copyJob.CheckSourceFileSystem;
                this.ckbxCheckForDestErrors.Checked = copyJob.CheckDestinationFileSystem;
                this.rbtnLogical.Checked = copyJob.MakeDestinationLogical;
                this.ckbxSetActive.Checked = copyJob.SetDestinationActive;
                // The checkbox disables SmartSector, so its checked state is the inverse of
                // copyJob.SmartSector, unless the size check above has forced it off. Next
                // applies the same inversion.
                this.ckbxSmartSectCopy.Checked = !copyJob.SmartSector && this.ckbxSmartSectCopy.Enabled;
                this.ckbxIgnoreBadSectors.Checked = copyJob.SkipBadSectors;
                this.ckbxCopyMBR.Checked = copyJob.CopyMasterBootRecord;

                // Both buttons are enabled only for an unallocated destination that allows either
                // type; otherwise the type chosen below cannot be changed by the user.
                this.rbtnPrimary.Enabled = (!exists) & canCreatePrimary & canCreateLogical;
                this.rbtnLogical.Enabled = (!exists) & canCreatePrimary & canCreateLogical;

                // Forced types win first. Example: primary allowed and logical not gives Primary
                // even when the job asks for logical. Only when both or neither are allowed do the
                // destination's state and the job's preference decide, with Primary as the
                // fallback.
                if (canCreatePrimary && !canCreateLogical)
                {
                    this.rbtnPrimary.Checked = true;
                }
                else if (canCreateLogical && !canCreatePrimary)
                {
                    this.rbtnLogical.Checked = true;
                }
                else if (dest.Logical || copyJob.MakeDestinationLogical)
                {
                    this.rbtnLogical.Checked = true;
                }
                else
                {
                    this.rbtnPrimary.Checked = true;
                }

                // Non-bitwise in effect: resizing to fill is offered for a new partition or
                // whenever there are several destinations.
                this.ckbxFillDestination.Enabled = (!exists) | (multipleDestinations);
                // Runs after the radio buttons are set, so it replaces the state left by
                // rbtnPrimary_CheckedChanged, which does not look at the dynamic flag.
                this.ckbxSetActive.Enabled = rbtnPrimary.Checked && !dynamic;

                // Load the drive letters
                try
                {
                    // Index 0 is always the localized "none" entry, and selecting it on each visit
                    // means a mount point saved earlier is not shown again.
                    this.cbxDriveLetter.Items.Clear();
                    this.cbxDriveLetter.Items.Add(Resources.StringTable.GetString("DRIVE_LETTER_NONE"));
                    this.cbxDriveLetter.Items.AddRange((object[])protector.AvailableDriveLetters);
                    this.cbxDriveLetter.Enabled = this.lblDriveLetter.Enabled = (dlgCantFormat | multipleDestinations);
                    this.cbxDriveLetter.SelectedIndex = 0;
                }
                catch (Exception e)
                {
                    Result res = 
                        new Result("ERR_AVAILABLE_DRIVE_LETTERS");
                    VProUtils.ShowErrorMessage(this.Handle, 
                        this.ParentForm.Text, 
                        res, 
                        e.Message, 
                        VProUtils.MessageFlags.Error);
                }
                try
                {
                    object[] objects = (object[])this.m_Connection.GetVolume(this.copyJob.SourceVolumeID).Segments;
                    VProObj.Segment src = (VProObj.Segment)(objects[0]);
                    // Adds one to the source segment's disk number before comparing it with
                    // dest.Disk. Example: DiskNumber 0 with dest.Disk 2 enables the box, while
                    // dest.Disk 1 disables it. A source spread over more than one segment never
                    // enables it.
                    if (objects.Length == 1 && ((src.DiskNumber + 1) != dest.Disk))
                    {
                        this.ckbxCopyMBR.Enabled = true;
                    }
                    else
                    {
                        this.ckbxCopyMBR.Enabled = false;
                    }
                }
                catch (Exception e)
                {
                    Result res = 
                        new Result("ERR_VOLUME_PROPERTIES");
                    VProUtils.ShowErrorMessage(this.Handle, 
                        this.ParentForm.Text, 
                        res, 
                        e.Message, 
                        VProUtils.MessageFlags.Error);
                    return;
                }
            }
            catch (Exception e)
            {
                Result res = 
                    new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, 
                    this.ParentForm.Text, 
                    res, 
                    e.Message, 
                    VProUtils.MessageFlags.Error);
                return;
            }
        }

        /// <summary>
        /// Returns false after showing the error if any write fails; returns true once every option
        /// has been copied into the job.
        /// </summary>
        public override bool Next()
        {
            try
            {
                copyJob.FillDestination = this.ckbxFillDestination.Checked;
                copyJob.CheckSourceFileSystem = this.ckbxCheckForSrcErrors.Checked;
                copyJob.CheckDestinationFileSystem = this.ckbxCheckForDestErrors.Checked;
                copyJob.MakeDestinationLogical = rbtnLogical.Checked;
                copyJob.SetDestinationActive = ckbxSetActive.Checked;
                // Inverted because the box disables SmartSector, matching the inversion in
                // Activate.
                copyJob.SmartSector = !ckbxSmartSectCopy.Checked;
                copyJob.SkipBadSectors = ckbxIgnoreBadSectors.Checked;
                copyJob.CopyMasterBootRecord = ckbxCopyMBR.Checked;
                // The "none" entry is recognized by its localized text and stored as an empty
                // mount point; any other item is stored as it is.
                string cbxDriveLetterText = (string)cbxDriveLetter.SelectedItem;
                copyJob.DestinationMountPoint = 
                    cbxDriveLetterText == Resources.StringTable.GetString("DRIVE_LETTER_NONE") ? "" : cbxDriveLetterText;
                // This page always clears dismounting, whatever the job held before.
                copyJob.DismountDestination = false;
            }
            catch (Exception e)
            {
                Result res =
                    new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle,
                    this.ParentForm.Text,
                    res,
                    e.Message,
                    VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        private void WizPageCopyOptions_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires when Primary is checked or unchecked, including when Activate sets the radio
        /// buttons; Set Active is unchecked whenever Primary is not selected, so Next cannot store
        /// an active logical partition from this control path.
        /// </summary>
        private void rbtnPrimary_CheckedChanged(object sender, EventArgs e)
        {
            this.ckbxSetActive.Enabled = rbtnPrimary.Checked;
            if (!this.ckbxSetActive.Enabled)
            {
                this.ckbxSetActive.Checked = false;
            }
        }

        private void TellMeMore_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Opens the help topic for the copy options page.
            HelpProvider.DisplayHelp( "advanced_options_copy_drive.htm" );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring; LoadStrings later replaces the control texts and the
        /// header texts assigned here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPartitionType = new System.Windows.Forms.Label();
            this.ckbxCheckForSrcErrors = new System.Windows.Forms.CheckBox();
            this.ckbxCheckForDestErrors = new System.Windows.Forms.CheckBox();
            this.ckbxFillDestination = new System.Windows.Forms.CheckBox();
            this.ckbxSetActive = new System.Windows.Forms.CheckBox();
            this.ckbxSmartSectCopy = new System.Windows.Forms.CheckBox();
            this.ckbxIgnoreBadSectors = new System.Windows.Forms.CheckBox();
            this.rbtnPrimary = new System.Windows.Forms.RadioButton();
            this.rbtnLogical = new System.Windows.Forms.RadioButton();
            this.lblDriveLetter = new System.Windows.Forms.Label();
            this.ckbxCopyMBR = new System.Windows.Forms.CheckBox();
            this.cbxDriveLetter = new System.Windows.Forms.ComboBox();
            this.m_llTellMeMore = new UI.Controls.MnemonicLinkLabel();
            this.SuspendLayout();
            //
            // lblPartitionType
            //
            this.lblPartitionType.AutoSize = true;
            this.lblPartitionType.Location = new System.Drawing.Point(35, 189);
            this.lblPartitionType.Name = "lblPartitionType";
            this.lblPartitionType.Size = new System.Drawing.Size(132, 14);
            this.lblPartitionType.TabIndex = 7;
            this.lblPartitionType.Text = "*Destination partition type:";
            //
            // ckbxCheckForSrcErrors
            //
            this.ckbxCheckForSrcErrors.AutoSize = true;
            this.ckbxCheckForSrcErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxCheckForSrcErrors.Location = new System.Drawing.Point(35, 11);
            this.ckbxCheckForSrcErrors.Name = "ckbxCheckForSrcErrors";
            this.ckbxCheckForSrcErrors.Size = new System.Drawing.Size(208, 19);
            this.ckbxCheckForSrcErrors.TabIndex = 0;
            this.ckbxCheckForSrcErrors.Text = "*&Check source for file system errors";
            //
            // ckbxCheckForDestErrors
            //
            this.ckbxCheckForDestErrors.AutoSize = true;
            this.ckbxCheckForDestErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxCheckForDestErrors.Location = new System.Drawing.Point(35, 36);
            this.ckbxCheckForDestErrors.Name = "ckbxCheckForDestErrors";
            this.ckbxCheckForDestErrors.Size = new System.Drawing.Size(226, 19);
            this.ckbxCheckForDestErrors.TabIndex = 1;
            this.ckbxCheckForDestErrors.Text = "*Check destination for file system &errors";
            //
            // ckbxFillDestination
            //
            this.ckbxFillDestination.AutoSize = true;
            this.ckbxFillDestination.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxFillDestination.Location = new System.Drawing.Point(35, 60);
            this.ckbxFillDestination.Name = "ckbxFillDestination";
            this.ckbxFillDestination.Size = new System.Drawing.Size(212, 19);
            this.ckbxFillDestination.TabIndex = 2;
            this.ckbxFillDestination.Text = "*&Resize drive to fill unallocated space";
            //
            // ckbxSetActive
            //
            this.ckbxSetActive.AutoSize = true;
            this.ckbxSetActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxSetActive.Location = new System.Drawing.Point(35, 85);
            this.ckbxSetActive.Name = "ckbxSetActive";
            this.ckbxSetActive.Size = new System.Drawing.Size(260, 19);
            this.ckbxSetActive.TabIndex = 3;
            this.ckbxSetActive.Text = "*Set drive &active (for booting operating system)";
            //
            // ckbxSmartSectCopy
            //
            this.ckbxSmartSectCopy.AutoSize = true;
            this.ckbxSmartSectCopy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxSmartSectCopy.Location = new System.Drawing.Point(35, 110);
            this.ckbxSmartSectCopy.Name = "ckbxSmartSectCopy";
            this.ckbxSmartSectCopy.Size = new System.Drawing.Size(176, 19);
            this.ckbxSmartSectCopy.TabIndex = 4;
            this.ckbxSmartSectCopy.Text = "*Disable &SmartSector Copying";
            //
            // ckbxIgnoreBadSectors
            //
            this.ckbxIgnoreBadSectors.AutoSize = true;
            this.ckbxIgnoreBadSectors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxIgnoreBadSectors.Location = new System.Drawing.Point(35, 135);
            this.ckbxIgnoreBadSectors.Name = "ckbxIgnoreBadSectors";
            this.ckbxIgnoreBadSectors.Size = new System.Drawing.Size(187, 19);
            this.ckbxIgnoreBadSectors.TabIndex = 5;
            this.ckbxIgnoreBadSectors.Text = "*&Ignore bad sectors during copy";
            //
            // rbtnPrimary
            //
            this.rbtnPrimary.AutoSize = true;
            this.rbtnPrimary.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnPrimary.Location = new System.Drawing.Point(63, 210);
            this.rbtnPrimary.Name = "rbtnPrimary";
            this.rbtnPrimary.Size = new System.Drawing.Size(112, 19);
            this.rbtnPrimary.TabIndex = 8;
            this.rbtnPrimary.Text = "*&Primary partition";
            this.rbtnPrimary.CheckedChanged += new System.EventHandler(this.rbtnPrimary_CheckedChanged);
            //
            // rbtnLogical
            //
            this.rbtnLogical.AutoSize = true;
            this.rbtnLogical.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbtnLogical.Location = new System.Drawing.Point(63, 235);
            this.rbtnLogical.Name = "rbtnLogical";
            this.rbtnLogical.Size = new System.Drawing.Size(110, 19);
            this.rbtnLogical.TabIndex = 9;
            this.rbtnLogical.Text = "*&Logical partition";
            //
            // lblDriveLetter
            //
            this.lblDriveLetter.AutoSize = true;
            this.lblDriveLetter.Location = new System.Drawing.Point(35, 263);
            this.lblDriveLetter.Name = "lblDriveLetter";
            this.lblDriveLetter.Size = new System.Drawing.Size(66, 14);
            this.lblDriveLetter.TabIndex = 10;
            this.lblDriveLetter.Text = "*&Drive letter:";
            this.lblDriveLetter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ckbxCopyMBR
            //
            this.ckbxCopyMBR.AutoSize = true;
            this.ckbxCopyMBR.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ckbxCopyMBR.Location = new System.Drawing.Point(35, 161);
            this.ckbxCopyMBR.Name = "ckbxCopyMBR";
            this.ckbxCopyMBR.Size = new System.Drawing.Size(86, 19);
            this.ckbxCopyMBR.TabIndex = 6;
            this.ckbxCopyMBR.Text = "*Copy &MBR";
            //
            // cbxDriveLetter
            //
            this.cbxDriveLetter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDriveLetter.FormattingEnabled = true;
            this.cbxDriveLetter.Location = new System.Drawing.Point(128, 259);
            this.cbxDriveLetter.Name = "cbxDriveLetter";
            this.cbxDriveLetter.Size = new System.Drawing.Size(112, 22);
            this.cbxDriveLetter.TabIndex = 11;
            //
            // m_llTellMeMore
            //
            this.m_llTellMeMore.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.m_llTellMeMore.AutoSize = true;
            this.m_llTellMeMore.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llTellMeMore.Location = new System.Drawing.Point(35, 308);
            this.m_llTellMeMore.Name = "m_llTellMeMore";
            this.m_llTellMeMore.Size = new System.Drawing.Size(71, 14);
            this.m_llTellMeMore.TabIndex = 12;
            this.m_llTellMeMore.TabStop = true;
            this.m_llTellMeMore.Text = "*Tell Me More";
            this.m_llTellMeMore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellMeMore_LinkClicked);
            //
            // WizPageCopyOptions
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_llTellMeMore);
            this.Controls.Add(this.cbxDriveLetter);
            this.Controls.Add(this.ckbxCopyMBR);
            this.Controls.Add(this.lblDriveLetter);
            this.Controls.Add(this.rbtnLogical);
            this.Controls.Add(this.rbtnPrimary);
            this.Controls.Add(this.ckbxIgnoreBadSectors);
            this.Controls.Add(this.ckbxSmartSectCopy);
            this.Controls.Add(this.ckbxSetActive);
            this.Controls.Add(this.ckbxFillDestination);
            this.Controls.Add(this.ckbxCheckForDestErrors);
            this.Controls.Add(this.ckbxCheckForSrcErrors);
            this.Controls.Add(this.lblPartitionType);
            this.HeaderDescription = "*Select the events that will automatically create a recovery point.";
            this.HeaderTitle = "*Event Driven Incrementals";
            this.Name = "WizPageCopyOptions";
            this.Size = new System.Drawing.Size(382, 334);
            this.Load += new System.EventHandler(this.WizPageCopyOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
