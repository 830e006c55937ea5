using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The shell's browse-for-folder dialog: a title, browse flags, a root folder and a folder to start in;
	/// SelectedPath holds the folder chosen.
	/// </summary>
	public class ShellFolderBrowser
	{
		public string Title = "";
		public BrowseFlags BrowseFlags;
		public FolderID RootFolder = FolderID.Desktop;
		public string InitFolderPath = "";
		public string SelectedPath = "";

		/// <summary>Shows the dialog; true when a folder was chosen.</summary>
		public bool ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = Title;
				dlg.ShowNewFolderButton = (BrowseFlags & BrowseFlags.NoNewFolderButton) == 0;
				// The shell's folder numbers are those of Environment.SpecialFolder.
				if (Enum.IsDefined(typeof(Environment.SpecialFolder), (int)RootFolder))
					dlg.RootFolder = (Environment.SpecialFolder)(int)RootFolder;
				dlg.SelectedPath = InitFolderPath ?? "";
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				SelectedPath = dlg.SelectedPath ?? "";
				return true;
			}
		}
	}
}
