using System;
using System.Runtime.Serialization;
using Resources;

#region Computer Status
/// <summary>
/// WCF Model class for storing <see cref="ConnectionInfo" />.
/// </summary>
[Serializable]
[DataContract(Name = "ConnectionInfo")]
public class ConnectionInfo
{
	/// <summary>
	/// Gets/sets the host name of the machine
	/// </summary>
	[DataMember]
	public string HostName { get; set; }

	/// <summary>
	/// Gets/sets <see cref="ConnectionStatus" />
	/// of the computer.
	/// </summary>
	[DataMember]
	public ConnectionStatus Status { get; set; }

	/// <summary>
	/// Gets/sets the message indicating the error
	/// that has occurred while connecting with the remote machine.
	/// </summary>
	[DataMember]
	public string ErrorInfo { get; set; }

	/// <summary>
	/// Constructs an instance of <see cref="ConnectionInfo" />
	/// </summary>
	public ConnectionInfo()
	{
		// Defaults used until a connection attempt reports a status.
		Status = ConnectionStatus.Unknown;
		ErrorInfo = StringTable.GetString("INFO_NOT_AVAILABLE");
	}

	/// <summary>
	/// Constructs an instance of <see cref="ConnectionInfo" />
	/// </summary>
	/// <param name="hostName">The host name of the machine</param>
	public ConnectionInfo(string hostName) : this()
	{
		HostName = hostName;
	}

	/// <summary>
	/// Constructs an instance of <see cref="ConnectionInfo" />
	/// </summary>
	/// <param name="status">The status</param>
	/// <param name="errorInfo">The error</param>
	/// <param name="hostName">The host name</param>
	public ConnectionInfo(ConnectionStatus status, string errorInfo, string hostName)
	{
		Status = status;
		ErrorInfo = errorInfo;
		HostName = hostName;
	}
}

/// <summary>
/// WCF Model class for storing <see cref="ProtectionInfo" />.
/// </summary>
[Serializable]
[DataContract(Name = "ProtectionInfo")]
public class ProtectionInfo
{
	/// <summary>
	/// Gets/sets the connection details of the protected computer
	/// </summary>
	[DataMember]
	public ConnectionInfo Connection { get; set; }

	/// <summary>
	/// Gets/sets <see cref="BackupProtectionStatus" />
	/// of the computer.
	/// </summary>
	[DataMember]
	public BackupProtectionStatus Status { get; set; }

	/// <summary>
	/// Gets/sets the agent version on the remote computer
	/// </summary>
	[DataMember]
	public string AgentVersion { get; set; }

	/// <summary>
	/// Gets/sets the agent name on the remote computer
	/// </summary>
	[DataMember]
	public string AgentName { get; set; }

	/// <summary>
	/// Gets/sets the operating system on the remote computer
	/// </summary>
	[DataMember]
	public string OSVersion { get; set; }

	/// <summary>
	/// Gets/sets the agent description
	/// </summary>
	[DataMember]
	public string Description { get; set; }

	/// <summary>
	/// Gets/sets <see cref="LicenseStatus" />
	/// of the computer.
	/// </summary>
	[DataMember]
	public LicenseStatus LicenseInfo { get; set; }

	/// <summary>
	/// Gets/sets the last backup run time
	/// </summary>
	[DataMember]
	public DateTime LastJobRunTime { get; set; }

	/// <summary>
	/// Gets/sets the next backup expected time
	/// </summary>
	[DataMember]
	public DateTime NextJobRunTime { get; set; }

	/// <summary>
	/// Gets/sets the recent retrieved time
	/// </summary>
	[DataMember]
	public DateTime RecentUpdateTime { get; set; }

	/// <summary>
	/// Gets/sets <see cref="OsPlatform" />
	/// of the computer.
	/// </summary>
	[DataMember]
	public OsPlatform PlatformInfo { get; set; }

	/// <summary>
	/// Constructs an instance of <see cref="ProtectionInfo" />
	/// </summary>
	public ProtectionInfo()
	{
		// The update time is local time, stamped when the object is built.
		RecentUpdateTime = DateTime.Now;
		Status = BackupProtectionStatus.Unknown;
		AgentVersion = StringTable.GetString("INFO_NOT_AVAILABLE");
		AgentName = StringTable.GetString("INFO_NOT_AVAILABLE");
		OSVersion = StringTable.GetString("INFO_NOT_AVAILABLE");
		Description = StringTable.GetString("INFO_NOT_AVAILABLE");
		// DateTime.MinValue means no backup job time was found, matching what GetLastJobRunTime
		// and GetNextJobRunTime return when there are no jobs.
		LastJobRunTime = DateTime.MinValue;
		NextJobRunTime = DateTime.MinValue;
		LicenseInfo = LicenseStatus.Unknown;
		PlatformInfo = OsPlatform.Unknown;
	}

	/// <summary>
	/// Constructs an instance of <see cref="ProtectionInfo" />
	/// </summary>
	/// <param name="connectionInfo">The connection info</param>
	public ProtectionInfo(ConnectionInfo connectionInfo) : this()
	{
		// Every instance built with a connection must have one, so a null is rejected before the
		// defaults are kept.
		if (connectionInfo == null)
		{
			throw new ArgumentNullException("connectionInfo");
		}

		Connection = connectionInfo;
	}

	/// <summary>
	/// Constructs an instance of <see cref="ProtectionInfo" />
	/// </summary>
	/// <param name="connectionInfo">The connection info</param>
	/// <param name="status">The status</param>
	/// <param name="agentVersion">The agentVersion</param>
	/// <param name="agentName">The agentName</param>
	/// <param name="osVersion">The osVersion</param>
	/// <param name="description">The description</param>
	/// <param name="lastJobRunTime">The lastJobRunTime</param>
	/// <param name="nextJobRunTime">The nextJobRunTime</param>
	/// <param name="licenseInfo">The licenseInfo</param>
	/// <param name="platformInfo">The platform</param>
	public ProtectionInfo(
		ConnectionInfo connectionInfo,
		BackupProtectionStatus status,
		string agentVersion,
		string agentName,
		string osVersion,
		string description,
		DateTime lastJobRunTime,
		DateTime nextJobRunTime,
		LicenseStatus licenseInfo,
		OsPlatform platformInfo) : this(connectionInfo)
	{
		Status = status;
		AgentVersion = agentVersion;
		AgentName = agentName;
		OSVersion = osVersion;
		Description = description;
		LastJobRunTime = lastJobRunTime;
		NextJobRunTime = nextJobRunTime;
		LicenseInfo = licenseInfo;
		PlatformInfo = platformInfo;
	}
}
#endregion
