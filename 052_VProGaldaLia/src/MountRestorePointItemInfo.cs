using System;
using System.Collections;
using System.Security;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>One mounted drive of a recovery point: where its files are, and the drive letter it was backed up from.</summary>
	public class MountInfo
	{
		public string MountPoint;
		public string OrigDriveLetter;
	}

	/// <summary>
	/// The recovery point the file search looks in: its texts for the labels, and the mounts of its
	/// drives. Choosing another recovery point (or none) unmounts the drives of the one before.
	/// </summary>
	public class MountRestorePointItemInfo
	{
		private readonly Form m_ParentForm;
		private readonly VProConnection m_Connection;
		private RestorePointItem m_RestorePointItem;
		private readonly ArrayList m_alMountInfo = new ArrayList();
		private SecureString m_Password = new SecureString();

		public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate;

		public MountRestorePointItemInfo(Form parentForm, VProConnection conn)
		{
			m_ParentForm = parentForm;
			m_Connection = conn;
		}

		public RestorePointItem RestorePointItem
		{
			get { return m_RestorePointItem; }
			set
			{
				if (value == m_RestorePointItem)
					return;
				UnMount();
				m_RestorePointItem = value;
			}
		}

		/// <summary>The mounts of the recovery point's drives (MountInfo), once MountRestorePointItem has run.</summary>
		public ArrayList MountInfo { get { return m_alMountInfo; } }

		public string RPInfoText
		{
			get { return m_RestorePointItem == null ? Resources.StringTable.GetString("MSG_NONE_SELECTED") : m_RestorePointItem.DateTime; }
		}

		public string RPFilenameText
		{
			get { return m_RestorePointItem == null ? Resources.StringTable.GetString("MSG_NONE_SELECTED") : m_RestorePointItem.Filename; }
		}

		/// <summary>Mounts every drive of the recovery point not mounted yet; true when at least one is mounted.</summary>
		public bool MountRestorePointItem()
		{
			if (m_RestorePointItem == null)
				return false;
			if (m_alMountInfo.Count > 0)
				return true;
			foreach (ImageRestorePoint irp in m_RestorePointItem.alImageRestorePoints)
			{
				if (StatusBarTextDelegate != null)
					StatusBarTextDelegate(Resources.StringTable.Format("MSG_FILE_PARAM", irp.Location.DisplayFilename));
				bool bWasAlreadyMounted = false, bShareDisconnected = false;
				string mountPoint = Mount.MountImage(m_Connection.Protector, m_ParentForm, irp.Location, ref m_Password, ref bWasAlreadyMounted, ref bShareDisconnected, null);
				if (bWasAlreadyMounted)
					foreach (MountedDrive drive in Mount.GetMountedDrives())
						if (string.Equals(drive.sFileName, irp.Location.DisplayFilename, StringComparison.OrdinalIgnoreCase))
							mountPoint = drive.sDrive;
				if (!string.IsNullOrEmpty(mountPoint))
					m_alMountInfo.Add(new MountInfo { MountPoint = mountPoint.TrimEnd('\\', '/'), OrigDriveLetter = irp.Image.OriginalDriveLetter });
			}
			if (StatusBarTextDelegate != null)
				StatusBarTextDelegate("");
			return m_alMountInfo.Count > 0;
		}

		private void UnMount()
		{
			foreach (MountInfo info in m_alMountInfo)
				foreach (MountedDrive drive in Mount.GetMountedDrives())
					if (drive.sDrive.TrimEnd('\\', '/') == info.MountPoint)
						Mount.UnMountImage(drive.Image, drive.sDrive);
			m_alMountInfo.Clear();
		}
	}
}
