using System.Collections;

using VPro.DalvoVel;

namespace VPro.DalvoVel
{
	/// <summary>
	/// This class stores an array list of recent jobs, and the overall protection status of a volume.
	/// </summary>

	public class VolumeStatus
	{
		public const int NO_JOBS = 0;
		public const int FILE_FOLDER_JOB = 0x0001;
		public const int FULL_JOB = 0x0002;
		public const int BASE_INCREMENTAL_JOB = 0x0004;
		
		public const int NO_PROBLEMS = 0;
		public const int NO_RECOVERY_POINTS = 0x0001;
		public const int BACKUP_TOO_OLD = 0x0002;
		public const int ONLY_FILE_FOLDER = 0x0008;
		

		/// <summary>
		/// Ticks per day, at 100 ns per tick: 10^9 * 86400 / 100 = 864,000,000,000. The cast to
		/// long comes first so the product is not worked out in int, where it would overflow.
		/// </summary>
		private const long TICKSTODAY = (long)1000000000 * 3600 * 24 / 100;

		private VProObj.Volume m_vol;
		private ArrayList m_alFullJobs;
		private VProObj.ImageJob m_trackedJob;
		
		/// <summary>
		/// The volume is kept as given and is returned unchanged by the Volume property.
		/// </summary>
		public VolumeStatus(VProObj.Volume vol)
		{
			m_vol = vol;
		}

		public VProObj.ImageJob TrackingJob
		{
			get{return m_trackedJob;}
		}

		/// <summary>
		/// This is a list of previous jobs for this volume
		/// </summary>
		public ArrayList FullJobs
		{
			get{return m_alFullJobs;}
		}

		public VProObj.Volume Volume
		{
			get { return m_vol; }
		}
	}
}
