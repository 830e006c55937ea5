/*
 * Prepares quick recovery disk creation from the system's own WinRE image, obtained from
 * RecoveryEnvironment.SreAPIOperations.GetWinReInfo, as a RecoveryEnvironmentSettings subclass.
 * Initialize loads that image and records its WIM version, with no platform or driver checks.
 * FillstartupInfo runs once per Initialize: it fills the language and keyboard lists and selects
 * the first entry of each. Create calls FillstartupInfo, sets the WinReInfo as the creation source
 * and defers to the base class, so Initialize must run first.
 */
using System;
using System.Linq;
using Framework.Types;

namespace SreAPI.Helper
{
    using System.Runtime.InteropServices;
    using SREAPIEx = SreAPIComEx;

    internal class WinRERecoveryEnvironmentSettings : RecoveryEnvironmentSettings
    {
        private SREAPIEx.WinReInfo winReInfo;

        /// <summary>
        /// Lets FillstartupInfo do its work once; Initialize resets it.
        /// </summary>
        private bool isStartupInfoInitialized;

        public override ISreOperation Create()
        {
            this.FillstartupInfo();
            this.srdCreationInfo.Source = this.winReInfo;
            return base.Create();
        }

        public override void Initialize()
        {
            RecoveryEnvironmentSettings.logger.WriteToLog("Initializing Quick SRD creation...");
            base.Initialize();
            this.winReInfo = RecoveryEnvironment.SreAPIOperations.GetWinReInfo() as SREAPIEx.WinReInfo;
            // A null or wrongly typed WinReInfo or WimInfo stops initialization, with the same
            // message for both.
            if (this.winReInfo == null)
            {
                throw new InvalidComObjectException(Strings.ERR_CREATESRD_INITIFAILED);
            }

            SREAPIEx.WimInfo wimInfo = this.winReInfo.WimInfo as SREAPIEx.WimInfo;
            if (wimInfo == null)
            {
                throw new ArgumentException(Strings.ERR_CREATESRD_INITIFAILED);
            }

            RecoveryEnvironmentSettings.logger.WriteToLog("Initializing WIM version...");
            this.WimVersion = new Version(wimInfo.Version);
            this.isStartupInfoInitialized = false;
            RecoveryEnvironmentSettings.logger.WriteToLog("Initialized Quick SRD creation...");
        }

        public override void FillstartupInfo()
        {
            if (this.isStartupInfoInitialized)
            {
                return;
            }

            // Set before the work so that the call from Create does nothing after an earlier
            // explicit call.
            this.isStartupInfoInitialized = true;
            base.FillstartupInfo();
            RecoveryEnvironmentSettings.logger.WriteToLog("Preparing list of available display languages and keyboard layouts...");
            this.languages.Clear();
            this.keyboardLayouts.Clear();

            SREAPIEx.LanguageInfoContainer languageInfoCollection = this.winReInfo.Languages as SREAPIEx.LanguageInfoContainer;
            if (languageInfoCollection != null)
            {
                foreach (SREAPIEx.LanguageInfo language in languageInfoCollection)
                {
                    // Lowercased keys merge SymIDs that differ only in case, keeping the first.
                    // Both lists get separate LanguageInfo objects.
                    string languageSymID = language.SymID.ToLower();

                    if (!this.languages.ContainsKey(languageSymID))
                    {
                        this.languages.Add(languageSymID, new Helper.LanguageInfo(language));
                    }

                    RecoveryEnvironmentSettings.logger.WriteToLog(string.Format("Language: {0}", languageSymID));

                    if (!this.keyboardLayouts.ContainsKey(languageSymID))
                    {
                        this.keyboardLayouts.Add(languageSymID, new Helper.LanguageInfo(language));
                    }

                    RecoveryEnvironmentSettings.logger.WriteToLog(string.Format("Keyboard layout: {0}", languageSymID));
                }
            }
            else
            {
                throw new InvalidCastException("WinReInfo.Languages did not returned LanguageInfoContainer.");
            }

            // Unlike the existing-disk path, no stored startup options override these defaults. An
            // empty container leaves both selections empty.
            this.SelectedDisplayLanguage = languages.Count > 0 ? this.languages.First().Key : string.Empty;
            this.SelectedKeyboardLayout = keyboardLayouts.Count > 0 ? this.keyboardLayouts.First().Key : string.Empty;
        }

        protected override SRDTelemetryData GetTelemetryData()
        {
            // Returns null if construction fails, logging the exception when a logger exists. The
            // flow and product type are fixed as QUICK and WinRE.
            SRDTelemetryData data = null;
            try
            {
                data = new SRDTelemetryData(SRDTelemetryData.SRDCreationFlow.QUICK, SRDTelemetryData.ProductType.WinRE, "0.0", false, string.Empty);
            }
            catch (Exception exception)
            {
                if (RecoveryEnvironmentSettings.logger != null)
                {
                    RecoveryEnvironmentSettings.logger.WriteToLog(new LogEntry(exception));
                }
            }

            return data;
        }
    }
}
