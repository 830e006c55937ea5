/*
 * Holds a display text, an enabled flag and a DlgFileFolder.SearchView value for one entry, and
 * treats an entry whose view is SV_UNKNOWN as a header.
 */
using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    class SearchMethodLbxItem
    {
        private String m_Text;
        private bool m_bIsEnabled;
        private DlgFileFolder.SearchView m_sView;

        public SearchMethodLbxItem( string text, DlgFileFolder.SearchView sView )
        {
            m_Text = text;
            // New items start enabled; only the ItemEnabled setter changes the flag afterwards.
            m_bIsEnabled = true;
            m_sView = sView;
        }

        public bool ItemEnabled
        {
            get { return m_bIsEnabled; }
            set { m_bIsEnabled = value; }
        }

        public bool IsHeader()
        {
            return m_sView == DlgFileFolder.SearchView.SV_UNKNOWN;
        }

        public DlgFileFolder.SearchView ViewType
        {
            get { return m_sView; }
        }

        public override string ToString()
        {
            // Returns the constructor's text unchanged, so anything that displays the item through
            // ToString shows that text.
            return m_Text;
        }

    }/*end class SearchMethodLbxItem*/

}/*end namespace VPro.GaldaLia*/
