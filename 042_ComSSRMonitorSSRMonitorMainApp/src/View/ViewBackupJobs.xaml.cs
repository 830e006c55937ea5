/*
 * Code-behind for a borderless window that lists a host's backup jobs and offers run, delete, help
 * and close buttons. The host label and the list's ItemsSource come from an AllComputersViewModel
 * built while the captions load. The DataContext is a separate JobsConfigured set afterwards.
 * Clicking a column header sorts by the property named in that header's Tag and flips direction on
 * repeated clicks. A SortAdorner marks the active header, and the two private fields remember that
 * header and adorner between clicks. Selection changes are copied into each item's IsSelected, and
 * column widths are clamped between 100 and 300.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ZalviVio.Client.ClassLibrary;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// ViewBackupJob.xaml window view
    /// </summary> 
    public partial class ViewBackupJobs : WindowBase
    {
        #region Private variables
        /// <summary>
        /// Header currently sorted and its arrow adorner. Both are null until the first sort click
        /// and are always replaced together.
        /// </summary>
        GridViewColumnHeader _CurSortCol = null;
        SortAdorner _CurAdorner = null;
        #endregion  
        public ViewBackupJobs()
        {
            InitializeComponent();
            // Attached before the DataContext is assigned, so the assignment below already raises
            // it.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ViewBackupJobs_DataContextChanged);            
            LoadDialogStrings();
            JobsConfigured model = new JobsConfigured();
            this.DataContext = model;
        }
        /// <summary>
        /// ViewBackupJobs_DataContextChanged
        /// </summary>
        void ViewBackupJobs_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }
        /// <summary>
        /// Function for loading dialog specific strings
        /// </summary>
        private void LoadDialogStrings()
        {
            AllComputersViewModel model = new AllComputersViewModel();
            lbHostName.Content = model.HostIP;
            // ItemsSource is set directly, so the list shows model.JobList whatever DataContext
            // the window later gets.
            jobsListView.ItemsSource = model.JobList;
            viewJobsHeaderLabel.Content = global::Resources.StringTable.GetString("TAB_BACKUP_JOBS");
            lbhost.Content = global::Resources.StringTable.GetString("LABEL_HOSTNAME");
            columnHeaderJobName.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_NAME");
            columnHeaderJobType.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_TYPE");
            btRun.Content = global::Resources.StringTable.GetString("BUTTON_RUN");
            btDelete.Content = global::Resources.StringTable.GetString("BUTTON_DELETE");
            btHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            btClose.Content = global::Resources.StringTable.GetString("BUTTON_CLOSE");

        }
        /// <summary>
        /// Closes the dialog
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                this.DragMove();
        }
        /// <summary>
        /// Handles the Click event of the Sort control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Sort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GridViewColumnHeader currentHeader = sender as GridViewColumnHeader;

                // The header's Tag supplies the property path for the SortDescription. If sender
                // is not a header, the null reference lands in the catch below and is only logged.
                string resourceKey = currentHeader.Tag as string;

                // Remove old sort
                if (_CurSortCol != null)
                {
                    // The old arrow is removed from the previous header's adorner layer, and the
                    // old sort key is dropped so that only one sort applies.
                    System.Windows.Documents.AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);
                    this.jobsListView.Items.SortDescriptions.Clear();
                }

                // new sort
                ListSortDirection newSortOrder = ListSortDirection.Ascending;

                // A second click on the same header flips the direction. Trace: Name once gives
                // Ascending, Name again gives Descending, a third time gives Ascending. A click on
                // another column always starts Ascending.
                if ((_CurSortCol == currentHeader) && (_CurAdorner.Direction == newSortOrder))
                {
                    newSortOrder = ListSortDirection.Descending;
                }
                _CurSortCol = currentHeader;
                _CurAdorner = new SortAdorner(_CurSortCol, newSortOrder);
                System.Windows.Documents.AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
                // Sorts the items view by the Tag property in the chosen direction.
                this.jobsListView.Items.SortDescriptions.Add(
                    new SortDescription(resourceKey, newSortOrder));
            }
            catch (Exception ex)
            {
                // Sort failures are logged, not rethrown, so a bad header only leaves the list
                // unsorted.
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
        }

        private void jobsListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listview = (ListBox)sender;
            // The loop casts each item to JobsConfigured, so the list must hold only that type.
            // Each item's IsSelected ends up matching the list's current multi-selection.
            foreach (JobsConfigured item in listview.Items)
                item.IsSelected = listview.SelectedItems.Contains(item);
        }

        private void HandleColumnHeaderSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            const double minWidth = 100;
            const double maxWidth = 300;

            // The bounds are inclusive. Dragging to 80 sets the width to 100, dragging to 350 sets
            // it to 300, and any width strictly between is left as is.
            if (sizeChangedEventArgs.NewSize.Width <= minWidth)
            {
                sizeChangedEventArgs.Handled = true;
                ((GridViewColumnHeader)sender).Column.Width = minWidth;
            }
            else if (sizeChangedEventArgs.NewSize.Width >= maxWidth)
            {
                sizeChangedEventArgs.Handled = true;
                ((GridViewColumnHeader)sender).Column.Width = maxWidth;
            }
        }

        private void btHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help topic for the backup jobs view.
            Utility.DisplayHelp("ch04s04.htm");
        }
    }
}
