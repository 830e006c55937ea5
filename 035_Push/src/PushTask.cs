/*
 * Holds the settings of one push job, which the Push class reads to copy package files to groups
 * of remote machines and run scripts there. The arrays are preallocated with null slots. Push
 * stops reading a list at its first null, so entries must be packed from index 0. Equality and
 * hashing depend only on Name and Description, so two tasks with different machines or files still
 * compare equal.
 */
using System;

namespace Push
{
    /// <summary>
    /// Serialization includes every private field, the user name and password among them.
    /// </summary>
    [Serializable]
    public class PushTask
    {
        private string m_name;
        private string m_description;
        private string[] m_pkgSource;
        /// <summary>
        /// In Push.ProcessTask, if any non-empty entry here is missing on disk, the whole push
        /// returns before any machine is contacted.
        /// </summary>
        private string[] m_pkgOptionalSource;
        /// <summary>
        /// No array is created for this in the constructor, so it stays null until set; Push reads
        /// its Length for grouping and progress.
        /// </summary>
        private string[] m_destMachines;
        /// <summary>
        /// Push joins these with ';' into the script list sent to each machine.
        /// </summary>
        private string[] m_pkgScripts;
        private string m_remoteConfigFile;
        /// <summary>
        /// When set, Push generates one config file per machine group and puts its name into the
        /// script list in place of RemoteConfigFile's name without extension.
        /// </summary>
        private string m_configVariableFile;
        private string m_destinationDir;
        /// <summary>
        /// When empty, the parameterized Push constructor replaces it with DestinationDir.
        /// </summary>
        private string m_remoteWorkingDir;
        private string m_remoteResource;
        /// <summary>
        /// When empty, Push uses the DataDir\Logs folder found in the registry, or else the current
        /// directory.
        /// </summary>
        private string m_logFilePath;
        private string m_logFileName;
        private string m_rebootMessage;
        private string m_userName;
        private string m_password;
        private string m_domain;
        /// <summary>
        /// Zero puts all machines in one group. Otherwise groups have this size and the last is
        /// padded with nulls, which Push skips: five machines with size 2 give [a,b], [c,d],
        /// [e,null].
        /// </summary>
        private int m_groupSize;
        /// <summary>
        /// Passed straight to Thread.Sleep after each group, so it is in milliseconds.
        /// </summary>
        private int m_groupPushInterval;
        /// <summary>
        /// Multiplied by 1000 before sleeping after each machine, so it is in seconds.
        /// </summary>
        private int m_singlePushInterval;
        private bool m_rebootOnFinish;
        private int m_rebootTimeout;
        /// <summary>
        /// Push adds arguments in order and stops at the first null slot; an argument placed after
        /// a gap is never sent.
        /// </summary>
        private Argument[] m_aArguments;
        /// <summary>
        /// Defaults to true and is handed to the remote command's useDefaultConnectContext.
        /// </summary>
        private bool m_bUseDefaultContext = true;
        private bool m_bIsTelemetryDisabled;

        /// <summary>
        /// Sets the size of the argument, optional source and script arrays.
        /// </summary>
        private const int MAX_ARGUMENTS = 32;
        /// <summary>
        /// Sizes the package source array. With one file, [a, null] grows to three slots, and a
        /// generated config path goes into the first null, giving [a, gen, null].
        /// </summary>
        private const int MAX_SOURCE = 2;	

        /// <summary>
        /// Unused slots are left null on purpose, because Push's list builder and argument loop
        /// both stop at the first null.
        /// </summary>
        public PushTask()
        {
            m_rebootOnFinish = false;
            m_bIsTelemetryDisabled = false;
            m_aArguments = new Argument[ MAX_ARGUMENTS ];
            m_pkgSource = new string[MAX_SOURCE];
            m_pkgOptionalSource = new string[MAX_ARGUMENTS];
            m_pkgScripts = new string[MAX_ARGUMENTS];
        }

        ~PushTask()
        {
        }

        #region Properties for PushTask
        public string Name
        {
            set
            {
                m_name = value;
            }

            get
            {
                return m_name;
            }
        }

        public string Description
        {
            set
            {
                m_description = value;
            }

            get
            {
                return m_description;
            }
        }

        public string[] PackageSource
        {
            set
            {
                m_pkgSource = value;
            }

            get
            {
                return m_pkgSource;
            }
        }

        public string[] PackageOptionalSource
        {
            set
            {
                m_pkgOptionalSource = value;
            }

            get
            {
                return m_pkgOptionalSource;
            }
        }

        public string[] DestinationMachines
        {
            set
            {
                m_destMachines = value;
            }

            get
            {
                return m_destMachines;
            }
        }

        public string[] PackageScripts
        {
            set
            {
                m_pkgScripts = value;
            }

            get
            {
                return m_pkgScripts;
            }
        }

        public string RemoteConfigFile
        {
            set
            {
                m_remoteConfigFile = value;
            }

            get
            {
                return m_remoteConfigFile;
            }
        }

        public string LogFilePath
        {
            set
            {
                m_logFilePath = value;
            }

            get
            {
                return m_logFilePath;
            }
        }

        public string LogFileName
        {
            set
            {
                m_logFileName = value;
            }

            get
            {
                return m_logFileName;
            }
        }

        public int GroupSize
        {
            set
            {
                m_groupSize = value;
            }

            get
            {
                return m_groupSize;
            }
        }

        public int GroupPushInterval
        {
            set
            {
                m_groupPushInterval = value;
            }

            get
            {
                return m_groupPushInterval;
            }
        }

        public int SinglePushInterval
        {
            set
            {
                m_singlePushInterval = value;
            }

            get
            {
                return m_singlePushInterval;
            }
        }

        public string DestinationDir
        {
            set
            {
                m_destinationDir = value;
            }

            get
            {
                return m_destinationDir;
            }
        }

        public string RemoteWorkingDir
        {
            set
            {
                m_remoteWorkingDir = value;
            }

            get
            {
                return m_remoteWorkingDir;
            }
        }

        public string RemoteResource
        {
            set
            {
                m_remoteResource = value;
            }

            get
            {
                return m_remoteResource;
            }
        }

        public bool RebootOnFinish
        {
            set
            {
                m_rebootOnFinish = value;
            }

            get
            {
                return m_rebootOnFinish;
            }
        }

        public string RebootMessage
        {
            set
            {
                m_rebootMessage = value;
            }

            get
            {
                return m_rebootMessage;
            }
        }

        public int RebootTimeout
        {
            set
            {
                m_rebootTimeout = value;
            }

            get
            {
                return m_rebootTimeout;
            }
        }

        /// <summary>
        /// Accessor to set the location of the configuration variables file (to populated values in config files).
        /// </summary>
        public string ConfigVariableFile
        {
            set
            {
                m_configVariableFile = value;
            }

            get
            {
                return m_configVariableFile;
            }
        }

        /// <summary>
        /// Gets of sets the remote user name.
        /// </summary>
        public string UserName
        {
            set
            {
                m_userName = value;
            }

            get
            {
                return m_userName;
            }
        }

        /// <summary>
        /// Gets of sets the remote password.
        /// </summary>
        public string Password
        {
            set
            {
                m_password = value;
            }

            get
            {
                return m_password;
            }
        }

        /// <summary>
        /// Accesssor routine to read/write the list of arguments.
        /// </summary>
        public Argument[] Arguments
        {
            set
            {
                m_aArguments = value;
            }

            get
            {
                return m_aArguments;
            }
        }

        /// <summary>
        /// Accessor for the remote domain.
        /// </summary>
        public string Domain
        {
            set
            {
                m_domain = value;
            }

            get
            {
                return m_domain;
            }
        }

        
        public bool UseDefaultContext
        {
            set
            {
                m_bUseDefaultContext = value;
            }

            get
            {
                return m_bUseDefaultContext;
            }
        }
        
        public bool IsTelemetryEnabled
        {
            set
            {
                m_bIsTelemetryDisabled = value;
            }

            get
            {
                return m_bIsTelemetryDisabled;
            }
        }
       
        #endregion

        #region Overrides

        /// <summary>
        /// Outputs the name of the task.
        /// </summary>
        public override string ToString()
        {
            // Returns null when no name has been set.
            return Name;
        }

        /// <summary>
        /// Determines whether the current task is equal to the other.
        /// They are only equal if the name and description are the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            // An object that is not a PushTask, or null, is never equal.
            PushTask task = obj as PushTask;
            // The as-cast yields null for a null or for a non-PushTask, and the object cast keeps
            // the overloaded == out of the check.
            if ((object)task == null) return false;
            // String == treats two null names as equal, but null and "" as different.
            if ((Name == task.Name) && (Description == task.Description))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Casting to object keeps this operator from calling itself.
        /// </summary>
        public static bool operator ==(PushTask pt1, PushTask pt2)
        {
            // Two null tasks are equal; a null and a non-null task are not.
            if ((object)pt1 == null) return (object)pt2 == null;
            return pt1.Equals(pt2);
        }

        public static bool operator !=(PushTask pt1, PushTask pt2)
        {
            return !(pt1 == pt2);
        }

        /// <summary>
        /// Gets the hash code based on the values for the task.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
          // Tasks with no name and no description share one constant hash. This stays in line with
          // Equals, because equal tasks always have equal names and descriptions.
          if ((Name == null || Name.Length == 0) && 
              (Description == null || Description.Length == 0))
                    return "PushTask".GetHashCode();
          
            // A null Name or Description hashes as an empty string.
            return (Name ?? "").GetHashCode() + (Description ?? "").GetHashCode();
        }
        #endregion

    }
}
