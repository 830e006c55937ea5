using System.Windows;
using System.Windows.Controls;
using Resources;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for ComputerMasterContainer.xaml
    /// </summary>
    public partial class ComputerMasterContainer : UserControl
    {
        /// <summary>
        /// Member Variable for exclusion height.
        /// </summary>
        private const double exclusionHeight = 96;

        /// <summary>
        /// Member variable for keeping track of current height of controlArea.
        /// </summary>
        private double currentHeightOfControlArea;

        /// <summary>
        /// Sizing is updated by the expand, collapse and size-change events, and the control must
        /// load before any of them counts.
        /// </summary>
        public ComputerMasterContainer()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(ComputerMasterContainer_Loaded);
        }

        /// <summary>
        /// Initiated when control is loaded.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">event argument.</param>
        private void ComputerMasterContainer_Loaded(object sender, RoutedEventArgs e)
        {
            this.AtRiskExpand.Header = StringTable.GetString("COMPUTER_STATUS_ATRISK");
            this.NeedAttentionExpand.Header = StringTable.GetString("COMPUTER_STATUS_NEED_ATTENTION");
            this.UnKnownExpand.Header = StringTable.GetString("COMPUTER_STATUS_UNKNOWN");
            this.BackedupExpand.Header = StringTable.GetString("COMPUTER_STATUS_BACKEDUP");
        }

        /// <summary>
        /// Expander expanded event listener.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            this.CalculateCategoryControlSize();
        }

        /// <summary>
        /// Expander Collapsed event listener.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            this.CalculateCategoryControlSize();
        }

        /// <summary>
        /// Dock Panel size changed event.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void DockPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The latest panel height is saved so that later expand and collapse events can size
            // the lists without a new size event.
            this.currentHeightOfControlArea = e.NewSize.Height;
            this.CalculateCategoryControlSize();
        }

        /// <summary>
        /// Calculate actual size after excluding some exclusion height.
        /// </summary>
        private void CalculateCategoryControlSize()
        {
            // Expanded and Collapsed can fire while InitializeComponent is still running, before
            // all named parts exist, so sizing waits until every expander and list is set.
            if (this.AtRiskExpand == null || this.NeedAttentionExpand == null ||
                this.UnKnownExpand == null || this.BackedupExpand == null)
            {
                return;
            }

            if (this.AtRiskCategoryUC == null || this.NeedAttentionCategoryUC == null ||
                this.UnKnownCategoryUC == null || this.BackedUpCategoryUC == null)
            {
                return;
            }

            int numAutoSizeRows = this.GetExpandedControlCount();

            // When nothing is expanded, or the height is no more than the excluded 96, the
            // previous heights are kept, which also avoids dividing by zero.
            if (numAutoSizeRows > 0 &&
                this.currentHeightOfControlArea > ComputerMasterContainer.exclusionHeight)
            {
                double sizeToSetControl = this.currentHeightOfControlArea - ComputerMasterContainer.exclusionHeight;
                // For example, 500 high with 2 lists expanded gives (500 - 96) / 2 = 202 for each
                // list.
                sizeToSetControl = sizeToSetControl / numAutoSizeRows;

                // Actual Work
                this.UnKnownCategoryUC.Height = this.BackedUpCategoryUC.Height = this.NeedAttentionCategoryUC.Height = this.AtRiskCategoryUC.Height = sizeToSetControl;
            }
        }

        /// <summary>
        /// Returns number of control that are expanded.
        /// </summary>
        /// <returns>number of control that are expanded.</returns>
        private int GetExpandedControlCount()
        {
            int numberOfExpandedControls = 0;

            if (this.AtRiskExpand.IsExpanded)
            {
                numberOfExpandedControls++;
            }

            if (this.NeedAttentionExpand.IsExpanded)
            {
                numberOfExpandedControls++;
            }

            if (this.UnKnownExpand.IsExpanded)
            {
                numberOfExpandedControls++;
            }

            if (this.BackedupExpand.IsExpanded)
            {
                numberOfExpandedControls++;
            }

            return numberOfExpandedControls;
        }
    }
}
