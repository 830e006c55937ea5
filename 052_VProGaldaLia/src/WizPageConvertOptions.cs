/*
 * Hosts a UCtrlOptionsVmdk control and passes it activation, summary text and Next validation only
 * while the current job's destination conversion type is ET_VIRTUAL. The constructor creates the
 * control docked to fill the page but hidden, and Activate reveals it. For any other type the page
 * stays blank, returns an empty summary and lets Next pass without checks.
 */
using System.Windows.Forms;

using UI.Forms;
using UI.Wizards;
using UI.Themes;
using UI.Common;

using VPro.GaldaLia.Resources;
using VPro.GaldaLia.Properties;
using VProObj;

namespace VPro.GaldaLia
{
	#region Class WizPageConvertOptions
	/// <summary>
	/// Summary description for WizPageConvertOptions.
	/// </summary>
	public class WizPageConvertOptions : ClassicWizardPage
	{
		#region Windows contols
        private UCtrlOptionsVmdk ucOptionsVmdk;

        private System.ComponentModel.IContainer components;
		#endregion Windows contols

		#region Constructor / Destructor
        public WizPageConvertOptions(VProConnection vProConn)
        {
            InitializeComponent();
            // The options control gets the same connection the page was built with and is added
            // after InitializeComponent so it fills the page.
            ucOptionsVmdk = new UCtrlOptionsVmdk(vProConn);
            ucOptionsVmdk.Dock = DockStyle.Fill;
            ucOptionsVmdk.Visible = false;
            Controls.Add(ucOptionsVmdk);
        }
		#endregion Constructor / Destructor

		#region Member functions


        public override void LocalizeText()
        {
            this.HeaderDescription = StringTable.GetString("CONVERT_OPTIONS_HDR_TEXT");
            this.HeaderTitle = StringTable.GetString("CONVERT_OPTIONS_HDR");
        }

        public override void Activate()
        {
            WizardConvert parent = (WizardConvert)this.wizardParent;
            IP2vSystemInfo sysInfo = parent.GetCurrentJob();

            // The control stays hidden for non-virtual destinations; nothing here hides it again
            // once shown.
            if (sysInfo.DestinationConversionType == eP2V_CONVERSION_TYPES.ET_VIRTUAL)
            {
                ucOptionsVmdk.Visible = true;
                ucOptionsVmdk.Activate(parent.GetCurrentJob());    
            }
            
        }

        /// <summary>
        /// The finish page collects this text into its summary and skips it when empty, as it is
        /// for non-virtual destinations.
        /// </summary>
        public override string ToString()
        {      
            WizardConvert parent = (WizardConvert)this.wizardParent;
            if (parent.GetCurrentJob().DestinationConversionType == eP2V_CONVERSION_TYPES.ET_VIRTUAL)
            {
                return ucOptionsVmdk.ToString();
            }
            else
            {
                return "";
            }
            
        }

        public override bool Next()
        {
            WizardConvert parent = (WizardConvert)this.wizardParent;
            if (parent.GetCurrentJob().DestinationConversionType == eP2V_CONVERSION_TYPES.ET_VIRTUAL)
            {
                // The control's own validation decides whether the wizard may move on; its result
                // is returned unchanged.
                return ucOptionsVmdk.Next();    
            }

            return true;
            
        }

		#endregion Member functions

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // WizPageConvertOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderDescription = "*Specify conversion options.";
            this.HeaderTitle = "*Options";
            this.Name = "WizPageConvertOptions";
            this.Size = new System.Drawing.Size(520, 377);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
	}
	#endregion Class WizPageConvertOptions
}
