/*
 * Shows one ImageRangeItem as a WinForms ListView row in one of two column layouts. The
 * constructor fills the six-column layout through ShowProperties, and ShowProperties2 rebuilds the
 * same row in a four-column layout instead. Both clear the row's subitems, insert display strings
 * read live from the wrapped item, then call SetImageIcon. That method picks the row icon from the
 * type and state of the item's Image and from its restore-point count. Exceptions raised while
 * filling the row are reported in an error message box, not thrown to the caller.
 */
using System.Windows.Forms;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Represents a ImageRangeItem in the ListView control
	/// </summary>
	public class LvImageRangeItem : ListViewItem
	{
		/// <summary>
		/// Every column text and the icon are recomputed from this item on each rebuild, so calling
		/// ShowProperties again refreshes the row after the item gains image sets or incrementals.
		/// </summary>
		private ImageRangeItem m_imageRangeItem;

		// Column indices
		public const int COLUMN_RESTORE_POINTS	= 0;
		public const int COLUMN_RANGE			= 1;
		public const int COLUMN_SIZE			= 2;
		public const int COLUMN_CONTENTS		= 3;
		public const int COLUMN_STATUS			= 4;
		public const int COLUMN_LOCATION		= 5;

        /// <summary>
        /// Second layout, used by ShowProperties2; its indices reuse 0 to 3, so a column index
        /// means different data depending on which method last filled the row.
        /// </summary>
        public const int COLUMN_DATE_CREATED     = 0;
        public const int COLUMN_DRIVES           = 1;
        public const int COLUMN_TYPE             = 2;
        public const int COLUMN_FILE_NAME        = 3;

		/// <summary>
		/// With a null item the row ends up with no subitems and keeps its default icon, because
		/// ShowProperties skips both the inserts and SetImageIcon.
		/// </summary>
		public LvImageRangeItem(ImageRangeItem imageRangeItem)
		{
			this.m_imageRangeItem = imageRangeItem;
			ShowProperties();
		}

		public ImageRangeItem ImageRangeItem
		{
			get
			{ 
				return m_imageRangeItem; 
			}
		}

		public void ShowProperties()
		{
			try
			{
				// Clearing first lets each Insert land at an index equal to the current count; the
				// inserts must stay in ascending index order, since an index above Count throws
				// and the catch would leave a partly filled row.
				SubItems.Clear();
				if (m_imageRangeItem != null)
				{
					// The subitem at index 0 is the item's own text in the ListView, so the
					// restore-point string is what appears in the first column.
					SubItems.Insert(COLUMN_RESTORE_POINTS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.RestorePoints));
					SubItems.Insert(COLUMN_RANGE, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Range));
					SubItems.Insert(COLUMN_SIZE, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Size));
					SubItems.Insert(COLUMN_CONTENTS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Contents));
					SubItems.Insert(COLUMN_STATUS, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Status));
					// The location is taken only from the first image set's base image, even when
					// the item holds several sets.
					SubItems.Insert(COLUMN_LOCATION, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.DisplayLocation));
					SetImageIcon();
				}
			}
			catch (System.Exception ex)
			{
				// The ImageRangeItem getters used above already catch and report their own errors,
				// so this handler sees failures that escape them, such as from the inserts or
				// SetImageIcon.
				Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
				VProUtils.ShowErrorMessage(System.IntPtr.Zero,
					StringTable.GetString("TITLE_ERROR"),
					resultVolumeHistory,
					ex.Message,
					VProUtils.MessageFlags.Error);
			}
		}

        public void ShowProperties2()
        {
            try
            {
                SubItems.Clear();
                // Range spans all image sets, while the type and file-name columns below come only
                // from the single Image the item was constructed with.
                SubItems.Insert(COLUMN_DATE_CREATED, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Range));
                SubItems.Insert(COLUMN_DRIVES, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Contents));
                SubItems.Insert(COLUMN_TYPE, new ListViewItem.ListViewSubItem(this, VProUtils.GetImageTypeString(m_imageRangeItem.Image.Type, m_imageRangeItem.Image.Reason)));
                // Shows Filename as stored, unlike ImageRangeItem.FileName, which reduces the base
                // image's path to its file name through FileInfo.
                SubItems.Insert(COLUMN_FILE_NAME, new ListViewItem.ListViewSubItem(this, m_imageRangeItem.Image.Filename));
                SetImageIcon();
            }
            catch (System.Exception ex)
            {
                Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
                VProUtils.ShowErrorMessage(System.IntPtr.Zero,
                    StringTable.GetString("TITLE_ERROR"),
                    resultVolumeHistory,
                    ex.Message,
                    VProUtils.MessageFlags.Error);
            }
        }

		/// <summary>
		/// The image type selects the icon family, and the state selects done for OK, unavailable
		/// for UNAVAILABLE and not-done for any other state; every branch sets ImageIndex, so a
		/// rebuild always replaces the previous icon.
		/// </summary>
		private void SetImageIcon()
		{
			// Only the first image given to the ImageRangeItem decides type and state, even if
			// later image sets differ.
			VProObj.Image img = m_imageRangeItem.Image;

			// Full
			if ( img.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_BASE )
			{
				// iRestorePoints counts one per image set plus one per non-null incremental; for
				// example a base with two incrementals gives 3 and takes the multiple-backup
				// icons, while a lone base gives 1 and the single-backup icons.
				if (m_imageRangeItem.iRestorePoints > 1)
				{
					switch (img.State)
					{
						case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE);
							break;
						case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT);
							break;
					}
				}
				else
				{
					switch(img.State)
					{
						case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
							break;
						case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
							break;
					}
				}
			}
			// Base
			else if ( img.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_UNKNOWN )
			{
				// This type uses the single-backup icons with no restore-point check.
				switch(img.State)
				{
					case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
						break;
					case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
						break;
					default:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
						break;
				}
			}
			// Incremental
			else if ( img.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_INCREMENTAL )
			{
				// Same threshold as for base images: above one restore point the multiple-backup
				// icons are used, otherwise the incremental-specific icons.
				if (m_imageRangeItem.iRestorePoints > 1)
				{
					switch (img.State)
					{
						case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_DONE);
							break;
						case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_MULTIPLE_BACKUP_NOT);
							break;
					}
				}
				else
				{
					switch(img.State)
					{
						case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DONE);
							break;
						case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_UNAVAILABLE);
							break;
						default:
							this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_NOT);
							break;
					}
				}
			}
			// Folder
			else if ( img.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_FOLDER )
			{
				switch (img.State)
				{
					case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DONE);
						break;
					case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_UNAVAILABLE);
						break;
					default:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_NOT);
						break;
				}
			}
			// VHD 
			else
			{
				// Any type not matched above falls here and shares the single-backup icons of the
				// unknown-type branch.
				switch(img.State)
				{
					case VProObj.eIMAGE_STATE.IMAGESTATE_OK:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DONE);
						break;
					case VProObj.eIMAGE_STATE.IMAGESTATE_UNAVAILABLE:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_UNAVAILABLE);
						break;
					default:
						this.ImageIndex = VPro.GaldaLia.ImageService.GetImageIndex(VPro.GaldaLia.ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_NOT);
						break;
				}
			}
		}


	}
}
