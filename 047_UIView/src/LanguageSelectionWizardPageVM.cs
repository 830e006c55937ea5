/*
 * View model for the wizard page where the user picks the languages of the recovery environment.
 * InitializePage builds the option lists once from RecoveryEnvironment.SupportedLanguages, in one
 * of two layouts chosen by IsADK8. With ADK8 there is an English/European multi-select list plus
 * an Asian list from which one language is taken, and two option flags switch between them.
 * Otherwise there is one flat list plus an "all languages" option that selects or clears every
 * entry. Validate copies the choice into CurrentRecoveryEnvironmentSettings, and PageSummary reads
 * those settings back to list the chosen languages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using UI.Common;
using UI.Framework;
using UI.ViewModel;
using UI.WpfResources;
using SreAPI.Helper;

namespace UI.View
{
    /// <summary>
    /// The languages wizard page.
    /// </summary>
    public class LanguageSelectionWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Private Variables

        /// <summary>
        /// Allow selection changes in language.
        /// </summary>
        private bool _enableLanguageSelection;

        /// <summary>
        /// Check if English European language option is selected.
        /// </summary>
        private bool _isEnglishEuropeanLanguageOptionSelected;

        /// <summary>
        /// Check if Asian language option is selected.
        /// </summary>
        private bool _isAsianLanguageOptionSelected;

        /// <summary>
        /// Check if Asian languages option is selected.
        /// </summary>
        private bool _isAsianLanguagesOptionSelected;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageSelectionWizardPageVM"/> class.
        /// </summary>
        public LanguageSelectionWizardPageVM(SreAPI.Helper.SreSupportedOperations sreSupportedOperations)
            : base(Strings.ID_TITLE_LANGUAGES, Strings.ID_TITLE_LANGUAGES, Strings.ID_DESC_LANGUAGES, sreSupportedOperations, SrdWizardPageType.LANGUAGES)
        {
            // Individual selection starts enabled; only AllLanguageOptionSelectionChanged turns it
            // off, while the all-languages option is selected.
            this._enableLanguageSelection = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the all languages option.
        /// </summary>
        public LanguageOptionVM AllLanguagesOption { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether language selection is enabled.
        /// </summary>
        public bool EnableLanguageSelection
        {
            get
            {
                return this._enableLanguageSelection;
            }

            set
            {
                this.SetProperty(ref this._enableLanguageSelection, value, () => this.EnableLanguageSelection);
            }
        }

        /// <summary>
        /// Gets if new ADK Supports new PE.
        /// </summary>
        public bool IsADK8
        {
            get
            {
                // Read from the static flag on every access; InitializePage uses it to pick the
                // list layout and Validate uses it to pick the branch that records the languages.
                return RecoveryEnvironment.IsADK8Installed;
            }
        }

        /// <summary>
        /// Gets the language options.
        /// </summary>
        public IEnumerable<LanguageOptionVM> LanguageOptions { get; private set; }

        /// <summary>
        /// Gets the Asian and CN language options.
        /// </summary>
        public IEnumerable<LanguageOptionVM> AsianLanguageOptions { get; private set; }

        /// <summary>
        /// Gets the list of selected languages.
        /// </summary>
        public IEnumerable<LanguageOptionVM> SelectedLanguages
        {
            get
            {
                // Deferred query that is re-evaluated on each enumeration, so the repeated uses in
                // Validate all see the current IsSelected values; it throws if LanguageOptions has
                // not yet been built by InitializePage.
                return this.LanguageOptions.Where(language => language.IsSelected);
            }
        }

        /// <summary>
        /// Gets Asian language selection.
        /// </summary>
        public LanguageOptionVM SelectedAsianLanguage
        {
            get
            {
                // Returns the first selected Asian option, or null when none is selected; only the
                // ADK8 branch of InitializePage assigns AsianLanguageOptions, and that branch
                // makes sure one entry is selected.
                List<LanguageOptionVM> asianLanguageList = this.AsianLanguageOptions.Where(language => language.IsSelected).ToList();

                if (asianLanguageList.Count > 0)
                {
                    return asianLanguageList[0];
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is english european language option selected].
        /// </summary>
        public bool IsEnglishEuropeanLanguageOptionSelected
        {
            get
            {
                return this._isEnglishEuropeanLanguageOptionSelected;
            }

            set
            {
                // The follow-up runs only when SetProperty reports a change; choosing this option
                // makes the European entries applicable again and clears
                // IsAsianLanguagesOptionSelected.
                if (this.SetProperty(ref this._isEnglishEuropeanLanguageOptionSelected, value, () => this.IsEnglishEuropeanLanguageOptionSelected))
                {
                    this.UpdateUserSelectedLanguageOption(value);

                    if (value)
                    {
                        // The count is the number of European/English entries currently ticked,
                        // e.g. 2 when English and German are selected; LanguageOptions must
                        // already exist when this setter runs.
                        SrdFeature.LANGUAGE.TotalLanguagesSelected = this.LanguageOptions.Count(language => language.IsSelected);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is asian language option selected].
        /// </summary>
        public bool IsAsianLanguageOptionSelected
        {
            get
            {
                return this._isAsianLanguageOptionSelected;
            }

            set
            {
                if (this.SetProperty(ref this._isAsianLanguageOptionSelected, value, () => this.IsAsianLanguageOptionSelected))
                {
                    // Passes the negated value, so turning the Asian option on makes every
                    // European entry and the all-languages option not applicable and sets
                    // IsAsianLanguagesOptionSelected to true.
                    this.UpdateUserSelectedLanguageOption(!value);
                    if (value)
                    {
                        // The Asian path records exactly one language because Validate adds only
                        // SelectedAsianLanguage.
                        SrdFeature.LANGUAGE.TotalLanguagesSelected = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is asian languages option selected].
        /// </summary>
        public bool IsAsianLanguagesOptionSelected
        {
            get
            {
                return this._isAsianLanguagesOptionSelected;
            }

            set
            {
                // Written only by UpdateUserSelectedLanguageOption, which always sets it to the
                // negation of its argument.
                this.SetProperty(ref this._isAsianLanguagesOptionSelected, value, () => this.IsAsianLanguagesOptionSelected);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handles the selection change of the all languages option.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void AllLanguageOptionSelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsSelected changes on the all-languages option matter; other property
            // notifications from it are ignored.
            if (e.PropertyName.Equals("IsSelected"))
            {
                LanguageOptionVM allLanguageOption = sender as LanguageOptionVM;
                if (allLanguageOption != null)
                {
                    // Selecting "all" locks the individual entries and ticks every one of them;
                    // clearing it unlocks them and unticks every entry, discarding any earlier
                    // manual choice.
                    this.EnableLanguageSelection = !allLanguageOption.IsSelected;
                    this.LanguageOptions.ForEach(language => language.IsSelected = allLanguageOption.IsSelected);
                }
            }
        }

        /// <summary>
        /// Gets the Language display name from Resource.
        /// </summary>
        /// <param name="shortDisplayName">The shortened default display name.</param>
        /// <param name="languageKey">The language key.</param>
        /// <returns>Language Display name.</returns>
        private string GetLanguageDisplayNameFromResource(string shortDisplayName, string languageKey)
        {
            // Keys are compared in lower case, so "ZH_CN" matches "zh_cn"; a null key would throw
            // here. For key "de" with short name "Deutsch" the result is the localized German name
            // followed by " (Deutsch)".
            switch (languageKey.ToLower())
            {
                case "en":
                    // English gets only an underscore prefix on its own short name instead of a
                    // localized name plus parentheses.
                    return string.Format("_{0}", shortDisplayName);
                case "de":
                    return string.Format("{0} ({1})", Strings.ID_GERMAN, shortDisplayName);
                case "es":
                    return string.Format("{0} ({1})", Strings.ID_SPANISH, shortDisplayName);
                case "fr":
                    return string.Format("{0} ({1})", Strings.ID_FRENCH, shortDisplayName);
                case "it":
                    return string.Format("{0} ({1})", Strings.ID_ITALIAN, shortDisplayName);
                case "nl":
                    return string.Format("{0} ({1})", Strings.ID_DUTCH, shortDisplayName);
                case "pl":
                    return string.Format("{0} ({1})", Strings.ID_POLISH, shortDisplayName);
                case "pt":
                    return string.Format("{0} ({1})", Strings.ID_PORTUGUESE, shortDisplayName);
                case "sv":
                    return string.Format("{0} ({1})", Strings.ID_SWEDISH, shortDisplayName);
                case "ru":
                    return string.Format("{0} ({1})", Strings.ID_RUSSIAN, shortDisplayName);
                case "ko":
                    return string.Format("{0} ({1})", Strings.ID_KOREAN, shortDisplayName);
                case "ja":
                    return string.Format("{0} ({1})", Strings.ID_JAPANESE, shortDisplayName);
                case "zh_cn":
                    return string.Format("{0} ({1})", Strings.ID_SIMPLIFIED_CHINESE, shortDisplayName);
                case "zh_tw":
                    return string.Format("{0} ({1})", Strings.ID_TRADITIONAL_CHINESE, shortDisplayName);
                default:
                    // Any key not listed here gets an empty label.
                    return string.Empty;
            }
        }

        /// <summary>
        /// To determine if European language or English is selected by the user.
        /// </summary>
        /// <param name="languageOption">If user selected EnglishEuropean Option.</param>
        private void UpdateUserSelectedLanguageOption(bool languageOption)
        {
            // The argument is true when the European list should be active; the Asian flag is
            // always set to its opposite.
            this.IsAsianLanguagesOptionSelected = !languageOption;
            this.LanguageOptions.ForEach(language => language.IsApplicable = languageOption);

            // AllLanguagesOption is created only in the non-ADK8 branch of InitializePage, so it
            // is null on the ADK8 path and must be skipped there.
            if (this.AllLanguagesOption != null)
            {
                this.AllLanguagesOption.IsApplicable = languageOption;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Initialize the wizard page.
        /// </summary>
        public override void InitializePage()
        {
            base.InitializePage();

            // Startup info is refreshed on every call, while the option lists below are built only
            // on the first call.
            CurrentRecoveryEnvironmentSettings.FillstartupInfo();
            if (this.IsInitialized)
            {
                return;
            }

            try
            {
                if (this.IsADK8)
                {
                    // ADK8 layout: only European and English languages go into the multi-select
                    // list, and an entry starts selected when its key equals the current
                    // RecoveryEnvironment.Language.
                    this.LanguageOptions =
                        RecoveryEnvironment.SupportedLanguages.Where(
                            language => language.Value.IsEuropean || language.Value.IsEnglish)
                            .Select(
                                language =>
                                new LanguageOptionVM(GetLanguageDisplayNameFromResource(language.Value.DisplayName, language.Key)) { Key = language.Key, IsSelected = RecoveryEnvironment.Language == language.Key }).ToList();
                    // Must follow the assignment of LanguageOptions, because the setter calls
                    // UpdateUserSelectedLanguageOption and counts selected entries in that list;
                    // this makes English/European the default choice.
                    this.IsEnglishEuropeanLanguageOptionSelected = true;
                    // Asian labels use the .NET culture display name, so key "zh_cn" is looked up
                    // as "zh-cn"; a key that is not a known culture name makes GetCultureInfo
                    // throw CultureNotFoundException.
                    this.AsianLanguageOptions = RecoveryEnvironment.SupportedLanguages.Where(
                            language => language.Value.IsAsian)
                            .Select(
                                language =>
                                new LanguageOptionVM(
                                    string.Format(
                                        "{0} ({1})",
                                        CultureInfo.GetCultureInfo(
                                            language.Key.Replace('_', '-')).DisplayName,
                                        language.Value.DisplayName))
                                {
                                    Key = language.Key,
                                    IsSelected = RecoveryEnvironment.Language == language.Key
                                }).ToList();

                    // If the current language is not an Asian one, the first Asian entry is
                    // preselected so SelectedAsianLanguage is never null in this layout, and the
                    // language counter is lowered by one; First throws if there are no Asian
                    // languages.
                    if (!this.AsianLanguageOptions.Any(lan => lan.IsSelected))
                    {
                        this.AsianLanguageOptions.First().IsSelected = true;
                        SrdFeature.LANGUAGE.TotalLanguagesSelected--;
                    }

                    this.UpdateProperty(() => this.AsianLanguageOptions);
                    this.UpdateProperty(() => this.LanguageOptions);
                }
                else
                {
                    // Non-ADK8 layout: every supported language goes into one list, with no
                    // European/Asian split and no Asian options.
                    this.LanguageOptions =
                      RecoveryEnvironment.SupportedLanguages.Select(
                          language =>
                              new LanguageOptionVM(
                                  GetLanguageDisplayNameFromResource(
                                      language.Value.DisplayName,
                                      language.Key))
                              {
                                  Key = language.Key,
                                  IsSelected =
                                      RecoveryEnvironment.Language
                                      == language.Key
                              }).ToList();
                    this.AllLanguagesOption = new LanguageOptionVM(Strings.ID_ALL_LANGUAGES, false);
                    // Subscribing here is what lets toggling the all-languages option drive every
                    // individual entry through AllLanguageOptionSelectionChanged.
                    this.AllLanguagesOption.PropertyChanged +=
                        this.AllLanguageOptionSelectionChanged;
                    this.UpdateProperty(() => this.LanguageOptions);
                }
            }
            finally
            {
                // Set in finally, so even a failure while building the lists marks the page
                // initialized and later calls will not try to rebuild them.
                this.IsInitialized = true;
            }
        }

        /// <summary>
        /// Validate the page.
        /// </summary>
        public override void Validate()
        {
            // Fails only when no entry in the main list is ticked and the Asian option is off;
            // with the Asian option on, the main list may be empty.
            if (!this.LanguageOptions.Any(option => option.IsSelected) && !this.IsAsianLanguageOptionSelected)
            {
                this.ErrorTitle = Strings.ERR_NO_LANGUAGE_SELECTED;
                this.ErrorDescription = Strings.ERR_NO_LANGUAGE_SELECTED_DESC;
                this.PageState = global::Framework.Types.State.Error;
                return;
            }

            this.PageState = global::Framework.Types.State.None;

            // Clearing first keeps repeated validations from piling up duplicate language entries.
            CurrentRecoveryEnvironmentSettings.ClearAllSelectedLanguages();

            // The non-ADK8 layout always takes this branch; the ADK8 layout takes it only when the
            // English/European option is chosen.
            if (!this.IsADK8 || this.IsEnglishEuropeanLanguageOptionSelected)
            {
                foreach (LanguageOptionVM selectedLanguage in this.SelectedLanguages)
                {
                    CurrentRecoveryEnvironmentSettings.AddSelectedLanguage(selectedLanguage.Key);
                }

                // Keeps the previous display language if it is still selected, otherwise falls
                // back to the first selected entry in list order, e.g. display "fr" with only "en"
                // and "de" ticked becomes "en" if "en" comes first; the guard above ensures at
                // least one is selected on this path.
                if (this.SelectedLanguages.FirstOrDefault(option => option.Key == CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage) == null)
                {
                    CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage = this.SelectedLanguages.First().Key;
                }

                // Same rule as the display language: a keyboard layout whose language was
                // deselected is replaced by the first selected language.
                if (this.SelectedLanguages.FirstOrDefault(option => option.Key == CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout) == null)
                {
                    CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout = this.SelectedLanguages.First().Key;
                }
            }
            else
            {
                if (this.IsAsianLanguageOptionSelected)
                {
                    // In the Asian layout the single chosen language also becomes both the display
                    // language and the keyboard layout.
                    CurrentRecoveryEnvironmentSettings.AddSelectedLanguage(this.SelectedAsianLanguage.Key);
                    CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage = CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout = this.SelectedAsianLanguage.Key;
                }
                else
                {
                    // Reached when the ADK8 layout has neither the English/European nor the Asian
                    // option set.
                    throw new Exception("No Language option selected.");
                }
            }
        }

        /// <summary>
        /// Gets the page summary.
        /// </summary>
        public override PageSummary PageSummary
        {
            get
            {
                // With no recorded languages the base summary is shown instead.
                if (CurrentRecoveryEnvironmentSettings.Languages.Count > 0)
                {
                    // The summary object is created once and reused; only its detail lines are
                    // replaced on each read.
                    if (this.CurrentPageSummary == null)
                    {
                        this.CurrentPageSummary = new PageSummary(
                        new SummaryItem(Strings.ID_SUMMARY_HDR_LANGUAGES));
                    }

                    List<string> languageSummary = new List<string>();
                    foreach (KeyValuePair<string, LanguageInfo> language in CurrentRecoveryEnvironmentSettings.Languages)
                    {
                        // English is listed by its display name alone; every other language is
                        // shown as English name followed by display name in parentheses.
                        if (language.Key == "en")
                        {
                            languageSummary.Add(language.Value.DisplayName);
                        }
                        else
                        {
                            languageSummary.Add(string.Format("{0} ({1})", language.Value.EnglishName, language.Value.DisplayName));
                        }
                    }

                    // Detail lines follow the order of
                    // CurrentRecoveryEnvironmentSettings.Languages, not the order of the options
                    // on the page.
                    this.CurrentPageSummary.SummaryItems[0].SummaryDetails = languageSummary.ToArray();
                    return this.CurrentPageSummary;
                }

                return base.PageSummary;
            }
        }
        #endregion
    }
}
