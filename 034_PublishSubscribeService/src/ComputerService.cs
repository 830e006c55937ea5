/*
 * Serves computer protection queries over WCF, with a new instance for each call. Each query is
 * passed to a ComputerProtectionService helper. The synchronous operations return the helper's
 * result directly. The async operation runs the same helper method through a delegate. When it
 * completes, OnMethodCompletion gives the ProtectionInfo to a ConnectionPublishService so that it
 * is raised as an event. The constructor creates both helper objects and computes the waiting
 * period from the configured timeout.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel;
using dotNetBase;
using ProtectionServiceHelper;

namespace PublishSubscribeService
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall)]
	public class ComputerService : IComputerProtectionService
	{
		private delegate ConnectionInfo ConnectionDelegate(ComputerData computer);

		private delegate ProtectionInfo ServiceDelegate(ComputerData computer);

		private ComputerProtectionService protectionServiceHelper;

		private ConnectionPublishService publishService;

		private readonly TimeSpan WaitingPeriod;

		public short TimeOutMin
		{
			get
			{
				try
				{
					// Convert.ToInt16 returns 0 for a missing (null) setting, so only a
					// non-numeric or out-of-range value such as "40000" throws and falls back to 2
					// minutes.
					return Convert.ToInt16(ConfigurationManager.AppSettings["TimeOutIntervalMin"]);
				}
				catch (Exception ex)
				{
					TextLogger.Log.LogWarning(ComputerProtectionService.GetFormattedException(ex, "Assigning default value to the TimeOutMin"));
					return 2;
				}
			}
		}

		public ComputerService()
		{
			protectionServiceHelper = new ComputerProtectionService();
			publishService = new ConnectionPublishService();
			WaitingPeriod = new TimeSpan(0, TimeOutMin, 0);
		}

		public BackupProtectionStatus GetBackupProtectionStatus(ComputerData computer)
		{
			if (computer == null)
			{
				throw new ArgumentNullException("computer");
			}
			return protectionServiceHelper.GetBackupProtectionStatus(computer);
		}

		public ProtectionInfo GetBackupProtectionStatusDetails(ComputerData computer)
		{
			if (computer == null)
			{
				throw new ArgumentNullException("computer");
			}
			return protectionServiceHelper.GetBackupProtectionStatusDetails(computer);
		}

		public void GetBackupProtectionStatusDetailsAsync(ComputerData computer)
		{
			if (computer == null)
			{
				throw new ArgumentNullException("computer");
			}
			// The details are read in the background and published to the subscribers when done.
			ServiceDelegate serviceDelegate = protectionServiceHelper.GetBackupProtectionStatusDetails;
			// The delegate is passed as the async state so that OnMethodCompletion can call
			// EndInvoke on the same instance.
			serviceDelegate.BeginInvoke(computer, OnMethodCompletion, serviceDelegate);
		}

		private void WriteInfoToLog(string value)
		{
			// Forces the switch to Info for this one line, so it is written even when the
			// configured level is Error, Warning or Off, and then restores the saved level.
			TraceLevel level = ((AbstractLogger)TextLogger.Log).TraceLevel.Level;
			((AbstractLogger)TextLogger.Log).TraceLevel.Level = TraceLevel.Info;
			TextLogger.Log.LogInfo(value);
			((AbstractLogger)TextLogger.Log).TraceLevel.Level = level;
		}

		private void OnMethodCompletion(IAsyncResult asyncResult)
		{
			ServiceDelegate serviceDelegate = asyncResult.AsyncState as ServiceDelegate;
			if (serviceDelegate != null)
			{
				// EndInvoke rethrows any exception from the helper method on this callback thread,
				// and in that case nothing is published.
				ProtectionInfo protectionInfo = serviceDelegate.EndInvoke(asyncResult);
				asyncResult.AsyncWaitHandle.Close();
				publishService.OnClientInfoAvailable(protectionInfo);
				TextLogger.Log.LogInfo(string.Format("Sent back protection info for computer - {0}", protectionInfo.Connection.HostName));
			}
			else
			{
				TextLogger.Log.LogError("Service delegate is null");
			}
			WriteInfoToLog("\n\r----------------------------------------------------\r");
		}
	}
}
