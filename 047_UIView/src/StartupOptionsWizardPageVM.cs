/*
 * View model for the wizard page that sets the time zone, display language and keyboard layout of
 * the recovery environment. InitializePage first fills the startup information in the shared
 * recovery environment settings, then loads three key-to-display-name dictionaries from it for the
 * UI to bind to. Languages load before keyboard layouts, and choosing a language also selects a
 * keyboard layout with the same key. Validate copies the three selections back into the shared
 * settings, and PageSummary reads them from there to build the summary lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Types;
using UI.Common;
using UI.Framework;
using Wpf = UI.WpfResources;
using SreAPI.Helper;

namespace UI.View
{
    public class StartupOptionsWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Constructor
        public StartupOptionsWizardPageVM(SreSupportedOperations sreSupportedOperations) : base(Wpf.Strings.ID_STARTUPOPTIONS, Wpf.Strings.ID_STARTUPOPTIONS, Wpf.Strings.MSG_STARTUP_OPTIONS_DESC, sreSupportedOperations, SrdWizardPageType.STARTUP_OPTIONS)
        {
            // The dictionaries are created once and later cleared and refilled in place, so
            // bindings keep the same instances.
            this.DisplayLanguages = new Dictionary<string, string>();
            this.Timezones = new Dictionary<string, string>();
            this.KeyboardLayouts = new Dictionary<string, string>();
        }
        #endregion

        #region Properties

        public Dictionary<string, string> DisplayLanguages
        {
            get;
            private set;
        }

        private string _selectedDisplayLanguage;
        public string SelectedDisplayLanguage
        {
            get
            {
                return _selectedDisplayLanguage;
            }
            set
            {
                // The follow-up runs only when SetProperty reports a change. If a keyboard layout
                // has the same key as the new language, that layout becomes selected and the UI is
                // notified.
                if (base.SetProperty<string>(ref this._selectedDisplayLanguage, value, () => SelectedDisplayLanguage))
                {
                    foreach (var keyboard in KeyboardLayouts.Where(keyboard => keyboard.Key == value).Select(keyboard => keyboard.Key))
                    {
                        SelectedKeyboardLayout = keyboard;
                        base.UpdateProperty<string>(() => SelectedKeyboardLayout);
                        break;
                    }
                }
            }
        }

        public Dictionary<string, string> KeyboardLayouts
        {
            get;
            private set;
        }

        public string SelectedKeyboardLayout { get; set; }

        public Dictionary<string, string> Timezones
        {
            get;
            private set;
        }
        public string SelectedTimezone { get; set; }
        #endregion

        #region Private_methods
        private void LoadTimezones()
        {
            // Dictionary.Add throws on a duplicate key, so the old entries are cleared before each
            // reload.
            if (Timezones.Count > 0)
            {
                Timezones.Clear();
            }

            foreach (var timezone in RecoveryEnvironment.TimeZones)
            {
                Timezones.Add(timezone.Key, timezone.Value.DisplayName);
            }

            LogText.Write("Loaded timezones...", MessageType.INFORMATION);
            base.UpdateProperty(() => Timezones);
            // The time zone selection is always reset to the value stored in the shared settings,
            // unlike languages and layouts.
            this.SelectedTimezone = CurrentRecoveryEnvironmentSettings.SelectedTimeZone;
            base.UpdateProperty(() => this.SelectedTimezone);
        }

        private void LoadStartupLanguages()
        {
            if (DisplayLanguages.Count > 0)
            {
                DisplayLanguages.Clear();
            }

            foreach (var language in CurrentRecoveryEnvironmentSettings.Languages)
            {
                DisplayLanguages.Add(language.Key, language.Value.DisplayName);
            }
            LogText.Write("Loaded startup languages", MessageType.INFORMATION);
            base.UpdateProperty(() => DisplayLanguages);
            // A previous language selection is kept if it is still among the loaded languages;
            // otherwise the settings' default is taken. Because layouts load afterwards, any
            // layout match made by the setter sees the previous layout list, which is empty on the
            // first load.
            if (null != this.SelectedDisplayLanguage && DisplayLanguages.Any(language => language.Key == this.SelectedDisplayLanguage))
            {
                this.SelectedDisplayLanguage = DisplayLanguages.First(language => language.Key == this.SelectedDisplayLanguage).Key;
            }
            else
            {
                this.SelectedDisplayLanguage = CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage;
            }
        }

        private void LoadKeyboardLayouts()
        {
            if (KeyboardLayouts.Count > 0)
            {
                KeyboardLayouts.Clear();
            }

            foreach (var layout in CurrentRecoveryEnvironmentSettings.KeyboardLayouts)
            {
                KeyboardLayouts.Add(layout.Key, layout.Value.DisplayName);
            }

            LogText.Write("Loaded keyboard layouts", MessageType.INFORMATION);
            base.UpdateProperty(() => KeyboardLayouts);
            // A still-valid layout selection is kept; only the fallback to the settings' default
            // raises a change notification here.
            if (null != this.SelectedKeyboardLayout && KeyboardLayouts.Any(layout => layout.Key == this.SelectedKeyboardLayout))
            {
                this.SelectedKeyboardLayout = KeyboardLayouts.First(layout => layout.Key == this.SelectedKeyboardLayout).Key;
            }
            else
            {
                this.SelectedKeyboardLayout = CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout;
                base.UpdateProperty(() => this.SelectedKeyboardLayout);
            }
        }

        /// <summary>
        /// All three loads share one try block, so an exception in one skips the loads after it.
        /// Errors are only logged, and the page reaches FINISHED either way.
        /// </summary>
        private void CrateStartupOptions()
        {
            this.PageState = State.BUSY;

            try
            {
                this.LoadTimezones();
                this.LoadStartupLanguages();
                this.LoadKeyboardLayouts();
            }
            catch (Exception e)
            {
                LogText.Write(e, MessageType.ERROR);
            }
            finally
            {
                this.PageState = State.FINISHED;
            }
        }
        #endregion

        #region Public_methods
        public override void InitializePage()
        {
            base.InitializePage();

            // Must run before the loads, since they read their lists and defaults from the shared
            // settings; both steps repeat on every initialization.
            CurrentRecoveryEnvironmentSettings.FillstartupInfo();
            CrateStartupOptions();

            if (IsInitialized)
            {
                return;
            }

            IsInitialized = true;
        }

        public override void Validate()
        {
            // Page status is reset to IDLE before base validation; the selections are then stored
            // in the shared settings, where PageSummary reads them.
            ShowPageStatus(string.Empty, String.Empty, State.IDLE);
            base.Validate();
            
            CurrentRecoveryEnvironmentSettings.SelectedTimeZone = this.SelectedTimezone;
            CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage = this.SelectedDisplayLanguage;
            CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout = this.SelectedKeyboardLayout;
        }
        #endregion

        #region Public_properties
        public override PageSummary PageSummary
        {
            get
            {
                if (null == CurrentPageSummary)
                {
                    CurrentPageSummary = new PageSummary(
                        new SummaryItem(Wpf.Strings.ID_SUMMARY_HDR_STATUP_OPTIONS)
                        );
                }

                // For "en" only the display name is shown; any other language shows the English
                // and native names, for example "German (Deutsch)". The keyboard line uses the
                // same check on the display language, not on the layout.
                String languageFeedback = (CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage=="en") ? CurrentRecoveryEnvironmentSettings.Languages[CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage].DisplayName : string.Format("{0} ({1})", CurrentRecoveryEnvironmentSettings.Languages[CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage].EnglishName, CurrentRecoveryEnvironmentSettings.Languages[CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage].DisplayName);
                String keyboardLayoutFeedback = (CurrentRecoveryEnvironmentSettings.SelectedDisplayLanguage == "en") ? CurrentRecoveryEnvironmentSettings.KeyboardLayouts[CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout].DisplayName : string.Format("{0} ({1})", CurrentRecoveryEnvironmentSettings.KeyboardLayouts[CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout].EnglishName, CurrentRecoveryEnvironmentSettings.KeyboardLayouts[CurrentRecoveryEnvironmentSettings.SelectedKeyboardLayout].DisplayName);

                CurrentPageSummary.SummaryItems[0].SummaryDetails = new String[] 
                {
                    String.Format(Wpf.Strings.ID_SUMMARY_DTL_STARTUP_TIMEZONE, RecoveryEnvironment.TimeZones[CurrentRecoveryEnvironmentSettings.SelectedTimeZone].DisplayName),
                    String.Format(Wpf.Strings.ID_SUMMARY_DTL_STARTUP_DISPLAY_LANGUAGE, languageFeedback),
                    String.Format(Wpf.Strings.ID_SUMMARY_DTL_STARTUP_KEYBOARD_LAYOUT, keyboardLayoutFeedback)
                };
                return CurrentPageSummary;
            }
        }
        #endregion
    }
}
