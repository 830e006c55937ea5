/*
 * Shows one image as a list view row, with its date and time in the first column and its type in
 * the second. Callers set Enabled and then call ShowProperties, which rebuilds the sub-items and
 * grays the row when it is disabled. Each date string starts from the image timestamp converted to
 * local time.
 */
using System;
using System.Windows.Forms;

using System.Globalization;
using System.Drawing;

namespace VPro.GaldaLia
{
    public class IncrementalItem : ListViewItem
    {
        public const int COLUMN_DATETIME = 0;
        public const int COLUMN_TYPE = 1;

        private VProObj.Image m_Image;
        private bool m_Enabled = true;

        public IncrementalItem(VProObj.Image img)
        {
            m_Image = img;
        }

        public VProObj.Image Image
        {
            get { return m_Image; }
            set { m_Image = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Converted to local time on every read; sDate, sTime and sDateTime all format this value.
        /// </summary>
        public DateTime Date
        {
            get { return m_Image.Timestamp.ToLocalTime(); }
        }

        /// <summary>
        /// "d" and "t" are the short date and short time patterns of the format info that VProUtils
        /// supplies.
        /// </summary>
        public string sDate
        {
            get
            {
                DateTimeFormatInfo fmt = VProUtils.GetFixedDateTimeFormatInfo();
                return Date.ToString("d", fmt);
            }
        }

        public string sTime
        {
            get { 
                DateTimeFormatInfo fmt = VProUtils.GetFixedDateTimeFormatInfo();
                return Date.ToString("t", fmt); 
            }
        }

        public string sDateTime
        {
            get
            {
                DateTimeString dts = new DateTimeString(Date);
                return dts.DateString;
            }
        }
      
        public string Type
        {
            get
            {
                return VProUtils.GetImageTypeString(m_Image.Type, m_Image.Reason);
            }
        }

        public void ShowProperties()
        {
            try
            {
                // Sub-item 0 holds the item's own text, so inserting at 0 and 1 puts sDateTime in
                // COLUMN_DATETIME and the type in COLUMN_TYPE.
                SubItems.Clear();
                SubItems.Insert(0, new ListViewItem.ListViewSubItem(this, sDateTime));
                SubItems.Insert(1, new ListViewItem.ListViewSubItem(this, Type));
                // Enabled is read only here, so changing it has no visible effect until
                // ShowProperties runs again.
                if (m_Enabled == false)
                {
                    ForeColor = SystemColors.GrayText;
                    foreach (ListViewItem.ListViewSubItem lvsi in SubItems)
                    {
                        lvsi.ForeColor = SystemColors.GrayText;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while building the row is reported in an error message box owned by
                // the list view's window handle.
                Result result = new Result("ERR_IMAGE_PROPERTIES");
                VProUtils.ShowErrorMessage(
                    ListView.Handle,
                    Resources.StringTable.GetString("TITLE_ERROR"),
                    result,
                    e.Message,
                    VProUtils.MessageFlags.Error
                    );
            }
        }
    }
}
