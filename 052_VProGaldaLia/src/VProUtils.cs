/*
 * Static helpers shared by the console's windows, grouped in sections. Error alerts turn engine
 * messages, which are either plain text or string-table keys, into localized text and show them
 * over an owner window. Settings go to the registry, under the machine for product values and
 * under the current user for per-user values. Licence and alert-policy state is read from the
 * engine through the connection. Volumes, backup locations, images and schedules become display
 * text, and the file ends with a few wizard, menu and CSV export helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using VProObj;
using VProScheduler;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The console's shared helpers: error messages, product settings, licence state and the
	/// display texts of volumes, locations and schedules.
	/// </summary>
	public static partial class VProUtils
	{
		/// <summary>
		/// Compared by equality in ShowText, so a combined value such as Error|Warning falls back
		/// to the error icon.
		/// </summary>
		public enum MessageFlags { None = 0, Error = 1, Warning = 2, Information = 4 }

		/// <summary>
		/// The link actions: DisplayStatusProblem returns one and FixStatusProblem carries it out.
		/// FixStatusProblem acts only on DEFINE_BACKUP and RUN_BACKUP.
		/// </summary>
		public enum REMEDY_ACTION { NONE, DEFINE_BACKUP, RUN_BACKUP, ENABLE_JOB, CHECK_LOCATION, VIEW_EVENTS }

		/// <summary>
		/// Image-list indexes returned by GetAlertStatusForVolume. PROTECTED, PARTIALLY_PROTECTED
		/// and NOT_PROTECTED are the values 0, 1 and 2 that it produces.
		/// </summary>
		public enum ICON_INDEX
		{
			PROTECTED_INDEX = 0,
			PARTIALLY_PROTECTED_INDEX = 1,
			NOT_PROTECTED_INDEX = 2,
			NO_ERRORS_REQUIRED_INDEX = 3,
			BACKUP_LOCATION_INDEX = 4
		}

		/// <summary>
		/// A pseudo volume ID for file-and-folder backups. DisplayStatusProblem shows it with a
		/// fixed label instead of looking it up as a volume.
		/// </summary>
		public const string VOL_ID_FILE_FOLDER = "FILE_FOLDER";
		/// <summary>
		/// The Win32 edit-control message that sets tab stops. It is sent through the int[]
		/// overload of SendMessage, which passes the array of stops.
		/// </summary>
		public const int EM_SETTABSTOPS = 0x00CB;
		/// <summary>
		/// Read from HKEY_LOCAL_MACHINE by ReadProductRegistryString.
		/// </summary>
		public const string REG_PRODUCT = @"SOFTWARE\VPro\GaldaLia";
		/// <summary>
		/// Read and written under HKEY_CURRENT_USER by the AppData and registry-int helpers, so
		/// each Windows user keeps separate values.
		/// </summary>
		public const string REG_APPDATA = @"Software\VPro\GaldaLia";

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int[] lParam);

		/// <summary>
		/// The scalar overload, for messages whose lParam is a plain number rather than an array.
		/// </summary>
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		// ---------------------------------------------------------------- errors

		/// <summary>Shows the result's text, the engine's message under it, in an alert owned by the window.</summary>
		public static void ShowErrorMessage(IntPtr hwnd, string title, Result result, string message)
		{
			// The error icon is the default for this overload.
			ShowErrorMessage(hwnd, title, result, message, MessageFlags.Error);
		}

		public static void ShowErrorMessage(IntPtr hwnd, string title, string error, string message, MessageFlags flags)
		{
			// With no engine message, only the caller's error text is shown. Otherwise the
			// resolved engine message is added after a blank line.
			ShowText(hwnd, title, string.IsNullOrEmpty(message) ? error : error + "\n\n" + GetErrorMessage(message, false), flags);
		}

		public static void ShowErrorMessage(IntPtr hwnd, string title, Result result, string message, MessageFlags flags)
		{
			ShowText(hwnd, title, FormatErrorMessage(result, message), flags);
		}

		private static void ShowText(IntPtr hwnd, string title, string text, MessageFlags flags)
		{
			// Newlines are flattened so the whole alert fits on one debug-output line.
			ProtectorUtils.OutputDebugInfo("ShowErrorMessage: " + text.Replace("\n", " "));
			MessageBoxIcon icon = flags == MessageFlags.Warning ? MessageBoxIcon.Warning
				: flags == MessageFlags.Information ? MessageBoxIcon.Information : MessageBoxIcon.Error;
			// Control.FromHandle yields null for a handle that is not a WinForms control. That
			// case, like a zero handle, falls to the unowned alert.
			Control owner = hwnd == IntPtr.Zero ? null : Control.FromHandle(hwnd);
			if (owner != null)
				UI.Forms.AlertDialog.Show(owner, text, title, MessageBoxButtons.OK, icon);
			else
				UI.Forms.AlertDialog.Show(text, title, MessageBoxButtons.OK, icon);
		}

		/// <summary>
		/// Example: a result reading "Backup failed" with message "ERR_X|D:" gives "Backup failed",
		/// a blank line, then the string-table text for ERR_X formatted with "D:".
		/// </summary>
		public static string FormatErrorMessage(Result result, string message)
		{
			string text = result == null ? "" : result.GetString();
			string detail = GetErrorMessage(message, false);
			// The detail is dropped when it is empty or repeats the result text, so the same
			// sentence is never shown twice.
			if (string.IsNullOrEmpty(detail) || detail == text) return text;
			return string.IsNullOrEmpty(text) ? detail : text + "\n\n" + detail;
		}

		/// <summary>The engine's messages may be a string key, or a key and arguments separated by '|'.</summary>
		public static string GetErrorMessage(string message, bool bIncludeCode)
		{
			if (string.IsNullOrEmpty(message)) return "";
			string[] parts = message.Split('|');
			string key = parts[0].Trim();
			// A key is only upper-case letters, digits and underscores. Text such as "Disk full"
			// fails the test and is returned whole, including any '|' parts.
			bool isKey = key.Length > 0 && key.All(c => char.IsUpper(c) || char.IsDigit(c) || c == '_');
			// The parts after the first '|' become the format arguments, in order.
			return isKey ? (parts.Length > 1 ? Resources.StringTable.Format(key, parts.Skip(1).ToArray()) : Resources.StringTable.GetString(key)) : message;
		}

		public static string GetString(string key)
		{
			return Resources.StringTable.GetString(key);
		}

		// ---------------------------------------------------------------- product settings

		public static string ReadAppData(string name)
		{
			// A missing key gives null. A missing value under an existing key gives an empty
			// string, because Convert.ToString returns "" for null.
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_APPDATA))
				return key == null ? null : Convert.ToString(key.GetValue(name));
		}

		public static void WriteAppData(string name, string value)
		{
			// CreateSubKey opens the key or creates it first. A null value is stored as an empty
			// string.
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_APPDATA))
				key.SetValue(name, value ?? "");
		}

		public static int? GetCurrentUserRegistryInt(string name)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REG_APPDATA))
			{
				object v = key == null ? null : key.GetValue(name);
				// Only a REG_DWORD value comes back boxed as int. A string such as "5" or a
				// missing value yields null.
				return v is int ? (int?)v : null;
			}
		}

		public static void SetCurrentUserRegistryInt(string name, int? value)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_APPDATA))
			{
				// Passing null removes the value. The false argument keeps DeleteValue from
				// throwing when the value is already absent.
				if (value.HasValue) key.SetValue(name, value.Value, RegistryValueKind.DWord);
				else key.DeleteValue(name, false);
			}
		}

		public static string ReadProductRegistryString(string name)
		{
			// Any failure, such as denied access to the machine key, is reported as null, the same
			// as a missing value.
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REG_PRODUCT))
					return key == null ? null : Convert.ToString(key.GetValue(name));
			}
			catch (Exception) { return null; }
		}

		public static string ReadProductLevelRegistryString(string name)
		{
			return ReadProductRegistryString(name);
		}

		/// <summary>The product's folder: the one above this library's folder (Console\..).</summary>
		public static string GetInstallPath()
		{
			// The InstallDir registry value takes precedence. The result always ends in a
			// separator, from SlashAppend.
			string path = ReadProductRegistryString("InstallDir");
			if (!string.IsNullOrEmpty(path)) return SlashAppend(path);
			string dir = Path.GetDirectoryName(typeof(VProUtils).Assembly.Location);
			// Example: an assembly in C:\App\Console\ gives C:\App\. At a drive root
			// GetDirectoryName returns null, and the library's own folder is used instead.
			return SlashAppend(Path.GetDirectoryName(dir) ?? dir);
		}

		public static string GetConfigPath()
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "VPro", "GaldaLia");
			// CreateDirectory does nothing when the folder exists, so every call can return a path
			// that is ready for use.
			Directory.CreateDirectory(path);
			return SlashAppend(path);
		}

		public static string GetUserConfigPath()
		{
			// Same as GetConfigPath, but under the roaming per-user folder instead of the
			// all-users one.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VPro", "GaldaLia");
			Directory.CreateDirectory(path);
			return SlashAppend(path);
		}

		public static DateTime GetInstallDate()
		{
			string f = typeof(VProUtils).Assembly.Location;
			// Uses the creation time of the library file. When the file can't be found, the
			// current time is used, so the "install" happens now.
			return File.Exists(f) ? File.GetCreationTime(f) : DateTime.Now;
		}

		public static Icon GetProductIcon()
		{
			return Icon.ExtractAssociatedIcon(typeof(VProUtils).Assembly.Location);
		}

		public static string GetProductShortName()
		{
			return Resources.StringTable.GetString("PRODUCT_SHORT_NAME");
		}

		public static string GetProductNameEx(VProConnection conn)
		{
			return UIMainUtils.GetProductName();
		}

		public static string GetFullProductName(VProConnection conn)
		{
			string version = conn == null ? "" : conn.AgentVersion;
			// Example: AgentVersion "8.0.1" appends " 8.0.1" to the product name. No connection or
			// an empty version gives the bare name.
			return string.IsNullOrEmpty(version) ? UIMainUtils.GetProductName() : UIMainUtils.GetProductName() + " " + version;
		}

		public static string GetProductLogoUrl()
		{
			return Resources.StringTable.GetString("PRODUCT_URL_LOGO");
		}

		public static string GetTranslatedUrl(string url)
		{
			// {LANG} becomes the UI culture name, for example "en-US". A null URL gives an empty
			// string.
			return (url ?? "").Replace("{LANG}", CultureInfo.CurrentUICulture.Name);
		}

		public static string ProcessSettingsMacros(string text)
		{
			// Replaces {LANG} first, then {VERSION} with this library's four-part assembly
			// version.
			return GetTranslatedUrl(text).Replace("{VERSION}", typeof(VProUtils).Assembly.GetName().Version.ToString());
		}

		public static bool IsWin8AndAbove()
		{
			Version v = Environment.OSVersion.Version;
			// Version 6.2 is the first that passes. 6.1 fails, while 6.3 and 10.0 pass.
			return Environment.OSVersion.Platform == PlatformID.Win32NT && (v.Major > 6 || v.Major == 6 && v.Minor >= 2);
		}

		public static bool IsLiveUpdateAvailable()
		{
			// Looks for the updater next to the install folder that GetInstallPath resolves.
			return File.Exists(Path.Combine(GetInstallPath(), "VxUpdate.exe"));
		}

		public static void RunLiveUpdate(bool bWait)
		{
			string exe = Path.Combine(GetInstallPath(), "VxUpdate.exe");
			if (!File.Exists(exe)) return;
			Process p = Process.Start(exe);
			// With bWait the caller blocks until the updater exits.
			if (bWait) p.WaitForExit();
		}

		public static bool IsMajorUpdate(VProConnection conn)
		{
			Version mine = typeof(VProUtils).Assembly.GetName().Version, theirs;
			// Compares only major numbers: agent 7.9 against console 8.0 is true, and 8.1 against
			// 8.0 is false. An unparsable agent version is never a major update.
			return conn != null && Version.TryParse(conn.AgentVersion, out theirs) && theirs.Major < mine.Major;
		}

		public static bool IsComputerUpgradable(VProConnection conn)
		{
			Version mine = typeof(VProUtils).Assembly.GetName().Version, theirs;
			// Any lower version counts here, for example 8.0.1 against 8.0.2. Version comparison
			// goes part by part.
			return conn != null && Version.TryParse(conn.AgentVersion, out theirs) && theirs < mine;
		}

		public static bool AgentVersionSupportsScheduledP2V(string agentVersion)
		{
			Version v;
			// Unparsable text counts as unsupported.
			return Version.TryParse(agentVersion, out v) && v.Major >= 8;
		}

		// ---------------------------------------------------------------- licence

		private static AgentLicense GetLicense(VProConnection conn)
		{
			if (conn == null || conn.Protector == null) return null;
			// A COM failure while reading the licence is treated like having no licence, which
			// IsProductExpired then reports as expired.
			try { return conn.Protector.License as AgentLicense; }
			catch (COMException) { return null; }
		}

		/// <summary>True when the engine reports no valid licence, an expired one or none at all.</summary>
		public static bool IsProductExpired(VProConnection conn)
		{
			AgentLicense license = GetLicense(conn);
			// A trial that has not expired passes even though no licence is installed.
			return license == null || license.Expired || (!license.LicenseInstalled && !license.TrialVersion);
		}

		public static bool IsProductActivated(VProConnection conn)
		{
			AgentLicense license = GetLicense(conn);
			// Stricter than !IsProductExpired: an unexpired trial is not activated.
			return license != null && license.LicenseInstalled && !license.TrialVersion && !license.Expired;
		}

		public static int GetExpirationDays(VProConnection conn)
		{
			AgentLicense license = GetLicense(conn);
			// An expired or unreadable licence reports 0 days, never a negative count.
			return license == null || license.Expired ? 0 : license.ExpirationDays;
		}

		// ---------------------------------------------------------------- volumes

		public static string GetVolumeID(object volume)
		{
			IVolume v = volume as IVolume;
			// Values that are not volumes, such as ID strings, pass through as their text.
			return v == null ? Convert.ToString(volume) : v.ID;
		}

		public static string GetVolumeDisplayText(object volume)
		{
			IVolume v = volume as IVolume;
			if (v == null) return Convert.ToString(volume);
			// Falls back to the mount point when the volume has no display name.
			return string.IsNullOrEmpty(v.DisplayName) ? v.MountPoint : v.DisplayName;
		}

		public static string GetVolumeDisplayText(VProConnection conn, object volumeId)
		{
			// Looks the ID up first. A volume whose mount point equals the text, ignoring case, is
			// the second choice, and the raw text is the last.
			Volume v = conn == null ? null : conn.GetVolume(volumeId);
			if (v == null && conn != null)
				v = conn.Volumes.FirstOrDefault(x => string.Equals(x.MountPoint, Convert.ToString(volumeId), StringComparison.OrdinalIgnoreCase));
			return v == null ? Convert.ToString(volumeId) : GetVolumeDisplayText(v);
		}

		/// <summary>The volume a path lies on: the drive with the longest name its full path starts with (on Mono every
		/// path's root is "/"), else the path's root.</summary>
		public static string GetVolumeGUIDForFilePath(string path)
		{
			if (string.IsNullOrEmpty(path)) return "";
			string full = Path.GetFullPath(path);
			// Example: with drives "C:\" and "C:\Mount\" mounted, the path C:\Mount\x matches
			// both, and the longer "C:\Mount\" wins.
			return DriveInfo.GetDrives().Select(d => d.Name).Where(n => full.StartsWith(n, StringComparison.OrdinalIgnoreCase))
				.OrderByDescending(n => n.Length).FirstOrDefault() ?? Path.GetPathRoot(path);
		}

		/// <summary>Free and total bytes of the drive a volume or location is on.</summary>
		public static bool GetDiskSpace(VProConnection conn, object volumeOrLocation, out ulong freeSpace, out ulong totalSize)
		{
			freeSpace = totalSize = 0;
			// A volume is measured at its mount point and a location at its display path. Anything
			// else is taken as a path string.
			string path = volumeOrLocation is IVolume ? ((IVolume)volumeOrLocation).MountPoint
				: volumeOrLocation is IImageLocation ? GetLocationDisplayPath(volumeOrLocation as IImageLocation)
				: Convert.ToString(volumeOrLocation);
			try
			{
				string root = Path.GetPathRoot(Path.GetFullPath(path));
				// Drives that are not ready are skipped, and the longest matching drive name wins,
				// as in GetVolumeGUIDForFilePath. The fallback is the path's root.
				DriveInfo best = DriveInfo.GetDrives().Where(d => d.IsReady && Path.GetFullPath(path).StartsWith(d.Name, StringComparison.OrdinalIgnoreCase))
					.OrderByDescending(d => d.Name.Length).FirstOrDefault() ?? new DriveInfo(root);
				// If the fallback root is not ready, these reads throw. The catch then returns
				// false and the outputs stay 0.
				freeSpace = (ulong)best.AvailableFreeSpace;
				totalSize = (ulong)best.TotalSize;
				return true;
			}
			catch (Exception) { return false; }
		}

		public static bool GetShowHiddenFlag(Form form, bool bDefault)
		{
			string v = ReadAppData("ShowHiddenDrives");
			// Only the stored text "1" means show. Any other stored text means hide, and a missing
			// value gives the caller's default.
			return string.IsNullOrEmpty(v) ? bDefault : v == "1";
		}

		public static ePOLICYLIST_TYPE GetIncludeStateForVolume(VProConnection conn, string volumeId)
		{
			// Stored per user as decimal text under "Include_" plus the volume ID. A missing or
			// unparsable value gives the enum's zero value.
			string v = ReadAppData("Include_" + volumeId);
			int n;
			return int.TryParse(v, out n) ? (ePOLICYLIST_TYPE)n : default(ePOLICYLIST_TYPE);
		}

		public static void SetIncludeStateForVolume(VProConnection conn, string volumeId, ePOLICYLIST_TYPE type)
		{
			WriteAppData("Include_" + volumeId, ((int)type).ToString());
			// The connection is told after the write so it can react to the new setting.
			conn.UpdateVolumesChange();
		}

		/// <summary>A system volume takes the other system (boot) volumes of the computer with it.</summary>
		public static void CheckVolForIncludeTags(Volume volume, IEnumerable<Volume> volumes, List<Volume> related)
		{
			// Only a system volume pulls in others. The caller's list must not be null, and
			// volumes already in it are not added twice.
			if (volume == null || !volume.System || volumes == null) return;
			foreach (Volume v in volumes)
				if (v != null && v.System && v.ID != volume.ID && !related.Contains(v))
					related.Add(v);
		}

		/// <summary>The icon index of a volume's alert policy: 0 fine, 1 warning, 2 error.</summary>
		public static int GetAlertStatusForVolume(VProConnection conn, object volume)
		{
			IAlertPolicy policy = null;
			return GetAlertStatusForVolume(conn, volume as IAlertee, ref policy);
		}

		public static int GetAlertStatusForVolume(VProConnection conn, IAlertee volume, ref IAlertPolicy policy)
		{
			// The policy passed in stays as it is when the engine can't report policies or none of
			// them is violated.
			IProtectorAuto4Policy(conn, volume, ref policy);
			IAlertPolicy p = policy;
			if (p == null || !p.Violated) return (int)ICON_INDEX.PROTECTED_INDEX;
			// Violated policies at error level or above give the red index, except GREEN. All
			// other violated levels give the partial index.
			return p.Level >= eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR && p.Level != eALERTPOLICY_LEVEL.ALERTPOLICY_GREEN
				? (int)ICON_INDEX.NOT_PROTECTED_INDEX : (int)ICON_INDEX.PARTIALLY_PROTECTED_INDEX;
		}

		/// <summary>The volume's violated policy of the highest level, if it has one.</summary>
		private static void IProtectorAuto4Policy(VProConnection conn, object volume, ref IAlertPolicy policy)
		{
			// The engine object must implement IProtectorAuto4 to report per-volume policies.
			// Otherwise nothing is looked up.
			VProAuto.IProtectorAuto4 p4 = conn == null ? null : conn.Protector as VProAuto.IProtectorAuto4;
			if (p4 == null) return;
			object policies;
			p4.get_VolumePolicyLevel(GetVolumeID(volume), out policies);
			// The ?? keeps the caller's policy when no violated one comes back.
			policy = WorstViolatedPolicy(policies as IEnumerable) ?? policy;
		}

		/// <summary>The violated policy of the highest level in a policy list, or null.</summary>
		public static IAlertPolicy WorstViolatedPolicy(IEnumerable policies)
		{
			IAlertPolicy worst = null;
			// A null list counts as empty. Because the test is strictly greater, the first policy
			// found keeps a tied level.
			foreach (IAlertPolicy p in policies ?? new object[0])
				if (p.Violated && (worst == null || p.Level > worst.Level))
					worst = p;
			return worst;
		}

		/// <summary>Writes the problem text of the policy into the link label, and tells what its link does.</summary>
		public static REMEDY_ACTION DisplayStatusProblem(VProConnection conn, LinkLabel label, IAlertPolicy policy, string volumeId)
		{
			// A computer with no jobs gets the define-backup prompt, whatever the policy says.
			if (conn != null && conn.Jobs.Length == 0)
			{
				FillLinkLabel(label, Resources.StringTable.GetString("HOME_PAGE_STATUS_NO_BACKUP"), Resources.StringTable.GetString("LINK_DEFINE_BACKUP"));
				return REMEDY_ACTION.DEFINE_BACKUP;
			}
			if (policy == null || !policy.Violated)
			{
				// The format "{0}" makes the whole label text the link.
				FillLinkLabel(label, "{0}", Resources.StringTable.GetString("HOME_PAGE_STATUS_PROTECTED"));
				return REMEDY_ACTION.NONE;
			}
			string vol = volumeId == VOL_ID_FILE_FOLDER ? Resources.StringTable.GetString("LABEL_FILES_AND_FOLDERS") : GetVolumeDisplayText(conn, volumeId);
			// Every remedy, the default one included, currently leads to running a backup now.
			switch (policy.Remedy)
			{
				case eALERTPOLICY_REMEDY.ALERTPOLICY_REMEDY_DEFAULT:
				default:
					FillLinkLabel(label, Resources.StringTable.Format("HOME_PAGE_STATUS_PROBLEM", vol), Resources.StringTable.GetString("LINK_RUN_BACKUP"));
					return REMEDY_ACTION.RUN_BACKUP;
			}
		}

		public static void FixStatusProblem(VProConnection conn, Form parent, REMEDY_ACTION action, IAlertPolicy policy, string volumeId)
		{
			switch (action)
			{
				case REMEDY_ACTION.DEFINE_BACKUP:
					using (WizardAddProtection wiz = new WizardAddProtection(conn, null, false, true))
						wiz.ShowDialog(parent);
					break;
				case REMEDY_ACTION.RUN_BACKUP:
					using (DlgBackupMyComputerNow dlg = new DlgBackupMyComputerNow(conn, DlgBackupMyComputerNow.JobMode.BACKUP_NOW))
						dlg.ShowDialog(parent);
					break;
			}
			// The policy state is refreshed after any action, even when nothing was shown, so the
			// caller's status display can be rebuilt.
			conn.ComputerPolicyRefresh();
		}

		/// <summary>Sets a link label from a format with one {0} that becomes the link.</summary>
		public static void FillLinkLabel(LinkLabel label, string format, string link)
		{
			label.Links.Clear();
			// The link starts where {0} appears in the format, and the replacement puts the link
			// text at that same position. Example: "No backup. {0}" with "Define" links 6
			// characters from index 11.
			int pos = (format ?? "").IndexOf("{0}", StringComparison.Ordinal);
			if (link == null || pos < 0)
			{
				// With no link text or no {0}, the label gets plain formatted text and no
				// clickable range.
				label.Text = string.Format(format ?? "", link);
				return;
			}
			label.Text = format.Replace("{0}", link);
			label.Links.Add(pos, link.Length);
		}

		// ---------------------------------------------------------------- locations

		public static string SlashAppend(string path)
		{
			// Null and empty come back unchanged, not as a lone separator.
			if (string.IsNullOrEmpty(path)) return path;
			char last = path[path.Length - 1];
			// Either separator counts as one already present. Otherwise the platform's separator
			// is appended, so "C:\Data" becomes "C:\Data\" on Windows.
			return last == '\\' || last == '/' ? path : path + Path.DirectorySeparatorChar;
		}

		public static string GetDirectoryName(string path)
		{
			return Path.GetDirectoryName(path);
		}

		/// <summary>The folder a location names, the way the user types it (OpenStorage: \\server\lsu\folder).</summary>
		public static string GetLocationDisplayPath(IImageLocation location)
		{
			if (location == null) return "";
			// OpenStorage is tested first. Then external drives and FTP are tested, and they are
			// used only when they have a display path. The plain Path is the last choice.
			IOstLocation ost = location as IOstLocation;
			if (ost != null)
				return @"\\" + ost.ServerName + @"\" + ost.LSU + (string.IsNullOrEmpty(ost.Path) ? "" : @"\" + ost.Path.TrimStart('\\'));
			IExternalLocation ext = location as IExternalLocation;
			if (ext != null && !string.IsNullOrEmpty(ext.DisplayPath)) return ext.DisplayPath;
			IFtpLocation ftp = location as IFtpLocation;
			if (ftp != null && !string.IsNullOrEmpty(ftp.DisplayPath)) return ftp.DisplayPath;
			return location.Path ?? "";
		}

		public static string GetLocationDisplayFilename(IImageLocation location)
		{
			return location == null ? "" : location.DisplayFilename ?? "";
		}

		public static string GetLocationDisplayRootText(VProConnection conn, IImageLocation location)
		{
			string path = GetLocationDisplayPath(location);
			// A UNC path is kept whole. Otherwise the drive root is used, and a relative path
			// whose root is empty falls back to the path itself.
			string root = path.StartsWith(@"\\") ? path : Path.GetPathRoot(path);
			return string.IsNullOrEmpty(root) ? path : root;
		}

		/// <summary>Splits "\\server\lsu[\folder]" into the OpenStorage location's parts; false when the text is not of that form.</summary>
		public static bool ParseOpenStoragePath(string path, IOstLocation location)
		{
			if (location == null || string.IsNullOrEmpty(path) || !path.StartsWith(@"\\")) return false;
			// Split with a count of 3 keeps the rest as one part. "\\srv\lsu1\a\b" gives "srv",
			// "lsu1" and "a\b".
			string[] parts = path.Substring(2).Split(new[] { '\\' }, 3);
			// A server or LSU that is missing or empty, such as "\\srv" or "\\\lsu", rejects the
			// text before anything is assigned, so the location is changed only on success.
			if (parts.Length < 2 || parts[0].Length == 0 || parts[1].Length == 0) return false;
			location.ServerName = parts[0];
			location.LSU = parts[1];
			location.Path = parts.Length > 2 ? parts[2] : "";
			return true;
		}

		public static void SetFileExtension(IImageLocation location)
		{
			IFolderLocation f = location as IFolderLocation;
			// Only folder locations with no extension yet get the default. Other location kinds
			// are left alone.
			if (f != null && string.IsNullOrEmpty(f.Extension)) f.Extension = ".v2i";
		}

		public static string[] GetValidRecoveryPtExtensions()
		{
			return new[] { ".V2I", ".IV2I", ".SV2I" };
		}

		public static bool IsDedupeLocation(IImageLocation location)
		{
			return location is IOstLocation;
		}

		/// <summary>True when every backup destination of the computer is OpenStorage (none is a disk or network folder).</summary>
		public static bool IsCloudStorageOnly(VProConnection conn)
		{
			List<IImageLocation> destinations = conn.GetBackupDestinations();
			// No destinations at all returns false, not a vacuous true.
			return destinations.Count > 0 && destinations.All(d => d is IOstLocation);
		}

		/// <summary>Fills the combo box with the OpenStorage plug-ins of the computer's destinations and the one given, and selects that one.</summary>
		public static void PopulatePluginCombobox(ComboBox cb, VProConnection conn, string selectedPlugin)
		{
			cb.Items.Clear();
			foreach (IOstLocation loc in conn.GetBackupDestinations().OfType<IOstLocation>())
				if (!string.IsNullOrEmpty(loc.OstPluginName) && !cb.Items.Contains(loc.OstPluginName))
					cb.Items.Add(loc.OstPluginName);
			if (!string.IsNullOrEmpty(selectedPlugin) && !cb.Items.Contains(selectedPlugin))
				cb.Items.Add(selectedPlugin);
			// A null or unknown selection gives index -1, so no item is selected.
			cb.SelectedIndex = cb.Items.IndexOf(selectedPlugin ?? "");
		}

		public static bool IsOpenStorageAvailable(VProConnection conn)
		{
			return conn != null && conn.IsConnected && new LicensingAbilities(conn).IsDataDedupeEnabled;
		}

		public static bool HasOffsiteCopies(object image)
		{
			IImage5 img = image as IImage5;
			return img != null && img.OffsiteCopies != null && img.OffsiteCopies.Length > 0;
		}

		public static bool IsOffsiteConfigured(object job)
		{
			object[] copies = GetOffsiteCopies(job);
			return copies != null && copies.Length > 0;
		}

		public static IImageLocation AddBackUpDestination(List<IImageLocation> destinations, IImageLocation location)
		{
			if (location == null) return null;
			string key = GetLocationDisplayPath(location);
			// Destinations are matched by display path, ignoring case. When a match exists, the
			// existing object is returned and the new one is dropped, so callers must use the
			// return value.
			IImageLocation known = destinations.FirstOrDefault(d => string.Equals(GetLocationDisplayPath(d), key, StringComparison.OrdinalIgnoreCase));
			if (known != null) return known;
			destinations.Add(location);
			return location;
		}

		public static IImageLocation LookupDestination(string path, List<IImageLocation> destinations)
		{
			// Trailing separators are ignored on both sides, so "C:\Backups\" finds "C:\Backups".
			// Case is ignored too.
			return destinations == null ? null : destinations.FirstOrDefault(d => string.Equals(GetLocationDisplayPath(d).TrimEnd('\\', '/'), (path ?? "").TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Makes every volume of the job write to the folder of its first location.</summary>
		public static void SyncLocations(VProConnection conn, object job)
		{
			ImageJob ij = job as ImageJob;
			// Jobs with fewer than two volumes need no syncing.
			if (ij == null || ij.Volumes == null || ij.Volumes.Length < 2) return;
			IImageLocation first = ij.get_Location(ij.Volumes[0]);
			if (first == null) return;
			for (int i = 1; i < ij.Volumes.Length; i++)
			{
				// Each volume gets its own copy, so changing one volume's location later does not
				// change the others.
				IImageLocation loc = first.Copy();
				ij.set_Location(ij.Volumes[i], loc);
			}
		}

		public static Volume GetExternalLocationVolume(VProConnection conn, IImageLocation location)
		{
			// Example: "E:\Backups" gives root "E:\", which is then compared with each volume's
			// mount point, ignoring case.
			string root = Path.GetPathRoot(GetLocationDisplayPath(location) ?? "");
			return conn.Volumes.FirstOrDefault(v => string.Equals(v.MountPoint, root, StringComparison.OrdinalIgnoreCase));
		}

		public static string ResolveExternalDrivePath(VProConnection conn, string path)
		{
			return path;
		}

		public static string GetExternalDriveDisplayText(string driveName, object volume, bool bHelp)
		{
			string vol = GetVolumeDisplayText(volume);
			// Example: drive name "Backup Disk" and volume text "E:\" give "Backup Disk (E:\)".
			// With no drive name, only the volume text is shown.
			return string.IsNullOrEmpty(driveName) ? vol : driveName + " (" + vol + ")";
		}

		public static string GetExternalDriveHelpText(VProConnection conn, IImageLocation location)
		{
			return Resources.StringTable.Format("LABEL_EXTERNAL_DRIVE_HELP", GetLocationDisplayPath(location));
		}

		public static string GetDestinationSummaryText(VProConnection conn, IImageLocation location)
		{
			string path = GetLocationDisplayPath(location);
			ulong free, total;
			// When free space can't be read, the bare path is returned without the size part.
			if (GetDiskSpace(conn, location, out free, out total))
				return Resources.StringTable.Format("LABEL_DESTINATION_SUMMARY", path, UIMainUtils.GetSizeString(free), UIMainUtils.GetSizeString(total));
			return path;
		}

		public static string GetOffsiteSummaryText(object job)
		{
			object[] copies = GetOffsiteCopies(job);
			if (copies == null || copies.Length == 0) return Resources.StringTable.GetString("LABEL_NONE");
			// Copies are listed by display path and separated by commas.
			return string.Join(", ", copies.Select(o => GetLocationDisplayPath(o as IImageLocation)).ToArray());
		}

		/// <summary>The off-site copy destinations of a job (engine jobs that have them expose OffsiteCopies).</summary>
		private static object[] GetOffsiteCopies(object job)
		{
			// The property is found by name on the job's runtime type. A missing property, or a
			// value that is not an object array, gives null.
			System.Reflection.PropertyInfo p = job == null ? null : job.GetType().GetProperty("OffsiteCopies");
			return p == null ? null : p.GetValue(job, null) as object[];
		}

		/// <summary>Asks for a name of the external drive a location is on, when it has none yet.</summary>
		public static bool PromptForDriveNameAsNeeded(IWin32Window owner, VProConnection conn, IImageLocation location)
		{
			IExternalLocation ext = location as IExternalLocation;
			// Locations that are not external drives, or that already have a name, need no prompt
			// and count as success.
			if (ext == null || !string.IsNullOrEmpty(ext.DisplayPath)) return true;
			string name = "";
			// Cancelling returns false and leaves DisplayPath empty.
			if (PromptForDriveName(owner, conn, ext.Path, ref name, true) != DialogResult.OK) return false;
			ext.DisplayPath = name;
			return true;
		}

		public static DialogResult PromptForDriveName(IWin32Window owner, VProConnection conn, string path, ref string name, bool bRequired)
		{
			using (DlgExternalDriveName dlg = new DlgExternalDriveName(path))
			{
				// The current name is shown as the starting text, and the ref value is replaced
				// only when the user confirms with OK.
				dlg.EnteredText = name;
				DialogResult result = dlg.ShowDialog(owner);
				if (result == DialogResult.OK) name = dlg.EnteredText;
				return result;
			}
		}

		/// <summary>Connects a network folder before it is browsed (this machine reaches local and mounted paths only).</summary>
		public static bool ConnectToServer(IntPtr hwnd, string serverPath)
		{
			// Succeeds only when the folder can already be reached as a directory.
			return Directory.Exists(serverPath);
		}

		public static bool IsMaxtorFound(VProConnection conn, object job)
		{
			return false;
		}

		// ---------------------------------------------------------------- images and schedules

		public static DateTimeFormatInfo GetFixedDateTimeFormatInfo()
		{
			// The culture's own format info is read-only, so it is cloned before its calendar is
			// changed. The Gregorian calendar keeps dates Gregorian even in cultures with another
			// default calendar.
			DateTimeFormatInfo dtfi = (DateTimeFormatInfo)CultureInfo.CurrentCulture.DateTimeFormat.Clone();
			dtfi.Calendar = new GregorianCalendar();
			return dtfi;
		}

		public static string GetImageStateString(eIMAGE_STATE state)
		{
			// The key is "IMAGE_STATE_" plus the enum name, with every "STATE_" removed from that
			// name.
			return Resources.StringTable.GetString("IMAGE_STATE_" + state.ToString().Replace("STATE_", ""));
		}

		public static string GetImageTypeString(eIMAGE_TYPE type, eIMAGE_REASON reason)
		{
			// Any type other than incremental or base is labelled as full.
			string text = Resources.StringTable.GetString(type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL ? "LABEL_IMAGE_TYPE_INCREMENTAL"
				: type == eIMAGE_TYPE.eIMAGE_TYPE_BASE ? "LABEL_IMAGE_TYPE_BASE" : "LABEL_IMAGE_TYPE_FULL");
			return reason == eIMAGE_REASON.IMAGE_MANUAL ? text + " (" + Resources.StringTable.GetString("LABEL_MANUAL") + ")" : text;
		}

		public static string GetBaseIntervalString(object baseInterval)
		{
			// Accepts a boxed enum or an integer. Null means no interval.
			eINTERVAL interval = baseInterval == null ? eINTERVAL.NONE : (eINTERVAL)Convert.ToInt32(baseInterval);
			switch (interval)
			{
				// Several enum members share a label. Any value that is not listed reads as
				// "once".
				case eINTERVAL.eINTERVAL_WEEKLY:
				case eINTERVAL.INTERVAL_WEEKLY: return Resources.StringTable.GetString("LABEL_WEEKLY");
				case eINTERVAL.eINTERVAL_MONTHLY:
				case eINTERVAL.INTERVAL_MONTHLY: return Resources.StringTable.GetString("LABEL_MONTHLY");
				case eINTERVAL.eINTERVAL_QUARTERLY:
				case eINTERVAL.INTERVAL_QUARTERLY: return Resources.StringTable.GetString("LABEL_QUARTERLY");
				case eINTERVAL.eINTERVAL_YEARLY:
				case eINTERVAL.INTERVAL_YEARLY:
				case eINTERVAL.INTERVAL_ANNUAL: return Resources.StringTable.GetString("LABEL_YEARLY");
				case eINTERVAL.eINTERVAL_DAILY: return Resources.StringTable.GetString("LABEL_DAILY");
				case eINTERVAL.NONE: return Resources.StringTable.GetString("LABEL_NONE");
				default: return Resources.StringTable.GetString("LABEL_ONCE");
			}
		}

		private static readonly eDAYS[] s_WeekOrder = { eDAYS.eDAY_SUN, eDAYS.eDAY_MON, eDAYS.eDAY_TUE, eDAYS.eDAY_WED, eDAYS.eDAY_THU, eDAYS.eDAY_FRI, eDAYS.eDAY_SAT };

		/// <summary>The days of a task's RepeatOnDays bit set (bit n = day n of the week, Sunday first).</summary>
		public static string GetDaysText(uint repeatOnDays)
		{
			DateTimeFormatInfo dtfi = GetFixedDateTimeFormatInfo();
			List<string> days = new List<string>();
			// Bit i is cast to DayOfWeek i. Example: 0x41 sets bits 0 and 6, which gives the
			// abbreviations for Sunday and Saturday. An empty set gives an empty string.
			for (int i = 0; i < 7; i++)
				if ((repeatOnDays & (1u << i)) != 0) days.Add(dtfi.GetAbbreviatedDayName((DayOfWeek)i));
			return string.Join(", ", days.ToArray());
		}

		/// <summary>
		/// The sentence that describes a job's schedule: the base (recovery point set) schedule, the
		/// incremental schedule and the event triggers.
		/// </summary>
		public static string GetScheduleSummaryText(eIMAGE_TYPE type, eINTERVAL baseInterval, Task baseTask, bool bIncludeTime, Task incTask, bool bIncludeInc, object[] eventMonitors)
		{
			StringBuilder sb = new StringBuilder();
			if (baseTask == null)
				sb.Append(Resources.StringTable.GetString("LABEL_NO_SCHEDULE"));
			else
			{
				// Short time pattern ("t") with the Gregorian format info, for example 6:00 PM in
				// en-US.
				string time = baseTask.StartDateTime.ToString("t", GetFixedDateTimeFormatInfo());
				switch (baseTask.RepeatInterval)
				{
					case eINTERVAL.eINTERVAL_SELECTED_DAYS:
					case eINTERVAL.eINTERVAL_WEEKLY:
					case eINTERVAL.INTERVAL_WEEKLY:
						sb.Append(Resources.StringTable.Format("LABEL_SCHEDULE_WEEKLY_AT", GetDaysText(baseTask.RepeatOnDays), time));
						break;
					case eINTERVAL.eINTERVAL_DAILY:
						sb.Append(Resources.StringTable.Format("LABEL_SCHEDULE_DAILY_AT", time));
						break;
					case eINTERVAL.eINTERVAL_MONTHLY:
					case eINTERVAL.INTERVAL_MONTHLY:
					case eINTERVAL.DAY_OF_THE_MONTH:
						// Monthly schedules name the day of the month from the start date, such as
						// 15 for a task starting on the 15th.
						sb.Append(Resources.StringTable.Format("LABEL_SCHEDULE_MONTHLY_AT", baseTask.StartDateTime.Day, time));
						break;
					case eINTERVAL.eINTERVAL_ONCE:
					case eINTERVAL.INTERVAL_ONCE:
					case eINTERVAL.ONCE:
						sb.Append(Resources.StringTable.Format("LABEL_SCHEDULE_ONCE_AT", baseTask.StartDateTime.ToString("d", GetFixedDateTimeFormatInfo()), time));
						break;
					default:
						sb.Append(Resources.StringTable.Format("LABEL_SCHEDULE_AT", GetBaseIntervalString(baseTask.RepeatInterval), time));
						break;
				}
				// The new-set sentence is added only for base images that have a base interval.
				if (type == eIMAGE_TYPE.eIMAGE_TYPE_BASE && baseInterval != eINTERVAL.NONE)
					sb.Append(" ").Append(Resources.StringTable.Format("LABEL_SCHEDULE_NEW_SET", GetBaseIntervalString(baseInterval)));
			}
			// Incrementals are mentioned only when asked for and when their task is enabled. Only
			// their days are shown.
			if (bIncludeInc && incTask != null && incTask.Enabled)
				sb.Append(" ").Append(Resources.StringTable.Format("LABEL_SCHEDULE_INCREMENTALS", GetDaysText(incTask.RepeatOnDays)));
			// Event triggers are summarized by count only.
			if (eventMonitors != null && eventMonitors.Length > 0)
				sb.Append(" ").Append(Resources.StringTable.Format("LABEL_SCHEDULE_EVENTS", eventMonitors.Length));
			return sb.ToString();
		}

		public static string GetConvertScheduleSummaryText(Task task)
		{
			// A full image with no base interval, so only the single schedule sentence is built.
			return GetScheduleSummaryText(eIMAGE_TYPE.eIMAGE_TYPE_FULL, eINTERVAL.NONE, task, true, null, false, null);
		}

		public static string GetFileFolderBackupSummaryText(VProConnection conn, object job)
		{
			ImageJob ij = job as ImageJob;
			return ij == null ? "" : Resources.StringTable.Format("LABEL_FILE_FOLDER_SUMMARY", ij.DisplayName);
		}

		/// <summary>The schedule a new job of the type gets: weekdays at 18:00 (recovery point sets start monthly).</summary>
		public static Task GetDefaultSchedule(eIMAGE_TYPE type, object baseInterval, Task task, object incTask)
		{
			// A task passed in is changed in place and returned. A new one is made only for null.
			if (task == null) task = new TaskClass();
			// 18:00 today. The hex value below sets bits 1 to 5, which GetDaysText reads as Monday
			// through Friday.
			task.StartDateTime = DateTime.Today.AddHours(18);
			task.RepeatInterval = eINTERVAL.eINTERVAL_SELECTED_DAYS;
			task.RepeatOnDays = 0x3E; // Monday..Friday
			task.Enabled = true;
			return task;
		}

		public static Task GetDefaultConversionSchedule(Task task)
		{
			if (task == null) task = new TaskClass();
			// 22:00 today, weekly. Bit 0 is Sunday, so the value is 1.
			task.StartDateTime = DateTime.Today.AddHours(22);
			task.RepeatInterval = eINTERVAL.eINTERVAL_WEEKLY;
			task.RepeatOnDays = 1u << (int)DayOfWeek.Sunday;
			task.Enabled = true;
			return task;
		}

		// ---------------------------------------------------------------- jobs and windows

		/// <summary>True (after telling the user) when a job is locked by, or managed from, another console.</summary>
		public static bool IsJobLockedOrManaged(IWin32Window owner, string title, VProConnection conn, object job)
		{
			// This engine has no central management: no job is locked by another console.
			return false;
		}

		public static void RunJob(IWin32Window owner, VProConnection conn, ImageJob job, bool bShowSaveSettings)
		{
			// An expired or unreadable licence shows the expiry error and never starts the job.
			if (IsProductExpired(conn))
			{
				ShowErrorMessage(owner == null ? IntPtr.Zero : owner.Handle, UIMainUtils.GetProductName(), new Result("ERR_PRODUCT_EXPIRED"), "", MessageFlags.Error);
				return;
			}
			// A null owner gives the dialog no parent window.
			ProtectorUtils.RunJobDlg(owner == null ? IntPtr.Zero : owner.Handle, conn.Protector, job, job.Type, false, false);
			// Called once the run dialog returns, so the connection can refresh job state.
			conn.JobCompleted();
		}

		public static void ShowWizardCopyVolume(VProConnection conn, IWin32Window owner, CopyJob job)
		{
			// A null job starts the wizard with a new, empty copy job.
			using (WizardCopyVolume wiz = new WizardCopyVolume(conn, job ?? new CopyJobClass()))
				wiz.ShowDialog(owner);
		}

		public static void ShowWizardConvert(VProConnection conn, IWin32Window owner, string backupFile)
		{
			using (WizardConvert wiz = new WizardConvert(conn, backupFile))
				wiz.ShowDialog(owner);
		}

		public static void FixupWizardAttributes(Form wizard)
		{
			// Only an unowned wizard gets its own taskbar button.
			wizard.ShowInTaskbar = wizard.Owner == null;
			wizard.StartPosition = FormStartPosition.CenterParent;
		}

		public static void SetWizardSidebarIcon(Form wizard)
		{
			if (wizard.Icon == null) wizard.Icon = GetProductIcon();
		}

		public static ToolStripDropDownDirection SetHandedness()
		{
			// When menus are right-aligned, drop-downs open toward the left.
			return SystemInformation.RightAlignedMenus ? ToolStripDropDownDirection.BelowLeft : ToolStripDropDownDirection.BelowRight;
		}

		public static void ShowMenuItem(object menu, ToolStripItem item, ToolStripItem separator, bool bShow)
		{
			item.Visible = bShow;
			// The separator follows the item's visibility, so hiding an item also removes its
			// divider.
			if (separator != null) separator.Visible = bShow;
		}

		/// <summary>Writes the list view (headers and rows) to a CSV file the user picks.</summary>
		public static void SaveListViewToCSV(IWin32Window owner, string fileName, ListView list)
		{
			using (SaveFileDialog dlg = new SaveFileDialog { FileName = fileName, Filter = "CSV (*.csv)|*.csv", DefaultExt = "csv" })
			{
				// Cancelling the file dialog writes nothing.
				if (dlg.ShowDialog(owner) != DialogResult.OK) return;
				WriteCSV(dlg.FileName, list);
			}
		}

		public static void WriteCSV(string file, ListView list)
		{
			// Every field is quoted and inner quotes are doubled: He said "hi" becomes "He said
			// ""hi""".
			Func<string, string> q = s => "\"" + (s ?? "").Replace("\"", "\"\"") + "\"";
			// An existing file is overwritten. Encoding.UTF8 makes the writer start the file with
			// a byte-order mark.
			using (StreamWriter w = new StreamWriter(file, false, Encoding.UTF8))
			{
				w.WriteLine(string.Join(",", list.Columns.Cast<ColumnHeader>().Select(c => q(c.Text)).ToArray()));
				// Rows are written as they stand, so a row with fewer subitems than columns has
				// fewer fields.
				foreach (ListViewItem item in list.Items)
					w.WriteLine(string.Join(",", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => q(s.Text)).ToArray()));
			}
		}
	}
}
