/*
 * Lets the user pick one file from an OpenStorage-type backup destination and writes the choice
 * into the location exposed by ImageLocation. On load, the destination combo box is filled with
 * the IOstLocation entries from the destination list. Picking a destination or a file type reads
 * the file list through the connection. After each listing, the Application.Idle handler
 * repeatedly starts a worker thread that reads image metadata for the next unread row. Each worker
 * sets the shared m_bProcessFiles flag again when it finishes, so the next idle pass moves on to
 * the next row. The comparer sorts rows by the clicked column, and FileFilter supplies the name
 * and pattern pairs for the file-type combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using VPro.Resources;
using UI.Controls;
using UI.Forms;

using VProAuto;
using VProObj;

namespace VPro.GaldaLia
{
	public class DlgOpenStorageFileBrowser : BaseDialog
	{
		/// <summary>
		/// Location handed in by the caller, or a new OstLocation when none was given.
		/// OKButton_Click writes the chosen server and file details into it.
		/// </summary>
		private IOstLocation m_loc = null;
		/// <summary>
		/// Location of the destination currently chosen in the combo box. It is null while the
		/// "none" entry is selected, and both the file listing and the metadata reads depend on it.
		/// </summary>
		private IOstLocation m_locSelected = null;
		private VProConnection m_Connection = null;
		/// <summary>
		/// Destination list. When it is null it is loaded from the connection on Load, and
		/// Browse_Click may add new entries to it.
		/// </summary>
		private List<IImageLocation> m_lDest = null;
		/// <summary>
		/// Sort column and direction. Clicking the same column again flips the direction.
		/// </summary>
		private int m_iColumn = 0;
		private bool m_bSortAscending = true;
		/// <summary>
		/// Set after the list is filled and after each metadata read finishes. The idle handler
		/// clears it before starting the next read.
		/// </summary>
		private bool m_bProcessFiles = false;

		private System.ComponentModel.IContainer components = null;
		private Label m_lblDescription;
		private SymButton m_btnOK;
		private SymButton m_btnCancel;
		private ComboBox m_cbxDestinations;
		private Label m_lblDestinations;
		private ListView m_lvFiles;
		private ColumnHeader m_colName;
		private ColumnHeader m_colSize;
		private ColumnHeader m_colDate;
		private ComboBox m_cbxFileType;
		private Label m_lblFilterFiles;
		private SymButton m_btnBrowseOpenStorage;
		private ToolTip m_ttBrowseOpenStorage;
		/// <summary>
		/// Placed at -1000,-1000 with TabStop off, so it is never seen. It fires the same
		/// Browse_Click handler as the icon button.
		/// </summary>
		private SymButton m_btnHiddenBrowseOpenStorage;

		public DlgOpenStorageFileBrowser(VProConnection conn, IOstLocation loc, List<IImageLocation> lDest, string sFileFilters)
		{
			m_Connection = conn;
			m_loc = loc;
			m_lDest = lDest;

			InitializeComponent();
			LoadStrings();

			if (m_loc == null)
			{
				m_loc = new OstLocation();
			}

			// set up file filter
			string[] filters = sFileFilters.Split('|');
			if (filters != null)
			{
				m_cbxFileType.Items.Clear();
				for (int i = 0; i < filters.Length; i++)
				{
					if (i + 1 < filters.Length)
					{
						m_cbxFileType.Items.Add(new FileFilter(filters[i], filters[i + 1]));
						i++;
					}
				}
				if (m_cbxFileType.Items.Count > 0)
				{
					// This fires FileType_SelectedIndexChanged, but m_locSelected is still null at
					// this point, so no listing happens.
					m_cbxFileType.SelectedIndex = 0;
				}
			}
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			Text = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_FILE");
			m_lblDescription.Text = StringTable.GetString("LABEL_OPEN_STORAGE_CREDENTIALS_DESC");
			m_lblDestinations.Text = StringTable.GetString("LABEL_OPEN_STORAGE_DESTINATIONS");
			m_colName.Text = StringTable.GetString("COL_NAME");
			m_colSize.Text = StringTable.GetString("COL_SIZE");
			m_colDate.Text = StringTable.GetString("COL_DATE_MODIFIED");
			m_lblFilterFiles.Text = StringTable.GetString("LBL_FILTER_FILES");
			m_btnHiddenBrowseOpenStorage.Text = StringTable.GetString("UIM_BUTTON_BROWSE");
			m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));

			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
		}

		public bool RequireUsername { get; set; }
		public bool RequirePassword { get; set; }

		public string Title { set { this.Text = value; } }
		public string Description { set { m_lblDescription.Text = value; } }

		public IImageLocation ImageLocation { get { return m_loc; } }

		#region Event Handlers

		#region Load
		private void DlgOpenStorageFileBrowser_Load(object sender, EventArgs e)
		{
			try
			{
				#region Destinations
				// add destinations to combobox
				m_cbxDestinations.Items.Clear();
				// Placeholder entry at index 0. Selecting it runs
				// Destinations_SelectedIndexChanged, which clears the list and m_locSelected
				// because it is not a BackupDestinationItem.
				m_cbxDestinations.Items.Add(StringTable.GetString("MSG_NONE_SELECTED"));
				m_cbxDestinations.SelectedIndex = 0;

				if (m_lDest == null)
				{
					m_lDest = m_Connection.GetBackupDestinations();
				}

				foreach (IImageLocation loc in m_lDest)
				{
					if (loc is IOstLocation)
					{
						m_cbxDestinations.Items.Add(new BackupDestinationItem(loc));
					}
				}

				// Preselects the entry whose Path matches the initial location. Through the
				// selection-changed handler, this also reads its file list.
				IOstLocation ostLoc = m_loc as IOstLocation;
				if (ostLoc != null)
				{
					SelectDestination(ostLoc);
				}
				#endregion

				m_iColumn = 0;
				m_bSortAscending = true;
				m_lvFiles.ListViewItemSorter = new FileFolderInfoComparer(m_iColumn, m_bSortAscending);

				// Idle is a static event, so the handler is removed again in FormClosed.
				Application.Idle += new EventHandler(Application_Idle);
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageFileBrowser.DlgOpenStorageFileBrowser_Load");
				AlertDialog.ShowError(Text, StringTable.GetString("TITLE_ERROR"), ex, this);
			}
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			if (m_bProcessFiles == true)
			{
				m_bProcessFiles = false;

				// A null Tag marks a row whose metadata has not been read yet. One thread is
				// started for the first such row; the break leaves the rest for later idle passes.
				foreach (FileFolderInfoItem item in m_lvFiles.Items)
				{
					if (item.Tag == null)
					{
						Thread readMetaThread = new Thread(ReadMetaData);
						readMetaThread.Start(item);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs on a worker thread. It copies the selected location and sets the file from the row
		/// name, so "backup.v2i" gives FileSpec "backup" and Extension ".v2i". It then opens the
		/// image, and an IImage5 result supplies the size and date. Tag records the outcome (the
		/// image, "Error" or the exception), so the row is never picked again.
		/// </summary>
		public void ReadMetaData(object data)
		{
			FileFolderInfoItem item = data as FileFolderInfoItem;
			if (item == null)
			{
				return;
			}

			try
			{
				string sMsg = string.Empty;
				SecureString ssPwd = new SecureString();
				bool bCancel = false;
				string sImgMeta = string.Empty;
				string sTranspMeta = string.Empty;

				// copy selected location and set file details
				IOstLocation loc = m_locSelected.Copy() as IOstLocation;
				string sFileName = item.Text;

				// make sure we get metadata for selected file
				if (loc != null)
				{
					loc.FileSpec = Path.GetFileNameWithoutExtension(sFileName);
					loc.Extension = Path.GetExtension(sFileName);

					IImageLocation location = loc;
					IImage img = UIMainUtils.GetImageForFile(this, m_Connection.Protector as IProtectorAuto4, sTranspMeta, ref sMsg, ref ssPwd, ref location, sImgMeta, ref bCancel, false);
					IImage5 img2 = img as IImage5;
					if (img2 != null)
					{
						item.FileSize = (ulong)img2.ImageFileSize();
						item.FileDate = Convert.ToDateTime(img2.Timestamp);

						// ShowProperties marshals itself onto the UI thread because this code runs
						// on a worker thread.
						item.ShowProperties();

						item.Tag = img;
					}
					else
					{
						item.Tag = "Error";
					}
				}
			}
			catch (Exception ex)
			{
				item.Tag = ex;
			}

			// Lets the next idle pass start a read for the next unread row.
			m_bProcessFiles = true;
		}
		#endregion

		
		#region OK/Cancel
		/// <summary>
		/// The OK button is only enabled while a row is selected, and MultiSelect is off, so
		/// SelectedItems[0] is that single row. The server, plugin, LSU and credential fields are
		/// copied from the chosen destination into m_loc.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			if (m_loc != null)
			{
				m_loc.OstPluginName = m_locSelected.OstPluginName;
				m_loc.ServerName = m_locSelected.ServerName;
				m_loc.LSU = m_locSelected.LSU;
				m_loc.NetworkUser = m_locSelected.NetworkUser;
				m_loc.EncryptedPassword = m_locSelected.EncryptedPassword;

				FileFolderInfoItem item = m_lvFiles.SelectedItems[0] as FileFolderInfoItem;
				string sFileName = item.Text;
				m_loc.FileSpec = Path.GetFileNameWithoutExtension(sFileName);
				m_loc.Extension = Path.GetExtension(sFileName);
			}

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		#endregion

		/// <summary>
		/// Replaces the rows with the files at the chosen destination that match the current
		/// pattern, defaulting to "*.*". It then sets the flag that starts the metadata reads.
		/// Errors are reported in a dialog.
		/// </summary>
		private void ReadFileList()
		{
			if (m_locSelected == null) return;

			// Processes pending window messages before the list is cleared and refilled.
			Application.DoEvents();

			m_lvFiles.BeginUpdate();
			m_lvFiles.Items.Clear();
			try
			{
				FileFilter currFilter = m_cbxFileType.SelectedItem as FileFilter;
				string sFilter = "*.*";
				if (currFilter != null)
				{
					sFilter = currFilter.Filter;
				}

				this.Cursor = Cursors.WaitCursor;
				List<IFileFolderInfo> files = m_Connection.GetFilesFromLocation(m_locSelected, sFilter, true);
				this.Cursor = Cursors.Default;

				if (files != null)
				{
					FileFolderInfoItem item = null;
					foreach (var file in files)
					{
						item = new FileFolderInfoItem(file);
						m_lvFiles.Items.Add(item);
					}
				}

				m_bProcessFiles = true;
			}
			catch (Exception ex)
			{
				ProtectorUtils.OutputDebugInfo(ex, "DlgOpenStorageFileBrowser.Lsu_SelectedIndexChanged");
				AlertDialog.ShowError(Text, StringTable.GetString("ESX_VERIFY_CREDENTIALS"), ex, this);
			}
			// This sits outside the try block, so it still pairs with BeginUpdate after an
			// exception has been shown.
			m_lvFiles.EndUpdate();
		}

		/// <summary>
		/// A real destination entry sets m_locSelected and lists its files. The placeholder entry
		/// empties the list instead.
		/// </summary>
		private void Destinations_SelectedIndexChanged(object sender, EventArgs e)
		{
			BackupDestinationItem item = m_cbxDestinations.SelectedItem as BackupDestinationItem;
			if (item != null)
			{
				IOstLocation loc = item.Location as IOstLocation;
				if (loc != null)
				{
					m_locSelected = loc;
					ReadFileList();
				}
			}
			else
			{
				m_lvFiles.Items.Clear();
				m_locSelected = null;
			}
		}

		/// <summary>
		/// For example, clicking Size selects column 1 ascending, and a second click flips it to
		/// descending. Assigning a new sorter makes the ListView re-sort.
		/// </summary>
		private void Files_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == m_iColumn)
			{
				m_bSortAscending = !m_bSortAscending;
			}
			else
			{
				m_iColumn = e.Column;
				m_bSortAscending = true;
			}

			m_lvFiles.ListViewItemSorter = new FileFolderInfoComparer(m_iColumn, m_bSortAscending);
		}

		private void FileType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_locSelected != null)
			{
				ReadFileList();
			}
		}

		private void Files_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_lvFiles.SelectedItems.Count > 0)
			{
				m_btnOK.Enabled = true;
			}
			else
			{
				m_btnOK.Enabled = false;
			}
		}

		/// <summary>
		/// Without this, the static Idle event would keep calling into the closed form and keep it
		/// referenced.
		/// </summary>
		private void DlgOpenStorageFileBrowser_FormClosed(object sender, FormClosedEventArgs e)
		{
			Application.Idle -= new EventHandler(Application_Idle);
		}
		#endregion

		#region Destination
		#region Button Click
		/// <summary>
		/// Starts from a copy of the chosen destination, or from a prototype location when none is
		/// chosen. The destination dialog edits that copy. On OK, AddBackUpDestination returns
		/// either the copy itself, meaning it is new, or a matching existing entry, and that result
		/// is then selected.
		/// </summary>
		private void Browse_Click(object sender, EventArgs e)
		{
			IOstLocation loc = null;

			if (m_locSelected != null)
			{
				loc = m_locSelected.Copy() as IOstLocation;
			}
			else
			{
				string sPath = ProtectorUtils.PROTOTYPE_OPEN_STORAGE_PATH;
				FolderLocation location = ProtectorUtils.GetLocationType(m_Connection, ref sPath);
				if (location == null)
				{
					location = ProtectorUtils.s_FolderLocTemplate;
				}
				loc = location.Copy() as IOstLocation;
			}

			if (loc != null)
			{
				DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, loc, m_lDest);
				dlg.Title = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION");
				dlg.Description = StringTable.GetString("LABEL_OPEN_STORAGE_BROWSE_DESC");
				dlg.ShowDialog(this);
				if (dlg.DialogResult == DialogResult.OK)
				{
					IImageLocation newDest = VProUtils.AddBackUpDestination(m_lDest, loc);
					if (newDest == loc)
					{
						// destination doesn't exist
						m_cbxDestinations.Items.Add(new BackupDestinationItem(loc));
					}
					
					SelectDestination(newDest as IOstLocation);
				}
			}
		}
		#endregion

		/// <summary>
		/// Matches entries by Path only and selects the first match, which triggers a file listing.
		/// With no match, the selection stays as it was.
		/// </summary>
		private void SelectDestination(IOstLocation ostLoc)
		{
			foreach (object item in m_cbxDestinations.Items)
			{
				if (item is BackupDestinationItem)
				{
					BackupDestinationItem bkItem = item as BackupDestinationItem;
					IOstLocation itemLoc = bkItem.Location as IOstLocation;
					if (itemLoc != null)
					{
						if (itemLoc.Path == ostLoc.Path)
						{
							m_cbxDestinations.SelectedItem = bkItem;
							break;
						}
					}
				}
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_cbxDestinations = new System.Windows.Forms.ComboBox();
			this.m_lblDestinations = new System.Windows.Forms.Label();
			this.m_lvFiles = new System.Windows.Forms.ListView();
			this.m_colName = new System.Windows.Forms.ColumnHeader();
			this.m_colSize = new System.Windows.Forms.ColumnHeader();
			this.m_colDate = new System.Windows.Forms.ColumnHeader();
			this.m_cbxFileType = new System.Windows.Forms.ComboBox();
			this.m_lblFilterFiles = new System.Windows.Forms.Label();
			this.m_btnBrowseOpenStorage = new UI.Controls.SymButton();
			this.m_ttBrowseOpenStorage = new System.Windows.Forms.ToolTip(this.components);
			this.m_btnHiddenBrowseOpenStorage = new UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Controls.Add(this.m_btnCancel);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 379);
			this.BaseButtonBar.Size = new System.Drawing.Size(474, 40);
			this.BaseButtonBar.TabIndex = 0;
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_btnHiddenBrowseOpenStorage);
			this.ContentArea.Controls.Add(this.m_btnBrowseOpenStorage);
			this.ContentArea.Controls.Add(this.m_cbxFileType);
			this.ContentArea.Controls.Add(this.m_lblFilterFiles);
			this.ContentArea.Controls.Add(this.m_lvFiles);
			this.ContentArea.Controls.Add(this.m_cbxDestinations);
			this.ContentArea.Controls.Add(this.m_lblDestinations);
			this.ContentArea.Controls.Add(this.m_lblDescription);
			this.ContentArea.Size = new System.Drawing.Size(474, 379);
			// 
			// m_lblDescription
			// 
			this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lblDescription.Location = new System.Drawing.Point(12, 11);
			this.m_lblDescription.Name = "m_lblDescription";
			this.m_lblDescription.Size = new System.Drawing.Size(450, 33);
			this.m_lblDescription.TabIndex = 0;
			this.m_lblDescription.Text = "*Select an existing OpenStorage destination or enter the path.";
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.Enabled = false;
			this.m_btnOK.Location = new System.Drawing.Point(313, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 0;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(394, 10);
			this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancel.Name = "m_btnCancel";
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Text = "*Cancel";
			this.m_btnCancel.UseVisualStyleBackColor = false;
			this.m_btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// m_cbxDestinations
			// 
			this.m_cbxDestinations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxDestinations.FormattingEnabled = true;
			this.m_cbxDestinations.Location = new System.Drawing.Point(15, 63);
			this.m_cbxDestinations.Name = "m_cbxDestinations";
			this.m_cbxDestinations.Size = new System.Drawing.Size(417, 21);
			this.m_cbxDestinations.TabIndex = 2;
			this.m_cbxDestinations.SelectedIndexChanged += new System.EventHandler(this.Destinations_SelectedIndexChanged);
			// 
			// m_lblDestinations
			// 
			this.m_lblDestinations.AutoSize = true;
			this.m_lblDestinations.Location = new System.Drawing.Point(12, 47);
			this.m_lblDestinations.Name = "m_lblDestinations";
			this.m_lblDestinations.Size = new System.Drawing.Size(136, 13);
			this.m_lblDestinations.TabIndex = 1;
			this.m_lblDestinations.Text = "*OpenStorage destinations:";
			// 
			// m_lvFiles
			// 
			this.m_lvFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.m_colName,
				this.m_colSize,
				this.m_colDate});
			this.m_lvFiles.Location = new System.Drawing.Point(15, 90);
			this.m_lvFiles.MultiSelect = false;
			this.m_lvFiles.Name = "m_lvFiles";
			this.m_lvFiles.Size = new System.Drawing.Size(447, 227);
			this.m_lvFiles.TabIndex = 4;
			this.m_lvFiles.UseCompatibleStateImageBehavior = false;
			this.m_lvFiles.View = System.Windows.Forms.View.Details;
			this.m_lvFiles.SelectedIndexChanged += new System.EventHandler(this.Files_SelectedIndexChanged);
			this.m_lvFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.Files_ColumnClick);
			// 
			// m_colName
			// 
			this.m_colName.Text = "*Name";
			this.m_colName.Width = 165;
			// 
			// m_colSize
			// 
			this.m_colSize.Text = "*Size";
			this.m_colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_colSize.Width = 75;
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 125;
			// 
			// m_cbxFileType
			// 
			this.m_cbxFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbxFileType.FormattingEnabled = true;
			this.m_cbxFileType.Location = new System.Drawing.Point(15, 346);
			this.m_cbxFileType.Name = "m_cbxFileType";
			this.m_cbxFileType.Size = new System.Drawing.Size(447, 21);
			this.m_cbxFileType.TabIndex = 6;
			this.m_cbxFileType.SelectedIndexChanged += new System.EventHandler(this.FileType_SelectedIndexChanged);
			// 
			// m_lblFilterFiles
			// 
			this.m_lblFilterFiles.AutoSize = true;
			this.m_lblFilterFiles.Location = new System.Drawing.Point(12, 330);
			this.m_lblFilterFiles.Name = "m_lblFilterFiles";
			this.m_lblFilterFiles.Size = new System.Drawing.Size(70, 13);
			this.m_lblFilterFiles.TabIndex = 5;
			this.m_lblFilterFiles.Text = "*Files of type:";
			// 
			// m_btnBrowseOpenStorage
			// 
			this.m_btnBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnBrowseOpenStorage.Image = global::VPro.GaldaLia.Properties.Resources.OstFolderOpen16;
			this.m_btnBrowseOpenStorage.Location = new System.Drawing.Point(438, 61);
			this.m_btnBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnBrowseOpenStorage.Name = "m_btnBrowseOpenStorage";
			this.m_btnBrowseOpenStorage.Size = new System.Drawing.Size(24, 24);
			this.m_btnBrowseOpenStorage.TabIndex = 3;
			this.m_btnBrowseOpenStorage.UseVisualStyleBackColor = false;
			this.m_btnBrowseOpenStorage.Click += new System.EventHandler(this.Browse_Click);
			// 
			// m_btnHiddenBrowseOpenStorage
			// 
			this.m_btnHiddenBrowseOpenStorage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btnHiddenBrowseOpenStorage.Location = new System.Drawing.Point(-1000, -1000);
			this.m_btnHiddenBrowseOpenStorage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnHiddenBrowseOpenStorage.Name = "m_btnHiddenBrowseOpenStorage";
			this.m_btnHiddenBrowseOpenStorage.Size = new System.Drawing.Size(75, 23);
			this.m_btnHiddenBrowseOpenStorage.TabIndex = 1000;
			this.m_btnHiddenBrowseOpenStorage.TabStop = false;
			this.m_btnHiddenBrowseOpenStorage.Text = "*Hidden Browse";
			this.m_btnHiddenBrowseOpenStorage.UseVisualStyleBackColor = false;
			this.m_btnHiddenBrowseOpenStorage.Click += new System.EventHandler(this.Browse_Click);
			// 
			// DlgOpenStorageFileBrowser
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(474, 419);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgOpenStorageFileBrowser";
			this.Text = "*Browse for OpenStorage File";
			this.Load += new System.EventHandler(this.DlgOpenStorageFileBrowser_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DlgOpenStorageFileBrowser_FormClosed);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// A list row built from IFileFolderInfo. Name, size and date are copied into properties so the
	/// metadata thread can replace them, and ShowProperties then redraws the row.
	/// </summary>
	public class FileFolderInfoItem : ListViewItem
	{
		public const int COL_NAME = 0;
		public const int COL_SIZE = 1;
		public const int COL_DATE = 2;

		IFileFolderInfo m_info = null;
		public string FileName { get; set; }
		public ulong FileSize { get; set; }
		public DateTime FileDate { get; set; }
		public FileFolderInfoItem(IFileFolderInfo info)
		{
			m_info = info;
			FileName = m_info.Name;
			FileSize = m_info.PhysicalSize;
			FileDate = m_info.DateModified;
			ShowProperties();
		}

		public IFileFolderInfo Info
		{
			get
			{
				return m_info;
			}
		}

		public delegate void ShowPropertiesDelegate();

		/// <summary>
		/// Called from a worker thread, it re-runs itself on the ListView's thread through Invoke.
		/// Before the row is added, ListView is null, so the subitems are built directly.
		/// </summary>
		public void ShowProperties()
		{
			if (ListView != null && ListView.InvokeRequired)
			{
				ListView.Invoke(new ShowPropertiesDelegate(ShowProperties));
			}
			else
			{
				// Rebuilds all three subitems in column order, so their indices match the COL_
				// constants.
				SubItems.Clear();
				SubItems.Insert(COL_NAME, new ListViewSubItem(this, FileName));
				SubItems.Insert(COL_SIZE, new ListViewSubItem(this, UIMainUtils.GetSizeString(FileSize, 0)));
				SubItems.Insert(COL_DATE, new ListViewSubItem(this, string.Format("{0} {1}", FileDate.ToShortDateString(), FileDate.ToShortTimeString())));
			}
		}
	}

	/// <summary>
	/// Rows with a null item sort first, and non-row objects compare as equal. Descending order
	/// negates the result, and any exception during comparison counts as equal.
	/// </summary>
	public class FileFolderInfoComparer : IComparer
	{
		int m_iColumn = 0;
		bool m_bAscending = true;
		public FileFolderInfoComparer(int nColumn, bool bAscending)
		{
			m_iColumn = nColumn;
			m_bAscending = bAscending;
		}

		int IComparer.Compare(Object x, Object y)
		{
			if (x == null) return -1;
			if (y == null) return 1;

			int CompareResult = 0;

			FileFolderInfoItem itemX = x as FileFolderInfoItem;
			FileFolderInfoItem itemY = y as FileFolderInfoItem;

			if (itemX == null || itemY == null) return 0;

			try
			{
				switch (m_iColumn)
				{
					case FileFolderInfoItem.COL_NAME:
						CompareResult = itemX.Info.Name.CompareTo(itemY.FileName);
						break;
					case FileFolderInfoItem.COL_SIZE:
						CompareResult = itemX.FileSize.CompareTo(itemY.FileSize);
						break;
					case FileFolderInfoItem.COL_DATE:
						CompareResult = DateTime.Compare(itemX.FileDate, itemY.FileDate);
						break;
					default:
						// Other columns fall back to comparing the subitem text.
						CompareResult = itemX.SubItems[m_iColumn].Text.CompareTo(itemY.SubItems[m_iColumn].Text);
						break;
				}

				if (!m_bAscending)
				{
					CompareResult *= -1;
				}
			}
			catch (Exception)
			{
				CompareResult = 0;
			}

			return CompareResult;
		}
	}

	/// <summary>
	/// Pairs a display name with a file pattern. ToString returns the name so the combo box shows
	/// it, and ReadFileList passes Filter on to the connection.
	/// </summary>
	public class FileFilter
	{
		public string Name { get; set; }
		public string Filter { get; set; }
		public FileFilter(string sName, string sFilter)
		{
			Name = sName;
			Filter = sFilter;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
