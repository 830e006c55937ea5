using System;
using System.Windows.Forms;
using System.Text;
using VProObj;
using VPro.Resources;
using VPro.GaldaLia;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Represents a Convert Now item to be used in the ConvertNowForm 
	/// </summary>
    public class ConvertNowItem : ConvertOtherJobItem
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
		/// Constructor for ConvertNowItem.
		/// </summary>
        public ConvertNowItem(VProConnection conn, Volume vol, IP2vSystemInfo job, int iProtectionType)
            : base(conn, vol, job, iProtectionType)
        {
		}	

		/// <summary>
		/// Shows protection settings for Convert Now item
		/// </summary>
        public void ShowProperties()
        {
            // Any failure while filling the columns is reported in a message box instead of being
            // thrown to the caller.
            try
            {                
                this.SubItems.Clear();
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NAME, new ListViewItem.ListViewSubItem(this, this.Name));
				this.SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES, new ListViewItem.ListViewSubItem(this, this.Contents));
				
                // With no destination an empty subitem is still inserted. This keeps the last run
                // and next run columns at indices 3 and 4.
                if( m_P2vJob.DestinationLocation != null )
				{
					this.SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION, new ListViewItem.ListViewSubItem(this, this.DisplayLocation));
                }
				else
				{
					this.SubItems.Insert(BACKUP_NOW_COLUMN_LOCATION, new ListViewItem.ListViewSubItem(this, string.Empty));
				}

				// This layout has no offsite column, so it stops at index 4.
				this.SubItems.Insert(BACKUP_NOW_COLUMN_LAST_RUN, new ListViewItem.ListViewSubItem(this, this.LastRun));
                this.SubItems.Insert(BACKUP_NOW_COLUMN_NEXT_RUN, new ListViewItem.ListViewSubItem(this, this.NextRun));
                this.ToolTipText = GetItemToolTipText();

                this.ShowIcons();
            }
            catch ( Exception e )
            {				
                VProUtils.ShowErrorMessage( 
                    this.ListView.Handle, 
                    Resources.StringTable.GetString("TITLE_ERROR"),
                    new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"),
                    e.Message, 
                    VProUtils.MessageFlags.Error
                    );
            }
		}

		/// <summary>
		/// Shows Item's missed backup properties
		/// </summary>
		public void ShowMissedBackupProperties()
		{
			try
			{
				// As in ShowProperties, subitems go in ascending index order because each Insert
				// needs the lower indices present.
				this.SubItems.Clear();
				this.SubItems.Insert(BACKUP_NOW_COLUMN_NAME,new ListViewItem.ListViewSubItem(this,this.Name));
				this.SubItems.Insert(BACKUP_NOW_COLUMN_VOLUMES,new ListViewItem.ListViewSubItem(this,this.Contents));
				// Index 2 holds the last backup in this layout, not the location.
				this.SubItems.Insert(BACKUP_NOW_COLUMN_LASTBACKUP,new ListViewItem.ListViewSubItem(this,this.LastBackup));
				this.SubItems.Insert(BACKUP_NOW_COLUMN_NEXTSCHEDULEDBACKUP,new ListViewItem.ListViewSubItem(this,this.NextRun));
				this.ToolTipText = GetItemToolTipText();
				
				this.ShowIcons();
			}
			catch ( Exception e )
			{
                VProUtils.ShowErrorMessage(
                    this.ListView.Handle,
                    Resources.StringTable.GetString("TITLE_ERROR"),
                    new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"),
                    e.Message,
                    VProUtils.MessageFlags.Error
                    );
			}
		}
		/// <summary>
		/// Gets full tooltiptext for convert items
		/// </summary>
		/// <returns>Tool Tip text</returns>
		private string GetItemToolTipText()
		{
			// With no destination the tooltip is only the name line. The location line and its
			// newline are added only when a destination exists.
			StringBuilder tooltip = new StringBuilder();

			tooltip.Append(Resources.StringTable.Format(  "UIM_MSG_CONVERT_NAME", this.Name));
			if( m_P2vJob.DestinationLocation != null )
			{
				tooltip.Append("\r\n"); // newline required in tooltip
				tooltip.Append(Resources.StringTable.Format(  "UIM_MSG_CONVERT_LOCATION", this.Location));
			}

			return tooltip.ToString();
		}

        /// <summary>
        /// Picks the enabled or disabled convert icon. The job is cast to IP2vSystemInfo2, and any
        /// failure, including a failed cast, is shown as an error instead of being thrown.
        /// </summary>
        private void ShowIcons()
        {
            try
            {
				if( ((IP2vSystemInfo2)m_P2vJob).Enabled )
					this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.CONVERT_ICON);
                else
					this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.CONVERT_ICON_DISABLED); 
            }
            catch (Exception e)
            {
                VProUtils.ShowErrorMessage(
                    this.ListView.Handle,
                    Resources.StringTable.GetString("TITLE_ERROR"),
                    new Result("ERR_CANNOT_RETRIEVE_PROTECTION_SETTINGS"),
                    e.Message,
                    VProUtils.MessageFlags.Error
                    );
            }
        }
	}
}
