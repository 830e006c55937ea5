using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Opening recovery point images (finding them, asking for their password), validating job
	/// destinations, filling a file backup job and consolidating incrementals.
	/// </summary>
	public static partial class UIMainUtils
	{
		const uint ERROR_FILE_NOT_FOUND = 0x80070002;
		const uint ERROR_CANCELLED = 0x800704C7;

		public static Image GetImageForFile(IWin32Window owner, IProtectorAuto4 protector4, string ID, ref string encryptedPwd,
			ref SecureString password, ref IImageLocation imageLocation, string titleText, ref bool bCancel, bool bPrompt)
		{
			uint error;
			return GetImageForFile(owner, protector4, ID, ref encryptedPwd, ref password, ref imageLocation, titleText, ref bCancel, bPrompt, out error);
		}

		/// <summary>
		/// Opens the recovery point through the engine: the image file at imageLocation (a system
		/// index .sv2i stands for the image of its first volume) or, when that names no file, the
		/// image the engine knows under ID (its id or file name), from where the engine put it or
		/// from the folder of imageLocation; the engine knows a file it had not read under ID. An
		/// encrypted image needs its password: the one given, or (bPrompt) one the user types;
		/// encryptedPwd comes back in the engine's form. Returns null with error set (and, when
		/// bPrompt, the user told) when it cannot be opened.
		/// </summary>
		public static Image GetImageForFile(IWin32Window owner, IProtectorAuto4 protector4, string ID, ref string encryptedPwd,
			ref SecureString password, ref IImageLocation imageLocation, string titleText, ref bool bCancel, bool bPrompt, out uint error)
		{
			error = 0;
			IImageLocation location = imageLocation;
			string file = location == null ? null : location.DisplayFilename;
			bool index = file != null && file.EndsWith(".sv2i", StringComparison.OrdinalIgnoreCase) && File.Exists(file);
			if (index)
			{
				IP2vSystemInfo system = (IP2vSystemInfo)protector4.LoadSV2i(location);
				location = ((IP2vVolumeInfo)((IP2vDiskInfo)system.Disks[0]).Volumes[0]).SourceLocation;
				file = location.DisplayFilename;
			}
			else if (file == null || !File.Exists(file))
			{
				Image known = FindImage(protector4, ID);
				file = known == null ? null : known.Filename;
				if (file != null && !File.Exists(file) && imageLocation != null && !string.IsNullOrEmpty(imageLocation.Path))
					file = Path.Combine(imageLocation.Path, Path.GetFileName(file));
				if (file != null)
				{
					location = (known.Location ?? new FolderLocationClass()).Copy();
					location.Parse(file);
				}
			}
			if (file == null || !File.Exists(file))
			{
				error = ERROR_FILE_NOT_FOUND;
				if (bPrompt)
					UI.Forms.AlertDialog.Show(Resources.StringTable.GetString("ERR_IMAGE_LOCATION_NOT_FOUND") + "\n" + (file ?? ID),
						titleText, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return null;
			}
			string typed = password == null ? "" : Security.StringOperations.ToPlainString(password);
			Image image;
			for (bool bad = false; ; bad = true)
			{
				try
				{
					image = (Image)protector4.LoadV2i(location, ID, typed.Length > 0 ? typed : encryptedPwd);
					break;
				}
				catch (COMException e)
				{
					error = (uint)e.ErrorCode;
					if (e.ErrorCode != ProtectorAutoClass.InvalidPassword || !bPrompt)
					{
						if (bPrompt)
							UI.Forms.AlertDialog.Show(e.Message, titleText, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return null;
					}
				}
				using (DlgImgPassword dlg = new DlgImgPassword())
				{
					dlg.ImageName = Path.GetFileName(file);
					dlg.InvalidPassword = bad;
					if (dlg.ShowDialog(owner) != DialogResult.OK)
					{
						bCancel = true;
						error = ERROR_CANCELLED;
						return null;
					}
					password = dlg.Password.Copy(); // the dialog disposes its own when it is disposed
					typed = Security.StringOperations.ToPlainString(password);
				}
			}
			error = 0;
			if (!string.IsNullOrEmpty(image.EncryptedPassword))
				encryptedPwd = image.EncryptedPassword;
			if (imageLocation == null || index)
				imageLocation = image.Location;
			return image;
		}

		static Image FindImage(IProtectorAuto protector, string ID)
		{
			if (protector == null || string.IsNullOrEmpty(ID)) return null;
			return ((object[])protector.Volumes ?? new object[0]).OfType<Volume>()
				.SelectMany(v => (v.Images ?? new object[0]).OfType<Image>())
				.FirstOrDefault(i => string.Equals(i.ID, ID, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(i.Filename, ID, StringComparison.OrdinalIgnoreCase)
					|| string.Equals(i.DisplayFilename, ID, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>True when the image can be opened (see GetImageForFile); the password and location are handed back.</summary>
		public static bool ValidateImageLocationFile(IWin32Window owner, IProtectorAuto protector, string ID, ref string encryptedPwd,
			ref SecureString password, ref IImageLocation imageLocation, string titleText)
		{
			bool bCancel = false;
			return GetImageForFile(owner, protector as IProtectorAuto4, ID, ref encryptedPwd, ref password, ref imageLocation, titleText, ref bCancel, true) != null;
		}

		public static bool ValidateBackupDestination(VProConnection conn, IWin32Window owner, ImageJob job)
		{
			bool bReconnected;
			return ValidateBackupDestination(conn, owner, job, out bReconnected, null, true, true);
		}

		/// <summary>
		/// Lets the engine check the destination of each volume of the job (space for the volume's
		/// used data when bCheckSpace), asking the user as ProtectorUtils.ValidateLocation does.
		/// bReconnected tells that a missing folder was created on the way.
		/// </summary>
		public static bool ValidateBackupDestination(VProConnection conn, IWin32Window owner, ImageJob job, out bool bReconnected,
			string sDefaultFolder, bool bCheckSpace, bool bCreateFolder)
		{
			bReconnected = false;
			foreach (object volumeId in (object[])job.Volumes ?? new object[0])
			{
				FolderLocation loc = job.get_Location(volumeId) as FolderLocation;
				if (loc == null) continue;
				LocationConstraints constraints = new LocationConstraintsClass();
				constraints.Filename = loc.NextFilename;
				constraints.Context = eLOCATION_CONTEXT.eLOCATION_CONTEXT_BACKUP_DESTINATION;
				Volume vol = conn.GetVolume(volumeId);
				if (bCheckSpace && vol != null)
					constraints.RequiredSizeMB = (int)((vol.Size - vol.FreeSpace) / MB_SIZE);
				bool bCreate = bCreateFolder;
				if (!ProtectorUtils.ValidateLocation(conn, owner as Form ?? Form.ActiveForm, loc, constraints, ref bCreate, sDefaultFolder))
					return false;
				bReconnected |= bCreate && Directory.Exists(loc.Path);
			}
			return true;
		}

		/// <summary>
		/// Writes the checked rows into the file backup's selectors: a folder row with its file
		/// types, a file row as its own selector, the checked file types as one "*" selector that
		/// looks through every folder.
		/// </summary>
		public static void PopulateFileBackupItems(ArrayList items, FileBackup.FileBackup fileBackup)
		{
			fileBackup.ClearSelectors();
			FileBackup.Selector everywhere = null;
			foreach (object item in items)
			{
				FileBackup.Selector sel = new FileBackup.SelectorClass();
				if (item is FolderSelection)
				{
					FolderSelection fs = (FolderSelection)item;
					sel.Folder = fs.FolderName;
					sel.IncludeSubFolders = fs.IncludeSubfolders;
					foreach (DisplayExtensionGroup deg in fs.ExtensionGroups ?? new DisplayExtensionGroup[0])
						sel.AddExtension(deg.Id);
				}
				else if (item is FileSelection)
					sel.Folder = ((FileSelection)item).FullName;
				else if (item is DisplayExtensionGroup)
				{
					if (everywhere == null)
					{
						everywhere = sel;
						sel.Folder = "*";
						sel.IncludeSubFolders = true;
					}
					everywhere.AddExtension(((DisplayExtensionGroup)item).Id);
					if (everywhere != sel) continue;
				}
				else continue;
				fileBackup.AddSelector(sel);
			}
		}

		public static bool PopulateFileBackupVolumes(VProConnection conn, IWin32Window owner, ImageJob job, string destination,
			string user, string encryptedPwd, SecureString password, bool bCheckCredentials)
		{
			return PopulateFileBackupVolumes(conn, owner, job, destination, user, encryptedPwd, password, bCheckCredentials, false);
		}

		/// <summary>
		/// Sets the job's volumes to those that hold its selected folders ("*": every local fixed
		/// drive), each backed up to destination; a network destination carries the credentials
		/// and, with bCheckCredentials, must be readable with them. bValidate also lets the engine
		/// check the destinations. False when the user gave up.
		/// </summary>
		public static bool PopulateFileBackupVolumes(VProConnection conn, IWin32Window owner, ImageJob job, string destination,
			string user, string encryptedPwd, SecureString password, bool bCheckCredentials, bool bValidate)
		{
			bool network = destination != null && destination.StartsWith(@"\\");
			if (network && bCheckCredentials && !Directory.Exists(destination)
				&& ValidateNetworkCredentialsDialog(owner, destination, user, Security.StringOperations.ToPlainString(password)) == 0)
				return false;

			Volume[] volumes = ((object[])conn.Volumes ?? new object[0]).OfType<Volume>().ToArray();
			ArrayList ids = new ArrayList();
			FileBackup.FileBackup fb = (job as IImageJob3).FileBackup as FileBackup.FileBackup;
			foreach (FileBackup.Selector sel in (object[])fb.GetSelectors() ?? new object[0])
			{
				string folder = sel.Folder == "*" ? null : ResolveMacros(sel.Folder);
				foreach (Volume v in volumes)
				{
					bool holds = folder == null ? GetLocalFixedDrives().Contains(v.MountPoint, StringComparer.OrdinalIgnoreCase)
						: v == volumes.Where(x => !string.IsNullOrEmpty(x.MountPoint) && folder.StartsWith(x.MountPoint, StringComparison.OrdinalIgnoreCase))
							.OrderByDescending(x => x.MountPoint.Length).FirstOrDefault();
					if (holds && !ids.Contains(VProUtils.GetVolumeID(v)))
						ids.Add(VProUtils.GetVolumeID(v));
				}
			}
			job.Volumes = ids.ToArray();
			foreach (object id in ids)
			{
				FolderLocation loc = network ? new NetworkLocationClass() : new FolderLocationClass();
				loc.Path = destination;
				Volume v = conn.GetVolume(id);
				loc.FileSpec = v == null ? Convert.ToString(id) : v.GeneratedFilename;
				if (network)
				{
					INetworkLocation nl = (INetworkLocation)loc;
					nl.NetworkUser = user;
					nl.EncryptedPassword = encryptedPwd;
					nl.NetworkPassword = Security.StringOperations.ToPlainString(password);
				}
				job.set_Location(id, loc);
			}
			bool bReconnected;
			return !bValidate || ValidateBackupDestination(conn, owner, job, out bReconnected, null, false, true);
		}

		/// <summary>
		/// Merges the incrementals of the volume from the oldest to the newest point of images into
		/// the newest one: the points before it in that range are removed from the engine. An
		/// encrypted set asks once for its password (kept in password for the next sets);
		/// isCancelled tells that the user declined.
		/// </summary>
		public static void ConsolidateIncrementals(IProtectorAuto protector, Form owner, ArrayList images, Volume volume,
			SecureString password, ref bool isCancelled)
		{
			Image[] range = images.OfType<Image>().OrderBy(i => i.Timestamp).ToArray();
			if (range.Length < 2) return;
			Image newest = range[range.Length - 1];
			string encrypted = string.Empty;
			SecureString typed = password;
			IImageLocation location = newest.Location;
			bool bCancel = false;
			if (GetImageForFile(owner, protector as IProtectorAuto4, newest.ID, ref encrypted, ref typed, ref location, owner == null ? null : owner.Text, ref bCancel, true) == null)
			{
				isCancelled = bCancel;
				return;
			}
			if (typed != password && typed != null && password.Length == 0)
			{
				string plain = Security.StringOperations.ToPlainString(typed);
				foreach (char c in plain) password.AppendChar(c);
			}
			IProtectorAuto11 protector11 = (IProtectorAuto11)protector;
			foreach (Image img in (volume.Images ?? new object[0]).OfType<Image>()
				.Where(i => i.Timestamp >= range[0].Timestamp && i.Timestamp < newest.Timestamp).ToArray())
				protector11.RemoveImageEx(volume.ID, img.ID, true);
		}
	}
}
