/*
 * Lets the user tick predefined folders and predefined extension groups to back up. The list items
 * are FolderSelection and DisplayExtensionGroup objects themselves, ordered by ListItemComparer. A
 * caller sets SelectedItems before the form loads. The Load handler fills the list and checks the
 * items that match that selection, and the getter hands back the checked items after the dialog
 * closes. A Select All/None link label toggles every item. OK refuses to close with nothing
 * checked, using the same m_bCancelClose veto that the FormClosing handler consumes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UI.Forms;
using VProAuto;
using System.ComponentModel;
using VProObj;
using UI.Controls;


namespace VPro.GaldaLia
{
	/// <summary>
	/// Sorts list items with extension groups first, then folders, then files. Mixed pairs of any
	/// other types compare equal, and a null x sorts before y.
	/// </summary>
	public class ListItemComparer: IComparer
	{
        int IComparer.Compare(Object x, Object y)
        {
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            int result = 0;

            if (x is FolderSelection && y is FolderSelection)
            {
                FolderSelection folderSelX = (FolderSelection)x;
                FolderSelection folderSelY = (FolderSelection)y;

                // Folders with a nonzero OrderNumber come first, in OrderNumber order, then the
                // zero ones by FolderName. For example, OrderNumbers 2, 0 ("Music") and 1 sort as
                // 1, 2, Music.
                if (folderSelX.OrderNumber != 0 && folderSelY.OrderNumber != 0)
                {
                    result = ((FolderSelection)x).OrderNumber.CompareTo(((FolderSelection)y).OrderNumber);
                }
                else if (folderSelX.OrderNumber != 0)
                {
                    result = -1;
                }
                else if (folderSelY.OrderNumber != 0)
                {
                    result = 1;
                }
                else
                {
                    result = ((FolderSelection)x).FolderName.CompareTo(((FolderSelection)y).FolderName);
                }
            }
            else if (x is FileSelection && y is FileSelection)
            {
                result = ((FileSelection)x).FullName.CompareTo(((FileSelection)y).FullName);
            }
            else if (x is DisplayExtensionGroup && y is DisplayExtensionGroup)
            {
                DisplayExtensionGroup extGroupX = (DisplayExtensionGroup)x;
                DisplayExtensionGroup extGroupY = (DisplayExtensionGroup)y;

                // Predefined groups come first by OrderNumber, then the other groups by Name.
                if (extGroupX.Type == ExtGroupType.Predefined && extGroupY.Type == ExtGroupType.Predefined)
                {
                    result = ((DisplayExtensionGroup)x).OrderNumber.CompareTo(((DisplayExtensionGroup)y).OrderNumber);
                }
                else if (extGroupX.Type == ExtGroupType.Predefined)
                {
                    result = -1;
                }
                else if (extGroupY.Type == ExtGroupType.Predefined)
                {
                    result = 1;
                }
                else
                {
                    result = ((DisplayExtensionGroup)x).Name.CompareTo(((DisplayExtensionGroup)y).Name);
                }
            }
            else if (x is FolderSelection && y is DisplayExtensionGroup)
            {
                // A folder sorts after an extension group; the next case is the mirror of this
                // one.
                result = 1;
            }
            else if (x is DisplayExtensionGroup && y is FolderSelection)
            {
                result = -1;
            }
            else if (x is FolderSelection && y is FileSelection)
            {
                result = -1;
            }
            else if (x is FileSelection && y is FolderSelection)
            {
                result = 1;
            }
            else if (x is DisplayExtensionGroup && y is FileSelection)
            {
                result = -1;
            }
            else if (x is FileSelection && y is DisplayExtensionGroup)
            {
                result = 1;
            }
            
            return result;
        }
    }
	
	
	/// <summary>
	/// Represents the form that allows users to select files and folders to backup.
	/// </summary>
    public class DlgFileFolderSelectFiles : BaseDialog
    {
        const string KEY_SELECT_ALL = "SELECT_ALL";
        const string KEY_SELECT_NONE = "SELECT_NONE";

        bool m_bCancelClose;
        /// <summary>
        /// Stored by the SelectedItems setter and read only by the Load handler, so it must be set
        /// before the form is shown.
        /// </summary>
        ArrayList m_alSelectedItems;

        private IProtectorAuto m_Protector;

		private System.ComponentModel.IContainer components;    

        private SymButton m_btnOK;
        private SymButton m_btnCancel;
        private System.Windows.Forms.ListView m_lvList;
        private System.Windows.Forms.ColumnHeader m_chTypesAndFolders;
        private System.Windows.Forms.ColumnHeader m_chFilesToBackup;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.LinkLabel m_llSelect;

		public DlgFileFolderSelectFiles(VProAuto.IProtectorAuto protector)
		{
            m_Protector = protector;

			InitializeComponent();

            // Replaces the designer's imageList1 with the shared list from ImageService.
            m_lvList.SmallImageList = VPro.GaldaLia.ImageService.PrimaryImageList16;

            LoadStrings();

            // With a sorter set, the list orders its items with ListItemComparer instead of by
            // text.
            m_lvList.ListViewItemSorter = new ListItemComparer();
        }

        /// <summary>
        /// LoadStrings sets the strings from the constructor, so this override does nothing.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // A failed lookup stops here and leaves designer text on the remaining controls.
            try
            {
                this.Text = Resources.StringTable.GetString("UIM_TITLE_SELECT_FILES_AND_FOLDERS");

                m_chTypesAndFolders.Text = Resources.StringTable.GetString("UIM_COL_HDR_TYPES_AND_FOLDERS");

                m_chFilesToBackup.Text = Resources.StringTable.GetString("UIM_COL_HDR_FILES_TO_BACK_UP");

                m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");

                m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            { }
        }

        private void OK_Click(object sender, System.EventArgs e)
        {

            // The flag stays set and Close is skipped, so the FormClosing handler cancels the next
            // close attempt.
            if (m_lvList.CheckedIndices.Count == 0)
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_SELECT_FILE_OR_FOLDER"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);//"At least one file or folder must be selected.";
                m_bCancelClose = true;
                return;
            }

            this.Close();
        }

        private void Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void DlgFileFolderSelectFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = m_bCancelClose;
            m_bCancelClose = false;
        }

        private void FileFolderSelectFilesForm_Load(object sender, System.EventArgs e)
        {
            // Only predefined folders and Predefined extension groups are listed, and the comparer
            // places each one as it is added.
            foreach (FolderSelection folderSel in UIMainUtils.GetPredefinedFolders())
            {
                m_lvList.Items.Add(folderSel);
            }


            foreach (DisplayExtensionGroup extGroup in ProtectorUtils.GetExtensionGroups(m_Protector))
            {
                if (extGroup.Type == ExtGroupType.Predefined)
                {
                    m_lvList.Items.Add(extGroup);
                }
            }


            if (m_alSelectedItems != null)
            {
                //compare the tags with each volume in the input collection

                bool bFound = false;

                FolderSelection fsFromCtrl = null;
                FolderSelection fsFromArg = null;

                DisplayExtensionGroup extGroupFromCtrl = null;
                DisplayExtensionGroup extGroupFromArg = null;

                // Restores the earlier selection. A folder is checked when some given item is a
                // folder with the same FolderName, and a group when some given item is a group
                // with the same Id; every other item is unchecked. Every element of
                // m_alSelectedItems must be a ListViewItem, as the getter returns.
                foreach (ListViewItem lvItem in m_lvList.Items)
                {
                    bFound = false;

                    fsFromCtrl = lvItem as FolderSelection;
                    extGroupFromCtrl = lvItem as DisplayExtensionGroup;

                    foreach (ListViewItem item in m_alSelectedItems)
                    {
                        fsFromArg = item as FolderSelection;
                        extGroupFromArg = item as DisplayExtensionGroup;

                        if (fsFromCtrl != null && fsFromArg != null)
                        {
                            if (fsFromCtrl.FolderName != fsFromArg.FolderName)
                            {
                                continue;
                            }

                            bFound = true;
                            break;
                        }
                        else if (extGroupFromCtrl != null && extGroupFromArg != null)
                        {
                            if (extGroupFromCtrl.Id == extGroupFromArg.Id)
                            {
                                bFound = true;
                                break;
                            }
                        }
                    }

                    if (bFound)
                    {
                        lvItem.Checked = true;
                    }
                    else
                    {
                        lvItem.Checked = false;
                    }
                }
            }


            // Drops the designer's fixed LinkArea before new links are placed on the localized
            // text.
            m_llSelect.Links.Clear();

            string sAll = Resources.StringTable.GetString("LABEL_SELECT_ALL");
            string sNone = Resources.StringTable.GetString("LABEL_SELECT_NONE");
            string sAllNone = Resources.StringTable.GetString("LABEL_SELECT_ALL_NONE");

            // sAllNone is a format string whose {0} and {1} take the All and None words.
            string sFinal = String.Format(sAllNone, sAll, sNone);

            m_llSelect.Text = sFinal;


            // The All link starts at the first brace in the raw format, which must belong to {0}.
            // With "Select: {0} {1}", "All" and "None", it spans 3 characters from index 8.
            int iStart = sAllNone.IndexOf("{");
            if (iStart != -1)
            {
                m_llSelect.Links.Add(iStart, sAll.Length, KEY_SELECT_ALL);

                // Filling only {0} and keeping "{1}" literal moves the second brace to where None
                // appears. In the example, "Select: All {1}" puts it at index 12, so the None link
                // spans 4 characters from there.
                iStart = String.Format(sAllNone, sAll, "{1}").IndexOf("{");
                if (iStart != -1)
                {
                    m_llSelect.Links.Add(iStart, sNone.Length, KEY_SELECT_NONE);
                }
            }
        }


        /// <summary>
        /// The getter returns a new list of the checked items themselves, in current list order,
        /// empty when nothing is checked. The setter only stores the list for the Load handler.
        /// </summary>
        public ArrayList SelectedItems 
        {    
            get
            {
                ArrayList selectedItems = new ArrayList();

                foreach (ListViewItem lvItem in m_lvList.CheckedItems)
                {
                    selectedItems.Add(lvItem);
                }

                return selectedItems;
            }

            set
            {
                m_alSelectedItems = value;
            }
        }

        private void Select_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sLinkType = e.Link.LinkData.ToString();

            bool bSelect = true;

            // LinkData is one of the two keys set in the Load handler. Any other value falls
            // through with bSelect true and checks every item.
            if (sLinkType == KEY_SELECT_ALL)
            {
                bSelect = true;
            }
            else if (sLinkType == KEY_SELECT_NONE)
            {
                bSelect = false;
            }

            foreach (ListViewItem item in m_lvList.Items)
            {
                item.Checked = bSelect;
            }
        }

		/// <summary>
		/// Disposes the designer container, which owns imageList1, before the base cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// OK and Cancel are the Accept and Cancel buttons, so Enter and Esc reach their click
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_btnOK = new UI.Controls.SymButton();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_chFilesToBackup = new System.Windows.Forms.ColumnHeader();
            this.m_lvList = new System.Windows.Forms.ListView();
            this.m_chTypesAndFolders = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_llSelect = new System.Windows.Forms.LinkLabel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnOK);
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 286);
            this.BaseButtonBar.Size = new System.Drawing.Size(480, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_llSelect);
            this.ContentArea.Controls.Add(this.m_lvList);
            this.ContentArea.Size = new System.Drawing.Size(480, 286);
            // 
            // m_btnOK
            // 
            this.m_btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(316, 10);
            this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 23);
            this.m_btnOK.TabIndex = 16;
            this.m_btnOK.Text = "*OK";
            this.m_btnOK.UseVisualStyleBackColor = false;
            this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(397, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 17;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_chFilesToBackup
            // 
            this.m_chFilesToBackup.Text = "*Files to Back Up";
            this.m_chFilesToBackup.Width = 220;
            // 
            // m_lvList
            // 
            this.m_lvList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvList.CheckBoxes = true;
            this.m_lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chTypesAndFolders,
            this.m_chFilesToBackup});
            this.m_lvList.GridLines = true;
            this.m_lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lvList.HideSelection = false;
            this.m_lvList.Location = new System.Drawing.Point(7, 33);
            this.m_lvList.MultiSelect = false;
            this.m_lvList.Name = "m_lvList";
            this.m_lvList.Size = new System.Drawing.Size(463, 243);
            this.m_lvList.SmallImageList = this.imageList1;
            this.m_lvList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvList.TabIndex = 4;
            this.m_lvList.UseCompatibleStateImageBehavior = false;
            this.m_lvList.View = System.Windows.Forms.View.Details;
            // 
            // m_chTypesAndFolders
            // 
            this.m_chTypesAndFolders.Text = "*Types and Folders";
            this.m_chTypesAndFolders.Width = 220;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_llSelect
            // 
            this.m_llSelect.AutoSize = true;
            this.m_llSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.m_llSelect.LinkArea = new System.Windows.Forms.LinkArea(8, 3);
            this.m_llSelect.Location = new System.Drawing.Point(7, 14);
            this.m_llSelect.Name = "m_llSelect";
            this.m_llSelect.Size = new System.Drawing.Size(86, 17);
            this.m_llSelect.TabIndex = 22;
            this.m_llSelect.TabStop = true;
            this.m_llSelect.Text = "*Select: All None";
            this.m_llSelect.UseCompatibleTextRendering = true;
            this.m_llSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Select_LinkClicked);
            // 
            // DlgFileFolderSelectFiles
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 326);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFileFolderSelectFiles";
            this.Text = "*Select Files and Folders to Back Up";
            this.Load += new System.EventHandler(this.FileFolderSelectFilesForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderSelectFiles_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

		}
	    #endregion
    }
}
