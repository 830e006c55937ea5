/*
 * Drives a wizard page where the user either enters a four-part product key or defers activation.
 * On Load, FillinText reads license and expiry state through the connection, taking it from a
 * ConfigWizard parent if none was given, and sets header, instructions, radio labels and the
 * purchase link. It then clears and reveals the key fields. Key fields accept letters, digits and
 * control characters, move focus as they fill or empty, and enable Next only when every field
 * holds exactly its MaxLength characters. Next records the choice on whichever parent wizard type
 * is present, and a chosen key is installed upper-cased without dashes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using VProAuto; 
using VProObj;
using UI.Forms;

namespace VPro.GaldaLia
{
    public partial class WizPageConsumerLicense : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// May start null; FillinText replaces a null with the ConfigWizard parent's connection
        /// before any license query.
        /// </summary>
        private VProConnection m_Connection = null;
        /// <summary>
        /// Set in FillinText; gates both the hidden key combination and the extend-trial button.
        /// </summary>
        bool m_bExpired = false;

        public WizPageConsumerLicense()
            : this(null)
        {
        }

        /// <summary>
        /// Cleared only after a successful trial extension, so the Cancel that follows the form
        /// closing returns true without asking.
        /// </summary>
        private bool m_bConfirmExit = true;

        public WizPageConsumerLicense(VProConnection conn)
        {
            m_Connection = conn;
            InitializeComponent();
            // LoadStrings hides every content control, so the designer's starred default texts
            // stay out of view until FillinText replaces them and calls ShowText(true).
            LoadStrings();

            // The handler is attached to all six inputs so the key combination is noticed
            // whichever of them has focus.
            m_rbHaveKey.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
            m_rbActivateLater.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
            m_tbVIPSerialPart1.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
            m_tbVIPSerialPart2.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
            m_tbVIPSerialPart3.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
            m_tbVIPSerialPart4.KeyUp += new KeyEventHandler(CheckExtendTrialwareKeyUp);
        }

        public override void LocalizeText()
        {

        }

        private void LoadStrings()
        {
            ShowHeader = true;
            m_btnExtendTrial.Text = UI.Resources.StringTable.GetString("BTN_EXTEND_TRIAL");

            ShowText(false);
        }

        private void ShowText(bool bShow)
        {
            m_llBuyNow.Visible = bShow;
            m_lblInstructions.Visible = bShow;
            m_rbHaveKey.Visible = bShow;
            m_lblProductKey.Visible = bShow;
            m_rbActivateLater.Visible = bShow;
            m_tbVIPSerialPart1.Visible = bShow;
            m_tbVIPSerialPart2.Visible = bShow;
            m_tbVIPSerialPart3.Visible = bShow;
            m_tbVIPSerialPart4.Visible = bShow;
            m_lblDash1.Visible = bShow;
            m_lblDash2.Visible = bShow;
            m_lblDash3.Visible = bShow;
        }

        private void FillinText()
        {
            try
            {
                ConfigWizard cparent = WizParent as ConfigWizard;
                // The connection can still be null if the parent is not a ConfigWizard; the
                // VProUtils calls below then receive null.
                if (m_Connection == null && cparent != null)
                {
                    m_Connection = cparent.Connection;
                }

                string name = VProUtils.GetFullProductName(m_Connection);

                if (VProUtils.IsProductActivated(m_Connection))
                {
                    HeaderTitle = UI.Resources.StringTable.GetString("LIC_CHANGE_PRODUCT_KEY_TITLE");
                    HeaderDescription = UI.Resources.StringTable.Format("LIC_CHANGE_PRODUCT_KEY_DESC", name);
                }
                else
                {
                    int trialDays = 60;

                    // We only want the trial days if this is trial version, so tweak the description
                    if (m_Connection != null)
                    {
                        VProObj.AgentLicense license = null;
                        try
                        {
                            // The extended license query is tried first. If it throws, the plain
                            // License property is tried. If both throw, license stays null and the
                            // header description is left as it was.
                            license = (VProObj.AgentLicense)(((IProtectorAuto2)m_Connection.Protector).get_LicenseEx(null, null));
                        }
                        catch
                        {
                            try
                            {
                                license = (VProObj.AgentLicense)m_Connection.Protector.License;
                            }
                            catch { }
                        }

                        if (license != null && !license.LicenseInstalled)
                        {
                            // Major version is the text before the first dot, e.g. "9.1.0" gives 9
                            // and uses TrialDays, while "8.5" gives 8 and uses the general
                            // description. A non-numeric version throws into the outer catch.
                            if (int.Parse(m_Connection.AgentVersion.Split('.')[0]) >= 9)
                            {
                                trialDays = (int)((VProObj.IAgentLicense4)license).TrialDays;

                                // Zero trial days selects a description without a day count.
                                if (trialDays == 0)
                                {
                                    HeaderDescription = UI.Resources.StringTable.GetString("LIC_PRODUCT_ACTIVATION_GENERIC_DESC");
                                }
                                else
                                {
                                    HeaderDescription = UI.Resources.StringTable.Format("LIC_PRODUCT_ACTIVATION_TRIAL_DESC", trialDays);
                                }
                            }
                            else
                            {
                                HeaderDescription = UI.Resources.StringTable.Format("LIC_PRODUCT_ACTIVATION_DESC");
                            }
                        }
                    }

                    HeaderTitle = UI.Resources.StringTable.GetString("LIC_PRODUCT_ACTIVATION_TITLE");
                }

                m_llBuyNow.Links.Clear();
                string sLabel = UI.Resources.StringTable.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW");
                string sPrettyLink = UI.Resources.StringTable.GetString("LABEL_CONSUMER_INSTALL_BUY_NOW_LINK");
                m_llBuyNow.Text = String.Format(sLabel, sPrettyLink);
                try
                {
                    // The link starts where '{' sits in the unformatted label, e.g. "Buy at {0}."
                    // puts it at 7 with the length of the link text. This lines up only if the
                    // text before the brace is unchanged by formatting. Without a brace the link
                    // starts at 0.
                    int iLinkPrettyStartPos = sLabel.IndexOf('{');
                    int iPrettyLinkStart = 0;
                    if (iLinkPrettyStartPos != -1)
                    {
                        iPrettyLinkStart = iLinkPrettyStartPos;
                    }
                    int iPrettyLinkLen = sPrettyLink.Length;
                    // The configuration flag chooses between the consumer and enterprise purchase
                    // URLs, which have settings macros expanded before being stored as LinkData.
                    if (GaldaLiaConfig.UseConsumerURLs)
                    {
                        m_llBuyNow.Links.Add(iPrettyLinkStart, iPrettyLinkLen, VProUtils.ProcessSettingsMacros(UI.Resources.StringTable.GetString("PRODUCT_URL_CONSUMER_PURCHASE")));
                    }
                    else
                    {
                        m_llBuyNow.Links.Add(iPrettyLinkStart, iPrettyLinkLen, VProUtils.ProcessSettingsMacros(UI.Resources.StringTable.GetString("PRODUCT_URL_ENTERPRISE_PURCHASE")));
                    }

                }
                catch (COMException com)
                {
                    // Only COM errors raised while building the link are reported here; the link
                    // then stays unset and the method continues.
                    AlertDialog.Show(UI.Resources.StringTable.Format("ERR_CONNECTING", SystemInformation.ComputerName) +
                        "\n" +
                        VProUtils.GetErrorMessage(com.Message, true),
                        ((Form)WizParent).Text,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }


                string days = null;
                int expDays = VProUtils.GetExpirationDays(m_Connection);
                days = expDays.ToString();
                // The expired flag is stored for later and chooses the instructions branch below.
                m_bExpired = VProUtils.IsProductExpired(m_Connection);

                m_rbActivateLater.Text = UI.Resources.StringTable.Format("LIC_RADIO_ACTIVATE_LATER", days);
                m_rbHaveKey.Text = UI.Resources.StringTable.GetString("LIC_RADIO_HAVE_KEY");

                // Three cases apply. An expired product shows expiry instructions. An activated
                // one clears the instructions and relabels both radios for changing the key.
                // Otherwise a positive day count is shown, and zero or fewer days uses a label
                // with no count.
                if (m_bExpired)
                {
                    m_lblInstructions.Text = UI.Resources.StringTable.Format("LIC_PRODUCT_EXPIRED_INSTRUCTIONS", name);
                }
                else if (
                    VProUtils.IsProductActivated(m_Connection))
                {
                    m_lblInstructions.Text = "";

                    m_rbHaveKey.Text = UI.Resources.StringTable.GetString("LIC_RADIO_DIFFERENT_KEY");
                    m_rbActivateLater.Text = UI.Resources.StringTable.GetString("LIC_RADIO_CHANGE_LATER");
                }
                else
                {
                    if (expDays > 0)
                    {
                        m_lblInstructions.Text = UI.Resources.StringTable.Format("LIC_PRODUCT_ACTIVATION_INSTRUCTIONS", name, days);
                    }
                    else
                    {
                        m_lblInstructions.Text = "";
                        m_rbActivateLater.Text = UI.Resources.StringTable.GetString("LIC_RADIO_ACTIVATE_LATER_NO_DAYS");
                    }
                }

                m_lblProductKey.Text = UI.Resources.StringTable.GetString("LIC_LABEL_PRODUCT_KEY");

                try
                {
                    // Each assignment fires that field's TextChanged, which moves focus and
                    // recomputes Next; empty fields never match MaxLength, so Next ends up
                    // disabled.
                    m_tbVIPSerialPart1.Text = "";
                    m_tbVIPSerialPart2.Text = "";
                    m_tbVIPSerialPart3.Text = "";
                    m_tbVIPSerialPart4.Text = "";
                }
                catch { }

                // workaround
                Size sz = ((Form)WizParent).Size;
                // Widening the parent form by one pixel and then restoring it causes two resizes
                // with no net change in size.
                sz.Width = sz.Width + 1;
                ((Form)WizParent).Size = sz;
                sz.Width = sz.Width - 1;
                ((Form)WizParent).Size = sz;
            }
            catch { }

            // This runs even when something above threw, since the outer catch swallows
            // everything; the page is shown with whatever text was set so far.
            ShowText(true);

            m_tbVIPSerialPart1.Focus();
        }

        public override bool Next()
        {
            // Both casts are tried because the page can sit in either wizard type;
            // WizardInstallLicense takes precedence, and with neither nothing is recorded.
            ConfigWizard cparent = WizParent as ConfigWizard;
            WizardInstallLicense camparent = WizParent as WizardInstallLicense;

            if (m_rbActivateLater.Checked)
            {
                if (camparent != null)
                {
                    camparent.LicenseLater = true;
                }
                else if (cparent != null)
                {
                    cparent.LicenseLater = true;
                }
            }
            else
            {
                if (m_rbHaveKey.Checked)
                {
                    if (camparent != null)
                    {
                        camparent.LicenseLater = false;
                    }
                    else if (cparent != null)
                    {
                        cparent.LicenseLater = false;
                    }
                    // Returning the install result keeps the wizard on this page when installation
                    // fails; when neither radio is checked, Next returns true.
                    return InstallLicense();
                }
            }

            return true;
        }

        public override void Activate()
        {
            m_tbVIPSerialPart1.Focus();
        }

        public override bool Finish()
        {
            return true;
        }

        /// <summary>
        /// With confirmation on, this returns the parent's ConfirmExit answer, or false if the
        /// parent is neither wizard type. After a trial extension it returns true without asking.
        /// </summary>
        public override bool Cancel()
        {
            bool bRet = false;
            if (m_bConfirmExit)
            {
                ConfigWizard cparent = WizParent as ConfigWizard;
                WizardInstallLicense camparent = WizParent as WizardInstallLicense;
                if (camparent != null)
                {
                    bRet = camparent.ConfirmExit();
                }
                else if (cparent != null)
                {
                    bRet = cparent.ConfirmExit();

                }
            }
            else
            {
                // m_bConfirmExit is false, even for user exit encountered. We will go with finish.
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Fires for both radios on every switch. Key controls are enabled only while "have key" is
        /// checked, and Next is re-evaluated against the fields. "Activate later" always enables
        /// Next.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            m_lblProductKey.Enabled =
            m_tbVIPSerialPart1.Enabled =
            m_lblDash1.Enabled =
            m_tbVIPSerialPart2.Enabled =
            m_lblDash2.Enabled =
            m_tbVIPSerialPart3.Enabled =
            m_lblDash3.Enabled =
            m_tbVIPSerialPart4.Enabled = m_rbHaveKey.Checked;

            if (m_rbHaveKey.Checked)
            {
                m_tbVIPSerialPart1.Focus();

                VIPSerialPartChanged();
            }
            else if (m_rbActivateLater.Checked)
            {
                EnableButtonNext = true;
                WizParent.UpdatePageButtons();
            }
        }

        /// <summary>
        /// Concatenates the four fields without separators and upper-cases the result, e.g. "ab",
        /// "1234", "5678", "901234" becomes "AB12345678901234". Success or failure is also recorded
        /// as LicenseSuccess on the parent wizard.
        /// </summary>
        private bool InstallLicense()
        {
            bool bRetval = false;

            StringBuilder key = new StringBuilder();
            key.Append(m_tbVIPSerialPart1.Text);
            key.Append(m_tbVIPSerialPart2.Text);
            key.Append(m_tbVIPSerialPart3.Text);
            key.Append(m_tbVIPSerialPart4.Text);
            String strKey = key.ToString().ToUpper();

            try
            {
                ((IProtectorAuto2)m_Connection.Protector).InstallLicenseEx(null, null, strKey);
                bRetval = true;
            }
            catch (Exception exception)
            {
                bRetval = false;

                // try to parse exception.Message for enterprise scenarios.
                StringBuilder product = new StringBuilder();
                // The dashed form, e.g. "ab-1234-5678-901234", is passed to the error Result so
                // the message can show the key as entered.
                product.Append(m_tbVIPSerialPart1.Text);
                product.Append("-");
                product.Append(m_tbVIPSerialPart2.Text);
                product.Append("-");
                product.Append(m_tbVIPSerialPart3.Text);
                product.Append("-");
                product.Append(m_tbVIPSerialPart4.Text);

                Result infoMsg = null;
                // A message containing the sister-license code maps to the sister-product error.
                // An empty message or any other text maps to the invalid-license error.
                if (exception.Message.Length == 0 ||
                     exception.Message.IndexOf("VPRO_ERROR_LICENSE_INSTALLATION") != -1)
                {
                    infoMsg = new Result("ERROR_INVALID_VIP_LICENSE", product);
                }
                else if (exception.Message.Length == 0 ||
                     exception.Message.IndexOf("VPRO_ERROR_SISTER_LICENSE") != -1)
                {
                    infoMsg = new Result("ERROR_SISTER_PRODUCT_LICENSE", product);
                }
                else
                {
                    infoMsg = new Result("ERROR_INVALID_VIP_LICENSE", product);
                }

                VProUtils.ShowErrorMessage(this.Handle,
                    UI.Resources.StringTable.GetString("TITLE_ERROR"),
                    infoMsg,
                    exception.Message, VProUtils.MessageFlags.Error);
            }

            ConfigWizard cparent = WizParent as ConfigWizard;
            WizardInstallLicense camparent = WizParent as WizardInstallLicense;
            if (camparent != null)
            {
                camparent.LicenseSuccess = bRetval;
            }
            else if(cparent != null)
            {
                cparent.LicenseSuccess = bRetval;
            }

            return bRetval;
        }

        /// <summary>
        /// Marking the event handled drops the character. Letters, digits and control characters
        /// such as Backspace pass through.
        /// </summary>
        private void AllowDigitKeyPress(KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (!Char.IsControl(e.KeyChar)
                    && !Char.IsLetterOrDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        private void VIPSerialPart1_KeyPress(object sender, KeyPressEventArgs e)
        {
            AllowDigitKeyPress(e);
        }

        private void VIPSerialPart2_KeyPress(object sender, KeyPressEventArgs e)
        {
            AllowDigitKeyPress(e);
        }

        private void VIPSerialPart3_KeyPress(object sender, KeyPressEventArgs e)
        {
            AllowDigitKeyPress(e);
        }

        private void m_tbVIPSerialPart4_KeyPress(object sender, KeyPressEventArgs e)
        {
            AllowDigitKeyPress(e);
        }

        /// <summary>
        /// With MaxLength 2, 4, 4 and 6, Next is enabled only for a full 16-character key.
        /// </summary>
        private void VIPSerialPartChanged()
        {
            bool bEnable = false;

            if (IsMaxLength(m_tbVIPSerialPart1)
                && IsMaxLength(m_tbVIPSerialPart2)
                && IsMaxLength(m_tbVIPSerialPart3)
                && IsMaxLength(m_tbVIPSerialPart4))
            {
                bEnable = true;
            }

            EnableButtonNext = bEnable;
            WizParent.UpdatePageButtons();
        }

        /// <summary>
        /// Requires exact equality. Text set through the Part setters is not capped by MaxLength,
        /// so an over-long pasted piece keeps Next disabled.
        /// </summary>
        private bool IsMaxLength(TextBox tb)
        {
            if (tb.Text.Length == tb.MaxLength)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A full first field advances focus to the second. During a paste, the Part1 to Part4
        /// setters run in order, so focus follows along the fields.
        /// </summary>
        private void VIPSerialPart1_TextChanged(object sender, EventArgs e)
        {
            if (IsMaxLength(m_tbVIPSerialPart1))
            {
                m_tbVIPSerialPart2.Focus();
            }
            VIPSerialPartChanged();
        }

        private void VIPSerialPart2_TextChanged(object sender, EventArgs e)
        {
            String strCount = m_tbVIPSerialPart2.Text;

            // A full field advances focus and an emptied one steps back, so Backspace can run from
            // the last field to the first.
            if (IsMaxLength(m_tbVIPSerialPart2))
            {
                m_tbVIPSerialPart3.Focus();
            }
            else if (strCount.Length == 0)
            {
                m_tbVIPSerialPart1.Focus();
            }
            VIPSerialPartChanged();
        }

        private void VIPSerialPart3_TextChanged(object sender, EventArgs e)
        {
            String strCount = m_tbVIPSerialPart3.Text;

            if (IsMaxLength(m_tbVIPSerialPart3))
            {
                m_tbVIPSerialPart4.Focus();
            }
            else if (strCount.Length == 0)
            {
                m_tbVIPSerialPart2.Focus();
            }
            VIPSerialPartChanged();
        }

        private void VIPSerialPart4_TextChanged(object sender, EventArgs e)
        {
            // The last field has no next field, so only emptying it moves focus, back to the
            // third.
            if (m_tbVIPSerialPart4.Text.Length == 0)
            {
                m_tbVIPSerialPart3.Focus();
            }
            VIPSerialPartChanged();
        }

        /// <summary>
        /// Write-only; PasteTextBox uses these setters, and each assignment fires that field's
        /// TextChanged.
        /// </summary>
        public string Part1
        {
            set
            {
                m_tbVIPSerialPart1.Text = value;
            }
        }

        public string Part2
        {
            set
            {
                m_tbVIPSerialPart2.Text = value;
            }
        }

        public string Part3
        {
            set
            {
                m_tbVIPSerialPart3.Text = value;
            }
        }

        public string Part4
        {
            set
            {
                m_tbVIPSerialPart4.Text = value;
            }
        }

        private void BuyNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e != null)
            {
                // LinkData comes from FillinText; failures to start the URL are only written to
                // debug output.
                String strHttpLink = e.Link.LinkData.ToString();
                if (strHttpLink != "")
                {
                    try
                    {
                        System.Diagnostics.Process.Start(strHttpLink);
                    }
                    catch (Exception ex)
                    {
                        VPro.GaldaLia.ProtectorUtils.OutputDebugInfo(ex, "WizPageConsumerLicense::BuyNow_LinkClicked");
                    }
                }
            }

        }

        private void WizPageConsumerLicense_Load(object sender, EventArgs e)
        {
            // Text depends on the live connection, so it is filled at Load rather than in the
            // constructor.
            FillinText();
        }

        private void CheckExtendTrialwareKeyUp(object sender, KeyEventArgs e)
        {
            // The button is revealed only for an expired product and only by Ctrl+Shift+F12
            // released on one of the inputs.
            if (m_bExpired)
            {
                if (e != null && e.KeyCode == Keys.F12 && e.Shift && e.Control)
                {
                    m_btnExtendTrial.Visible = true;
                }
            }
        }

        private void ExtendTrial_Click(object sender, EventArgs e)
        {
            if (m_bExpired)
            {
                try
                {
                    // A fixed key is installed through the same call as a user key. On success,
                    // confirmation is turned off before the form closes. On failure, an error is
                    // shown and the form stays open.
                    string strKey = "<TRIAL_EXTENSION_KEY>";
                    ((IProtectorAuto2)m_Connection.Protector).InstallLicenseEx(null, null, strKey);
                    UI.Forms.AlertDialog.ShowSuccess(ParentForm.Text, UI.Resources.StringTable.GetString("EXTEND_TRIAL_SUCCESS_DESC"));
                    m_bConfirmExit = false;
                    ParentForm.Close();
                }
                catch (Exception exception)
                {
                    string errorMsg = null;

                    errorMsg = VProUtils.GetErrorMessage(exception.Message, true);
                    AlertDialog.ShowError(ParentForm.Text, errorMsg, this);
                }
            }
        }
    }
}
