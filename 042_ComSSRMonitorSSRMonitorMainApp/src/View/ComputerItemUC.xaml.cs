using Resources;
using ZalviVio.Client.ClassLibrary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for ComputerItemUC.xaml
    /// </summary>
    public partial class ComputerItemUC : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerItemUC" /> class.
        /// </summary>
        public ComputerItemUC()
        {
            this.InitializeComponent();

            // Set in the constructor, not on Loaded, so the link text is in place before the
            // control is first shown.
            this.connectTextBlock.Text = StringTable.GetString("HYPERLINK_VIEW_CONSOLE");
        }

        /// <summary>
        /// ComputerInfoUC_PreviewMouseDoubleClick.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ComputerInfoUC_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The double-click reuses the info button's command, so it does what clicking the info
            // button does; a button with no Command throws here.
            this.showInfoBtn.Command.Execute(null);
        }
    }
}
