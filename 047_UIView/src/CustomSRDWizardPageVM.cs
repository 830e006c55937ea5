using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Framework.Types;
using SreAPI.Helper;
using UI.Common;
using UI.Framework;
using Wpf = UI.WpfResources;

namespace UI.View
{
    /// <summary>
    /// View model for choosing the existing recovery disk to customize: one attached to this
    /// computer, or a folder holding its files. Validate makes it the recovery environment.
    /// </summary>
    public class CustomSRDWizardPageVM : SRDWizardPageViewModelBase
    {
        private bool _isDiskSource;
        private string _selectedAttachedSRD;
        private string _folderPath;
        private RelayCommand _browseFolderCommand;

        public CustomSRDWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(sreSupportedOperations, SrdWizardPageType.CUSTOM_SRD, Wpf.Strings.ID_CUSTOM_SRD_TITLE)
        {
            AttachedSRDs = new List<string>();
        }

        #region Properties
        public List<string> AttachedSRDs { get; private set; }

        /// <summary>True: a recovery disk attached to this computer; false: a folder.</summary>
        public bool IsDiskSource
        {
            get { return _isDiskSource; }
            set { SetProperty(ref _isDiskSource, value, () => IsDiskSource); }
        }

        public string SelectedAttachedSRD
        {
            get { return _selectedAttachedSRD; }
            set { SetProperty(ref _selectedAttachedSRD, value, () => SelectedAttachedSRD); }
        }

        public string FolderPath
        {
            get { return _folderPath; }
            set { SetProperty(ref _folderPath, value, () => FolderPath); }
        }

        /// <summary>The path of the chosen recovery disk.</summary>
        public string SourcePath
        {
            // Follows IsDiskSource, so switching the source changes the path without touching
            // either stored value.
            get { return IsDiskSource ? SelectedAttachedSRD : FolderPath; }
        }

        public ICommand BrowseFolderCommand
        {
            get
            {
                if (_browseFolderCommand == null)
                {
                    // Built once and cached. A null or empty path from the dialog leaves
                    // FolderPath unchanged.
                    _browseFolderCommand = new RelayCommand(_ => GetService<ICommonDialogBoxService>().ShowFolderBrowserDialog(false, FolderPath, path => { if (!string.IsNullOrEmpty(path)) FolderPath = path; }));
                }
                return _browseFolderCommand;
            }
        }
        #endregion

        #region Public methods
        public override void InitializePage()
        {
            base.InitializePage();
            // Rebuilt on every initialization, so disks attached since the last visit show up.
            AttachedSRDs = RecoveryEnvironment.AttachedSRDs.ToList();
            UpdateProperty(() => AttachedSRDs);
            // A default is picked only while nothing is chosen. With no attached disk,
            // SelectedAttachedSRD stays null and the folder source is chosen. A previous choice is
            // kept even if that disk is gone.
            if (SelectedAttachedSRD == null)
            {
                SelectedAttachedSRD = AttachedSRDs.FirstOrDefault();
                IsDiskSource = SelectedAttachedSRD != null;
            }
        }

        public override void Validate()
        {
            // Clears the status first, so an error from an earlier run does not remain once
            // validation passes.
            ShowPageStatus(string.Empty, string.Empty, State.IDLE);
            base.Validate();

            string path = SourcePath;
            // Folder existence is checked only for a folder source; a disk path is passed on as
            // chosen.
            if (string.IsNullOrEmpty(path) || (!IsDiskSource && !System.IO.Directory.Exists(path)))
            {
                ShowPageStatus(Wpf.Strings.ERR_SOURCE_SRD_NOTFOUND, path, State.IN_VALID);
                return;
            }

            try
            {
                // Create comes before Initialize. An exception from either is logged and shown,
                // and it leaves the page IN_VALID.
                RecoveryEnvironmentSettings.CreateRecoveryEnvironment(RecoveryEnvironmentSource.RecoveryDisk, path);
                CurrentRecoveryEnvironmentSettings.Initialize();
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.ERROR);
                ShowPageStatus(Wpf.Strings.ERR_INVALID_SOURCESRD, ex.Message, State.IN_VALID);
            }
        }

        public override PageSummary PageSummary
        {
            get
            {
                if (CurrentPageSummary == null)
                {
                    // The item is built once; the details are rewritten on every get so they
                    // follow the current choice, e.g. "{0}: {1}" gives "<disk text>: <path>".
                    CurrentPageSummary = new PageSummary(new SummaryItem(Wpf.Strings.ID_SUMMARY_HDR_CUSTOM_SOURCE));
                }
                CurrentPageSummary.SummaryItems[0].SummaryDetails = new string[] { string.Format("{0}: {1}", IsDiskSource ? Wpf.Strings.ID_DISK_SOURCE : Wpf.Strings.ID_FOLDER_SOURCE, SourcePath) };
                return CurrentPageSummary;
            }
        }
        #endregion
    }
}
