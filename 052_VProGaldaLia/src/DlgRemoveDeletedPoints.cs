/*
 * Shows the caller's recovery points of deleted items in a list and, once the user confirms,
 * deletes every listed point. The constructor keeps the caller's list, builds the controls, sets
 * the image list and localized texts, fills the list view, and then applies the default sort. The
 * current sort column and direction live in two fields that the column-click handler reads and
 * updates, and each change installs a new comparer built from them. Remove asks for confirmation,
 * deletes the points in the order the list view shows them, and closes with OK only if every
 * delete succeeded; on refusal or an error the dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UI.Forms;
using UI.Controls;
using VPro.GaldaLia.Resources;
using System.Collections;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Dialog that lists recovery points of deleted items and removes them.
    /// </summary>
    public class DlgRemoveDeletedPoints : BaseDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set from the constructor argument; m_Protector is read from it only when the connection
        /// is not null, so with a null connection both fields stay null.
        /// </summary>
        private VProConnection m_Connection;
        private VProAuto.IProtectorAuto  m_Protector;
        private System.Windows.Forms.Label m_lDescription;
        private System.Windows.Forms.ListView m_listView;
        /// <summary>
        /// The caller's list, read once by AddItemsToLists; each element is cast to
        /// RestorePointHistoryItem there, so any other element type throws InvalidCastException.
        /// </summary>
        private System.Collections.ArrayList m_alItems;
        /// <summary>
        /// Sort state starts as column 0, ascending, and is passed to
        /// RestorePointHistoryItemComparer on every sort.
        /// </summary>
        private int m_iCurrentSortColumn;
        private bool m_bCurrentSortAscending = true;
        private System.Windows.Forms.ColumnHeader m_Range;
        private System.Windows.Forms.ColumnHeader m_Contents;
        private System.Windows.Forms.ColumnHeader m_Location;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UI.Controls.SymButton m_DeleteButton;
        private UI.Controls.SymButton m_MyCancelButton;
        private ColumnHeader m_Type;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="vProConn">The connection to use.</param>
		/// <param name="alItems">The recovery points to list.</param>
        public DlgRemoveDeletedPoints(VProConnection vProConn, ArrayList alItems)
        {
            // Stored before InitializeComponent; AddItemsToLists later in the constructor reads
            // it.
            m_alItems = alItems;
            InitializeComponent();

            // Both calls touch controls, so they must follow InitializeComponent.
            LoadGraphics();
            LoadStrings();

            m_Connection = vProConn;
            if (vProConn != null)
            {
                m_Protector = m_Connection.Protector;
            }

            this.Cursor = Cursors.WaitCursor;

            // Fill the list with things in time...
            AddItemsToLists();

            this.Cursor = Cursors.Default;
            // With null arguments the handler skips the direction toggle and just installs the
            // comparer for the stored state, giving the initial sort by column 0 ascending.
            this.m_listView_ColumnClick(null, null);
		}

        /// <summary>
        /// Left empty; the texts are set by LoadStrings, which the constructor calls.
        /// </summary>
        public override void LocalizeText()
        {
        }

        private void LoadStrings()
        {
            // Any failure is swallowed; texts assigned before it stay, and the rest keep their
            // designer values that begin with "*".
            try
            {
                this.Text       = StringTable.GetString("UIM_TITLE_CLEAN_UP_DELETED_IN_STORAGE_LOCATION");
                m_Range.Text    = StringTable.GetString("COL_EVENTS_DATE");
                m_Contents.Text = StringTable.GetString("COL_DRIVES");
                m_Type.Text     = StringTable.GetString("COL_TYPE");
                m_Location.Text = StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
                m_lDescription.Text = StringTable.GetString("UIM_MSG_CLEANUP_DELETED_DESCRIPTION");
                m_DeleteButton.Text = StringTable.GetString("BUTTON_REMOVE");
                m_MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");

                // Runs after the button captions are assigned, so the aligner works with the
                // localized texts.
                ButtonAligner m_Layout = new ButtonAligner();
                m_Layout.AddControl(m_DeleteButton);
                m_Layout.AddControl(m_MyCancelButton);
                m_Layout.Layout();
            }
            catch
            {
            }
        }

        private void LoadGraphics()
        {
            m_listView.SmallImageList = ImageService.PrimaryImageList16;
        }

        /// <summary>
        /// Example: sorting by column 0 and clicking column 2 gives column 2 ascending, and
        /// clicking column 2 again gives descending. Setting ListViewItemSorter makes the ListView
        /// re-sort at once.
        /// </summary>
        private void m_listView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            if (e != null)
            {
                // Determine if clicked column is already the column that is being sorted.
                if (e.Column == m_iCurrentSortColumn)
                {
                    // Reverse the current sort direction for this column.
                    m_bCurrentSortAscending = !m_bCurrentSortAscending;
                }
                else
                {
                    // Set the column number that is to be sorted; default to ascending.
                    m_bCurrentSortAscending = true;
                }

                m_iCurrentSortColumn = e.Column;
            }

            m_listView.ListViewItemSorter = new RestorePointHistoryItemComparer(m_iCurrentSortColumn, m_bCurrentSortAscending);
        }

        /// <summary>
        /// Closes only when DeleteTimes returns true; a No answer or a failed delete leaves the
        /// dialog open.
        /// </summary>
        private void m_DeleteButton_Click(object sender, System.EventArgs e)
        {
            if( DeleteTimes() )
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void m_MyCancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

        #region Add to and loading lists
        /// <summary>
        /// Clears the view first, so calling it again rebuilds the list instead of adding
        /// duplicates. The points are themselves the list view items, and ShowProperties2 is called
        /// on each one before it is added.
        /// </summary>
        public void AddItemsToLists()
        {
            this.m_listView.BeginUpdate();
            this.m_listView.Items.Clear();


            foreach (RestorePointHistoryItem point in m_alItems)
            {
                point.ShowProperties2();
                // Add it to the list
                this.m_listView.Items.Add(point);
            }
            this.m_listView.EndUpdate();
        }

		#endregion

        /// <summary>
        /// Returns false when the user answers No or any delete throws. Points deleted before the
        /// failure stay deleted, later points are not tried, and the list is not refreshed.
        /// UnauthorizedAccessException is caught before the general Exception so that a permission
        /// error gets its own message.
        /// </summary>
        private bool DeleteTimes()
        {
            // Confirm
            DialogResult result = AlertDialog.Show(this, StringTable.GetString("UIM_MSG_CONFIRM_DELETE_DELETED"), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.No)
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;

            // Remove the items one by one...
            try
            {
                // Walks every item in the list view in its sorted order, not only the selected
                // ones.
                foreach (RestorePointHistoryItem point in m_listView.Items)
                {
                    point.Delete();
                }

                // The cursor is reset before the message box and again in each catch, so it never
                // stays as a wait cursor.
                this.Cursor = Cursors.Default;
                AlertDialog.Show(this, StringTable.GetString("UIM_MSG_SELECTED_TIMES_DELETED"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.UnauthorizedAccessException ulae)
            {
                Result result1 = new Result( "ERR_MSG_NO_PERMISSIONS");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result1, ulae.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }
            catch (Exception ex)
            {
                Result result1 = new Result("ERR_REMOVING_TIMES");
                VProUtils.ShowErrorMessage(this.Handle, this.Text, result1, ex.Message, VProUtils.MessageFlags.Error);
                this.Cursor = Cursors.Default;
                return false;
            }

            return true;
        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a call with disposing true releases the designer components; the base class
            // then cleans up the form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#endregion

		#region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgRemoveDeletedPoints));
            this.m_Location = new System.Windows.Forms.ColumnHeader();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_Contents = new System.Windows.Forms.ColumnHeader();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_Range = new System.Windows.Forms.ColumnHeader();
            this.m_Type = new System.Windows.Forms.ColumnHeader();
            this.m_DeleteButton = new UI.Controls.SymButton();
            this.m_MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_DeleteButton);
            this.BaseButtonBar.Controls.Add(this.m_MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 251);
            this.BaseButtonBar.Size = new System.Drawing.Size(769, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_listView);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(769, 251);
            // 
            // m_Location
            // 
            this.m_Location.Text = "*Location";
            this.m_Location.Width = 275;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(7, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(49, 7);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(714, 77);
            this.m_lDescription.TabIndex = 9;
            this.m_lDescription.Text = resources.GetString("m_lDescription.Text");
            // 
            // m_Contents
            // 
            this.m_Contents.Text = "*Drives";
            this.m_Contents.Width = 130;
            // 
            // m_listView
            // 
            this.m_listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_Range,
            this.m_Contents,
            this.m_Type,
            this.m_Location});
            this.m_listView.FullRowSelect = true;
            this.m_listView.GridLines = true;
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listView.HideSelection = false;
            this.m_listView.Location = new System.Drawing.Point(7, 91);
            this.m_listView.Name = "m_listView";
            this.m_listView.Size = new System.Drawing.Size(754, 149);
            this.m_listView.TabIndex = 10;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.m_listView_ColumnClick);
            // 
            // m_Range
            // 
            this.m_Range.Text = "*Date";
            this.m_Range.Width = 170;
            // 
            // m_Type
            // 
            this.m_Type.Text = "*Type";
            this.m_Type.Width = 150;
            // 
            // m_DeleteButton
            // 
            this.m_DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_DeleteButton, true);
            this.m_DeleteButton.AutoSize = true;
            this.m_DeleteButton.Location = new System.Drawing.Point(606, 10);
            this.m_DeleteButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_DeleteButton.Name = "m_DeleteButton";
            this.m_DeleteButton.Size = new System.Drawing.Size(75, 24);
            this.m_DeleteButton.TabIndex = 0;
            this.m_DeleteButton.Text = "*Delete";
            this.m_DeleteButton.UseVisualStyleBackColor = false;
            this.m_DeleteButton.Click += new System.EventHandler(this.m_DeleteButton_Click);
            // 
            // m_MyCancelButton
            // 
            this.m_MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_MyCancelButton, true);
            this.m_MyCancelButton.AutoSize = true;
            this.m_MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_MyCancelButton.Location = new System.Drawing.Point(686, 10);
            this.m_MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_MyCancelButton.Name = "m_MyCancelButton";
            this.m_MyCancelButton.Size = new System.Drawing.Size(75, 24);
            this.m_MyCancelButton.TabIndex = 1;
            this.m_MyCancelButton.Text = "*Cancel";
            this.m_MyCancelButton.UseVisualStyleBackColor = false;
            this.m_MyCancelButton.Click += new System.EventHandler(this.m_MyCancelButton_Click);
            // 
            // DlgRemoveDeletedPoints
            // 
            this.AcceptButton = this.m_DeleteButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_MyCancelButton;
            this.ClientSize = new System.Drawing.Size(769, 291);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(777, 250);
            this.Name = "DlgRemoveDeletedPoints";
            this.Text = "*Synchronize History";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
