namespace Gardetec.Diag.Products
{
    /// <summary>
    /// The EDP advanced scan options page; its data context is CWAdvScanOptsVM.
    /// </summary>
    public partial class CWAdvScanOpts : System.Windows.Controls.UserControl
    {
        public CWAdvScanOpts()
        {
            InitializeComponent();
        }
    }
}
