/*
 * Shows a web page in a dialog. The constructor puts the given address in the title bar and, when
 * the address is not empty, loads it in the embedded browser. The OK button closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace IFrameSDK._Setup
{
    #region Help Form
    /// <summary>
    ///  Description of FormHelp.
    /// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class FormHelp : Form
    {
        private Uri m_Uri;
        public FormHelp(string sUrl)
        {
            InitializeComponent();
            this.Text = sUrl.ToString() ;
            // An empty address skips the Uri constructor, which would throw on an empty absolute
            // address, so the browser keeps the empty relative Url the designer set.
            if (sUrl.Length > 0)
            {
                m_Uri = new Uri(sUrl);
                webBrowser.Url = m_Uri;
            }
        }

        void buttonOK_Click(object sender, EventArgs e)
        {
            Close();

        }
    }
    #endregion
}
