/*
 * Reads the file-and-folder alert policy level from a connection's protector, turns it into a
 * protection status code, and can pass back the matching violated policy. The one-argument
 * overload supplies a new policy object so that the policy search runs. The status field is reset
 * on every call and then returned.
 */
using System;
using System.Collections;
using VProAuto;
using VProObj;
using VPro.GaldaLia;

namespace VPro.DalvoVel
{
	/// <summary>
	/// This class stores an array list of recent jobs, and the overall protection status of file and folder backups.
	/// </summary>

	public class FileFolderStatus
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
        /// One day in 100-nanosecond ticks: 1,000,000,000 × 3600 × 24 / 100 = 864,000,000,000.
        /// </summary>
        private const long TICKSTODAY = (long)1000000000 * 3600 * 24 / 100;

        private int m_iProtectionStatus = BACKUP_TOO_OLD;

		private ArrayList m_alFileFolderJobs;
		
		public FileFolderStatus()
		{
		}

        public int GetStatus(VProConnection connection)
        {
            IAlertPolicy policy = new AlertPolicyClass();
            return GetStatus(connection, ref policy);
        }

        public int GetStatus(VProConnection connection, ref IAlertPolicy outPolicy)
        {
            // The status is 4 when the connection is null, when a call below throws, or when the
            // level matches no case in the switch.
            m_iProtectionStatus = 4;

            if (connection == null)
                return m_iProtectionStatus;

            // Any exception, such as a failed cast to IProtectorAuto4, is swallowed, so the caller
            // still gets a status.
            try
            {
                object oList;
                eALERTPOLICY_LEVEL iHighestViolationLevel =
                    ((IProtectorAuto4)connection.Protector).get_FileFolderPolicyLevel(out oList);

                IPolicyList l = oList as IPolicyList;

                // A null outPolicy skips the search, and only the status is computed.
                if (outPolicy != null)
                {
                    foreach (IAlertPolicy policy in l)
                    {
                        // A policy matches only if it is violated, is not a day-of-week policy and
                        // is at the highest violation level; the first match wins, and with no
                        // match outPolicy keeps its value.
                        if (policy.Violated && policy.Type != eALERTPOLICY_TYPE.ALERTPOLICY_DAYOFWEEK
                            && policy.Level == iHighestViolationLevel)
                        {
                            outPolicy = policy;
                            break;
                        }
                    }
                }

                switch (iHighestViolationLevel)
                {
                    case eALERTPOLICY_LEVEL.ALERTPOLICY_GREEN:
                        m_iProtectionStatus = 4;
                        break;
                    case eALERTPOLICY_LEVEL.ALERTPOLICY_WARNING:
                        m_iProtectionStatus = BACKUP_TOO_OLD;
                        break;
                    case eALERTPOLICY_LEVEL.ALERTPOLICY_CRITICAL:
                        m_iProtectionStatus = NO_RECOVERY_POINTS;
                        break;
                }
            }
            catch (Exception)
            {
            }

            return m_iProtectionStatus;
        }

		/// <summary>
		/// This is a list of previous jobs for file and folder backups
		/// </summary>
		public ArrayList FileFolderJobs
		{
			get{return m_alFileFolderJobs;}
		}
	}
}
