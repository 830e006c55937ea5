/*
 * A small help entry that shows an icon, a bold link-style header and a description, and reports
 * activation through a single OnItemClick event. Clicking the icon or the header, or pressing
 * Enter while the header has focus, raises that event with the control itself as sender. Header,
 * Description and HelpItemIcon are write-only and go straight into the child controls; URL is only
 * held here for whoever handles the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for UCtrlUserAssistanceItem.
    /// </summary>
    public partial class UCtrlUserAssistanceItem : UserControl
    {
        /// <summary>
        /// Defines a new event
        /// </summary>
        public event EventHandler OnItemClick;

        private String m_sURL;

        public String Header
        {
            set
            {
                this.helpHeaderLinkLabel.Text = value;
            }
        }

        public String Description
        {
            set
            {
                helpDescriptionLabel.Text = value;
            }
        }

        public Image HelpItemIcon
        {
            set
            {
                helpIconPictureBox.Image = value;
            }
        }

        public String URL
        {
            get
            {
                return m_sURL;
            }
            set
            {
                m_sURL = value;
            }
        }

        /// <summary>
        /// Raises the OnItemClick event when the picture box or the link label is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void helpIconPictureBox_Click(object sender, EventArgs e)
        {
            // The sender is replaced by this control, so a handler can read URL from it whichever
            // child was clicked.
            if (OnItemClick != null) OnItemClick(this, e);
        }

        private void helpHeaderLinkLabel_Click(object sender, EventArgs e)
        {
            if (OnItemClick != null) OnItemClick(this, e);
        }

        private void helpHeaderLinkLabel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Enter is caught in PreviewKeyDown so the keyboard path matches a click; the key
            // arguments are passed on as the event's EventArgs.
            if (e.KeyCode == Keys.Enter)
            {
                if (OnItemClick != null) OnItemClick(this, e);
            }
        }

        #region Construction
        public UCtrlUserAssistanceItem() : base()
        {            
            InitializeComponent();       
        }

        public UCtrlUserAssistanceItem(String helpItemName)
            : base()
        {
            InitializeComponent();
            // Set after InitializeComponent, which assigns the default name, so the given name
            // replaces it.
            this.Name = helpItemName;
        }
        #endregion		
    }
}
