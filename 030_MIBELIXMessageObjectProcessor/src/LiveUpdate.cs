/*
 * Finds an executable's path in the machine-wide App Paths registry entries, checking the native
 * key first and the Wow6432Node key second. That path is used both to report whether the file
 * exists and to start it as a new process. IsLiveUpdateInstalled and LaunchLiveUpdateApplication
 * each call GetLiveUpdatePath again, so the lookup is never cached.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using System.ComponentModel;

namespace MIBELIX.MessageObjectProcessor
{
    public static class LiveUpdate
    {
        public static readonly string LUApplicationName = "LandeRix.exe";
        public static readonly string LUApplicationRegKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\";
        public static readonly string LUApplicationWOWRegKey = @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\App Paths\";

        public static bool IsLiveUpdateInstalled
        {
            get
            {
                bool bRet = false;
                // Installed means a registry entry gives a non-empty path and the file at that
                // path exists. An entry that points to a deleted file yields false.
                string luPath = LiveUpdate.GetLiveUpdatePath();
                if (!string.IsNullOrEmpty(luPath))
                {
                    bRet = System.IO.File.Exists(luPath);
                }
                return bRet;
            }
        }

        public static string GetLiveUpdatePath()
        {
            string regPath = LUApplicationRegKey + LUApplicationName;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey( regPath ))
                {
                    if (key != null)
                    {
                        // The path is the key's default (unnamed) value. If that value is missing
                        // or not a string, null is returned at once and the Wow6432Node key is not
                        // tried.
                        return key.GetValue("") as string;
                    }
                }

                //do not exist in 32bit window, check 64bit
                           regPath= LUApplicationWOWRegKey + LUApplicationName;
                // This key is reached only when the native key is absent.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(regPath))
                {
                    if (key != null)
                    {
                        return key.GetValue("") as string;
                    }
                }

            }
            catch (SecurityException)
            {
                // Only SecurityException is caught. Other registry errors reach the caller.
                DebugController.OutputDebugInfo("SecurityException occured while getting LiveUpdate exe location from Windows's registry");
            }
            return string.Empty;
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static bool LaunchLiveUpdateApplication()
        {
            string exePath = LiveUpdate.GetLiveUpdatePath();
            // GetLiveUpdatePath can return either null or empty, and both mean not found. This
            // throws, unlike the failures after Start, which return false.
            if (string.IsNullOrEmpty(exePath))
            {
                throw new Exception("Failed to locate LiveUpdate application on the local computer.");
            }

            // On OS major version 6 or later, the runas verb asks for elevation. A declined prompt
            // surfaces as a Win32Exception, which is caught below.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = exePath;

            //Vista need RunAs
            if (System.Environment.OSVersion.Version.Major > 5)
                startInfo.Verb = "runas";

            Process process = new Process() { StartInfo = startInfo };
            try
            {
                // Every exception from Start is logged and turned into a false return, so callers
                // only see the bool.
                return process.Start();//returns if launched sucessfully
            }
            catch (Win32Exception exception)
            {
                DebugController.OutputDebugInfo(exception.Message);
            }
            catch (InvalidOperationException exception)
            {
                DebugController.OutputDebugInfo(exception.Message);
            }
            catch (Exception exception)
            {
                DebugController.OutputDebugInfo(exception.Message);
            }
            return false;
        }
    }
}
