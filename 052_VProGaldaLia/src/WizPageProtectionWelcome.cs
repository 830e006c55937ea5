/*
 * Lets the user choose between protecting whole volumes and backing up files and folders, then
 * switches the wizard's later pages on or off to match. The constructor and HideControls use the
 * connection and the licensing to decide whether the files option can be used or even seen. Next
 * makes the shared image job current in the container and, for the files choice, initializes it as
 * a file job. It then walks the page array set through WizardPages. OnLoad marks every page shown
 * again, so each Next starts from a full set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VPro.GaldaLia
{

    /// <summary>
    /// Welcome page of the protection wizard
    /// </summary>
    public class WizPageProtectionWelcome : UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// Receives m_ImageJob as its current job each time Next runs.
        /// </summary>
        IImgJobContainer m_ImageJobContainer = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lblBackupMyFiles;
        private System.Windows.Forms.Label m_lblBackupMyComputer;
        private System.Windows.Forms.RadioButton m_rbBackupMyFiles;
        private System.Windows.Forms.RadioButton m_rbBackupMyComputer;
        private System.Windows.Forms.Label m_labelTitle;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private UI.Controls.MnemonicLinkLabel m_llHelpMeChoose;
        private VProConnection m_Connection;
        private VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// Built from the connection in the constructor; HideControls and Next read its flags, so
        /// it must exist before either of them runs.
        /// </summary>
        LicensingAbilities m_licenseAbilities = null;
        /// <summary>
        /// Set through WizardPages; OnLoad and Next loop over it, so it has to be assigned before
        /// the page loads.
        /// </summary>
        protected UI.Forms.RandomAccessOrWizardBasePage [] m_WizPages = null;

        public WizPageProtectionWelcome(IImgJobContainer imgJobContainer, VProConnection vproconn, VProObj.ImageJob ij)
        {
            InitializeComponent();
            this.m_labelTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VPro.GaldaLia.VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold);
            m_ImageJobContainer = imgJobContainer;
            m_Connection = vproconn;
            m_ImageJob = ij;
            m_licenseAbilities = new LicensingAbilities(m_Connection);
            // The files option is disabled unless there is a connection to the local computer and
            // licensing allows file and folder backup.
            if ((m_Connection == null) ||  (m_Connection.IsLocalComputer == false) || (m_licenseAbilities.IsFileAndFolderBackupEnabled == false) )
            {
                m_rbBackupMyFiles.Enabled = false;
                m_lblBackupMyFiles.Enabled = false;
            }
            HideControls();
            LoadStrings();
        }

        [Category("Wizard"), Description("The wizard pages to show.")]
        public virtual UI.Forms.RandomAccessOrWizardBasePage [] WizardPages
        {
            set
            {
                m_WizPages = value;
            }
        }

        /// <summary>
        /// Hides controls as required
        /// </summary>
        private void HideControls()
        {
            // Without file and folder licensing, both radio buttons, the files label, its picture
            // and the help link are hidden, leaving the computer description and picture.
            m_rbBackupMyComputer.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
            m_rbBackupMyFiles.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
            m_lblBackupMyFiles.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
            pictureBox3.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
            m_llHelpMeChoose.Visible = m_licenseAbilities.IsFileAndFolderBackupEnabled;
            // Swaps the computer picture when incremental images are not licensed.
            if (!m_licenseAbilities.IsIncrementalImagesEnabled)
            {
                pictureBox2.Image = VPro.GaldaLia.Properties.Resources.icon_image_backup_48;
            }

        }//End HideControls

        /// <summary>
        /// Localizes text on the page
        /// </summary>
        public override void LocalizeText()
        {

        }//End LocalizeText

        /// <summary>
        /// Loads strings into UI
        /// </summary>
        private void LoadStrings()
        {
            m_labelTitle.Text = Resources.StringTable.GetString("UIM_LABEL_PROTECTION_WELCOME_TITLE");
            m_rbBackupMyComputer.Text = Resources.StringTable.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER");
            m_lblBackupMyComputer.Text = Resources.StringTable.GetString("UIM_BTN_WIZ_PROTECT_COMPUTER_DESC");
            m_rbBackupMyFiles.Text = Resources.StringTable.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS");
            m_lblBackupMyFiles.Text = Resources.StringTable.GetString("UIM_BTN_WIZ_BACK_UP_FILES_FOLDERS_DESC");
            m_llHelpMeChoose.Text = Resources.StringTable.GetString("LINK_LABEL_HELP_ME_CHOOSE");
        }//End LoadStrings

        /// <summary>
        /// Clicked on the Next Button - validate the page entries
        /// </summary>
        /// <returns>True if the page validated</returns>
        override public bool Next()
        {
            // The job is made current before either branch runs, so both choices work on the same
            // ImageJob.
            m_ImageJobContainer.SetCurrentJob(m_ImageJob);
            // Without file licensing this branch runs whichever radio button is checked.
            if (m_rbBackupMyComputer.Checked || m_licenseAbilities.IsFileAndFolderBackupEnabled == false)
            {
                // Pages are shown up to and including this welcome page, hidden after it, and
                // shown again from each WizPageProtectionVolumes page onward. With Welcome,
                // Volumes, Options and Finish, all four stay shown; with Welcome, Files and
                // Volumes, Files is hidden.
                bool displayVolumeSelPage = true;
                m_ImageJob.DisplayName = "";
                foreach (UI.Forms.RandomAccessOrWizardBasePage wizPage in m_WizPages)
                {
                    //only show the pages if it's protect my volumes
                    if (wizPage is WizPageProtectionVolumes)
                    {
                        displayVolumeSelPage = true;
                    }
                    wizPage.ShowPage = displayVolumeSelPage;
                    if (wizPage is WizPageProtectionWelcome)  //this is the last page to always show
                        displayVolumeSelPage = false;
                }//End foreach
            }
            else if (m_rbBackupMyFiles.Checked && m_licenseAbilities.IsFileAndFolderBackupEnabled == true)
            {
                // Turns the shared job into a file job before later pages see it.
                UIMainUtils.InitFileImageJob(m_ImageJob);
                m_ImageJob.DisplayName = "";
                // Pages are shown until the first WizPageProtectionVolumes page; that page and
                // every page after it are hidden, because the flag never turns back on.
                bool displayVolumeSelPage = true;
                foreach (UI.Forms.RandomAccessOrWizardBasePage wizPage in m_WizPages)
                {
                    //if it's protect my volumes, don't show the pages
                    if (wizPage is WizPageProtectionVolumes)
                    {
                        displayVolumeSelPage = false;
                    }
                    wizPage.ShowPage = displayVolumeSelPage;
                }//End foreach
            }
            return true;
        }//End Next

        /// <summary>
        /// Hooked to the Load event in InitializeComponent.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // Enable all pages on load.  This is to handle the case when
            // the user had reached the end of the wizard and then returned
            // to this page to change the options, exposing all hidden pages.
            foreach (UI.Forms.RandomAccessOrWizardBasePage wizPage in m_WizPages)
            {
                wizPage.ShowPage = true;
            }
        }

        #region WinForms Designer generated code


        /// <summary>
        /// Opens the backup-type help topic from the Help me choose link.
        /// </summary>
        private void HelpMeChoose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            VPro.GaldaLia.HelpProvider.DisplayHelp(@"hmc_BackupType.htm");
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageProtectionWelcome));
            this.m_lblBackupMyFiles = new System.Windows.Forms.Label();
            this.m_lblBackupMyComputer = new System.Windows.Forms.Label();
            this.m_rbBackupMyFiles = new System.Windows.Forms.RadioButton();
            this.m_rbBackupMyComputer = new System.Windows.Forms.RadioButton();
            this.m_labelTitle = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_llHelpMeChoose = new UI.Controls.MnemonicLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblBackupMyFiles
            // 
            resources.ApplyResources(this.m_lblBackupMyFiles, "m_lblBackupMyFiles");
            this.m_lblBackupMyFiles.Name = "m_lblBackupMyFiles";
            // 
            // m_lblBackupMyComputer
            // 
            resources.ApplyResources(this.m_lblBackupMyComputer, "m_lblBackupMyComputer");
            this.m_lblBackupMyComputer.Name = "m_lblBackupMyComputer";
            // 
            // m_rbBackupMyFiles
            // 
            resources.ApplyResources(this.m_rbBackupMyFiles, "m_rbBackupMyFiles");
            this.m_rbBackupMyFiles.Name = "m_rbBackupMyFiles";
            // 
            // m_rbBackupMyComputer
            // 
            resources.ApplyResources(this.m_rbBackupMyComputer, "m_rbBackupMyComputer");
            this.m_rbBackupMyComputer.Checked = true;
            this.m_rbBackupMyComputer.Name = "m_rbBackupMyComputer";
            this.m_rbBackupMyComputer.TabStop = true;
            // 
            // m_labelTitle
            // 
            resources.ApplyResources(this.m_labelTitle, "m_labelTitle");
            this.m_labelTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelTitle.Name = "m_labelTitle";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::VPro.GaldaLia.Properties.Resources.my_computer_48x48;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::VPro.GaldaLia.Properties.Resources.my_documents_48x48;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // m_llHelpMeChoose
            // 
            resources.ApplyResources(this.m_llHelpMeChoose, "m_llHelpMeChoose");
            this.m_llHelpMeChoose.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.m_llHelpMeChoose.Name = "m_llHelpMeChoose";
            this.m_llHelpMeChoose.TabStop = true;
            this.m_llHelpMeChoose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpMeChoose_LinkClicked);
            // 
            // WizPageProtectionWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_llHelpMeChoose);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.m_lblBackupMyFiles);
            this.Controls.Add(this.m_lblBackupMyComputer);
            this.Controls.Add(this.m_rbBackupMyFiles);
            this.Controls.Add(this.m_rbBackupMyComputer);
            this.Controls.Add(this.m_labelTitle);
            this.Name = "WizPageProtectionWelcome";
            this.ShowHeader = false;
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
