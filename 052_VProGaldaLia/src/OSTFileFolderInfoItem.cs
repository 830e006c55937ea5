/*
 * Wraps a file or folder record as a list row. The constructor copies the name, physical size and
 * modification date into settable properties, then builds three subitems at the column indices
 * that the comparer also uses. ShowProperties can be called again to rebuild the row text after
 * those properties change.
 */
using System;
using System.Windows.Forms;
using VProObj;

namespace VPro.GaldaLia
{
    public class OSTFileFolderInfoItem : ListViewItem
    {
        public delegate void ShowPropertiesDelegate();

        public const int COL_NAME = 0;
        public const int COL_SIZE = 1;
        public const int COL_DATE = 2;

        public string FileName { set; get; }
        public ulong FileSize { set; get; }
        public DateTime FileDate { set; get; }

        /// <summary>
        /// File/Folder info from backup device
        /// </summary>
        private IFileFolderInfo m_info;

        public OSTFileFolderInfoItem(IFileFolderInfo info)
        {
            m_info = info;

            FileName = m_info.Name;
            FileSize = m_info.PhysicalSize;
            FileDate = m_info.DateModified;

            ShowProperties();
        }


        /// <summary>
        /// File folder info
        /// </summary>
        public IFileFolderInfo Info
        {
            get { return m_info; }
        }

        public void ShowProperties()
        {
            // An item not yet added to a list has no ListView and is filled in directly.
            // Otherwise, a call from another thread is re-run on the list's UI thread.
            if (this.ListView != null && this.ListView.InvokeRequired)
            {
                this.ListView.Invoke(new ShowPropertiesDelegate(this.ShowProperties));
                return;
            }
            // Clearing first keeps the row at three subitems on every call, so the inserts at 0, 1
            // and 2 land in column order.
            SubItems.Clear();
            //file name
            SubItems.Insert(COL_NAME, new ListViewSubItem(this, FileName));
            //file size
            SubItems.Insert(COL_SIZE, new ListViewSubItem(this, UIMainUtils.GetSizeString(FileSize, 0)));
            //file date
            SubItems.Insert(COL_DATE, new ListViewSubItem(this, String.Format("{0} {1}", FileDate.ToShortDateString(), FileDate.ToShortTimeString())));
        }
    }
}
