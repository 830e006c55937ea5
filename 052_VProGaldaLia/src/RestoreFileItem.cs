/*
 * Wraps one restorable file as a list view row and sorts such rows in a restore browser.
 * RestoreFileItem builds from either a backed-up file record or a FileInfo from a mounted or
 * browsed folder, then fills its four columns when ShowProperties is called.
 * RestoreFileItemComparer orders rows by one of those columns. It also places RestoreFolderItem
 * rows ahead of file rows. The comparer relies on the column indexes defined here matching the
 * order in which ShowProperties inserts subitems.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A list view row for one file, exposing raw values (size, timestamp) for sorting and
	/// formatted strings for display.
	/// </summary>
	public class RestoreFileItem : ListViewItem
	{
		/// <summary>
		/// Column indexes shared by ShowProperties (insert positions) and RestoreFileItemComparer
		/// (sort keys); they must stay in step.
		/// </summary>
		public const int COLUMN_FILENAME = 0;
		public const int COLUMN_SIZE = 1;
		public const int COLUMN_DATETIME = 2;
        public const int COLUMN_FOLDERNAME = 3;


		/// <summary>
		/// Image list index for the row icon, set in both constructors and applied in
		/// ShowProperties.
		/// </summary>
		int m_Icon;

		string m_sFileName;
		string m_sFolderName;
		DateTime m_dtTimestamp;
		ulong m_ulFileId;
		ulong m_ulFileSize;
		
		// Used for backup
		string m_sBackupPathRaw;
        /// <summary>
        /// Display form of m_sBackupPathRaw, computed on first read of BackupPath; null means not
        /// yet computed.
        /// </summary>
        string m_sBackupPath;
        
        /// <summary>
        /// Media type after mapping to a localized label.
        /// </summary>
        string m_sBackupType;
        /// <summary>
        /// Snapshot time already formatted for display.
        /// </summary>
        string m_sBackupTime;
        
        /// <summary>
        /// Builds from a backed-up file record; m_sBackupPath is left null so BackupPath resolves
        /// the raw media path lazily.
        /// </summary>
        public RestoreFileItem( FileBackup.BackedUpFileInfo bfi)
		{
			m_sFileName = bfi.SrcName;
            m_sFolderName = UIMainUtils.NormalizePath(bfi.SrcDirPath);
			m_dtTimestamp = bfi.SrcModTime;
			m_ulFileId = (ulong)bfi.BackedUpFileID;
			m_ulFileSize = (ulong)bfi.SrcSize;

			// for backup
			m_sBackupPathRaw = bfi.BackupMediaPath;

            m_sBackupType = bfi.BackupMediaType;
            // Known media type codes map to localized labels; any other code is shown as it came
            // from the record.
            switch (bfi.BackupMediaType)
            {
                case "Fixed":
                    m_sBackupType = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_LOCAL");
                    break;
                case "Removable":
                    m_sBackupType = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_REMOVABLE");
                    break;
                case "CD-DVD":
                    m_sBackupType = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_OPTICAL");
                    break;
                case "Remote":
                    m_sBackupType = Resources.StringTable.GetString("UIM_MSG_FILE_SYSTEM_TYPE_NETWORK");
                    break;
                default:
                    m_sBackupType = bfi.BackupMediaType;
                    break;
            }

            // Formatted once here with the fixed format info and the general short pattern ("g"),
            // after converting to local time.
            System.DateTime creationDate = bfi.SnapTime;
            DateTimeFormatInfo dtFmt = VProUtils.GetFixedDateTimeFormatInfo();
            m_sBackupTime = creationDate.ToLocalTime().ToString("g", dtFmt);            

            m_Icon = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FILE);
		}


        // when interface is CFileFinder11.GetDirContents
        string m_origDriveLetter = "";
        /// <summary>
        /// Builds from a file found on disk. FileId is 0 and backup fields are empty because no
        /// backup record exists; the full path goes in Tag.
        /// </summary>
        public RestoreFileItem(System.IO.FileInfo fi, string sRootFolder, string origDriveLetter)
        {
            m_sFileName = fi.Name;

            string sFolder = fi.DirectoryName;
            // Strips the root but keeps its last character, so the result starts with a separator:
            // root "C:\mnt\" (7 chars) and directory "C:\mnt\docs" give Substring(6) = "\docs".
            if (sRootFolder != null)
                sFolder = sFolder.Substring(sRootFolder.Length - 1);
            // A file directly under the root has DirectoryName "C:\mnt" (6 chars), so Substring(6)
            // is empty and the folder is shown as "\".
            if (sFolder.Length == 0)
                sFolder = "\\";
            m_sFolderName = sFolder;

            m_dtTimestamp = fi.LastWriteTime;
            m_ulFileId = 0;
            m_ulFileSize = (ulong)fi.Length;
            m_sBackupPath = "";

            m_sBackupType = "";
            m_origDriveLetter = origDriveLetter;  // used for changed hdd mappings scenario (ie restored to a different drive letter)
            m_sBackupTime = "";

            m_Icon = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FILE);

            // The full on-disk path is kept in Tag, unlike FolderName, which holds only the
            // root-relative form.
            Tag = fi.FullName;
        }

        public string FileName
        {
		    get { return m_sFileName; }
	    }
	    public string FolderName
        {
		    get { return m_sFolderName; }
	    }
        public ulong FileId
        {
		    get { return m_ulFileId; }
	    }
	    public ulong FileSize
        {
		    get { return m_ulFileSize; }
	    }
	    /// <summary>
	    /// Formatted size for the size column; sorting uses the raw FileSize instead.
	    /// </summary>
	    public string FileSizeString
        {
            get { return UIMainUtils.GetSizeString(m_ulFileSize); }
	    }
	    public DateTime Timestamp
        {
            get { return m_dtTimestamp; }
        }

        public string LocalDateTime
        {
            get
            {
                DateTimeFormatInfo dtFmt = VProUtils.GetFixedDateTimeFormatInfo();
                return m_dtTimestamp.ToLocalTime().ToString("g", dtFmt);
            }
        }
        /// <summary>
        /// Unlike LocalDateTime and LocalTime, the Utc properties format the stored value without
        /// converting it to local time.
        /// </summary>
        public string UtcDate
        {
            get
            {
                DateTimeFormatInfo dtFmt = VProUtils.GetFixedDateTimeFormatInfo();
                return m_dtTimestamp.ToString("d", dtFmt);
            }
        }
        public string LocalTime
        {
            get
            {
                DateTimeFormatInfo dtFmt = VProUtils.GetFixedDateTimeFormatInfo();
                return m_dtTimestamp.ToLocalTime().ToString("t", dtFmt);
            }
        }
        public string UtcTime
        {
            get
            {
                DateTimeFormatInfo dtFmt = VProUtils.GetFixedDateTimeFormatInfo();
                return m_dtTimestamp.ToString("t", dtFmt);
            }
        }
        
        /// <summary>
        /// Lazily resolves the display path once and caches it. Items from the FileInfo constructor
        /// return "" here, because that constructor sets m_sBackupPath to "".
        /// </summary>
        public string BackupPath
        {
            get
            {
                if (m_sBackupPath == null)
                {
                    // Volume GUID paths are turned into a display path by parsing them as an
                    // external location; other paths are only normalized.
                    if (m_sBackupPathRaw.StartsWith(@"\\?\Volume{", StringComparison.CurrentCultureIgnoreCase))
                    {
                        VProObj.ExternalLocation extloc = new VProObj.ExternalLocationClass();
                        extloc.Parse(m_sBackupPathRaw);
                        m_sBackupPath = extloc.DisplayPath;
                    }
                    else
                        m_sBackupPath = UIMainUtils.NormalizePath(m_sBackupPathRaw);
                }
                return m_sBackupPath;
            }
        }
        public string BackupType
        {
            get
            {
                return m_sBackupType;
            }
        }
        public string BackupTime
        {
            get
            {
                return m_sBackupTime;
            }
        }

        public string OrigDriveLetter
        {
            get
            {
                return m_origDriveLetter;
            }
        }

        public void ShowProperties()
        {
            ShowProperties(null);
        }
        /// <summary>
        /// Rebuilds all four subitems in column order. When a folder map is passed, well-known
        /// folder prefixes in the folder column are replaced by bracketed labels.
        /// </summary>
        public void ShowProperties(System.Collections.Hashtable htFolders)
        {
            try
            {
                SubItems.Clear();

                SubItems.Insert(0, new ListViewItem.ListViewSubItem(this, FileName));
                SubItems.Insert(1, new ListViewItem.ListViewSubItem(this, FileSizeString));
                SubItems.Insert(2, new ListViewItem.ListViewSubItem(this, LocalDateTime));
                if (htFolders == null)
                    SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, FolderName));
                else
                {
                    string sFolder = RestoreFolderItem.ReplaceWellKnownFolders(htFolders, FolderName);
                    SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, sFolder));
                }
                ImageIndex = m_Icon;
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_READING_DB_ITEMS");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }
    }

    /// <summary>
    /// Sorts by one column with optional reversal. Null rows sort first, folders sort before files
    /// in either direction, and rows of other kinds compare equal.
    /// </summary>
    public class RestoreFileItemComparer : System.Collections.IComparer
	{
		public int Column;
		public bool Ascending;

		public RestoreFileItemComparer( int nColumn, bool bAscending)
		{
			Column = nColumn;
			Ascending = bAscending;
		}

		int System.Collections.IComparer.Compare( object x, object y)
		{
			if ( x == null )
				return -1;
			if ( y == null )
				return 1;

			int compare = 0;

			if( x is RestoreFileItem && y is RestoreFileItem)
			{
				try
				{
					switch( Column)
					{
						case RestoreFileItem.COLUMN_SIZE:
							compare = ((RestoreFileItem)x).FileSize.CompareTo(((RestoreFileItem)y).FileSize);
							break;
                        case RestoreFileItem.COLUMN_DATETIME:
                            compare = ((RestoreFileItem)x).Timestamp.CompareTo(((RestoreFileItem)y).Timestamp);
                            break;
						case RestoreFileItem.COLUMN_FILENAME:
                        case RestoreFileItem.COLUMN_FOLDERNAME:
                            // Name and folder sort on the shown subitem text, so ShowProperties
                            // must have run first. A column value not listed in the switch leaves
                            // compare at 0.
                            compare = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
					}

					// Reversal applies only to same-kind pairs; the folder-before-file result
					// below is not reversed.
					if( !Ascending)
						compare *= -1;

				}
				catch( Exception )
				{
					compare = 0;
				}

			}
			else if( x is RestoreFolderItem && y is RestoreFolderItem)
			{
				try
				{
					switch( Column)
					{
						case RestoreFileItem.COLUMN_SIZE:
						case RestoreFileItem.COLUMN_DATETIME:
							// Folder rows have blank size and date cells, so those columns order
							// folders by name instead.
							compare = ((ListViewItem)x).SubItems[RestoreFileItem.COLUMN_FILENAME].Text.CompareTo(((ListViewItem)y).SubItems[RestoreFileItem.COLUMN_FILENAME].Text);
							break;
                        case RestoreFileItem.COLUMN_FILENAME:
                        case RestoreFileItem.COLUMN_FOLDERNAME:
                            compare = ((ListViewItem)x).SubItems[Column].Text.CompareTo(((ListViewItem)y).SubItems[Column].Text);
							break;
					}									
	
					if( !Ascending)
						compare *= -1;

				}
				catch
				{
					compare = 0;
				}
			}
			else if( x is RestoreFolderItem && y is RestoreFileItem)
			{
				compare = -1;
			}
			else if( x is RestoreFileItem && y is RestoreFolderItem)
			{
				compare = 1;
			}

			return compare;
		}
	}
}
