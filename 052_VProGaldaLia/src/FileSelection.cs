/*
 * Holds one file path as a ListView row; ShowProperties rebuilds the row as folder and file name
 * columns with a generic file icon.
 */
using System.IO;
using System.Windows.Forms;
using VProObj;
using System.Security.Permissions;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Represents a single file that can be backed up directly.
	/// </summary>
	public class FileSelection: ListViewItem
	{
		private string m_sFullName;

		public FileSelection()
		{
		}

		public FileSelection(string sFullName)
		{
			m_sFullName = sFullName;
		}

		public string FullName
		{
			get { return m_sFullName; }
			set { m_sFullName = value; }
		}

		public string FileName
		{
			// FileInfo splits the stored path, so "C:\a\b.txt" gives "b.txt" here and "C:\a"
			// below.
			get { FileInfo finfo = new FileInfo(m_sFullName); return finfo.Name; }
		}

		public string FolderName
		{
			get { FileInfo finfo = new FileInfo(m_sFullName); return finfo.DirectoryName; }
		}

		public void ShowProperties()
		{
			SubItems.Clear();
			// Index 0 is the item's own text, so the folder comes first.
			SubItems.Insert(0, new ListViewSubItem(this, this.FolderName));
			SubItems.Insert(1, new ListViewSubItem(this, this.FileName));
			this.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FILE);
		}
	}
}
