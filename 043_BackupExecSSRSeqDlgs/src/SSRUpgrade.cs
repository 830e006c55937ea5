using System;
using System.Text;
using Microsoft.Win32;

using IFrameSDK.MSIDLL;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;

namespace BackupExec.SSRSeqDlgs
{
    public class SSRUpgrade
    {
        public const string INSTALLPROPERTY_INSTALLEDPRODUCTNAME    = "InstalledProductName";
        public const string INSTALLPROPERTY_VERSIONSTRING           = "VersionString";
        public const string INSTALLPROPERTY_VERSIONMINOR            = "VersionMinor";
        public const string INSTALLPROPERTY_VERSIONMAJOR            = "VersionMajor";
        public const string INSTALLPROPERTY_INSTALLLOCATION         = "InstallLocation";
        public const string INSTALLPROPERTY_LOCALPACKAGE            = "LocalPackage";
        /// <summary>
        /// Detects an earlier install and records it in the shared data. When a feature of it is
        /// already installed, its path key is cleared so that later dialogs only offer Add/Remove
        /// for it. Always returns 0, even when nothing is found.
        /// </summary>
        public static int InitUpgradeSharedData(IFrameSDK.Iframe2.SharedData sd, string szServer)
        {
            // Opened writable, so this needs admin rights on HKLM. When the key is absent, the
            // value is simply not set.
            RegistryKey recoveryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Gardetec\\Gardetec System Recovery", true);
            if (null != recoveryKey)
            {
                recoveryKey.SetValue("PrependComputerName", 1, RegistryValueKind.DWord);
                recoveryKey.Close();
            }

            // Detection runs only when no /DEST: was given. An explicit destination skips the
            // whole upgrade lookup.
            if (!sd.stringDictionary.ContainsKey("/DEST:"))
            {
                StringBuilder sbMsProductCode = new StringBuilder(1024);
                string strVersion = "", strVersionmin="",strRelProdCode = "", strProdName = "", szInstalledPath="" ;
                string strCachedPackage = "";
                uint ret = 2;
                // The preset ret of 2 is overwritten here. Both a zero return and a non-empty path
                // are required, because the out strings stay empty when nothing is found.
                ret = GetProductrelatedInfo("{D0BCC62F-0440-40DC-8189-62C9A2766D0D}", ref strRelProdCode, ref strProdName, ref strVersion, ref strVersionmin, ref szInstalledPath, ref strCachedPackage);
                if (szInstalledPath != "" && ret == 0)
                {
                    sd.SetString("/PREVDEST:", szInstalledPath);
                    // A path without a product name sets /PREVDEST: only. No product keys are
                    // written and no feature states are read.
                    if (strProdName != "")
                    {
                        sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCT", strProdName);
                        sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID", strRelProdCode);
                        sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION", strVersion);
                        sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN", strVersionmin);
                        sd.SetString("SSR_PREVIOUS_INSTALLED_CACHELOCATION", strCachedPackage);
                        try
                        {
                           
                            //Detect and save the feature states so
                            //that later dialog confguration modules, and all 
                            //services configuration modules can act accordingly
                            Logger.Log_Write(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"));
                            // The feature states are read back through the product code stored
                            // just above. If that SetString or GetString pair is changed, every
                            // query below goes to a different product.
                            if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                        "Agent") == 3)
                            {
                                //Besrvc install is already there. clear the installed MSI path string.
                                //That way BESRVC dialog will configure only Add/Remove features dialog
                                sd.SetString("/SERVICE:", "");
                            }
                            // Each feature is checked on its own, so any mix of cleared path keys
                            // is possible.
                            if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                        "Browser") == 3)
                            {
                                //Beremgr install is already there. clear the installed MSI path string.
                                //That way BEREMGR dialog will configure only Add/Remove features dialog
                                sd.SetString("/BROWSER:", "");
                            }

                            // Push clears /AGENT:, not a key named after Push.
                            if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                        "Push") == 3)
                            {
                                //Push agent install is already there. clear the installed MSI path string.
                                //That way Push Agent dialog will configure only Add/Remove features dialog
                                sd.SetString("/AGENT:", "");
                            }
                            //As this is upgrade mode, even if user decided to install DAA on upgrade...
                            //there wont be any side effect or overwriting of GRT binaries, as GRT and DAA installed version are same
                            //Hence always restore DAA with upgrade as the previous version was having
                            if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                        "ELNETEC") == 3)
                            {
                                //GRT install is already there. clear the installed MSI path string.
                                //That way GRT dialog will configure only Add/Remove features dialog
                                sd.SetString("/ELNETEC:", "");
                            }
                            else if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                      "BESRGRO")== 3)
                            {
                                //DAA install is already there. clear the installed MSI path string.
                                //That way DAA dialog will configure only Add/Remove features dialog
                                sd.SetString("/ELNETEC:", "");
                            }
                            if (MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                        "LiveUpdate") == 3)
                            {
                                //Live update install is already there. clear the installed MSI path string.
                                //That way Live update dialog will configure only Add/Remove features dialog
                                sd.SetString("/LIVEUPDATE:", "");
                            }
                            if ( MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"),
                                                      "Console") == 3)
                            {
                                //Console install is already there. clear the installed MSI path string.                                
                                sd.SetString("/CONSOLE:", "");
                            }
                            // The state is held in a variable because the result is compared
                            // twice. uint.MaxValue is the unsigned form of -1, which this code
                            // treats separately from the installed value 3.
                            uint fState = MsiDllWrapper.MsiQueryFeatureState(sd.GetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID"), "SRD");
                            if (fState == 3)
                            {
                                sd.SetString("/SRDINSTALL:", "");
                            }
                            else if (fState == uint.MaxValue)
                            {
                                // For that unknown state, /SRDINSTALL: is cleared only when the
                                // command line has no /PUSHSSRAGENT: and /SSRMS: is not "1".
                                if (System.Environment.CommandLine.ToUpper().Contains("/PUSHSSRAGENT:") == false)
                                {
                                    if (sd.GetString("/SSRMS:").Equals("1") == false)
                                    {
                                        sd.SetString("/SRDINSTALL:", "");
                                    }
                                }
                            }

                        }
                        catch
                        {
                            Logger.Log_Error("Error reading feture state during upgrade");
                        }
                    }
                }
                else
                {
                    Logger.Log_Write("Could not determine where SSR is installed");
                }


                // The fallback runs only when the primary upgrade code gave no path. A name-only
                // hit from the primary code does not trigger it.
                if (szInstalledPath == "")
                {
                    // The first upgrade code that yields a path wins. The loop breaks at that
                    // point, so the order of ALLOTHER_UPGRADECODE sets the priority.
                    foreach( string item in SSRInstallDefines.ALLOTHER_UPGRADECODE )
                    {
                        // The ref outputs are reset for every code so that values from an earlier
                        // miss cannot leak into the one found here.
                        szInstalledPath = "";
                        strVersion = "";
                        strVersionmin = "";
                        strRelProdCode = "";
                        strProdName = "";
                        strCachedPackage = "";
                        ret = 2;
                        ret = GetProductrelatedInfo(item, ref strRelProdCode, ref strProdName, ref strVersion, ref strVersionmin, ref szInstalledPath, ref strCachedPackage);
                        if (szInstalledPath != "" && ret == 0)
                        {
                            sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCT", strProdName);
                            sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTGUID", strRelProdCode);
                            sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION", strVersion);
                            sd.SetString("SSR_PREVIOUS_INSTALLED_PRODUCTVERSION_MIN", strVersionmin);
                            sd.SetString("SSR_PREVIOUS_INSTALLED_CACHELOCATION", strCachedPackage);
                            sd.SetString("/PREVDEST:", szInstalledPath);
                            //Set all service install path as empty string
                            //So that it wont be installed.
                            sd.SetString("/SERVICE:", "");
                            sd.SetString("/BROWSER:", "");
                            sd.SetString("/AGENT:", "");
                            sd.SetString("/ELNETEC:", "");
                            sd.SetString("/LIVEUPDATE:", "");
                            sd.SetString("/CONSOLE:", "");
                            sd.SetString("/SRDINSTALL:", "");

                            break;
                        }
                    }
                }
            }            
            return 0;
        }

        /// <summary>
        /// Enumerates the products related to an upgrade code and takes the first one whose four
        /// properties can all be read. Returns 0 on success, otherwise 2, and leaves the ref
        /// outputs untouched when nothing qualifies.
        /// </summary>
        public static uint GetProductrelatedInfo(string strUpgradeCode, ref string strProductCode,ref string strProductName, ref string strVersionString, ref string strVersionMin, ref string strInstalledPath, ref string strCacheInstallerPath)
        {
            uint uretStatus = 2;
            uint uretStatusProdName = 2;
            uint uretStatusInstPath = 2;
            uint uretStatusCacheMsi = 2;
            uint uIndex = 0;
            StringBuilder sbMsProductCode = new StringBuilder(200);
            StringBuilder sbMsProductName = new StringBuilder(200);
            StringBuilder sbMsPath = new StringBuilder(200);
            StringBuilder sbMsVer = new StringBuilder(200);
            StringBuilder sbCacheMsi = new StringBuilder(200);
            // These sizes are passed by ref and are reset to the builder capacity before each
            // product is queried. The builders
            // themselves start at a capacity of 200.
            UInt32 pcchValueBuf = 1024; 
            UInt32 pccName = 1024;
            UInt32 pccPath = 1024;
            UInt32 pccCacheMsi = 1024;

            try
            {
                // The loop ends at the first nonzero enumeration result, which covers both running
                // out of products and an error.
                while (MsiDllWrapper.MsiEnumRelatedProducts(strUpgradeCode, 0, uIndex, sbMsProductCode) == 0)
                {
                    try
                    {
                        pcchValueBuf = (UInt32)sbMsVer.Capacity;
                        pccName = (UInt32)sbMsProductName.Capacity;
                        pccPath = (UInt32)sbMsPath.Capacity;
                        pccCacheMsi = (UInt32)sbCacheMsi.Capacity;
                        uint uret = MsiDllWrapper.MsiGetProductInfo(sbMsProductCode.ToString(), SSRUpgrade.INSTALLPROPERTY_VERSIONSTRING, sbMsVer, ref pcchValueBuf);
                        uretStatusProdName = MsiDllWrapper.MsiGetProductInfo(sbMsProductCode.ToString(), SSRUpgrade.INSTALLPROPERTY_INSTALLEDPRODUCTNAME, sbMsProductName, ref pccName);
                        uretStatusInstPath = MsiDllWrapper.MsiGetProductInfo(sbMsProductCode.ToString(), SSRUpgrade.INSTALLPROPERTY_INSTALLLOCATION, sbMsPath, ref pccPath);
                        uretStatusCacheMsi = MsiDllWrapper.MsiGetProductInfo(sbMsProductCode.ToString(), SSRUpgrade.INSTALLPROPERTY_LOCALPACKAGE, sbCacheMsi, ref pccCacheMsi);
                        // All four lookups must succeed. If any one fails, the product is skipped
                        // and the next index is tried.
                        if ((uret == 0) && (uretStatusProdName == 0) && (uretStatusInstPath == 0) && (uretStatusCacheMsi == 0))
                        {
                            // get the product code and path of product being upgraded
                            strProductCode = sbMsProductCode.ToString();                            
                            strInstalledPath = sbMsPath.ToString();
                            strProductName = sbMsProductName.ToString();
                            strVersionString = sbMsVer.ToString();                        
                            string[] versionParts = strVersionString.Split('.');
                            strVersionMin = versionParts.Length > 1 ? versionParts[1] : "";
                            strCacheInstallerPath = sbCacheMsi.ToString();
                            Logger.Log_Write("Installed product code Detected is - " + strProductCode);
                            Logger.Log_Write("Installed path Detected is - " + strInstalledPath);
                            Logger.Log_Write("Installed Product Name is - " + strProductName);
                            Logger.Log_Write("Installed Cached MSI path is - " + strCacheInstallerPath);
                            return 0;
                        }
                        // Incremented on both the success-miss path and the exception path, so a
                        // failing product cannot cause an endless loop.
                        uIndex++;

                        
                    }
                    catch (Exception exp)
                    {
                        Logger.Log_Write(strUpgradeCode + "-" + exp.Message);
                        Logger.Log_Write(exp.Message);

                        uIndex++;
                    }
                    
                }
            }
            catch (Exception e)
            {
                Logger.Log_Write(strUpgradeCode+"-"+e.Message);
            }
            
            return uretStatus;

        }
  
    }
}
