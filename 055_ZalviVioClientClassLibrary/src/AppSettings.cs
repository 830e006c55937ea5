using System;
using System.Configuration;
using System.Globalization;
using System.Windows;

using Security;

namespace ZalviVio.Client.ClassLibrary 
{
    /// <summary>
    /// Class which handles all application settings.
    /// </summary>
    public class AppSettings : ApplicationSettingsBase, System.ComponentModel.IDataErrorInfo, IDisposable
    {
        #region Private members

        /// <summary>
        /// Minimum refresh interval.
        /// </summary>
        private const uint minInterval = 60;

        /// <summary>
        /// Maximum refresh interval.
        /// </summary>
        private const uint maxInterval = 720;

        /// <summary>
        /// String constant for automatic refresh interval.
        /// </summary>
        private const string ConstAutoRefreshInterval = "AutoRefreshInterval";

        /// <summary>
        /// String constant for global username.
        /// </summary>
        private const string ConstGlobalUserName = "GlobalUserName";

        /// <summary>
        /// String constant for password.
        /// </summary>
        private const string ConstEncryptedPwd = "Password";

        /// <summary>
        /// String constant for confirm password.
        /// </summary>
        private const string ConstConfirmPwd = "SecureConfirmPwd";

        /// <summary>
        /// String constant for port settings
        /// </summary>
        private const string ConstPortNumber = "PortNumberTextbox";

        /// <summary>
        /// Set of properties that are validated.
        /// </summary>
        private static readonly string[] ValidationProperties = { ConstAutoRefreshInterval, ConstPortNumber, ConstGlobalUserName, ConstEncryptedPwd, ConstConfirmPwd };

        /// <summary>
        /// To detect redundant calls
        /// </summary>
        private bool _mDisposed;
        #endregion Private members

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AppSettings" /> class.
        /// </summary>
        public AppSettings()
        {
            // The confirmation password starts as an empty secure string, not null, so validation
            // and Dispose can read it before the user types anything. It has no setting attribute,
            // so it lives only in memory and is never saved with the other settings.
            SecureConfirmPwd = new System.Security.SecureString();
        }
        #endregion constructor

        #region Constant properties

        /// <summary>
        /// Gets a value indicating whether window is kept always on top.
        /// </summary>
        /// <value><c>true</c> if window pinned on top; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool AlwaysOnTop
        {
            get
            {
                return (bool)this["AlwaysOnTop"];
            }

            set
            {
                this["AlwaysOnTop"] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [save form location on exit].
        /// </summary>
        /// <value><c>true</c> if [save form location on exit]; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool SaveFormLocationOnExit
        {
            get
            {
                return ((bool)(this["SaveFormLocationOnExit"]));
            }

            set
            {
                this["SaveFormLocationOnExit"] = value;
            }
        }

        /// <summary>
        /// Gets the form location.
        /// </summary>
        /// <value>The form location.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("-1, -1")]
        public Point FormLocation
        {
            get
            {
                return ((Point)(this["FormLocation"]));
            }

            set
            {
                this["FormLocation"] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [start with windows].
        /// </summary>
        /// <value><c>true</c> if [start with windows]; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool StartWithWindows
        {
            get
            {
                return ((bool)(this["StartWithWindows"]));
            }

            set
            {
                this["StartWithWindows"] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether automatic refresh is enabled or disabled.
        /// </summary>
        /// <value><c>true</c> if [automatic refresh] enabled; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool AutoRefresh
        {
            get
            {
                return ((bool)(this["AutoRefresh"]));
            }

            set
            {
                this["AutoRefresh"] = value;
            }
        }
        #endregion Constant properties

        #region Port settingss

        /// <summary>
        /// Gets a value indicating whether port number is updated or not.
        /// </summary>
        /// <value><c>true</c> if [port number] is updated; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool PortNumber
        {
            get
            {
                return ((bool)(this["PortNumber"]));
            }

            set
            {
                this["PortNumber"] = value;
            }
        }

        /// <summary>
        /// Gets the Automatic refresh interval.
        /// </summary>
        /// <value>The Automatic refresh interval.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("60")]
        public int AutoRefreshInterval
        {
            get
            {
                // The settings indexer is keyed by property name, so ConstAutoRefreshInterval must
                // stay equal to "AutoRefreshInterval". The default of 60 sits on the lower bound
                // of the accepted 60 to 720 range.
                return ((int)(this[ConstAutoRefreshInterval]));
            }

            set
            {
                this[ConstAutoRefreshInterval] = value;
            }
        }

        /// <summary>
        /// Gets the port number.
        /// </summary>
        /// <value>The Port number.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("4443")]
        public string PortNumberTextbox
        {
            get
            {
                // ConstPortNumber serves as both the indexer key and the validation name, so it
                // must keep matching the property name PortNumberTextbox.
                return ((string)(this[ConstPortNumber]));
            }

            set
            {
                this[ConstPortNumber] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [expand all tabs]
        /// </summary>
        /// <value><c>true</c> if expand all tabs; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool ExpandAllTabs
        {
            get
            {
                return ((bool)(this["ExpandAllTabs"]));
            }

            set
            {
                this["ExpandAllTabs"] = value;
            }
        }

        #endregion Port settingss

        #region Username/ password properties

        /// <summary>
        /// Gets a value indicating whether [use domain global user].
        /// </summary>
        /// <value><c>true</c> if [use domain global user]; otherwise, <c>false</c>.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool UseDomainUser
        {
            get
            {
                return ((bool)(this["UseDomainUser"]));
            }
            set
            {
                this["UseDomainUser"] = value;
            }
        }

        /// <summary>
        /// Gets the global user.
        /// </summary>
        /// <value>The global user.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string GlobalUserName
        {
            get
            {
                return ((string)(this[ConstGlobalUserName]));
            }
            set
            {
                this[ConstGlobalUserName] = value;
            }
        }

        /// <summary>
        /// Gets the encrypted password.
        /// </summary>
        /// <value>The encrypted password.</value>
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string Password
        {
            get
            {
                // This is compared with SecureConfirmPwd only while UseDomainUser is true;
                // otherwise an empty value passes validation.
                return ((string)(this[ConstEncryptedPwd]));
            }

            set
            {
                this[ConstEncryptedPwd] = value;
            }
        }
        /// <summary>
        /// Gets the secure confirm pwd.
        /// </summary>
        /// <value>The secure confirm pwd.</value>
        public System.Security.SecureString SecureConfirmPwd { get; set; }

        #endregion Username/ password properties

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // ConstConfirmPwd is last in ValidationProperties, so returning from its case
                // skips no other check. Moving it earlier would skip the later checks whenever
                // UseDomainUser is true.
                foreach (string property in ValidationProperties)
                {
                    switch (property)
                    {
                        case ConstAutoRefreshInterval:
                        case ConstPortNumber:
                        case ConstGlobalUserName:
                        case ConstEncryptedPwd:
                            // ValidateData returns string.Empty on success, so any non-empty text
                            // counts as a failure.
                            if (!string.IsNullOrEmpty(ValidateData(property)))
                            {
                                return false;
                            }

                            break;
                        case ConstConfirmPwd:
                            if (UseDomainUser)
                            {
                                // With a domain user, an empty stored password or an empty
                                // confirmation fails here before the comparison runs.
                                if (string.IsNullOrEmpty(Password) || StringOperations.IsNullOrEmpty(SecureConfirmPwd))
                                {
                                    return false;
                                }

                                return StringOperations.DpapiSecureEqualsUsingCustomEncoding(Password, SecureConfirmPwd);
                            }

                            break;
                    }
                }

                // Reached only when UseDomainUser is false, because the confirmation case then
                // adds no check.
                return true;
            }
        }

        #region IDataErrorInfo

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        public string Error
        {
            get
            {
                // Object-level errors are never reported; WPF reads per-property messages through
                // the indexer below.
                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified column name.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // WPF binding calls this for each bound property. Null means the name is not
                // validated, and an empty string means it passed.
                return ValidateData(columnName);
            }
        }

        #endregion IDataErrorInfo

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>the error message if validation fails else returns null</returns>
        private string ValidateData(string propertyName)
        {
            // Names outside ValidationProperties get null, which differs from the string.Empty
            // returned when a validated property passes.
            if (Array.IndexOf(ValidationProperties, propertyName) < 0)
            {
                return null;
            }

            switch (propertyName)
            {
                case ConstAutoRefreshInterval:
                    return ValidateRefreshInterval();
                case ConstPortNumber:
                    ushort port;
                    if (!ushort.TryParse(PortNumberTextbox, NumberStyles.None, CultureInfo.InvariantCulture, out port) || port == 0)
                    {
                        return Resources.StringTable.GetString("ERROR_INVALID_PORT_NUMBER");
                    }

                    break;
                case ConstGlobalUserName:
                    // The user name is not checked unless UseDomainUser is true.
                    if (UseDomainUser)
                    {
                        if (string.IsNullOrEmpty(GlobalUserName))
                        {
                            return Resources.StringTable.GetString("ERROR_DOMAIN_USERNAME_EMPTY");
                        }

                        // Reached only with a non-empty name, so ValidateGlobalUserName never sees
                        // null.
                        return ValidateGlobalUserName();
                    }

                    break;
                case ConstEncryptedPwd:
                    if (UseDomainUser)
                    {
                        if (string.IsNullOrEmpty(Password))
                        {
                            return Resources.StringTable.GetString("ERROR_DOMAIN_PASSWORD_EMPTY");
                        }
                    }

                    break;
                case ConstConfirmPwd:

                    if (UseDomainUser == true)
                    {
                        if (!StringOperations.DpapiSecureEqualsUsingCustomEncoding(Password, SecureConfirmPwd))
                        {
                            return Resources.StringTable.GetString("ERROR_PASSWORD_MISMATCH");
                        }
                    }

                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the name of the global user.
        /// </summary>
        private string ValidateGlobalUserName()
        {
            // Any one of these characters rejects the name, for example "dom/user" or "user#1".
            char[] invalidChars = { '*', '[', '#', '$', '%', '^', '&', ']', '/' };
            if (GlobalUserName.IndexOfAny(invalidChars) != -1)
            {
                return Resources.StringTable.GetString("ERRO_INVALID_USERNAME");
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates the refresh intervals and provides a error message if it fails.
        /// <returns>the error message if validation fails else returns string.Empty</returns>
        /// </summary>
        private string ValidateRefreshInterval()
        {
            string value = string.Empty;
            // Comparing an int with a uint widens both to long, so a negative interval such as -5
            // counts as below 60 rather than wrapping to a large unsigned value. The bounds are
            // inclusive: 60 and 720 pass, while 59 and 721 fail.
            if (this.AutoRefreshInterval < minInterval || this.AutoRefreshInterval > maxInterval)
            {
                value = Resources.StringTable.GetString("ERROR_SYNC_INTERVAL_MAX_AND_MIN_LIMIT");
            }
            else if (this.AutoRefreshInterval.ToString(CultureInfo.InvariantCulture).Contains("."))
            {
                {
                    value = Resources.StringTable.GetString("ERROR_SYNC_INTERVAL_MAX_AND_MIN_LIMIT");
                }
            }

            return value;
        }
        #endregion

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the values of passwords
        /// </summary>
        /// <param name="disposing">Boolean indicating if resources should be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // A second call does nothing, so the secure string is disposed at most once.
            if (!this._mDisposed)
            {
                if (disposing)
                {
                    // The property has a public setter, so it may have been replaced with null.
                    if (this.SecureConfirmPwd != null)
                    {
                        this.SecureConfirmPwd.Dispose();
                    }
                }

                this._mDisposed = true;
            }
        }
    }
}
