/*
 * Wraps a DriverItem as one driver row in a ListView. The constructor keeps the item, uses its
 * description as both Name and Text, and then calls ShowProperties. ShowProperties appends five
 * columns: class, installed version, version to install, bitness and an installed flag. If the
 * DriverItem is null, the row gets no text and no extra columns, and Driver returns null.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Security;
using UI.Controls;

using VProObj;
using Microsoft.Win32;
using UI.Forms;

namespace VPro.GaldaLia
{
    class DriverListItem : ListViewItem
    {
        private DriverItem driverItem;

        public DriverItem Driver
        {
            get
            {
                return driverItem;
            }
        }

        /// <summary>
        /// Constructor for DriverItem
        /// </summary>
        /// <param name="driverItem"></param>
        public DriverListItem(DriverItem driverItem)
        {
            // With a null driverItem nothing is set, so the row stays empty rather than throwing.
            if (driverItem != null)
            {
                this.driverItem = driverItem;
                Name = driverItem.Item.sDescription;
                Text = driverItem.Item.sDescription;
                // Text must be set first because it fills column zero, which the appended subitems
                // follow; a second call would add the columns again.
                ShowProperties();
            }
        }

        // Adds the class, version, bitness and installed columns of the driver.
        private void ShowProperties()
        {
            if (driverItem != null)
            {
                SubItems.Add(new ListViewSubItem(this, driverItem.Item.sClass));

                // A null or empty version shows the localized "none" label instead of a blank
                // cell.
                String installedDriverVersionString = String.IsNullOrEmpty(driverItem.Item.sVersion) ?
                        Resources.StringTable.GetString("LABEL_SELECT_NONE") :
                        driverItem.Item.sVersion;
                SubItems.Add(new ListViewSubItem(this, installedDriverVersionString));

                string driverToInstallVersionString =
                    String.IsNullOrEmpty(driverItem.Item.sDrvVersionForReplace) ?
                        Resources.StringTable.GetString("LABEL_SELECT_NONE") :
                        driverItem.Item.sDrvVersionForReplace;
                SubItems.Add(new ListViewSubItem(this, driverToInstallVersionString));

                String strDriverVersionBit = driverItem.Is64BitDriver ? 
                    Resources.StringTable.Format("LABEL_BIT", "64") :
                    Resources.StringTable.Format("LABEL_BIT", "32");
                SubItems.Add(new ListViewSubItem(this, strDriverVersionBit));

                // Yes only when sDrvVersionForReplace is non-empty; sVersion has no effect on this
                // column.
                string strInstalled = string.IsNullOrEmpty(driverItem.Item.sDrvVersionForReplace) ? 
                    Resources.StringTable.GetString("MSG_NO") : 
                    Resources.StringTable.GetString("MSG_YES");
                SubItems.Add(new ListViewSubItem(this, strInstalled));
            }
        }
    }
}
