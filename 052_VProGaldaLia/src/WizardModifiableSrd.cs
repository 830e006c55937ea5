/*
 * Hosts the wizard that either creates a recovery disk or sets up lights-out recovery. The
 * constructor builds the ordered page list for the requested mode and creates the
 * ModifiableSrdSettings object, which pages fill in through public fields. On Load, the SRE API
 * wrapper is initialized with the support-file path and supplies the default destination. When the
 * form closes, the driver pages drop their callbacks. Pages switch the Next button through
 * SetNextButtonEnableStatus.
 */
namespace VPro.GaldaLia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using UI.Forms;
    using UI.Wizards;

    public class WizardModifiableSrd : ClassicWizard
    {
        // Fields
        private IContainer components;
        public bool isEarlyExit;
        private ModifiableSrdMode m_mode;
        /// <summary>
        /// Public so pages can read and clear it; closing the form sets it back to true.
        /// </summary>
        public bool m_bNeedToSearchForDrivers = true;
        public bool m_bNeedToSearchForOSTPlugins = true;
        private string m_SupportFilesPath;
        public SreApiWrapper m_SreApiWrapper;
        /// <summary>
        /// Shared settings object that pages such as the license page write into; it is created in
        /// the constructor.
        /// </summary>
        public ModifiableSrdSettings m_wizardSettings;

        // Methods
        public WizardModifiableSrd(ModifiableSrdMode mode, string pathToSupportFiles, SreApiWrapper m_SreApiWrapper)
        {
            this.InitializeComponent();
            VProUtils.SetWizardSidebarIcon(this);
            base.ProductUrl = VProUtils.GetProductLogoUrl();
            this.m_SupportFilesPath = pathToSupportFiles;
            try
            {
                this.m_wizardSettings = new ModifiableSrdSettings();
                this.m_SreApiWrapper = m_SreApiWrapper;
                // Pages are added in the order the wizard shows them. The CD options page appears
                // only in CreateSrd mode, and the open-storage plugins page only when
                // GaldaLiaConfig.AllowDedupe is set.
                ArrayList list = new ArrayList();
                list.Add(new WizPageModifiableSrdWelcome(mode));
                list.Add(new WizPageModifiableSrdSource());
                if (mode == ModifiableSrdMode.CreateSrd)
                {
                    this.Text = Resources.StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
                    list.Add(new WizPageModifiableSrdCDOptions());
                    this.m_wizardSettings.IsCreatingRecoveryDisk = true;
                    // m_mode is assigned only in the CreateSrd and SetupLor branches; for None or
                    // RemoveLor it keeps its default, None.
                    this.m_mode = mode;
                }
                else if (mode == ModifiableSrdMode.SetupLor)
                {
                    this.Text = Resources.StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
                    this.m_wizardSettings.IsConfiguringLightsOut = true;
                    this.m_mode = mode;
                }
                list.Add(new WizPageModifiableSrdSelectDrivers());
                if (GaldaLiaConfig.AllowDedupe)
                {
                    list.Add(new WizPageModifiableSrdSelectOpenStoragePlugins());
                }
                list.Add(new WizPageModifiableSrdStartupOptions());
                list.Add(new WizPageModifiableSrdNetworkOptions());
                list.Add(new WizPageModifiableSrdGetLicense());
                list.Add(new WizPageModifiableSrdFinish());
                // ArrayList.ToArray with an element type returns a typed array, which the
                // WizardPages property takes.
                base.WizardPages = (UI.Forms.RandomAccessOrWizardBasePage[])list.ToArray(typeof(UI.Forms.RandomAccessOrWizardBasePage));
            }
            catch (Exception exception)
            {
                // On failure the title is still chosen so the error dialog has a caption; every
                // mode other than CreateSrd gets the lights-out title here.
                if (mode == ModifiableSrdMode.CreateSrd)
                {
                    this.m_wizardSettings.IsCreatingRecoveryDisk = true;
                    this.Text = Resources.StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
                }
                else
                {
                    this.m_wizardSettings.IsConfiguringLightsOut = true;
                    this.Text = Resources.StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
                }
                AlertDialog.Show(Resources.StringTable.GetString("ERR_CANT_DISPLAY_WIZARD") + "\n\n" + exception.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                base.Close();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(448, 2);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(448, 2);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(368, 2);
            // 
            // WizardModifiableSrd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 499);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "WizardModifiableSrd";
            this.ShowProgress = false;
            this.Text = "*Modifiable SRD Wizard";
            this.Load += new System.EventHandler(this.WizardModifiableSrd_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnWizardModifiableSrdFormClosed);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Recomputes the title from the settings rather than from m_mode: the recovery-disk title
        /// by default, the lights-out title when IsConfiguringLightsOut is set.
        /// </summary>
        public override void LocalizeText()
        {
            base.LocalizeText();
            this.Text = Resources.StringTable.GetString("LABEL_CREATE_RECOVERY_DISK_TITLE");
            if ((this.m_wizardSettings != null) && this.m_wizardSettings.IsConfiguringLightsOut)
            {
                this.Text = Resources.StringTable.GetString("LABEL_SETUP_LIGHTSOUT_TITLE");
            }
        }

        private void OnWizardModifiableSrdFormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.m_bNeedToSearchForDrivers = true;
                // Walks every page and calls RemoveCallback on each drivers page.
                foreach (UI.Forms.RandomAccessOrWizardBasePage page in base.WizardPages)
                {
                    WizPageModifiableSrdSelectDrivers drivers = page as WizPageModifiableSrdSelectDrivers;
                    if (drivers != null)
                    {
                        drivers.RemoveCallback();
                    }
                }
            }
            catch (Exception exception)
            {
                AlertDialog.Show(exception.ToString());
            }
        }

        public void SetFocusToNextButton()
        {
            this.btnNext.Focus();
        }

        /// <summary>
        /// Called by pages, such as the license page, to gate the Next button.
        /// </summary>
        public void SetNextButtonEnableStatus(bool enableStatus)
        {
            this.btnNext.Enabled = enableStatus;
        }

        private void WizardModifiableSrd_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            // The support-files path is passed as both arguments, and the default destination is
            // read from the wrapper only after Initialize.
            this.m_SreApiWrapper.Initialize(this.m_SupportFilesPath, this.m_SupportFilesPath);
            this.m_wizardSettings.DestinationLocation = this.m_SreApiWrapper.GetLorDestination();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Properties
        public ModifiableSrdMode SrdMode
        {
            get
            {
                return this.m_mode;
            }
            set
            {
                this.m_mode = value;
            }
        }

        // Nested Types
        public enum ModifiableSrdMode : byte
        {
            None,
            SetupLor,
            RemoveLor,
            CreateSrd
        }
    }
}
