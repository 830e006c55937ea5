/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
namespace UI.View
{
    using System.Windows;
    using System.Windows.Controls;


    public partial class CustomSRDWizardPageUC : UserControl
    {
        public CustomSRDWizardPageUC()
        {
            InitializeComponent();
        }
    }
}
