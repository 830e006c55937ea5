/*
 * Holds the installer's fixed values: command-line switch tokens, shared-data key names, registry
 * paths, Windows Installer product, upgrade and patch codes, version strings, numeric mode and
 * installer IDs, and survey answer texts. SSRInstallDefines contains only constants and static
 * read-only lists, so it carries no state and is read through the type name, as SSRArgsParser
 * does. FList is a small value type that groups a feature's name, switch, MSI name and
 * description.
 */
using IFrameSDK.CommonOps;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BackupExec.SSRSeqDlgs
{
    /// <summary>
    /// A struct, so each assignment copies all four strings; the constructor sets every field and
    /// leaves the description empty when none is passed.
    /// </summary>
    public struct FList
    {
        public string Name;
        public string Switch;
        public string MSIName;
        public string strDesc;
        public FList(string nm, string sw, string msi, string Desc = "")
        {
            Name = nm;
            Switch = sw;
            MSIName = msi;
            strDesc = Desc;
        }
    };


    /// <summary>
    /// Every member is a constant or a static read-only list, so no instance of this class holds
    /// data of its own.
    /// </summary>
    class SSRInstallDefines
    {
        /// <summary>
        /// Every SWITCH_ value ends in a colon because SSRArgsParser keys params-file entries by
        /// the text up to and including the first colon; a params line must spell the switch
        /// exactly this way to match.
        /// </summary>
        public const string SWITCH_DEST = "/DEST:";
        public const string SWITCH_PREVINSTALLDEST = "/PREVDEST:";
        /// <summary>
        /// Registry paths here are relative to a hive the caller picks; the escaped and verbatim
        /// (@) string forms both produce single backslashes.
        /// </summary>
        public const string UNINSTALL_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
        /// <summary>
        /// SSRArgsParser replaces the 24.0 text in this path with the running DLL's major.minor
        /// version, so the literal must keep exactly that substring for the replacement to work.
        /// </summary>
        public const string SSR_APPLICATION_KEY = @"SOFTWARE\Gardetec\Gardetec System Recovery\24.0";
        /// <summary>
        /// SSR_APPLICATION_KEY is this path with one more version segment appended.
        /// </summary>
        public const string SSR_KEY = @"SOFTWARE\Gardetec\Gardetec System Recovery";
        public const string SSR_ARP_NAME = "Jalnelor System Recovery"; 
        public const string CURRENT_SSRINSTALL_PRODUCT_CODE = "{BAE0D6D3-3FBA-4CC2-B2D3-E16040495BCA}";
        public const string SSR_LARISSA_SP2_PATCH_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\4717F5A3055EF9746A98BF9260BF32C7\Patches\13597C5708D0C1B42B9908AF9B66DDD8";
        public const string SSR_LARISSA_SP2_PATCH_GUID = "{75C79531-0D80-4B1C-B299-80FAB966DD8D}";
        public const string INLINE_PATCH_GUID = "{ACD0ED14-7587-47B6-AA38-2D878A246959}";
        /// <summary>
        /// The patch keys follow the Windows Installer per-machine layout under the LocalSystem SID
        /// S-1-5-18: Products, a compressed product code, Patches, a compressed patch code;
        /// SSRTRITON_PATCH_KEY is the Patches parent of SSRTRITONSP1_PATCH_KEY.
        /// </summary>
        public const string SSRTRITONSP1_PATCH_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\E302F50ABBD68A143B95A6BBC52FC7C2\Patches\41DE0DCA78576B74AA83D278A8429695";
        public const string SSRTRITON_PATCH_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\E302F50ABBD68A143B95A6BBC52FC7C2\Patches";
        //Product Code and Upgrade Codes
        public const string SSR11_PRODUCTCODE = "{A05F203E-6DBB-41A8-B359-6ABB5CF27C2C}";
        public const string SSR11_1_PRODUCTCODE = "{3A5F7174-E550-479F-A689-FB2906FB237C}";
        public const string GALNODEX16_PRODUCTCODE = "{51E09631-E4A0-4ACA-89FE-4A20D310F5F7}";
        public const string GALNODEX18_PRODUCTCODE = "{CC831774-19D4-429D-868F-D0B1BDE23F38}";
        public const string GALNODEX21_PRODUCTCODE = "{7B89927F-E422-4F9D-9F2B-B21A9693253A}";
        public const string GALNODEX22_PRODUCTCODE = "{F4BCFBD2-263C-420B-834B-3BDEED10D03E}";
        public const string GALNODEX23_PRODUCTCODE = "{581ADF6E-E8DB-410B-872A-532A73012AAF}";
        /// <summary>
        /// ReadOnlyCollection makes Add, Remove and index assignment through IList throw
        /// NotSupportedException, and readonly stops the field being reassigned, so this shared
        /// list can't change at run time.
        /// </summary>
        public static readonly IList<string> ALLOTHER_UPGRADECODE = new ReadOnlyCollection<string>(new List<string>() { "{6AF5329D-56A9-4A75-96D8-A129FE220012}", "{6AF5329D-56A9-4A75-96D8-A129FE220014}", "{6AF5329D-56A9-4A75-96D8-A129FE220015}", "{D1FB8DC8-16E3-4474-984B-4984A4CEC5BB}", "{04C96B06-4B6C-44A4-86AE-270D03AD2151}", "{0C6A7001-8C3B-4409-9559-3B047C1BA642}", "{63133D61-9F1E-4179-96BB-268EB51D9B1B}", "{74BD9991-4486-42FD-9657-638B13D96C38}", "{92444CA3-4DCF-432F-967A-D403BF84C388}", "{9868800F-C5B2-4308-8B10-8BE341A57414}", "{9F8998E3-0EE0-4D04-B311-C3D0AA429523}", "{A56528F7-5CEB-487B-947E-EA3022A5AC1A}", "{B25F93D7-6BAB-4904-B6A6-692170679A79}", "{C83117C5-290F-436D-8421-ACAA73ECA2A1}", "{D5E3AD9D-C528-4514-9A20-2B860013F4C4}", "{DDB7D4BD-6CC4-4EC8-B131-CA390F0695E1}", "{ECEE3BCF-C2FD-4AAF-BEA5-8E33D5199545}", "{FF887771-6FBE-4EE5-9EA2-5A0E1535A51D}" });
        /// <summary>
        /// Holds one version string, the same text as LARISSA_RTM_BUILD, read-only in the same way
        /// as the list above.
        /// </summary>
        public static readonly IList<string> BLOCK_VERSIONS = new ReadOnlyCollection<string>(new List<string>() { "11.1.0.53728"});

        /// <summary>
        /// The Global\ prefix puts the named mutex in the machine-wide kernel namespace, so
        /// processes in every session see the same object.
        /// </summary>
        public const string STRING_AGENT_INSTALL_GLOBAL_MUTEX = "Global\\Alvovio.BackupExec.InstallRunning";
        public const int DEFAULT_STRING_LENGTH = 1024;

        //Return values
        public const int ERROR_VALIDATE_FAIL = 1;

        //Other constant's 
        public const int INT_TOTAL_FEATURES = 7;

        //return value name
        public const string BE_INT_INSTALL_RETVAL = "BE_INT_INSTALL_RETVAL";
        /// <summary>
        /// From here the constants are key names into the shared data, not values; pSharedData
        /// entries are read and written through them, as SSRArgsParser does with the repair-mode
        /// and install-mode keys.
        /// </summary>
        public const string SSR_BOOL_INSTALL_TYPICAL = "SSR_BOOL_INSTALL_TYPICAL";
        public const string SSR_BOOL_INSTALL_CUSTOM = "SSR_BOOL_INSTALL_CUSTOM";
        public const string SSR_BOOL_INSTALL_LOCAL_INST = "SSR_BOOL_INSTALL_LOCAL_INST";
        /// <summary>
        /// These two values start with BE_ rather than SSR_; lookups go by the string, so code that
        /// stores the flag must use these constants or the exact BE_ text.
        /// </summary>
        public const string SSR_BOOL_INSTALL_ADDOPTIONS_MODE = "BE_BOOL_INSTALL_ADDOPTIONS_MODE";
        public const string SSR_BOOL_INSTALL_REPAIR_MODE = "BE_BOOL_INSTALL_REPAIR_MODE";
        public const string SSR_BOOL_INSTALL_FRESH = "SSR_BOOL_INSTALL_FRESH";
        public const string SSR_BOOL_INSTALL_MAJOR_UPGRADE = "SSR_BOOL_INSTALL_MAJOR_UPGRADE";
        public const string SSR_BOOL_INSTALL_MINOR_UPGRADE = "SSR_BOOL_INSTALL_MINOR_UPGRADE";
        public const string CURRENT_PRODUCT_VESION = "CURRENT_PRODUCT_VESION";
        public const string CURRENT_PRODUCT_MAJOR_VESION = "CURRENT_PRODUCT_MAJOR_VESION";
        public const string CURRENT_PRODUCT_MINOR_VESION = "CURRENT_PRODUCT_MINOR_VESION";

        
        public const string BOOL_SSR_INSTALL_SUCCESSFUL = "BOOL_SSR_INSTALL_SUCCESSFUL";
        public const string BOOL_BER_INSTALL_REBOOT = "BOOL_BER_INSTALL_REBOOT";
        public const string SSR_INSTALL_INFO = "SERIALINFO";
        public const string INST_BER_LIVEUPDATEMONIKER = "{7D1FA8E5-DD9A-4430-9956-2D0C64CB8B9B}";
        //install path
        public const string INST_BER_INSTALL_PATH = "INST_BER_INSTALL_PATH";
        /// <summary>
        /// Relative path ending in a backslash, so a file name such as INST_LOGHTMLFILE can follow
        /// the log folder below with no separator added.
        /// </summary>
        public const string INST_BER_DEFAULT_INSTALL_PATH = @"Gardetec\Gardetec System Recovery\";
        //ssinst.log file for executing msi file
        public const string INST_LOG_APPDATA_PATH = @"Gardetec\Gardetec System Recovery\Logs\";
        public const string INST_LOGHTMLFILE = "ssinst.htm";
        public const string INST_READMEFILE = @"Shared\Readme.htm";
        //disk size
        public const string INST_REQUIRED_DISK_SIZE = "INST_REQUIRED_DISK_SIZE";

        //Size of the Backup Exec Agent Install kit
        public const int MIN_SIZE_OF_SSR_INSTALL = 665600;
        public const int SIZE_DOTNET4 = 870400;


        //.NET detection key
        public const string DOTNET_40_DETECTION_KEY = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full";
        /// <summary>
        /// Holds the same path as DOTNET_40_DETECTION_KEY, so both names open the same registry
        /// key.
        /// </summary>
        public const string DOTNET_452_DETECTION_KEY = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full";

       

        /// <summary>
        /// SSRArgsParser opens the file named by this switch's value, and its presence is also what
        /// lets repair and maintenance runs read earlier feature state from the registry.
        /// </summary>
        public const string SWITCH_PARAMS = "/PARAMS:";
        public const string SWITCH_UNINSTALL = "/UNINSTALL:";
        public const string SWITCH_REMOVEALL = "/REMOVEALL:";
        public const string SWITCH_SAVEDATA = "/SAVEDATA:";
        public const string SWITCH_FULL = "/FULL:";
        public const string SWITCH_SKIPEULA = "/SKIPEULA:";
        public const string SWITCH_SSRMSSRDTOOL = "/SSRMSSRDTOOL:";
        public const string SWITCH_PUSHSSR = "/PUSHSSRAGENT:";

        public const string CURRENT_MEDIA_PATH = "CURR_MEDIA_PATH";
        public const string INT_MODE_INSTALL = "SSR_INSTALL_MODE"; // 0 - STANDARD , 1- MAINTENANCE
        public const int INT_INSTALL_REGULAR_MODE = 0;
        public const int INT_INSTALL_MAINTENANCE_MODE = 1;
        /// <summary>
        /// Mode values are not in numeric order and skip 3: upgrade 2, minor upgrade 4, inline
        /// patch 5, with negative values for a legacy-product upgrade (-1) and no install (-2);
        /// SSRArgsParser only compares against the maintenance value.
        /// </summary>
        public const int INT_INSTALL_MINOR_UPGRADE_MODE = 4;
        public const int INT_INSTALL_UPGRADE_MODE = 2;
        public const int INT_LEGACY_PRODUCT_UPGRADE_MODE = -1;
        public const int INT_NOINSTALL = -2;
        public const int INT_INSTALL_INLINEPATCH_MODE = 5;

        /// <summary>
        /// SWITCH_REBOOT is /BOOT:, not /REBOOT:, so a params line must use the shorter token.
        /// </summary>
        public const string SWITCH_REBOOT = "/BOOT:";
        public const string SWITCH_SSRLANG =              "/SSRLANG:";
        /// <summary>
        /// These codes are plain uppercase strings with no trailing colon, so none of them can
        /// equal a key the params-file loop builds from a line that contains a colon.
        /// </summary>
        public const string EN                         =  "EN";
        public const string DE                         =  "DE";
        public const string ES                         =  "ES";
        public const string FR                         =  "FR";
        public const string IT                         =  "IT";
        public const string JP                         =  "JP";
        public const string KO                         =  "KO";
        public const string ZH                         =  "ZH";
        public const string CH                         =  "CH";
        public const string RU                         =  "RU";
        public const string PT                         =  "PT";
        public const string HTMLHELPFILE = "HtmlHelp.htm";
        public const string SWITCH_SERVICE = "/SERVICE:";
        public const string SWITCH_CONSOLE = "/CONSOLE:";
        public const string SWITCH_AGENT = "/AGENT:";
        public const string SWITCH_ELNETEC = "/ELNETEC:";
        public const string SWITCH_BROWSER = "/BROWSER:";
        public const string SWITCH_LIVEUPDATE = "/LIVEUPDATE:";

        /// <summary>
        /// SWITCH_SSRMS_MANAGED is the short token /SSRMS:; SWITCH_SSR_DUMMY is not in the parser's
        /// switch list.
        /// </summary>
        public const string SWITCH_SSRMS_MANAGED = "/SSRMS:";
        public const string SWITCH_SSR_DUMMY = "/SSRDUMMY:";
        public const string SWITCH_SRDINSTALL = "/SRDINSTALL:";

        //Upgrade from BESR version
        public const string SSR_MIN_UPG_VER_INTSTRING = "9.0.0.2213";
        public const string SSR_MIN_UPG_VER_EXTSTRING = "9.0";
        /// <summary>
        /// The split parts match the first three fields of SSR_MIN_UPG_VER_INTSTRING (9, 0, 0) and
        /// are kept as strings; the build field 2213 appears only in the full string.
        /// </summary>
        public const string SSR_MIN_UPG_VER_MAJOR = "9";
        public const string SSR_MIN_UPG_VER_MINOR = "0";
        public const string SSR_MIN_UPG_VER_BUILD = "0";

        public const string BESR90_PRODUCTCODE = "{A8EA8A55-FDBE-4875-B598-DDC15B298290}"; 
        public const string SSR10_PRODUCTCODE = "{BB469E25-F875-4BAE-A64C-2B02FF7EB22B}"; 
        public const string CURRENTPRODUCT_UPGRADECODE = "{D0BCC62F-0440-40DC-8189-62C9A2766D0D}"; 
        public const string SSR_PREVIOUS_INSTALLED_PRODUCT = "SSR_PREVIOUS_INSTALLED_PRODUCT";
        public const string SSR_PREVIOUS_INSTALLED_PRODUCTVERSION = "SSR_PREVIOUS_INSTALLED_PRODUCTVERSION";
        public const string SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN = "SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN";
        public const string SSR_PREVIOUS_INSTALLED_PRODUCTGUID = "SSR_PREVIOUS_INSTALLED_PRODUCTGUID";
        public const string SSR_PREVIOUS_INSTALLED_CACHELOCATION = "SSR_PREVIOUS_INSTALLED_CACHELOCATION";

        //For Windows Update
        public const string SSR_RUN_WINDOWS_UPDATE = "SSR_RUN_WINDOWS_UPDATE";
        public const string IS_WINODWS_UPDATE_REQUIRED = "IS_WINODWS_UPDATE_REQUIRED";

        //For show readme registry entry
        public const string SSR_SHOW_README = "SSR_SHOW_README";

        public const string SSR_REBOOT_CHECKED = "SSR_REBOOT_CHECKED";
        /// <summary>
        /// A negative ID for a user cancel keeps it apart from the positive installer IDs 2, 4 and
        /// 10 defined nearby.
        /// </summary>
        public const int INSTALLER_ID_USER_CANCEL = -1;
        public const int INSTALLER_ID_SSR = 2;     //Used by Winsetup.exe to invoke installs
        public const int INSTALLER_ID_DOTNET = 4;     //Used by Winsetup.exe to invoke installs

        //Minimum Memory Required
        public const int MINIMUM_REQUIRED_MEMORY = 1024;
        public const int N_MEMORY_MARGIN = 12;

        public const string WINDOWSIMAGING_NAME = "WIC";
        public const int INSTALLER_ID_WIM = 10;     //Used by Winsetup.exe to invoke installs

        //Add installation survey 
        public const string SSR_BOOL_PARTICIPATE_SURVEY = "SSR_BOOL_PARTICIPATE_SURVEY";
        public const string SSR_STRING_SURVEY_SELECTIONLINE1 = "SSR_STRING_SURVEY_SELECTIONLINE1";
        public const string SSR_STRING_SURVEY_SELECTIONLINE2 = "SSR_STRING_SURVEY_SELECTIONLINE2";
        public const string SSR_STRING_SURVEY_SELECTIONLINE3 = "SSR_STRING_SURVEY_SELECTIONLINE3";
        public const string SSR_STRING_SURVEY_SUGGESTIONTEXT = "SSR_STRING_SURVEY_SUGGESTIONTEXT";

        public const string SSR_INSTALLSURVEY_NOTAPPLICABLE = "Not applicable";
        /// <summary>
        /// Answer texts cover a 0 to 10 scale in two wordings: 0, 5 and 10 each have a separate
        /// likely and a satisfied label, while 1 to 4 and 6 to 9 are bare digits that both wordings
        /// share.
        /// </summary>
        public const string SSR_INSTALLSURVEY_10EXTREMELYLIKELY = "10 - Extremely Likely";
        public const string SSR_INSTALLSURVEY_10EXTREMELYSATISFIED = "10 - Extremely Satisfied";
        public const string SSR_INSTALLSURVEY_9 = "9";
        public const string SSR_INSTALLSURVEY_8 = "8";
        public const string SSR_INSTALLSURVEY_7 = "7";
        public const string SSR_INSTALLSURVEY_6 = "6";
        public const string SSR_INSTALLSURVEY_5NEILIKENORUNLIKE = "5 - Neither Likely nor Unlikely";
        public const string SSR_INSTALLSURVEY_5NEISATISNORDISSSATIS = "5 - Neither Satisfied nor Dissatisfied";
        public const string SSR_INSTALLSURVEY_4 = "4";
        public const string SSR_INSTALLSURVEY_3 = "3";
        public const string SSR_INSTALLSURVEY_2 = "2";
        public const string SSR_INSTALLSURVEY_1 = "1";
        public const string SSR_INSTALLSURVEY_0NOTATALLLIKELY = "0 - Not at all Likely";
        public const string SSR_INSTALLSURVEY_0NOTATALLSATISFIED = "0 - Not at all Satisfied";

        public const string SWITCH_TELEMETRY_SELECTED = "/TELEMETRY_SELECTED:";
        public const string SWITCH_DISABLETELEMETRY = "/DISABLETELEMETRY:";
        public const string TELEMETRY_MID = "TELEMETRY_MID";
        public const string TELEMETRY_SSR_INST_MESSAGE_ID = "SSR_INST_1_1";

        public const string SURVEYFINISH_CHECKED = "SURVEYFINISH_CHECKED";

        /// <summary>
        /// This key and the PendingFileRenameOperations value under the Session Manager key below
        /// are standard Windows places that show a reboot is pending: the key by existing at all,
        /// the value by listing file moves deferred to the next boot.
        /// </summary>
        public const string AUTOUPDATE_REBOOT_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update\RebootRequired";
        public const string SESSION_MNGR_KEY = @"SYSTEM\CurrentControlSet\Control\Session Manager";
        public const string FILE_RENAME_PENDING_ITEM = "PendingFileRenameOperations";

        //Telemetry
        public const string SSR_TELEMETRY_ID = "TelemetryID";
        public const string SSR_TELEMETRY_VALUE = "TelemetryStatus";
        public const string SSR_INSTALL_TELEMETRYDATA = "InstallTelemetryData";

        //Os Type detect
        public const string OSTYPEREGHIVE = @"SYSTEM\CurrentControlSet\Control\ProductOptions";
        /// <summary>
        /// ProductType under the ProductOptions key is the text value Windows uses to record the
        /// installed product type.
        /// </summary>
        public const string OSTYPEREGKEY = "ProductType";
        public const string OSSERVERTYPE = "WinNT";

        //For Readme registry.
        public const string MS_RUNONCE_README_ITEM = "BEViewReadme";
        /// <summary>
        /// Windows runs each command listed under this key once at the next logon and then removes
        /// the entry.
        /// </summary>
        public const string MS_RUNONCE_KEY = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\RunOnce";
        public const string MS_RUNONCE_WINDOWSUPDATE = "RunWindowsUpdate";
        //for SRD wizard after setup
        public const string MS_RUNONCE_SRD_WIZARD = "SyvenorSRDWizard";

        public const string LARISSA_RTM_BUILD = "11.1.0.53728";
        public const string LARISSA_SP2_BUILD = "11.1.2.54477";
        
        //BETA OVERRIDE
        public const string SWITCH_BETAOVERRIDE = "/BETAOVERRIDE:";
        public const string SWITCH_DMFILEACCESS = "/ENABLEDMFILEACCESS:";

        //Patch path
        public const string SWITCH_PATCH_PATH = "/PATCHPATH:";
        public const string FOR_PATCH_UPGARDE = "FOR_PATCH_UPGARDE";

        //Agent install mutex name used by uninstallation as well
        public const string STRING_AGENT_MSI_EXECUTE_MUTEX = "Global\\_MSIExecute";

        
        /// <summary>
        /// An upgrade code stays the same across every version of a product family and is given per
        /// architecture here; VC11 and VC12 have x64 codes only.
        /// </summary>
        public const string VC9_X86_UPGRADE_CODE = "{DE2C306F-A067-38EF-B86C-03DE4B0312F9}";
        public const string VC9_X64_UPGRADE_CODE = "{FDA45DDF-8E17-336F-A3ED-356B7B7C688A}";
        public const string VC10_X86_UPGRADE_CODE = "{1F4F1D2A-D9DA-32CF-9909-48485DA06DD5}";
        public const string VC10_X64_UPGRADE_CODE = "{5B75F761-BAC8-33BC-A381-464DDDD813A3}";
        public const string VC11_X64_UPGRADE_CODE = "{EFA6AFA1-738E-3E00-8101-FD03B86B29D1}";
        public const string VC12_X64_UPGRADE_CODE = "{20400CF0-DE7C-327E-9AE4-F0F38D9085F8}";
        public const string VC16_X86_UPGRADE_CODE = "{65E5BD06-6392-3027-8C26-853107D3CF1A}";
        public const string VC16_X64_UPGRADE_CODE = "{36F68A90-239C-34DF-B58C-64B30153CE35}";


        public const string VC9_TARGET_VERSION = "9.0.30729.4148";
        public const string VC10_TARGET_VERSION = "10.0.40219";
        public const string VC11_TARGET_VERSION = "11.0.60610";
        public const string VC12_TARGET_VERSION = "12.0.30501";
        /// <summary>
        /// VC16_TARGET_VERSION begins with 14, not 16, and VC10 through VC16 carry three fields
        /// where VC9 carries four.
        /// </summary>
        public const string VC16_TARGET_VERSION = "14.22.278210";

        /// <summary>
        /// INSTALLER_ID_VC* and VC*_INSTALL are two separate numberings over the same five names:
        /// IDs 5 to 8 and 10, install values 1 to 4 and 9.
        /// </summary>
        public const int INSTALLER_ID_VC9 = 5;     
        public const int INSTALLER_ID_VC10 = 6;     
        public const int INSTALLER_ID_VC11 = 7;     
        public const int INSTALLER_ID_VC12 = 8;     
        public const int INSTALLER_ID_VC16 = 10;    
        public const int VC9_INSTALL = 1;
        public const int VC10_INSTALL = 2;
        public const int VC11_INSTALL = 3;
        public const int VC12_INSTALL = 4;
        public const int VC16_INSTALL = 9;
    }
}
