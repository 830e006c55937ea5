/*
 * Shows the About dialog for the granular restore program on top of a shared AboutBox base. On
 * Load it sets the icon, writes a license status string into the shared ProductInfo, and makes the
 * support button open a help dialog instead of the base handler. LocalizeText hides most of the
 * base buttons and shows Live Update only when it is reported installed. It also fills the list
 * view with a single product row whose Tag carries a ModuleInfo built from ProductInfo, and
 * license facts come from two native functions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using UI.Forms;
using VPro.GaldaLia;
using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;

namespace MIBELIX.GranularRestore
{
    public class AboutDlg : AboutBox
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Native export giving the remaining license days; zero or below is treated as expired in
        /// the trial branch.
        /// </summary>
        [DllImport("SubLicSLIC.dll")]
        public static extern int RemainedLicenseDays();

        /// <summary>
        /// Native export giving a license type code; only the value 1 is acted on, as a license
        /// that counts down days.
        /// </summary>
        [DllImport("SubLicSLIC.dll")]
        public static extern int LicenseType();

        public AboutDlg()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The checks run in order and later assignments overwrite earlier ones. A licensed product
        /// gets the activated string and returns early. Otherwise the switch may replace the None
        /// or Licensed text, and values without a case keep it.
        /// </summary>
        private void PopulateProductInfo()
        {
            MIBELIX.MIBELIXObjects.ProductInfo productInfo = GlobalSettings.Instance.ProductInfo;
            if (LicenseController.GetBESRLicense() == BESRLicense.BESRLicenseNone)
            {
                productInfo.License = Properties.Resources.None;
            }
            if (LicenseController.GetBESRLicense() == BESRLicense.BESRLicensePermanent)
            {
                productInfo.License = Properties.Resources.Licensed;
            }
            if (LicenseController.IsBESRLicensed())
            {
                productInfo.License = GetActivatedLicenseString(LicenseController.GetBESRLicenseSerialNumber());
                return;
            }

            switch (LicenseController.GetBESRLicense())
            {
                case BESRLicense.BESRLicenseNotActivated:
                    productInfo.License = Properties.Resources.NotActivated;
                    break;
                case BESRLicense.BESRLicenseTrial:
                    int remainedLicenseDays = RemainedLicenseDays();

                    string strDays = remainedLicenseDays.ToString();

                    int nLicenseDays = remainedLicenseDays;

                    // Zero or negative remaining days means the trial has run out.
                    if (remainedLicenseDays <= 0)
                    {
                        productInfo.License = Properties.Resources.LicenseExpired;
                    }
                    else
                    {
                        // The trial length is fixed at 60 days, so with 45 days remaining
                        // nPassedDays is 15 and the text reads the day prefix, 15, the "of" text,
                        // then 60.
                        nLicenseDays = 60;

                        int nPassedDays = nLicenseDays - remainedLicenseDays;

                        string strPassedDays = Properties.Resources.Trial_Version_Day + nPassedDays.ToString() + Properties.Resources.Of + nLicenseDays.ToString();

                        productInfo.License = strPassedDays;
                    }
                    break;
                case BESRLicense.BESRLicenseTrialOver:
                    productInfo.License = Properties.Resources.LicenseExpired;
                    break;
            }
        }
        public override void LocalizeText()
        {
            base.LocalizeText();
            Text = Properties.Resources.AboutBoxTitle;
            MIBELIX.MIBELIXObjects.ProductInfo productInfo = GlobalSettings.Instance.ProductInfo;
            // The installed check can throw, in which case the button is simply hidden.
            try
            {
                this.AboutBoxLiveUpdateButton.Visible = LiveUpdate.IsLiveUpdateInstalled;
            }
            catch
            {
                this.AboutBoxLiveUpdateButton.Visible = false;
            }
            // The license agreement button is hidden below, so the support and Live Update buttons
            // are placed in its slot.
            this.AboutBoxSupportButton.Location = this.AboutBoxLicAgreementButton.Location;
            this.AboutBoxLiveUpdateButton.Click += new EventHandler(OnLiveUpdateButtonClick);

            this.AboutBoxLicAgreementButton.Visible = false;
            this.AboutBoxPurchaseButton.Visible = false;
            this.AboutBoxCopyInfoButton.Visible = false;
            this.AboutBoxSupportButton.Text = Properties.Resources.PROGRAM_HELP_SUPPORT;
            this.AboutBoxSupportButton.Visible = false;
            this.AboutBoxLiveUpdateButton.Location = this.AboutBoxLicAgreementButton.Location;

            this.AboutBoxListView.SmallImageList = null;

            this.AboutBoxListView.Columns.Clear();
            // Two columns: the name at 450 pixels and the version at 100 pixels.
            this.AboutBoxListView.Columns.Add(Properties.Resources.COL_NAME, 450);
            this.AboutBoxListView.Columns.Add(Properties.Resources.COL_FEATURE_VERSION, 100);
            this.AboutBoxListView.Items.Clear();

            ListViewItem item = new ListViewItem(MIBELIX.UIControl.GlobalSettings.Instance.ProductInfo.Name);
            item.SubItems.Add(MIBELIX.UIControl.GlobalSettings.Instance.ProductInfo.Version);
            // The Tag holds the module details, including whatever License text ProductInfo has at
            // this moment.
            item.Tag = new ModuleInfo(null, productInfo.Description, productInfo.Version, string.Empty,
                productInfo.Description, productInfo.Company, productInfo.InstallationDate, productInfo.InstallPath, productInfo.License, true);
            this.AboutBoxListView.Items.Add(item);

            this.ProductIcon = Properties.Resources.ProductIcon48;
            this.ProductNameText = MIBELIX.UIControl.GlobalSettings.Instance.ProductInfo.Description;
            this.ProductNameImage = Properties.Resources.AboutLogo;

            this.CopyrightString = Properties.Resources.CopyRightMessage;
            this.SupportURL = Properties.Resources.TechSupportUrl;

            this.ProductIcon = Properties.Resources.ProductIcon48;


        }
        private void HighContrast()
        {
            // Only in Windows high contrast mode is the background forced to black.
            if (SystemInformation.HighContrast)
            {
                this.BackColor = Color.Black;
            }
        }
        /// <summary>
        /// Returns the plain Activated text unless the license type is 1. In that case it returns
        /// the days-remaining prefix followed by the count, for example the prefix then 30.
        /// </summary>
        private string GetActivatedLicenseString(string licenseSerialNumber)
        {
            int otype = LicenseType();
            int day = 0;
            string days;
            string result = Properties.Resources.Activated;

            if (otype == 1)
            {
                day = RemainedLicenseDays();
                days = day.ToString();

                result = Properties.Resources.Days_Remaining + days;

            }
            return result;
        }
        private void OnAboutDlgLoad(object sender, EventArgs e)
        {
            try
            {
                this.Icon = Properties.Resources.App;
                PopulateProductInfo();
                // Detaches the base support handler so a click opens the help dialog rather than
                // the default support action.
                AboutBoxSupportButton.Click -= OnClickSupportButton;
                AboutBoxSupportButton.Click += OnHelpClick;

            }
            catch (Exception ex)
            {
                // Any failure while loading is reported in an error box and the dialog still
                // opens.
                ErrBox.Show(ex);
            }
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the help dialog modally, owned by this dialog and using its icon.
                Form formHelp = new DlgUserAssistance();
                formHelp.Icon = this.Icon;
                formHelp.ShowDialog(this);
            }
            catch (Exception ex)
            {
                MIBELIX.UIControl.ErrBox.Show(ex);
            }
        }

        private void OnLiveUpdateButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A false result from the launch means the updater started but failed. An
                // exception is treated as the updater not being found.
                if (!LiveUpdate.LaunchLiveUpdateApplication() == true)
                {
                    ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Properties.Resources.LiveUpdateFailed);
                }
            }
            catch (System.Exception)
            {
                ErrBox.Show(GlobalSettings.Instance.ProductInfo.Name, Properties.Resources.LiveUpdateNotFound);
            }
        }
        
        /// <summary>
        /// Disposes designer components before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup applies the form's resources, sets the caption key and hooks
        /// OnAboutDlgLoad to the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MIBELIX.GranularRestore.AboutDlg));
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.Caption = @"CAPTION_ABOUTBOX";
            resources.ApplyResources(this, "$this");
            this.Name = "AboutDlg";
            this.Load += new System.EventHandler(this.OnAboutDlgLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
