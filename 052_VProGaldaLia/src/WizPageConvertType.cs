/*
 * A wizard page where the user picks one of four conversion kinds with radio buttons, and the
 * choice is written as an integer code into the owning WizardConvert's ConversionType. Each radio
 * button's CheckedChanged handler writes its own code: system to virtual disks is 0, recovery
 * point to virtual disk is 1, virtual disk to virtual disk is 2, and virtual disk to recovery
 * points is 3. The constructor checks the first option, and LocalizeText replaces the designer
 * captions.
 */
using System;
using System.Data;
using System.Windows.Forms;

using UI.Wizards;


namespace VPro.GaldaLia
{
    public partial class WizPageConvertType : ClassicWizardPage
    {

		VProConnection m_Connection;

        public WizPageConvertType(VProConnection vProConn)
        {
            InitializeComponent();
            this.m_Connection = vProConn;
            // Setting Checked raises m_rbtnSysToVD_CheckedChanged. If wizardParent is not set yet,
            // that handler's null check skips the write.
            m_rbtnSysToVD.Checked = true;
        }

        public override void LocalizeText()
        {
            m_rbtnSysToVD.Text = Resources.StringTable.GetString("RB_CONVERT_SYSTEM_TO_VIRTUALDISK");
            m_rbtnVolToVD.Text = Resources.StringTable.GetString("RB_CONVERT_VOLUME_TO_VIRTUALDISK");
            // These two captions stay fixed instead of coming from the string table. Their radio
            // buttons and labels are hidden in the designer.
            m_rbtnVDToVD.Text = "*Convert a Virtual Disk to a new Virtual Disk format";
            m_rbtnVDToVol.Text = "*Convert a Virtual Disk to Recovery Points";
            m_lblSysToVD.Text = Resources.StringTable.GetString("LABEL_CONVERT_SYSTOVD_TEXT");
            m_lblVolToVD.Text = Resources.StringTable.GetString("LABEL_CONVERT_VOLTOVD_TEXT");
            m_lblVDToVD.Text = "*This option will convert a single virtual disk file into another file with a different virtual disk format.";
            m_lblVDToVol.Text = "*This option will convert a single virtual disk file into one or many recovery points (.v2i files).";

            this.HeaderDescription = Resources.StringTable.GetString("CONVERT_SOURCE_HDR_TEXT");
            this.HeaderTitle = Resources.StringTable.GetString("CONVERT_SOURCE_HDR");
        }

		/// <summary>
		/// Always allows moving on, because the handlers have already pushed the selection into the
		/// parent.
		/// </summary>
		public override bool Next()
		{
			WizardConvert parent = (WizardConvert)this.wizardParent;
			return true;
		}

		public override string ToString()
		{
			return string.Empty;
		}

        private void m_rbtnSysToVD_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on the button losing the check as well as the one gaining it.
            // Testing Checked makes only the newly selected button write, so the last write
            // matches what is on screen.
            if (m_rbtnSysToVD.Checked)
            {
                WizardConvert parent = (WizardConvert)this.wizardParent;
                if (parent != null)
                {
                    parent.ConversionType = 0;
                }
            }
        }

		private void m_rbtnVolToVD_CheckedChanged(object sender, EventArgs e)
		{
			if (m_rbtnVolToVD.Checked)
			{
				WizardConvert parent = (WizardConvert)this.wizardParent;
				if (parent != null)
				{
                    parent.ConversionType = 1;
				}
			}
		}

        private void m_rbtnVDToVD_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbtnVDToVD.Checked)
            {
                WizardConvert parent = (WizardConvert)this.wizardParent;
                if (parent != null)
                {
                    parent.ConversionType = 2;
                }
            }
        }

        private void m_rbtnVDToVol_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbtnVDToVol.Checked)
            {
                WizardConvert parent = (WizardConvert)this.wizardParent;
                if (parent != null)
                {
                    parent.ConversionType = 3;
                }
            }
        }
    }
}
