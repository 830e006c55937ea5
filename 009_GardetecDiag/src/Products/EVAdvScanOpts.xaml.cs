/*
 * Code-behind for a WPF user control whose layout and content come wholly from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Gardetec.ComponentModel;
using Gardetec.Diag.Ui.Net3;
using Gardetec.Diag;

namespace Gardetec.Diag.Products
{
    /// <summary>
    /// Interaction logic for EVAdvScanOpts.xaml
    /// </summary>
    public partial class EVAdvScanOpts : System.Windows.Controls.UserControl
    {
        public EVAdvScanOpts()
        {
            // Builds the elements declared in the XAML; without this call the control would render
            // empty.
            InitializeComponent();
        }
    }
}
