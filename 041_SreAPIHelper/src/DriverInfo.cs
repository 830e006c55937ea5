using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using UI.Common;

namespace SreAPI.Helper
{
    /// <summary>
    /// Driver information class.
    /// </summary>
    public class DriverInfo
    {
        #region Data Members

        /// <summary>
        /// Backing Field.
        /// </summary>
        private DriverSourceType _driverSourceType;

        /// <summary>
        /// Backing Field.
        /// </summary>
        private IEnumerable<Version> _x86CompatibleOSVersionList;

        /// <summary>
        /// Backing Field.
        /// </summary>
        private IEnumerable<Version> _x64CompatibleOSVersionList;

        /// <summary>
        /// Compatible OS versions for this driver.
        /// </summary>
        private double[] x86CompatibleOSVersions;

        /// <summary>
        /// Compatible OS versions for this driver.
        /// </summary>
        private double[] x64CompatibleOSVersions;

        /// <summary>
        /// Delimiter used to separate operating system names.
        /// </summary>
        private string OS_INFO_DELIMITER = ", ";

        #endregion

        #region Properties

        /// <summary>
        /// Comp driver info OBJ
        /// </summary>
        internal SreAPIComEx.DriverInfo ComDriverInfo { get; private set; }

        /// <summary>
        /// Sets value indicating whether INF should be copied to final target or not.
        /// </summary>
        public bool CopyDDBOnly
        {
            set
            {
                // Writes straight through to the COM object with no null check, so this throws on
                // an instance made by the parameterless constructor.
                this.ComDriverInfo.CopyDDBOnly = value;
            }
        }

        /// <summary>
        /// Driver source - used to populate the filter drop-down and the DriverSourceType property
        /// </summary>
        public DriverSourceTypeWithPlatform DriverSourceTypeWithPlatform { get; set; }

        /// <summary>
        /// Driver source - automatically set based on the WD.
        /// </summary>
        public DriverSourceType DriverSourceType
        {
            get
            {
                return _driverSourceType;
            }

            set
            {
                _driverSourceType = value;
                // Only Local and UserDefined map to a platform-specific source; other values leave
                // DriverSourceTypeWithPlatform unchanged, as does a platform other than x86 or
                // x64.
                switch (value)
                {
                    case DriverSourceType.Local:
                        if (this.Platform == Helper.Platform.x86)
                        {
                            this.DriverSourceTypeWithPlatform = DriverSourceTypeWithPlatform.Local_32Bit;
                        }
                        else if (this.Platform == Helper.Platform.x64)
                        {
                            this.DriverSourceTypeWithPlatform = DriverSourceTypeWithPlatform.Local_64Bit;
                        }
                        break;
                    case DriverSourceType.UserDefined:
                        if (this.Platform == Helper.Platform.x86)
                        {
                            this.DriverSourceTypeWithPlatform = DriverSourceTypeWithPlatform.UserDefined_32Bit;
                        }
                        else if (this.Platform == Helper.Platform.x64)
                        {
                            this.DriverSourceTypeWithPlatform = DriverSourceTypeWithPlatform.UserDefined_64Bit;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Property specifying if driverInfo present in this class is valid
        /// Use this field to check validity only when DriverInfo(DPInfo info) constructor is parsed with null parameter.
        /// In such scenario, IsValid will be false.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Gets the version of the OEM driver.
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Gets the free description of the OEM driver, defined in [Description] section in INF file.
        /// UI should use IDriverInfo2.Config property to check whether if its folder node 
        /// before using the GetDescription method.
        /// </summary>
        public string Name 
        {
           get
            {
                if (this.ComDriverInfo != null)
                {
                    return this.ComDriverInfo.Description;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets true if the driver is digitally signed; otherwise, returns false.
        /// </summary>
        public bool IsDigitallySigned
        {
            get
            {
                // A missing COM object reads as unsigned rather than throwing.
                return (null != this.ComDriverInfo && this.ComDriverInfo.IsDigitallySigned);
            }
        }

        /// <summary>
        /// Gets the Digital Signature Issuer.
        /// </summary>
        public string DigitalSignatureIssuer
        {
            get
            {
                if (null != this.ComDriverInfo && 
                    !string.IsNullOrEmpty(this.ComDriverInfo.DigitalSignatureIssuer))
                {
                    return this.ComDriverInfo.DigitalSignatureIssuer;
                }
                // An empty issuer is shown as the not-signed message, even if IsDigitallySigned is
                // true.
                return Strings.MSG_DRIVER_NOT_SIGNED;
            }
        }

        /// <summary>
        /// Gets the driver platform.
        /// </summary>
        public string DriverPlatform
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    // Multiplatform wins over the COM platform value, so a 64-bit package flagged
                    // multiplatform still shows both.
                    if (this.IsMultiplatform)
                    {
                        return Strings.ID_32BIT_64BIT;
                    }

                    switch (this.ComDriverInfo.Platform)
                    {
                        case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_32:
                            return Strings.ID_32BIT;
                        case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_64:
                            return Strings.ID_64BIT;
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Gets the driver platform.
        /// </summary>
        public Platform Platform
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    switch (this.ComDriverInfo.Platform)
                    {
                        case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_32:
                            return Platform.x86;
                        case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_64:
                            return Platform.x64;
                    }
                }

                // Any unrecognised or missing architecture falls back to x64, so callers cannot
                // tell "unknown" from x64 here.
                return Platform.x64;
            }
        }

        /// <summary>
        /// Gets the GUID of the OEM driver package.
        /// </summary>
        public string ID
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    return this.ComDriverInfo.GUID;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the free provider text of the OEM driver, defined in [Version] section in INF file.
        /// </summary>
        public string Provider
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    return this.ComDriverInfo.Provider;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the free setup class name of the OEM driver, defined in [Version] section in INF file.
        /// </summary>
        public string Class
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    return this.ComDriverInfo.Class;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the full path to the OEM driver package's INF file, defined in [Version] section in INF file.
        /// </summary>
        public string DriverInfFile
        {
            get
            {
                if (null != this.ComDriverInfo)
                {
                    return this.ComDriverInfo.InfFilePath;
                }
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Indicates whether the INF is multiplatform, supporting both 32-bit and 64-bit.
        /// </summary>
        public bool IsMultiplatform { get; set;}

        /// <summary>
        /// Gets the entire on-disk path of the SYS files within the driver package, defined in [Version] section in INF file.
        /// Driver.SysFiles may contain more than one file as in the case of DKMS drivers.
        /// </summary>
        public List<string> DriverSysFiles { get; private set; }

        /// <summary>
        /// Gets the entire on-disk path of the SYS file within the driver package, defined in [Version] section in INF file.
        /// </summary>
        public string DriverSysFile { get; private set; }

        /// <summary>
        /// Gets the Description text as per INF file for the driver.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets the list of supported client operating systems for a particular device driver.
        /// </summary>
        public string SupportedClientOperatingSystems { get; private set; }

        /// <summary>
        /// Gets the list of supported server operating systems for a particular device driver.
        /// </summary>
        public string SupportedServerOperatingSystems { get; private set; }

        /// <summary>
        /// Gets OS version list of x86 compatible driver.
        /// </summary>
        public IEnumerable<Version> X86CompatibleOSVersionList
        {
            get
            {
                try
                {
                    // Converted once and cached; the arrays are only set by UpdateDriverInfo, so a
                    // later change to them is not reflected. Each double becomes a major.minor
                    // Version, for example 6.1 gives 6.1.
                    if (_x86CompatibleOSVersionList == null && this.x86CompatibleOSVersions != null)
                    {
                        _x86CompatibleOSVersionList = Array.ConvertAll(this.x86CompatibleOSVersions, doubleValue => doubleValue.ConvertToMajorWithSingleDecimalMinorVersion());
                    }
                }
                finally
                {
                    // Runs even if the conversion throws, so the getter yields an empty list
                    // instead of null; the exception itself still propagates.
                    if (_x86CompatibleOSVersionList == null)
                    {
                        _x86CompatibleOSVersionList = new List<Version>();
                    }
                }
                return _x86CompatibleOSVersionList;
            }
        }

        /// <summary>
        /// Gets OS version list of x64 compatible driver.
        /// </summary>
        public IEnumerable<Version> X64CompatibleOSVersionList
        {
            get
            {
                try
                {
                    if (_x64CompatibleOSVersionList == null && this.x64CompatibleOSVersions != null)
                    {
                        _x64CompatibleOSVersionList = Array.ConvertAll(this.x64CompatibleOSVersions, doubleValue => doubleValue.ConvertToMajorWithSingleDecimalMinorVersion());
                    }
                }
                finally
                {
                    if (_x64CompatibleOSVersionList == null)
                    {
                        _x64CompatibleOSVersionList = new List<Version>();
                    }
                }
                return _x64CompatibleOSVersionList;
            }
        }

        /// <summary>
        /// Updates the _driverinfo object.
        /// </summary>
        private void UpdateDriverInfo()
        {
            try
            {
                // Update OS details
                object oOSVersionList = null;
                object oOSVersionListx64 = null;
                // The COM call returns untyped variants; anything that is not a double array ends
                // up as null here and is treated as "no compatible versions".
                this.ComDriverInfo.GetCompatibleOSVersion(out oOSVersionList, out oOSVersionListx64);
                this.x86CompatibleOSVersions = oOSVersionList as double[];
                this.x64CompatibleOSVersions = oOSVersionListx64 as double[];

                // Only the list for the driver's own platform feeds the supported-OS text; an
                // empty list leaves both OS strings null.
                switch (this.ComDriverInfo.Platform)
                {
                    case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_32:
                        if (this.x86CompatibleOSVersions != null && this.x86CompatibleOSVersions.Length > 0)
                        {
                            FormatSupportedOperatingSystemsList(this.x86CompatibleOSVersions);
                        }
                        break;
                    case SreAPIComEx.eSRD_ARCHITECTURE.eSRD_ARCHITECTURE_64:
                        if (this.x64CompatibleOSVersions != null && this.x64CompatibleOSVersions.Length > 0)
                        {
                            FormatSupportedOperatingSystemsList(this.x64CompatibleOSVersions);
                        }
                        break;
                }

                // Update SYS files details
                // if the object can be cast to OLEVariant, then convert it to a string array
                // otherwise the object is already a string array.  This is needed to handle custom enumerator code paths,
                // where we may get the information from a different source.
                if (this.ComDriverInfo.DriverFiles is IEnumerable<string> )
                {
                    List<string> fileList;
                    // Keeps only .sys files; when there are none the single placeholder message
                    // stands in so First() below never throws on an empty list.
                    fileList = (this.ComDriverInfo.DriverFiles as IEnumerable<string>).
                                Where(file =>
                                    Path.GetExtension(file).EndsWith(".sys", StringComparison.InvariantCultureIgnoreCase)).
                                        DefaultIfEmpty(Strings.MSG_INFO_NOT_AVAILABLE).ToList();

                    StringBuilder sysFilesString = new StringBuilder(fileList.First());
                    this.DriverSysFiles = new List<string>();
                    // The placeholder is shown in DriverSysFile but never added to DriverSysFiles,
                    // so that list stays empty when no .sys file exists.
                    if (fileList.First() != Strings.MSG_INFO_NOT_AVAILABLE)
                    {
                        this.DriverSysFiles.Add(fileList.First());
                    }

                    for (int count = 1; count < fileList.Count(); count++)
                    {
                        this.DriverSysFiles.Add(fileList[count]);
                        // Files after the first are joined by a comma and a line break, for
                        // example "a.sys, \r\nb.sys".
                        sysFilesString.Append(string.Format(", {0}", Environment.NewLine));
                        sysFilesString.Append(fileList[count]);
                    }

                    this.DriverSysFile = sysFilesString.ToString();
                }

                else
                {
                    // When DriverFiles is not a string sequence, DriverSysFiles stays null, which
                    // Equals treats as having no SYS files.
                    this.DriverSysFile = Strings.MSG_INFO_NOT_AVAILABLE;
                }
            }
            catch (Exception ex)
            {
                LogText.Write(ex, Framework.Types.MessageType.Error);
                // Any COM or parsing failure leaves all three display strings as the not-available
                // message instead of failing construction.
                this.DriverSysFile = Strings.MSG_INFO_NOT_AVAILABLE;
                this.SupportedClientOperatingSystems = Strings.MSG_INFO_NOT_AVAILABLE;
                this.SupportedServerOperatingSystems = this.DriverSysFile = Strings.MSG_INFO_NOT_AVAILABLE;
            }
        }

        /// <summary>
        /// Used by UI to determine if the user selected this driver or not.
        /// </summary>
        public bool IsSelected { get; set; }

        /// <summary>
        /// Used by UI to determine if the user viewed details of this driver.
        /// </summary>
        public bool IsDetailsViewVisible { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the DriverInfo class.
        /// </summary>
        public DriverInfo()
        {
            // Leaves ComDriverInfo null and IsValid false, so the getters return empty values and
            // Equals is always false.
            this.Version = new Version();
        }

        /// <summary>
        /// Initializes a new instance of the DriverInfo class.
        /// </summary>
        /// <param name="driverInfo"><see cref="Driver"/> class.</param>
        public DriverInfo(SreAPIComEx.DriverInfo driverInfo)
        {
            if (driverInfo == null)
            {
                throw new ArgumentNullException("driverInfo");
            }

            this.ComDriverInfo = driverInfo;
            // Version is built from the COM version string and throws if it is not a parsable
            // version.
            this.Version = new Version(driverInfo.Version);
            this.IsValid = true;
            // UpdateDriverInfo must run first because UpdateStorageTarget reads the compatible
            // version lists it fills in.
            this.UpdateDriverInfo();
            this.UpdateStorageTarget();
        }

        /// <summary>
        /// Initializes a new instance of the DriverInfo class.
        /// </summary>
        /// <param name="driverInfo"><see cref="Driver"/> class.</param>
        /// <param name="driverSourceType">Driver source type.</param>
        public DriverInfo(SreAPIComEx.DriverInfo driverInfo, DriverSourceType driverSourceType)
            : this(driverInfo)
        {
            // Set after the base constructor because the setter reads Platform from the COM object
            // assigned there.
            this.DriverSourceType = driverSourceType;
        }

        /// <summary>
        /// Formats supported operating systems list.
        /// </summary>
        /// <param name="OSversions">OS versions.</param>
        private void FormatSupportedOperatingSystemsList(double[] OSversions)
        {
            if (OSversions == null)
            {
                throw new ArgumentNullException("OSversions");
            }

            StringBuilder clientOS = new StringBuilder(string.Format("{0}: ", Strings.ID_WINDOWS_CLIENT));
            StringBuilder serverOS = new StringBuilder(string.Format("{0}: ", Strings.ID_WINDOWS_SERVER));

            foreach (double version in OSversions)
            {
                string win10 = "10";
                string win2016 = "2016";
                string win2019 = "2019";
                string win2022 = "2022";

                // "N1" with the invariant culture always gives one decimal, for example 10 becomes
                // "10.0", so the single-digit cases "5" and "6" are never produced.
                string strVersion = version.ToString("N1", CultureInfo.InvariantCulture);
                // The pattern accepts one or two digits, a dot and more digits; a value of 100 or
                // more matches only its first two digits.
                Match match = Regex.Match(strVersion, @"\d{1,2}\.*\d*", RegexOptions.None);
                if (match.Success)
                {
                    switch (match.Groups[0].Value)
                    {
                        case "5":
                        case "5.0":
                            clientOS.Append(string.Format("{0}{1}", "2000", OS_INFO_DELIMITER));
                            break;
                        case "5.1":
                            clientOS.Append(string.Format("{0}{1}", "XP", OS_INFO_DELIMITER));
                            break;
                        case "5.2":
                            serverOS.Append(string.Format("{0}{1}", "2003", OS_INFO_DELIMITER));
                            break;
                        case "6":
                        case "6.0":
                            clientOS.Append(string.Format("{0}{1}", "Vista", OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", "2008", OS_INFO_DELIMITER));
                            break;
                        case "6.1":
                            clientOS.Append(string.Format("{0}{1}", "7", OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", "2008 R2", OS_INFO_DELIMITER));
                            break;
                        case "6.2":
                            clientOS.Append(string.Format("{0}{1}", "8", OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", "2012", OS_INFO_DELIMITER));
                            break;
                        case "6.3":
                            clientOS.Append(string.Format("{0}{1}", "8.1", OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", "2012 R2", OS_INFO_DELIMITER));
                            break;
                        // Win10 shows 1, 2 or 3 digit version numbers. Ex. 10.0.10240 
                        // Hence, check for "10.0" string
                        case "10.0":
                            // A 10.0 entry lists every client and server name sharing that version
                            // number.
                            clientOS.Append(string.Format("{0}{1}", win10, OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", win2016, OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", win2019, OS_INFO_DELIMITER));
                            serverOS.Append(string.Format("{0}{1}", win2022, OS_INFO_DELIMITER));
                            clientOS.Append(string.Format("{0}{1}", "11", OS_INFO_DELIMITER));
                            break;
                    }
                }
            }

            // Trims the trailing ", " (two characters); if nothing was appended the text keeps
            // only its heading, such as "Windows client: ".
            if (clientOS.ToString().EndsWith(OS_INFO_DELIMITER))
            {
                this.SupportedClientOperatingSystems = clientOS.Remove(clientOS.Length - 2, 2).ToString();
            }
            else
            {
                this.SupportedClientOperatingSystems = clientOS.ToString();
            }

            if (serverOS.ToString().EndsWith(OS_INFO_DELIMITER))
            {
                this.SupportedServerOperatingSystems = serverOS.Remove(serverOS.Length - 2, 2).ToString();
            }
            else
            {
                this.SupportedServerOperatingSystems = serverOS.ToString();
            }
        }

        /// <summary>
        /// Determines whether the specified Object is equal to the current DriverInfo.
        /// </summary>
        /// <param name="obj">The Object to compare with the current DriverInfo.</param>
        /// <returns>Returns true if the specified Object is equal to the current DriverInfo; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                DriverInfo DriverInfoObj = obj as DriverInfo;
                if (DriverInfoObj != null)
                {
                    // Both sides must be valid, so instances from the parameterless constructor
                    // never compare equal, not even to themselves.
                    if (DriverInfoObj.IsValid && this.IsValid &&
                        DriverInfoObj.Class == this.Class &&
                        DriverInfoObj.ID == this.ID &&
                        DriverInfoObj.Provider == this.Provider &&
                        DriverInfoObj.Platform == this.Platform)
                    {
                        // Without SYS files on either side, Name alone decides equality.
                        if (this.DriverSysFiles == null || DriverInfoObj.DriverSysFiles == null ||
                            this.DriverSysFiles.Count == 0 || DriverInfoObj.DriverSysFiles.Count == 0)
                        {
                            return this.Name.Equals(DriverInfoObj.Name);
                        }

                        // Check SYS file first
                        return this.DriverSysFiles.Exists(sysFile =>
                                DriverInfoObj.DriverSysFiles.Exists(customSysFile =>
                                    Path.GetFileName(customSysFile).Equals(Path.GetFileName(sysFile))));
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// UpdateStorageTarget.
        /// </summary>
        private void UpdateStorageTarget()
        {
            // Only major.minor of the environment WIM version is kept, so it can match the
            // two-part versions in the compatible lists.
            Version winVersion = new Version(RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.WimVersion.ToString(2));
            switch (Platform)
            {
                case Platform.x86:
                    {
                        // The environment platform is tested as bit flags; if it lacks the
                        // driver's platform StorageTarget stays at its default value.
                        if ((RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform & Platform.x86) == Platform.x86)
                        {
                            StorageTarget = GetStorageTarget(winVersion, Platform);
                        }

                        break;
                    }

                case Platform.x64:
                    {
                        if ((RecoveryEnvironmentSettings.CurrentRecoveryEnvironment.Platform & Platform.x64) == Platform.x64)
                        {
                            StorageTarget = GetStorageTarget(winVersion, Platform);
                        }

                        break;
                    }

                default: 
                    {
                        StorageTarget = DriverStorageTarget.UNKNOWN;
                        break;
                    }
            }
        }

        /// <summary>
        /// Gets StorageTarget.
        /// </summary>
        public DriverStorageTarget StorageTarget { get; private set; }

        /// <summary>
        /// Get StorageTarget (WIM, DDB, Both, NOT SUPPORTED) based on version passed.
        /// </summary>
        /// <param name="winVersion">Wim version.</param>
        /// <param name="platform">Platform.</param>
        /// <returns><see cref="DriverStorageTarget"/>.</returns>
        public DriverStorageTarget GetStorageTarget(Version winVersion, Platform platform)
        {
            if (null == winVersion)
            {
                throw new ArgumentNullException("winVersion");
            }

            switch (platform)
            {
                case Platform.x86:
                    // An exact match means the driver can go into both the WIM and the driver
                    // database.
                    if (X86CompatibleOSVersionList.Any(version => version == winVersion))
                    {
                        return DriverStorageTarget.WIM_AND_DDB;
                    }
                    else if (X86CompatibleOSVersionList.Any(version => version < winVersion))
                    {
                        // Default value of CopyDDBOnly bool is false so INF's are copied in WIM also.
                        // Clean up driverstore to make sure below code is not executed if CopyDDBOnly value is set to false.
                        // if driver is not compatible with WIM version modify CopyDDBOnly value to true to copy only INF in DDB.
                        this.CopyDDBOnly = true;

                        // Driver is of only DDB type and not compactable.
                        return DriverStorageTarget.DDB_ONLY;
                    }
                    break;

                case Platform.x64:
                    if (X64CompatibleOSVersionList.Any(version => version == winVersion))
                    {
                        return DriverStorageTarget.WIM_AND_DDB;
                    }
                    else if (X64CompatibleOSVersionList.Any(version => version < winVersion))
                    {
                        // Default value of CopyDDBOnly bool is false so INF's are copied in WIM also.
                        // Clean up driverstore to make sure below code is not executed if CopyDDBOnly value is set to false.
                        // if driver is not compatible with WIM version modify CopyDDBOnly value to true to copy only INF in DDB.
                        this.CopyDDBOnly = true;

                        // Driver is of only DDB type and not compactable.
                        return DriverStorageTarget.DDB_ONLY;
                    }
                    break;
            }

            // Also reached for an empty list, or for any platform other than x86 and x64.
            return DriverStorageTarget.NOT_SUPPORTED;
        }
    }
}
