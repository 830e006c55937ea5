/*
 * Welcome page of a restore wizard. The constructor builds the designer layout and applies the
 * theme background and a bold header font. LocalizeText replaces the designer placeholder text in
 * every label with string-table text. Dispose releases the designer component container.
 */
#region

using System.Drawing;
using System.Windows.Forms;
using UI.Themes;
using UI.Wizards;
using VPro.GaldaLia.Properties;

#endregion

namespace VPro.GaldaLia
{
  /// <summary>
  /// Summary description for WizPageRestoreWelcome.
  /// </summary>
  public partial class WizPageRestoreWelcome : ClassicWizardPage
  {
    public WizPageRestoreWelcome()
    {
      // UI Initializations...
      InitializeComponent();
      // Matches the intro label to the wizard background colour.
      tbIntro.BackColor = Enterprise.Wizards.BackColor;
      this.lblTitle.Font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
    }

    public override void LocalizeText()
    {
      tbIntro.Text = ProtectorUtils.FixLineFeeds(Resources.StringTable.GetString("TB_RESTORE_WELCOME_INTRO"));
      lblTitle.Text = Resources.StringTable.GetString("LABEL_RESTORE_WELCOME_TITLE");
      m_lblClickNext.Text = Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");
      m_lblWarning.Text = Resources.StringTable.GetString("TB_RESTORE_WELCOME_WARNING");
    }

    #region Free

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components field stays null unless container-owned components are added, so it is
      // checked before being disposed.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion
  }
}
