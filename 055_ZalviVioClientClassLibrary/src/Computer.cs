/*
 * Holds one computer's name, credentials and domain, and checks them for data-bound forms through
 * IDataErrorInfo. Both the indexer and IsValid go through ValidateData, which checks only the
 * Name, UserName and Pwd keys and returns null for any other property name. Equality and hashing
 * use the name alone, ignoring case, so two entries for the same host compare equal whatever their
 * credentials. ValidatePassword compares the stored Password with a confirmation SecureString.
 */
namespace ZalviVio.Client.ClassLibrary
{
    using System;
    using System.ComponentModel;
    using System.Security;
    using System.Text;
    using System.Xml.Serialization;
    using Resources;
    using Security;

    [XmlRoot("Computers")]
    public class Computer : IEquatable<Computer>, IDataErrorInfo
    {
        #region Constants

        /// <summary>
        /// These strings are the only keys ValidateData accepts. The password check is keyed by
        /// "Pwd" rather than by the Password property name, so a lookup for "Password" returns
        /// null.
        /// </summary>
        private const string NameConstant = "Name";
        private const string UserNameConstant = "UserName";
        private const string PwdConstant = "Pwd";

        #endregion

        #region Properties

        public string Name { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool UseGlobalDomainCredentials { get; set; }

        /// <summary>
        /// The properties that are validated. Validation is based on the properties required to setup the computer.
        /// </summary>
        private static readonly string[] ValidationProperties = { NameConstant, UserNameConstant, PwdConstant };

        #endregion

        /// <summary>
        /// Every string starts empty and both flags start false, so a new Computer is not IsValid
        /// until Name, UserName and Password are all set.
        /// </summary>
        public Computer()
            : this(string.Empty, string.Empty, string.Empty, string.Empty, false, false)
        {
        }

        public Computer(string computerName)
            : this(computerName, string.Empty, string.Empty, string.Empty, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Computer"/> class.
        /// </summary>
        /// <param name="name">dns name</param>
        /// <param name="userName">username</param>
        /// <param name="encryptedPwd">encryted pwd</param>
        /// <param name="domain">domain</param>
        /// <param name="useGlobalDomainCredentials"></param>
        /// <param name="isPlatformChecked"></param>
        public Computer(string name, string userName, string domain, string encryptedPwd, bool useGlobalDomainCredentials, bool isPlatformChecked)
        {
            // The parameter order puts domain before encryptedPwd. The value stored in Password is
            // the string that ValidatePassword later hands to the DPAPI comparison helper.
            Name = name;
            UserName = userName;
            Password = encryptedPwd;
            Domain = domain;
            UseGlobalDomainCredentials = useGlobalDomainCredentials;
            IsPlatformChecked = isPlatformChecked;
        }

        public override int GetHashCode()
        {
            // Hashes the upper-cased Name so that computers equal by name share a hash code.
            return Name == null ? 0 : Name.ToUpperInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Computer);
        }

        /// <summary>
        /// Both names are upper-cased with the invariant culture and then compared ordinally, so
        /// "srv-01" equals "SRV-01". Credentials, domain and flags play no part, and a null other
        /// gives false.
        /// </summary>
        public bool Equals(Computer other)
        {
            var result = false;
            if (other == null)
            {
                return result;
            }

            if (Name.ToUpperInvariant().Equals(other.Name.ToUpperInvariant(), StringComparison.Ordinal))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Validates all the required properties with no error message returned (ensures state of class always valid).
        /// </summary>
        public bool IsValid
        {
            // Checks run in the order Name, UserName, Pwd and stop at the first non-empty message.
            // The format checks return string.Empty on success, and that counts as passing just as
            // null does.
            get
            {
                foreach (var property in ValidationProperties)
                {
                    if (!string.IsNullOrEmpty(ValidateData(property)))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public string this[string columnName]
        {
            // Binding validation calls this with a property name and shows any non-null, non-empty
            // string as that property's error.
            get { return ValidateData(columnName); }
        }

        public string Error
        {
            // Null here means no object-level error. Every message is reported per property
            // through the indexer.
            get { return null; }
        }

        public bool IsPlatformChecked { get; set; }

        /// <summary>
        /// Names outside ValidationProperties return null before the switch is reached. In each
        /// case a null or empty value returns its missing-value message at once, and otherwise the
        /// format check decides. The password case checks presence only.
        /// </summary>
        private string ValidateData(string propertyName)
        {
            string result = null;

            if (Array.IndexOf(ValidationProperties, propertyName) < 0)
            {
                return null;
            }

            switch (propertyName)
            {
                case NameConstant:
                    if (string.IsNullOrEmpty(Name))
                    {
                        return StringTable.GetString("ERROR_MISSING_HOSTNAME");
                    }
                    result = ValidateComputerNameIPAddress();
                    break;

                case UserNameConstant:
                    if (string.IsNullOrEmpty(UserName))
                    {
                        return StringTable.GetString("ERROR_MISSING_USERNAME");
                    }
                    result = ValidateUserName();
                    break;

                case PwdConstant:
                    if (string.IsNullOrEmpty(Password))
                    {
                        result = StringTable.GetString("ERROR_MISSING_PASSWORD");
                    }
                    break;
            }

            return result;
        }

        private string ValidateUserName()
        {
            var result = string.Empty;
            // A leading or trailing backslash, as in "\admin" or "CORP\", is treated as an
            // incomplete name and gets the same message as an empty one.
            if (UserName.StartsWith(@"\") || UserName.EndsWith(@"\"))
            {
                return StringTable.GetString("ERROR_MISSING_USERNAME");
            }
            return result;
        }


        /// <summary>
        /// validate Password
        /// </summary>
        /// <param name="confirmPwd"></param>
        /// <returns></returns>
        public bool ValidatePassword(SecureString confirmPwd)
        {
            // A null or empty confirmation returns false without any comparison. Otherwise the
            // result is whatever the DPAPI comparison of the stored Password and the confirmation
            // returns.
            var result = false;

            if (StringOperations.IsNullOrEmpty(confirmPwd))
            {
                return result;
            }
            result = StringOperations.DpapiSecureEqualsUsingCustomEncoding(Password, confirmPwd);

            return result;
        }

        /// <summary>
        /// Validate Computer Name IP Address
        /// </summary>
        /// <returns></returns>
        private string ValidateComputerNameIPAddress()
        {
            var result = string.Empty;
            // An empty name returns string.Empty here because ValidateData has already reported it
            // as missing.
            if (string.IsNullOrEmpty(Name))
            {
                return result;
            }

            string invalidChars = "` ~!@#$%^&*()=+[]{}\\|;:'\",<>/?";

            if (Name.IndexOfAny(invalidChars.ToCharArray()) != -1)
            {
                result = StringTable.GetString("ERROR_INVALID_HOST_IPADDRESS");
            }
            if (Name.Length == 0)
            {
                result = StringTable.GetString("ERROR_INVALID_HOST_IPADDRESS");
            }
            return result;
        }
    }
}
