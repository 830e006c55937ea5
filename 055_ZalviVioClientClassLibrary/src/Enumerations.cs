/// <summary>
/// Declared outside the namespace, so this enum lives in the global namespace.
/// </summary>
public enum RPSBaseCustomInterval
{
	weekly,
	monthly
}

namespace ZalviVio.Client.ClassLibrary
{
	/// <summary>
	/// Members take implicit values counting up from zero, so reordering them changes their
	/// numbers.
	/// </summary>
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
}
