/*
 * The last page of the copy wizard: it shows a read-only summary of the copy job and starts the
 * job. Activate formats the job's settings and each destination's display name into the summary
 * text. While doing so it sets promptToOverwrite whenever a destination is allocated or cannot be
 * read. Finish reads that flag to demand confirmation before launching the job, so the flag
 * reflects the destinations as of the latest Activate.
 */
namespace VPro.GaldaLia
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
    using UI.Forms;
    using UI.Themes;
    using UI.Wizards;
    using VProAuto;
    using VProObj;
    using VPro.Resources;
	
	#region 
    public class WizPageCopyFinish : ClassicWizardPage
    {
        private CopyJob copyJob;
        private IContainer components;
        private VProConnection m_Connection;
        /// <summary>
        /// Taken from the connection once; it stays null when no connection was given.
        /// </summary>
        private IProtectorAuto protector;
        /// <summary>
        /// Recomputed on every Activate and consumed by Finish.
        /// </summary>
        private bool promptToOverwrite;
        private Label lblTitle;
        private TextBox tbSummary;
        private Label lblNote;

        public WizPageCopyFinish(VProConnection conn, CopyJob cpyJob) : base()
        {
            this.InitializeComponent();
            this.copyJob = cpyJob;
            this.m_Connection = conn;
            if (this.m_Connection != null)
            {
                this.protector = this.m_Connection.Protector;
            }

            // Makes this the closing page by swapping Next for Finish.
            this.ShowButtonNext = false;
            this.ShowButtonFinish = true;
            this.lblTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
        }

        public override void Activate()
        {
            // Set the tab stop width of the Summary
            int[] max = new int[] { 8 };
            // EM_SETTABSTOPS
            VProUtils.SendMessage(this.tbSummary.Handle, 0xcb, 1, max);

            string volText = "";
            // Get the current Source Volume name IDs
            volText =  VProUtils.GetVolumeDisplayText(m_Connection.GetVolume(copyJob.SourceVolumeID));
            
            string destType = copyJob.MakeDestinationLogical ? Resources.StringTable.GetString("DESTINATION_TYPE_LOGICAL") : Resources.StringTable.GetString("DESTINATION_TYPE_PRIMARY");
            string mountPoint = copyJob.DestinationMountPoint;
            // Boolean options are rendered as an "X" or two spaces to fill check-style columns in
            // the summary.
            string setActive = copyJob.SetDestinationActive ? "X" : "  ";
            string autoExtend = copyJob.FillDestination ? "X" : "  ";
            string sourceCheckFileSys = copyJob.CheckSourceFileSystem ? "X" : "  ";
            string destCheckFileSys = copyJob.CheckDestinationFileSystem ? "X" : "  ";
            string smartSector = copyJob.SmartSector ? "  " : "X";
            string badSectors = copyJob.SkipBadSectors ? "X" : "  ";
            string copyMBR = copyJob.CopyMasterBootRecord ? "X" : "  ";
            string destStr = "";

            try
            {
                // Reset before scanning so a value from an earlier visit does not carry over.
                promptToOverwrite = false;
                foreach (string destID in (object[])copyJob.Destinations)
                {
                    Destination dest = (Destination)protector.get_Destination(destID);
                    // Each destination goes on its own tab-indented line, e.g. two destinations
                    // give "\r\n\t" + first + "\r\n\t" + second.
                    destStr += "\r\n\t";
                    destStr += VProUtils.GetVolumeDisplayText(this.m_Connection, dest.MountPoint);
                    // An allocated destination already holds data that the copy will overwrite,
                    // which is what makes Finish ask first.
                    if (dest.Allocated)
                    {
                        promptToOverwrite = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A destination could not be checked, so Finish must still confirm the overwrite.
                promptToOverwrite = true;
                Result result1 = new Result("ERR_DESTINATION_UNAVAILABLE");
                VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result1, ex.Message, VProUtils.MessageFlags.Error);
            }
            
            // The arguments are positional and must stay in the order the resource string's
            // placeholders expect.
            string copySummary = Resources.StringTable.Format("LABEL_COPYVOLUME_FINISH_SUMMARY", volText, destStr, sourceCheckFileSys, destCheckFileSys, autoExtend, setActive, smartSector, badSectors, destType, mountPoint, copyMBR);
            copySummary = ProtectorUtils.FixLineFeeds(copySummary);
            this.tbSummary.Text = copySummary;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void LocalizeText()
        {
            this.lblTitle.Text = Resources.StringTable.GetString("LABEL_COPYVOLUME_FINISH_TITLE");
            this.lblNote.Text = Resources.StringTable.GetString("LABEL_FINISH_NOTE");
        }

        public override bool Finish()
        {
            // The dialog appears only when promptToOverwrite is set; answering No returns false
            // and leaves the wizard open.
            if (promptToOverwrite && DialogResult.No == AlertDialog.Show(Resources.StringTable.GetString("WARNING_DESTINATIONS_OVERWRITE"),
                                                                         Resources.StringTable.GetString("LABEL_COPYVOLUME_TITLE"),
                                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
            {
                return false;
            }
            // This notice is shown on every Finish that gets past the overwrite check, before the
            // job starts.
            AlertDialog.Show(this, Resources.StringTable.GetString("WARNING_REMOVE_DESTINATION_HDD"),
                Resources.StringTable.GetString("LABEL_COPYVOLUME_TITLE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            // The job runs as a full image; Finish then reports success to the wizard.
            ProtectorUtils.RunJobDlg(this.Handle, protector, copyJob, eIMAGE_TYPE.eIMAGE_TYPE_FULL, false, false);
            return true;
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.tbSummary = new TextBox();
            this.lblNote = new Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTitle.Location = new Point(8, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(442, 56);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "*Completing the Copy Drive Wizard";
            // 
            // tbSummary
            // 
            this.tbSummary.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.tbSummary.BackColor = SystemColors.Window;
            this.tbSummary.Location = new Point(8, 65);
            this.tbSummary.Multiline = true;
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.ReadOnly = true;
            this.tbSummary.ScrollBars = ScrollBars.Both;
            this.tbSummary.Size = new Size(429, 270);
            this.tbSummary.TabIndex = 1;
            this.tbSummary.WordWrap = false;
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.lblNote.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNote.Location = new Point(8, 353);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(429, 22);
            this.lblNote.TabIndex = 2;
            this.lblNote.Text = "*Backup creation can be scheduled by creating Backup Jobs.";
            this.lblNote.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // WizPageCopyFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.tbSummary);
            this.Controls.Add(this.lblTitle);
            this.Name = "WizPageCopyFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new Size(450, 377);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
	#endregion
}
