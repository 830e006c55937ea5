/*
 * Decides how the recovery environment will be licensed, offering three choices: reuse the key
 * already activated on this computer, type a key split over four boxes, or be prompted later.
 * Activate reads the machine serial through a COM license object and picks the starting choice.
 * Radio and text events keep the key boxes enabled and the wizard's Next button in step with the
 * choice and the box lengths. Next validates a typed key and writes the choice into the parent
 * wizard's LicensingOptions. CustomPasteTextBox intercepts paste so that one dashed key lands
 * split across all four boxes.
 */
namespace VPro.GaldaLia
{
    using ComLicense;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;
    using UI.Forms;

    public class WizPageModifiableSrdGetLicense : RandomAccessOrWizardBasePage
    {
        // Fields
        private IContainer components;

        /// <summary>
        /// Internal names for the three radio choices, passed to LicenseNow to decide whether the
        /// key boxes are editable.
        /// </summary>
        private enum LicenseOptions : byte
        {
            InputLicense,
            UseLocalMachineLicense,
            DoNotLicense
        }

        /// <summary>
        /// Set from WizParent in Activate; the event handlers and Next call through it, so they
        /// depend on Activate having run first.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        /// <summary>
        /// COM license object created in Activate; Next uses it to validate a typed key.
        /// </summary>
        private IComLicense license;
        /// <summary>
        /// Serial read from this machine in Activate; empty means none was found or Activate has
        /// not run yet, and a non-empty value makes later Activate calls return early.
        /// </summary>
        private string licenseKeySerialNumber = string.Empty;

        // Methods
        public WizPageModifiableSrdGetLicense()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it overwrites the placeholder texts of
            // controls created there.
            this.LoadStrings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_rbInputLicense = new System.Windows.Forms.RadioButton();
            this.m_rbLicenseLater = new System.Windows.Forms.RadioButton();
            this.m_rbUseMachineLicense = new System.Windows.Forms.RadioButton();
            this.licenseTextBoxPanel = new System.Windows.Forms.Panel();
            this.m_lblDash3 = new System.Windows.Forms.Label();
            this.m_lblDash2 = new System.Windows.Forms.Label();
            this.m_lblDash1 = new System.Windows.Forms.Label();
            this.vipTextBox4 = new CustomPasteTextBox();
            this.vipTextBox3 = new CustomPasteTextBox();
            this.vipTextBox2 = new CustomPasteTextBox();
            this.vipTextBox1 = new CustomPasteTextBox();
            this.m_lblPromptForLicense = new System.Windows.Forms.Label();
            this.licenseTextBoxPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_rbInputLicense
            // 
            this.m_rbInputLicense.AutoSize = true;
            this.m_rbInputLicense.Location = new System.Drawing.Point(18, 64);
            this.m_rbInputLicense.Name = "m_rbInputLicense";
            this.m_rbInputLicense.Size = new System.Drawing.Size(169, 17);
            this.m_rbInputLicense.TabIndex = 1;
            this.m_rbInputLicense.Text = "*Use the &following license key:";
            this.m_rbInputLicense.UseVisualStyleBackColor = true;
            this.m_rbInputLicense.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_rbLicenseLater
            // 
            this.m_rbLicenseLater.AutoSize = true;
            this.m_rbLicenseLater.Location = new System.Drawing.Point(18, 130);
            this.m_rbLicenseLater.Name = "m_rbLicenseLater";
            this.m_rbLicenseLater.Size = new System.Drawing.Size(142, 17);
            this.m_rbLicenseLater.TabIndex = 3;
            this.m_rbLicenseLater.Text = "*&Prompt for a license key";
            this.m_rbLicenseLater.UseVisualStyleBackColor = true;
            this.m_rbLicenseLater.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_rbUseMachineLicense
            // 
            this.m_rbUseMachineLicense.AutoSize = true;
            this.m_rbUseMachineLicense.Checked = true;
            this.m_rbUseMachineLicense.Location = new System.Drawing.Point(18, 31);
            this.m_rbUseMachineLicense.Name = "m_rbUseMachineLicense";
            this.m_rbUseMachineLicense.Size = new System.Drawing.Size(281, 17);
            this.m_rbUseMachineLicense.TabIndex = 0;
            this.m_rbUseMachineLicense.TabStop = true;
            this.m_rbUseMachineLicense.Text = "*&Use the license key that is activated on this computer";
            this.m_rbUseMachineLicense.UseVisualStyleBackColor = true;
            this.m_rbUseMachineLicense.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // licenseTextBoxPanel
            // 
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash3);
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash2);
            this.licenseTextBoxPanel.Controls.Add(this.m_lblDash1);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox4);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox3);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox2);
            this.licenseTextBoxPanel.Controls.Add(this.vipTextBox1);
            this.licenseTextBoxPanel.Enabled = false;
            this.licenseTextBoxPanel.Location = new System.Drawing.Point(37, 87);
            this.licenseTextBoxPanel.Name = "licenseTextBoxPanel";
            this.licenseTextBoxPanel.Size = new System.Drawing.Size(322, 27);
            this.licenseTextBoxPanel.TabIndex = 2;
            // 
            // m_lblDash3
            // 
            this.m_lblDash3.AutoSize = true;
            this.m_lblDash3.Location = new System.Drawing.Point(142, 7);
            this.m_lblDash3.Name = "m_lblDash3";
            this.m_lblDash3.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash3.TabIndex = 5;
            this.m_lblDash3.Text = "-";
            // 
            // m_lblDash2
            // 
            this.m_lblDash2.AutoSize = true;
            this.m_lblDash2.Location = new System.Drawing.Point(87, 7);
            this.m_lblDash2.Name = "m_lblDash2";
            this.m_lblDash2.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash2.TabIndex = 3;
            this.m_lblDash2.Text = "-";
            // 
            // m_lblDash1
            // 
            this.m_lblDash1.AutoSize = true;
            this.m_lblDash1.Location = new System.Drawing.Point(33, 7);
            this.m_lblDash1.Name = "m_lblDash1";
            this.m_lblDash1.Size = new System.Drawing.Size(10, 13);
            this.m_lblDash1.TabIndex = 1;
            this.m_lblDash1.Text = "-";
            // 
            // vipTextBox4
            // 
            this.vipTextBox4.Location = new System.Drawing.Point(157, 4);
            this.vipTextBox4.MaxLength = 6;
            this.vipTextBox4.Name = "vipTextBox4";
            this.vipTextBox4.Size = new System.Drawing.Size(48, 20);
            this.vipTextBox4.TabIndex = 6;
            this.vipTextBox4.TextChanged += new System.EventHandler(this.OnvipTextBox4TextChanged);
            this.vipTextBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox3
            // 
            this.vipTextBox3.Location = new System.Drawing.Point(100, 4);
            this.vipTextBox3.MaxLength = 4;
            this.vipTextBox3.Name = "vipTextBox3";
            this.vipTextBox3.Size = new System.Drawing.Size(38, 20);
            this.vipTextBox3.TabIndex = 4;
            this.vipTextBox3.TextChanged += new System.EventHandler(this.OnvipTextBox3TextChanged);
            this.vipTextBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox2
            // 
            this.vipTextBox2.Location = new System.Drawing.Point(46, 4);
            this.vipTextBox2.MaxLength = 4;
            this.vipTextBox2.Name = "vipTextBox2";
            this.vipTextBox2.Size = new System.Drawing.Size(38, 20);
            this.vipTextBox2.TabIndex = 2;
            this.vipTextBox2.TextChanged += new System.EventHandler(this.OnvipTextBox2TextChanged);
            this.vipTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // vipTextBox1
            // 
            this.vipTextBox1.Location = new System.Drawing.Point(6, 4);
            this.vipTextBox1.MaxLength = 2;
            this.vipTextBox1.Name = "vipTextBox1";
            this.vipTextBox1.Size = new System.Drawing.Size(25, 20);
            this.vipTextBox1.TabIndex = 0;
            this.vipTextBox1.TextChanged += new System.EventHandler(this.OnvipTextBox1TextChanged);
            this.vipTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnLicenseTextBoxKeyPress);
            // 
            // m_lblPromptForLicense
            // 
            this.m_lblPromptForLicense.Location = new System.Drawing.Point(34, 150);
            this.m_lblPromptForLicense.Name = "m_lblPromptForLicense";
            this.m_lblPromptForLicense.Size = new System.Drawing.Size(325, 57);
            this.m_lblPromptForLicense.TabIndex = 4;
            this.m_lblPromptForLicense.Text = "*You are prompted for a license key to use licensed features such as Back Up My C" +
                "omputer in the custom recovery environment.";
            // 
            // WizPageModifiableSrdGetLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lblPromptForLicense);
            this.Controls.Add(this.licenseTextBoxPanel);
            this.Controls.Add(this.m_rbUseMachineLicense);
            this.Controls.Add(this.m_rbLicenseLater);
            this.Controls.Add(this.m_rbInputLicense);
            this.Name = "WizPageModifiableSrdGetLicense";
            this.Size = new System.Drawing.Size(620, 418);
            this.licenseTextBoxPanel.ResumeLayout(false);
            this.licenseTextBoxPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Receives a pasted key already split on dashes, e.g. "AB-CDEF-GHIJ-KLMNOP" gives parts of
        /// length 2, 4, 4, 6. Each Text assignment raises that box's TextChanged, which moves focus
        /// and rechecks the Next button. Programmatic Text is not cut to MaxLength, so an oversized
        /// part stays in its box and keeps Next disabled.
        /// </summary>
        public void HandleClipboardOperation(string[] splittedParts)
        {
            if (splittedParts == null || splittedParts.Length == 0) return;
            // Any other count, such as three parts from a key missing a dash, leaves all four
            // boxes untouched.
            if (splittedParts.Length != 4) return;
            if (string.IsNullOrEmpty(splittedParts[0]) || string.IsNullOrEmpty(splittedParts[1]) || string.IsNullOrEmpty(splittedParts[2]) || string.IsNullOrEmpty(splittedParts[3]))
                return;

            vipTextBox1.Text = splittedParts[0];
            vipTextBox2.Text = splittedParts[1];
            vipTextBox3.Text = splittedParts[2];
            vipTextBox4.Text = splittedParts[3];
        }

        /// <summary>
        /// Builds the dashed form used only in messages to the user, e.g. "AB", "CDEF", "GHIJ",
        /// "KLMNOP" become "AB-CDEF-GHIJ-KLMNOP".
        /// </summary>
        private string GetLicenseSerialNumber()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(this.vipTextBox1.Text.Trim());
            stringBuilder.Append("-");
            stringBuilder.Append(this.vipTextBox2.Text.Trim());
            stringBuilder.Append("-");
            stringBuilder.Append(this.vipTextBox3.Text.Trim());
            stringBuilder.Append("-");
            stringBuilder.Append(this.vipTextBox4.Text.Trim());
            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Returning false keeps the wizard on this page. The checked radio button selects one of
        /// three flag combinations written into the shared LicensingOptions.
        /// </summary>
        public override bool Next()
        {
            if (this.m_rbInputLicense.Checked)
            {
                // The validator and the stored LicenseKey get the parts joined without dashes.
                string licenseKey = this.vipTextBox1.Text.Trim() + this.vipTextBox2.Text.Trim() + this.vipTextBox3.Text.Trim() + this.vipTextBox4.Text.Trim();
                try
                {
                    if (!license.SerialNumberIsValid(licenseKey))
                    {
                        string validationErrorMessage = Resources.StringTable.Format("ERROR_INVALID_LICENSE", this.GetLicenseSerialNumber());
                        AlertDialog.Show(this, validationErrorMessage, Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // A validator exception is reported like an invalid key, prefixed with the
                    // dashed key, and also blocks leaving the page.
                    string errorMessage = this.GetLicenseSerialNumber() + " : " + VProUtils.GetErrorMessage(ex.Message, true);
                    AlertDialog.Show(this, errorMessage, Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = true;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = true;
                parentWizard.m_wizardSettings.LicensingOptions.LicenseKey = licenseKey;
            }
            else if (this.m_rbUseMachineLicense.Checked)
            {
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = true;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = true;
                // Stores the serial read in Activate, not anything typed in the boxes.
                parentWizard.m_wizardSettings.LicensingOptions.LicenseKey = licenseKeySerialNumber;
            }
            else
            {
                // The prompt-later choice turns off all three flags; LicenseKey is not written
                // here and keeps whatever value it had.
                parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsGettingLocalLicense = false;
                parentWizard.m_wizardSettings.LicensingOptions.IsLicensing = false;
            }
            return true;
        }

        /// <summary>
        /// Only the typed-key choice enables the panel, which switches all four boxes and dash
        /// labels together; Next is then rechecked for the new choice.
        /// </summary>
        private void LicenseNow(LicenseOptions licenseOption)
        {
            switch (licenseOption)
            {
                case LicenseOptions.InputLicense:
                    {
                        this.licenseTextBoxPanel.Enabled = true;
                        break;
                    }
                case LicenseOptions.UseLocalMachineLicense:
                case LicenseOptions.DoNotLicense:
                    {
                        this.licenseTextBoxPanel.Enabled = false;
                        break;
                    }
            }
            this.SetNextButtonEnableStatus();
        }

        /// <summary>
        /// Left empty; the page's texts are set once by LoadStrings in the constructor.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            this.HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_LICENSING");
            this.HeaderDescription = Resources.StringTable.GetString("LABEL_LICENSING_SUBTITLE");
            this.m_rbInputLicense.Text = Resources.StringTable.GetString("UIM_RB_INPUT_LICENSE");
            this.m_rbUseMachineLicense.Text = Resources.StringTable.GetString("UIM_RB_USE_MACHINE_LICENSE");
            this.m_rbLicenseLater.Text = Resources.StringTable.GetString("UIM_RB_LICENSE_LATER");
            this.m_lblPromptForLicense.Text = Resources.StringTable.GetString("LABEL_PROMPT_FOR_LICENSE");
        }

        /// <summary>
        /// Shared by all four boxes. Letters and digits pass, and control characters such as
        /// Backspace pass so editing and clipboard shortcuts still work. Everything else, including
        /// '-' and spaces, is dropped by setting Handled.
        /// </summary>
        private void OnLicenseTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsLetterOrDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Shared by all three radio buttons; it picks the option from the sender's Name, so the
        /// Name strings set in InitializeComponent must match these case labels. The event also
        /// fires for the button that is being cleared.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton radioButton = (RadioButton)sender;
                switch (radioButton.Name)
                {
                    case "m_rbInputLicense":
                        {
                            this.LicenseNow(LicenseOptions.InputLicense);
                            break;
                        }
                    case "m_rbUseMachineLicense":
                        {
                            this.LicenseNow(LicenseOptions.UseLocalMachineLicense);
                            break;
                        }
                    case "m_rbLicenseLater":
                        {
                            this.LicenseNow(LicenseOptions.DoNotLicense);
                            break;
                        }
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Once the first box holds its 2 characters, focus moves forward in tab order. The boxes
        /// have tab indexes 0, 2, 4 and 6 with the dash labels between, and labels do not take
        /// focus, so the next stop is the next box.
        /// </summary>
        private void OnvipTextBox1TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.vipTextBox1.Text.Trim().Length == 2)
                {
                    base.SelectNextControl(this.vipTextBox1, true, true, true, true);
                }
                this.SetNextButtonEnableStatus();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Same as the first box, with a length of 4.
        /// </summary>
        private void OnvipTextBox2TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.vipTextBox2.Text.Trim().Length == 4)
                {
                    base.SelectNextControl(this.vipTextBox2, true, true, true, true);
                }
                this.SetNextButtonEnableStatus();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Same as the first box, with a length of 4.
        /// </summary>
        private void OnvipTextBox3TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.vipTextBox3.Text.Trim().Length == 4)
                {
                    base.SelectNextControl(this.vipTextBox3, true, true, true, true);
                }
                this.SetNextButtonEnableStatus();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// The last box needs 6 characters; reaching that moves focus out of the panel to the next
        /// control in the page's tab order.
        /// </summary>
        private void OnvipTextBox4TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.vipTextBox4.Text.Trim().Length == 6)
                {
                    base.SelectNextControl(this.vipTextBox4, true, true, true, true);
                }
                this.SetNextButtonEnableStatus();
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// For the typed-key choice, Next is enabled only when the trimmed lengths are exactly 2,
        /// 4, 4 and 6; "AB", "CDEF", "GHIJ", "KLMNO" keeps it disabled. This checks shape only, and
        /// real validation waits for Next(). The other two choices always enable it.
        /// </summary>
        private void SetNextButtonEnableStatus()
        {
            if (this.m_rbInputLicense.Checked)
            {
                if (string.IsNullOrEmpty(this.vipTextBox1.Text.Trim() + this.vipTextBox2.Text.Trim() + this.vipTextBox3.Text.Trim() + this.vipTextBox4.Text.Trim()) 
                    || (this.vipTextBox1.Text.Trim().Length != 2)
                    || (this.vipTextBox2.Text.Trim().Length != 4)
                    || (this.vipTextBox3.Text.Trim().Length != 4)
                    || (this.vipTextBox4.Text.Trim().Length != 6))
                {
                    parentWizard.SetNextButtonEnableStatus(false);
                }
                else
                {
                    parentWizard.SetNextButtonEnableStatus(true);
                }
            }
            else if (this.m_rbUseMachineLicense.Checked || this.m_rbLicenseLater.Checked)
            {
                parentWizard.SetNextButtonEnableStatus(true);
            }
        }

        public override string ToString()
        {
            return base.ToString();
        }

        /// <summary>
        /// Runs each time the page is shown. Once a machine serial has been found it returns at
        /// once, so the user's choice and typed text survive going Back and forward again; with no
        /// serial the whole method repeats every time.
        /// </summary>
        public override void Activate()
        {
            if (!string.IsNullOrEmpty(licenseKeySerialNumber))
            {
                return;
            }
            // Must be set before any radio button's Checked changes below, because those changes
            // raise CheckedChanged, whose handler calls parentWizard.
            this.parentWizard = (WizardModifiableSrd)WizParent;
            parentWizard.SetNextButtonEnableStatus(false);
            WizardModifiableSrd wizardModifiableSrd = (WizardModifiableSrd)wizardParent;
            license = new ComLicense.InstanceClass();
            
            this.licenseKeySerialNumber = license.GetSerialNumber();
            // A machine with no serial gets the reuse option disabled and unchecked.
            bool hasValidLicense = !string.IsNullOrEmpty(licenseKeySerialNumber);
            this.m_rbUseMachineLicense.Enabled = hasValidLicense;
            this.m_rbUseMachineLicense.Checked = hasValidLicense;
            // If neither other choice is now checked, the typed-key choice is forced, and Next is
            // enabled only if the current box text already passes the license validator.
            if (!(this.m_rbUseMachineLicense.Checked || this.m_rbLicenseLater.Checked))
            {
                this.m_rbInputLicense.Checked = true;
                string licenseKey = this.vipTextBox1.Text.Trim() + this.vipTextBox2.Text.Trim() + this.vipTextBox3.Text.Trim() + this.vipTextBox4.Text.Trim();
                parentWizard.SetNextButtonEnableStatus(license.SerialNumberIsValid(licenseKey));
            }
            if (this.m_rbUseMachineLicense.Checked || this.m_rbLicenseLater.Checked)
            {
                parentWizard.SetNextButtonEnableStatus(true);
            }
        }

        // Fields
        private Panel licenseTextBoxPanel;
        private Label m_lblDash1;
        private Label m_lblDash2;
        private Label m_lblDash3;
        private Label m_lblPromptForLicense;
        private RadioButton m_rbInputLicense;
        private RadioButton m_rbLicenseLater;
        private RadioButton m_rbUseMachineLicense;
        private CustomPasteTextBox vipTextBox1;
        private CustomPasteTextBox vipTextBox2;
        private CustomPasteTextBox vipTextBox3;
        private CustomPasteTextBox vipTextBox4;
    }

    /// <summary>
    /// Text box used for the four key parts; it takes over paste so one dashed key fills all four
    /// boxes.
    /// </summary>
    public class CustomPasteTextBox : TextBox
    {
        /// <summary>
        /// Windows message identifier for a paste request.
        /// </summary>
        private const int WM_PASTE = 770;

        [SecurityPermission(SecurityAction.LinkDemand)]
        protected override void WndProc(ref Message m)
        {
            // The box sits inside licenseTextBoxPanel, so the page is its parent's parent; in any
            // other placement parent is null and paste falls through to normal TextBox behaviour.
            WizPageModifiableSrdGetLicense parent = this.Parent.Parent as WizPageModifiableSrdGetLicense;
            if (m.Msg == WM_PASTE && null != parent)
            {
                string clipboardString = Clipboard.GetDataObject().GetData(typeof(string)) as string;
                // Any non-empty clipboard text is consumed here and base.WndProc is skipped, so
                // text that does not split into four non-empty parts is not pasted at all. Empty
                // or non-text clipboard content pastes normally.
                if (!string.IsNullOrEmpty(clipboardString))
                {
                    parent.HandleClipboardOperation(clipboardString.Trim().Split('-'));
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
