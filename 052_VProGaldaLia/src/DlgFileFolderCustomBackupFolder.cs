/*
 * A modal dialog for choosing one folder to back up, whether to include its subfolders, and
 * whether to take all files or only chosen extension groups. The constructor builds the controls,
 * fills the group list from the connection's protector and applies the localized text. OnLoad then
 * locks the path controls when the folder is fixed and syncs the list's enabled state with the
 * radio buttons. The caller presets or reads the result through Folder, SubFolders, SpecialFolder
 * and the checked-group methods. OK_Click validates the input, and any failed check sets
 * m_bCancelClose so that FormClosing vetoes the close.
 */
namespace VPro.GaldaLia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using UI.Controls;
    using UI.Forms;

    public class DlgFileFolderCustomBackupFolder : BaseDialog
    {
        /// <summary>
        /// Set by a failed check in OK_Click and consumed by the next FormClosing. The OK button
        /// carries DialogResult.OK, so a click closes the dialog unless this flag cancels it.
        /// </summary>
        private bool m_bCancelClose;
        private SymButton m_btnBrowse;
        private SymButton m_btnCancel;
        private SymButton m_btnOK;
        /// <summary>
        /// When true, OnLoad makes the path read-only and OK_Click skips every path check. It must
        /// be set before the form loads to affect the controls.
        /// </summary>
        private bool m_bSpecialFolder;
        private ColumnHeader columnHeader1;
        private IContainer components;
        private CheckBox m_cbxSubfolders;
        private VProConnection m_Connection;
        private ListBox m_lbExts;
        private Label m_lblBackupThisFolder;
        private Label m_lblInclude;
        private Label m_lExtensionsFor;
        private FolderBrowserDialog m_FolderBrowserDialog;
        private VProObj.ImageJob m_ImageJob;
        private ListView m_lvFileTypes;
        private RadioButton m_rbAllFiles;
        private RadioButton m_rbSelectedFiles;
        private TextBox m_tbFolderName;

        public DlgFileFolderCustomBackupFolder(VProConnection conn, VProObj.ImageJob ij, string sTitle)
        {
            this.m_Connection = conn;
            this.m_ImageJob = ij;
            this.InitializeComponent();
            // A null title falls back to the default resource title. An empty string is still used
            // as given.
            if (sTitle != null)
            {
                base.Text = sTitle;
            }
            else
            {
                base.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_TITLE_BACKUP_THIS_FOLDER");
            }
            try
            {
                this.ReadExtensionGroups();
            }
            catch (Exception exception)
            {
                Result result = new Result("ERR_BACKUP_PROPERTIES", new object[0]);
                VProUtils.ShowErrorMessage(base.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), result, exception.Message, VProUtils.MessageFlags.Error);
            }
            this.LoadStrings();
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            try
            {
                // The browser starts at whatever path is typed in, so an unusable path can end
                // here in the NotSupportedException branch.
                this.m_FolderBrowserDialog.SelectedPath = this.m_tbFolderName.Text;
                if (this.m_FolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string selectedPath = this.m_FolderBrowserDialog.SelectedPath;
                    // A path on a non-fixed drive is refused and the text box keeps its old value.
                    if (!ProtectorUtils.IsDriveFixed(this.m_Connection, selectedPath))
                    {
                        AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", new object[] { selectedPath }), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        this.m_tbFolderName.Text = this.m_FolderBrowserDialog.SelectedPath;
                    }
                }
            }
            catch (NotSupportedException)
            {
                AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_MUST_ENTER_FOLDER"), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The flag is copied and then reset, so one failed OK blocks only the close it caused, and
        /// a later Cancel still closes.
        /// </summary>
        private void DlgFileFolderCustomBackupFolder_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = this.m_bCancelClose;
            this.m_bCancelClose = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns a new list on each call. It is empty whenever "all files" is chosen, because
        /// SelectedFiles_CheckedChanged unchecks every group in that case.
        /// </summary>
        public ArrayList GetCheckedExtensionGroups()
        {
            ArrayList list = new ArrayList();
            foreach (DisplayExtensionGroup group in this.m_lvFileTypes.CheckedItems)
            {
                list.Add(group);
            }
            return list;
        }

        public override void LocalizeText()
        {
        }

        private void FileTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The pane is cleared first, so a cleared selection, where the count is 0, leaves it
            // empty. MultiSelect is off, so the count is only ever 0 or 1.
            this.m_lbExts.Items.Clear();
            this.m_lExtensionsFor.Text = "";
            if (this.m_lvFileTypes.SelectedItems.Count == 1)
            {
                DisplayExtensionGroup selectedItem = this.m_lvFileTypes.SelectedItems[0] as DisplayExtensionGroup;
                if (selectedItem != null)
                {
                    this.m_lExtensionsFor.Text = VPro.GaldaLia.Resources.StringTable.Format("LABEL_EXTENSIONS_FOR_X", new object[] { selectedItem.Name });
                    foreach (string str in selectedItem.Extensions)
                    {
                        this.m_lbExts.Items.Add(str);
                    }
                }
            }
        }

        /// <summary>
        /// The "Music" and "Videos" items are designer placeholders that ReadExtensionGroups
        /// clears. The list starts disabled. Only m_rbSelectedFiles has a CheckedChanged handler,
        /// which is enough because the two radio buttons share a container and toggle each other,
        /// so the handler fires on both transitions.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem item2 = new ListViewItem("Music");
            ListViewItem item = new ListViewItem("Videos");
            this.m_btnOK = new SymButton();
            this.m_btnCancel = new SymButton();
            this.m_lExtensionsFor = new Label();
            this.m_lbExts = new ListBox();
            this.m_rbSelectedFiles = new RadioButton();
            this.m_rbAllFiles = new RadioButton();
            this.m_tbFolderName = new TextBox();
            this.m_lblInclude = new Label();
            this.m_lblBackupThisFolder = new Label();
            this.m_cbxSubfolders = new CheckBox();
            this.m_FolderBrowserDialog = new FolderBrowserDialog();
            this.m_btnBrowse = new SymButton();
            this.m_lvFileTypes = new ListView();
            this.columnHeader1 = new ColumnHeader();
            base.BaseButtonBar.SuspendLayout();
            base.ContentArea.SuspendLayout();
            base.SuspendLayout();
            base.BaseButtonBar.Controls.Add(this.m_btnOK);
            base.BaseButtonBar.Controls.Add(this.m_btnCancel);
            base.BaseButtonBar.Location = new Point(0, 0x10b);
            base.BaseButtonBar.Size = new Size(0x188, 40);
            base.ContentArea.Controls.Add(this.m_lvFileTypes);
            base.ContentArea.Controls.Add(this.m_btnBrowse);
            base.ContentArea.Controls.Add(this.m_lExtensionsFor);
            base.ContentArea.Controls.Add(this.m_lbExts);
            base.ContentArea.Controls.Add(this.m_rbSelectedFiles);
            base.ContentArea.Controls.Add(this.m_rbAllFiles);
            base.ContentArea.Controls.Add(this.m_tbFolderName);
            base.ContentArea.Controls.Add(this.m_lblBackupThisFolder);
            base.ContentArea.Controls.Add(this.m_cbxSubfolders);
            base.ContentArea.Controls.Add(this.m_lblInclude);
            base.ContentArea.Size = new Size(0x188, 0x10b);
            this.m_btnOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = DialogResult.OK;
            this.m_btnOK.Location = new Point(0xe4, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new Size(0x4b, 0x17);
            this.m_btnOK.TabIndex = 8;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new EventHandler(this.OK_Click);
            this.m_btnCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Location = new Point(0x135, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new Size(0x4b, 0x17);
            this.m_btnCancel.TabIndex = 9;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new EventHandler(this.Cancel_Click);
            this.m_lExtensionsFor.Location = new Point(0xe0, 0x81);
            this.m_lExtensionsFor.Name = "m_lExtensionsFor";
            this.m_lExtensionsFor.Size = new Size(0xa0, 40);
            this.m_lExtensionsFor.TabIndex = 8;
            this.m_lExtensionsFor.Text = "*Extensions for XXXX files:";
            this.m_lExtensionsFor.TextAlign = ContentAlignment.BottomLeft;
            this.m_lbExts.IntegralHeight = false;
            this.m_lbExts.Location = new Point(0xe0, 0xa9);
            this.m_lbExts.Name = "m_lbExts";
            this.m_lbExts.Size = new Size(0xa0, 0x58);
            this.m_lbExts.Sorted = true;
            this.m_lbExts.TabIndex = 9;
            this.m_rbSelectedFiles.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_rbSelectedFiles.FlatStyle = FlatStyle.System;
            this.m_rbSelectedFiles.Location = new Point(0x10, 0x81);
            this.m_rbSelectedFiles.Name = "m_rbSelectedFiles";
            this.m_rbSelectedFiles.Size = new Size(0xd0, 0x18);
            this.m_rbSelectedFiles.TabIndex = 6;
            this.m_rbSelectedFiles.Text = "*Selected files";
            this.m_rbSelectedFiles.CheckedChanged += new EventHandler(this.SelectedFiles_CheckedChanged);
            this.m_rbAllFiles.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_rbAllFiles.Checked = true;
            this.m_rbAllFiles.FlatStyle = FlatStyle.System;
            this.m_rbAllFiles.Location = new Point(0x10, 0x69);
            this.m_rbAllFiles.Name = "m_rbAllFiles";
            this.m_rbAllFiles.Size = new Size(0x170, 0x18);
            this.m_rbAllFiles.TabIndex = 5;
            this.m_rbAllFiles.TabStop = true;
            this.m_rbAllFiles.Text = "*All files";
            this.m_tbFolderName.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_tbFolderName.Location = new Point(8, 0x19);
            this.m_tbFolderName.Name = "m_tbFolderName";
            this.m_tbFolderName.Size = new Size(0x110, 20);
            this.m_tbFolderName.TabIndex = 1;
            this.m_lblInclude.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_lblInclude.AutoSize = true;
            this.m_lblInclude.Location = new Point(8, 0x38);
            this.m_lblInclude.Name = "m_lblInclude";
            this.m_lblInclude.Size = new Size(0x31, 13);
            this.m_lblInclude.TabIndex = 3;
            this.m_lblInclude.Text = "*Include:";
            this.m_lblBackupThisFolder.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_lblBackupThisFolder.AutoSize = true;
            this.m_lblBackupThisFolder.Location = new Point(8, 9);
            this.m_lblBackupThisFolder.Name = "m_lblBackupThisFolder";
            this.m_lblBackupThisFolder.Size = new Size(94, 13);
            this.m_lblBackupThisFolder.TabIndex = 0;
            this.m_lblBackupThisFolder.Text = "*Folder to backup:";
            this.m_cbxSubfolders.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.m_cbxSubfolders.AutoSize = true;
            this.m_cbxSubfolders.Checked = true;
            this.m_cbxSubfolders.CheckState = CheckState.Checked;
            this.m_cbxSubfolders.FlatStyle = FlatStyle.System;
            this.m_cbxSubfolders.Location = new Point(0x10, 0x49);
            this.m_cbxSubfolders.Name = "m_cbxSubfolders";
            this.m_cbxSubfolders.Size = new Size(0x56, 0x12);
            this.m_cbxSubfolders.TabIndex = 4;
            this.m_cbxSubfolders.Text = "*Subfolders";
            this.m_FolderBrowserDialog.Description = "*Select a folder to backup";
            this.m_btnBrowse.Anchor = AnchorStyles.Right | AnchorStyles.Top;
            this.m_btnBrowse.Location = new Point(0x11f, 0x17);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new Size(0x60, 0x17);
            this.m_btnBrowse.TabIndex = 2;
            this.m_btnBrowse.Text = "*Browse";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new EventHandler(this.Browse_Click);
            this.m_lvFileTypes.CheckBoxes = true;
            this.m_lvFileTypes.Columns.AddRange(new ColumnHeader[] { this.columnHeader1 });
            this.m_lvFileTypes.Enabled = false;
            this.m_lvFileTypes.HeaderStyle = ColumnHeaderStyle.None;
            item2.StateImageIndex = 0;
            item.StateImageIndex = 0;
            this.m_lvFileTypes.Items.AddRange(new ListViewItem[] { item2, item });
            this.m_lvFileTypes.Location = new Point(0x20, 0x99);
            this.m_lvFileTypes.MultiSelect = false;
            this.m_lvFileTypes.Name = "m_lvFileTypes";
            this.m_lvFileTypes.Size = new Size(0xb8, 0x68);
            this.m_lvFileTypes.Sorting = SortOrder.Ascending;
            this.m_lvFileTypes.TabIndex = 7;
            this.m_lvFileTypes.UseCompatibleStateImageBehavior = false;
            this.m_lvFileTypes.View = View.Details;
            this.m_lvFileTypes.SelectedIndexChanged += new EventHandler(this.FileTypes_SelectedIndexChanged);
            this.columnHeader1.Width = 160;
            base.AcceptButton = this.m_btnOK;
            base.AutoScaleMode = AutoScaleMode.None;
            base.CancelButton = this.m_btnCancel;
            base.ClientSize = new Size(0x188, 0x133);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DlgFileFolderCustomBackupFolder";
            this.Text = "*Backup This Folder";
            base.Load += new EventHandler(this.OnLoad);
            base.FormClosing += new FormClosingEventHandler(this.DlgFileFolderCustomBackupFolder_FormClosing);
            base.BaseButtonBar.ResumeLayout(false);
            base.ContentArea.ResumeLayout(false);
            base.ContentArea.PerformLayout();
            base.ResumeLayout(false);
        }

        private void LoadStrings()
        {
            // All lookup failures are swallowed. The designer texts marked with "*" then stay
            // visible instead of the localized text.
            try
            {
                this.m_lblBackupThisFolder.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_FOLDER_TO_BACK_UP");
                this.m_rbAllFiles.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_ALL_FILES");
                this.m_rbSelectedFiles.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BTN_SELECTED_FILES");
                this.m_btnOK.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_OK");
                this.m_btnCancel.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CANCEL");
                this.m_btnBrowse.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BUTTON_BROWSE");
                this.m_lblInclude.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MSG_INCLUDE");
                this.m_cbxSubfolders.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_SUBFOLDERS");
                this.m_FolderBrowserDialog.Description = VPro.GaldaLia.Resources.StringTable.GetString("UIM_MSG_SELECT_FOLDER");
                this.m_lExtensionsFor.Text = "";
                // The buttons are aligned only after their localized text is set.
                ButtonAligner aligner = new ButtonAligner();
                aligner.AddControl(this.m_btnOK);
                aligner.AddControl(this.m_btnCancel);
                aligner.Layout();
            }
            catch (Exception)
            {
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            try
            {
                // A special folder is taken as given: the empty, character, drive and existence
                // checks all apply only to a typed path.
                if (!this.m_bSpecialFolder)
                {
                    if (this.m_tbFolderName.Text.Length == 0)
                    {
                        AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("ERR_NAME_REQUIRED"), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.m_bCancelClose = true;
                        this.m_tbFolderName.Focus();
                        return;
                    }
                    try
                    {
                        // The normalized path is written back into the text box, so the caller
                        // reads the normalized form through Folder.
                        this.Folder = UIMainUtils.NormalizePath(this.Folder);
                        // When this returns false, no message is shown here. The close is simply
                        // cancelled.
                        if (!ProtectorUtils.AreFolderCharactersValid(this.Folder, base.Text))
                        {
                            this.m_bCancelClose = true;
                            return;
                        }
                    }
                    catch
                    {
                        AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", new object[] { this.Folder }), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.m_bCancelClose = true;
                        return;
                    }
                    if (!ProtectorUtils.IsDriveFixed(this.m_Connection, this.Folder))
                    {
                        AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.Format("UIM_ERR_PATH_NOT_LOCAL", new object[] { this.Folder }), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        this.m_bCancelClose = true;
                        this.m_tbFolderName.Focus();
                        return;
                    }
                    try
                    {
                        // A missing folder is only a warning. Answering Yes accepts the path, and
                        // any exception from the existence test or the prompt is ignored, so the
                        // path is accepted.
                        if (!Directory.Exists(this.Folder) && (AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_MSG_FOLDER_DOES_NOT_EXIST"), base.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No))
                        {
                            this.m_bCancelClose = true;
                            return;
                        }
                    }
                    catch
                    {
                    }
                }
                // This runs for special folders too: "selected files" needs at least one checked
                // group.
                if (this.m_rbSelectedFiles.Checked && (this.m_lvFileTypes.CheckedItems.Count == 0))
                {
                    AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_SELECT_FILE_TYPE"), base.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.m_cbxSubfolders.Focus();
                    this.m_bCancelClose = true;
                    return;
                }
            }
            catch (Exception exception)
            {
                Result result = new Result("ERR_EDITING_IMAGEJOB", new object[0]);
                VProUtils.ShowErrorMessage(base.Handle, VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ERROR"), result, exception.Message, VProUtils.MessageFlags.Error);
                this.m_bCancelClose = true;
                return;
            }
            base.Close();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (this.m_bSpecialFolder)
            {
                this.m_tbFolderName.ReadOnly = true;
                this.m_tbFolderName.TabStop = false;
                this.m_btnBrowse.Enabled = false;
                this.m_btnOK.Focus();
            }
            // Called with nulls to apply the radio state, which SetCheckedExtensionGroups may have
            // changed before load, to the list controls.
            this.SelectedFiles_CheckedChanged(null, null);
        }

        private void ReadExtensionGroups()
        {
            // Checked groups are remembered by Id so a reload keeps them checked. At construction
            // no placeholder item is checked, so every group loads unchecked.
            Hashtable hashtable = new Hashtable();
            foreach (DisplayExtensionGroup group in this.m_lvFileTypes.CheckedItems)
            {
                hashtable[group.Id] = group;
            }
            this.m_lvFileTypes.Items.Clear();
            foreach (DisplayExtensionGroup group2 in ProtectorUtils.GetExtensionGroups(this.m_Connection.Protector))
            {
                bool flag;
                // Only groups whose Id was checked before come back checked. For example, if Ids 3
                // and 7 were checked and the reload returns 3, 5 and 9, only 3 ends up checked.
                if (hashtable[group2.Id] != null)
                {
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                group2.Checked = flag;
                this.m_lvFileTypes.Items.Add(group2);
            }
        }

        private void SelectedFiles_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = false;
            if (this.m_rbSelectedFiles.Checked)
            {
                enabled = true;
            }
            else
            {
                foreach (ListViewItem item in this.m_lvFileTypes.Items)
                {
                    item.Checked = false;
                }
            }
            this.m_lvFileTypes.Enabled = enabled;
            this.m_lbExts.Enabled = enabled;
        }

        /// <summary>
        /// Checks each list group whose Id appears in dega, and ignores Ids with no match. Groups
        /// already checked stay checked.
        /// </summary>
        public void SetCheckedExtensionGroups(DisplayExtensionGroup[] dega)
        {
            bool flag = false;
            foreach (DisplayExtensionGroup group in dega)
            {
                foreach (DisplayExtensionGroup group2 in this.m_lvFileTypes.Items)
                {
                    if (group.Id == group2.Id)
                    {
                        group2.Checked = true;
                        flag = true;
                        break;
                    }
                }
            }
            // If at least one group matched, "selected files" is turned on, and its CheckedChanged
            // handler enables the list. If none matched, the radio state is left as it is.
            if (flag)
            {
                this.m_rbSelectedFiles.Checked = true;
            }
        }

        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever is typed until OK_Click
        /// normalizes it.
        /// </summary>
        public string Folder
        {
            get
            {
                return this.m_tbFolderName.Text;
            }
            set
            {
                this.m_tbFolderName.Text = value;
            }
        }

        /// <summary>
        /// Write-only, and read by both OnLoad and OK_Click.
        /// </summary>
        public bool SpecialFolder
        {
            set
            {
                this.m_bSpecialFolder = value;
            }
        }

        public bool SubFolders
        {
            get
            {
                return this.m_cbxSubfolders.Checked;
            }
            set
            {
                this.m_cbxSubfolders.Checked = value;
            }
        }
    }
}
