/*
 * Builds the wizard that copies a recovery point, with seven pages in a fixed order from welcome
 * to finish. One ImageJob is created here and handed to the source, create-options, security and
 * finish pages. The destination page reads and updates the public P2vVolumes array through its
 * parent. OnLoad closes the wizard when the control-access check fails, and F1 opens the same help
 * topic that ContextHelpTopicID reports.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Controls;
using UI.Wizards;

using VPro.GaldaLia.Resources;
using VProObj;

namespace VPro.GaldaLia
{
    public class WizardArchive : VPro.GaldaLia.VProWizard
    {
        /// <summary>
        /// Read by WizPageArchiveDestination through WizParent, and when null that page leaves its
        /// list empty. Its Next writes each volume's DestinationLocation back into this array.
        /// </summary>
        public VProObj.P2vVolumeInfo[] P2vVolumes;

        /// <summary>
        /// The constructor sets the job's ID to archive before the pages receive it.
        /// </summary>
        private VProObj.ImageJob imgJob = new VProObj.ImageJobClass();
        private System.ComponentModel.IContainer components = null;

        public WizardArchive(VProConnection vProConn, string sDefaultFile): base(vProConn)
        {
            InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);
            LocalizeText();
            // Any exception while the pages are built shows an error message and leaves
            // WizardPages unset.
            try
            {
            m_Connection = vProConn;
            imgJob.ID = "archive";

            // Create the wizard pages
            ArrayList pages = new ArrayList();
            pages.Add(new WizPageArchiveWelcome());
            pages.Add(new WizPageArchiveSource(vProConn, imgJob, sDefaultFile));
            pages.Add(new WizPageArchiveMultiVol());
            pages.Add(new WizPageArchiveDestination(vProConn));
            pages.Add(new WizPageCreateOptions(null, vProConn, imgJob));
            pages.Add(new WizPageSecurityOptions(vProConn, imgJob));
                pages.Add(new WizPageArchiveFinish(vProConn.Protector, imgJob));

                // Set the wizard pages
                WizardPages = (UI.Forms.RandomAccessOrWizardBasePage[])pages.ToArray(typeof(UI.Forms.RandomAccessOrWizardBasePage));
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_CANT_DISPLAY_WIZARD");
                VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
        }//End public

        public override void LocalizeText()
        {
            base.LocalizeText();
            Text = Resources.StringTable.GetString("LABEL_ARCHIVE_TITLE");
        }//End LocalizeText

        /// <summary>
        /// Loads the wizard
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Access is checked after the base load, and a failure closes the form at once.
            if (!(UIMainUtils.CheckControlAccess(m_Connection, this)))
            {
                Close();
                return;
            }
            
        }//End OnLoad

        /// <summary>
        /// Gets keys before the focused control because InitializeComponent turns KeyPreview on.
        /// </summary>
        private void OnWizardArchiveKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //Display help
            if (e.KeyCode.Equals(Keys.F1))
            {
                VPro.GaldaLia.HelpProvider.DisplayHelp(@"CopyRecoveryPoint.htm");
            }
        }

        /// <summary>
        /// The same topic that F1 opens in OnWizardArchiveKeyDown.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return @"CopyRecoveryPoint.htm";
            }
        }


        #region WinForms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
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
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(328, 2);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(328, 2);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(248, 2);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(420, 2);
            // 
            // WizardArchive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(572, 418);
            this.MinimumSize = new System.Drawing.Size(580, 445);
            this.Name = "WizardArchive";
            this.Text = "LABEL_ARCHIVE_TITLE";
            this.ResumeLayout(false);
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(OnWizardArchiveKeyDown);

        }
        #endregion
        #endregion
    }
}
