/*
 * Writes a formatted message to TextLogger at Info, Error or Warning level. Errors with an
 * exception also include the source, the message, each inner message and the stack trace.
 */
using System;
using System.IO;
using System.Text;
using dotNetBase;

namespace PublishSubscribeService;

internal enum LogMessageType
{
	Debug = 0,
	Info = 1,
	Error = 2,
	Warning = 3
}

internal static class Log
{
	public static DateTime OutputLogInfo(Exception ex, string logText, LogMessageType messageType)
	{
		DateTime dtLogTime = DateTime.Now;
		try
		{
			StringBuilder errMsg = new StringBuilder();
			errMsg.Append("   " + logText + "  ");
			// Debug has no case, so such messages are not logged.
			switch (messageType)
			{
			case LogMessageType.Info:
				TextLogger.Log.LogInfo(errMsg.ToString());
				break;
			case LogMessageType.Error:
				if (ex != null)
				{
					errMsg.AppendLine(Environment.NewLine);
					errMsg.AppendLine("Source:");
					errMsg.AppendLine(ex.Source);
					errMsg.AppendLine("Message:");
					errMsg.AppendLine(ex.Message);
					// Walks the whole InnerException chain, adding each nested message on its own
					// line.
					for (Exception innerException = ex; innerException.InnerException != null; innerException = innerException.InnerException)
					{
						errMsg.Append("InnerException:");
						errMsg.AppendLine(innerException.InnerException.Message);
					}
					errMsg.AppendLine("Stack Trace:");
					errMsg.AppendLine(ex.StackTrace);
					TextLogger.Log.LogError(errMsg.ToString());
				}
				else
				{
					// Without an exception, the raw text is logged without the padding.
					TextLogger.Log.LogError(logText);
				}
				break;
			case LogMessageType.Warning:
				TextLogger.Log.LogWarning(errMsg.ToString());
				break;
			}
		}
		catch (IOException ex3)
		{
			TextLogger.Log.LogError(ex3.Message);
		}
		catch (Exception ex2)
		{
			TextLogger.Log.LogError(ex2.Message);
		}
		// Returns the time taken before writing, even when logging failed.
		return dtLogTime;
	}
}
