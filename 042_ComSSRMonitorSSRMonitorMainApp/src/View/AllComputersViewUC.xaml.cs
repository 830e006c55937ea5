/*
 * Backs a WPF user control with a dashboard tab, a computer list tab and a backup job tab. On load
 * it fills every label and tooltip from the string table, draws four WinForms charts from database
 * counts, and fills the job list from the database through the BackupJobSettingsViewModel that
 * serves as DataContext. Clicking a chart's legend item builds a fresh computer collection and
 * filters it by license, status, version or platform; the remaining version legend item filters by
 * connection and status instead. The matches open in a window, or an alert appears when nothing
 * matches. Both list views share one current sort column and sort arrow, and after the job header
 * buttons' modal dialogs close, the job list is reloaded from the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Com.SSRMonitor.SSRMonitorMainApp.Properties;
using ZalviVio.Client.ClassLibrary;
using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Interaction logic for AllComputersViewUC.xaml
    /// </summary>
    public partial class AllComputersView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Header that currently shows the sort arrow. Sort_Click and ManageComputers_SortClick
        /// both use it, so sorting one list view moves the arrow off the other list's header.
        /// </summary>
        private GridViewColumnHeader _CurSortCol;
        /// <summary>
        /// Arrow adorner drawn on _CurSortCol. Its Direction decides whether the next click on the
        /// same header flips the order.
        /// </summary>
        private SortAdorner _CurAdorner;
        /// <summary>
        /// Plain pass-through to _currentStatus, which the constructor sets to null.
        /// </summary>
        public BackupProtectionStatus? CurrentStatus
        {
            get { return _currentStatus; }
            set { _currentStatus = value; }
        }
        private BackupProtectionStatus? _currentStatus;
        private string _viewConsoleString;
        /// <summary>
        /// Read-only. It stays null until the Loaded handler fills it from the string table, so
        /// anything reading it earlier gets null.
        /// </summary>
        public string ViewConsoleString
        {
            get { return _viewConsoleString; }
        }

        private int PrevComputerCount;

        private String ComputersDashBoardDataFileName = "ComputersCount.lst";
        /// <summary>
        /// Created once in the constructor and kept as DataContext. loadBackupJobsFromDB replaces
        /// its AllBackupJobs on every reload.
        /// </summary>
        private BackupJobSettingsViewModel backupJob;

        /// <summary>
        /// Static flags, shared across all instances, set by the header buttons; the job window reads
        /// and resets them.
        /// </summary>
        public static Boolean createClick = false;
        public static Boolean editClick = false;
        
        /// <summary>
        /// Localizing and database reads wait for the Loaded handler. The constructor only builds
        /// the XAML tree, hooks resize drags and sets the job model as DataContext, so bindings see
        /// it from the first layout.
        /// </summary>
        public AllComputersView()
        {
            InitializeComponent();
            _currentStatus = null;
            this.Loaded += new RoutedEventHandler(AllComputersView_Loaded);
            // The final true (handledEventsToo) makes Thumb_DragDelta run even after the header's
            // own resize handling has marked the drag event as handled.
            computerListView.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_DragDelta), true);
            ManagecomputerListView.AddHandler(Thumb.DragDeltaEvent, new DragDeltaEventHandler(Thumb_DragDelta), true);
            backupJob = new BackupJobSettingsViewModel();
            this.DataContext = backupJob;
        }


        /// <summary>
        /// WPF raises Loaded again whenever the control is re-attached to a visual tree. Each time,
        /// every label is reset and both database reads repeat.
        /// </summary>
        void AllComputersView_Loaded(object sender, RoutedEventArgs e)
        {
            tabItem2.Text = global::Resources.StringTable.GetString("COMPUTER_ALL_COMPUTERS");
            tabItem1.Header = global::Resources.StringTable.GetString("COMPUTER_DASHBOARD");
            tabItem3.Text = global::Resources.StringTable.GetString("COMPUTER_MANAGE_COMPUTERS");
            columnHeaderHostname.Content = global::Resources.StringTable.GetString("COLUMN_HOST");
            columnHeaderStatus.Content = global::Resources.StringTable.GetString("COLUMN_STATUS");
            columnHeaderUsername.Content = global::Resources.StringTable.GetString("COLUMN_USER");
            columnHeaderLastRun.Content = global::Resources.StringTable.GetString("COLUMN_LAST_RUN");
            columnHeaderNextRun.Content = global::Resources.StringTable.GetString("COLUMN_NEXT_RUN");
            columnHeaderActivity.Content = global::Resources.StringTable.GetString("COLUMN_ACTIVITY");
            refreshButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REFRESH");
            removeButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_REMOVE");
            editButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_EDIT");
            quickViewButton.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_VIEW_JOBS");
            // The only place _viewConsoleString gets its value.
            _viewConsoleString = global::Resources.StringTable.GetString("HYPERLINK_VIEW_CONSOLE");
            columnHeaderLicense.Content = global::Resources.StringTable.GetString("COLUMN_LICENSE");
            columnHeaderVersion.Content = global::Resources.StringTable.GetString("COLUMN_VERSION");
            columnHeaderTotalComputers.Text = global::Resources.StringTable.GetString("COLUMN_TOTAL_COMPUTERS");
            columnHeaderSuccess.Content = global::Resources.StringTable.GetString("COLUMN_SUCCESS");
            columnHeaderAtRisk.Content = global::Resources.StringTable.GetString("COLUMN_ATRISK");
            columnHeaderNeedsAttention.Text = global::Resources.StringTable.GetString("COLUMN_ATTENTIONNEEDED");
            columnHeaderNotConnected.Content = global::Resources.StringTable.GetString("COLUMN_NOTCONNECTED");
            columnStatusChartHeader.Content = global::Resources.StringTable.GetString("COLUMN_STATUS_CHART_HEADER");
            columnLicenseChartHeader.Content = global::Resources.StringTable.GetString("COLUMN_LICENSE_CHART_HEADER");
            columnVersionChartHeader.Content = global::Resources.StringTable.GetString("COLUMN_VERSION_CHART_HEADER");
            headerTable.Content = global::Resources.StringTable.GetString("HEADER_OF_TABLE_COMPUTERS");
            columnHeaderPlatform.Content = global::Resources.StringTable.GetString("COLUMN_HEADER_PLATFORM");
            // The platform column header and the platform chart header share one string key.
            columnPlatformChartHeader.Content = global::Resources.StringTable.GetString("COLUMN_HEADER_PLATFORM");
            btnSearch.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_SEARCH_BTN");
            txtSearch.ToolTip = global::Resources.StringTable.GetString("TOOLTIP_SEARCH_TXTBOX");
            tabBackupTask.Header = global::Resources.StringTable.GetString("TAB_BACKUP_JOBS");
            createJobHeaderButton.Content = global::Resources.StringTable.GetString("BUTTON_CREATE_BACKUP_JOB");
            editJobHeaderButton.Content = global::Resources.StringTable.GetString("BUTTON_TASK_EDIT");
            removeJobHeaderButton.Content = global::Resources.StringTable.GetString("BUTTON_TASK_REMOVE");
            applyHeaderButton.Content = global::Resources.StringTable.GetString("BUTTON_TASK_APPLY");
            dashboardHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            manageComputersHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            allComputersHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
            columnHeaderAssignedComputers.Content = global::Resources.StringTable.GetString("COLUMN_ASSIGNED_COMPUTERS");
            columnHeaderAssignedTarget.Content = global::Resources.StringTable.GetString("COLUMN_ASSIGNED_TARGET");
            columnHeaderPasswordProtected.Content = global::Resources.StringTable.GetString("COLUMN_PASSWORD_PROTECTED");
            columnHeaderBackupName.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_NAME");
            columnHeaderType.Content = global::Resources.StringTable.GetString("LABEL_BACKUP_TYPE");
            columnHeaderSource.Content = global::Resources.StringTable.GetString("LABEL_SOURCE_VOLUME");
            columnHeaderDestination.Content = global::Resources.StringTable.GetString("LABEL_DESTINATION");
            columnHeaderSchedule.Content = global::Resources.StringTable.GetString("LABEL_SCHEDULE");

            // Charts are drawn before the job list is read. An exception rethrown by
            // loadBackupJobsFromDB escapes this handler.
            showChartFromDB();

            loadBackupJobsFromDB();
            
           
        }

        /// <summary>
        /// Opens a new connection and replaces both backupJob.AllBackupJobs and the job list's
        /// ItemsSource with the collection just read. The list then shows the database state at
        /// this call. It runs on load and after each create, edit or remove of a job.
        /// </summary>
        public void loadBackupJobsFromDB()
        {
            try
            {               
                DatabaseConnection d = new DatabaseConnection();
                d.ConnectToDB();
                backupJob.AllBackupJobs = d.AllImageJobsViewModelCollectionInfo();
                // Setting ItemsSource as a local value replaces any ItemsSource binding on the
                // list view, so the list shows this exact collection.
                ManagecomputerListView.ItemsSource = backupJob.AllBackupJobs;
            }
            catch (Exception ex)
            {
                // Logs the formatted exception, then the bare throw rethrows it with its original
                // stack trace, so callers still see the failure.
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
                throw;
            }
            
        }

        /// <summary>
        /// Reads four count arrays, then, only when the database has computers, builds one
        /// label-to-count dictionary per chart. Each dictionary is bound as the chart's DataSource,
        /// with Key on the X axis and Value on the Y axis. The chart click handlers compare legend
        /// item names with these same strings, so changing a key here needs the same change there.
        /// Each array must hold at least as many entries as the indexes read below.
        /// </summary>
        public void showChartFromDB()
        {       
                DatabaseConnection d = new DatabaseConnection();
                d.ConnectToDB();
                int[] versionsCount = d.CollectVersionInfo();
                int[] platformCount = d.CollectPlatformInfo();
                int[] BackupStatus = d.CollectBackupStatus();
                int[] LicenseStatus =d.CollectLicenseStatus();
                // This check runs after all four reads, so the reads happen even when nothing is
                // drawn.
                if (!d.IsDataBaseEmpty())
                {
                // Index order differs from label order: index 2 is added first, then 1, then 0,
                // and index 3 goes under the composed label last. For versionsCount {5, 7, 9, 2},
                // the first label gets 9, the second 7, the third 5 and the composed label 2.
                Dictionary<string, int> Version = new Dictionary<string, int>();
                Version.Add("ASR 24", versionsCount[2]);
                Version.Add("GALNODEX 23", versionsCount[1]);
                Version.Add("GALNODEX 22", versionsCount[0]);
                // VersionInfoChart_MouseClick composes this label the same way. Dictionary.Add
                // throws if this or any other key repeats.
                string eolstring = "EOL/" + global::Resources.StringTable.GetString("LEGEND_TITLE_EOL");
                Version.Add(eolstring, versionsCount[3]);
                // The lines below expect the chart to define a series named "series" and at least
                // one chart area.
                var version = this.FindName("VersionInfoChart") as System.Windows.Forms.DataVisualization.Charting.Chart;
                version.DataSource = Version;
                version.Series["series"].XValueMember = "Key";
                version.Series["series"].YValueMembers = "Value";
                // Zero line widths hide the major and minor grid lines on both axes. The Y axis
                // labels are turned 90 degrees.
                version.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
                version.ChartAreas[0].AxisX.MinorGrid.LineWidth = 0;
                version.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
                version.ChartAreas[0].AxisY.MinorGrid.LineWidth = 0;
                version.ChartAreas[0].AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
                // License counts map in index order 0 to 3. The keys are localized strings, so two
                // that translate to the same text would make Add throw.
                Dictionary<string, int> LicenseChart = new Dictionary<string, int>();              
                LicenseChart.Add(global::Resources.StringTable.GetString("LICENSE_ACTIVATED"), LicenseStatus[0]);
                LicenseChart.Add(global::Resources.StringTable.GetString("LICENSE_EXPIRED"), LicenseStatus[1]);
                LicenseChart.Add(global::Resources.StringTable.GetString("LICENSE_TRIALPERIOD"), LicenseStatus[2]);
                LicenseChart.Add(global::Resources.StringTable.GetString("LICENSE_UNKNOWN"), LicenseStatus[3]);
                var license = this.FindName("LicenseInfoChart") as System.Windows.Forms.DataVisualization.Charting.Chart;
                license.DataSource = LicenseChart;
                license.Series["series"].XValueMember = "Key";
                license.Series["series"].YValueMembers = "Value";
                license.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
                license.ChartAreas[0].AxisX.MinorGrid.LineWidth = 0;
                license.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
                license.ChartAreas[0].AxisY.MinorGrid.LineWidth = 0;
                license.ChartAreas[0].AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
                // Status indexes map out of order: 1 success, 2 attention needed, 0 at risk, 3 not
                // connected. Counts {4, 10, 1, 2} give 10 successful, 1 needing attention, 4 at
                // risk and 2 not connected.
                Dictionary<string, int> status = new Dictionary<string, int>();
                status.Add( global::Resources.StringTable.GetString("COLUMN_SUCCESS"), BackupStatus[1]);
                status.Add(global::Resources.StringTable.GetString("COLUMN_ATTENTIONNEEDED"), BackupStatus[2]);
                status.Add(global::Resources.StringTable.GetString("COLUMN_ATRISK"), BackupStatus[0]);
                status.Add(global::Resources.StringTable.GetString("COLUMN_NOTCONNECTED"), BackupStatus[3]);
                var statusChart = this.FindName("StatusInfoChart") as System.Windows.Forms.DataVisualization.Charting.Chart;                
                statusChart.DataSource = status;  
                statusChart.Series["series"].XValueMember = "Key";
                statusChart.Series["series"].YValueMembers = "Value";
                statusChart.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
                statusChart.ChartAreas[0].AxisX.MinorGrid.LineWidth = 0;
                statusChart.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
                statusChart.ChartAreas[0].AxisY.MinorGrid.LineWidth = 0;
                statusChart.ChartAreas[0].AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
                // Only the first two platform counts are read.
                Dictionary<string, int> platform = new Dictionary<string, int>();
                platform.Add(global::Resources.StringTable.GetString("PLATFORM_WINDOWS"), platformCount[0]);
                platform.Add(global::Resources.StringTable.GetString("PLATFORM_LINUX"), platformCount[1]);
                var platformChart = this.FindName("PlatformInfoChart") as System.Windows.Forms.DataVisualization.Charting.Chart;
                platformChart.DataSource = platform;
                platformChart.Series["series"].XValueMember = "Key";
                platformChart.Series["series"].YValueMembers = "Value";
                platformChart.ChartAreas[0].AxisX.MajorGrid.LineWidth = 0;
                platformChart.ChartAreas[0].AxisX.MinorGrid.LineWidth = 0;
                platformChart.ChartAreas[0].AxisY.MajorGrid.LineWidth = 0;
                platformChart.ChartAreas[0].AxisY.MinorGrid.LineWidth = 0;
                platformChart.ChartAreas[0].AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated90;
            }

                 else
            {
                // The same empty-state layout that totalComputersCount_Loaded sets: waiting header
                // shown, table and chart area hidden.
                headerTable.Content = global::Resources.StringTable.GetString("WAITING_FOR_COMPUTERS_TO_ADDED");
                tableGrid.Visibility = System.Windows.Visibility.Hidden;
                areaForChart.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// CollectionViewSource filter for the computer list, decided by each view model's
        /// IsQualifiedSearch. Items of any other type keep FilterEventArgs' default Accepted value,
        /// which is true.
        /// </summary>
        private void cvs_Filter(object sender, FilterEventArgs e)
        {
            ComputerViewModel c = e.Item as ComputerViewModel;
            if (c != null)
            {
                e.Accepted = c.IsQualifiedSearch;
            }
        }

        private void ComputerListView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Any left press that reaches this handler clears the whole selection.
            computerListView.UnselectAll();
        }

        /// <summary>
        /// Clamps a column being resized to its header's MinWidth and MaxWidth. With MinWidth 60,
        /// dragging the column to 40 resets Width to 60. WPF's default MaxWidth is positive
        /// infinity, so the upper clamp acts only where a header sets a maximum.
        /// </summary>
        void Thumb_DragDelta(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the gripper Thumb inside the header template, and its
            // TemplatedParent is the header itself.
            GridViewColumnHeader columnHeader = ((e.OriginalSource as Thumb).TemplatedParent as GridViewColumnHeader);
            if (columnHeader != null)
            {
                if (columnHeader.Column.ActualWidth < columnHeader.MinWidth)
                {
                    columnHeader.Column.Width = columnHeader.MinWidth;
                }
                if (columnHeader.Column.ActualWidth > columnHeader.MaxWidth)
                {
                    columnHeader.Column.Width = columnHeader.MaxWidth;
                }
            }
        }

        /// <summary>
        /// Handles event for sorting the list view.
        /// </summary>
        /// <param name="sender">The sender control.</param>
        /// <param name="e">The event parameter.</param>
        private void Sort_Click(object sender, RoutedEventArgs e)
        {
            // Sorts the computer list by the clicked header's Tag, which must name a property of
            // the items. The first click on a header sorts ascending. Clicking a different header
            // always starts ascending. The old arrow and sort are removed first, so at most one
            // SortDescription applies.
            try
            {
                GridViewColumnHeader column = (sender as GridViewColumnHeader);
                string field = column.Tag as string;

                // Skipped on the very first sort, when no header holds the arrow yet.
                if (_CurSortCol != null)
                {
                    // Removes the arrow from whichever header last held it, which may belong to
                    // the job list. The Clear that follows touches only the computer list.
                    AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);
                    computerListView.Items.SortDescriptions.Clear();
                }

                ListSortDirection newDir = ListSortDirection.Ascending;
                // Example: header A is ascending and A is clicked again; same column and Direction
                // ascending, so the order becomes descending. A third click finds Direction
                // descending and goes back to ascending.
                if (_CurSortCol == column && _CurAdorner.Direction == newDir)
                    newDir = ListSortDirection.Descending;

                _CurSortCol = column;
                _CurAdorner = new SortAdorner(_CurSortCol, newDir);
                AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
                // Adding a SortDescription makes the items view re-sort at once.
                computerListView.Items.SortDescriptions.Add(new SortDescription(field, newDir));
            }
            catch (Exception ex)
            {
                
                // Failures, such as a sender that is not a header, are logged and the click is
                // otherwise ignored.
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
        }

        /// <summary>
        /// Handles event for sorting the list view.
        /// </summary>
        /// <param name="sender">The sender control.</param>
        /// <param name="e">The event parameter.</param>
        private void ManageComputers_SortClick(object sender, RoutedEventArgs e)
        {
            // Same toggle rule as Sort_Click, applied to the job list. It shares _CurSortCol and
            // _CurAdorner, so a header in either list counts as the current column. Sorting here
            // after the computer list removes the arrow from that list's header but leaves its
            // sort in place.
            try
            {
                GridViewColumnHeader column = (sender as GridViewColumnHeader);
                string field = column.Tag as string;

                if (_CurSortCol != null)
                {
                    AdornerLayer.GetAdornerLayer(_CurSortCol).Remove(_CurAdorner);
                    ManagecomputerListView.Items.SortDescriptions.Clear();
                }

                ListSortDirection newDir = ListSortDirection.Ascending;
                if (_CurSortCol == column && _CurAdorner.Direction == newDir)
                    newDir = ListSortDirection.Descending;

                _CurSortCol = column;
                _CurAdorner = new SortAdorner(_CurSortCol, newDir);
                AdornerLayer.GetAdornerLayer(_CurSortCol).Add(_CurAdorner);
                ManagecomputerListView.Items.SortDescriptions.Add(new SortDescription(field, newDir));

            }
            catch (Exception ex)
            {
                Utility.OutputLogInfo(ex, Utility.GetFormattedException(ex), LogMessageType.Error);
            }
        }

        /// <summary>
        /// Opens the status details of the computer double-clicked.
        /// </summary>
        private void ComputerListViewItem_MouseDoubleClick(object sender, RoutedEventArgs e)
        {
            ((ComputerViewModel)((ListViewItem)sender).DataContext).ShowComputerInfoDialogCommand.Execute(null);
        }

        /// <summary>
        /// Removes the selected computers from the store; the main window's model drops them from the
        /// list when the store reports each removal.
        /// </summary>
        private void removeButton_Click(object sender, RoutedEventArgs e)
        {
            // ToList snapshots the selection first. Each removal makes the list drop that item,
            // which would otherwise change SelectedItems during the loop.
            foreach (ComputerViewModel computer in computerListView.SelectedItems.Cast<ComputerViewModel>().ToList())
            {
                computer.ComputerDataStore.Remove(computer.ComputerInstance);
            }
        }

        /// <summary>
        /// Opens the add computer window over the selected computer, in its edit mode.
        /// </summary>
        private void editButton_Click(object sender, RoutedEventArgs e)
        {
            // Only SelectedItem is edited. With several computers selected, WPF reports the first
            // one selected.
            ComputerViewModel computer = computerListView.SelectedItem as ComputerViewModel;
            if (computer != null)
            {
                // IsEdit stays true only while the modal dialog is open. ShowDialog blocks until
                // the window closes, and then the flag is reset.
                computer.IsEdit = true;
                new AddComputerWindow { Owner = Window.GetWindow(this), DataContext = computer }.ShowDialog();
                computer.IsEdit = false;
            }
        }

        /// <summary>
        /// Copies the list's selection into each view model's IsSelected by testing every item for
        /// membership in SelectedItems, so the cost grows with items times selected items. Every
        /// item must be a ComputerViewModel or the loop's cast throws.
        /// </summary>
        private void computerListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listSender = (ListBox)sender;
            foreach (ComputerViewModel computer in listSender.Items)
            {
                computer.IsSelected = listSender.SelectedItems.Contains(computer);
            }
        }

        /// <summary>
        /// Moves keyboard focus to the computer list. Focus returns false and does nothing if the
        /// list cannot take focus at that moment.
        /// </summary>
        public void SetFocusOnComputerList()
        {
            computerListView.Focus();
        }

        /// <summary>
        /// When the total count element loads, checks the database and switches between the chart
        /// layout and the empty-state layout. Only FileNotFoundException is caught and logged; any
        /// other exception reaches the Loaded event.
        /// </summary>
        private void totalComputersCount_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
               DatabaseConnection d = new DatabaseConnection();
               d.ConnectToDB();
                if (!d.IsDataBaseEmpty())
                {
                    areaForChart.Visibility = System.Windows.Visibility.Visible;
                    tableGrid.Visibility = System.Windows.Visibility.Visible;
                    headerTable.Content = global::Resources.StringTable.GetString("HEADER_OF_TABLE_COMPUTERS");
                    // showChartFromDB opens its own connection and checks emptiness again. This
                    // method closes only the connection it opened itself.
                    showChartFromDB();
                    d.CloseSqlConnection();
                }
                else
                {
                    headerTable.Content = global::Resources.StringTable.GetString("WAITING_FOR_COMPUTERS_TO_ADDED");
                    tableGrid.Visibility = System.Windows.Visibility.Hidden;
                    areaForChart.Visibility = System.Windows.Visibility.Hidden;
                    d.CloseSqlConnection();
                }
            }
            catch (FileNotFoundException eFile)
            {
                
                Utility.OutputLogInfo(eFile, Utility.GetFormattedException(eFile), LogMessageType.Error);
            }
        }

        #region graph events

        /// <summary>
        /// Responds only to clicks on a legend item; clicks on bars or other chart parts do
        /// nothing. The clicked item's name is compared with the localized keys showChartFromDB
        /// used, and a match runs the license search. A name matching none of the four does
        /// nothing.
        /// </summary>
        private void LicenseInfoChart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // HitTest takes the WinForms client coordinates carried by the click.
            var chartDataPoint = LicenseInfoChart.HitTest(e.X, e.Y);
            if (chartDataPoint.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.LegendItem)
            {
                System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem;
                legendItem = (System.Windows.Forms.DataVisualization.Charting.LegendItem)chartDataPoint.Object;
                // Built anew on every click. A null collection ends the handler without a search.
                var allcomputers = new ComputerDataForChart().computers;
                if (allcomputers != null)
                {
                    if (legendItem.Name == global::Resources.StringTable.GetString("LICENSE_ACTIVATED"))
                    {

                        PerformLicenseSearch(LicenseStatus.Activated, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("LICENSE_EXPIRED"))
                    {
                        PerformLicenseSearch(LicenseStatus.Expired, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("LICENSE_TRIALPERIOD"))
                    {
                        PerformLicenseSearch(LicenseStatus.TrialPeriod, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("LICENSE_UNKNOWN"))
                    {
                        PerformLicenseSearch(LicenseStatus.Unknown, allcomputers);
                    }
                }
            }
        }



        /// <summary>
        /// Keeps the computers whose LicenseInfo equals the requested status and shows them under
        /// the localized status name. An exception while reading one computer is swallowed, so that
        /// computer is left out and the loop goes on.
        /// </summary>
        private void PerformLicenseSearch(LicenseStatus licenseStatus, ComputerViewModelCollection allcomputers)
        {
            var filteredList = new ComputerViewModelCollection();
            
            foreach (ComputerViewModel computer in allcomputers)
            {
                try
                {
                    if (computer.LicenseInfo == licenseStatus)
                    {
                        filteredList.Add(computer);
                    }
                }
                catch 
                {
                }
            }
            ShowFilteredWindow(filteredList,getLocalizedString(licenseStatus));
        }
            

        /// <summary>
        /// Same legend matching as the license chart, over the four status keys. The not-connected
        /// entry maps to BackupProtectionStatus.Unknown.
        /// </summary>
        private void StatusInfoChart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var chartDataPoint = StatusInfoChart.HitTest(e.X, e.Y);
            if (chartDataPoint.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.LegendItem)
            {
                System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem;
                legendItem = (System.Windows.Forms.DataVisualization.Charting.LegendItem)chartDataPoint.Object;
                var allcomputers = new ComputerDataForChart().computers;
                if (allcomputers != null)
                {
                    if (legendItem.Name == global::Resources.StringTable.GetString("COLUMN_SUCCESS"))
                    {

                        PerformStatusSearch(BackupProtectionStatus.BackedUp, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("COLUMN_ATTENTIONNEEDED"))
                    {
                        PerformStatusSearch(BackupProtectionStatus.NeedAttention, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("COLUMN_ATRISK"))
                    {
                        PerformStatusSearch(BackupProtectionStatus.AtRisk, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("COLUMN_NOTCONNECTED"))
                    {
                        PerformStatusSearch(BackupProtectionStatus.Unknown, allcomputers);
                    }
                }
            }
        }           

        
        /// <summary>
        /// Filters on OverallComputerStatus. The window title comes from the COMPUTER_STATUS_
        /// strings in getLocalizedString, not from the chart's legend text.
        /// </summary>
        private void PerformStatusSearch(BackupProtectionStatus status, ComputerViewModelCollection allcomputers)
        {
            var filteredList = new ComputerViewModelCollection();
            
            foreach (ComputerViewModel computer in allcomputers)
            {
                try
                {
                    if (computer.OverallComputerStatus == status)
                    {
                        filteredList.Add(computer);
                    }
                }
                catch 
                {
                }
            }
            ShowFilteredWindow(filteredList, getLocalizedString(status));
        }

        /// <summary>
        /// The three fixed labels map to major versions 24, 23 and 22. Any other legend item goes
        /// to CreateEOLList, titled with the composed label.
        /// </summary>
        private void VersionInfoChart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Built exactly as in showChartFromDB, so the window title matches the legend text.
            var eolstring = "EOL/"+global::Resources.StringTable.GetString("LEGEND_TITLE_EOL");
            var chartDataPoint = VersionInfoChart.HitTest(e.X, e.Y);
            if (chartDataPoint.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.LegendItem)
            {
                System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem;
                legendItem = (System.Windows.Forms.DataVisualization.Charting.LegendItem)chartDataPoint.Object;
                var allcomputers = new ComputerDataForChart().computers;
                if (allcomputers != null)
                {
                    if (legendItem.Name == "ASR 24")
                    {
                        PerformVersionSearch("24", allcomputers);
                    }
                    else if (legendItem.Name == "GALNODEX 23")
                    {
                        PerformVersionSearch("23", allcomputers);
                    }
                    else if (legendItem.Name == "GALNODEX 22")
                    {
                        PerformVersionSearch("22", allcomputers);
                    }
                    else
                    {
                        CreateEOLList(eolstring, allcomputers);
                    }
                }
            }
        }

        /// <summary>
        /// Selects computers that are not connected or whose overall status is Unknown; it reads no
        /// version data. Unlike the other searches, an exception inside this loop is not caught.
        /// </summary>
        private void CreateEOLList(string title, ComputerViewModelCollection allcomputers)
        {
            var filteredList = new ComputerViewModelCollection();
            foreach (ComputerViewModel computer in allcomputers)
            {
                if ((!computer.IsConnected) || (computer.OverallComputerStatus == BackupProtectionStatus.Unknown))
                {
                    filteredList.Add(computer);
                }
            }
            ShowFilteredWindow(filteredList, title);
        }

        /// <summary>
        /// Builds the pattern majorVersion + ".0." and keeps the computers whose AgentVersion
        /// contains it. For "23" the pattern is "23.0.", so "23.0.4412" matches and "23.1.0" does
        /// not. Contains is a substring test, so the pattern can match anywhere in the version
        /// string. A computer whose ProtectionData or AgentVersion is null throws; the exception is
        /// swallowed and that computer is skipped.
        /// </summary>
        private void PerformVersionSearch(string majorVersion, ComputerViewModelCollection allcomputers)
        {
            var version = majorVersion + ".0.";
            var versionMess = String.Empty;
            // The ASR title applies only to "24"; every other version gets the GALNODEX title.
            if (version.StartsWith("24"))
            {
                versionMess = global::Resources.StringTable.GetString("ASR_TITLE_VERSION") + " " + majorVersion;
            }
            else
            {
                versionMess = global::Resources.StringTable.GetString("GALNODEX_TITLE_VERSION")+ " " + majorVersion;
            }
            var filteredList = new ComputerViewModelCollection();
            foreach (ComputerViewModel computer in allcomputers)
            {
                try
                {
                    if (computer.ProtectionData.AgentVersion.Contains(version))
                    {
                        filteredList.Add(computer);
                    }
                }
                catch 
                {
                }
            }
            ShowFilteredWindow(filteredList, versionMess);
        }
        #endregion

        /// <summary>
        /// With matches, opens a modeless window holding a FilteredComputerView over the list. Show
        /// returns at once, so several such windows can be open together. With no matches, a modal
        /// information alert appears instead.
        /// </summary>
        private void ShowFilteredWindow(ComputerViewModelCollection fList,String label)
        {
            if (fList.Count > 0)
            {
                DashBoardViewModel dashView = new DashBoardViewModel(fList);
                Window filterWindow = new Window
                {
                    Title = label + " " + global::Resources.StringTable.GetString("LABEL_COMPUTERS"),
                    Content = new FilteredComputerView(fList)
                };
                filterWindow.Show();
            }
            else
            {
                var message = global::Resources.StringTable.GetString("LABEL_NO_COMPUTERS");
                // Same title as the window: the label, a space, then the localized computers word.
                // A "" label from an unmapped enum value leaves a leading space.
                var title = (label + " "+global::Resources.StringTable.GetString("LABEL_COMPUTERS"));
                AlertDialog.Show(message, title, SymMessageBoxButtons.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Maps a status to its window-title string. Values outside the four cases get "".
        /// </summary>
        private string getLocalizedString(BackupProtectionStatus enumVal)
        {
            string returnString;
            switch (enumVal)
            {
                case BackupProtectionStatus.AtRisk: returnString =  global::Resources.StringTable.GetString("COMPUTER_STATUS_ATRISK");
                    break;
                case BackupProtectionStatus.NeedAttention: returnString =global::Resources.StringTable.GetString("COMPUTER_STATUS_NEED_ATTENTION");
                    break;
                case BackupProtectionStatus.BackedUp: returnString = global::Resources.StringTable.GetString("COMPUTER_STATUS_BACKEDUP");
                    break;
                case BackupProtectionStatus.Unknown: returnString = global::Resources.StringTable.GetString("COMPUTER_STATUS_UNKNOWN");
                    break;
                default: returnString = "";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Same mapping for license status, using the same keys as the license chart legend. Other
        /// values get "".
        /// </summary>
        private string getLocalizedString(LicenseStatus enumVal)
        {
            string returnString;
            switch (enumVal)
            {
                case LicenseStatus.Activated: returnString = global::Resources.StringTable.GetString("LICENSE_ACTIVATED");
                    break;
                case LicenseStatus.Expired: returnString = global::Resources.StringTable.GetString("LICENSE_EXPIRED");
                    break;
                case LicenseStatus.TrialPeriod: returnString =global::Resources.StringTable.GetString("LICENSE_TRIALPERIOD");
                    break;
                case LicenseStatus.Unknown: returnString = global::Resources.StringTable.GetString("LICENSE_UNKNOWN");
                    break;
                default: returnString = "";
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Same legend matching for the two platform keys. The search goes to the OsPlatform
        /// overload of PerformStatusSearch.
        /// </summary>
        private void PlatformInfoChart_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var chartDataPoint = PlatformInfoChart.HitTest(e.X, e.Y);
            if (chartDataPoint.ChartElementType == System.Windows.Forms.DataVisualization.Charting.ChartElementType.LegendItem)
            {
                System.Windows.Forms.DataVisualization.Charting.LegendItem legendItem;
                legendItem = (System.Windows.Forms.DataVisualization.Charting.LegendItem)chartDataPoint.Object;
                var allcomputers = new ComputerDataForChart().computers;
                if (allcomputers != null)
                {
                    if (legendItem.Name == global::Resources.StringTable.GetString("PLATFORM_WINDOWS"))
                    {

                        PerformStatusSearch(OsPlatform.Windows, allcomputers);
                    }
                    else if (legendItem.Name == global::Resources.StringTable.GetString("PLATFORM_LINUX"))
                    {
                        PerformStatusSearch(OsPlatform.Linux, allcomputers);
                    }
                }
            }
        }

        /// <summary>
        /// Filters on PlatformInfo, swallowing per-computer exceptions like the other searches.
        /// </summary>
        private void PerformStatusSearch(OsPlatform platfrom, ComputerViewModelCollection allcomputers)
        {
            var filteredList = new ComputerViewModelCollection();
            
            foreach (ComputerViewModel computer in allcomputers)
            {
                try
                {
                    if (computer.PlatformInfo == platfrom)
                    {
                        filteredList.Add(computer);
                    }
                }
                catch 
                {
                }
            }
            ShowFilteredWindow(filteredList, getLocalizedString(platfrom));
        }

        /// <summary>
        /// Returns the same strings the platform chart uses as keys. Other values get "".
        /// </summary>
        private string getLocalizedString(OsPlatform enumVal)
        {
            string returnString;
            switch (enumVal)
            {
                case OsPlatform.Linux: returnString = global::Resources.StringTable.GetString("PLATFORM_LINUX");
                    break;                
                case OsPlatform.Windows: returnString = global::Resources.StringTable.GetString("PLATFORM_WINDOWS");
                    break;
                default: returnString = "";
                    break;
            }
            return returnString;
        }

        private void onsearchtype(object sender, TextChangedEventArgs e)
        {
           
        }

        private void ManagecomputerListView_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Same IsSelected sync as computerListView_SelectionChanged, but for job view models. Any
        /// item of another type makes the cast throw.
        /// </summary>
        private void ManagecomputerListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox listSender = (ListBox)sender;
            foreach (ImageJobViewModel imagejob in listSender.Items)
            {
                imagejob.IsSelected = listSender.SelectedItems.Contains(imagejob);
            }
        }

        private void BackupListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
           
        }

        /// <summary>
        /// Filter for the job list's view source, using each job's IsQualifiedSearch. Items of
        /// other types stay accepted by default.
        /// </summary>
        private void ivs_Filter(object sender, FilterEventArgs e)
        {
            ImageJobViewModel i = e.Item as ImageJobViewModel;
            if (i != null)
            {
                e.Accepted = i.IsQualifiedSearch;
            }
        }

       

        private void ManagecomputerListView_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void tabItem3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            
        }

        /// <summary>
        /// Focuses the job list and rebinds it to the AllBackupJobs of a new
        /// BackupJobSettingsViewModel. That model is separate from the one held in backupJob and
        /// set as DataContext.
        /// </summary>
        private void tabManage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ManagecomputerListView.Focus();
            BackupJobSettingsViewModel BackupJob = new BackupJobSettingsViewModel();
            ManagecomputerListView.ItemsSource = BackupJob.AllBackupJobs;
        }

        /// <summary>
        /// Applies the selected job to a target: the targets dialog opens in its apply view.
        /// </summary>
        private void onApplyButoon_click(object sender, RoutedEventArgs e)
        {
            ProductTitleUC daeh = new ProductTitleUC();
            daeh.ManageButton = false;          
            // Without a selected job nothing happens.
            ImageJobViewModel job = ManagecomputerListView.SelectedItem as ImageJobViewModel;
            if (job != null)
            {
                // SelectedJob is set on a new ApplyJobViewModel before the dialog held by
                // MainWindowViewModel.ApplyBackupJobDialog opens modally.
                new ApplyJobViewModel().SelectedJob = job;
                MainWindowViewModel.ApplyBackupJobDialog.ShowDialog();
                // Runs after ShowDialog returns. Refresh rebuilds the list's view so changes to
                // the job show.
                ManagecomputerListView.Items.Refresh();
            }
        }

        private void createJobHeaderButton_Click(object sender, RoutedEventArgs e)
        {
            // Raised before ShowBackupTask, so the flag is already set when the job window opens.
            createClick = true;
            // NetUserName, NetPass and ImgPass start as empty strings rather than null.
            ShowBackupTask(new ImageJobViewModel(new ImageJob { NetUserName = "", NetPass = "", ImgPass = "" }));
        }

        private void editJobHeaderButton_Click(object sender, RoutedEventArgs e)
        {
            // Editing needs a selected job; without one, editClick is left unset.
            ImageJobViewModel job = ManagecomputerListView.SelectedItem as ImageJobViewModel;
            if (job != null)
            {
                editClick = true;
                ShowBackupTask(job);
            }
        }

        /// <summary>
        /// The job window, in the mode the header button chose; the list is read again after it closes.
        /// </summary>
        private void ShowBackupTask(ImageJobViewModel job)
        {
            // ShowDialog blocks until the window closes. The reload that follows runs however the
            // window was closed and replaces the list's collection.
            new CreateBackupTask { Owner = Window.GetWindow(this), DataContext = job }.ShowDialog();
            loadBackupJobsFromDB();
        }

        private void removeJobHeaderButton_Click(object sender, RoutedEventArgs e)
        {
            ImageJobViewModel job = ManagecomputerListView.SelectedItem as ImageJobViewModel;
            if (job != null)
            {
                // Deletes the job's image record and then its schedule record, both by Jobname.
                // The list is then reloaded so the removed job disappears.
                DatabaseConnection d = new DatabaseConnection();
                d.DeleteImageDB(job.Jobname);
                d.DeleteScheduleDB(job.Jobname);
                loadBackupJobsFromDB();
            }
        }
        /// <summary>
        /// Each help button opens its own help page through Utility.DisplayHelp.
        /// </summary>
        private void manageComputersHelp_Click(object sender, RoutedEventArgs e)
        {
            Utility.DisplayHelp("ch06s01.htm");
        }
        private void allComputersHelp_Click(object sender, RoutedEventArgs e)
        {
            Utility.DisplayHelp("ch04s02.htm");
        }

        private void dashboardHelp_Click(object sender, RoutedEventArgs e)
        {
            Utility.DisplayHelp("ch03s01.htm");
        }
    }
}
