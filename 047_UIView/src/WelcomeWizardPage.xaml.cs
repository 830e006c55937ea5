/*
 * Welcome-page view model whose title and four message lines are each chosen by a switch on the
 * inherited OperationMode. Both RAM disk operations share the same strings, and modes a switch
 * does not name fall back to a generic unknown text or to an empty string. Four flag properties
 * each test OperationMode against distinct values, so at most one of them is true at a time.
 * Validate runs the base validation first. In LOR setup mode, when WinRE is both supported and
 * available, it then creates a default recovery environment, loads its settings and turns off ISO
 * creation.
 */
using SreAPI.Helper;
using UI.WpfResources;

namespace UI.View
{
    /// <summary>
    /// A wizard page to describe Welcome and purpose of the wizard.
    /// </summary>
    public class WelcomeWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Construction
        /// <summary>
        /// The page type WELCOME and the welcome caption ID are fixed here; the first and third
        /// base arguments are empty strings.
        /// </summary>
        public WelcomeWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(string.Empty, Strings.ID_WELCOME, string.Empty, sreSupportedOperations, SrdWizardPageType.WELCOME)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Any mode outside the five listed cases gets MSG_UNKNOWN rather than an empty title.
        /// </summary>
        public override string Title
        {
            get
            {
                switch (OperationMode)
                {
                    case SreSupportedOperations.SSRMS_LAUNCH_ADM_UI:
                        return Strings.ID_WELCOME_TITLE_SSRMS;

                    case SreSupportedOperations.SRD_RAMDISK_2008R2:
                    case SreSupportedOperations.SRD_RAMDISK_VISTA:
                        return Strings.ID_WELCOME_TITLE_SRD_CREATE;

                    case SreSupportedOperations.SRD_CUSTOMIZE:
                        return Strings.ID_WELCOME_TITLE_SRD_CUSTOMIZE;

                    case SreSupportedOperations.SETUPLOR:
                        return Strings.ID_WELCOME_TITLE_SRD_SETUPLOR;

                    default:
                        return Strings.MSG_UNKNOWN;
                }
            }
        }

        public string WelcomeMessage1
        {
            get
            {
                string msg = string.Empty;

                switch (OperationMode)
                {
                    case SreSupportedOperations.SSRMS_LAUNCH_ADM_UI:
                        msg = Strings.MSG_WELCOME_CREATETITLE_FOR_SSRMSMODE;
                        break;

                    case SreSupportedOperations.SRD_RAMDISK_2008R2:
                    case SreSupportedOperations.SRD_RAMDISK_VISTA:
                        msg = Strings.MSG_WELCOME_CREATETITLE;
                        break;

                    case SreSupportedOperations.SRD_CUSTOMIZE:
                        msg = Strings.MSG_WELCOME_CUSTOMIZETITLE;
                        break;

                    case SreSupportedOperations.SETUPLOR:
                        msg = Strings.MSG_WELCOME_LORTITLE;
                        break;

                    // This returns straight away with MSG_UNKNOWN. The other message properties
                    // have no default case and return the empty string for unlisted modes.
                    default:
                        return Strings.MSG_UNKNOWN;
                }
                return msg;
            }
        }

        /// <summary>
        /// SSRMS mode and both create modes resolve to the same MSG_WELCOME_CREATESRD1 text.
        /// </summary>
        public string WelcomeMessage2
        {
            get
            {
                string msg = string.Empty;

                switch (OperationMode)
                {
                    case SreSupportedOperations.SSRMS_LAUNCH_ADM_UI:
                        msg = Strings.MSG_WELCOME_CREATESRD1;
                        break;

                    case SreSupportedOperations.SRD_RAMDISK_2008R2:
                    case SreSupportedOperations.SRD_RAMDISK_VISTA:
                        msg = Strings.MSG_WELCOME_CREATESRD1;
                        break;

                    case SreSupportedOperations.SRD_CUSTOMIZE:
                        msg = Strings.MSG_WELCOME_CUSTOMIZESRD1;
                        break;

                    case SreSupportedOperations.SETUPLOR:
                        msg = Strings.MSG_WELCOME_SETUPLOR1;
                        break;
                }

                return msg;
            }
        }

        /// <summary>
        /// SRD_CUSTOMIZE has no case here, so in customize mode this line is an empty string.
        /// </summary>
        public string WelcomeMessage3
        {
            get
            {
                string msg = string.Empty;

                switch (OperationMode)
                {
                    case SreSupportedOperations.SSRMS_LAUNCH_ADM_UI:
                        msg = Strings.MSG_WELCOME_CREATESRD2;
                        break;

                    case SreSupportedOperations.SRD_RAMDISK_2008R2:
                    case SreSupportedOperations.SRD_RAMDISK_VISTA:
                        msg = Strings.MSG_WELCOME_CREATESRD2;
                        break;

                    case SreSupportedOperations.SETUPLOR:
                        // The current machine's platform name is filled into the LOR message with
                        // string.Format at read time. The text therefore follows whatever
                        // RecoveryEnvironment reports when the binding reads it.
                        msg = string.Format(Strings.MSG_WELCOME_SETUPLOR2, RecoveryEnvironment.CurrentMachinePlatformName);
                        break;
                }

                return msg;
            }
        }

        /// <summary>
        /// SETUPLOR has no case here, so LOR setup shows no fourth line. SSRMS mode gets its own
        /// variant of the text.
        /// </summary>
        public string WelcomeMessage4
        {
            get
            {
                string msg = string.Empty;

                switch (OperationMode)
                {
                    case SreSupportedOperations.SSRMS_LAUNCH_ADM_UI:
                        msg = Strings.MSG_WELCOME6_FOR_SSRMSMODE;
                        break;

                    case SreSupportedOperations.SRD_RAMDISK_2008R2:
                    case SreSupportedOperations.SRD_RAMDISK_VISTA:
                    case SreSupportedOperations.SRD_CUSTOMIZE:
                        msg = Strings.MSG_WELCOME6;
                        break;
                }

                return msg;
            }
        }

        /// <summary>
        /// The four mode flags below compare OperationMode against disjoint values. For any mode
        /// that none of them names, all four are false.
        /// </summary>
        public bool IsSSRMSMode
        {
            get
            {
                if (OperationMode == SreSupportedOperations.SSRMS_LAUNCH_ADM_UI)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsCreateSRD
        {
            get { return (OperationMode == SreSupportedOperations.SRD_RAMDISK_2008R2 || SreSupportedOperations.SRD_RAMDISK_VISTA == OperationMode); }
        }

        public bool IsCustomizeSRD
        {
            get { return (SreSupportedOperations.SRD_CUSTOMIZE == OperationMode); }
        }

        public bool IsSetupLOR
        {
            get { return (SreSupportedOperations.SETUPLOR == OperationMode); }
        }
        #endregion

        #region Public methods / Overrides

        /// <summary>
        /// The base validation always runs before the LOR-specific recovery environment work.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
       
            // The && operators short-circuit, so IsWinREAvailable is read only when
            // IsWinRESupported is true. The install happens only in LOR setup mode.
            if (IsSetupLOR && RecoveryEnvironment.IsWinRESupported && RecoveryEnvironment.IsWinREAvailable)
            {
                // Install WinRE 
                RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.Default, string.Empty);
                // Load WinRE settings
                CurrentRecoveryEnvironmentSettings.Initialize();
                // This is assigned after Initialize, so whatever ISO setting Initialize loaded is
                // overwritten with false.
                CurrentRecoveryEnvironmentSettings.IsCreateISO = false;
            }
        }
        #endregion
    }
}
