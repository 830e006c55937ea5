using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Browse button of the recovery-disk source page: its menu picks a folder or an ISO file, and
    /// the typed location switches the mode (a name ending in ".iso" is an ISO file).
    /// </summary>
    public class UCtrlModifiableSRDSourceBrowse : UserControl
    {
        public enum BrowseType
        {
            Folder,
            IsoFile
        }

        public delegate void BrowseClickHandler(BrowseType browseType);

        public event BrowseClickHandler BrowseClick;

        private Button m_btnBrowse;
        private ContextMenuStrip m_menuBrowse;
        private BrowseType m_currentBrowseType = BrowseType.Folder;

        public UCtrlModifiableSRDSourceBrowse()
        {
            m_menuBrowse = new ContextMenuStrip();
            m_menuBrowse.Items.Add(Resources.StringTable.GetString("UIM_MENU_BROWSE_FOLDER"), null, delegate { OnBrowse(BrowseType.Folder); });
            m_menuBrowse.Items.Add(Resources.StringTable.GetString("UIM_MENU_BROWSE_ISO_FILE"), null, delegate { OnBrowse(BrowseType.IsoFile); });
            m_btnBrowse = new Button();
            m_btnBrowse.Dock = DockStyle.Fill;
            // The menu opens just below the button.
            m_btnBrowse.Click += delegate { m_menuBrowse.Show(m_btnBrowse, 0, m_btnBrowse.Height); };
            Controls.Add(m_btnBrowse);
        }

        public string BrowseButtonText
        {
            get { return m_btnBrowse.Text; }
            set { m_btnBrowse.Text = value; }
        }

        public BrowseType CurrentBrowseType
        {
            get { return m_currentBrowseType; }
        }

        public void SetBrowseTypeByLocation(string location)
        {
            // The check trims and ignores case, so " D:\boot.ISO " is an ISO file. A null
            // location, or anything else, means a folder.
            m_currentBrowseType = (location != null && location.Trim().EndsWith(".iso", StringComparison.OrdinalIgnoreCase)) ? BrowseType.IsoFile : BrowseType.Folder;
        }

        private void OnBrowse(BrowseType browseType)
        {
            // The mode is set before the event, so handlers reading CurrentBrowseType see the new
            // mode.
            m_currentBrowseType = browseType;
            if (BrowseClick != null)
                BrowseClick(browseType);
        }
    }
}
