/*
 * Welcome page of the archive wizard, made of three labels with the page header hidden. The
 * constructor sets the bold wizard header font on the title label, and LocalizeText replaces the
 * designer placeholder texts with string table entries.
 */
using System.Windows.Forms;

using VPro.Resources;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Welcome page of the archive wizard.
    /// </summary>
    public class WizPageArchiveWelcome : UI.Wizards.ClassicWizardPage
    {
        #region Designer Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.Label lblWelcomeExplain;
        private System.Windows.Forms.Label m_lblClickNext;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to initialize the page.
        /// </summary>
        public WizPageArchiveWelcome()
        {
            // Required for Windows.Forms Class Composition Designer support
            InitializeComponent();

            // Set after InitializeComponent so it replaces the designer font; the size comes from
            // the shared wizard header constant.
            lblWelcome.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, System.Drawing.FontStyle.Bold);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Fills all three labels from the string table; until this runs they show the designer
        /// placeholder texts.
        /// </summary>
        public override void LocalizeText()
        {
            lblWelcome.Text = StringTable.GetString("LABEL_ARCHIVE_WELCOME_TITLE");
            lblWelcomeExplain.Text = StringTable.GetString("LABEL_ARCHIVE_WELCOME_TEXT");
            m_lblClickNext.Text = StringTable.GetString("CW_WELCOME_CLICK_NEXT");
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageArchiveWelcome));
            this.lblWelcome = new System.Windows.Forms.Label();
            this.lblWelcomeExplain = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblWelcome
            // 
            this.lblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWelcome.Location = new System.Drawing.Point(7, 7);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(364, 103);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.Text = "*Welcome to the Copy Recovery Point Wizard";
            // 
            // lblWelcomeExplain
            // 
            this.lblWelcomeExplain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWelcomeExplain.Location = new System.Drawing.Point(7, 112);
            this.lblWelcomeExplain.Name = "lblWelcomeExplain";
            this.lblWelcomeExplain.Size = new System.Drawing.Size(364, 154);
            this.lblWelcomeExplain.TabIndex = 2;
            this.lblWelcomeExplain.Text = resources.GetString("lblWelcomeExplain.Text");
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 301);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(364, 21);
            this.m_lblClickNext.TabIndex = 6;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizPageArchiveWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.lblWelcomeExplain);
            this.Controls.Add(this.lblWelcome);
            this.Name = "WizPageArchiveWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(382, 325);
            this.ResumeLayout(false);


        }

        #endregion
    }
}
