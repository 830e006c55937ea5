/*
 * Shows the closing page of the licensing wizard, with a header and a message describing how
 * licensing ended. The constructor loads default texts, sets a bold header font, and hides both
 * labels. Each Activate call reads LicenseLater, Expired, ExpirationDays and LicensingModel from a
 * parent WizardInstallLicense, picks the matching texts, sets whether Back is enabled, and shows
 * the labels. Under any other parent, or if anything throws, the labels appear with whatever text
 * they already hold.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VPro;
using VPro.Resources;
using UI.Forms;
using UI.Common;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for WizPageLicenseFinish.
	/// </summary>
    public class WizPageLicenseFinish : RandomAccessOrWizardBasePage
	{
        /// <summary>
        /// Used only to get the product name and to check activation state.
        /// </summary>
        private VProConnection m_Connection = null;
		private System.ComponentModel.IContainer components;
        private Label m_lblHeader;
        private Label m_lblInstructions;

        public WizPageLicenseFinish( VProConnection conn)
		{
            m_Connection = conn;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must follow InitializeComponent, which creates the labels it writes to.
			LoadStrings();

            m_lblHeader.Font = UI.Themes.Enterprise.GetEnterpriseFont( VProConsts.FONT_SIZE_WIZARD_HEADER, FontStyle.Bold );
            EnableButtonBack = true;

            ShowText(false);

		}

        public override void LocalizeText()
        {
        }

        void ShowText(bool bShow)
        {
            m_lblHeader.Visible = bShow;
            m_lblInstructions.Visible = bShow;
        }

        /// <summary>
        /// Runs every time the page is shown, so the texts reflect the parent wizard's current
        /// state.
        /// </summary>
        public override void Activate()
        {
            try
            {
                WizardInstallLicense wil = WizParent as WizardInstallLicense;
                string sFullProdName = VProUtils.GetFullProductName(m_Connection);
                if (wil != null)
                {
                    string licensingmodel = wil.LicensingModel;
                    if (wil.LicenseLater == true)
                    {
                        // The title depends on whether the product is already activated, so
                        // deferring reads either "change later" or "activate later".
                        bool bIsActivated = VProUtils.IsProductActivated(m_Connection);
                        if (bIsActivated)
                        {
                            m_lblHeader.Text = StringTable.GetString("LIC_TITLE_CHANGE_LATER");
                        }
                        else
                        {
                            m_lblHeader.Text = StringTable.GetString("LIC_TITLE_ACTIVATE_LATER");
                        }

                        // Expired takes precedence over the activated check. Otherwise the
                        // reminder is formatted with the product name and the day-count string
                        // exactly as the parent supplies it, for example "12".
                        string days = wil.ExpirationDays;
                        if(wil.Expired)
                        {
                            m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_EXPIRED_REMINDER", sFullProdName);
                        }
                        else if (bIsActivated)
                        {
                            m_lblInstructions.Text = StringTable.GetString("LIC_PRODUCT_ACTIVATION_CHANGE_LATER");
                        }
                        else
                        {
                            m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_ACTIVATION_REMINDER", sFullProdName, days);
                        }

                        EnableButtonBack = true;
                        WizParent.UpdatePageButtons();
                    }
                    else
                    {
                        // The consumer licensing model gets "activated" wording, and every other
                        // model gets "licensed" wording.
                        if (licensingmodel == VProConsts.LICENSING_MODEL_CONSUMER)
                        {
                            m_lblHeader.Text = StringTable.GetString("LIC_TITLE_SUCCESSFULLY_ACTIVATED");
                            m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_ACTIVATION_THANK_YOU", sFullProdName);
                        }
                        else
                        {
                            m_lblHeader.Text = StringTable.GetString("LIC_TITLE_SUCCESSFULLY_LICENSED");
                            m_lblInstructions.Text = StringTable.Format("LIC_PRODUCT_LICENSED_THANK_YOU", sFullProdName);
                        }

                        // Going back is blocked once a license has been installed, while the
                        // deferred path leaves Back enabled.
                        EnableButtonBack = false;
                        WizParent.UpdatePageButtons();
                    }
                }
            }
            catch { }

            // Runs even after a swallowed exception, so the labels can appear with their default
            // texts.
            ShowText(true);
        }

		public override bool Finish()
		{
			return true;
		}

        #region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            this.m_lblHeader = new System.Windows.Forms.Label();
            this.m_lblInstructions = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHeader.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.m_lblHeader.Location = new System.Drawing.Point(3, 0);
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new System.Drawing.Size(432, 48);
            this.m_lblHeader.TabIndex = 31;
            this.m_lblHeader.Text = "Completed product activation";

            // 
            // m_lblInstructions
            // 
            this.m_lblInstructions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblInstructions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_lblInstructions.Location = new System.Drawing.Point(7, 48);
            this.m_lblInstructions.Name = "m_lblInstructions";
            this.m_lblInstructions.Size = new System.Drawing.Size(428, 154);
            this.m_lblInstructions.TabIndex = 40;
            this.m_lblInstructions.Text = "Product activation completed with a valid license.";
            this.m_lblInstructions.UseMnemonic = false;
            // 
            // WizPageLicenseFinish
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblInstructions);
            this.Controls.Add(this.m_lblHeader);
            this.Name = "WizPageLicenseFinish";
            this.ShowButtonCancel = false;
            this.ShowButtonFinish = true;
            this.ShowButtonNext = false;

            this.ShowHeader = false;
            this.Size = new System.Drawing.Size(440, 266);
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Sets the default success texts that remain if Activate does not replace them.
		/// </summary>
		void LoadStrings()
		{
            m_lblHeader.Text = StringTable.GetString("LABEL_LICENCE_PRODUCT_ACTIVATED");
            m_lblInstructions.Text = StringTable.GetString("LABEL_LICENCE_PRODUCT_SUCCESSFUL");
            
		}

	}
}
