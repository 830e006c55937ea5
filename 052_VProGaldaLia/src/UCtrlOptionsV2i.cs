/*
 * Code-behind for an archive options control whose child controls and layout all come from
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public partial class UCtrlOptionsV2i : UserControl
    {
        public UCtrlOptionsV2i()
        {
            // Creates every child control and hooks cmbxEncrypt's selection change to the handler
            // below.
            InitializeComponent();
        }

        private void cmbxEncrypt_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
