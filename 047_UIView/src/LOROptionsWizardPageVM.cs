using SreAPI.Helper;
using UI.Framework;
using UI.WpfResources;

namespace UI.View
{
    public class LOROptionsWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Private variables
        private bool _isLORSetup;
        private int _bootMenuTimeOut;
        #endregion  //private variables

        #region Constructor
        public LOROptionsWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(Strings.ID_LOR_TITLE, Strings.ID_LOR, string.Empty, sreSupportedOperations, SrdWizardPageType.LOR)
        {
            BootMenuLabel = Strings.ID_LOR;
            // Default timeout is 10 seconds, and the label defaults to the page's own title
            // string.
            BootMenuTimeOut = 10; // default to 10  secs...
        }

        #endregion //Constructor

        #region Public Properties
        public override string Description
        {
            get
            {
                if (IsLOROptionOptional)
                    return Strings.ID_LOR_DESC;
                else
                    return Strings.ID_LOR_BOOTMENU_DESC;
            }
        }
        /// <summary>
        /// Tell the UI whether whether LOR is supported...
        /// </summary>
        public bool IsLorSupported
        {
            get
            {
                // Both must hold; LorNotSupportedReason gives the text for whichever fails.
                return (RecoveryEnvironment.IsLorSupported && RecoveryEnvironment.IsLorAllowed);
            }
        }

        /// <summary>
        /// Tell the reason why lor is notsupported on this recovery drive... 
        /// This is purely for the UI, will return an empty string if lor is supported/allowed...
        /// </summary>
        public string LorNotSupportedReason
        {
            get
            {
                // When both fail, the "not supported" reason takes precedence.
                if (!RecoveryEnvironment.IsLorSupported)
                    return Strings.ERR_LOR_NOT_ALLOWED_INSIDE_VHD;
                else if (!RecoveryEnvironment.IsLorAllowed)
                    return Strings.ERR_SSRBASIC_LOR_NOT_SUPPORTED;
                else
                    return string.Empty;
            }
        }
        /// <summary>
        /// Is LOR the intent of this operation? This determines whether extensions are installed or not...
        /// </summary>
        public bool IsLORSetup
        {
            get { return _isLORSetup; }
            set
            {
                // The LOR feature's selection is changed only when the value actually changes,
                // keeping the two in step.
                if (SetProperty(ref _isLORSetup, value, () => IsLORSetup))
                {
                    // Sync the Status of the Feature object associated with LOR
                    SrdFeature.SETUP_LOR_MINIUMUN.IsSelected = value;
                }
            }
        }

        public string BootMenuLabel { get; set; }
        public int BootMenuTimeOut
        {
            get { return _bootMenuTimeOut; }
            set { SetProperty(ref _bootMenuTimeOut, value, () => BootMenuTimeOut); }
        }
        public override SreSupportedOperations OperationMode
        {
            get
            {
                return base.OperationMode;
            }
            set
            {
                // Any mode change overwrites a choice the user made: Configure_LOR_Only forces LOR
                // on, every other mode turns it off. This runs before the base mode is set.
                if (value == SreSupportedOperations.Configure_LOR_Only)
                    IsLORSetup = true; // By default, when setting up order, LOR always MUST be setup...
                else
                    IsLORSetup = false;
                base.OperationMode = value;
            }
        }
        /// <summary>
        /// False only in Configure_LOR_Only, where LOR setup is mandatory.
        /// </summary>
        public bool IsLOROptionOptional
        {
            get
            {
                //  When setting up LOR is the intent, should NOT be allowed to create a LOR WinRE
                //  When LOR is not the sole purpose, the option is optional...
                return ((OperationMode == SreSupportedOperations.Configure_LOR_Only) == false);
            }
        }
        #endregion //Public Properties

        #region Public Methods
        public override void Validate()
        {
            base.Validate();
            // Copies the values unchanged; the timeout is not range-checked here.
            CurrentRecoveryEnvironmentSettings.IsSetupLOR = _isLORSetup;
            CurrentRecoveryEnvironmentSettings.BootMenuLabel = BootMenuLabel;
            CurrentRecoveryEnvironmentSettings.BootMenuTimeout = BootMenuTimeOut;
        }
        public override PageSummary PageSummary
        {
            get
            {
                if (CurrentPageSummary == null)
                {
                    CurrentPageSummary = new PageSummary(new SummaryItem(Strings.ID_SUMMARY_HDR_LOR));
                }
                SummaryItem summary = CurrentPageSummary.SummaryItems[0];
                // Reads the settings written by Validate, not the page's live properties, so it
                // shows the values from the last Validate. 'X' or ' ' fills the enable mark.
                if (CurrentRecoveryEnvironmentSettings.IsSetupLOR)
                {
                    summary.SummaryDetails = new string[]
                    {
                        string.Format(Strings.ID_SUMMARY_DTL_LOR_ENABLE, 'X'),
                        string.Format(Strings.ID_SUMMARY_DTL_LOR_LABEL, CurrentRecoveryEnvironmentSettings.BootMenuLabel),
                        string.Format(Strings.ID_SUMMARY_DTL_LOR_TIMEOUT, CurrentRecoveryEnvironmentSettings.BootMenuTimeout)
                    };
                }
                else
                {
                    summary.SummaryDetails = new string[]
                    {
                        string.Format(Strings.ID_SUMMARY_DTL_LOR_ENABLE, ' '),
                    };
                }
                return CurrentPageSummary;

            }
        }
        #endregion //Public Methods
    }
}
