/*
 * View model for the wizard page where the user chooses between a typical recovery disk built from
 * the local Windows Recovery Environment and an advanced one built with the ADK. The two OptionVM
 * instances act as a mutually exclusive pair: their PropertyChanged events route through
 * RaiseSelectionchangedEvents. That method unselects the other option, sets the global SrdFeature
 * flags and raises a selection-changed event for other pages. InitializePage forces the advanced
 * option when WinRE cannot be used and replays the current selection. Validate then checks the
 * choice, creates and initializes the recovery environment settings for that source, and may ask
 * the user to confirm an older image version.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using Framework.Types;
using UI.Common;
using UI.Framework;
using UI.WpfResources;
using UI.ViewModel;
using SreAPI.Helper;
using SelectionMode = Framework.Types.SelectionMode;

namespace UI.View
{
    public class RecoveryDiskCreationModeWizardPageVM : SRDWizardPageViewModelBase, ISupportEvent
    {
        #region Private_variables
        /// <summary>
        /// Inserted into the lower-version warning shown for the typical mode as the newer OS the
        /// user could use instead.
        /// </summary>
        private const string Const_LatestOS = "Windows 11";
        /// <summary>
        /// Inserted into the lower-version warning shown for the advanced mode as the newer ADK the
        /// user could use instead.
        /// </summary>
        private const string Const_LatestADK = "Windows ADK for Windows 11";
        private ReadOnlyCollection<OptionVM> _environmentOptions;
        #endregion

        #region Constructor
        /// <summary>
        /// The typical option is built with a true second argument and the advanced one without it.
        /// The constructor then subscribes to both options, so selection changes are handled from
        /// the start.
        /// </summary>
        public RecoveryDiskCreationModeWizardPageVM(SreSupportedOperations sreSupportedOperations) : base(Strings.ID_ENVIRONMENTOPTIONS, Strings.ID_ENVIRONMENTOPTIONS, Strings.ID_TITLE_ENVIRONMENTOPTIONS, sreSupportedOperations, SrdWizardPageType.CREATION_OPTION)
        {
            this.TypicalSRDCreationOption = new OptionVM(Strings.ID_TYPICAL_OPTION, true);
            this.AdvancedSRDCreationOption = new OptionVM(Strings.ID_ADVANCED_OPTION);

            AddToEventNotifications();
        }
        #endregion

        #region Properties
        public CustomSRDWizardPageVM CustomSRDWizardPageContent { get; set; }

        /// <summary>
        /// The typical mode's language text, filled with the language name that RecoveryEnvironment
        /// reports.
        /// </summary>
        public string CultureName
        {
            get
            {
                return string.Format(Strings.MSG_TYPICAL_LANGUAGE, RecoveryEnvironment.LanguageName);
            }
        }

        /// <summary>
        /// Adds the WinRE and ISO media times and formats the total in minutes. For example, 10 and
        /// 5 minutes give 15.
        /// </summary>
        public string EstimatedTypicalTimeRequired
        {
            get
            {
                return string.Format(Strings.TXT_TYPICAL_SRD_APPROX_TIME, (SrdFeature.WINRE_MINIMUM.RequiredTime + SrdFeature.ISO_MEDIA.RequiredTime).TotalMinutes);
            }
        }
        /// <summary>
        /// Base ADK plus ISO time is the first format argument, and the per-language time is passed
        /// separately so the text can describe the extra cost of each added language.
        /// </summary>
        public string EstimatedADKTimeRequired
        {
            get
            {
                return string.Format(Strings.TXT_ADVANCED_SRD_APPROX_TIME, (SrdFeature.ADK_MINIMUM.RequiredTime + SrdFeature.ISO_MEDIA.RequiredTime).TotalMinutes, SrdFeature.LANGUAGE.RequiredTimePerLanguage.TotalMinutes);
            }
        }

        public bool IsWinRESupported
        {
            get
            {
                // Exporting WinRE from media OS never allows the typical mode, whatever the local
                // WinRE state.
                if (OperationMode==SreSupportedOperations.ExportWinREFromMediaOS)
                {
                    return false;
                }

                // WinRE must be available, supported and not corrupt all at once.
                if (RecoveryEnvironment.IsWinREAvailable && RecoveryEnvironment.IsWinRESupported && !RecoveryEnvironment.IsWinRECurrupt)
                {
                    return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Checks run in priority order: operation mode first, then corruption, then disabled.
        /// Anything else falls through to the generic not-supported message.
        /// </summary>
        public string WinRENotSupportedReason
        {
            get
            {
                if (OperationMode == SreSupportedOperations.ExportWinREFromMediaOS)
                {
                    return Strings.MSG_WINRENOTSUPPORTED_MS;
                }

                if (RecoveryEnvironment.IsWinRECurrupt)
                {
                    return Strings.MSG_WINRECORRUPT;
                }
                else if(!RecoveryEnvironment.IsWinREAvailable)
                {
                    return Strings.MSG_WINREDISABLED;
                }

                return Strings.MSG_WINRENOTSUPPORTED;
            }
        }

        public bool IsWinREORADKSupported
        {
            get
            {
                // Only the two support flags are combined here; corruption and operation mode are
                // not checked.
                return RecoveryEnvironment.IsWinRESupported || RecoveryEnvironment.IsADKSupported;
            }
        }

        public OptionVM TypicalSRDCreationOption { get; private set; }
        public OptionVM AdvancedSRDCreationOption { get; private set; }
        public bool IsADKSupported
        {
            get { return RecoveryEnvironment.IsADKSupported; }
        }

        public bool IsADKInstalled
        {
            get { return RecoveryEnvironment.IsADKInstalled; }
        }

        public string SupportedOperatingSystemFamily
        {
            get
            {
                return string.Format(Strings.ID_TYPICAL_OS_SUPPORT, WinApiWrapper.GetClientServerOSName());
            }
        }

        public string TypicalPlatformMSG
        {
            get
            {
                return string.Format(Strings.ID_TYPICAL_PLATFORM_SUPPORT, RecoveryEnvironment.GetPlatformName(RecoveryEnvironment.CurrentMachinePlatform));
            }
        }

        public string WinADKAvailableMSG
        {
            get
            {
                // Compares only the first two characters of the installed ADK version with "10".
                // For example, "10.1" takes the WinPE message, while "8.1" is inserted into the
                // generic ADK-available message.
                if(0==String.Compare(RecoveryEnvironment.ADKInstalledVersion, 0, "10", 0, 2))
                {
                    return Strings.MSG_ADK_WITH_WINPE_AVAILABLE;
                }

                return String.Format(Strings.MSG_ADK_AVAILABLE, RecoveryEnvironment.ADKInstalledVersion);
            }
        }

        /// <summary>
        /// Both notes name the platform other than the current one: x86 maps to x64, and any other
        /// platform maps to x86.
        /// </summary>
        public string TypicalPlatformNotePart1
        {
            get
            {
                return String.Format(Strings.MSG_MODE_SELECTION_NOTE3, RecoveryEnvironment.GetPlatformName(RecoveryEnvironment.CurrentMachinePlatform==Platform.X86_BIT?Platform.X64_BIT:Platform.X86_BIT));
            }
        }

        public string TypicalPlatformNotePart2
        {
            get
            {
                return String.Format(Strings.MSG_MODE_SELECTION_NOTE4, RecoveryEnvironment.GetPlatformName(RecoveryEnvironment.CurrentMachinePlatform == Platform.X86_BIT ? Platform.X64_BIT : Platform.X86_BIT));
            }
        }
        #endregion

        #region Private_methods
        /// <summary>
        /// Fires for any property change on either option; the IsSelected checks in
        /// RaiseSelectionchangedEvents filter what matters.
        /// </summary>
        private void EnvironmentOptionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.RaiseSelectionchangedEvents(sender as OptionVM);
        }

        /// <summary>
        /// Nothing happens when an option becomes unselected. If unselecting the other option below
        /// raises PropertyChanged again, the re-entrant call matches neither branch.
        /// </summary>
        private void RaiseSelectionchangedEvents(OptionVM option)
        {
            if (null != option)
            {
                if (option == this.TypicalSRDCreationOption && option.IsSelected)
                {
                    // An earlier error is cleared only when switching to typical; selecting
                    // advanced leaves the page state unchanged.
                    if (base.PageState == State.ERROR)
                    {
                        this.PageState = State.IDLE;
                    }

                    this.GetEvent<RecoveryEnvironmentSelectionChangedEventHandler>().Raise(new RecoveryEnvironmentSelectionChangedEventArgs(SelectionMode.TYPICAL));
                    //setting this global setting, to indsicate the wizard that this is the selected mode and the required software to download
                    SrdFeature.WINRE_MINIMUM.IsSelected = true;
                    // Exactly one of the two global feature flags stays set, matching the chosen
                    // mode.
                    SrdFeature.ADK_MINIMUM.IsSelected = false;
                    this.AdvancedSRDCreationOption.IsSelected = false;
                }
                else if (option == this.AdvancedSRDCreationOption && option.IsSelected)
                {
                    // Mirrors the typical branch for the advanced mode.
                    this.GetEvent<RecoveryEnvironmentSelectionChangedEventHandler>().Raise(new RecoveryEnvironmentSelectionChangedEventArgs(SelectionMode.ADVANCED));
                    //setting this global setting, to indsicate the wizard that this is the selected mode and the required software to download
                    SrdFeature.ADK_MINIMUM.IsSelected = true;
                    SrdFeature.WINRE_MINIMUM.IsSelected = false;
                    this.TypicalSRDCreationOption.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Maps the major.minor part of a Windows version to a client/server name pair for the
        /// lower-version warnings. For example, 6.1.7601 becomes "6.1" and yields "7/2008 R2".
        /// Versions with no matching case yield an empty string.
        /// </summary>
        private string GetOperatingSystemNameFromVersion(Version version)
        {
            if (null == version)
            {
                throw new ArgumentNullException("version");
            }

            // ToString(2) keeps only major and minor, so build numbers do not affect the match.
            switch(version.ToString(2))
            {
                case "5.1":
                case "5.2":
                    return string.Format("{0}/{1}", "XP", "2003");
                case "6":
                case "6.0":
                    return string.Format("{0}/{1}", "Vista", "2008");
                case "6.1":
                    return string.Format("{0}/{1}", "7", "2008 R2");
                case "6.2":
                    return string.Format("{0}/{1}", "8", "2012");
                case "6.3":
                    return string.Format("{0}/{1}", "8.1", "2012 R2");
                case "10.0":
                    return string.Format("{0}/{1}", "10", "2016");
                case "10.0.22621":
                    return string.Format("{0}", "11");
                default:
                    return String.Empty;
            }
        }
        #endregion

        #region Public_methods
        /// <summary>
        /// The constructor already calls this; each further call adds another subscription, so
        /// calls should be balanced by RemoveFromEventNotifications.
        /// </summary>
        public void AddToEventNotifications()
        {
            this.TypicalSRDCreationOption.PropertyChanged += EnvironmentOptionPropertyChanged;
            this.AdvancedSRDCreationOption.PropertyChanged += EnvironmentOptionPropertyChanged;
        }

        public void RemoveFromEventNotifications()
        {
            this.TypicalSRDCreationOption.PropertyChanged -= EnvironmentOptionPropertyChanged;
            this.AdvancedSRDCreationOption.PropertyChanged -= EnvironmentOptionPropertyChanged;
        }

        /// <summary>
        /// Validate user input. If input is invalid, show the appropriate error message
        /// and mark the page as failed.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            // Order matters: a missing selection is reported first, then a missing ADK for
            // advanced mode. Only after both pass are the environment settings created.
            if (!this.TypicalSRDCreationOption.IsSelected && !this.AdvancedSRDCreationOption.IsSelected)
            {
                PelvetroAlertDialog.Show(SeverityLevel.Error, Strings.MSG_CREATION_OPTION_NOTSELECTED, String.Empty, String.Empty, Title);
                base.PageState = State.VALIDATION_FAILED;
                return;
            }

            if (this.AdvancedSRDCreationOption.IsSelected && !this.IsADKInstalled)
            {
                // Advanced mode cannot proceed without an installed ADK; the dialog carries
                // download instructions and a help key.
                PelvetroAlertDialog.Show(SeverityLevel.Error, Strings.MSG_ADK_REQUIRED, String.Empty, Strings.MSG_ADK_DOWN_INSTRUCTION, "ADK_DOWNLOAD_INSTRUCTION", String.Empty, String.Empty, String.Empty, null, Strings.ID_ADVANCED_SRD_MODE);
                base.PageState = State.VALIDATION_FAILED;
                return;
            }

            try
            {
                if (this.TypicalSRDCreationOption.IsSelected)
                {
                    // The selected option picks the recovery environment source; Initialize must
                    // follow, because WimVersion is read from the initialized settings.
                    RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.WINDOWSRECOVERYENVIRONMENT, "");

                }
                else if(this.AdvancedSRDCreationOption.IsSelected)
                {
                    RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.WINDOWSMEDIAUTILITY, "");
                }

                CurrentRecoveryEnvironmentSettings.Initialize();

                Version userSelectedVersion = CurrentRecoveryEnvironmentSettings.WimVersion;

                // With no WIM version, no confirmation is asked and the page goes straight to
                // IDLE.
                if (null!=userSelectedVersion)
                {
                    if(OperationMode == SreSupportedOperations.ExportWinREFromMediaOS)
                    {
                        string advancedModeInformation = string.Empty;

                        // In the export-from-media mode the user is always asked to confirm, with
                        // text chosen by ADK version: "8.0" and "8.1" have their own messages, and
                        // any other version gets the ADK 10 text.
                        if (RecoveryEnvironment.ADKInstalledVersion == "8.0")
                        {
                            advancedModeInformation = Strings.MSG_ADK_8_0_AVAILABLE;
                        }
                        else if (RecoveryEnvironment.ADKInstalledVersion == "8.1")
                        {
                            advancedModeInformation = Strings.MSG_ADK_8_1_AVAILABLE;
                        }
                        else
                        {
                            advancedModeInformation = Strings.MSG_ADK_10_AVAILABLE;
                        }

                        // Answering No, which is also the default button, fails validation so the
                        // wizard stays on this page.
                        if(PelvetroMessageBoxDialogResult.No == PelvetroMessageBox.Show(Strings.ID_ADVANCED_SRD_MODE, advancedModeInformation, Strings.QUES_CONTINUE, PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.Button2, PelvetroMessageBoxIcon.Information))
                        {
                            base.PageState = State.VALIDATION_FAILED;
                            return;
                        }
                    }
                    else if(Version.Parse(userSelectedVersion.ToString(2)) < Version.Parse("10.0"))
                    {
                        if (this.TypicalSRDCreationOption.IsSelected)
                        {
                            if (PelvetroMessageBoxDialogResult.No == PelvetroMessageBox.Show(Strings.ID_TYPICAL_SRD_MODE, string.Format(Strings.MSG_TYPICAL_SRD_LOWER_VERSION_WARNING, Const_LatestOS, GetOperatingSystemNameFromVersion(userSelectedVersion)), Strings.QUES_CONTINUE, PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.Button2, PelvetroMessageBoxIcon.Information))
                            {
                                base.PageState = State.VALIDATION_FAILED;
                                return;
                            }
                        }
                        else if (this.AdvancedSRDCreationOption.IsSelected && PelvetroMessageBoxDialogResult.No == PelvetroMessageBox.Show(Strings.ID_ADVANCED_SRD_MODE, string.Format(Strings.MSG_ADVANCED_SRD_LOWER_VERSION_WARNING, Const_LatestADK, GetOperatingSystemNameFromVersion(userSelectedVersion)), Strings.QUES_CONTINUE, PelvetroMessageBoxButtons.YesNo, PelvetroMessageBoxDefaultButton.Button2, PelvetroMessageBoxIcon.Information))
                        {
                            base.PageState = State.VALIDATION_FAILED;
                            return;
                        }
                    }
                }

                // Reached only when every check passed or the user confirmed every prompt.
                base.PageState = State.IDLE;
            }
            catch (COMException ce)
            {
                LogText.Write(new LogEntry(ce));
                PelvetroAlertDialog.Show(SeverityLevel.Fatal, Strings.ERROR_UNKNOWN_ERROR_CAPTION, ce.Message, String.Empty, Title);
                base.PageState = State.VALIDATION_FAILED;
            }
            catch (InvalidComObjectException icoe)
            {
                LogText.Write(new LogEntry(icoe));
                PelvetroAlertDialog.Show(SeverityLevel.Fatal, Strings.ERR_RECOVERYENVIRONMENT_INIT_FAILED, icoe.Message, String.Empty, Title);
                base.PageState = State.VALIDATION_FAILED;
            }
            catch (Exception e)
            {
                LogText.Write(new LogEntry(e));
                PelvetroAlertDialog.Show(SeverityLevel.Fatal, Strings.ERROR_UNKNOWN_ERROR_CAPTION, e.Message, String.Empty, Title);
                base.PageState = State.VALIDATION_FAILED;
            }
        }


        protected override void InfoCommandHandler(string helpID)
        {
            ChmContentNavigator.Instance.Navigate(helpID);
        }

        /// <summary>
        /// When WinRE is unusable, advanced is forced on; through the property handler this also
        /// unselects typical.
        /// </summary>
        public override void InitializePage()
        {
            base.InitializePage();

            if(!this.IsWinRESupported)
            {
                this.AdvancedSRDCreationOption.IsSelected = true;
            }
            
            // The selection is replayed explicitly so the global feature flags and listeners match
            // it even when no property change fired.
            if (this.TypicalSRDCreationOption.IsSelected)
            {
                RaiseSelectionchangedEvents(this.TypicalSRDCreationOption);
            }
            else if(this.AdvancedSRDCreationOption.IsSelected)
            {
                RaiseSelectionchangedEvents(this.AdvancedSRDCreationOption);
            }
        }
        #endregion

        #region Public_properties
        /// <summary>
        /// The summary object is created once, but its detail line is rewritten on every read.
        /// Anything other than a selected typical option is reported as advanced mode.
        /// </summary>
        public override PageSummary PageSummary
        {
            get
            {
                if (null == CurrentPageSummary)
                {
                    CurrentPageSummary = new PageSummary(
                        new SummaryItem(Strings.ID_SUMMARY_HDR_CREATION_MODE)
                        );
                }

                CurrentPageSummary.SummaryItems[0].SummaryDetails = new String[]
                {
                    (TypicalSRDCreationOption.IsSelected ? Strings.ID_TYPICAL_SRD_MODE : Strings.ID_SUMMARY_DTL_MODE_ADVANCED)
                };
                return CurrentPageSummary;
            }
        }
        #endregion
    }
}
