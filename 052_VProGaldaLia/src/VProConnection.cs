using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// One connection to a computer's backup engine: its state, the lists read from it, and the
	/// events the pages and dialogs listen to when they change.
	/// </summary>
	public partial class VProConnection
	{
		public delegate void AgentStatusChangedDelegate(VProConnection vProConn);
		public delegate void JobCompletedChangedDelegate(VProConnection vProConn);
		public delegate void VolumesChangedDelegate(VProConnection vProConn);
		public delegate void ImageJobsChangedDelegate(VProConnection vProConn);
		public delegate void ConvertJobsChangedDelegate(VProConnection vProConn);
		public delegate void ComputerConnectionChangedDelegate(VProConnection vProConn);
		public delegate void RescanDisksCompleteDelegate(VProConnection vProConn);
		public delegate void StatusInfoChangedDelegate(VProConnection vProConn, string statusDescription, int statusProgress);
		public delegate bool GetCredentialsForRemoteManagementDelegate(VProConnection vProConn);

		public event AgentStatusChangedDelegate AgentStatusChanged;
		public event JobCompletedChangedDelegate JobCompletedChanged;
		public event VolumesChangedDelegate VolumesChanged;
		public event ImageJobsChangedDelegate ImageJobsChanged;
		public event ConvertJobsChangedDelegate ConvertJobsChanged;
		public event ComputerConnectionChangedDelegate ComputerConnectionChanged;
		public event RescanDisksCompleteDelegate RescanDisksComplete;
		public event StatusInfoChangedDelegate StatusInfoChanged;
		public event GetCredentialsForRemoteManagementDelegate GetCredentialsForRemoteManagement;

		private IProtectorAuto m_Protector;
		private readonly string m_ComputerName;
		private bool m_bConnected;
		private ArrayList m_BackupLocationItems;
		private IAlertPolicy m_ComputerPolicy;
		private string m_ProblemVolume = "";
		/// <summary>
		/// -1 (unknown) until a status read succeeds, and again after any failed connect or read.
		/// </summary>
		private int m_OverallStatus = -1;
		/// <summary>
		/// The job signature last seen by ValidateConnection. Null until the first check while
		/// connected, so that first check always refreshes the job list.
		/// </summary>
		private string m_JobsStamp;

		public string RemoteUserName;
		public System.Security.SecureString RemotePassword;
		public string RemoteDomain;
		public Form ParentForm;
		public int NumberOfRescanDisks;

		public VProConnection(IProtectorAuto protector, string computerName)
		{
			m_Protector = protector;
			// An empty name means this machine.
			m_ComputerName = string.IsNullOrEmpty(computerName) ? SystemInformation.ComputerName : computerName;
			if (protector != null)
			{
				// Connected only when the engine already reports a connected computer; status is
				// not read otherwise.
				try { m_bConnected = !string.IsNullOrEmpty(protector.ConnectedComputer); }
				catch (COMException) { m_bConnected = false; }
				if (m_bConnected) RefreshStatus();
			}
		}

		public IProtectorAuto Protector { get { return m_Protector; } }
		public string ComputerName { get { return m_ComputerName; } }
		public bool IsConnected { get { return m_bConnected; } }

		public bool IsLocalComputer
		{
			get
			{
				// Other loopback spellings, such as "::1", count as remote and go through the
				// credential path of ConnectComputer.
				return string.Equals(m_ComputerName, SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase)
					|| m_ComputerName == "." || string.Equals(m_ComputerName, "localhost", StringComparison.OrdinalIgnoreCase)
					|| m_ComputerName == "127.0.0.1";
			}
		}

		public string AgentName
		{
			get { AgentInfo about = About; return about == null ? "" : (about.ProductName ?? ""); }
		}

		public string AgentVersion
		{
			get { AgentInfo about = About; return about == null ? "" : (about.ProductVersion ?? ""); }
		}

		private AgentInfo About
		{
			get
			{
				try { return m_Protector == null ? null : m_Protector.About as AgentInfo; }
				catch (COMException) { return null; }
			}
		}

		/// <summary>The engine answers for this console's version when it is supported.</summary>
		public bool SupportedVersion
		{
			get
			{
				// An engine without IProtectorAuto4 always counts as unsupported.
				try { return m_Protector is IProtectorAuto4 && ((IProtectorAuto4)m_Protector).IsAgentSupported(); }
				catch (COMException) { return false; }
			}
		}

		public bool IsSupportedOS()
		{
			return Environment.OSVersion.Version.Major >= 5 || Environment.OSVersion.Platform == PlatformID.Unix;
		}

		public string Status
		{
			get
			{
				if (!m_bConnected) return Resources.StringTable.GetString("UIM_STATUS_NOT_CONNECTED");
				try
				{
					AgentStatus status = m_Protector.Status as AgentStatus;
					if (status != null && !string.IsNullOrEmpty(status.Description)) return status.Description;
				}
				catch (COMException) { }
				return Resources.StringTable.GetString("UIM_STATUS_CONNECTED");
			}
		}

		/// <summary>0 protected, 1 partially protected, 2 not protected, -1 unknown, 5 ignored.</summary>
		public int OverallComputerStatus { get { return m_OverallStatus; } }
		public IAlertPolicy ComputerPolicy { get { return m_ComputerPolicy; } }
		public string ProblemVolume { get { return m_ProblemVolume; } }

		/// <summary>Connects to the engine of the computer (creating the automation object when none was given).</summary>
		public void ConnectComputer()
		{
			OnStatus(Resources.StringTable.Format("UIM_STATUS_CONNECTING_TO", m_ComputerName), 0);
			try
			{
				// The automation object is created on first connect when none was passed in.
				if (m_Protector == null) m_Protector = new ProtectorAutoClass();
				if (IsLocalComputer || string.IsNullOrEmpty(RemoteUserName))
				{
					try { m_Protector.Connect(m_ComputerName); }
					catch (COMException)
					{
						// Only a remote connect asks for credentials, and only once. If no handler
						// is attached or the last handler returns false, the first error is
						// rethrown to the outer catch.
						if (IsLocalComputer || GetCredentialsForRemoteManagement == null || !GetCredentialsForRemoteManagement(this)) throw;
						((IProtectorAuto2)m_Protector).ConnectEx(m_ComputerName, RemoteUserName, RemotePassword, RemoteDomain);
					}
				}
				else
					((IProtectorAuto2)m_Protector).ConnectEx(m_ComputerName, RemoteUserName, RemotePassword, RemoteDomain);
				// Set only after the engine accepted the connection, so RefreshStatus reads it as
				// connected.
				m_bConnected = true;
				RefreshStatus();
			}
			catch (Exception e)
			{
				// Every failure ends here: disconnected, status unknown, and the error logged.
				// Nothing is thrown to the caller.
				m_bConnected = false;
				m_OverallStatus = -1;
				ProtectorUtils.OutputDebugInfo("VProConnection.ConnectComputer " + m_ComputerName + ": " + e.Message);
			}
			// Status text and ComputerConnectionChanged are raised on success and on failure
			// alike.
			OnStatus(Status, 100);
			if (ComputerConnectionChanged != null) ComputerConnectionChanged(this);
		}

		/// <summary>Checks that the engine still answers; a lost connection raises AgentStatusChanged.</summary>
		public void ValidateConnection()
		{
			ValidateConnection(null);
		}

		public void ValidateConnection(Exception e)
		{
			bool was = m_bConnected;
			// Only a COMException can mean the engine is gone; other exceptions leave the state as
			// it is.
			if (e != null && !(e is COMException))
				return;
			try
			{
				m_bConnected = m_Protector != null && !string.IsNullOrEmpty(m_Protector.ConnectedComputer);
				// Reading Volumes makes a real call to the engine; a COMException from it marks
				// the connection lost.
				if (m_bConnected) { object[] v = m_Protector.Volumes; }
			}
			catch (COMException)
			{
				m_bConnected = false;
			}
			if (was != m_bConnected)
			{
				// Losing the connection makes the status unknown before listeners hear of it.
				if (!m_bConnected) m_OverallStatus = -1;
				if (AgentStatusChanged != null) AgentStatusChanged(this);
			}
			// Dialogs and wizards save jobs straight to the engine; a changed job list is announced here.
			string jobs = m_bConnected ? string.Join(";", Jobs.Select(j => j.ID + j.Enabled)) : null;
			if (m_bConnected && jobs != m_JobsStamp)
			{
				m_JobsStamp = jobs;
				ImageJobsRefresh();
			}
		}

		public ImageJob[] Jobs
		{
			get
			{
				// Disconnected lists are empty arrays, never null.
				if (!m_bConnected) return new ImageJob[0];
				return ((IProtectorAuto2)m_Protector).ImageJobs.Cast<ImageJob>().ToArray();
			}
		}

		public Volume[] Volumes
		{
			get
			{
				if (!m_bConnected) return new Volume[0];
				return m_Protector.Volumes.Cast<Volume>().ToArray();
			}
		}

		public Volume GetVolume(object volumeId)
		{
			// Each call reads the engine's full volume list again.
			foreach (Volume v in Volumes)
				if (string.Equals(v.ID, Convert.ToString(volumeId), StringComparison.OrdinalIgnoreCase))
					return v;
			return null;
		}

		/// <summary>Every distinct destination that the jobs of this computer write to, the default one first.</summary>
		public List<IImageLocation> GetBackupDestinations()
		{
			List<IImageLocation> result = new List<IImageLocation>();
			List<string> seen = new List<string>();
			Action<IImageLocation> add = loc =>
			{
				if (loc == null) return;
				// Duplicates are found by display path with case ignored, and entries with an
				// empty path are skipped.
				string key = VProUtils.GetLocationDisplayPath(loc).ToLowerInvariant();
				if (key.Length == 0 || seen.Contains(key)) return;
				seen.Add(key);
				result.Add(loc);
			};
			if (!m_bConnected) return result;
			// The default destination is added first so it leads the list. Failing to read it only
			// drops it.
			try { add(m_Protector.DefaultImageLocation as IImageLocation); } catch (COMException) { }
			foreach (ImageJob job in Jobs)
				if (job.Volumes != null)
					foreach (object vol in job.Volumes)
						add(job.get_Location(vol));
			return result;
		}

		public List<IP2vSystemInfo> GetConversionJobs()
		{
			if (!m_bConnected) return new List<IP2vSystemInfo>();
			object jobs = ((ProtectorAutoClass)m_Protector).ConversionJobs;
			return ((object[])jobs).Cast<IP2vSystemInfo>().ToList();
		}

		/// <summary>The files of a folder destination that match the filter (OpenStorage servers are not reachable here).</summary>
		public List<IFileFolderInfo> GetFilesFromLocation(IImageLocation location, string filter, bool recurse)
		{
			List<IFileFolderInfo> files = new List<IFileFolderInfo>();
			string path = VProUtils.GetLocationDisplayPath(location);
			if (!Directory.Exists(path)) return files;
			foreach (string f in Directory.GetFiles(path, string.IsNullOrEmpty(filter) ? "*" : filter,
				recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
			{
				FileInfo fi = new FileInfo(f);
				// Only folders this machine can reach are listed; a missing folder gives an empty
				// list.
				files.Add(new FileInfoItem { Name = fi.FullName, DateModified = fi.LastWriteTime, PhysicalSize = (ulong)fi.Length });
			}
			return files;
		}

		/// <summary>OpenStorage servers cannot be reached from this console: the engine answers none.</summary>
		public List<IOstLsuInfo> GetOstLsus(string plugin, string server, string user, string encryptedPassword, System.Security.SecureString password)
		{
			throw new COMException(Resources.StringTable.Format("ERR_CONNECTING", server));
		}

		public ArrayList BackupLocationItems
		{
			get
			{
				// Built on first read. RescanDisks and ImageJobsRefresh clear it so the next read
				// rebuilds it from the engine.
				if (m_BackupLocationItems == null) BackupLocationItemsRefresh();
				return m_BackupLocationItems;
			}
		}

		public void BackupLocationItemsRefresh()
		{
			ArrayList items = new ArrayList();
			foreach (IImageLocation loc in GetBackupDestinations())
				items.Add(new BackupLocationItem(this, loc, VProUtils.GetExternalLocationVolume(this, loc), false));
			m_BackupLocationItems = items;
		}

		public void RescanDisks()
		{
			NumberOfRescanDisks++;
			m_BackupLocationItems = null;
			UpdateVolumesChange();
			if (RescanDisksComplete != null) RescanDisksComplete(this);
		}

		public void ImageJobsRefresh()
		{
			m_BackupLocationItems = null;
			RefreshStatus();
			if (ImageJobsChanged != null) ImageJobsChanged(this);
		}

		public void UpdateVolumesChange()
		{
			RefreshStatus();
			if (VolumesChanged != null) VolumesChanged(this);
		}

		/// <summary>Raised by the dialogs that run jobs, so that pages re-read history.</summary>
		public void JobCompleted()
		{
			RefreshStatus();
			if (JobCompletedChanged != null) JobCompletedChanged(this);
		}

		public void RemoveImageJobs(ArrayList jobIds)
		{
			foreach (object id in jobIds)
				m_Protector.RemoveImageJob(id);
			ImageJobsRefresh();
		}

		public void RemoveConvertJobs(ArrayList jobIds)
		{
			ProtectorAutoClass engine = m_Protector as ProtectorAutoClass;
			foreach (object id in jobIds)
				engine.RemoveConversionJob(id);
			if (ConvertJobsChanged != null) ConvertJobsChanged(this);
		}

		public void ComputerPolicyRefresh()
		{
			RefreshStatus();
		}

		/// <summary>Reads the computer's policy level: its worst violated policy gives the overall status.</summary>
		private void RefreshStatus()
		{
			IProtectorAuto4 p4 = m_Protector as IProtectorAuto4;
			// Status is unknown when the engine lacks IProtectorAuto4 or is not connected.
			if (p4 == null || !m_bConnected) { m_OverallStatus = -1; return; }
			try
			{
				object volumes, policies;
				eALERTPOLICY_LEVEL level = p4.get_ComputerPolicyLevel(true, out volumes, out policies);
				object[] vols = volumes as object[] ?? new object[0];
				object[] pols = policies as object[] ?? new object[0];
				// Reset before the scan, so a policy or volume from an earlier read never
				// survives.
				m_ComputerPolicy = null;
				m_ProblemVolume = "";
				// One policy list a volume: the first volume with the highest violated level is the problem.
				for (int i = 0; i < pols.Length; i++)
				{
					IAlertPolicy pol = VProUtils.WorstViolatedPolicy(pols[i] as IEnumerable);
					// Strict greater-than keeps the first volume when levels tie.
					if (pol != null && (m_ComputerPolicy == null || pol.Level > m_ComputerPolicy.Level))
					{
						m_ComputerPolicy = pol;
						// Volumes and policy lists are paired by index; a policy list with no
						// volume leaves the name empty.
						m_ProblemVolume = i < vols.Length ? Convert.ToString(vols[i]) : "";
					}
				}
				// After a successful read ComputerPolicy is never null; an empty policy stands for
				// none violated.
				if (m_ComputerPolicy == null) m_ComputerPolicy = new AlertPolicyClass();
				switch (level)
				{
					case eALERTPOLICY_LEVEL.ALERTPOLICY_ERROR:
					case eALERTPOLICY_LEVEL.ALERTPOLICY_CRITICAL:
					case eALERTPOLICY_LEVEL.epolicy_Error: m_OverallStatus = 2; break;
					case eALERTPOLICY_LEVEL.ALERTPOLICY_WARN:
					case eALERTPOLICY_LEVEL.ALERTPOLICY_WARNING:
					case eALERTPOLICY_LEVEL.epolicy_Alert: m_OverallStatus = 1; break;
					case eALERTPOLICY_LEVEL.epolicy_Ignore: m_OverallStatus = 5; break;
					// Without a violated level, a computer with no jobs still counts as not
					// protected.
					default: m_OverallStatus = Jobs.Length == 0 ? 2 : 0; break;
				}
			}
			catch (COMException)
			{
				// A failed read keeps the policy and problem volume of the previous read.
				m_OverallStatus = -1;
			}
		}

		private class FileInfoItem : IFileFolderInfo
		{
			public DateTime DateModified { get; set; }
			public string Name { get; set; }
			public ulong PhysicalSize { get; set; }
		}

		private void OnStatus(string text, int progress)
		{
			if (StatusInfoChanged != null) StatusInfoChanged(this, text, progress);
		}
	}

	/// <summary>The values VProConnection.OverallComputerStatus takes.</summary>
	public static class ComputerOverallStatus
	{
		public const int GREEN = 0;
		public const int ORANGE = 1;
		public const int RED = 2;
		public const int UNKNOWN = -1;
		/// <summary>
		/// OverallComputerStatus can also be 5 (ignored level), which has no constant here.
		/// </summary>
		public const int BACKUP_STORAGE = 3;
	}
}
