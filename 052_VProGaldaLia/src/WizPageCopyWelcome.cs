/*
 * Shows a wizard welcome page with no header: a title, an intro text and a prompt to continue. The
 * constructor lays out the three labels, then gives the intro the theme's wizard background color
 * and the title a bold header font. LocalizeText later replaces the designer texts with entries
 * from the string table.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;

using UI.Controls;
using UI.Forms;
using UI.Wizards;

using VPro.GaldaLia.WizardCreate;
using System.DirectoryServices;
using System.Reflection;

using System.Drawing.Design;

namespace VPro.GaldaLia
{
	public class WizPageCopyWelcome : ClassicWizardPage
    {
        #region UI Controls

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label tbIntro;
        private Label m_lblClickNext;

        #endregion
        public WizPageCopyWelcome()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the labels do not exist until it has
            // created them.
            tbIntro.BackColor = UI.Themes.Enterprise.Wizards.BackColor;
            lblTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
        }
	
        #region Message Handlers

          public override void LocalizeText()
        {
            // Only the intro string goes through FixLineFeeds; the title and the prompt are
            // assigned as they are.
            tbIntro.Text = ProtectorUtils.FixLineFeeds(StringTable.GetString("TB_COPYVOLUME_WELCOME_INTRO"));
			lblTitle.Text = StringTable.GetString("LABEL_COPYVOLUME_WELCOME_TITLE");
            m_lblClickNext.Text = StringTable.GetString("CW_WELCOME_CLICK_NEXT");
        }

		#endregion	
		#region Disposing

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the container. A finalizer call skips it and
			// goes straight to the base.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

        #endregion	

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbIntro = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.Location = new System.Drawing.Point(7, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(378, 56);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "*Welcome to the Copy Drive Wizard";
            // 
            // tbIntro
            // 
            this.tbIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIntro.Location = new System.Drawing.Point(7, 63);
            this.tbIntro.Name = "tbIntro";
            this.tbIntro.Size = new System.Drawing.Size(378, 182);
            this.tbIntro.TabIndex = 1;
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 252);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(378, 21);
            this.m_lblClickNext.TabIndex = 7;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizPageCopyWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.tbIntro);
            this.Controls.Add(this.lblTitle);
            this.Name = "WizPageCopyWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(393, 278);
            this.ResumeLayout(false);
        }
    }
}
