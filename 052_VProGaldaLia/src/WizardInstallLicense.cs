/*
 * Wizard that installs a license, with pages chosen by licensing model. The constructor reads the
 * agent license, trying the extended call first, and keeps its expiry state. When the protector
 * implements IProtectorAuto4, the model becomes "ELS" and the option model is read, and
 * LicensingModel then picks a consumer or enterprise page. The finish page is always added last.
 * LicenseLater and LicenseSuccess are plain settable flags.
 */
namespace VPro.GaldaLia
{
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using VProAuto;
	using VProObj;
	using UI;
	using UI.Controls;
	using UI.Forms;
	using UI.Wizards;

	public class WizardInstallLicense : ClassicWizard
	{
		private bool m_bLicenseLater;
		private bool m_bLicenseSuccess;

		private string m_sLicensingModel;
		private string m_sOptionLicensingModel;
		private string m_sExpirationDays;
		private bool m_bExpired;
		private bool m_bOverrideOptionModel;
		private VProConnection m_Connection;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The one-argument form never overrides the option licensing model.
		/// </summary>
		public WizardInstallLicense( VProConnection conn ) : this(conn, false)
		{
		}

		public WizardInstallLicense( VProConnection conn, bool bOverrideOptionModel )
		{
			m_Connection = conn;
            m_bOverrideOptionModel = bOverrideOptionModel;

            InitializeComponent();

            VProUtils.SetWizardSidebarIcon(this);
            this.ProductUrl = VProUtils.GetProductLogoUrl();
            VProUtils.FixupWizardAttributes(this);

            ArrayList pageList = new ArrayList();

            AgentLicense agentLicense;
			// Try to get the ELS license if Protector support ELS.
			try
			{
				// Both arguments are null. Any exception, including a failed cast when the
				// protector lacks IProtectorAuto2, falls back to the plain License property.
				agentLicense = (AgentLicense)((IProtectorAuto2)m_Connection.Protector).get_LicenseEx(null, null);
			}
			catch
			{
				agentLicense = (AgentLicense)m_Connection.Protector.License;
			}
			m_bExpired = agentLicense.Expired;
			// The day count is kept as a string.
			m_sExpirationDays = agentLicense.ExpirationDays.ToString();
            
	        IProtectorAuto4 protectorEx = m_Connection.Protector as IProtectorAuto4;
	        if( protectorEx != null )
	        {
                // Without IProtectorAuto4 both models stay null, and only the finish page is
                // added.
                m_sLicensingModel = "ELS";
                m_sOptionLicensingModel = protectorEx.OptionLicensingModel;

                // This must follow the option model assignment above, because LicensingModel reads
                // it.
                if (this.LicensingModel == VProConsts.LICENSING_MODEL_CONSUMER)
	            {
	                pageList.Add(new WizPageConsumerLicense(m_Connection));
	            }
	            else if (this.LicensingModel == VProConsts.LICENSING_MODEL_ENTERPRISE)
	            {
                    pageList.Add(new WizPageEnterpriseLicense(m_Connection));
	            }
            }

            pageList.Add(new WizPageLicenseFinish(m_Connection));
            // Pages keep their insertion order, so the finish page comes last.
            this.WizardPages = (RandomAccessOrWizardBasePage[])pageList.ToArray(typeof(RandomAccessOrWizardBasePage));
        }
        
        public override void LocalizeText()
		{
            base.LocalizeText();

			try
			{
				// The generic product name stays if the connection is null or if the
				// connection-specific lookup throws; exceptions are ignored.
				this.Text = UIMainUtils.GetProductName();
				if( m_Connection != null )
                    this.Text = VProUtils.GetProductNameEx(m_Connection) ;
			}
			catch
			{}
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool ConfirmExit()
		{
			return true;
        }

        public bool LicenseLater
        {
			get { return m_bLicenseLater; }
			set { m_bLicenseLater = value; }
        }

        public bool LicenseSuccess
        {
            get { return m_bLicenseSuccess; }
            set { m_bLicenseSuccess = value; }
        }

        public string LicensingModel
        {
            get 
            {
                // The option model wins unless the override is set, or the model is null, empty,
                // or equal to LICENSING_MODEL_NONE ignoring case; in those cases the stored model
                // ("ELS" or null) is returned.
                if( !m_bOverrideOptionModel && m_sOptionLicensingModel != null && m_sOptionLicensingModel.Length > 0 &&
                    string.Compare(m_sOptionLicensingModel, VProConsts.LICENSING_MODEL_NONE, true) != 0 )
                    return m_sOptionLicensingModel;
                else
                    return m_sLicensingModel;
            }
        }

        public string ExpirationDays
        {
            get { return m_sExpirationDays; }
        }

        public bool Expired
        {
            get { return m_bExpired; }
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardInstallLicense));
			this.SuspendLayout();
			resources.ApplyResources(this.btnFinish, "btnFinish");
			resources.ApplyResources(this.btnNext, "btnNext");
			resources.ApplyResources(this.btnBack, "btnBack");
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			resources.ApplyResources(this, "$this");
			this.Name = "WizardInstallLicense";
			this.ShowProgress = false;
			this.ResumeLayout(false);
		}
    }
}
