/*
 * Final page of the file and folder backup wizard, shown with Finish instead of Next. Activate
 * fills a read-only summary of the shared ImageJob, and Preview opens a details dialog on it.
 * Finish first looks the job up by ID and refuses when an existing job is reported locked or
 * managed. It then adds the job, syncs locations, sets the default backup location, and runs the
 * job at once if the check box is ticked.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceProcess;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;
using System.Management;
using System.Net.NetworkInformation;

using VPro.GaldaLia.Resources;
using VProObj;

using UI.Controls;
using UI.Themes;
using UI.Forms;
using UI.Wizards;

namespace VPro.GaldaLia
{
    public class WizPageFileFolderSummary : UI.Wizards.ClassicWizardPage
    {
        private VProConnection m_Connection;
        private VProObj.ImageJob m_ImageJob;
        private System.ComponentModel.IContainer components;
        private SymButton m_btnPreview;
        private CheckBox m_cboCreateNow;
        private TextBox m_tbSummary;
        private Label m_lblSummaryDesc;
        private PictureBox pictureBox1;

        public WizPageFileFolderSummary(VProConnection conn, VProObj.ImageJob ij)
        {
            m_Connection = conn;
            m_ImageJob = ij;

            this.InitializeComponent();
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
        }

        public override void LocalizeText()
        {
            try
            {
                this.m_btnPreview.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_PREVIEW");
                this.m_cboCreateNow.Text = VPro.GaldaLia.Resources.StringTable.GetString("CB_CREATEJOB_FINISH_RUNJOBNOW");
                this.m_lblSummaryDesc.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_TITLE_PROTECTION_FINISH");
                // The header label uses the bold enterprise font at wizard-header size. An
                // exception here silently leaves the remaining text unset.
                this.m_lblSummaryDesc.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
            }
            catch (Exception)
            {
            }
        }

        private void Preview_Click(object sender, EventArgs e)
        {
            DlgFileFolderPreviewDetails dialog = new DlgFileFolderPreviewDetails(m_Connection.Protector, m_ImageJob);
            dialog.ShowDialog(this);
        }

        public override void Activate()
        {
            base.Activate();
            try
            {
                // Focus goes to the run-now check box only when it is enabled.
                if (m_cboCreateNow.Enabled == true)
                {
                    m_cboCreateNow.Focus();
                }
                Int32[] tabs = { 8 };
                // Sends a message carrying a one-element array to the summary box's handle before
                // setting its text. The summary is rebuilt from the job on every activation, so
                // edits made on earlier pages show up.
                VProUtils.SendMessage(m_tbSummary.Handle, 203, 1, tabs);
                m_tbSummary.Text = VProUtils.GetFileFolderBackupSummaryText(m_Connection, m_ImageJob);
            }
            catch (Exception ex)
            {
                // Any failure while building the summary is reported under ERR_ADDING_PROTECTION,
                // and the summary text may stay as it was.
                Result errorResult = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, errorResult, ex.Message, VProUtils.MessageFlags.Error);
                return;
            }
            return;
        }

        public override bool Finish()
        {
            try
            {
                bool jobExists = false;
                //Check job existence
                try
                {
                    // Any exception from the lookup is treated the same as no existing job with
                    // this ID.
                    VProObj.ImageJob existingJob = (VProObj.ImageJob)m_Connection.Protector.get_ImageJob(m_ImageJob.ID);
                    if (existingJob != null)
                    {
                        jobExists = true;
                    }
                }
                catch
                {
                    jobExists = false;
                }

                // Only a job that already exists is tested for being locked or managed; a refusal
                // returns false before anything is saved.
                if (jobExists && VProUtils.IsJobLockedOrManaged(this, this.ParentForm.Text, m_Connection, m_ImageJob))
                {
                    return false;
                }

                // AddImageJob is called for new and existing jobs alike. Locations are synced and
                // the default backup location is set only after it returns, because any exception
                // jumps to the handler below.
                m_Connection.Protector.AddImageJob(m_ImageJob);
                VProUtils.SyncLocations(m_Connection, m_ImageJob);
                ProtectorUtils.SetDefaultBackupLocation(m_Connection, m_ImageJob, null);

                if (m_cboCreateNow.Checked)
                {
                    // The run dialog opens only after the job has been added.
                    ProtectorUtils.RunJobDlg(this.Handle, m_Connection.Protector, m_ImageJob, m_ImageJob.Type, false, false);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from AddImageJob or the run dialog, is shown as
                // ERR_ADDING_PROTECTION, and Finish returns false.
                Result errorResult = new Result("ERR_ADDING_PROTECTION");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, errorResult, ex.Message, VProUtils.MessageFlags.Error);
                return false;
            }
            return true;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderSummary));
            this.m_btnPreview = new UI.Controls.SymButton();
            this.m_cboCreateNow = new System.Windows.Forms.CheckBox();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.m_lblSummaryDesc = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnPreview
            // 
            resources.ApplyResources(this.m_btnPreview, "m_btnPreview");
            this.m_btnPreview.Name = "m_btnPreview";
            this.m_btnPreview.UseVisualStyleBackColor = false;
            this.m_btnPreview.Click += new System.EventHandler(this.Preview_Click);
            // 
            // m_cboCreateNow
            // 
            resources.ApplyResources(this.m_cboCreateNow, "m_cboCreateNow");
            this.m_cboCreateNow.Name = "m_cboCreateNow";
            // 
            // m_tbSummary
            // 
            resources.ApplyResources(this.m_tbSummary, "m_tbSummary");
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            // 
            // m_lblSummaryDesc
            // 
            resources.ApplyResources(this.m_lblSummaryDesc, "m_lblSummaryDesc");
            this.m_lblSummaryDesc.Name = "m_lblSummaryDesc";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.apply_deploy16;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // WizPageFileFolderSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_btnPreview);
            this.Controls.Add(this.m_cboCreateNow);
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_lblSummaryDesc);
            this.Name = "WizPageFileFolderSummary";
            this.ShowHeader = false;
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
