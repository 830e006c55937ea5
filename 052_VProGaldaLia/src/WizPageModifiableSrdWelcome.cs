/*
 * Welcome page of the modifiable SRD wizard, whose wording depends on the mode given to its
 * constructor. On Load, LoadStrings reads the parent wizard and fills the labels. SetupLor mode
 * uses the install-LOR title and purpose and hides the media label, and any other mode uses the
 * create-SRD strings and shows the CD media note. The purpose text carries a 64 or 32 bit label
 * chosen from OsArchitecture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VPro.GaldaLia.Resources;
using UI;
using UI.Forms;
using UI.Themes;

namespace VPro.GaldaLia
{
    public class WizPageModifiableSrdWelcome : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Fixed at construction and read only in LoadStrings to pick between the two sets of
        /// strings.
        /// </summary>
        private WizardModifiableSrd.ModifiableSrdMode mode;
        private WizardModifiableSrd parentWizard;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblWelcomeTitle;
        private System.Windows.Forms.Label m_lblWizardPurpose;
        private System.Windows.Forms.Label m_lblImportantInformation;
        private System.Windows.Forms.Label m_lblClickNext;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label m_lblNeedMedia;

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // Assigned here rather than in the constructor because WizParent is read at Load time,
            // after the page has been added to the wizard.
            this.parentWizard = (WizardModifiableSrd)this.WizParent;

            m_lblWelcomeTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);

            m_lblImportantInformation.Text = StringTable.GetString("LABEL_CUSTOM_SRD_IMPORTANT_INFO");
            m_lblClickNext.Text = StringTable.GetString("LABEL_CLICK_NEXT");

            if (this.mode == WizardModifiableSrd.ModifiableSrdMode.SetupLor)
            {
                m_lblWelcomeTitle.Text = StringTable.GetString("LABEL_CUSTOM_SRD_WELCOME_INSTALL_LOR");

                // If OsArchitecture matches neither value, the purpose label keeps the resource
                // text applied in InitializeComponent.
                if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_64BIT)
                {
                    m_lblWizardPurpose.Text = StringTable.Format("LABEL_CUSTOM_SRD_INSTALL_LOR_PURPOSE", StringTable.Format("LABEL_BIT", "64"));
                }
                else if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_32BIT)
                {
                    m_lblWizardPurpose.Text = StringTable.Format("LABEL_CUSTOM_SRD_INSTALL_LOR_PURPOSE", StringTable.Format("LABEL_BIT", "32"));
                }
                // Only the create branch uses the media label, so it is hidden here and both shown
                // and filled in the other branch.
                this.m_lblNeedMedia.Visible = false;
            }
            else
            {

                m_lblWelcomeTitle.Text = StringTable.GetString("LABEL_CUSTOM_SRD_WELCOME_CREATE_SRD");

                if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_64BIT)
                {
                    m_lblWizardPurpose.Text = StringTable.Format("LABEL_CUSTOM_SRD_CREATE_SRD_PURPOSE", StringTable.Format("LABEL_BIT", "64"));
                }
                else if (this.parentWizard.m_SreApiWrapper.OsArchitecture() == SreAPICom.eSRE_OSARCHITECTURE.eSRE_OSARCHITECTURE_32BIT)
                {
                    m_lblWizardPurpose.Text = StringTable.Format("LABEL_CUSTOM_SRD_CREATE_SRD_PURPOSE", StringTable.Format("LABEL_BIT", "32"));
                }
                this.m_lblNeedMedia.Visible = true;
                this.m_lblNeedMedia.Text = StringTable.GetString("LABEL_CUSTOM_SRD_NEED_CD_MEDIA");

            }

        }

        /// <summary>
        /// Storing the mode after InitializeComponent is enough, because none of the labels depend
        /// on it until Load.
        /// </summary>
        public WizPageModifiableSrdWelcome(WizardModifiableSrd.ModifiableSrdMode mode)
        {
            InitializeComponent();
            this.mode = mode;
        }
        private void WizPageModifiableSrdWelcome_OnLoad(object sender, System.EventArgs e)
        {
            LoadStrings();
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
        /// Designer layout code. It applies resource text and positions to each label, hides the
        /// standard wizard header and wires Load to the handler that calls LoadStrings.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageModifiableSrdWelcome));
            this.m_lblWelcomeTitle = new System.Windows.Forms.Label();
            this.m_lblWizardPurpose = new System.Windows.Forms.Label();
            this.m_lblImportantInformation = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lblNeedMedia = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblWelcomeTitle
            // 
            this.m_lblWelcomeTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_lblWelcomeTitle, "m_lblWelcomeTitle");
            this.m_lblWelcomeTitle.Name = "m_lblWelcomeTitle";
            // 
            // m_lblWizardPurpose
            // 
            resources.ApplyResources(this.m_lblWizardPurpose, "m_lblWizardPurpose");
            this.m_lblWizardPurpose.Name = "m_lblWizardPurpose";
            // 
            // m_lblImportantInformation
            // 
            resources.ApplyResources(this.m_lblImportantInformation, "m_lblImportantInformation");
            this.m_lblImportantInformation.Name = "m_lblImportantInformation";
            // 
            // m_lblClickNext
            // 
            resources.ApplyResources(this.m_lblClickNext, "m_lblClickNext");
            this.m_lblClickNext.Name = "m_lblClickNext";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // m_lblNeedMedia
            // 
            resources.ApplyResources(this.m_lblNeedMedia, "m_lblNeedMedia");
            this.m_lblNeedMedia.Name = "m_lblNeedMedia";
            // 
            // WizPageModifiableSrdWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblNeedMedia);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.m_lblImportantInformation);
            this.Controls.Add(this.m_lblWizardPurpose);
            this.Controls.Add(this.m_lblWelcomeTitle);
            this.MinimumSize = new System.Drawing.Size(0, 367);
            this.Name = "WizPageModifiableSrdWelcome";
            this.ShowHeader = false;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.WizPageModifiableSrdWelcome_OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
