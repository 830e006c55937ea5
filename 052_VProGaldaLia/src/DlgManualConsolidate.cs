/*
 * Lets the user pick an unbroken run of incremental recovery points from an image set for the
 * Delete button, and reports the time span of that run. The constructor fills the list with the
 * base image and then each incremental, setting Enabled to false on the base and on the newest
 * incremental. The SelectedIndexChanged handler keeps any selection a single contiguous range that
 * never includes the first or last row. On OK, the first and last selected rows are stored in
 * m_incStartItem and m_incLastItem. DateStart and DateEnd derive local timestamps from those
 * fields and from the list's selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NATUI = VProObj;
using VProObj;
using System.Drawing;
using UI.Controls;
using UI.Forms;
using UI;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Dialog for selecting a range of recovery points to delete.
	/// </summary>
    public class DlgManualConsolidate : BaseDialog
    {
        #region Variables
        /// <summary>
        /// The current image set
        /// </summary>
        private ImageSet m_iSet;
        /// <summary>
        /// The point user selected start from
        /// </summary>
        private IncrementalItem m_incStartItem = null;
        /// <summary>
        /// Newest incremental, added with Enabled false. OKButton_Click replaces it with the last
        /// selected row, and DateEnd falls back to it when the selection ends on the final row.
        /// </summary>
        private IncrementalItem m_incLastItem = null;
        /// <summary>
        /// Re-entrancy guard: the selection handler sets Selected on rows, which raises
        /// SelectedIndexChanged again, so nested calls return at once while this is true.
        /// </summary>
        private bool s_InSelectedIndexChanged = false;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DlgManualConsolidate"/> class.
        /// </summary>
        /// <param name="iSet">The i set.</param>
        public DlgManualConsolidate(ImageSet iSet)
        {
            // AddItemsToLists fills m_li_Select, so the controls must be created first.
            InitializeComponent();
            m_iSet = iSet;
            AddItemsToLists();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Localizes the text.
        /// </summary>
        public override void LocalizeText()
        {
            // A failed lookup stops the rest of the block and is swallowed, so that caption and
            // those after it keep their asterisk-prefixed designer text.
            try
            {
                Text = UI.Resources.StringTable.GetString("UIM_TITLE_MANUAL_CONSOLIDATION");
                m_lDescription.Text = UI.Resources.StringTable.GetString("UIM_MSG_MANUAL_CONSOLIDATION_HOWTO");
                m_colSelDate.Text = UI.Resources.StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text = UI.Resources.StringTable.GetString("COL_TYPE");
                OKButton.Text = UI.Resources.StringTable.GetString("UIM_BUTTON_DELETE");
                MyCancelButton.Text = UI.Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Adds the items to select list.
        /// </summary>
        private void AddItemsToLists()
        {
            try
            {
                // BeginUpdate suppresses repainting while rows are added; the finally block calls
                // EndUpdate even after an error.
                m_li_Select.BeginUpdate();
                m_li_Select.Items.Clear();

                if (m_iSet != null)
                {
                    // The base image goes in row 0. The selection handler never lets row 0 stay
                    // selected, so it only anchors the list.
                    if (m_iSet.BaseImage != null)
                    {
                        IncrementalItem item = new IncrementalItem(m_iSet.BaseImage);
                        item.Enabled = false;
                        m_li_Select.Items.Add(item);
                        item.ShowProperties();
                    }

                    for (int i = 0; i < m_iSet.alIncrementals.Count; i++)
                    {
                        IncrementalItem item = new IncrementalItem(m_iSet.alIncrementals[i] as VProObj.Image);
                        // The oldest incremental becomes the default start, so DateStart has a
                        // value before OK is pressed. With no incrementals, m_incStartItem stays
                        // null.
                        if (i == 0)
                        {
                            m_incStartItem = item;
                        }
                        // With a single incremental, i == 0 and i == Count-1 both match, so the
                        // same row is both start and last item.
                        if (i == m_iSet.alIncrementals.Count-1)
                        {
                            item.Enabled = false;
                            m_incLastItem = item;
                        }
                        m_li_Select.Items.Add(item);
                        item.ShowProperties();
                    }
                }
            }
            catch (Exception e)
            {
                // Rows added before the failure stay in the list; the error is shown against this
                // dialog's title.
                Result rstl = new Result("ERR_INIT_IMAGE_ITEMS");
                VProUtils.ShowErrorMessage(this.Handle, Text, rstl, e.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                m_li_Select.EndUpdate();
                // Runs the selection handler once by hand, so the OK button starts disabled while
                // nothing is selected.
                m_li_Select_SelectedIndexChanged(null,null);
            }
        }

        /// <summary>
        /// Gets the date start.
        /// </summary>
        /// <value>The date start.</value>
        public DateTime DateStart
        {
            get
            {
                // Returns the start item's time: the oldest incremental until OK is pressed, then
                // the first selected row. m_incStartItem must be non-null, which needs at least
                // one incremental or a completed OK.
                return (m_incStartItem.Image as IImage).Timestamp.ToLocalTime();
            }
        }

        /// <summary>
        /// Gets the date end.
        /// </summary>
        /// <value>The date end.</value>
        public DateTime DateEnd
        {
            get
            {
                // The end is the row just after the last selected one. Example: with row 0 the
                // base, rows 1-4 incrementals and rows 1-2 selected, j = 2 and the timestamp of
                // row 3 is returned. With nothing selected, the start item's time is returned.
                IncrementalItem end = m_incStartItem;
                if (m_li_Select.SelectedItems.Count > 0)
                {
                    int j = (m_li_Select.SelectedItems[m_li_Select.SelectedItems.Count-1] as IncrementalItem).Index;
                    // When the selection ends at the final row there is no next row, so
                    // m_incLastItem is used instead.
                    if (j == m_li_Select.Items.Count - 1)
                        end = m_incLastItem;
                    else
                    {
                        end = m_li_Select.Items[j + 1] as IncrementalItem;
                    }
                }
                return (end.Image as IImage).Timestamp.ToLocalTime();
            }
        }
        /// <summary>
        /// called upon clicking the okay button
        /// </summary>
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            //check if they missed selecting a point
            if (m_li_Select.SelectedItems.Count == 0)
            {
                // With nothing selected, this warns and returns without closing, so the dialog
                // stays open.
                AlertDialog.Show(this,
                    UI.Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_POINT"),
                    UI.Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (m_li_Select.SelectedItems.Count > 0)
            {
                // SelectedItems is in list order, so entry 0 is the lowest row and the last entry
                // is the highest. The selection handler has already made the range contiguous.
                m_incStartItem = m_li_Select.SelectedItems[0] as IncrementalItem;
                if (m_li_Select.SelectedItems.Count > 1)
                {
                    m_incLastItem = m_li_Select.SelectedItems[m_li_Select.SelectedItems.Count-1] as IncrementalItem;
                }
                else
                    m_incLastItem = m_incStartItem;
            }
            // Setting DialogResult before Close makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Handles the Click event of the cancel button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MyCancelButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the m_li_Select control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (s_InSelectedIndexChanged) return;

            try
            {
                s_InSelectedIndexChanged = true;

                // Row 0 and the final row are cleared before the range is measured, so they can
                // never widen it. With no rows, Items[0] throws and the empty catch ends the
                // handler, leaving the OK button as it was.
                if (m_li_Select.Items[0].Selected)
                    m_li_Select.Items[0].Selected = false;
                if (m_li_Select.Items[m_li_Select.Items.Count-1].Selected)
                    m_li_Select.Items[m_li_Select.Items.Count-1].Selected = false;

                bool s;
                int min = -1;
                int max = -1;
                // SelectedIndices is ascending, so min and max are the outer ends of whatever rows
                // the user picked.
                if (m_li_Select.SelectedIndices.Count > 0)
                {
                    min = m_li_Select.SelectedIndices[0];
                    max = m_li_Select.SelectedIndices[m_li_Select.SelectedIndices.Count-1];
                }
                for (int i = 0; i < m_li_Select.Items.Count; i++)
                {
                    // Selects every row from min to max and clears all others, filling gaps.
                    // Example: rows 2 and 5 selected gives 2, 3, 4 and 5. With nothing selected,
                    // min = max = -1, so i >= -1 holds but i > -1 also holds, and every row is
                    // cleared.
                    s = (i >= min && !(i>max));
                    // Only rows whose state differs are changed, which avoids raising change
                    // events for rows already correct.
                    if (m_li_Select.Items[i].Selected != s)
                        m_li_Select.Items[i].Selected = s;
                }

                // OK, labelled Delete, is enabled only while at least one row remains selected
                // after the clean-up above.
                if (m_li_Select.SelectedItems.Count == 0)
                    OKButton.Enabled = false;
                else
                    OKButton.Enabled = true;
            }
            catch (Exception) { }
            finally
            {
                // Reset in finally, so an exception cannot leave every later selection change
                // ignored.
                s_InSelectedIndexChanged = false;
            }

        }

        /// <summary>
        /// Skin the select list
        /// </summary>
        private void m_li_Select_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
        {
        }

        private void m_li_Select_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // With OwnerDraw on, headers appear only if drawn here, so the default background and
            // text are used.
            e.DrawBackground();
            e.DrawText();
        }

        private void m_li_Select_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            IncrementalItem item = (IncrementalItem)e.Item;
            // Only rows whose Enabled is true draw highlighted when selected. Disabled rows use
            // the plain background and keep whatever ForeColor they already have.
            if (item.Enabled && e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                e.SubItem.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                e.DrawBackground();
                if (item.Enabled)
                    e.SubItem.ForeColor = SystemColors.WindowText;
            }

            e.DrawText();
        }

        private void DlgManualConsolidate_Load(object sender, EventArgs e)
        {
            // With at least three rows, this pre-selects row 1, the oldest incremental when a base
            // image is present, which raises the selection handler and enables OK. With only two
            // rows, row 1 is the final row and could not stay selected.
            if (m_li_Select.Items.Count > 2)
            {
                IncrementalItem item = m_li_Select.Items[1] as IncrementalItem;
                item.Selected = true;
                item.Focused = true;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label m_lDescription;
        /// <summary>
        /// Owner-drawn details list holding the base image and the incrementals, in the order
        /// AddItemsToLists adds them.
        /// </summary>
        private System.Windows.Forms.ListView m_li_Select;
        private System.Windows.Forms.ColumnHeader m_colSelDate;
        private System.Windows.Forms.ColumnHeader m_colSelType;
        private SymButton OKButton;
        private SymButton MyCancelButton;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lDescription = new System.Windows.Forms.Label();
            this.m_colSelType = new System.Windows.Forms.ColumnHeader();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colSelDate = new System.Windows.Forms.ColumnHeader();
            this.OKButton = new SymButton();
            this.MyCancelButton = new SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.OKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 232);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Size = new System.Drawing.Size(392, 232);
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(7, 7);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(376, 56);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*Select points to delete.";
            // 
            // m_colSelType
            // 
            this.m_colSelType.Text = "*Type";
            this.m_colSelType.Width = 150;
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colSelDate,
            this.m_colSelType});
            this.m_li_Select.FullRowSelect = true;
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.HideSelection = false;
            this.m_li_Select.Location = new System.Drawing.Point(7, 68);
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.OwnerDraw = true;
            this.m_li_Select.Size = new System.Drawing.Size(376, 150);
            this.m_li_Select.TabIndex = 2;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.m_li_Select_DrawColumnHeader);
            this.m_li_Select.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.m_li_Select_DrawItem);
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            this.m_li_Select.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.m_li_Select_DrawSubItem);
            // 
            // m_colSelDate
            // 
            this.m_colSelDate.Text = "*Date";
            this.m_colSelDate.Width = 190;
            // 
            // OKButton
            // 
            this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.OKButton, true);
            this.OKButton.Location = new System.Drawing.Point(229, 10);
            this.OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "*OK";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point(310, 10);
            this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
            this.MyCancelButton.TabIndex = 1;
            this.MyCancelButton.Text = "*Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = false;
            this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
            // 
            // DlgManualConsolidate
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(392, 272);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 306);
            this.Name = "DlgManualConsolidate";
            this.Text = "*Optimize Manual";
            this.Load += new System.EventHandler(this.DlgManualConsolidate_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
