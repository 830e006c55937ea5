/*
 * Code-behind for a dialog where the user sets compression, a recovery point limit and splitting
 * into smaller files for a job, with each choice written straight into the ImageJobViewModel held
 * in DataContext. When the DataContext is set, the controls are filled either from the job's own
 * options (when editing with nothing retained) or from the static retainAdvOpt, which createRetain
 * copies from ImageJobViewModel.tempAdvancedOptions. Nearly every handler then points the view
 * model's AdvancedOptionsProperty at this dialog's advopt object and writes one setting into it,
 * and several also write that setting into retainAdvOpt. The two static fields outlive a single
 * window, so what one opening leaves in them changes how the next opening fills its controls. Both
 * combo boxes are matched by position: compression uses positions 0 to 3 and file size uses 0 to
 * 14, in the order of the enum cases tested below.
 */
#region Directives :: .NET namespaces and classes

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using ZalviVio.Client.ClassLibrary; // directing to serviceclient

#endregion

namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// Advanced options for creating/editing Job
    /// </summary>
    public partial class AdvanceOptionsForJob : WindowBase
    {

        #region private Variables
        /// <summary>
        /// The job's options object, captured by reference in the DataContext handler before any
        /// handler swaps AdvancedOptionsProperty for advopt. Because it is static, it keeps the
        /// last captured object across dialog openings. The Loaded handlers read it in edit mode
        /// while nothing is retained.
        /// </summary>
        static AdvancedOptions tempAdvancedOptions;
        /// <summary>
        /// This dialog's own options object. Handlers assign it to the view model's
        /// AdvancedOptionsProperty before they write, so every setting collected here lands on this
        /// one object, which the view model then holds.
        /// </summary>
        private AdvancedOptions advopt = new AdvancedOptions();
        /// <summary>
        /// Set only by createRetain in this class, to the same object as
        /// ImageJobViewModel.tempAdvancedOptions, so writes to it here also change that object.
        /// While it is null, the constructor defaults the limit checkbox to checked, and edit mode
        /// reads the job's own options instead.
        /// </summary>
        public static AdvancedOptions retainAdvOpt;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AdvanceOptionsForJob()
        {
            InitializeComponent();
            // Subscribed before DataContext is assigned below, so that first assignment already
            // runs AdvancedOptions_DataContextChanged and fills the controls.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(AdvancedOptions_DataContextChanged);
            // The split size controls start disabled; the divide checkbox handlers switch them on
            // and off afterwards.
            labelDivideintosmallerfiles.IsEnabled = false;
            cbFilesize.IsEnabled = false;
            // Sets the localized texts, including the limit checkbox text, whose key depends on
            // CreateBackupTask.retentionRPS.
            LoadDialog();
            // DataContext is null until here, so any handler raised while InitializeComponent
            // built the window finds no view model and does nothing. This assignment runs the
            // DataContextChanged handler synchronously, before any Loaded event.
            this.DataContext = new ImageJobViewModel();
            // Replaces the instance from the field initializer. The Loaded and change handlers
            // that run later all share this one.
            advopt = new AdvancedOptions();

            // If retainAdvOpt is non-null here, createRetain has just run during the DataContext
            // assignment and set the checkbox from it. Otherwise the checkbox defaults to checked.
            if (retainAdvOpt == null)
            {
                // Setting IsChecked to true raises the CheckBox's Checked event.
                checkboxUseLimit.IsChecked = true;

            }



        }


        #endregion

        /// <summary>
        /// Localization of String in UI page
        /// </summary>
        private void LoadDialog()
        {
            scheduleBaseTitle.Content = global::Resources.StringTable.GetString("LABEL_ADVANCED_OPTION");
            labelCompression.Content = global::Resources.StringTable.GetString("LABEL_COMPRESSION");
            cbiHigh.Content = global::Resources.StringTable.GetString("COMBOITEM_COMPRESSION_HIGH");
            cbiStandard.Content = global::Resources.StringTable.GetString("COMBOITEM_COMPRESSION_STANDARD");
            cbiMedium.Content = global::Resources.StringTable.GetString("COMBOITEM_COMPRESSION_MEDIUM");
            cbiNone.Content = global::Resources.StringTable.GetString("COMBOITEM_COMPRESSION_NONE");

            // Chooses between two texts for the limit checkbox, based on the static flag as it
            // stands when the dialog is built.
            if (CreateBackupTask.retentionRPS)
            {
                checkboxUseLimit.Content = global::Resources.StringTable.GetString("CHECKBOX_RETENTION_PERIOD");
            }
            else
            {
                checkboxUseLimit.Content = global::Resources.StringTable.GetString("CHECKBOX_RETENTION_PERIOD_IRP");
            }

            checkboxDivideSize.Content = global::Resources.StringTable.GetString("CHECKBOX_FILESIZELIMIT");
            labelMaximum.Content = global::Resources.StringTable.GetString("LABEL_MAXIMUM");
            labelDivideintosmallerfiles.Content = global::Resources.StringTable.GetString("LABEL_FILESIZE");
            btApplyAdvanced.Content = global::Resources.StringTable.GetString("BUTTON_APPLY");
            btClose.Content = global::Resources.StringTable.GetString("BUTTON_CLOSE");
        }

        #region Events
        /// <summary>
        /// Event invoked for dragging.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws InvalidOperationException unless the left button is down, so the
            // button state is tested first.
            if (e.LeftButton == MouseButtonState.Pressed)
                DragMove();
        }

        /// <summary>
        /// close button click event
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {

            // For a dialog opened with ShowDialog, this closes it and makes ShowDialog return
            // false. It does not undo settings the handlers have already written into the view
            // model's options or into retainAdvOpt.
            this.DialogResult = false;
        }

        /// <summary>
        /// The choices are already in the job's options, which the handlers below keep up to date.
        /// </summary>
        private void applyButton_Click(object sender, RoutedEventArgs e)
        {
            // For a dialog opened with ShowDialog, this closes it and makes ShowDialog return
            // true.
            this.DialogResult = true;
        }

        /// <summary>
        /// event invoked for setting the desired settings
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private void AdvancedOptions_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The as-cast gives null for a DataContext that is cleared or is not an
            // ImageJobViewModel, and then no control is changed.
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                // Only edit mode with nothing retained reads the job's own options. Every other
                // case goes through createRetain, which reads the static copy kept on
                // ImageJobViewModel.
                if (jobViewModel.IsEditTask)
                {

                    // AdvancedOptionsProperty must be non-null on this path, because the
                    // Compression test below dereferences it.
                    if (retainAdvOpt == null)
                    {
                        tempAdvancedOptions = new AdvancedOptions();

                        // The object created on the previous line is replaced at once by the job's
                        // current options, held by reference. Everything below reads
                        // tempAdvancedOptions rather than the view model, because the handlers in
                        // this class replace AdvancedOptionsProperty with advopt.
                        tempAdvancedOptions = jobViewModel.AdvancedOptionsProperty;

                        // Compression maps to list position as None 0, Standard 1, Medium 2, High
                        // 3, and any other value shows position 0. The compression handlers map
                        // positions back the other way, so the list must keep this order.
                        if (tempAdvancedOptions.Compression == CompressionType.None)
                        {
                            this.cbCompression.SelectedIndex = 0;
                        }
                        else if (tempAdvancedOptions.Compression == CompressionType.Standard)
                        {
                            this.cbCompression.SelectedIndex = 1;
                        }
                        else if (tempAdvancedOptions.Compression == CompressionType.Medium)
                        {
                            this.cbCompression.SelectedIndex = 2;
                        }
                        else if (tempAdvancedOptions.Compression == CompressionType.High)
                        {
                            this.cbCompression.SelectedIndex = 3;
                        }
                        else
                        {
                            this.cbCompression.SelectedIndex = 0;
                        }

                       
                        // An empty limit means no retention limit, so the checkbox and its text
                        // box are turned off. Any other limit turns them on or off by
                        // IsLimitSelected, replacing the constructor's default.
                        if (tempAdvancedOptions.RecoveryPointLimit == "")
                        {
                            checkboxUseLimit.IsChecked = false;
                            tbMaxLimit.IsEnabled = false;
                            labelMaximum.IsEnabled = false;
                        }
                        else
                        {
                            checkboxUseLimit.IsChecked = tempAdvancedOptions.IsLimitSelected;
                            tbMaxLimit.IsEnabled = tempAdvancedOptions.IsLimitSelected;
                            labelMaximum.IsEnabled = tempAdvancedOptions.IsLimitSelected;
                        }
                        // A null limit takes the else branch above, not the empty branch. The text
                        // is filled even when the box is disabled, so a stored limit stays visible
                        // but greyed.
                        this.tbMaxLimit.Text = tempAdvancedOptions.RecoveryPointLimit;
                        checkboxDivideSize.IsChecked = tempAdvancedOptions.IsDivideFileSelected;

                        // DivideSize maps to positions 0 to 14 in enum order, from _100 through
                        // _99840. For example, _1024 selects position 5, and any value not listed
                        // selects position 2 (_640). The file size handlers invert this same
                        // table.
                        if (tempAdvancedOptions.DivideSize == DivideSizeType._100)
                        {
                            this.cbFilesize.SelectedIndex = 0;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._250)
                        {
                            this.cbFilesize.SelectedIndex = 1;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._640)
                        {
                            this.cbFilesize.SelectedIndex = 2;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._650)
                        {
                            this.cbFilesize.SelectedIndex = 3;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._700)
                        {
                            this.cbFilesize.SelectedIndex = 4;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._1024)
                        {
                            this.cbFilesize.SelectedIndex = 5;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._2048)
                        {
                            this.cbFilesize.SelectedIndex = 6;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._3840)
                        {
                            this.cbFilesize.SelectedIndex = 7;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._4480)
                        {
                            this.cbFilesize.SelectedIndex = 8;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._5120)
                        {
                            this.cbFilesize.SelectedIndex = 9;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._8960)
                        {
                            this.cbFilesize.SelectedIndex = 10;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._25600)
                        {
                            this.cbFilesize.SelectedIndex = 11;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._51200)
                        {
                            this.cbFilesize.SelectedIndex = 12;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._76800)
                        {
                            this.cbFilesize.SelectedIndex = 13;
                        }
                        else if (tempAdvancedOptions.DivideSize == DivideSizeType._99840)
                        {
                            this.cbFilesize.SelectedIndex = 14;
                        }
                        else
                        {
                            this.cbFilesize.SelectedIndex = 2;
                        }



                    }
                    else if (retainAdvOpt != null)
                    {
                        // Once something is retained, edit mode shows the retained copy rather
                        // than the job's own options.
                        createRetain();
                    }
                }
                else
                {
                    // A new job gets its controls from the retained copy, if there is one.
                    createRetain();
                }
            }

        }
        /// <summary>
        /// Refreshes retainAdvOpt from the static ImageJobViewModel.tempAdvancedOptions. If that is
        /// non-null, it sets the controls with the same position tables as the edit path. If it is
        /// null, retainAdvOpt becomes null and the controls keep their current state.
        /// </summary>
        private void createRetain()
        {
            retainAdvOpt = ImageJobViewModel.tempAdvancedOptions;
            if (retainAdvOpt != null)
            {
                // Same compression table as the edit path: an unknown value shows position 0,
                // None.
                if (retainAdvOpt.Compression == CompressionType.None)
                {
                    this.cbCompression.SelectedIndex = 0;
                }
                else if (retainAdvOpt.Compression == CompressionType.Standard)
                {
                    this.cbCompression.SelectedIndex = 1;
                }
                else if (retainAdvOpt.Compression == CompressionType.Medium)
                {
                    this.cbCompression.SelectedIndex = 2;
                }
                else if (retainAdvOpt.Compression == CompressionType.High)
                {
                    this.cbCompression.SelectedIndex = 3;
                }
                else
                {
                    this.cbCompression.SelectedIndex = 0;
                }
                // An empty limit disables the text box and label, and a selected limit enables
                // them. The checkbox value set in these branches is then overwritten by the
                // assignment that follows.
                if (retainAdvOpt.RecoveryPointLimit == "")
                {
                    this.checkboxUseLimit.IsChecked = false;
                    this.tbMaxLimit.IsEnabled = false;
                    this.labelMaximum.IsEnabled = false;
                }
                else if (retainAdvOpt.IsLimitSelected)
                {
                    this.checkboxUseLimit.IsChecked = true;
                    this.tbMaxLimit.IsEnabled = true;
                    this.labelMaximum.IsEnabled = true;
                }
                // The checkbox always ends up following IsLimitSelected, and an unselected limit
                // disables the box and label again. For example, an empty limit with
                // IsLimitSelected true leaves the checkbox checked while these lines leave the
                // text box and label disabled.
                this.checkboxUseLimit.IsChecked = retainAdvOpt.IsLimitSelected;
                if (!retainAdvOpt.IsLimitSelected)
                {
                    this.labelMaximum.IsEnabled = false;
                    this.tbMaxLimit.IsEnabled = false;
                }
                this.tbMaxLimit.Text = retainAdvOpt.RecoveryPointLimit;
                checkboxDivideSize.IsChecked = retainAdvOpt.IsDivideFileSelected;

                // Same file size table as the edit path, with _640 at position 2 as the fallback.
                if (retainAdvOpt.DivideSize == DivideSizeType._100)
                {
                    this.cbFilesize.SelectedIndex = 0;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._250)
                {
                    this.cbFilesize.SelectedIndex = 1;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._640)
                {
                    this.cbFilesize.SelectedIndex = 2;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._650)
                {
                    this.cbFilesize.SelectedIndex = 3;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._700)
                {
                    this.cbFilesize.SelectedIndex = 4;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._1024)
                {
                    this.cbFilesize.SelectedIndex = 5;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._2048)
                {
                    this.cbFilesize.SelectedIndex = 6;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._3840)
                {
                    this.cbFilesize.SelectedIndex = 7;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._4480)
                {
                    this.cbFilesize.SelectedIndex = 8;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._5120)
                {
                    this.cbFilesize.SelectedIndex = 9;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._8960)
                {
                    this.cbFilesize.SelectedIndex = 10;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._25600)
                {
                    this.cbFilesize.SelectedIndex = 11;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._51200)
                {
                    this.cbFilesize.SelectedIndex = 12;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._76800)
                {
                    this.cbFilesize.SelectedIndex = 13;
                }
                else if (retainAdvOpt.DivideSize == DivideSizeType._99840)
                {
                    this.cbFilesize.SelectedIndex = 14;
                }
                else
                {
                    this.cbFilesize.SelectedIndex = 2;
                }
            }

        }


        /// <summary>
        /// Copies the limit flag into advopt when the limit checkbox loads. In edit mode with a
        /// captured job it reads tempAdvancedOptions while nothing is retained and retainAdvOpt
        /// otherwise. Any other case reads retainAdvOpt if set and otherwise leaves advopt's own
        /// value.
        /// </summary>
        private void isLimitSelected_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;

            if (jobViewModel != null)
            {
                // From here on the view model holds advopt, so the job's previous options object
                // can be reached only through tempAdvancedOptions.
                jobViewModel.AdvancedOptionsProperty = advopt;
                // The null test on tempAdvancedOptions sends an edit with no captured options to
                // the retained-copy branch below.
                if (jobViewModel.IsEditTask && tempAdvancedOptions != null)
                {
                    if (retainAdvOpt == null)
                    {
                        jobViewModel.AdvancedOptionsProperty.IsLimitSelected = tempAdvancedOptions.IsLimitSelected;
                    }
                    else
                    {
                        jobViewModel.AdvancedOptionsProperty.IsLimitSelected = retainAdvOpt.IsLimitSelected;
                    }
                }
                else if (retainAdvOpt != null)
                {
                    jobViewModel.AdvancedOptionsProperty.IsLimitSelected = retainAdvOpt.IsLimitSelected;
                }
            }
        }

        /// <summary>
        /// Copies the limit text into advopt at load time. In edit mode it reads
        /// tempAdvancedOptions, which must be non-null when nothing is retained, or else
        /// retainAdvOpt.
        /// </summary>
        private void Limitchanged_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                if (jobViewModel.IsEditTask)
                {
                    if (retainAdvOpt == null)
                    {
                        jobViewModel.AdvancedOptionsProperty.RecoveryPointLimit = tempAdvancedOptions.RecoveryPointLimit;
                    }
                    else
                    {
                        jobViewModel.AdvancedOptionsProperty.RecoveryPointLimit = retainAdvOpt.RecoveryPointLimit;
                    }
                }
                else
                {
                    // For a new job the limit is whatever the text box shows at load, which may
                    // have been placed there by createRetain.
                    jobViewModel.AdvancedOptionsProperty.RecoveryPointLimit = this.tbMaxLimit.Text;
                }
            }
        }
        /// <summary>
        /// Writes the split size shown in cbFilesize into advopt at load time, using the inverse of
        /// the position table in the DataContext handler.
        /// </summary>
        private void cbFilesize_Loaded(object sender, RoutedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                // While no item is selected, nothing is written, and DivideSize keeps advopt's own
                // value.
                if (cbFilesize.SelectedItem != null)
                {
                    if (cbFilesize.SelectedIndex == 0)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._100;
                    }
                    else if (cbFilesize.SelectedIndex == 1)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._250;
                    }
                    else if (cbFilesize.SelectedIndex == 2)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._640;
                    }
                    else if (cbFilesize.SelectedIndex == 3)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._650;
                    }
                    else if (cbFilesize.SelectedIndex == 4)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._700;
                    }
                    else if (cbFilesize.SelectedIndex == 5)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._1024;
                    }
                    else if (cbFilesize.SelectedIndex == 6)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._2048;
                    }
                    else if (cbFilesize.SelectedIndex == 7)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._3840;
                    }
                    else if (cbFilesize.SelectedIndex == 8)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._4480;
                    }
                    else if (cbFilesize.SelectedIndex == 9)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._5120;
                    }
                    else if (cbFilesize.SelectedIndex == 10)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._8960;
                    }
                    else if (cbFilesize.SelectedIndex == 11)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._25600;
                    }
                    else if (cbFilesize.SelectedIndex == 12)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._51200;
                    }
                    else if (cbFilesize.SelectedIndex == 13)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._76800;
                    }
                    else if (cbFilesize.SelectedIndex == 14)
                    {
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._99840;

                    }
                    else
                    {
                        // Reached only by a selected position beyond 14, which falls back to _640.
                        jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._640;
                    }


                }
            }


        }
        /// <summary>
        /// Keeps advopt's split size in step with the selection. Unlike the Loaded version it does
        /// not test SelectedItem, and it does not write to retainAdvOpt.
        /// </summary>
        private void cbFilesize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;



                // A cleared selection has SelectedIndex -1 and lands in the final else, storing
                // _640. Selecting position 9 stores _5120.
                if (cbFilesize.SelectedIndex == 0)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._100;

                }
                else if (cbFilesize.SelectedIndex == 1)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._250;
                }
                else if (cbFilesize.SelectedIndex == 2)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._640;
                }
                else if (cbFilesize.SelectedIndex == 3)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._650;
                }
                else if (cbFilesize.SelectedIndex == 4)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._700;
                }
                else if (cbFilesize.SelectedIndex == 5)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._1024;
                }
                else if (cbFilesize.SelectedIndex == 6)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._2048;
                }
                else if (cbFilesize.SelectedIndex == 7)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._3840;
                }
                else if (cbFilesize.SelectedIndex == 8)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._4480;
                }
                else if (cbFilesize.SelectedIndex == 9)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._5120;
                }
                else if (cbFilesize.SelectedIndex == 10)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._8960;
                }
                else if (cbFilesize.SelectedIndex == 11)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._25600;
                }
                else if (cbFilesize.SelectedIndex == 12)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._51200;
                }
                else if (cbFilesize.SelectedIndex == 13)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._76800;
                }
                else if (cbFilesize.SelectedIndex == 14)
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._99840;

                }
                else
                {
                    jobViewModel.AdvancedOptionsProperty.DivideSize = DivideSizeType._640;
                }
            }
        }
        /// <summary>
        /// event invoked after loading combo box for setting the desired settings
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void cbCompression_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            //Settings desired settings as per the Combo box value selected

            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {

                // Every view-model write in this handler goes to advopt.
                jobViewModel.AdvancedOptionsProperty = advopt;

                // Positions 0 to 3 give None, Standard, Medium and High. Any other selected
                // position gives Standard, whereas the reverse table shows an unknown enum value
                // at position 0, None.
                if (cbCompression.SelectedItem != null)
                {
                    if (cbCompression.SelectedIndex == 0)
                    {
                        jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.None;
                    }
                    else if (cbCompression.SelectedIndex == 1)
                    {
                        jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Standard;
                    }
                    else if (cbCompression.SelectedIndex == 2)
                    {
                        jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Medium;
                    }
                    else if (cbCompression.SelectedIndex == 3)
                    {
                        jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.High;
                    }
                    else
                    {
                        jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Standard;
                    }
                }
                // The retained copy is updated from the same position but without the SelectedItem
                // test, so an empty selection (index -1) stores Standard there.
                if (retainAdvOpt != null)
                {
                    if (cbCompression.SelectedIndex == 0)
                    {
                        retainAdvOpt.Compression = CompressionType.None;
                    }
                    else if (cbCompression.SelectedIndex == 1)
                    {
                        retainAdvOpt.Compression = CompressionType.Standard;
                    }
                    else if (cbCompression.SelectedIndex == 2)
                    {
                        retainAdvOpt.Compression = CompressionType.Medium;
                    }
                    else if (cbCompression.SelectedIndex == 3)
                    {
                        retainAdvOpt.Compression = CompressionType.High;
                    }
                    else
                    {
                        retainAdvOpt.Compression = CompressionType.Standard;
                    }
                }
                // In edit mode with a retained copy, this writes the same value that the block
                // above has just written.
                if (jobViewModel.IsEditTask)
                {
                    if (retainAdvOpt != null)
                    {
                        if (cbCompression.SelectedIndex == 0)
                        {
                            retainAdvOpt.Compression = CompressionType.None;
                        }
                        else if (cbCompression.SelectedIndex == 1)
                        {
                            retainAdvOpt.Compression = CompressionType.Standard;
                        }
                        else if (cbCompression.SelectedIndex == 2)
                        {
                            retainAdvOpt.Compression = CompressionType.Medium;
                        }
                        else if (cbCompression.SelectedIndex == 3)
                        {
                            retainAdvOpt.Compression = CompressionType.High;
                        }
                        else
                        {
                            retainAdvOpt.Compression = CompressionType.Standard;
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Keeps advopt's compression in step with the selection, using the same table as
        /// cbCompression_Loaded. This handler does not update retainAdvOpt.
        /// </summary>
        private void cbCompression_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;

                if (cbCompression.SelectedIndex == 0)
                {
                    jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.None;
                }
                else if (cbCompression.SelectedIndex == 1)
                {
                    jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Standard;
                }
                else if (cbCompression.SelectedIndex == 2)
                {
                    jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Medium;
                }
                else if (cbCompression.SelectedIndex == 3)
                {
                    jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.High;
                }
                else
                {
                    jobViewModel.AdvancedOptionsProperty.Compression = CompressionType.Standard;
                }
            }
        }

        /// <summary>
        /// Event invoked to enable limit
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void RecoveryPointLimit_checked(object sender, RoutedEventArgs e)
        {
            // The text box and label are enabled only when a view model is present, whereas the
            // unchecked handler disables them in every case.
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;

                jobViewModel.AdvancedOptionsProperty.IsLimitSelected = true;
                labelMaximum.IsEnabled = true;
                tbMaxLimit.IsEnabled = true;
            }
            // The retained copy is updated even without a view model, so the next opening that
            // reads it sees the limit as selected.
            if (retainAdvOpt != null)
            {
                retainAdvOpt.IsLimitSelected = true;
            }

        }


        /// <summary>
        /// IsValid
        /// </summary>
        /// <param name="str">string</param>
        /// <returns>returns bool</returns>
        public bool IsValid(string str)
        {
            // Accepts only text that int.TryParse reads as a whole number from 1 to 999. For
            // example, "12" passes, while "0", "1000" and text that does not parse or overflows
            // int fail without throwing.
            int i;
            return int.TryParse(str, out i) && i >= 1 && i <= 999;
        }

        /// <summary>
        /// event invoked when the text box(limit) value changes.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TextCompositionEventArgs</param>
        private void tbMaxLimit_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The check runs on the current text with the typed characters appended at the end,
            // not at the caret, and marking the event handled drops the input. For example, typing
            // "0" into "100" tests "1000" and is rejected. Backspace and Delete raise no text
            // input, so this check does not stop the box from becoming empty.
            e.Handled = !IsValid(((TextBox)sender).Text + e.Text);
        }

        /// <summary>
        /// Event get invoked when limit is changed.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void Limitchanged(object sender, TextChangedEventArgs e)
        {

            // The text is stored as typed, so an empty box stores an empty limit, which the dialog
            // treats as no limit when it is next filled.
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                // A new job first re-points the view model at advopt. In edit mode the text goes
                // into whatever object AdvancedOptionsProperty holds at that moment, which stays
                // the job's own options until some handler has swapped in advopt.
                if (jobViewModel.IsEditTask == false)
                {
                    jobViewModel.AdvancedOptionsProperty = advopt;
                    jobViewModel.AdvancedOptionsProperty.RecoveryPointLimit = this.tbMaxLimit.Text;
                }
                else
                {
                    jobViewModel.AdvancedOptionsProperty.RecoveryPointLimit = this.tbMaxLimit.Text;
                }
            }
        }

        /// <summary>
        /// Event invoked to enable divide into smaller files
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Divideintosmallerfile_checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The split size controls are enabled even when no view model is present.
            labelDivideintosmallerfiles.IsEnabled = true;
            cbFilesize.IsEnabled = true;

            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                jobViewModel.AdvancedOptionsProperty.IsDivideFileSelected = true;
            }
            // Mirrors the flag into the retained copy so later openings that read it also show
            // splitting as on.
            if (retainAdvOpt != null)
            {
                retainAdvOpt.IsDivideFileSelected = true;
            }
        }
        /// <summary>
        /// event invoked to disable Limit.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>

        private void RecoveryPointLimit_unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The limit controls are disabled in every case. The limit text itself is kept, and
            // only the IsLimitSelected flag is cleared.
            labelMaximum.IsEnabled = false;
            tbMaxLimit.IsEnabled = false;

            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                jobViewModel.AdvancedOptionsProperty.IsLimitSelected = false;

            }
            if (retainAdvOpt != null)
            {
                retainAdvOpt.IsLimitSelected = false;
            }
        }

        /// <summary>
        /// Event invoked to disable divide into smaller files
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Divideintosmallerfile_unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Only the flag is cleared; the chosen DivideSize stays on advopt and on the retained
            // copy.
            labelDivideintosmallerfiles.IsEnabled = false;
            cbFilesize.IsEnabled = false;

            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                jobViewModel.AdvancedOptionsProperty.IsDivideFileSelected = false;
            }
            if (retainAdvOpt != null)
            {
                retainAdvOpt.IsDivideFileSelected = false;
            }
        }
        /// <summary>
        /// Copies the split flag into advopt when its checkbox loads.
        /// </summary>
        private void checkboxDivideSize_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ImageJobViewModel jobViewModel = this.DataContext as ImageJobViewModel;
            if (jobViewModel != null)
            {
                jobViewModel.AdvancedOptionsProperty = advopt;
                // In edit mode it reads tempAdvancedOptions, which must be non-null when nothing
                // is retained, or else retainAdvOpt.
                if (jobViewModel.IsEditTask)
                {
                    if (retainAdvOpt == null)
                    {
                        jobViewModel.AdvancedOptionsProperty.IsDivideFileSelected = tempAdvancedOptions.IsDivideFileSelected;
                    }
                    else if (retainAdvOpt != null)
                    {
                        jobViewModel.AdvancedOptionsProperty.IsDivideFileSelected = retainAdvOpt.IsDivideFileSelected;
                    }

                }
                else
                {
                    // A new job copies the flag only when a retained copy exists, and otherwise
                    // keeps advopt's own value.
                    if (retainAdvOpt != null)
                    {
                        jobViewModel.AdvancedOptionsProperty.IsDivideFileSelected = retainAdvOpt.IsDivideFileSelected;
                    }
                }
            }
        }
        #endregion
    }
}
