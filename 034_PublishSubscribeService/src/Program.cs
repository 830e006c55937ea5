/*
 * Hosts three WCF services in one process: publishing, subscription and computer queries. Main
 * first sets up file logging and the UI culture. It writes a start banner, opens each ServiceHost
 * in turn and then runs a windowless message loop. Any startup failure is swallowed. The finally
 * block closes whichever hosts were created and logs a closing banner.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using dotNetBase;
using PublishSubscribeService.Resources;
using PublishSubscribeService.Properties;

namespace PublishSubscribeService
{
	internal static class Program
	{
		private static TraceSwitch debugTraceSwitch;

		private static int debugLogFileSizeMB = 2;

		[STAThread]
		private static void Main()
		{
			ServiceHost publishServiceHost = null;
			ServiceHost subscriptionServiceHost = null;
			ServiceHost computerServiceHost = null;
			try
			{
				InitDebugging();
				SetCulture();
				StringTable.GetString("ERROR_POSSIBLE_CAUSES");
				// Raises the switch to Info only around the banner, so the start marker appears
				// whatever level is configured.
				TraceLevel traceLevel = debugTraceSwitch.Level;
				debugTraceSwitch.Level = TraceLevel.Info;
				TextLogger.Log.LogInfo("----------------------------------------------------\n\r");
				TextLogger.Log.LogInfo("----PublishSubscribeService.exe Started----\r");
				debugTraceSwitch.Level = traceLevel;
				publishServiceHost = new ServiceHost(typeof(ConnectionPublishService));
				publishServiceHost.Open();
				subscriptionServiceHost = new ServiceHost(typeof(ConnectionSubscriptionService));
				subscriptionServiceHost.Open();
				computerServiceHost = new ServiceHost(typeof(ComputerService));
				computerServiceHost.Open();
				// With no form, Application.Run blocks this thread in a message loop until
				// Application.Exit, which keeps the opened hosts alive.
				Application.Run();
			}
			catch
			{
			}
			finally
			{
				// Each host is null-checked because an exception can occur before later hosts are
				// constructed.
				if (publishServiceHost != null)
				{
					publishServiceHost.Close();
				}
				if (subscriptionServiceHost != null)
				{
					subscriptionServiceHost.Close();
				}
				if (computerServiceHost != null)
				{
					computerServiceHost.Close();
				}
				debugTraceSwitch.Level = TraceLevel.Info;
				TextLogger.Log.LogInfo("\r-------PublishSubscribeService.exe Closed------- ");
			}
		}

		public static void SetCulture()
		{
			try
			{
				string productCulture = Culture.GetProductCulture("ProtectionServiceHelper*.properties");
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(productCulture, false);
			}
			catch (Exception ex)
			{
				Log.OutputLogInfo(ex, "Exception", LogMessageType.Error);
			}
		}

		private static string GetLogStoreLocation()
		{
			string logStorePath;
			// Major version 6 or higher takes the PROGRAMDATA folder, and falls back to
			// CommonApplicationData when that variable is unset.
			if (Environment.OSVersion.Version.Major >= 6)
			{
				logStorePath = Path.Combine(Environment.GetEnvironmentVariable("PROGRAMDATA") ?? Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Gardetec");
			}
			else
			{
				logStorePath = Path.Combine(Environment.GetEnvironmentVariable("ALLUSERSPROFILE"), "Application Data\\Gardetec");
			}
			try
			{
				// Path.Combine throws on a null ProductName, so a missing setting leads to the
				// fixed product folder name.
				logStorePath = Path.Combine(logStorePath, ConfigurationManager.AppSettings["ProductName"]);
			}
			catch
			{
				logStorePath = Path.Combine(logStorePath, "Gardetec System Recovery Manager");
			}
			return logStorePath;
		}

		private static void InitDebugging()
		{
			try
			{
				string logFileName = "Manager Service.log";
				string logStoreLocation = GetLogStoreLocation();
				if (logStoreLocation != null && logStoreLocation.Length > 0 && logFileName != null && logFileName.Length > 0)
				{
					string logFilePath = Path.Combine(logStoreLocation, logFileName);
					debugTraceSwitch = new TraceSwitch("DebugTraceSwitch", "Debug Trace Switch");
					// The mapping is not in enum order: "2" gives Error and "3" gives Warning. Any
					// other value, including a missing one, turns tracing Off.
					switch (ConfigurationManager.AppSettings["TraceLevel"])
					{
					case "0":
						debugTraceSwitch.Level = TraceLevel.Verbose;
						break;
					case "1":
						debugTraceSwitch.Level = TraceLevel.Info;
						break;
					case "2":
						debugTraceSwitch.Level = TraceLevel.Error;
						break;
					case "3":
						debugTraceSwitch.Level = TraceLevel.Warning;
						break;
					default:
						debugTraceSwitch.Level = TraceLevel.Off;
						break;
					}
					TextLogger.InitInstance(debugTraceSwitch, logFilePath, debugLogFileSizeMB);
				}
			}
			catch
			{
			}
		}
	}
}
