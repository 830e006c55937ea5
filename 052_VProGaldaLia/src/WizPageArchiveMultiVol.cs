/*
 * Volume selection page of the archive wizard, where the user ticks which volumes of the chosen
 * recovery point are copied. Activate rebuilds the list view from the parent WizardArchive's
 * P2vVolumes, showing drive letter and source name, pre-checking each row from
 * IncludeInVirtualDisk and tagging it with its VolumeID. Next writes the check states back into
 * the matching volumes by that VolumeID and refuses to advance when nothing is checked. The
 * ItemChecked handler keeps the Next button in step with the checks, while the column-click
 * handler flips the sort order and raises isSorting so the handler ignores that resort.
 */
using System;
using System.Windows.Forms;
using System.Text;

using VProObj;
using VProAuto;
using VPro.Resources;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Wizard Page for V2i-PRO P2V conversion
    /// </summary>
    public class WizPageArchiveMultiVol : UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// True only while a column click changes the sort; ItemChecked ignores events in that span
        /// so the Next button and the selection are left alone.
        /// </summary>
        bool isSorting = false;
        #region Designer Code

        private UI.Controls.SymListView m_lvMultiVolumes;
        private System.Windows.Forms.ColumnHeader m_chDrives;
        private System.Windows.Forms.ColumnHeader m_chFilename;
        private System.Windows.Forms.Label m_lblVols;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Initialize the new wizard page for virtual machine conversion.
        /// </summary>
        public WizPageArchiveMultiVol()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Strings are loaded once here, since LocalizeText does nothing on this page.
            LoadStrings();
        }

        #region Public override methods

        /// <summary>
        /// Localize the text strings on the page.
        /// </summary>
        public override void LocalizeText()
        {
            // None since this text doesn't change.
        }
        #endregion

        #region privated methods

        /// <summary>
        /// Load strings.
        /// </summary>
        private void LoadStrings()
        {
            this.HeaderDescription = StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_DESC");
            this.HeaderTitle = StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_HEADER_TITLE");
            m_lblVols.Text = StringTable.GetString("LABEL_ARCHIVE_MULTIVOL_TEXT");
            m_chDrives.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
            m_chFilename.Text = StringTable.GetString("COL_CONVERT_DEST_FILENAME");
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Activate the page, load the listview control
        /// </summary>
        public override void Activate()
        {
            // P2V CHANGES
            WizardArchive wizArchive = WizParent as WizardArchive;

            // Cleared on each activation so that returning to the page does not add the volumes
            // twice.
            m_lvMultiVolumes.Items.Clear();

            if (wizArchive.P2vVolumes != null)
            {
                string szVolDriverLetter = "";
                string szSourceDrive = "";
                foreach (IP2vVolumeInfo info in wizArchive.P2vVolumes)
                {
                    szVolDriverLetter = info.DriveLetter;
                    szSourceDrive = info.SourceLocation.DisplayFilename;

                    ListViewItem item = new ListViewItem();
                    item.Text = szVolDriverLetter;
                    // The sub-item at index 1 fills the filename column next to the drive letter
                    // held in the item text.
                    item.SubItems.Insert(1, new ListViewItem.ListViewSubItem(item, szSourceDrive));
                    item.Checked = info.IncludeInVirtualDisk;
                    // The VolumeID in the Tag is the key Next uses to find the volume again,
                    // because sorting changes the row order.
                    item.Tag = info.VolumeID;
                    m_lvMultiVolumes.Items.Add(item);
                }
                // Selects the first row in insertion order; the sort below then reorders the rows.
                m_lvMultiVolumes.Items[0].Selected = true;
            }
            this.m_lvMultiVolumes.Sorting = SortOrder.Ascending;
            m_lvMultiVolumes.Sort();
        }
        
        /// <summary>
        /// Fill out the Disk info structure for the next page
        /// </summary>
        public override bool Next()
        {
            // P2V CHANGES
            WizardArchive wizArchive = WizParent as WizardArchive;

            // Returns false, keeping the wizard on this page, when the list is empty or no row is
            // checked.
            if (m_lvMultiVolumes.Items.Count > 0 && m_lvMultiVolumes.CheckedItems.Count > 0)
            {
                foreach (ListViewItem lvi in m_lvMultiVolumes.Items)
                {
                    // Rows are matched to volumes by VolumeID, not by position; a volume whose ID
                    // matches no row keeps its previous IncludeInVirtualDisk value.
                    for (int i = 0; i < wizArchive.P2vVolumes.Length; i++)
                    {
                        if ((string)lvi.Tag == wizArchive.P2vVolumes[i].VolumeID)
                        {
                            wizArchive.P2vVolumes[i].IncludeInVirtualDisk = lvi.Checked;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Listview handler to manage the Next button.  The user must select at least 
        /// one volume to proceed.
        /// </summary>
        private void m_lvMultiVolumes_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (!isSorting)
            {
                try
                {
                    // Next is enabled only while at least one row is checked; for example,
                    // unchecking the last checked row disables it.
                    if (m_lvMultiVolumes.CheckedItems != null && m_lvMultiVolumes.CheckedItems.Count > 0)
                        EnableButtonNext = true;
                    else
                        EnableButtonNext = false;
                    // The changed row is selected and the parent wizard refreshes its buttons so
                    // the new EnableButtonNext value is shown.
                    e.Item.Selected = true;
                    this.wizardParent.UpdatePageButtons();
                }
                catch
                {
                }
            }
        }
        #endregion
        #region Designer Code

        // backward compatibility for sorting
        private void m_lvMultiVolumes_ColumnClick(Object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            isSorting = true;
            // Each click toggles between ascending and descending whichever column was clicked,
            // and then that column becomes the sort column.
            if (this.m_lvMultiVolumes.Sorting == SortOrder.Ascending)
            {
                m_lvMultiVolumes.Sorting = SortOrder.Descending;
            }
            else
            {
                m_lvMultiVolumes.Sorting = SortOrder.Ascending;
            }
            m_lvMultiVolumes.SortColumn = e.Column;
            isSorting = false;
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizPageArchiveMultiVol));
            this.m_lvMultiVolumes = new UI.Controls.SymListView();
            this.m_chDrives = new System.Windows.Forms.ColumnHeader();
            this.m_chFilename = new System.Windows.Forms.ColumnHeader();
            this.m_lblVols = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_lvMultiVolumes
            // 
            this.m_lvMultiVolumes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvMultiVolumes.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvMultiVolumes.AscendingSortImage")));
            this.m_lvMultiVolumes.CheckBoxes = true;
            this.m_lvMultiVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_chDrives,
            this.m_chFilename});
            this.m_lvMultiVolumes.ColumnSortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvMultiVolumes.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvMultiVolumes.DescendingSortImage")));
            this.m_lvMultiVolumes.FullRowSelect = true;
            this.m_lvMultiVolumes.GridLines = true;
            this.m_lvMultiVolumes.Location = new System.Drawing.Point(14, 35);
            this.m_lvMultiVolumes.MultiSelect = false;
            this.m_lvMultiVolumes.Name = "m_lvMultiVolumes";
            this.m_lvMultiVolumes.OwnerDraw = true;
            this.m_lvMultiVolumes.Size = new System.Drawing.Size(497, 162);
            this.m_lvMultiVolumes.SortColumn = 0;
            this.m_lvMultiVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvMultiVolumes.TabIndex = 0;
            this.m_lvMultiVolumes.UseCompatibleStateImageBehavior = false;
            this.m_lvMultiVolumes.View = System.Windows.Forms.View.Details;
            this.m_lvMultiVolumes.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lvMultiVolumes_ItemChecked);
            this.m_lvMultiVolumes.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_lvMultiVolumes_ColumnClick);
            // 
            // m_chDrives
            // 
            this.m_chDrives.Text = "*Drives";
            this.m_chDrives.Width = 150;
            // 
            // m_chFilename
            // 
            this.m_chFilename.Text = "*Filename";
            this.m_chFilename.Width = 300;
            // 
            // m_lblVols
            // 
            this.m_lblVols.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblVols.AutoSize = true;
            this.m_lblVols.Location = new System.Drawing.Point(14, 16);
            this.m_lblVols.Name = "m_lblVols";
            this.m_lblVols.Size = new System.Drawing.Size(134, 13);
            this.m_lblVols.TabIndex = 1;
            this.m_lblVols.Text = "*Select drives to be copied";
            // 
            // WizPageArchiveMultiVol
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_lblVols);
            this.Controls.Add(this.m_lvMultiVolumes);
            this.HeaderDescription = "*Select the volume to be archived";
            this.HeaderTitle = "*Volume Selection";
            this.Name = "WizPageArchiveMultiVol";
            this.Size = new System.Drawing.Size(529, 338);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
