/*
 * Lets the user choose where recovery points come from: the latest ones of this computer, an
 * alternate system index file, or another computer found under a storage location.
 * OnRadioButtonCheckedChanged enables only the controls of the checked mode and sets OK, and the
 * text, key and browse handlers recompute OK as input changes. On OK the result is left in Tag,
 * either an array of recovery point infos whose files were reachable or the trimmed index file
 * path as a string, and DialogResult is set to OK. Load checks the first radio button, which fires
 * the shared handler and sets the starting state.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Permissions;
using System.IO;
using System.Runtime.InteropServices;

using MIBELIX.MIBELIXObjects;
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using System.Linq;

using MIBELIX.GranularRestore.Properties;

namespace MIBELIX.GranularRestore
{
    public partial class OpenRecoveryPointsDlg : BaseDialogView
    {
        #region Public properties

        /// <summary>
        /// Set by the caller before showing; when true and StartupCheckController reports no
        /// Outlook, OnOkClick shows an error and closes without setting DialogResult to OK.
        /// </summary>
        public bool IsExchangeRecoveryOptionSelected { private get; set; }

        #endregion

        #region constructor

        public OpenRecoveryPointsDlg()
        {
            InitializeComponent();
        }

        #endregion

        #region Overriden functions

        /// <summary>
        /// Button texts and the folder dialog prompt come from resources here rather than from the
        /// designer resource file.
        /// </summary>
        protected override void Localize() 
        {
            okButton.Text = Resources.OKText;
            cancelButton.Text = Resources.CancelText;

            folderBrowserDialog.Description = Resources.FolderBrowserDialogDescription;
        }

        protected override void HighContrast()
        {
            this.BackColor = System.Drawing.Color.Black;
        }

        #endregion

        #region        Private members

        /// <summary>
        /// Turns off every mode-specific control but leaves okButton alone;
        /// OnRadioButtonCheckedChanged calls this first and then re-enables only the controls of
        /// the checked mode.
        /// </summary>
        private void DisableControlState()
        {
            systemIndexFilenameLabel.Enabled = false;
            systemIndexTextBox.Enabled = false;
            browseSymButton.Enabled = false;
            computerCustomGridViewList.Enabled = false;
            browseImageLocationButton.Enabled = false;
            imageLocationTextBox.Enabled = false;
        }

        /// <summary>
        /// Returns true only if at least one recovery point of the named computer has a reachable
        /// file, storing those points in Tag; every false path has already shown a message, and
        /// only COMException from the accessor is caught here.
        /// </summary>
        private bool IsRecoveryPointExist(string computerName)
        {
            RPAM.IV2iImageInfo[] recoveryPoints = null;
            try
            {
                recoveryPoints = RecoveryPointAccessor.GetRecoveryPoints(computerName);                
            }
            catch (COMException ex)
            {
                MsgBox.Show(Resources.NoRecoveryPointAvaliable);                
                DebugController.OutputDebugInfo(ex.ToString());
                return false;
            }

            if (recoveryPoints != null)
            {
                List<RPAM.IV2iImageInfo> recoveryPointList = new List<RPAM.IV2iImageInfo>();
                // Each UNC directory is validated at most once per call: ten points under the same
                // share directory cost one IsValidUNCPath call, and later points hit one of these
                // lists.
                List<string> locationsNotFound = new List<string>(), locationsFound = new List<string>(); 
                foreach (var recoveryPoint in recoveryPoints)
                {
                    RPAM.IV2iImageInfo info = recoveryPoint as RPAM.IV2iImageInfo;
                    DebugController.OutputDebugInfo(string.Format("IsRecoveryPointExist: Location is - '{0}'", info.FilePath));
                    string directoryName = Path.GetDirectoryName(info.FilePath);
                    // Only UNC directories go through share validation; local paths fall through
                    // straight to the File.Exists check.
                    if (directoryName.StartsWith(@"\\")) // UNC path
                    {
                        if (!locationsFound.Contains(directoryName)) // if not in the found list, check error list, or validate it
                        {
                            if (locationsNotFound.Contains(directoryName))
                            {
                                DebugController.OutputDebugInfo(string.Format("IsRecoveryPointExist: Location '{0}' is NOT accessible, File - '{0}'", info.FilePath));
                                continue;
                            }

                            if (UIControlUtil.IsValidUNCPath(directoryName, Handle))
                            {
                                DebugController.OutputDebugInfo(string.Format("IsRecoveryPointExist: Location '{0}' is accessible.", directoryName));
                                locationsFound.Add(directoryName);
                            }
                            else
                            {
                                DebugController.OutputDebugInfo(string.Format("IsRecoveryPointExist: Location '{0}' is NOT accessible. IsValidUNCPath failed", directoryName));
                                locationsNotFound.Add(directoryName);
                                continue;
                            }
                        }
                    }

                    // Even on a reachable share, each file is still checked on its own, so a point
                    // whose file was deleted is dropped.
                    if (!File.Exists(info.FilePath))
                    {
                        DebugController.OutputDebugInfo(string.Format("IsRecoveryPointExist: File does not exist, File - '{0}'", info.FilePath));
                        continue;
                    }

                    recoveryPointList.Add(recoveryPoint as RPAM.IV2iImageInfo);
                }

                // All points filtered out gives NoRecoveryPointExist, which differs from
                // NoRecoveryPointAvaliable shown when the accessor throws or returns null.
                if (recoveryPointList.Count() == 0)
                {
                    MsgBox.Show(Resources.NoRecoveryPointExist);
                    return false;
                }

                // Tag is how the filtered array leaves the dialog; OnOkClick sets DialogResult
                // only after this returns true.
                Tag = recoveryPointList.ToArray();
                return true;
            }
            else
            {
                MsgBox.Show(Resources.NoRecoveryPointAvaliable);
                return false;
            }            
        }        

        /// <summary>
        /// Checks the typed location, seeds the folder dialog with it, and only if the user
        /// confirms a folder writes that folder back to the text box and reloads the grid;
        /// cancelling keeps the current rows.
        /// </summary>
        private void SearchComputers()
        {
            string path = imageLocationTextBox.Text.Trim();

            // It is an UNC path. Make sure we have access to it.
            if (path.StartsWith(@"\\") && !IsValidUNCPath(path))
                return;

            // FTP location, not supported. It could be a local location.
            if (path.StartsWith(@"ftp://"))
            {
                ErrBox.Show(String.Format(Resources.InvalidLocation, path));
                return;
            }            

            folderBrowserDialog.SelectedPath = imageLocationTextBox.Text.Trim();
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // The grid is cleared before the empty-path check, so an empty selection leaves the
            // grid empty.
            computerCustomGridViewList.Rows.Clear();
            if (string.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
            {
                ErrBox.Show(String.Format(Resources.InvalidLocation, folderBrowserDialog.SelectedPath));
                return;
            }

            imageLocationTextBox.Text = folderBrowserDialog.SelectedPath;

            LoadComputerList();
        }

        /// <summary>
        /// Appends one row per computer the accessor finds under the location text; it does not
        /// clear the grid, so each caller clears it first. OK stays disabled while loading and
        /// after an empty result.
        /// </summary>
        private void LoadComputerList()
        {
            Cursor = Cursors.WaitCursor;
            okButton.Enabled = false;
            var computerList = RecoveryPointAccessor.GetComputersFromStorageLocation(imageLocationTextBox.Text.Trim());

            if (computerList == null || computerList.Count == 0)
            {
                MsgBox.Show(Resources.NoComputerExist);
                Cursor = Cursors.Default;
                return;
            }

            foreach (String computer in computerList)
            {
                // The local machine is matched case-insensitively and shown through the
                // LocalHostName format; OnOkClick compares against the same formatted text to map
                // that row back to a host name.
                if (!string.Equals(computer.ToLower(), Environment.MachineName.ToLower()))
                {
                    computerCustomGridViewList.Rows.Add(new String[] { computer });
                }
                else
                {
                    string computerDisplayName = String.Format(Resources.LocalHostName, computer);
                    computerCustomGridViewList.Rows.Add(new String[] { computerDisplayName });
                }                
            }

            if (computerCustomGridViewList.Rows.Count == 0)
            {
                MsgBox.Show(Resources.NoComputerExist);
            }
            Cursor = Cursors.Default;
            // OK is enabled when any row exists, and OnOkClick uses SelectedRows[0]. OnOkClick
            // keeps the dialog open if no row is selected.
            okButton.Enabled = computerCustomGridViewList.Rows.Count > 0;
        }

        #endregion                       

        #region    Event handlers

        /// <summary>
        /// The radio button text is a format string whose placeholder receives the DNS host name;
        /// setting Checked from its default false raises CheckedChanged and so sets up the initial
        /// control state.
        /// </summary>
        private void OnOpenRecoveryPointsDlgLoad(object sender, EventArgs e)
        {
            try
            {
                useLatestRadioButton.Text = string.Format(useLatestRadioButton.Text, Dns.GetHostName());
                useLatestRadioButton.Checked = true;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Shared by all three radio buttons, so it runs for the button losing the check as well as
        /// the one gaining it; each run rebuilds the state from scratch.
        /// </summary>
        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                DisableControlState();

                if (useLatestRadioButton.Checked)
                {
                    okButton.Enabled = true;
                }

                if (useAlternateRadioButton.Checked)
                {
                    systemIndexTextBox.Enabled = true;
                    browseSymButton.Enabled = true;
                    systemIndexFilenameLabel.Enabled = true;
                    // Here OK needs only a non-empty path ending in "sv2i" in any case; unlike
                    // OnSystemIndexTextChanged, it does not check that the file exists.
                    okButton.Enabled = !string.IsNullOrEmpty(systemIndexTextBox.Text.Trim()) && 
                        systemIndexTextBox.Text.Trim().ToLower().EndsWith("sv2i");
                }

                if (useAnotherComputersRadioButton.Checked)
                {
                    computerCustomGridViewList.Enabled = true;
                    // OK in this mode depends on a selected row; SelectionMode is full row with
                    // MultiSelect off, so at most one row counts.
                    okButton.Enabled = computerCustomGridViewList.SelectedRows.Count > 0;
                    browseImageLocationButton.Enabled = true;
                    imageLocationTextBox.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnSystemIndexTextChanged(object sender, EventArgs e)
        {
            try
            {
                // OK needs all four: non-empty text, IsValidDirectory, an "sv2i" ending after
                // lowercasing, and an existing file; "C:\idx\a.SV2I" passes the suffix test and
                // then still needs the file on disk.
                okButton.Enabled = systemIndexTextBox.Text.Trim().Length > 0 && IsValidDirectory(systemIndexTextBox.Text.Trim()) &&
                    systemIndexTextBox.Text.ToLower().Trim().EndsWith("sv2i") && File.Exists(systemIndexTextBox.Text.Trim());
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnImageLocationTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter reloads the computer list straight from the typed path, skipping the
                // folder dialog that the browse button uses.
                if (e.KeyCode == Keys.Return)
                {
                    string path = imageLocationTextBox.Text.Trim();
                    if (string.IsNullOrEmpty(path))
                    {
                        MsgBox.Show(Resources.EmptyLocation);
                        return;
                    }

                    // It is an UNC path. Make sure we have access to it.
                    if (path.StartsWith(@"\\") && !IsValidUNCPath(path))
                        return;

                    // FTP location, not supported. It could be a local location.
                    if (path.StartsWith(@"ftp://"))
                    {
                        ErrBox.Show(String.Format(Resources.InvalidLocation, path));
                        return;
                    }

                    computerCustomGridViewList.Rows.Clear();
                    LoadComputerList();
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                string path = systemIndexTextBox.Text.Trim();
                // It is an UNC path. Make sure we have access to it.
                if (path.StartsWith(@"\\") && !IsValidUNCPath(path))
                    return;

                // FTP location, not supported.
                if (path.StartsWith(@"ftp://"))
                {
                    ErrBox.Show(String.Format(Resources.InvalidLocation, path));
                    return;
                }

                // The appended backslash makes GetDirectoryName return the typed folder itself,
                // e.g. "C:\idx" becomes "C:\idx\" and then "C:\idx", so the dialog opens inside
                // it.
                openFileDialog.InitialDirectory = Path.GetDirectoryName(path + @"\");
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    systemIndexTextBox.Text = openFileDialog.FileName;
                    // Assigning Text raises OnSystemIndexTextChanged first; this line then sets OK
                    // from file existence alone.
                    okButton.Enabled = File.Exists(systemIndexTextBox.Text);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void OnOkClick(object sender, EventArgs e)
        {
            // The Outlook check runs before any mode is handled, so no recovery point lookup
            // happens when it fails.
            if (IsExchangeRecoveryOptionSelected &&
                !StartupCheckController.IsOutlookInstalled())
            {
                MIBELIX.UIControl.ErrorDlg.ShowErrorDlg(ErrorList.E_OUTLOOK_NOT_INSTALLED);
                Close();
                return;
            }

            try
            {
                if (useLatestRadioButton.Checked)
                {
                    // On failure the dialog stays open with the message already shown, so the user
                    // can pick another mode.
                    if (!IsRecoveryPointExist(Environment.MachineName))
                        return;
                }
                else if (useAlternateRadioButton.Checked)
                {
                    // This mode puts a string in Tag rather than an array, so whoever reads Tag
                    // after OK must handle both types.
                    Tag = systemIndexTextBox.Text.Trim();
                }
                else if (useAnotherComputersRadioButton.Checked && computerCustomGridViewList.SelectedRows.Count > 0)
                {
                    // The first cell holds the displayed name, which for the local machine is the
                    // LocalHostName-formatted text rather than a bare name.
                    string selectedComputer = computerCustomGridViewList.SelectedRows[0].Cells[0].Value.ToString();

                    // If the computer is local machine, send the host name, since it may have different case from the actual host name
                    // and VM will use it to differentiate local host from remote ones
                    if (string.Equals(selectedComputer.ToLower(), String.Format(Resources.LocalHostName, Environment.MachineName).ToLower()))
                    {
                        // Dns.GetHostName is sent in place of the display text.
                        selectedComputer = System.Net.Dns.GetHostName();
                    }
                    if (!IsRecoveryPointExist(selectedComputer))
                        return;
                }
                else if (useAnotherComputersRadioButton.Checked)
                {
                    // No computer is selected: the dialog stays open so the user can pick one.
                    return;
                }

                // Reached only by the two lookup modes after IsRecoveryPointExist succeeds, or by
                // the alternate mode without further checks.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnBrowseImageLocationButtonClick(object sender, EventArgs e)
        {
            try
            {
                SearchComputers();                              
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// KeyPreview on the form lets F1 reach this handler whichever control has focus; failures
        /// go to AlertDialog instead of ErrBox.
        /// </summary>
        private void OpenRecoveryPointsDlg_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode.Equals(Keys.F1))
                {
                    VPro.GaldaLia.HelpProvider.DisplayHelp("open_recovery_point.htm");
                }
            }
            catch (Exception ex)
            {
                UI.Forms.AlertDialog.Show(ex.ToString());
            }
        }
        
        #endregion
    }
}
