using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IFrameSDK.Iframe2;
using IFrameSDK.MSIDLL;

namespace BackupExec.SSRSeqDlgs.Installers
{
    /// <summary>
    /// The .NET Framework prerequisite. Setup itself runs on .NET Framework 4.8, so it is present
    /// whenever this code runs.
    /// </summary>
    public class DotNetInstaller : ProductInstaller
    {
        public DotNetInstaller(SharedData data, InstallStatusControl statusController)
            : base(data, statusController)
        {
            ProductName = ".NET Framework 4.8";
            EstimatedInstallTime = String.Format(SSRSeqRes.string_MINUTES, 10);
            InstallerID = SSRInstallDefines.INSTALLER_ID_DOTNET;
        }

        public override bool ProductNeedsToInstall()
        {
            // Environment.Version is the CLR version, which is 4 for every 4.x framework, so this
            // is false whenever setup runs on a 4.x runtime.
            return Environment.Version.Major < 4;
        }
    }

    /// <summary>
    /// The Visual C++ runtime of one processor architecture (0 x86, 32 x64), installed unless a
    /// related product of the target version is there.
    /// </summary>
    public class MSExeRuntimeInstaller : ProductInstaller
    {
        private readonly ushort m_arch;

        public MSExeRuntimeInstaller(SharedData data, InstallStatusControl statusController, ushort arch)
            : base(data, statusController)
        {
            m_arch = arch;
            ProductName = "Microsoft Visual C++ Runtime (" + Arch + ")";
            EstimatedInstallTime = String.Format(SSRSeqRes.string_MINUTES, 1);
            InstallerID = SSRInstallDefines.INSTALLER_ID_VC16;
        }

        private string Arch
        {
            get { return m_arch == 0 ? "x86" : "x64"; }
        }

        public override bool ProductNeedsToInstall()
        {
            string upgradeCode = m_arch == 0 ? SSRInstallDefines.VC16_X86_UPGRADE_CODE : SSRInstallDefines.VC16_X64_UPGRADE_CODE;
            // A product code is a 38-character braced GUID; 40 leaves room for the terminator.
            StringBuilder code = new StringBuilder(40);
            // Walks every product registered under the upgrade code by index until the enumeration
            // returns nonzero, which it does once no products are left.
            for (uint i = 0; MsiDllWrapper.MsiEnumRelatedProducts(upgradeCode, 0, i, code) == 0; i++)
            {
                StringBuilder version = new StringBuilder(64);
                uint len = 64;
                // Any one related product at or above the target version is enough to skip the
                // install; a product whose version cannot be read is passed over.
                if (MsiDllWrapper.MsiGetProductInfo(code.ToString(), SSRUpgrade.INSTALLPROPERTY_VERSIONSTRING, version, ref len) == 0
                    && new Version(version.ToString()) >= new Version(SSRInstallDefines.VC16_TARGET_VERSION))
                    return false;
            }
            // Reached when no related product exists or none reaches the target version.
            return true;
        }

        protected override string GetMSIPackagePath()
        {
            // Falls back to the setup folder when no media path is stored, giving e.g.
            // <media>\Media\x64\vcredist.msi.
            return Path.Combine(m_SharedData.GetString(SSRInstallDefines.CURRENT_MEDIA_PATH, Application.StartupPath), "Media", Arch, "vcredist.msi");
        }
    }

    /// <summary>
    /// The recovery product itself: installs into /DEST: the features whose switches are set,
    /// or removes it with /UNINSTALL:.
    /// </summary>
    public class SSRInstaller : ProductInstaller
    {
        public SSRInstaller(SharedData data, InstallStatusControl statusController)
            : base(data, statusController)
        {
            ProductName = SSRSeqRes.string_PRODUCT_NAME;
            EstimatedInstallTime = String.Format(SSRSeqRes.string_MINUTES, 5);
            InstallerID = SSRInstallDefines.INSTALLER_ID_SSR;
        }

        public override bool ProductNeedsToInstall()
        {
            return true;
        }

        public override bool ProductNeedsToUninstall()
        {
            StringBuilder version = new StringBuilder(64);
            uint len = 64;
            // The product counts as installed when MSI returns its version for the current product
            // code; any error code means it is not.
            return MsiDllWrapper.MsiGetProductInfo(SSRInstallDefines.CURRENT_SSRINSTALL_PRODUCT_CODE, SSRUpgrade.INSTALLPROPERTY_VERSIONSTRING, version, ref len) == 0;
        }

        protected override string GetMSIPackagePath()
        {
            return Path.Combine(m_SharedData.GetString(SSRInstallDefines.CURRENT_MEDIA_PATH, Application.StartupPath), "Media", "SSR.msi");
        }

        public override string GetMSICommandLine()
        {
            // The uninstall switch wins over any feature switches.
            if (m_SharedData.stringDictionary.ContainsKey(SSRInstallDefines.SWITCH_UNINSTALL))
                return "REMOVE=ALL";
            StringBuilder features = new StringBuilder();
            SSRInstInfo info = (SSRInstInfo)m_SharedData.GetObject(SSRInstallDefines.SSR_INSTALL_INFO);
            foreach (FeatureItem feature in info.featureList)
            {
                // Only features that have an MSI name and whose switch is present are added,
                // comma-separated, e.g. "A,B".
                if (feature.MSIFeatureName != null && m_SharedData.stringDictionary.ContainsKey(feature.Switch))
                    features.Append(features.Length > 0 ? "," : "").Append(feature.MSIFeatureName);
            }
            // REBOOT=ReallySuppress keeps MSI from restarting the machine. With no feature switch
            // set, ADDLOCAL is left empty.
            return String.Format("INSTALLDIR=\"{0}\" ADDLOCAL={1} REBOOT=ReallySuppress", m_SharedData.GetString(SSRInstallDefines.SWITCH_DEST), features);
        }

        public override string GetMSILogFile()
        {
            string logs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec", "Gardetec System Recovery", "Logs");
            // The log folder has to exist before MSI writes to it; CreateDirectory does nothing
            // when it is already there.
            Directory.CreateDirectory(logs);
            return Path.Combine(logs, "SSRInstall.log");
        }
    }
}
