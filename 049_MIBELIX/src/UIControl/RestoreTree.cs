/*
 * A Windows Forms user control that shows a restore set as a folder tree next to a grid of files,
 * and lets the user check items for restore and pick one version per file. All check states and
 * chosen versions live in the FilterEngine. Each toggle first passes the item's current state and
 * path to ApplyFilterForCurrentState, then reads GetItemState back into the tree node or grid
 * entry so it can be redrawn. The grid is bound to a FileList in which a file row may be followed
 * by its version rows (IsVersion). These rows are inserted on expand, removed on collapse and
 * rebuilt after a sort. The host plugs in through three delegates, and OnRestoreTreeLoad must run
 * before the grid is used because it installs the FileList and the state images.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using MIBELIX.UIControl.Properties;
using MIBELIX.MessageObjectProcessor;

#endregion

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Called with no arguments after a check state changes through the tree, through the grid's
    /// name-column checkbox, or through the Select/Unselect commands.
    /// </summary>
    public delegate void AfterTreeCheckDelegate();
    /// <summary>
    /// Supplies the versions of a file. ExpandVersionTree inserts the returned entries directly
    /// under the file's row in list order, and an empty list marks the file as having no versions.
    /// </summary>
    public delegate List<FileEntry> VersionsDelegate(FileEntry fileEntry, FilterEngine filterEngine, DataGridView grid);
    /// <summary>
    /// Called with no arguments on double-click, Enter or the Open menu item, so the host has to
    /// read the current selection itself, for example from restoreItemDataGridView.
    /// </summary>
    public delegate void OpenFileDelegate();

    public partial class RestoreTree : UserControl
    {
        #region Private Member Variables
        /// <summary>
        /// Filled in OnRestoreTreeLoad from a strip of 16x16 images. Node StateImageIndex values
        /// are cast from the engine's state enum, so the order of the strip must follow that enum's
        /// values.
        /// </summary>
        private ImageList stateImageList = new ImageList();
        /// <summary>
        /// The one place where check states and chosen versions are kept; tree nodes and grid
        /// entries only cache its answers in their StateImageIndex.
        /// </summary>
        private FilterEngine filterEngine = new FilterEngine();
        private VersionsDelegate versionsDelegate;
        private AfterTreeCheckDelegate treeCheckDelegate;
        private OpenFileDelegate openFileDelegate;

        #endregion

        #region Ctor

        /// <summary>
        /// Builds only the designer controls; the FileList data source and the state images are set
        /// up later, when the control loads.
        /// </summary>
        public RestoreTree()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Hands out the same engine instance the control uses, so the host's changes show up on
        /// the next refresh; without a setter it cannot be replaced.
        /// </summary>
        public FilterEngine RestoreFilterEngine
        {
            get
            {
                return this.filterEngine;
            }
        }

        public AfterTreeCheckDelegate TreeCheckDelegate
        {
            get
            {
                return this.treeCheckDelegate;
            }
            set
            {
                this.treeCheckDelegate = value;
            }
        }

        public VersionsDelegate VersionsDelegate
        {
            get
            {
                return this.versionsDelegate;
            }
            set
            {
                this.versionsDelegate = value;
            }
        }

        public OpenFileDelegate HandleOpenFileDelegate
        {
            get
            {
                return this.openFileDelegate;
            }
            set
            {
                this.openFileDelegate = value;
            }
        }

        /// <summary>
        /// Counts whole-row selections; because the grid uses FullRowSelect, selecting any cell
        /// also selects its row.
        /// </summary>
        public bool IsFileSelected
        {
            get
            {
                return this.restoreItemDataGridView.SelectedRows.Count > 0;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Makes the ui accessible with high contrast themes.
        /// </summary>
        private void HighContrast()
        {
            // Only the grid's empty background is changed here; the cell colors already come from
            // system colors in the designer styles.
            if (SystemInformation.HighContrast)
            {
                this.restoreItemDataGridView.BackgroundColor = Color.Black;
            }
        }

        /// <summary>
        /// Empties the Contents of the restore items list and the restore tree
        /// </summary>
        public void Close()
        {
            // The cast needs the FileList that OnRestoreTreeLoad installed. Clearing the engine's
            // filter and version lists last means the next restore set starts with nothing checked
            // and no versions chosen.
            this.treeView.Nodes.Clear();
            (this.restoreItemDataGridView.DataSource as FileList).Clear();
            this.restoreItemDataGridView.Rows.Clear();
            this.filterEngine.FilterList.Clear();
            this.filterEngine.VersionList.Clear();
        }

        /// <summary>
        /// Updates the item images from the restore set bottom to top.
        /// </summary>
        /// <param name="node">Starting point of the refresh</param>
        private void RefreshUpTree(TreeNode node)
        {
            // Walks from the given node up to the root, rereading each node's state from the
            // engine by its FullPath; the recursion goes as deep as the node's level.
            node.StateImageIndex = (int)this.filterEngine.GetItemState(node.FullPath);
            if (node.Parent != null)
            {
                this.RefreshUpTree(node.Parent);
            }
        }

        /// <summary>
        /// Updates the item images from the restore set top to bottom.
        /// </summary>
        /// <param name="node">Starting point of the refresh</param>
        private void RefreshDownTree(TreeNode node)
        {
            // Post-order: a child's subtree is refreshed before the child itself. The starting
            // node is not updated here, which is why RefreshCheckStates sets it first.
            foreach (TreeNode childNode in node.Nodes)
            {
                if (childNode != null)
                {
                    TreeNode childTreeNode = childNode;
                    if (childTreeNode.Nodes.Count > 0)
                    {
                        RefreshDownTree(childTreeNode);
                    }
                    childTreeNode.StateImageIndex = (int)this.filterEngine.GetItemState(childTreeNode.FullPath);
                }
            }
        }

        /// <summary>
        /// Refreshes the check state of the tree node and the data grid view rows
        /// </summary>
        /// <param name="node">TreeNode to be updated</param>
        private void RefreshCheckStates(TreeNode node)
        {
            // Order of updates: the toggled node, then its ancestors, then its descendants, then
            // the grid rows.
            node.StateImageIndex = (int)this.filterEngine.GetItemState(node.FullPath);

            //Refresh the select tree childs and the parents.
            if (node.Parent != null)
            {
                RefreshUpTree(node.Parent);
            }

            RefreshDownTree(node);
            
            // The grid lists the contents of the selected node, so each row's path is built from
            // that node. For example, "Docs\Reports" plus "\" plus "q1.xls" gives
            // "Docs\Reports\q1.xls".
            TreeNode currentTreeNode = this.treeView.SelectedNode;

            //Refresh the data grid view rows.
            foreach (DataGridViewRow row in restoreItemDataGridView.Rows)               
            {
                FileEntry item = row.DataBoundItem as FileEntry;
                item.StateImageIndex = this.filterEngine.GetItemState(currentTreeNode.FullPath + "\\" + item.Name);
            }

            // Rows were changed through entry properties without ResetItem, so the grid and the
            // control are repainted explicitly.
            this.restoreItemDataGridView.Refresh();
            this.Refresh();
        }

        /// <summary>
        /// Refreshes the restore browser datagridview radio buttons.
        /// </summary>
        /// <param name="fileList">List to be refreshed</param>
        /// <param name="parentIndex">Parent of the radiobutton list</param>
        private void RefreshRadioButtons(FileList fileList, int parentIndex)
        {
            // By default the selected version is the one whose date equals the file's own date. An
            // entry in VersionList under the file's FullName overrides that default;
            // ToggleListItemRadioButton writes those entries.
            DateTime currentSelectedDate = fileList[parentIndex].LastModifiedDate;
            FileEntry versionNode;

            if (this.filterEngine.VersionList.TryGetValue(fileList[parentIndex].FullName, out versionNode))
            {
                currentSelectedDate = versionNode.LastModifiedDate;
            }

            // The loop assigns and resets a row before testing it. With a file at row 3, versions
            // at rows 4 and 5 and another file at row 6, rows 4, 5 and 6 are all assigned, and the
            // loop stops after row 6.
            int i = parentIndex + 1;

            while (i < fileList.Count)
            {
                // Matching is by date alone, so every entry sharing the chosen date is marked
                // Selected.
                if (fileList[i].LastModifiedDate == currentSelectedDate)
                {
                    fileList[i].RadioButtonState = RadioState.Selected;
                }
                else
                {
                    fileList[i].RadioButtonState = RadioState.Unselected;
                }

                fileList.ResetItem(i);

                if (!fileList[i++].IsVersion)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles the check state of tree view items.
        /// </summary>
        /// <param name="node">Tree node that its state image will be updated</param>
        private void ToggleTreeItemCheckState(TreeNode node)
        {
            // The node's displayed state is passed in, and the engine derives the new state from
            // it, so StateImageIndex has to be current before a toggle.
            this.filterEngine.ApplyFilterForCurrentState((TreeNodeCheckState)node.StateImageIndex, node.FullPath);
            RefreshCheckStates(node);
            if (this.treeCheckDelegate != null)
            {
                this.treeCheckDelegate();
            }
        }

        /// <summary>
        /// Expands the version node of the selected file
        /// </summary>
        /// <param name="fileList">DataSource of the DataGridView</param>
        /// <param name="fileEntry">File entry that the versions will be expanded</param>
        /// <param name="rowIndex">Index of the filename's row </param>
        private void ExpandVersionTree(FileList fileList, FileEntry fileEntry, int rowIndex)
        {
            // NotExpanded asks the delegate for versions, Expanded collapses, and NoChildren does
            // nothing. When no delegate is set, the state stays NotExpanded, so a later click asks
            // again.
            if (fileEntry.TreeState == TreeState.NotExpanded)
            {
                if (this.VersionsDelegate != null)
                {
                    List<FileEntry> fileEntryList = this.VersionsDelegate(fileEntry, this.filterEngine, restoreItemDataGridView);
                    if (fileEntryList.Count > 0)
                    {
                        int i = 1;
                        fileEntry.TreeState = TreeState.Expanded;
                        foreach (FileEntry item in fileEntryList)
                        {
                            // Versions go right after the file. For a file at row 4 with three
                            // versions, they land at rows 5, 6 and 7, in the order the delegate
                            // returned them.
                            fileList.Insert(rowIndex + i++, item);
                        }

                        // Marks which of the newly inserted versions matches the current choice.
                        this.RefreshRadioButtons(fileList, rowIndex);
                    }
                    else
                    {
                        fileEntry.TreeState = TreeState.NoChildren;
                    }
                }
            }
            else if (fileEntry.TreeState == TreeState.Expanded)
            {
                // Collapsing removes the run of version rows directly under the file. RemoveAt
                // shifts the next row into index i, so i is not advanced.
                int i = rowIndex + 1;
                while (i < fileList.Count)
                {
                    if (!fileList[i].IsVersion)
                    {
                        break;
                    }

                    fileList.RemoveAt(i);
                }

                fileEntry.TreeState = TreeState.NotExpanded;
            }
        }

        /// <summary>
        /// Toggles the datagridview radio buttons.
        /// </summary>
        /// <param name="fileList">Datasource than the radio button will be updated</param>
        /// <param name="fileEntry">The selected version file</param>
        /// <param name="rowIndex">The row where the selected file is in</param>
        private void ToggleListItemRadioButton(FileList fileList, FileEntry fileEntry, int rowIndex)
        {
            // Acts only when the parent file is Checked and the clicked version is not already
            // selected; otherwise the click changes nothing.
            if (fileEntry.Parent.StateImageIndex == TreeNodeCheckState.Checked && fileEntry.RadioButtonState != RadioState.Selected)
            {
                // Choosing the row directly under the parent removes the override, so
                // RefreshRadioButtons falls back to the parent's own date. Any other version is
                // stored under the same key that RefreshRadioButtons reads through the parent's
                // FullName.
                if (fileList[rowIndex - 1] == fileEntry.Parent)
                {
                    this.filterEngine.VersionList.Remove(fileEntry.FullName);
                }
                else
                {
                    // Removing first means Add never meets an existing key when a version was
                    // already chosen for this name.
                    this.filterEngine.VersionList.Remove(fileEntry.FullName);
                    this.filterEngine.VersionList.Add(fileEntry.FullName, fileEntry);
                }

                // The file row is looked up again instead of assuming it sits at rowIndex - 1.
                int parentIndex = fileList.IndexOf(fileEntry.Parent);
                this.RefreshRadioButtons(fileList, parentIndex);
            }
        }

        /// <summary>
        /// Toggles the check state of the items selected in the data grid view.
        /// </summary>
        /// <param name="checkState">The current check state of the items.</param>
        private void ToggleListItemCheckState(TreeNodeCheckState checkState)
        {
            // checkState is the state the caller expects the rows to have now. Only selected rows
            // in that state are toggled, and Excluded rows also count when Unchecked is expected.
            // Example: Select passes Unchecked, so unchecked and excluded rows flip while checked
            // rows stay as they are.
            FileList fileList = this.restoreItemDataGridView.DataSource as FileList;

            foreach (DataGridViewRow row in this.restoreItemDataGridView.SelectedRows)
            {
                FileEntry fileEntry = row.DataBoundItem as FileEntry;
                if (fileEntry != null)
                {
                    if (fileEntry.StateImageIndex == checkState
                        || (fileEntry.StateImageIndex == TreeNodeCheckState.Excluded
                        && checkState == TreeNodeCheckState.Unchecked))
                    {
                        filterEngine.ApplyFilterForCurrentState(fileEntry.StateImageIndex,
                                                                fileEntry.FullName);
                        fileEntry.StateImageIndex = filterEngine.GetItemState(fileEntry.FullName);

                        // Version rows are drawn using their file's state, so the run under each
                        // toggled file is repainted as well. Grid row indexes are used as list
                        // indexes here.
                        int i = row.Index + 1;
                        while (i < fileList.Count)
                        {
                            if (!fileList[i].IsVersion)
                            {
                                break;
                            }
                            fileList.ResetItem(i++);
                        }

                        fileList.ResetItem(row.Index);
                    }
                }
            }

            // Grid files are not tree nodes, so only the selected folder and its ancestors need
            // their tree state reread.
            TreeNode node = this.treeView.SelectedNode;
            RefreshUpTree(node);
            if (this.treeCheckDelegate != null)
            {
                this.treeCheckDelegate();
            }
        }

        /// <summary>
        /// Displays the file properties form.
        /// </summary>
        public void DisplayFileProperties()
        {
            FileProperties fileProperties = new FileProperties();

            // A single selected row is read through CurrentRow, which a right-click moves to the
            // clicked row. Any other count, including zero, passes a list of all selected entries.
            if (this.restoreItemDataGridView.SelectedRows.Count == 1)
            {
                FileEntry item = this.restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;

                fileProperties.DisplayDialog(item);
            }
            else
            {
                List<FileEntry> selectedItems = new List<FileEntry>();

                foreach(DataGridViewRow row in this.restoreItemDataGridView.SelectedRows)
                {
                    FileEntry item = row.DataBoundItem as FileEntry;
                    selectedItems.Add(item);
                }
                fileProperties.DisplayDialog(selectedItems);
            }
        }

        /// <summary>
        /// Formats the filename cells of the datagridview with their images.
        /// </summary>
        public void FormatGridViewCell(DataGridViewCellFormattingEventArgs e)
        {
            // Filename cells are bound to the FileEntry itself and are swapped for an image drawn
            // to match the row's selection and check state. The entry is read from the row: Mono
            // fills the cells of a row added to the bound list by the positions of FileEntry's
            // properties, which the derived entry's own properties shift.
            FileEntry fileGridViewCell = this.restoreItemDataGridView.Rows[e.RowIndex].DataBoundItem as FileEntry;
            if (this.restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals("Filename"))
            {
                if (fileGridViewCell != null)
                {
                    e.Value = fileGridViewCell.GetFileNameWithImage(this.restoreItemDataGridView.Rows[e.RowIndex].Selected, filterEngine, restoreItemDataGridView);
                }
            }
            else if (fileGridViewCell != null && this.restoreItemDataGridView.Columns[e.ColumnIndex].Name.Equals("lastModifiedDateDataGridViewTextBoxColumn"))
            {
                // Uses the column's configured format string; FormattingApplied stops the grid
                // from converting the value any further.
                e.Value = fileGridViewCell.LastModifiedDate.ToString(e.CellStyle.Format);
                e.FormattingApplied = true;
            }
        }
        #endregion

        #region Delegates

        private void OnRestoreTreeLoad(object sender, EventArgs e)
        {
            try
            {
                //Tree stateImage
                stateImageList.ImageSize = new Size(16, 16);
                // Pixels of this color in the checkbox strip are drawn as transparent.
                stateImageList.TransparentColor = Color.FromArgb(128,128,0);
                stateImageList.Images.AddStrip(Resources.TreeView_Checkboxes);
                this.treeView.StateImageList = this.stateImageList;

                // Node icons come from the shared system image list, while check states come from
                // the separate state list set above.
                SystemImageListHelper.SetTreeViewImageList(this.treeView, SysImageList.Instance.ImgList, false);

                // Replaces the designer's BindingSource. Every other method casts DataSource to
                // FileList, so this assignment has to happen before any rows are added.
                this.restoreItemDataGridView.DataSource = new FileList();

                this.HighContrast();
            }
            catch (Exception ex)
            {
                // Like every handler in this control, it reports errors in a box instead of
                // letting them escape from the UI event.
                ErrBox.Show(ex);
            }
        }

        private void OnTreeViewClick(object sender, EventArgs e)
        {
            try
            {
                // For a mouse click the event args are MouseEventArgs. Only a hit on the state
                // image toggles the node; a click on the label just selects it.
                MouseEventArgs me = e as MouseEventArgs;
                TreeViewHitTestInfo tvhtInfo = treeView.HitTest(me.X, me.Y);
                if (tvhtInfo.Location == TreeViewHitTestLocations.StateImage)
                {
                    this.ToggleTreeItemCheckState(tvhtInfo.Node);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnTreeViewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Space toggles the focused node, matching a click on its state image.
                if ((e.KeyCode == Keys.Space) && treeView.SelectedNode != null)
                {
                    this.ToggleTreeItemCheckState(this.treeView.SelectedNode);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hitTestInfo = restoreItemDataGridView.HitTest(e.X, e.Y);
                // Column 0 is the Filename image column, and the X position picks the action. X
                // from 0 to 19 expands or collapses versions, X from 20 to 39 toggles a file's
                // checkbox, and X from 30 to 49 selects a version. Because of the else-if order, a
                // version row clicked at X from 20 to 29 is only repainted.
                if (hitTestInfo.ColumnIndex == 0 && hitTestInfo.RowIndex >= 0)
                {
                    FileList fileList = this.restoreItemDataGridView.DataSource as FileList;
                    FileEntry fileEntry = this.restoreItemDataGridView.Rows[hitTestInfo.RowIndex].DataBoundItem as FileEntry;

                    //Expand Version Folder
                    if (e.X < 20)
                    {
                        this.ExpandVersionTree(fileList, fileEntry, hitTestInfo.RowIndex);
                    }
                    //Toggle Filename CheckState
                    else if (e.X >= 20 && e.X < 40 && !fileEntry.IsVersion)
                    {
                        filterEngine.ApplyFilterForCurrentState(fileEntry.StateImageIndex, fileEntry.FullName);
                        fileEntry.StateImageIndex = filterEngine.GetItemState(fileEntry.FullName);

                        // Repaints the version rows under the file, because their images depend on
                        // the file's new state.
                        int i = hitTestInfo.RowIndex + 1;
                        while (i < fileList.Count)
                        {
                            if (!fileList[i].IsVersion)
                            {
                                break;
                            }
                            fileList.ResetItem(i++);
                        }

                        // The file is not a tree node, so the selected folder is refreshed in both
                        // directions to pick up the engine's changed state.
                        TreeNode node = treeView.SelectedNode;
                        this.RefreshUpTree(node);
                        this.RefreshDownTree(node);
                        if (this.treeCheckDelegate != null)
                        {
                            this.treeCheckDelegate();
                        }
                    }
                    //Toggle Version Radio Button
                    else if (e.X >= 30 && e.X < 50 && fileEntry.IsVersion)
                    {
                        this.ToggleListItemRadioButton(fileList, fileEntry, hitTestInfo.RowIndex);
                    }
                    // The clicked row is always repainted, even when no branch applied.
                    fileList.ResetItem(hitTestInfo.RowIndex);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Sends the cell to FormatGridViewCell and turns any exception into an error box.
        /// </summary>
        private void OnDataGridViewDefaultCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                this.FormatGridViewCell(e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewSorted(object sender, EventArgs e)
        {
            try
            {
                // Sorting can pull version rows away from their files, so all version rows are
                // dropped and then rebuilt under each file still marked Expanded.
                FileList fileList = this.restoreItemDataGridView.DataSource as FileList;

                //Remove the version rows
                int i = 0;
                while (i < fileList.Count)
                {
                    if (fileList[i].IsVersion)
                    {
                        fileList.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }

                //Re-expand the child nodes after binding is reseted.
                for(i = 0; i < fileList.Count; i++)
                {
                    if (fileList[i].TreeState == TreeState.Expanded)
                    {
                        // Versions come from the entry itself rather than from VersionsDelegate,
                        // then the radio state is restored from VersionList.
                        List<FileEntry> versions = fileList[i].GetVersions();
                        if(versions.Count > 0)
                        {
                            int j = 1;
                            foreach (FileEntry item in versions)
                            {
                                fileList.Insert(i + j++, item);
                            }
                            this.RefreshRadioButtons(fileList, i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space && restoreItemDataGridView.CurrentRow != null)
                {
                    // Space on a version row chooses that version. On a file row it toggles every
                    // selected row that shares the current row's state.
                    FileEntry currentRowData = this.restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;
                    if (currentRowData.IsVersion)
                    {
                        FileList fileList = this.restoreItemDataGridView.DataSource as FileList;
                        this.ToggleListItemRadioButton(fileList,
                                                         currentRowData,
                                                         this.restoreItemDataGridView.CurrentRow.Index);
                    }
                    else
                    {
                        this.ToggleListItemCheckState(currentRowData.StateImageIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnContextMenuStripOpening(object sender, CancelEventArgs e)
        {
            try
            {
                if (restoreItemDataGridView.CurrentRow != null)
                {
                    // Scans the selected rows: a Checked row enables Unselect, and a row in any
                    // other state enables Select. The scan stops once both are found. Open and
                    // Properties are left as they are.
                    bool isSelectableCanBeVisible = false;
                    bool isNonSelectableCanBeVisible = false;
                    foreach (DataGridViewRow row in this.restoreItemDataGridView.SelectedRows)
                    {
                        FileEntry fileEntry = row.DataBoundItem as FileEntry;
                        if (fileEntry.StateImageIndex == TreeNodeCheckState.Checked)
                        {
                            isSelectableCanBeVisible = true;
                        }
                        else
                        {
                            isNonSelectableCanBeVisible = true;
                        }

                        if (isSelectableCanBeVisible && isNonSelectableCanBeVisible)
                        {
                            break;
                        }
                    }
                    
                    this.unselectToolStripMenuItem.Enabled = false;
                    this.selectToolStripMenuItem.Enabled = false;
                    
                    if (isSelectableCanBeVisible)
                    {
                        this.unselectToolStripMenuItem.Enabled = true;
                    }

                    if (isNonSelectableCanBeVisible)
                    {
                        this.selectToolStripMenuItem.Enabled = true;
                    }
                }
                else
                {
                    // With no current row there is nothing to act on, so the menu does not open.
                    e.Cancel = true;
                }
                
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnSelectToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Passing Unchecked makes Select act on the unchecked and excluded rows in the
                // selection.
                this.ToggleListItemCheckState(TreeNodeCheckState.Unchecked);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnUnselectToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                // Passing Checked makes Unselect act only on the checked rows in the selection.
                this.ToggleListItemCheckState(TreeNodeCheckState.Checked);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        
        private void OnPropertiesToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                this.DisplayFileProperties();
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewCellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header double-clicks report a RowIndex of -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    if(this.HandleOpenFileDelegate != null)
                    {
                        this.HandleOpenFileDelegate();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnOpenToolStripMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                if (this.HandleOpenFileDelegate != null)
                {
                    // More than five selected files need confirmation, with the count formatted
                    // into the message. For example, 6 rows asks first, while 5 rows open at once.
                    if (restoreItemDataGridView.SelectedRows.Count > 5)
                    {
                        if (MsgBox.Show(string.Format(Resources.OpenFilesWarning, restoreItemDataGridView.SelectedRows.Count), Resources.OpenFilesCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            this.HandleOpenFileDelegate();
                        }
                    }
                    else
                    {
                        this.HandleOpenFileDelegate();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.Button == MouseButtons.Right)
                {
                    // A right-click moves the current cell to the clicked row, so the context menu
                    // and DisplayFileProperties act on it. Math.Max maps a row-header column index
                    // of -1 to column 0.
                    restoreItemDataGridView.CurrentCell = restoreItemDataGridView.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnDataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (restoreItemDataGridView.CurrentRow == null)
                {
                    return;
                }
                FileList fileList = this.restoreItemDataGridView.DataSource as FileList;
                FileEntry fileEntry = this.restoreItemDataGridView.CurrentRow.DataBoundItem as FileEntry;

                // Left and Right make the same call, so either key expands a collapsed file or
                // collapses an expanded one.
                if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left)
                {
                    this.ExpandVersionTree(fileList, 
                                           fileEntry,
                                           restoreItemDataGridView.CurrentRow.Index);
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (this.HandleOpenFileDelegate != null)
                    {
                        this.HandleOpenFileDelegate();
                    }
                    // Marking the key handled keeps the grid from also moving down a row on Enter.
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion
    }
}
