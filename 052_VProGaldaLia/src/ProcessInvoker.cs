using System;
using System.Diagnostics;
using System.IO;
using VProAuto;

namespace VPro.GaldaLia
{
	/// <summary>Starts the programs the console hands work to.</summary>
	public static class ProcessInvoker
	{
		/// <summary>
		/// Starts the recovery disk creator at the path to create a recovery disk. Throws when the
		/// program is not there or cannot be started.
		/// </summary>
		public static void CreateRecoveryDisk(string path, VProConnection conn, IProtectorAuto protector, IntPtr hwndOwner, string title)
		{
			if (!File.Exists(path))
				throw new FileNotFoundException(Resources.StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", path), path);
			ProtectorUtils.OutputDebugInfo("ProcessInvoker.CreateRecoveryDisk: " + path + " " + VProConsts.CREATE_RECOVERYDISK);
			Process.Start(new ProcessStartInfo(path, VProConsts.CREATE_RECOVERYDISK) { UseShellExecute = false, WorkingDirectory = Path.GetDirectoryName(path) });
		}
	}
}
