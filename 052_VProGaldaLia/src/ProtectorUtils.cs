using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
using System.ServiceProcess;
using Microsoft.Win32;
using VPro.GaldaLia.Resources;
using UI.Forms;





namespace VPro.GaldaLia
{
	/// <summary>
	/// Description of ProtectorUtils.
	/// </summary>
	public partial class ProtectorUtils
	{
		private static string m_sLocationCacheMachine = null;
		public static VProObj.FolderLocation s_FolderLocTemplate;
		public static VProObj.NetworkLocation s_NetworkLocTemplate;
		public static VProObj.OpticalLocation s_OpticalLocTemplate;
		public static VProObj.FtpLocation s_FtpLocTemplate;
		public static VProObj.OstLocation s_OstLocTemplate;
		public static string[] s_OpticalDriveLetters;
		public static string PROTOTYPE_OPEN_STORAGE_PATH = "Plugin:Server/LSU";
		public static List<VProObj.ExternalLocation> s_ExternalLocations = new List<VProObj.ExternalLocation>(); //this is used for external drive mount point cache

		public static bool isFileFolderBackup = false;

        public static string SAVE_IMAGE_LOCAL_FOLDER              = "";
        public static string SAVE_IMAGE_NETWORK_FOLDER            = "";
        public static string RESTORE_IMAGE_LOCAL_FOLDER           = "";
        public static string RESTORE_IMAGE_NETWORK_FOLDER         = "";

		/// <summary>
		/// This is the feature name for the HIR/Anyware feature from the ProtectFeatureDlg class. 
		/// </summary>
        public static string HIR_FEATURE_NAME = "Restore Anyware Option;6.0";
		

		#region Windows Api declarations
		// API netapi32 functions
		[DllImport("mpr.dll")]
		private static extern int WNetGetConnection(string localName, StringBuilder remoteName, ref int remoteNameLength);

		//
		//	The rest of this file declares all of the C++ data structures and method functions
		//	in the HTML Help library. This is used to display compiled HTML Help 1.1 files
		//	commonly (with extensions .chm) from most Win32 applications. HTML Help was
		//	introduced for use by Microsoft Windows 95 and Windows NT 4.0.
		//
		//	Microsoft's implementations of HTML Help in Windows 95, Windows 98, Windows NT 4.0,
		//	and Windows 2000 also provide an accessible HTML rendering engine capable of hosting
		//	web style content from compiled .chm files. This is used by the help system viewers
		//	themselves but is also available for use in your application via a browser control
		//	or by using C-level APIs 
		[DllImport("hhctrl.ocx", SetLastError = true)]
		private static extern IntPtr HtmlHelp(
			IntPtr hWndCaller,
			string helpFile,
			uint command,
			int data);

		// options for HtmlHelp
		private enum HTMLHelpCommand : Int32
		{
			HH_DISPLAY_TOPIC = 0x0000,
			HH_DISPLAY_TOC = 0x0001,
			HH_DISPLAY_INDEX = 0x0002,
			HH_DISPLAY_SEARCH = 0x0003,
			HH_HELP_CONTEXT = 0x000F,
			HH_CLOSE_ALL = 0x0012
		}
		// end of HtmlHelp
		#endregion Windows Api declarations

		#region public static member functions

		/// <summary>
		/// Get the product name and version# for showing
		/// </summary>
		/// <returns>product name and version#</returns>
		public static string GetProgramTitle()
		{
			// Built once and cached. Assembly attributes take priority over the Application
			// values.
			if (ProgramTitle.Length == 0)
			{
				string sProduct = Application.ProductName;
				string sVersion = Application.ProductVersion;
				Assembly assembly = Assembly.GetExecutingAssembly();
				AssemblyProductAttribute productAttr = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
				if (productAttr != null)
				{
					sProduct = productAttr.Product;
				}
				AssemblyInformationalVersionAttribute versionAttr = (AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyInformationalVersionAttribute));
				if (versionAttr != null)
				{
					sVersion = versionAttr.InformationalVersion;
				}
                ProgramTitle = sProduct.Trim() + " " + sVersion.Trim();
			}
			return ProgramTitle;
		}

		/// <summary>
		/// Used for WinControls
		/// Get the product name and version# for showing (need to handle '&' character)
		/// </summary>
		/// <returns>product name and version#</returns>
		public static string GetProgramTitleForControls()
		{
			// Doubling '&' stops WinForms from treating it as a mnemonic prefix.
			return GetProgramTitle().Replace("&", "&&");
		}	
	
		/// <summary>
		/// Called to get the culture for currently installed custom localization pack
		/// </summary>
		/// <param name="languageFile"></param>
		/// <returns></returns>
		public static string GetProductCulture(string languageFile)
		{
			//The default culture is en-US
			string culture = "en-US";

			//The string returned from the custom localization pack should be in the form: DalvoVel_es.properties
			//We will return the culture as en-US where the string can be split by the '*' character and will check
			//if a file with the given name exists in the shared directory
			string[] fileNames = null;
			fileNames = languageFile.Split('*');
			string strFileType = string.Empty;
			if (fileNames.Length == 0) {
				OutputDebugInfo("ProtectorUtils:GetProductCulture parameter error: " + 
						String.Format("The string: {0} is not in the proper format. Should be in the form DalvoVel_es.properties.", languageFile)
				);
				return culture;
			}
			else {
				strFileType = fileNames[0];
			}
						
			DirectoryInfo Dir = new DirectoryInfo(Application.StartupPath + "/../Shared");	
			// languageFile is used directly as the search pattern, so the part before '*' has to
			// be the literal file prefix.
			FileInfo[] FileInfo = Dir.GetFiles(languageFile);
			try
			{
				// A culture is taken only when exactly one file matches. No match or several
				// matches keep en-US.
				if (FileInfo.Length == 1)
				{
					// The culture is the text between the prefix and ".properties". For
					// "DalvoVel_es.properties" with pattern "DalvoVel*", the substring
					// starts at 12 with length 25 - 23 = 2, giving "es". "pt_BR" becomes "pt-BR",
					// and a bare "pt" is also mapped to "pt-BR".
					culture = FileInfo[0].Name.Substring(
						strFileType.Length + 1, 
						FileInfo[0].Name.Length - (strFileType.Length + 1 + ".properties".Length));
					culture = culture.Replace("_", "-");
					if ( (String.Compare(culture, "pt", true)) == 0 )
					{
						culture = "pt-BR";
					}
				}
			}
			catch ( Exception exc )
			{
				OutputDebugInfo( exc, "ProtectorUtils:GetProductCulture exception: " +
						String.Format("Cannot set the language to {0}, using English instead.", culture) 
				);
				culture = "en-US";
			}			
			
			return culture;
		}
		
		/// <summary>
		/// Initialize the debug trace.
		/// </summary>
		/// <param name="sDebugFilename">Name of the debug file name</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public static void InitDebugging(string sDebugFilename)
		{
			string sLogPath = VProUtils.GetConfigPath();
			// Logging starts only with a config path and a file name. The log goes to the "Logs"
			// subfolder at Info level, with the size given by debugLogFileSizeMB (2 MB).
			if (sLogPath != null && (sLogPath.Length > 0) && sDebugFilename != null && sDebugFilename.Length > 0)
			{
				sLogPath = sLogPath + @"Logs\";
				string file = Path.Combine(sLogPath, sDebugFilename);
				debugTraceSwitch = new TraceSwitch("DebugTraceSwitch", "Debug Trace Switch");
				debugTraceSwitch.Level = TraceLevel.Info;
				dotNetBase.TextLogger.InitInstance(debugTraceSwitch, file, debugLogFileSizeMB);
			}
		}
		
		/// <summary>
		/// Stop the debug trace.
		/// </summary>
		public static void StopDebugging()
		{
			if (dotNetBase.TextLogger.Log != null)
			{
				dotNetBase.TextLogger.Log.StopListening();
			}
		}

		/// <summary>
		/// Output debug information
		/// </summary>
		/// <param name="msg">Message to output</param>
		/// <returns>Current time</returns>
		public static DateTime OutputDebugInfo(string msg)
		{
			return OutputDebugInfo(msg, s_dtCurrent);
		}

		/// <summary>
		/// Output debug information
		/// </summary>
		/// <param name="msg">Message to output</param>
		/// <returns>Time of input</returns>
		public static DateTime OutputDebugInfo(string msg, DateTime dtChange)
		{
			return OutputDebugInfo(null, msg, dtChange);
		}

		
		/// <summary>
		/// Output debug information
		/// </summary>
		/// <param name="ex">Exception</param>
		/// <param name="msg">Message to output</param>
		/// <returns>Current time</returns>
		public static DateTime OutputDebugInfo(Exception ex, string msg)
		{
			return OutputDebugInfo(ex, msg, s_dtCurrent);
		}

		/// <summary>
		/// Output debug information
		/// </summary>		
		/// <param name="ex">Exception</param>
		/// <param name="msg">Message to output</param>
		/// <returns>Time of input</returns>
		public static DateTime OutputDebugInfo(Exception ex, string msg, DateTime dtChange)
		{
			try
			{
				// Each line carries three times in seconds: since the class loaded, since the
				// previous log line, and since dtChange. The method returns the new "now", so a
				// caller can pass it back later to time a span.
				string sRuntime = (DateTime.Now - s_dtStart).TotalSeconds.ToString("f");
				string sTotalTime = (DateTime.Now - s_dtCurrent).TotalSeconds.ToString("f");
				string sMyTotalTime = (DateTime.Now - dtChange).TotalSeconds.ToString("f");
				// Updated before writing, so the next call's middle column measures from this line
				// even if Trace.WriteLine throws.
				s_dtCurrent = DateTime.Now;
				string sFullMsg = sRuntime + " " + sTotalTime + " " + sMyTotalTime + " " + msg; ;
				if (ex != null)
				{
					sFullMsg += Environment.NewLine;
					if (ex is UnauthorizedAccessException)
					{
						sFullMsg += StringTable.GetString("ERR_MSG_NO_PERMISSIONS");
					}
					sFullMsg += VProUtils.GetErrorMessage(ex.Message, false);
					// Walks the whole inner-exception chain and adds each message. The stack trace
					// is only that of the outer exception.
					for (Exception excp = ex; excp.InnerException != null; excp = excp.InnerException)
					{
						sFullMsg += "\r\n" + excp.InnerException.Message;
					}
					sFullMsg += "\r\nStack Trace:\r\n" + ex.StackTrace;
				}
				Trace.WriteLine(sFullMsg);
			}
			catch (IOException ioe)
			{
				string sDummy = ioe.Message;
			}
			return s_dtCurrent;
		}

		/// <summary>
		/// Output memory usage info to debug
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public static void OutputDebugMemoryUsage()
		{
			Process proc = Process.GetCurrentProcess();
			if (proc != null)
			{
				// Get information about memory usage
				long PagedSystemMemorySize64 = proc.PagedSystemMemorySize64;
				long PagedMemorySize64 = proc.PagedMemorySize64;
				long PeakPagedMemorySize64 = proc.PeakPagedMemorySize64;
				long VirtualMemorySize64 = proc.VirtualMemorySize64;
				long PeakVirtualMemorySize64 = proc.PeakVirtualMemorySize64;
				long PrivateMemorySize64 = proc.PrivateMemorySize64;
				long NonpagedSystemMemorySize64 = proc.NonpagedSystemMemorySize64;

				// Save off a baseline the first time
				if (s_lastPagedSystemMemorySize64 == 0)
				{
					s_lastPagedSystemMemorySize64 = PagedSystemMemorySize64;
					s_lastPagedMemorySize64 = PagedMemorySize64;
					s_lastPeakPagedMemorySize64 = PeakPagedMemorySize64;
					s_lastVirtualMemorySize64 = VirtualMemorySize64;
					s_lastPeakVirtualMemorySize64 = PeakVirtualMemorySize64;
					s_lastPrivateMemorySize64 = PrivateMemorySize64;
					s_lastNonpagedSystemMemorySize64 = NonpagedSystemMemorySize64;
				}

				// Create a string with the memory usage details
				string sMemInfo = "Memory usage: " + proc.ProcessName +
					"\r\n\tPaged System Mem:\t\t" + PagedSystemMemorySize64.ToString() + 
						"\t\tdiff: " + (PagedSystemMemorySize64 - s_lastPagedSystemMemorySize64).ToString() +
					"\r\n\tPaged Mem:\t\t\t" + PagedMemorySize64.ToString() + 
						"\tdiff: " + (PagedMemorySize64 - s_lastPagedMemorySize64).ToString() +
					"\r\n\tPeak Paged Mem:\t\t\t" + PeakPagedMemorySize64.ToString() + 
						"\tdiff: " + (PeakPagedMemorySize64 - s_lastPeakPagedMemorySize64).ToString() +
					"\r\n\tVirtual Mem:\t\t\t" + VirtualMemorySize64.ToString() + 
						"\tdiff: " + (VirtualMemorySize64 - s_lastVirtualMemorySize64).ToString() +
					"\r\n\tPeak Virtual Mem:\t\t" + PeakVirtualMemorySize64.ToString() + 
						"\tdiff: " + (PeakVirtualMemorySize64 - s_lastPeakVirtualMemorySize64).ToString() +
					"\r\n\tPrivate Mem:\t\t\t" + PrivateMemorySize64.ToString() + 
						"\tdiff: " + (PrivateMemorySize64 - s_lastPrivateMemorySize64).ToString() +
					"\r\n\tNonpaged System Mem:\t\t" + NonpagedSystemMemorySize64.ToString() + 
						"\t\tdiff: " + (NonpagedSystemMemorySize64 - s_lastNonpagedSystemMemorySize64).ToString();

				// Save memory info for next time
				s_lastPagedSystemMemorySize64 = PagedSystemMemorySize64;
				s_lastPagedMemorySize64 = PagedMemorySize64;
				s_lastPeakPagedMemorySize64 = PeakPagedMemorySize64;
				s_lastVirtualMemorySize64 = VirtualMemorySize64;
				s_lastPeakVirtualMemorySize64 = PeakVirtualMemorySize64;
				s_lastPrivateMemorySize64 = PrivateMemorySize64;
				s_lastNonpagedSystemMemorySize64 = NonpagedSystemMemorySize64;

				// Output memory tracking info to the debug log
				OutputDebugInfo(sMemInfo);
			}
		}

		/// <summary>
		/// Gets the next run time of job schedule in string format
		/// </summary>
		/// <param name="task">Task</param>
		/// <returns>Next run time in string format</returns>
		public static string GetNextRunTimeString(VProScheduler.Task task)
		{
			return GetNextRunTimeString(null, task);
		}	// GetNextRunTimeString


		//
		// Checks if job is enabled before getting Next Run Time
		//
		public static string GetNextRunTimeString(VProObj.ImageJob ij, VProScheduler.Task task)
		{
			if ((ij != null) && (ij.Enabled == false))
			{
				return StringTable.GetString("MSG_DISABLED");
			}
			
			string strReturn = StringTable.GetString("IMAGEJOB_NOT_SCHEDULED");
			try
			{
				DateTime utcDT = task.NextRunTime;
				// Times in the past are shown as "not scheduled". A failing NextRunTime gives the
				// same text, and a disabled job shows "disabled" first.
				if (utcDT >= DateTime.UtcNow)
				{				
					strReturn = utcDT.ToLocalTime().ToString("g");
				}
			}
			catch (Exception)
			{}
			return strReturn;
		}
		//
		// check if the Task NextRunTime is valid
		//
		public static bool IsNextRunTimeValid(VProScheduler.Task task)
		{
			bool bResult = false;			
			try
			{
				// Only whether reading NextRunTime throws is tested; the value itself is not used.
				DateTime utcDT = task.NextRunTime;
				bResult = true;
			}
			catch (Exception ) { }						
			return bResult;
		}
		
		/// <summary>
		/// Gets the locale specific file name.  If no locale specific file exists then the non-locale specific name will be returned.
		/// </summary>
		/// <param name="sFilename"></param>
		/// <returns>string</returns>
		public static string GetLocaleResFullFilename(string sFilename)
		{
			string sLocaleResFile	= "";
			string sSharedPath = Path.Combine(Application.StartupPath, @"..\Shared\");
			string sFilenameWithoutExt = Path.GetFileNameWithoutExtension(sFilename);
			string sFileExt = Path.GetExtension(sFilename);
			CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
			// Lookup order: a full culture file such as name_pt_BR.ext, then a language file such
			// as name_pt.ext, then the plain name. All are looked up in the Shared folder next to
			// the startup folder.
			if (!ci.IsNeutralCulture)
			{
				sLocaleResFile = sSharedPath + sFilenameWithoutExt + "_" + ci.Name.Replace("-", "_") + sFileExt;
				if (File.Exists(sLocaleResFile))
					return sLocaleResFile;
			}
			sLocaleResFile = sSharedPath + sFilenameWithoutExt + "_" + ci.TwoLetterISOLanguageName + sFileExt;
			if (File.Exists(sLocaleResFile))
				return sLocaleResFile;

			return (sSharedPath + sFilename);
		}


		/// <summary>
		/// To get the browse image from registry if available
		/// </summary>
		/// <returns></returns>
		public static bool IsBrowseImageAvailable()
		{
			bool isBrowseImageAvailable = false;
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.ClassesRoot.OpenSubKey("pqiFile\\Shell\\open\\command");
				if (regKey != null)
				{					
					string sCommand = (string)regKey.GetValue("");
					// The command is expected to start with a quoted exe path. The text between
					// the first quote and the next one is the program; anything else lands in the
					// catch and gives false.
					int argIndex = sCommand.IndexOf("\"", 1);
					string sFile = sCommand.Substring(1, argIndex - 1);
					if (File.Exists(sFile))
					{
						isBrowseImageAvailable = true;
					}
				}
			}
			catch (Exception )
			{}
			finally
			{
				if (regKey != null)
					regKey.Close();
			}
			return isBrowseImageAvailable;
		}

		/// <summary>
		/// Used to browse an image file
		/// </summary>
		/// <param name="sImageFileName">Full path to image file to browse</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public static void BrowseImage(string sImageFileName)
		{
			RegistryKey regKey = null;
			try
			{
				regKey = Registry.ClassesRoot.OpenSubKey("pqiFile\\Shell\\open\\command");
				if (regKey == null)
				{
					throw new FileNotFoundException(); 
				}
				string sCommand = (string)regKey.GetValue("");
				int argIndex = sCommand.IndexOf("\"", 1);
				// The image path is quoted so paths with spaces reach the browser as one argument.
				string sArguments = "\"" + sImageFileName + "\"";
				string sFile = sCommand.Substring(1, argIndex - 1);
				System.Diagnostics.Process procDlg = System.Diagnostics.Process.Start(sFile, sArguments);
			}
			catch (Exception e)
			{
				AlertDialog.Show(
					Resources.StringTable.Format("ERR_LAUNCH_IMAGE_BROWSER", e.Message), 
					Resources.StringTable.GetString("LINK_BASIC_RESTOREFILES"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
			finally
			{
				if (regKey != null)
					regKey.Close();
			}
		}

		/// <summary>
		/// Called to launch the progress dialog
		/// </summary>
		/// <param name="hParentWnd">Handle of parent window</param>
		/// <param name="protectorAuto">Interface pointer to VProAuto</param>
		/// <param name="bCloseOnDone">Close when done</param>
		/// <param name="bCloseOnSuccess">Close on Success</param>
		public static void ShowProgressDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			try
			{
				VProProgress.IProgressDlg iProgDlg = new VProProgress.ProgressDlgClass();
				// call ShowProgress2 for VirtualPro
				iProgDlg.ShowProgress2(
						 (Int32)hParentWnd, 
						 protectorAuto, 
						 bCloseOnDone, 
						 bCloseOnSuccess,  // Close on Success
						 "" );				// The Secondary Language
			}
			catch (Exception exc)
			{
				AlertDialog.Show(
					Resources.StringTable.Format("ERR_PROGRESS_PERFORMANCE", exc.Message), 
					Resources.StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Called to launch the progress dialog and run a job
		/// </summary>
		/// <param name="hParentWnd">Handle of parent window</param>
		/// <param name="protectorAuto">Interface pointer to VProAuto</param>
		/// <param name="job">The pointer to IDispatch of the Job</param>
		/// <param name="imageType">The imageType to create</param>
		/// <param name="bCloseOnDone">Close when done</param>
		/// <param name="bCloseOnSuccess">Close on Success</param>
		public static void RunJobDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, [MarshalAs (UnmanagedType.IDispatch)] Object job, VProObj.eIMAGE_TYPE imageType, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			try
			{
                // To avoid the intermittent crash occur in deepselected Backup job
                // The intermittent crash occurs during the generating TOC process
                // When starting a protection job via command line page
                // and "Only change files that have the same timestamps and file sizes " is unchecked. 
                var vProObjImageJob = job as VProObj.ImageJob;
                if (vProObjImageJob != null)
                {
                    var vProObjImageJob4 = vProObjImageJob as VProObj.IImageJob4;
                    if (vProObjImageJob4 != null)
                    {
                        // TOC generation is turned off for jobs started here, and only when the
                        // job supports IImageJob4.
                        vProObjImageJob4.GenerateTOC = false;
                    }
                }
				VProProgress.IProgressDlg iProgDlg = new VProProgress.ProgressDlgClass();
				iProgDlg.RunJob2(
						 (Int32)hParentWnd, 
						 protectorAuto, 
						 job, 
						 imageType,
						 bCloseOnDone, 
						 bCloseOnSuccess,  // Close on Success
						 "" );				// The Secondary Language
			}
			catch (Exception exc)
			{
				AlertDialog.Show(
					Resources.StringTable.Format("ERR_PROGRESS_PERFORMANCE", exc.Message), 
					Resources.StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Called to launch the progress dialog and run a convert image job
		/// </summary>
		/// <param name="hParentWnd">Handle of parent window</param>
		/// <param name="protectorAuto">Interface pointer to VProAuto</param>
		/// <param name="job">The pointer to IDispatch of the Job</param>
		/// <param name="bCloseOnDone">Close when done</param>
		/// <param name="bCloseOnSuccess">Close on Success</param>
		public static void RunConvertJobDlg(IntPtr hParentWnd, VProAuto.IProtectorAuto protectorAuto, [MarshalAs (UnmanagedType.IDispatch)] Object job, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			try
			{
				VProProgress.IProgressDlg iProgDlg = new VProProgress.ProgressDlgClass();
				iProgDlg.RunConvertImageJob(
						 (Int32)hParentWnd, 
						 protectorAuto, 
						 job, 
						 bCloseOnDone, 
						 bCloseOnSuccess,  // Close on Success
						 "" );				// The Secondary Language
			}
			catch (Exception exc)
			{
				AlertDialog.Show(
					Resources.StringTable.Format("ERR_PROGRESS_PERFORMANCE", exc.Message), 
					Resources.StringTable.GetString("TITLE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Called to retrieve the remote path name from the Local Dnum letter
		/// </summary>
		/// <param name="localName">A local device name, for example: M:.</param>
		/// <returns>Remote name, for example:  \\domain\server\share</returns>
		public static string NetGetConnection(string localName)
		{
			// Room for 300 characters of remote name.
			int capacity = 300;
			StringBuilder sb = new StringBuilder(capacity);
			// Any non-zero result from WNetGetConnection, such as an unmapped letter, becomes an
			// ArgumentException. GetLocationType and AssignCommandFile use that to detect local
			// drives.
			if (WNetGetConnection(localName, sb, ref capacity) != 0)
			{
				throw new System.ArgumentException();
			}
			return sb.ToString();
		}

		/// <summary>
		/// Determines if location is on a network location
		/// </summary>
		/// <param name="conn">Connection to agent</param>
		/// <param name="sRootPathName">Path of location to check</param>
		/// <returns>If on a network location</returns>
		public static bool IsFileLocationOnNetwork(VProConnection conn, string sRootPathName)
		{
			bool bIsOnNetwork = false;
			try
			{
				// Only "X:..." paths (checked through the agent) and UNC paths count as network.
				// Shorter strings and anything else are false.
				if (sRootPathName.Length >= 2)
				{
					if (sRootPathName[1] == ':')
					{
						// a lettered drive, get the drive type
						sRootPathName = sRootPathName.Substring(0, 2) + @"\";
						if (DriveType.Network == GetDriveType(conn, sRootPathName))
						{
							bIsOnNetwork = true;
						}
					}
					else if (sRootPathName.Substring(0, 2) == @"\\")
					{
						bIsOnNetwork = true;
					}
				}
			}
			catch (Exception ) {}
			return bIsOnNetwork;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bShow"></param>
		/// <returns></returns>
		public static bool ShellSetShowHiddenFiles(bool bShow)
		{
			// Save off the original value
			RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(S_REG_PATH_EXPLORER, true);
			// Assumes the Explorer "Hidden" value is present as a DWORD. The result tells the
			// caller whether hidden files were shown before the change, so the earlier state can
			// be restored.
			int nValue = (int)regKey.GetValue(S_REG_VALUE_HIDDEN);

			// Set it to SHOW
			int N_REG_DATA = bShow ? N_REG_DATA_SHOW_HIDDEN_FILES : N_REG_DATA_HIDE_HIDDEN_FILES;
			if (N_REG_DATA != nValue)
				regKey.SetValue(S_REG_VALUE_HIDDEN, N_REG_DATA);
			regKey.Close();

			return nValue == N_REG_DATA_SHOW_HIDDEN_FILES;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sCaption"></param>
		/// <returns></returns>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public static string ShellBrowseForFolder(
			Form frmParent,
			string sCaption, 
			BrowseFlags nFlags,
		    FolderID nFolder,
			bool bShowHidden,
		    string sDefaultFolder)
		{
			// The Explorer hidden-files setting is switched for the dialog and put back
			// afterwards, using the value this call returned.
			bool bOriginalShowHiddenFiles = ShellSetShowHiddenFiles(bShowHidden);
			ShellFolderBrowser shell32 = new ShellFolderBrowser();
			shell32.Title = sCaption;
			shell32.BrowseFlags = nFlags | BrowseFlags.NewDialogStyle | BrowseFlags.ValidateSelection;
			shell32.RootFolder = nFolder;
			if (sDefaultFolder.Length > 0)
				shell32.InitFolderPath = sDefaultFolder;
			else if (nFolder == FolderID.MyComputer)
				shell32.InitFolderPath = SAVE_IMAGE_LOCAL_FOLDER;
			else
				shell32.InitFolderPath = SAVE_IMAGE_NETWORK_FOLDER;
			
			try 
			{
				// An initial folder that no longer exists falls back to its drive root. If the
				// root is missing too, the dialog opens with no initial folder.
				if ( shell32.InitFolderPath.Length > 0 ) {
					DirectoryInfo folder = new DirectoryInfo( shell32.InitFolderPath );
					if ( !folder.Exists ) {
						folder = folder.Root;
						shell32.InitFolderPath = folder.FullName;
						if ( !folder.Exists ) {
							shell32.InitFolderPath = "";
						}
					}						
				}					
			}
			catch {}
			
			bool bResult = shell32.ShowDialog(frmParent);
			ShellSetShowHiddenFiles(bOriginalShowHiddenFiles);

			if (bResult)
			{
				if (shell32.SelectedPath.Length == 0)
				{
					AlertDialog.Show(
						Resources.StringTable.GetString("ERR_INVALID_FOLDER") + "                 ", 
						frmParent.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					return null;
				}
				else if (nFolder == FolderID.MyComputer)
					SAVE_IMAGE_LOCAL_FOLDER   = shell32.SelectedPath;
				else
					SAVE_IMAGE_NETWORK_FOLDER  = shell32.SelectedPath;
				return shell32.SelectedPath;
			}
			return null;
		}

		/// <summary>
		/// Called to validate the prospective location file (.sv2i)
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="protector"></param>
		/// <param name="ID"></param>
		/// <param name="sv2iLocation"></param>
		/// <param name="titleText"></param>
		/// <param name="showMessage"></param>
		/// <returns></returns>
		public static bool ValidateSv2iLocationFile(
			IWin32Window owner,
			VProAuto.IProtectorAuto protector,
			string ID,
			ref VProObj.IImageLocation SV2iLocation,
			string titleText, 
			string showMessage,
			bool bShowErrorMessages)
		{
			try
			{
				if (protector == null)
					return false;

				VProObj.LocationConstraints constraints = new VProObj.LocationConstraints();
				constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_FIND;

				bool bFinished = false;
				while (bFinished == false)
				{
					try
					{
						constraints.ID = ID;
						constraints.Filename = SV2iLocation.DisplayFilename;
						protector.ValidateLocation(SV2iLocation, constraints);
						bFinished = true;
					}
					catch (COMException excp)
					{
						// Only this error code counts as "file not found" and shows the specific
						// message. Other COM errors are thrown again and reach the generic handler
						// below.
						if ((uint)excp.ErrorCode == 0xE7D1000E)
						{
							if (bShowErrorMessages)
								VProUtils.ShowErrorMessage(
									IntPtr.Zero, 
									titleText,
									StringTable.Format("ERR_SV2I_FILE_NOT_FOUND", showMessage),
									excp.Message,
									VProUtils.MessageFlags.Error) ;
							return false;
						}
						else
						{
							throw excp;
						}
					}
				}
			}
			catch (UnauthorizedAccessException uExcp)
			{
				if (bShowErrorMessages)
					VProUtils.ShowErrorMessage(
						IntPtr.Zero, 
						titleText, 
						StringTable.GetString("ERR_MSG_NO_PERMISSIONS"),
						uExcp.Message,
						VProUtils.MessageFlags.Error);
				return false;
			}
			catch (Exception excp)
			{
				if (bShowErrorMessages)
					VProUtils.ShowErrorMessage(IntPtr.Zero, 
						titleText, 
						StringTable.Format("ERR_VALIDATE_SV2I_FILE", showMessage),
						excp.Message,
						VProUtils.MessageFlags.Error) ;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Called to validate the prospective image location file (.sv2i)
		/// </summary>
		/// <param name="ID"></param>
		/// <param name="encryptedPwd"></param>
		/// <param name="sv2iLocation"></param>
		/// <param name="titleText"></param>
		/// <returns></returns>
		public static bool ValidateImageLocationFile(
			IWin32Window owner,
			VProAuto.IProtectorAuto protector,
			string ID,
			ref string encryptedPwd,
			ref VProObj.IImageLocation imageLocation,
			string titleText)
		{
			// The protector is cast to IProtectorAuto4, so a protector without that interface
			// throws here rather than returning false.
			if (GetImageForFile(owner, (VProAuto.IProtectorAuto4)protector, ID, ref encryptedPwd, ref imageLocation, titleText) == null)
				return false;
			return true;
		}

		public static string GetArchiveFinishInfo(
			VProAuto.IProtectorAuto protector,
			VProObj.ImageJob imageJob,
			string src,
			string dest)
		{
			string ret = "";
			try
			{
				ret = "";
				ret += StringTable.GetString("LABEL_FINISH_ARCHIVE_LOCATIONS") + ":\r\n\t";
				ret += StringTable.GetString("LABEL_FINISH_ARCHIVE_SOURCE") + ": " + src + "\r\n\t";
				ret += StringTable.GetString("LABEL_FINISH_ARCHIVE_DESTINATION") + ": " + dest + "\r\n\r\n";

				string sCompression = null;
				switch ( imageJob.Compression ) 
				{
					// Unknown compression values are shown as "none", the same as the default
					// case.
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NONE:
					default :
						sCompression = StringTable.GetString("IMAGE_COMPRESSION_NONE");
						break;
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_STANDARD:
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM:
						sCompression = StringTable.GetString("IMAGE_COMPRESSION_MEDIUM");
						break;
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH:
						sCompression = StringTable.GetString("IMAGE_COMPRESSION_HIGH");
						break;
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW:
						sCompression = StringTable.GetString("IMAGE_COMPRESSION_LOW");
						break;
				}
				
				string sDisplayName = imageJob.DisplayName;
				string sVerifyImage = imageJob.VerifyImage ? "[X]" : "[  ]";
				
				// Zero or less is shown as "none" for both image sets to keep and span size.
				string sImageSetsToKeep = imageJob.Quota <= 0 
					? StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE") 
					: imageJob.Quota.ToString();
				
				string sConsolidateIncrementals = StringTable.GetString("CBX_CONSOLIDATE_NONE"); //Not supported in archive jobs 
				
				ret += StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE") + ":\r\n";
				ret += "\t" + StringTable.GetString("LABEL_FINISH_COMPRESSION_LEVEL") + ": " + sCompression + "\r\n";
				ret += "\t" + sVerifyImage + " " + StringTable.GetString("LABEL_FINISH_VERIFY_BACKUP_FILES") + "\r\n";
				
				string sDescription = imageJob.Description.Length <= 0 ? StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE") : imageJob.Description;
				ret += "\t" + StringTable.GetString("LABEL_DESCRIPTION") + ": " + sDescription + "\r\n\r\n";
				
				ret += "\r\n";
				string sIsEncrypted = imageJob.PasswordProtected ? "[X]" : "[  ]";
				string sEncryptionLevel;
				switch(imageJob.Encryption)
				{
					case VProObj.eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_STANDARD:
						sEncryptionLevel = StringTable.GetString("IMAGE_ENCRYPTION_STANDARD");
						break;
					case VProObj.eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_MEDIUM:
						sEncryptionLevel = StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM");
						break;
					case VProObj.eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_HIGH:
						sEncryptionLevel = StringTable.GetString("IMAGE_ENCRYPTION_HIGH");
						break;
					default:
						sEncryptionLevel = StringTable.GetString("IMAGE_ENCRYPTION_NONE");
						break;
				}
				string sMaxSize = 
					imageJob.SpanSizeMB <= 0 
					? StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE") 
					: StringTable.Format("SIZE_MB", imageJob.SpanSizeMB.ToString());
				
				ret += StringTable.GetString("MSG_ADVANCED_OPTIONS") + ":\r\n";
				ret += "\t" +  sIsEncrypted + " " + StringTable.GetString("LABEL_FINISH_USE_PWD") + "\r\n";
				ret += "\t" +  StringTable.GetString("LABEL_FINISH_ENCRYPTION_LEVEL") + ": " + sEncryptionLevel + "\r\n";
				ret += "\t" +  StringTable.GetString("LABEL_FINISH_MAX_FILE_SIZE") + ": " + sMaxSize;
		
			}
			catch (Exception exc)
			{
				VProUtils.ShowErrorMessage(
					IntPtr.Zero, 
					StringTable.GetString("TITLE_ERROR"),
					StringTable.GetString("ERR_GENERIC"), 
					exc.Message, 
					VProUtils.MessageFlags.Error);
			}
			ret = FixLineFeeds(ret);
			return ret;
		}

		public static string GetCreateFinishInfo(VProConnection conn, VProObj.ImageJob imageJob, bool bCreateJob)
		{
			return GetCreateFinishInfo(conn, imageJob, bCreateJob, false);
		}

		/// <summary>
		/// The summary of a backup job on a finish page: its drives and destinations, its schedule
		/// (jobs only, not one-time backups), its options and its command files.
		/// </summary>
		public static string GetCreateFinishInfo(VProConnection conn, VProObj.ImageJob imageJob, bool bCreateJob, bool bProgress)
		{
			string ret = "";
			try
			{
				string sNone = StringTable.GetString("LABEL_CREATEJOB_FINISH_NONE");
				ret += StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_JOBNAME") + " " + imageJob.DisplayName + "\r\n\r\n";
				ret += StringTable.GetString("LABEL_CREATEIMAGE_VOLUME_VOLUMESTOBACKUP") + "\r\n";
				foreach (object volumeId in imageJob.Volumes ?? new object[0])
				{
					VProObj.IImageLocation location = imageJob.get_Location(volumeId);
					ret += "\t" + VProUtils.GetVolumeDisplayText(conn, volumeId) + " " + StringTable.GetString("LABEL_CREATEIMAGE_FINISH_TO") + " "
						+ (location == null ? sNone : VProUtils.GetLocationDisplayPath(location)) + "\r\n";
				}
				ret += "\r\n";
				if (bCreateJob)
					ret += VProUtils.GetScheduleSummaryText(imageJob.Type, imageJob.BaseInterval is VProScheduler.eINTERVAL ? (VProScheduler.eINTERVAL)imageJob.BaseInterval : VProScheduler.eINTERVAL.NONE,
						imageJob.Task, true, imageJob.IncrementalTask, imageJob.IncrementalSupport, imageJob.EventMonitors) + "\r\n\r\n";

				string sCompression;
				switch (imageJob.Compression)
				{
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_STANDARD:
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_MEDIUM: sCompression = StringTable.GetString("IMAGE_COMPRESSION_MEDIUM"); break;
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_HIGH: sCompression = StringTable.GetString("IMAGE_COMPRESSION_HIGH"); break;
					case VProObj.eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_LOW: sCompression = StringTable.GetString("IMAGE_COMPRESSION_LOW"); break;
					default: sCompression = StringTable.GetString("IMAGE_COMPRESSION_NONE"); break;
				}
				ret += StringTable.GetString("LABEL_CREATEIMAGE_OPTIONS_TITLE") + ":\r\n";
				ret += "\t" + StringTable.GetString("LABEL_FINISH_COMPRESSION_LEVEL") + ": " + sCompression + "\r\n";
				ret += "\t" + (imageJob.VerifyImage ? "[X]" : "[  ]") + " " + StringTable.GetString("LABEL_FINISH_VERIFY_BACKUP_FILES") + "\r\n";
				ret += "\t" + StringTable.GetString("LABEL_DESCRIPTION") + ": " + (string.IsNullOrEmpty(imageJob.Description) ? sNone : imageJob.Description) + "\r\n";
				ret += "\t" + StringTable.GetString("LABEL_FINISH_USE_PWD") + ": " + (imageJob.PasswordProtected ? "[X]" : "[  ]") + "\r\n";
				ret += "\t" + StringTable.GetString("LABEL_FINISH_MAX_FILE_SIZE") + ": "
					+ (imageJob.SpanSizeMB <= 0 ? sNone : StringTable.Format("SIZE_MB", imageJob.SpanSizeMB.ToString())) + "\r\n\r\n";

				ret += StringTable.GetString("LABEL_CREATEJOB_FINISH_COMMANDFILES_HDR") + ":\r\n";
				string[,] phases = { { DlgCmdFiles.COMMAND_FILE_PREIMAGE, "LABEL_CREATEJOB_FINISH_COMMANDFILES_PREIMAGE" },
					{ DlgCmdFiles.COMMAND_FILE_POSTSNAP, "LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTSNAP" },
					{ DlgCmdFiles.COMMAND_FILE_POSTIMAGE, "LABEL_CREATEJOB_FINISH_COMMANDFILES_POSTIMAGE" } };
				for (int i = 0; i < phases.GetLength(0); i++)
				{
					VProObj.CommandFile cmd = imageJob.get_CommandFile(phases[i, 0]);
					ret += "\t" + StringTable.GetString(phases[i, 1]) + ": " + (cmd == null || string.IsNullOrEmpty(cmd.Filename) ? sNone : cmd.Filename) + "\r\n";
				}
			}
			catch (Exception exc)
			{
				VProUtils.ShowErrorMessage(
					IntPtr.Zero,
					StringTable.GetString("TITLE_ERROR"),
					StringTable.GetString("ERR_GENERIC"),
					exc.Message,
					VProUtils.MessageFlags.Error);
			}
			return FixLineFeeds(ret);
		}
		
		public static string FixLineFeeds(string sIn)
		{
			string info = "";
			int nPos = 0;
			info = sIn;
			// Puts a '\r' before each bare '\n' and leaves existing "\r\n" pairs as they are.
			// "a\nb\r\nc" becomes "a\r\nb\r\nc". The index moves past the inserted character so
			// the same '\n' is not seen again.
			while ( (nPos = info.IndexOf('\n', nPos)) != -1 ) {
				if ( nPos != -1 ) {
					if ( nPos == 0 || info[nPos-1] != '\r' ) {
						// No return before linefeed
						info = info.Insert(nPos, "\r");
						nPos++;
					}
					nPos++;
				}
			}
			return info;
		}
		/// <summary>
		/// Called to get the number of incrementals between two full backups.
		/// </summary>
		/// <param name="taskBase">Base backup task</param>
		/// <param name="taskInc">Incremental backup task</param>
		/// <param name="incPerDay">Number of incrementals per earch day</param>
		/// <param name="incPerWeek">Number of incrementals per earch week</param>
		/// <returns>Number of incrementals per full</returns>
		public static int GetNumberOfIncrementalsPerSet(VProScheduler.Task taskBase, VProScheduler.Task taskInc, ref int incPerDay, ref int incPerWeek)
		{
			int nIncPerFull = 0;
			incPerDay = 0;
			incPerWeek = 0;
			try
			{
				if (taskBase != null && taskInc != null)
				{
					short nHourInterval = 0;
					taskInc.GetRepeatHourInterval(ref nHourInterval);
					// The hourly interval is the fallback. Where the task exposes RepeatOnMinutes,
					// that minute value replaces it, and a cast failure keeps the hour-based
					// value.
					int iMinutesInterval = nHourInterval * 60;
					
					try
					{
						iMinutesInterval = ((VProScheduler.IPQTask2)taskInc).RepeatOnMinutes;
					}
					catch {}
					if (iMinutesInterval > 0)
					{
						DateTime dtIncStart = taskInc.StartDateTime;
						DateTime dtIncEnd = taskInc.RepeatHourEndTime;
						incPerDay = ProtectorUtils.GetNumberOfBackupsPerDay(dtIncStart, dtIncEnd, iMinutesInterval);
						
						// Get the inc dates for each set
						uint uIncOn = (uint)taskInc.RepeatOn;
						int nIncDays = 0;
						// RepeatOn holds one bit per weekday in its low 7 bits, so the count of
						// set bits is the number of incremental days per week.
						for (int i = 0; i < 7; i++)
						{
							if ((uIncOn & (1 << i)) != 0)
							{
								nIncDays++;
							}
						}
						
						// For example, 4 incrementals a day on 5 weekdays gives 20 per week.
						incPerWeek = incPerDay * nIncDays;

						switch (taskBase.RepeatInterval)
						{
							case VProScheduler.eINTERVAL.eINTERVAL_ONCE:
								// This is the only full, it is a one time backup job
								nIncPerFull = 0;
								break;
							case VProScheduler.eINTERVAL.eINTERVAL_WEEKLY:
								uint uBaseOn = (uint)taskBase.RepeatOn;
								// Get the base dates for each set
								int nBaseDays = 0;
								for (int i = 0; i < 7; i++)
								{
									if ((uBaseOn & (1 << i)) != 0)
									{
										nBaseDays++;
									}
								}
								// An empty weekly or monthly day mask is counted as one day, so
								// the division below never divides by zero.
								if (nBaseDays == 0)
								{
									nBaseDays += 1;
								}
								// For weekly fulls, incrementals are shared across full days. With
								// 20 a week and one full day that is 20; with two full days it is
								// 10.
								nIncPerFull = incPerWeek / nBaseDays;
								break;
							case VProScheduler.eINTERVAL.eINTERVAL_MONTHLY:
								uBaseOn = (uint)taskBase.RepeatOn;
								// Get the base dates for each set
								int nBaseCount = 0;
								for (int i = 0; i < 31; i++)
								{
									if ((uBaseOn & (1 << i)) != 0)
									{
										nBaseCount++;
									}
								}
								if (nBaseCount == 0)
								{
									nBaseCount += 1;
								}
								// A month is taken as 4 weeks, and each set monthly day (31 bits)
								// starts a new set. For example, 20 a week * 4 / 1 day = 80.
								nIncPerFull = (incPerWeek * 4) / nBaseCount;
								break;
							case VProScheduler.eINTERVAL.eINTERVAL_QUARTERLY:
								// A quarter is taken as 13 weeks and a year as 52, with a single
								// full per period.
								nIncPerFull = incPerWeek * 13;
								break;
							case VProScheduler.eINTERVAL.eINTERVAL_YEARLY:
								nIncPerFull = incPerWeek * 52;
								break;
						}
					}
				}
			}
			catch {}
			
			return nIncPerFull;
		}
		/// <summary>
		/// Called to get the number of Backups per day.
		/// </summary>
		/// <param name="startTime">Start time of the replications</param>
		/// <param name="endTime">End time of the replications</param>
		/// <param name="nMinuteInterval">Minutes between replications</param>
		/// <returns>Number of replications per day</returns>
		public static int GetNumberOfBackupsPerDay(DateTime startTime, DateTime endTime, int minutesInterval)
		{
			int nReturn = 0;
			
			// When start and end have the same hour and minute, the job counts as one run per day,
			// whatever the interval.
			if ((startTime.Hour == endTime.Hour) && (startTime.Minute == endTime.Minute))
			{
				nReturn = 1;
			}
			else if (minutesInterval > 0)
			{
				int nTotalMinutes = 0;
				if (startTime.CompareTo(endTime) > 0)
				{
					// The window crosses midnight, for example start 22:00 and end 02:00. Start
					// minus end is 1200 minutes, so the window is 1440 - 1200 = 240 minutes. The
					// whole DateTime is compared, so both values are expected to fall on the same
					// date.
					nTotalMinutes = (24 * 60) - (int)startTime.Subtract(endTime).TotalMinutes;
				}
				else
				{
					nTotalMinutes = (int)endTime.Subtract(startTime).TotalMinutes;
				}
				
				// Counts the first run plus one run per full interval, plus one for a shorter last
				// step. For 08:00 to 17:00 every 60 minutes that gives 540/60 + 1 = 10. Every 120
				// minutes it gives 540/120 + 1 = 5, and the remainder of 60 adds one more, for 6.
				nReturn = (nTotalMinutes / minutesInterval) + 1;
				if ((nTotalMinutes % minutesInterval) > 0)
					nReturn += 1;
			}
			
			return nReturn;
		}
		/// <summary>
		/// Gets the number of times a job executes in a day
		/// </summary>
		/// <param name="task">VProScheduler.Task</param>
		/// <returns>The number of times a job executes</returns>
		public static int GetNumberOfExecutionsPerDay(VProScheduler.Task task)
		{			 
			// With no hourly repeat (interval 0) the task runs once a day; a null task runs zero
			// times.
			int nReturn = 1;
			int nNumHours = 0;
			if (task == null)
				return 0;
			
			if (task.StartDateTime == task.RepeatHourEndTime)
			{ //Run all day
				nNumHours = 24;
			}
			else
			{
				// One hour is 36,000,000,000 ticks (100 ns each). Whole hours are kept, so 08:00
				// to 17:30 counts as 9. A negative span means the window wraps past midnight and
				// is moved into the 0 to 24 range.
				nNumHours = (int)((task.RepeatHourEndTime.Ticks - task.StartDateTime.Ticks) / 36000000000);
				if (nNumHours < 0)
					nNumHours = 24 + nNumHours;
			}

			short shRepeatHourInterval = 0;
			task.GetRepeatHourInterval(ref shRepeatHourInterval);
			
			if (shRepeatHourInterval > 0)
			{
				if (nNumHours == 24)
				{
					if (shRepeatHourInterval == 1)
					{
						nReturn = nNumHours / shRepeatHourInterval;
					}
					else if (((nNumHours % shRepeatHourInterval) > 0) && ((nNumHours / shRepeatHourInterval) > 2))
					{
						nReturn = (nNumHours / shRepeatHourInterval) + 1;
					}
					else
					{
						nReturn = nNumHours / shRepeatHourInterval;
					}
				}
				else
				{
					// Over a partial window, the start run and a shorter last step are both
					// counted. For 9 hours every 2 hours that is 9/2 + 2 = 6; for 8 hours every 2
					// hours it is 8/2 + 1 = 5.
					if ((nNumHours % shRepeatHourInterval) > 0)
					{
						nReturn = (nNumHours / shRepeatHourInterval) + 2;
					}
					else
					{
						nReturn = (nNumHours / shRepeatHourInterval) + 1;
					}			
				}
			}	
			return nReturn;
		}
		/// <summary>
		/// checks the string and removes the <Env Var> part, 
		/// returns the string for printing folder/path
		/// </summary>
		/// <param name="sFolder">String to parse</param>
		/// <returns>Updated string</returns>
		public static string RemoveEnvVarPart(string sFolder)
		{
			string retVal = "";
			Int32 startIndex = sFolder.IndexOf('<');
			Int32 endIndex = 0;
			// Removes each "<...>" part and keeps the text around it. "<Windows>\Temp" becomes
			// "\Temp", and "C:\<x>\y" becomes "C:\\y". If a '<' has no closing '>', the input
			// comes back unchanged.
			while (startIndex != -1)
			{
				retVal += sFolder.Substring(endIndex, startIndex-endIndex);
				endIndex = sFolder.IndexOf('>', startIndex);
				if (endIndex == -1)
					return sFolder;
				endIndex++;
				startIndex = sFolder.IndexOf('<', endIndex);
			}
			retVal += sFolder.Substring(endIndex);
			return retVal;
		}
		/// <summary>
		/// checks the string to see if it is valid for file or folder, returns true if valid else false
		/// </summary>
		/// <param name="sCommandFile">String to parse</param>
		/// <param name="errTitle">Title to use on error</param>
		/// <returns>Bool on if valid</returns>
		public static bool AreFolderCharactersValid(string sFolder, string errTitle)
		{
			if (!isFileFolderBackup)
			{
				return true;
			}
			// The flag is used up by this call. Later calls return true without checking until
			// something sets isFileFolderBackup again.
			isFileFolderBackup = false;
			string sTemp = ProtectorUtils.RemoveEnvVarPart(sFolder);
			bool bRet = false;
			bRet = IsValidHiddenFormat(sTemp);
			
			string sInvalid = @"*?";
			sInvalid += new string(Path.GetInvalidPathChars()); // gets :"<>|
			// Rejects an empty name after the "<...>" parts are removed, any wildcard or invalid
			// path character, and any text in the "number-number" hidden form.
			if ((sTemp.Length == 0) || (-1 != sTemp.IndexOfAny(sInvalid.ToCharArray())) || bRet)
			{
				AlertDialog.Show(
					Resources.StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", sInvalid), 
					errTitle, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// checks the string to see if it is valid for file or folder, returns true if valid else false
		/// </summary>
		/// <param name="sCommandFile">String to parse</param>
		/// <param name="errTitle">Title to use on error</param>
		/// <returns>Bool on if valid</returns>
		public static bool AreFilenameCharactersValid(string sFileName, string errTitle)
		{
			// File names may not hold directory or volume separators, in addition to wildcards and
			// invalid path characters.
			string sInvalid = Path.DirectorySeparatorChar.ToString() + Path.VolumeSeparatorChar.ToString() + 
							Path.AltDirectorySeparatorChar.ToString() + @"?*";
			sInvalid += new string(Path.GetInvalidPathChars()); // gets :"<>|
			try 
			{
				if (sFileName.Trim().Length == 0)
				{
					// An empty message makes the alert show only the generic invalid-name text for
					// a blank name.
					throw new Exception(""); 
				}
				if (-1 != sFileName.IndexOfAny(sInvalid.ToCharArray()))
				{
					throw new Exception( Resources.StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", sInvalid) ); 
				}
			}
			catch ( Exception exc ) 
			{
				AlertDialog.Show(Resources.StringTable.Format("ERR_FILENAME_INVALID", exc.Message), errTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Called to init location cache
		/// </summary>
		/// <param name="pProtector">Interface pointer to VProAuto</param>
		/// <returns>If locations were initialized</returns>
		public static string InitLocationTypes(VProAuto.IProtectorAuto pProtector)
		{
			// Records which machine the cached templates belong to. Every list and template is
			// reset first, so types missing on this machine stay null instead of keeping another
			// machine's values.
			m_sLocationCacheMachine = pProtector.ConnectedComputer;
			string sReturn = "";
			s_FolderLocTemplate = null;
			s_NetworkLocTemplate = null;
			s_OpticalLocTemplate = null;
			s_FtpLocTemplate = null;
			s_OstLocTemplate = null;
			s_OpticalDriveLetters = null;
			s_ExternalLocations.Clear();
			try
			{
				object[] oLocs = pProtector.ImageLocations;
				foreach (VProObj.IImageLocation iLoc in oLocs)
				{
					// Order matters. Ftp, Ost, Network, Optical and External are tested before the
					// Folder fallback, so a location that is also a FolderLocation is put in its
					// more specific slot.
					if (iLoc is VProObj.FtpLocation)
					{
						s_FtpLocTemplate = (VProObj.FtpLocation)iLoc;
					}
					else if (iLoc is VProObj.OstLocation)
					{
						s_OstLocTemplate = (VProObj.OstLocation)iLoc;
					}
					else if (iLoc is VProObj.NetworkLocation)
					{
						s_NetworkLocTemplate = (VProObj.NetworkLocation)iLoc;
					}
					else if (iLoc is VProObj.OpticalLocation)
					{
						s_OpticalLocTemplate = (VProObj.OpticalLocation)iLoc;
						object[] oDriveArray = s_OpticalLocTemplate.Drives;
						if (oDriveArray.Length > 0)
						{
							s_OpticalDriveLetters = new string[oDriveArray.Length];
							int i = 0;
							foreach (string sDrive in oDriveArray)
							{
								s_OpticalDriveLetters[i++] = sDrive;
							}
						}
					}
					else if (iLoc is VProObj.ExternalLocation)
					{
						s_ExternalLocations.Add((VProObj.ExternalLocation)iLoc);
					}
					else if (iLoc is VProObj.FolderLocation)
					{
						s_FolderLocTemplate = (VProObj.FolderLocation)iLoc;
					}
				}
			}
			catch (Exception e)
			{
				// On failure the message is returned and the templates already filled stay set. An
				// empty string means success.
				sReturn = e.Message;
				return sReturn;
			}
			return sReturn;
		}
		/// <summary>
		/// Get the drive type for the actual machine connected to
		/// </summary>
		/// <param name="vProConn">Connection to agent</param>
		/// <param name="sFolder">Path to check</param>
		/// <returns>Returns the drive type of the machine</returns>
		public static DriveType GetDriveType(VProConnection vProConn, string sFolder)
		{
			// An empty path or a missing connection gives Unknown without any lookup.
			if (sFolder.Length <= 0 || vProConn == null) return DriveType.Unknown;
			// UNC, ftp and http(s) paths count as network, and a "[...]" external-drive path
			// counts as fixed, without asking the agent.
			if (sFolder.StartsWith(@"\\") || sFolder.StartsWith(@"ftp:", StringComparison.CurrentCultureIgnoreCase) 
				|| sFolder.StartsWith(@"http:", StringComparison.CurrentCultureIgnoreCase) || sFolder.StartsWith(@"https:", StringComparison.CurrentCultureIgnoreCase))
				return DriveType.Network;

			if (sFolder.StartsWith("[")) return DriveType.Fixed;

			VProAuto.IProtectorAuto7 protector = vProConn.Protector as VProAuto.IProtectorAuto7;
			if (protector != null)
			{
				string sPathRoot = Path.GetPathRoot(sFolder);
				// The drive type is looked up on the agent's machine, not locally. The
				// destination-volume query is the fallback, and Unknown is returned when both
				// fail.
				try
				{
					return (DriveType)protector.GetDriveTypeFromPath(sPathRoot);
				}
				catch
				{
					try
					{
						VProObj.FolderLocation loc = new VProObj.FolderLocation();
						loc.Path = sPathRoot;
						return (DriveType)((protector.GetDestinationVolume(loc) as VProObj.IDestinationVolume).DriveType);
					}
					catch
					{
						return DriveType.Unknown;
					}
				}
			}
			else return DriveType.Unknown;
		}
		/// <summary>
		/// Called to get the location type of the machine
		/// </summary>
		/// <param name="vProConn">Connection to agent</param>
		/// <param name="sFolder">Path</param>
		/// <returns>Returns location type</returns>
		public static VProObj.FolderLocation GetLocationType(VProConnection vProConn, ref string sFolder)
		{
			// The cache is rebuilt on every call, so the templates always match the currently
			// connected protector.
			InitLocationTypes(vProConn.Protector);
			VProObj.FolderLocation Location = null;
			try
			{
				// Volume GUID paths are tested before the general UNC test below, because they
				// also start with two backslashes.
				if (sFolder.StartsWith(@"\\?\Volume{"))
					return ProtectorUtils.s_FolderLocTemplate;

				if (sFolder.StartsWith(@"\\"))
				{
					return (VProObj.FolderLocation)ProtectorUtils.s_NetworkLocTemplate;
				}
				else if (sFolder.StartsWith(@"ftp://", StringComparison.CurrentCultureIgnoreCase))
				{
					return (VProObj.FolderLocation)ProtectorUtils.s_FtpLocTemplate;
				}
				else if (s_OstLocTemplate != null && VProUtils.ParseOpenStoragePath(sFolder, null))
				{
					Location = (VProObj.FolderLocation)ProtectorUtils.s_OstLocTemplate;
					return Location;
				}
				else if (ProtectorUtils.s_ExternalLocations.Count > 0)
				{
					// With a known mount point, the folder matches an external drive either by
					// "[name]" or by its mount point prefix.
					if (ProtectorUtils.s_ExternalLocations[0].OriginalMountPoint.Length > 0)
					{
						string myFolder = sFolder;
						int i = ProtectorUtils.s_ExternalLocations.FindIndex(delegate(VProObj.ExternalLocation e)
							{
								return (myFolder.StartsWith(@"[" + ((VProObj.IExternalDrive)e).Name + @"]", StringComparison.CurrentCultureIgnoreCase)
									|| myFolder.StartsWith(e.OriginalMountPoint, StringComparison.CurrentCultureIgnoreCase));
							});
						if (i > -1)
						{
							return (VProObj.FolderLocation)ProtectorUtils.s_ExternalLocations[i];
						}
					}
					else
					{
						// need to get the volume information to see if the folder matches the mount point
						foreach (VProObj.Volume v in vProConn.Volumes)
						{
							if (v is VProObj.IExternalVolume)
							{
								if (sFolder.StartsWith("[") || v.Valid)
								{
									VProObj.IExternalDrive drive = v as VProObj.IExternalDrive;
									if (sFolder.StartsWith(@"[" + drive.Name + @"]", StringComparison.CurrentCultureIgnoreCase) ||
										sFolder.StartsWith(v.MountPoint, StringComparison.CurrentCultureIgnoreCase))
									{
										// When no mount point is recorded, the first cached
										// external location is filled in from the matching volume
										// and returned. That shared entry is changed in place.
										VProObj.IExternalDrive loc = ProtectorUtils.s_ExternalLocations[0] as VProObj.IExternalDrive;
										loc.Guid = drive.Guid;
										loc.Name = drive.Name;
										ProtectorUtils.s_ExternalLocations[0].OriginalMountPoint = v.MountPoint;
										return (VProObj.FolderLocation)ProtectorUtils.s_ExternalLocations[0];
									}
								}
							}
						}
					}
				}

				//
				// make sure the machine is not down or inaccessible in some way
				//
				if (sFolder.StartsWith("["))
				{
					throw new FileNotFoundException(); 
				}

				try 
				{
					//
					// get the physical path for NET USE shares
					//
					if (!sFolder.StartsWith(@"\\"))
					{
						// A drive letter mapped with NET USE is rewritten to its UNC form and
						// treated as network. If the lookup throws, the letter is not mapped, and
						// the path is treated as a local folder or as optical when the letter is
						// an optical drive.
						string sUNC = ProtectorUtils.NetGetConnection(sFolder.Substring(0,2));
						sFolder = sFolder.Replace(sFolder.Substring(0,2), sUNC);
					}
					Location = (VProObj.FolderLocation)ProtectorUtils.s_NetworkLocTemplate;
				} 
				catch (Exception) 
				{
					Location = ProtectorUtils.s_FolderLocTemplate;
					if (s_OpticalDriveLetters != null)
					{
						for (int i = 0; i < s_OpticalDriveLetters.Length; i++)
						{
							if ((String.Compare(sFolder, 0, s_OpticalDriveLetters[i], 0, 2, true)) == 0)
							{
								Location = (VProObj.FolderLocation)ProtectorUtils.s_OpticalLocTemplate;
								// For optical drives the path is replaced by the drive string
								// itself, so the folder part is dropped.
								sFolder = s_OpticalDriveLetters[i];
								break;
							}
						}
					}
				}
			}
			catch (Exception) 
			{
				Location = null;
			}
			return Location;
		}
		
		/// <summary>
		/// Checks is drive is Optical
		/// </summary>
		/// <param name="conn">Connection to agent</param>
		/// <param name="sFolder">Drive to check</param>
		/// <returns>If optical</returns>
		public static bool IsDriveCD(VProConnection conn, string sFolder)
		{
			if (sFolder.Length <= 0) return false;
			if (sFolder.StartsWith(@"\\")) return false;
			if (DriveType.CDRom == GetDriveType(conn, sFolder)) return true;
			return false;
		}
		
		/// <summary>
		/// Checks is drive is fixed
		/// </summary>
		/// <param name="conn">Connection to agent</param>
		/// <param name="sFolder">Drive to check</param>
		/// <returns>If fixed</returns>
		public static bool IsDriveFixed(VProConnection conn, string sFolder)
		{
			if (sFolder.Length <= 0) return false;
			if (sFolder.StartsWith(@"\\")) return false;
			if (DriveType.Fixed == GetDriveType(conn, sFolder)) return true;
			return false;
		}

		/// <summary>
		/// Gets volume info
		/// </summary>
		/// <param name="conn">Connection to agent</param>
		/// <param name="sDrive">Path</param>
		/// <returns>Returns a VProObj.Volume object</returns>
		public static VProObj.Volume GetVolume(VProConnection vProConn, string sDrive)
		{
			VProObj.Volume vol = null;
			if (vProConn != null)
			{
				object[] volumes = vProConn.Volumes;
				if (volumes != null)
				{
					foreach (VProObj.Volume v in volumes)
					{
						if (String.Compare(v.MountPoint, sDrive, true) == 0)
						{
							vol = v;
							break;
						}
					}
				}
			}
			// A failed lookup is logged and returned as null. The drive must match a mount point
			// exactly, ignoring case.
			if (vol == null)
				ProtectorUtils.OutputDebugInfo("ProtectorUtils.GetVolume failed: " + sDrive);
			return vol;
		}

		/// <summary>
		/// Gets all volumes for the given connection
		/// </summary>
		/// <param name="vProConn">Connection to Agent</param>
		/// <returns>Enumerator fo all Volumes</returns>
		public static IEnumerable<VProObj.Volume> AllVolumes(VProConnection vProConn)
		{
			if (vProConn != null)
			{
				object[] volumes = vProConn.Volumes;
				if (volumes != null)
				{
					foreach (VProObj.Volume vol in volumes)
					{
						yield return vol;
					}
				}
			}
		}
		
		/// <summary>
		/// Called to determine if the destination is on a system volume
		/// </summary>
		/// <param name="ParentForm">Parent form to use for messagebox</param>
		/// <param name="sDestinationFolder">Destination path</param>
		/// <param name="oaSourceVolumes">System volumes</param>
		/// <returns></returns>
		public static bool CheckDestinationSameAsSource(
			VProConnection vProConn,
			Form ParentForm, 
			string sDestinationFolder, 
			object[] oaSourceVolumes)
		{
			try
			{
				bool blnResult = false;
				string volumeRootName = Path.GetPathRoot(sDestinationFolder);
				if (volumeRootName != null && volumeRootName.Length > 0)
				{
					// For a volume GUID root, the source volumes are matched through their
					// platform names. The last character of each name is dropped before comparing
					// with the root.
					if (volumeRootName.StartsWith(@"\\?\"))
					{
						VProAuto.IProtectorAuto16 ipro16 = (VProAuto.IProtectorAuto16)vProConn.Protector;

						if (null != vProConn.Volumes)
						{
							foreach (VProObj.Volume vol in vProConn.Volumes)
							{
								VProObj.IVolume5 v = vol as VProObj.IVolume5;
								if (v.Valid)
								{
									foreach (string osVol in oaSourceVolumes)
									{
										if (v.GenericID == osVol)
										{
											string platformName = v.PlatformVolumeName.ToString();
											if (platformName.Substring(0, platformName.Length - 1).CompareTo(volumeRootName) == 0)
											{
												blnResult = true;
												break;
											}
										}
									}
								}
							}
						}
					}
					else
					{
						VProObj.IVolume4 vol = GetVolume(vProConn, volumeRootName.ToUpper()) as VProObj.IVolume4;
						if (vol != null)
						{
							foreach (string osVol in oaSourceVolumes)
							{
								if (vol.IsID(osVol))
								{
									blnResult = true;
									break;
								}
							}
						}
					}
				}
				else
				{
					// Check on hiddenfolder
					string strTemp = sDestinationFolder;
					// A trailing slash is added so a bare "number-number" hidden path still has a
					// separator before the volume part is cut out.
					if(!strTemp.EndsWith(@"\"))
					{
						strTemp +=  @"\";
					}

					if (IsValidHiddenFormat(strTemp))
					{
						int nIndex = strTemp.IndexOf(@"\");

						if (nIndex > 0)
						{
							string strVolumeGUID = strTemp.Substring(0, nIndex);
							foreach (string sOSVol in oaSourceVolumes)
							{
								if (strVolumeGUID.CompareTo(sOSVol) == 0)
								{
									blnResult = true;
									break;
								}
							}
						}
					}

				}

				if (blnResult)
				{
					string sMessage = Resources.StringTable.GetString("ERR_DEST_SAME_AS_SOURCE");
					sMessage += "\n\n" + Resources.StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");

					// Returns true (stop) only when a clash is found and the user does not choose
					// Yes. No is the default button.
					if (DialogResult.Yes != AlertDialog.Show(
						ParentForm, 
						sMessage, 
						ParentForm.Text, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, 
						MessageBoxDefaultButton.Button2))
					{
						return true;
					}
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Called to determine if the destination is the same as an offsite copy location
		/// </summary>
		/// <param name="ParentForm">Parent form to use for messagebox</param>
		/// <param name="job">Job to check</param>
		/// <param name="oaOffsite">Offsite locations</param>
		/// <param name="iLoc">Default backup location</param>
		/// <returns></returns>
		public static bool CheckDestinationSameAsOffsite(VProConnection conn,
			Form ParentForm, 
			VProObj.ImageJob ij,
			object[] oaOffsite,
			VProObj.IImageLocation iLocBackup)
		{
			try
			{
				bool blnResult = false;
				bool dupOst = false;
				
				//First - make sure that we know the backup location
				if (iLocBackup == null)
				{
					// Missing arguments are filled in from the job: the first volume's location
					// and the job's offsite copy list.
					iLocBackup = ProtectorUtils.GetBackupLocationObject(ij);
				}
				
				VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
				//Next - make sure we know all the offsite locations
				if (oaOffsite == null)
				{
					oaOffsite = ij5.OffsiteCopyLocations as object[];
				}
				
				//then, check all these various conditions to see if there are matches
				if ((oaOffsite != null) && (iLocBackup != null))
				{
					foreach(VProObj.IImageLocation iLoc in oaOffsite)
					{
						
						//External drives need to match guids
						if (iLocBackup is VProObj.IExternalLocation && iLoc is VProObj.IExternalLocation)
						{
							VProObj.IExternalLocation eLoc1 = iLocBackup as VProObj.IExternalLocation;
							VProObj.IExternalLocation eLoc2 = iLoc as VProObj.IExternalLocation;
							
							string path1 = System.IO.Path.GetPathRoot(eLoc1.Path);
							string path2 = System.IO.Path.GetPathRoot(eLoc2.Path);
							
							if (String.Compare(path1, path2, true) != 0)
								continue;
							else
								blnResult = true;
							
							break;
						}
						
						//LOCAL paths need to match volume guids
						if (iLocBackup is VProObj.IFolderLocation2 && iLoc is VProObj.IFolderLocation2)
						{
							VProObj.IFolderLocation2 loc1 = iLocBackup as VProObj.IFolderLocation2;
							VProObj.IFolderLocation2 loc2 = iLoc as VProObj.IFolderLocation2;
							
							string path1 = VProUtils.GetVolumeGUIDForFilePath(loc1.Path);
							string path2;
							
							//hidden folder format
							if (IsValidHiddenFormat(loc1.Path))
							{
								VProAuto.IProtectorAuto16 protector16 = conn.Protector as VProAuto.IProtectorAuto16;
								string result = "";
								protector16.GetGuidValue(loc1.Path, out result);
								string vol = result.ToString();
								// The backup side's GUID path loses its trailing slash so it
								// compares with a GetPathRoot result. The offsite side is used as
								// returned.
								if (vol.EndsWith(@"\"))
									vol = vol.Substring(0, (vol.Length - 1));
								
								path1 = vol;
							}
							
							path2 = VProUtils.GetVolumeGUIDForFilePath(loc2.Path);
							
							//hidden folder format
							if (IsValidHiddenFormat(loc2.Path))
							{
								VProAuto.IProtectorAuto16 protector16 = conn.Protector as VProAuto.IProtectorAuto16;
								string result = "";
								protector16.GetGuidValue(loc2.Path, out result);
								string vol = result.ToString();
								
								path2 = vol;
							}
							if (String.Compare(path1, path2, true) != 0)
								continue;
							else
								blnResult = true;
							
							break;
						}
						
						// Compare OST location
						if (iLocBackup is VProObj.IOstLocation && iLoc is VProObj.IOstLocation)
						{
							VProObj.IOstLocation iOstLoc1 = iLocBackup as VProObj.IOstLocation;
							VProObj.IOstLocation iOstLoc2 = iLoc as VProObj.IOstLocation;
							
							if (String.Compare(iOstLoc1.Path, iOstLoc2.Path, true) != 0)
								continue;

							// A matching OST path gets its own message, separate from the general
							// same-destination one.
							dupOst = true;
							break;
						}

						//network paths need to match shares
						if (iLocBackup is VProObj.INetworkLocation2 && iLoc is VProObj.INetworkLocation2)
						{
							VProObj.INetworkLocation2 nLoc1 = iLocBackup as VProObj.INetworkLocation2;
							VProObj.INetworkLocation2 nLoc2 = iLoc as VProObj.INetworkLocation2;
							
							// need to check if FTP
							if ((nLoc1 as VProObj.IFtpLocation != null) && (nLoc2 as VProObj.IFtpLocation != null))
							{
								string path1 = nLoc1.Path;
								string path2 = nLoc2.Path;
								// chop off the directory parts of the path since FTP won't
								// be the same directory
								int secondSlash = nLoc1.Path.IndexOf('/', 6);	// the '6' for "ftp://"
								if (secondSlash != -1)
									path1 = nLoc1.Path.Substring(0, secondSlash);
								secondSlash = nLoc2.Path.IndexOf('/', 6);		// the '6' for "ftp://"
								if (secondSlash != -1)
									path2 = nLoc2.Path.Substring(0, secondSlash);
								if (String.Compare(path1, path2, true) != 0)
									continue;
								else
									blnResult = true;

								break;
							}
							else if ( (nLoc1 as VProObj.IFtpLocation == null) && (nLoc2 as VProObj.IFtpLocation == null) )
							{
								string path1 = Path.GetPathRoot(nLoc1.Path);
								string path2 = Path.GetPathRoot(nLoc2.Path);
								if (String.Compare(path1, path2, true) == 0)
								{
									blnResult = true;
									break;
								}
							}
							else
								continue;
						}
					}
				}

				if (blnResult)
				{
					AlertDialog.Show(
						ParentForm,
						Resources.StringTable.GetString("ERR_DEST_SAME_AS_OFFSITE"),
						ParentForm.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button2);
					return true;
				}
				
				if (dupOst)
				{
					AlertDialog.Show(
						ParentForm,
						Resources.StringTable.GetString("ERR_OST_DEST_SAME_AS_OFFSITE"),
						ParentForm.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button2);
					return true;
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Called to determine if the source is the same as an offsite copy location
		/// </summary>
		/// <param name="ParentForm">Parent form to use for messagebox</param>
		/// <param name="oaOffsite">Offsite locations</param>
		/// <param name="oaSourceVolumes">System Volumes</param>
		/// <returns></returns>
		public static bool CheckSourceSameAsOffsite(VProConnection conn,
			Form ParentForm, 
			VProObj.ImageJob ij,
			object[] oaOffsite,
			object[] oaSourceVolumes)
		{
			try
			{
				bool blnResult = false;
				
				//First - make sure that we know the sourcelocations
				if (oaSourceVolumes == null)
				{
					oaSourceVolumes = ij.Volumes as object[];
				}
							
				VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
				//Next - make sure we know all the offsite locations
				if (oaOffsite == null)
				{
					oaOffsite = ij5.OffsiteCopyLocations as object[];
				}
				
				//then, check all these various conditions to see if there are matches
				if (oaOffsite != null)
				{
					foreach(VProObj.IImageLocation iLoc in oaOffsite)
					{
						//we don't care about network locations
						if (iLoc as VProObj.INetworkLocation2 != null)
						{
							continue;
						}

						//if the offsite location isn't an FTP location then get the volume object
						VProObj.IFolderLocation2 loc2 = iLoc as VProObj.IFolderLocation2;
						if (loc2 != null)
						{
							//Check it's guid against all the others
							VProObj.IVolume4 vol2 = (VProObj.IVolume4)GetVolume(conn, loc2.Path);
							if (vol2 != null)
							{
								foreach(string sourceVolume in oaSourceVolumes)
								{
									if (vol2.IsID(sourceVolume))
									{
										blnResult = true;
										break;
									}
								}
							}
						}
						
						if (blnResult)
							break;
					}
				}

				if (blnResult)
				{
					AlertDialog.Show(
						ParentForm,
						Resources.StringTable.GetString("ERR_SOURCE_SAME_AS_OFFSITE"),
						ParentForm.Text,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button2);
					return true;
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Called to determine if the FTP filenames are going to have extended chars in them
		/// This is a limitation in the version 5 protector.
		/// </summary>
		/// <param name="ParentForm">Parent form to use for messagebox</param>
		/// <param name="job">Job to check</param>
		/// <param name="oaOffsite">Offsite locations</param>
		/// <returns></returns>
		public static bool CheckFtpFilenames(VProConnection conn,
			Form ParentForm, 
			VProObj.ImageJob ij,
			object[] oaOffsite)
		{
			try
			{
				bool blnResult = false;
							
				VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
				//Next - make sure we know all the offsite locations
				if (oaOffsite == null)
				{
					oaOffsite = ij5.OffsiteCopyLocations as object[];
				}
				
				//then, check all these various conditions to see if there are matches
				foreach(VProObj.IImageLocation iLoc in oaOffsite)
				{
					if (iLoc as VProObj.IFtpLocation != null)
					{
						foreach (char c in (iLoc as VProObj.IFtpLocation).DisplayPath.ToCharArray())
						{
							// Any character above '~' (0x7E), meaning anything outside printable
							// ASCII, stops the job.
							if (c > '~')
							{
								blnResult = true;
								break;
							}
						}
					}
				}


				if (blnResult)
				{
					AlertDialog.Show(
						ParentForm,
						Resources.StringTable.GetString("ERR_FTP_EXTENDED_CHARS_STOP"),
						ParentForm.Text, 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
					return true;
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Called to determine if dedupe will have issues if being uploaded to an off-site
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="ParentForm"></param>
		/// <param name="ij"></param>
		/// <param name="oaOffsite"></param>
		/// <returns></returns>
		public static bool CheckOffsiteDedupeConflicts(VProConnection conn,
			Form ParentForm, 
			VProObj.ImageJob ij,
			object[] oaOffsite)
		{
			try
			{
				bool blnResult = false;
				bool blnOstPluginDiff = false;
				bool blnOstNetworkSharedDedupe = false;
							
				VProObj.IImageJob5 ij5 = ij as VProObj.IImageJob5;
				//Next - make sure we know all the offsite locations
				if (oaOffsite == null)
				{
					oaOffsite = ij5.OffsiteCopyLocations as object[];
				}
				
				VProObj.IImageLocation bkLoc = GetBackupLocationObject(ij);
				bool isDedupeBk = VProUtils.IsDedupeLocation(bkLoc);
				string dedupePlugin = null;
				bool isNetworkShared = false;
				
				bool isOst = bkLoc is VProObj.IOstLocation;
				if (isOst)
					dedupePlugin = (bkLoc as VProObj.IOstLocation).OstPluginName;
				else
					isNetworkShared = bkLoc is VProObj.INetworkLocation3 && isDedupeBk;

				bool dedupeOffsite;
				//then, check all these various conditions to see if there are matches
				foreach(VProObj.IImageLocation iLoc in oaOffsite)
				{
					dedupeOffsite = VProUtils.IsDedupeLocation(iLoc);
					
					//OST dedupe will not work with backup to network share dedupe because it is a loosing of data.
					if (isDedupeBk != dedupeOffsite)
					{
						blnResult = true;
					}
					
					if (isDedupeBk && dedupeOffsite)
					{
						if (isOst && iLoc is VProObj.IOstLocation)
						{
							if (!dedupePlugin.Equals((iLoc as VProObj.IOstLocation).OstPluginName, StringComparison.CurrentCultureIgnoreCase))
							{
								blnOstPluginDiff = true;
							}
						}
						else if ((isOst && iLoc is VProObj.INetworkLocation3) || (isNetworkShared && iLoc is VProObj.IOstLocation))
						{
							blnOstNetworkSharedDedupe = true;
						}
					}
				}

				if (blnResult)
				{
					AlertDialog.Show(ParentForm, Resources.StringTable.GetString("ERR_OFFSITE_DEDUPE_MIXED"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}
				
				if (blnOstPluginDiff)
				{
					AlertDialog.Show(ParentForm, Resources.StringTable.GetString("ERR_OPEN_STORAGE_PLUGIN_CONFLICT"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}

				if (blnOstNetworkSharedDedupe)
				{
					AlertDialog.Show(ParentForm, Resources.StringTable.GetString("ERR_OPEN_STORAGE_DEDUPE_CONFLICT"), ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return true;
				}
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Gets a do default Extension Group object
		/// </summary>
		/// <remarks>
		/// This should list out the default extension groups. The user will
		/// be able to view/edit these groups, but can not change the names of these
		/// groups and can't delete them.
		/// </remarks>
		/// <returns>
		/// Array of DisplayExtensionGroup objects
		/// </returns>
		public static DisplayExtensionGroup[] GetDefaultExtensionGroups()
		{
			const string extensionGroupBase = "EXTENSION_GROUP_";
			string[] strDefGroups = 
			{
				extensionGroupBase + "MUSIC",
				extensionGroupBase + "PICTURE",
				extensionGroupBase + "PRODUCTIVITY",
				extensionGroupBase + "VIDEO",
				extensionGroupBase + "FINANCIAL",
				extensionGroupBase + "MAIL"
			};
			const string EXTENSION_FILTER_POSTFIX = "_EXTS";
			const string ORDER_POSTFIX = "_ORDER";

			const char sep = ';';
			string strReturn = null;
			FileBackup.ExtensionGroup extGrp = null;
			DisplayExtensionGroup displayExtGrp = null;
			ArrayList alRet = new ArrayList();
			try 
			{
				foreach(string eg in strDefGroups)
				{
					extGrp = new FileBackup.ExtensionGroup();
					extGrp.Id = eg;
					// A missing string-table entry leaves the ID as the group name. A missing
					// extension, order or icon entry leaves those unset, and the group is still
					// added.
					try 
					{
						extGrp.Name = Resources.StringTable.GetString(eg);
					}
					catch 
					{
						extGrp.Name = eg;
					}

					try
					{
						strReturn = Resources.StringTable.GetString(eg + EXTENSION_FILTER_POSTFIX);
						foreach(string s in strReturn.Split(sep))
							extGrp.AddExtension(s);
					} 
					catch {}
				
					displayExtGrp = new DisplayExtensionGroup(extGrp);
                    displayExtGrp.Type = DisplayExtensionGroup.GroupType.System;
					try 
					{
						strReturn = Resources.StringTable.GetString(eg + ORDER_POSTFIX);
						displayExtGrp.OrderNumber = Int32.Parse(strReturn);
                        displayExtGrp.IconIndex = ImageService.GetImageIndex(eg);
					}
					catch {}
                    displayExtGrp.ShowProperties();
					alRet.Add(displayExtGrp);
				}
			} 
			catch {}
			return (DisplayExtensionGroup[]) alRet.ToArray(typeof(DisplayExtensionGroup));
		}

		/// <summary>
		/// Gets all extension groups
		/// </summary>
		/// <param name="protector">Protector to use</param>
		/// <returns>Array of DisplayExtensionGroup</returns>
		public static DisplayExtensionGroup[] GetExtensionGroups(VProAuto.IProtectorAuto protector)
		{
			Hashtable ret = new Hashtable();

			DisplayExtensionGroup[] defGroups = GetDefaultExtensionGroups();
			
			if (defGroups != null)
				foreach(DisplayExtensionGroup g in defGroups)
					ret[g.Id] = g;

			VProAuto.IProtectorAuto3 ipro3 = protector as VProAuto.IProtectorAuto3;
			if (ipro3 != null)
			{
				try 
				{
					Array extensions = ipro3.ExtensionGroups as Array;
					// If the protector has no groups yet, the defaults are written to it. They are
					// still read into the result from the local defaults, not from that write.
					if (extensions.Length == 0) 
					{
						SetExtensionGroups(protector, defGroups);   
					}
                    DisplayExtensionGroup storedGroup = null;
					foreach(FileBackup.ExtensionGroup fbg in extensions) 
					{
						storedGroup = new DisplayExtensionGroup(fbg);

						// A stored group with a default ID keeps the default's name and order and
						// takes only the stored extensions. Other stored groups are added as they
						// are. The result order comes from the Hashtable and is not fixed.
						if (ret[storedGroup.Id] != null) 
						{
							DisplayExtensionGroup fromRet = (DisplayExtensionGroup)ret[storedGroup.Id];
							fromRet.Extensions = storedGroup.Extensions;
                            fromRet.ShowProperties();
						}
						else 
						{
							storedGroup.ShowProperties();
							ret[storedGroup.Id] = storedGroup;
						}
					}
				}
				catch {}
			}
			
			return (DisplayExtensionGroup[]) (new ArrayList(ret.Values)).ToArray(typeof(DisplayExtensionGroup));	
		}

		/// <summary>
		/// Sets all extension groups
		/// </summary>
		/// <param name="protector">Protector to use</param>
		/// <param name="dega">Array of DisplayExtensionGroup objects</param>
		public static void SetExtensionGroups(VProAuto.IProtectorAuto protector, DisplayExtensionGroup [] dega)
		{
			// Set replaces everything: all existing groups are removed before the given ones are
			// added.
			ClearExtensionGroups(protector);

			VProAuto.IProtectorAuto3 ipro3 = protector as VProAuto.IProtectorAuto3;
			if (ipro3 != null)
			{
				for(int i = 0; i < dega.Length; i++)
				{
					ipro3.AddExtensionGroup(dega[i].GetExtensionGroup());
				}
			}
		}

		/// <summary>
		/// Clears all extension groups
		/// </summary>
		/// <param name="protector">Protector to use</param>
		public static void ClearExtensionGroups(VProAuto.IProtectorAuto protector)
		{
			VProAuto.IProtectorAuto3 ipro3 = protector as VProAuto.IProtectorAuto3;
			if (ipro3 != null)
			{
				foreach(FileBackup.ExtensionGroup g in ipro3.ExtensionGroups as Array)
				{
					string id = g.Id;
					
					ipro3.RemoveExtensionGroup(id);
				}
			}
		}

		/// <summary>
		/// Clears extensions in the array
		/// </summary>
		/// <param name="protector">Protector to use</param>
		/// <param name="dega">Groups to clear</param>
		public static void ClearExtensionGroups(VProAuto.IProtectorAuto protector, DisplayExtensionGroup [] dega)
		{
			VProAuto.IProtectorAuto3 ipro3 = protector as VProAuto.IProtectorAuto3;
			if (ipro3 != null)
			{
				foreach(FileBackup.ExtensionGroup g in ipro3.ExtensionGroups as Array)
				{
					string id = g.Id;
					
					for(int i = 0; i < dega.Length; i++)
					{
						if ( dega[i] != null && dega[i].Id == id ) {
							ipro3.RemoveExtensionGroup(id);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the first backup location object in the given imageJob
		/// </summary>
		/// <param name="ij">Image Job to get location from</param>
		/// <returns>Updated location using agent connection</returns>
		public static VProObj.IImageLocation GetBackupLocationObject(VProObj.IImageJob ij)
		{
			VProObj.IImageLocation loc = null;
			if (ij != null)
			{
				object[] oaVols = ij.Volumes as object[];
				if (oaVols != null && oaVols.Length > 0)
				{
					// Each volume has its own location. Only the first volume's location is used
					// as "the" backup location, and null is returned when the job has no volumes.
					loc = ij.get_Location((string)oaVols[0]);
				}
			}
			return loc;
		}

		/// <summary>
		///  Gets the display path of the first backup location of the given job.
		/// </summary>
		/// <param name="ij">VProObj.ImageJob</param>
		/// <returns></returns>
		public static string GetBackupLocation(VProObj.ImageJob ij)
		{
			return VProUtils.GetLocationDisplayPath(GetBackupLocationObject(ij));
		}

        /// <summary>
        /// This function returns the display path of a backup location
        /// </summary>
        /// <param name="ij">VProObj.ImageJob</param>
        /// <returns>Name of the first backup folder</returns>
		public static string GetDisplayBackupPath(VProConnection conn, VProObj.ImageJob ij)
		{
			VProObj.IImageLocation loc = ProtectorUtils.GetBackupLocationObject(ij);
			return VProUtils.GetLocationDisplayRootText(conn, loc);
		}

		/// <summary>
		/// Sets the default backup location in the protctor
		/// </summary>
		/// <param name="vProConn">Connection to agent</param>
		/// <param name="ij">Potential new location</param>
		/// <param name="sFolder">Path</param>
		public static void SetDefaultBackupLocation(VProConnection vProConn, VProObj.ImageJob ij, string sFolder)
		{
			try
			{
				bool bUpdate = false;
				VProObj.IImageLocation defLoc = vProConn.Protector.DefaultImageLocation as VProObj.IImageLocation;
				// The default is replaced only when the protector has none, or when it is a folder
				// location with an empty path. A valid existing default is never overwritten.
				if (defLoc == null)
				{
					//Handles vPro6 MSP Console case where there's no default Location Object but suppresses exception
					bUpdate = true ;
				}
				else
				{
					VProObj.FolderLocation folderLoc = defLoc as VProObj.FolderLocation;

					//Handles an odd case with flexlm where a default localtion object exists, but initialization fails
					//resulting in an empty location object, but no excpetion and displaying a somewhat scary to the user
					//error.
					if (folderLoc != null && folderLoc.Path.Length == 0)
					{
						bUpdate = true;
					}
				}
				
				
				if (bUpdate)
				{
					if (sFolder == null)
					{
                        VProObj.IImageLocation loc1 = ProtectorUtils.GetBackupLocationObject(ij);
                        if (loc1 != null)
						{
                            VProObj.FolderLocation loc = loc1.Copy() as VProObj.FolderLocation;
							// The file spec is cleared so the default keeps only the folder.
							loc.FileSpec = string.Empty;
							try
							{
								vProConn.Protector.DefaultImageLocation = loc;
							}
							catch {}	//ignore error
						}
					}
					else if (sFolder.Length > 0)
					{
						VProObj.FolderLocation loc1 = GetLocationType(vProConn, ref sFolder);
						if (loc1 != null)
						{
							VProObj.FolderLocation loc = (VProObj.FolderLocation)loc1.Copy();
							loc.Path = sFolder;
							// Network and optical locations are never stored as the default.
							if (!(loc is VProObj.INetworkLocation) && !(loc is VProObj.OpticalLocation))
							{
								//network and CD don't remember location
								try
								{
									vProConn.Protector.DefaultImageLocation = loc;
								}
								catch {}	//ignore error
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any other failure is passed to the connection check.
				vProConn.ValidateConnection(e);
			}
		}

       /// <summary>
       /// Determines if currently running process is of the Selsarex Kind.
       /// </summary>
       /// <returns></returns>
		public static bool IsSelsarexProduct()
		{
			bool bRetVal = false;

			if( Application.ExecutablePath.ToLower().EndsWith("uimain.exe") )
			{
				bRetVal = true;
			}
			
			return bRetVal;

		}

		private static string FindLivingParent(string sPath)
		{
			string sParent = null;

			if (sPath != null)
			{
				// Climbs up until a folder that exists is found. A path whose ancestors are all
				// missing returns null.
				DirectoryInfo dirParent = Directory.GetParent(sPath);
				if (dirParent != null)
				{
					if (!dirParent.Exists)
					{
						sParent = FindLivingParent(dirParent.FullName);
					}
					else
					{
							sParent = dirParent.FullName;
					}
				}
			}
			return sParent;
		}

		// Overload
		public static bool ValidateLocation(
			VProConnection vProConn,
			Form parentForm,
			VProObj.FolderLocation fLoc, 
			VProObj.LocationConstraints constraints,
			ref bool bCreateFolder,
			string sDefaultFolder)
		{
			return ValidateLocation(vProConn, parentForm, fLoc, constraints, ref bCreateFolder, sDefaultFolder, null, true);
		}

		/// <summary>
		/// This method is used to validate the location
		/// </summary>
		/// <param name="vProConn"></param>
		/// <param name="parentForm"></param>
		/// <param name="fLoc"></param>
		/// <param name="constraints"></param>
		/// <param name="bCreateFolder"></param>
		/// <param name="sDefaultFolder"></param>
		/// <param name="sSizeCheckFailMsg"></param>
		/// <param name="bSizeCheckContinue"></param>
		/// <returns></returns>
		public static bool ValidateLocation(
			VProConnection vProConn,
			Form parentForm,
			VProObj.FolderLocation fLoc, 
			VProObj.LocationConstraints constraints,
			ref bool bCreateFolder,
			string sDefaultFolder,
			string sSizeCheckFailMsg,
			bool bSizeCheckContinue)
		{
			bool bIsValidLocation = false;
			return ValidateLocation(vProConn, parentForm, fLoc, constraints, ref bCreateFolder, sDefaultFolder, sSizeCheckFailMsg, bSizeCheckContinue, false, ref bIsValidLocation);
		}

		/// <summary>
		/// This method is used to validate the location
		/// </summary>
		/// <param name="vProConn"></param>
		/// <param name="parentForm"></param>
		/// <param name="fLoc"></param>
		/// <param name="constraints"></param>
		/// <param name="bCreateFolder"></param>
		/// <param name="sDefaultFolder"></param>
		/// <param name="sSizeCheckFailMsg"></param>
		/// <param name="bSizeCheckContinue"></param>
		/// <param name="bIgnoreCredentialsErrors">Ignore errors if the user has no credentials for the paths. This is un-used, always false for now.</param>
		/// <param name="isValidLocation">And OUT parameter to notify that the constraints is true,
		/// if so then that means the location that has been passed check out valid for save or restore</param>
		/// /// <returns></returns>
		public static bool ValidateLocation(
			VProConnection vProConn,
			Form parentForm,
			VProObj.FolderLocation fLoc, 
			VProObj.LocationConstraints constraints,
			ref bool bCreateFolder,
			string sDefaultFolder,
			string sSizeCheckFailMsg,
			bool bSizeCheckContinue,
			bool bIgnoreCredentialsErrors,
			ref bool isValidLocation)
		{
			bool bRetVal = false;
			string sSV2ILocation = fLoc.Path;
			#region Hidden folder format fix
			// A path in the "number-number\..." form is swapped for the GUID path the protector
			// returns. sSV2ILocation keeps the text the user typed, which is the one shown in
			// messages.
			if (IsValidHiddenFormat(fLoc.Path))
			{
				// Get the GUID path from the given input & set it to path
				// because ValidateLocation of protector supports ONLY GUID Path
				string sGuidPath = "";
				((VProAuto.IProtectorAuto16)vProConn.Protector).GetGuidValue(sSV2ILocation, out sGuidPath);
				fLoc.Path = sGuidPath;
			}
			#endregion

			// The loop runs until a pass succeeds or the user accepts a warning. Each catch either
			// returns false or changes the constraints or bRetVal, so the next pass ends
			// differently.
			while (!bRetVal)
			{
				try
				{
					// Cleared before each attempt so the out flag is true only when the protector
					// itself accepted the location, not when the user chose to continue anyway.
					isValidLocation = false;
					vProConn.Protector.ValidateLocation(fLoc, constraints);
					isValidLocation = bRetVal = true;
                }
                catch (COMException exc)
                {
                    switch ((uint)exc.ErrorCode)
                    {
                        // The protector reports this code when the file is already there; it is
                        // taken as a pass, so saving over an existing file is not treated as a
                        // failure. IsFileExists relies on the same code.
                        case 0x80070050:
                            bRetVal = true;
                            break;
                        // If the caller gave no message, a built-in one is used and Yes always
                        // lets the loop retry. A caller's message is itself a format string that
                        // receives RequiredSizeMB as {0}.
                        case 0x80070070:
                            if (sSizeCheckFailMsg == null)
                            {
                                if (fLoc is VProObj.IOstLocation)
                                {
                                    sSizeCheckFailMsg = StringTable.Format("ERR_OST_INSUFFICIENT_SPACE_CONTINUE", constraints.RequiredSizeMB);
                                }
                                else
                                {
                                    sSizeCheckFailMsg = StringTable.Format("ERR_INSUFFICIENT_SPACE_CONTINUE", constraints.RequiredSizeMB);
                                }

                                if (DialogResult.Yes != AlertDialog.Show(
                                    parentForm,
                                    sSizeCheckFailMsg,
                                    parentForm.Text,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation))
                                {
                                    return false;
                                }
                                // Setting the required size to zero makes the next
                                // ValidateLocation pass skip the space check, so the loop can end
                                // instead of asking again.
                                constraints.RequiredSizeMB = 0;
                            }
                            else
                            {
                                sSizeCheckFailMsg = StringTable.Format(sSizeCheckFailMsg, constraints.RequiredSizeMB);
                                if (bSizeCheckContinue)
                                {
                                    if (DialogResult.Yes != AlertDialog.Show(
                                        parentForm,
                                        sSizeCheckFailMsg,
                                        parentForm.Text,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation))
                                    {
                                        return false;
                                    }
                                    // As above, the size check is switched off before the retry so
                                    // the same question is not asked a second time.
                                    constraints.RequiredSizeMB = 0;
                                }
                                else
                                {
                                    AlertDialog.Show(
                                        parentForm,
                                        sSizeCheckFailMsg,
                                        parentForm.Text,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                                    return false;
                                }
                            }
                            break;
                        case 0xE7D1001D:
                            VProUtils.ShowErrorMessage(
                                parentForm.Handle,
                                parentForm.Text,
                                new Result("ERR_READ_ONLY_NOT_SUPPORTED", sSV2ILocation),
                                VProUtils.GetErrorMessage(exc.Message, false),
                                VProUtils.MessageFlags.Error);
                            return false;
                        case 0x80070013:
                        case 0x800706F9:
                            VProUtils.ShowErrorMessage(
                                parentForm.Handle,
                                parentForm.Text,
                                new Result("ERR_CDVD_NOT_SUPPORTED", sSV2ILocation),
                                VProUtils.GetErrorMessage(exc.Message, false),
                                VProUtils.MessageFlags.Error);
                            return false;
                        case 0xE7D10026:
                            VProUtils.ShowErrorMessage(
                                parentForm.Handle,
                                parentForm.Text,
                                new Result("ERR_DEVICE_NOT_SUPPORTED", sSV2ILocation),
                                VProUtils.GetErrorMessage(exc.Message, false),
                                VProUtils.MessageFlags.Error);
                            return false;
                        // For a network location a missing-credentials error counts as valid
                        // unless the user answers Yes. Yes means "go back and enter credentials",
                        // so it returns false. Other location types stop here with a permissions
                        // message.
                        case 0xE7D1000B:
                        case 0xE7D10041:
                            if (fLoc is VProObj.NetworkLocation)
                            {
                                if (!bIgnoreCredentialsErrors)
                                {
                                    string errorMessage = VProUtils.GetErrorMessage(exc.Message, false);
                                    errorMessage += "\r\n\r\n" + StringTable.GetString("ERR_CREDENTIALS_BLANK");
                                    if (DialogResult.Yes == AlertDialog.Show(
                                        parentForm,
                                        errorMessage,
                                        parentForm.Text,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Exclamation,
                                        MessageBoxDefaultButton.Button1))
                                    {
                                        return false;
                                    }
                                }
                                bRetVal = true;
                            }
                            else
                            {
                                string errorMessage = VProUtils.GetErrorMessage(exc.Message, false);
                                errorMessage += "\r\n\r\n" + StringTable.GetString("ERR_MSG_NO_PERMISSIONS");
                                AlertDialog.Show(
                                    parentForm,
                                    errorMessage,
                                    parentForm.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                                return false;
                            }
                            break;
                        case 0x80004005:
                            {
                                string errorMessage = VProUtils.GetErrorMessage(exc.Message, false);
                                errorMessage += "\r\n\r\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                                if (DialogResult.Yes != AlertDialog.Show(
                                    parentForm,
                                    errorMessage,
                                    parentForm.Text,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation))
                                {
                                    return false;
                                }
                                bRetVal = true;
                                break;
                            }
                        default:
                            {
                                string errorMessage = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(exc.Message, false);
                                errorMessage += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                                if (DialogResult.Yes != AlertDialog.Show(
                                    parentForm,
                                    errorMessage,
                                    parentForm.Text,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Error))
                                {
                                    return false;
                                }
                                bRetVal = true;
                            }
                            break;
                    }
                }
                catch (UnauthorizedAccessException exc)
                {
                    Result errorMessage = new Result("ERR_MSG_NO_PERMISSIONS");
                    VProUtils.ShowErrorMessage(
                        parentForm.Handle,
                        parentForm.Text,
                        errorMessage,
                        exc.Message,
                        VProUtils.MessageFlags.Error);
                    return false;
                }
                catch (ArgumentException exc)
                {
                    string errorMessage = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(exc.Message, false);
                    AlertDialog.Show(parentForm, errorMessage, parentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                catch (DirectoryNotFoundException)
                {
                    // The user is asked only once per call. After a Yes, bCreateFolder stays true,
                    // and the retry runs in create context so the same not-found error does not
                    // come back.
                    if (!bCreateFolder)
                    {
                        bool bShowPath = true;
                        // No prompt is shown when the path equals the default folder. Both sides
                        // get a trailing slash so that "D:\Backups" and "D:\Backups\" match.
                        if (sDefaultFolder != null &&
                            String.Compare(ProtectorUtils.SlashAppend(sSV2ILocation), ProtectorUtils.SlashAppend(sDefaultFolder), true) == 0)
                        {
                            bShowPath = false;
                        }
                        if (bShowPath && DialogResult.Yes != AlertDialog.Show(parentForm, Resources.StringTable.Format("ERR_DIRECTORY_DOESNOT_EXIST", sSV2ILocation), parentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                        {
                            //don't create the directory
                            return false;
                        }
                        bCreateFolder = true;
                    }
                    // Switching to create context makes the next ValidateLocation accept a folder
                    // that does not exist yet. This is what ends the loop after a not-found error.
                    constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_CREATE;	// ignore not found errors
                }
                catch (Exception exc)
                {
                    string errorMessage = StringTable.GetString("ERR_UPDATING_SETTINGS") + "\n" + VProUtils.GetErrorMessage(exc.Message, false);
                    errorMessage += "\n\n" + StringTable.GetString("QUESTION_WOULD_CONTINUE_ANYWAY");
                    if (DialogResult.Yes != AlertDialog.Show(
                        parentForm,
                        errorMessage,
                        parentForm.Text,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Error))
                    {
                        return false;
                    }
                    bRetVal = true;
                }
			}
			return bRetVal;
		}

		/// <summary>
		/// Called to check if the given string has NTFS hidden folder format
		/// </summary>
		/// <param name="sPath"></param>
		public static bool IsValidHiddenFormat(string sPath)
		{
			bool bRetVal = false;

			// Accepts text that starts with digits and has the form "number-number", optionally
			// followed by "\...". "123-456\folder" is true; "123-abc" and "abc-1" are false. Each
			// part must fit in an int.
			if (Regex.IsMatch(sPath, @"^\d+"))
			{
				int index1 = 0;
				int index2 = 0;
				int index3 = 0;

				index1 = sPath.IndexOf("-");

                if (index1 > 0) 
                {
					string num1 = sPath.Substring(0,index1);
					string num2 = null;
					index3 = sPath.IndexOf(@"\", index1);
					index2 = sPath.Length;
					if (index3==-1)
					{
						num2 = sPath.Substring(index1+1,index2-(index1+1));
					}
					else
					{
						num2 = sPath.Substring(index1+1,index3-(index1+1));
					}

					int i1;
					int i2;

					bRetVal = int.TryParse(num1, out i1) && int.TryParse(num2, out i2);
                }
			}
		
			return bRetVal;
		}

		/// <summary>
		/// Called to slash append the give string to make sure we have only one slash after the folder/path
		/// </summary>
		/// <param name="sPath"></param>
		public static string SlashAppend(string sPath)
		{
			if(!sPath.EndsWith(@"\"))
                sPath +=  @"\";
			return sPath;
		}

		public static string TrimSlash(string sPath)
		{
			sPath = sPath.TrimEnd(new char[] { '\\', '/' });
			return sPath;
		}

		/// <summary>
		/// This method is used to get Image for the corresponding .sv2i file.
		/// Method will pop out a dialog for the corresponding .sv2i file if it is password protected
		/// otherwise will get the VProObj.Image obj for the corresponding .sv2i file.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="protector4"></param>
		/// <param name="ID"></param>
		/// <param name="encryptedPwd"></param>
		/// <param name="imageLocation"></param>
		/// <param name="titleText"></param>
		/// <returns></returns>
		public static VProObj.Image GetImageForFile(
			IWin32Window owner, 
			VProAuto.IProtectorAuto4 protector4, 
			string ID,
			ref string encryptedPwd,
			ref VProObj.IImageLocation imageLocation,
			string titleText)
		{
			SecureString ss = new SecureString();
			bool bCancel = false;
			// The password prompt is allowed (last argument true). The secure string and cancel
			// flag are not passed back to the caller.
			return UIMainUtils.GetImageForFile(owner, protector4, ID, ref encryptedPwd, ref ss, ref imageLocation, titleText, ref bCancel, true);
		}

		/// <summary>
		/// This method is to check whether the sv2i file exists
		/// </summary>
		/// <param name="conn"></param>
		/// <param name="iLoc"></param>
		/// <returns></returns>
		public static bool IsFileExists(VProConnection conn, ref VProObj.IImageLocation iLoc)
		{
			bool bExist = false;
			try
			{
				VProObj.LocationConstraints constraints = new VProObj.LocationConstraints();
				constraints.Filename = iLoc.DisplayFilename;
				constraints.Context = VProObj.eLOCATION_CONTEXT.eLOCATION_CONTEXT_SAVE;
				try
				{
					conn.Protector.ValidateLocation(iLoc, constraints);
				}
				catch (COMException excp)
				{
					// Only this error code counts as "exists". Success and every other error
					// return false.
					if (excp.ErrorCode == unchecked((int)0x80070050))
						bExist = true;
				}
				catch (Exception) { bExist = false; }

			}
			catch { }
			
			return bExist;
		}
        /// <summary>
        /// Get the unique default display name for the given job from local Agent connection
        /// </summary>
		/// <param name="a_conn"></param>
		/// <param name="a_ImageJob"></param>
		/// <returns></returns>
		public static string GetDefaultDisplayNameForJob(VProConnection a_conn, VProObj.ImageJob a_ImageJob)
		{
			string jobName = "";
			if (a_conn == null || a_ImageJob == null)
			{
				return jobName;
			}

			try
			{
				object[] oaVols = a_ImageJob.Volumes as object[];
				if (oaVols != null)
				{
					StringBuilder volumeNames = new StringBuilder();
					foreach (string sVol in oaVols)
					{
						// for each volume, look up the volume in the protector list to get the real volume path info
						VProObj.Volume vol2 = a_conn.GetVolume(sVol);
						if (vol2 != null)
						{
							if (volumeNames.Length != 0)
								volumeNames.Append(", ");
							volumeNames.Append(VProUtils.GetVolumeDisplayText(vol2));
						}
					}
					jobName = Resources.StringTable.Format("MSG_DEFAULT_IMAGE_JOB_NAME", volumeNames.ToString());
				}
			}
			catch
			{
				jobName = "";
			}
			return jobName;
		}

		/// <summary>
		/// This method is called to check whether the current a_ImageJob has the same name
		/// if so, it will generate some unique name for the job
		/// </summary>
		/// <param name="a_conn"></param>
		/// <param name="a_ImageJob"></param>
		/// <param name="a_sJobName"></param>
		/// <returns></returns>
		public static string GetUniqueDefaultDisplayNameForJob(
			VProConnection a_conn, 
			VProObj.ImageJob a_ImageJob,
			string a_sJobName)
		{
			string jobName = a_sJobName;

			if (a_ImageJob == null || a_conn == null)
			{
				return jobName;
			}

			// An empty or null name is replaced with the default volume-based name first. If that
			// is also empty, the name is returned without the uniqueness check.
			if (a_sJobName == null || a_sJobName.Length < 1)
			{
				jobName = GetDefaultDisplayNameForJob(a_conn, a_ImageJob);
			}

			try
			{
				// Get the number of jobs has the same name and sum it up
				if (jobName != "")
				{
					int cnt = 1;
					bool sameJobName = true;
					// The format is built from the base name, so a suffix is never stacked. If
					// "Job" is taken, the next try is "Job (2)", then "Job (3)", and so on.
					string format = jobName + " ({0})";

					VProObj.ImageJob[] jobs = a_conn.Jobs as VProObj.ImageJob[];
					if (jobs != null)
					{
						// The whole list is scanned again after each bump, because a new name such
						// as "Job (2)" may itself be in use. The job being named is skipped by ID,
						// so it never clashes with itself. Names are compared case-insensitively.
						while (sameJobName)
						{
							sameJobName = false;
							foreach (VProObj.ImageJob ij in jobs)
							{
								// make sure that the job that we are looking at is not the same job as the A_ImageJob
								if (a_ImageJob.ID != ij.ID)
								{
									// now if we have a name the same as this name, then we need to add 1 to the 'cnt' variable
									// and then set the jobName and then repeat the process
									if (String.Compare(jobName, ij.DisplayName, true) == 0)
									{
										sameJobName = true;
										break;
									}
								}
							}
							if (sameJobName)
							{
								cnt++;
								jobName = String.Format(format, cnt);
							}
						}
					}
				}
			}
			catch
			{
				jobName = "";
			}

			return jobName;
		}

		/// <summary>
		/// This method is used to assign the command file
		/// </summary>
		/// <param name="imgJob"></param>
		/// <param name="sName"></param>
		/// <param name="sCommandFile"></param>
		/// <param name="nTimeout"></param>
		/// <param name="bIsNetwork"></param>
		/// <param name="netCredentialsControl"></param>
		/// <param name="path"></param>
		/// <param name="readOnly"></param>
		public static void AssignCommandFile(VProObj.ImageJob imgJob, string sName, string sCommandFile,
											int nTimeout, bool bIsNetwork, UCtrlNetCredentials netCredentialsControl,
											string path, bool readOnly)
		{
			if (COMMAND_FILE_NONE.Equals(sCommandFile))
			{
				imgJob.set_CommandFile(sName, null);
			}
			else
			{
				VProObj.CommandFile cf = new VProObj.CommandFile();
				cf.Filename = sCommandFile;
				cf.Timeout = nTimeout;
				cf.Name = sName;
				if (!readOnly && bIsNetwork)
				{
					try
					{
						// Decorate the Path with UNC formatting if necessary
						if(!path.StartsWith(@"\\"))
						{
							String sUNC = ProtectorUtils.NetGetConnection(path.Substring(0,2));
							path = path.Replace(path.Substring(0,2), sUNC);
						}
						VProObj.ICommandFile2 cf2 = cf as VProObj.ICommandFile2;
						// use the UI to get the username and password information
						cf2.NetworkUser = netCredentialsControl.UserName;
						// The encrypted password is passed as it is. Otherwise the secure password
						// is turned into plain text for the COM property.
						if (netCredentialsControl.IsPasswordEncrypted)
						{
							cf2.EncryptedPassword = netCredentialsControl.EncryptedPwd;
						}
						else
						{
							cf2.NetworkPassword = Security.StringOperations.ToPlainString(netCredentialsControl.SecurePwd);
						}
					}
					catch {}
					// ignore (continue with no user name & password credentials)
				}

				cf.Folder = path;

				imgJob.set_CommandFile(sName, cf);
			}
		}
		/// <summary>
		/// Checks if LORInstalled
		/// </summary>
		/// <param name="vproConnection">connection to use</param>
		/// <returns>bool on if LOR is Installed</returns>
		public static bool CheckIfLORInstalled(VProConnection vproConnection)
		{

			if (vproConnection == null)
				return false;
			try
			{
                // LOR counts as installed when the agent reports a non-empty LightsOutRestorePath.
                // A missing interface throws and gives false.
                bool hasLORInstalled =
                        !String.IsNullOrEmpty(((vproConnection.Protector as VProAuto.IProtectorAuto4).Abilities as VProObj.IAgentAbilities3).LightsOutRestorePath);
                
				OutputDebugInfo("Is LOR Installed : " + (hasLORInstalled ? "Yes" : "No"));
				return hasLORInstalled;
			}
			catch(Exception exc)
			{
				OutputDebugInfo("CheckIfLORInstalled exception: " + exc.Message);
			}

			return false;
		}
		#endregion public static member functions

		// Registry entries
		const string S_REG_PATH_EXPLORER = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced";
		const string S_REG_VALUE_HIDDEN = "Hidden";
		const int N_REG_DATA_SHOW_HIDDEN_FILES = 1;
		const int N_REG_DATA_HIDE_HIDDEN_FILES = 2;

		private static string ProgramTitle = "";

		private static int debugLogFileSizeMB = 2;
		private static TraceSwitch debugTraceSwitch = null;
		static DateTime s_dtStart      = DateTime.Now;
		static DateTime s_dtCurrent    = s_dtStart;

		static long s_lastPagedSystemMemorySize64 = 0;
		static long s_lastPagedMemorySize64 = 0;
		static long s_lastPeakPagedMemorySize64 = 0;
		static long s_lastVirtualMemorySize64 = 0;
		static long s_lastPeakVirtualMemorySize64 = 0;
		static long s_lastPrivateMemorySize64 = 0;
		static long s_lastNonpagedSystemMemorySize64 = 0;

		public static string COMMAND_FILE_NONE              = "<none>";
	}
}
