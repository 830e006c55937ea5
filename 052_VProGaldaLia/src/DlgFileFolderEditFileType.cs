/*
 * Implements a modal dialog where the user names a file type and keeps its list of wildcard
 * extension patterns such as "*.txt". Callers set TypeName, TypeExtensions, Type and TypeId before
 * showing it, then read TypeName and TypeExtensions afterwards. Extensions are edited in place in
 * a list view, and the AfterLabelEdit handler turns each label into a "*." pattern and rejects
 * blanks, path characters and case-insensitive duplicates. OK_Click and FormClosing share the
 * m_bCancelClose flag, so a failed check keeps the dialog open. For default groups, the restore
 * button reloads the extensions of the default group whose Id equals TypeId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VPro.GaldaLia.Resources;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog for editing a file type and its extensions
    /// </summary>
    public class DlgFileFolderEditFileType : BaseDialog
    {
        /// <summary>
        /// Group kind, User until the Type setter changes it. When it is Default, Load makes the
        /// name read-only, and RestoreDefaults acts only then.
        /// </summary>
        private DisplayExtensionGroup.GroupType m_type = DisplayExtensionGroup.GroupType.User;
        /// <summary>
        /// Set by OK_Click when a check fails and read once by FormClosing, which cancels that
        /// close and clears the flag again.
        /// </summary>
        private bool m_bCancelClose = false;
        /// <summary>
        /// Supplies the protector whose extension groups m_tbName_Leave checks for name clashes. It
        /// is left null by the one-argument constructor.
        /// </summary>
        private VProConnection m_Connection = null;
        private string m_sTypeId;
        /// <summary>
        /// Text an item had when an edit committed new text. AfterLabelEdit puts it back if the new
        /// text duplicates another entry.
        /// </summary>
        private string m_sItemBeforeEdit;

        /// <summary>
        /// ctor
        /// </summary>
        public DlgFileFolderEditFileType(string sTitle) : base()
        {
            InitializeComponent();
        
            // Puts the name box first and the toolbar panel second in tab order, replacing the
            // designer values 6 and 9.
            m_tbName.TabIndex = 1;
            panel1.TabIndex = 2;

            // A null title falls back to the localized default. The title also matters later:
            // m_tbName_Leave checks for clashing names only when it equals the localized
            // add-file-type title.
            if (sTitle != null)
            {
                Text = sTitle;
            }
            else
            {
                Text = StringTable.GetString("UIM_TITLE_FILE_TYPE");
            }

            LoadStrings();
            LoadGraphics();

            // Removes the "*.test" placeholder item that InitializeComponent adds, so the list
            // stays empty until TypeExtensions is assigned.
            m_lvExtensions.Items.Clear();
        }

        /// <summary>
        /// ctor
        /// </summary>
        public DlgFileFolderEditFileType(string sTitle, VProConnection conn) : base()
        {
            InitializeComponent();
            // Stored only so that m_tbName_Leave can list the existing extension groups.
            m_Connection = conn;
        
            m_tbName.TabIndex = 1;
            panel1.TabIndex = 2;

            if (sTitle != null)
            {
                Text = sTitle;
            }
            else
            {
                Text = StringTable.GetString("UIM_TITLE_FILE_TYPE");
            }

            LoadStrings();
            LoadGraphics();

            m_lvExtensions.Items.Clear();
        }

        /// <summary>
        /// Localize strings
        /// </summary>
        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Load localized strings
        /// </summary>
        private void LoadStrings()
        {
            // A failed lookup is swallowed, which leaves the designer placeholder text (marked
            // with a leading "*") on the remaining controls.
            try
            {
                m_lName.Text = StringTable.GetString("LABEL_NAME");
                m_lExtensions.Text = StringTable.GetString("LABEL_EXTENSIONS");
                m_btnOK.Text = StringTable.GetString("BUTTON_OK");
                m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
                m_tsbAddButton.ToolTipText = StringTable.GetString("ALT_BUTTON_ADD_EXTENSION");
                m_tsbRemoveButton.ToolTipText = StringTable.GetString("ALT_BUTTON_REMOVE_EXTENSION");
                m_tsbEditButton.ToolTipText = StringTable.GetString("ALT_BUTTON_EDIT_EXTENSION");
                m_tsbRestoreDefaultsButton.ToolTipText = StringTable.GetString("ALT_BUTTON_RESTORE_DEFAULT_EXTENSIONS");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Set imagelist and associate images to 
        /// controls
        /// </summary>
        private void LoadGraphics()
        {
            // Toolbar buttons draw icons from the shared 16-pixel image list, so each button needs
            // an index into that list.
            m_ToolStrip.ImageList = ImageService.PrimaryImageList16;
            m_tsbAddButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_ADDNEW);
            m_tsbRemoveButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_MINUS);
            m_tsbEditButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.IMAGEACTION_RENAME);
            m_tsbRestoreDefaultsButton.ImageIndex = ImageService.GetImageIndex(ImageService.Image16.COMMON_RESET);
        }

        /// <summary>
        /// Add item to extension list
        /// </summary>
        private void AddExtension()
        {
            string sNewExt = null; 
            bool bDuplicate = true;
            int k = 1;
            
            // Tries the plain placeholder first and then numbered forms until one is unused. For
            // example, if the list already holds the placeholder and "placeholder (2)", k=1 and
            // k=2 both collide and k=3 gives "placeholder (3)".
            while(bDuplicate)
            {
                bDuplicate = false;

                if (k == 1)
                {                    
                    sNewExt = StringTable.GetString("MSG_NEW_EXTENSION");

                }
                else
                {
                    sNewExt = StringTable.GetString("MSG_NEW_EXTENSION")          + " (" + k + ")" ;
                }
                k++;
                foreach (ListViewItem li in m_lvExtensions.Items)
                {
                    if (li.Text == sNewExt)
                    {
                        bDuplicate = true;
                        break;
                    }
                }
            }

            ListViewItem item = new ListViewItem();
            item.Text = sNewExt;

            m_lvExtensions.Items.Add(item);
            item.Selected = true;
            // Opens the in-place editor. AfterLabelEdit runs when the user commits and adds "*."
            // only if the item still has the plain, unnumbered placeholder text.
            item.BeginEdit(); //Causes AfterLabelEdit to fire
        }

        /// <summary>
        /// Open item for editing
        /// </summary>
        private void EditExtension()
        {
            // Works on the first selected item. SelectedIndexChanged enables the edit button only
            // when exactly one item is selected.
            ListViewItem item = m_lvExtensions.SelectedItems[0];

            if (item != null)
            {
                item.BeginEdit();
            }
        }

        /// <summary>
        /// Remove selected items
        /// </summary>
        private void RemoveExtensions()
        {
            // Removes a selected item only while more than one item remains, so the list always
            // keeps at least one extension.
            foreach (ListViewItem li in m_lvExtensions.SelectedItems)
            {
                if (m_lvExtensions.Items.Count > 1)
                {
                    m_lvExtensions.Items.Remove(li);
                }
            }

            // Selects the focused item again after removal, which fires SelectedIndexChanged and
            // updates the button states.
            ListViewItem item = m_lvExtensions.FocusedItem;

            if (item != null)
            {
                item.Selected = true;
            }       
        }

        /// <summary>
        /// Restore default extensions
        /// </summary>
        private void RestoreDefaults()
        {
            // Only Default groups can be restored. The first default group whose Id equals TypeId
            // replaces the list through the TypeExtensions setter. If no group matches, the list
            // stays as it is.
            if (m_type == DisplayExtensionGroup.GroupType.Default)
            {                
                foreach (DisplayExtensionGroup group in ProtectorUtils.GetDefaultExtensionGroups())
                {                    
                    if (group.Id == TypeId)
                    {
                        TypeExtensions = group.Extensions;
                        return;
                    }
                }
            }
            return; 
        }

        #region Events
        /// <summary>
        /// Called by Load with null arguments to set the initial state.
        /// </summary>
        private void Extensions_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = m_lvExtensions.SelectedItems;
            bool bEditEnabled = false;
            bool bRemoveEnabled = false;

            // Remove is enabled only when some items are selected but not all of them, so removal
            // can never empty the list. Edit needs exactly one selected item.
            if (items.Count > 0 && items.Count < m_lvExtensions.Items.Count)
            {
                bRemoveEnabled = true;
            }

            if (items.Count == 1)
            {              
                bEditEnabled = true;
            }

            m_tsbEditButton.Enabled = bEditEnabled;
            m_tsbRemoveButton.Enabled = bRemoveEnabled;
        }

        private void Extensions_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // e.Label is null when the user ends the edit without changing the text. In that case
            // the item's current text goes through the same checks.
            string sLabel = e.Label;
            ListViewItem item = m_lvExtensions.Items[e.Item];

            if (sLabel == null)
            {
                sLabel = item.Text;
            }
            else
            {
                m_sItemBeforeEdit = m_lvExtensions.Items[e.Item].Text;            
            }

           
            // Trims before every check, so a label of only spaces counts as blank.
            sLabel = sLabel.Trim();

            if (sLabel.Length == 0)
            {               
                AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cancelling and calling BeginEdit again keeps the user in the editor until the
                // label is valid.
                e.CancelEdit = true;
    
                item.BeginEdit();
                return;
            }

            // Characters that may not appear: the directory, volume and alternate separators, plus
            // every character that is invalid in a path.
            string chars = String.Format("{0}{1}{2}", Path.DirectorySeparatorChar, Path.VolumeSeparatorChar, Path.AltDirectorySeparatorChar);
            chars += new string(Path.GetInvalidPathChars());

            try
            {
                if (sLabel.Length == 0)
                {
                    throw new Exception("");
                }
                if (sLabel.IndexOfAny(chars.ToCharArray()) != -1)
                {
                    // The exception message is placed inside the ERR_FILENAME_INVALID text shown
                    // in the catch block.
                    throw new Exception(StringTable.Format("ERR_FILENAME_INVALID_CHARACTERS", chars));
                }
            }
            catch (Exception ex)
            {                
                AlertDialog.Show(StringTable.Format("ERR_FILENAME_INVALID", ex.Message), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                item.BeginEdit();
                return;
            }


            // On an item that still has the plain placeholder text, a label without '*' or '?'
            // gets "*." in front. For example, typing "txt" becomes "*.txt".
            bool prependedAstDotToLabel = false;
            if ((item != null) && (item.Text == StringTable.GetString("MSG_NEW_EXTENSION")))
            {
                char[] illegal = new char[2] { '*', '?' };
                if (sLabel.IndexOfAny(illegal) == -1)
                {
                    sLabel = "*." + sLabel;
                    prependedAstDotToLabel = true;
                }
            }

            // With CancelEdit set, the list view keeps the text written to item.Text instead of
            // the typed text. This normalizes "*.  doc" to "*.doc", and a bare "*." puts the
            // placeholder back.
            if (sLabel.StartsWith("*."))
            {
                e.CancelEdit = true;
                sLabel = sLabel.Substring(2).Trim();

                if (sLabel.Equals(""))
                {
                    item.Text = StringTable.GetString("MSG_NEW_EXTENSION");
                }
                else
                {
                    sLabel = "*." + sLabel;
                    item.Text = sLabel;
                }
            }
            else
            {
                // Labels that do not start with "*." (for example "txt" on an item that is no
                // longer the placeholder) are rejected, and the editor opens again.
                AlertDialog.Show(this, StringTable.GetString("ERR_BLANK_EXTENSION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.CancelEdit = true;
                item.BeginEdit();
                return;
            }

            foreach (ListViewItem li in m_lvExtensions.Items)
            {
                // Compares after ToUpper, so "*.TXT" and "*.txt" clash. The item being edited is
                // skipped by comparing indices.
                if (sLabel.ToUpper() == li.Text.ToUpper() && item.Index != li.Index)
                {
                    AlertDialog.Show(this, StringTable.GetString("ERR_UNIQUE_EXTENSION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    //Restore item to current name
                    if (m_sItemBeforeEdit != null)
                    {
                        // item.Text was already overwritten by the normalization step, so the text
                        // captured before the edit is put back here.
                        item.Text = m_sItemBeforeEdit;
                    }
                    m_lvExtensions.Items[e.Item].Selected = true;
                    e.CancelEdit = true;
                    item.BeginEdit();
                    return;
                }
            }

            if (prependedAstDotToLabel)
            {
                e.CancelEdit = true;
                item.Text = sLabel;
            }
        }

        private void Extensions_DoubleClick(object sender, EventArgs e)
        {
            EditExtension();
        }

        /// <summary>
        /// ok_Click
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            // The OK button has DialogResult.OK, so the form starts closing after this handler
            // anyway. Setting m_bCancelClose is what stops that close in FormClosing.
            if (m_tbName.Text.Length == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_NAME_REQUIRED"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bCancelClose = true;
                return;
            }
            // The name is checked after trimming. The dialog title is passed along, and on failure
            // the name text is selected for correction.
            if (!ProtectorUtils.AreFilenameCharactersValid(m_tbName.Text.Trim(), Text))
            {
                m_tbName.SelectAll();
                m_tbName.Focus();
                m_bCancelClose = true;
                return;
            }
            // At least one extension is required before the dialog can close.
            if (m_lvExtensions.Items.Count == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("UIM_ERR_SPECIFY_ONE_EXTENSION"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_bCancelClose = true;
                return;
            }
            Close();            
        }

        /// <summary>
        /// cancel_Click
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// this.Closing
        /// </summary>
        private void DlgFileFolderEditFileType_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies the flag set by OK_Click and clears it at once, so a later OK or Cancel can
            // close the dialog normally.
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        /// <summary>
        /// Load event
        /// </summary>
        private void FileFolderEditFileTypeForm_Load(object sender, EventArgs e)
        {
            // A default group keeps its name: the name box becomes read-only and leaves the tab
            // order. Only default groups keep the restore button enabled, which overrides what the
            // Type setter chose.
            if (m_type == DisplayExtensionGroup.GroupType.Default)
            {
                m_tbName.ReadOnly = true;
                m_tbName.TabStop = false;
                m_tsbRestoreDefaultsButton.Enabled = true;                
                
                m_lExtensions.Focus();
                m_tsbRestoreDefaultsButton.Enabled = true;
            }
            else
            {
                m_tsbRestoreDefaultsButton.Enabled = false;
            }

            Extensions_SelectedIndexChanged(null, null);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets and sets the type file extensions
        /// </summary>
        public string[] TypeExtensions
        {
            // Returns the item texts in their display order. After a successful edit these are the
            // normalized "*." patterns.
            get
            {
                string[] types = new string[m_lvExtensions.Items.Count];
                int i = 0;
                foreach (ListViewItem li in m_lvExtensions.Items)
                {
                    types[i++] = li.Text;
                }
                return types;
            }
            set
            {
                // Replaces every item, then selects and focuses the top one, so the toolbar state
                // matches the new list.
                m_lvExtensions.Items.Clear();
                foreach (string s in value)
                {
                    m_lvExtensions.Items.Add(s);
                }
                ListViewItem top = m_lvExtensions.TopItem;
                if (top != null)
                {
                    top.Selected = true;
                    top.Focused = true;
                }

            }
        }

        /// <summary>
        /// Gets and sets the type name
        /// </summary>
        public string TypeName
        {
            get
            {
                return m_tbName.Text;
            }
            set
            {
                m_tbName.Text = value;
            }
        }

        /// <summary>
        /// Sets the current type
        /// </summary>
        public DisplayExtensionGroup.GroupType Type
        {
            // Write-only. Any type other than User enables the restore button here, but Load later
            // leaves it enabled only for Default.
            set
            {
                m_type = value;
                
                if (m_type == DisplayExtensionGroup.GroupType.User)
                {
                    m_tsbRestoreDefaultsButton.Enabled = false;
                }
                else
                {
                    m_tsbRestoreDefaultsButton.Enabled = true;
                }
            }
        }
        
        /// <summary>
        /// Key matched against the Id of each default extension group in RestoreDefaults.
        /// </summary>
        public string TypeId
        {
            get
            {
                return m_sTypeId;
            }
            set
            {
                m_sTypeId = value;
            }
        }
        #endregion

        #region windows designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it exists, then lets the base dialog
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a name box on the left, and on the right the extension list with a
        /// toolbar below it. The "*"-prefixed texts and the "*.test" item are replaced by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem("*.test");
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_lvExtensions = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.m_tsbAddButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbRemoveButton = new System.Windows.Forms.ToolStripButton();
            this.m_tsbEditButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_tsbRestoreDefaultsButton = new System.Windows.Forms.ToolStripButton();
            this.m_lExtensions = new System.Windows.Forms.Label();
            this.m_tbName = new System.Windows.Forms.TextBox();
            this.m_lName = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
            this.BaseButtonBar.Size = new System.Drawing.Size(328, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvExtensions);
            this.ContentArea.Controls.Add(this.panel1);
            this.ContentArea.Controls.Add(this.m_lExtensions);
            this.ContentArea.Controls.Add(this.m_tbName);
            this.ContentArea.Controls.Add(this.m_lName);
            this.ContentArea.Size = new System.Drawing.Size(328, 283);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);            
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(164, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 10;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);            
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(245, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 11;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_lvExtensions
            // 
            this.m_lvExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lvExtensions.GridLines = true;
            this.m_lvExtensions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_lvExtensions.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.m_lvExtensions.LabelEdit = true;
            this.m_lvExtensions.Location = new System.Drawing.Point(168, 25);
            this.m_lvExtensions.Name = "m_lvExtensions";
            this.m_lvExtensions.Size = new System.Drawing.Size(152, 216);
            this.m_lvExtensions.TabIndex = 8;
            this.m_lvExtensions.UseCompatibleStateImageBehavior = false;
            this.m_lvExtensions.View = System.Windows.Forms.View.Details;
            this.m_lvExtensions.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.Extensions_AfterLabelEdit);
            this.m_lvExtensions.SelectedIndexChanged += new System.EventHandler(this.Extensions_SelectedIndexChanged);
            this.m_lvExtensions.DoubleClick += new System.EventHandler(this.Extensions_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "*N/A";
            this.columnHeader1.Width = 125;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.panel1.Controls.Add(this.m_ToolStrip);
            this.panel1.Location = new System.Drawing.Point(168, 241);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(152, 32);
            this.panel1.TabIndex = 9;
            // 
            // m_ToolStrip
            // 
            this.m_ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbAddButton,
            this.m_tsbRemoveButton,
            this.m_tsbEditButton,
            this.toolStripSeparator1,
            this.m_tsbRestoreDefaultsButton});
            this.m_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.m_ToolStrip.Name = "m_ToolStrip";
            this.m_ToolStrip.Size = new System.Drawing.Size(152, 25);
            this.m_ToolStrip.TabIndex = 10;
            this.m_ToolStrip.TabStop = true;
            this.m_ToolStrip.Text = "toolStrip1";
            // 
            // m_tsbAddButton
            // 
            this.m_tsbAddButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbAddButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbAddButton.Name = "m_tsbAddButton";
            this.m_tsbAddButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbAddButton.Text = "*Add";
            this.m_tsbAddButton.Click += new System.EventHandler(this.m_tsbAddButton_Click);
            // 
            // m_tsbRemoveButton
            // 
            this.m_tsbRemoveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRemoveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRemoveButton.Name = "m_tsbRemoveButton";
            this.m_tsbRemoveButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRemoveButton.Text = "*Remove";
            this.m_tsbRemoveButton.Click += new System.EventHandler(this.m_tsbRemoveButton_Click);
            // 
            // m_tsbEditButton
            // 
            this.m_tsbEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbEditButton.Name = "m_tsbEditButton";
            this.m_tsbEditButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbEditButton.Text = "*Edit";
            this.m_tsbEditButton.Click += new System.EventHandler(this.m_tsbEditButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // m_tsbRestoreDefaultsButton
            // 
            this.m_tsbRestoreDefaultsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.m_tsbRestoreDefaultsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.m_tsbRestoreDefaultsButton.Name = "m_tsbRestoreDefaultsButton";
            this.m_tsbRestoreDefaultsButton.Size = new System.Drawing.Size(23, 22);
            this.m_tsbRestoreDefaultsButton.Text = "*Default";
            this.m_tsbRestoreDefaultsButton.Click += new System.EventHandler(this.m_tsbRestoreDefaultsButton_Click);
            // 
            // m_lExtensions
            // 
            this.m_lExtensions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lExtensions.Location = new System.Drawing.Point(168, 9);
            this.m_lExtensions.Name = "m_lExtensions";
            this.m_lExtensions.Size = new System.Drawing.Size(152, 16);
            this.m_lExtensions.TabIndex = 7;
            this.m_lExtensions.Text = "*Extensions:";
            // 
            // m_tbName
            // 
            this.m_tbName.Location = new System.Drawing.Point(8, 25);
            this.m_tbName.Name = "m_tbName";
            this.m_tbName.Size = new System.Drawing.Size(152, 20);
            this.m_tbName.TabIndex = 6;
            this.m_tbName.Leave += new System.EventHandler(this.m_tbName_Leave);
            // 
            // m_lName
            // 
            this.m_lName.Location = new System.Drawing.Point(8, 9);
            this.m_lName.Name = "m_lName";
            this.m_lName.Size = new System.Drawing.Size(152, 16);
            this.m_lName.TabIndex = 5;
            this.m_lName.Text = "*Name:";
            // 
            // DlgFileFolderEditFileType
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(328, 323);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderEditFileType";
            this.Text = "*File Type";
            this.Load += new System.EventHandler(this.FileFolderEditFileTypeForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderEditFileType_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_ToolStrip.ResumeLayout(false);
            this.m_ToolStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Trims the name whenever focus leaves the box, so OK_Click validates the trimmed text.
        /// </summary>
        private void m_tbName_Leave(object sender, EventArgs e)
        {
            m_tbName.Text = m_tbName.Text.Trim();

            // Checks for clashes only when adding a file type, detected by comparing the window
            // title with the localized add title. The name is compared case-insensitively with
            // existing group names and predefined folder display names, and a match shows an error
            // and closes the dialog.
            if (this.Text == StringTable.GetString("TITLE_ADD_FILE_TYPE"))
            {
                foreach (DisplayExtensionGroup group in ProtectorUtils.GetExtensionGroups(m_Connection.Protector))
                {
                    if (group.Name.ToLower().Trim() == m_tbName.Text.ToLower().Trim())
                    {
                        AlertDialog.Show(this, StringTable.GetString("ERR_FILE_TYPE_EXISTS"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                        Close();                       
                    }
                }
                foreach (FolderSelection predefinedFolder in UIMainUtils.GetPredefinedFolders())
                {
                    if (predefinedFolder.DisplayName.ToLower().Trim() == m_tbName.Text.ToLower().Trim())
                    {
                        AlertDialog.Show(this, StringTable.GetString("ERR_FILE_TYPE_EXISTS"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// The toolbar handlers only forward to the matching helper, which does the list work and
        /// the checks.
        /// </summary>
        private void m_tsbAddButton_Click(object sender, EventArgs e)
        {
            AddExtension();
        }

        private void m_tsbRemoveButton_Click(object sender, EventArgs e)
        {
            RemoveExtensions();
        }

        private void m_tsbEditButton_Click(object sender, EventArgs e)
        {
            EditExtension();
        }

        private void m_tsbRestoreDefaultsButton_Click(object sender, EventArgs e)
        {
            RestoreDefaults();
        }
        
        #region Member Data
        /// <summary>
        /// Controls created by InitializeComponent. The m_ fields among them are the ones the
        /// dialog logic reads and writes.
        /// </summary>
        private UI.Controls.SymButton m_btnOK;
        private UI.Controls.SymButton m_btnCancel;

        private ListView m_lvExtensions;
        private ColumnHeader columnHeader1;
        private Panel panel1;
        private Label m_lExtensions;
        private TextBox m_tbName;
        private Label m_lName;              
        private ToolStrip m_ToolStrip;
        private ToolStripButton m_tsbAddButton;
        private ToolStripButton m_tsbRemoveButton;
        private ToolStripButton m_tsbEditButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton m_tsbRestoreDefaultsButton;
        #endregion
    }
}
