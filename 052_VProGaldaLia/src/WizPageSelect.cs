/*
 * Two wizard pages handle the product choice: the selection page offers enabling, uninstalling or
 * a delayed reminder, and the uninstall page carries out removal. The selection page's Next turns
 * later pages on or off through their ShowPage flags, and it shows the license pages only when the
 * license state calls for them. Its radio handlers swap the Next and Finish buttons so that the
 * reminder path ends on this page. That path stores a future nag time and a flag in app data, then
 * starts a tray executable. The uninstall page reads an app-data setting on each activation to
 * decide whether the disk-reclaim option appears, and its Finish writes two flags before asking
 * the setup object to uninstall.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Diagnostics;
using System.IO;

using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
    public partial class WizPageSelect : UI.Forms.RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// License day count supplied by the caller and inserted as text into the first paragraph;
        /// it is never parsed as a number.
        /// </summary>
        private string m_sLicenseDays;

        public WizPageSelect(string sLicenseDays)
        {
            m_sLicenseDays = sLicenseDays;

            // LoadStrings must run after InitializeComponent, because it overwrites the designer's
            // placeholder texts and combo items; in the reverse order the placeholders would
            // remain.
            InitializeComponent();

            LoadStrings();
        }

        /// <summary>
        /// Empty because this page localizes once, in the constructor, through LoadStrings.
        /// </summary>
        public override void LocalizeText()
        {
        }

        void LoadStrings()
        {
            // If the string table throws, the exception is ignored and the remaining controls keep
            // their designer placeholder texts.
            try
            {
                HeaderTitle = StringTable.Format("CW_SELECT_HEADER", UIMainUtils.GetProductName());
                m_lblPara1.Text = StringTable.Format("CW_SELECT_PARAGRAPH_1", UIMainUtils.GetProductName(), m_sLicenseDays);
                m_llTellMeMore.Text = StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");
                m_rbEnableProduct.Text = StringTable.GetString("CW_SELECT_RADIO_ENABLE_PRODUCT");
                m_rbUninstall.Text = StringTable.GetString("CW_SELECT_RADIO_UNINSTALL");
                m_rbRemindMe.Text = StringTable.GetString("CW_SELECT_RADIO_REMIND_ME");

                // Replaces the designer's plain string items with RemindItem objects, whose
                // ToString gives the shown text and whose Value gives the day count that Finish
                // adds; for example, the third item yields 7.
                m_cobRemindMeDays.Items.Clear();
                m_cobRemindMeDays.Items.Add(new RemindItem(StringTable.GetString("CW_SELECT_LIST_ITEM_REMIND_1_DAY"), 1));
                m_cobRemindMeDays.Items.Add(new RemindItem(StringTable.GetString("CW_SELECT_LIST_ITEM_REMIND_2_DAYS"), 2));
                m_cobRemindMeDays.Items.Add(new RemindItem(StringTable.GetString("CW_SELECT_LIST_ITEM_REMIND_1_WEEK"), 7));
                m_cobRemindMeDays.Items.Add(new RemindItem(StringTable.GetString("CW_SELECT_LIST_ITEM_REMIND_2_WEEKS"), 14));
                // Preselects the one-day item so the list has a selection even if the user never
                // opens it.
                m_cobRemindMeDays.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        public override void Activate()
        {
        }

        /// <summary>
        /// Sets which later pages show, based on the checked radio. It returns false to stay on
        /// this page when the parent is not a ConfigWizard or the user lacks privileges.
        /// </summary>
        public override bool Next()
        {
            bool bForceConsoleTool = false;

            if (m_rbEnableProduct.Checked)
            {
                ConfigWizard oParent = this.WizParent as ConfigWizard;
                if (oParent == null)
                {
                    return false;
                }

                VProAuto.IProtectorAuto pro = oParent.Protector;

                // check for user privileges
                if (oParent.CheckUserPriviledges() == false)
                {
                    // When the privilege check fails, an error is shown and the user stays on this
                    // page.
                    Result oResult = new Result("ERR_MSG_NO_PERMISSIONS", new object[0]);
                    VProUtils.ShowErrorMessage(this.WizParent.Handle, this.WizParent.Text, oResult, null, VProUtils.MessageFlags.Error);
                    return false;
                }

			    VProObj.AgentLicense objLicense;
                // Tries the extended license query first; if the cast to the newer interface or
                // the call throws, it falls back to the basic License property.
                try
                {
				    objLicense = (VProObj.AgentLicense) ((VProAuto.IProtectorAuto2) pro).get_LicenseEx(null, null);
                }
                catch
                {
                    objLicense = (VProObj.AgentLicense) pro.License;
                }

			    // The license pages are forced on only when the license is in a warning, grace or
			    // expired state, or is a trial with no installed license, and the protector also
			    // implements IProtectorAuto4.
			    if ((VProObj.IAgentLicense) objLicense != null)
			    {
				    if (objLicense.WarningPeriod || objLicense.GracePeriod || objLicense.Expired ||
					    (objLicense.LicenseInstalled == false && objLicense.TrialVersion == true))
				    {
					    if (pro is VProAuto.IProtectorAuto4)
					    {
						    bForceConsoleTool = true;
					    }

				    }
			    }
            }

            // For Enable, the acceptance and agreement pages are shown, the uninstall page is
            // hidden, and the license pages follow bForceConsoleTool. For Uninstall, the first
            // three are reversed and the license pages are left as they were. Remind Me changes no
            // flags.
            foreach (UI.Forms.RandomAccessOrWizardBasePage page in this.WizParent.WizardPages)
            {
                if (m_rbEnableProduct.Checked)
                {
                    if (page is WizPageAcceptFinish || page is WizPageLicenseAgreement)
                    {
                        page.ShowPage = true;
                    }
                    if (page is WizPageUninstall)
                    {
                        page.ShowPage = false;
                    }
                    if (page is WizPageConsumerLicense || page is WizPageEnterpriseLicense)
                    {
                        page.ShowPage = bForceConsoleTool;
                    }
                }
                else if (m_rbUninstall.Checked)
                {
                    if (page is WizPageAcceptFinish || page is WizPageLicenseAgreement)
                    {
                        page.ShowPage = false;
                    }
                    if (page is WizPageUninstall)
                    {
                        page.ShowPage = true;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Does work only when Remind Me is checked, and returns true in every case.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand)]
        public override bool Finish()
        {
            if (m_rbRemindMe.Checked)
            {
                RemindItem oItem = (RemindItem)m_cobRemindMeDays.SelectedItem;
                VProUtils.WriteAppData(VProConsts.SETTING_TRAY_RUN_CONSOLE, "1");
                DateTime dtNow = DateTime.Now;
                // Example: choosing the one-week item gives Value 7, so the nag time is now plus 7
                // days. It is stored as a Windows file time, in 100-nanosecond ticks since 1601
                // UTC, written as decimal text.
                DateTime dtNagTime = dtNow.AddDays(oItem.Value);
                long llNagTimeFileTime = dtNagTime.ToFileTime();
                String sNagTimeFileTime = llNagTimeFileTime.ToString();
                VProUtils.WriteAppData(VProConsts.SETTING_NEXT_NAG_TIME, sNagTimeFileTime);
                (this.WizParent as ConfigWizard).WizardResult = DialogResult.Cancel;
                // Starts the tray program from the Agent subfolder of the install path; a launch
                // failure is only logged, so Finish still returns true.
                string sTrayEXE = Path.Combine(VProUtils.GetInstallPath(), @"Agent\VProTray.exe");
                try
                {
                    Process oProcess = Process.Start(sTrayEXE);
                }
                catch (Exception ex)
                {
                    ProtectorUtils.OutputDebugInfo(ex, "WizPageSelect::Finish");
                }
            }
            return true;
        }

        /// <summary>
        /// Enable and Uninstall both lead on to further pages, so they show Next and hide Finish;
        /// UpdatePageButtons makes the parent refresh its buttons.
        /// </summary>
        void EnableProduct_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbEnableProduct.Checked)
            {
                ShowButtonFinish = false;
                ShowButtonNext = true;
                this.WizParent.UpdatePageButtons();
            }
        }

        void Uninstall_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbUninstall.Checked)
            {
                ShowButtonFinish = false;
                ShowButtonNext = true;
                this.WizParent.UpdatePageButtons();
            }
        }

        void RemindMe_CheckedChanged(object sender, EventArgs e)
        {
            // Runs before the Checked test so the day list is also disabled when another radio
            // unchecks this one.
            m_cobRemindMeDays.Enabled = m_rbRemindMe.Checked;
            if (m_rbRemindMe.Checked)
            {
                ShowButtonFinish = true;
                ShowButtonNext = false;
                this.WizParent.UpdatePageButtons();
            }
        }

        /// <summary>
        /// Allows closing only when the parent is a ConfigWizard and ConfirmExit agrees; otherwise
        /// the cancel is refused.
        /// </summary>
        public override bool Cancel()
        {
            bool bAllowCancel = false;
            ConfigWizard oParent = this.WizParent as ConfigWizard;
            if (oParent != null)
            {
                bAllowCancel = oParent.ConfirmExit();
            }

            return bAllowCancel;
        }

        private void TellMeMore_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            VPro.GaldaLia.HelpProvider.DisplayHelp("tmm_OptIn.htm");
        }

        /// <summary>
        /// The link handler and this property name the same help page, so a change to one needs the
        /// same change in the other.
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return "tmm_OptIn.htm";
            }
        }
    }

    /// <summary>
    /// Combo item that pairs the shown text, returned by ToString, with the day count that Finish
    /// adds to the current time.
    /// </summary>
    public class RemindItem
    {
        private string m_sText;
        private int m_iValue = -1;

        public RemindItem(string sText, int iValue)
        {
            m_sText = sText;
            m_iValue = iValue;
        }

        public override string ToString()
        {
            return m_sText;
        }

        public int Value
        {
            get
            {
                return m_iValue;
            }
        }
    }

    public partial class WizPageUninstall : UI.Forms.RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Setup object created in the constructor and shared by Activate, which asks whether
        /// volume deletion is available, and Finish, which sets it up and starts the uninstall.
        /// </summary>
        EasySetupInt.IEasySetup m_es;

        public WizPageUninstall()
        {
            m_es = new EasySetupInt.CEasySetupClass();

            InitializeComponent();

            // Bolds the data-loss note by building a new Font from the designer font with only the
            // style changed.
            m_lblPara3.Font = new Font(m_lblPara3.Font, FontStyle.Bold);
        }

        public override void LocalizeText()
        {
            try
            {
                m_lblPara1.Text = Resources.StringTable.Format("CW_UNINSTALL_PARAGRAPH_1", UIMainUtils.GetProductName());
                m_chbReclaim.Text = Resources.StringTable.GetString("CW_UNINSTALL_CHECKBOX_RECLAIM");
                m_lblPara2.Text = Resources.StringTable.GetString("CW_UNINSTALL_PARAGRAPH_2");
                m_lblPara3.Text = Resources.StringTable.GetString("CW_UNINSTALL_PARAGRAPH_3");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every visit. The reclaim option appears only when the app-data setting is
        /// exactly "1" and the setup object reports volume deletion as available.
        /// </summary>
        public override void Activate()
        {
            this.Cursor = Cursors.WaitCursor;

            bool bReclaimAvailable = false;
            string sShowReclaim = VProUtils.ReadAppData(VProConsts.SETTING_SHOW_RECLAIM_DISK_SPACE);
            if (sShowReclaim == "1")
            {
                if (m_es.IsDeleteVolumeAvailable() == true)
                {
                    bReclaimAvailable = true;
                }
            }

            m_chbReclaim.Visible = bReclaimAvailable;
            if (bReclaimAvailable == false)
            {
                // When the option is hidden, the box is also unchecked, so a choice from an
                // earlier visit cannot reach Finish.
                m_chbReclaim.Checked = false;
            }
            m_lblPara2.Visible = bReclaimAvailable;
            m_lblPara3.Visible = bReclaimAvailable;
            m_pbWarning.Visible = bReclaimAvailable;

            this.Cursor = Cursors.Default;
        }

        public override bool Next()
        {
            return true;
        }

        /// <summary>
        /// Writes both app-data flags first, then sets up volume deletion only when the box is
        /// enabled and checked, then uninstalls. Any exception is ignored and Finish still returns
        /// true.
        /// </summary>
        public override bool Finish()
        {
            try
            {
                VProUtils.WriteAppData(VProConsts.SETTING_TRAY_RUN_CONSOLE, "1");
                VProUtils.WriteAppData(VProConsts.SETTING_SHOW_WELCOME, "1");
                if (m_chbReclaim.Enabled == true && m_chbReclaim.Checked == true)
                {
                    m_es.SetupDeleteVolume();
                }
                m_es.CallUninstall(false);
                (this.WizParent as ConfigWizard).WizardResult = DialogResult.Cancel;
            }
            catch
            {
            }

            return true;
        }

        public override bool Cancel()
        {
            bool bAllowCancel = false;
            ConfigWizard oParent = this.WizParent as ConfigWizard;
            if (oParent != null)
            {
                bAllowCancel = oParent.ConfirmExit();
            }

            return bAllowCancel;
        }
        
    }
}
