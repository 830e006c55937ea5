/*
 * The first page of the conversion wizard. It shows a welcome title that depends on
 * WizardConvert.IsScheduleP2VJob and lets the user pick a destination: a VMware workstation disk,
 * an ESX server disk, or a Microsoft virtual disk, which is VHD, or also VHDX when
 * VProUtils.IsWin8AndAbove is true. Combo box items are the localized strings held in the fields,
 * and Next maps the selected item back to enum values by comparing it with those same fields.
 * Radio_CheckedChanged enables only the controls under the checked radio button. Next writes the
 * destination type and the VMDK options into the wizard's current job and sets static fields on
 * WizardConvert.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using UI.Wizards;
using VProObj; 
using System.Security.Principal;
using UI.Controls;

namespace VPro.GaldaLia
{
    public partial class WizPageConvertWelcome : UI.Wizards.ClassicWizardPage
    {
        #region member data
        /// <summary>
        /// Next identifies the selected combo item by value-comparing it against these strings, so
        /// any combo item must come from one of these fields to be recognised.
        /// </summary>
        private string VMDK_WORKSTATION_4 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_4");
        private string VMDK_WORKSTATION_5 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_5");
        private string VMDK_WORKSTATION_6 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_6");
        private string VMDK_WORKSTATION_8 = Resources.StringTable.GetString("CBX_VMDK_WORKSTATION_8");
        private string VMDK_SERVER = Resources.StringTable.GetString("CBX_VMDK_SERVER");

        private string ESX_2_0 = Resources.StringTable.GetString("CBX_ESX_2_0");
        private string ESX_3_0 = Resources.StringTable.GetString("CBX_ESX_3_0");
        private string ESXI = Resources.StringTable.GetString("CBX_ESXI");

        // vhd
        private string CBX_ITEM_SEL_VHD = Resources.StringTable.GetString("CBX_ITEM_SEL_VHD");

        // vhdx
        private string CBX_ITEM_SEL_VHDX = Resources.StringTable.GetString("CBX_ITEM_SEL_VHDX");

        #endregion member data

        public WizPageConvertWelcome()
        {
            InitializeComponent();
            m_lblWelcome.Font  = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold);
            LoadStrings();
        }

        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // The title depends on the static schedule flag, read once when the page is built.
            if (WizardConvert.IsScheduleP2VJob)
        {
                m_lblWelcome.Text = Resources.StringTable.GetString("LABEL_CONVERSION_WELCOME_TITLE");
            }
            else
            {
                m_lblWelcome.Text = Resources.StringTable.GetString("LABEL_ONETIME_CONVERT_WELCOME_TITLE");
            }

            m_lblWelcomeExplain.Text = Resources.StringTable.GetString("LABEL_CONVERT_WELCOME_TEXT");
            m_lblClickNext.Text = Resources.StringTable.GetString("CW_WELCOME_CLICK_NEXT");

            m_rbVmdk.Text = Resources.StringTable.GetString("RADIO_CONVERT_SEL_VMDK");
            m_rbEsxServer.Text  = Resources.StringTable.GetString("RADIO_CONVERT_SEL_ESX_VMDK");
            m_rbVhd.Text = Resources.StringTable.GetString("RADIO_CONVERT_SEL_VHD");

            m_lblVmdkVersion.Text = Resources.StringTable.GetString("LABEL_VMDK_VERSION");
            m_lblEsxVersion.Text = Resources.StringTable.GetString("LABEL_ESX_VERSION");
            m_lblVirtualDiskType.Text = Resources.StringTable.GetString("LABEL_VIRTUALDISK_TYPE");
        m_lbl4knote.Text = Resources.StringTable.GetString("LABEL_4KSECTOR_NOTE");

            ControlAligner leftAligner = new ControlAligner();
            leftAligner.AddControls(m_lblVmdkVersion, m_cbxVmdkVersion);
            leftAligner.AddControls(m_lblEsxVersion, m_cbxEsxVersion);
            leftAligner.LayoutColumn2(); 

            // Only Workstation 8 is offered, so of the workstation comparisons in Next only the
            // VMDK_WORKSTATION_8 branch can match an item from this list.
            m_cbxVmdkVersion.Items.Add(VMDK_WORKSTATION_8);
            m_cbxVmdkVersion.SelectedItem = VMDK_WORKSTATION_8;

            m_cbxEsxVersion.Items.Add(ESX_2_0);
            m_cbxEsxVersion.Items.Add(ESX_3_0);
            m_cbxEsxVersion.Items.Add(ESXI);
            // The ESX combo and its label are set invisible in the designer, so this page gives
            // the user no way to change the ESXi default.
            m_cbxEsxVersion.SelectedItem = ESXI;

            m_cbxVirtualDiskType.Items.Add(CBX_ITEM_SEL_VHD);

            // Index 0 is always VHD, so VHD is the default on every OS. VHDX appears only as a
            // second item on Windows 8 and above.
            if (VProUtils.IsWin8AndAbove())
            {
                m_cbxVirtualDiskType.Items.Add(CBX_ITEM_SEL_VHDX);
            }

            //set default selection to vhd.
            m_cbxVirtualDiskType.SelectedIndex = 0;
    }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Checking VMDK raises Radio_CheckedChanged, which enables the VMDK version controls
            // that start disabled in the designer.
            m_rbVmdk.Checked = true;

            // disable The radio button if OS is not 64-bit.
            m_rbEsxServer.Enabled = Is64bitMachine();
        }

        #region implement ILeftPanelControl

        public override bool Next()
        {
            // Passes the base class's answer through; this page adds no validation that could stop
            // navigation.
            bool bRet =  base.Next();

            // Set dest conversion type  WorkStation or ESX

            WizardConvert wParent = (WizardConvert)this.wizardParent;
            VProObj.IP2vSystemInfo cJob = wParent.GetCurrentJob();

            // Views the same job through IP2vSystemInfo2 to reach its Options property.
            VProObj.IP2vSystemInfo2 currentJob2 = cJob as VProObj.IP2vSystemInfo2;
            // Tells the source page whether this is a scheduled job before the wizard moves to it.
            WizPageConvertSource p = (WizPageConvertSource)wParent.GetWizPage(WizardConvert.PageType.SourcePage);
            p.OnSelectSchedule(WizardConvert.IsScheduleP2VJob);

            // set visibility Schedule Page
            wParent.ShowPage(WizardConvert.PageType.SchedulePage, WizardConvert.IsScheduleP2VJob);


            // For example, with VMDK checked and Workstation 8 selected, m_selectedConvertion
            // becomes Vmdk, the destination becomes WORKSTATION, TargetProduct becomes
            // eVMDK_TARGET_WORKSTATION_8, and the method returns early. Both VMware branches set
            // the WORKSTATION destination, so ESX is told apart only by m_selectedConvertion and
            // TargetProduct.
            if (m_rbVmdk.Checked)
            {
                WizardConvert.m_selectedConvertion = WizardConvert.ConvertionType.Vmdk;
                cJob.DestinationConversionType = eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_WORKSTATION;
            
                // get Options

                IVmdkDiskOptions vmdkOption = currentJob2.Options as IVmdkDiskOptions;
                // Existing VMDK options are reused so other settings on them are kept. Options
                // that are null, for instance after a VHD pass cleared them, are replaced with a
                // new VmdkDiskOptions.
                if (vmdkOption == null)
                {
                    vmdkOption = new VmdkDiskOptions();
                    currentJob2.Options = vmdkOption;
                }

                // set Target type
                string targetType = m_cbxVmdkVersion.SelectedItem as string;
                // Stores the display string itself, not an enum value.
                WizardConvert.m_VMwareSelectedVersion = targetType;
                if (targetType == VMDK_WORKSTATION_4)
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_WORKSTATION_4;
                    return bRet;
                }
                else if (targetType == VMDK_WORKSTATION_5)
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_WORKSTATION_5;
                    return bRet;
                }
                else if (targetType == VMDK_WORKSTATION_6)
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_WORKSTATION_6;
                    return bRet;
			    }
                else if (targetType == VMDK_WORKSTATION_8)
            {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_WORKSTATION_8;
                    return bRet;
            }
                else if (targetType == VMDK_SERVER)
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_MSVC;
                    return bRet;
                }
            }
            else if (m_rbEsxServer.Checked)
            {
                WizardConvert.m_selectedConvertion = WizardConvert.ConvertionType.EsxServer;
                cJob.DestinationConversionType = eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_WORKSTATION;

                IVmdkDiskOptions vmdkOption = currentJob2.Options as IVmdkDiskOptions;
                if (vmdkOption == null)
                {
                    vmdkOption = new VmdkDiskOptions();
                    currentJob2.Options = vmdkOption;
                }

                // get target type.
                string targetType = m_cbxEsxVersion.SelectedItem as string;
                if (targetType == ESX_2_0) 
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_ESX20;
                    return bRet;
                }
                else if (targetType == ESX_3_0)
                {
                    // ESX 3.0 and ESXi both map to eVMDK_TARGET_ESX; only ESX 2.0 has its own
                    // target.
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_ESX;
                    return bRet;
                }
                else if (targetType == ESXI)
                {
                    vmdkOption.TargetProduct = eVMDK_TARGET_OPTIONS.eVMDK_TARGET_ESX;
                    return bRet;
                }
            }
            else if (m_rbVhd.Checked)
            {
                string targetType = m_cbxVirtualDiskType.SelectedItem as string;
                if (targetType == CBX_ITEM_SEL_VHD)
                {
                    WizardConvert.m_selectedConvertion = WizardConvert.ConvertionType.Vhd;
                    cJob.DestinationConversionType = eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHD;
                }
                else if(targetType == CBX_ITEM_SEL_VHDX)
                {
                    WizardConvert.m_selectedConvertion = WizardConvert.ConvertionType.Vhdx;
                    cJob.DestinationConversionType = eP2V_CONVERSION_TYPES.eP2V_CONVERSION_TYPE_VHDX;
                }
                // VHD and VHDX carry no VMDK options, so any left from an earlier VMware choice
                // are dropped.
                currentJob2.Options = null;
            }

            // Reached for the VHD branch, or for a VMware choice whose selected string matched
            // none of the fields.
            return bRet;
        }

        public override string ToString()
        {
            return string.Empty;
        }

        #endregion

        #region event handler

        /// <summary>
        /// All three radio buttons share this handler. It recomputes every group from the current
        /// Checked states, so the result does not depend on which button raised the event. Each
        /// chained assignment sets a label and its combo box together.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            // virtual Disk Control 
            m_lblVmdkVersion.Enabled = m_cbxVmdkVersion.Enabled = m_rbVmdk.Checked;

            // ESX Control
            m_lblEsxVersion.Enabled = m_cbxEsxVersion.Enabled = m_rbEsxServer.Checked;

            // VHD Control
            m_lblVirtualDiskType.Enabled = m_cbxVirtualDiskType.Enabled = m_rbVhd.Checked;
    }

        #endregion event handler

        /// <summary>
        /// Reports whether the OS is 64-bit, not the process, so a 32-bit process on 64-bit Windows
        /// still enables the ESX option.
        /// </summary>
        private bool Is64bitMachine()
        {
            if (Environment.Is64BitOperatingSystem)
                return true;
            else
                return false;
        }
    }
}
