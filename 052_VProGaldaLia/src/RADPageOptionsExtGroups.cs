/*
 * Lets the user view and edit named groups of file extension patterns and write them back through
 * the protector connection. On load the groups are fetched into the left list, and each item's Tag
 * holds its DisplayExtensionGroup object, which is the working copy edited in place. Selecting
 * exactly one group shows its extensions on the right. Before the right list is refilled, its
 * current items are copied back into the group last shown, whose Id is kept in m_sCurrentGroupID.
 * Apply repeats that copy-back and then sends every Tag object to the agent. Renames and extension
 * edits are validated in the label-edit handlers. Sorting is switched off while a new item is
 * edited and switched back on by a one-shot timer.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using VPro;
using UI.Forms;
using UI.Controls;
using VPro.GaldaLia.Resources;
using VProAuto;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for RADPageOptionsExtGroups.
	/// </summary>
    public class RADPageOptionsExtGroups : UI.Forms.RandomAccessDialogPage
    {
        // Have we been initialized.
        private bool initialized = false;
        /// <summary>
        /// Id of the group whose extensions are currently in m_lvExtensions, or null when none is
        /// shown. FillExtensionsList uses it to copy on-screen edits back into that group before
        /// showing another one.
        /// </summary>
        private string m_sCurrentGroupID = null;
        /// <summary>
        /// Taken from the connection in the constructor. It supplies the computer name for the page
        /// text and is the target that ProtectorUtils reads groups from and writes them to.
        /// </summary>
        private IProtectorAuto m_Protector;

        // Undo edits.
        private string m_sItemBeforeEdit;

        /// <summary>
        /// Owns the two sort timers, so disposing it in Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Holds plain strings for the one selected group. Edits here reach the group object only
        /// when UpdateExtensions copies them over.
        /// </summary>
        private System.Windows.Forms.ListView m_lvExtensions;
        private System.Windows.Forms.ColumnHeader m_chExtensions;
        private System.Windows.Forms.Label m_lblExtensions;
        /// <summary>
        /// Each item's Tag is the DisplayExtensionGroup that Apply collects, so renames and
        /// extension changes must be written into the Tag to be saved.
        /// </summary>
        private System.Windows.Forms.ListView m_lvGroups;
        private System.Windows.Forms.ColumnHeader m_chTypes;
        private System.Windows.Forms.Label m_lblExtensionGroups;
        /// <summary>
        /// Started after a group rename. Its tick stops it and turns ascending sorting back on,
        /// which moves the item to its place. No Interval is set, so the Timer default applies.
        /// </summary>
        private System.Windows.Forms.Timer m_timerSortGroups;
        /// <summary>
        /// Same one-shot re-sort role as the group timer, used for the extensions list after an
        /// edit.
        /// </summary>
        private System.Windows.Forms.Timer m_timerSortExtensions;
        private System.Windows.Forms.ToolStrip m_TypesToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbAddFileTypeButton;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveFileTypeButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditFileTypeButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_tsbRestoreFileTypesButton;
        private System.Windows.Forms.ToolStrip m_ExtensionsToolStrip;
        private System.Windows.Forms.ToolStripButton m_tsbAddExtensionButton;
        private System.Windows.Forms.ToolStripButton m_tsbRemoveExtensionButton;
        private System.Windows.Forms.ToolStripButton m_tsbEditExtensionButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_tsbRestoreExtensionsButton;
        /// <summary>
        /// Kept only for the access check in Apply.
        /// </summary>
        private VProConnection m_VproConn;

        /// <summary>
        /// Constructor
        /// </summary>
        public RADPageOptionsExtGroups(VProConnection conn)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            m_VproConn = conn;

            // Reading conn.Protector means a null connection throws here. LoadStrings needs
            // m_Protector assigned before it runs.
            m_Protector = conn.Protector;
            // Both loaders run after InitializeComponent because they set properties on the
            // controls it creates.
            LoadGraphics();
            LoadStrings();
        }

        /// <summary>
        /// Localize all text on localized controls.
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Load the graphics for the toolbar and listviews
        /// </summary>
        private void LoadGraphics()
        {
            // File Types toolbar
            m_TypesToolStrip.ImageList = ImageService.PrimaryImageList16;
            // The two toolbars use the same four images, taken from the shared 16-pixel list
            // assigned to each strip just above.
            m_tsbAddFileTypeButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveFileTypeButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_MINUS);
            m_tsbEditFileTypeButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGEACTION_RENAME);
            m_tsbRestoreFileTypesButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_RESET);

            // Extensions toolbar
            m_ExtensionsToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbAddExtensionButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveExtensionButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_MINUS);
            m_tsbEditExtensionButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGEACTION_RENAME);
            m_tsbRestoreExtensionsButton.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.COMMON_RESET);
        }

        /// <summary>
        /// Load the UI strings
        /// </summary>
        private void LoadStrings()
        {
            // Any exception is swallowed. Whatever had not been set by then keeps its designer
            // placeholder text, such as the values starting with '*'.
            try
            {
                // General strings
                this.Text = StringTable.GetString("TITLE_OPTIONS") + m_Protector.ConnectedComputer;

                // PageTitle and HeaderTitle use the same string key.
                this.PageTitle = StringTable.GetString("TITLE_EXTENSION_CATEGORIES");
                this.PageGroup = StringTable.GetString("TAB_AGENTPP_DEFAULTS");
                this.HeaderTitle = StringTable.GetString("TITLE_EXTENSION_CATEGORIES");
                this.HeaderDescription = StringTable.GetString("TITLE_EXTENSION_DESCRIPTION");
                m_lblExtensionGroups.Text = StringTable.GetString("LABEL_FILE_EXTENSION_CATEGORIES");
                m_lblExtensions.Text = StringTable.GetString("LABEL_EXTENSIONS");

                // Tooltips
                this.m_tsbAddFileTypeButton.ToolTipText = StringTable.GetString("ALT_BUTTON_ADD_FILE_TYPE");
                this.m_tsbRemoveFileTypeButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_FILE_TYPE");
                this.m_tsbEditFileTypeButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_FILE_TYPE");
                this.m_tsbRestoreFileTypesButton.ToolTipText = StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_FILE_TYPES");
                this.m_tsbAddExtensionButton.ToolTipText = StringTable.GetString("ALT_BUTTON_ADD_EXTENSION");
                this.m_tsbRemoveExtensionButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_EXTENSION");
                this.m_tsbEditExtensionButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_EXTENSION");
                this.m_tsbRestoreExtensionsButton.ToolTipText = StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_EXTENSIONS");

                // List Columns
                this.m_chTypes.Text = StringTable.GetString("UIM_TITLE_FILE_TYPE");
                this.m_chExtensions.Text = StringTable.GetString("UIM_TITLE_EXTENSION");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// OnLoad, Fill the Groups and Extensions lists
        /// </summary>
        private void RADPageOptionsExtGroups_Load(object sender, System.EventArgs e)
        {
            // If fetching groups fails, the catch moves to the general page and disables this one.
            // initialized then stays false, so Apply later writes nothing.
            try
            {
                // Reads the groups through the connection's protector; this is the call most
                // likely to fail when the agent cannot be reached.
                DisplayExtensionGroup[] dega = ProtectorUtils.GetExtensionGroups(m_Protector);

                // At load m_sCurrentGroupID is still null, so the copy-back inside FillGroupsList
                // does nothing.
                FillGroupsList(dega);

                // Select the first group. This should force the extensions to display as well.
                Groups_SelectedIndexChanged(null, null);

                // Select the first item to enable the buttons
                if ((m_lvGroups.Items != null) && (m_lvGroups.Items.Count > 0))
                {
					// Setting Selected raises SelectedIndexChanged, which shows this group's
					// extensions and sets the button states. The list sorts ascending, so index 0
					// is the first name alphabetically.
					m_lvGroups.Items[0].Selected = true;
				}
			}
			catch
			{
				// Can't get connected
				if ((dialogParent != null) && (dialogParent.FindPage("RADPageOptionsGeneral") != null))
				{
					// Runs only when the parent dialog actually has the general page.
					dialogParent.ShowPage("RADPageOptionsGeneral");
					dialogParent.DisablePage("RADPageOptionsExtGroups");
				}
				// Returning here skips setting initialized, which keeps OnChanged silent and makes
				// Apply a no-op.
				return;
			}

            // Flag that this page has been initialized
            initialized = true;
        }

        /// <summary>
        /// User clicked OK or Apply
        /// </summary>
        public override bool Apply()
        {
            // A page that never loaded, or failed to load, has nothing to write, so it reports
            // success.
            if (!initialized)
            {
                return (true);
            }

			// Must write the settings to the agent, not the registry
			if (!UIMainUtils.CheckControlAccess(m_VproConn))
            {
				// Fails Apply without writing when the connection lacks control access.
				return(false);
			}

            try
            {
                // Accounting for the currently-edited item.
                Groups_SelectedIndexChanged (null, null);
                
                // The selection re-run above has already flushed the shown extension list into its
                // group through FillExtensionsList and UpdateExtensions, so every Tag is current.
                // The array is sized to the group count.
                DisplayExtensionGroup[] dega = new DisplayExtensionGroup[m_lvGroups.Items.Count];

                int i = 0;
                foreach (ListViewItem lvi in m_lvGroups.Items)
                {
                    // The array follows the list's display order; each Tag is cast directly.
                    dega[i++] = (DisplayExtensionGroup) lvi.Tag;
				}

                // Sends the full set, including user groups and Default groups, in one call.
                ProtectorUtils.SetExtensionGroups(m_Protector, dega);
                // Cleared only after the write returns without throwing.
                isDirty = false;
                return(true);
            }
            catch (Exception e)
            {
                // Any failure from the write or the copy-back is shown as the generic error plus
                // the exception message, and Apply returns false.
                Result result = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result, e.Message, VProUtils.MessageFlags.Error);
                return(false);
            }
        }
        
        /// <summary>
        /// A normal proper OnChanged type routine with CRT function that 
        /// reenables the buttons
        /// </summary>
        private void OnChanged(object sender, System.EventArgs e)
        {
            // Suppresses change notifications until load has finished successfully.
            if (initialized == true)
            {
                DlgParent.NotifyDataChanged (this);
            }
        }

        /// <summary>
        /// Fill the Groups list with the given DisplayExtensionGroups
        /// </summary>
        /// <param name="dega">List of groups to display</param>
        private void FillGroupsList(DisplayExtensionGroup[] dega)
        {
            // Flushes the shown extensions and clears m_sCurrentGroupID before the group items are
            // replaced. Without this, the next selection change would copy the old on-screen list
            // into whichever new group has the same Id, overwriting freshly restored defaults.
            FillExtensionsList(null);

            ListViewItem lvi = null;

            // BeginUpdate and EndUpdate keep the list from repainting once per added item.
            m_lvGroups.BeginUpdate();
            m_lvGroups.Items.Clear();

            foreach (DisplayExtensionGroup deg in dega)
            {
                lvi = new ListViewItem();
                lvi.Text = deg.Name;
                // Stores the group object itself, not a copy of its values, so later edits through
                // Tag change what Apply sends.
                lvi.Tag = deg;               

                m_lvGroups.Items.Add(lvi);
            }

            m_lvGroups.EndUpdate();
        }

        /// <summary>
        /// Fill the Extensions list with the given group
        /// </summary>
        private void FillExtensionsList(DisplayExtensionGroup deg)
        {
            // New code to fix duplicate extension field bug -- make sure
            // whatever changes he's made to his extensions are saved as well.
            if (m_sCurrentGroupID != null)
            {
                // The list still holds the previous group's extensions at this point, so they must
                // be saved before m_sCurrentGroupID changes.
                UpdateExtensions(m_sCurrentGroupID);
            }

            // Save the current group.
            if (deg != null)
            {
                // The Id is the key UpdateExtensions uses to find this group again among the list
                // items.
                m_sCurrentGroupID = deg.Id;
            }
            else
            {
                m_sCurrentGroupID = null;
            }

            bool bIsDefault = false;

            // Print out the extensions
            m_lvExtensions.BeginUpdate();
            m_lvExtensions.Items.Clear();

            if (deg != null)
            {
                // Names the group in the label; a null group falls back to the plain label below.
                m_lblExtensions.Text = StringTable.Format("LABEL_EXTENSIONS_FOR_X", deg.Name);

                foreach (string sExtension in deg.Extensions)
                {
					m_lvExtensions.Items.Add(sExtension);
				}

                // Only Default-type groups have a stored default set to restore, so only they
                // enable the restore-extensions button.
                if (deg.Type == DisplayExtensionGroup.GroupType.Default)
                {
                    bIsDefault = true;
                }
            }
            else
            {
                m_lblExtensions.Text = StringTable.GetString("LABEL_EXTENSIONS");
            }

            m_lvExtensions.EndUpdate();

            // A null group leaves bIsDefault false, which disables the button.
            m_tsbRestoreExtensionsButton.Enabled = bIsDefault;

            // Called directly because clearing the items leaves nothing selected, and the edit and
            // remove buttons must follow that.
            Extensions_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Update the extensions here --  this will ensure the DisplayExtensionGroup
        /// stored in the lvGroups is also kept up to date with the new extension set.
        /// </summary>
        private void UpdateExtensions(string sId)
        {
            // Does nothing when no group is shown.
            if (sId != null)
            {
                // Converting the strings over so we can update the graphics properly.
                ArrayList alExts = new ArrayList();

                // Copies the item texts in current display order, which is sorted whenever sorting
                // is on.
                foreach (ListViewItem lviExtension in m_lvExtensions.Items)
                {
                    alExts.Add(lviExtension.Text);
                }

                // Grab the state
                string[] asExtensions = null;
                asExtensions = (string[])alExts.ToArray(typeof(string));

                foreach (ListViewItem lviItem in m_lvGroups.Items)
                {
                    DisplayExtensionGroup deg = lviItem.Tag as DisplayExtensionGroup;

                    // Only the first group with a matching Id is updated, because of the break.
                    if (deg.Id == sId)
                    {
                        // Replaces the whole array rather than editing it. For example, if the
                        // list shows *.doc and *.txt, Extensions becomes a new two-element array.
                        deg.Extensions = asExtensions;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Selection changes in the Groups list.
        ///  Set the Extensions list to the currently selected group.
        ///  Update the state of the buttons that are affected by this selection
        /// </summary>
        private void Groups_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Removing.
            FillExtensionsList(null);

            // Test for selection
            bool bAddExtButtonState = false;
            // Worked cases: one User group enables add, edit and delete; one Default group enables
            // only add. Two User groups enable add and delete; a User plus a Default group enable
            // only add.
            bool bEditTypeButtonState = false;
            bool bDelTypeButtonState = false;
                      
            // If there are any selected,
            if (m_lvGroups.SelectedIndices.Count > 0)
            {
                // Dude set something, allow him to add extensions.
                bAddExtButtonState = true;

                // Only a single selection shows extensions. With several groups selected, the list
                // stays cleared by the call at the top.
                if (m_lvGroups.SelectedIndices.Count == 1)
                {
                    // If he picked a specific group, allow edits and stuff.
                    DisplayExtensionGroup deg = (DisplayExtensionGroup)m_lvGroups.SelectedItems[0].Tag;
                    
                    // This is the one that works only on single selects.
                    if (deg.Type == DisplayExtensionGroup.GroupType.User)
                    {
                        bEditTypeButtonState = true;
                        bDelTypeButtonState = true;
                    }

                    // m_sCurrentGroupID was just cleared, so this call shows the group without a
                    // second copy-back.
                    FillExtensionsList(deg);
				}
                else
                {
                    // Multiselect.
                    bDelTypeButtonState = true;
                    // Deletion of a multi-selection is allowed only if none of the selected groups
                    // is Default-type.
                    foreach (ListViewItem lvi in m_lvGroups.SelectedItems)
                    {
                        DisplayExtensionGroup deg = (DisplayExtensionGroup)lvi.Tag;

                        if (deg.Type == DisplayExtensionGroup.GroupType.Default)
                        {
                            bDelTypeButtonState = false;
                            break;
                        }
                    }
                }
            }


            // Set the states of the bitmaps based on the rules above.
            m_tsbAddExtensionButton.Enabled = bAddExtButtonState;
            m_tsbEditFileTypeButton.Enabled = bEditTypeButtonState;
            // With nothing selected, all three flags stay false, so these buttons are disabled.
            m_tsbRemoveFileTypeButton.Enabled = bDelTypeButtonState;
        }

        /// <summary>
        /// Add a file type to the Groups list
        /// </summary>
        private void AddFileType()
        {
            // Add a new widget group
            ListViewItem lviItem = new ListViewItem();

            string sName = null;
            bool bNameTaken = true;
            // Probes the base name, then the base name with (2), (3) and so on, until no group
            // text matches exactly. If the base name and its (2) form are taken, the loop ends on
            // (3). This match is case-sensitive.
            int i = 1;

            while (bNameTaken)
            {
                bNameTaken = false;

                if (i == 1)
                {
                    sName = StringTable.GetString("MSG_NEW_FILE_TYPE");
                }
                else
                {
                    sName = StringTable.GetString("MSG_NEW_FILE_TYPE") + string.Format(" ({0})", i);
                }
                i++;

                foreach (ListViewItem lv in m_lvGroups.Items)
                {
                    if (lv.Text == sName)
                    {
                        bNameTaken = true;
                        break;
                    }
                }
            }

            lviItem.Text = sName;

            DisplayExtensionGroup deg = new DisplayExtensionGroup();
            deg.Name = lviItem.Text;
            // A new group starts with one placeholder extension, so it is never empty.
            deg.Extensions = new string[1];
            deg.Extensions[0] = StringTable.GetString("MSG_NEW_EXTENSION");

            // Associate the widget group to the list item
            lviItem.Tag = deg;

            // Turn off sorting until the user finishes editing the name.
            m_lvGroups.Sorting = SortOrder.None;
            // Sorting is switched off first so the new item stays where it was added while its
            // name is being edited. The rename handler starts the timer that turns sorting back
            // on.
            m_lvGroups.Items.Add(lviItem);
            
            // Triggers a removal of the extensions list.
            lviItem.Selected = true;

            // Go into editing mode.
            lviItem.BeginEdit();
            // Marks the page dirty even before the user confirms a name.
            OnChanged(null, null);
        }

        /// <summary>
        /// Edit the group name.
        /// </summary>
        private void EditFileType()
        {
            if (m_lvGroups.SelectedItems.Count == 1)
            {
                ListViewItem lviItem = m_lvGroups.SelectedItems[0];
                
                // Only User-type groups can be renamed; Default groups are ignored here too, not
                // just through the button state.
                if ((lviItem.Tag as DisplayExtensionGroup).Type == DisplayExtensionGroup.GroupType.User)
                {
                    lviItem.Selected = true;
                    lviItem.BeginEdit();

                    OnChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Removes every selected User-type group and skips Default ones, even in a mixed
        /// selection. OnChanged is raised once per removed group.
        /// </summary>
        private void RemoveFileType()
        {
            // If there's something to remove...
            if (m_lvGroups.SelectedItems.Count > 0)
            {
                foreach (ListViewItem lviItem in m_lvGroups.SelectedItems)
                {
                    // And its not one of the predefined groups
                    if ((lviItem.Tag as DisplayExtensionGroup).Type == DisplayExtensionGroup.GroupType.User)
                    {
                        // Remove the user defined group
                        m_lvGroups.Items.Remove(lviItem);
                        OnChanged(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Restore the file types to their default
        /// </summary>
        private void RestoreFileTypes()
        {
            try
            {
                // The default set is fetched without the connection's protector and fully replaces
                // the list, including any user-added groups.
                DisplayExtensionGroup[] dega = ProtectorUtils.GetDefaultExtensionGroups();

                // Any failure here is swallowed and leaves the current groups in place.
                FillGroupsList(dega);
                OnChanged(null, null);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Add a file type to the Extensions list
        /// </summary>
        private void AddExtension()
        {
            string sName = null;
            bool bNameTaken = true;
            // Uses the same name probing as AddFileType, against the extension texts. Only the
            // first probe gives the bare placeholder text, which the edit handler later recognises
            // for automatic '*.' prefixing.
            int i = 1;

            while (bNameTaken)
            {
                bNameTaken = false;

                if (i == 1)
                {
                    sName = StringTable.GetString("MSG_NEW_EXTENSION");
                }
                else
                {
                    sName = StringTable.GetString("MSG_NEW_EXTENSION") + string.Format(" ({0})",i);
                }
                i++;

                foreach (ListViewItem lv in m_lvExtensions.Items)
                {
                    if (lv.Text == sName)
                    {
                        bNameTaken = true;
                        break;
                    }
                }
            }

            // Sorting is off while the new item is edited; Extensions_AfterLabelEdit starts the
            // timer that restores it.
            m_lvExtensions.Sorting = SortOrder.None;
            ListViewItem lviItem = new ListViewItem();
            lviItem.Text = sName;
            m_lvExtensions.Items.Add(lviItem);
            lviItem.Selected = true;
            lviItem.BeginEdit();
            // The new extension exists only in the list; it reaches the group's Tag on the next
            // copy-back.
            OnChanged(null, null);
        }

        /// <summary>
        /// Edit an extension on the list
        /// </summary>
        private void EditExtension()
        {
            // Editing needs exactly one selected extension.
            if (m_lvExtensions.SelectedIndices.Count == 1)
            {
                ListViewItem lviItem = m_lvExtensions.SelectedItems[0];
                
                if (lviItem != null)
                {
                    lviItem.BeginEdit();
                    // Raised when editing starts, so the page is marked changed even if the edit
                    // is then cancelled.
                    OnChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Remove a file extension from the list
        /// </summary>
        private void RemoveExtension()
        {
            foreach (ListViewItem lv in m_lvExtensions.SelectedItems)
            {
                // The count check keeps at least one extension. For example, with three items and
                // two selected, both are removed and one remains.
                if (m_lvExtensions.Items.Count > 1)
                {
                    // Remove extension
                    m_lvExtensions.Items.Remove(lv);

                    OnChanged(null, null);
                }
            }
            // Reselecting the focused item raises a selection change, which recomputes the edit
            // and remove buttons.
            ListViewItem lvFocused = m_lvExtensions.FocusedItem;

            if (lvFocused != null)
            {
					lvFocused.Selected = true;
            }
        }

        /// <summary>
        /// Restore default file extensions
        /// </summary>
        private void RestoreExtensions()
        {
            // GetCurrentGroup returns null unless exactly one group is selected.
            DisplayExtensionGroup deg = GetCurrentGroup();

            // Valid group and a default-based one.
            if (deg != null && deg.Type == DisplayExtensionGroup.GroupType.Default)
            {
                // Searches the default set for the entry with the same Id; a group with no match
                // is left unchanged.
                foreach (DisplayExtensionGroup DegL in ProtectorUtils.GetDefaultExtensionGroups())
                {
                    // Find the ID matching one in the default set
				    if (deg.Id == DegL.Id)
                    {
                        // Set the extensions list from the DisplayExtensionGroup
                        FillExtensionsList(DegL);
                        // FillExtensionsList only displays the default entry and does not change
                        // this group. This call copies the displayed defaults into the group's Tag
                        // so Apply sends them.
                        UpdateExtensions(deg.Id);
                        break;
                    }
                }

                // Raised after any restore attempt on a Default group, even when no Id matched.
                OnChanged(null, null);
            }
        }

        /// <summary>
        /// Get current selected extension group. May return null.
        /// </summary>
        private DisplayExtensionGroup GetCurrentGroup()
        {
            DisplayExtensionGroup deg = null;

            if (m_lvGroups.SelectedItems.Count == 1)
            {
				// Returns null for zero or several selected groups, and also when the Tag is not a
				// group.
				deg = m_lvGroups.SelectedItems[0].Tag as DisplayExtensionGroup;
			}

			return deg;
		}

        /// <summary>
        /// Handle an edit on a group name
        /// </summary>
        private void Groups_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Groups_AfterLabelEdit fired even when label edit cancelled with the escape key
            if (e.Label == null)
            {
                // A null label means the edit ended with no new text, so nothing is checked or
                // saved.
                return;
            }

            string sLabel;
            ListViewItem lviItem = m_lvGroups.Items[e.Item];
            
            // Strip whitespace, if blank, reject it.
            sLabel = e.Label;
            // Validation and storage both use the trimmed text. For example, typing '  Images '
            // stores 'Images'.
            sLabel = sLabel.Trim();
            if (sLabel.Length == 0)
            {
                // Cancelling and reopening the editor keeps the user in the name field until a
                // usable name is entered.
                AlertDialog.Show(this, StringTable.GetString("ERR_NAME_REQUIRED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                lviItem.BeginEdit();
                return;
            }
            else
            {
                // check for invalid filename characters
                if (!ProtectorUtils.AreFilenameCharactersValid(sLabel, this.ParentForm.Text))
                {
                    // No alert is raised here when the name is rejected; the edit is simply
                    // cancelled and reopened.
                    e.CancelEdit = true;
                    lviItem.BeginEdit();
                    return;
                }
            }

            // Look for duplicates, skipping anything that does NOT have the same item index.
            foreach (ListViewItem lv in m_lvGroups.Items)
            {
                // Case-insensitive duplicate check that skips the item's own index, so 'DOCS' is
                // rejected when 'Docs' exists, but keeping the same name is allowed.
                if (sLabel.ToUpper() == lv.Text.ToUpper() && lviItem.Index != lv.Index)
                {
                    // Its the same, let the user try again
                    AlertDialog.Show(this, StringTable.GetString("ERR_FILE_TYPE_EXISTS"), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.CancelEdit = true;
                    lviItem.BeginEdit();
                    return;
                }
            }

            DisplayExtensionGroup deg = (DisplayExtensionGroup)lviItem.Tag;
            // The edit is cancelled and the text is set directly, so the trimmed name replaces
            // what the user typed. The group's Name is updated to match.
            e.CancelEdit = true;
            lviItem.Text = sLabel;
            deg.Name = sLabel;

            // Sorting is resumed from the timer so the re-sort happens after the label edit has
            // finished.
            OnChanged(null, null);
            // Editing the name causes a need for a resort, but the timer must expire
            // to prevent the first group from displaying an edit box after the sort occurs
            // (because the user released the mouse button and it was still over the name field).
            m_timerSortGroups.Start();

        }

        /// <summary>
        /// Handle an edit on an extension
        /// </summary>
        private void Extensions_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Don't let existing extensions be set blank.
            string sName = e.Label;
            ListViewItem lviItem = m_lvExtensions.Items[e.Item];

            // With no new text, the existing item text is checked again. m_sItemBeforeEdit is
            // updated only when a new label was typed, and is used to undo a duplicate.
            if (sName == null)
            {
                // If nothing has changed & we get an empty string, save our
                // current string for the 'Dupe.
                sName = lviItem.Text;
            }
            else
            {
                // If it isn't null, that means he's edited it, so he wants
                // to save it as the new value.
                m_sItemBeforeEdit = m_lvExtensions.Items[e.Item].Text;
            }

            // Strip whitespace.
            sName = sName.Trim();
            // Blank names are rejected and the editor is reopened.
            if (sName.Length == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                lviItem.BeginEdit();
                return;
            } 
            else
            {
                // One of the name contains path characters.
                string sInvalidChars = string.Format("{0}{1}{2}",Path.DirectorySeparatorChar, Path.VolumeSeparatorChar,Path.AltDirectorySeparatorChar);
                // The rejected set is the directory and volume separators plus the platform's
                // invalid path characters; '*' and '?' are not part of it.
                sInvalidChars += new string(Path.GetInvalidPathChars());

                try 
                {
                    // Shouldn't really happen.
                    if (sName.Length == 0) 
                    {
                        throw new Exception("");
                    }
                    // Figure out if it's got invalid path characters in it.
                    if (-1 != sName.IndexOfAny(sInvalidChars.ToCharArray()))
                    {
                        throw new Exception(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", sInvalidChars));
                    }
                }
                catch (Exception pe)
                {
                    // The thrown message, which lists the rejected characters, is wrapped in the
                    // invalid-filename text, and the editor is reopened.
                    AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID", pe.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    e.CancelEdit = true;
                    lviItem.BeginEdit();
                    return;
                }
            }

            bool bFindAssoc = false;

            if (lviItem != null)
            {
                // Automatic prefixing applies only while the item still shows the bare placeholder
                // and the typed name has no wildcard. For example, typing 'pdf' on a new item
                // becomes '*.pdf'.
                if (lviItem.Text == StringTable.GetString("MSG_NEW_EXTENSION"))
                {
                    char[] sChars = { '*', '?' };
                    if (-1 == sName.IndexOfAny(sChars))
                    {
                        sName = "*." + sName;
                        bFindAssoc = true;
                    }
                }
            }

            // Every accepted name must begin with '*.'. A name such as 'pdf' typed on an existing
            // extension falls to the else branch and is rejected.
            if (sName.StartsWith("*."))
            {
	            e.CancelEdit = true;
                // The part after '*.' is trimmed, so '*. txt' is stored as '*.txt'.
                sName = sName.Substring(2).Trim();
                                                
                if (sName.Equals(""))
                {
                    // A bare '*.' turns the item back into the placeholder text instead of leaving
                    // an empty pattern.
                    lviItem.Text = StringTable.GetString("MSG_NEW_EXTENSION");
                }
                else
                {
                    sName = "*." + sName;
                    // The item text changes here, before the duplicate check, which is why the
                    // duplicate branch restores the earlier text.
                    lviItem.Text = sName;
                }
            }
            else
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                lviItem.BeginEdit();
                return;
            }

            // Now look for duplicates
            foreach (ListViewItem lv in m_lvExtensions.Items)
            {
                // Case-insensitive and skips the item's own index, so '*.PDF' is rejected when
                // '*.pdf' is already listed.
                if (sName.ToUpper() == lv.Text.ToUpper() && lviItem.Index != lv.Index)
                {
                    AlertDialog.Show(this, StringTable.GetString("ERR_UNIQUE_EXTENSION"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (m_sItemBeforeEdit != null)
                    {
                        // Puts back the text from before this edit, since the item text was
                        // already changed above.
                        lviItem.Text = m_sItemBeforeEdit;
                    }

                    m_lvExtensions.Items[e.Item].Selected = true;
                    lviItem.BeginEdit();
                    e.CancelEdit = true;
                    return;
                }
            }

            // Surprise - only get saved here if its 'new' and its empty, in which
            // the before label gets placed in.
            if (bFindAssoc)
            {
                e.CancelEdit = true;
                lviItem.Text = sName;
            }

            // The accepted extension is still only in the list; it reaches the group on the next
            // copy-back or Apply.
            OnChanged(null, null);
            // Editing extensions means that it's probably not unique.
            // However, the timer's way slow, so we have to delay sorting
            // until the timer jumps in, so we don't get edit boxes for nonexistent
            // things happening.
            m_timerSortExtensions.Start();

        }

        /// <summary>
        /// OnChanged callbacks.
        /// </summary>
        private void Extensions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Disable the buttons when nothing or all of the extensions are highlighted for deletion
            System.Windows.Forms.ListView.SelectedListViewItemCollection lvItems = m_lvExtensions.SelectedItems;
            bool bEditableState = false;
            bool bDeleteState = false;

            // Remove is allowed only for a partial selection. With three items, selecting all
            // three disables it and selecting two enables it.
            if (lvItems.Count > 0)
            {
                // Doesn't matter what's selected, as long as there's something here.
                // I'm guessing this works just fine if you have one item, but you can't 
                // delete whole lists.
                if (lvItems.Count < m_lvExtensions.Items.Count)
                {
                    bDeleteState = true;
                }
            }

            // Only worry about the edit state.
            if (lvItems.Count == 1)
            {
                // Edit is allowed only for a single selected extension.
                bEditableState = true;                       
            }

            m_tsbEditExtensionButton.Enabled = bEditableState;
            m_tsbRemoveExtensionButton.Enabled = bDeleteState;
        }

        private void SortGroups_Tick(object sender, System.EventArgs e)
        {
            // Stopping first makes the timer fire once per Start, and turning sorting on re-sorts
            // the items.
            m_timerSortGroups.Stop();
            m_lvGroups.Sorting = SortOrder.Ascending;
        }

        private void SortExtensions_Tick(object sender, System.EventArgs e)
        {
            // Same one-shot behavior as SortGroups_Tick, for the extensions list.
            m_timerSortExtensions.Stop();
            m_lvExtensions.Sorting = SortOrder.Ascending;
        }

        #region File Type and Extension Toolbar button click events

        /// <summary>
        /// Each toolbar handler only forwards to its method. The enabled state set by the selection
        /// handlers decides when a button can be clicked.
        /// </summary>
        private void m_tsbAddFileTypeButton_Click(object sender, System.EventArgs e)
        {
            AddFileType();
        }

        private void m_tsbRemoveFileTypeButton_Click(object sender, System.EventArgs e)
        {
            RemoveFileType();
        }

        private void m_tsbEditFileTypeButton_Click(object sender, System.EventArgs e)
        {
            EditFileType();
        }

        private void m_tsbRestoreFileTypesButton_Click(object sender, System.EventArgs e)
        {
            RestoreFileTypes();
        }

        private void m_tsbAddExtensionButton_Click(object sender, System.EventArgs e)
        {
            AddExtension();
        }

        private void m_tsbRemoveExtensionButton_Click(object sender, System.EventArgs e)
        {
            RemoveExtension();
        }

        private void m_tsbEditExtensionButton_Click(object sender, System.EventArgs e)
        {
            EditExtension();
        }

        private void m_tsbRestoreExtensionsButton_Click(object sender, System.EventArgs e)
        {
            RestoreExtensions();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The container, which holds the timers, is released only on an explicit dispose;
                // the base class is always disposed.
                if (components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "*.test"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F));
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_lvExtensions = new System.Windows.Forms.ListView();
            this.m_chExtensions = new System.Windows.Forms.ColumnHeader();
            this.m_lblExtensions = new System.Windows.Forms.Label();
            this.m_lvGroups = new System.Windows.Forms.ListView();
            this.m_chTypes = new System.Windows.Forms.ColumnHeader();
            this.m_lblExtensionGroups = new System.Windows.Forms.Label();
            this.m_timerSortGroups = new System.Windows.Forms.Timer(this.components);
            this.m_timerSortExtensions = new System.Windows.Forms.Timer(this.components);
            this.m_TypesToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbAddFileTypeButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveFileTypeButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditFileTypeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbRestoreFileTypesButton = new System.Windows.Forms.ToolStripButton();
            this.m_ExtensionsToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbAddExtensionButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveExtensionButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditExtensionButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbRestoreExtensionsButton = new System.Windows.Forms.ToolStripButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_TypesToolStrip.SuspendLayout();
            this.m_ExtensionsToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.m_ExtensionsToolStrip);
            this.panel2.Location = new System.Drawing.Point(186, 280);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(152, 32);
            this.panel2.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.m_TypesToolStrip);
            this.panel1.Location = new System.Drawing.Point(7, 280);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(152, 32);
            this.panel1.TabIndex = 8;
            // 
            // m_lvExtensions
            // 
            this.m_lvExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chExtensions});
            this.m_lvExtensions.GridLines = true;
            this.m_lvExtensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvExtensions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.m_lvExtensions.LabelEdit = true;
            this.m_lvExtensions.Location = new System.Drawing.Point(188, 39);
            this.m_lvExtensions.Name = "m_lvExtensions";
            this.m_lvExtensions.Size = new System.Drawing.Size(152, 241);
            this.m_lvExtensions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvExtensions.TabIndex = 10;
            this.m_lvExtensions.UseCompatibleStateImageBehavior = false;
            this.m_lvExtensions.View = System.Windows.Forms.View.Details;
            this.m_lvExtensions.SelectedIndexChanged += new System.EventHandler(this.Extensions_SelectedIndexChanged);
            this.m_lvExtensions.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Extensions_AfterLabelEdit);
            // 
            // m_chExtensions
            // 
            this.m_chExtensions.Text = "*N/A";
            this.m_chExtensions.Width = 125;
            // 
            // m_lblExtensions
            // 
            this.m_lblExtensions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblExtensions.Location = new System.Drawing.Point(188, 8);
            this.m_lblExtensions.Name = "m_lblExtensions";
            this.m_lblExtensions.Size = new System.Drawing.Size(152, 29);
            this.m_lblExtensions.TabIndex = 9;
            this.m_lblExtensions.Text = "*Extensions:";
            this.m_lblExtensions.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_lvGroups
            // 
            this.m_lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chTypes});
            this.m_lvGroups.GridLines = true;
            this.m_lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvGroups.HideSelection = false;
            this.m_lvGroups.LabelEdit = true;
            this.m_lvGroups.Location = new System.Drawing.Point(7, 39);
            this.m_lvGroups.Name = "m_lvGroups";
            this.m_lvGroups.Size = new System.Drawing.Size(152, 241);
            this.m_lvGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvGroups.TabIndex = 7;
            this.m_lvGroups.UseCompatibleStateImageBehavior = false;
            this.m_lvGroups.View = System.Windows.Forms.View.Details;
            this.m_lvGroups.SelectedIndexChanged += new System.EventHandler(this.Groups_SelectedIndexChanged);
            this.m_lvGroups.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Groups_AfterLabelEdit);
            // 
            // m_chTypes
            // 
            this.m_chTypes.Text = "*Group";
            this.m_chTypes.Width = 120;
            // 
            // m_lblExtensionGroups
            // 
            this.m_lblExtensionGroups.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_lblExtensionGroups.Location = new System.Drawing.Point(7, 8);
            this.m_lblExtensionGroups.Name = "m_lblExtensionGroups";
            this.m_lblExtensionGroups.Size = new System.Drawing.Size(152, 27);
            this.m_lblExtensionGroups.TabIndex = 6;
            this.m_lblExtensionGroups.Text = "*Extension groups:";
            this.m_lblExtensionGroups.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_timerSortGroups
            // 
            this.m_timerSortGroups.Tick += new System.EventHandler(this.SortGroups_Tick);
            // 
            // m_timerSortExtensions
            // 
            this.m_timerSortExtensions.Tick += new System.EventHandler(this.SortExtensions_Tick);
            // 
            // m_TypesToolStrip
            // 
            this.m_TypesToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_TypesToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddFileTypeButton,
            this.m_tsbRemoveFileTypeButton,
            this.m_tsbEditFileTypeButton,
            this.toolStripSeparator1,
            this.m_tsbRestoreFileTypesButton});
            this.m_TypesToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_TypesToolStrip.Name = "m_TypesToolStrip";
            this.m_TypesToolStrip.Size = new System.Drawing.Size(152, 25);
            this.m_TypesToolStrip.TabIndex = 12;
            this.m_TypesToolStrip.TabStop = true;
            this.m_TypesToolStrip.Text = "toolStrip1";
            // 
            // m_tsbAddFileTypeButton
            // 
            this.m_tsbAddFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbAddFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbAddFileTypeButton.Name = "m_tsbAddFileTypeButton";
            this.m_tsbAddFileTypeButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbAddFileTypeButton.Text = "*Add";
            this.m_tsbAddFileTypeButton.Click += new System.EventHandler(this.m_tsbAddFileTypeButton_Click);
            // 
            // m_tsbRemoveFileTypeButton
            // 
            this.m_tsbRemoveFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRemoveFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveFileTypeButton.Name = "m_tsbRemoveFileTypeButton";
            this.m_tsbRemoveFileTypeButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRemoveFileTypeButton.Text = "*Remove";
            this.m_tsbRemoveFileTypeButton.Click += new System.EventHandler(this.m_tsbRemoveFileTypeButton_Click);
            // 
            // m_tsbEditFileTypeButton
            // 
            this.m_tsbEditFileTypeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbEditFileTypeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditFileTypeButton.Name = "m_tsbEditFileTypeButton";
            this.m_tsbEditFileTypeButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbEditFileTypeButton.Text = "*Edit";
            this.m_tsbEditFileTypeButton.Click += new System.EventHandler(this.m_tsbEditFileTypeButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbRestoreFileTypesButton
            // 
            this.m_tsbRestoreFileTypesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRestoreFileTypesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRestoreFileTypesButton.Name = "m_tsbRestoreFileTypesButton";
            this.m_tsbRestoreFileTypesButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRestoreFileTypesButton.Text = "*Defaults";
            this.m_tsbRestoreFileTypesButton.Click += new System.EventHandler(this.m_tsbRestoreFileTypesButton_Click);
            // 
            // m_ExtensionsToolStrip
            // 
            this.m_ExtensionsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ExtensionsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddExtensionButton,
            this.m_tsbRemoveExtensionButton,
            this.m_tsbEditExtensionButton,
            this.toolStripSeparator2,
            this.m_tsbRestoreExtensionsButton});
            this.m_ExtensionsToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ExtensionsToolStrip.Name = "m_ExtensionsToolStrip";
            this.m_ExtensionsToolStrip.Size = new System.Drawing.Size(152, 25);
            this.m_ExtensionsToolStrip.TabIndex = 13;
            this.m_ExtensionsToolStrip.TabStop = true;
            this.m_ExtensionsToolStrip.Text = "toolStrip1";
            // 
            // m_tsbAddExtensionButton
            // 
            this.m_tsbAddExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbAddExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbAddExtensionButton.Name = "m_tsbAddExtensionButton";
            this.m_tsbAddExtensionButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbAddExtensionButton.Text = "*Add";
            this.m_tsbAddExtensionButton.Click += new System.EventHandler(this.m_tsbAddExtensionButton_Click);
            // 
            // m_tsbRemoveExtensionButton
            // 
            this.m_tsbRemoveExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRemoveExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveExtensionButton.Name = "m_tsbRemoveExtensionButton";
            this.m_tsbRemoveExtensionButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRemoveExtensionButton.Text = "*Remove";
            this.m_tsbRemoveExtensionButton.Click += new System.EventHandler(this.m_tsbRemoveExtensionButton_Click);
            // 
            // m_tsbEditExtensionButton
            // 
            this.m_tsbEditExtensionButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbEditExtensionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditExtensionButton.Name = "m_tsbEditExtensionButton";
            this.m_tsbEditExtensionButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbEditExtensionButton.Text = "*Edit";
            this.m_tsbEditExtensionButton.Click += new System.EventHandler(this.m_tsbEditExtensionButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbRestoreExtensionsButton
            // 
            this.m_tsbRestoreExtensionsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRestoreExtensionsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRestoreExtensionsButton.Name = "m_tsbRestoreExtensionsButton";
            this.m_tsbRestoreExtensionsButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRestoreExtensionsButton.Text = "*Defaults";
            this.m_tsbRestoreExtensionsButton.Click += new System.EventHandler(this.m_tsbRestoreExtensionsButton_Click);
            // 
            // RADPageOptionsExtGroups
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_lvExtensions);
            this.Controls.Add(this.m_lblExtensions);
            this.Controls.Add(this.m_lvGroups);
            this.Controls.Add(this.m_lblExtensionGroups);
            this.Name = "RADPageOptionsExtGroups";
            this.PageGroup = "TAB_AGENTPP_DEFAULTS";
            this.PageTitle = "TITLE_EXTENSION_CATEGORIES";
            this.Size = new System.Drawing.Size(350, 329);
            this.Load += new System.EventHandler(this.RADPageOptionsExtGroups_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_TypesToolStrip.ResumeLayout(false);
            this.m_TypesToolStrip.PerformLayout();
            this.m_ExtensionsToolStrip.ResumeLayout(false);
            this.m_ExtensionsToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
