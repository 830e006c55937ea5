/*
 * Lets the user choose between a typical and a custom install and keeps that choice in shared
 * data. OnShow loads the radio buttons from SSR_BOOL_INSTALL_TYPICAL and SSR_BOOL_INSTALL_CUSTOM,
 * and a silent run always forces custom. Every radio change saves at once and refreshes the dialog
 * controller. On Next, a typical install selects every feature listed in SERIALINFO and stores the
 * total disk size needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IFrameSDK.Iframe2;
using IFrameSDK.CommonOps;
using Microsoft.Win32;

namespace BackupExec.SSRSeqDlgs
{
    public class DlgTypicalCustomType : BaseDialog
    {
        protected bool bUpgradingBEWS;

        private IContainer components;
        private RadioButton installCustomRadioButton;
        private RadioButton installTypicalRadioButton;
        private Label TypicalInstLabel;
        private Label CustomInsatllLabel;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private Label labelTypeTypical;

        public DlgTypicalCustomType()
        {
            InitializeComponent();
            installTypicalRadioButton.Checked = true;
            bUpgradingBEWS = false;
       }

        /// <summary>
        /// Setting Checked below raises the CheckedChanged handlers, which write the new state back
        /// to shared data straight away.
        /// </summary>
        public override int OnShow()
        {
            if(Silent == true)
            {
                m_sharedData.SetBool("SSR_BOOL_INSTALL_TYPICAL", false);
                m_sharedData.SetBool("SSR_BOOL_INSTALL_CUSTOM", true);
            }

            installCustomRadioButton.Enabled = true;
            installCustomRadioButton.Checked = m_sharedData.GetBool("SSR_BOOL_INSTALL_CUSTOM");
            installTypicalRadioButton.Checked = m_sharedData.GetBool("SSR_BOOL_INSTALL_TYPICAL");

            return 0;
        }

        /// <summary>
        /// For a typical install the required size is the minimum install size plus the DiskSize of
        /// each feature: with features of 100 and 50 the total is MIN_SIZE_OF_SSR_INSTALL + 150.
        /// </summary>
        public override int OnNext()
        {
            if (installTypicalRadioButton.Checked == true)
            {
                int diskCost = 0;
                diskCost = SSRInstallDefines.MIN_SIZE_OF_SSR_INSTALL;
                // SERIALINFO must already hold an SSRInstInfo, or the cast or the featureList
                // access throws.
                foreach (FeatureItem feature in ((SSRInstInfo)(m_sharedData.GetObject("SERIALINFO"))).featureList)
                {
                    // Each feature's switch is added to shared data with an empty value, marking
                    // the feature as chosen.
                    m_sharedData.SetString(feature.Switch, "");
                    diskCost += feature.DiskSize;
                }
                m_sharedData.SetInt("INST_REQUIRED_DISK_SIZE", diskCost);


            }

            m_DlgController.SetCurrentDlgValues();
            return 0;
        }

        /// <summary>
        /// Returns true only when the /SSRMSSRDTOOL: switch is present in shared data.
        /// </summary>
        public override bool Pass()
        {
            if (m_sharedData.stringDictionary.ContainsKey("/SSRMSSRDTOOL:"))
            {
                return true;
            }
            return false;
        }

        public override int SaveParamsToSharedData()
        {
            m_sharedData.SetBool("SSR_BOOL_INSTALL_TYPICAL", installTypicalRadioButton.Checked);
            m_sharedData.SetBool("SSR_BOOL_INSTALL_CUSTOM", installCustomRadioButton.Checked);

            Logger.Log_Write(string.Format("Typical install value is set to : {0}", installTypicalRadioButton.Checked.ToString()));

            //we always setup page now and silent or interactive
            m_sharedData.SetBool("SSR_BOOL_INSTALL_LOCAL_INST", true);
            return base.SaveParamsToSharedData();
        }

        /// <summary>
        /// Switching buttons raises both handlers, one for the button losing its check and one for
        /// the button gaining it, so the save and refresh run twice for each change.
        /// </summary>
        private void installTypicalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SaveParamsToSharedData();
            m_DlgController.SetCurrentDlgValues();
        }

        private void installCustomRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            SaveParamsToSharedData();
            m_DlgController.SetCurrentDlgValues();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgTypicalCustomType));
            installCustomRadioButton = new RadioButton();
            installTypicalRadioButton = new RadioButton();
            TypicalInstLabel = new Label();
            CustomInsatllLabel = new Label();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            labelTypeTypical = new Label();
            ((ISupportInitialize)pictureBox2).BeginInit();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            //
            // installCustomRadioButton
            //
            resources.ApplyResources(installCustomRadioButton, "installCustomRadioButton");
            installCustomRadioButton.Name = "installCustomRadioButton";
            installCustomRadioButton.UseVisualStyleBackColor = true;
            installCustomRadioButton.CheckedChanged += new EventHandler(installCustomRadioButton_CheckedChanged);
            //
            // installTypicalRadioButton
            //
            resources.ApplyResources(installTypicalRadioButton, "installTypicalRadioButton");
            installTypicalRadioButton.Checked = true;
            installTypicalRadioButton.Name = "installTypicalRadioButton";
            installTypicalRadioButton.TabStop = true;
            installTypicalRadioButton.UseVisualStyleBackColor = true;
            installTypicalRadioButton.CheckedChanged += new EventHandler(installTypicalRadioButton_CheckedChanged);
            //
            // TypicalInstLabel
            //
            resources.ApplyResources(TypicalInstLabel, "TypicalInstLabel");
            TypicalInstLabel.Name = "TypicalInstLabel";
            //
            // CustomInsatllLabel
            //
            resources.ApplyResources(CustomInsatllLabel, "CustomInsatllLabel");
            CustomInsatllLabel.Name = "CustomInsatllLabel";
            //
            // pictureBox2
            //
            pictureBox2.Image = (Image)SSRSeqRes.Icon_RAC_Install_32;
            resources.ApplyResources(pictureBox2, "pictureBox2");
            pictureBox2.Name = "pictureBox2";
            pictureBox2.TabStop = false;
            //
            // pictureBox1
            //
            pictureBox1.Image = (Image)SSRSeqRes.Icon_Local_Install_32;
            resources.ApplyResources(pictureBox1, "pictureBox1");
            pictureBox1.Name = "pictureBox1";
            pictureBox1.TabStop = false;
            //
            // labelTypeTypical
            //
            resources.ApplyResources(labelTypeTypical, "labelTypeTypical");
            labelTypeTypical.Name = "labelTypeTypical";
            //
            // DlgTypicalCustomType
            //
            AlreadyShown = true;
            Controls.Add(labelTypeTypical);
            Controls.Add(pictureBox1);
            Controls.Add(pictureBox2);
            Controls.Add(CustomInsatllLabel);
            Controls.Add(TypicalInstLabel);
            Controls.Add(installCustomRadioButton);
            Controls.Add(installTypicalRadioButton);
            resources.ApplyResources(this, "$this");
            Name = "DlgTypicalCustomType";
            ((ISupportInitialize)pictureBox2).EndInit();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
