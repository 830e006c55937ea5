using System;
using System.IO;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Security.Principal;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.MIBELIXObjects;
using ShimLibrary;

namespace MIBELIX.MessageObjectProcessor
{
    public sealed class ExchangePrivilageManager
    {
        private ExchangePrivilageManager()
        {
        }

        /// <summary>
        /// Change the attributes of the file in order to be accessable by current process
        /// There are two ways to act this op:
        ///    1. Directly set the file attributes via win32 API.
        ///    2. If this method fails, change the ACL via ShimLibrary.NativeFileAccess class.
        /// </summary>
        /// <param name="fileName">file attributes would be changed</param>
        private static void EnableFileAccess(string fileName)
        {
            // Tries clearing attributes first and falls back to adding the login user to the ACL;
            // all errors are logged, never thrown.
            try
            {
                //Use the native FileAttributes win32 API to change the access to normal.
                //In case the access to the file cannot be changed this way, change the access by ACL instead.
                if (Win32Manager.SetFileAttributes(fileName, (uint)FileAttributes.Normal) == false)
                {
                    DebugController.OutputDebugInfo(
                        string.Format("Win32Manager.SetFileAttributes() is failed to change attributes of file - {0}, because, {1}",
                        fileName, LastWin32Error.GetLastError()));

                    NativeFileAccess nativeFileAccess = new NativeFileAccess();
                    nativeFileAccess.AddLoginUserToFileACList(fileName);

                    DebugController.OutputDebugInfo(
                        string.Format("ShimLibrary.FileAccess::AddLoginUserToFileACL() has successfully changed the attributes of the file - {0}",
                        fileName));
                }
                else
                {
                    DebugController.OutputDebugInfo(
                        string.Format("Win32Manager.SetFileAttributes() has successfully changed the attributes of the file - {0}",
                    fileName));
                }
            }
            catch (Win32FileAccessException exc)
            {
                DebugController.OutputDebugInfo(
                    string.Format("ShimLibrary.FileAccess::AddLoginUserToFileACL() is failed to change attributes of this file - {0}",
                    fileName));
                DebugController.OutputDebugInfo(string.Format("Error:- {0}", exc.Message));
            }
            catch (Exception exception)
            {
                DebugController.OutputDebugInfo(exception.Message);
            }
        }
        
        private static void EnableLogFiles(string directory, string prefix)
        {
            // Matches logs such as "E00*.log" for prefix "E00".
            string[] logArray = SymbolicDirectory.GetFiles(directory, prefix + "*.log");
            foreach (string file in logArray)
            {
                EnableFileAccess(file);
            }
        }
        
        public static void EnableAccess(LoginInformation loginInfo)
        {
            // Log files are unlocked before the database file.
            EnableLogFiles(loginInfo.LogFilePath, loginInfo.LogFilePrefix);
            EnableFileAccess(loginInfo.EdbFilePath);
        }
    }
}
