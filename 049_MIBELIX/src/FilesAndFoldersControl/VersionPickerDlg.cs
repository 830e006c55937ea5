/*
 * A modal dialog that lists a folder's recovery points by backup time and lets the user tick which
 * ones are selected. DisplayDialog must run first: it stores the folder that OnLoad reads to build
 * one list item per recovery point, with the item's state image serving as its check box. Clicking
 * a check image or pressing space flips check states, spreading to the selected items, while the
 * folder's default recovery point is shown grayed and is not changed by these handlers. On OK, the
 * items' states are copied back to the recovery points' IsSelected flags by position.
 */
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using MIBELIX.UIControl.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MIBELIX.FilesAndFoldersControl
{
    public class VersionPickerDlg : BaseDialogView
    {
        #region CheckMarkEnum
        /// <summary>
        /// Each value is used directly as a StateImageIndex into the image list built in OnLoad, so
        /// each number picks one 16x16 image of the checkbox strip.
        /// </summary>
        private enum CheckMark : byte
        {
            None = 0,
            Unchecked = 1,
            Checked = 2,
            PartialCheck = 3,
            GrayChecked = 4,
            GrayUnchecked = 5,
            GrayPartialCheck = 6,
            Excluded = 7
        }
        #endregion
        /// <summary>
        /// OnLoad and OnOkClick both index this folder by list position, so list item i must always
        /// stand for recovery point i.
        /// </summary>
        private RecoveryPointFolder recoveryPointFolder;

        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource recoveryPointFolderBindingSource;
        private System.Windows.Forms.ListView versionListView;
        private System.Windows.Forms.ColumnHeader backupTimeColumnHeader;

        public VersionPickerDlg()
        {
            this.InitializeComponent();
        }

        protected override void Localize()
        {
            this.okButton.Text = Resources.OKText;
            this.cancelButton.Text = Resources.CancelText;
        }

        /// <summary>
        /// The folder is stored before ShowDialog because OnLoad runs inside ShowDialog and
        /// dereferences it; without this a NullReferenceException would be caught and shown by
        /// OnLoad's handler.
        /// </summary>
        public System.Windows.Forms.DialogResult DisplayDialog(RecoveryPointFolder recoveryPointFolder)
        {   
            this.recoveryPointFolder = recoveryPointFolder;

            return this.ShowDialog(this.ParentForm);
        }

        protected override void HighContrast()
        {
            this.BackColor = Color.Black;
        }

        /// <summary>
        /// Gives every selected item the same state; only Checked and Unchecked items change, so
        /// the grayed default item keeps its GrayChecked image.
        /// </summary>
        void ToggleItems(bool toggleCheck) { 
            foreach (ListViewItem item in this.versionListView.SelectedItems) {
                if (item.StateImageIndex == (int)CheckMark.Checked || item.StateImageIndex == (int)CheckMark.Unchecked) {
                    if (toggleCheck)
                        item.StateImageIndex = (int)CheckMark.Checked;
                    else
                        item.StateImageIndex = (int)CheckMark.Unchecked;
                }
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            try
            {
                ImageList imageList = new ImageList();
                imageList.ImageSize = new System.Drawing.Size(16, 16);
                imageList.TransparentColor = Color.FromArgb(0x80, 0x80, 0x00);
                // AddStrip cuts the strip into images of ImageSize width, so the k-th 16-pixel
                // slice becomes state image k.
                imageList.Images.AddStrip(UIControl.Properties.Resources.TreeView_Checkboxes);
                versionListView.StateImageList = imageList;

                // The item at this position gets GrayChecked and gray text whatever its IsSelected
                // flag; an index outside 0..Count-1 grays no item.
                int defaultIndex = this.recoveryPointFolder.GetDefaultRecoveryPointIndex();

                for (int i = 0; i < this.recoveryPointFolder.Count; i++)
                {
                    RecoveryPoint rp = this.recoveryPointFolder[i];
                    
                    ListViewItem item = new ListViewItem();
                    item.Text = rp.BackupTime.ToString();

                    if (i == defaultIndex)
                    {
                        item.ForeColor = Color.Gray;
                        item.StateImageIndex = (int)CheckMark.GrayChecked;
                    }
                    else
                    {
                        // Uses StateImageIndex property!!!
                        if (rp.IsSelected)
                            item.StateImageIndex = (int)CheckMark.Checked;
                        else
                            item.StateImageIndex = (int)CheckMark.Unchecked;
                    }
                    versionListView.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Acts only when the mouse is released over an item's state image. If that item is part of
        /// the selection, every selected item takes the opposite of its state: clicking an
        /// Unchecked item checks them all, clicking a Checked or grayed one unchecks them.
        /// </summary>
        void OnListViewMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                ListViewHitTestInfo info = this.versionListView.HitTest(e.X, e.Y);

                if (info.Location == ListViewHitTestLocations.StateImage)
                {
                    ListViewItem item = info.Item;

                    if (item.Selected)
                    {
                        bool toggleCheck = false;

                        if (item.StateImageIndex == (int)CheckMark.Unchecked)
                            toggleCheck = true;

                        this.ToggleItems(toggleCheck);
                        
                        // Returning here keeps the single-item flip below from toggling the
                        // clicked item a second time.
                        return;
                    }

                    // An unselected item is flipped on its own; grayed states are left unchanged.
                    if (item.StateImageIndex == (int)CheckMark.Unchecked)
                        item.StateImageIndex = (int)CheckMark.Checked;
                    else if (item.StateImageIndex == (int)CheckMark.Checked)
                        item.StateImageIndex = (int)CheckMark.Unchecked;
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Space reads the focused item's state but applies the change through ToggleItems to the
        /// selected items, so a focused item that is not selected is not changed.
        /// </summary>
        void OnListViewKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == ' ')
                {
                    bool toggleCheck = false;
                    ListViewItem focusedItem = versionListView.FocusedItem;
                    
                    if (focusedItem != null)
                    {   
                        if(focusedItem.StateImageIndex == (int)CheckMark.Unchecked)
                            toggleCheck = true;

                        ToggleItems(toggleCheck);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary>
        /// Items in a grayed state match neither branch, so the default recovery point keeps the
        /// IsSelected value it had before the dialog opened.
        /// </summary>
        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.versionListView.Items.Count; i++)
                {
                    ListViewItem item = this.versionListView.Items[i];

                    if (item.StateImageIndex == (int)CheckMark.Checked)
                    {
                        this.recoveryPointFolder[i].IsSelected = true;
                    }
                    else if (item.StateImageIndex == (int)CheckMark.Unchecked)
                    {
                        this.recoveryPointFolder[i].IsSelected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionPickerDlg));
            this.recoveryPointFolderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.versionListView = new System.Windows.Forms.ListView();
            this.backupTimeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recoveryPointFolderBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // recoveryPointFolderBindingSource
            // 
            this.recoveryPointFolderBindingSource.DataSource = typeof(RecoveryPointFolder);
            // 
            // versionListView
            // 
            this.versionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.backupTimeColumnHeader});
            resources.ApplyResources(this.versionListView, "versionListView");
            this.versionListView.Name = "versionListView";
            this.versionListView.UseCompatibleStateImageBehavior = false;
            this.versionListView.View = System.Windows.Forms.View.Details;
            this.versionListView.MouseUp += new MouseEventHandler(OnListViewMouseUp);
            this.versionListView.KeyPress += new KeyPressEventHandler(OnListViewKeyPress);
            // 
            // backupTimeColumnHeader
            // 
            resources.ApplyResources(this.backupTimeColumnHeader, "backupTimeColumnHeader");
            // 
            // VersionPickerDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.versionListView);
            this.Name = "VersionPickerDlg";
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.versionListView, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recoveryPointFolderBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
