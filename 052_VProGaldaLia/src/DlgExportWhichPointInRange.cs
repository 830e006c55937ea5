/*
 * Lists the base image and the incremental images of an image set, so the user can pick one point
 * in time to copy. The constructor stores the set, fills the range label and the list, then
 * selects the first row and syncs the OK button. OK records the selected row, sets DialogResult to
 * OK and closes, and SelectedTime then reads that row's timestamp. Double-clicking a row takes the
 * same path as OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for DlgExportWhichPointInRange.
    /// </summary>
    public partial class DlgExportWhichPointInRange : UI.Forms.BaseDialog
    {
        /// <summary>
        /// May be null, which leaves the list empty and OK disabled.
        /// </summary>
        private ImageSet m_iSet;
        /// <summary>
        /// Set only by a successful OK and null until then, so SelectedTime is valid only after the
        /// dialog returns OK.
        /// </summary>
        private IncrementalItem m_incItem;


        public DlgExportWhichPointInRange(ImageSet iSet, String sRange)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_iSet = iSet;


            // The range text from the caller is formatted into the label's message.
            m_lRange.Text = StringTable.Format("UIM_MSG_RANGE", sRange);

            AddItemsToLists();

        }

        /// <summary>
        /// Lookup failures are ignored, so a missing string leaves the designer's placeholder text.
        /// </summary>
        public override void LocalizeText()
        {
            try
            {
                this.Text = StringTable.GetString("UIM_TITLE_POINT_TO_EXPORT");
                m_lDescription.Text = StringTable.GetString("UIM_MSG_EXPORT_WHICH_POINT");
                m_colSelDate.Text = StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text = StringTable.GetString("COL_TYPE");

                OKButton.Text = StringTable.GetString("BUTTON_OK");
                MyCancelButton.Text = StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception) { }
        }


        public DateTime SelectedTime
        {
            // Converts the selected image's timestamp to local time.
            get { return m_incItem.Image.Timestamp.ToLocalTime(); }
        }


        private void AddItemsToLists()
        {
            try
            {
                m_li_Select.BeginUpdate();
                m_li_Select.Items.Clear();
              

                // The base image is added before the incrementals, so row 0 is the base image when
                // the set has one.
                if (m_iSet != null)
                {
                    if (m_iSet.BaseImage != null)
                    {
                        IncrementalItem incItem = new IncrementalItem(m_iSet.BaseImage);
                        m_li_Select.Items.Add(incItem);
                        incItem.ShowProperties();
                    }

                    foreach (VProObj.Image img in m_iSet.alIncrementals)
                    {
                        IncrementalItem incItem = new IncrementalItem(img);
                        m_li_Select.Items.Add(incItem);
                        incItem.ShowProperties();
                    }
                }

                // Preselects the first row, so OK is enabled as soon as the dialog opens with any
                // rows.
                if (m_li_Select.Items.Count > 0)
                {
                    IncrementalItem tempItem = m_li_Select.Items[0] as IncrementalItem;
                    tempItem.Selected = true;
                    tempItem.Focused = true;
                }
            }
            catch (Exception e)
            {
                // The error is shown, but any rows already added stay in the list.
                Result r = new Result("ERR_INIT_IMAGE_ITEMS");
                VProUtils.ShowErrorMessage(Handle, Text, r, e.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                // In finally, so the list always leaves update mode and the OK button state is
                // synced, even after a failure.
                m_li_Select.EndUpdate();
                m_li_Select_SelectedIndexChanged(null, null);
            }
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // Needed because a double-click calls this handler directly, whether or not a row is
            // selected.
            if (m_li_Select.SelectedItems.Count == 0)
            {
                UI.Forms.AlertDialog.Show(
                    this,
                    StringTable.GetString("UIM_ERR_MUST_SELECT_POINT"),
                    StringTable.GetString("TITLE_ERROR"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);

                return;
            }

            m_incItem = m_li_Select.SelectedItems[0] as IncrementalItem;

            DialogResult = DialogResult.OK;

            Cursor = Cursors.WaitCursor;
            Close();
        }

        private void MyCancelButton_Click(object sender, EventArgs e)
        {
            // Set explicitly, so the dialog returns Cancel on this path too.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        //###########################################################################
        private void m_li_Select_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK is enabled exactly when a row is selected.
            if (m_li_Select.SelectedItems.Count == 0) OKButton.Enabled = false;
            else OKButton.Enabled = true;
        }

        private void m_li_Select_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the OK path, including its empty-selection check.
            OKButton_Click(sender, e);
        }

    }
}
