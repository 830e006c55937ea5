/*
 * Binds the settings screen to one AppSettings object, forwarding every property to it and raising
 * change notifications so the view stays in sync. On construction it subscribes to the settings'
 * load event, where a stored encrypted password is decrypted into a SecureString. SaveCommand runs
 * Save, which checks validity, persists, logs, reports problems through the inherited ErrorMessage
 * and alert members, and then raises SettingsSaved. Validation for bindings is delegated to
 * AppSettings through IDataErrorInfo, and the same IsValid rule gates the command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Security;
using System.Configuration;
using System.ComponentModel;
using Security;

namespace ZalviVio.Client.ClassLibrary
{
    public class AppSettingsViewModel : AlertInfoViewModel, IDataErrorInfo
    {
        #region Constructor

        /// <summary>
        /// SecureConfirmPwd is set to an empty SecureString here so it is never null before
        /// loading; the load handler replaces it only when a password is stored.
        /// </summary>
        public AppSettingsViewModel()
        {
            ApplicationSettings = new AppSettings();
            ApplicationSettings.SettingsLoaded += ApplicationSettings_SettingsLoaded;
            // secure string cannot be in app settings, so need to initialize in constructor
            // Refer to: https://stackoverflow.com/questions/1171136/why-cant-i-add-a-private-securestring-field-to-an-appsettingsbase-descendant
            SecureConfirmPwd = new SecureString();            
        }

        /// <summary>
        /// Runs when ApplicationSettings reports its values loaded; the stored Password string goes
        /// through StringOperations' decryption and comes back as a SecureString. A null or empty
        /// Password leaves the empty SecureString from the constructor in place.
        /// </summary>
        private void ApplicationSettings_SettingsLoaded(object sender, SettingsLoadedEventArgs eventArgs)
        {
            if (!string.IsNullOrEmpty(ApplicationSettings.Password))
            {
                // Decrypt the Password
                SecureConfirmPwd = StringOperations.ToSecureString(StringOperations.DpapiDecryptUsingCustomEncoding(ApplicationSettings.Password), false);
            }           
        }

        #endregion

        #region Event

        public event EventHandler<AppSettingsSavedEventArgs> SettingsSaved;

        /// <summary>
        /// Raises SettingsSaved with the caller-supplied sender; it does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnApplicationSettingsStored(object sender, AppSettingsSavedEventArgs e)
        {
            if (SettingsSaved != null)
            {
                SettingsSaved(sender, e);
            }
        }

        #endregion

        #region Properties

        public AppSettings ApplicationSettings { get; set; }

        /// <summary>
        /// Set only by the AutoRefreshInterval setter and cleared by Save after it shows its alert,
        /// so the alert appears once per interval change.
        /// </summary>
        bool isChanged = false;

        bool isSaving = false;
        /// <summary>
        /// Save sets this true while it runs, and CanSave reads it to disable the command in the
        /// meantime.
        /// </summary>
        public bool IsSaving
        {
            get { return isSaving; }
            set
            {
                if (value == isSaving)
                    return;

                isSaving = value;
                RaisePropertyChanged(() => this.IsSaving);
            }
        }

        /// <summary>
        /// Unlike the other setters, this one has no equality check, so every assignment raises a
        /// notification.
        /// </summary>
        public string EncryptedPwd
        {
            get { return ApplicationSettings.Password; }
            set
            {
                ApplicationSettings.Password = value;
                RaisePropertyChanged(() => this.EncryptedPwd);
            }
        }

        public string GlobalUserName
        {
            get { return ApplicationSettings.GlobalUserName; }
            set
            {
                if (value == ApplicationSettings.GlobalUserName)
                    return;

                ApplicationSettings.GlobalUserName = value;
                RaisePropertyChanged(() => this.GlobalUserName);
            }
        }

        public SecureString SecureConfirmPwd
        {
            get { return ApplicationSettings.SecureConfirmPwd; }
            set
            {
                // SecureString does not overload ==, so this compares references; assigning a new
                // instance holding the same characters still updates the settings and notifies.
                if(value == ApplicationSettings.SecureConfirmPwd)
                    return;

                ApplicationSettings.SecureConfirmPwd = value;
                RaisePropertyChanged(() => this.SecureConfirmPwd);
            }
        }
        public bool ExpandAllTabs
        {
            get { return ApplicationSettings.ExpandAllTabs; }
            set
            {
                if (value == ApplicationSettings.ExpandAllTabs)
                    return;

                ApplicationSettings.ExpandAllTabs = value;
                RaisePropertyChanged(() => this.ExpandAllTabs);
            }
        }

        public bool AutoRefresh
        {
            get { return ApplicationSettings.AutoRefresh; }
            set
            {
                if (value == ApplicationSettings.AutoRefresh)
                    return;

                ApplicationSettings.AutoRefresh = value;
                RaisePropertyChanged(() => this.AutoRefresh);
            }
        }

        public bool PortNumber
        {
            get { return ApplicationSettings.PortNumber; }
            set
            {
                if (value == ApplicationSettings.PortNumber)
                    return;

                ApplicationSettings.PortNumber = value;
                RaisePropertyChanged(() => this.PortNumber);
            }
        }

        public int AutoRefreshInterval
        {
            get { return ApplicationSettings.AutoRefreshInterval; }
            set 
            {
                if (value == ApplicationSettings.AutoRefreshInterval)
                    return;

                ApplicationSettings.AutoRefreshInterval = value;
                // Marks the interval as changed so the next Save shows the auto-refresh alert.
                isChanged = true;
                RaisePropertyChanged(() => this.AutoRefresh);
            }
        }

        /// <summary>
        /// CanSave blocks saving while this text is null or empty.
        /// </summary>
        public string PortNumberTextbox
        {
            get { return ApplicationSettings.PortNumberTextbox; }
            set
            {
                if (value == ApplicationSettings.PortNumberTextbox)
                    return;

                ApplicationSettings.PortNumberTextbox = value;
                RaisePropertyChanged(() => this.PortNumber);
            }
        }

        public bool StartWithWindows
        {
            get { return ApplicationSettings.StartWithWindows; }
            set
            {
                if (value == ApplicationSettings.StartWithWindows)
                    return;

                ApplicationSettings.StartWithWindows = value;
                RaisePropertyChanged(() => this.StartWithWindows);
            }
        }

        public bool AlwaysOnTop
        {
            get { return ApplicationSettings.AlwaysOnTop; }
            set
            {
                if (value == ApplicationSettings.AlwaysOnTop)
                    return;

                ApplicationSettings.AlwaysOnTop = value;
                RaisePropertyChanged(() => this.AlwaysOnTop);
            }
        }

        public Point FormLocation
        {
            get { return ApplicationSettings.FormLocation; }
            set
            {
                // System.Windows.Point compares by X and Y, so setting the same coordinates again
                // raises no notification.
                if (value == ApplicationSettings.FormLocation)
                    return;

                ApplicationSettings.FormLocation = value;
                RaisePropertyChanged(() => this.FormLocation);
            }
        }

        public bool UseDomainUser
        {
            get { return ApplicationSettings.UseDomainUser; }
            set
            {
                if (value == ApplicationSettings.UseDomainUser)
                    return;

                ApplicationSettings.UseDomainUser = value;
                RaisePropertyChanged(() => this.UseDomainUser);
            }
        }

        public bool SaveFormLocationOnExit
        {
            get { return ApplicationSettings.SaveFormLocationOnExit; }
            set
            {
                if (value == ApplicationSettings.SaveFormLocationOnExit)
                    return;

                ApplicationSettings.SaveFormLocationOnExit = value;
                RaisePropertyChanged(() => this.SaveFormLocationOnExit);
            }
        }

        private RelayCommand saveCommand;
        /// <summary>
        /// Created once on first access and cached, so every binding gets the same command
        /// instance.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                if (saveCommand == null)
                {
                    saveCommand = new RelayCommand(
                            param => Save(),
                            param => CanSave()
                            );
                }

                return saveCommand;
            }
        }

        /// <summary>
        /// When IsValid is false nothing is written and only ErrorMessage is set; IsSaving is reset
        /// in finally, so it returns to false even when saving throws.
        /// </summary>
        private void Save()
        {
            IsSaving = true;
            try
            {
                if (ApplicationSettings.IsValid)
                {
                    ApplicationSettings.Save();
                    Utility.OutputLogInfo(null, "Application settings saved.", LogMessageType.Info);
                }
                else
                {
                    ErrorMessage = Resources.StringTable.GetString("ERROR_USERNAME_PASSWORD_EMPTY");
                }

                // If ApplicationSettings.Save throws, this block is skipped and isChanged stays
                // true, so the alert shows after a later successful save.
                if(isChanged)
                {
                    ShowAlert(AlertInfoType.Info, Resources.StringTable.GetString("INFO_SETTINGS_INFO"), Resources.StringTable.GetString("AUTO_REFRESH_UPDATED"));
                    isChanged = false;
                }
            }
            catch (Exception ex)
            {
                ShowAlert(AlertInfoType.Info, Resources.StringTable.GetString("ERROR_APPSETTINGS_SAVE_FAILED"), ex.Message);
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
            finally
            {
                IsSaving = false;
            }

            // This runs after the try and finally, so listeners are notified whether the settings
            // were saved, found invalid or failed with an exception.
            OnApplicationSettingsStored(this, new AppSettingsSavedEventArgs(ApplicationSettings));
        }

        /// <summary>
        /// Example: while a save is running, or while PortNumberTextbox is "", the command is
        /// disabled; otherwise the result is ApplicationSettings.IsValid.
        /// </summary>
        bool CanSave()
        {
            if (IsSaving)
                return false;

            if (string.IsNullOrEmpty(PortNumberTextbox))
                return false;

            return ApplicationSettings.IsValid;
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Both IDataErrorInfo members pass through to ApplicationSettings, so its validation
        /// messages show up in views bound to this view model.
        /// </summary>
        public string Error
        {
            get 
            {
                return ((IDataErrorInfo)ApplicationSettings).Error;
            }
        }

        public string this[string columnName]
        {
            get 
            {
                return ((IDataErrorInfo)ApplicationSettings)[columnName];
            }
        }
        #endregion
    }
}
