/*
 * Shows a dialog that lists only the disqualified entries of a writable-media list handed to the
 * constructor, and shows the reason for the selected entry in a read-only text box. On Load, the
 * two icons are added, the list view is filled, and the first row is selected. That selection
 * raises SelectedIndexChanged, which looks up the row's Tag and shows its reason. The icons must
 * be added before filling, because each row picks its icon by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class DlgCustomSrdDisqualifiedDrives : BaseDialog
    {
        /// <summary>
        /// Kept by reference from the constructor; stays null with the parameterless constructor,
        /// and then nothing is listed.
        /// </summary>
        private List<WritableMedia> allDrivesList;

        private IContainer components;
        private UI.Controls.SymButton m_btnClose;
        private Label m_lblDisqualifiedDrives;
        private Label lblReason;
        private TextBox tbReason;
        private UI.Controls.SymListView m_lvRemovableDevices;
        private ColumnHeader colHeaderDrives;
        private ColumnHeader colHeaderMedia;
        private ColumnHeader colHeaderFileSystem;
        private ColumnHeader colHeaderPartition;
        private ColumnHeader colHeaderSize;

        private ColumnHeader colHeaderFreeSpace;
        private ImageList m_SmallImageList;
        public DlgCustomSrdDisqualifiedDrives()
        {
            InitializeComponent();
        }

        public DlgCustomSrdDisqualifiedDrives(List<WritableMedia> writeableMedia)
        {
            InitializeComponent();
            this.allDrivesList = writeableMedia;
            // Only this constructor hooks Load, so a dialog built without a list never fills or
            // selects rows.
            this.Load += new EventHandler(DlgCustomSrdDisqualifiedDrives_Load);
        }

        public override void LocalizeText()
        {
            base.LocalizeText();
        }

        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();
            // The title is set here, while the column and label texts are set in
            // LocalizeDynamicText.
            this.Text = Resources.StringTable.GetString("UIM_TITLE_DISQUALIFIED_DRIVES");
        }

        protected override void LocalizeDynamicText()
        {
            base.LocalizeDynamicText();
            // These resource strings replace the placeholder header texts set in
            // InitializeComponent.
            colHeaderDrives.Text = Resources.StringTable.GetString("COL_VOLUME");
            colHeaderMedia.Text = Resources.StringTable.GetString("COL_MEDIA");
            colHeaderFileSystem.Text = Resources.StringTable.GetString("COL_FILE_SYSTEM");
            colHeaderPartition.Text = Resources.StringTable.GetString("COL_PARTITION");
            colHeaderSize.Text = Resources.StringTable.GetString("COL_DRIVE_SIZE");
            colHeaderFreeSpace.Text = Resources.StringTable.GetString("COL_FREE_SPACE");
            lblReason.Text = Resources.StringTable.GetString("UIM_LABEL_REASON");
            m_lblDisqualifiedDrives.Text = Resources.StringTable.GetString("UIM_LABEL_DRIVES");
            m_btnClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
        }

        private void DlgCustomSrdDisqualifiedDrives_Load(object sender, EventArgs e)
        {
            // Adding the CD/DVD icon first and the USB icon second gives the indices 0 and 1 that
            // FillDisqualifiedDrives uses.
            m_SmallImageList.Images.Add(Properties.Resources.CD_DVD_16);
            m_SmallImageList.Images.Add(Properties.Resources.USB_16);
            FillDisqualifiedDrives();

            // Selecting the first row raises SelectedIndexChanged, so the reason box is filled
            // without a click; an empty list leaves it blank.
            if (m_lvRemovableDevices.Items.Count > 0)
            {
                m_lvRemovableDevices.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Fills the list view with the disqualified drives of the writable media list.
        /// </summary>
        private void FillDisqualifiedDrives()
        {
            // A null list leaves the view as it is.
            if (allDrivesList != null)
            {
                // Clearing first means a second call rebuilds the rows instead of adding
                // duplicates.
                m_lvRemovableDevices.SelectedItems.Clear();
                m_lvRemovableDevices.Items.Clear();
                foreach (WritableMedia item in allDrivesList)
                {
                    if (item.IsDisqualified)
                    {
                        ListViewItem itemAdd = new ListViewItem(item.DriveDetails);
                        itemAdd.SubItems.Add(item.MediaType);
                        itemAdd.SubItems.Add(item.FileSystem);
                        itemAdd.SubItems.Add(item.Partition);
                        // Capacity and free space are turned into strings and passed to the
                        // SIZE_MB format entry; the six cells line up with the six column headers.
                        itemAdd.SubItems.Add(Resources.StringTable.Format("SIZE_MB", item.Capacity.ToString()));
                        itemAdd.SubItems.Add(Resources.StringTable.Format("SIZE_MB", item.FreeSpace.ToString()));

                        // The Tag keeps the source object, so the selection handler can read its
                        // reason later.
                        itemAdd.Tag = item;

                        // Index 0 and 1 follow the order in which the Load handler adds the CD/DVD
                        // and USB icons; every category other than CD shows the USB icon.
                        itemAdd.ImageIndex = (item.Category == DeviceCategory.CD) ? 0 : 1;

                        m_lvRemovableDevices.Items.Add(itemAdd);
                    }
                }
            }
        }

        private void m_lvRemovableDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, the reason
            // box is cleared.
            if (m_lvRemovableDevices.SelectedItems.Count > 0)
            {
                // Every row's Tag is set to a WritableMedia in FillDisqualifiedDrives, so the cast
                // yields that object.
                WritableMedia item = m_lvRemovableDevices.SelectedItems[0].Tag as WritableMedia;
                tbReason.Text = item.ReasonForDisqualification;
            }
            else
            {
                tbReason.Text = string.Empty;
            }
        }

        private void m_btnClose_Click(object sender, EventArgs e)
        {
            // The same button is the form's CancelButton, so pressing Esc closes the dialog too.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the ImageList, which is disposed along with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgCustomSrdDisqualifiedDrives));
            this.m_btnClose = new UI.Controls.SymButton();
            this.m_lblDisqualifiedDrives = new System.Windows.Forms.Label();
            this.lblReason = new System.Windows.Forms.Label();
            this.tbReason = new System.Windows.Forms.TextBox();
            this.m_lvRemovableDevices = new UI.Controls.SymListView();
            this.colHeaderDrives = new System.Windows.Forms.ColumnHeader();
            this.colHeaderMedia = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFileSystem = new System.Windows.Forms.ColumnHeader();
            this.colHeaderPartition = new System.Windows.Forms.ColumnHeader();
            this.colHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.colHeaderFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.m_SmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 251);
            this.BaseButtonBar.Size = new System.Drawing.Size(640, 39);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lvRemovableDevices);
            this.ContentArea.Controls.Add(this.tbReason);
            this.ContentArea.Controls.Add(this.lblReason);
            this.ContentArea.Controls.Add(this.m_lblDisqualifiedDrives);
            this.ContentArea.Size = new System.Drawing.Size(640, 251);
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnClose, true);
            this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnClose.Location = new System.Drawing.Point(539, 9);
            this.m_btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(87, 24);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "*Close";
            this.m_btnClose.UseVisualStyleBackColor = false;
            this.m_btnClose.Click += new System.EventHandler(this.m_btnClose_Click);
            // 
            // m_lblDisqualifiedDrives
            // 
            this.m_lblDisqualifiedDrives.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDisqualifiedDrives.AutoSize = true;
            this.m_lblDisqualifiedDrives.Location = new System.Drawing.Point(9, 14);
            this.m_lblDisqualifiedDrives.Name = "m_lblDisqualifiedDrives";
            this.m_lblDisqualifiedDrives.Size = new System.Drawing.Size(41, 13);
            this.m_lblDisqualifiedDrives.TabIndex = 0;
            this.m_lblDisqualifiedDrives.Text = "*Drives";
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new System.Drawing.Point(15, 133);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(51, 13);
            this.lblReason.TabIndex = 2;
            this.lblReason.Text = "*Reason:";
            // 
            // tbReason
            // 
            this.tbReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbReason.Location = new System.Drawing.Point(15, 149);
            this.tbReason.Multiline = true;
            this.tbReason.Name = "tbReason";
            this.tbReason.ReadOnly = true;
            this.tbReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbReason.Size = new System.Drawing.Size(611, 86);
            this.tbReason.TabIndex = 0;
            this.tbReason.TabStop = false;
            // 
            // m_lvRemovableDevices
            // 
            this.m_lvRemovableDevices.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lvRemovableDevices.AscendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.AscendingSortImage")));
            this.m_lvRemovableDevices.AutoArrange = false;
            this.m_lvRemovableDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderDrives,
            this.colHeaderMedia,
            this.colHeaderFileSystem,
            this.colHeaderPartition,
            this.colHeaderSize,
            this.colHeaderFreeSpace});
            this.m_lvRemovableDevices.ColumnSortOrder = System.Windows.Forms.SortOrder.None;
            this.m_lvRemovableDevices.DescendingSortImage = ((System.Drawing.Image)(resources.GetObject("m_lvRemovableDevices.DescendingSortImage")));
            this.m_lvRemovableDevices.FullRowSelect = true;
            this.m_lvRemovableDevices.HideSelection = false;
            this.m_lvRemovableDevices.Location = new System.Drawing.Point(15, 30);
            this.m_lvRemovableDevices.MultiSelect = false;
            this.m_lvRemovableDevices.Name = "m_lvRemovableDevices";
            this.m_lvRemovableDevices.OwnerDraw = true;
            this.m_lvRemovableDevices.ShowGroups = false;
            this.m_lvRemovableDevices.ShowItemToolTips = true;
            this.m_lvRemovableDevices.Size = new System.Drawing.Size(611, 91);
            this.m_lvRemovableDevices.SmallImageList = this.m_SmallImageList;
            this.m_lvRemovableDevices.SortColumn = 0;
            this.m_lvRemovableDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_lvRemovableDevices.TabIndex = 1;
            this.m_lvRemovableDevices.UseCompatibleStateImageBehavior = false;
            this.m_lvRemovableDevices.View = System.Windows.Forms.View.Details;
            this.m_lvRemovableDevices.SelectedIndexChanged += new System.EventHandler(this.m_lvRemovableDevices_SelectedIndexChanged);
            // 
            // colHeaderDrives
            // 
            this.colHeaderDrives.Text = "COL_DRIVES";
            this.colHeaderDrives.Width = 138;
            // 
            // colHeaderMedia
            // 
            this.colHeaderMedia.Text = "COL_MEDIA";
            this.colHeaderMedia.Width = 81;
            // 
            // colHeaderFileSystem
            // 
            this.colHeaderFileSystem.Text = "COL_FILE_SYSTEM";
            this.colHeaderFileSystem.Width = 68;
            // 
            // colHeaderPartition
            // 
            this.colHeaderPartition.Text = "COL_PARTITION";
            this.colHeaderPartition.Width = 74;
            // 
            // colHeaderSize
            // 
            this.colHeaderSize.Text = "COL_DRIVE_SIZE";
            this.colHeaderSize.Width = 69;
            // 
            // colHeaderFreeSpace
            // 
            this.colHeaderFreeSpace.Text = "COL_USED_SPACE";
            this.colHeaderFreeSpace.Width = 71;
            // 
            // m_SmallImageList
            // 
            this.m_SmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_SmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.m_SmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DlgCustomSrdDisqualifiedDrives
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnClose;
            this.ClientSize = new System.Drawing.Size(640, 290);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgCustomSrdDisqualifiedDrives";
            this.Text = "Disqualified Drives";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
