/*
 * Provides file-system helpers for setup code: checking and splitting drive paths, creating,
 * copying, sizing and deleting directory trees, reading version resources and timestamps, checking
 * drives and free space, and querying file and system data over WMI on the local or a remote
 * machine. The class keeps no state, so every call stands alone. Most methods return a bool and
 * hand their result back through ref parameters. The WMI methods build or clone a ManagementScope,
 * pass it with a WQL string to ExecuteQuery, and read the first matching object. They return 0 on
 * success, 5 when UnauthorizedAccessException is caught, or the HRESULT of any other exception.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Management;
using System.Security.Permissions;

namespace IFrameSDK.CommonOps
{
    public class CFileOps : ICFileOps
    {
        /// <summary>
        /// Builds the support directory under the temp folder and makes sure it exists. GetTempPath
        /// ends with a separator, so sPID is appended directly as a subfolder: "C:\Temp\" with
        /// "abc" gives "C:\Temp\abc". An empty sPID yields the temp folder itself. sSupportDir is
        /// written before the directory is created, and the method returns true unless creation
        /// throws.
        /// </summary>
        public bool FO_GetSupportPath(ref string sSupportDir, string sPID)
        {
            string sTempDir = System.IO.Path.GetTempPath();
			string sPath = "";

			if (sPID.Length != 0)
			{
				sPath = sTempDir + sPID;
			}
			else
			{
				sPath = sTempDir;
			}
			sSupportDir = sPath;

			// DirectoryInfo.Create also creates any missing parent directories, and it does
			// nothing for an existing directory.
			DirectoryInfo oDir = new DirectoryInfo(sSupportDir);
			if (oDir.Exists == false)
				oDir.Create();

			return true;
        }

        /// <summary>
        /// Accepts only an absolute drive-letter path that is not a bare root. Example:
        /// "C:\Data\Backup" passes every test and returns true. "C:\" fails the three-character
        /// test, "C:\a\..\b" fails the dot test, and "C:\a:b" fails because the colon scan starts
        /// after the drive prefix.
        /// </summary>
        public bool FO_CheckSelectedPath(string sPath)
        {
            if (sPath.Length < 3)
                return false;

            sPath = sPath.Trim();
            // A Unix path is checked in its drive form: "/opt/x" as "C:\opt\x". The path is
            // rejected when it is exactly three characters long, such as a bare root like C:\.
            if (Path.DirectorySeparatorChar == '/' && sPath.StartsWith("/"))
                sPath = "C:" + sPath.Replace('/', '\\');
            if( sPath.Substring(0, 3) == sPath )
                return false;

            // Rejects parent and current-directory segments and any doubled backslash. A doubled
            // backslash also covers a UNC prefix, before the later prefix check sees it.
            if( sPath.IndexOf("..")   != -1 ||
                sPath.IndexOf(".\\")  != -1 ||
                sPath.IndexOf("\\.")  != -1 ||
                sPath.IndexOf("\\\\") != -1)
                 return false;

            // Skipping the first two characters keeps the drive colon out of the scan. Any other
            // colon, or a forward slash, makes the path invalid.
            string sPostFix = sPath.Substring(2);
            string szInvalidChar = "*\"?<>|:/";

            if (sPostFix.IndexOfAny(szInvalidChar.ToCharArray()) >= 0)
                return false;

            if( sPath.Substring(0, 2) == "\\\\" )
                return false;

            // The second character must be the drive colon, so a relative path such as "Data\x" is
            // rejected here.
            if (sPath[1] != ':')
                return false;

            return true;
        }

        /// <summary>
        /// Checks the drive on the local machine by passing an empty computer name.
        /// </summary>
        public bool FO_CheckForFixedDrive(string szDrive)
        {
            return FO_CheckForFixedDrive(szDrive, "");
        }
        /// <summary>
        /// Reduces the drive argument to the two-character "X:" form before asking DriveInfo: "C"
        /// becomes "C:" and "C:\Data" becomes "C:". Only the local case is inspected. When a
        /// computer name is given, the method returns true without looking at any drive.
        /// </summary>
        public bool FO_CheckForFixedDrive(string szDrive, string szComputer)
        {
            string szMyDrive = szDrive;
            if (szMyDrive.Length == 1)
            {
                szMyDrive += ":";
            }
            else if (szMyDrive.Length > 2)
            {
                szMyDrive = szMyDrive.Substring(0, 2);
            }

            if (string.IsNullOrEmpty(szComputer))
            {
                DriveInfo oDriveInfo = new DriveInfo(szMyDrive);
                if (oDriveInfo.DriveType != DriveType.Fixed)
                    return false;
                else
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Resolves the Bin folder beside the executable, or falls back to the temp folder from
        /// FO_GetSupportPath. FO_GetInstallingSourcePath returns the folder with a trailing
        /// backslash, and that backslash is trimmed first so the join does not double it: "C:\App\"
        /// becomes "C:\App\Bin\". The fallback value keeps GetTempPath's trailing separator.
        /// </summary>
        public bool FO_GetBinPath(ref string sBinDir)
        {
            bool bRet = false;
            string szInstSrcPath = "";
            FO_GetInstallingSourcePath(ref szInstSrcPath);

			szInstSrcPath = szInstSrcPath.TrimEnd('\\');

			// The Bin folder beside the executable, or the temp folder when there is none.
			sBinDir = szInstSrcPath + "\\Bin\\";

			bRet = true;
			// FO_DoesFileExist also accepts directories, which is what lets this test work on a
			// folder path.
			if(!FO_DoesFileExist(sBinDir))
			{
				string sPath = "";
				if(FO_GetSupportPath(ref sPath, ""))
				{
					sBinDir = sPath;
					return true;
				}
				else
					bRet = false;
			}
			
            return bRet;
        }

        /// <summary>
        /// Returns true when the path names either an existing file or an existing directory.
        /// FileInfo.Exists is false for a directory, hence the second check.
        /// </summary>
        public bool FO_DoesFileExist(string sFile)
        {
            FileInfo oFile = new FileInfo(sFile);
            bool bRC = false;

            if (!oFile.Exists)
            {
                // if it doesn't exist as a file see if it's a directory
                if (System.IO.Directory.Exists(sFile))
                    bRC = true;
            }
            else
                bRC = true;

            return bRC;
        }

        /// <summary>
        /// Takes the folder of the running executable by cutting after the last backslash and
        /// keeping that backslash: "C:\App\setup.exe" gives "C:\App\". The return value reports
        /// whether that folder exists.
        /// </summary>
        public bool FO_GetInstallingSourcePath(ref string sSupportDir)
        {
            String szPath = "";
            String szExe = System.Windows.Forms.Application.ExecutablePath;
            int nSlash = szExe.LastIndexOf('\\');

			szPath = szExe.Substring(0, nSlash + 1);
          
            sSupportDir = szPath;
            return FO_DoesFileExist(sSupportDir);
        }

        /// <summary>
        /// Creates sCreateDir inside sWorkingDir, first creating any missing ancestors of
        /// sWorkingDir by recursion. Trace for ("C:\a\b", "c") with only C:\a present: the missing
        /// C:\a\b splits into ("C:\a", "b"), and the recursive call creates C:\a\b. This call then
        /// sees C:\a\b exists and creates C:\a\b\c. Returns false when sWorkingDir exists but
        /// sCreateDir is empty, when a missing path has no backslash left to split, or when
        /// creation throws.
        /// </summary>
        public bool FO_CreateDirectoryTree(string sWorkingDir, 
                                           string sCreateDir)
                                                   
        {
            string szWorkingDir = sWorkingDir;
            string szCreateDir = sCreateDir;
            string szDirPath = "";
            bool  bRC = false;
            int nIndex = 0;

            // if the directory does not exist recursively call this function to make sure the 
            // whole directory structure has been created.
            if ( !Directory.Exists(szWorkingDir))
            {
                nIndex = szWorkingDir.LastIndexOf('\\');
                if (-1 == nIndex)
                    return bRC;

                // "C:" alone would mean the current directory of drive C rather than its root, so
                // a bare drive gets its backslash back before recursing.
                szDirPath = szWorkingDir.Substring(0, nIndex);
				if(szDirPath.EndsWith(":"))
					szDirPath += "\\";

                // szCreateDir is reused for the child name passed down, so the length test below
                // sees that name. The path built below still uses the caller's original
                // sCreateDir.
                szCreateDir = szWorkingDir.Substring(nIndex+1);

                bRC = FO_CreateDirectoryTree(szDirPath, szCreateDir);
            }

            // if the directory exists and we have another directory to create
            if ((true == System.IO.Directory.Exists(szWorkingDir)) &&
                (0 < szCreateDir.Length))
            {
                // only need to add a backslash if the working directory
                // does not already end with one

                if (false == szWorkingDir.EndsWith("\\"))
                {
                       szWorkingDir += "\\";
                }

                szDirPath = szWorkingDir + sCreateDir;
				try
				{
					DirectoryInfo oDir = new DirectoryInfo(szDirPath);
					oDir.Create();
					bRC = true;
				}
				catch (Exception)
				{
					bRC = false;
				}
            }
            return bRC;
        }

        /// <summary>
        /// Trims every trailing backslash: "C:\dir\" becomes "C:\dir", and "C:\" becomes "C:".
        /// Returns false without changes when the path has no backslash, or has one only at index
        /// 0.
        /// </summary>
        public bool FO_RemoveBackslash(ref string sPath)
        {
            if (sPath.LastIndexOf(@"\") > 0)
              sPath = sPath.TrimEnd('\\');
            else
              return false;

            return true;
        }

        /// <summary>
        /// Appends one backslash unless one is already there. Only an empty string returns false.
        /// </summary>
        public bool FO_AddBackslash(ref string sPath)
        {    
            if (sPath.Length > 0)
			{
				if (sPath.EndsWith(@"\"))
					return true;

				sPath = sPath + "\\";
			}
            else 
               return false;
   

            return true;
        }

        /// <summary>
        /// Reads ProductVersion from the file's version resource, which can be null for a file
        /// without version information. Returns false and leaves sProdVer unchanged when the file
        /// does not exist.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public bool FO_GetProductVersion(string sFile, ref string sProdVer)
        {
            if (System.IO.File.Exists(sFile))
            {
                FileVersionInfo oFileVersion = FileVersionInfo.GetVersionInfo(sFile);
                sProdVer = oFileVersion.ProductVersion;
                return true;
            }   
            return false;
        }

        /// <summary>
        /// Reads FileVersion in the same way. A missing file returns false and leaves sFileVer
        /// unchanged.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public bool FO_GetFileVersion(string sFile, ref string sFileVer)
        {
             if (System.IO.File.Exists(sFile))
             {
                FileVersionInfo oFileVersion = FileVersionInfo.GetVersionInfo(sFile);
                sFileVer = oFileVersion.FileVersion;
                return true;
             }   
       
             return false;
        }

        /// <summary>
        /// Reads a file's Version property from WMI CIM_DataFile on a local or remote machine. A
        /// caller-supplied scope is cloned and used as is; otherwise a scope to root\cimv2 is built
        /// and connected here. Returns 0 on success, and also when nothing matches, in which case
        /// sFileVer is left unchanged. Returns 5 when UnauthorizedAccessException is caught, and
        /// otherwise the HRESULT of the exception.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int FO_GetRemoteFileVersion(string sMachineName, 
                                                   string sFile, 
                                                   ref string sFileVer, 
                                                   string sUser = "", 
                                                   string sPasswd = "", 
                                                   ManagementScope oScope = null)
        {
            try
            {
                ManagementScope yScope = null;
                if (null == oScope)
                {
                    string szMachineName = sMachineName;
                    string localMachine = Environment.MachineName;

                    bool bUseAuthentication = false;

                    // An empty name or the local machine's own name both become ".", the local
                    // namespace. In that case the credentials are not used, even if given.
                    if (string.IsNullOrEmpty(szMachineName) || localMachine.Equals(szMachineName))
                    {
                        szMachineName = ".";
                    }
                    else
                    {
                        // only use the username/password for remote machines and it's available
                        if (!string.IsNullOrEmpty(sUser) &&
                            !string.IsNullOrEmpty(sPasswd))
                        {
                            bUseAuthentication = true;
                        }
                    }
                    ManagementPath yPath = new ManagementPath(@"\\" + szMachineName + @"\root\cimv2");

                    ConnectionOptions yConn = new ConnectionOptions();
                    // Both branches set the same impersonation and PacketPrivacy authentication,
                    // which encrypts the traffic. Only the credentials differ.
                    if (false == bUseAuthentication)
                    {
                        yConn.Impersonation = ImpersonationLevel.Impersonate;
                        yConn.Authentication = AuthenticationLevel.PacketPrivacy;
                    }
                    else
                    {
                        yConn.Username = sUser;
                        yConn.Password = sPasswd;
                        yConn.Impersonation = ImpersonationLevel.Impersonate;
                        yConn.Authentication = AuthenticationLevel.PacketPrivacy;
                    }
                    yScope = new ManagementScope(yPath, yConn);
                    yScope.Connect();

                }
                else
                {
                    // Cloning keeps the caller's scope object untouched by this query.
                    yScope = oScope.Clone();
                }

                ManagementObjectCollection yReturnCol = null;

                //Reference: http://msdn.microsoft.com/en-us/library/aa394391(v=vs.85).aspx
                //The backslash characters (\) are treated as escape characters by WQL, 
                //so backslashes and quotes in the path name are preceded by a backslash.
                string yQuery = "select * from CIM_DataFile where Name = '" + sFile.Replace(@"\", @"\\").Replace("'", @"\'") + "'";
                // ExecuteQuery reports failure as a nonzero code, which is passed straight back to
                // the caller.
                int yRtn = ExecuteQuery(ref yScope, yQuery, ref yReturnCol);
                if (0 != yRtn)
                    return yRtn;

                // Only the first returned object is read.
                foreach (ManagementObject item in yReturnCol)
                {
                    sFileVer = (string)item["Version"];
                    break;
                }
                return 0;
            }
			catch (UnauthorizedAccessException)
			{
				return 5;
			}
            catch (System.Exception yEx)
            {
                return Marshal.GetHRForException(yEx);
            }
        }

        /// <summary>
        /// Returns the version resource's ProductName, or false when the file is missing.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public bool FO_GetProductName(string sFile, ref string sProdName)
        {
            if (System.IO.File.Exists(sFile))
            {
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(sFile);
                sProdName = fileVersion.ProductName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the system drive in "C:" form by one of three routes. A caller-supplied scope is
        /// cloned and queried. With user and password both given, a new scope is connected to
        /// sServer, or to "." when sServer is empty. Otherwise the drive comes from
        /// Environment.SystemDirectory without WMI. Return codes follow FO_GetRemoteFileVersion: 0,
        /// 5 or an HRESULT.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public int FO_GetSystemDrive(ref string sSysDrive, 
                                           string sServer = "", 
                                           string sUser = "", 
                                           string sPasswd = "", 
                                           ManagementScope oScope = null)
		{
			try
			{
				ManagementScope yScope = null;
				if ((null == oScope) && !string.IsNullOrEmpty(sUser) && !string.IsNullOrEmpty(sPasswd))
				{
					string szServerName = sServer;
					if (string.IsNullOrEmpty(sServer))
					{
						szServerName = ".";
					}
					ManagementPath yPath = new ManagementPath(@"\\" + szServerName + @"\root\cimv2");
					ConnectionOptions yConn = new ConnectionOptions();
					// Credentials are applied only when a server is named. With an empty sServer,
					// the scope connects to "." with default options.
					if (!string.IsNullOrEmpty(sServer))
					{
						yConn.Username = sUser;
						yConn.Password = sPasswd;
						yConn.Impersonation = ImpersonationLevel.Impersonate;
						yConn.Authentication = AuthenticationLevel.PacketPrivacy;
					}
					yScope = new ManagementScope(yPath, yConn);
					yScope.Connect();
				}
				else if (null != oScope)
				{
					yScope = oScope.Clone();
				}
				// yScope stays null only on the local route, which takes the else branch.
				if (null != yScope)
				{
					ManagementObjectCollection yReturnCol = null;
					string yQuery = "SELECT * FROM Win32_OperatingSystem";
					int yRtn = ExecuteQuery(ref yScope, yQuery, ref yReturnCol);
					if (0 != yRtn)
						return yRtn;

					foreach (ManagementObject item in yReturnCol)
					{
						sSysDrive = (string)item["SystemDrive"];
						break;
					}
				}
				else
				{
					// "C:\Windows\System32" has the root "C:\", which is trimmed to "C:".
					sSysDrive = Path.GetPathRoot(Environment.SystemDirectory).TrimEnd('\\');
				}
			}
			catch (UnauthorizedAccessException)
			{
				return 5;
			}
			catch (System.Exception yEx)
			{
				return Marshal.GetHRForException(yEx);
			}
			return 0;
        }

       /// <summary>
       /// Returns the Program Files folder as seen by the current process. A 32-bit process on a
       /// 64-bit system gets the x86 folder.
       /// </summary>
       public bool FO_GetProgramFilesDir(ref string sProgFilesDir)
        {
			sProgFilesDir = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			return true;
        }
		
        /// <summary>
        /// Splits a drive path into drive, directory, name and extension. Returns false when there
        /// is no colon after index 0, no backslash, or no dot in the last segment; outputs already
        /// set stay set when a later test fails. The name is cut at the first dot and the extension
        /// keeps that dot: "a.tar.gz" gives "a" and ".tar.gz", and ".cfg" gives an empty name and
        /// ".cfg".
        /// </summary>
        public bool FO_ParsePath(string sPath, 
                                 ref string sDrive, 
                                 ref string sDirectory, 
                                 ref string sFileName, 
                                 ref string sExt)
        {
            string szName = "";
            int nIndex = 0;
            int nSecondIndex = 0;

            nIndex = sPath.IndexOf(":");
            if (0 >= nIndex)
                return false; // error no drive

            sDrive = sPath.Substring(0, nIndex+1);
            nSecondIndex = nIndex + 1;

            nIndex = sPath.LastIndexOf("\\");
            if (0 >= nIndex)
                return false; // error no backslash

            sDirectory = sPath.Substring(nSecondIndex, nIndex-1);
            szName = sPath.Substring(nIndex+1);

            nIndex = szName.IndexOf(".");
            if (0 > nIndex)
                return false;
            else if(0 == nIndex)
                sFileName = "";
            else
            {
			    sFileName = szName.Substring(0,nIndex);
            }

            sExt = szName.Substring(nIndex);
            return true;
        }

        /// <summary>
        /// Copies one file, overwriting only when bDontOverwrite is false. It then resets the
        /// target's attributes to Normal, so a read-only flag carried over from the source is
        /// removed. Returns true, or throws from File.Copy.
        /// </summary>
        public bool FO_CopyAFile(string sSrcFile, 
                                 string sTargetFile, 
                                 bool bDontOverwrite)
        {
            System.IO.File.Copy(sSrcFile, sTargetFile, !bDontOverwrite);
            // just in case the file exists and is read only, make sure the file is writable
            System.IO.File.SetAttributes(sTargetFile, System.IO.FileAttributes.Normal);
            return true;
        }

        public bool FO_CopyAFile(int hMSI, 
                                 string sSrcDir, 
                                 string sDestDir, 
                                 string sSrcFile, 
                                 string sDestFile, 
                                 string sComponent,
                                 UInt32 nType)
        {
            bool bStatus = false;
			sSrcFile = sSrcFile.TrimStart('\\');
			sDestFile = sDestFile.TrimStart('\\');
			return bStatus;
        }

        /// <summary>
        /// Copies the files matching sFileExt from the top level of sSrcDir into sTargetDir,
        /// creating the target when missing; subdirectories are not copied. An empty pattern means
        /// "*.*", which in .NET also matches files without an extension. Returns false only when
        /// the source directory is missing; copy errors throw.
        /// </summary>
        public bool FO_CopyAllFiles(string sSrcDir, 
                                    string sTargetDir, 
                                    string sFileExt, 
                                    bool bDontOverwrite)
        {
            // Check to see if the file extension is specified
            if (sFileExt == "")
                 sFileExt = "*.*";

            if (false == sTargetDir.EndsWith("\\"))
            {
                sTargetDir = sTargetDir + "\\";
            }

            // Check to see if the source directory exists
            if (System.IO.Directory.Exists(sSrcDir))
            {
                DirectoryInfo dirUtil = new DirectoryInfo(sSrcDir);

                if (!Directory.Exists(sTargetDir))
                {
                    Directory.CreateDirectory(sTargetDir);
                }
               
               foreach (FileInfo file in dirUtil.GetFiles(sFileExt))
                  FO_CopyAFile(file.FullName, sTargetDir + file.Name, bDontOverwrite);
               
               return true;
            }
            else  // source directory does not exist
               return false;
        }

        /// <summary>
        /// Returns 0, except when nType is 1 and sComponent is empty, which yields 1603.
        /// </summary>
        public UInt32 FO_CopyAllFiles(int hMSI, 
                                      string sSrcDir, 
                                      string sTargetDir, 
                                      string sComponent, 
                                      string sFileExt, 
                                      UInt32 nType, 
                                      string sSrcComponent)
        {
            UInt32 dwError = 0;
            if (nType == 0)
            {
                // Check to see if the file extension is specified
                if (sFileExt == "")
                    sFileExt = "*.*";

                if (false == sTargetDir.EndsWith("\\"))
                {
                    sTargetDir = sTargetDir + "\\";
                }

                // Check to see if the source directory exists
                if (System.IO.Directory.Exists(sSrcDir))
                {
                    DirectoryInfo dirUtil = new DirectoryInfo(sSrcDir);

                    if (!Directory.Exists(sTargetDir))
                    {
                        Directory.CreateDirectory(sTargetDir);
                    }

                    foreach (FileInfo file in dirUtil.GetFiles(sFileExt))
                    {
                    }
                }
            }
            else if (nType == 1)
            {
                if (sComponent != "")
                {
                    if (sFileExt == "")
                        sFileExt = "*.*";
                }
                else
                {
                    dwError = 1603;
                }
            }
            return dwError;

        }
       
		/// <summary>
		/// Deletes the top-level files in sDir that match sWildChar and leaves subdirectories
		/// alone. An empty path, or anything FO_IsRootDir calls a root such as "C:\", is refused
		/// before any deletion. File.Delete throws on a read-only file, and a throw stops the loop
		/// part way.
		/// </summary>
		public bool FO_RemoveAllFiles(string sDir,
									  string sWildChar)
		{
			if (0 >= sDir.Length)
				return false;
			if (FO_IsRootDir(sDir))
				return false;
			
			if (sWildChar == "")
                 sWildChar = "*.*";

            if (false == sDir.EndsWith("\\"))
            {
                sDir = sDir + "\\";
            }

            // Check to see if the source directory exists
            if (System.IO.Directory.Exists(sDir))
            {
                DirectoryInfo dirUtil = new DirectoryInfo(sDir);
               
                // remove each file in the directory
                foreach (FileInfo file in dirUtil.GetFiles(sWildChar))
                {
                    File.Delete(file.FullName);
                }

                return true;
            }
            else  // source directory does not exist
               return false;
        }
       
        public bool FO_RemoveAllFiles(int hMSI, string sDir, string sComponent)
        {
            if (0 >= sDir.Length)
                return false;
            if (FO_IsRootDir(sDir))
                return false;

            if (false == sDir.EndsWith("\\"))
            {
                sDir = sDir + "\\";
            }

            // Check to see if the source directory exists
            if (System.IO.Directory.Exists(sDir))
            {
                DirectoryInfo dirUtil = new DirectoryInfo(sDir);

                foreach (FileInfo file in dirUtil.GetFiles("*.*"))
                {
                }
                return true;
            }
            else  // source directory does not exist
                return false;
        }

        public bool FO_RemoveAllFilesAfterReboot(string sDir, string sWildChar)
        {
            if (0 >= sDir.Length)
                return false;
            if (FO_IsRootDir(sDir))
                return false;

            if (sWildChar == "")
                 sWildChar = "*.*";

            if (false == sDir.EndsWith("\\"))
            {
                sDir = sDir + "\\";
            }

            // Check to see if the source directory exists
            if (System.IO.Directory.Exists(sDir))
            {
                DirectoryInfo dirUtil = new DirectoryInfo(sDir);

                foreach (FileInfo file in dirUtil.GetFiles(sWildChar))
                {
                }
               
               return true;
            }
            else  // source directory does not exist
               return false;
        }

        /// <summary>
        /// Treats any path of three characters or fewer as a root: "C:\", "C:" and "D" all count,
        /// and so does a short relative name such as "ab".
        /// </summary>
        public bool FO_IsRootDir(string sDir)
        {
            if (sDir.Length <= 3)
                return true;
            return false;
        }

        /// <summary>
        /// Compares two existing files by size (flag 0) or by all three UTC timestamps (flag 1). A
        /// missing file, or any other flag value, gives false.
        /// </summary>
        public bool FO_FileCompare(string sFile1, string sFile2, UInt32 nCompareFlag)
        {
            bool bRC = false;

            switch (nCompareFlag)
            {
                case 0: // this is compare by size
                    {
                        if ((true == System.IO.File.Exists(sFile1)) && (true == System.IO.File.Exists(sFile2)))
                        {
                            FileInfo fi1 = new FileInfo(sFile1);
                            FileInfo fi2 = new FileInfo(sFile2);

                            if (fi1.Length == fi2.Length)
                                bRC = true;
                        }
                    }
                    break;
                case 1: // this is compare by creation, access and modification times
                    {
                        if ((true == System.IO.File.Exists(sFile1)) && (true == System.IO.File.Exists(sFile2)))
                        {
							if ((File.GetCreationTimeUtc(sFile1) == File.GetCreationTimeUtc(sFile2)) &&
								(File.GetLastAccessTimeUtc(sFile1) == File.GetLastAccessTimeUtc(sFile2)) &&
								(File.GetLastWriteTimeUtc(sFile1) == File.GetLastWriteTimeUtc(sFile2)))
							{
								bRC = true;
							}
							else
							{
								bRC = false;
							}
                        }
                    }
                    break;
                default: // invalid compare option
                    {
                        bRC = false;
                    }
                    break;
            }

            return bRC;
        }

       /// <summary>
       /// Returns everything up to and including the first colon: "C:\x\y.txt" gives "C:". Returns
       /// false and leaves sDrive unchanged when there is no colon.
       /// </summary>
       public bool FO_GetDrive(string sFile, ref string sDrive)
         {
          bool bRC = false;
          int nIndex = -1;
          nIndex = sFile.IndexOf(':');
          if (nIndex >= 0)
          {
             sDrive = sFile.Substring(0, nIndex+1);
             bRC = true;
          }

          return bRC;
         }

       /// <summary>
       /// Keeps the path up to and including the last backslash: "C:\a\b.txt" gives "C:\a\".
       /// Returns false when there is no backslash.
       /// </summary>
       public bool FO_GetDir(string sFile, ref string sDir)
         {
          bool bRC = false;
          int nIndex = 0;
          nIndex = sFile.LastIndexOf('\\');
          if (nIndex >= 0)
          {
             sDir = sFile.Substring(0, nIndex+1);
             bRC = true;
          }

          return bRC;
         }

       /// <summary>
       /// sDir takes a full path, and the part after its last backslash is returned: "C:\a\b.txt"
       /// gives "b.txt", and a path ending in a backslash gives "".
       /// </summary>
       public bool FO_GetFile(string sDir, ref string sFile)
       {
          bool bRC = false;
          int nIndex = 0;
          nIndex = sDir.LastIndexOf('\\');
          if (nIndex >= 0)
          {
             sFile = sDir.Substring(nIndex+1);
             bRC = true;
          }

          return bRC;
         }

       public UInt32 FO_CreateSupportFiles(int hMSI, string sKey, string sFile)
        {
          string sPath = "";
          FO_GetSupportPath(ref sPath, "");

          if (false == sPath.EndsWith("\\"))
          {
             sPath += "\\";
          }

          sFile = sPath + sFile;

          return 0;
        }

       /// <summary>
       /// Derives the Windows folder from the system folder by cutting after its last backslash and
       /// keeping it: "C:\Windows\System32" gives "C:\Windows\".
       /// </summary>
       public bool FO_GetWinDir(ref string sWinDir)
        {
			string sWindowsDir = "";
			int nIndex = 0;

			// this gets c:\windows\system
			sWindowsDir = Environment.GetFolderPath(Environment.SpecialFolder.System);

			nIndex = sWindowsDir.LastIndexOf(@"\");

			if (nIndex > 0)
			{
				sWinDir = sWindowsDir.Substring(0, nIndex+1);
				return true;
			}
			else
				return false;
        }

       /// <summary>
       /// Reads CommonFilesDir from the HKLM Windows CurrentVersion key through CRegOps. It then
       /// adds a backslash if needed and appends a fixed two-level subfolder. Always returns 0,
       /// whatever the registry read did.
       /// </summary>
       [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
       public int FO_GetRENNOMEXSharedDir(ref string sPath)
        {
         string regRENNOMEXSharedPath = "";	
         CRegOps oReg = new CRegOps();

         oReg.ReadRegValue(ref regRENNOMEXSharedPath, "CommonFilesDir",
              @"SOFTWARE\Microsoft\Windows\CurrentVersion", Microsoft.Win32.RegistryHive.LocalMachine, "");
			sPath = regRENNOMEXSharedPath;
			if (!sPath.EndsWith("\\"))
			{
				sPath = sPath + "\\";
			}
            sPath = sPath + "Gardetec Shared\\Backup Exec";

            return 0;
       }
		
        /// <summary>
        /// Deletes a directory tree depth first, sparing files whose names end with sExclude once
        /// its leading asterisks are removed. A false result from a subdirectory stops the walk at
        /// once, leaving later siblings and this directory in place. Returns false when sDirName
        /// does not exist.
        /// </summary>
        public bool FO_PurgeDirectory(string sDirName, string sExclude)
		{
			// remove all sub directories
			if(!Directory.Exists(sDirName))
				return false;

			string[] files;
			string[] directories;

			files = Directory.GetFiles(sDirName);
			directories = Directory.GetDirectories(sDirName);

			// A leading * is dropped so a pattern like *.log becomes a suffix match on .log. An
			// empty sExclude excludes nothing, so every file is deleted.
			string sSuffix = sExclude.TrimStart('*');

			// remove all files in this directory
			foreach(string fileName in files)
			{
				if(sExclude.Length == 0 || !fileName.EndsWith(sSuffix))
				{
					// File.Delete throws on a read-only file, so the attributes are reset first.
					File.SetAttributes(fileName, FileAttributes.Normal);
					File.Delete(fileName);
				}
			}

			foreach(string dirName in directories)
			{
				if(!FO_PurgeDirectory(dirName, sExclude))
					return false;
			}

			// This runs after all files and subdirectories have been handled. If any excluded file
			// was kept, the directory is not empty and is left in place.
			if(Directory.GetFileSystemEntries(sDirName).Length == 0)
				Directory.Delete(sDirName);
			return true;
		}

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int FO_GetSizeofFile(string sFileName, 
                                              string sMachineName,
                                              ref long lFileSize, 
                                              string sUser = "",
                                              string sPasswd = "", 
                                              ManagementScope oScope = null)
		{
			try
			{
				ManagementScope yScope = null;
				if (null == oScope)
				{
					string szMachineName = sMachineName;
					string localMachine = Environment.MachineName;

					bool bUseAuthentication = false;

					if (string.IsNullOrEmpty(szMachineName) || localMachine.Equals(szMachineName))
					{
						szMachineName = ".";
					}
					else
					{
						// only use the username/password for remote machines and it's available
						if (!string.IsNullOrEmpty(sUser) &&
							!string.IsNullOrEmpty(sPasswd))
						{
							bUseAuthentication = true;
						}
					}
					ManagementPath yPath = new ManagementPath(@"\\" + szMachineName + @"\root\cimv2");

					ConnectionOptions yConn = new ConnectionOptions();
					if (false == bUseAuthentication)
					{
						yConn.Impersonation = ImpersonationLevel.Impersonate;
						yConn.Authentication = AuthenticationLevel.PacketPrivacy;
					}
					else
					{
						yConn.Username = sUser;
						yConn.Password = sPasswd;
						yConn.Impersonation = ImpersonationLevel.Impersonate;
						yConn.Authentication = AuthenticationLevel.PacketPrivacy;
					}
					yScope = new ManagementScope(yPath, yConn);
					yScope.Connect();
				}
				else
				{
					yScope = oScope.Clone();
				}

				if (null != yScope)
				{
					string sDirName = Path.GetDirectoryName(sFileName);
					string sFile = Path.GetFileName(sFileName);
					ManagementObjectCollection yReturnCol = null;
					string yQuery = "ASSOCIATORS OF {Win32_Directory.Name='" + sDirName.Replace("'", @"\'") + "'} Where ResultClass = CIM_DataFile";
					int yRtn = ExecuteQuery(ref yScope, yQuery, ref yReturnCol);
					if (0 != yRtn)
						return yRtn;
					foreach (ManagementObject item in yReturnCol)
					{
						string sExt = (string)item["Extension"];
						string sFileInfo = (string)item["FileName"];
						if (!string.IsNullOrEmpty(sExt))
						{
							sFileInfo = sFileInfo + "." + sExt;
						}
						if (sFileInfo.ToUpper().Equals(sFile.ToUpper()))
						{
							ulong fileSize = (ulong)item["FileSize"];
							lFileSize = (long)fileSize;
							break;
						}
					}
				}
				else
				{
					if (!File.Exists(sFileName))
						return 2;

					FileInfo oFile = new FileInfo(sFileName);
					lFileSize = oFile.Length;
				}
				return 0;
			}
			catch (UnauthorizedAccessException)
			{
				return 5;
			}
			catch (System.Exception yEx)
			{
				return Marshal.GetHRForException(yEx);
			}
        }

        /// <summary>
        /// Sums file sizes in bytes across the whole tree. Example: files of 100 and 50 bytes plus
        /// a subfolder holding 25 bytes give 175. nDirSize is written only on success; a failing
        /// subdirectory returns false and leaves it unchanged.
        /// </summary>
        public bool FO_GetDirSize(string sDirName, ref long nDirSize)
		{
			long iDirSize = 0;
			if(!Directory.Exists(sDirName))
				return false;

			string [] files = Directory.GetFiles(sDirName);
			string [] directories = Directory.GetDirectories(sDirName);

			foreach(string fileName in files)
			{
				FileInfo fileInfo = new FileInfo(fileName);
				iDirSize += fileInfo.Length;
			}

			foreach(string dirName in directories)
			{
				long val = 0;
				if(FO_GetDirSize(dirName, ref val))
				{
					iDirSize += val;
				}
				else
				{
					return false;
				}
			}
			nDirSize = iDirSize;

			return true;
		}
        /// <summary>
        /// Returns true when the directory already exists or is created. Directory.CreateDirectory
        /// creates all missing levels, and any exception becomes false.
        /// </summary>
        public bool FO_CreateDir(string sDir)
        {
            if(Directory.Exists(sDir))
                return true;

            try
            {
                Directory.CreateDirectory(sDir);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies a tree recursively, overwriting existing files. Returns false when the source
        /// directory is missing or any nested copy fails; other errors throw.
        /// </summary>
        public bool FO_CopyFiles(string sFromDir, string sToDir)
		{
			if (Directory.Exists(sFromDir))
			{
				DirectoryInfo dirUtil = new DirectoryInfo(sFromDir);

				if (!Directory.Exists(sToDir))
				{
					Directory.CreateDirectory(sToDir);
				}
				// The backslash is added after creation so that file and subdirectory names can be
				// appended directly.
				if (false == sToDir.EndsWith("\\"))
				{
					sToDir = sToDir + "\\";
				}
				foreach (FileInfo file in dirUtil.GetFiles())
					File.Copy(file.FullName, sToDir + file.Name, true);

				foreach (DirectoryInfo dir in dirUtil.GetDirectories())
				{
                    // Trace: from "C:\S" to "C:\S\Backup\S", sToDir is "C:\S\Backup\S\". The
                    // remainder after "C:\S" is "\Backup\S\", trimmed to "Backup\S\" and cut at
                    // its first backslash to "Backup". The source subdirectory Backup is then
                    // skipped. Contains is case-sensitive here.
                    if(true == sToDir.Contains(sFromDir))
                    {
                        // This particular check is added in order to avoid infinte copy operations in case
                        // the destination is a sub folder of the source. 
                        // For example from "C:\Program Files\Gardetec\Backup Exec\Common Files\VxDBLite" to
                        // "C:\Program Files\Gardetec\Backup Exec\Common Files\VxDBLite\Gardetec LiveUpdate\VxDBLite"

                        // first find the sub folder relative to source folder, in the destination path
                        String szSubFolder = sToDir.Substring(sFromDir.Length);
                        // trim the leading bslash and see if a sub folder
						// even exist
                        szSubFolder = szSubFolder.TrimStart('\\');
						int idx = szSubFolder.IndexOf("\\");
						if (idx > 0)
						{
							szSubFolder = szSubFolder.Substring(0, idx);
						}
                        // esnure sub folder is exactly the source folder name
                        if (dir.Name == szSubFolder)
                        {
                            continue;
                        }
                    }
                    if(false == FO_CopyFiles(dir.FullName, sToDir + dir.Name))
                        return false;
                }
                return true;
            }
            return false;
		}

        /// <summary>
        /// Reads the product version of msvcrt.dll in the system folder. Returns 0 on success and
        /// 161 when the file is missing.
        /// </summary>
        public int FO_GetMsvcrtVersion(ref string sVersion)
        {
            string sCrtDLL = Environment.GetFolderPath(Environment.SpecialFolder.System);
            if (!sCrtDLL.EndsWith("\\"))
            {
                sCrtDLL += "\\";
            }
            sCrtDLL += "msvcrt.dll";
            if(FO_GetProductVersion(sCrtDLL, ref sVersion))
                return 0;

            return 161;
        }

        /// <summary>
        /// Adds sDir to this process's Path only, so the current process and child processes
        /// started afterwards see it. The key must be exactly "Path". Presence is a substring test,
        /// so sDir appearing anywhere in the value counts as present. Example: "C:\A" plus "D:\B"
        /// gives "C:\A;D:\B;".
        /// </summary>
        public bool FO_AddPathtoEnvVar(string sDir)
		{
			string curEnvPath = "";

			foreach (System.Collections.DictionaryEntry envVar in System.Environment.GetEnvironmentVariables(EnvironmentVariableTarget.Process))
			{
				if (envVar.Key.ToString() == "Path")
				{
					curEnvPath = envVar.Value.ToString();
					break;
				}
			}
			if(curEnvPath.Contains(sDir))
				return true;

			if(!curEnvPath.EndsWith(";"))
				curEnvPath += ";";

			curEnvPath += sDir;

			if(!curEnvPath.EndsWith(";"))
				curEnvPath += ";";

			Environment.SetEnvironmentVariable("Path", curEnvPath, EnvironmentVariableTarget.Process);

			return true;
		}

		/// <summary>
		/// Returns the available free space in bytes for the drive of sPath. AvailableFreeSpace
		/// accounts for per-user disk quotas, so it can be lower than the total free space. Trace:
		/// "d:\data" gives "d:", which matches "D:\" from GetLogicalDrives; a drive that is not
		/// listed returns false.
		/// </summary>
		public bool FO_FreeDiskSpace(string sPath, ref long lDiskSpace)
        {
			string sDrive = "";
			if (FO_GetVolumeName(sPath, ref sDrive))
			{
				foreach (string sD in System.Environment.GetLogicalDrives())
				{
					// The drive counts only if it is a logical drive, compared in the C:\ form
					// that GetLogicalDrives returns. Case is ignored.
					if (string.Equals(sD, sDrive + "\\", StringComparison.OrdinalIgnoreCase))
					{
						System.IO.DriveInfo oD = new System.IO.DriveInfo(sDrive);
						lDiskSpace = oD.AvailableFreeSpace;
						return true;
					}
				}
			}
			return false;
        }

		/// <summary>
		/// Takes the text up to and including the first colon. The path must be longer than two
		/// characters and the colon must come after index 0: "D:\x" gives "D:", while "C:" alone
		/// returns false.
		/// </summary>
		public bool FO_GetVolumeName(string sPath, ref string sDrive)
		{
			if (sPath.Length > 2)
			{
				int nIndex = sPath.IndexOf(":");
				if (nIndex > 0)
				{
					sDrive = sPath.Substring(0, nIndex + 1);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Any reparse point counts, so directory junctions and symbolic links return true as well
		/// as volume mount points. A missing directory returns false.
		/// </summary>
		public bool FO_IsMountPoint(string sPath)
		{
			if (!Directory.Exists(sPath))
				return false;
			DirectoryInfo oPath = new DirectoryInfo(sPath);
			if ((oPath.Attributes & FileAttributes.ReparsePoint) == FileAttributes.ReparsePoint)
				return true;

			return false;
		}

        /// <summary>
        /// Appends the extension of each top-level file to sExtList, as a comma-separated list with
        /// a trailing comma. The extension is taken after the first dot, so "a.tar.gz" adds
        /// "tar.gz". Starting from "", files x.txt and y.log give "txt,log,". Duplicates are found
        /// with a substring test on the whole list. Returns true even when the directory is
        /// missing, and sExtList must not be null.
        /// </summary>
        public bool FO_BuildExtentionList(string sSrcDir, ref string sExtList)
	    {
		    if (sSrcDir.Length <= 0)
			    return false;
		    // Check to see if the source directory exists

		    if (System.IO.Directory.Exists(sSrcDir))
		    {
			    DirectoryInfo dirUtil = new DirectoryInfo(sSrcDir);

			    foreach (FileInfo file in dirUtil.GetFiles())
			    {
				    string szDatFile = file.Name;
				    int nIndex = szDatFile.IndexOf('.');
				    if (nIndex >= 0)
				    {
					    string szExt = szDatFile.Substring(nIndex + 1);

					    if (!sExtList.Contains(szExt))
					    {
						    if ((sExtList.Length > 0)&&(sExtList.EndsWith(",") == false))
							    sExtList = sExtList + ",";

						    sExtList = sExtList + szExt;

						    if ((sExtList.Length > 0)&&(sExtList.EndsWith(",") == false))
							    sExtList = sExtList + ",";
					    }
				    }
			    }
		    }

		    return true;
	}

		/// <summary>
		/// GetLastWriteTime returns local time. A missing file returns false and leaves dtTime
		/// unchanged.
		/// </summary>
		public bool FO_GetFileModifiedTime(string sFileName, ref DateTime dtTime)
		{
			if (!File.Exists(sFileName))
				return false;
			dtTime = File.GetLastWriteTime(sFileName);
			return true;
		}
		/// <summary>
		/// GetCreationTime returns local time. A missing file returns false and leaves dtTime
		/// unchanged.
		/// </summary>
		public bool FO_GetFileCreationTime(string sFileName, ref DateTime dtTime)
		{
			if (!File.Exists(sFileName))
				return false;
			dtTime = File.GetCreationTime(sFileName);
			return true;
		}

        /// <summary>
        /// Runs a WQL query in the given scope and hands back the result collection. Returns 0 on
        /// success, otherwise the HRESULT of the exception. Callers enumerate the collection inside
        /// their own try blocks, which also catch errors raised while iterating.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public int ExecuteQuery(ref ManagementScope oScope, string strQ, ref ManagementObjectCollection oCol)
		{
			try
			{
				ObjectQuery oQ = new ObjectQuery(strQ);
				ManagementObjectSearcher oMOS = new ManagementObjectSearcher(oScope, oQ);
				EnumerationOptions eO = oMOS.Options;
				bool value1 = eO.DirectRead;
				value1 = eO.EnumerateDeep;
				value1 = eO.ReturnImmediately;
				value1 = eO.EnsureLocatable;
				oCol = oMOS.Get();

				return 0;
			}
			catch (System.Exception yEx)
			{
				return Marshal.GetHRForException(yEx);
			}
        }

	} // end of class CFileOps
} // namespace
