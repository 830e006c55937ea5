/*
 * Fills a list with an image set's base image and its incrementals, lets the user pick one or more
 * of them, and on OK stores their timestamps, in local time, in alSelectedTimes. The constructor
 * builds the list through AddItemsToLists. Selection changes keep the OK button enabled only while
 * something is selected. A double-click runs the same path as OK, and callers read alSelectedTimes
 * once the dialog returns DialogResult.OK.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
	public partial class DlgAllPointsInImageSet : BaseDialog
	{
        ImageSet m_iSet = null;
        ArrayList m_alSelectedTimes = new ArrayList();

        // Serves one specific purpose -- display all PointInTimeSnapshots in a given ImageSet.
        public DlgAllPointsInImageSet(ImageSet iSet, string sRange)
		{
			InitializeComponent();

            m_iSet = iSet;

            // sRange is shown only in this label; the list is built from iSet alone.
            m_lRange.Text = Resources.StringTable.Format("UIM_MSG_RANGE", sRange);
			AddItemsToLists();
		}
        /// <summary>
        /// Any failure while loading a string is swallowed, so the designer text stays for that
        /// control and the ones after it.
        /// </summary>
        public override void  LocalizeText()
        {
            try
            {
                Text = Resources.StringTable.GetString("TITLE_EXPLORE_RESTORE_POINT");
                m_lDescription.Text = Resources.StringTable.GetString("UIM_MSG_EXPLORE_WHICH_POINT");
                m_colSelDate.Text = Resources.StringTable.GetString("COL_EVENTS_DATE");
                m_colSelType.Text = Resources.StringTable.GetString("COL_TYPE");
                OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
                MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            }
            catch (Exception)
            {
            }
        }
		public ArrayList alSelectedTimes
		{
			get { return m_alSelectedTimes; }
		}
		private void AddItemsToLists()
		{
			try
			{
				m_li_Select.BeginUpdate();
				m_li_Select.Items.Clear();
				if (m_iSet != null)
				{
                    // A null BaseImage still lets the incrementals be listed. A null set gives an
                    // empty list, which leaves OK disabled.
                    if (m_iSet.BaseImage != null)
                    {
                        // add the base image
                        IncrementalItem iMaster = new IncrementalItem(m_iSet.BaseImage);
                        m_li_Select.Items.Add(iMaster);
                        iMaster.ShowProperties();
                    }
        		    // add the incremental(s)
					foreach (VProObj.Image inc in m_iSet.alIncrementals)
					{
						IncrementalItem iInc = new IncrementalItem(inc);
						m_li_Select.Items.Add(iInc);
						iInc.ShowProperties();
                    }
				}
				// select the first item
				if (m_li_Select.Items.Count > 0)
				{
					// Preselects the base image when there is one, otherwise the first
					// incremental.
					IncrementalItem iSel = m_li_Select.Items[0] as IncrementalItem;
					iSel.Selected = true;
					iSel.Focused = true;
				}
			}
			catch(Exception ex)
			{
				Result res = new Result("ERR_INIT_IMAGE_ITEMS", new object[0]);
				VProUtils.ShowErrorMessage(Handle, Text,
					res, ex.Message, VProUtils.MessageFlags.Error);
			}
			finally 
			{
				m_li_Select.EndUpdate();
                // Runs in finally so that OK's enabled state matches the preselection even when
                // the list is empty or loading failed.
                m_li_Select_SelectedIndexChanged(null,null);
			}
		}

		#region Control Event Handling
		private void OKButton_Click(object sender, System.EventArgs e)
		{
            // Double-click also routes here, so the empty-selection check cannot rely on OK being
            // disabled.
            if (m_li_Select.SelectedItems.Count == 0)
            {
                AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_POINT"), Resources.StringTable.GetString("TITLE_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (IncrementalItem iItem in m_li_Select.SelectedItems)
            {
                // Timestamps are added in SelectedItems order, one per selected item.
                m_alSelectedTimes.Add(iItem.Image.Timestamp.ToLocalTime());
            }
			
			// This assignment marks success, because the designer binds this button's own
			// DialogResult to Cancel.
			DialogResult = DialogResult.OK;
			Cursor = Cursors.WaitCursor;
			Close();
		}
		private void MyCancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
        private void m_li_Select_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_li_Select.SelectedItems.Count == 0)
            {
                OKButton.Enabled = false;
            }
            else
            {
                OKButton.Enabled = true; 
            }
        }

        private void m_li_Select_DoubleClick(object sender, EventArgs e)
        {
            OKButton_Click(sender, e);
        }
		#endregion //Control Event Handling
	}
}
