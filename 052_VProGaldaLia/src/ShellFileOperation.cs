using System;
using System.IO;
using System.Windows.Forms;

namespace VPro.Utils
{
	/// <summary>
	/// Copies files and folders as the shell does: each source (a file, or a folder with all it
	/// holds) to its destination, asking before a file is overwritten.
	/// </summary>
	public static class ShellFileOperation
	{
		/// <summary>False when the user cancelled or a copy failed.</summary>
		public static bool CopyFiles(IntPtr hwnd, string[] sourceNames, string[] destNames)
		{
			IWin32Window owner = hwnd == IntPtr.Zero ? null : Control.FromHandle(hwnd);
			for (int i = 0; i < sourceNames.Length; i++)
				if (!Copy(owner, sourceNames[i], destNames[i]))
					return false;
			return true;
		}

		private static bool Copy(IWin32Window owner, string source, string dest)
		{
			if (Directory.Exists(source))
			{
				Directory.CreateDirectory(dest);
				foreach (string entry in Directory.GetFileSystemEntries(source))
					if (!Copy(owner, entry, Path.Combine(dest, Path.GetFileName(entry))))
						return false;
				return true;
			}
			if (File.Exists(dest))
			{
				DialogResult answer = UI.Forms.AlertDialog.Show(owner,
					VPro.GaldaLia.Resources.StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", dest), VPro.GaldaLia.UIMainUtils.GetProductName(),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (answer == DialogResult.Cancel) return false;
				if (answer == DialogResult.No) return true;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dest)));
			File.Copy(source, dest, true);
			return true;
		}
	}
}
