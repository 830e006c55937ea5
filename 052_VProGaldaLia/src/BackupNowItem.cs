using System;
using System.Text;
using System.Windows.Forms;
using UIImages = VPro.GaldaLia.ImageService;
using UIImage16 = VPro.GaldaLia.ImageService.Image16;
using VProObj;
using VPro.Resources;


namespace VPro.GaldaLia
{
    /// <summary>
    /// Represents a Backup Now item to be used in the BackupNowForm 
    /// </summary>
    public class BackupNowItem : OtherJobItem
    {
        /// <summary>
        /// Constant used by GetSubItemAt to identify the name column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_NAME = 0;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the volumes column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_VOLUMES = 1;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the location column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_LOCATION = 2;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the last run column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_LAST_RUN = 3;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the next run column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_NEXT_RUN = 4;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the offsite location column of a Backup Now item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_OFFSITE = 5;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the last backup column of a Missed backup item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_LASTBACKUP = 2;

        /// <summary>
        /// Constant used by GetSubItemAt to identify the next scheduled backup column of a Missed backup item.
        /// </summary>
        public const int BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP = 3;

        /// <summary>
        /// Leaves the job state to the base class defaults.
        /// </summary>
        public BackupNowItem()
        {

        }

        public BackupNowItem(VProConnection conn, Volume vol, VProObj.ImageJob job, int iProtectionType)
            : base(conn, vol, job, iProtectionType)
        {
        }

        /// <summary>
        /// Fills the six columns of the normal Backup Now layout and then the tooltip and icon.
        /// </summary>
        public void ShowProperties()
        {
            try
            {                
                // Subitems are cleared and then inserted in ascending index order. Each Insert
                // needs every lower index to exist already, so the order of these lines matters.
                this.SubItems.Clear();
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NAME, new ListViewItem.ListViewSubItem(this, this.Name));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES, new ListViewItem.ListViewSubItem(this, this.Contents));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION, new ListViewItem.ListViewSubItem(this, this.DisplayLocation));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_LAST_RUN, new ListViewItem.ListViewSubItem(this, this.LastRun));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NEXT_RUN, new ListViewItem.ListViewSubItem(this, this.NextRun));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_OFFSITE, new ListViewItem.ListViewSubItem(this, this.OffsiteStatus));
                this.ToolTipText = GetItemToolTipText();

                this.ShowIcons();
            }
            catch (Exception e) 
            {
                Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                // The error box is owned by the list view's handle, so the item must already be in
                // a ListView when this runs.
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// The missed backup layout reuses indices 2 and 3 for the last backup and next scheduled
        /// backup. It has no location or offsite column.
        /// </summary>
        public void ShowMissedBackupProperties()
        {
            try
            {
                this.SubItems.Clear();
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NAME, new ListViewItem.ListViewSubItem(this, this.Name));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES, new ListViewItem.ListViewSubItem(this, this.Contents));
                // This index equals BACKUP_NOW_COLUMN_LOCATION; in this layout it holds the last
                // backup.
                this.SubItems.Insert(BACKUP_NOW_COLUMN_LASTBACKUP, new ListViewItem.ListViewSubItem(this, this.LastBackup));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP, new ListViewItem.ListViewSubItem(this, this.NextRun));
                this.ToolTipText = GetItemToolTipText();

                this.ShowIcons();
            }
            catch (Exception e)
            {
                Result result = new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS");
                VProUtils.ShowErrorMessage(this.ListView.Handle, Resources.StringTable.GetString("TITLE_ERROR"), result, e.Message, VProUtils.MessageFlags.Error);
            }
        }

        /// <summary>
        /// Builds four lines: name, type, location and offsite copy status. There is no newline
        /// after the last line.
        /// </summary>
        private string GetItemToolTipText()
        {
            StringBuilder tooltip = new StringBuilder();

            tooltip.Append(Resources.StringTable.Format(  "UIM_MSG_BACKUP_NAME", this.Name));
            tooltip.Append("\r\n"); // newline required in tooltip
            tooltip.Append(Resources.StringTable.Format(  "UIM_MSG_BACKUP_TYPE", this.Type));
            tooltip.Append("\r\n"); // newline required in tooltip
            tooltip.Append(Resources.StringTable.Format(  "UIM_MSG_BACKUP_LOCATION", this.Location));
            tooltip.Append("\r\n"); // newline required in tooltip
            tooltip.Append(Resources.StringTable.Format(  "MSG_OFFSITE_COPY_STATUS", this.OffsiteStatus));


            return tooltip.ToString();
        }
    }
}
