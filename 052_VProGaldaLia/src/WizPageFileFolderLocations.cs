/*
 * Builds the wizard page where the user picks what a file and folder backup job includes.
 * Predefined folders, extension groups (file types), custom folders and single files all appear as
 * check-box rows in one sorted list. On load the list is filled from the predefined folders, the
 * protector's extension groups and the selectors already stored on the image job's file backup.
 * Button handlers add, edit and remove rows through dialogs: file-type edits are written straight
 * to the protector, while folder and file rows stay only in the list until Next copies every
 * checked row into the job's file backup.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using UI.Controls;
using UI.Forms;
using VPro.GaldaLia.Resources;
using UI.Wizards;


namespace VPro.GaldaLia
{
	public class WizPageFileFolderLocations : ClassicWizardPage
	{
        /// <summary>
        /// Link data values that Activate attaches to the two parts of the select label, so
        /// Select_LinkClicked can tell which part was clicked.
        /// </summary>
        private const string KEY_SELECT_ALL = "SELECT_ALL";
        private const string KEY_SELECT_NONE = "SELECT_NONE";
        /// <summary>
        /// Used to open the folder, file and file-type dialogs and to reach the protector that
        /// stores the extension groups.
        /// </summary>
        private VProConnection m_Connection = null;
        /// <summary>
        /// The job whose file backup selectors are read in OnLoad and written in Next.
        /// </summary>
        private VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// Cache of extension groups keyed by Id, filled on the first LookupDisplayExtensionGroup
        /// call and reused after that.
        /// </summary>
        private Hashtable m_htDeg = null;
        /// <summary>
        /// Names of the predefined folders, used by Folders_SelectedIndexChanged to keep Delete
        /// disabled for those rows.
        /// </summary>
        private String[] m_virtualSystemFolderList = null;

        private System.ComponentModel.IContainer components;

        public WizPageFileFolderLocations(VProConnection conn, VProObj.ImageJob ij)
        {
            m_Connection = conn;
            m_ImageJob = ij;
            InitializeComponent();
            
            LocalizeText();

            LoadGraphics();

            // Sorting is set to ascending in InitializeComponent, so this comparer decides the
            // order of the mixed row types as rows are added.
            m_lvList.ListViewItemSorter = new ListItemComparer();

            ArrayList al = new ArrayList();
            // Only the folder names are kept; the FolderSelection objects here are separate from
            // the rows OnLoad adds from another call to the same method.
            foreach (FolderSelection item in UIMainUtils.GetPredefinedFolders())
            {
                al.Add(item.FolderName);
            }
            m_virtualSystemFolderList = (String[])al.ToArray(typeof(String));
        }

        /// <summary>
        /// Any exception from the string table is swallowed, so labels set before the failing
        /// lookup keep their new text and the rest keep their designer text.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                this.HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP");
                this.HeaderDescription = Resources.StringTable.GetString("UIM_TITLE_WIZ_FILE_FOLDER_BACKUP_DESC");
                m_chTypesAndFolders.Text = Resources.StringTable.GetString("UIM_COL_HDR_TYPES_AND_FOLDERS");
                m_chFilesToBackup.Text = Resources.StringTable.GetString("UIM_COL_HDR_FILES_TO_BACK_UP");
                m_btnAddFolder.Text = Resources.StringTable.GetString("UIM_BTN_ADD_FOLDER");
                m_btnAddFile.Text = Resources.StringTable.GetString("UIM_BTN_ADD_FILE");
                m_btnAddFileType.Text = Resources.StringTable.GetString("UIM_BTN_ADD_FILE_TYPE");
                m_btnEdit.Text = Resources.StringTable.GetString("UIM_BTN_EDIT");
                m_btnDelete.Text = Resources.StringTable.GetString("BUTTON_REMOVE");
            }
            catch (Exception)
            {
            }
        }

        private void LoadGraphics()
        {
            // Replaces the designer's imageList1 with the shared 16-pixel list, so row icons come
            // from ImageService.
            m_lvList.SmallImageList = ImageService.PrimaryImageList16;
        }

        /// <summary>
        /// Rebuilds the "select all / select none" link label each time it runs; the links are
        /// cleared first so repeated calls do not stack duplicate link ranges.
        /// </summary>
        public override void Activate()
        {
            m_llSelect.Links.Clear();

            string selectAll = Resources.StringTable.GetString("LABEL_SELECT_ALL");
            string selectNone = Resources.StringTable.GetString("LABEL_SELECT_NONE");

            string selectAllNone = Resources.StringTable.GetString("LABEL_SELECT_ALL_NONE");
            // The template is expected to hold {0} for the select-all text followed by {1} for the
            // select-none text.
            string selectLabel = String.Format(
                selectAllNone,
                selectAll,
                selectNone);

            m_llSelect.Text = selectLabel;

            // Example: template "{0} / {1}", selectAll "All", selectNone "None" gives the text
            // "All / None"; the first "{" in the template is at 0, so the link covers positions 0
            // to 2. This is only right when {0} comes before {1}, because no substituted text then
            // lies in front of it.
            int i = selectAllNone.IndexOf("{");
            if (i != -1)
            {
                m_llSelect.Links.Add(i, selectAll.Length, KEY_SELECT_ALL);

                // Substituting only {0} and putting "{1}" back in its place shows where the
                // select-none text starts in the final label. In the example, "All / {1}" has its
                // "{" at 6, so the second link covers "None" at positions 6 to 9.
                i = String.Format(
                    selectAllNone,
                    selectAll,
                    "{1}").IndexOf("{");

                if (i != -1)
                {
                    m_llSelect.Links.Add(i, selectNone.Length, KEY_SELECT_NONE);
                }
            }

            this.Focus();
        }

        /// <summary>
        /// Returning false keeps the wizard on this page. When ShowPage is false nothing is checked
        /// or written and the page lets the wizard move on.
        /// </summary>
        public override bool Next()
        {
            if (ShowPage)
            {
                try
                {
                    // At least one row of any kind must be checked before the page lets the wizard
                    // advance.
                    if (m_lvList.CheckedIndices.Count == 0)
                    {
                        AlertDialog.Show(
                            this,
                            Resources.StringTable.GetString("UIM_ERR_SELECT_FILE_OR_FOLDER"),
                            ParentForm.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);

                        return false;
                    }

                    //File and folder backup
                    FileBackup.FileBackup fb = (m_ImageJob as VProObj.IImageJob3).FileBackup as FileBackup.FileBackup;

                    // Only checked rows are passed, so unchecked predefined folders and file types
                    // are left out of the job's file backup.
                    UIMainUtils.PopulateFileBackupItems(new ArrayList(m_lvList.CheckedItems), fb);
                }
                catch (Exception ex)
                {
                    Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                    VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs in two guarded stages so a failure in the first (predefined folders and file types)
        /// still lets the job's saved selectors be shown. The order matters: predefined folder rows
        /// and extension group rows must already be in the list for the matching steps below to
        /// find and check them.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                foreach (FolderSelection item in UIMainUtils.GetPredefinedFolders())
                {
                    m_lvList.Items.Add(item);
                }

                ReadFileTypes();
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
            }

            try
            {
                FolderSelection fs = null;
                FileSelection fi = null;
                Array ids;
                String sFolder = null;
                String sMacro = null;
                // Each selector stored on the job can carry a list of files, a folder with its
                // subfolder flag, and extension group ids; all parts are turned back into rows.
                Array fids = (Array)((FileBackup.IFileBackup)((m_ImageJob as VProObj.IImageJob3).FileBackup as FileBackup.FileBackup)).GetSelectors();
                if (fids != null)
                {
                    foreach (FileBackup.Selector sel in fids)
                    {
                        ids = (Array)sel.GetFiles();
                        if (ids != null && ids.Length > 0)
                        {
                            foreach (string id in ids)
                            {
                                // Every saved file becomes its own checked row; they are added
                                // without the duplicate check that AddFile_Click uses.
                                fi = new FileSelection(UIMainUtils.NormalizePath(id));
                                fi.ShowProperties();
                                fi.Checked = true;
                                m_lvList.Items.Add(fi);
                            }
                        }


                        sFolder = sel.Folder;
                        if (sFolder != null && sFolder.Length != 0)
                        {
                            bool bAdd = false;
                            sFolder = UIMainUtils.NormalizePath(sFolder);

                            // A folder that normalizes to one of the predefined macro folders is
                            // merged into the existing predefined row instead of being added
                            // again.
                            sMacro = UIMainUtils.FindMatchingMacroFolder(sFolder);

                            if (sMacro != null)
                            {
                                foreach (ListViewItem lvi in m_lvList.Items)
                                {
                                    if (lvi is FolderSelection)
                                    {
                                        fs = lvi as FolderSelection;
                                        if (fs.FolderName == sMacro)
                                        {
                                            fs.IncludeSubfolders = sel.IncludeSubFolders;
                                            FillinFolderSelectionExtensions(fs, sel);
                                            fs.ShowProperties();
                                            fs.Checked = true;
                                            bAdd = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (sFolder == "*" && sel.IncludeSubFolders)
                            {
                                ids = (Array)sel.GetExtensionGroupIds();
                                // With no ids bAdd stays false, so "*" is then added below as an
                                // ordinary folder row.
                                if (ids == null || ids.Length == 0)
                                {
                                    bAdd = false;
                                }
                                else
                                {
                                    bAdd = true;
                                    DisplayExtensionGroup deg = null;
                                    foreach (string id in ids)
                                    {
                                        // Ids with no matching row in the list are skipped.
                                        foreach (ListViewItem lvi in m_lvList.Items)
                                        {
                                            if (lvi is DisplayExtensionGroup)
                                            {
                                                deg = lvi as DisplayExtensionGroup;
                                                if (deg.Id == id)
                                                {
                                                    deg.Checked = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Reached for a plain folder, for a macro folder with no predefined
                            // row of that name, and for a "*" selector without extension groups.
                            if (!bAdd)
                            {
                                fs = new FolderSelection(sFolder);
                                fs.IncludeSubfolders = sel.IncludeSubFolders;
                                FillinFolderSelectionExtensions(fs, sel);
                                fs.ShowProperties();
                                fs.Checked = true;
                                m_lvList.Items.Add(fs);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// A new folder row is built from the dialog result and added checked; duplicates of
        /// existing folder rows are not looked for here.
        /// </summary>
        private void AddFolder_Click(object sender, EventArgs e)
        {
            DlgFileFolderCustomBackupFolder dlg = new DlgFileFolderCustomBackupFolder(
                m_Connection,
                m_ImageJob,
                Resources.StringTable.GetString("TITLE_ADD_FOLDER"));

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                FolderSelection fs = new FolderSelection(dlg.Folder);
                fs.IncludeSubfolders = dlg.SubFolders;
                ArrayList al = dlg.GetCheckedExtensionGroups();
                if (al != null && al.Count > 0)
                {
                    foreach (DisplayExtensionGroup deg in al)
                    {
                        fs.AddExtensionGroup(deg);
                    }
                }
                fs.ShowProperties();
                fs.Checked = true;
                m_lvList.Items.Add(fs);
            }
        }

        /// <summary>
        /// The list allows one selection only, so the first selected row is the one edited; the
        /// dialog shown depends on whether the row is a folder, a file or a file type.
        /// </summary>
        private void Edit_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection lvic = m_lvList.SelectedItems;
            if (lvic == null || lvic.Count == 0)
            {
                return;
            }

            ListViewItem lvi = lvic[0];
            if (lvi is FolderSelection)
            {
                FolderSelection fs = lvi as FolderSelection;
                DlgFileFolderCustomBackupFolder dlg = new DlgFileFolderCustomBackupFolder(
                    m_Connection,
                    m_ImageJob,
                    Resources.StringTable.GetString("TITLE_EDIT_FOLDER"));
                // A row with a display name is treated as a special folder: the dialog shows that
                // name, and on OK the stored FolderName is kept unchanged.
                if (fs.DisplayName != null)
                {
                    dlg.Folder = fs.DisplayName;
                    dlg.SpecialFolder = true;
                }
                else
                {
                    dlg.Folder = fs.FolderName;
                }
                dlg.SubFolders = fs.IncludeSubfolders;
                dlg.SetCheckedExtensionGroups(fs.ExtensionGroups);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (fs.DisplayName == null)
                    {
                        fs.FolderName = dlg.Folder;
                    }
                    fs.IncludeSubfolders = dlg.SubFolders;
                    // The folder's extension groups are replaced as a whole with the groups
                    // checked in the dialog.
                    fs.ClearExtensionGroups();
                    ArrayList al = dlg.GetCheckedExtensionGroups();
                    if (al != null && al.Count > 0)
                    {
                        foreach (DisplayExtensionGroup deg in al)
                        {
                            fs.AddExtensionGroup(deg);
                        }
                    }
                    fs.Checked = true;
                    fs.ShowProperties();
                }
            }
            else if (lvi is FileSelection)
            {
                FileSelection fi = lvi as FileSelection;
                DlgFileFolderBackupFile dlg = new DlgFileFolderBackupFile(
                    m_Connection,
                    Resources.StringTable.GetString("TITLE_EDIT_FILE"));
                dlg.FileName = fi.FullName;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The new name is taken only if no file row already matches it, compared
                    // without case. A name equal to this row's own name also matches, so the row
                    // is then left as it was.
                    if (!LookupFileItem(dlg.FileName))
                    {
                        fi.FullName = dlg.FileName;
                        fi.Checked = true;
                        fi.ShowProperties();
                    }
                }
            }
            else if (lvi is DisplayExtensionGroup)
            {
                DisplayExtensionGroup deg = lvi as DisplayExtensionGroup;
                DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType(
                    Resources.StringTable.GetString("TITLE_EDIT_FILE_TYPE"),
                    m_Connection);
                dlg.TypeName = deg.Name;
                dlg.Type = deg.Type;
                dlg.TypeId = deg.Id;
                dlg.TypeExtensions = deg.Extensions;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The new name is checked against the groups stored on the protector without
                    // regard to case; a match with a different Id stops the edit before anything
                    // is saved.
                    DisplayExtensionGroup[] degs = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
                    foreach (DisplayExtensionGroup d in degs)
                    {
                        if (d.Id != dlg.TypeId && d.Name.ToUpper() == dlg.TypeName.ToUpper())
                        {
                            AlertDialog.Show(
                                this,
                                Resources.StringTable.GetString("ERR_FILE_TYPE_EXISTS"),
                                ParentForm.Text,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);

                            return;
                        }
                    }

                    deg.Name = dlg.TypeName;
                    deg.Extensions = dlg.TypeExtensions;
                    // AddExtensionGroup finds the group by Id and writes it back to the protector;
                    // ReadFileTypes then rebuilds the file-type rows with this group checked.
                    AddExtensionGroup(deg);
                    ReadFileTypes(deg.Id);
                }
            }
        }

        private void AddFile_Click(object sender, EventArgs e)
        {
            // The filter allows every file. The dialog is set in InitializeComponent to allow
            // several files and not to require that they exist.
            m_AddFileDialog.Filter = Resources.StringTable.GetString("UIM_MSG_ALL_FILES") + " (*.*)|*.*";
            m_AddFileDialog.Title = Resources.StringTable.GetString("UIM_TITLE_OPEN_DIALOG_SELECT_FILES");

            if (m_AddFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                FileSelection fi = null;
                foreach (string fn in m_AddFileDialog.FileNames)
                {
                    // Only paths on fixed drives are accepted. The first non-local path shows an
                    // alert and ends the loop, so files picked before it stay added and those
                    // after it are dropped.
                    if (!ProtectorUtils.IsDriveFixed(m_Connection, fn))
                    {
                        AlertDialog.Show(
                            this,
                            Resources.StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", fn),
                            ParentForm.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);

                        return;
                    }

                    // Names already present as file rows, compared without case, are skipped so
                    // each file appears once.
                    if (!LookupFileItem(fn))
                    {
                        fi = new FileSelection(fn);
                        fi.Checked = true;
                        fi.ShowProperties();
                        m_lvList.Items.Add(fi);
                    }
                }
                // Sets the process working directory to the root of C:, which the file dialog may
                // have changed.
                System.IO.Directory.SetCurrentDirectory("C:\\");
            }
        }

        /// <summary>
        /// Adds to the folder row every extension group named by the selector's ids; a null id list
        /// is treated as empty and ids with no known group are skipped.
        /// </summary>
        private void FillinFolderSelectionExtensions(FolderSelection folderSel, FileBackup.Selector sel)
        {
            DisplayExtensionGroup deg = null;
            foreach (string id in (Array)sel.GetExtensionGroupIds() ?? new string[0])
            {
                deg = LookupDisplayExtensionGroup(id);
                if (deg != null)
                {
                    folderSel.AddExtensionGroup(deg);
                }
            }
        }

        /// <summary>
        /// The first call loads every group from the protector into m_htDeg; later calls read only
        /// the cache. An unknown id returns null because the Hashtable indexer returns null for a
        /// missing key.
        /// </summary>
        private DisplayExtensionGroup LookupDisplayExtensionGroup(string sId)
        {
            if (m_htDeg == null)
            {
                m_htDeg = new Hashtable();
                DisplayExtensionGroup[] degs = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
                foreach (DisplayExtensionGroup deg in degs)
                {
                    m_htDeg[deg.Id] = deg;
                }
            }

            return (DisplayExtensionGroup)m_htDeg[sId];
        }

        /// <summary>
        /// Edit is enabled for any single selected row of a known kind. Delete is enabled for
        /// files, for folders whose name is not a predefined folder name, and for extension groups
        /// of the User type only.
        /// </summary>
        private void Folders_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool bEdit = false;
            bool bDelete = false;

            ListView.SelectedListViewItemCollection lvic = m_lvList.SelectedItems;
            if (lvic.Count == 1)
            {
                ListViewItem lvi = lvic[0];
                if (lvi is FolderSelection)
                {
                    bEdit = true;
                    FolderSelection fs = lvi as FolderSelection;

                    //Is this one of the predefined folders?  If so, disable Delete.
                    bool virtualSystemFolder = false;
                    foreach (String fld in m_virtualSystemFolderList)
                    {
                        if (fs.FolderName == fld)
                            virtualSystemFolder = true;
                    }
                    if (virtualSystemFolder)
                        bDelete = false;
                    else
                        bDelete = true;
                }
                else if (lvi is FileSelection)
                {
                    bEdit = true;
                    bDelete = true;
                }
                else if (lvi is DisplayExtensionGroup)
                {
                    bEdit = true;
                    DisplayExtensionGroup deg = lvi as DisplayExtensionGroup;
                    if (deg.Type == DisplayExtensionGroup.GroupType.User)
                    {
                        bDelete = true;
                    }
                    else
                    {
                        bDelete = false;
                    }
                }
            }

            m_btnEdit.Enabled = bEdit;
            m_btnDelete.Enabled = bDelete;
        }

        /// <summary>
        /// The dialog's name and extensions form a new group, which is saved to the protector; the
        /// rows are then rebuilt with the new group's Id checked.
        /// </summary>
        private void AddFileType_Click(object sender, EventArgs e)
        {
            DlgFileFolderEditFileType dlg = new DlgFileFolderEditFileType(
                Resources.StringTable.GetString("TITLE_ADD_FILE_TYPE"),
                m_Connection);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                String sId = dlg.TypeName;
                String[] sExts = dlg.TypeExtensions;
                DisplayExtensionGroup deg = new DisplayExtensionGroup();
                deg.Name = dlg.TypeName;
                deg.Extensions = dlg.TypeExtensions;
                AddExtensionGroup(deg);
                ReadFileTypes(deg.Id);
            }
        }

        /// <summary>
        /// Reads every group from the protector, replaces the one with the same Id or appends the
        /// new one, then writes the whole array back. A different group with the same name,
        /// compared without case, shows the file-type-exists alert.
        /// </summary>
        private void AddExtensionGroup(DisplayExtensionGroup degAdd)
        {
            try
            {
                DisplayExtensionGroup[] degs = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
                bool bFound = false;
                DisplayExtensionGroup deg = null;
                for (int i = 0; i < degs.Length; i++)
                {
                    deg = degs[i];
                    if (deg.Id == degAdd.Id)
                    {
                        bFound = true;
                        degs[i] = degAdd;
                        break;
                    }
                    else if (degAdd.Name.ToUpper() == deg.Name.ToUpper())
                    {
                        bFound = true;
                        AlertDialog.Show(
                            this,
                            Resources.StringTable.GetString("ERR_FILE_TYPE_EXISTS"),
                            ParentForm.Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand);
                    }
                }
                if (!bFound)
                {
                    // Appending needs a new array one longer than the current one, since arrays
                    // cannot grow; the new group goes in the last slot.
                    DisplayExtensionGroup[] ar = new DisplayExtensionGroup[degs.Length + 1];
                    degs.CopyTo(ar, 0);
                    ar[degs.Length] = degAdd;
                    ProtectorUtils.SetExtensionGroups(m_Connection.Protector, ar);
                }
                else
                {
                    ProtectorUtils.SetExtensionGroups(m_Connection.Protector, degs);
                }
            }
            catch (Exception ex)
            {
                Result res = new Result("ERR_SAVING_BACKUP_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, Resources.StringTable.GetString("TITLE_ERROR"), res, ex.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Rebuilds the file-type rows with no extra group checked.
        /// </summary>
        private void ReadFileTypes()
        {
            ReadFileTypes(null);
        }

        /// <summary>
        /// Swaps the file-type rows for a fresh copy read from the protector while keeping which
        /// ones were checked. Checked Ids are collected before the rows go, then used to check the
        /// new rows; sSelectId, when given, is checked too. Folder and file rows are not touched.
        /// </summary>
        private void ReadFileTypes(string sSelectId)
        {
            Hashtable htSel = new Hashtable();
            String sId = null;
            // BeginUpdate and EndUpdate hold off redrawing until every row has been removed and
            // added again.
            m_lvList.BeginUpdate();

            //Remove the old groups
            foreach (ListViewItem lvi in m_lvList.Items)
            {
                if (lvi is DisplayExtensionGroup)
                {
                    if (lvi.Checked)
                    {
                        sId = (lvi as DisplayExtensionGroup).Id;
                        htSel[sId] = sId;
                    }
                    m_lvList.Items.Remove(lvi);
                }
            }

            if (sSelectId != null)
            {
                htSel[sSelectId] = sSelectId;
            }

            DisplayExtensionGroup[] degs = ProtectorUtils.GetExtensionGroups(m_Connection.Protector);
            foreach (DisplayExtensionGroup deg in degs)
            {
                // Each group from the protector gets its columns filled before it is added as a
                // row.
                deg.ShowProperties();
                if (htSel[deg.Id] != null)
                {
                    deg.Checked = true;
                }
                m_lvList.Items.Add(deg);
            }

            m_lvList.EndUpdate();
        }

        /// <summary>
        /// The list allows one selection only. A folder or file row is removed from the list alone
        /// and reaches the job only through Next. A file-type row is removed from the protector
        /// only if it is of the User type, and the file-type rows are then rebuilt.
        /// </summary>
        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection lvic = m_lvList.SelectedItems;
            if (lvic == null || lvic.Count == 0)
            {
                return;
            }

            DisplayExtensionGroup[] degs = new DisplayExtensionGroup[lvic.Count];

            int i = 0;
            foreach (ListViewItem lvi in lvic)
            {
                if (lvi is DisplayExtensionGroup)
                {
                    if ((lvi as DisplayExtensionGroup).Type == DisplayExtensionGroup.GroupType.User)
                    {
                        degs[i] = lvi as DisplayExtensionGroup;
                        i++;
                    }
                    ProtectorUtils.ClearExtensionGroups(m_Connection.Protector, degs);
                    ReadFileTypes();
                }
                else if (lvi is FolderSelection)
                {
                    m_lvList.Items.Remove(lvi);
                    return;
                }
                else if (lvi is FileSelection)
                {
                    m_lvList.Items.Remove(lvi);
                    return;
                }
            }
        }

        /// <summary>
        /// Link data other than the two keys falls back to checking every row.
        /// </summary>
        private void Select_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string linkData = e.Link.LinkData.ToString();
            bool bChecked = true;
            if (linkData == KEY_SELECT_ALL)
            {
                bChecked = true;
            }
            else if (linkData == KEY_SELECT_NONE)
            {
                bChecked = false;
            }

            // Rows of every kind (folders, files and file types) are checked or unchecked
            // together.
            foreach (ListViewItem lvi in m_lvList.Items)
            {
                lvi.Checked = bChecked;
            }
        }

        /// <summary>
        /// Looks only at file rows and compares full names without case, so "C:\A.txt" and
        /// "c:\a.TXT" count as the same file.
        /// </summary>
        private bool LookupFileItem(String sItem)
        {
            bool bFound = false;
            foreach (ListViewItem lvi in m_lvList.Items)
            {
                if (lvi is FileSelection && String.Compare((lvi as FileSelection).FullName, sItem, true) == 0)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageFileFolderLocations));
            this.m_btnAddFileType = new UI.Controls.SymButton();
            this.m_btnEdit = new UI.Controls.SymButton();
            this.m_btnAddFolder = new UI.Controls.SymButton();
            this.m_AddFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_btnAddFile = new UI.Controls.SymButton();
            this.m_chTypesAndFolders = new System.Windows.Forms.ColumnHeader();
            this.m_lvList = new System.Windows.Forms.ListView();
            this.m_chFilesToBackup = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_btnDelete = new UI.Controls.SymButton();
            this.m_llSelect = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // m_btnAddFileType
            // 
            resources.ApplyResources(this.m_btnAddFileType, "m_btnAddFileType");
            this.m_btnAddFileType.Name = "m_btnAddFileType";
            this.m_btnAddFileType.UseVisualStyleBackColor = false;
            this.m_btnAddFileType.Click += new System.EventHandler(this.AddFileType_Click);
            // 
            // m_btnEdit
            // 
            resources.ApplyResources(this.m_btnEdit, "m_btnEdit");
            this.m_btnEdit.Name = "m_btnEdit";
            this.m_btnEdit.UseVisualStyleBackColor = false;
            this.m_btnEdit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // m_btnAddFolder
            // 
            resources.ApplyResources(this.m_btnAddFolder, "m_btnAddFolder");
            this.m_btnAddFolder.Name = "m_btnAddFolder";
            this.m_btnAddFolder.UseVisualStyleBackColor = false;
            this.m_btnAddFolder.Click += new System.EventHandler(this.AddFolder_Click);
            // 
            // m_AddFileDialog
            // 
            this.m_AddFileDialog.CheckFileExists = false;
            this.m_AddFileDialog.CheckPathExists = false;
            this.m_AddFileDialog.Multiselect = true;
            resources.ApplyResources(this.m_AddFileDialog, "m_AddFileDialog");
            // 
            // m_btnAddFile
            // 
            resources.ApplyResources(this.m_btnAddFile, "m_btnAddFile");
            this.m_btnAddFile.Name = "m_btnAddFile";
            this.m_btnAddFile.UseVisualStyleBackColor = false;
            this.m_btnAddFile.Click += new System.EventHandler(this.AddFile_Click);
            // 
            // m_chTypesAndFolders
            // 
            resources.ApplyResources(this.m_chTypesAndFolders, "m_chTypesAndFolders");
            // 
            // m_lvList
            // 
            resources.ApplyResources(this.m_lvList, "m_lvList");
            this.m_lvList.CheckBoxes = true;
            this.m_lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chTypesAndFolders,
            this.m_chFilesToBackup});
            this.m_lvList.GridLines = true;
            this.m_lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvList.HideSelection = false;
            this.m_lvList.MultiSelect = false;
            this.m_lvList.Name = "m_lvList";
            this.m_lvList.SmallImageList = this.imageList1;
            this.m_lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvList.UseCompatibleStateImageBehavior = false;
            this.m_lvList.View = System.Windows.Forms.View.Details;
            this.m_lvList.SelectedIndexChanged += new System.EventHandler(this.Folders_SelectedIndexChanged);
            // 
            // m_chFilesToBackup
            // 
            resources.ApplyResources(this.m_chFilesToBackup, "m_chFilesToBackup");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_btnDelete
            // 
            resources.ApplyResources(this.m_btnDelete, "m_btnDelete");
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.UseVisualStyleBackColor = false;
            this.m_btnDelete.Click += new System.EventHandler(this.m_btnRemove_Click);
            // 
            // m_llSelect
            // 
            resources.ApplyResources(this.m_llSelect, "m_llSelect");
            this.m_llSelect.Name = "m_llSelect";
            this.m_llSelect.TabStop = true;
            this.m_llSelect.UseCompatibleTextRendering = true;
            this.m_llSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Select_LinkClicked);
            // 
            // WizPageFileFolderLocations
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_llSelect);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnAddFileType);
            this.Controls.Add(this.m_btnEdit);
            this.Controls.Add(this.m_btnAddFolder);
            this.Controls.Add(this.m_btnAddFile);
            this.Controls.Add(this.m_lvList);
            this.Name = "WizPageFileFolderLocations";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        private UI.Controls.SymButton m_btnAddFileType;
        private UI.Controls.SymButton m_btnEdit;
        private UI.Controls.SymButton m_btnAddFolder;
        /// <summary>
        /// Shown by AddFile_Click; lets the user pick several files at once and does not require
        /// that they exist.
        /// </summary>
        private OpenFileDialog m_AddFileDialog;
        private UI.Controls.SymButton m_btnAddFile;
        private ColumnHeader m_chTypesAndFolders;
        /// <summary>
        /// Holds rows of three kinds: FolderSelection, FileSelection and DisplayExtensionGroup.
        /// Checkboxes are shown, a single row can be selected at a time, and the list is sorted
        /// ascending with the comparer set in the constructor.
        /// </summary>
        private ListView m_lvList;
        private ColumnHeader m_chFilesToBackup;
        private ImageList imageList1;
        private UI.Controls.SymButton m_btnDelete;
        /// <summary>
        /// Its text and its two link ranges are set in Activate; clicks are handled by
        /// Select_LinkClicked.
        /// </summary>
        private LinkLabel m_llSelect;
    }
}
