using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The file and folder backup view of the recover-files dialog: searches the backed-up files
	/// by name, lists their versions and runs the menu's tasks on the selection (recover, open,
	/// explore, delete, show versions, arrange, back and forward through the searches).
	/// </summary>
	public class UCtrlSearchLocalFileFolder : UserControl
	{
		public delegate void ItemSelectionHandler(int count);
		public delegate void SortOrderChangeHandler(int sortItem);

		public event ItemSelectionHandler ItemSelected;
		public event SortOrderChangeHandler SortOrderChanged;
		public event EventHandler NavigationButtonStateChanged;

		public DlgFileFolder.SetStatusBarTextDelegate StatusBarTextDelegate;

		private readonly VProConnection m_Connection;
		/// <summary>
		/// This holds the searches for back and forward. m_iHistory is the index of the current
		/// search, -1 when there is none.
		/// </summary>
		private readonly List<string> m_history = new List<string>();
		private int m_iHistory = -1;
		private int m_iSortColumn = RestoreFileItem.COLUMN_FILENAME;
		private TextBox m_tbSearch = new TextBox();
		private Button m_btnSearch = new Button();
		private ListView m_lvFiles = new ListView();

		public UCtrlSearchLocalFileFolder(VProConnection conn, string sSearch)
		{
			m_Connection = conn;
			m_tbSearch.Dock = DockStyle.Top;
			m_btnSearch.Dock = DockStyle.Top;
			m_btnSearch.Text = Resources.StringTable.GetString("UIM_BUTTON_SEARCH");
			m_lvFiles.Dock = DockStyle.Fill;
			m_lvFiles.View = View.Details;
			m_lvFiles.FullRowSelect = true;
			foreach (string col in new[] { "COL_NAME", "COL_SIZE", "COL_DATE_MODIFIED", "COL_SOURCE_FOLDER" })
				m_lvFiles.Columns.Add(Resources.StringTable.GetString(col), 120);
			Controls.AddRange(new Control[] { m_lvFiles, m_btnSearch, m_tbSearch });
			m_btnSearch.Click += delegate { Search(m_tbSearch.Text, true); };
			m_tbSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Search(m_tbSearch.Text, true); };
			m_lvFiles.SelectedIndexChanged += delegate { if (ItemSelected != null) ItemSelected(FileItemSelectionCount); };
			m_lvFiles.ColumnClick += (s, e) => Arrange(e.Column);
			m_lvFiles.DoubleClick += delegate { MenuNotification(DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES); };
			if (!string.IsNullOrEmpty(sSearch))
			{
				m_tbSearch.Text = sSearch;
				Search(sSearch, true);
			}
		}

		public int FileItemCount { get { return m_lvFiles.Items.Count; } }

		public int FileItemSelectionCount { get { return m_lvFiles.SelectedItems.Count; } }

		public bool GoBackButtonState { get { return m_iHistory > 0; } }

		public bool GoForwardButtonState { get { return m_iHistory < m_history.Count - 1; } }

		public int getSortOrder() { return m_iSortColumn; }

		/// <summary>Lists the backed-up files whose name matches the text (wildcards allowed).</summary>
		public void Search(string sSearch, bool bRecord)
		{
			if (bRecord)
			{
				// A recorded search drops every entry after the current one. With [a, b, c] at
				// index 0, searching d gives [a, d] at index 1. At -1 the whole list is cleared.
				m_history.RemoveRange(m_iHistory + 1, m_history.Count - m_iHistory - 1);
				m_history.Add(sSearch);
				m_iHistory = m_history.Count - 1;
				if (NavigationButtonStateChanged != null) NavigationButtonStateChanged(this, EventArgs.Empty);
			}
			m_tbSearch.Text = sSearch;
			m_lvFiles.BeginUpdate();
			m_lvFiles.Items.Clear();
			try
			{
				FileBackup.FileRestore fr = new FileBackup.FileRestoreClass();
				// A null result gives an empty list.
				foreach (FileBackup.BackedUpFileInfo bfi in fr.Search(sSearch) ?? new object[0])
				{
					RestoreFileItem item = new RestoreFileItem(bfi);
					item.ShowProperties();
					m_lvFiles.Items.Add(item);
				}
				// The sorter is replaced after filling, so new rows sort by the current column,
				// always ascending.
				m_lvFiles.ListViewItemSorter = new RestoreFileItemComparer(m_iSortColumn, true);
			}
			catch (Exception e)
			{
				// On failure the error is shown, and rows added before it stay listed.
				VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_GENERIC"), e.Message, VProUtils.MessageFlags.Error);
			}
			finally { m_lvFiles.EndUpdate(); }
			if (StatusBarTextDelegate != null)
				StatusBarTextDelegate(FileItemCount == 0 ? Resources.StringTable.GetString("UIM_MSG_SEARCH_FOUND_NOTHING")
					: Resources.StringTable.Format("UIM_MSG_X_FILES_FOUND", FileItemCount));
			if (ItemSelected != null) ItemSelected(FileItemSelectionCount);
		}

		private void Arrange(int column)
		{
			m_iSortColumn = column;
			// The sort is always ascending, so choosing the same column again does not reverse it.
			m_lvFiles.ListViewItemSorter = new RestoreFileItemComparer(column, true);
			if (SortOrderChanged != null) SortOrderChanged(column);
		}

		/// <summary>
		/// This is null unless exactly one row is selected. Open, explore and show versions act on
		/// one file only.
		/// </summary>
		private RestoreFileItem Selected { get { return m_lvFiles.SelectedItems.Count == 1 ? m_lvFiles.SelectedItems[0] as RestoreFileItem : null; } }

		public void MenuNotification(DlgFileFolder.UserControlActions action)
		{
			switch (action)
			{
				case DlgFileFolder.UserControlActions.FILE_OPEN:
				case DlgFileFolder.UserControlActions.TASKS_EXPLORE:
					if (Selected != null)
					{
						string path = action == DlgFileFolder.UserControlActions.FILE_OPEN ? Selected.BackupPath : Path.GetDirectoryName(Selected.BackupPath);
						// Explore opens the containing folder. Nothing happens if the path is
						// gone.
						if (File.Exists(path) || Directory.Exists(path)) Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
					}
					break;
				case DlgFileFolder.UserControlActions.FILE_IMPORT:
					using (FolderBrowserDialog fbd = new FolderBrowserDialog())
						if (fbd.ShowDialog(this) == DialogResult.OK)
							using (DlgFileFolderImportProgress dlg = new DlgFileFolderImportProgress(fbd.SelectedPath))
								dlg.ShowDialog(this);
					break;
				case DlgFileFolder.UserControlActions.SELECT_ALL:
					foreach (ListViewItem item in m_lvFiles.Items) item.Selected = true;
					break;
				case DlgFileFolder.UserControlActions.DELETE:
					if (FileItemSelectionCount > 0)
						using (DlgFileFolderDeleteProgress dlg = new DlgFileFolderDeleteProgress(m_lvFiles))
							dlg.ShowDialog(this);
					break;
				case DlgFileFolder.UserControlActions.VIEW_ALL_VERSIONS:
				case DlgFileFolder.UserControlActions.TASKS_SHOW_VERSIONS:
					// The versions come from searching the file's name, which is recorded as a new
					// step.
					if (Selected != null) Search(Selected.FileName, true);
					break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FILE: Arrange(RestoreFileItem.COLUMN_FILENAME); break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_SIZE: Arrange(RestoreFileItem.COLUMN_SIZE); break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_DATETIME: Arrange(RestoreFileItem.COLUMN_DATETIME); break;
				case DlgFileFolder.UserControlActions.ARRANGE_BY_FOLDER: Arrange(RestoreFileItem.COLUMN_FOLDERNAME); break;
				case DlgFileFolder.UserControlActions.GOTO_BACK:
				case DlgFileFolder.UserControlActions.GOTO_FORWARD:
					int next = m_iHistory + (action == DlgFileFolder.UserControlActions.GOTO_BACK ? -1 : 1);
					if (next < 0 || next >= m_history.Count) break;
					m_iHistory = next;
					// Replaying does not record, so the history is unchanged apart from the moved
					// index.
					Search(m_history[next], false);
					if (NavigationButtonStateChanged != null) NavigationButtonStateChanged(this, EventArgs.Empty);
					break;
				case DlgFileFolder.UserControlActions.REFRESH:
					// Refresh reruns the current search without recording it.
					if (m_iHistory >= 0) Search(m_history[m_iHistory], false);
					break;
				case DlgFileFolder.UserControlActions.TASKS_RECOVER_FILES:
					if (FileItemSelectionCount > 0 && UIMainUtils.CheckControlAccess(m_Connection, ParentForm))
						RecoverFiles();
					break;
			}
		}

		/// <summary>Asks where the selected versions go, then has the file backup engine restore them there.</summary>
		private void RecoverFiles()
		{
			// The dialog gets Selected, which is null when several rows are selected. All selected
			// rows are still restored.
			using (DlgFileFolderRestoreFile dlg = new DlgFileFolderRestoreFile(m_Connection, Selected))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;
				FileBackup.RestoreSelector sel = new FileBackup.RestoreSelectorClass();
				foreach (RestoreFileItem item in m_lvFiles.SelectedItems)
					sel.AddBackedUpFileId(item.FileId);
				FileBackup.FileRestore fr = new FileBackup.FileRestoreClass();
				fr.AddSelector(sel);
				fr.Destination = dlg.FolderName;
				fr.Overwrite = dlg.Overwrite;
				using (DlgFileFolderRestoreProgress progress = new DlgFileFolderRestoreProgress(fr))
				{
					progress.ShowDialog(this);
					// An error takes precedence. The success message appears only without an
					// error, and otherwise nothing is shown.
					if (progress.Error != null)
						VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_GENERIC"), progress.Error, VProUtils.MessageFlags.Error);
					else if (progress.Success)
						UI.Forms.AlertDialog.Show(this, progress.FileCount == 1 ? Resources.StringTable.GetString("UIM_MSG_FILE_SUCCESSFULLY_RECOVERED")
							: Resources.StringTable.Format("UIM_MSG_FILES_SUCCESSFULLY_RECOVERED", progress.FileCount),
							Resources.StringTable.GetString("TITLE_RESTORE_FILES"), MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		/// <summary>The dialog closes: no search result is kept.</summary>
		public void DlgSearchFiles_FormClosing()
		{
			m_lvFiles.Items.Clear();
			m_history.Clear();
			m_iHistory = -1;
		}
	}
}
