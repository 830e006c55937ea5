using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Opens a help topic (an .htm page of the product's Help folder) in the viewer this machine
	/// has for it, or tells the user that no help can be shown.
	/// </summary>
	public static class HelpProvider
	{
		public static string HelpFolder
		{
			get { return Path.Combine(VProUtils.GetInstallPath(), "Help"); }
		}

		/// <summary>Returns the page that was opened, or null when none could be.</summary>
		public static string DisplayHelp(string topic)
		{
			string page = Path.Combine(HelpFolder, string.IsNullOrEmpty(topic) ? "index.htm" : topic);
			if (File.Exists(page))
			{
				try
				{
					Process.Start(new ProcessStartInfo(page) { UseShellExecute = true });
					return page;
				}
				catch (Exception e)
				{
					ProtectorUtils.OutputDebugInfo("HelpProvider.DisplayHelp " + page + ": " + e.Message);
				}
			}
			UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_HELP_NOT_AVAILABLE", topic),
				UIMainUtils.GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
			return null;
		}
	}
}
