using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BackupExec.SSRSeqDlgs.Installers;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Microsoft.Win32;

namespace BackupExec.SSRSeqDlgs
{
    /// <summary>
    /// Sizes used by the destination page.
    /// </summary>
    public class BKUPEXEC_SSR_SIZE
    {
        public const long ONE_KILO = 1024;
        /// <summary>
        /// 1024 * 1024.
        /// </summary>
        public const long ONE_MEG = 1048576;
        public const string MB = "MB";
    }

    /// <summary>
    /// The install sequence of the recovery product, named as ProductClass in the setup XML.
    /// </summary>
    public class SSRSeqDlgsSeq : IProductSequence
    {
        private SharedData m_sharedData;

        public string GetHtmlHelpUrl()
        {
            return Path.Combine(Application.StartupPath, SSRInstallDefines.HTMLHELPFILE);
        }

        public bool ValidateCmdLine()
        {
            return true;
        }

        /// <summary>
        /// Reads the switches, finds an earlier install of the product and builds the feature list.
        /// </summary>
        public bool InitSharedData(SharedData sd)
        {
            m_sharedData = sd;
            SSRArgsParser parser = new SSRArgsParser();
            parser.InitDictionary();
            // A switch set the parser rejects ends the sequence before any shared data is written.
            if (!parser.InitSharedData(sd))
                return false;

            // The product version is this assembly's file version, not the assembly version.
            FileVersionInfo version = FileVersionInfo.GetVersionInfo(typeof(SSRSeqDlgsSeq).Assembly.Location);
            sd.SetString(SSRInstallDefines.CURRENT_PRODUCT_VESION, version.FileVersion);
            sd.SetString(SSRInstallDefines.CURRENT_PRODUCT_MAJOR_VESION, version.FileMajorPart.ToString());
            sd.SetString(SSRInstallDefines.CURRENT_PRODUCT_MINOR_VESION, version.FileMinorPart.ToString());
            sd.SetString(SSRInstallDefines.CURRENT_MEDIA_PATH, Application.StartupPath);

            // The previous-version check below runs after this call.
            SSRUpgrade.InitUpgradeSharedData(sd, "");
            if (sd.stringDictionary.ContainsKey(SSRInstallDefines.SSR_PREVIOUS_INSTALLED_PRODUCTVERSION))
            {
                // Exact string match: the same file version means maintenance, and any other
                // version, older or newer, means upgrade.
                bool sameVersion = sd.GetString(SSRInstallDefines.SSR_PREVIOUS_INSTALLED_PRODUCTVERSION) == version.FileVersion;
                sd.SetInt(SSRInstallDefines.INT_MODE_INSTALL, sameVersion ? SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE : SSRInstallDefines.INT_INSTALL_UPGRADE_MODE);
            }
            else
            {
                sd.SetInt(SSRInstallDefines.INT_MODE_INSTALL, SSRInstallDefines.INT_INSTALL_REGULAR_MODE);
                sd.SetString(SSRInstallDefines.SSR_BOOL_INSTALL_FRESH, "");
            }
            // A previous install destination takes precedence over /DEST:.
            sd.SetString(SSRInstallDefines.INST_BER_INSTALL_PATH, sd.GetString(SSRInstallDefines.SWITCH_PREVINSTALLDEST, sd.GetString(SSRInstallDefines.SWITCH_DEST)));
            // A pending-update reboot key on the machine marks Windows Update as required.
            sd.SetBool(SSRInstallDefines.IS_WINODWS_UPDATE_REQUIRED, new CRegOps().IsValidKey(SSRInstallDefines.AUTOUPDATE_REBOOT_KEY, RegistryHive.LocalMachine, ""));

            SSRInstInfo info = new SSRInstInfo(sd.stringDictionary.ContainsKey("/S:"));
            info.SetupShareData(sd);
            sd.SetObject(SSRInstallDefines.SSR_INSTALL_INFO, info);
            // The disk size is read only after SetupShareData has filled the feature list.
            sd.SetInt(SSRInstallDefines.INST_REQUIRED_DISK_SIZE, info.GetTotalDiskSize());
            return true;
        }

        public List<BaseDialog> GetDialogs()
        {
            // List order is page order. The installer page takes m_sharedData, so InitSharedData
            // has to run before this; otherwise it gets null.
            return new List<BaseDialog>
            {
                new DlgWelcomeAgreement(),
                new DlgTypicalCustomType(),
                new DlgChooseTarget(),
                new SSRMultiProductInstaller(null, m_sharedData),
                new DlgProductActivation(),
                new DlgInstallComplete(),
                new DlgSSRSurvery()
            };
        }

        /// <summary>The folder that keeps the setup of the installed product.</summary>
        public static string GetMaintenancePath()
        {
            return GetMaintenancePath(SSRInstallDefines.CURRENT_SSRINSTALL_PRODUCT_CODE);
        }

        public static string GetMaintenancePath(string productCode)
        {
            // Gives CommonApplicationData\...\Maintenance\<product code>, one folder per product
            // code.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "Gardetec System Recovery", "Maintenance", productCode);
        }

        /// <summary>Starts the recovery disk wizard at the next logon.</summary>
        public static void CreateRunOnceSRDRegistry(SharedData sd)
        {
            string wizard = Path.Combine(sd.GetString(SSRInstallDefines.SWITCH_DEST), "Agent", "SRDCreatorLauncher.exe");
            // The path is quoted so a space in the destination does not split the command. HKCU
            // RunOnce runs for this user at the next logon.
            new CRegOps().WriteRegValue("\"" + wizard + "\"", SSRInstallDefines.MS_RUNONCE_SRD_WIZARD, SSRInstallDefines.MS_RUNONCE_KEY, RegistryHive.CurrentUser, "");
        }

        /// <summary>Starts Windows Update at the next logon.</summary>
        public static void CreateRunOnceWindowsUpdateRegistry()
        {
            new CRegOps().WriteRegValue("wuapp.exe", SSRInstallDefines.MS_RUNONCE_WINDOWSUPDATE, SSRInstallDefines.MS_RUNONCE_KEY, RegistryHive.CurrentUser, "");
        }

        /// <summary>"Readme.htm" in English, "Readme_FR.htm" for /SSRLANG:FR.</summary>
        public static string GetReadmeFileName(string ssrLang)
        {
            // The comparison ignores case: "fr" and "FR" both give "Readme_FR.htm".
            if (String.IsNullOrEmpty(ssrLang) || ssrLang.ToUpper() == SSRInstallDefines.EN)
                return "Readme.htm";
            return "Readme_" + ssrLang.ToUpper() + ".htm";
        }

        /// <summary>The recovery disk needs a 64-bit system.</summary>
        public static bool OSSupportingSRD()
        {
            // Checks the operating system, not the process, so a 32-bit setup on 64-bit Windows
            // still returns true.
            return Environment.Is64BitOperatingSystem;
        }
    }
}
