/*
 * Final page of the modifiable SRD wizard. It shows a read-only text summary of the settings
 * gathered on earlier pages. On Finish, it runs creation through a progress dialog and then a
 * completion dialog. Activate caches the parent wizard and fills the summary, so it must run
 * before GetFinishInfo or Finish, both of which read parentWizard.m_wizardSettings. While Finish
 * runs, the page listens to two wrapper events that report drivers that failed injection or copy.
 * The handlers gather these drivers, without duplicates, into two lists that are handed to the
 * completion dialog.
 */
using System;
using SreAPICom;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UI.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    public partial class WizPageModifiableSrdFinish : RandomAccessOrWizardBasePage
    {
        /// <summary>
        /// Set in Activate and null until then, so GetFinishInfo and Finish depend on Activate
        /// having run first.
        /// </summary>
        WizardModifiableSrd parentWizard;

        /// <summary>
        /// Drivers reported by the wrapper's WIM injection failure event while the progress dialog
        /// runs; a driver is added only when isDriverExists finds no match, and the list is then
        /// passed to DlgCustomSrdDone.
        /// </summary>
        List<DriverItem> m_injectionFailedDrivers = new List<DriverItem>();

        /// <summary>
        /// Drivers reported by the wrapper's copy-DDB failure event, filled and deduplicated the
        /// same way as the injection list and passed to the same completion dialog.
        /// </summary>
        List<DriverItem> m_copyDDBFailedDrivers = new List<DriverItem>();

        public WizPageModifiableSrdFinish()
        {
            InitializeComponent();
            // Replaces the designer font on the title with the enterprise theme font at the
            // wizard-header size, in bold.
            m_labelTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER,
                FontStyle.Bold);

            // Overwrites the designer placeholder texts, the ones starting with '*', with
            // localized strings.
            LoadStrings();
        }

        /// <summary>
        /// Left empty; the localized texts are set by LoadStrings in the constructor and adjusted
        /// by Activate.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            m_labelTitle.Text = Resources.StringTable.GetString("UIM_TITLE_MODIFIABLE_SRD_FINISH");
            // Only a heading at this point; Activate replaces it with the full text from
            // GetFinishInfo.
            m_tbSummary.Text = Resources.StringTable.GetString("UIM_LABEL_SUMMARY");
            m_lblFinishClickWillCreateSrd.Text = Resources.StringTable.GetString("UIM_LABEL_PRESS_FINISH_TO_CREATE_SRD");
        }

        public override void Activate()
        {
            // This page works only inside a WizardModifiableSrd; the cast throws
            // InvalidCastException for any other parent.
            parentWizard = (WizardModifiableSrd)WizParent;

            // In lights-out mode the title and bottom label switch to set-up wording, replacing
            // what LoadStrings set; otherwise the LoadStrings texts stay.
            if(parentWizard.m_wizardSettings.IsConfiguringLightsOut)
            {
                m_labelTitle.Text = Resources.StringTable.GetString("UIM_TITLE_SET_UP_LOR_FINISH");
                m_lblFinishClickWillCreateSrd.Text = Resources.StringTable.GetString("UIM_LABEL_PRESS_FINISH_TO_SET_UP_LOR");
            }
            // Rebuilt on every activation, so changes made after going back to earlier pages
            // appear in the summary.
            m_tbSummary.Text = GetFinishInfo();
        }

        public override Boolean Cancel()
        {
            // Returns true, letting the cancel go ahead, only when the user answers Yes; No keeps
            // the wizard open.
            if (DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_CANCEL"),
                Resources.StringTable.GetString("TITLE_CANCEL"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override Boolean Finish()
        {
            // Launch the modifiable srd progress dialog            
            WizParent.Visible = false;

            // Get injction failed driver list
            parentWizard.m_SreApiWrapper.InjectionWIMFailedDriverListReceived += new SreApiWrapper.InjectionWIMFailedDriverListDelegate(m_SreApiWrapper_InjectionFailedDriverListReceived);
            // Get copy-ddb failed driver list
            parentWizard.m_SreApiWrapper.CopyDDBFailedDriverListReceived += new SreApiWrapper.CopyDDBFailedDriverListDelegate(m_SreApiWrapper_CopyDDBFailedDriverListReceived);

            // The two handlers are attached before this dialog is created and shown, so every
            // failure event raised during creation reaches the lists.
            DlgCustomSrdProgress srdProgress = new DlgCustomSrdProgress(parentWizard.m_SreApiWrapper, parentWizard.m_wizardSettings, parentWizard.Text);
            srdProgress.ShowInTaskbar = true;

            // The completion dialog appears only when the progress dialog returns Yes; any other
            // result goes straight to detaching the handlers.
            if (DialogResult.Yes == srdProgress.ShowDialog(WizParent))
            {
                // The failure lists are passed as they stand once creation ends, so the completion
                // dialog can report the drivers that failed.
                Form done = new DlgCustomSrdDone(parentWizard.Text, parentWizard.m_wizardSettings, m_injectionFailedDrivers, m_copyDDBFailedDrivers);
                done.ShowInTaskbar = true;
                done.ShowDialog(WizParent);

            }

            // Removing with a new delegate instance works because delegates compare equal by
            // target and method; without these two lines the wrapper would keep calling this
            // page's handlers.
            parentWizard.m_SreApiWrapper.InjectionWIMFailedDriverListReceived -= new SreApiWrapper.InjectionWIMFailedDriverListDelegate(m_SreApiWrapper_InjectionFailedDriverListReceived);
            parentWizard.m_SreApiWrapper.CopyDDBFailedDriverListReceived -= new SreApiWrapper.CopyDDBFailedDriverListDelegate(m_SreApiWrapper_CopyDDBFailedDriverListReceived);
            // Returns true whatever the progress dialog's result was.
            return true;
        }       

        private void m_SreApiWrapper_InjectionFailedDriverListReceived(DriverItem injectionFailedDriverItem)
        {
            // Skips a driver already in the list, so repeated reports of the same driver appear
            // only once.
            if(!isDriverExists(m_injectionFailedDrivers, injectionFailedDriverItem))
            {
                m_injectionFailedDrivers.Add(injectionFailedDriverItem);
            }
        }

        private void m_SreApiWrapper_CopyDDBFailedDriverListReceived(DriverItem copyDDBFailedDriverItem)
        {
            // Same duplicate check as the injection handler, applied to the copy-DDB list.
            if(!isDriverExists(m_copyDDBFailedDrivers, copyDDBFailedDriverItem))
            {
                m_copyDDBFailedDrivers.Add(copyDDBFailedDriverItem);
            }
        }

        /// <summary>
        /// Two drivers count as the same when class GUID, description, provider, version and the
        /// 64-bit flag all match; other fields are ignored. A null list gives false. driverItem,
        /// and the Item of both driverItem and each list entry, must be non-null.
        /// </summary>
        public Boolean isDriverExists(List<DriverItem> driverList, DriverItem driverItem)
        {

     		if(driverList != null)
            {   
				foreach(DriverItem item in driverList)
				{
                    // Example: one driver in both 32-bit and 64-bit form differs only in
                    // Is64BitDriver, so both entries are kept.
                    if((driverItem.Item.sClassGuid == item.Item.sClassGuid) &&
				(driverItem.Item.sDescription == item.Item.sDescription) &&
				(driverItem.Item.sProvider == item.Item.sProvider)&&
				(driverItem.Item.sVersion == item.Item.sVersion)&&
				(driverItem.Is64BitDriver == item.Is64BitDriver))
			        {
				        return true;
			        }
				}
            }
			return false;
		}

        public string GetFinishInfo()
        {
            // Built as plain text: each section has a localized heading ending in ':', followed by
            // tab-indented lines, with blank lines between sections.
            string message = "";

            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_SOURCE") + ":\r\n";
            message += "\t";
            // A null source shows the localized 'none' text instead.
            message += (parentWizard.m_wizardSettings.SourceLocation != null) ?
              parentWizard.m_wizardSettings.SourceLocation : Resources.StringTable.GetString("LABEL_SELECT_NONE");
            message += "\r\n\r\n";

            // Lights-out mode shows a destination path; otherwise the CD/DVD label, drive and ISO
            // name are shown.
            if(parentWizard.m_wizardSettings.IsConfiguringLightsOut)
            {
                message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_DESTINATION") + ":\r\n";
                message += "\t";
                message += (parentWizard.m_wizardSettings.DestinationLocation != null) ?
                    parentWizard.m_wizardSettings.DestinationLocation : Resources.StringTable.GetString("LABEL_SELECT_NONE");
                message += "\r\n";
            }
            else
            {
                message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_OPTIONS") + ":\r\n";
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_LABEL",
                     parentWizard.m_wizardSettings.WritableDeviceOptions.Label);
                message += "\r\n";
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_CD_DVD_DRIVE",
                    parentWizard.m_wizardSettings.WritableDeviceOptions.Drive);
                message += "\r\n";
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_ISO_NAME",
                    parentWizard.m_wizardSettings.WritableDeviceOptions.IsoName);
                message += "\r\n";
            }

            message += "\r\n";
            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_DRIVERS") + ":\r\n";

            // Each driver goes on its own line through DriverItem.ToString. A null list prints
            // 'none', while an empty list prints only the heading.
            if (parentWizard.m_wizardSettings.Drivers != null)
            {
                foreach (DriverItem driver in parentWizard.m_wizardSettings.Drivers)
                {
                    message += "\t" + driver.ToString() + "\r\n";
                }
            }
            else
            {
                message += "\t" + Resources.StringTable.GetString("LABEL_SELECT_NONE") + "\r\n";
            }

            message += "\r\n";
            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_STARTUP_OPTIONS") + ":\r\n";

            // Each startup default shows the selected item's Key, or 'none' when nothing is
            // selected.
            string timeZone = (parentWizard.m_wizardSettings.DefaultOptions.DefaultTimeZone != null) ?
                parentWizard.m_wizardSettings.DefaultOptions.DefaultTimeZone.Item.Key : Resources.StringTable.GetString("LABEL_SELECT_NONE");
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_TIMEZONE", timeZone);
            message += "\r\n";

            string language = (parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage != null) ?
                parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage.Item.Key : Resources.StringTable.GetString("LABEL_SELECT_NONE");
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_DISPLAY_LANGUAGE", language);
            message += "\r\n";

            string keyboard = (parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout != null) ?
                parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout.Item.Key : Resources.StringTable.GetString("LABEL_SELECT_NONE");
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DEFAULT_KEYBOARD", keyboard);
            message += "\r\n\r\n";

            // Boot menu timeout and text are listed only in lights-out mode.
            if(parentWizard.m_wizardSettings.IsConfiguringLightsOut)
            {
                message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_BOOT_OPTIONS") + ":\r\n";

                string secondsToDisplayMenu = parentWizard.m_wizardSettings.BootMenuOptions.SecondsToDisplayBootMenu.ToString();
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_TIME_TO_DISPLAY_BOOT_MENU", secondsToDisplayMenu);
                message += "\r\n";

                string bootMenu = parentWizard.m_wizardSettings.BootMenuOptions.BootMenuText;
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_BOOT_MENU_TEXT", bootMenu);
                message += "\r\n\r\n";
            }

            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_OPTIONS") + ":\r\n";

            // Boolean options become 'X' when set and a single space when not, and that character
            // is passed into the format string.
            string autostartNetworking = parentWizard.m_wizardSettings.NetworkOptions.IsAutoStartNetworkServices ? "X" : " ";
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_AUTOSTART_NETWORK", autostartNetworking);
            message += "\r\n";

            // A null adaptor shows 'none'; it is listed for both dynamic and static IP.
            string networkAdaptor = (parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor != null) ? 
                parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.NetworkAdaptor : Resources.StringTable.GetString("LABEL_SELECT_NONE");
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_NETWORK_ADAPTOR", networkAdaptor);
            message += "\r\n";
            // Dynamic IP prints one marked line; static IP prints a marked line plus address,
            // subnet mask, gateway and DNS server, each indented one level deeper.
            if (parentWizard.m_wizardSettings.NetworkOptions.IsUsingDynamicIp)
            {
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_DYNAMIC_IP", "X") + "\r\n";
            }
            else
            {
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP", "X")+ "\r\n" ;

                message += "\t\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_ADDRESS",
                    parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.IPAddress)+ "\r\n"; 
                message += "\t\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_SUBNET_MASK",
                    parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.SubnetMask)+ "\r\n"; 
                message += "\t\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_GATEWAY",
                    parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.GatewayAddress)+ "\r\n";
                message += "\t\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_STATIC_IP_DNS_SERVER",
                    parentWizard.m_wizardSettings.NetworkOptions.StaticNetworkOptions.DNSServerAddress)+ "\r\n";
            }

            message += "\r\n";
            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_OPTIONS") + ":\r\n";

            string autostartPcAnywhere = parentWizard.m_wizardSettings.IsAutoStartPcAnywhere? "X":" ";
            message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_AUTOSTART", autostartPcAnywhere) + "\r\n";

            // User name, host name and encryption level are listed only when both user name and
            // password are non-empty; the password itself is not added to the summary.
            if (!(String.IsNullOrEmpty(parentWizard.m_wizardSettings.PcAnywhereOptions.UserName)) &&
                        !(String.IsNullOrEmpty(parentWizard.m_wizardSettings.PcAnywhereOptions.Password)))
            {
                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_USER_NAME",
                    parentWizard.m_wizardSettings.PcAnywhereOptions.UserName)+ "\r\n"; 

                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_HOST_NAME",
                    parentWizard.m_wizardSettings.PcAnywhereOptions.HostName)+ "\r\n"; 

                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_PCANYWHERE_ENCRYPTION_LEVEL",
                    parentWizard.m_wizardSettings.PcAnywhereOptions.EncryptionLevel)+ "\r\n"; 
            }

            message += "\r\n";
            message += Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE") + ":\r\n";

            // Without licensing, only the not-licensed line is written; with licensing, a line
            // saying whether the key was entered or the local one is used comes before the
            // formatted key.
            if (parentWizard.m_wizardSettings.LicensingOptions.IsLicensing)
            {
                if (parentWizard.m_wizardSettings.LicensingOptions.IsEnteringLicense)
                {
                    message += "\t" + Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_KEY_ENTERED") + "\r\n";
                }
                else
                {
                    message += "\t" + Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_USE_LOCAL_KEY") + "\r\n";
                }

                // The key must be non-null and at least 16 characters long, or Substring throws.
                // It is split into groups of 2, 4, 4 and 6, so ABCDEFGHIJKLMNOP becomes
                // AB-CDEF-GHIJ-KLMNOP, and any characters past the sixteenth are dropped.
                string licenseKey = parentWizard.m_wizardSettings.LicensingOptions.LicenseKey;
                string licenseKeyFormatted = licenseKey.Substring(0, 2) + "-" + licenseKey.Substring(2, 4) + "-" +
                    licenseKey.Substring(6, 4) + "-" + licenseKey.Substring(10, 6);

                message += "\t" + Resources.StringTable.Format("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_KEY", licenseKeyFormatted) + "\r\n";
            }
            else
            {
                message += "\t" + Resources.StringTable.GetString("LABEL_MODIFIABLE_SRD_FINISH_LICENSE_NOT_LICENSED") + "\r\n";
            }

            message = ProtectorUtils.FixLineFeeds(message);
            return message;
        }
    }

}
