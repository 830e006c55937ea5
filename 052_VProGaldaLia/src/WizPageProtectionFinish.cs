/*
 * Finishes the protection wizard, and for one kind of job it splits a multi-volume job into one
 * job per volume. Activate hides the run-now checkbox and its icon when the job's scheduled task
 * repeats only once. Finish passes everything to the base page except system-managed optical jobs
 * with more than one volume and an optical first location. For those jobs it clones the job once
 * per volume, gives each clone its own folder location and file name, and registers the clones. It
 * then removes the original job and runs each clone if the checkbox is ticked.
 */
namespace VPro.GaldaLia
{
    using System;

    public class WizPageProtectionFinish : WizPageConfigFinish
    {
        /// <summary>
        /// Disposed only when non-null, and this class never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Icon beside the run-now checkbox, shown and hidden together with it in Activate.
        /// </summary>
        protected System.Windows.Forms.PictureBox pictureBox1;

        public WizPageProtectionFinish(IImgJobContainer imgJobContainer, VProConnection vProConn, VProObj.ImageJob ij, bool bCalledFromManager) : base(imgJobContainer, vProConn, ij, bCalledFromManager)
        {
            this.InitializeComponent();
            base.m_labelTitle.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_TITLE_PROTECTION_FINISH");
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            base.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            base.m_tbSummary.Size = new System.Drawing.Size(0x1ad, 0x112);
            base.m_cbRunJobNow.AutoSize = true;
            base.m_cbRunJobNow.Location = new System.Drawing.Point(30, 0x159);
            base.m_cbRunJobNow.Size = new System.Drawing.Size(0x9b, 0x12);
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Image = VPro.GaldaLia.Properties.Resources.apply_deploy16;
            this.pictureBox1.InitialImage = VPro.GaldaLia.Properties.Resources.apply_deploy16;
            this.pictureBox1.Location = new System.Drawing.Point(8, 0x159);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(0x10, 0x10);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.Controls.Add(this.pictureBox1);
            base.Name = "WizPageProtectionFinish";
            base.Controls.SetChildIndex(base.m_cbRunJobNow, 0);
            base.Controls.SetChildIndex(this.pictureBox1, 0);
            base.Controls.SetChildIndex(base.m_labelTitle, 0);
            base.Controls.SetChildIndex(base.m_tbSummary, 0);
            ((System.ComponentModel.ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public override void Activate()
        {
            try
            {
                base.m_cbRunJobNow.Visible = true;
                this.pictureBox1.Visible = true;
                // A task that repeats only once has no later runs. The checkbox is therefore
                // forced unchecked and hidden together with its icon, so neither the base page nor
                // the split path below starts a run now.
                if ((((VProObj.IImageJob) base.m_ImageJob).Task != null) && (((VProScheduler.IPQTask) ((VProScheduler.Task) ((VProObj.IImageJob) base.m_ImageJob).Task)).RepeatInterval == VProScheduler.eINTERVAL.eINTERVAL_ONCE))
                {
                    base.m_cbRunJobNow.Checked = false;
                    base.m_cbRunJobNow.Visible = false;
                    this.pictureBox1.Visible = false;
                }
                // Visibility is set before the base page activates, so the base sees the final
                // checkbox state.
                base.Activate();
            }
            catch (Exception ex)
            {
                // Any failure is reported as a generic error carrying the exception text, and the
                // page stays open.
                Result rerror = new Result("ERR_GENERIC", new object[0]);
                VPro.GaldaLia.VProUtils.ShowErrorMessage(base.Handle, base.ParentForm.Text, rerror, ex.Message, VPro.GaldaLia.VProUtils.MessageFlags.Error);
            }
        }

        public override bool Finish()
        {
            try
            {
                // Only system-managed optical jobs take the split path; every other type finishes
                // normally.
                if (((VProObj.IImageJob) base.m_ImageJob).Type != VProObj.eIMAGE_TYPE.eIMAGE_TYPE_SYSTEM_MANAGED_OPTICAL)
                {
                    return base.Finish();
                }
                object[] volumes = (object[]) ((VProObj.IImageJob) base.m_ImageJob).Volumes;
                // With zero or one volume there is nothing to split.
                if ((volumes == null) || (volumes.Length <= 1))
                {
                    return base.Finish();
                }
                // The first volume's optical location supplies the destination path for every
                // clone; any other location type finishes normally.
                VProObj.OpticalLocation location = ((VProObj.IImageJob) base.m_ImageJob).get_Location((string) volumes[0]) as VProObj.OpticalLocation;
                if (location == null)
                {
                    return base.Finish();
                }
                base.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                System.Collections.ArrayList newJobs = new System.Collections.ArrayList();
                for (int i = 0; i < volumes.Length; i++)
                {
                    // Each clone starts as a full copy of the wizard's job and is then narrowed to
                    // a single volume. A two-volume job therefore yields two jobs, each named
                    // after the original with its own mount point in parentheses.
                    VProObj.IImageJob5 job = (VProObj.IImageJob5) UIMainUtils.CopyImageJob((VProObj.IImageJob5) base.m_ImageJob);
                    object[] jobVolumes = new object[] { volumes[i] };
                    job.Volumes = jobVolumes;
                    VProObj.Volume volume = base.m_Connection.GetVolume((string) jobVolumes[0]);
                    string path = location.Path;
                    // The lookup may rewrite the path through ref. When it returns null, the
                    // shared template location is used instead.
                    VProObj.FolderLocation folderLocation = VPro.GaldaLia.ProtectorUtils.GetLocationType(base.m_Connection, ref path);
                    if (folderLocation == null)
                    {
                        folderLocation = VPro.GaldaLia.ProtectorUtils.s_FolderLocTemplate;
                    }
                    folderLocation.Path = path;
                    // The volume's generated file name keeps each clone's image file separate
                    // inside the shared folder.
                    folderLocation.FileSpec = volume.GeneratedFilename;
                    job.set_Location((string) jobVolumes[0], (VProObj.IImageLocation) folderLocation);
                    job.Valid = true;
                    job.DisplayName = job.DisplayName + " (" + volume.MountPoint + ")";
                    // The clone is added before its locations are synced and before it is
                    // remembered for the run-now loop.
                    base.m_Protector.AddImageJob(job);
                    VPro.GaldaLia.VProUtils.SyncLocations(base.m_Connection, (VProObj.IImageJob) job);
                    newJobs.Add(job);
                }
                try
                {
                    // The original job is removed only if the protector holds it, and any failure
                    // is swallowed so that the clones already added remain.
                    if (base.m_Protector.get_ImageJob(((VProObj.IImageJob) base.m_ImageJob).ID) != null)
                    {
                        base.m_Protector.RemoveImageJob(((VProObj.IImageJob) base.m_ImageJob).ID);
                    }
                }
                catch (Exception)
                {
                }
                base.Cursor = System.Windows.Forms.Cursors.Default;
                // The default backup location is recorded from the original job, not from the
                // clones.
                VPro.GaldaLia.ProtectorUtils.SetDefaultBackupLocation(base.m_Connection, base.m_ImageJob, null);
                // Each clone is run in turn; this path never calls the base Finish.
                if (base.m_cbRunJobNow.Checked)
                {
                    foreach (VProObj.ImageJob newJob in newJobs)
                    {
                        VPro.GaldaLia.ProtectorUtils.RunJobDlg(base.Handle, base.m_Protector, newJob, ((VProObj.IImageJob) newJob).Type, false, false);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure while splitting shows an adding-protection error and returns false,
                // so the wizard does not close.
                Result rerror = new Result("ERR_ADDING_PROTECTION", new object[0]);
                VPro.GaldaLia.VProUtils.ShowErrorMessage(base.Handle, base.ParentForm.Text, rerror, exception.Message, VPro.GaldaLia.VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }
    }
}
