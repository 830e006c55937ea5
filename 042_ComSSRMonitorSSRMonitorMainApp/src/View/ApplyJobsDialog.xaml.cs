/*
 * Runs the dialog where the user picks a target (a named set of computers) to apply a job to, or
 * manages targets when the product title control is in manage mode. The constructor sets a
 * TargetViewModel as the DataContext and keeps one ApplyJobViewModel. Choosing an entry in
 * listTarget fills that target's computer list from applyJobModel and hands it on as
 * applyJobModel.SelectedTargetComputers; Apply is enabled only when that list is non-empty.
 * Create, Edit and Remove change targets and then call ReloadTargets, which replaces targetModel
 * and disables the buttons again. The computer list also supports single-column sorting with an
 * arrow adorner and keeps column widths within limits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.ObjectModel;
using ZalviVio.Client.ClassLibrary;
using Resources;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for ApplyJobsDialog.xaml
    /// </summary>
    public partial class ApplyJobsDialog : WindowBase
    {
        #region private

        /// <summary>
        /// The header currently sorted by and the arrow drawn on it; both stay null until the first
        /// header click, and Sort_Click replaces them together.
        /// </summary>
        private GridViewColumnHeader _CurSortCol = null;
        private SortAdorner _CurAdorner = null;

        #endregion

        #region public

        /// <summary>
        /// applyJobModel lives for the whole dialog, but ReloadTargets swaps targetModel for a new
        /// instance, so code should read this field each time rather than keep an earlier
        /// reference.
        /// </summary>
        public ApplyJobViewModel applyJobModel = null;
        public TargetViewModel targetModel = null;

        #endregion        // public

        public ApplyJobsDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it sets the content of the named controls
            // that the XAML creates.
            LoadStrings();

            this.DataContextChanged += ApplyJobsDialog_DataContextChanged;

            // Keep column widths within their minimum and maximum limits
            computerListView.AddHandler(System.Windows.Controls.Primitives.Thumb.DragDeltaEvent, new System.Windows.Controls.Primitives.DragDeltaEventHandler(Thumb_DragDelta), true);

            targetModel = new TargetViewModel();
            applyJobModel = new ApplyJobViewModel();
        
            // Binding the XAML to targetModel supplies the target list shown in listTarget.
            this.DataContext = targetModel;
        }

        /// <summary>
        /// Registered with handledEventsToo set to true, so it still runs when the header has
        /// already handled the drag. A drag from a thumb whose templated parent is not a column
        /// header gives null and is ignored. For example, with MinWidth 50, a drag that shrinks the
        /// column to 30 sets its width back to 50.
        /// </summary>
        private void Thumb_DragDelta(object sender, RoutedEventArgs e)
        {
            var headerthumb = (e.OriginalSource as System.Windows.Controls.Primitives.Thumb).TemplatedParent as GridViewColumnHeader;
            if (headerthumb != null)
            {
                if (headerthumb.Column.ActualWidth < headerthumb.MinWidth)
                {
                    headerthumb.Column.Width = headerthumb.MinWidth;
                }
                if (headerthumb.Column.ActualWidth > headerthumb.MaxWidth)
                {
                    headerthumb.Column.Width = headerthumb.MaxWidth;
                }
            }
        }

        private void ApplyJobsDialog_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void LoadStrings()
        {
            // A new ProductTitleUC is built only to read ManageButton; when it is true the dialog
            // works as a target manager, with its own title and no Apply button.
            ProductTitleUC prodctTitle = new ProductTitleUC();

            if ( prodctTitle.ManageButton )
            {
                this.applyJobsHeaderLabel.Content = global::Resources.StringTable.GetString( "MANAGE_TARGETS_TITLE" );

                this.applyButton.Visibility = Visibility.Hidden;
            }
            else
            {
                this.applyJobsHeaderLabel.Content = global::Resources.StringTable.GetString( "TITLE_APPLY_JOB" );

                this.applyButton.Visibility = Visibility.Visible;
                this.applyButton.Content = global::Resources.StringTable.GetString( "BUTTON_APPLY" );
            }

            this.targetGroup.Header = global::Resources.StringTable.GetString("LABEL_TARGETS");
            this.btCreateTarget.Content = global::Resources.StringTable.GetString("BUTTON_CREATE_BACKUP_JOB"); 
            this.btEdit.Content = global::Resources.StringTable.GetString("BUTTON_TASK_EDIT"); 
            this.btRemove.Content = global::Resources.StringTable.GetString("BUTTON_REMOVE_TARGET"); 
            this.lbcompIncluded.Content = global::Resources.StringTable.GetString("LABEL_COMPUTERS_INCLUDED"); 

            this.btClose.Content = global::Resources.StringTable.GetString("BUTTON_CLOSE");
            this.applyHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");          

            this.columnHeaderHostname.Content = (global::Resources.StringTable.GetString("COLUMN_HOST"));
            this.columnHeaderStatus.Content = (global::Resources.StringTable.GetString("COLUMN_STATUS"));
            this.columnHeaderVersion.Content = ( global::Resources.StringTable.GetString("COLUMN_VERSION") );
            this.columnHeaderPlatform.Content = ( global::Resources.StringTable.GetString("COLUMN_HEADER_PLATFORM") );

            // Edit, Remove and Apply stay disabled until target_SelectionChanged finds a suitable
            // target.
            this.btEdit.IsEnabled = this.btRemove.IsEnabled = this.applyButton.IsEnabled = false;
        }

        #region private

        private void cvs_Filter(object sender, FilterEventArgs e)
        {
            ComputerViewModel computer = e.Item as ComputerViewModel;

            if (computer != null)
            {
                // Items that are not ComputerViewModel keep the default Accepted value, so the
                // filter leaves them visible.
                e.Accepted = (computer.IsQualifiedSearch);
            }

        }

        /// <summary>
        /// handle mouse down for ComputerListView in order to unselect item(s) in the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComputerListView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clearing the selection makes computerListView_SelectionChanged set IsSelected to
            // false on each item.
            computerListView.UnselectAll();           
        }

        private void ComputerListViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region main window event handlers

        /// <summary>
        /// handle selection changed in the computer list
        /// this event is to make sure every item (computer) in the list has individual "IsSelected" flag be set to true or false whose value corresponding to the status of the item in the list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void computerListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // set flag "IsSelected" to that item (computer) that is marked as selected from the list.

            ListBox listbox = (ListBox)sender;

            // Walks every item rather than only the added and removed ones, so each flag matches
            // the current selection. The cost grows with item count times selected count.
            foreach (ComputerViewModel computer in listbox.Items)
            {
                computer.IsSelected = listbox.SelectedItems.Contains(computer);
            }
        }

        private void Sort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Get the clicked column
                GridViewColumnHeader column = sender as GridViewColumnHeader;
                // The header's Tag holds the property path handed to SortDescription.
                string sortBy = column.Tag as string;

                // Only one column sorts at a time, so the previous arrow and all sort descriptions
                // are removed first.
                if (_CurSortCol != null)
                {
                    AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);

                    computerListView.Items.SortDescriptions.Clear();
                }

                ListSortDirection newDir = ListSortDirection.Ascending;

                // Clicking the same header toggles the direction: Ascending, then Descending, then
                // Ascending again. A different header starts at Ascending. _CurAdorner is only
                // read when _CurSortCol matches, so it is non-null here.
                if (_CurSortCol == column && _CurAdorner.Direction == newDir)
                    newDir = ListSortDirection.Descending;

                _CurSortCol = column;
                _CurAdorner = new SortAdorner(_CurSortCol, newDir);

                AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
                computerListView.Items.SortDescriptions.Add(
                    new SortDescription(sortBy, newDir));
            }
            catch (Exception ex)
            {
                // A failure is logged rather than raised, and the view keeps whatever sort state
                // was reached.
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
        }

        #endregion

        #region window event handlers

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog.
            this.DialogResult = false;
        }        

        /// <summary>
        /// handle mouse down event in order to enable to move the form by draggind the form from the top hot area.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // WPF's DragMove requires the left button to be down, so the check keeps it from being
            // called otherwise.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        #endregion

        #region unsed event handlers

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void CustomGroupButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void ComputerListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        #endregion

        #region 

        private void OnEnterKeyPress(object sender, KeyEventArgs e)
        {

        }

        #endregion

        //Target selection from the list box & fetching selected items from the list.
        private void target_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsTargetSelected is true when an entry is chosen and null, not false, when the
            // selection is cleared; in that case nothing else changes.
            targetModel.IsTargetSelected = listTarget.SelectedItem != null ? true : (bool?)null;
            if (targetModel.IsTargetSelected == null)
                return;

            string targerName = listTarget.SelectedItem.ToString();
            int targetIndex = listTarget.SelectedIndex;
            int targetComputersCount = 0;
            ObservableCollection<ComputerViewModel> queriedList = new ObservableCollection<ComputerViewModel>();

            // Indexes 0 to 6 are the built-in targets and cannot be edited or removed; index 7 and
            // later are custom targets.
            try
            {
                //if its any of the defult targets
                if (targetIndex < 7)
                {
                    this.btEdit.IsEnabled = this.btRemove.IsEnabled = false;

                    // GetDefaultExamplesByCategory is called up to three times. A null result
                    // empties the target's list, sets the count to 0 and leaves SelectedTarget
                    // unchanged.
                    if (applyJobModel.GetDefaultExamplesByCategory(targetIndex) == null)
                    {
                        targetModel.TargetListBoxItems[targetIndex].TargetSelectedComputersList.Clear();

                        targetComputersCount = 0;
                    }
                    else
                    {
                        // For example, if category 2 returns five computers, the list is set, the
                        // count is 5 and Apply is enabled below.
                        targetModel.TargetListBoxItems[targetIndex].TargetSelectedComputersList = applyJobModel.GetDefaultExamplesByCategory(targetIndex);

                        targetComputersCount = applyJobModel.GetDefaultExamplesByCategory(targetIndex).Count;

                        applyJobModel.SelectedTarget = targerName;
                    }
                }
                //for the custom targets
                else
                {                    
                    //Enable edit and Remvoe target option buttons
                    this.btEdit.IsEnabled = this.btRemove.IsEnabled = true;

                    applyJobModel.SelectedTarget = targerName;

                    // The name and index are stored so that later calls on applyJobModel know
                    // which custom target is active.
                    applyJobModel.SelectedTargetIndex = targetIndex;

                    // Called before the computers are queried, so the query sees whatever this
                    // refresh changes.
                    applyJobModel.RefreshSCForAllComputersRemoval(targerName, targetIndex);

                    queriedList = applyJobModel.GetTargetSelectedComputersByCategory(targerName);

                    targetModel.TargetListBoxItems[targetIndex].TargetSelectedComputersList = queriedList;

                    targetComputersCount = queriedList.Count;
                }

                // The job is applied to the computers listed for the chosen target.
                applyJobModel.SelectedTargetComputers = targetModel.TargetListBoxItems[targetIndex].TargetSelectedComputersList;

                //If no Computers exist in the fetched Target, disable the Apply button.
                if (targetComputersCount == 0)
                {
                    // This also covers a built-in category that returned null, whose count was set
                    // to 0.
                    applyButton.IsEnabled = false;
                }
                else
                {
                    applyButton.IsEnabled = true;
                }
            }
            catch(Exception excp)
            {
                // Errors only go to the console, and the buttons keep whatever state was set
                // before the failure.
                Console.WriteLine(excp);
            }
            
        }

        /// <summary>
        /// Asks how to treat the jobs already on the computers; the job options window then applies the
        /// job and closes both dialogs.
        /// </summary>
        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
            // Apply is enabled only after a selection whose computer count was above zero, and
            // that selection's list was stored in applyJobModel.SelectedTargetComputers.
            MainWindowViewModel.JobOptionsDialog.ShowDialog();
        }

        private void btCreateTarget_Click(object sender, RoutedEventArgs e)
        {
            // A fresh TargetViewModel with IsEditTarget left unset opens the target window in
            // create mode.
            ShowTarget(new TargetViewModel());
        }

        private void btEdit_Click(object sender, RoutedEventArgs e)
        {
            // Edit and Remove are enabled only for custom targets, and ReloadTargets disables them
            // again, so a target is selected whenever these run.
            string targetName = listTarget.SelectedItem.ToString();
            // The target's current computers are queried by name so the edit window opens with
            // them already chosen.
            ShowTarget(new TargetViewModel { IsEditTarget = true, TargetName = targetName, SelectedComputers = applyJobModel.GetTargetSelectedComputersByCategory(targetName) });
        }

        private void btRemove_Click(object sender, RoutedEventArgs e)
        {
            // The target is deleted by its displayed name, so target names serve as the key in the
            // database.
            new DatabaseConnection().DeleteTargetItem(listTarget.SelectedItem.ToString());
            ReloadTargets();
        }

        /// <summary>
        /// The target window over a new or chosen target; the target list is read again after it closes.
        /// </summary>
        private void ShowTarget(TargetViewModel target)
        {
            // ShowDialog blocks until the target window closes, so ReloadTargets runs after it
            // whether the user saved or cancelled.
            new AddCustomTarget { Owner = this, DataContext = target }.ShowDialog();
            ReloadTargets();
        }

        /// <summary>
        /// Reads the targets again; none is chosen after.
        /// </summary>
        private void ReloadTargets()
        {
            // Replacing the DataContext rebinds the target list to the new model, which drops the
            // earlier selection and its computer list.
            this.DataContext = targetModel = new TargetViewModel();
            this.btEdit.IsEnabled = this.btRemove.IsEnabled = this.applyButton.IsEnabled = false;
        }

        private void Apply_Help_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help topic for this dialog.
            Utility.DisplayHelp("ch06s05.htm");
        }
    }
}
