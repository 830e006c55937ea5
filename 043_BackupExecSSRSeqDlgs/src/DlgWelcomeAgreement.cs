/*
 * Shows the welcome and license-agreement page of the install wizard and records the telemetry
 * choice. The constructor loads a EULA HTML file into the embedded browser. It prefers a
 * language-specific file chosen by GetLicenseHTMLPath, and otherwise writes the embedded English
 * EULA and logo image to the temp folder. OnShow reads the install mode from m_sharedData to hide
 * the telemetry controls and to pick the upgrade text, while the accept radio button alone governs
 * Next. OnNext writes the checkbox state back to m_sharedData and returns -1 when the agreement is
 * declined. Pass skips the page when a silent or tool switch is present.
 */
using System.IO;
using System.Windows.Forms;
using System;
using IFrameSDK.Iframe2;

namespace BackupExec.SSRSeqDlgs
{
    /// <summary>
    /// Summary description for DlgWelcomeAgreement.
    /// </summary>
    public class DlgWelcomeAgreement : BaseDialog
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.WebBrowser WelcomeAgreementWebBrowser;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonWelLicDecline;
        private System.Windows.Forms.RadioButton radioButtonWelLicAccept;
        private Label label1;
        private LinkLabel telemetryLinkLabelWelcome;
        private CheckBox telemetryCheckBoxWelcome;
        private System.Windows.Forms.Label m_lblWelAgreementText;

        public DlgWelcomeAgreement()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //copy eula to temp dir and add it to web browser.

            //get correct license file based on language selected
            string strLicenseHTMLPath = GetLicenseHTMLPath();
            // An empty path means no EULA file was found under the startup folder, so the built-in
            // English text is used.
            if ((strLicenseHTMLPath == null ) || ( strLicenseHTMLPath.Length < 1))
            {
                strLicenseHTMLPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tempURL.htm");
                System.IO.StreamWriter sw = new System.IO.StreamWriter(strLicenseHTMLPath);
                sw.Write(SSRSeqRes.EULA_en);
                sw.Close();
                // The logo image is saved next to tempURL.htm in the temp folder. Both files are
                // overwritten on each construction.
                String tempLogoFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "logo.jpg");
                SSRSeqRes.logo.Save(tempLogoFile);
            }                           
                        
            // load it into web browser object
            try
            {
                // UriKind.Absolute turns the local path into a file URI. A parse or load failure
                // is only logged, and the browser is left blank.
                WelcomeAgreementWebBrowser.Url = new Uri(strLicenseHTMLPath, UriKind.Absolute);
            }
            catch (Exception exUrl)
            {
                //log the problem and continue processing
                Logger.Log_Warning("Error loading url into web browser: " + exUrl.Message);
            }
        } //DlgWelcomeAgreement

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgWelcomeAgreement));
            this.WelcomeAgreementWebBrowser = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonWelLicDecline = new System.Windows.Forms.RadioButton();
            this.radioButtonWelLicAccept = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.telemetryLinkLabelWelcome = new System.Windows.Forms.LinkLabel();
            this.telemetryCheckBoxWelcome = new System.Windows.Forms.CheckBox();
            this.m_lblWelAgreementText = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // WelcomeAgreementWebBrowser
            // 
            resources.ApplyResources(this.WelcomeAgreementWebBrowser, "WelcomeAgreementWebBrowser");
            this.WelcomeAgreementWebBrowser.Name = "WelcomeAgreementWebBrowser";
            this.WelcomeAgreementWebBrowser.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.WelcomeAgreementWebBrowser);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // radioButtonWelLicDecline
            // 
            resources.ApplyResources(this.radioButtonWelLicDecline, "radioButtonWelLicDecline");
            this.radioButtonWelLicDecline.Checked = true;
            this.radioButtonWelLicDecline.Name = "radioButtonWelLicDecline";
            this.radioButtonWelLicDecline.TabStop = true;
            this.radioButtonWelLicDecline.UseVisualStyleBackColor = true;
            this.radioButtonWelLicDecline.CheckedChanged += new System.EventHandler(this.radioButtonLicDecline_CheckedChanged);
            // 
            // radioButtonWelLicAccept
            // 
            this.radioButtonWelLicAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            resources.ApplyResources(this.radioButtonWelLicAccept, "radioButtonWelLicAccept");
            this.radioButtonWelLicAccept.Name = "radioButtonWelLicAccept";
            this.radioButtonWelLicAccept.UseVisualStyleBackColor = true;
            this.radioButtonWelLicAccept.CheckedChanged += new System.EventHandler(this.radioButtonLicAccept_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // telemetryLinkLabelWelcome
            // 
            resources.ApplyResources(this.telemetryLinkLabelWelcome, "telemetryLinkLabelWelcome");
            this.telemetryLinkLabelWelcome.Name = "telemetryLinkLabelWelcome";
            this.telemetryLinkLabelWelcome.TabStop = true;
            this.telemetryLinkLabelWelcome.UseCompatibleTextRendering = true;
            this.telemetryLinkLabelWelcome.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.telemetryLinkLabelWelcome_LinkClicked);
            // 
            // telemetryCheckBoxWelcome
            // 
            resources.ApplyResources(this.telemetryCheckBoxWelcome, "telemetryCheckBoxWelcome");
            this.telemetryCheckBoxWelcome.Checked = true;
            this.telemetryCheckBoxWelcome.CheckState = System.Windows.Forms.CheckState.Checked;
            this.telemetryCheckBoxWelcome.Name = "telemetryCheckBoxWelcome";
            this.telemetryCheckBoxWelcome.UseVisualStyleBackColor = true;
            // 
            // m_lblWelAgreementText
            // 
            resources.ApplyResources(this.m_lblWelAgreementText, "m_lblWelAgreementText");
            this.m_lblWelAgreementText.Name = "m_lblWelAgreementText";
            // 
            // DlgWelcomeAgreement
            // 
            this.AlreadyShown = true;
            this.Controls.Add(this.m_lblWelAgreementText);
            this.Controls.Add(this.telemetryLinkLabelWelcome);
            this.Controls.Add(this.telemetryCheckBoxWelcome);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButtonWelLicDecline);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioButtonWelLicAccept);
            resources.ApplyResources(this, "$this");
            this.Name = "DlgWelcomeAgreement";
            this.ShowMisc = true;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void SetTelemetry()
        {
            // The checkbox state is stored under the same key that the log line reads back, so the
            // logged value shows what was actually saved.
            m_sharedData.SetBool("/TELEMETRY_SELECTED:", telemetryCheckBoxWelcome.Checked);
            Logger.Log_Write(String.Format("Telemetry Switch setting : {0}", m_sharedData.GetBool("/TELEMETRY_SELECTED:")));
        }

		///
        /// Have this function return the correct file path to the eula based on chosen language.
        /// Function should check if file exists also.  Return an empty string if file is not found.
        protected string GetLicenseHTMLPath()
        {
			// The suffix is remapped case-insensitively: CH becomes zh_TW, ZH becomes zh_CN and JP
			// becomes ja, and anything else is used unchanged. For example, a suffix of fr looks
			// for Media\Bin\EULA_fr.htm.
			string strISO3166DashTwoFromOS = IFrameSDK.CommonOps.CLangOps.GetTwoLetterLangSuffix();
             if( strISO3166DashTwoFromOS.ToUpper().Equals("CH") ) strISO3166DashTwoFromOS = "zh_TW";
             if( strISO3166DashTwoFromOS.ToUpper().Equals("ZH") ) strISO3166DashTwoFromOS = "zh_CN";
             if( strISO3166DashTwoFromOS.ToUpper().Equals("JP") ) strISO3166DashTwoFromOS = "ja";

            string strEULAName = string.Format("EULA_{0}.htm", strISO3166DashTwoFromOS);
            string strEULAPath = Path.Combine(Application.StartupPath, "Media", "Bin");
            string strFullEULAPath = Path.Combine(strEULAPath, strEULAName);
            if(File.Exists(strFullEULAPath))
                return strFullEULAPath;

            //File not found. Using English
            strFullEULAPath = Path.Combine(strEULAPath, "EULA.htm");
            if (File.Exists(strFullEULAPath))
                return strFullEULAPath;

            return "";
        }

        public override int OnShow()
        {
			// In minor-upgrade mode the telemetry controls are hidden and unchecked, so
			// SetTelemetry records false.
			if (m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MINOR_UPGRADE_MODE)
			{
				telemetryCheckBoxWelcome.Visible = false;
				telemetryLinkLabelWelcome.Visible = false;
				telemetryCheckBoxWelcome.Checked = false;
			}

            // Next follows the accept button only. The designer starts with Decline checked, so
            // Next begins disabled.
            if(radioButtonWelLicAccept.Checked == false)
                EnableNext = false;
            else
                EnableNext = true;
            this.m_DlgController.SetCurrentDlgValues();

            SSRInstInfo info = (SSRInstInfo)m_sharedData.GetObject( "SERIALINFO" );

            // Supported upgrade and minor upgrade use the same text and arguments. Mode -1 uses
            // the unsupported-upgrade text. Any other mode keeps the label's designer text.
            if (m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_UPGRADE_MODE)
            {
                Logger.Log_Write("Supported Upgrade mode");
                m_lblWelAgreementText.Text = string.Format(SSRSeqRes.string_SUPPORTEDUPGRADETEXT,
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCT"),
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN"),
                    m_sharedData.GetString("/PREVDEST:"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MAJOR_VESION"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MINOR_VESION"));
            }
            if (m_sharedData.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MINOR_UPGRADE_MODE)
            {
                Logger.Log_Write("Minor Upgrade mode");
                m_lblWelAgreementText.Text = string.Format(SSRSeqRes.string_SUPPORTEDUPGRADETEXT,
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCT"),
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN"),
                    m_sharedData.GetString("/PREVDEST:"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MAJOR_VESION"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MINOR_VESION"));
            }
            if (m_sharedData.GetInt("SSR_INSTALL_MODE") == -1 )
            {
                Logger.Log_Write("Legacy Upgrade mode");
                m_lblWelAgreementText.Text = string.Format(SSRSeqRes.string_UNSUPPORTEDUPGRADETEXT,
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCT"),
                    m_sharedData.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN"),
                    m_sharedData.GetString("/PREVDEST:"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MAJOR_VESION"),
                    m_sharedData.GetString("CURRENT_PRODUCT_MINOR_VESION"));
            }
            Logger.Log_Write("Normal mode");
            Logger.Log_Write("Initialize the telemetry items on the dialog");
            // This runs after the mode 4 check, so /DISABLETELEMETRY: can only clear the box,
            // never set it.
            InitTelemetryItems();
            return base.OnShow();
        }

        private void InitTelemetryItems()
        {
            //update the Telemetry setting
            // The /DISABLETELEMETRY: switch alone clears the box, whatever /TELEMETRY_SELECTED:
            // holds; the box is never checked here.
            if (m_sharedData.stringDictionary.ContainsKey("/DISABLETELEMETRY:"))
            {
                //disable the telemetry program if /DISABLETELEMETRY is set
                telemetryCheckBoxWelcome.Checked = false;
            }
        }

        public override int OnNext()
        {
            // The telemetry choice is saved before the accept check, so it is recorded even when
            // the user declines.
            SetTelemetry();

            // Declining returns -1. Accepting returns 0.
            if (this.radioButtonWelLicDecline.Checked == true)
                return -1;
            else
                return 0;
        } //OnNext

        private void radioButtonLicAccept_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both radio handlers compute EnableNext from the accept button alone, so whichever
            // handler fires on a switch gives the same result.
            if(radioButtonWelLicAccept.Checked == false)
                EnableNext = false;
            else
                EnableNext = true;
        }

        private void radioButtonLicDecline_CheckedChanged(object sender, System.EventArgs e)
        {
            if(radioButtonWelLicAccept.Checked == false)
                EnableNext = false;
            else
                EnableNext = true;
        }

        /// <summary>
        /// Prints the EULA from the browser control. The misc button is shown because the designer
        /// sets ShowMisc.
        /// </summary>
        public override int onMiscButton()
        {
                //display print control
                WelcomeAgreementWebBrowser.ShowPrintDialog();
                return base.onMiscButton();
        }

        public override bool Pass()
        {
            // Either the /S: switch or the /SSRMSSRDTOOL: switch in the shared switches skips the
            // page. In that case OnNext does not run here, so no telemetry value is set by this
            // page.
            if( m_sharedData.stringDictionary.ContainsKey( "/S:" ) == true )
            {
                return true;
            }
            if( m_sharedData.stringDictionary.ContainsKey( "/SSRMSSRDTOOL:" ) == true )
            {
                return true;
            }
            else
            {
                return false;
            }
        } //Pass

        private void telemetryLinkLabelWelcome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(SSRSeqRes.string_TELEMETRY_INFO, SSRSeqRes.string_PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
