using System;
using System.Drawing;
using System.Windows.Forms;
using UI.Themes;

namespace VPro.GaldaLia
{
	/// <summary>
	/// First page of the first-run configuration wizard (shown while the "show welcome" setting
	/// is 1): what the product does, as an introduction and four bullets.
	/// </summary>
	public class WizPageWelcome : UI.Wizards.ClassicWizardPage
	{
		private Label m_lblTitle = new Label();
		private Label m_lblIntro = new Label();
		private Label m_lblClickNext = new Label();

		public WizPageWelcome()
		{
			Name = "WizPageWelcome";
			Size = new Size(490, 377);
			m_lblTitle.SetBounds(7, 7, 476, 30);
			m_lblTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
			m_lblIntro.SetBounds(7, 45, 476, 280);
			m_lblIntro.BackColor = Enterprise.Wizards.BackColor;
			m_lblClickNext.SetBounds(7, 335, 476, 21);
			Controls.AddRange(new Control[] { m_lblTitle, m_lblIntro, m_lblClickNext });
			LocalizeText();
		}

		public override void LocalizeText()
		{
			m_lblTitle.Text = UIMainUtils.GetProductName();
			string nl = Environment.NewLine;
			m_lblIntro.Text = Resources.StringTable.GetString("CW_WELCOME_LINE_1") + nl + nl
				+ "\u2022 " + Resources.StringTable.GetString("CW_WELCOME_BULLET_1") + nl
				+ "\u2022 " + Resources.StringTable.GetString("CW_WELCOME_BULLET_2") + nl
				+ "\u2022 " + Resources.StringTable.GetString("CW_WELCOME_BULLET_3") + nl
				+ "\u2022 " + Resources.StringTable.GetString("CW_WELCOME_BULLET_4") + nl + nl
				+ Resources.StringTable.GetString("CW_WELCOME_LINE_2");
			m_lblClickNext.Text = Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");
		}
	}
}
