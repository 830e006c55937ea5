/// <summary>
/// Named choices shared across the client library: selection filters, log levels and log file
/// labels, dialog button sets, export formats, stages of a computer status refresh, compression and
/// encryption levels, image split sizes, and backup schedule intervals. RPSBaseCustomInterval is
/// declared outside the namespace, so it lives in the global namespace.
/// </summary>
public enum RPSBaseCustomInterval
{
	weekly,
	monthly
}

namespace ZalviVio.Client.ClassLibrary
{
	public enum SelectionType
	{
		All,
		Selected,
		Unselected,
		None
	}

	public enum LogMessageType
	{
		Debug,
		Info,
		Error,
		Warning
	}

	public enum LogFileLabel
	{
		WebAPI,
		Database,
		ApplyJobAsync,
		Main,
		QuickRun
	}

	public enum AlertInfoType
	{
		Info,
		OkCancel,
		YesNo,
		YesNoCancel,
		Error
	}

	public enum ExportFormatType
	{
		HTML,
		CSV
	}

	public enum ComputerStatusRefreshAction
	{
		Starting,
		Ended
	}

	public enum ComputerStatusRefreshProgress
	{
		Connecting,
		Connected,
		ConnectionFailed,
		Updating,
		Updated,
		UpdateFailed,
		SyncCancelled
    }
	public enum CompressionType
	{
		None,
		Standard,
		Medium,
		High
	}

	/// <summary>
	/// Span sizes in MB of a divided image file; stored by name.
	/// </summary>
	public enum DivideSizeType
	{
		/// <summary>
		/// Identifiers can't start with a digit, hence the underscore; each member's int value is
		/// its position, not its size, so _100 is 0 and _1024 is 5.
		/// </summary>
		_100, _250, _640, _650, _700, _1024, _2048, _3840, _4480, _5120, _8960, _25600, _51200, _76800, _99840
	}

	public enum EncryptionType
	{
		std,
		medium,
		high
	}

	public enum INDInterval
	{
		weekly,
		monthly
	}

	public enum OptimizeType
	{
		never,
		weekly,
		monthly
	}

	public enum BaseInterval
	{
		custom,
		weekly,
		monthly
	}

	/// <summary>
	/// IRP: independent recovery points; RPS: recovery point sets.
	/// </summary>
	public enum BackupJobType
	{
		IRP,
		RPS
	}
}
