/*
 * Represents a folder as a list view row in the restore browser, filling name and parent-folder
 * columns and leaving size and date blank. It also offers ReplaceWellKnownFolders, which both file
 * and folder rows use to show a labelled prefix in place of a known path. One constructor
 * normalizes a full path. The other turns the parent into a root-relative path and keeps the
 * original drive letter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Text;

namespace VPro.GaldaLia
{
	/// <summary>
	/// A list view row for a folder; sorted alongside RestoreFileItem rows by
	/// RestoreFileItemComparer.
	/// </summary>
	public class RestoreFolderItem : ListViewItem
	{
		string m_sFolder;
        string m_sName;
        string m_sParentFolder;

        /// <summary>
        /// Remains null for folders built by the single-argument constructor.
        /// </summary>
        string m_sOrigDriveLetter = null;

        // When the nth volume from image is loaded
        //
		public RestoreFolderItem( string sFolder)
		{
			// The name and parent come from the normalized path; a drive root has no parent, so
			// its parent column is "".
			m_sFolder = UIMainUtils.NormalizePath(sFolder);
            DirectoryInfo di = new DirectoryInfo(m_sFolder);
            m_sName = di.Name;
            if (di.Parent != null)
            {
                m_sParentFolder = di.Parent.FullName;
            }
            else
            {
                m_sParentFolder = "";
            }
        }

        // When interface is CFileFinder11.GetDirContents
        public RestoreFolderItem(string sFolder, string sRootFolder, string origDriveLetter)
        {
            // Unlike the other constructor, the path is not normalized, and it is kept in Tag.
            m_sFolder = sFolder;
            DirectoryInfo di = new DirectoryInfo(m_sFolder);
            m_sName = di.Name;
            if (di.Parent != null)
            {
                string sParentFolder = di.Parent.FullName;
                // The same root-stripping as for files: root "C:\mnt\" with parent "C:\mnt\docs"
                // gives "\docs".
                if (sRootFolder != null)
                    sParentFolder = sParentFolder.Substring(sRootFolder.Length - 1);
                if (sParentFolder.Length == 0)
                    sParentFolder = "";
                m_sParentFolder = sParentFolder;
            }
            else
            {
                // When the folder has no parent, the root prefix is cut from its name instead.
                if (sRootFolder != null)
                    m_sName = m_sName.Substring(sRootFolder.Length - 1);

                m_sParentFolder = "";
            }

            m_sOrigDriveLetter = origDriveLetter;  // used for changed hdd mappings scenario (ie restored to a different drive letter)

            Tag = m_sFolder;

        }
        
        public void ShowProperties()
        {
            ShowProperties(null);
        }

        public void ShowProperties(System.Collections.Hashtable htFolders)
        {
            try
            {
                SubItems.Clear();
                SubItems.Insert(0, new ListViewItem.ListViewSubItem(this, m_sName));
                // Size and date cells are empty strings so the row has all four columns the
                // comparer indexes.
                SubItems.Insert(1, new ListViewItem.ListViewSubItem(this, ""));
                SubItems.Insert(2, new ListViewItem.ListViewSubItem(this, ""));
                if (htFolders == null)
                    SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, m_sParentFolder));
                else
                {
                    string sFolder = ReplaceWellKnownFolders(htFolders, m_sParentFolder);
                    SubItems.Insert(3, new ListViewItem.ListViewSubItem(this, sFolder));
                }
                ImageIndex = ImageService.GetImageIndex(ImageService.Image16.FILETYPE_FOLDER);
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_READING_DB_ITEMS");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }
       
        public string FolderName
        {
            get
            {
                return m_sFolder;
            }
        }

        public string OrigDriveLetter
        {
            get
            {
                return m_sOrigDriveLetter;
            }
        }

        public string ParentFolderName
        {
            get
            {
                return m_sParentFolder;
            }
        }

        /// <summary>
        /// Replaces the first matching key prefix with "&lt;label&gt;" while keeping the original
        /// casing of the rest. Keys are tested against the lower-cased path, so only lower-case
        /// keys can match. Which key wins among several matches depends on Hashtable enumeration
        /// order.
        /// </summary>
        public static string ReplaceWellKnownFolders(System.Collections.Hashtable htFolders, string sIncomingFolder)
        {
            bool hitWellKnownFolder = false;
            string sFolderLC = sIncomingFolder.ToLower();
            foreach (string sWellKnownFolder in htFolders.Keys)
            {
                if (sFolderLC.StartsWith(sWellKnownFolder))
                {
                    sFolderLC = "<" + (string)htFolders[sWellKnownFolder] + ">";
                    // Keeps from the key's last character on: key "c:\windows\" (11 chars) with
                    // label "Windows" turns "C:\Windows\System32" into "<Windows>\System32".
                    sFolderLC = sFolderLC + sIncomingFolder.Substring(sWellKnownFolder.Length - 1);
                    hitWellKnownFolder = true;
                    break;

                }
            }
            // With no match, the incoming path is returned unchanged, not the lower-cased copy.
            if (!hitWellKnownFolder)
            {
                sFolderLC = sIncomingFolder;
            }
            return sFolderLC;
        }
    }
}
