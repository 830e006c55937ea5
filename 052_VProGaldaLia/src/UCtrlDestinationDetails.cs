/*
 * Hosts a combo box where the user picks or types a backup destination, works out which location
 * the text stands for, and shows that location's summary in a read-only text box. A destination
 * list passed in through DestinationList fills the combo with wrapped items. Typing runs
 * Folder_TextChanged, which calls FindMatchingDestination. Picking an item runs
 * Folder_SelectedIndexChanged. Both paths set Destination, which refreshes the summary, and then
 * raise the selection events. The browse and edit buttons open the shell folder browser, a
 * hidden-drive browser or the Open Storage and network dialogs, then write the result back into
 * the combo text, which starts the same text path again. validateLocation lets the owning form
 * turn the typed path into a checked FolderLocation, and most handlers dereference m_Connection,
 * so Connection must be set first.
 */
using System;
using UI.Forms;
using System.Windows.Forms;
using System.Collections.Generic;
using VPro.GaldaLia.Resources;
using VPro.GaldaLia.Properties;

namespace VPro.GaldaLia
{
    public partial class UCtrlDestinationDetails : UserControl
    {
        /// <summary>
        /// Signature for DestinationChanged, which UpdateDestinationChange raises only after an
        /// Open Storage destination has been edited and its dialog returned OK.
        /// </summary>
        public delegate void DestinationChangedDelegate(VProObj.IImageLocation loc);

        /// <summary>
        /// Handlers receive the resolved location, which may be null, as the sender argument rather
        /// than this control, so they must cast sender to read it.
        /// </summary>
        public event EventHandler OnDestinationSelected;

        /// <summary>
        /// Calls every subscribed handler in turn, passing the location as sender and a new empty
        /// EventArgs; with no subscribers it does nothing.
        /// </summary>
        private void FireOnDestinationSelected(VProObj.IImageLocation dest)
        {
            if (OnDestinationSelected != null)
            {
                foreach (EventHandler handler in OnDestinationSelected.GetInvocationList())
                {
                    handler(dest, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Raised only after an edit dialog has returned OK, not on every press of the Edit button.
        /// </summary>
        public event EventHandler EditClicked;

        protected virtual void OnEditClicked(EventArgs e)
        {
            if (this.EditClicked != null)
            {
                foreach (EventHandler handler in EditClicked.GetInvocationList())
                {
                    handler(this, e);
                }
            }
        }

        private bool m_bDestinationValidated = false;
        /// <summary>
        /// Session used for location-type lookups, summaries, browsing and validation; it is set
        /// only through the Connection property.
        /// </summary>
        VProConnection m_Connection = null;
        /// <summary>
        /// Currently resolved destination behind Destination; typing, list selection, browsing and
        /// editing all replace it, and it becomes null when the text resolves to nothing.
        /// </summary>
        VProObj.IImageLocation m_locDestinationDetails;
        /// <summary>
        /// Destinations supplied through DestinationList; lookups search it and it is passed to the
        /// Open Storage dialog and to AddBackUpDestination.
        /// </summary>
        List<VProObj.IImageLocation> m_lDest;
        protected bool m_bCreateFolder = false;

        public delegate void FolderTextChangedDelegate();

        public event FolderTextChangedDelegate FolderTextChanged;

        public event DestinationChangedDelegate DestinationChanged;

        /// <summary>
		/// Gets the validation status of the destination state (true = valid otherwise false)
		/// </summary>
		public Boolean Validated
        {
            get
            {
                return m_bDestinationValidated;
            }
        }

        /// <summary>
        /// BrowseHidden defaults to true, and the localized strings replace the designer
        /// placeholders only at run time.
        /// </summary>
        public UCtrlDestinationDetails()
        {
            InitializeComponent();
            this.BrowseHidden = true;
            if (!this.DesignMode)
            {
                LoadStrings();
            }
        }

        /// <summary>
        /// Replaces the asterisk-marked designer texts with localized strings and empties the
        /// details box until a destination is resolved.
        /// </summary>
        private void LoadStrings()
        {
            m_lblLocation.Text = StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
            m_btnOldBrowse.Text = StringTable.GetString("BTN_BROWSE");
            m_ttBrowseFolder.SetToolTip(m_btnBrowseFolder, StringTable.GetString("TITLE_BROWSE_FOR_FOLDER"));
            m_ttBrowseOpenStorage.SetToolTip(m_btnBrowseOpenStorage, StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION"));
            m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION");
            m_gbDetails.Text = StringTable.GetString("GROUP_DESTINATION_DETAILS");
            m_tbDetails.Text = String.Empty;
            m_btnEditDestination.Text = StringTable.GetString("UIM_BTN_EDIT");
            m_chOnlyHiddenPartition.Text = StringTable.GetString("LABEL_ONLY_HIDDEN_DRIVES");
        }

        /// <summary>
        /// Sets the active ERPM connection
        /// </summary>
        public VProConnection Connection
        {
            // The Open Storage option needs both service support and m_bAllowDedupe, so
            // AllowDedupe must be set before this property to take effect here. Example: support
            // true and dedupe allowed shows the two icon buttons and hides the single Browse
            // button; either one false shows Browse alone. A remote connection also hides and
            // clears the hidden-drive check box, because that browser only runs for the local
            // computer.
            set
            {
                m_Connection = value;
                bool hasOpenStorageOption = (VProUtils.IsOpenStorageAvailable(m_Connection) && m_bAllowDedupe);
                m_btnBrowseOpenStorage.Visible = (hasOpenStorageOption);
                m_btnOldBrowse.Visible = !hasOpenStorageOption;
                m_btnBrowseFolder.Visible = hasOpenStorageOption;
                if (hasOpenStorageOption)
                {
                    // This overwrites any text given earlier through DefaultPathHelpText, so
                    // custom help text has to be set after Connection.
                    m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION_DEDUPE");
                }
                else
                {
                    m_lblExternalInfo.Text = StringTable.GetString("MSG_EXAMPLE_FOLDER_DESTINATION");
                }
                if (!m_Connection.IsLocalComputer)
                {
                    m_chOnlyHiddenPartition.Visible = false;
                    m_chOnlyHiddenPartition.Checked = false;
                    m_chOnlyHiddenPartition__CheckChanged(null, null);
                }
            }
        }
        /// <summary>
        /// Gets / Sets the text for the folder location prompt.
        /// </summary>
        public string FolderPrompt
        {
            set
            {
                m_lblLocation.Text = value;
            }
        }

        /// <summary>
        /// Gets / Sets the path to the selected folder.
        /// </summary>
        /// 
        public String FolderPath
        {
            get
            {
                return m_cbxFolder.Text;
            }
            // Assigning the text raises TextChanged, which resolves Destination and fires both
            // change events. If the text also matches a listed destination, that item is selected,
            // which raises SelectedIndexChanged and fires OnDestinationSelected a second time.
            set
            {
                m_cbxFolder.Text = value;

                if (m_cbxFolder.Text.Length != 0)
                {
                    VProObj.IImageLocation loc = VProUtils.LookupDestination(m_cbxFolder.Text, m_lDest);
                    if (loc != null)
                        SelectDestination(loc);
                }
            }
        }

        /// <summary>
        /// Gets / Sets the destination for the Image Job
        /// </summary>
        /// 
        public VProObj.IImageLocation Destination
        {
            get { return m_locDestinationDetails; }
            // Sets the field and redraws the summary without raising any events; null clears the
            // details box and disables Edit.
            set
            {
                m_locDestinationDetails = value;
                DisplayDestinationDetails(m_locDestinationDetails);
            }
        }

        /// <summary>
        /// Gets / Sets the list of destinations for the Image Job
        /// </summary>
        /// 
        public List<VProObj.IImageLocation> DestinationList
        {
            // Rebuilds the combo from scratch, wrapping each location in a BackupDestinationItem,
            // so any earlier selection is dropped. The list is enumerated, so it must not be null.
            set
            {
                m_lDest = value;
                m_cbxFolder.Items.Clear();
                foreach (var location in m_lDest)
                {
                    m_cbxFolder.Items.Add(new BackupDestinationItem(location));
                }
            }
        }

        private bool m_bAllowDedupe = true;

        /// <summary>
        /// Gets / Sets if the control displays the Browse button that allows to hidden partition/hidden volume 
        /// destinations, in addition to allowing the selection of all available volumes) in the folder browser.
        /// </summary>
        /// 
        public bool BrowseHidden
        { get; set; }

        /// <summary>
        /// Sets the text of the example help text.
        /// </summary>
        public String DefaultPathHelpText
        {
            set
            {
                m_lblExternalInfo.Text = value;
            }
        }

        public String EditButtonText
        {
            set
            {
                m_btnEditDestination.Text = value;
            }
        }

        /// <summary>
        /// Only hides the Open Storage button; setting it back to true does not show it again, and
        /// the VisibleChanged handler then brings back the single Browse button.
        /// </summary>
        public bool AllowDedupe
        {
            set
            {
                m_bAllowDedupe = value;
                if (!m_bAllowDedupe)
                {
                    if (m_btnBrowseOpenStorage.Visible)
                        m_btnBrowseOpenStorage.Visible = false;
                }
            }
        }

        public String OldBrowseButtonText
        {
            set
            {
                m_btnOldBrowse.Text = value;
            }
        }

        /// <summary>
        /// Sets the GroupBox text showing destination details.
        /// </summary>
        public String GroupBoxText
        {
            set
            {
                m_gbDetails.Text = value;
            }
        }

        /// <summary>
        /// Runs the same handler as a click on Edit, so it does nothing when no destination is
        /// resolved.
        /// </summary>
        public void PressEditButton()
        {
            this.EditDestination_Click(null, null);
        }

        /// <summary>
        /// Open Storage locations are tested first, so a location that matches both interfaces
        /// takes the Open Storage branch. Any other location type, or no destination at all, leaves
        /// the click without effect.
        /// </summary>
        private void EditDestination_Click(object sender, EventArgs e)
        {
            if (m_locDestinationDetails != null)
            {
                if (m_locDestinationDetails is VProObj.IOstLocation)
                {
                    DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, m_locDestinationDetails, m_lDest);
                    dlg.Description = StringTable.GetString("LABEL_EDIT_OPEN_STORAGE_DESTINATION_DESC");
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        // Setting the text raises TextChanged, which resolves the destination
                        // again from the display path before the next two calls read the field.
                        m_cbxFolder.Text = VProUtils.GetLocationDisplayPath(m_locDestinationDetails);
                        UpdateDestinationChange(m_locDestinationDetails);
                        UpdateDestinationDetails(m_locDestinationDetails);
                        OnEditClicked(new EventArgs());
                    }
                }
                else if (m_locDestinationDetails is VProObj.INetworkLocation)
                {
                    // The network branch only refreshes the summary and raises EditClicked; it
                    // does not touch the combo text or raise DestinationChanged.
                    Form dlg = new DlgNetworkDestination(m_Connection, m_locDestinationDetails, true);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        UpdateDestinationDetails(m_locDestinationDetails);
                        OnEditClicked(new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Updates the destination details window.
        /// </summary>
        private void UpdateDestinationDetails(VProObj.IImageLocation iLoc)
        {
            // Unlike the Destination setter, a null location is ignored here, so the previous
            // destination and summary stay in place.
            if (iLoc != null)
            {
                m_locDestinationDetails = iLoc;
                DisplayDestinationDetails(iLoc);
            }
        }


        /// <summary>
        /// Displays the destination summary in the text box.
        /// </summary>
        private void DisplayDestinationDetails(VProObj.IImageLocation iLoc)
        {
            if (iLoc != null)
            {
                // The summary is passed through FixLineFeeds before it goes into the multiline
                // box, and Edit is enabled only for network locations.
                m_tbDetails.Text = ProtectorUtils.FixLineFeeds(VProUtils.GetDestinationSummaryText(m_Connection, iLoc));
                if (iLoc is VProObj.INetworkLocation)
                {
                    m_btnEditDestination.Enabled = true;
                }
                else
                {
                    m_btnEditDestination.Enabled = false;
                }
            }

            else
            {
                m_tbDetails.Text = String.Empty;
                m_btnEditDestination.Enabled = false;
            }
        }

        /// <summary>
        /// Calls each DestinationChanged subscriber with the location; with no subscribers it does
        /// nothing.
        /// </summary>
        private void UpdateDestinationChange(VProObj.IImageLocation loc)
        {
            if (this.DestinationChanged != null)
            {
                foreach (DestinationChangedDelegate del in DestinationChanged.GetInvocationList())
                    del(loc);
            }
        }

        /// <summary>
        /// Handles TextChanged event for the folder combo box.
        /// </summary>
        private void Folder_TextChanged(object sender, EventArgs e)
        {
            // Text shorter than two characters clears the destination without any lookup. For
            // example, "D" gives null, while "D:" goes on to FindMatchingDestination. Both events
            // below fire on every change, even when the destination is the same as before.
            if (m_cbxFolder.Text.Length < 2)
            {
                Destination = null;
            }
            else
            {
                FindMatchingDestination();
            }
            UpdateFolderTextChange();
            FireOnDestinationSelected(this.Destination);
        }

        /// <summary>
        /// Updates the changes in the folder text from control.
        /// </summary>
        private void UpdateFolderTextChange()
        {
            if (this.FolderTextChanged != null)
            {
                // FolderTextChanged subscribers get no arguments and must read FolderPath
                // themselves.
                foreach (FolderTextChangedDelegate del in FolderTextChanged.GetInvocationList())
                    del();
            }
        }

        /// <summary>
        /// Finds the matching backup destination.
        /// </summary>
        public void FindMatchingDestination()
        {
            // The trimmed text is first looked up in the supplied list, and a hit counts only if
            // that same instance is one of the combo items. Otherwise, text longer than two
            // characters is resolved to a location type. Example: "D:" with no list hit stops at
            // the length check and gives null, while "D:\" goes on to GetLocationType. Every path
            // that finds nothing sets Destination to null.
            String szFolderText = m_cbxFolder.Text.Trim();
            bool bFoundDestination = false;
            if (szFolderText.Length != 0)
            {
                VProObj.IImageLocation model = VProUtils.LookupDestination(szFolderText, m_lDest);
                if (model != null)
                {
                    foreach (BackupDestinationItem item in m_cbxFolder.Items)
                    {
                        if (item.Location == model)
                        {
                            Destination = model;
                            bFoundDestination = true;
                            break;
                        }
                    }
                }
                else if (szFolderText.Length > 2)
                {
                    // The text is passed by ref, so whatever form GetLocationType leaves it in is
                    // the text stored into the location below.
                    VProObj.FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref szFolderText);
                    if (loc != null)
                    {
                        bFoundDestination = true;
                        // Works on a copy, so writing the path or the Open Storage fields never
                        // changes the object GetLocationType returned.
                        loc = (VProObj.FolderLocation)loc.Copy();
                        if (loc is VProObj.IOstLocation)
                            VProUtils.ParseOpenStoragePath(szFolderText, loc as VProObj.IOstLocation);
                        else
                            loc.Path = szFolderText;
                        Destination = loc;
                    }
                }
            }
            if (bFoundDestination == false)
            {
                Destination = null;
            }
        }

        /// <summary>
        /// Selects the specified destination in the drop-down if found.
        /// </summary>
        private void SelectDestination(VProObj.IImageLocation loc)
        {
            // Compares by reference and stops at the first hit; with no hit the selection is left
            // as it was. Setting SelectedItem raises SelectedIndexChanged, which sets Destination
            // and fires OnDestinationSelected.
            foreach (BackupDestinationItem item in m_cbxFolder.Items)
            {
                if (item.Location == loc)
                {
                    m_cbxFolder.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Handles Click event of the Browse button.
        /// </summary>
        private void BrowseFolder_Click(object sender, EventArgs e)
        {
            // Both the folder icon button and the single Browse button are wired to this handler.
            // The browser starts at the Desktop for a local connection and at Network Neighborhood
            // for a remote one, and any exception is shown as a generic error with its message.
            try
            {
                FolderID folder = FolderID.Desktop;
                String path = m_cbxFolder.Text;
                if (!m_Connection.IsLocalComputer)
                {
                    folder = FolderID.NetworkNeighborhood;
                }
                // A UNC path that does not exist yet, and is not a "\\?\" path, first asks Windows
                // to connect to the server so the browser can open it.
                if (m_cbxFolder.Text.StartsWith("\\\\") &&
                    !System.IO.Directory.Exists(m_cbxFolder.Text) && !m_cbxFolder.Text.StartsWith("\\\\?\\"))
                {
                    // If the path starts with \\ but is not an existing directory, then
                    // we should tell the Windows session to connect to the server.
                    VProUtils.ConnectToServer(this.ParentForm.Handle, m_cbxFolder.Text.Trim());
                }

                if (m_chOnlyHiddenPartition.Checked == false)
                {
                    // The browser's starting point is the current text, resolved through
                    // ResolveExternalDrivePath.
                    path = ProtectorUtils.ShellBrowseForFolder(
                                this.ParentForm,
                                StringTable.GetString("UIM_MSG_SELECT_BACKUP_STORE_LOCATION"),
                                BrowseFlags.RestrictToFilesystem |
                                        BrowseFlags.NewDialogStyle,
                                folder,
                                this.BrowseHidden,
                                VProUtils.ResolveExternalDrivePath(m_Connection, m_cbxFolder.Text)
                    );
                }
                else if (m_chOnlyHiddenPartition.Checked == true)
                {
                    // The hidden-drive browser runs through the Protector automation object; an
                    // empty result keeps the current combo text in path.
                    string sPath = "";
                    ((VProAuto.IProtectorAuto16)m_Connection.Protector).CustomizedBrowser(out sPath);
                    if (sPath.Length > 0)
                    {
                        path = sPath;
                    }
                }
                // A null result leaves the text alone; any other result goes through the normal
                // text-change resolution when it is assigned.
                if (path != null)
                {
                    m_cbxFolder.Text = path;
                    m_bCreateFolder = false;
                }
            }
            catch (Exception ex)
            {
                Result result = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(Handle, this.ParentForm.Text, result, ex.Message,
                    VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Edits a copy of the current Open Storage destination, so the live object does not change
        /// until the dialog is confirmed. Otherwise it builds one from the prototype path, or from
        /// the folder template when that path has no type. If the copy is not an Open Storage
        /// location, the click does nothing.
        /// </summary>
        private void BrowseOpenStorage_Click(object sender, EventArgs e)
        {
            // If we already have an Open Storage destination, then we just open the browse window using that location
            VProObj.IOstLocation loc = null;

            if (Destination is VProObj.IOstLocation)
            {
                loc = Destination.Copy() as VProObj.IOstLocation;
            }
            else
            {
                // Get a default Open Storage destination
                string szLocation = ProtectorUtils.PROTOTYPE_OPEN_STORAGE_PATH;
                VProObj.FolderLocation folder = ProtectorUtils.GetLocationType(m_Connection, ref szLocation);
                if (folder == null)
                {
                    folder = ProtectorUtils.s_FolderLocTemplate;
                }
                loc = folder.Copy() as VProObj.IOstLocation;
            }
            if (loc != null)
            {
                DlgOpenStorageDestination dlg = new DlgOpenStorageDestination(m_Connection, loc, m_lDest);
                dlg.Title = StringTable.GetString("TITLE_BROWSE_OPEN_STORAGE_DESTINATION");
                dlg.Description = StringTable.GetString("LABEL_OPEN_STORAGE_BROWSE_DESC");
                dlg.ShowDialog(this);
                if (dlg.DialogResult == DialogResult.OK)
                {
                    // A new item is added to the combo only when AddBackUpDestination returns the
                    // same instance that was edited; any other instance it returns is selected
                    // directly.
                    VProObj.IImageLocation newLoc = VProUtils.AddBackUpDestination(m_lDest, loc);
                    if (newLoc == loc)
                    {
                        m_cbxFolder.Items.Add(new BackupDestinationItem(loc));
                    }
                    SelectDestination(newLoc);
                    Destination = newLoc;
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChange event for the folder text box,
        /// and sets the destination details as per the selected item.
        /// </summary>
        private void Folder_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Anything that is not a BackupDestinationItem, including no selection, clears the
            // destination before the event fires.
            BackupDestinationItem item = m_cbxFolder.SelectedItem as BackupDestinationItem;

            if (item != null)
            {
                Destination = item.Location;
            }
            else
            {
                Destination = null;
            }
            FireOnDestinationSelected(this.Destination);
        }

        /// <summary>
        /// Gives focus to the folder location text field
        /// </summary>
        public void SetFolderFocus()
        {
            m_cbxFolder.Focus();
        }

        /// <summary>
        /// Keeps the two button layouts mutually exclusive whenever the Open Storage button's
        /// visibility changes, including when the Connection and AllowDedupe setters change it.
        /// </summary>
        private void BrowseOpenStorage_VisibleChanged(object sender, EventArgs e)
        {
            m_btnOldBrowse.Visible = !m_btnBrowseOpenStorage.Visible;
            m_btnBrowseFolder.Visible = m_btnBrowseOpenStorage.Visible;
        }

        /// <summary>
        /// Draws the summary again once the control loads, using whatever Connection has been set
        /// by then.
        /// </summary>
        private void UCtrlDestinationDetails_Load(object sender, EventArgs e)
        {
            UpdateDestinationDetails(m_locDestinationDetails);
        }

        /// <summary>
        /// Turns the typed path into a FolderLocation for the job, or returns null after showing an
        /// error or after the user cancels a dialog; callers must treat null as failure. A path
        /// that matches a listed destination uses that listed object and skips the setup dialogs,
        /// though the type rules below still apply. New FTP, network and Open Storage paths are set
        /// up through their dialogs, and a successful dialog also updates Destination.
        /// </summary>
        internal VProObj.FolderLocation validateLocation(VProObj.ImageJob imageJob, VProObj.FolderLocation imageLoc, bool isOffsiteLoc)
        {
            VProObj.FolderLocation retLoc = imageLoc;
            string szPath = FolderPath.Trim();
            imageLoc = null;
            // Passed by ref, so the form of the path GetLocationType leaves behind is the one
            // stored into Path later.
            imageLoc = ProtectorUtils.GetLocationType(m_Connection, ref szPath);
            if (imageLoc == null)
            {
                // An unrecognised path falls back to the plain folder template, which is then
                // copied so the Path assignments below never change the template.
                imageLoc = ProtectorUtils.s_FolderLocTemplate;
            }
            imageLoc = (VProObj.FolderLocation)imageLoc.Copy();
            VProObj.IImageLocation existingLocation = VProUtils.LookupDestination(szPath, m_lDest);
            if (existingLocation != null)
            {
                imageLoc = existingLocation as VProObj.FolderLocation;
                retLoc = imageLoc;
            }
            // The job's source volumes are compared against its offsite settings before any
            // type-specific check, whatever the destination type.
            if (ProtectorUtils.CheckSourceSameAsOffsite(m_Connection, this.ParentForm,
                imageJob, null, (object[])imageJob.Volumes)) return null;

            if (imageLoc is VProObj.IFtpLocation)
            {
                // FTP is accepted only as an offsite copy location; as a primary destination it is
                // rejected with an error.
                if (isOffsiteLoc == false)
                {
                    AlertDialog.Show(StringTable.GetString("ERR_CANNOT_BACKUP_TO_FTP"),
                        this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                if (existingLocation == null)
                {
                    imageLoc.Path = szPath;
                    Form dlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        this.Destination = imageLoc;
                        retLoc = imageLoc;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (imageLoc is VProObj.IOstLocation)
            {
                if (existingLocation == null)
                {
                    // The path is split into the Open Storage fields before the dialog opens, so
                    // the dialog starts filled in.
                    VProUtils.ParseOpenStoragePath(szPath, imageLoc as VProObj.IOstLocation);
                    Form dlg = new DlgOpenStorageDestination(m_Connection, imageLoc, m_lDest);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        this.Destination = imageLoc;
                        retLoc = imageLoc;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (imageLoc is VProObj.INetworkLocation)
            {
                if (existingLocation == null)
                {
                    // A new network path is first checked against the job's source volumes; a
                    // clash ends validation with null before the dialog opens.
                    if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this.ParentForm, szPath,
                        (object[])imageJob.Volumes)) return null;
                    imageLoc.Path = szPath;
                    Form dlg = new DlgNetworkDestination(m_Connection, imageLoc, true);
                    dlg.ShowDialog(this);
                    if (dlg.DialogResult == DialogResult.OK)
                    {
                        this.Destination = imageLoc;
                        retLoc = imageLoc;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            else if (imageLoc is VProObj.IOpticalLocation)
            {
                // ensure no offsites
                VProObj.IImageJob5 ijv5 = imageJob as VProObj.IImageJob5;
                // Jobs that do not expose IImageJob5 skip the offsite check. An optical
                // destination is rejected if the job has any offsite copy locations.
                if (ijv5 != null)
                {
                    object[] offsites = ijv5.OffsiteCopyLocations as object[];
                    if (offsites != null && offsites.Length > 0)
                    {
                        AlertDialog.Show(StringTable.GetString("ERR_CANNOT_MIX_OPTICAL_AND_OFFSITE"),
                            this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return null;
                    }
                }
                retLoc = imageLoc;
            }
            else
            {
                // Plain folder paths get the same source-volume check as network paths, but no
                // dialog.
                if (ProtectorUtils.CheckDestinationSameAsSource(m_Connection, this.ParentForm, szPath,
                    (object[])imageJob.Volumes)) return null;
                retLoc = imageLoc;
            }
            return retLoc;
        }

        /// <summary>
        /// Runs when the combo loses focus and redraws the summary. A null destination changes
        /// nothing here, because the Destination setter has already cleared the box.
        /// </summary>
        private void Folder_TextCompleted(object sender, EventArgs e)
        {
            UpdateDestinationDetails(m_locDestinationDetails);
        }

        private void m_chOnlyHiddenPartition__CheckChanged(object sender, EventArgs e)
        {
            bool isHiddenPartitionCheck = m_chOnlyHiddenPartition.Checked;
        }
    }
}
