/*
 * Lets the user choose how a recovery drive gets its license: reuse the product's own license,
 * copy a chosen license file, or ask for a license at boot time. The constructor picks one of
 * three OptionVM choices as the default. The browse command fills LicenseFilePath through a file
 * dialog. Validate acts on whichever option is selected and writes the resulting LicenseKey into
 * CurrentRecoveryEnvironmentSettings. PageSummary reports the chosen option for the wizard's
 * summary page.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Framework.Types;
using Microsoft.Win32;
using SreAPI.Helper;
using UI.Common;
using UI.Framework;
using UI.ViewModel;
using UI.WpfResources;


namespace UI.View
{
    /// <summary>
    /// Enable licensing inside SRD 
    /// </summary>
    public class LicenseWizardPageVM : SRDWizardPageViewModelBase
    {
        private RelayCommand _browseLicenseFileCommand;
        private string _licenseFilePath;
        public LicenseWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(Strings.ID_LICENSING_TITLE, Strings.ID_LICENSING, Strings.ID_LICENSING_DESC, sreSupportedOperations, SrdWizardPageType.LICENSE)
        {
            IsLicensed = Product.IsLicensed;
            // Exactly one option starts selected. In Full_SSRM mode only PromptForLicense is
            // selected. Otherwise LocalLicense is selected when the product is licensed, and
            // CustomLicense when it is not.
            LocalLicense = new OptionVM(Strings.TXT_USE_LOCAL_LICENSE_FILE, !IsSSRMSMode && IsLicensed);
            CustomLicense = new OptionVM(Strings.TXT_USE_CUSTOM_LICENSE_FILE, !IsSSRMSMode && !IsLicensed);
            PromptForLicense = new OptionVM(Strings.TXT_PROMPT_FOR_LICENSE_FILE, IsSSRMSMode);
        }

        public bool IsSSRMSMode
        {
            get
            {
                return (SreSupportedOperations.Full_SSRM == OperationMode);
            }
        }

        public OptionVM LocalLicense { get; private set; }
        public OptionVM CustomLicense { get; private set; }
        public OptionVM PromptForLicense { get; private set; }
        public bool IsLicensed { get; private set; }

        public string LicenseFilePath
        {
            get
            {
                return _licenseFilePath;
            }
            set
            {
                // When both the field and the new value are null, both become empty strings, so
                // the comparison below has a non-null value to call Equals on.
                if ((_licenseFilePath == null) && (value == null))
                {
                    _licenseFilePath = "";
                    value = "";
                }
                // A value that differs only by letter case under the current culture counts as no
                // change; for example "C:\lic\a.slf" after "c:\LIC\A.SLF" is ignored. A real
                // change raises the notification and resets the page status to Success with empty
                // texts.
                if (!value.Equals(_licenseFilePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    SetProperty(ref _licenseFilePath, value, () => LicenseFilePath);
                    ShowPageStatus(string.Empty, string.Empty, global::Framework.Types.State.Success);
                }
            }
        }

        public override void InitializePage()
        {
            base.InitializePage();
            // refresh the current state of license
            IsLicensed = Product.IsLicensed;
            // IsLicensed has a private auto setter that raises no change notification, so the
            // refreshed value is announced here. The default option chosen in the constructor is
            // not recomputed.
            UpdateProperty(() => IsLicensed);
        }

        public override void Validate()
        {
            base.Validate();

            // The checks run in order: empty path, missing file, failed verification, failed copy.
            // Each failure shows an error and returns before LicenseKey or PageState is set.
            if (CustomLicense.IsSelected)// selected the custom license.
            {
                if (string.IsNullOrEmpty(LicenseFilePath))
                {
                    ShowPageStatus(Strings.ERR_INVALID_LICENSE_TITLE, Strings.ERR_INVALID_LICENSE, global::Framework.Types.State.Error);
                    return;
                }
                if (!string.IsNullOrEmpty(LicenseFilePath) && !System.IO.File.Exists(LicenseFilePath))
                {
                    ShowPageStatus(Strings.ERR_INVALID_LICENSE_TITLE, Strings.ERR_DESC_INVALIDSELECTION, global::Framework.Types.State.Error);
                    return;
                }

                // Verify whether the entered license is valid...
                if (!Product.VerifySubscriptionLicense(LicenseFilePath))
                {
                    // Only the file name is shown, taken as the text after the last backslash.
                    // "C:\lic\a.slf" gives "a.slf", and a path with no backslash gives LastIndexOf
                    // -1, so the whole string is kept.
                    string formattedString = string.Format(Strings.ERROR_INVALID_LICENSE_FILE, LicenseFilePath.Substring(LicenseFilePath.LastIndexOf('\\') + 1));
                    ShowPageStatus(Strings.LIC_FILE_PRODUCT_ACTIVATION_GENERIC_DESC, formattedString, global::Framework.Types.State.Error);
                    return;
                }
                // License is valid, copy the license file to its destination overwriting if already exists.
                try
                {
                    // Overwrite is true, so a file copied on an earlier pass is replaced. Any
                    // exception from the copy becomes the generic error.
                    System.IO.File.Copy(LicenseFilePath, Strings.ID_SLF_FILE_DESTINATION, true);
                }
                catch
                {
                    ShowPageStatus(Strings.ERROR_UNKNOWN_ERROR_CAPTION, Strings.ERROR_UNKNOWN_ERROR_CAPTION, global::Framework.Types.State.Error);
                    return;
                }
                // For a custom file, LicenseKey holds the destination path of the copy rather than
                // the user's original path.
                CurrentRecoveryEnvironmentSettings.LicenseKey = Strings.ID_SLF_FILE_DESTINATION;
            }
            else if (LocalLicense.IsSelected)// use recovery drive license
            {
                CurrentRecoveryEnvironmentSettings.LicenseKey = Product.CurrentComputerSSRLicense;
            }
            else// else prompt for license at boot time...
            {
                // An empty LicenseKey stands for prompting at boot time; this branch also runs
                // when neither of the other two options is selected.
                CurrentRecoveryEnvironmentSettings.LicenseKey = string.Empty;
            }
            PageState = global::Framework.Types.State.Success; // License is valid
        }

        public ICommand BrowseLicenseFileCommand
        {
            get
            {
                if (_browseLicenseFileCommand == null)
                {
                    // The command is created once on first access and then cached; it can always
                    // execute.
                    _browseLicenseFileCommand = new RelayCommand(
                        _ =>
                        {
                            BrowseLicenseFileDestination();
                        },
                        _ => { return true; });
                }
                return (_browseLicenseFileCommand);
            }
        }

        private void BrowseLicenseFileDestination()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Strings.ID_SLF_FILTER;
            dlg.Title = Strings.ID_CREATE_SRD_TITLE;
            // Directory.Exists is false for a path to a file, so after a file has been chosen the
            // dialog opens in the user's Personal folder instead.
            if (!string.IsNullOrEmpty(LicenseFilePath) && System.IO.Directory.Exists(LicenseFilePath))
            {
                dlg.InitialDirectory = LicenseFilePath.Trim();
            }
            else
            {
                dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            bool? result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; only an explicit true, meaning the user
            // confirmed a file, applies the selection.
            if ((result.HasValue) && (true == result.Value))
            {
                BrowseCallback(dlg.FileName);
            }
        }

        private void BrowseCallback(string selectedFileName)
        {
            if (!string.IsNullOrEmpty(selectedFileName))
            {
                LicenseFilePath = selectedFileName;
            }
        }
        public override PageSummary PageSummary
        {
            get
            {
                if (CurrentPageSummary == null)
                {
                    CurrentPageSummary = new PageSummary(new SummaryItem(Strings.ID_SUMMARY_HDR_LICENSING));
                }
                SummaryItem summary = CurrentPageSummary.SummaryItems[0];
                // If no option is selected, the details from an earlier call are left unchanged.
                if (LocalLicense.IsSelected)
                {
                    summary.SummaryDetails = new string[] { Strings.ID_SUMMARY_DTL_LICENSING_FILE_LOCAL };
                }
                else if (CustomLicense.IsSelected)
                {
                    summary.SummaryDetails = new string[] { Strings.ID_SUMMARY_DTL_LICENSING_FILE_MANUAL, string.Format(Strings.ID_SUMMARY_DTL_LICENSING_FILE, LicenseFilePath) };
                }
                else if (PromptForLicense.IsSelected)
                {
                    summary.SummaryDetails = new string[] { Strings.ID_SUMMARY_DTL_LICENSING_FILE_PROMPT };
                }
                return CurrentPageSummary;

            }
        }
    }
}
