/*
 * Holds the job options dialog's four button flags and exposes a command that applies the chosen
 * job. The flags live in static fields, so every instance reads and writes the same values, and
 * each constructor call resets them to apply-on and the rest off. Running the command builds a
 * WebAPIHandler from an ApplyJobViewModel's selected target and job, asks it to target computers
 * for the apply job, then closes both the job options and apply backup job dialogs.
 */
using System;
using System.Windows.Input;

namespace ZalviVio.Client.ClassLibrary
{
    public class JobOptionsViewModel
    {
        /// <summary>
        /// Static, so these flags are shared by all instances; both the property setters and the
        /// constructor write to them.
        /// </summary>
        private static bool bApplyJobButton = false;
        private static bool bReApplyJobButton = false;
        private static bool bKeepExistingJobButton = false;
        private static bool bDeleteExistingJobButton = false;

        public bool PropKeepExistingJobButton
        {
            get
            {
                return bKeepExistingJobButton;
            }
            set
            {
                bKeepExistingJobButton = value;
            }
        }

        public bool PropDeleteExistingJobButton
        {
            get
            {
                return bDeleteExistingJobButton;
            }
            set
            {
                bDeleteExistingJobButton = value;
            }
        }

        public bool PropApplyJobButton
        {
            get
            {
                return bApplyJobButton;
            }
            set
            {
                bApplyJobButton = value;
            }
        }

        public bool PropReApplyJobButton
        {
            get
            {
                return bReApplyJobButton;
            }
            set
            {
                bReApplyJobButton = value;
            }
        }

        /// <summary>
        /// Resets the shared flags for every instance, not only this one: after construction only
        /// the apply flag is true.
        /// </summary>
        public JobOptionsViewModel()
        {
            bApplyJobButton = true;
            bReApplyJobButton = false;
            bDeleteExistingJobButton = false;
            bKeepExistingJobButton = false;
        }

        private RelayCommand applyJobOptionsCommand;
        /// <summary>
        /// Each read of this property builds a new RelayCommand and overwrites the stored one; its
        /// predicate lets it run in all cases.
        /// </summary>
        public ICommand ApplyJobOptions
        {
            get
            {
                Action<object> Action = new Action<object>((param) =>
                {
                    ApplyJobOptionsCommandAction();
                });

                Predicate<object> CanExecute = new Predicate<object>(CanApplyJobOptionsPredicate);
                this.applyJobOptionsCommand = new RelayCommand(Action, CanExecute);

                return this.applyJobOptionsCommand;
            }
        }

        private bool CanApplyJobOptionsPredicate(object type)
        {
            return true;
        }

        /// <summary>
        /// The third handler argument is the inverse of the delete flag: with delete chosen it is
        /// false, otherwise true. Both dialogs close afterwards, whichever branch ran.
        /// </summary>
        public void ApplyJobOptionsCommandAction()
        {
            ApplyJobViewModel applyJobViewModel = new ApplyJobViewModel();
            if (applyJobViewModel == null)
            {
                Console.WriteLine("Object reference is null for ApplyJobViewModel");
            }
            else
            {
                WebAPIHandler webAPIHandlerObj = new WebAPIHandler(applyJobViewModel.SelectedTarget, applyJobViewModel.SelectedJob,
                    !PropDeleteExistingJobButton);
                if (webAPIHandlerObj == null)
                {
                    Console.WriteLine("Object reference is null for WebAPIHandler");
                }
                else
                {
                    webAPIHandlerObj.TargetComputersForApplyJob();
                }
            }
            MainWindowViewModel.JobOptionsDialog.CloseDialog();
            MainWindowViewModel.ApplyBackupJobDialog.CloseDialog();
        }
    }
}
