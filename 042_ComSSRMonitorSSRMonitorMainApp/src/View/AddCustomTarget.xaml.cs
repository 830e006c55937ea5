/*
 * Code-behind for a draggable WPF dialog window that names a target and moves computers between
 * two list views, used both to create a target and to edit one. The constructor fills every label
 * with localized text, hooks column-resize limits on both lists, and only then assigns a fresh
 * TargetViewModel, whose DataContextChanged handler switches the header and main button to edit
 * wording when needed. Clicking a column header sorts the first computer list and moves a single
 * arrow adorner. The add and close buttons end the dialog by setting DialogResult to true or
 * false.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using ZalviVio.Client.ClassLibrary;


namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    public partial class AddCustomTarget : WindowBase
    {
        #region fields
        /// <summary>
        /// Header the first list is currently sorted by; stays null until the first header click.
        /// </summary>
        GridViewColumnHeader _CurSortCol = null;
        /// <summary>
        /// Arrow drawn on that header; its Direction decides whether the next click on the same
        /// header flips the order.
        /// </summary>
        SortAdorner _CurAdorner = null;
        /// <summary>
        /// Copied from the view model each time a TargetViewModel becomes the DataContext.
        /// </summary>
        bool isEditTarget;
        #endregion

        #region constructor

        public AddCustomTarget()
        {
            InitializeComponent();

            // Subscribed before the DataContext is assigned below, so that assignment runs the
            // handler and relabels the dialog.
            this.DataContextChanged += AddCustomTarget_DataContextChanged;
            // Sets create-mode wording first; the DataContextChanged handler overwrites it when
            // the model is in edit mode.
            LoadStrings();

            // attach to DragDelta event handler of thumb controls on each column
            this.computerListView.AddHandler(System.Windows.Controls.Primitives.Thumb.DragDeltaEvent, new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta), true);
            // Passing true makes the handler run even after the column header has already marked
            // the thumb drag event handled.
            this.computerListView1.AddHandler(System.Windows.Controls.Primitives.Thumb.DragDeltaEvent, new System.Windows.Controls.Primitives.DragDeltaEventHandler(this.Thumb_DragDelta), true);
            this.DataContext = new TargetViewModel();           
        }
        #endregion

        #region general UI event handling
        /// <summary>
        /// Clamps the column width after each resize step, for example a header with MinWidth 50
        /// dragged down to 30 gets its column set back to 50.
        /// </summary>
        private void Thumb_DragDelta(object sender, RoutedEventArgs e)
        {
            // enforce min and max sizes
            var header = ((e.OriginalSource as System.Windows.Controls.Primitives.Thumb).TemplatedParent) as GridViewColumnHeader;
            if (header != null)
            {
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
        /// Contexts that are not a TargetViewModel are ignored and leave the current text
        /// untouched.
        /// </summary>
        void AddCustomTarget_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            TargetViewModel model = DataContext as TargetViewModel;

            if (model != null)
            {
                isEditTarget = (model).IsEditTarget;

                if (isEditTarget)
                {
                    addTargetHeaderLabel.Content = global::Resources.StringTable.GetString("HEADER_EDIT_TARGET");
                    addButton.Content = global::Resources.StringTable.GetString("BUTTON_SAVE");
                }
                else
                {
                    addTargetHeaderLabel.Content = global::Resources.StringTable.GetString("TITLE_CREATE_TARGET");
                    addButton.Content = global::Resources.StringTable.GetString("BUTTON_CREATE_BACKUP_JOB");
                }
            }
        }

        /// <summary>
        /// Both lists get the same column titles; the headers ending in 1 belong to the second
        /// list.
        /// </summary>
        private void LoadStrings()
        {
            this.addTargetHeaderLabel.Content = global::Resources.StringTable.GetString("TITLE_CREATE_TARGET");
            this.lbTargetName.Content = global::Resources.StringTable.GetString("LABEL_TARGET_NAME");
            this.addButton.Content = global::Resources.StringTable.GetString("BUTTON_CREATE_BACKUP_JOB");
            this.cancelButton.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
            this.columnHeaderHostname.Content = global::Resources.StringTable.GetString("COLUMN_HOST");
            this.columnHeaderStatus.Content = global::Resources.StringTable.GetString("COLUMN_STATUS");
            this.columnHeaderVersion.Content = global::Resources.StringTable.GetString("COLUMN_VERSION");
            this.columnHeaderPlatform.Content = global::Resources.StringTable.GetString("COLUMN_HEADER_PLATFORM");

            this.columnHeaderHostname1.Content = global::Resources.StringTable.GetString("COLUMN_HOST");
            this.columnHeaderStatus1.Content = global::Resources.StringTable.GetString("COLUMN_STATUS");
            this.columnHeaderVersion1.Content = global::Resources.StringTable.GetString("COLUMN_VERSION");
            this.columnHeaderPlatform1.Content = global::Resources.StringTable.GetString("COLUMN_HEADER_PLATFORM");
            this.addHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            //  New controls added in target dialog
            this.tbTArgetName.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_TARGET_NAME");            
            this.lbAvailablecomp.Content = global::Resources.StringTable.GetString("LABEL_AVAILABLE_COMPUTERS");
            this.lbSelectedcomp.Content = global::Resources.StringTable.GetString("LABEL_SELECTED_COMPUTERS");
            this.groupSelectComputers.Header = global::Resources.StringTable.GetString("LABEL_SELECT_COMPUTERS");          
            this.btAdd.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_ADD_COMPUTERS_BUTTON");
            this.btRemove.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REMOVE_COMPUTERS_BUTTON");

        }


        #endregion

        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so this check guards the call.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
              // On a window shown with ShowDialog this closes it and makes the call return false.
              DialogResult = false;
        }

        private void cvs_Filter(object sender, FilterEventArgs e)
        {
            ComputerViewModel item = e.Item as ComputerViewModel;

            if (item != null)
            {
                // Items that are not ComputerViewModel keep the default Accepted value.
                e.Accepted = item.IsQualifiedSearch;
            }
        }

        private void ComputerListView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left click on the list itself clears every selection in the first list.
            computerListView.UnselectAll();
        }

        private void ComputerListViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Each item ends with IsSelected true exactly when the list box holds it in SelectedItems,
        /// so the view models mirror the UI selection after every change.
        /// </summary>
        private void computerListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Copies the list box selection into each item's IsSelected.
            ListBox lb= (ListBox)sender;
            foreach (ComputerViewModel item in lb.Items)
                item.IsSelected = lb.SelectedItems.Contains(item);
        }

        /// <summary>
        /// The header's Tag is the property name to sort by. Repeated clicks on one header go
        /// ascending, descending, ascending; a click on another header always starts ascending.
        /// </summary>
        private void Sort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                GridViewColumnHeader column = (sender as GridViewColumnHeader);
                string sortBy = column.Tag as string;
                if (_CurSortCol != null)
                {
                    // The old arrow and sort key are removed first so only one column is ever
                    // sorted and marked.
                    AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);
                    computerListView.Items.SortDescriptions.Clear();
                }

                ListSortDirection newDir = ListSortDirection.Ascending;
                // _CurAdorner is set together with _CurSortCol, so it is non-null whenever this
                // comparison is reached with a matching column.
                if (_CurSortCol == column && _CurAdorner.Direction == newDir)
                {
                    newDir = ListSortDirection.Descending;
                }

                _CurSortCol = column;
                _CurAdorner = new SortAdorner(_CurSortCol, newDir);
                AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
                // Sorting always targets the first list, whichever header raised the click.
                computerListView.Items.SortDescriptions.Add(new SortDescription(sortBy, newDir));
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failure partway leaves the sort state as
                // far as it got.
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
                
            }
        }

        /// <summary>
        /// Closes the dialog; the button's SaveCommand then writes the target.
        /// </summary>
        private void addButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void addHelp_Click(object sender, RoutedEventArgs e)
        {
            // The help page name is handed to Utility.DisplayHelp, which opens it.
            string htmlFileName = "ch06s05.htm";
            Utility.DisplayHelp(htmlFileName);

        }
    }
}
