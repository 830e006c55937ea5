using System;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog that hosts a single page so that it can be tested on its own.
    /// </summary>
    /// 
    public partial class UCtrlTestForm : UI.Forms.BaseDialog
    {
        /// <summary>
        /// Assigned in the constructor and handed to the shown page again on each Refresh.
        /// </summary>
        private VProConnection connection;
        private UserControl userCtl;


        public UCtrlTestForm(VProConnection vProConn)
        {
            if (userCtl == null)
            {
                userCtl = null;
            }
            InitializeComponent();
            connection = vProConn;

        }//UCtrlTestForm

        #region public

        public void UpdateSelectedPage(AdvPageBase page, String title)
        {
            // Takes the previous page out of the panel so only one page is shown; the removed page
            // is not disposed here.
            this.pnlBase.Controls.Remove(userCtl);
            //create the new selected user control
            userCtl = page;
            // Fill makes the page take the whole panel.
            userCtl.Dock = DockStyle.Fill;
            this.pnlBase.Controls.Add(userCtl);
            this.ResumeLayout(false);
            // Keeps the same prefix as the designer title, followed by the page title.
            this.Text = "User Control Test Dialog - " + title;
        }


       #endregion

        #region localization
        /// <summary>
        /// Localizes text in the dialog
        /// </summary>
        public override void LocalizeText()
        {
            this.btnOk.Text = "OK";
        }//LocalizeText()
        #endregion

        private void UCtrlTestForm_Activated(object sender, EventArgs e)
        {

        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Only pages derived from AdvPageBase receive the connection; any other control is
            // left as is.
            AdvPageBase toRender = userCtl as AdvPageBase;
            if(toRender != null)
            {
                toRender.Connection = connection;
            }
        }
    }//UCtrlTestDlg
}
