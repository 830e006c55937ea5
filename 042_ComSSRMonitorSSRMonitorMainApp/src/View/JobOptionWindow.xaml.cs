/*
 * Code-behind for a borderless dialog where the user picks how a job is applied: plain apply, or
 * re-apply together with a choice to keep or delete the existing job. The constructor fills the
 * controls with localized captions and sets a JobOptionsViewModel as the DataContext for the XAML
 * bindings. The Checked handlers set four Prop* flags on a JobOptionsViewModel and adjust
 * KeepExistingJob and DeleteExistingJob, so that the keep/delete sub-choice follows the top-level
 * option. Cancel sets DialogResult to false, which closes the window when it was opened with
 * ShowDialog.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalviVio.Client.ClassLibrary;
namespace Com.SSRMonitor.SSRMonitorMainApp.View
{
    /// <summary>
    /// JobOptionWindow.xaml dialog window
    /// </summary>
    public partial class JobOptionWindow : WindowBase
    {
        private JobOptionsViewModel JobOptions;
        public JobOptionWindow()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the named controls are null until then.
            LoadStrings();
            JobOptions = new JobOptionsViewModel();
            this.DataContext = JobOptions;           
        }
        private void LoadStrings()
        {
            btOk.Content = global::Resources.StringTable.GetString("BUTTON_OK");
            btCancel.Content = global::Resources.StringTable.GetString("BUTTON_CANCEL");
            addJobOptionHeaderLabel.Content = global::Resources.StringTable.GetString("LABEL_JOB_OPTION_HEADER");
            ApplyJobRadioButton.Content = global::Resources.StringTable.GetString("LABEL_BUTTON_APPLYJOB");
            lblReApply.Text = global::Resources.StringTable.GetString("LABEL_BUTTON_REAPPLYJOB");
            KeepExistingJob.Content = global::Resources.StringTable.GetString("LABEL_BUTTON_KEEPJOB");
            DeleteExistingJob.Content = global::Resources.StringTable.GetString("LABEL_BUTTON_DELETEJOB");
            btApplyHelp.Content = global::Resources.StringTable.GetString("MENU_ITEM_HELP");
        }
        /// <summary>
        /// Closes the dialog without accepting
        /// </summary>
        private void closeButton_Click(object sender, RoutedEventArgs e)
        {           
            this.DialogResult = false;
        }

        private void grid1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the button state is checked
            // first.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Choosing re-apply preselects "keep existing job" as the sub-choice.
        /// </summary>
        private void ReApplyJobRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            JobOptionsViewModel model = new JobOptionsViewModel();
            if(model != null)
            {
                model.PropReApplyJobButton = true;
                model.PropKeepExistingJobButton = true;
                model.PropDeleteExistingJobButton = false;
                model.PropApplyJobButton = false;
                // If KeepExistingJob was not already checked, setting it to true raises
                // KeepExistingJob_Checked. ReApplyJobRadioButton is checked by then, so that
                // handler takes its else branch.
                this.KeepExistingJob.IsChecked = true;
            
             
            }
        }

        private void ApplyJobRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            JobOptionsViewModel model = new JobOptionsViewModel();
            if(model != null)
            {
                model.PropKeepExistingJobButton = false;
                model.PropDeleteExistingJobButton = false;
                model.PropReApplyJobButton = false;
                model.PropApplyJobButton = true;
                // Checked handlers can fire while InitializeComponent is still connecting
                // elements, before these fields are assigned. This check avoids a null reference
                // in that case.
                if(this.KeepExistingJob != null && this.DeleteExistingJob != null)
                {
                    // Clearing both boxes leaves no sub-choice selected while plain apply is
                    // active. Unchecking raises Unchecked, not the Checked handlers below.
                    this.KeepExistingJob.IsChecked = false;
                    this.DeleteExistingJob.IsChecked = false;
                }               
            }
         
        }

        private void KeepExistingJob_Checked(object sender, RoutedEventArgs e)
        {
            JobOptionsViewModel model = new JobOptionsViewModel();
            if(model != null)
            {
                // IsChecked is bool?, so only an explicit false takes this branch; a null
                // (indeterminate) value goes to the else branch. With re-apply not selected, the
                // box just ticked is cleared again, so a keep/delete choice holds only under
                // re-apply.
                if(this.ReApplyJobRadioButton.IsChecked == false)
                {
                    model.PropKeepExistingJobButton = true;
                    model.PropDeleteExistingJobButton = false;
                    model.PropReApplyJobButton = true;
                    model.PropApplyJobButton = false;
                    // Clearing the box raises Unchecked, so this Checked handler is not entered
                    // again.
                    this.KeepExistingJob.IsChecked = false;
                    this.DeleteExistingJob.IsChecked = false;
                }
                else
                {
                    model.PropKeepExistingJobButton = true;
                    model.PropDeleteExistingJobButton = false;
                    model.PropReApplyJobButton = true;
                    model.PropApplyJobButton = false;
                }
               
            }
        }

        private void DeleteExistingJob_Checked(object sender, RoutedEventArgs e)
        {
            JobOptionsViewModel model = new JobOptionsViewModel();
            if(model != null)
            {
                // Same rule as KeepExistingJob_Checked: a delete choice is undone unless
                // ReApplyJobRadioButton is explicitly checked.
                if(this.ReApplyJobRadioButton.IsChecked == false)
                {
                    model.PropKeepExistingJobButton = false;
                    model.PropDeleteExistingJobButton = true;
                    model.PropReApplyJobButton = true;
                    model.PropApplyJobButton = false;
                    this.KeepExistingJob.IsChecked = false;
                    this.DeleteExistingJob.IsChecked = false;
                }
                else
                {
                    model.PropKeepExistingJobButton = false;
                    model.PropDeleteExistingJobButton = true;
                    model.PropReApplyJobButton = true;
                    model.PropApplyJobButton = false;
                }
                
            }
        
        }
        private void btApplyHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the help topic for this dialog.
            Utility.DisplayHelp("ch06s05.htm");
        }

    }

  
}
