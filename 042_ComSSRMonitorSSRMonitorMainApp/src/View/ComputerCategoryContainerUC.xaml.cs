using ZalviVio.Client.ClassLibrary;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for ComputerCategoryContainerUC.xaml
    /// </summary>
    public partial class ComputerCategoryContainerUC : UserControl
    {
        /// <summary>
        /// _currentStatus.
        /// </summary>
        private BackupProtectionStatus _currentStatus;

        /// <summary>
        /// Member variable for sort current column header.
        /// </summary>
        private GridViewColumnHeader _CurSortCol;

        /// <summary>
        /// Member variable for sort current adorner.
        /// </summary>
        private SortAdorner _CurAdorner;

        /// <summary>
        /// Member variable for 'View Console...'.
        /// </summary>
        private string _viewConsoleString;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComputerCategoryContainerUC" /> class.
        /// </summary>
        public ComputerCategoryContainerUC()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.ComputerCategoryContainerUC_Loaded);

            // Member Variable to Keep Track of Computer Status
            this._currentStatus = BackupProtectionStatus.Unknown;

            // subscribe to handler that will perform part of autosizing grid columns based on column header text
            this.computerListView.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(this.Thumb_DragDelta), true);
        }

        /// <summary>
        /// Gets or sets CurrentStatus.
        /// </summary>
        public BackupProtectionStatus CurrentStatus
        {
            get
            {
                return this._currentStatus;
            }

            set
            {
                // The status is stored before UpdateStatus runs, because the list filter reads
                // _currentStatus.
                this._currentStatus = value;
                this.UpdateStatus(this._currentStatus);
            }
        }

        /// <summary>
        /// Gets property to hold 'View Console' text.
        /// </summary>
        public string ViewConsoleString
        {
            get
            {
                return this._viewConsoleString;
            }
        }

        /// <summary>
        /// Gets ListViewControl.
        /// </summary>
        public ListView ListViewControl
        {
            get
            {
                return this.computerListView;
            }
        }

        /// <summary>
        /// ComputerCategoryContainerUC_Loaded.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void ComputerCategoryContainerUC_Loaded(object sender, RoutedEventArgs e)
        {
            // update resource string values
            this.columnHeaderHostname.Content = global::Resources.StringTable.GetString("COLUMN_HOST");
            this.columnHeaderUsername.Content = global::Resources.StringTable.GetString("COLUMN_USER");
            this.columnHeaderLastRun.Content = global::Resources.StringTable.GetString("COLUMN_LAST_RUN");
            this.columnHeaderNextRun.Content = global::Resources.StringTable.GetString("COLUMN_NEXT_RUN");
            this.columnHeaderActivity.Content = global::Resources.StringTable.GetString("COLUMN_ACTIVITY");
            this.columnHeaderVersion.Content = global::Resources.StringTable.GetString("COLUMN_VERSION");
            this.columnHeaderLicense.Content = global::Resources.StringTable.GetString("COLUMN_LICENSE");
            this.refreshButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REFRESH");
            this.removeButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REMOVE");
            this.editButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_EDIT");
            this._viewConsoleString = global::Resources.StringTable.GetString("HYPERLINK_VIEW_CONSOLE");
        }

        /// <summary>
        /// cvs_Filter.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void cvs_Filter(object sender, FilterEventArgs e)
        {
            // accept only computers of this category that match the current search
            ComputerViewModel computer = e.Item as ComputerViewModel;
            if (computer != null)
            {
                // A computer shows in this list only when its overall status equals this
                // container's status and it matches the current search, so each computer appears
                // in just one category.
                e.Accepted = this._currentStatus == computer.OverallComputerStatus && computer.IsQualifiedSearch;
            }
        }

        /// <summary>
        /// Thumb_DragDelta.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void Thumb_DragDelta(object sender, RoutedEventArgs e)
        {
            // The as-cast to Thumb throws if OriginalSource is not a Thumb, so this handler
            // assumes every DragDelta comes from a column header gripper.
            GridViewColumnHeader header = (((e.OriginalSource as Thumb).TemplatedParent) as GridViewColumnHeader);

            if (header != null)
            {
                // enforce min/max width manually
                if (header.Column.ActualWidth < header.MinWidth)
                {
                    header.Column.Width = header.MinWidth;
                }

                if (header.Column.ActualWidth > header.MaxWidth)
                {
                    header.Column.Width = header.MaxWidth;
                }
            }
        }

        /// <summary>
        /// Sort_Click.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void Sort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Column Sender
                GridViewColumnHeader clickGridViewColumnHeader = sender as GridViewColumnHeader;

                // Column to be Sorted Holder
                string sortBy = clickGridViewColumnHeader.Tag as string;

                // Remove Adorner and Sort Description Previously Added
                if (this._CurSortCol != null)
                {
                    // Only the previous adorner and sort are removed, so at most one column shows
                    // a sort arrow and sorts the list at a time.
                    AdornerLayer.GetAdornerLayer(this._CurSortCol).Remove(this._CurAdorner);
                    this.computerListView.Items.SortDescriptions.Clear();
                }

                // Holder to Track Ascending or Descending
                ListSortDirection sortDirection = ListSortDirection.Ascending;

                // Same Column Clicked as Previous Column
                if ((this._CurSortCol == clickGridViewColumnHeader) && (this._CurAdorner.Direction == sortDirection))
                {
                    sortDirection = ListSortDirection.Descending;
                }

                // Store new Column Clicked and Adorner
                this._CurSortCol = clickGridViewColumnHeader;
                this._CurAdorner = new SortAdorner(this._CurSortCol, sortDirection);

                // Add Adorner and Sort Criteria
                AdornerLayer.GetAdornerLayer(this._CurSortCol).Add(this._CurAdorner);
                // The header's Tag is used as the property path to sort by; an empty or wrong Tag
                // yields no usable order, while a non-string Tag fails and the exception is
                // logged.
                this.computerListView.Items.SortDescriptions.Add(new SortDescription(sortBy, sortDirection));
            }
            catch (Exception exp)
            {
                Utility.OutputLogInfo(exp, Utility.GetFormattedException(exp), LogMessageType.Error);
            }
        }

        /// <summary>
        /// computerListBox_MouseLeftButtonDown.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void computerListBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left click on the list background clears the selection, and marking the click
            // handled stops it going any further.
            this.computerListView.UnselectAll();
            e.Handled = true;
        }

        /// <summary>
        /// computerListBox_SelectionChanged.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void computerListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Handle multiple selections.
            ListView listBox = (ListView)sender;
            // IsSelected on each view model is rewritten from SelectedItems, which keeps Extended
            // multi-selection in step with the model.
            foreach (ComputerViewModel cvm in listBox.Items)
            {
                cvm.IsSelected = listBox.SelectedItems.Contains(cvm);
            }
        }

        /// <summary>
        /// Update status of control.
        /// </summary>
        /// <param name="overAllComputerStatusEnum">Overall status.</param>
        private void UpdateStatus(BackupProtectionStatus overAllComputerStatusEnum)
        {
            try
            {
                LinearGradientBrush gradientBrush = new LinearGradientBrush();
                // The gradient runs left to right: the status color at 0.0, then white at 0.5 and
                // at 1.0, so the color fades across the left half of the border.
                GradientStopCollection gradientColors = new GradientStopCollection(3);

                // AtRisk
                if (overAllComputerStatusEnum == BackupProtectionStatus.AtRisk)
                {
                    gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 239, 3, 3), 0.0));
                    // Each status binds the alert dialog trigger to its own DataContext property,
                    // so a remove alert shows only in the matching category.
                    this.alertDialog.SetBinding(AlertDialogControl.TriggerProperty, "IsRemovingComputerAtRisk");
                }
                else if (overAllComputerStatusEnum == BackupProtectionStatus.NeedAttention)
                {
                    // NeedAttention
                    gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 255, 221, 87), 0.0));
                    this.alertDialog.SetBinding(AlertDialogControl.TriggerProperty, "IsRemovingComputerNeedAttention");
                }
                else if (overAllComputerStatusEnum == BackupProtectionStatus.Unknown)
                {
                    // Unknown
                    gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 115, 115, 115), 0.0));
                    this.alertDialog.SetBinding(AlertDialogControl.TriggerProperty, "IsRemovingComputerUnknown");
                }
                else if (overAllComputerStatusEnum == BackupProtectionStatus.BackedUp)
                {
                    // Backed Up
                    gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 87, 212, 3), 0.0));
                    this.alertDialog.SetBinding(AlertDialogControl.TriggerProperty, "IsRemovingComputerBackedUp");
                }
                else if (overAllComputerStatusEnum == BackupProtectionStatus.BackedUp)
                {
                    // HeartBeat
                    gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 87, 212, 3), 0.0));
                    // The heartbeat branch repeats BackedUp, so it is never reached; it would trigger on ShowInfo
                    // instead of a remove alert.
                    this.alertDialog.SetBinding(AlertDialogControl.TriggerProperty, "ShowInfo");
                }

                // These white stops are added whatever the status, so a status not listed above
                // gives a border of plain white.
                gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 1.0));
                gradientColors.Add(new GradientStop(System.Windows.Media.Color.FromArgb(255, 255, 255, 255), 0.5));

                gradientBrush.GradientStops = gradientColors;
                gradientBrush.StartPoint = new System.Windows.Point(0, 0.5);
                gradientBrush.EndPoint = new System.Windows.Point(1, 0.5);

                // Apply to Master Border of Control
                this.masterBorder.BorderBrush = gradientBrush;
            }
            catch (Exception exp)
            {
                Utility.OutputLogInfo(exp, Utility.GetFormattedException(exp), LogMessageType.Error);
            }
        }
    }
}
