/*
 * Shows the base image and incremental images of one image set in a list and asks the user to
 * confirm deleting them, with Yes and No buttons that set the dialog result and close the form.
 * The set is passed to the constructor and kept in a field. The form's Load event calls
 * UpdateView, which fills the list. UpdateView then calls the selection handler directly, and that
 * handler clears any selection or focus, so the list stays display-only. LocalizeText replaces the
 * designer's placeholder texts with localized strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;
using VPro.GaldaLia.Resources;
using VProObj;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Asks the user to confirm deleting a recovery point set.
    /// </summary>
    public class DlgConfirmDeleteSet : BaseDialog
    {
        #region Data Members

        /// <summary>
        /// The set whose images are listed; when it is null, UpdateView leaves the list empty.
        /// </summary>
        private ImageSet m_iSet;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView m_li_Select;
        private System.Windows.Forms.ColumnHeader m_colSelDate;
        private System.Windows.Forms.ColumnHeader m_colSelType;
        private System.Windows.Forms.Label m_lAreYouSure;
        private System.Windows.Forms.Label m_lDeletingDesc;
        private System.Windows.Forms.PictureBox pictureBox1;
        private SymButton m_YesButton;
        private SymButton m_NoButton;

        #endregion

        #region Constructor..Destructor..

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="iSet">The set to delete</param>
        public DlgConfirmDeleteSet(ImageSet iSet)
        {
            InitializeComponent();
            m_iSet = iSet;

        }

        /// <summary>
        /// Initialize all text
        /// </summary>
        public override void LocalizeText()
        {
            // If any lookup throws, the exception is swallowed, and that control and every one
            // after it keep their designer text.
            try
            {
                Text = StringTable.GetString("UIM_TITLE_DELETE_SET_CONFIRM");
                m_lDeletingDesc.Text = StringTable.GetString("UIM_MSG_DELETING_POINTS_DESC");
                m_lAreYouSure.Text = StringTable.GetString("UIM_QUES_ARE_YOU_SURE_DEL_POINTS");
                m_colSelDate.Text = StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text = StringTable.GetString("COL_TYPE");
                m_YesButton.Text = StringTable.GetString("UIM_BUTTON_YES");
                m_NoButton.Text = StringTable.GetString("UIM_BUTTON_NO");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fill the list with the images of the set
        /// </summary>
        private void UpdateView()
        {
            try
            {
                // Paired with EndUpdate in the finally block, so redrawing resumes even when
                // building an item throws.
                m_li_Select.BeginUpdate();
                ImageFile imgFile;
                IncrementalItem imgItem;
                // Cleared first so that a repeated call does not add the same images twice.
                m_li_Select.Items.Clear();
                if (null != m_iSet)
                {
                    // add the base image
                    if (null != m_iSet.BaseImage)
                    {
                        // The base image is added before the incrementals, so it is always the
                        // first row when present.
                        imgItem = new IncrementalItem(m_iSet.BaseImage);
                        m_li_Select.Items.Add(imgItem);
                        imgItem.ShowProperties();
                    }

                    foreach (object incr in m_iSet.alIncrementals)
                    {
                        // Each element of alIncrementals must be a VProObj.Image; any other type
                        // throws here, and the rows added before it stay in the list.
                        imgItem = new IncrementalItem((VProObj.Image)incr);
                        m_li_Select.Items.Add(imgItem);
                        imgItem.ShowProperties();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown with this dialog's handle and title, and whatever rows were
                // already added remain visible.
                Result result = new Result("ERR_INIT_IMAGE_ITEMS");
                VProUtils.ShowErrorMessage(Handle, Text, result, ex.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                m_li_Select.EndUpdate();
            }

            // Called directly with nulls after filling, to drop any selection or focus left by the
            // fill.
            m_li_Select_SelectedIndexChanged(null, null);

        }

        private void m_YesButton_Click(object sender, System.EventArgs e)
        {
            // Yes is the only result set by this dialog's own code that means the user agreed to
            // delete.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void m_NoButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        /// <summary>
        /// Undoes every selection and the focus mark, so the user cannot highlight rows in a list
        /// that is only for display.
        /// </summary>
        private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (0 < m_li_Select.SelectedItems.Count)
            {
                foreach (IncrementalItem imgItem in m_li_Select.SelectedItems)
                {
                    imgItem.Selected = false;
                }
            }

            ListViewItem imgItemFocused = m_li_Select.FocusedItem;
            if (null != imgItemFocused)
            {
                imgItemFocused.Focused = false;
            }
        }

        private void DlgConfirmDeleteSet_Load(object sender, System.EventArgs e)
        {
            // The list is filled on Load rather than in the constructor.
            UpdateView();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Enter maps to Yes through AcceptButton, and Escape maps to No through CancelButton. The
        /// "*" texts are placeholders until LocalizeText runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_colSelDate = new System.Windows.Forms.ColumnHeader();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colSelType = new System.Windows.Forms.ColumnHeader();
            this.m_lAreYouSure = new System.Windows.Forms.Label();
            this.m_lDeletingDesc = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_YesButton = new UI.Controls.SymButton();
            this.m_NoButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_YesButton);
            this.BaseButtonBar.Controls.Add(this.m_NoButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
            this.BaseButtonBar.Size = new System.Drawing.Size(402, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Controls.Add(this.m_lAreYouSure);
            this.ContentArea.Controls.Add(this.m_lDeletingDesc);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Size = new System.Drawing.Size(402, 283);
            // 
            // m_colSelDate
            // 
            this.m_colSelDate.Text = "*Date";
            this.m_colSelDate.Width = 190;
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right;
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colSelDate,
            this.m_colSelType});
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.Location = new System.Drawing.Point(14, 56);
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.Size = new System.Drawing.Size(371, 175);
            this.m_li_Select.TabIndex = 2;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            // 
            // m_colSelType
            // 
            this.m_colSelType.Text = "*Type";
            this.m_colSelType.Width = 150;
            // 
            // m_lAreYouSure
            // 
            this.m_lAreYouSure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lAreYouSure.BackColor = System.Drawing.Color.Transparent;
            this.m_lAreYouSure.Location = new System.Drawing.Point(49, 241);
            this.m_lAreYouSure.Name = "m_lAreYouSure";
            this.m_lAreYouSure.Size = new System.Drawing.Size(336, 32);
            this.m_lAreYouSure.TabIndex = 3;
            this.m_lAreYouSure.Text = "*Are you sure you want to remove the following recovery points?";
            this.m_lAreYouSure.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lDeletingDesc
            // 
            this.m_lDeletingDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDeletingDesc.BackColor = System.Drawing.Color.Transparent;
            this.m_lDeletingDesc.Location = new System.Drawing.Point(14, 7);
            this.m_lDeletingDesc.Name = "m_lDeletingDesc";
            this.m_lDeletingDesc.Size = new System.Drawing.Size(371, 48);
            this.m_lDeletingDesc.TabIndex = 1;
            this.m_lDeletingDesc.Text = "*Once you have deleted a recovery point, access to the files or system recovery f" +
                "rom that point in time is no longer available.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
            this.pictureBox1.Location = new System.Drawing.Point(14, 241);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 19;
            this.pictureBox1.TabStop = false;
            // 
            // m_YesButton
            // 
            this.m_YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_YesButton, true);
            this.m_YesButton.Location = new System.Drawing.Point(242, 10);
            this.m_YesButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_YesButton.Name = "m_YesButton";
            this.m_YesButton.Size = new System.Drawing.Size(75, 23);
            this.m_YesButton.TabIndex = 0;
            this.m_YesButton.Text = "*Yes";
            this.m_YesButton.UseVisualStyleBackColor = false;
            this.m_YesButton.Click += new System.EventHandler(this.m_YesButton_Click);
            // 
            // m_NoButton
            // 
            this.m_NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.m_NoButton, true);
            this.m_NoButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_NoButton.Location = new System.Drawing.Point(323, 10);
            this.m_NoButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_NoButton.Name = "m_NoButton";
            this.m_NoButton.Size = new System.Drawing.Size(75, 23);
            this.m_NoButton.TabIndex = 1;
            this.m_NoButton.Text = "*No";
            this.m_NoButton.UseVisualStyleBackColor = false;
            this.m_NoButton.Click += new System.EventHandler(this.m_NoButton_Click);
            // 
            // DlgConfirmDeleteSet
            // 
            this.AcceptButton = this.m_YesButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_NoButton;
            this.ClientSize = new System.Drawing.Size(402, 323);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 344);
            this.Name = "DlgConfirmDeleteSet";
            this.Text = "*Delete Recovery Point Set";
            this.Load += new System.EventHandler(this.DlgConfirmDeleteSet_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
