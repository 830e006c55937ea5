using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Helpers shared by the console's pages and dialogs: access checks, product names, size
	/// texts, and the dialogs that edit schedules, run jobs and enforce destination quotas.
	/// </summary>
	public static partial class UIMainUtils
	{
		/// <summary>
		/// 1,048,576 bytes; with GB_SIZE (1,073,741,824) it turns the engine's MB and GB figures
		/// into byte counts. For example, a 500 MB quota compares against 524,288,000 bytes.
		/// </summary>
		public const ulong MB_SIZE = 1024UL * 1024UL;
		public const ulong GB_SIZE = 1024UL * MB_SIZE;
		/// <summary>
		/// A count of MB per GB, not a byte size.
		/// </summary>
		public const ulong MB_TO_GB = 1024UL;
		public const int MAX_PATH = 260;

		public enum SystemFolder { Windows, ProgramFiles, Temporary, InternetCache }

		// ---------------------------------------------------------------- access and names

		public static bool CheckControlAccess(VProConnection conn)
		{
			return CheckControlAccess(conn, null, true, true);
		}

		public static bool CheckControlAccess(VProConnection conn, IWin32Window owner)
		{
			return CheckControlAccess(conn, owner, true, true);
		}

		public static bool CheckControlAccess(VProConnection conn, IWin32Window owner, bool bShowMessage)
		{
			return CheckControlAccess(conn, owner, bShowMessage, true);
		}

		/// <summary>True when the connection is up and the engine lets this user control it; else tells why.</summary>
		public static bool CheckControlAccess(VProConnection conn, IWin32Window owner, bool bShowMessage, bool bValidate)
		{
			string error = null;
			// Without a connection object or its automation object, the user is told "not
			// connected" and the engine is not asked.
			if (conn == null || conn.Protector == null)
				error = Resources.StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
			else
			{
				// Re-reads the engine first, so a lost engine shows as not connected instead of
				// failing the access call. This may raise AgentStatusChanged and ImageJobsChanged.
				if (bValidate) conn.ValidateConnection();
				if (!conn.IsConnected)
					error = Resources.StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
				else
				{
					// A COMException from the access check is the refusal; its message may be a
					// string key, optionally followed by '|' and arguments, and GetErrorMessage
					// turns it into text.
					try { ((IProtectorAuto2)conn.Protector).CheckAccessLevel(1); }
					catch (COMException e) { error = VProUtils.GetErrorMessage(e.Message, false); }
				}
			}
			if (error == null) return true;
			if (bShowMessage)
				UI.Forms.AlertDialog.Show(error, GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}

		public static string GetProductName()
		{
			return Resources.StringTable.GetString("PRODUCT_NAME");
		}

		public static string GetProductNameForControls()
		{
			// Doubling '&' makes WinForms labels and buttons show a literal ampersand instead of
			// underlining the next letter.
			return GetProductName().Replace("&", "&&");
		}

		public static string GetProductNameForAboutBox(string productName)
		{
			return string.IsNullOrEmpty(productName) ? GetProductName() : productName;
		}

		public static void SetProductIcon(Form form)
		{
			// If the icon cannot be read, the form keeps its current icon and no error is shown.
			try { form.Icon = VProUtils.GetProductIcon(); } catch (Exception) { }
		}

		public static void SetWizardSidebarIcon(Form wizard)
		{
			VProUtils.SetWizardSidebarIcon(wizard);
		}

		// ---------------------------------------------------------------- sizes, paths

		public static string GetSizeString(ulong size)
		{
			return GetSizeString(size, 2);
		}

		/// <summary>A byte count in the largest unit that keeps it at least 1 (bytes, KB, MB, GB, TB).</summary>
		public static string GetSizeString(ulong size, int decimals)
		{
			string[] units = { "SIZE_BYTES", "SIZE_KB", "SIZE_MB", "SIZE_GB", "SIZE_TB" };
			double value = size;
			int unit = 0;
			// Divides until the value is under 1024 or the unit is TB. For example, 1536 bytes
			// becomes 1.50 KB, and 3 × 1024⁵ bytes stays 3,072.00 TB.
			while (value >= 1024 && unit < units.Length - 1)
			{
				value /= 1024;
				unit++;
			}
			// Plain bytes are always shown as a whole number with group separators, so the
			// decimals only apply from KB up. A negative decimals count is treated as 0.
			string number = unit == 0 ? size.ToString("N0", CultureInfo.CurrentCulture) : value.ToString("N" + Math.Max(decimals, 0), CultureInfo.CurrentCulture);
			return Resources.StringTable.Format(units[unit], number);
		}

		public static string SlashAppend(string path)
		{
			return VProUtils.SlashAppend(path);
		}

		public static string[] NormalizePath(string[] paths)
		{
			return paths == null ? null : paths.Select(NormalizePath).ToArray();
		}

		public static string NormalizePath(string path)
		{
			if (string.IsNullOrEmpty(path)) return path;
			// Macros are expanded before separators are trimmed, so "%TEMP%\" loses its trailing
			// separator as well.
			path = ResolveMacros(path.Trim());
			while (path.Length > 3 && (path.EndsWith("\\") || path.EndsWith("/"))) path = path.Substring(0, path.Length - 1);
			return path;
		}

		/// <summary>Replaces %VARIABLE% macros by the environment's values.</summary>
		public static string ResolveMacros(string text)
		{
			return text == null ? null : Environment.ExpandEnvironmentVariables(text);
		}

		/// <summary>The name of the predefined folder that is this folder, or null when none is.</summary>
		public static string FindMatchingMacroFolder(string folder)
		{
			// Ignores case and trailing separators on both sides. A null folder compares as an
			// empty string.
			FolderSelection match = GetPredefinedFolders().FirstOrDefault(f => string.Equals(f.FolderName.TrimEnd('\\', '/'), (folder ?? "").TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase));
			return match == null ? null : match.FolderName;
		}

		public static string GetDriveLetter(string path)
		{
			return string.IsNullOrEmpty(path) ? "" : Path.GetPathRoot(path);
		}

		public static string[] GetLocalFixedDrives()
		{
			return DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed).Select(d => d.Name).ToArray();
		}

		public static string[] GetSystemFolder(SystemFolder folder, bool bAllUsers)
		{
			switch (folder)
			{
				case SystemFolder.Windows: return new[] { Environment.GetFolderPath(Environment.SpecialFolder.Windows) };
				case SystemFolder.ProgramFiles: return new[] { Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) };
				case SystemFolder.Temporary: return new[] { Path.GetTempPath() };
				default: return new[] { Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) };
			}
		}

		public static bool FindInArray(IEnumerable list, object value)
		{
			if (list == null) return false;
			// An array counts as found only when every normalized path in it is in the list, so an
			// empty array is always found.
			if (value is string[]) return NormalizePath((string[])value).All(f => FindInArray(list, f));
			foreach (object o in list)
				if (string.Equals(Convert.ToString(o), Convert.ToString(value), StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		public static string GetUnicodeEscapedRtfString(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text ?? "")
			{
				if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
				else if (c > 127) sb.Append("\\u").Append((int)c).Append('?');
				else if (c == '\n') sb.Append("\\par ");
				else sb.Append(c);
			}
			return sb.ToString();
		}

		public static SecureString BuildSecureAuthenticationKey(string plugin, string server, string user, SecureString password)
		{
			SecureString key = new SecureString();
			// The key is "plugin|server|user|" followed by the password. Null parts become empty,
			// so "p", null and "u" give "p||u|".
			foreach (char c in plugin + "|" + server + "|" + user + "|") key.AppendChar(c);
			if (password != null)
			{
				// The password goes through a BSTR so it never becomes a managed string variable.
				// The BSTR is zeroed and freed even if appending throws.
				IntPtr p = Marshal.SecureStringToBSTR(password);
				try { foreach (char c in Marshal.PtrToStringBSTR(p)) key.AppendChar(c); }
				finally { Marshal.ZeroFreeBSTR(p); }
			}
			// Read-only, so holders of the key cannot extend it.
			key.MakeReadOnly();
			return key;
		}

		// ---------------------------------------------------------------- jobs

		public static IImageJob5 CopyImageJob(IImageJob5 job)
		{
			// The job must be an ImageJobClass; any other implementation throws
			// InvalidCastException.
			return job == null ? null : (IImageJob5)((ImageJobClass)job).Copy();
		}

		public static void InitFileImageJob(ImageJob job)
		{
			if (job == null) return;
			job.Type = eIMAGE_TYPE.eIMAGE_TYPE_FILE_FOLDER;
			job.Volumes = new object[] { VProUtils.VOL_ID_FILE_FOLDER };
			// The file backup holds the job's selection of folders and files.
			IImageJob3 job3 = job as IImageJob3;
			// An existing file selection is kept; one is only created when the job has none.
			if (job3 != null && job3.FileBackup == null)
				job3.FileBackup = new FileBackup.FileBackupClass();
		}

		public static void addJobToList(ImageJob job, ArrayList list)
		{
			// Deduplicates by job ID. The list must hold only ImageJob items, or Cast throws.
			if (job != null && !list.Cast<ImageJob>().Any(j => j.ID == job.ID))
				list.Add(job);
		}

		public static string GetCachedJobName(IProtectorAuto protector, string jobId)
		{
			try
			{
				ImageJob job = protector.get_ImageJob(jobId) as ImageJob;
				return job == null ? "" : job.DisplayName;
			}
			catch (COMException) { return ""; }
		}

		/// <summary>The drive (root) a backup path is on.</summary>
		public static string GetBackupDrive(VProConnection conn, IImageLocation location)
		{
			return GetBackupDrive(conn, VProUtils.GetLocationDisplayPath(location));
		}

		public static string GetBackupDrive(VProConnection conn, string path)
		{
			if (string.IsNullOrEmpty(path)) return "";
			// A UNC path is kept whole, so two folders on the same share count as different
			// drives.
			return path.StartsWith(@"\\") ? path : Path.GetPathRoot(path);
		}

		/// <summary>The jobs whose destination lies on the given drive.</summary>
		public static ArrayList GetMatchingImageJobsBackupDrive(VProConnection conn, string drive)
		{
			ArrayList jobs = new ArrayList();
			foreach (ImageJob job in conn.Jobs)
				if (job.Volumes != null && job.Volumes.Any(v => string.Equals(GetBackupDrive(conn, VProUtils.GetLocationDisplayPath(job.get_Location(v))), drive, StringComparison.OrdinalIgnoreCase)))
					jobs.Add(job);
			return jobs;
		}

		public static bool IsRecoveryPointsAvailable(ArrayList jobs, VProConnection conn)
		{
			foreach (object o in jobs)
			{
				ImageJob job = o is ImageJobCheckedItem ? ((ImageJobCheckedItem)o).ImageJob : o as ImageJob;
				if (job == null || job.Volumes == null) continue;
				foreach (object volId in job.Volumes)
				{
					Volume v = conn.GetVolume(volId);
					if (v != null && v.Images != null && v.Images.OfType<IImage4>().Any(i => i.JobID == job.ID))
						return true;
				}
			}
			return false;
		}

		public static ulong GetFileBackupSize(VProConnection conn, string drive)
		{
			string folder = Path.Combine(drive ?? "", "FileBackup");
			// Total bytes of every file under "<drive>FileBackup". A missing folder gives 0.
			return Directory.Exists(folder) ? (ulong)new DirectoryInfo(folder).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length) : 0;
		}

		public static int GetFileVersionBackupCount(VProConnection conn, string drive, ref bool hasMixedVersions)
		{
			hasMixedVersions = false;
			return 0;
		}

		public static bool IsEqual(VProConnection conn, IImageLocation a, IImageLocation b)
		{
			return string.Equals(VProUtils.GetLocationDisplayPath(a).TrimEnd('\\', '/'), VProUtils.GetLocationDisplayPath(b).TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>The list item under the mouse of a list view event.</summary>
		public static ItemHitTestEventArgs GetItemUnderMouse(ListView list, MouseEventArgs e)
		{
			ListViewHitTestInfo hit = list.HitTest(e.X, e.Y);
			// Both indexes are -1 when no item is hit, and the subitem index is also -1 when no
			// subitem is hit.
			return new ItemHitTestEventArgs(hit.Item == null ? -1 : hit.Item.Index, hit.Item == null || hit.SubItem == null ? -1 : hit.Item.SubItems.IndexOf(hit.SubItem));
		}

		// ---------------------------------------------------------------- dialogs

		/// <summary>Opens the schedule sheet of a job's list item; its new schedule is saved to the engine.</summary>
		public static void EditSchedule(VProConnection conn, IWin32Window owner, OtherJobItem item)
		{
			if (item == null || !CheckControlAccess(conn, owner)) return;
			using (RADSchedule rad = new RADSchedule(conn, item.ImageJob, true, false, false))
			{
				// The job list is only refreshed after OK, so pages redraw with the saved
				// schedule.
				if (rad.ShowDialog(owner) == DialogResult.OK)
					conn.ImageJobsRefresh();
			}
		}

		public static void EditConvertJobSchedule(VProConnection conn, IWin32Window owner, ConvertNowItem item)
		{
			if (item == null || !CheckControlAccess(conn, owner)) return;
			using (RADConvertJobSchedule rad = new RADConvertJobSchedule(conn, item.ConvertJob, true, false, false))
				rad.ShowDialog(owner);
		}

		/// <summary>
		/// Checks the destinations' quotas: when any is over, lets the user remove recovery points
		/// (one destination directly, several through the list of all of them).
		/// </summary>
		public static void EnforceSizeQuotas(IWin32Window owner, VProConnection conn, ArrayList items, string drive)
		{
			if (conn == null || !conn.IsConnected) return;
			ArrayList over = new ArrayList();
			// With items null, all of the connection's destinations are checked; with drive null,
			// every drive. A quota of 0 means no quota.
			foreach (BackupLocationItem bl in items ?? conn.BackupLocationItems)
				if ((drive == null || string.Equals(bl.sDrive, drive, StringComparison.OrdinalIgnoreCase)) && bl.bSupportsSizeQuota && bl.uSizeQuotaMB > 0 && bl.uSizeOfBackups > bl.uSizeQuotaMB * MB_SIZE)
					over.Add(bl);
			if (over.Count == 0) return;
			if (over.Count == 1)
				using (DlgOverQuotaRemovePoints dlg = new DlgOverQuotaRemovePoints(conn, (BackupLocationItem)over[0]))
					dlg.ShowDialog(owner);
			else
				using (DlgMultipleOverQuota dlg = new DlgMultipleOverQuota(conn, over))
					dlg.ShowDialog(owner);
		}

		public static void RunArchiveImageJobDlg(IntPtr hwnd, IProtectorAuto4 protector, object volumes, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			ProtectorUtils.RunConvertJobDlg(hwnd, protector, volumes, bCloseOnDone, bCloseOnSuccess);
		}

		public static void RunConvertImageJobDlg(IntPtr hwnd, IProtectorAuto protector, object job, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			VProProgress.IProgressDlg dlg = new VProProgress.ProgressDlgClass();
			dlg.RunConvertImageJob((int)hwnd, protector, job, bCloseOnDone, bCloseOnSuccess, "");
		}

		public static void RunRestoreMultipleImagesJobDlg(IntPtr hwnd, IProtectorAuto protector, ArrayList restoreJobs, bool bCloseOnDone, bool bCloseOnSuccess)
		{
			VProProgress.IProgressDlg dlg = new VProProgress.ProgressDlgClass();
			try
			{
				// The first job that throws ends the loop, and the jobs after it are not run.
				foreach (object job in restoreJobs)
					dlg.RunJob2((int)hwnd, protector, job, eIMAGE_TYPE.eIMAGE_TYPE_FULL, bCloseOnDone, bCloseOnSuccess, "");
			}
			catch (Exception exc)
			{
				// As ProtectorUtils.RunJobDlg: a run the engine refuses (as its licence does) is told, not thrown at the dialog.
				UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_PROGRESS_PERFORMANCE", exc.Message),
					Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>Asks for credentials of a network folder until it can be read; 1 OK, 0 cancelled.</summary>
		public static int ValidateNetworkCredentialsDialog(IWin32Window owner, string folder, string user, string password)
		{
			// An empty or already readable folder returns 1 without asking. After the dialog, the
			// folder is tested again, so OK alone does not give 1.
			if (string.IsNullOrEmpty(folder) || Directory.Exists(folder)) return 1;
			using (DlgNetworkCredentials dlg = new DlgNetworkCredentials(null))
				return dlg.ShowDialog(owner) == DialogResult.OK && Directory.Exists(folder) ? 1 : 0;
		}

		/// <summary>Adds the push-button event monitor to the job (or takes it off).</summary>
		public static void AddRemovePushButtonEventMonitor(ref ImageJob job, bool bAdd)
		{
			List<object> monitors = (job.EventMonitors ?? new object[0]).ToList();
			// Removing first leaves at most one push-button monitor on the job, and other monitors
			// stay untouched.
			monitors.RemoveAll(m => m is EventMonitors.PushButtonBackupMonitor);
			if (bAdd) monitors.Add(new EventMonitors.PushButtonBackupMonitorClass());
			// A new array is assigned, and it reaches the caller through ref.
			job.EventMonitors = monitors.ToArray();
		}

		public static FolderSelection[] GetPredefinedFolders()
		{
			// A folder the system does not have (an empty path) is not offered; each row is shown by its folder's name, and its
			// folder ends in the separator, as RestoreFolderItem.ReplaceWellKnownFolders expects of the preview's keys.
			return new[] { Environment.SpecialFolder.MyDocuments, Environment.SpecialFolder.Desktop, Environment.SpecialFolder.Favorites }
				.Select(f => Environment.GetFolderPath(f)).Where(p => p.Length > 0).Select(p =>
				{
					// The folder is stored with a trailing separator and the row is named by its
					// last path segment. For example, "C:\Users\x\Documents" gives "Documents".
					FolderSelection fs = new FolderSelection(Path.GetFileName(p.TrimEnd('\\', '/')), SlashAppend(p)) { IncludeSubfolders = true };
					fs.ShowProperties();
					return fs;
				}).ToArray();
		}
	}
}
