using System.Resources;
using System.Threading;
using ProtectionServiceHelper;

namespace PublishSubscribeService.Resources
{
	/// <summary>
	/// Looks up the strings of ProtectionServiceHelper in the calling thread's UI culture.
	/// </summary>
	internal static class StringTable
	{
		private static readonly ResourceManager resources = new ResourceManager("ProtectionServiceHelper.Strings", typeof(ComputerProtectionService).Assembly);

		public static string GetString(string name)
		{
			return resources.GetString(name, Thread.CurrentThread.CurrentUICulture);
		}
	}
}
