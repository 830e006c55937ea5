/*
 * Lets the user pick one destination for copying recovery points and edit the file name each
 * included volume gets there. Activate rebuilds the list from the parent WizardArchive's
 * P2vVolumes, tagging each row with its index in that array, and loads the destinations the user
 * control offers. The user control reports path edits through Destination_FolderTextChanged, which
 * keeps Next enabled only while a folder path is entered. Next resolves the destination type and
 * clones it once per row with that row's file name. It writes each clone into the matching
 * volume's DestinationLocation, then checks overwrite and location constraints for every volume.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Forms;
using UI.Wizards;
using UI.Controls;
using VPro.GaldaLia.Resources;
using VProObj;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard page for choosing the archive destination.
    /// </summary>
    public class WizPageArchiveDestination : UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// Chooses the location context in Next: false asks for a single file, true for many files.
        /// It is passed by ref to ProtectorUtils.ValidateLocation, so that call may change it, and
        /// the new value applies the next time Next runs.
        /// </summary>
        protected bool m_bCreateFolder = false;
        /// <summary>
        /// Destinations offered by m_ucDestination, rebuilt on each Activate with FTP and ESX
        /// locations left out; Next also hands it to the open storage dialog.
        /// </summary>
        protected List<IImageLocation> m_lDest = null;

        private VPro.GaldaLia.VProConnection m_Connection;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog m_dlgSaveFile;
        /// <summary>
        /// One row per volume included in the virtual disk; the row text is the editable file name
        /// and Tag is the volume's index in WizardArchive.P2vVolumes.
        /// </summary>
        protected System.Windows.Forms.ListView m_listItems;
        protected System.Windows.Forms.ColumnHeader m_colFile;
        protected System.Windows.Forms.ColumnHeader m_colVolume;
        protected UI.Controls.SymButton m_btnRename;
        private UCtrlDestinationDetails m_ucDestination;

        public WizPageArchiveDestination(VProConnection vProConn)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Setup UI.
            LoadStrings();

            m_Connection = vProConn;
            m_ucDestination.Connection = m_Connection;
            // Path edits drive the Next-button check; Activate also calls the handler once, so the
            // button matches a path that is already shown.
            m_ucDestination.FolderTextChanged += new UCtrlDestinationDetails.FolderTextChangedDelegate(Destination_FolderTextChanged);

        }

        /// <summary>
        /// Runs each time the page is shown. The volume list is rebuilt only when the parent is a
        /// WizardArchive with volumes; the destination list and Next state are refreshed in every
        /// case.
        /// </summary>
        public override void Activate()
        {
            WizardArchive wizArchive = WizParent as WizardArchive;
            if (wizArchive != null && wizArchive.P2vVolumes != null)
            {
                // Clearing first keeps rows from piling up when the user comes back to this page.
                m_listItems.Items.Clear();
                string szName = "";
                // i counts every volume, skipped ones too, so each row's Tag stays an index into
                // P2vVolumes. With volumes C included, D excluded and E included, the rows get
                // tags 0 and 2.
                int i = 0;
                foreach (VProObj.P2vVolumeInfo volInfo in wizArchive.P2vVolumes)
                {
                    if (!volInfo.IncludeInVirtualDisk)
                    {
                        // The counter still advances for an excluded volume so later tags stay
                        // aligned with the array.
                        i++;
                        continue;
                    }

                    // Determine the new name for the location
                    VProObj.FolderLocation tmpLoc = volInfo.DestinationLocation as VProObj.FolderLocation;
                    bool bIsDedupe = VProUtils.IsDedupeLocation(volInfo.SourceLocation as VProObj.FolderLocation);
                    // With no destination yet, the name is taken from the source. Dedupe is
                    // always checked on the source.
                    if (tmpLoc == null)
                    {
                        tmpLoc = volInfo.SourceLocation as VProObj.FolderLocation;
                    }
                    // The conversion type is written straight onto the volume: dedupe sources
                    // convert logical to dedupe, and all others convert logical to logical.
                    if (bIsDedupe)
                    {
                        volInfo.DestinationConversionType = VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_LOGICAL_TO_DEDUPE;
                    }
                    else
                    {
                        volInfo.DestinationConversionType = VProObj.eP2V_CONVERSION_TYPES.P2V_CONVERSION_LOGICAL_TO_LOGICAL;
                    }
                    // The name shown is the destination's FileSpec when one was set earlier, so
                    // names from a previous Next survive a return to this page; otherwise it is
                    // the source's FileSpec.
                    szName = tmpLoc.FileSpec;
                    ListViewItem lvItem = new ListViewItem();
                    lvItem.Text = szName;
                    // The second column shows the volume label followed by its drive letter in
                    // parentheses.
                    lvItem.SubItems.Insert(1, new ListViewItem.ListViewSubItem(lvItem, String.Format("{0} ({1})", volInfo.Label, volInfo.DriveLetter)));
                    lvItem.Tag = i++;
                    m_listItems.Items.Add(lvItem);
                }
            }
            // Selects the first row only when nothing is selected, so a selection the user already
            // made is kept.
            if (m_listItems.Items.Count > 0 && m_listItems.SelectedItems.Count == 0)
            {
                m_listItems.Items[0].Selected = true;
                m_listItems.Items[0].Focused = true;
            }
            List<VProObj.IImageLocation> origDestinations = m_Connection.GetBackupDestinations();
            m_lDest = new List<IImageLocation>();
            foreach (VProObj.IImageLocation dest in origDestinations)
            {
                // FTP and ESX locations never reach the list the user control shows.
                if ((!(dest is VProObj.IFtpLocation) &&
                                 !(dest is VProObj.IESXLocation)))
                {
                    m_lDest.Add(dest);
                }
            }

            m_ucDestination.DestinationList = m_lDest;

            // Called directly so the Next button matches whatever path the control holds when the
            // page is shown.
            Destination_FolderTextChanged();
            
            m_ucDestination.SetFolderFocus();
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Runs from the constructor after InitializeComponent, so the header, column, Rename and
        /// folder-prompt texts come from the string table rather than the designer values.
        /// </summary>
        private void LoadStrings()
        {
            HeaderDescription = Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_HEADER_DESC");
            HeaderTitle = Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_HEADER_TITLE");

            m_colFile.Text = Resources.StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
            m_colVolume.Text = Resources.StringTable.GetString("LABEL_COPYVOLUME_SOURCE_TITLE");
            m_btnRename.Text = Resources.StringTable.GetString("BTN_IMAGEJOBFOLDERSEDITOR_RENAME");

            m_ucDestination.FolderPrompt = Resources.StringTable.GetString("LABEL_ARCHIVE_DEST_FILENAME");
        }

		/// <summary>
		/// Occurs when the destination text has been changed.  All Next
		/// buttons are disabled when the destination text is empty.
		/// </summary>
		private void Destination_FolderTextChanged()
		{
			// Exit if no destination is specified
            if (m_ucDestination.FolderPath.Length == 0) 
			{
                EnableNextButton(false);
				return;
			}

            EnableNextButton(true);
        }

        /// <summary>
        /// Sets the page's Next state. It then asks the wizard to redraw its buttons only when
        /// there is a parent form; with none yet, nothing is set, and Activate repeats the check
        /// once the page is shown.
        /// </summary>
        private void EnableNextButton(bool enable)
        {
            if (ParentForm == null)
            {
                return;
            }
            EnableButtonNext = enable;
            // Only the immediate base type's full name is compared. WizardArchive derives directly
            // from VProWizard and so gets UpdatePageButtons; a form two levels below it does not.
            if (ParentForm.GetType().BaseType.FullName.CompareTo("VPro.GaldaLia.VProWizard") == 0)
                (ParentForm as ClassicWizard).UpdatePageButtons();
        }

        /// <summary>
        /// Validate the page then move additional settings to the wizard controller object
        /// </summary>
        /// <returns>True if the page passed validation</returns>
        public override bool Next()
        {
            WizardArchive wizArchive = WizParent as WizardArchive;
            String szSourcePath = "";

            //  Validate that the destination is not the same as the source
            String szPath = m_ucDestination.FolderPath.Trim();

            // A single instance is shared by all volumes and collects the summed size, the current
            // file name and the context for ValidateLocation.
            VProObj.LocationConstraints locConstraints = new VProObj.LocationConstraintsClass();

            // Check for invalid characters
            if (!ProtectorUtils.AreFolderCharactersValid(szPath, ParentForm.Text))
            {
                m_ucDestination.SetFolderFocus();
                return false;
            }
            // A null value means no listed destination is chosen, so the typed path is turned into
            // a new location below.
            VProObj.IImageLocation currentDestination = m_ucDestination.Destination;

            VProObj.FolderLocation destLocation = null;
            // So, we are a new destination.  Determine the type
            if (currentDestination == null)
            {
                // The type is inferred from the path text, and szPath is passed by ref, so the
                // call may rewrite it before it is stored. When no type is found, the folder
                // template is used.
                destLocation = ProtectorUtils.GetLocationType(m_Connection, ref szPath);
            
                if (destLocation == null)
                    destLocation = ProtectorUtils.s_FolderLocTemplate;

                // Give this container a copy of the object so that we don't accidentally change the original template library
                destLocation = ((VProObj.IFolderLocation)destLocation).Copy() as VProObj.FolderLocation;

                // Open storage paths are split into the location's fields by ParseOpenStoragePath;
                // other types take the trimmed path as it is.
                if (destLocation is VProObj.IOstLocation)
                {
                    VProUtils.ParseOpenStoragePath(szPath, destLocation as VProObj.IOstLocation);
                }
                else
                {
                    ((VProObj.IFolderLocation)destLocation).Path = szPath;
                }

                // Open storage and network locations need more settings from a dialog. Cancelling
                // keeps the user on this page; OK makes the new location the control's current
                // destination.
                if (destLocation is VProObj.IOstLocation)
		        {
                    Form dlgOpenStorageDest = new DlgOpenStorageDestination(m_Connection, destLocation, m_lDest);
			        dlgOpenStorageDest.ShowDialog(this);
			        if (dlgOpenStorageDest.DialogResult == DialogResult.OK)
			        {
                        m_ucDestination.Destination = destLocation;
			        }
			        else
			        {
				        return false;
			        }
		        }
		        else if (destLocation is VProObj.INetworkLocation)
		        {
                    Form dlgNetworkDest = new DlgNetworkDestination(m_Connection, destLocation, true);
			        dlgNetworkDest.ShowDialog(this);
			        if (dlgNetworkDest.DialogResult == DialogResult.OK)
			        {
                        m_ucDestination.Destination = destLocation;
			        }
			        else
			        {
				        return false;
			        }
		        }
            }
            else
            {
                // A listed destination is used directly, without a copy; each row below works on
                // its own copy of it.
                destLocation = currentDestination as VProObj.FolderLocation;
            }

            // make sure that at least one plugin is selected
            if (destLocation is VProObj.IOstLocation)
            {
                VProObj.IOstLocation ostLoc = (destLocation as VProObj.IOstLocation);
                // For a PureDisk open storage target, every volume in P2vVolumes, excluded ones
                // too, needs an open storage source of that same plugin. A single mismatch or a
                // source that is not open storage stops Next with an error.
                if (ostLoc.OstPluginName == "PureDisk" && wizArchive != null && wizArchive.P2vVolumes != null)
                {
                    bool isError = false;
                    foreach (VProObj.P2vVolumeInfo volInfo in wizArchive.P2vVolumes)
                    {
                        VProObj.IOstLocation impl = (volInfo.SourceLocation as VProObj.IOstLocation);
                        if (impl == null ||
                           (impl != null && impl.OstPluginName != ostLoc.OstPluginName))
                        {
                            isError = true;
                            break;
                        }
                    }
                    if (isError)
                    {
                        AlertDialog.ShowError(ParentForm.Text, StringTable.GetString("ERR_COPY_SOURCE_MUST_BE_PUREDISK"), ParentForm);
                        return false;
                    }
                }
            }

            // Each row yields its own copy of the destination carrying the row's file name, so
            // volumes share folder and type but not file name.
            foreach (ListViewItem lvItem in m_listItems.Items)
            {
                // The Tag set in Activate maps the row back to its volume.
                int i = (int) lvItem.Tag;
				
                String szName = lvItem.Text.Trim();

                VProObj.FolderLocation tmpLoc = ((VProObj.IFolderLocation)destLocation).Copy() as VProObj.FolderLocation;
                ((VProObj.IFolderLocation)tmpLoc).FileSpec = szName;
                // The extension is settled on the copy before its full path is built and compared.
                VProUtils.SetFileExtension(tmpLoc);

                // A false result from the drive-name prompt ends Next without moving on.
                if (!VProUtils.PromptForDriveNameAsNeeded(ParentForm, m_Connection, tmpLoc))
                    return false;

                // Destination and source are compared as Path followed by FileSpec, ignoring case
                // under the current culture. For example, D:\Img\ plus DRIVE_C matches a source of
                // d:\img\ plus drive_c, and Next is refused.
                String sDest = ((VProObj.IFolderLocation)tmpLoc).Path + ((VProObj.IFolderLocation)tmpLoc).FileSpec;

                VProObj.FolderLocation srcLoc = wizArchive.P2vVolumes[i].SourceLocation as VProObj.FolderLocation;
                szSourcePath = ((VProObj.IFolderLocation)srcLoc).Path +
                                                       ((VProObj.IFolderLocation)srcLoc).FileSpec;

                if (sDest.Equals(szSourcePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    AlertDialog.Show(StringTable.GetString("UIM_WARNING_SAME_SOURCE_DESTINATION"), ParentForm.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_ucDestination.SetFolderFocus();
                    return false;
                }
                // Add the size to the required space
                locConstraints.RequiredSizeMB += (int)wizArchive.P2vVolumes[i].SizeMB;
                // Written as soon as the row passes, so a later failing row leaves earlier volumes
                // already pointing at their new copies, and Activate shows those names on return.
                wizArchive.P2vVolumes[i].DestinationLocation = tmpLoc;
            }
            // The context reflects m_bCreateFolder as it stands now, before this run's
            // ValidateLocation calls.
            if (m_bCreateFolder)
                locConstraints.Context = VProObj.eLOCATION_CONTEXT.LOCATION_CONTEXT_CREATE_MANY_FILES;
            else
                locConstraints.Context = VProObj.eLOCATION_CONTEXT.LOCATION_CONTEXT_CREATE_FILE;


            // Walks the whole P2vVolumes array; volumes with no DestinationLocation are skipped.
            foreach (VProObj.P2vVolumeInfo volInfo in wizArchive.P2vVolumes)
            {
                VProObj.IImageLocation tmpLoc = volInfo.DestinationLocation;
                if (destLocation != null && tmpLoc != null)
                {
                    // The current volume's file name goes into the overwrite prompt and into the
                    // constraints that ValidateLocation receives.
                    locConstraints.Filename = tmpLoc.DisplayFilename;
                    // IsFileExists takes the location by ref. Only a Yes to the overwrite prompt
                    // lets the checks go on.
                    if (ProtectorUtils.IsFileExists(m_Connection, ref tmpLoc))
                    {
                        DialogResult result = AlertDialog.Show(this,
                            StringTable.Format("ERR_FILE_ALREADY_EXISTS_OVERWRITE", locConstraints.Filename),
                            ParentForm.Text,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning);
                        if (result != DialogResult.Yes)
                        {
                            m_ucDestination.SetFolderFocus();
                            return false;
                        }
                    }
                    // Validation runs against the shared destination, not the per-volume copy,
                    // once per volume with the running constraints; a failure returns focus to the
                    // path box.
                    if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, destLocation, locConstraints,
                                ref m_bCreateFolder, null))
                    {
                        m_ucDestination.SetFolderFocus();
                        return false;
                    }
                }
            }

            return true;

        }//End Next

        /// <summary>
        /// BeginEdit works because the designer turns LabelEdit on, and AfterLabelEdit checks the
        /// result. MultiSelect is off, so SelectedItems[0] is the only selected row.
        /// </summary>
        private void m_btnRename_Click(object sender, System.EventArgs e)
        {
            if (m_listItems.SelectedItems.Count > 0)
            {
                m_listItems.SelectedItems[0].BeginEdit();
            }
        }//End m_btnRename_Click

        /// <summary>
        /// Rename is usable only while a row is selected; the designer starts it disabled.
        /// </summary>
        private void m_listItems_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_listItems.SelectedItems.Count > 0)
            {
                m_btnRename.Enabled = true;
            }
            else
            {
                m_btnRename.Enabled = false;
            }
        }//End m_listItems_SelectedIndexChanged

        /// <summary>
        /// e.Label is null when the user cancels the edit, so only a new name is checked.
        /// CancelEdit restores the old text when the new name has characters that are not allowed.
        /// </summary>
        private void m_listItems_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            string label = e.Label;

            if (label != null)
            {
                // Check for invalid characters
                if (!ProtectorUtils.AreFilenameCharactersValid(label, ParentForm.Text))
                {
                    e.CancelEdit = true;
                }
            }
        }//End m_listItems_AfterLabelEdit

        #region WinForms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer components container is released here; base.Dispose handles the
            // page itself.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.m_listItems = new System.Windows.Forms.ListView();
            this.m_colFile = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_colVolume = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.m_btnRename = new UI.Controls.SymButton();
            this.m_ucDestination = new VPro.GaldaLia.UCtrlDestinationDetails();
            this.SuspendLayout();
            // 
            // m_listItems
            // 
            this.m_listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colFile,
            this.m_colVolume});
            this.m_listItems.FullRowSelect = true;
            this.m_listItems.GridLines = true;
            this.m_listItems.HideSelection = false;
            this.m_listItems.LabelEdit = true;
            this.m_listItems.Location = new System.Drawing.Point(25, 199);
            this.m_listItems.MultiSelect = false;
            this.m_listItems.Name = "m_listItems";
            this.m_listItems.Size = new System.Drawing.Size(381, 120);
            this.m_listItems.TabIndex = 14;
            this.m_listItems.UseCompatibleStateImageBehavior = false;
            this.m_listItems.View = System.Windows.Forms.View.Details;
            this.m_listItems.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_listItems_AfterLabelEdit);
            this.m_listItems.SelectedIndexChanged += new System.EventHandler(this.m_listItems_SelectedIndexChanged);
            // 
            // m_colFile
            // 
            this.m_colFile.Text = "*Filename";
            this.m_colFile.Width = 285;
            // 
            // m_colVolume
            // 
            this.m_colVolume.Text = "*Source Drive";
            this.m_colVolume.Width = 131;
            // 
            // m_btnRename
            // 
            this.m_btnRename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnRename.Enabled = false;
            this.m_btnRename.Location = new System.Drawing.Point(413, 197);
            this.m_btnRename.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnRename.Name = "m_btnRename";
            this.m_btnRename.Size = new System.Drawing.Size(96, 23);
            this.m_btnRename.TabIndex = 15;
            this.m_btnRename.Text = "*Rename";
            this.m_btnRename.UseVisualStyleBackColor = false;
            this.m_btnRename.Click += new System.EventHandler(this.m_btnRename_Click);
            // 
            // m_ucDestination
            // 
            this.m_ucDestination.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ucDestination.BrowseHidden = true;
            this.m_ucDestination.Destination = null;
            this.m_ucDestination.FolderPath = "";
            this.m_ucDestination.Location = new System.Drawing.Point(24, 18);
            this.m_ucDestination.Name = "m_ucDestination";
            this.m_ucDestination.Size = new System.Drawing.Size(484, 163);
            this.m_ucDestination.TabIndex = 17;
            // 
            // WizPageArchiveDestination
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_btnRename);
            this.Controls.Add(this.m_listItems);
            this.Controls.Add(this.m_ucDestination);
            this.HeaderDescription = "*Enter the destination filename for the archive";
            this.HeaderTitle = "*Destination Filename";
            this.Name = "WizPageArchiveDestination";
            this.Size = new System.Drawing.Size(529, 338);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
