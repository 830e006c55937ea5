/*
 * Source page of the archive wizard: a recovery point selection control fills the page and reports
 * selection changes, which turn the Next button on or off. On Next, the page takes the system
 * information of the chosen point, gathers the included volumes from disks marked for a virtual
 * disk, orders them by drive letter and stores them in the parent WizardArchive's P2vVolumes for
 * later pages. It shows the volume selection page only when more than one volume is found. For the
 * job whose ID is archive it also copies encryption, password and span size from the selection
 * control into the shared image job.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VProObj;
using VProAuto;
using Security;
using VPro.Resources;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Page to select the recovery point to be archived.
    /// </summary>
    public class WizPageArchiveSource : UI.Forms.RandomAccessOrWizardBasePage
    {
        #region Designer created UI Controls

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        // Local UI Controls
        private UCtrlRecPointSelection m_uCtrlRecPointSelection;
        #endregion

        #region private variables

        /// <summary>
        /// Connection handed to the selection control at construction.
        /// </summary>
        private VProConnection m_Connection;
        #endregion

        /// <summary>
        /// Image job shared with later pages; Next may overwrite its encryption, password and span
        /// size.
        /// </summary>
        private ImageJob m_ImageJob;

        #region local delegates

        /// <summary>
        /// Delegate for setting the enabled state of a button.
        /// </summary>
        public delegate void SetButtonEnabledStateDelegate(bool bEnabled);

        /// <summary>
        /// Delegate for updating items.
        /// </summary>
        public delegate void UpdateItemsInvoker();

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public WizPageArchiveSource(VProConnection vProConn, ImageJob imgJob, string sDefaultFile)
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();
            LoadStrings();

            m_Connection = vProConn;
            // Built here rather than in InitializeComponent, since it needs the connection and the
            // default file from the constructor arguments.
            m_uCtrlRecPointSelection = new UCtrlRecPointSelection(m_Connection, true, sDefaultFile);
            m_uCtrlRecPointSelection.Cursor = System.Windows.Forms.Cursors.Default;
            m_uCtrlRecPointSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            m_uCtrlRecPointSelection.Location = new System.Drawing.Point(0, 0);
            m_uCtrlRecPointSelection.Name = "m_uCtrlRecPointSelection";
            m_uCtrlRecPointSelection.Size = new System.Drawing.Size(520, 316);
            m_uCtrlRecPointSelection.TabIndex = 0;
            // Each selection change in the control calls EnableNextButton with the new enabled
            // state.
            m_uCtrlRecPointSelection.RecoveryPointSelectionChanged += new UCtrlRecPointSelection.RecoveryPointSelectionHandler(EnableNextButton);
            this.Controls.Add(m_uCtrlRecPointSelection);
            m_ImageJob = imgJob;
        }

        #region private methods

        /// <summary>
        /// Enable or disable the Next button of the parent wizard.
        /// </summary>
        private void EnableNextButton(bool enable)
        {
            // Without a parent form, for example before the page is hosted, the call changes
            // nothing.
            if (this.ParentForm == null)
            {
                return;
            }
            EnableButtonNext = enable;
            // The button refresh runs only when the parent form's direct base type is
            // VPro.GaldaLia.VProWizard, compared by full name; in other hosts only the enabled flag
            // changes.
            if (this.ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
            {
                ((UI.Wizards.ClassicWizard)this.ParentForm).UpdatePageButtons();
            }
        }

        /// <summary>
        /// Load strings.
        /// </summary>
        private void LoadStrings()
        {
            HeaderDescription = StringTable.GetString("ARCHIVE_SOURCE_HDR_TEXT");
            HeaderTitle = StringTable.GetString("ARCHIVE_SOURCE_HDR");
        }

        /// <summary>
        /// Show or hide the volume selection page.
        /// </summary>
        private void SetMultiVolPageShow(bool showPage)
        {
            // Only the first WizPageArchiveMultiVol found is changed; if the wizard has none,
            // nothing happens.
            foreach (UI.Forms.RandomAccessOrWizardBasePage page in WizParent.WizardPages)
            {
                if (page is WizPageArchiveMultiVol)
                {
                    page.ShowPage = showPage;
                    return;
                }
            }
        }

        #endregion

        #region Public override methods

        /// <summary>
        /// Localize the text strings on the page.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Activate the page.
        /// </summary>
        public override void Activate()
        {
        }

        /// <summary>
        /// Collect the volumes of the selected recovery point for the next pages.
        /// </summary>
        public override bool Next()
        {
            base.Next();
            // The selection control's own Next must succeed before any volume is read; otherwise
            // the page returns false and stays put.
            if (m_uCtrlRecPointSelection.Next())
            {
                IP2vSystemInfo sysInfo = m_uCtrlRecPointSelection.SystemInfo;
                if (sysInfo == null)
                {
                    VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, "Can't get a valid System Information structure", "", VProUtils.MessageFlags.Error);
                    return false;
                }

                // Count the volumes to include
                int volumeCount = 0;
                // This first pass only counts the included volumes so that the P2vVolumes array
                // can be sized exactly.
                object[] disks = sysInfo.Disks as object[];
                foreach (IP2vDiskInfo disk in disks)
                {
                    if (disk.CreateVirtualDisk)
                    {
                        object[] volumes = disk.Volumes as object[];
                        if (volumes != null)
                        {
                            foreach (object volume in volumes)
                            {
                                if (((P2vVolumeInfo)volume).IncludeInVirtualDisk)
                                {
                                    volumeCount++;
                                }
                            }
                        }
                    }
                }
                // With no included volume the wizard does not advance, and no message is shown.
                if (volumeCount == 0)
                {
                    return false;
                }

                WizardArchive wizArchive = WizParent as WizardArchive;
                wizArchive.P2vVolumes = new P2vVolumeInfo[volumeCount];
                int index = 0;
                int sequence = 0;
                // Keyed so that volumes come out ordered by drive letter; the running suffix from
                // 65 upward keeps keys unique when letters repeat, e.g. C: then D: give C:65 and
                // D:66, and two volumes without a letter give 65 and 66.
                SortedList<string, P2vVolumeInfo> sortedVolumes = new SortedList<string, P2vVolumeInfo>();
                foreach (IP2vDiskInfo disk in disks)
                {
                    if (disk.CreateVirtualDisk)
                    {
                        object[] volumes = disk.Volumes as object[];
                        if (volumes != null)
                        {
                            foreach (P2vVolumeInfo volume in volumes)
                            {
                                if (volume.IncludeInVirtualDisk)
                                {
                                    sortedVolumes.Add(volume.DriveLetter + (65 + sequence++).ToString(), volume);
                                }
                            }
                        }
                    }
                }
                // Copies in key order; index ends equal to the count from the first pass and is
                // reused below as the number of volumes.
                foreach (P2vVolumeInfo volume in sortedVolumes.Values)
                {
                    wizArchive.P2vVolumes[index++] = volume;
                }

                // Two or more volumes show the volume selection page; a single volume skips it.
                if (index > 1)
                {
                    SetMultiVolPageShow(true);
                }
                else
                {
                    SetMultiVolPageShow(false);
                }

                // Settings apply only to the job whose ID is archive; encryption and password are
                // taken only while no encrypted password is set, while the span size is always
                // taken.
                if (m_ImageJob.ID == "archive")
                {
                    if (string.IsNullOrEmpty(m_ImageJob.EncryptedPassword))
                    {
                        m_ImageJob.Encryption = m_uCtrlRecPointSelection.CurrentControl.Encryption;
                        m_ImageJob.Password = StringOperations.ToPlainString(m_uCtrlRecPointSelection.CurrentControl.Password);
                    }
                    m_ImageJob.SpanSizeMB = m_uCtrlRecPointSelection.CurrentControl.SpanSizeMB;
                }
                return true;
            }
            return false;
        }

        #endregion

        #region Designer Code

        private void WizPageArchiveSource_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizPageArchiveSource
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderDescription = "*Select the recovery point to be archived.";
            this.HeaderTitle = "*Source";
            this.Name = "WizPageArchiveSource";
            this.Size = new System.Drawing.Size(520, 316);
            this.Load += new System.EventHandler(this.WizPageArchiveSource_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
