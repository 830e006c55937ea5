/*
 * Fills the installer's shared data from a parameters file or, for repair and maintenance runs,
 * from the registry. InitDictionary extends the inherited switch list with this installer's
 * colon-terminated switch tokens. InitSharedData calls the base version first and then pins the
 * working directory. If /PARAMS: was given and the run is a repair or maintenance one, it copies
 * the install folder and earlier feature choices from a versioned application key and returns.
 * Otherwise it reads the file named by /PARAMS: line by line into string entries. Read failures
 * are only logged, and every path returns the base result.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using IFrameSDK.CommonOps;
using IFrameSDK.Iframe2;
using Iframe2 = IFrameSDK.Iframe2;
using Microsoft.Win32;

namespace BackupExec.SSRSeqDlgs
{
    public class SSRArgsParser : Iframe2.ArgsDataParser
    {
        /// <summary>
        /// Calls the base version, then appends this installer's switches to the inherited
        /// m_SwitchList; every added entry ends in a colon, the same form as the keys the
        /// params-file loop below builds.
        /// </summary>
        public override void InitDictionary()
        {
            base.InitDictionary();
            m_SwitchList.Add(SSRInstallDefines.SWITCH_PARAMS);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_DEST);
            // These six literals equal SWITCH_SERVICE, SWITCH_CONSOLE, SWITCH_ELNETEC, SWITCH_AGENT,
            // SWITCH_BROWSER and SWITCH_LIVEUPDATE; a change to one of those constants must be
            // repeated here.
            m_SwitchList.Add("/SERVICE:");
            m_SwitchList.Add("/CONSOLE:");
            m_SwitchList.Add("/ELNETEC:");
            m_SwitchList.Add("/AGENT:");
            m_SwitchList.Add("/BROWSER:");
            m_SwitchList.Add("/LIVEUPDATE:");
            // /UNINSTALL: equals SWITCH_UNINSTALL, and /S: has no named constant in
            // SSRInstallDefines, so a change to either token must be repeated here by hand.
            m_SwitchList.Add("/UNINSTALL:");
            m_SwitchList.Add("/S:");
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SSRLANG);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_REBOOT);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_FULL);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SKIPEULA);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_DISABLETELEMETRY);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_BETAOVERRIDE);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SSRMS_MANAGED);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_DMFILEACCESS);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SAVEDATA);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_PATCH_PATH);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SRDINSTALL);
            m_SwitchList.Add(SSRInstallDefines.SWITCH_SSRMSSRDTOOL);
            // SWITCH_PREVINSTALLDEST, SWITCH_REMOVEALL, SWITCH_TELEMETRY_SELECTED and
            // SWITCH_SSR_DUMMY are defined in SSRInstallDefines but are not appended here.
            m_SwitchList.Add(SSRInstallDefines.SWITCH_PUSHSSR);
        }

        /// <summary>
        /// Returns whatever the base call returned on every path; the work after it only fills
        /// pSharedData and reports problems through the log, never through the return value.
        /// </summary>
        public override bool InitSharedData(SharedData pSharedData)
        {
            bool returnVal = base.InitSharedData(pSharedData);

            // Always set the Current directory as the app directory since Windows setup messes
            // with one of our CPK caches and in some instances sets the current directory to System32
            // which prevents the extraction of SESC.CAB files and causing SSR installation to fail
            Directory.SetCurrentDirectory(Application.StartupPath);

            // If we are in repair mode or maintenance mode, we will read from the registry
            // for previous install information.

            if (pSharedData.stringDictionary.ContainsKey(SSRInstallDefines.SWITCH_PARAMS))
            {
                // The registry branch runs only when /PARAMS: is present and the run is in repair
                // mode or has the install-mode entry equal to the maintenance value; it returns
                // before the file loop, so the params file is then never read.
                if (pSharedData.GetBool(SSRInstallDefines.SSR_BOOL_INSTALL_REPAIR_MODE) || pSharedData.GetInt(SSRInstallDefines.INT_MODE_INSTALL) == SSRInstallDefines.INT_INSTALL_MAINTENANCE_MODE)
                {
                    Iframe2.Logger.Log_Write("Parsing registry file.  Processing...");
                    // Assembly.GetFile returns a FileStream for SSRSeqDlgs.dll from this
                    // assembly's manifest; its Name is the file's full path, which FileVersionInfo
                    // then reads.
                    FileVersionInfo SSRDlgsDllVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetAssembly(this.GetType()).GetFile("SSRSeqDlgs.dll").Name);

                    // Fetch the ProductVersion major/minor version to construct the key
                    string strProductVersionMajor = SSRDlgsDllVersionInfo.FileMajorPart.ToString();
                    string strProductVersionMinor = SSRDlgsDllVersionInfo.FileMinorPart.ToString();
                    // Swaps the 24.0 segment of the application key for the DLL's file
                    // major.minor: file version 25.1.x.x gives a key ending in \25.1, while
                    // 24.0.x.x leaves the key unchanged.
                    string strReadKey = SSRInstallDefines.SSR_APPLICATION_KEY.Replace("24.0", strProductVersionMajor + "." + strProductVersionMinor);

                    string strOut = "";
                    CRegOps RegOps = new CRegOps();

                    // If the key is missing nothing is copied and the method still returns the
                    // base result without reading the params file.
                    if (RegOps.IsValidKey(strReadKey, RegistryHive.LocalMachine, ""))
                    {
                        // A throw from any read ends the whole block: features read before it stay
                        // set, later ones are skipped, and only a warning is logged.
                        try
                        {

                            //Only adding the things that might be wrong when launching ser
                            strOut = "";
                            // strOut is cleared before each read so a value left by the previous
                            // read can't pass for this one; an empty InstallDir leaves any
                            // existing /DEST: entry in place.
                            RegOps.ReadRegValue(ref strOut, "InstallDir", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut != "")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_DEST, strOut);
                            }

                            //This installs the agent
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureAgent", strReadKey, RegistryHive.LocalMachine, "");
                            // Only an exact, case-sensitive Y enables a feature; the switch is
                            // stored with an empty value, and any other value leaves an existing
                            // entry untouched.
                            if (strOut == "Y")
                            {
                                // Registry names and switches don't line up one to one:
                                // FeatureAgent sets /SERVICE:, while FeaturePush below sets
                                // /AGENT:.
                                pSharedData.SetString(SSRInstallDefines.SWITCH_SERVICE, "");
                            }

                            //This installs the browser
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureBrowser", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_BROWSER, "");
                            }

                            //This installs the Push feature
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeaturePush", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_AGENT, "");
                            }

                            //This installs the ELNETEC feature
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureELNETEC", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_ELNETEC, "");
                            }

                            //This installs the Live Update feature
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureLiveUpdate", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_LIVEUPDATE, "");
                            }

                            //This installs the console
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureConsole", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_CONSOLE, "");
                            }

                            //This installs the SRD
                            strOut = "";
                            RegOps.ReadRegValue(ref strOut, "FeatureSRD", strReadKey, RegistryHive.LocalMachine, "");
                            if (strOut == "Y")
                            {
                                pSharedData.SetString(SSRInstallDefines.SWITCH_SRDINSTALL, "");
                            }
                        }
                        catch
                        {
                            Iframe2.Logger.Log_Warning("Error occurred in reading feature state from registry.");
                        }
                    }
                    return returnVal;
                }
            }

            //Check for the parameter file
            try
            {
                if (pSharedData.stringDictionary.ContainsKey(SSRInstallDefines.SWITCH_PARAMS))
                {
                    Iframe2.Logger.Log_Write("User passed in param file.  Processing...");
                    // The path is the /PARAMS: value; a missing or unreadable file throws into the
                    // catch below, which logs the message and lets the method return normally.
                    StreamReader myFile = File.OpenText(pSharedData.GetString(SSRInstallDefines.SWITCH_PARAMS));

                    string sLine = myFile.ReadLine();
                    while (sLine != null)
                    {

                        // Each line is split at its first colon, with the colon kept in the key:
                        // "/DEST:C:\Data" gives key "/DEST:" and value "C:\Data". A line with no
                        // colon gives IndexOf -1, so the key is empty and the whole line becomes
                        // the value.
                        Iframe2.Logger.Log_Write("Setting: " + sLine.Substring(0, sLine.IndexOf(':') + 1));
                        pSharedData.SetString(sLine.Substring(0, sLine.IndexOf(':') + 1), sLine.Substring(sLine.IndexOf(':') + 1));
                        sLine = myFile.ReadLine();
                    }
                    myFile.Close();
                }
            }
            catch (Exception ex)
            {
                // An error partway through the file keeps every setting already applied from
                // earlier lines.
                Iframe2.Logger.Log_Warning("Error occurred during params file parsing: " + ex.Message);
            }
            return returnVal;
        }
    }
}
