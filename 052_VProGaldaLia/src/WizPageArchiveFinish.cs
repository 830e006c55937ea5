/*
 * Final page of the archive wizard: it shows a read-only summary of the chosen volumes and, on
 * Finish, starts the image job for them. The constructor keeps the protector connection and the
 * image job, and LocalizeText loads the title and the job display text that Finish later puts on
 * each volume. Activate reads the included volumes from the parent WizardArchive, joins their
 * source and destination names, and asks ProtectorUtils for the summary text. Finish copies the
 * image job's settings into one options object, attaches it to every included volume and hands the
 * volume array to the archive run dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using VProObj;
using VProAuto;
using VPro.Resources;
using UI.Themes;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Final page in the Recovery Point Wizard.
    /// </summary>
    public class WizPageArchiveFinish : UI.Wizards.ClassicWizardPage
    {
        #region Private Variables
        /// <summary>
        /// Image job whose settings Finish copies into the destination options; Activate also
        /// passes it to the summary builder.
        /// </summary>
        private ImageJob m_imgJob;
        /// <summary>
        /// the connected VPro Protector object
        /// </summary>
        private IProtectorAuto m_Protector;
        /// <summary>
        /// Empty until LocalizeText runs; Finish assigns it to each included volume's
        /// RunJobDisplayText, so volumes get an empty string if localization never ran.
        /// </summary>
        string m_archiveJobDisplayText = string.Empty;
        #endregion

        #region Designer Code

        private System.Windows.Forms.Label m_lblFinish;
        private System.Windows.Forms.TextBox m_tbSummary;
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public WizPageArchiveFinish(IProtectorAuto protector, ImageJob imgJob)
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

            // The header font is set in code after InitializeComponent, so it replaces the
            // designer's font for the title label.
            m_lblFinish.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold);
            m_imgJob = imgJob;
            m_Protector = protector;
        }

        /// <summary>
        /// Localize texts
        /// </summary>
        public override void LocalizeText()
        {
            LoadStrings();
        }

        #region private methods

        /// <summary>
        /// Load strings.
        /// </summary>
        private void LoadStrings()
        {
            m_lblFinish.Text = StringTable.GetString("LABEL_ARCHIVE_FINISH_TITLE");
            // Clears the designer placeholder; the real summary is written only when Activate
            // runs.
            m_tbSummary.Text = string.Empty;
            this.Name = "WizPageArchiveFinish";
            m_archiveJobDisplayText = StringTable.GetString("ARCHIVEJOB_DISPLAY_TEXT");
        }

        #endregion

        #region Public override methods

        /// <summary>
        /// Override to resize the TextBox.
        /// </summary>
        public override void Activate()
        {
            // Resize the TextBox (203=EM_SETMARGINS, 1=EC_LEFTMARGIN, 8=left padding).
            WizardArchive wizArchive = WizParent as WizardArchive;
            int[] lParam = new int[1];
            lParam[0] = 8;
            // Reading Handle forces the native TextBox window to exist, so the margin message can
            // be sent even before the page is first shown.
            VProUtils.SendMessage(m_tbSummary.Handle, 0xCB, 0x1, lParam);

            // Update Display
            string dstInfo = "";
            string srcInfo = "";
            // Only volumes marked IncludeInVirtualDisk are listed, and each name gets a trailing
            // comma and line break.
            foreach (P2vVolumeInfo p2vVol in wizArchive.P2vVolumes)
            {
                if (p2vVol.IncludeInVirtualDisk)
                {
                    srcInfo += VProUtils.GetLocationDisplayFilename(p2vVol.SourceLocation) + ", \r\n";
                    dstInfo += VProUtils.GetLocationDisplayFilename(p2vVol.DestinationLocation) + ", \r\n";
                }
            }
            // Cutting at the last comma drops the final separator: for C: and D: the text C:,
            // \r\nD:, \r\n becomes C:, \r\nD:.
            int index = srcInfo.LastIndexOf(',');
            srcInfo = srcInfo.Substring(0, index);
            index = dstInfo.LastIndexOf(',');
            dstInfo = dstInfo.Substring(0, index);
            m_tbSummary.Text = ProtectorUtils.GetArchiveFinishInfo(m_Protector, m_imgJob, srcInfo, dstInfo);
        }

        /// <summary>
        /// Override to run the image job.
        /// </summary>
        public override bool Finish()
        {
            WizardArchive wizArchive = WizParent as WizardArchive;
            // RunImageJob might re-set the encrypted passwd, however, we haven't yet
            // updated this value with the most recent password.  Do so now.
            V2iDiskOptionsClass p2vDestinationOptions = new V2iDiskOptionsClass();
            // Null when the protector does not implement IProtectorAuto4; then no job is started,
            // yet Finish still returns true.
            IProtectorAuto4 imgJobBroker = m_Protector as IProtectorAuto4;
            p2vDestinationOptions.ID = m_imgJob.ID;
            p2vDestinationOptions.Compression = m_imgJob.Compression;
            p2vDestinationOptions.Description = m_imgJob.Description;
            // The password is copied only when encryption is on or a password already exists, so
            // an unencrypted job without one leaves the options' password unset.
            if ((m_imgJob.Encryption != eIMAGE_ENCRYPTION.eENCRYPT_NONE) || (m_imgJob.EncryptedPassword != null))
            {
                p2vDestinationOptions.EncryptedPassword = m_imgJob.EncryptedPassword;
            }
            
            p2vDestinationOptions.Encryption = m_imgJob.Encryption;
            p2vDestinationOptions.SkipBadSectors = m_imgJob.SkipBadSectors;
            p2vDestinationOptions.SmartSector = m_imgJob.SmartSector;
            p2vDestinationOptions.SpanSizeMB = m_imgJob.SpanSizeMB;
            p2vDestinationOptions.VerifyImage = m_imgJob.VerifyImage;
            // Run the image job
            if (imgJobBroker != null)
            {
                // Every included volume receives the same options instance, so all of them share
                // identical compression, encryption, span and verify settings.
                for (int i = 0; i < wizArchive.P2vVolumes.Length; i++)
                {
                    if (wizArchive.P2vVolumes[i].IncludeInVirtualDisk)
                    {
                        wizArchive.P2vVolumes[i].DestinationOptions = (IP2vDiskOptions)p2vDestinationOptions;
                        wizArchive.P2vVolumes[i].RunJobDisplayText = m_archiveJobDisplayText;
                    }
                }
                UIMainUtils.RunArchiveImageJobDlg(this.Handle, imgJobBroker, wizArchive.P2vVolumes, false, false);
            }
            return true;
        }

        #endregion

        #region Designer Code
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
            this.m_lblFinish = new System.Windows.Forms.Label();
            this.m_tbSummary = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lblFinish
            // 
            this.m_lblFinish.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFinish.Location = new System.Drawing.Point(14, 14);
            this.m_lblFinish.Name = "m_lblFinish";
            this.m_lblFinish.Size = new System.Drawing.Size(360, 77);
            this.m_lblFinish.TabIndex = 0;
            this.m_lblFinish.Text = "*Completing the Copy Recovery Point Wizard";
            // 
            // m_tbSummary
            // 
            this.m_tbSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbSummary.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbSummary.Location = new System.Drawing.Point(14, 91);
            this.m_tbSummary.Multiline = true;
            this.m_tbSummary.Name = "m_tbSummary";
            this.m_tbSummary.ReadOnly = true;
            this.m_tbSummary.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_tbSummary.Size = new System.Drawing.Size(361, 241);
            this.m_tbSummary.TabIndex = 1;
            this.m_tbSummary.Text = "*Summary goes here.";
            this.m_tbSummary.WordWrap = false;
            // 
            // WizPageArchiveFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tbSummary);
            this.Controls.Add(this.m_lblFinish);
            this.HeaderDescription = "*Completing the Export Recovery Point Wizard";
            this.Name = "WizPageArchiveFinish";
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(400, 350);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
