/*
 * Static welcome page of the recovery point wizard. The constructor builds the controls, applies
 * the wizard theme's back color and a bold header font, then loads the localized title, intro and
 * click-next texts. LocalizeText is empty, so these texts are set once, at construction.
 */
namespace VPro.GaldaLia
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using UI;
	using UI.Themes;
    using UI.Wizards;

	public class WizPageCreateWelcome : UI.Wizards.ClassicWizardPage
	{		
		private System.ComponentModel.IContainer components;
		private Label lblTitle;
		private Label tbIntro;
        private Label m_lblClickNext;

		public WizPageCreateWelcome()
		{	
			InitializeComponent();

			// setup look
			tbIntro.BackColor = Enterprise.Wizards.BackColor;
			lblTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);

            LoadStrings();
        }

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.lblTitle.Text = Resources.StringTable.GetString("LABEL_CREATEIMAGE_WELCOME_TITLE");
			// The intro string passes through FixLineFeeds before it is shown in the label.
			this.tbIntro.Text = ProtectorUtils.FixLineFeeds( Resources.StringTable.GetString( "TB_CREATEIMAGE_WELCOME_INTRO" ) );
            this.m_lblClickNext.Text = Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");
		}

		#region Component Designer generated code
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
		
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.tbIntro = new System.Windows.Forms.Label();
            this.m_lblClickNext = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblTitle.Location = new System.Drawing.Point(7, 7);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(378, 63);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "*Welcome to the Create Recovery Point Wizard";
			// 
			// tbIntro
			// 
			this.tbIntro.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tbIntro.Location = new System.Drawing.Point(7, 77);
			this.tbIntro.Name = "tbIntro";
			this.tbIntro.Size = new System.Drawing.Size(378, 161);
			this.tbIntro.TabIndex = 1;
            // 
            // m_lblClickNext
            // 
            this.m_lblClickNext.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lblClickNext.Location = new System.Drawing.Point(7, 252);
            this.m_lblClickNext.Name = "m_lblClickNext";
            this.m_lblClickNext.Size = new System.Drawing.Size(378, 21);
            this.m_lblClickNext.TabIndex = 8;
            this.m_lblClickNext.Text = "*Click Next to continue...";
            this.m_lblClickNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WizPageCreateWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblClickNext);
            this.Controls.Add(this.tbIntro);
            this.Controls.Add(this.lblTitle);
            this.Name = "WizPageCreateWelcome";
            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(393, 278);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
