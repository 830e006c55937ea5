/*
 * Defines the values that make up the telemetry payload. TelemetryItem holds the key sent for the
 * value and a virtual GetValue that subclasses override to compute one string from the shared
 * setup data, the registry, WMI or a constant. Most items read entries written earlier in setup,
 * such as the install mode, command-line switches, the install return code and the feature list,
 * and turn them into short codes like "0" and "1". InstallErrorStringTI also writes a generic
 * failure message back into shared data when none is set yet.
 */
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;
using System;
using System.Diagnostics.Tracing;
using System.Management;
using System.Runtime.InteropServices;


namespace BackupExec.SSRSeqDlgs.Telemetry
{
    /// <summary>
    /// Base item whose Name is used as the key in the name=value payload. Subclasses set Name in
    /// their constructors; the base GetValue returns an empty string.
    /// </summary>
    public class TelemetryItem
    {
        public const string STRING_TRUE = "1";
        public const string STRING_FALSE = "0";
        public string Name;

        public virtual string GetValue(SharedData sd)
        {
            string ret = "";

            return ret;
        }

    }

    //Jalnelor System Recovery Version
    public class SSRVersionTI : TelemetryItem
    {
        public SSRVersionTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Reduces the product version to major.minor, e.g. "10.0.0.1128" gives first dot at 2,
        /// second at 4, and Substring(0, 4) gives "10.0". With fewer than two dots the second
        /// IndexOf returns -1, Substring throws, and Gather gives up on the whole payload.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "";
            string msiValue;
            int i;

            msiValue = sd.GetString("CURRENT_PRODUCT_VESION");
            //For MSI Value like 10.0.0.1128 we need 10.0 for our telemetry place
            //Find the first "."
            i = msiValue.IndexOf(".");
            //Find the second "."
            i = msiValue.IndexOf(".", i + 1);
            //Pull back everything before the second "."
            ret = msiValue.Substring(0, i);

            return ret;
        }

    }

    //Jalnelor System Recovery Build

     public class SSRBuildIT : TelemetryItem
    {
        public SSRBuildIT(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Sends the full version string unchanged, whereas the version item sends only its first
        /// two parts.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "";

            ret = sd.GetString("CURRENT_PRODUCT_VESION");

            return ret;
        }

    }

    //Jalnelor System Recovery Product Code
    public class ProductIT : TelemetryItem
    {
        public ProductIT(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "";

            ret = "SSR";

            return ret;
        }

    }

    //Addon value always comes up as SSR
    public class AddonIT : TelemetryItem
    {
        public AddonIT(string str)
        {
            Name = "addon";
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "";

            ret = "SSR";

            return ret;
        }
    }

    //Name of the module that this installer installs
    public class ModuleIT : TelemetryItem
    {
        public ModuleIT(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "";

            ret = "BKUPEXEC";

            return ret;
        }
    }

    public class InstallTimeTI : TelemetryItem
    {
        public InstallTimeTI(string str)
        {
            Name = "InstallElapsedTime";
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "";

            ret = sd.GetString("SHARED_STRING_INSTALL_TIME");
            return ret;
        }
    }

    public class InstallStatusTI : TelemetryItem
    {
        public InstallStatusTI(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            // Defaults to "0" when the return code was never stored, so an install that did not
            // reach that point reports failure.
            string ret = TelemetryItem.STRING_FALSE;

            //BE_INT_INSTALL_RETVAL was set by the install part of the sequence
            if (sd.intDictionary.ContainsKey("BE_INT_INSTALL_RETVAL"))
            {
                int real_retVal = 0;
                real_retVal = sd.GetInt("BE_INT_INSTALL_RETVAL");

                // Return codes 0, 3010 and 1641 all count as success here, and
                // InstallErrorStringTI uses the same three codes.
                if ((real_retVal == 0) ||
                    (real_retVal == 3010) ||
                    (real_retVal == 1641))
                {
                    ret = TelemetryItem.STRING_TRUE;
                }
            }

            return ret;
        }
    }

    public class IsUpgradeTI : TelemetryItem
    {
        public IsUpgradeTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Encodes the install mode as a number: "2" for upgrade, "5" for minor upgrade, "3" for
        /// maintenance, "4" for maintenance with /UNINSTALL:, and "1" for any other mode.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "1";

            if (sd.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_UPGRADE_MODE)
            {
                ret = "2";
            }
            else if (sd.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE)
            {
                if (sd.stringDictionary.ContainsKey("/UNINSTALL:"))
                {
                    ret = "4";
                }
                else
                {
                    ret = "3";
                }
            }
            else if (sd.GetInt("SSR_INSTALL_MODE") == SSRInstallDefines.INT_INSTALL_MINOR_UPGRADE_MODE)
            {
                ret = "5";
            }
            return ret;
        }
    }

    public class IsSSRManagedTI : TelemetryItem
    {
        public IsSSRManagedTI(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "0";

            // Only the exact string "1" counts as managed; a missing /SSRMS: entry falls back to
            // "0".
            if (sd.GetString("/SSRMS:", "0").Equals("1"))
            {
                ret = "1";
            }
            return ret;
        }
    }

    public class IsSilentTI : TelemetryItem
    {
        public IsSilentTI(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "0";

            // Only the presence of the /S: key matters here, not its value.
            if (sd.stringDictionary.ContainsKey("/S:"))
            {
                ret = "1";
            }

            return ret;
        }
    }

    // In this case, setup will set the language when it brings up the dialog.
    public class SSRLangIT : TelemetryItem
    {
        public SSRLangIT(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Maps the two-letter /SSRLANG: code to a numeric language ID, e.g. "DE" gives "1031". The
        /// comparisons are case-sensitive and exact, so "de", an unknown code or a blank value all
        /// keep the default "1033".
        /// </summary>
        public override string GetValue(SharedData sd)
        {

            string ret = "1033";      // default to EN
            string sLang = sd.GetString("/SSRLANG:");

            if (sLang.Trim() != "")
            {
                if (sLang == "CH")
                {
                    ret = "1028";
                }

                if (sLang == "DE")
                {
                    ret = "1031";
                }

                if (sLang == "EN")
                {
                    ret = "1033";
                }

                if (sLang == "ES")
                {
                    ret = "1034";
                }

                if (sLang == "FR")
                {
                    ret = "1036";
                }

                if (sLang == "IT")
                {
                    ret = "1040";
                }

                if (sLang == "JP")
                {
                    ret = "1041";
                }

                if (sLang == "KO")
                {
                    ret = "1042";
                }

                if (sLang == "PT")
                {
                    ret = "1046";
                }

                if (sLang == "RU")
                {
                    ret = "1049";
                }

                if (sLang == "ZH")
                {
                    ret = "2052";
                }
            }
            return ret;
        }
    }

    public class TypicalInstallTI : TelemetryItem
    {
        public TypicalInstallTI(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            string ret = "0";

            if (sd.GetBool("SSR_BOOL_INSTALL_TYPICAL"))
            {
                ret = "1";
            }
            return ret;
        }
    }

    public class IsDefaultInstallPathTI : TelemetryItem
    {
        public IsDefaultInstallPathTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Reports "1" only when /DEST: equals the Program Files folder plus the fixed product
        /// subfolder, with a trailing backslash. The comparison is exact and case-sensitive, so the
        /// same path without the final backslash gives "0".
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "0";

            string defPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if (!defPath.EndsWith("\\"))
            {
                defPath = defPath + "\\";
            }
            defPath = defPath + "Gardetec\\Gardetec System Recovery\\";

            if (sd.GetString("/DEST:") == defPath) {
                ret = "1";
            }

            return ret;
        }
    }

    public class InstalledOptionsTI : TelemetryItem
    {
        public InstalledOptionsTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Joins the MSI names of the features marked as installing with ':', e.g. two such
        /// features A and B give "A:B". It gives an empty string when none are installing.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "";

            // Expects the SERIALINFO entry to hold an SSRInstInfo; any other type makes the cast
            // throw, which ends the gather.
            SSRInstInfo instinfo = (SSRInstInfo)sd.GetObject("SERIALINFO");

            foreach (FeatureItem TempFeature in instinfo.featureList)
            {
                if (TempFeature.IsInstalling)
                {
                    if (!string.IsNullOrEmpty(ret))
                    {
                        ret = ret + ":";
                    }
                    ret = ret + TempFeature.MSIFeatureName;
                }
            }
            return ret;
        }
    }

    public class InstallErrorCodeTI : TelemetryItem
    {
        public InstallErrorCodeTI(string str)
        {
            Name = str;
        }

        public override string GetValue(SharedData sd)
        {
            // Sends the stored return code as a decimal string, or "0" when none was stored, which
            // makes a run without a code look like a successful one.
            string ret = "0";

            if (sd.intDictionary.ContainsKey("BE_INT_INSTALL_RETVAL"))
            {
                ret = sd.GetInt("BE_INT_INSTALL_RETVAL").ToString();
            }

            return ret;
        }
    }

    // Installer Code where the initial installed happened
    public class ProdInstallCode : TelemetryItem
    {
        public ProdInstallCode(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Sends "0" unless setup stored an installer ID under SHARED_STRING_FAILED_INSTALLER_ID.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "0";

            if (sd.stringDictionary.ContainsKey("SHARED_STRING_FAILED_INSTALLER_ID"))
            {
                ret = sd.GetString("SHARED_STRING_FAILED_INSTALLER_ID");
            }
           
            return ret;
        }
    }  
   
    // Is Hardware is SurfacePro
    public class IsSurfacePro : TelemetryItem
    {
        public IsSurfacePro(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Queries WMI Win32_ComputerSystem and returns the Model text itself, not "1", for the
        /// first instance whose model starts with "Surface". It returns "0" when no model matches.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "0";
            ManagementClass mbs = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection mboc = mbs.GetInstances();

            if (mboc.Count != 0)
            {
                foreach (ManagementObject mo in mboc)
                {
                    string str = mo["Model"].ToString();

                    //Check if hardware is SurfacePro
                    if (str.StartsWith("Surface"))
                    {
                        return str;
                    }
                   
                   
                }
            }
            return ret;
        }
    }
     public class InstallErrorStringTI : TelemetryItem
    {
        public InstallErrorStringTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// GetInt with a default of 0 treats a missing return code as success, so no message is
        /// created. For a code such as 1603 with no stored message, a generic message containing
        /// that code is stored in shared data first, and the stored message is returned.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            int real_retVal = sd.GetInt("BE_INT_INSTALL_RETVAL", 0);

            // Detect if there's a generic install error to report.
            if ((real_retVal != 0) &&
                (real_retVal != 3010) &&
                (real_retVal != 1641))
            {
                if (sd.GetString("SHARED_STRING_FAILED_INSTALLER_MSG").Equals("") == true)
                {
                    string lastMsg = string.Format("Jalnelor System Recovery install failed with error code {0}.", real_retVal.ToString());
                    sd.SetString("SHARED_STRING_FAILED_INSTALLER_MSG", lastMsg);
                }
            }

            return sd.GetString("SHARED_STRING_FAILED_INSTALLER_MSG");
        }
    }

    public class OSVerTI : TelemetryItem
    {
        public const string REG_VALUE_PRODUCT_NAME = "ProductName";
        public const string REG_VALUE_CURRENT_BUILD = "CurrentBuild";
        public const string REG_PATH_CURRENT_VERSION = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

        [StructLayout(LayoutKind.Sequential)]
        private struct OSVERSIONINFOEX
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;
            public byte wReserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PRTL_OSVERSIONINFOW
        {
            public int dwOSVersionInfoSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string szCSDVersion;
            public short wServicePackMajor;
            public short wServicePackMinor;
            public short wSuiteMask;
            public byte wProductType;            
            public byte wReserved;
        }

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int RtlGetVersion(ref PRTL_OSVERSIONINFOW lpVersionInformation);        

        [DllImport("kernel32.dll")]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int nIndex);

        const int VER_NT_WORKSTATION = 1;
        const int SM_SERVERR2 = 89;

        /* Declare the DLL import */
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        public OSVerTI(string str)
        {
            Name = str;
        }

        /// <summary>
        /// Joins the registry ProductName and CurrentBuild with a space, e.g. a product name X and
        /// build 19045 give "X 19045". A missing value becomes an empty string. Any exception, such
        /// as a missing key making GetValue return null, is logged, and the item sends an empty
        /// value.
        /// </summary>
        public override string GetValue(SharedData sd)
        {
            string ret = "";
            try
            {                
                ret += Registry.GetValue(REG_PATH_CURRENT_VERSION, REG_VALUE_PRODUCT_NAME, "").ToString();
                ret += " ";
                ret += Registry.GetValue(REG_PATH_CURRENT_VERSION, REG_VALUE_CURRENT_BUILD, "").ToString();
                return ret;
            }
            catch(Exception ex)
            {
                Logger.Log_Write("Exception in getting OS Details from registry." + ex.Message);
                Logger.Log_Write(ex.StackTrace);
                return "";
            }
        }   

    }

}
