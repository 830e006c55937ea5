using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Security;
using UI.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>A recovery point that is mounted: where its files are shown, and the image file it came from.</summary>
	public class MountedDrive
	{
		public string sDrive;
		public string sFileName;
		public VProObj.Image Image;
		internal RPAM.IMount MountPoint;
	}

	/// <summary>
	/// Mounts recovery points so that their files can be explored and copied. The image is opened
	/// through the recovery-point mount library; on this machine a mount is a folder, not a drive letter.
	/// </summary>
	public static class Mount
	{
		private static readonly ArrayList s_alMounted = new ArrayList();

		/// <summary>
		/// Mounts the image at the location and returns where its files are, or null when it is not mounted:
		/// bWasAlreadyMounted tells whether it already was; bShareDisconnected whether its network share cannot be reached.
		/// A password is asked for while the one given does not open the image.
		/// </summary>
		public static string MountImage(IProtectorAuto protector, IWin32Window owner, IImageLocation location,
			ref SecureString password, ref bool bWasAlreadyMounted, ref bool bShareDisconnected, string driveLetter)
		{
			string file = location.DisplayFilename ?? "";
			int i = file.IndexOf("file:///");
			if (i != -1)
				file = file.Substring(i + 8);
			lock (s_alMounted)
				foreach (MountedDrive mounted in s_alMounted)
					if (string.Equals(mounted.sFileName, file, StringComparison.OrdinalIgnoreCase))
					{
						bWasAlreadyMounted = true;
						return null;
					}
			bWasAlreadyMounted = false;
			bShareDisconnected = file.StartsWith(@"\\") && !Directory.Exists(Path.GetDirectoryName(file));
			if (bShareDisconnected)
				return null;

			bool bBadPassword = false;
			while (true)
			{
				try
				{
					RPAM.IMount mount = new RPAM.MountContainerClass().Mount(file, password == null ? null : password.ToPlainString());
					lock (s_alMounted)
						s_alMounted.Add(new MountedDrive { sDrive = mount.Mountpoint, sFileName = file, MountPoint = mount });
					return mount.Mountpoint;
				}
				catch (COMException e)
				{
					if (e.ErrorCode != RPAM.MountContainerClass.E_INVALID_PASSWORD)
					{
						AlertDialog.Show(owner, Resources.StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", file) + "\n\n" + e.Message,
							UIMainUtils.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return null;
					}
					using (DlgFileFolderPasswordPrompt dlg = new DlgFileFolderPasswordPrompt("OpenFile", file, bBadPassword))
					{
						if (dlg.ShowDialog(owner) != DialogResult.OK)
							return null;
						password = new SecureString();
						foreach (char c in dlg.Password)
							password.AppendChar(c);
					}
					bBadPassword = true;
				}
			}
		}

		/// <summary>Unmounts the image mounted at the drive (or folder).</summary>
		public static void UnMountImage(VProObj.Image image, string sDrive)
		{
			lock (s_alMounted)
				foreach (MountedDrive mounted in s_alMounted.ToArray())
					if (mounted.sDrive == sDrive)
					{
						s_alMounted.Remove(mounted);
						mounted.MountPoint.Dismount();
					}
		}

		public static void UnMountAllImages()
		{
			lock (s_alMounted)
				foreach (MountedDrive mounted in s_alMounted.ToArray())
					UnMountImage(mounted.Image, mounted.sDrive);
		}

		public static int GetNumberOfMountPoints()
		{
			lock (s_alMounted)
				return s_alMounted.Count;
		}

		public static ArrayList GetMountedDrives()
		{
			lock (s_alMounted)
				return new ArrayList(s_alMounted);
		}

		/// <summary>The drive's label and letter, as the shell shows them ("Backup (E:)"); the drive itself when it has no label.</summary>
		public static string GetDriveDescription(string sDrive)
		{
			try
			{
				DriveInfo drive = new DriveInfo(sDrive);
				string label = drive.IsReady ? drive.VolumeLabel : "";
				return string.IsNullOrEmpty(label) ? sDrive : string.Format("{0} ({1})", label, sDrive.TrimEnd('\\', '/'));
			}
			catch (ArgumentException)
			{
				return sDrive;
			}
		}
	}
}
